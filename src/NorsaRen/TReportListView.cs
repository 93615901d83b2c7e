/*
 * Read accessors behind TReportListView's properties, relays for storage events, and static
 * helpers for Pascal-style ShortStrings and 1-based string work. Getters take 1-based column and
 * row numbers, and several check them against FRLData and return false, 0 or left-justified when
 * out of range. A ShortString here is a byte array whose first byte holds the length and whose
 * following bytes are characters in Encoding.Default; the helpers clip that length to the bytes
 * actually present.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace NorsaRen
{
    public partial class TReportListView
    {
        /// <summary>
        /// Reads the storage's numeric indexer directly, with no range check here.
        /// </summary>
        internal Double GetAsNumber(Int32 ACol, Int32 ARow)
        {
            return FRLData.Strings[ACol, ARow];
        }

        internal TNameStrType GetColName(Int32 ColNr)
        {
            TNameStrType Result = default;
            Result.Data = CopyShortStr(FRLData.GetColName(ColNr).Data, 50);
            return Result;
        }

        internal Boolean GetCheckedCol(Int32 ColNr)
        {
            return FRLData.GetCheckedCol(ColNr);
        }

        /// <summary>
        /// Index is 1-based; 0 or less returns 0 instead of reading a grid column.
        /// </summary>
        internal Int32 GetColWidths(Int32 Index)
        {
            Int32 Result = default;
            if (Index > 0)
            {
                Result = base.get_ColWidths(Index - 1);
            }
            else
            {
                Result = 0;
            }
            return Result;
        }

        internal Int32 GetDefColWidth()
        {
            return base.DefaultColWidth;
        }

        internal Int32 GetDefRowHeight()
        {
            return base.DefaultRowHeight;
        }

        internal TColFmtString GetColumnFormat(Int32 ColNr)
        {
            TColFmtString Result = default;
            Result.Data = CopyShortStr(FRLData.GetColumnFormat(ColNr).Data, 80);
            return Result;
        }

        internal String GetCommonHeader()
        {
            return FRLData.FCommonHeader;
        }

        internal String GetDataID()
        {
            return FRLData.FDataID;
        }

        internal ShortString GetElem(Int32 ACol, Int32 ARow)
        {
            ShortString Result = default;
            Result.Data = CopyShortStr(FRLData.GetElem(ACol, ARow).Data, 255);
            return Result;
        }

        /// <summary>
        /// False for non-check columns; in a check column true when a first character exists and is
        /// not a space. ACol is 1-based.
        /// </summary>
        internal Boolean GetElemChecked(Int32 ACol, Int32 ARow)
        {
            Boolean Result = default;
            if (FRLData.FColChecked[ACol - 1])
            {
                Result = false;
                String s = ShortStrToStr(FRLData.Strings.get_Elem(ACol, ARow).Data);
                if (((s != null) ? s.Length : 0) > 0 && s[0] != ' ')
                {
                    Result = true;
                }
            }
            return Result;
        }

        internal Boolean GetColumnEditable(Int32 ColNr)
        {
            Boolean Result = default;
            if (ColNr >= 1 && ColNr <= FRLData.FNrOfCols)
            {
                Result = FColumnEditable[ColNr - 1];
            }
            else
            {
                Result = false;
            }
            return Result;
        }

        internal Boolean GetColumnIsPwd(Int32 ColNr)
        {
            Boolean Result = default;
            if (ColNr >= 1 && ColNr <= FRLData.FNrOfCols)
            {
                Result = FColumnIsPwd[ColNr - 1];
            }
            else
            {
                Result = false;
            }
            return Result;
        }

        internal Boolean GetColSelect(Int32 c)
        {
            Boolean Result = default;
            if (c >= 1 && c <= FRLData.FNrOfCols)
            {
                Result = (FRLData.Strings.get_ColAttrib(c) & 128) == 128;
            }
            else
            {
                Result = false;
            }
            return Result;
        }

        internal TAlignment GetColAlignment(Int32 ColNr)
        {
            TAlignment Result = default;
            if (ColNr >= 1 && ColNr <= FRLData.FNrOfCols)
            {
                Result = (TAlignment)FColAlignment[ColNr - 1];
            }
            else
            {
                Result = TAlignment.taLeftJustify;
            }
            return Result;
        }

        internal Boolean GetRowSelect(Int32 r)
        {
            Boolean Result = default;
            if (r >= 1 && r <= FRLData.FNrOfRows)
            {
                Result = (FRLData.Strings.get_RowAttrib(r) & 128) == 128;
            }
            else
            {
                Result = false;
            }
            return Result;
        }

        internal Int32 GetSortColumn()
        {
            return FRLData.FSortColumn;
        }

        internal Boolean GetSortOrder()
        {
            return FRLData.FSortOrder;
        }

        internal Int32 GetNrRows()
        {
            return FRLData.FNrOfRows;
        }

        internal Int32 GetNrCols()
        {
            return FRLData.FNrOfCols;
        }

        internal Int32 GetTopRow()
        {
            return base.TopRow;
        }

        /// <summary>
        /// The grid's 0-based LeftCol plus 1, matching SetLeftCol.
        /// </summary>
        internal Int32 GetLeftCol()
        {
            return base.LeftCol + 1;
        }

        internal String GetComment()
        {
            return FRLData.FComment;
        }

        internal String GetCellDefaultValue(Int32 ACol, Int32 ARow)
        {
            return FRLData.GetCellDefaultValue(ACol, ARow);
        }

        internal Int32 GetSortColumnSec()
        {
            return FRLData.FSortColumnSec;
        }

        /// <summary>
        /// Handler for the string array's change event: every storage change raises Changed and
        /// repaints, unless painting is suppressed.
        /// </summary>
        internal void StringsHasChanged(object Sender)
        {
            Changed();
            Paint();
        }

        internal void RepListPercDone(object Sender, Int32 Percent)
        {
            if (FOnPercentDone != null)
            {
                FOnPercentDone(this, Percent);
            }
        }

        // Converts the bytes of a ShortString (length byte first) to a string.
        private static String ShortStrToStr(Byte[] Data)
        {
            if (Data == null || Data.Length == 0)
            {
                return "";
            }
            // The stored length is clipped to the bytes present. Example: a length byte of 10 with
            // only five character bytes after it gives a 5-character string.
            Int32 Len = System.Math.Min((Int32)Data[0], Data.Length - 1);
            return System.Text.Encoding.Default.GetString(Data, 1, Len);
        }

        // Converts a string to a ShortString of at most 255 characters.
        private static ShortString StrToShortStr(String Value)
        {
            ShortString Result = default;
            // Always returns a 256-byte buffer; text longer than 255 bytes in Encoding.Default is
            // cut, and null becomes an empty ShortString.
            Byte[] Chars = System.Text.Encoding.Default.GetBytes(Value ?? "");
            Int32 Len = System.Math.Min(Chars.Length, 255);
            Result.Data = new Byte[256];
            Result.Data[0] = (Byte)Len;
            System.Array.Copy(Chars, 0, Result.Data, 1, Len);
            return Result;
        }

        // Copies a ShortString into a new buffer holding at most MaxLen characters.
        private static Byte[] CopyShortStr(Byte[] Source, Int32 MaxLen)
        {
            // Result is MaxLen + 1 bytes; its length is the smallest of the stored length, MaxLen
            // and the bytes present. Example: a 60-character name copied with MaxLen 50 keeps 50.
            // A null or empty source gives length 0.
            Byte[] Result = new Byte[MaxLen + 1];
            if (Source != null && Source.Length > 0)
            {
                Int32 Len = System.Math.Min(System.Math.Min((Int32)Source[0], MaxLen), Source.Length - 1);
                Result[0] = (Byte)Len;
                System.Array.Copy(Source, 1, Result, 1, Len);
            }
            return Result;
        }

        // Substring with 1-based index, clipped to the string like Pascal's Copy.
        private static String CopyStr(String S, Int32 Index, Int32 Count)
        {
            // Example: CopyStr("abc", 2, 10) is "bc"; an index below 1 counts as 1, and an index
            // past the end or a count of 0 or less gives an empty string.
            Int32 Len = (S != null) ? S.Length : 0;
            if (Index < 1)
            {
                Index = 1;
            }
            if (Index > Len || Count <= 0)
            {
                return "";
            }
            if (Count > Len - Index + 1)
            {
                Count = Len - Index + 1;
            }
            return S.Substring(Index - 1, Count);
        }

        private static String ReplaceFirstChar(String S, Char C)
        {
            // Expects at least one character; the callers check the length first.
            return C + S.Substring(1);
        }

        private static String DeleteFirstChar(String S)
        {
            // A string of one character or none gives an empty string.
            return CopyStr(S, 2, Int32.MaxValue);
        }

        private static Boolean StrDiffers(String A, String B)
        {
            // Ordinal comparison with null treated as empty.
            return String.CompareOrdinal(A ?? "", B ?? "") != 0;
        }

        private static TGridOptions GridOption(TGridOption Option)
        {
            // Set values are bit masks here: an option's ordinal selects its bit, and FontStyles
            // and HasFontStyle do the same for font styles.
            return (TGridOptions)(1 << (Int32)Option);
        }

        private static TFontStyles FontStyles(TFontStyle Style)
        {
            return (TFontStyles)(1 << (Int32)Style);
        }

        private static Boolean HasFontStyle(TFontStyles Styles, TFontStyle Style)
        {
            return ((Int32)Styles & (1 << (Int32)Style)) != 0;
        }
    }
} //end unit NorsaRen
