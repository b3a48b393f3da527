// Stand-in for Syncfusion's PDF library (Syncfusion.Pdf), handing the work on to iTextSharp.LGPLv2.Core.
using System.Collections.Generic;
using System.IO;
using Syncfusion.Drawing;
using Syncfusion.Pdf.Graphics;
using iTextSharp.text.pdf;

namespace Syncfusion.Pdf
{
    public class PdfDocument
    {
        public PdfDocument() { Pages = new PdfPageCollection(this); }
        public PdfPageSettings PageSettings { get; } = new PdfPageSettings();
        public PdfDocumentTemplate Template { get; } = new PdfDocumentTemplate();
        public PdfPageCollection Pages { get; }

        // Replays what was drawn on each page (page coordinates from the top left) through iText.
        public void Save(Stream stream)
        {
            if (Pages.List.Count == 0) Pages.Add();
            var first = Pages.List[0];
            var document = new iTextSharp.text.Document(new iTextSharp.text.Rectangle(first.Width, first.Height), 0, 0, 0, 0);
            var writer = PdfWriter.GetInstance(document, stream);
            writer.CloseStream = false;
            document.Open();
            foreach (var page in Pages.List)
            {
                if (page != first)
                {
                    document.SetPageSize(new iTextSharp.text.Rectangle(page.Width, page.Height));
                    document.NewPage();
                }
                var cb = writer.DirectContent;
                page.Graphics.Replay(cb, new PointF(page.Margin, page.Margin), page.Height);
                var bottom = Template.Bottom;
                bottom?.Graphics.Replay(cb, bottom.Location, page.Height);
                writer.PageEmpty = false;
            }
            document.Close();
        }

        public void Close(bool completely) => Pages.List.Clear();
    }

    public class PdfPageSettings
    {
        public float Width { get; } = 595;
        public float Height { get; } = 842;
        public PdfMargins Margins { get; } = new PdfMargins();
    }

    public class PdfMargins
    {
        public float All { get; set; } = 40;
    }

    public class PdfDocumentTemplate
    {
        public PdfPageTemplateElement Bottom { get; set; }
    }

    public class PdfPageCollection
    {
        readonly PdfDocument doc;
        internal readonly List<PdfPage> List = new List<PdfPage>();
        internal PdfPageCollection(PdfDocument doc) { this.doc = doc; }

        // A page takes the document's page settings as they are when it is added.
        public PdfPage Add()
        {
            var s = doc.PageSettings;
            var page = new PdfPage(doc, s.Width, s.Height, s.Margins.All);
            List.Add(page);
            return page;
        }
    }

    public class PdfPage
    {
        internal PdfPage(PdfDocument doc, float width, float height, float margin)
        {
            Document = doc; Width = width; Height = height; Margin = margin;
            Graphics = new PdfGraphics(new SizeF(width - 2 * margin, height - 2 * margin));
        }
        internal PdfDocument Document { get; }
        internal float Width { get; }
        internal float Height { get; }
        internal float Margin { get; }
        public PdfGraphics Graphics { get; }

        // Bottom of the room a page's Graphics may fill, in its own coordinates: above the bottom template.
        internal float ContentBottom
        {
            get
            {
                var bottom = Document.Template.Bottom;
                var limit = Height - Margin;
                if (bottom != null && bottom.Location.Y < limit) limit = bottom.Location.Y;
                return limit - Margin;
            }
        }
    }

    // A band drawn on every page at the place it was made with; its Graphics draw from its own top left.
    public class PdfPageTemplateElement
    {
        public PdfPageTemplateElement(RectangleF bounds)
        {
            Location = new PointF(bounds.X, bounds.Y);
            Bounds = new RectangleF(0, 0, bounds.Width, bounds.Height);
            Graphics = new PdfGraphics(new SizeF(bounds.Width, bounds.Height));
        }
        internal PointF Location { get; }
        // The band's area in its own Graphics' coordinates.
        public RectangleF Bounds { get; }
        public float Width => Bounds.Width;
        public PdfGraphics Graphics { get; }
    }
}
