/*
 * Implements a numeric edit control that checks each edit of its text and puts back input that
 * does not parse or falls outside the allowed range, plus an exception type tied to the same unit.
 * When not designing, the Change override parses Text through ConvertNumString unless FInternalChg
 * marks the change as the control's own. Accepted text is kept in FOldText and passed on to
 * base.Change; rejected text is replaced by FOldText, with an optional beep. SetEditText is the
 * path for the control's own writes: it sets FInternalChg first so the Change that follows skips
 * validation. The format, separator and range setters clear FOldText and call Change, so the
 * current text is checked against the new settings, while Value reads through the parser and
 * writes through the format-specific formatter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using BelsaRel;
using Strings = Borland.Delphi.Units.System;

namespace ZaldeVia
{

/// <summary>
/// Exception type derived from ESDLError; its three constructors pass their arguments straight to
/// the base, and its static constructor makes the ZaldeVia unit initialise first.
/// </summary>
[TUnitNameAttribute("ZaldeVia")]
public class EZaldeVia2Error : ESDLError
{
    /// <summary>
    /// RunClassConstructor makes sure ZaldeVia.Units.ZaldeVia's static constructor has run before
    /// this type is used; if it has already run, nothing happens again.
    /// </summary>
    static EZaldeVia2Error()
    {
        RuntimeHelpers.RunClassConstructor(typeof(ZaldeVia.Units.ZaldeVia).TypeHandle);
    }

    public EZaldeVia2Error()
        : base()
    {
    }

    public EZaldeVia2Error(string message)
        : base(message)
    {
    }

    public EZaldeVia2Error(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}


/// <summary>
/// Numeric edit box whose text is checked against InputFormat, DecPlaceSep and the
/// RangeLow..RangeHigh range each time Change runs outside the designer.
/// </summary>
[TUnitNameAttribute("ZaldeVia")]
public class TNumIO : TCustomEdit
{
    /// <summary>
    /// Active input format; itDynamic picks the parse format for each text from its first
    /// character.
    /// </summary>
    internal TInFormat FInFormat;
    /// <summary>
    /// Decimal places for itFixPoint, default 2, kept in 1..8 when set through FixPointDecPlaces.
    /// </summary>
    internal int FFixPDecPl;
    /// <summary>
    /// Last text that Change accepted; it is written back when an edit is rejected, and the format,
    /// separator and range setters reset it to empty, so a rejection right after a settings change
    /// empties the box.
    /// </summary>
    internal String FOldText;
    /// <summary>
    /// One-shot flag set by SetEditText and cleared by the next Change, which then returns without
    /// validating, so the control's own corrections are not checked and reverted again.
    /// </summary>
    internal Boolean FInternalChg;
    internal Boolean FBeep;
    /// <summary>
    /// Accepted range, kept with FMinimum &lt;= FMaximum by the range setters; Change also accepts
    /// zero outside it.
    /// </summary>
    internal double FMinimum;
    internal double FMaximum;
    /// <summary>
    /// Decimal separator choice, mapped in ConvertNumString to the separator code handed to the
    /// scanner.
    /// </summary>
    internal BelsaRel.TDecPSep FDecPSep;
    internal void SetInputFormat(TInFormat value)
    {
        // Only a real change resets FOldText and revalidates, so assigning the same format leaves
        // the text alone.
        if (value != this.FInFormat)
        {
            this.FInFormat = value;
            this.FOldText = "";
            this.Change();
        }
    }
    internal void SetRangeLow(double value)
    {
        // A low bound at or above the high bound makes the old high bound the new low bound: with
        // range 0..10, RangeLow = 15 gives 10..15, keeping FMinimum <= FMaximum.
        if (value < this.FMaximum)
        {
            this.FMinimum = value;
        }
        else
        {
            this.FMinimum = this.FMaximum;
            this.FMaximum = value;
        }
        // Clearing FOldText before Change means text that fails the new range is replaced by an
        // empty string rather than by text accepted under the old range.
        this.FOldText = "";
        this.Change();
    }
    internal void SetRangeHigh(double value)
    {
        // Mirror of SetRangeLow: with range 0..10, RangeHigh = -5 leaves FMaximum 0 and FMinimum
        // -5.
        if (value > this.FMinimum)
        {
            this.FMaximum = value;
        }
        else
        {
            this.FMaximum = this.FMinimum;
            this.FMinimum = value;
        }
        this.FOldText = "";
        this.Change();
    }
    /// <summary>
    /// Formats x for the current InputFormat and writes it through SetEditText, so the write itself
    /// is not validated.
    /// </summary>
    internal void SetLabValue(double x)
    {
        // FOldText is not updated here, so if the next user edit is rejected, Change restores the
        // last text it accepted, not this value.
        String s;
        s = "";
        switch (FInFormat)
        {
            // itDynamic shares the itExp formatting; when read back, text without a '$', '&' or
            // '%' prefix is also parsed as itExp.
            case TInFormat.itExp:
            case TInFormat.itDynamic:
                s = ZaldeVia.Units.ZaldeVia.strff(x, 12, -2);
                break;
            case TInFormat.itInt:
                s = ZaldeVia.Units.ZaldeVia.strff(x, 1, 0);
                break;
            case TInFormat.itFloat:
                s = ZaldeVia.Units.ZaldeVia.strff(x, 1, 8);
                break;
            // Uses the current FFixPDecPl, which is 1 to 8 when set through FixPointDecPlaces.
            case TInFormat.itFixPoint:
                s = ZaldeVia.Units.ZaldeVia.strff(x, 1, this.FFixPDecPl);
                break;
            // The three integer bases round first; Math.Round rounds halves to even, so 2.5
            // becomes 2 and 3.5 becomes 4.
            case TInFormat.itHex:
                s = ZaldeVia.Units.ZaldeVia.Hex((Int32)(System.Math.Round(x)), 8);
                break;
            case TInFormat.itOct:
                s = ZaldeVia.Units.ZaldeVia.Octal((Int32)(System.Math.Round(x)), 8);
                break;
            case TInFormat.itBin:
                s = ZaldeVia.Units.ZaldeVia.Bin((Int32)(System.Math.Round(x)), 8);
                break;
        }
        this.SetEditText(s);
    }
    /// <summary>
    /// Parses the current Text with ConvertNumString; any parse failure yields 0, so a caller
    /// cannot tell a failed parse from a typed zero.
    /// </summary>
    internal double GetLabValue()
    {
        double DReslt = 0;
        double Result = 0;
        String S;
        S = this.Text;
        // For non-empty text, a trailing '.' gets a 0 appended so a half-typed number such as "3."
        // is read as "3.0"; a trailing comma is left as it is.
        if (System.String.Compare(S, "") > 0)
        {
            if (S[S.Length - 1] == '.')
            {
                S += "0";
            }
        }
        if (!this.ConvertNumString(S, ref DReslt))
        {
            DReslt = 0;
        }
        Result = DReslt;
        return Result;
    }
    internal void SetDecPSep(BelsaRel.TDecPSep Value)
    {
        // Like SetInputFormat, only a different separator clears FOldText and revalidates the
        // text.
        if (Value != this.FDecPSep)
        {
            this.FDecPSep = Value;
            this.FOldText = "";
            this.Change();
        }
    }
    /// <summary>
    /// Clamps to 1..8, so 0 becomes 1 and 12 becomes 8; unlike the other setters it neither clears
    /// FOldText nor calls Change, so the shown text is not reformatted until the next edit.
    /// </summary>
    internal void SetFixPDecPl(int value)
    {
        if (value < 1)
        {
            value = 1;
        }
        if (value > 8)
        {
            value = 8;
        }
        this.FFixPDecPl = value;
    }
    /// <summary>
    /// The control's own writes to Text go through here; the flag makes the Change that the write
    /// triggers skip validation instead of rejecting or reformatting it.
    /// </summary>
    internal void SetEditText(String txt)
    {
        this.FInternalChg = true;
        this.Text = txt;
    }
    /// <summary>
    /// Copies into Dest by Dest.Assign when Dest is a TNumIO; otherwise the base
    /// class decides.
    /// </summary>
    protected internal override void AssignTo(MarshalByRefObject Dest)
    {
        if (Dest is TNumIO)
        {
            (Dest as TPersistent).Assign(this);
        }
        else
        {
            base.AssignTo(Dest);
        }
    }
    /// <summary>
    /// Returns true only when the whole string parses under the current format. Null or empty input
    /// returns false and leaves DReslt untouched; on a partial parse DReslt may hold the scanned
    /// value even though false is returned.
    /// </summary>
    protected internal Boolean ConvertNumString(String Instring, ref double DReslt)
    {
        Boolean Result = false;
        Int32 idot, i;
        if (Instring != null && Instring.Length > 0)
        {
            DReslt = 0;
            // Separator code for the scanners: 1 is '.' (tpsPoint), 2 is ',' (tpsComma), and 3
            // (either) is kept for tpsEither. tpsNone picks 2 only when the system decimal
            // separator is a comma.
            int DecSep = 3;
            switch (FDecPSep)
            {
                case BelsaRel.TDecPSep.tpsPoint:
                    DecSep = 1;
                    break;
                case BelsaRel.TDecPSep.tpsComma:
                    DecSep = 2;
                    break;
                case BelsaRel.TDecPSep.tpsNone:
                    DecSep = 1;
                    if (Borland.Vcl.Units.SysUtils.DecimalSeparator == ",")
                    {
                        DecSep = 2;
                    }
                    break;
            }
            if (Instring.Length > 0)
            {
                // Leading spaces are stripped one at a time; a space left anywhere after that
                // fails the check below, so "  12" parses but "1 2" and "12 " do not.
                while ((Instring.Length > 0) && Instring[0] == ' ')
                {
                    Instring = Instring.Remove(0, 1);
                }
            }
            if (Instring.IndexOf(" ") == -1)
            {
                Result = true;
                // Lowercasing lets an exponent typed as 'E' match the 'e' search below.
                Instring = Borland.Vcl.Units.SysUtils.LowerCase(Instring);
                TInFormat currentFormat = FInFormat;
                if (Instring.Length > 0)
                {
                    // In itDynamic the first character chooses the format for this call only: '$'
                    // hex, '&' octal, '%' binary, anything else itExp; FInFormat itself is not
                    // changed.
                    if (FInFormat == TInFormat.itDynamic)
                    {
                        switch (Instring[0])
                        {
                            case '$':
                                currentFormat = TInFormat.itHex;
                                break;
                            case '&':
                                currentFormat = TInFormat.itOct;
                                break;
                            case '%':
                                currentFormat = TInFormat.itBin;
                                break;
                            default:
                                currentFormat = TInFormat.itExp;
                                break;
                        }
                    }
                    switch (currentFormat)
                    {
                        case TInFormat.itExp:
                            {
                                if (Instring.Length > 0)
                                {
                                    // idot is the 1-based position of the first 'e', or 0 if there
                                    // is none. An 'e' at the end, or followed only by '-' or '+',
                                    // is cut off with its sign so a half-typed exponent still
                                    // parses: "1.5e" and "1.5e-" both become "1.5".
                                    idot = Instring.IndexOf("e") + 1;
                                    if (idot > 0 && (idot == Instring.Length || (idot == (Instring.Length - 1) && (Instring[Instring.Length - 1] == '-' || (Instring[Instring.Length - 1] == '+')))))
                                    {
                                        Instring = Instring.Remove(idot - 1);
                                    }
                                }
                                // The scanners take a 1-based index and advance it; the parse
                                // counts as complete only when i ends at Length + 1, one past the
                                // last character. The second argument is true only in this itExp
                                // branch.
                                i = 1;
                                DReslt = ZaldeVia.Units.ZaldeVia.ScanFPNum(Instring, true, DecSep, ref i);
                                if (i != Instring.Length + 1)
                                {
                                    Result = false;
                                }
                                break;
                            }
                        case TInFormat.itFloat:
                        case TInFormat.itFixPoint:
                            {
                                i = 1;
                                DReslt = ZaldeVia.Units.ZaldeVia.ScanFPNum(Instring, false, DecSep, ref i);
                                if (i != Instring.Length + 1)
                                {
                                    Result = false;
                                }
                                break;
                            }
                        case TInFormat.itInt:
                            {
                                i = 1;
                                DReslt = ZaldeVia.Units.ZaldeVia.ScanDecimal(Instring, ref i);
                                if (i != Instring.Length + 1)
                                {
                                    Result = false;
                                }
                                break;
                            }
                        case TInFormat.itBin:
                        case TInFormat.itOct:
                        case TInFormat.itHex:
                            {
                                // Hex, octal and binary text, including itDynamic input starting
                                // with '$', '&' or '%', ends here with an ESDLError rather than a
                                // false result, so Change and GetLabValue see an exception.
                                DReslt = 0;
                                throw new ESDLError(ZaldeVia.Units.ZaldeVia.GetLightEdMsg("TNumIO: Invalid Format"));
                            }
                    }
                }
            }
        }
        return Result;
    }
    /// <summary>
    /// Does nothing at design time. Builds the replacement text in oldTxt and sets chg; several
    /// steps may assign oldTxt, and the last assignment is the one SetEditText writes back at the
    /// end.
    /// </summary>
    protected internal override void Change()
    {
        int idec, selpos;
        bool chg, fndot;
        String oldTxt = null;
        double x = 0;
        if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
        {
            // A change caused by SetEditText is consumed here, clearing the flag so the next user
            // edit is validated again.
            if (this.FInternalChg)
            {
                this.FInternalChg = false;
                return;
            }
            chg = false;
            // itFixPoint keeps a '.' in the text and at most FFixPDecPl digits after it;
            // Strings.Pos is 1-based and returns 0 when the dot is not found.
            if (FInFormat == TInFormat.itFixPoint)
            {
                idec = Strings.Pos(".", this.Text);
                int si = EvraNix.Units.EvraNix.NumberedPos(".", Text, (idec + 1), 1, true);
                // No dot in the new text queues FOldText and puts the caret near the old dot: for
                // old text "12.50" Pos gives 3, so SelStart becomes 2.
                if (idec == 0)
                {
                    oldTxt = this.FOldText;
                    chg = true;
                    idec = Strings.Pos(".", FOldText);
                    if (idec > 1)
                    {
                        idec--;
                    }
                    this.SelStart = idec;
                }
                // When si lies beyond the first dot, or there is no dot, FOldText is queued and
                // the caret goes to the old dot's 1-based position, overriding the caret set just
                // above.
                if (si > idec || idec == 0)
                {
                    oldTxt = this.FOldText;
                    chg = true;
                    this.SelStart = Strings.Pos(".", FOldText);
                }
                idec = Strings.Pos(".", this.Text);
                // Excess decimals are cut: for "3.14159" with 2 places, idec is 2, 7 - 2 = 5 > 2,
                // and Remove(4, 3) gives "3.14"; the caret position is saved and restored around
                // the cut.
                if ((this.Text ?? "").Length - idec > FFixPDecPl)
                {
                    selpos = this.SelStart;
                    oldTxt = this.Text.Remove(idec + FFixPDecPl, System.Math.Min(255, this.Text.Length - idec - FFixPDecPl));
                    chg = true;
                    this.SelStart = selpos;
                }
            }
            // The current Text is parsed, not the trimmed oldTxt; fndot then serves as the accept
            // flag for the rest of the method.
            fndot = ConvertNumString(this.Text, ref x);
            if (fndot)
            {
                // In itFixPoint an accepted value is reformatted to exactly FFixPDecPl places,
                // replacing any oldTxt set above.
                if (FInFormat == TInFormat.itFixPoint)
                {
                    selpos = this.SelStart;
                    oldTxt = ZaldeVia.Units.ZaldeVia.strff(x, 1, FFixPDecPl);
                    chg = true;
                    this.SelStart = selpos;
                }
                // Accepted values lie in FMinimum..FMaximum, with zero passing regardless of the
                // range; with range 1..10, "0" is accepted and "11" is not. Only accepted text
                // updates FOldText and reaches base.Change.
                if (x >= FMinimum && x <= FMaximum || x == 0)
                {
                    this.FOldText = this.Text;
                    base.Change();
                }
                else
                {
                    fndot = false;
                }
            }
            // Rejected text, whether unparsable or out of range, is replaced by FOldText; the
            // caret is set one place left and Update repaints before the optional beep.
            if (!fndot)
            {
                selpos = this.SelStart;
                oldTxt = this.FOldText;
                chg = true;
                this.SelStart = selpos - 1;

                this.Update();
                if (this.FBeep)
                {
                    Borland.Vcl.Units.Windows.MessageBeep(0);
                }
            }
            if (chg)
            {
                // Written through SetEditText so this correction does not pass through the checks
                // again.
                SetEditText(oldTxt);
            }
        }
    }
    /// <summary>
    /// Defaults are itDynamic input and 2 fixed-point places. At run time the range starts as 0..0,
    /// so Change accepts only zero until RangeLow and RangeHigh are set; in the designer the range
    /// spans -uc_MaxDouble to uc_MaxDouble.
    /// </summary>
    public TNumIO(Component AOwner)
        : base(AOwner)
    {
        this.FInFormat = TInFormat.itDynamic;
        this.FFixPDecPl = 2;
        this.FOldText = "";
        this.FBeep = false;
        this.FInternalChg = false;
        // The empty initial text is written through SetEditText so that it is not validated.
        this.SetEditText("");
        if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
        {
            this.FMinimum = -GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
            this.FMaximum = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
        }
        else
        {
            this.FMinimum = 0.0;
            this.FMaximum = 0.0;
        }
    }
    static TNumIO()
    {
        // As in EZaldeVia2Error, forces the ZaldeVia unit's static constructor to run before this
        // type is used.
        RuntimeHelpers.RunClassConstructor(typeof(ZaldeVia.Units.ZaldeVia).TypeHandle);
    }
    public override void Destroy()
    {
        // Disposed_ keeps base.Destroy from running twice when Destroy is called again.
        if (!Disposed_)
        {
            base.Destroy();
            Disposed_ = true;
        }
    }
    /// <summary>
    /// Copies the format, beep, range and separator fields directly, so no setter runs and the text
    /// is neither cleared nor revalidated; FFixPDecPl and the text are not copied.
    /// </summary>
    public override void Assign(MarshalByRefObject Source)
    {
        if (Source is TNumIO)
        {
            this.FInFormat = (Source as TNumIO).FInFormat;
            this.FBeep = (Source as TNumIO).FBeep;
            this.FMinimum = (Source as TNumIO).FMinimum;
            this.FMaximum = (Source as TNumIO).FMaximum;
            this.FDecPSep = (Source as TNumIO).FDecPSep;
        }
        else
        {
            base.Assign(Source);
        }
    }
    /// <summary>
    /// Reading parses Text, giving 0 for text that does not parse; writing formats for InputFormat
    /// and bypasses validation, so a value outside the range is still shown.
    /// </summary>
    [BrowsableAttribute(false)]
    public double Value
    {
        get
        {
            return this.GetLabValue();
        }
        set
        {
            SetLabValue(value);
        }
    }

    /// <summary>
    /// This and most of the properties below are redeclared with new to change their designer
    /// attributes; each getter and setter forwards to base, and the stored_ methods return the
    /// inherited storage checks.
    /// </summary>
    [BrowsableAttribute(false)]
    public new TAnchors Anchors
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
    public new Boolean stored_Anchors()
    {
        return base.stored_Anchors();
    }

    [BrowsableAttribute(true)]
    [DefaultValueAttribute((short)0)]
    public new TAlign Align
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

    [DefaultValueAttribute((short)(-1))]
    [BrowsableAttribute(true)]
    public new Boolean AutoSelect
    {
        get
        {
            return base.AutoSelect;
        }
        set
        {
            base.AutoSelect = value;
        }
    }

    [BrowsableAttribute(true)]
    [DefaultValueAttribute((short)(-1))]
    public new Boolean AutoSize
    {
        get
        {
            return base.AutoSize;
        }
        set
        {
            base.AutoSize = value;
        }
    }
    /// <summary>
    /// When true, a rejected edit also calls MessageBeep(0) after the repaint.
    /// </summary>
    [BrowsableAttribute(true)]
    public Boolean Beep
    {
        get
        {
            return this.FBeep;
        }
        set
        {
            FBeep = value;
        }
    }

    [DefaultValueAttribute((short)1)]
    [BrowsableAttribute(true)]
    public new TBorderStyle BorderStyle
    {
        get
        {
            return base.BorderStyle;
        }
        set
        {
            base.BorderStyle = value;
        }
    }

    [BrowsableAttribute(false)]
    public new TColor Color
    {
        get
        {
            return base.Color;
        }
        set
        {
            base.Color = value;
        }
    }
    public new Boolean stored_Color()
    {
        return base.stored_Color();
    }

    [BrowsableAttribute(false)]
    public new Boolean Ctl3D
    {
        get
        {
            return base.Ctl3D;
        }
        set
        {
            base.Ctl3D = value;
        }
    }
    public new Boolean stored_Ctl3D()
    {
        return base.stored_Ctl3D();
    }

    [DefaultValueAttribute((short)(-1))]
    [BrowsableAttribute(true)]
    public new Boolean ParentCtl3D
    {
        get
        {
            return base.ParentCtl3D;
        }
        set
        {
            base.ParentCtl3D = value;
        }
    }

    [DefaultValueAttribute((short)0)]
    [BrowsableAttribute(true)]
    public new TCursor Cursor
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
    /// <summary>
    /// Setting a different separator clears FOldText and revalidates the current text.
    /// </summary>
    [BrowsableAttribute(true)]
    public BelsaRel.TDecPSep DecPlaceSep
    {
        get
        {
            return this.FDecPSep;
        }
        set
        {
            this.SetDecPSep(value);
        }
    }

    [BrowsableAttribute(false)]
    public new Boolean Enabled
    {
        get
        {
            return base.Enabled;
        }
        set
        {
            base.Enabled = value;
        }
    }
    public new Boolean stored_Enabled()
    {
        return base.stored_Enabled();
    }
    /// <summary>
    /// Values are clamped to 1..8 without reformatting the current text.
    /// </summary>
    [BrowsableAttribute(true)]
    public int FixPointDecPlaces
    {
        get
        {
            return this.FFixPDecPl;
        }
        set
        {
            SetFixPDecPl(value);
        }
    }

    [BrowsableAttribute(false)]
    public new TFont Font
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
    public new Boolean stored_Font()
    {
        return base.stored_Font();
    }

    [BrowsableAttribute(true)]
    public new int Height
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

    [BrowsableAttribute(false)]
    public new THelpContext HelpContext
    {
        get
        {
            return base.HelpContext;
        }
        [param: In]
        set
        {
            base.HelpContext = value;
        }
    }
    public new Boolean stored_HelpContext()
    {
        return base.stored_HelpContext();
    }

    [BrowsableAttribute(true)]
    [DefaultValueAttribute((short)(-1))]
    public new Boolean HideSelection
    {
        get
        {
            return base.HideSelection;
        }
        set
        {
            base.HideSelection = value;
        }
    }

    [BrowsableAttribute(false)]
    public new String Hint
    {
        get
        {
            return base.Hint;
        }
        set
        {
            base.Hint = value;
        }
    }
    public new Boolean stored_Hint()
    {
        return base.stored_Hint();
    }
    /// <summary>
    /// A different format clears FOldText and revalidates, so text that does not parse under the
    /// new format is emptied.
    /// </summary>
    [BrowsableAttribute(true)]
    public TInFormat InputFormat
    {
        get
        {
            return this.FInFormat;
        }
        set
        {
            this.SetInputFormat(value);
        }
    }
    [BrowsableAttribute(true)]
    public new int Left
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
    /// <summary>
    /// stored_RangeHigh returns true, so the upper bound is stored whatever its value.
    /// </summary>
    public double RangeHigh
    {
        get
        {
            return this.FMaximum;
        }
        set
        {
            this.SetRangeHigh(value);
        }
    }
    public Boolean stored_RangeHigh()
    {
        return true;
    }
    /// <summary>
    /// Like RangeHigh, stored_RangeLow returns true, so the lower bound is always stored.
    /// </summary>
    public double RangeLow
    {
        get
        {
            return this.FMinimum;
        }
        set
        {
            this.SetRangeLow(value);
        }
    }
    public Boolean stored_RangeLow()
    {
        return true;
    }

    [DefaultValueAttribute((short)0)]
    [BrowsableAttribute(true)]
    public new Boolean ReadOnly
    {
        get
        {
            return base.ReadOnly;
        }
        set
        {
            base.ReadOnly = value;
        }
    }

    public new String Name
    {
        [return: TComponentName]
        get
        {
            return base.Name;
        }
        [param: In]
        [param: TComponentName]
        set
        {
            base.Name = value;
        }
    }
    public new Boolean stored_Name()
    {
        return base.stored_Name();
    }
    [BrowsableAttribute(true)]
    [DefaultValueAttribute((short)0)]
    public new Boolean ParentColor
    {
        get
        {
            return base.ParentColor;
        }
        set
        {
            base.ParentColor = value;
        }
    }

    [DefaultValueAttribute((short)(-1))]
    [BrowsableAttribute(true)]
    public new Boolean ParentFont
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
    public new Boolean ParentShowHint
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
    public new TPopupMenu PopupMenu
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

    [BrowsableAttribute(false)]
    public new Boolean ShowHint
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
    public new Boolean stored_ShowHint()
    {
        return base.stored_ShowHint();
    }

    [BrowsableAttribute(true)]
    [DefaultValueAttribute((short)(-1))]
    public new TTabOrder TabOrder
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

    [DefaultValueAttribute((short)(-1))]
    [BrowsableAttribute(true)]
    public new Boolean TabStop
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

    [VariantAttribute()]
    [BrowsableAttribute(true)]
    public new Object Tag
    {
        [return: VariantAttribute()]
        get
        {
            return base.Tag;
        }
        [param: VariantAttribute()]
        set
        {
            base.Tag = value;
        }
    }
    /// <summary>
    /// Writes through this property are validated by Change unless FInternalChg is set, and only
    /// SetEditText sets it.
    /// </summary>
    [BrowsableAttribute(true)]
    [TCaptionAttribute()]
    public new String Text
    {
        [return: TCaptionAttribute()]
        get
        {
            return base.Text;
        }
        [param: In]
        [param: TCaptionAttribute()]
        set
        {
            base.Text = value;
        }
    }
    [BrowsableAttribute(true)]
    public new int Top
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
    [BrowsableAttribute(false)]
    public new Boolean Visible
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
    public new Boolean stored_Visible()
    {
        return base.stored_Visible();
    }
    [BrowsableAttribute(true)]
    public new int Width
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
    /// Synchronized accessors lock on the instance; outside the designer, base.Change, and with it
    /// this handler, is reached only for text that Change accepts.
    /// </summary>
    public new TNotifyEvent OnChange
    {
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnChange;
        }
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        set
        {
            base.OnChange = value;
        }
    }

    public new TNotifyEvent OnClick
    {
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnClick;
        }
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        set
        {
            base.OnClick = value;
        }
    }
    /// <summary>
    /// Forwards the inherited storage check under the same instance lock as the event accessors.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public new Boolean stored_OnClick()
    {
        return base.stored_OnClick();
    }

    public new TNotifyEvent OnDblClick
    {
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnDblClick;
        }
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        set
        {
            base.OnDblClick = value;
        }
    }

    public new TNotifyEvent OnEnter
    {
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnEnter;
        }
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        set
        {
            base.OnEnter = value;
        }
    }

    public new TNotifyEvent OnExit
    {
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnExit;
        }
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        set
        {
            base.OnExit = value;
        }
    }

    /// <summary>
    /// Key handlers are forwarded to base unchanged; the text they let through is still checked by
    /// Change.
    /// </summary>
    public new TKeyEvent OnKeyDown
    {
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnKeyDown;
        }
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        set
        {
            base.OnKeyDown = value;
        }
    }

    public new TKeyPressEvent OnKeyPress
    {
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnKeyPress;
        }
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        set
        {
            base.OnKeyPress = value;
        }
    }

    public new TKeyEvent OnKeyUp
    {
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnKeyUp;
        }
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        set
        {
            base.OnKeyUp = value;
        }
    }

    public new TMouseEvent OnMouseDown
    {
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnMouseDown;
        }
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        set
        {
            base.OnMouseDown = value;
        }
    }

    public new TMouseMoveEvent OnMouseMove
    {
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnMouseMove;
        }
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        set
        {
            base.OnMouseMove = value;
        }
    }

    /// <summary>
    /// Like the other event properties, this one forwards to base under the instance lock.
    /// </summary>
    public new TMouseEvent OnMouseUp
    {
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        get
        {
            return base.OnMouseUp;
        }
        [MethodImplAttribute(MethodImplOptions.Synchronized)]
        set
        {
            base.OnMouseUp = value;
        }
    }
}

}
