/*
 * Only fields are declared here. The per-column arrays FColName, FColumnFormat and FColChecked sit
 * beside the counts FNrOfCols and FNrOfRows. Strings holds the cells. FOnBefSortExc is a
 * TBeforeSortExchgEvent, which lets a handler rewrite a sort key before it is compared.
 */
namespace NorsaRen
{
    using GalmeRix;
    using BelsaRel;

    /// <summary>The state of a report list's store: the table, the column settings, sorting and the event hooks.</summary>
    public partial class TRLData
    {
        internal int FNrOfCols;
        internal int FNrOfRows;
        internal TNameStrType[] FColName;
        internal TColFmtString[] FColumnFormat;
        internal bool[] FColChecked;
        internal TStringArray Strings;
        internal int FSortColumn;
        internal int FSortColumnSec;
        internal bool FSortOrder;
        internal bool FSortToggle;
        internal string FComment;
        internal string FDataID;
        internal string FCommonHeader;
        internal TBeforeSortExchgEvent FOnBefSortExc;
        internal TBeforeHTMLExportEvent FOnBefHTMLExport;
        internal TOnPercentDoneEvent FOnPercentDone;
        internal int FFeedbkNumCells;
        internal int FFeedbkStep;
        internal bool Disposed_;
    }
}
