// Stand-in for the colours of the Borland VCL Graphics unit (TColor, its named constants,
// ColorToRGB, the copy-mode and brush-style constants), for drawing through SkiaSharp.
// A TColor is 0x00BBGGRR; a negative one, 0xFF000000 or 0x80000000 plus an index, names a
// system colour, which ColorToRGB turns into a fixed RGB value (the Windows 2000 classic scheme).

namespace Borland.Vcl
{
    public enum TColor
    {
        clBlack = 0x000000,
        clMaroon = 0x000080,
        clGreen = 0x008000,
        clOlive = 0x008080,
        clNavy = 0x800000,
        clPurple = 0x800080,
        clTeal = 0x808000,
        clGray = 0x808080,
        clSilver = 0xC0C0C0,
        clRed = 0x0000FF,
        clLime = 0x00FF00,
        clYellow = 0x00FFFF,
        clBlue = 0xFF0000,
        clFuchsia = 0xFF00FF,
        clAqua = 0xFFFF00,
        clWhite = 0xFFFFFF,
        clLtGray = 0xC0C0C0,
        clDkGray = 0x808080,
        clNone = 0x1FFFFFFF,
        clDefault = 0x20000000,
        clScrollBar = unchecked((int)0xFF000000),
        clBackground = unchecked((int)0xFF000001),
        clActiveCaption = unchecked((int)0xFF000002),
        clInactiveCaption = unchecked((int)0xFF000003),
        clMenu = unchecked((int)0xFF000004),
        clWindow = unchecked((int)0xFF000005),
        clWindowFrame = unchecked((int)0xFF000006),
        clMenuText = unchecked((int)0xFF000007),
        clWindowText = unchecked((int)0xFF000008),
        clCaptionText = unchecked((int)0xFF000009),
        clActiveBorder = unchecked((int)0xFF00000A),
        clInactiveBorder = unchecked((int)0xFF00000B),
        clAppWorkSpace = unchecked((int)0xFF00000C),
        clHighlight = unchecked((int)0xFF00000D),
        clHighlightText = unchecked((int)0xFF00000E),
        clBtnFace = unchecked((int)0xFF00000F),
        clBtnShadow = unchecked((int)0xFF000010),
        clGrayText = unchecked((int)0xFF000011),
        clBtnText = unchecked((int)0xFF000012),
        clInactiveCaptionText = unchecked((int)0xFF000013),
        clBtnHighlight = unchecked((int)0xFF000014),
        cl3DDkShadow = unchecked((int)0xFF000015),
        cl3DLight = unchecked((int)0xFF000016),
        clInfoText = unchecked((int)0xFF000017),
        clInfoBk = unchecked((int)0xFF000018),
    }

    /// <summary>The colour constants under the name TColors.</summary>
    public static partial class TColors
    {
        public const TColor clBlack = TColor.clBlack;
        public const TColor clMaroon = TColor.clMaroon;
        public const TColor clNavy = TColor.clNavy;
        public const TColor clGray = TColor.clGray;
        public const TColor clSilver = TColor.clSilver;
        public const TColor clYellow = TColor.clYellow;
        public const TColor clWhite = TColor.clWhite;
    }

    /// <summary>The colour constants under the name Colors.</summary>
    public static partial class Colors
    {
        public const TColor clBlack = TColor.clBlack;
        public const TColor clGray = TColor.clGray;
        public const TColor clSilver = TColor.clSilver;
        public const TColor clWhite = TColor.clWhite;
        public const TColor clBtnFace = TColor.clBtnFace;
        public const TColor clBtnShadow = TColor.clBtnShadow;
        public const TColor clBtnHighlight = TColor.clBtnHighlight;
    }

    /// <summary>The brush style constants under the name BrushStyle.</summary>
    public static partial class BrushStyle
    {
        public const TBrushStyle bsClear = TBrushStyle.bsClear;
    }

    /// <summary>Raster operations for TCanvas.CopyMode (the GDI ROP3 codes).</summary>
    public static partial class CopyMode
    {
        public const int cmSrcCopy = 0x00CC0020;
        public const int cmSrcAnd = 0x008800C6;
        public const int cmSrcPaint = 0x00EE0086;
    }
}

namespace Borland.Vcl.Units
{
    using Borland.Vcl;

    /// <summary>Unit functions and constants of the Graphics unit.</summary>
    public static partial class Graphics
    {
        public const TColor clBlack = TColor.clBlack;
        public const TColor clMaroon = TColor.clMaroon;
        public const TColor clGray = TColor.clGray;
        public const TColor clSilver = TColor.clSilver;
        public const TColor clRed = TColor.clRed;
        public const TColor clWhite = TColor.clWhite;
        public const TColor clBtnFace = TColor.clBtnFace;
        public const TColor clBtnShadow = TColor.clBtnShadow;
        public const TColor clBtnHighlight = TColor.clBtnHighlight;

        public const int cmSrcCopy = 0x00CC0020;
        public const int cmNotSrcCopy = 0x00330008;

        // RGB of the system colours by index (COLOR_SCROLLBAR = 0 ... COLOR_MENUBAR = 30), as 0x00BBGGRR.
        private static readonly int[] SystemColors =
        {
            0xC8D0D4, 0xA56E3A, 0x6A240A, 0x808080, 0xC8D0D4, 0xFFFFFF, 0x000000, 0x000000,
            0x000000, 0xFFFFFF, 0xC8D0D4, 0xC8D0D4, 0x808080, 0x6A240A, 0xFFFFFF, 0xC8D0D4,
            0x808080, 0x808080, 0x000000, 0xC8D0D4, 0xFFFFFF, 0x404040, 0xC8D0D4, 0x000000,
            0xE1FFFF, 0xB5B5B5, 0x800000, 0xF0CAA6, 0xC0C0C0, 0xC56A31, 0xD8E9EC,
        };

        /// <summary>
        /// Turns a TColor into an explicit 0x00BBGGRR value: a system colour (negative) is looked up
        /// by its low byte; any other value is returned as it is.
        /// </summary>
        public static int ColorToRGB(TColor Color)
        {
            int c = (int)Color;
            if (c >= 0)
                return c;
            int index = c & 0xFF;
            return index < SystemColors.Length ? SystemColors[index] : 0;
        }
    }
}
