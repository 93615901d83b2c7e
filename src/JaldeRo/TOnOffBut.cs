/*
 * Draws a two-state toggle button made of a glyph and up to four text labels placed around it, and
 * keeps buttons that share a group index on the same parent mutually exclusive. Property setters
 * store into the F-prefixed fields and then either repaint at once with Paint or call Invalidate.
 * Paint builds the whole picture in an offscreen bitmap while building a black-and-white mask in
 * FMask, then copies the result to the control canvas; the mask is used only in transparent mode.
 * A mouse press toggles FOnOff, and when the button turns on, UpdateExclusive has every sibling
 * TOnOffBut in the group check whether it must switch off; releasing the mouse raises the click.
 * LoadGlyphs fills the four state glyphs either from the user bitmaps or from a resource image
 * that ExtractGlyphs splits into quadrants.
 */
namespace JaldeRo
{
	using System;
	using Borland.Delphi;
	using Borland.Vcl;
	using BelsaRel;
	
	[Borland.Delphi.TUnitNameAttribute("JaldeRo")]
	public class TOnOffBut : Borland.Vcl.TGraphicControl
	{
		/// <summary>
		/// Current state; together with FEnabled it selects which FButImg entry Paint draws.
		/// </summary>
		internal bool FOnOff;
		/// <summary>
		/// Glyphs used for drawing, indexed [on ? 1 : 0, enabled ? 1 : 0]; all four are created in
		/// the constructor and freed in Destroy.
		/// </summary>
		internal Borland.Vcl.TBitmap[,] FButImg;
		/// <summary>
		/// Per-state bitmaps copied into FButImg when ButtonStyle is oobsUser; the constructor
		/// creates them at 20 by 20 pixels.
		/// </summary>
		internal Borland.Vcl.TBitmap[,] FUserImg;
		/// <summary>
		/// Rebuilt on every Paint: white where the control should show through, black where text,
		/// glyph or frame was drawn.
		/// </summary>
		internal Borland.Vcl.TBitmap FMask;
		internal bool FAutoCenter;
		/// <summary>
		/// Selects the glyph source in LoadGlyphs; oobsUser means FUserImg, and any other value is
		/// used as an index into IMGNAMES.
		/// </summary>
		internal TOnOffButStyle FButStyle;
		internal int FGroupIndex;
		/// <summary>
		/// Compared with 0 in the mouse handlers, so the zero value switches off all mouse
		/// toggling.
		/// </summary>
		internal TOOButMouseAction FMouseAction;
		/// <summary>
		/// Inside a group, decides whether a button may go from on to off; UpdateExclusive spreads
		/// this value to the other buttons of the group.
		/// </summary>
		internal bool FAllowAllOff;
		internal Borland.Vcl.TColor FColorBakG;
		internal Borland.Vcl.TColor FColorTxt;
		/// <summary>
		/// Size of one glyph quadrant as set by ExtractGlyphs; used for layout, auto-centering and
		/// hit testing.
		/// </summary>
		internal int FGlyphWidth;
		internal int FGlyphHeight;
		/// <summary>
		/// Offset of the glyph's top-left corner inside the control; Paint draws the glyph itself
		/// one pixel further right and down.
		/// </summary>
		internal int FLeftSpace;
		internal int FTopSpace;
		internal string FLeftText;
		internal string FTopText;
		internal string FBottomText;
		internal string FRightText;
		internal TOOButMode FMode;
		internal BelsaRel.TFrameStyle FFrameStyle;
		/// <summary>
		/// Selects the black background and mask blit in Paint; after construction it can only
		/// change through Assign, because SetTransparent raises on any change.
		/// </summary>
		internal bool FTransParent;
		internal Borland.Vcl.TAlignment FLTAlignment;
		internal Borland.Vcl.TAlignment FTTAlignment;
		internal Borland.Vcl.TAlignment FBTAlignment;
		internal Borland.Vcl.TAlignment FRTAlignment;
		/// <summary>
		/// Kept apart from the base Enabled value because Paint and the Enabled property read this
		/// field.
		/// </summary>
		internal bool FEnabled;
		internal Borland.Vcl.TColor FColBlackLine;
		internal Borland.Vcl.TColor FColGrayLine;
		internal Borland.Vcl.TColor FColWhiteLine;
		internal BelsaRel.TColorScheme FColorScheme;
		
		/// <summary>
		/// Repaints immediately rather than invalidating.
		/// </summary>
		internal void SetFrameStyle(BelsaRel.TFrameStyle value)
		{
			if (value != FFrameStyle) {
				FFrameStyle = value;
				Paint();
			}
		}
		
		/// <summary>
		/// Negative and unchanged values are ignored. With AutoCenter on, the requested value is
		/// not stored and the offset is recomputed from the glyph size instead. Otherwise it is
		/// clamped to Width: for example, a Value of 150 on a control 100 pixels wide stores 100.
		/// </summary>
		internal void SetLeftSpace(int Value)
		{
			if ((Value != FLeftSpace) && (Value >= 0)) {
				if (FAutoCenter) {
					AdjustAutoCenter();
					Invalidate();
				}
				else {
					FLeftSpace = Value;
					if (FLeftSpace > Width) {
						FLeftSpace = Width;
					}
					Invalidate();
				}
			}
		}
		
		/// <summary>
		/// Follows the same rules as SetLeftSpace on the vertical axis, with the value clamped to
		/// Height.
		/// </summary>
		internal void SetTopSpace(int Value)
		{
			if ((Value != FTopSpace) && (Value >= 0)) {
				if (FAutoCenter) {
					AdjustAutoCenter();
					Invalidate();
				}
				else {
					FTopSpace = Value;
					if (FTopSpace > Height) {
						FTopSpace = Height;
					}
					Invalidate();
				}
			}
		}
		
		internal void SetLTAlignment(Borland.Vcl.TAlignment value)
		{
			if (value != FLTAlignment) {
				FLTAlignment = value;
				Invalidate();
			}
		}
		
		internal void SetTTAlignment(Borland.Vcl.TAlignment value)
		{
			if (value != FTTAlignment) {
				FTTAlignment = value;
				Invalidate();
			}
		}
		
		internal void SetBTAlignment(Borland.Vcl.TAlignment value)
		{
			if (value != FBTAlignment) {
				FBTAlignment = value;
				Invalidate();
			}
		}
		
		internal void SetRTAlignment(Borland.Vcl.TAlignment value)
		{
			if (value != FRTAlignment) {
				FRTAlignment = value;
				Invalidate();
			}
		}
		
		/// <summary>
		/// CompareStr is case-sensitive, so a change only in letter case still counts as a change
		/// and repaints; the other three text setters behave the same way.
		/// </summary>
		internal void SetLeftText(string value)
		{
			if (Borland.Delphi.Units.System.@CompareStr(value, FLeftText) != 0) {
				FLeftText = value;
				Invalidate();
			}
		}
		
		internal void SetTopText(string value)
		{
			if (Borland.Delphi.Units.System.@CompareStr(value, FTopText) != 0) {
				FTopText = value;
				Invalidate();
			}
		}
		
		internal void SetBottomText(string value)
		{
			if (Borland.Delphi.Units.System.@CompareStr(value, FBottomText) != 0) {
				FBottomText = value;
				Invalidate();
			}
		}
		
		internal void SetRightText(string value)
		{
			if (Borland.Delphi.Units.System.@CompareStr(value, FRightText) != 0) {
				FRightText = value;
				Invalidate();
			}
		}
		
		/// <summary>
		/// Raises ESDLError, with a message looked up by key, for any new value; assigning the
		/// current value is a no-op.
		/// </summary>
		internal void SetTransparent(bool value)
		{
			if (value != FTransParent) {
				throw new BelsaRel.ESDLError(JaldeRo.Units.JaldeRo.GetLightEdMsg("TOnOffBut.Transparent"));
			}
		}
		
		/// <summary>
		/// Turning on is always allowed. Turning off is allowed only outside a group (index 0) or
		/// when AllowAllOff is set. After turning on, the other buttons of the same group are told
		/// through UpdateExclusive and switch off if they are on.
		/// </summary>
		internal void SetOnOff(bool value)
		{
			if (value != FOnOff) {
				if ((FGroupIndex == 0) || (FAllowAllOff) || value) {
					FOnOff = value;
					Paint();
					if (FOnOff == true) {
						UpdateExclusive();
					}
				}
			}
		}
		
		/// <summary>
		/// Running UpdateExclusive again makes every sibling in the group copy this button's
		/// AllowAllOff through ButtonPressed.
		/// </summary>
		internal void SetAllowAllOff(bool value)
		{
			if (value != FAllowAllOff) {
				FAllowAllOff = value;
				UpdateExclusive();
			}
		}
		
		/// <summary>
		/// Speed-button mode forces the button off; MouseUp also resets it to off after every
		/// click. The mode is stored even when it has not changed.
		/// </summary>
		internal void SetButMode(TOOButMode value)
		{
			FMode = value;
			if (value == TOOButMode.oobmSpeedBut) {
				FOnOff = false;
			}
			Invalidate();
		}
		
		/// <summary>
		/// Writes both FEnabled and the base value, so the Enabled property and Paint agree with
		/// the base control.
		/// </summary>
		internal void SetEnabled(bool value)
		{
			FEnabled = value;
			base.SetEnabled(value);
			Invalidate();
		}
		
		/// <summary>
		/// A transparent control is invalidated so the area beneath is redrawn first; an opaque one
		/// paints straight over itself.
		/// </summary>
		internal void SetAutoCenter(bool value)
		{
			if (value != FAutoCenter) {
				FAutoCenter = value;
				if (FAutoCenter == true) {
					AdjustAutoCenter();
				}
				if (FTransParent == true) {
					Invalidate();
				}
				else {
					Paint();
				}
			}
		}
		
		/// <summary>
		/// Like SetTransparent, any change raises ESDLError, so MouseAction keeps its constructor
		/// value unless Assign copies another one.
		/// </summary>
		internal void SetMouseAction(TOOButMouseAction value)
		{
			if (value != FMouseAction) {
				throw new BelsaRel.ESDLError(JaldeRo.Units.JaldeRo.GetLightEdMsg("TOnOffBut.MouseAction"));
			}
		}
		
		/// <summary>
		/// Grey scale uses fixed gray and white; any other scheme uses the system button shadow and
		/// highlight colors. FColBlackLine is not changed.
		/// </summary>
		internal void SetColorScheme(BelsaRel.TColorScheme Value)
		{
			if (Value != FColorScheme) {
				FColorScheme = Value;
				if (FColorScheme == BelsaRel.TColorScheme.sclGreyScale) {
					FColGrayLine = Colors.clGray;
					FColWhiteLine = Colors.clWhite;
				}
				else {
					FColGrayLine = Colors.clBtnShadow;
					FColWhiteLine = Colors.clBtnHighlight;
				}
				Invalidate();
			}
		}
		
		/// <summary>
		/// Reloads the glyphs before AdjustAutoCenter so that the centering uses the new glyph
		/// size.
		/// </summary>
		internal void SetButStyle(TOnOffButStyle value)
		{
			if (value != FButStyle) {
				FButStyle = value;
				LoadGlyphs();
				if (FAutoCenter == true) {
					AdjustAutoCenter();
				}
				Invalidate();
			}
		}
		
		internal void SetColorText(Borland.Vcl.TColor value)
		{
			if (value != FColorTxt) {
				FColorTxt = value;
				Paint();
			}
		}
		
		internal void SetColorBakG(Borland.Vcl.TColor value)
		{
			if (value != FColorBakG) {
				FColorBakG = value;
				Paint();
			}
		}
		
		/// <summary>
		/// Group 0 leaves UpdateExclusive with nothing to do. For a nonzero group, siblings in the
		/// new group take this button's AllowAllOff value, and those that are on switch off if this
		/// button is on.
		/// </summary>
		internal void SetGroupIndex(int Value)
		{
			if (FGroupIndex != Value) {
				FGroupIndex = Value;
				UpdateExclusive();
			}
		}
		
		/// <summary>
		/// Called on each sibling by UpdateExclusive. It ignores other groups and the caller
		/// itself. If both the caller and this button are on, this one turns off and repaints. In
		/// every matching case it copies the caller's AllowAllOff, so the whole group shares one
		/// setting.
		/// </summary>
		internal void ButtonPressed(int Group, TOnOffBut Button)
		{
			if ((Group == FGroupIndex) && !(Object.Equals(Button, this))) {
				if (Button.OnOff && FOnOff) {
					FOnOff = false;
					Paint();
				}
				FAllowAllOff = Button.AllowAllOff;
			}
		}
		
		/// <summary>
		/// Does nothing for group 0 or when there is no parent. Walks every control of the parent,
		/// including this one, which ButtonPressed skips; controls of other types are passed over.
		/// </summary>
		internal void UpdateExclusive()
		{
			if ((FGroupIndex != 0) && (Parent != null)) {
				int LastIndex = Parent.ControlCount - 1;
				for (int I = 0; I <= LastIndex; I++) {
					if (Parent.get_Controls(I) is TOnOffBut) {
						(Parent.get_Controls(I) as TOnOffBut).ButtonPressed(FGroupIndex, this);
					}
				}
			}
		}
		
		/// <summary>
		/// Centers the glyph. A 100x50 control with a 20x15 glyph gives a left space of (100-20)/2
		/// = 40 and a top space of (50-15)/2 = 17. A glyph larger than the control gives negative
		/// offsets.
		/// </summary>
		internal void AdjustAutoCenter()
		{
			FLeftSpace = (Width - FGlyphWidth) / 2;
			FTopSpace = (Height - FGlyphHeight) / 2;
		}
		
		/// <summary>
		/// The constructor wires this to OnResize; it acts only when AutoCenter is on.
		/// </summary>
		internal void ProcessResize(object Sender)
		{
			if (FAutoCenter == true) {
				AdjustAutoCenter();
				if (FTransParent == true) {
					Invalidate();
				}
				else {
					Paint();
				}
			}
		}
		
		/// <summary>
		/// Splits Img into four equal quadrants: top-left is on and enabled, top-right is off and
		/// enabled, bottom-left is on and disabled, bottom-right is off and disabled. The sizes use
		/// integer division, so a 41x31 image gives 20x15 glyphs and its last column and row are
		/// dropped. The same target rectangle R is reused for every copy.
		/// </summary>
		protected internal void ExtractGlyphs(Borland.Vcl.TBitmap Img)
		{
			int W;
			int H;
			W = Img.Width / 2;
			H = Img.Height / 2;
			FGlyphWidth = W;
			FGlyphHeight = H;
			Borland.Vcl.TRect R, Src;
			R.Left = 0;
			R.Right = W;
			R.Top = 0;
			R.Bottom = H;
			FButImg[1, 1].Width = W;
			FButImg[1, 1].Height = H;
			FButImg[1, 1].Canvas.CopyMode = CopyMode.cmSrcCopy;
			Src.Left = 0;
			Src.Right = W;
			Src.Top = 0;
			Src.Bottom = H;
			FButImg[1, 1].Canvas.CopyRect(R, Img.Canvas, Src);
			FButImg[0, 1].Width = W;
			FButImg[0, 1].Height = H;
			FButImg[0, 1].Canvas.CopyMode = CopyMode.cmSrcCopy;
			Src.Left = W;
			Src.Right = 2 * W;
			Src.Top = 0;
			Src.Bottom = H;
			FButImg[0, 1].Canvas.CopyRect(R, Img.Canvas, Src);
			FButImg[1, 0].Width = W;
			FButImg[1, 0].Height = H;
			FButImg[1, 0].Canvas.CopyMode = CopyMode.cmSrcCopy;
			Src.Left = 0;
			Src.Right = W;
			Src.Top = H;
			Src.Bottom = 2 * H;
			FButImg[1, 0].Canvas.CopyRect(R, Img.Canvas, Src);
			FButImg[0, 0].Width = W;
			FButImg[0, 0].Height = H;
			FButImg[0, 0].Canvas.CopyMode = CopyMode.cmSrcCopy;
			Src.Left = W;
			Src.Right = 2 * W;
			Src.Top = H;
			Src.Bottom = 2 * H;
			FButImg[0, 0].Canvas.CopyRect(R, Img.Canvas, Src);
		}
		
		/// <summary>
		/// A TOnOffBut target receives this control's state through its own Assign; any other
		/// target falls back to the base class.
		/// </summary>
		protected internal override void AssignTo(System.MarshalByRefObject Dest)
		{
			if (Dest is TOnOffBut) {
				(Dest as Borland.Vcl.TGraphicControl).Assign(this);
			}
			else {
				base.AssignTo(Dest);
			}
		}
		
		/// <summary>
		/// The user style copies the user bitmaps. Every other style loads the resource bitmap
		/// named by IMGNAMES at the style's ordinal and splits it. The temporary bitmap is freed
		/// once its quadrants have been copied.
		/// </summary>
		protected internal void LoadGlyphs()
		{
			if (FButStyle == TOnOffButStyle.oobsUser) {
				FButImg[1, 1].Assign(FUserImg[1, 1]);
				FButImg[1, 0].Assign(FUserImg[1, 0]);
				FButImg[0, 1].Assign(FUserImg[0, 1]);
				FButImg[0, 0].Assign(FUserImg[0, 0]);
			}
			else {
				Borland.Vcl.TBitmap Img = new Borland.Vcl.TBitmap();
				Img.LoadFromResourceName(JaldeRo.Units.JaldeRo.IMGNAMES[(int)FButStyle], "JaldeRo", System.Reflection.Assembly.GetExecutingAssembly(), null);
				ExtractGlyphs(Img);
				Img.Free();
			}
		}
		
		/// <summary>
		/// Left empty; MouseUp calls base.Click directly to raise the click.
		/// </summary>
		protected internal override void Click()
		{
		}
		
		/// <summary>
		/// Draws only when the control is visible or in design mode. Everything goes into a new
		/// bitmap the size of the control while FMask collects the opaque area; the control canvas
		/// is touched only at the very end.
		/// </summary>
		protected internal override void Paint()
		{
			Borland.Vcl.TRect R1 = new Borland.Vcl.TRect();
			Borland.Vcl.TBitmap GrafBmp;
			int i, j;
			if (Visible || ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)) {
				Canvas.Font = Font;
				// The height of a fixed sample string serves as the line height TxtH for all four
				// labels.
				int TxtH = Canvas.TextHeight("(8g]}ÜÄ§");
				{
					GrafBmp = new Borland.Vcl.TBitmap();
					GrafBmp.Width = Width;
					GrafBmp.Height = Height;
					FMask.Width = Width;
					FMask.Height = Height;
					FMask.Canvas.Font = Font;
					// The mask starts all white, meaning fully see-through; text on the mask is
					// drawn in black.
					FMask.Canvas.Brush.Color = Colors.clWhite;
					FMask.Canvas.Pen.Color = Colors.clWhite;
					FMask.Canvas.Rectangle(0, 0, Width, Height);
					FMask.Canvas.Font.Color = Colors.clBlack;
					GrafBmp.Canvas.Font = Font;
					// In transparent mode the background is black, so the OR blit at the end
					// leaves the underlying pixels unchanged there.
					if (FTransParent) {
						GrafBmp.Canvas.Pen.Color = Colors.clBlack;
						GrafBmp.Canvas.Brush.Color = Colors.clBlack;
					}
					else {
						GrafBmp.Canvas.Pen.Color = FColorBakG;
						GrafBmp.Canvas.Brush.Color = FColorBakG;
					}
					GrafBmp.Canvas.Rectangle(0, 0, GrafBmp.Width, GrafBmp.Height);
					
					int TxtW = GrafBmp.Canvas.TextWidth(FLeftText);
					// Enabled text is drawn once, in the text color. A left-justified left label
					// starts at x 4. A right-justified one ends just before the glyph: a left
					// space of 40 and a text width of 25 give x = 40-4-25+1 = 12. A centered one
					// uses the strip from 0 to the left space, giving (40-25)/2 = 7. Vertically
					// the text is centered on the glyph: top space 17, glyph height 15 and TxtH 13
					// give y 18.
					if (FEnabled == true) {
						switch(FLTAlignment) {
							case Borland.Vcl.TAlignment.taLeftJustify:
								{
									DrawLabel(GrafBmp, 4, FTopSpace + ((FGlyphHeight - TxtH) / 2), FLeftText, FColorTxt);
									break;
								}
							case Borland.Vcl.TAlignment.taRightJustify:
								{
									DrawLabel(GrafBmp, FLeftSpace - 4 - TxtW + 1, FTopSpace + ((FGlyphHeight - TxtH) / 2), FLeftText, FColorTxt);
									break;
								}
							case Borland.Vcl.TAlignment.taCenter:
								{
									DrawLabel(GrafBmp, (FLeftSpace - TxtW) / 2, FTopSpace + ((FGlyphHeight - TxtH) / 2), FLeftText, FColorTxt);
									break;
								}
						}
					}
					else {
						// Disabled text is drawn twice for an engraved look: first in white,
						// shifted one pixel right and down, then in gray at the normal spot. The
						// clear brush keeps the second pass from painting a background over the
						// first, and it stays set for the labels that follow.
						GrafBmp.Canvas.Brush.Style = BrushStyle.bsClear;
						switch(FLTAlignment) {
							case Borland.Vcl.TAlignment.taLeftJustify:
								{
									DrawLabel(GrafBmp, 5, 1 + FTopSpace + ((FGlyphHeight - TxtH) / 2), FLeftText, Colors.clWhite);
									break;
								}
							case Borland.Vcl.TAlignment.taRightJustify:
								{
									DrawLabel(GrafBmp, FLeftSpace - 4 - TxtW + 2, 1 + FTopSpace + ((FGlyphHeight - TxtH) / 2), FLeftText, Colors.clWhite);
									break;
								}
							case Borland.Vcl.TAlignment.taCenter:
								{
									DrawLabel(GrafBmp, 1 + ((FLeftSpace - TxtW) / 2), 1 + FTopSpace + ((FGlyphHeight - TxtH) / 2), FLeftText, Colors.clWhite);
									break;
								}
						}
						switch(FLTAlignment) {
							case Borland.Vcl.TAlignment.taLeftJustify:
								{
									DrawLabel(GrafBmp, 4, FTopSpace + ((FGlyphHeight - TxtH) / 2), FLeftText, Colors.clGray);
									break;
								}
							case Borland.Vcl.TAlignment.taRightJustify:
								{
									DrawLabel(GrafBmp, FLeftSpace - 4 - TxtW + 1, FTopSpace + ((FGlyphHeight - TxtH) / 2), FLeftText, Colors.clGray);
									break;
								}
							case Borland.Vcl.TAlignment.taCenter:
								{
									DrawLabel(GrafBmp, (FLeftSpace - TxtW) / 2, FTopSpace + ((FGlyphHeight - TxtH) / 2), FLeftText, Colors.clGray);
									break;
								}
						}
					}
					// For the right label, left-justified text starts 4 pixels past the glyph,
					// right-justified text ends 4 pixels before the right edge, and centered text
					// uses the strip between the glyph and the right edge.
					TxtW = GrafBmp.Canvas.TextWidth(FRightText);
					if (FEnabled == true) {
						switch(FRTAlignment) {
							case Borland.Vcl.TAlignment.taLeftJustify:
								{
									DrawLabel(GrafBmp, FLeftSpace + FGlyphWidth + 4, FTopSpace + ((FGlyphHeight - TxtH) / 2), FRightText, FColorTxt);
									break;
								}
							case Borland.Vcl.TAlignment.taRightJustify:
								{
									DrawLabel(GrafBmp, GrafBmp.Width - 4 - TxtW, FTopSpace + ((FGlyphHeight - TxtH) / 2), FRightText, FColorTxt);
									break;
								}
							case Borland.Vcl.TAlignment.taCenter:
								{
									DrawLabel(GrafBmp, 1 + FLeftSpace + FGlyphWidth + (((GrafBmp.Width - FLeftSpace) - FGlyphWidth - TxtW) / 2), FTopSpace + ((FGlyphHeight - TxtH) / 2), FRightText, FColorTxt);
									break;
								}
						}
					}
					else {
						GrafBmp.Canvas.Brush.Style = BrushStyle.bsClear;
						switch(FRTAlignment) {
							case Borland.Vcl.TAlignment.taLeftJustify:
								{
									DrawLabel(GrafBmp, FLeftSpace + FGlyphWidth + 4 + 1, 1 + FTopSpace + ((FGlyphHeight - TxtH) / 2), FRightText, Colors.clWhite);
									break;
								}
							case Borland.Vcl.TAlignment.taRightJustify:
								{
									DrawLabel(GrafBmp, GrafBmp.Width - 4 - TxtW + 1, 1 + FTopSpace + ((FGlyphHeight - TxtH) / 2), FRightText, Colors.clWhite);
									break;
								}
							case Borland.Vcl.TAlignment.taCenter:
								{
									DrawLabel(GrafBmp, 2 + FLeftSpace + FGlyphWidth + (((GrafBmp.Width - FLeftSpace) - FGlyphWidth - TxtW) / 2), 1 + FTopSpace + ((FGlyphHeight - TxtH) / 2), FRightText, Colors.clWhite);
									break;
								}
						}
						switch(FRTAlignment) {
							case Borland.Vcl.TAlignment.taLeftJustify:
								{
									DrawLabel(GrafBmp, FLeftSpace + FGlyphWidth + 4, FTopSpace + ((FGlyphHeight - TxtH) / 2), FRightText, Colors.clGray);
									break;
								}
							case Borland.Vcl.TAlignment.taRightJustify:
								{
									DrawLabel(GrafBmp, GrafBmp.Width - 4 - TxtW, FTopSpace + ((FGlyphHeight - TxtH) / 2), FRightText, Colors.clGray);
									break;
								}
							case Borland.Vcl.TAlignment.taCenter:
								{
									DrawLabel(GrafBmp, 1 + FLeftSpace + FGlyphWidth + (((GrafBmp.Width - FLeftSpace) - FGlyphWidth - TxtW) / 2), FTopSpace + ((FGlyphHeight - TxtH) / 2), FRightText, Colors.clGray);
									break;
								}
						}
					}
					// The top label sits TxtH plus 4 pixels above the glyph. With a small top
					// space, y becomes negative and the text is clipped.
					TxtW = GrafBmp.Canvas.TextWidth(FTopText);
					if (FEnabled == true) {
						switch(FTTAlignment) {
							case Borland.Vcl.TAlignment.taLeftJustify:
								{
									DrawLabel(GrafBmp, 4, FTopSpace - TxtH - 4, FTopText, FColorTxt);
									break;
								}
							case Borland.Vcl.TAlignment.taRightJustify:
								{
									DrawLabel(GrafBmp, GrafBmp.Width - 4 - TxtW, FTopSpace - TxtH - 4, FTopText, FColorTxt);
									break;
								}
							case Borland.Vcl.TAlignment.taCenter:
								{
									DrawLabel(GrafBmp, FLeftSpace + ((FGlyphWidth - TxtW) / 2), FTopSpace - TxtH - 4, FTopText, FColorTxt);
									break;
								}
						}
					}
					else {
						GrafBmp.Canvas.Brush.Style = BrushStyle.bsClear;
						switch(FTTAlignment) {
							case Borland.Vcl.TAlignment.taLeftJustify:
								{
									DrawLabel(GrafBmp, 5, 1 + FTopSpace - TxtH - 4, FTopText, Colors.clWhite);
									break;
								}
							case Borland.Vcl.TAlignment.taRightJustify:
								{
									DrawLabel(GrafBmp, GrafBmp.Width - 4 - TxtW + 1, 1 + FTopSpace - TxtH - 4, FTopText, Colors.clWhite);
									break;
								}
							case Borland.Vcl.TAlignment.taCenter:
								{
									DrawLabel(GrafBmp, 1 + FLeftSpace + ((FGlyphWidth - TxtW) / 2), 1 + FTopSpace - TxtH - 4, FTopText, Colors.clWhite);
									break;
								}
						}
						switch(FTTAlignment) {
							case Borland.Vcl.TAlignment.taLeftJustify:
								{
									DrawLabel(GrafBmp, 4, FTopSpace - TxtH - 4, FTopText, Colors.clGray);
									break;
								}
							case Borland.Vcl.TAlignment.taRightJustify:
								{
									DrawLabel(GrafBmp, GrafBmp.Width - 4 - TxtW, FTopSpace - TxtH - 4, FTopText, Colors.clGray);
									break;
								}
							case Borland.Vcl.TAlignment.taCenter:
								{
									DrawLabel(GrafBmp, FLeftSpace + ((FGlyphWidth - TxtW) / 2), FTopSpace - TxtH - 4, FTopText, Colors.clGray);
									break;
								}
						}
					}
					// The bottom label starts 4 pixels below the glyph.
					TxtW = GrafBmp.Canvas.TextWidth(FBottomText);
					if (FEnabled == true) {
						switch(FBTAlignment) {
							case Borland.Vcl.TAlignment.taLeftJustify:
								{
									DrawLabel(GrafBmp, 4, FTopSpace + FGlyphHeight + 4, FBottomText, FColorTxt);
									break;
								}
							case Borland.Vcl.TAlignment.taRightJustify:
								{
									DrawLabel(GrafBmp, GrafBmp.Width - 4 - TxtW, FTopSpace + FGlyphHeight + 4, FBottomText, FColorTxt);
									break;
								}
							case Borland.Vcl.TAlignment.taCenter:
								{
									DrawLabel(GrafBmp, FLeftSpace + ((FGlyphWidth - TxtW) / 2), FTopSpace + FGlyphHeight + 4, FBottomText, FColorTxt);
									break;
								}
						}
					}
					else {
						GrafBmp.Canvas.Brush.Style = BrushStyle.bsClear;
						switch(FBTAlignment) {
							case Borland.Vcl.TAlignment.taLeftJustify:
								{
									DrawLabel(GrafBmp, 5, 1 + FTopSpace + FGlyphHeight + 4, FBottomText, Colors.clWhite);
									break;
								}
							case Borland.Vcl.TAlignment.taRightJustify:
								{
									DrawLabel(GrafBmp, GrafBmp.Width - 4 - TxtW + 1, 1 + FTopSpace + FGlyphHeight + 4, FBottomText, Colors.clWhite);
									break;
								}
							case Borland.Vcl.TAlignment.taCenter:
								{
									DrawLabel(GrafBmp, 1 + FLeftSpace + ((FGlyphWidth - TxtW) / 2), 1 + FTopSpace + FGlyphHeight + 4, FBottomText, Colors.clWhite);
									break;
								}
						}
						switch(FBTAlignment) {
							case Borland.Vcl.TAlignment.taLeftJustify:
								{
									DrawLabel(GrafBmp, 4, FTopSpace + FGlyphHeight + 4, FBottomText, Colors.clGray);
									break;
								}
							case Borland.Vcl.TAlignment.taRightJustify:
								{
									DrawLabel(GrafBmp, GrafBmp.Width - 4 - TxtW, FTopSpace + FGlyphHeight + 4, FBottomText, Colors.clGray);
									break;
								}
							case Borland.Vcl.TAlignment.taCenter:
								{
									DrawLabel(GrafBmp, FLeftSpace + ((FGlyphWidth - TxtW) / 2), FTopSpace + FGlyphHeight + 4, FBottomText, Colors.clGray);
									break;
								}
						}
					}
					// The glyph for the current on and enabled state is copied one pixel right and
					// down of the left and top spaces, and its area on the mask is first filled
					// white.
					Borland.Vcl.TRect Source = new Borland.Vcl.TRect();
					Source.Left = 0;
					Source.Right = FButImg[FOnOff ? 1 : 0, FEnabled ? 1 : 0].Width;
					Source.Top = 0;
					Source.Bottom = FButImg[FOnOff ? 1 : 0, FEnabled ? 1 : 0].Height;
					R1.Left = 1 + FLeftSpace;
					R1.Right = R1.Left + FButImg[FOnOff ? 1 : 0, FEnabled ? 1 : 0].Width;
					R1.Top = 1 + FTopSpace;
					R1.Bottom = R1.Top + FButImg[FOnOff ? 1 : 0, FEnabled ? 1 : 0].Height;
					FMask.Canvas.Brush.Color = Colors.clWhite;
					FMask.Canvas.Pen.Color = Colors.clWhite;
					FMask.Canvas.Rectangle(R1);
					GrafBmp.Canvas.CopyRect(R1, FButImg[FOnOff ? 1 : 0, FEnabled ? 1 : 0].Canvas, Source);
					// Glyph pixels equal to 0xEBBEEB are replaced by the background, which is
					// black in transparent mode; every other glyph pixel is marked opaque on the
					// mask. The loops read and write one pixel at a time across the glyph
					// rectangle.
					int LastX = R1.Right - 1;
					for (i = R1.Left; i <= LastX; i++) {
						int LastY = R1.Bottom - 1;
						for (j = R1.Top; j <= LastY; j++) {
							if (GrafBmp.Canvas.get_Pixels(i, j) == (Borland.Vcl.TColor)0xEBBEEB) {
								if (FTransParent) {
									GrafBmp.Canvas.set_Pixels(i, j, Colors.clBlack);
								}
								else {
									GrafBmp.Canvas.set_Pixels(i, j, FColorBakG);
								}
							}
							else {
								FMask.Canvas.set_Pixels(i, j, Colors.clBlack);
							}
						}
					}
					// The frame is also drawn in black on the mask, so it is always opaque.
					BelsaRel.Units.BelsaRel.DrawFrame(GrafBmp.Canvas, FFrameStyle, 0, 0, GrafBmp.Width - 1, GrafBmp.Height - 1, Colors.clWhite, Colors.clSilver, Colors.clGray, Colors.clBlack, Colors.clBlack);
					BelsaRel.Units.BelsaRel.DrawFrame(FMask.Canvas, FFrameStyle, 0, 0, GrafBmp.Width - 1, GrafBmp.Height - 1, Colors.clBlack, Colors.clBlack, Colors.clBlack, Colors.clBlack, Colors.clBlack);
					Source.Left = 0;
					Source.Top = 0;
					Source.Right = Width;
					Source.Bottom = Height;
					R1.Left = 0;
					R1.Top = 0;
					R1.Right = Width;
					R1.Bottom = Height;
					// Transparent output is a mask blit. AND with the mask keeps the screen where
					// the mask is white and blacks it out elsewhere; OR with the bitmap then fills
					// those black areas, and the bitmap's black background leaves the rest
					// untouched. The copy mode is restored afterwards.
					if (FTransParent == true) {
						Canvas.CopyMode = CopyMode.cmSrcAnd;
						Canvas.CopyRect(R1, FMask.Canvas, Source);
						Canvas.CopyMode = CopyMode.cmSrcPaint;
						Canvas.Draw(0, 0, GrafBmp);
						Canvas.CopyMode = CopyMode.cmSrcCopy;
					}
					else {
						Canvas.CopyMode = CopyMode.cmSrcCopy;
						Canvas.Draw(0, 0, GrafBmp);
					}
					GrafBmp.Free();
				}
			}
		}
		
		/// <summary>
		/// With MouseAction 0, or with any button other than the left one, only the base handler
		/// runs. oomaPlain reacts anywhere on the control; other actions react only when the
		/// pointer is strictly inside the glyph rectangle. A speed button is switched back off
		/// before the click is raised.
		/// </summary>
		protected internal override void MouseUp(Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y)
		{
			base.MouseUp(Button, Shift, X, Y);
			if ((FMouseAction != 0) && (Button == Borland.Vcl.TMouseButton.mbLeft)) {
				if ((FMouseAction == TOOButMouseAction.oomaPlain) || ((X > FLeftSpace) && (X < (FLeftSpace + FGlyphWidth)) && (Y > FTopSpace) && (Y < (FTopSpace + FGlyphHeight)))) {
					if (FMode == TOOButMode.oobmSpeedBut) {
						FOnOff = false;
						Paint();
					}
					base.Click();
				}
			}
		}
		
		/// <summary>
		/// Toggles on press, using the same hit test as MouseUp. Because ButState is true, the
		/// toggle is refused only when the button is grouped, AllowAllOff is off and the button is
		/// already on. In such a group a click can turn a button on but never off.
		/// </summary>
		protected internal override void MouseDown(Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y)
		{
			bool ButState = true;
			base.MouseDown(Button, Shift, X, Y);
			if ((FMouseAction != 0) && (Button == Borland.Vcl.TMouseButton.mbLeft)) {
				if ((FMouseAction == TOOButMouseAction.oomaPlain) || ((X > FLeftSpace) && (X < (FLeftSpace + FGlyphWidth)) && (Y > FTopSpace) && (Y < (FTopSpace + FGlyphHeight)))) {
					if ((FGroupIndex == 0) || (FAllowAllOff) || (FOnOff != ButState)) {
						FOnOff = !FOnOff;
						Paint();
						if (FOnOff == true) {
							UpdateExclusive();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Copies layout, texts, colors, state and glyph bitmaps from another TOnOffBut and then
		/// invalidates. Mode, AllowAllOff and Font are also left as they are.
		/// </summary>
		public override void Assign(System.MarshalByRefObject Source)
		{
			if (Source is TOnOffBut) {
				FLeftSpace = (Source as TOnOffBut).FLeftSpace;
				FTopSpace = (Source as TOnOffBut).FTopSpace;
				FAutoCenter = (Source as TOnOffBut).FAutoCenter;
				FLeftText = (Source as TOnOffBut).FLeftText;
				FTopText = (Source as TOnOffBut).FTopText;
				FBottomText = (Source as TOnOffBut).FBottomText;
				FRightText = (Source as TOnOffBut).FRightText;
				FFrameStyle = (Source as TOnOffBut).FFrameStyle;
				FRTAlignment = (Source as TOnOffBut).FRTAlignment;
				FLTAlignment = (Source as TOnOffBut).FLTAlignment;
				FTTAlignment = (Source as TOnOffBut).FTTAlignment;
				FBTAlignment = (Source as TOnOffBut).FBTAlignment;
				FColorBakG = (Source as TOnOffBut).FColorBakG;
				FColBlackLine = (Source as TOnOffBut).FColBlackLine;
				FColGrayLine = (Source as TOnOffBut).FColGrayLine;
				FColWhiteLine = (Source as TOnOffBut).FColWhiteLine;
				FColorScheme = (Source as TOnOffBut).FColorScheme;
				FOnOff = (Source as TOnOffBut).FOnOff;
				// The images are copied into this control's own bitmaps. Parent and GroupIndex are
				// not copied.
				for (int I = 0; I <= 1; I++) {
					for (int J = 0; J <= 1; J++) {
						FButImg[I, J].Assign((Source as TOnOffBut).FButImg[I, J]);
						FUserImg[I, J].Assign((Source as TOnOffBut).FUserImg[I, J]);
					}
				}
				FButStyle = (Source as TOnOffBut).FButStyle;
				FMouseAction = (Source as TOnOffBut).FMouseAction;
				FColorTxt = (Source as TOnOffBut).FColorTxt;
				FGlyphWidth = (Source as TOnOffBut).FGlyphWidth;
				FGlyphHeight = (Source as TOnOffBut).FGlyphHeight;
				FTransParent = (Source as TOnOffBut).FTransParent;
				FEnabled = (Source as TOnOffBut).FEnabled;
				Invalidate();
			}
			else {
				base.Assign(Source);
			}
		}
		
		/// <summary>
		/// The fields are set before LoadGlyphs because it reads FButStyle and fills the FButImg
		/// bitmaps created in the loop. The control is placed on AOwner when the owner is a
		/// windowed control. FAutoCenter starts true, but the 35/18 spaces are not recomputed here.
		/// OnResize is hooked last, so setting Width and Height does not run ProcessResize.
		/// </summary>
		public TOnOffBut(System.ComponentModel.Component AOwner) : base(AOwner) 
		{
			FButImg = new Borland.Vcl.TBitmap[2, 2];
			FUserImg = new Borland.Vcl.TBitmap[2, 2];
			Parent = AOwner as Borland.Vcl.TWinControl;
			FGroupIndex = 0;
			FAutoCenter = true;
			FAllowAllOff = true;
			FMouseAction = TOOButMouseAction.oomaFocused;
			FButStyle = TOnOffButStyle.oobsColSlideLR;
			FMode = TOOButMode.oobmNormalBut;
			FLeftText = "";
			FTopText = "";
			FBottomText = "";
			FRightText = "";
			FLeftSpace = 35;
			FTopSpace = 18;
			FFrameStyle = BelsaRel.TFrameStyle.fsLowered;
			FEnabled = true;
			FTransParent = false;
			FColorBakG = Colors.clBtnFace;
			FOnOff = true;
			FColorTxt = Colors.clBlack;
			FColorScheme = BelsaRel.TColorScheme.sclGreyScale;
			FColBlackLine = Colors.clBlack;
			FColGrayLine = Colors.clGray;
			FColWhiteLine = Colors.clWhite;
			FLTAlignment = Borland.Vcl.TAlignment.taRightJustify;
			FTTAlignment = Borland.Vcl.TAlignment.taCenter;
			FBTAlignment = Borland.Vcl.TAlignment.taCenter;
			FRTAlignment = Borland.Vcl.TAlignment.taLeftJustify;
			for (int I = 0; I <= 1; I++) {
				for (int J = 0; J <= 1; J++) {
					FButImg[I, J] = new Borland.Vcl.TBitmap();
					FUserImg[I, J] = new Borland.Vcl.TBitmap();
					FUserImg[I, J].Width = 20;
					FUserImg[I, J].Height = 20;
				}
			}
			// The default user glyphs are a cross in the off-and-enabled bitmap and a circle in
			// the on-and-enabled one; the two disabled bitmaps stay blank.
			FUserImg[0, 1].Canvas.MoveTo(0, 0);
			FUserImg[0, 1].Canvas.LineTo(20, 20);
			FUserImg[0, 1].Canvas.MoveTo(0, 20);
			FUserImg[0, 1].Canvas.LineTo(20, 0);
			FUserImg[1, 1].Canvas.Ellipse(5, 5, 15, 15);
			FMask = new Borland.Vcl.TBitmap();
			LoadGlyphs();
			Width = 100;
			Height = 50;
			OnResize = ProcessResize;
		}
		
		/// <summary>
		/// Disposed_ makes a second call a no-op. The eight glyph bitmaps and the mask are freed
		/// before the base destructor runs.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				FButImg[1, 1].Free();
				FButImg[0, 1].Free();
				FButImg[1, 0].Free();
				FButImg[0, 0].Free();
				FUserImg[1, 1].Free();
				FUserImg[0, 1].Free();
				FUserImg[1, 0].Free();
				FUserImg[0, 0].Free();
				FMask.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Raises ESDLError whatever bitmap is passed; the user glyphs cannot be replaced through
		/// this method.
		/// </summary>
		public void SetUserGlyph(Borland.Vcl.TBitmap Img)
		{
			throw new BelsaRel.ESDLError(JaldeRo.Units.JaldeRo.GetLightEdMsg("TOnOffBut.SetUserGlyph"));
		}
		
		/// <summary>
		/// Raises ESDLError without reading FName.
		/// </summary>
		public void LoadUserGlyph(string FName)
		{
			throw new BelsaRel.ESDLError(JaldeRo.Units.JaldeRo.GetLightEdMsg("TOnOffBut.LoadUserGlyph"));
		}
		
			
		/// <summary>
		/// Setting this value also pushes it to every sibling in the same group.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool AllowAllOff
		{
			get {
				return FAllowAllOff;
			}
			set {
				SetAllowAllOff(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool AutoCenter
		{
			get {
				return FAutoCenter;
			}
			set {
				SetAutoCenter(value);
			}
		}
		
		public Borland.Vcl.TAnchors Anchors
		{
			[System.Runtime.CompilerServices.SpecialName]
			get {
				 return base.Anchors; 
			}
			[System.Runtime.CompilerServices.SpecialName]
			set {
				 base.Anchors = value; 
			}
		}
		
		public bool stored_Anchors()
		{
			return base.stored_Anchors();
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public string BottomText
		{
			get {
				return FBottomText;
			}
			set {
				SetBottomText(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.TAlignment BottomTextAlignment
		{
			get {
				return FBTAlignment;
			}
			set {
				SetBTAlignment(value);
			}
		}
		
		/// <summary>
		/// Changing the style reloads the glyphs and, with AutoCenter on, recenters them.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public TOnOffButStyle ButtonStyle
		{
			get {
				return FButStyle;
			}
			set {
				SetButStyle(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.TColor ColorBackgnd
		{
			get {
				return FColorBakG;
			}
			set {
				SetColorBakG(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public BelsaRel.TColorScheme ColorScheme
		{
			get {
				return FColorScheme;
			}
			set {
				SetColorScheme(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.TColor ColorText
		{
			get {
				return FColorTxt;
			}
			set {
				SetColorText(value);
			}
		}
		
		/// <summary>
		/// Reads FEnabled rather than the base value; SetEnabled keeps the two equal.
		/// </summary>
		public bool Enabled
		{
			[System.Runtime.CompilerServices.SpecialName]
			get {
				return FEnabled;
			}
			[System.Runtime.CompilerServices.SpecialName]
			set {
				SetEnabled(value);
			}
		}
		
		public bool stored_Enabled()
		{
			return base.stored_Enabled();
		}
		
		public Borland.Vcl.TFont Font
		{
			[System.Runtime.CompilerServices.SpecialName]
			get {
				 return base.Font; 
			}
			[System.Runtime.CompilerServices.SpecialName]
			set {
				 base.Font = value; 
			}
		}
		
		public bool stored_Font()
		{
			return base.stored_Font();
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public BelsaRel.TFrameStyle FrameStyle
		{
			get {
				return FFrameStyle;
			}
			set {
				SetFrameStyle(value);
			}
		}
		
		/// <summary>
		/// 0 means the button belongs to no group and toggles freely.
		/// </summary>
		[System.ComponentModel.DefaultValueAttribute(0)]
		[System.ComponentModel.BrowsableAttribute(true)]
		public int GroupIndex
		{
			get {
				return FGroupIndex;
			}
			set {
				SetGroupIndex(value);
			}
		}
		
		/// <summary>
		/// Ignored while AutoCenter is on; see SetLeftSpace.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public int LeftSpace
		{
			get {
				return FLeftSpace;
			}
			set {
				SetLeftSpace(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public string LeftText
		{
			get {
				return FLeftText;
			}
			set {
				SetLeftText(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.TAlignment LeftTextAlignment
		{
			get {
				return FLTAlignment;
			}
			set {
				SetLTAlignment(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public TOOButMode Mode
		{
			get {
				return FMode;
			}
			set {
				SetButMode(value);
			}
		}
		
		/// <summary>
		/// Setting a different value raises ESDLError.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public TOOButMouseAction MouseAction
		{
			get {
				return FMouseAction;
			}
			set {
				SetMouseAction(value);
			}
		}
		
		/// <summary>
		/// Setting this value follows the group rules in SetOnOff; a refused change is silently
		/// ignored.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool OnOff
		{
			get {
				return FOnOff;
			}
			set {
				SetOnOff(value);
			}
		}
		
		[System.ComponentModel.DefaultValueAttribute((short)(-1))]
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool ParentShowHint
		{
			get {
				return base.ParentShowHint;
			}
			set {
				base.ParentShowHint = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.TPopupMenu PopupMenu
		{
			get {
				return base.PopupMenu;
			}
			set {
				base.PopupMenu = value;
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public string RightText
		{
			get {
				return FRightText;
			}
			set {
				SetRightText(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.TAlignment RightTextAlignment
		{
			get {
				return FRTAlignment;
			}
			set {
				SetRTAlignment(value);
			}
		}
		
		public bool ShowHint
		{
			[System.Runtime.CompilerServices.SpecialName]
			get {
				return base.ShowHint;
			}
			[System.Runtime.CompilerServices.SpecialName]
			set {
				base.ShowHint = value;
			}
		}
		
		public bool stored_ShowHint()
		{
			return base.stored_ShowHint();
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public int TopSpace
		{
			get {
				return FTopSpace;
			}
			set {
				SetTopSpace(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public string TopText
		{
			get {
				return FTopText;
			}
			set {
				SetTopText(value);
			}
		}
		
		[System.ComponentModel.BrowsableAttribute(true)]
		public Borland.Vcl.TAlignment TopTextAlignment
		{
			get {
				return FTTAlignment;
			}
			set {
				SetTTAlignment(value);
			}
		}
		
		/// <summary>
		/// Setting a different value raises ESDLError.
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool Transparent
		{
			get {
				return FTransParent;
			}
			set {
				SetTransparent(value);
			}
		}
		
		public bool Visible
		{
			[System.Runtime.CompilerServices.SpecialName]
			get {
				return base.Visible;
			}
			[System.Runtime.CompilerServices.SpecialName]
			set {
				base.Visible = value;
			}
		}
		
		public bool stored_Visible()
		{
			return base.stored_Visible();
		}
		
		public Borland.Vcl.TNotifyEvent OnClick
		{
			[System.Runtime.CompilerServices.SpecialName]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get {
				return base.OnClick;
			}
			[System.Runtime.CompilerServices.SpecialName]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				base.OnClick = value;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			return base.stored_OnClick();
		}
		
		public Borland.Vcl.TNotifyEvent OnDblClick
		{
			[System.Runtime.CompilerServices.SpecialName]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get {
				return base.OnDblClick;
			}
			[System.Runtime.CompilerServices.SpecialName]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				base.OnDblClick = value;
			}
		}
		
		public Borland.Vcl.TMouseMoveEvent OnMouseMove
		{
			[System.Runtime.CompilerServices.SpecialName]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get {
				return base.OnMouseMove;
			}
			[System.Runtime.CompilerServices.SpecialName]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				base.OnMouseMove = value;
			}
		}
		
		public Borland.Vcl.TMouseEvent OnMouseDown
		{
			[System.Runtime.CompilerServices.SpecialName]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get {
				return base.OnMouseDown;
			}
			[System.Runtime.CompilerServices.SpecialName]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				base.OnMouseDown = value;
			}
		}
		
		public Borland.Vcl.TMouseEvent OnMouseUp
		{
			[System.Runtime.CompilerServices.SpecialName]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get {
				return base.OnMouseUp;
			}
			[System.Runtime.CompilerServices.SpecialName]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				base.OnMouseUp = value;
			}
		}
		
		/// <summary>
		/// Assigning a handler here replaces the ProcessResize handler installed by the
		/// constructor, so auto-centering no longer follows size changes.
		/// </summary>
		public Borland.Vcl.TNotifyEvent OnResize
		{
			[System.Runtime.CompilerServices.SpecialName]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			get {
				return base.OnResize;
			}
			[System.Runtime.CompilerServices.SpecialName]
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				base.OnResize = value;
			}
		}
		
		/// <summary>
		/// Forces the static constructor of JaldeRo.Units.JaldeRo to run first, because this class
		/// uses its IMGNAMES table and GetLightEdMsg.
		/// </summary>
		static TOnOffBut()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(JaldeRo.Units.JaldeRo).TypeHandle);
		}

		/// <summary>
		/// Writes the same text on the output bitmap in the given color and on the mask in the
		/// black font that Paint set, so labels count as opaque in transparent mode.
		/// </summary>
		private void DrawLabel(Borland.Vcl.TBitmap GrafBmp, int PosX, int PosY, string Txt, Borland.Vcl.TColor Color)
		{
			GrafBmp.Canvas.Font.Color = Color;
			GrafBmp.Canvas.TextOut(PosX, PosY, Txt);
			FMask.Canvas.TextOut(PosX, PosY, Txt);
		}
	}
}
