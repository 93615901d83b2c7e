/*
 * Keeps a grid of short strings, columns 0..NrOfColumns by rows 1..NrOfRows, as a VCL component.
 * Cell text is packed into 32768-byte pools, and each cell holds only a pool/offset address. The
 * cell and row-attribute accessors map a logical row to a physical row through FSortIx, so Sort,
 * SortOrder and UnSort reorder rows without moving data, and CommitSorting later makes the
 * physical layout match. Writes that do not fit their old slot leave dead bytes behind, and
 * GarbageCollection squeezes them out pool by pool. Resize and everything built on it reset the
 * row order to identity, which is why InsertRow and RemoveRow save and rebuild FSortIx around it.
 * The remaining members forward component and class behaviour to the Borland VCL helpers.
 */
using Borland.Delphi;
using Borland.Vcl;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace GalmeRix
{
  [TUnitName("GalmeRix")]
  public partial class TStringArray : Component, System.IDisposable, Borland.Vcl.IComponentVirtuals, Borland.Vcl.IPersistentVirtuals
  {
      /// <summary>
      /// FNCol is the highest column index, so there are FNCol+1 columns counting column 0. FNRow
      /// is the row count; Resize refuses counts below 1. FNumPoolAddr counts the pools in
      /// FStgPool. FAllocRowsBy is the row growth step. FRAllocated is the row capacity of every
      /// per-row array, computed as a multiple of FAllocRowsBy at the last allocation.
      /// </summary>
      internal int FNCol, FNRow, FNumPoolAddr, FAllocRowsBy, FRAllocated;
      /// <summary>
      /// FSortIx maps a 1-based logical row to a 1-based physical row and must stay a permutation
      /// of 1..FNRow. FFirstFree holds, per pool, the 1-based offset of the first unused byte.
      /// </summary>
      internal int[] FSortIx, FFirstFree;
      /// <summary>
      /// FPoiArray[col][physicalRow-1] is a cell address: the 1-based pool number in the high 16
      /// bits and the 1-based byte offset in the low 16 bits, with 0 meaning an empty cell. For
      /// example, pool 2 at offset 5 is stored as 131077.
      /// </summary>
      internal int[][] FPoiArray;
      /// <summary>
      /// Each pool holds strings back to back, each as a length byte followed by that many bytes,
      /// so one string stores at most 255 bytes.
      /// </summary>
      internal byte[][] FStgPool;
      /// <summary>
      /// FRowAttrib is indexed by physical row and moves with the row data. FColAttrib covers only
      /// columns 1..FNCol; column 0 has no attribute.
      /// </summary>
      internal byte[] FRowAttrib, FColAttrib;
      /// <summary>
      /// Each event field holds at most one handler, because the event accessors further down
      /// replace the handler rather than chain it.
      /// </summary>
      internal TNotifyEvent FOnChange;
      internal BelsaRel.TOnPercentDoneEvent FOnPercentDone;
      internal TBeforeSortExchgEvent FOnBefSortExc;
      /// <summary>
      /// Lets Dispose run the base disposal only once.
      /// </summary>
      internal bool Disposed_;

    static TStringArray()
    {
      // Forces the GalmeRix unit's class constructor to run before any TStringArray is used, so
      // unit-level setup is in place first.
      RuntimeHelpers.RunClassConstructor(typeof(GalmeRix.Units.GalmeRix).TypeHandle);
    }

    private static string ShortToStr(ShortString s)
    {
      // A missing buffer and a zero length byte both give the empty string.
      if (s.Data == null || s.Data[0] == 0)
        return "";
      // Byte 0 is the length, and the bytes after it are decoded with Encoding.Default, so the
      // resulting text depends on the platform's default encoding.
      return System.Text.Encoding.Default.GetString(s.Data, 1, s.Data[0]);
    }

    internal double GetAsNumber(int c, int r)
    {
      // The cell text goes through StripLTBlanks and then ReplaceCharInString with ',' and '.'.
      // Parsing then uses the invariant culture, so the result does not depend on the current
      // locale.
      string text = EvraNix.Units.EvraNix.ReplaceCharInString(GalmeRix.Units.GalmeRix.StripLTBlanks(ShortToStr(this.GetString(c, r))), ',', '.');
      // Text that is empty at this point counts as 0 rather than raising.
      if (Borland.Vcl.Units.SysUtils.CompareStr(text, "") == 0)
        return 0.0;
      double value;
      // Any other text that is not a valid float raises EGalmeRixError. The message includes the
      // column, the row and the raw cell text.
      if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
        throw new EGalmeRixError("Class TStringArray: invalid numeric string: [" + Borland.Vcl.Units.SysUtils.IntToStr(c) + "," + Borland.Vcl.Units.SysUtils.IntToStr(r) + "]: " + ShortToStr(this.GetString(c, r)));
      return value;
    }

    internal int GetSortOrder(int ix)
    {
      // Returns the physical row that logical row ix currently shows, or -1 when ix is outside
      // 1..FNRow.
      if (ix < 1 || ix > this.FNRow)
        return -1;
      return this.FSortIx[ix - 1];
    }

    internal ShortString GetString(int c, int r)
    {
      ShortString result = new ShortString();
      // A 256-byte buffer fits any stored length from 0 to 255. Out-of-range cells and unset cells
      // come back with length byte 0.
      result.Data = new byte[256];
      if (r >= 1 && r <= this.FNRow && c >= 0 && c <= this.FNCol)
      {
        // Only the row goes through FSortIx; the column is used as given.
        r = this.FSortIx[r - 1];
        int address = this.FPoiArray[c][r - 1];
        if (address != 0)
        {
          // For example, address 131077 gives pool 2 and offset 5. The length byte sits at index
          // offset-1 and the characters follow it.
          int pool = (int)((uint)address >> 16);
          int offset = address & 65535;
          int length = this.FStgPool[pool - 1][offset - 1];
          result.Data[0] = (byte)length;
          for (int i = 1; i <= length; i++)
            result.Data[i] = this.FStgPool[pool - 1][offset + i - 1];
        }
      }
      return result;
    }

    internal void SetString(int c, int r, ShortString s)
    {
      if (r >= 1 && r <= this.FNRow && c >= 0 && c <= this.FNCol)
      {
        r = this.FSortIx[r - 1];
        // s.Data[0] is the new length, and s.Data must hold at least that many bytes after it.
        int length = s.Data[0];
        int address = this.FPoiArray[c][r - 1];
        if (address != 0)
        {
          int pool = (int)((uint)address >> 16);
          int offset = address & 65535;
          // A longer string cannot reuse the slot, so StoreString places a new copy and the old
          // bytes become dead space until GarbageCollection. An equal or shorter string is written
          // in place: replacing "hello" with "hi" sets the length byte to 2 and leaves three
          // trailing bytes unused.
          if (length > this.FStgPool[pool - 1][offset - 1])
          {
            this.StoreString(c, r, s);
          }
          else
          {
            this.FStgPool[pool - 1][offset - 1] = (byte)length;
            for (int i = 1; i <= length; i++)
              this.FStgPool[pool - 1][offset + i - 1] = s.Data[i];
          }
        }
        else
        {
          // An unset cell has no slot yet, so storage is allocated for it, even for a zero-length
          // string.
          this.StoreString(c, r, s);
        }
        // Changed fires only for an in-range cell; out-of-range writes are ignored without notice.
        this.Changed();
      }
    }

    /// <summary>
    /// Appends s to the first pool with room, or to a new pool when none has room, and points the
    /// cell at it. Here r is already a physical row.
    /// </summary>
    private void StoreString(int c, int r, ShortString s)
    {
      int length = s.Data[0];
      int pool = 0;
      int offset;
      do
      {
        pool = pool + 1;
        offset = this.FFirstFree[pool - 1];
      }
      while (pool != this.FNumPoolAddr && 32768 - offset <= length);
      if (32768 - offset > length)
      {
        this.FPoiArray[c][r - 1] = (pool << 16) + offset;
        // The free offset moves past the length byte and the characters, that is, offset + length
        // + 1.
        this.FFirstFree[pool - 1] = offset + length + 1;
        this.FStgPool[pool - 1][offset - 1] = (byte)length;
        for (int i = 1; i <= length; i++)
          this.FStgPool[pool - 1][offset + i - 1] = s.Data[i];
      }
      else
      {
        // No existing pool had room, so a new zero-filled 32768-byte pool is added to hold the
        // string.
        this.FNumPoolAddr++;
        System.Array.Resize(ref this.FFirstFree, this.FNumPoolAddr);
        // Only slots beyond the old pool array get new buffers; existing pools keep their
        // contents.
        int oldCount = this.FStgPool == null ? 0 : System.Math.Min(this.FStgPool.Length, this.FNumPoolAddr);
        System.Array.Resize(ref this.FStgPool, this.FNumPoolAddr);
        for (int i = oldCount; i < this.FNumPoolAddr; i++)
          this.FStgPool[i] = new byte[32768];
        // The string starts at offset 1 of the new pool, so the next free offset is length + 2.
        // For a length of 10 that is 12.
        this.FPoiArray[c][r - 1] = (this.FNumPoolAddr << 16) + 1;
        this.FFirstFree[this.FNumPoolAddr - 1] = length + 2;
        this.FStgPool[this.FNumPoolAddr - 1][0] = (byte)length;
        for (int i = 1; i <= length; i++)
          this.FStgPool[this.FNumPoolAddr - 1][i] = s.Data[i];
      }
    }

    /// <summary>
    /// Reallocates every per-row and per-column array for nc columns and nr rows, rounding row
    /// capacity up to a multiple of FAllocRowsBy. Array.Resize keeps the existing entries.
    /// </summary>
    private bool ResizeRow(int nc, int nr)
    {
      // With FAllocRowsBy at 10, nr 23 gives (22 / 10 + 1) * 10 = 30, nr 30 gives 30 and nr 31
      // gives 40. FAllocRowsBy must be positive because it is the divisor.
      int allocated = ((nr - 1) / this.FAllocRowsBy + 1) * this.FAllocRowsBy;
      bool success;
      try
      {
        // A new column slot starts null, and Array.Resize on a null reference creates a fresh
        // array, so new columns start with all addresses 0.
        System.Array.Resize(ref this.FPoiArray, nc + 1);
        for (int col = 0; col <= nc; col++)
          System.Array.Resize(ref this.FPoiArray[col], allocated);
        System.Array.Resize(ref this.FRowAttrib, allocated);
        System.Array.Resize(ref this.FColAttrib, nc);
        System.Array.Resize(ref this.FSortIx, allocated);
        // The row order is reset to identity for all nr rows, which drops any pending sort order.
        for (int row = 1; row <= nr; row++)
          this.FSortIx[row - 1] = row;
        this.FNCol = nc;
        this.FNRow = nr;
        this.FRAllocated = allocated;
        success = true;
      }
      catch (System.Exception)
      {
        // Any exception, for example running out of memory, leaves FNCol, FNRow and FRAllocated
        // unchanged and reports false. Arrays already resized keep their new lengths.
        success = false;
      }
      return success;
    }

    internal byte GetRowAttrib(int r)
    {
      byte attrib = 0;
      if (r >= 1 && r <= this.FNRow)
      {
        // Row attributes follow the logical row through FSortIx, so they travel with the data when
        // the order changes.
        r = this.FSortIx[r - 1];
        attrib = this.FRowAttrib[r - 1];
      }
      return attrib;
    }

    internal void SetRowAttrib(int r, byte b)
    {
      if (r >= 1 && r <= this.FNRow)
      {
        r = this.FSortIx[r - 1];
        this.FRowAttrib[r - 1] = b;
        this.Changed();
      }
    }

    internal byte GetColAttrib(int c)
    {
      byte attrib = 0;
      // Column 0 and out-of-range columns read as 0, because index c-1 covers only 1..FNCol.
      if (c >= 1 && c <= this.FNCol)
        attrib = this.FColAttrib[c - 1];
      return attrib;
    }

    internal void SetColAttrib(int c, byte b)
    {
      if (c >= 1 && c <= this.FNCol)
      {
        // Only columns 1..FNCol store the value and fire Changed.
        this.FColAttrib[c - 1] = b;
        this.Changed();
      }
    }

    internal void SetNrCols(int NrCols)
    {
      // Goes through Resize with the current row count, so it resets the row order and can raise
      // ESDLError from the size limit.
      this.Resize(NrCols, this.FNRow);
    }

    internal void SetNrRows(int NrRows)
    {
      this.Resize(this.FNCol, NrRows);
    }

    internal void SetSortOrder(int ix, int position)
    {
      // Only the range is checked. The caller must keep FSortIx a permutation, since the accessors
      // index through it and a duplicated position makes two logical rows show the same data.
      if (ix >= 1 && ix <= this.FNRow && position >= 1 && position <= this.FNRow)
        this.FSortIx[ix - 1] = position;
    }

    internal void SetAllocRowsBy(int NrAllocRows)
    {
      // Only stored here; the new step takes effect at the next reallocation by ResizeRow.
      this.FAllocRowsBy = NrAllocRows;
    }

    /// <summary>
    /// Scans logical rows top to bottom and, within each row, columns left to right, stopping at
    /// the first hit. The hit's column and row go to Col and row; on a miss both are left
    /// untouched.
    /// </summary>
    internal bool FindCellIntern(string FindStr, bool MatchCase, int ColLow, int ColHigh, int RowLow, int RowHigh, ref int Col, ref int row, bool Exact)
    {
      if (!MatchCase)
        FindStr = Borland.Vcl.Units.SysUtils.LowerCase(FindStr);
      // Either column bound at -1 selects columns 0..FNCol, while rows need both bounds at -1 to
      // select 1..FNRow. Every bound is then clamped into range.
      if (ColLow == -1 || ColHigh == -1)
      {
        ColLow = 0;
        ColHigh = this.FNCol;
      }
      if (RowLow == -1 && RowHigh == -1)
      {
        RowLow = 1;
        RowHigh = this.FNRow;
      }
      if (ColLow < 0)
        ColLow = 0;
      if (ColLow > this.FNCol)
        ColLow = this.FNCol;
      if (ColHigh < 0)
        ColHigh = 0;
      if (ColHigh > this.FNCol)
        ColHigh = this.FNCol;
      // Reversed bounds are swapped, so a range given high-to-low is searched the same way.
      if (ColLow > ColHigh)
      {
        int swap = ColHigh;
        ColHigh = ColLow;
        ColLow = swap;
      }
      if (RowLow < 1)
        RowLow = 1;
      if (RowLow > this.FNRow)
        RowLow = this.FNRow;
      if (RowHigh < 1)
        RowHigh = 1;
      if (RowHigh > this.FNRow)
        RowHigh = this.FNRow;
      if (RowLow > RowHigh)
      {
        int swap = RowHigh;
        RowHigh = RowLow;
        RowLow = swap;
      }
      bool found = false;
      int currentRow = RowLow - 1;
      while (!found && currentRow < RowHigh)
      {
        currentRow++;
        int currentCol = ColLow - 1;
        while (!found && currentCol < ColHigh)
        {
          currentCol++;
          string cell = ShortToStr(this.GetString(currentCol, currentRow));
          // Without MatchCase, both the target and each cell are lowercased before comparing.
          if (!MatchCase)
            cell = Borland.Vcl.Units.SysUtils.LowerCase(cell);
          if (Exact)
          {
            // Exact mode needs CompareStr equality. Otherwise a cell matches when FindStr occurs
            // in it, so "ab" is found in "Cab".
            if (Borland.Vcl.Units.SysUtils.CompareStr(FindStr, cell) == 0)
            {
              found = true;
              Col = currentCol;
              row = currentRow;
            }
          }
          else if (Borland.Delphi.Units.System.Pos(FindStr, cell) > 0)
          {
            found = true;
            Col = currentCol;
            row = currentRow;
          }
        }
      }
      return found;
    }

    protected internal void BeforeSortExchange(string InString, ref string OutString)
    {
      // The key starts as the cell text, and the OnBeforeSortExchange handler may replace it. Only
      // the sort key changes, never the stored cell.
      OutString = InString;
      if (this.FOnBefSortExc != null)
        this.FOnBefSortExc(this, InString, ref OutString);
    }

    /// <summary>
    /// Starts with one column (plus column 0), one row and one empty pool. Any allocation failure
    /// surfaces as EGalmeRixError.
    /// </summary>
    public TStringArray(Component AOwner)
    {
      // Registers the component with its owner through the VCL helper before any field is set.
      Borland.Vcl.TComponentHelper.Create(this, AOwner);
      this.FNCol = 1;
      this.FNRow = 1;
      this.FOnPercentDone = null;
      this.FOnBefSortExc = null;
      this.FNumPoolAddr = 1;
      this.FAllocRowsBy = 10;
      // With one row and a step of 10, this gives a capacity of 10.
      this.FRAllocated = ((this.FNRow - 1) / this.FAllocRowsBy + 1) * this.FAllocRowsBy;
      bool success = true;
      try
      {
        System.Array.Resize(ref this.FPoiArray, 1 + this.FNCol);
        for (int col = 0; col <= this.FNCol; col++)
          System.Array.Resize(ref this.FPoiArray[col], this.FRAllocated);
        for (int col = 0; col <= this.FNCol; col++)
          for (int row = 1; row <= this.FRAllocated; row++)
            this.FPoiArray[col][row - 1] = 0;
        System.Array.Resize(ref this.FSortIx, this.FRAllocated);
        for (int row = 1; row <= this.FRAllocated; row++)
          this.FSortIx[row - 1] = row;
        System.Array.Resize(ref this.FRowAttrib, this.FRAllocated);
        System.Array.Resize(ref this.FColAttrib, this.FNCol);
        for (int row = 1; row <= this.FRAllocated; row++)
          this.FRowAttrib[row - 1] = (byte) 0;
        System.Array.Resize(ref this.FFirstFree, 1);
        byte[][] pool = new byte[1][];
        pool[0] = new byte[32768];
        this.FStgPool = pool;
        // Offset 1 is the pool's first byte, so an empty pool has its free offset at 1.
        this.FFirstFree[0] = 1;
      }
      catch (System.Exception)
      {
        success = false;
      }
      if (!success)
        throw new EGalmeRixError("Class TStringArray: failed to initialize (out of memory)");
    }

    public virtual void Dispose()
    {
      // A second call returns at once, so the base disposal runs only once.
      if (this.Disposed_)
        return;
      base.Dispose();
      this.Disposed_ = true;
    }

    public int AddRow()
    {
      // Goes through Resize, which resets the row order to identity and raises ESDLError past the
      // size limit. The return is the row count afterwards, not whether the resize worked.
      this.SetNrRows(this.FNRow + 1);
      return this.FNRow;
    }

    [IndexerName("AsNumber")]
    [BrowsableAttribute(false)]
    public double this[int c, int r]
    {
      get
      {
        // Indexed as [column, row], with the row logical. There is no setter, so numbers are
        // written as text through the Elem accessors.
        return this.GetAsNumber(c, r);
      }
    }

    public void Changed()
    {
      if (this.FOnChange == null)
        return;
      this.FOnChange(this);
    }

    public void Clear()
    {
      // Only rows 1..FNRow are cleared; the sizes and capacity stay the same.
      for (int col = 0; col <= this.FNCol; col++)
        for (int row = 1; row <= this.FNRow; row++)
          this.FPoiArray[col][row - 1] = 0;
      for (int row = 1; row <= this.FNRow; row++)
        this.FSortIx[row - 1] = row;
      for (int row = 1; row <= this.FNRow; row++)
        this.FRowAttrib[row - 1] = (byte) 0;
      for (int col = 1; col <= this.FNCol; col++)
        this.FColAttrib[col - 1] = (byte) 0;
      // Extra pools are dropped and one fresh pool replaces them. With a single pool, its buffer
      // is kept and only the free offset is reset, so the old bytes remain but nothing points to
      // them.
      if (this.FNumPoolAddr > 1)
      {
        byte[][] pool = new byte[1][];
        pool[0] = new byte[32768];
        this.FStgPool = pool;
        System.Array.Resize(ref this.FFirstFree, 1);
        this.FNumPoolAddr = 1;
      }
      // Unlike the cell setters, Clear does not call Changed.
      this.FFirstFree[0] = 1;
    }

    [SpecialName]
    public byte get_ColAttrib(int c)
    {
      return this.GetColAttrib(c);
    }

    [SpecialName]
    public void set_ColAttrib(int c, byte b)
    {
      this.SetColAttrib(c, b);
    }

    public bool ColumnEmpty(int ACol)
    {
      bool empty = true;
      for (int row = 1; row <= this.FNRow; row++)
      {
        string cell = ShortToStr(this.GetString(ACol, row));
        // Out-of-range columns read as empty, and cells made only of spaces also count as empty.
        // Every row is scanned even after a non-blank cell is found.
        if (Borland.Vcl.Units.SysUtils.CompareStr(cell, "") != 0)
        {
          bool onlyBlanks = true;
          int length = cell == null ? 0 : cell.Length;
          for (int i = 1; i <= length; i++)
          {
            if (cell[i - 1] != ' ')
              onlyBlanks = false;
          }
          if (!onlyBlanks)
            empty = false;
        }
      }
      return empty;
    }

    public void CommitSorting()
    {
      // The physical pointers and row attributes are copied first, because rows are overwritten in
      // place while they are still being read.
      int[][] pointers = new int[1 + this.FNCol][];
      for (int col = 0; col <= this.FNCol; col++)
        pointers[col] = new int[this.FRAllocated];
      byte[] rowAttribs = new byte[this.FRAllocated];
      for (int row = 1; row <= this.FNRow; row++)
      {
        rowAttribs[row - 1] = this.FRowAttrib[row - 1];
        for (int col = 0; col <= this.FNCol; col++)
          pointers[col][row - 1] = this.FPoiArray[col][row - 1];
      }
      for (int row = 1; row <= this.FNRow; row++)
      {
        // Physical row k receives what logical row k showed. For FSortIx [3,1,2], row 1 gets old
        // row 3, row 2 gets old row 1 and row 3 gets old row 2, after which the order is identity.
        // Only addresses move; the pool bytes stay put.
        int source = this.FSortIx[row - 1];
        this.FRowAttrib[row - 1] = rowAttribs[source - 1];
        for (int col = 0; col <= this.FNCol; col++)
          this.FPoiArray[col][row - 1] = pointers[col][source - 1];
      }
      for (int row = 1; row <= this.FNRow; row++)
        this.FSortIx[row - 1] = row;
    }

    public void CopyRow(int Source, int Target)
    {
      // Both rows are logical, and if either is out of range the call does nothing.
      if (Source < 1 || Source > this.FNRow || (Target < 1 || Target > this.FNRow))
        return;
      for (int col = 0; col <= this.FNCol; col++)
        this.SetString(col, Target, this.GetString(col, Source));
      this.SetRowAttrib(Target, this.GetRowAttrib(Source));
    }

    [SpecialName]
    public ShortString get_Elem(int c, int r)
    {
      ShortString result = new ShortString();
      // GetString already builds a fresh buffer; the clone hands back another 256-byte copy.
      result.Data = (byte[])this.GetString(c, r).Data.Clone();
      return result;
    }

    [SpecialName]
    public void set_Elem(int c, int r, ShortString s)
    {
      this.SetString(c, r, s);
    }

    public void Fill(ShortString s)
    {
      s.Data = (byte[])s.Data.Clone();
      // An empty string turns into Clear, which also resets the order and attributes, drops extra
      // pools and does not fire Changed. Any other string is written into every cell, column 0
      // included.
      if (Borland.Vcl.Units.SysUtils.CompareStr(ShortToStr(s), "") == 0)
      {
        this.Clear();
      }
      else
      {
        for (int col = 0; col <= this.FNCol; col++)
          for (int row = 1; row <= this.FNRow; row++)
            this.SetString(col, row, s);
      }
    }

    public bool FindCell(
      string FindStr,
      bool MatchCase,
      int ColLow,
      int ColHigh,
      int RowLow,
      int RowHigh,
      ref int Col,
      ref int row)
    {
      // Substring mode: a cell matches when it contains FindStr.
      return this.FindCellIntern(FindStr, MatchCase, ColLow, ColHigh, RowLow, RowHigh, ref Col, ref row, false);
    }

    public bool FindCellExact(
      string FindStr,
      bool MatchCase,
      int ColLow,
      int ColHigh,
      int RowLow,
      int RowHigh,
      ref int Col,
      ref int row)
    {
      // Whole-cell mode: the cell must equal FindStr, after lowercasing both unless MatchCase is
      // set.
      return this.FindCellIntern(FindStr, MatchCase, ColLow, ColHigh, RowLow, RowHigh, ref Col, ref row, true);
    }

    /// <summary>
    /// Binary search over the logical rows of one column. The column must already be ordered by
    /// CompareStr on its text (lowercased when MatchCase is false) in the direction ColIsAscending
    /// gives. On success, row is the first of any run of equal cells.
    /// </summary>
    public bool FindCellInSortedColumn(
      string FindStr,
      bool MatchCase,
      int ColIx,
      int RowLow,
      int RowHigh,
      bool ColIsAscending,
      ref int row)
    {
      if (!MatchCase)
        FindStr = Borland.Vcl.Units.SysUtils.LowerCase(FindStr);
      if (RowLow == -1 && RowHigh == -1)
      {
        RowLow = 1;
        RowHigh = this.FNRow;
      }
      if (ColIx < 0)
        ColIx = 0;
      if (ColIx > this.FNCol)
        ColIx = this.FNCol;
      if (RowLow < 1)
        RowLow = 1;
      if (RowLow > this.FNRow)
        RowLow = this.FNRow;
      if (RowHigh < 1)
        RowHigh = 1;
      if (RowHigh > this.FNRow)
        RowHigh = this.FNRow;
      if (RowLow > RowHigh)
      {
        int swap = RowHigh;
        RowHigh = RowLow;
        RowLow = swap;
      }
      bool found = false;
      string cell;
      // row is written before searching, so it changes even when nothing is found; callers must
      // check the result.
      row = (RowHigh + RowLow) / 2;
      while (!found && RowLow != RowHigh)
      {
        row = (RowHigh + RowLow) / 2;
        cell = ShortToStr(this.GetString(ColIx, row));
        if (!MatchCase)
          cell = Borland.Vcl.Units.SysUtils.LowerCase(cell);
        if (Borland.Vcl.Units.SysUtils.CompareStr(cell, FindStr) == 0)
          found = true;
        else if (Borland.Vcl.Units.SysUtils.CompareStr(FindStr, cell) < 0 ^ ColIsAscending)
          RowLow = row + 1;
        else
          RowHigh = row;
      }
      // The loop can end with RowLow never compared, so that last candidate is checked here.
      if (!found)
      {
        cell = ShortToStr(this.GetString(ColIx, RowLow));
        if (!MatchCase)
          cell = Borland.Vcl.Units.SysUtils.LowerCase(cell);
        if (Borland.Vcl.Units.SysUtils.CompareStr(cell, FindStr) == 0)
        {
          found = true;
          row = RowLow;
        }
      }
      // Walks back to the first equal row. Ascending a, b, b, b, c searched for "b" first probes
      // row 3, then steps to row 2 and stops at "a", returning 2.
      if (found && row > 1)
      {
        do
        {
          cell = ShortToStr(this.GetString(ColIx, row - 1));
          if (!MatchCase)
            cell = Borland.Vcl.Units.SysUtils.LowerCase(cell);
          if (Borland.Vcl.Units.SysUtils.CompareStr(cell, FindStr) == 0)
            row = row - 1;
        }
        while (Borland.Vcl.Units.SysUtils.CompareStr(cell, FindStr) == 0 && row > 1);
      }
      return found;
    }

    /// <summary>
    /// Compacts each pool in turn, moving the strings that cells still point to to the front, in
    /// column then physical-row order, and rewriting their addresses. Strings never move between
    /// pools, and no pool is released.
    /// </summary>
    public void GarbageCollection()
    {
      // One scratch buffer serves every pool. Bytes past a pool's new free offset may hold
      // leftovers from an earlier pool, but nothing points to them.
      byte[] buffer = new byte[32768];
      for (int pool = 1; pool <= this.FNumPoolAddr; pool++)
      {
        int nextFree = 1;
        for (int col = 0; col <= this.FNCol; col++)
        {
          for (int row = 1; row <= this.FNRow; row++)
          {
            // Physical rows are scanned directly, so the current sort order has no effect here.
            int address = this.FPoiArray[col][row - 1];
            if (address != 0)
            {
              int addressPool = (int)((uint)address >> 16);
              if (addressPool == pool)
              {
                int offset = 65535 & address;
                byte length = this.FStgPool[addressPool - 1][offset - 1];
                // The loop runs from 0 to length, so the length byte is copied along with the
                // characters. A 5-byte string takes 6 bytes and moves nextFree from 1 to 7.
                for (int i = 0; i <= length; i++)
                  buffer[nextFree + i - 1] = this.FStgPool[addressPool - 1][offset + i - 1];
                // -65536 & address keeps the pool number in the high 16 bits, and the new offset
                // fills the low bits.
                this.FPoiArray[col][row - 1] = (-65536 & address) + nextFree;
                nextFree = nextFree + length + 1;
              }
            }
          }
        }
        // The compacted image replaces the whole pool, and the free offset drops to just past the
        // last kept string.
        System.Array.Copy(buffer, this.FStgPool[pool - 1], 32768);
        this.FFirstFree[pool - 1] = nextFree;
      }
    }

    /// <summary>
    /// Puts an empty row at logical position r; the logical rows from r onward move down by one and
    /// keep their text.
    /// </summary>
    public void InsertRow(int r)
    {
      if (r < 1 || r > this.FNRow)
        return;
      int logicalRow = r;
      // From here, r names the physical row that logical row r showed. The new empty physical row
      // takes that place, and the physical rows from it onward shift down by one.
      r = this.FSortIx[r - 1];
      // The order is saved before the resize, which resets it.
      int[] savedOrder = new int[this.FNRow + 1];
      for (int row = 1; row <= this.FNRow; row++)
      {
        savedOrder[row - 1] = this.FSortIx[row - 1];
        // With FSortIx at identity, the GetString and SetString calls below address physical rows
        // directly.
        this.FSortIx[row - 1] = row;
      }
      this.SetNrRows(this.FNRow + 1);
      // Rows are copied from the bottom up so that no source is overwritten before it is read.
      // Each cell copy goes through SetString and fires Changed.
      for (int row = this.FNRow; row >= r + 1; row--)
      {
        for (int col = 0; col <= this.FNCol; col++)
          this.SetString(col, row, this.GetString(col, row - 1));
        this.SetRowAttrib(row, this.GetRowAttrib(row - 1));
      }
      for (int col = 0; col <= this.FNCol; col++)
      {
        ShortString empty = new ShortString();
        empty.Data = new byte[] { 0 };
        // A cell that already had storage keeps its slot with length 0, while an unset cell gets a
        // one-byte slot.
        this.SetString(col, r, empty);
      }
      this.SetRowAttrib(r, (byte) 0);
      // The order is rebuilt in four steps: restore it, open a gap at logicalRow, bump every
      // physical index at or after r, and point logicalRow at r. For order [3,1,2], InsertRow(2)
      // with physical 1 goes [3,1,2,0], then [3,1,1,2], then [4,2,2,3], then [4,1,2,3].
      for (int row = 1; row <= this.FNRow; row++)
        this.FSortIx[row - 1] = savedOrder[row - 1];
      for (int row = this.FNRow; row >= logicalRow + 1; row--)
        this.FSortIx[row - 1] = this.FSortIx[row - 2];
      for (int row = 1; row <= this.FNRow; row++)
      {
        if (this.FSortIx[row - 1] >= r)
          this.FSortIx[row - 1]++;
      }
      this.FSortIx[logicalRow - 1] = r;
    }

    public bool LoadFromXMLFile(string FName, string DataID)
    {
      // Raises ESDLError with a message from GetLightEdMsg unconditionally, so the method never
      // returns a value.
      throw new BelsaRel.ESDLError(GalmeRix.Units.GalmeRix.GetLightEdMsg("TStringArray.LoadFromXMLFile"));
    }

    [BrowsableAttribute(false)]
    public int NumBuffers
    {
      get
      {
        // Grows each time StoreString needs a new pool; only Clear brings it back to 1.
        return this.FNumPoolAddr;
      }
    }

    public bool ReadFromOpenXMLFile(ref Borland.Delphi.Text InFile, string DataID)
    {
      // Raises ESDLError in the same way as LoadFromXMLFile; InFile is not read.
      throw new BelsaRel.ESDLError(GalmeRix.Units.GalmeRix.GetLightEdMsg("TStringArray.ReadFromOpenXMLFile"));
    }

    public void RemoveRow(int r)
    {
      if (r < 1 || r > this.FNRow)
        return;
      // With one row left, the row is blanked instead of removed, because Resize refuses a row
      // count below 1.
      if (this.FNRow > 1)
      {
        int logicalRow = r;
        r = this.FSortIx[r - 1];
        // Sized to the full capacity so that it can carry the order both before and after the
        // shrink.
        int[] savedOrder = new int[this.FRAllocated];
        for (int row = 1; row <= this.FNRow; row++)
        {
          savedOrder[row - 1] = this.FSortIx[row - 1];
          this.FSortIx[row - 1] = row;
        }
        // Physical rows below the removed one each move up one place, working from the top down.
        // The last physical row keeps a duplicate until the shrink, where Resize zeroes its
        // address.
        for (int row = r + 1; row <= this.FNRow; row++)
        {
          for (int col = 0; col <= this.FNCol; col++)
            this.SetString(col, row - 1, this.GetString(col, row));
          this.SetRowAttrib(row - 1, this.GetRowAttrib(row));
        }
        // For order [2,3,1], RemoveRow(1) removes physical row 2. The order is restored to
        // [2,3,1], shifted left to [3,1,1] and decremented at 2 and above to [2,1,1], and the
        // shrink leaves [2,1].
        for (int row = 1; row <= this.FNRow; row++)
          this.FSortIx[row - 1] = savedOrder[row - 1];
        for (int row = logicalRow + 1; row <= this.FNRow; row++)
          this.FSortIx[row - 2] = this.FSortIx[row - 1];
        for (int row = 1; row <= this.FNRow; row++)
        {
          if (this.FSortIx[row - 1] >= r)
            this.FSortIx[row - 1]--;
        }
        // The resize resets the order, so it is put back afterwards.
        System.Array.Copy(this.FSortIx, savedOrder, this.FNRow - 1);
        this.SetNrRows(this.FNRow - 1);
        System.Array.Copy(savedOrder, this.FSortIx, this.FNRow);
      }
      else
      {
        for (int col = 0; col <= this.FNCol; col++)
        {
          ShortString empty = new ShortString();
          empty.Data = new byte[] { 0 };
          this.SetString(col, 1, empty);
        }
        this.SetRowAttrib(1, (byte) 0);
      }
    }

    /// <summary>
    /// Returns true when the sizes already match. It returns false for a count below 1, in which
    /// case nothing happens, and otherwise returns the outcome of the reallocation.
    /// </summary>
    public bool Resize(int Nc, int Nr)
    {
      bool success = true;
      if (Nc != this.FNCol || Nr != this.FNRow)
      {
        success = false;
        if (Nc > 0 && Nr > 0)
        {
          // Raises ESDLError above 2000 cells, counted without column 0. For example, 40 columns
          // by 50 rows is accepted, while 40 by 51 (2040 cells) is not.
          if (Nr * Nc > 2000)
            throw new BelsaRel.ESDLError(GalmeRix.Units.GalmeRix.GetLightEdMsg("TStringArray.Resize"));
          if (Nc != this.FNCol)
          {
            success = this.ResizeRow(Nc, Nr);
          }
          else if (Nr <= this.FRAllocated)
          {
            for (int col = 0; col <= this.FNCol; col++)
            {
              if (Nr > this.FNRow)
              {
                for (int row = this.FNRow + 1; row <= Nr; row++)
                  this.FPoiArray[col][row - 1] = 0;
              }
              else
              {
                for (int row = Nr + 1; row <= this.FNRow; row++)
                  this.FPoiArray[col][row - 1] = 0;
              }
            }
            for (int row = this.FNRow + 1; row <= Nr; row++)
              this.FRowAttrib[row - 1] = (byte) 0;
            for (int row = 1; row <= Nr; row++)
              this.FSortIx[row - 1] = row;
            this.FNRow = Nr;
            success = true;
          }
          else
          {
            success = this.ResizeRow(Nc, Nr);
          }
          // Fires for any positive size that differs from the current one, even when the
          // reallocation reported false.
          this.Changed();
        }
      }
      return success;
    }

    [SpecialName]
    public byte get_RowAttrib(int r)
    {
      return this.GetRowAttrib(r);
    }

    [SpecialName]
    public void set_RowAttrib(int r, byte b)
    {
      this.SetRowAttrib(r, b);
    }

    public bool RowEmpty(int ARow)
    {
      bool empty = true;
      // Only columns 1..FNCol are examined, so text in column 0 does not make a row non-empty.
      // ARow is logical, and an out-of-range row counts as empty.
      for (int col = 1; col <= this.FNCol; col++)
      {
        string cell = ShortToStr(this.GetString(col, ARow));
        if (Borland.Vcl.Units.SysUtils.CompareStr(cell, "") != 0)
        {
          bool onlyBlanks = true;
          int length = cell == null ? 0 : cell.Length;
          for (int i = 1; i <= length; i++)
          {
            if (cell[i - 1] != ' ')
              onlyBlanks = false;
          }
          if (!onlyBlanks)
            empty = false;
        }
      }
      return empty;
    }

    public void SaveAsXMLFile(string FName, string DataID)
    {
      // Raises ESDLError with a message from GetLightEdMsg; nothing is written.
      throw new BelsaRel.ESDLError(GalmeRix.Units.GalmeRix.GetLightEdMsg("TStringArray.SaveAsXMLFile"));
    }

    public void WriteToOpenXMLFile(ref Borland.Delphi.Text OutFile, bool CreateHeader, string DataID)
    {
      // Raises ESDLError in the same way; OutFile is not touched.
      throw new BelsaRel.ESDLError(GalmeRix.Units.GalmeRix.GetLightEdMsg("TStringArray.WriteToOpenXMLFile"));
    }

    /// <summary>
    /// Comb sort over FSortIx only. Cells stay where they are and only the logical order changes,
    /// so UnSort undoes it until CommitSorting. Rows with equal keys may end up in any order.
    /// </summary>
    public void Sort(int Col, int ColSec, bool Ascending)
    {
      if (this.FOnPercentDone != null)
        this.FOnPercentDone(this, 0);
      // total estimates the comparison count for progress: the sum of FNRow - gap over the
      // shrinking gaps, plus FNRow. For 10 rows the gaps are 7, 5, 3, 2 and 1, giving 3+5+7+8+9 =
      // 32 and a total of 42.
      int total = 0;
      int gap = this.FNRow;
      do
      {
        gap = (int)System.Math.Truncate(gap / 1.3);
        if (gap == 0)
          gap = 1;
        total = total + this.FNRow - gap;
      }
      while (gap != 1);
      total = total + this.FNRow;
      gap = this.FNRow;
      string key1 = null;
      string key2 = null;
      string secondKey1 = null;
      string secondKey2 = null;
      // A single row needs no sorting, so only the 0 and 100 progress calls happen and Changed
      // does not fire.
      if (gap > 1)
      {
        int count = 0;
        bool swapped;
        do
        {
          // Each pass divides the gap by 1.3 and truncates it, never going below 1. Passes
          // continue at gap 1 until one makes no swap.
          gap = (int)System.Math.Truncate(gap / 1.3);
          if (gap == 0)
            gap = 1;
          int ix = 1;
          swapped = false;
          do
          {
            // Keys come from BeforeSortExchange and are compared lowercased, so the sort ignores
            // case.
            this.BeforeSortExchange(ShortToStr(this.GetString(Col, ix)), ref key1);
            this.BeforeSortExchange(ShortToStr(this.GetString(Col, ix + gap)), ref key2);
            int compare = Borland.Vcl.Units.SysUtils.CompareStr(Borland.Vcl.Units.SysUtils.LowerCase(key1), Borland.Vcl.Units.SysUtils.LowerCase(key2));
            // On a tie the secondary column decides, but only when ColSec is above 0, so column 0
            // cannot act as the secondary key.
            if (compare == 0 && ColSec > 0)
            {
              this.BeforeSortExchange(ShortToStr(this.GetString(ColSec, ix)), ref secondKey1);
              this.BeforeSortExchange(ShortToStr(this.GetString(ColSec, ix + gap)), ref secondKey2);
              compare = Borland.Vcl.Units.SysUtils.CompareStr(Borland.Vcl.Units.SysUtils.LowerCase(secondKey1), Borland.Vcl.Units.SysUtils.LowerCase(secondKey2));
            }
            // Ascending swaps when the first key is greater and descending swaps when it is
            // smaller. Only the two FSortIx entries trade places.
            if (Ascending ? compare > 0 : compare < 0)
            {
              int swap = this.FSortIx[ix - 1];
              this.FSortIx[ix - 1] = this.FSortIx[ix + gap - 1];
              this.FSortIx[ix + gap - 1] = swap;
              swapped = true;
            }
            ix = ix + 1;
            count = count + 1;
          }
          while (ix + gap <= this.FNRow);
          double percent = (double)count / (double)total * 100.0;
          // A NaN or infinite percentage raises OverflowException before rounding, and the checked
          // cast does the same outside the long range.
          if (double.IsNaN(percent) || double.IsInfinity(percent))
            throw new System.OverflowException();
          if (this.FOnPercentDone != null)
            this.FOnPercentDone(this, (int)checked ((long) System.Math.Round(percent)));
        }
        while (gap != 1 || swapped);
        this.Changed();
      }
      if (this.FOnPercentDone == null)
        return;
      this.FOnPercentDone(this, 100);
    }

    [SpecialName]
    public int get_SortOrder(int ix)
    {
      return this.GetSortOrder(ix);
    }

    [SpecialName]
    public void set_SortOrder(int ix, int position)
    {
      this.SetSortOrder(ix, position);
    }

    public void UnSort()
    {
      // Shows the physical order again, undoing Sort and SortOrder changes made since the last
      // CommitSorting, and fires Changed.
      for (int row = 1; row <= this.FNRow; row++)
        this.FSortIx[row - 1] = row;
      this.Changed();
    }

    [BrowsableAttribute(true)]
    public int AllocRowsBy
    {
      get
      {
        return this.FAllocRowsBy;
      }
      set
      {
        this.SetAllocRowsBy(value);
      }
    }

    [BrowsableAttribute(true)]
    public int NrOfColumns
    {
      get
      {
        return this.FNCol;
      }
      set
      {
        // Goes through Resize, which resets the row order to identity.
        this.SetNrCols(value);
      }
    }

    [BrowsableAttribute(true)]
    public int NrOfRows
    {
      get
      {
        return this.FNRow;
      }
      set
      {
        this.SetNrRows(value);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public Borland.Vcl.TNotifyEvent get_OnChange()
    {
      // Synchronized instance methods lock on this object, so event reads and writes are
      // serialized.
      return this.FOnChange;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChange(Borland.Vcl.TNotifyEvent Value)
    {
      this.FOnChange = Value;
    }

    public event Borland.Vcl.TNotifyEvent OnChange
    {
      // The event holds a single handler: add replaces the current one, and remove clears it only
      // when the given handler is the one installed.
      [MethodImpl(MethodImplOptions.Synchronized)] add { this.set_OnChange(value); }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        if (object.Equals(this.get_OnChange(), value))
          this.set_OnChange((Borland.Vcl.TNotifyEvent) null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public BelsaRel.TOnPercentDoneEvent get_OnPercentDone()
    {
      return this.FOnPercentDone;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnPercentDone(BelsaRel.TOnPercentDoneEvent Value)
    {
      this.FOnPercentDone = Value;
    }

    public event BelsaRel.TOnPercentDoneEvent OnPercentDone
    {
      // Single handler, with the same add and remove rules as OnChange.
      [MethodImpl(MethodImplOptions.Synchronized)] add { this.set_OnPercentDone(value); }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        if (object.Equals(this.get_OnPercentDone(), value))
          this.set_OnPercentDone((BelsaRel.TOnPercentDoneEvent) null);
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TBeforeSortExchgEvent get_OnBeforeSortExchange()
    {
      return this.FOnBefSortExc;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnBeforeSortExchange(TBeforeSortExchgEvent Value)
    {
      this.FOnBefSortExc = Value;
    }

    public event TBeforeSortExchgEvent OnBeforeSortExchange
    {
      // Single handler, with the same add and remove rules as OnChange.
      [MethodImpl(MethodImplOptions.Synchronized)] add { this.set_OnBeforeSortExchange(value); }
      [MethodImpl(MethodImplOptions.Synchronized)] remove
      {
        if (object.Equals(this.get_OnBeforeSortExchange(), value))
          this.set_OnBeforeSortExchange((TBeforeSortExchgEvent) null);
      }
    }

    [return: Borland.Vcl.TComponentName]
    protected internal string GetName()
    {
      // Name and Tag handling is forwarded to TComponentHelper.
      return Borland.Vcl.TComponentHelper.GetName((Component) this);
    }

    [return: Borland.Vcl.TComponentName]
    [SpecialName]
    public string get_Name()
    {
      return this.GetName();
    }

    protected internal virtual void SetName([In] [Borland.Vcl.TComponentName] string NewName)
    {
      Borland.Vcl.TComponentHelper.SetName((Component) this, NewName);
    }

    /// <summary>
    /// Explicit interface members route framework calls to the protected virtual methods, so
    /// overrides in derived classes are reached.
    /// </summary>
    void Borland.Vcl.IComponentVirtuals.SetName(string NewName)
    {
      this.SetName(NewName);
    }

    [SpecialName]
    public void set_Name([In] [Borland.Vcl.TComponentName] string NewName)
    {
      this.SetName(NewName);
    }

    public bool stored_Name()
    {
      return Borland.Vcl.TComponentHelper.stored_Name((Component) this);
    }

    [return: Borland.Vcl.Variant]
    protected internal object GetTag()
    {
      return Borland.Vcl.TComponentHelper.GetTag((Component) this);
    }

    [Borland.Vcl.Variant]
    [BrowsableAttribute(true)]
    public object Tag
    {
      [return: Borland.Vcl.Variant] get
      {
        return this.GetTag();
      }
      [param: Borland.Vcl.Variant] set
      {
        this.SetTag(value);
      }
    }

    protected internal void SetTag([Borland.Vcl.Variant] object Value)
    {
      Borland.Vcl.TComponentHelper.SetTag((Component) this, Value);
    }

    protected internal void ChangeName([In] [Borland.Vcl.TComponentName] string NewName)
    {
      Borland.Vcl.TComponentHelper.ChangeName((Component) this, NewName);
    }

    protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
    {
      // Streaming hooks such as this one, ReadState and WriteState hand the work to
      // TComponentHelper with this instance.
      Borland.Vcl.TComponentHelper.DefineProperties((Component) this, Filer);
    }

    void Borland.Vcl.IPersistentVirtuals.DefineProperties(Borland.Vcl.TFiler Filer)
    {
      this.DefineProperties(Filer);
    }

    protected internal virtual void GetChildren(Borland.Vcl.TGetChildProc Proc, Component Root)
    {
      Borland.Vcl.TComponentHelper.GetChildren((Component) this, Proc, Root);
    }

    void Borland.Vcl.IComponentVirtuals.GetChildren(Borland.Vcl.TGetChildProc Proc, Component Root)
    {
      this.GetChildren(Proc, Root);
    }

    protected internal virtual Component GetChildOwner()
    {
      return Borland.Vcl.TComponentHelper.GetChildOwner((Component) this);
    }

    Component Borland.Vcl.IComponentVirtuals.GetChildOwner()
    {
      return this.GetChildOwner();
    }

    protected internal virtual Component GetChildParent()
    {
      return Borland.Vcl.TComponentHelper.GetChildParent((Component) this);
    }

    Component Borland.Vcl.IComponentVirtuals.GetChildParent()
    {
      return this.GetChildParent();
    }

    protected internal virtual System.MarshalByRefObject GetOwner()
    {
      return Borland.Vcl.TComponentHelper.GetOwner((Component) this);
    }

    System.MarshalByRefObject Borland.Vcl.IPersistentVirtuals.GetOwner()
    {
      return this.GetOwner();
    }

    protected internal Borland.Vcl.TComponentSite GetSiteObject()
    {
      return Borland.Vcl.TComponentHelper.GetSiteObject((Component) this);
    }

    protected internal void HandleDisposed(object Sender, System.EventArgs Args)
    {
      Borland.Vcl.TComponentHelper.HandleDisposed((Component) this, Sender, Args);
    }

    protected internal virtual void Loaded()
    {
      // Called by the framework through IComponentVirtuals after streaming; the helper performs
      // the loading step.
      Borland.Vcl.TComponentHelper.Loaded((Component) this);
    }

    void Borland.Vcl.IComponentVirtuals.Loaded()
    {
      this.Loaded();
    }

    protected internal virtual void Notification(Component AComponent, Borland.Vcl.TOperation Operation)
    {
      Borland.Vcl.TComponentHelper.Notification((Component) this, AComponent, Operation);
    }

    void Borland.Vcl.IComponentVirtuals.Notification(Component AComponent, Borland.Vcl.TOperation Operation)
    {
      this.Notification(AComponent, Operation);
    }

    protected internal virtual void PaletteCreated()
    {
      Borland.Vcl.TComponentHelper.PaletteCreated((Component) this);
    }

    void Borland.Vcl.IComponentVirtuals.PaletteCreated()
    {
      this.PaletteCreated();
    }

    protected internal virtual void ReadState(Borland.Vcl.TReader Reader)
    {
      Borland.Vcl.TComponentHelper.ReadState((Component) this, Reader);
    }

    void Borland.Vcl.IComponentVirtuals.ReadState(Borland.Vcl.TReader Reader)
    {
      this.ReadState(Reader);
    }

    protected internal void SetAncestor(bool Value)
    {
      Borland.Vcl.TComponentHelper.SetAncestor((Component) this, Value);
    }

    protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
    {
      Borland.Vcl.TComponentHelper.SetDesigning((Component) this, Value, SetChildren);
    }

    protected internal void SetInline(bool Value)
    {
      Borland.Vcl.TComponentHelper.SetInline((Component) this, Value);
    }

    protected internal void SetDesignInstance(bool Value)
    {
      Borland.Vcl.TComponentHelper.SetDesignInstance((Component) this, Value);
    }

    protected internal virtual void SetChildOrder(Component Child, int Order)
    {
      Borland.Vcl.TComponentHelper.SetChildOrder((Component) this, Child, Order);
    }

    void Borland.Vcl.IComponentVirtuals.SetChildOrder(Component Child, int Order)
    {
      this.SetChildOrder(Child, Order);
    }

    protected internal virtual void Updating()
    {
      Borland.Vcl.TComponentHelper.Updating((Component) this);
    }

    void Borland.Vcl.IComponentVirtuals.Updating()
    {
      this.Updating();
    }

    protected internal virtual void Updated()
    {
      Borland.Vcl.TComponentHelper.Updated((Component) this);
    }

    void Borland.Vcl.IComponentVirtuals.Updated()
    {
      this.Updated();
    }

    protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
    {
      Borland.Vcl.TComponentHelper.ValidateRename((Component) this, AComponent, CurName, NewName);
    }

    void Borland.Vcl.IComponentVirtuals.ValidateRename(Component AComponent, string CurName, string NewName)
    {
      this.ValidateRename(AComponent, CurName, NewName);
    }

    protected internal virtual void ValidateContainer(Component AComponent)
    {
      Borland.Vcl.TComponentHelper.ValidateContainer((Component) this, AComponent);
    }

    void Borland.Vcl.IComponentVirtuals.ValidateContainer(Component AComponent)
    {
      this.ValidateContainer(AComponent);
    }

    protected internal virtual void ValidateInsert(Component AComponent)
    {
      Borland.Vcl.TComponentHelper.ValidateInsert((Component) this, AComponent);
    }

    void Borland.Vcl.IComponentVirtuals.ValidateInsert(Component AComponent)
    {
      this.ValidateInsert(AComponent);
    }

    protected internal virtual void WriteState(Borland.Vcl.TWriter Writer)
    {
      Borland.Vcl.TComponentHelper.WriteState((Component) this, Writer);
    }

    void Borland.Vcl.IComponentVirtuals.WriteState(Borland.Vcl.TWriter Writer)
    {
      this.WriteState(Writer);
    }

    public void DestroyComponents()
    {
      // The public component operations below each pass this instance to TComponentHelper.
      Borland.Vcl.TComponentHelper.DestroyComponents((Component) this);
    }

    public void Destroying()
    {
      Borland.Vcl.TComponentHelper.Destroying((Component) this);
    }

    public virtual bool ExecuteAction(Borland.Vcl.TBasicAction Action)
    {
      return Borland.Vcl.TComponentHelper.ExecuteAction((Component) this, Action);
    }

    public Component FindComponent([In] string AName)
    {
      return Borland.Vcl.TComponentHelper.FindComponent((Component) this, AName);
    }

    public void FreeNotification(Component AComponent)
    {
      Borland.Vcl.TComponentHelper.FreeNotification((Component) this, AComponent);
    }

    public void RemoveFreeNotification(Component AComponent)
    {
      Borland.Vcl.TComponentHelper.RemoveFreeNotification((Component) this, AComponent);
    }

    public Borland.Vcl.TComponentEnumerator GetEnumerator()
    {
      return Borland.Vcl.TComponentHelper.GetEnumerator((Component) this);
    }

    public virtual Component GetParentComponent()
    {
      return Borland.Vcl.TComponentHelper.GetParentComponent((Component) this);
    }

    public virtual string GetNamePath()
    {
      return Borland.Vcl.TComponentHelper.GetNamePath((Component) this);
    }

    public virtual bool HasParent()
    {
      return Borland.Vcl.TComponentHelper.HasParent((Component) this);
    }

    public void InsertComponent(Component AComponent)
    {
      Borland.Vcl.TComponentHelper.InsertComponent((Component) this, AComponent);
    }

    public void RemoveComponent(Component AComponent)
    {
      Borland.Vcl.TComponentHelper.RemoveComponent((Component) this, AComponent);
    }

    public virtual void SetParentComponent(Component Value)
    {
      Borland.Vcl.TComponentHelper.SetParentComponent((Component) this, Value);
    }

    public void SetSubComponent(bool IsSubComponent)
    {
      Borland.Vcl.TComponentHelper.SetSubComponent((Component) this, IsSubComponent);
    }

    public virtual bool UpdateAction(Borland.Vcl.TBasicAction Action)
    {
      return Borland.Vcl.TComponentHelper.UpdateAction((Component) this, Action);
    }

    public bool IsImplementorOf([In] [Borland.Delphi.IInterface] object I)
    {
      return Borland.Vcl.TComponentHelper.IsImplementorOf((Component) this, I);
    }

    public bool ReferenceInterface([In] [Borland.Delphi.IInterface] object I, Borland.Vcl.TOperation Operation)
    {
      return Borland.Vcl.TComponentHelper.ReferenceInterface((Component) this, I, Operation);
    }

    public static void ChangeComponentName(Component Instance, [In] string NewName)
    {
      Borland.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName);
    }

    public static void SetComponentParent(Component Instance, Component Parent)
    {
      Borland.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
    }

    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
      // Assign and AssignTo delegate to TPersistentHelper.
      Borland.Vcl.TPersistentHelper.AssignTo((System.MarshalByRefObject) this, Dest);
    }

    void Borland.Vcl.IPersistentVirtuals.AssignTo(System.MarshalByRefObject Dest)
    {
      this.AssignTo(Dest);
    }

    public virtual void Assign(System.MarshalByRefObject Source)
    {
      Borland.Vcl.TPersistentHelper.Assign((System.MarshalByRefObject) this, Source);
    }

    public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
    {
      return Borland.Vcl.TPersistentHelper.GetRootDesigner((System.MarshalByRefObject) this);
    }

    public void Free()
    {
      // Frees through TObjectHelper.
      Borland.Delphi.TObjectHelper.Free((object) this);
    }

    [return: TAliasType(typeof (TClass))]
    public TClass ClassType()
    {
      return Borland.Delphi.TObjectHelper.ClassType((object) this);
    }

    /// <summary>
    /// The static class methods take the metaclass as Self and pass it on as a TClass to
    /// TObjectHelper.
    /// </summary>
    [TMethod(4u)]
    public static string ClassName(TStringArray_Class Self)
    {
      return Borland.Delphi.TObjectHelper.ClassName((TClass) Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(TStringArray_Class Self, [In] string Name)
    {
      return Borland.Delphi.TObjectHelper.ClassNameIs((TClass) Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof (TClass))]
    public static TClass ClassParent(TStringArray_Class Self)
    {
      return Borland.Delphi.TObjectHelper.ClassParent((TClass) Self);
    }

    [TMethod(4u)]
    public static System.Type ClassInfo(TStringArray_Class Self)
    {
      return Borland.Delphi.TObjectHelper.ClassInfo((TClass) Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(TStringArray_Class Self, TClass AClass)
    {
      return Borland.Delphi.TObjectHelper.InheritsFrom((TClass) Self, AClass);
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(TStringArray_Class Self, [In] string AName)
    {
      return Borland.Delphi.TObjectHelper.MethodAddress((TClass) Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(TStringArray_Class Self, MemberInfo ACode)
    {
      return Borland.Delphi.TObjectHelper.MethodName((TClass) Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }

    [ComVisible(false)]
    [System.CLSCompliant(false)]
    public class TStringArray_Class : TClass
    {
      /// <summary>
      /// Singleton metaclass, set by the static constructor.
      /// </summary>
      public static TStringArray_Class Instance;

      public TStringArray_Class()
      {
        // Ties this metaclass to TStringArray so that the helpers can find the instance type.
        this.FInstanceTypeHandle = typeof (TStringArray).TypeHandle;
      }

      static TStringArray_Class()
      {
        TStringArray.TStringArray_Class.Instance = new TStringArray.TStringArray_Class();
        // Once the singleton exists, TStringArray's own static constructor is run, which in turn
        // runs the GalmeRix unit's.
        RuntimeHelpers.RunClassConstructor(typeof (TStringArray).TypeHandle);
      }

      public virtual object Create(Component AOwner)
      {
        // Virtual constructor: creating through the metaclass gives a TStringArray owned by
        // AOwner.
        return new TStringArray(AOwner);
      }

      protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
      {
        // Registration goes to TComponentHelper with this metaclass.
        Borland.Vcl.TComponentHelper.UpdateRegistry((TClass) this, Register, ClassID, ProgID);
      }
    }
  }
}
