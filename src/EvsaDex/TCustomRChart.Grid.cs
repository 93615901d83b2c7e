using System.Collections.Generic;
using Borland.Vcl;

namespace EvsaDex
{
	/// <summary>
	/// The grid painter and the line batching of ConstructDataBmp: consecutive DrawTo items are
	/// gathered into one polyline (up to the length of the render state's point buffer) and drawn
	/// when a pen change or another item kind comes, or at the end.
	/// </summary>
	public partial class TCustomRChart
	{
		/// <summary>
		/// Draws the grid of GridStyle in GridColor over the plot area: every GridDx / GridDy data
		/// units of the active layer; at the ticks of its scales when GridDx / GridDy is below 0
		/// (the default, -1); in no place along that axis when it is 0 (the Smith chart's and the
		/// contour plot's "no standard grid"). Dotted styles draw dotted lines, gsPoints only the
		/// crossings.
		/// </summary>
		internal static void DrawGrid(TCustomRChart rc, ref TRenderState st)
		{
			List<int> xs = rc.GridPositions(true), ys = rc.GridPositions(false);
			TCanvas cv = st.cv;
			int w = rc.GrafBmp.Width, h = rc.GrafBmp.Height;
			TPenStyle oldStyle = cv.Pen.Style;
			TColor oldColor = cv.Pen.Color;
			int oldWidth = cv.Pen.Width;
			cv.Pen.Color = rc.RcGridCol;
			cv.Pen.Width = 1;
			GridStyleType gs = rc.RcGridStyle;
			cv.Pen.Style = gs == GridStyleType.gsHorizDotLines || gs == GridStyleType.gsVertDotLines || gs == GridStyleType.gsDotLines
				? TPenStyle.psDot : TPenStyle.psSolid;
			bool vert = gs == GridStyleType.gsVertLines || gs == GridStyleType.gsLines || gs == GridStyleType.gsVertDotLines || gs == GridStyleType.gsDotLines;
			bool horiz = gs == GridStyleType.gsHorizLines || gs == GridStyleType.gsLines || gs == GridStyleType.gsHorizDotLines || gs == GridStyleType.gsDotLines;
			if (gs == GridStyleType.gsPoints)
			{
				foreach (int x in xs)
					foreach (int y in ys)
						cv.set_Pixels(x + st.PosX, y + st.PosY, rc.RcGridCol);
			}
			if (vert)
				foreach (int x in xs)
				{
					cv.MoveTo(x + st.PosX, st.PosY);
					cv.LineTo(x + st.PosX, h + st.PosY);
				}
			if (horiz)
				foreach (int y in ys)
				{
					cv.MoveTo(st.PosX, y + st.PosY);
					cv.LineTo(w + st.PosX, y + st.PosY);
				}
			cv.Pen.Style = oldStyle;
			cv.Pen.Color = oldColor;
			cv.Pen.Width = oldWidth;
		}

		/// <summary>The grid's pixel positions inside the plot area along X (or Y).</summary>
		private List<int> GridPositions(bool AlongX)
		{
			var res = new List<int>();
			TScaleProps sp = AlongX ? FScalePropsX[FActiveLayer - 1] : FScalePropsY[FActiveLayer - 1];
			double step = AlongX ? RcGridDx : RcGridDy;
			double lo = System.Math.Min(sp.RangeLow, sp.RangeHigh), hi = System.Math.Max(sp.RangeLow, sp.RangeHigh);
			var values = new List<double>();
			if (step > 0)
				for (double v = System.Math.Ceiling(lo / step) * step; v <= hi; v += step) values.Add(v);
			else if (step < 0)
			{
				int n = AlongX ? GetTickPosXCnt() : GetTickPosYCnt();
				for (int i = 1; i <= n; i++) values.Add(AlongX ? GetTickPosX(i) : GetTickPosY(i));
			}
			foreach (double v in values)
			{
				int px = 0, py = 0;
				R2M(FActiveLayer, AlongX ? v : 0, AlongX ? 0 : v, ref px, ref py);
				res.Add(AlongX ? px - RcLRim : py - RcTRim);
			}
			return res;
		}

		/// <summary>Draws the gathered polyline, if any; the pen then stands at its end, where the next one starts.</summary>
		internal static void FlushPolyline(ref TRenderState st, TCustomRChart rc)
		{
			if (rc.FNumPolyPoints > 1)
			{
				st.cv.MoveTo(st.Poly[0].X, st.Poly[0].Y);
				for (int i = 1; i < rc.FNumPolyPoints; i++) st.cv.LineTo(st.Poly[i].X, st.Poly[i].Y);
				st.LastMoveToX = st.Poly[rc.FNumPolyPoints - 1].X;
				st.LastMoveToY = st.Poly[rc.FNumPolyPoints - 1].Y;
			}
			rc.FNumPolyPoints = 0;
		}

		/// <summary>Adds a DrawTo point to the polyline, which starts at the last MoveTo (or the last point drawn).</summary>
		internal static void AddPolylinePoint(ref TRenderState st, TCustomRChart rc, int x, int y)
		{
			if (rc.FNumPolyPoints == 0)
			{
				st.Poly[0].X = st.LastMoveToX;
				st.Poly[0].Y = st.LastMoveToY;
				rc.FNumPolyPoints = 1;
			}
			st.Poly[rc.FNumPolyPoints].X = x;
			st.Poly[rc.FNumPolyPoints].Y = y;
			rc.FNumPolyPoints++;
			if (rc.FNumPolyPoints == st.Poly.Length) FlushPolyline(ref st, rc);
		}
	}
}
