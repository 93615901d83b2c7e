/*
 * Keeps a table of doubles in a QuameRa.TMatrix and, beside it, metadata for every row and column:
 * names, attribute bytes, one state byte per cell, and per column a scale type with 25 nominal ID
 * slots. All indexes are 1-based; the Get and Set accessors return 0 or empty values for indexes
 * outside the table and ignore writes there. Every resize path resizes the matrix first and then
 * rebuilds each metadata array, so those arrays always match FNrOfCols and FNrOfRows. Edits to
 * names, types, IDs and states fire OnChangeSetup through ChangedSetup, and value edits fire
 * OnChange through ChangedData or the matrix hook DataHasChanged. The statistics methods clamp
 * their cell ranges and read only cells whose two low state bits are clear, most of them only in
 * interval or ratio columns.
 */
namespace GalroLix
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using SysUtils = Borland.Vcl.Units.SysUtils;

    [TUnitName("GalroLix")]
    public partial class TDataTable : Component, IDisposable, IVclComponent, IVclPersistent
    {
        // fields
        private int FNrOfCols, FNrOfRows;
        /// <summary>
        /// One attribute byte per row and per column, stored 0-based for 1-based indexes. The table
        /// only copies, compares, sorts and checksums them and gives them no meaning of its own.
        /// </summary>
        private byte[] FRowAtt, FColAtt;
        /// <summary>
        /// Cell states stored column-first as FCState[col - 1][row - 1]. Value 2 marks an empty
        /// cell, and a cell counts as a number only when values 1 and 2 are both clear. Bits above
        /// those two act as marks for the MarkedCells methods, and UnmarkAllCells clears values 64
        /// and 128.
        /// </summary>
        private byte[][] FCState;
        /// <summary>
        /// One entry per column holding its scale type and 25 nominal ID strings. In ordinal and
        /// nominal columns, slot k is the label for stored value k.
        /// </summary>
        private TVTypeSpec[] FVType;
        /// <summary>
        /// Names are length-prefixed short strings in 51-byte buffers: byte 0 holds the length and
        /// at most 50 characters follow.
        /// </summary>
        private TDTNameStr[] FColName, FRowName;
        /// <summary>
        /// Values indexed [col, row] from 1. The table either owns this matrix or received it
        /// through AssignAnotherDataMatrix, which FExtMatAssigned records.
        /// </summary>
        public QuameRa.TMatrix NumericData;
        /// <summary>
        /// FExtMatAssigned stops Dispose and AssignAnotherDataMatrix from freeing a matrix that was
        /// passed in. FSortIncludeHd tells ExchangeDuringSort whether names, attributes and types
        /// move with the values.
        /// </summary>
        private bool FExtMatAssigned, FSortIncludeHd;
        /// <summary>
        /// Key row or column of the sort in progress, and 0 outside SortCols and SortRows.
        /// ExchangeDuringSort reads it to swap the key cells' states as well.
        /// </summary>
        private int FSortKeyIx;
        private string FComment;
        private TNotifyEvent FOnChange, FOnChangeSetup;
        private TDataTableResizeEvent FOnResize;
        private BelsaRel.TSortExchgEvent FOnSortExchange;
        /// <summary>
        /// Set at the end of Dispose so that a second call does nothing.
        /// </summary>
        private bool Disposed_;

        // Read-only wrapper methods
        internal byte GetRowAttrib(int RowNr)
        {
            // Row numbers outside the table read as attribute 0 instead of raising. InsertRow
            // relies on this when its shifting loop reads row ix - 1 = 0.
            return RowNr >= 1 && RowNr <= FNrOfRows ? FRowAtt[RowNr - 1] : (byte)0;
        }

        internal byte GetCellState(int ACol, int ARow)
        {
            // Both indexes are checked, and any cell outside the table reports state 0.
            // CountMarkedCellsInColumn and CountMarkedCellsInRow pass unchecked indexes and depend
            // on this.
            return ACol >= 1 && ACol <= FNrOfCols && ARow >= 1 && ARow <= FNrOfRows
                ? FCState[ACol - 1][ARow - 1]
                : (byte)0;
        }

        internal byte GetColAttrib(int ColNr)
        {
            // Column numbers outside the table read as attribute 0.
            return ColNr >= 1 && ColNr <= FNrOfCols ? FColAtt[ColNr - 1] : (byte)0;
        }

        internal TMScaleType GetMScaleType(int ColNr)
        {
            // Columns outside the table report stUnknown, so the interval/ratio and
            // ordinal/nominal tests in other methods fail for them.
            return ColNr >= 1 && ColNr <= FNrOfCols ? FVType[ColNr - 1].MScaleType : TMScaleType.stUnknown;
        }

        internal TDTNameStr GetColName(int ColNr)
        {
            // The result always has its own 51-byte buffer. Out of range, its length byte is set
            // to 0, which gives an empty name.
            var h = new TDTNameStr { Data = new byte[51] };
            if (ColNr >= 1 && ColNr <= FNrOfCols)
            {
                System.AssignShortString(ref h.Data, FColName[ColNr - 1].Data, 50);
            }
            else
            {
                h.Data[0] = 0;
            }
            return h;
        }

        internal double GetElem(int ACol, int ARow)
        {
            // Cells outside the table read as 0 and raise nothing.
            double value = 0;
            if (ACol >= 1 && ACol <= FNrOfCols && ARow >= 1 && ARow <= FNrOfRows)
            {
                // Ordinal and nominal cells hold category numbers, so the stored double is rounded
                // to a whole number first. Math.Round rounds halves to even, so 2.5 gives 2 and
                // 3.5 gives 4. The checked cast raises OverflowException for values outside the
                // long range.
                if (FVType[ACol - 1].MScaleType == TMScaleType.stOrdinal || 
                    FVType[ACol - 1].MScaleType == TMScaleType.stNominal)
                {
                    checked
                    {
                        value = (long)Math.Round(NumericData[ACol, ARow]);
                    }
                }
                else
                {
                    value = NumericData[ACol, ARow];
                }
            }
            return value;
        }

        internal TNominalIDStr GetElemNominal(int ACol, int ARow)
        {
            // Starts as an empty string; columns and cells outside the table, and interval or
            // ratio columns, return it unchanged.
            var h = new TNominalIDStr { Data = new byte[11] };
            h.Data[0] = 0;
            if (ACol >= 1 && ACol <= FNrOfCols && ARow >= 1 && ARow <= FNrOfRows)
            {
                if (FVType[ACol - 1].MScaleType == TMScaleType.stOrdinal || 
                    FVType[ACol - 1].MScaleType == TMScaleType.stNominal)
                {
                    // The stored value is rounded to a category number. Values 1 to 25 return the
                    // ID in that slot, which may itself be empty. Any other number, such as 0 or
                    // 30, comes back as its IntToStr text, cut to 10 characters.
                    int x1 = (int)checked((long)Math.Round(NumericData[ACol, ARow]));
                    if (x1 >= 1 && x1 <= 25)
                    {
                        System.AssignShortString(ref h.Data, FVType[ACol - 1].IDs[x1 - 1].Data, 10);
                    }
                    else
                    {
                        byte[] buf = new byte[256];
                        System.StringToShortString(ref buf, 255, SysUtils.IntToStr(x1));
                        System.AssignShortString(ref h.Data, buf, 10);
                    }
                }
            }
            return h;
        }

        internal bool GetIsNumber(int ACol, int ARow)
        {
            // A number cell has values 1 and 2 both clear. For example, state 4 or 64 is a number,
            // and states 1, 2 and 6 are not.
            return (GetCellState(ACol, ARow) & 3) == 0;
        }

        internal bool GetIsEmpty(int ACol, int ARow)
        {
            // Only value 2 is tested, so state 3 is empty and also not a number.
            return (GetCellState(ACol, ARow) & 2) == 2;
        }

        internal TDTNameStr GetRowName(int RowNr)
        {
            // Same rules as GetColName, for rows.
            var h = new TDTNameStr { Data = new byte[51] };
            if (RowNr >= 1 && RowNr <= FNrOfRows)
            {
                System.AssignShortString(ref h.Data, FRowName[RowNr - 1].Data, 50);
            }
            else
            {
                h.Data[0] = 0;
            }
            return h;
        }

        internal TNominalIDStr GetNominalID(int ColIx, int OrdVal)
        {
            var h = new TNominalIDStr { Data = new byte[11] };
            h.Data[0] = 0;
            // Only ordinal and nominal columns return a slot's text. An interval or ratio column
            // returns empty even when its slots still hold IDs written while it had another type.
            if (ColIx >= 1 && ColIx <= FNrOfCols && OrdVal >= 1 && OrdVal <= 25)
            {
                if (FVType[ColIx - 1].MScaleType == TMScaleType.stOrdinal || 
                    FVType[ColIx - 1].MScaleType == TMScaleType.stNominal)
                {
                    System.AssignShortString(ref h.Data, FVType[ColIx - 1].IDs[OrdVal - 1].Data, 10);
                }
            }
            return h;
        }

        // Event handlers
        internal void DataHasChanged(object Sender)
        {
            // NumericData calls this through its OnChange hook, so changes made on the matrix
            // itself also reach this table's OnChange handler.
            ChangedData();
        }

        // Setters
        internal void SetRowAttrib(int RowNr, byte Attrib)
        {
            // Unlike SetCellState, fires ChangedSetup on every call inside the table, even when
            // the attribute does not change.
            if (RowNr >= 1 && RowNr <= FNrOfRows)
            {
                FRowAtt[RowNr - 1] = Attrib;
                ChangedSetup();
            }
        }

        internal void SetCellState(int ACol, int ARow, [In] byte Value)
        {
            if (ACol >= 1 && ACol <= FNrOfCols && ARow >= 1 && ARow <= FNrOfRows)
            {
                // Writes and notifies only on a real change, so setting the same state again fires
                // no OnChangeSetup.
                if (FCState[ACol - 1][ARow - 1] != Value)
                {
                    FCState[ACol - 1][ARow - 1] = Value;
                    ChangedSetup();
                }
            }
        }

        internal void SetColAttrib(int ColNr, byte Attrib)
        {
            if (ColNr >= 1 && ColNr <= FNrOfCols)
            {
                // Fires ChangedSetup on every call inside the table, like SetRowAttrib.
                FColAtt[ColNr - 1] = Attrib;
                ChangedSetup();
            }
        }

        internal void SetMScaleType(int ColNr, TMScaleType MScaleType)
        {
            if (ColNr >= 1 && ColNr <= FNrOfCols)
            {
                // Only the type changes. The nominal ID slots keep their text, so a column
                // switched back to nominal or ordinal returns the same labels again.
                FVType[ColNr - 1].MScaleType = MScaleType;
                ChangedSetup();
            }
        }

        internal void SetColName(int ColNr, TDTNameStr HLine)
        {
            if (ColNr >= 1 && ColNr <= FNrOfCols)
            {
                // The name is written with a limit of 50 characters, the capacity of the 51-byte
                // buffer.
                System.AssignShortString(ref FColName[ColNr - 1].Data, HLine.Data, 50);
                ChangedSetup();
            }
        }

        internal void SetElem(int ACol, int ARow, [In] double Value)
        {
            if (ACol >= 1 && ACol <= FNrOfCols && ARow >= 1 && ARow <= FNrOfRows)
            {
                // Writes straight into the matrix and leaves the cell state alone, so empty or
                // mark bits must be set separately. No ChangedData call is made here.
                NumericData[ACol, ARow] = Value;
            }
        }

        internal void SetElemNominal(int ACol, int ARow, [In] TNominalIDStr Value)
        {
            if (ACol >= 1 && ACol <= FNrOfCols && ARow >= 1 && ARow <= FNrOfRows)
            {
                // Matching ignores case, so a stored "low" is found for "LOW". An existing slot's
                // number is stored as the cell value, and otherwise the first empty slot takes the
                // new ID.
                int h = OrdinalOfNominalID(ACol, Value, true);
                // An empty ID takes no slot; the cell gets 0, so a later new ID cannot become its
                // value.
                if (h > 0 || System.CompareStr(System.ShortStringToString(Value.Data), "") == 0)
                {
                    NumericData[ACol, ARow] = h;
                }
                else
                {
                    // Find first empty slot
                    bool found = false;
                    // Scans slots 1 to 25 and stops at the first empty one. If every slot is used,
                    // the loop ends with found false.
                    int j = 0;
                    while (j < 25 && !found)
                    {
                        j++;
                        if (System.CompareStr(
                            System.ShortStringToString(FVType[ACol - 1].IDs[j - 1].Data), "") == 0)
                        {
                            found = true;
                        }
                    }
                    if (found)
                    {
                        System.AssignShortString(ref FVType[ACol - 1].IDs[j - 1].Data, Value.Data, 10);
                        // The new ID takes slot j and the cell stores j. Unlike AddNominalID, the
                        // scale type is not switched to nominal here.
                        NumericData[ACol, ARow] = j;
                    }
                    else
                    {
                        // All 25 slots hold other IDs. Nothing is written and EGalroLixError is
                        // raised with the component name.
                        throw new EGalroLixError(
                            "Component \"" + Name + "\": number of available nominal values exceeded");
                    }
                }
            }
        }

        internal void SetFComment(string cmt)
        {
            // The stored comment never contains what RemoveControlChars strips. Setting the same
            // text again still fires ChangedSetup.
            FComment = EvraNix.Units.EvraNix.RemoveControlChars(cmt);
            ChangedSetup();
        }

        internal void SetIsEmpty(int ACol, int ARow, [In] bool Value)
        {
            // Sets or clears only value 2 and keeps every other bit, so state 4 becomes 6 and back
            // again. Because this goes through SetCellState, a notice fires only when the state
            // really changes.
            if (Value)
            {
                checked
                {
                    SetCellState(ACol, ARow, (byte)(GetCellState(ACol, ARow) | 2));
                }
            }
            else
            {
                checked
                {
                    SetCellState(ACol, ARow, (byte)(GetCellState(ACol, ARow) & ~2));
                }
            }
        }

        internal void SetNrCols(int NrCols)
        {
            if (NrCols != FNrOfCols)
            {
                // The matrix change hook is removed while the arrays are rebuilt and attached
                // again after the last one.
                NumericData.set_OnChange(null);
                // h and n keep the old size for the OnResize report. t ends as the smaller of the
                // old and new column counts, which is the number of columns that survive, so only
                // columns after t get default names and types.
                int h = FNrOfCols;
                int n = FNrOfRows;
                FNrOfCols = NrCols;
                int t = FNrOfCols;
                if (h < t)
                {
                    t = h;
                }
                try
                {
                    // The matrix is resized before any metadata. If that fails, the old column
                    // count is put back and ESDLError is raised with the message GetLightEdMsg
                    // gives for "TDataTable.NrOfColumns".
                    NumericData.Resize(FNrOfCols, FNrOfRows);
                }
                catch
                {
                    FNrOfCols = h;
                    throw new BelsaRel.ESDLError(
                        GalroLix.Units.GalroLix.GetLightEdMsg("TDataTable.NrOfColumns"));
                }
                try
                {
                    // New cells get state 0 from the zero-filled arrays, so they count as numbers
                    // and not as empty cells.
                    FCState = ResizeStates(FCState, FNrOfCols, FNrOfRows);
                }
                catch
                {
                    throw new EGalroLixError(
                        "Component \"" + Name + "\": not enough memory on heap");
                }
                try
                {
                    FColName = ResizeNames(FColName, FNrOfCols);
                    // Only the added columns get a default name, "C-" followed by the column
                    // number from FormatFloatField. Growing from 3 to 5 columns names columns 4
                    // and 5, and columns 1 to 3 keep their names.
                    for (int u = t + 1; u <= FNrOfCols; u++)
                    {
                        byte[] buf = new byte[256];
                        System.StringToShortString(ref buf, 255,
                            "C-" + GalroLix.Units.GalroLix.FormatFloatField(u, 1, 0));
                        System.AssignShortString(ref FColName[u - 1].Data, buf, 50);
                    }
                }
                catch
                {
                    throw new EGalroLixError(
                        "Component \"" + Name + "\": not enough memory on heap");
                }
                try
                {
                    // ResizeBytes leaves added entries at 0, so new columns get attribute 0
                    // without a separate loop.
                    FColAtt = ResizeBytes(FColAtt, FNrOfCols);
                }
                catch
                {
                    throw new EGalroLixError(
                        "Component \"" + Name + "\": not enough memory on heap");
                }
                try
                {
                    FVType = ResizeTypes(FVType, FNrOfCols);
                    for (int u = t + 1; u <= FNrOfCols; u++)
                    {
                        // Added columns start as interval, and all 25 of their ID slots are
                        // emptied by setting each length byte to 0.
                        FVType[u - 1].MScaleType = TMScaleType.stInterval;
                        for (int v = 1; v <= 25; v++)
                        {
                            FVType[u - 1].IDs[v - 1].Data[0] = 0;
                        }
                    }
                }
                catch
                {
                    throw new EGalroLixError(
                        "Component \"" + Name + "\": not enough memory on heap");
                }
                // The hook is attached again only after every array has been rebuilt to the new
                // shape.
                NumericData.set_OnChange(new TNotifyEvent(DataHasChanged));
                // The handler receives old columns, old rows, new columns and new rows, and is
                // called only when one is set.
                if (FOnResize != null)
                {
                    FOnResize(this, h, n, FNrOfCols, FNrOfRows);
                }
            }
        }

        internal void SetNrRows(int NrRows)
        {
            if (NrRows != FNrOfRows)
            {
                // Works like SetNrCols, for rows. The matrix hook stays detached until all row
                // arrays have been rebuilt.
                NumericData.set_OnChange(null);
                int h = FNrOfCols;
                int n = FNrOfRows;
                FNrOfRows = NrRows;
                // v ends as the smaller of the old and new row counts, which is the number of rows
                // that survive. Only rows after v get default "R-" names.
                int v = FNrOfRows;
                if (n < v)
                {
                    v = n;
                }
                try
                {
                    // A failed matrix resize restores the old row count before ESDLError is
                    // raised, so the metadata arrays keep their old length.
                    NumericData.Resize(FNrOfCols, FNrOfRows);
                }
                catch
                {
                    FNrOfRows = n;
                    throw new BelsaRel.ESDLError(
                        GalroLix.Units.GalroLix.GetLightEdMsg("TDataTable.NrOfRows"));
                }
                try
                {
                    // Every column's state array is cut or extended to the new row count. Added
                    // cells get state 0.
                    FCState = ResizeStates(FCState, FNrOfCols, FNrOfRows);
                }
                catch
                {
                    throw new EGalroLixError(
                        "Component \"" + Name + "\": not enough memory on heap");
                }
                try
                {
                    FRowName = ResizeNames(FRowName, FNrOfRows);
                    // Growing from 2 to 4 rows names rows 3 and 4, and rows 1 and 2 keep their
                    // names.
                    for (int u = v + 1; u <= FNrOfRows; u++)
                    {
                        byte[] buf = new byte[256];
                        System.StringToShortString(ref buf, 255,
                            "R-" + GalroLix.Units.GalroLix.FormatFloatField(u, 1, 0));
                        System.AssignShortString(ref FRowName[u - 1].Data, buf, 50);
                    }
                }
                catch
                {
                    throw new EGalroLixError(
                        "Component \"" + Name + "\": not enough memory on heap");
                }
                try
                {
                    // Added rows get attribute 0 from the zero-filled array.
                    FRowAtt = ResizeBytes(FRowAtt, FNrOfRows);
                }
                catch
                {
                    throw new EGalroLixError(
                        "Component \"" + Name + "\": not enough memory on heap");
                }
                NumericData.set_OnChange(new TNotifyEvent(DataHasChanged));
                if (FOnResize != null)
                {
                    FOnResize(this, h, n, FNrOfCols, FNrOfRows);
                }
            }
        }

        internal void SetRowName(int RowNr, TDTNameStr HLine)
        {
            if (RowNr >= 1 && RowNr <= FNrOfRows)
            {
                // Written with the 50-character limit. Fires ChangedSetup on every call inside the
                // table.
                System.AssignShortString(ref FRowName[RowNr - 1].Data, HLine.Data, 50);
                ChangedSetup();
            }
        }

        internal void SetNominalID(int ColIx, int OrdVal, TNominalIDStr MScaleID)
        {
            if (ColIx >= 1 && ColIx <= FNrOfCols && OrdVal >= 1 && OrdVal <= 25)
            {
                // An empty ID can be written into any column, so a slot can be cleared whatever
                // the scale type. A non-empty ID is stored only in ordinal or nominal columns.
                // ChangedSetup fires in every case inside the range, even when nothing was stored.
                if (System.CompareStr(
                    System.ShortStringToString(MScaleID.Data), "") == 0)
                {
                    System.AssignShortString(
                        ref FVType[ColIx - 1].IDs[OrdVal - 1].Data, MScaleID.Data, 10);
                }
                else if (FVType[ColIx - 1].MScaleType == TMScaleType.stOrdinal || 
                         FVType[ColIx - 1].MScaleType == TMScaleType.stNominal)
                {
                    System.AssignShortString(
                        ref FVType[ColIx - 1].IDs[OrdVal - 1].Data, MScaleID.Data, 10);
                }
                ChangedSetup();
            }
        }

        // Array length adjustment keeping existing contents
        private static byte[] ResizeBytes(byte[] old, int len)
        {
            // Negative lengths give an empty array. The shared prefix is copied and any new tail
            // stays 0: old {5,6,7} at length 5 gives {5,6,7,0,0}, and at length 2 gives {5,6}.
            byte[] result = new byte[len < 0 ? 0 : len];
            if (old != null)
            {
                Array.Copy(old, result, Math.Min(old.Length, result.Length));
            }
            return result;
        }

        private static double[] ResizeDoubles(double[] old, int len)
        {
            // Same rule as ResizeBytes, for doubles. The percentile and quartile methods use it to
            // allocate their scratch buffer and then cut it to the number of values found.
            double[] result = new double[len < 0 ? 0 : len];
            if (old != null)
            {
                Array.Copy(old, result, Math.Min(old.Length, result.Length));
            }
            return result;
        }

        private static byte[][] ResizeStates(byte[][] old, int cols, int rows)
        {
            // The surviving column arrays are carried over as references, then each column array,
            // old or new, is resized to rows bytes. Every column therefore ends with exactly rows
            // states, and added cells are 0.
            byte[][] result = new byte[cols < 0 ? 0 : cols][];
            if (old != null)
            {
                Array.Copy(old, result, Math.Min(old.Length, result.Length));
            }
            for (int u = 0; u < result.Length; u++)
            {
                result[u] = ResizeBytes(result[u], rows);
            }
            return result;
        }

        private static TDTNameStr[] ResizeNames(TDTNameStr[] old, int len)
        {
            TDTNameStr[] result = new TDTNameStr[len < 0 ? 0 : len];
            int kept = 0;
            if (old != null)
            {
                kept = Math.Min(old.Length, result.Length);
                Array.Copy(old, result, kept);
            }
            // Entries carried over keep their buffers. Each added entry gets an empty 51-byte
            // buffer, so later AssignShortString calls have room for a name.
            for (int u = kept; u < result.Length; u++)
            {
                result[u].Data = new byte[51];
            }
            return result;
        }

        private static TVTypeSpec[] ResizeTypes(TVTypeSpec[] old, int len)
        {
            TVTypeSpec[] result = new TVTypeSpec[len < 0 ? 0 : len];
            int kept = 0;
            if (old != null)
            {
                kept = Math.Min(old.Length, result.Length);
                Array.Copy(old, result, kept);
            }
            for (int u = kept; u < result.Length; u++)
            {
                // Added entries are set up by __Initialize__. The resize paths then set the scale
                // type and empty the 25 ID slots themselves.
                result[u].__Initialize__();
            }
            return result;
        }

        public TDataTable(Component AOwner)
        {
            // The component is registered with its owner through TComponentHelper before any table
            // state is built.
            TComponentHelper.Create(this, AOwner);
            // A new table is 1 column by 1 row.
            FNrOfCols = 1;
            FNrOfRows = 1;
            FOnChange = null;
            FOnChangeSetup = null;
            FOnResize = null;
            FOnSortExchange = null;
            bool memorysuccess = false;
            // The matrix is created and sized outside the try blocks, so a failure there
            // propagates as it is and not as the out-of-memory error raised below.
            NumericData = new QuameRa.TMatrix(null);
            NumericData.Resize(FNrOfCols, FNrOfRows);
            FExtMatAssigned = false;
            if (NumericData != null)
            {
                memorysuccess = true;
                NumericData.Fill(0);
                // Each metadata array is built in its own nested try. An exception at any step is
                // caught and clears memorysuccess, and the steps nested inside that block are
                // skipped.
                try
                {
                    FCState = ResizeStates(FCState, FNrOfCols, FNrOfRows);
                    for (int u = 1; u <= FNrOfCols; u++)
                    {
                        for (int v = 1; v <= FNrOfRows; v++)
                        {
                            FCState[u - 1][v - 1] = 0;
                        }
                    }
                    try
                    {
                        // Every column gets its default "C-" name, and the same is done for rows
                        // with "R-" below.
                        FColName = ResizeNames(FColName, FNrOfCols);
                        for (int u = 1; u <= FNrOfCols; u++)
                        {
                            byte[] buf = new byte[256];
                            System.StringToShortString(ref buf, 255,
                                "C-" + GalroLix.Units.GalroLix.FormatFloatField(u, 1, 0));
                            System.AssignShortString(ref FColName[u - 1].Data, buf, 50);
                        }
                        try
                        {
                            FRowName = ResizeNames(FRowName, FNrOfRows);
                            for (int u = 1; u <= FNrOfRows; u++)
                            {
                                byte[] buf = new byte[256];
                                System.StringToShortString(ref buf, 255,
                                    "R-" + GalroLix.Units.GalroLix.FormatFloatField(u, 1, 0));
                                System.AssignShortString(ref FRowName[u - 1].Data, buf, 50);
                            }
                            try
                            {
                                FRowAtt = ResizeBytes(FRowAtt, FNrOfRows);
                                for (int u = 1; u <= FNrOfRows; u++)
                                {
                                    FRowAtt[u - 1] = 0;
                                }
                                try
                                {
                                    FColAtt = ResizeBytes(FColAtt, FNrOfCols);
                                    for (int u = 1; u <= FNrOfCols; u++)
                                    {
                                        FColAtt[u - 1] = 0;
                                    }
                                    try
                                    {
                                        FVType = ResizeTypes(FVType, FNrOfCols);
                                        for (int u = 1; u <= FNrOfCols; u++)
                                        {
                                            // Every column starts as interval with all 25 ID slots
                                            // empty.
                                            FVType[u - 1].MScaleType = TMScaleType.stInterval;
                                            for (int v = 1; v <= 25; v++)
                                            {
                                                FVType[u - 1].IDs[v - 1].Data[0] = 0;
                                            }
                                        }
                                    }
                                    catch (Exception E7)
                                    {
                                        System.ExceptObject = E7;
                                        memorysuccess = false;
                                        System.ExceptObject = null;
                                    }
                                }
                                catch (Exception E8)
                                {
                                    System.ExceptObject = E8;
                                    memorysuccess = false;
                                    System.ExceptObject = null;
                                }
                            }
                            catch (Exception E9)
                            {
                                System.ExceptObject = E9;
                                memorysuccess = false;
                                System.ExceptObject = null;
                            }
                        }
                        catch (Exception E10)
                        {
                            System.ExceptObject = E10;
                            memorysuccess = false;
                            System.ExceptObject = null;
                        }
                    }
                    catch (Exception E11)
                    {
                        System.ExceptObject = E11;
                        memorysuccess = false;
                        System.ExceptObject = null;
                    }
                }
                catch (Exception E12)
                {
                    System.ExceptObject = E12;
                    memorysuccess = false;
                    System.ExceptObject = null;
                }
            }
            // Any failed step frees the matrix and raises EGalroLixError, so the constructor never
            // returns a table whose arrays do not match its size. FExtMatAssigned is still false
            // at this point.
            if (!memorysuccess)
            {
                if (!FExtMatAssigned)
                {
                    NumericData.Free();
                }
                throw new EGalroLixError(
                    "Component \"" + Name + "\": failed to initialize (out of memory)");
            }
            // The change and sort hooks are attached last, once all arrays match the matrix. From
            // then on, DataHasChanged and ExchangeDuringSort receive the matrix's events.
            NumericData.set_OnChange(new TNotifyEvent(DataHasChanged));
            NumericData.set_OnSortExchange(new BelsaRel.TSortExchgEvent(ExchangeDuringSort));
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // A matrix this table created is freed and the reference cleared. A matrix
                // received through AssignAnotherDataMatrix is not freed, and only this table's two
                // handlers are removed from it.
                if (!FExtMatAssigned && NumericData != null)
                {
                    NumericData.Free();
                    NumericData = null;
                }
                else
                {
                    NumericData.set_OnChange(null);
                    NumericData.set_OnSortExchange(null);
                }
                // Disposed_ is set only after base.Dispose returns.
                base.Dispose();
                Disposed_ = true;
            }
        }

        public int AddNominalID(int Col, TNominalIDStr MScaleID)
        {
            int h = 0;
            if (Col >= 1 && Col <= FNrOfCols)
            {
                // Looks up the ID ignoring case, and a found slot is returned as it is.
                // OrdinalOfNominalID finds nothing in interval or ratio columns, so there a
                // non-empty ID always goes to a new slot.
                int n = OrdinalOfNominalID(Col, MScaleID, true);
                if (n > 0)
                {
                    h = n;
                }
                else
                {
                    // Find first empty slot
                    bool found = false;
                    // x stops at the first empty slot. If all 25 are used, the check below raises
                    // before anything is written.
                    int x = 0;
                    while (x < 25 && !found)
                    {
                        x++;
                        if (System.CompareStr(
                            System.ShortStringToString(FVType[Col - 1].IDs[x - 1].Data), "") == 0)
                        {
                            found = true;
                        }
                    }
                    if (!found)
                        throw new EGalroLixError(
                            "Component \"" + Name + "\": number of available nominal values exceeded");
                    // Adding a new ID makes the column nominal, even if it was ordinal before.
                    FVType[Col - 1].MScaleType = TMScaleType.stNominal;
                    // If all 25 slots are taken it throws above, as SetElemNominal does.
                    System.AssignShortString(ref FVType[Col - 1].IDs[x - 1].Data, MScaleID.Data, 10);
                    h = x;
                    ChangedSetup();
                }
            }
            // Returns 0 for a column outside the table, and otherwise a slot from 1 to 25. With
            // slots "a", "", "b", adding "c" fills slot 2 and returns 2.
            return h;
        }

        public void AssignAnotherDataMatrix(QuameRa.TMatrix NewDMat)
        {
            int oldCols = FNrOfCols;
            int oldRows = FNrOfRows;
            // The metadata is resized to the new matrix's shape first. This also resizes the
            // current matrix and, if the shape changes, fires OnResize once before the matrix is
            // replaced.
            Resize(NewDMat.NrOfColumns, NewDMat.NrOfRows);
            // Only a matrix this table owns is freed. One that was passed in earlier is left
            // alone.
            if (!FExtMatAssigned)
            {
                NumericData.Free();
            }
            NumericData = NewDMat;
            // The hooks move to the new matrix, so its changes and sort swaps now reach this
            // table.
            NumericData.set_OnChange(new TNotifyEvent(DataHasChanged));
            NumericData.set_OnSortExchange(new BelsaRel.TSortExchgEvent(ExchangeDuringSort));
            // Every column is reset to interval, and each call fires ChangedSetup, once per
            // column. Names, attributes and states keep what Resize left them.
            for (int h = 1; h <= NewDMat.NrOfColumns; h++)
            {
                set_MScaleType(h, TMScaleType.stInterval);
            }
            // From now on, Dispose and later reassignments leave this matrix alive.
            FExtMatAssigned = true;
            // This second report gives the size before the call and the new matrix's size.
            if (FOnResize != null)
            {
                FOnResize(this, oldCols, oldRows, NewDMat.NrOfColumns, NewDMat.NrOfRows);
            }
        }

        public void ChangedData()
        {
            // Calls the one OnChange handler with this table as sender, and does nothing if no
            // handler is set.
            if (FOnChange != null)
            {
                FOnChange(this);
            }
        }

        public void ChangedSetup()
        {
            // Fires OnChangeSetup, the notice the setters use for names, attributes, states,
            // types, IDs and the comment, as opposed to values.
            if (FOnChangeSetup != null)
            {
                FOnChangeSetup(this);
            }
        }

        public void Clear()
        {
            // Keeps the current size and resets all content to what a new table holds: default
            // names, zero states and attributes, interval types with empty IDs, an empty comment
            // and values of 0.
            for (int h = 1; h <= FNrOfCols; h++)
            {
                byte[] buf = new byte[256];
                System.StringToShortString(ref buf, 255,
                    "C-" + GalroLix.Units.GalroLix.FormatFloatField(h, 1, 0));
                System.AssignShortString(ref FColName[h - 1].Data, buf, 50);
            }
            for (int h = 1; h <= FNrOfRows; h++)
            {
                byte[] buf = new byte[256];
                System.StringToShortString(ref buf, 255,
                    "R-" + GalroLix.Units.GalroLix.FormatFloatField(h, 1, 0));
                System.AssignShortString(ref FRowName[h - 1].Data, buf, 50);
            }
            for (int h = 1; h <= FNrOfCols; h++)
            {
                for (int n = 1; n <= FNrOfRows; n++)
                {
                    FCState[h - 1][n - 1] = 0;
                }
            }
            for (int h = 1; h <= FNrOfRows; h++)
            {
                FRowAtt[h - 1] = 0;
            }
            for (int h = 1; h <= FNrOfCols; h++)
            {
                FColAtt[h - 1] = 0;
            }
            for (int h = 1; h <= FNrOfCols; h++)
            {
                FVType[h - 1].MScaleType = TMScaleType.stInterval;
                for (int n = 1; n <= 25; n++)
                {
                    FVType[h - 1].IDs[n - 1].Data[0] = 0;
                }
            }
            // FComment is set directly and not through SetFComment.
            FComment = "";
            // Clear makes no ChangedData or ChangedSetup call of its own.
            NumericData.Fill(0);
        }

        public void ClearNominalIDs(int Col)
        {
            if (Col >= 1 && Col <= FNrOfCols)
            {
                // Empties all 25 slots by zeroing their length bytes. Cell values that pointed at
                // them stay as they are and now read back as empty labels through ElemNominal.
                for (int h = 1; h <= 25; h++)
                {
                    FVType[Col - 1].IDs[h - 1].Data[0] = 0;
                }
                ChangedSetup();
            }
        }

        public string CRCofNamesAndAttributes()
        {
            // Eight CRC lanes share the input. Each byte goes to the lane given by its position
            // mod 8, and every lane starts at -1, with all bits set, and is inverted at the end.
            int[] p = new int[8];
            for (int h = 0; h < 8; h++)
            {
                p[h] = -1;
            }
            int j;
            for (int h = 1; h <= (FComment != null ? FComment.Length : 0); h++)
            {
                // Each comment character is cut to its low 8 bits before it is fed to
                // CalcNextCRC32.
                int n = unchecked((sbyte)FComment[h - 1]);
                int x1 = h % 8;
                p[x1] = GalmeRix.Units.GalmeRix.CalcNextCRC32((byte)n, p[x1]);
            }
            for (int h = 1; h <= FNrOfCols; h++)
            {
                // Name bytes are read up to the length in Data[0]. Lane numbering restarts for
                // each name, so character n of every name goes to lane n mod 8.
                for (int n = 1; n <= (sbyte)FColName[h - 1].Data[0]; n++)
                {
                    int x1 = n % 8;
                    p[x1] = GalmeRix.Units.GalmeRix.CalcNextCRC32(FColName[h - 1].Data[n], p[x1]);
                }
            }
            for (int h = 1; h <= FNrOfCols; h++)
            {
                int x1 = h % 8;
                // Attribute bytes use the column number mod 8 as their lane, and the row loop
                // below uses the row number.
                p[x1] = GalmeRix.Units.GalmeRix.CalcNextCRC32(FColAtt[h - 1], p[x1]);
            }
            for (int h = 1; h <= FNrOfRows; h++)
            {
                for (int n = 1; n <= (sbyte)FRowName[h - 1].Data[0]; n++)
                {
                    int x1 = n % 8;
                    p[x1] = GalmeRix.Units.GalmeRix.CalcNextCRC32(FRowName[h - 1].Data[n], p[x1]);
                }
            }
            for (int h = 1; h <= NrOfRows; h++)
            {
                int x1 = h % 8;
                p[x1] = GalmeRix.Units.GalmeRix.CalcNextCRC32(FRowAtt[h - 1], p[x1]);
            }
            for (int h = 1; h <= NrOfColumns; h++)
            {
                int x1 = h % 8;
                checked
                {
                    // Scale types are hashed as the byte value of their enum.
                    p[x1] = GalmeRix.Units.GalmeRix.CalcNextCRC32((byte)(int)FVType[h - 1].MScaleType, p[x1]);
                }
            }
            for (int h = 1; h <= NrOfColumns; h++)
            {
                for (int n = 1; n <= 25; n++)
                {
                    // All 25 slots of every column are hashed, including any text left in the
                    // slots of interval or ratio columns.
                    for (j = 1; j <= (sbyte)FVType[h - 1].IDs[n - 1].Data[0]; j++)
                    {
                        int x1 = j % 8;
                        p[x1] = GalmeRix.Units.GalmeRix.CalcNextCRC32(FVType[h - 1].IDs[n - 1].Data[j], p[x1]);
                    }
                }
            }
            for (int h = 0; h < 8; h++)
            {
                p[h] ^= -1;
            }
            string f = "";
            for (j = 0; j < 8; j++)
            {
                // The result joins the eight lane values in lane order, each passed through Hex
                // with width 8.
                f = f + GarveVan.Units.GarveVan.Hex(p[j], 8);
            }
            return f;
        }

        public string CRCofCellStates()
        {
            int[] p = new int[8];
            for (int j = 0; j < 8; j++)
            {
                p[j] = -1;
            }
            // Hashes only the state bytes, column by column, with the row number mod 8 as the
            // lane. Values, names and types do not enter this checksum.
            for (int h = 1; h <= FNrOfCols; h++)
            {
                for (int n = 1; n <= FNrOfRows; n++)
                {
                    int x1 = n % 8;
                    p[x1] = GalmeRix.Units.GalmeRix.CalcNextCRC32(FCState[h - 1][n - 1], p[x1]);
                }
            }
            for (int j = 0; j < 8; j++)
            {
                p[j] ^= -1;
            }
            string f = "";
            for (int j = 0; j < 8; j++)
            {
                f = f + GarveVan.Units.GarveVan.Hex(p[j], 8);
            }
            return f;
        }

        public string ExportAsASC(string FName, int Precision)
        {
            // Raises ESDLError with the message GetLightEdMsg gives for this key. No file is
            // written.
            throw new BelsaRel.ESDLError(
                GalroLix.Units.GalroLix.GetLightEdMsg("TDataTable.ExportAsASC"));
        }

        public string ExportAsASC(TStream OutStream, int Precision)
        {
            // Same as the file overload: raises ESDLError and writes nothing to OutStream.
            throw new BelsaRel.ESDLError(
                GalroLix.Units.GalroLix.GetLightEdMsg("TDataTable.ExportAsASC"));
        }

        public int ImportASC(string FName)
        {
            // Every ImportASC overload only raises ESDLError with its message from GetLightEdMsg,
            // and no data is read.
            throw new BelsaRel.ESDLError(
                GalroLix.Units.GalroLix.GetLightEdMsg("TDataTable.ImportASC"));
        }

        public int ImportASC(TStream InStream)
        {
            throw new BelsaRel.ESDLError(
                GalroLix.Units.GalroLix.GetLightEdMsg("TDataTable.ImportASC"));
        }

        public int ImportASC(TClipboard ClipBd)
        {
            throw new BelsaRel.ESDLError(
                GalroLix.Units.GalroLix.GetLightEdMsg("TDataTable.ImportASC"));
        }

        /// <summary>
        /// The indexer is named Elem for other CLR languages. Reads go through GetElem and writes
        /// through SetElem, so ordinal and nominal values come back rounded, and cells outside the
        /// table read 0 and ignore writes.
        /// </summary>
        [IndexerName("Elem")]
        [Browsable(false)]
        public double this[int ACol, int ARow]
        {
            get
            {
                return GetElem(ACol, ARow);
            }
            [param: In]
            set
            {
                SetElem(ACol, ARow, value);
            }
        }

        public TNominalIDStr get_ElemNominal(int ACol, int ARow)
        {
            // Returns the label in its own 11-byte buffer: the length byte plus up to 10
            // characters.
            var result = new TNominalIDStr { Data = new byte[11] };
            System.AssignShortString(ref result.Data, GetElemNominal(ACol, ARow).Data, 10);
            return result;
        }

        public void set_ElemNominal(int ACol, int ARow, [In] TNominalIDStr Value)
        {
            // Stores the slot number for Value and adds Value to the first free slot if the column
            // does not hold it yet.
            SetElemNominal(ACol, ARow, Value);
        }

        public byte get_CellState(int ACol, int ARow)
        {
            // Public accessors like this one go through the range-checked internal methods.
            return GetCellState(ACol, ARow);
        }

        public void set_CellState(int ACol, int ARow, [In] byte Value)
        {
            SetCellState(ACol, ARow, Value);
        }

        public void Resize(int NrCols, int NrRows)
        {
            // Changes both dimensions in one pass, with a single OnResize report at the end.
            if (NrCols != FNrOfCols || NrRows != FNrOfRows)
            {
                NumericData.set_OnChange(null);
                int h = FNrOfCols;
                int n = FNrOfRows;
                FNrOfCols = NrCols;
                FNrOfRows = NrRows;
                // j ends as the number of surviving columns and oldRows as the number of surviving
                // rows, each the smaller of the old and new counts.
                int j = FNrOfCols;
                if (h < j)
                {
                    j = h;
                }
                int oldRows = FNrOfRows;
                if (n < oldRows)
                {
                    oldRows = n;
                }
                try
                {
                    // If the matrix cannot take the new shape, both counts are put back and
                    // ESDLError is raised before any metadata changes.
                    NumericData.Resize(FNrOfCols, FNrOfRows);
                }
                catch
                {
                    FNrOfRows = n;
                    FNrOfCols = h;
                    throw new BelsaRel.ESDLError(
                        GalroLix.Units.GalroLix.GetLightEdMsg("TDataTable.Resize"));
                }
                try
                {
                    FCState = ResizeStates(FCState, FNrOfCols, FNrOfRows);
                }
                catch
                {
                    throw new EGalroLixError(
                        "Component \"" + Name + "\": not enough memory on heap");
                }
                try
                {
                    FColName = ResizeNames(FColName, FNrOfCols);
                    // From 2 by 2 to 4 by 3: j = 2 and oldRows = 2, so columns 3 and 4 get default
                    // names and become interval with empty IDs, and row 3 gets a default name. New
                    // cells get state 0 and attribute 0.
                    for (int a = j + 1; a <= FNrOfCols; a++)
                    {
                        byte[] buf = new byte[256];
                        System.StringToShortString(ref buf, 255,
                            "C-" + GalroLix.Units.GalroLix.FormatFloatField(a, 1, 0));
                        System.AssignShortString(ref FColName[a - 1].Data, buf, 50);
                    }
                }
                catch
                {
                    throw new EGalroLixError(
                        "Component \"" + Name + "\": not enough memory on heap");
                }
                try
                {
                    FRowName = ResizeNames(FRowName, FNrOfRows);
                    for (int a = oldRows + 1; a <= FNrOfRows; a++)
                    {
                        byte[] buf = new byte[256];
                        System.StringToShortString(ref buf, 255,
                            "R-" + GalroLix.Units.GalroLix.FormatFloatField(a, 1, 0));
                        System.AssignShortString(ref FRowName[a - 1].Data, buf, 50);
                    }
                }
                catch
                {
                    throw new EGalroLixError(
                        "Component \"" + Name + "\": not enough memory on heap");
                }
                try
                {
                    FRowAtt = ResizeBytes(FRowAtt, FNrOfRows);
                }
                catch
                {
                    throw new EGalroLixError(
                        "Component \"" + Name + "\": not enough memory on heap");
                }
                try
                {
                    FColAtt = ResizeBytes(FColAtt, FNrOfCols);
                }
                catch
                {
                    throw new EGalroLixError(
                        "Component \"" + Name + "\": not enough memory on heap");
                }
                try
                {
                    FVType = ResizeTypes(FVType, FNrOfCols);
                    for (int a = j + 1; a <= FNrOfCols; a++)
                    {
                        FVType[a - 1].MScaleType = TMScaleType.stInterval;
                        for (int s = 1; s <= 25; s++)
                        {
                            FVType[a - 1].IDs[s - 1].Data[0] = 0;
                        }
                    }
                }
                catch
                {
                    throw new EGalroLixError(
                        "Component \"" + Name + "\": not enough memory on heap");
                }
                // The hook is attached again only after every array matches the new shape.
                NumericData.set_OnChange(new TNotifyEvent(DataHasChanged));
                if (FOnResize != null)
                {
                    FOnResize(this, h, n, FNrOfCols, FNrOfRows);
                }
            }
        }

        public byte get_RowAttrib(int RowNr)
        {
            return GetRowAttrib(RowNr);
        }

        public void set_RowAttrib(int RowNr, byte Attrib)
        {
            SetRowAttrib(RowNr, Attrib);
        }

        public byte get_ColAttrib(int ColNr)
        {
            return GetColAttrib(ColNr);
        }

        public void set_ColAttrib(int ColNr, byte Attrib)
        {
            SetColAttrib(ColNr, Attrib);
        }

        public int CountMarkedCellsInColumn(int Col, byte StateMask)
        {
            int value = 0;
            for (int h = 1; h <= NrOfRows; h++)
            {
                // Counts rows whose state shares at least one bit with StateMask, so mask 2 counts
                // empty cells. A column outside the table counts 0 because GetCellState reports 0
                // there.
                if ((get_CellState(Col, h) & StateMask) != 0)
                {
                    value++;
                }
            }
            return value;
        }

        public int CountMarkedCellsInRow(int Row, byte StateMask)
        {
            int value = 0;
            // Same rule as CountMarkedCellsInColumn, along one row.
            for (int h = 1; h <= NrOfColumns; h++)
            {
                if ((get_CellState(h, Row) & StateMask) != 0)
                {
                    value++;
                }
            }
            return value;
        }

        public bool IfColHasCellState(int col, byte CellState)
        {
            bool flag = false;
            // ORs all states of the column together and tests the union once, so the result is
            // true if any cell has any bit of CellState. Columns outside the table give false.
            if (col >= 1 && col <= NrOfColumns)
            {
                byte h = 0;
                for (int n = 1; n <= NrOfRows; n++)
                {
                    checked
                    {
                        h = (byte)(h | FCState[col - 1][n - 1]);
                    }
                }
                flag = (h & CellState) != 0;
            }
            return flag;
        }

        public bool IfRowHasCellState(int row, byte CellState)
        {
            bool flag = false;
            // Same as IfColHasCellState, across one row.
            if (row >= 1 && row <= NrOfRows)
            {
                byte h = 0;
                for (int n = 1; n <= NrOfColumns; n++)
                {
                    checked
                    {
                        h = (byte)(h | FCState[n - 1][row - 1]);
                    }
                }
                flag = (h & CellState) != 0;
            }
            return flag;
        }

        public void InsertRow(int ix)
        {
            // ix may be one past the last row to append a row. The table grows first through
            // SetNrRows, which fires OnResize.
            if (ix > 0 && ix <= FNrOfRows + 1)
            {
                NumericData.set_OnChange(null);
                SetNrRows(FNrOfRows + 1);
                int h;
                // When ix is the new last row, nothing needs to move.
                if (ix != FNrOfRows)
                {
                    // Rows are copied from the bottom up, and each step reads row h - 1 before it
                    // is overwritten. When ix is 1, the last step reads row 0, which gives zeros,
                    // and the row is reset below anyway.
                    for (h = FNrOfRows; h >= ix; h--)
                    {
                        set_RowAttrib(h, get_RowAttrib(h - 1));
                        set_RowName(h, get_RowName(h - 1));
                        for (int n = 1; n <= NrOfColumns; n++)
                        {
                            // Values and states move together, so empty or marked cells keep their
                            // state in their new row.
                            this[n, h] = this[n, h - 1];
                            set_CellState(n, h, get_CellState(n, h - 1));
                        }
                    }
                }
                // The new row gets attribute 0, an empty name in place of the default "R-" name,
                // values of 0 and state 0.
                set_RowAttrib(ix, 0);
                set_RowName(ix, new TDTNameStr { Data = new byte[] { 0 } });
                for (h = 1; h <= NrOfColumns; h++)
                {
                    this[h, ix] = 0;
                    set_CellState(h, ix, 0);
                }
                NumericData.set_OnChange(new TNotifyEvent(DataHasChanged));
                // One ChangedData reports the whole insertion.
                ChangedData();
            }
        }

        public void InsertColumn(int ix)
        {
            // Column version of InsertRow. Besides values and states, it shifts attributes, names,
            // scale types and all 25 ID slots one column to the right.
            if (ix > 0 && ix <= FNrOfCols + 1)
            {
                NumericData.set_OnChange(null);
                SetNrCols(FNrOfCols + 1);
                int h;
                if (ix != FNrOfCols)
                {
                    for (h = FNrOfCols; h >= ix; h--)
                    {
                        set_ColAttrib(h, get_ColAttrib(h - 1));
                        set_ColName(h, get_ColName(h - 1));
                        // The scale type moves before the IDs because SetNominalID keeps non-empty
                        // IDs only in ordinal or nominal columns.
                        set_MScaleType(h, get_MScaleType(h - 1));
                        for (int n = 1; n <= 25; n++)
                        {
                            set_NominalID(h, n, get_NominalID(h - 1, n));
                        }
                        for (int n = 1; n <= NrOfRows; n++)
                        {
                            this[h, n] = this[h - 1, n];
                            set_CellState(h, n, get_CellState(h - 1, n));
                        }
                    }
                }
                set_ColAttrib(ix, 0);
                // The inserted column gets an empty name and attribute 0.
                set_ColName(ix, new TDTNameStr { Data = new byte[] { 0 } });
                // The new column becomes interval, and its slots are emptied with empty IDs, which
                // SetNominalID accepts in any column.
                set_MScaleType(ix, TMScaleType.stInterval);
                for (int u = 1; u <= 25; u++)
                {
                    set_NominalID(ix, u, new TNominalIDStr { Data = new byte[] { 0 } });
                }
                for (h = 1; h <= NrOfRows; h++)
                {
                    this[ix, h] = 0;
                    set_CellState(ix, h, 0);
                }
                NumericData.set_OnChange(new TNotifyEvent(DataHasChanged));
                ChangedData();
            }
        }

        public bool get_IsNumber(int ACol, int ARow)
        {
            return GetIsNumber(ACol, ARow);
        }

        public bool get_IsEmpty(int ACol, int ARow)
        {
            return GetIsEmpty(ACol, ARow);
        }

        public void set_IsEmpty(int ACol, int ARow, [In] bool Value)
        {
            SetIsEmpty(ACol, ARow, Value);
        }

        public TDTNameStr get_ColName(int ColNr)
        {
            var h = new TDTNameStr { Data = new byte[51] };
            System.AssignShortString(ref h.Data, GetColName(ColNr).Data, 50);
            return h;
        }

        public void set_ColName(int ColNr, TDTNameStr HLine)
        {
            SetColName(ColNr, HLine);
        }

        public void CopyContentsFrom(TDataTable ExtTab)
        {
            int h, n;
            TNotifyEvent changeEvent = FOnChange;
            TNotifyEvent setupEvent = FOnChangeSetup;
            // OnChange and OnChangeSetup are detached so the per-cell setter calls below fire
            // nothing. Both handlers are restored and fired once at the end.
            FOnChange = null;
            FOnChangeSetup = null;
            int oldCols = FNrOfCols;
            int oldRows = FNrOfRows;
            // The shape comes from ExtTab. OnResize stays attached, so Resize may report here as
            // well as at the end.
            Resize(ExtTab.NrOfColumns, ExtTab.NrOfRows);
            int j;
            for (j = 1; j <= NrOfColumns; j++)
            {
                set_ColName(j, ExtTab.get_ColName(j));
                set_ColAttrib(j, ExtTab.get_ColAttrib(j));
                // The type is copied before the IDs because SetNominalID drops non-empty IDs
                // unless the column is ordinal or nominal.
                set_MScaleType(j, ExtTab.get_MScaleType(j));
                for (h = 1; h <= 25; h++)
                {
                    set_NominalID(j, h, ExtTab.get_NominalID(j, h));
                }
                for (h = 1; h <= NrOfRows; h++)
                {
                    // Values are copied through both indexers, so ordinal and nominal values
                    // arrive already rounded by ExtTab's GetElem.
                    this[j, h] = ExtTab[j, h];
                }
            }
            for (j = 1; j <= NrOfRows; j++)
            {
                set_RowName(j, ExtTab.get_RowName(j));
                set_RowAttrib(j, ExtTab.get_RowAttrib(j));
            }
            for (j = 1; j <= NrOfColumns; j++)
            {
                for (h = 1; h <= NrOfRows; h++)
                {
                    // States are copied last, cell by cell, through set_CellState.
                    set_CellState(j, h, ExtTab.get_CellState(j, h));
                }
            }
            FOnChange = changeEvent;
            FOnChangeSetup = setupEvent;
            // Both notices fire once, after the saved handlers are back.
            ChangedData();
            ChangedSetup();
            if (FOnResize != null)
            {
                FOnResize(this, oldCols, oldRows, ExtTab.NrOfColumns, ExtTab.NrOfRows);
            }
        }

        public int CountNumCells(int LowCol, int LowRow, int HighCol, int HighRow)
        {
            // Bounds are clamped into the table and then put in order, so any two corners work. On
            // a 4 by 3 table, (0, 5, 9, 2) becomes columns 1 to 4 and rows 2 to 3.
            if (LowCol < 1) LowCol = 1;
            if (LowCol > FNrOfCols) LowCol = FNrOfCols;
            if (LowRow < 1) LowRow = 1;
            if (LowRow > FNrOfRows) LowRow = FNrOfRows;
            if (HighCol < 1) HighCol = 1;
            if (HighCol > FNrOfCols) HighCol = FNrOfCols;
            if (HighRow < 1) HighRow = 1;
            if (HighRow > FNrOfRows) HighRow = FNrOfRows;
            if (LowRow > HighRow) GarveVan.Units.GarveVan.ExChange(ref LowRow, ref HighRow);
            if (LowCol > HighCol) GarveVan.Units.GarveVan.ExChange(ref LowCol, ref HighCol);
            int numData = 0;
            for (int h = LowCol; h <= HighCol; h++)
            {
                // Only interval and ratio columns count, and in them only cells with both low
                // state bits clear.
                if (get_MScaleType(h) == TMScaleType.stRatio || get_MScaleType(h) == TMScaleType.stInterval)
                {
                    for (int j = LowRow; j <= HighRow; j++)
                    {
                        byte k = GetCellState(h, j);
                        if ((k & 3) == 0)
                        {
                            numData++;
                        }
                    }
                }
            }
            return numData;
        }

        public int CountValidCells(int LowCol, int LowRow, int HighCol, int HighRow)
        {
            if (LowCol < 1) LowCol = 1;
            if (LowCol > FNrOfCols) LowCol = FNrOfCols;
            if (LowRow < 1) LowRow = 1;
            if (LowRow > FNrOfRows) LowRow = FNrOfRows;
            if (HighCol < 1) HighCol = 1;
            if (HighCol > FNrOfCols) HighCol = FNrOfCols;
            if (HighRow < 1) HighRow = 1;
            if (HighRow > FNrOfRows) HighRow = FNrOfRows;
            if (LowRow > HighRow) GarveVan.Units.GarveVan.ExChange(ref LowRow, ref HighRow);
            if (LowCol > HighCol) GarveVan.Units.GarveVan.ExChange(ref LowCol, ref HighCol);
            int numData = 0;
            // Unlike CountNumCells, every column type counts here.
            for (int h = LowCol; h <= HighCol; h++)
            {
                for (int j = LowRow; j <= HighRow; j++)
                {
                    byte k = GetCellState(h, j);
                    if ((k & 3) == 0)
                    {
                        numData++;
                    }
                }
            }
            return numData;
        }

        public void ExchangeColumns(int c1, int c2)
        {
            // c1 and c2 must lie in the table because FVType is indexed directly. The values swap
            // in the matrix, and every piece of column metadata swaps with them.
            NumericData.set_OnChange(null);
            NumericData.ExchangeColumns(c1, c2);
            byte swap = get_ColAttrib(c1);
            set_ColAttrib(c1, get_ColAttrib(c2));
            set_ColAttrib(c2, swap);
            // c1's name is kept as a string before being overwritten, then written into c2 through
            // a full short-string buffer.
            string h = System.ShortStringToString(get_ColName(c1).Data);
            set_ColName(c1, get_ColName(c2));
            byte[] buf = new byte[256];
            System.StringToShortString(ref buf, 255, h);
            set_ColName(c2, new TDTNameStr { Data = buf });
            // Type and IDs are swapped directly in FVType, not through SetMScaleType and
            // SetNominalID, so the swap does not depend on the current types and keeps IDs in
            // interval columns too.
            TMScaleType m = FVType[c1 - 1].MScaleType;
            FVType[c1 - 1].MScaleType = FVType[c2 - 1].MScaleType;
            FVType[c2 - 1].MScaleType = m;
            for (int j = 1; j <= 25; j++)
            {
                TNominalIDStr k = new TNominalIDStr { Data = new byte[11] };
                System.AssignShortString(ref k.Data, FVType[c1 - 1].IDs[j - 1].Data, 10);
                System.AssignShortString(ref FVType[c1 - 1].IDs[j - 1].Data, 
                    FVType[c2 - 1].IDs[j - 1].Data, 10);
                System.AssignShortString(ref FVType[c2 - 1].IDs[j - 1].Data, k.Data, 10);
            }
            // Every row's state moves with its value.
            for (int j = 1; j <= NrOfRows; j++)
            {
                swap = get_CellState(c1, j);
                set_CellState(c1, j, get_CellState(c2, j));
                set_CellState(c2, j, swap);
            }
            // The hook is attached again and ChangedData fires once for the whole swap.
            NumericData.set_OnChange(new TNotifyEvent(DataHasChanged));
            ChangedData();
        }

        public void ExchangeRows(int r1, int r2)
        {
            // Row version of ExchangeColumns. It swaps values, attribute, name and each column's
            // state, since rows have no scale type or IDs.
            NumericData.set_OnChange(null);
            NumericData.ExchangeRows(r1, r2);
            byte swap = get_RowAttrib(r1);
            set_RowAttrib(r1, get_RowAttrib(r2));
            set_RowAttrib(r2, swap);
            // Same name-saving step as in ExchangeColumns.
            string h = System.ShortStringToString(get_RowName(r1).Data);
            set_RowName(r1, get_RowName(r2));
            byte[] buf = new byte[256];
            System.StringToShortString(ref buf, 255, h);
            set_RowName(r2, new TDTNameStr { Data = buf });
            for (int j = 1; j <= NrOfColumns; j++)
            {
                swap = get_CellState(j, r1);
                set_CellState(j, r1, get_CellState(j, r2));
                set_CellState(j, r2, swap);
            }
            NumericData.set_OnChange(new TNotifyEvent(DataHasChanged));
            ChangedData();
        }

        public double GeometricMeanOfNumCells(int LowCol, int LowRow, int HighCol, int HighRow, ref int NumData)
        {
            if (LowCol < 1) LowCol = 1;
            if (LowCol > FNrOfCols) LowCol = FNrOfCols;
            if (LowRow < 1) LowRow = 1;
            if (LowRow > FNrOfRows) LowRow = FNrOfRows;
            if (HighCol < 1) HighCol = 1;
            if (HighCol > FNrOfCols) HighCol = FNrOfCols;
            if (HighRow < 1) HighRow = 1;
            if (HighRow > FNrOfRows) HighRow = FNrOfRows;
            if (LowRow > HighRow) GarveVan.Units.GarveVan.ExChange(ref LowRow, ref HighRow);
            if (LowCol > HighCol) GarveVan.Units.GarveVan.ExChange(ref LowCol, ref HighCol);
            // Averages natural logs and takes the exponential: for cells 2 and 8, (ln 2 + ln 8) /
            // 2 = ln 4, so the result is 4. A negative value raises EQuameRaError.
            double d = 0d;
            bool hasZero = false;
            NumData = 0;
            for (int h = LowCol; h <= HighCol; h++)
            {
                if (get_MScaleType(h) == TMScaleType.stRatio || get_MScaleType(h) == TMScaleType.stInterval)
                {
                    for (int j = LowRow; j <= HighRow; j++)
                    {
                        byte k = GetCellState(h, j);
                        if ((k & 3) == 0)
                        {
                            double f = NumericData[h, j];
                            if (f < 0)
                            {
                                throw new QuameRa.EQuameRaError(
                                    "Component \"" + Name + "\": negative argument passed to GeometricMean");
                            }
                            // A zero makes the result 0 but is not counted in NumData, which
                            // counts only the positive values whose logs were summed.
                            if (f == 0)
                            {
                                hasZero = true;
                            }
                            else
                            {
                                d += System.Ln(f);
                                NumData++;
                            }
                        }
                    }
                }
            }
            double result;
            if (hasZero)
            {
                result = 0d;
            }
            else
            {
                result = System.Exp(d / NumData);
            }
            return result;
        }

        public double HarmonicMeanOfNumCells(int LowCol, int LowRow, int HighCol, int HighRow, ref int NumData)
        {
            if (LowCol < 1) LowCol = 1;
            if (LowCol > FNrOfCols) LowCol = FNrOfCols;
            if (LowRow < 1) LowRow = 1;
            if (LowRow > FNrOfRows) LowRow = FNrOfRows;
            if (HighCol < 1) HighCol = 1;
            if (HighCol > FNrOfCols) HighCol = FNrOfCols;
            if (HighRow < 1) HighRow = 1;
            if (HighRow > FNrOfRows) HighRow = FNrOfRows;
            if (LowRow > HighRow) GarveVan.Units.GarveVan.ExChange(ref LowRow, ref HighRow);
            if (LowCol > HighCol) GarveVan.Units.GarveVan.ExChange(ref LowCol, ref HighCol);
            // Sums reciprocals: for cells 1 and 3, d = 1 + 1/3, and 2 / d = 1.5. Any zero or
            // negative value raises EQuameRaError.
            double d = 0d;
            int numData = 0;
            for (int h = LowCol; h <= HighCol; h++)
            {
                if (get_MScaleType(h) == TMScaleType.stRatio || get_MScaleType(h) == TMScaleType.stInterval)
                {
                    for (int j = LowRow; j <= HighRow; j++)
                    {
                        byte k = GetCellState(h, j);
                        if ((k & 3) == 0)
                        {
                            double f = NumericData[h, j];
                            if (f <= 0)
                            {
                                throw new QuameRa.EQuameRaError(
                                    "Component \"" + Name + "\": negative or zero argument passed to HarmonicMean");
                            }
                            d += 1d / f;
                            numData++;
                        }
                    }
                }
            }
            // NumData reports how many reciprocals were summed.
            NumData = numData;
            return 1d * numData / d;
        }

        public void MeanCenterNumCellColumns(ZenlaVex.TVector Means)
        {
            double value = 0;
            double v = 0;
            // Each interval or ratio column is centered on its own mean, taken over all rows.
            // Empty and non-number cells keep their values, and other column types are skipped
            // without writing their Means entry.
            for (int h = 1; h <= NrOfColumns; h++)
            {
                if (get_MScaleType(h) == TMScaleType.stRatio || get_MScaleType(h) == TMScaleType.stInterval)
                {
                    // The mean comes from MeanVarOfNumCells over the whole column, and the
                    // variance it returns is not used here.
                    MeanVarOfNumCells(h, 1, h, NrOfRows, ref value, ref v);
                    for (int j = 1; j <= NrOfRows; j++)
                    {
                        byte k = GetCellState(h, j);
                        if ((k & 3) == 0)
                        {
                            NumericData[h, j] = NumericData[h, j] - value;
                        }
                    }
                    // Means is indexed by column number and is written only when given.
                    if (Means != null)
                    {
                        Means[h] = value;
                    }
                }
            }
            ChangedData();
        }

        public void MeanCenterNumCellRows(ZenlaVex.TVector Means)
        {
            double value = 0;
            double v = 0;
            // Rows cross every column, so a single ordinal or nominal column makes centering fail
            // with EGalroLixError before any value changes.
            bool h = false;
            for (int j = 1; j <= NrOfColumns; j++)
            {
                if (FVType[j - 1].MScaleType == TMScaleType.stNominal || 
                    FVType[j - 1].MScaleType == TMScaleType.stOrdinal)
                {
                    h = true;
                }
            }
            if (h)
            {
                throw new EGalroLixError(
                    "mean centering of rows is not possible with nominal or ordinal variables");
            }
            for (int j = 1; j <= NrOfRows; j++)
            {
                // Mean of the row's number cells. Every column is interval, ratio or unknown at
                // this point.
                MeanVarOfNumCells(1, j, NrOfColumns, j, ref value, ref v);
                for (int c = 1; c <= NrOfColumns; c++)
                {
                    byte n = GetCellState(c, j);
                    if ((n & 3) == 0)
                    {
                        NumericData[c, j] = NumericData[c, j] - value;
                    }
                }
                if (Means != null)
                {
                    // Means is indexed by row number here.
                    Means[j] = value;
                }
            }
            ChangedData();
        }

        public int MeanVarOfNumCells(int LowCol, int LowRow, int HighCol, int HighRow, ref double Mean,
            ref double Variance)
        {
            if (LowCol < 1) LowCol = 1;
            if (LowCol > FNrOfCols) LowCol = FNrOfCols;
            if (LowRow < 1) LowRow = 1;
            if (LowRow > FNrOfRows) LowRow = FNrOfRows;
            if (HighCol < 1) HighCol = 1;
            if (HighCol > FNrOfCols) HighCol = FNrOfCols;
            if (HighRow < 1) HighRow = 1;
            if (HighRow > FNrOfRows) HighRow = FNrOfRows;
            if (LowRow > HighRow) GarveVan.Units.GarveVan.ExChange(ref LowRow, ref HighRow);
            if (LowCol > HighCol) GarveVan.Units.GarveVan.ExChange(ref LowCol, ref HighCol);
            // Collects interval and ratio number cells in the clamped range, and the returned
            // count is how many were used.
            int numData = 0;
            double sumX = 0;
            double sumX2 = 0;
            for (int h = LowCol; h <= HighCol; h++)
            {
                if (get_MScaleType(h) == TMScaleType.stRatio || get_MScaleType(h) == TMScaleType.stInterval)
                {
                    for (int j = LowRow; j <= HighRow; j++)
                    {
                        byte n = GetCellState(h, j);
                        if ((n & 3) == 0)
                        {
                            double k = NumericData[h, j];
                            sumX += k;
                            sumX2 += k * k;
                            numData++;
                        }
                    }
                }
            }
            // With no values, Mean is 0.
            if (numData > 0)
            {
                Mean = sumX / numData;
            }
            else
            {
                Mean = 0;
            }
            // Variance is the sample variance with divisor n - 1, computed only from three values
            // up, and it stays 1 for fewer. For 2, 4, 6: sumX = 12 and sumX2 = 56, so (56 - 144 /
            // 3) / 2 = 4.
            Variance = 1;
            if (numData >= 3)
            {
                Variance = (sumX2 - sumX * sumX / numData) / (numData - 1);
            }
            return numData;
        }

        public int MeanVarOfMarkedCells(int LowCol, int LowRow, int HighCol, int HighRow, byte CellState,
            ref double Mean, ref double Variance)
        {
            if (LowCol < 1) LowCol = 1;
            if (LowCol > FNrOfCols) LowCol = FNrOfCols;
            if (LowRow < 1) LowRow = 1;
            if (LowRow > FNrOfRows) LowRow = FNrOfRows;
            if (HighCol < 1) HighCol = 1;
            if (HighCol > FNrOfCols) HighCol = FNrOfCols;
            if (HighRow < 1) HighRow = 1;
            if (HighRow > FNrOfRows) HighRow = FNrOfRows;
            if (LowRow > HighRow) GarveVan.Units.GarveVan.ExChange(ref LowRow, ref HighRow);
            if (LowCol > HighCol) GarveVan.Units.GarveVan.ExChange(ref LowCol, ref HighCol);
            byte cs;
            int numData = 0;
            double sumX = 0;
            double sumX2 = 0;
            for (int h = LowCol; h <= HighCol; h++)
            {
                if (get_MScaleType(h) == TMScaleType.stRatio || get_MScaleType(h) == TMScaleType.stInterval)
                {
                    for (int j = LowRow; j <= HighRow; j++)
                    {
                        cs = GetCellState(h, j);
                        // A cell counts when it is a number and shares a mark bit with CellState.
                        // The two low bits of CellState are masked off, so CellState 4 matches
                        // states 4 and 12 but not 6, which is empty.
                        if ((cs & 3) == 0 && (cs & ~3 & CellState) != 0)
                        {
                            double k = NumericData[h, j];
                            sumX += k;
                            sumX2 += k * k;
                            numData++;
                        }
                    }
                }
            }
            if (numData > 0)
            {
                Mean = sumX / numData;
            }
            else
            {
                Mean = 0;
            }
            // Same mean and variance rules as MeanVarOfNumCells, including Variance = 1 below
            // three values.
            Variance = 1;
            if (numData >= 3)
            {
                Variance = (sumX2 - sumX * sumX / numData) / (numData - 1);
            }
            return numData;
        }

        public int MinMaxOfNumCells(int LowCol, int LowRow, int HighCol, int HighRow, ref double Minimum,
            ref double Maximum)
        {
            // The bounds start at plus and minus uc_MaxReal and stay there when no cell qualifies,
            // so callers should check the returned count first.
            Minimum = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxReal;
            Maximum = -GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxReal;
            if (LowCol < 1) LowCol = 1;
            if (LowCol > FNrOfCols) LowCol = FNrOfCols;
            if (LowRow < 1) LowRow = 1;
            if (LowRow > FNrOfRows) LowRow = FNrOfRows;
            if (HighCol < 1) HighCol = 1;
            if (HighCol > FNrOfCols) HighCol = FNrOfCols;
            if (HighRow < 1) HighRow = 1;
            if (HighRow > FNrOfRows) HighRow = FNrOfRows;
            if (LowRow > HighRow) GarveVan.Units.GarveVan.ExChange(ref LowRow, ref HighRow);
            if (LowCol > HighCol) GarveVan.Units.GarveVan.ExChange(ref LowCol, ref HighCol);
            double f;
            int numData = 0;
            byte cs;
            for (int h = LowCol; h <= HighCol; h++)
            {
                if (get_MScaleType(h) == TMScaleType.stRatio || get_MScaleType(h) == TMScaleType.stInterval)
                {
                    for (int j = LowRow; j <= HighRow; j++)
                    {
                        cs = GetCellState(h, j);
                        if ((cs & 3) == 0)
                        {
                            numData++;
                            f = NumericData[h, j];
                            if (f < Minimum)
                            {
                                Minimum = f;
                            }
                            if (f > Maximum)
                            {
                                Maximum = f;
                            }
                        }
                    }
                }
            }
            return numData;
        }

        public int MinMaxOfMarkedCells(int LowCol, int LowRow, int HighCol, int HighRow, byte CellState,
            ref double Minimum, ref double Maximum)
        {
            Minimum = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxReal;
            Maximum = -GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxReal;
            if (LowCol < 1) LowCol = 1;
            if (LowCol > FNrOfCols) LowCol = FNrOfCols;
            if (LowRow < 1) LowRow = 1;
            if (LowRow > FNrOfRows) LowRow = FNrOfRows;
            if (HighCol < 1) HighCol = 1;
            if (HighCol > FNrOfCols) HighCol = FNrOfCols;
            if (HighRow < 1) HighRow = 1;
            if (HighRow > FNrOfRows) HighRow = FNrOfRows;
            if (LowRow > HighRow) GarveVan.Units.GarveVan.ExChange(ref LowRow, ref HighRow);
            if (LowCol > HighCol) GarveVan.Units.GarveVan.ExChange(ref LowCol, ref HighCol);
            byte cs;
            double f;
            int numData = 0;
            // Unlike MinMaxOfNumCells, there is no scale-type filter here, so marked cells in
            // ordinal and nominal columns count with their unrounded stored values.
            for (int h = LowCol; h <= HighCol; h++)
            {
                for (int j = LowRow; j <= HighRow; j++)
                {
                    cs = GetCellState(h, j);
                    if ((cs & 3) == 0 && (cs & ~3 & CellState) != 0)
                    {
                        numData++;
                        f = NumericData[h, j];
                        if (f < Minimum)
                        {
                            Minimum = f;
                        }
                        if (f > Maximum)
                        {
                            Maximum = f;
                        }
                    }
                }
            }
            return numData;
        }

        public int MinMaxOfValidCells(int LowCol, int LowRow, int HighCol, int HighRow, ref double Minimum,
            ref double Maximum)
        {
            Minimum = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxReal;
            Maximum = -GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxReal;
            if (LowCol < 1) LowCol = 1;
            if (LowCol > FNrOfCols) LowCol = FNrOfCols;
            if (LowRow < 1) LowRow = 1;
            if (LowRow > FNrOfRows) LowRow = FNrOfRows;
            if (HighCol < 1) HighCol = 1;
            if (HighCol > FNrOfCols) HighCol = FNrOfCols;
            if (HighRow < 1) HighRow = 1;
            if (HighRow > FNrOfRows) HighRow = FNrOfRows;
            if (LowRow > HighRow) GarveVan.Units.GarveVan.ExChange(ref LowRow, ref HighRow);
            if (LowCol > HighCol) GarveVan.Units.GarveVan.ExChange(ref LowCol, ref HighCol);
            double p;
            int numData = 0;
            byte cs;
            for (int h = LowCol; h <= HighCol; h++)
            {
                for (int j = LowRow; j <= HighRow; j++)
                {
                    cs = GetCellState(h, j);
                    if ((cs & 3) == 0)
                    {
                        numData++;
                        p = NumericData[h, j];
                        // Every column type counts. Ordinal and nominal values are rounded as
                        // GetElem returns them, so a stored 2.6 counts as 3.
                        if (FVType[h - 1].MScaleType == TMScaleType.stOrdinal || 
                            FVType[h - 1].MScaleType == TMScaleType.stNominal)
                        {
                            checked
                            {
                                p = (long)Math.Round(p);
                            }
                        }
                        if (p < Minimum)
                        {
                            Minimum = p;
                        }
                        if (p > Maximum)
                        {
                            Maximum = p;
                        }
                    }
                }
            }
            return numData;
        }

        public void MirrorColumns()
        {
            NumericData.set_OnChange(null);
            // Swaps outermost pairs moving inward. With 5 columns it exchanges 5 and 1, then 4 and
            // 2, and column 3 stays.
            int h = 1;
            int n = FNrOfCols;
            if (h < n)
            {
                do
                {
                    // Each ExchangeColumns call fires ChangedData itself, and one more fires at
                    // the end.
                    ExchangeColumns(n, h);
                    h++;
                    n--;
                } while (h < n);
            }
            NumericData.set_OnChange(new TNotifyEvent(DataHasChanged));
            ChangedData();
        }

        public void MirrorRows()
        {
            NumericData.set_OnChange(null);
            int h = 1;
            int n = FNrOfRows;
            if (h < n)
            {
                do
                {
                    // With 4 rows the swaps are (1, 4) and (2, 3), and with 1 row nothing moves.
                    ExchangeRows(h, n);
                    h++;
                    n--;
                } while (h < n);
            }
            NumericData.set_OnChange(new TNotifyEvent(DataHasChanged));
            ChangedData();
        }

        public TMScaleType get_MScaleType(int ColNr)
        {
            return GetMScaleType(ColNr);
        }

        public void set_MScaleType(int ColNr, TMScaleType MScaleType)
        {
            // Routes through SetMScaleType, which fires ChangedSetup for columns inside the table.
            SetMScaleType(ColNr, MScaleType);
        }

        public TNominalIDStr get_NominalID(int ColIx, int OrdVal)
        {
            var result = new TNominalIDStr { Data = new byte[11] };
            System.AssignShortString(ref result.Data, GetNominalID(ColIx, OrdVal).Data, 10);
            return result;
        }

        public void set_NominalID(int ColIx, int OrdVal, TNominalIDStr MScaleID)
        {
            // Routes through SetNominalID, so a non-empty ID is kept only in ordinal or nominal
            // columns.
            SetNominalID(ColIx, OrdVal, MScaleID);
        }

        public int OrdinalOfNominalID(int Col, TNominalIDStr ID, bool IgnoreCase)
        {
            int value = 0;
            // An empty ID or a column outside the table gives 0, and so does any ID in an interval
            // or ratio column.
            if (Col >= 1 && Col <= FNrOfCols && System.CompareStr(
                System.ShortStringToString(ID.Data), "") != 0)
            {
                if (FVType[Col - 1].MScaleType == TMScaleType.stOrdinal || 
                    FVType[Col - 1].MScaleType == TMScaleType.stNominal)
                {
                    int h = 0;
                    bool n = false;
                    // Scans slots 1 to 25 and stops at the first match, so duplicate IDs resolve
                    // to the lowest slot. With IgnoreCase, both sides are lowercased before
                    // CompareStr.
                    while (h < 25 && !n)
                    {
                        h++;
                        if (IgnoreCase)
                        {
                            if (System.CompareStr(
                                SysUtils.LowerCase(System.ShortStringToString(ID.Data)), 
                                SysUtils.LowerCase(System.ShortStringToString(FVType[Col - 1].IDs[h - 1].Data))) == 0)
                            {
                                n = true;
                            }
                        }
                        else
                        {
                            if (System.CompareStr(
                                System.ShortStringToString(ID.Data), 
                                System.ShortStringToString(FVType[Col - 1].IDs[h - 1].Data)) == 0)
                            {
                                n = true;
                            }
                        }
                        if (n)
                        {
                            value = h;
                        }
                    }
                }
            }
            return value;
        }

        public double PercentileOfNumCells(double prob, int LowCol, int LowRow, int HighCol, int HighRow,
            ref int NumData)
        {
            double value = 0;
            // prob is a percentage, clamped to 0 to 100.
            if (prob < 0) prob = 0;
            if (prob > 100) prob = 100;
            if (LowCol < 1) LowCol = 1;
            if (LowCol > FNrOfCols) LowCol = FNrOfCols;
            if (LowRow < 1) LowRow = 1;
            if (LowRow > FNrOfRows) LowRow = FNrOfRows;
            if (HighCol < 1) HighCol = 1;
            if (HighCol > FNrOfCols) HighCol = FNrOfCols;
            if (HighRow < 1) HighRow = 1;
            if (HighRow > FNrOfRows) HighRow = FNrOfRows;
            if (LowRow > HighRow) GarveVan.Units.GarveVan.ExChange(ref LowRow, ref HighRow);
            if (LowCol > HighCol) GarveVan.Units.GarveVan.ExChange(ref LowCol, ref HighCol);
            double[] h = default(double[]);
            // The scratch array is sized for every cell in the range, filled with the qualifying
            // values, then cut to the number found before sorting.
            int n = (HighRow - LowRow + 1) * (HighCol - LowCol + 1);
            try
            {
                h = ResizeDoubles(h, n);
                n = 0;
                for (int j = LowCol; j <= HighCol; j++)
                {
                    if (get_MScaleType(j) == TMScaleType.stRatio || get_MScaleType(j) == TMScaleType.stInterval)
                    {
                        for (int k = LowRow; k <= HighRow; k++)
                        {
                            byte m = GetCellState(j, k);
                            if ((m & 3) == 0)
                            {
                                h[n] = NumericData[j, k];
                                n++;
                            }
                        }
                    }
                }
                // NumData is set before sorting, so it also holds when no values were found.
                NumData = n;
                h = ResizeDoubles(h, n);
                // Sorted in place by SortArray. The code below reads h[0] as the low end and h[n -
                // 1] as the top.
                GarveVan.Units.GarveVan.SortArray(ref h, true);
                if (n > 0)
                {
                    // A single value is every percentile, and prob 100 returns the last sorted
                    // value without interpolation.
                    if (n == 1)
                    {
                        value = h[0];
                    }
                    else if (prob == 100)
                    {
                        value = h[n - 1];
                    }
                    else
                    {
                        // The rank is (n+1)*p/100: m is its whole part and b the fraction.
                        // Example: n = 4, p = 50: rank 2.5, m = 2, b = 0.5, result halfway
                        // between h[1] and h[2].
                        int m = (int)checked((long)Math.Truncate((n + 1) * prob / 100));
                        double b = System.Frac((n + 1) * prob / 100);
                        // Ranks below 1, such as prob 10 with n = 4 (rank 0.5), give m = 0 and are
                        // moved to the first value.
                        if (m == 0)
                        {
                            m = 1;
                            b = 0;
                        }
                        // Ranks beyond the ends are clamped to the lowest pair with b = 0 or the
                        // top pair with b = 1, giving h[0] or h[n-1].
                        if (m > n - 1)
                        {
                            m = n - 1;
                            b = 1;
                        }
                        value = h[m - 1] + (h[m] - h[m - 1]) * b;
                    }
                }
            }
            catch (Exception E2)
            {
                // Any exception while collecting, sorting or interpolating is reported as
                // EQuameRaError naming the component.
                System.ExceptObject = E2;
                throw new QuameRa.EQuameRaError(
                    "Component \"" + Name + "\": not enough memory on heap");
            }
            // With no values, the result stays 0.
            return value;
        }

        public bool QuartilesOfNumCells(int LowCol, int LowRow, int HighCol, int HighRow, ref double Q1,
            ref double Q2, ref double Q3, ref int NumData)
        {
            Q1 = 0;
            Q2 = 0;
            Q3 = 0;
            if (LowCol < 1) LowCol = 1;
            if (LowCol > FNrOfCols) LowCol = FNrOfCols;
            if (LowRow < 1) LowRow = 1;
            if (LowRow > FNrOfRows) LowRow = FNrOfRows;
            if (HighCol < 1) HighCol = 1;
            if (HighCol > FNrOfCols) HighCol = FNrOfCols;
            if (HighRow < 1) HighRow = 1;
            if (HighRow > FNrOfRows) HighRow = FNrOfRows;
            if (LowRow > HighRow) GarveVan.Units.GarveVan.ExChange(ref LowRow, ref HighRow);
            if (LowCol > HighCol) GarveVan.Units.GarveVan.ExChange(ref LowCol, ref HighCol);
            int n = (HighRow - LowRow + 1) * (HighCol - LowCol + 1);
            double[] h = default(double[]);
            bool success;
            try
            {
                // Allocation is the only guarded step, and it raises on failure, so success is
                // true whenever the method returns.
                h = ResizeDoubles(h, n);
                success = true;
            }
            catch (Exception E1)
            {
                System.ExceptObject = E1;
                throw new EGalroLixError(
                    "Component \"" + Name + "\": not enough memory on heap");
            }
            n = 0;
            for (int j = LowCol; j <= HighCol; j++)
            {
                if (get_MScaleType(j) == TMScaleType.stRatio || get_MScaleType(j) == TMScaleType.stInterval)
                {
                    for (int k = LowRow; k <= HighRow; k++)
                    {
                        byte m = GetCellState(j, k);
                        if ((m & 3) == 0)
                        {
                            h[n] = NumericData[j, k];
                            n++;
                        }
                    }
                }
            }
            NumData = n;
            h = ResizeDoubles(h, n);
            GarveVan.Units.GarveVan.SortArray(ref h, true);
            // n > 1 is needed because the interpolation reads h[m] with m at least 1.
            if (n > 1)
            {
                // Each quartile uses PercentileOfNumCells's rank rule at 25, 50 and 75 percent.
                // For n = 5: Q1 at rank 1.5 lies halfway between h[0] and h[1], Q2 at rank 3 gives
                // h[2], and Q3 at rank 4.5 lies halfway between h[3] and h[4].
                int m = (int)checked((long)Math.Truncate((n + 1) * 0.25));
                double b = System.Frac((n + 1) * 0.25);
                if (m == 0)
                {
                    m = 1;
                    b = 0;
                }
                if (m > n - 1)
                {
                    m = n - 1;
                    b = 1;
                }
                Q1 = h[m - 1] + (h[m] - h[m - 1]) * b;
                m = (int)checked((long)Math.Truncate((n + 1) * 0.5));
                b = System.Frac((n + 1) * 0.5);
                if (m == 0)
                {
                    m = 1;
                    b = 0;
                }
                if (m > n - 1)
                {
                    m = n - 1;
                    b = 1;
                }
                Q2 = h[m - 1] + (h[m] - h[m - 1]) * b;
                m = (int)checked((long)Math.Truncate((n + 1) * 0.75));
                b = System.Frac((n + 1) * 0.75);
                if (m == 0)
                {
                    m = 1;
                    b = 0;
                }
                // For small n, the rank can pass the top: with n = 2, Q3's rank is 2.25, so m = 2
                // > 1, which sets m = 1 and b = 1 and returns h[1].
                if (m > n - 1)
                {
                    m = n - 1;
                    b = 1;
                }
                Q3 = h[m - 1] + (h[m] - h[m - 1]) * b;
            }
            else if (n == 0)
            {
                // No values: all three quartiles are 0.
                Q1 = 0;
                Q2 = 0;
                Q3 = 0;
            }
            else
            {
                // A single value is every quartile.
                Q1 = h[0];
                Q2 = h[0];
                Q3 = h[0];
            }
            return success;
        }

        public void StandardizeNumCellColumns(ZenlaVex.TVector Means,
            ZenlaVex.TVector StdDevs)
        {
            double value = 0;
            double vary = 0;
            bool changed = false;
            for (int h = 1; h <= NrOfColumns; h++)
            {
                if (get_MScaleType(h) == TMScaleType.stRatio || get_MScaleType(h) == TMScaleType.stInterval)
                {
                    // Each interval or ratio column becomes (x - mean) / sqrt(variance) over its
                    // number cells. A column with fewer than three values gets variance 1 from
                    // MeanVarOfNumCells and is therefore only centered.
                    MeanVarOfNumCells(h, 1, h, NrOfRows, ref value, ref vary);
                    // Variance 0 leaves the column unchanged.
                    if (vary > 0)
                    {
                        changed = true;
                        for (int j = 1; j <= NrOfRows; j++)
                        {
                            byte k = GetCellState(h, j);
                            if ((k & 3) == 0)
                            {
                                NumericData[h, j] = (NumericData[h, j] - value) / System.Sqrt(vary);
                            }
                        }
                    }
                    // Means and StdDevs are indexed by column and written for every interval or
                    // ratio column, whether it was rescaled or not.
                    if (Means != null)
                    {
                        Means[h] = value;
                    }
                    if (StdDevs != null)
                    {
                        StdDevs[h] = System.Sqrt(vary);
                    }
                }
            }
            // ChangedData fires only if some column was rescaled.
            if (changed)
            {
                ChangedData();
            }
        }

        public void StandardizeNumCellRows(ZenlaVex.TVector Means, ZenlaVex.TVector StdDevs)
        {
            double value = 0;
            double v = 0;
            bool k = false;
            for (int j = 1; j <= NrOfColumns; j++)
            {
                if (FVType[j - 1].MScaleType == TMScaleType.stNominal || 
                    FVType[j - 1].MScaleType == TMScaleType.stOrdinal)
                {
                    k = true;
                }
            }
            // Any ordinal or nominal column blocks row standardization before any value changes.
            if (k)
            {
                throw new EGalroLixError(
                    "standardization of rows is not possible with nominal or ordinal variables");
            }
            for (int j = 1; j <= NrOfRows; j++)
            {
                MeanVarOfNumCells(1, j, NrOfColumns, j, ref value, ref v);
                // A row with zero variance keeps its values, and fewer than three values give
                // variance 1, so such a row is only centered.
                if (v > 0)
                {
                    for (int c = 1; c <= NrOfColumns; c++)
                    {
                        byte n = GetCellState(c, j);
                        if ((n & 3) == 0)
                        {
                            NumericData[c, j] = (NumericData[c, j] - value) / System.Sqrt(v);
                        }
                    }
                }
                // Means and StdDevs are indexed by row number.
                if (Means != null)
                {
                    Means[j] = value;
                }
                if (StdDevs != null)
                {
                    StdDevs[j] = System.Sqrt(v);
                }
            }
            // Unlike the column version, ChangedData fires every time.
            ChangedData();
        }

        public double SumOfNumCells(int LowCol, int LowRow, int HighCol, int HighRow, ref int NumData)
        {
            if (LowCol < 1) LowCol = 1;
            if (LowCol > FNrOfCols) LowCol = FNrOfCols;
            if (LowRow < 1) LowRow = 1;
            if (LowRow > FNrOfRows) LowRow = FNrOfRows;
            if (HighCol < 1) HighCol = 1;
            if (HighCol > FNrOfCols) HighCol = FNrOfCols;
            if (HighRow < 1) HighRow = 1;
            if (HighRow > FNrOfRows) HighRow = FNrOfRows;
            if (LowRow > HighRow) GarveVan.Units.GarveVan.ExChange(ref LowRow, ref HighRow);
            if (LowCol > HighCol) GarveVan.Units.GarveVan.ExChange(ref LowCol, ref HighCol);
            // Adds interval and ratio number cells. NumData returns how many were added, so an
            // empty range gives 0 with NumData 0.
            double value = 0;
            NumData = 0;
            for (int h = LowCol; h <= HighCol; h++)
            {
                if (get_MScaleType(h) == TMScaleType.stRatio || get_MScaleType(h) == TMScaleType.stInterval)
                {
                    for (int j = LowRow; j <= HighRow; j++)
                    {
                        byte k = GetCellState(h, j);
                        if ((k & 3) == 0)
                        {
                            NumData++;
                            value += NumericData[h, j];
                        }
                    }
                }
            }
            return value;
        }

        public double SumOfMarkedCells(int LowCol, int LowRow, int HighCol, int HighRow, byte CellState,
            ref int NumData)
        {
            if (LowCol < 1) LowCol = 1;
            if (LowCol > FNrOfCols) LowCol = FNrOfCols;
            if (LowRow < 1) LowRow = 1;
            if (LowRow > FNrOfRows) LowRow = FNrOfRows;
            if (HighCol < 1) HighCol = 1;
            if (HighCol > FNrOfCols) HighCol = FNrOfCols;
            if (HighRow < 1) HighRow = 1;
            if (HighRow > FNrOfRows) HighRow = FNrOfRows;
            if (LowRow > HighRow) GarveVan.Units.GarveVan.ExChange(ref LowRow, ref HighRow);
            if (LowCol > HighCol) GarveVan.Units.GarveVan.ExChange(ref LowCol, ref HighCol);
            byte cs;
            double value = 0;
            NumData = 0;
            for (int h = LowCol; h <= HighCol; h++)
            {
                if (get_MScaleType(h) == TMScaleType.stRatio || get_MScaleType(h) == TMScaleType.stInterval)
                {
                    for (int j = LowRow; j <= HighRow; j++)
                    {
                        cs = GetCellState(h, j);
                        // Same mark rule as MeanVarOfMarkedCells: a number cell sharing a bit
                        // above the two low bits with CellState.
                        if ((cs & 3) == 0 && (cs & ~3 & CellState) != 0)
                        {
                            NumData++;
                            value += NumericData[h, j];
                        }
                    }
                }
            }
            return value;
        }

        public void RemoveRow(int ix)
        {
            // At least two rows are needed, so the table never drops below one row. Rows after ix
            // move up one place, first to last, so each copy reads a row not yet overwritten, and
            // then SetNrRows drops the last row.
            if (ix > 0 && ix <= NrOfRows && NrOfRows > 1)
            {
                NumericData.set_OnChange(null);
                for (int h = ix; h <= NrOfRows - 1; h++)
                {
                    set_RowAttrib(h, get_RowAttrib(h + 1));
                    set_RowName(h, get_RowName(h + 1));
                    for (int n = 1; n <= NrOfColumns; n++)
                    {
                        this[n, h] = this[n, h + 1];
                        set_CellState(n, h, get_CellState(n, h + 1));
                    }
                }
                // Shrinking through SetNrRows also fires OnResize.
                SetNrRows(NrOfRows - 1);
                NumericData.set_OnChange(new TNotifyEvent(DataHasChanged));
                ChangedData();
            }
        }

        public void RemoveColumn(int ix)
        {
            // Column version of RemoveRow, keeping at least one column.
            if (ix > 0 && ix <= FNrOfCols && FNrOfCols > 1)
            {
                NumericData.set_OnChange(null);
                for (int h = ix; h <= FNrOfCols - 1; h++)
                {
                    set_ColAttrib(h, get_ColAttrib(h + 1));
                    set_ColName(h, get_ColName(h + 1));
                    set_MScaleType(h, get_MScaleType(h + 1));
                    // IDs are copied only when the shifted column is ordinal or nominal, since
                    // SetNominalID would drop non-empty IDs otherwise.
                    if (get_MScaleType(h) == TMScaleType.stOrdinal || get_MScaleType(h) == TMScaleType.stNominal)
                    {
                        for (int n = 1; n <= 25; n++)
                        {
                            set_NominalID(h, n, get_NominalID(h + 1, n));
                        }
                    }
                    for (int n = 1; n <= NrOfRows; n++)
                    {
                        this[h, n] = this[h + 1, n];
                        set_CellState(h, n, get_CellState(h + 1, n));
                    }
                }
                // Shrinking through SetNrCols also fires OnResize.
                SetNrCols(FNrOfCols - 1);
                NumericData.set_OnChange(new TNotifyEvent(DataHasChanged));
                ChangedData();
            }
        }

        public TDTNameStr get_RowName(int RowNr)
        {
            var h = new TDTNameStr { Data = new byte[51] };
            // Returns the row name in its own 51-byte buffer.
            System.AssignShortString(ref h.Data, GetRowName(RowNr).Data, 50);
            return h;
        }

        public void set_RowName(int RowNr, TDTNameStr HLine)
        {
            SetRowName(RowNr, HLine);
        }

        public void SortCols(int SortRowIx, bool Ascending, int LowCol, int LowRow, int HighCol, int HighRow,
            bool IncludeHeaders)
        {
            // The flag and the key row are kept for ExchangeDuringSort to read while the matrix
            // sorts and calls back on each swap.
            FSortIncludeHd = IncludeHeaders;
            FSortKeyIx = SortRowIx;
            // The matrix does the sorting and calls ExchangeDuringSort for each swap.
            NumericData.SortCols(SortRowIx, Ascending, LowCol, LowRow, HighCol, HighRow);
            // The key index is cleared so that ExchangeDuringSort sees no key outside a sort.
            FSortKeyIx = 0;
        }

        public void SortRows(int SortColIx, bool Ascending, int LowCol, int LowRow, int HighCol, int HighRow,
            bool IncludeHeaders)
        {
            // Row version of SortCols: the key is a column, and the swaps arrive as row exchanges.
            FSortIncludeHd = IncludeHeaders;
            FSortKeyIx = SortColIx;
            NumericData.SortRows(SortColIx, Ascending, LowCol, LowRow, HighCol, HighRow);
            FSortKeyIx = 0;
        }

        /// <summary>
        /// Called by NumericData for every swap its sort makes: moves the cell states (and, if
        /// the sort includes the headers, the names, attributes and scale types) with the values,
        /// then passes the swap on to OnSortExchange. The key cells move as in the matrix: also
        /// when the key row (column) lies outside first..last.
        /// </summary>
        private void ExchangeDuringSort(object Sender, byte ExchgWhat, int index1, int index2, int first, int last)
        {
            // ExchgWhat 1 means two columns were exchanged, so their state bytes swap at row v.
            // Any other value means two rows, whose states swap at column v.
            void Swap(int v)
            {
                if (ExchgWhat == 1)
                    GarveVan.Units.GarveVan.ExChange(ref FCState[index1 - 1][v - 1], ref FCState[index2 - 1][v - 1]);
                else
                    GarveVan.Units.GarveVan.ExChange(ref FCState[v - 1][index1 - 1], ref FCState[v - 1][index2 - 1]);
            }
            // Only positions first to last along the other axis swap, matching the part of the
            // matrix that moved.
            for (int v = first; v <= last; v++)
                Swap(v);
            if (FSortKeyIx > 0 && (FSortKeyIx < first || FSortKeyIx > last))
                Swap(FSortKeyIx);
            // Headers move only on request: column swaps take names, attributes and the whole
            // FVType entry, and row swaps take names and attributes.
            if (FSortIncludeHd && ExchgWhat == 1)
            {
                GarveVan.Units.GarveVan.ExChange(ref FColName[index1 - 1], ref FColName[index2 - 1]);
                GarveVan.Units.GarveVan.ExChange(ref FColAtt[index1 - 1], ref FColAtt[index2 - 1]);
                GarveVan.Units.GarveVan.ExChange(ref FVType[index1 - 1], ref FVType[index2 - 1]);
            }
            else if (FSortIncludeHd)
            {
                GarveVan.Units.GarveVan.ExChange(ref FRowName[index1 - 1], ref FRowName[index2 - 1]);
                GarveVan.Units.GarveVan.ExChange(ref FRowAtt[index1 - 1], ref FRowAtt[index2 - 1]);
            }
            // Listeners see the same exchange after the table's own arrays are in step.
            if (FOnSortExchange != null)
                FOnSortExchange(this, ExchgWhat, index1, index2, first, last);
        }

        public void SortRowAttributes(bool Ascending, int LowCol, int LowRow, int HighCol, int HighRow)
        {
            // Comb sort of rows LowRow to HighRow by attribute byte, carrying each row's name and
            // attribute and the values and states in columns LowCol to HighCol. The row range is
            // clamped into the table, but the column range is only put in order.
            if (HighRow < LowRow) GarveVan.Units.GarveVan.ExChange(ref HighRow, ref LowRow);
            if (HighCol < LowCol) GarveVan.Units.GarveVan.ExChange(ref HighCol, ref LowCol);
            if (LowRow < 1) LowRow = 1;
            if (LowRow > FNrOfRows) LowRow = FNrOfRows;
            if (HighRow < 1) HighRow = 1;
            if (HighRow > FNrOfRows) HighRow = FNrOfRows;
            int i = HighRow - LowRow;
            // Zero or one row in the range leaves everything as it is and fires nothing.
            if (i > 0)
            {
                byte j;
                bool m;
                string n;
                double k;
                if (Ascending)
                {
                    do
                    {
                        // The gap shrinks by a factor of 1.3 down to 1; the loop ends after a pass
                        // at gap 1 with no swap. Example: 10 rows give gaps 6, 4, 3, 2, 1.
                        i = checked((int)Math.Truncate(i / 1.3));
                        if (i == 0)
                        {
                            i = 1;
                        }
                        m = false;
                        for (int h = LowRow; h <= HighRow - i; h++)
                        {
                            // Ascending swaps when the earlier row's attribute is larger, and rows
                            // with equal attributes never swap.
                            if (FRowAtt[h - 1] > FRowAtt[h + i - 1])
                            {
                                // The name is kept as a string and written back through a full
                                // short-string buffer, as in ExchangeRows.
                                n = System.ShortStringToString(FRowName[h - 1].Data);
                                System.AssignShortString(ref FRowName[h - 1].Data, FRowName[h + i - 1].Data, 50);
                                byte[] buf = new byte[256];
                                System.StringToShortString(ref buf, 255, n);
                                System.AssignShortString(ref FRowName[h + i - 1].Data, buf, 50);
                                j = FRowAtt[h - 1];
                                FRowAtt[h - 1] = FRowAtt[h + i - 1];
                                FRowAtt[h + i - 1] = j;
                                for (int v = LowCol; v <= HighCol; v++)
                                {
                                    k = NumericData[v, h];
                                    NumericData[v, h] = NumericData[v, h + i];
                                    NumericData[v, h + i] = k;
                                    j = FCState[v - 1][h - 1];
                                    FCState[v - 1][h - 1] = FCState[v - 1][(h + i) - 1];
                                    FCState[v - 1][(h + i) - 1] = j;
                                    m = true;
                                }
                                // Each swap is reported as exchange kind 2, for rows h and h + i,
                                // over columns LowCol to HighCol.
                                if (FOnSortExchange != null)
                                {
                                    FOnSortExchange(this, 2, h, h + i, LowCol, HighCol);
                                }
                            }
                        }
                    } while (!(i == 1 && !m));
                }
                else
                {
                    do
                    {
                        i = checked((int)Math.Truncate(i / 1.3));
                        if (i == 0)
                        {
                            i = 1;
                        }
                        m = false;
                        for (int h = LowRow; h <= HighRow - i; h++)
                        {
                            // Descending: swaps when the earlier row's attribute is smaller.
                            if (FRowAtt[h - 1] < FRowAtt[h + i - 1])
                            {
                                n = System.ShortStringToString(FRowName[h - 1].Data);
                                System.AssignShortString(ref FRowName[h - 1].Data, FRowName[h + i - 1].Data, 50);
                                byte[] buf = new byte[256];
                                System.StringToShortString(ref buf, 255, n);
                                System.AssignShortString(ref FRowName[h + i - 1].Data, buf, 50);
                                j = FRowAtt[h - 1];
                                FRowAtt[h - 1] = FRowAtt[h + i - 1];
                                FRowAtt[h + i - 1] = j;
                                for (int v = LowCol; v <= HighCol; v++)
                                {
                                    k = NumericData[v, h];
                                    NumericData[v, h] = NumericData[v, h + i];
                                    NumericData[v, h + i] = k;
                                    j = FCState[v - 1][h - 1];
                                    FCState[v - 1][h - 1] = FCState[v - 1][(h + i) - 1];
                                    FCState[v - 1][(h + i) - 1] = j;
                                    m = true;
                                }
                                if (FOnSortExchange != null)
                                {
                                    FOnSortExchange(this, 2, h, h + i, LowCol, HighCol);
                                }
                            }
                        }
                    } while (!(i == 1 && !m));
                }
                // ChangedData fires once, only when the range held more than one row.
                ChangedData();
            }
        }

        public void SortRowNames(bool Ascending, int LowCol, int LowRow, int HighCol, int HighRow)
        {
            if (HighRow < LowRow) GarveVan.Units.GarveVan.ExChange(ref HighRow, ref LowRow);
            if (HighCol < LowCol) GarveVan.Units.GarveVan.ExChange(ref HighCol, ref LowCol);
            if (LowRow < 1) LowRow = 1;
            if (LowRow > FNrOfRows) LowRow = FNrOfRows;
            if (HighRow < 1) HighRow = 1;
            if (HighRow > FNrOfRows) HighRow = FNrOfRows;
            // Same comb sort and carrying rules as SortRowAttributes, ordered by CompareStr on the
            // row names.
            int i = HighRow - LowRow;
            if (i > 0)
            {
                byte j;
                bool m;
                string n;
                double k;
                if (Ascending)
                {
                    do
                    {
                        i = checked((int)Math.Truncate(i / 1.3));
                        if (i == 0)
                        {
                            i = 1;
                        }
                        m = false;
                        for (int h = LowRow; h <= HighRow - i; h++)
                        {
                            if (System.CompareStr(
                                System.ShortStringToString(FRowName[h - 1].Data), 
                                System.ShortStringToString(FRowName[h + i - 1].Data)) > 0)
                            {
                                n = System.ShortStringToString(FRowName[h - 1].Data);
                                System.AssignShortString(ref FRowName[h - 1].Data, FRowName[h + i - 1].Data, 50);
                                byte[] buf = new byte[256];
                                System.StringToShortString(ref buf, 255, n);
                                System.AssignShortString(ref FRowName[h + i - 1].Data, buf, 50);
                                j = FRowAtt[h - 1];
                                FRowAtt[h - 1] = FRowAtt[h + i - 1];
                                FRowAtt[h + i - 1] = j;
                                for (int v = LowCol; v <= HighCol; v++)
                                {
                                    k = NumericData[v, h];
                                    NumericData[v, h] = NumericData[v, h + i];
                                    NumericData[v, h + i] = k;
                                    j = FCState[v - 1][h - 1];
                                    FCState[v - 1][h - 1] = FCState[v - 1][(h + i) - 1];
                                    FCState[v - 1][(h + i) - 1] = j;
                                    m = true;
                                }
                                if (FOnSortExchange != null)
                                {
                                    FOnSortExchange(this, 2, h, h + i, LowCol, HighCol);
                                }
                            }
                        }
                    } while (!(i == 1 && !m));
                }
                else
                {
                    do
                    {
                        i = checked((int)Math.Truncate(i / 1.3));
                        if (i == 0)
                        {
                            i = 1;
                        }
                        m = false;
                        for (int h = LowRow; h <= HighRow - i; h++)
                        {
                            // Descending: swaps when the earlier name compares lower.
                            if (System.CompareStr(
                                System.ShortStringToString(FRowName[h - 1].Data), 
                                System.ShortStringToString(FRowName[h + i - 1].Data)) < 0)
                            {
                                n = System.ShortStringToString(FRowName[h - 1].Data);
                                System.AssignShortString(ref FRowName[h - 1].Data, FRowName[h + i - 1].Data, 50);
                                byte[] buf = new byte[256];
                                System.StringToShortString(ref buf, 255, n);
                                System.AssignShortString(ref FRowName[h + i - 1].Data, buf, 50);
                                j = FRowAtt[h - 1];
                                FRowAtt[h - 1] = FRowAtt[h + i - 1];
                                FRowAtt[h + i - 1] = j;
                                for (int v = LowCol; v <= HighCol; v++)
                                {
                                    k = NumericData[v, h];
                                    NumericData[v, h] = NumericData[v, h + i];
                                    NumericData[v, h + i] = k;
                                    j = FCState[v - 1][h - 1];
                                    FCState[v - 1][h - 1] = FCState[v - 1][(h + i) - 1];
                                    FCState[v - 1][(h + i) - 1] = j;
                                    m = true;
                                }
                                if (FOnSortExchange != null)
                                {
                                    FOnSortExchange(this, 2, h, h + i, LowCol, HighCol);
                                }
                            }
                        }
                    } while (!(i == 1 && !m));
                }
                ChangedData();
            }
        }

        public void SetAllCellStates(byte CellState)
        {
            // Overwrites every state, marks and empty bits alike, without per-cell change checks.
            // One ChangedSetup follows.
            for (int h = 1; h <= NrOfColumns; h++)
            {
                for (int j = 1; j <= NrOfRows; j++)
                {
                    FCState[h - 1][j - 1] = CellState;
                }
            }
            ChangedSetup();
        }

        public int FindColIndex(TDTNameStr ColID)
        {
            // The buffer is cloned so the normalizing below writes into a private copy and the
            // caller's TDTNameStr keeps its text.
            ColID.Data = (byte[])ColID.Data.Clone();
            byte[] buf = new byte[256];
            // The key and every column name pass through StripLTBlanks and UpperCase before
            // comparing, so the match ignores case.
            System.StringToShortString(ref buf, 255,
                SysUtils.UpperCase(GalroLix.Units.GalroLix.StripLTBlanks(
                System.ShortStringToString(ColID.Data))));
            System.AssignShortString(ref ColID.Data, buf, 50);
            int h = 0;
            bool found = false;
            while (!found && h < FNrOfCols)
            {
                h++;
                if (System.CompareStr(
                    SysUtils.UpperCase(GalroLix.Units.GalroLix.StripLTBlanks(System.ShortStringToString(GetColName(h).Data))), 
                    System.ShortStringToString(ColID.Data)) == 0)
                {
                    found = true;
                }
            }
            // The first matching column wins, and 0 means no match.
            return found ? h : 0;
        }

        public int FindRowIndex(TDTNameStr RowID)
        {
            // Same clone-and-normalize step as FindColIndex, applied to row names.
            RowID.Data = (byte[])RowID.Data.Clone();
            byte[] buf = new byte[256];
            System.StringToShortString(ref buf, 255,
                SysUtils.UpperCase(GalroLix.Units.GalroLix.StripLTBlanks(
                System.ShortStringToString(RowID.Data))));
            System.AssignShortString(ref RowID.Data, buf, 50);
            int h = 0;
            bool found = false;
            while (!found && h < FNrOfRows)
            {
                h++;
                if (System.CompareStr(
                    SysUtils.UpperCase(GalroLix.Units.GalroLix.StripLTBlanks(System.ShortStringToString(GetRowName(h).Data))), 
                    System.ShortStringToString(RowID.Data)) == 0)
                {
                    found = true;
                }
            }
            // The first matching row wins, and 0 means no match.
            return found ? h : 0;
        }

        public int ReadFromASC(string FName, int PosX, int PosY, bool ReplaceIDs)
        {
            // Every ReadFromASC overload only raises ESDLError with its message from
            // GetLightEdMsg, and nothing is read.
            throw new BelsaRel.ESDLError(
                GalroLix.Units.GalroLix.GetLightEdMsg("TDataTable.ReadFromASC"));
        }

        public int ReadFromASC(TStream InStream, int PosX, int PosY, bool ReplaceIDs)
        {
            throw new BelsaRel.ESDLError(
                GalroLix.Units.GalroLix.GetLightEdMsg("TDataTable.ReadFromASC"));
        }

        public int ReadFromASC(TClipboard ClipBd, int PosX, int PosY, bool ReplaceIDs)
        {
            throw new BelsaRel.ESDLError(
                GalroLix.Units.GalroLix.GetLightEdMsg("TDataTable.ReadFromASC"));
        }

        public void UnmarkAllCells()
        {
            for (int h = 1; h <= NrOfColumns; h++)
            {
                for (int j = 1; j <= NrOfRows; j++)
                {
                    // Keeps the low six bits (mask 63), so the empty and number bits survive and
                    // values 64 and 128 are cleared. State 194 becomes 2.
                    FCState[h - 1][j - 1] = unchecked((byte)(FCState[h - 1][j - 1] & 63));
                }
            }
            ChangedSetup();
        }

        [Browsable(true)]
        public string Comment
        {
            get
            {
                return FComment;
            }
            set
            {
                // Assignments go through SetFComment, so stored comments lack control characters
                // and every assignment fires ChangedSetup.
                SetFComment(value);
            }
        }

        [Browsable(true)]
        public int NrOfColumns
        {
            get
            {
                return FNrOfCols;
            }
            set
            {
                // Routes through SetNrCols, which adds or drops columns at the end and fires
                // OnResize when the count changes.
                SetNrCols(value);
            }
        }

        [Browsable(true)]
        public int NrOfRows
        {
            get
            {
                return FNrOfRows;
            }
            set
            {
                // Routes through SetNrRows, which adds or drops rows at the end.
                SetNrRows(value);
            }
        }

        /// <summary>
        /// These accessors lock on the instance. Each event holds one handler, so add replaces any
        /// earlier one instead of chaining.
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
                // Remove clears the handler only when it equals the one given, and a different
                // delegate leaves it in place.
                if (object.Equals(get_OnChange(), value))
                {
                    set_OnChange(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChangeSetup()
        {
            return FOnChangeSetup;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChangeSetup(TNotifyEvent Value)
        {
            FOnChangeSetup = Value;
        }

        public event TNotifyEvent OnChangeSetup
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnChangeSetup(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnChangeSetup(), value))
                {
                    set_OnChangeSetup(null);
                }
            }
        }

        /// <summary>
        /// The resize handler receives old columns, old rows, new columns and new rows, in that
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDataTableResizeEvent get_OnResize()
        {
            return FOnResize;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnResize(TDataTableResizeEvent Value)
        {
            FOnResize = Value;
        }

        public event TDataTableResizeEvent OnResize
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnResize(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnResize(), value))
                {
                    set_OnResize(null);
                }
            }
        }

        /// <summary>
        /// The sort-exchange handler is called from ExchangeDuringSort and from the row sorts, with
        /// the kind, both indexes and the range.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public BelsaRel.TSortExchgEvent get_OnSortExchange()
        {
            return FOnSortExchange;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSortExchange(BelsaRel.TSortExchgEvent Value)
        {
            FOnSortExchange = Value;
        }

        public event BelsaRel.TSortExchgEvent OnSortExchange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnSortExchange(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnSortExchange(), value))
                {
                    set_OnSortExchange(null);
                }
            }
        }

        // Component and persistent behaviour routed through the VCL helpers
        [return: TComponentName]
        protected internal string GetName()
        {
            // The component's name, tag, ownership and streaming behaviour are handled by
            // TComponentHelper, with this instance passed in.
            return TComponentHelper.GetName(this);
        }

        public string Name
        {
            [return: TComponentName]
            get
            {
                return GetName();
            }
            [param: In, TComponentName]
            set
            {
                SetName(value);
            }
        }

        /// <summary>
        /// The virtual members hold the behaviour, and the explicit IVclComponent and
        /// IVclPersistent implementations below only forward to them, so an override in a subclass
        /// also serves calls made through those interfaces.
        /// </summary>
        protected internal virtual void SetName([In] [TComponentName] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }

        void IVclComponent.SetName(string NewName)
        {
            this.SetName(NewName);
        }

        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }

        [return: Borland.Vcl.Variant]
        protected internal object GetTag()
        {
            // The tag is held by TComponentHelper, not in a field of this class.
            return TComponentHelper.GetTag(this);
        }

        [Browsable(true)]
        [Borland.Vcl.Variant]
        public object Tag
        {
            [return: Borland.Vcl.Variant]
            get
            {
                return GetTag();
            }
            [param: Borland.Vcl.Variant]
            set
            {
                SetTag(value);
            }
        }

        protected internal void SetTag([Borland.Vcl.Variant] object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        protected internal void ChangeName([In] [TComponentName] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }

        /// <summary>
        /// Property definitions for streaming come from TComponentHelper, and nothing here adds the
        /// table's values or names to them.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        void IVclPersistent.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        void IVclComponent.GetChildren(TGetChildProc Proc, Component Root)
        {
            this.GetChildren(Proc, Root);
        }

        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }

        Component IVclComponent.GetChildOwner()
        {
            return this.GetChildOwner();
        }

        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        Component IVclComponent.GetChildParent()
        {
            return this.GetChildParent();
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        MarshalByRefObject IVclPersistent.GetOwner()
        {
            return this.GetOwner();
        }

        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }

        protected internal void HandleDisposed(object Sender, EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        /// <summary>
        /// Load completion is left to TComponentHelper, and no table state is rebuilt here.
        /// </summary>
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }

        void IVclComponent.Loaded()
        {
            this.Loaded();
        }

        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
        }

        void IVclComponent.Notification(Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }

        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        void IVclComponent.PaletteCreated()
        {
            this.PaletteCreated();
        }

        /// <summary>
        /// Reading and writing component state go to TComponentHelper, and WriteState below does
        /// the same.
        /// </summary>
        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        void IVclComponent.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }

        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
        {
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }

        protected internal void SetInline(bool Value)
        {
            TComponentHelper.SetInline(this, Value);
        }

        protected internal void SetDesignInstance(bool Value)
        {
            TComponentHelper.SetDesignInstance(this, Value);
        }

        protected internal virtual void SetChildOrder(Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void IVclComponent.SetChildOrder(Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }

        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }

        void IVclComponent.Updating()
        {
            this.Updating();
        }

        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        void IVclComponent.Updated()
        {
            this.Updated();
        }

        protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void IVclComponent.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        void IVclComponent.ValidateContainer(Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void IVclComponent.ValidateInsert(Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }

        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }

        void IVclComponent.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }

        /// <summary>
        /// The remaining public members forward to TComponentHelper with this instance as the
        /// component.
        /// </summary>
        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }

        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }

        public virtual bool ExecuteAction(TBasicAction Action)
        {
            return TComponentHelper.ExecuteAction(this, Action);
        }

        public Component FindComponent([In] string AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }

        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }

        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }

        public TComponentEnumerator GetEnumerator()
        {
            return TComponentHelper.GetEnumerator(this);
        }

        public virtual Component GetParentComponent()
        {
            return TComponentHelper.GetParentComponent(this);
        }

        public virtual string GetNamePath()
        {
            return TComponentHelper.GetNamePath(this);
        }

        public virtual bool HasParent()
        {
            return TComponentHelper.HasParent(this);
        }

        public void InsertComponent(Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }

        public void RemoveComponent(Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }

        public virtual void SetParentComponent(Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }

        public void SetSubComponent(bool IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }

        public virtual bool UpdateAction(TBasicAction Action)
        {
            return TComponentHelper.UpdateAction(this, Action);
        }

        public bool IsImplementorOf([In] [Borland.Delphi.IInterface] object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface([In] [Borland.Delphi.IInterface] object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }

        public static void ChangeComponentName(Component Instance, [In] string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }

        public static void SetComponentParent(Component Instance, Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        /// <summary>
        /// Assign and AssignTo go through TPersistentHelper. CopyContentsFrom is the method in this
        /// class that copies another table's content.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IVclPersistent.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Free goes through TObjectHelper.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(ObjectClass))]
        public ObjectClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The class-level methods take the DataTableClass metaclass as Self and pass it on as an
        /// ObjectClass to TObjectHelper.
        /// </summary>
        [TMethodAttribute(4u)]
        public static string ClassName(DataTableClass Self)
        {
            return TObjectHelper.ClassName((ObjectClass)Self);
        }

        [TMethodAttribute(4u)]
        public static bool ClassNameIs(DataTableClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs((ObjectClass)Self, Name);
        }

        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(ObjectClass))]
        public static ObjectClass ClassParent(DataTableClass Self)
        {
            return TObjectHelper.ClassParent((ObjectClass)Self);
        }

        [TMethodAttribute(4u)]
        public static Type ClassInfo(DataTableClass Self)
        {
            return TObjectHelper.ClassInfo((ObjectClass)Self);
        }

        [TMethodAttribute(4u)]
        public static bool InheritsFrom(DataTableClass Self, ObjectClass AClass)
        {
            return TObjectHelper.InheritsFrom((ObjectClass)Self, AClass);
        }

        [TMethodAttribute(4u)]
        public static global::System.Reflection.MemberInfo MethodAddress(DataTableClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress((ObjectClass)Self, AName);
        }

        [TMethodAttribute(4u)]
        public static string MethodName(DataTableClass Self, global::System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName((ObjectClass)Self, ACode);
        }

        /// <summary>
        /// Instance-level reflection and message dispatch forward to TObjectHelper.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
