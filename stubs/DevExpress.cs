// Stand-in for DevExpress.Web.Mvc (commercial): the grid, its settings and HTML, and its PDF export over iTextSharp.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.UI.WebControls;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace DevExpress.Web.Mvc
{
    public class GridViewSettings
    {
        public string Name;
        public object CallbackRouteValues;
        public Unit Width, Height;
        public GridViewOptions ClientSideEvents = new GridViewOptions(), Settings = new GridViewOptions(), SettingsPager = new GridViewOptions();
        public GridViewColumns Columns = new GridViewColumns();
    }

    public class GridViewOptions
    {
        public string EndCallback;
        public bool ShowFilterRow, ShowVerticalScrollBar, ShowHorizontalScrollBar;
        public int VerticalScrollableHeight, PageSize;
    }

    public class GridViewColumn
    {
        public string FieldName, Caption;
        public Unit Width;
    }

    public class GridViewColumns : List<GridViewColumn>
    {
        public GridViewColumn Add(string fieldName, string caption)
        {
            Add(new GridViewColumn { FieldName = fieldName, Caption = caption });
            return this[Count - 1];
        }
    }

    public static class HtmlHelperExtension
    {
        public static GridViewExtension DevExpress(this HtmlHelper html) => new GridViewExtension();
    }

    public class GridViewExtension
    {
        GridViewSettings settings;
        object dataObject;

        public GridViewExtension GridView(GridViewSettings settings)
        {
            this.settings = settings;
            return this;
        }

        public GridViewExtension Bind(object dataObject)
        {
            this.dataObject = dataObject;
            return this;
        }

        /// <summary>
        /// Renders a bare table with a caption row followed by every bound item, and ignores
        /// paging, sizes, the filter row, scroll bars and client events. The DevExpress grid
        /// instead renders its own paged, scripted markup.
        /// </summary>
        public MvcHtmlString GetHtml() => new MvcHtmlString("<table id=\"" + settings.Name + "\">" + string.Concat(Rows(settings, dataObject).Select(row => "<tr>" + string.Concat(row.Select(cell => "<td>" + HttpUtility.HtmlEncode(cell) + "</td>")) + "</tr>")) + "</table>");

        public static ActionResult ExportToPdf(GridViewSettings settings, object dataObject)
        {
            var stream = new MemoryStream();
            var document = new Document();
            var table = new PdfPTable(settings.Columns.Count);
            PdfWriter.GetInstance(document, stream);
            document.Open();
            foreach (var row in Rows(settings, dataObject))
                row.ToList().ForEach(table.AddCell);
            document.Add(table);
            document.Close();
            return new FileContentResult(stream.ToArray(), "application/pdf") { FileDownloadName = settings.Name + ".pdf" };
        }

        static IEnumerable<IEnumerable<string>> Rows(GridViewSettings settings, object dataObject) => new[] { settings.Columns.Select(column => column.Caption) }
            .Concat(((IEnumerable<object>)dataObject).Select(item => settings.Columns.Select(column => "" + item.GetType().GetProperty(column.FieldName)?.GetValue(item, null))));
    }
}
