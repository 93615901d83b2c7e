// Stand-in for the Borland VCL Types unit as the drawing surface uses it (TPoint, TRect, Point).

namespace Borland.Vcl
{
    /// <summary>A point in pixels.</summary>
    public partial struct TPoint
    {
        public int X;
        public int Y;
    }

    /// <summary>
    /// A rectangle in pixels. As in GDI, Right and Bottom lie just outside it: the rectangle
    /// covers the pixels Left..Right-1 and Top..Bottom-1.
    /// </summary>
    public partial struct TRect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}

namespace Borland.Vcl.Units
{
    using Borland.Vcl;

    /// <summary>Unit functions of the Types unit.</summary>
    public static partial class Types
    {
        public static TPoint Point(int AX, int AY)
        {
            TPoint p;
            p.X = AX;
            p.Y = AY;
            return p;
        }
    }
}
