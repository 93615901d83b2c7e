/*
 * Draws a labelled numeric readout: a caption on the left, a framed box holding a formatted
 * number, and a caption on the right, laid out horizontally by LeftSpace and LabelWidth. Each
 * public property writes through a setter that stores the field and, only when the value changed,
 * calls Paint at once, so every change redraws the control immediately. Paint builds the whole
 * image in an off-screen bitmap, formats FLabValue by display type, applies the separator and
 * plus-sign rules, lets OnBeforeDisplay rewrite the text, swaps in the overflow indicator if it
 * will not fit, and copies the bitmap to the canvas. MouseMove records which of the three
 * horizontal regions the pointer is over.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using BelsaRel;
using IxtaDex.Units;

namespace IxtaDex
{

	[Borland.Delphi.TUnitNameAttribute("IxtaDex")]
	public class TNumLab : Borland.Vcl.TGraphicControl
	{
		/// <summary>
		/// Pixel width of the left caption region; the number box starts at this x. SetLeftSpace
		/// keeps it between 0 and Width.
		/// </summary>
		internal int FLeftSpace;
		/// <summary>
		/// When true, Paint still draws the captions and frame but skips the number.
		/// </summary>
		internal bool FEmpty;
		/// <summary>
		/// Inner width of the number box. The box spans FLeftSpace to FLeftSpace + FLabWidth + 2,
		/// and the right caption region begins after it.
		/// </summary>
		internal int FLabWidth;
		/// <summary>
		/// Precision handed to Format for the number. SetDecP keeps it in 0..15, and dtInt does not
		/// use it.
		/// </summary>
		internal int FDecP;
		/// <summary>
		/// Chooses the decimal separator that Paint forces into the number: true gives ',' and
		/// false gives '.'.
		/// </summary>
		internal bool FComma;
		internal bool FPlusSign;
		/// <summary>
		/// When true, the bitmap background is white and Paint copies it with MERGEPAINT instead of
		/// SRCCOPY.
		/// </summary>
		internal bool FTransParent;
		internal string FLeftText;
		internal string FRightText;
		internal TFrameStyle FFrameStyle;
		internal string FStateText;
		internal Borland.Vcl.TAlignment FAlignment;
		internal Borland.Vcl.TAlignment FLTAlignment;
		internal Borland.Vcl.TAlignment FRTAlignment;
		/// <summary>
		/// Region under the pointer at the last MouseMove: 0 for the left caption, 1 for the number
		/// box, 2 for the right area.
		/// </summary>
		internal int FMouseAreaCode;
		/// <summary>
		/// Text drawn in place of a number that is too wide for the box.
		/// </summary>
		internal string FOverFlowIndi;
		internal double FLabValue;
		internal bool FEnabled;
		internal Borland.Vcl.TColor FColorLabBakG;
		internal Borland.Vcl.TColor FColorLabText;
		internal Borland.Vcl.TColor FColorOutBakG;
		internal Borland.Vcl.TColor FColorOutText;
		/// <summary>
		/// Bevel line colours. SetColorScheme switches the gray and white ones between fixed and
		/// system colours.
		/// </summary>
		internal Borland.Vcl.TColor FColBlackLine;
		internal Borland.Vcl.TColor FColGrayLine;
		internal Borland.Vcl.TColor FColWhiteLine;
		internal TColorScheme FColorScheme;
		internal TDisplay FDisplayType;
		internal string FDtFormat;
		/// <summary>
		/// Single handler that Paint calls with the number text by reference, just before the
		/// overflow check.
		/// </summary>
		internal TBeforeDisplayEvent FOnBeforeDisplay;

		// procedure TNumLab.SetLeftSpace(Value: Integer);
		internal void SetLeftSpace(int Value)
		{
			// Negative values and repeats of the current value are ignored. Values past Width are
			// clamped, so with Width 160 a request of 200 stores 160. The comparison uses the
			// unclamped value, so asking for 200 again repaints again.
			if (((Value != FLeftSpace) && (Value >= 0)))
			{
				FLeftSpace = Value;
				if (FLeftSpace > Width)
				{
					FLeftSpace = Width;
				}
				// Paint is called directly, so the change is drawn now rather than on a later
				// repaint.
				Paint();
			}
		}

		// procedure TNumLab.SetColorLabBakG(Value: TColor);
		internal void SetColorLabBakG(Borland.Vcl.TColor Value)
		{
			if ((Value != FColorLabBakG))
			{
				FColorLabBakG = Value;
				Paint();
			}
		}

		// procedure TNumLab.SetColorLabText(Value: TColor);
		internal void SetColorLabText(Borland.Vcl.TColor Value)
		{
			if ((Value != FColorLabText))
			{
				FColorLabText = Value;
				Paint();
			}
		}

		// procedure TNumLab.SetColorOutBakG(Value: TColor);
		internal void SetColorOutBakG(Borland.Vcl.TColor Value)
		{
			if ((Value != FColorOutBakG))
			{
				FColorOutBakG = Value;
				Paint();
			}
		}

		// procedure TNumLab.SetColorOutText(Value: TColor);
		internal void SetColorOutText(Borland.Vcl.TColor Value)
		{
			if ((Value != FColorOutText))
			{
				FColorOutText = Value;
				Paint();
			}
		}

		// procedure TNumLab.SetColorScheme(Value: TColorScheme);
		internal void SetColorScheme(TColorScheme Value)
		{
			if ((Value != FColorScheme))
			{
				FColorScheme = Value;
				// csStandard uses fixed gray and white; any other scheme takes the system button
				// shadow and highlight colours, so the bevel follows the desktop colours.
				if ((FColorScheme == TColorScheme.csStandard))
				{
					FColGrayLine = TColor.clGray;
					FColWhiteLine = TColor.clWhite;
				}
				else
				{
					FColGrayLine = TColor.clBtnShadow;
					FColWhiteLine = TColor.clBtnHighlight;
				}
				Paint();
			}
		}

		// procedure TNumLab.SetFrameStyle(value: TFrameStyle);
		internal void SetFrameStyle(TFrameStyle value)
		{
			if ((value != FFrameStyle))
			{
				FFrameStyle = value;
				Paint();
			}
		}

		// procedure TNumLab.SetFComma(value: Boolean);
		internal void SetFComma(bool value)
		{
			if ((value != FComma))
			{
				FComma = value;
				Paint();
			}
		}

		// procedure TNumLab.SetFPlusSign(value: Boolean);
		internal void SetFPlusSign(bool value)
		{
			if ((value != FPlusSign))
			{
				FPlusSign = value;
				Paint();
			}
		}

		// procedure TNumLab.SetAlignment(value: TAlignment);
		internal void SetAlignment(Borland.Vcl.TAlignment value)
		{
			if ((value != FAlignment))
			{
				FAlignment = value;
				Paint();
			}
		}

		// procedure TNumLab.SetLTAlignment(value: TAlignment);
		internal void SetLTAlignment(Borland.Vcl.TAlignment value)
		{
			if ((value != FLTAlignment))
			{
				FLTAlignment = value;
				Paint();
			}
		}

		// procedure TNumLab.SetRTAlignment(value: TAlignment);
		internal void SetRTAlignment(Borland.Vcl.TAlignment value)
		{
			if ((value != FRTAlignment))
			{
				FRTAlignment = value;
				Paint();
			}
		}

		// procedure TNumLab.SetLabWidth(value: Integer);
		internal void SetLabWidth(int value)
		{
			// Unlike LeftSpace and Precision, any width is stored here, including zero or
			// negative, and Paint uses it as given.
			if ((value != FLabWidth))
			{
				FLabWidth = value;
				Paint();
			}
		}

		// procedure TNumLab.SetLabValue(value: double);
		internal void SetLabValue(double value)
		{
			// Repaints only when the new double differs. NaN never compares equal, so assigning
			// NaN repaints every time.
			if ((value != FLabValue))
			{
				FLabValue = value;
				Paint();
			}
		}

		// procedure TNumLab.SetStateText(value: string);
		internal void SetStateText(string value)
		{
			if ((System.String.CompareOrdinal(value, FStateText) != 0))
			{
				FStateText = value;
				Paint();
			}
		}

		// procedure TNumLab.SetEmpty(value: Boolean);
		internal void SetEmpty(bool value)
		{
			if ((value != FEmpty))
			{
				FEmpty = value;
				Paint();
			}
		}

		// procedure TNumLab.SetTransparent(value: Boolean);
		internal void SetTransparent(bool value)
		{
			if ((value != FTransParent))
			{
				FTransParent = value;
				// Turning transparency on goes through Invalidate, because a direct Paint would
				// merge onto whatever is already on the canvas. Turning it off just repaints,
				// since the opaque bitmap covers the whole control.
				if (FTransParent)
				{
					Invalidate();
				}
				else
				{
					Paint();
				}
			}
		}

		// procedure TNumLab.SetDecP(value: Integer);
		internal void SetDecP(int value)
		{
			// Negative values are ignored and values above 15 are clamped, so Precision = 20
			// stores 15.
			if (((value != FDecP) && (value >= 0)))
			{
				if ((value > 15))
				{
					value = 15;
				}
				FDecP = value;
				Paint();
			}
		}

		// procedure TNumLab.SetDtFormat(value: string);
		internal void SetDtFormat(string value)
		{
			if ((System.String.CompareOrdinal(value, FDtFormat) != 0))
			{
				FDtFormat = value;
				Paint();
			}
		}

		// procedure TNumLab.SetLeftText(value: string);
		internal void SetLeftText(string value)
		{
			// Ordinal comparison, so a change in letter case counts as a change. A null value
			// compares unequal to any non-null text and is stored as is.
			if ((System.String.CompareOrdinal(value, FLeftText) != 0))
			{
				FLeftText = value;
				Paint();
			}
		}

		// procedure TNumLab.SetRightText(value: string);
		internal void SetRightText(string value)
		{
			if ((System.String.CompareOrdinal(value, FRightText) != 0))
			{
				FRightText = value;
				Paint();
			}
		}

		// procedure TNumLab.SetOverFlowIndi(value: string);
		internal void SetOverFlowIndi(string value)
		{
			if ((System.String.CompareOrdinal(value, FOverFlowIndi) != 0))
			{
				FOverFlowIndi = value;
				Paint();
			}
		}

		// procedure TNumLab.SetDisplayType(value: TDisplay);
		internal void SetDisplayType(TDisplay value)
		{
			if ((value != FDisplayType))
			{
				// Accepts the enum values with an ordinal below 3, and dtInt. Any other display
				// type throws ESDLError with a message from GetLightEdMsg and leaves the current
				// type unchanged.
				if (((byte)value) < 3 || (value == TDisplay.dtInt))
				{
					FDisplayType = value;
					Paint();
				}
				else
				{
					throw new BelsaRel.ESDLError(IxtaDex.Units.IxtaDex.GetLightEdMsg("TNumLab: Invalid Format"));
				}
			}
		}

		// procedure TNumLab.SetEnabled(value: Boolean);
		internal void SetEnabled(bool value)
		{
			// FEnabled is kept alongside the base value because the Enabled property reads it, and
			// Paint picks normal or two-pass gray drawing from it. Refresh then redraws.
			FEnabled = value;
			base.SetEnabled(value);
			Refresh();
		}


		// constructor TNumLab.Create(AOwner: TComponent);
		public TNumLab(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			// The defaults give a 160 by 28 control: 35 pixels of left caption, an 80-pixel box
			// (82 with its border) ending at x = 117, and the remaining 43 pixels for the right
			// caption.
			Width = 160;
			Height = 28 ;
			FLeftText = "";
			FRightText = "";
			FLeftSpace = 35;
			FFrameStyle = BelsaRel.TFrameStyle.fsSunkenThin;
			FEmpty = false;
			FEnabled = true;
			FComma = false;
			FPlusSign = false;
			FMouseAreaCode = 0;
			FLabWidth = 80;
			FDecP = 2;
			FDisplayType = TDisplay.dtFixP;
			FDtFormat = "mmm-dd, yyyy";
			FColorLabText = TColor.clBlack;
			FColorOutText = TColor.clBlack;
			FColorLabBakG = TColor.clBtnFace;
			FColorOutBakG = TColor.clBtnFace;
			FTransParent = false;
			FColorScheme = TColorScheme.csStandard;
			FColBlackLine = TColor.clBlack;
			FColGrayLine = TColor.clGray;
			FColWhiteLine = TColor.clWhite;
			FOverFlowIndi = "*********";
			FAlignment = Borland.Vcl.TAlignment.taCenter;
			FLTAlignment = Borland.Vcl.TAlignment.taRightJustify;
			FRTAlignment = Borland.Vcl.TAlignment.taLeftJustify;
			FLabValue = 0.0;
			FStateText = "undefined";
			FOnBeforeDisplay = null;
		}

		// destructor TNumLab.Destroy();
		public override void Destroy()
		{
			// Disposed_ guards base.Destroy, so a second Destroy call does nothing.
			if (!Disposed_)
			{
				base.Destroy();
				Disposed_ = true;
			}
		}

		// procedure TNumLab.MouseMove(Shift: TShiftState; X, Y: Integer);
		protected internal override void MouseMove(TShiftState Shift, int X, int Y)
		{
			// The thresholds are strict. With the defaults (LeftSpace 35, LabelWidth 80), X = 35
			// gives 0, X = 36 gives 1, X = 115 gives 1 and X = 116 gives 2.
			FMouseAreaCode = 0;
			if ((X > FLeftSpace))
			{
				FMouseAreaCode = 1;
			}
			if ((X > (FLeftSpace + FLabWidth)))
			{
				FMouseAreaCode = 2;
			}
			// The code is set before base.MouseMove, so an OnMouseMove handler that reads
			// MouseAreaCode sees the region for this move.
			base.MouseMove(Shift, X, Y);
		}

		/// <summary>
		/// Read-only and hidden from the designer. It changes only on MouseMove, so it keeps its
		/// last value after the pointer leaves.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(false)]
		public int MouseAreaCode
		{
			get
			{
				return FMouseAreaCode;
			}
		}

	  
		// procedure TNumLab.Paint;
		protected internal override void Paint()
		{
			string s = default(string);
			// Draws only when the control is visible or in the designer; a hidden control at run
			// time skips all the work.
			if ((Visible || ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)))
			{
				Canvas.Font = Font;
				// Height of a fixed sample string, used to centre every line of text vertically.
				// For example, Height 28 with a text height of 16 puts the text top at (28 - 16) /
				// 2 = 6.
				var PreferredHeight = Canvas.TextHeight("(8g]}ÜÄ§");
				// Reference row for the bevel lines. DrawBoxHeight + 1 is where the inner left
				// line starts, and DrawBoxHeight + 3, which equals Height - 1, is the bottom row.
				var DrawBoxHeight = Height - 4;
				Borland.Vcl.TRect tempRect = default(Borland.Vcl.TRect);
				// Everything is composed on this bitmap, copied to the canvas in one Draw, and
				// freed at the end of the method.
				var BMP = new TBitmap();
				BMP.Width = Width;
				BMP.Height = Height;
				BMP.Canvas.Font = Font;
				// Transparent mode fills with white, the colour MERGEPAINT later leaves as the
				// destination pixels. Otherwise the outer background colour fills the whole
				// control.
				if (FTransParent)
				{
					BMP.Canvas.Pen.Color = TColor.clWhite;
					BMP.Canvas.Brush.Color = TColor.clWhite;
				}
				else
				{
					BMP.Canvas.Pen.Color = FColorOutBakG;
					BMP.Canvas.Brush.Color = FColorOutBakG;
				}
				BMP.Canvas.Rectangle(0, 0, BMP.Width, BMP.Height);
				// left static text
				int textWidth = BMP.Canvas.TextWidth(FLeftText);
				if (FEnabled)
				{
					// left static text
					BMP.Canvas.Font.Color = FColorOutText;
					// Left caption x: 7 when left-justified, FLeftSpace - 5 - textWidth when
					// right-justified, and (FLeftSpace - textWidth) / 2 when centred. With
					// LeftSpace 35 and a 20-pixel caption these give 7, 10 and 7.
					switch (FLTAlignment)
					{
						case Borland.Vcl.TAlignment.taLeftJustify: BMP.Canvas.TextOut(7, (BMP.Height - PreferredHeight) / 2, FLeftText); break;
						case Borland.Vcl.TAlignment.taRightJustify: BMP.Canvas.TextOut(FLeftSpace - 8 - textWidth + 3, (BMP.Height - PreferredHeight) / 2, FLeftText); break;
						case Borland.Vcl.TAlignment.taCenter: BMP.Canvas.TextOut((FLeftSpace - textWidth) / 2, (BMP.Height - PreferredHeight) / 2, FLeftText); break;
						default:
							break;
					}
					;
				}
				else
				{
					// Disabled text is drawn twice: first in white, shifted one pixel right and
					// down, then in gray at the normal position. The clear brush keeps the second
					// pass from painting a background over the first.
					BMP.Canvas.Brush.Style = TBrushStyle.bsClear;
					BMP.Canvas.Font.Color = TColor.clWhite;
					switch (FLTAlignment)
					{
						case Borland.Vcl.TAlignment.taLeftJustify: BMP.Canvas.TextOut(8, (BMP.Height - PreferredHeight) / 2 + 1, FLeftText); break;
						case Borland.Vcl.TAlignment.taRightJustify: BMP.Canvas.TextOut(FLeftSpace - 8 - textWidth + 4, (BMP.Height - PreferredHeight) / 2 + 1, FLeftText); break;
						case Borland.Vcl.TAlignment.taCenter: BMP.Canvas.TextOut((FLeftSpace - textWidth) / 2 + 1, (BMP.Height - PreferredHeight) / 2 + 1, FLeftText); break;
						default:
							break;
					}
					;
					BMP.Canvas.Font.Color = TColor.clGray;
					switch (FLTAlignment)
					{
						case Borland.Vcl.TAlignment.taLeftJustify: BMP.Canvas.TextOut(7, (BMP.Height - PreferredHeight) / 2, FLeftText); break;
						case Borland.Vcl.TAlignment.taRightJustify: BMP.Canvas.TextOut(FLeftSpace - 8 - textWidth + 3, (BMP.Height - PreferredHeight) / 2, FLeftText); break;
						case Borland.Vcl.TAlignment.taCenter: BMP.Canvas.TextOut((FLeftSpace - textWidth) / 2, (BMP.Height - PreferredHeight) / 2, FLeftText); break;
						default:
							break;
					}
					;
				} // right static text
				// The right caption region starts after the box, at FLeftSpace + FLabWidth.
				textWidth = BMP.Canvas.TextWidth(FRightText);
				if (FEnabled)
				{
					BMP.Canvas.Font.Color = FColorOutText;
					// Right caption x: FLeftSpace + FLabWidth + 7 when left-justified, Width - 6 -
					// textWidth when right-justified, and the centre of the space after the box
					// plus 1 when centred. With Width 160, LeftSpace 35, LabelWidth 80 and a
					// 20-pixel caption these give 122, 134 and 115 + (160 - 115 - 20) / 2 + 1 =
					// 128.
					switch (FRTAlignment)
					{
						case Borland.Vcl.TAlignment.taLeftJustify: BMP.Canvas.TextOut(FLeftSpace + FLabWidth + 8 - 1, (BMP.Height - PreferredHeight) / 2, FRightText); break;
						case Borland.Vcl.TAlignment.taRightJustify: BMP.Canvas.TextOut(BMP.Width - 8 - textWidth + 2, (BMP.Height - PreferredHeight) / 2, FRightText); break;
						case Borland.Vcl.TAlignment.taCenter: BMP.Canvas.TextOut(FLeftSpace + FLabWidth + (BMP.Width - FLeftSpace - FLabWidth - textWidth) / 2 + 1 , (BMP.Height - PreferredHeight) / 2, FRightText); break;
						default:
							break;
					}
					;
				}
				else
				{
					BMP.Canvas.Brush.Style = TBrushStyle.bsClear;
					BMP.Canvas.Font.Color = TColor.clWhite;
					switch (FRTAlignment)
					{
						case Borland.Vcl.TAlignment.taLeftJustify: BMP.Canvas.TextOut(FLeftSpace + FLabWidth + 8, (BMP.Height - PreferredHeight) / 2 + 1, FRightText); break;
						case Borland.Vcl.TAlignment.taRightJustify: BMP.Canvas.TextOut(BMP.Width - 8 - textWidth + 1, (BMP.Height - PreferredHeight) / 2 + 1, FRightText); break;
						case Borland.Vcl.TAlignment.taCenter: BMP.Canvas.TextOut(FLeftSpace + FLabWidth + (BMP.Width - FLeftSpace - FLabWidth - textWidth) / 2 + 2 , (BMP.Height - PreferredHeight) / 2 + 1, FRightText); break;
						default:
							break;
					}
					;
					BMP.Canvas.Font.Color = TColor.clGray;
					switch (FRTAlignment)
					{
						case Borland.Vcl.TAlignment.taLeftJustify: BMP.Canvas.TextOut(FLeftSpace + FLabWidth + 8 - 1, (BMP.Height - PreferredHeight) / 2, FRightText); break;
						case Borland.Vcl.TAlignment.taRightJustify: BMP.Canvas.TextOut(BMP.Width - 8 - textWidth + 2, (BMP.Height - PreferredHeight) / 2, FRightText); break;
						case Borland.Vcl.TAlignment.taCenter: BMP.Canvas.TextOut(FLeftSpace + FLabWidth + (BMP.Width - FLeftSpace - FLabWidth - textWidth) / 2 + 1 , (BMP.Height - PreferredHeight) / 2, FRightText); break;
						default:
							break;
					}
					;
				}
				// Outline pen: fsNone uses the box fill colour so no border shows, fsSunkenTop
				// uses white, and the other styles start with gray.
				if ((FFrameStyle == TFrameStyle.fsNone))
				{
					BMP.Canvas.Pen.Color = FColorLabBakG;
				}
				else if ((FFrameStyle == TFrameStyle.fsSunkenTop))
				{
					BMP.Canvas.Pen.Color = FColWhiteLine;
				}
				else
				{
					BMP.Canvas.Pen.Color = FColGrayLine;
				}
				BMP.Canvas.Brush.Color = FColorLabBakG;
				// fsNone and fsFlatThin draw a plain full-height rectangle. The other styles stop
				// one pixel short, leaving the bottom row for the bevel line at DrawBoxHeight + 3.
				if (((FFrameStyle == TFrameStyle.fsNone) || (FFrameStyle == TFrameStyle.fsFlatThin)))
				{
					BMP.Canvas.Rectangle(FLeftSpace, 0, FLeftSpace + FLabWidth + 2, BMP.Height);
				}
				else
				{
					BMP.Canvas.Rectangle(FLeftSpace, 0, FLeftSpace + FLabWidth + 2, BMP.Height - 1);
					BMP.Canvas.Pen.Color = FColWhiteLine;
					// Each bevelled style draws the same two lines. One is an inner top-left L
					// from (FLeftSpace + 1, DrawBoxHeight + 1) up to row 1 and across. The other
					// is a bottom-right L along row DrawBoxHeight + 3 and up column FLeftSpace +
					// FLabWidth + 2. The styles differ only in the pen colours; fsRaisedThin uses
					// white, then black.
					if ((FFrameStyle == TFrameStyle.fsRaisedThin))
					{
						BMP.Canvas.Pen.Color = FColWhiteLine;
						BMP.Canvas.MoveTo(FLeftSpace + 1, DrawBoxHeight + 1);
						BMP.Canvas.LineTo(FLeftSpace + 1, 1);
						BMP.Canvas.LineTo(FLeftSpace + FLabWidth + 1, 1);
						BMP.Canvas.Pen.Color = FColBlackLine;
						BMP.Canvas.MoveTo(FLeftSpace + 1, DrawBoxHeight + 3);
						BMP.Canvas.LineTo(FLeftSpace + FLabWidth + 2, DrawBoxHeight + 3);
						BMP.Canvas.LineTo(FLeftSpace + FLabWidth + 2, 0);
					}
					
					if ((FFrameStyle == TFrameStyle.fsSunkenBottom))
					{
						BMP.Canvas.Pen.Color = FColWhiteLine;
						BMP.Canvas.MoveTo(FLeftSpace + 1, DrawBoxHeight + 1);
						BMP.Canvas.LineTo(FLeftSpace + 1, 1);
						BMP.Canvas.LineTo(FLeftSpace + FLabWidth + 1, 1);
						BMP.Canvas.MoveTo(FLeftSpace + 1, DrawBoxHeight + 3);
						BMP.Canvas.LineTo(FLeftSpace + FLabWidth + 2, DrawBoxHeight + 3);
						BMP.Canvas.LineTo(FLeftSpace + FLabWidth + 2, 0);
					}
					
					if ((FFrameStyle == TFrameStyle.fsSunkenTop))
					{
						BMP.Canvas.Pen.Color = FColGrayLine;
						BMP.Canvas.MoveTo(FLeftSpace + 1, DrawBoxHeight + 1);
						BMP.Canvas.LineTo(FLeftSpace + 1, 1);
						BMP.Canvas.LineTo(FLeftSpace + FLabWidth + 1, 1);
						BMP.Canvas.MoveTo(FLeftSpace + 1, DrawBoxHeight + 3);
						BMP.Canvas.LineTo(FLeftSpace + FLabWidth + 2, DrawBoxHeight + 3);
						BMP.Canvas.LineTo(FLeftSpace + FLabWidth + 2, 0);
					}
					
					// fsSunkenThin reverses the raised colours: black on the top-left line and
					// white on the bottom-right line.
					if ((FFrameStyle == TFrameStyle.fsSunkenThin))
					{
						BMP.Canvas.Pen.Color = FColBlackLine;
						BMP.Canvas.MoveTo(FLeftSpace + 1, DrawBoxHeight + 1);
						BMP.Canvas.LineTo(FLeftSpace + 1, 1);
						BMP.Canvas.LineTo(FLeftSpace + FLabWidth + 1, 1);
						BMP.Canvas.Pen.Color = FColWhiteLine;
						BMP.Canvas.MoveTo(FLeftSpace + 1, DrawBoxHeight + 3);
						BMP.Canvas.LineTo(FLeftSpace + FLabWidth + 2, DrawBoxHeight + 3);
						BMP.Canvas.LineTo(FLeftSpace + FLabWidth + 2, 0);
					}
					
				}
				/* Paint Number */
				if (!FEmpty)
				{
					// Each format uses width 1 and FDecP as the precision. With FDecP 2, dtFixP
					// turns 3.14159 into "3.14". Any display type not listed leaves s null here,
					// for OnBeforeDisplay to fill.
					switch (DisplayType)
					{
						case TDisplay.dtFloat: s = Borland.Vcl.Units.SysUtils.Format("%*.*g", new object[] { 1, FDecP, FLabValue }); break;
						case TDisplay.dtFixP: s = Borland.Vcl.Units.SysUtils.Format("%*.*f", new object[] { 1, FDecP, FLabValue }); break;
						case TDisplay.dtExp: s = Borland.Vcl.Units.SysUtils.Format("%*.*e", new object[] { 1, FDecP, FLabValue }); break;
						// dtInt rounds with Math.Round's default midpoint rule, which rounds
						// halves to even, so 2.5 shows as 2 and 3.5 as 4.
						case TDisplay.dtInt: {
							var IntDecP = 0;
							// dtInt rounds the value to the nearest long. Values outside the long
							// range, and NaN, are written in fixed point with no decimals.
							s = System.Math.Abs(FLabValue) < 9.2E18
								? Borland.Vcl.Units.SysUtils.Format("%*.*d", new object[] { 1, IntDecP, checked((long)(System.Math.Round(FLabValue))) })
								: Borland.Vcl.Units.SysUtils.Format("%*.*f", new object[] { 1, IntDecP, FLabValue });
						}
							break;
						default:
							break;
					}
					;
					// conditional number formats
					if ((((((DisplayType != TDisplay.dtDateTime) && (DisplayType != TDisplay.dtHex)) && (DisplayType != TDisplay.dtBin)) && (DisplayType != TDisplay.dtState))))
					{
						// Every '.' or ',' is swapped so the text holds only the chosen separator,
						// whichever one Format produced. With Comma true, "1234.50" becomes
						// "1234,50". The swap keeps the string length, so the index loop stays
						// valid.
						if (FComma)
						{
							if (s != null)
							{
								for (int i = 0; i < s.Length; i++)
								{
									if ((s[i] == '.'))
									{
										s = s.Remove(i, 1).Insert(i, ",");
									}
								}
							}
						}
						else
						{
							if (s != null)
							{
								for (int i = 0; i < s.Length; i++)
								{
									if ((s[i] == ','))
									{
										s = s.Remove(i, 1).Insert(i, ".");
									}
								}
							}
						}
						// Only strictly positive values get a '+', so zero and negative values do
						// not. It is added after the separator swap.
						if (((FPlusSign && (FLabValue > 0))))
						{
							s = "+" + s;
						}
					}
					// The handler may replace s by reference. Its result still goes through the
					// overflow check below.
					if ((FOnBeforeDisplay!=null))
					{
						FOnBeforeDisplay(this, ref s);
					}
					// Width is measured after the handler, so the handler's text decides overflow.
					// dtState text is never replaced by the indicator; the box rectangle only
					// clips it.
					textWidth = BMP.Canvas.TextWidth(s);
					// If the text is wider than the box minus a 6 pixel margin, it is replaced by
					// the overflow indicator. For example, with the default LabelWidth of 80, text
					// wider than 74 pixels shows as the indicator instead, and textWidth becomes the
					// indicator's width, so the alignment below places the indicator whole.
					if (((textWidth > (FLabWidth - 6)) && (DisplayType != TDisplay.dtState)))
					{
						s = FOverFlowIndi;
						textWidth = BMP.Canvas.TextWidth(s);
					}
					if (FEnabled)
					{
						BMP.Canvas.Font.Color = FColorLabText;
					}
					else
					{
						BMP.Canvas.Font.Color = TColor.clGray;
					}
					// Clip rectangle for the number: x from LeftSpace + 3 to LeftSpace +
					// LabelWidth - 1, and rows 2 to DrawBoxHeight + 1, inside the bevel. Text that
					// still overruns is cut off instead of being drawn over the frame.
					tempRect.Left = LeftSpace + 3;
					tempRect.Right = LeftSpace + FLabWidth - 1;
					tempRect.Top = 2;
					tempRect.Bottom = DrawBoxHeight + 1;
					// Number x: FLeftSpace + 4 when left-justified, FLeftSpace + FLabWidth - 2 -
					// textWidth when right-justified, and FLeftSpace + 2 + (FLabWidth - textWidth)
					// / 2 when centred. With the defaults and 40-pixel text these give 39, 73 and
					// 57.
					switch (FAlignment)
					{
						case Borland.Vcl.TAlignment.taLeftJustify: BMP.Canvas.TextRect(tempRect, FLeftSpace + 4, (BMP.Height - PreferredHeight) / 2, s); break;
						case Borland.Vcl.TAlignment.taRightJustify: BMP.Canvas.TextRect(tempRect, FLeftSpace + FLabWidth - 2 - textWidth, (BMP.Height - PreferredHeight) / 2, s); break;
						case Borland.Vcl.TAlignment.taCenter: BMP.Canvas.TextRect(tempRect, FLeftSpace + 2 + (FLabWidth - textWidth) / 2, (BMP.Height - PreferredHeight) / 2, s); break;
						default:
							break;
					}
					;
				}
				// In transparent mode the box area on the control canvas is filled first: with
				// FColorLabBakG when the label text is black, and with white otherwise. MERGEPAINT
				// then combines the inverted bitmap with the canvas by OR, so white bitmap pixels
				// leave the canvas unchanged.
				if (FTransParent)
				{
					if ((FColorLabText == TColor.clBlack))
					{
						Canvas.Pen.Color = FColorLabBakG;
						Canvas.Brush.Color = FColorLabBakG;
					}
					else
					{
						Canvas.Pen.Color = TColor.clWhite;
						Canvas.Brush.Color = TColor.clWhite;
					}
					Canvas.Rectangle(FLeftSpace + 2, 2, FLeftSpace + FLabWidth, Height - 2);
					Canvas.CopyMode = 0x00BB0226; // MERGEPAINT
				}
				else
				{
					// Opaque mode copies the bitmap as it is.
					Canvas.CopyMode = 0x00CC0020; // SRCCOPY
				}
				Canvas.Draw(0, 0, BMP);
				BMP.Free();
			}
		}

		// procedure TNumLab.Assign(Source: TPersistent);
		public override void Assign(System.MarshalByRefObject Source)
		{
			// Copies fields straight from another TNumLab, bypassing the setters with their range
			// checks and repaints, then paints once. Any other source goes to the base Assign.
			if (((Source) as TNumLab) !=null)
			{
				FLeftSpace = ((Source) as TNumLab).FLeftSpace;
				FEmpty = ((Source) as TNumLab).FEmpty;
				FLabWidth = ((Source) as TNumLab).FLabWidth;
				FDecP = ((Source) as TNumLab).FDecP;
				FLeftText = ((Source) as TNumLab).FLeftText;
				FRightText = ((Source) as TNumLab).FRightText;
				FFrameStyle = ((Source) as TNumLab).FFrameStyle;
				FAlignment = ((Source) as TNumLab).FAlignment;
				FRTAlignment = ((Source) as TNumLab).FRTAlignment;
				FLTAlignment = ((Source) as TNumLab).FLTAlignment;
				FOverFlowIndi = ((Source) as TNumLab).FOverFlowIndi;
				FLabValue = ((Source) as TNumLab).FLabValue;
				FStateText = ((Source) as TNumLab).FStateText;
				FTransParent = ((Source) as TNumLab).FTransParent;
				FColorLabBakG = ((Source) as TNumLab).FColorLabBakG;
				FColorLabText = ((Source) as TNumLab).FColorLabText;
				FColorOutBakG = ((Source) as TNumLab).FColorOutBakG;
				FColorOutText = ((Source) as TNumLab).FColorOutText;
				FColBlackLine = ((Source) as TNumLab).FColBlackLine;
				FColGrayLine = ((Source) as TNumLab).FColGrayLine;
				FColWhiteLine = ((Source) as TNumLab).FColWhiteLine;
				FColorScheme = ((Source) as TNumLab).FColorScheme;
				FDisplayType = ((Source) as TNumLab).FDisplayType;
				Paint();
			}
			else
			{
				base.Assign(Source);
			}
		}
		
		/// <summary>
		/// Republishes the inherited property for the designer; reads and writes go straight to the
		/// base control.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)0)]
		public new Borland.Vcl.TAlign Align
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

		/// <summary>
		/// Alignment of the number inside the box. The setter repaints only on change.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.TAlignment Alignment
		{
			get
			{
				return FAlignment;
			}
			set
			{
				SetAlignment(value);
			}
		}

		public new Borland.Vcl.TAnchors Anchors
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

		/// <summary>
		/// Forwards the inherited check that decides whether Anchors is streamed.
		/// </summary>
		public new bool stored_Anchors()
		{
				return base.stored_Anchors();
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.TColor ColorLabBakG
		{
			get
			{
				return FColorLabBakG;
			}
			set
			{
				SetColorLabBakG(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.TColor ColorLabText
		{
			get
			{
				return FColorLabText;
			}
			set
			{
				SetColorLabText(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.TColor ColorOutBakG
		{
			get
			{
				return FColorOutBakG;
			}
			set
			{
				SetColorOutBakG(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.TColor ColorOutText
		{
			get
			{
				return FColorOutText;
			}
			set
			{
				SetColorOutText(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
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

		[System.ComponentModel.BrowsableAttribute(true)]
		public bool Comma
		{
			get
			{
				return FComma;
			}
			set
			{
				SetFComma(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public TDisplay DisplayType
		{
			get
			{
				return FDisplayType;
			}
			set
			{
				SetDisplayType(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public string DTFormat
		{
			get
			{
				return FDtFormat;
			}
			set
			{
				SetDtFormat(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public bool Empty
		{
			get
			{
				return FEmpty;
			}
			set
			{
				SetEmpty(value);
			}
		}

		/// <summary>
		/// Reads FEnabled rather than the base value. SetEnabled writes both together.
		/// </summary>
		public new bool Enabled
		{
			get
			{
				return FEnabled;
			}
			set
			{
				SetEnabled(value);
			}
		}

		public new bool stored_Enabled()
		{
				return base.stored_Enabled();
		}
		
		public new Borland.Vcl.TFont Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}

		public new bool stored_Font()
		{
				return base.stored_Font();
		}

		/// <summary>
		/// Maps to FPlusSign, which Paint applies only to values above zero.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool ForcePlusSign
		{
			get
			{
				return FPlusSign;
			}
			set
			{
				SetFPlusSign(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public TFrameStyle FrameStyle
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

		[System.ComponentModel.BrowsableAttribute(true)]
		public int LabelWidth
		{
			get
			{
				return FLabWidth;
			}
			set
			{
				SetLabWidth(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public int LeftSpace
		{
			get
			{
				return FLeftSpace;
			}
			set
			{
				SetLeftSpace(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public string LeftText
		{
			get
			{
				return FLeftText;
			}
			set
			{
				SetLeftText(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.TAlignment LeftTextAlignment
		{
			get
			{
				return FLTAlignment;
			}
			set
			{
				SetLTAlignment(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public string OverflowIndicator
		{
			get
			{
				return FOverFlowIndi;
			}
			set
			{
				SetOverFlowIndi(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		public new bool ParentFont
		{
			get
			{
				return base.ParentFont;
			}
			set
			{
				base.ParentFont = value;
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		public new bool ParentShowHint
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

		[System.ComponentModel.BrowsableAttribute(true)]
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

		/// <summary>
		/// Maps to FDecP; SetDecP keeps it in the 0..15 range.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public int Precision
		{
			get
			{
				return FDecP;
			}
			set
			{
				SetDecP(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public string RightText
		{
			get
			{
				return FRightText;
			}
			set
			{
				SetRightText(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.TAlignment RightTextAlignment
		{
			get
			{
				return FRTAlignment;
			}
			set
			{
				SetRTAlignment(value);
			}
		}
		
		public new bool ShowHint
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

		public new bool stored_ShowHint()
		{
				return base.stored_ShowHint();
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public string StateText
		{
			get
			{
				return FStateText;
			}
			set
			{
				SetStateText(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public bool Transparent
		{
			get
			{
				return FTransParent;
			}
			set
			{
				SetTransparent(value);
			}
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public double Value
		{
			get
			{
				return FLabValue;
			}
			set
			{
				SetLabValue(value);
			}
		}

		/// <summary>
		/// Paint's guard reads this value, so a hidden control draws nothing at run time.
		/// </summary>
		public new bool Visible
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

		public new bool stored_Visible()
		{
				return base.stored_Visible();
		}
		
		public new Borland.Vcl.TNotifyEvent OnClick
		{
			// Synchronized makes each accessor hold a lock on the instance while it runs.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return base.OnClick;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				base.OnClick = value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public new bool stored_OnClick()
		{
				return base.stored_OnClick();
		}

		public new Borland.Vcl.TNotifyEvent OnDblClick
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return base.OnDblClick;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				base.OnDblClick = value;
			}
		}

		public new Borland.Vcl.TMouseMoveEvent OnMouseMove
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return base.OnMouseMove;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				base.OnMouseMove = value;
			}
		}

		public new Borland.Vcl.TMouseEvent OnMouseDown
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return base.OnMouseDown;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				base.OnMouseDown = value;
			}
		}

		public new Borland.Vcl.TMouseEvent OnMouseUp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get
			{
				return base.OnMouseUp;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				base.OnMouseUp = value;
			}
		}

		/// <summary>
		/// Storage accessors for the single OnBeforeDisplay handler, locked on the instance like
		/// the other event accessors.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TBeforeDisplayEvent get_OnBeforeDisplay()
		{
			return FOnBeforeDisplay;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnBeforeDisplay(TBeforeDisplayEvent Value)
		{
			FOnBeforeDisplay = Value;
		}

		/// <summary>
		/// Holds one handler only. Adding replaces any previous handler, and removing clears it
		/// only when the given delegate equals the current one, so removing a different handler
		/// does nothing.
		/// </summary>
		public event IxtaDex.TBeforeDisplayEvent OnBeforeDisplay
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnBeforeDisplay(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (object.Equals(get_OnBeforeDisplay(), value))
				{
					set_OnBeforeDisplay(null);
				}
			}
		}

		
		
	}
}
