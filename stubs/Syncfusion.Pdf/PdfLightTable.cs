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
                var lines = cells.Select(c => Lines(c, font, width - 2 * pad)).ToList();
                float height = font.Size * (1 + 1.2f * (lines.Max(l => l.Count) - 1)) + 2 * pad;
                if (y + height > page.ContentBottom && y > 0)
                {
                    page = page.Document.Pages.Add();
                    y = top = 0;
                }
                float x = location.X;
                foreach (var cell in lines)
                {
                    for (int i = 0; i < cell.Count; i++)
                        page.Graphics.DrawString(cell[i], font, black, new PointF(x + pad + format.Offset(width - 2 * pad, font.Width(cell[i])), y + pad + i * font.Size * 1.2f));
                    x += width;
                }
                y += height;
            }
            if (Style.ShowHeader) Row(columns.Select(c => c.Name), Style.HeaderStyle);
            foreach (var item in items)
                Row(columns.Select(c => (item == null ? null : c.GetValue(item))?.ToString() ?? ""), Style.DefaultStyle);
            return new PdfLayoutResult(page, new RectangleF(location.X, top, width * columns.Length, y - top));
        }

        // A cell's text in lines that fit its width, as the real table wraps it (the row grows to its
        // tallest cell): broken at spaces, and a word that is still too wide at a character.
        static List<string> Lines(string text, PdfFont font, float width)
        {
            var lines = new List<string>();
            var line = "";
            foreach (var word in text.Split(' '))
            {
                var longer = line.Length == 0 ? word : line + " " + word;
                if (line.Length > 0 && font.Width(longer) > width) { lines.Add(line); longer = word; }
                while (longer.Length > 1 && font.Width(longer) > width)
                {
                    var n = longer.Length - 1;
                    while (n > 1 && font.Width(longer.Substring(0, n)) > width) n--;
                    lines.Add(longer.Substring(0, n));
                    longer = longer.Substring(n);
                }
                line = longer;
            }
            lines.Add(line);
            return lines;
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
