using System.Runtime.InteropServices;
using Borland.Vcl;

namespace TalleRel
{
	/// <summary>
	/// Raised before a scale tick label is drawn. Canvas and CurrentTickLabel are passed by ref, so
	/// a handler can change the drawing surface or the label text; ChartX and ChartY give the label
	/// position.
	/// </summary>
	public delegate void Tp3BeforeDrawScaleLabelEvent(object Sender, ref TCanvas Canvas, TP3ScaleKind ScaleType, ref string CurrentTickLabel, int ChartX, int ChartY);

	/// <summary>The axes of a 3D plot.</summary>
	public enum TP3ScaleKind { p3skX, p3skY, p3skZ }
	/// <summary>How the surface of a 3D plot is drawn: a mesh, waterfall lines in one direction, or a grid.</summary>
	public enum TMeshKind { mkMesh, mkWaterfallHorz, mkWaterfallVert, mkWaterfallDiag, mkGrid }
	/// <summary>Fill colours of a 3D plot: a blend of the low and high colours, or of low, mid and high.</summary>
	public enum TColorCodingMode { ccmTwoColors, ccmThreeColors }
	/// <summary>Raised by a mouse action on a 3D plot; a handler may change the new view.</summary>
	public delegate void TMouseActionEvent(object Sender, ref int CenterX, ref int CenterY, ref double RotXAngle, ref double RotZAngle, ref double Magnification, TShiftState Shift);
	public delegate void TMouseMoveOverPlotEvent(object Sender, bool OverPlot, TShiftState Shift, int CellX, int CellY);
	/// <summary>Raised before a cell's polygon is filled; a handler may fill it itself (OverrideFill) or change its colour.</summary>
	public delegate void TBeforeRenderPolygonEvent(object Sender, ref TCanvas Canvas, ref bool OverrideFill, int CellX, int CellY, TPoint[] Poly, ref TColor FillColor);
	/// <summary>The canvas is passed by ref, so a handler may replace it.</summary>
	public delegate void TRenderEvent(object Sender, ref TCanvas Canvas);
} // TalleRel

namespace EvsaDex
{
	/// <summary>
	/// Field order is left to the runtime, so this struct must not be relied on for any fixed
	/// memory layout.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct TRenderState
	{
		public TCanvas cv;
		public double f;
		public int PosX;
		public int PosY;
		public TPoint[] Poly;
		public int LastMoveToX;
		public int LastMoveToY;
	}
	internal enum TScaleLabelLocation : byte
	{
		sllLeft,
		sllRight,
		sllTop,
		sllBottom
	}
	public enum GridStyleType : byte
	{
		gsNone,
		gsPoints,
		gsVertLines,
		gsHorizLines,
		gsLines,
		gsHorizDotLines,
		gsVertDotLines,
		gsDotLines
	}
	/// <summary>
	/// Selects which part of the background the area colour fills, bounded by the area coordinates
	/// of TBakGndImg.
	/// </summary>
	public enum TBGAreaMode : byte
	{
		bamNone,
		bamLeft,
		bamRight,
		bamTop,
		bamBottom,
		bamVStripe,
		bamHStripe,
		bamRect
	}
	public enum TCaptionAnchorHoriz : byte
	{
		cahControlLeft,
		cahChartLeft,
		cahChartCenter,
		cahChartRight,
		cahControlRight
	}
	public enum TCaptionAnchorVert : byte
	{
		cavControlTop,
		cavChartTop,
		cavChartCenter,
		cavChartBottom,
		cavControlBottom
	}
	public enum TContourPlotMode : byte
	{
		cpmDots,
		cpmMonoDots,
		cpmColorSurface
	}

	public delegate void TCrossHairMoveEvent(object Sender, BelsaRel.TCrossHair WhichCrossHair);
	/// <summary>
	/// A handler writes the estimated value into z for the point (x, y).
	/// </summary>
	public delegate void TEstimateZValEvent(object Sender, double x, double y, ref double z);
	public delegate void TMouseMoveInChartEvent(object Sender, bool InChart, TShiftState Shift, double rMousePosX, double rMousePosY);

	/// <summary>
	/// The canvas is passed by ref, so a handler may replace it.
	/// </summary>
	public delegate void TRenderEvent(object Sender, ref TCanvas Canvas, int Top, int Left);
	public enum TScaleLocationHoriz : byte
	{
		slTop,
		slBottom
	}
	public enum TScaleLocationVert : byte
	{
		slLeft,
		slRight
	}
	public enum TTextBkg : byte
	{
		tbClear,
		tbSolid
	}
	public delegate void TTextLabelMoveEvent(object Sender, TTextLabel WhichTextLabel);
	public enum TrcItem : byte
	{
		tkNone,
		tkMarkAt,
		tkLine,
		tkLineto,
		tkRect,
		tkRectFrame,
		tk3DBar,
		tkText,
		tkMoveTo,
		tkEllipse,
		tkEverything,
		tkNotMoveTo,
		tkMoveRelPix,
		tkLineRelPix,
		tkArrow,
		tkTextOfs,
		tkRectRelPix
	}
	public enum TrcLayout : byte
	{
		rcl_X1Bottom_Y1Left,
		rcl_X1Bottom_Y2Left,
		rcl_X1Bottom_Y2Both,
		rcl_X2Bottom_Y2Left,
		rcl_X2Both_Y2Both
	}
} // EvsaDex
