using Borland.Vcl;
using MideVio;

namespace EvsaDex
{
	/// <summary>
	/// The standard layouts of a chart (StandardLayout), indexed by TrcLayout: the rims, the place
	/// of the chart caption, and where each of the two X and two Y scales stands. A scale's
	/// ScalePos moves it outwards from the plot area, so a second scale on the same side stands
	/// beside the first.
	/// </summary>
	internal static class TRChartLayouts
	{
		internal struct TScaleLayout
		{
			internal TScaleLabelLocation ScaleLocat;
			internal int SCaptPosX, SCaptPosY;
			internal TAlignment SCaptAlign;
			internal TScaleUnitAnchor SCaptAnchor;
			internal int ScalePos;
			internal bool Visible;
		}

		internal struct TLayout
		{
			internal int FLRim, FRRim, FTRim, FBRim;
			internal int CaptionX, CaptionY;
			internal TAlignment CaptAlign;
			internal TCaptionAnchorHoriz CaptAnchorX;
			internal TCaptionAnchorVert CaptAnchorY;
			internal TScaleLayout[] ScalesX, ScalesY;
		}

		/// <summary>
		/// A scale at loc, moved out by pos. Its caption stands in a corner of the chart: an X
		/// scale's at the right end of its side, below (or above) its own labels, a Y scale's at
		/// the top of its side. outer is the pos of the outermost scale on that side.
		/// </summary>
		private static TScaleLayout Scale(TScaleLabelLocation loc, int pos, bool visible, int outer = 0)
		{
			var sl = new TScaleLayout { ScaleLocat = loc, ScalePos = pos, Visible = visible };
			switch (loc)
			{
				case TScaleLabelLocation.sllBottom:
					sl.SCaptAnchor = TScaleUnitAnchor.uaSclBotRgt; sl.SCaptPosX = -4; sl.SCaptPosY = -16 - outer + pos; sl.SCaptAlign = TAlignment.taRightJustify;
					break;
				case TScaleLabelLocation.sllTop:
					sl.SCaptAnchor = TScaleUnitAnchor.uaSclTopRgt; sl.SCaptPosX = -4; sl.SCaptPosY = 2 + outer - pos; sl.SCaptAlign = TAlignment.taRightJustify;
					break;
				case TScaleLabelLocation.sllLeft:
					sl.SCaptAnchor = TScaleUnitAnchor.uaSclTopLft; sl.SCaptPosX = 4; sl.SCaptPosY = 2 + pos / 3; sl.SCaptAlign = TAlignment.taLeftJustify;
					break;
				default:
					sl.SCaptAnchor = TScaleUnitAnchor.uaSclTopRgt; sl.SCaptPosX = -4; sl.SCaptPosY = 2; sl.SCaptAlign = TAlignment.taRightJustify;
					break;
			}
			return sl;
		}

		private static TLayout Layout(int l, int r, int t, int b, TScaleLayout x1, TScaleLayout x2, TScaleLayout y1, TScaleLayout y2) =>
			new TLayout
			{
				FLRim = l, FRRim = r, FTRim = t, FBRim = b, CaptionX = 0, CaptionY = 2, CaptAlign = TAlignment.taCenter,
				CaptAnchorX = TCaptionAnchorHoriz.cahChartCenter, CaptAnchorY = TCaptionAnchorVert.cavControlTop,
				ScalesX = new[] { x1, x2 }, ScalesY = new[] { y1, y2 }
			};

		internal static readonly TLayout[] LayoutData =
		{
			// rcl_X1Bottom_Y1Left: one X scale below, one Y scale on the left
			Layout(50, 10, 16, 32, Scale(TScaleLabelLocation.sllBottom, 0, true), Scale(TScaleLabelLocation.sllTop, 0, false),
				Scale(TScaleLabelLocation.sllLeft, 0, true), Scale(TScaleLabelLocation.sllRight, 0, false)),
			// rcl_X1Bottom_Y2Left: one X scale below, both Y scales on the left
			Layout(95, 10, 16, 32, Scale(TScaleLabelLocation.sllBottom, 0, true), Scale(TScaleLabelLocation.sllTop, 0, false),
				Scale(TScaleLabelLocation.sllLeft, 0, true), Scale(TScaleLabelLocation.sllLeft, 45, true)),
			// rcl_X1Bottom_Y2Both: one X scale below, a Y scale on either side
			Layout(50, 50, 16, 32, Scale(TScaleLabelLocation.sllBottom, 0, true), Scale(TScaleLabelLocation.sllTop, 0, false),
				Scale(TScaleLabelLocation.sllLeft, 0, true), Scale(TScaleLabelLocation.sllRight, 0, true)),
			// rcl_X2Bottom_Y2Left: both X scales below, both Y scales on the left
			Layout(95, 10, 16, 62, Scale(TScaleLabelLocation.sllBottom, 0, true, 30), Scale(TScaleLabelLocation.sllBottom, 30, true, 30),
				Scale(TScaleLabelLocation.sllLeft, 0, true), Scale(TScaleLabelLocation.sllLeft, 45, true)),
			// rcl_X2Both_Y2Both: an X scale below and above, a Y scale on either side
			Layout(50, 50, 32, 32, Scale(TScaleLabelLocation.sllBottom, 0, true), Scale(TScaleLabelLocation.sllTop, 0, true),
				Scale(TScaleLabelLocation.sllLeft, 0, true), Scale(TScaleLabelLocation.sllRight, 0, true)),
		};
	}
}
