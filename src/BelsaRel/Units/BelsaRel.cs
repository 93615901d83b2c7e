using EvraNixUnit = EvraNix.Units.EvraNix;
using SyriTiaUnit = SyriTia.Units.SyriTia;

namespace BelsaRel.Units
{
    /// <summary>The base unit of all parts.</summary>
    [Borland.Delphi.TUnitName("BelsaRel")]
    public sealed partial class BelsaRel
    {
        // The string helpers of this unit stand in EvraNix and SyriTia; these calls go there.
        public static string MultiChar(char cc, int RepCnt) => EvraNixUnit.MultiChar(cc, RepCnt);
        public static string BoolToStr(bool ABool, int Format) => EvraNixUnit.BoolToStr(ABool, Format);
        public static int NumberedPos(string SubStr, string MainStr, int StartIx, int Count, bool IgnoreCase) =>
            EvraNixUnit.NumberedPos(SubStr, MainStr, StartIx, Count, IgnoreCase);
        public static string StripLTBlanks(string Instring) => EvraNixUnit.StripLTBlanks(Instring);
        public static int StringIx(string InString, params string[] SArray) => EvraNixUnit.StringIx(InString, SArray);
        public static int ScanHex(string Instring, ref int Idx) => EvraNixUnit.ScanHex(Instring, ref Idx);
        public static string Hex(int innum, byte places) => SyriTiaUnit.Hex(innum, places);
        public static int ScanDecimal(string Instring, ref int Idx) => SyriTiaUnit.ScanDecimal(Instring, ref Idx);
        public static double ScanFPNum(string Instring, bool AllowExp, int DecPChar, ref int Idx) =>
            SyriTiaUnit.ScanFPNum(Instring, AllowExp, DecPChar, ref Idx);
        public static string ScanForXMLAttrib(string InString, string AttribName) =>
            GARLETOR_streams.Units.GARLETOR_streams.ScanForXMLAttrib(InString, AttribName);

        // Names written to and read from the XML files, indexed by the ordinal of their type.
        public static readonly string[] xmlAlignment = { "left", "right", "center" };
        public static readonly string[] xmlVerticalAlignment = { "top", "center", "bottom" };
        public static readonly string[] xmlTxtLblAttachMode = { "none", "horiz", "vert", "both" };
        public static readonly string[] xmlTxtLblMode = { "none", "simple", "frame", "topline", "3dbox" };
        public static readonly string[] xmlFontStyle = { "bold", "italic", "underline", "strikeout" };

        /// <summary>Counts the passes of long computations (a progress indicator).</summary>
        public static int ProcStat;
    }
}

namespace BelsaRel
{
    /// <summary>
    /// Raised for every exchange a sort makes. ExchgWhat: 0 vector elements, 1 columns, 2 rows;
    /// first..last is the range of the other dimension that was exchanged.
    /// </summary>
    public delegate void TSortExchgEvent(object Sender, byte ExchgWhat, int index1, int index2, int first, int last);

    /// <summary>Progress of a long operation, 0..100.</summary>
    public delegate void TOnPercentDoneEvent(object Sender, int PercentDone);

    /// <summary>Which edge of a text label's block sits at its position (the other spellings are the same values).</summary>
    public enum TVerticalAlignment : byte { vaTop, vaCenter, vaBottom, tvaTop = vaTop, tvaCentered = vaCenter, tvaBottom = vaBottom }

    /// <summary>How a text label is drawn: not at all, filled, framed, with a line on top, as a 3D box.</summary>
    public enum TTxtLblMode : byte
    {
        tlmNone, tlsimple, tlmFrame, tlmTopLine, tlm3DBox,
        lblOff = tlmNone, TLM_Disabled = tlmNone, txdOff = tlmNone,
        lblLabel = tlsimple, tlbFilled = tlsimple, TLM_Enabled = tlsimple, txdLabelInterior = tlsimple,
        lblFrame = tlmFrame, tlbFrame = tlmFrame, lblBlock = tlmTopLine, tlbTopLine = tlmTopLine, lbl3D = tlm3DBox, tlb3DBox = tlm3DBox
    }

    /// <summary>Which coordinates of a text label are data coordinates: none (absolute), x, y or both.</summary>
    public enum TTxtLblAttachMode : byte
    {
        tlamNone, tlamHoriz, tlamVert, tlamBoth,
        atmAbsolute = tlamNone, talAbsCoords = tlamNone, tlaNone = tlamNone, TLA_NoAttachment = tlamNone,
        atmXRelative = tlamHoriz, talHooked = tlamHoriz, tlaHoriz = tlamHoriz, talAnchoredToScale1 = tlamHoriz,
        atmYRelative = tlamVert, talVertHooked = tlamVert, tlaVert = tlamVert, talAnchoredExact = tlamVert,
        atmRelative = tlamBoth, talFullHooked = tlamBoth, tlaFull = tlamBoth, txdAttachBothAxesOfs = tlamBoth
    }

    /// <summary>The tags of a text label in an XML file; xmlUnknown is any other tag.</summary>
    public enum TxtLabelXMLTokens : byte
    {
        xmlPosXY, xmlCaption, xmlColors, xmlShadowofs, xmlLayer, xmlTransparent, xmlVisible, xmlAlign,
        xmlAttachMode, xmlFont, xmlStyle, xmlEndCustLbl, xmlUnknown
    }

    public static class TxtLabelConsts
    {
        /// <summary>The tag names, in the order of TxtLabelXMLTokens.</summary>
        public static readonly string[] xmlCLblTagIds =
        {
            "posxy", "caption", "colors", "shadowofs", "layer", "transparent", "visible", "alignment",
            "attachmode", "font", "style", "/custtextlbl", ""
        };
    }

    /// <summary>State of the label's tag reader; the reader keeps none.</summary>
    public struct CloseToolSpec { }

    /// <summary>Reports the progress of a long task: the step reached and the percentage done.</summary>
    public delegate void TFeedbackProc(object Sender, int Step, double PercentDone);
}
