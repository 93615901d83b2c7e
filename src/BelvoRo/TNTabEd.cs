using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;

using Borland.Delphi;
using Borland.Vcl;
using BelsaRel;
using GalroLix;
using static BelvoRo.Units.BelvoRo;
using static Borland.Vcl.Units.Graphics;
using static Borland.Vcl.Units.Clipbrd;
using static Borland.Vcl.Units.Forms;
using static Borland.Vcl.Units.Menus;
using static Borland.Vcl.Units.SysUtils;

namespace BelvoRo
{
    /// <summary>
    /// A TCustomGrid whose cells are drawn from, and written back to, the public Data table. It
    /// frees Data itself unless FExtMatAssigned is set, and it creates the two popup menus, the
    /// heading editor and the comment memo.
    /// </summary>
    [TUnitName("BelvoRo")]
    public class TNTabEd : TCustomGrid
    {
        /// <summary>
        /// Clipboard format number passed to HasFormat before the clipboard text is read; 1 is the
        /// value of the standard Windows CF_TEXT format.
        /// </summary>
        private const ushort CfText = 1;

        /// <summary>
        /// Handler raised by ChangedData after values, names or the comment change; unlike the
        /// setup event it fires even while painting is suppressed.
        /// </summary>
        protected internal TNotifyEvent FOnChange;
        /// <summary>
        /// Handler raised by ChangedHeading once the heading editor commits a new name or
        /// attribute.
        /// </summary>
        protected internal TNotifyEvent FOnHeadingChanged;
        /// <summary>
        /// Per-cell hook that DrawCell calls through BeforeRenderCell for data cells only; it may
        /// replace the text, both colors and the font style before the cell is drawn.
        /// </summary>
        protected internal TBeforeRenderCellEvent FOnBeforeRenderCell;
        /// <summary>
        /// Handler raised by ChangedSetup for layout, color, precision and mark changes;
        /// ChangedSetup drops it while either paint flag is set.
        /// </summary>
        protected internal TNotifyEvent FOnChangeSetup;
        /// <summary>
        /// Width given to grid column 1 whenever the row-attribute column is shown; SetColWidths
        /// with a negative index updates it, so the width survives hiding and showing the column.
        /// </summary>
        protected internal int FClassColWidth;
        /// <summary>
        /// When true, Paint recomputes the height of every row from the font after each paint.
        /// </summary>
        protected internal bool FOptRowHeight;
        /// <summary>
        /// Count of fixed columns between the row-name column 0 and the first data column: 1 while
        /// the row attributes are shown, else 0. Table column c is grid column c + FColOffset.
        /// </summary>
        protected internal int FColOffset;
        /// <summary>
        /// Row counterpart of FColOffset: 1 while the column-attribute row is shown, so table row r
        /// is grid row r + FRowOffset.
        /// </summary>
        protected internal int FRowOffset;
        /// <summary>
        /// Decimal places per table column, stored at index column - 1; SetDecPlaces keeps each
        /// entry within -1..10, and added columns copy the precision of the old last column.
        /// </summary>
        protected internal sbyte[] FDecP;
        protected internal bool FAutoAdvance;
        /// <summary>
        /// Direction of the arrow key that KeyPress simulates after Enter when FAutoAdvance is set.
        /// </summary>
        protected internal BelsaRel.TOrientation FAutoAdvDir;
        /// <summary>
        /// When true, Copy writes each number through strff with width 22 and -1 places instead of
        /// the column's own precision.
        /// </summary>
        protected internal bool FClipUseFullPrec;
        /// <summary>
        /// Private buffer that Copy fills with the values and cell states of the selection and
        /// Paste writes back; it is 1-based like Data.
        /// </summary>
        protected internal TDataTable FDataCopy;
        /// <summary>
        /// Set by Copy; from then on PopupMenuDLoadPopup enables the Paste item each time the data
        /// popup opens.
        /// </summary>
        protected internal bool FDataCopyAvail;
        /// <summary>
        /// Decides in Destroy and on a failed constructor whether Data is freed here; the
        /// constructor sets it to false.
        /// </summary>
        protected internal bool FExtMatAssigned;
        /// <summary>
        /// Field width handed to FormatData for every displayed or edited number; SetNumWidth
        /// accepts only 1..20.
        /// </summary>
        protected internal int FNumWidth;
        /// <summary>
        /// Hooks that may rewrite the text the in-place editor shows and observe the text it
        /// stores; see GetEditText and SetEditText.
        /// </summary>
        protected internal TGetEditEvent FOnGetEditText;
        protected internal TSetEditEvent FOnSetEditText;
        /// <summary>
        /// When true, ExchangeDuringSort swaps the decimal places of exchanged columns so each
        /// precision moves with its column.
        /// </summary>
        protected internal bool FSortIncludeHd;
        /// <summary>
        /// Paint guard owned by callers through the SuppressPaint property; clearing it through
        /// that property repaints at once.
        /// </summary>
        protected internal bool FSuppressPaint;
        /// <summary>
        /// Paint guard used by this class around bulk updates and during construction; it blocks
        /// Paint and ChangedSetup just as FSuppressPaint does, but is cleared directly without a
        /// repaint.
        /// </summary>
        protected internal bool FInternSuppPaint;
        /// <summary>
        /// When true, right clicks open neither the data popup, the heading popup nor the comment
        /// memo.
        /// </summary>
        protected internal bool FBlockIntPopup;
        /// <summary>
        /// Allows a right click on the top-left cell to open the comment memo.
        /// </summary>
        protected internal bool FCommEdAllowed;
        /// <summary>
        /// Read-only flag for the data; SetDataReadOnly and MouseUp clear or set the goEditing grid
        /// option from it.
        /// </summary>
        protected internal bool FReadOnly;
        /// <summary>
        /// Data-cell popup and its enable mask, one bit per item starting with bit 1 for item 1;
        /// see SetPopupDMask.
        /// </summary>
        protected internal TPopupMenu FPopupD;
        protected internal int FPopupDMask;
        /// <summary>
        /// Heading popup (change ID, precision, select column, select row) and its 4-bit enable
        /// mask.
        /// </summary>
        protected internal TPopupMenu FPopupH;
        protected internal int FPopupHMask;
        protected internal int FPopupMMask;
        protected internal int FPopupUMask;
        /// <summary>
        /// Drawing colors: FColorMarked1 and FColorMarked2 color cells with mark A or B,
        /// FColorMarkedBoth cells with both, and FColorSelected the headings of the selected column
        /// and row.
        /// </summary>
        protected internal TColor FColorBkgnd, FColorFixed, FColorNormal, FColorMarked1, FColorMarked2, FColorMarkedBoth, FColorSelected;
        /// <summary>
        /// Bold font for the headings of the selected column and row, and for marked cells.
        /// </summary>
        protected internal bool FBoldSelHeads;
        protected internal bool FBoldMarks;
        /// <summary>
        /// Single-line editor opened over a heading by the Change ID command; NameEdKeyPress
        /// commits or cancels it. It is created only outside the designer.
        /// </summary>
        protected internal bool FNameEdActive;
        protected internal TEdit FNameEd;
        /// <summary>
        /// Memo over the top rows for editing Data.Comment. While FCommentMMActive is set, mouse
        /// clicks serve only to close it and the corner cell reads "Comment:". It is created only
        /// outside the designer.
        /// </summary>
        protected internal bool FCommentMMActive;
        protected internal TMemo FCommentMM;
        /// <summary>
        /// Grid cell whose headings were last highlighted; HighLightSelCell redraws them when the
        /// selection moves, so the old highlight is cleared.
        /// </summary>
        protected internal int FLastCellX, FLastCellY;
        /// <summary>
        /// Number of rows shown by the pick-list dropdown of nominal and ordinal columns.
        /// </summary>
        protected internal int FDropdownCount;
        /// <summary>
        /// Reused buffer for pick-list items, cleared and refilled on each request.
        /// </summary>
        protected internal TStringList FColPickList;
        /// <summary>
        /// The edited table, with 1-based columns and rows; the grid's column and row counts follow
        /// its size plus the fixed columns and rows.
        /// </summary>
        public TDataTable Data;

        /// <summary>
        /// Accepts characters that can begin a number: '+', '-', '.' and the digits; the range from
        /// '-' up to but excluding '/' covers the minus sign and the decimal point.
        /// </summary>
        private static bool IsNumStartChar(char ch)
        {
            return (ch == '+') || ((ch >= '-') && (ch < '/')) || ((ch >= '0') && (ch <= '9'));
        }

        /// <summary>
        /// Reads a length-prefixed byte string: byte 0 holds the length and the text follows. The
        /// length is clipped to the bytes present, so {5, 65, 66} gives "AB", and null or an empty
        /// array gives "".
        /// </summary>
        private static string ShortStrToStr(byte[] data)
        {
            if ((data == null) || (data.Length == 0))
            {
                return "";
            }
            int len = System.Math.Min((int)data[0], data.Length - 1);
            return Encoding.Default.GetString(data, 1, len);
        }

        /// <summary>
        /// Encodes s into a fresh 256-byte length-prefixed buffer; text longer than 255 encoded
        /// bytes is cut at 255, and null or "" leaves the length byte at 0.
        /// </summary>
        private static byte[] StrToShortStr(string s)
        {
            byte[] result = new byte[256];
            if (!string.IsNullOrEmpty(s))
            {
                byte[] raw = Encoding.Default.GetBytes(s);
                int len = System.Math.Min(raw.Length, 255);
                result[0] = (byte)len;
                Array.Copy(raw, 0, result, 1, len);
            }
            return result;
        }

        /// <summary>
        /// Copies a length-prefixed string of at most maxLen bytes into dest, replacing dest when
        /// it is null or shorter than maxLen + 1. A 60-byte source with maxLen 50 keeps the first
        /// 50; bytes past the new length are left as they were.
        /// </summary>
        private static void CopyShortStr(ref byte[] dest, byte[] src, int maxLen)
        {
            int len = 0;
            if ((src != null) && (src.Length > 0))
            {
                len = System.Math.Min(System.Math.Min((int)src[0], src.Length - 1), maxLen);
            }
            if ((dest == null) || (dest.Length < maxLen + 1))
            {
                dest = new byte[maxLen + 1];
            }
            dest[0] = (byte)len;
            if (len > 0)
            {
                Array.Copy(src, 1, dest, 1, len);
            }
        }

        /// <summary>
        /// Parses a float: code 0 with the value on success, code 1 and 0 otherwise. Invariant
        /// culture makes '.' the only decimal point; leading blanks and a sign are allowed, but
        /// trailing blanks, thousands separators and commas are not, which is why SetEditText
        /// converts commas and strips blanks first.
        /// </summary>
        private static double ValFloat(string s, ref int code)
        {
            double value;
            if ((s != null) && double.TryParse(s, NumberStyles.AllowLeadingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out value))
            {
                code = 0;
                return value;
            }
            code = 1;
            return 0;
        }

        /// <summary>
        /// Fills the pick list of a nominal or ordinal column from its nominal IDs for ordinals 1
        /// to 25, in ordinal order. Empty IDs are skipped, so a list position can differ from its
        /// ordinal; SetEditText maps the chosen text back by looking it up, not by position.
        /// </summary>
        protected internal void ColumnsGetPickListItems(int ACol, int ARow, TStrings Items)
        {
            // The grid passes a grid column, but the nominal IDs are stored per table column.
            ACol = ACol - FColOffset;
            FColPickList.Clear();
            for (int i = 1; i <= 25; ++i)
            {
                string s = ShortStrToStr(Data.get_NominalID(ACol, i).Data);
                if (s.CompareTo("") != 0)
                {
                    FColPickList.Add(s);
                }
            }
            Items.Assign(FColPickList);
        }
        /// <summary>
        /// Stores the count and applies it to an existing editor; the cast holds because
        /// CreateEditor builds a TInplaceEditList.
        /// </summary>
        protected internal void SetDropdownCount(int value)
        {
            FDropdownCount = value;
            if (base.InplaceEditor != null)
            {
                ((TInplaceEditList)base.InplaceEditor).DropDownRows = value;
            }
        }
        /// <summary>
        /// Enter stores the memo text as the comment and raises ChangedData; Escape (27) drops the
        /// text. Both close the memo, and the corner cell is then painted at once with the position
        /// text that DrawCell shows when no comment is being edited. MouseDown sends Escape here
        /// when the corner is clicked.
        /// </summary>
        protected internal void CommentMemoKeyPress(object Sender, ref char Key)
        {
            if ((Key == '\r') || (Key == 27))
            {
                FCommentMM.Hide();
                FCommentMMActive = false;
                if (Key == '\r')
                {
                    Data.Comment = FCommentMM.Text;
                    ChangedData();
                }
                // The position is given in table coordinates: grid column 3 with FColOffset 1
                // reads as column 2.
                TRect Rect = CellRect(0, 0);
                base.Canvas.Brush.Color = TColor.clWindow;
                base.Canvas.Font.Color = FColorNormal;
                base.Canvas.Font.Style = default(TFontStyles);
                base.Canvas.TextRect(Rect, Rect.Left + 3, Rect.Top + 2, IntToStr(Selection.Left - FColOffset) + ":" + IntToStr(Selection.Top - FRowOffset));
            }
        }
        /// <summary>
        /// Data calls this while sorting. Only for exchange kind 1, and only with FSortIncludeHd
        /// set, index1 and index2 are taken as 1-based columns and their FDecP entries swapped; any
        /// other kind is ignored here.
        /// </summary>
        protected internal void ExchangeDuringSort(object Sender, byte ExchgWhat, int index1, int index2, int first, int last)
        {
            if (ExchgWhat == 1)
            {
                if (FSortIncludeHd)
                {
                    sbyte SortTmpB = FDecP[index1 - 1];
                    FDecP[index1 - 1] = FDecP[index2 - 1];
                    FDecP[index2 - 1] = SortTmpB;
                }
            }
        }
        /// <summary>
        /// True while the column-attribute row (grid row 1) is shown, that is while FRowOffset is
        /// above 0.
        /// </summary>
        protected internal bool GetColAttVis()
        {
            bool Result;
            if (FRowOffset > 0)
            {
                Result = true;
            }
            else
            {
                Result = false;
            }
            return Result;
        }
        /// <summary>
        /// True while the row-attribute column (grid column 1) is shown, that is while FColOffset
        /// is above 0.
        /// </summary>
        protected internal bool GetRowAttVis()
        {
            bool Result;
            if (FColOffset > 0)
            {
                Result = true;
            }
            else
            {
                Result = false;
            }
            return Result;
        }
        /// <summary>
        /// Rows outside 1..NrOfRows, including 0 and negatives, yield 0 without reaching Data.
        /// </summary>
        protected internal byte GetRowAttrib(int RowNr)
        {
            byte result;
            if ((RowNr >= 1) && (RowNr <= Data.NrOfRows))
            {
                result = Data.get_RowAttrib(RowNr);
            }
            else
            {
                result = 0;
            }
            return result;
        }
        /// <summary>
        /// Passed straight to Data in table coordinates, with no range check.
        /// </summary>
        protected internal byte GetCellState(int ACol, int ARow)
        {
            return Data.get_CellState(ACol, ARow);
        }
        protected internal byte GetColAttrib(int ColNr)
        {
            byte result;
            if ((ColNr >= 1) && (ColNr <= Data.NrOfColumns))
            {
                result = Data.get_ColAttrib(ColNr);
            }
            else
            {
                result = 0;
            }
            return result;
        }
        /// <summary>
        /// Returns a new 51-byte buffer, a length byte plus up to 50 bytes of text; a column
        /// outside 1..NrOfColumns yields an empty name.
        /// </summary>
        protected internal TDTNameStr GetColName(int ColNr)
        {
            TDTNameStr Result;
            Result.Data = new byte[51];
            if ((ColNr >= 1) && (ColNr <= Data.NrOfColumns))
            {
                CopyShortStr(ref Result.Data, Data.get_ColName(ColNr).Data, 50);
            }
            else
            {
                Result.Data[0] = 0;
            }
            return Result;
        }
        /// <summary>
        /// Maps a table column to a grid width. Index &gt; 0 is data column Index at grid column
        /// Index + FColOffset, 0 is the row-name column, and any negative Index is the
        /// row-attribute column, read as 0 while it is hidden. With FColOffset 1, Index 3 reads
        /// grid column 4.
        /// </summary>
        protected internal int GetColWidths(int Index)
        {
            int Result;
            if (Index > 0)
            {
                Result = base.get_ColWidths(Index + FColOffset);
            }
            else if (Index == 0)
            {
                Result = base.get_ColWidths(0);
            }
            else if (FColOffset == 0)
            {
                Result = 0;
            }
            else
            {
                Result = base.get_ColWidths(1);
            }
            return Result;
        }
        protected internal string GetComment()
        {
            return Data.Comment;
        }
        /// <summary>
        /// Reads FDecP for a column in 1..NrOfColumns; any other column reports 0 places.
        /// </summary>
        protected internal sbyte GetDecPlaces(int ColNr)
        {
            sbyte Result;
            if ((ColNr >= 1) && (ColNr <= NrOfColumns))
            {
                Result = FDecP[ColNr - 1];
            }
            else
            {
                Result = 0;
            }
            return Result;
        }
        protected internal int GetDefColWidth()
        {
            return base.DefaultColWidth;
        }
        /// <summary>
        /// Table coordinates with no range check; out-of-range handling is left to Data's indexer.
        /// </summary>
        protected internal double GetElem(int ACol, int ARow)
        {
            return Data[ACol, ARow];
        }
        /// <summary>
        /// Mark A is bit 64 of the cell state.
        /// </summary>
        protected internal bool GetElemMarkedA(int ACol, int ARow)
        {
            bool Result = false;
            if ((Data.get_CellState(ACol, ARow) & 64) == 64)
            {
                Result = true;
            }
            else
            {
                Result = false;
            }
            return Result;
        }
        /// <summary>
        /// Mark B is bit 128 of the cell state.
        /// </summary>
        protected internal bool GetElemMarkedB(int ACol, int ARow)
        {
            bool Result = false;
            if ((Data.get_CellState(ACol, ARow) & 128) == 128)
            {
                Result = true;
            }
            else
            {
                Result = false;
            }
            return Result;
        }
        /// <summary>
        /// A cell counts as a number when neither bit 1 nor bit 2 is set, and marks do not matter:
        /// state 64 is a number, state 66 is not.
        /// </summary>
        protected internal bool GetIsNumber(int ACol, int ARow)
        {
            return (Data.get_CellState(ACol, ARow) & 3) == 0;
        }
        /// <summary>
        /// Bit 2 of the cell state flags an empty cell.
        /// </summary>
        protected internal bool GetIsEmpty(int ACol, int ARow)
        {
            return (Data.get_CellState(ACol, ARow) & 2) == 2;
        }
        protected internal int GetNrCols()
        {
            return Data.NrOfColumns;
        }
        protected internal int GetNrRows()
        {
            return Data.NrOfRows;
        }
        /// <summary>
        /// Item 1..12 of the data popup. Its caption passes through the length-prefixed form, so it
        /// is clipped to 255 bytes and then to 50; any other index returns an empty string.
        /// </summary>
        protected internal TDTNameStr GetPopupDCaption(int ix)
        {
            TDTNameStr Result;
            Result.Data = new byte[51];
            if ((ix >= 1) && (ix <= 12))
            {
                CopyShortStr(ref Result.Data, StrToShortStr(PopupDItems[ix - 1].Caption), 50);
            }
            else
            {
                Result.Data[0] = 0;
            }
            return Result;
        }
        /// <summary>
        /// Reads the mark-A submenu only; SetPopupMCaption writes the A and B submenus alike, so
        /// both hold the same captions after it.
        /// </summary>
        protected internal TDTNameStr GetPopupMCaption(int ix)
        {
            TDTNameStr Result;
            Result.Data = new byte[51];
            if ((ix >= 1) && (ix <= 4))
            {
                CopyShortStr(ref Result.Data, StrToShortStr(PopupM1Items[ix - 1].Caption), 50);
            }
            else
            {
                Result.Data[0] = 0;
            }
            return Result;
        }
        /// <summary>
        /// Reads the unmark-A submenu; SetPopupUCaption keeps the unmark-B submenu equal to it.
        /// </summary>
        protected internal TDTNameStr GetPopupUCaption(int ix)
        {
            TDTNameStr Result;
            Result.Data = new byte[51];
            if ((ix >= 1) && (ix <= 4))
            {
                CopyShortStr(ref Result.Data, StrToShortStr(PopupU1Items[ix - 1].Caption), 50);
            }
            else
            {
                Result.Data[0] = 0;
            }
            return Result;
        }
        /// <summary>
        /// Captions of the heading popup, items 1..4, with the same clipping as the data popup.
        /// </summary>
        protected internal TDTNameStr GetPopupHCaption(int ix)
        {
            TDTNameStr Result;
            Result.Data = new byte[51];
            if ((ix >= 1) && (ix <= 4))
            {
                CopyShortStr(ref Result.Data, StrToShortStr(PopupHItems[ix - 1].Caption), 50);
            }
            else
            {
                Result.Data[0] = 0;
            }
            return Result;
        }
        /// <summary>
        /// Same buffer rules as GetColName, for rows 1..NrOfRows.
        /// </summary>
        protected internal TDTNameStr GetRowName(int RowNr)
        {
            TDTNameStr Result;
            Result.Data = new byte[51];
            if ((RowNr >= 1) && (RowNr <= Data.NrOfRows))
            {
                CopyShortStr(ref Result.Data, Data.get_RowName(RowNr).Data, 50);
            }
            else
            {
                Result.Data[0] = 0;
            }
            return Result;
        }
        /// <summary>
        /// Handler for Data's OnChange: raises the grid's own change event, then repaints.
        /// </summary>
        protected internal void DataHasChanged(object Sender)
        {
            ChangedData();
            Paint();
        }
        /// <summary>
        /// Handler for Data's OnChangeSetup: notifies setup listeners, then repaints.
        /// </summary>
        protected internal void SetupHasChanged(object Sender)
        {
            ChangedSetup();
            Paint();
        }
        /// <summary>
        /// Keys typed into the heading editor. Enter or Escape closes it, and Enter then stores the
        /// text in the heading cell that GridCell held when the editor was opened. Row 0 over a
        /// data column sets the column name, grid row 1 there sets the column attribute, column 0
        /// sets the row name, and grid column 1 sets the row attribute. Each commit raises
        /// ChangedHeading.
        /// </summary>
        protected internal void NameEdKeyPress(object Sender, ref char Key)
        {
            double attribValue;
            int code = 0;
            TRect Rect;
            if ((Key == '\r') || (Key == 27))
            {
                FNameEd.Hide();
                FNameEdActive = false;
                Rect = CellRect(GridCell.X, GridCell.Y);
                // The whole grid is invalidated, so the headings under the closed editor are
                // repainted.
                Invalidate();
                if (Key == '\r')
                {
                    // A data column's heading: grid row 0 holds its name, and grid row 1, shown
                    // when FRowOffset is 1, holds its attribute.
                    if (GridCell.X > FColOffset)
                    {
                        if (GridCell.Y == 0)
                        {
                            TDTNameStr x;
                            x.Data = StrToShortStr(FNameEd.Text);
                            set_ColName(GridCell.X - FColOffset, x);
                            ChangedHeading();
                        }
                        else
                        {
                            // Attributes are bytes: the parsed value is clamped to 0..255 and
                            // rounded, so "300" stores 255, "-4" stores 0 and "12.6" stores 13.
                            // Math.Round rounds halves to even, so "12.5" stores 12. Text that
                            // does not parse leaves the attribute unchanged and raises no heading
                            // event.
                            attribValue = ValFloat(FNameEd.Text, ref code);
                            if (code == 0)
                            {
                                if (attribValue > 255)
                                {
                                    attribValue = 255;
                                }
                                if (attribValue < 0)
                                {
                                    attribValue = 0;
                                }
                                set_ColAttrib((GridCell.X - FColOffset), (byte)System.Math.Round(attribValue));
                                ChangedHeading();
                            }
                        }
                    }
                    else
                    {
                        // Left of the data, column 0 holds row names and grid column 1 row
                        // attributes.
                        if (GridCell.X == 0)
                        {
                            TDTNameStr x;
                            x.Data = StrToShortStr(FNameEd.Text);
                            set_RowName((GridCell.Y - FRowOffset), x);
                            ChangedHeading();
                        }
                        else
                        {
                            attribValue = ValFloat(FNameEd.Text, ref code);
                            if (code == 0)
                            {
                                if (attribValue > 255)
                                {
                                    attribValue = 255;
                                }
                                if (attribValue < 0)
                                {
                                    attribValue = 0;
                                }
                                set_RowAttrib((GridCell.Y - FRowOffset), (byte)System.Math.Round(attribValue));
                                ChangedHeading();
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Handler for Data's OnResize. It sets the grid's column and row counts to the new table
        /// size plus the fixed columns and rows, gives added columns and rows the size of the old
        /// last grid column or row, and extends FDecP. Going from 3 to 5 columns with FColOffset 1
        /// makes ColCount 7, sets grid columns 4 to 6 to the old last width, and copies the
        /// precision of column 3 into columns 4 and 5.
        /// </summary>
        protected internal void DataHasBeenResized(object Sender, int OldColumns, int OldRows, int NewColumns, int NewRows)
        {
            int i, loopStop, loopStart, RowHTmp;
            // Read before ColCount changes, while this is still the old last column.
            int ColWTmp = base.get_ColWidths(base.ColCount - 1);
            base.ColCount = NewColumns + FColOffset + 1;
            loopStart = OldColumns;
            loopStop = NewColumns;
            // When the table shrinks, loopStart exceeds loopStop and no width is set.
            for (i = loopStart; i <= loopStop; ++i)
            {
                base.set_ColWidths(i + FColOffset, ColWTmp);
            }
            RowHTmp = get_RowHeights(base.RowCount - 1);
            base.RowCount = NewRows + FRowOffset + 1;
            loopStart = OldRows;
            loopStop = NewRows;
            for (i = loopStart; i <= loopStop; ++i)
            {
                set_RowHeights(i + FRowOffset, RowHTmp);
            }
            // Taken before Array.Resize, which would drop the entry when columns are removed.
            sbyte DecTmp = FDecP[OldColumns - 1];
            try
            {
                // Math.Max keeps the new length at 0 or more.
                Array.Resize(ref FDecP, System.Math.Max(NewColumns, 0));
                loopStart = System.Math.Min(NewColumns, OldColumns);
                loopStop = NewColumns;
                for (i = loopStart + 1; i <= loopStop; ++i)
                {
                    FDecP[i - 1] = DecTmp;
                }
            }
            catch (Exception)
            {
                // Any exception from resizing FDecP is reported as an EBelvoRoError naming this
                // component.
                throw new EBelvoRoError("Component \"" + Name + "\": not enough memory on heap");
            }
            Paint();
        }

        /// <summary>
        /// Does nothing when the value is unchanged; turning suppression off repaints at once,
        /// which the save-and-restore pattern in InsertRow, Clear and similar methods relies on.
        /// </summary>
        protected internal void SetSuppressPaint(bool supp)
        {
            if (FSuppressPaint != supp)
            {
                FSuppressPaint = supp;
                if (!FSuppressPaint)
                {
                    Paint();
                }
            }

        }

        /// <summary>
        /// A change raises ChangedSetup only; no repaint is started here.
        /// </summary>
        protected internal void SetBoldMarks(bool bold)
        {
            if (FBoldMarks != bold)
            {
                FBoldMarks = bold;
                ChangedSetup();
            }

        }

        protected internal void SetBoldSelHeads(bool bold)
        {
            if (FBoldSelHeads != bold)
            {
                FBoldSelHeads = bold;
                ChangedSetup();
            }

        }

        /// <summary>
        /// Rows outside 1..NrOfRows are ignored without error or event.
        /// </summary>
        protected internal void SetRowAttrib(int RowNr, byte Attrib)
        {
            if ((RowNr >= 1) && (RowNr <= Data.NrOfRows))
            {
                Data.set_RowAttrib(RowNr, Attrib);
                Paint();
                ChangedData();
            }

        }

        /// <summary>
        /// Cell states cannot be written through this member: it always raises ESDLError with the
        /// text GetLightEdMsg gives for this name. The mark and empty setters write
        /// Data.set_CellState themselves.
        /// </summary>
        protected internal void SetCellState(int ACol, int ARow, byte Value)
        {
            throw new ESDLError(GetLightEdMsg("TNTabEd.CellState"));
        }

        /// <summary>
        /// Same rules as SetRowAttrib, for columns 1..NrOfColumns.
        /// </summary>
        protected internal void SetColAttrib(int ColNr, byte Attrib)
        {
            if ((ColNr >= 1) && (ColNr <= Data.NrOfColumns))
            {
                Data.set_ColAttrib(ColNr, Attrib);
                Paint();
                ChangedData();
            }

        }

        /// <summary>
        /// Shows or hides the column-attribute row as grid row 1 and sets FRowOffset to match;
        /// nothing happens when the state already matches. Showing adds one grid row and moves each
        /// row height down by one so heights stay with their rows: with 5 data rows RowCount
        /// becomes 7, the heights of grid rows 1..5 move to 2..6, and the new row 1 takes row 0's
        /// height. Hiding moves the heights back up before RowCount shrinks.
        /// </summary>
        protected internal void SetColAttVis(bool vis)
        {
            int i, loopStart, loopStop;
            if (vis && (FRowOffset == 0) || !vis && (FRowOffset == 1))
            {
                if (vis)
                {
                    base.FixedRows = 2;
                    FRowOffset = 1;
                    base.RowCount = Data.NrOfRows + FRowOffset + 1;
                    loopStart = base.RowCount - 1;
                    loopStop = 2;
                    for (i = loopStart; i >= loopStop; --i)
                    {
                        set_RowHeights(i, get_RowHeights(i - 1));
                    }
                    set_RowHeights(1, get_RowHeights(0));
                }
                else
                {
                    base.FixedRows = 1;
                    FRowOffset = 0;
                    loopStart = 1 + FRowOffset;
                    loopStop = base.RowCount - 1 - 1;
                    for (i = loopStart; i <= loopStop; ++i)
                    {
                        set_RowHeights(i, get_RowHeights(i + 1));
                    }
                    base.RowCount = Data.NrOfRows + FRowOffset + 1;
                }
                ChangedSetup();
            }


        }

        /// <summary>
        /// Column counterpart of SetColAttVis for the row-attribute column at grid column 1. Widths
        /// move right when the column appears, and the new column takes FClassColWidth instead of a
        /// neighbour's width.
        /// </summary>
        protected internal void SetRowAttVis(bool vis)
        {
            int i, loopStart, loopStop;
            if (vis && (FColOffset == 0) || !vis && (FColOffset == 1))
            {
                if (vis)
                {
                    base.FixedCols = 2;
                    FColOffset = 1;
                    base.ColCount = Data.NrOfColumns + FColOffset + 1;
                    loopStart = base.ColCount - 1;
                    loopStop = 2;
                    for (i = loopStart; i >= loopStop; --i)
                    {
                        base.set_ColWidths(i, base.get_ColWidths(i - 1));
                    }
                    base.set_ColWidths(1, FClassColWidth);
                }
                else
                {
                    base.FixedCols = 1;
                    FColOffset = 0;
                    loopStart = 1 + FColOffset;
                    loopStop = base.ColCount - 1 - 1;
                    for (i = loopStart; i <= loopStop; ++i)
                    {
                        base.set_ColWidths(i, base.get_ColWidths(i + 1));
                    }
                    base.ColCount = Data.NrOfColumns + FColOffset + 1;
                }
                ChangedSetup();
            }


        }

        /// <summary>
        /// Only a change repaints; with the option on, Paint sets each row height.
        /// </summary>
        protected internal void SetOptRowHeight(bool opt)
        {
            if (FOptRowHeight != opt)
            {
                FOptRowHeight = opt;
                Paint();
            }

        }

        /// <summary>
        /// The array is cloned first, so later writes by the caller to its own array cannot reach
        /// the array handed to Data. Columns outside 1..NrOfColumns are ignored.
        /// </summary>
        protected internal void SetColName(int ColNr, TDTNameStr HLine)
        {
            HLine.Data = (byte[])HLine.Data.Clone();
            if ((ColNr >= 1) && (ColNr <= Data.NrOfColumns))
            {
                Data.set_ColName(ColNr, HLine);
                ChangedData();
                Paint();
            }

        }

        /// <summary>
        /// Takes effect through the grid's Color; unlike the other color setters it raises no
        /// ChangedSetup.
        /// </summary>
        protected internal void SetColorBackground(TColor color)
        {
            FColorBkgnd = color;
            base.Color = color;
        }

        /// <summary>
        /// Takes effect through the grid's FixedColor, also without ChangedSetup.
        /// </summary>
        protected internal void SetColorFixed(TColor color)
        {
            FColorFixed = color;
            base.FixedColor = color;
        }

        /// <summary>
        /// This setter and the color setters after it repaint and raise ChangedSetup even when the
        /// color is unchanged.
        /// </summary>
        protected internal void SetColorMarkedA(TColor color)
        {
            FColorMarked1 = color;
            Paint();
            ChangedSetup();
        }

        protected internal void SetColorMarkedB(TColor color)
        {
            FColorMarked2 = color;
            Paint();
            ChangedSetup();
        }

        protected internal void SetColorMarkedBoth(TColor color)
        {
            FColorMarkedBoth = color;
            Paint();
            ChangedSetup();
        }

        protected internal void SetColorNormal(TColor color)
        {
            FColorNormal = color;
            Paint();
            ChangedSetup();
        }

        protected internal void SetColorSelected(TColor color)
        {
            FColorSelected = color;
            Paint();
            ChangedSetup();
        }

        /// <summary>
        /// Uses the index mapping of GetColWidths. A negative index sets grid column 1 and
        /// FClassColWidth only while that column is shown and is dropped otherwise; ChangedSetup is
        /// raised in every case.
        /// </summary>
        protected internal void SetColWidths(int Index, int Value)
        {
            if (Index > 0)
            {
                base.set_ColWidths(Index + FColOffset, Value);
            }
            else if (Index == 0)
            {
                base.set_ColWidths(0, Value);
            }
            else
            {
                if (FColOffset > 0)
                {
                    base.set_ColWidths(1, Value);
                    FClassColWidth = Value;
                }
            }
            ChangedSetup();
        }

        /// <summary>
        /// Row counterpart of SetColWidths, without a setup event. A negative index addresses the
        /// column-attribute row, so Paint's loop from -1 to NrOfRows covers every row. With
        /// FRowOffset 1 and RowCount 7, indexes 1..5 map to grid rows 2..6, and larger ones are
        /// ignored.
        /// </summary>
        protected internal void SetRowHeight(int Index, int Value)
        {
            if (Index > 0)
            {
                if (Index <= base.RowCount - FRowOffset - 1)
                {
                    base.set_RowHeights(Index + FRowOffset, Value);
                }
            }
            else if (Index == 0)
            {
                base.set_RowHeights(0, Value);
            }
            else
            {
                if (FRowOffset > 0)
                {
                    base.set_RowHeights(1, Value);
                }
            }

        }

        /// <summary>
        /// Clamps to -1..10 before storing, so 12 is stored as 10 and -3 as -1; columns outside
        /// 1..NrOfColumns are ignored.
        /// </summary>
        protected internal void SetDecPlaces(int ColNr, sbyte Dp)
        {
            if ((ColNr >= 1) && (ColNr <= NrOfColumns))
            {
                if (Dp < -1)
                {
                    Dp = -1;
                }
                if (Dp > 10)
                {
                    Dp = 10;
                }
                FDecP[ColNr - 1] = Dp;
                Paint();
                ChangedSetup();
            }


        }

        /// <summary>
        /// After the default width is set, the row-name column is set to 80 and, while shown, the
        /// attribute column to FClassColWidth, so the heading columns keep their own widths.
        /// </summary>
        protected internal void SetDefColWidth(int DefW)
        {
            base.DefaultColWidth = DefW;
            base.set_ColWidths(0, 80);
            if (FColOffset == 1)
            {
                base.set_ColWidths(1, FClassColWidth);
            }
            ChangedSetup();
        }

        /// <summary>
        /// Acts only on a change. Going read-only hides an open editor and clears goEditing;
        /// leaving read-only sets goEditing again. TGridOptions is a bit set, so 1 &lt;&lt;
        /// goEditing is that option's bit.
        /// </summary>
        protected internal void SetDataReadOnly(bool Value)
        {
            if (Value != FReadOnly)
            {
                FReadOnly = Value;
                if (FReadOnly)
                {
                    if (base.InplaceEditor != null)
                    {
                        base.InplaceEditor.Hide();
                    }
                    Options = Options & (TGridOptions)~(1 << (int)TGridOption.goEditing);
                }
                else
                {
                    Options = Options | (TGridOptions)(1 << (int)TGridOption.goEditing);
                }

            }

        }

        /// <summary>
        /// Writes through Data's indexer in table coordinates; no state flag is touched here.
        /// </summary>
        protected internal void SetElem(int ACol, int ARow, double Value)
        {
            Data[ACol, ARow] = Value;
        }

        /// <summary>
        /// Sets or clears bit 64 for cells inside the table and leaves other bits alone. Paint and
        /// ChangedSetup run even for coordinates outside it.
        /// </summary>
        protected internal void SetElemMarkedA(int ACol, int ARow, bool Value)
        {
            if ((ACol >= 1) && (ACol <= Data.NrOfColumns) && (ARow >= 1) && (ARow <= Data.NrOfRows))
            {
                if (Value)
                {
                    Data.set_CellState(ACol, ARow, (byte)(Data.get_CellState(ACol, ARow) | 64));
                }
                else
                {
                    Data.set_CellState(ACol, ARow, (byte)(Data.get_CellState(ACol, ARow) & ~64));
                }
            }
            Paint();
            ChangedSetup();
        }

        /// <summary>
        /// As SetElemMarkedA, with bit 128.
        /// </summary>
        protected internal void SetElemMarkedB(int ACol, int ARow, bool Value)
        {
            if ((ACol >= 1) && (ACol <= Data.NrOfColumns) && (ARow >= 1) && (ARow <= Data.NrOfRows))
            {
                if (Value)
                {
                    Data.set_CellState(ACol, ARow, (byte)(Data.get_CellState(ACol, ARow) | 128));
                }
                else
                {
                    Data.set_CellState(ACol, ARow, (byte)(Data.get_CellState(ACol, ARow) & ~128));
                }
            }
            Paint();
            ChangedSetup();
        }

        /// <summary>
        /// Sets or clears bit 2 with no range check, repaint or event.
        /// </summary>
        protected internal void SetIsEmpty(int ACol, int ARow, bool Value)
        {
            if (Value)
            {
                Data.set_CellState(ACol, ARow, (byte)(Data.get_CellState(ACol, ARow) | 2));
            }
            else
            {
                Data.set_CellState(ACol, ARow, (byte)(Data.get_CellState(ACol, ARow) & ~2));
            }

        }

        /// <summary>
        /// Control characters are removed before storing, then ChangedData is raised.
        /// </summary>
        protected internal void SetComment(string cmt)
        {
            Data.Comment = EvraNix.Units.EvraNix.RemoveControlChars(cmt);
            ChangedData();
        }

        /// <summary>
        /// Changes the column count. FInternSuppPaint holds painting back until the grid and FDecP
        /// match the new table. A failed Data.Resize clears the flag and raises ESDLError before
        /// the grid is touched. Added columns take the old last grid width and the old last
        /// column's precision.
        /// </summary>
        protected internal void SetNrCols(int NrCols)
        {
            FInternSuppPaint = true;
            int i, loopStop, loopStart, oldNrCols;
            // Width of the last grid column, read before ColCount changes.
            int ColWTmp = base.get_ColWidths(base.ColCount - 1);
            oldNrCols = Data.NrOfColumns;
            try
            {
                Data.Resize(NrCols, Data.NrOfRows);
            }
            catch (Exception)
            {
                FInternSuppPaint = false;
                throw new ESDLError(GetLightEdMsg("TNTabEd.NrOfColumns"));
            }
            base.ColCount = NrCols + FColOffset + 1;
            loopStart = oldNrCols;
            loopStop = NrCols;
            for (i = loopStart; i <= loopStop; ++i)
            {
                base.set_ColWidths(i + FColOffset, ColWTmp);
            }
            // DecTmp comes from the old last column, or from the last FDecP entry when FDecP is
            // shorter than the old column count.
            int decLen = (FDecP != null) ? FDecP.Length : 0;
            sbyte DecTmp;
            if ((oldNrCols - 1) <= decLen - 1)
            {
                DecTmp = FDecP[oldNrCols - 1];
            }
            else
            {
                DecTmp = FDecP[decLen - 1];
            }
            try
            {
                Array.Resize(ref FDecP, System.Math.Max(Data.NrOfColumns, 0));
                // Only columns past the old count get DecTmp: with 4 old and 6 new columns,
                // FDecP[4] and FDecP[5] are set and the first four keep their values.
                loopStart = System.Math.Min((int)Data.NrOfColumns, (int)oldNrCols);
                loopStop = Data.NrOfColumns;
                for (i = loopStart + 1; i <= loopStop; ++i)
                {
                    FDecP[i - 1] = DecTmp;
                }
                FInternSuppPaint = false;
                ChangedSetup();
            }
            catch (Exception)
            {
                throw new EBelvoRoError("Component \"" + Name + "\": not enough memory on heap");
            }
        }

        /// <summary>
        /// Row counterpart of SetNrCols; rows carry no precision, so only heights are extended.
        /// </summary>
        protected internal void SetNrRows(int NrRows)
        {
            FInternSuppPaint = true;
            int i, loopStop, loopStart, oldNrRows, RowHTmp;
            RowHTmp = get_RowHeights(base.RowCount - 1);
            oldNrRows = Data.NrOfRows;
            try
            {
                Data.Resize(Data.NrOfColumns, NrRows);
            }
            catch (Exception)
            {
                FInternSuppPaint = false;
                throw new ESDLError(GetLightEdMsg("TNTabEd.NrOfRows"));
            }
            base.RowCount = NrRows + FRowOffset + 1;
            loopStart = oldNrRows;
            loopStop = NrRows;
            for (i = loopStart; i <= loopStop; ++i)
            {
                set_RowHeights(i + FRowOffset, RowHTmp);
            }
            FInternSuppPaint = false;
            ChangedSetup();
        }

        /// <summary>
        /// Widths outside 1..20 are ignored without error, but ChangedSetup is raised either way.
        /// </summary>
        protected internal void SetNumWidth(int nw)
        {
            if ((nw > 0) && (nw <= 20))
            {
                FNumWidth = nw;
                Paint();
            }
            ChangedSetup();
        }

        /// <summary>
        /// Bit j-1 of the mask enables item j of the data popup, for items 1..12, so mask 5 enables
        /// items 1 and 3 only. Paste can still be switched on later by PopupMenuDLoadPopup when its
        /// bit, 128, is set.
        /// </summary>
        protected internal void SetPopupDMask(int mask)
        {
            int z = 1;
            int j;
            FPopupDMask = mask;
            for (j = 1; j <= 12; ++j)
            {
                FPopupD.Items.get_Items(j - 1).Enabled = ((FPopupDMask & z) != 0);
                z = z << 1;
            }
            ChangedSetup();
        }

        /// <summary>
        /// Bits 1, 2, 4 and 8 enable the four heading items; MouseDown may then change items 2 to 4
        /// according to the heading clicked.
        /// </summary>
        protected internal void SetPopupHMask(int mask)
        {
            int z = 1;
            int j;
            FPopupHMask = mask;
            for (j = 1; j <= 4; ++j)
            {
                FPopupH.Items.get_Items(j - 1).Enabled = ((FPopupHMask & z) != 0);
                z = z << 1;
            }
            ChangedSetup();
        }

        /// <summary>
        /// Row counterpart of SetColName, with the same cloning and range rule.
        /// </summary>
        protected internal void SetRowName(int RowNr, TDTNameStr HLine)
        {
            HLine.Data = (byte[])HLine.Data.Clone();
            if ((RowNr >= 1) && (RowNr <= Data.NrOfRows))
            {
                Data.set_RowName(RowNr, HLine);
                ChangedData();
                Paint();
            }

        }

        /// <summary>
        /// The caption is decoded from its length prefix; indexes outside 1..12 are ignored.
        /// </summary>
        protected internal void SetPopupDCaption(int ix, TDTNameStr text)
        {
            text.Data = (byte[])text.Data.Clone();
            if ((ix >= 1) && (ix <= 12))
            {
                PopupDItems[ix - 1].Caption = ShortStrToStr(text.Data);
            }
        }

        /// <summary>
        /// Writes the same caption to the A and the B submenu so both stay alike.
        /// </summary>
        protected internal void SetPopupMCaption(int ix, TDTNameStr text)
        {
            text.Data = (byte[])text.Data.Clone();
            if ((ix >= 1) && (ix <= 4))
            {
                PopupM1Items[ix - 1].Caption = ShortStrToStr(text.Data);
                PopupM2Items[ix - 1].Caption = ShortStrToStr(text.Data);
            }
        }

        /// <summary>
        /// Writes the same caption to both unmark submenus.
        /// </summary>
        protected internal void SetPopupUCaption(int ix, TDTNameStr text)
        {
            text.Data = (byte[])text.Data.Clone();
            if ((ix >= 1) && (ix <= 4))
            {
                PopupU1Items[ix - 1].Caption = ShortStrToStr(text.Data);
                PopupU2Items[ix - 1].Caption = ShortStrToStr(text.Data);
            }
        }

        protected internal void SetPopupHCaption(int ix, TDTNameStr text)
        {
            text.Data = (byte[])text.Data.Clone();
            if ((ix >= 1) && (ix <= 4))
            {
                PopupHItems[ix - 1].Caption = ShortStrToStr(text.Data);
            }
        }

        /// <summary>
        /// OnPopup of the data popup: enables Paste once a copy exists and bit 128 of the mask
        /// allows item 8. It never disables the item; the constructor and SetPopupDMask do that.
        /// </summary>
        protected internal void PopupMenuDLoadPopup(object Sender)
        {
            if (FDataCopyAvail && ((FPopupDMask & 128) != 0))
            {
                FPopupD.Items.get_Items(7).Enabled = true;
            }
        }

        /// <summary>
        /// Hooked to Font.OnChange in the constructor, so the canvas uses the new font before
        /// repainting.
        /// </summary>
        protected internal void FontHasChanged(object Sender)
        {
            base.Canvas.Font = Font;
            Paint();
        }
        /// <summary>
        /// Paints only when both suppression flags are clear. With FOptRowHeight set, each row from
        /// -1 (the column-attribute row) through NrOfRows is then sized by AutoRowHeight with 3
        /// pixels extra.
        /// </summary>
        protected internal override void Paint()
        {
            int i;
            if (!FSuppressPaint && !FInternSuppPaint)
            {
                base.Paint();
                if (FOptRowHeight)
                {
                    // AutoRowHeight also resets FLastCellX and FLastCellY to the selection.
                    for (i = -1; i <= (Data.NrOfRows); ++i)
                    {
                        AutoRowHeight(i, 3);
                    }
                }
            }

        }

        /// <summary>
        /// The base grid handles the key first. With auto-advance on, a key that is #0 after that,
        /// or Enter, moves the selection one cell down or right. Escape leaves edit mode by
        /// clearing goEditing and hiding the editor; MouseUp sets goEditing again unless the grid
        /// is read-only.
        /// </summary>
        protected internal override void KeyPress(ref char Key)
        {
            ushort advanceKey = 0;
            base.KeyPress(ref Key);
            if (FAutoAdvance)
            {
                if ((Key == ((char)0)) || (Key == ('\r')))
                {
                    switch (FAutoAdvDir)
                    {
                        case BelsaRel.TOrientation.orVertical:
                            {
                                advanceKey = Borland.Vcl.Units.Windows.VK_DOWN;
                            }
                            break;
                        case BelsaRel.TOrientation.orHorizontal:
                            {
                                advanceKey = Borland.Vcl.Units.Windows.VK_RIGHT;
                            }
                            break;
                    }
                    // The advance is simulated by feeding a key code to KeyDown: VK_DOWN moves
                    // down one cell and VK_RIGHT moves right. advanceKey stays 0 if the direction
                    // is neither of the two.
                    KeyDown(ref advanceKey, default(TShiftState));
                }

            }
            if ((Key == 27))
            {
                if (base.InplaceEditor != null)
                {
                    Options = Options & (TGridOptions)~(1 << (int)TGridOption.goEditing);
                    base.InplaceEditor.Hide();
                }
            }

        }

        /// <summary>
        /// After the base grid moves the selection, the corner cell is redrawn with the new
        /// position in table coordinates, the headings of the previous cell are redrawn to drop
        /// their highlight, and the headings of the new cell are drawn highlighted.
        /// </summary>
        protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
        {
            TRect Rect;
            base.KeyDown(ref Key, Shift);
            Rect = CellRect(0, 0);
            base.Canvas.Font.Color = FColorNormal;
            base.Canvas.Brush.Color = TColor.clWindow;
            base.Canvas.Font.Style = default(TFontStyles);
            base.Canvas.TextRect(Rect, Rect.Left + 3, Rect.Top + 2, IntToStr(Selection.Left - FColOffset) + ":" + IntToStr(Selection.Top - FRowOffset));
            // Skipped when both stored coordinates are below 0.
            if (FLastCellX > -1 || FLastCellY > -1)
            {
                HighLightSelCell(FLastCellX, FLastCellY);
            }
            FLastCellX = Selection.Left;
            FLastCellY = Selection.Top;
            HighLightSelCell(FLastCellX, FLastCellY);
        }

        /// <summary>
        /// Same redraw as KeyDown after a wheel step down; the base result is passed on.
        /// </summary>
        protected internal override bool DoMouseWheelDown(TShiftState Shift, TPoint MousePos)
        {
            bool result;
            TRect Rect;
            result = base.DoMouseWheelDown(Shift, MousePos);
            Rect = CellRect(0, 0);
            base.Canvas.Font.Color = FColorNormal;
            base.Canvas.Brush.Color = TColor.clWindow;
            base.Canvas.Font.Style = default(TFontStyles);
            base.Canvas.TextRect(Rect, Rect.Left + 3, Rect.Top + 2, IntToStr(Selection.Left - FColOffset) + ":" + IntToStr(Selection.Top - FRowOffset));
            if (FLastCellX > -1 || FLastCellY > -1)
            {
                HighLightSelCell(FLastCellX, FLastCellY);
            }
            FLastCellX = Selection.Left;
            FLastCellY = Selection.Top;
            HighLightSelCell(FLastCellX, FLastCellY);
            return result;
        }

        /// <summary>
        /// Same redraw after a wheel step up.
        /// </summary>
        protected internal override bool DoMouseWheelUp(TShiftState Shift, TPoint MousePos)
        {
            bool result;
            TRect Rect;
            result = base.DoMouseWheelUp(Shift, MousePos);
            Rect = CellRect(0, 0);
            base.Canvas.Font.Color = FColorNormal;
            base.Canvas.Brush.Color = TColor.clWindow;
            base.Canvas.Font.Style = default(TFontStyles);
            base.Canvas.TextRect(Rect, Rect.Left + 3, Rect.Top + 2, IntToStr(Selection.Left - FColOffset) + ":" + IntToStr(Selection.Top - FRowOffset));
            if (FLastCellX > -1 || FLastCellY > -1)
            {
                HighLightSelCell(FLastCellX, FLastCellY);
            }
            FLastCellX = Selection.Left;
            FLastCellY = Selection.Top;
            HighLightSelCell(FLastCellX, FLastCellY);
            return result;
        }

        /// <summary>
        /// Forwards to FOnBeforeRenderCell; without a handler the values stay as DrawCell prepared
        /// them.
        /// </summary>
        protected internal void BeforeRenderCell(object Sender, int colix, int rowix, ref string text, ref TColor ColorText, ref TColor ColorBakg, ref TFontStyles FontStyles)
        {
            if (FOnBeforeRenderCell != null)
            {
                FOnBeforeRenderCell(this, colix, rowix, ref text, ref ColorText, ref ColorBakg, ref FontStyles);
            }
        }

        /// <summary>
        /// Every column gets a pick-list editor; GetEditStyle decides per cell whether it shows the
        /// list, and ColumnsGetPickListItems fills it.
        /// </summary>
        protected internal override TInplaceEdit CreateEditor()
        {
            TInplaceEditList result;
            result = new TInplaceEditList(this);
            result.DropDownRows = FDropdownCount;
            result.OnGetPickListitems = new TOnGetPickListItems(ColumnsGetPickListItems);
            return result;
        }

        /// <summary>
        /// Typed keys are refused in nominal and ordinal columns, so such cells change only by
        /// picking from the list; Col is a grid column and is mapped to the table column.
        /// </summary>
        protected internal override bool CanEditAcceptKey(char Key)
        {
            bool Result;
            if (Data.get_MScaleType(Col - FColOffset) == TMScaleType.stNominal || Data.get_MScaleType(Col - FColOffset) == TMScaleType.stOrdinal)
            {
                Result = false;
            }
            else
            {
                Result = true;
            }
            return Result;
        }

        /// <summary>
        /// Nominal and ordinal columns edit with a pick list, all others as plain text.
        /// </summary>
        protected internal override TEditStyle GetEditStyle(int ACol, int ARow)
        {
            TEditStyle Result;
            ACol = ACol - FColOffset;
            if (Data.get_MScaleType(ACol) == TMScaleType.stNominal || Data.get_MScaleType(ACol) == TMScaleType.stOrdinal)
            {
                Result = TEditStyle.esPickList;
            }
            else
            {
                Result = TEditStyle.esSimple;
            }
            return Result;
        }

        /// <summary>
        /// Builds the text placed in the editor. In nominal and ordinal columns the value is
        /// rounded to an ordinal: 1..25 shows that ordinal's nominal ID, or the number when the ID
        /// is empty, and other ordinals show the number, so 2.6 edits as the ID of ordinal 3. Other
        /// columns use FormatData with the column's precision. The OnGetEditText hook may replace
        /// the result.
        /// </summary>
        protected internal override string GetEditText(int ACol, int ARow)
        {
            int ordinal;
            string Result;
            if (Data.get_MScaleType(ACol - FColOffset) == TMScaleType.stNominal || Data.get_MScaleType(ACol - FColOffset) == TMScaleType.stOrdinal)
            {
                // The checked conversion raises OverflowException for values outside the long
                // range, NaN included.
                ordinal = (int)checked((long)System.Math.Round(Data[ACol - FColOffset, ARow - FRowOffset]));
                if (ordinal < 1 || ordinal > 25)
                {
                    Result = IntToStr(ordinal);
                }
                else
                {
                    Result = ShortStrToStr(Data.get_NominalID(ACol - FColOffset, ordinal).Data);
                    if (Result.CompareTo("") == 0)
                    {
                        Result = IntToStr(ordinal);
                    }
                }
            }
            else
            {
                Result = FormatData(Data[ACol - FColOffset, ARow - FRowOffset], FNumWidth, FDecP[ACol - FColOffset - 1]);
            }
            if (FOnGetEditText != null)
            {
                FOnGetEditText(this, ACol, ARow, ref Result);
            }
            return Result;
        }

        /// <summary>
        /// Stores editor text. In nominal and ordinal columns the text is looked up among the
        /// column's nominal IDs: a hit stores the ordinal, and a miss only sets state 1 and keeps
        /// the old value. Other columns accept a comma as decimal point and surrounding blanks, so
        /// " 3,5 " stores 3.5; text that still fails to parse sets state 1. The base grid and then
        /// OnSetEditText receive the text as typed.
        /// </summary>
        protected internal override void SetEditText(int ACol, int ARow, String Value)
        {
            int ordinal;
            double num;
            int i = 0;
            string s;
            if (Data.get_MScaleType(ACol - FColOffset) == TMScaleType.stNominal || Data.get_MScaleType(ACol - FColOffset) == TMScaleType.stOrdinal)
            {
                TDataTable table = Data;
                TNominalIDStr nomID;
                nomID.Data = StrToShortStr(Value);
                ordinal = table.OrdinalOfNominalID(ACol - FColOffset, nomID, true);
                if (ordinal > 0)
                {
                    Data[ACol - FColOffset, ARow - FRowOffset] = (double)(ordinal);
                    // State 0 clears bit 1 and the empty flag, and also both marks of the cell.
                    Data.set_CellState(ACol - FColOffset, ARow - FRowOffset, (byte)(0));
                }
                else
                {
                    // State 1 drops the empty flag and the marks and makes DrawCell show the cell
                    // as "-nan-".
                    Data.set_CellState(ACol - FColOffset, ARow - FRowOffset, (byte)(1));
                }
            }
            else
            {
                // ValFloat takes only '.' and no trailing blanks, hence these two steps.
                s = ReplaceCharInString(Value, ',', '.');
                s = StripLTBlanks(s);
                num = ValFloat(s, ref i);
                if (i == 0)
                {
                    Data[ACol - FColOffset, ARow - FRowOffset] = num;
                    Data.set_CellState(ACol - FColOffset, ARow - FRowOffset, (byte)(0));
                }
                else
                {
                    Data.set_CellState(ACol - FColOffset, ARow - FRowOffset, (byte)(1));
                }
            }
            base.SetEditText(ACol, ARow, Value);
            if (FOnSetEditText != null)
            {
                FOnSetEditText(this, ACol, ARow, Value);
            }

        }

        /// <summary>
        /// Redraws the headings of grid column cx (row 0, and row 1 when the attribute row is
        /// shown) and of grid row cy (column 0, and column 1 when the attribute column is shown).
        /// DrawCell picks their color from the current Selection, so calling this with the old cell
        /// removes its highlight and with the new cell adds it.
        /// </summary>
        protected internal void HighLightSelCell(int cx, int cy)
        {
            base.Canvas.Brush.Color = FColorFixed;
            TRect rct = CellRect(cx, 0);
            DrawCell(cx, 0, rct, TGridDrawState.gdFixed);
            if (FRowOffset > 0)
            {
                rct = CellRect(cx, 1);
                DrawCell(cx, 1, rct, TGridDrawState.gdFixed);
            }
            rct = CellRect(0, cy);
            DrawCell(0, cy, rct, TGridDrawState.gdFixed);
            if (FColOffset > 0)
            {
                rct = CellRect(1, cy);
                DrawCell(1, cy, rct, TGridDrawState.gdFixed);
            }

        }

        /// <summary>
        /// Draws one cell. Data cells show their value, a nominal ID, or a placeholder for empty
        /// and unparsed states; they are colored by their marks and then passed through the render
        /// hook. Fixed cells show names, attributes, the selection's position or fixed labels, with
        /// the headings of the selected column and row in FColorSelected.
        /// </summary>
        protected internal override void DrawCell(int ACol, int ARow, TRect ARect, TGridDrawState AState)
        {
            byte CellStateTemp;
            TMScaleType ScaleTypeTemp;
            int ordinal;
            String s;
            TColor FontColorTemp;
            TColor BrushColorTemp = new TColor();
            TFontStyles FontStylesTemp;
            TFontStyles boldStyle = (TFontStyles)(1 << (int)TFontStyle.fsBold);
            if (ACol > FColOffset && ARow > FRowOffset)
            {
                CellStateTemp = Data.get_CellState(ACol - FColOffset, ARow - FRowOffset);
                // A value is shown only when no bit other than the two mark bits is set; any other
                // bit selects a placeholder.
                if ((CellStateTemp & ~192) == 0)
                {
                    ScaleTypeTemp = Data.get_MScaleType(ACol - FColOffset);
                    if (ScaleTypeTemp == TMScaleType.stNominal || ScaleTypeTemp == TMScaleType.stOrdinal)
                    {
                        ordinal = (int)checked((long)System.Math.Round(Data[ACol - FColOffset, ARow - FRowOffset]));
                        // Ordinals outside 1..25, and ordinals with no ID, are shown as the
                        // scale-type name, a colon and the number.
                        if (ordinal < 1 || ordinal > 25)
                        {
                            s = GalroLix.Units.GalroLix.MScaleTypeNames[(int)ScaleTypeTemp] + ":" + IntToStr(ordinal);
                        }
                        else
                        {
                            s = ShortStrToStr(Data.get_NominalID(ACol - FColOffset, ordinal).Data);
                            if (s.CompareTo("") == 0)
                            {
                                s = GalroLix.Units.GalroLix.MScaleTypeNames[(int)ScaleTypeTemp] + ":" + IntToStr(ordinal);
                            }
                        }
                    }
                    else
                    {
                        // Numeric columns use the shared field width and the column's own decimal
                        // places.
                        s = FormatData(Data[ACol - FColOffset, ARow - FRowOffset], FNumWidth, FDecP[
                                ACol - FColOffset - 1]);
                    }
                }
                else
                {
                    // The empty flag wins over the other flags; bit 1 shows "-nan-" and any other
                    // bit "???".
                    if ((CellStateTemp & 2) != 0)
                    {
                        s = "";
                    }
                    else
                    {
                        if ((CellStateTemp & 1) != 0)
                        {
                            s = "-nan-";
                        }
                        else
                        {
                            s = "???";
                        }
                    }
                }
                // Font color by marks: A, B, or both (192). Unmarked cells get FColorNormal unless
                // selected, in which case the canvas keeps the color it already has.
                switch ((byte)(CellStateTemp & 192))
                {
                    case 64:
                        base.Canvas.Font.Color = FColorMarked1;
                        if (FBoldMarks)
                        {
                            base.Canvas.Font.Style = boldStyle;
                        }
                        break;
                    case 128:
                        base.Canvas.Font.Color = FColorMarked2;
                        if (FBoldMarks)
                        {
                            base.Canvas.Font.Style = boldStyle;
                        }
                        break;
                    case 192:
                        base.Canvas.Font.Color = FColorMarkedBoth;
                        if (FBoldMarks)
                        {
                            base.Canvas.Font.Style = boldStyle;
                        }
                        break;
                    case 0:
                        if ((AState & TGridDrawState.gdSelected) == 0)
                        {
                            base.Canvas.Font.Color = FColorNormal;
                        }
                        break;
                }
                // The hook receives the current canvas colors and style, so a handler that changes
                // nothing leaves the cell as prepared.
                FontColorTemp = base.Canvas.Font.Color;
                BrushColorTemp = base.Canvas.Brush.Color;
                FontStylesTemp = base.Canvas.Font.Style;
                BeforeRenderCell(this, ACol - FColOffset, ARow - FRowOffset, ref s, ref FontColorTemp, ref BrushColorTemp, ref FontStylesTemp);
                base.Canvas.Brush.Color = BrushColorTemp;
                base.Canvas.Font.Style = FontStylesTemp;
                base.Canvas.Font.Color = FontColorTemp;
                base.Canvas.TextRect(ARect, ARect.Left + 2, ARect.Top + 1, s);
            }
            else
            {
                // Every fixed cell except the corner is drawn 1 pixel inside its rectangle.
                if (ARow != 0 || ACol != 0)
                {
                    ReduceRect(ref ARect, 1);
                }
                // Heading rows: row 0 with names, and row 1 with attributes while FRowOffset is 1.
                if (ARow <= FRowOffset)
                {
                    if (ARow == 0)
                    {
                        if (ACol > FColOffset)
                        {
                            // Selection.Left is the grid column of the selection's left edge and
                            // is compared directly with this grid column.
                            if (ACol == Selection.Left)
                            {
                                base.Canvas.Font.Color = FColorSelected;
                                if (FBoldSelHeads)
                                {
                                    base.Canvas.Font.Style = boldStyle;
                                }
                            }
                            else
                            {
                                base.Canvas.Font.Color = FColorNormal;
                            }
                            ARect.Right = ARect.Right - 2;
                            base.Canvas.TextRect(ARect, ARect.Left + 2, ARect.Top + 1, ShortStrToStr(Data.get_ColName(ACol - FColOffset).Data));
                            // The style is reset to the control font, so bold does not carry over
                            // to the next cell.
                            base.Canvas.Font.Style = Font.Style;
                        }
                        else if (ACol == 0)
                        {
                            // Corner cell: teal with white text showing "Comment:" while the
                            // comment memo is open, otherwise the selection's position as
                            // "column:row" in table coordinates.
                            if (FCommentMMActive)
                            {
                                base.Canvas.Brush.Color = TColor.clTeal;
                                base.Canvas.Font.Color = TColor.clWhite;
                            }
                            else
                            {
                                base.Canvas.Font.Color = FColorNormal;
                                base.Canvas.Brush.Color = TColor.clWindow;
                            }
                            if (!FCommentMMActive)
                            {
                                base.Canvas.TextRect(ARect, 
                                    ARect.Left + 2 + 1, 
                                     ARect.Top + 1 + 1,
                                    IntToStr(Selection.Left - FColOffset) + ":" + IntToStr(Selection.Top - FRowOffset));
                            }
                            else
                            {
                                String caption = "Comment:";
                                base.Canvas.TextRect(ARect, ARect.Left + 2, ARect.Top + 1, caption);
                            }
                        }
                        else
                        {
                            // Row 0 of the row-attribute column carries the label "Attrib".
                            base.Canvas.TextRect(ARect, ARect.Left + 2, ARect.Top + 1, "Attrib");
                        }
                    }
                    else
                    {
                        ARect.Right = ARect.Right - 2;
                        if (ACol > FColOffset)
                        {
                            if (ACol == Selection.Left)
                            {
                                base.Canvas.Font.Color = FColorSelected;
                                if (FBoldSelHeads)
                                {
                                    base.Canvas.Font.Style = boldStyle;
                                }
                            }
                            else
                            {
                                base.Canvas.Font.Color = FColorNormal;
                            }
                            // Column attributes are drawn as whole numbers through strff with
                            // width 1 and 0 places.
                            base.Canvas.TextRect(ARect, ARect.Left + 2, ARect.Top + 1, strff((uint)(Data.get_ColAttrib(ACol - FColOffset)), 1, 0));
                            base.Canvas.Font.Style = Font.Style;
                        }
                        else if (ACol == 0)
                        {
                            // Left cell of the attribute row; the cell of grid column 1 in that
                            // row, when shown, gets no text.
                            base.Canvas.TextRect(ARect, ARect.Left + 2, ARect.Top + 1, "Attribute");
                        }
                    }
                }
                else
                {
                    // Heading cells of data rows: the row name in column 0 and, while FColOffset
                    // is 1, the row attribute in column 1.
                    ARect.Right = ARect.Right - 2;
                    if (ACol == 0)
                    {
                        if (ARow == Selection.Top)
                        {
                            base.Canvas.Font.Color = FColorSelected;
                            if (FBoldSelHeads)
                            {
                                base.Canvas.Font.Style = boldStyle;
                            }
                        }
                        else
                        {
                            base.Canvas.Font.Color = FColorNormal;
                        }
                        // Row names are drawn 1 pixel higher than the other heading text.
                        base.Canvas.TextRect(ARect, ARect.Left + 2, ARect.Top + 1 - 1, ShortStrToStr(Data.get_RowName(ARow - FRowOffset).Data));
                        base.Canvas.Font.Style = Font.Style;
                    }
                    else if (FColOffset != 0)
                    {
                        if (ARow == Selection.Top)
                        {
                            base.Canvas.Font.Color = FColorSelected;
                            if (FBoldSelHeads)
                            {
                                base.Canvas.Font.Style = boldStyle;
                            }
                        }
                        else
                        {
                            base.Canvas.Font.Color = FColorNormal;
                        }
                        base.Canvas.TextRect(ARect, ARect.Left + 2, ARect.Top + 1, strff((uint)(Data.get_RowAttrib(ARow - FRowOffset)), 1, 0));
                        base.Canvas.Font.Style = Font.Style;
                    }
                }
            }
        }
        /// <summary>
        /// After loading, the stored highlight starts at the first data cell.
        /// </summary>
        protected internal override void Loaded()
        {
            base.Loaded();
            FLastCellX = 1 + FColOffset;
            FLastCellY = 1 + FRowOffset;
        }
        protected internal override void MouseMove(TShiftState Shift, int X, int Y)
        {
            base.MouseMove(Shift, X, Y);
        }

        /// <summary>
        /// Handles clicks in three modes. With the comment memo open, only a click on the corner
        /// matters, and it cancels the memo as Escape would. With the heading editor open, a click
        /// does nothing at all and does not reach the base grid. Otherwise the click selects, arms
        /// editing on a repeated click, opens the data or heading popup on a right click, or opens
        /// the comment memo from the corner.
        /// </summary>
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            TRect Rect;
            string s;
            TPoint Origin;
            if (FCommentMMActive)
            {
                base.MouseDown(Button, Shift, X, Y);
                GridCell = MouseCoord(X, Y);
                if (GridCell.X == 0 && GridCell.Y == 0)
                {
                    char c = '\x1B';
                    CommentMemoKeyPress(this, ref c);
                }
            }
            else
            {
                if (!FNameEdActive)
                {
                    // OldGridCell is the cell of the previous recorded click; GridCell and
                    // OldGridCell are unit-level fields that the popup handlers also read.
                    OldGridCell = MouseCoord(LastMouseClkX, LastMouseClkY);
                    GridCell = MouseCoord(X, Y);
                    // Clicking a cell other than the previous one clears goEditing before the base
                    // grid sees the click, so a first click only selects. A second click on the
                    // same data cell turns editing on unless the grid is read-only.
                    if (OldGridCell.X != GridCell.X || OldGridCell.Y != GridCell.Y)
                    {
                        Options = Options & (TGridOptions)~(1 << (int)TGridOption.goEditing);
                    }
                    base.MouseDown(Button, Shift, X, Y);
                    Invalidate();
                    // Only clicks strictly inside the grid area are remembered as the last click
                    // point.
                    if (X > 0 && Y > 0 && X < GridWidth && Y < GridHeight)
                    {
                        LastMouseClkX = X;
                        LastMouseClkY = Y;
                        if (GridCell.X > FColOffset && GridCell.Y > FRowOffset)
                        {
                            if (OldGridCell.X == GridCell.X && OldGridCell.Y == GridCell.Y && !FReadOnly)
                            {
                                Options = Options | (TGridOptions)(1 << (int)TGridOption.goEditing);
                            }
                            // The built-in data popup opens only when no PopupMenu is assigned,
                            // internal popups are not blocked, and the right button was used.
                            if (PopupMenu == null && !FBlockIntPopup && Button == TMouseButton.mbRight)
                            {
                                {
                                    if (!FReadOnly)
                                    {
                                        // Item 9 (Read only) shows an empty box while the data is
                                        // editable and a checked box while it is read-only; both
                                        // images are loaded from the assembly's resources.
                                        FPopupD.Items.get_Items(8).Bitmap.LoadFromResourceName("EMPTYBOX", "BelvoRo", System.Reflection.Assembly.GetExecutingAssembly(), null);
                                    }
                                    else
                                    {
                                        FPopupD.Items.get_Items(8).Bitmap.LoadFromResourceName("CHECKEDBOX", "BelvoRo", System.Reflection.Assembly.GetExecutingAssembly(), null);
                                    }
                                }
                                Origin = GetClientOrigin();
                                // Shown 10 pixels right of and 20 above the click, in screen
                                // coordinates computed from the client origin.
                                FPopupD.Popup(X + Origin.X + 10, Y + Origin.Y - 20);
                            }
                            // A left click moves the heading highlight and updates the corner
                            // position at once.
                            if (Button == TMouseButton.mbLeft)
                            {
                                if (FLastCellX > -1 || FLastCellY > -1)
                                {
                                    HighLightSelCell(FLastCellX, FLastCellY);
                                }
                                FLastCellX = GridCell.X;
                                FLastCellY = GridCell.Y;
                                HighLightSelCell(FLastCellX, FLastCellY);
                                Rect = CellRect(0, 0);
                                base.Canvas.Brush.Color = TColor.clWindow;
                                base.Canvas.Font.Color = FColorNormal;
                                base.Canvas.Font.Style = default(TFontStyles);
                                base.Canvas.TextRect(Rect, Rect.Left + 3, Rect.Top + 2, IntToStr(Selection.Left - FColOffset) + ":" + IntToStr(Selection.Top - FRowOffset));
                            }
                        }
                        else
                        {
                            // A right click on the corner opens the comment memo across the top,
                            // starting at the width of the name column and 80 pixels high, filled
                            // with the current comment; focus moves into it.
                            if (GridCell.X == 0 && GridCell.Y == 0 && Button == TMouseButton.mbRight && !FBlockIntPopup && FCommEdAllowed)
                            {
                                Rect = CellRect(0, 0);
                                base.Canvas.Brush.Color = TColor.clTeal;
                                base.Canvas.Font.Color = TColor.clWhite;
                                base.Canvas.Font.Style = default(TFontStyles);
                                s = "Comment:";
                                base.Canvas.TextRect(Rect, Rect.Left + 3, Rect.Top + 2, s);
                                FCommentMM.Left = get_ColWidths(0);
                                FCommentMM.Top = 0;
                                FCommentMM.Width = base.Width - get_ColWidths(0) - 20;
                                FCommentMM.Height = 80;
                                FCommentMM.Text = Data.Comment;
                                FCommentMM.Color = TColor.clTeal;
                                FCommentMM.Font.Color = TColor.clWhite;
                                FCommentMM.Show();
                                FCommentMM.SetFocus();
                                FCommentMMActive = true;
                            }
                            // Any heading cell except the top-left block of fixed cells.
                            if (GridCell.X > FColOffset || GridCell.Y > FRowOffset)
                            {
                                if (PopupMenu == null && !FBlockIntPopup && Button == TMouseButton.mbRight)
                                {

                                    // Items 2 (Precision) and 3 (Select column) need a column
                                    // heading, and item 4 (Select row) needs a row heading. Each
                                    // is adjusted only when its mask bit is set; otherwise it
                                    // stays as SetPopupHMask left it.
                                    if ((FPopupHMask & 2) != 0)
                                    {
                                        if (GridCell.X <= FColOffset)
                                        {
                                            FPopupH.Items.get_Items(1).Enabled = false;
                                        }
                                        else
                                        {
                                            FPopupH.Items.get_Items(1).Enabled = true;
                                        }
                                    }
                                    if ((FPopupHMask & 4) != 0)
                                    {
                                        if (GridCell.X <= FColOffset)
                                        {
                                            FPopupH.Items.get_Items(2).Enabled = false;
                                        }
                                        else
                                        {
                                            FPopupH.Items.get_Items(2).Enabled = true;
                                        }
                                    }
                                    if ((FPopupHMask & 8) != 0)
                                    {
                                        if (GridCell.Y <= FRowOffset)
                                        {
                                            FPopupH.Items.get_Items(3).Enabled = false;
                                        }
                                        else
                                        {
                                            FPopupH.Items.get_Items(3).Enabled = true;
                                        }
                                    }
                                    // Pending messages are handled before the cell outline is
                                    // drawn.
                                    Application.ProcessMessages();
                                    Rect = CellRect(GridCell.X, GridCell.Y);
                                    // pmNot inverts the pixels under the rectangle, so drawing the
                                    // same rectangle again restores them; PopupMenuClickPrecision
                                    // does that around its own popup.
                                    base.Canvas.Pen.Mode = TPenMode.pmNot;
                                    base.Canvas.Rectangle(Rect.Left, Rect.Top, Rect.Right + 1, Rect.Bottom + 1);
                                    base.Canvas.Pen.Mode = TPenMode.pmCopy;
                                    Origin = GetClientOrigin();
                                    FPopupH.Popup(Origin.X + Rect.Left + 20, Origin.Y + Rect.Top + 20);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Whatever MouseDown did to goEditing, after the click the option again follows FReadOnly.
        /// </summary>
        protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            base.MouseUp(Button, Shift, X, Y);
            if (FReadOnly)
            {
                Options = Options & (TGridOptions)~(1 << (int)TGridOption.goEditing);
            }
            else
            {
                Options = Options | (TGridOptions)(1 << (int)TGridOption.goEditing);
            }
        }

        /// <summary>
        /// FInternSuppPaint holds painting back until construction ends. The grid starts with the
        /// row-attribute column shown and no attribute row. It creates Data sized to the grid, sets
        /// every column to 3 decimal places, wires Data's events, and builds both popups in the
        /// unit's shared item arrays.
        /// </summary>
        public TNTabEd(Component AOwner)
            : base(AOwner)
        {
            FSuppressPaint = false;
            FInternSuppPaint = true;
            FClipUseFullPrec = true;
            base.FixedCols = 2;
            FColOffset = 1;
            FRowOffset = 0;
            FReadOnly = false;
            FClassColWidth = 32;
            FColorMarked1 = TColor.clRed;
            FColorMarked2 = TColor.clBlue;
            FColorMarkedBoth = (TColor)Convert.ToInt32(13369531);
            FColorNormal = (TColor)Convert.ToInt32(8192);
            FColorSelected = TColor.clRed;
            FNameEdActive = false;
            FCommentMMActive = false;
            FOptRowHeight = false;
            FBoldMarks = true;
            FBoldSelHeads = true;
            FCommEdAllowed = true;
            FBlockIntPopup = false;
            FOnHeadingChanged = null;
            FOnBeforeRenderCell = null;
            FDropdownCount = 8;
            FColPickList = new TStringList();
            // The heading editor and the comment memo exist only at run time; Destroy repeats the
            // same designer test before freeing them.
            if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
            {
                FNameEd = new TEdit(this);
                FNameEd.Parent = this;
                FNameEd.OnKeyPress = new TKeyPressEvent(NameEdKeyPress);
                FNameEd.Hide();
                FCommentMM = new TMemo(this);
                FCommentMM.Parent = this;
                FCommentMM.OnKeyPress = new TKeyPressEvent(CommentMemoKeyPress);
                FCommentMM.Hide();
            }
            base.set_ColWidths(1, FClassColWidth);
            base.set_ColWidths(0, 80);
            FNumWidth = 1;
            FAutoAdvance = false;
            FAutoAdvDir = BelsaRel.TOrientation.orVertical;
            int xx, xCol;
            bool loadOK = false;
            FDataCopy = new TDataTable(null);
            FDataCopyAvail = false;
            Data = new TDataTable(null);
            // The table takes the part of the grid that is not fixed: the two fixed columns set
            // above and one heading row are subtracted.
            Data.Resize(base.ColCount - 2, base.RowCount - 1);
            // Sort exchanges in Data reach ExchangeDuringSort, so FDecP can follow column swaps.
            Data.set_OnSortExchange(new BelsaRel.TSortExchgEvent(ExchangeDuringSort));
            FExtMatAssigned = false;
            if (Data != null)
            {
                loadOK = true;
                Data.NumericData.Fill(0);
                try
                {
                    Array.Resize(ref FDecP, System.Math.Max(Data.NrOfColumns, 0));
                    for (int col = 1; col <= Data.NrOfColumns; ++col)
                    {
                        FDecP[col - 1] = 3;
                    }
                }
                catch (Exception)
                {
                    loadOK = false;
                }
            }
            // If FDecP cannot be sized, Data is freed unless external and construction fails with
            // EBelvoRoError.
            if (!loadOK)
            {
                if (!FExtMatAssigned)
                {
                    Data.Free();
                }
                throw new EBelvoRoError("Component \"" + Name + "\": failed to initialize table editor (out of memory)");
            }
            // From here on, resizes, changes and setup changes in Data call back into the grid.
            Data.set_OnResize(new GalroLix.TDataTableResizeEvent(DataHasBeenResized));
            Data.set_OnChange(new TNotifyEvent(DataHasChanged));
            Data.set_OnChangeSetup(new TNotifyEvent(SetupHasChanged));
            FPopupMMask = int.MaxValue;

            // Mark-A submenu, with items Range, Column, Row and All in that order, which the
            // handler assignments below rely on. The items go into unit-level arrays, so each
            // grid's constructor overwrites them.
            for (xx = 1; xx <= 4; ++xx)
            {
                PopupM1Items[xx - 1] = NewItem(ShortStrToStr(PopupMCmds[xx - 1]), default(TShortCut), false, true, null, default(THelpContext), "M1It" + IntToStr(xx));
            }

            PopupM1Items[0].OnClick = new TNotifyEvent(PopupMenuClickMarkARange);
            PopupM1Items[1].OnClick = new TNotifyEvent(PopupMenuClickMarkAColumn);
            PopupM1Items[2].OnClick = new TNotifyEvent(PopupMenuClickMarkARow);
            PopupM1Items[3].OnClick = new TNotifyEvent(PopupMenuClickMarkAAll);

            for (xx = 1; xx <= 4; ++xx)
            {
                PopupM2Items[xx - 1] = NewItem(ShortStrToStr(PopupMCmds[xx - 1]), default(TShortCut), false, true, null, default(THelpContext), "M2It" + IntToStr(xx));
            }
            PopupM2Items[0].OnClick = new TNotifyEvent(PopupMenuClickMarkBRange);
            PopupM2Items[1].OnClick = new TNotifyEvent(PopupMenuClickMarkBColumn);
            PopupM2Items[2].OnClick = new TNotifyEvent(PopupMenuClickMarkBRow);
            PopupM2Items[3].OnClick = new TNotifyEvent(PopupMenuClickMarkBAll);
            FPopupUMask = int.MaxValue;

            for (xx = 1; xx <= 4; ++xx)
            {
                PopupU1Items[xx - 1] = NewItem(ShortStrToStr(PopupUCmds[xx - 1]), default(TShortCut), false, true, null, default(THelpContext), "U1It" + IntToStr(xx));
            }
            PopupU1Items[0].OnClick = new TNotifyEvent(PopupMenuClickUnMarkARange);
            PopupU1Items[1].OnClick = new TNotifyEvent(PopupMenuClickUnMarkAColumn);
            PopupU1Items[2].OnClick = new TNotifyEvent(PopupMenuClickUnMarkARow);
            PopupU1Items[3].OnClick = new TNotifyEvent(PopupMenuClickUnMarkAAll);

            for (xx = 1; xx <= 4; ++xx)
            {
                PopupU2Items[xx - 1] = NewItem(ShortStrToStr(PopupUCmds[xx - 1]), default(TShortCut), false, true, null, default(THelpContext), "U2It" + IntToStr(xx));
            }
            PopupU2Items[0].OnClick = new TNotifyEvent(PopupMenuClickUnMarkBRange);
            PopupU2Items[1].OnClick = new TNotifyEvent(PopupMenuClickUnMarkBColumn);
            PopupU2Items[2].OnClick = new TNotifyEvent(PopupMenuClickUnMarkBRow);
            PopupU2Items[3].OnClick = new TNotifyEvent(PopupMenuClickUnMarkBAll);

            FPopupDMask = int.MaxValue;
            xCol = 1;

            // xCol is the mask bit of item xx, doubling from 1 up to 2048. Items with bits 1, 2, 4
            // and 8 become the Mark A, Mark B, Unmark A and Unmark B submenus; the rest are plain
            // items enabled by their mask bit.
            for (xx = 1; xx <= 12; ++xx)
            {
                switch (xCol)
                {
                    case 1:
                        {
                            PopupDItems[xx - 1] = NewSubMenu(ShortStrToStr(PopUpDCmds[xx - 1]), default(THelpContext), "DIt" + IntToStr(xx), PopupM1Items, true);
                        }
                        break;
                    case 2:
                        {
                            PopupDItems[xx - 1] = NewSubMenu(ShortStrToStr(PopUpDCmds[xx - 1]), default(THelpContext), "DIt" + IntToStr(xx), PopupM2Items, true);
                        }
                        break;
                    case 4:
                        {
                            PopupDItems[xx - 1] = NewSubMenu(ShortStrToStr(PopUpDCmds[xx - 1]), default(THelpContext), "DIt" + IntToStr(xx), PopupU1Items, true);
                        }
                        break;
                    case 8:
                        {
                            PopupDItems[xx - 1] = NewSubMenu(ShortStrToStr(PopUpDCmds[xx - 1]), default(THelpContext), "DIt" + IntToStr(xx), PopupU2Items, true);
                        }
                        break;
                    default:
                        PopupDItems[xx - 1] = NewItem(ShortStrToStr(PopUpDCmds[xx - 1]), default(TShortCut), false, (FPopupDMask & xCol) != 0, null, default(THelpContext), "DIt" + IntToStr(xx));
                        break;
                }
                xCol = xCol << 1;
            }
            // Handlers of items 5 to 12 are assigned by position, in the order of PopUpDCmds.
            PopupDItems[4].OnClick = new TNotifyEvent(PopupMenuClickUnMarkAll);
            PopupDItems[5].OnClick = new TNotifyEvent(PopupMenuClickClear);
            PopupDItems[6].OnClick = new TNotifyEvent(PopupMenuClickCopy);
            // Paste stays disabled until a copy exists.
            PopupDItems[7].Enabled = false;
            PopupDItems[7].OnClick = new TNotifyEvent(PopupMenuClickPaste);
            PopupDItems[8].OnClick = new TNotifyEvent(PopupMenuClickEdit);
            PopupDItems[9].OnClick = new TNotifyEvent(PopupMenuClickExtClip);
            PopupDItems[10].OnClick = new TNotifyEvent(PopupMenuClickSelAll);
            PopupDItems[11].OnClick = new TNotifyEvent(PopupMenuClickEmptyCells);
            FPopupD = NewPopupMenu(this, "PopupDTAction", TPopupAlignment.paLeft, true, PopupDItems);
            FPopupD.OnPopup = new TNotifyEvent(PopupMenuDLoadPopup);
            FPopupHMask = int.MaxValue;
            for (xx = 1; xx <= 4; ++xx)
            {
                PopupHItems[xx - 1] = NewItem(ShortStrToStr(PopUpHCmds[xx - 1]), default(TShortCut), false, true, null, default(THelpContext), "HIt" + IntToStr(xx));
            }
            PopupHItems[0].OnClick = new TNotifyEvent(PopupMenuClickChangeID);
            PopupHItems[1].OnClick = new TNotifyEvent(PopupMenuClickPrecision);
            PopupHItems[2].OnClick = new TNotifyEvent(PopupMenuClickSelectCol);
            PopupHItems[3].OnClick = new TNotifyEvent(PopupMenuClickSelectRow);
            FPopupH = NewPopupMenu(this, "PopupHTAction", TPopupAlignment.paLeft, true, PopupHItems);
            FColorBkgnd = TColor.clWindow;
            FColorFixed = TColor.clBtnFace;
            base.FixedColor = FColorFixed;
            base.Color = FColorBkgnd;
            // Font changes refresh the canvas font and repaint.
            Font.OnChange = new TNotifyEvent(FontHasChanged);
            // Construction is complete; painting is allowed from here.
            FInternSuppPaint = false;
        }
        /// <summary>
        /// Runs its cleanup once, guarded by Disposed_. An owned Data is freed, and an external one
        /// only loses the change handlers. The popups, the pick-list buffer, the editors when not
        /// in the designer, and the copy buffer are freed before the base grid.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                if (!FExtMatAssigned && Data != null)
                {
                    Data.Free();
                    Data = null;
                }
                else
                {
                    Data.set_OnChange(null);
                    Data.set_OnChangeSetup(null);
                }
                FPopupD.Free();
                FPopupH.Free();
                FColPickList.Free();
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
                {
                    FNameEd.Free();
                }
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
                {
                    FCommentMM.Free();
                }
                if (FDataCopy != null)
                {
                    FDataCopy.Free();
                }
                FDataCopy = null;
                base.Destroy();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Raises ESDLError with the GetLightEdMsg text for this name; Data is not replaced.
        /// </summary>
        public void AssignAnotherDataMatrix(TDataTable NewDTab)
        {
            throw new ESDLError(GetLightEdMsg("TNTabEd.AssignAnotherDataMatrix"));
        }
        /// <summary>
        /// Sizes a column to its widest text and returns the width. -1 is the row-attribute column,
        /// measured on "Attrib" or "255"; 0 is the row-name column, at least as wide as "999:9999";
        /// a data column measures its name when IncludeHeader is set, its attribute and each
        /// formatted value. The width is 8 + widest + Addon, at least 4, so a widest text of 40
        /// with Addon 2 gives 50.
        /// </summary>
        public int AutoColWidth(int ColNr, bool IncludeHeader, int Addon)
        {
            int result = 0;
            int a = 0;
            if (ColNr == -1)
            {
                if (IncludeHeader)
                {
                    a = base.Canvas.TextWidth("Attrib");

                }
                else
                {

                    a = base.Canvas.TextWidth("255");
                }
            }
            else if (ColNr == 0)
            {
                a = base.Canvas.TextWidth("999:9999");
                for (int i = 1; i <= Data.NrOfRows; ++i)
                {
                    string s = ShortStrToStr(Data.get_RowName(i).Data);
                    result = base.Canvas.TextWidth(s);
                    if (result > a)
                    {
                        a = result;
                    }
                }
            }
            else if ((ColNr > 0) && (ColNr <= Data.NrOfColumns))
            {
                if (IncludeHeader)
                {
                    a = base.Canvas.TextWidth(ShortStrToStr(Data.get_ColName(ColNr).Data));
                }
                else
                {
                    a = 0;
                }
                result = base.Canvas.TextWidth(strff((uint)(GetColAttrib(ColNr)), 1, 0));
                if (result > a)
                {
                    a = result;
                }
                for (int j = 1; j <= Data.NrOfRows; ++j)
                {
                    string s = FormatData(Data[ColNr, j], FNumWidth, FDecP[ColNr - 1]);
                    result = base.Canvas.TextWidth(s);
                    if (result > a)
                    {
                        a = result;
                    }
                }
            }
            a = 8 + a + Addon;
            if (a < 4)
            {
                a = 4;
            }
            // SetColWidths applies its own index mapping, so -1 with the attribute column hidden
            // sets no width.
            SetColWidths(ColNr, a);
            FLastCellX = Selection.Left;
            FLastCellY = Selection.Top;
            return a;
        }
        /// <summary>
        /// Sets one row to the height of a fixed sample string plus 2 and Addon, at least 8, so a
        /// 16-pixel sample with Addon 3 gives 21. The index follows SetRowHeight, so -1 is the
        /// attribute row.
        /// </summary>
        public int AutoRowHeight(int RowNr, int Addon)
        {
            int result = base.Canvas.TextHeight("9GMgÜ$§[{|");
            result = 2 + result + Addon;
            if (result < 8)
            {
                result = 8;
            }
            SetRowHeight(RowNr, result);
            FLastCellX = Selection.Left;
            FLastCellY = Selection.Top;
            return result;
        }
        /// <summary>
        /// Raised regardless of the paint flags.
        /// </summary>
        public void ChangedData()
        {
            if (FOnChange != null)
            {
                FOnChange(this);
            }
        }
        public void ChangedHeading()
        {
            if (FOnHeadingChanged != null)
            {
                FOnHeadingChanged(this);
            }
        }
        /// <summary>
        /// While either paint flag is set nothing happens, not even the highlight update, so bulk
        /// operations clear FInternSuppPaint before calling it.
        /// </summary>
        public void ChangedSetup()
        {
            if (!FSuppressPaint && !FInternSuppPaint)
            {
                FLastCellX = Selection.Left;
                FLastCellY = Selection.Top;
                if (FOnChangeSetup != null)
                {
                    FOnChangeSetup(this);
                }
            }
        }

        /// <summary>
        /// Writes every value straight into Data.NumericData; cell states, painting and events are
        /// not touched here.
        /// </summary>
        public void Fill(double value)
        {
            Data.NumericData.Fill(value);
        }

        /// <summary>
        /// Indexer named Elem, in table coordinates like GetElem and SetElem.
        /// </summary>
        [IndexerName("Elem")]
        [Browsable(false)]
        public double this[int ACol, int ARow]
        {
            get
            {
                return GetElem(ACol, ARow);
            }
            set
            {
                SetElem(ACol, ARow, value);
            }
        }

        public byte get_CellState(int ACol, int ARow)
        {
            return GetCellState(ACol, ARow);
        }

        /// <summary>
        /// Always raises; see SetCellState.
        /// </summary>
        public void set_CellState(int ACol, int ARow, byte Value)
        {
            SetCellState(ACol, ARow, Value);
        }

        public bool get_ElemMarkedA(int ACol, int ARow)
        {
            return GetElemMarkedA(ACol, ARow);
        }

        public void set_ElemMarkedA(int ACol, int ARow, bool Value)
        {
            SetElemMarkedA(ACol, ARow, Value);
        }

        public bool get_ElemMarkedB(int ACol, int ARow)
        {
            return GetElemMarkedB(ACol, ARow);
        }

        public void set_ElemMarkedB(int ACol, int ARow, bool Value)
        {
            SetElemMarkedB(ACol, ARow, Value);
        }

        /// <summary>
        /// Counts the numbers in the clipboard text without changing the table. Tabs and carriage
        /// returns become blanks and only line feeds end a row. NCols is the widest row seen and
        /// NRows counts rows started. Returns false when no number was found. For example,
        /// "1\t2\r\n3\t4\t5" gives NCols 3 and NRows 2.
        /// </summary>
        public bool GetClipMatrixSize(ref int NCols, ref int NRows)
        {
            bool Result;
            int i, nc;
            string s;
            bool found;
            nc = 0;
            // Both counts start at 1, so a clipboard without text reports 1 by 1 along with false.
            NCols = 1;
            NRows = 1;
            found = false;
            if (Clipboard().HasFormat(CfText))
            {
                s = ReplaceCharInString(Clipboard().AsText, '\t', ' ');
                s = ReplaceCharInString(s, '\r', ' ');
                s = s + " ";
                i = 1;
                // Leading characters that cannot start a number are skipped.
                while ((i < s.Length) && !IsNumStartChar(s[i - 1]))
                {
                    i = i + 1;
                }
                while (i <= s.Length)
                {
                    // At the last character, anything but a digit is stepped over, which ends the
                    // loop.
                    if ((i >= s.Length) && ((s[i - 1] < '0') || (s[i - 1] > '9')))
                    {
                        i = i + 1;
                    }
                    else
                    {
                        // i is passed by reference to ScanFPNum, and scanning resumes from where
                        // it is left.
                        ScanFPNum(s, true, 3, ref i);
                        found = true;
                        nc = nc + 1;
                        do
                        {
                            if (i < s.Length)
                            {
                                i = i + 1;
                            }
                            if (s[i - 1] == '\n')
                            {
                                if (i < s.Length)
                                {
                                    i = i + 1;
                                }
                                // The column count is committed at a line feed, and for the last
                                // row after the scan.
                                if (nc > NCols)
                                {
                                    NCols = nc;
                                }
                                nc = 0;
                                NRows = NRows + 1;
                            }
                        }
                        while ((i < s.Length) && !IsNumStartChar(s[i - 1]));
                    }
                }
                if (nc > NCols)
                {
                    NCols = nc;
                }
            }
            Result = found;
            return Result;
        }
        /// <summary>
        /// Resizes both dimensions at once with a single ChangedSetup at the end and otherwise
        /// follows SetNrCols and SetNrRows. A failed Data.Resize clears the paint guard and raises
        /// ESDLError before the grid changes.
        /// </summary>
        public void Redimension(int NrCols, int NrRows)
        {
            FInternSuppPaint = true;
            int i, loopStop, loopStart, oldNrCols, oldNrRows, RowHTmp;
            int ColWTmp = base.get_ColWidths(base.ColCount - 1);
            oldNrCols = Data.NrOfColumns;
            oldNrRows = Data.NrOfRows;
            // Precision of the old last column, taken before the resize for use by the new
            // columns.
            sbyte DecTmp = FDecP[oldNrCols - 1];
            try
            {
                Data.Resize(NrCols, NrRows);
            }
            catch (Exception)
            {
                FInternSuppPaint = false;
                throw new ESDLError(GetLightEdMsg("TNTabEd.Redimension"));
            }
            base.ColCount = NrCols + FColOffset + 1;
            loopStart = oldNrCols;
            loopStop = NrCols;
            for (i = loopStart; i <= loopStop; ++i)
            {
                base.set_ColWidths(i + FColOffset, ColWTmp);
            }
            RowHTmp = get_RowHeights(base.RowCount - 1);
            base.RowCount = NrRows + FRowOffset + 1;
            loopStart = oldNrRows;
            loopStop = NrRows;
            for (i = loopStart; i <= loopStop; ++i)
            {
                set_RowHeights(i + FRowOffset, RowHTmp);
            }
            try
            {
                Array.Resize(ref FDecP, System.Math.Max(Data.NrOfColumns, 0));
                loopStart = System.Math.Min((int)Data.NrOfColumns, (int)oldNrCols);
                loopStop = Data.NrOfColumns;
                for (i = loopStart + 1; i <= loopStop; ++i)
                {
                    FDecP[i - 1] = DecTmp;
                }
                FInternSuppPaint = false;
                ChangedSetup();
            }
            catch (Exception)
            {
                throw new EBelvoRoError("Component \"" + Name + "\": not enough memory on heap");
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

        /// <summary>
        /// ORs the states of all rows of a column and returns true when any cell carries mark A or
        /// B. Columns outside the table report false.
        /// </summary>
        public bool IfColumnMarked(int col)
        {
            int l;
            byte TempA;
            bool result;
            if (col >= 1 && col <= NrOfColumns)
            {
                TempA = 0;
                for (l = 1; l <= (NrOfRows); ++l)
                {
                    TempA = (byte)(TempA | (Data.get_CellState(col, l)));
                }
                result = ((TempA & 64) != 0) || ((TempA & 128) != 0);
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Same test across all columns of one row.
        /// </summary>
        public bool IfRowMarked(int row)
        {
            int l;
            byte TempA;
            bool result;
            if (row >= 1 && row <= NrOfRows)
            {
                TempA = 0;
                for (l = 1; l <= (NrOfColumns); ++l)
                {
                    TempA = (byte)(TempA | (Data.get_CellState(l, row)));
                }
                result = ((TempA & 64) != 0) || ((TempA & 128) != 0);
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Stops at the first row with a mark.
        /// </summary>
        public bool IfAnyMarked()
        {
            int l;
            bool marked;
            marked = false;
            for (l = 1; l <= (NrOfRows) && !marked; ++l)
            {
                marked = IfRowMarked(l);
            }
            return marked;
        }
        /// <summary>
        /// ix may be 1..NrOfRows + 1, so a row can also be appended. Painting is suppressed during
        /// the insert, and the previous setting is restored through the property, which repaints
        /// only if suppression was off before.
        /// </summary>
        public void InsertRow(int ix)
        {
            if ((ix > 0) && (ix < Data.NrOfRows + 2))
            {
                bool holdSuppPaint = FSuppressPaint;
                FSuppressPaint = true;
                Data.InsertRow(ix);
                SuppressPaint = holdSuppPaint;
            }
        }
        /// <summary>
        /// Column counterpart of InsertRow.
        /// </summary>
        public void InsertColumn(int ix)
        {
            if ((ix > 0) && (ix < Data.NrOfColumns + 2))
            {
                bool holdSuppPaint = FSuppressPaint;
                FSuppressPaint = true;
                Data.InsertColumn(ix);
                SuppressPaint = holdSuppPaint;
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

        public void set_IsEmpty(int ACol, int ARow, bool Value)
        {
            SetIsEmpty(ACol, ARow, Value);
        }

        /// <summary>
        /// Clears the table, then names the columns "C-1", "C-2", … and the rows "R-1", …, and
        /// resets each column to 3 decimal places. Painting is suppressed meanwhile and restored as
        /// in InsertRow.
        /// </summary>
        public void Clear()
        {
            int i;
            bool holdSuppPaint = FSuppressPaint;

            FSuppressPaint = true;
            Data.Clear();
            for (i = 1; i <= Data.NrOfColumns; ++i)
            {
                TDTNameStr colName;
                colName.Data = StrToShortStr("C-" + strff(i, 1, 0));
                Data.set_ColName(i, colName);
            }
            for (i = 1; i <= Data.NrOfRows; ++i)
            {
                TDTNameStr rowName;
                rowName.Data = StrToShortStr("R-" + strff(i, 1, 0));
                Data.set_RowName(i, rowName);
            }
            for (i = 1; i <= Data.NrOfColumns; ++i)
            {
                FDecP[i - 1] = 3;
            }
            SuppressPaint = holdSuppPaint;
        }
        /// <summary>
        /// Returns a fresh buffer on each call, so callers may change it freely.
        /// </summary>
        public TDTNameStr get_ColName(int ColNr)
        {
            TDTNameStr result;
            result.Data = new byte[51];
            CopyShortStr(ref result.Data, GetColName(ColNr).Data, 50);
            return result;
        }
        /// <summary>
        /// Passes through to SetColName, which clones the buffer.
        /// </summary>
        public void set_ColName(int ColNr, TDTNameStr HLine)
        {
            SetColName(ColNr, HLine);
        }

        public int get_ColWidths(int Index)
        {
            return GetColWidths(Index);
        }

        public void set_ColWidths(int Index, int Value)
        {
            SetColWidths(Index, Value);
        }
        /// <summary>
        /// Raises ESDLError with the GetLightEdMsg text for this name.
        /// </summary>
        public void CopyContentsFrom(TNTabEd ExtTab)
        {
            throw new ESDLError(GetLightEdMsg("TNTabEd.CopyContentsFrom"));
        }

        /// <summary>
        /// Sets every selected cell to 0 with state 0, which also drops the marks and the empty
        /// flag. Data's OnChange is detached for the loop, so DataHasChanged does not run from it;
        /// one Paint and one ChangedData follow once the handler is restored.
        /// </summary>
        public void PopupMenuClickClear(object Sender)
        {
            int i, j, loopStart, loopStop;
            FInternSuppPaint = true;
            Data.set_OnChange(null);
            {
                // The do-while runs from the first to the last selected table column inclusive.
                // loopStop is incremented first so the loop can stop on inequality, and the
                // loopStop >= loopStart guard skips an inverted range.
                i = Selection.Left - FColOffset;
                loopStop = Selection.Right - FColOffset;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = Selection.Top - FRowOffset; j <= Selection.Bottom - FRowOffset; ++j)
                            {
                                Data[i, j] = 0;
                                Data.set_CellState(i, j, 0);
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            Data.set_OnChange(new TNotifyEvent(DataHasChanged));
            FInternSuppPaint = false;
            Paint();
            ChangedData();
        }
        /// <summary>
        /// Toggles the empty flag of each selected cell on its own: empty cells become filled and
        /// filled ones empty, so a mixed selection stays mixed. Change handling is held back as in
        /// PopupMenuClickClear.
        /// </summary>
        public void PopupMenuClickEmptyCells(object Sender)
        {
            int i, j, loopStart, loopStop;
            FInternSuppPaint = true;
            Data.set_OnChange(null);
            {
                i = Selection.Left - FColOffset;
                loopStop = Selection.Right - FColOffset;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = Selection.Top - FRowOffset; j <= Selection.Bottom - FRowOffset; ++j)
                            {
                                if ((Data.get_CellState(i, j) & 2) == 2)
                                {
                                    Data.set_CellState(i, j, (byte)(Data.get_CellState(i, j) & ~2));
                                }
                                else
                                {
                                    Data.set_CellState(i, j, (byte)(Data.get_CellState(i, j) | 2));
                                }
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            Data.set_OnChange(new TNotifyEvent(DataHasChanged));
            FInternSuppPaint = false;
            Paint();
            ChangedData();
        }
        /// <summary>
        /// Sets mark A on every selected cell, with the selection's grid bounds turned into table
        /// bounds by the offsets. Marks count as setup, so ChangedSetup is raised rather than
        /// ChangedData.
        /// </summary>
        public void PopupMenuClickMarkARange(object Sender)
        {
            int i, j, loopStart, loopStop;
            FInternSuppPaint = true;
            {
                i = Selection.Left - FColOffset;
                loopStop = Selection.Right - FColOffset;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = Selection.Top - FRowOffset; j <= Selection.Bottom - FRowOffset; ++j)
                            {
                                Data.set_CellState(i, j, (byte)(Data.get_CellState(i, j) | 64));
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            FInternSuppPaint = false;
            Paint();
            ChangedSetup();
        }
        /// <summary>
        /// Mark A on the selected rows across every table column.
        /// </summary>
        public void PopupMenuClickMarkARow(object Sender)
        {
            int i, j, loopStart, loopStop;
            FInternSuppPaint = true;
            {
                i = 1;
                loopStop = Data.NrOfColumns;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = Selection.Top - FRowOffset; j <= Selection.Bottom - FRowOffset; ++j)
                            {
                                Data.set_CellState(i, j, (byte)(Data.get_CellState(i, j) | 64));
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            FInternSuppPaint = false;
            Paint();
            ChangedSetup();
        }
        /// <summary>
        /// Mark A on every cell of the table.
        /// </summary>
        public void PopupMenuClickMarkAAll(object Sender)
        {
            int i, j, loopStart, loopStop;
            FInternSuppPaint = true;
            {
                i = 1;
                loopStop = Data.NrOfColumns;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = 1; j <= Data.NrOfRows; ++j)
                            {
                                Data.set_CellState(i, j, (byte)(Data.get_CellState(i, j) | 64));
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            FInternSuppPaint = false;
            Paint();
            ChangedSetup();
        }
        /// <summary>
        /// Mark A on the selected columns across every table row.
        /// </summary>
        public void PopupMenuClickMarkAColumn(object Sender)
        {
            int i, j, loopStart, loopStop;
            FInternSuppPaint = true;
            {
                i = Selection.Left - FColOffset;
                loopStop = Selection.Right - FColOffset;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = 1; j <= Data.NrOfRows; ++j)
                            {
                                Data.set_CellState(i, j, (byte)(Data.get_CellState(i, j) | 64));
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            FInternSuppPaint = false;
            Paint();
            ChangedSetup();
        }
        /// <summary>
        /// As the mark-A range command, with bit 128 for mark B.
        /// </summary>
        public void PopupMenuClickMarkBRange(object Sender)
        {
            int i, j, loopStart, loopStop;
            FInternSuppPaint = true;
            {
                i = Selection.Left - FColOffset;
                loopStop = Selection.Right - FColOffset;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = Selection.Top - FRowOffset; j <= Selection.Bottom - FRowOffset; ++j)
                            {
                                Data.set_CellState(i, j, (byte)(Data.get_CellState(i, j) | 128));
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            FInternSuppPaint = false;
            Paint();
            ChangedSetup();
        }
        /// <summary>
        /// Mark B on the selected rows across every table column.
        /// </summary>
        public void PopupMenuClickMarkBRow(object Sender)
        {
            int i, j, loopStart, loopStop;
            FInternSuppPaint = true;
            {
                i = 1;
                loopStop = Data.NrOfColumns;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = Selection.Top - FRowOffset; j <= Selection.Bottom - FRowOffset; ++j)
                            {
                                Data.set_CellState(i, j, (byte)(Data.get_CellState(i, j) | 128));
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            FInternSuppPaint = false;
            Paint();
            ChangedSetup();
        }
        /// <summary>
        /// Mark B on every cell.
        /// </summary>
        public void PopupMenuClickMarkBAll(object Sender)
        {
            int i, j, loopStart, loopStop;
            FInternSuppPaint = true;
            {
                i = 1;
                loopStop = Data.NrOfColumns;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = 1; j <= Data.NrOfRows; ++j)
                            {
                                Data.set_CellState(i, j, (byte)(Data.get_CellState(i, j) | 128));
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            FInternSuppPaint = false;
            Paint();
            ChangedSetup();
        }
        /// <summary>
        /// Mark B on the selected columns across every row.
        /// </summary>
        public void PopupMenuClickMarkBColumn(object Sender)
        {
            int i, j, loopStart, loopStop;
            FInternSuppPaint = true;
            {
                i = Selection.Left - FColOffset;
                loopStop = Selection.Right - FColOffset;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = 1; j <= Data.NrOfRows; ++j)
                            {
                                Data.set_CellState(i, j, (byte)(Data.get_CellState(i, j) | 128));
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            FInternSuppPaint = false;
            Paint();
            ChangedSetup();
        }
        /// <summary>
        /// Clears mark A on the selected cells; mark B and the other bits stay.
        /// </summary>
        public void PopupMenuClickUnMarkARange(object Sender)
        {
            int i, j, loopStart, loopStop;
            FInternSuppPaint = true;
            {
                i = Selection.Left - FColOffset;
                loopStop = Selection.Right - FColOffset;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = Selection.Top - FRowOffset; j <= Selection.Bottom - FRowOffset; ++j)
                            {
                                Data.set_CellState(i, j, (byte)(Data.get_CellState(i, j) & ~64));
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            FInternSuppPaint = false;
            Paint();
            ChangedSetup();
        }
        /// <summary>
        /// Clears mark A on the selected rows across every column.
        /// </summary>
        public void PopupMenuClickUnMarkARow(object Sender)
        {
            int i, j, loopStart, loopStop;
            FInternSuppPaint = true;
            {
                i = 1;
                loopStop = Data.NrOfColumns;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = Selection.Top - FRowOffset; j <= Selection.Bottom - FRowOffset; ++j)
                            {
                                Data.set_CellState(i, j, (byte)(Data.get_CellState(i, j) & ~64));
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            FInternSuppPaint = false;
            Paint();
            ChangedSetup();
        }
        /// <summary>
        /// Clears mark A on every cell.
        /// </summary>
        public void PopupMenuClickUnMarkAAll(object Sender)
        {
            int i, j, loopStart, loopStop;
            FInternSuppPaint = true;
            {
                i = 1;
                loopStop = Data.NrOfColumns;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = 1; j <= Data.NrOfRows; ++j)
                            {
                                Data.set_CellState(i, j, (byte)(Data.get_CellState(i, j) & ~64));
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            FInternSuppPaint = false;
            Paint();
            ChangedSetup();
        }
        /// <summary>
        /// Clears mark A on the selected columns across every row.
        /// </summary>
        public void PopupMenuClickUnMarkAColumn(object Sender)
        {
            int i, j, loopStart, loopStop;
            FInternSuppPaint = true;
            {
                i = Selection.Left - FColOffset;
                loopStop = Selection.Right - FColOffset;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = 1; j <= Data.NrOfRows; ++j)
                            {
                                Data.set_CellState(i, j, (byte)(Data.get_CellState(i, j) & ~64));
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            FInternSuppPaint = false;
            Paint();
            ChangedSetup();
        }
        /// <summary>
        /// Clears mark B on the selected cells.
        /// </summary>
        public void PopupMenuClickUnMarkBRange(object Sender)
        {
            int i, j, loopStart, loopStop;
            FInternSuppPaint = true;
            {
                i = Selection.Left - FColOffset;
                loopStop = Selection.Right - FColOffset;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = Selection.Top - FRowOffset; j <= Selection.Bottom - FRowOffset; ++j)
                            {
                                Data.set_CellState(i, j, (byte)(Data.get_CellState(i, j) & ~128));
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            FInternSuppPaint = false;
            Paint();
            ChangedSetup();
        }
        /// <summary>
        /// Clears mark B on the selected rows across every column.
        /// </summary>
        public void PopupMenuClickUnMarkBRow(object Sender)
        {
            int i, j, loopStart, loopStop;
            FInternSuppPaint = true;
            {
                i = 1;
                loopStop = Data.NrOfColumns;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = Selection.Top - FRowOffset; j <= Selection.Bottom - FRowOffset; ++j)
                            {
                                Data.set_CellState(i, j, (byte)(Data.get_CellState(i, j) & ~128));
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            FInternSuppPaint = false;
            Paint();
            ChangedSetup();
        }
        /// <summary>
        /// Clears mark B on every cell.
        /// </summary>
        public void PopupMenuClickUnMarkBAll(object Sender)
        {
            int i, j, loopStart, loopStop;
            FInternSuppPaint = true;
            {
                i = 1;
                loopStop = Data.NrOfColumns;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = 1; j <= Data.NrOfRows; ++j)
                            {
                                Data.set_CellState(i, j, (byte)(Data.get_CellState(i, j) & ~128));
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            FInternSuppPaint = false;
            Paint();
            ChangedSetup();
        }
        /// <summary>
        /// Clears mark B on the selected columns across every row.
        /// </summary>
        public void PopupMenuClickUnMarkBColumn(object Sender)
        {
            int i, j, loopStart, loopStop;
            FInternSuppPaint = true;
            {
                i = Selection.Left - FColOffset;
                loopStop = Selection.Right - FColOffset;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = 1; j <= Data.NrOfRows; ++j)
                            {
                                Data.set_CellState(i, j, (byte)(Data.get_CellState(i, j) & ~128));
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            FInternSuppPaint = false;
            Paint();
            ChangedSetup();
        }
        /// <summary>
        /// Clears the marks through Data.UnmarkAllCells, then repaints and raises ChangedSetup.
        /// </summary>
        public void PopupMenuClickUnMarkAll(object Sender)
        {
            Data.UnmarkAllCells();
            Paint();
            ChangedSetup();
        }
        /// <summary>
        /// Copies the selection twice: values and cell states go into FDataCopy for Paste, and text
        /// goes onto the clipboard. Each row ends with CR LF, and the first value of a row follows
        /// a blank while later ones follow a tab, so two rows of two numbers give " a\tb\r\n
        /// c\td\r\n". Cells that are not numbers are written as "####".
        /// </summary>
        public void PopupMenuClickCopy(object Sender)
        {
            int i, j;
            char sep;
            string s = "";
            FDataCopy.Resize(Selection.Right - Selection.Left + 1, Selection.Bottom - Selection.Top + 1);
            for (j = Selection.Top - FRowOffset; j <= Selection.Bottom - FRowOffset; ++j)
            {
                sep = ' ';
                {
                    for (i = Selection.Left - FColOffset; i <= Selection.Right - FColOffset; ++i)
                    {
                        // Table column i lands at i - (Selection.Left - FColOffset) + 1: with
                        // Selection.Left 3 and FColOffset 1, table column 2 becomes buffer column
                        // 1.
                        FDataCopy[i - Selection.Left + FColOffset + 1, j - Selection.Top + FRowOffset + 1] = Data[i, j];
                        FDataCopy.set_CellState(i - Selection.Left + FColOffset + 1, j - Selection.Top + FRowOffset + 1, Data.get_CellState(i, j));
                        if (Data.get_IsNumber(i, j))
                        {
                            if (FClipUseFullPrec)
                            {
                                // Full precision writes width 22 with -1 places; otherwise the
                                // column's own precision from FDecP is used.
                                s = s + ((sep) + strff(Data[i, j], 22, -1));
                            }
                            else
                            {
                                s = s + ((sep) + strff(Data[i, j], 1, FDecP[i - 1]));
                            }
                        }
                        else
                        {
                            s = s + ((sep) + "####");
                        }
                        if (sep == ' ')
                        {
                            sep = '\x9';
                        }
                    }
                }
                s = s + "\r\n";
            }
            Clipboard().AsText = s;
            FDataCopyAvail = true;
        }
        /// <summary>
        /// Writes the whole FDataCopy block, values and states, with its top-left cell at the
        /// selection's top-left, then selects the pasted area. The size of the block, not of the
        /// current selection, decides which cells are written.
        /// </summary>
        public void PopupMenuClickPaste(object Sender)
        {
            TRect R;
            int i, k, m;
            FInternSuppPaint = true;
            Data.set_OnChange(null);
            {
                i = 1;
                m = FDataCopy.NrOfColumns;
                k = i;
                if (m >= k)
                {
                    m++;
                    do
                    {
                        {
                            {
                                var j = 1;
                                for (; j <= FDataCopy.NrOfRows; ++j)
                                {
                                    Data[Selection.Left - FColOffset - 1 + i, Selection.Top - FRowOffset - 1 + j] = FDataCopy[i, j];
                                    Data.set_CellState(Selection.Left - FColOffset - 1 + i, Selection.Top - FRowOffset - 1 + j, FDataCopy.get_CellState(i, j));
                                }
                            }
                        }
                        i++;
                    }
                    while (i != m);
                }
            }
            // The new selection spans the pasted block: a 3-column block pasted at grid column 4
            // selects grid columns 4 to 6.
            R.Right = FDataCopy.NrOfColumns + Selection.Left - 1;
            R.Bottom = FDataCopy.NrOfRows + Selection.Top - 1;
            R.Left = Selection.Left;
            R.Top = Selection.Top;
            Data.set_OnChange(new TNotifyEvent(DataHasChanged));
            FInternSuppPaint = false;
            Paint();
            ChangedData();
            Selection = R;
        }
        /// <summary>
        /// Toggles read-only from the data popup and raises ChangedSetup.
        /// </summary>
        public void PopupMenuClickEdit(object Sender)
        {
            SetDataReadOnly(!FReadOnly);
            ChangedSetup();
        }
        /// <summary>
        /// Reads numbers from the clipboard text and writes them into the table from the
        /// selection's top-left, one table row per line feed, scanning the text the way
        /// GetClipMatrixSize does. Only values are written; cell states are left as they were.
        /// Nothing happens when the clipboard holds no text.
        /// </summary>
        public void PopupMenuClickExtClip(object Sender)
        {
            TRect R;
            int i;
            double ExtClipNum;
            if (Clipboard().HasFormat(CfText))
            {

                FInternSuppPaint = true;
                Data.set_OnChange(null);
                string s = ReplaceCharInString(Clipboard().AsText, '\t', ' ');
                s = ReplaceCharInString(s, '\r', ' ');
                s = s + " ";
                int ExtClipCol = 0;
                int ExtClipRow = 0;
                i = 1;
                while ((i < s.Length) && !IsNumStartChar(s[i - 1]))
                {
                    i++;
                }
                while (i <= s.Length)
                {
                    if ((i >= s.Length) && ((s[i - 1] < '0') || (s[i - 1] > '9')))
                    {
                        i++;
                    }
                    else
                    {
                        ExtClipNum = ScanFPNum(s, true, 3, ref i);

                        Data[Selection.Left - FColOffset + ExtClipCol, Selection.Top - FRowOffset + ExtClipRow] = ExtClipNum;
                        ExtClipCol++;
                        do
                        {
                            if (i < s.Length)
                            {
                                i++;
                            }
                            if (s[i - 1] == '\n')
                            {
                                if (i < s.Length)
                                {
                                    i++;
                                }
                                // A line feed starts the next table row at the selection's left
                                // column.
                                ExtClipCol = 0;
                                ExtClipRow++;
                            }
                        }
                        while ((i < s.Length) && !IsNumStartChar(s[i - 1]));
                    }
                }
                R.Right = FDataCopy.NrOfColumns + Selection.Left - 1;
                R.Bottom = FDataCopy.NrOfRows + Selection.Top - 1;
                R.Left = Selection.Left;
                R.Top = Selection.Top;
                Data.set_OnChange(new TNotifyEvent(DataHasChanged));
                FInternSuppPaint = false;
                Paint();
                ChangedData();
                Selection = R;
            }

        }
        /// <summary>
        /// Selects every data cell, leaving out all fixed columns and rows.
        /// </summary>
        public void PopupMenuClickSelAll(object Sender)
        {
            TRect R;
            R.Right = Data.NrOfColumns + FColOffset;
            R.Bottom = Data.NrOfRows + FRowOffset;
            R.Left = FColOffset + 1;
            R.Top = FRowOffset + 1;
            Selection = R;
            Paint();
        }
        /// <summary>
        /// Opens the heading editor 30 pixels right of and 5 below the clicked heading cell, filled
        /// with that heading's name or attribute; NameEdKeyPress commits or cancels it. GridCell is
        /// the cell of the right click that opened the popup.
        /// </summary>
        public void PopupMenuClickChangeID(object Sender)
        {
            if (GridCell.X > FColOffset || GridCell.Y > FRowOffset)
            {
                TRect R = CellRect(GridCell.X, GridCell.Y);
                FNameEd.Left = R.Left + 30;
                FNameEd.Top = R.Bottom + 5;
                if (GridCell.X > FColOffset)
                {
                    if (GridCell.Y == 0)
                    {
                        FNameEd.Text = ShortStrToStr(get_ColName(GridCell.X - FColOffset).Data);
                    }
                    else
                    {
                        FNameEd.Text = ((strff((uint)(get_ColAttrib(GridCell.X - FColOffset)), 1, 0)));
                    }
                }
                else if (GridCell.X == 0)
                {
                    FNameEd.Text = ShortStrToStr(get_RowName(GridCell.Y - FRowOffset).Data);
                }
                else
                {
                    FNameEd.Text = (strff((uint)(get_RowAttrib(GridCell.Y - FRowOffset)), 1, 0));
                }
                FNameEd.Show();
                FNameEd.SetFocus();
                FNameEdActive = true;
            }
        }
        /// <summary>
        /// Lowers the clicked column's precision by one and wraps from -1 to 10, so repeated use
        /// runs 3, 2, 1, 0, -1, 10, 9, and so on. It then opens the heading popup again at the same
        /// cell so the command can be repeated, inverting the cell's outline before the popup and
        /// restoring it after.
        /// </summary>
        public void PopupMenuClickPrecision(object Sender)
        {
            // GridCell.X is a grid column, and the offset turns it into a table column.
            sbyte AD = get_Precision(GridCell.X - FColOffset);
            AD--;
            if (AD < -1)
            {
                AD = 10;
            }
            set_Precision(GridCell.X - FColOffset, AD);
            TRect Rect = CellRect(GridCell.X, GridCell.Y);
            base.Canvas.Pen.Mode = TPenMode.pmNot;
            base.Canvas.Rectangle(Rect.Left, Rect.Top, Rect.Right + 1, Rect.Bottom + 1);
            base.Canvas.Pen.Mode = TPenMode.pmCopy;
            TPoint Origin = GetClientOrigin();
            FPopupH.Popup(Origin.X + Rect.Left + 20, Origin.Y + Rect.Top + 20);
            base.Canvas.Pen.Mode = TPenMode.pmNot;
            base.Canvas.Rectangle(Rect.Left, Rect.Top, Rect.Right + 1, Rect.Bottom + 1);
            base.Canvas.Pen.Mode = TPenMode.pmCopy;
            ChangedSetup();
        }
        /// <summary>
        /// Selects the clicked column over all data rows.
        /// </summary>
        public void PopupMenuClickSelectCol(object Sender)
        {
            TRect R;
            R.Right = GridCell.X;
            R.Bottom = Data.NrOfRows + FRowOffset;
            R.Left = GridCell.X;
            R.Top = FRowOffset + 1;
            Selection = R;
            Paint();
        }
        /// <summary>
        /// Selects the clicked row over all data columns.
        /// </summary>
        public void PopupMenuClickSelectRow(object Sender)
        {
            TRect R;
            R.Right = Data.NrOfColumns + FColOffset;
            R.Bottom = GridCell.Y;
            R.Left = FColOffset + 1;
            R.Top = GridCell.Y;
            Selection = R;
            Paint();
        }
        public sbyte get_Precision(int ColNr)
        {
            return GetDecPlaces(ColNr);
        }

        public void set_Precision(int ColNr, sbyte Dp)
        {
            SetDecPlaces(ColNr, Dp);
        }
        /// <summary>
        /// Removes row ix unless it is the only row left, hiding any open editor first. Painting is
        /// suppressed and restored as in InsertRow.
        /// </summary>
        public void RemoveRow(int ix)
        {
            if ((ix > 0) && (ix <= Data.NrOfRows) && (Data.NrOfRows > 1))
            {
                bool holdSuppPaint = FSuppressPaint;
                FSuppressPaint = true;
                if (base.InplaceEditor != null)
                {
                    base.InplaceEditor.Hide();
                }
                Data.RemoveRow(ix);
                SuppressPaint = holdSuppPaint;
            }
        }
        /// <summary>
        /// Column counterpart of RemoveRow, keeping at least one column.
        /// </summary>
        public void RemoveColumn(int ix)
        {
            if ((ix > 0) && (ix <= Data.NrOfColumns) && (Data.NrOfColumns > 1))
            {
                bool holdSuppPaint = FSuppressPaint;
                FSuppressPaint = true;
                if (base.InplaceEditor != null)
                {
                    base.InplaceEditor.Hide();
                }
                Data.RemoveColumn(ix);
                SuppressPaint = holdSuppPaint;
            }
        }


        /// <summary>
        /// Returns a fresh 51-byte buffer, as get_ColName does.
        /// </summary>
        public TDTNameStr get_RowName(int RowNr)
        {
            TDTNameStr result;
            result.Data = new byte[51];
            CopyShortStr(ref result.Data, GetRowName(RowNr).Data, 50);
            return result;
        }
        public void set_RowName(int RowNr, TDTNameStr HLine)
        {
            SetRowName(RowNr, HLine);
        }
        /// <summary>
        /// Raw grid rows, without the FRowOffset mapping that SetRowHeight applies.
        /// </summary>
        public int get_RowHeights(int Index)
        {
            return base.get_RowHeights(Index);
        }
        public void set_RowHeights(int Index, int Value)
        {
            base.set_RowHeights(Index, Value);
        }

        /// <summary>
        /// Grid coordinates, fixed rows and columns included; subtract the offsets to get table
        /// coordinates.
        /// </summary>
        [Browsable(false)]
        public new TRect Selection
        {
            get
            {
                return base.Selection;
            }
            set
            {
                base.Selection = value;
            }
        }
        /// <summary>
        /// This sort method and the five after it each raise ESDLError with their GetLightEdMsg
        /// text and sort nothing.
        /// </summary>
        public void SortCols(int SortRowIx, bool Ascending, int LowCol, int LowRow, int HighCol, int HighRow, bool IncludeHeaders)
        {
            throw new ESDLError(GetLightEdMsg("TNTabEd.SortCols"));
        }
        public void SortRows(int SortColIx, bool Ascending, int LowCol, int LowRow, int HighCol, int HighRow, bool IncludeHeaders)
        {
            throw new ESDLError(GetLightEdMsg("TNTabEd.SortRows"));
        }
        public void SortColAttributes(bool Ascending, int LowCol, int LowRow, int HighCol, int HighRow)
        {
            throw new ESDLError(GetLightEdMsg("TNTabEd.SortColAttributes"));
        }
        public void SortColNames(bool Ascending, int LowCol, int LowRow, int HighCol, int HighRow)
        {
            throw new ESDLError(GetLightEdMsg("TNTabEd.SortColNames"));
        }
        public void SortRowAttributes(bool Ascending, int LowCol, int LowRow, int HighCol, int HighRow)
        {
            throw new ESDLError(GetLightEdMsg("TNTabEd.SortRowAttributes"));
        }
        public void SortRowNames(bool Ascending, int LowCol, int LowRow, int HighCol, int HighRow)
        {
            throw new ESDLError(GetLightEdMsg("TNTabEd.SortRowNames"));
        }

        /// <summary>
        /// Same effect as the Mark A → All command, for callers in code.
        /// </summary>
        public void MarkAllElemsA()
        {
            int i, j, loopStart, loopStop;
            FInternSuppPaint = true;
            {
                i = 1;
                loopStop = NrOfColumns;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = 1; j <= NrOfRows; ++j)
                            {
                                Data.set_CellState(i, j, (byte)(Data.get_CellState(i, j) | 64));
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            FInternSuppPaint = false;
            Paint();
            ChangedSetup();
        }
        /// <summary>
        /// Mark B counterpart of MarkAllElemsA.
        /// </summary>
        public void MarkAllElemsB()
        {
            int i, j, loopStart, loopStop;
            FInternSuppPaint = true;
            {
                i = 1;
                loopStop = NrOfColumns;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = 1; j <= NrOfRows; ++j)
                            {
                                Data.set_CellState(i, j, (byte)(Data.get_CellState(i, j) | 128));
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            FInternSuppPaint = false;
            Paint();
            ChangedSetup();
        }
        /// <summary>
        /// Mirrors Data's columns with painting suppressed, then restores the previous setting.
        /// </summary>
        public void MirrorColumns()
        {
            bool holdSuppPaint = FSuppressPaint;

            FSuppressPaint = true;
            Data.MirrorColumns();
            SuppressPaint = holdSuppPaint;
        }
        /// <summary>
        /// Mirrors Data's rows in the same way.
        /// </summary>
        public void MirrorRows()
        {
            bool holdSuppPaint = FSuppressPaint;

            FSuppressPaint = true;
            Data.MirrorRows();
            SuppressPaint = holdSuppPaint;
        }
        /// <summary>
        /// Clears both marks, bits 64 and 128 together, on every cell.
        /// </summary>
        public void UnMarkAllElems()
        {
            int i, j, loopStart, loopStop;
            FInternSuppPaint = true;
            {
                i = 1;
                loopStop = NrOfColumns;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = 1; j <= NrOfRows; ++j)
                            {
                                Data.set_CellState(i, j, (byte)(Data.get_CellState(i, j) & ~(64 + 128)));
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            FInternSuppPaint = false;
            Paint();
            ChangedSetup();
        }
        /// <summary>
        /// Counts cells with mark A; a cell with both marks is counted here and in NrOfMarkedDataB.
        /// </summary>
        public int NrOfMarkedDataA()
        {
            int i, j, loopStart, loopStop;
            int cnt = 0;
            {
                i = 1;
                loopStop = NrOfColumns;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = 1; j <= NrOfRows; ++j)
                            {
                                if ((Data.get_CellState(i, j) & 64) != 0)
                                {
                                    cnt++;
                                }
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            return cnt;
        }
        /// <summary>
        /// Counts cells with mark B.
        /// </summary>
        public int NrOfMarkedDataB()
        {
            int i, j, loopStart, loopStop;
            int cnt = 0;
            {
                i = 1;
                loopStop = NrOfColumns;
                loopStart = i;
                if (loopStop >= loopStart)
                {
                    loopStop++;
                    do
                    {
                        {
                            for (j = 1; j <= NrOfRows; ++j)
                            {
                                if ((Data.get_CellState(i, j) & 128) != 0)
                                {
                                    cnt++;
                                }
                            }
                        }
                        i++;
                    }
                    while (i != loopStop);
                }
            }
            return cnt;
        }
        /// <summary>
        /// Clones the argument, then raises ESDLError with its GetLightEdMsg text.
        /// </summary>
        public int FindColIndex(TDTNameStr ColID)
        {
            ColID.Data = (byte[])ColID.Data.Clone();
            throw new ESDLError(GetLightEdMsg("TNTabEd.FindColIndex"));
        }

        /// <summary>
        /// Same as FindColIndex, for row names.
        /// </summary>
        public int FindRowIndex(TDTNameStr RowID)
        {
            RowID.Data = (byte[])RowID.Data.Clone();
            throw new ESDLError(GetLightEdMsg("TNTabEd.FindRowIndex"));
        }

        /// <summary>
        /// Setting false repaints if it was true; see SetSuppressPaint.
        /// </summary>
        [Browsable(false)]
        public bool SuppressPaint
        {
            get
            {
                return FSuppressPaint;
            }
            set
            {
                SetSuppressPaint(value);
            }
        }

        /// <summary>
        /// Reading returns the stored mask, which may hold more bits than the 12 items use.
        /// </summary>
        [Browsable(false)]
        public int PopupDMask
        {
            get
            {
                return FPopupDMask;
            }
            set
            {
                SetPopupDMask(value);
            }
        }

        [Browsable(false)]
        public int PopupHMask
        {
            get
            {
                return FPopupHMask;
            }
            set
            {
                SetPopupHMask(value);
            }
        }

        /// <summary>
        /// Returns a fresh copy of the caption, up to 50 bytes.
        /// </summary>
        public TDTNameStr get_PopupDCaptions(int ix)
        {
            TDTNameStr result;
            result.Data = new byte[51];
            CopyShortStr(ref result.Data, GetPopupDCaption(ix).Data, 50);
            return result;
        }

        public void set_PopupDCaptions(int ix, TDTNameStr text)
        {
            SetPopupDCaption(ix, text);
        }

        public TDTNameStr get_PopupMCaptions(int ix)
        {
            TDTNameStr result;
            result.Data = new byte[51];
            CopyShortStr(ref result.Data, GetPopupMCaption(ix).Data, 50);
            return result;
        }

        public void set_PopupMCaptions(int ix, TDTNameStr text)
        {
            SetPopupMCaption(ix, text);
        }

        public TDTNameStr get_PopupUCaptions(int ix)
        {
            TDTNameStr result;
            result.Data = new byte[51];
            CopyShortStr(ref result.Data, GetPopupUCaption(ix).Data, 50);
            return result;
        }

        public void set_PopupUCaptions(int ix, TDTNameStr text)
        {
            SetPopupUCaption(ix, text);
        }

        public TDTNameStr get_PopupHCaptions(int ix)
        {
            TDTNameStr result;
            result.Data = new byte[51];
            CopyShortStr(ref result.Data, GetPopupHCaption(ix).Data, 50);
            return result;
        }

        public void set_PopupHCaptions(int ix, TDTNameStr text)
        {
            SetPopupHCaption(ix, text);
        }

        [DefaultValue((short)0)]
        [Browsable(true)]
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

        /// <summary>
        /// Read by KeyPress after Enter; changing it has no immediate effect.
        /// </summary>
        [Browsable(true)]
        public bool AutoAdvance
        {
            get
            {
                return FAutoAdvance;
            }
            set
            {
                FAutoAdvance = value;
            }
        }

        [Browsable(true)]
        public BelsaRel.TOrientation AutoAdvanceDir
        {
            get
            {
                return FAutoAdvDir;
            }
            set
            {
                FAutoAdvDir = value;
            }
        }

        /// <summary>
        /// Shows the row attributes in grid column 1; changing it shifts the column widths, see
        /// SetRowAttVis.
        /// </summary>
        [Browsable(true)]
        public bool AttribRowVisible
        {
            get
            {
                return GetRowAttVis();
            }
            set
            {
                SetRowAttVis(value);
            }
        }

        /// <summary>
        /// Shows the column attributes in grid row 1; see SetColAttVis.
        /// </summary>
        [Browsable(true)]
        public bool AttribColVisible
        {
            get
            {
                return GetColAttVis();
            }
            set
            {
                SetColAttVis(value);
            }
        }

        [Browsable(true)]
        public bool BlockInternalPopup
        {
            get
            {
                return FBlockIntPopup;
            }
            set
            {
                FBlockIntPopup = value;
            }
        }

        /// <summary>
        /// Checked on a right click on the corner cell.
        /// </summary>
        [Browsable(true)]
        public bool CommentEditingAllowed
        {
            get
            {
                return FCommEdAllowed;
            }
            set
            {
                FCommEdAllowed = value;
            }
        }

        /// <summary>
        /// Reads Data.Comment directly; writes strip control characters.
        /// </summary>
        [Browsable(true)]
        public string Comment
        {
            get
            {
                return GetComment();
            }
            set
            {
                SetComment(value);
            }
        }

        [Browsable(true)]
        public TColor ColorBackground
        {
            get
            {
                return FColorBkgnd;
            }
            set
            {
                SetColorBackground(value);
            }
        }

        [Browsable(true)]
        public TColor ColorFixed
        {
            get
            {
                return FColorFixed;
            }
            set
            {
                SetColorFixed(value);
            }
        }

        [Browsable(true)]
        public TColor ColorNormal
        {
            get
            {
                return FColorNormal;
            }
            set
            {
                SetColorNormal(value);
            }
        }

        [Browsable(true)]
        public TColor ColorSelected
        {
            get
            {
                return FColorSelected;
            }
            set
            {
                SetColorSelected(value);
            }
        }

        [Browsable(true)]
        public TColor ColorMarkedA
        {
            get
            {
                return FColorMarked1;
            }
            set
            {
                SetColorMarkedA(value);
            }
        }

        [Browsable(true)]
        public TColor ColorMarkedB
        {
            get
            {
                return FColorMarked2;
            }
            set
            {
                SetColorMarkedB(value);
            }
        }

        [Browsable(true)]
        public TColor ColorMarkedBoth
        {
            get
            {
                return FColorMarkedBoth;
            }
            set
            {
                SetColorMarkedBoth(value);
            }
        }

        /// <summary>
        /// Setting it also resets the heading column widths; see SetDefColWidth.
        /// </summary>
        [Browsable(true)]
        public new int DefaultColWidth
        {
            get
            {
                return GetDefColWidth();
            }
            set
            {
                SetDefColWidth(value);
            }
        }

        [DefaultValue(24)]
        [Browsable(true)]
        public new int DefaultRowHeight
        {
            get
            {
                return base.DefaultRowHeight;
            }
            set
            {
                base.DefaultRowHeight = value;
            }
        }

        public TFont get_Font()
        {
            return base.Font;
        }

        public void set_Font(TFont Value)
        {
            base.Font = Value;
        }

        public bool stored_Font()
        {
            return base.stored_Font();
        }

        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public new bool ParentFont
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

        [Browsable(true)]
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

        [Browsable(true)]
        public bool BoldMarks
        {
            get
            {
                return FBoldMarks;
            }
            set
            {
                SetBoldMarks(value);
            }
        }

        [Browsable(true)]
        public bool BoldSelHeads
        {
            get
            {
                return FBoldSelHeads;
            }
            set
            {
                SetBoldSelHeads(value);
            }
        }

        /// <summary>
        /// Chooses the number format that Copy writes to the clipboard.
        /// </summary>
        [Browsable(true)]
        public bool ClipboardUseFullPrec
        {
            get
            {
                return FClipUseFullPrec;
            }
            set
            {
                FClipUseFullPrec = value;
            }
        }

        /// <summary>
        /// Also applied to an editor that already exists.
        /// </summary>
        [DefaultValue(8)]
        [Browsable(true)]
        public int NomEditDropDownCount
        {
            get
            {
                return FDropdownCount;
            }
            set
            {
                SetDropdownCount(value);
            }
        }

        /// <summary>
        /// Setting it resizes Data, the grid and FDecP through SetNrCols.
        /// </summary>
        [Browsable(true)]
        public int NrOfColumns
        {
            get
            {
                return GetNrCols();
            }
            set
            {
                SetNrCols(value);
            }
        }

        /// <summary>
        /// Setting it resizes Data and the grid through SetNrRows.
        /// </summary>
        [Browsable(true)]
        public int NrOfRows
        {
            get
            {
                return GetNrRows();
            }
            set
            {
                SetNrRows(value);
            }
        }

        /// <summary>
        /// Values outside 1..20 are ignored.
        /// </summary>
        [Browsable(true)]
        public int NumWidth
        {
            get
            {
                return FNumWidth;
            }
            set
            {
                SetNumWidth(value);
            }
        }

        /// <summary>
        /// Going read-only clears goEditing and hides an open editor.
        /// </summary>
        [Browsable(true)]
        public bool DataReadOnly
        {
            get
            {
                return FReadOnly;
            }
            set
            {
                SetDataReadOnly(value);
            }
        }

        /// <summary>
        /// When on, Paint resizes every row after painting.
        /// </summary>
        [Browsable(true)]
        public bool OptimizeRowHeight
        {
            get
            {
                return FOptRowHeight;
            }
            set
            {
                SetOptRowHeight(value);
            }
        }

        public TGridOptions get_Options()
        {
            return base.Options;
        }

        public void set_Options(TGridOptions Value)
        {
            base.Options = Value;
        }

        /// <summary>
        /// Options are always reported as stored.
        /// </summary>
        public bool stored_Options()
        {
            return true;
        }

        [Browsable(true)]
        public new int TopRow
        {
            get
            {
                return base.TopRow;
            }
            set
            {
                base.TopRow = value;
            }
        }

        public bool get_Visible()
        {
            return base.Visible;
        }

        public void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        public bool stored_Visible()
        {
            return base.stored_Visible();
        }

        [Browsable(true)]
        public new int VisibleColCount
        {
            get
            {
                return base.VisibleColCount;
            }
        }

        [Browsable(true)]
        public new int VisibleRowCount
        {
            get
            {
                return base.VisibleRowCount;
            }
        }

        public TGetEditEvent get_OnGetEditText()
        {
            return FOnGetEditText;
        }

        public void set_OnGetEditText(TGetEditEvent Value)
        {
            FOnGetEditText = Value;
        }

        /// <summary>
        /// Single-handler event: add replaces any stored handler instead of combining with it, and
        /// remove clears the field only when the same handler is stored.
        /// </summary>
        public event TGetEditEvent OnGetEditText
        {
            add
            {
                set_OnGetEditText(value);
            }
            remove
            {
                if (object.Equals(get_OnGetEditText(), value))
                {
                    set_OnGetEditText(null);
                }
            }
        }

        public TSetEditEvent get_OnSetEditText()
        {
            return FOnSetEditText;
        }

        public void set_OnSetEditText(TSetEditEvent Value)
        {
            FOnSetEditText = Value;
        }

        /// <summary>
        /// Same single-handler rule as OnGetEditText.
        /// </summary>
        public event TSetEditEvent OnSetEditText
        {
            add
            {
                set_OnSetEditText(value);
            }
            remove
            {
                if (object.Equals(get_OnSetEditText(), value))
                {
                    set_OnSetEditText(null);
                }
            }
        }

        /// <summary>
        /// These accessors pass straight to the base grid's mouse, click and key events.
        /// </summary>
        public TMouseEvent get_OnMouseDown()
        {
            return base.OnMouseDown;
        }

        public void set_OnMouseDown(TMouseEvent Value)
        {
            base.OnMouseDown = Value;
        }

        public TMouseEvent get_OnMouseUp()
        {
            return base.OnMouseUp;
        }

        public void set_OnMouseUp(TMouseEvent Value)
        {
            base.OnMouseUp = Value;
        }

        public TMouseWheelUpDownEvent get_OnMouseWheelDown()
        {
            return base.OnMouseWheelDown;
        }

        public void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value)
        {
            base.OnMouseWheelDown = Value;
        }

        public TMouseWheelUpDownEvent get_OnMouseWheelUp()
        {
            return base.OnMouseWheelUp;
        }

        public void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value)
        {
            base.OnMouseWheelUp = Value;
        }

        public TNotifyEvent get_OnClick()
        {
            return base.OnClick;
        }

        public void set_OnClick(TNotifyEvent Value)
        {
            base.OnClick = Value;
        }

        public bool stored_OnClick()
        {
            return base.stored_OnClick();
        }

        public TNotifyEvent get_OnChange()
        {
            return FOnChange;
        }

        public void set_OnChange(TNotifyEvent Value)
        {
            FOnChange = Value;
        }

        /// <summary>
        /// Single-handler event raised by ChangedData.
        /// </summary>
        public event TNotifyEvent OnChange
        {
            add
            {
                set_OnChange(value);
            }
            remove
            {
                if (object.Equals(get_OnChange(), value))
                {
                    set_OnChange(null);
                }
            }
        }

        public TNotifyEvent get_OnChangeSetup()
        {
            return FOnChangeSetup;
        }

        public void set_OnChangeSetup(TNotifyEvent Value)
        {
            FOnChangeSetup = Value;
        }

        /// <summary>
        /// Single-handler event raised by ChangedSetup.
        /// </summary>
        public event TNotifyEvent OnChangeSetup
        {
            add
            {
                set_OnChangeSetup(value);
            }
            remove
            {
                if (object.Equals(get_OnChangeSetup(), value))
                {
                    set_OnChangeSetup(null);
                }
            }
        }

        public TNotifyEvent get_OnDblClick()
        {
            return base.OnDblClick;
        }

        public void set_OnDblClick(TNotifyEvent Value)
        {
            base.OnDblClick = Value;
        }

        public TNotifyEvent get_OnHeadingChanged()
        {
            return FOnHeadingChanged;
        }

        public void set_OnHeadingChanged(TNotifyEvent Value)
        {
            FOnHeadingChanged = Value;
        }

        /// <summary>
        /// Single-handler event raised by ChangedHeading.
        /// </summary>
        public event TNotifyEvent OnHeadingChanged
        {
            add
            {
                set_OnHeadingChanged(value);
            }
            remove
            {
                if (object.Equals(get_OnHeadingChanged(), value))
                {
                    set_OnHeadingChanged(null);
                }
            }
        }

        public TBeforeRenderCellEvent get_OnBeforeRenderCell()
        {
            return FOnBeforeRenderCell;
        }

        public void set_OnBeforeRenderCell(TBeforeRenderCellEvent Value)
        {
            FOnBeforeRenderCell = Value;
        }

        /// <summary>
        /// Single-handler event called from DrawCell through BeforeRenderCell.
        /// </summary>
        public event TBeforeRenderCellEvent OnBeforeRenderCell
        {
            add
            {
                set_OnBeforeRenderCell(value);
            }
            remove
            {
                if (object.Equals(get_OnBeforeRenderCell(), value))
                {
                    set_OnBeforeRenderCell(null);
                }
            }
        }

        public TKeyEvent get_OnKeyDown()
        {
            return base.OnKeyDown;
        }

        public void set_OnKeyDown(TKeyEvent Value)
        {
            base.OnKeyDown = Value;
        }

        /// <summary>
        /// Sets the base grid's key-press event; the overridden KeyPress still performs the
        /// auto-advance and Escape handling.
        /// </summary>
        public TKeyPressEvent get_OnKeyPress()
        {
            return base.OnKeyPress;
        }

        public void set_OnKeyPress(TKeyPressEvent Value)
        {
            base.OnKeyPress = Value;
        }

        public TKeyEvent get_OnKeyUp()
        {
            return base.OnKeyUp;
        }

        public void set_OnKeyUp(TKeyEvent Value)
        {
            base.OnKeyUp = Value;
        }
    }
}
