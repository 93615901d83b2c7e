/*
 * Draws a seven-segment style display as a graphic control. Segment bitmaps are loaded from
 * resources and recolored in the text color. Each of 21 characters is built at full size in a
 * scratch bitmap, then shrunk into one cell of a cached strip. Paint copies cells from that strip
 * for each character of the caption into an off-screen bitmap, adds decimal points and a frame,
 * and draws the result. Setters that change colors, sizes or spacing rebuild the strip before
 * repainting, and a resize handler does the same only when the size really changed.
 */
namespace QuabeDex {
using Borland.Delphi;
using Borland.Vcl;
using BelsaRel;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

/// <summary>
/// Graphic control whose published properties map to the private fields below; the fields that
/// shape the digits must stay in step with ImgCache, which only CreateImageCache rebuilds.
/// </summary>
[TUnitName("QuabeDex")]
public class TSevenSeg : TGraphicControl {

	internal TColor FColorBakG;
	internal TColor FColorTxt;
	/// <summary>
	/// Full-size scratch bitmap (312 by 432, set in the constructor) on which CreateDigit composes
	/// one character before it is scaled into ImgCache.
	/// </summary>
	internal TBitmap DigImg;
	internal int FNumDigits;
	internal string FCaption;
	internal TFrameStyle FFrameStyle;
	internal int FMargin;
	internal int FInterDigDist;
	/// <summary>
	/// Segment masks loaded from resources; ColorizeSegments repaints their inner shapes in the
	/// text color before digits are composed from them.
	/// </summary>
	internal TBitmap SegHorz;
	internal TBitmap SegVert;
	internal TBitmap SegDot;
	internal TBitmap SegPlus;
	internal TBitmap SegColon;
	internal TBitmap SegDeg;
	/// <summary>
	/// Strip of 21 equal cells, one per entry of SevenSegCharList, each w pixels wide, where w is
	/// computed the same way in CreateImageCache and Paint.
	/// </summary>
	internal TBitmap ImgCache;
	internal TColor FColBlackLine;
	internal TColor FColGrayLine;
	internal TColor FColWhiteLine;
	internal TColorScheme FColorScheme;
	/// <summary>
	/// Size the cache was last built for, so ProcessResize can ignore resize events that leave the
	/// size unchanged.
	/// </summary>
	internal int FWidth;
	internal int FHeight;

	internal void SetColorText(TColor value)
	{
		if (value != FColorTxt)
		{
			// Any color other than clRed is refused with an ESDLError whose message comes from
			// GetLightEdMsg, so the stored text color can only ever be clRed.
			if (value != TColor.clRed)
			{
                throw new ESDLError(QuabeDex.Units.QuabeDex.GetLightEdMsg("TSevenSeg.ColorText"));
			}
			FColorTxt = value;
			// The text color is baked into the cached digit images, so the cache must be rebuilt
			// before painting.
			CreateImageCache();
			Paint();
		}
	}


	internal void SetColorBakG(TColor value)
	{
		if (value != FColorBakG)
		{
			FColorBakG = value;
			CreateImageCache();
			Paint();
		}
	}


	/// <summary>
	/// The caption is read directly at paint time, so only a repaint is needed, with no cache
	/// rebuild.
	/// </summary>
	internal void SetCaption(string value)
	{
		if (!(string.Equals(value, FCaption,StringComparison.Ordinal)))
		{
			FCaption = value;
			Paint();
		}
	}


	internal void SetInterDigDist(int value)
	{
		// Caps the gap at 255 but sets no lower bound; the gap is subtracted from every cell
		// width, so it shrinks the digits as it grows.
		if (value > 255)
		{
			value = 255;
		}
		if (value != FInterDigDist)
		{
			FInterDigDist = value;
			CreateImageCache();
			Paint();
		}
	}


	internal void SetMargin(int value)
	{
		if (value != FMargin)
		{
			// Keeps the margin at most Height/2 - 1 so the cache height, Height - 2*Margin, stays
			// at least 2; for Height 76 the largest margin is 37, leaving a 2-pixel-high cache.
			// The clamp is applied after the change check, so the clamped value is stored.
			if (value > (Height / 2 - 1))
			{
				value = Height / 2 - 1;
			}
			FMargin = value;
			CreateImageCache();
			Paint();
		}
	}


	internal void SetNumDigits(int value)
	{
		// Values outside 1..32 and the current value are ignored silently; 7..32 raise ESDLError,
		// so the stored count stays between 1 and 6 and the divisions by FNumDigits never see
		// zero.
		if ((value != FNumDigits) && (value > 0) && (value <= 32))
		{
			if (value > 6)
			{
				throw new ESDLError(QuabeDex.Units.QuabeDex.GetLightEdMsg("TSevenSeg.NumDigits"));
			}
			FNumDigits = value;
			CreateImageCache();
			Paint();
		}
	}


	internal void SetFrameStyle(TFrameStyle value)
	{
		if (value != FFrameStyle)
		{
			FFrameStyle = value;
			// The frame is drawn in Paint and is not part of the digit cache, so invalidating is
			// enough.
			Invalidate();
		}
	}


	internal void SetColorScheme(TColorScheme Value)
	{
		if (Value != FColorScheme)
		{
			FColorScheme = Value;
			// Only the gray and white line colors change with the scheme; the cache is untouched,
			// so an invalidate suffices.
			if (FColorScheme == TColorScheme.csClassic)
			{
				FColGrayLine = TColor.clGray;
				FColWhiteLine = TColor.clWhite;
            }
			else
			{
				FColGrayLine = TColor.clBtnShadow;
				FColWhiteLine = TColor.clBtnHighlight;
            }
			Invalidate();
        }
	}


	internal void ProcessResize(object Sender)
	{
		// Rebuilds only on a real size change; the constructor seeds FWidth/FHeight with the
		// initial size so the first resize event with the same size does nothing.
		if ((Width != FWidth) || (Height != FHeight))
		{
			FWidth = Width;
			FHeight = Height;
			CreateImageCache();
			Paint();
		}
	}


    /// <summary>
    /// Recolors each segment mask by flood-filling, with the new color, the region whose color
    /// matches the pixel at a chosen seed point, using fsSurface so the fill covers exactly that
    /// same-colored area.
    /// </summary>
    protected internal void ColorizeSegments(TColor Col)
    {
        // White is swapped for a fixed other color before filling, so the segment fill is never
        // the same white that CreateDigit uses as its blank background.
        if (Col == TColor.clWhite)
        {
            Col = (TColor)16711422;
        }
        SegVert.Canvas.Brush.Color = Col;
        SegVert.Canvas.FloodFill(SegVert.Width / 2, SegVert.Height / 2, SegVert.Canvas.get_Pixels(SegVert.Width / 2, SegVert.Height / 2), TFillStyle.fsSurface);
        SegHorz.Canvas.Brush.Color = Col;
        SegHorz.Canvas.FloodFill(SegHorz.Width / 2, SegHorz.Height / 2, SegHorz.Canvas.get_Pixels(SegHorz.Width / 2, SegHorz.Height / 2), TFillStyle.fsSurface);
        SegDot.Canvas.Brush.Color = Col;
        SegDot.Canvas.FloodFill(SegDot.Width / 2, SegDot.Height / 2, SegDot.Canvas.get_Pixels(SegDot.Width / 2, SegDot.Height / 2), TFillStyle.fsSurface);
        SegPlus.Canvas.Brush.Color = Col;
        SegPlus.Canvas.FloodFill(SegPlus.Width / 2, SegPlus.Height / 2, SegPlus.Canvas.get_Pixels(SegPlus.Width / 2, SegPlus.Height / 2), TFillStyle.fsSurface);
        SegColon.Canvas.Brush.Color = Col;
        // The colon mask holds two separate dots, so it needs two fills seeded 18 pixels in from
        // opposite corners.
        SegColon.Canvas.FloodFill(18, SegColon.Height - 18, SegColon.Canvas.get_Pixels(18, SegColon.Height - 18), TFillStyle.fsSurface);
        SegColon.Canvas.FloodFill(SegColon.Width - 18, 18, SegColon.Canvas.get_Pixels(SegColon.Width - 18, 18), TFillStyle.fsSurface);
        SegDeg.Canvas.Brush.Color = Col;
        // The degree mask is seeded 25 pixels from its left edge at mid height, where its shape is
        // expected to sit, rather than at its center.
        SegDeg.Canvas.FloodFill(25, SegDeg.Height / 2, SegDeg.Canvas.get_Pixels(25, SegDeg.Height / 2), TFillStyle.fsSurface);
    }


    /// <summary>
    /// Composes one character on DigImg: clears it to white, ANDs the needed segment masks onto it,
    /// then floods the white area around them with the background color. ':', '°' and '+' use their
    /// own masks; all other characters go through the Nums segment table.
    /// </summary>
    protected internal void CreateDigit(char Digit, bool DecPoint)
    {
        int j = 0;
        int b;
        TRect srcRect = new TRect();
        TRect DstRect = new TRect();

        DigImg.Canvas.Pen.Color = TColor.clWhite;
        DigImg.Canvas.Brush.Color = TColor.clWhite;

        DigImg.Canvas.Rectangle(0, 0, DigImg.Width, DigImg.Height);

        // With the AND copy mode, white areas of a mask leave the white scratch image unchanged,
        // and only the segment pixels show, so masks can overlap without erasing each other.
        DigImg.Canvas.CopyMode = 8913094; //cmSrcAnd
        // Brush for the final flood fill that turns the remaining white into the background color.
        DigImg.Canvas.Brush.Color = FColorBakG;

        switch (Digit)
        {
            case ':':
                srcRect.Left = 0;
                srcRect.Right = SegColon.Width;
                srcRect.Top = 0;
                srcRect.Bottom = SegColon.Height;
                // Rows of SegPos are addressed one-based in this code: row 10 places the colon, 11
                // the degree sign, 9 the plus, 8 the decimal point, and rows of the Nums entries
                // place ordinary segments.
                DstRect.Left = QuabeDex.Units.QuabeDex.SegPos[10 - 1, 0];
                DstRect.Top = QuabeDex.Units.QuabeDex.SegPos[10 - 1, 1];
                DstRect.Right = QuabeDex.Units.QuabeDex.SegPos[10 - 1, 0] + SegColon.Width;
                DstRect.Bottom = QuabeDex.Units.QuabeDex.SegPos[10 - 1, 1] + SegColon.Height;
                DigImg.Canvas.CopyRect(DstRect, SegColon.Canvas, srcRect);
                break;
            case '\u00B0':
                srcRect.Left = 0;
                srcRect.Right = SegDeg.Width;
                srcRect.Top = 0;
                srcRect.Bottom = SegDeg.Height;
                DstRect.Left = QuabeDex.Units.QuabeDex.SegPos[11 - 1, 0];
                DstRect.Top = QuabeDex.Units.QuabeDex.SegPos[11 - 1, 1];
                DstRect.Right = QuabeDex.Units.QuabeDex.SegPos[11 - 1, 0] + SegDeg.Width;
                DstRect.Bottom = QuabeDex.Units.QuabeDex.SegPos[11 - 1, 1] + SegDeg.Height;
                DigImg.Canvas.CopyRect(DstRect, SegDeg.Canvas, srcRect);
                break;
            case '+':
                srcRect.Left = 0;
                srcRect.Right = SegPlus.Width;
                srcRect.Top = 0;
                srcRect.Bottom = SegPlus.Height;
                DstRect.Left = QuabeDex.Units.QuabeDex.SegPos[9 - 1, 0];
                DstRect.Top = QuabeDex.Units.QuabeDex.SegPos[9 - 1, 1];
                DstRect.Right = QuabeDex.Units.QuabeDex.SegPos[9 - 1, 0] + SegPlus.Width;
                DstRect.Bottom = QuabeDex.Units.QuabeDex.SegPos[9 - 1, 1] + SegPlus.Height;
                DigImg.Canvas.CopyRect(DstRect, SegPlus.Canvas, srcRect);
                break;
            default:
                // Maps a character to a Nums row: '0'..'9' to rows 1..10, '-' to 11, A..F in
                // either case to 12..17; '.', ',' and every other character use row 0, and '.' or
                // ',' also turn on the decimal point.
                switch (Digit)
                {
                    case '0':
                        j = 1;
                        break;
                    case '1':
                        j = 2;
                        break;
                    case '2':
                        j = 3;
                        break;
                    case '3':
                        j = 4;
                        break;
                    case '4':
                        j = 5;
                        break;
                    case '5':
                        j = 6;
                        break;
                    case '6':
                        j = 7;
                        break;
                    case '7':
                        j = 8;
                        break;
                    case '8':
                        j = 9;
                        break;
                    case '9':
                        j = 10;
                        break;
                    case '-':
                        j = 11;
                        break;
                    case ',':
                    case '.':
                        j = 0;
                        DecPoint = true;
                        break;
                    case 'A':
                    case 'a':
                        j = 12;
                        break;
                    case 'B':
                    case 'b':
                        j = 13;
                        break;
                    case 'C':
                    case 'c':
                        j = 14;
                        break;
                    case 'D':
                    case 'd':
                        j = 15;
                        break;
                    case 'E':
                    case 'e':
                        j = 16;
                        break;
                    case 'F':
                    case 'f':
                        j = 17;
                        break;
                    default:
                        j = 0;
                        break;
                }
                // Reads the seven entries of row j; each nonzero entry is a one-based segment
                // number whose SegType picks the vertical or horizontal mask and whose SegPos row
                // gives its place. For example, if row 9 (for '8') lists segments 1..7, all seven
                // are ANDed on.
                b = 1;
                do
                {
                    int i = QuabeDex.Units.QuabeDex.Nums[j - 0, b - 1];
                    if (i > 0)
                    {
                        switch (QuabeDex.Units.QuabeDex.SegType[i - 1])
                        {
                            case TSegType.stVert:
                                srcRect.Left = 0;
                                srcRect.Right = SegVert.Width;
                                srcRect.Top = 0;
                                srcRect.Bottom = SegVert.Height;
                                DstRect.Left = QuabeDex.Units.QuabeDex.SegPos[i - 1, 0];
                                DstRect.Top = QuabeDex.Units.QuabeDex.SegPos[i - 1, 1];
                                DstRect.Right = QuabeDex.Units.QuabeDex.SegPos[i - 1, 0] + SegVert.Width;
                                DstRect.Bottom = QuabeDex.Units.QuabeDex.SegPos[i - 1, 1] + SegVert.Height;
                                DigImg.Canvas.CopyRect(DstRect, SegVert.Canvas, srcRect);
                                break;
                            case TSegType.stHorz:
                                srcRect.Left = 0;
                                srcRect.Right = SegHorz.Width;
                                srcRect.Top = 0;
                                srcRect.Bottom = SegHorz.Height;
                                DstRect.Left = QuabeDex.Units.QuabeDex.SegPos[i - 1, 0];
                                DstRect.Top = QuabeDex.Units.QuabeDex.SegPos[i - 1, 1];
                                DstRect.Right = QuabeDex.Units.QuabeDex.SegPos[i - 1, 0] + SegHorz.Width;
                                DstRect.Bottom = QuabeDex.Units.QuabeDex.SegPos[i - 1, 1] + SegHorz.Height;
                                DigImg.Canvas.CopyRect(DstRect, SegHorz.Canvas, srcRect);
                                break;
                        }
                    }
                    b = b + 1;
                }
                while (b != 8);
                break;
        }

        // The point is added after the main shape for any character, including ':', '°' and '+',
        // whenever DecPoint is set by the caller or by '.'/','.
        if (DecPoint)
        {
            srcRect.Left = 0;
            srcRect.Right = SegDot.Width;
            srcRect.Top = 0;
            srcRect.Bottom = SegDot.Height;
            DstRect.Left = QuabeDex.Units.QuabeDex.SegPos[8 - 1, 0];
            DstRect.Top = QuabeDex.Units.QuabeDex.SegPos[8 - 1, 1];
            DstRect.Right = QuabeDex.Units.QuabeDex.SegPos[8 - 1, 0] + SegDot.Width;
            DstRect.Bottom = QuabeDex.Units.QuabeDex.SegPos[8 - 1, 1] + SegDot.Height;
            DigImg.Canvas.CopyRect(DstRect, SegDot.Canvas, srcRect);
        }

        // Seeding at (1,1) fills the white area connected to the corner; white enclosed fully by
        // segments would keep its white.
        DigImg.Canvas.FloodFill(1, 1, DigImg.Canvas.get_Pixels(1, 1), TFillStyle.fsSurface);
    }


    /// <summary>
    /// Rebuilds the strip of cached characters for the current size, margin, gap and colors. With
    /// the defaults (216 by 76, margin 8, 4 digits, gap 2) w = (216-16)/4 - 2 = 48, so the cache is
    /// 1008 by 60 with 21 cells of 48 pixels.
    /// </summary>
    protected internal void CreateImageCache()
    {
        int ci;
        int w;
        TRect srcRect, DstRect;
        w = (Width - 2 * FMargin) / FNumDigits - FInterDigDist;
        ImgCache.Height = Height - 2 * FMargin;
        // 21 cells, matching the 21 entries of SevenSegCharList walked by the loop below and
        // searched by Paint.
        ImgCache.Width = w * 21;
        ImgCache.Canvas.Pen.Color = FColorBakG;
        ImgCache.Canvas.Brush.Color = FColorBakG;
        ImgCache.Canvas.Rectangle(0, 0, ImgCache.Width, ImgCache.Height);
        // Must run before any CreateDigit call, since the digits are copied from the recolored
        // masks.
        ColorizeSegments(FColorTxt);
        ci = 1;
        do
        {
            // Each character is composed without the decimal point; Paint adds points separately
            // from a corner of the last cell.
            CreateDigit(QuabeDex.Units.QuabeDex.SevenSegCharList[ci - 1], false);
            srcRect.Left = 0;
            srcRect.Right = DigImg.Width;
            srcRect.Top = 0;
            srcRect.Bottom = DigImg.Height;
            DstRect.Left = (ci - 1) * w;
            DstRect.Top = 0;
            DstRect.Right = DstRect.Left + w;
            DstRect.Bottom = ImgCache.Height;
            // Sets the GDI stretch mode on the cache canvas before StretchBlt scales the 312 by
            // 432 scratch digit down into a w-wide cell.
            Borland.Vcl.Units.Windows.SetStretchBltMode(ImgCache.Canvas.Handle, 4);
            Borland.Vcl.Units.Windows.StretchBlt(ImgCache.Canvas.Handle, //Handle
                                             DstRect.Left, //X
                                             DstRect.Top, //Y
                                             DstRect.Right - DstRect.Left, //Width
                                             DstRect.Bottom - DstRect.Top, //Height
                                             DigImg.Canvas.Handle, //SrcHandle
                                             srcRect.Left, //XSrc
                                             srcRect.Top, //YSrc
                                             srcRect.Right - srcRect.Left, //SrcWidth
                                             srcRect.Bottom - srcRect.Top, //SrcHeight
                                             13369376u //SRCCOPY
            );
            ci = ci + 1;
        }
        while (ci != 22);
    }
    /// <summary>
    /// Copies the full display state, including the segment masks and the ready-built cache, from
    /// another TSevenSeg, so only a repaint is requested and the cache is not rebuilt; other
    /// sources go to the base class.
    /// </summary>
    public override void Assign(MarshalByRefObject Source)
    {
        if (Source is TSevenSeg)
        {
            FColorBakG = (Source as TSevenSeg).FColorBakG;
            FColorTxt = (Source as TSevenSeg).FColorTxt;
            DigImg.Assign((Source as TSevenSeg).DigImg);
            FNumDigits = (Source as TSevenSeg).FNumDigits;
            FCaption = (Source as TSevenSeg).FCaption;
            FFrameStyle = (Source as TSevenSeg).FFrameStyle;
            FColBlackLine = (Source as TSevenSeg).FColBlackLine;
            FColGrayLine = (Source as TSevenSeg).FColGrayLine;
            FColWhiteLine = (Source as TSevenSeg).FColWhiteLine;
            FColorScheme = (Source as TSevenSeg).FColorScheme;
            FMargin = (Source as TSevenSeg).FMargin;
            FInterDigDist = (Source as TSevenSeg).FInterDigDist;
            SegHorz.Assign((Source as TSevenSeg).SegHorz);
            SegVert.Assign((Source as TSevenSeg).SegVert);
            SegDot.Assign((Source as TSevenSeg).SegDot);
            SegPlus.Assign((Source as TSevenSeg).SegPlus);
            SegColon.Assign((Source as TSevenSeg).SegColon);
            SegDeg.Assign((Source as TSevenSeg).SegDeg);
            ImgCache.Assign((Source as TSevenSeg).ImgCache);
            Invalidate();
        }
        else
        {
            base.Assign(Source);
        }

    }
    /// <summary>
    /// Copying into another TSevenSeg is routed through that control's Assign, which holds the
    /// field-by-field copy.
    /// </summary>
    protected internal override void AssignTo(MarshalByRefObject Dest)
    {
        if (Dest is TSevenSeg)
        {
            (Dest as IPersistentMethods).Assign(this);
        }
        else
        {
            base.AssignTo(Dest);
        }
    }
    /// <summary>
    /// Paints into an off-screen bitmap first, then draws it in one step. It paints when visible,
    /// or at design time even when hidden.
    /// </summary>
    protected internal override void Paint()
    {
        char ch;
        int i;
        if (Visible || (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
        {
            var bmp = new TBitmap();
            bmp.Width = base.Width;
            bmp.Height = base.Height;
            bmp.Canvas.Font = Font;
            bmp.Canvas.Pen.Color = FColorBakG;
            bmp.Canvas.Brush.Color = FColorBakG;
            bmp.Canvas.Rectangle(0, 0, bmp.Width, bmp.Height);
            // Must be computed exactly as in CreateImageCache so that cell j of the cache is found
            // at (j-1)*w.
            int w = (bmp.Width - 2 * FMargin) / FNumDigits - FInterDigDist;
            if (!string.IsNullOrEmpty(FCaption))
            {
                int j = 0;
                int i2 = 0;
                i = 0;
                // i counts caption characters and i2 counts display cells; drawing stops when all
                // FNumDigits cells are used or the caption ends. For "8.8.8.8." with 4 digits each
                // '8' takes its following '.' with it, giving four cells of '8' with a point.
                while ((i2 != FNumDigits) && (i != FCaption.Length))
                {
                    bool DecPoint;
                    i2 = i2 + 1;
                    i = i + 1;
                    // A point or comma with no character before it in the same cell gets a cell of
                    // its own, shown as a blank with the point.
                    if ((FCaption[i - 1] == '.') || (FCaption[i - 1] == ','))
                    {
                        ch = ' ';
                        DecPoint = true;
                    }
                    else if (((i + 1) <= FCaption.Length) && ((FCaption[i + 1 - 1] == '.') || (FCaption[i + 1 - 1] == ',')))
                    {
                        ch = FCaption[i - 1];
                        if (ch == ',')
                        {
                            ch = '.';
                        }
                        DecPoint = true;
                        // Skips the point or comma that was just folded into this cell.
                        i = i + 1;
                    }
                    else
                    {
                        ch = FCaption[i - 1];
                        DecPoint = false;
                    }
                    j = 1;
                    // Upper-casing lets lowercase hex letters match the cached characters; the
                    // search stops at entry 21 either on a match or at the end of the list.
                    ch = Borland.Delphi.Units.System.UpCase(ch);
                    while ((ch != QuabeDex.Units.QuabeDex.SevenSegCharList[j - 1]) && (j < 21))
                    {
                        j = j + 1;
                    }
                    // A character not in the list draws nothing from the cache, leaving the cell
                    // as background apart from any point.
                    if (ch == QuabeDex.Units.QuabeDex.SevenSegCharList[j - 1])
                    {
                        var srcRect = new TRect
                        {
                            Left = (j - 1) * w,
                            Right = j * w,
                            Top = 0,
                            Bottom = ImgCache.Height
                        };
                        // Cell i2 starts at Margin + (i2-1)*(w + gap); with the defaults cell 2
                        // spans x = 58..106.
                        var dstRect = new TRect
                        {
                            Left = FMargin + (i2 - 1) * (w + FInterDigDist),
                            Top = FMargin,
                            Right = FMargin + (i2 - 1) * (w + FInterDigDist) + w,
                            Bottom = bmp.Height - FMargin
                        };
                        bmp.Canvas.CopyRect(dstRect, ImgCache.Canvas, srcRect);
                    }
                    if (DecPoint)
                    {
                        // The point is taken from the lower-right sixth of the 21st cache cell, so
                        // whatever that cached character shows there appears as the point; with w
                        // 48 and cache height 60 this is x 1000..1008, y 50..60.
                        var srcRect = new TRect
                        {
                            Left = (20 * w) + ((5 * w) / 6),
                            Top = (5 * ImgCache.Height) / 6,
                            Right = 21 * w,
                            Bottom = ImgCache.Height
                        };
                        // Pastes that corner into the same relative corner of the current cell.
                        var dstRect = new TRect
                        {
                            Left = FMargin + (((i2 - 1) * (w + FInterDigDist)) + ((5 * w) / 6)),
                            Top = FMargin + ((5 * ImgCache.Height) / 6),
                            Right = FMargin + (((i2 - 1) * (w + FInterDigDist)) + w),
                            Bottom = bmp.Height - FMargin
                        };
                        bmp.Canvas.CopyRect(dstRect, ImgCache.Canvas, srcRect);
                    }
                }
            }
            // The frame is drawn last, on top of the digits, with fixed colors.
            BelsaRel.Units.BelsaRel.DrawFrame(bmp.Canvas, FFrameStyle, 0, 0, bmp.Width - 1, bmp.Height - 1, TColor.clWhite, TColor.clSilver, TColor.clGray, TColor.clBlack, TColor.clBlack);
            Canvas.CopyMode = 13369376; //cmSrcCopy
            Canvas.Draw(0, 0, bmp);
            // The off-screen bitmap is created on every paint and freed here after it has been
            // drawn.
            bmp.Free();
        }
    }
    /// <summary>
    /// Sets the defaults, builds the scratch and cache bitmaps, loads the six segment masks from
    /// resources of the executing assembly, and builds the cache last, since it needs every bitmap
    /// and field already in place.
    /// </summary>
    public TSevenSeg(Component AOwner) : base(AOwner)
    {
        FColorBakG = (TColor)3355443;
        FColorTxt = TColor.clRed;
        FNumDigits = 4;
        FCaption = "8.8.8.8.";
        FFrameStyle = TFrameStyle.frStyle3;
        FColorScheme = TColorScheme.csClassic;
        FColBlackLine = TColor.clBlack;
        FColGrayLine = TColor.clGray;
        FColWhiteLine = TColor.clWhite;
        FMargin = 8;
        FInterDigDist = 2;
        DigImg = new TBitmap();
        DigImg.PixelFormat = TPixelFormat.pf32bit;
        // Fixed master size at which digits are composed; the SegPos coordinates place segments
        // inside this area.
        DigImg.Width = 312;
        DigImg.Height = 432;
        ImgCache = new TBitmap();
        ImgCache.PixelFormat = TPixelFormat.pf32bit;
        SegVert = new TBitmap();
        SegVert.LoadFromResourceName("SEGVERT", "QuabeDex", System.Reflection.Assembly.GetExecutingAssembly(), null);
        SegVert.PixelFormat = TPixelFormat.pf32bit;
        SegHorz = new TBitmap();
        SegHorz.LoadFromResourceName("SEGHORZ", "QuabeDex", System.Reflection.Assembly.GetExecutingAssembly(), null);
        SegHorz.PixelFormat = TPixelFormat.pf32bit;
        SegDot = new TBitmap();
        SegDot.LoadFromResourceName("SEGDOT", "QuabeDex", System.Reflection.Assembly.GetExecutingAssembly(), null);
        SegDot.PixelFormat = TPixelFormat.pf32bit;
        SegPlus = new TBitmap();
        SegPlus.LoadFromResourceName("SEGPLUS", "QuabeDex", System.Reflection.Assembly.GetExecutingAssembly(), null);
        SegPlus.PixelFormat = TPixelFormat.pf32bit;
        SegDeg = new TBitmap();
        SegDeg.LoadFromResourceName("SEGDEG", "QuabeDex", System.Reflection.Assembly.GetExecutingAssembly(), null);
        SegDeg.PixelFormat = TPixelFormat.pf32bit;
        SegColon = new TBitmap();
        SegColon.LoadFromResourceName("SEGCOLON", "QuabeDex", System.Reflection.Assembly.GetExecutingAssembly(), null);
        SegColon.PixelFormat = TPixelFormat.pf32bit;
        // Sets the size before the resize handler is attached, and keeps FWidth/FHeight in step
        // with it.
        base.Width = 216;
        base.Height = 76;
        FWidth = 216;
        FHeight = 76;
        OnResize = ProcessResize;
        CreateImageCache();
    }

    /// <summary>
    /// The Disposed_ flag makes a second call do nothing, so the bitmaps are freed once only.
    /// </summary>
    public override void Destroy()
    {
        if (!Disposed_)
        {
            SegDot.Free();
            SegPlus.Free();
            SegDeg.Free();
            SegColon.Free();
            SegHorz.Free();
            SegVert.Free();
            ImgCache.Free();
            DigImg.Free();
            base.Destroy();
            Disposed_ = true;
        }
    }
    /// <summary>
    /// Re-publishes inherited properties and events so they show in the designer; each accessor
    /// simply forwards to the base class.
    /// </summary>
    [DefaultValue(TAlign.alNone), Browsable(true)]
    public TAlign Align
	{
        get
        {
            return base.Align;
        }
        set
        {
            base.Align = value;
        }
    }
    public TAnchors Anchors
	{
        get
        {
            return base.Anchors;
        }
        set
        {
            base.Anchors = value;
        }
    }
    public bool stored_Anchors()
    {
        return base.stored_Anchors();
    }
    /// <summary>
    /// Setting goes through SetCaption, which repaints only when the text changes by ordinal
    /// comparison.
    /// </summary>
    [Browsable(true)]
    public string Caption
	{
        get
        {
            return FCaption;
        }
        set
        {
            SetCaption(value);
        }
    }
    [Browsable(true)]
    public TColor ColorBackGnd
	{
        get
        {
            return FColorBakG;
        }
        set
        {
            SetColorBakG(value);
        }
    }
    [Browsable(true)]
    public TColorScheme ColorScheme
	{
        get
        {
            return FColorScheme;
        }
        set
        {
            SetColorScheme(value);
        }
    }
    /// <summary>
    /// Setting goes through SetColorText, which raises ESDLError for any color but clRed.
    /// </summary>
    [Browsable(true)]
    public TColor ColorText
	{
        get
        {
            return FColorTxt;
        }
        set
        {
            SetColorText(value);
        }
    }
    [Browsable(true)]
    public TFrameStyle FrameStyle
	{
        get
        {
            return FFrameStyle;
        }
        set
        {
            SetFrameStyle(value);
        }
    }
    [Browsable(true)]
    public int InterDigDist
	{
        get
        {
            return FInterDigDist;
        }
        set
        {
            SetInterDigDist(value);
        }
    }
    [Browsable(true)]
    public int Margin
	{
        get
        {
            return FMargin;
        }
        set
        {
            SetMargin(value);
        }
    }
    /// <summary>
    /// Setting goes through SetNumDigits, so only 1..6 are stored and 7..32 raise ESDLError.
    /// </summary>
    [Browsable(true)]
    public int NumDigits
	{
        get
        {
            return FNumDigits;
        }
        set
        {
            SetNumDigits(value);
        }
    }
    [DefaultValue((short)-1), Browsable(true)]
    public bool ParentShowHint
	{
        get
        {
            return base.ParentShowHint;
        }
        set
        {
            base.ParentShowHint = value;
        }
    }
    [Browsable(true)]
    public TPopupMenu PopupMenu
	{
        get
        {
            return base.PopupMenu;
        }
        set
        {
            base.PopupMenu = value;
        }
    }
    public bool ShowHint
	{
        get
        {
            return base.ShowHint;
        }
        set
        {
            base.ShowHint = value;
        }
    }
    public bool stored_ShowHint()
    {
        return base.stored_ShowHint();
    }
    public bool Visible
	{
        get
        {
            return base.Visible;
        }
        set
        {
            base.Visible = value;
        }
    }
    public bool stored_Visible()
    {
        return base.stored_Visible();
    }
    /// <summary>
    /// Synchronized makes each event accessor lock the control instance while reading or writing
    /// the handler.
    /// </summary>
    public TNotifyEvent OnClick
	{
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnClick;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            base.OnClick = value;
        }
    }
    [MethodImpl(MethodImplOptions.Synchronized)]
    public bool stored_OnClick()
    {
        return base.stored_OnClick();
    }
    public TNotifyEvent OnDblClick
	{
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnDblClick;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            base.OnDblClick = value;
        }
    }
    public TMouseMoveEvent OnMouseMove
	{
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnMouseMove;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            base.OnMouseMove = value;
        }
    }
    public TMouseEvent OnMouseDown
	{
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnMouseDown;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            base.OnMouseDown = value;
        }
    }
    public TMouseEvent OnMouseUp
	{
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnMouseUp;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            base.OnMouseUp = value;
        }
    }
    /// <summary>
    /// The constructor assigns ProcessResize here, so replacing this handler stops the cache from
    /// being rebuilt on resize.
    /// </summary>
    public TNotifyEvent OnResize
	{
        [MethodImpl(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnResize;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        set
        {
            base.OnResize = value;
        }
    }
}
}
