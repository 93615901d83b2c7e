/*
 * Renders a matrix of values as a rotatable 3D surface inside a custom control, with an optional
 * bounding cube, colour-coded cells and scaled axes. Paint clears an off-screen bitmap with
 * InitGraf and lets ConstructDataBmp project each grid cell through the rotation matrix FRotMat,
 * the per-axis scale factors, FMagnify and the centre FCentX/FCentY; the finished bitmap is then
 * copied to the screen. Property setters store a value and repaint; view-angle setters first
 * rebuild FRotMat with CalcRotMatrix, and range setters refresh the Z calibration with
 * AdjustScaling. Mouse drags change angles, zoom or centre relative to anchors taken while no drag
 * bit is set. ProjMapX/Y/Z, filled while rendering, let WMMouseMoveOverPlot report the cell under
 * the pointer.
 */
namespace TalleRel
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	
	using Borland.Delphi;
	using Borland.Vcl;
	
	using GarveVan;
	using EvraNix;
	using BelsaRel;
	using QuameRa;
	
	[Borland.Delphi.TUnitNameAttribute("TalleRel")]
	public partial class TPlot3D: TCustomControl
	{
		
		/// <summary>
		/// Off-screen bitmap that Paint draws into before copying it to Canvas in one step;
		/// InitGraf resizes it to the full control on every paint.
		/// </summary>
		internal Borland.Vcl.TBitmap GrafBmp;
		
		/// <summary>
		/// Colour handed to DrawFrame for the control's frame.
		/// </summary>
		internal Borland.Vcl.TColor FFrameCol;
		
		/// <summary>
		/// Current drag mode read by MouseMove; setting it through the property does not repaint.
		/// </summary>
		internal BelsaRel.TMouseActMode FMouseAction;
		
		
		/// <summary>
		/// Data ranges of the three axes. DrawAxis labels ticks across each range, but only the Z
		/// pair feeds AdjustScaling, which maps data values onto the cube height.
		/// </summary>
		internal double FRangeLowX;
		
		internal double FRangeHighX;
		
		internal double FRangeLowY;
		
		internal double FRangeHighY;
		
		internal double FRangeLowZ;
		
		internal double FRangeHighZ;
		
		/// <summary>
		/// Axis colours, used both for the tick lines and for the label text.
		/// </summary>
		internal Borland.Vcl.TColor FColorXAx;
		
		internal Borland.Vcl.TColor FColorYAx;
		
		internal Borland.Vcl.TColor FColorZAx;
		
		/// <summary>
		/// Cube colours: frame lines and front edges, hidden edges drawn behind the grid, and the
		/// two ends of the face shading blend.
		/// </summary>
		internal Borland.Vcl.TColor FColorCubeFrame;
		
		internal Borland.Vcl.TColor FColorCubeHidLin;
		
		internal Borland.Vcl.TColor FColorCubeFaceHi;
		
		internal Borland.Vcl.TColor FColorCubeFaceLo;
		
		
		/// <summary>
		/// Axis captions drawn by DrawAxis; in the setters a null caption and an empty one compare
		/// equal.
		/// </summary>
		internal string FCaptX;
		
		internal string FCaptY;
		
		internal string FCaptZ;
		
		/// <summary>
		/// Pixel distances of the axis captions: X and Y are placed perpendicular to their axis at
		/// its midpoint, Z is offset horizontally from the axis's low end.
		/// </summary>
		internal int FLabDistX;
		
		internal int FLabDistY;
		
		internal int FLabDistZ;
		
		
		/// <summary>
		/// Decimal places requested for tick labels; the setters clamp them to -2..12, and DrawAxis
		/// hands them to CalcM together with the axis range.
		/// </summary>
		internal int FDecPlaceX;
		
		internal int FDecPlaceY;
		
		internal int FDecPlaceZ;
		internal BelsaRel.TBoundingBox FBoundBox;
		
		internal Borland.Vcl.TColor FColorBakGnd;
		/// <summary>
		/// Selects how ConstructDataBmp outlines each cell: full mesh, waterfall lines along one
		/// direction, a diagonal, or corner dots.
		/// </summary>
		internal TMeshKind FMeshKind;
		
		internal Borland.Vcl.TColor FColorMesh;
		
		/// <summary>
		/// Fill colours at the bottom, middle and top of the colour scale; in drawing, the middle
		/// one is used only by three-colour coding.
		/// </summary>
		internal Borland.Vcl.TColor FColorFillHigh;
		
		internal Borland.Vcl.TColor FColorFillMid;
		
		internal Borland.Vcl.TColor FColorFillLow;
		
		/// <summary>
		/// Data values that map to the first and last colour of the fill scale. The setters keep
		/// FColorScaleLow strictly below FColorScaleHigh, because CalcColorCoding divides by their
		/// difference.
		/// </summary>
		internal double FColorScaleLow;
		
		internal double FColorScaleHigh;
		
		/// <summary>
		/// Chooses two-colour or three-colour blending in CalcColorCoding; a mode not matched there
		/// behaves like two-colour.
		/// </summary>
		internal TColorCodingMode FColorCodingMode;
		
		/// <summary>
		/// Line colours for black, grey and white lines; SetColorScheme replaces the grey and white
		/// ones.
		/// </summary>
		internal Borland.Vcl.TColor FColBlackLine;
		
		internal Borland.Vcl.TColor FColGrayLine;
		
		internal Borland.Vcl.TColor FColWhiteLine;
		
		/// <summary>
		/// Scheme that decides which line colours SetColorScheme stores.
		/// </summary>
		internal BelsaRel.TColorScheme FColorScheme;
		
		/// <summary>
		/// Frame style passed to DrawFrame after the data has been rendered.
		/// </summary>
		internal BelsaRel.TFrameStyle FFrameStyle;
		
		/// <summary>
		/// View angles in degrees: index 0 is the tilt and index 2 the turn used by CalcRotMatrix.
		/// Index 1 is only ever assigned 0.
		/// </summary>
		internal double[] FViewAngle = new double[3];
		
		/// <summary>
		/// Bounds for the view angles. Only the mamRotate drag clamps against them, and the
		/// constructor sets all of them to 0..360.
		/// </summary>
		internal double[] FViewAngLimLow = new double[3];
		
		internal double[] FViewAngLimHigh = new double[3];
		
		/// <summary>
		/// Whether ConstructDataBmp draws each axis; the setters store and repaint on every
		/// assignment.
		/// </summary>
		internal bool FVisibleXax;
		
		internal bool FVisibleYax;
		
		internal bool FVisibleZax;
		
		/// <summary>
		/// Zoom factor applied to every projected point after rotation; SetMagnify and the zoom
		/// drags clamp it into MinMagnify..MaxMagnify.
		/// </summary>
		internal double FMagnify;
		
		/// <summary>
		/// Magnification at the start of the current drag. Zoom drags add their offset to this
		/// value rather than to the live one, so the result depends only on the total mouse travel.
		/// </summary>
		internal double FMagAnchor;
		/// <summary>
		/// When false, mesh lines are drawn in each cell's fill colour and blend into it.
		/// </summary>
		internal bool FMeshVisible;
		
		/// <summary>
		/// Tick counts per axis (0 = X, 1 = Y, 2 = Z), clamped to 2..20 by the setters and handed
		/// by DrawAxis to CalcScalePars.
		/// </summary>
		internal int[] FNTicks = new int[3];
		
		
		/// <summary>
		/// Single-handler events raised during rendering and mouse handling; each one is checked
		/// for null before it is invoked.
		/// </summary>
		internal Tp3BeforeDrawScaleLabelEvent FOnBefDrawSclLab;
		
		
		internal TMouseActionEvent FOnMouseAction;
		
		internal TRenderEvent FOnDataRendered;
		
		internal TMouseMoveOverPlotEvent FOnMMvOverPlot;
		
		internal TBeforeRenderPolygonEvent FOnBefRndPolygon;
		/// <summary>
		/// Linear calibration z' = FCalibZk * z + FCalibZd from data units to cube units, set by
		/// AdjustScaling and applied by CalcIntZ.
		/// </summary>
		internal double FCalibZk;
		
		internal double FCalibZd;
		/// <summary>
		/// When true, a cell is coloured by the mean of its four corner values; otherwise it is
		/// coloured by the largest of them.
		/// </summary>
		internal bool FColorCodeAvg;
		
		/// <summary>
		/// Screen position of the plot origin in control pixels; every projection adds it after
		/// magnification.
		/// </summary>
		internal int FCentX;
		
		internal int FCentY;
		/// <summary>
		/// While true, the centre follows the control size (half of Width and Height), and the
		/// CentX/CentY setters discard their argument.
		/// </summary>
		internal bool FAutoCenter;
		
		/// <summary>
		/// Centre, angles and magnification captured by MouseMove while no drag bit is set. A drag
		/// computes the new state from these values plus the mouse offset.
		/// </summary>
		internal int FCentXAnchor;
		
		internal int FCentYAnchor;
		
		internal double[] FAngleAnchor = new double[3];
		
		/// <summary>
		/// Smallest and largest value in GridMat, refreshed by GridMatChanged and used by AutoScale
		/// for the Z factor.
		/// </summary>
		internal double FMinZ;
		internal double FMaxZ;
		/// <summary>
		/// Per-axis factors that multiply the cube-unit coordinates before rotation; they are 1 by
		/// default and are set by the ScaleFact properties, AutoScale and Reset.
		/// </summary>
		internal double FSclXIntern;
		
		internal double FSclYIntern;
		
		internal double FSclZIntern;
		/// <summary>
		/// While true, Paint draws nothing and GridMatChanged skips its update; clearing the flag
		/// through SetSuppressPaint replays both.
		/// </summary>
		internal bool FSuppressPaint;
		
		/// <summary>
		/// 3x3 rotation matrix built by CalcRotMatrix. Row 0 gives screen X and row 1 screen Y; row
		/// 2 is a depth used only to pick the hidden and front cube corners.
		/// </summary>
		internal double[,] FRotMat = new double[3, 3];
		
		/// <summary>
		/// The eight cube corners at -150 or +150 in each coordinate. The corner index works as
		/// bits: 4 selects X, 2 selects Y and 1 selects Z (see SetCubeCorners).
		/// </summary>
		internal double[,] CubeCorners = new double[8, 3];
		
		/// <summary>
		/// Mouse position in control pixels at which the current drag started.
		/// </summary>
		internal int MouseAnchorX;
		
		internal int MouseAnchorY;
		
		/// <summary>
		/// Screen X and Y of every grid node from the last render, indexed like GridMat from 1;
		/// WMMouseMoveOverPlot hit-tests cells against them.
		/// </summary>
		public QuameRa.TIntMatrix ProjMapX;
		
		public QuameRa.TIntMatrix ProjMapY;
		
		/// <summary>
		/// Drawing-order number of each node from the last render. A larger value means it was
		/// drawn later, so WMMouseMoveOverPlot prefers that cell where cells overlap.
		/// </summary>
		public QuameRa.TIntMatrix ProjMapZ;
		
		/// <summary>
		/// Data matrix indexed [column, row] from 1. Each pair of neighbouring rows and columns
		/// forms one quadrilateral cell. Its OnChange event is wired to GridMatChanged.
		/// </summary>
		public QuameRa.TMatrix GridMat;
		
		/// <summary>
		/// Maps the Z range onto the cube height: FRangeLowZ goes to -150 and FRangeHighZ to +150.
		/// With the default -1..1, FCalibZk = 300 / 2 = 150 and FCalibZd = -150 + 150 = 0, the
		/// constructor's values. Every Z range setter pushes equal limits apart first, since equal
		/// limits would divide by zero here. A low limit above the high one gives a negative
		/// FCalibZk, which turns the surface upside down.
		/// </summary>
		internal void AdjustScaling()
		{
			FCalibZk = 300 / (FRangeHighZ - FRangeLowZ);
			FCalibZd = -150 - FCalibZk * FRangeLowZ;
		}
		
		/// <summary>
		/// Draws the whole plot onto cv in this order: shaded cube faces, hidden cube edges, every
		/// grid cell, front cube edges, the visible axes, then OnDataRendered. Screen X of a point
		/// is ((SclX*x)*R[0,0] + (SclY*y)*R[0,1] + (SclZ*z)*R[0,2]) * FMagnify + FCentX; screen Y
		/// uses row 1 and FCentY. The method also writes ProjMapX/Y/Z, so those maps must already
		/// match the grid size, which GridMatChanged ensures.
		/// </summary>
		internal void ConstructDataBmp(Borland.Vcl.TCanvas cv, bool BlkWhite)
		{
			double[] dp = new double[8];
			
			int cy;
			double[] cx = new double[8];
			
			int bx, by, bz;
			
			bool bs;
			
			int br, bq, bp;
			
			Borland.Vcl.TPoint[] Poly = new Borland.Vcl.TPoint[4];
			
			double vx, vy;
			
			bool vOverrideFill;
			Borland.Vcl.TColor vLocalPolyFillColor;
			
			double zz;
			
			int xLow, yHigh;
			
			int xxHigh, yyHigh;
			
			int idxZax;
			
			int cornerLow, cornerHigh;
			
			double XLength, ZLength;
			
			int ww;
			
			int dy;
			double dx;
			
			int ej;
			
			cy = 0;
			// cx[i] is row 2 of FRotMat applied to cube corner i, with each coordinate reduced to
			// -1 or +1 by the same bits SetCubeCorners uses (4 for X, 2 for Y, 1 for Z). It gives
			// each corner's depth without scale factors.
			cx[0] = -FRotMat[2, 0] - FRotMat[2, 1] - FRotMat[2, 2];
			cx[1] = -FRotMat[2, 0] - FRotMat[2, 1] + FRotMat[2, 2];
			cx[2] = -FRotMat[2, 0] + FRotMat[2, 1] - FRotMat[2, 2];
			cx[3] = -FRotMat[2, 0] + FRotMat[2, 1] + FRotMat[2, 2];
			cx[4] = FRotMat[2, 0] - FRotMat[2, 1] - FRotMat[2, 2];
			cx[5] = FRotMat[2, 0] - FRotMat[2, 1] + FRotMat[2, 2];
			cx[6] = FRotMat[2, 0] + FRotMat[2, 1] - FRotMat[2, 2];
			cx[7] = FRotMat[2, 0] + FRotMat[2, 1] + FRotMat[2, 2];
			// Running minimum. The loop leaves in cy the corner with the smallest cx, and on ties
			// the first such corner.
			XLength = int.MaxValue;
			
			ej = cx.Length - 1;
			
			for (bx = 0; bx <= ej; bx++)
			{
				if (cx[bx] < XLength)
				{
					XLength = cx[bx];
					cy = bx;
				}
			}
			
			// 7 - cy flips all three index bits, so idxZax is the corner diagonally opposite cy.
			// Hidden edges start at cy, front edges start at idxZax, and the X and Y axis
			// placement keys off idxZax too.
			idxZax = 7 - cy;
			
			// background cube-surface
			if (FBoundBox != BelsaRel.TBoundingBox.Invisible)
			{
				// draw soft polygons
				cv.Pen.Color = FColorCubeFrame;
				// Three faces are filled, chosen from CubeNbFaces by idxZax, with four corner
				// indices per face from CubeFaces. ZLength sums the four corners' cx values to
				// pick the shade.
				for (br = 1; br <= 3; br++)
				{
					ZLength = 0;
					for (bq = 1; bq <= 4; bq++)
					{
						Poly[bq - 1].X = Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[TalleRel.Units.TalleRel.CubeFaces[TalleRel.Units.TalleRel.CubeNbFaces[idxZax,br - 1],bq - 1],0]) * FRotMat[0, 0] + (FSclYIntern * CubeCorners[TalleRel.Units.TalleRel.CubeFaces[TalleRel.Units.TalleRel.CubeNbFaces[idxZax,br - 1],bq - 1],1]) * FRotMat[0, 1] + (FSclZIntern * CubeCorners[TalleRel.Units.TalleRel.CubeFaces[TalleRel.Units.TalleRel.CubeNbFaces[idxZax,br - 1],bq - 1],2]) * FRotMat[0, 2]) * FMagnify + FCentX));
						Poly[bq - 1].Y = Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[TalleRel.Units.TalleRel.CubeFaces[TalleRel.Units.TalleRel.CubeNbFaces[idxZax,br - 1],bq - 1],0]) * FRotMat[1, 0] + (FSclYIntern * CubeCorners[TalleRel.Units.TalleRel.CubeFaces[TalleRel.Units.TalleRel.CubeNbFaces[idxZax,br - 1],bq - 1],1]) * FRotMat[1, 1] + (FSclZIntern * CubeCorners[TalleRel.Units.TalleRel.CubeFaces[TalleRel.Units.TalleRel.CubeNbFaces[idxZax,br - 1],bq - 1],2]) * FRotMat[1, 2]) * FMagnify + FCentY));
						ZLength = ZLength + cx[TalleRel.Units.TalleRel.CubeFaces[TalleRel.Units.TalleRel.CubeNbFaces[idxZax,br - 1],bq - 1]];
					}
					// ww scales the summed depth, and each channel becomes Lo + (Hi - Lo) * ww /
					// 200 in integer arithmetic. For example, a sum of 2.0 gives ww = 100, so a
					// channel difference of 46 adds 23, halfway from FColorCubeFaceLo to
					// FColorCubeFaceHi.
					ww = Convert.ToInt32(Math.Round(ZLength * 50));
					by = ((int) FColorCubeFaceLo & 0xFF) + (((int) FColorCubeFaceHi - (int) FColorCubeFaceLo) & 0xFF) * ww / 200;
					// The middle and high bytes are handled the same way: the packed Hi - Lo
					// difference is shifted and masked to one byte, scaled by ww / 200 and added
					// to the matching byte of Lo.
					bx = (((int) FColorCubeFaceHi - (int) FColorCubeFaceLo) >> 8) & 0xFF;
					bx = (((int) FColorCubeFaceLo >> 8) & 0xFF) + bx * ww / 200;
					bz = (((int) FColorCubeFaceHi - (int) FColorCubeFaceLo) >> 16) & 0xFF;
					bz = (((int) FColorCubeFaceLo >> 16) & 0xFF) + bz * ww / 200;
					// The three bytes are repacked as low, middle and high, the same layout the
					// masks read them from.
					cv.Brush.Color = (Borland.Vcl.TColor)(by + 256 * bx + 65536 * bz);
					// The Wire style leaves faces unfilled, so only their outlines in
					// FColorCubeFrame show; the other visible styles fill them with the shade.
					if (FBoundBox == BelsaRel.TBoundingBox.Wire) 
						cv.Brush.Style = Borland.Vcl.TBrushStyle.bsClear;
					else cv.Brush.Style = Borland.Vcl.TBrushStyle.bsSolid;
					cv.Polygon(Poly);
				}
			}
			
			if (FBoundBox != BelsaRel.TBoundingBox.Invisible)
			{
				// draw hard lines (behind the grid)
				cv.Pen.Color = FColorCubeHidLin;
				// Draws the three edges from corner cy to its CubeNeighbors entries in the
				// hidden-line colour. They come before the grid, so cells drawn later cover them.
				for (bq = 1; bq <= 3; bq++)
				{
					cv.MoveTo(Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[cy,0]) * FRotMat[0, 0] + (FSclYIntern * CubeCorners[cy,1]) * FRotMat[0, 1] + (FSclZIntern * CubeCorners[cy,2]) * FRotMat[0, 2]) * FMagnify + FCentX)), Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[cy,0]) * FRotMat[1, 0] + (FSclYIntern * CubeCorners[cy,1]) * FRotMat[1, 1] + (FSclZIntern * CubeCorners[cy,2]) * FRotMat[1, 2]) * FMagnify + FCentY)));
					cv.LineTo(Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[TalleRel.Units.TalleRel.CubeNeighbors[cy,bq - 1],0]) * FRotMat[0, 0] + (FSclYIntern * CubeCorners[TalleRel.Units.TalleRel.CubeNeighbors[cy,bq - 1],1]) * FRotMat[0, 1] + (FSclZIntern * CubeCorners[TalleRel.Units.TalleRel.CubeNeighbors[cy,bq - 1],2]) * FRotMat[0, 2]) * FMagnify + FCentX)), Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[TalleRel.Units.TalleRel.CubeNeighbors[cy,bq - 1],0]) * FRotMat[1, 0] + (FSclYIntern * CubeCorners[TalleRel.Units.TalleRel.CubeNeighbors[cy,bq - 1],1]) * FRotMat[1, 1] + (FSclZIntern * CubeCorners[TalleRel.Units.TalleRel.CubeNeighbors[cy,bq - 1],2]) * FRotMat[1, 2]) * FMagnify + FCentY)));
				}
			}
			
			// Grid
			double xr;
			
			// xq and xr spread the nodes over 300 cube units, matching the -150..150 cube. For 11
			// columns, xr = 300 / 10 = 30. A single row or column keeps 1 and so avoids dividing
			// by zero.
			double xq = 1;
			if (GridMat.NrOfRows > 1)
				xq = 300.0 / (GridMat.NrOfRows - 1);
			xr = 1;
			if (GridMat.NrOfColumns > 1)
				xr = 300.0 / (GridMat.NrOfColumns - 1);
			cv.Brush.Color = FColorFillHigh;
			cv.Pen.Color = FColorMesh;
			
			// The two view angles choose the traversal direction of rows (bs) and columns
			// (colAscending), and later cells paint over earlier ones, so this order decides which
			// overlapping cell stays visible. With the default angles X = 60 and Z = 15,
			// rotXBeyond180 is false and rotZFront is 1, so bs is true and rows ascend; neither
			// angle exceeds 180, so columns ascend too.
			bool rotXBeyond180 = FViewAngle[0] > 180;
			int rotZFront;
			if ((FViewAngle[2] < 90) || (FViewAngle[2] > 270)) 
			{ 
				rotZFront = 1; 
			} 
			else 
			{ 
				rotZFront = 0; 
			}
			bs = (rotXBeyond180 ? 1 : 0) != (rotZFront);
			
			bool colAscending = (FViewAngle[0] > 180) == (FViewAngle[2] > 180);
			
			// bp and bz count drawing steps, and by and bx are the GridMat indices they map to,
			// either ascending or reversed. Reversed, bp = 1 gives by = NrOfRows - 1, so by stays
			// within 1..NrOfRows - 1 and by + 1 stays in range.
			for (bp = 1; bp <= GridMat.NrOfRows - 1; bp++)
			{
				if (bs)
					by = bp;
				else by = GridMat.NrOfRows - bp;
				vy = by - GridMat.NrOfRows / 2.0 - 0.5;
				
				for (bz = 1; bz <= GridMat.NrOfColumns - 1; bz++)
				{
					if (colAscending)
						bx = bz;
					else bx = GridMat.NrOfColumns - bz;
					// vx and vy centre the cell in grid steps. With 11 columns, bx = 1 gives vx =
					// 1 - 5.5 - 0.5 = -5, and the far edge vx + 1 of bx = 10 is 5; multiplied by
					// xr = 30, the grid runs from -150 to 150.
					vx = bx - GridMat.NrOfColumns / 2.0 - 0.5;
					
					//
					// Calculate color
					//
					yHigh = Convert.ToInt32(Math.Round(((xr * FSclXIntern * vx) * FRotMat[0, 0] + (xq * FSclYIntern * vy) * FRotMat[0, 1] + (FSclZIntern * CalcIntZ(GridMat[bx, by])) * FRotMat[0, 2]) * FMagnify + FCentX));
					xLow = Convert.ToInt32(Math.Round(((xr * FSclXIntern * vx) * FRotMat[1, 0] + (xq * FSclYIntern * vy) * FRotMat[1, 1] + (FSclZIntern * CalcIntZ(GridMat[bx, by])) * FRotMat[1, 2]) * FMagnify + FCentY));
					// Corner 0 of the quad is node (bx, by). yHigh holds its projected screen X
					// and xLow its screen Y; CalcIntZ first moves the data value into cube units.
					// zz starts the running maximum and ZLength the running sum over the four
					// corners.
					zz = GridMat[bx, by];
					ZLength = zz;
					
					// Each corner goes into Poly for drawing and into ProjMapX/Y for hit-testing.
					// ProjMapZ gets the drawing step number, here (bp - 1) * NrOfColumns + bz;
					// with 11 columns, bp = 2 and bz = 3 give 14. A node shared by neighbouring
					// cells keeps the values of whichever cell is drawn later.
					Poly[0].X = yHigh;
					Poly[0].Y = xLow;
					ProjMapX[bx, by] = yHigh;
					ProjMapY[bx, by] = xLow;
					ProjMapZ[bx, by] = (bp - 1) * GridMat.NrOfColumns + bz;
					
					// Corners 1, 2 and 3 are (bx+1, by), (bx+1, by+1) and (bx, by+1), so Poly runs
					// around the cell in order and stays a simple quadrilateral.
					yHigh = Convert.ToInt32(Math.Round(((xr * FSclXIntern * (vx + 1)) * FRotMat[0, 0] + (xq * FSclYIntern * vy) * FRotMat[0, 1] + (FSclZIntern * CalcIntZ(GridMat[bx + 1, by])) * FRotMat[0, 2]) * FMagnify + FCentX));
					xLow = Convert.ToInt32(Math.Round(((xr * FSclXIntern * (vx + 1)) * FRotMat[1, 0] + (xq * FSclYIntern * vy) * FRotMat[1, 1] + (FSclZIntern * CalcIntZ(GridMat[bx + 1, by])) * FRotMat[1, 2]) * FMagnify + FCentY));
					if (GridMat[bx + 1, by] > zz) 
						zz = GridMat[bx + 1, by];
					ZLength = ZLength + GridMat[bx + 1, by];
					
					Poly[1].X = yHigh;
					Poly[1].Y = xLow;
					ProjMapX[bx + 1, by] = yHigh;
					ProjMapY[bx + 1, by] = xLow;
					ProjMapZ[bx + 1, by] = (bp - 1) * GridMat.NrOfColumns + bz + 1;
					
					yHigh = Convert.ToInt32(Math.Round(((xr * FSclXIntern * (vx + 1)) * FRotMat[0, 0] + (xq * FSclYIntern * (vy + 1)) * FRotMat[0, 1] + (FSclZIntern * CalcIntZ(GridMat[bx + 1, by + 1])) * FRotMat[0, 2]) * FMagnify + FCentX));
					xLow = Convert.ToInt32(Math.Round(((xr * FSclXIntern * (vx + 1)) * FRotMat[1, 0] + (xq * FSclYIntern * (vy + 1)) * FRotMat[1, 1] + (FSclZIntern * CalcIntZ(GridMat[bx + 1, by + 1])) * FRotMat[1, 2]) * FMagnify + FCentY));
					if (GridMat[bx + 1, by + 1] > zz) 
						zz = GridMat[bx + 1, by + 1];
					ZLength = ZLength + GridMat[bx + 1, by + 1];
					
					Poly[2].X = yHigh;
					Poly[2].Y = xLow;
					ProjMapX[bx + 1, by + 1] = yHigh;
					ProjMapY[bx + 1, by + 1] = xLow;
					ProjMapZ[bx + 1, by + 1] = bp * GridMat.NrOfColumns + bz + 1;
					
					yHigh = Convert.ToInt32(Math.Round(((xr * FSclXIntern * vx) * FRotMat[0, 0] + (xq * FSclYIntern * (vy + 1)) * FRotMat[0, 1] + (FSclZIntern * CalcIntZ(GridMat[bx, by + 1])) * FRotMat[0, 2]) * FMagnify + FCentX));
					xLow = Convert.ToInt32(Math.Round(((xr * FSclXIntern * vx) * FRotMat[1, 0] + (xq * FSclYIntern * (vy + 1)) * FRotMat[1, 1] + (FSclZIntern * CalcIntZ(GridMat[bx, by + 1])) * FRotMat[1, 2]) * FMagnify + FCentY));
					if (GridMat[bx, by + 1] > zz) 
						zz = GridMat[bx, by + 1];
					ZLength = ZLength + GridMat[bx, by + 1];
					
					Poly[3].X = yHigh;
					Poly[3].Y = xLow;
					ProjMapX[bx, by + 1] = yHigh;
					ProjMapY[bx, by + 1] = xLow;
					ProjMapZ[bx, by + 1] = bp * GridMat.NrOfColumns + bz;
					
					// ZLength / 4 is the mean of the four corners and zz their maximum. For corner
					// values 1, 2, 3 and 6, the mean 3 and the maximum 6 can give quite different
					// colours.
					if (FColorCodeAvg) 
						vLocalPolyFillColor = CalcColorCoding(ZLength / 4);
					else vLocalPolyFillColor = CalcColorCoding(zz);
					
					// The handler receives Poly as the same array, so moving its points changes
					// the drawn outline. It can also replace the fill colour, draw on cv itself,
					// and set vOverrideFill to skip the built-in drawing of this cell.
					vOverrideFill = false;
					// Fire User Event
					if (FOnBefRndPolygon != null)
						FOnBefRndPolygon(this, ref cv, ref vOverrideFill, bx, by, Poly, ref vLocalPolyFillColor);
					
					// The cell is filled in its coded colour. Its mesh lines are drawn in the mesh
					// colour, or in the fill colour while MeshVisible is off.
					Borland.Vcl.TColor meshCol = FMeshVisible ? FColorMesh : vLocalPolyFillColor;
					// With vOverrideFill set, nothing is drawn for this cell, but its ProjMap
					// entries are already stored, so hit-testing still finds it.
					if (!vOverrideFill)
					{
						cv.Brush.Color = vLocalPolyFillColor;
						// A mesh kind not matched by these cases draws nothing for the cell.
						switch (FMeshKind)
						{
							case TMeshKind.mkMesh: 
								cv.Pen.Color = meshCol;
								cv.Polygon(Poly);
								
								break;
							
							// In the waterfall modes the outline is drawn in the fill colour so
							// cell borders disappear. Then only the chosen grid lines are redrawn
							// in the mesh colour.
							case TMeshKind.mkWaterfallHorz: 
								cv.Pen.Color = vLocalPolyFillColor;
								cv.Polygon(Poly);
								// Horizontal waterfall redraws edges 0-3 and 2-1, the two edges
								// that join nodes of the same column.
								cv.Pen.Color = meshCol;
								cv.MoveTo(Poly[0].X, Poly[0].Y);
								cv.LineTo(Poly[3].X, Poly[3].Y);
								cv.MoveTo(Poly[2].X, Poly[2].Y);
								cv.LineTo(Poly[1].X, Poly[1].Y);
								
								break;
							
							case TMeshKind.mkWaterfallVert: 
								cv.Pen.Color = vLocalPolyFillColor;
								cv.Polygon(Poly);
								// Vertical waterfall redraws edges 0-1 and 2-3, the two edges that
								// join nodes of the same row.
								cv.Pen.Color = meshCol;
								cv.MoveTo(Poly[0].X, Poly[0].Y);
								cv.LineTo(Poly[1].X, Poly[1].Y);
								cv.MoveTo(Poly[2].X, Poly[2].Y);
								cv.LineTo(Poly[3].X, Poly[3].Y);
								
								break;
							
							case TMeshKind.mkWaterfallDiag: 
								cv.Pen.Color = vLocalPolyFillColor;
								cv.Polygon(Poly);
								// Diagonal mode draws only the line from corner 0 to corner 2 over
								// the filled cell.
								cv.Pen.Color = meshCol;
								cv.MoveTo(Poly[0].X, Poly[0].Y);
								cv.LineTo(Poly[2].X, Poly[2].Y);
								break;
							case TMeshKind.mkGrid: 
								cv.Pen.Color = vLocalPolyFillColor;
								cv.Polygon(Poly);
								// Grid mode marks only the four corner pixels in the mesh colour.
								cv.set_Pixels(Poly[0].X, Poly[0].Y, meshCol);
								cv.set_Pixels(Poly[1].X, Poly[1].Y, meshCol);
								cv.set_Pixels(Poly[3].X, Poly[3].Y, meshCol);
								cv.set_Pixels(Poly[2].X, Poly[2].Y, meshCol);
								break;
						}
					}
				}
			}
			
			// The three edges from idxZax are drawn after the grid, in the frame colour, so they
			// stay on top of the cells.
			if (FBoundBox != BelsaRel.TBoundingBox.Invisible)
			{
				// draw hard lines (in front of the grid)
				cv.Pen.Color = FColorCubeFrame;
				for (bq = 1; bq <= 3; bq++)
				{
					cv.MoveTo(Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[idxZax,0]) * FRotMat[0, 0] + (FSclYIntern * CubeCorners[idxZax,1]) * FRotMat[0, 1] + (FSclZIntern * CubeCorners[idxZax,2]) * FRotMat[0, 2]) * FMagnify + FCentX)), Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[idxZax,0]) * FRotMat[1, 0] + (FSclYIntern * CubeCorners[idxZax,1]) * FRotMat[1, 1] + (FSclZIntern * CubeCorners[idxZax,2]) * FRotMat[1, 2]) * FMagnify + FCentY)));
					cv.LineTo(Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[TalleRel.Units.TalleRel.CubeNeighbors[idxZax,bq - 1],0]) * FRotMat[0, 0] + (FSclYIntern * CubeCorners[TalleRel.Units.TalleRel.CubeNeighbors[idxZax,bq - 1],1]) * FRotMat[0, 1] + (FSclZIntern * CubeCorners[TalleRel.Units.TalleRel.CubeNeighbors[idxZax,bq - 1],2]) * FRotMat[0, 2]) * FMagnify + FCentX)), Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[TalleRel.Units.TalleRel.CubeNeighbors[idxZax,bq - 1],0]) * FRotMat[1, 0] + (FSclYIntern * CubeCorners[TalleRel.Units.TalleRel.CubeNeighbors[idxZax,bq - 1],1]) * FRotMat[1, 1] + (FSclZIntern * CubeCorners[TalleRel.Units.TalleRel.CubeNeighbors[idxZax,bq - 1],2]) * FRotMat[1, 2]) * FMagnify + FCentY)));
				}
			}
			
			// Axis
			if (FVisibleXax)
			{
				// The X axis runs from CubeCorrespondingZ[idxZax] to its CubeCorrespondingX
				// partner. The swap makes cornerLow the end with the smaller cube X, so RangeLowX
				// is labelled at the -150 end.
				cornerLow = TalleRel.Units.TalleRel.CubeCorrespondingZ[idxZax];
				cornerHigh = TalleRel.Units.TalleRel.CubeCorrespondingX[TalleRel.Units.TalleRel.CubeCorrespondingZ[idxZax]];
				//
				if (CubeCorners[cornerLow,0] > CubeCorners[cornerHigh,0])
				{
					GarveVan.Units.GarveVan.ExChange(ref cornerLow, ref cornerHigh);
				}
				// The ends are projected like cube corners. yHigh/xLow receive the low end's
				// screen X/Y and xxHigh/yyHigh the high end's, in the parameter order DrawAxis
				// expects.
				yHigh = Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[cornerLow,0]) * FRotMat[0, 0] + (FSclYIntern * CubeCorners[cornerLow,1]) * FRotMat[0, 1] + (FSclZIntern * CubeCorners[cornerLow,2]) * FRotMat[0, 2]) * FMagnify + FCentX));
				xLow = Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[cornerLow,0]) * FRotMat[1, 0] + (FSclYIntern * CubeCorners[cornerLow,1]) * FRotMat[1, 1] + (FSclZIntern * CubeCorners[cornerLow,2]) * FRotMat[1, 2]) * FMagnify + FCentY));
				xxHigh = Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[cornerHigh,0]) * FRotMat[0, 0] + (FSclYIntern * CubeCorners[cornerHigh,1]) * FRotMat[0, 1] + (FSclZIntern * CubeCorners[cornerHigh,2]) * FRotMat[0, 2]) * FMagnify + FCentX));
				yyHigh = Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[cornerHigh,0]) * FRotMat[1, 0] + (FSclYIntern * CubeCorners[cornerHigh,1]) * FRotMat[1, 1] + (FSclZIntern * CubeCorners[cornerHigh,2]) * FRotMat[1, 2]) * FMagnify + FCentY));
				DrawAxis(cv, TP3ScaleKind.p3skX, yHigh, xLow, xxHigh, yyHigh, FRangeLowX, FRangeHighX, cornerLow);
			}
			
			// The Y axis is placed the same way, using CubeCorrespondingY and a swap on the cube Y
			// coordinate.
			if (FVisibleYax)
			{
				cornerLow = TalleRel.Units.TalleRel.CubeCorrespondingZ[idxZax];
				cornerHigh = TalleRel.Units.TalleRel.CubeCorrespondingY[TalleRel.Units.TalleRel.CubeCorrespondingZ[idxZax]];
				//
				if (CubeCorners[cornerLow,1] > CubeCorners[cornerHigh,1])
				{
					GarveVan.Units.GarveVan.ExChange(ref cornerLow, ref cornerHigh);
				}
				yHigh = Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[cornerLow,0]) * FRotMat[0, 0] + (FSclYIntern * CubeCorners[cornerLow,1]) * FRotMat[0, 1] + (FSclZIntern * CubeCorners[cornerLow,2]) * FRotMat[0, 2]) * FMagnify + FCentX));
				xLow = Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[cornerLow,0]) * FRotMat[1, 0] + (FSclYIntern * CubeCorners[cornerLow,1]) * FRotMat[1, 1] + (FSclZIntern * CubeCorners[cornerLow,2]) * FRotMat[1, 2]) * FMagnify + FCentY));
				xxHigh = Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[cornerHigh,0]) * FRotMat[0, 0] + (FSclYIntern * CubeCorners[cornerHigh,1]) * FRotMat[0, 1] + (FSclZIntern * CubeCorners[cornerHigh,2]) * FRotMat[0, 2]) * FMagnify + FCentX));
				yyHigh = Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[cornerHigh,0]) * FRotMat[1, 0] + (FSclYIntern * CubeCorners[cornerHigh,1]) * FRotMat[1, 1] + (FSclZIntern * CubeCorners[cornerHigh,2]) * FRotMat[1, 2]) * FMagnify + FCentY));
				DrawAxis(cv, TP3ScaleKind.p3skY, yHigh, xLow, xxHigh, yyHigh, FRangeLowY, FRangeHighY, cornerLow);
			}
			
			if (FVisibleZax)
			{
				// dp[i] is row 0 of FRotMat applied to the ±1 corner i, its unscaled screen X
				// offset. The loop keeps the corner with the largest value (the first one on
				// ties), and the Z axis runs from that corner dy to CubeCorrespondingZ[dy].
				dp[0] = -FRotMat[0, 0] - FRotMat[0, 1] - FRotMat[0, 2];
				dp[1] = -FRotMat[0, 0] - FRotMat[0, 1] + FRotMat[0, 2];
				dp[2] = -FRotMat[0, 0] + FRotMat[0, 1] - FRotMat[0, 2];
				dp[3] = -FRotMat[0, 0] + FRotMat[0, 1] + FRotMat[0, 2];
				dp[4] = FRotMat[0, 0] - FRotMat[0, 1] - FRotMat[0, 2];
				dp[5] = FRotMat[0, 0] - FRotMat[0, 1] + FRotMat[0, 2];
				dp[6] = FRotMat[0, 0] + FRotMat[0, 1] - FRotMat[0, 2];
				dp[7] = FRotMat[0, 0] + FRotMat[0, 1] + FRotMat[0, 2];
				dx = -int.MaxValue;
				dy = 0;
				
				ej = dp.Length - 1;
				
				for (bx = 0; bx <= ej; bx++)
				{
					if (dp[bx] > dx)
					{
						dx = dp[bx];
						dy = bx;
					}
				}
				yHigh = Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[dy,0]) * FRotMat[0, 0] + (FSclYIntern * CubeCorners[dy,1]) * FRotMat[0, 1] + (FSclZIntern * CubeCorners[dy,2]) * FRotMat[0, 2]) * FMagnify + FCentX));
				xLow = Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[dy,0]) * FRotMat[1, 0] + (FSclYIntern * CubeCorners[dy,1]) * FRotMat[1, 1] + (FSclZIntern * CubeCorners[dy,2]) * FRotMat[1, 2]) * FMagnify + FCentY));
				ww = TalleRel.Units.TalleRel.CubeCorrespondingZ[dy];
				xxHigh = Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[ww,0]) * FRotMat[0, 0] + (FSclYIntern * CubeCorners[ww,1]) * FRotMat[0, 1] + (FSclZIntern * CubeCorners[ww,2]) * FRotMat[0, 2]) * FMagnify + FCentX));
				yyHigh = Convert.ToInt32(Math.Round(((FSclXIntern * CubeCorners[ww,0]) * FRotMat[1, 0] + (FSclYIntern * CubeCorners[ww,1]) * FRotMat[1, 1] + (FSclZIntern * CubeCorners[ww,2]) * FRotMat[1, 2]) * FMagnify + FCentY));
				DrawAxis(cv, TP3ScaleKind.p3skZ, yHigh, xLow, xxHigh, yyHigh, FRangeLowZ, FRangeHighZ, dy);
			}
			
			// The event gets the same canvas by reference after all built-in drawing, so whatever
			// it draws lies on top.
			if (FOnDataRendered != null)
				FOnDataRendered(this, ref cv);
		}
		
		/// <summary>
		/// Example with the Z range 0..10: AdjustScaling gives FCalibZk = 30 and FCalibZd = -150,
		/// so 0 maps to -150, 5 to 0 and 10 to 150.
		/// </summary>
		internal double CalcIntZ(double zvalue)
		{
			return FCalibZk * zvalue + FCalibZd;
		}
		
		/// <summary>
		/// Resizes GrafBmp to the control and fills it with the background colour. Pen and brush
		/// share that colour, so the rectangle has no visible border. Pen style, pen mode and brush
		/// style are reset so settings left from the previous render, including any made by event
		/// handlers, do not carry over.
		/// </summary>
		internal void InitGraf(Borland.Vcl.TCanvas cv)
		{
			GrafBmp.Width = Width;
			GrafBmp.Height = Height;
			
			cv.Pen.Style = Borland.Vcl.TPenStyle.psSolid;
			cv.Pen.Mode = Borland.Vcl.TPenMode.pmCopy;
			cv.Brush.Style = Borland.Vcl.TBrushStyle.bsSolid;
			cv.Brush.Color = FColorBakGnd;
			
			cv.Pen.Color = FColorBakGnd;
			cv.Rectangle(0, 0, GrafBmp.Width, GrafBmp.Height);
			
			// csDesigning is the VCL design-time flag. In the designer only this
			// placeholder text is drawn, and Paint skips the data.
			if (((int) Borland.Vcl.TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDesigning) != 0)
			{
				//
				// In design mode, indicate the control with text
				//
				if ((1.0 * System.Convert.ToByte(TalleRel.Units.TalleRel.GetGValue(FColorBakGnd))) * (1.0 * System.Convert.ToByte(TalleRel.Units.TalleRel.GetGValue(FColorBakGnd))) + (1.0 * System.Convert.ToByte(TalleRel.Units.TalleRel.GetRValue(FColorBakGnd))) * (1.0 * System.Convert.ToByte(TalleRel.Units.TalleRel.GetRValue(FColorBakGnd))) + (1.0 * System.Convert.ToByte(TalleRel.Units.TalleRel.GetBValue(FColorBakGnd))) * (1.0 * System.Convert.ToByte(TalleRel.Units.TalleRel.GetBValue(FColorBakGnd))) > 50000)
					cv.Font.Color = Borland.Vcl.TColor.clBlack;
				else cv.Font.Color = Borland.Vcl.TColor.clWhite;
				// The font colour comes from the sum of the squared channels of the background,
				// with black text above 50000. White gives 3 * 255² = 195075 and black text; a
				// grey of 100 per channel gives 30000 and white text.
				cv.TextOut(10, 10, "Plot3D");
			}
		}
		
		/// <summary>
		/// With a = angle X and c = angle Z, each multiplied by AngleScl * PI, the rows are (cos c,
		/// -sin c, 0), (cos a sin c, cos a cos c, -sin a) and (sin a sin c, sin a cos c, cos a): a
		/// turn about Z by c, then a tilt about X by a. The matrix is not derived on demand, so
		/// every change to FViewAngle must be followed by this call.
		/// </summary>
		internal void CalcRotMatrix()
		{
			FRotMat[0, 0] = 1 * Borland.Delphi.Units.System.Cos(TalleRel.Units.TalleRel.AngleScl * Math.PI * FViewAngle[2]);
			if (Math.Abs(FRotMat[0, 0]) < 0.000001)
				FRotMat[0, 0] = 0;
			FRotMat[0, 1] = 1 * - Borland.Delphi.Units.System.Sin(TalleRel.Units.TalleRel.AngleScl * Math.PI * FViewAngle[2]);
			FRotMat[0, 2] = 0;
			FRotMat[1, 0] = 1 * Borland.Delphi.Units.System.Cos(TalleRel.Units.TalleRel.AngleScl * Math.PI * FViewAngle[0]) * Borland.Delphi.Units.System.Sin(TalleRel.Units.TalleRel.AngleScl * Math.PI * FViewAngle[2]);
			FRotMat[1, 1] = 1 * (Borland.Delphi.Units.System.Cos(TalleRel.Units.TalleRel.AngleScl * Math.PI * FViewAngle[2]) * Borland.Delphi.Units.System.Cos(TalleRel.Units.TalleRel.AngleScl * Math.PI * FViewAngle[0]));
			FRotMat[1, 2] = 1 * - Borland.Delphi.Units.System.Sin(TalleRel.Units.TalleRel.AngleScl * Math.PI * FViewAngle[0]);
			FRotMat[2, 0] = 1 * Borland.Delphi.Units.System.Sin(TalleRel.Units.TalleRel.AngleScl * Math.PI * FViewAngle[0]) * Borland.Delphi.Units.System.Sin(TalleRel.Units.TalleRel.AngleScl * Math.PI * FViewAngle[2]);
			FRotMat[2, 1] = 1 * Borland.Delphi.Units.System.Sin(TalleRel.Units.TalleRel.AngleScl * Math.PI * FViewAngle[0]) * Borland.Delphi.Units.System.Cos(TalleRel.Units.TalleRel.AngleScl * Math.PI * FViewAngle[2]);
			FRotMat[2, 2] = 1 * Borland.Delphi.Units.System.Cos(TalleRel.Units.TalleRel.AngleScl * Math.PI * FViewAngle[0]);
			
			// Entries below 1e-6 in magnitude become exactly 0, so sine and cosine residues near
			// right angles leave no tiny non-zero terms, and ties in the corner depth searches
			// compare exactly.
			for (int row = 1; row <= 3; row++)
			{
				for (int col = 1; col <= 3; col++)
				{
					if (Math.Abs(FRotMat[row - 1, col - 1]) < 0.000001)
						FRotMat[row - 1, col - 1] = 0;
				}
			}
		}
		
		/// <summary>
		/// Clamps value into FColorScaleLow..FColorScaleHigh, normalises it to 0..1 and blends per
		/// byte. Two-colour mode halves the fraction and the blend doubles it again, giving one
		/// linear ramp from Low to High. Example with a scale of 0..100 and one byte running from 0
		/// to 255: value 50 gives 0.5, halved to 0.25, then 0 + 2 * 0.25 * 255 = 127.5, which
		/// Math.Round rounds to the even 128.
		/// </summary>
		internal Borland.Vcl.TColor CalcColorCoding(double value)
		{
			int bz, bq, by, br;
			Borland.Vcl.TColor bx;
			int bs, bp;
			if (value < FColorScaleLow)
				value = FColorScaleLow;
			if (value > FColorScaleHigh)
				value = FColorScaleHigh;
			
			value = (value - FColorScaleLow) / (FColorScaleHigh - FColorScaleLow);
			
			switch (FColorCodingMode)
            {
                case TColorCodingMode.ccmTwoColors:
                    by = ((int)FColorFillLow >> 16) & 0xFF;
                    bq = ((int)FColorFillLow >> 8) & 0xFF;
                    bz = (int)FColorFillLow & 0xFF;
                    br = ((int)FColorFillHigh >> 16) & 0xFF;
                    bs = ((int)FColorFillHigh >> 8) & 0xFF;
                    bp = (int)FColorFillHigh & 0xFF;
                    value = value / 2;
                    break;
                // Three-colour mode blends Low to Mid over the lower half and Mid to High over the
                // upper half, each at twice the rate. A fraction of 0.75 takes the upper branch,
                // becomes 0.25, and 2 * 0.25 lands halfway from Mid to High.
                case TColorCodingMode.ccmThreeColors:
                    if (value < 0.5f)
                    {
                        by = ((int)FColorFillLow >> 16) & 0xFF;
                        br = ((int)FColorFillMid >> 16) & 0xFF;
                        bq = ((int)FColorFillLow >> 8) & 0xFF;
                        bs = ((int)FColorFillMid >> 8) & 0xFF;
                        bz = (int)FColorFillLow & 0xFF;
                        bp = (int)FColorFillMid & 0xFF;
                    }
                    else
                    {
                        value = value - 0.5;
                        by = ((int)FColorFillMid >> 16) & 0xFF;
                        br = ((int)FColorFillHigh >> 16) & 0xFF;
                        bq = ((int)FColorFillMid >> 8) & 0xFF;
                        bs = ((int)FColorFillHigh >> 8) & 0xFF;
                        bz = (int)FColorFillMid & 0xFF;
                        bp = (int)FColorFillHigh & 0xFF;
                    }
                    break;
                default:
                    by = ((int)FColorFillLow >> 16) & 0xFF;
                    bq = ((int)FColorFillLow >> 8) & 0xFF;
                    bz = (int)FColorFillLow & 0xFF;
                    br = ((int)FColorFillHigh >> 16) & 0xFF;
                    bs = ((int)FColorFillHigh >> 8) & 0xFF;
                    bp = (int)FColorFillHigh & 0xFF;
                    value = value / 2;
                    break;
            }
			
			// Each byte is start + 2 * value * (end - start), rounded and cast to byte; because
			// value is at most 0.5 here, the result stays between the two bytes. CombineRGB
			// receives the low, middle and high bytes in that order.
			bx = TalleRel.Units.TalleRel.CombineRGB((byte) Math.Round(bz + 2 * value * ((bp - (double) bz))), (byte) Math.Round(bq + 2 * value * ((bs - (double) bq))), (byte) Math.Round(by + 2 * value * ((br - (double) by))));
			return bx;
		}
		
		/// <summary>
		/// Draws one axis from screen point (xxLow, yyLow), labelled RangeLow, to (xxHigh, yyHigh),
		/// labelled RangeHigh. It puts a tick and a label at each scale step from CalcScalePars,
		/// then the caption. Tick positions are linear in the data value along the screen line, and
		/// the label format comes from CalcM with the axis's decimal places.
		/// </summary>
		internal void DrawAxis(Borland.Vcl.TCanvas cv, TP3ScaleKind axKind, int xxLow, int yyLow, int xxHigh, int yyHigh, double RangeLow, double RangeHigh, int CubeIx1)
		{
			double y;
			int x, yy;
			double v;
			string tmpStr=null;
			int xx;
			int EndTextPosY;
			int ax, ay, ex, ey;
			double RangeOffs = 0;
			double RangeDelta = 0;
			ushort NumDec = 0;
			int bi;
			int RangeSign;
			// number of decimal places
			int M = 0;
			int maxTextLen;
			int r;
			
			cv.Font.Size = 8; // Default
			// On the printer canvas, the font first takes the control's font size at screen
			// resolution, then PixelsPerInch is set from GetDeviceCaps on the printer handle with
			// index 90. Other canvases keep 8-point text.
			if (object.Equals(cv, Borland.Vcl.Units.Printers.Printer().Canvas))
			{
				cv.Font.PixelsPerInch = Borland.Vcl.Units.Forms.Screen.PixelsPerInch;
				cv.Font.Size = Font.Size;
				//
				cv.Font.PixelsPerInch = Borland.Vcl.Units.Windows.GetDeviceCaps(Borland.Vcl.Units.Printers.Printer().Handle, 90);
			}
			
			// maxTextLen first carries the axis's FNTicks value into CalcScalePars, which fills
			// RangeOffs (the first tick value), RangeDelta (the step) and NumDec.
			maxTextLen = 3; // default
			switch (axKind)
			{
				case TP3ScaleKind.p3skX: 
					cv.Pen.Color = FColorXAx;
					cv.Font.Color = FColorXAx;
					M = TalleRel.Units.TalleRel.CalcM(FDecPlaceX, RangeLow, RangeHigh);
					maxTextLen = FNTicks[0];
					break;
				
				case TP3ScaleKind.p3skY: 
					cv.Pen.Color = FColorYAx;
					cv.Font.Color = FColorYAx;
					M = TalleRel.Units.TalleRel.CalcM(FDecPlaceY, RangeLow, RangeHigh);
					maxTextLen = FNTicks[1];
					break;
				
				case TP3ScaleKind.p3skZ: 
					cv.Pen.Color = FColorZAx;
					cv.Font.Color = FColorZAx;
					M = TalleRel.Units.TalleRel.CalcM(FDecPlaceZ, RangeLow, RangeHigh);
					maxTextLen = FNTicks[2];
					break;
			}
			
			cv.Brush.Style = Borland.Vcl.TBrushStyle.bsClear;
			
			// clear Backgrnd Of Text
			GarveVan.Units.GarveVan.CalcScalePars(maxTextLen, RangeLow, RangeHigh, ref RangeOffs, ref RangeDelta, ref NumDec);
			// RangeSign makes the loop's end test work for descending ranges as well as ascending
			// ones.
			if (RangeHigh > RangeLow)
				RangeSign = 1;
			else RangeSign = - 1;
			
			bi = 0;
			// EndTextPosY is the height of the text "0". It lifts labels above upward ticks and
			// centres Z labels on their ticks.
			EndTextPosY = cv.TextHeight(System.Convert.ToString(0));
			r = 0;
			
			// Each pass places tick bi at data value y; yy is its screen X and xx its screen Y.
			// Example: an axis from pixel X 100 to 400 with range 0..1 puts y = 0.5 at 100 +
			// round(0.5 * 300) = 250.
			do 
			{
				y = RangeOffs + bi * RangeDelta;
				
				yy = (int) (xxLow + Convert.ToInt32(Math.Round(((y - RangeLow) / (RangeHigh - RangeLow)) * (xxHigh - xxLow))));
				xx = (int) (yyLow + Convert.ToInt32(Math.Round(((y - RangeLow) / (RangeHigh - RangeLow)) * (yyHigh - yyLow))));
				
				ex = yy;
				ey = xx;
				cv.MoveTo(yy, xx);
				
				// X and Y ticks point 8 pixels down when ViewAngle[0] lies in 0..90 or 180..270;
				// otherwise they point 8 pixels up and the label is raised by one text height. Z
				// ticks point 8 pixels right, with the label centred vertically.
				switch (axKind)
				{
					case TP3ScaleKind.p3skX: 
						ex = yy;
						if (FViewAngle[0] <= 90 || (FViewAngle[0] > 180 && FViewAngle[0] <= 270))
						{
							ey = xx + 8;
							r = 0;
						}
						else
						{
							ey = xx - 8;
							r = - EndTextPosY;
						}
						break;
					
					case TP3ScaleKind.p3skY: 
						ex = yy;
						if (FViewAngle[0] <= 90 || (FViewAngle[0] > 180 && FViewAngle[0] <= 270))
						{
							ey = xx + 8;
							r = 0;
						}
						else
						{
							ey = xx - 8;
							r = - EndTextPosY;
						}
						break;
					
					case TP3ScaleKind.p3skZ: 
						ex = yy + 8;
						ey = xx;
						r = - (EndTextPosY / 2);
						break;
				}
				cv.LineTo(ex, ey);
				
				// Values within 1e-14 of zero, relative to the range, are forced to exactly 0
				// before formatting. For ranges wider than 100000, the zero label is written
				// directly as "0" or "0.0" depending on M.
				if (Math.Abs(y / (RangeHigh - RangeLow)) < 0.00000000000001)
				{
					y = 0;
					if (Math.Abs(RangeHigh - RangeLow) > 100000)
					{
						if (M == 0)
						{
							tmpStr = "0";
						}
						else
						{
							tmpStr = "0.0";
						}
					}
					else
					{
						tmpStr = EvraNix.Units.EvraNix.strff(y, 1, M);
					}
				}
				else
				{
					tmpStr = EvraNix.Units.EvraNix.strff(y, 1, M);
				}
				
				// Labels are cut to 14 characters before the event sees them.
				if (tmpStr != null && tmpStr.Length > 14)
				{
					tmpStr = tmpStr.Substring(0, 14);
				}
				
				// The handler may rewrite the label or change the canvas font; yy and xx give the
				// tick's screen position.
				if (FOnBefDrawSclLab != null)
					FOnBefDrawSclLab(this, ref cv, axKind, ref tmpStr, yy, xx);
				
				// The width is measured after the event, so a rewritten label is still centred; x
				// then becomes half of it.
				x = cv.TextWidth(tmpStr);
				if (x > maxTextLen)
					maxTextLen = x;
				x = x / 2;
				
				// X and Y labels are shifted sideways by half their width times the sine or cosine
				// of the Z angle. v flips that direction once the X angle passes 180.
				v = 1;
				if (FViewAngle[0] > 180)
					v = - 1;
				switch (axKind)
				{
					case TP3ScaleKind.p3skX: 
						if (FViewAngle[2] <= 90 || FViewAngle[2] > 270)
						{
							cv.TextOut((int) (ex - x - (v * Convert.ToInt32(Math.Round(x * Borland.Delphi.Units.System.Sin((FViewAngle[2] / 180) * Math.PI))))), (ey + r), tmpStr);
						}
						else
						{
							cv.TextOut((int) (ex - x + (v * Convert.ToInt32(Math.Round(x * Borland.Delphi.Units.System.Sin((FViewAngle[2] / 180) * Math.PI))))), (ey + r), tmpStr);
						}
						break;
					
					case TP3ScaleKind.p3skY: 
						if (FViewAngle[2] <= 180)
						{
							cv.TextOut((int) (ex - x + (v * Convert.ToInt32(Math.Round(x * Borland.Delphi.Units.System.Cos((FViewAngle[2] / 180) * Math.PI))))), (ey + r), tmpStr);
						}
						else
						{
							cv.TextOut((int) (ex - x - (v * Convert.ToInt32(Math.Round(x * Borland.Delphi.Units.System.Cos((FViewAngle[2] / 180) * Math.PI))))), (ey + r), tmpStr);
						}
						break;
					
					case TP3ScaleKind.p3skZ: 
						cv.TextOut(ex + 3, ey + r, tmpStr);
						break;
				}
				// The loop stops once the next tick would pass RangeHigh by more than 0.1 % of a
				// step, so a last tick that lands on RangeHigh with rounding error is still drawn.
				// Example: offset 0, step 0.5 and high 1 draw 0, 0.5 and 1; the next value, 1.5,
				// overshoots by 0.5, more than 0.0005.
				bi = bi + 1;
			}
			while (!((RangeSign * (RangeOffs + bi * RangeDelta - RangeHigh)) > (RangeSign * 0.001 * RangeDelta)));
			
			// The caption sits LabDist pixels from the axis midpoint along the perpendicular
			// (-(yyHigh - yyLow), xxHigh - xxLow) / length; v and the Z angle pick the side.
			// Example: a horizontal axis from (100, 300) to (300, 300) with FLabDistX = 40 puts
			// the X caption at (200, 260) or (200, 340).
			double XLength = Borland.Delphi.Units.System.Sqrt((double)((xxLow - xxHigh) * (xxLow - xxHigh) + (yyLow - yyHigh) * (yyLow - yyHigh)));
			v = 1;
			if ((FViewAngle[0] <= 90) || ((FViewAngle[0] > 180) && (FViewAngle[0] <= 270))) 
				v = -1;
			switch (axKind)
			{
				case TP3ScaleKind.p3skX: 
					if ((FViewAngle[2] > 90) && (FViewAngle[2] <= 270))
					{
						ax = (int) (((xxLow + xxHigh) / 2) - Convert.ToInt32(Math.Round((FLabDistX * v * (yyHigh - yyLow)) / XLength)));
						ay = (int) (((yyLow + yyHigh) / 2) + Convert.ToInt32(Math.Round((FLabDistX * v * (xxHigh - xxLow)) / XLength)));
					}
					else
					{
						ax = (int) (((xxLow + xxHigh) / 2) + Convert.ToInt32(Math.Round((FLabDistX * v * (yyHigh - yyLow)) / XLength)));
						ay = (int) (((yyLow + yyHigh) / 2) - Convert.ToInt32(Math.Round((FLabDistX * v * (xxHigh - xxLow)) / XLength)));
					}
					DrawCenteredText(cv, FCaptX, ax, ay);
					break;
				
				case TP3ScaleKind.p3skY: 
					if (FViewAngle[2] <= 180)
					{
						ax = (int) (((xxLow + xxHigh) / 2) - Convert.ToInt32(Math.Round((FLabDistY * v * (yyHigh - yyLow)) / XLength)));
						ay = (int) (((yyLow + yyHigh) / 2) + Convert.ToInt32(Math.Round((FLabDistY * v * (xxHigh - xxLow)) / XLength)));
					}
					else
					{
						ax = (int) (((xxLow + xxHigh) / 2) + Convert.ToInt32(Math.Round((FLabDistY * v * (yyHigh - yyLow)) / XLength)));
						ay = (int) (((yyLow + yyHigh) / 2) - Convert.ToInt32(Math.Round((FLabDistY * v * (xxHigh - xxLow)) / XLength)));
					}
					DrawCenteredText(cv, FCaptY, ax, ay);
					break;
				
				case TP3ScaleKind.p3skZ: 
					// The Z caption is not centred: it starts FLabDistZ pixels right of the low
					// end, 8 pixels above the axis midpoint.
					ax = xxLow + FLabDistZ;
					ay = ((yyLow + yyHigh) / 2) - 8;
					cv.TextOut(ax, ay, FCaptZ);
					break;
			}
		}
		
		/// <summary>
		/// Reads FRotMat by 1-based indices; any index outside 1..3 returns 0 instead of throwing.
		/// It backs the read-only RotMat indexer.
		/// </summary>
		internal double GetRotMat(int ix, int iy)
		{
			double result = 0;
			if ((ix >= 1) && (ix <= 3) && (iy >= 1) && (iy <= 3))
			{
				result = FRotMat[ix - 1,iy - 1];
			}
			return result;
		}
		
		internal double GetMagnify()
		{
			return FMagnify;
		}
		
		/// <summary>
		/// Turning auto-centre on moves the centre to the middle of the control at once, but
		/// nothing repaints here, so the change shows at the next Paint. Turning it off keeps the
		/// current centre.
		/// </summary>
		internal void SetAutoCenter(bool value)
		{
			if (value != FAutoCenter)
			{
				FAutoCenter = value;
				if (FAutoCenter)
				{
					FCentX = Width / 2;
					FCentY = Height / 2;
				}
			}
		}
		
		internal void SetBoundBoxStyle(BelsaRel.TBoundingBox value)
		{
			if (value != FBoundBox)
			{
				FBoundBox = value;
				Paint();
			}
		}
		
		/// <summary>
		/// With AutoCenter on, the argument is discarded and both coordinates reset to the middle.
		/// Otherwise the value is clamped to -Width..2*Width; with Width 650 that is -650..1300.
		/// </summary>
		internal void SetCentX(int value)
		{
			if (FAutoCenter)
			{
				FCentX = Width / 2;
				FCentY = Height / 2;
			}
			else if (value != FCentX)
			{
				if (value < (- Width))
					value = - Width;
				if (value > (2 * Width))
					value = 2 * Width;
				FCentX = value;
				Paint();
			}
		}
		
		/// <summary>
		/// Same rules as SetCentX for the vertical position, with the clamp -Height..2*Height.
		/// </summary>
		internal void SetCentY(int value)
		{
			if (FAutoCenter)
			{
				FCentX = Width / 2;
				FCentY = Height / 2;
			}
			else if (value != FCentY)
			{
				if (value < (- Height))
					value = - Height;
				if (value > (2 * Height))
					value = 2 * Height;
				FCentY = value;
				Paint();
			}
		}
		
		/// <summary>
		/// Null and empty captions compare equal here, so switching between the two does not
		/// repaint.
		/// </summary>
		internal void SetCaptX(string value)
		{
			if (string.CompareOrdinal(value ?? string.Empty, FCaptX ?? string.Empty) != 0)
			{
				FCaptX = value;
				Paint();
			}
		}
		
		internal void SetCaptY(string value)
		{
			if (string.CompareOrdinal(value ?? string.Empty, FCaptY ?? string.Empty) != 0)
			{
				FCaptY = value;
				Paint();
			}
		}
		
		internal void SetCaptZ(string value)
		{
			if (string.CompareOrdinal(value ?? string.Empty, FCaptZ ?? string.Empty) != 0)
			{
				FCaptZ = value;
				Paint();
			}
		}
		
		/// <summary>
		/// csLight stores grey 128 and white 255 line colours; any other scheme stores two packed
		/// constants instead.
		/// </summary>
		internal void SetColorScheme(BelsaRel.TColorScheme Value)
		{
			if (Value != FColorScheme)
			{
				FColorScheme = Value;
				if (FColorScheme == BelsaRel.TColorScheme.csLight)
				{
					FColGrayLine = TalleRel.Units.TalleRel.CombineRGB(128, 128, 128);
					FColWhiteLine = TalleRel.Units.TalleRel.CombineRGB(255, 255, 255);
				}
				else
				{
					FColGrayLine = (Borland.Vcl.TColor) unchecked((int) 0xFF000010);
					FColWhiteLine = (Borland.Vcl.TColor) unchecked((int) 0xFF000014);
				}
				Paint();
			}
		}
		
		internal void SetColorCodingMode(TColorCodingMode Value)
		{
			if (Value != FColorCodingMode)
			{
				FColorCodingMode = Value;
				Paint();
			}
		}
		
		/// <summary>
		/// This setter and the other colour setters that follow store the value and repaint even
		/// when it is unchanged.
		/// </summary>
		internal void SetFrameCol(Borland.Vcl.TColor c)
		{
			FFrameCol = c;
			Paint();
		}
		
		internal void SetColorBakGnd(Borland.Vcl.TColor c)
		{
			FColorBakGnd = c;
			Paint();
		}
		
		internal void SetColorXax(Borland.Vcl.TColor c)
		{
			FColorXAx = c;
			Paint();
		}
		
		internal void SetColorYax(Borland.Vcl.TColor c)
		{
			FColorYAx = c;
			Paint();
		}
		
		internal void SetColorZax(Borland.Vcl.TColor c)
		{
			FColorZAx = c;
			Paint();
		}
		
		internal void SetColorCodeAvg(bool value)
		{
			if (FColorCodeAvg != value)
			{
				FColorCodeAvg = value;
				Paint();
			}
		}
		
		internal void SetColCubeFrame(Borland.Vcl.TColor c)
		{
			FColorCubeFrame = c;
			Paint();
		}
		
		internal void SetColCubeHidLin(Borland.Vcl.TColor c)
		{
			FColorCubeHidLin = c;
			Paint();
		}
		
		internal void SetColCubeFaceLow(Borland.Vcl.TColor c)
		{
			FColorCubeFaceLo = c;
			Paint();
		}
		
		internal void SetColCubeFaceHigh(Borland.Vcl.TColor c)
		{
			FColorCubeFaceHi = c;
			Paint();
		}
		
		internal void SetColorFillHigh(Borland.Vcl.TColor c)
		{
			FColorFillHigh = c;
			Paint();
		}
		
		internal void SetColorFillMid(Borland.Vcl.TColor c)
		{
			FColorFillMid = c;
			Paint();
		}
		
		internal void SetColorFillLow(Borland.Vcl.TColor c)
		{
			FColorFillLow = c;
			Paint();
		}
		
		internal void SetColorMesh(Borland.Vcl.TColor c)
		{
			FColorMesh = c;
			Paint();
		}
		
		internal double GetColorScaleHigh()
		{
			return FColorScaleHigh;
		}
		
		/// <summary>
		/// A level at or below FColorScaleLow is dropped without notice, which keeps the span
		/// positive for CalcColorCoding. To move a 0..100 scale to -50..-10, set the low end first;
		/// setting High = -10 first would be ignored.
		/// </summary>
		internal void SetColorScaleHigh(double Level)
		{
			if (Level > FColorScaleLow)
			{
				FColorScaleHigh = Level;
				Paint();
			}
		}
		
		internal double GetColorScaleLow()
		{
			return FColorScaleLow;
		}
		
		/// <summary>
		/// The mirror rule: a level at or above FColorScaleHigh is dropped.
		/// </summary>
		internal void SetColorScaleLow(double Level)
		{
			if (Level < FColorScaleHigh)
			{
				FColorScaleLow = Level;
				Paint();
			}
		}
		
		/// <summary>
		/// The index bits give the coordinates: bit 4 chooses X, bit 2 Y and bit 1 Z, each -150
		/// when clear and 150 when set. Corner 5 (binary 101) is (150, -150, 150), and 7 - i is
		/// always the opposite corner.
		/// </summary>
		internal void SetCubeCorners()
		{
			int by;
			
			by = 0;
			
			do 
			{
				if ((by & 4) == 0)
					CubeCorners[by,0] = - 150;
				else CubeCorners[by,0] = 150;
				if ((by & 2) == 0)
					CubeCorners[by,1] = - 150;
				else CubeCorners[by,1] = 150;
				if ((by & 1) == 0)
					CubeCorners[by,2] = - 150;
				else CubeCorners[by,2] = 150;
				by = by + 1;
			}
			while (by != 8);
		}
		
		/// <summary>
		/// Clamps to -2..12 before storing, so 15 is stored as 12; the Y and Z setters do the same.
		/// </summary>
		internal void SetDecPlaceX(int value)
		{
			if (value < - 2)
				value = - 2;
			if (value > 12)
				value = 12;
			FDecPlaceX = value;
			Paint();
		}
		
		internal void SetDecPlaceY(int value)
		{
			if (value < - 2)
				value = - 2;
			if (value > 12)
				value = 12;
			FDecPlaceY = value;
			Paint();
		}
		
		internal void SetDecPlaceZ(int value)
		{
			if (value < - 2)
				value = - 2;
			if (value > 12)
				value = 12;
			FDecPlaceZ = value;
			Paint();
		}
		
		internal void SetFrameStyle(BelsaRel.TFrameStyle value)
		{
			if (value != FFrameStyle)
			{
				FFrameStyle = value;
				Paint();
			}
		}
		
		internal void SetLabDistZ(int value)
		{
			if (value != FLabDistZ)
			{
				FLabDistZ = value;
				Paint();
			}
		}
		
		internal void SetLabDistY(int value)
		{
			if (value != FLabDistY)
			{
				FLabDistY = value;
				Paint();
			}
		}
		
		internal void SetLabDistX(int value)
		{
			if (value != FLabDistX)
			{
				FLabDistX = value;
				Paint();
			}
		}
		
		/// <summary>
		/// Clamps the factor into MinMagnify..MaxMagnify and repaints even when it is unchanged.
		/// </summary>
		internal void SetMagnify(double mag)
		{
			if (mag < TalleRel.Units.TalleRel.MinMagnify)
				mag = TalleRel.Units.TalleRel.MinMagnify;
			if (mag > TalleRel.Units.TalleRel.MaxMagnify)
				mag = TalleRel.Units.TalleRel.MaxMagnify;
			FMagnify = mag;
			Paint();
		}
		
		internal void SetMeshKind(TMeshKind meshkind)
		{
			if (FMeshKind != meshkind)
			{
				FMeshKind = meshkind;
				Paint();
			}
		}
		
		internal void SetMeshVisible(bool meshvis)
		{
			if (FMeshVisible != meshvis)
			{
				FMeshVisible = meshvis;
				Paint();
			}
		}
		
		internal int GetNTicksX()
		{
			return FNTicks[0];
		}
		
		internal int GetNTicksY()
		{
			return FNTicks[1];
		}
		
		internal int GetNTicksZ()
		{
			return FNTicks[2];
		}
		
		/// <summary>
		/// The equality test runs on the raw argument before the clamp to 2..20, so setting 25
		/// while 20 is stored still stores 20 and repaints. The Y and Z setters match this.
		/// </summary>
		internal void SetNTicksX(int value)
		{
			if (value != FNTicks[0])
			{
				if (value > 20)
					value = 20;
				if (value < 2)
					value = 2;
				FNTicks[0] = value;
				Paint();
			}
		}
		
		internal void SetNTicksY(int value)
		{
			if (value != FNTicks[1])
			{
				if (value > 20)
					value = 20;
				if (value < 2)
					value = 2;
				FNTicks[1] = value;
				Paint();
			}
		}
		
		internal void SetNTicksZ(int value)
		{
			if (value != FNTicks[2])
			{
				if (value > 20)
					value = 20;
				if (value < 2)
					value = 2;
				FNTicks[2] = value;
				Paint();
			}
		}
		
		/// <summary>
		/// A value equal to FRangeHighZ is moved one unit below it, so the range never collapses; a
		/// low above the high is accepted. AdjustScaling then recomputes the Z calibration.
		/// </summary>
		internal void SetRangeLowZ(double value)
		{
			if (value == FRangeHighZ)
				value = value - 1;
			FRangeLowZ = value;
			AdjustScaling();
			Paint();
		}
		
		/// <summary>
		/// Mirror of SetRangeLowZ: a value equal to the low end is raised by one.
		/// </summary>
		internal void SetRangeHighZ(double value)
		{
			if (value == FRangeLowZ)
				value = value + 1;
			FRangeHighZ = value;
			AdjustScaling();
			Paint();
		}
		
		/// <summary>
		/// The Y and X range setters use the same one-unit rule. AdjustScaling reads only the Z
		/// range, so for these axes the calibration stays as it was and the new range shows in the
		/// axis labels.
		/// </summary>
		internal void SetRangeLowY(double value)
		{
			if (value == FRangeHighY)
				value = value - 1;
			FRangeLowY = value;
			AdjustScaling();
			Paint();
		}
		
		internal void SetRangeHighY(double value)
		{
			if (value == FRangeLowY)
				value = value + 1;
			FRangeHighY = value;
			AdjustScaling();
			Paint();
		}
		
		internal void SetRangeLowX(double value)
		{
			if (value == FRangeHighX)
				value = value - 1;
			FRangeLowX = value;
			AdjustScaling();
			Paint();
		}
		
		internal void SetRangeHighX(double value)
		{
			if (value == FRangeLowX)
				value = value + 1;
			FRangeHighX = value;
			AdjustScaling();
			Paint();
		}
		
		/// <summary>
		/// The scale setters accept any factor, zero and negative included, and repaint.
		/// </summary>
		internal void SetSclX(double fact)
		{
			FSclXIntern = fact;
			Paint();
		}
		
		internal void SetSclY(double fact)
		{
			FSclYIntern = fact;
			Paint();
		}
		
		internal void SetSclZ(double fact)
		{
			FSclZIntern = fact;
			Paint();
		}
		
		internal double GetViewAngleX()
		{
			return FViewAngle[0];
		}
		
		internal double GetViewAngleZ()
		{
			return FViewAngle[2];
		}
		
		/// <summary>
		/// Angles above 360 or below 0 are folded into 0..360 with Frac, which keeps the sign of
		/// its argument. 370 gives 10, and -30 gives 360 * (-1/12) + 360 = 330; exactly 360 stays
		/// 360.
		/// </summary>
		internal void SetViewAngleX(double value)
		{
			if (value != FViewAngle[0])
			{
				if (value > 360)
					value = 360 * Borland.Delphi.Units.System.Frac(value / 360.0);
				if (value < 0)
					value = 360 * Borland.Delphi.Units.System.Frac(value / 360.0) + 360.0;
				FViewAngle[0] = value;
				CalcRotMatrix();
				Paint();
			}
		}
		
		/// <summary>
		/// Same folding as SetViewAngleX, applied to the Z angle.
		/// </summary>
		internal void SetViewAngleZ(double value)
		{
			if (value != FViewAngle[2])
			{
				if (value > 360)
					value = 360 * Borland.Delphi.Units.System.Frac(value / 360.0);
				if (value < 0)
					value = 360 * Borland.Delphi.Units.System.Frac(value / 360.0) + 360.0;
				FViewAngle[2] = value;
				CalcRotMatrix();
				Paint();
			}
		}
		
		/// <summary>
		/// GridMatChanged did nothing while painting was suppressed, so releasing the flag first
		/// rebuilds the cube corners, Z extremes and projection map sizes, then repaints. Setting
		/// the flag does not repaint.
		/// </summary>
		internal void SetSuppressPaint(bool supp)
		{
			if (FSuppressPaint != supp)
			{
				FSuppressPaint = supp;
				if (!FSuppressPaint)
				{
					GridMatChanged(null);
					Paint();
				}
			}
		}
		
		/// <summary>
		/// The visibility setters store and repaint on every assignment.
		/// </summary>
		internal void SetVisibleXAx(bool value)
		{
			FVisibleXax = value;
			Paint();
		}
		
		internal void SetVisibleYAx(bool value)
		{
			FVisibleYax = value;
			Paint();
		}
		
		internal void SetVisibleZAx(bool value)
		{
			FVisibleZax = value;
			Paint();
		}
		
		/// <summary>
		/// Handles WM_MOUSEMOVE. The base handling runs first, so the ordinary mouse-move
		/// processing and drag logic still happen.
		/// </summary>
		[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_MOUSEMOVE)]
		public virtual void WMMouseMoveOverPlot(ref Borland.Vcl.TWMMouse Message)
		{
			base.WMMouseMove(ref Message);
			
			int s1, s2, s3, s4;
			int col, row;
			bool overCell = false;
			
			int cellX = 0, cellY = 0;
			
			// topZ starts below every drawing-order number, so the first hit always replaces it.
			int topZ = -int.MaxValue;
			
			// Each cell is tested against the projected quadrilateral (col,row) → (col,row+1) →
			// (col+1,row+1) → (col+1,row); s1..s4 are the signs of the cross products of each edge
			// with the pointer. All four equal (sum ±4) means inside, and three equal with one
			// zero (sum ±3) means on an edge. Among hits, the cell with the largest ProjMapZ, the
			// one drawn last, wins.
			for (col = 1; col <= GridMat.NrOfColumns - 1; col++)
			{
				for (row = 1; row <= GridMat.NrOfRows - 1; row++)
				{
					s1 = GarveVan.Units.GarveVan.Signum((double)(((ProjMapX[col, row + 1] - ProjMapX[col, row]) * (Message.YPos - ProjMapY[col, row])) - ((Message.XPos - ProjMapX[col, row]) * (ProjMapY[col, row + 1] - ProjMapY[col, row]))));
					s2 = GarveVan.Units.GarveVan.Signum((double)(((ProjMapX[col + 1, row + 1] - ProjMapX[col, row + 1]) * (Message.YPos - ProjMapY[col, row + 1])) - ((Message.XPos - ProjMapX[col, row + 1]) * (ProjMapY[col + 1, row + 1] - ProjMapY[col, row + 1]))));
					s3 = GarveVan.Units.GarveVan.Signum((double)(((ProjMapX[col + 1, row] - ProjMapX[col + 1, row + 1]) * (Message.YPos - ProjMapY[col + 1, row + 1])) - ((Message.XPos - ProjMapX[col + 1, row + 1]) * (ProjMapY[col + 1, row] - ProjMapY[col + 1, row + 1]))));
					s4 = GarveVan.Units.GarveVan.Signum((double)(((ProjMapX[col, row] - ProjMapX[col + 1, row]) * (Message.YPos - ProjMapY[col + 1, row])) - ((Message.XPos - ProjMapX[col + 1, row]) * (ProjMapY[col, row] - ProjMapY[col + 1, row]))));
					if (Math.Abs(s1 + s2 + s3 + s4) >= 3)
					{
						if (ProjMapZ[col, row] > topZ)
						{
							cellX = col;
							cellY = row;
							topZ = ProjMapZ[col, row];
							overCell = true;
						}
					}
				}
			}
			
			// With no hit, overCell is false and the cell is reported as (0, 0). The ProjMap
			// values are those of the last render.
			MouseMoveOverPlot(overCell, Borland.Vcl.Units.Forms.KeysToShiftState((ushort) Message.Keys), cellX, cellY);
		}
		
		/// <summary>
		/// Wired to GridMat.OnChange. It refreshes the cube corners, recomputes FMinZ and FMaxZ
		/// over the full matrix, and resizes the three projection maps to the grid, which
		/// ConstructDataBmp needs before writing into them. It is skipped while painting is
		/// suppressed, and SetSuppressPaint calls it on release.
		/// </summary>
		protected internal void GridMatChanged(object Sender)
		{
			if (!FSuppressPaint)
			{
				SetCubeCorners();
				GridMat.MinMax(1, 1, GridMat.NrOfColumns, GridMat.NrOfRows, ref FMinZ, ref FMaxZ);
				ProjMapX.Resize(GridMat.NrOfColumns, GridMat.NrOfRows);
				ProjMapY.Resize(GridMat.NrOfColumns, GridMat.NrOfRows);
				ProjMapZ.Resize(GridMat.NrOfColumns, GridMat.NrOfRows);
			}
		}
		
		/// <summary>
		/// When neither the 8 nor the 16 bit of Shift is set, the current mouse position, centre,
		/// angles and magnification become the anchors. During a drag, each mode derives its state
		/// from those anchors plus the total offset, so errors do not build up across moves. Every
		/// mode lets the OnMouseAction handler adjust the new values by reference before the
		/// repaint and ignores positions outside 0..Width by 0..Height.
		/// </summary>
		protected internal override void MouseMove(Borland.Vcl.TShiftState Shift, int X, int Y)
		{
			base.MouseMove(Shift, X, Y);
			
			if (((int) Shift & 8) == 0 && ((int) Shift & 16) == 0)
			{
				MouseAnchorX = X;
				MouseAnchorY = Y;
				FCentXAnchor = FCentX;
				FCentYAnchor = FCentY;
				FMagAnchor = FMagnify;
				
				FAngleAnchor[0] = FViewAngle[0];
				FAngleAnchor[2] = FViewAngle[2];
			}
			
			if (FMouseAction == BelsaRel.TMouseActMode.mamRotate && ((int) Shift & 8) != 0 && X >= 0 && X <= Width && Y >= 0 && Y <= Height)
			{
				// A drag across the full width turns the Z angle by 360 degrees: with Width 650,
				// moving 65 pixels left adds 36. Both positions lie inside the control, so the
				// offset stays within ±360 and one wrap step brings the angle back into 0..360.
				FViewAngle[2] = FAngleAnchor[2] + (360 * (MouseAnchorX - X)) / (double) Width;
				if (FViewAngle[2] > 360)
					FViewAngle[2] = FViewAngle[2] - 360;
				if (FViewAngle[2] < 0)
					FViewAngle[2] = 360.0 + FViewAngle[2];
				
				// Vertical travel turns the X angle the same way; moving the mouse up increases
				// it.
				FViewAngle[0] = FAngleAnchor[0] + (360 * (MouseAnchorY - Y)) / (double) Height;
				if (FViewAngle[0] > 360)
					FViewAngle[0] = FViewAngle[0] - 360;
				if (FViewAngle[0] < 0)
					FViewAngle[0] = 360.0 + FViewAngle[0];
				
				FViewAngle[1] = 0;
				
				// Only this mode clamps to FViewAngLimLow/High; with the constructor's limits of
				// 0..360, the clamp has no effect after wrapping.
				if (FViewAngle[0] < FViewAngLimLow[0])
					FViewAngle[0] = FViewAngLimLow[0];
				if (FViewAngle[0] > FViewAngLimHigh[0])
					FViewAngle[0] = FViewAngLimHigh[0];
				if (FViewAngle[2] < FViewAngLimLow[2])
					FViewAngle[2] = FViewAngLimLow[2];
				if (FViewAngle[2] > FViewAngLimHigh[2])
					FViewAngle[2] = FViewAngLimHigh[2];
				
				// Fire User Event
				MouseActionMove(ref FCentX, ref FCentY, ref FViewAngle[0], ref FViewAngle[2], ref FMagnify, Shift);
				
				// The matrix is rebuilt after the event, so angles changed by the handler are used
				// in this repaint.
				CalcRotMatrix();
				
				Paint();
			}
			
			if (FMouseAction == BelsaRel.TMouseActMode.mamRotateX && ((int) Shift & 8) != 0 && X >= 0 && X <= Width && Y >= 0 && Y <= Height)
			{
				// rot X
				FViewAngle[0] = FAngleAnchor[0] + (360 * (- MouseAnchorY + Y)) / (double) Height;
				FViewAngle[1] = 0;
				if (FViewAngle[0] > 360)
					FViewAngle[0] = FViewAngle[0] - 360;
				
				if (FViewAngle[0] < 0)
					FViewAngle[0] = 360.0 + FViewAngle[0];
				
				// Fire User Event
				MouseActionMove(ref FCentX, ref FCentY, ref FViewAngle[0], ref FViewAngle[2], ref FMagnify, Shift);
				
				CalcRotMatrix();
				
				Paint();
			}
			
			if (FMouseAction == BelsaRel.TMouseActMode.mamRotateZ && ((int) Shift & 8) != 0 && X >= 0 && X <= Width && Y >= 0 && Y <= Height)
			{
				// rot Z
				FViewAngle[2] = FAngleAnchor[2] + (360 * (MouseAnchorX - X)) / (double) Width;
				FViewAngle[1] = 0;
				if (FViewAngle[2] > 360)
					FViewAngle[2] = FViewAngle[2] - 360;
				if (FViewAngle[2] < 0)
					FViewAngle[2] = 360.0 + FViewAngle[2];
				
				// Fire User Event
				MouseActionMove(ref FCentX, ref FCentY, ref FViewAngle[0], ref FViewAngle[2], ref FMagnify, Shift);
				
				CalcRotMatrix();
				
				Paint();
			}
			
			if (FMouseAction == BelsaRel.TMouseActMode.mamZoom && ((int) Shift & 8) != 0 && X >= 0 && X <= Width && Y >= 0 && Y <= Height)
			{
				// magnif test
				
				// y is inverted ...
				double vIntPa = (TalleRel.Units.TalleRel.MaxMagnify - TalleRel.Units.TalleRel.MinMagnify) * (MouseAnchorY - Y) / Height / 2.0;
				// Dragging up by the full height adds half of MaxMagnify - MinMagnify to the
				// anchor magnification. The two tests trim the offset so the result stays within
				// the limits.
				if ((vIntPa + FMagAnchor) > TalleRel.Units.TalleRel.MaxMagnify) vIntPa = TalleRel.Units.TalleRel.MaxMagnify - FMagAnchor;
				if ((vIntPa + FMagAnchor) < TalleRel.Units.TalleRel.MinMagnify) vIntPa = TalleRel.Units.TalleRel.MinMagnify - FMagAnchor;
				
				FMagnify = FMagAnchor + vIntPa;
				// Fire User Event
				MouseActionMove(ref FCentX, ref FCentY, ref FViewAngle[0], ref FViewAngle[2], ref FMagnify, Shift);
				
				Paint();
			}
			
			if (FMouseAction == BelsaRel.TMouseActMode.mamPan && ((int) Shift & 8) != 0 && X >= 0 && X <= Width && Y >= 0 && Y <= Height)
			{
				// Panning moves the centre by the mouse offset from the anchor, without the
				// -Width..2*Width clamp that SetCentX applies.
				FCentX = FCentXAnchor - (MouseAnchorX - X);
				FCentY = FCentYAnchor - (MouseAnchorY - Y);
				
				// Fire User Event
				MouseActionMove(ref FCentX, ref FCentY, ref FViewAngle[0], ref FViewAngle[2], ref FMagnify, Shift);
				
				Paint();
			}
			
			// RotateZoom combines two modes: with the 8 bit it rotates like mamRotate but without
			// the angle limits, and with the 16 bit it zooms like mamZoom. When both bits are set,
			// both branches run on the same move.
			if (FMouseAction == BelsaRel.TMouseActMode.mamRotateZoom)
			{
				if (((int) Shift & 8) != 0 && X >= 0 && X <= Width && Y >= 0 && Y <= Height)
				{
					FViewAngle[2] = FAngleAnchor[2] + (360 * (MouseAnchorX - X)) / (double) Width;
					if (FViewAngle[2] > 360)
						FViewAngle[2] = FViewAngle[2] - 360;
					if (FViewAngle[2] < 0)
						FViewAngle[2] = 360.0 + FViewAngle[2];
					
					FViewAngle[0] = FAngleAnchor[0] + (360 * (MouseAnchorY - Y)) / (double) Height;
					if (FViewAngle[0] > 360)
						FViewAngle[0] = FViewAngle[0] - 360;
					if (FViewAngle[0] < 0)
						FViewAngle[0] = 360.0 + FViewAngle[0];
					FViewAngle[1] = 0;
					
					// Fire User Event
					MouseActionMove(ref FCentX, ref FCentY, ref FViewAngle[0], ref FViewAngle[2], ref FMagnify, Shift);
					
					CalcRotMatrix();
					
					Paint();
				}
				
				if (((int) Shift & 16) != 0 && X >= 0 && X <= Width && Y >= 0 && Y <= Height)
				{
					// magnif test
					
					// y is inverted ...
					
					double vIntPa = (TalleRel.Units.TalleRel.MaxMagnify - TalleRel.Units.TalleRel.MinMagnify) * (MouseAnchorY - Y) / Height / 2.0;
					if ((vIntPa + FMagAnchor) > TalleRel.Units.TalleRel.MaxMagnify) vIntPa = TalleRel.Units.TalleRel.MaxMagnify - FMagAnchor;
					if ((vIntPa + FMagAnchor) < TalleRel.Units.TalleRel.MinMagnify) vIntPa = TalleRel.Units.TalleRel.MinMagnify - FMagAnchor;
					
					FMagnify = FMagAnchor + vIntPa;
					// Fire User Event
					MouseActionMove(ref FCentX, ref FCentY, ref FViewAngle[0], ref FViewAngle[2], ref FMagnify, Shift);
					
					Paint();
				}
			}
		}
		
		/// <summary>
		/// Raises OnMouseAction with the live fields passed by reference, so a handler can change
		/// or undo a drag step by writing new values back.
		/// </summary>
		protected internal void MouseActionMove(ref int CenterX, ref int CenterY, ref double RotXAngle, ref double RotZAngle, ref double Magnification, Borland.Vcl.TShiftState Shift)
		{
			if (FOnMouseAction != null)
				FOnMouseAction(this, ref CenterX, ref CenterY, ref RotXAngle, ref RotZAngle, ref Magnification, Shift);
		}
		
		/// <summary>
		/// Raises OnMouseMoveOverPlot with the hit-test result when a handler is set.
		/// </summary>
		protected internal void MouseMoveOverPlot(bool OverPlot, Borland.Vcl.TShiftState Shift, int MouseCellX, int MouseCellY)
		{
			if (FOnMMvOverPlot != null)
				FOnMMvOverPlot(this, OverPlot, Shift, MouseCellX, MouseCellY);
		}
		
		/// <summary>
		/// Does nothing while painting is suppressed or the control is hidden. Otherwise the plot
		/// is built in GrafBmp (background first, data only outside the designer, then the frame),
		/// and the finished bitmap reaches the screen in one Draw call.
		/// </summary>
		protected internal override void Paint()
		{
			if (!FSuppressPaint && Visible)
			{
				InitGraf(GrafBmp.Canvas);
				if (((int) Borland.Vcl.TComponentHelper.get_ComponentState(this) & (int)TComponentState.csDesigning) == 0)
				{
					ConstructDataBmp(GrafBmp.Canvas, false);
				}
				BelsaRel.Units.BelsaRel.DrawFrame(GrafBmp.Canvas, FFrameStyle, 0, 0, Width - 1, Height - 1, TalleRel.Units.TalleRel.CombineRGB(255, 255, 255), TalleRel.Units.TalleRel.CombineRGB(192, 192, 192), TalleRel.Units.TalleRel.CombineRGB(128, 128, 128), TalleRel.Units.TalleRel.CombineRGB(0, 0, 0), FFrameCol);
				Canvas.Draw(0, 0, GrafBmp);
			}
		}
		
		/// <summary>
		/// OnResize handler: keeps the centre in the middle while AutoCenter is on, without
		/// repainting.
		/// </summary>
		protected internal void ProcessResize(object Sender)
		{
			if (FAutoCenter)
			{
				FCentX = Width / 2;
				FCentY = Height / 2;
			}
		}
		
		/// <summary>
		/// Centres the caption's text box on (PosX, PosY) using the canvas's current font.
		/// </summary>
		protected internal void DrawCenteredText(Borland.Vcl.TCanvas cv, string Caption, int PosX, int PosY)
		{
			int halfWidth;
			int halfHeight;
			
			halfWidth = cv.TextWidth(Caption) / 2;
			halfHeight = cv.TextHeight(Caption) / 2;
			
			cv.TextOut(PosX - halfWidth, PosY - halfHeight, Caption);
		}
		
		/// <summary>
		/// Painting is suppressed from the start, so any Paint reached while Width, Height and the
		/// fields are being set returns before GrafBmp and the matrices exist. FCalibZk = 150 and
		/// FCalibZd = 0 match what AdjustScaling gives for the initial Z range -1..1.
		/// </summary>
		public TPlot3D(System.ComponentModel.Component AOwner):base(AOwner)
		{
			ControlStyle = ControlStyle | (Borland.Vcl.TControlStyle) 64;
			FSuppressPaint = true;
			Height = 500;
			Width = 650;
			FFrameCol = Borland.Vcl.TColor.clBlack;
			FColorBakGnd = Borland.Vcl.TColor.clWhite;
			FColorMesh = Borland.Vcl.TColor.clBlack;
			FMeshKind = TMeshKind.mkMesh;
			FAutoCenter = true;
			FCaptX = "X";
			FCaptY = "Y";
			FCaptZ = "Z";
			FLabDistX = 40;
			FLabDistY = 40;
			FLabDistZ = 20;
			FColorFillHigh = Borland.Vcl.TColor.clYellow;
			FColorFillMid = Borland.Vcl.TColor.clBlue;
			FColorFillLow = Borland.Vcl.TColor.clBlack;
			FColorScaleLow = 0;
			FColorScaleHigh = 100;
			FColorCodingMode = TColorCodingMode.ccmTwoColors;
			FRangeLowX = - 1;
			FRangeHighX = 1;
			FRangeLowY = - 1;
			FRangeHighY = 1;
			FRangeLowZ = - 1;
			FRangeHighZ = 1;
			FCalibZk = 150;
			FCalibZd = 0;
			FVisibleXax = true;
			FVisibleYax = true;
			FVisibleZax = true;
			
			// GrafBmp starts two pixels smaller than the control; InitGraf resizes it to the full
			// control on each paint.
			GrafBmp = new Borland.Vcl.TBitmap();
			
			GrafBmp.Width = Width - 2;
			GrafBmp.Height = Height - 2;
			
			GridMat = new QuameRa.TMatrix(null);
			ProjMapX = new QuameRa.TIntMatrix(null);
			ProjMapY = new QuameRa.TIntMatrix(null);
			ProjMapZ = new QuameRa.TIntMatrix(null);
			
			// From here on, every change to GridMat runs GridMatChanged.
			GridMat.set_OnChange(new Borland.Vcl.TNotifyEvent(GridMatChanged));
			
			FMouseAction = BelsaRel.TMouseActMode.mamRotate;
			FCentX = Width / 2;
			FCentY = Height / 2;
			FSclXIntern = 1;
			FSclYIntern = 1;
			FSclZIntern = 1;
			FDecPlaceX = 1;
			FDecPlaceY = 1;
			FDecPlaceZ = 2;
			FNTicks[0] = 3;
			FNTicks[1] = 3;
			FNTicks[2] = 3;
			FViewAngle[0] = 60;
			FViewAngle[1] = 0;
			FViewAngle[2] = 15;
			FViewAngLimLow[0] = 0;
			FViewAngLimHigh[0] = 360;
			FViewAngLimLow[1] = 0;
			FViewAngLimHigh[1] = 360;
			FViewAngLimLow[2] = 0;
			FViewAngLimHigh[2] = 360;
			FMagnify = 1;
			FMeshVisible = true;
			
			FOnMouseAction = null;
			FOnDataRendered = null;
			FOnBefDrawSclLab = null;
			FColorCodeAvg = false;
			
			// The rotation matrix and the cube corners must exist before the first paint, because
			// ConstructDataBmp reads both.
			CalcRotMatrix();
			FBoundBox = BelsaRel.TBoundingBox.Full;
			SetCubeCorners();
			
			FFrameStyle = BelsaRel.TFrameStyle.fsHwFreeShadow;
			
			FColorScheme = BelsaRel.TColorScheme.csSystem;
			FColBlackLine = TalleRel.Units.TalleRel.CombineRGB(0, 0, 0);
			FColGrayLine = TalleRel.Units.TalleRel.CombineRGB(128, 128, 128);
			FColWhiteLine = TalleRel.Units.TalleRel.CombineRGB(255, 255, 255);
			FColorXAx = Borland.Vcl.TColor.clRed;
			FColorYAx = Borland.Vcl.TColor.clBlue;
			FColorZAx = Borland.Vcl.TColor.clBlack;
			FColorCubeFrame = TalleRel.Units.TalleRel.CombineRGB(64, 64, 64);
			FColorCubeHidLin = TalleRel.Units.TalleRel.CombineRGB(176, 176, 176);
			FColorCubeFaceHi = (Borland.Vcl.TColor) 0xFEEEEE;
			FColorCubeFaceLo = TalleRel.Units.TalleRel.CombineRGB(192, 192, 192);
			
			// Assigning OnResize replaces any handler set earlier. Painting is enabled last,
			// without drawing.
			base.OnResize = new Borland.Vcl.TNotifyEvent(ProcessResize);
			FSuppressPaint = false;
		}
		
		/// <summary>
		/// Frees the bitmap and the four matrices once; Disposed_ stops a second call from freeing
		/// them again.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				GrafBmp.Free();
				GridMat.Free();
				ProjMapX.Free();
				ProjMapY.Free();
				ProjMapZ.Free();
				
				base.Destroy();
				Disposed_ = true;
			}
			return ;
		}
		
		/// <summary>
		/// value is the larger of the column and row counts. With 20 columns, 10 rows and Z from 0
		/// to 4, this gives FSclXIntern = 1, FSclYIntern = 2 and FSclZIntern = 20 / 4 = 5. Flat
		/// data keeps the Z factor at 1 instead of dividing by zero. FMinZ and FMaxZ come from the
		/// last GridMatChanged.
		/// </summary>
		public void AutoScale()
		{
			double value;
			value = GridMat.NrOfColumns;
			if (value < GridMat.NrOfRows)
				value = GridMat.NrOfRows;
			FSclXIntern = value / GridMat.NrOfColumns;
			FSclYIntern = value / GridMat.NrOfRows;
			if (FMaxZ != FMinZ)
			{
				FSclZIntern = value / (FMaxZ - FMinZ);
			}
			else FSclZIntern = 1;
			Paint();
		}
		
		/// <summary>
		/// Sets every grid value to 0 and repaints.
		/// </summary>
		public void Clear()
		{
			GridMat.Fill(0);
			Paint();
		}
		
		/// <summary>
		/// This method, like CopyToClipboard, CopyToWMF, CopyToClipboardWMF, PrintIt and
		/// CopyToOpenPrinter, always throws ESDLError with the message GetLightEdMsg returns for
		/// its name.
		/// </summary>
		public void CopyToBMP(string FName, bool IncludeFrame)
		{
			throw new BelsaRel.ESDLError(TalleRel.Units.TalleRel.GetLightEdMsg("TPlot3D.CopyToBMP"));
		}
		
		public void CopyToClipboard(bool IncludeFrame)
		{
			throw new BelsaRel.ESDLError(TalleRel.Units.TalleRel.GetLightEdMsg("TPlot3D.CopyToClipboard"));
		}
		
		public void CopyToWMF(string FName, bool IncludeFrame)
		{
			throw new BelsaRel.ESDLError(TalleRel.Units.TalleRel.GetLightEdMsg("TPlot3D.CopyToWMF"));
		}
		
		public void CopyToClipboardWMF(bool IncludeFrame)
		{
			throw new BelsaRel.ESDLError(TalleRel.Units.TalleRel.GetLightEdMsg("TPlot3D.CopyToClipboardWMF"));
		}
		
		/// <summary>
		/// Renders the data straight onto cv, with no background or frame. The flag is set
		/// directly, so no repaint starts. Clearing it through the property then runs
		/// GridMatChanged and Paint; when the control is visible and not in the designer, this also
		/// refills ProjMapX/Y/Z with the control's own coordinates after the foreign canvas
		/// overwrote them.
		/// </summary>
		public void DrawOnForeignCanvas(Borland.Vcl.TCanvas cv)
		{
			FSuppressPaint = true;
			ConstructDataBmp(cv, false);
			SuppressPaint = false;
		}
		
		public void PrintIt(double ScaleF, bool BlkWhite, bool IncludeFrame)
		{
			throw new BelsaRel.ESDLError(TalleRel.Units.TalleRel.GetLightEdMsg("TPlot3D.Printit"));
		}
		
		public void CopyToOpenPrinter(ref int x, ref int y, double ScaleF, bool BlkWhite, bool IncludeFrame)
		{
			throw new BelsaRel.ESDLError(TalleRel.Units.TalleRel.GetLightEdMsg("TPlot3D.CopyToOpenPrinter"));
		}
		
		/// <summary>
		/// Restores the centre, unit scale factors, view angles 66 and 135, and magnification 1,
		/// then rebuilds the matrix. These angles differ from the constructor's 60 and 15, and
		/// AutoCenter, ranges and colours are left untouched.
		/// </summary>
		public void Reset()
		{
			FCentX = Width / 2;
			FCentY = Height / 2;
			FSclXIntern = 1;
			FSclYIntern = 1;
			FSclZIntern = 1;
			FViewAngle[0] = 66;
			FViewAngle[1] = 0;
			FViewAngle[2] = 135;
			FMagnify = 1;
			CalcRotMatrix();
			Paint();
		}
		
		/// <summary>
		/// Read-only indexer named RotMat; GetRotMat defines its 1-based indices.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("RotMat")]
		[System.ComponentModel.Browsable(false)]
		public double this[int ix, int iy]
		{  
			get
			{ return GetRotMat(ix, iy);}
		}
		
		
		
		/// <summary>
		/// Sets all six limits with a single AdjustScaling and repaint. A collapsed pair is widened
		/// by 0.5 on each side, so 3..3 becomes 2.5..3.5; reversed pairs are stored as given.
		/// </summary>
		public void SetRange(double xLow, double xHigh, double yLow, double yHigh, double zLow, double zHigh)
		{
			if (xLow == xHigh)
			{
				xLow = xLow - 0.5;
				xHigh = xHigh + 0.5;
			}
			if (yLow == yHigh)
			{
				yLow = yLow - 0.5;
				yHigh = yHigh + 0.5;
			}
			if (zLow == zHigh)
			{
				zLow = zLow - 0.5;
				zHigh = zHigh + 0.5;
			}
			FRangeLowX = xLow;
			FRangeHighX = xHigh;
			FRangeLowY = yLow;
			FRangeHighY = yHigh;
			FRangeLowZ = zLow;
			FRangeHighZ = zHigh;
			AdjustScaling();
			Paint();
		}
		
		/// <summary>
		/// Repaints once if either angle differs; both are folded into 0..360 as in SetViewAngleX.
		/// </summary>
		public void SetViewAngles(double vax, double vaz)
		{
			if (vax != FViewAngle[0] || vaz != FViewAngle[2])
			{
				if (vax > 360)
					vax = 360 * Borland.Delphi.Units.System.Frac(vax / 360.0);
				if (vax < 0)
					vax = 360 * Borland.Delphi.Units.System.Frac(vax / 360.0) + 360.0;
				FViewAngle[0] = vax;
				if (vaz > 360)
					vaz = 360 * Borland.Delphi.Units.System.Frac(vaz / 360.0);
				if (vaz < 0)
					vaz = 360 * Borland.Delphi.Units.System.Frac(vaz / 360.0) + 360.0;
				FViewAngle[2] = vaz;
				CalcRotMatrix();
				Paint();
			}
		}
		
		/// <summary>
		/// Setting true batches data changes without repainting; setting false brings grid-derived
		/// state up to date and paints.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool SuppressPaint
		{
			get
			{
				return FSuppressPaint;
			}
			
			set
			{
				SetSuppressPaint(value);
			}
		}
		
		/// <summary>
		/// Republishes the inherited Align property unchanged.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short) (0))]
		public Borland.Vcl.TAlign Align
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
		
		[System.ComponentModel.Browsable(true)]
		public bool AutoCenter
		{
			get
			{
				return FAutoCenter;
			}
			
			set
			{
				SetAutoCenter(value);
			}
		}
		
		/// <summary>
		/// These get_/set_/stored_ methods expose the inherited Visible and ShowHint members
		/// unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public bool get_Visible()
		{
			return base.Visible;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_Visible(bool Value)
		{
			base.Visible = Value;
		}
		
		public bool stored_Visible()
		{
			return base.stored_Visible();
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public bool get_ShowHint()
		{
			return base.ShowHint;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		public void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}
		
		public bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}
		
		[System.ComponentModel.Browsable(true)]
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
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short) (- 1))]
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
		
		[System.ComponentModel.Browsable(true)]
		public BelsaRel.TBoundingBox BoundBoxStyle
		{
			get
			{
				return FBoundBox;
			}
			
			set
			{
				SetBoundBoxStyle(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public string CaptionX
		{
			get
			{
				return FCaptX;
			}
			
			set
			{
				SetCaptX(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public string CaptionY
		{
			get
			{
				return FCaptY;
			}
			
			set
			{
				SetCaptY(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public string CaptionZ
		{
			get
			{
				return FCaptZ;
			}
			
			set
			{
				SetCaptZ(value);
			}
		}
		
		/// <summary>
		/// Ignored while AutoCenter is on; SetCentX holds the rules.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public int CentX
		{
			get
			{
				return FCentX;
			}
			
			set
			{
				SetCentX(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public int CentY
		{
			get
			{
				return FCentY;
			}
			
			set
			{
				SetCentY(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(0)]
		public Borland.Vcl.TColor ColorFrame
		{
			get
			{
				return FFrameCol;
			}
			
			set
			{
				SetFrameCol(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorBakGnd
		{
			get
			{
				return FColorBakGnd;
			}
			
			set
			{
				SetColorBakGnd(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public bool ColorCodeAvg
		{
			get
			{
				return FColorCodeAvg;
			}
			
			set
			{
				SetColorCodeAvg(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorCubeFrame
		{
			get
			{
				return FColorCubeFrame;
			}
			
			set
			{
				SetColCubeFrame(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorCubeHidLin
		{
			get
			{
				return FColorCubeHidLin;
			}
			
			set
			{
				SetColCubeHidLin(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorCubeFaceLow
		{
			get
			{
				return FColorCubeFaceLo;
			}
			
			set
			{
				SetColCubeFaceLow(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorCubeFaceHigh
		{
			get
			{
				return FColorCubeFaceHi;
			}
			
			set
			{
				SetColCubeFaceHigh(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorXCoords
		{
			get
			{
				return FColorXAx;
			}
			
			set
			{
				SetColorXax(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorYCoords
		{
			get
			{
				return FColorYAx;
			}
			
			set
			{
				SetColorYax(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorZCoords
		{
			get
			{
				return FColorZAx;
			}
			
			set
			{
				SetColorZax(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorMesh
		{
			get
			{
				return FColorMesh;
			}
			
			set
			{
				SetColorMesh(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorHigh
		{
			get
			{
				return FColorFillHigh;
			}
			
			set
			{
				SetColorFillHigh(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorMid
		{
			get
			{
				return FColorFillMid;
			}
			
			set
			{
				SetColorFillMid(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorLow
		{
			get
			{
				return FColorFillLow;
			}
			
			set
			{
				SetColorFillLow(value);
			}
		}
		
		/// <summary>
		/// A value that would not keep ColorScaleLow below ColorScaleHigh is dropped, so set the
		/// two limits in an order that keeps them apart.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public double ColorScaleHigh
		{
			get
			{
				return GetColorScaleHigh();
			}
			
			set
			{
				SetColorScaleHigh(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public double ColorScaleLow
		{
			get
			{
				return GetColorScaleLow();
			}
			
			set
			{
				SetColorScaleLow(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public TColorCodingMode ColorCodingMode
		{
			get
			{
				return FColorCodingMode;
			}
			
			set
			{
				SetColorCodingMode(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public BelsaRel.TColorScheme ColorScheme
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
		
		[System.ComponentModel.Browsable(true)]
		public int DecPlaceX
		{
			get
			{
				return FDecPlaceX;
			}
			
			set
			{
				SetDecPlaceX(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public int DecPlaceY
		{
			get
			{
				return FDecPlaceY;
			}
			
			set
			{
				SetDecPlaceY(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public int DecPlaceZ
		{
			get
			{
				return FDecPlaceZ;
			}
			
			set
			{
				SetDecPlaceZ(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public BelsaRel.TFrameStyle FrameStyle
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
		
		[System.ComponentModel.Browsable(true)]
		public int LabDistX
		{
			get
			{
				return FLabDistX;
			}
			
			set
			{
				SetLabDistX(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public int LabDistY
		{
			get
			{
				return FLabDistY;
			}
			
			set
			{
				SetLabDistY(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public int LabDistZ
		{
			get
			{
				return FLabDistZ;
			}
			
			set
			{
				SetLabDistZ(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public bool MeshVisible
		{
			get
			{
				return FMeshVisible;
			}
			
			set
			{
				SetMeshVisible(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public TMeshKind MeshKind
		{
			get
			{
				return FMeshKind;
			}
			
			set
			{
				SetMeshKind(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public double Magnification
		{
			get
			{
				return GetMagnify();
			}
			
			set
			{
				SetMagnify(value);
			}
		}
		
		/// <summary>
		/// A new mode takes effect on the next mouse move; setting it does not repaint.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public BelsaRel.TMouseActMode MouseAction
		{
			get
			{
				return FMouseAction;
			}
			
			set
			{
				FMouseAction = value;
			}
		}
		
		/// <summary>
		/// MinTickX reads and writes FNTicks[0], clamped to 2..20 by SetNTicksX; MinTickY and
		/// MinTickZ do the same for indices 1 and 2.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public int MinTickX
		{
			get
			{
				return GetNTicksX();
			}
			
			set
			{
				SetNTicksX(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public int MinTickY
		{
			get
			{
				return GetNTicksY();
			}
			
			set
			{
				SetNTicksY(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public int MinTickZ
		{
			get
			{
				return GetNTicksZ();
			}
			
			set
			{
				SetNTicksZ(value);
			}
		}
		
		/// <summary>
		/// Setting one limit equal to the other shifts it by one unit; SetRange changes both limits
		/// together.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public double RangeXLow
		{
			get
			{
				return FRangeLowX;
			}
			
			set
			{
				SetRangeLowX(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public double RangeYLow
		{
			get
			{
				return FRangeLowY;
			}
			
			set
			{
				SetRangeLowY(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public double RangeZLow
		{
			get
			{
				return FRangeLowZ;
			}
			
			set
			{
				SetRangeLowZ(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public double RangeXHigh
		{
			get
			{
				return FRangeHighX;
			}
			
			set
			{
				SetRangeHighX(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public double RangeYHigh
		{
			get
			{
				return FRangeHighY;
			}
			
			set
			{
				SetRangeHighY(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public double RangeZHigh
		{
			get
			{
				return FRangeHighZ;
			}
			
			set
			{
				SetRangeHighZ(value);
			}
		}
		
		/// <summary>
		/// Multiplies the cube X coordinate of every point before rotation; AutoScale and Reset
		/// overwrite it.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public double ScaleFactX
		{
			get
			{
				return FSclXIntern;
			}
			
			set
			{
				SetSclX(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public double ScaleFactY
		{
			get
			{
				return FSclYIntern;
			}
			
			set
			{
				SetSclY(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public double ScaleFactZ
		{
			get
			{
				return FSclZIntern;
			}
			
			set
			{
				SetSclZ(value);
			}
		}
		
		/// <summary>
		/// Setting folds the angle into 0..360 and rebuilds the rotation matrix before repainting.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public double ViewAngleX
		{
			get
			{
				return GetViewAngleX();
			}
			
			set
			{
				SetViewAngleX(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public double ViewAngleZ
		{
			get
			{
				return GetViewAngleZ();
			}
			
			set
			{
				SetViewAngleZ(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public bool VisibleXCoords
		{
			get
			{
				return FVisibleXax;
			}
			
			set
			{
				SetVisibleXAx(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public bool VisibleYCoords
		{
			get
			{
				return FVisibleYax;
			}
			
			set
			{
				SetVisibleYAx(value);
			}
		}
		
		[System.ComponentModel.Browsable(true)]
		public bool VisibleZCoords
		{
			get
			{
				return FVisibleZax;
			}
			
			set
			{
				SetVisibleZAx(value);
			}
		}
		/// <summary>
		/// Each OnDataRendered accessor runs under a lock on this control instance, as
		/// MethodImplOptions.Synchronized does for instance methods.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TRenderEvent get_OnDataRendered()
		{
			return FOnDataRendered;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDataRendered(TRenderEvent Value)
		{
			FOnDataRendered = Value;
		}
		
		/// <summary>
		/// The event holds a single handler: add replaces it, and remove clears it only when given
		/// the current handler.
		/// </summary>
		public event TRenderEvent OnDataRendered
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnDataRendered(value);
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.Equals(get_OnDataRendered(), value))
					set_OnDataRendered(null);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseActionEvent get_OnMouseAction()
		{
			return FOnMouseAction;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseAction(TMouseActionEvent Value)
		{
			FOnMouseAction = Value;
		}
		
		/// <summary>
		/// Single-handler event like OnDataRendered; its handler receives the drag results by
		/// reference through MouseActionMove.
		/// </summary>
		public event TMouseActionEvent OnMouseAction
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnMouseAction(value);
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.Equals(get_OnMouseAction(), value))
					set_OnMouseAction(null);
			}
		}
		
		/// <summary>
		/// These get_/set_ pairs republish inherited click, mouse and key events by passing
		/// straight through to the base members.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnClick()
		{
			return base.OnClick;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnClick(Borland.Vcl.TNotifyEvent Value)
		{
			base.OnClick = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			return base.stored_OnClick();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TNotifyEvent get_OnDblClick()
		{
			return base.OnDblClick;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnDblClick(Borland.Vcl.TNotifyEvent Value)
		{
			base.OnDblClick = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TBeforeRenderPolygonEvent get_OnBeforeRenderPolygon()
		{
			return FOnBefRndPolygon;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnBeforeRenderPolygon(TBeforeRenderPolygonEvent Value)
		{
			FOnBefRndPolygon = Value;
		}
		
		/// <summary>
		/// Single-handler event, fired in ConstructDataBmp once per cell before that cell is drawn.
		/// </summary>
		public event TBeforeRenderPolygonEvent OnBeforeRenderPolygon
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnBeforeRenderPolygon(value);
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.Equals(get_OnBeforeRenderPolygon(), value))
					set_OnBeforeRenderPolygon(null);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Tp3BeforeDrawScaleLabelEvent get_OnBeforeDrawScaleLabel()
		{
			return FOnBefDrawSclLab;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnBeforeDrawScaleLabel(Tp3BeforeDrawScaleLabelEvent Value)
		{
			FOnBefDrawSclLab = Value;
		}
		
		/// <summary>
		/// Single-handler event, fired in DrawAxis for every tick label after its cut to 14
		/// characters.
		/// </summary>
		public event Tp3BeforeDrawScaleLabelEvent OnBeforeDrawScaleLabel
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnBeforeDrawScaleLabel(value);
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.Equals(get_OnBeforeDrawScaleLabel(), value))
					set_OnBeforeDrawScaleLabel(null);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TMouseMoveEvent get_OnMouseMove()
		{
			return base.OnMouseMove;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseMove(Borland.Vcl.TMouseMoveEvent Value)
		{
			base.OnMouseMove = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TMouseEvent get_OnMouseDown()
		{
			return base.OnMouseDown;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseDown(Borland.Vcl.TMouseEvent Value)
		{
			base.OnMouseDown = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TMouseEvent get_OnMouseUp()
		{
			return base.OnMouseUp;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseUp(Borland.Vcl.TMouseEvent Value)
		{
			base.OnMouseUp = Value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TMouseMoveOverPlotEvent get_OnMouseMoveOverPlot()
		{
			return FOnMMvOverPlot;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseMoveOverPlot(TMouseMoveOverPlotEvent Value)
		{
			FOnMMvOverPlot = Value;
		}
		
		/// <summary>
		/// Single-handler event, fired by WMMouseMoveOverPlot on each WM_MOUSEMOVE with the hit
		/// cell.
		/// </summary>
		public event TMouseMoveOverPlotEvent OnMouseMoveOverPlot
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnMouseMoveOverPlot(value);
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.Equals(get_OnMouseMoveOverPlot(), value))
					set_OnMouseMoveOverPlot(null);
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TMouseWheelEvent get_OnMouseWheel()
		{
			return base.OnMouseWheel;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseWheel(Borland.Vcl.TMouseWheelEvent Value)
		{
			base.OnMouseWheel = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TMouseWheelUpDownEvent get_OnMouseWheelUp()
		{
			return base.OnMouseWheelUp;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseWheelUp(Borland.Vcl.TMouseWheelUpDownEvent Value)
		{
			base.OnMouseWheelUp = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TMouseWheelUpDownEvent get_OnMouseWheelDown()
		{
			return base.OnMouseWheelDown;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnMouseWheelDown(Borland.Vcl.TMouseWheelUpDownEvent Value)
		{
			base.OnMouseWheelDown = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TKeyPressEvent get_OnKeyPress()
		{
			return base.OnKeyPress;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyPress(Borland.Vcl.TKeyPressEvent Value)
		{
			base.OnKeyPress = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TKeyEvent get_OnKeyDown()
		{
			return base.OnKeyDown;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyDown(Borland.Vcl.TKeyEvent Value)
		{
			base.OnKeyDown = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public Borland.Vcl.TKeyEvent get_OnKeyUp()
		{
			return base.OnKeyUp;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnKeyUp(Borland.Vcl.TKeyEvent Value)
		{
			base.OnKeyUp = Value;
		}
	}
	
	
}
