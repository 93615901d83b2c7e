/*
 * Draws a scrollable grid of square slide thumbnails into an off-screen bitmap and tracks a
 * per-slide selection and a mouse-over highlight. Paint derives the column count from the width,
 * asks the OnImageRequest handler for each visible slide's picture, scales it into its cell, and
 * copies the finished bitmap to the control canvas. CalcSlideIndex and CalcSlidePos convert
 * between pixel positions and slide numbers with the same cell geometry Paint uses, so mouse
 * handling and highlighting agree with what was drawn. FFirstThumbIx carries the scroll position:
 * its integer part is the first slide of the top row and its fraction is how much of that row is
 * scrolled away. Most property setters clamp their value, store it and repaint.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using BelsaRel;
using GalmeRix;

namespace ValvoVio
{
	/// <summary>
	/// Slides are numbered FMin..FMax and laid out row by row, FNumSldX per row, each cell being
	/// FThumbBaseSize plus FSlideMargin on both sides, with FSLideDist between cells and a 10-pixel
	/// border around the grid.
	/// </summary>
	public class TThumbnails : TGraphicControl
	{
		#region Declarations

		protected internal TFrameStyle FFrameStyle;
		protected internal TColor FColorBG;
		protected internal TColor FColBlackLine;
		protected internal TColor FColGrayLine;
		protected internal TColor FColWhiteLine;
		protected internal TColorScheme FColorScheme;

		/// <summary>
		/// Integer part is the slide in the top-left cell; fractional part is the share of one row
		/// scrolled off the top, so 5.5 with two columns starts at slide 5 with half that row
		/// hidden.
		/// </summary>
		protected internal double FFirstThumbIx;
		protected internal int FMin;
		protected internal int FMax;
		/// <summary>
		/// Columns per row, recomputed by Paint from the width; it must stay at least 1 because
		/// SetFirstThumbIx and CalcSlidePos divide by it.
		/// </summary>
		protected internal int FNumSldX;
		/// <summary>
		/// Rows Paint draws, including a partly visible last row.
		/// </summary>
		protected internal int FNumSldY;
		protected internal int FThumbBaseSize;
		protected internal int FSLideDist;
		protected internal int FSlideMargin;
		protected internal TFrameStyle FOuterFrameStyle;
		protected internal TFrameStyle FInnerFrameStyle;

		protected internal TImageRequestEvent FOnImageRequest;
		protected internal TSlideRenderedEvent FOnSlideRendered;
		protected internal TImageClickEvent FOnImageClick;
		protected internal TImageClickEvent FOnImageDblClick;
		protected internal TNotifyEvent FOnHiliteChange;
		protected internal TNotifyEvent FOnFirstImgRequ;
		protected internal TNotifyEvent FOnLastImgRequ;

		protected internal bool FAntiAlias;
		protected internal TColor FColorCover;
		protected internal TColor FColorSelected;
		protected internal TColor FColorHilite;
		protected internal TColor FMarkColor;

		/// <summary>
		/// Slide under the mouse at the last MouseMove; 0, which CalcSlideIndex returns for a miss,
		/// means no slide is highlighted.
		/// </summary>
		protected internal int FLastHiLite;
		protected internal int FHiliteThickness;
		/// <summary>
		/// Set while Paint runs, so a nested Paint call (for example from SetFirstThumbIx inside
		/// Paint) returns at once.
		/// </summary>
		protected internal bool FIsWorking;

		/// <summary>
		/// Bit i holds the selection of slide FMin + i; every access subtracts FMin.
		/// </summary>
		protected internal TBitFld FSelectedSlide;
		protected internal TSlideSelectMode FSelectMode;
		protected internal int FLastClickedSlide;

		#endregion

		#region Overridden virtual methods

		/// <summary>
		/// The inherited button-up handling runs first; then, unless the position is (-1,-1), the
		/// clicked slide is found and, in single-select mode, becomes the only selected slide
		/// before OnImageClick fires with the slide number (0 on a miss).
		/// </summary>
		[MessageMethod(Borland.Vcl.Units.Messages.WM_LBUTTONUP)]
		public virtual void WMImageClick(ref TWMMouse Msg)
		{
			WMLButtonUp(ref Msg);
			if (Msg.XPos != -1 || Msg.YPos != -1)
			{
				int clkSlide = CalcSlideIndex(Msg.XPos, Msg.YPos);
				switch (FSelectMode)
				{
					case TSlideSelectMode.ssmSingle: {
						FSelectedSlide.Clear();
						FSelectedSlide[clkSlide - FMin] = true;
						FLastClickedSlide = clkSlide;
						Paint();
						break;
					}
				}
				if (FOnImageClick != null) FOnImageClick(this, Msg.XPos, Msg.YPos, clkSlide);
			}
		}

		[MessageMethod(Borland.Vcl.Units.Messages.WM_LBUTTONDBLCLK)]
		public virtual void WMImageDblClick(ref TWMMouse Msg)
		{
			// The inherited double-click handling runs before OnImageDblClick gets the slide under
			// the cursor, which is 0 when the cursor is outside every slide.
			WMLButtonDblClk(ref Msg);
			if (FOnImageDblClick != null) FOnImageDblClick(this, Msg.XPos, Msg.YPos, CalcSlideIndex(Msg.XPos, Msg.YPos));
		}

		protected internal bool GetSelectedSlide(int sldnum)
		{
			return FSelectedSlide[sldnum - FMin];
		}

		protected internal void SetColorBG(TColor Value)
		{
			if (Value != FColorBG)
			{
				FColorBG = Value;
				Paint();
			}
		}

		protected internal void SetColorCover(TColor Value)
		{
			if (Value != FColorCover)
			{
				FColorCover = Value;
				Paint();
			}
		}

		protected internal void SetColorSelected(TColor Value)
		{
			if (Value != FColorSelected)
			{
				FColorSelected = Value;
				Paint();
			}
		}

		protected internal void SetColorHilite(TColor Value)
		{
			if (Value != FColorHilite)
			{
				FColorHilite = Value;
				Paint();
			}
		}

		protected internal void SetMarkColor(TColor Value)
		{
			if (Value != FMarkColor)
			{
				FMarkColor = Value;
				Paint();
			}
		}

		/// <summary>
		/// The lower clamp comes first, so on a control narrower than 50 pixels the width wins:
		/// with Width 40, a request of 30 becomes 50 and then 40.
		/// </summary>
		protected internal void SetBaseSize(int Value)
		{
			if (Value < 50) Value = 50;
			if (Value > Width) Value = Width;
			if (Value != FThumbBaseSize){
				FThumbBaseSize = Value;
				Paint();
			}
		}

		protected internal void SetHiliteThickn(int Value)
		{
			if (Value < 0) Value = 0;
			if (Value > 10) Value = 10;
			if (Value != FHiliteThickness)
			{
				FHiliteThickness = Value;
				Paint();
			}
		}

		/// <summary>
		/// After clamping to FMin..FMax the integer part snaps to the first slide of its row and
		/// the rest becomes a fraction of a row: with two columns, 6 gives row start 5 and 5 + (6 -
		/// 5) / 2 = 5.5, while 4.5 gives 3 + 1.5 / 2 = 3.75.
		/// </summary>
		protected internal void SetFirstThumbIx(double Value)
		{
			if (Value < FMin) Value = FMin;
			if (Value > FMax) Value = FMax;
			// Integer division by FNumSldX finds the row; with FNumSldX 2 and Value 6, (6 - 1) / 2
			// = 2 rows, so the row starts at 1 + 2 * 2 = 5.
			int fNumSldX = (int)(1 + FNumSldX * ((long)System.Math.Truncate(Value - 1) / FNumSldX));
			Value = fNumSldX + (Value - fNumSldX) / FNumSldX;
			if (Value != FFirstThumbIx)
			{
				FFirstThumbIx = Value;
				Paint();
			}
		}

		/// <summary>
		/// Min stays 1: any different value resets FMin to 1, sizes the bitfield to FMax, repaints
		/// and then throws an ESDLError with a looked-up message.
		/// </summary>
		protected internal void SetFMin(int Value)
		{
			if (Value != FMin)
			{
				FMin = 1;
				FSelectedSlide.Size = FMax;
				Paint();
				throw new ESDLError(ValvoVio.Units.ValvoVio.GetLightEdMsg("TThumbnails.Min"));
			}
		}

		/// <summary>
		/// Values under 1 become 1; values up to 100 are stored and the bitfield is sized to FMax -
		/// FMin + 1 so each slide has one bit. Above 100, Max is set to 100, the control repaints,
		/// and an ESDLError is thrown, so 150 leaves Max at 100 plus an exception.
		/// </summary>
		protected internal void SetFMax(int Value)
		{
			if (Value < 1) Value = 1;
			if (Value != FMax)
			{
				if (Value <= 100)
				{
					FMax = Value;
					FSelectedSlide.Size = FMax - FMin + 1;
					Paint();
				}
				else
				{
					FMax = 100;
					FSelectedSlide.Size = 100;
					Paint();
					throw new ESDLError(ValvoVio.Units.ValvoVio.GetLightEdMsg("TThumbnails.Max"));
				}
			}
		}

		/// <summary>
		/// True is refused with an ESDLError; false only repaints, and FAntiAlias is not written
		/// here.
		/// </summary>
		protected internal void SetAntiAlias(bool value)
		{
			const bool cFAntialias = true;
			if (value == cFAntialias) throw new ESDLError(ValvoVio.Units.ValvoVio.GetLightEdMsg("TThumbnails.AntiAlias"));
			Paint();
		}

		protected internal void SetSlideMargin(int Value)
		{
			if (Value < 0) Value = 0;
			if (Value > 100) Value = 100;
			if (Value != FSlideMargin)
			{
				FSlideMargin = Value;
				Paint();
			}
		}

		protected internal void SetSlideDist(int Value)
		{
			if (Value < 0) Value = 0;
			if (Value > 100) Value = 100;
			if (Value != FSLideDist)
			{
				FSLideDist = Value;
				Paint();
			}
		}

		/// <summary>
		/// The colour scheme picks fixed gray and white lines, while any other scheme follows the
		/// system button shadow and highlight colours.
		/// </summary>
		protected internal void SetColorScheme(TColorScheme Value)
		{
			if (Value != FColorScheme)
			{
				FColorScheme = Value;
				if (FColorScheme == TColorScheme.csColor) 
				{
					FColGrayLine = TColor.clGray;
					FColWhiteLine = TColor.clWhite;
				}
				else 
				{
					FColGrayLine = TColor.clBtnShadow;
					FColWhiteLine = TColor.clBtnHighlight;
				}
				Paint();
			}
		}

		protected internal void SetFrameStyle(TFrameStyle value)
		{
			if (value != FFrameStyle)
			{
				FFrameStyle = value;
				Paint();
			}
		}

		protected internal void SetOuterFrameStyle(TFrameStyle value)
		{
			if (value != FOuterFrameStyle)
			{
				FOuterFrameStyle = value;
				Paint();
			}
		}

		protected internal void SetInnerFrameStyle(TFrameStyle value)
		{
			if (value != FInnerFrameStyle)
			{
				FInnerFrameStyle = value;
				Paint();
			}
		}

		protected internal void SetSelectedSlide(int sldnum, bool value)
		{
			FSelectedSlide[sldnum - FMin] = value;
			Paint();
		}

		/// <summary>
		/// Multiple selection is refused with an ESDLError; an accepted change clears every
		/// selection before repainting.
		/// </summary>
		protected internal void SetSlideSelectMode(TSlideSelectMode value)
		{
			if (value == TSlideSelectMode.ssmMultiple) throw new ESDLError(ValvoVio.Units.ValvoVio.GetLightEdMsg("TThumbnails.SlideSelectMode"));
			if (FSelectMode != value) {
				FSelectMode = value;
				ResetAllSelections();
				Paint();
			}
		}

		/// <summary>
		/// When Dest is a TThumbnails, Dest.Assign copies the settings.
		/// Otherwise the inherited behaviour applies.
		/// </summary>
		protected internal override void AssignTo(MarshalByRefObject Dest)
		{
			if (Dest is TThumbnails) {
				(Dest as TGraphicControl).Assign(this);
			}
			else base.AssignTo(Dest);
		}

		/// <summary>
		/// Nothing is tracked while the highlight thickness is 0. The old outline is erased before
		/// the new one is drawn, and FLastHiLite is updated before OnFocusChange fires so handlers
		/// reading FocusedSlide see the new slide.
		/// </summary>
		protected internal override void MouseMove(TShiftState Shift, int X, int Y)
		{
			base.MouseMove(Shift, X, Y);
			if (FHiliteThickness != 0) {
				int sldIx = CalcSlideIndex(X, Y);
				if (sldIx != FLastHiLite) {
					ResetLastHiLite();
					HiLite(sldIx);
					FLastHiLite = sldIx;
					if (FOnHiliteChange != null) FOnHiliteChange(this);
				}
			}
		}

		#endregion

		#region Routines

		/// <summary>
		/// Draws FHiliteThickness nested outlines straight on the control canvas, each one pixel
		/// further inside, around slide ix's cell inset by 2 pixels; the next Paint overwrites
		/// them. With the default geometry a cell at x = 10 gets its first outline from x = 12 to x
		/// = 142.
		/// </summary>
		protected internal void HiLite(int ix)
		{
			int j, Xpos = default, Ypos = default, i1 = default, i2, i3, i4;

			if ((ix >= FMin) && (ix <= FMax))
			{
				CalcSlidePos(ix, ref Xpos, ref Ypos);
				i3 = Ypos + 2 * FSlideMargin + FThumbBaseSize - 2;
				i4 = Xpos + 2 * FSlideMargin + FThumbBaseSize - 2;
				Xpos += 2;
				Ypos += 2;
				if (Ypos < 2) Ypos = 2;
				// The bottom edge is kept 3 pixels above the control edge so a partly visible last
				// row does not draw over the frame.
				if (i3 > Height - 3) i3 = Height - 3;
				Canvas.Pen.Color = FColorHilite;
				Canvas.Pen.Width = 1;

				i2 = FHiliteThickness;
				i1 = 1;
				if (i2 >= i1) {
					for (j = i1; j <= i2; j++)
					BelsaRel.Units.BelsaRel.DrawRectangle(Canvas, Xpos + j - 1, Ypos + j - 1, i4 - j + 1, i3 - j + 1);
				}
				// Refills the 10-pixel top and bottom bands with the background, as Paint does, so
				// outlines of partly scrolled rows do not spill into the border.
				Canvas.Pen.Color = FColorBG;
				Canvas.Brush.Color = FColorBG;
				Canvas.Rectangle(2, 2, Width - 2, 10);
				Canvas.Rectangle(2, Height - 10, Width - 2, Height - 2);
			}
		}

		/// <summary>
		/// Erases the outline HiLite drew for FLastHiLite by drawing the same rectangles in the
		/// cell's fill colour, selected or cover, so it must use the same geometry as HiLite to
		/// hide it fully.
		/// </summary>
		protected internal void ResetLastHiLite()
		{
			int j, Xpos = default, Ypos = default, i1 = default, i2, i3, i4;

			if ((FLastHiLite >= FMin) && (FLastHiLite <= FMax))
			{
				CalcSlidePos(FLastHiLite, ref Xpos, ref Ypos);
				i3 = Ypos + 2 * FSlideMargin + FThumbBaseSize - 2;
				i4 = Xpos + 2 * FSlideMargin + FThumbBaseSize - 2;
				Xpos += 2;
				Ypos += 2;
				if (Ypos < 2) Ypos = 2;
				if (i3 > Height - 3) i3 = Height - 3;
				if (FSelectedSlide[FLastHiLite - FMin])
				{
					Canvas.Pen.Color = FColorSelected;
					Canvas.Brush.Color = FColorSelected;
				}
				else
				{
					Canvas.Pen.Color = FColorCover;
					Canvas.Brush.Color = FColorCover;
				}
				Canvas.Pen.Width = 1;

				i2 = FHiliteThickness;
				i1 = 1;
				if (i2 >= i1) {
					for (j = i1; j <= i2; j++)
					BelsaRel.Units.BelsaRel.DrawRectangle(Canvas, Xpos + j - 1, Ypos + j - 1, i4 - j + 1, i3 - j + 1);
				}
				Canvas.Pen.Color = FColorBG;
				Canvas.Brush.Color = FColorBG;
				Canvas.Rectangle(2, 2, Width - 2, 10);
				Canvas.Rectangle(2, Height - 10, Width - 2, Height - 2);
			}
		}

		#endregion

		#region Component event routines

		/// <summary>
		/// Copies layout, colours, scroll position, range and handlers from another TThumbnails,
		/// then repaints; any other source goes to the inherited Assign.
		/// </summary>
		public override void Assign(MarshalByRefObject Source)
		{
			if (Source is TThumbnails) {
				FFrameStyle = (Source as TThumbnails).FFrameStyle;
				FOuterFrameStyle = (Source as TThumbnails).FOuterFrameStyle;
				FInnerFrameStyle = (Source as TThumbnails).FInnerFrameStyle;
				FColorBG = (Source as TThumbnails).FColorBG;
				FColBlackLine = (Source as TThumbnails).FColBlackLine;
				FColGrayLine = (Source as TThumbnails).FColGrayLine;
				FColWhiteLine = (Source as TThumbnails).FColWhiteLine;
				FColorScheme = (Source as TThumbnails).FColorScheme;

				FFirstThumbIx = (Source as TThumbnails).FFirstThumbIx;
				FMin = (Source as TThumbnails).FMin;
				FMax = (Source as TThumbnails).FMax;
				FNumSldX = (Source as TThumbnails).FNumSldX;
				FNumSldY = (Source as TThumbnails).FNumSldY;
				FThumbBaseSize = (Source as TThumbnails).FThumbBaseSize;
				FSLideDist = (Source as TThumbnails).FSLideDist;
				FSlideMargin = (Source as TThumbnails).FSlideMargin;

				FOnImageRequest = (Source as TThumbnails).FOnImageRequest;
				FOnImageClick = (Source as TThumbnails).FOnImageClick;
				FOnImageDblClick = (Source as TThumbnails).FOnImageDblClick;
				FOnHiliteChange = (Source as TThumbnails).FOnHiliteChange;
				FOnFirstImgRequ = (Source as TThumbnails).FOnFirstImgRequ;
				FOnLastImgRequ = (Source as TThumbnails).FOnLastImgRequ;

				FAntiAlias = (Source as TThumbnails).FAntiAlias;
				FColorCover = (Source as TThumbnails).FColorCover;
				FColorSelected = (Source as TThumbnails).FColorSelected;
				FColorHilite = (Source as TThumbnails).FColorHilite;
				FLastHiLite = (Source as TThumbnails).FLastHiLite;
				FHiliteThickness = (Source as TThumbnails).FHiliteThickness;

				Paint();
			}
			else {
				base.Assign(Source);
			}
		}

		/// <summary>
		/// Sets defaults for a 260 by 400 control with 120-pixel slides numbered 1 to 100 in
		/// single-select mode; the first Paint replaces the two columns set here with the count the
		/// width allows.
		/// </summary>
		public TThumbnails(Component AOwner) : 
			base(AOwner)
		{

			FIsWorking = false;
			Width = 260;
			Height = 400;

			FFrameStyle = TFrameStyle.fsVoll3D;
			FOuterFrameStyle = TFrameStyle.fsHaalf3DIn;
			FInnerFrameStyle = TFrameStyle.fsVoll3D;

			FColorBG = TColor.clBtnFace;
			FColorScheme = TColorScheme.csColor;
			FColBlackLine = TColor.clBlack;
			FColGrayLine = TColor.clGray;
			FColWhiteLine = TColor.clWhite;

			FColorCover = TColor.clSilver;
			FColorHilite = TColor.clBlue;
			FColorSelected = TColor.clNavy;

			FFirstThumbIx = 1;
			FThumbBaseSize = 120;
			FSLideDist = 2;
			FSlideMargin = 7;
			FNumSldX = 2;
			
			FLastHiLite = 0;
			FHiliteThickness = 1;

			FMin = 1;
			FMax = 100;

			FAntiAlias = false;
	
			FOnImageRequest = null;
			FOnImageClick = null;
			FOnImageDblClick = null;
			FOnHiliteChange = null;
			FOnFirstImgRequ = null;
			FOnLastImgRequ = null;
			FOnSlideRendered = null;

			FMarkColor = TColor.clBlack;

			FSelectedSlide = new TBitFld(null);
			FSelectMode = TSlideSelectMode.ssmSingle;
			FLastClickedSlide = 0;

		}

		/// <summary>
		/// Disposed_ makes a second call do nothing, so the bitfield is freed once, before the
		/// inherited teardown.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				{; FSelectedSlide.Free(); }
				base.Destroy();
				Disposed_ = true;
			}
		}

		#endregion

		#region External routines

		/// <summary>
		/// Setting goes through SetFirstThumbIx, so the stored value is clamped and row-normalised
		/// and may differ from what was written.
		/// </summary>
		[Browsable(false)]
		public double FirstThumbIdx
		{
			get
			{
				return FFirstThumbIx;
			}
			set
			{
				SetFirstThumbIx(value);
			}
		}

		/// <summary>
		/// Turns the position of the first set bit back into a slide number by adding FMin.
		/// </summary>
		public int FirstSelectedSlide()
		{
			return FSelectedSlide.FirstTrueBit() + FMin;
		}

		[Browsable(false)]
		public int NumSlidesHoriz
		{
			get
			{
				return FNumSldX;
			}
		}

		[Browsable(false)]
		public int NumSlidesVert
		{
			get
			{
				return FNumSldY;
			}
		}

		public int NumSlidesSelected()
		{
			return FSelectedSlide.CountTrueBits();
		}

		/// <summary>
		/// Finds the column and row under the point with the cell pitch, then rejects points in the
		/// gap between cells, beyond the columns or in the 10-pixel border. With defaults the pitch
		/// is 120 + 2 + 14 = 136; at (150, 50) with FFirstThumbIx 1 the column is 140 / 136 + 1 = 2
		/// and the row 38 / 136 + 1 = 1, giving slide 1 + 0 + 1 = 2. Misses and slides outside
		/// FMin..FMax return 0.
		/// </summary>
		public int CalcSlideIndex(int XPos, int YPos)
		{
			int result;
			int l, k;
			int sldWidth;

			sldWidth = FThumbBaseSize + FSLideDist + 2 * FSlideMargin;
			l = (XPos - 10) / sldWidth + 1;
			int i = 10 + (l - 1) * sldWidth;
			if ((XPos > i + FThumbBaseSize + 2 * FSlideMargin) || (XPos < i)) l = 0;

			if (l > FNumSldX) l = 0;
			if ((XPos < 10) || (XPos > Width - 10)) l = 0;

			// The row is offset by the pixels of the top row that are scrolled away,
			// Frac(FFirstThumbIx) times the pitch, so a half-scrolled row shifts every row up by
			// half a cell.
			k = (int)((YPos - 10 + (long)System.Math.Round(Borland.Delphi.Units.System.Frac(FFirstThumbIx) * sldWidth) - FSLideDist) / sldWidth + 1);
			int j = (int)(10 - (long)System.Math.Round(Borland.Delphi.Units.System.Frac(FFirstThumbIx) * sldWidth) + (k - 1) * sldWidth + FSLideDist);
			if ((YPos > j + FThumbBaseSize + 2 * FSlideMargin) || (YPos < j)) k = 0;
			if ((YPos < 10) || (YPos > Height - 10)) k = 0;

			result = 0;
			if ((l > 0) && (k > 0)) result = (int)((long)System.Math.Truncate(FFirstThumbIx) + FNumSldX * (k - 1) + (l - 1));
			if ((result < FMin) || (result > FMax)) result = 0;

			return result;
		}

		/// <summary>
		/// Inverse of CalcSlideIndex: it gives the top-left pixel of a slide's cell, the same k and
		/// l Paint uses. With defaults, two columns and FFirstThumbIx 1, slide 2 is column 2, row
		/// 1, at (146, 12).
		/// </summary>
		public void CalcSlidePos(int SldNum, ref int XPos, ref int YPos)
		{
			int x, y, i;

			// Positions are relative to the slide in the top-left cell, so slides before it give
			// negative rows that lie above the visible area.
			SldNum -= (int)System.Math.Round(Borland.Delphi.Units.System.Int(FFirstThumbIx));
			i = FThumbBaseSize + FSLideDist + 2 * FSlideMargin;
			x = SldNum % FNumSldX + 1;
			y = SldNum / FNumSldX + 1;
			XPos = 10 + (x - 1) * i;
			YPos = (int)(10 - (long)System.Math.Round(Borland.Delphi.Units.System.Frac(FFirstThumbIx) * i) + (y - 1) * i + FSLideDist);
		}

		/// <summary>
		/// Only draws when visible or in the designer, and never reentrantly; all drawing goes to
		/// an off-screen bitmap copied to the canvas in one step.
		/// </summary>
		protected internal override void Paint()
		{
			if (Visible || ((int)TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDesigning) != 0) {
				if (!FIsWorking) {
					FIsWorking = true;
					TBitmap bitmap = new TBitmap();
					TBitmap image = null;
					try {
					Canvas.Font = Font;
					bitmap.Width = Width;
					bitmap.Height = Height;
					image = new TBitmap();
					bitmap.Canvas.Font = Font;
					bitmap.Canvas.Pen.Color = FColorBG;
					bitmap.Canvas.Brush.Color = FColorBG;
					bitmap.Canvas.Rectangle(0, 0, bitmap.Width, bitmap.Height);
					int i = FThumbBaseSize + FSLideDist + 2 * FSlideMargin;
					// Columns that fit between the two 10-pixel borders, counting one FSLideDist
					// that the last cell does not need: a 260-pixel width gives (240 + 2) / 136 =
					// 1.
					int j = (bitmap.Width - 20 + FSLideDist) / i;
					if (j < 1) j = 1;
					if (j != FNumSldX) {
						FNumSldX = j;
						// A new column count changes which slide starts each row, so the scroll
						// position is normalised again for the new count.
						SetFirstThumbIx(FFirstThumbIx);
					}
					// Adds one row to the ones that fit so a partly scrolled row at the bottom is
					// still drawn; 400 pixels gives 1 + 400 / 136 = 3.
					FNumSldY = 1 + bitmap.Height / i;
					if (FNumSldY < 1) FNumSldY = 1;
					// OnFirstImageRequest and OnLastImageRequest bracket the image requests of one
					// paint; between them requests come column by column, top to bottom.
					if (FOnFirstImgRequ != null) FOnFirstImgRequ(this);
					for (int nSldX = 1; nSldX <= FNumSldX; nSldX++) {
						for (int nSldY = 1; nSldY <= FNumSldY; nSldY++) {
							int j0 = (int)((long)System.Math.Truncate(FFirstThumbIx) + FNumSldX * (nSldY - 1) + (nSldX - 1));
							if ((j0 >= FMin) && (j0 <= FMax)) {
								TImageRequestProcessing nRetFlag;
								int nMarkLetter;
								int k = (10 + (nSldX - 1) * i);
								int l = (int)(10 - (long)System.Math.Round(Borland.Delphi.Units.System.Frac(FFirstThumbIx) * i) + (nSldY - 1) * i + FSLideDist);
								int i1 = k + FThumbBaseSize + 2 * FSlideMargin;
								int j1 = l + FThumbBaseSize + 2 * FSlideMargin;
								Borland.Vcl.TRect nR = default(Borland.Vcl.TRect);
								// The handler starts from irpShowEmpty and mark -1, so with no
								// handler every slide is drawn as an empty box with its number.
								nRetFlag = TImageRequestProcessing.irpShowEmpty;
								nMarkLetter = -1;
								// One bitmap variable is passed by reference to every request;
								// whatever it holds after the loop is freed by this method.
								if (FOnImageRequest != null) FOnImageRequest(this, j0, ref nRetFlag, ref nMarkLetter, ref image);
								// irpShowNothing leaves the cell as background with no fill or
								// frame, though the mark and OnSlideRendered still apply.
								if (nRetFlag != TImageRequestProcessing.irpShowNothing) {
									if (FSelectedSlide[j0 - FMin]) {
										bitmap.Canvas.Pen.Color = FColorSelected;
										bitmap.Canvas.Brush.Color = FColorSelected;
									}
									else {
										bitmap.Canvas.Pen.Color = FColorCover;
										bitmap.Canvas.Brush.Color = FColorCover;
									}
									bitmap.Canvas.Rectangle(k, l, i1 + 1, j1 + 1);
									BelsaRel.Units.BelsaRel.DrawFrame(bitmap.Canvas, FOuterFrameStyle, k, l, i1, j1, TColor.clWhite, TColor.clLtGray, TColor.clDkGray, TColor.clBlack, TColor.clBlack);
								}
								bitmap.Canvas.Pen.Color = TColor.clBlack;
								switch (nRetFlag) {
									case TImageRequestProcessing.irpShowSlide: {
										if ((image != null) && (image.Height > 0) && (image.Width > 0)) {
											// The image is scaled to keep its aspect ratio, with
											// its longer side filling FThumbBaseSize and the
											// shorter side centred: a 200 by 100 image becomes 120
											// by 60, placed 30 pixels below the top margin.
											if (image.Height > image.Width) {
												int k1 = (int)System.Math.Round((double)(FThumbBaseSize * image.Width) / (double)image.Height);
												nR.Left = k + FSlideMargin + (int)((FThumbBaseSize - k1) / (double)2);
												nR.Top = l + FSlideMargin;
												nR.Right = nR.Left + k1;
												nR.Bottom = j1 - FSlideMargin;
											}
											else {
												int l1 = (int)System.Math.Round((double)(FThumbBaseSize * image.Height) / (double)image.Width);
												nR.Left = k + FSlideMargin;
												nR.Top = (int)(l + FSlideMargin + (FThumbBaseSize - l1) / (double)2);
												nR.Right = i1 - FSlideMargin;
												nR.Bottom = nR.Top + l1;
											}
											Borland.Vcl.TRect nF = default(Borland.Vcl.TRect);
											nF.Left = 0;
											nF.Top = 0;
											nF.Right = image.Width;
											nF.Bottom = image.Height;
											// COLORONCOLOR drops removed pixels instead of
											// blending them when StretchBlt shrinks the image.
											Borland.Vcl.Units.Windows.SetStretchBltMode(bitmap.Canvas.Handle, Borland.Vcl.Units.Windows.COLORONCOLOR);
											Borland.Vcl.Units.Windows.StretchBlt(bitmap.Canvas.Handle, nR.Left, nR.Top, nR.Right - nR.Left, nR.Bottom - nR.Top, image.Canvas.Handle, nF.Left, nF.Top, nF.Right - nF.Left, nF.Bottom - nF.Top, Borland.Vcl.Units.Windows.SRCCOPY);
											BelsaRel.Units.BelsaRel.DrawFrame(bitmap.Canvas, FInnerFrameStyle, nR.Left, nR.Top, nR.Right, nR.Bottom, TColor.clWhite, TColor.clLtGray, TColor.clDkGray, TColor.clBlack, TColor.clBlack);
										}
										break;
									}
									case TImageRequestProcessing.irpShowEmpty: {
										bitmap.Canvas.Brush.Color = TColor.clWhite;
										// The empty placeholder is the area inside the margins
										// minus 20 pixels at top and bottom, with the slide number
										// centred in the cell.
										bitmap.Canvas.Rectangle(k + FSlideMargin, l + FSlideMargin + 20, i1 - FSlideMargin, j1 - FSlideMargin - 20);
										bitmap.Canvas.Font.Color = TColor.clBlack;
										string ls = Borland.Vcl.Units.SysUtils.IntToStr((long)System.Math.Truncate(FFirstThumbIx) + FNumSldX * (nSldY - 1) + (nSldX - 1));
										int i2 = bitmap.Canvas.TextWidth(ls) / 2;
										int j2 = bitmap.Canvas.TextHeight(ls) / 2;
										bitmap.Canvas.TextOut((k + i1) / 2 - i2, (j1 + l) / 2 - j2, ls);
										break;
									}
								}
								if (nMarkLetter != -1) {
									bitmap.Canvas.Pen.Color = FMarkColor;
									// Only the low byte of the mark value is passed on, drawn 10
									// pixels right and 12 pixels below the cell's corner.
									BelsaRel.Units.BelsaRel.DrawMarkOnCanvas(bitmap.Canvas, (byte)(nMarkLetter & 0xFF), k + 10, l + 12);
								}
								// The handler gets the off-screen canvas and the cell corner, so
								// anything it draws goes out with the rest of the bitmap.
								if (FOnSlideRendered != null) FOnSlideRendered(this, bitmap.Canvas, k, l, j0);
							}
						}
					}
					if (FOnLastImgRequ != null) FOnLastImgRequ(this);
					image.Free();
					image = null;
					bitmap.Canvas.Pen.Color = FColorBG;
					bitmap.Canvas.Brush.Color = FColorBG;
					// Refills the 10-pixel top and bottom bands so cells of partly scrolled rows
					// are cut off at the border before the outer frame is drawn.
					bitmap.Canvas.Rectangle(0, 0, bitmap.Width, 10);
					bitmap.Canvas.Rectangle(0, bitmap.Height - 10, bitmap.Width, bitmap.Height);
					BelsaRel.Units.BelsaRel.DrawFrame(bitmap.Canvas, FFrameStyle, 0, 0, bitmap.Width - 2, bitmap.Height - 2, TColor.clWhite, TColor.clLtGray, TColor.clDkGray, TColor.clBlack, TColor.clBlack);
					Canvas.Draw(0, 0, bitmap);
					}
					finally {
						// Runs when an exception skips the normal cleanup, and always clears
						// FIsWorking so later paints are not blocked.
						if (image != null) image.Free();
						bitmap.Free();
						FIsWorking = false;
					}
				}
			}
		}

		public void ResetAllSelections()
		{
			FSelectedSlide.Clear();
			Paint();
		}

		/// <summary>
		/// The index is a slide number in FMin..FMax, not a bit position; writing it repaints the
		/// control.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("SlideSelected")]
		[Browsable(false)]
		public bool this[int sldnum]
		{ 
			get { return GetSelectedSlide(sldnum); }
			set { SetSelectedSlide(sldnum, value);    }
		}

		#endregion

		#region Properties with access functions

		[Browsable(true)]
		[DefaultValue(Borland.Vcl.TAlign.alNone)]
		public new Borland.Vcl.TAlign Align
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

		[Browsable(true)]
		public TSlideSelectMode SlideSelectMode
		{
			get
			{
				return FSelectMode;
			}
			set
			{
				SetSlideSelectMode(value);
			}
		}

		public Borland.Vcl.TAnchors get_Anchors()
		{
			return base.Anchors;
		}

		public void set_Anchors(Borland.Vcl.TAnchors Value)
		{
			base.Anchors = Value;
		}

		public bool stored_Anchors()
		{
			return base.stored_Anchors();
		}

		[Browsable(true)]
		public bool AntiAlias
		{
			get
			{
				return FAntiAlias;
			}
			set
			{
				SetAntiAlias(value);
			}
		}

		[Browsable(true)]
		public Borland.Vcl.TColor ColorBackGnd
		{
			get
			{
				return FColorBG;
			}
			set
			{
				SetColorBG(value);
			}
		}

		[Browsable(true)]
		public Borland.Vcl.TColor ColorCover
		{
			get
			{
				return FColorCover;
			}
			set
			{
				SetColorCover(value);
			}
		}

		[Browsable(true)]
		public Borland.Vcl.TColor ColorSelected
		{
			get
			{
				return FColorSelected;
			}
			set
			{
				SetColorSelected(value);
			}
		}

		[Browsable(true)]
		public Borland.Vcl.TColor ColorFocus
		{
			get
			{
				return FColorHilite;
			}
			set
			{
				SetColorHilite(value);
			}
		}

		[Browsable(true)]
		public Borland.Vcl.TColor ColorMark
		{
			get
			{
				return FMarkColor;
			}
			set
			{
				SetMarkColor(value);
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

		[DefaultValue(Borland.Vcl.TCursor.crDrag)]
		[Browsable(true)]
		public new Borland.Vcl.TCursor DragCursor
		{
			get
			{
				return base.DragCursor;
			}
			set
			{
				base.DragCursor = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(Borland.Vcl.TDragMode.dmManual)]
		public new Borland.Vcl.TDragMode DragMode
		{
			get
			{
				return base.DragMode;
			}
			set
			{
				base.DragMode = value;
			}
		}

		public bool get_Enabled()
		{
			return base.Enabled;
		}

		public void set_Enabled(bool Value)
		{
			base.Enabled = Value;
		}

		public bool stored_Enabled()
		{
			return base.stored_Enabled();
		}

		public Borland.Vcl.TFont get_Font()
		{
			return base.Font;
		}

		public void set_Font(Borland.Vcl.TFont Value)
		{
			base.Font = Value;
		}

		public bool stored_Font()
		{
			return base.stored_Font();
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
		public int FocusLinewidth
		{
			get
			{
				return FHiliteThickness;
			}
			set
			{
				SetHiliteThickn(value);
			}
		}

		/// <summary>
		/// Slide under the mouse from the last MouseMove, or 0 for none; it is not updated while
		/// the highlight thickness is 0.
		/// </summary>
		[Browsable(true)]
		public int FocusedSlide
		{
			get
			{
				return FLastHiLite;
			}
		}

		[Browsable(true)]
		public TFrameStyle InnerFrameStyle
		{
			get
			{
				return FInnerFrameStyle;
			}
			set
			{
				SetInnerFrameStyle(value);
			}
		}

		[Browsable(true)]
		public int Max
		{
			get
			{
				return FMax;
			}
			set
			{
				SetFMax(value);
			}
		}

		[Browsable(true)]
		public int Min
		{
			get
			{
				return FMin;
			}
			set
			{
				SetFMin(value);
			}
		}

		[Browsable(true)]
		public TFrameStyle OuterFrameStyle
		{
			get
			{
				return FOuterFrameStyle;
			}
			set
			{
				SetOuterFrameStyle(value);
			}
		}

		[DefaultValue(true)]
		[Browsable(true)]
		public new bool ParentFont
		{
			get
			{
				return base.ParentFont;
			}
			set
			{
				base.ParentFont = value;
			}
		}

		[DefaultValue(true)]
		[Browsable(true)]
		public new bool ParentShowHint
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
		public Borland.Vcl.TPopupMenu PopupMenu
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

		public bool get_ShowHint()
		{
			return base.ShowHint;
		}

		public void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}

		public bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}

		[Browsable(true)]
		public int SlideSize
		{
			get
			{
				return FThumbBaseSize;
			}
			set
			{
				SetBaseSize(value);
			}
		}

		[Browsable(true)]
		public int SlideDistance
		{
			get
			{
				return FSLideDist;
			}
			set
			{
				SetSlideDist(value);
			}
		}

		[Browsable(true)]
		public int SlideMargin
		{
			get
			{
				return FSlideMargin;
			}
			set
			{
				SetSlideMargin(value);
			}
		}

		public bool get_Visible()
		{
			return base.Visible;
		}

		public void set_Visible(bool Value)
		{
			base.Visible = Value;
		}

		public bool stored_Visible()
		{
			return base.stored_Visible();
		}

		public TNotifyEvent get_OnClick()
		{
			return base.OnClick;
		}

		public void set_OnClick(TNotifyEvent Value)
		{
			base.OnClick = Value;
		}

		public bool stored_OnClick()
		{
			return base.stored_OnClick();
		}

		public TNotifyEvent get_OnDblClick()
		{
			return base.OnDblClick;
		}

		public void set_OnDblClick(TNotifyEvent Value)
		{
			base.OnDblClick = Value;
		}

		public TMouseMoveEvent get_OnMouseMove()
		{
			return base.OnMouseMove;
		}

		public void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.OnMouseMove = Value;
		}

		public TMouseEvent get_OnMouseDown()
		{
			return base.OnMouseDown;
		}

		public void set_OnMouseDown(TMouseEvent Value)
		{
			base.OnMouseDown = Value;
		}

		public TMouseEvent get_OnMouseUp()
		{
			return base.OnMouseUp;
		}

		public void set_OnMouseUp(TMouseEvent Value)
		{
			base.OnMouseUp = Value;
		}

		public TStartDragEvent get_OnStartDrag()
		{
			return base.OnStartDrag;
		}

		public void set_OnStartDrag(TStartDragEvent Value)
		{
			base.OnStartDrag = Value;
		}

		public TDragDropEvent get_OnDragDrop()
		{
			return base.OnDragDrop;
		}

		public void set_OnDragDrop(TDragDropEvent Value)
		{
			base.OnDragDrop = Value;
		}

		public TEndDragEvent get_OnEndDrag()
		{
			return base.OnEndDrag;
		}

		public void set_OnEndDrag(TEndDragEvent Value)
		{
			base.OnEndDrag = Value;
		}

		public TDragOverEvent get_OnDragOver()
		{
			return base.OnDragOver;
		}

		public void set_OnDragOver(TDragOverEvent Value)
		{
			base.OnDragOver = Value;
		}

		public TImageRequestEvent get_OnImageRequest()
		{
			return FOnImageRequest;
		}

		public void set_OnImageRequest(TImageRequestEvent Value)
		{
			FOnImageRequest = Value;
		}

		/// <summary>
		/// Holds one handler only: adding replaces the current one, and removing clears it only
		/// when it is the same handler. The other events below work the same way.
		/// </summary>
		[Browsable(true)]
		public event TImageRequestEvent OnImageRequest
		{
			add
			{
				set_OnImageRequest(value);
			}
			remove
			{
				if (get_OnImageRequest() == value) set_OnImageRequest(null);
			}
		}

		public TImageClickEvent get_OnImageClick()
		{
			return FOnImageClick;
		}

		public void set_OnImageClick(TImageClickEvent Value)
		{
			FOnImageClick = Value;
		}

		[Browsable(true)]
		public event TImageClickEvent OnImageClick
		{
			add
			{
				set_OnImageClick(value);
			}
			remove
			{
				if (get_OnImageClick() == value) set_OnImageClick(null);
			}
		}

		public TImageClickEvent get_OnImageDblClick()
		{
			return FOnImageDblClick;
		}

		public void set_OnImageDblClick(TImageClickEvent Value)
		{
			FOnImageDblClick = Value;
		}

		[Browsable(true)]
		public event TImageClickEvent OnImageDblClick
		{
			add
			{
				set_OnImageDblClick(value);
			}
			remove
			{
				if (get_OnImageDblClick() == value) set_OnImageDblClick(null);
			}
		}

		public TNotifyEvent get_OnFocusChange()
		{
			return FOnHiliteChange;
		}

		public void set_OnFocusChange(TNotifyEvent Value)
		{
			FOnHiliteChange = Value;
		}

		[Browsable(true)]
		public event TNotifyEvent OnFocusChange
		{
			add
			{
				set_OnFocusChange(value);
			}
			remove
			{
				if (get_OnFocusChange() == value) set_OnFocusChange(null);
			}
		}

		public TNotifyEvent get_OnFirstImageRequest()
		{
			return FOnFirstImgRequ;
		}

		public void set_OnFirstImageRequest(TNotifyEvent Value)
		{
			FOnFirstImgRequ = Value;
		}

		[Browsable(true)]
		public event TNotifyEvent OnFirstImageRequest
		{
			add
			{
				set_OnFirstImageRequest(value);
			}
			remove
			{
				if (get_OnFirstImageRequest() == value) set_OnFirstImageRequest(null);
			}
		}

		public TNotifyEvent get_OnLastImageRequest()
		{
			return FOnLastImgRequ;
		}

		public void set_OnLastImageRequest(TNotifyEvent Value)
		{
			FOnLastImgRequ = Value;
		}

		[Browsable(true)]
		public event TNotifyEvent OnLastImageRequest
		{
			add
			{
				set_OnLastImageRequest(value);
			}
			remove
			{
				if (get_OnLastImageRequest() == value) set_OnLastImageRequest(null);
			}
		}

		public TSlideRenderedEvent get_OnSlideRendered()
		{
			return FOnSlideRendered;
		}

		public void set_OnSlideRendered(TSlideRenderedEvent Value)
		{
			FOnSlideRendered = Value;
		}

		[Browsable(true)]
		public event TSlideRenderedEvent OnSlideRendered
		{
			add
			{
				set_OnSlideRendered(value);
			}
			remove
			{
				if (get_OnSlideRendered() == value) set_OnSlideRendered(null);
			}
		}

		public Borland.Vcl.TNotifyEvent get_OnResize()
		{
			return base.OnResize;
		}

		public void set_OnResize(Borland.Vcl.TNotifyEvent Value)
		{
			base.OnResize = Value;
		}

		#endregion

	}

}
