/*
 * Renders the chart's static frame onto a canvas: it fills the control area, optionally draws a 3D
 * rim with a drop shadow on the bottom and right, then places the caption relative to the chart
 * area or the control. Afterwards it recomputes scaling, repaints the first two X and Y scales,
 * and raises the scales-rendered event with the canvas.
 */
using System;

namespace EvsaDex
{
	public partial class TCustomRChart : Borland.Vcl.TCustomControl
	{
		// Construct ChartBmp -----------
		protected internal void ConstructChartBmp(Borland.Vcl.TCanvas cv)
		{
			int i, ss, tw, ty;
			Borland.Vcl.TPoint[] pp = new Borland.Vcl.TPoint[4];

			// The bitmap is resized to the control first, so every later coordinate uses the
			// current control size.
			ChartBmp.Width = base.Width;
			ChartBmp.Height = base.Height;
			cv.Pen.Style = Borland.Vcl.TPenStyle.psSolid;
			cv.Pen.Mode = Borland.Vcl.TPenMode.pmCopy;
			cv.Brush.Color = RcWindCol;
			cv.Pen.Color = RcWindCol;
			cv.Rectangle(0, 0, base.Width, base.Height);
			// A rim of width F3DRim is drawn only when it is positive; the chart face is then
			// outlined inset by that width.
			if (F3DRim > 0)
			{
				cv.Brush.Color = RcShadowBakCol;
				cv.Pen.Color = RcShadowBakCol;
				// These two squares fill the top-right and bottom-left corners, where the angled
				// shadow polygons leave gaps.
				cv.Rectangle(ChartBmp.Width - F3DRim, 0, ChartBmp.Width, F3DRim);
				cv.Rectangle(0, ChartBmp.Height - F3DRim, F3DRim, ChartBmp.Height);
				cv.Brush.Color = FShadowColor;
				ss = 0;
				switch (RcShadowStyle)
				{
					case BelsaRel.TShadowStyle.shsUserDef:
						cv.Pen.Color = FShadowColor;
						// ss sets where the angled shadow starts: F3DRim-1 for user-defined, 0 for
						// reversed altitude, and 0 for any other style, which also keeps the
						// current pen colour.
						ss = F3DRim - 1;
						break;
					case BelsaRel.TShadowStyle.shsReversedAltitude:
						cv.Pen.Color = Borland.Vcl.Units.Graphics.clBlack;
						ss = 0;
						break;
				}
				pp[0] = Borland.Vcl.Units.Types.Point(ss, ChartBmp.Height - F3DRim);
				pp[1] = Borland.Vcl.Units.Types.Point(F3DRim - 1, ChartBmp.Height - 1);
				pp[2] = Borland.Vcl.Units.Types.Point(ChartBmp.Width - 1, ChartBmp.Height - 1);
				pp[3] = Borland.Vcl.Units.Types.Point(ChartBmp.Width - F3DRim, ChartBmp.Height - F3DRim);
				cv.Polygon(pp);
				pp[0] = Borland.Vcl.Units.Types.Point(ChartBmp.Width - F3DRim, ChartBmp.Height - F3DRim);
				pp[1] = Borland.Vcl.Units.Types.Point(ChartBmp.Width - 1, ChartBmp.Height - 1);
				pp[2] = Borland.Vcl.Units.Types.Point(ChartBmp.Width - 1, F3DRim - 1);
				pp[3] = Borland.Vcl.Units.Types.Point(ChartBmp.Width - F3DRim, ss);
				cv.Polygon(pp);
				cv.Pen.Color = Borland.Vcl.Units.Graphics.clBlack;
				cv.Pen.Style = Borland.Vcl.TPenStyle.psSolid;
				cv.MoveTo(0, 0);
				cv.LineTo(base.Width - F3DRim, 0);
				cv.LineTo(base.Width - F3DRim, base.Height - F3DRim);
				cv.LineTo(0, base.Height - F3DRim);
				cv.LineTo(0, 0);
			}
			{
				cv.Pen.Color = FChartFrameCol;
				cv.Brush.Style = Borland.Vcl.TBrushStyle.bsClear;
				cv.Font = this.Font;
				if (object.Equals(cv, Borland.Vcl.Units.Printers.Printer().Canvas))
				{
					// The size is set while PixelsPerInch is the screen value, then PixelsPerInch
					// is switched to the printer value, so printed text keeps the on-screen point
					// size.
					cv.Font.PixelsPerInch = Borland.Vcl.Units.Forms.Screen.PixelsPerInch;
					cv.Font.Size = this.Font.Size;
					cv.Font.PixelsPerInch = Borland.Vcl.Units.Windows.GetDeviceCaps(Borland.Vcl.Units.Printers.Printer().Handle, 90);
				}
				tw = cv.TextWidth(FChartCaption);
				ss = FCaptPosX; ty = FCaptPosY;
				switch (FCaptAnchorX)
				{
                    case TCaptionAnchorHoriz.cahChartLeft:
                        ss+=RcLRim;
                        break;
                    case TCaptionAnchorHoriz.cahChartCenter:
                        // Example: Width 400, RcLRim 50, RcRRim 30, F3DRim 4, FCaptPosX 0 gives
                        // 50+(400-50-30-4)/2 = 208.
                        ss=ss+RcLRim+(base.Width-RcLRim-RcRRim-F3DRim)/2;
                        break;
                    case TCaptionAnchorHoriz.cahChartRight:
                        ss=ss+base.Width-RcRRim-F3DRim;
                        break;
                    case TCaptionAnchorHoriz.cahControlRight:
						ss += base.Width;
                        break;
				}
				switch (FCaptAnchorY)
				{
                    case TCaptionAnchorVert.cavChartTop:
                        ty+=RcTRim;
                        break;
                    case TCaptionAnchorVert.cavChartCenter:
                        ty=ty+RcTRim+(Height-RcTRim-RcBRim-F3DRim)/2;
                        break;
                    case TCaptionAnchorVert.cavChartBottom:
                        ty=ty+Height-RcBRim;
                        break;
                    case TCaptionAnchorVert.cavControlBottom:
						ty += base.Height;
                        break;
				}
				// With alignment 0, TextOut treats (ss, ty) as the text's top-left corner, so the
				// horizontal alignment below subtracts all or half of the caption width from ss.
				Borland.Vcl.Units.Windows.SetTextAlign(cv.Handle, 0x0000);
				switch (FCaptAlignment)
				{
					case Borland.Vcl.TAlignment.taLeftJustify:
						cv.TextOut(ss, ty, FChartCaption);
						break;
					case Borland.Vcl.TAlignment.taRightJustify:
						cv.TextOut(ss - tw, ty, FChartCaption);
						break;
                    case Borland.Vcl.TAlignment.taCenter:
                        cv.TextOut(ss-tw/2,ty,FChartCaption);
                        break;
				}
			}
			AdjustScaling();
			// Only indices 0 and 1 of each scale array are repainted.
			for (i = 0; i < 3 - 1; i++)
				FScalesX[i].ForcePaint();
			for (i = 0; i < 3 - 1; i++)
				FScalesY[i].ForcePaint();
			if (FOnScalesRendered != null) FOnScalesRendered(this,ref cv, 0, 0);
		}
	}
}
