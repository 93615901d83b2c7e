// Stand-in for the Borland VCL Graphics unit's drawing tools (TPen, TBrush, TFont and their
// styles), for a TCanvas that draws through SkiaSharp.

using System;
using System.Collections.Generic;
using SkiaSharp;

namespace Borland.Vcl
{
    public enum TPenStyle { psSolid, psDash, psDot, psDashDot, psDashDotDot, psClear, psInsideFrame }

    /// <summary>How a pen (and a brush filling a shape) combines with the pixels under it, as GDI's ROP2.</summary>
    public enum TPenMode
    {
        pmBlack, pmWhite, pmNop, pmNot, pmCopy, pmNotCopy, pmMergePenNot, pmMaskPenNot,
        pmMergeNotPen, pmMaskNotPen, pmMerge, pmNotMerge, pmMask, pmNotMask, pmXor, pmNotXor
    }

    public enum TBrushStyle { bsSolid, bsClear }

    public enum TFontStyle { fsBold, fsItalic, fsUnderline, fsStrikeOut }

    /// <summary>A set of TFontStyle: bit (1 shl ord(style)) for each style in it.</summary>
    [Flags]
    public enum TFontStyles { fsBold = 1, fsItalic = 2, fsUnderline = 4, fsStrikeOut = 8 }

    public enum TFillStyle { fsSurface, fsBorder }

    public enum TProgressStage { psStarting, psRunning, psEnding }

    public delegate void TProgressEvent(object Sender, TProgressStage Stage, byte PercentDone, bool RedrawNow, TRect R, string Msg);

    /// <summary>Base of TPen, TBrush and TFont: calls OnChange whenever a property changes.</summary>
    public partial class TGraphicsObject : TPersistent
    {
        public TNotifyEvent OnChange { get; set; }

        protected virtual void Changed()
        {
            OnChange?.Invoke(this);
        }
    }

    public partial class TPen : TGraphicsObject
    {
        private TColor FColor = TColor.clBlack;
        private int FWidth = 1;
        private TPenStyle FStyle = TPenStyle.psSolid;
        private TPenMode FMode = TPenMode.pmCopy;

        public TColor Color
        {
            get { return FColor; }
            set { if (value != FColor) { FColor = value; Changed(); } }
        }

        public int Width
        {
            get { return FWidth; }
            set { if (value != FWidth) { FWidth = value; Changed(); } }
        }

        public TPenStyle Style
        {
            get { return FStyle; }
            set { if (value != FStyle) { FStyle = value; Changed(); } }
        }

        public TPenMode Mode
        {
            get { return FMode; }
            set { if (value != FMode) { FMode = value; Changed(); } }
        }
    }

    public partial class TBrush : TGraphicsObject
    {
        private TColor FColor = TColor.clWhite;
        private TBrushStyle FStyle = TBrushStyle.bsSolid;

        /// <summary>As in the VCL, giving a clear brush a colour makes it solid.</summary>
        public TColor Color
        {
            get { return FColor; }
            set { if (value != FColor || FStyle != TBrushStyle.bsSolid) { FColor = value; FStyle = TBrushStyle.bsSolid; Changed(); } }
        }

        public TBrushStyle Style
        {
            get { return FStyle; }
            set { if (value != FStyle) { FStyle = value; Changed(); } }
        }
    }

    /// <summary>
    /// A font. Its height in pixels is kept, as in the VCL: Size is that height in points at
    /// PixelsPerInch, so changing PixelsPerInch afterwards changes Size, not the pixels.
    /// </summary>
    public partial class TFont : TGraphicsObject
    {
        private string FName = "MS Sans Serif";
        private int FHeight = -11;
        private int FPixelsPerInch = 96;
        private TFontStyles FStyle;
        private TColor FColor = TColor.clWindowText;
        private SKFont FSKFont;
        // The text's angle in tenths of degrees, counterclockwise (a LOGFONT's escapement).
        internal int FOrientation;

        // Handles given out by Handle: each stands for a name, height, style and angle.
        private static readonly List<(string Name, int Height, TFontStyles Style, int Orientation)> Handles = new List<(string, int, TFontStyles, int)>();
        private const uint HandleBase = 0x0A000001;

        public string Name
        {
            get { return FName; }
            set { if (value != FName) { FName = value; Changed(); } }
        }

        public int Size
        {
            get { return -(int)Math.Round(FHeight * 72.0 / FPixelsPerInch, MidpointRounding.AwayFromZero); }
            set { SetHeight(-(int)Math.Round(value * (double)FPixelsPerInch / 72.0, MidpointRounding.AwayFromZero)); }
        }

        public int PixelsPerInch
        {
            get { return FPixelsPerInch; }
            set { if (value > 0) FPixelsPerInch = value; }
        }

        public TFontStyles Style
        {
            get { return FStyle; }
            set { if (value != FStyle) { FStyle = value; Changed(); } }
        }

        public TColor Color
        {
            get { return FColor; }
            set { if (value != FColor) { FColor = value; Changed(); } }
        }

        /// <summary>A handle for the font's name, height and style; setting one takes those back.</summary>
        public uint Handle
        {
            get
            {
                lock (Handles)
                {
                    var key = (FName, FHeight, FStyle, FOrientation);
                    int i = Handles.IndexOf(key);
                    if (i < 0)
                    {
                        Handles.Add(key);
                        i = Handles.Count - 1;
                    }
                    return HandleBase + (uint)i;
                }
            }
            set
            {
                (string Name, int Height, TFontStyles Style, int Orientation) key;
                lock (Handles)
                {
                    long i = (long)value - HandleBase;
                    if (i < 0 || i >= Handles.Count)
                        throw new ArgumentException("Invalid font handle");
                    key = Handles[(int)i];
                }
                FName = key.Name;
                FHeight = key.Height;
                FStyle = key.Style;
                FOrientation = key.Orientation;
                Changed();
            }
        }

        private void SetHeight(int value)
        {
            if (value != FHeight)
            {
                FHeight = value;
                Changed();
            }
        }

        public override void Assign(MarshalByRefObject Source)
        {
            if (Source is TFont f)
            {
                FName = f.FName;
                FHeight = f.FHeight;
                FPixelsPerInch = f.FPixelsPerInch;
                FStyle = f.FStyle;
                FOrientation = f.FOrientation;
                FColor = f.FColor;
                Changed();
            }
            else
                base.Assign(Source);
        }

        /// <summary>The Skia font for the current name, height and style; a font is used whenever one is installed.</summary>
        internal SKFont SKFont
        {
            get
            {
                if (FSKFont == null)
                    FSKFont = MakeSKFont();
                return FSKFont;
            }
        }

        /// <summary>The em height in pixels: a negative Height is the character height, a positive one the cell height.</summary>
        internal float PixelSize
        {
            get { return FHeight < 0 ? -FHeight : FHeight * 0.8f; }
        }

        protected override void Changed()
        {
            FSKFont = null;
            base.Changed();
        }

        /// <summary>Releases the Skia font made for drawing.</summary>
        public void Free()
        {
            FSKFont?.Dispose();
            FSKFont = null;
        }

        private SKFont MakeSKFont()
        {
            bool bold = (FStyle & TFontStyles.fsBold) != 0;
            bool italic = (FStyle & TFontStyles.fsItalic) != 0;
            var style = new SKFontStyle(bold ? SKFontStyleWeight.Bold : SKFontStyleWeight.Normal, SKFontStyleWidth.Normal,
                italic ? SKFontStyleSlant.Italic : SKFontStyleSlant.Upright);
            SKTypeface face = SKTypeface.FromFamilyName(FName, style);
            if (face == null || face.GlyphCount == 0)
                face = SKTypeface.Default;
            if (face.GlyphCount == 0)
            {
                foreach (string family in SKFontManager.Default.GetFontFamilies())
                {
                    SKTypeface other = SKTypeface.FromFamilyName(family, style);
                    if (other != null && other.GlyphCount > 0)
                    {
                        face = other;
                        break;
                    }
                }
            }
            var font = new SKFont(face, PixelSize);
            font.Edging = SKFontEdging.Alias;
            if (bold && face.FontWeight < (int)SKFontStyleWeight.SemiBold)
                font.Embolden = true;
            if (italic && face.FontSlant == SKFontStyleSlant.Upright)
                font.SkewX = -0.25f;
            return font;
        }
    }
}
