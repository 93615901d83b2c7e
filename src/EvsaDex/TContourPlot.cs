/*
 * A chart control draws a contour plot of a function that the host supplies through
 * OnEstimateZVal. Each time the data bitmap is rebuilt, RenderContourplot samples the function on
 * a grid of pivot points spanning the first X and Y scale ranges and stores the results in
 * FPivotMat. RenderFromPivotPoints then draws every grid cell, either as isoline dots (IsoQuad) or
 * as a coloured surface (IsoColQuad), coloured from IsoColors between IsoLow and IsoHigh. Paint
 * keeps the drawn data in GrafBmp and rebuilds it only while FInvalidDataBmp is set, so the
 * setters, zoom, pan and resize mark that flag instead of drawing directly. Text labels and the
 * finished frame are composed onto ChartBmp on every Paint.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace EvsaDex
{
	[Borland.Delphi.TUnitName("EvsaDex")]
	public partial class TContourPlot : TCustomRChart
	{
		/// <summary>
		/// Chooses the cell renderer in RenderFromPivotPoints; any mode other than cpmMonoDots,
		/// cpmDots or cpmColorSurface draws no cells at all.
		/// </summary>
		internal TContourPlotMode FPlotMode;
		/// <summary>
		/// Sampled z values, indexed from 1, with FNumPivotX columns and FNumPivotY rows; refilled
		/// on each data rebuild and replaced as a whole when the resolution changes.
		/// </summary>
		internal QuameRa.TMatrix FPivotMat;
		/// <summary>
		/// Grid points across the X range; neighbouring points lie (RangeHigh - RangeLow) /
		/// (FNumPivotX - 1) apart.
		/// </summary>
		internal int FNumPivotX;
		internal int FNumPivotY;
		/// <summary>
		/// The setters keep FIsoLow below FIsoHigh, so the divisor FIsoHigh - FIsoLow used for
		/// palette indices stays non-zero when values are set through them.
		/// </summary>
		internal double FIsoLow;
		internal double FIsoHigh;
		/// <summary>
		/// Spacing between isoline levels; only IsoQuad reads it.
		/// </summary>
		internal double FIsoDist;
		/// <summary>
		/// While true, the next Paint resamples the host function and redraws GrafBmp, then clears
		/// the flag; while false, Paint reuses the cached bitmap.
		/// </summary>
		internal bool FInvalidDataBmp;
		/// <summary>
		/// Single handler that receives x and y and writes z by reference; if none is set, every
		/// pivot gets 0.
		/// </summary>
		internal TEstimateZValEvent FOnEstimateZVal;
		internal BelsaRel.TOnPercentDoneEvent FOnProgress;
		/// <summary>
		/// Optional external colour scale that IsoColorsChanged keeps in step with IsoColors and
		/// the iso limits; null means none is attached.
		/// </summary>
		internal DorbeRix.TColorScale FExtColScale;
		/// <summary>
		/// Palette indexed from 1 to Size. Entry 1 colours every dot in cpmMonoDots mode and every
		/// value at or below FIsoLow in surface mode; its OnChange is wired to
		/// ChangedIsoColorsEvent.
		/// </summary>
		public SolteFen.TColorArray IsoColors;

		/// <summary>
		/// Stores the new lower limit and redraws; the colour scale is refreshed because its range
		/// depends on this limit.
		/// </summary>
		internal void SetIsoLow(double value)
		{
			if (value != FIsoLow) {
				FIsoLow = value;
				// Keeps the range non-empty: for example, setting a low of 3 while the high is 1
				// moves the high to 4.
				if (FIsoHigh <= FIsoLow)
					FIsoHigh = FIsoLow + 1;
				FInvalidDataBmp = true;
				IsoColorsChanged();
				Paint();
			}
		}

		/// <summary>
		/// Mirror of SetIsoLow; a high at or below the current low drags the low to one unit
		/// beneath it.
		/// </summary>
		internal void SetIsoHigh(double value)
		{
			if (value != FIsoHigh) {
				FIsoHigh = value;
				if (FIsoLow >= FIsoHigh)
					FIsoLow = FIsoHigh - 1;
				FInvalidDataBmp = true;
				IsoColorsChanged();
				Paint();
			}
		}

		/// <summary>
		/// Changing the spacing alters only the number of isolines, so the attached colour scale is
		/// not touched.
		/// </summary>
		internal void SetIsoDist(double value)
		{
			if (value != FIsoDist) {
				FIsoDist = value;
				FInvalidDataBmp = true;
				Paint();
			}
		}

		internal void SetPlotMode(TContourPlotMode pm)
		{
			if (pm != FPlotMode) {
				FPlotMode = pm;
				FInvalidDataBmp = true;
				Paint();
			}
		}

		/// <summary>
		/// Sets the pivot grid from a resolution in pixels so that the longer side of the plot area
		/// gets 1 + value / 5 points and the shorter side gets a proportional count. For example,
		/// value 100 on a 400 by 200 area gives 21 by 11 points.
		/// </summary>
		internal void SetPivotRes(int value)
		{
			int r1;
			int r2;
			// Values below 10 are raised to 10 silently, while values above 500 raise an exception
			// instead of being clamped.
			if (value < 10)
				value = 10;
			if (value > 500)
				throw new BelsaRel.ESDLError(EvsaDex.Units.EvsaDex.GetLightEdMsg("TContourPlot: pivot resolution is too high"));
			// r1 and r2 are the plot area width and height without the margins.
			r1 = Width - RcLRim - RcRRim;
			r2 = Height - RcTRim - RcBRim;
			if (r2 > r1) {
				FNumPivotY = 1 + value / 5;
				// The shorter-side count is value / 5 scaled by the aspect ratio, computed in
				// double and then rounded; checked turns an overflow into an exception.
				FNumPivotX = 1 + checked((int)System.Math.Round((double)value / 5 * r1 / r2));
			}
			else {
				FNumPivotX = 1 + value / 5;
				FNumPivotY = 1 + checked((int)System.Math.Round((double)value / 5 * r2 / r1));
			}
			// The old matrix is freed and a new one is sized to the new counts, so all previous
			// samples are lost until the next render refills them.
			FPivotMat.Free();
			FPivotMat = new QuameRa.TMatrix(null);
			FPivotMat.Resize(FNumPivotX, FNumPivotY);
			FInvalidDataBmp = true;
			Paint();
		}

		internal void SetChartFrameCol(TColor value)
		{
			if (value != FChartFrameCol) {
				FChartFrameCol = value;
				FInvalidDataBmp = true;
				Paint();
			}
		}

		internal void SetChartColor(TColor value)
		{
			if (value != RcChartCol) {
				RcChartCol = value;
				FInvalidDataBmp = true;
				Paint();
			}
		}

		/// <summary>
		/// The margin and shadow setters only mark the cached data bitmap as stale before handing
		/// the value to the base property; they call no Paint here.
		/// </summary>
		internal void SetShadowWidth(int value)
		{
			if (value != F3DRim) {
				FInvalidDataBmp = true;
				base.ShadowWidth = value;
			}
		}

		internal void SetMarginRight(int value)
		{
			if (value != RcRRim) {
				FInvalidDataBmp = true;
				base.MarginRight = value;
			}
		}

		internal void SetMarginLeft(int value)
		{
			if (value != RcLRim) {
				FInvalidDataBmp = true;
				base.MarginLeft = value;
			}
		}

		internal void SetMarginTop(int value)
		{
			if (value != RcTRim) {
				FInvalidDataBmp = true;
				base.MarginTop = value;
			}
		}

		internal void SetMarginBottom(int value)
		{
			if (value != RcBRim) {
				FInvalidDataBmp = true;
				base.MarginBottom = value;
			}
		}

		/// <summary>
		/// Inverse of SetPivotRes for the longer side: 5 times the larger count. It does not
		/// round-trip exactly, since setting 100 yields 21 points and reads back as 105.
		/// </summary>
		internal int GetPivotRes()
		{
			int Res;
			if (FNumPivotX > FNumPivotY)
				Res = FNumPivotX * 5;
			else
				Res = FNumPivotY * 5;
			return Res;
		}

		internal BelsaRel.TCrossHair GetCrossHair()
		{
			return FCrossHair[0];
		}

		/// <summary>
		/// Copies the settings into the first cross hair rather than keeping the passed object; it
		/// repaints at once only with auto redraw on or at design time.
		/// </summary>
		internal void SetCrossHair(BelsaRel.TCrossHair x)
		{
			FCrossHair[0].Assign(x);
			if (FAutoRedraw || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDesigning) != 0))
				Paint();
		}

		/// <summary>
		/// Draws the FNumPivotX - 1 by FNumPivotY - 1 cells between neighbouring pivots. Each cell
		/// gets its lower-left data corner, the grid spacing and its four corner z values, ordered
		/// as (ix,iy), (ix+1,iy), (ix,iy+1), (ix+1,iy+1), and is subdivided 5 by 5.
		/// </summary>
		internal void RenderFromPivotPoints(TCanvas cv, int PosX, int PosY)
		{
			int ix;
			int iy;
			for (ix = 1; ix <= FNumPivotX - 1; ix++) {
				// Reports the second half of the progress, 50 to just under 100, after the
				// sampling pass has reported the first half.
				FeedbackProgress(50 + checked((int)System.Math.Round((double)(50 * ix) / (double)FNumPivotX)));
				for (iy = 1; iy <= FNumPivotY - 1; iy++) {
					switch (FPlotMode) {
						case EvsaDex.TContourPlotMode.cpmMonoDots:
						case EvsaDex.TContourPlotMode.cpmDots:
							// The corner is the grid coordinate for index ix - 1; for example,
							// with a range of -5.2 to 5.2 and 11 points, ix = 1 gives -5.2 and the
							// spacing is 1.04.
							IsoQuad(cv, PosX, PosY
								, FScalePropsX[0].RangeLow + (FScalePropsX[0].RangeHigh - FScalePropsX[0].RangeLow) * (ix - 1) / (FNumPivotX - 1), FScalePropsY[0].RangeLow + (FScalePropsY[0].RangeHigh - FScalePropsY[0].RangeLow) * (iy - 1) / (FNumPivotY - 1), ((FScalePropsX[0].RangeHigh - FScalePropsX[0].RangeLow) / (FNumPivotX - 1)), ((FScalePropsY[0].RangeHigh - FScalePropsY[0].RangeLow) / (FNumPivotY - 1)), FPivotMat[ix, iy]
								, FPivotMat[ix + 1, iy], FPivotMat[ix, iy + 1], FPivotMat[ix + 1, iy + 1], 5, 5);
							break;
						case EvsaDex.TContourPlotMode.cpmColorSurface:
							IsoColQuad(cv, PosX, PosY
								, FScalePropsX[0].RangeLow + (FScalePropsX[0].RangeHigh - FScalePropsX[0].RangeLow) * (ix - 1) / (FNumPivotX - 1), FScalePropsY[0].RangeLow + (FScalePropsY[0].RangeHigh - FScalePropsY[0].RangeLow) * (iy - 1) / (FNumPivotY - 1), ((FScalePropsX[0].RangeHigh - FScalePropsX[0].RangeLow) / (FNumPivotX - 1)), ((FScalePropsY[0].RangeHigh - FScalePropsY[0].RangeLow) / (FNumPivotY - 1)), FPivotMat[ix, iy]
								, FPivotMat[ix + 1, iy], FPivotMat[ix, iy + 1], FPivotMat[ix + 1, iy + 1], 5, 5);
							break;
						default:
							break;
					}
				}
			}
		}

		/// <summary>
		/// Fills FPivotMat by asking the host for z at every grid point, including both ends of
		/// each range, so index 1 lies on RangeLow and the last index on RangeHigh. It must run
		/// before RenderFromPivotPoints, which reads only the matrix.
		/// </summary>
		internal void RenderContourplot()
		{
			ZenlaVex.TVector vv;
			int ix;
			int iy;
			double zVal;
			vv = new ZenlaVex.TVector(null);
			vv.NrOfElem = 2;
			for (ix = 1; ix <= FNumPivotX; ix++) {
				// Reports progress from about 50 / FNumPivotX up to 50 as the columns are sampled.
				FeedbackProgress(checked((int)System.Math.Round((double)(50 * ix) / (double)FNumPivotX)));
				for (iy = 1; iy <= FNumPivotY; iy++) {
					vv[1] = (FScalePropsX[0].RangeLow + (FScalePropsX[0].RangeHigh - FScalePropsX[0].RangeLow) * (ix - 1) / (FNumPivotX - 1));
					vv[2] = (FScalePropsY[0].RangeLow + (FScalePropsY[0].RangeHigh - FScalePropsY[0].RangeLow) * (iy - 1) / (FNumPivotY - 1));
					// Reset for each point so that, without a handler, the point is stored as 0
					// instead of keeping the previous value.
					zVal = 0;
					if (FOnEstimateZVal != null)
						FOnEstimateZVal(this, vv[1], vv[2], ref zVal);
					FPivotMat[ix, iy] = zVal;
				}
			}
			vv.Free();
		}

		/// <summary>
		/// Substring with a 1-based start: a start below 1 is moved to 1, a start past the end or a
		/// non-positive count gives an empty string, and the count is cut to what remains. For
		/// example, ("abc", 2, 5) gives "bc".
		/// </summary>
		private static string CopyStr(string s, int Index, int Count)
		{
			if (s == null)
				return "";
			if (Index < 1)
				Index = 1;
			if (Index > s.Length || Count <= 0)
				return "";
			if (Count > s.Length - Index + 1)
				Count = s.Length - Index + 1;
			return s.Substring(Index - 1, Count);
		}

		/// <summary>
		/// Draws the visible text labels onto the chart canvas, from slot 30 down to slot 1, so
		/// lower slots are painted over higher ones. A label's anchor (x, y) marks the lower edge
		/// of its text block; boxes, lines and text are placed relative to it.
		/// </summary>
		internal void RenderLabels(TCanvas cv, int PosX, int PosY)
		{
			int i;
			int x = 0;
			int y = 0;
			cv.Pen.Width = 1;
			for (i = 30; i >= 1; i--) {
				// A label is drawn only when it has a non-zero mode, its layer is visible and the
				// label itself is visible.
				if ((FTextLabels[i - 1].Mode != 0) && FLayerVisib[FTextLabels[i - 1].Layer - 1] && FTextLabels[i - 1].Visible) {
					int NumLines, Pos, ThisDist, CaptionWidth, j, LastDist, LineNo, nx = 0;
					// Unattached labels use pixel offsets. Horizontal attachment maps only X from
					// data to pixels and vertical attachment maps only Y; full attachment maps
					// both with R2M.
					switch (FTextLabels[i - 1].AttachToData) {
						case BelsaRel.TTxtLblAttachMode.tlaNone:
							x = PosX + checked((int)System.Math.Round(FTextLabels[i - 1].PosX));
							y = PosY + checked((int)System.Math.Round(FTextLabels[i - 1].PosY));
							break;
						case BelsaRel.TTxtLblAttachMode.tlaHoriz:
							R2M(FTextLabels[i - 1].PosX, FTextLabels[i - 1].PosY, ref x, ref y);
							x = x + PosX;
							y = PosY + checked((int)System.Math.Round(FTextLabels[i - 1].PosY));
							break;
						case BelsaRel.TTxtLblAttachMode.tlaVert:
							R2M(FTextLabels[i - 1].PosX, FTextLabels[i - 1].PosY, ref x, ref y);
							y = y + PosY;
							x = PosX + checked((int)System.Math.Round(FTextLabels[i - 1].PosX));
							break;
						case BelsaRel.TTxtLblAttachMode.tlaFull:
							R2M(FTextLabels[i - 1].PosX, FTextLabels[i - 1].PosY, ref x, ref y);
							x = x + PosX;
							y = y + PosY;
							break;
						default:
							break;
					}
					cv.Font = FTextLabels[i - 1].Font;
					// On the printer canvas, the font size is applied while the screen pixel
					// density is set, and then the density is replaced by a value taken from the
					// printer handle, so the point size is rendered at the printer's scale.
					if (cv.Equals(Borland.Vcl.Units.Printers.Printer().Canvas)) {
						cv.Font.PixelsPerInch = Borland.Vcl.Units.Forms.Screen.PixelsPerInch;
						cv.Font.Size = FTextLabels[i - 1].Font.Size;
						cv.Font.PixelsPerInch = Borland.Vcl.Units.Windows.GetDeviceCaps(Borland.Vcl.Units.Printers.Printer().Handle, 90);
					}
					cv.Pen.Color = FTextLabels[i - 1].ColorBorder;
					cv.Pen.Style = TPenStyle.psSolid;
					cv.Brush.Color = FTextLabels[i - 1].ColorBkg;
					if (FTextLabels[i - 1].Transparent)
						cv.Brush.Style = TBrushStyle.bsClear;
					else
						cv.Brush.Style = TBrushStyle.bsSolid;
					// Counts the lines by the line feed characters (code 10) and keeps the widest
					// measured segment in LastDist, which sizes the box and aligns the lines.
					NumLines = 1;
					ThisDist = 0;
					LastDist = 0;
					for (j = 1; j <= (FTextLabels[i - 1].Caption?.Length ?? 0); j++) {
						if (FTextLabels[i - 1].Caption[j - 1] == 10) {
							NumLines = NumLines + 1;
							CaptionWidth = cv.TextWidth(CopyStr(FTextLabels[i - 1].Caption, ThisDist, j - ThisDist));
							ThisDist = j;
							if (CaptionWidth > LastDist)
								LastDist = CaptionWidth;
						}
					}
					// Measures the part after the last line feed; j is one past the caption's
					// length here.
					CaptionWidth = cv.TextWidth(CopyStr(FTextLabels[i - 1].Caption, ThisDist, j - 1 - ThisDist));
					if (CaptionWidth > LastDist)
						LastDist = CaptionWidth;
					// Falls back to the width of the whole caption when nothing measurable was
					// found.
					if (LastDist == 0)
						LastDist = cv.TextWidth(FTextLabels[i - 1].Caption);
					// Pos is the height of one text line, taken from the whole caption.
					Pos = cv.TextHeight(FTextLabels[i - 1].Caption);
					// vaTop moves the anchor down by one line height and vaCenter by half a line,
					// because the drawing code treats y as the bottom of the text.
					switch (FTextLabels[i - 1].VerticalAlignment) {
						case BelsaRel.TVerticalAlignment.vaTop:
							y = y + Pos;
							break;
						case BelsaRel.TVerticalAlignment.vaCenter:
							y = y + (Pos / 2);
							break;
						default:
							break;
					}
					// Horizontal alignment moves the anchor left by half the widest line (center)
					// or by the whole of it (right).
					switch (FTextLabels[i - 1].Alignment) {
						case TAlignment.taCenter:
							x = x - (LastDist / 2);
							break;
						case TAlignment.taRightJustify:
							x = x - LastDist;
							break;
						default:
							break;
					}
					if (FTextLabels[i - 1].Visible) {
						switch (FTextLabels[i - 1].Mode) {
							// In each box, Paint's PosX and PosY equal RcLRim and RcTRim, so the
							// added and subtracted margins cancel; the box spans 4 pixels beyond
							// the text width on each side and from the top of all lines to 2
							// pixels below y.
							case BelsaRel.TTxtLblMode.tlbFilled:
								if (!FTextLabels[i - 1].Transparent) {
									cv.Pen.Color = FTextLabels[i - 1].ColorBkg;
									cv.Rectangle(
										x - 4 - RcLRim
										, y - Pos * NumLines - 2 - RcTRim
										, x + 4 + LastDist - RcLRim
										, y + 2 - RcTRim
									);
								}
								break;
							// The shadow rectangle, shifted by ShadowDx and ShadowDy, is drawn
							// first so the framed box covers all of it except the offset strip.
							case BelsaRel.TTxtLblMode.tlb3DBox:
								cv.Pen.Color = FTextLabels[i - 1].ColorShadow;
								cv.Brush.Color = FTextLabels[i - 1].ColorShadow;
								cv.Rectangle(
									x - 4 - RcLRim + FTextLabels[i - 1].ShadowDx
									, y - Pos * NumLines - 2 - RcTRim + FTextLabels[i - 1].ShadowDy
									, x + 4 + LastDist - RcLRim + FTextLabels[i - 1].ShadowDx
									, y + 2 - RcTRim + FTextLabels[i - 1].ShadowDy
								);
								cv.Pen.Color = FTextLabels[i - 1].ColorBorder;
								cv.Brush.Color = FTextLabels[i - 1].ColorBkg;
								cv.Rectangle(
									x - 4 - RcLRim
									, y - Pos * NumLines - 2 - RcTRim
									, x + 4 + LastDist - RcLRim
									, y + 2 - RcTRim
								);
								break;
							case BelsaRel.TTxtLblMode.tlbFrame:
								cv.Rectangle(
									x - 4 - RcLRim
									, y - Pos * NumLines - 2 - RcTRim
									, x + 4 + LastDist - RcLRim
									, y + 2 - RcTRim
								);
								break;
							// Optionally fills the background, then draws a single line along the
							// anchor's y across the widest line's width.
							case BelsaRel.TTxtLblMode.tlbTopLine:
								if (!FTextLabels[i - 1].Transparent) {
									cv.Pen.Color = FTextLabels[i - 1].ColorBkg;
									cv.Rectangle(
										x - 4 - RcLRim
										, y - Pos * NumLines - 2 - RcTRim
										, x + 4 + LastDist - RcLRim
										, y + 2 - RcTRim
									);
								}
								cv.Pen.Color = FTextLabels[i - 1].ColorBorder;
								cv.MoveTo(
									x - RcLRim
									, y - RcTRim
								);
								cv.LineTo(
									x + LastDist - RcLRim
									, y - RcTRim
								);
								break;
							default:
								break;
						}
						// Single-line captions are drawn once with their top one line height above
						// y.
						if (NumLines == 1) {
							cv.TextOut(x - RcLRim, y - Pos - RcTRim, FTextLabels[i - 1].Caption);
						}
						else {
							// Multi-line captions are drawn line by line from the top. Line n sits
							// at y - Pos * NumLines + n * Pos; with 3 lines of height 12, the
							// lines land at y-36, y-24 and y-12. Each line is offset within the
							// widest width by its own alignment.
							ThisDist = 0;
							LineNo = 0;
							for (j = 1; j <= (FTextLabels[i - 1].Caption?.Length ?? 0); j++) {
								if (FTextLabels[i - 1].Caption[j - 1] == 10) {
									CaptionWidth = cv.TextWidth(CopyStr(FTextLabels[i - 1].Caption, ThisDist + 1, j - ThisDist - 1));
									switch (FTextLabels[i - 1].Alignment) {
										case TAlignment.taLeftJustify:
											nx = 0;
											break;
										case TAlignment.taCenter:
											nx = (LastDist - CaptionWidth) / 2;
											break;
										case TAlignment.taRightJustify:
											nx = LastDist - CaptionWidth;
											break;
										default:
											break;
									}
									cv.TextOut(x - RcLRim + nx, y - Pos * NumLines - RcTRim + (LineNo * Pos), CopyStr(FTextLabels[i - 1].Caption, ThisDist + 1, j - ThisDist - 1));
									ThisDist = j;
									LineNo = LineNo + 1;
								}
							}
							// The text after the last line feed is the bottom line, drawn one line
							// height above y.
							CaptionWidth = cv.TextWidth(CopyStr(FTextLabels[i - 1].Caption, ThisDist + 1, j - 1 - ThisDist));
							switch (FTextLabels[i - 1].Alignment) {
								case TAlignment.taLeftJustify:
									nx = 0;
									break;
								case TAlignment.taCenter:
									nx = (LastDist - CaptionWidth) / 2;
									break;
								case TAlignment.taRightJustify:
									nx = LastDist - CaptionWidth;
									break;
								default:
									break;
							}
							cv.TextOut(x - RcLRim + nx, y - Pos - RcTRim, CopyStr(FTextLabels[i - 1].Caption, ThisDist + 1, j - 1 - ThisDist));
						}
					}
				}
			}
		}

		/// <summary>
		/// Only marks the data as stale; the redraw follows from the caller's own paint.
		/// </summary>
		internal void ProcessZoomPan(object Sender)
		{
			FInvalidDataBmp = true;
		}

		internal void ProcessResize(object Sender)
		{
			FInvalidDataBmp = true;
		}

		/// <summary>
		/// Sets the grid straight from pixel counts clamped to 10..2000, one pivot per 5 pixels and
		/// without the +1 that SetPivotRes adds, so 10 gives just 2 points.
		/// </summary>
		internal void ResizePivotMatrix(int nx, int ny)
		{
			if (nx < 10)
				nx = 10;
			if (nx > 2000)
				nx = 2000;
			if (ny < 10)
				ny = 10;
			if (ny > 2000)
				ny = 2000;
			FNumPivotX = nx / 5;
			FNumPivotY = ny / 5;
			FPivotMat.Free();
			FPivotMat = new QuameRa.TMatrix(null);
			FPivotMat.Resize(FNumPivotX, FNumPivotY);
			FInvalidDataBmp = true;
			Paint();
		}

		/// <summary>
		/// Runs when IsoColors changes: forwards the palette to any attached scale, then redraws
		/// the data with the new colours.
		/// </summary>
		internal void ChangedIsoColorsEvent(object Sender)
		{
			IsoColorsChanged();
			FInvalidDataBmp = true;
			Paint();
		}

		/// <summary>
		/// Copies the whole palette and the current low and high limits into the attached scale;
		/// with no scale attached it does nothing.
		/// </summary>
		protected internal void IsoColorsChanged()
		{
			if (FExtColScale != null) {
				FExtColScale.ColorArray.CopyFrom(IsoColors, 1, IsoColors.Size, 1);
				FExtColScale.ColorLow = FIsoLow;
				FExtColScale.ColorHigh = FIsoHigh;
			}
		}

		/// <summary>
		/// Painting is enabled only after the window exists, since Paint draws nothing while
		/// FSuppressPaint is set.
		/// </summary>
		protected internal override void CreateWnd()
		{
			base.CreateWnd();
			FSuppressPaint = false;
		}

		/// <summary>
		/// Renders the data layer into GrafBmp: sample, draw the cells, let the host draw over it,
		/// then frame the plot area. Without a matrix, only the host callback and the frame are
		/// drawn.
		/// </summary>
		protected internal override void ConstructDataBmp(TCanvas cv, int PosX, int PosY, bool BlkWhite, int FirstItem)
		{
			if (FPivotMat != null) {
				RenderContourplot();
				RenderFromPivotPoints(cv, PosX, PosY);
			}
			// The host gets the canvas by reference together with the top and left offsets of the
			// plot area relative to this canvas, in that order.
			if (FOnDataRendered != null)
				FOnDataRendered(this, ref cv, RcTRim - PosY, RcLRim - PosX);
			// The frame follows the plot area's edges, which are the control size minus both
			// margins and the shadow width.
			cv.Pen.Color = FChartFrameCol;
			cv.Pen.Style = TPenStyle.psSolid;
			cv.MoveTo(PosX, PosY);
			cv.LineTo(Width - RcLRim - RcRRim - F3DRim + PosX, PosY);
			cv.LineTo(Width - RcLRim - RcRRim - F3DRim + PosX, Height - RcTRim - RcBRim - F3DRim + PosY);
			cv.LineTo(PosX, Height - RcTRim - RcBRim - F3DRim + PosY);
			cv.LineTo(PosX, PosY);
		}

		/// <summary>
		/// Draws only when visible or at design time, and never while the form is loading or
		/// painting is suppressed. ChartBmp is rebuilt every time, while the costly GrafBmp is
		/// rebuilt only when FInvalidDataBmp is set.
		/// </summary>
		protected internal override void Paint()
		{
			if (Visible || (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDesigning) != 0)) {
				if ((((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & (int)TComponentState.csLoading) == 0) && !FSuppressPaint) {
					ConstructChartBmp(ChartBmp.Canvas);
					if (FInvalidDataBmp) {
						InitGraf(GrafBmp.Canvas, 0, 0);
						ConstructDataBmp(GrafBmp.Canvas, 0, 0, false, 0);
						// Cleared only after a complete rebuild, so an exception during rendering
						// leaves the data marked as stale.
						FInvalidDataBmp = false;
					}
					// The data bitmap is placed at the top-left margin, then labels are drawn over
					// it, so labels are never part of the cached data.
					ChartBmp.Canvas.Draw(RcLRim, RcTRim, GrafBmp);
					RenderLabels(ChartBmp.Canvas, RcLRim, RcTRim);
					DrawFinish(0, 0, ChartBmp);
				}
			}
		}

		protected internal void FeedbackProgress(int PercentDone)
		{
			if (FOnProgress != null) {
				FOnProgress(this, PercentDone);
			}
		}

		/// <summary>
		/// Draws dots where the isolines cross one grid cell by linear interpolation. The first
		/// pass walks ResX vertical lines and solves for y on each; the second walks ResY + 1
		/// horizontal lines and solves for x. Dots therefore fall on the crossings of two line
		/// families, 5 by 5 per cell as called.
		/// </summary>
		protected internal void IsoQuad(TCanvas cv, int PosX, int PosY, double x1, double y1, double dx, double dy, double z1, double z2, double z3, double z4, ushort ResX, ushort ResY)
		{
			int NrLines;
			ushort j;
			double z;
			ushort k, i;
			double z11, z22, zMin, zMax, l, r;
			int x = 0;
			int y = 0;
			// The number of levels comes from the span divided by the spacing. For example, with
			// the defaults -1..1 and 0.1, this gives 20 levels, from -1.0 to 0.9. A zero spacing
			// gives no levels.
			NrLines = FIsoDist == 0 ? 0 : checked((int)System.Math.Round((FIsoHigh - FIsoLow) / FIsoDist));

			// At fraction i / ResX across the cell, z11 interpolates the lower edge (z1 to z2) and
			// z22 the upper edge (z3 to z4); l is the matching data x.
			for (i = 0; i <= ResX - 1; i++) {
				z11 = ((z2 - z1) / ResX * i) + z1;
				z22 = ((z4 - z3) / ResX * i) + z3;
				l = (dx / ResX * i) + x1;
				// Minimum und Maximum der Hoehenwerte berechnen
				if (z22 > z11) {
					zMin = z11;
					zMax = z22;
				}
				else {
					zMin = z22;
					zMax = z11;
				}

				for (j = 1; j <= NrLines; j++) {
					z = FIsoLow + ((j - 1) * FIsoDist);
					// Strict bounds exclude levels equal to either end; they also guarantee z22
					// differs from z11, so the division on the next line is never by zero.
					if (z > zMin && z < zMax) {
						// The fraction (z - z11) / (z22 - z11) gives where the level falls along
						// dy. For example, with z11 = 0, z22 = 1 and z = 0.25, the dot lands a
						// quarter of dy above y1.
						r = ((z - z11) / (z22 - z11) * dy) + y1;
						R2M(l, r, ref x, ref y);
						if (FPlotMode == TContourPlotMode.cpmMonoDots)
							cv.set_Pixels(x - RcLRim + PosX, y - RcTRim + PosY, IsoColors[1]);
						else {
							// Scales the level to a palette index and clamps it to 1..Size. For
							// example, with 10 colours, limits -1 and 1 and a level of 0, this
							// gives index 5.
							k = checked((ushort)System.Math.Round((IsoColors.Size * (z - FIsoLow)) / (FIsoHigh - FIsoLow)));
							if (k < 1)
								k = 1;
							if (k > IsoColors.Size)
								k = checked((ushort)IsoColors.Size);
							cv.set_Pixels(x - RcLRim + PosX, y - RcTRim + PosY, IsoColors[k]);
						}
					}
				}
			}
			// This pass interpolates the left edge (z1 to z3) and the right edge (z2 to z4) at
			// fraction i / ResY and solves for x; the loop runs to ResY inclusive, so it also
			// covers the cell's top edge.
			for (i = 0; i <= ResY; i++) {
				z11 = ((z3 - z1) / ResY * i) + z1;
				z22 = ((z4 - z2) / ResY * i) + z2;
				r = (dy / ResY * i) + y1;
				// Minimum und Maximum der Hoehenwerte berechnen
				if (z22 > z11) {
					zMin = z11;
					zMax = z22;
				}
				else {
					zMin = z22;
					zMax = z11;
				}

				for (j = 1; j <= NrLines; j++) {
					z = FIsoLow + ((j - 1) * FIsoDist);
					if (z > zMin && z < zMax) {
						l = ((z - z11) / (z22 - z11) * dx) + x1;
						R2M(l, r, ref x, ref y);
						if (FPlotMode == TContourPlotMode.cpmMonoDots)
							cv.set_Pixels(x - RcLRim + PosX, y - RcTRim + PosY, IsoColors[1]);
						else {
							k = checked((ushort)System.Math.Round((IsoColors.Size * (z - FIsoLow)) / (FIsoHigh - FIsoLow)));
							if (k < 1)
								k = 1;
							if (k > IsoColors.Size)
								k = checked((ushort)IsoColors.Size);
							cv.set_Pixels(x - RcLRim + PosX, y - RcTRim + PosY, IsoColors[k]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills one grid cell with colours. When all four corners map to the same palette entry,
		/// one rectangle covers the whole cell; otherwise the cell is split into ResX by ResY
		/// sub-cells, each coloured by its interpolated z.
		/// </summary>
		protected internal void IsoColQuad(TCanvas cv, int PosX, int PosY, double x1, double y1, double dx, double dy, double z1, double z2, double z3, double z4, ushort ResX, ushort ResY)
		{
			TColor c1;
			ushort nx;
			int co;
			ushort ny;
			double z11, z44, r, l, z;
			int x1_ = 0, y1_ = 0, x2_ = 0, y2_ = 0;
			// Corner colours: values at or below FIsoLow take entry 1; higher values take round((z
			// - low) / (high - low) * Size), capped at Size.
			TColor[] w = new TColor[4];
			w[0] = IsoColors[1];
			if (z1 > FIsoLow) {
				co = checked((int)System.Math.Round(((z1 - FIsoLow) / ((FIsoHigh - FIsoLow)) * IsoColors.Size)));
				if (co > IsoColors.Size)
					co = IsoColors.Size;
				w[0] = IsoColors[co];
			}

			w[1] = IsoColors[1];
			if (z2 > FIsoLow) {
				co = checked((int)System.Math.Round(((z2 - FIsoLow) / ((FIsoHigh - FIsoLow)) * IsoColors.Size)));
				if (co > IsoColors.Size)
					co = IsoColors.Size;
				w[1] = IsoColors[co];
			}

			w[2] = IsoColors[1];
			if (z3 > FIsoLow) {
				co = checked((int)System.Math.Round(((z3 - FIsoLow) / ((FIsoHigh - FIsoLow)) * IsoColors.Size)));
				if (co > IsoColors.Size)
					co = IsoColors.Size;
				w[2] = IsoColors[co];
			}

			w[3] = IsoColors[1];
			if (z4 > FIsoLow) {
				co = checked((int)System.Math.Round(((z4 - FIsoLow) / ((FIsoHigh - FIsoLow)) * IsoColors.Size)));
				if (co > IsoColors.Size)
					co = IsoColors.Size;
				w[3] = IsoColors[co];
			}

			if (((w[1] == w[2]) && (w[2] == w[0])) && (w[2] == w[3])) {
				c1 = w[0];
				cv.Brush.Style = TBrushStyle.bsSolid;
				cv.Brush.Color = c1;
				cv.Pen.Color = c1;
				// Both cell corners are mapped to pixels; if they land on the same pixel, only
				// that pixel is set.
				R2M(x1, y1, ref x1_, ref y1_);
				R2M(x1 + dx, y1 + dy, ref x2_, ref y2_);
				if ((x1_ == x2_) && (y1_ == y2_))
					cv.set_Pixels(x1_ - RcLRim + PosX, y1_ - RcTRim + PosY, c1);
				else {
					// The larger coordinate on each axis is pushed out by one pixel, because the
					// rectangle fill stops short of its far edges; this way neighbouring cells
					// join without gaps, whichever direction the axes run.
					if (x2_ > x1_)
						x2_ = x2_ + 1;
					else
						x1_ = x1_ + 1;
					if (y2_ > y1_)
						y2_ = y2_ + 1;
					else
						y1_ = y1_ + 1;
					cv.Rectangle(x1_ - RcLRim + PosX, y1_ - RcTRim + PosY, x2_ - RcLRim + PosX, y2_ - RcTRim + PosY);
				}
			}
			else {
				// z11 and z44 interpolate the lower and upper edges at this column, and z then
				// interpolates between them at each row, which gives a bilinear value at the
				// sub-cell's lower-left corner.
				for (nx = 0; nx <= ResX - 1; nx++) {
					z11 = ((z2 - z1) / ResX * nx) + z1;
					z44 = ((z4 - z3) / ResX * nx) + z3;
					l = (dx / ResX * nx) + x1;
					for (ny = 0; ny <= ResY - 1; ny++) {
						z = ((z44 - z11) / ResY * ny) + z11;
						r = (dy / ResY * ny) + y1;
						c1 = IsoColors[1];
						if (z > FIsoLow) {
							co = checked((int)System.Math.Round(((z - FIsoLow) / ((FIsoHigh - FIsoLow)) * IsoColors.Size)));
							if (co > IsoColors.Size)
								co = IsoColors.Size;
							c1 = IsoColors[co];
						}
						cv.Brush.Style = TBrushStyle.bsSolid;
						cv.Brush.Color = c1;
						cv.Pen.Color = c1;
						R2M(l, r, ref x1_, ref y1_);
						R2M(l + dx / ResX, r + dy / ResY, ref x2_, ref y2_);
						if ((x1_ == x2_) && (y1_ == y2_))
							cv.set_Pixels(x1_ - RcLRim + PosX, y1_ - RcTRim + PosY, c1);
						else {
							if (x2_ > x1_)
								x2_ = x2_ + 1;
							else
								x1_ = x1_ + 1;
							if (y2_ > y1_)
								y2_ = y2_ + 1;
							else
								y1_ = y1_ + 1;
							cv.Rectangle(x1_ - RcLRim + PosX, y1_ - RcTRim + PosY, x2_ - RcLRim + PosX, y2_ - RcTRim + PosY);
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets the defaults: iso range -1 to 1 with spacing 0.1, colour surface mode, both axes
		/// from -5.2 to 5.2 with the second scale pair hidden, and a pivot grid of one point per 5
		/// pixels of the initial plot area.
		/// </summary>
		public TContourPlot(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			FOnEstimateZVal = null;
			FOnDataRendered = null;
			// For example, a plot area 200 pixels wide starts with 40 pivot columns.
			FNumPivotX = (Width - RcLRim - RcRRim) / 5;
			FNumPivotY = (Height - RcTRim - RcBRim) / 5;
			FInvalidDataBmp = true;
			FExtColScale = null;
			RcDataCol = TColor.clBlack;
			FPivotMat = new QuameRa.TMatrix(null);
			FPivotMat.Resize(FNumPivotX, FNumPivotY);
			FOnProgress = null;
			FIsometric = false;
			FPlotMode = TContourPlotMode.cpmColorSurface;
			FIsoLow = -1;
			FIsoDist = 0.1;
			FIsoHigh = 1;
			IsoColors = new SolteFen.TColorArray(null);
			// Connects palette edits to the redraw path, so changing IsoColors updates the plot
			// and any attached scale.
			IsoColors.set_OnChange(ChangedIsoColorsEvent);
			RcGridStyle = GridStyleType.gsPoints;
			RcGridDx = 0;
			RcGridDy = 0;
			FScalePropsY[0].RangeHigh = 5.2;
			FScalePropsY[0].RangeLow = -5.2;
			FScalePropsX[0].RangeHigh = 5.2;
			FScalePropsX[0].RangeLow = -5.2;
			for (int i = 2; i <= 2; i++) {
				FScalePropsX[i - 1].Visible = false;
				FScalePropsY[i - 1].Visible = false;
			}
			FScalePropsX[0].Visible = true;
			FScalePropsY[0].Visible = true;
		}

		/// <summary>
		/// Zooming, panning and resizing invalidate the data bitmap (whatever handlers the user
		/// sets): the host is sampled again on the next paint.
		/// </summary>
		protected internal override void DoZoomPanEvent()
		{
			ProcessZoomPan(this);
			base.DoZoomPanEvent();
		}

		/// <summary>
		/// Like zoom and pan, resizing only invalidates the data bitmap before the base class
		/// handles the resize.
		/// </summary>
		protected internal override void Resize()
		{
			ProcessResize(this);
			base.Resize();
		}

		/// <summary>
		/// Guarded by Disposed_, so a second call does nothing; the palette and the pivot matrix
		/// are released before the base class is torn down.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_) {
				IsoColors.Dispose();
				if (this.FPivotMat != null)
					this.FPivotMat.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Pixel-to-data and data-to-pixel conversion on the first scale pair, the pair that the
		/// sampling grid spans.
		/// </summary>
		public void M2R(int xin, int yin, ref double xout, ref double yout)
		{
			M2R(1, xin, yin, ref xout, ref yout);
		}

		public void R2M(double xin, double yin, ref int xout, ref int yout)
		{
			R2M(1, xin, yin, ref xout, ref yout);
		}

		/// <summary>
		/// Changes the first scale pair's range; the stale flag makes the next paint resample the
		/// function over the new range.
		/// </summary>
		public void SetRange([Borland.Delphi.Extended] double xLo, [Borland.Delphi.Extended] double yLo, [Borland.Delphi.Extended] double xHi, [Borland.Delphi.Extended] double yHi)
		{
			FInvalidDataBmp = true;
			SetRange(1, xLo, yLo, xHi, yHi);
		}

		/// <summary>
		/// Forces a full resample and redraw, for example after the host function itself has
		/// changed.
		/// </summary>
		public void DrawPlot()
		{
			FInvalidDataBmp = true;
			Paint();
		}

		public void PrintIt(double ScaleF, bool BlkWhite)
		{
			base.PrintIt(ScaleF, BlkWhite);
		}

		public void AllTextLabelsOff()
		{
			base.AllTextLabelsOff();
		}

		/// <summary>
		/// Adds a label through the base class and then triggers a full rebuild, resampling the
		/// function even though labels are drawn outside the data bitmap.
		/// </summary>
		public int AddTextLabel(double PosX, double PosY, TColor TxtColor, string Txt, int PropertyTemplate)
		{
			int Result = base.AddTextLabel(PosX, PosY, TxtColor, Txt, PropertyTemplate);
			FInvalidDataBmp = true;
			Paint();
			return Result;
		}

		public void CopyToBMP(string FName, bool BlkWhite)
		{
			base.CopyToBMP(FName, BlkWhite);
		}

		public void CopyToBitmap(TBitmap ABitmap, bool BlkWhite)
		{
			base.CopyToBitmap(ABitmap, BlkWhite);
		}

		public void CopyToClipboard(bool BlkWhite)
		{
			base.CopyToClipboard(BlkWhite);
		}

		public void CopyToClipBoardWMF(bool BlkWhite)
		{
			base.CopyToClipboardWMF(BlkWhite);
		}

		public void SetTextLabel(int Idx, double PosX, double PosY, TColor TxtColor, string Txt, int PropertyTemplate)
		{
			base.SetTextLabel(Idx, PosX, PosY, TxtColor, Txt, PropertyTemplate);
		}

		[System.Runtime.CompilerServices.IndexerName("TextLabels"), System.ComponentModel.Browsable(false)]
		public TTextLabel this[int ix]
		{
			get
			{
				return base.get_TextLabels(ix);
			}
			set
			{
				base.set_TextLabels(ix, value);
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue((short)0)]
		new public TAlign Align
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

		/// <summary> Plot title/caption. </summary>
		[System.ComponentModel.Browsable(true)]
		new public string Caption
		{
			get
			{
				return base.Caption;
			}
			set
			{
				base.Caption = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public TColor ChartColor
		{
			get
			{
				return RcChartCol;
			}
			set
			{
				SetChartColor(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public TColor ChartFrameColor
		{
			get
			{
				return FChartFrameCol;
			}
			set
			{
				SetChartFrameCol(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public TSizeConstraints Constraints
		{
			get
			{
				return base.Constraints;
			}
			set
			{
				base.Constraints = value;
			}
		}

		/// <summary> Fadenkreuz (steuerung) </summary>
		[System.ComponentModel.Browsable(true)]
		public BelsaRel.TCrossHair CrossHair
		{
			get
			{
				return GetCrossHair();
			}
			set
			{
				SetCrossHair(value);
			}
		}

		/// <summary> Lower isoline limit. </summary>
		[System.ComponentModel.Browsable(true)]
		public double IsoLow
		{
			get
			{
				return FIsoLow;
			}
			set
			{
				SetIsoLow(value);
			}
		}

		/// <summary> Upper isoline limit. </summary>
		[System.ComponentModel.Browsable(true)]
		public double IsoHigh
		{
			get
			{
				return FIsoHigh;
			}
			set
			{
				SetIsoHigh(value);
			}
		}

		/// <summary> Distance between two isolines. </summary>
		[System.ComponentModel.Browsable(true)]
		public double IsoDist
		{
			get
			{
				return FIsoDist;
			}
			set
			{
				SetIsoDist(value);
			}
		}

		/// <summary> Color scale which receives properties (color, low, high) from the contour plot.
		/// If AttachedColorScale = nil than there is no attached color scale. (default)</summary>
		[System.ComponentModel.Browsable(true)]
		public DorbeRix.TColorScale AttachedColorScale
		{
			get
			{
				return FExtColScale;
			}
			set
			{
				FExtColScale = value;
				IsoColorsChanged();
			}
		}

		[System.ComponentModel.Browsable(true)]
		public int MarginLeft
		{
			get
			{
				return RcLRim;
			}
			set
			{
				SetMarginLeft(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public int MarginRight
		{
			get
			{
				return RcRRim;
			}
			set
			{
				SetMarginRight(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public int MarginTop
		{
			get
			{
				return RcTRim;
			}
			set
			{
				SetMarginTop(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public int MarginBottom
		{
			get
			{
				return RcBRim;
			}
			set
			{
				SetMarginBottom(value);
			}
		}

		/// <summary> Function to be executed if the user clicks with the left mouse key into the chart. </summary>
		[System.ComponentModel.Browsable(true)]
		public BelsaRel.TMouseActMode MouseAction
		{
			get
			{
				return base.MouseAction;
			}
			set
			{
				base.MouseAction = value;
			}
		}

		/// <summary> Suppress cursor changes while dragging the mouse </summary>
		[System.ComponentModel.Browsable(true)]
		public bool MouseCursorFixed
		{
			get
			{
				return base.MouseCursorFixed;
			}
			set
			{
				base.MouseCursorFixed = value;
			}
		}

		/// <summary>
		/// Reads back as 5 times the larger pivot count; setting it runs SetPivotRes, which rejects
		/// values above 500.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public int PivotResolution
		{
			get
			{
				return GetPivotRes();
			}
			set
			{
				SetPivotRes(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public TScalePropsHoriz ScaleX
		{
			get
			{
				return GetScalePropsX1();
			}
			set
			{
				SetScalePropsX1(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public TScalePropsVert ScaleY
		{
			get
			{
				return GetScalePropsY1();
			}
			set
			{
				SetScalePropsY1(value);
			}
		}

		/// <summary> Window color. </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.DefaultValue(-16777201)]
		public TColor WindColor
		{
			get
			{
				return base.WindColor;
			}
			set
			{
				base.WindColor = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public TContourPlotMode PlotMode
		{
			get
			{
				return FPlotMode;
			}
			set
			{
				SetPlotMode(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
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

		/// <summary> Shadow from the bottom right corner.
		/// Must be set in pixels. </summary>
		[System.ComponentModel.Browsable(true)]
		public int ShadowWidth
		{
			get
			{
				return F3DRim;
			}
			set
			{
				SetShadowWidth(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public BelsaRel.TShadowStyle ShadowStyle
		{
			get
			{
				return base.ShadowStyle;
			}
			set
			{
				base.ShadowStyle = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public TColor ShadowColor
		{
			get
			{
				return base.ShadowColor;
			}
			set
			{
				base.ShadowColor = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public TColor ShadowBakColor
		{
			get
			{
				return base.ShadowBakColor;
			}
			set
			{
				base.ShadowBakColor = value;
			}
		}

		new public bool ShowHint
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

		/// <summary> Animation can be achieved by using Visible = false / Visible = true sequences. </summary>
		new public bool Visible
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

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TEstimateZValEvent get_OnEstimateZVal()
		{
			return this.FOnEstimateZVal;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnEstimateZVal(TEstimateZValEvent Value)
		{
			this.FOnEstimateZVal = Value;
		}

		public event TEstimateZValEvent OnEstimateZVal
		{
			// Adding a handler replaces the current one, so only one z estimator is ever active;
			// removing clears it only when the same handler is passed.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				set_OnEstimateZVal(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnEstimateZVal() == value)
					set_OnEstimateZVal(null);
			}
		}

		/// <summary> Occurs after a completed percent while data plotting, allowing to create progress-bars etc. </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public BelsaRel.TOnPercentDoneEvent get_OnProgress()
		{
			return this.FOnProgress;
		}

		/// <summary> Occurs after a completed percent while data plotting, allowing to create progress-bars etc. </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnProgress(BelsaRel.TOnPercentDoneEvent Value)
		{
			this.FOnProgress = Value;
		}

		/// <summary> Occurs after a completed percent while data plotting, allowing to create progress-bars etc. </summary>
		public event BelsaRel.TOnPercentDoneEvent OnProgress
		{
			// Same single-handler rule as OnEstimateZVal: adding replaces the current handler, and
			// removing needs the handler that is installed.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				set_OnProgress(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				if (get_OnProgress() == value)
					set_OnProgress(null);
			}
		}

		/// <summary> Occurs after data are plotted. </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TRenderEvent get_OnDataRendered()
		{
			return base.get_OnDataRendered();
		}

		/// <summary> Occurs after data are plotted. </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDataRendered(TRenderEvent Value)
		{
			base.set_OnDataRendered(Value);
		}

		/// <summary> Occurs after data are plotted. </summary>
		new public event TRenderEvent OnDataRendered
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				base.OnDataRendered += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				base.OnDataRendered -= value;
			}
		}

		/// <summary> Is called if zooming or panning is actually done </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public BelsaRel.TZoomPanEvent get_OnZoomPan()
		{
			return base.get_OnZoomPan();
		}

		/// <summary> Is called if zooming or panning is actually done </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnZoomPan(BelsaRel.TZoomPanEvent Value)
		{
			base.set_OnZoomPan(Value);
		}

		new public event BelsaRel.TZoomPanEvent OnZoomPan
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				base.OnZoomPan += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				base.OnZoomPan -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnClick()
		{
			return base.OnClick;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnClick(TNotifyEvent Value)
		{
			base.OnClick = Value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			return base.stored_OnClick();
		}

		public event TNotifyEvent OnClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				base.OnClick += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				base.OnClick -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnDblClick()
		{
			return base.OnDblClick;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnDblClick(TNotifyEvent Value)
		{
			base.OnDblClick = Value;
		}

		public event TNotifyEvent OnDblClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				base.OnDblClick += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				base.OnDblClick -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseMoveEvent get_OnMouseMove()
		{
			return base.OnMouseMove;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.OnMouseMove = Value;
		}

		public event TMouseMoveEvent OnMouseMove
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				base.OnMouseMove += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				base.OnMouseMove -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseDown()
		{
			return base.OnMouseDown;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(TMouseEvent Value)
		{
			base.OnMouseDown = Value;
		}

		public event TMouseEvent OnMouseDown
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				base.OnMouseDown += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				base.OnMouseDown -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseEvent get_OnMouseUp()
		{
			return base.OnMouseUp;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(TMouseEvent Value)
		{
			base.OnMouseUp = Value;
		}

		public event TMouseEvent OnMouseUp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				base.OnMouseUp += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				base.OnMouseUp -= value;
			}
		}

		/// <summary> Occurs if the cross hair has been moved. </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TCrossHairMoveEvent get_OnCrossHairMove()
		{
			return base.get_OnCrossHairMove();
		}

		/// <summary> Occurs if the cross hair has been moved. </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnCrossHairMove(TCrossHairMoveEvent Value)
		{
			base.set_OnCrossHairMove(Value);
		}

		/// <summary> Occurs if the cross hair has been moved. </summary>
		public event TCrossHairMoveEvent OnCrossHairMove
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				base.OnCrossHairMove += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				base.OnCrossHairMove -= value;
			}
		}

		/// <summary> Occurs if the mouse has been moved into (or out of) the chart. </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TMouseMoveInChartEvent get_OnMouseMoveInChart()
		{
			return base.get_OnMouseMoveInChart();
		}

		/// <summary> Occurs if the mouse has been moved into (or out of) the chart. </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnMouseMoveInChart(TMouseMoveInChartEvent Value)
		{
			base.set_OnMouseMoveInChart(Value);
		}

		/// <summary> Occurs if the mouse has been moved into (or out of) the chart. </summary>
		public event TMouseMoveInChartEvent OnMouseMoveInChart
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				base.OnMouseMoveInChart += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				base.OnMouseMoveInChart -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TTextLabelMoveEvent get_OnTextLabelMove()
		{
			return base.get_OnTextLabelMove();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnTextLabelMove(TTextLabelMoveEvent Value)
		{
			base.set_OnTextLabelMove(Value);
		}

		public event TTextLabelMoveEvent OnTextLabelMove
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				base.OnTextLabelMove += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				base.OnTextLabelMove -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TCanResizeEvent get_OnCanResize()
		{
			return base.OnCanResize;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnCanResize(TCanResizeEvent Value)
		{
			base.OnCanResize = Value;
		}

		new public event TCanResizeEvent OnCanResize
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				base.OnCanResize += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				base.OnCanResize -= value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnResize()
		{
			return base.OnResize;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnResize(TNotifyEvent Value)
		{
			base.OnResize = Value;
		}

		new public event TNotifyEvent OnResize
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				base.OnResize += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				base.OnResize -= value;
			}
		}

		/// <summary>
		/// Runs the unit's class constructor first, so its setup, such as the message lookup used
		/// by SetPivotRes, is done before any instance is created.
		/// </summary>
		static TContourPlot()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EvsaDex.Units.EvsaDex).TypeHandle);
		}
	}
}
