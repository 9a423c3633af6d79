// Stand-in for DevExpress.Web.Mvc (commercial): the grid's settings and PDF export, over iTextSharp.
using System.Collections.Generic;
using System.IO;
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

    public static class GridViewExtension
    {
        public static ActionResult ExportToPdf(GridViewSettings settings, object dataObject)
        {
            var stream = new MemoryStream();
            var document = new Document();
            var table = new PdfPTable(settings.Columns.Count);
            PdfWriter.GetInstance(document, stream);
            document.Open();
            settings.Columns.ForEach(column => table.AddCell(column.Caption));
            foreach (var item in (IEnumerable<object>)dataObject)
                settings.Columns.ForEach(column => table.AddCell(Value(item, column)));
            document.Add(table);
            document.Close();
            return new FileContentResult(stream.ToArray(), "application/pdf") { FileDownloadName = settings.Name + ".pdf" };
        }

        public static string Value(object item, GridViewColumn column) => "" + item.GetType().GetProperty(column.FieldName)?.GetValue(item, null);
    }
}
