/*
 * Draws an analog dial meter as a graphic control: a needle over an arc-shaped scale between a
 * minimum and maximum value, with optional logarithmic spacing, colored threshold bands, two limit
 * lamps, rim covers, an anchor disc or image, and a frame. Property setters clamp their input,
 * store it in the F fields and call Paint. Paint renders everything into an off-screen bitmap and
 * copies it to the control canvas in one step. CalcMeterLayoutParams derives radius, center and
 * sweep from size, rims and layout; SetBounds and the rim and layout setters rerun it before Paint
 * reads those fields. The value and threshold setters set the overflow and underflow flags that
 * color the lamps and raise the range events, and mouse moves are mapped back to a value through
 * ConvertPixelToValue.
 */
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;

namespace ValroLia
{
	[Borland.Delphi.TUnitNameAttribute("ValroLia")]
	public partial class TMeter : TGraphicControl
	{
		/// <summary>
		/// When true, Paint covers the needle hub with either a drawn disc or the AnchorImage
		/// bitmap pair; when false it draws only the bevel lines inside the rims.
		/// </summary>
		internal bool FAnchorCovrd;

		/// <summary>
		/// Background image loaded from FBakGndFName. It starts as a 10 by 10 placeholder, and
		/// Paint uses it only while that name is non-empty.
		/// </summary>
		internal Borland.Vcl.TBitmap AuxBGBmp = null;

		/// <summary>
		/// Anchor cover image loaded from FACoverFName and drawn centered on the meter center.
		/// </summary>
		internal Borland.Vcl.TBitmap AuxACBmp = null;

		/// <summary>
		/// Second copy of the anchor file, inverted byte by byte after loading and drawn before
		/// AuxACBmp as its mask.
		/// </summary>
		internal Borland.Vcl.TBitmap AuxACMaskBmp = null;

		internal string FBakGndFName = null;

		/// <summary>
		/// Chooses stretch, center or tile placement of AuxBGBmp in Paint.
		/// </summary>
		internal BelsaRel.TBkgFill FBGFillMode;

		internal string FACoverFName = null;

		internal bool FLogarithmic = false;

		internal bool FScaleVis = false;

		/// <summary>
		/// Radius in pixels of the drawn anchor disc; 24 by default.
		/// </summary>
		internal int FSizeAnchor = 0;

		/// <summary>
		/// Enables the high limit lamp drawn near the upper right corner.
		/// </summary>
		internal bool FLimWatHighOn = false;

		/// <summary>
		/// Enables the low limit lamp drawn near the upper left corner.
		/// </summary>
		internal bool FLimWatLowOn = false;

		internal Borland.Vcl.TColor FLimWatActCol = (Borland.Vcl.TColor)(0);

		internal Borland.Vcl.TColor FLimWatPsvCol = (Borland.Vcl.TColor)(0);

		/// <summary>
		/// Overflow flag, set by the value and high threshold setters when the value reaches
		/// FHighThreshold; Paint reads it to give the high lamp its active color.
		/// </summary>
		internal bool FOFL = false;

		/// <summary>
		/// Underflow flag, set when the value is at or below FLowThreshold; Paint reads it for the
		/// low lamp.
		/// </summary>
		internal bool FUFL = false;

		internal Borland.Vcl.TColor FColorScale = (Borland.Vcl.TColor)(0);

		internal string FCaption = null;

		internal BelsaRel.TFrameStyle FFrameStyle;

		/// <summary>
		/// Decimal places for scale labels, kept in 0..4 by SetDecPlaces and passed through CalcM.
		/// </summary>
		internal int FDecPlaces = 0;

		/// <summary>
		/// Tick count handed to CalcScalePars, kept in 2..21 by SetNrTicks.
		/// </summary>
		internal int FNrTicks = 0;

		/// <summary>
		/// Bottom, side and top rim widths in pixels. Paint covers these margins with FColorCover,
		/// and CalcMeterLayoutParams keeps the dial inside them.
		/// </summary>
		internal int FBRim = 0;

		internal int FSRim = 0;

		internal int FTRim = 0;

		internal bool FShortTicks = false;

		internal bool FScaleLine = false;

		internal Borland.Vcl.TColor FColorBakG = (Borland.Vcl.TColor)(0);

		internal Borland.Vcl.TColor FColorCover = (Borland.Vcl.TColor)(0);

		internal Borland.Vcl.TColor FColBlackLine = (Borland.Vcl.TColor)(0);

		/// <summary>
		/// Bevel colors for the frame, switched together by SetColorScheme.
		/// </summary>
		internal Borland.Vcl.TColor FColGrayLine = (Borland.Vcl.TColor)(0);

		internal Borland.Vcl.TColor FColWhiteLine = (Borland.Vcl.TColor)(0);

		internal BelsaRel.TColorScheme FColorScheme;

		internal Borland.Vcl.TColor FColorBakGLow = (Borland.Vcl.TColor)(0);

		internal Borland.Vcl.TColor FColorBakGNorm = (Borland.Vcl.TColor)(0);

		internal Borland.Vcl.TColor FColorBakGHigh = (Borland.Vcl.TColor)(0);

		internal Borland.Vcl.TFont FFontCaption = null;

		/// <summary>
		/// Width of the colored scale band as a percentage of the radius, 0..100.
		/// </summary>
		internal double FScaleBakWidth = (double)(0);

		internal bool FScaleBkVis = false;

		/// <summary>
		/// The two thresholds are kept inside the min to max range by their setters, and each
		/// setter moves the other so that low stays at or below high.
		/// </summary>
		internal double FLowThreshold = (double)(0);

		internal double FHighThreshold = (double)(0);

		internal TMeterLayout FMeterLayout;

		/// <summary>
		/// Sweep of the scale in degrees: 90, 120 or 300, from CalcMeterLayoutParams.
		/// </summary>
		internal int FMeterAngle = 0;

		/// <summary>
		/// Geometry derived by CalcMeterLayoutParams and read by Paint, the coordinate conversions
		/// and the Origin and ScaleRadius properties.
		/// </summary>
		internal double FMeterRadius = (double)(0);

		internal int FMeterCenterX = 0;

		internal int FMeterCenterY = 0;

		internal double FValue = (double)(0);

		/// <summary>
		/// Second value, clamped to the same range as FValue by SetValue2.
		/// </summary>
		internal double FValue2 = (double)(0);

		internal double FMinValue = (double)(0);

		internal double FMaxValue = (double)(0);

		/// <summary>
		/// Each event field holds at most one handler; the event add accessors below replace it
		/// rather than combine.
		/// </summary>
		internal ValroLia.TMouseMoveInMeterEvent FOnMMvInMeter = null;

		internal Borland.Vcl.TNotifyEvent FOnOverFlow = null;

		internal Borland.Vcl.TNotifyEvent FOnUnderFlow = null;

		internal Borland.Vcl.TNotifyEvent FOnNormalRange = null;

		internal ValroLia.TmtBeforeDrawScaleLabelEvent FOnBefDrawSclLab = null;

		internal ValroLia.TMeterRenderedEvent FOnMeterRendered = null;

		internal ValroLia.TBeforeDrawNeedleEvent FOnBefDrawNeedle = null;

		/// <summary>
		/// Repaints only when the flag actually changes.
		/// </summary>
		internal void SetAnchorCovrd(bool Value)
		{
			if (Value != FAnchorCovrd)
			{
				FAnchorCovrd = Value;
				Paint();
			}
		}

		/// <summary>
		/// Loads both anchor bitmaps from the same file if it exists. A failed load clears the name
		/// but execution continues, so the mask is still processed. A missing file clears the name
		/// and leaves both bitmaps as they were; Paint then draws the plain anchor instead.
		/// </summary>
		internal void SetACoverFname(string Value)
		{
			if (Borland.Vcl.Units.SysUtils.FileExists(Value))
			{
				FACoverFName = Value;
				try
				{
					AuxACBmp.LoadFromFile(FACoverFName);
				}
				catch (Exception)
				{
					FACoverFName = "";
				}
				try
				{
					AuxACMaskBmp.LoadFromFile(FACoverFName);
				}
				catch (Exception)
				{
					FACoverFName = "";
				}
				// Inverts the mask byte by byte on each scan line of 4 bytes a pixel: zero becomes
				// 255 and anything else becomes 0. This runs on the mask bitmap even when loading
				// failed.
				AuxACMaskBmp.PixelFormat = Borland.Vcl.TPixelFormat.pf32bit;
				// i runs 0..Height - 1 and j runs 0..4 * Width - 1, because pf32bit gives 4 bytes
				// per pixel: a 10 pixel row covers bytes 0..39. The post-increment test lets the
				// body also run for the stop value.
				int i = 0;
				int stop = AuxACMaskBmp.Height - 1;
				if (stop >= i)
				{
					do
					{
						System.IntPtr P = AuxACMaskBmp.get_ScanLine(i);
						int j = 0;
						int stop2 = 4 * AuxACMaskBmp.Width - 1;
						if (stop2 >= j)
						{
							do
							{
								if (System.Runtime.InteropServices.Marshal.ReadByte(P, j) == 0)
								{
									System.Runtime.InteropServices.Marshal.WriteByte(P, j, ((byte)(255)));
								}
								else
								{
									System.Runtime.InteropServices.Marshal.WriteByte(P, j, ((byte)(0)));
								}
							}
							while (j++ != stop2);
						}
					}
					while (i++ != stop);
				}
			}
			else
			{
				FACoverFName = "";
			}
			Paint();
		}

		/// <summary>
		/// A missing file clears the name, and Paint falls back to the solid FColorBakG fill.
		/// Unlike the anchor setter, this load is not wrapped in a try block.
		/// </summary>
		internal void SetBakGndFname(string Value)
		{
			if (Borland.Vcl.Units.SysUtils.FileExists(Value))
			{
				FBakGndFName = Value;
				AuxBGBmp.LoadFromFile(FBakGndFName);
			}
			else
			{
				FBakGndFName = "";
			}
			Paint();
		}

		internal void SetBGFillMode(BelsaRel.TBkgFill Value)
		{
			FBGFillMode = Value;
			Paint();
		}

		internal void SetSizeAnchor(int Value)
		{
			if (Value != FSizeAnchor)
			{
				FSizeAnchor = Value;
				Paint();
			}
		}

		internal void SetColorScale(Borland.Vcl.TColor Value)
		{
			if (Value != FColorScale)
			{
				FColorScale = Value;
				Paint();
			}
		}

		internal void SetColorBakG(Borland.Vcl.TColor Value)
		{
			if (Value != FColorBakG)
			{
				FColorBakG = Value;
				Paint();
			}
		}

		internal void SetColorCover(Borland.Vcl.TColor Value)
		{
			if (Value != FColorCover)
			{
				FColorCover = Value;
				Paint();
			}
		}

		/// <summary>
		/// csBWG uses plain gray and white bevel lines; every other scheme uses the two fixed color
		/// constants below.
		/// </summary>
		internal void SetColorScheme(BelsaRel.TColorScheme Value)
		{
			if (Value != FColorScheme)
			{
				FColorScheme = Value;
				if (FColorScheme == BelsaRel.TColorScheme.csBWG)
				{
					FColGrayLine = TColor.clGray;
					FColWhiteLine = TColor.clWhite;
				}
				else
				{
					FColGrayLine = (Borland.Vcl.TColor)(- 16777200);
					FColWhiteLine = (Borland.Vcl.TColor)(- 16777196);
				}
				Paint();
			}
		}

		internal void SetColorBakgLow(Borland.Vcl.TColor Value)
		{
			if (Value != FColorBakGLow)
			{
				FColorBakGLow = Value;
				Paint();
			}
		}

		internal void SetColorBakgNorm(Borland.Vcl.TColor Value)
		{
			if (Value != FColorBakGNorm)
			{
				FColorBakGNorm = Value;
				Paint();
			}
		}

		internal void SetColorBakgHigh(Borland.Vcl.TColor Value)
		{
			if (Value != FColorBakGHigh)
			{
				FColorBakGHigh = Value;
				Paint();
			}
		}

		internal void SetFrameStyle(BelsaRel.TFrameStyle value)
		{
			if (value != FFrameStyle)
			{
				FFrameStyle = value;
				Paint();
			}
		}

		/// <summary>
		/// The comparison happens before clamping, so setting 7 while the value is 4 clamps back to
		/// 4 and still repaints.
		/// </summary>
		internal void SetDecPlaces(int Value)
		{
			if (Value != FDecPlaces)
			{
				if (Value < 0)
				{
					Value = 0;
				}
				if (Value > 4)
				{
					Value = 4;
				}
				FDecPlaces = Value;
				Paint();
			}
		}

		/// <summary>
		/// Clamped to 2..21 before it is stored, so out-of-range requests end up at the nearest
		/// bound.
		/// </summary>
		internal void SetNrTicks(int Value)
		{
			if (Value != FNrTicks)
			{
				if (Value < 2)
				{
					Value = 2;
				}
				if (Value > 21)
				{
					Value = 21;
				}
				FNrTicks = Value;
				Paint();
			}
		}

		/// <summary>
		/// The rims change the available area, so the layout is recomputed before the repaint reads
		/// radius and center.
		/// </summary>
		internal void SetBRim(int Value)
		{
			if (Value != FBRim)
			{
				FBRim = Value;
				CalcMeterLayoutParams();
				Paint();
			}
		}

		internal void SetTRim(int Value)
		{
			if (Value != FTRim)
			{
				FTRim = Value;
				CalcMeterLayoutParams();
				Paint();
			}
		}

		internal void SetSRim(int Value)
		{
			if (Value != FSRim)
			{
				FSRim = Value;
				CalcMeterLayoutParams();
				Paint();
			}
		}

		/// <summary>
		/// While the component is loading, the raw value is stored with no clamping or events,
		/// because the range may not have been streamed yet; Loaded clamps it afterwards.
		/// </summary>
		internal void SetValue(double Value)
		{
			if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0)
			{
				FValue = Value;
			}
			else
			{
				if (Value != FValue)
				{
					// Clamping example with the default range 0..1: setting 3 stores 1 and setting
					// -2 stores 0.
					if (Value > FMaxValue)
					{
						FValue = FMaxValue;
					}
					else
					{
						if (Value < FMinValue)
						{
							FValue = FMinValue;
						}
						else
						{
							FValue = Value;
						}
					}
					// Both flags are cleared and then rebuilt from the new value. Range events
					// fire only while the primary needle is visible. Equality counts as out of
					// range: with thresholds 0 and 1, the value 1 sets FOFL and raises OnOverFlow,
					// 0 sets FUFL and raises OnUnderFlow, and 0.5 raises OnNormalRange. The events
					// fire on every change, not only when the state moves from one range to
					// another.
					FOFL = false;
					FUFL = false;
					if (FNeedleLayout.Visible)
					{
						if (FValue >= FHighThreshold)
						{
							FOFL = true;
							DoOverFlowEvent();
						}
						else
						{
							if (FValue <= FLowThreshold)
							{
								FUFL = true;
								DoUnderFlowEvent();
							}
							else
							{
								DoNormalRangeEvent();
							}
						}
					}
					Paint();
				}
			}
		}

		/// <summary>
		/// Follows the same loading, clamping and classification rules as SetValue, but tests the
		/// secondary needle's visibility. It shares FOFL and FUFL with SetValue, so whichever
		/// setter ran last decides the lamps. Here the repaint happens only inside the visibility
		/// test.
		/// </summary>
		internal void SetValue2(double Value)
		{
			if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0)
			{
				FValue2 = Value;
			}
			else
			{
				if (Value != FValue2)
				{
					if (Value > FMaxValue)
					{
						FValue2 = FMaxValue;
					}
					else
					{
						if (Value < FMinValue)
						{
							FValue2 = FMinValue;
						}
						else
						{
							FValue2 = Value;
						}
					}
					FOFL = false;
					FUFL = false;
					if (FNeedle2Layout.Visible)
					{
						if (FValue2 >= FHighThreshold)
						{
							FOFL = true;
							DoOverFlowEvent();
						}
						else
						{
							if (FValue2 <= FLowThreshold)
							{
								FUFL = true;
								DoUnderFlowEvent();
							}
							else
							{
								DoNormalRangeEvent();
							}
						}
						Paint();
					}
				}
			}
		}

		internal void SetFontCaption(Borland.Vcl.TFont Value)
		{
			// TFont.Assign copies the given font's settings into the owned FFontCaption, so the
			// caller keeps its own font object.
			FFontCaption.Assign(Value);
			Paint();
		}

		/// <summary>
		/// Only mlCirc120 and mlCirc300 are accepted. Any other layout raises ESDLError with the
		/// text from GetLightEdMsg and leaves the field unchanged. An accepted change recomputes
		/// the layout before repainting.
		/// </summary>
		internal void SetMeterLayout(ValroLia.TMeterLayout Value)
		{
			if (Value != FMeterLayout)
			{
				switch (Value)
				{
					case ValroLia.TMeterLayout.mlCirc120:
					case ValroLia.TMeterLayout.mlCirc300:
						break;
					default:
						throw new BelsaRel.ESDLError(ValroLia.Units.ValroLia.GetLightEdMsg("TMeter.MeterLayout"));
				}
				FMeterLayout = Value;
				CalcMeterLayoutParams();
				Paint();
			}
		}

		/// <summary>
		/// In log mode, values below SMALLPOSNUM are ignored silently, since Ln needs positive
		/// bounds. While loading, the value is stored raw.
		/// </summary>
		internal void SetMinValue(double Value)
		{
			if (FLogarithmic && Value < ValroLia.Units.ValroLia.SMALLPOSNUM)
			{
			}
			else
			{
				if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0)
				{
					FMinValue = Value;
				}
				else
				{
					// Raising the minimum drags dependent values up. Example, starting from the
					// range 0..1: setting the minimum to 5 makes the maximum 6, and moves the
					// value, the second value and both thresholds up to 5. No range events are
					// raised here.
					if (Value != FMinValue)
					{
						FMinValue = Value;
						if (FMaxValue <= FMinValue)
						{
							FMaxValue = FMinValue + 1.0;
						}
						if (FValue < FMinValue)
						{
							FValue = FMinValue;
						}
						if (FValue2 < FMinValue)
						{
							FValue2 = FMinValue;
						}
						if (FLowThreshold < FMinValue)
						{
							FLowThreshold = FMinValue;
						}
						if (FHighThreshold < FMinValue)
						{
							FHighThreshold = FMinValue;
						}
						Paint();
					}
				}
			}
		}

		/// <summary>
		/// Mirror of SetMinValue. If the minimum is no longer below the new maximum it becomes
		/// maximum - 1. In log mode a non-positive result is replaced by a tenth of the maximum: a
		/// maximum of 0.5 over a minimum of 2 gives -0.5, then 0.05. The values and thresholds are
		/// then clamped down.
		/// </summary>
		internal void SetMaxValue(double Value)
		{
			if (FLogarithmic && Value < ValroLia.Units.ValroLia.SMALLPOSNUM)
			{
			}
			else
			{
				if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0)
				{
					FMaxValue = Value;
				}
				else
				{
					if (Value != FMaxValue)
					{
						FMaxValue = Value;
						if (FMinValue >= FMaxValue)
						{
							FMinValue = FMaxValue - 1.0;
							if (FLogarithmic && FMinValue <= 0.0)
							{
								FMinValue = FMaxValue / 10;
							}
						}
						if (FValue > FMaxValue)
						{
							FValue = FMaxValue;
						}
						if (FValue2 > FMaxValue)
						{
							FValue2 = FMaxValue;
						}
						if (FLowThreshold > FMaxValue)
						{
							FLowThreshold = FMaxValue;
						}
						if (FHighThreshold > FMaxValue)
						{
							FHighThreshold = FMaxValue;
						}
						Paint();
					}
				}
			}
		}

		/// <summary>
		/// Ignored in log mode below SMALLPOSNUM and stored raw while loading. Otherwise the
		/// threshold is clamped into the range and pushes FHighThreshold up if it passed it. Only
		/// FUFL is recomputed: with the value at 0.3, setting the low threshold to 0.4 sets FUFL
		/// and raises OnUnderFlow, whatever the needle visibility.
		/// </summary>
		internal void SetLowThreshold(double Value)
		{
			if (FLogarithmic && Value < ValroLia.Units.ValroLia.SMALLPOSNUM)
			{
			}
			else
			{
				if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0)
				{
					FLowThreshold = Value;
				}
				else
				{
					if (Value != FLowThreshold)
					{
						FLowThreshold = Value;
						if (FLowThreshold < FMinValue)
						{
							FLowThreshold = FMinValue;
						}
						if (FLowThreshold > FMaxValue)
						{
							FLowThreshold = FMaxValue;
						}
						if (FLowThreshold > FHighThreshold)
						{
							FHighThreshold = FLowThreshold;
						}
						FUFL = false;
						if (FValue <= FLowThreshold)
						{
							FUFL = true;
							DoUnderFlowEvent();
						}
						Paint();
					}
				}
			}
		}

		/// <summary>
		/// Symmetric to SetLowThreshold. The threshold is clamped into the range and pulls
		/// FLowThreshold down if it fell below it. Only FOFL is recomputed, and OnOverFlow is
		/// raised when the value is at or above the new threshold.
		/// </summary>
		internal void SetHighThreshold(double Value)
		{
			if (FLogarithmic && Value < ValroLia.Units.ValroLia.SMALLPOSNUM)
			{
			}
			else
			{
				if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0)
				{
					FHighThreshold = Value;
				}
				else
				{
					if (Value != FHighThreshold)
					{
						FHighThreshold = Value;
						if (FHighThreshold < FMinValue)
						{
							FHighThreshold = FMinValue;
						}
						if (FHighThreshold > FMaxValue)
						{
							FHighThreshold = FMaxValue;
						}
						if (FHighThreshold < FLowThreshold)
						{
							FLowThreshold = FHighThreshold;
						}
						FOFL = false;
						if (FValue >= FHighThreshold)
						{
							FOFL = true;
							DoOverFlowEvent();
						}
						Paint();
					}
				}
			}
		}

		internal void SetLimWatHighOn(bool Value)
		{
			if (Value != FLimWatHighOn)
			{
				FLimWatHighOn = Value;
				Paint();
			}
		}

		internal void SetLimWatLowOn(bool Value)
		{
			if (Value != FLimWatLowOn)
			{
				FLimWatLowOn = Value;
				Paint();
			}
		}

		internal void SetLimWatActCol(Borland.Vcl.TColor Value)
		{
			if (Value != FLimWatActCol)
			{
				FLimWatActCol = Value;
				Paint();
			}
		}

		internal void SetLimWatPsvCol(Borland.Vcl.TColor Value)
		{
			if (Value != FLimWatPsvCol)
			{
				FLimWatPsvCol = Value;
				Paint();
			}
		}

		/// <summary>
		/// Log mode is accepted only when both bounds exceed SMALLPOSNUM; otherwise the flag is
		/// forced false. While loading it is stored as given, before the bounds may be known.
		/// </summary>
		internal void SetLogarithmic(bool value)
		{
			if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) != 0)
			{
				FLogarithmic = value;
			}
			else
			{
				if (value != FLogarithmic)
				{
					if (FMinValue > ValroLia.Units.ValroLia.SMALLPOSNUM && FMaxValue > ValroLia.Units.ValroLia.SMALLPOSNUM)
					{
						FLogarithmic = value;
					}
					else
					{
						FLogarithmic = false;
					}
					Paint();
				}
			}
		}

		/// <summary>
		/// Passes the layout to Assign on the held object instead of replacing the reference, so
		/// the OnChange hook attached in the constructor stays on the object Paint reads.
		/// </summary>
		internal void SetNeedleLayout(ValroLia.TNeedleLayout x)
		{
			FNeedleLayout.Assign(x);
			Paint();
		}

		internal void SetNeedle2Layout(ValroLia.TNeedleLayout x)
		{
			FNeedle2Layout.Assign(x);
			Paint();
		}

		internal void SetShortTicks(bool Value)
		{
			if (Value != FShortTicks)
			{
				FShortTicks = Value;
				Paint();
			}
		}

		internal void SetScaleLine(bool Value)
		{
			if (Value != FScaleLine)
			{
				FScaleLine = Value;
				Paint();
			}
		}

		/// <summary>
		/// Clamped to a percentage of the radius; Paint uses it only while FScaleBkVis is set.
		/// </summary>
		internal void SetScaleBkWidth(double Value)
		{
			if (Value < 0.0)
			{
				Value = 0.0;
			}
			if (Value > 100.0)
			{
				Value = 100.0;
			}
			FScaleBakWidth = Value;
			Paint();
		}

		internal void SetScaleBkVis(bool Value)
		{
			FScaleBkVis = Value;
			Paint();
		}

		internal void SetScaleVis(bool Value)
		{
			FScaleVis = Value;
			Paint();
		}

		internal void SetUnitLabel(string astr)
		{
			FCaption = astr;
			Paint();
		}

		/// <summary>
		/// Returns the label decimal count. Any value other than -2 is passed through. With -2 the
		/// count comes from the span a = |hi - lo|: -1 when a is at least 1e6 or at most 1e-4, 0
		/// from 100 up, and otherwise 2 - round(ln(a) / 2.5). Examples: span 1 gives 2 - 0 = 2,
		/// span 10 gives 2 - round(0.92) = 1, and span 50 gives 2 - round(1.56) = 0.
		/// </summary>
		internal int CalcM(int DecPlaces, double lo, double hi)
		{
			double a = 0;
			int result = 0;
			a = System.Math.Abs(hi - lo);
			if (DecPlaces == -2)
			{
				if (a >= 1000000.0 || a <= 0.0001)
				{
					result = -1;
				}
				else
				{
					if (a >= 100.0)
					{
						result = 0;
					}
					else
					{
						result = (int)(2 - (System.Math.Round(Borland.Delphi.Units.System.Ln(System.Math.Abs(hi - lo)) / 2.5)));
					}
				}
			}
			else
			{
				result = DecPlaces;
			}
			return result;
		}

		// Message handling methods
		[Borland.Delphi.MessageMethodAttribute(Borland.Vcl.Units.Messages.WM_MOUSEMOVE)]
		public virtual void WMMouseMoveInMeter(ref TWMMouse Message)
		{
			// The base handler is called first so the ordinary OnMouseMove still fires.
			base.WMMouseMove(ref Message);
			// inRange is false when the pointer lies outside the scale's angular sector;
			// meterValue is then 0.
			bool inRange = false;
			double meterValue = 0;
			inRange = ConvertPixelToValue(Message.XPos, Message.YPos, ref meterValue);
			MouseMoveInMeter(inRange, Borland.Vcl.Units.Forms.KeysToShiftState((ushort)(Message.Keys)), meterValue);
		}

		// Protected declarations
		protected internal override void Paint()
		{
			TRect r1 = default(TRect);
			double AngleN = 0;
			double AngleLimH = 0;
			double AngleLimL = 0;
			double AngleLowLim = 0;
			double n = 0;
			double step = 0;
			double a2 = 0;
			ushort I = (ushort)(0);
			double PBarW = 0;
			double psca = 0;
			double b0 = 0;
			double Ev0 = 0;
			int xf = 0;
			int yf = 0;
			int dp = 0;
			int i1 = 0;
			double MPaux = 0;
			double i2 = 0;
			int j2 = 0;
			double Rx = 0;
			double xl = 0;
			double pl1 = 0;
			Borland.Vcl.TBitmap TheD = null;
			int i = 0;
			int stop = 0;
			double AngleD = 0;
			int j = 0;
			int stop2 = 0;
			double Qp = 0;
			double Qf = 0;
			TPoint[] chp = new TPoint[7];
			int r = 0;
			bool Handled = false;
			// AngleN is the needle angle in degrees, counterclockwise from the positive x axis
			// with y pointing up. The minimum maps to 90 + A/2 and the maximum to 90 - A/2. With A
			// = 90, range 0..1 and value 0.25 it is 90 + 45 - 22.5 = 112.5, left of vertical. The
			// log formula is used only when the value and both bounds are positive.
			if (FLogarithmic && FValue > 0.0 && FMinValue > 0.0 && FMaxValue > 0.0)
			{
				AngleN = 90 + FMeterAngle / 2.0 - (Borland.Delphi.Units.System.Ln(FValue) - Borland.Delphi.Units.System.Ln(FMinValue)) / (Borland.Delphi.Units.System.Ln(FMaxValue) - Borland.Delphi.Units.System.Ln(FMinValue)) * FMeterAngle;
			}
			else
			{
				AngleN = 90 + FMeterAngle / 2.0 - (FValue - FMinValue) / (FMaxValue - FMinValue) * FMeterAngle;
			}
			double AngleLimHP = 0;
			// AngleLimHP is the minimum end of the arc in radians: 135 degrees, about 2.356, for A
			// = 90.
			AngleLimHP = (90 + FMeterAngle / 2.0) / 180 * 3.141592653589793;
			// AngleLimH is the angle of FLowThreshold and AngleLimL the angle of FHighThreshold,
			// both in radians. Larger values give smaller angles, so AngleLimL is at or below
			// AngleLimH while low <= high.
			if (FLogarithmic && FLowThreshold > 0.0 && FMinValue > 0.0 && FMaxValue > 0.0)
			{
				AngleLimH = (90 + FMeterAngle / 2.0 - (Borland.Delphi.Units.System.Ln(FLowThreshold) - Borland.Delphi.Units.System.Ln(FMinValue)) / (Borland.Delphi.Units.System.Ln(FMaxValue) - Borland.Delphi.Units.System.Ln(FMinValue)) * FMeterAngle) / 180 * 3.141592653589793;
			}
			else
			{
				AngleLimH = (90 + FMeterAngle / 2.0 - (FLowThreshold - FMinValue) / (FMaxValue - FMinValue) * FMeterAngle) / 180 * 3.141592653589793;
			}
			if (FLogarithmic && FHighThreshold > 0.0 && FMinValue > 0.0 && FMaxValue > 0.0)
			{
				AngleLimL = (90 + FMeterAngle / 2.0 - (Borland.Delphi.Units.System.Ln(FHighThreshold) - Borland.Delphi.Units.System.Ln(FMinValue)) / (Borland.Delphi.Units.System.Ln(FMaxValue) - Borland.Delphi.Units.System.Ln(FMinValue)) * FMeterAngle) / 180 * 3.141592653589793;
			}
			else
			{
				AngleLimL = (90 + FMeterAngle / 2.0 - (FHighThreshold - FMinValue) / (FMaxValue - FMinValue) * FMeterAngle) / 180 * 3.141592653589793;
			}
			// AngleLowLim is the maximum end of the arc: 45 degrees, about 0.785 rad, for A = 90.
			AngleLowLim = (90 - FMeterAngle / 2.0) / 180 * 3.141592653589793;
			// r is the rounded radius, used for the bounding box of the scale line.
			r = (int)System.Math.Round(FMeterRadius);
			// Nothing at all is drawn when the layout yields no positive radius, for example when
			// the control is too short for its rims and gaps.
			if (FMeterRadius > 0)
			{
				// Everything is drawn into TheD, which has the control's size, and copied to the
				// control canvas by one Draw at the end, so the screen shows only finished frames.
				TheD = new Borland.Vcl.TBitmap();
				TheD.Width = this.Width;
				TheD.Height = this.Height;
				// With no background file, the area is filled with FColorBakG. Pen and brush get
				// the same color so the rectangle has no visible border.
				if (string.IsNullOrEmpty(FBakGndFName))
				{
					TheD.Canvas.Font.Assign(Font);
					TheD.Canvas.Brush.Color = FColorBakG;
					TheD.Canvas.Pen.Color = FColorBakG;
					TheD.Canvas.Rectangle(0, 0, TheD.Width, TheD.Height);
				}
				else
				{
					switch (FBGFillMode)
					{
						case BelsaRel.TBkgFill.bkgfstretch:
							r1.Left = 0;
							r1.Top = 0;
							r1.Right = TheD.Width;
							r1.Bottom = TheD.Height;
							TheD.Canvas.StretchDraw(r1, AuxBGBmp);
							break;
						case BelsaRel.TBkgFill.bkgfcenter:
							// Centering example: a 100 px wide image in a 297 px control starts at
							// (297 - 100) / 2 = 98 by integer division. The Rectangle call first
							// fills the whole area with the canvas's current brush.
							r1.Left = (TheD.Width - AuxBGBmp.Width) / 2;
							r1.Top = (TheD.Height - AuxBGBmp.Height) / 2;
							r1.Right = r1.Left + AuxBGBmp.Width;
							r1.Bottom = r1.Top + AuxBGBmp.Height;
							TheD.Canvas.Rectangle(0, 0, TheD.Width, TheD.Height);
							TheD.Canvas.StretchDraw(r1, AuxBGBmp);
							break;
						case BelsaRel.TBkgFill.bkgftile:
							// Tile counts are a ceiling division done in integers before
							// conversion: width 297 and a 100 px tile give 1 + 296 / 100 = 3
							// tiles. They cover 300 px, and the last column is clipped.
							double tilesX = (1 + (TheD.Width - 1) / AuxBGBmp.Width);
							double tilesY = (1 + (TheD.Height - 1) / AuxBGBmp.Height);
							i = 1;
							// i runs over 1..tilesX and j over 1..tilesY. Each stop is raised by
							// one because the pre-increment test leaves the loop when the counter
							// reaches stop.
							stop = (int)(tilesX);
							if (stop >= i)
							{
								stop += 1;
								do
								{
									j = 1;
									stop2 = (int)(tilesY);
									if (stop2 >= j)
									{
										stop2 += 1;
										do
										{
											r1.Left = (i - 1) * AuxBGBmp.Width;
											r1.Top = (j - 1) * AuxBGBmp.Height;
											r1.Right = i * AuxBGBmp.Width;
											r1.Bottom = j * AuxBGBmp.Height;
											TheD.Canvas.StretchDraw(r1, AuxBGBmp);
										}
										while (++j != stop2);
									}
								}
								while (++i != stop);
							}
							break;
					}
				}
				// Builds the band from three pie slices of radius SR = radius + 4, colored low,
				// normal and high. A disc of radius SR1 in the background color then punches out
				// the center, leaving a ring ScaleBkWidth percent of the radius wide. With radius
				// 175 and width 20, SR is 179 and SR1 is round(80 * 175 / 100) = 140.
				if (FScaleBkVis)
				{
					int SR = (int)(System.Math.Round(FMeterRadius + 4));
					int SR1 = (int)(System.Math.Round((100 - FScaleBakWidth) * FMeterRadius / 100));
					TheD.Canvas.Brush.Color = FColorBakGLow;
					TheD.Canvas.Pen.Color = FColorBakGLow;
					// A slice is skipped when its two bounding angles coincide within 1e-6,
					// because GDI Pie draws a full ellipse when start and end points are the same.
					// Pie runs counterclockwise from the first point to the second, so this slice
					// covers the low threshold up to the minimum end.
					if (System.Math.Abs(AngleLimH - AngleLimHP) > 0.000001)
					{
						TheD.Canvas.Pie(FMeterCenterX - SR, FMeterCenterY - SR, FMeterCenterX + SR + 1, FMeterCenterY + SR, (FMeterCenterX + (int)System.Math.Round(FMeterRadius * Borland.Delphi.Units.System.Cos(AngleLimH))), (FMeterCenterY - ((int)(System.Math.Round(FMeterRadius * Borland.Delphi.Units.System.Sin(AngleLimH))))), (FMeterCenterX + (int)System.Math.Round(FMeterRadius * Borland.Delphi.Units.System.Cos(AngleLimHP))), (FMeterCenterY - ((int)(System.Math.Round(FMeterRadius * Borland.Delphi.Units.System.Sin(AngleLimHP))))));
					}
					TheD.Canvas.Brush.Color = FColorBakGNorm;
					TheD.Canvas.Pen.Color = FColorBakGNorm;
					// Normal slice, from the high threshold angle up to the low threshold angle.
					if (System.Math.Abs(AngleLimL - AngleLimH) > 0.000001)
					{
						TheD.Canvas.Pie(FMeterCenterX - SR, FMeterCenterY - SR, FMeterCenterX + SR + 1, FMeterCenterY + SR, (FMeterCenterX + (int)System.Math.Round(FMeterRadius * Borland.Delphi.Units.System.Cos(AngleLimL))), (FMeterCenterY - ((int)(System.Math.Round(FMeterRadius * Borland.Delphi.Units.System.Sin(AngleLimL))))), (FMeterCenterX + (int)System.Math.Round(FMeterRadius * Borland.Delphi.Units.System.Cos(AngleLimH))), (FMeterCenterY - ((int)(System.Math.Round(FMeterRadius * Borland.Delphi.Units.System.Sin(AngleLimH))))));
					}
					TheD.Canvas.Brush.Color = FColorBakGHigh;
					TheD.Canvas.Pen.Color = FColorBakGHigh;
					// High slice, from the maximum end up to the high threshold angle.
					if (System.Math.Abs(AngleLowLim - AngleLimL) > 0.000001)
					{
						TheD.Canvas.Pie(FMeterCenterX - SR, FMeterCenterY - SR, FMeterCenterX + SR + 1, FMeterCenterY + SR, (FMeterCenterX + (int)System.Math.Round(FMeterRadius * Borland.Delphi.Units.System.Cos(AngleLowLim))), (FMeterCenterY - ((int)(System.Math.Round(FMeterRadius * Borland.Delphi.Units.System.Sin(AngleLowLim))))), (FMeterCenterX + (int)System.Math.Round(FMeterRadius * Borland.Delphi.Units.System.Cos(AngleLimL))), (FMeterCenterY - ((int)(System.Math.Round(FMeterRadius * Borland.Delphi.Units.System.Sin(AngleLimL))))));
					}
					TheD.Canvas.Brush.Color = FColorBakG;
					TheD.Canvas.Pen.Color = FColorBakG;
					TheD.Canvas.Ellipse(FMeterCenterX - SR1, FMeterCenterY - SR1, FMeterCenterX + SR1 + 1, FMeterCenterY + SR1);
				}
				// A clear brush lets tick labels and the caption be drawn without background
				// boxes.
				TheD.Canvas.Brush.Style = Borland.Vcl.TBrushStyle.bsClear;
				if (FScaleVis)
				{
					TheD.Canvas.Pen.Color = FColorScale;
					TheD.Canvas.Brush.Style = Borland.Vcl.TBrushStyle.bsClear;
					if (FScaleLine)
					{
						// The scale line runs counterclockwise from the maximum end to the minimum
						// end on radius r.
						TheD.Canvas.Arc(FMeterCenterX - r, FMeterCenterY - r, FMeterCenterX + r + 1, FMeterCenterY + r, (FMeterCenterX + (int)System.Math.Round(FMeterRadius * Borland.Delphi.Units.System.Cos(AngleLowLim))), (FMeterCenterY - ((int)(System.Math.Round(FMeterRadius * Borland.Delphi.Units.System.Sin(AngleLowLim))))), (FMeterCenterX + (int)System.Math.Round(FMeterRadius * Borland.Delphi.Units.System.Cos(AngleLimHP))), (FMeterCenterY - ((int)(System.Math.Round(FMeterRadius * Borland.Delphi.Units.System.Sin(AngleLimHP))))));
					}
					ValroLia.Units.ValroLia.CalcScalePars(FNrTicks, FMinValue, FMaxValue, ref a2, ref step, ref I);
					// PBarW is the minor tick spacing: with step 0.5 and I = 5 it is 0.1.
					PBarW = (step / (I));
					if (FShortTicks)
					{
						// Minor ticks start one step below a2 so marks before the first label are
						// reached too. Marks below FMinValue are skipped, and so are those on a
						// label position, where the fraction of (value - a2) / step is zero within
						// 1e-5. With a2 = 0, step 0.5 and PBarW 0.1 on 0..1, marks are drawn at
						// 0.1-0.4 and 0.6-0.9, and the loop ends at 1.1.
						n = a2 - step;
						i1 = 0;
						do
						{
							if (System.Math.Abs(Borland.Delphi.Units.System.Frac((n + i1 * PBarW - a2) / step)) > 0.00001 && (n + i1 * PBarW) >= FMinValue)
							{
								if (FLogarithmic && (n + i1 * PBarW - FMinValue) > 0.0 && FMinValue > 0.0 && FMaxValue > 0.0)
								{
									AngleD = 90 + FMeterAngle / 2.0 - (Borland.Delphi.Units.System.Ln(n + i1 * PBarW) - Borland.Delphi.Units.System.Ln(FMinValue)) / (Borland.Delphi.Units.System.Ln(FMaxValue) - Borland.Delphi.Units.System.Ln(FMinValue)) * FMeterAngle;
								}
								else
								{
									AngleD = 90 + FMeterAngle / 2.0 - (n + i1 * PBarW - FMinValue) / (FMaxValue - FMinValue) * FMeterAngle;
								}
								xf = (int)(System.Math.Round(FMeterCenterX + FMeterRadius * Borland.Delphi.Units.System.Cos(3.141592653589793 * AngleD / 180)));
								yf = (int)(System.Math.Round(FMeterCenterY - FMeterRadius * Borland.Delphi.Units.System.Sin(3.141592653589793 * AngleD / 180)));
								TheD.Canvas.MoveTo(xf, yf);
								// Minor ticks are 4 pixels long and point inward from the scale
								// radius.
								xf = (int)(System.Math.Round(FMeterCenterX + (FMeterRadius - 4) * Borland.Delphi.Units.System.Cos(3.141592653589793 * AngleD / 180)));
								yf = (int)(System.Math.Round(FMeterCenterY - (FMeterRadius - 4) * Borland.Delphi.Units.System.Sin(3.141592653589793 * AngleD / 180)));
								TheD.Canvas.LineTo(xf, yf);
							}
						}
						while (!((n + ++i1 * PBarW - FMaxValue) > 0.001 * PBarW));
					}
					dp = CalcM(FDecPlaces, FMinValue, FMaxValue);
					i1 = 0;
					// psca and b0 move label centers inward by half the width or height of the
					// maximum's label plus 15 px. The two offsets apply to the x and y parts
					// separately, so side labels move in by width and top labels by height.
					psca = (TheD.Canvas.TextWidth(ValroLia.Units.ValroLia.strff(FMaxValue, 1, dp)) / 2.0 + 15);
					b0 = (TheD.Canvas.TextHeight(ValroLia.Units.ValroLia.strff(FMaxValue, 1, dp)) / 2.0 + 15);
					TheD.Canvas.Font.Assign(Font);
					if (FLogarithmic)
					{
						// Ev0 is Ln(max / min) divided by uc_ln10. When its magnitude is below 1,
						// labels follow the same step grid as the linear case, placed at log
						// positions. Otherwise ticks come from a grid of multipliers 1..9 times
						// growing powers.
						Ev0 = Borland.Delphi.Units.System.Ln(FMaxValue / FMinValue) / GARLETOR_univconst.Units.GARLETOR_univconst.uc_ln10;
						if (System.Math.Abs(Ev0) < 1.0)
						{
							do
							{
								AngleD = 90 + FMeterAngle / 2.0 - (Borland.Delphi.Units.System.Ln(a2 + i1 * step) - Borland.Delphi.Units.System.Ln(FMinValue)) / (Borland.Delphi.Units.System.Ln(FMaxValue) - Borland.Delphi.Units.System.Ln(FMinValue)) * FMeterAngle;
								xf = (int)(System.Math.Round(FMeterCenterX + FMeterRadius * Borland.Delphi.Units.System.Cos(3.141592653589793 * AngleD / 180)));
								yf = (int)(System.Math.Round(FMeterCenterY - FMeterRadius * Borland.Delphi.Units.System.Sin(3.141592653589793 * AngleD / 180)));
								TheD.Canvas.MoveTo(xf, yf);
								xf = (int)(System.Math.Round(FMeterCenterX + (FMeterRadius - 8) * Borland.Delphi.Units.System.Cos(3.141592653589793 * AngleD / 180)));
								yf = (int)(System.Math.Round(FMeterCenterY - (FMeterRadius - 8) * Borland.Delphi.Units.System.Sin(3.141592653589793 * AngleD / 180)));
								TheD.Canvas.LineTo(xf, yf);
								xf = (int)(System.Math.Round(FMeterCenterX + (FMeterRadius - psca) * Borland.Delphi.Units.System.Cos(3.141592653589793 * AngleD / 180)));
								yf = (int)(System.Math.Round(FMeterCenterY - (FMeterRadius - b0) * Borland.Delphi.Units.System.Sin(3.141592653589793 * AngleD / 180)));
								{
									string strC = ValroLia.Units.ValroLia.strff(a2 + i1 * step, 1, dp);
									// The label handler may rewrite strC through ref, or empty it.
									// An empty string suppresses the label, but the tick is
									// already drawn.
									if (FOnBefDrawSclLab != null)
									{
										FOnBefDrawSclLab(this, TheD.Canvas, ref strC, xf - TheD.Canvas.TextWidth(strC) / 2, yf - TheD.Canvas.TextHeight(strC) / 2);
									}
									if (!string.IsNullOrEmpty(strC))
									{
										TheD.Canvas.TextOut(xf - TheD.Canvas.TextWidth(strC) / 2, yf - TheD.Canvas.TextHeight(strC) / 2, strC);
									}
								}
							}
							while (!(a2 + ++i1 * step - FMaxValue > 0.001 * step));
						}
						else
						{
							// MPaux becomes Exp(uc_ln10 * IntNeg(...)), computed from FMinValue
							// times QSave. The outer loop multiplies i2 by 10 each pass, and the
							// inner loop tries j2 = 1..9. A tick is drawn at j2 * MPaux * i2 only
							// if it stays inside the range after the QSave margins on both sides.
							MPaux = GarveVan.Units.GarveVan.IntNeg(Borland.Delphi.Units.System.Ln(FMinValue * MeterConstants.QSave) / GARLETOR_univconst.Units.GARLETOR_univconst.uc_ln10);
							MPaux = Borland.Delphi.Units.System.Exp(GARLETOR_univconst.Units.GARLETOR_univconst.uc_ln10 * MPaux);
							i2 = 1;
							do
							{
								j2 = 1;
								do
								{
									if (j2 * MPaux * i2 / MeterConstants.QSave > FMinValue && MeterConstants.QSave * j2 * MPaux * i2 < FMaxValue)
									{
										AngleD = 90 + FMeterAngle / 2.0 - (Borland.Delphi.Units.System.Ln(j2 * MPaux * i2) - Borland.Delphi.Units.System.Ln(FMinValue)) / (Borland.Delphi.Units.System.Ln(FMaxValue) - Borland.Delphi.Units.System.Ln(FMinValue)) * FMeterAngle;
										xf = (int)(System.Math.Round(FMeterCenterX + FMeterRadius * Borland.Delphi.Units.System.Cos(3.141592653589793 * AngleD / 180)));
										yf = (int)(System.Math.Round(FMeterCenterY - FMeterRadius * Borland.Delphi.Units.System.Sin(3.141592653589793 * AngleD / 180)));
										TheD.Canvas.MoveTo(xf, yf);
										xf = (int)(System.Math.Round(FMeterCenterX + (FMeterRadius - 8) * Borland.Delphi.Units.System.Cos(3.141592653589793 * AngleD / 180)));
										yf = (int)(System.Math.Round(FMeterCenterY - (FMeterRadius - 8) * Borland.Delphi.Units.System.Sin(3.141592653589793 * AngleD / 180)));
										TheD.Canvas.LineTo(xf, yf);
										// On a range of ten or more, only multipliers 1, 2 and 5
										// get labels; below a ratio of 10, every tick is labelled.
										if (FMaxValue / FMinValue < 10 || j2 == 1 || j2 == 2 || j2 == 5)
										{
											xf = (int)(System.Math.Round(FMeterCenterX + (FMeterRadius - psca) * Borland.Delphi.Units.System.Cos(3.141592653589793 * AngleD / 180)));
											yf = (int)(System.Math.Round(FMeterCenterY - (FMeterRadius - b0) * Borland.Delphi.Units.System.Sin(3.141592653589793 * AngleD / 180)));
											{
												string strC = ValroLia.Units.ValroLia.strff(j2 * MPaux * i2, 1, dp);
												if (FOnBefDrawSclLab != null)
												{
													FOnBefDrawSclLab(this, TheD.Canvas, ref strC, xf - TheD.Canvas.TextWidth(strC) / 2, yf - TheD.Canvas.TextHeight(strC) / 2);
												}
												if (!string.IsNullOrEmpty(strC))
												{
													TheD.Canvas.TextOut(xf - TheD.Canvas.TextWidth(strC) / 2, yf - TheD.Canvas.TextHeight(strC) / 2, strC);
												}
											}
										}
									}
								}
								while (j2++ != 9);
								// The outer loop ends once QSave * i2 * MPaux exceeds FMaxValue.
								i2 *= 10;
							}
							while (!(MeterConstants.QSave * i2 * MPaux > FMaxValue));
						}
					}
					else
					{
						// Linear scale: 8 px major ticks at a2 + i1 * step. The loop stops once a
						// value passes FMaxValue by more than 0.1 percent of a step, so rounding
						// does not drop the last label. For 0..1 with step 0.5 it draws 0, 0.5 and
						// 1, and stops at 1.5.
						do
						{
							AngleD = 90 + FMeterAngle / 2.0 - (a2 + i1 * step - FMinValue) / (FMaxValue - FMinValue) * FMeterAngle;
							xf = (int)(System.Math.Round(FMeterCenterX + FMeterRadius * Borland.Delphi.Units.System.Cos(3.141592653589793 * AngleD / 180)));
							yf = (int)(System.Math.Round(FMeterCenterY - FMeterRadius * Borland.Delphi.Units.System.Sin(3.141592653589793 * AngleD / 180)));
							TheD.Canvas.MoveTo(xf, yf);
							xf = (int)(System.Math.Round(FMeterCenterX + (FMeterRadius - 8) * Borland.Delphi.Units.System.Cos(3.141592653589793 * AngleD / 180)));
							yf = (int)(System.Math.Round(FMeterCenterY - (FMeterRadius - 8) * Borland.Delphi.Units.System.Sin(3.141592653589793 * AngleD / 180)));
							TheD.Canvas.LineTo(xf, yf);
							xf = (int)(System.Math.Round(FMeterCenterX + (FMeterRadius - psca) * Borland.Delphi.Units.System.Cos(3.141592653589793 * AngleD / 180)));
							yf = (int)(System.Math.Round(FMeterCenterY - (FMeterRadius - b0) * Borland.Delphi.Units.System.Sin(3.141592653589793 * AngleD / 180)));
							{
								string strC = ValroLia.Units.ValroLia.strff(a2 + i1 * step, 1, dp);
								if (FOnBefDrawSclLab != null)
								{
									FOnBefDrawSclLab(this, TheD.Canvas, ref strC, xf - TheD.Canvas.TextWidth(strC) / 2, yf - TheD.Canvas.TextHeight(strC) / 2);
								}
								if (!string.IsNullOrEmpty(strC))
								{
									TheD.Canvas.TextOut(xf - TheD.Canvas.TextWidth(strC) / 2, yf - TheD.Canvas.TextHeight(strC) / 2, strC);
								}
							}
						}
						while (!(a2 + ++i1 * step - FMaxValue > 0.001 * step));
					}
				}
				// The caption is centered horizontally on the meter center and placed one third of
				// the radius above it.
				TheD.Canvas.Font.Assign(FFontCaption);
				TheD.Canvas.TextOut(FMeterCenterX - TheD.Canvas.TextWidth(FCaption) / 2, (int)(FMeterCenterY - System.Math.Round(FMeterRadius / 3) - TheD.Canvas.TextHeight(FCaption) / 2), FCaption);
				Handled = false;
				// If OnBeforeDrawNeedle sets Handled, the built-in needle is skipped; the handler
				// can draw its own on the same canvas.
				if (FOnBefDrawNeedle != null)
				{
					FOnBefDrawNeedle(this, TheD.Canvas, ref Handled);
				}
				if (!Handled)
				{
					TheD.Canvas.Brush.Style = Borland.Vcl.TBrushStyle.bsSolid;
					// The tip lies xl = (radius - 4) * FPctNeedleLeng / 100 from the center along
					// AngleN. With radius 175, 100 percent and a value at 90 degrees, the tip is
					// at (148, 191 - 171) = (148, 20).
					Rx = FMeterRadius - 4.0;
					xl = Rx * FNeedleLayout.FPctNeedleLeng * 0.01;
					xf = (int)(System.Math.Round(FMeterCenterX + xl * Borland.Delphi.Units.System.Cos(3.141592653589793 * AngleN / 180)));
					yf = (int)(System.Math.Round(FMeterCenterY - xl * Borland.Delphi.Units.System.Sin(3.141592653589793 * AngleN / 180)));
					// pl1 is the head opening in radians. chp[0] and chp[2] are the barbs, FSize1
					// back from the tip and turned by plus and minus half the opening. With FSize1
					// 20, FAngle1 30 and the tip at (148, 20), they land at about (153, 39) and
					// (143, 39).
					pl1 = 3.141592653589793 * FNeedleLayout.FAngle1 / 180;
					// Qp and Qf are half the thickness projected onto the normal of the needle.
					// chp[4] and chp[5] are the shaft ends beside the center, and chp[3] and
					// chp[6] lie FBackShift1 back from the tip. With thickness 0 both pairs
					// collapse and the shaft becomes a single line.
					Qp = (FNeedleLayout.FThickness / 2.0 * Borland.Delphi.Units.System.Sin(3.141592653589793 * AngleN / 180));
					Qf = (FNeedleLayout.FThickness / 2.0 * Borland.Delphi.Units.System.Cos(3.141592653589793 * AngleN / 180));
					// Every point starts offset by minus the shadow shift, so at this stage the
					// polygon is the shadow.
					chp[0].X = (int)(System.Math.Round(xf - FNeedleLayout.FSize1 * Borland.Delphi.Units.System.Cos(pl1 / 2 + 3.141592653589793 * AngleN / 180)) - FNeedleLayout.FShadowDx);
					chp[0].Y = (int)(System.Math.Round(yf + FNeedleLayout.FSize1 * Borland.Delphi.Units.System.Sin(pl1 / 2 + 3.141592653589793 * AngleN / 180)) - FNeedleLayout.FShadowDy);
					chp[1].X = (xf - FNeedleLayout.FShadowDx);
					chp[1].Y = (yf - FNeedleLayout.FShadowDy);
					chp[2].X = (int)(System.Math.Round(xf - FNeedleLayout.FSize1 * Borland.Delphi.Units.System.Cos(-pl1 / 2 + 3.141592653589793 * AngleN / 180)) - FNeedleLayout.FShadowDx);
					chp[2].Y = (int)(System.Math.Round(yf + FNeedleLayout.FSize1 * Borland.Delphi.Units.System.Sin(-pl1 / 2 + 3.141592653589793 * AngleN / 180)) - FNeedleLayout.FShadowDy);
					chp[5].X = (int)(System.Math.Round(FMeterCenterX + Qp) - FNeedleLayout.FShadowDx);
					chp[5].Y = (int)(System.Math.Round(FMeterCenterY + Qf) - FNeedleLayout.FShadowDy);
					chp[4].X = (int)(System.Math.Round(FMeterCenterX - Qp) - FNeedleLayout.FShadowDx);
					chp[4].Y = (int)(System.Math.Round(FMeterCenterY - Qf) - FNeedleLayout.FShadowDy);
					chp[3].X = (int)(System.Math.Round(xf - Qp - FNeedleLayout.FBackShift1 * Borland.Delphi.Units.System.Cos(3.141592653589793 * AngleN / 180)) - FNeedleLayout.FShadowDx);
					chp[3].Y = (int)(System.Math.Round(yf - Qf + FNeedleLayout.FBackShift1 * Borland.Delphi.Units.System.Sin(3.141592653589793 * AngleN / 180)) - FNeedleLayout.FShadowDy);
					chp[6].X = (int)(System.Math.Round(xf + Qp - FNeedleLayout.FBackShift1 * Borland.Delphi.Units.System.Cos(3.141592653589793 * AngleN / 180)) - FNeedleLayout.FShadowDx);
					chp[6].Y = (int)(System.Math.Round(yf + Qf + FNeedleLayout.FBackShift1 * Borland.Delphi.Units.System.Sin(3.141592653589793 * AngleN / 180)) - FNeedleLayout.FShadowDy);
					// With a shadow, the offset polygon is filled in the shadow color and then all
					// seven points are shifted back. i runs 1..7, indexing chp[0]..chp[6]. Without
					// a shadow the offset is zero, so the points already sit in place.
					if (FNeedleLayout.FShadowDx != 0 || FNeedleLayout.FShadowDy != 0)
					{
						TheD.Canvas.Pen.Color = FNeedleLayout.FShadowColor;
						TheD.Canvas.Brush.Color = FNeedleLayout.FShadowColor;
						TheD.Canvas.Polygon(chp);
						i = 1;
						do
						{
							chp[i - 1].X += FNeedleLayout.FShadowDx;
							chp[i - 1].Y += FNeedleLayout.FShadowDy;
						}
						while (i++ != 7);
					}
					TheD.Canvas.Pen.Color = FNeedleLayout.FColorLine;
					TheD.Canvas.Brush.Color = FNeedleLayout.FColorFill;
					TheD.Canvas.Polygon(chp);
				}
				// The rim covers are painted after the needle, so any part of it reaching past the
				// dial area is hidden under them.
				TheD.Canvas.Pen.Color = FColorCover;
				TheD.Canvas.Brush.Color = FColorCover;
				TheD.Canvas.Rectangle(0, 0, FSRim - 1, TheD.Height);
				TheD.Canvas.Rectangle(0, 0, TheD.Width, FTRim);
				TheD.Canvas.Rectangle(TheD.Width - FSRim, 0, TheD.Width, TheD.Height);
				TheD.Canvas.Rectangle(0, TheD.Height - FBRim, TheD.Width, TheD.Height);
				if (FAnchorCovrd)
				{
					if (string.IsNullOrEmpty(FACoverFName))
					{
						// For layouts mlCirc270, mlCirc300 and mlCirc360, the anchor is a full
						// disc filled with FColorCover, since the brush is still set. Bevel lines
						// follow on the inner rim edge, white on the bottom and right and gray on
						// the top and left, then a white and a gray half arc on the disc.
						if ((FMeterLayout == ValroLia.TMeterLayout.mlCirc270) || (FMeterLayout == ValroLia.TMeterLayout.mlCirc300) || (FMeterLayout == ValroLia.TMeterLayout.mlCirc360))
						{
							TheD.Canvas.Ellipse(FMeterCenterX - FSizeAnchor, FMeterCenterY - FSizeAnchor, FMeterCenterX + FSizeAnchor, FMeterCenterY + FSizeAnchor);
							TheD.Canvas.Pen.Color = TColor.clWhite;
							TheD.Canvas.MoveTo(FSRim - 1, TheD.Height - FBRim);
							TheD.Canvas.LineTo(TheD.Width - FSRim, TheD.Height - FBRim);
							TheD.Canvas.LineTo(TheD.Width - FSRim, FTRim);
							TheD.Canvas.Pen.Color = TColor.clGray;
							TheD.Canvas.LineTo(FSRim - 1, FTRim);
							TheD.Canvas.LineTo(FSRim - 1, TheD.Height - FBRim);
							TheD.Canvas.Pen.Color = TColor.clWhite;
							TheD.Canvas.Arc(FMeterCenterX - FSizeAnchor, FMeterCenterY - FSizeAnchor, FMeterCenterX + FSizeAnchor, FMeterCenterY + FSizeAnchor, FMeterCenterX + FSizeAnchor, FMeterCenterY - FSizeAnchor, FMeterCenterX - FSizeAnchor, FMeterCenterY + FSizeAnchor);
							TheD.Canvas.Pen.Color = TColor.clGray;
							TheD.Canvas.Arc(FMeterCenterX - FSizeAnchor, FMeterCenterY - FSizeAnchor, FMeterCenterX + FSizeAnchor, FMeterCenterY + FSizeAnchor, FMeterCenterX - FSizeAnchor, FMeterCenterY + FSizeAnchor, FMeterCenterX + FSizeAnchor, FMeterCenterY - FSizeAnchor);
						}
						else
						{
							// For the other layouts: a pie from the right edge to the left edge,
							// counterclockwise, which is the upper half disc, plus a rectangle
							// from the center down to the bottom rim, forming a post. Bevel lines
							// then outline the post and the inner rim.
							TheD.Canvas.Pie(FMeterCenterX - FSizeAnchor, FMeterCenterY - FSizeAnchor, FMeterCenterX + FSizeAnchor, FMeterCenterY + FSizeAnchor, TheD.Width, FMeterCenterY, 0, FMeterCenterY);
							TheD.Canvas.Rectangle(FMeterCenterX - FSizeAnchor, TheD.Height - FBRim, FMeterCenterX + FSizeAnchor, FMeterCenterY);
							TheD.Canvas.Pen.Color = TColor.clGray;
							TheD.Canvas.MoveTo(FMeterCenterX + FSizeAnchor - 1, FMeterCenterY);
							TheD.Canvas.LineTo(FMeterCenterX + FSizeAnchor - 1, TheD.Height - FBRim);
							TheD.Canvas.Pen.Color = TColor.clWhite;
							TheD.Canvas.LineTo(TheD.Width - FSRim, TheD.Height - FBRim);
							TheD.Canvas.LineTo(TheD.Width - FSRim, FTRim);
							TheD.Canvas.Pen.Color = TColor.clGray;
							TheD.Canvas.LineTo(FSRim - 1, FTRim);
							TheD.Canvas.LineTo(FSRim - 1, TheD.Height - FBRim);
							TheD.Canvas.Pen.Color = TColor.clWhite;
							TheD.Canvas.LineTo(FMeterCenterX - FSizeAnchor, TheD.Height - FBRim);
							TheD.Canvas.LineTo(FMeterCenterX - FSizeAnchor, FMeterCenterY - 1);
							TheD.Canvas.Arc(FMeterCenterX - FSizeAnchor, FMeterCenterY - FSizeAnchor, FMeterCenterX + FSizeAnchor, FMeterCenterY + FSizeAnchor, TheD.Width, FMeterCenterY, 0, FMeterCenterY);
							TheD.Canvas.Pen.Color = TColor.clGray;
							TheD.Canvas.Arc(FMeterCenterX - FSizeAnchor, FMeterCenterY - FSizeAnchor, FMeterCenterX + FSizeAnchor, FMeterCenterY + FSizeAnchor, FMeterCenterX + FSizeAnchor, FMeterCenterY, FMeterCenterX + FSizeAnchor, FMeterCenterY - FSizeAnchor);
						}
					}
					else
					{
						TheD.Canvas.Pen.Color = TColor.clWhite;
						TheD.Canvas.MoveTo(FSRim - 1, TheD.Height - FBRim);
						TheD.Canvas.LineTo(TheD.Width - FSRim, TheD.Height - FBRim);
						TheD.Canvas.LineTo(TheD.Width - FSRim, FTRim);
						TheD.Canvas.Pen.Color = TColor.clGray;
						TheD.Canvas.LineTo(FSRim - 1, FTRim);
						TheD.Canvas.LineTo(FSRim - 1, TheD.Height - FBRim);
						// Image cover: after the bevel lines, the inverted mask and then the image
						// are drawn with two CopyMode values into one rectangle, centered on the
						// meter center and sized by AuxACBmp.
						TheD.Canvas.CopyMode = 8913094;
						r1.Left = FMeterCenterX - AuxACBmp.Width / 2;
						r1.Top = FMeterCenterY - AuxACBmp.Height / 2;
						r1.Right = r1.Left + AuxACBmp.Width;
						r1.Bottom = r1.Top + AuxACBmp.Height;
						TheD.Canvas.StretchDraw(r1, AuxACMaskBmp);
						TheD.Canvas.CopyMode = 15597702;
						TheD.Canvas.StretchDraw(r1, AuxACBmp);
					}
				}
				else
				{
					TheD.Canvas.Pen.Color = TColor.clWhite;
					TheD.Canvas.MoveTo(FSRim - 1, TheD.Height - FBRim);
					TheD.Canvas.LineTo(TheD.Width - FSRim, TheD.Height - FBRim);
					TheD.Canvas.LineTo(TheD.Width - FSRim, FTRim);
					TheD.Canvas.Pen.Color = TColor.clGray;
					TheD.Canvas.LineTo(FSRim - 1, FTRim);
					TheD.Canvas.LineTo(FSRim - 1, TheD.Height - FBRim);
				}
				// High lamp: a 10 px square 8 px inside the top and right rims. It is filled with
				// the active color while FOFL is set and with the passive color otherwise. White,
				// silver and gray lines give it a bevel.
				if (FLimWatHighOn)
				{
					if (FOFL)
					{
						TheD.Canvas.Brush.Color = FLimWatActCol;
					}
					else
					{
						TheD.Canvas.Brush.Color = FLimWatPsvCol;
					}
					TheD.Canvas.Pen.Color = TColor.clBlack;
					TheD.Canvas.Rectangle(TheD.Width - 10 - FSRim - 8, FTRim + 8 + 10, TheD.Width - FSRim - 8, FTRim + 8);
					TheD.Canvas.Pen.Color = TColor.clWhite;
					TheD.Canvas.MoveTo(TheD.Width - 10 - FSRim - 8 + 1, FTRim + 8 + 10 - 1);
					TheD.Canvas.LineTo(TheD.Width - FSRim - 8 - 1, FTRim + 8 + 10 - 1);
					TheD.Canvas.LineTo(TheD.Width - FSRim - 8 - 1, FTRim + 8);
					TheD.Canvas.Pen.Color = TColor.clSilver;
					TheD.Canvas.MoveTo(TheD.Width - 10 - FSRim - 8 + 2, FTRim + 8 + 10 - 2);
					TheD.Canvas.LineTo(TheD.Width - FSRim - 8 - 2, FTRim + 8 + 10 - 2);
					TheD.Canvas.LineTo(TheD.Width - FSRim - 8 - 2, FTRim + 8 + 1);
					TheD.Canvas.Pen.Color = TColor.clGray;
					TheD.Canvas.MoveTo(TheD.Width - 10 - FSRim - 8 + 1, FTRim + 8 + 10 - 2);
					TheD.Canvas.LineTo(TheD.Width - 10 - FSRim - 8 + 1, FTRim + 8 + 1);
					TheD.Canvas.LineTo(TheD.Width - FSRim - 8 - 1, FTRim + 8 + 1);
				}
				// Low lamp: the same square near the top left corner, colored by FUFL.
				if (FLimWatLowOn)
				{
					if (FUFL)
					{
						TheD.Canvas.Brush.Color = FLimWatActCol;
					}
					else
					{
						TheD.Canvas.Brush.Color = FLimWatPsvCol;
					}
					TheD.Canvas.Pen.Color = TColor.clBlack;
					TheD.Canvas.Rectangle(FSRim + 8, FTRim + 8 + 10, FSRim + 8 + 10, FTRim + 8);
					TheD.Canvas.Pen.Color = TColor.clWhite;
					TheD.Canvas.MoveTo(FSRim + 8 + 1, FTRim + 8 + 10 - 1);
					TheD.Canvas.LineTo(FSRim + 8 + 10 - 1, FTRim + 8 + 10 - 1);
					TheD.Canvas.LineTo(FSRim + 8 + 10 - 1, FTRim + 8);
					TheD.Canvas.Pen.Color = TColor.clSilver;
					TheD.Canvas.MoveTo(FSRim + 8 + 2, FTRim + 8 + 10 - 2);
					TheD.Canvas.LineTo(FSRim + 8 + 10 - 2, FTRim + 8 + 10 - 2);
					TheD.Canvas.LineTo(FSRim + 8 + 10 - 2, FTRim + 8 + 1);
					TheD.Canvas.Pen.Color = TColor.clGray;
					TheD.Canvas.MoveTo(FSRim + 8 + 1, FTRim + 8 + 10 - 2);
					TheD.Canvas.LineTo(FSRim + 8 + 1, FTRim + 8 + 1);
					TheD.Canvas.LineTo(FSRim + 8 + 10 - 1, FTRim + 8 + 1);
				}
				// OnMeterRendered receives the off-screen canvas after everything except the
				// frame, so whatever it draws appears with the final copy.
				if (FOnMeterRendered != null)
				{
					FOnMeterRendered(this, TheD.Canvas);
				}
				// frstKDEmm draws its outer rectangle with FColWhiteLine, while every other style
				// starts from FColGrayLine. frstKDEmm2 relies on that starting pen, so the two
				// styles draw the same lines with the colors swapped.
				if (FFrameStyle == BelsaRel.TFrameStyle.frstKDEmm)
				{
					TheD.Canvas.Pen.Color = FColWhiteLine;
				}
				else
				{
					TheD.Canvas.Pen.Color = FColGrayLine;
				}
				switch (FFrameStyle)
				{
					case BelsaRel.TFrameStyle.frstNone:
						break;
					// frstBump draws a one pixel border in the background color.
					case BelsaRel.TFrameStyle.frstBump:
						TheD.Canvas.Pen.Color = FColorBakG;
						TheD.Canvas.MoveTo(0, TheD.Height - 1);
						TheD.Canvas.LineTo(0, 0);
						TheD.Canvas.LineTo(TheD.Width - 1, 0);
						TheD.Canvas.LineTo(TheD.Width - 1, TheD.Height - 1);
						TheD.Canvas.LineTo(0, TheD.Height - 1);
						break;
					// frstIn2 uses gray on top and left and white on right and bottom; frstOut2
					// reverses the two.
					case BelsaRel.TFrameStyle.frstIn2:
						TheD.Canvas.Pen.Color = FColGrayLine;
						TheD.Canvas.MoveTo(0, TheD.Height - 1);
						TheD.Canvas.LineTo(0, 0);
						TheD.Canvas.LineTo(TheD.Width - 1, 0);
						TheD.Canvas.Pen.Color = FColWhiteLine;
						TheD.Canvas.LineTo(TheD.Width - 1, TheD.Height - 1);
						TheD.Canvas.LineTo(0, TheD.Height - 1);
						break;
					case BelsaRel.TFrameStyle.frstOut2:
						TheD.Canvas.Pen.Color = FColWhiteLine;
						TheD.Canvas.MoveTo(0, TheD.Height - 1);
						TheD.Canvas.LineTo(0, 0);
						TheD.Canvas.LineTo(TheD.Width - 1, 0);
						TheD.Canvas.Pen.Color = FColGrayLine;
						TheD.Canvas.LineTo(TheD.Width - 1, TheD.Height - 1);
						TheD.Canvas.LineTo(0, TheD.Height - 1);
						break;
					case BelsaRel.TFrameStyle.frstKDEmm:
						TheD.Canvas.MoveTo(0, 0);
						TheD.Canvas.LineTo(TheD.Width - 2, 0);
						TheD.Canvas.LineTo(TheD.Width - 2, TheD.Height - 2);
						TheD.Canvas.LineTo(0, TheD.Height - 2);
						TheD.Canvas.LineTo(0, 0);
						TheD.Canvas.Pen.Color = FColGrayLine;
						TheD.Canvas.MoveTo(1, TheD.Height - 3);
						TheD.Canvas.LineTo(1, 1);
						TheD.Canvas.LineTo(TheD.Width - 2, 1);
						TheD.Canvas.MoveTo(1, TheD.Height - 1);
						TheD.Canvas.LineTo(TheD.Width - 1, TheD.Height - 1);
						TheD.Canvas.LineTo(TheD.Width - 1, 0);
						break;
					case BelsaRel.TFrameStyle.frstKDEmm2:
						TheD.Canvas.MoveTo(0, 0);
						TheD.Canvas.LineTo(TheD.Width - 2, 0);
						TheD.Canvas.LineTo(TheD.Width - 2, TheD.Height - 2);
						TheD.Canvas.LineTo(0, TheD.Height - 2);
						TheD.Canvas.LineTo(0, 0);
						TheD.Canvas.Pen.Color = FColWhiteLine;
						TheD.Canvas.MoveTo(1, TheD.Height - 3);
						TheD.Canvas.LineTo(1, 1);
						TheD.Canvas.LineTo(TheD.Width - 2, 1);
						TheD.Canvas.MoveTo(1, TheD.Height - 1);
						TheD.Canvas.LineTo(TheD.Width - 1, TheD.Height - 1);
						TheD.Canvas.LineTo(TheD.Width - 1, 0);
						break;
				}
				// Copies the finished image in one call, then releases the temporary bitmap.
				Canvas.Draw(0, 0, TheD);
				TheD.Free();
			}
		}

		/// <summary>
		/// Handles OnChange of both needle layouts. The secondary layout may not become visible:
		/// its Visible is set back to false and an ESDLError is raised, so no repaint happens in
		/// that case. Any other change repaints.
		/// </summary>
		protected internal void StyleChanged(object Sender)
		{
			if (Sender == NeedleLayoutSec)
			{
				if ((NeedleLayoutSec as ValroLia.TNeedleLayout).Visible == true)
				{
					(NeedleLayoutSec as ValroLia.TNeedleLayout).Visible = false;
					throw new BelsaRel.ESDLError(ValroLia.Units.ValroLia.GetLightEdMsg("TMeter.NeedleLayoutSec.Visible"));
				}
			}
			Paint();
		}

		protected internal void CalcMeterLayoutParams()
		{
			// These are the defaults, which mlCirc90 keeps. With 297x209 and rims 10, 8 and 10:
			// radius 209 - 10 - 8 - 16 = 175, center (148, 191), sweep 90. The 8 and 16 leave an 8
			// px gap inside each rim.
			FMeterRadius = Height - FBRim - FTRim - 16;
			FMeterCenterX = Width / 2;
			FMeterCenterY = Height - FBRim - 8;
			FMeterAngle = 90;
			switch (FMeterLayout) {
				case ValroLia.TMeterLayout.mlCirc120:
					FMeterAngle = 120;
					FMeterCenterY = Height - FBRim - 8;
					FMeterRadius = Height - FBRim - FTRim - 16;
					// mlCirc120 caps the radius by half the width minus side rim and gap, times
					// 1.1547. For the same size: (148.5 - 18) * 1.1547 = 150.69, which is below
					// 175 and so becomes the radius.
					double maxRadiusW = (Width / 2.0 - FSRim - 8) * 1.1547;
					if (FMeterRadius > maxRadiusW) {
						FMeterRadius = (Width / 2.0 - FSRim - 8) * 1.1547;
					}
					break;
				case ValroLia.TMeterLayout.mlCirc300:
					FMeterAngle = 300;
					// mlCirc300 takes the radius from the width with integer halving, 297 / 2 - 18
					// = 130, capped by the free height divided by 1.866: 175 / 1.866 = 93.78. The
					// center is then placed one radius below the top rim and gap: round(8 + 8 +
					// 93.78) = 110.
					FMeterRadius = Width / 2 - FSRim - 8;
					double maxRadiusH = (Height - FTRim - FBRim - 16) / 1.866;
					if (FMeterRadius > maxRadiusH) {
						FMeterRadius = (Height - FTRim - FBRim - 16) / 1.866;
					}
					FMeterCenterY = (int)(System.Math.Round(FTRim + 8 + FMeterRadius));
					break;
			}
		}

		/// <summary>
		/// Runs after streaming, when the setters had stored raw values. FValue is clamped into the
		/// range through the Value getter, and the image files are reloaded. A failed load clears
		/// the name. The mask is inverted as in SetACoverFname, then the meter repaints.
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			if (Value > FMaxValue)
			{
				FValue = FMaxValue;
			}
			else
			{
				if (Value < FMinValue)
				{
					FValue = FMinValue;
				}
			}
			if (!string.IsNullOrEmpty(FBakGndFName))
			{
				try
				{
					AuxBGBmp.LoadFromFile(FBakGndFName);
				}
				catch (Exception)
				{
					FBakGndFName = "";
				}
			}
			if (!string.IsNullOrEmpty(FACoverFName))
			{
				try
				{
					AuxACBmp.LoadFromFile(FACoverFName);
				}
				catch (Exception)
				{
					FACoverFName = "";
				}
				try
				{
					AuxACMaskBmp.LoadFromFile(FACoverFName);
				}
				catch (Exception)
				{
					FACoverFName = "";
				}
				AuxACMaskBmp.PixelFormat = Borland.Vcl.TPixelFormat.pf32bit;
				int i = 0;
				int stop = AuxACMaskBmp.Height - 1;
				if (stop >= i)
				{
					do
					{
						System.IntPtr P = AuxACMaskBmp.get_ScanLine(i);
						int j = 0;
						int stop2 = 4 * AuxACMaskBmp.Width - 1;
						if (stop2 >= j)
						{
							do
							{
								if (System.Runtime.InteropServices.Marshal.ReadByte(P, j) == 0)
								{
									System.Runtime.InteropServices.Marshal.WriteByte(P, j, ((byte)(255)));
								}
								else
								{
									System.Runtime.InteropServices.Marshal.WriteByte(P, j, ((byte)(0)));
								}
							}
							while ( j++ != stop2);
						}
					}
					while ( i++ != stop);
				}
			}
			Paint();
		}

		/// <summary>
		/// Raised on every qualifying setter call, not only when the range state changes.
		/// </summary>
		protected internal void DoOverFlowEvent()
		{
			if ((FOnOverFlow != null))
			{
				FOnOverFlow(this);
			}
		}

		protected internal void DoUnderFlowEvent()
		{
			if ((FOnUnderFlow != null))
			{
				FOnUnderFlow(this);
			}
		}

		protected internal void DoNormalRangeEvent()
		{
			if ((FOnNormalRange != null))
			{
				FOnNormalRange(this);
			}
		}

		/// <summary>
		/// Forwards the pointer position as a meter value to OnMouseMoveInMeter; MeterValue is 0
		/// when InRange is false.
		/// </summary>
		protected internal void MouseMoveInMeter(bool InRange, Borland.Vcl.TShiftState Shift, double MeterValue)
		{
			if (FOnMMvInMeter != null)
			{
				FOnMMvInMeter(this, InRange, Shift, MeterValue);
			}
		}

		public TMeter(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			this.Width = 297;
			this.Height = 209;
			FLogarithmic = false;
			FOnUnderFlow = null;
			FOnOverFlow = null;
			FOnNormalRange = null;
			FOnBefDrawSclLab = null;
			FOnMeterRendered = null;
			FOnBefDrawNeedle = null;
			FShortTicks = true;
			FScaleLine = true;
			FLimWatHighOn = true;
			FOFL = false;
			FLimWatLowOn = true;
			FUFL = false;
			FColorScale = TColor.clNavy;
			// The layout field is set directly, bypassing SetMeterLayout, which would accept only
			// mlCirc120 and mlCirc300.
			FMeterLayout = ValroLia.TMeterLayout.mlCirc90;
			CalcMeterLayoutParams();
			FFrameStyle = BelsaRel.TFrameStyle.frstOut2;
			FLimWatPsvCol = TColor.clGray;
			FLimWatActCol = TColor.clRed;
			FColorBakG = TColor.clWhite;
			FColorCover = ((Borland.Vcl.TColor)(- 16777201));
			FColorScheme = BelsaRel.TColorScheme.csBWG;
			FColorBakGLow = TColor.clLime;
			FColorBakGNorm = ((Borland.Vcl.TColor)(33023));
			FColorBakGHigh = TColor.clRed;
			FLowThreshold = 0;
			FHighThreshold = 1;
			FScaleBakWidth = 0;
			FScaleBkVis = false;
			FScaleVis = true;
			FNrTicks = 3;
			FColBlackLine = TColor.clBlack;
			// Both needle layouts report changes to StyleChanged. The secondary one starts hidden
			// through its field, so that check is not triggered here.
			FNeedleLayout = new ValroLia.TNeedleLayout();
			{
				TNeedleLayout Needle = FNeedleLayout;
				Needle.FPctNeedleLeng = 100;
				Needle.FColorLine = TColor.clBlack;
				Needle.FColorFill = TColor.clSilver;
				Needle.FShadowColor = TColor.clGray;
				FAnchorCovrd = true;
				Needle.FSize1 = 20;
				FSizeAnchor = 24;
				Needle.FBackShift1 = 20;
				Needle.FThickness = 0;
				Needle.FAngle1 = 30;
				Needle.FShadowDx = 0;
				Needle.FShadowDy = 0;
				Needle.FVisible = true;
				Needle.set_OnChange(new Borland.Vcl.TNotifyEvent(this.StyleChanged));
			}
			FNeedle2Layout = new ValroLia.TNeedleLayout();
			{
				TNeedleLayout Needle2 = FNeedle2Layout;
				Needle2.FPctNeedleLeng = 100;
				Needle2.FColorLine = TColor.clBlack;
				Needle2.FColorFill = TColor.clSilver;
				Needle2.FShadowColor = TColor.clGray;
				FAnchorCovrd = true;
				Needle2.FSize1 = 20;
				FSizeAnchor = 24;
				Needle2.FBackShift1 = 20;
				Needle2.FThickness = 0;
				Needle2.FAngle1 = 30;
				Needle2.FShadowDx = 0;
				Needle2.FShadowDy = 0;
				Needle2.FVisible = false;
				Needle2.set_OnChange(new Borland.Vcl.TNotifyEvent(this.StyleChanged));
			}
			FFontCaption = new Borland.Vcl.TFont();
			FFontCaption.Assign(Font);
			FColGrayLine = TColor.clGray;
			FColWhiteLine = TColor.clWhite;
			FDecPlaces = 1;
			FTRim = 8;
			FBRim = 10;
			FSRim = 10;
			FValue = 0;
			FMinValue = 0;
			FMaxValue = 1;
			FCaption = "";
			FBakGndFName = "";
			FACoverFName = "";
			// Placeholder bitmaps give Paint and the mask loop valid objects before any file name
			// is set.
			AuxBGBmp = new Borland.Vcl.TBitmap();
			AuxBGBmp.Width = 10;
			AuxBGBmp.Height = 10;
			AuxACBmp = new Borland.Vcl.TBitmap();
			AuxACBmp.Width = 10;
			AuxACBmp.Height = 10;
			AuxACMaskBmp = new Borland.Vcl.TBitmap();
			AuxACMaskBmp.Width = 10;
			AuxACMaskBmp.Height = 10;
		}

		// Destructor
		public override void Destroy()
		{
			// Disposed_ makes repeated calls do nothing. The owned layouts, font and bitmaps are
			// released before the base destructor runs.
			if (!Disposed_)
			{
				FNeedleLayout.Dispose();
				FNeedle2Layout.Dispose();
				FFontCaption.Free();
				AuxACMaskBmp.Free();
				AuxBGBmp.Free();
				AuxACBmp.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Returns the angle in the convention ConvertPixelToValue uses: 180 - A/2 at the minimum
		/// up to 180 + A/2 at the maximum. With A = 90 and range 0..1, the value 0.5 gives 180 and
		/// the maximum gives 225. The input is clamped first, and log mode uses Ln of the value and
		/// bounds.
		/// </summary>
		public double CalcNeedleAngle(double value)
		{
			if (value < FMinValue)
			{
				value = FMinValue;
			}
			if (value > FMaxValue)
			{
				value = FMaxValue;
			}
			double CalcAngle = 0;
			if (FLogarithmic)
			{
				CalcAngle = 180 - (FMeterAngle / 2.0 - (Borland.Delphi.Units.System.Ln(value) - Borland.Delphi.Units.System.Ln(FMinValue)) / (Borland.Delphi.Units.System.Ln(FMaxValue) - Borland.Delphi.Units.System.Ln(FMinValue)) * FMeterAngle);
			}
			else
			{
				CalcAngle = 180 - (FMeterAngle / 2.0 - (value - FMinValue) / (FMaxValue - FMinValue) * FMeterAngle);
			}
			return CalcAngle;
		}

		public void ConvertToPixelCoords(double value, double pctradius, ref int X, ref int Y)
		{
			if (value < FMinValue)
			{
				value = FMinValue;
			}
			if (value > FMaxValue)
			{
				value = FMaxValue;
			}
			double ang1 = 0;
			// Converts back to the drawing convention: -90 - 180 = -270 degrees for the middle,
			// whose cosine is 0 and sine 1, so the point lies straight above the center. pctradius
			// is a percentage of the radius: 50 on radius 175 gives 87.5 px.
			ang1 = -90 - CalcNeedleAngle(value);
			X = (int)(System.Math.Round(FMeterCenterX + 0.01 * pctradius * FMeterRadius * Borland.Delphi.Units.System.Cos(3.141592653589793 * ang1 / 180)));
			Y = (int)(System.Math.Round(FMeterCenterY - 0.01 * pctradius * FMeterRadius * Borland.Delphi.Units.System.Sin(3.141592653589793 * ang1 / 180)));
		}

		public bool ConvertPixelToValue(int XPos, int YPos, ref double MeterValue)
		{
			double ang = 0;
			// The pointer angle from AngleToXAxis is turned into degrees, shifted by -90 and
			// wrapped into 0..360 so it can be compared with the sector.
			ang = 57.29577951308232 * ValroLia.Units.ValroLia.AngleToXAxis(XPos - FMeterCenterX, YPos - FMeterCenterY) - 90;
			if (ang < 0)
			{
				ang += 360;
			}
			double ang170 = 0;
			// The accepted sector spans 180 - A/2 to 180 + A/2, 135..225 for A = 90. Inside it,
			// the value is linear in the angle: 180 maps to 0.5 on 0..1. Log mode interpolates Ln
			// values and applies Exp.
			ang170 = 180 - FMeterAngle / 2.0;
			double ang358 = 0;
			ang358 = 180 - (FMeterAngle / 2.0 - FMeterAngle);
			bool result = false;
			if (ang >= ang170 && ang <= ang358)
			{
				result = true;
				if (FLogarithmic)
				{
					MeterValue = Borland.Delphi.Units.System.Exp((ang - ang170) / FMeterAngle * (Borland.Delphi.Units.System.Ln(FMaxValue) - Borland.Delphi.Units.System.Ln(FMinValue)) + Borland.Delphi.Units.System.Ln(FMinValue));
				}
				else
				{
					MeterValue = (ang - ang170) / FMeterAngle * (FMaxValue - FMinValue) + FMinValue;
				}
			}
			else
			{
				result = false;
				MeterValue = 0;
			}
			return result;
		}

		// Read-only declarations
		[System.ComponentModel.Browsable(false)]
		public int OriginX
		{
			get
			{
				{
					{
						return FMeterCenterX;
					}
				}
			}
		}

		[System.ComponentModel.Browsable(false)]
		public int OriginY
		{
			get
			{
				{
					{
						return FMeterCenterY;
					}
				}
			}
		}

		/// <summary>
		/// Recomputes the layout after every resize, so radius and center match the new size by the
		/// next Paint; no repaint is issued here.
		/// </summary>
		public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			base.SetBounds(ALeft, ATop, AWidth, AHeight);
			CalcMeterLayoutParams();
		}

		[System.ComponentModel.Browsable(false)]
		public double ScaleRadius
		{
			get
			{
				{
					{
						return FMeterRadius;
					}
				}
			}
		}

		// Properties
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(TAlign.alNone)))]
		public new Borland.Vcl.TAlign Align
		{
			get
			{
				{
					{
						return base.Align;
					}
				}
			}

			set
			{
				base.Align = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public int AnchorSize
		{
			get
			{
				{
					{
						return FSizeAnchor;
					}
				}
			}

			set
			{
				SetSizeAnchor(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public bool AnchorCovered
		{
			get
			{
				{
					{
						return FAnchorCovrd;
					}
				}
			}

			set
			{
				SetAnchorCovrd(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public string AnchorImage
		{
			get
			{
				{
					{
						return FACoverFName;
					}
				}
			}

			set
			{
				SetACoverFname(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public string BackGroundImg
		{
			get
			{
				{
					{
						return FBakGndFName;
					}
				}
			}

			set
			{
				SetBakGndFname(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public BelsaRel.TBkgFill BkgndFillMode
		{
			get
			{
				{
					{
						return FBGFillMode;
					}
				}
			}

			set
			{
				SetBGFillMode(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public string Caption
		{
			get
			{
				{
					{
						return FCaption;
					}
				}
			}

			set
			{
				SetUnitLabel(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorBakG
		{
			get
			{
				{
					{
						return FColorBakG;
					}
				}
			}

			set
			{
				SetColorBakG(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorCover
		{
			get
			{
				{
					{
						return FColorCover;
					}
				}
			}

			set
			{
				SetColorCover(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorScale
		{
			get
			{
				{
					{
						return FColorScale;
					}
				}
			}

			set
			{
				SetColorScale(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public BelsaRel.TColorScheme ColorScheme
		{
			get
			{
				{
					{
						return FColorScheme;
					}
				}
			}

			set
			{
				SetColorScheme(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorSclBkLow
		{
			get
			{
				{
					{
						return FColorBakGLow;
					}
				}
			}

			set
			{
				SetColorBakgLow(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorSclBkNorm
		{
			get
			{
				{
					{
						return FColorBakGNorm;
					}
				}
			}

			set
			{
				SetColorBakgNorm(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor ColorSclBkHigh
		{
			get
			{
				{
					{
						return FColorBakGHigh;
					}
				}
			}

			set
			{
				SetColorBakgHigh(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(TDragKind.dkDrag)))]
		public new TDragKind DragKind
		{
			get
			{
				{
					{
						return base.DragKind;
					}
				}
			}

			set
			{
				base.DragKind = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(TCursor.crDrag)))]
		public new TCursor DragCursor
		{
			get
			{
				{
					{
						return base.DragCursor;
					}
				}
			}

			set
			{
				base.DragCursor = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(TDragMode.dmManual)))]
		public new TDragMode DragMode
		{
			get
			{
				{
					{
						return base.DragMode;
					}
				}
			}

			set
			{
				base.DragMode = value;
			}
		}

		public Borland.Vcl.TFont get_Font()
		{
			{
				return base.Font;
			}
		}

		public void set_Font(Borland.Vcl.TFont Value)
		{
			base.Font = Value;
		}

		public bool stored_Font()
		{
			{
				return base.stored_Font();
			}
		}

		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TFont FontCaption
		{
			get
			{
				{
					{
						return FFontCaption;
					}
				}
			}

			set
			{
				SetFontCaption(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public BelsaRel.TFrameStyle FrameStyle
		{
			get
			{
				{
					{
						return FFrameStyle;
					}
				}
			}

			set
			{
				SetFrameStyle(value);
			}
		}

		public string get_Hint()
		{
			{
				return base.Hint;
			}
		}

		public void set_Hint(string Value)
		{
			base.Hint = Value;
		}

		public bool stored_Hint()
		{
			{
				return base.stored_Hint();
			}
		}

		[System.ComponentModel.Browsable(true)]
		public bool LimWatchHighOn
		{
			get
			{
				{
					{
						return FLimWatHighOn;
					}
				}
			}

			set
			{
				SetLimWatHighOn(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public bool LimWatchLowOn
		{
			get
			{
				{
					{
						return FLimWatLowOn;
					}
				}
			}

			set
			{
				SetLimWatLowOn(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor LimWatchActColor
		{
			get
			{
				{
					{
						return FLimWatActCol;
					}
				}
			}

			set
			{
				SetLimWatActCol(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public Borland.Vcl.TColor LimWatchPsvColor
		{
			get
			{
				{
					{
						return FLimWatPsvCol;
					}
				}
			}

			set
			{
				SetLimWatPsvCol(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public bool Logarithmic
		{
			get
			{
				{
					{
						return FLogarithmic;
					}
				}
			}

			set
			{
				SetLogarithmic(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public double ThresholdLow
		{
			get
			{
				{
					{
						return FLowThreshold;
					}
				}
			}

			set
			{
				SetLowThreshold(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public double ThresholdHigh
		{
			get
			{
				{
					{
						return FHighThreshold;
					}
				}
			}

			set
			{
				SetHighThreshold(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public double MeterMinValue
		{
			get
			{
				{
					{
						return FMinValue;
					}
				}
			}

			set
			{
				SetMinValue(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public double MeterMaxValue
		{
			get
			{
				{
					{
						return FMaxValue;
					}
				}
			}

			set
			{
				SetMaxValue(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public int MeterDecPlaces
		{
			get
			{
				{
					{
						return FDecPlaces;
					}
				}
			}

			set
			{
				SetDecPlaces(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public int MeterNrTicks
		{
			get
			{
				{
					{
						return FNrTicks;
					}
				}
			}

			set
			{
				SetNrTicks(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public ValroLia.TMeterLayout MeterLayout
		{
			get
			{
				{
					{
						return FMeterLayout;
					}
				}
			}

			// Assigning a layout other than mlCirc120 or mlCirc300 throws.
			set
			{
				SetMeterLayout(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public bool MeterShortTicks
		{
			get
			{
				{
					{
						return FShortTicks;
					}
				}
			}

			set
			{
				SetShortTicks(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public bool MeterScaleLine
		{
			get
			{
				{
					{
						return FScaleLine;
					}
				}
			}

			set
			{
				SetScaleLine(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public ValroLia.TNeedleLayout NeedleLayout
		{
			get
			{
				{
					{
						return FNeedleLayout;
					}
				}
			}

			set
			{
				SetNeedleLayout(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public ValroLia.TNeedleLayout NeedleLayoutSec
		{
			get
			{
				{
					{
						return FNeedle2Layout;
					}
				}
			}

			set
			{
				SetNeedle2Layout(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(- 1)))]
		public new bool ParentFont
		{
			get
			{
				{
					{
						return base.ParentFont;
					}
				}
			}

			set
			{
				base.ParentFont = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue(((short)(- 1)))]
		public new bool ParentShowHint
		{
			get
			{
				{
					{
						return base.ParentShowHint;
					}
				}
			}

			set
			{
				base.ParentShowHint = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public int RimBottom
		{
			get
			{
				{
					{
						return FBRim;
					}
				}
			}

			set
			{
				SetBRim(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public int RimTop
		{
			get
			{
				{
					{
						return FTRim;
					}
				}
			}

			set
			{
				SetTRim(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public int RimSide
		{
			get
			{
				{
					{
						return FSRim;
					}
				}
			}

			set
			{
				SetSRim(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public double ScaleBkWidth
		{
			get
			{
				{
					{
						return FScaleBakWidth;
					}
				}
			}

			set
			{
				SetScaleBkWidth(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public bool ScaleBkVisible
		{
			get
			{
				{
					{
						return FScaleBkVis;
					}
				}
			}

			set
			{
				SetScaleBkVis(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public bool ScaleVisible
		{
			get
			{
				{
					{
						return FScaleVis;
					}
				}
			}

			set
			{
				SetScaleVis(value);
			}
		}

		public bool get_ShowHint()
		{
			{
				return base.ShowHint;
			}
		}

		public void set_ShowHint(bool Value)
		{
			base.ShowHint = Value;
		}

		public bool stored_ShowHint()
		{
			{
				return base.stored_ShowHint();
			}
		}

		[System.ComponentModel.Browsable(true)]
		public double Value
		{
			get
			{
				{
					{
						return FValue;
					}
				}
			}

			set
			{
				SetValue(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public double ValueSec
		{
			get
			{
				{
					{
						return FValue2;
					}
				}
			}

			set
			{
				SetValue2(value);
			}
		}

		public bool get_Visible()
		{
			{
				return base.Visible;
			}
		}

		public void set_Visible(bool Value)
		{
			base.Visible = Value;
		}

		public bool stored_Visible()
		{
			{
				return base.stored_Visible();
			}
		}

		public ValroLia.TBeforeDrawNeedleEvent get_OnBeforeDrawNeedle()
		{
			{
				return FOnBefDrawNeedle;
			}
		}

		public void set_OnBeforeDrawNeedle(ValroLia.TBeforeDrawNeedleEvent Value)
		{
			FOnBefDrawNeedle = Value;
		}

		/// <summary>
		/// add stores the given handler as the only one, replacing any earlier handler; remove
		/// clears it only when given the handler currently stored.
		/// </summary>
		public event ValroLia.TBeforeDrawNeedleEvent OnBeforeDrawNeedle
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnBeforeDrawNeedle(value);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object.Equals(get_OnBeforeDrawNeedle(), value)))
				{
					set_OnBeforeDrawNeedle(null);
				}
			}
		}

		public ValroLia.TmtBeforeDrawScaleLabelEvent get_OnBeforeDrawScaleLabel()
		{
			{
				return FOnBefDrawSclLab;
			}
		}

		public void set_OnBeforeDrawScaleLabel(ValroLia.TmtBeforeDrawScaleLabelEvent Value)
		{
			FOnBefDrawSclLab = Value;
		}

		/// <summary>
		/// Same single-handler rule as OnBeforeDrawNeedle.
		/// </summary>
		public event ValroLia.TmtBeforeDrawScaleLabelEvent OnBeforeDrawScaleLabel
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnBeforeDrawScaleLabel(value);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object.Equals(get_OnBeforeDrawScaleLabel(), value)))
				{
					set_OnBeforeDrawScaleLabel(null);
				}
			}
		}

		public Borland.Vcl.TNotifyEvent get_OnClick()
		{
			{
				return base.OnClick;
			}
		}

		public void set_OnClick(Borland.Vcl.TNotifyEvent Value)
		{
			base.OnClick = Value;
		}

		public bool stored_OnClick()
		{
			{
				return base.stored_OnClick();
			}
		}

		public Borland.Vcl.TNotifyEvent get_OnDblClick()
		{
			{
				return base.OnDblClick;
			}
		}

		public void set_OnDblClick(Borland.Vcl.TNotifyEvent Value)
		{
			base.OnDblClick = Value;
		}

		public Borland.Vcl.TDragDropEvent get_OnDragDrop()
		{
			{
				return base.OnDragDrop;
			}
		}

		public void set_OnDragDrop(Borland.Vcl.TDragDropEvent Value)
		{
			base.OnDragDrop = Value;
		}

		public Borland.Vcl.TDragOverEvent get_OnDragOver()
		{
			{
				return base.OnDragOver;
			}
		}

		public void set_OnDragOver(Borland.Vcl.TDragOverEvent Value)
		{
			base.OnDragOver = Value;
		}

		public Borland.Vcl.TEndDragEvent get_OnEndDrag()
		{
			{
				return base.OnEndDrag;
			}
		}

		public void set_OnEndDrag(Borland.Vcl.TEndDragEvent Value)
		{
			base.OnEndDrag = Value;
		}

		public ValroLia.TMeterRenderedEvent get_OnMeterRendered()
		{
			{
				return FOnMeterRendered;
			}
		}

		public void set_OnMeterRendered(ValroLia.TMeterRenderedEvent Value)
		{
			FOnMeterRendered = Value;
		}

		/// <summary>
		/// Same single-handler rule; the handler runs near the end of each Paint.
		/// </summary>
		public event ValroLia.TMeterRenderedEvent OnMeterRendered
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnMeterRendered(value);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object.Equals(get_OnMeterRendered(), value)))
				{
					set_OnMeterRendered(null);
				}
			}
		}

		public Borland.Vcl.TMouseMoveEvent get_OnMouseMove()
		{
			{
				return base.OnMouseMove;
			}
		}

		public void set_OnMouseMove(Borland.Vcl.TMouseMoveEvent Value)
		{
			base.OnMouseMove = Value;
		}

		public ValroLia.TMouseMoveInMeterEvent get_OnMouseMoveInMeter()
		{
			{
				return FOnMMvInMeter;
			}
		}

		public void set_OnMouseMoveInMeter(ValroLia.TMouseMoveInMeterEvent Value)
		{
			FOnMMvInMeter = Value;
		}

		/// <summary>
		/// Same single-handler rule; fired from the mouse-move message handler.
		/// </summary>
		public event ValroLia.TMouseMoveInMeterEvent OnMouseMoveInMeter
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnMouseMoveInMeter(value);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object.Equals(get_OnMouseMoveInMeter(), value)))
				{
					set_OnMouseMoveInMeter(null);
				}
			}
		}

		public Borland.Vcl.TMouseEvent get_OnMouseDown()
		{
			{
				return base.OnMouseDown;
			}
		}

		public void set_OnMouseDown(Borland.Vcl.TMouseEvent Value)
		{
			base.OnMouseDown = Value;
		}

		public Borland.Vcl.TMouseEvent get_OnMouseUp()
		{
			{
				return base.OnMouseUp;
			}
		}

		public void set_OnMouseUp(Borland.Vcl.TMouseEvent Value)
		{
			base.OnMouseUp = Value;
		}

		public Borland.Vcl.TNotifyEvent get_OnNormalRange()
		{
			{
				return FOnNormalRange;
			}
		}

		public void set_OnNormalRange(Borland.Vcl.TNotifyEvent Value)
		{
			FOnNormalRange = Value;
		}

		/// <summary>
		/// Same single-handler rule as the other events; raised from the value setters while the
		/// value lies between the thresholds.
		/// </summary>
		public event Borland.Vcl.TNotifyEvent OnNormalRange
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnNormalRange(value);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object.Equals(get_OnNormalRange(), value)))
				{
					set_OnNormalRange(null);
				}
			}
		}

		public Borland.Vcl.TNotifyEvent get_OnOverFlow()
		{
			{
				return FOnOverFlow;
			}
		}

		public void set_OnOverFlow(Borland.Vcl.TNotifyEvent Value)
		{
			FOnOverFlow = Value;
		}

		public event Borland.Vcl.TNotifyEvent OnOverFlow
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnOverFlow(value);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object.Equals(get_OnOverFlow(), value)))
				{
					set_OnOverFlow(null);
				}
			}
		}

		public Borland.Vcl.TStartDragEvent get_OnStartDrag()
		{
			{
				return base.OnStartDrag;
			}
		}

		public void set_OnStartDrag(Borland.Vcl.TStartDragEvent Value)
		{
			base.OnStartDrag = Value;
		}

		public Borland.Vcl.TNotifyEvent get_OnUnderFlow()
		{
			{
				return FOnUnderFlow;
			}
		}

		public void set_OnUnderFlow(Borland.Vcl.TNotifyEvent Value)
		{
			FOnUnderFlow = Value;
		}

		public event Borland.Vcl.TNotifyEvent OnUnderFlow
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnUnderFlow(value);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object.Equals(get_OnUnderFlow(), value)))
				{
					set_OnUnderFlow(null);
				}
			}
		}

		/// <summary>
		/// Forces the type initializer of ValroLia.Units.ValroLia to run before TMeter is used, so
		/// its static members such as SMALLPOSNUM are set when the setters read them.
		/// </summary>
		static TMeter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ValroLia.Units.ValroLia).TypeHandle);
		}
	}
}
