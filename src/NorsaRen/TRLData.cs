/*
 * Keeps a report grid in the TStringArray held in Strings and adds per-column metadata in three
 * parallel arrays: FColName, FColumnFormat and FColChecked, each sized to FNrOfCols and indexed by
 * column number minus one. Cells and names travel as length-prefixed byte buffers (ShortString,
 * TNameStrType, TColFmtString), which the static helpers at the top convert to and from .NET
 * strings. In a column flagged as checked, every stored cell carries one leading mark character (a
 * space or 'X') ahead of its text. GetElem and SetElem hide that mark, the checkmark methods read
 * or rewrite only that character, and SetCheckedCol adds or strips it for the whole column. The
 * constructor, SetNrCols and Assign rebuild the column arrays whenever the column count changes,
 * while sorting is delegated to Strings, which calls back into BeforeSortExchange so that the
 * sort-exchange event fires with this component as sender.
 */
namespace NorsaRen
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using Borland.Delphi;
    using Borland.Vcl;
    using BelsaRel;
    using EvraNix;
    using GalmeRix;

    [TUnitNameAttribute("NorsaRen")]
    public partial class TRLData : Component, IDisposable, Borland.Vcl.IComponentMethods, Borland.Vcl.IPersistentMethods
    {

        /// <summary>
        /// Decodes a length-prefixed buffer: byte 0 holds the text length and the text bytes follow
        /// it. The bytes are read with the system default ANSI code page. A null buffer or an empty
        /// buffer yields an empty string.
        /// </summary>
        private static string ShortToStr(byte[] Data)
        {
            if (Data == null || Data.Length == 0)
            {
                return "";
            }
            // A length byte that claims more bytes than the buffer holds is cut back to the bytes
            // actually present. For example, {5, 'a', 'b'} decodes as "ab" rather than failing.
            int len = Data[0];
            if (len > Data.Length - 1)
            {
                len = Data.Length - 1;
            }
            return Encoding.Default.GetString(Data, 1, len);
        }

        /// <summary>
        /// Builds the 256-byte length-prefixed form that ShortString cells use: byte 0 holds the
        /// length and bytes 1..255 hold the text encoded with the default code page. A null Value
        /// is treated as empty.
        /// </summary>
        private static byte[] StrToShort(string Value)
        {
            byte[] Result = new byte[256];
            byte[] bytes = Encoding.Default.GetBytes(Value ?? "");
            int len = bytes.Length;
            // The limit counts encoded bytes, not characters, because one length byte cannot
            // express more than 255. For example, a 300-byte encoding keeps its first 255 bytes,
            // and Result[0] becomes 255.
            if (len > 255)
            {
                len = 255;
            }
            Result[0] = (byte)len;
            System.Array.Copy(bytes, 0, Result, 1, len);
            return Result;
        }

        /// <summary>
        /// Wraps StrToShort so that a .NET string can be passed wherever the grid expects a
        /// ShortString value, for example to Strings.set_Elem.
        /// </summary>
        private static ShortString ToShortString(string Value)
        {
            ShortString Result;
            Result.Data = StrToShort(Value);
            return Result;
        }

        /// <summary>
        /// Copies one length-prefixed buffer into another, capping the copied length at MaxLen. The
        /// name, column-name and format accessors rely on it to keep their own size limits of 255,
        /// 50 and 80. Dest is passed by ref because it may be replaced with a new buffer.
        /// </summary>
        private static void CopyShort(ref byte[] Dest, byte[] Source, int MaxLen)
        {
            int len = 0;
            if (Source != null && Source.Length > 0)
            {
                len = Source[0];
                if (len > Source.Length - 1)
                {
                    len = Source.Length - 1;
                }
            }
            // The source length is first clamped to the bytes Source really has and then to
            // MaxLen. A 70-byte format copied with MaxLen 50 therefore keeps its first 50 bytes,
            // and its length byte becomes 50.
            if (len > MaxLen)
            {
                len = MaxLen;
            }
            // A new MaxLen+1 buffer is allocated only when Dest is missing or too short. Otherwise
            // Dest is reused, and only its length byte and the first len text bytes are written.
            if (Dest == null || Dest.Length < len + 1)
            {
                Dest = new byte[MaxLen + 1];
            }
            Dest[0] = (byte)len;
            if (len > 0)
            {
                System.Array.Copy(Source, 1, Dest, 1, len);
            }
        }

        /// <summary>
        /// Returns a substring with 1-based Index and Count, in the manner of Pascal Copy, and
        /// never throws on out-of-range arguments. For example, CopyStr("hello", 2, 3) gives "ell"
        /// and CopyStr("hello", 4, 10) gives "lo".
        /// </summary>
        private static string CopyStr(string s, int Index, int Count)
        {
            if (s == null)
            {
                return "";
            }
            // An Index below 1 is moved to 1, so CopyStr(s, 0, 3) returns the first three
            // characters. An Index past the end, or a Count of zero or less, yields "".
            if (Index < 1)
            {
                Index = 1;
            }
            if (Index > s.Length || Count <= 0)
            {
                return "";
            }
            if (Count > s.Length - Index + 1)
            {
                Count = s.Length - Index + 1;
            }
            return s.Substring(Index - 1, Count);
        }

        /// <summary>
        /// Removes Count characters starting at 1-based Index, with Count clamped to the end of the
        /// string. For example, deleting (2, 99) from "Xabc" leaves "X". Unlike CopyStr, an Index
        /// below 1 leaves s unchanged instead of being moved to 1.
        /// </summary>
        private static void DeleteStr(ref string s, int Index, int Count)
        {
            if (s == null || Index < 1 || Index > s.Length || Count <= 0)
            {
                return;
            }
            if (Count > s.Length - Index + 1)
            {
                Count = s.Length - Index + 1;
            }
            s = s.Remove(Index - 1, Count);
        }

        /// <summary>
        /// Resizes the column-name array while keeping the first min(old, new) entries. Every new
        /// slot receives its own zeroed 51-byte buffer: one length byte plus up to 50 bytes of
        /// text. Zeroed buffers read back as empty names.
        /// </summary>
        private static void ReAllocArrayHelper(ref TNameStrType[] Arr, int NewLength)
        {
            int i;
            int kept = 0;
            if (NewLength < 0)
            {
                NewLength = 0;
            }
            TNameStrType[] newArr = new TNameStrType[NewLength];
            if (Arr != null)
            {
                kept = Arr.Length;
                if (kept > NewLength)
                {
                    kept = NewLength;
                }
                System.Array.Copy(Arr, newArr, kept);
            }
            // New slots need real buffers because callers later write into them through CopyShort
            // with ref. The default struct holds a null Data array, which CopyShort would replace
            // with a buffer instead of writing in place.
            for (i = kept; i < NewLength; i++)
            {
                newArr[i].Data = new byte[51];
            }
            Arr = newArr;
        }

        /// <summary>
        /// Does the same for column format strings, but each new slot gets an 81-byte buffer, which
        /// is one length byte plus up to 80 bytes of format text.
        /// </summary>
        private static void ReAllocArrayHelper(ref TColFmtString[] Arr, int NewLength)
        {
            int i;
            int kept = 0;
            if (NewLength < 0)
            {
                NewLength = 0;
            }
            TColFmtString[] newArr = new TColFmtString[NewLength];
            if (Arr != null)
            {
                kept = Arr.Length;
                if (kept > NewLength)
                {
                    kept = NewLength;
                }
                System.Array.Copy(Arr, newArr, kept);
            }
            for (i = kept; i < NewLength; i++)
            {
                newArr[i].Data = new byte[81];
            }
            Arr = newArr;
        }

        /// <summary>
        /// Resizes the checked-column flags in the same way. Kept entries retain their values, and
        /// any added entries start as false.
        /// </summary>
        private static void ReAllocArrayHelper(ref bool[] Arr, int NewLength)
        {
            int kept = 0;
            if (NewLength < 0)
            {
                NewLength = 0;
            }
            bool[] newArr = new bool[NewLength];
            if (Arr != null)
            {
                kept = Arr.Length;
                if (kept > NewLength)
                {
                    kept = NewLength;
                }
                System.Array.Copy(Arr, newArr, kept);
            }
            Arr = newArr;
        }

        /// <summary>
        /// Reads the cell through the two-index indexer of Strings directly rather than through
        /// GetElem. For a checked column, therefore, no mark character is removed on this path.
        /// </summary>
        internal double GetAsNumber(int ACol, int ARow)
        {
            return Strings[ACol, ARow];
        }

        /// <summary>
        /// Returns a copy of the header of a 1-based column, limited to 50 bytes. A column number
        /// outside 1..FNrOfCols yields an empty name instead of an error.
        /// </summary>
        internal TNameStrType GetColName(int ColNr)
        {
            TNameStrType Result;
            Result.Data = new byte[51];
            // Only this range check keeps FColName[ColNr-1] in bounds. The array has exactly
            // FNrOfCols entries.
            if (ColNr >= 1 && ColNr <= FNrOfCols)
            {
                CopyShort(ref Result.Data, FColName[ColNr-1].Data, 50);
            }
            else
            {
                Result.Data[0] = 0;
            }
            return Result;
        }

        /// <summary>
        /// Reports whether a column carries checkmarks. An out-of-range column number answers false
        /// rather than throwing.
        /// </summary>
        internal bool GetCheckedCol(int ColNr)
        {
            bool Result;
            if (ColNr >= 1 && ColNr <= FNrOfCols)
            {
                Result = FColChecked[ColNr-1];
            }
            else
            {
                Result = false;
            }
            return Result;
        }

        /// <summary>
        /// Returns the user-visible text of a cell. In a checked column the first stored character
        /// is the mark, so it is dropped here.
        /// </summary>
        internal ShortString GetElem(int ACol, int ARow)
        {
            ShortString Result;
            string s;
            // ACol must lie in 1..NrOfColumns because FColChecked is indexed without a range
            // check. Any other value makes the array access throw IndexOutOfRangeException.
            if (FColChecked[ACol-1])
            {
                s = ShortToStr(Strings.get_Elem(ACol, ARow).Data);
                // Takes everything from the second character onward. A stored "Xabc" returns
                // "abc", a stored " " returns "", and an empty cell returns "" because the count
                // becomes -1 and CopyStr answers with an empty string.
                Result.Data = StrToShort(CopyStr(s, 2, s.Length - 1));
            }
            else
            {
                Result.Data = new byte[256];
                // A plain column returns the stored bytes as they are, copied into a fresh
                // 256-byte buffer so that the caller's result does not share the buffer held by
                // Strings.
                CopyShort(ref Result.Data, Strings.get_Elem(ACol, ARow).Data, 255);
            }
            return Result;
        }

        /// <summary>
        /// Treats a cell as checked when it has a first character and that character is anything
        /// other than a space. 'X' is what the setters write, but any other non-space mark also
        /// counts as checked. Plain columns always answer false.
        /// </summary>
        internal bool GetElemChecked(int ACol, int ARow)
        {
            bool Result;
            string s;
            Result = false;
            if (FColChecked[ACol-1])
            {
                s = ShortToStr(Strings.get_Elem(ACol, ARow).Data);
                if ((s.Length > 0) && s[0] != ' ')
                {
                    Result = true;
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns a copy of the format string of a 1-based column, limited to 80 bytes. An
        /// out-of-range column gives an empty format.
        /// </summary>
        internal TColFmtString GetColumnFormat(int ColNr)
        {
            TColFmtString Result;
            Result.Data = new byte[81];
            if (ColNr >= 1 && ColNr <= FNrOfCols)
            {
                CopyShort(ref Result.Data, FColumnFormat[ColNr-1].Data, 80);
            }
            else
            {
                Result.Data[0] = 0;
            }
            return Result;
        }

        /// <summary>
        /// Computes a suggested default value for a cell from its column format. The format text
        /// begins with a type prefix that runs up to and including the first ']'. The first
        /// character of that prefix selects the rule, and for several rules the row number ARow
        /// supplies the value. A format without ']', or one holding nothing beyond the prefix,
        /// yields "".
        /// </summary>
        internal string GetCellDefaultValue(int ACol, int ARow)
        {
            string Result;
            string fmt;
            string fmtType;
            int n;
            int digits;
            Result = "";
            fmt = ShortToStr(GetColumnFormat(ACol).Data);
            // Pos returns the 1-based position of the first ']' or 0 if there is none, so fmtType
            // holds the prefix including ']'. For example, in "i]x]rix3" fmtType becomes "i]".
            // With no ']' the count is 0 and fmtType stays empty.
            fmtType = CopyStr(fmt, 1, Borland.Delphi.Units.System.Pos("]", fmt));
            DeleteStr(ref fmt, 1, fmtType.Length);
            // At this point fmt holds only the text after the prefix, so a format that consists of
            // just its type prefix produces no default value.
            if (fmt != "" && fmtType != "")
            {
                // If a second ']' exists, everything through it is dropped as well. Continuing the
                // example, "x]rix3" becomes "rix3". With no second ']' Pos gives 0 and the whole
                // remainder up to 255 characters is kept.
                fmt = CopyStr(fmt, 1 + Borland.Delphi.Units.System.Pos("]", fmt), 255);
                switch (fmtType[0])
                {
                    case 'e':
                    case 'f':
                    case 'h':
                    case 'i':
                        // The numeric types use the row number only when "rix" appears anywhere in
                        // the remainder, compared case-insensitively through LowerCase. Otherwise
                        // the remainder itself becomes the default text.
                        if (Borland.Delphi.Units.System.Pos("rix", Borland.Vcl.Units.SysUtils.LowerCase(fmt)) > 0)
                        {
                            n = 4;
                            // ScanDecimal starts at position 4, which comes straight after the
                            // three marker letters only when the remainder begins with them. The
                            // number it returns is passed on as the digit count or width for the
                            // row-number formatting below.
                            digits = NorsaRen.Units.NorsaRen.ScanDecimal(fmt, ref n);
                            switch (fmtType[0])
                            {
                                case 'h':
                                    Result = NorsaRen.Units.NorsaRen.Hex(ARow, (byte)digits);
                                    break;
                                case 'f':
                                    // For type 'f', and for type 'e' below, strff is called with
                                    // the same arguments, the row number, 1 and the scanned digit
                                    // count, so both prefixes produce the same text.
                                    Result = EvraNix.Units.EvraNix.strff(ARow, 1, digits);
                                    break;
                                case 'e':
                                    Result = EvraNix.Units.EvraNix.strff(ARow, 1, digits);
                                    break;
                                case 'i':
                                    Result = NorsaRen.Units.NorsaRen.Decimal(ARow, (byte)digits);
                                    break;
                            }
                        }
                        else
                        {
                            // When no marker is present, the text after the prefix is used
                            // literally as the default, for example "0" for a format such as
                            // "i]0".
                            Result = fmt;
                        }
                        break;
                    case 's':
                        // A string column asks InventPassword for a value only when "$pwd$" occurs
                        // in the remainder. Scanning then starts at position 6, just past those
                        // five characters when they open the text. For example, "$pwd$8" passes 8.
                        if (Borland.Delphi.Units.System.Pos("$pwd$", Borland.Vcl.Units.SysUtils.LowerCase(fmt)) > 0)
                        {
                            n = 6;
                            digits = NorsaRen.Units.NorsaRen.ScanDecimal(fmt, ref n);
                            Result = SyriTia.Units.SyriTia.InventPassword(digits);
                        }
                        else
                        {
                            Result = fmt;
                        }
                        break;
                    // A 'd' column uses the remainder literally, with no markers checked.
                    case 'd':
                        Result = fmt;
                        break;
                    case 'c':
                    case 'l':
                        // For 'c' and 'l' columns the default is the part before the first '|'.
                        // "red|green|blue" yields "red", and text without '|' is used whole.
                        n = Borland.Delphi.Units.System.Pos("|", fmt);
                        if (n > 0)
                        {
                            Result = CopyStr(fmt, 1, n - 1);
                        }
                        else
                        {
                            Result = fmt;
                        }
                        break;
                }
            }
            return Result;
        }

        /// <summary>
        /// Stores a new header for a 1-based column, cut to 50 bytes. Column numbers outside the
        /// range are ignored without an error.
        /// </summary>
        internal void SetColName(int ColNr, TNameStrType HLine)
        {
            if (ColNr >= 1 && ColNr <= FNrOfCols)
            {
                CopyShort(ref FColName[ColNr-1].Data, HLine.Data, 50);
            }
        }

        /// <summary>
        /// Switches a column between plain and checked storage and rewrites every row so that the
        /// mark-character convention holds. Nothing happens when the column is out of range or
        /// already in the requested state, which keeps the prefix from being added or removed
        /// twice.
        /// </summary>
        internal void SetCheckedCol(int ColNr, bool Value)
        {
            int loopStart;
            int loopStop;
            int loopStep;
            Borland.Vcl.TNotifyEvent oldOnChange;
            string s;
            if ((ColNr >= 1 && ColNr <= FNrOfCols) && FColChecked[ColNr-1] != Value)
            {
                // The change handler of Strings is detached while the cells are rewritten, so the
                // per-cell writes below do not each raise a change notification. The saved handler
                // is put back afterwards.
                oldOnChange = Strings.get_OnChange();
                Strings.set_OnChange(null);
                FColChecked[ColNr-1] = Value;
                loopStart = 1;
                loopStop = FNrOfRows;
                loopStep = 1;
                // This is a counted loop: loopStop is moved one past the last row, and the
                // do-while repeats until loopStart reaches it. With 3 rows loopStop becomes 4, and
                // rows 1, 2 and 3 are visited. The guard skips the loop entirely when there are no
                // rows, and the same pattern is used throughout this class.
                if (loopStop >= loopStart)
                {
                    loopStop = loopStop + (loopStep);
                    do
                    {
                        s = ShortToStr(Strings.get_Elem (ColNr, loopStart).Data);
                        // Empty cells stay empty in both directions. GetElemChecked reads an empty
                        // cell as unchecked, and the setters create the mark when they are first
                        // used.
                        if (s.Length > 0)
                        {
                            if (Value)
                            {
                                // Turning checkmarks on prefixes each value with a space, so every
                                // existing row starts out unchecked. For example, "abc" becomes "
                                // abc".
                                Strings.set_Elem (ColNr, loopStart, ToShortString(" " + s));
                            }
                            else
                            {
                                // Turning checkmarks off drops the first character whatever it is,
                                // whether ' ' or 'X'. For example, "Xabc" becomes "abc".
                                Strings.set_Elem (ColNr, loopStart, ToShortString(CopyStr(s, 2, s.Length - 1)));
                            }
                        }
                        loopStart += loopStep;
                    }
                    while (!(loopStart == loopStop));
                }
                Strings.set_OnChange(oldOnChange);
            }
        }

        internal void SetColumnFormat(int ColNr, TColFmtString DefValue)
        {
            if (ColNr >= 1 && ColNr <= FNrOfCols)
            {
                CopyShort(ref FColumnFormat[ColNr-1].Data, DefValue.Data, 80);
            }
        }

        /// <summary>
        /// Assigns the shared header text only when it differs ordinally. null and "" are compared
        /// as equal, so setting null on an empty header leaves the field untouched.
        /// </summary>
        internal void SetCommonHeader(string val)
        {
            if (string.CompareOrdinal(val ?? "", FCommonHeader ?? "") != 0)
            {
                FCommonHeader = val;
            }
        }

        /// <summary>
        /// Writes the visible text of a cell. In a checked column the existing mark character is
        /// kept and only the text after it is replaced.
        /// </summary>
        internal void SetElem(int ACol, int ARow, [In] ShortString Value)
        {
            string s;
            if (FColChecked[ACol-1])
            {
                s = ShortToStr(Strings.get_Elem(ACol, ARow).Data);
                // An empty stored cell has no mark yet, so it receives an unchecked space as its
                // mark.
                if (s.Length == 0)
                {
                    s = " ";
                }
                else
                {
                    // Everything after the mark is deleted. For example, a stored "Xold" becomes
                    // "X" and then "Xnew" once Value "new" is appended. Because ToShortString caps
                    // the buffer at 255 bytes, the mark plus the text are cut to 255 bytes in
                    // total.
                    DeleteStr(ref s, 2, s.Length - 1);
                }
                Strings.set_Elem(ACol, ARow, ToShortString(s + ShortToStr(Value.Data)));
            }
            else
            {
                // Plain columns store the caller's ShortString unchanged.
                Strings.set_Elem(ACol, ARow, Value);
            }
        }

        /// <summary>
        /// Sets or clears the mark of one cell by rewriting only its first character. Plain columns
        /// are left untouched.
        /// </summary>
        internal void SetElemChecked(int ACol, int ARow, [In] bool Value)
        {
            string s;
            if (FColChecked[ACol-1])
            {
                s = ShortToStr(Strings.get_Elem(ACol, ARow).Data);
                if (Value)
                {
                    // Checking writes 'X' as the first character. An empty cell becomes "X", and "
                    // abc" becomes "Xabc".
                    if (s.Length == 0)
                    {
                        s = "X";
                    }
                    else
                    {
                        s = "X" + s.Substring(1);
                    }
                }
                else if (s.Length == 0)
                {
                    // Unchecking an empty cell still writes a space, so the cell holds its mark
                    // from then on.
                    s = " ";
                }
                else
                {
                    s = " " + s.Substring(1);
                }
                // The mark and the unchanged text are written back as one new 256-byte
                // ShortString.
                Strings.set_Elem(ACol, ARow, ToShortString(s));
            }
        }

        /// <summary>
        /// Changes the column count. Strings is resized first, then the feedback counters are
        /// recomputed, and then the three column arrays are resized, with defaults filled in for
        /// columns that did not exist before. Columns that are removed lose their names, formats
        /// and flags.
        /// </summary>
        internal void SetNrCols(int NrCols)
        {
            int loopStart;
            int loopStop;
            int loopStep;
            int oldNrCols;
            int sizeRows;
            // At least one column is always kept. A request for 0 or for a negative count becomes
            // 1.
            if (NrCols < 1)
            {
                NrCols = 1;
            }
            oldNrCols = FNrOfCols;
            FNrOfCols = NrCols;
            // Strings is sized with at least one row even while FNrOfRows is 0, matching the
            // constructor. FNrOfRows itself is not changed here.
            sizeRows = FNrOfRows;
            if (sizeRows < 1)
            {
                sizeRows = 1;
            }
            try
            {
                // If the resize fails, the previous column count is restored and an ESDLError
                // carrying the message looked up under "TRLData.NrOfColumns" is raised, so the
                // column arrays are not touched.
                Strings.Resize(FNrOfCols, sizeRows);
            }
            catch (System.Exception)
            {
                FNrOfCols = oldNrCols;
                throw new ESDLError(NorsaRen.Units.NorsaRen.GetLightEdMsg ("TRLData.NrOfColumns"));
            }
            // The total cell count includes one extra column per row. For example, 99 rows and 4
            // columns give 99*5 = 495 cells and a step of 1 + 495/100 = 5. A count of 0 is raised
            // to 1.
            FFeedbkNumCells = sizeRows*(1+FNrOfCols);
            if (FFeedbkNumCells == 0)
            {
                FFeedbkNumCells = 1;
            }
            FFeedbkStep = 1+FFeedbkNumCells/100;
            try
            {
                ReAllocArrayHelper(ref FColName, FNrOfCols);
                // Defaults are filled only for columns beyond the smaller of the old and new
                // counts. Growing from 3 to 5 columns names columns 4 and 5 "C-4" and "C-5", while
                // shrinking skips the loop.
                loopStart = FNrOfCols;
                if (oldNrCols < loopStart)
                {
                    loopStart = oldNrCols;
                }
                loopStart = loopStart + 1;
                loopStop = FNrOfCols;
                loopStep = 1;
                if (loopStop >= loopStart)
                {
                    loopStop = loopStop + (loopStep);
                    do
                    {
                        // New columns get the generated header "C-" followed by their 1-based
                        // number, which is the same naming the constructor and Clear use.
                        CopyShort(ref FColName[loopStart-1].Data, StrToShort("C-" + Borland.Vcl.Units.SysUtils.IntToStr(loopStart)), 50);
                        loopStart += loopStep;
                    }
                    while (!(loopStart == loopStop));
                }
            }
            catch (System.Exception)
            {
                // A failure while resizing the names is reported as ESDLRLDataError with the
                // component name. FNrOfCols already holds the new count by then.
                throw new ESDLRLDataError(("Component \"" + GetName()) + "\": not enough memory on heap");
            }
            try
            {
                // Formats of added columns start empty. The length byte is set to 0 in the fresh
                // buffer that ReAllocArrayHelper supplied.
                ReAllocArrayHelper(ref FColumnFormat, FNrOfCols);
                loopStart = FNrOfCols;
                if (oldNrCols < loopStart)
                {
                    loopStart = oldNrCols;
                }
                loopStart = loopStart + 1;
                loopStop = FNrOfCols;
                loopStep = 1;
                if (loopStop >= loopStart)
                {
                    loopStop = loopStop + (loopStep);
                    do
                    {
                        FColumnFormat[loopStart-1].Data[0] = 0;
                        loopStart += loopStep;
                    }
                    while (!(loopStart == loopStop));
                }
            }
            catch (System.Exception)
            {
                throw new ESDLRLDataError(("Component \"" + GetName()) + "\": not enough memory on heap");
            }
            try
            {
                // Added columns start as plain columns with their checkmark flag false.
                ReAllocArrayHelper(ref FColChecked, FNrOfCols);
                loopStart = FNrOfCols;
                if (oldNrCols < loopStart)
                {
                    loopStart = oldNrCols;
                }
                loopStart = loopStart + 1;
                loopStop = FNrOfCols;
                loopStep = 1;
                if (loopStop >= loopStart)
                {
                    loopStop = loopStop + (loopStep);
                    do
                    {
                        FColChecked[loopStart-1] = false;
                        loopStart += loopStep;
                    }
                    while (!(loopStart == loopStop));
                }
            }
            catch (System.Exception)
            {
                throw new ESDLRLDataError(("Component \"" + GetName()) + "\": not enough memory on heap");
            }
        }

        /// <summary>
        /// Changes the row count. Negative requests become 0, and unlike SetNrCols the resize
        /// passes the exact count, so Strings can hold zero rows here.
        /// </summary>
        internal void SetNrRows(int NrRows)
        {
            if (NrRows < 0)
            {
                NrRows = 0;
            }
            try
            {
                // When the resize fails, ESDLError is raised with the message stored under
                // "TRLData.NrOfRows", and FNrOfRows keeps its old value because it is assigned
                // only after this succeeds.
                Strings.Resize(FNrOfCols, NrRows);
            }
            catch (System.Exception)
            {
                throw new ESDLError(NorsaRen.Units.NorsaRen.GetLightEdMsg ("TRLData.NrOfRows"));
            }
            FNrOfRows = NrRows;
            // Recomputes the feedback counters for the new size. For example, 0 rows give 0 cells,
            // which is raised to 1, and a step of 1. 250 rows and 3 columns give 1000 cells and a
            // step of 11.
            FFeedbkNumCells = FNrOfRows*(1+FNrOfCols);
            if (FFeedbkNumCells == 0)
            {
                FFeedbkNumCells = 1;
            }
            FFeedbkStep = 1+FFeedbkNumCells/100;
        }

        /// <summary>
        /// Copies this grid into another TRLData by asking the destination to Assign from this one.
        /// Any other destination is handed to the generic TPersistentHelper.AssignTo.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            if (Dest is TRLData)
            {
                (Dest as Borland.Vcl.IPersistentMethods).Assign(this);
            }
            else
            {
                TPersistentHelper.AssignTo(this, Dest);
            }
        }

        /// <summary>
        /// The explicit interface member forwards to the virtual method, so an override in a
        /// subclass also applies when this is called through IPersistentMethods.
        /// </summary>
        void Borland.Vcl.IPersistentMethods.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        /// <summary>
        /// Lets a handler rewrite the text of a cell, passed by ref together with its column and
        /// row, before it goes into HTML output. With no handler assigned, Text stays as it is.
        /// </summary>
        protected internal void BeforeHTMLExport(ref string Text, int Col, int Row)
        {
            if (FOnBefHTMLExport != null)
            {
                FOnBefHTMLExport(this, ref Text, Col, Row);
            }
        }

        /// <summary>
        /// Registered as the sort-exchange handler of Strings. It forwards to the user's
        /// OnBeforeSortExchange handler with this component as sender instead of the Sender that
        /// Strings passes in. OutString passes through by ref, so the handler's result goes back to
        /// Strings.
        /// </summary>
        protected internal void BeforeSortExchange(object Sender, string InString, ref string OutString)
        {
            if (FOnBefSortExc != null)
            {
                FOnBefSortExc(this, InString, ref OutString);
            }
        }

        /// <summary>
        /// Creates an empty grid with one column and no rows. The base component setup runs first,
        /// then every field is given its default, and then the column arrays are built for that
        /// single column.
        /// </summary>
        public TRLData(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            FNrOfCols = 1;
            FNrOfRows = 0;
            FComment = "";
            FDataID = "";
            FSortToggle = true;
            FOnBefSortExc = null;
            FOnBefHTMLExport = null;
            FOnPercentDone = null;
            // -1 in both sort fields means that no sort column has been recorded. UnSort sets the
            // same values again.
            FSortColumn = -1;
            FSortColumnSec = -1;
            FSortOrder = true;
            FCommonHeader = "SDL Report Listview";
            FFeedbkNumCells = 1;
            FFeedbkStep = 1;
            int i;
            int loopStart;
            int loopStop;
            int loopStep;
            bool ok = false;
            int sizeRows;
            // As in SetNrCols, the store gets at least one row even though FNrOfRows starts at 0.
            sizeRows = FNrOfRows;
            if (sizeRows < 1)
            {
                sizeRows = 1;
            }
            Strings = new TStringArray(null);
            Strings.AllocRowsBy = 10;
            // Strings is resized to the initial 1 x 1 size and then cleared before the column
            // arrays are built.
            Strings.Resize(FNrOfCols, sizeRows);
            if (Strings != null)
            {
                ok = true;
                Strings.Clear ();
                try
                {
                    // Each column array is built inside its own try block. A failure only clears
                    // ok, so all three blocks are attempted before the single error is raised
                    // below.
                    ReAllocArrayHelper(ref FColName, FNrOfCols);
                    for (i = 1; i <= FNrOfCols; i++)
                    {
                        CopyShort(ref FColName[i-1].Data, StrToShort("C-" + Borland.Vcl.Units.SysUtils.IntToStr(i)), 50);
                    }
                }
                catch (System.Exception)
                {
                    ok = false;
                }
                try
                {
                    ReAllocArrayHelper(ref FColumnFormat, FNrOfCols);
                    loopStart = 1;
                    loopStop = FNrOfCols;
                    loopStep = 1;
                    if (loopStop >= loopStart)
                    {
                        loopStop = loopStop + (loopStep);
                        do
                        {
                            FColumnFormat[loopStart-1].Data[0] = 0;
                            loopStart += loopStep;
                        }
                        while (!(loopStart == loopStop));
                    }
                }
                catch (System.Exception)
                {
                    ok = false;
                }
                try
                {
                    ReAllocArrayHelper(ref FColChecked, FNrOfCols);
                    loopStart = 1;
                    loopStop = FNrOfCols;
                    loopStep = 1;
                    if (loopStop >= loopStart)
                    {
                        loopStop = loopStop + (loopStep);
                        do
                        {
                            FColChecked[loopStart-1] = false;
                            loopStart += loopStep;
                        }
                        while (!(loopStart == loopStop));
                    }
                }
                catch (System.Exception)
                {
                    ok = false;
                }
            }
            // If any column array could not be built, construction fails with ESDLRLDataError
            // naming the component.
            if (!ok)
            {
                throw new ESDLRLDataError("Component \"" + GetName() + "\": failed to initialize (out of memory)");
            }
            // The hook is attached last, once the store and arrays exist, so sort exchanges inside
            // Strings reach BeforeSortExchange and from there the user's event.
            Strings.set_OnBeforeSortExchange(new TBeforeSortExchgEvent(BeforeSortExchange));
        }

        /// <summary>
        /// Frees the owned store once. The Disposed_ flag turns any later call into a no-op, so
        /// Strings is not freed twice. Strings is set to null before the base component is
        /// disposed.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                if (Strings != null)
                {
                    Strings.Free();
                }
                Strings = null;
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Read-only two-index indexer exposed under the name AsNumber, which returns the cell as a
        /// double through GetAsNumber. It is hidden from the designer.
        /// </summary>
        [IndexerName("AsNumber")]
        [BrowsableAttribute(false)]
        public double this[int ACol, int ARow]
        {
            get
            {
                return GetAsNumber(ACol, ARow);
            }
        }

        /// <summary>
        /// Copies another TRLData into this one. The scalar settings are copied first, then a new
        /// store is built with the same size and row allocation step, and then the attributes,
        /// cells, sort order and column arrays are copied column by column. A source of any other
        /// type goes to TPersistentHelper.Assign.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source)
        {
            int loopStart;
            int loopStop;
            int loopStep;
            int loopStart_2;
            int loopStop_2;
            int loopStep_2;
            int sizeRows;
            // The old store is freed and a new one built, so any handler set on the old store is
            // not carried over here; this instance's own sort-exchange hook is set again.
            if (Source is TRLData)
            {
                if (Strings != null)
                {
                    Strings.Free ();
                }
                FNrOfCols = ((TRLData)Source).FNrOfCols;
                FNrOfRows = ((TRLData)Source).FNrOfRows;
                FSortColumn = ((TRLData)Source).FSortColumn;
                FSortColumnSec = ((TRLData)Source).FSortColumnSec;
                FSortOrder = ((TRLData)Source).FSortOrder;
                FSortToggle = ((TRLData)Source).FSortToggle;
                FComment = ((TRLData)Source).FComment;
                FCommonHeader = ((TRLData)Source).FCommonHeader;
                // Only the sort-exchange handler is copied from the source. The HTML-export and
                // percent-done handlers keep the values already held by this instance.
                FOnBefSortExc = ((TRLData)Source).FOnBefSortExc;
                FDataID = ((TRLData)Source).FDataID;
                // The store is sized with at least one row, as in the constructor, and the
                // feedback counters are derived from that size rather than from FNrOfRows.
                sizeRows = FNrOfRows;
                if (sizeRows < 1)
                {
                    sizeRows = 1;
                }
                FFeedbkNumCells = sizeRows*(1+FNrOfCols);
                if (FFeedbkNumCells == 0)
                {
                    FFeedbkNumCells = 1;
                }
                FFeedbkStep = 1+FFeedbkNumCells/100;
                Strings = new TStringArray(null);
                if (Strings != null)
                {
                    Strings.set_OnBeforeSortExchange(new TBeforeSortExchgEvent(BeforeSortExchange));
                    // The row allocation step is taken from the source's store before the resize,
                    // so both stores grow in the same increments.
                    Strings.AllocRowsBy = ((TRLData)Source).Strings.AllocRowsBy;
                    Strings.Resize (FNrOfCols, sizeRows);
                    if (((TRLData)Source).Strings != null)
                    {
                        loopStart = 1;
                        loopStop = FNrOfCols;
                        loopStep = 1;
                        if (loopStop >= loopStart)
                        {
                            loopStop = loopStop + (loopStep);
                            do
                            {
                                // Column attributes are copied for columns 1..FNrOfCols, and row
                                // attributes follow for rows 1..FNrOfRows.
                                Strings.set_ColAttrib (loopStart, ((TRLData)Source).Strings.get_ColAttrib (loopStart));
                                loopStart += loopStep;
                            }
                            while (!(loopStart == loopStop));
                        }
                        loopStart = 1;
                        loopStop = FNrOfRows;
                        loopStep = 1;
                        if (loopStop >= loopStart)
                        {
                            loopStop = loopStop + (loopStep);
                            do
                            {
                                Strings.set_RowAttrib (loopStart, ((TRLData)Source).Strings.get_RowAttrib (loopStart));
                                loopStart += loopStep;
                            }
                            while (!(loopStart == loopStop));
                        }
                        // Cells are copied for columns 0 through FNrOfCols, so column 0 of the
                        // store is included as well as the numbered columns.
                        loopStart = 0;
                        loopStop = FNrOfCols;
                        loopStep = 1;
                        if (loopStop >= loopStart)
                        {
                            loopStop = loopStop + (loopStep);
                            do
                            {
                                loopStart_2 = 1;
                                loopStop_2 = FNrOfRows;
                                loopStep_2 = 1;
                                if (loopStop_2 >= loopStart_2)
                                {
                                    loopStop_2 = loopStop_2 + (loopStep_2);
                                    do
                                    {
                                        // Each source row is read in its stored position and
                                        // written to the row number that the source's
                                        // get_SortOrder returns for that position. For example, if
                                        // get_SortOrder(1) is 3, the cell in source row 1 lands in
                                        // target row 3.
                                        Strings.set_Elem (loopStart, ((TRLData)Source).Strings.get_SortOrder (loopStart_2), ((TRLData)Source).Strings.get_Elem (loopStart, loopStart_2));
                                        loopStart_2 += loopStep_2;
                                    }
                                    while (!(loopStart_2 == loopStop_2));
                                }
                                loopStart += loopStep;
                            }
                            while (!(loopStart == loopStop));
                        }
                        // After the cells, the sort-order entry of every row is copied one by one
                        // from the source store.
                        loopStart = 1;
                        loopStop = FNrOfRows;
                        loopStep = 1;
                        if (loopStop >= loopStart)
                        {
                            loopStop = loopStop + (loopStep);
                            do
                            {
                                Strings.set_SortOrder (loopStart, ((TRLData)Source).Strings.get_SortOrder (loopStart));
                                loopStart += loopStep;
                            }
                            while (!(loopStart == loopStop));
                        }
                    }
                    // The names are read from the source through GetColName, which supplies its
                    // own copies, cut to 50 bytes. An allocation failure here raises
                    // ESDLRLDataError.
                    try
                    {
                        ReAllocArrayHelper(ref FColName, FNrOfCols);
                        loopStart_2 = 1;
                        loopStop_2 = FNrOfCols;
                        loopStep_2 = 1;
                        if (loopStop_2 >= loopStart_2)
                        {
                            loopStop_2 = loopStop_2 + (loopStep_2);
                            do
                            {
                                CopyShort(ref FColName[loopStart_2-1].Data, ((TRLData)Source).GetColName(loopStart_2).Data, 50);
                                loopStart_2 += loopStep_2;
                            }
                            while (!(loopStart_2 == loopStop_2));
                        }
                    }
                    catch (System.Exception)
                    {
                        throw new ESDLRLDataError(("Component \"" + GetName()) + "\": not enough memory on heap");
                    }
                    try
                    {
                        ReAllocArrayHelper(ref FColumnFormat, FNrOfCols);
                        loopStart_2 = 1;
                        loopStop_2 = FNrOfCols;
                        loopStep_2 = 1;
                        if (loopStop_2 >= loopStart_2)
                        {
                            loopStop_2 = loopStop_2 + (loopStep_2);
                            do
                            {
                                CopyShort(ref FColumnFormat[loopStart_2-1].Data, ((TRLData)Source).GetColumnFormat(loopStart_2).Data, 80);
                                loopStart_2 += loopStep_2;
                            }
                            while (!(loopStart_2 == loopStop_2));
                        }
                    }
                    catch (System.Exception)
                    {
                        throw new ESDLRLDataError(("Component \"" + GetName()) + "\": not enough memory on heap");
                    }
                    try
                    {
                        ReAllocArrayHelper(ref FColChecked, FNrOfCols);
                        loopStart_2 = 1;
                        loopStop_2 = FNrOfCols;
                        loopStep_2 = 1;
                        if (loopStop_2 >= loopStart_2)
                        {
                            loopStop_2 = loopStop_2 + (loopStep_2);
                            do
                            {
                                // Checked flags are copied through GetCheckedCol. The stored cells
                                // already carry their mark characters from the cell copy above, so
                                // they match these flags.
                                FColChecked[loopStart_2-1] = ((TRLData)Source).GetCheckedCol (loopStart_2);
                                loopStart_2 += loopStep_2;
                            }
                            while (!(loopStart_2 == loopStop_2));
                        }
                    }
                    catch (System.Exception)
                    {
                        throw new ESDLRLDataError(("Component \"" + GetName()) + "\": not enough memory on heap");
                    }
                }
            }
            else
            {
                TPersistentHelper.Assign(this, Source);
            }
        }

        /// <summary>
        /// Finds a column by header text without regard to case. The search runs from the last
        /// column down to the first, so when several headers match, the highest column number wins.
        /// It returns -1 when none matches.
        /// </summary>
        public int ColumnIndex(string Head, bool PartialMatch)
        {
            int Result;
            int n;
            n = FNrOfCols;
            // Only Head is lowered once here. Each column name is lowered as it is compared, so
            // both sides compare in lower case.
            Head = Borland.Vcl.Units.SysUtils.LowerCase(Head);
            if (PartialMatch)
            {
                // In partial mode a column matches when Head occurs anywhere in its name. For
                // example, with names "C-1", "Total" and "Subtotal", the search for "total"
                // returns 3 because column 3 is checked first.
                while (!((n <= 0 || (Borland.Delphi.Units.System.Pos(Head, Borland.Vcl.Units.SysUtils.LowerCase(ShortToStr(FColName[n-1].Data))) > 0))))
                {
                    n--;
                }
            }
            else
            {
                while (!((n <= 0 || (string.CompareOrdinal(Borland.Vcl.Units.SysUtils.LowerCase(ShortToStr(FColName[n-1].Data)) ?? "", Head ?? "") == 0))))
                {
                    n--;
                }
            }
            // The loop stops at 0 when nothing matched, and this is turned into -1, so 0 is never
            // returned.
            if (n == 0)
            {
                n = -1;
            }
            Result = n;
            return Result;
        }

        [BrowsableAttribute(false)]
        public string Comment
        {
            get
            {
                return FComment;
            }
            set
            {
                FComment = value;
            }
        }

        /// <summary>
        /// Puts a block of cells from LeftCol..RightCol and TopRow..BottomRow on the clipboard as
        /// text, with an optional header line followed by a blank line. Each row ends in "\n".
        /// Fields are either separated by tabs or padded into fixed-width columns.
        /// </summary>
        public void CopyToClipBoard(int LeftCol, int TopRow, int RightCol, int BottomRow, bool AddHeader, bool UseTabs)
        {
            int loopStart;
            int loopStop;
            int loopStep;
            int c;
            string s;
            // Holds one width per column of the block, each in a byte, so the block may span at
            // most 10001 columns and each width is at most 255.
            byte[] colsiz = new byte[10001];
            int loopStop_2;
            int loopStep_2;
            // Widths are needed only for the padded layout. In tab mode this pass is skipped.
            if (!UseTabs)
            {
                loopStart = LeftCol;
                loopStop = RightCol;
                loopStep = 1;
                if (loopStop >= loopStart)
                {
                    loopStop = loopStop + (loopStep);
                    do
                    {
                        colsiz[loopStart-LeftCol] = 0;
                        int StopRow;
                        int StartRow;
                        int Step;
                        StopRow = BottomRow;
                        StartRow = TopRow;
                        Step = 1;
                        if (StopRow >= StartRow)
                        {
                            StopRow = StopRow + (Step);
                            do
                            {
                                // The width comes from the length byte of the stored cell rather
                                // than from GetElem, so in a checked column it also counts the
                                // mark character.
                                c = (int)Strings.get_Elem ((loopStart), StartRow).Data[0];
                                if (c > colsiz[loopStart-LeftCol])
                                {
                                    colsiz[loopStart-LeftCol] = (byte)(c);
                                }
                                StartRow += Step;
                            }
                            while (!(StartRow == StopRow));
                        }
                        // With a header, a column is also at least as wide as its name. For
                        // example, cells "ab" and "abcd" under the header "C-1" give a width of 4.
                        if (AddHeader)
                        {
                            c = (int)FColName[loopStart-1].Data[0];
                            if (c > colsiz[loopStart-LeftCol])
                            {
                                colsiz[loopStart-LeftCol] = (byte)(c);
                            }
                        }
                        loopStart += loopStep;
                    }
                    while (!(loopStart == loopStop));
                }
            }
            s = "";
            if (AddHeader)
            {
                loopStart = LeftCol;
                loopStop_2 = RightCol;
                loopStep_2 = 1;
                if (loopStop_2 >= loopStart)
                {
                    loopStop_2 = loopStop_2 + (loopStep_2);
                    do
                    {
                        if (UseTabs)
                        {
                            s = s + (ShortToStr(this.GetColName ((loopStart)).Data));
                            if (loopStart < RightCol)
                            {
                                s = s + ("\t");
                            }
                        }
                        else
                        {
                            // In the padded layout each header or cell text is passed to
                            // LeftString with the column width plus one as its length argument. A
                            // width of 4 passes 5.
                            s = s + (EvraNix.Units.EvraNix.LeftString (ShortToStr(this.GetColName (loopStart).Data), (byte)(colsiz[loopStart-LeftCol]+1)));
                        }
                        loopStart += loopStep_2;
                    }
                    while (!(loopStart == loopStop_2));
                }
                // The header line is followed by an empty line before the data rows.
                s = s + ("\n\n");
            }
            int loopStart_3 = TopRow;
            int loopStop_3 = BottomRow;
            int loopStep_3 = 1;
            if (loopStop_3 >= loopStart_3)
            {
                loopStop_3 = loopStop_3 + (loopStep_3);
                do
                {
                    loopStart = LeftCol;
                    loopStop = RightCol;
                    loopStep = 1;
                    if (loopStop >= loopStart)
                    {
                        loopStop = loopStop + (loopStep);
                        do
                        {
                            if (UseTabs)
                            {
                                // Cell text comes from GetElem, so checkmark characters are left
                                // out of the copied text. A tab follows every field except the one
                                // in RightCol.
                                s = s + (ShortToStr(this.GetElem ((loopStart), loopStart_3).Data));
                                if (loopStart < RightCol)
                                {
                                    s = s + ("\t");
                                }
                            }
                            else
                            {
                                s = s + (EvraNix.Units.EvraNix.LeftString (ShortToStr(this.GetElem (loopStart, loopStart_3).Data), (byte)(colsiz[loopStart-LeftCol]+1)));
                            }
                            loopStart += loopStep;
                        }
                        while (!(loopStart == loopStop));
                    }
                    s = s + ("\n");
                    loopStart_3 += loopStep_3;
                }
                while (!(loopStart_3 == loopStop_3));
            }
            // The whole text built up in s replaces the clipboard's text content in one
            // assignment.
            Borland.Vcl.Units.Clipbrd.Clipboard().AsText = s;
        }

        /// <summary>
        /// Same as the tab form but with any Separator between fields and no width padding. The
        /// header and row line endings are the same.
        /// </summary>
        public void CopyToClipBoard(int LeftCol, int TopRow, int RightCol, int BottomRow, bool AddHeader, string Separator)
        {
            int loopStart;
            int loopStop;
            int loopStep;
            string s;
            s = "";
            if (AddHeader)
            {
                loopStart = LeftCol;
                loopStop = RightCol;
                loopStep = 1;
                if (loopStop >= loopStart)
                {
                    loopStop = loopStop + (loopStep);
                    do
                    {
                        // Header names come through GetColName, so a column number outside the
                        // grid contributes an empty name instead of failing.
                        s = s + (ShortToStr(this.GetColName (loopStart).Data));
                        if (loopStart < RightCol)
                        {
                            s = s + (Separator);
                        }
                        loopStart += loopStep;
                    }
                    while (!(loopStart == loopStop));
                }
                s = s + ("\n\n");
            }
            int loopStart_2 = TopRow;
            int loopStop_2 = BottomRow;
            int loopStep_2 = 1;
            if (loopStop_2 >= loopStart_2)
            {
                loopStop_2 = loopStop_2 + (loopStep_2);
                do
                {
                    loopStart = LeftCol;
                    loopStop = RightCol;
                    loopStep = 1;
                    if (loopStop >= loopStart)
                    {
                        loopStop = loopStop + (loopStep);
                        do
                        {
                            s = s + (ShortToStr(this.GetElem (loopStart, loopStart_2).Data));
                            if (loopStart < RightCol)
                            {
                                s = s + (Separator);
                            }
                            loopStart += loopStep;
                        }
                        while (!(loopStart == loopStop));
                    }
                    s = s + ("\n");
                    loopStart_2 += loopStep_2;
                }
                while (!(loopStart_2 == loopStop_2));
            }
            Borland.Vcl.Units.Clipbrd.Clipboard().AsText = s;
        }

        [BrowsableAttribute(false)]
        public string DataID
        {
            get
            {
                return FDataID;
            }
            set
            {
                FDataID = value;
            }
        }

        /// <summary>
        /// Exposes GetCellDefaultValue as the DefaultValue indexed property accessor.
        /// </summary>
        [SpecialName]
        public string get_DefaultValue(int ACol, int ARow)
        {
            return (GetCellDefaultValue (ACol, ARow));
        }

        /// <summary>
        /// Returns the visible text of a cell with the checkmark removed, copied once more into a
        /// new 256-byte buffer.
        /// </summary>
        [SpecialName]
        public ShortString get_Elem(int ACol, int ARow)
        {
            ShortString Result;
            Result.Data = new byte[256];
            CopyShort(ref Result.Data, GetElem(ACol, ARow).Data, 255);
            return Result;
        }

        [SpecialName]
        public void set_Elem(int ACol, int ARow, [In] ShortString Value)
        {
            SetElem (ACol, ARow, Value);
        }

        [SpecialName]
        public bool get_ElemChecked(int ACol, int ARow)
        {
            return (GetElemChecked (ACol, ARow));
        }

        [SpecialName]
        public void set_ElemChecked(int ACol, int ARow, [In] bool Value)
        {
            SetElemChecked (ACol, ARow, Value);
        }

        /// <summary>
        /// Writes the same text into every cell of every column. In checked columns each cell keeps
        /// whether it was checked, and the text goes after the mark.
        /// </summary>
        public void Fill(ShortString s)
        {
            int loopStart;
            int loopStop;
            int loopStep;
            // The parameter is a struct copy that still refers to the caller's array. Cloning the
            // bytes gives the cells a buffer separate from the array the caller keeps.
            s.Data = (byte[])s.Data.Clone();
            loopStart = 1;
            loopStop = FNrOfCols;
            loopStep = 1;
            if (loopStop >= loopStart)
            {
                loopStop = loopStop + (loopStep);
                do
                {
                    // Checked and plain columns are filled by different loops because only checked
                    // cells need the mark character in front.
                    if (FColChecked[loopStart-1])
                    {
                        int loopStart_2 = 1;
                        int loopStop_2 = FNrOfRows;
                        int loopStep_2 = 1;
                        if (loopStop_2 >= loopStart_2)
                        {
                            loopStop_2 = loopStop_2 + (loopStep_2);
                            do
                            {
                                // Fill with Checkmark
                                if (GetElemChecked(loopStart, loopStart_2))
                                {
                                    // A checked cell is written back with 'X' even if its old mark
                                    // was another non-space character. For example, a stored
                                    // "Xold" filled with "new" becomes "Xnew".
                                    Strings.set_Elem (loopStart, loopStart_2, ToShortString("X" + ShortToStr(s.Data)));
                                }
                                else
                                {
                                    Strings.set_Elem (loopStart, loopStart_2, ToShortString(" " + ShortToStr(s.Data)));
                                }
                                loopStart_2 += loopStep_2;
                            }
                            while (!(loopStart_2 == loopStop_2));
                        }
                    }
                    else
                    {
                        int loopStart_3 = 1;
                        int loopStop_3 = FNrOfRows;
                        int loopStep_3 = 1;
                        if (loopStop_3 >= loopStart_3)
                        {
                            loopStop_3 = loopStop_3 + (loopStep_3);
                            do
                            {
                                // Fill without Checkmark
                                Strings.set_Elem (loopStart, loopStart_3, s);
                                loopStart_3 += loopStep_3;
                            }
                            while (!(loopStart_3 == loopStop_3));
                        }
                    }
                    loopStart += loopStep;
                }
                while (!(loopStart == loopStop));
            }
        }

        /// <summary>
        /// Clears the store and resets the metadata of every column: the names go back to "C-n",
        /// the formats become empty and all checkmark flags become false. The column and row counts
        /// are not changed here.
        /// </summary>
        public void Clear()
        {
            Strings.Clear ();
            int loopStart;
            int loopStop;
            int loopStep;
            loopStart = 1;
            loopStop = FNrOfCols;
            loopStep = 1;
            if (loopStop >= loopStart)
            {
                loopStop = loopStop + (loopStep);
                do
                {
                    // The generated header repeats the "C-" plus number scheme used at
                    // construction, cut to 50 bytes.
                    CopyShort(ref FColName[loopStart-1].Data, StrToShort("C-" + Borland.Vcl.Units.SysUtils.IntToStr(loopStart)), 50);
                    loopStart += loopStep;
                }
                while (!(loopStart == loopStop));
            }
            loopStart = 1;
            loopStop = FNrOfCols;
            loopStep = 1;
            if (loopStop >= loopStart)
            {
                loopStop = loopStop + (loopStep);
                do
                {
                    FColumnFormat[loopStart-1].Data[0] = 0;
                    loopStart += loopStep;
                }
                while (!(loopStart == loopStop));
            }
            loopStart = 1;
            loopStop = FNrOfCols;
            loopStep = 1;
            if (loopStop >= loopStart)
            {
                loopStop = loopStop + (loopStep);
                do
                {
                    FColChecked[loopStart-1] = false;
                    loopStart += loopStep;
                }
                while (!(loopStart == loopStop));
            }
        }

        [SpecialName]
        public TColFmtString get_ColumnFormat(int ColNr)
        {
            TColFmtString Result;
            Result.Data = new byte[81];
            CopyShort(ref Result.Data, GetColumnFormat(ColNr).Data, 80);
            return Result;
        }

        [SpecialName]
        public void set_ColumnFormat(int ColNr, TColFmtString DefValue)
        {
            SetColumnFormat (ColNr, DefValue);
        }

        /// <summary>
        /// Copies one row over another, including column 0 and the row attribute. The call does
        /// nothing unless both rows lie in 1..FNrOfRows.
        /// </summary>
        public void CopyRow(int Source, int Target)
        {
            int loopStart;
            int loopStop;
            int loopStep;
            if ((((Source >= 1 && Source <= FNrOfRows)) && Target >= 1) && Target <= FNrOfRows)
            {
                // Columns 0..FNrOfCols are copied, the same span that Assign uses for cells.
                loopStart = 0;
                loopStop = FNrOfCols;
                loopStep = 1;
                if (loopStop >= loopStart)
                {
                    loopStop = loopStop + (loopStep);
                    do
                    {
                        Strings.set_Elem (loopStart, Target, Strings.get_Elem (loopStart, Source));
                        loopStart += loopStep;
                    }
                    while (!(loopStart == loopStop));
                }
                // The row attribute is copied after the cells, so the target row ends up with both
                // the source's values and its attribute.
                Strings.set_RowAttrib (Target, Strings.get_RowAttrib (Source));
            }
        }

        /// <summary>
        /// Counts the checked cells of a column in all rows. A plain column yields 0. Column must
        /// be within 1..NrOfColumns because the flag array is indexed without a check.
        /// </summary>
        public int CountCheckedElemsInCol(int Column)
        {
            int Result;
            int Counter;
            string elem;
            Counter = 0;
            if (FColChecked[Column-1])
            {
                int loopStart = 1;
                int loopStop = FNrOfRows;
                int loopStep = 1;
                if (loopStop >= loopStart)
                {
                    loopStop = loopStop + (loopStep);
                    do
                    {
                        elem = ShortToStr(Strings.get_Elem (Column, loopStart).Data);
                        // An empty cell or one whose first character is a space does not count.
                        // For example, cells "Xa", " b", "" and "Yc" count 2.
                        if ((elem.Length > 0) && elem[0] != ' ')
                        {
                            Counter++;
                        }
                        loopStart += loopStep;
                    }
                    while (!(loopStart == loopStop));
                }
            }
            Result = Counter;
            return Result;
        }

        /// <summary>
        /// Counts the checked cells of one row across all checked columns. Plain columns are
        /// skipped whatever their content.
        /// </summary>
        public int CountCheckedElemsInRow(int Row)
        {
            int Result;
            int Counter;
            string elem;
            Counter = 0;
            int loopStart = 1;
            int loopStop = FNrOfCols;
            int loopStep = 1;
            if (loopStop >= loopStart)
            {
                loopStop = loopStop + (loopStep);
                do
                {
                    if (FColChecked[loopStart-1])
                    {
                        elem = ShortToStr(Strings.get_Elem (loopStart, Row).Data);
                        if ((elem.Length > 0) && elem[0] != ' ')
                        {
                            Counter++;
                        }
                    }
                    loopStart += loopStep;
                }
                while (!(loopStart == loopStop));
            }
            Result = Counter;
            return Result;
        }

        /// <summary>
        /// Sets or clears the mark of every row in a checked column, with the same rules as
        /// SetElemChecked. Empty cells become "X" or " ". A plain column is left as it is.
        /// </summary>
        public void SetAllCheckmarksOfCol(int Column, bool Checked)
        {
            if (FColChecked[Column-1])
            {
                int loopStart = 1;
                int loopStop = FNrOfRows;
                int loopStep = 1;
                if (loopStop >= loopStart)
                {
                    loopStop = loopStop + (loopStep);
                    do
                    {
                        string s;
                        s = ShortToStr(Strings.get_Elem (Column, loopStart).Data);
                        if (Checked)
                        {
                            if (s.Length == 0)
                            {
                                s = "X";
                            }
                            else
                            {
                                s = "X" + s.Substring(1);
                            }
                        }
                        else if (s.Length == 0)
                        {
                            s = " ";
                        }
                        else
                        {
                            s = " " + s.Substring(1);
                        }
                        Strings.set_Elem (Column, loopStart, ToShortString(s));
                        loopStart += loopStep;
                    }
                    while (!(loopStart == loopStop));
                }
            }
        }

        /// <summary>
        /// Flips the mark of every row in a checked column. 'X' becomes a space, while an empty
        /// cell or any other first character, a space included, becomes 'X'.
        /// </summary>
        public void InvertAllCheckmarksOfCol(int Column)
        {
            if (FColChecked[Column-1])
            {
                int loopStart = 1;
                int loopStop = FNrOfRows;
                int loopStep = 1;
                if (loopStop >= loopStart)
                {
                    loopStop = loopStop + (loopStep);
                    do
                    {
                        string s;
                        s = ShortToStr(Strings.get_Elem (Column, loopStart).Data);
                        // An empty cell has no mark to flip and so is treated as unchecked,
                        // turning into "X".
                        if (s.Length == 0)
                        {
                            s = "X";
                        }
                        else if (s[0] == 'X')
                        {
                            s = " " + s.Substring(1);
                        }
                        else
                        {
                            s = "X" + s.Substring(1);
                        }
                        Strings.set_Elem (Column, loopStart, ToShortString(s));
                        loopStart += loopStep;
                    }
                    while (!(loopStart == loopStop));
                }
            }
        }

        public void ExportHTMLTable(string FName, int LoC, int LoR, int HiC, int HiR, int[] ColumnSelection, int Border, int CellSpacing, int Cellpadding, bool IncludeHeader, string HeadClass, string CellClass, string TableClass)
        {
            throw new ESDLError(NorsaRen.Units.NorsaRen.GetLightEdMsg ("TRLData.ExportHTMLTable"));
        }

        /// <summary>
        /// Header access by column number goes through GetColName and SetColName, which ignore
        /// column numbers outside the grid and cut names to 50 bytes.
        /// </summary>
        [SpecialName]
        public TNameStrType get_Header(int ColNr)
        {
            TNameStrType Result;
            Result.Data = new byte[51];
            CopyShort(ref Result.Data, GetColName(ColNr).Data, 50);
            return Result;
        }

        [SpecialName]
        public void set_Header(int ColNr, TNameStrType HLine)
        {
            SetColName (ColNr, HLine);
        }

        /// <summary>
        /// Reading uses the range-checked GetCheckedCol. Writing goes through SetCheckedCol, which
        /// also rewrites every cell of the column.
        /// </summary>
        [SpecialName]
        public bool get_IsCheckedColumn(int ColNr)
        {
            return (GetCheckedCol (ColNr));
        }

        [SpecialName]
        public void set_IsCheckedColumn(int ColNr, bool Value)
        {
            SetCheckedCol (ColNr, Value);
        }
        /// <summary>
        /// The primary column of the most recent Sort, or -1 after construction or UnSort.
        /// </summary>
        [BrowsableAttribute(false)]
        public int LastSortColumn
        {
            get
            {
                return FSortColumn;
            }
        }
        /// <summary>
        /// The direction passed to the most recent Sort. UnSort does not reset it, and it starts as
        /// true.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool LastSortOrder
        {
            get
            {
                return FSortOrder;
            }
        }

        public bool LoadFromXMLFile(string FName, string DataID)
        {
            throw new ESDLError(NorsaRen.Units.NorsaRen.GetLightEdMsg ("TRLData.LoadFromXMLFile"));
        }

        public int LoadLinesFromFile(int Column, int FirstRow, string FName)
        {
            throw new ESDLError(NorsaRen.Units.NorsaRen.GetLightEdMsg ("TRLData.LoadLinesFromFile"));
        }

        public bool ReadFromXMLString(string InString, string DataID)
        {
            throw new ESDLError(NorsaRen.Units.NorsaRen.GetLightEdMsg ("TRLData.ReadFromXMLString"));
        }

        public bool ReadFromXMLStream(TStream InStream, string DataID)
        {
            throw new ESDLError(NorsaRen.Units.NorsaRen.GetLightEdMsg ("TRLData.ReadFromXMLStream"));
        }

        public bool ReadFromOpenXMLFile(ref Text InFile, string DataID)
        {
            throw new ESDLError(NorsaRen.Units.NorsaRen.GetLightEdMsg ("TRLData.ReadFromOpenXMLFile"));
        }

        public void SaveAsXMLFile(string FName, string DataID)
        {
            throw new ESDLError(NorsaRen.Units.NorsaRen.GetLightEdMsg ("TRLData.SaveAsXMLFile"));
        }

        /// <summary>
        /// Records the primary column, secondary column and direction, then lets Strings do the
        /// sorting. The store may call BeforeSortExchange during the sort.
        /// </summary>
        public void Sort(int Col, int ColSec, bool Ascending)
        {
            FSortColumn = Col;
            FSortColumnSec = ColSec;
            FSortOrder = Ascending;
            Strings.Sort (Col, ColSec, Ascending);
        }

        /// <summary>
        /// Clears both recorded sort columns to -1 and asks Strings to undo the sort. FSortOrder
        /// keeps its last value.
        /// </summary>
        public void UnSort()
        {
            FSortColumn = -1;
            FSortColumnSec = -1;
            Strings.UnSort ();
        }

        public void WriteToOpenXMLFile(ref Text OutFile, bool CreateHeader, string DataID)
        {
            throw new ESDLError(NorsaRen.Units.NorsaRen.GetLightEdMsg ("TRLData.WriteToOpenXMLFile"));
        }

        public void WriteToXMLStream(TStream OutStream, bool CreateHeader, string DataID)
        {
            throw new ESDLError(NorsaRen.Units.NorsaRen.GetLightEdMsg ("TRLData.WriteToXMLStream"));
        }
        /// <summary>
        /// Setting this property goes through SetNrCols, so a value below 1 becomes 1, and added
        /// columns get their default name, format and flag.
        /// </summary>
        [BrowsableAttribute(true)]
        public int NrOfColumns
        {
            get
            {
                return FNrOfCols;
            }
            set
            {
                SetNrCols (value);
            }
        }
        /// <summary>
        /// Setting this property goes through SetNrRows, which clamps negative values to 0 and
        /// raises ESDLError when the store cannot be resized.
        /// </summary>
        [BrowsableAttribute(true)]
        public int NrOfRows
        {
            get
            {
                return FNrOfRows;
            }
            set
            {
                SetNrRows (value);
            }
        }
        /// <summary>
        /// Setting this property goes through SetCommonHeader, which treats null and "" as the same
        /// text.
        /// </summary>
        [BrowsableAttribute(true)]
        public string CommonHeader
        {
            get
            {
                return FCommonHeader;
            }
            set
            {
                SetCommonHeader (value);
            }
        }

        /// <summary>
        /// Synchronized methods lock on this instance, so reads and writes of the handler field do
        /// not overlap across threads.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TBeforeSortExchgEvent get_OnBeforeSortExchange()
        {
            return FOnBefSortExc;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnBeforeSortExchange(TBeforeSortExchgEvent Value)
        {
            FOnBefSortExc = Value;
        }
        /// <summary>
        /// The event holds one handler rather than a list: add replaces whatever is assigned, and
        /// remove clears the field only when the given delegate is the one currently stored.
        /// </summary>
        public event TBeforeSortExchgEvent OnBeforeSortExchange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnBeforeSortExchange(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (get_OnBeforeSortExchange() == value) set_OnBeforeSortExchange(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TBeforeHTMLExportEvent get_OnBeforeHTMLExport()
        {
            return FOnBefHTMLExport;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnBeforeHTMLExport(TBeforeHTMLExportEvent Value)
        {
            FOnBefHTMLExport = Value;
        }
        /// <summary>
        /// Holds one handler in the same way as OnBeforeSortExchange: adding replaces any earlier
        /// handler. BeforeHTMLExport is the method that calls it.
        /// </summary>
        public event TBeforeHTMLExportEvent OnBeforeHTMLExport
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnBeforeHTMLExport(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (get_OnBeforeHTMLExport() == value) set_OnBeforeHTMLExport(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TOnPercentDoneEvent get_OnPercentDone()
        {
            return FOnPercentDone;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPercentDone(TOnPercentDoneEvent Value)
        {
            FOnPercentDone = Value;
        }
        /// <summary>
        /// Holds one handler for progress feedback in the same way. Assign does not copy it from a
        /// source grid.
        /// </summary>
        public event TOnPercentDoneEvent OnPercentDone
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { set_OnPercentDone(value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { if (get_OnPercentDone() == value) set_OnPercentDone(null); }
        }

        /// <summary>
        /// The component name is kept by TComponentHelper rather than by a field of this class. The
        /// accessors below read and write it through that helper.
        /// </summary>
        [return: TComponentName]
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }

        [SpecialName]
        [return: TComponentName]
        public string get_Name()
        {
            return GetName();
        }

        /// <summary>
        /// Virtual, so a subclass can override the rename. The interface member and set_Name both
        /// route through this method.
        /// </summary>
        protected internal virtual void SetName([In] [TComponentName] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }

        /// <summary>
        /// Explicit interface members like this one forward to the protected virtual methods, so
        /// calls made through IComponentMethods reach any override.
        /// </summary>
        void Borland.Vcl.IComponentMethods.SetName(string NewName)
        {
            this.SetName(NewName);
        }

        [SpecialName]
        public void set_Name([In] [TComponentName] string NewName)
        {
            SetName (NewName);
        }

        /// <summary>
        /// Reports through TComponentHelper whether the name needs to be written when the component
        /// is stored.
        /// </summary>
        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }

        [return: Variant]
        protected internal object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }

        /// <summary>
        /// Tag is kept by TComponentHelper rather than by a field of this class, and is read and
        /// written through GetTag and SetTag.
        /// </summary>
        [BrowsableAttribute(true)]
        [Variant]
        public object Tag
        {
            [return: Variant]
            get
            {
                return GetTag();
            }
            [param: Variant]
            set
            {
                SetTag (value);
            }
        }

        protected internal void SetTag([Variant] object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }

        protected internal void ChangeName([In] [TComponentName] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }

        /// <summary>
        /// The persistence, ownership and designer members from here on each pass their arguments
        /// to TComponentHelper or TPersistentHelper with this instance added.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        void Borland.Vcl.IPersistentMethods.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        void Borland.Vcl.IComponentMethods.GetChildren(TGetChildProc Proc, Component Root)
        {
            this.GetChildren(Proc, Root);
        }

        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }

        Component Borland.Vcl.IComponentMethods.GetChildOwner()
        {
            return this.GetChildOwner();
        }

        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        Component Borland.Vcl.IComponentMethods.GetChildParent()
        {
            return this.GetChildParent();
        }

        protected internal virtual System.MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        System.MarshalByRefObject Borland.Vcl.IPersistentMethods.GetOwner()
        {
            return this.GetOwner();
        }

        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }

        protected internal void HandleDisposed(object Sender, System.EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }

        /// <summary>
        /// Runs the helper's Loaded step for this component. An override here can add work that
        /// happens after the component is read.
        /// </summary>
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }

        void Borland.Vcl.IComponentMethods.Loaded()
        {
            this.Loaded();
        }

        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
        }

        void Borland.Vcl.IComponentMethods.Notification(Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }

        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        void Borland.Vcl.IComponentMethods.PaletteCreated()
        {
            this.PaletteCreated();
        }

        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        void Borland.Vcl.IComponentMethods.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }

        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }

        protected internal void SetDesigning(bool Value, [DefaultParameterValueAttribute(true)] bool SetChildren)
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

        void Borland.Vcl.IComponentMethods.SetChildOrder(Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }
        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }

        void Borland.Vcl.IComponentMethods.Updating()
        {
            this.Updating();
        }

        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        void Borland.Vcl.IComponentMethods.Updated()
        {
            this.Updated();
        }

        protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void Borland.Vcl.IComponentMethods.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }

        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        void Borland.Vcl.IComponentMethods.ValidateContainer(Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }

        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void Borland.Vcl.IComponentMethods.ValidateInsert(Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }

        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }

        void Borland.Vcl.IComponentMethods.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }

        /// <summary>
        /// Lifetime and lookup members for owned components delegate to TComponentHelper in the
        /// same way.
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

        public bool IsImplementorOf([In] [IInterface] object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }

        public bool ReferenceInterface([In] [IInterface] object I, TOperation Operation)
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

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Free and the class-level queries below delegate to TObjectHelper. The static ones take
        /// the MetaTRLData class reference as Self.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethodAttribute(4u)]
        public static string ClassName(MetaTRLData Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(4u)]
        public static bool ClassNameIs(MetaTRLData Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(MetaTRLData Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(MetaTRLData Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(4u)]
        public static bool InheritsFrom(MetaTRLData Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(MetaTRLData Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(4u)]
        public static string MethodName(MetaTRLData Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Class reference for TRLData. It stores TRLData's type handle and builds new instances
        /// through the virtual Create, so code that holds only the reference can create the
        /// component.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaTRLData : ClassReference
        {
            public MetaTRLData()
            {
                FInstanceTypeHandle = typeof(TRLData).TypeHandle;
            }
            /// <summary>
            /// The static constructor sets up the shared instance and then forces TRLData's own
            /// static constructor to run, so that the unit set up by TRLData's static constructor
            /// is ready before the reference is used.
            /// </summary>
            static MetaTRLData()
            {
                __LInstance = new MetaTRLData();
                RuntimeHelpers.RunClassConstructor(typeof(TRLData).TypeHandle);
            }

            /// <summary>
            /// Creates a TRLData owned by AOwner through the public constructor.
            /// </summary>
            public virtual object Create(Component AOwner)
            {
                return new TRLData(AOwner);
            }

            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }
        /// <summary>
        /// Makes sure the class constructor of NorsaRen.Units.NorsaRen has run before TRLData is
        /// used, since methods here call ScanDecimal, Hex, Decimal and GetLightEdMsg in that unit.
        /// </summary>
        static TRLData()
        {
            RuntimeHelpers.RunClassConstructor(typeof(NorsaRen.Units.NorsaRen).TypeHandle);
        }
    }
}
