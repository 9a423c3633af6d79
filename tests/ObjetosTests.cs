/*
 * Exercises ObjetosController end to end: each test creates a record under a random
 * eight-character name and reads it back through Index, ObjetosPartial, Details or Edit. xUnit
 * builds a new class instance for each test, so tests share neither the controller nor the name.
 * Crear must run before any lookup, because it finds the new Guid by matching that name in the
 * Index list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using iTextSharp.text.pdf;
using Providers.Objetos;
using WebMvc.Controllers;
using WebMvc.Helpers;
using WebMvc.Models;
using Xunit;

public class ObjetosTests
{
    ObjetosController controller = new ObjetosController();
    string name = Guid.NewGuid().ToString().Substring(0, 8);

    IEnumerable<ObjetoViewModel> Lista(ActionResult result) => (IEnumerable<ObjetoViewModel>)((ViewResultBase)result).Model;

    Objeto Detalle(Guid guid) => (Objeto)controller.Details(guid).Model;

    Guid Crear()
    {
        controller.Create(new Objeto { Name = name });
        return Lista(controller.Index()).Single(x => x.Name == name).Guid;
    }

    [Fact]
    public void CreateLoMuestranIndexObjetosPartialYDetails()
    {
        var guid = Crear();
        Assert.Contains(Lista(controller.ObjetosPartial()), x => x.Guid == guid);
        Assert.Equal(name, Detalle(guid).Name);
    }

    [Fact]
    public void EditCambiaElNombre()
    {
        var guid = Crear();
        var item = (Objeto)((ViewResult)controller.Edit(guid)).Model;
        item.Name += "2";
        controller.Edit(item);
        Assert.Equal(name + "2", Detalle(guid).Name);
    }

    [Fact]
    public void DeleteLoMarcaYLoSacaDeLaLista()
    {
        var guid = Crear();
        // Delete returns an anonymous object as its data, and that object's ToString gives the
        // compared text. Afterwards the record leaves Index, yet Details still returns it with
        // Deleted set.
        Assert.Equal("{ success = True }", controller.Delete(guid).Data.ToString());
        Assert.DoesNotContain(Lista(controller.Index()), x => x.Guid == guid);
        Assert.True(Detalle(guid).Deleted);
    }

    [Fact]
    public void ExportToPdfLlevaTitulosYNombres()
    {
        Crear();
        var pdf = new PdfReader(((FileContentResult)controller.ExportToPdf()).FileContents);
        // Reads each page's content stream byte by byte as chars, so the captions and names are
        // matched in the raw drawing operators.
        var text = string.Concat(Enumerable.Range(1, pdf.NumberOfPages).SelectMany(i => pdf.GetPageContent(i)).Select(b => (char)b));
        Assert.Contains("Observaciones", text);
        Assert.Contains(name, text);
    }

    [Fact]
    public void ToSelectListItemTomaTextoYValor()
    {
        var item = new[] { 7 }.ToSelectListItem(x => "t" + x, x => "v" + x).Single();
        Assert.Equal("t7v7", item.Text + item.Value);
    }

    [Fact]
    public void CreateYEditInvalidosDevuelvenLaVistaSinGuardar()
    {
        var item = new Objeto { Guid = Crear(), Name = name + "3" };
        // With a model error, Create and Edit both hand the same item back to the view, and the
        // last check shows neither saved the renamed value.
        controller.ModelState.AddModelError("Name", "error");
        Assert.Same(item, ((ViewResult)controller.Create(item)).Model);
        Assert.Same(item, ((ViewResult)controller.Edit(item)).Model);
        Assert.DoesNotContain(Lista(controller.Index()), x => x.Name == item.Name);
    }
}
