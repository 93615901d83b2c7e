// Stand-in for the Win32 API functions the Windows unit imports (kernel32 MulDiv; gdi32
// GetObject, CreateFontIndirect, SetStretchBltMode, StretchBlt), working on the stand-in's
// canvases and fonts by their handles; user32 MessageBeep, which has no sound device here and
// only answers that the beep was made; the handle attributes, LOGFONT and the GDI constants.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Borland.Vcl
{
    [AttributeUsage(AttributeTargets.All)] public sealed class HDCAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public sealed class HFONTAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public sealed class HGDIOBJAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public sealed class HWNDAttribute : Attribute { }

    public delegate void TFNTimerProc(uint hWnd, uint uMsg, uint idEvent, uint dwTime);

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct tagLOGFONT
    {
        public int lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
        public byte lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string lfFaceName;
    }

    internal static partial class Win32
    {
        private static readonly Dictionary<uint, int> StretchModes = new Dictionary<uint, int>();

        /// <summary>No sound device: the beep is answered as made.</summary>
        internal static bool MessageBeep(uint uType) => true;

        /// <summary>a * b / c rounded half away from zero; -1 when c is 0 or the result overflows.</summary>
        internal static int MulDiv(int a, int b, int c)
        {
            if (c == 0) return -1;
            long p = (long)a * b;
            long q = (Math.Abs(p) + Math.Abs((long)c) / 2) / Math.Abs((long)c);
            if ((p < 0) != (c < 0)) q = -q;
            return q > int.MaxValue || q < int.MinValue ? -1 : (int)q;
        }

        /// <summary>The LOGFONT of a font handle (name, height in pixels, weight, italic).</summary>
        internal static int GetObject(uint Handle, int cbBuffer, out tagLOGFONT lf)
        {
            var f = new TFont();
            f.Handle = Handle;
            lf = new tagLOGFONT
            {
                lfHeight = -(int)Math.Round(f.PixelSize),
                lfEscapement = f.FOrientation,
                lfOrientation = f.FOrientation,
                lfWeight = (f.Style & TFontStyles.fsBold) != 0 ? 700 : 400,
                lfItalic = (byte)((f.Style & TFontStyles.fsItalic) != 0 ? 1 : 0),
                lfUnderline = (byte)((f.Style & TFontStyles.fsUnderline) != 0 ? 1 : 0),
                lfStrikeOut = (byte)((f.Style & TFontStyles.fsStrikeOut) != 0 ? 1 : 0),
                lfFaceName = f.Name
            };
            return Marshal.SizeOf<tagLOGFONT>();
        }

        /// <summary>A font handle for the LOGFONT's name, height, weight and style.</summary>
        internal static uint CreateFontIndirect(ref tagLOGFONT lf)
        {
            var f = new TFont();
            f.Name = lf.lfFaceName;
            f.Size = (int)Math.Round(Math.Abs(lf.lfHeight) * 72.0 / f.PixelsPerInch);
            TFontStyles s = 0;
            if (lf.lfWeight >= 600) s |= TFontStyles.fsBold;
            if (lf.lfItalic != 0) s |= TFontStyles.fsItalic;
            if (lf.lfUnderline != 0) s |= TFontStyles.fsUnderline;
            if (lf.lfStrikeOut != 0) s |= TFontStyles.fsStrikeOut;
            f.Style = s;
            f.FOrientation = lf.lfEscapement;
            return f.Handle;
        }

        internal static int SetStretchBltMode(uint DC, int StretchMode)
        {
            lock (StretchModes)
            {
                int old = StretchModes.TryGetValue(DC, out int m) ? m : 1;
                StretchModes[DC] = StretchMode;
                return old;
            }
        }

        /// <summary>
        /// Copies (stretching) between two canvases by handle with the raster operation Rop. In
        /// HALFTONE mode a shrinking SRCCOPY averages the source pixels each target pixel covers.
        /// </summary>
        internal static bool StretchBlt(uint DestDC, int X, int Y, int Width, int Height, uint SrcDC, int XSrc, int YSrc, int SrcWidth, int SrcHeight, uint Rop)
        {
            TCanvas dst = TCanvas.FromHandle(DestDC), src = TCanvas.FromHandle(SrcDC);
            if (dst == null || src == null) return false;
            int mode;
            lock (StretchModes) mode = StretchModes.TryGetValue(DestDC, out int m) ? m : 1;
            var d = new TRect { Left = X, Top = Y, Right = X + Width, Bottom = Y + Height };
            var s = new TRect { Left = XSrc, Top = YSrc, Right = XSrc + SrcWidth, Bottom = YSrc + SrcHeight };
            if (mode != Units.Windows.HALFTONE || Rop != Units.Windows.SRCCOPY || Width <= 0 || Height <= 0 || SrcWidth < Width || SrcHeight < Height)
            {
                dst.StretchBlt(d, src.Pixels, src.SurfaceWidth, src.SurfaceHeight, s, (int)Rop);
                return true;
            }
            for (int j = 0; j < Height; j++)
            {
                int ty = Y + j, sy0 = YSrc + j * SrcHeight / Height, sy1 = YSrc + (j + 1) * SrcHeight / Height;
                if (ty < 0 || ty >= dst.SurfaceHeight) continue;
                for (int i = 0; i < Width; i++)
                {
                    int tx = X + i, sx0 = XSrc + i * SrcWidth / Width, sx1 = XSrc + (i + 1) * SrcWidth / Width;
                    if (tx < 0 || tx >= dst.SurfaceWidth) continue;
                    long r = 0, g = 0, b = 0, n = 0;
                    for (int sy = Math.Max(sy0, 0); sy < Math.Min(sy1, src.SurfaceHeight); sy++)
                        for (int sx = Math.Max(sx0, 0); sx < Math.Min(sx1, src.SurfaceWidth); sx++)
                        {
                            uint p = src.Pixels[sy * src.SurfaceWidth + sx];
                            r += (p >> 16) & 0xFF; g += (p >> 8) & 0xFF; b += p & 0xFF; n++;
                        }
                    if (n > 0)
                        dst.Pixels[ty * dst.SurfaceWidth + tx] = 0xFF000000u | (uint)((r + n / 2) / n) << 16 | (uint)((g + n / 2) / n) << 8 | (uint)((b + n / 2) / n);
                }
            }
            dst.Bitmap.NotifyPixelsChanged();
            return true;
        }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>The GDI constants of the Windows unit.</summary>
    internal sealed partial class Windows
    {
        internal const uint SRCCOPY = 0x00CC0020;
        internal const int COLORONCOLOR = 3;
        internal const int HALFTONE = 4;
    }
}
