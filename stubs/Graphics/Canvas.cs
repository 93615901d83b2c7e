// Stand-in for the Borland VCL Graphics unit's TCanvas, drawing through SkiaSharp onto an SKBitmap.
// It keeps GDI's conventions: rectangles leave out their right and bottom edge, LineTo leaves
// out its last pixel, the pen mode (ROP2) combines pen and brush with the pixels under them,
// and CopyMode (a ROP3 code) combines copied pixels; these are worked out pixel by pixel here.

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SkiaSharp;
using Borland.Vcl.Units;
using Math = System.Math;

namespace Borland.Vcl
{
    public partial class TCanvas : TPersistent
    {
        private readonly TPen FPen = new TPen();
        private readonly TBrush FBrush = new TBrush();
        private readonly TFont FFont = new TFont();
        private TPoint FPenPos;
        private int FCopyMode = Graphics.cmSrcCopy;
        private uint FHandle;

        // The surface: an SKBitmap (BGRA, opaque) whose memory is Pixels, one 0xAARRGGBB per pixel, row by row.
        internal SKBitmap Bitmap;
        internal uint[] Pixels;
        internal int SurfaceWidth;
        internal int SurfaceHeight;

        // Surfaces whose memory is a pinned managed array; the table keeps each array alive with its bitmap.
        private static readonly ConditionalWeakTable<SKBitmap, uint[]> Surfaces = new ConditionalWeakTable<SKBitmap, uint[]>();
        private static readonly Dictionary<uint, WeakReference<TCanvas>> Handles = new Dictionary<uint, WeakReference<TCanvas>>();
        private static uint NextHandle = 0x01000001;

        // Cosmetic pen dash patterns (on, off, ...) in pixels, by TPenStyle.
        private static readonly int[][] DashPatterns =
        {
            null, new[] { 18, 6 }, new[] { 3, 3 }, new[] { 9, 6, 3, 6 }, new[] { 9, 3, 3, 3, 3, 3 }, null, null
        };

        // Values in a shape mask: what covers each pixel.
        private const byte MaskBrush = 1;
        private const byte MaskPen = 2;

        /// <summary>A canvas drawing onto the given bitmap; from then on the bitmap's memory is the canvas's.</summary>
        internal TCanvas(SKBitmap bitmap)
        {
            Attach(bitmap);
        }

        /// <summary>Makes a white surface of the given size whose memory is a pinned managed array.</summary>
        internal static SKBitmap NewSurface(int width, int height)
        {
            var bitmap = new SKBitmap();
            if (width > 0 && height > 0)
            {
                uint[] pixels = GC.AllocateArray<uint>(width * height, pinned: true);
                Array.Fill(pixels, 0xFFFFFFFFu);
                Install(bitmap, width, height, pixels);
            }
            return bitmap;
        }

        private static void Install(SKBitmap bitmap, int width, int height, uint[] pixels)
        {
            var info = new SKImageInfo(width, height, SKColorType.Bgra8888, SKAlphaType.Opaque);
            if (!bitmap.InstallPixels(info, Marshal.UnsafeAddrOfPinnedArrayElement(pixels, 0), width * 4))
                throw new InvalidOperationException("Cannot install the canvas pixels");
            Surfaces.AddOrUpdate(bitmap, pixels);
        }

        /// <summary>Draws onto the given bitmap from now on; its pixels are taken over as they are.</summary>
        internal void Attach(SKBitmap bitmap)
        {
            int w = bitmap.Width, h = bitmap.Height;
            uint[] pixels;
            if (w <= 0 || h <= 0)
                pixels = Array.Empty<uint>();
            else if (!Surfaces.TryGetValue(bitmap, out pixels) || pixels.Length != w * h)
            {
                pixels = GC.AllocateArray<uint>(w * h, pinned: true);
                var info = new SKImageInfo(w, h, SKColorType.Bgra8888, SKAlphaType.Unpremul);
                bool read;
                using (SKPixmap source = bitmap.PeekPixels())
                    read = source != null && source.ReadPixels(info, Marshal.UnsafeAddrOfPinnedArrayElement(pixels, 0), w * 4, 0, 0);
                if (!read)
                    throw new InvalidOperationException("Cannot read the bitmap's pixels");
                for (int i = 0; i < pixels.Length; i++)
                    pixels[i] |= 0xFF000000u;
                Install(bitmap, w, h, pixels);
            }
            Bitmap = bitmap;
            Pixels = pixels;
            SurfaceWidth = pixels.Length == 0 ? 0 : w;
            SurfaceHeight = pixels.Length == 0 ? 0 : h;
        }

        /// <summary>Called after each drawing operation (a control's surface shows it on its parent).</summary>
        internal Action Drawn;

        private void Changed()
        {
            Bitmap.NotifyPixelsChanged();
            Drawn?.Invoke();
        }

        /// <summary>The canvas found by its Handle, or null.</summary>
        internal static TCanvas FromHandle(uint handle)
        {
            lock (Handles)
                return Handles.TryGetValue(handle, out var r) && r.TryGetTarget(out TCanvas c) ? c : null;
        }

        public TPen Pen { get { return FPen; } }
        public TBrush Brush { get { return FBrush; } }
        public TFont Font { get { return FFont; } set { FFont.Assign(value); } }

        public TPoint PenPos
        {
            get { return FPenPos; }
            set { FPenPos = value; }
        }

        /// <summary>The raster operation (a GDI ROP3 code such as 0x00CC0020, SRCCOPY) of Draw, StretchDraw and CopyRect.</summary>
        public int CopyMode
        {
            get { return FCopyMode; }
            set { FCopyMode = value; }
        }

        /// <summary>A device-context handle standing for this canvas (see FromHandle).</summary>
        public uint Handle
        {
            get
            {
                if (FHandle == 0)
                {
                    lock (Handles)
                    {
                        FHandle = NextHandle++;
                        Handles[FHandle] = new WeakReference<TCanvas>(this);
                    }
                }
                return FHandle;
            }
        }

        public TColor get_Pixels(int X, int Y)
        {
            if (X < 0 || Y < 0 || X >= SurfaceWidth || Y >= SurfaceHeight)
                return (TColor)(-1);
            return FromPixel(Pixels[Y * SurfaceWidth + X]);
        }

        public void set_Pixels(int X, int Y, TColor Value)
        {
            if (X < 0 || Y < 0 || X >= SurfaceWidth || Y >= SurfaceHeight)
                return;
            Pixels[Y * SurfaceWidth + X] = ToPixel(Value);
            Changed();
        }

        public void MoveTo(int X, int Y)
        {
            FPenPos.X = X;
            FPenPos.Y = Y;
        }

        /// <summary>A line from PenPos to (X, Y), without that last pixel; PenPos moves there.</summary>
        public void LineTo(int X, int Y)
        {
            if (FPen.Style != TPenStyle.psClear)
            {
                if (FPen.Width <= 1)
                {
                    uint pen = ToPixel(FPen.Color), bk = ToPixel(FBrush.Color);
                    bool gaps = FBrush.Style == TBrushStyle.bsSolid;
                    ThinLine(FPenPos.X, FPenPos.Y, X, Y, DashPatterns[(int)FPen.Style], (x, y, on) =>
                    {
                        if (on || gaps)
                            CombinePixel(x, y, on ? pen : bk);
                    });
                    Changed();
                }
                else
                {
                    var path = new SKPathBuilder();
                    path.MoveTo(FPenPos.X + 0.5f, FPenPos.Y + 0.5f);
                    path.LineTo(X + 0.5f, Y + 0.5f);
                    DrawShape(null, path.Detach(), null, false);
                }
            }
            FPenPos.X = X;
            FPenPos.Y = Y;
        }

        /// <summary>A rectangle over X1..X2-1, Y1..Y2-1: outlined with the pen, filled with the brush.</summary>
        public void Rectangle(int X1, int Y1, int X2, int Y2)
        {
            Order(ref X1, ref X2);
            Order(ref Y1, ref Y2);
            if (X1 == X2 || Y1 == Y2)
                return;
            if (FPen.Style == TPenStyle.psClear)
            {
                // Without a pen GDI fills one pixel less to the right and bottom.
                DrawShape(RectPath(X1, Y1, X2 - 1, Y2 - 1), null, null, false);
                return;
            }
            SKPath stroke = null;
            TPoint[] thin = null;
            if (FPen.Width <= 1)
                thin = new[] { Types.Point(X1, Y1), Types.Point(X2 - 1, Y1), Types.Point(X2 - 1, Y2 - 1), Types.Point(X1, Y2 - 1) };
            else
                stroke = RectPath(X1 + 0.5f, Y1 + 0.5f, X2 - 0.5f, Y2 - 0.5f);
            DrawShape(RectPath(X1 + 1, Y1 + 1, X2 - 1, Y2 - 1), stroke, thin, true);
        }

        /// <summary>Fills Rect (right and bottom edge left out) with the brush, whatever the pen mode.</summary>
        public void FillRect(TRect Rect)
        {
            if (FBrush.Style == TBrushStyle.bsClear)
                return;
            int l = Math.Max(Rect.Left, 0), t = Math.Max(Rect.Top, 0);
            int r = Math.Min(Rect.Right, SurfaceWidth), b = Math.Min(Rect.Bottom, SurfaceHeight);
            uint c = ToPixel(FBrush.Color);
            for (int y = t; y < b && l < r; y++)
                Array.Fill(Pixels, c, y * SurfaceWidth + l, r - l);
            Changed();
        }

        /// <summary>The ellipse inside X1..X2-1, Y1..Y2-1.</summary>
        public void Ellipse(int X1, int Y1, int X2, int Y2)
        {
            Order(ref X1, ref X2);
            Order(ref Y1, ref Y2);
            if (FPen.Style == TPenStyle.psClear)
            {
                DrawShape(OvalPath(new SKRect(X1, Y1, X2 - 1, Y2 - 1)), null, null, false);
                return;
            }
            SKPath oval = OvalPath(new SKRect(X1 + 0.5f, Y1 + 0.5f, X2 - 0.5f, Y2 - 0.5f));
            DrawShape(oval, oval, null, false);
        }

        /// <summary>
        /// The part of the ellipse inside X1..X2-1, Y1..Y2-1 that runs counter-clockwise from its
        /// crossing with the ray towards (X3, Y3) to its crossing with the ray towards (X4, Y4).
        /// </summary>
        public void Arc(int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4)
        {
            if (FPen.Style == TPenStyle.psClear)
                return;
            SKRect oval = ArcOval(ref X1, ref Y1, ref X2, ref Y2);
            ArcAngles(oval, X3, Y3, X4, Y4, out float start, out float sweep);
            SKPath path;
            if (sweep <= -360)
                path = OvalPath(oval);
            else
            {
                var arc = new SKPathBuilder();
                arc.ArcTo(oval, start, sweep, true);
                path = arc.Detach();
            }
            DrawShape(null, path, null, false);
        }

        /// <summary>The wedge of the ellipse that Arc with the same points would outline, filled with the brush.</summary>
        public void Pie(int X1, int Y1, int X2, int Y2, int X3, int Y3, int X4, int Y4)
        {
            SKRect oval = ArcOval(ref X1, ref Y1, ref X2, ref Y2);
            ArcAngles(oval, X3, Y3, X4, Y4, out float start, out float sweep);
            SKPath path;
            if (sweep <= -360)
                path = OvalPath(oval);
            else
            {
                var pie = new SKPathBuilder();
                pie.MoveTo(oval.MidX, oval.MidY);
                pie.ArcTo(oval, start, sweep, false);
                pie.Close();
                path = pie.Detach();
            }
            DrawShape(path, FPen.Style == TPenStyle.psClear ? null : path, null, false);
        }

        /// <summary>The closed polygon through Points (alternate filling), outlined through the vertex pixels.</summary>
        public void Polygon(TPoint[] Points)
        {
            if (Points == null || Points.Length == 0)
                return;
            SKPath fill = PolygonPath(Points, 0, SKPathFillType.EvenOdd);
            if (FPen.Style == TPenStyle.psClear)
            {
                DrawShape(fill, null, null, false);
                return;
            }
            SKPath stroke = null;
            if (FPen.Width > 1)
                stroke = PolygonPath(Points, 0.5f, SKPathFillType.Winding);
            DrawShape(fill, stroke, FPen.Width > 1 ? null : Points, true);
        }

        /// <summary>
        /// Fills from (X, Y) with the brush: with fsSurface the area of pixels of Color, with
        /// fsBorder the area bounded by pixels of Color.
        /// </summary>
        public void FloodFill(int X, int Y, TColor Color, TFillStyle FillStyle)
        {
            if (X < 0 || Y < 0 || X >= SurfaceWidth || Y >= SurfaceHeight || FBrush.Style == TBrushStyle.bsClear)
                return;
            uint target = ToPixel(Color) & 0xFFFFFF;
            bool surface = FillStyle == TFillStyle.fsSurface;
            uint fill = ToPixel(FBrush.Color);
            int w = SurfaceWidth;
            var done = new bool[Pixels.Length];
            Func<int, bool> inside = i => !done[i] && (((Pixels[i] & 0xFFFFFF) == target) == surface);
            if (!inside(Y * w + X))
                return;
            var todo = new Stack<(int X, int Y)>();
            todo.Push((X, Y));
            while (todo.Count > 0)
            {
                var (px, py) = todo.Pop();
                int row = py * w;
                if (!inside(row + px))
                    continue;
                int l = px, r = px;
                while (l > 0 && inside(row + l - 1))
                    l--;
                while (r < w - 1 && inside(row + r + 1))
                    r++;
                for (int x = l; x <= r; x++)
                {
                    done[row + x] = true;
                    Pixels[row + x] = fill;
                }
                for (int x = l; x <= r; x++)
                {
                    if (py > 0 && inside(row - w + x))
                        todo.Push((x, py - 1));
                    if (py < SurfaceHeight - 1 && inside(row + w + x))
                        todo.Push((x, py + 1));
                }
            }
            Changed();
        }

        /// <summary>Text with its top left at (X, Y), on the brush colour unless the brush is clear; PenPos moves to its end.</summary>
        public void TextOut(int X, int Y, string Text)
        {
            int w = TextWidth(Text), h = TextHeight(Text);
            if (FBrush.Style == TBrushStyle.bsSolid)
                FillRect(new TRect { Left = X, Top = Y, Right = X + w, Bottom = Y + h });
            DrawText(X, Y, Text, null);
            FPenPos.X = X + w;
            FPenPos.Y = Y;
        }

        /// <summary>Text with its top left at (X, Y), clipped to Rect, which is filled with the brush first unless it is clear.</summary>
        public void TextRect(TRect Rect, int X, int Y, string Text)
        {
            if (FBrush.Style == TBrushStyle.bsSolid)
                FillRect(Rect);
            DrawText(X, Y, Text, Rect);
        }

        public int TextWidth(string Text)
        {
            if (string.IsNullOrEmpty(Text))
                return 0;
            return (int)Math.Round(FFont.SKFont.MeasureText(Text));
        }

        /// <summary>The height of a line of text (ascent plus descent); from the font size when no font is installed.</summary>
        public int TextHeight(string Text)
        {
            FFont.SKFont.GetFontMetrics(out SKFontMetrics m);
            int h = (int)Math.Ceiling(m.Descent - m.Ascent - 0.01f);
            return h > 0 ? h : (int)Math.Ceiling(FFont.PixelSize * 1.2f);
        }

        /// <summary>Copies Graphic at its own size to (X, Y), combining by CopyMode.</summary>
        public void Draw(int X, int Y, TGraphic Graphic)
        {
            if (Graphic == null)
                return;
            Graphic.Draw(this, new TRect { Left = X, Top = Y, Right = X + Graphic.Width, Bottom = Y + Graphic.Height });
        }

        /// <summary>Copies Graphic stretched onto Rect, combining by CopyMode.</summary>
        public void StretchDraw(TRect Rect, TGraphic Graphic)
        {
            if (Graphic != null)
                Graphic.Draw(this, Rect);
        }

        /// <summary>Copies Source of Canvas onto Dest of this canvas (stretching if the sizes differ), combining by CopyMode.</summary>
        public void CopyRect(TRect Dest, TCanvas Canvas, TRect Source)
        {
            StretchBlt(Dest, Canvas.Pixels, Canvas.SurfaceWidth, Canvas.SurfaceHeight, Source, FCopyMode);
        }

        /// <summary>
        /// Copies the Src rectangle of a w x h pixel array onto Dst with the raster operation rop
        /// (nearest pixel when stretching; a negative width or height mirrors).
        /// </summary>
        internal void StretchBlt(TRect Dst, uint[] src, int w, int h, TRect Src, int rop)
        {
            int dw = Dst.Right - Dst.Left, dh = Dst.Bottom - Dst.Top;
            int sw = Src.Right - Src.Left, sh = Src.Bottom - Src.Top;
            if (dw == 0 || dh == 0 || sw == 0 || sh == 0 || SurfaceWidth == 0)
                return;
            if (src == Pixels)
                src = (uint[])src.Clone();
            int code = (rop >> 16) & 0xFF;
            if (code == 0xCC && dw == sw && dh == sh && dw > 0 && dh > 0)
            {
                // A plain copy at the same size: row by row.
                int i0 = Math.Max(0, Math.Max(-Dst.Left, -Src.Left));
                int i1 = Math.Min(dw, Math.Min(SurfaceWidth - Dst.Left, w - Src.Left));
                for (int j = Math.Max(0, Math.Max(-Dst.Top, -Src.Top)); j < dh && Dst.Top + j < SurfaceHeight && Src.Top + j < h; j++)
                {
                    int t = (Dst.Top + j) * SurfaceWidth + Dst.Left, f = (Src.Top + j) * w + Src.Left;
                    for (int i = i0; i < i1; i++)
                        Pixels[t + i] = src[f + i] | 0xFF000000u;
                }
                Changed();
                return;
            }
            uint pattern = ToPixel(FBrush.Color);
            int adw = Math.Abs(dw), adh = Math.Abs(dh);
            for (int j = 0; j < adh; j++)
            {
                int ty = dh > 0 ? Dst.Top + j : Dst.Top - 1 - j;
                int sy = Scale(j, adh, sh, Src.Top);
                if (ty < 0 || ty >= SurfaceHeight || sy < 0 || sy >= h)
                    continue;
                for (int i = 0; i < adw; i++)
                {
                    int tx = dw > 0 ? Dst.Left + i : Dst.Left - 1 - i;
                    int sx = Scale(i, adw, sw, Src.Left);
                    if (tx < 0 || tx >= SurfaceWidth || sx < 0 || sx >= w)
                        continue;
                    int t = ty * SurfaceWidth + tx;
                    Pixels[t] = Rop3(code, pattern, src[sy * w + sx], Pixels[t]);
                }
            }
            Changed();
        }

        // The source coordinate for the i-th of n destination pixels over a source extent s from start.
        private static int Scale(int i, int n, int s, int start)
        {
            int k = (int)((i + 0.5) * Math.Abs(s) / n);
            return s > 0 ? start + k : start - 1 - k;
        }

        private void DrawText(int X, int Y, string Text, TRect? clip)
        {
            if (string.IsNullOrEmpty(Text) || SurfaceWidth == 0)
                return;
            SKFont font = FFont.SKFont;
            font.GetFontMetrics(out SKFontMetrics m);
            float baseline = Y + (float)Math.Round(-m.Ascent);
            int rgb = Graphics.ColorToRGB(FFont.Color);
            using (var canvas = new SKCanvas(Bitmap))
            using (var paint = new SKPaint { Color = new SKColor((byte)rgb, (byte)(rgb >> 8), (byte)(rgb >> 16)), IsAntialias = false })
            {
                if (clip.HasValue)
                    canvas.ClipRect(new SKRect(clip.Value.Left, clip.Value.Top, clip.Value.Right, clip.Value.Bottom));
                // A font with an escapement turns the text counterclockwise about its top left.
                canvas.RotateDegrees(-FFont.FOrientation / 10f, X, Y);
                canvas.DrawText(Text, X, baseline, SKTextAlign.Left, font, paint);
                float width = font.MeasureText(Text);
                float thick = Math.Max(1, (float)Math.Round(font.Size / 12));
                if ((FFont.Style & TFontStyles.fsUnderline) != 0)
                {
                    float u = baseline + (float)Math.Round(m.UnderlinePosition ?? font.Size / 10);
                    canvas.DrawRect(new SKRect(X, u, X + width, u + thick), paint);
                }
                if ((FFont.Style & TFontStyles.fsStrikeOut) != 0)
                {
                    float s = baseline + (float)Math.Round(m.StrikeoutPosition ?? -font.Size * 0.3f);
                    canvas.DrawRect(new SKRect(X, s, X + width, s + thick), paint);
                }
            }
            Changed();
        }

        /// <summary>
        /// Paints a shape through a mask over its bounds: fill (brush), then the pen's outline,
        /// either stroked by Skia or, for a 1-pixel pen, through the pixels of the polyline thin.
        /// Each covered pixel is then combined once, by the pen mode, with the brush or pen colour.
        /// </summary>
        private void DrawShape(SKPath fill, SKPath stroke, TPoint[] thin, bool closed)
        {
            bool brush = FBrush.Style == TBrushStyle.bsSolid;
            if (!brush)
                fill = null;
            if (FPen.Style == TPenStyle.psClear)
            {
                stroke = null;
                thin = null;
            }
            if (fill == null && stroke == null && thin == null)
                return;
            int penWidth = Math.Max(FPen.Width, 1);

            // Bounds of the shape, on the surface.
            SKRect b = SKRect.Empty;
            if (fill != null)
                b = fill.Bounds;
            if (stroke != null)
                b = Union(b, SKRect.Inflate(stroke.Bounds, penWidth, penWidth));
            if (thin != null)
                foreach (TPoint p in thin)
                    b = Union(b, new SKRect(p.X, p.Y, p.X + 1, p.Y + 1));
            int left = Math.Max((int)Math.Floor(b.Left) - 1, 0), top = Math.Max((int)Math.Floor(b.Top) - 1, 0);
            int right = Math.Min((int)Math.Ceiling(b.Right) + 1, SurfaceWidth), bottom = Math.Min((int)Math.Ceiling(b.Bottom) + 1, SurfaceHeight);
            int mw = right - left, mh = bottom - top;
            if (mw <= 0 || mh <= 0)
                return;

            byte[] mask;
            using (var bitmap = new SKBitmap(new SKImageInfo(mw, mh, SKColorType.Alpha8, SKAlphaType.Premul), mw))
            {
                bitmap.Erase(SKColors.Transparent);
                using (var canvas = new SKCanvas(bitmap))
                using (var paint = new SKPaint { IsAntialias = false, BlendMode = SKBlendMode.Src })
                {
                    canvas.Translate(-left, -top);
                    if (fill != null)
                    {
                        paint.Color = new SKColor(0, 0, 0, MaskBrush);
                        paint.Style = SKPaintStyle.Fill;
                        canvas.DrawPath(fill, paint);
                    }
                    if (stroke != null)
                    {
                        paint.Color = new SKColor(0, 0, 0, MaskPen);
                        paint.Style = SKPaintStyle.Stroke;
                        paint.StrokeWidth = penWidth > 1 ? penWidth : 0;
                        paint.StrokeCap = SKStrokeCap.Round;
                        paint.StrokeJoin = SKStrokeJoin.Round;
                        int[] dash = penWidth > 1 ? null : DashPatterns[(int)FPen.Style];
                        if (dash != null)
                            paint.PathEffect = SKPathEffect.CreateDash(Array.ConvertAll(dash, d => (float)d), 0);
                        canvas.DrawPath(stroke, paint);
                    }
                }
                mask = bitmap.GetPixelSpan().ToArray();
            }

            if (thin != null)
            {
                int[] dash = DashPatterns[(int)FPen.Style];
                int n = closed ? thin.Length : thin.Length - 1;
                for (int i = 0; i < n; i++)
                {
                    TPoint a = thin[i], z = thin[(i + 1) % thin.Length];
                    ThinLine(a.X, a.Y, z.X, z.Y, dash, (x, y, on) =>
                    {
                        x -= left;
                        y -= top;
                        if (x < 0 || y < 0 || x >= mw || y >= mh)
                            return;
                        if (on)
                            mask[y * mw + x] = MaskPen;
                        else if (brush && mask[y * mw + x] == 0)
                            mask[y * mw + x] = MaskBrush;
                    });
                }
                if (thin.Length == 1)
                {
                    int x = thin[0].X - left, y = thin[0].Y - top;
                    if (x >= 0 && y >= 0 && x < mw && y < mh)
                        mask[y * mw + x] = MaskPen;
                }
            }

            uint penColor = ToPixel(FPen.Color), brushColor = ToPixel(FBrush.Color);
            int code = Rop2Code(FPen.Mode);
            for (int y = 0; y < mh; y++)
            {
                int row = (top + y) * SurfaceWidth + left;
                for (int x = 0; x < mw; x++)
                {
                    byte v = mask[y * mw + x];
                    if (v != 0)
                        Pixels[row + x] = Rop2(code, v == MaskPen ? penColor : brushColor, Pixels[row + x]);
                }
            }
            Changed();
        }

        private void CombinePixel(int x, int y, uint color)
        {
            if (x < 0 || y < 0 || x >= SurfaceWidth || y >= SurfaceHeight)
                return;
            int i = y * SurfaceWidth + x;
            Pixels[i] = Rop2(Rop2Code(FPen.Mode), color, Pixels[i]);
        }

        /// <summary>
        /// The pixels of a 1-pixel line from (x0, y0) towards (x1, y1), the last one left out,
        /// each told whether the dash pattern has it on.
        /// </summary>
        private static void ThinLine(int x0, int y0, int x1, int y1, int[] dash, Action<int, int, bool> plot)
        {
            int dx = Math.Abs(x1 - x0), dy = -Math.Abs(y1 - y0);
            int sx = x0 < x1 ? 1 : -1, sy = y0 < y1 ? 1 : -1;
            int err = dx + dy;
            int period = 0;
            if (dash != null)
                foreach (int d in dash)
                    period += d;
            for (int n = 0; x0 != x1 || y0 != y1; n++)
            {
                bool on = true;
                if (dash != null)
                {
                    int k = n % period, i = 0;
                    while (k >= dash[i])
                        k -= dash[i++];
                    on = i % 2 == 0;
                }
                plot(x0, y0, on);
                int e2 = 2 * err;
                if (e2 >= dy)
                {
                    err += dy;
                    x0 += sx;
                }
                if (e2 <= dx)
                {
                    err += dx;
                    y0 += sy;
                }
            }
        }

        private static SKPath RectPath(float l, float t, float r, float b)
        {
            var path = new SKPathBuilder();
            if (r > l && b > t)
                path.AddRect(new SKRect(l, t, r, b), SKPathDirection.Clockwise);
            return path.Detach();
        }

        private static SKPath OvalPath(SKRect oval)
        {
            var path = new SKPathBuilder();
            path.AddOval(oval, SKPathDirection.Clockwise);
            return path.Detach();
        }

        // The closed polygon through the points, each moved by offset.
        private static SKPath PolygonPath(TPoint[] points, float offset, SKPathFillType fillType)
        {
            var path = new SKPathBuilder { FillType = fillType };
            path.MoveTo(points[0].X + offset, points[0].Y + offset);
            for (int i = 1; i < points.Length; i++)
                path.LineTo(points[i].X + offset, points[i].Y + offset);
            path.Close();
            return path.Detach();
        }

        private static SKRect ArcOval(ref int X1, ref int Y1, ref int X2, ref int Y2)
        {
            Order(ref X1, ref X2);
            Order(ref Y1, ref Y2);
            return new SKRect(X1 + 0.5f, Y1 + 0.5f, X2 - 0.5f, Y2 - 0.5f);
        }

        // Skia's start and sweep (degrees, clockwise on the screen) of GDI's counter-clockwise arc
        // between the rays from the centre towards (x3, y3) and (x4, y4).
        private static void ArcAngles(SKRect oval, int x3, int y3, int x4, int y4, out float start, out float sweep)
        {
            double rx = Math.Max(oval.Width / 2, 0.5f), ry = Math.Max(oval.Height / 2, 0.5f);
            double a = Math.Atan2((y3 - oval.MidY) / ry, (x3 - oval.MidX) / rx) * 180 / Math.PI;
            double z = Math.Atan2((y4 - oval.MidY) / ry, (x4 - oval.MidX) / rx) * 180 / Math.PI;
            double s = a - z;
            while (s <= 0)
                s += 360;
            while (s > 360)
                s -= 360;
            start = (float)a;
            sweep = (float)-s;
        }

        private static SKRect Union(SKRect a, SKRect b)
        {
            if (a.IsEmpty)
                return b;
            if (b.IsEmpty)
                return a;
            return SKRect.Union(a, b);
        }

        private static void Order(ref int a, ref int b)
        {
            if (b < a)
            {
                int t = a;
                a = b;
                b = t;
            }
        }

        /// <summary>The surface pixel (0xFFRRGGBB) for a TColor (0x00BBGGRR, or a system colour).</summary>
        internal static uint ToPixel(TColor color)
        {
            int c = Graphics.ColorToRGB(color);
            return 0xFF000000u | (uint)(c & 0xFF) << 16 | (uint)(c & 0xFF00) | (uint)(c >> 16) & 0xFF;
        }

        internal static TColor FromPixel(uint p)
        {
            return (TColor)(int)((p & 0xFF) << 16 | p & 0xFF00 | (p >> 16) & 0xFF);
        }

        // GDI's ROP2 code (R2_BLACK = 1 ... R2_WHITE = 16) of a pen mode.
        private static int Rop2Code(TPenMode mode)
        {
            switch (mode)
            {
                case TPenMode.pmBlack: return 1;
                case TPenMode.pmWhite: return 16;
                case TPenMode.pmNop: return 11;
                case TPenMode.pmNot: return 6;
                case TPenMode.pmNotCopy: return 4;
                case TPenMode.pmMergePenNot: return 14;
                case TPenMode.pmMaskPenNot: return 5;
                case TPenMode.pmMergeNotPen: return 12;
                case TPenMode.pmMaskNotPen: return 3;
                case TPenMode.pmMerge: return 15;
                case TPenMode.pmNotMerge: return 2;
                case TPenMode.pmMask: return 9;
                case TPenMode.pmNotMask: return 8;
                case TPenMode.pmXor: return 7;
                case TPenMode.pmNotXor: return 10;
                default: return 13;
            }
        }

        /// <summary>Combines pen P with destination D by a ROP2 code: bit (2P + D) of code - 1 gives each result bit.</summary>
        private static uint Rop2(int code, uint p, uint d)
        {
            if (code == 13)
                return p;
            int t = code - 1;
            uint r = 0;
            if ((t & 1) != 0) r |= ~p & ~d;
            if ((t & 2) != 0) r |= ~p & d;
            if ((t & 4) != 0) r |= p & ~d;
            if ((t & 8) != 0) r |= p & d;
            return r | 0xFF000000u;
        }

        /// <summary>Combines pattern P, source S and destination D by a ROP3 code: bit (4P + 2S + D) gives each result bit.</summary>
        private static uint Rop3(int code, uint p, uint s, uint d)
        {
            if (code == 0xCC)
                return s | 0xFF000000u;
            uint r = 0;
            for (int i = 0; i < 8; i++)
            {
                if ((code >> i & 1) != 0)
                    r |= ((i & 4) != 0 ? p : ~p) & ((i & 2) != 0 ? s : ~s) & ((i & 1) != 0 ? d : ~d);
            }
            return r | 0xFF000000u;
        }
    }
}
