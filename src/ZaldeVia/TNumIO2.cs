/*
 * A numeric input control that draws its caption, text box, caret, selection and optional up/down
 * buttons itself and edits its text in a string buffer. Key-down messages and mouse clicks change
 * the buffer, caret and selection, an optional validity check can undo a keystroke, and the
 * OnChange handler is raised. The numeric value is not stored: GetNioValue parses it from the
 * buffer each time it is needed, and SetNioValue writes a formatted number back into the buffer.
 * Most setters store a field and call Paint at once; Paint builds the whole image in an off-screen
 * bitmap and copies it to the canvas. A hidden window made in the constructor gets a 500 ms timer
 * that makes the caret blink, and Destroy releases that window.
 */
namespace ZaldeVia
{
    #region Delphi Unit "ZaldeVia" (language Pascal)

    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using Borland.Vcl;
    using BelsaRel;
    using Borland.Delphi;
    using SDL_univconst;
    using System;
    using Borland.Vcl.Units;
    using EvraNix;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The class keeps its editing state in plain fields. Paint draws the whole control from those
    /// fields, and CNKeyDown and the mouse handlers change them, so there is no native edit window
    /// involved.
    /// </summary>
    [TUnitNameAttribute("ZaldeVia")]
    public class TNumIO2 : TCustomControl
    {
        /// <summary>
        /// Pixel width of the caption area at the left. The text box starts at this x coordinate,
        /// and button and right-caption positions are measured from it.
        /// </summary>
        internal Int32 FLeftSpace;
        /// <summary>
        /// While true, Paint returns without drawing. The constructor sets it so that drawing waits
        /// until CreateWnd has made the window handle.
        /// </summary>
        internal bool FSuppressPaint;
        /// <summary>
        /// Inner width of the text box in pixels. It sets the clip rectangle, the caret limits, and
        /// the x where the buttons start.
        /// </summary>
        internal Int32 FTextBoxWidth;
        /// <summary>
        /// Number of decimal places used by fixed-point formatting and by the fixed-point check in
        /// CheckValidity; SetDecP keeps it in 1..15. MouseDown also uses it to make the pivot
        /// tolerance.
        /// </summary>
        internal Int32 FDecP;
        internal bool FEnabled;
        /// <summary>
        /// Button column width; SetButWidth keeps it in 8..50.
        /// </summary>
        internal Int32 FButWidth;
        /// <summary>
        /// Gap between the text box and the button column; SetButSpace keeps it in 0..50.
        /// </summary>
        internal Int32 FButSpace;
        /// <summary>
        /// Amount added or subtracted by a button click when ButtonPivots is empty.
        /// </summary>
        internal double FButIncrem;
        internal bool FButVisible;
        internal bool FBut3D;
        internal TColor FButColor;
        /// <summary>
        /// Handle of the hidden window from AllocateHWnd. It owns timer id 1 for caret blinking and
        /// receives its messages in WndProc.
        /// </summary>
        internal UInt32 FCaretTimerH;
        /// <summary>
        /// The text as edited. Any numeric value is parsed from this string on demand, so it is the
        /// only copy of the value.
        /// </summary>
        internal string FInBuffer;
        /// <summary>
        /// Zero-based insertion point in FInBuffer, from 0 to its length. The 1-based string
        /// helpers therefore get FCaretPos + 1 for the character right of the caret.
        /// </summary>
        internal Int32 FCaretPos;
        /// <summary>
        /// Current blink phase of the caret. The timer flips it, and Paint draws the caret line
        /// only while it is true.
        /// </summary>
        internal bool FCaretVisib;
        internal string FLeftText;
        internal string FRightText;
        internal TFrameStyle FFrameStyle;
        internal TAlignment FAlignment;
        internal TAlignment FLTAlignment;
        internal TAlignment FRTAlignment;
        /// <summary>
        /// Which horizontal area the mouse was last over: 0 for the left caption, 1 for the text
        /// box, 2 for anything to the right of the box. MouseMove sets it.
        /// </summary>
        internal Int32 FMouseAreaCode;
        internal TColor FColorBoxBG;
        internal TColor FColorBoxText;
        internal TColor FColorOutBG;
        internal TColor FColorOutText;
        /// <summary>
        /// Bevel line colours used by the framed styles. SetColorScheme replaces the grey and white
        /// ones.
        /// </summary>
        internal TColor FColBlackLine;
        internal TColor FColGrayLine;
        internal TColor FColWhiteLine;
        /// <summary>
        /// Background and text colours Paint uses when the parsed value lies outside
        /// FMinimum..FMaximum.
        /// </summary>
        internal TColor FColorWarnBG;
        internal TColor FColorWarnTxt;
        internal TColorScheme FColorScheme;
        /// <summary>
        /// The selection is the zero-based range [FSelBegin, FSelEnd); it exists only when FSelEnd
        /// &gt; FSelBegin. The two selection setters keep FSelBegin &lt;= FSelEnd.
        /// </summary>
        internal Int32 FSelBegin;
        internal Int32 FSelEnd;
        internal TDecPSep FDecPSep;
        internal TInFormat FInputFormat;
        /// <summary>
        /// Modifier state set by CNKeyDown and cleared only by CNKeyUp. It decides the Ctrl
        /// shortcuts and the Shift prefix characters.
        /// </summary>
        internal bool FKeyShifted;
        internal bool FKeyCntrl;
        /// <summary>
        /// When true, the selection highlight is drawn only while the control has focus.
        /// </summary>
        internal bool FHideSel;
        /// <summary>
        /// Range limits. A value outside them is not clamped; it only changes the colours in Paint
        /// and the result of OutOfRange.
        /// </summary>
        internal double FMaximum;
        internal double FMinimum;
        /// <summary>
        /// When true, every keystroke that leaves the buffer invalid for the current format is
        /// undone at once.
        /// </summary>
        internal bool FOnlineCheck;
        internal bool FBeep;
        internal bool FReadOnly;
        internal bool FAutoSize;
        internal TNotifyEvent FOnChange;
        /// <summary>
        /// Optional list of values. When it is non-empty, the buttons jump between neighbouring
        /// entries instead of stepping by FButIncrem.
        /// </summary>
        public double[] ButtonPivots;

        /// <summary>
        /// Substring with 1-based Index, like Pascal Copy. An Index below 1 becomes 1, the count is
        /// cut to the end of the string, and a null or exhausted string gives "". Example:
        /// CopyStr("12.5", 2, 10) cuts the count to 3 and returns "2.5".
        /// </summary>
        private static string CopyStr(string S, Int32 Index, Int32 Count)
        {
            Int32 L = S?.Length ?? 0;
            if (Index < 1)
                Index = 1;
            if (Count > L - Index + 1)
                Count = L - Index + 1;
            if (Count <= 0)
                return "";
            return S.Substring(Index - 1, Count);
        }

        /// <summary>
        /// Removes Count characters starting at 1-based Index. An index outside 1..length, or a
        /// count of zero or less, leaves S unchanged, and the count is cut to the tail. Example:
        /// DeleteStr("1234", 3, 5) leaves "12".
        /// </summary>
        private static void DeleteStr(ref string S, Int32 Index, Int32 Count)
        {
            Int32 L = S?.Length ?? 0;
            if ((Index < 1) || (Index > L) || (Count <= 0))
                return;
            if (Count > L - Index + 1)
                Count = L - Index + 1;
            S = S.Remove(Index - 1, Count);
        }

        /// <summary>
        /// Inserts Source before 1-based Index, with Index clamped to 1..length+1 so text can be
        /// appended. A null S becomes "" and a null Source inserts nothing. Example: InsertStr("9",
        /// "12", 2) gives "192".
        /// </summary>
        private static void InsertStr(string Source, ref string S, Int32 Index)
        {
            if (S == null)
                S = "";
            if (Index < 1)
                Index = 1;
            if (Index > S.Length + 1)
                Index = S.Length + 1;
            S = S.Insert(Index - 1, Source ?? "");
        }

        /// <summary>
        /// Negative values are ignored, and a value wider than the control is cut to Width.
        /// Example: with Width 160, setting 200 stores 160, so the text box still starts inside the
        /// control.
        /// </summary>
        internal void SetLeftSpace(Int32 Value)
        {
            if ((Value != FLeftSpace) && (Value >= 0))
            {
                FLeftSpace = Value;
                if (FLeftSpace > Width)
                    FLeftSpace = Width;
                Paint();
            };
        }

        internal void SetColorBoxBG(TColor Value)
        {
            if (Value != FColorBoxBG)
            {
                FColorBoxBG = Value;
                Paint();
            };
        }

        internal void SetColorBoxText(TColor Value)
        {
            if (Value != FColorBoxText)
            {
                FColorBoxText = Value;
                Paint();
            };
        }

        internal void SetColorOutBG(TColor Value)
        {
            if (Value != FColorOutBG)
            {
                FColorOutBG = Value;
                Paint();
            };
        }

        internal void SetColorOutText(TColor Value)
        {
            if (Value != FColorOutText)
            {
                FColorOutText = Value;
                Paint();
            };
        }

        /// <summary>
        /// The csWin3D scheme uses fixed grey and white bevel lines. Any other scheme takes the
        /// system button shadow and highlight colours. The black line colour is never changed here.
        /// </summary>
        internal void SetColorScheme(TColorScheme Value)
        {
            if (Value != FColorScheme)
            {
                FColorScheme = Value;
                if (FColorScheme == TColorScheme.csWin3D)
                {
                    FColGrayLine = TColor.clGray;
                    FColWhiteLine = TColor.clWhite;
                }
                else
                {
                    FColGrayLine = TColor.clBtnShadow;
                    FColWhiteLine = TColor.clBtnHighlight;
                };
                Paint();
            };
        }

        internal void SetFrameStyle(TFrameStyle value)
        {
            if (value != FFrameStyle)
            {
                FFrameStyle = value;
                Paint();
            };
        }

        internal void SetAlignment(TAlignment value)
        {
            if (value != FAlignment)
            {
                FAlignment = value;
                Paint();
            };
        }

        internal void SetLTAlignment(TAlignment value)
        {
            if (value != FLTAlignment)
            {
                FLTAlignment = value;
                Paint();
            };
        }

        internal void SetRTAlignment(TAlignment value)
        {
            if (value != FRTAlignment)
            {
                FRTAlignment = value;
                Paint();
            };
        }

        internal void SetTextBoxWidth(Int32 value)
        {
            if (value != FTextBoxWidth)
            {
                FTextBoxWidth = value;
                Paint();
            };
        }

        /// <summary>
        /// Text is taken only if CheckValidity accepts it for the current format, or if it is
        /// empty. Otherwise the call has no effect at all, with no exception and no repaint.
        /// Accepted text puts the caret and selection back at 0 and does not raise OnChange.
        /// </summary>
        internal void SetNioText(string value)
        {
            if (CheckValidity(value) || string.IsNullOrEmpty(value))
            {
                FInBuffer = value;
                FCaretPos = 0;
                FSelBegin = 0;
                FSelEnd = 0;
                Paint();
            };
        }

        /// <summary>
        /// Writes value into the buffer in the shape of the current format. Every format except
        /// float, fixed-point and exp first rounds with Math.Round, which rounds halves to even
        /// (2.5 gives 2, 3.5 gives 4); the checked Int64 conversion throws OverflowException when
        /// the value is out of range. Caret and selection are left as they were, and OnChange is
        /// not raised.
        /// </summary>
        internal void SetNioValue(double value)
        {
            switch (FInputFormat)
            {
                case TInFormat.itFloat: // fall through
                case TInFormat.itFixPoint:
                    FInBuffer = Units.ZaldeVia.strff(value, 1, FDecP);
                    break;
                case TInFormat.itExp:
                    FInBuffer = Units.ZaldeVia.strff(value, 10, -2);
                    break;
                case TInFormat.itHex:
                    // Hex, binary and octal pass the rounded value through an Int32 cast with
                    // fixed digit counts of 8, 32 and 11.
                    FInBuffer = Units.ZaldeVia.Hex((Int32)checked((Int64)System.Math.Round(value)), 8);
                    break;
                case TInFormat.itInt: // fall through
                case TInFormat.itDynamic:
                    // Dynamic format writes a plain decimal integer. A fractional value such as
                    // 7.6 becomes "8", and any prefix the user had typed is lost.
                    FInBuffer = SysUtils.IntToStr(checked((Int64)System.Math.Round(value)));
                    break;
                case TInFormat.itBin:
                    FInBuffer = Units.ZaldeVia.Bin((Int32)checked((Int64)System.Math.Round(value)), 32);
                    break;
                case TInFormat.itOct:
                    FInBuffer = Units.ZaldeVia.Octal((Int32)checked((Int64)System.Math.Round(value)), 11);
                    break;
            };
            Paint();
        }

        /// <summary>
        /// Parses the buffer under the current format. A2 goes to the scanners by reference and its
        /// result is ignored. Paint, OutOfRange and the Value property all come through here, so
        /// any exception thrown here also comes out of them.
        /// </summary>
        internal double GetNioValue()
        {
            double Result = 0;
            Int32 A2 = 1;
            switch (FInputFormat)
            {
                case TInFormat.itFloat: // fall through
                case TInFormat.itFixPoint: // fall through
                case TInFormat.itExp:
                    Result = Units.ZaldeVia.ScanFPNum(FInBuffer, true, 3, ref A2);
                    break;
                case TInFormat.itInt:
                    // For integer format an empty buffer or one that fails IsValidDecInt reads as
                    // 0 instead of throwing, so half-typed text such as "-" shows as 0.
                    if (string.IsNullOrEmpty(FInBuffer))
                        Result = 0;
                    else
                    if (Units.ZaldeVia.IsValidDecInt(FInBuffer))
                        Result = SysUtils.StrToInt(FInBuffer);
                    else
                        Result = 0;
                    break;
                case TInFormat.itHex: // fall through
                case TInFormat.itBin: // fall through
                case TInFormat.itOct:
                    // Hex, binary and octal have no read-back here and throw ESDLError.
                    throw new ESDLError(Units.ZaldeVia.GetLightEdMsg("TNumIO: Invalid Format"));
                case TInFormat.itDynamic:
                    // Dynamic format chooses the parser by the first character: '$', '%' and '&'
                    // send the rest of the string to ScanHex, ScanBin and ScanOctal. Anything else
                    // is parsed as a floating-point number. Example: "$1F" passes "1F" to ScanHex.
                    // An empty buffer gives 0.
                    if ((FInBuffer?.Length ?? 0) > 0)
                        switch (FInBuffer[0])
                        {
                            case '$':
                                Result = Units.ZaldeVia.ScanHex(CopyStr(FInBuffer, 2, FInBuffer.Length - 1), ref A2);
                                break;
                            case '%':
                                Result = Units.ZaldeVia.ScanBin(CopyStr(FInBuffer, 2, FInBuffer.Length - 1), ref A2);
                                break;
                            case '&':
                                Result = Units.ZaldeVia.ScanOctal(CopyStr(FInBuffer, 2, FInBuffer.Length - 1), ref A2);
                                break;
                            default:
                                Result = Units.ZaldeVia.ScanFPNum(FInBuffer, true, 3, ref A2);
                                break;
                        };
                    break;
            };
            return Result;
        }

        /// <summary>
        /// Going read-only stops the blink timer and hides the caret. Leaving read-only restarts
        /// the timer through UpdateTimer. While read-only, CNKeyDown still lets Ctrl+C through.
        /// </summary>
        internal void SetReadonly(bool value)
        {
            if (FReadOnly != value)
            {
                FReadOnly = value;
                if (FReadOnly)
                {
                    Windows.KillTimer(FCaretTimerH, 1);
                    FCaretVisib = false;
                }
                else
                    UpdateTimer();
                ;
                Paint();
            };
        }

        internal void SetAutoSize(bool value)
        {
            if (FAutoSize != value)
            {
                FAutoSize = value;
                Paint();
            };
        }

        internal void SetHideSel(bool value)
        {
            if (FHideSel != value)
            {
                FHideSel = value;
                Paint();
            };
        }

        /// <summary>
        /// Values below 1 are ignored and values above 15 are stored as 15. FDecP is assigned
        /// before the value round trip, because SetNioValue reads it to format the buffer with the
        /// new number of decimals.
        /// </summary>
        internal void SetDecP(Int32 value)
        {
            if ((value != FDecP) && value >= 1)
            {
                if (value > 15)
                    value = 15;
                FDecP = value;
                SetNioValue(GetNioValue());
                Paint();
            };
        }

        internal void SetDecSep(TDecPSep value)
        {
            if (FDecPSep != value)
            {
                if (value != TDecPSep.tpsNone)
                {
                    Char DA = '.';
                    // DA is the separator in use now and DB the one requested; tpsPoint follows the
                    // system DecimalSeparator. From tpsNone, both '.' and ',' are replaced,
                    // because either may be present. Otherwise a replacement happens only when the
                    // characters differ. Switching to tpsNone leaves the text unchanged.
                    switch (FDecPSep)
                    {
                        case TDecPSep.tpsPoint:
                            DA = SysUtils.DecimalSeparator[0];
                            break;
                        case TDecPSep.tpsComma:
                            DA = ',';
                            break;
                    };
                    Char DB = '.';
                    switch (value)
                    {
                        case TDecPSep.tpsPoint:
                            DB = SysUtils.DecimalSeparator[0];
                            break;
                        case TDecPSep.tpsComma:
                            DB = ',';
                            break;
                    };
                    if (FDecPSep == TDecPSep.tpsNone)
                    {
                        FInBuffer = EvraNix.Units.EvraNix.ReplaceCharInString(FInBuffer, '.', DB);
                        FInBuffer = EvraNix.Units.EvraNix.ReplaceCharInString(FInBuffer, ',', DB);
                    }
                    else
                    if (DA != DB)
                        FInBuffer = EvraNix.Units.EvraNix.ReplaceCharInString(FInBuffer, DA, DB);
                };
                // Assigned only after both switches, because the first switch must see the
                // separator that is in use now.
                FDecPSep = value;
                Paint();
            };
        }

        /// <summary>
        /// Clamps to 0..buffer length and moves the caret there too. If FSelEnd would lie before
        /// the new start, it is pulled up. Example: length 4, FSelEnd 1, value 3 gives an empty
        /// selection at 3.
        /// </summary>
        internal void SetSelBegin(Int32 value)
        {
            if (value < 0)
                value = 0;
            if (value > (FInBuffer?.Length ?? 0))
                value = FInBuffer?.Length ?? 0;
            FSelBegin = value;
            FCaretPos = value;
            if (FSelEnd < FSelBegin)
                FSelEnd = FSelBegin;
            Paint();
        }

        /// <summary>
        /// Mirror of SetSelBegin: clamps, moves the caret to the end point, and pulls FSelBegin
        /// down when needed. MouseDown and MouseMove use it while dragging.
        /// </summary>
        internal void SetSelEnd(Int32 value)
        {
            if (value < 0)
                value = 0;
            if (value > (FInBuffer?.Length ?? 0))
                value = FInBuffer?.Length ?? 0;
            FSelEnd = value;
            FCaretPos = value;
            if (FSelBegin > FSelEnd)
                FSelBegin = FSelEnd;
            Paint();
        }

        /// <summary>
        /// Null and "" count as equal, so switching between them causes no repaint.
        /// </summary>
        internal void SetLeftText(string value)
        {
            if ((value ?? "") != (FLeftText ?? ""))
            {
                FLeftText = value;
                Paint();
            };
        }

        internal void SetRightText(string value)
        {
            if ((value ?? "") != (FRightText ?? ""))
            {
                FRightText = value;
                Paint();
            };
        }

        /// <summary>
        /// The value is read under the old format before the switch, then written back in the new
        /// one. Example: "12.7" in float format switched to itInt reads 12.7 and becomes "13".
        /// Formats ordered above itInt, apart from itDynamic, throw ESDLError and leave the format
        /// unchanged.
        /// </summary>
        internal void SetInFormatType(TInFormat value)
        {
            if (value != FInputFormat)
            {
                double curValue = GetNioValue();
                if ((value <= TInFormat.itInt) || (value == TInFormat.itDynamic))
                {
                    FInputFormat = value;
                    SetNioValue(curValue);
                    Paint();
                }
                else
                {
                    throw new ESDLError(Units.ZaldeVia.GetLightEdMsg("TNumIO2: Invalid Format"));
                };
            };
        }

        /// <summary>
        /// Unlike most setters, this one repaints even when the colour is already the same.
        /// </summary>
        internal void SetColorWarnBG(TColor value)
        {
            FColorWarnBG = value;
            Paint();
        }

        internal void SetColorWarnBoxText(TColor value)
        {
            FColorWarnTxt = value;
            Paint();
        }

        /// <summary>
        /// Raising the low limit above the high limit pulls the high limit up with it. Example:
        /// range [0, 10] with a new low of 20 becomes [20, 20]. The buffer is not touched; only the
        /// warning colours can change.
        /// </summary>
        internal void SetRangeLow(double value)
        {
            FMinimum = value;
            if (FMaximum < FMinimum)
                FMaximum = FMinimum;
            Paint();
        }

        /// <summary>
        /// Mirror of SetRangeLow: lowering the high limit below the low limit drags the low limit
        /// down to it.
        /// </summary>
        internal void SetRangeHigh(double value)
        {
            FMaximum = value;
            if (FMinimum > FMaximum)
                FMinimum = FMaximum;
            Paint();
        }

        internal void SetButVis(bool value)
        {
            if (FButVisible != value)
            {
                FButVisible = value;
                Paint();
            };
        }

        internal void SetBut3D(bool value)
        {
            if (FBut3D != value)
            {
                FBut3D = value;
                Paint();
            };
        }

        /// <summary>
        /// Widths are clamped to 8..50 before they are stored.
        /// </summary>
        internal void SetButWidth(Int32 value)
        {
            if (FButWidth != value)
            {
                if (value < 8)
                    value = 8;
                if (value > 50)
                    value = 50;
                FButWidth = value;
                Paint();
            };
        }

        internal void SetButSpace(Int32 value)
        {
            if (FButSpace != value)
            {
                if (value < 0)
                    value = 0;
                if (value > 50)
                    value = 50;
                FButSpace = value;
                Paint();
            };
        }

        internal void SetButColor(TColor value)
        {
            if (FButColor != value)
            {
                FButColor = value;
                Paint();
            };
        }

        /// <summary>
        /// Only the step used by button clicks when no pivots are set; nothing is redrawn
        /// differently by it.
        /// </summary>
        internal void SetButIncrement(double value)
        {
            if (FButIncrem != value)
            {
                FButIncrem = value;
                Paint();
            };
        }

        /// <summary>
        /// Edits the buffer from raw key-down notifications. Shift and Ctrl only set flags. Any
        /// other key is ignored while read-only, except Ctrl+C. A handled key runs in this order:
        /// the edit, the optional validity check with rollback, the fixed-point overwrite
        /// selection, showing the caret, raising OnChange if the text changed, and a repaint.
        /// </summary>
        [MessageMethod(Controls.CN_KEYDOWN)]
        public virtual void CNKeyDown(ref TWMKey Message)
        {
            // TNumIO2.CNKeyDown method

            bool F = false;
            // F, declared above, records whether the buffer was edited. Only when it is still true
            // at the end is Changed called.
            if (Message.CharCode == Windows.VK_SHIFT)
            {
                FKeyShifted = true;
            }
            else
            if (Message.CharCode == Windows.VK_CONTROL)
            {
                FKeyCntrl = true;
            }
            else
            if ((!FReadOnly) || (FKeyCntrl && Message.CharCode == 'C'))
            {
                // A snapshot of buffer and caret taken so the online check can undo this
                // keystroke. The selection is not part of the snapshot.
                string oldBuffer = FInBuffer;
                Int32 oldCaretPos = FCaretPos;
                // With Ctrl held, only C, V and X do anything. Any other key beeps when FBeep is
                // set and leaves the text alone.
                if (FKeyCntrl)
                {
                    switch (Message.CharCode)
                    {
                        case 'C':
                            if (FSelEnd > FSelBegin)
                            {
                                // The zero-based selection becomes a 1-based copy. Example: "12.5"
                                // with selection [1,3) copies CopyStr(..., 2, 2), which is "2.".
                                Clipbrd.Clipboard().AsText = CopyStr(FInBuffer, FSelBegin + 1, FSelEnd - FSelBegin);
                            };
                            break;
                        case 'V':
                            // Paste inserts the clipboard text at the caret and does not replace
                            // the selection. The caret moves forward by the pasted length. The
                            // pasted characters are not filtered here; only the online check below
                            // can reject them.
                            if (Clipbrd.Clipboard().HasFormat(Windows.CF_TEXT))
                            {
                                InsertStr(Clipbrd.Clipboard().AsText, ref FInBuffer, FCaretPos + 1);
                                this.FCaretPos = FCaretPos + (Clipbrd.Clipboard().AsText?.Length ?? 0);
                                F = true;
                            };
                            break;
                        case 'X':
                            if (FSelEnd > FSelBegin)
                            {
                                Clipbrd.Clipboard().AsText = CopyStr(FInBuffer, FSelBegin + 1, FSelEnd - FSelBegin);
                                DeleteStr(ref FInBuffer, FSelBegin + 1, FSelEnd - FSelBegin);
                                // When the cut empties the buffer, SetNioValue(0) writes a
                                // formatted zero, so the box never stays blank after a cut. The
                                // caret is then put at the old selection start.
                                if ((FInBuffer?.Length ?? 0) == 0)
                                    SetNioValue(0);
                                FCaretPos = FSelBegin;
                                FSelEnd = FSelBegin;
                                F = true;
                            };
                            break;
                        default:
                            {
                                if (FBeep)
                                    Windows.MessageBeep(0xFFFF);
                            }
                            break;
                    };
                }
                else
                {
                    switch (Message.CharCode)
                    {
                        // Backspace removes the selection if there is one. Otherwise it removes
                        // the character left of the caret, whose 1-based index equals the
                        // zero-based FCaretPos. Example: "125" with the caret at 2 deletes '2',
                        // giving "15" with the caret at 1.
                        case Windows.VK_BACK:
                            if (FSelEnd > FSelBegin)
                            {
                                DeleteStr(ref FInBuffer, FSelBegin + 1, FSelEnd - FSelBegin);
                                if ((FInBuffer?.Length ?? 0) == 0)
                                    SetNioValue(0);
                                FCaretPos = FSelBegin;
                                FSelEnd = FSelBegin;
                                F = true;
                            }
                            else
                            if (FCaretPos > 0)
                            {
                                DeleteStr(ref FInBuffer, FCaretPos, 1);
                                FCaretPos--;
                                F = true;
                            };
                            break;
                        // Delete removes the selection, or else the character right of the caret
                        // at 1-based index FCaretPos + 1. At the end of the buffer it does
                        // nothing.
                        case Windows.VK_DELETE:
                            if (FSelEnd > FSelBegin)
                            {
                                DeleteStr(ref FInBuffer, FSelBegin + 1, FSelEnd - FSelBegin);
                                if ((FInBuffer?.Length ?? 0) == 0)
                                    SetNioValue(0);
                                FCaretPos = FSelBegin;
                                FSelEnd = FSelBegin;
                                F = true;
                            }
                            else
                            if (FCaretPos < (FInBuffer?.Length ?? 0))
                            {
                                DeleteStr(ref FInBuffer, FCaretPos + 1, 1);
                                F = true;
                            };
                            break;
                        // Down acts like Right and Up acts like Left. Caret moves stay inside
                        // 0..length, do not touch the selection, and do not raise OnChange.
                        case Windows.VK_RIGHT: // fall through
                        case Windows.VK_DOWN:
                            if (FCaretPos < (FInBuffer?.Length ?? 0))
                                FCaretPos++;
                            break;
                        case Windows.VK_TAB:
                            // Tab asks the parent to move focus to the next control.
                            Parent.Perform(Messages.WM_NEXTDLGCTL, 0, 0);
                            break;
                        case Windows.VK_END:
                            this.FCaretPos = FInBuffer?.Length ?? 0;
                            break;
                        case Windows.VK_HOME:
                            FCaretPos = 0;
                            break;
                        case Windows.VK_LEFT: // fall through
                        case Windows.VK_UP:
                            if (FCaretPos > 0)
                                FCaretPos--;
                            break;
                        default:
                            // Keys taken as characters: digits, the letters A–F for hex digits,
                            // numpad digits, numpad add, subtract and decimal, and codes 187 to
                            // 190. Any other key beeps when FBeep is set.
                            if (((Message.CharCode >= '0') && (Message.CharCode <= '9'))
                                || ((Message.CharCode >= 'A') && (Message.CharCode <= 'F'))
                                || ((Message.CharCode >= Windows.VK_NUMPAD0) && (Message.CharCode <= Windows.VK_NUMPAD9))
                                || (Message.CharCode == Windows.VK_ADD)
                                || (Message.CharCode == Windows.VK_SUBTRACT)
                                || (Message.CharCode == Windows.VK_DECIMAL)
                                || ((Message.CharCode >= 187) && (Message.CharCode <= 190)))
                            {
                                char AA;
                                // Numpad digits become '0'..'9' by their offset from VK_NUMPAD0.
                                // The switch maps 187 and numpad add to '+', 189 and numpad
                                // subtract to '-', 190 to '.', and 188 and numpad decimal to ','.
                                // Digits and the letters A–F keep their own character code.
                                if ((Message.CharCode >= Windows.VK_NUMPAD0) && (Message.CharCode <= Windows.VK_NUMPAD9))
                                {
                                    AA = (char)('0' + Message.CharCode - Windows.VK_NUMPAD0);
                                }
                                else
                                {
                                    switch (Message.CharCode)
                                    {
                                        case Windows.VK_ADD: // fall through
                                        case 187:
                                            AA = '+';
                                            break;
                                        case Windows.VK_SUBTRACT: // fall through
                                        case 189:
                                            AA = '-';
                                            break;
                                        case 190:
                                            AA = '.';
                                            break;
                                        case Windows.VK_DECIMAL: // fall through
                                        case 188:
                                            AA = ',';
                                            break;
                                        default:
                                            AA = (char)Message.CharCode;
                                            break;
                                    }
                                };
                                // With Shift held, '4', '5' and '6' become '$', '%' and '&', the
                                // prefixes that dynamic format reads as hex, binary and octal.
                                // Other shifted keys keep the unshifted character.
                                if (FKeyShifted)
                                {
                                    switch (AA)
                                    {
                                        case '4':
                                            AA = '$';
                                            break;
                                        case '5':
                                            AA = '%';
                                            break;
                                        case '6':
                                            AA = '&';
                                            break;
                                    }
                                };
                                // A typed character first replaces any selection, so the
                                // fixed-point overwrite selection set below makes the next digit
                                // replace the one after the caret.
                                if (FSelEnd > FSelBegin)
                                {
                                    DeleteStr(ref FInBuffer, FSelBegin + 1, FSelEnd - FSelBegin);
                                    FCaretPos = FSelBegin;
                                    FSelEnd = FSelBegin;
                                };
                                // Appending at the end and inserting before FCaretPos + 1 give the
                                // same string; either way the caret ends up after the new
                                // character.
                                if (FCaretPos == (FInBuffer?.Length ?? 0))
                                    FInBuffer += AA.ToString();
                                else
                                    InsertStr(AA.ToString(), ref FInBuffer, FCaretPos + 1);
                                ;
                                FCaretPos++;
                                F = true;
                            }
                            else
                            {
                                if (FBeep)
                                    Windows.MessageBeep(0xFFFF);
                            }
                            break;
                    }
                }
                // Empty text and a lone "-" or "+" are accepted as steps toward a signed number.
                // Anything else must pass CheckValidity. On failure the buffer and caret go back
                // to the snapshot and F is cleared, so OnChange is not raised.
                if (FOnlineCheck)
                {
                    bool OK = string.IsNullOrEmpty(FInBuffer);
                    if (!OK)
                        OK = FInBuffer == "-";
                    if (!OK)
                        OK = FInBuffer == "+";
                    if (!OK)
                        OK = CheckValidity(FInBuffer);
                    ;
                    if (!OK)
                    {
                        FInBuffer = oldBuffer;
                        FCaretPos = oldCaretPos;
                        F = false;
                        if (FBeep)
                            Windows.MessageBeep(0xFFFF);
                    };
                };
                // In fixed-point format, when the caret is inside the last FDecP + 1 characters,
                // the single character after it is selected so the next digit overwrites it.
                // Example: "12.50" with FDecP 2 has a threshold of 5 − 2 − 1 = 2; caret 3 selects
                // the '5'. Otherwise the selection collapses to its end point.
                if (FInputFormat == TInFormat.itFixPoint)
                {
                    {
                        if (FCaretPos > ((FInBuffer?.Length ?? 0) - FDecP - 1))
                        {
                            {
                                FSelBegin = FCaretPos;
                                FSelEnd = FCaretPos + 1;
                            };
                        }
                        else
                        {
                            FSelBegin = FSelEnd;
                        };
                    };
                };
                // Any handled key shows the caret at once, so it does not blink off during typing.
                FCaretVisib = true;
                if (F)
                    Changed();
                ;
                Paint();
            }
        }

        /// <summary>
        /// The modifier flags are cleared only here, so they stay set until the matching key-up
        /// arrives.
        /// </summary>
        [MessageMethod(Controls.CN_KEYUP)]
        public virtual void CNKeyUp(ref TWMKey Message)
        {
            // TNumIO2.CNKeyUp method

            if (Message.CharCode == Windows.VK_SHIFT)
                FKeyShifted = false;
            if (Message.CharCode == Windows.VK_CONTROL)
                FKeyCntrl = false;
        }

        /// <summary>
        /// Gaining focus restarts the caret blink. Unlike Click and SetFocus, this path does not
        /// check FReadOnly.
        /// </summary>
        [MessageMethod(Messages.WM_SETFOCUS)]
        public virtual void WMSetFocus(ref TWMSetFocus Message)
        {
            // TNumIO2.WMSetFocus method

            UpdateTimer();
        }

        /// <summary>
        /// Killing the timer first means repeated calls never stack timers. Each call restarts the
        /// blink with the caret visible. A SetTimer result of 0 throws EZaldeVia2Error naming the
        /// component, and the constructor calls this too, so such a failure stops construction.
        /// </summary>
        internal void UpdateTimer()
        {
            Windows.KillTimer(FCaretTimerH, 1);
            FCaretVisib = true;
            if ((Windows.SetTimer(FCaretTimerH, 1, 500, null)) == 0)
            {
                throw new EZaldeVia2Error("Component \"" + Name + "\": no timer available");
            };
            Paint();
        }

        /// <summary>
        /// Maps a mouse x to a character index on the assumption that every character has the
        /// average width, measured width divided by length. The x is moved into the text by the
        /// alignment, clamped to 0..text width, and rounded to the nearest boundary. Example:
        /// "1234" that is 40 px wide gives 10 px per character; left-justified with FLeftSpace 35
        /// and X 57, CX is 19 and the result is (19 + 5) / 10 = 2. An empty buffer gives 0.
        /// </summary>
        internal Int32 XCoordsToCharPos(Int32 X)
        {
            Int32 CX = default(Int32);
            Int32 Result = 0;
            Int32 NW = default(Int32);
            if ((FInBuffer?.Length ?? 0) > 0)
            {
                NW = Canvas.TextWidth(FInBuffer);
                Int32 WCHAR = NW / (FInBuffer?.Length ?? 0);
                switch (FAlignment)
                {
                    case TAlignment.taLeftJustify:
                        CX = X - FLeftSpace - 3;
                        break;
                    case TAlignment.taRightJustify:
                        CX = X - FLeftSpace - FTextBoxWidth + 3 + NW;
                        break;
                    case TAlignment.taCenter:
                        CX = X - FLeftSpace - 1 - (FTextBoxWidth - NW) / 2;
                        break;
                };
                if (CX < 0)
                    CX = 0;
                if (CX > NW)
                    CX = NW;
                Result = (CX + WCHAR / 2) / WCHAR;
            };
            return Result;
        }

        /// <summary>
        /// The reverse mapping, using the real measured width of the first cp characters. Its
        /// offsets match where Paint draws the text for each alignment. Example: left-justified,
        /// FLeftSpace 35, prefix 20 px wide gives x 59. Paint uses it to place the selection
        /// rectangle.
        /// </summary>
        internal Int32 CharPosToXCoords(Int32 cp)
        {
            Int32 Result = default(Int32);
            Int32 CX = default(Int32);
            Int32 NW = Canvas.TextWidth(FInBuffer);
            CX = Canvas.TextWidth(CopyStr(FInBuffer, 1, cp));
            switch (FAlignment)
            {
                case TAlignment.taLeftJustify:
                    Result = FLeftSpace + 4 + CX;
                    break;
                case TAlignment.taRightJustify:
                    Result = FLeftSpace + FTextBoxWidth - 2 - NW + CX;
                    break;
                case TAlignment.taCenter:
                    Result = FLeftSpace + 2 + CX + (FTextBoxWidth - NW) / 2;
                    break;
            };
            return Result;
        }

        /// <summary>
        /// Drawing is turned on only once the window exists. Paint calls made earlier, including
        /// the one inside UpdateTimer during construction, do nothing.
        /// </summary>
        protected internal override void CreateWnd()
        {
            // TNumIO2.CreateWnd method

            base.CreateWnd();
            FSuppressPaint = false;
        }

        /// <summary>
        /// Copying into another TNumIO2 is handed to the target's Assign. Any other target falls
        /// back to the base behaviour.
        /// </summary>
        protected internal override void AssignTo(MarshalByRefObject Dest)
        {
            // TNumIO2.AssignTo procedure

            if (Dest is TNumIO2)
                (Dest as TControl).Assign(this);
            else
                base.AssignTo(Dest);
        }

        /// <summary>
        /// Sets the area code from x alone. Example: FLeftSpace 35 and FTextBoxWidth 80 give 0 at x
        /// 20, 1 at x 50 and 2 at x 120. While the left button is held, a position after FSelBegin
        /// moves the selection end, and any other position moves its start; both setters move the
        /// caret too.
        /// </summary>
        protected internal override void MouseMove(TShiftState Shift, Int32 X, Int32 Y)
        {
            // TNumIO2.MouseMove method

            FMouseAreaCode = 0;
            if (X > FLeftSpace)
                FMouseAreaCode = 1;
            if (X > (FLeftSpace + FTextBoxWidth))
                FMouseAreaCode = 2;
            if (((int)Shift & (int)TShiftState.ssLeft) != 0)
            {
                Int32 cp = XCoordsToCharPos(X);
                if (cp > FSelBegin)
                    SetSelEnd(cp);
                else
                    SetSelBegin(cp);
                ;
            };
            base.MouseMove(Shift, X, Y);
        }

        /// <summary>
        /// A click first puts the caret at the clicked character and collapses the selection there,
        /// even on a button click. If the buttons are visible and the point lies strictly inside
        /// the button column, the lower half steps the value down and the upper half steps it up.
        /// Example: with Height 28, Y 20 is below 14 and steps down. FReadOnly does not block the
        /// buttons.
        /// </summary>
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, Int32 X, Int32 Y)
        {
            // TNumIO2.MouseDown method

            if (!FReadOnly)
                FCaretVisib = true;
            FCaretPos = XCoordsToCharPos(X);
            FSelBegin = FCaretPos;
            SetSelEnd(FCaretPos);
            Paint();
            if ((FButVisible) && ((X > (FLeftSpace + FTextBoxWidth + FButSpace)) && (X < ((FLeftSpace + FTextBoxWidth + FButWidth) + FButSpace))) && (Y > 0 && (Y < Height)))
            {
                double curValue = GetNioValue();
                if ((ButtonPivots?.Length ?? 0) == 0)
                {
                    if (Y > Height / 2)
                        SetNioValue(curValue - FButIncrem);
                    else
                        SetNioValue(curValue + FButIncrem);
                }
                else
                {
                    // PK is exp(−FDecP · uc_ln10), a tolerance that shrinks as FDecP grows. It
                    // decides whether the value already sits on a pivot. The search below keeps
                    // the first pivot at the smallest distance.
                    double PK = System.Math.Exp(-FDecP * SDL_univconst.Units.SDL_univconst.uc_ln10);
                    double DMin = SDL_univconst.Units.SDL_univconst.uc_MaxDouble;
                    Int32 II = 0;
                    for (Int32 i = 0; i <= ButtonPivots.Length - 1; i++)
                        if (System.Math.Abs(ButtonPivots[i] - curValue) < DMin)
                        {
                            II = i;
                            DMin = System.Math.Abs(ButtonPivots[i] - curValue);
                        };
                    // Down moves to the previous pivot if the value is at or below the nearest
                    // one; otherwise it snaps to that nearest one. Up does the same in the other
                    // direction. Example: pivots [1,2,5,10] with value 5 go down to 2 and up to
                    // 10; value 4 goes up to 5. The ends stay where they are. The meaning of up
                    // and down holds only when the pivots are in ascending order.
                    if (Y > Height / 2)
                    {
                        if ((curValue <= (ButtonPivots[II] + PK)) && II > 0)
                            II--;
                        SetNioValue(ButtonPivots[II]);
                    }
                    else
                    {
                        if (curValue >= (ButtonPivots[II] - PK))
                            if (II < (ButtonPivots.Length - 1))
                                II++;
                        SetNioValue(ButtonPivots[II]);
                    };
                };
                // OnChange is raised for every click inside the button area, even when the value
                // stayed the same at an end pivot. The result is not clamped to the range.
                Changed();
            };
            base.MouseDown(Button, Shift, X, Y);
        }

        /// <summary>
        /// Builds the full image in a temporary bitmap: background, left caption, buttons, right
        /// caption, text box frame and fill, text, caret, and an inverted selection. The bitmap is
        /// then copied to the canvas in one Draw. Setters call it directly, outside WM_PAINT. It
        /// does nothing when the control is hidden, except at design time, and while FSuppressPaint
        /// is set.
        /// </summary>
        protected internal override void Paint()
        {
            // TNumIO2.Paint method
            Int32 MM = default(Int32);
            TRect R = default(TRect);
            double curValue = default(double);
            if (Visible || ((Int32)TComponentHelper.get_ComponentState(this) & (Int32)TComponentState.csDesigning) != 0)
            {
                if (!FSuppressPaint)
                {
                    Canvas.Font = Font;
                    // Height of a fixed sample string. Every text line is centred vertically with
                    // y = (Height − TestHeight) / 2. Example: Height 28 and TestHeight 16 give y
                    // 6.
                    Int32 TestHeight = Canvas.TextHeight("(8g]}ÜÄ§");
                    // carethigh is taken from Height before AutoSize may change it. It is the
                    // bottom reference for the bevel lines and the text clip rectangle.
                    Int32 carethigh = Height - 4;
                    if (FAutoSize)
                        Height = Canvas.TextHeight("E0") + 6;
                    TBitmap abitmap = new TBitmap();
                    abitmap.Width = Width;
                    abitmap.Height = Height;
                    abitmap.Canvas.Font = Font;
                    abitmap.Canvas.Pen.Color = FColorOutBG;
                    abitmap.Canvas.Brush.Color = FColorOutBG;
                    abitmap.Canvas.Rectangle(0, 0, abitmap.Width, abitmap.Height);
                    Int32 CR = abitmap.Canvas.TextWidth(FLeftText);
                    // An enabled caption is drawn once. A disabled one is drawn in white one pixel
                    // lower and to the right, then in grey at the normal spot, which gives an
                    // engraved look. The disabled path also clears the brush so the two layers do
                    // not paint over each other's background.
                    if (FEnabled)
                    {
                        abitmap.Canvas.Font.Color = FColorOutText;
                        switch (FLTAlignment)
                        {
                            case TAlignment.taLeftJustify:
                                // Left-justified captions start at x 7. Right-justified ones end 5
                                // px before FLeftSpace; for example FLeftSpace 35 and caption
                                // width 20 give x 10. Centred ones are centred in the caption
                                // area.
                                abitmap.Canvas.TextOut(7, (abitmap.Height - TestHeight) / 2, FLeftText);
                                break;
                            case TAlignment.taRightJustify:
                                abitmap.Canvas.TextOut((FLeftSpace - 8 - CR) + 3, (abitmap.Height - TestHeight) / 2, FLeftText);
                                break;
                            case TAlignment.taCenter:
                                abitmap.Canvas.TextOut((FLeftSpace - CR) / 2, (abitmap.Height - TestHeight) / 2, FLeftText);
                                break;
                        }
                    }
                    else
                    {
                        abitmap.Canvas.Brush.Style = TBrushStyle.bsClear;
                        abitmap.Canvas.Font.Color = TColor.clWhite;
                        switch (FLTAlignment)
                        {
                            case TAlignment.taLeftJustify:
                                abitmap.Canvas.TextOut(8, 1 + (abitmap.Height - TestHeight) / 2, FLeftText);
                                break;
                            case TAlignment.taRightJustify:
                                abitmap.Canvas.TextOut((FLeftSpace - 8 - CR) + 4, 1 + (abitmap.Height - TestHeight) / 2, FLeftText);
                                break;
                            case TAlignment.taCenter:
                                abitmap.Canvas.TextOut(1 + (FLeftSpace - CR) / 2, 1 + (abitmap.Height - TestHeight) / 2, FLeftText);
                                break;
                        };
                        abitmap.Canvas.Font.Color = TColor.clGray;
                        switch (FLTAlignment)
                        {
                            case TAlignment.taLeftJustify:
                                abitmap.Canvas.TextOut(7, (abitmap.Height - TestHeight) / 2, FLeftText);
                                break;
                            case TAlignment.taRightJustify:
                                abitmap.Canvas.TextOut((FLeftSpace - 8 - CR) + 3, (abitmap.Height - TestHeight) / 2, FLeftText);
                                break;
                            case TAlignment.taCenter:
                                abitmap.Canvas.TextOut((FLeftSpace - CR) / 2, (abitmap.Height - TestHeight) / 2, FLeftText);
                                break;
                        }
                    };
                    // But is the button column width plus spacing, or 0 when the buttons are
                    // hidden. The right caption uses it to start past the buttons.
                    Int32 But = 0;
                    if (FButVisible)
                    {
                        But = FButWidth + FButSpace;
                        Int32 buthigh = abitmap.Height / 2;
                        abitmap.Canvas.Pen.Color = TColor.clGray;
                        abitmap.Canvas.Brush.Color = FButColor;
                        // The button column starts at x0 = FLeftSpace + FTextBoxWidth + FButSpace;
                        // the defaults give 118. A line at buthigh − 1 splits it into upper and
                        // lower halves. In 3D mode white lines on the left and top edges of each
                        // half give the raised look.
                        abitmap.Canvas.Rectangle(FLeftSpace + FTextBoxWidth + FButSpace, 0, (FLeftSpace + FButWidth + FTextBoxWidth + FButSpace) + 1, (buthigh * 2) - 1);
                        abitmap.Canvas.MoveTo(FLeftSpace + FTextBoxWidth + FButSpace, buthigh - 1);
                        abitmap.Canvas.LineTo(FLeftSpace + FButWidth + FTextBoxWidth + FButSpace, buthigh - 1);
                        if (FBut3D)
                        {
                            abitmap.Canvas.Pen.Color = TColor.clWhite;
                            abitmap.Canvas.MoveTo(FLeftSpace + FTextBoxWidth + FButSpace + 1, (buthigh * 2) - 3);
                            abitmap.Canvas.LineTo(FLeftSpace + FTextBoxWidth + FButSpace + 1, buthigh);
                            abitmap.Canvas.LineTo(FLeftSpace + FButWidth + FTextBoxWidth + FButSpace, buthigh);
                            abitmap.Canvas.MoveTo(FLeftSpace + FTextBoxWidth + FButSpace + 1, buthigh - 2);
                            abitmap.Canvas.LineTo(FLeftSpace + FTextBoxWidth + FButSpace + 1, 1);
                            abitmap.Canvas.LineTo(FLeftSpace + FButWidth + FTextBoxWidth + FButSpace, 1);
                        };
                        if (FEnabled)
                            abitmap.Canvas.Pen.Color = TColor.clBlack;
                        else
                            abitmap.Canvas.Pen.Color = TColor.clGray;
                        // Each arrow is three horizontal strokes with half-widths 1, 2 and 3,
                        // centred at x0 + 1 + FButWidth / 2. The upper arrow widens downward so it
                        // points up; the lower arrow widens upward so it points down. A disabled
                        // control draws them grey.
                        abitmap.Canvas.MoveTo(((1 + FLeftSpace + FTextBoxWidth + FButSpace) + FButWidth / 2) - 1, buthigh / 2 - 1);
                        abitmap.Canvas.LineTo(((1 + FLeftSpace + FTextBoxWidth + FButSpace) + FButWidth / 2) + 1, buthigh / 2 - 1);
                        abitmap.Canvas.MoveTo(((1 + FLeftSpace + FTextBoxWidth + FButSpace) + FButWidth / 2) - 2, buthigh / 2);
                        abitmap.Canvas.LineTo(((1 + FLeftSpace + FTextBoxWidth + FButSpace) + FButWidth / 2) + 2, buthigh / 2);
                        abitmap.Canvas.MoveTo(((1 + FLeftSpace + FTextBoxWidth + FButSpace) + FButWidth / 2) - 3, buthigh / 2 + 1);
                        abitmap.Canvas.LineTo(((1 + FLeftSpace + FTextBoxWidth + FButSpace) + FButWidth / 2) + 3, buthigh / 2 + 1);
                        abitmap.Canvas.MoveTo(((1 + FLeftSpace + FTextBoxWidth + FButSpace) + FButWidth / 2) - 1, buthigh + buthigh / 2 + 0);
                        abitmap.Canvas.LineTo(((1 + FLeftSpace + FTextBoxWidth + FButSpace) + FButWidth / 2) + 1, buthigh + buthigh / 2 + 0);
                        abitmap.Canvas.MoveTo(((1 + FLeftSpace + FTextBoxWidth + FButSpace) + FButWidth / 2) - 2, (buthigh + buthigh / 2) - 1);
                        abitmap.Canvas.LineTo(((1 + FLeftSpace + FTextBoxWidth + FButSpace) + FButWidth / 2) + 2, (buthigh + buthigh / 2) - 1);
                        abitmap.Canvas.MoveTo(((1 + FLeftSpace + FTextBoxWidth + FButSpace) + FButWidth / 2) - 3, (buthigh + buthigh / 2) - 2);
                        abitmap.Canvas.LineTo(((1 + FLeftSpace + FTextBoxWidth + FButSpace) + FButWidth / 2) + 3, (buthigh + buthigh / 2) - 2);
                    };
                    // Index holds the right caption width here. It is reused later for the buffer
                    // text width.
                    Int32 Index = abitmap.Canvas.TextWidth(FRightText);
                    // The brush goes back to the outer background after the button fill, so the
                    // right caption's text background matches the surround.
                    abitmap.Canvas.Brush.Color = FColorOutBG;
                    if (FEnabled)
                    {
                        switch (FRTAlignment)
                        {
                            case TAlignment.taLeftJustify:
                                // Left-justified right captions start 7 px past the text box and
                                // buttons. Right-justified ones end 6 px before the right edge;
                                // for example Width 160 and caption width 20 give x 134. Centred
                                // ones are centred in what is left.
                                abitmap.Canvas.TextOut(((FLeftSpace + But) + FTextBoxWidth) + 8 - 1, (abitmap.Height - TestHeight) / 2, FRightText);
                                break;
                            case TAlignment.taRightJustify:
                                abitmap.Canvas.TextOut((abitmap.Width - 8 - Index) + 2, (abitmap.Height - TestHeight) / 2, FRightText);
                                break;
                            case TAlignment.taCenter:
                                abitmap.Canvas.TextOut((((1 + FLeftSpace) + But) + FTextBoxWidth) + (((abitmap.Width - FLeftSpace) - But) - FTextBoxWidth - Index) / 2, (abitmap.Height - TestHeight) / 2, FRightText);
                                break;
                        }
                    }
                    else
                    {
                        abitmap.Canvas.Brush.Style = TBrushStyle.bsClear;
                        abitmap.Canvas.Font.Color = TColor.clWhite;
                        switch (FRTAlignment)
                        {
                            case TAlignment.taLeftJustify:
                                abitmap.Canvas.TextOut(((FLeftSpace + But) + FTextBoxWidth) + 8, 1 + (abitmap.Height - TestHeight) / 2, FRightText);
                                break;
                            case TAlignment.taRightJustify:
                                abitmap.Canvas.TextOut((abitmap.Width - 8 - Index) + 3, 1 + (abitmap.Height - TestHeight) / 2, FRightText);
                                break;
                            case TAlignment.taCenter:
                                abitmap.Canvas.TextOut(((2 + FLeftSpace + But) + FTextBoxWidth) + (((abitmap.Width - FLeftSpace - But) - FTextBoxWidth) - Index) / 2, 1 + (abitmap.Height - TestHeight) / 2, FRightText);
                                break;
                        };

                        abitmap.Canvas.Font.Color = TColor.clGray;
                        switch (FRTAlignment)
                        {
                            case TAlignment.taLeftJustify:
                                abitmap.Canvas.TextOut(((FLeftSpace + But) + FTextBoxWidth) + 8 - 1, (abitmap.Height - TestHeight) / 2, FRightText);
                                break;
                            case TAlignment.taRightJustify:
                                abitmap.Canvas.TextOut((abitmap.Width - 8 - Index) + 2, (abitmap.Height - TestHeight) / 2, FRightText);
                                break;
                            case TAlignment.taCenter:
                                abitmap.Canvas.TextOut((((1 + FLeftSpace) + But) + FTextBoxWidth) + (((abitmap.Width - FLeftSpace - But) - FTextBoxWidth) - Index) / 2, (abitmap.Height - TestHeight) / 2, FRightText);
                                break;
                        }
                    };
                    // Border pen: the simple frame uses the box fill colour, so the border blends
                    // in, or silver when disabled. Chiseled uses the white-line colour, and the
                    // other styles use the grey-line colour.
                    if (FFrameStyle == TFrameStyle.fsSimple)
                    {
                        if (FEnabled)
                            abitmap.Canvas.Pen.Color = FColorBoxBG;
                        else
                            abitmap.Canvas.Pen.Color = TColor.clSilver;
                    }
                    else
                    if (FFrameStyle == TFrameStyle.fsChiseled)
                        abitmap.Canvas.Pen.Color = FColWhiteLine;
                    else
                        abitmap.Canvas.Pen.Color = FColGrayLine;
                    ;
                    // The value is parsed once per paint. Out of range means the warning fill, and
                    // with a simple frame also a warning-coloured border. A disabled control
                    // overrides the fill with silver in every case.
                    curValue = GetNioValue();
                    if (curValue < FMinimum || (curValue > FMaximum))
                    {
                        abitmap.Canvas.Brush.Color = FColorWarnBG;
                        if ((FFrameStyle == TFrameStyle.fsSimple) && FEnabled)
                            abitmap.Canvas.Pen.Color = FColorWarnBG;
                    }
                    else
                        abitmap.Canvas.Brush.Color = FColorBoxBG;
                    ;
                    if (!FEnabled)
                        abitmap.Canvas.Brush.Color = TColor.clSilver;
                    ;
                    // Simple and flat frames fill the full height. The other styles stop one row
                    // short and add bevel lines along the top-left and bottom-right. White puts
                    // white at top-left and black at bottom-right, shadow uses the white-line
                    // colour on both, chiseled uses grey on both, and lined puts black at top-left
                    // and white at bottom-right.
                    if ((FFrameStyle == TFrameStyle.fsSimple) || FFrameStyle == TFrameStyle.fsFlat)
                    {
                        abitmap.Canvas.Rectangle(FLeftSpace, 0, FLeftSpace + FTextBoxWidth + 2, abitmap.Height);
                    }
                    else
                    {
                        abitmap.Canvas.Rectangle(FLeftSpace, 0, FLeftSpace + FTextBoxWidth + 2, abitmap.Height - 1);
                        abitmap.Canvas.Pen.Color = FColWhiteLine;
                        if (FFrameStyle == TFrameStyle.fsWhite)
                        {
                            abitmap.Canvas.Pen.Color = FColWhiteLine;
                            abitmap.Canvas.MoveTo(FLeftSpace + 1, carethigh + 1);
                            abitmap.Canvas.LineTo(FLeftSpace + 1, 1);
                            abitmap.Canvas.LineTo(FLeftSpace + FTextBoxWidth + 1, 1);
                            abitmap.Canvas.Pen.Color = FColBlackLine;
                            abitmap.Canvas.MoveTo(FLeftSpace + 1, carethigh + 3);
                            abitmap.Canvas.LineTo(FLeftSpace + FTextBoxWidth + 2, carethigh + 3);
                            abitmap.Canvas.LineTo(FLeftSpace + FTextBoxWidth + 2, 0);
                        };
                        if (FFrameStyle == TFrameStyle.fsShadow)
                        {
                            abitmap.Canvas.Pen.Color = FColWhiteLine;
                            abitmap.Canvas.MoveTo(FLeftSpace + 1, carethigh + 1);
                            abitmap.Canvas.LineTo(FLeftSpace + 1, 1);
                            abitmap.Canvas.LineTo(FLeftSpace + FTextBoxWidth + 1, 1);
                            abitmap.Canvas.MoveTo(FLeftSpace + 1, carethigh + 3);
                            abitmap.Canvas.LineTo(FLeftSpace + FTextBoxWidth + 2, carethigh + 3);
                            abitmap.Canvas.LineTo(FLeftSpace + FTextBoxWidth + 2, 0);
                        };
                        if (FFrameStyle == TFrameStyle.fsChiseled)
                        {
                            abitmap.Canvas.Pen.Color = FColGrayLine;
                            abitmap.Canvas.MoveTo(FLeftSpace + 1, carethigh + 1);
                            abitmap.Canvas.LineTo(FLeftSpace + 1, 1);
                            abitmap.Canvas.LineTo(FLeftSpace + FTextBoxWidth + 1, 1);
                            abitmap.Canvas.MoveTo(FLeftSpace + 1, carethigh + 3);
                            abitmap.Canvas.LineTo(FLeftSpace + FTextBoxWidth + 2, carethigh + 3);
                            abitmap.Canvas.LineTo(FLeftSpace + FTextBoxWidth + 2, 0);
                        };
                        if (FFrameStyle == TFrameStyle.fsLined)
                        {
                            abitmap.Canvas.Pen.Color = FColBlackLine;
                            abitmap.Canvas.MoveTo(FLeftSpace + 1, carethigh + 1);
                            abitmap.Canvas.LineTo(FLeftSpace + 1, 1);
                            abitmap.Canvas.LineTo(FLeftSpace + FTextBoxWidth + 1, 1);
                            abitmap.Canvas.Pen.Color = FColWhiteLine;
                            abitmap.Canvas.MoveTo(FLeftSpace + 1, carethigh + 3);
                            abitmap.Canvas.LineTo(FLeftSpace + FTextBoxWidth + 2, carethigh + 3);
                            abitmap.Canvas.LineTo(FLeftSpace + FTextBoxWidth + 2, 0);
                        };
                    };
                    // CX is the pixel width of the text before the caret; it places the caret
                    // line.
                    Index = abitmap.Canvas.TextWidth(FInBuffer);
                    Int32 CX = abitmap.Canvas.TextWidth(CopyStr(FInBuffer, 1, FCaretPos));
                    if (curValue < FMinimum || (curValue > FMaximum))
                        abitmap.Canvas.Font.Color = FColorWarnTxt;
                    else
                        abitmap.Canvas.Font.Color = FColorBoxText;
                    if (!FEnabled)
                        abitmap.Canvas.Font.Color = TColor.clGray;
                    // Clip rectangle for the buffer text, so text wider than the box is cut off at
                    // the box edges instead of drawing over the buttons or captions.
                    R.Left = LeftSpace + 3;
                    R.Right = LeftSpace + FTextBoxWidth - 1;
                    R.Top = 2;
                    R.Bottom = carethigh + 1;
                    // The text origin for each alignment matches CharPosToXCoords. MM is the caret
                    // x relative to FLeftSpace, one pixel left of the character boundary. Example:
                    // left-justified with CX 20 gives MM 23.
                    switch (FAlignment)
                    {
                        case TAlignment.taLeftJustify:
                            abitmap.Canvas.TextRect(R, FLeftSpace + 4, (abitmap.Height - TestHeight) / 2, FInBuffer);
                            MM = 3 + CX;
                            break;
                        case TAlignment.taRightJustify:
                            abitmap.Canvas.TextRect(R, (FLeftSpace + FTextBoxWidth - 2) - Index, (abitmap.Height - TestHeight) / 2, FInBuffer);
                            MM = (FTextBoxWidth - 3) - Index + CX;
                            break;
                        case TAlignment.taCenter:
                            abitmap.Canvas.TextRect(R, (FLeftSpace + 2) + (FTextBoxWidth - Index) / 2, (abitmap.Height - TestHeight) / 2, FInBuffer);
                            MM = 1 + CX + (FTextBoxWidth - Index) / 2;
                            break;
                    };
                    abitmap.Canvas.Pen.Color = TColor.clBlack;
                    // The caret is drawn only while it lies inside the box and the blink phase is
                    // on. It is a vertical line inset 3 px top and bottom.
                    if ((MM > 0 && (MM < FTextBoxWidth)) && FCaretVisib)
                    {
                        abitmap.Canvas.MoveTo(FLeftSpace + MM, 3);
                        abitmap.Canvas.LineTo(FLeftSpace + MM, abitmap.Height - 3);
                    };
                    // A non-empty selection is highlighted when the control is focused or HideSel
                    // is off. Its x range is clamped to the box, and it is inverted by copying the
                    // region onto itself with cmNotSrcCopy. The copy mode is restored so later
                    // copies are not inverted.
                    if (FSelBegin < FSelEnd)
                    {
                        if ((Focused() || !FHideSel))
                        {
                            R.Left = CharPosToXCoords(FSelBegin);
                            if (R.Left < FLeftSpace)
                                R.Left = FLeftSpace;
                            if (R.Left > (FLeftSpace + FTextBoxWidth))
                                R.Left = FLeftSpace + FTextBoxWidth;
                            R.Right = CharPosToXCoords(FSelEnd);
                            if (R.Right < FLeftSpace)
                                R.Right = FLeftSpace;
                            if (R.Right > (FLeftSpace + FTextBoxWidth))
                                R.Right = FLeftSpace + FTextBoxWidth;
                            R.Top = 3;
                            R.Bottom = abitmap.Height - 3;
                            abitmap.Canvas.CopyMode = Graphics.cmNotSrcCopy;
                            abitmap.Canvas.CopyRect(R, abitmap.Canvas, R);
                            abitmap.Canvas.CopyMode = Graphics.cmSrcCopy;
                        };
                    };
                    // The control canvas is set to a plain copy before the bitmap is drawn at the
                    // origin. The bitmap is freed right after, so nothing is kept between paints.
                    Canvas.CopyMode = Graphics.cmSrcCopy;
                    Canvas.Draw(0, 0, abitmap);
                    abitmap.Free();
                }
            }
        }

        /// <summary>
        /// Clicking focuses the control and, unless it is read-only, restarts the blink.
        /// UpdateTimer kills the previous timer, so the second restart inside SetFocus only resets
        /// the blink phase.
        /// </summary>
        protected internal override void Click()
        {
            // TNumIO2.Click procedure

            SetFocus();
            if (!FReadOnly)
            {
                UpdateTimer();
            };
            base.Click();
        }

        /// <summary>
        /// Each timer tick flips the caret while the control has focus. Once focus is gone the
        /// timer stops itself and the caret hides, so blinking ends without a focus-loss handler.
        /// </summary>
        protected internal void CaretTimerEvent(object Sender)
        {
            // TNumIO2.CaretTimerEvent procedure

            if (Focused())
            {
                FCaretVisib = !FCaretVisib;
            }
            else
            {
                Windows.KillTimer(FCaretTimerH, 1);
                FCaretVisib = false;
            }
            Paint();
        }

        /// <summary>
        /// FEnabled mirrors the value given to the base class. Paint reads FEnabled to choose the
        /// grey, disabled drawing.
        /// </summary>
        protected internal override void SetEnabled(bool value)
        {
            // TNumIO2.SetEnabled procedure

            FEnabled = value;
            base.SetEnabled(value);
            Refresh();
        }

        /// <summary>
        /// Window procedure of the hidden timer window. Every WM_TIMER is treated as a caret tick;
        /// the timer id is not checked, and only id 1 is ever set. Other messages go to
        /// DefWindowProc for that window.
        /// </summary>
        protected internal void WndProc(ref TMessage Msg)
        {
            // TNumIO2.WndProc procedure

            if (Msg.Msg == Messages.WM_TIMER)
            {
                // An exception from the tick is reported through Application.HandleException and
                // does not escape the window procedure.
                try
                {
                    CaretTimerEvent(this);
                }
                catch (Exception caughtException)
                {
                    // A RuntimeWrappedException is unwrapped so a thrown object that is not an
                    // Exception is reported as itself. ExceptObject holds it only while the
                    // handler runs.
                    object error = caughtException is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)caughtException).WrappedException : caughtException;
                    Borland.Delphi.Units.System.ExceptObject = error;
                    Forms.Application.HandleException(this);
                    Borland.Delphi.Units.System.ExceptObject = null;
                }

                ;
            }
            else
            {
                Msg.Result = Windows.DefWindowProc(FCaretTimerH, (UInt32)Msg.Msg, Msg.WParam, Msg.LParam);
            }
        }

        /// <summary>
        /// Copies layout, colours, format, range, flags and the editing state (buffer, caret,
        /// selection and modifier flags), then repaints. Button settings, FEnabled, ButtonPivots
        /// and the OnChange handler are not copied. FReadOnly is set directly, so the caret timer
        /// is neither started nor stopped.
        /// </summary>
        public override void Assign(MarshalByRefObject Source)
        {
            // TNumIO2.Assign procedure

            if (Source as TNumIO2 != null)
            {
                FLeftSpace = ((Source as TNumIO2).FLeftSpace);
                FTextBoxWidth = ((Source as TNumIO2).FTextBoxWidth);
                FDecP = ((Source as TNumIO2).FDecP);
                FLeftText = ((Source as TNumIO2).FLeftText);
                FRightText = ((Source as TNumIO2).FRightText);
                FFrameStyle = ((Source as TNumIO2).FFrameStyle);
                FAlignment = ((Source as TNumIO2).FAlignment);
                FRTAlignment = ((Source as TNumIO2).FRTAlignment);
                FLTAlignment = ((Source as TNumIO2).FLTAlignment);
                FColorBoxBG = ((Source as TNumIO2).FColorBoxBG);
                FColorBoxText = ((Source as TNumIO2).FColorBoxText);
                FColorOutBG = ((Source as TNumIO2).FColorOutBG);
                FColorOutText = ((Source as TNumIO2).FColorOutText);
                FColBlackLine = ((Source as TNumIO2).FColBlackLine);
                FColGrayLine = ((Source as TNumIO2).FColGrayLine);
                FColWhiteLine = ((Source as TNumIO2).FColWhiteLine);
                FColorScheme = ((Source as TNumIO2).FColorScheme);
                FInputFormat = ((Source as TNumIO2).FInputFormat);
                FInBuffer = ((Source as TNumIO2).FInBuffer);
                FCaretPos = ((Source as TNumIO2).FCaretPos);
                FCaretVisib = ((Source as TNumIO2).FCaretVisib);
                FMouseAreaCode = ((Source as TNumIO2).FMouseAreaCode);
                FColorWarnBG = ((Source as TNumIO2).FColorWarnBG);
                FColorWarnTxt = ((Source as TNumIO2).FColorWarnTxt);
                FSelBegin = ((Source as TNumIO2).FSelBegin);
                FSelEnd = ((Source as TNumIO2).FSelEnd);
                FDecPSep = ((Source as TNumIO2).FDecPSep);
                FKeyShifted = ((Source as TNumIO2).FKeyShifted);
                FKeyCntrl = ((Source as TNumIO2).FKeyCntrl);
                FHideSel = ((Source as TNumIO2).FHideSel);
                FMaximum = ((Source as TNumIO2).FMaximum);
                FMinimum = ((Source as TNumIO2).FMinimum);
                FOnlineCheck = ((Source as TNumIO2).FOnlineCheck);
                FBeep = ((Source as TNumIO2).FBeep);
                FReadOnly = ((Source as TNumIO2).FReadOnly);
                FAutoSize = ((Source as TNumIO2).FAutoSize);
                Paint();
            }
            else
            {
                base.Assign(Source);
            }
        }

        /// <summary>
        /// Raises OnChange. Keystrokes that edit the text and button clicks call it; the Text and
        /// Value setters do not.
        /// </summary>
        public void Changed()
        {
            // TNumIO2.Changed procedure
            if (FOnChange != null)
                FOnChange(this);
        }

        /// <summary>
        /// FSuppressPaint is set first, so the property writes below and the Paint inside
        /// UpdateTimer draw nothing before CreateWnd. The hidden window for the caret timer is
        /// created here and released in Destroy.
        /// </summary>
        public TNumIO2(Component AOwner)
            : base(AOwner)
        {
            // TNumIO2.Create constructor
            FSuppressPaint = true;
            Width = 160;
            Height = 28;
            FCaretTimerH = WinUtils.AllocateHWnd(WndProc);
            FInBuffer = "";
            FEnabled = true;
            FButWidth = 18;
            FButVisible = false;
            FButIncrem = 1.0;
            FButSpace = 3;
            FBut3D = true;
            FButColor = TColor.clSilver;
            FCaretPos = 0;
            FCaretVisib = true;
            FDecPSep = TDecPSep.tpsNone;
            FColorWarnBG = ((TColor)0x6088FFF0);
            FColorWarnTxt = TColor.clRed;
            // The default range spans −uc_MaxDouble to uc_MaxDouble.
            FMinimum = -SDL_univconst.Units.SDL_univconst.uc_MaxDouble;
            FMaximum = SDL_univconst.Units.SDL_univconst.uc_MaxDouble;
            FBeep = false;
            FAutoSize = false;
            FHideSel = true;
            FSelBegin = 0;
            FSelEnd = 0;
            FLeftText = "";
            FRightText = "";
            FLeftSpace = 35;
            FFrameStyle = TFrameStyle.fsLined;
            FMouseAreaCode = 0;
            FTextBoxWidth = 80;
            FDecP = 2;
            FKeyShifted = false;
            FKeyCntrl = false;
            FInputFormat = TInFormat.itFloat;
            FOnlineCheck = true;
            FColorBoxText = TColor.clBlack;
            FColorOutText = TColor.clBlack;
            FColorBoxBG = TColor.clWhite;
            FColorOutBG = TColor.clBtnFace;
            FColorScheme = TColorScheme.csWin3D;
            FColBlackLine = TColor.clBlack;
            FColGrayLine = TColor.clGray;
            FColWhiteLine = TColor.clWhite;
            FAlignment = TAlignment.taCenter;
            FLTAlignment = TAlignment.taRightJustify;
            FRTAlignment = TAlignment.taLeftJustify;
            // Started last, once every field it and Paint read has a value. If no timer is
            // available it throws and construction fails.
            UpdateTimer();
        }

        /// <summary>
        /// Guarded by Disposed_, so a second call does nothing. The hidden timer window is released
        /// before the base destruction.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                WinUtils.DeallocateHWnd(FCaretTimerH);
                base.Destroy();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Checks a candidate string against the current format. For dynamic format the prefix
        /// chooses the check the same way GetNioValue chooses the parser, and an empty string is
        /// invalid. The caller decides how empty text is treated.
        /// </summary>
        public bool CheckValidity(string Instring)
        {
            bool Result = false;
            switch (FInputFormat)
            {
                case TInFormat.itDynamic:
                    if ((Instring?.Length ?? 0) > 0)
                        switch (Instring[0])
                        {
                            case '$':
                                Result = Units.ZaldeVia.IsValidHex(CopyStr(Instring, 2, Instring.Length - 1));
                                break;
                            case '%':
                                Result = Units.ZaldeVia.IsValidBin(CopyStr(Instring, 2, Instring.Length - 1));
                                break;
                            case '&':
                                Result = Units.ZaldeVia.IsValidOct(CopyStr(Instring, 2, Instring.Length - 1));
                                break;
                            default:
                                Result = Units.ZaldeVia.IsValidFPNum(Instring, FDecPSep);
                                break;
                        };
                    break;
                case TInFormat.itFloat:
                    Result = Units.ZaldeVia.IsValidFPNum(Instring, FDecPSep);
                    break;
                case TInFormat.itFixPoint:
                    Result = Units.ZaldeVia.IsValidFPNum(Instring, FDecPSep);
                    if (Result)
                    {
                        // Fixed point also needs the '.' at 1-based position length − FDecP, which
                        // means exactly FDecP characters after it. Example with FDecP 2: "12.50"
                        // has it at 3 = 5 − 2 and passes, while "12.5" has it at 3 ≠ 2 and fails.
                        // With no '.', the position is 0.
                        if (((Instring ?? "").IndexOf('.') + 1) != ((Instring?.Length ?? 0) - FDecP))
                            Result = false;
                    };
                    break;
                case TInFormat.itExp:
                    Result = Units.ZaldeVia.IsValidDouble(Instring, true, FDecPSep);
                    break;
                case TInFormat.itHex:
                    Result = Units.ZaldeVia.IsValidHex(Instring);
                    break;
                case TInFormat.itInt:
                    Result = Units.ZaldeVia.IsValidDecInt(Instring);
                    break;
                case TInFormat.itBin:
                    Result = Units.ZaldeVia.IsValidBin(Instring);
                    break;
                case TInFormat.itOct:
                    Result = Units.ZaldeVia.IsValidOct(Instring);
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Read-only view of the area code from the last MouseMove: 0, 1 or 2.
        /// </summary>
        [BrowsableAttribute(false)]
        public Int32 MouseAreaCode
        {
            get
            {
                return FMouseAreaCode;
            }
        }

        /// <summary>
        /// The same test Paint uses for the warning colours. The limits are inclusive, so a value
        /// equal to either limit is in range.
        /// </summary>
        public bool OutOfRange()
        {
            bool Result = default(bool);
            double A = GetNioValue();
            if ((A < FMinimum) || (A > FMaximum))
                Result = true;
            else
                Result = false;
            return Result;
        }

        /// <summary>
        /// Writing goes through SetSelBegin, so the value is clamped and the caret moves too.
        /// </summary>
        [BrowsableAttribute(false)]
        public Int32 SelBegin
        {
            get
            {
                return FSelBegin;
            }
            set
            {
                SetSelBegin(value);
            }
        }

        /// <summary>
        /// Writing goes through SetSelEnd, so the value is clamped and the caret moves too.
        /// </summary>
        [BrowsableAttribute(false)]
        public Int32 SelEnd
        {
            get
            {
                return FSelEnd;
            }
            set
            {
                SetSelEnd(value);
            }
        }

        /// <summary>
        /// Focuses the control and, unless it is read-only, restarts the caret timer with the caret
        /// visible.
        /// </summary>
        public void SetFocus()
        {
            // TNumIO2.SetFocus procedure

            base.SetFocus();
            if (!FReadOnly)
            {
                UpdateTimer();
            };
        }

        /// <summary>
        /// These properties pass straight through to inherited ones; the ComponentModel attributes
        /// only control designer visibility and default values.
        /// </summary>
        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)0)]
        public TAlign Align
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

        [BrowsableAttribute(true)]
        public TAlignment Alignment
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

        /// <summary>
        /// Getter, setter and stored-check triples that forward to the inherited members without
        /// change.
        /// </summary>
        [SpecialName]
        public TAnchors get_Anchors()
        {
            return base.Anchors;
        }

        [SpecialName]
        public void set_Anchors(TAnchors Value)
        {
            base.Anchors = Value;
        }

        public bool stored_Anchors()
        {
            return base.stored_Anchors();
        }

        [BrowsableAttribute(true)]
        public bool AutoSize
        {
            get
            {
                return FAutoSize;
            }
            set
            {
                SetAutoSize(value);
            }
        }

        /// <summary>
        /// Written directly with no repaint. It controls the beep on rejected or unknown keys.
        /// </summary>
        [BrowsableAttribute(true)]
        public bool Beep
        {
            get
            {
                return FBeep;
            }
            set
            {
                FBeep = value;
            }
        }

        [BrowsableAttribute(true)]
        public bool ButVisible
        {
            get
            {
                return FButVisible;
            }
            set
            {
                SetButVis(value);
            }
        }

        [BrowsableAttribute(true)]
        public bool But3D
        {
            get
            {
                return FBut3D;
            }
            set
            {
                SetBut3D(value);
            }
        }

        [BrowsableAttribute(true)]
        public Int32 ButWidth
        {
            get
            {
                return FButWidth;
            }
            set
            {
                SetButWidth(value);
            }
        }

        [BrowsableAttribute(true)]
        public double ButIncrem
        {
            get
            {
                return FButIncrem;
            }
            set
            {
                SetButIncrement(value);
            }
        }

        [BrowsableAttribute(true)]
        public Int32 ButSpace
        {
            get
            {
                return FButSpace;
            }
            set
            {
                SetButSpace(value);
            }
        }

        [BrowsableAttribute(true)]
        public TColor ButColor
        {
            get
            {
                return FButColor;
            }
            set
            {
                SetButColor(value);
            }
        }

        [BrowsableAttribute(true)]
        public TColor ColorBoxBG
        {
            get
            {
                return FColorBoxBG;
            }
            set
            {
                SetColorBoxBG(value);
            }
        }

        [BrowsableAttribute(true)]
        public TColor ColorBoxText
        {
            get
            {
                return FColorBoxText;
            }
            set
            {
                SetColorBoxText(value);
            }
        }

        [BrowsableAttribute(true)]
        public TColor ColorOutBG
        {
            get
            {
                return FColorOutBG;
            }
            set
            {
                SetColorOutBG(value);
            }
        }

        [BrowsableAttribute(true)]
        public TColor ColorOutText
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

        [BrowsableAttribute(true)]
        public TColorScheme ColorScheme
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

        [BrowsableAttribute(true)]
        public TColor ColorWarnBG
        {
            get
            {
                return FColorWarnBG;
            }
            set
            {
                SetColorWarnBG(value);
            }
        }

        [BrowsableAttribute(true)]
        public TColor ColorWarnText
        {
            get
            {
                return FColorWarnTxt;
            }
            set
            {
                SetColorWarnBoxText(value);
            }
        }

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)0)]
        public TCursor Cursor
        {
            get
            {
                return base.Cursor;
            }
            set
            {
                base.Cursor = value;
            }
        }

        [BrowsableAttribute(true)]
        public TDecPSep DecPlaceSep
        {
            get
            {
                return FDecPSep;
            }
            set
            {
                SetDecSep(value);
            }
        }

        /// <summary>
        /// The getter reads FEnabled, and the setter goes through SetEnabled, which updates the
        /// base class as well.
        /// </summary>
        [BrowsableAttribute(true)]
        public bool Enabled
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

        /// <summary>
        /// Setting it reformats the current buffer with the new number of decimals, as done in
        /// SetDecP.
        /// </summary>
        [BrowsableAttribute(true)]
        public Int32 FixPointDecPlaces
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

        [SpecialName]
        public TFont get_Font()
        {
            return base.Font;
        }

        [SpecialName]
        public void set_Font(TFont Value)
        {
            base.Font = Value;
        }

        public bool stored_Font()
        {
            return base.stored_Font();
        }

        [BrowsableAttribute(true)]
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

        /// <summary>
        /// A plain pass-through; when AutoSize is on, Paint overwrites Height from the font height.
        /// </summary>
        [BrowsableAttribute(true)]
        public Int32 Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        [SpecialName]
        public THelpContext get_HelpContext()
        {
            return base.HelpContext;
        }

        [SpecialName]
        public void set_HelpContext([In] THelpContext Value)
        {
            base.HelpContext = Value;
        }

        public bool stored_HelpContext()
        {
            return base.stored_HelpContext();
        }

        [BrowsableAttribute(true)]
        public bool HideSelection
        {
            get
            {
                return FHideSel;
            }
            set
            {
                SetHideSel(value);
            }
        }

        [SpecialName]
        public string get_Hint()
        {
            return base.Hint;
        }

        [SpecialName]
        public void set_Hint(string Value)
        {
            base.Hint = Value;
        }

        public bool stored_Hint()
        {
            return base.stored_Hint();
        }

        /// <summary>
        /// Setting it converts the current value into the new format. Unsupported formats throw.
        /// </summary>
        [BrowsableAttribute(true)]
        public TInFormat InputFormat
        {
            get
            {
                return FInputFormat;
            }
            set
            {
                SetInFormatType(value);
            }
        }

        [BrowsableAttribute(true)]
        public Int32 Left
        {
            get
            {
                return base.Left;
            }
            set
            {
                base.Left = value;
            }
        }

        [BrowsableAttribute(true)]
        public Int32 LeftSpace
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

        [BrowsableAttribute(true)]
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

        [BrowsableAttribute(true)]
        public TAlignment LeftTextAlignment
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

        public string Name
        {
            [return: TComponentName]
            get
            {
                return base.Name;
            }
            [param: TComponentName]
            [param: In]
            set
            {
                base.Name = value;
            }
        }

        public bool stored_Name()
        {
            return base.stored_Name();
        }

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)(-1))]
        public bool ParentFont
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

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)(-1))]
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

        [BrowsableAttribute(true)]
        public TPopupMenu PopupMenu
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

        [SpecialName]
        public double get_RangeHigh()
        {
            return FMaximum;
        }

        [SpecialName]
        public void set_RangeHigh(double value)
        {
            SetRangeHigh(value);
        }

        /// <summary>
        /// Always true, so the high limit is always written when the component is streamed.
        /// </summary>
        public bool stored_RangeHigh()
        {
            return true;
        }

        [SpecialName]
        public double get_RangeLow()
        {
            return FMinimum;
        }

        [SpecialName]
        public void set_RangeLow(double value)
        {
            SetRangeLow(value);
        }

        /// <summary>
        /// Always true, so the low limit is always written when the component is streamed.
        /// </summary>
        public bool stored_RangeLow()
        {
            return true;
        }

        [BrowsableAttribute(true)]
        public bool ReadOnly
        {
            get
            {
                return FReadOnly;
            }
            set
            {
                SetReadonly(value);
            }
        }

        [BrowsableAttribute(true)]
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

        [BrowsableAttribute(true)]
        public TAlignment RightTextAlignment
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

        [SpecialName]
        public bool get_ShowHint()
        {
            return base.ShowHint;
        }

        [SpecialName]
        public void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        public bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)(-1))]
        public TTabOrder TabOrder
        {
            get
            {
                return base.TabOrder;
            }
            set
            {
                base.TabOrder = value;
            }
        }

        [BrowsableAttribute(true)]
        [DefaultValueAttribute((short)0)]
        public bool TabStop
        {
            get
            {
                return base.TabStop;
            }
            set
            {
                base.TabStop = value;
            }
        }

        [BrowsableAttribute(true)]
        [Variant]
        public object Tag
        {
            [return: Variant]
            get
            {
                return base.Tag;
            }
            [param: Variant]
            set
            {
                base.Tag = value;
            }
        }

        /// <summary>
        /// The raw buffer. Invalid text written here is dropped without notice, as SetNioText
        /// describes.
        /// </summary>
        [BrowsableAttribute(true)]
        public string Text
        {
            get
            {
                return FInBuffer;
            }
            set
            {
                SetNioText(value);
            }
        }

        [BrowsableAttribute(true)]
        public Int32 TextBoxWidth
        {
            get
            {
                return FTextBoxWidth;
            }
            set
            {
                SetTextBoxWidth(value);
            }
        }

        [BrowsableAttribute(true)]
        public Int32 Top
        {
            get
            {
                return base.Top;
            }
            set
            {
                base.Top = value;
            }
        }

        /// <summary>
        /// Parsed from the buffer on every read. Writing reformats the buffer and does not raise
        /// OnChange.
        /// </summary>
        [BrowsableAttribute(true)]
        public double Value
        {
            get
            {
                return GetNioValue();
            }
            set
            {
                SetNioValue(value);
            }
        }

        [SpecialName]
        public bool get_Visible()
        {
            return base.Visible;
        }

        [SpecialName]
        public void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        public bool stored_Visible()
        {
            return base.stored_Visible();
        }

        [BrowsableAttribute(true)]
        public Int32 Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

        /// <summary>
        /// Synchronized pass-through accessors for inherited event handlers.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnClick()
        {
            return base.OnClick;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnClick(TNotifyEvent Value)
        {
            base.OnClick = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool stored_OnClick()
        {
            return base.stored_OnClick();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnDblClick()
        {
            return base.OnDblClick;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDblClick(TNotifyEvent Value)
        {
            base.OnDblClick = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseMoveEvent get_OnMouseMove()
        {
            return base.OnMouseMove;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.OnMouseMove = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseDown()
        {
            return base.OnMouseDown;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseDown(TMouseEvent Value)
        {
            base.OnMouseDown = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseEvent get_OnMouseUp()
        {
            return base.OnMouseUp;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseUp(TMouseEvent Value)
        {
            base.OnMouseUp = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TKeyPressEvent get_OnKeyPress()
        {
            return base.OnKeyPress;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyPress(TKeyPressEvent Value)
        {
            base.OnKeyPress = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TKeyEvent get_OnKeyUp()
        {
            return base.OnKeyUp;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyUp(TKeyEvent Value)
        {
            base.OnKeyUp = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TKeyEvent get_OnKeyDown()
        {
            return base.OnKeyDown;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnKeyDown(TKeyEvent Value)
        {
            base.OnKeyDown = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnEnter()
        {
            return base.OnEnter;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEnter(TNotifyEvent Value)
        {
            base.OnEnter = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnExit()
        {
            return base.OnExit;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnExit(TNotifyEvent Value)
        {
            base.OnExit = Value;
        }

        /// <summary>
        /// OnChange is kept in the single field FOnChange and not in the base class.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChange()
        {
            return FOnChange;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChange(TNotifyEvent Value)
        {
            FOnChange = Value;
        }

        /// <summary>
        /// Only one handler at a time: add replaces any existing handler, and remove clears the
        /// field only when given the current handler. Example: add A, then add B, then remove A
        /// leaves B in place.
        /// </summary>
        public event TNotifyEvent OnChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnChange(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (get_OnChange() == value)
                    set_OnChange(null);
            }
        }

    }


    #endregion

}
