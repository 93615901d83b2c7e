/*
 * Draws the chart's stored items and its text labels onto a canvas, shifted by a given offset.
 * ConstructDataBmp runs the before-render handler and, on a full redraw, the grid. It then walks
 * FDataContainer from FirstItem, turns each visible item's coordinates into canvas pixels through
 * R2M and the rims, and draws the item according to its kind. Pen, brush and font values are
 * cached in locals so the canvas is written only on change. tkLineto points are queued with
 * AddPolylinePoint and drawn by FlushPolyline, which each other item kind calls before it draws
 * and which runs once more after the loop. Text labels come next, then the after-render handler,
 * and last the frame around the plot area.
 */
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
	/// Chart pixel (RcLRim, RcTRim) lands at canvas point (PosX, PosY), and every other pixel is
	/// shifted the same way. FirstItem 0 redraws everything, including the grid. A larger FirstItem
	/// draws only the items from that index on, continuing the line position left by earlier items.
	/// BlkWhite forces item colours to black and shape fills to silver.
	/// </summary>
	protected internal virtual void ConstructDataBmp(TCanvas cv, int PosX, int PosY, bool BlkWhite, int FirstItem)
	{
		// st carries the canvas, the offset, a 200-point polyline buffer and the last move-to
		// point, and is shared by ref with FlushPolyline and AddPolylinePoint.
		TRenderState st = default(TRenderState);
		st.PosY = PosY;
		st.PosX = PosX;
		st.cv = cv;
		st.Poly = new TPoint[200];
		// The colours are saved so that changes the before-render handler makes to them are
		// undone. st.cv is passed by ref, so the handler may replace the canvas, and the saved
		// colours are then written onto the new one.
		TColor savedBrushColor = st.cv.Brush.Color;
		TColor savedPenColor = st.cv.Pen.Color;
		if (FOnBefRenderData != null)
		{
			// The handler gets the offsets that turn canvas pixels back into chart pixels, the
			// vertical one first: chart = canvas + (RcTRim - PosY).
			FOnBefRenderData(this, ref st.cv, RcTRim - st.PosY, RcLRim - st.PosX);
		}
		st.cv.Brush.Color = savedBrushColor;
		st.cv.Pen.Color = savedPenColor;
		// Only a full redraw draws the grid; an incremental pass leaves what is already on the
		// canvas.
		if (RcGridStyle != 0 && FirstItem == 0)
		{
			DrawGrid(this, ref st);
		}
		// curPenWidth, curPenColor, curPenStyle and curBrushColor hold the pen width, pen colour,
		// pen style and brush colour last written to the canvas. Each item writes to the canvas only when its value
		// differs from these. Any direct write to the canvas must update the matching variable as
		// well, or a later item will skip a change it needs.
		int curPenWidth = RcLineWid;
		st.cv.Pen.Width = curPenWidth;
		// The pen starts at the plot origin, so a LineTo with no earlier MoveTo begins there.
		st.LastMoveToX = 0 + st.PosX;
		st.LastMoveToY = 0 + st.PosY;
		st.cv.MoveTo(0 + st.PosX, 0 + st.PosY);
		TColor curPenColor = RcChartCol;
		st.cv.Pen.Color = curPenColor;
		TPenStyle curPenStyle = TPenStyle.psSolid;
		st.cv.Pen.Style = curPenStyle;
		TColor curBrushColor = RcChartCol;
		st.cv.Brush.Color = curBrushColor;
		// The font colour last written to the canvas. It is compared only by the two text item
		// kinds.
		TColor curFontColor = RcChartCol;
		// Zero flags anchor TextOut at the top-left of the text, which the vertical centring of
		// the text items relies on.
		global::Borland.Vcl.Units.Windows.SetTextAlign(st.cv.Handle, 0u);
		// A redraw of the new items only (ShowGrafNewOnly) goes on from where the items before
		// left the line: the point of the last MoveTo or DrawTo up to FirstItem.
		for (int k = Math.Min(FirstItem, FNumChartItems - 1); FirstItem > 0 && k >= 0; k--)
		{
			// The scan starts at FirstItem itself and walks backward, so the nearest MoveTo or
			// LineTo wins. If none is found, the pen stays at (PosX, PosY).
			if (FDataContainer[k].ItemKind != TrcItem.tkMoveTo && FDataContainer[k].ItemKind != TrcItem.tkLineto) continue;
			int X0 = 0, Y0 = 0;
			// R2M converts the item's x/y for its layer into pixels, and the result passes through
			// LimitToINteger. It is then shifted by the rim and offset: with RcLRim 40 and PosX 0,
			// pixel 140 lands at canvas x 100. Every item kind below uses the same mapping.
			R2M(FDataContainer[k].Layer, FDataContainer[k].x, FDataContainer[k].y, ref X0, ref Y0);
			global::EvsaDex.Units.EvsaDex.LimitToINteger(ref X0, ref Y0);
			st.LastMoveToX = X0 - RcLRim + st.PosX;
			st.LastMoveToY = Y0 - RcTRim + st.PosY;
			st.cv.MoveTo(st.LastMoveToX, st.LastMoveToY);
			break;
		}
		for (int i = FirstItem; i <= FNumChartItems - 1; i++)
		{
			// Layers are numbered from 1, so layer 1 reads FLayerVisib[0]. A hidden item is
			// skipped whole, MoveTo included, so a following LineTo joins the point that came
			// before it.
			if (!FItClassVisib[(int)FDataContainer[i].ItemClass] || !FLayerVisib[FDataContainer[i].Layer - 1])
			{
				continue;
			}
			TColor itemColor;
			// In black-and-white mode each item's colour becomes black; the shape kinds below also
			// swap their fill for silver.
			if (BlkWhite)
			{
				itemColor = TColor.clBlack;
			}
			else
			{
				itemColor = FDataContainer[i].Color;
			}
			// FlushPolyline runs before the pen width changes, so the width change takes effect from
			// this item onward.
			if (FDataContainer[i].LWid != curPenWidth)
			{
				FlushPolyline(ref st, this);
				curPenWidth = FDataContainer[i].LWid;
				st.cv.Pen.Width = FDataContainer[i].LWid;
			}
			switch (FDataContainer[i].ItemKind)
			{
			// Draws a single segment from (x, y) to (x2, y2) with the item's colour and pen style.
			// Any queued polyline is drawn first, with the old pen.
			case TrcItem.tkLine:
			{
				FlushPolyline(ref st, this);
				if (itemColor != curPenColor)
				{
					curPenColor = itemColor;
					st.cv.Pen.Color = itemColor;
				}
				if (FDataContainer[i].PenStyle != curPenStyle)
				{
					curPenStyle = FDataContainer[i].PenStyle;
					st.cv.Pen.Style = FDataContainer[i].PenStyle;
				}
				if (FDataContainer[i].FillColor != curBrushColor)
				{
					curBrushColor = FDataContainer[i].FillColor;
					st.cv.Brush.Color = FDataContainer[i].FillColor;
				}
				int mx = 0;
				int my = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref mx, ref my);
				int x1 = mx;
				int y1 = my;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref x1, ref y1);
				// mx and my are reused for the second end point; the first one was already copied
				// to x1/y1.
				R2M(FDataContainer[i].Layer, FDataContainer[i].x2, FDataContainer[i].y2, ref mx, ref my);
				int x2 = mx;
				int y2 = my;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref x2, ref y2);
				// LineTo leaves out its end point, so a segment whose two ends map to one pixel
				// would draw nothing. That pixel is set directly instead.
				if (x1 == x2 && y1 == y2)
				{
					st.cv.set_Pixels(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY, itemColor);
				}
				else
				{
					st.cv.MoveTo(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY);
					st.cv.LineTo(x2 - RcLRim + st.PosX, y2 - RcTRim + st.PosY);
				}
				break;
			}
			// A LineTo is not drawn at once but queued. A change of colour, style or fill flushes
			// the queue first, so the queued points keep the old pen; all three values are then
			// written together.
			case TrcItem.tkLineto:
			{
				int mx = 0;
				int my = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref mx, ref my);
				int x1 = mx;
				int y1 = my;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref x1, ref y1);
				if (itemColor != curPenColor || FDataContainer[i].PenStyle != curPenStyle || FDataContainer[i].FillColor != curBrushColor)
				{
					FlushPolyline(ref st, this);
					curPenColor = itemColor;
					st.cv.Pen.Color = itemColor;
					curPenStyle = FDataContainer[i].PenStyle;
					st.cv.Pen.Style = FDataContainer[i].PenStyle;
					curBrushColor = FDataContainer[i].FillColor;
					st.cv.Brush.Color = FDataContainer[i].FillColor;
				}
				// The point is queued in canvas pixels, after the rim and offset shift.
				AddPolylinePoint(ref st, this, x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY);
				break;
			}
			// Draws a rectangle between the corners (x, y) and (x2, y2), outlined with the item's
			// colour and filled unless Transp is set.
			case TrcItem.tkRect:
			{
				FlushPolyline(ref st, this);
				TColor penColor;
				TColor fillColor;
				if (BlkWhite)
				{
					penColor = TColor.clBlack;
					fillColor = TColor.clSilver;
				}
				else
				{
					penColor = itemColor;
					fillColor = FDataContainer[i].FillColor;
				}
				if (penColor != curPenColor)
				{
					curPenColor = penColor;
					st.cv.Pen.Color = penColor;
				}
				if (fillColor != curBrushColor)
				{
					curBrushColor = fillColor;
					st.cv.Brush.Color = fillColor;
				}
				if (FDataContainer[i].PenStyle != curPenStyle)
				{
					curPenStyle = FDataContainer[i].PenStyle;
					st.cv.Pen.Style = FDataContainer[i].PenStyle;
				}
				// A clear brush draws only the outline. The brush style is not cached and is
				// written on every rectangle.
				if (FDataContainer[i].Transp)
				{
					st.cv.Brush.Style = TBrushStyle.bsClear;
				}
				else
				{
					st.cv.Brush.Style = TBrushStyle.bsSolid;
					st.cv.Brush.Color = fillColor;
				}
				int mx = 0;
				int my = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref mx, ref my);
				int x1 = mx;
				int y1 = my;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref x1, ref y1);
				R2M(FDataContainer[i].Layer, FDataContainer[i].x2, FDataContainer[i].y2, ref mx, ref my);
				int x2 = mx;
				int y2 = my;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref x2, ref y2);
				if (x1 == x2 && y1 == y2)
				{
					st.cv.set_Pixels(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY, penColor);
				}
				else
				{
					// Rectangle leaves out its right and bottom edges, so the larger coordinate is
					// raised by one to take in both corner pixels. For example, x1 10 and x2 20
					// become Rectangle(10, ..., 21, ...), which covers pixels 10 through 20.
					if (x2 > x1)
					{
						x2++;
					}
					else
					{
						x1++;
					}
					if (y2 > y1)
					{
						y2++;
					}
					else
					{
						y1++;
					}
					st.cv.Rectangle(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY, x2 - RcLRim + st.PosX, y2 - RcTRim + st.PosY);
				}
				break;
			}
			// Draws a frame panel: the body uses fillColor for both pen and brush, so it has no
			// separate outline. Its edges are then drawn in the shadow and highlight colours
			// chosen by FrameStyle.
			case TrcItem.tkRectFrame:
			{
				FlushPolyline(ref st, this);
				TColor fillColor;
				if (BlkWhite)
				{
					fillColor = TColor.clSilver;
				}
				else
				{
					fillColor = FDataContainer[i].FillColor;
				}
				if (FDataContainer[i].PenStyle != curPenStyle)
				{
					curPenStyle = FDataContainer[i].PenStyle;
					st.cv.Pen.Style = FDataContainer[i].PenStyle;
				}
				// The pen takes the fill colour rather than the item colour, so the body's outline
				// blends into its fill.
				if (fillColor != curPenColor)
				{
					curPenColor = fillColor;
					st.cv.Pen.Color = fillColor;
				}
				if (fillColor != curBrushColor)
				{
					curBrushColor = fillColor;
					st.cv.Brush.Color = fillColor;
				}
				int mx = 0;
				int my = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref mx, ref my);
				int x1 = mx;
				int y1 = my;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref x1, ref y1);
				R2M(FDataContainer[i].Layer, FDataContainer[i].x2, FDataContainer[i].y2, ref mx, ref my);
				int x2 = mx;
				int y2 = my;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref x2, ref y2);
				// x1 is made the smaller x and y1 the larger y. x1/y1 is then the bottom-left
				// corner and x2/y2 the top-right, and the frame edges below rely on that order.
				if (x1 > x2)
				{
					global::GarveVan.Units.GarveVan.ExChange(ref x1, ref x2);
				}
				if (y1 < y2)
				{
					global::GarveVan.Units.GarveVan.ExChange(ref y1, ref y2);
				}
				// A one-pixel frame is set as a pixel, and its edges are skipped.
				if (x1 == x2 && y1 == y2)
				{
					st.cv.set_Pixels(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY, fillColor);
					break;
				}
				st.cv.Rectangle(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY, x2 - RcLRim + st.PosX, y2 - RcTRim + st.PosY);
				// y2 is the top edge after the sort. fsLowered draws the left and top edges in the
				// shadow colour and the right and bottom edges in the highlight colour; fsRaised
				// swaps the two colours. Any other style leaves only the plain body.
				switch (FDataContainer[i].FrameStyle)
				{
				case TFrameStyle.fsLowered:
					// Pen colours here are written straight to the canvas. Only the last one is
					// recorded in curPenColor, because that is the colour left on the canvas.
					st.cv.Pen.Color = FDataContainer[i].ShadowColor;
					st.cv.MoveTo(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY);
					st.cv.LineTo(x1 - RcLRim + st.PosX, y2 - RcTRim + st.PosY);
					st.cv.LineTo(x2 - RcLRim + st.PosX, y2 - RcTRim + st.PosY);
					st.cv.Pen.Color = FDataContainer[i].HiLightColor;
					curPenColor = FDataContainer[i].HiLightColor;
					st.cv.LineTo(x2 - RcLRim + st.PosX, y1 - RcTRim + st.PosY);
					st.cv.LineTo(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY);
					break;
				case TFrameStyle.fsRaised:
					st.cv.Pen.Color = FDataContainer[i].HiLightColor;
					st.cv.MoveTo(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY);
					st.cv.LineTo(x1 - RcLRim + st.PosX, y2 - RcTRim + st.PosY);
					st.cv.LineTo(x2 - RcLRim + st.PosX, y2 - RcTRim + st.PosY);
					st.cv.Pen.Color = FDataContainer[i].ShadowColor;
					curPenColor = FDataContainer[i].ShadowColor;
					st.cv.LineTo(x2 - RcLRim + st.PosX, y1 - RcTRim + st.PosY);
					st.cv.LineTo(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY);
					break;
				// fsEmbossed draws two outlines one pixel apart on the diagonal: the shadow one
				// first, moved right and down, then the highlight one, moved left and up.
				// fsEngraved draws the same pair with the colours swapped.
				case TFrameStyle.fsEmbossed:
					st.cv.Pen.Color = FDataContainer[i].ShadowColor;
					st.cv.MoveTo(x1 - RcLRim + st.PosX + 1, y1 - RcTRim + st.PosY);
					st.cv.LineTo(x1 - RcLRim + st.PosX + 1, y2 - RcTRim + st.PosY + 1);
					st.cv.LineTo(x2 - RcLRim + st.PosX, y2 - RcTRim + st.PosY + 1);
					st.cv.LineTo(x2 - RcLRim + st.PosX, y1 - RcTRim + st.PosY);
					st.cv.LineTo(x1 - RcLRim + st.PosX + 1, y1 - RcTRim + st.PosY);
					st.cv.Pen.Color = FDataContainer[i].HiLightColor;
					curPenColor = FDataContainer[i].HiLightColor;
					st.cv.MoveTo(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY - 1);
					st.cv.LineTo(x1 - RcLRim + st.PosX, y2 - RcTRim + st.PosY);
					st.cv.LineTo(x2 - RcLRim + st.PosX - 1, y2 - RcTRim + st.PosY);
					st.cv.LineTo(x2 - RcLRim + st.PosX - 1, y1 - RcTRim + st.PosY - 1);
					st.cv.LineTo(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY - 1);
					break;
				case TFrameStyle.fsEngraved:
					st.cv.Pen.Color = FDataContainer[i].HiLightColor;
					st.cv.MoveTo(x1 - RcLRim + st.PosX + 1, y1 - RcTRim + st.PosY);
					st.cv.LineTo(x1 - RcLRim + st.PosX + 1, y2 - RcTRim + st.PosY + 1);
					st.cv.LineTo(x2 - RcLRim + st.PosX, y2 - RcTRim + st.PosY + 1);
					st.cv.LineTo(x2 - RcLRim + st.PosX, y1 - RcTRim + st.PosY);
					st.cv.LineTo(x1 - RcLRim + st.PosX + 1, y1 - RcTRim + st.PosY);
					st.cv.Pen.Color = FDataContainer[i].ShadowColor;
					curPenColor = FDataContainer[i].ShadowColor;
					st.cv.MoveTo(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY - 1);
					st.cv.LineTo(x1 - RcLRim + st.PosX, y2 - RcTRim + st.PosY);
					st.cv.LineTo(x2 - RcLRim + st.PosX - 1, y2 - RcTRim + st.PosY);
					st.cv.LineTo(x2 - RcLRim + st.PosX - 1, y1 - RcTRim + st.PosY - 1);
					st.cv.LineTo(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY - 1);
					break;
				}
				break;
			}
			// Draws a bar with depth: a top face and a side face drawn as polygons, then the front
			// rectangle. SizeOrAngle is the depth direction in degrees and Depth is its length in
			// pixels.
			case TrcItem.tk3DBar:
			{
				FlushPolyline(ref st, this);
				TColor penColor;
				TColor fillColor;
				if (BlkWhite)
				{
					penColor = TColor.clBlack;
					fillColor = TColor.clSilver;
				}
				else
				{
					penColor = itemColor;
					fillColor = FDataContainer[i].FillColor;
				}
				if (penColor != curPenColor)
				{
					curPenColor = penColor;
					st.cv.Pen.Color = penColor;
				}
				if (fillColor != curBrushColor)
				{
					curBrushColor = fillColor;
					st.cv.Brush.Color = fillColor;
				}
				if (FDataContainer[i].PenStyle != curPenStyle)
				{
					curPenStyle = FDataContainer[i].PenStyle;
					st.cv.Pen.Style = FDataContainer[i].PenStyle;
				}
				int mx = 0;
				int my = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref mx, ref my);
				int x1 = mx;
				int y1 = my;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref x1, ref y1);
				R2M(FDataContainer[i].Layer, FDataContainer[i].x2, FDataContainer[i].y2, ref mx, ref my);
				int x2 = mx;
				int y2 = my;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref x2, ref y2);
				// The corners are sorted so that x1/y1 is the top-left corner in pixels, with
				// the smaller y at the top.
				if (x1 > x2)
				{
					global::GarveVan.Units.GarveVan.ExChange(ref x1, ref x2);
				}
				if (y1 > y2)
				{
					global::GarveVan.Units.GarveVan.ExChange(ref y1, ref y2);
				}
				// From here on the corners are canvas pixels, so the polygons and the rectangle
				// below use them without further shifting.
				x1 = x1 - RcLRim + st.PosX;
				y1 = y1 - RcTRim + st.PosY;
				x2 = x2 - RcLRim + st.PosX;
				y2 = y2 - RcTRim + st.PosY;
				// The sign of depthDy is flipped because pixel y grows downward. For example,
				// Depth 10 at 45 degrees gives depthDx 7 and depthDy -7, up and to the right.
				int depthDx = (int)Math.Round((double)FDataContainer[i].Depth * global::System.Math.Cos(FDataContainer[i].SizeOrAngle / 180.0 * Math.PI));
				int depthDy = -(int)Math.Round((double)FDataContainer[i].Depth * global::System.Math.Sin(FDataContainer[i].SizeOrAngle / 180.0 * Math.PI));
				// Above 90 degrees the depth points left, so the corners are swapped. The side
				// face is then built on the left edge, which after the swap sits in x2.
				if (FDataContainer[i].SizeOrAngle > 90)
				{
					global::GarveVan.Units.GarveVan.ExChange(ref x1, ref x2);
				}
				// The top face joins the front top edge to the same edge moved by the depth.
				st.cv.Polygon(new TPoint[4]
				{
					Types.Point(x1, y1),
					Types.Point(x1 + depthDx, y1 + depthDy),
					Types.Point(x2 + depthDx, y1 + depthDy),
					Types.Point(x2, y1)
				});
				// The side face joins the x2 edge to its copy moved by the depth.
				st.cv.Polygon(new TPoint[4]
				{
					Types.Point(x2 + depthDx, y1 + depthDy),
					Types.Point(x2, y1),
					Types.Point(x2, y2),
					Types.Point(x2 + depthDx, y2 + depthDy)
				});
				// The front is drawn last, over the inner edges of both faces. After a swap x1 is
				// the larger x, and the else branch raises it instead of x2.
				if (x2 > x1)
				{
					x2++;
				}
				else
				{
					x1++;
				}
				if (y2 > y1)
				{
					y2++;
				}
				else
				{
					y1++;
				}
				st.cv.Rectangle(x1, y1, x2, y2);
				break;
			}
			// Draws Text at (x, y). SizeOrAngle is the font size and MarkOrAlign the horizontal
			// alignment.
			case TrcItem.tkText:
			{
				FlushPolyline(ref st, this);
				if (itemColor != curFontColor)
				{
					curFontColor = itemColor;
					st.cv.Font.Color = itemColor;
				}
				// Font style and size are not cached and are written for every text item.
				st.cv.Font.Style = FTextFontStyle;
				st.cv.Font.Size = FDataContainer[i].SizeOrAngle;
				// On the printer canvas the size is first applied under the screen's pixels per
				// inch, and then the printer's value from GetDeviceCaps is stored. The order
				// matters, because Size is converted with whatever PixelsPerInch is current when
				// it is set.
				if (object.Equals(st.cv, global::Borland.Vcl.Units.Printers.Printer().Canvas))
				{
					st.cv.Font.PixelsPerInch = global::Borland.Vcl.Units.Forms.Screen.PixelsPerInch;
					st.cv.Font.Size = FDataContainer[i].SizeOrAngle;
					st.cv.Font.PixelsPerInch = global::Borland.Vcl.Units.Windows.GetDeviceCaps(global::Borland.Vcl.Units.Printers.Printer().Handle, 90);
				}
				// The text background uses the chart-wide FTextBkColor and FTextBkStyle, not the
				// item's fill.
				if (FTextBkColor != curBrushColor)
				{
					curBrushColor = FTextBkColor;
					st.cv.Brush.Color = FTextBkColor;
				}
				if (FTextBkStyle == TTextBkg.tbClear)
				{
					st.cv.Brush.Style = TBrushStyle.bsClear;
				}
				else
				{
					st.cv.Brush.Style = TBrushStyle.bsSolid;
				}
				int mx = 0;
				int my = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref mx, ref my);
				int x1 = mx;
				int y1 = my;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref x1, ref y1);
				int textWidth = st.cv.TextWidth(global::Borland.Delphi.Units.System.ShortStringToString(FDataContainer[i].Text));
				int textHeight = st.cv.TextHeight(global::Borland.Delphi.Units.System.ShortStringToString(FDataContainer[i].Text));
				// The text is centred vertically on the point and moved left for right or centre
				// alignment. For example, 60-pixel-wide text with centre alignment starts 30
				// pixels left of x.
				y1 -= textHeight / 2;
				switch ((TAlignment)FDataContainer[i].MarkOrAlign)
				{
				case TAlignment.taRightJustify:
					x1 -= textWidth;
					break;
				case TAlignment.taCenter:
					x1 -= textWidth / 2;
					break;
				}
				st.cv.TextOut(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY, global::Borland.Delphi.Units.System.ShortStringToString(FDataContainer[i].Text));
				break;
			}
			// Moves the pen to the item's point and records it as the last move-to. Queued
			// polyline points are drawn first, so they don't join the new start.
			case TrcItem.tkMoveTo:
			{
				int mx = 0;
				int my = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref mx, ref my);
				int x1 = mx;
				int y1 = my;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref x1, ref y1);
				FlushPolyline(ref st, this);
				st.LastMoveToX = x1 - RcLRim + st.PosX;
				st.LastMoveToY = y1 - RcTRim + st.PosY;
				st.cv.MoveTo(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY);
				break;
			}
			// Draws an ellipse centred on (x, y). x2 and y2 are the radii in chart units and are
			// converted through R2M along with the centre.
			case TrcItem.tkEllipse:
			{
				FlushPolyline(ref st, this);
				TColor penColor;
				TColor fillColor;
				if (BlkWhite)
				{
					penColor = TColor.clBlack;
					fillColor = TColor.clSilver;
				}
				else
				{
					penColor = itemColor;
					fillColor = FDataContainer[i].FillColor;
				}
				if (penColor != curPenColor)
				{
					curPenColor = penColor;
					st.cv.Pen.Color = penColor;
				}
				if (fillColor != curBrushColor)
				{
					curBrushColor = fillColor;
					st.cv.Brush.Color = fillColor;
				}
				if (FDataContainer[i].PenStyle != curPenStyle)
				{
					curPenStyle = FDataContainer[i].PenStyle;
					st.cv.Pen.Style = FDataContainer[i].PenStyle;
				}
				if (FDataContainer[i].Transp)
				{
					st.cv.Brush.Style = TBrushStyle.bsClear;
				}
				else
				{
					st.cv.Brush.Style = TBrushStyle.bsSolid;
					st.cv.Brush.Color = fillColor;
				}
				int mx = 0;
				int my = 0;
				// The corners are centre minus and plus the radii. For example, centre (5, 5) with
				// radii (2, 1) gives the chart corners (3, 6) and (7, 4).
				R2M(FDataContainer[i].Layer, FDataContainer[i].x - FDataContainer[i].x2, FDataContainer[i].y + FDataContainer[i].y2, ref mx, ref my);
				int x1 = mx;
				int y1 = my;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref x1, ref y1);
				R2M(FDataContainer[i].Layer, FDataContainer[i].x + FDataContainer[i].x2, FDataContainer[i].y - FDataContainer[i].y2, ref mx, ref my);
				int x2 = mx;
				int y2 = my;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref x2, ref y2);
				if (x1 == x2 && y1 == y2)
				{
					st.cv.set_Pixels(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY, penColor);
					break;
				}
				// As with the rectangles, the larger corner is raised by one so that Ellipse takes
				// in the edge pixels.
				if (x2 > x1)
				{
					x2++;
				}
				else
				{
					x1++;
				}
				if (y2 > y1)
				{
					y2++;
				}
				else
				{
					y1++;
				}
				st.cv.Ellipse(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY, x2 - RcLRim + st.PosX, y2 - RcTRim + st.PosY);
				break;
			}
			// Moves the pen by x/y pixels from its current position, read after the flush.
			// Math.Round rounds half to even, so 2.5 moves 2 pixels and -3.6 moves -4.
			case TrcItem.tkMoveRelPix:
			{
				FlushPolyline(ref st, this);
				TPoint penPos = st.cv.PenPos;
				int x1 = (int)((long)penPos.X + (long)Math.Round(FDataContainer[i].x));
				penPos = st.cv.PenPos;
				int y1 = (int)((long)penPos.Y + (long)Math.Round(FDataContainer[i].y));
				st.LastMoveToX = x1;
				st.LastMoveToY = y1;
				st.cv.MoveTo(x1, y1);
				break;
			}
			// Draws a line from the pen position to a point x/y pixels away from it.
			case TrcItem.tkLineRelPix:
			{
				FlushPolyline(ref st, this);
				TPoint penPos = st.cv.PenPos;
				int x1 = (int)((long)penPos.X + (long)Math.Round(FDataContainer[i].x));
				penPos = st.cv.PenPos;
				int y1 = (int)((long)penPos.Y + (long)Math.Round(FDataContainer[i].y));
				// All three values are written every time, and the caches are updated with them,
				// so later items still compare against what the canvas holds.
				curPenColor = itemColor;
				st.cv.Pen.Color = itemColor;
				curPenStyle = FDataContainer[i].PenStyle;
				st.cv.Pen.Style = FDataContainer[i].PenStyle;
				curBrushColor = FDataContainer[i].FillColor;
				st.cv.Brush.Color = FDataContainer[i].FillColor;
				st.cv.LineTo(x1, y1);
				// The end pixel is set by hand, because LineTo leaves it out.
				st.cv.set_Pixels(x1, y1, itemColor);
				break;
			}
			// Draws a rectangle centred on chart point (x, y), with half-width x2 and half-height
			// y2 in pixels. For example, a centre at pixel (200, 100) with x2 5 and y2 3 gives
			// corners (195, 97) and (205, 103); after the edge adjustment they become (195, 97)
			// and (206, 104).
			case TrcItem.tkRectRelPix:
			{
				FlushPolyline(ref st, this);
				TColor penColor;
				TColor fillColor;
				if (BlkWhite)
				{
					penColor = TColor.clBlack;
					fillColor = TColor.clSilver;
				}
				else
				{
					penColor = itemColor;
					fillColor = FDataContainer[i].FillColor;
				}
				if (penColor != curPenColor)
				{
					curPenColor = penColor;
					st.cv.Pen.Color = penColor;
				}
				if (fillColor != curBrushColor)
				{
					curBrushColor = fillColor;
					st.cv.Brush.Color = fillColor;
				}
				if (FDataContainer[i].PenStyle != curPenStyle)
				{
					curPenStyle = FDataContainer[i].PenStyle;
					st.cv.Pen.Style = FDataContainer[i].PenStyle;
				}
				if (FDataContainer[i].Transp)
				{
					st.cv.Brush.Style = TBrushStyle.bsClear;
				}
				else
				{
					st.cv.Brush.Style = TBrushStyle.bsSolid;
					st.cv.Brush.Color = fillColor;
				}
				int mx = 0;
				int my = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref mx, ref my);
				int x2 = (int)((long)mx + (long)Math.Round(FDataContainer[i].x2));
				int y2 = (int)((long)my + (long)Math.Round(FDataContainer[i].y2));
				int x1 = (int)((long)mx - (long)Math.Round(FDataContainer[i].x2));
				int y1 = (int)((long)my - (long)Math.Round(FDataContainer[i].y2));
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref x1, ref y1);
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref x2, ref y2);
				if (x1 == x2 && y1 == y2)
				{
					st.cv.set_Pixels(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY, penColor);
					break;
				}
				if (x2 > x1)
				{
					x2++;
				}
				else
				{
					x1++;
				}
				if (y2 > y1)
				{
					y2++;
				}
				else
				{
					y1++;
				}
				st.cv.Rectangle(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY, x2 - RcLRim + st.PosX, y2 - RcTRim + st.PosY);
				break;
			}
			// Draws the mark whose code is MarkOrAlign at (x, y), using the item's colour and pen
			// style.
			case TrcItem.tkMarkAt:
			{
				FlushPolyline(ref st, this);
				if (itemColor != curPenColor)
				{
					curPenColor = itemColor;
					st.cv.Pen.Color = itemColor;
				}
				if (FDataContainer[i].PenStyle != curPenStyle)
				{
					curPenStyle = FDataContainer[i].PenStyle;
					st.cv.Pen.Style = FDataContainer[i].PenStyle;
				}
				int mx = 0;
				int my = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref mx, ref my);
				int x1 = mx;
				int y1 = my;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref x1, ref y1);
				// The printer font scaling is applied only to mark codes above 51; the other codes
				// leave the font as it is.
				if (st.cv.Equals(global::Borland.Vcl.Units.Printers.Printer().Canvas) && FDataContainer[i].MarkOrAlign > 51)
				{
					st.cv.Font.PixelsPerInch = global::Borland.Vcl.Units.Forms.Screen.PixelsPerInch;
					st.cv.Font.Size = FDataContainer[i].SizeOrAngle;
					st.cv.Font.PixelsPerInch = global::Borland.Vcl.Units.Windows.GetDeviceCaps(global::Borland.Vcl.Units.Printers.Printer().Handle, 90);
				}
				// The mark is placed in canvas pixels, with the rim and offset shift already
				// applied.
				global::BelsaRel.Units.BelsaRel.DrawMarkOnCanvas(st.cv, FDataContainer[i].MarkOrAlign, x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY);
				break;
			}
			// Draws a line from (x, y) to (x2, y2) with a head at (x2, y2). SizeOrAngle is the
			// head's wing length in pixels, and 0 means the line alone. Transp selects an open
			// head made of two strokes instead of a filled triangle.
			case TrcItem.tkArrow:
			{
				FlushPolyline(ref st, this);
				TColor penColor;
				TColor fillColor;
				if (BlkWhite)
				{
					penColor = TColor.clBlack;
					fillColor = TColor.clSilver;
				}
				else
				{
					penColor = itemColor;
					fillColor = FDataContainer[i].FillColor;
				}
				if (penColor != curPenColor)
				{
					curPenColor = penColor;
					st.cv.Pen.Color = penColor;
				}
				if (fillColor != curBrushColor)
				{
					curBrushColor = fillColor;
					st.cv.Brush.Color = fillColor;
				}
				if (FDataContainer[i].PenStyle != curPenStyle)
				{
					curPenStyle = FDataContainer[i].PenStyle;
					st.cv.Pen.Style = FDataContainer[i].PenStyle;
				}
				if (FDataContainer[i].Transp)
				{
					st.cv.Brush.Style = TBrushStyle.bsClear;
				}
				else
				{
					st.cv.Brush.Style = TBrushStyle.bsSolid;
				}
				int mx = 0;
				int my = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref mx, ref my);
				int x1 = mx;
				int y1 = my;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref x1, ref y1);
				R2M(FDataContainer[i].Layer, FDataContainer[i].x2, FDataContainer[i].y2, ref mx, ref my);
				int x2 = mx;
				int y2 = my;
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref x2, ref y2);
				if (x1 == x2 && y1 == y2)
				{
					st.cv.set_Pixels(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY, penColor);
					break;
				}
				st.cv.MoveTo(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY);
				st.cv.LineTo(x2 - RcLRim + st.PosX, y2 - RcTRim + st.PosY);
				if (FDataContainer[i].SizeOrAngle > 0)
				{
					double angle;
					// angle is the direction angle of the shaft, fitted to the sin/cos form used
					// for the wings. A vertical shaft gets pi or 2*pi directly so the division by
					// zero in the arctangent is avoided.
					if (x1 == x2)
					{
						angle = ((!(y2 - y1 > 0)) ? (2.0 * Math.PI) : Math.PI);
					}
					else if (x2 - x1 < 0)
					{
						// Adding 1.5*pi for leftward shafts makes up for the arctangent only
						// covering half a turn.
						angle = 1.5 * Math.PI + global::System.Math.Atan((double)(y2 - y1) / (double)(x2 - x1));
					}
					else
					{
						angle = Math.PI / 2.0 + global::System.Math.Atan((double)(y2 - y1) / (double)(x2 - x1));
					}
					// The two wings lie 20 degrees to either side of the shaft and point back
					// toward its start. For example, a rightward shaft gives angle pi/2, so a
					// 10-pixel head puts its wings at (x2 - 9, y2 - 3) and (x2 - 9, y2 + 3). The
					// first LineTo starts at the tip, where the shaft left the pen.
					if (FDataContainer[i].Transp)
					{
						st.cv.LineTo((int)((long)x2 - RcLRim + st.PosX - (long)Math.Round((double)FDataContainer[i].SizeOrAngle * global::System.Math.Sin(angle + 20.0 / 180.0 * Math.PI))), (int)((long)y2 - RcTRim + st.PosY + (long)Math.Round((double)FDataContainer[i].SizeOrAngle * global::System.Math.Cos(angle + 20.0 / 180.0 * Math.PI))));
						st.cv.MoveTo(x2 - RcLRim + st.PosX, y2 - RcTRim + st.PosY);
						st.cv.LineTo((int)((long)x2 - RcLRim + st.PosX - (long)Math.Round((double)FDataContainer[i].SizeOrAngle * global::System.Math.Sin(angle - 20.0 / 180.0 * Math.PI))), (int)((long)y2 - RcTRim + st.PosY + (long)Math.Round((double)FDataContainer[i].SizeOrAngle * global::System.Math.Cos(angle - 20.0 / 180.0 * Math.PI))));
					}
					else
					{
						st.cv.Polygon(new TPoint[3]
						{
							Types.Point(x2 - RcLRim + st.PosX, y2 - RcTRim + st.PosY),
							Types.Point((int)((long)x2 - RcLRim + st.PosX - (long)Math.Round((double)FDataContainer[i].SizeOrAngle * global::System.Math.Sin(angle + 20.0 / 180.0 * Math.PI))), (int)((long)y2 - RcTRim + st.PosY + (long)Math.Round((double)FDataContainer[i].SizeOrAngle * global::System.Math.Cos(angle + 20.0 / 180.0 * Math.PI)))),
							Types.Point((int)((long)x2 - RcLRim + st.PosX - (long)Math.Round((double)FDataContainer[i].SizeOrAngle * global::System.Math.Sin(angle - 20.0 / 180.0 * Math.PI))), (int)((long)y2 - RcTRim + st.PosY + (long)Math.Round((double)FDataContainer[i].SizeOrAngle * global::System.Math.Cos(angle - 20.0 / 180.0 * Math.PI))))
						});
					}
				}
				break;
			}
			case TrcItem.tkTextOfs:
			{
				FlushPolyline(ref st, this);
				if (itemColor != curFontColor)
				{
					curFontColor = itemColor;
					st.cv.Font.Color = itemColor;
				}
				st.cv.Font.Style = FTextFontStyle;
				st.cv.Font.Size = FDataContainer[i].SizeOrAngle;
				if (object.Equals(st.cv, global::Borland.Vcl.Units.Printers.Printer().Canvas))
				{
					st.cv.Font.PixelsPerInch = global::Borland.Vcl.Units.Forms.Screen.PixelsPerInch;
					st.cv.Font.Size = FDataContainer[i].SizeOrAngle;
					st.cv.Font.PixelsPerInch = global::Borland.Vcl.Units.Windows.GetDeviceCaps(global::Borland.Vcl.Units.Printers.Printer().Handle, 90);
				}
				if (FTextBkColor != curBrushColor)
				{
					curBrushColor = FTextBkColor;
					st.cv.Brush.Color = FTextBkColor;
				}
				if (FTextBkStyle == TTextBkg.tbClear)
				{
					st.cv.Brush.Style = TBrushStyle.bsClear;
				}
				else
				{
					st.cv.Brush.Style = TBrushStyle.bsSolid;
				}
				int mx = 0;
				int my = 0;
				R2M(FDataContainer[i].Layer, FDataContainer[i].x, FDataContainer[i].y, ref mx, ref my);
				int x1 = (int)((long)mx + (long)Math.Round(FDataContainer[i].x2));
				int y1 = (int)((long)my + (long)Math.Round(FDataContainer[i].y2));
				global::EvsaDex.Units.EvsaDex.LimitToINteger(ref x1, ref y1);
				int textWidth = st.cv.TextWidth(global::Borland.Delphi.Units.System.ShortStringToString(FDataContainer[i].Text));
				int textHeight = st.cv.TextHeight(global::Borland.Delphi.Units.System.ShortStringToString(FDataContainer[i].Text));
				y1 -= textHeight / 2;
				switch ((TAlignment)FDataContainer[i].MarkOrAlign)
				{
				case TAlignment.taRightJustify:
					x1 -= textWidth;
					break;
				case TAlignment.taCenter:
					x1 -= textWidth / 2;
					break;
				}
				st.cv.TextOut(x1 - RcLRim + st.PosX, y1 - RcTRim + st.PosY, global::Borland.Delphi.Units.System.ShortStringToString(FDataContainer[i].Text));
				break;
			}
			}
		}
		// The last queued LineTo points are drawn before the labels.
		FlushPolyline(ref st, this);
		// The label boxes and the frame are drawn with a one-pixel pen, whatever width the items
		// left.
		st.cv.Pen.Width = 1;
		// Labels run from 30 down to 1 over FTextLabels[29] to FTextLabels[0], so label 1 is drawn
		// last and lies on top.
		for (int k = 30; k >= 1; k += -1)
		{
			if (FTextLabels[k - 1].Mode == TTxtLblMode.lblOff || !FLayerVisib[FTextLabels[k - 1].Layer - 1] || !FTextLabels[k - 1].Visible)
			{
				continue;
			}
			int lx = 0;
			int ly = 0;
			// Absolute labels take PosX/PosY as pixel offsets. The X- or Y-relative modes convert
			// only that axis through R2M and keep the other as pixels. Relative labels convert
			// both. The rims are subtracted later, when the label is drawn.
			switch (FTextLabels[k - 1].AttachToData)
			{
			case TTxtLblAttachMode.atmAbsolute:
				lx = (int)((long)st.PosX + (long)Math.Round(FTextLabels[k - 1].PosX));
				ly = (int)((long)st.PosY + (long)Math.Round(FTextLabels[k - 1].PosY));
				break;
			case TTxtLblAttachMode.atmXRelative:
				R2M(FTextLabels[k - 1].Layer, FTextLabels[k - 1].PosX, FTextLabels[k - 1].PosY, ref lx, ref ly);
				lx = lx + st.PosX;
				ly = (int)((long)st.PosY + (long)Math.Round(FTextLabels[k - 1].PosY));
				break;
			case TTxtLblAttachMode.atmYRelative:
				R2M(FTextLabels[k - 1].Layer, FTextLabels[k - 1].PosX, FTextLabels[k - 1].PosY, ref lx, ref ly);
				ly = ly + st.PosY;
				lx = (int)((long)st.PosX + (long)Math.Round(FTextLabels[k - 1].PosX));
				break;
			case TTxtLblAttachMode.atmRelative:
				R2M(FTextLabels[k - 1].Layer, FTextLabels[k - 1].PosX, FTextLabels[k - 1].PosY, ref lx, ref ly);
				lx = lx + st.PosX;
				ly = ly + st.PosY;
				break;
			}
			// The label's font replaces the canvas font. The cached font colour no longer applies
			// after this point, but no item is drawn after the labels.
			st.cv.Font = FTextLabels[k - 1].Font;
			if (object.Equals(st.cv, global::Borland.Vcl.Units.Printers.Printer().Canvas))
			{
				st.cv.Font.PixelsPerInch = global::Borland.Vcl.Units.Forms.Screen.PixelsPerInch;
				st.cv.Font.Size = FTextLabels[k - 1].Font.Size;
				st.cv.Font.PixelsPerInch = global::Borland.Vcl.Units.Windows.GetDeviceCaps(global::Borland.Vcl.Units.Printers.Printer().Handle, 90);
			}
			st.cv.Pen.Color = FTextLabels[k - 1].ColorBorder;
			st.cv.Pen.Style = TPenStyle.psSolid;
			st.cv.Brush.Color = FTextLabels[k - 1].ColorBkg;
			if (FTextLabels[k - 1].Transparent)
			{
				st.cv.Brush.Style = TBrushStyle.bsClear;
			}
			else
			{
				st.cv.Brush.Style = TBrushStyle.bsSolid;
			}
			// lineCount counts the lines in the caption, which is split at '\n'. maxWidth keeps the
			// widest line in pixels, and lineStart is where the current line starts.
			int lineCount = 1;
			int lineStart = 0;
			int maxWidth = 0;
			// A null caption counts as empty, so the loop below finds one line and no breaks.
			int length = FTextLabels[k - 1].Caption == null ? 0 : FTextLabels[k - 1].Caption.Length;
			for (int value = 1; value <= length; value = checked(value + 1))
			{
				if (FTextLabels[k - 1].Caption[value - 1] == '\n')
				{
					lineCount++;
					int lineWidth = st.cv.TextWidth(global::Borland.Delphi.Units.System.Copy(FTextLabels[k - 1].Caption, lineStart, value - lineStart));
					lineStart = value;
					if (lineWidth > maxWidth)
					{
						maxWidth = lineWidth;
					}
				}
			}
			// The width of the text after the last break also counts toward maxWidth; for a
			// caption without breaks it is the only width measured.
			int lastLineWidth = st.cv.TextWidth(global::Borland.Delphi.Units.System.Copy(FTextLabels[k - 1].Caption, lineStart, length - lineStart));
			if (lastLineWidth > maxWidth)
			{
				maxWidth = lastLineWidth;
			}
			// If the measured lines give no width, the whole caption is measured as a fallback.
			if (maxWidth == 0)
			{
				maxWidth = st.cv.TextWidth(FTextLabels[k - 1].Caption);
			}
			// The box spans from ly - lineHeight * lineCount at the top to ly at the bottom, so the
			// label's point is the bottom of the block. Top alignment (the point at the top of the block)
			// moves it down by the full block height and centre alignment by half. For example, 3
			// lines of 12 pixels with centre alignment move it down by 18.
			int lineHeight = st.cv.TextHeight(FTextLabels[k - 1].Caption);
			switch (FTextLabels[k - 1].VerticalAlignment)
			{
			case TVerticalAlignment.vaTop:
				ly += lineHeight * lineCount;
				break;
			case TVerticalAlignment.vaCenter:
				ly += lineHeight * lineCount / 2;
				break;
			}
			// lx becomes the left edge of the block: right alignment moves it left by the block
			// width, and centre alignment by half of it.
			switch (FTextLabels[k - 1].Alignment)
			{
			case TAlignment.taRightJustify:
				lx -= maxWidth;
				break;
			case TAlignment.taCenter:
				lx -= maxWidth / 2;
				break;
			}
			if (!FTextLabels[k - 1].Visible)
			{
				continue;
			}
			// The box spans the block with 4 pixels of padding left and right and 2 above and
			// below. lblLabel and lblBlock draw it only when the label is not transparent, and
			// they use the background colour as the pen so no border shows.
			switch (FTextLabels[k - 1].Mode)
			{
			case TTxtLblMode.lblLabel:
				if (!FTextLabels[k - 1].Transparent)
				{
					st.cv.Pen.Color = FTextLabels[k - 1].ColorBkg;
					st.cv.Rectangle(lx - 4 - RcLRim, ly - lineHeight * lineCount - 2 - RcTRim, lx + 4 + maxWidth - RcLRim, ly + 2 - RcTRim);
				}
				break;
			case TTxtLblMode.lblFrame:
				st.cv.Rectangle(lx - 4 - RcLRim, ly - lineHeight * lineCount - 2 - RcTRim, lx + 4 + maxWidth - RcLRim, ly + 2 - RcTRim);
				break;
			case TTxtLblMode.lblBlock:
				if (!FTextLabels[k - 1].Transparent)
				{
					st.cv.Pen.Color = FTextLabels[k - 1].ColorBkg;
					st.cv.Rectangle(lx - 4 - RcLRim, ly - lineHeight * lineCount - 2 - RcTRim, lx + 4 + maxWidth - RcLRim, ly + 2 - RcTRim);
				}
				// lblBlock then underlines the text at ly, across the width of the widest line.
				st.cv.Pen.Color = FTextLabels[k - 1].ColorBorder;
				st.cv.MoveTo(lx - RcLRim, ly - RcTRim);
				st.cv.LineTo(lx + maxWidth - RcLRim, ly - RcTRim);
				break;
			case TTxtLblMode.lbl3D:
				// lbl3D draws a copy of the box in the shadow colour, moved by ShadowDx/ShadowDy,
				// and then the real box over it.
				st.cv.Pen.Color = FTextLabels[k - 1].ColorShadow;
				st.cv.Brush.Color = FTextLabels[k - 1].ColorShadow;
				st.cv.Rectangle(lx - 4 - RcLRim + FTextLabels[k - 1].ShadowDx, ly - lineHeight * lineCount - 2 - RcTRim + FTextLabels[k - 1].ShadowDy, lx + 4 + maxWidth - RcLRim + FTextLabels[k - 1].ShadowDx, ly + 2 - RcTRim + FTextLabels[k - 1].ShadowDy);
				st.cv.Pen.Color = FTextLabels[k - 1].ColorBorder;
				st.cv.Brush.Color = FTextLabels[k - 1].ColorBkg;
				st.cv.Rectangle(lx - 4 - RcLRim, ly - lineHeight * lineCount - 2 - RcTRim, lx + 4 + maxWidth - RcLRim, ly + 2 - RcTRim);
				break;
			}
			if (lineCount == 1)
			{
				// A single line sits with its top one line height above ly.
				st.cv.TextOut(lx - RcLRim, ly - lineHeight - RcTRim, FTextLabels[k - 1].Caption);
				continue;
			}
			// lineEnd marks the '\n' that ends the previous line, and linesDrawn counts lines
			// already drawn. Each line is placed lineHeight pixels below the one before it.
			int lineEnd = 0;
			int linesDrawn = 0;
			length = FTextLabels[k - 1].Caption == null ? 0 : FTextLabels[k - 1].Caption.Length;
			for (int value = 1; value <= length; value = checked(value + 1))
			{
				if (FTextLabels[k - 1].Caption[value - 1] == '\n')
				{
					int lineOffs = st.cv.TextWidth(global::Borland.Delphi.Units.System.Copy(FTextLabels[k - 1].Caption, lineEnd + 1, value - lineEnd - 1));
					// Each line is aligned within the widest line's width maxWidth. For example, with
					// right alignment a 40-pixel line in a 100-pixel block is shifted 60 pixels.
					switch (FTextLabels[k - 1].Alignment)
					{
					case TAlignment.taLeftJustify:
						lineOffs = 0;
						break;
					case TAlignment.taRightJustify:
						lineOffs = maxWidth - lineOffs;
						break;
					case TAlignment.taCenter:
						lineOffs = (maxWidth - lineOffs) / 2;
						break;
					}
					// Line n (counting from 0) starts at ly - lineHeight * lineCount + n *
					// lineHeight. For example, 3 lines of 12 pixels with ly 100 start at 64 and
					// 76, and the last line, drawn below, starts at 88.
					st.cv.TextOut(lx - RcLRim + lineOffs, ly - lineHeight * lineCount - RcTRim + linesDrawn * lineHeight, global::Borland.Delphi.Units.System.Copy(FTextLabels[k - 1].Caption, lineEnd + 1, value - lineEnd - 1));
					lineEnd = value;
					linesDrawn++;
				}
			}
			// The text after the last '\n' is the bottom line, so it is drawn one line height
			// above ly.
			int lastLineOffs = st.cv.TextWidth(global::Borland.Delphi.Units.System.Copy(FTextLabels[k - 1].Caption, lineEnd + 1, length - lineEnd));
			switch (FTextLabels[k - 1].Alignment)
			{
			case TAlignment.taLeftJustify:
				lastLineOffs = 0;
				break;
			case TAlignment.taRightJustify:
				lastLineOffs = maxWidth - lastLineOffs;
				break;
			case TAlignment.taCenter:
				lastLineOffs = (maxWidth - lastLineOffs) / 2;
				break;
			}
			st.cv.TextOut(lx - RcLRim + lastLineOffs, ly - lineHeight - RcTRim, global::Borland.Delphi.Units.System.Copy(FTextLabels[k - 1].Caption, lineEnd + 1, length - lineEnd));
		}
		// The after-render handler gets the same offsets as the before-render one, after the items
		// and labels are on the canvas.
		if (FOnDataRendered != null)
		{
			FOnDataRendered(this, ref st.cv, RcTRim - st.PosY, RcLRim - st.PosX);
		}
		// The frame outlines the plot area over everything drawn. Its far corner is the control
		// size less both rims and F3DRim; for example, Width 500 with RcLRim 40, RcRRim 10 and
		// F3DRim 2 puts the right edge at PosX + 448.
		st.cv.Pen.Color = FChartFrameCol;
		st.cv.Pen.Style = TPenStyle.psSolid;
		st.cv.MoveTo(st.PosX, st.PosY);
		st.cv.LineTo(Width - RcLRim - RcRRim - F3DRim + st.PosX, st.PosY);
		st.cv.LineTo(Width - RcLRim - RcRRim - F3DRim + st.PosX, Height - RcTRim - RcBRim - F3DRim + st.PosY);
		st.cv.LineTo(st.PosX, Height - RcTRim - RcBRim - F3DRim + st.PosY);
		st.cv.LineTo(st.PosX, st.PosY);
	}
}
