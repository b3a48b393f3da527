// Stand-in for Syncfusion's PDF library (Syncfusion.Drawing), handing the work on to iTextSharp.LGPLv2.Core.
namespace Syncfusion.Drawing
{
    public struct Color
    {
        Color(int a, int r, int g, int b) { A = (byte)a; R = (byte)r; G = (byte)g; B = (byte)b; }
        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
        public static Color FromArgb(int a, int r, int g, int b) => new Color(a, r, g, b);
        public static Color FromArgb(int r, int g, int b) => new Color(255, r, g, b);
    }

    public struct PointF
    {
        public PointF(float x, float y) { X = x; Y = y; }
        public float X { get; }
        public float Y { get; }
    }

    public struct SizeF
    {
        public SizeF(float width, float height) { Width = width; Height = height; }
        public float Width { get; }
        public float Height { get; }
    }

    public struct RectangleF
    {
        public RectangleF(float x, float y, float width, float height) { X = x; Y = y; Width = width; Height = height; }
        public RectangleF(PointF location, SizeF size) : this(location.X, location.Y, size.Width, size.Height) { }
        public float X { get; }
        public float Y { get; }
        public float Width { get; }
        public float Height { get; }
    }
}
