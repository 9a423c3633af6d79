/*
 * Handles create, read, update and delete requests for Objeto records by delegating to a service
 * built over a provider. Index, the grid partial and the PDF export all list rows through the same
 * projection to ObjetoViewModel. The grid partial and the export share one set of grid settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Providers.Objetos;
using Services.Objetos;
using WebMvc.Models;
using DevExpress.Web.Mvc;

namespace WebMvc.Controllers
{
	public class ObjetosController : Controller
	{
		IService _service;
		/// <summary>
		/// Each controller instance builds its own provider and service, and every action goes
		/// through that one _service.
		/// </summary>
		public ObjetosController()
		{
			IProvider provider = new Provider();
			_service = new Service(provider);
		}

		public ViewResult Index()
		{
			return View(GetObjetosViewModel());
		}

		public ViewResult Details(Guid guid)
		{
			return View(_service.Get(guid));
		}

		public ActionResult Create()
		{
			InitializeViewBag();
			return View();
		}

		private void InitializeViewBag()
		{

		}

		[HttpPost]
		public ActionResult Create(Objeto item)
		{
			// If validation fails, the view bag is filled again and the posted item is shown
			// again, so the form keeps the user's input.
			if (!ModelState.IsValid)
			{
				InitializeViewBag();
				return View(item);
			}

			// The key is assigned on the server just before insert, so any Guid posted with the
			// form is replaced.
			item.Guid = Guid.NewGuid();
			_service.Insert(item);
			// Redirecting after the post means a browser refresh reloads Index instead of
			// submitting the form again.
			return RedirectToAction("Index");
		}

		public ActionResult Edit(Guid guid)
		{
			Objeto item = _service.Get(guid);
			InitializeViewBag();
			return View(item);
		}

		[HttpPost]
		public ActionResult Edit(Objeto item)
		{
			if (!ModelState.IsValid)
			{
				InitializeViewBag();
				return View(item);
			}

			_service.Update(item);
			return RedirectToAction("Index");
		}

		[HttpPost, ActionName("Delete")]
		public JsonResult Delete(Guid guid)
		{
			_service.Delete(guid);

			// Returns a JSON flag instead of a redirect, for a caller that posts from script.
			return Json(new { success = true });
		}

		public ActionResult ObjetosPartial()
		{
			// The grid's callback route points here, so grid callbacks receive only this partial.
			return PartialView(GetObjetosViewModel());
		}

		[HttpPost]
		public ActionResult ExportToPdf()
		{
			// Uses the same settings and rows as the on-screen grid, so the PDF has the same
			// columns.
			return GridViewExtension.ExportToPdf(GridViewSettings, GetObjetosViewModel());
		}

		#region metodos privados
		private IEnumerable<ObjetoViewModel> GetObjetosViewModel()
		{
			// Select is lazy, so view models are built only as the view or export enumerates them.
			return _service
						.Get()		
						.Select(objeto => new ObjetoViewModel 
						{
							Guid = objeto.Guid,
							Name = objeto.Name						
						});
		}
		#endregion
		#region GridView
		public static GridViewSettings GridViewSettings
		{
			get
			{
				// Each access builds a new settings object.
				return CreateExportGridViewSettings();
			}
		}

		private static GridViewSettings CreateExportGridViewSettings()
		{
			GridViewSettings gvSettings = new GridViewSettings();

			gvSettings.Name = "gvObjetos";

			gvSettings.CallbackRouteValues = new { Controller = "Objetos", Action = "ObjetosPartial" };

			// Names a client-side function that runs after each grid callback.
			gvSettings.ClientSideEvents.EndCallback = "gridColumnSorting";

			gvSettings.Width = System.Web.UI.WebControls.Unit.Percentage(100);

			gvSettings.Settings.ShowFilterRow = true;

			gvSettings.Columns.Add("Guid", "Código").Width = System.Web.UI.WebControls.Unit.Percentage(10);

			gvSettings.Settings.ShowFilterRow = true;

			gvSettings.Columns.Add("Name", "Nombre").Width = System.Web.UI.WebControls.Unit.Percentage(10);

			gvSettings.Columns.Add("Details", "Observaciones").Width = System.Web.UI.WebControls.Unit.Percentage(40);

			gvSettings.Settings.ShowVerticalScrollBar = false;

			gvSettings.Settings.ShowHorizontalScrollBar = false;

			gvSettings.Settings.VerticalScrollableHeight = 200;

			gvSettings.SettingsPager.PageSize = 50;

			gvSettings.Height = System.Web.UI.WebControls.Unit.Percentage(100);

			return gvSettings;
		}
		#endregion
	}
}
