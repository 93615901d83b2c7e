using Borland.Vcl;

namespace BelsaRel
{
    /// <summary>
    /// Frame styles drawn by BelsaRel.DrawFrame. Each part names them its own way; the other names
    /// stand for the six basic styles by what their callers draw.
    /// </summary>
    public enum TFrameStyle
    {
        fsNone, fsSimple, fsLowered, fsRaised, fsEmbossed, fsEngraved,
        cfsNone = fsNone, cfsFlat = fsSimple, cfsLoweredLite = fsLowered, cfsRaisedLite = fsRaised, cfsRaised = fsEmbossed, cfsLowered = fsEngraved,
        frstNone = fsNone, frstBump = fsSimple, frstIn2 = fsLowered, frstOut2 = fsRaised, frstKDEmm = fsEmbossed, frstKDEmm2 = fsEngraved,
        fsFlatThin = fsSimple, fsSunkenThin = fsLowered, fsRaisedThin = fsRaised, fsSunkenBottom = fsEmbossed, fsSunkenTop = fsEngraved,
        rbLowered = fsLowered, rbRaised = fsRaised, rbEmbossed = fsEmbossed, rbEngraved = fsEngraved,
        fsFlat = fsNone, fsShadow = fsLowered, fsWhite = fsRaised, fsLined = fsEmbossed, fsChiseled = fsEngraved,
        fsNoFrame = fsNone, fsSingleLine = fsSimple, fsDots = fsLowered, fsOutlinedBevel = fsRaised, fsTwoLines = fsEmbossed, fsOneDot = fsEngraved,
        fsInset = fsLowered, fsLoweredHalfFrame = fsLowered, fsHaalf3DIn = fsLowered, frStyle3 = fsLowered,
        fsVoll3D = fsRaised, fsLight3 = fsRaised, fsHwFreeShadow = fsRaised, fsWidthFrame = fsSimple
    }

    /// <summary>Bevel colours: fixed grey and white, or the system button colours.</summary>
    public enum TColorScheme
    {
        csClassic, csSystem,
        csStandard = csClassic, cblStandard = csClassic, sclGreyScale = csClassic, csBWG = csClassic, csColor = csClassic,
        csWin3D = csClassic, csLight = csClassic, GrayAxes = csClassic, NiceShadow = csSystem
    }

    /// <summary>
    /// How a background image fills an area: TMeter reads the values as stretched over the area,
    /// centred at its own size, or tiled; the chart as at its own size from the top left, stretched,
    /// or tiled.
    /// </summary>
    public enum TBkgFill
    {
        fillStretch, fillScaled, fillTiled,
        bkgfstretch = fillStretch, bkgfcenter = fillScaled, bkgftile = fillTiled, bfCentered = fillStretch
    }

    public enum TDirection { dirLeftRight, dirRightLeft, dirUpDown, dirDownUp }
}

namespace BelsaRel.Units
{
    public sealed partial class BelsaRel
    {
        /// <summary>
        /// Draws a frame of style FrameStyle on the pixels Left..Right, Top..Bottom (both ends
        /// included): fsSimple in ColFrame; the 3D styles as two nested edges, each a top-left and
        /// a bottom-right line pair, in the highlight (white), light (silver), shadow (grey) and
        /// dark (black) colours.
        /// </summary>
        public static void DrawFrame(TCanvas Canvas, TFrameStyle FrameStyle, int Left, int Top, int Right, int Bottom,
            TColor ColHighLight, TColor ColLight, TColor ColShadow, TColor ColDark, TColor ColFrame)
        {
            Canvas.Pen.Style = TPenStyle.psSolid;
            Canvas.Pen.Mode = TPenMode.pmCopy;
            Canvas.Pen.Width = 1;
            switch (FrameStyle)
            {
                case TFrameStyle.fsSimple:
                    DrawEdge(Canvas, Left, Top, Right, Bottom, ColFrame, ColFrame);
                    break;
                case TFrameStyle.fsLowered:
                    DrawEdge(Canvas, Left, Top, Right, Bottom, ColShadow, ColHighLight);
                    DrawEdge(Canvas, Left + 1, Top + 1, Right - 1, Bottom - 1, ColDark, ColLight);
                    break;
                case TFrameStyle.fsRaised:
                    DrawEdge(Canvas, Left, Top, Right, Bottom, ColLight, ColDark);
                    DrawEdge(Canvas, Left + 1, Top + 1, Right - 1, Bottom - 1, ColHighLight, ColShadow);
                    break;
                case TFrameStyle.fsEmbossed:
                    DrawEdge(Canvas, Left, Top, Right, Bottom, ColHighLight, ColShadow);
                    DrawEdge(Canvas, Left + 1, Top + 1, Right - 1, Bottom - 1, ColShadow, ColHighLight);
                    break;
                case TFrameStyle.fsEngraved:
                    DrawEdge(Canvas, Left, Top, Right, Bottom, ColShadow, ColHighLight);
                    DrawEdge(Canvas, Left + 1, Top + 1, Right - 1, Bottom - 1, ColHighLight, ColShadow);
                    break;
            }
        }

        /// <summary>The left and top lines in ColTopLeft, the right and bottom lines in ColBottomRight.</summary>
        static void DrawEdge(TCanvas Canvas, int Left, int Top, int Right, int Bottom, TColor ColTopLeft, TColor ColBottomRight)
        {
            Canvas.Pen.Color = ColTopLeft;
            Canvas.MoveTo(Left, Bottom);
            Canvas.LineTo(Left, Top);
            Canvas.LineTo(Right, Top);
            Canvas.Pen.Color = ColBottomRight;
            Canvas.LineTo(Right, Bottom);
            Canvas.LineTo(Left - 1, Bottom);
        }

        /// <summary>
        /// Draws mark Mark centred on (X, Y) in the pen colour. Marks 0..51 are 13 shapes (cross,
        /// plus, square, circle, triangle up, triangle down, diamond, dot, dash, bar, triangle
        /// left, triangle right, star), open in 0..12 and 26..38, filled in 13..25 and 39..51,
        /// with a half size of 2 below 26 and 4 from 26 on. A larger number is drawn as the
        /// character of that code in the canvas font.
        /// </summary>
        public static void DrawMarkOnCanvas(TCanvas Canvas, byte Mark, int X, int Y)
        {
            if (Mark > 51)
            {
                string ch = ((char)Mark).ToString();
                Canvas.Brush.Style = TBrushStyle.bsClear;
                Canvas.TextOut(X - Canvas.TextWidth(ch) / 2, Y - Canvas.TextHeight(ch) / 2, ch);
                return;
            }
            int r = Mark < 26 ? 2 : 4;
            Canvas.Brush.Color = Canvas.Pen.Color;
            Canvas.Brush.Style = (Mark / 13) % 2 == 1 ? TBrushStyle.bsSolid : TBrushStyle.bsClear;
            TPoint P(int dx, int dy) => new TPoint { X = X + dx, Y = Y + dy };
            switch (Mark % 13)
            {
                case 0: DrawLines(Canvas, X, Y, r, true, false); break;
                case 1: DrawLines(Canvas, X, Y, r, false, true); break;
                case 2: Canvas.Rectangle(X - r, Y - r, X + r + 1, Y + r + 1); break;
                case 3: Canvas.Ellipse(X - r, Y - r, X + r + 1, Y + r + 1); break;
                case 4: Canvas.Polygon(new[] { P(0, -r), P(r, r), P(-r, r) }); break;
                case 5: Canvas.Polygon(new[] { P(0, r), P(r, -r), P(-r, -r) }); break;
                case 6: Canvas.Polygon(new[] { P(0, -r), P(r, 0), P(0, r), P(-r, 0) }); break;
                case 7: Canvas.set_Pixels(X, Y, Canvas.Pen.Color); break;
                case 8: Canvas.MoveTo(X - r, Y); Canvas.LineTo(X + r + 1, Y); break;
                case 9: Canvas.MoveTo(X, Y - r); Canvas.LineTo(X, Y + r + 1); break;
                case 10: Canvas.Polygon(new[] { P(-r, 0), P(r, -r), P(r, r) }); break;
                case 11: Canvas.Polygon(new[] { P(r, 0), P(-r, -r), P(-r, r) }); break;
                case 12: DrawLines(Canvas, X, Y, r, true, true); break;
            }
        }

        /// <summary>The diagonals and/or the horizontal and vertical of the square of half size r around (X, Y).</summary>
        static void DrawLines(TCanvas Canvas, int X, int Y, int r, bool Diagonal, bool Straight)
        {
            if (Diagonal)
            {
                Canvas.MoveTo(X - r, Y - r); Canvas.LineTo(X + r + 1, Y + r + 1);
                Canvas.MoveTo(X + r, Y - r); Canvas.LineTo(X - r - 1, Y + r + 1);
            }
            if (Straight)
            {
                Canvas.MoveTo(X - r, Y); Canvas.LineTo(X + r + 1, Y);
                Canvas.MoveTo(X, Y - r); Canvas.LineTo(X, Y + r + 1);
            }
        }

        /// <summary>The outline of the rectangle X1..X2, Y1..Y2 (both ends included) in the pen colour.</summary>
        public static void DrawRectangle(TCanvas Canvas, int X1, int Y1, int X2, int Y2)
        {
            Canvas.MoveTo(X1, Y1);
            Canvas.LineTo(X2, Y1);
            Canvas.LineTo(X2, Y2);
            Canvas.LineTo(X1, Y2);
            Canvas.LineTo(X1, Y1);
        }
    }
}
