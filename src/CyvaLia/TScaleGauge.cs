/*
 * Draws a measuring gauge control by painting a background, a scale, a value indicator, cover
 * strips, a caption and frames, in that order, onto an off-screen bitmap, then copies the finished
 * image to the control's canvas in one step. A helper TScale is built in the constructor and bound
 * to that bitmap's canvas, so its ForcePaint draws the ticks into the same image. SetScaleDims
 * keeps the scale's size and margins in step with the control's bounds and cover margins. Nearly
 * all property setters store a changed value and repaint at once, and the range, tick and log
 * setters also pass the value on to the scale. Mouse moves are turned into scale values and raised
 * through a single-handler event that reports whether the pointer is inside the gauge area.
 */
namespace CyvaLia
{

using Borland.Delphi;
using Borland.Vcl;
using System.ComponentModel;
using BelsaRel;
using Borland.Vcl.Units;
using MideVio;
using SolteFen;
using System;

public partial class TScaleGauge : TCustomControl
{
  /// <summary>
  /// Frame style Paint draws around the inner gauge area, after the cover strips.
  /// </summary>
  internal TFrameStyle FInnerFrameSt;
  /// <summary>
  /// Frame style Paint draws around the whole bitmap edge, as the last drawing step.
  /// </summary>
  internal TFrameStyle FOuterFrameSt;
  /// <summary>
  /// Caption text; Paint draws it at FCaptPosX/FCaptPosY with its own size, style and colour, on
  /// top of the cover strips.
  /// </summary>
  internal string FCaption;
  internal TColor FCaptColor;
  internal int FCaptPosX;
  internal int FCaptPosY;
  internal int FCaptSize;
  internal TFontStyles FCaptStyle;
  /// <summary>
  /// Lower end of the value range; SetGaugeValue clamps into FGaugeMin..FGaugeMax, and in
  /// fixed-dial mode the scale shows exactly this range.
  /// </summary>
  internal double FGaugeMin;
  internal double FGaugeMax;
  internal double FGaugeValue;
  internal int FGaugeWid;
  internal int FGaugeHgt;
  internal TGaugeOrientation FGaugeOrient;
  internal TGaugeBackground FGaugeBG;
  internal TGaugeIndexMode FGaugeIdxMode;
  /// <summary>
  /// Reference value for gimDualColorBand, where the band runs between this value's pixel and the
  /// current value's pixel.
  /// </summary>
  internal double FGaugeZero;
  /// <summary>
  /// Pixel widths of the cover strips around the inner gauge area; each margin setter keeps at
  /// least 20 pixels between a margin and its opposite one.
  /// </summary>
  internal int FCovMargLeft;
  internal int FCovMargRight;
  internal int FCovMargTop;
  internal int FCovMargBottom;
  /// <summary>
  /// Can only change while both FGaugeMin and FGaugeMax are above zero; see SetLogarithmic.
  /// </summary>
  internal bool FLogarithmic;
  internal int FMinTicks;
  internal bool FShortTicks;
  /// <summary>
  /// First indicator colour, used for threads, single triangles, the start of the band gradient and
  /// the at-or-above-zero band.
  /// </summary>
  internal TColor FColorIndex1;
  /// <summary>
  /// Second indicator colour: the triangles in the thread modes, the end of the band gradient, or
  /// the below-zero band, depending on the mode.
  /// </summary>
  internal TColor FColorIndex2;
  /// <summary>
  /// Background colours; gbPlain uses only the first, and the gradient modes blend from the first
  /// to the second.
  /// </summary>
  internal TColor FColorSclBG1;
  internal TColor FColorSclBG2;
  internal TColor FColorCover;
  internal TColor FColorScale;
  // automatically colour scheme independent colours
  internal TColor FColBlackLine;
  /// <summary>
  /// Set by SetColorScheme: plain gray and white for csClassic, button shadow and highlight for any
  /// other scheme.
  /// </summary>
  internal TColor FColGrayLine;
  internal TColor FColWhiteLine;
  internal TColorScheme FColorScheme;
  /// <summary>
  /// Single handler slot behind OnMouseMoveInGauge, so adding a handler replaces the one already
  /// stored.
  /// </summary>
  internal TMouseMoveInGaugeEvent FOnMMvInGauge;
  /// <summary>
  /// Helper scale that draws ticks into FGrafBmp's canvas and converts between values and pixel
  /// positions in both directions.
  /// </summary>
  internal TScale FScale;
  /// <summary>
  /// True keeps the scale at FGaugeMin..FGaugeMax and moves the indicator; false keeps the
  /// indicator centred and lets Paint shift the scale range around the value.
  /// </summary>
  internal bool FScaleFixed;
  /// <summary>
  /// Off-screen image, resized to the control on every Paint and copied to the screen at the end of
  /// it.
  /// </summary>
  internal TBitmap FGrafBmp;
  /// <summary>
  /// Like the other plain setters that follow, it ignores an unchanged value and otherwise repaints
  /// at once, so each property change costs one full redraw.
  /// </summary>
  internal void SetColorSclBg1(TColor Value) {
if (Value != FColorSclBG1)
	{
	FColorSclBG1 = Value;
	Paint();
	}
}

internal void SetColorSclBg2(TColor Value) {
if (Value != FColorSclBG2)
	{
	FColorSclBG2 = Value;
	Paint();
	}
}

/// <summary>
/// Besides the scheme, it picks the matching gray and white line colours; FColBlackLine stays black
/// under every scheme.
/// </summary>
internal void SetColorScheme(TColorScheme Value) {
if (Value != FColorScheme)
	{
	FColorScheme = Value;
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
	Paint();
	}
}

internal void SetColorIndex1(TColor Value) {
if (Value != FColorIndex1)
	{
	FColorIndex1 = Value;
	Paint();
	}
}

internal void SetColorIndex2(TColor Value) {
if (Value != FColorIndex2)
	{
	FColorIndex2 = Value;
	Paint();
	}
}

internal void SetColorCover(TColor Value) {
if (Value != FColorCover)
	{
	FColorCover = Value;
	Paint();
	}
}

internal void SetColorScale(TColor Value) {
if (Value != FColorScale)
	{
	FColorScale = Value;
	Paint();
	}
}

internal void SetOuterFrameStyle(TFrameStyle value) {
if (value != FOuterFrameSt)
	{
	FOuterFrameSt = value;
	Paint();
	}
}

internal void SetInnerFrameStyle(TFrameStyle value) {
if (value != FInnerFrameSt)
	{
	FInnerFrameSt = value;
	Paint();
	}
}

internal void SetCaptStyles(TFontStyles Value) {
if (Value != FCaptStyle)
	{
	FCaptStyle = Value;
	Paint();
	}
}

/// <summary>
/// Null and empty count as equal here, so swapping one for the other does not repaint; the value
/// stored is whatever was passed in.
/// </summary>
internal void SetCaption(string Value) {
if (string.CompareOrdinal(Value ?? "", FCaption ?? "") != 0)
	{
	FCaption = Value;
	Paint();
	}
}

internal void SetCaptColor(TColor Value) {
if (Value != FCaptColor)
	{
	FCaptColor = Value;
	Paint();
	}
}

internal void SetCaptPosX(int Value) {
if (Value != FCaptPosX)
	{
	FCaptPosX = Value;
	Paint();
	}
}

internal void SetCaptPosY(int Value) {
if (Value != FCaptPosY)
	{
	FCaptPosY = Value;
	Paint();
	}
}

internal void SetCaptSize(int Value) {
if (Value != FCaptSize)
	{
	FCaptSize = Value;
	Paint();
	}
}

internal void SetGaugeBG(TGaugeBackground value) {
if (value != FGaugeBG)
	{
	FGaugeBG = value;
	Paint();
	}
}

internal void SetGaugeIdxMode(TGaugeIndexMode value) {
if (value != FGaugeIdxMode)
	{
	FGaugeIdxMode = value;
	Paint();
	}
}

/// <summary>
/// The comparison happens before clamping, so an out-of-range value still repaints even when it
/// clamps to the current value. Example with Min -10 and Max 10: setting 25 stores 10.
/// </summary>
internal void SetGaugeValue(double value) {
if (value != FGaugeValue)
	{
	// Max is checked before Min, so if Min lies above Max the stored value ends up equal to Min.
	if (value > FGaugeMax)
		value = FGaugeMax;
	if (value < FGaugeMin)
		value = FGaugeMin;
	FGaugeValue = value;
	Paint();
	}
}

internal void SetGaugeZero(double value) {
if (value != FGaugeZero)
	{
	FGaugeZero = value;
	Paint();
	}
}

/// <summary>
/// The new value is ignored without error when log mode is on and it is zero or below. It is not
/// checked against Max, and the current value is not re-clamped into the new range.
/// </summary>
internal void SetGaugeMin(double value) {
if (value != FGaugeMin)
	if ((FLogarithmic == false) || (value > 0.0))
		{
		FGaugeMin = value;
		FScale.RangeLow = FGaugeMin;
		Paint();
		}
}

/// <summary>
/// Follows the same acceptance rule as SetGaugeMin, and it is likewise not checked against the
/// other limit.
/// </summary>
internal void SetGaugeMax(double value) {
if (value != FGaugeMax)
	if ((FLogarithmic == false) || (value > 0.0))
		{
		FGaugeMax = value;
		FScale.RangeHigh = FGaugeMax;
		Paint();
		}
}

/// <summary>
/// Only goHorizontal passes; any other value raises ESDLError with the message looked up under
/// "TGauge.Orientation". This setter stores nothing itself, so FGaugeOrient keeps its previous
/// value.
/// </summary>
internal void SetGaugeOrientation(TGaugeOrientation value) {
if (value != FGaugeOrient)
	if (value != TGaugeOrientation.goHorizontal)
		throw new ESDLError(CyvaLia.Units.CyvaLia.GetLightEdMsg("TGauge.Orientation"));
}

/// <summary>
/// Switching in either direction is ignored unless both range limits are positive, so log mode
/// cannot be switched off while a limit is zero or below.
/// </summary>
internal void SetLogarithmic(bool value) {
if (value != FLogarithmic)
	if ((FGaugeMin > 0.0) && (FGaugeMax > 0.0))
		{
		FLogarithmic = value;
		FScale.Logarithmic = value;
		Paint();
		}
}

internal void SetShortTicks(bool value) {
if (value != FShortTicks)
	{
	FShortTicks = value;
	FScale.ShortTicks = value;
	Paint();
	}
}

internal void SetMinTicks(int value) {
if (value != FMinTicks)
	{
	FMinTicks = value;
	FScale.MinTicks = value;
	Paint();
	}
}

/// <summary>
/// Caps the margin so that at least 20 pixels of inner height stay between it and the top margin.
/// Example with Height 75 and a top margin of 10: anything above 45 becomes 45. Values below zero
/// are not refused. The scale dimensions are refreshed before the repaint, so the scale is drawn in
/// the new area.
/// </summary>
internal void SetMarginBottom(int Value) {
if (Value != FCovMargBottom)
	{
	if (Value > Height - FCovMargTop - 20)
		Value = Height - FCovMargTop - 20;
	FCovMargBottom = Value;
	SetScaleDims();
	Paint();
	}
}

/// <summary>
/// Applies the same 20-pixel rule across the width; with Width 300 and a right margin of 10, the
/// left margin is capped at 270.
/// </summary>
internal void SetMarginLeft(int Value) {
if (Value != FCovMargLeft)
	{
	if (Value > Width - FCovMargRight - 20)
		Value = Width - FCovMargRight - 20;
	FCovMargLeft = Value;
	SetScaleDims();
	Paint();
	}
}

/// <summary>
/// Caps this margin against the left margin so that 20 pixels of inner width remain.
/// </summary>
internal void SetMarginRight(int Value) {
if (Value != FCovMargRight)
	{
	if (Value > Width - FCovMargLeft - 20)
		Value = Width - FCovMargLeft - 20;
	FCovMargRight = Value;
	SetScaleDims();
	Paint();
	}
}

/// <summary>
/// Caps this margin against the bottom margin so that 20 pixels of inner height remain.
/// </summary>
internal void SetMarginTop(int Value) {
if (Value != FCovMargTop)
	{
	if (Value > Height - FCovMargBottom - 20)
		Value = Height - FCovMargBottom - 20;
	FCovMargTop = Value;
	SetScaleDims();
	Paint();
	}
}

/// <summary>
/// Switching the fixed dial on restores the scale range FGaugeMin..FGaugeMax, which Paint had moved
/// while the dial was free. Switching it off leaves the range for the next Paint to recentre.
/// </summary>
internal void SetScaleFixed(bool Value) {
if (Value != FScaleFixed)
	{
	FScaleFixed = Value;
	if (FScaleFixed == true)
		{
		FScale.RangeLow = FGaugeMin;
		FScale.RangeHigh = FGaugeMax;
		SetScaleDims();
		}

	Paint();
	}
}

/// <summary>
/// Copies the control size and cover margins to the scale. The null check allows calls that arrive
/// before FScale is created, for instance through SetBounds while the constructor sets Width and
/// Height.
/// </summary>
internal void SetScaleDims() {
if (FScale != null)
	if (FGaugeOrient == TGaugeOrientation.goHorizontal)
		{
		FScale.ScaleType = TScaleType.stLinearHorizontalBottom;
		FScale.Width = Width;
		FScale.Left = FCovMargLeft;
		FScale.Height = Height;
		// The extra 10 pixels keep a strip inside the bottom of the inner area, starting at Height
		// - FScale.MarginBottom, where Paint draws triangles, bands and bars.
		FScale.MarginBottom = FCovMargBottom + 10;
		FScale.MarginTop = FCovMargTop;
		FScale.MarginLeft = FCovMargLeft;
		FScale.MarginRight = FCovMargRight;
		}
	else
		{
		// The vertical layout puts the scale on the right and keeps its 10-pixel indicator strip
		// on the right-hand side of the inner area.
		FScale.ScaleType = TScaleType.stLinearVerticalRight;
		FScale.Width = Width;
		FScale.Height = Height;
		FScale.MarginLeft = FCovMargLeft;
		FScale.MarginRight = FCovMargRight + 10;
		FScale.MarginTop = FCovMargTop;
		FScale.MarginBottom = FCovMargBottom;
		}
}

// MouseEvents

[MessageMethod(Borland.Vcl.Units.Messages.WM_MOUSEMOVE)]
public virtual void WMMouseMoveInGauge(ref TWMMouse Message) {
double RMousePos = default;
bool BolMouseInGauge = default;
base.WMMouseMove(ref Message);
// Only the coordinate along the gauge axis becomes a scale value. It is computed even when the
// pointer is outside the gauge, so handlers should check the InGauge flag before using it.
switch (FGaugeOrient)
	{
	case TGaugeOrientation.goHorizontal:
		RMousePos = FScale.ConvertPixelToScale(Message.XPos);
		break;
	case TGaugeOrientation.goVertical:
		RMousePos = FScale.ConvertPixelToScale(Message.YPos);
		break;
	}

// The inside test uses the scale's margins, which include the extra 10-pixel strip. Example with
// Width 300, Height 75 and the default margins in horizontal mode: X from 20 to 290 and Y from 10
// to 45 count as inside.
if ((Message.XPos >= FScale.MarginLeft) && (Message.XPos <= FScale.Width - FScale.MarginRight) && (Message.YPos >= FScale.MarginTop) && (Message.YPos <= Height - FScale.MarginBottom))
	BolMouseInGauge = true;
else
	BolMouseInGauge = false;

// The shift state is rebuilt from the key flags carried in the mouse message.
MouseMoveInGauge(BolMouseInGauge, Borland.Vcl.Units.Forms.KeysToShiftState((ushort)Message.Keys), RMousePos);
}

/// <summary>
/// Assigning this gauge to another TScaleGauge is handed to the target's Assign, so both directions
/// copy the same field list; any other destination goes to the base class.
/// </summary>
protected internal override void AssignTo(System.MarshalByRefObject Dest) {
TControl TargetCtrl = default;
if (Dest is TScaleGauge)
	{
	TargetCtrl = Dest as TControl;
	TargetCtrl.Assign(this);
	}
else
	base.AssignTo(Dest);
}

protected internal override void MouseMove(TShiftState Shift, int X, int Y) {
base.MouseMove(Shift, X, Y);
}

/// <summary>
/// Rebuilds the whole image on FGrafBmp on every call. Later steps paint over earlier ones, which
/// is why full-height thread lines are trimmed by the cover strips and why the caption sits on top
/// of the cover. Nothing is drawn while the control is hidden, except at design time.
/// </summary>
protected internal override void Paint() {
double MemAutoRel = default, MemAuto = default;
int MemX0 = default, MemX1 = default, MemY0 = default, MemY1 = default, IntLoopVar = default, MemScaleValPos = default;
TBitmap MemBmp = default;
if (Visible || ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0))
	{
	// Set the size of the bitmap
	FGrafBmp.Width = Width;
	FGrafBmp.Height = Height;
	// Compute the scale range to make it fit the value
	if (FScaleFixed == false)
		if (FLogarithmic)
			{
			// In free-dial mode the scale range is recentred on the value. In linear mode its
			// width stays |Max-Min|, so with Min -10, Max 10 and a value of 3 it shows -7 to 13.
			// In log mode the ratio Max/Min is kept around the value, so with Min 1 and Max 100
			// MemAuto is 10 and a value of 5 shows 0.5 to 50.
			MemAuto = Borland.Delphi.Units.System.Sqrt(FGaugeMax / FGaugeMin);
			FScale.SetRange(FGaugeValue / MemAuto, FGaugeValue * MemAuto);
			}
		else
			FScale.SetRange(FGaugeValue - System.Math.Abs(FGaugeMax - FGaugeMin) / 2.0,
			                FGaugeValue + System.Math.Abs(FGaugeMax - FGaugeMin) / 2.0);
	// Shortcut to bitmap such that the statements below set the local bitmap pixels instead
	MemBmp = FGrafBmp;
	// Paint the gauge background
	switch (FGaugeBG)
		{
		// Fills the whole bitmap, margins included; the cover strips later paint over the margins.
		case TGaugeBackground.gbPlain:
			MemBmp.Canvas.Pen.Color = FColorSclBG1;
			MemBmp.Canvas.Brush.Color = FColorSclBG1;
			MemBmp.Canvas.Rectangle(0, 0, MemBmp.Width, MemBmp.Height);
			break;
		case TGaugeBackground.gbVertGrad:
			// Draws vertical lines across the inner width, blending from BG1 at the left margin to
			// BG2 at the right one. Example with Width 300 and margins 20 and 10: MemX1 is 270, so
			// columns 20 to 290 get fractions 0 to 1 and column 155 gets the half-way blend.
			MemX1 = MemBmp.Width - FCovMargLeft - FCovMargRight;
			for (IntLoopVar = 0; IntLoopVar <= MemX1; IntLoopVar++)
				{
				MemBmp.Canvas.Pen.Color = SolteFen.Units.SolteFen.InterpolateColor(FColorSclBG1, FColorSclBG2, (double)IntLoopVar / (double)MemX1);
				MemBmp.Canvas.MoveTo(IntLoopVar + FCovMargLeft, 0);
				MemBmp.Canvas.LineTo(IntLoopVar + FCovMargLeft, MemBmp.Height);
				}
			break;
		case TGaugeBackground.gbHorizGrad:
			// Draws horizontal lines, BG1 at the top of the inner area blending to BG2 at its
			// bottom.
			MemY1 = MemBmp.Height - FCovMargTop - FCovMargBottom;
			for (IntLoopVar = 0; IntLoopVar <= MemY1; IntLoopVar++)
				{
				MemBmp.Canvas.Pen.Color = SolteFen.Units.SolteFen.InterpolateColor(FColorSclBG1, FColorSclBG2, (double)IntLoopVar / (double)MemY1);
				MemBmp.Canvas.MoveTo(0, IntLoopVar + FCovMargTop);
				MemBmp.Canvas.LineTo(MemBmp.Width, IntLoopVar + FCovMargTop);
				}
			break;
		case TGaugeBackground.gbVertMidBand:
			// Draws from both edges toward the middle at the same time, so the band is BG1 at the
			// edges and BG2 in the centre; the fraction 2i/MemX1 reaches 1 at the midpoint. With
			// MemX1 at 270 the loop runs i from 0 to 135.
			MemX1 = MemBmp.Width - FCovMargLeft - FCovMargRight;
			for (IntLoopVar = 0; IntLoopVar <= MemX1 / 2; IntLoopVar++)
				{
				MemBmp.Canvas.Pen.Color = SolteFen.Units.SolteFen.InterpolateColor(FColorSclBG1, FColorSclBG2, 2.0 * IntLoopVar / MemX1);
				MemBmp.Canvas.MoveTo(IntLoopVar + FCovMargLeft, 0);
				MemBmp.Canvas.LineTo(IntLoopVar + FCovMargLeft, MemBmp.Height);
				MemBmp.Canvas.MoveTo(MemBmp.Width - FCovMargRight - IntLoopVar, 0);
				MemBmp.Canvas.LineTo(MemBmp.Width - FCovMargRight - IntLoopVar, MemBmp.Height);
				}
			break;
		case TGaugeBackground.gbHorizMidBand:
			// Applies the same mid-band blend to rows, from the top and bottom margins toward the
			// vertical centre.
			MemY1 = MemBmp.Height - FCovMargTop - FCovMargBottom;
			for (IntLoopVar = 0; IntLoopVar <= MemY1 / 2; IntLoopVar++)
				{
				MemBmp.Canvas.Pen.Color = SolteFen.Units.SolteFen.InterpolateColor(FColorSclBG1, FColorSclBG2, 2.0 * IntLoopVar / MemY1);
				MemBmp.Canvas.MoveTo(0, IntLoopVar + FCovMargTop);
				MemBmp.Canvas.LineTo(MemBmp.Width, IntLoopVar + FCovMargTop);
				MemBmp.Canvas.MoveTo(0, MemBmp.Height - IntLoopVar - FCovMargBottom);
				MemBmp.Canvas.LineTo(MemBmp.Width, MemBmp.Height - IntLoopVar - FCovMargBottom);
				}
			break;
		}
	// The scale is drawn on the shared canvas after the background and before the indicator, so it
	// appears over the gradient and under the indicator marks.
	FScale.Font = Font;
	FScale.ColorScale = FColorScale;
	FScale.ForcePaint();
	// Draw the gauge indicator(s)
	switch (FGaugeIdxMode)
		{
		// Each index mode first finds the indicator pixel. In fixed mode the scale converts the
		// value; in free mode it is the centre of the inner area, e.g. 20 + 270/2 = 155 for a
		// 300-wide control with margins 20 and 10.
		case TGaugeIndexMode.gimThread:
			MemBmp.Canvas.Pen.Color = FColorIndex1;
			if (FScaleFixed)
				MemScaleValPos = FScale.ConvertToPixelCoords(FGaugeValue);
			else
				if (FGaugeOrient == TGaugeOrientation.goHorizontal)
					MemScaleValPos = FCovMargLeft + (MemBmp.Width - FCovMargLeft - FCovMargRight) / 2;
				else
					MemScaleValPos = FCovMargTop + (MemBmp.Height - FCovMargTop - FCovMargBottom) / 2;
			switch (FGaugeOrient)
				{
				case TGaugeOrientation.goHorizontal:
					MemBmp.Canvas.MoveTo(MemScaleValPos, 0);
					// The thread spans the full bitmap height, and the parts over the margins are
					// painted out later by the cover strips.
					MemBmp.Canvas.LineTo(MemScaleValPos, MemBmp.Height);
					break;
				case TGaugeOrientation.goVertical:
					MemBmp.Canvas.MoveTo(0, MemScaleValPos);
					MemBmp.Canvas.LineTo(MemBmp.Width, MemScaleValPos);
					break;
				}
			break;
		case TGaugeIndexMode.gimTriangle:
			MemBmp.Canvas.Pen.Color = FColorIndex1;
			if (FScaleFixed)
				MemScaleValPos = FScale.ConvertToPixelCoords(FGaugeValue);
			else
				if (FGaugeOrient == TGaugeOrientation.goHorizontal)
					MemScaleValPos = FCovMargLeft + (MemBmp.Width - FCovMargLeft - FCovMargRight) / 2;
				else
					MemScaleValPos = FCovMargTop + (MemBmp.Height - FCovMargTop - FCovMargBottom) / 2;
			switch (FGaugeOrient)
				{
				case TGaugeOrientation.goHorizontal:
					// Draws ten rows that widen downward from the top of the indicator strip. Row
					// i covers MemScaleValPos - i/2 to MemScaleValPos + i/2 with integer halving,
					// because LineTo leaves out its end pixel, so row 1 is one pixel wide and row
					// 10 is eleven. With Height 75 and a scale bottom margin of 30, the rows lie
					// at y 45 to 54.
					for (IntLoopVar = 1; IntLoopVar <= 10; IntLoopVar++)
						{
						MemBmp.Canvas.MoveTo(MemScaleValPos - IntLoopVar / 2, MemBmp.Height - FScale.MarginBottom + IntLoopVar - 1);
						MemBmp.Canvas.LineTo(1 + MemScaleValPos + IntLoopVar / 2, MemBmp.Height - FScale.MarginBottom + IntLoopVar - 1);
						}
					break;
				case TGaugeOrientation.goVertical:
					for (IntLoopVar = 1; IntLoopVar <= 10; IntLoopVar++)
						{
						// Draws the same triangle turned sideways, in the right-hand strip,
						// widening to the right.
						MemBmp.Canvas.MoveTo(MemBmp.Width - FScale.MarginRight + IntLoopVar - 1, MemScaleValPos - IntLoopVar / 2);
						MemBmp.Canvas.LineTo(MemBmp.Width - FScale.MarginRight + IntLoopVar - 1, 1 + MemScaleValPos + IntLoopVar / 2);
						}
					break;
				}
			break;
		case TGaugeIndexMode.gimThreadTriangle:
			MemBmp.Canvas.Pen.Color = FColorIndex1;
			if (FScaleFixed)
				MemScaleValPos = FScale.ConvertToPixelCoords(FGaugeValue);
			else
				if (FGaugeOrient == TGaugeOrientation.goHorizontal)
					MemScaleValPos = FCovMargLeft + (MemBmp.Width - FCovMargLeft - FCovMargRight) / 2;
				else
					MemScaleValPos = FCovMargTop + (MemBmp.Height - FCovMargTop - FCovMargBottom) / 2;
			switch (FGaugeOrient)
				{
				case TGaugeOrientation.goHorizontal:
					MemBmp.Canvas.MoveTo(MemScaleValPos, 0);
					MemBmp.Canvas.LineTo(MemScaleValPos, MemBmp.Height);
					// The triangle is drawn after the thread in the second colour, so it covers
					// the thread where the two cross; its rows start one pixel lower than in
					// gimTriangle.
					MemBmp.Canvas.Pen.Color = FColorIndex2;
					for (IntLoopVar = 1; IntLoopVar <= 10; IntLoopVar++)
						{
						MemBmp.Canvas.MoveTo(MemScaleValPos - IntLoopVar / 2, MemBmp.Height - FScale.MarginBottom + IntLoopVar);
						MemBmp.Canvas.LineTo(1 + MemScaleValPos + IntLoopVar / 2, MemBmp.Height - FScale.MarginBottom + IntLoopVar);
						}
					break;
				case TGaugeOrientation.goVertical:
					MemBmp.Canvas.MoveTo(0, MemScaleValPos);
					MemBmp.Canvas.LineTo(MemBmp.Width, MemScaleValPos);
					MemBmp.Canvas.Pen.Color = FColorIndex2;
					for (IntLoopVar = 1; IntLoopVar <= 10; IntLoopVar++)
						{
						MemBmp.Canvas.MoveTo(MemBmp.Width - FScale.MarginRight + IntLoopVar - 1, MemScaleValPos - IntLoopVar / 2);
						MemBmp.Canvas.LineTo(MemBmp.Width - FScale.MarginRight + IntLoopVar - 1, 1 + MemScaleValPos + IntLoopVar / 2);
						}
					break;
				}
			break;
		case TGaugeIndexMode.gimThreadTwoTriangles:
			if (FScaleFixed)
				MemScaleValPos = FScale.ConvertToPixelCoords(FGaugeValue);
			else
				if (FGaugeOrient == TGaugeOrientation.goHorizontal)
					MemScaleValPos = FCovMargLeft + (MemBmp.Width - FCovMargLeft - FCovMargRight) / 2;
				else
					MemScaleValPos = FCovMargTop + (MemBmp.Height - FCovMargTop - FCovMargBottom) / 2;
			MemBmp.Canvas.Pen.Color = FColorIndex1;
			switch (FGaugeOrient)
				{
				case TGaugeOrientation.goHorizontal:
					MemBmp.Canvas.MoveTo(MemScaleValPos, 0);
					MemBmp.Canvas.LineTo(MemScaleValPos, MemBmp.Height);
					MemBmp.Canvas.Pen.Color = FColorIndex2;
					for (IntLoopVar = 1; IntLoopVar <= 10; IntLoopVar++)
						{
						// The upper triangle is mirrored. Row i sits at MarginTop + 10 - i, so the
						// wide row 10 lies on the top edge of the inner area and the single pixel
						// at MarginTop + 9 points down toward the centre.
						MemBmp.Canvas.MoveTo(MemScaleValPos - IntLoopVar / 2, FScale.MarginTop - IntLoopVar + 10);
						MemBmp.Canvas.LineTo(1 + MemScaleValPos + IntLoopVar / 2, FScale.MarginTop - IntLoopVar + 10);
						MemBmp.Canvas.MoveTo(MemScaleValPos - IntLoopVar / 2, MemBmp.Height - FScale.MarginBottom + IntLoopVar - 1);
						MemBmp.Canvas.LineTo(1 + MemScaleValPos + IntLoopVar / 2, MemBmp.Height - FScale.MarginBottom + IntLoopVar - 1);
						}
					break;
				case TGaugeOrientation.goVertical:
					MemBmp.Canvas.MoveTo(0, MemScaleValPos);
					MemBmp.Canvas.LineTo(MemBmp.Width, MemScaleValPos);
					MemBmp.Canvas.Pen.Color = FColorIndex2;
					for (IntLoopVar = 1; IntLoopVar <= 10; IntLoopVar++)
						{
						// Draws the left-hand counterpart of the vertical layout, widest at the
						// left edge of the inner area and pointing right.
						MemBmp.Canvas.MoveTo(FScale.MarginLeft - IntLoopVar + 10, MemScaleValPos - IntLoopVar / 2);
						MemBmp.Canvas.LineTo(FScale.MarginLeft - IntLoopVar + 10, 1 + MemScaleValPos + IntLoopVar / 2);
						MemBmp.Canvas.MoveTo(MemBmp.Width - FScale.MarginRight + IntLoopVar - 1, MemScaleValPos - IntLoopVar / 2);
						MemBmp.Canvas.LineTo(MemBmp.Width - FScale.MarginRight + IntLoopVar - 1, 1 + MemScaleValPos + IntLoopVar / 2);
						}
					break;
				}
			break;
		case TGaugeIndexMode.gimBand:
			if (FScaleFixed)
				MemScaleValPos = FScale.ConvertToPixelCoords(FGaugeValue);
			else
				if (FGaugeOrient == TGaugeOrientation.goHorizontal)
					MemScaleValPos = FCovMargLeft + (MemBmp.Width - FCovMargLeft - FCovMargRight) / 2;
				else
					MemScaleValPos = FCovMargTop + (MemBmp.Height - FCovMargTop - FCovMargBottom) / 2;
			switch (FGaugeOrient)
				{
				case TGaugeOrientation.goHorizontal:
					// Fills a strip 7 pixels deep from the left edge of the inner area up to the
					// indicator. The colour fraction is measured against the full inner width
					// rather than the filled length, so each pixel keeps its colour as the value
					// moves. Example with X0 20 and X1 290: column 155 gets 135/270 = 0.5.
					MemX0 = FCovMargLeft;
					MemX1 = MemBmp.Width - FCovMargRight;
					for (IntLoopVar = MemX0; IntLoopVar <= MemScaleValPos; IntLoopVar++)
						{
						MemBmp.Canvas.Pen.Color = SolteFen.Units.SolteFen.InterpolateColor(FColorIndex1, FColorIndex2, (double)(IntLoopVar - MemX0) / (double)(MemX1 - MemX0));
						MemBmp.Canvas.MoveTo(IntLoopVar, MemBmp.Height - FScale.MarginBottom);
						MemBmp.Canvas.LineTo(IntLoopVar, MemBmp.Height - FScale.MarginBottom + 8 - 1);
						}
					break;
				case TGaugeOrientation.goVertical:
					// Fills upward from the bottom of the inner area; both differences are
					// negative, so the fraction still runs from 0 at the bottom to 1 at the top.
					MemY0 = MemBmp.Height - FCovMargBottom;
					MemY1 = FCovMargTop;
					for (IntLoopVar = MemY0; IntLoopVar >= MemScaleValPos; IntLoopVar--)
						{
						MemBmp.Canvas.Pen.Color = SolteFen.Units.SolteFen.InterpolateColor(FColorIndex1, FColorIndex2, (double)(IntLoopVar - MemY0) / (double)(MemY1 - MemY0));
						MemBmp.Canvas.MoveTo(MemBmp.Width - FScale.MarginRight, IntLoopVar);
						MemBmp.Canvas.LineTo(MemBmp.Width - FScale.MarginRight + 8 - 1, IntLoopVar);
						}
					break;
				}
			break;
		case TGaugeIndexMode.gimDualColorBand:
			if (FScaleFixed)
				MemScaleValPos = FScale.ConvertToPixelCoords(FGaugeValue);
			else
				if (FGaugeOrient == TGaugeOrientation.goHorizontal)
					MemScaleValPos = FCovMargLeft + (MemBmp.Width - FCovMargLeft - FCovMargRight) / 2;
				else
					MemScaleValPos = FCovMargTop + (MemBmp.Height - FCovMargTop - FCovMargBottom) / 2;
			// At or above GaugeZero the band runs from the zero pixel to the value pixel in
			// ColorIndex1. Below it the two ends swap and ColorIndex2 is used, so each loop can
			// stay one-directional. In free mode the value end is the centre while the zero end
			// comes from the scale.
			if (FGaugeValue >= FGaugeZero)
				{
				MemAutoRel = FScale.ConvertToPixelCoords(FGaugeZero);
				MemBmp.Canvas.Pen.Color = FColorIndex1;
				}
			else
				{
				MemAutoRel = MemScaleValPos;
				MemScaleValPos = FScale.ConvertToPixelCoords(FGaugeZero);
				MemBmp.Canvas.Pen.Color = FColorIndex2;
				}

			switch (FGaugeOrient)
				{
				case TGaugeOrientation.goHorizontal:
					MemX0 = (int)System.Math.Round(MemAutoRel);
					MemX1 = MemScaleValPos;
					// If the start pixel lies past the end pixel, the loop draws nothing.
					for (IntLoopVar = MemX0; IntLoopVar <= MemX1; IntLoopVar++)
						{
						MemBmp.Canvas.MoveTo(IntLoopVar, MemBmp.Height - FScale.MarginBottom);
						MemBmp.Canvas.LineTo(IntLoopVar, MemBmp.Height - FScale.MarginBottom + 8 - 1);
						}
					break;
				case TGaugeOrientation.goVertical:
					MemY0 = (int)System.Math.Round(MemAutoRel);
					MemY1 = MemScaleValPos;
					for (IntLoopVar = MemY0; IntLoopVar >= MemY1; IntLoopVar--)
						{
						MemBmp.Canvas.MoveTo(MemBmp.Width - FScale.MarginRight, IntLoopVar);
						MemBmp.Canvas.LineTo(MemBmp.Width - FScale.MarginRight + 8 - 1, IntLoopVar);
						}
					break;
				}
			break;
		case TGaugeIndexMode.gimBar:
			if (FScaleFixed)
				MemScaleValPos = FScale.ConvertToPixelCoords(FGaugeValue);
			else
				if (FGaugeOrient == TGaugeOrientation.goHorizontal)
					MemScaleValPos = FCovMargLeft + (MemBmp.Width - FCovMargLeft - FCovMargRight) / 2;
				else
					MemScaleValPos = FCovMargTop + (MemBmp.Height - FCovMargTop - FCovMargBottom) / 2;
			MemBmp.Canvas.Pen.Color = FColorIndex1;
			switch (FGaugeOrient)
				{
				case TGaugeOrientation.goHorizontal:
					// Draws three columns whose centre one starts a pixel higher than its
					// neighbours, giving a pointed top; all end just before Height - MarginBottom
					// + 10.
					MemBmp.Canvas.MoveTo(MemScaleValPos - 1, MemBmp.Height - FScale.MarginBottom + 2);
					MemBmp.Canvas.LineTo(MemScaleValPos - 1, MemBmp.Height - FScale.MarginBottom + 10);
					MemBmp.Canvas.MoveTo(MemScaleValPos + 0, MemBmp.Height - FScale.MarginBottom + 1);
					MemBmp.Canvas.LineTo(MemScaleValPos + 0, MemBmp.Height - FScale.MarginBottom + 10);
					MemBmp.Canvas.MoveTo(MemScaleValPos + 1, MemBmp.Height - FScale.MarginBottom + 2);
					MemBmp.Canvas.LineTo(MemScaleValPos + 1, MemBmp.Height - FScale.MarginBottom + 10);
					break;
				case TGaugeOrientation.goVertical:
					MemBmp.Canvas.MoveTo(MemBmp.Width - FScale.MarginRight + 2, MemScaleValPos - 1);
					MemBmp.Canvas.LineTo(MemBmp.Width - FScale.MarginRight + 10, MemScaleValPos - 1);
					MemBmp.Canvas.MoveTo(MemBmp.Width - FScale.MarginRight + 1, MemScaleValPos + 0);
					MemBmp.Canvas.LineTo(MemBmp.Width - FScale.MarginRight + 10, MemScaleValPos + 0);
					MemBmp.Canvas.MoveTo(MemBmp.Width - FScale.MarginRight + 2, MemScaleValPos + 1);
					MemBmp.Canvas.LineTo(MemBmp.Width - FScale.MarginRight + 10, MemScaleValPos + 1);
					break;
				}
			break;
		}
	// Cover the free bitmap area around the gauge
	MemBmp.Canvas.Brush.Color = FColorCover;
	// The four rectangles cover everything drawn so far over the margins in the cover colour.
	MemBmp.Canvas.Pen.Color = FColorCover;
	MemBmp.Canvas.Rectangle(0, 0, FCovMargLeft, MemBmp.Height);
	MemBmp.Canvas.Rectangle(MemBmp.Width - FCovMargRight, 0, MemBmp.Width, MemBmp.Height);
	MemBmp.Canvas.Rectangle(0, 0, MemBmp.Width, FCovMargTop);
	MemBmp.Canvas.Rectangle(0, MemBmp.Height - FCovMargBottom, MemBmp.Width, MemBmp.Height);
	// Draw caption
	MemBmp.Canvas.Font = Font;
	MemBmp.Canvas.Font.Size = FCaptSize;
	MemBmp.Canvas.Font.Style = FCaptStyle;
	MemBmp.Canvas.Font.Color = FCaptColor;
	MemBmp.Canvas.Brush.Style = TBrushStyle.bsClear;
	MemBmp.Canvas.TextOut(FCaptPosX, FCaptPosY, FCaption);
	// Frame the gauge & background
	BelsaRel.Units.BelsaRel.DrawFrame(MemBmp.Canvas, FInnerFrameSt, FCovMargLeft, FCovMargTop, MemBmp.Width - FCovMargRight - 1, MemBmp.Height - FCovMargBottom - 1, TColor.clWhite, TColor.clSilver, TColor.clGray, TColor.clBlack, TColor.clBlack);
	BelsaRel.Units.BelsaRel.DrawFrame(MemBmp.Canvas, FOuterFrameSt, 0, 0, MemBmp.Width - 1, MemBmp.Height - 1, TColor.clWhite, TColor.clSilver, TColor.clGray, TColor.clBlack, TColor.clBlack);
	// Paint the FGrafBmp bitmap on the screen
	Canvas.Draw(0, 0, FGrafBmp);
	}
}

/// <summary>
/// Raises OnMouseMoveInGauge with the inside flag, shift state and scale position; nothing happens
/// when no handler is stored.
/// </summary>
protected internal void MouseMoveInGauge(bool InGauge, TShiftState Shift, double RMousePos) {
if (FOnMMvInGauge != null)
	FOnMMvInGauge(this, InGauge, Shift, RMousePos);
}

/// <summary>
/// Copies only the frame styles, value, background colours, line colours and colour scheme, then
/// repaints. Range, margins, caption, index settings and dial mode keep this gauge's own values,
/// and the copied value is not clamped to this gauge's range.
/// </summary>
public override void Assign(System.MarshalByRefObject Source) {
TScaleGauge SourceGauge = default;
if (Source is TScaleGauge)
	{
	// Copy the properties
	SourceGauge = (TScaleGauge)Source;
	FOuterFrameSt = SourceGauge.FOuterFrameSt;
	FInnerFrameSt = SourceGauge.FInnerFrameSt;
	FGaugeValue = SourceGauge.FGaugeValue;
	FColorSclBG1 = SourceGauge.FColorSclBG1;
	FColorSclBG2 = SourceGauge.FColorSclBG2;
	FColBlackLine = SourceGauge.FColBlackLine;
	FColGrayLine = SourceGauge.FColGrayLine;
	FColWhiteLine = SourceGauge.FColWhiteLine;
	FColorScheme = SourceGauge.FColorScheme;
	Paint();
	}
else
	base.Assign(Source);
}

/// <summary>
/// The defaults give a 300 by 75 horizontal gauge over -10..10 with value 0, a fixed dial, a
/// triangle indicator and a vertical gradient background.
/// </summary>
public TScaleGauge(System.ComponentModel.Component AOwner) : base(AOwner) {
Width = 300;
Height = 75;

FOuterFrameSt = TFrameStyle.fsRaised;
FInnerFrameSt = TFrameStyle.fsInset;
FColorSclBG2 =  TColor.clWhite;
FColorSclBG1 =  TColor.clGray;
FColorScheme = TColorScheme.csClassic;
FColBlackLine = TColor.clBlack;
FColGrayLine  = TColor.clGray;
FColWhiteLine = TColor.clWhite;

FGaugeHgt = 75;
FGaugeWid = 300;
FGaugeBG = TGaugeBackground.gbVertGrad;
FGaugeValue = 0.0;
FGaugeMin = -10.0;
FGaugeMax = 10.0;
FGaugeZero = 0.0;
FGaugeIdxMode = TGaugeIndexMode.gimTriangle;
FColorIndex1 = TColor.clBlack;
FColorIndex2 = TColor.clRed;
FColorScale = TColor.clBlack;
FGaugeOrient = TGaugeOrientation.goHorizontal;
FCaption = "";
FScaleFixed = true;

FColorCover = TColor.clSilver;
FCovMargLeft =  20;
FCovMargRight =  10;
FCovMargTop =  10;
FCovMargBottom =  20;

FCaptColor = TColor.clBlack;
FCaptPosX = 10;
FCaptPosY = 10;
FCaptSize =  12;
// Builds a set holding only fsBold, as a bit mask from the enum position.
FCaptStyle = (TFontStyles)(1 << (int)TFontStyle.fsBold);

// The bitmap is created before the scale because the scale is bound to its canvas straight
// afterwards.
FGrafBmp = new TBitmap();
// Create and initalize the Scale
FScale = new TScale(this);
// The scale's own painting is suppressed and it is told to draw at offset 0,0 of FGrafBmp; Paint
// makes it draw by calling ForcePaint.
FScale.SuppressPaint = true;
FScale.IsHelperComponent = true;
FScale.UseForeignCanvas(FGrafBmp.Canvas, 0, 0);
FScale.Name = "GaugeScale";
FScale.Width = 300;
FScale.Height = 75;
FScale.FrameStyle = TFrameStyle.fsNone;
FScale.Transparent = true;
// SetScaleDims overwrites this type when bounds or margins change.
FScale.ScaleType = TScaleType.stLinearVerticalLeft;
FScale.RangeLow = FGaugeMin;
FScale.RangeHigh = FGaugeMax;
FScale.Logarithmic = false;
}

/// <summary>
/// The Disposed_ flag turns a second call into a no-op. The scale is freed before the bitmap whose
/// canvas it draws on.
/// </summary>
public override void Destroy() {
if (!Disposed_)
	{
	FScale.Free();
	FGrafBmp.Free();
	base.Destroy();
	Disposed_ = true;
	}
}

/// <summary>
/// Keeps the scale's size and margins matched to the new bounds; this method does not repaint by
/// itself.
/// </summary>
public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight) {
base.SetBounds(ALeft, ATop, AWidth, AHeight);
SetScaleDims();
}

/// <summary>
/// The properties that follow either republish inherited members or expose the fields, and their
/// setters go through the Set methods, so each change repaints.
/// </summary>
[DefaultValue(TAlign.alNone)]
[Browsable(true)]
public new TAlign Align {
	get {TAlign result = default;
result = base.Align;
  return result;}
	set {base.Align = value;}
}

	[System.Runtime.CompilerServices.SpecialName]
public new TAnchors get_Anchors() {TAnchors result = default;
result = base.Anchors;
  return result;}

	[System.Runtime.CompilerServices.SpecialName]
public new void set_Anchors(TAnchors Value) {base.Anchors = Value;}

	public new bool stored_Anchors() {bool result = false;
result = base.stored_Anchors();
return result;}

	[Browsable(true)]
public TGaugeBackground Background {
	get {TGaugeBackground result = default;
result = FGaugeBG;
  return result;}
	set {SetGaugeBG(value);}
}

	[Browsable(true)]
public string Caption {
	get {string result = default;
result = FCaption;
  return result;}
	set {SetCaption(value);}
}

	[Browsable(true)]
public TColor CaptionColor {
	get {TColor result = default;
result = FCaptColor;
  return result;}
	set {SetCaptColor(value);}
}

	[Browsable(true)]
public int CaptionPosX {
	get {int result = default;
result = FCaptPosX;
  return result;}
	set {SetCaptPosX(value);}
}

	[Browsable(true)]
public int CaptionPosY {
	get {int result = default;
result = FCaptPosY;
  return result;}
	set {SetCaptPosY(value);}
}

	[Browsable(true)]
public int CaptionSize {
	get {int result = default;
result = FCaptSize;
  return result;}
	set {SetCaptSize(value);}
}

	[Browsable(true)]
public TFontStyles CaptionStyle {
	get {TFontStyles result = default;
result = FCaptStyle;
  return result;}
	set {SetCaptStyles(value);}
}

	[Browsable(true)]
public TColor ColorBg1 {
	get {TColor result = default;
result = FColorSclBG1;
  return result;}
	set {SetColorSclBg1(value);}
}

	[Browsable(true)]
public TColor ColorBg2 {
	get {TColor result = default;
result = FColorSclBG2;
  return result;}
	set {SetColorSclBg2(value);}
}

	[Browsable(true)]
public TColor ColorIndex1 {
	get {TColor result = default;
result = FColorIndex1;
  return result;}
	set {SetColorIndex1(value);}
}

	[Browsable(true)]
public TColor ColorIndex2 {
	get {TColor result = default;
result = FColorIndex2;
  return result;}
	set {SetColorIndex2(value);}
}

	[Browsable(true)]
public TColor ColorCover {
	get {TColor result = default;
result = FColorCover;
  return result;}
	set {SetColorCover(value);}
}

	[Browsable(true)]
public TColor ColorScale {
	get {TColor result = default;
result = FColorScale;
  return result;}
	set {SetColorScale(value);}
}

	[Browsable(true)]
public TColorScheme ColorScheme {
	get {TColorScheme result = default;
result = FColorScheme;
  return result;}
	set {SetColorScheme(value);}
}

	/// <summary>
	/// Maps to FScaleFixed: true moves the indicator over a fixed scale, false keeps the indicator
	/// centred and slides the scale.
	/// </summary>
	[Browsable(true)]
public bool FixedDial {
	get {bool result = false;
result = FScaleFixed;
  return result;}
	set {SetScaleFixed(value);}
}

	[System.Runtime.CompilerServices.SpecialName]
public new TFont get_Font() {TFont result = default;
result = base.Font;
  return result;}

	[System.Runtime.CompilerServices.SpecialName]
public new void set_Font(TFont Value) {base.Font = Value;}

	public new bool stored_Font() {bool result = false;
result = base.stored_Font();
return result;}

	[Browsable(true)]
public TFrameStyle FrameStyleOuter {
	get {TFrameStyle result = default;
result = FOuterFrameSt;
  return result;}
	set {SetOuterFrameStyle(value);}
}

	[Browsable(true)]
public TFrameStyle FrameStyleInner {
	get {TFrameStyle result = default;
result = FInnerFrameSt;
  return result;}
	set {SetInnerFrameStyle(value);}
}

	[Browsable(true)]
public double GaugeZero {
	get {double result = default;
result = FGaugeZero;
  return result;}
	set {SetGaugeZero(value);}
}

	[Browsable(true)]
public TGaugeIndexMode IndexMode {
	get {TGaugeIndexMode result = default;
result = FGaugeIdxMode;
  return result;}
	set {SetGaugeIdxMode(value);}
}

	[Browsable(true)]
public bool Logarithmic {
	get {bool result = false;
result = FLogarithmic;
  return result;}
	set {SetLogarithmic(value);}
}

	[Browsable(true)]
public int MarginLeft {
	get {int result = default;
result = FCovMargLeft;
  return result;}
	set {SetMarginLeft(value);}
}

	[Browsable(true)]
public int MarginRight {
	get {int result = default;
result = FCovMargRight;
  return result;}
	set {SetMarginRight(value);}
}

	[Browsable(true)]
public int MarginTop {
	get {int result = default;
result = FCovMargTop;
  return result;}
	set {SetMarginTop(value);}
}

	[Browsable(true)]
public int MarginBottom {
	get {int result = default;
result = FCovMargBottom;
  return result;}
	set {SetMarginBottom(value);}
}

	[Browsable(true)]
public double Max {
	get {double result = default;
result = FGaugeMax;
  return result;}
	set {SetGaugeMax(value);}
}

	[Browsable(true)]
public double Min {
	get {double result = default;
result = FGaugeMin;
  return result;}
	set {SetGaugeMin(value);}
}

	[Browsable(true)]
public int MinTicks {
	get {int result = default;
result = FMinTicks;
  return result;}
	set {SetMinTicks(value);}
}

	/// <summary>
	/// Setting any value other than goHorizontal raises ESDLError through SetGaugeOrientation.
	/// </summary>
	[Browsable(true)]
public TGaugeOrientation Orientation {
	get {TGaugeOrientation result = default;
result = FGaugeOrient;
  return result;}
	set {SetGaugeOrientation(value);}
}

	[Browsable(true)]
	[DefaultValue(- 1)]
	public new bool ParentFont {
	get {bool result = false;
result = base.ParentFont;
  return result;}
	set {base.ParentFont = value;}
}

	[DefaultValue(- 1)]
	[Browsable(true)]
public new bool ParentShowHint {
	get {bool result = false;
result = base.ParentShowHint;
  return result;}
	set {base.ParentShowHint = value;}
}

	[Browsable(true)]
public TPopupMenu PopupMenu {
	get {TPopupMenu result = default;
result = base.PopupMenu;
  return result;}
	set {base.PopupMenu = value;}
}

	[Browsable(true)]
public bool ShortTicks {
	get {bool result = false;
result = FShortTicks;
  return result;}
	set {SetShortTicks(value);}
}

	[System.Runtime.CompilerServices.SpecialName]
public new bool get_ShowHint() {bool result = false;
result = base.ShowHint;
  return result;}

	[System.Runtime.CompilerServices.SpecialName]
public new void set_ShowHint(bool Value) {base.ShowHint = Value;}

	public new bool stored_ShowHint() {bool result = false;
result = base.stored_ShowHint();
return result;}

	/// <summary>
	/// Writes are clamped into Min..Max before they are stored.
	/// </summary>
	[Browsable(true)]
public double Value {
	get {double result = default;
result = FGaugeValue;
  return result;}
	set {SetGaugeValue(value);}
}

	[System.Runtime.CompilerServices.SpecialName]
public new bool get_Visible() {bool result = false;
result = base.Visible;
  return result;}

	[System.Runtime.CompilerServices.SpecialName]
public new void set_Visible(bool Value) {base.Visible = Value;}

	public new bool stored_Visible() {bool result = false;
result = base.stored_Visible();
return result;}

/// <summary>
/// These accessors are synchronized on the instance and pass straight through to the inherited
/// events.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new TNotifyEvent get_OnClick() {TNotifyEvent result = default;
result = base.OnClick;
  return result;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new void set_OnClick(TNotifyEvent Value) {base.OnClick = Value;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new bool stored_OnClick() {bool result = false;
result = base.stored_OnClick();
return result;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new TNotifyEvent get_OnDblClick() {TNotifyEvent result = default;
result = base.OnDblClick;
  return result;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new void set_OnDblClick(TNotifyEvent Value) {base.OnDblClick = Value;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new TMouseMoveEvent get_OnMouseMove() {TMouseMoveEvent result = default;
result = base.OnMouseMove;
  return result;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new void set_OnMouseMove(TMouseMoveEvent Value) {base.OnMouseMove = Value;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new TMouseEvent get_OnMouseDown() {TMouseEvent result = default;
result = base.OnMouseDown;
  return result;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new void set_OnMouseDown(TMouseEvent Value) {base.OnMouseDown = Value;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new TMouseEvent get_OnMouseUp() {TMouseEvent result = default;
result = base.OnMouseUp;
  return result;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new void set_OnMouseUp(TMouseEvent Value) {base.OnMouseUp = Value;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public TMouseMoveInGaugeEvent get_OnMouseMoveInGauge() {TMouseMoveInGaugeEvent result = default;
result = FOnMMvInGauge;
  return result;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public void set_OnMouseMoveInGauge(TMouseMoveInGaugeEvent Value) {FOnMMvInGauge = Value;}

/// <summary>
/// Single-slot event: add replaces any handler already stored instead of combining with it, and
/// remove clears the slot only when given the handler stored there.
/// </summary>
public event TMouseMoveInGaugeEvent OnMouseMoveInGauge {
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add {set_OnMouseMoveInGauge(value);}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove {if (object.Equals(get_OnMouseMoveInGauge(), value)) {set_OnMouseMoveInGauge(null);}}
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new TMouseWheelEvent get_OnMouseWheel() {TMouseWheelEvent result = default;
result = base.OnMouseWheel;
  return result;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new void set_OnMouseWheel(TMouseWheelEvent Value) {base.OnMouseWheel = Value;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new TMouseWheelUpDownEvent get_OnMouseWheelUp() {TMouseWheelUpDownEvent result = default;
result = base.OnMouseWheelUp;
  return result;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value) {base.OnMouseWheelUp = Value;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new TMouseWheelUpDownEvent get_OnMouseWheelDown() {TMouseWheelUpDownEvent result = default;
result = base.OnMouseWheelDown;
  return result;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value) {base.OnMouseWheelDown = Value;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new TKeyPressEvent get_OnKeyPress() {TKeyPressEvent result = default;
result = base.OnKeyPress;
  return result;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new void set_OnKeyPress(TKeyPressEvent Value) {base.OnKeyPress = Value;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new TKeyEvent get_OnKeyDown() {TKeyEvent result = default;
result = base.OnKeyDown;
  return result;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new void set_OnKeyDown(TKeyEvent Value) {base.OnKeyDown = Value;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new TKeyEvent get_OnKeyUp() {TKeyEvent result = default;
result = base.OnKeyUp;
  return result;}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
	public new void set_OnKeyUp(TKeyEvent Value) {base.OnKeyUp = Value;}

	/// <summary>
	/// Forces the class constructor of CyvaLia.Units.CyvaLia to run before this type is first used,
	/// so its static setup is complete beforehand.
	/// </summary>
	static TScaleGauge() {
	System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CyvaLia.Units.CyvaLia).TypeHandle);
}}

}
