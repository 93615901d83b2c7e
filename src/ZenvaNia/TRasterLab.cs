/*
 * Renders a text string as a dot-matrix display on a windowless graphic control, optionally
 * scrolling it rightwards on a window timer. CreateBitFont builds a glyph table either from a
 * built-in 12x7 table or by rasterising characters 32 to 255 of the control's font, and
 * FontChanged rebuilds it when the font changes. Paint composes an off-screen bitmap in a fixed
 * order: background, optional grid of gap lines, the string through PaintString and PaintChar,
 * then the frame, and copies it to the control. Setters clamp and store a value, rerun auto height
 * and centering when those are on, and repaint. A hidden window created in the constructor
 * receives WM_TIMER, which drives DoTimer, advances the scroll offset and repaints.
 */
using System;

namespace ZenvaNia {
    [Borland.Delphi.TUnitNameAttribute("ZenvaNia")]
    public class TRasterLab : Borland.Vcl.TGraphicControl {
        /// <summary>
        /// Glyph table used by painting and by CalcTextBitLength; FontChanged and SetCharMatrix
        /// replace it as a whole value.
        /// </summary>
        internal TRDCharMatrix FCMat;
        internal BelsaRel.TFrameStyle FFrameStyle;
        internal TRDScrollMode FScrollMode;
        /// <summary>
        /// Scroll offsets added to FXPos and FYPos at paint time; only the X offset ever changes,
        /// and switching scrolling off resets both to zero.
        /// </summary>
        internal int FScrollPosX;
        internal int FScrollPosY;
        internal bool FScrollLoop;
        /// <summary>
        /// Handle of the hidden window from the constructor; timer id 1 is set on it and its
        /// messages reach WndProc.
        /// </summary>
        internal uint FScrTimerHandle;
        /// <summary>
        /// Cleared by switching scrolling off; UpdateTimer starts the timer only while this is
        /// true.
        /// </summary>
        internal bool FScrTimerEnabled;
        internal bool FAutoCenter;
        /// <summary>
        /// Written by PaintString on every Paint through a ref parameter, so it holds the width
        /// from the last paint; ScrollTimerEvent uses it as the restart offset.
        /// </summary>
        internal int FTextBitLength;
        internal Borland.Vcl.TNotifyEvent FOnScrollTimer;
        /// <summary>
        /// Timer interval in milliseconds, never below 10 after SetScrollIv; FScrollInc is the
        /// pixel step per tick, never zero.
        /// </summary>
        internal int FScrollIv;
        internal int FScrollInc;
        internal string FLabText;
        internal Borland.Vcl.TColor FColorLabBakG;
        internal Borland.Vcl.TColor FColorDotOn;
        internal Borland.Vcl.TColor FColorDotOff;
        internal Borland.Vcl.TColor FColBlackLine;
        internal Borland.Vcl.TColor FColGrayLine;
        internal Borland.Vcl.TColor FColWhiteLine;
        internal bool FAutoHeight;
        internal TRDBlockMode FCharBlockMode;
        internal BelsaRel.TColorScheme FColorScheme;
        internal Borland.Vcl.TNotifyEvent FOnScrLoopRestart;
        internal bool FProportional;
        /// <summary>
        /// Dot size is clamped to 1..32 and spacing to 0..3; their sum is the pitch that every
        /// position and size in this class is measured in.
        /// </summary>
        internal int FDotSize;
        internal int FDotSpacing;
        /// <summary>
        /// Top-left pixel of the text before scrolling is added; AdjustAutoCenter overwrites FXPos
        /// whenever centering is on.
        /// </summary>
        internal int FXPos;
        internal int FYPos;
        /// <summary>
        /// Sets Height to glyph rows times the dot pitch plus the frame border. Example: FontHeight
        /// 12, DotSize 3, DotSpacing 1, fsLowered gives 12 * 4 + 1 = 49.
        /// </summary>
        internal void AdjustAutoHeight() {
            // Frame styles get a border of 0, 1 or 2 pixels here; a style not listed in the switch
            // keeps 0.
            int border = 0;
            switch (FFrameStyle) {
                case BelsaRel.TFrameStyle.fsNone:
                    border = 0;
                break;
                case BelsaRel.TFrameStyle.fsSimple:
                    border = 1;
                break;
                case BelsaRel.TFrameStyle.fsLowered:
                    border = 1;
                break;
                case BelsaRel.TFrameStyle.fsRaised:
                    border = 1;
                break;
                case BelsaRel.TFrameStyle.fsEmbossed:
                    border = 2;
                break;
                case BelsaRel.TFrameStyle.fsEngraved:
                    border = 2;
                break;
            }
            base.Height = FCMat.FontHeight * (FDotSize + FDotSpacing) + border;
        }
        /// <summary>
        /// Centres the text horizontally by halving the space left beside it. Example: Width 400,
        /// four fixed-width glyphs 7 dots wide at pitch 4 take 4 * (28 + 4) = 128, so with a
        /// 1-pixel border FXPos = 1 + 1 + 272 / 2 = 138. Text wider than the control gives a
        /// negative FXPos, so the text starts left of the edge.
        /// </summary>
        internal void AdjustAutoCenter() {
            int border = 0;
            switch (FFrameStyle) {
                case BelsaRel.TFrameStyle.fsNone:
                    border = 0;
                break;
                case BelsaRel.TFrameStyle.fsSimple:
                    border = 1;
                break;
                case BelsaRel.TFrameStyle.fsLowered:
                    border = 1;
                break;
                case BelsaRel.TFrameStyle.fsRaised:
                    border = 1;
                break;
                case BelsaRel.TFrameStyle.fsEmbossed:
                    border = 2;
                break;
                case BelsaRel.TFrameStyle.fsEngraved:
                    border = 2;
                break;
            }
            FXPos = 1 + border + (base.Width - CalcTextBitLength(FLabText)) / 2;
        }
        /// <summary>
        /// Measures the pixel width of txt using the same advance rules as PaintString, without
        /// drawing; null or empty text measures 0. Proportional glyphs take their inked columns
        /// plus one gap column, e.g. left bit 1, right bit 5, pitch 4 gives (5 - 1 + 2) * 4 = 24.
        /// Fixed-width glyphs take FontWidth columns plus one gap.
        /// </summary>
        internal int CalcTextBitLength(string txt) {
            int count, index;
            int length = 0;
            int first = 1;
            count = txt?.Length ?? 0;
            index = first;
            // Counted loop over 1-based positions: count is raised by one so that it ends the
            // do-while after the last character, and the if skips the loop for empty text.
            if (count >= index) {
                count++;
                do {
                    if (Proportional) {
                        // Codes above 255 are measured as '?', the glyph PaintChar draws for them.
                        int c = txt[index - 1] > (char)255 ? '?' : txt[index - 1];
                        int left = FCMat.LeftMostBit[c];
                        int right = FCMat.RightMostBit[c];
                        length += (right - left + 2) * (FDotSize + FDotSpacing);
                    } else {
                        length += (FDotSize + FDotSpacing) * FCMat.FontWidth + FDotSize + FDotSpacing;
                    }
                    index++;
                } while (index != count);
            }
            return length;
        }
        /// <summary>
        /// This setter and the ones after it repaint only when the value really changes, so
        /// assigning the current value costs nothing.
        /// </summary>
        internal void SetColorLabBakG(Borland.Vcl.TColor Value) {
            if (Value != FColorLabBakG) {
                FColorLabBakG = Value;
                Paint();
            }
        }
        internal void SetColorDotOn(Borland.Vcl.TColor Value) {
            if (Value != FColorDotOn) {
                FColorDotOn = Value;
                Paint();
            }
        }
        internal void SetColorDotOff(Borland.Vcl.TColor Value) {
            if (Value != FColorDotOff) {
                FColorDotOff = Value;
                Paint();
            }
        }
        /// <summary>
        /// csBWG uses fixed gray and white for the frame lines; any other scheme takes the system
        /// button shadow and highlight colours. The black frame line is not affected by the scheme.
        /// </summary>
        internal void SetColorScheme(BelsaRel.TColorScheme Value) {
            if (Value != FColorScheme) {
                FColorScheme = Value;
                if (FColorScheme == BelsaRel.TColorScheme.csBWG) {
                    FColGrayLine = Borland.Vcl.TColor.clGray;
                    FColWhiteLine = Borland.Vcl.TColor.clWhite;
                } else {
                    FColGrayLine = Borland.Vcl.TColor.clBtnShadow;
                    FColWhiteLine = Borland.Vcl.TColor.clBtnHighlight;
                }
                Paint();
            }
        }
        internal void SetFrameStyle(BelsaRel.TFrameStyle value) {
            if (value != FFrameStyle) {
                FFrameStyle = value;
                Paint();
            }
        }
        /// <summary>
        /// Compares with CompareStr, so a change of letter case counts as a change. Centering is
        /// redone before the repaint because the centred position depends on the text width.
        /// </summary>
        internal void SetLabText(string value) {
            if (Borland.Delphi.Units.System.CompareStr(value, FLabText) != 0) {
                FLabText = value;
                if (FAutoCenter) {
                    AdjustAutoCenter();
                }
                Paint();
            }
        }
        internal void SetCharBlockMode(TRDBlockMode value) {
            if (value != FCharBlockMode) {
                FCharBlockMode = value;
                Paint();
            }
        }
        internal void SetProportional(bool value) {
            if (value != FProportional) {
                FProportional = value;
                Paint();
            }
        }
        /// <summary>
        /// Turning auto height off leaves Height at its last value; only turning it on resizes.
        /// </summary>
        internal void SetAutoHeight(bool value) {
            if (value != FAutoHeight) {
                FAutoHeight = value;
                if (FAutoHeight) {
                    AdjustAutoHeight();
                }
                Paint();
            }
        }
        /// <summary>
        /// Turning centering off puts the text back at x = 1, discarding the centred position.
        /// </summary>
        internal void SetAutoCenter(bool value) {
            if (value != FAutoCenter) {
                FAutoCenter = value;
                if (FAutoCenter) {
                    AdjustAutoCenter();
                } else {
                    FXPos = 1;
                }
                Paint();
            }
        }
        /// <summary>
        /// Out-of-range values are clamped, e.g. 5 becomes 3 and -2 becomes 0. A new spacing
        /// changes the pitch, so height and centering are recomputed before the repaint.
        /// </summary>
        internal void SetDotSpacing(int value) {
            if (value > 3) {
                value = 3;
            }
            if (value < 0) {
                value = 0;
            }
            if (value != FDotSpacing) {
                FDotSpacing = value;
                if (FAutoHeight) {
                    AdjustAutoHeight();
                }
                if (FAutoCenter) {
                    AdjustAutoCenter();
                }
                Paint();
            }
        }
        /// <summary>
        /// Clamped to 1..32, e.g. 0 becomes 1 and 40 becomes 32; as with spacing, the pitch changes
        /// and auto height and centering are rerun.
        /// </summary>
        internal void SetDotSize(int value) {
            if (value > 32) {
                value = 32;
            }
            if (value < 1) {
                value = 1;
            }
            if (value != FDotSize) {
                FDotSize = value;
                if (FAutoHeight) {
                    AdjustAutoHeight();
                }
                if (FAutoCenter) {
                    AdjustAutoCenter();
                }
                Paint();
            }
        }
        /// <summary>
        /// Stores the handler and restarts the timer through UpdateTimer, which kills the running
        /// timer and sets it again.
        /// </summary>
        internal void SetOnScrollTimer(Borland.Vcl.TNotifyEvent Value) {
            FOnScrollTimer = Value;
            UpdateTimer();
        }
        internal void SetXPos(int value) {
            if (value != FXPos) {
                FXPos = value;
                Paint();
            }
        }
        internal void SetYPos(int value) {
            if (value != FYPos) {
                FYPos = value;
                Paint();
            }
        }
        /// <summary>
        /// Swaps in a complete glyph table and repaints; auto height and centering are not rerun
        /// here, so they keep the old metrics until another setter or a font change triggers them.
        /// </summary>
        internal void SetCharMatrix(TRDCharMatrix value) {
            unsafe {
                value.CloneArrays();
                fixed (TRDCharMatrix* matrix = &FCMat) {
                    *matrix = value;
                    (*matrix).CloneArrays();
                    Paint();
                }
            }
        }
        /// <summary>
        /// Only rdsmOff and rdsmRight are accepted; any other value leaves the mode at rdsmOff
        /// before the exception is raised. At design time the timer is never started. Switching on
        /// does not paint at once, since the first timer tick does.
        /// </summary>
        internal void SetScrollMode(TRDScrollMode value) {
            if (value != FScrollMode) {
                if (value != TRDScrollMode.rdsmOff && value != TRDScrollMode.rdsmRight) {
                    FScrollMode = TRDScrollMode.rdsmOff;
                    throw new BelsaRel.ESDLError(ZenvaNia.Units.ZenvaNia.GetLightEdMsg("TRasterLab: Invalid ScrollMode"));
                }
                FScrollMode = value;
                // The csDesigning bit is set while the control sits in a form designer.
                if (((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & (int)Borland.Vcl.TComponentState.csDesigning) == 0) {
                    FScrTimerEnabled = FScrollMode != TRDScrollMode.rdsmOff;
                    UpdateTimer();
                }
                if (FScrollMode == TRDScrollMode.rdsmOff) {
                    FScrollPosX = 0;
                    FScrollPosY = 0;
                    Paint();
                }
            }
        }
        /// <summary>
        /// Repaints even when the value is unchanged.
        /// </summary>
        internal void SetScrollLoop(bool value) {
            if (value != FScrollLoop) {
                FScrollLoop = value;
            }
            Paint();
        }
        /// <summary>
        /// Intervals below 10 ms become 10, e.g. 5 becomes 10; a changed interval re-arms the timer
        /// so it takes effect at once.
        /// </summary>
        internal void SetScrollIv(int value) {
            if (value < 10) {
                value = 10;
            }
            if (value != FScrollIv) {
                FScrollIv = System.Math.Abs(value);
                UpdateTimer();
            }
        }
        /// <summary>
        /// Zero becomes 1 and a negative step is stored as its absolute value, e.g. -3 becomes 3,
        /// so the text always moves right.
        /// </summary>
        internal void SetScrollInc(int value) {
            if (value == 0) {
                value = 1;
            }
            if (value != FScrollInc) {
                FScrollInc = System.Math.Abs(value);
                UpdateTimer();
            }
        }
        /// <summary>
        /// Always kills timer id 1 first, then sets it again only when there is an interval,
        /// scrolling is on and the enabled flag is set. Because of the &amp;&amp; short circuit
        /// SetTimer runs only when the other conditions hold; a zero return means the system gave
        /// no timer, and that raises EZenvaNiaError.
        /// </summary>
        internal void UpdateTimer() {
            Borland.Vcl.Units.Windows.KillTimer(FScrTimerHandle, 1);
            if (FScrollIv > 0 && FScrollMode != TRDScrollMode.rdsmOff && FScrTimerEnabled && Borland.Vcl.Units.Windows.SetTimer(FScrTimerHandle, 1, (uint)(FScrollIv), null) == 0) {
                throw new EZenvaNiaError("Component \"" + base.Name + "\": no timer available");
            }
        }
        /// <summary>
        /// When the target is another TRasterLab the copy runs through the target's Assign with
        /// this as source, so the fields copied are those listed in Assign.
        /// </summary>
        protected internal override void AssignTo(System.MarshalByRefObject Dest) {
            if (Dest is TRasterLab) {
                (Borland.Delphi.Units.System.TypeCast(Dest, typeof(Borland.Vcl.TPersistentHelper)) as Borland.Vcl.IPersistentMethods).Assign(this);
            } else {
                base.AssignTo(Dest);
            }
        }
        protected internal override void MouseMove(Borland.Vcl.TShiftState Shift, int X, int Y) {
            base.MouseMove(Shift, X, Y);
        }
        /// <summary>
        /// One scroll step. In rdsmOff it clears the enabled flag and offsets but does not call
        /// UpdateTimer. In rdsmRight the offset grows by the increment; with looping on, once it
        /// passes Width it jumps to minus the last painted text width so the text re-enters from
        /// the left edge. Example: Width 400, text width 129: the offset 401 becomes -129. Without
        /// looping the offset keeps growing.
        /// </summary>
        protected internal void ScrollTimerEvent(object Sender) {
            switch (FScrollMode) {
            case TRDScrollMode.rdsmOff:
                FScrTimerEnabled = false;
                FScrollPosX = 0;
                FScrollPosY = 0;
                break;
            case TRDScrollMode.rdsmRight:
                FScrollPosX += FScrollInc;
                if (((FScrollLoop) && ((FScrollPosX) > (base.Width)))) {
                    FScrollPosX = -FTextBitLength;
                    DoScrLoopRestart();
                }
                break;
            }
            Paint();
        }
        /// <summary>
        /// The scroll step and its repaint run before the user handler, so the handler sees the new
        /// offset.
        /// </summary>
        protected internal virtual void DoTimer() {
            ScrollTimerEvent(this);
            if ((object)(FOnScrollTimer) != null) {
                FOnScrollTimer(this);
            }
        }
        protected internal virtual void DoScrLoopRestart() {
            if ((object)(FOnScrLoopRestart) != null) {
                FOnScrLoopRestart(this);
            }
        }
        /// <summary>
        /// Composes the whole image on an off-screen bitmap and copies it to the control in one
        /// Draw, so the control never shows a half-drawn state. It paints only while visible,
        /// except in the designer, where it always paints.
        /// </summary>
        protected internal override void Paint() {
            Borland.Vcl.TBitmap bitmap;
            if (base.Visible || ((int)Borland.Vcl.TComponentHelper.get_ComponentState(this) & (int)Borland.Vcl.TComponentState.csDesigning) != 0) {
                bitmap = new Borland.Vcl.TBitmap();
                bitmap.Width = base.Width;
                bitmap.Height = base.Height;
                bitmap.Canvas.Font = base.Font;
                // With block mode off the entire face is the background colour; otherwise it
                // starts in the unlit-dot colour and background-coloured grid lines are drawn over
                // it.
                if (FCharBlockMode == TRDBlockMode.rdbmOff) {
                    bitmap.Canvas.Pen.Color = FColorLabBakG;
                    bitmap.Canvas.Brush.Color = FColorLabBakG;
                } else {
                    bitmap.Canvas.Pen.Color = FColorDotOff;
                    bitmap.Canvas.Brush.Color = FColorDotOff;
                }
                // With a frame the fill is inset by one pixel, leaving a ring that the frame
                // drawing below covers.
                if (FFrameStyle == BelsaRel.TFrameStyle.fsNone) {
                    bitmap.Canvas.Rectangle(0, 0, bitmap.Width, bitmap.Height);
                } else {
                    bitmap.Canvas.Rectangle(1, 1, bitmap.Width - 1, bitmap.Height - 1);
                }
                if (FCharBlockMode != TRDBlockMode.rdbmOff) {
                    bitmap.Canvas.Pen.Color = FColorLabBakG;
                    bitmap.Canvas.Brush.Color = FColorLabBakG;
                    int rowStart = 0;
                    int line;
                    int row;
                    // Rows 0 to Height / pitch + 1 are covered, one more than fits, so partial
                    // rows at the bottom still get their gap lines.
                    int rowEnd = 1 + bitmap.Height / (FDotSize + FDotSpacing);
                    row = rowStart;
                    if (rowEnd >= row) {
                        rowEnd++;
                        do {
                            int lineStart = 1;
                            int lineEnd = FDotSpacing;
                            line = lineStart;
                            if (lineEnd >= line) {
                                lineEnd++;
                                do {
                                    // Each horizontal gap line sits just before a dot row. The
                                    // offset modulo the pitch keeps the grid aligned with the
                                    // text. Example: FYPos 1, pitch 4, spacing 1: offset 1, row 0
                                    // gives y = 1 - 1 - 1 + 1 = 0 and row 1 gives y = 4, so dots
                                    // fill rows 1 to 3 and 5 to 7. A negative sum gives a negative
                                    // remainder in C#, and the extra row still reaches the far
                                    // edge.
                                    bitmap.Canvas.MoveTo(0, ((FYPos + FScrollPosY) % (FDotSize + FDotSpacing)) + row * (FDotSize + FDotSpacing) - FDotSpacing - 1 + line);
                                    bitmap.Canvas.LineTo(bitmap.Width, ((FYPos + FScrollPosY) % (FDotSize + FDotSpacing)) + row * (FDotSize + FDotSpacing) - FDotSpacing - 1 + line);
                                    line++;
                                } while (line != lineEnd);
                            }
                            row++;
                        } while (row != rowEnd);
                    }
                    int colStart = 0;
                    // Same layout for vertical gap lines; the variable row is reused here as the
                    // column index, with columns 0 to Width / pitch + 1.
                    int colEnd = 1 + bitmap.Width / (FDotSize + FDotSpacing);
                    row = colStart;
                    if (colEnd >= row) {
                        colEnd++;
                        do {
                            int lineStart = 1;
                            int lineEnd = FDotSpacing;
                            line = lineStart;
                            if (lineEnd >= line) {
                                lineEnd++;
                                do {
                                    bitmap.Canvas.MoveTo(((FXPos + FScrollPosX) % (FDotSize + FDotSpacing)) + row * (FDotSize + FDotSpacing) - FDotSpacing - 1 + line, 0);
                                    bitmap.Canvas.LineTo(((FXPos + FScrollPosX) % (FDotSize + FDotSpacing)) + row * (FDotSize + FDotSpacing) - FDotSpacing - 1 + line, bitmap.Height);
                                    line++;
                                } while (line != lineEnd);
                            }
                            row++;
                        } while (row != colEnd);
                    }
                }
                // Draws the text at its position plus the scroll offset and updates
                // FTextBitLength, so the text width is known only after a paint.
                PaintString(bitmap.Canvas, FCMat, FXPos + FScrollPosX, FYPos + FScrollPosY, FLabText, FDotSize, FDotSpacing, FColorDotOn, FColorDotOff, FColorLabBakG, FCharBlockMode, FProportional, ref FTextBitLength);
                // The frame is drawn after the text so dots reaching the edges are covered by it.
                // Each style uses the 1-pixel ring left by the inset fill plus an inner line, with
                // the colours picked by the scheme.
                switch (FFrameStyle) {
                    case BelsaRel.TFrameStyle.fsRaised:
                        bitmap.Canvas.Pen.Color = FColWhiteLine;
                        bitmap.Canvas.MoveTo(1, bitmap.Height - 3);
                        bitmap.Canvas.LineTo(1, 1);
                        bitmap.Canvas.LineTo(bitmap.Width - 2, 1);
                        bitmap.Canvas.Pen.Color = FColBlackLine;
                        bitmap.Canvas.MoveTo(0, bitmap.Height - 1);
                        bitmap.Canvas.LineTo(bitmap.Width - 1, bitmap.Height - 1);
                        bitmap.Canvas.LineTo(bitmap.Width - 1, 0);
                        bitmap.Canvas.Pen.Color = FColGrayLine;
                        bitmap.Canvas.MoveTo(0, 0);
                        bitmap.Canvas.LineTo(bitmap.Width - 2, 0);
                        bitmap.Canvas.LineTo(bitmap.Width - 2, bitmap.Height - 2);
                        bitmap.Canvas.LineTo(0, bitmap.Height - 2);
                        bitmap.Canvas.LineTo(0, 0);
                    break;
                    case BelsaRel.TFrameStyle.fsSimple:
                        bitmap.Canvas.Pen.Color = FColGrayLine;
                        bitmap.Canvas.MoveTo(0, 0);
                        bitmap.Canvas.LineTo(bitmap.Width - 1, 0);
                        bitmap.Canvas.LineTo(bitmap.Width - 1, bitmap.Height - 1);
                        bitmap.Canvas.LineTo(0, bitmap.Height - 1);
                        bitmap.Canvas.LineTo(0, 0);
                    break;
                    case BelsaRel.TFrameStyle.fsEngraved:
                        bitmap.Canvas.Pen.Color = FColWhiteLine;
                        bitmap.Canvas.MoveTo(1, 1);
                        bitmap.Canvas.LineTo(bitmap.Width - 1, 1);
                        bitmap.Canvas.LineTo(bitmap.Width - 1, bitmap.Height - 1);
                        bitmap.Canvas.LineTo(1, bitmap.Height - 1);
                        bitmap.Canvas.LineTo(1, 1);
                        bitmap.Canvas.Pen.Color = FColGrayLine;
                        bitmap.Canvas.MoveTo(0, 0);
                        bitmap.Canvas.LineTo(bitmap.Width - 2, 0);
                        bitmap.Canvas.LineTo(bitmap.Width - 2, bitmap.Height - 2);
                        bitmap.Canvas.LineTo(0, bitmap.Height - 2);
                        bitmap.Canvas.LineTo(0, 0);
                    break;
                    case BelsaRel.TFrameStyle.fsEmbossed:
                        bitmap.Canvas.Pen.Color = FColGrayLine;
                        bitmap.Canvas.MoveTo(1, 1);
                        bitmap.Canvas.LineTo(bitmap.Width - 1, 1);
                        bitmap.Canvas.LineTo(bitmap.Width - 1, bitmap.Height - 1);
                        bitmap.Canvas.LineTo(1, bitmap.Height - 1);
                        bitmap.Canvas.LineTo(1, 1);
                        bitmap.Canvas.Pen.Color = FColWhiteLine;
                        bitmap.Canvas.MoveTo(0, 0);
                        bitmap.Canvas.LineTo(bitmap.Width - 2, 0);
                        bitmap.Canvas.LineTo(bitmap.Width - 2, bitmap.Height - 2);
                        bitmap.Canvas.LineTo(0, bitmap.Height - 2);
                        bitmap.Canvas.LineTo(0, 0);
                    break;
                    case BelsaRel.TFrameStyle.fsLowered:
                        bitmap.Canvas.Pen.Color = FColBlackLine;
                        bitmap.Canvas.MoveTo(1, bitmap.Height - 3);
                        bitmap.Canvas.LineTo(1, 1);
                        bitmap.Canvas.LineTo(bitmap.Width - 2, 1);
                        bitmap.Canvas.Pen.Color = FColWhiteLine;
                        bitmap.Canvas.MoveTo(2, bitmap.Height - 1);
                        bitmap.Canvas.LineTo(bitmap.Width - 1, bitmap.Height - 1);
                        bitmap.Canvas.LineTo(bitmap.Width - 1, 0);
                        bitmap.Canvas.Pen.Color = FColGrayLine;
                        bitmap.Canvas.MoveTo(0, 0);
                        bitmap.Canvas.LineTo(bitmap.Width - 2, 0);
                        bitmap.Canvas.LineTo(bitmap.Width - 2, bitmap.Height - 2);
                        bitmap.Canvas.LineTo(0, bitmap.Height - 2);
                        bitmap.Canvas.LineTo(0, 0);
                    break;
                    case BelsaRel.TFrameStyle.fsNone:
                    break;
                }
                base.Canvas.Draw(0, 0, bitmap);
                bitmap.Free();
            }
        }
        /// <summary>
        /// Window procedure of the hidden timer window. Exceptions from a timer tick, including
        /// those from the user handler, go to Application.HandleException instead of leaving the
        /// window procedure. RuntimeWrappedException is unwrapped so a thrown non-Exception object
        /// is reported as itself, and ExceptObject is set only while it is handled.
        /// </summary>
        protected internal void WndProc(ref Borland.Vcl.TMessage Msg) {
            // WM_TIMER is the message that SetTimer posts.
            if (Msg.Msg == Borland.Vcl.Units.Messages.WM_TIMER) {
                try {
                    DoTimer();
                }
                catch (System.Exception ex) {
                    object error = (ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)(ex)).WrappedException : ex);
                    Borland.Delphi.Units.System.ExceptObject = error;
                    Borland.Vcl.Units.Forms.Application.HandleException(this);
                    Borland.Delphi.Units.System.ExceptObject = null;
                }
            } else {
                // All other messages get the default handling for the hidden window.
                Msg.Result = Borland.Vcl.Units.Windows.DefWindowProc(FScrTimerHandle, (uint)(Msg.Msg), Msg.WParam, Msg.LParam);
            }
        }
        /// <summary>
        /// Hooked to Font.OnChange in the constructor. The glyph table is rebuilt first because
        /// auto height and centering both read its metrics, and both run before the repaint.
        /// </summary>
        protected internal void FontChanged(object Sender) {
            unsafe {
                fixed (TRDCharMatrix* matrix = &FCMat) {
                    *matrix = CreateBitFont(base.Font);
                    (*matrix).CloneArrays();
                    if (FAutoHeight) {
                        AdjustAutoHeight();
                    }
                    if (FAutoCenter) {
                        AdjustAutoCenter();
                    }
                    Paint();
                }
            }
        }
        /// <summary>
        /// Draws txt left to right starting at PosX. A proportional glyph advances by its inked
        /// width plus one pitch; a fixed one advances by FontWidth pitches plus one. In rdbmOn a
        /// background strip one pitch wide and the full control height is painted before the first
        /// glyph and after each glyph, covering the grid in the gaps between characters. The
        /// Proportional parameter, not the property, chooses the mode.
        /// </summary>
        protected internal void PaintString(Borland.Vcl.TCanvas cv, TRDCharMatrix CMat, int PosX, int PosY, string txt, int DotSize, int DotSpacing, Borland.Vcl.TColor ColorFg, Borland.Vcl.TColor ColorFgIA, Borland.Vcl.TColor ColorBg, TRDBlockMode CharBlocks, bool Proportional, ref int TextBitLength) {
            CMat.CloneArrays();
            int x = PosX;
            if (CharBlocks == TRDBlockMode.rdbmOn) {
                cv.Pen.Color = ColorBg;
                cv.Brush.Color = ColorBg;
                // The strip runs from one pitch left of x up to x - 1, which is the gap column
                // just before the glyph that starts at x.
                cv.Rectangle(x - (DotSize + DotSpacing), 0, x - 1, base.Height);
            }
            int first = 1;
            int count = txt?.Length ?? 0;
            int index = first;
            if (count >= index) {
                count++;
                do {
                    int charWidth = PaintChar(cv, CMat, x, PosY, txt[index - 1], DotSize, DotSpacing, ColorFg, ColorFgIA, ColorBg, !Proportional);
                    if (Proportional) {
                        x += DotSize + DotSpacing + charWidth;
                    } else {
                        x += (DotSize + DotSpacing) * CMat.FontWidth + DotSize + DotSpacing;
                    }
                    if (CharBlocks == TRDBlockMode.rdbmOn) {
                        cv.Pen.Color = ColorBg;
                        cv.Brush.Color = ColorBg;
                        cv.Rectangle(x - (DotSize + DotSpacing), 0, x - 1, base.Height);
                    }
                    index++;
                } while (index != count);
            }
            // Reports total width as the last x minus the start plus one. Example: four fixed
            // glyphs 7 wide at pitch 4 give 4 * 32 + 1 = 129; empty text gives 1.
            TextBitLength = x - PosX + 1;
        }
        /// <summary>
        /// Draws one glyph as a dot for each set bit and nothing for clear bits, which keep
        /// whatever background or grid is underneath. Fixed width uses columns 0 to FontWidth - 1
        /// so glyphs align on one grid; otherwise only the inked columns are used. Returns the
        /// glyph width in pixels, e.g. left 1, right 5, pitch 4 gives (5 - 1 + 1) * 4 = 20.
        /// </summary>
        protected internal int PaintChar(Borland.Vcl.TCanvas cv, TRDCharMatrix CMat, int PosX, int PosY, char c, int DotSize, int DotSpacing, Borland.Vcl.TColor ColorFg, Borland.Vcl.TColor ColorFgIA, Borland.Vcl.TColor ColorBg, bool FixedWidth) {
            CMat.CloneArrays();
            int bitEnd, bits, bit;
            // The glyph tables hold codes 0 to 255; any higher code is drawn as '?'.
            if (c > (char)255) {
                c = '?';
            }
            // Both lookups use the code after the '?' substitution, so they never go past 255.
            int left = CMat.LeftMostBit[(int)c];
            int width, row;
            int right = CMat.RightMostBit[(int)c];
            if (FixedWidth) {
                left = 0;
                right = CMat.FontWidth - 1;
            }
            int firstRow = 0;
            int rowEnd = CMat.FontHeight - 1;
            row = firstRow;
            if (rowEnd >= row) {
                rowEnd++;
                do {
                    // Bit n of each row word holds pixel column n, because CreateBitFont shifts
                    // each scanned pixel in from the top. Shifting right by left puts the first
                    // column drawn at bit 0, and each step below shifts the next column into
                    // place.
                    bits = (int)((uint)CMat.BitData[(int)c, row] >> left);
                    int firstBit = left;
                    bitEnd = right;
                    bit = firstBit;
                    if (bitEnd >= bit) {
                        bitEnd++;
                        do {
                            if ((bits & 1) != 0) {
                                // A 1-pixel dot is set directly; larger dots are filled squares,
                                // and because GDI rectangles exclude their right and bottom edge
                                // each square is exactly DotSize pixels wide.
                                if (DotSize == 1) {
                                    cv.set_Pixels(PosX + (bit - left) * (DotSize + DotSpacing), PosY + (row * (DotSize + DotSpacing)), ColorFg);
                                } else {
                                    cv.Pen.Color = ColorFg;
                                    cv.Brush.Color = ColorFg;
                                    cv.Rectangle(PosX + ((bit - left) * (DotSize + DotSpacing)), PosY + (row * (DotSize + DotSpacing)), (PosX + ((bit - left) * (DotSize + DotSpacing))) + DotSize, (PosY + (row * (DotSize + DotSpacing))) + DotSize);
                                }
                            }
                            bits = (int)((uint)bits >> 1);
                            bit++;
                        } while (bit != bitEnd);
                    }
                    row++;
                } while (row != rowEnd);
            }
            width = ((right - left + 1) * (DotSize + DotSpacing));
            return width;
        }
        /// <summary>
        /// Copies only frame style, text, colours and colour scheme, then repaints. Dot size,
        /// spacing, position, scroll settings and glyph table stay as they were, and centering is
        /// not rerun for the new text.
        /// </summary>
        public override void Assign(System.MarshalByRefObject Source) {
            if (Source is TRasterLab) {
                FFrameStyle = (((TRasterLab)(Source))).FFrameStyle;
                FLabText = (((TRasterLab)(Source))).FLabText;
                FColorLabBakG = (((TRasterLab)(Source))).FColorLabBakG;
                FColorDotOn = (((TRasterLab)(Source))).FColorDotOn;
                FColBlackLine = (((TRasterLab)(Source))).FColBlackLine;
                FColGrayLine = (((TRasterLab)(Source))).FColGrayLine;
                FColWhiteLine = (((TRasterLab)(Source))).FColWhiteLine;
                FColorScheme = (((TRasterLab)(Source))).FColorScheme;
                Paint();
            } else {
                base.Assign(Source);
            }
        }
        /// <summary>
        /// Hidden from the designer. The getter returns a struct copy of FCMat after CloneArrays,
        /// and the setter goes through SetCharMatrix.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TRDCharMatrix CharMatrix {
            get {
                TRDCharMatrix matrix = new TRDCharMatrix();
                matrix.__Initialize__();
                matrix = FCMat;
                matrix.CloneArrays();
                return matrix;
            }
            set {
                SetCharMatrix(value);
            }
        }
        /// <summary>
        /// Sets defaults with scrolling off, so no timer runs until ScrollMode is set.
        /// </summary>
        public TRasterLab(System.ComponentModel.Component AOwner) : base(AOwner) {
            unsafe {
                FCMat.__Initialize__();
                base.ControlStyle = base.ControlStyle | (Borland.Vcl.TControlStyle)(64);
                base.Width = 400;
                base.Height = 68;
                // A graphic control has no window handle of its own, so this hidden window is what
                // receives timer messages; Destroy releases it.
                FScrTimerHandle = Borland.Vcl.Units.WinUtils.AllocateHWnd(new Borland.Vcl.TWndMethod(WndProc));
                FScrollIv = 100;
                FScrollInc = 1;
                FScrTimerEnabled = false;
                FScrollPosX = 0;
                FScrollPosY = 0;
                FScrollMode = TRDScrollMode.rdsmOff;
                FScrollLoop = true;
                FOnScrLoopRestart = null;
                FOnScrollTimer = null;
                FFrameStyle = BelsaRel.TFrameStyle.fsLowered;
                FTextBitLength = 0;
                FColorDotOn = Borland.Vcl.TColor.clLime;
                FColorDotOff = (Borland.Vcl.TColor)4210752;
                FColorLabBakG = Borland.Vcl.TColor.clBlack;
                FColorScheme = BelsaRel.TColorScheme.csBWG;
                FColBlackLine = Borland.Vcl.TColor.clBlack;
                FColGrayLine = Borland.Vcl.TColor.clGray;
                FColWhiteLine = Borland.Vcl.TColor.clWhite;
                FLabText = "Text";
                FDotSize = 3;
                FDotSpacing = 1;
                FXPos = 1;
                FYPos = 1;
                FCharBlockMode = TRDBlockMode.rdbmOn;
                FAutoHeight = false;
                FAutoCenter = false;
                FProportional = true;
                // The font name "default" makes CreateBitFont use the built-in 12x7 table. These
                // font changes happen before OnChange is hooked below, so they do not call
                // FontChanged, and the table is built once by hand.
                base.Font.Name = "default";
                base.Font.Size = 8;
                fixed (TRDCharMatrix* matrix = &FCMat) {
                    *matrix = CreateBitFont(base.Font);
                    (*matrix).CloneArrays();
                    base.Font.OnChange = new Borland.Vcl.TNotifyEvent(FontChanged);
                }
            }
        }
        /// <summary>
        /// Builds a glyph table from a font. A null font or one named "default" in any letter case
        /// uses the built-in table. Any other font is drawn character by character on a scratch
        /// bitmap, and its pixels are read back as bits.
        /// </summary>
        public TRDCharMatrix CreateBitFont(Borland.Vcl.TFont Font) {
            int col, row, ch;
            uint rowBits;
            Borland.Vcl.TBitmap bitmap;
            TRDCharMatrix matrix = new TRDCharMatrix();
            matrix.__Initialize__();
            // Built-in path: all 256 codes are cleared over 32 rows first, so codes 0 to 31 stay
            // blank.
            if (Font == null || Borland.Delphi.Units.System.CompareStr(Borland.Vcl.Units.SysUtils.LowerCase(Font.Name), "default") == 0) {
                matrix.FontHeight = 12;
                matrix.FontWidth = 7;
                ch = 0;
                do {
                    row = 0;
                    do {
                        matrix.BitData[ch, row] = 0;
                        row++;
                    } while (row != 32);
                    ch++;
                } while (ch != 256);
                ch = 32;
                do {
                    row = 1;
                    do {
                        // The table row for code ch is at ch - 32; its entries 0 and 1 hold the
                        // left and right bit, and entries 2 to 13 hold the 12 glyph rows, stored
                        // here as rows 0 to 11.
                        matrix.BitData[ch, row - 1] = ZenvaNia.Units.ZenvaNia.BitData_Font_12x7_Courier[ch - 32, row + 1];
                        row++;
                    } while (row != 13);
                    matrix.LeftMostBit[ch] = ZenvaNia.Units.ZenvaNia.BitData_Font_12x7_Courier[ch - 32, 0];
                    matrix.RightMostBit[ch] = ZenvaNia.Units.ZenvaNia.BitData_Font_12x7_Courier[ch - 32, 1];
                    ch++;
                } while (ch != 256);
            } else {
                // Rasterising path: only the top-left 32 by 32 pixels of each character are
                // scanned, because a row word holds 32 columns.
                bitmap = new Borland.Vcl.TBitmap();
                bitmap.Width = 65;
                bitmap.Height = 65;
                bitmap.Canvas.Font = Font;
                matrix.FontHeight = 0;
                matrix.FontWidth = 0;
                ch = 32;
                do {
                    bitmap.Canvas.Pen.Color = Borland.Vcl.TColor.clWhite;
                    bitmap.Canvas.Brush.Color = Borland.Vcl.TColor.clWhite;
                    // Clears an area larger than the 65 by 65 bitmap so no pixel of the previous
                    // character remains.
                    bitmap.Canvas.Rectangle(0, 0, 100, 100);
                    bitmap.Canvas.Pen.Color = Borland.Vcl.TColor.clBlack;
                    bitmap.Canvas.TextOut(0, 0, Borland.Delphi.Units.System.CharToString((char)(ch)));
                    int maxX = 0;
                    int minX = 31;
                    row = 0;
                    do {
                        rowBits = 0;
                        col = 0;
                        do {
                            // Shifting right before setting bit 31 means that after 32 columns,
                            // column 0 sits in bit 0 and column 31 in bit 31.
                            rowBits >>= 1;
                            if (bitmap.Canvas.get_Pixels(col, row) != Borland.Vcl.TColor.clWhite) {
                                rowBits |= 2147483648;
                                if (col > maxX) {
                                    maxX = col;
                                }
                                if (col < minX) {
                                    minX = col;
                                }
                            }
                            col++;
                        } while (col != 32);
                        matrix.BitData[ch, row] = (int)(rowBits);
                        // FontHeight ends as the lowest inked row plus one over all characters,
                        // e.g. ink down to row 10 gives 11.
                        if ((rowBits) != 0 && row + 1 > matrix.FontHeight) {
                            matrix.FontHeight = row + 1;
                        }
                        row++;
                    } while (row != 32);
                    matrix.LeftMostBit[ch] = (byte)(minX);
                    matrix.RightMostBit[ch] = (byte)(maxX);
                    // FontWidth ends as the widest inked span over all characters, e.g. columns 1
                    // to 7 give 7.
                    if (maxX - minX + 1 > matrix.FontWidth) {
                        matrix.FontWidth = maxX - minX + 1;
                    }
                    ch++;
                } while (ch != 256);
                bitmap.Free();
                // A space has no ink, so its extents cannot come from the scan; it is given
                // columns 0 to FontWidth / 2, e.g. FontWidth 9 gives columns 0 to 4.
                matrix.LeftMostBit[32] = 0;
                matrix.RightMostBit[32] = (byte)(matrix.FontWidth / 2);
            }
            return matrix;
        }
        /// <summary>
        /// Guarded by Disposed_, so a second call does nothing; the timer window is released before
        /// the inherited teardown.
        /// </summary>
        public override void Destroy() {
            if (!(base.Disposed_)) {
                Borland.Vcl.Units.WinUtils.DeallocateHWnd(FScrTimerHandle);
                base.Destroy();
                base.Disposed_ = true;
            }
        }
        /// <summary>
        /// This and the similar members below expose inherited control properties to the designer
        /// by passing straight through to the base class.
        /// </summary>
        [System.ComponentModel.DefaultValue((short)(0))]
        [System.ComponentModel.Browsable(true)]
        public Borland.Vcl.TAlign Align {
            get {
                return base.Align;
            }
            set {
                base.Align = value;
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TAnchors get_Anchors() {
            return base.Anchors;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Anchors(Borland.Vcl.TAnchors Value) {
            base.Anchors = Value;
        }
        public bool stored_Anchors() {
            return base.stored_Anchors();
        }
        [System.ComponentModel.Browsable(true)]
        public bool AutoHeight {
            get {
                return FAutoHeight;
            }
            set {
                SetAutoHeight(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public bool AutoCenter {
            get {
                return FAutoCenter;
            }
            set {
                SetAutoCenter(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public Borland.Vcl.TColor ColorLabBakG {
            get {
                return FColorLabBakG;
            }
            set {
                SetColorLabBakG(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public Borland.Vcl.TColor ColorDotOn {
            get {
                return FColorDotOn;
            }
            set {
                SetColorDotOn(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public Borland.Vcl.TColor ColorDotOff {
            get {
                return FColorDotOff;
            }
            set {
                SetColorDotOff(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public BelsaRel.TColorScheme ColorScheme {
            get {
                return FColorScheme;
            }
            set {
                SetColorScheme(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public int DotSpacing {
            get {
                return FDotSpacing;
            }
            set {
                SetDotSpacing(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public int DotSize {
            get {
                return FDotSize;
            }
            set {
                SetDotSize(value);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public Borland.Vcl.TFont get_Font() {
            return base.Font;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Font(Borland.Vcl.TFont Value) {
            base.Font = Value;
        }
        public bool stored_Font() {
            return base.stored_Font();
        }
        [System.ComponentModel.Browsable(true)]
        public BelsaRel.TFrameStyle FrameStyle {
            get {
                return FFrameStyle;
            }
            set {
                SetFrameStyle(value);
            }
        }
        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
        public bool ParentFont {
            get {
                return base.ParentFont;
            }
            set {
                base.ParentFont = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)(-1))]
        public bool ParentShowHint {
            get {
                return base.ParentShowHint;
            }
            set {
                base.ParentShowHint = value;
            }
        }
        [System.ComponentModel.Browsable(true)]
        public Borland.Vcl.TPopupMenu PopupMenu {
            get {
                return base.PopupMenu;
            }
            set {
                base.PopupMenu = value;
            }
        }
        /// <summary>
        /// Manual horizontal position; with AutoCenter on, later changes to text, dot size, spacing
        /// or font overwrite it.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public int PosX {
            get {
                return FXPos;
            }
            set {
                SetXPos(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public int PosY {
            get {
                return FYPos;
            }
            set {
                SetYPos(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public bool Proportional {
            get {
                return FProportional;
            }
            set {
                SetProportional(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public TRDScrollMode ScrollMode {
            get {
                return FScrollMode;
            }
            set {
                SetScrollMode(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public int ScrollInterval {
            get {
                return FScrollIv;
            }
            set {
                SetScrollIv(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public int ScrollIncrement {
            get {
                return FScrollInc;
            }
            set {
                SetScrollInc(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public bool ScrollLoop {
            get {
                return FScrollLoop;
            }
            set {
                SetScrollLoop(value);
            }
        }
        [System.ComponentModel.Browsable(true)]
        public TRDBlockMode CharBlockMode {
            get {
                return FCharBlockMode;
            }
            set {
                SetCharBlockMode(value);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public bool get_ShowHint() {
            return base.ShowHint;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void set_ShowHint(bool Value) {
            base.ShowHint = Value;
        }
        public bool stored_ShowHint() {
            return base.stored_ShowHint();
        }
        [System.ComponentModel.Browsable(true)]
        public string Text {
            get {
                return FLabText;
            }
            set {
                SetLabText(value);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        public bool get_Visible() {
            return base.Visible;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Visible(bool Value) {
            base.Visible = Value;
        }
        public bool stored_Visible() {
            return base.stored_Visible();
        }
        /// <summary>
        /// Synchronized accessors lock on the instance for the duration of each get or set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnClick() {
            return base.OnClick;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnClick(Borland.Vcl.TNotifyEvent Value) {
            base.OnClick = Value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public bool stored_OnClick() {
            return base.stored_OnClick();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnDblClick() {
            return base.OnDblClick;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnDblClick(Borland.Vcl.TNotifyEvent Value) {
            base.OnDblClick = Value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TMouseMoveEvent get_OnMouseMove() {
            return base.OnMouseMove;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseMove(Borland.Vcl.TMouseMoveEvent Value) {
            base.OnMouseMove = Value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TMouseEvent get_OnMouseDown() {
            return base.OnMouseDown;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseDown(Borland.Vcl.TMouseEvent Value) {
            base.OnMouseDown = Value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TMouseEvent get_OnMouseUp() {
            return base.OnMouseUp;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnMouseUp(Borland.Vcl.TMouseEvent Value) {
            base.OnMouseUp = Value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnScrollTimer() {
            return FOnScrollTimer;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnScrollTimer(Borland.Vcl.TNotifyEvent Value) {
            SetOnScrollTimer(Value);
        }
        /// <summary>
        /// Holds a single handler: add replaces any current handler instead of combining, and
        /// remove clears it only when the given handler equals the stored one. Both go through
        /// SetOnScrollTimer, so they also re-arm the timer.
        /// </summary>
        public event Borland.Vcl.TNotifyEvent OnScrollTimer {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnScrollTimer(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if (object.Equals(get_OnScrollTimer(), value)) {
                    set_OnScrollTimer(null);
                }
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnScrollLoopRestart() {
            return FOnScrLoopRestart;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnScrollLoopRestart(Borland.Vcl.TNotifyEvent Value) {
            FOnScrLoopRestart = Value;
        }
        /// <summary>
        /// Same single-handler rule as OnScrollTimer, but setting it has no effect on the timer.
        /// </summary>
        public event Borland.Vcl.TNotifyEvent OnScrollLoopRestart {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                set_OnScrollLoopRestart(value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                if (object.Equals(get_OnScrollLoopRestart(), value)) {
                    set_OnScrollLoopRestart(null);
                }
            }
        }
        /// <summary>
        /// Forces the class constructor of ZenvaNia.Units.ZenvaNia to run before this type is used,
        /// so its static data, such as the built-in font table read by CreateBitFont, is
        /// initialised.
        /// </summary>
        static TRasterLab() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZenvaNia.Units.ZenvaNia).TypeHandle);
        }
    }
}
