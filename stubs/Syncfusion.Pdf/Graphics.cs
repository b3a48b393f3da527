// Stand-in for Syncfusion's PDF library (Syncfusion.Pdf.Graphics), handing the work on to iTextSharp.LGPLv2.Core.
using System;
using System.Collections.Generic;
using Syncfusion.Drawing;
using iTextSharp.text.pdf;

namespace Syncfusion.Pdf.Graphics
{
    // Records drawing (points, origin at the top left) and replays it on an iText page in Save.
    public class PdfGraphics
    {
        readonly List<Action<PdfContentByte, PointF, float>> ops = new List<Action<PdfContentByte, PointF, float>>();
        internal PdfGraphics(SizeF clientSize) { ClientSize = clientSize; }
        public SizeF ClientSize { get; }

        public void DrawRectangle(PdfBrush brush, RectangleF r) => ops.Add((cb, o, height) =>
        {
            brush.Apply(cb);
            cb.Rectangle(o.X + r.X, height - o.Y - r.Y - r.Height, r.Width, r.Height);
            cb.Fill();
        });

        // The point is the top left of the text.
        public void DrawString(string s, PdfFont font, PdfBrush brush, PointF p) => ops.Add((cb, o, height) =>
        {
            brush.Apply(cb);
            cb.BeginText();
            cb.SetFontAndSize(font.Base, font.Size);
            cb.SetTextMatrix(o.X + p.X, height - o.Y - p.Y - font.Ascent);
            cb.ShowText(s ?? "");
            cb.EndText();
        });

        internal void Replay(PdfContentByte cb, PointF origin, float pageHeight)
        {
            foreach (var op in ops) op(cb, origin, pageHeight);
        }
    }

    public enum PdfFontFamily { Helvetica, TimesRoman, Courier, Symbol, ZapfDingbats }

    [Flags]
    public enum PdfFontStyle { Regular = 0, Bold = 1, Italic = 2 }

    public abstract class PdfFont
    {
        internal BaseFont Base { get; set; }
        internal float Size { get; set; }
        internal float Ascent => Base.GetFontDescriptor(BaseFont.ASCENT, Size);
        internal float Width(string s) => Base.GetWidthPoint(s ?? "", Size);
    }

    // The PDF base fonts that every reader has (Latin-1 text only).
    public class PdfStandardFont : PdfFont
    {
        static readonly string[,] names =
        {
            { BaseFont.HELVETICA, BaseFont.HELVETICA_BOLD, BaseFont.HELVETICA_OBLIQUE, BaseFont.HELVETICA_BOLDOBLIQUE },
            { BaseFont.TIMES_ROMAN, BaseFont.TIMES_BOLD, BaseFont.TIMES_ITALIC, BaseFont.TIMES_BOLDITALIC },
            { BaseFont.COURIER, BaseFont.COURIER_BOLD, BaseFont.COURIER_OBLIQUE, BaseFont.COURIER_BOLDOBLIQUE },
        };

        public PdfStandardFont(PdfFontFamily family, float size, PdfFontStyle style = PdfFontStyle.Regular)
        {
            var name = family == PdfFontFamily.Symbol ? BaseFont.SYMBOL
                : family == PdfFontFamily.ZapfDingbats ? BaseFont.ZAPFDINGBATS
                : names[(int)family, (int)(style & (PdfFontStyle.Bold | PdfFontStyle.Italic))];
            Base = BaseFont.CreateFont(name, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
            Size = size;
        }
    }

    public struct PdfColor
    {
        public PdfColor(byte r, byte g, byte b) { R = r; G = g; B = b; }
        public PdfColor(Color color) : this(color.R, color.G, color.B) { }
        internal byte R { get; }
        internal byte G { get; }
        internal byte B { get; }
        public static implicit operator PdfColor(Color color) => new PdfColor(color);
    }

    public abstract class PdfBrush
    {
        internal abstract void Apply(PdfContentByte cb);
    }

    public class PdfSolidBrush : PdfBrush
    {
        readonly PdfColor color;
        public PdfSolidBrush(PdfColor color) { this.color = color; }
        internal override void Apply(PdfContentByte cb) => cb.SetRgbColorFill(color.R, color.G, color.B);
    }

    /// <summary>
    /// This stub has no Justify member, which Syncfusion's PdfTextAlignment has.
    /// </summary>
    public enum PdfTextAlignment { Left, Center, Right }

    public enum PdfWordWrapType { None, Word }

    public class PdfStringFormat
    {
        public PdfStringFormat() { }
        public PdfStringFormat(PdfTextAlignment alignment) { Alignment = alignment; }
        /// <summary>
        /// Only the constructor sets the alignment in this stub, while Syncfusion's PdfStringFormat
        /// lets Alignment be set as a public property.
        /// </summary>
        internal PdfTextAlignment Alignment { get; }
        public PdfWordWrapType WordWrap { get; set; } = PdfWordWrapType.Word;
        // True: lines that do not fit in the rectangle's height are left out.
        public bool LineLimit { get; set; } = true;

        // Where text of textWidth starts in a box of width.
        internal float Offset(float width, float textWidth) =>
            Alignment == PdfTextAlignment.Center ? (width - textWidth) / 2 : Alignment == PdfTextAlignment.Right ? width - textWidth : 0;
    }

    public class PdfLayoutResult
    {
        internal PdfLayoutResult(PdfPage page, RectangleF bounds) { Page = page; Bounds = bounds; }
        public PdfPage Page { get; }
        public RectangleF Bounds { get; }
    }

    public class PdfTextElement
    {
        public PdfTextElement(string text) { Text = text ?? ""; }
        string Text { get; }
        public PdfFont Font { get; set; }
        public PdfBrush Brush { get; set; }
        public PdfStringFormat StringFormat { get; set; }

        // Draws the text word-wrapped inside the rectangle (a height of 0 leaves it open below).
        public PdfLayoutResult Draw(PdfPage page, RectangleF r)
        {
            var font = Font ?? new PdfStandardFont(PdfFontFamily.Helvetica, 12);
            var brush = Brush ?? new PdfSolidBrush(new PdfColor(0, 0, 0));
            var format = StringFormat ?? new PdfStringFormat();
            var lines = new List<string>();
            foreach (var paragraph in Text.Replace("\r", "").Split('\n'))
            {
                var line = "";
                foreach (var word in paragraph.Split(' '))
                {
                    var longer = line.Length == 0 ? word : line + " " + word;
                    if (format.WordWrap == PdfWordWrapType.Word && line.Length > 0 && font.Width(longer) > r.Width)
                    {
                        lines.Add(line);
                        line = word;
                    }
                    else line = longer;
                }
                lines.Add(line);
            }
            float lineHeight = font.Size * 1.2f, y = 0;
            foreach (var line in lines)
            {
                if (format.LineLimit && r.Height > 0 && y + lineHeight > r.Height && y > 0) break;
                page.Graphics.DrawString(line, font, brush, new PointF(r.X + format.Offset(r.Width, font.Width(line)), r.Y + y));
                y += lineHeight;
            }
            // This stub always reports the page it was given. Lines below the page's bottom are
            // not carried onto a new page as the library's paginated layout does, so with a height
            // of 0 they fall off the page.
            return new PdfLayoutResult(page, new RectangleF(r.X, r.Y, r.Width, y));
        }
    }
}
