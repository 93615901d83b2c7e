using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using GarveVan.Units;
using EvsaDex.Units;
using BelsaRel;
using BelsaRel.Units;
using System;
using Math = System.Math;

namespace EvsaDex;

public partial class TCustomRChart : TCustomControl
{
	/// <summary>
	/// Draws the stored chart items from index FirstItem up to FNumChartItems - 1, then the framed
	/// text labels, then raises the after-render event and outlines the chart area. PosX and PosY
	/// shift every item, so the same routine can draw at any offset on a screen or printer canvas.
	/// The grid step runs only when FirstItem is 0, so an incremental redraw that starts later does
	/// not repeat it.
	/// </summary>
	protected internal virtual void ConstructDataBmp(TCanvas cv, int PosX, int PosY, bool BlkWhite, int FirstItem)
	{
		TRenderState Justera = default(TRenderState);
		Justera.PosY = PosY;
		Justera.PosX = PosX;
		Justera.cv = cv;
		Justera.ppa = new TPoint[200];
		TColor color = Justera.cv.Brush.Color;
		TColor color2 = Justera.cv.Pen.Color;
		if (FOnBefRenderData != null)
		{
			// The handler receives the rim offsets reduced by the drawing offset. It may change
			// the canvas, so the brush and pen colours saved just before are restored right after
			// the call.
			FOnBefRenderData(this, ref Justera.cv, RcTRim - Justera.PosY, RcLRim - Justera.PosX);
		}
		Justera.cv.Brush.Color = color;
		Justera.cv.Pen.Color = color2;
		if (RcGridStyle != 0 && FirstItem == 0)
		{
			cp(this, ref Justera);
		}
		// num, tColor, tPenStyle and tColor2 hold the pen width, pen colour, pen style and brush
		// colour last written to the canvas. Each item writes to the canvas only when its value
		// differs from these. Any direct write to the canvas must update the matching variable as
		// well, or a later item will skip a change it needs.
		int num = RcLineWid;
		Justera.cv.Pen.Width = num;
		Justera.LastMoveToX = 0 + Justera.PosX;
		Justera.LastMoveToY = 0 + Justera.PosY;
		Justera.cv.MoveTo(0 + Justera.PosX, 0 + Justera.PosY);
		TColor tColor = RcChartCol;
		Justera.cv.Pen.Color = tColor;
		TPenStyle tPenStyle = TPenStyle.psSolid;
		Justera.cv.Pen.Style = tPenStyle;
		TColor tColor2 = RcChartCol;
		Justera.cv.Brush.Color = tColor2;
		// Despite its name, this holds the font colour last written to the canvas. It is compared
		// only by the two text item kinds.
		TColor clSilver = RcChartCol;
		// Zero selects left/top text alignment, so every TextOut coordinate below is the top-left
		// corner of the string. The vertical centring of text items and the label line offsets
		// depend on this.
		global::Borland.Vcl.Units.Windows.SetTextAlign(Justera.cv.Handle, 0u);
		// A redraw of the new items only (ShowGrafNewOnly) goes on from where the items before
		// left the line: the point of the last MoveTo or DrawTo up to FirstItem.
		for (int k = Math.Min(FirstItem, FNumChartItems - 1); FirstItem > 0 && k >= 0; k--)
		{
			if (FDataContainer[k].ItemKind != TrcItem.tkMoveTo && FDataContainer[k].ItemKind != TrcItem.tkLineto) continue;
			int X0 = 0, Y0 = 0;
			R2M(FDataContainer[k].Layer, FDataContainer[k].x, FDataContainer[k].y, ref X0, ref Y0);
			global::EvsaDex.Units.EvsaDex.LimitToINteger(ref X0, ref Y0);
			Justera.LastMoveToX = X0 - RcLRim + Justera.PosX;
			Justera.LastMoveToY = Y0 - RcTRim + Justera.PosY;
			Justera.cv.MoveTo(Justera.LastMoveToX, Justera.LastMoveToY);
			break;
		}
		for (int i = FirstItem; i <= FNumChartItems - 1; i++)
		{
			// Hidden item classes and hidden layers are skipped. Layer is one-based, so index
			// Layer - 1 into the visibility array.
			if (!FItClassVisib[(int)FDataContainer[i].ItemClass] || !FLayerVisib[FDataContainer[i].Layer - 1])
			{
				continue;
			}
			TColor tColor3;
			if (BlkWhite)
			{
				tColor3 = TColor.clBlack;
			}
			else
			{
				tColor3 = FDataContainer[i].Color;
			}
			// cq runs before the pen width changes, so the width change takes effect from this
			// item onward.
			if (FDataContainer[i].LWid != num)
			{
				cq(ref Justera, this);
				num = FDataContainer[i].LWid;
				Justera.cv.Pen.Width = FDataContainer[i].LWid;
			}
			switch (FDataContainer[i].ItemKind)
			{
			case TrcItem.tkLine:
			{
				cq(ref Justera, this);
				if (tColor3 != tColor)
				{
					tColor = tColor3;
					Justera.cv.Pen.Color = tColor3;
				}
				if (FDataContainer[i].PenStyle != tPenStyle)
				{
					tPenStyle = FDataContainer[i].PenStyle;
					Justera.cv.Pen.Style = FDataContainer[i].PenStyle;
				}
				if (FDataContainer[i].FillColor != tColor2)
				{
					tColor2 = FDataContainer[i].FillColor;
					Justera.cv.Brush.Color = FDataContainer[i].FillColor;
				}
				int X6 = 0;
				int Y6 = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref X6, ref Y6);
				int X7 = X6;
				int Y7 = Y6;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref X7, ref Y7);
				R2M(FDataContainer[i].Layer, FDataContainer[i].x2, FDataContainer[i].y2, ref X6, ref Y6);
				int X8 = X6;
				int Y8 = Y6;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref X8, ref Y8);
				// When both ends map to the same pixel, a single pixel is set. A zero-length
				// LineTo would draw nothing.
				if (X7 == X8 && Y7 == Y8)
				{
					Justera.cv.set_Pixels(X7 - RcLRim + Justera.PosX, Y7 - RcTRim + Justera.PosY, tColor3);
				}
				else
				{
					Justera.cv.MoveTo(X7 - RcLRim + Justera.PosX, Y7 - RcTRim + Justera.PosY);
					Justera.cv.LineTo(X8 - RcLRim + Justera.PosX, Y8 - RcTRim + Justera.PosY);
				}
				break;
			}
			case TrcItem.tkLineto:
			{
				int X = 0;
				int Y = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref X, ref Y);
				int X2 = X;
				int Y2 = Y;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref X2, ref Y2);
				if (tColor3 != tColor || FDataContainer[i].PenStyle != tPenStyle || FDataContainer[i].FillColor != tColor2)
				{
					cq(ref Justera, this);
					tColor = tColor3;
					Justera.cv.Pen.Color = tColor3;
					tPenStyle = FDataContainer[i].PenStyle;
					Justera.cv.Pen.Style = FDataContainer[i].PenStyle;
					tColor2 = FDataContainer[i].FillColor;
					Justera.cv.Brush.Color = FDataContainer[i].FillColor;
				}
				cr(ref Justera, this, X2 - RcLRim + Justera.PosX, Y2 - RcTRim + Justera.PosY);
				break;
			}
			case TrcItem.tkRect:
			{
				cq(ref Justera, this);
				TColor tColor4;
				TColor tColor5;
				if (BlkWhite)
				{
					tColor4 = TColor.clBlack;
					tColor5 = TColor.clSilver;
				}
				else
				{
					tColor4 = tColor3;
					tColor5 = FDataContainer[i].FillColor;
				}
				if (tColor4 != tColor)
				{
					tColor = tColor4;
					Justera.cv.Pen.Color = tColor4;
				}
				if (tColor5 != tColor2)
				{
					tColor2 = tColor5;
					Justera.cv.Brush.Color = tColor5;
				}
				if (FDataContainer[i].PenStyle != tPenStyle)
				{
					tPenStyle = FDataContainer[i].PenStyle;
					Justera.cv.Pen.Style = FDataContainer[i].PenStyle;
				}
				if (FDataContainer[i].Transp)
				{
					Justera.cv.Brush.Style = TBrushStyle.bsClear;
				}
				else
				{
					Justera.cv.Brush.Style = TBrushStyle.bsSolid;
					Justera.cv.Brush.Color = tColor5;
				}
				int X9 = 0;
				int Y9 = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref X9, ref Y9);
				int X10 = X9;
				int Y10 = Y9;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref X10, ref Y10);
				R2M(FDataContainer[i].Layer, FDataContainer[i].x2, FDataContainer[i].y2, ref X9, ref Y9);
				int X11 = X9;
				int Y11 = Y9;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref X11, ref Y11);
				if (X10 == X11 && Y10 == Y11)
				{
					Justera.cv.set_Pixels(X10 - RcLRim + Justera.PosX, Y10 - RcTRim + Justera.PosY, tColor4);
				}
				else
				{
					// GDI's Rectangle leaves out the right and bottom edges. Growing the larger
					// coordinate by one includes both end points. For example, x from 10 to 14
					// becomes 10 to 15, which covers five pixels.
					if (X11 > X10)
					{
						X11++;
					}
					else
					{
						X10++;
					}
					if (Y11 > Y10)
					{
						Y11++;
					}
					else
					{
						Y10++;
					}
					Justera.cv.Rectangle(X10 - RcLRim + Justera.PosX, Y10 - RcTRim + Justera.PosY, X11 - RcLRim + Justera.PosX, Y11 - RcTRim + Justera.PosY);
				}
				break;
			}
			case TrcItem.tkRectFrame:
			{
				cq(ref Justera, this);
				TColor tColor5;
				if (BlkWhite)
				{
					tColor5 = TColor.clSilver;
				}
				else
				{
					tColor5 = FDataContainer[i].FillColor;
				}
				if (FDataContainer[i].PenStyle != tPenStyle)
				{
					tPenStyle = FDataContainer[i].PenStyle;
					Justera.cv.Pen.Style = FDataContainer[i].PenStyle;
				}
				if (tColor5 != tColor)
				{
					tColor = tColor5;
					Justera.cv.Pen.Color = tColor5;
				}
				if (tColor5 != tColor2)
				{
					tColor2 = tColor5;
					Justera.cv.Brush.Color = tColor5;
				}
				int X12 = 0;
				int Y12 = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref X12, ref Y12);
				int X13 = X12;
				int Y13 = Y12;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref X13, ref Y13);
				R2M(FDataContainer[i].Layer, FDataContainer[i].x2, FDataContainer[i].y2, ref X12, ref Y12);
				int X14 = X12;
				int Y14 = Y12;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref X14, ref Y14);
				// X13 is made the smaller x and Y13 the larger y. X13/Y13 is then the bottom-left
				// corner and X14/Y14 the top-right, and the frame edges below rely on that order.
				if (X13 > X14)
				{
					global::GarveVan.Units.GarveVan.ExChange(ref X13, ref X14);
				}
				if (Y13 < Y14)
				{
					global::GarveVan.Units.GarveVan.ExChange(ref Y13, ref Y14);
				}
				if (X13 == X14 && Y13 == Y14)
				{
					Justera.cv.set_Pixels(X13 - RcLRim + Justera.PosX, Y13 - RcTRim + Justera.PosY, tColor5);
					break;
				}
				Justera.cv.Rectangle(X13 - RcLRim + Justera.PosX, Y13 - RcTRim + Justera.PosY, X14 - RcLRim + Justera.PosX, Y14 - RcTRim + Justera.PosY);
				// Lowered draws the left and top edges in the shadow colour and the right and
				// bottom edges in the highlight colour. Raised swaps the two colours. Embossed and
				// engraved draw two outlines one pixel apart in opposite colours.
				switch (FDataContainer[i].FrameStyle)
				{
				case TFrameStyle.fsLowered:
					Justera.cv.Pen.Color = FDataContainer[i].ShadowColor;
					Justera.cv.MoveTo(X13 - RcLRim + Justera.PosX, Y13 - RcTRim + Justera.PosY);
					Justera.cv.LineTo(X13 - RcLRim + Justera.PosX, Y14 - RcTRim + Justera.PosY);
					Justera.cv.LineTo(X14 - RcLRim + Justera.PosX, Y14 - RcTRim + Justera.PosY);
					Justera.cv.Pen.Color = FDataContainer[i].HiLightColor;
					// The pen colour was changed directly, so the cache is updated to keep the
					// next item's comparison correct.
					tColor = FDataContainer[i].HiLightColor;
					Justera.cv.LineTo(X14 - RcLRim + Justera.PosX, Y13 - RcTRim + Justera.PosY);
					Justera.cv.LineTo(X13 - RcLRim + Justera.PosX, Y13 - RcTRim + Justera.PosY);
					break;
				case TFrameStyle.fsRaised:
					Justera.cv.Pen.Color = FDataContainer[i].HiLightColor;
					Justera.cv.MoveTo(X13 - RcLRim + Justera.PosX, Y13 - RcTRim + Justera.PosY);
					Justera.cv.LineTo(X13 - RcLRim + Justera.PosX, Y14 - RcTRim + Justera.PosY);
					Justera.cv.LineTo(X14 - RcLRim + Justera.PosX, Y14 - RcTRim + Justera.PosY);
					Justera.cv.Pen.Color = FDataContainer[i].ShadowColor;
					tColor = FDataContainer[i].ShadowColor;
					Justera.cv.LineTo(X14 - RcLRim + Justera.PosX, Y13 - RcTRim + Justera.PosY);
					Justera.cv.LineTo(X13 - RcLRim + Justera.PosX, Y13 - RcTRim + Justera.PosY);
					break;
				case TFrameStyle.fsEmbossed:
					Justera.cv.Pen.Color = FDataContainer[i].ShadowColor;
					Justera.cv.MoveTo(X13 - RcLRim + Justera.PosX + 1, Y13 - RcTRim + Justera.PosY);
					Justera.cv.LineTo(X13 - RcLRim + Justera.PosX + 1, Y14 - RcTRim + Justera.PosY + 1);
					Justera.cv.LineTo(X14 - RcLRim + Justera.PosX, Y14 - RcTRim + Justera.PosY + 1);
					Justera.cv.LineTo(X14 - RcLRim + Justera.PosX, Y13 - RcTRim + Justera.PosY);
					Justera.cv.LineTo(X13 - RcLRim + Justera.PosX + 1, Y13 - RcTRim + Justera.PosY);
					Justera.cv.Pen.Color = FDataContainer[i].HiLightColor;
					tColor = FDataContainer[i].HiLightColor;
					Justera.cv.MoveTo(X13 - RcLRim + Justera.PosX, Y13 - RcTRim + Justera.PosY - 1);
					Justera.cv.LineTo(X13 - RcLRim + Justera.PosX, Y14 - RcTRim + Justera.PosY);
					Justera.cv.LineTo(X14 - RcLRim + Justera.PosX - 1, Y14 - RcTRim + Justera.PosY);
					Justera.cv.LineTo(X14 - RcLRim + Justera.PosX - 1, Y13 - RcTRim + Justera.PosY - 1);
					Justera.cv.LineTo(X13 - RcLRim + Justera.PosX, Y13 - RcTRim + Justera.PosY - 1);
					break;
				case TFrameStyle.fsEngraved:
					Justera.cv.Pen.Color = FDataContainer[i].HiLightColor;
					Justera.cv.MoveTo(X13 - RcLRim + Justera.PosX + 1, Y13 - RcTRim + Justera.PosY);
					Justera.cv.LineTo(X13 - RcLRim + Justera.PosX + 1, Y14 - RcTRim + Justera.PosY + 1);
					Justera.cv.LineTo(X14 - RcLRim + Justera.PosX, Y14 - RcTRim + Justera.PosY + 1);
					Justera.cv.LineTo(X14 - RcLRim + Justera.PosX, Y13 - RcTRim + Justera.PosY);
					Justera.cv.LineTo(X13 - RcLRim + Justera.PosX + 1, Y13 - RcTRim + Justera.PosY);
					Justera.cv.Pen.Color = FDataContainer[i].ShadowColor;
					tColor = FDataContainer[i].ShadowColor;
					Justera.cv.MoveTo(X13 - RcLRim + Justera.PosX, Y13 - RcTRim + Justera.PosY - 1);
					Justera.cv.LineTo(X13 - RcLRim + Justera.PosX, Y14 - RcTRim + Justera.PosY);
					Justera.cv.LineTo(X14 - RcLRim + Justera.PosX - 1, Y14 - RcTRim + Justera.PosY);
					Justera.cv.LineTo(X14 - RcLRim + Justera.PosX - 1, Y13 - RcTRim + Justera.PosY - 1);
					Justera.cv.LineTo(X13 - RcLRim + Justera.PosX, Y13 - RcTRim + Justera.PosY - 1);
					break;
				}
				break;
			}
			case TrcItem.tk3DBar:
			{
				cq(ref Justera, this);
				TColor tColor4;
				TColor tColor5;
				if (BlkWhite)
				{
					tColor4 = TColor.clBlack;
					tColor5 = TColor.clSilver;
				}
				else
				{
					tColor4 = tColor3;
					tColor5 = FDataContainer[i].FillColor;
				}
				if (tColor4 != tColor)
				{
					tColor = tColor4;
					Justera.cv.Pen.Color = tColor4;
				}
				if (tColor5 != tColor2)
				{
					tColor2 = tColor5;
					Justera.cv.Brush.Color = tColor5;
				}
				if (FDataContainer[i].PenStyle != tPenStyle)
				{
					tPenStyle = FDataContainer[i].PenStyle;
					Justera.cv.Pen.Style = FDataContainer[i].PenStyle;
				}
				int X15 = 0;
				int Y15 = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref X15, ref Y15);
				int X16 = X15;
				int Y16 = Y15;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref X16, ref Y16);
				R2M(FDataContainer[i].Layer, FDataContainer[i].x2, FDataContainer[i].y2, ref X15, ref Y15);
				int X17 = X15;
				int Y17 = Y15;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref X17, ref Y17);
				// The corners are sorted so that X16/Y16 is the top-left corner in pixels, with
				// the smaller y at the top.
				if (X16 > X17)
				{
					global::GarveVan.Units.GarveVan.ExChange(ref X16, ref X17);
				}
				if (Y16 > Y17)
				{
					global::GarveVan.Units.GarveVan.ExChange(ref Y16, ref Y17);
				}
				X16 = X16 - RcLRim + Justera.PosX;
				Y16 = Y16 - RcTRim + Justera.PosY;
				X17 = X17 - RcLRim + Justera.PosX;
				Y17 = Y17 - RcTRim + Justera.PosY;
				// These give the depth offset along SizeOrAngle degrees. The y offset is negated
				// because screen y grows downward. For example, Depth 10 at 45 degrees gives dx 7
				// and dy -7, which is up and to the right.
				int num2 = (int)Math.Round((double)FDataContainer[i].Depth * global::System.Math.Cos(FDataContainer[i].SizeOrAngle / 180.0 * Math.PI));
				int num3 = -(int)Math.Round((double)FDataContainer[i].Depth * global::System.Math.Sin(FDataContainer[i].SizeOrAngle / 180.0 * Math.PI));
				// Above 90 degrees the depth leans left, so the x edges are swapped and the side
				// face is attached to the left edge.
				if (FDataContainer[i].SizeOrAngle > 90)
				{
					global::GarveVan.Units.GarveVan.ExChange(ref X16, ref X17);
				}
				// The top face and then the side face are drawn first. The front rectangle comes
				// last, so it covers where they meet.
				Justera.cv.Polygon(new TPoint[4]
				{
					Types.Point(X16, Y16),
					Types.Point(X16 + num2, Y16 + num3),
					Types.Point(X17 + num2, Y16 + num3),
					Types.Point(X17, Y16)
				});
				Justera.cv.Polygon(new TPoint[4]
				{
					Types.Point(X17 + num2, Y16 + num3),
					Types.Point(X17, Y16),
					Types.Point(X17, Y17),
					Types.Point(X17 + num2, Y17 + num3)
				});
				if (X17 > X16)
				{
					X17++;
				}
				else
				{
					X16++;
				}
				if (Y17 > Y16)
				{
					Y17++;
				}
				else
				{
					Y16++;
				}
				Justera.cv.Rectangle(X16, Y16, X17, Y17);
				break;
			}
			case TrcItem.tkText:
			{
				cq(ref Justera, this);
				if (tColor3 != clSilver)
				{
					clSilver = tColor3;
					Justera.cv.Font.Color = tColor3;
				}
				Justera.cv.Font.Style = FTextFontStyle;
				// On the printer, the size is applied under the screen's pixels per inch, and then
				// the font is given the printer's vertical resolution. Index 90 is LOGPIXELSY.
				Justera.cv.Font.Size = FDataContainer[i].SizeOrAngle;
				if (object.Equals(Justera.cv, global::Borland.Vcl.Units.Printers.Printer().Canvas))
				{
					Justera.cv.Font.PixelsPerInch = global::Borland.Vcl.Units.Forms.Screen.PixelsPerInch;
					Justera.cv.Font.Size = FDataContainer[i].SizeOrAngle;
					Justera.cv.Font.PixelsPerInch = global::Borland.Vcl.Units.Windows.GetDeviceCaps(global::Borland.Vcl.Units.Printers.Printer().Handle, 90);
				}
				if (FTextBkColor != tColor2)
				{
					tColor2 = FTextBkColor;
					Justera.cv.Brush.Color = FTextBkColor;
				}
				if (FTextBkStyle == TTextBkg.tbClear)
				{
					Justera.cv.Brush.Style = TBrushStyle.bsClear;
				}
				else
				{
					Justera.cv.Brush.Style = TBrushStyle.bsSolid;
				}
				int X18 = 0;
				int Y18 = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref X18, ref Y18);
				int X19 = X18;
				int Y19 = Y18;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref X19, ref Y19);
				int num4 = Justera.cv.TextWidth(global::Borland.Delphi.Units.System.ShortStringToString(FDataContainer[i].Text));
				int num5 = Justera.cv.TextHeight(global::Borland.Delphi.Units.System.ShortStringToString(FDataContainer[i].Text));
				// This moves the text up by half its height so it is centred vertically on the
				// anchor. A 14-pixel-high string moves up 7.
				Y19 -= num5 / 2;
				// MarkOrAlign is read here as a horizontal alignment. Left alignment leaves X
				// unchanged.
				switch ((TAlignment)FDataContainer[i].MarkOrAlign)
				{
				case TAlignment.taRightJustify:
					X19 -= num4;
					break;
				case TAlignment.taCenter:
					X19 -= num4 / 2;
					break;
				}
				Justera.cv.TextOut(X19 - RcLRim + Justera.PosX, Y19 - RcTRim + Justera.PosY, global::Borland.Delphi.Units.System.ShortStringToString(FDataContainer[i].Text));
				break;
			}
			case TrcItem.tkMoveTo:
			{
				int X2 = 0;
				int Y2 = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref X2, ref Y2);
				int X3 = X2;
				int Y3 = Y2;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref X3, ref Y3);
				cq(ref Justera, this);
				Justera.LastMoveToX = X3 - RcLRim + Justera.PosX;
				Justera.LastMoveToY = Y3 - RcTRim + Justera.PosY;
				Justera.cv.MoveTo(X3 - RcLRim + Justera.PosX, Y3 - RcTRim + Justera.PosY);
				break;
			}
			case TrcItem.tkEllipse:
			{
				cq(ref Justera, this);
				TColor tColor4;
				TColor tColor5;
				if (BlkWhite)
				{
					tColor4 = TColor.clBlack;
					tColor5 = TColor.clSilver;
				}
				else
				{
					tColor4 = tColor3;
					tColor5 = FDataContainer[i].FillColor;
				}
				if (tColor4 != tColor)
				{
					tColor = tColor4;
					Justera.cv.Pen.Color = tColor4;
				}
				if (tColor5 != tColor2)
				{
					tColor2 = tColor5;
					Justera.cv.Brush.Color = tColor5;
				}
				if (FDataContainer[i].PenStyle != tPenStyle)
				{
					tPenStyle = FDataContainer[i].PenStyle;
					Justera.cv.Pen.Style = FDataContainer[i].PenStyle;
				}
				if (FDataContainer[i].Transp)
				{
					Justera.cv.Brush.Style = TBrushStyle.bsClear;
				}
				else
				{
					Justera.cv.Brush.Style = TBrushStyle.bsSolid;
					Justera.cv.Brush.Color = tColor5;
				}
				int X20 = 0;
				int Y20 = 0;
				// x2 and y2 are the radii in data units around the centre x, y. The corners are
				// found from (x - x2, y + y2) and (x + x2, y - y2), and the same one-pixel
				// widening as for rectangles is applied.
				R2M(FDataContainer[i].Layer, FDataContainer[i].x - FDataContainer[i].x2, FDataContainer[i].y + FDataContainer[i].y2, ref X20, ref Y20);
				int X21 = X20;
				int Y21 = Y20;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref X21, ref Y21);
				R2M(FDataContainer[i].Layer, FDataContainer[i].x + FDataContainer[i].x2, FDataContainer[i].y - FDataContainer[i].y2, ref X20, ref Y20);
				int X22 = X20;
				int Y22 = Y20;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref X22, ref Y22);
				if (X21 == X22 && Y21 == Y22)
				{
					Justera.cv.set_Pixels(X21 - RcLRim + Justera.PosX, Y21 - RcTRim + Justera.PosY, tColor4);
					break;
				}
				if (X22 > X21)
				{
					X22++;
				}
				else
				{
					X21++;
				}
				if (Y22 > Y21)
				{
					Y22++;
				}
				else
				{
					Y21++;
				}
				Justera.cv.Ellipse(X21 - RcLRim + Justera.PosX, Y21 - RcTRim + Justera.PosY, X22 - RcLRim + Justera.PosX, Y22 - RcTRim + Justera.PosY);
				break;
			}
			case TrcItem.tkMoveRelPix:
			{
				// Relative-pixel items move from the canvas pen position, which is already in
				// device pixels. For that reason the rim and PosX/PosY offsets are not applied.
				// The result depends on where the previous item left the pen.
				cq(ref Justera, this);
				TPoint penPos = Justera.cv.PenPos;
				int X4 = (int)((long)penPos.X + (long)Math.Round(FDataContainer[i].x));
				penPos = Justera.cv.PenPos;
				int Y4 = (int)((long)penPos.Y + (long)Math.Round(FDataContainer[i].y));
				Justera.LastMoveToX = X4;
				Justera.LastMoveToY = Y4;
				Justera.cv.MoveTo(X4, Y4);
				break;
			}
			case TrcItem.tkLineRelPix:
			{
				cq(ref Justera, this);
				TPoint penPos = Justera.cv.PenPos;
				int X5 = (int)((long)penPos.X + (long)Math.Round(FDataContainer[i].x));
				penPos = Justera.cv.PenPos;
				int Y5 = (int)((long)penPos.Y + (long)Math.Round(FDataContainer[i].y));
				// The cache is overwritten without comparison because the canvas is set to these
				// same values right after.
				tColor = tColor3;
				Justera.cv.Pen.Color = tColor3;
				tPenStyle = FDataContainer[i].PenStyle;
				Justera.cv.Pen.Style = FDataContainer[i].PenStyle;
				tColor2 = FDataContainer[i].FillColor;
				Justera.cv.Brush.Color = FDataContainer[i].FillColor;
				// LineTo leaves out its end pixel, so that pixel is set explicitly to close the
				// line.
				Justera.cv.LineTo(X5, Y5);
				Justera.cv.set_Pixels(X5, Y5, tColor3);
				break;
			}
			case TrcItem.tkRectRelPix:
			{
				cq(ref Justera, this);
				TColor tColor4;
				TColor tColor5;
				if (BlkWhite)
				{
					tColor4 = TColor.clBlack;
					tColor5 = TColor.clSilver;
				}
				else
				{
					tColor4 = tColor3;
					tColor5 = FDataContainer[i].FillColor;
				}
				if (tColor4 != tColor)
				{
					tColor = tColor4;
					Justera.cv.Pen.Color = tColor4;
				}
				if (tColor5 != tColor2)
				{
					tColor2 = tColor5;
					Justera.cv.Brush.Color = tColor5;
				}
				if (FDataContainer[i].PenStyle != tPenStyle)
				{
					tPenStyle = FDataContainer[i].PenStyle;
					Justera.cv.Pen.Style = FDataContainer[i].PenStyle;
				}
				if (FDataContainer[i].Transp)
				{
					Justera.cv.Brush.Style = TBrushStyle.bsClear;
				}
				else
				{
					Justera.cv.Brush.Style = TBrushStyle.bsSolid;
					Justera.cv.Brush.Color = tColor5;
				}
				int X23 = 0;
				int Y23 = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref X23, ref Y23);
				// x2 and y2 are half the width and half the height in pixels around the mapped
				// centre, rather than a second data point.
				int X24 = (int)((long)X23 + (long)Math.Round(FDataContainer[i].x2));
				int Y24 = (int)((long)Y23 + (long)Math.Round(FDataContainer[i].y2));
				int X25 = (int)((long)X23 - (long)Math.Round(FDataContainer[i].x2));
				int Y25 = (int)((long)Y23 - (long)Math.Round(FDataContainer[i].y2));
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref X25, ref Y25);
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref X24, ref Y24);
				if (X25 == X24 && Y25 == Y24)
				{
					Justera.cv.set_Pixels(X25 - RcLRim + Justera.PosX, Y25 - RcTRim + Justera.PosY, tColor4);
					break;
				}
				if (X24 > X25)
				{
					X24++;
				}
				else
				{
					X25++;
				}
				if (Y24 > Y25)
				{
					Y24++;
				}
				else
				{
					Y25++;
				}
				Justera.cv.Rectangle(X25 - RcLRim + Justera.PosX, Y25 - RcTRim + Justera.PosY, X24 - RcLRim + Justera.PosX, Y24 - RcTRim + Justera.PosY);
				break;
			}
			case TrcItem.tkMarkAt:
			{
				cq(ref Justera, this);
				if (tColor3 != tColor)
				{
					tColor = tColor3;
					Justera.cv.Pen.Color = tColor3;
				}
				if (FDataContainer[i].PenStyle != tPenStyle)
				{
					tPenStyle = FDataContainer[i].PenStyle;
					Justera.cv.Pen.Style = FDataContainer[i].PenStyle;
				}
				int X28 = 0;
				int Y28 = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref X28, ref Y28);
				int X29 = X28;
				int Y29 = Y28;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref X29, ref Y29);
				// Font scaling for the printer applies only to marks whose number is above 51.
				// Other marks are drawn without touching the font.
				if (Justera.cv.Equals(global::Borland.Vcl.Units.Printers.Printer().Canvas) && FDataContainer[i].MarkOrAlign > 51)
				{
					Justera.cv.Font.PixelsPerInch = global::Borland.Vcl.Units.Forms.Screen.PixelsPerInch;
					Justera.cv.Font.Size = FDataContainer[i].SizeOrAngle;
					Justera.cv.Font.PixelsPerInch = global::Borland.Vcl.Units.Windows.GetDeviceCaps(global::Borland.Vcl.Units.Printers.Printer().Handle, 90);
				}
				global::BelsaRel.Units.BelsaRel.DrawMarkOnCanvas(Justera.cv, FDataContainer[i].MarkOrAlign, X29 - RcLRim + Justera.PosX, Y29 - RcTRim + Justera.PosY);
				break;
			}
			case TrcItem.tkArrow:
			{
				cq(ref Justera, this);
				TColor tColor4;
				TColor tColor5;
				if (BlkWhite)
				{
					tColor4 = TColor.clBlack;
					tColor5 = TColor.clSilver;
				}
				else
				{
					tColor4 = tColor3;
					tColor5 = FDataContainer[i].FillColor;
				}
				if (tColor4 != tColor)
				{
					tColor = tColor4;
					Justera.cv.Pen.Color = tColor4;
				}
				if (tColor5 != tColor2)
				{
					tColor2 = tColor5;
					Justera.cv.Brush.Color = tColor5;
				}
				if (FDataContainer[i].PenStyle != tPenStyle)
				{
					tPenStyle = FDataContainer[i].PenStyle;
					Justera.cv.Pen.Style = FDataContainer[i].PenStyle;
				}
				if (FDataContainer[i].Transp)
				{
					Justera.cv.Brush.Style = TBrushStyle.bsClear;
				}
				else
				{
					Justera.cv.Brush.Style = TBrushStyle.bsSolid;
				}
				int X30 = 0;
				int Y30 = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref X30, ref Y30);
				int X31 = X30;
				int Y31 = Y30;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref X31, ref Y31);
				R2M(FDataContainer[i].Layer, FDataContainer[i].x2, FDataContainer[i].y2, ref X30, ref Y30);
				int X32 = X30;
				int Y32 = Y30;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref X32, ref Y32);
				if (X31 == X32 && Y31 == Y32)
				{
					Justera.cv.set_Pixels(X31 - RcLRim + Justera.PosX, Y31 - RcTRim + Justera.PosY, tColor4);
					break;
				}
				Justera.cv.MoveTo(X31 - RcLRim + Justera.PosX, Y31 - RcTRim + Justera.PosY);
				Justera.cv.LineTo(X32 - RcLRim + Justera.PosX, Y32 - RcTRim + Justera.PosY);
				// No arrow head is drawn when SizeOrAngle is zero or negative. Otherwise
				// SizeOrAngle is the length of the head's wings in pixels.
				if (FDataContainer[i].SizeOrAngle > 0)
				{
					double num6;
					// num6 is the direction angle of the shaft, fitted to the sin/cos form used
					// for the wings. A vertical shaft gets pi or 2*pi directly so the division by
					// zero in the arctangent is avoided.
					if (X31 == X32)
					{
						num6 = ((!(Y32 - Y31 > 0)) ? (2.0 * Math.PI) : Math.PI);
					}
					else if (X32 - X31 < 0)
					{
						num6 = 1.5 * Math.PI + global::System.Math.Atan((double)(Y32 - Y31) / (double)(X32 - X31));
					}
					else
					{
						num6 = Math.PI / 2.0 + global::System.Math.Atan((double)(Y32 - Y31) / (double)(X32 - X31));
					}
					// The two wings sit 20 degrees to each side of the shaft direction. A
					// transparent arrow gets two open strokes, and the pen returns to the tip
					// between them. Otherwise the head is a filled triangle.
					if (FDataContainer[i].Transp)
					{
						Justera.cv.LineTo((int)((long)X32 - RcLRim + Justera.PosX - (long)Math.Round((double)FDataContainer[i].SizeOrAngle * global::System.Math.Sin(num6 + 20.0 / 180.0 * Math.PI))), (int)((long)Y32 - RcTRim + Justera.PosY + (long)Math.Round((double)FDataContainer[i].SizeOrAngle * global::System.Math.Cos(num6 + 20.0 / 180.0 * Math.PI))));
						Justera.cv.MoveTo(X32 - RcLRim + Justera.PosX, Y32 - RcTRim + Justera.PosY);
						Justera.cv.LineTo((int)((long)X32 - RcLRim + Justera.PosX - (long)Math.Round((double)FDataContainer[i].SizeOrAngle * global::System.Math.Sin(num6 - 20.0 / 180.0 * Math.PI))), (int)((long)Y32 - RcTRim + Justera.PosY + (long)Math.Round((double)FDataContainer[i].SizeOrAngle * global::System.Math.Cos(num6 - 20.0 / 180.0 * Math.PI))));
					}
					else
					{
						Justera.cv.Polygon(new TPoint[3]
						{
							Types.Point(X32 - RcLRim + Justera.PosX, Y32 - RcTRim + Justera.PosY),
							Types.Point((int)((long)X32 - RcLRim + Justera.PosX - (long)Math.Round((double)FDataContainer[i].SizeOrAngle * global::System.Math.Sin(num6 + 20.0 / 180.0 * Math.PI))), (int)((long)Y32 - RcTRim + Justera.PosY + (long)Math.Round((double)FDataContainer[i].SizeOrAngle * global::System.Math.Cos(num6 + 20.0 / 180.0 * Math.PI)))),
							Types.Point((int)((long)X32 - RcLRim + Justera.PosX - (long)Math.Round((double)FDataContainer[i].SizeOrAngle * global::System.Math.Sin(num6 - 20.0 / 180.0 * Math.PI))), (int)((long)Y32 - RcTRim + Justera.PosY + (long)Math.Round((double)FDataContainer[i].SizeOrAngle * global::System.Math.Cos(num6 - 20.0 / 180.0 * Math.PI))))
						});
					}
				}
				break;
			}
			case TrcItem.tkTextOfs:
			{
				cq(ref Justera, this);
				if (tColor3 != clSilver)
				{
					clSilver = tColor3;
					Justera.cv.Font.Color = tColor3;
				}
				Justera.cv.Font.Style = FTextFontStyle;
				Justera.cv.Font.Size = FDataContainer[i].SizeOrAngle;
				if (object.Equals(Justera.cv, global::Borland.Vcl.Units.Printers.Printer().Canvas))
				{
					Justera.cv.Font.PixelsPerInch = global::Borland.Vcl.Units.Forms.Screen.PixelsPerInch;
					Justera.cv.Font.Size = FDataContainer[i].SizeOrAngle;
					Justera.cv.Font.PixelsPerInch = global::Borland.Vcl.Units.Windows.GetDeviceCaps(global::Borland.Vcl.Units.Printers.Printer().Handle, 90);
				}
				if (FTextBkColor != tColor2)
				{
					tColor2 = FTextBkColor;
					Justera.cv.Brush.Color = FTextBkColor;
				}
				if (FTextBkStyle == TTextBkg.tbClear)
				{
					Justera.cv.Brush.Style = TBrushStyle.bsClear;
				}
				else
				{
					Justera.cv.Brush.Style = TBrushStyle.bsSolid;
				}
				int X33 = 0;
				int Y33 = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref X33, ref Y33);
				// For offset text, x2 and y2 are a pixel offset from the mapped anchor, added
				// before alignment.
				int X34 = (int)((long)X33 + (long)Math.Round(FDataContainer[i].x2));
				int Y34 = (int)((long)Y33 + (long)Math.Round(FDataContainer[i].y2));
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref X34, ref Y34);
				int num7 = Justera.cv.TextWidth(global::Borland.Delphi.Units.System.ShortStringToString(FDataContainer[i].Text));
				int num8 = Justera.cv.TextHeight(global::Borland.Delphi.Units.System.ShortStringToString(FDataContainer[i].Text));
				Y34 -= num8 / 2;
				switch ((TAlignment)FDataContainer[i].MarkOrAlign)
				{
				case TAlignment.taRightJustify:
					X34 -= num7;
					break;
				case TAlignment.taCenter:
					X34 -= num7 / 2;
					break;
				}
				Justera.cv.TextOut(X34 - RcLRim + Justera.PosX, Y34 - RcTRim + Justera.PosY, global::Borland.Delphi.Units.System.ShortStringToString(FDataContainer[i].Text));
				break;
			}
			}
		}
		cq(ref Justera, this);
		Justera.cv.Pen.Width = 1;
		// The 30 labels are drawn from last to first, so label 1 is drawn last and appears on top.
		for (int k = 30; k >= 1; k += -1)
		{
			// A label is skipped when its mode is off, its one-based layer is hidden, or it is not
			// visible.
			if (FTextLabels[k - 1].Mode == TTxtLblMode.lblOff || !FLayerVisib[FTextLabels[k - 1].Layer - 1] || !FTextLabels[k - 1].Visible)
			{
				continue;
			}
			int X35 = 0;
			int Y35 = 0;
			switch (FTextLabels[k - 1].AttachToData)
			{
			// Absolute labels take both coordinates from PosX/PosY. The relative modes map one or
			// both of them through R2M.
			case TTxtLblAttachMode.atmAbsolute:
				X35 = (int)((long)Justera.PosX + (long)Math.Round(FTextLabels[k - 1].PosX));
				Y35 = (int)((long)Justera.PosY + (long)Math.Round(FTextLabels[k - 1].PosY));
				break;
			case TTxtLblAttachMode.atmXRelative:
				R2M(FTextLabels[k - 1].Layer, FTextLabels[k - 1].PosX, FTextLabels[k - 1].PosY, ref X35, ref Y35);
				X35 = X35 + Justera.PosX;
				Y35 = (int)((long)Justera.PosY + (long)Math.Round(FTextLabels[k - 1].PosY));
				break;
			case TTxtLblAttachMode.atmYRelative:
				R2M(FTextLabels[k - 1].Layer, FTextLabels[k - 1].PosX, FTextLabels[k - 1].PosY, ref X35, ref Y35);
				Y35 = Y35 + Justera.PosY;
				X35 = (int)((long)Justera.PosX + (long)Math.Round(FTextLabels[k - 1].PosX));
				break;
			case TTxtLblAttachMode.atmRelative:
				R2M(FTextLabels[k - 1].Layer, FTextLabels[k - 1].PosX, FTextLabels[k - 1].PosY, ref X35, ref Y35);
				X35 = X35 + Justera.PosX;
				Y35 = Y35 + Justera.PosY;
				break;
			}
			Justera.cv.Font = FTextLabels[k - 1].Font;
			if (object.Equals(Justera.cv, global::Borland.Vcl.Units.Printers.Printer().Canvas))
			{
				Justera.cv.Font.PixelsPerInch = global::Borland.Vcl.Units.Forms.Screen.PixelsPerInch;
				Justera.cv.Font.Size = FTextLabels[k - 1].Font.Size;
				Justera.cv.Font.PixelsPerInch = global::Borland.Vcl.Units.Windows.GetDeviceCaps(global::Borland.Vcl.Units.Printers.Printer().Handle, 90);
			}
			Justera.cv.Pen.Color = FTextLabels[k - 1].ColorBorder;
			Justera.cv.Pen.Style = TPenStyle.psSolid;
			Justera.cv.Brush.Color = FTextLabels[k - 1].ColorBkg;
			if (FTextLabels[k - 1].Transparent)
			{
				Justera.cv.Brush.Style = TBrushStyle.bsClear;
			}
			else
			{
				Justera.cv.Brush.Style = TBrushStyle.bsSolid;
			}
			// num9 counts the lines in the caption, which is split at '\n'. num2 keeps the widest
			// line in pixels, and num10 is where the current line starts.
			int num9 = 1;
			int num10 = 0;
			int num2 = 0;
			int length = FTextLabels[k - 1].Caption == null ? 0 : FTextLabels[k - 1].Caption.Length;
			for (int value = 1; value <= length; value = checked(value + 1))
			{
				if (FTextLabels[k - 1].Caption[value - 1] == '\n')
				{
					num9++;
					int num11 = Justera.cv.TextWidth(global::Borland.Delphi.Units.System.Copy(FTextLabels[k - 1].Caption, num10, value - num10));
					num10 = value;
					if (num11 > num2)
					{
						num2 = num11;
					}
				}
			}
			int num12 = Justera.cv.TextWidth(global::Borland.Delphi.Units.System.Copy(FTextLabels[k - 1].Caption, num10, length - num10));
			if (num12 > num2)
			{
				num2 = num12;
			}
			// If every line measured zero width, the whole caption is measured instead.
			if (num2 == 0)
			{
				num2 = Justera.cv.TextWidth(FTextLabels[k - 1].Caption);
			}
			// The box spans from Y35 - num13 * num9 at the top to Y35 at the bottom, so the label's
			// point is the bottom of the block. Top alignment (the point at the top of the block)
			// moves it down by the full block height and centre alignment by half. For example, 3
			// lines of 12 pixels with centre alignment move it down by 18.
			int num13 = Justera.cv.TextHeight(FTextLabels[k - 1].Caption);
			switch (FTextLabels[k - 1].VerticalAlignment)
			{
			case TVerticalAlignment.vaTop:
				Y35 += num13 * num9;
				break;
			case TVerticalAlignment.vaCenter:
				Y35 += num13 * num9 / 2;
				break;
			}
			switch (FTextLabels[k - 1].Alignment)
			{
			case TAlignment.taRightJustify:
				X35 -= num2;
				break;
			case TAlignment.taCenter:
				X35 -= num2 / 2;
				break;
			}
			if (!FTextLabels[k - 1].Visible)
			{
				continue;
			}
			// Every box adds 4 pixels on the left and right and 2 pixels on the top and bottom
			// around the text block. Label and block modes paint the border in the background
			// colour, so only a fill shows.
			switch (FTextLabels[k - 1].Mode)
			{
			case TTxtLblMode.lblLabel:
				if (!FTextLabels[k - 1].Transparent)
				{
					Justera.cv.Pen.Color = FTextLabels[k - 1].ColorBkg;
					Justera.cv.Rectangle(X35 - 4 - RcLRim, Y35 - num13 * num9 - 2 - RcTRim, X35 + 4 + num2 - RcLRim, Y35 + 2 - RcTRim);
				}
				break;
			case TTxtLblMode.lblFrame:
				Justera.cv.Rectangle(X35 - 4 - RcLRim, Y35 - num13 * num9 - 2 - RcTRim, X35 + 4 + num2 - RcLRim, Y35 + 2 - RcTRim);
				break;
			case TTxtLblMode.lblBlock:
				if (!FTextLabels[k - 1].Transparent)
				{
					Justera.cv.Pen.Color = FTextLabels[k - 1].ColorBkg;
					Justera.cv.Rectangle(X35 - 4 - RcLRim, Y35 - num13 * num9 - 2 - RcTRim, X35 + 4 + num2 - RcLRim, Y35 + 2 - RcTRim);
				}
				Justera.cv.Pen.Color = FTextLabels[k - 1].ColorBorder;
				Justera.cv.MoveTo(X35 - RcLRim, Y35 - RcTRim);
				// Block mode underlines the text block in the border colour.
				Justera.cv.LineTo(X35 + num2 - RcLRim, Y35 - RcTRim);
				break;
			case TTxtLblMode.lbl3D:
				Justera.cv.Pen.Color = FTextLabels[k - 1].ColorShadow;
				Justera.cv.Brush.Color = FTextLabels[k - 1].ColorShadow;
				// The shadow rectangle is drawn first, offset by ShadowDx/ShadowDy, so that the
				// framed box drawn after it covers all but the offset edge.
				Justera.cv.Rectangle(X35 - 4 - RcLRim + FTextLabels[k - 1].ShadowDx, Y35 - num13 * num9 - 2 - RcTRim + FTextLabels[k - 1].ShadowDy, X35 + 4 + num2 - RcLRim + FTextLabels[k - 1].ShadowDx, Y35 + 2 - RcTRim + FTextLabels[k - 1].ShadowDy);
				Justera.cv.Pen.Color = FTextLabels[k - 1].ColorBorder;
				Justera.cv.Brush.Color = FTextLabels[k - 1].ColorBkg;
				Justera.cv.Rectangle(X35 - 4 - RcLRim, Y35 - num13 * num9 - 2 - RcTRim, X35 + 4 + num2 - RcLRim, Y35 + 2 - RcTRim);
				break;
			}
			// A single-line caption is drawn whole at the top of its block.
			if (num9 == 1)
			{
				Justera.cv.TextOut(X35 - RcLRim, Y35 - num13 - RcTRim, FTextLabels[k - 1].Caption);
				continue;
			}
			// num14 marks the '\n' that ends the previous line, and value2 counts lines already
			// drawn. Each line is placed num13 pixels below the one before it.
			int num14 = 0;
			int value2 = 0;
			length = FTextLabels[k - 1].Caption == null ? 0 : FTextLabels[k - 1].Caption.Length;
			for (int value = 1; value <= length; value = checked(value + 1))
			{
				if (FTextLabels[k - 1].Caption[value - 1] == '\n')
				{
					int num11 = Justera.cv.TextWidth(global::Borland.Delphi.Units.System.Copy(FTextLabels[k - 1].Caption, num14 + 1, value - num14 - 1));
					// Each line is aligned within the widest line's width num2. For example, with
					// right alignment a 40-pixel line in a 100-pixel block is shifted 60 pixels.
					switch (FTextLabels[k - 1].Alignment)
					{
					case TAlignment.taLeftJustify:
						num11 = 0;
						break;
					case TAlignment.taRightJustify:
						num11 = num2 - num11;
						break;
					case TAlignment.taCenter:
						num11 = (num2 - num11) / 2;
						break;
					}
					Justera.cv.TextOut(X35 - RcLRim + num11, Y35 - num13 * num9 - RcTRim + value2 * num13, global::Borland.Delphi.Units.System.Copy(FTextLabels[k - 1].Caption, num14 + 1, value - num14 - 1));
					num14 = value;
					value2++;
				}
			}
			// The text after the last '\n' is the bottom line, so it is drawn one line height
			// above Y35.
			int num15 = Justera.cv.TextWidth(global::Borland.Delphi.Units.System.Copy(FTextLabels[k - 1].Caption, num14 + 1, length - num14));
			switch (FTextLabels[k - 1].Alignment)
			{
			case TAlignment.taLeftJustify:
				num15 = 0;
				break;
			case TAlignment.taRightJustify:
				num15 = num2 - num15;
				break;
			case TAlignment.taCenter:
				num15 = (num2 - num15) / 2;
				break;
			}
			Justera.cv.TextOut(X35 - RcLRim + num15, Y35 - num13 - RcTRim, global::Borland.Delphi.Units.System.Copy(FTextLabels[k - 1].Caption, num14 + 1, length - num14));
		}
		if (FOnDataRendered != null)
		{
			// This is raised after all items and labels are drawn, with the same rim offsets as
			// the before-render event, so a handler can draw over the data but not over the frame.
			FOnDataRendered(this, ref Justera.cv, RcTRim - Justera.PosY, RcLRim - Justera.PosX);
		}
		// The chart area outline is drawn last so nothing covers it. Its size is the control's
		// size less the rims and F3DRim.
		Justera.cv.Pen.Color = FChartFrameCol;
		Justera.cv.Pen.Style = TPenStyle.psSolid;
		Justera.cv.MoveTo(Justera.PosX, Justera.PosY);
		Justera.cv.LineTo(Width - RcLRim - RcRRim - F3DRim + Justera.PosX, Justera.PosY);
		Justera.cv.LineTo(Width - RcLRim - RcRRim - F3DRim + Justera.PosX, Height - RcTRim - RcBRim - F3DRim + Justera.PosY);
		Justera.cv.LineTo(Justera.PosX, Height - RcTRim - RcBRim - F3DRim + Justera.PosY);
		Justera.cv.LineTo(Justera.PosX, Justera.PosY);
	}
}
