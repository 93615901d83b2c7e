/*
 * Draws a Smith chart on top of the general chart base class and converts between normalized
 * impedance and reflection coefficient. Paint builds the chart bitmap and has InitGraf draw the
 * unit circle, the constant-resistance and constant-reactance arcs and their labels onto the graph
 * bitmap. It then renders the data over that grid and copies the result into the chart at the rim
 * offset. Pixel positions come from R2M on scale 1, whose ranges the constructor sets to -1.2..1.2
 * with isometric scaling and hidden standard axes. The FSuppressPaint flag is shared by the range
 * setters, CreateWnd and Paint, and blocks drawing while a range change is applied in several
 * steps. Most remaining members forward to the base class, re-declared with new, many with
 * Browsable or DefaultValue attributes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using BelsaRel;
using EvsaDex.Units;

namespace EvsaDex
{
	/// <summary>
	/// Smith chart component with auto-ranging, auto-scaling and auto-fitting. </summary>
	[TUnitName("EvsaDex")]
	public partial class TSmithChart : TCustomRChart
	{
		/// <summary>
		/// Pen color for the minor resistance and reactance arcs that InitGraf draws, chosen there
		/// by table index.
		/// </summary>
		internal TColor FGridColLight;
		/// <summary>
		/// Pen color for the unit circle, the real axis and the highlighted arcs in InitGraf.
		/// </summary>
		internal TColor FGridColDark;
		/// <summary>
		/// Brush color InitGraf sets on the canvas; while the brush is solid it fills the
		/// background behind the reactance labels.
		/// </summary>
		internal TColor FDiagramColor;
		
		/// <summary>
		/// Repaints only when the color actually changes, so assigning the current value causes no
		/// redraw.
		/// </summary>
		internal void SetGridColLight(TColor value)
		{
			if (value != FGridColLight)	
			{
				FGridColLight = value; Paint();
			}
		}
	
		/// <summary>
		/// Same compare-then-repaint rule as SetGridColLight, for the dark grid color.
		/// </summary>
		internal void SetGridColDark(TColor value)
		{
			if (value != FGridColDark)	
			{
				FGridColDark = value; Paint();
			}
		}
	
		/// <summary>
		/// All crosshair accessors work on element 0 of FCrossHair only.
		/// </summary>
		internal TCrossHair GetCrossHair()
		{
			TCrossHair result = default(TCrossHair);
			result = FCrossHair[0];
			return result;
		}

		internal double GetCrossHairPosX()
		{
			double result = 0;
			result = FCrossHair[0].PosX;
			return result;
		}

		/// <summary>
		/// Writes the position straight into crosshair 0 without calling Paint, unlike SetCrossHair
		/// below.
		/// </summary>
		internal void SetCrossHairPosX(double value)
		{
			FCrossHair[0].PosX = value;
		}

		internal double GetCrossHairPosY()
		{
			double result = 0;
			result = FCrossHair[0].PosY;
			return result;
		}

		internal void SetCrossHairPosY(double value)
		{
			FCrossHair[0].PosY = value;
		}
		
		/// <summary>
		/// Copies the settings of x into the existing crosshair 0 through Assign rather than
		/// storing x itself, then repaints only with AutoRedraw on or in the designer.
		/// </summary>
		internal void SetCrossHair(TCrossHair x)
		{
			FCrossHair[0].Assign(x);
			if (FAutoRedraw || this.ComponentState.Contains(TComponentState.csDesigning))	
			{
				Paint();
			}
		}
	
		internal void SetDiagramColor(TColor value)
		{
			if (value != FDiagramColor)	
			{
				FDiagramColor = value; Paint();
			}
		}
	
		/// <summary>
		/// The range getters read scale 0 of each axis directly from FScalePropsX and FScalePropsY,
		/// while the setters go through Scale1X and Scale1Y.
		/// </summary>
		internal double GetRangeLowX()
		{
			double result = 0;
			result = FScalePropsX[0].RangeLow;
			return result;
		}

		internal double GetRangeLowY()
		{
			double result = 0;
			result = FScalePropsY[0].RangeLow;
			return result;
		}

		internal double GetRangeHighX()
		{
			double result = 0;
			result = FScalePropsX[0].RangeHigh;
			return result;
		}

		internal double GetRangeHighY()
		{
			double result = 0;
			result = FScalePropsY[0].RangeHigh;
			return result;
		}

		internal void SetRangeLowX(double value)
		{
			// The field is raised directly because Paint checks it, so neither the new bound alone
			// nor the isometric adjustment gets drawn on its own; only the final step goes through
			// the SuppressPaint property.
			FSuppressPaint = true;
			Scale1X.RangeLow = value;
			Isometric = true;	// This will force the scales to be scaled properly 
			SuppressPaint = false;	// and cause the paint
		}
		
		internal void SetRangeHighX(double value)
		{
			// Same suppress, set, reapply Isometric and release sequence as SetRangeLowX, for the
			// upper X bound.
			FSuppressPaint = true;
			Scale1X.RangeHigh = value;
			Isometric = true;	// This will force the scales to be scaled properly 
			SuppressPaint = false;	// and cause the paint
		}
	
		internal void SetRangeLowY(double value)
		{
			// Same sequence for the lower Y bound; keep Isometric before the release so the
			// repaint sees the adjusted scales.
			FSuppressPaint = true;
			Scale1Y.RangeLow = value;
			Isometric = true;	// This will force the scales to be scaled properly 
			SuppressPaint = false;	// and cause the paint
		}

		internal void SetRangeHighY(double value)
		{
			// Identical order to the other three range setters.
			FSuppressPaint = true;
			Scale1Y.RangeHigh = value;
			Isometric = true;
			SuppressPaint = false;
		}
		
		/// <summary>
		/// CreateWnd needs to be overridden in order to reset the paint supression control in that case. </summary>
		protected internal override void CreateWnd()
		{
			base.CreateWnd();	// After a handle was re/created, re/painting is allowed (always be reset when the handle is destroyed)
			// Cleared after base.CreateWnd so that a flag left set cannot keep a newly created
			// window from being drawn by Paint.
			FSuppressPaint = false;
		}
	
		/// <summary>
		/// Intercept the paint method for additional drawing. </summary>
		protected internal override void Paint()
		{
			// Nothing is drawn for a hidden control outside the designer, while the component is
			// still loading, or while FSuppressPaint is set.
			if (Visible || this.ComponentState.Contains(TComponentState.csDesigning))	
			{
				if (!this.ComponentState.Contains(TComponentState.csLoading) && !FSuppressPaint)
				{
					// Order matters: the chart frame is built first, InitGraf draws the Smith grid
					// onto GrafBmp, the data is rendered over the grid on that same canvas, and
					// only then is GrafBmp copied into ChartBmp at the rim offset before
					// DrawFinish; rendering data before InitGraf would let the grid cover it.
					ConstructChartBmp(ChartBmp.Canvas);
					InitGraf(GrafBmp.Canvas, 0, 0);
					ConstructDataBmp(GrafBmp.Canvas, 0, 0, false, 0);	// last argument unimportant here
					ChartBmp.Canvas.Draw(RcLRim, RcTRim, GrafBmp);
					DrawFinish(0, 0,ChartBmp);
				}
			}
		}
		
		
#pragma warning disable 109
		/// <summary>
		/// Overridden to draw the Smith chart grid and its labels. </summary>
		protected internal override void InitGraf(TCanvas cv, int PosX, int PosY)
		{
			// R2M yields chart pixel positions; subtracting RcLRim and RcTRim turns them into
			// GrafBmp positions, matching the offset at which Paint copies GrafBmp, and PosX and
			// PosY add a further offset on the target canvas.
			int x1 = 0, y1 = 0, x2 = 0, y2 = 0, px = 0, py = 0, dx = 0, dy = 0, cx = 0, cy = 0;
			int tickLevl; // label density level 1...5, grows with the diagram size
			double RhoReal, High, r2, Rad;
			string f;   // label string
			base.InitGraf(cv,PosX,PosY);
			// no standard grid drawn, there is no Scale
			cv.Pen.Color = FGridColDark;
			cv.Brush.Style = TBrushStyle.bsClear;
			cv.Brush.Color = FDiagramColor;
			cv.Font = Font;
			r2 = 0f;  // guaranteed axis line drawn -> use it as major Rho
			Rad = 0f; // guaranteed axis line drawn -> use it as major Theta
			// cx, cy is the pixel of reflection 0, the chart centre; the label placement below
			// measures directions from this point.
			R2M(r2, Rad, ref cx, ref cy);  // cx,cy := coord of major Rho, Theta
			/* now perform the needed axis lines */
			R2M(r2 - 1f, -1, ref x1, ref y1);
			R2M(r2 + 1, 1, ref x2, ref y2);
			cv.Ellipse(x1 - RcLRim + PosX, y1 - RcTRim + PosY, x2 - RcLRim + PosX, y2 - RcTRim + PosY);
			// The real axis, the line of zero reactance, spans the full diameter at the centre's
			// height.
			cv.MoveTo(x1 - RcLRim + PosX, cy - RcTRim + PosY);
			cv.LineTo(x2 - RcLRim + PosX, cy - RcTRim + PosY);
			/*** tickLevl calculation ***/
			tickLevl = 1;
			if ((x2 - x1) > 300)
				tickLevl++;
			if ((x2 - x1) > 500)
				tickLevl++;
			if ((x2 - x1) > 750)
				tickLevl++;
			if ((x2 - x1) > 900)
				tickLevl++;
			/**** resistors ****/
			cv.Brush.Style = TBrushStyle.bsSolid; // re-enable switching of Pen color
			// SLines, RArcs, XArcs and zRank are parallel tables indexed by c; each loop body runs
			// for c up to 19, so the tables need at least 20 entries.
			int c = 0;
			do
			{
				double R = SmithGrid.SLines[c];
				// The pen is chosen by index, not by the value in SLines, so reordering that table
				// means changing these case numbers too.
				switch (c)
				{
					case 0: // R=0
					case 2: // R=0.2
					case 5: // R=0.5
					case 10: // R=1
					case 13: // R=2
					case 18: // R=10
					case 19: // R=5
						/* dark color for 0.0, 0.2, 0.5, 1.0, 2.0, 5.0 and 10.0 */
						cv.Pen.Color = FGridColDark;
						break;
					default:
						cv.Pen.Color = FGridColLight;
						break;
				}
				/* adjust for arc start/end */
				RhoReal = R / (1.0 + R);
				High = 1.0 / (1.0 + R);
				R2M(RhoReal - High, -High, ref x1, ref y1);
				R2M(RhoReal + High, High, ref x2, ref y2);
				// Arc uses only the direction of its end points from the ellipse centre, so adding
				// cos and sin of RArcs[c] to the centre without scaling by the radius still puts
				// the arc ends at angles symmetric about the real axis.
				R2M(RhoReal + Math.Cos(SmithGrid.RArcs[c]), Rad - Math.Sin(SmithGrid.RArcs[c]), ref px, ref py);
				R2M(RhoReal + Math.Cos(SmithGrid.RArcs[c]), Rad + Math.Sin(SmithGrid.RArcs[c]), ref dx, ref dy);
				// The positive-sine point is the start and the negative-sine point the end;
				// because Arc draws in one fixed rotational direction, swapping them would draw
				// the complementary part of the circle.
				cv.Arc(x1 - RcLRim + PosX, y1 - RcTRim + PosY, x2 - RcLRim + PosX, y2 - RcTRim + PosY, dx - RcLRim + PosX, dy - RcTRim + PosY,
					px - RcLRim + PosX, py - RcTRim + PosY);
				c++;
			} while (c < 20);
			// Only for the printer canvas: the size is set against screen resolution first and
			// then the printer's vertical dots per inch, GetDeviceCaps index 90, are applied.
			if (cv.Equals(Borland.Vcl.Units.Printers.Printer().Canvas))
			{  // fix font for printer 1.9.17
				cv.Font.PixelsPerInch = Borland.Vcl.Units.Forms.Screen.PixelsPerInch;
				cv.Font.Size = Font.Size;
				cv.Font.PixelsPerInch = Borland.Vcl.Units.Windows.GetDeviceCaps(Borland.Vcl.Units.Printers.Printer().Handle, 90); // LOGPIXELSY
			}
			/* now for the labels */
			c = 1; // don't draw text for R=0
			do
			{
				double R = SmithGrid.SLines[c];
				// Same index-based pen choice as the resistance loop; the pen set here is used for
				// both the upper and the lower arc of this index.
				switch (c)
				{
					case 0: // Z=0
					case 2: // Z=1
					case 5: // Z=2
					case 10: // Z=5
					case 13: // Z=10
					case 18: // Z=100
					case 19: // Z=1000
						cv.Pen.Color = FGridColDark;
						break;
					default:
						cv.Pen.Color = FGridColLight;
						break;
				}
				/***
				* Reactance
				***/
				/* pen color already set above */
				RhoReal = 1.0 / R;
				High = 1.0 / R;
				R2M(1.0 - High, 0.0, ref x1, ref y1);
				R2M(1.0 + High, RhoReal + High, ref x2, ref y2);
				// dx,dy is where the reactance circle meets the rim, the reflection of a pure
				// reactance: with H = 1/X it is ((1-H²)/(1+H²), 2H/(1+H²)), which for X = 1 gives
				// (0, 1), the top of the chart; the arc runs from there toward the point XArcs[c]
				// on the real axis.
				R2M((1.0 - High * High) / (1.0 + High * High), 2.0 * High / (1.0 + High * High), ref dx, ref dy);
				R2M(SmithGrid.XArcs[c], 0.0, ref px, ref py);
				cv.Arc(x1 - RcLRim + PosX, y1 - RcTRim + PosY, x2 - RcLRim + PosX, y2 - RcTRim + PosY, dx - RcLRim + PosX, dy -
					RcTRim + PosY, px - RcLRim + PosX, py - RcTRim + PosY);
				// Labels appear only for arcs whose rank fits the current density level, so
				// smaller charts show fewer labels.
				if (SmithGrid.zRank[c] <= tickLevl)
				{
					// A vertical line from the centre would make the slope divide by zero, so that
					// case only moves the label 10 pixels up.
					if (dx == cx)
						dy -= 10;
					else
					{
						// m is the slope of the line from the centre to the rim point, and
						// 10/sqrt(1+m²) and 10/sqrt(1+1/m²) are the x and y parts of a 10-pixel
						// step along it; for m = -1 both are about 7.07, rounding to 7 pixels
						// each, and for m = 0 the y part is 10 divided by infinity, which is 0 in
						// double arithmetic.
						double m = (double)(dy - cy) / (double)(dx - cx);
						// Both branches subtract from dy, so the label always moves up on the
						// canvas; the sign of the x step follows m so the move stays on the line
						// through the centre.
						if (m < 0f)
						{ // also absolute, reactance below x-axis, move text away not to overlap trace
							dx = (int)Math.Round(dx + 10.0 / Math.Sqrt(1.0 + m * m));
							dy = (int)Math.Round(dy - 10.0 / Math.Sqrt(1.0 + 1.0 / (m * m)));
						}
						else
						{   // above axis, move up not to overlap trace
							dx = (int)Math.Round(dx - 10.0 / Math.Sqrt(1.0 + m * m));
							dy = (int)Math.Round(dy - 10.0 / Math.Sqrt(1.0 + 1.0 / (m * m)));
						}
					}
					// Values with a fractional part above 0.01 are passed to RCSpecStrf with last
					// argument 1, near-whole values with 0, so 0.2 and 2 are formatted with
					// different settings.
					if (Math.Abs(Borland.Delphi.Units.System.Frac(R)) > 0.01)
						f = EvsaDex.Units.EvsaDex.RCSpecStrf(R, 1, 1);
					else
						f = EvsaDex.Units.EvsaDex.RCSpecStrf(R, 1, 0);
					// Half the text width and height are subtracted so the label is centred on the
					// shifted point.
					cv.TextOut(dx - RcLRim + PosX - cv.TextWidth(f) / 2, dy - RcTRim + PosY - cv.TextHeight(f) / 2, f);
				}
				/***
				* Admittance
				***/
				R2M(1.0 - High, -RhoReal - High, ref x1, ref y1);
				R2M(1.0 + High, 0.0, ref x2, ref y2);
				// Start and end are swapped against the upper arc, axis point first and rim point
				// last, because Arc keeps one rotational direction and a mirrored arc needs
				// reversed end points; px,py now holds the rim point and dx,dy the axis point.
				R2M((1.0 - High * High) / (1.0 + High * High), -2.0 * High / (1.0 + High * High), ref px, ref py);
				R2M(SmithGrid.XArcs[c], 0.0, ref dx, ref dy);
				cv.Arc(x1 - RcLRim + PosX, y1 - RcTRim + PosY, x2 - RcLRim + PosX, y2 - RcTRim + PosY, dx - RcLRim + PosX, dy -
					RcTRim + PosY, px - RcLRim + PosX, py - RcTRim + PosY);
				/* now draw the label */
				if (SmithGrid.zRank[c] <= tickLevl)
				{
					// Mirror of the upper rule: a vertical line moves the label 10 pixels down,
					// and both branches add to py, so the label always moves down, away from the
					// arc.
					if (px == cx)
						py += 10;
					else
					{
						double m = (double)(py - cy) / (double)(px - cx);
						if (m < 0f)
						{ // away from symmetry, moving away from trace
							px = (int)Math.Round(px - 10.0 / Math.Sqrt(1.0 + m * m));
							py = (int)Math.Round(py + 10.0 / Math.Sqrt(1.0 + 1.0 / (m * m)));
						}
						else
						{ // away from symmetry, moving away from trace
							px = (int)Math.Round(px + 10.0 / Math.Sqrt(1.0 + m * m));
							py = (int)Math.Round(py + 10.0 / Math.Sqrt(1.0 + 1.0 / (m * m)));
						}
					}
					// The lower arc is labelled with the negated value, matching its place below
					// the real axis.
					if (Math.Abs(Borland.Delphi.Units.System.Frac(R)) > 0.01)
						f = EvsaDex.Units.EvsaDex.RCSpecStrf(-R, 1, 1);
					else
						f = EvsaDex.Units.EvsaDex.RCSpecStrf(-R, 1, 0);
					cv.TextOut(px - RcLRim - cv.TextWidth(f) / 2 + PosX, py - RcTRim - cv.TextHeight(f) / 2 + PosY, f);
				}
				c++;
			} while (c < 20);
			// With bsClear the resistance labels below are drawn without a background, whereas the
			// solid brush used above put the reactance labels on a FDiagramColor background.
			cv.Brush.Color = FDiagramColor;
			cv.Brush.Style = TBrushStyle.bsClear;
			c = 0;
			do
			{
				double R = SmithGrid.SLines[c];
				RhoReal = R / (1.0 + R);
				High = 1.0 / (1.0 + R);
				// x1 is the left edge of the resistance circle, its crossing with the real axis at
				// (R-1)/(R+1); for R = 1 that is the centre, so each label sits on the axis at its
				// own circle's crossing.
				R2M(RhoReal - High, -High, ref x1, ref y1);
				if (SmithGrid.zRank[c] <= tickLevl)
				{
					if (Math.Abs(Borland.Delphi.Units.System.Frac(R)) > 0.01)
						f = EvsaDex.Units.EvsaDex.RCSpecStrf(R, 1, 1);
					else
						f = EvsaDex.Units.EvsaDex.RCSpecStrf(R, 1, 0);
					// Unlike the label loop above, this loop starts at index 0, so the first table
					// entry gets an axis label when its rank allows.
					cv.TextOut(x1 - RcLRim + PosX - cv.TextWidth(f) / 2, cy - RcTRim + PosY - cv.TextHeight(f) / 2, f);
				}
				c++;
			} while (c < 20);
		} // InitGraf
#pragma warning restore 109
		
		/// <summary>
		/// Both conversions are fixed to scale 1; M2R turns a pixel position into reflection
		/// coordinates and R2M does the reverse, as InitGraf uses it for every grid point.
		/// </summary>
		public void M2R(int xin, int yin, ref double ReflReal, ref double ReflImag)
		{
			M2R(1, xin, yin, ref ReflReal, ref ReflImag);
		}

		public void R2M(double ReflReal, double ReflImag, ref int xout, ref int yout)
		{
			R2M(1, ReflReal, ReflImag, ref xout, ref yout);
		}
		
		/// <summary>
		/// Isometric scaling keeps the unit circle round; the ranges of -1.2 to 1.2 on both axes
		/// leave a margin of 0.2 around the rim, and the grid colors start as equal-channel greys.
		/// </summary>
		public TSmithChart(Component AOwner)
			: base(AOwner)
		{
			FIsometric = true; 
			RcGridStyle = GridStyleType.gsPoints;
			RcGridDx = 0;
			RcGridDy = 0; // there is no standard grid anyway
			FGridColLight = (TColor)0xdbdbdb;
			FGridColDark = (TColor)0xa7a7a7;
			FDiagramColor = (TColor)0xf8e8e8;
			FScalePropsY[0].RangeHigh = 1.2;
			FScalePropsY[0].RangeLow = -1.2;
			FScalePropsX[0].RangeHigh = 1.2;
			FScalePropsX[0].RangeLow = -1.2;
			// The do-while body runs once, for i = 2, hiding scale index 1 of both axes; with the
			// two lines below, scale indices 0 and 1 are hidden on both axes.
			int i = 2;
			do
			{
				FScalePropsX[i - 1].Visible = false;
				FScalePropsY[i - 1].Visible = false;
				i++;
			} while (i <= 2);
			// hide the standard axes, the Smith grid is drawn by InitGraf
			FScalePropsX[0].Visible = false;
			FScalePropsY[0].Visible = false;
		} // TSmithChart.Create
		
		/// <summary>
		/// Real part of the reflection of normalized impedance r + jx, (r² + x² - 1) / ((1+r)² +
		/// x²), written with R = 1/(1+r); r = 1, x = 0 gives R = 0.5 and 1 - 2/2 = 0, and r = 0, x
		/// = 1 also gives 0.
		/// </summary>
		public double CalcReflectionReal(double Resistance, double Reactance)
		{
			double R = 1.0 / (1.0 + Resistance);
			return 1.0 - 2.0 / ((1.0 / R) + Reactance * Reactance * R);
		} // CalcReflectionReal
		
		
		/// <summary>
		/// Imaginary part 2x / ((1+r)² + x²); a reactance of 0 returns 0 directly because the
		/// formula divides by it. Example r = 0, x = 1: R = 1, 2 / (1 + 1) = 1, the top of the
		/// chart.
		/// </summary>
		public double CalcReflectionImag(double Resistance, double Reactance)
		{
			double result;
			if (Reactance == 0)
				result = 0;
			else
			{
				double R = 1.0 / (1.0 + Resistance);
				result = 2.0 / ((1.0 / Reactance) / (R * R) + Reactance);
			}
			return result;
		} // CalcReflectionImag
		
		
		/// <summary>
		/// With a = real - 1, the result -1 - 2a/|Γ-1|² equals (1 - |Γ|²)/|1 - Γ|²; Γ = 0 gives a =
		/// -1, denominator 1 and resistance 1, while Γ = 1 makes the denominator zero and returns
		/// uc_MaxReal instead.
		/// </summary>
		public double CalcResistance(double ReflectionReal, double ReflectionImag)
		{
			ReflectionReal -= 1.0;
			double X = ReflectionReal * ReflectionReal + ReflectionImag * ReflectionImag;
			double R;
			if (X == 0.0)
				R = SDL_univconst.Units.SDL_univconst.uc_MaxReal;
			else// X != 0
				R = (-1.0) - 2.0 * ReflectionReal / (ReflectionReal * ReflectionReal + ReflectionImag * ReflectionImag);
			return R;
		} // CalcResistance
		
		
		/// <summary>
		/// Reactance is 2·imag/|Γ-1|², with the same uc_MaxReal result at Γ = 1; for Γ = (0, 1) the
		/// denominator is 1 + 1 = 2 and the reactance is 1.
		/// </summary>
		public double CalcReactance(double ReflectionReal, double ReflectionImag)
		{
			ReflectionReal -= 1.0;
			double X = ReflectionReal * ReflectionReal + ReflectionImag * ReflectionImag;
			double R;
			if (X == 0.0)
				R = SDL_univconst.Units.SDL_univconst.uc_MaxReal;
			else// X != 0
				R = 2.0 * ReflectionImag / (ReflectionReal * ReflectionReal + ReflectionImag * ReflectionImag);
			return R;
		} // CalcReactance
		
		/* redefined from RChart */
		public new void ClearGraf()
		{
			// These drawing wrappers only pass their arguments on to the base class.
			base.ClearGraf();
		}

		public new void ShowGraf()
		{
			base.ShowGraf();
		}

		public new void ShowGrafNewOnly()
		{
			base.ShowGrafNewOnly();
		}

		public new void MarkAt(double x, double y, byte mk)
		{
			base.MarkAt(x, y, mk);
		}

		public new void DrawTo(double x, double y)
		{
			base.DrawTo(x, y);
		}

		public new void MoveTo(double x, double y)
		{
			base.MoveTo(x, y);
		}
		
		[Browsable(false)]
		public new bool SuppressPaint
		{
			get
			{
				bool result = false;
				// The range setters release FSuppressPaint through this setter; both accessors go
				// straight to the base property.
				result = base.SuppressPaint;
				return result;
			}
			set
			{
				base.SuppressPaint = value;
			}
		}
		
		public void SetRange(double xLo, double yLo, double xHi, double yHi)
		{
			// Fixes the scale to 1; the corner order is low X, low Y, high X, high Y.
			SetRange(1, xLo, yLo, xHi, yHi);
		}

		public void AutoRange(double Margin)
		{
			// This overload calls the base method explicitly; the next resolves to an inherited
			// overload that also takes MinRange, both on scale 1.
			base.AutoRange(1, Margin);
		}

		public void AutoRange(double Margin, double MinRange)
		{
			AutoRange(1, Margin, MinRange);
		}

		/* More [Text] features. */
		public new int AddTextLabel(double PosX, double PosY, TColor TxtColor, string Txt, int PropertyTemplate)
		{
			int result = 0;
			result = base.AddTextLabel(PosX, PosY, TxtColor, Txt, PropertyTemplate);
			return result;
		}

		public new void AllTextLabelsOff()
		{
			base.AllTextLabelsOff();
		}
		
		/* Miscellaneous. */
		
		public new void CopyToClipboard(bool BlkWhite)
		{
			base.CopyToClipboard(BlkWhite);
		}
		public new void CopyToBitmap(TBitmap ABitmap, bool BlkWhite)
		{
			base.CopyToBitmap(ABitmap, BlkWhite);
		}
		public new void CopyToBMP(string FName, bool BlkWhite)
		{
			base.CopyToBMP(FName, BlkWhite);
		}
		
		public new void CopyToOpenPrinter(ref int x, ref int y, double ScaleF, bool BlkWhite)
		{
			base.CopyToOpenPrinter(ref x, ref y, ScaleF, BlkWhite);
		}

		public new void PrintIt(double ScaleF, bool BlkWhite)
		{
			base.PrintIt(ScaleF, BlkWhite);
		}

		public void CenterChart()
		{
			// Keeps both spans and centres them on reflection 0: an X range of 0 to 2 becomes -1
			// to 1.
			double spanX = Scale1X.RangeHigh - Scale1X.RangeLow;
			double spanY = Scale1Y.RangeHigh - Scale1Y.RangeLow;
			SetRange(-spanX / 2, -spanY / 2, spanX / 2, spanY / 2);
		}
		
		/* cross-hairs */
		
		[Browsable(false)]
		public double CrossHairPosX
		{
			get
			{
				double result = 0;
				result = GetCrossHairPosX();
				return result;
			}
			set
			{
				SetCrossHairPosX(value);
			}
		}

		[Browsable(false)]
		public double CrossHairPosY
		{
			get
			{
				double result = 0;
				result = GetCrossHairPosY();
				return result;
			}
			set
			{
				SetCrossHairPosY(value);
			}
		}

		public void CrossHairSetPos(double x, double y)
		{
			// The crosshair wrappers fix the crosshair number to 1.
			CrossHairSetPos(1, x, y);
		}

		public void CrossHairSetup(TColor chColor, TCrossHMode Mode, TPenStyle LineType, int LineWidth)
		{
			CrossHairSetup(1, chColor, Mode, LineType, LineWidth);
		}
		
		/* items */
		
		[Browsable(false)]
		public new int DataTag
		{
			get
			{
				int result = 0;
				result = base.DataTag;
				return result;
			}
			set
			{
				base.DataTag = value;
			}
		}
		
		[Browsable(false)]
		public new int NumItems
		{
			get
			{
				int result = 0;
				// Read-only here: there is no setter for the item count.
				result = base.NumItems;
				return result;
			}
		}
		
		public new void Line(double x1, double y1, double x2, double y2)
		{
			base.Line(x1, y1, x2, y2);
		}

		public new void Rectangle(double x1, double y1, double x2, double y2)
		{
			base.Rectangle(x1, y1, x2, y2);
		}

		public new void RectangleRelPix(double centx, double centy, int dx, int dy)
		{
			base.RectangleRelPix(centx, centy, dx, dy);
		}

		public new void Ellipse(double cx, double cy, double HorizAxLeng, double VertAxLeng)
		{
			base.Ellipse(cx, cy, HorizAxLeng, VertAxLeng);
		}

		public new void Text(double refreal, double refimag, int size, string txt)
		{
			base.Text(refreal, refimag, size, txt);
		}

		public new void Text(double refreal, double refimag, int size, string txt, int dx, int dy, TAlignment Alignment)
		{
			base.Text(refreal, refimag, size, txt, dx, dy, Alignment);
		}

		public new void RemoveLastItem()
		{
			base.RemoveLastItem();
		}

		public new void RemoveFirstItem()
		{
			base.RemoveFirstItem();
		}

		public new void RemoveItem(int Index)
		{
			base.RemoveItem(Index);
		}

		public new int RemoveItemsByClass(byte ClassNumber)
		{
			int result = 0;
			result = base.RemoveItemsByClass(ClassNumber);
			return result;
		}

		public void FindMinMax(double RangeLoX, double RangeLoY, double RangeHiX, double RangeHiY, ref double MinX, ref double
			MinY, ref double MaxX, ref double MaxY)
		{
			// Forwards to scale 1 with the same window and result order as the base.
			FindMinMax(1, RangeLoX, RangeLoY, RangeHiX, RangeHiY, ref MinX, ref MinY, ref MaxX, ref MaxY);
		}

		public new int get_ItemCount(TrcItem it)
		{
			int result = 0;
			result = base.get_ItemCount(it);
			return result;
		}
		
		/* Item Attributes */
		public new void SetTextLabel(int Idx, double PosX, double PosY, TColor TxtColor, string Txt, int PropertyTemplate)
		{
			base.SetTextLabel(Idx, PosX, PosY, TxtColor, Txt, PropertyTemplate);
		}

		public TTextLabel get_TextLabels(int ix)
		{
			TTextLabel result = default(TTextLabel);
			result = base.get_TextLabels(ix);
			return result;
		}

		public new void set_TextLabels(int ix, TTextLabel value)
		{
			base.set_TextLabels(ix, value);
		}

		public new int MarkItemsInWindow(double ReflRealLow, double ReflImagLow, double ReflRealHigh, double ReflImagHigh, TrcItem
			ItemID, byte ClassNumber)
		{
			int result = 0;
			result = base.MarkItemsInWindow(ReflRealLow, ReflImagLow, ReflRealHigh, ReflImagHigh, ItemID, ClassNumber);
			return result;
		}

		public new void MarkAllItems(TrcItem ItemID, byte ClassNumber)
		{
			base.MarkAllItems(ItemID, ClassNumber);
		}

		public new bool get_ClassVisible(byte cnum)
		{
			bool result = false;
			result = base.get_ClassVisible(cnum);
			return result;
		}

		public new void set_ClassVisible(byte cnum, bool value)
		{
			base.set_ClassVisible(cnum, value);
		}

		public new void NewColorOfClassItems(TColor Newcol, byte ClassNumber)
		{
			base.NewColorOfClassItems(Newcol, ClassNumber);
		}
		
		/* mouse */
		
		[Browsable(false)]
		public double MousePosX
		{
			get
			{
				double result = 0;
				// Returns the base field as stored; no conversion happens in this getter.
				result = FMousePosX;
				return result;
			}
		}

		[Browsable(false)]
		public double MousePosY
		{
			get
			{
				double result = 0;
				result = FMousePosY;
				return result;
			}
		}

		/* reimplement parent's properties and events to make them visible at design-time 
		* EvsaDex.
		*/
		public new TFont get_Font()
		{
			TFont result = default(TFont);
			result = base.Font;
			return result;
		}

		public new void set_Font(TFont Value)
		{
			base.Font = Value;
		}

		public new bool stored_Font()
		{
			bool result = false;
			result = base.stored_Font();
			return result;
		}

		/// <summary>
		/// Browsable(true) lists the property in the designer, and DefaultValue gives the designer
		/// its default, 0 for Align.
		/// </summary>
		[Browsable(true)]
		[DefaultValue((short)0)]
		public new TAlign Align
		{
			get
			{
				TAlign result = default(TAlign);
				result = base.Align;
				return result;
			}
			set
			{
				base.Align = value;
			}
		}

		public new bool get_Visible()
		{
			bool result = false;
			result = base.Visible;
			return result;
		}

		public new void set_Visible(bool Value)
		{
			base.Visible = Value;
		}

		public new bool stored_Visible()
		{
			bool result = false;
			result = base.stored_Visible();
			return result;
		}

		public new bool get_ShowHint()
		{
			bool result = false;
			result = base.ShowHint;
			return result;
		}

		public new void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}

		public new bool stored_ShowHint()
		{
			bool result = false;
			result = base.stored_ShowHint();
			return result;
		}

		[Browsable(true)]
		public new TPopupMenu PopupMenu
		{
			get
			{
				TPopupMenu result = default(TPopupMenu);
				result = base.PopupMenu;
				return result;
			}
			set
			{
				base.PopupMenu = value;
			}
		}

		public new TAnchors get_Anchors()
		{
			TAnchors result = default(TAnchors);
			result = base.Anchors;
			return result;
		}

		public new void set_Anchors(TAnchors Value)
		{
			base.Anchors = Value;
		}

		public new bool stored_Anchors()
		{
			bool result = false;
			result = base.stored_Anchors();
			return result;
		}

		[Browsable(true)]
		public new TSizeConstraints Constraints
		{
			get
			{
				TSizeConstraints result= default(TSizeConstraints);
				result = base.Constraints;
				return result;
			}
			[param:In]set
			{
				base.Constraints = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(50)]
		public new int MarginLeft
		{
			get
			{
				int result = 0;
				result = base.MarginLeft;
				return result;
			}
			set
			{
				base.MarginLeft = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValue(10)]
		public new int MarginRight
		{
			get
			{
				int result = 0;
				result = base.MarginRight;
				return result;
			}
			set
			{
				base.MarginRight = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(16)]
		public new int MarginTop
		{
			get
			{
				int result = 0;
				result = base.MarginTop;
				return result;
			}
			set
			{
				base.MarginTop = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(32)]
		public new int MarginBottom
		{
			get
			{
				int result = 0;
				result = base.MarginBottom;
				return result;
			}
			set
			{
				base.MarginBottom = value;
			}
		}

		[Browsable(true)]
		public new int AllocSize
		{
			get
			{
				int result = 0;
				result = base.AllocSize;
				return result;
			}
			set
			{
				base.AllocSize = value;
			}
		}

		[Browsable(true)]
		public new bool AutoRedraw
		{
			get
			{
				bool result = false;
				result = base.AutoRedraw;
				return result;
			}
			set
			{
				base.AutoRedraw = value;
			}
		}

		[Browsable(true)]
		public new byte ClassDefault
		{
			get
			{
				byte result = 0;
				result = base.ClassDefault;
				return result;
			}
			set
			{
				base.ClassDefault = value;
			}
		}
		
		[Browsable(true)]
		public new TColor GridColorLight
		{
			get
			{
				TColor result = default(TColor);
				// Unlike most properties here, the grid and diagram colors use this class's own
				// fields and setters, so a change repaints at once when the value differs.
				result = FGridColLight;
				return result;
			}
			set
			{
				SetGridColLight(value);
			}
		}
		
		[Browsable(true)]
		public new TColor GridColorDark
		{
			get
			{
				TColor result = default(TColor);
				result = FGridColDark;
				return result;
			}
			set
			{
				SetGridColDark(value);
			}
		}
		
		[Browsable(true)]
		[DefaultValue(0)]
		public new TColor DataColor
		{
			get
			{
				TColor result = default(TColor);
				result = base.DataColor;
				return result;
			}
			set
			{
				base.DataColor = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValue((short)0)]
		public new TPenStyle PenStyle
		{
			get
			{
				TPenStyle result = default(TPenStyle);
				result = base.PenStyle;
				return result;
			}
			set
			{
				base.PenStyle = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((int)0x00C0C0C0)]
		public new TColor FillColor
		{
			get
			{
				TColor result = default(TColor);
				result = base.FillColor;
				return result;
			}
			set
			{
				base.FillColor = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValue((int)0x00FFFFFF)]
		public new TColor ChartColor
		{
			get
			{
				TColor result = default(TColor);
				result = base.ChartColor;
				return result;
			}
			set
			{
				base.ChartColor = value;
			}
		}
		
		[Browsable(true)]
		[DefaultValue(0)]
		public new TColor ChartFrameColor
		{
			get
			{
				TColor result = default(TColor);
				result = base.ChartFrameColor;
				return result;
			}
			set
			{
				base.ChartFrameColor = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(-16777201)]
		public new TColor WindColor
		{
			get
			{
				TColor result = default(TColor);
				result = base.WindColor;
				return result;
			}
			set
			{
				base.WindColor = value;
			}
		}
		
		[Browsable(true)]
		public TColor DiagramColor
		{
			get
			{
				TColor result = default(TColor);
				// Same compare-then-repaint path through SetDiagramColor.
				result = FDiagramColor;
				return result;
			}
			set
			{
				SetDiagramColor(value);
			}
		}
		
		[Browsable(true)]
		[DefaultValue((short)1)]
		public new byte LineWidth
		{
			get
			{
				byte result = 0;
				result = base.LineWidth;
				return result;
			}
			set
			{
				base.LineWidth = value;
			}
		}

		[Browsable(true)]
		public TCrossHair CrossHair
		{
			get
			{
				TCrossHair result = default(TCrossHair);
				// Returns element 0 of FCrossHair; setting goes through SetCrossHair, which
				// assigns into that element.
				result = GetCrossHair();
				return result;
			}
			set
			{
				SetCrossHair(value);
			}
		}

		/* attributes for the caption */
		[Browsable(true)]
		public new string Caption
		{
			get
			{
				string result = null;
				result = base.Caption;
				return result;
			}
			set
			{
				base.Caption = value;
			}
		}
		
		[Browsable(true)]
		public new int CaptionPosX
		{
			get
			{
				int result = 0;
				result = base.CaptionPosX;
				return result;
			}
			set
			{
				base.CaptionPosX = value;
			}
		}
		
		[Browsable(true)]
		public new int CaptionPosY
		{
			get
			{
				int result = 0;
				result = base.CaptionPosY;
				return result;
			}
			set
			{
				base.CaptionPosY = value;
			}
		}
		
		[Browsable(true)]
		public new TAlignment CaptionAlignment
		{
			get
			{
				TAlignment result = default(TAlignment);
				result = base.CaptionAlignment;
				return result;
			}
			set
			{
				base.CaptionAlignment = value;
			}
		}
		
		[Browsable(true)]
		public new TCaptionAnchorHoriz CaptionAnchorHoriz
		{
			get
			{
				TCaptionAnchorHoriz result = default(TCaptionAnchorHoriz);
				result = base.CaptionAnchorHoriz;
				return result;
			}
			set
			{
				base.CaptionAnchorHoriz = value;
			}
		}
		
		[Browsable(true)]
		public new TCaptionAnchorVert CaptionAnchorVert
		{
			get
			{
				TCaptionAnchorVert result = default(TCaptionAnchorVert);
				result = base.CaptionAnchorVert;
				return result;
			}
			set
			{
				base.CaptionAnchorVert = value;
			}
		}
		
		[Browsable(true)]
		public double RangeXLow
		{
			get
			{
				double result = 0;
				// Reading is a plain read of scale 0; writing runs the suppress, rescale and
				// release sequence of the range setters above.
				result = GetRangeLowX();
				return result;
			}
			set
			{
				SetRangeLowX(value);
			}
		}
		
		[Browsable(true)]
		public double RangeXHigh
		{
			get
			{
				double result = 0;
				result = GetRangeHighX();
				return result;
			}
			set
			{
				SetRangeHighX(value);
			}
		}
		
		[Browsable(true)]
		public double RangeYLow
		{
			get
			{
				double result = 0;
				result = GetRangeLowY();
				return result;
			}
			set
			{
				SetRangeLowY(value);
			}
		}

		[Browsable(true)]
		public double RangeYHigh
		{
			get
			{
				double result = 0;
				result = GetRangeHighY();
				return result;
			}
			set
			{
				SetRangeHighY(value);
			}
		}

		[Browsable(true)]
		public new TMouseActMode MouseAction
		{
			get
			{
				TMouseActMode result = default(TMouseActMode);
				result = base.MouseAction;
				return result;
			}
			set
			{
				base.MouseAction = value;
			}
		}

		[Browsable(true)]
		public new bool MouseCursorFixed
		{
			get
			{
				bool result = false;
				result = base.MouseCursorFixed;
				return result;
			}
			set
			{
				base.MouseCursorFixed = value;
			}
		}

		[DefaultValue(0)]
		[Browsable(true)]
		public new int ShadowWidth
		{
			get
			{
				int result = 0;
				result = base.ShadowWidth;
				return result;
			}
			set
			{
				base.ShadowWidth = value;
			}
		}

		[Browsable(true)]
		public new TShadowStyle ShadowStyle
		{
			get
			{
				TShadowStyle result = default(TShadowStyle);
				result = base.ShadowStyle;
				return result;
			}
			set
			{
				base.ShadowStyle = value;
			}
		}

		[Browsable(true)]
		public new TColor ShadowColor
		{
			get
			{
				TColor result = default(TColor);
				result = base.ShadowColor;
				return result;
			}
			set
			{
				base.ShadowColor = value;
			}
		}

		[Browsable(true)]
		public new TColor ShadowBakColor
		{
			get
			{
				TColor result = default(TColor);
				result = base.ShadowBakColor;
				return result;
			}
			set
			{
				base.ShadowBakColor = value;
			}
		}

		[Browsable(true)]
		public new TFontStyles TextFontStyle
		{
			get
			{
				TFontStyles result= default(TFontStyles);
				result = base.TextFontStyle;
				return result;
			}
			set
			{
				base.TextFontStyle = value;
			}
		}
		
		[Browsable(true)]
		public new TTextBkg TextBkStyle
		{
			get
			{
				TTextBkg result = default(TTextBkg);
				result = base.TextBkStyle;
				return result;
			}
			set
			{
				base.TextBkStyle = value;
			}
		}
		
		[Browsable(true)]
		public new TColor TextBkColor
		{
			get
			{
				TColor result = default(TColor);
				result = base.TextBkColor;
				return result;
			}
			set
			{
				base.TextBkColor = value;
			}
		}
		
		[Browsable(true)]
		public new TAlignment TextAlignment
		{
			get
			{
				TAlignment result = default(TAlignment);
				result = base.TextAlignment;
				return result;
			}
			set
			{
				base.TextAlignment = value;
			}
		}

		[Browsable(true)]
		public new bool TransparentItems
		{
			get
			{
				bool result = false;
				result = base.TransparentItems;
				return result;
			}
			set
			{
				base.TransparentItems = value;
			}
		}
		
		/* events */
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnClick()
		{
			// For each event, the get_, set_ and stored_ methods and the event accessors forward
			// to the base; Synchronized locks this instance for the duration of each call.
			TNotifyEvent result = default(TNotifyEvent);
			result = base.OnClick;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnClick(TNotifyEvent Value)
		{
			base.OnClick = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
			bool result = false;
			result = base.stored_OnClick();
			return result;
		}
		/// <summary>
		/// add and remove pass handlers to the base OnClick, the same member the get_OnClick getter
		/// reads.
		/// </summary>
		public new event TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnClick += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnClick -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnDblClick()
		{
			TNotifyEvent result = default(TNotifyEvent);
			result = base.OnDblClick;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDblClick(TNotifyEvent Value)
		{
			base.OnDblClick = Value;
		}
		public new event TNotifyEvent OnDblClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDblClick += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDblClick -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseMoveEvent get_OnMouseMove()
		{
			TMouseMoveEvent result = default(TMouseMoveEvent);
			result = base.OnMouseMove;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseMove(TMouseMoveEvent Value)
		{
			base.OnMouseMove = Value;
		}
		public new event TMouseMoveEvent OnMouseMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseMove += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseMove -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseEvent get_OnMouseDown()
		{
			TMouseEvent result = default(TMouseEvent);
			result = base.OnMouseDown;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseDown(TMouseEvent Value)
		{
			base.OnMouseDown = Value;
		}
		public new event TMouseEvent OnMouseDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseDown += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseDown -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseEvent get_OnMouseUp()
		{
			TMouseEvent result = default(TMouseEvent);
			result = base.OnMouseUp;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseUp(TMouseEvent Value)
		{
			base.OnMouseUp = Value;
		}
		public new event TMouseEvent OnMouseUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseUp += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseUp -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseMoveInChartEvent get_OnMouseMoveInChart()
		{
			TMouseMoveInChartEvent result = default(TMouseMoveInChartEvent);
			// This and the following chart-specific events use base get_ and set_ methods rather
			// than a base property.
			result = base.get_OnMouseMoveInChart();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseMoveInChart(TMouseMoveInChartEvent Value)
		{
			base.set_OnMouseMoveInChart(Value);
		}
		public new event TMouseMoveInChartEvent OnMouseMoveInChart
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseMoveInChart += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseMoveInChart -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TKeyEvent get_OnKeyDown()
		{
			TKeyEvent result = default(TKeyEvent);
			result = base.OnKeyDown;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnKeyDown(TKeyEvent Value)
		{
			base.OnKeyDown = Value;
		}
		public new event TKeyEvent OnKeyDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnKeyDown += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnKeyDown -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TKeyEvent get_OnKeyUp()
		{
			TKeyEvent result = default(TKeyEvent);
			result = base.OnKeyUp;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnKeyUp(TKeyEvent Value)
		{
			base.OnKeyUp = Value;
		}
		public new event TKeyEvent OnKeyUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnKeyUp += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnKeyUp -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TKeyPressEvent get_OnKeyPress()
		{
			TKeyPressEvent result = default(TKeyPressEvent);
			result = base.OnKeyPress;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnKeyPress(TKeyPressEvent Value)
		{
			base.OnKeyPress = Value;
		}
		public new event TKeyPressEvent OnKeyPress
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnKeyPress += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnKeyPress -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnMouseEnter()
		{
			TNotifyEvent result = default(TNotifyEvent);
			result = base.get_OnMouseEnter();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseEnter(TNotifyEvent Value)
		{
			base.set_OnMouseEnter(Value);
		}
		public new event TNotifyEvent OnMouseEnter
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseEnter += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseEnter -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnMouseLeave()
		{
			TNotifyEvent result = default(TNotifyEvent);
			result = base.get_OnMouseLeave();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseLeave(TNotifyEvent Value)
		{
			base.set_OnMouseLeave(Value);
		}
		public new event TNotifyEvent OnMouseLeave
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnMouseLeave += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnMouseLeave -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseWheelEvent get_OnMouseWheel()
		{
			TMouseWheelEvent result = default(TMouseWheelEvent);
			// The three wheel getters cast the base value to the declared delegate type before
			// returning it.
			result = (TMouseWheelEvent)base.OnMouseWheel;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseWheel(TMouseWheelEvent Value)
		{
			base.OnMouseWheel = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseWheelUpDownEvent get_OnMouseWheelUp()
		{
			TMouseWheelUpDownEvent result = default(TMouseWheelUpDownEvent);
			result = (TMouseWheelUpDownEvent)base.OnMouseWheelUp;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value)
		{
			base.OnMouseWheelUp = Value;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TMouseWheelUpDownEvent get_OnMouseWheelDown()
		{
			TMouseWheelUpDownEvent result = default(TMouseWheelUpDownEvent);
			result = (TMouseWheelUpDownEvent)base.OnMouseWheelDown;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value)
		{
			base.OnMouseWheelDown = Value;
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TZoomPanEvent get_OnZoomPan()
		{
			TZoomPanEvent result = default(TZoomPanEvent);
			result = base.get_OnZoomPan();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnZoomPan(TZoomPanEvent Value)
		{
			base.set_OnZoomPan(Value);
		}
		public new event TZoomPanEvent OnZoomPan
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnZoomPan += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnZoomPan -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TRenderEvent get_OnDataRendered()
		{
			TRenderEvent result = default(TRenderEvent);
			result = base.get_OnDataRendered();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnDataRendered(TRenderEvent Value)
		{
			base.set_OnDataRendered(Value);
		}
		public new event TRenderEvent OnDataRendered
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnDataRendered += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnDataRendered -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TCrossHairMoveEvent get_OnCrossHairMove()
		{
			TCrossHairMoveEvent result = default(TCrossHairMoveEvent);
			result = base.get_OnCrossHairMove();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnCrossHairMove(TCrossHairMoveEvent Value)
		{
			base.set_OnCrossHairMove(Value);
		}
		public new event TCrossHairMoveEvent OnCrossHairMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnCrossHairMove += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnCrossHairMove -= value;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TTextLabelMoveEvent get_OnTextLabelMove()
		{
			TTextLabelMoveEvent result = default(TTextLabelMoveEvent);
			result = base.get_OnTextLabelMove();
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnTextLabelMove(TTextLabelMoveEvent Value)
		{
			base.set_OnTextLabelMove(Value);
		}
		public new event TTextLabelMoveEvent OnTextLabelMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnTextLabelMove += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnTextLabelMove -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TCanResizeEvent get_OnCanResize()
		{
			TCanResizeEvent result = default(TCanResizeEvent);
			result = base.OnCanResize;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnCanResize(TCanResizeEvent Value)
		{
			base.OnCanResize = Value;
		}
		public new event TCanResizeEvent OnCanResize
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnCanResize += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnCanResize -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnResize()
		{
			TNotifyEvent result = default(TNotifyEvent);
			// Returns whatever handler the base holds, whether it was set through set_OnResize or
			// added through the OnResize event.
			result = base.OnResize;
			return result;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnResize(TNotifyEvent Value)
		{
			base.OnResize = Value;
		}
		public new event TNotifyEvent OnResize
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnResize += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnResize -= value;
			}
		}
	} // TSmithChart
} // EvsaDex
