using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using BelvoNia;
using BelsaRel;
using GARLETOR_univconst;
using TRenderEvent = TalleRel.TRenderEvent;
using static Borland.Vcl.Units.Forms;
using static Borland.Vcl.Units.Graphics;
using static BelvoNia.Units.BelvoNia;
using static BelsaRel.Units.BelsaRel;
using static GARLETOR_univconst.Units.GARLETOR_univconst;

namespace BelvoNia
{
	// Unit BelvoNia

	/// <summary>
	/// <para>
	/// BelvoNia: 3D chart component
	/// </para>
	/// </summary>
	[TUnitName("BelvoNia")]
	public class TRot3D : Borland.Vcl.TCustomControl
	{
		internal int[,] CubeCorners;
		internal double[] FViewAngle;
		internal Borland.Vcl.TBitmap GrafBmp;
		internal TMouseActMode FMouseAction;
		internal Borland.Vcl.TColor FDataCol;
		internal int FLineWidth;
		internal TAxDir FAxDir;
		internal int FDataTag;
		internal Borland.Vcl.TColor FFrameCol;
		internal Borland.Vcl.TColor FChartCol;
		internal Borland.Vcl.TColor FColBlackLine;
		internal Borland.Vcl.TColor FColGrayLine;
		internal Borland.Vcl.TColor FColWhiteLine;
		internal TColorScheme FColorScheme;
		internal Borland.Vcl.TColor FColorCubeFrame;
		internal Borland.Vcl.TColor FColorCubeHidLin;
		internal Borland.Vcl.TColor FColorCubeFaceHi;
		internal Borland.Vcl.TColor FColorCubeFaceLo;
		internal int FFontPixPerInch;
		internal TBoundingBox FBoundBox;
		internal int FBBSize;
		internal int FAxSize;
		internal bool FShowAxes;
		internal TFrameStyle FFrameStyle;
		internal bool FIsoMetric;
		internal bool FAutoOrigin;
		internal bool FAutoScale;
		internal double[] FOrigin;
		internal string[] FAxName;
		internal int FMagnify;
		internal double FMagAnchor;
		internal int[] FMinCoord;
		internal int[] FMaxCoord;
		internal double[] FAngleAnchor;
		internal double[] FScaleFact;
		internal Borland.Vcl.TColor[] FItemColors;
		internal int FCentX;
		internal int FCentY;
		internal int FCentXAnchor;
		internal int FCentYAnchor;
		internal int[,] FRotMat;
		internal int NRotObj;
		internal int[] FRotDataX;
		internal int[] FRotDataY;
		internal int[] FRotDataZ;
		internal int[] FBackLink;
		internal byte[] FRotProp;
		internal byte[] FRotMark;
		internal byte[] FLineWid;
		internal bool FRotMat3D;
		internal TFontStyles FTextFontStyle;
		internal byte FTextMarkSize;
		internal int MouseAnchorX;
		internal int MouseAnchorY;
		internal int FNumChartItems;
		internal int FNumAllocated;
		internal int FAllocSize;
		internal TRenderEvent FOnDataRendered;
		internal TRenderEvent FOnBefRenderData;
		protected internal Tr3ChartItem[] FDataContainer;

		/// <summary>
		/// 
		/// </summary>
		/// <param name="cv"></param>
		/// <param name="BlkWhite"></param>
		internal void ConstructDataBmp(TCanvas cv, bool BlkWhite)
		{
			int idxAxPlane = 0;
			int i = 0; int i3 = 0; int j = 0;
			byte a = 0, b = 0;
			var z = new int[8]; // z-coords of cube corners
			int minz=int.MaxValue, maxz=0;
			int cz = 0, r = 0, g = 0, cb = 0;
			var sq = new TPoint[4];
			
			// The canvas is passed by ref, so a before-render handler can draw underlay or replace
			// the canvas used for the rest of the pass.
			if(FOnBefRenderData != null)
				FOnBefRenderData(this, ref cv);

			// Draw bounding cube:
			// Assume back bottom left corner to be invisible:
			idxAxPlane = 0;
			// This default is only a placeholder. It is used only when a bounding box is drawn,
			// and in that case it is overwritten above.
			maxz = 7;
			if (FBoundBox != TBoundingBox.bbNone)
			{
				// The z-depth of each cube corner is the third matrix row times the corner's ±1
				// signs. The corner index bits follow SetCubeCorners: bit 2 is the x sign, bit 1
				// the y sign, bit 0 the z sign. For example, corner 6 (binary 110) is +x, +y, -z.
				z[0] = -FRotMat[2, 0] - FRotMat[2, 1] - FRotMat[2, 2];
				z[1] = -FRotMat[2, 0] - FRotMat[2, 1] + FRotMat[2, 2];
				z[2] = -FRotMat[2, 0] + FRotMat[2, 1] - FRotMat[2, 2];
				z[3] = -FRotMat[2, 0] + FRotMat[2, 1] + FRotMat[2, 2];
				z[4] = FRotMat[2, 0] - FRotMat[2, 1] - FRotMat[2, 2];
				z[5] = FRotMat[2, 0] - FRotMat[2, 1] + FRotMat[2, 2];
				z[6] = FRotMat[2, 0] + FRotMat[2, 1] - FRotMat[2, 2];
				z[7] = FRotMat[2, 0] + FRotMat[2, 1] + FRotMat[2, 2];
				// check for "back" corner = corner with least z-coord:
				minz = int.MaxValue;
				// The corner with the smallest z is taken as the back corner. If two corners tie,
				// the first one found wins.
				for (i = 0; i <= 7; i++)
				{
					if (z[i] < minz)
					{
						minz = z[i];
						idxAxPlane = i;
					}
				}
				// Find the opposite corner:
				maxz = 7 - idxAxPlane;
			}

			if (FBoundBox != TBoundingBox.bbNone)
			{
				// cube faces
				cv.Pen.Color = FColorCubeFrame;
				// Only the three faces that meet at the back corner are filled. CubeTables.CubeNbFaces
				// lists them, and CubeTables.CubeFaces gives the four corners of each face in drawing
				// order.
				for (j = 1; j <= 3; j++)
				{
					cz = 0;
					for (i = 1; i <= 4; i++)
					{
						// The screen position is the matrix row times the point, divided by
						// FMagnify, plus the centre. A larger FMagnify therefore draws everything
						// smaller, and the integer division truncates toward zero.
						sq[i - 1].X = (CubeCorners[CubeTables.CubeFaces[(CubeTables.CubeNbFaces[idxAxPlane, j - 1]), (i - 1)], 0] * FRotMat[0, 0] 
							+ CubeCorners[CubeTables.CubeFaces[(CubeTables.CubeNbFaces[idxAxPlane, j - 1]), (i - 1)], 1] * FRotMat[0, 1] 
							+ CubeCorners[CubeTables.CubeFaces[(CubeTables.CubeNbFaces[idxAxPlane, j - 1]), (i - 1)], 2] * FRotMat[0, 2]) / FMagnify 
							+ FCentX;
						sq[i - 1].Y = (CubeCorners[CubeTables.CubeFaces[(CubeTables.CubeNbFaces[idxAxPlane, j - 1]), (i - 1)], 0] * FRotMat[1, 0] 
							+ CubeCorners[CubeTables.CubeFaces[(CubeTables.CubeNbFaces[idxAxPlane, j - 1]), (i - 1)], 1] * FRotMat[1, 1] 
							+ CubeCorners[CubeTables.CubeFaces[(CubeTables.CubeNbFaces[idxAxPlane, j - 1]), (i - 1)], 2] * FRotMat[1, 2]) / FMagnify 
							+ FCentY;
						// The face's corner depths are summed and used below to shade the face by
						// its orientation.
						cz += z[CubeTables.CubeFaces[(CubeTables.CubeNbFaces[idxAxPlane, j - 1]), (i - 1)]];
					}
					
					// color depends on the z-coords of the face corners:
					cz = -cz / 10;
					
					// color gradient from low to high face color:
					r = ((int)FColorCubeFaceLo & 255) + (((int)FColorCubeFaceHi - (int)FColorCubeFaceLo) & 255) * cz / COLORSCL;
					g = (int)((uint)((int)FColorCubeFaceHi - (int)FColorCubeFaceLo) >> 8) & 255;
					g = ((int)((uint)(int)FColorCubeFaceLo >> 8) & 255) + g * cz / COLORSCL;
					cb = (int)((uint)((int)FColorCubeFaceHi - (int)FColorCubeFaceLo) >> 16) & 255;
					cb = ((int)((uint)(int)FColorCubeFaceLo >> 16) & 255) + cb * cz / COLORSCL;
					// The channels are packed back as red + 256 * green + 65536 * blue, which is
					// the TColor byte order.
					cv.Brush.Color = (TColor)(r + 256 * g + 65536 * cb);
					// In bbLines style the faces are only outlined; a clear brush keeps them from
					// covering anything already drawn.
					if(FBoundBox == TBoundingBox.bbLines)
						cv.Brush.Style = TBrushStyle.bsClear;
					else
						cv.Brush.Style = TBrushStyle.bsSolid;
					cv.Polygon(sq);
				}
			}
			
			// Cube diagonal = axes:
			if (FShowAxes)
			{
				// The part of each axis inside the cube (up to the smaller of FBBSize and FAxSize)
				// is drawn in the hidden-line colour. The rest, out to FAxSize, is drawn in the
				// frame colour.
				if (FBBSize > FAxSize)
				{
					r = FAxSize;
				}
				else
				{
					r = FBBSize;
				}
				cv.Pen.Color = FColorCubeHidLin;
				cv.MoveTo(FCentX, FCentY);
				cv.LineTo((0 * FRotMat[0, 0] + 0 * FRotMat[0, 1] + r * FRotMat[0, 2]) 
					/ FMagnify + FCentX, (0 * FRotMat[1, 0] + 0 * FRotMat[1, 1] + r * FRotMat[1, 2]) 
					/ FMagnify + FCentY);
				cv.Pen.Color = FColorCubeFrame;
				cv.LineTo((0 * FRotMat[0, 0] + 0 * FRotMat[0, 1] + FAxSize * FRotMat[0, 2]) 
					/ FMagnify + FCentX, (0 * FRotMat[1, 0] + 0 * FRotMat[1, 1] + FAxSize * FRotMat[1, 2]) 
					/ FMagnify + FCentY);
				cv.Pen.Color = FColorCubeHidLin;
				cv.MoveTo(FCentX, FCentY);
				cv.LineTo((0 * FRotMat[0, 0] + r * FRotMat[0, 1] + 0 * FRotMat[0, 2]) 
					/ FMagnify + FCentX, (0 * FRotMat[1, 0] + r * FRotMat[1, 1] + 0 * FRotMat[1, 2]) 
					/ FMagnify + FCentY);
				cv.Pen.Color = FColorCubeFrame;
				cv.LineTo((0 * FRotMat[0, 0] + FAxSize * FRotMat[0, 1] + 0 * FRotMat[0, 2]) 
					/ FMagnify + FCentX, (0 * FRotMat[1, 0] + FAxSize * FRotMat[1, 1] + 0 * FRotMat[1, 2]) 
					/ FMagnify + FCentY);
				cv.Pen.Color = FColorCubeHidLin;
				cv.MoveTo(FCentX, FCentY);
				cv.LineTo((r * FRotMat[0, 0] + 0 * FRotMat[0, 1] + 0 * FRotMat[0, 2]) 
					/ FMagnify + FCentX, (r * FRotMat[1, 0] + 0 * FRotMat[1, 1] + 0 * FRotMat[1, 2]) 
					/ FMagnify + FCentY);
				cv.Pen.Color = FColorCubeFrame;
				cv.LineTo((FAxSize * FRotMat[0, 0] + 0 * FRotMat[0, 1] + 0 * FRotMat[0, 2]) 
					/ FMagnify + FCentX, (FAxSize * FRotMat[1, 0] + 0 * FRotMat[1, 1] + 0 * FRotMat[1, 2]) 
					/ FMagnify + FCentY);
			}

			// draw cube edges:
			if (FBoundBox != TBoundingBox.bbNone)
			{
				// hidden lines
				cv.Pen.Color = FColorCubeHidLin;
				// The three edges meeting at the front corner (the largest z) are drawn before the
				// data, so data lines drawn later can cover them.
				for (i = 1; i <= 3; i++)
				{
					cv.MoveTo((CubeCorners[maxz, 0] * FRotMat[0, 0] + CubeCorners[maxz, 1] * FRotMat[0, 1] 
						+ CubeCorners[maxz, 2] * FRotMat[0, 2]) / FMagnify + FCentX, 
						(CubeCorners[maxz, 0] * FRotMat[1, 0] + CubeCorners[maxz, 1] * FRotMat[1, 1] 
						+ CubeCorners[maxz, 2] * FRotMat[1, 2]) / FMagnify + FCentY);
					cv.LineTo((CubeCorners[CubeTables.CubeNeighbors[maxz,(i - 1)], 0] * FRotMat[0, 0] 
						+ CubeCorners[CubeTables.CubeNeighbors[maxz,(i - 1)], 1] * FRotMat[0, 1] 
						+ CubeCorners[CubeTables.CubeNeighbors[maxz,(i - 1)], 2] * FRotMat[0, 2]) / FMagnify + FCentX, 
						(CubeCorners[CubeTables.CubeNeighbors[maxz,(i - 1)], 0] * FRotMat[1, 0] 
						+ CubeCorners[CubeTables.CubeNeighbors[maxz,(i - 1)], 1] * FRotMat[1, 1] 
						+ CubeCorners[CubeTables.CubeNeighbors[maxz,(i - 1)], 2] * FRotMat[1, 2]) / FMagnify + FCentY);
				}
			}

			// The item loop expects a solid brush; the face pass may have left it clear.
			cv.Brush.Style = TBrushStyle.bsSolid;

			TColor pc = new TColor(), col = new TColor();
			// FRotProp always has at least one entry, because the constructor sizes it to 1. This
			// holds even before MakeVisible has run.
			pc = FItemColors[FRotProp[0] & 31];
			cv.Pen.Color = pc;
			for (i3 = 1; i3 <= NRotObj;i3++)
			{
				// In black-and-white mode every item is drawn in colour 0. The pen is only changed
				// when the colour differs from the last one used.
				if (BlkWhite) col = clBlack; else col = FItemColors[FRotProp[i3-1] & 31];
				// Each property byte packs two values. The low 5 bits are an index into
				// FItemColors (0 to 31), and the top 3 bits hold the operation: 32 is move, 64 is
				// line, 96 is mark. Other values draw nothing.
				a = (byte)(FRotProp[i3-1] & 224);
				b = FRotMark[i3-1];
				switch (a)
				{
					case 32: // MOVETO ROT3:
						i = (FRotDataX[i3-1] * FRotMat[0, 0] + FRotDataY[i3-1] * FRotMat[0, 1] + FRotDataZ[i3-1] * FRotMat[0, 2]) / FMagnify + FCentX;
						j = (FRotDataX[i3-1] * FRotMat[1, 0] + FRotDataY[i3-1] * FRotMat[1, 1] + FRotDataZ[i3-1] * FRotMat[1, 2]) / FMagnify + FCentY;
						// LimitToInteger is applied to the projected point before it goes to the
						// canvas.
						LimitToInteger(ref i,ref j);
						cv.MoveTo(i, j);
						break;
					case 64: // LINETO ROT3:
						if (col != pc) { cv.Pen.Color = col; pc = col; }
						i = (FRotDataX[i3-1] * FRotMat[0, 0] + FRotDataY[i3-1] * FRotMat[0, 1] + FRotDataZ[i3-1] * FRotMat[0, 2]) / FMagnify + FCentX;
						j = (FRotDataX[i3-1] * FRotMat[1, 0] + FRotDataY[i3-1] * FRotMat[1, 1] + FRotDataZ[i3-1] * FRotMat[1, 2]) / FMagnify + FCentY;
						LimitToInteger(ref i,ref j);
						// Pen width is taken per line segment from FLineWid. It is reset to 1
						// after the loop so the cube edges and frame stay thin.
						cv.Pen.Width = (int)(FLineWid[i3-1]);
						cv.LineTo(i, j);
						break;
					case 96: // MARKAT ROT3:
						i = (FRotDataX[i3-1] * FRotMat[0, 0] + FRotDataY[i3-1] * FRotMat[0, 1] + FRotDataZ[i3-1] * FRotMat[0, 2]) / FMagnify + FCentX;
						j = (FRotDataX[i3-1] * FRotMat[1, 0] + FRotDataY[i3-1] * FRotMat[1, 1] + FRotDataZ[i3-1] * FRotMat[1, 2]) / FMagnify + FCentY;
						if (col != pc) { cv.Pen.Color = col; pc = col; }
						cv.Brush.Color = col;
						LimitToInteger(ref i,ref j);

						// A mark code above 51 is drawn as that character, centred on the point.
						// Codes 0 to 51 are drawn by DrawMarkOnCanvas.
						if (b > 51) // character as a mark:
						{
							r = cv.TextWidth(((char)b).ToString());
							g = cv.TextHeight(((char)b).ToString());
							cv.Font.Name = Font.Name;
							cv.Font.Style = FTextFontStyle;
							// The font size is set while PixelsPerInch is the screen value, and
							// only then is it switched to FFontPixPerInch. Keep that order.
							cv.Font.PixelsPerInch = Screen.PixelsPerInch;
							cv.Font.Size = FTextMarkSize;
							cv.Font.PixelsPerInch = FFontPixPerInch;
							cv.Font.Color = col;
							cv.Brush.Style = TBrushStyle.bsClear;
							cv.TextOut(i - (r / 2), j - (g / 2), ((char)b).ToString());
						}
						else
							DrawMarkOnCanvas(cv, b, i, j);
						break;
				}
			}

			// Cube edges at the back corner in frame color:
			cv.Pen.Width = 1;
			if (FBoundBox != TBoundingBox.bbNone)
			{
				cv.Pen.Color = FColorCubeFrame;
				for (i = 1; i <= 3; i++)
				{
					cv.MoveTo((CubeCorners[idxAxPlane, 0] * FRotMat[0, 0] + CubeCorners[idxAxPlane, 1] * FRotMat[0, 1] 
						+ CubeCorners[idxAxPlane, 2] * FRotMat[0, 2]) / FMagnify + FCentX,
						(CubeCorners[idxAxPlane, 0] * FRotMat[1, 0] + CubeCorners[idxAxPlane, 1] * FRotMat[1, 1] 
						+ CubeCorners[idxAxPlane, 2] * FRotMat[1, 2]) / FMagnify + FCentY);
					cv.LineTo((CubeCorners[CubeTables.CubeNeighbors[idxAxPlane, (i - 1)],0] * FRotMat[0, 0] 
						+ CubeCorners[CubeTables.CubeNeighbors[idxAxPlane, (i - 1)], 1] * FRotMat[0, 1] 
						+ CubeCorners[CubeTables.CubeNeighbors[idxAxPlane, (i - 1)],2] * FRotMat[0, 2]) / FMagnify + FCentX,
						(CubeCorners[CubeTables.CubeNeighbors[idxAxPlane, (i - 1)], 0] * FRotMat[1, 0] 
						+ CubeCorners[CubeTables.CubeNeighbors[idxAxPlane, (i - 1)], 1] * FRotMat[1, 1] 
						+ CubeCorners[CubeTables.CubeNeighbors[idxAxPlane, (i - 1)], 2] * FRotMat[1, 2]) / FMagnify + FCentY);
				}
			}

			// Cube axis names
			if (FShowAxes)
			{
				cv.Font.Name = Font.Name;
				cv.Font.Style = Font.Style;
				cv.Font.PixelsPerInch = Screen.PixelsPerInch;
				cv.Font.Size = Font.Size;
				cv.Font.PixelsPerInch = FFontPixPerInch;
				cv.Font.Color = Font.Color;
				cv.Brush.Style = TBrushStyle.bsClear;
				
				
				// Each axis name sits 50 units beyond the axis end and is centred on that point
				// using half its text extent.
				r = cv.TextWidth(FAxName[2]) / 2;
				g = cv.TextHeight(FAxName[2]) / 2;
				cv.TextOut((0 * FRotMat[0, 0] + 0 * FRotMat[0, 1] + (FAxSize + 50) * FRotMat[0, 2]) / FMagnify + FCentX - r, (0 * FRotMat[1, 0] + 0 * FRotMat[1, 1] + (FAxSize + 50) * FRotMat[1, 2]) / FMagnify + FCentY - g, FAxName[2]);
				
				r = cv.TextWidth(FAxName[1]) / 2;
				g = cv.TextHeight(FAxName[1]) / 2;
				cv.TextOut((0 * FRotMat[0, 0] + (FAxSize + 50) * FRotMat[0, 1] + 0 * FRotMat[0, 2]) / FMagnify + FCentX - r, (0 * FRotMat[1, 0] + (FAxSize + 50) * FRotMat[1, 1] + 0 * FRotMat[1, 2]) / FMagnify + FCentY - g, FAxName[1]);
				
				r = cv.TextWidth(FAxName[0]) / 2;
				g = cv.TextHeight(FAxName[0]) / 2;
				cv.TextOut(((FAxSize + 50) * FRotMat[0, 0] + 0 * FRotMat[0, 1] + 0 * FRotMat[0, 2]) / FMagnify + FCentX - r, ((FAxSize + 50) * FRotMat[1, 0] + 0 * FRotMat[1, 1] + 0 * FRotMat[1, 2]) / FMagnify + FCentY - g, FAxName[0]);
			}
			
			// The after-render handler runs last and can draw overlays on top of everything.
			if(FOnDataRendered != null)
				FOnDataRendered(this, ref cv);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="cv"></param>
		/// <param name="BlkWhite"></param>
		/// <param name="AddOn"></param>
		internal void InitGraf(TCanvas cv, bool BlkWhite, int AddOn)
		{
			// AddOn enlarges the bitmap beyond the control size. A value of 0 keeps it the same
			// size as the control.
			GrafBmp.Width = Width + AddOn;
			GrafBmp.Height = Height + AddOn;
			cv.Pen.Style = TPenStyle.psSolid;
			cv.Pen.Mode = TPenMode.pmCopy;
			cv.Brush.Style = TBrushStyle.bsSolid;
			// In black-and-white mode the background is always white, whatever ColorChart is set
			// to.
			if (BlkWhite)
			{
				cv.Brush.Color = clWhite;
				cv.Pen.Color = clWhite;
			}
			else
			{
				cv.Brush.Color = ColorChart;
				cv.Pen.Color = ColorChart;
			}
			cv.Rectangle(0, 0, GrafBmp.Width, GrafBmp.Height);
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="c"></param>
		internal void SetDataCol(TColor c)
		{
			FDataCol = c;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="tag"></param>
		internal void SetDataTag(int tag)
		{
			FDataTag = tag;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="c"></param>
		internal void SetFrameCol(TColor c)
		{
			FFrameCol = c;
			Paint();
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="c"></param>
		internal void SetChartCol(TColor c)
		{
			FChartCol = c;
			Paint();
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="c"></param>
		internal void SetColCubeFrame(TColor c)
		{
			FColorCubeFrame = c;
			Paint();
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="c"></param>
		internal void SetColCubeHidLin(TColor c)
		{
			FColorCubeHidLin = c;
			Paint();
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="c"></param>
		internal void SetColCubeFaceLow(TColor c)
		{
			FColorCubeFaceLo = c;
			Paint();
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="c"></param>
		internal void SetColCubeFaceHigh(TColor c)
		{
			FColorCubeFaceHi = c;
			Paint();
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="mag"></param>
		internal void SetMagnify(double mag)
		{
			// The magnification is clamped to MinMagnify..MaxMagnify and stored as the integer
			// divisor MAGSCL / mag, so doubling mag halves FMagnify. GetMagnify reverses this,
			// within rounding.
			if (mag < MinMagnify)
				mag = MinMagnify;
			if (mag > MaxMagnify)
				mag = MaxMagnify;
			FMagnify = (int)System.Math.Round(MAGSCL / mag);
			Paint();
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="wid"></param>
		internal void SetLineWidth(int wid)
		{
			// The width is clamped to 1..32 so it fits the byte stored in marklw.
			if (wid < 1)
				wid = 1;
			if (wid > 32)
				wid = 32;
			FLineWidth = wid;
		}
		
		/// <summary>
		/// 
		/// </summary>
		internal string GetAxNameX()
		{
			return FAxName[0];
		}
		
		/// <summary>
		/// 
		/// </summary>
		internal string GetAxNameY()
		{
			return FAxName[1];
		}
		
		/// <summary>
		/// 
		/// </summary>
		internal string GetAxNameZ()
		{
			return FAxName[2];
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="idx"></param>
		internal Tr3ChartItem GetChartItem(int idx)
		{
			Tr3ChartItem result = default;
			// An index outside 0..NumItems-1 returns a default item marked tkNone instead of
			// throwing.
			if (idx >= 0 && idx < FNumChartItems)
				result = FDataContainer[idx];
			else
				result.ItemKind = Tr3Item.tkNone;
			return result;
		}
		
		/// <summary>
		/// 
		/// </summary>
		internal double GetMagnify()
		{
			return MAGSCL / (double)FMagnify;
		}
		
		/// <summary>
		/// 
		/// </summary>
		internal Tr3Item GetTypeOfFirstItem()
		{
			Tr3Item result;
			if (FNumChartItems > 0)
				result = FDataContainer[0].ItemKind;
			else
				result = Tr3Item.tkNone;
			return result;
		}
		
		/// <summary>
		/// 
		/// </summary>
		internal Tr3Item GetTypeOfLastItem()
		{
			Tr3Item result;
			if (FNumChartItems == 0)
				result = Tr3Item.tkNone;
			else
				result = FDataContainer[FNumChartItems - 1].ItemKind;
			return result;
		}
		
		/// <summary>
		/// 
		/// </summary>
		internal double GetViewAngleX()
		{
			return FViewAngle[0];
		}
		
		/// <summary>
		/// 
		/// </summary>
		internal double GetViewAngleY()
		{
			return FViewAngle[1];
		}
		
		/// <summary>
		/// 
		/// </summary>
		internal double GetViewAngleZ()
		{
			return FViewAngle[2];
		}
		
		/// <summary>
		/// 
		/// </summary>
		internal double GetOriginX()
		{
			return FOrigin[0];
		}
		
		/// <summary>
		/// 
		/// </summary>
		internal double GetOriginY()
		{
			return FOrigin[1];
		}
		
		/// <summary>
		/// 
		/// </summary>
		internal double GetOriginZ()
		{
			return FOrigin[2];
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="ix"></param>
		/// <param name="iy"></param>
		internal double GetRotMat(int ix, int iy)
		{
			double result = 0.0;
			// The indices are 1-based (1 to 3). The stored integer is divided back by ROTMATSCL,
			// and indices out of range return 0.
			if (ix >= 1 && ix <= 3 && iy >= 1 && iy <= 3)
				result = FRotMat[ix - 1, iy - 1] / (double)ROTMATSCL;
			return result;
		}
		
		/// <summary>
		/// 
		/// </summary>
		internal double GetScaleFactX()
		{
			return FScaleFact[0];
		}
		
		/// <summary>
		/// 
		/// </summary>
		internal double GetScaleFactY()
		{
			return FScaleFact[1];
		}
		
		/// <summary>
		/// 
		/// </summary>
		internal double GetScaleFactZ()
		{
			return FScaleFact[2];
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="idx"></param>
		/// <param name="item"></param>
		internal void SetChartitem(int idx, Tr3ChartItem item)
		{
			if (idx >= 0 && idx < FNumChartItems)
				FDataContainer[idx] = item;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="Value"></param>
		internal void SetColorScheme(TColorScheme Value)
		{
			if (Value != FColorScheme)
			{
				FColorScheme = Value;
				// GrayAxes uses fixed grey and white. The other scheme follows the system button
				// shadow and highlight colours.
				if (FColorScheme == TColorScheme.GrayAxes)
				{
					FColGrayLine = clGray;
					FColWhiteLine = clWhite;
				}
				else
				{
					FColGrayLine = clBtnShadow;
					FColWhiteLine = clBtnHighlight;
				}
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		internal void SetCubeCorners()
		{
			for (int i = 0; i <= 7; i++)
			{
				// Each bit of i selects the sign of one coordinate: bit 2 for x, bit 1 for y, bit
				// 0 for z. Every coordinate is ±FBBSize. For example, i = 5 gives (+, -, +).
				CubeCorners[i, 0] = FBBSize * (2 * ((i & 4) >> 2) - 1);
				CubeCorners[i, 1] = FBBSize * (2 * ((i & 2) >> 1) - 1);
				CubeCorners[i, 2] = FBBSize * (2 * (i & 1) - 1);
			}
		}

		/// <summary>
		/// 21/JAN/1999
		/// </summary>
		/// <param name="value"></param>
		internal void SetFrameStyle(TFrameStyle value)
		{
			if (value != FFrameStyle)
			{
				FFrameStyle = value;
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetBoundBoxStyle(TBoundingBox value)
		{
			if (value != FBoundBox)
			{
				FBoundBox = value;
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetBoundBoxSize(int value)
		{
			// The property is the full edge length, but half of it is stored. It is clamped to
			// 0..MAGSCL, and an odd value loses 1: 801 is stored as 400 and reads back as 800.
			if (value != (2 * FBBSize))
			{
				if (value < 0)
					value = 0;
				if (value > MAGSCL)
					value = MAGSCL;
				FBBSize = value / 2;
				// The corners depend on FBBSize and must be rebuilt before repainting.
				SetCubeCorners();
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		internal int GetBoundBoxSize()
		{
			return 2 * FBBSize;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="alloc"></param>
		internal void SetAllocSize(int alloc)
		{
			// Values outside 1..1,000,000 are ignored, and the previous step size is kept.
			if (alloc > 0 && alloc <= 1000000)
				FAllocSize = alloc;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetAxSize(int value)
		{
			if (value != FAxSize)
			{
				if (value < 0)
					value = 0;
				if (value > MAGSCL)
					value = MAGSCL;
				FAxSize = value;
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetAxDir(TAxDir value)
		{
			if (value != FAxDir)
			{
				FAxDir = value;
				// Handedness changes the column layout of the matrix, so the matrix must be
				// recomputed before painting.
				CalcRotMatrix();
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetCentX(int value)
		{
			if (value != FCentX)
			{
				// The centre is kept inside the current client width; this setter does not allow
				// it to leave the control.
				if (value < 0)
					value = 0;
				if (value > Width)
					value = Width;
				FCentX = value;
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetCentY(int value)
		{
			if (value != FCentY)
			{
				// The centre is kept inside the current client height.
				if (value < 0)
					value = 0;
				if (value > Height)
					value = Height;
				FCentY = value;
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetIsoMetric(bool value)
		{
			if (value != FIsoMetric)
			{
				FIsoMetric = value;
				// Isometric scaling only takes effect when the render data is rebuilt, so this
				// calls MakeVisible rather than Paint.
				MakeVisible();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetAutoOrigin(bool value)
		{
			if (value != FAutoOrigin)
			{
				FAutoOrigin = value;
				MakeVisible();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetAutoScale(bool value)
		{
			if (value != FAutoScale)
			{
				FAutoScale = value;
				MakeVisible();
			}
		}
			
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetShowAxes(bool value)
		{
			if (value != FShowAxes)
			{
				FShowAxes = value;
				Paint();
			}
		}
			
		/// <summary>
		/// 
		/// </summary>
		/// <param name="tfs"></param>
		internal void SetTextFontStyle(TFontStyles tfs)
		{
			FTextFontStyle = tfs;
			Paint();
		}
			
		/// <summary>
		/// 14/JAN/1998
		/// </summary>
		/// <param name="tms"></param>
		internal void SetTextMarkSize(byte tms)
		{
			// for marks in text char. mode
			FTextMarkSize = tms;
			Paint();
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetViewAngleX(double value)
		{
			if (value != FViewAngle[0])
			{
				// The drag anchor is updated too, so a rotation already in progress continues from
				// the new angle instead of jumping back.
				FAngleAnchor[0] = value;
				FViewAngle[0] = value;
				CalcRotMatrix();
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetViewAngleY(double value)
		{
			if (value != FViewAngle[1])
			{
				FAngleAnchor[1] = value;
				FViewAngle[1] = value;
				CalcRotMatrix();
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetViewAngleZ(double value)
		{
			if (value != FViewAngle[2])
			{
				FAngleAnchor[2] = value;
				FViewAngle[2] = value;
				CalcRotMatrix();
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetOriginX(double value)
		{
			if (value != FOrigin[0])
			{
				FOrigin[0] = value;
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetOriginY(double value)
		{
			if (value != FOrigin[1])
			{
				FOrigin[1] = value;
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetOriginZ(double value)
		{
			if (value != FOrigin[2])
			{
				FOrigin[2] = value;
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetScaleFactX(double value)
		{
			if (value != FScaleFact[0])
			{
				FScaleFact[0] = value;
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetScaleFactY(double value)
		{
			if (value != FScaleFact[1])
			{
				FScaleFact[1] = value;
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetScaleFactZ(double value)
		{
			if (value != FScaleFact[2])
			{
				FScaleFact[2] = value;
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetAxNameX(string value)
		{
			if (string.CompareOrdinal(value, FAxName[0]) != 0)
			{
				FAxName[0] = value;
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetAxNameY(string value)
		{
			if (string.CompareOrdinal(value, FAxName[1]) != 0)
			{
				FAxName[1] = value;
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		internal void SetAxNameZ(string value)
		{
			if (string.CompareOrdinal(value, FAxName[2]) != 0)
			{
				FAxName[2] = value;
				Paint();
			}
		}
		
		/// <summary>
		/// 18/DEC/1998
		/// </summary>
		/// <param name="value"></param>
		internal void SetMRot3Axes(bool value)
		{
			// This switches between two-axis and three-axis rotation. The matrix is rebuilt from
			// the same stored angles.
			if (value != FRotMat3D)
			{
				FRotMat3D = value;
				CalcRotMatrix();
				Paint();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="Shift"></param>
		/// <param name="X"></param>
		/// <param name="Y"></param>
		protected internal override void MouseMove(TShiftState Shift, int X, int Y)
		{
			const int LeftButton = 8;
			const int RightButton = 16;
			base.MouseMove(Shift, X, Y);
			// Shift bit 8 is the left button and bit 16 the right one. While neither is held,
			// every move re-captures the mouse position, centre, magnification and angles as
			// anchors, so the drag that follows is measured from the point where the button went
			// down.
			if (((int)Shift & LeftButton) == 0)
				if (((int)Shift & RightButton) == 0)
				{
					MouseAnchorX = X;
					MouseAnchorY = Y;
					FCentXAnchor = FCentX;
					FCentYAnchor = FCentY;
					FMagAnchor = MAGSCL / (double)FMagnify;
					FAngleAnchor[0] = FViewAngle[0];
					FAngleAnchor[1] = FViewAngle[1];
					FAngleAnchor[2] = FViewAngle[2];
				}

			// Rotate mode. Dragging across the full client width adds 360 to one angle. The
			// vertical term is (Height - anchorY + Y) * 360 / Height, which equals 360 + 360 * (Y
			// - anchorY) / Height; the extra 360 is one full turn and leaves the view unchanged.
			// Moves outside the client rectangle are ignored.
			if ((FMouseAction == TMouseActMode.mactrot) && (((int)Shift & LeftButton) != 0)
				&& (X >= 0) && (X <= Width) && (Y >= 0) && (Y <= Height))
			{
				// In three-axis mode a horizontal drag turns angle 0 and a vertical drag turns
				// angle 1. In two-axis mode they turn angle 2 and angle 0, the two angles that
				// CalcRotMatrix_2Ax uses.
				if (FRotMat3D)
				{
					FViewAngle[0] = FAngleAnchor[0] + (double)(360 * (MouseAnchorX - X)) / (double)(Width);
					FViewAngle[1] = FAngleAnchor[1] + (double)(360 * (Height - MouseAnchorY + Y)) / (double)(Height);
				}
				else
				{
					FViewAngle[2] = FAngleAnchor[2] + (double)(360 * (MouseAnchorX - X)) / (double)(Width);
					FViewAngle[0] = FAngleAnchor[0] + (double)(360 * (Height - MouseAnchorY + Y)) / (double)(Height);
				}
				CalcRotMatrix();
				Paint();
			}

			double aw;
			if ((FMouseAction == TMouseActMode.mactzoom) && (((int)Shift & LeftButton) != 0) 
				&& (X >= 0) && (X <= Width) && (Y >= 0) && (Y <= Height))
			{
				// Zoom mode. Dragging up over the full client height adds the whole MaxMagnify -
				// MinMagnify range to the anchored magnification. The step is cut back so the
				// result stays inside that range before it is turned into the integer divisor.
				aw = (MaxMagnify - MinMagnify) * (MouseAnchorY - Y) / Height;
				if ((aw + FMagAnchor) > MaxMagnify)
					aw = MaxMagnify - FMagAnchor;
				if ((aw + FMagAnchor) < MinMagnify)
					aw = MinMagnify - FMagAnchor;
				FMagnify = (int)System.Math.Round(MAGSCL / (FMagAnchor + aw));
				Paint();
			}

			if ((FMouseAction == TMouseActMode.mactxy) && (((int)Shift & LeftButton) != 0) 
				&& (X >= 0) && (X <= Width) && (Y >= 0) && (Y <= Height))
			{
				// Pan mode: the projection centre moves by the same pixel offset as the mouse has
				// moved since the anchor. This path does not clamp the centre to the control the
				// way SetCentX and SetCentY do.
				FCentX = FCentXAnchor - (MouseAnchorX - X);
				FCentY = FCentYAnchor - (MouseAnchorY - Y);
				Paint();
			}
			
			double aw2;
			if (FMouseAction == TMouseActMode.mactrotzoom)
			{
				if ((((int)Shift & LeftButton) != 0) && (X >= 0) && (X <= Width)
					&& (Y >= 0) && (Y <= Height))
				{
					if (FRotMat3D)
					{
						FViewAngle[0] = FAngleAnchor[0] + (double)(360 * (MouseAnchorX - X)) / (double)(Width);
						FViewAngle[1] = FAngleAnchor[1] + (double)(360 * (Height - MouseAnchorY + Y)) / (double)(Height);
					}
					else
					{
						FViewAngle[2] = FAngleAnchor[2] + (double)(360 * (MouseAnchorX - X)) / (double)(Width);
						FViewAngle[0] = FAngleAnchor[0] + (double)(360 * (Height - MouseAnchorY + Y)) / (double)(Height);
					}

					CalcRotMatrix();
					Paint();
				}

				if ((((int)Shift & RightButton) != 0) && (X >= 0) && (X <= Width)
					&& (Y >= 0) && (Y <= Height))
				{
					// Rotate-and-zoom mode: the left button rotates exactly as in rotate mode, and
					// the right button zooms exactly as in zoom mode. Both are measured from the
					// same anchors, which are captured while neither button is held.
					aw2 = (MaxMagnify - MinMagnify) * (MouseAnchorY - Y) / (double)(Height);
					if ((aw2 + FMagAnchor) > MaxMagnify)
						aw2 = MaxMagnify - FMagAnchor;
					if ((aw2 + FMagAnchor) < MinMagnify)
						aw2 = MinMagnify - FMagAnchor;
					FMagnify = (int)System.Math.Round(MAGSCL / (FMagAnchor + aw2));
					Paint();
				}
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		protected internal virtual void CalcRotMatrix_2Ax()
		{
			int idx1 = 0; int idx2 = 0;

			// Row order: idx1: u  idx2: v
			// Column order: x, y, z
			if (FAxDir == TAxDir.adLeftHanded)
			{
				idx1 = 1;
				idx2 = 2;
			}
			else
			{
				idx1 = 2;
				idx2 = 1;
			}

			// u = cos(w)x - sin(w)y + 0z
			FRotMat[0, (idx1 - 1)] = (int)System.Math.Round(ROTMATSCL * System.Math.Cos(AngleScl * System.Math.PI * FViewAngle[2]));
			FRotMat[0, (idx2 - 1)] = (int)System.Math.Round(ROTMATSCL * -System.Math.Sin(AngleScl * System.Math.PI * FViewAngle[2]));
			// third has to be zero because of perpendicularity to z-axis
			FRotMat[0, 2] = 0;
			// v = cos(v)sin(w) x + cos(w)cos(v) y - sin(v) z
			FRotMat[1, (idx1 - 1)] = (int)System.Math.Round(ROTMATSCL 
				* System.Math.Cos(AngleScl * System.Math.PI * FViewAngle[0]) 
				* System.Math.Sin(AngleScl * System.Math.PI * FViewAngle[2]));
			FRotMat[1, (idx2 - 1)] = (int)System.Math.Round(ROTMATSCL 
				* (System.Math.Cos(AngleScl * System.Math.PI * FViewAngle[2]) 
				* System.Math.Cos(AngleScl * System.Math.PI * FViewAngle[0])));
			FRotMat[1, 2] = (int)System.Math.Round(ROTMATSCL * -System.Math.Sin(AngleScl * System.Math.PI * FViewAngle[0]));
			// w = sin(v)sin(w) x + sin(v)cos(w) y + cos(v) z
			FRotMat[2, (idx1 - 1)] = (int)System.Math.Round(ROTMATSCL 
				* System.Math.Sin(AngleScl * System.Math.PI * FViewAngle[0]) 
				* System.Math.Sin(AngleScl * System.Math.PI * FViewAngle[2]));
			FRotMat[2, (idx2 - 1)] = (int)System.Math.Round(ROTMATSCL 
				* System.Math.Sin(AngleScl * System.Math.PI * FViewAngle[0]) 
				* (System.Math.Cos(AngleScl * System.Math.PI * FViewAngle[2])));
			FRotMat[2, 2] = (int)System.Math.Round(ROTMATSCL * System.Math.Cos(AngleScl * System.Math.PI * FViewAngle[0]));
			
			// set near-zero entries to zero
			int row = 1;
			do 
			{
				int col = 1;
				do 
				{
					if (System.Math.Abs(FRotMat[row - 1, col - 1]) < 0.000001)
						FRotMat[row - 1, col - 1] = 0;
					col = col + 1;
				} while (col != 4);
				row = row + 1;
			} while (row != 4);
		}
		
		/// <summary>
		/// 
		/// </summary>
		protected internal virtual void CalcRotMatrix_3Ax()
		{
			int idx1 = 0; int idx2 = 0;

			// Row order: idx1: u  idx2: v
			// Column order: x, y, z
			if (FAxDir == TAxDir.adLeftHanded)
			{
				idx1 = 1;
				idx2 = 2;
			}
			else
			{
				idx1 = 2;
				idx2 = 1;
			}
			
			// u = cos(v)cos(w)x + (sin(u)sin(v)cos(w) - cos(u)sin(w))y + (cos(u)sin(v)cos(w) + sin(u)sin(w))z
			FRotMat[0, (idx1 - 1)] = (int)System.Math.Round(ROTMATSCL 
				* System.Math.Cos(AngleScl * System.Math.PI * FViewAngle[1]) 
				* System.Math.Cos(AngleScl * System.Math.PI * FViewAngle[2]));
			FRotMat[0, (idx2 - 1)] = (int)System.Math.Round(ROTMATSCL 
				* (System.Math.Sin(AngleScl * System.Math.PI * FViewAngle[0]) 
				* System.Math.Sin(AngleScl * System.Math.PI * FViewAngle[1]) 
				* System.Math.Cos(AngleScl * System.Math.PI * FViewAngle[2])-System.Math.Cos(AngleScl * System.Math.PI * FViewAngle[0]) 
				* System.Math.Sin(AngleScl * System.Math.PI * FViewAngle[2])));
			FRotMat[0, 2] = (int)System.Math.Round(ROTMATSCL 
				* (System.Math.Cos(AngleScl * System.Math.PI * FViewAngle[0]) 
				* System.Math.Sin(AngleScl * System.Math.PI * FViewAngle[1]) 
				* System.Math.Cos(AngleScl * System.Math.PI * FViewAngle[2])+System.Math.Sin(AngleScl * System.Math.PI * FViewAngle[0]) 
				* System.Math.Sin(AngleScl * System.Math.PI * FViewAngle[2])));
			// v = cos(v)sin(w)x + (sin(u)sin(v)sin(w) + cos(u)cos(w))y + (cos(u)sin(v)sin(w) - sin(u)cos(w))z
			FRotMat[1, (idx1 - 1)] = (int)System.Math.Round(ROTMATSCL 
				* System.Math.Cos(AngleScl * System.Math.PI * FViewAngle[1]) 
				* System.Math.Sin(AngleScl * System.Math.PI * FViewAngle[2]));

			FRotMat[1, (idx2 - 1)] = (int)System.Math.Round(ROTMATSCL 
				* (System.Math.Sin(AngleScl * System.Math.PI * FViewAngle[0]) 
				* System.Math.Sin(AngleScl * System.Math.PI * FViewAngle[1]) 
				* System.Math.Sin(AngleScl * System.Math.PI * FViewAngle[2])+System.Math.Cos(AngleScl * System.Math.PI * FViewAngle[0]) 
				* System.Math.Cos(AngleScl * System.Math.PI * FViewAngle[2])));
			FRotMat[1, 2] = (int)System.Math.Round(ROTMATSCL 
				* (System.Math.Cos(AngleScl * System.Math.PI * FViewAngle[0]) 
				* System.Math.Sin(AngleScl * System.Math.PI * FViewAngle[1]) 
				* System.Math.Sin(AngleScl * System.Math.PI * FViewAngle[2])-System.Math.Sin(AngleScl * System.Math.PI * FViewAngle[0]) 
				* System.Math.Cos(AngleScl * System.Math.PI * FViewAngle[2])));

			// w = -sin(v)x + sin(u)cos(v)y + cos(u)cos(v)z
			FRotMat[2, (idx1 - 1)] = (int)System.Math.Round(ROTMATSCL 
				* -System.Math.Sin(AngleScl * System.Math.PI * FViewAngle[1]));
			FRotMat[2, (idx2 - 1)] = (int)System.Math.Round(ROTMATSCL 
				* System.Math.Sin(AngleScl * System.Math.PI * FViewAngle[0]) 
				* System.Math.Cos(AngleScl * System.Math.PI * FViewAngle[1]));
			FRotMat[2, 2] = (int)System.Math.Round(ROTMATSCL 
				* System.Math.Cos(AngleScl * System.Math.PI * FViewAngle[0]) 
				* System.Math.Cos(AngleScl * System.Math.PI * FViewAngle[1]));
		}
		
		/// <summary>
		/// 
		/// </summary>
		protected internal void CalcRotMatrix()
		{
			// FRotMat3D selects the rotation model; the mouse handler follows the same flag when
			// choosing which angles to change.
			if (FRotMat3D)
				CalcRotMatrix_3Ax();
			else
				CalcRotMatrix_2Ax();
		}

		/// <summary>
		/// 
		/// </summary>
		protected internal override void Paint()
		{
			// The paint order is: clear the bitmap, draw the data, draw the frame on top, then
			// copy to the screen. Drawing into GrafBmp first means the screen is updated with a
			// single blit.
			InitGraf(GrafBmp.Canvas, false, 0);
			ConstructDataBmp(GrafBmp.Canvas, false);
			DrawFrame(GrafBmp.Canvas, FFrameStyle, 0, 0, Width - 1, Height - 1,
			 clWhite, clSilver, clGray, clBlack, FFrameCol);
			Canvas.Draw(0, 0, GrafBmp);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="AOwner"></param>
		public TRot3D(Component AOwner) : base(AOwner)
		{
			// Every fixed-size array is created before any setter or CalcRotMatrix can touch it.
			CubeCorners = new int[8,3];
			FViewAngle = new double[3];
			FOrigin = new double[3];
			FAxName = new string[3];
			FMinCoord = new int[3];
			FMaxCoord = new int[3];
			FAngleAnchor = new double[3];
			FScaleFact = new double[3];
			FItemColors = new TColor[32];
			FRotMat = new int[3,3];
			
			Height = 300;
			Width = 450;
			FCentX = Width / 2;
			FCentY = Height / 2;
			FNumChartItems = 0;
			FNumAllocated = 0;			
			FAllocSize = 1000;
			FDataContainer = new Tr3ChartItem[0];
			
			FDataCol = clBlack;
			FFrameCol = clBlack;
			FChartCol = clWhite;
			FDataTag = 0;
			FViewAngle[0] = 110.0;
			FViewAngle[1] = 150.0;
			FViewAngle[2] = 210.0;
			FRotMat3D = false;
			FOrigin[0] = 0.0;
			FOrigin[1] = 0.0;
			FOrigin[2] = 0.0;
			FAxName[0] = "X";
			FAxName[1] = "Y";
			FAxName[2] = "Z";
			FAxDir = TAxDir.adLeftHanded;
			FScaleFact[0] = 1.0;
			FScaleFact[1] = 1.0;
			FScaleFact[2] = 1.0;
			FAutoScale = true;
			FIsoMetric = false;
			FAutoOrigin = true;
			for (int clg = 0; clg < 32; clg++)
				FItemColors[clg] = (TColor)(DefltItemColors[clg]);
			GrafBmp = new Borland.Vcl.TBitmap();
			// This starting size is temporary; InitGraf resizes the bitmap to the control size on
			// every paint.
			GrafBmp.Width = Width - 2;
			GrafBmp.Height = Height - 2;
			FMouseAction = TMouseActMode.mactrot;
			MouseAnchorX = 0;
			MouseAnchorY = 0;
			FMagnify = 5000;
			FBoundBox = TBoundingBox.bbFaces;
			FBBSize = 400;
			// The cube corners must be built from FBBSize before the first paint.
			SetCubeCorners();
			FAxSize = 700;
			FLineWidth = 1;
			FShowAxes = true;
			FFrameStyle = TFrameStyle.fsWidthFrame;
			FColorScheme = TColorScheme.NiceShadow;
			FColBlackLine = clBlack;
			FColGrayLine = clGray;
			FColWhiteLine = clWhite;
			FColorCubeFrame = (TColor)0x404040;
			FColorCubeHidLin = (TColor)0xB0B0B0;
			FColorCubeFaceHi = (TColor)0xEEEEEE;
			FColorCubeFaceLo = (TColor)0xC0C0C0;
			FTextFontStyle = new TFontStyles();
			FTextMarkSize = 8;
			FFontPixPerInch = Screen.PixelsPerInch;
			NRotObj = 0;
			// The render arrays start with one entry each, because ConstructDataBmp reads
			// FRotProp[0] even when there are no items.
			Array.Resize(ref FRotProp, 1);
			Array.Resize(ref FRotMark, 1);
			Array.Resize(ref FLineWid, 1);
			Array.Resize(ref FBackLink, 1);
			Array.Resize(ref FRotDataX, 1);
			Array.Resize(ref FRotDataY, 1);
			Array.Resize(ref FRotDataZ, 1);
			// The matrix is computed once here so the default angles take effect before the first
			// paint.
			CalcRotMatrix();
		}

		/// <summary>
		/// 
		/// </summary>
		public override void Destroy()
		{
			// The Disposed_ guard makes repeated Destroy calls harmless. The bitmap is freed
			// before the base class is torn down.
			if (!Disposed_)
			{
				GrafBmp.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// 
		/// </summary>
		public void Clear()
		{
			// The bitmap is cleared and the stored items are dropped, but the screen is not
			// repainted here.
			InitGraf(GrafBmp.Canvas, false, 0);
			FNumChartItems = 0;
			FDataContainer = new Tr3ChartItem[0];
			FNumAllocated = 0;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public Borland.Vcl.TColor ColorData
		{
			/* read */ 
			get
			{
				return FDataCol;
			}
			/* write */ 
			set
			{
				SetDataCol(value);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="FName"></param>
		/// <param name="IncludeFrame"></param>
		public void CopyToBMP(string FName, bool IncludeFrame)
		{
			// Export is not available in this edition; it always throws.
			throw new ESDLError(GetLightEdMsg("TRot3D.CopyToBMP"));
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="FName"></param>
		/// <param name="IncludeFrame"></param>
		public void CopyToWMF(string FName, bool IncludeFrame)
		{
			throw new ESDLError(GetLightEdMsg("TRot3D.CopyToWMF"));
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="IncludeFrame"></param>
		public void CopyToClipboardWMF(bool IncludeFrame)
		{
			throw new ESDLError(GetLightEdMsg("TRot3D.CopyToClipboardWMF"));
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="IncludeFrame"></param>
		public void CopyToClipboard(bool IncludeFrame)
		{
			throw new ESDLError(GetLightEdMsg("TRot3D.CopyToClipboard"));
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="ScaleF"></param>
		/// <param name="BlkWhite"></param>
		/// <param name="IncludeFrame"></param>
		public void PrintIt(double ScaleF, bool BlkWhite, bool IncludeFrame)
		{
			// Printing is not available in this edition; it always throws.
			throw new ESDLError(GetLightEdMsg("TRot3D.Printit"));
		}
		
		/// <summary>
		/// 29/AUG/1999
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="ScaleF"></param>
		/// <param name="BlkWhite"></param>
		/// <param name="IncludeFrame"></param>
		public void CopyToOpenPrinter(ref int x, ref int y, double ScaleF, bool BlkWhite, bool IncludeFrame)
		{
			throw new ESDLError(GetLightEdMsg("TRot3D.CopyToOpenPrinter"));
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		[IndexerName("DataContainer")]
		public Tr3ChartItem this[int idx]
		{
			/* read */ get
			{
				return GetChartItem(idx);
			}
			/* write */ set
			{
				SetChartitem(idx, value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public int DataTag
		{
			/* read */ get
			{
				return FDataTag;
			}
			/* write */ set
			{
				SetDataTag(value);
			}
		}
	
		/// <summary>
		/// 
		/// </summary>
		public void MakeVisible()
		{
			int ix = 0; int ci = 0; int ax = 0;
			var minCoo = new double[3]; var maxCoo = new double[3]; double shox = 0; double shoy = 0; double shoz = 0;
			double lastSlot = 0; double found = 0; double isoFact = 0;
			var sumCoo = new double[3];
			
			// NRotObj counts render entries, not items. A tkLine item takes two entries (a move
			// followed by a line), and every other item takes one.
			NRotObj = 0;
			for (ax = 1; ax <= 3; ax++)
			{
				sumCoo[ax - 1] = 0.0;
				minCoo[ax - 1] = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
				maxCoo[ax - 1] = -GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
			}
			// This pass gathers each axis's coordinate sum and its min/max over all render
			// entries. For tkLine items the second endpoint is included in both.
			for (ix = 0; ix <= (FNumChartItems - 1); ix++)
			{
				NRotObj = NRotObj + 1;
				if (FDataContainer[ix].ItemKind == Tr3Item.tkLine)
					NRotObj = NRotObj + 1;
				sumCoo[0] = sumCoo[0] + FDataContainer[ix].x;
				sumCoo[1] = sumCoo[1] + FDataContainer[ix].y;
				sumCoo[2] = sumCoo[2] + FDataContainer[ix].z;
				if (FDataContainer[ix].x < minCoo[0])
					minCoo[0] = FDataContainer[ix].x;
				if (FDataContainer[ix].x > maxCoo[0])
					maxCoo[0] = FDataContainer[ix].x;
				if (FDataContainer[ix].y < minCoo[1])
					minCoo[1] = FDataContainer[ix].y;
				if (FDataContainer[ix].y > maxCoo[1])
					maxCoo[1] = FDataContainer[ix].y;
				if (FDataContainer[ix].z < minCoo[2])
					minCoo[2] = FDataContainer[ix].z;
				if (FDataContainer[ix].z > maxCoo[2])
					maxCoo[2] = FDataContainer[ix].z;
				
				if (FDataContainer[ix].ItemKind == Tr3Item.tkLine)
				{
					sumCoo[0] = sumCoo[0] + FDataContainer[ix].x2;
					sumCoo[1] = sumCoo[1] + FDataContainer[ix].y2;
					sumCoo[2] = sumCoo[2] + FDataContainer[ix].z2;
					if (FDataContainer[ix].x2 < minCoo[0])
						minCoo[0] = FDataContainer[ix].x2;
					if (FDataContainer[ix].x2 > maxCoo[0])
						maxCoo[0] = FDataContainer[ix].x2;
					if (FDataContainer[ix].y2 < minCoo[1])
						minCoo[1] = FDataContainer[ix].y2;
					if (FDataContainer[ix].y2 > maxCoo[1])
						maxCoo[1] = FDataContainer[ix].y2;
					if (FDataContainer[ix].z2 < minCoo[2])
						minCoo[2] = FDataContainer[ix].z2;
					if (FDataContainer[ix].z2 > maxCoo[2])
						maxCoo[2] = FDataContainer[ix].z2;
				}
			}
			
			// With no items nothing is rebuilt and nothing is repainted, so the previous render
			// arrays stay as they were.
			if (NRotObj > 0)
			{
				for (ax = 1; ax <= 3; ax++)
					sumCoo[ax - 1] = sumCoo[ax - 1] / NRotObj;
				
				// With AutoOrigin the averaged coordinates become the origin. Otherwise the stored
				// origin is used as the centre that gets subtracted.
				if (FAutoOrigin)
				{
					FOrigin[0] = sumCoo[0];
					FOrigin[1] = sumCoo[1];
					FOrigin[2] = sumCoo[2];
				}
				else
				{
					sumCoo[0] = FOrigin[0];
					sumCoo[1] = FOrigin[1];
					sumCoo[2] = FOrigin[2];
				}
				
				// The render arrays are resized to exactly NRotObj entries. Any allocation failure
				// is reported as a component error that names the control.
				try
				{
					Array.Resize(ref FRotProp, NRotObj);
					Array.Resize(ref FBackLink, NRotObj);
					Array.Resize(ref FRotMark, NRotObj);
					Array.Resize(ref FLineWid, NRotObj);
					Array.Resize(ref FRotDataX, NRotObj);
					Array.Resize(ref FRotDataY, NRotObj);
					Array.Resize(ref FRotDataZ, NRotObj);
				}
				catch (Exception)
				{
					throw new EBelvoNiaError("Component \"" + Name + "\": insufficient memory");
				}
				
				// scaling factors for the projection of the data into the bounding cube:
				if (System.Math.Abs(maxCoo[0] - minCoo[0]) > SmallPosNum)
					shox = 1000.0 / System.Math.Abs(maxCoo[0] - minCoo[0]);
				else
					shox = 1.0;
				if (System.Math.Abs(maxCoo[1] - minCoo[1]) > SmallPosNum)
					shoy = 1000.0 / System.Math.Abs(maxCoo[1] - minCoo[1]);
				else
					shoy = 1.0;
				if (System.Math.Abs(maxCoo[2] - minCoo[2]) > SmallPosNum)
					shoz = 1000.0 / System.Math.Abs(maxCoo[2] - minCoo[2]);
				else
					shoz = 1.0;
				// take isometric scaling factors into account:
				if (FIsoMetric)
				{
					isoFact = shox;
					if (shoy<isoFact)
						isoFact = shoy;
					if (shoz<isoFact)
						isoFact = shoz;
					shox = isoFact;
					shoy = isoFact;
					shoz = isoFact;
				}
				/* isoFact is temporarily used to remember isometric scaling factor */
				if (!FAutoScale)
				{
					shox = FScaleFact[0];
					shoy = FScaleFact[1];
					shoz = FScaleFact[2];
					if (FIsoMetric)
					{
						shoy = shox;
						shoz = shox;
					}
				}
				// The factors actually used are written back, so the ScaleFact properties report
				// them after auto scaling.
				FScaleFact[0] = shox;
				FScaleFact[1] = shoy;
				FScaleFact[2] = shoz;
				// limits
				FMaxCoord[0] = (int)System.Math.Round((maxCoo[0] - sumCoo[0]) * shox);
				FMinCoord[0] = (int)System.Math.Round((minCoo[0] - sumCoo[0]) * shox);
				FMaxCoord[1] = (int)System.Math.Round((maxCoo[1] - sumCoo[1]) * shoy);
				FMinCoord[1] = (int)System.Math.Round((minCoo[1] - sumCoo[1]) * shoy);
				FMaxCoord[2] = (int)System.Math.Round((maxCoo[2] - sumCoo[2]) * shoz);
				FMinCoord[2] = (int)System.Math.Round((minCoo[2] - sumCoo[2]) * shoz);
			
				NRotObj = 0;
				// The search starts in the 16 default colours (0 to 15). An unknown item colour is
				// added to slots 16 to 31. Once slot 31 is taken, any further new colour gets
				// index 31 without changing that slot.
				lastSlot = 15.0;
				// user default color - may be changed to indexed color
				for (ix = 0; ix <= (FNumChartItems - 1); ix++)
				{
					NRotObj = NRotObj + 1;
					FRotDataX[NRotObj - 1] = (int)System.Math.Round((FDataContainer[ix].x - sumCoo[0]) * shox);
					FRotDataY[NRotObj - 1] = (int)System.Math.Round((FDataContainer[ix].y - sumCoo[1]) * shoy);
					FRotDataZ[NRotObj - 1] = (int)System.Math.Round((FDataContainer[ix].z - sumCoo[2]) * shoz);
					FRotProp[NRotObj - 1] = 0;
					// FBackLink maps each render entry back to its item index. The nearest-item
					// search uses it to report items rather than render entries.
					FBackLink[NRotObj - 1] = ix;
					found = 0.0;
					// [0] for every possible color
					for (ci = 0; ci <= lastSlot; ci++)
					{
						if (FDataContainer[ix].color == FItemColors[ci])
						{
							FRotProp[NRotObj - 1] = (byte)ci;
							found = 1.0;
						}
					}
					// create a new color if color is new
					if (found == 0.0)
					{
						if (lastSlot < 31.0)
						{
							lastSlot = lastSlot + 1;
							FItemColors[(int)lastSlot] = FDataContainer[ix].color;
						}
						FRotProp[NRotObj - 1] = (byte)lastSlot;
					}
					
					switch (FDataContainer[ix].ItemKind)
					{
						case Tr3Item.tkMarkAt:
							FRotProp[NRotObj - 1] = (byte)(FRotProp[NRotObj - 1] | (byte)96);
							FRotMark[NRotObj - 1] = (byte)(FDataContainer[ix].marklw);
							break;
						case Tr3Item.tkLineto:
							FRotProp[NRotObj - 1] = (byte)(FRotProp[NRotObj - 1] | (byte)64);
							FLineWid[NRotObj - 1] = (byte)(FDataContainer[ix].marklw);
							break;
						// A line becomes two render entries: a move to the first endpoint and a
						// line to the second. Both use the same colour index and both link back to
						// the same item.
						case Tr3Item.tkLine:
							FRotProp[NRotObj - 1] = (byte)(FRotProp[NRotObj - 1] | (byte)32);
							NRotObj = NRotObj + 1;
							FRotProp[NRotObj - 1] = (byte)(FRotProp[NRotObj - 2] & 31);
							FRotProp[NRotObj - 1] = (byte)(FRotProp[NRotObj - 1] | (byte)64);
							FLineWid[NRotObj - 1] = (byte)(FDataContainer[ix].marklw);
							FRotDataX[NRotObj - 1] = (int)System.Math.Round((FDataContainer[ix].x2 - sumCoo[0]) * shox);
							FRotDataY[NRotObj - 1] = (int)System.Math.Round((FDataContainer[ix].y2 - sumCoo[1]) * shoy);
							FRotDataZ[NRotObj - 1] = (int)System.Math.Round((FDataContainer[ix].z2 - sumCoo[2]) * shoz);
							FBackLink[NRotObj - 1] = ix;
							break;
						case Tr3Item.tkMoveto:
							FRotProp[NRotObj - 1] = (byte)(FRotProp[NRotObj - 1] | (byte)32);
							break;
					}
				}
				// New or changed items only appear on screen once MakeVisible has run.
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="z"></param>
		public void Drawto(double x, double y, double z)
		{
			// This edition limits the item count to 250; adding more throws. Storage grows in
			// FAllocSize steps when the count reaches the allocated length.
			if (FNumChartItems >= 250)
				throw new ESDLError(GetLightEdMsg("TRot3D.NumItems"));
			if (FNumChartItems >= FNumAllocated)
			{
				FNumAllocated = FNumAllocated + FAllocSize;
				Array.Resize(ref FDataContainer, FNumAllocated);
			}
			FDataContainer[FNumChartItems].ItemKind = Tr3Item.tkLineto;
			FDataContainer[FNumChartItems].x = x;
			FDataContainer[FNumChartItems].y = y;
			FDataContainer[FNumChartItems].z = z;
			FDataContainer[FNumChartItems].color = ColorData;
			FDataContainer[FNumChartItems].tag = DataTag;
			FDataContainer[FNumChartItems].marklw = (byte)LineWidth;
			FNumChartItems = FNumChartItems + 1;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="mx"></param>
		/// <param name="my"></param>
		/// <param name="ItemID"></param>
		/// <param name="dist"></param>
		public int FindNearestItemScreen(int mx, int my, Tr3Item ItemID, ref double dist)
		{
			int ix = 0;
			double im = 0; double iContx = 0; double iConty = 0;
			int objIndex = 0;
			objIndex = 0;
			dist = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
			iContx = mx;
			iConty = my;
			// Render entries are projected exactly as they are drawn, and their squared pixel
			// distance to the mouse is compared. The square root is taken once at the end.
			for (ix = 1; ix <= NRotObj; ix++)
			{
				double screenX = (FRotDataX[ix - 1] * FRotMat[0, 0] 
					+ FRotDataY[ix - 1] * FRotMat[0, 1] 
					+ FRotDataZ[ix - 1] * FRotMat[0, 2]) / FMagnify + FCentX;
				double screenY = (FRotDataX[ix - 1] * FRotMat[1, 0] 
					+ FRotDataY[ix - 1] * FRotMat[1, 1] 
					+ FRotDataZ[ix - 1] * FRotMat[1, 2]) / FMagnify + FCentY;
				im = (screenX - iContx) * (screenX - iContx) + (screenY - iConty) * (screenY - iConty);
				if (im < dist)
				{
					// Only entries whose item kind matches are candidates, or every entry when
					// tkEverything is given.
					if ((FBackLink[ix - 1] < FNumChartItems)
						&& ((FDataContainer[FBackLink[ix - 1]].ItemKind == ItemID) 
						|| (ItemID == Tr3Item.tkEverything)))
					{
						dist = im;
						objIndex = ix;
					}
				}
			}
			dist = System.Math.Sqrt(dist);
			int i;
			// When there is no match the method returns -1, and dist is left as the square root of
			// uc_MaxDouble.
			if (objIndex == 0)
				i = -1;
			else
				i = FBackLink[objIndex - 1];
			return i;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="mx"></param>
		/// <param name="my"></param>
		/// <param name="mz"></param>
		/// <param name="ItemID"></param>
		/// <param name="dist"></param>
		public int FindNearestItemReal(double mx, double my, double mz, Tr3Item ItemID, ref double dist)
		{
			int ix = 0;
			double im = 0;
			int objIndex = -1;
			dist = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
			// tkNone matches nothing, so the method returns -1. The distance is measured in data
			// units against the stored item coordinates, and only the first endpoint of a line
			// counts.
			if (ItemID != Tr3Item.tkNone)
			{
				for (ix = 0; ix <= (FNumChartItems - 1); ix++)
					if ((ItemID == Tr3Item.tkEverything) || (FDataContainer[ix].ItemKind == ItemID))
					{
						double im1 = FDataContainer[ix].x - mx;
						double im2 = im1 * im1;
						double im3 = FDataContainer[ix].y - my;
						double im4 = im2 + im3 * im3;
						double im5 = FDataContainer[ix].z - mz;
						im = im4 + im5 * im5;
						if (im < dist)
						{
							dist = im;
							objIndex = ix;
						}
					}
			}
			dist = System.Math.Sqrt(dist);
			return objIndex;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="Item"></param>
		public Tr3ChartItem GetItemParams(int Item)
		{
			return FDataContainer[Item];
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="Item"></param>
		/// <param name="ItParams"></param>
		public void SetItemParams(int Item, Tr3ChartItem ItParams)
		{
			// Entries of kind tkNone or tkEverything are ignored, because those kinds are only
			// used for queries.
			if ((ItParams.ItemKind != Tr3Item.tkNone) && (ItParams.ItemKind != Tr3Item.tkEverything))
				FDataContainer[Item] = ItParams;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="x1"></param>
		/// <param name="y1"></param>
		/// <param name="z1"></param>
		/// <param name="x2"></param>
		/// <param name="y2"></param>
		/// <param name="z2"></param>
		public void Line(double x1, double y1, double z1, double x2, double y2, double z2)
		{
			// The same 250-item limit and growth rule apply here. The colour, width and tag come
			// from the current ColorData, LineWidth and DataTag.
			if (FNumChartItems >= 250)
				throw new ESDLError(GetLightEdMsg("TRot3D.NumItems"));
			if (FNumChartItems >= FNumAllocated)
			{
				FNumAllocated = FNumAllocated + FAllocSize;
				Array.Resize(ref FDataContainer, FNumAllocated);
			}
			FDataContainer[FNumChartItems].ItemKind = Tr3Item.tkLine;
			FDataContainer[FNumChartItems].x = x1;
			FDataContainer[FNumChartItems].y = y1;
			FDataContainer[FNumChartItems].z = z1;
			FDataContainer[FNumChartItems].x2 = x2;
			FDataContainer[FNumChartItems].y2 = y2;
			FDataContainer[FNumChartItems].z2 = z2;
			FDataContainer[FNumChartItems].color = ColorData;
			FDataContainer[FNumChartItems].marklw = (byte)LineWidth;
			FDataContainer[FNumChartItems].tag = DataTag;
			FNumChartItems = FNumChartItems + 1;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public int LineWidth
		{
			/* read */ get
			{
				return FLineWidth;
			}
			/* write */ set
			{
				SetLineWidth(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="z"></param>
		public void Moveto(double x, double y, double z)
		{
			// The same 250-item limit and growth rule apply here. A move stores no width, so
			// marklw keeps whatever value that slot already had.
			if (FNumChartItems >= 250)
				throw new ESDLError(GetLightEdMsg("TRot3D.NumItems"));
			if (FNumChartItems >= FNumAllocated)
			{
				FNumAllocated = FNumAllocated + FAllocSize;
				Array.Resize(ref FDataContainer, FNumAllocated);
			}
			FDataContainer[FNumChartItems].ItemKind = Tr3Item.tkMoveto;
			FDataContainer[FNumChartItems].color = ColorData;
			FDataContainer[FNumChartItems].tag = DataTag;
			FDataContainer[FNumChartItems].x = x;
			FDataContainer[FNumChartItems].y = y;
			FDataContainer[FNumChartItems].z = z;
			FNumChartItems = FNumChartItems + 1;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="z"></param>
		/// <param name="mk"></param>
		public void MarkAt(double x, double y, double z, byte mk)
		{
			// The same 250-item limit and growth rule apply here. For a mark item, marklw holds
			// the mark code rather than a width.
			if (FNumChartItems >= 250)
				throw new ESDLError(GetLightEdMsg("TRot3D.NumItems"));
			if (FNumChartItems >= FNumAllocated)
			{
				FNumAllocated = FNumAllocated + FAllocSize;
				Array.Resize(ref FDataContainer, FNumAllocated);
			}
			FDataContainer[FNumChartItems].ItemKind = Tr3Item.tkMarkAt;
			FDataContainer[FNumChartItems].x = x;
			FDataContainer[FNumChartItems].y = y;
			FDataContainer[FNumChartItems].z = z;
			FDataContainer[FNumChartItems].color = ColorData;
			FDataContainer[FNumChartItems].tag = DataTag;
			FDataContainer[FNumChartItems].marklw = mk;
			FNumChartItems = FNumChartItems + 1;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public int NumItems
		{
			/* read */ get
			{
				return FNumChartItems;
			}
		}
			
		/// <summary>
		/// 
		/// </summary>
		public void RemoveLastItem()
		{
			// Only the count shrinks; the storage is kept for reuse. It is released only when the
			// last item goes.
			if (FNumChartItems > 0)
			{
				FNumChartItems = FNumChartItems - 1;
				if (FNumChartItems == 0)
				{
					FDataContainer = new Tr3ChartItem[0];
					FNumAllocated = 0;
				}
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		public void RemoveFirstItem()
		{
			RemoveItem(0);
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="Index"></param>
		public void RemoveItem(int Index)
		{
			// Later items move down one slot. For example, removing index 1 of 4 moves items 2 and
			// 3 into slots 1 and 2. Out-of-range indices do nothing.
			if (Index >= 0 && Index < FNumChartItems)
			{
				int ix = 0; int stop = 0;
				if (FNumChartItems == 1)
				{
					FDataContainer = new Tr3ChartItem[0];
					FNumAllocated = 0;
					FNumChartItems = 0;
				}
				else if (FNumChartItems > 1)
				{
					stop = FNumChartItems - 2;
					ix = Index;
					if (stop >= ix)
					{
						stop = stop + 1;
						do 
						{
							FDataContainer[ix] = FDataContainer[ix + 1];
							ix = ix + 1;
						} while (ix != stop);
					}
					FNumChartItems = FNumChartItems - 1;
				}
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="vax"></param>
		/// <param name="vay"></param>
		/// <param name="vaz"></param>
		public void SetViewAngles(double vax, double vay, double vaz)
		{
			if ((vax != FViewAngle[0]) || (vay != FViewAngle[1]) || (vaz != FViewAngle[2]))
			{
				FViewAngle[0] = vax;
				FViewAngle[1] = vay;
				FViewAngle[2] = vaz;
				// The anchors follow the new angles for the same reason as in the single-angle
				// setters.
				FAngleAnchor[0] = FViewAngle[0];
				FAngleAnchor[1] = FViewAngle[1];
				FAngleAnchor[2] = FViewAngle[2];
				CalcRotMatrix();
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="vax"></param>
		/// <param name="vay"></param>
		/// <param name="vaz"></param>
		public void SetOrigins(double vax, double vay, double vaz)
		{
			// Changing the origin here only repaints. The render data keeps the old centring until
			// MakeVisible runs, and MakeVisible replaces this origin while AutoOrigin is on.
			if ((vax != FOrigin[0]) || (vay != FOrigin[1]) || (vaz != FOrigin[2]))
			{
				FOrigin[0] = vax;
				FOrigin[1] = vay;
				FOrigin[2] = vaz;
				Paint();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sfx"></param>
		/// <param name="sfy"></param>
		/// <param name="sfz"></param>
		public void SetScaleFactors(double sfx, double sfy, double sfz)
		{
			// Changing the factors here only repaints. They are used only when MakeVisible
			// rebuilds with AutoScale off.
			if ((sfx != FScaleFact[0]) || (sfy != FScaleFact[1]) || (sfz != FScaleFact[2]))
			{
				FScaleFact[0] = sfx;
				FScaleFact[1] = sfy;
				FScaleFact[2] = sfz;
				Paint();
			}
		}

		/// <summary>
		/// 21/JAN/1998
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public Tr3Item TypeOfLastItem
		{
			/* read */ get
			{
				return GetTypeOfLastItem();
			}
		}
		
		/// <summary>
		/// 21/JAN/1998
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public Tr3Item TypeOfFirstItem
		{
			/* read */ get
			{
				return GetTypeOfFirstItem();
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[SpecialName]
		/* read */ public double get_RotMat(int ix, int iy)
		{
			return GetRotMat(ix, iy);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public double ScaleFactX
		{
			/* read */ get
			{
				return GetScaleFactX();
			}
			/* write */ set
			{
				SetScaleFactX(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public double ScaleFactY
		{
			/* read */ get
			{
				return GetScaleFactY();
			}
			/* write */ set
			{
				SetScaleFactY(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(false)]
		public double ScaleFactZ
		{
			/* read */ get
			{
				return GetScaleFactZ();
			}
			/* write */ set
			{
				SetScaleFactZ(value);
			}
		}
		
		// "published" stuff
		// --------------------

		/// <summary>
		/// 
		/// </summary>
		[SpecialName]
		/* read */ public new Borland.Vcl.TFont get_Font()
		{
			return base.Font;
		}
		
		/// <summary>
		/// 
		/// </summary>
		[SpecialName]
		/* write */ public new void set_Font(Borland.Vcl.TFont Value)
		{
			base.Font = Value;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/* published */ public new bool stored_Font()
		{
			return base.stored_Font();
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[DefaultValue((short)0)]
		[Browsable(true)]
		public Borland.Vcl.TAlign Align
		{
			/* read */ get
			{
				return base.Align;
			}
			/* write */ set
			{
				base.Align = value;
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		[SpecialName]
		/* read */ public new bool get_Visible()
		{
			return base.Visible;
		}
		
		/// <summary>
		/// 
		/// </summary>
		[SpecialName]
		/* write */ public new void set_Visible(bool Value)
		{
			base.Visible = Value;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/* published */ public new bool stored_Visible()
		{
			return base.stored_Visible();
		}

		/// <summary>
		/// 
		/// </summary>
		[SpecialName]
		/* read */ public new bool get_ShowHint()
		{
			return base.ShowHint;
		}

		/// <summary>
		/// 
		/// </summary>
		[SpecialName]
		/* write */ public new void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}

		/// <summary>
		/// 
		/// </summary>
		/* published */ public new bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public Borland.Vcl.TPopupMenu PopupMenu
		{
			/* read */ get
			{
				return base.PopupMenu;
			}
			/* write */ set
			{
				base.PopupMenu = value;
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public int AllocSize
		{
			/* read */ get
			{
				return FAllocSize;
			}
			/* write */ set
			{
				SetAllocSize(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public int CentX
		{
			/* read */ get
			{
				return FCentX;
			}
			/* write */ set
			{
				SetCentX(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public int CentY
		{
			/* read */ get
			{
				return FCentY;
			}
			/* write */ set
			{
				SetCentY(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[DefaultValue(0)]
		[Browsable(true)]
		public Borland.Vcl.TColor ColorFrame
		{
			/* read */ get
			{
				return FFrameCol;
			}
			/* write */ set
			{
				SetFrameCol(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		[DefaultValue(16777215)]
		public Borland.Vcl.TColor ColorChart
		{
			/* read */ get
			{
				return FChartCol;
			}
			/* write */ set
			{
				SetChartCol(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public TColorScheme ColorScheme
		{
			/* read */ get
			{
				return FColorScheme;
			}
			/* write */ set
			{
				SetColorScheme(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public Borland.Vcl.TColor ColorCubeFrame
		{
			/* read */ get
			{
				return FColorCubeFrame;
			}
			/* write */ set
			{
				SetColCubeFrame(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public Borland.Vcl.TColor ColorCubeHidLin
		{
			/* read */ get
			{
				return FColorCubeHidLin;
			}
			/* write */ set
			{
				SetColCubeHidLin(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public Borland.Vcl.TColor ColorCubeFaceLow
		{
			/* read */ get
			{
				return FColorCubeFaceLo;
			}
			/* write */ set
			{
				SetColCubeFaceLow(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public Borland.Vcl.TColor ColorCubeFaceHigh
		{
			/* read */ get
			{
				return FColorCubeFaceHi;
			}
			/* write */ set
			{
				SetColCubeFaceHigh(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public bool IsoMetric
		{
			/* read */ get
			{
				return FIsoMetric;
			}
			/* write */ set
			{
				SetIsoMetric(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public bool AutoOrigin
		{
			/* read */ get
			{
				return FAutoOrigin;
			}
			/* write */ set
			{
				SetAutoOrigin(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public bool AutoScale
		{
			/* read */ get
			{
				return FAutoScale;
			}
			/* write */ set
			{
				SetAutoScale(value);
			}
		}
			
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public TFrameStyle FrameStyle
		{
			/* read */ get
			{
				return FFrameStyle;
			}
			/* write */ set
			{
				SetFrameStyle(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public double Magnification
		{
			/* read */ get
			{
				return GetMagnify();
			}
			/* write */ set
			{
				SetMagnify(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public TMouseActMode MouseAction
		{
			/* read */ get
			{
				return FMouseAction;
			}
			/* write */ set
			{
				// The new mode applies from the next mouse move; nothing is repainted here.
				FMouseAction = value;
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public bool MouseRot3Axes
		{
			/* read */ get
			{
				return FRotMat3D;
			}
			/* write */ set
			{
				SetMRot3Axes(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public TBoundingBox BoundBoxStyle
		{
			/* read */ get
			{
				return FBoundBox;
			}
			/* write */ set
			{
				SetBoundBoxStyle(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public int BoundBoxSize
		{
			/* read */ get
			{
				return GetBoundBoxSize();
			}
			/* write */ set
			{
				SetBoundBoxSize(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public TAxDir AxDir
		{
			/* read */ get
			{
				return FAxDir;
			}
			/* write */ set
			{
				SetAxDir(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public int AxSize
		{
			/* read */ get
			{
				return FAxSize;
			}
			/* write */ set
			{
				SetAxSize(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public string AxNameX
		{
			/* read */ get
			{
				return GetAxNameX();
			}
			/* write */ set
			{
				SetAxNameX(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public string AxNameY
		{
			/* read */ get
			{
				return GetAxNameY();
			}
			/* write */ set
			{
				SetAxNameY(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public string AxNameZ
		{
			/* read */ get
			{
				return GetAxNameZ();
			}
			/* write */ set
			{
				SetAxNameZ(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public bool ShowAxes
		{
			/* read */ get
			{
				return FShowAxes;
			}
			/* write */ set
			{
				SetShowAxes(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public TFontStyles TextFontStyle
		{
			/* read */ get
			{
				return FTextFontStyle;
			}
			/* write */ set
			{
				SetTextFontStyle(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public byte TextMarkSize
		{
			/* read */ get
			{
				return FTextMarkSize;
			}
			/* write */ set
			{
				SetTextMarkSize(value);
			}
		}

		/// <summary>
		/// 
		/// </summary>
		[SpecialName]
		/* read */ public double get_ViewAngleX()
		{
			return GetViewAngleX();
		}

		/// <summary>
		/// 
		/// </summary>
		[SpecialName]
		/* write */ public void set_ViewAngleX(double value)
		{
			SetViewAngleX(value);
		}
		
		/// <summary>
		/// 
		/// </summary>
		/* published */ public bool stored_ViewAngleX()
		{
			// The view angles are always written to the form file, even when they hold their
			// default values.
			return true;
		}

		/// <summary>
		/// 
		/// </summary>
		[SpecialName]
		/* read */ public double get_ViewAngleY()
		{
			return GetViewAngleY();
		}

		/// <summary>
		/// 
		/// </summary>
		[SpecialName]
		/* write */ public void set_ViewAngleY(double value)
		{
			SetViewAngleY(value);
		}

		/// <summary>
		/// 
		/// </summary>
		/* published */ public bool stored_ViewAngleY()
		{
			return true;
		}

		/// <summary>
		/// 
		/// </summary>
		[SpecialName]
		/* read */ public double get_ViewAngleZ()
		{
			return GetViewAngleZ();
		}
		
		/// <summary>
		/// 
		/// </summary>
		[SpecialName]
		/* write */ public void set_ViewAngleZ(double value)
		{
			SetViewAngleZ(value);
		}
		
		/// <summary>
		/// 
		/// </summary>
		/* published */ public bool stored_ViewAngleZ()
		{
			return true;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public double OriginX
		{
			/* read */ get
			{
				return GetOriginX();
			}
			/* write */ set
			{
				SetOriginX(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public double OriginY
		{
			/* read */ get
			{
				return GetOriginY();
			}
			/* write */ set
			{
				SetOriginY(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <value></value>
		[Browsable(true)]
		public double OriginZ
		{
			/* read */ get
			{
				return GetOriginZ();
			}
			/* write */ set
			{
				SetOriginZ(value);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* read */ public TRenderEvent get_OnBeforeRenderData()
		{
			return FOnBefRenderData;
		}
		
		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* write */ public void set_OnBeforeRenderData(TRenderEvent Value)
		{
			FOnBefRenderData = Value;
		}

		/// <summary>
		/// 
		/// </summary>
		public event TRenderEvent OnBeforeRenderData
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Only one handler is kept, and adding a handler replaces the previous one.
				set_OnBeforeRenderData(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// A handler is removed only if it is the one currently stored; any other value is
				// ignored.
				if (object.Equals(get_OnBeforeRenderData(), value))
					set_OnBeforeRenderData(null);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* read */ public TRenderEvent get_OnDataRendered()
		{
			return FOnDataRendered;
		}
		
		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* write */ public void set_OnDataRendered(TRenderEvent Value)
		{
			FOnDataRendered = Value;
		}

		/// <summary>
		/// 
		/// </summary>
		public event TRenderEvent OnDataRendered
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Only one handler is kept, and adding a handler replaces the previous one.
				set_OnDataRendered(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (object.Equals(get_OnDataRendered(), value))
					set_OnDataRendered(null);
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* read */ public new Borland.Vcl.TNotifyEvent get_OnClick()
		{
			return base.OnClick;
		}
		
		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* write */ public new void set_OnClick(Borland.Vcl.TNotifyEvent Value)
		{
			base.OnClick = Value;
		}
		
		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* published */ public new bool stored_OnClick()
		{
			return base.stored_OnClick();
		}
		
		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* read */ public new Borland.Vcl.TNotifyEvent get_OnDblClick()
		{
			return base.OnDblClick;
		}
		
		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* write */ public new void set_OnDblClick(Borland.Vcl.TNotifyEvent Value)
		{
			base.OnDblClick = Value;
		}
		
		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* read */ public new Borland.Vcl.TMouseMoveEvent get_OnMouseMove()
		{
			return base.OnMouseMove;
		}
		
		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* write */ public new void set_OnMouseMove(Borland.Vcl.TMouseMoveEvent Value)
		{
			base.OnMouseMove = Value;
		}
		
		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* read */ public new Borland.Vcl.TMouseEvent get_OnMouseDown()
		{
			return base.OnMouseDown;
		}
		
		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* write */ public new void set_OnMouseDown(Borland.Vcl.TMouseEvent Value)
		{
			base.OnMouseDown = Value;
		}
		
		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* read */ public new Borland.Vcl.TMouseEvent get_OnMouseUp()
		{
			return base.OnMouseUp;
		}
		
		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* write */ public new void set_OnMouseUp(Borland.Vcl.TMouseEvent Value)
		{
			base.OnMouseUp = Value;
		}

		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* read */ public new Borland.Vcl.TMouseWheelEvent get_OnMouseWheel()
		{
			return base.OnMouseWheel;
		}

		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* write */ public new void set_OnMouseWheel(Borland.Vcl.TMouseWheelEvent Value)
		{
			base.OnMouseWheel = Value;
		}

		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* read */ public new Borland.Vcl.TMouseWheelUpDownEvent get_OnMouseWheelUp()
		{
			return base.OnMouseWheelUp;
		}

		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* write */ public new void set_OnMouseWheelUp(Borland.Vcl.TMouseWheelUpDownEvent Value)
		{
			base.OnMouseWheelUp = Value;
		}

		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* read */ public new Borland.Vcl.TMouseWheelUpDownEvent get_OnMouseWheelDown()
		{
			return base.OnMouseWheelDown;
		}

		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* write */ public new void set_OnMouseWheelDown(Borland.Vcl.TMouseWheelUpDownEvent Value)
		{
			base.OnMouseWheelDown = Value;
		}
		
		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* read */ public new Borland.Vcl.TKeyPressEvent get_OnKeyPress()
		{
			return base.OnKeyPress;
		}
		
		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* write */ public new void set_OnKeyPress(Borland.Vcl.TKeyPressEvent Value)
		{
			base.OnKeyPress = Value;
		}
		
		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* read */ public new Borland.Vcl.TKeyEvent get_OnKeyDown()
		{
			return base.OnKeyDown;
		}
		
		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* write */ public new void set_OnKeyDown(Borland.Vcl.TKeyEvent Value)
		{
			base.OnKeyDown = Value;
		}
		
		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* read */ public new Borland.Vcl.TKeyEvent get_OnKeyUp()
		{
			return base.OnKeyUp;
		}
		
		/// <summary>
		/// 
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		/* write */ public new void set_OnKeyUp(Borland.Vcl.TKeyEvent Value)
		{
			base.OnKeyUp = Value;
		}
	}
}
