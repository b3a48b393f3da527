// Stand-in for Syncfusion's PDF library (Syncfusion.Pdf.Tables), handing the work on to iTextSharp.LGPLv2.Core.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Syncfusion.Drawing;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf.Tables
{
    // One row per item of DataSource, one column per public property of the item type, in declaration order.
    public class PdfLightTable
    {
        public object DataSource { get; set; }
        public PdfLightTableStyle Style { get; } = new PdfLightTableStyle();

        // Draws from the point across the rest of the page's client width; rows that do not fit
        // above the bottom template go on new pages added to the document. Returns where it ended.
        public PdfLayoutResult Draw(PdfPage page, PointF location)
        {
            var items = (DataSource as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
            var type = DataSource?.GetType().GetInterfaces().Concat(new[] { DataSource.GetType() })
                .FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>))?.GetGenericArguments()[0]
                ?? items.FirstOrDefault(i => i != null)?.GetType();
            var columns = type == null ? new PropertyInfo[0] : type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0).OrderBy(p => p.MetadataToken).ToArray();
            if (columns.Length == 0) return new PdfLayoutResult(page, new RectangleF(location, new SizeF(0, 0)));

            float pad = Style.CellPadding, width = (page.Graphics.ClientSize.Width - location.X) / columns.Length;
            float y = location.Y, top = location.Y;
            var black = new PdfSolidBrush(new PdfColor(0, 0, 0));
            void Row(IEnumerable<string> cells, PdfCellStyle style)
            {
                var font = style?.Font ?? new PdfStandardFont(PdfFontFamily.Helvetica, 10);
                var format = style?.StringFormat ?? new PdfStringFormat();
                float height = font.Size + 2 * pad;
                if (y + height > page.ContentBottom && y > 0)
                {
                    page = page.Document.Pages.Add();
                    y = top = 0;
                }
                float x = location.X;
                foreach (var cell in cells)
                {
                    var text = cell;
                    while (text.Length > 0 && font.Width(text) > width - 2 * pad) text = text.Substring(0, text.Length - 1);
                    page.Graphics.DrawString(text, font, black, new PointF(x + pad + format.Offset(width - 2 * pad, font.Width(text)), y + pad));
                    x += width;
                }
                y += height;
            }
            if (Style.ShowHeader) Row(columns.Select(c => c.Name), Style.HeaderStyle);
            foreach (var item in items)
                Row(columns.Select(c => (item == null ? null : c.GetValue(item))?.ToString() ?? ""), Style.DefaultStyle);
            return new PdfLayoutResult(page, new RectangleF(location.X, top, width * columns.Length, y - top));
        }
    }

    public class PdfLightTableStyle
    {
        public bool ShowHeader { get; set; } = true;
        public float CellPadding { get; set; }
        public PdfCellStyle HeaderStyle { get; set; }
        public PdfCellStyle DefaultStyle { get; set; }
    }

    public class PdfCellStyle
    {
        public PdfFont Font { get; set; }
        public PdfStringFormat StringFormat { get; set; }
    }
}
