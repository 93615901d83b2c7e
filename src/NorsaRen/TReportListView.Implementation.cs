using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using GalmeRix;
using BelsaRel;

namespace NorsaRen
{
    [TUnitName("NorsaRen")]
    public partial class TReportListView : TCustomDrawGrid
    {
        /// <summary>
        /// When true, KeyPress passes a #0 or Enter character on to KeyDown as key code 40 with an
        /// empty shift state.
        /// </summary>
        internal Boolean FAutoAdvance;
        /// <summary>
        /// Last pointer position seen by MouseMove; DblClick gets no coordinates of its own and
        /// reads these to find the clicked header cell and how close the pointer was to its border.
        /// </summary>
        internal Int32 FLastMousePosX;
        internal Int32 FLastMousePosY;
        /// <summary>
        /// Handlers behind Changed, ChangedSetup and ChangedSelection; each may be null, and Assign
        /// copies the references from the source control, so both controls then call the same
        /// handler.
        /// </summary>
        internal TNotifyEvent FOnChange;
        internal TNotifyEvent FOnChangeSetup;
        internal TNotifyEvent FOnSelectedChange;
        /// <summary>
        /// One TAlignment value per data column, stored as a byte at index column number minus 1;
        /// 0, the value written for new and cleared columns, reads back as left-justified. DrawCell
        /// uses it for both the cell text and the column header text of that column.
        /// </summary>
        internal Byte[] FColAlignment;
        internal TAlignment FHeaderAlignment;
        internal String FEmptyMsg;
        /// <summary>
        /// Per data column, indexed by grid column. SelectCell and MouseDown switch the grid's
        /// goEditing option from it before a cell is entered, so a change only takes effect at the
        /// next selection.
        /// </summary>
        internal Boolean[] FColumnEditable;
        /// <summary>
        /// Per data column; DrawCell replaces the whole text of such a column's data cells with six
        /// asterisks, while the stored value stays as it is.
        /// </summary>
        internal Boolean[] FColumnIsPwd;
        /// <summary>
        /// Common header row visible. Together with FColHdVis it decides CountHeadRows (0, 1 or 2),
        /// which grid row holds the column names (1 when this is set, else 0) and how MouseCell
        /// numbers header rows.
        /// </summary>
        internal Boolean FComHdVis;
        internal TColor FComHdColor;
        internal TColor FComHdTxtColor;
        internal Boolean FColHdVis;
        internal TColor FColHdColor;
        internal TColor FColHdTxtColor;
        internal TColor FColorEmptyMsg;
        /// <summary>
        /// Copy of the enabled state written by SetEnabled. DrawCell applies selection and
        /// highlight colours only while it is true, and otherwise draws text, boxes and ticks in
        /// the inactive-caption colour.
        /// </summary>
        internal Boolean FEnabled;
        /// <summary>
        /// Data row number where the last plain click landed in select mode 2; a Shift-click marks
        /// every row from here to the clicked row inclusive and leaves this value where it is.
        /// </summary>
        internal Int32 FSelectAnchor;
        /// <summary>
        /// Row select mode, kept within 0 to 2 by SetRowSelectMode: with 1 a click marks only the
        /// clicked row, with 2 clicks can mark several rows, and with 0 MouseDown changes no marks.
        /// </summary>
        internal Int32 FRowSelectMode;
        /// <summary>
        /// Used only in select mode 2: when true a plain click clears all marks and marks the
        /// clicked row, while Ctrl-click toggles one row; when false every plain click toggles its
        /// own row.
        /// </summary>
        internal Boolean FCtrlForMultiSel;
        internal Boolean FSortEnabled;
        internal TCheckStateChangeEvent FOnChkStChange;
        internal TRequestEditFormatEvent FOnRequestEdFmt;
        internal TGetEditEvent FOnGetEditText;
        internal TSetEditEvent FOnSetEditText;
        internal TColor FSelRowColor;
        internal TColor FSelRowTextColor;
        internal TColor FSelColColor;
        internal TColor FSelColTextColor;
        internal TColor FSelBothColor;
        internal TColor FSelBothTextColor;
        /// <summary>
        /// When true, check columns draw and toggle a box even for empty cells; when false an empty
        /// cell in a check column shows no box and a click on its box area changes nothing.
        /// </summary>
        internal Boolean FShowEmptyCBx;
        /// <summary>
        /// Read-only check marks: MouseDown no longer toggles them and DrawCell leaves out the box
        /// frame, though the tick itself is still drawn for checked cells.
        /// </summary>
        internal Boolean FROCheckMarks;
        internal TColor FHiLgtColor;
        internal TColor FHiLgtTextColor;
        internal Boolean FHiLgtBold;
        /// <summary>
        /// Data row and data column, both 1-based, drawn in the highlight colours and, if
        /// FHiLgtBold is set, in bold; 0 matches no row or column. A highlighted row takes
        /// precedence over a highlighted column in DrawCell.
        /// </summary>
        internal Int32 FHiLgtRow;
        internal Int32 FHiLgtColumn;
        /// <summary>
        /// Events reached through RepListPercDone, DrawCell, BeforeSortExchange and
        /// BeforeHTMLExport; the storage raises its events on this control, which passes them on
        /// with itself as sender.
        /// </summary>
        internal TOnPercentDoneEvent FOnPercentDone;
        internal TRenderCellEvent FOnBefRenderCell;
        internal TBeforeSortExchgEvent FOnBefSortExc;
        internal TBeforeHTMLExportEvent FOnBefHTMLExport;
        /// <summary>
        /// While true, Paint returns at once. Callers that change many cells save this field, set
        /// it directly, and restore it through the SuppressPaint property so a single Paint
        /// follows.
        /// </summary>
        internal Boolean FSuppressPaint;
        internal TColor FColorNormal;
        internal TColor FRColorNormal;
        internal TColor FRColorShaded;
        /// <summary>
        /// Number of consecutive data rows sharing one background band; DrawCell alternates shaded
        /// and normal bands of this height, and 0 or less paints every row with the normal
        /// background.
        /// </summary>
        internal Int32 FRowColPattern;
        /// <summary>
        /// Data row number along whose top edge Paint draws a horizontal line of FInterRowColor and
        /// FInterRowWidth; 0 draws none, and FNrOfRows + 1 puts the line below the last row.
        /// </summary>
        internal Int32 FInterRowIndi;
        internal TColor FInterRowColor;
        internal Int32 FInterRowWidth;
        /// <summary>
        /// Whether the first grid column is fixed; SetFixedColOne and Assign set FixedCols to 1 or
        /// 0 from it, and DrawCell paints fixed columns silver with a bevel.
        /// </summary>
        internal Boolean FFixedColOne;
        /// <summary>
        /// Form closed by the EdRow click and key handlers, which also set its ModalResult.
        /// </summary>
        internal TForm FContainerForm;
        internal TSpeedButton FSBERCancel;

        /// <summary>
        /// Only a change counts: turning suppression off repaints once, turning it on just stops
        /// Paint, and setting the current value does nothing, so callers can restore a saved value
        /// without a second repaint.
        /// </summary>
        internal void SetSuppressPaint(Boolean supp)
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
        /// ColNr is 1-based; out-of-range numbers are ignored with no notification. The Clone gives
        /// this call its own byte array, so the bytes passed on to FRLData are not the caller's
        /// array.
        /// </summary>
        internal void SetColName(Int32 ColNr, TNameStrType HLine)
        {
            HLine.Data = (Byte[])HLine.Data.Clone();
            if (ColNr >= 1 && ColNr <= FRLData.FNrOfCols)
            {
                FRLData.SetColName(ColNr, HLine);
                Changed();
                Paint();
            }
        }

        /// <summary>
        /// Switches whether ColNr is a check column and always raises Changed and repaints; range
        /// handling is left to FRLData.SetCheckedCol.
        /// </summary>
        internal void SetCheckedCol(Int32 ColNr, Boolean Value)
        {
            FRLData.SetCheckedCol(ColNr, Value);
            Changed();
            Paint();
        }

        /// <summary>
        /// Stores the alignment for 1-based ColNr only when it differs from the current byte; an
        /// out-of-range number or an unchanged value does nothing, so no Changed is raised for it.
        /// </summary>
        internal void SetColAlignment(Int32 ColNr, TAlignment Value)
        {
            if (ColNr >= 1 && ColNr <= FRLData.FNrOfCols && FColAlignment[ColNr - 1] != (Int32)Value)
            {
                FColAlignment[ColNr - 1] = (Byte)Value;
                Changed();
                Paint();
            }
        }

        /// <summary>
        /// Alignment of the common header text only; column header and cell text take their
        /// alignment from FColAlignment.
        /// </summary>
        internal void SetHdAlign(TAlignment value)
        {
            if (this.FHeaderAlignment != value)
            {
                this.FHeaderAlignment = value;
                Changed();
                Paint();
            }
        }

        /// <summary>
        /// Text colour for data cells (ColorText); DrawCell starts from it before selection,
        /// highlight and the render hook adjust it.
        /// </summary>
        internal void SetColorNormal(TColor color)
        {
            this.FColorNormal = color;
            Paint();
            ChangedSetup();
        }

        /// <summary>
        /// Index is a 1-based data column and maps to grid column Index - 1; an out-of-range index
        /// sets nothing but still raises ChangedSetup.
        /// </summary>
        internal void SetColWidths(Int32 Index, Int32 Value)
        {
            if (Index > 0 && Index <= FRLData.FNrOfCols)
            {
                base.set_ColWidths(Index - 1, Value);
            }
            ChangedSetup();
        }

        internal void SetDefColWidth(Int32 DefW)
        {
            base.DefaultColWidth = DefW;
            Paint();
            ChangedSetup();
        }

        /// <summary>
        /// After the default height changes, each header row is set back to 6 pixels more than the
        /// height of the text "gM" in the canvas font, so header rows follow the font rather than
        /// DefaultRowHeight. The loop runs from the last header row down to row 0.
        /// </summary>
        internal void SetDefRowHeight(Int32 DefH)
        {
            Int32 r = default;
            base.DefaultRowHeight = DefH;
            r = CountHeadRows();
            while (r > 0)
            {
                base.set_RowHeights(r - 1, 6 + Canvas.TextHeight("gM"));
                r--;
            }
            Paint();
            ChangedSetup();
        }

        /// <summary>
        /// Showing or hiding the common header changes CountHeadRows, so RowCount and FixedRows are
        /// recomputed to keep the data rows below the headers. Rows 0 and 1 are first reset to
        /// DefaultRowHeight and then the current header rows get the font-based height, so a row
        /// that stops being a header returns to the default height. Example: with column headers
        /// shown, hiding the common header gives r = 1, row 1 goes back to DefaultRowHeight and row
        /// 0 gets 6 plus the text height.
        /// </summary>
        internal void SetComHdVis(Boolean val)
        {
            Int32 r = default;
            if (val != FComHdVis)
            {
                FComHdVis = val;
                r = CountHeadRows();
                base.RowCount = Units.NorsaRen.EnsureMinRowCount(FRLData.FNrOfRows + r, r);
                base.FixedRows = r;
                base.set_RowHeights(0, DefaultRowHeight);
                if (base.RowCount > 1)
                {
                    base.set_RowHeights(1, DefaultRowHeight);
                }
                while (r > 0)
                {
                    base.set_RowHeights(r - 1, 6 + Canvas.TextHeight("gM"));
                    r--;
                }
                Changed();
                Paint();
            }
        }

        /// <summary>
        /// Same steps as SetComHdVis for the column header row. Example: with both headers shown,
        /// hiding column headers drops r from 2 to 1, FixedRows becomes 1, the common header is
        /// then drawn alone in row 0, and row 1, now a data row, returns to DefaultRowHeight.
        /// </summary>
        internal void SetColHdVis(Boolean val)
        {
            Int32 r = default;
            if (val != FColHdVis)
            {
                FColHdVis = val;
                r = CountHeadRows();
                base.RowCount = Units.NorsaRen.EnsureMinRowCount(FRLData.FNrOfRows + r, r);
                base.FixedRows = r;
                base.set_RowHeights(0, DefaultRowHeight);
                if (base.RowCount > 1)
                {
                    base.set_RowHeights(1, DefaultRowHeight);
                }
                while (r > 0)
                {
                    base.set_RowHeights(r - 1, 6 + Canvas.TextHeight("gM"));
                    r--;
                }
                Changed();
                Paint();
            }
        }

        /// <summary>
        /// Band height for DrawCell's alternating row backgrounds, stored without a range check;
        /// see FRowColPattern.
        /// </summary>
        internal void SetColPattern(Int32 colpat)
        {
            this.FRowColPattern = colpat;
            Paint();
            ChangedSetup();
        }

        /// <summary>
        /// StrDiffers treats null as empty, so replacing null with an empty string or the reverse
        /// counts as no change and raises nothing.
        /// </summary>
        internal void SetCommonHeader(String val)
        {
            if (StrDiffers(val, FRLData.FCommonHeader))
            {
                FRLData.FCommonHeader = val;
                Changed();
                Paint();
            }
        }

        internal void SetDataID(String ID)
        {
            FRLData.FDataID = ID;
        }

        /// <summary>
        /// Writes straight to storage with a 1-based column and data row; this method itself
        /// neither repaints nor raises a notification.
        /// </summary>
        internal void SetElem(Int32 ACol, Int32 ARow, [In] ShortString Value)
        {
            FRLData.SetElem(ACol, ARow, Value);
        }

        /// <summary>
        /// Only check columns are touched (ACol is 1-based, ARow a data row); other columns are
        /// ignored. The flag character is replaced and the rest of the text kept, while an empty
        /// cell becomes a single "X" or space so it has a flag. Example: "Xabc" set to false
        /// becomes " abc", and an empty cell set to true becomes "X".
        /// </summary>
        internal void SetElemChecked(Int32 ACol, Int32 ARow, [In] Boolean Value)
        {
            String s = default;
            if (FRLData.FColChecked[ACol - 1])
            {
                s = ShortStrToStr(FRLData.Strings.get_Elem(ACol, ARow).Data);
                if (Value)
                {
                    if (((s != null) ? s.Length : 0) == 0)
                    {
                        s = "X";
                    }
                    else
                    {
                        s = ReplaceFirstChar(s, 'X');
                    }
                }
                else
                {
                    if (((s != null) ? s.Length : 0) == 0)
                    {
                        s = " ";
                    }
                    else
                    {
                        s = ReplaceFirstChar(s, ' ');
                    }
                }
                FRLData.Strings.set_Elem(ACol, ARow, StrToShortStr(s));
            }
        }

        /// <summary>
        /// Message Paint centres below the headers when the table has no data rows; it is compared
        /// with StrDiffers, so null and an empty string count as the same.
        /// </summary>
        internal void SetEmptyMsg(String value)
        {
            if (StrDiffers(value, this.FEmptyMsg))
            {
                this.FEmptyMsg = value;
                Paint();
                ChangedSetup();
            }
        }

        /// <summary>
        /// Grid and per-column state are resized together. The width of the current last grid
        /// column is read before ColCount changes and given to every column from the old last one
        /// up to the new last one. Example: going from 3 to 5 columns takes the width of grid
        /// column 2 and writes it to grid columns 2, 3 and 4; going from 5 to 3 leaves widths
        /// alone. New entries of the three per-column arrays are reset, and a failed resize throws
        /// ENorsaRenError naming the component.
        /// </summary>
        internal void SetNrCols(Int32 NrCols)
        {
            Int32 c = default;
            Int32 i = default;
            Int32 OldNrCols = default;
            Int32 w = default;
            w = base.get_ColWidths(base.ColCount - 1);
            OldNrCols = FRLData.FNrOfCols;
            FRLData.SetNrCols(NrCols);
            base.ColCount = NrCols;
            // With no previous columns the width loop starts at column 1, so grid column 0 gets
            // the saved width too.
            if (OldNrCols < 1)
            {
                OldNrCols = 1;
            }
            for (i = OldNrCols; i <= FRLData.FNrOfCols; i++)
            {
                base.set_ColWidths(i - 1, w);
            }
            try
            {
                // Math.Max keeps the length at 0 or more, since Array.Resize rejects a negative
                // size; entries up to the smaller of the two counts are kept.
                System.Array.Resize(ref FColAlignment, System.Math.Max(FRLData.FNrOfCols, 0));
                // c is the number of columns that existed both before and after, so only the
                // columns beyond it are reset to left alignment.
                c = System.Math.Min(FRLData.FNrOfCols, OldNrCols);
                for (i = c + 1; i <= FRLData.FNrOfCols; i++)
                {
                    FColAlignment[i - 1] = 0;
                }
            }
            catch
            {
                // Any failure while resizing is reported as ENorsaRenError naming the component.
                throw new ENorsaRenError(string.Concat("Component \"", Name, "\": not enough memory on heap"));
            }
            try
            {
                System.Array.Resize(ref FColumnIsPwd, System.Math.Max(FRLData.FNrOfCols, 0));
                c = System.Math.Min(FRLData.FNrOfCols, OldNrCols);
                for (i = c + 1; i <= FRLData.FNrOfCols; i++)
                {
                    FColumnIsPwd[i - 1] = false;
                }
            }
            catch
            {
                throw new ENorsaRenError(string.Concat("Component \"", Name, "\": not enough memory on heap"));
            }
            try
            {
                System.Array.Resize(ref FColumnEditable, System.Math.Max(FRLData.FNrOfCols, 0));
                c = System.Math.Min(FRLData.FNrOfCols, OldNrCols);
                for (i = c + 1; i <= FRLData.FNrOfCols; i++)
                {
                    FColumnEditable[i - 1] = false;
                }
            }
            catch
            {
                throw new ENorsaRenError(string.Concat("Component \"", Name, "\": not enough memory on heap"));
            }
            Paint();
            ChangedSetup();
        }

        /// <summary>
        /// FRLData receives the new count first and the grid is then made to match: RowCount
        /// becomes data rows plus header rows as returned by EnsureMinRowCount, FixedRows the
        /// header count. The selection is set to a rectangle of zeros before RowCount changes, and
        /// header rows get the font-based height again.
        /// </summary>
        internal void SetNrRows(Int32 NrRows)
        {
            Int32 i = default;
            TRect t = default;
            FRLData.SetNrRows(NrRows);
            t.Left = 0;
            t.Top = 0;
            t.Right = 0;
            t.Bottom = 0;
            Selection = t;
            i = CountHeadRows();
            base.RowCount = Units.NorsaRen.EnsureMinRowCount(FRLData.FNrOfRows + i, i);
            base.FixedRows = i;
            while (i > 0)
            {
                base.set_RowHeights(i - 1, 6 + Canvas.TextHeight("gM"));
                i--;
            }
            Paint();
            ChangedSetup();
        }

        internal void SetRColorNormal(TColor color)
        {
            this.FRColorNormal = color;
            Paint();
            ChangedSetup();
        }

        internal void SetRColorShaded(TColor color)
        {
            this.FRColorShaded = color;
            Paint();
            ChangedSetup();
        }

        /// <summary>
        /// Only the array changes: no repaint or notification, since the flag matters only when
        /// SelectCell or MouseDown next set goEditing.
        /// </summary>
        internal void SetColumnEditable(Int32 ColNr, Boolean Value)
        {
            if (ColNr >= 1 && ColNr <= FRLData.FNrOfCols && this.FColumnEditable[ColNr - 1] != Value)
            {
                this.FColumnEditable[ColNr - 1] = Value;
            }
        }

        /// <summary>
        /// Unlike the editable flag, a password flag changes what DrawCell shows, so a change
        /// raises Changed and repaints.
        /// </summary>
        internal void SetColumnIsPwd(Int32 ColNr, Boolean Value)
        {
            if (ColNr >= 1 && ColNr <= FRLData.FNrOfCols && this.FColumnIsPwd[ColNr - 1] != Value)
            {
                this.FColumnIsPwd[ColNr - 1] = Value;
                Changed();
                Paint();
            }
        }

        /// <summary>
        /// Bit 128 of the column's attribute byte is its mark; OR with 128 sets it and AND with 127
        /// clears it while keeping the low seven bits. An out-of-range c is ignored.
        /// </summary>
        internal void SetColSelect(Int32 c, Boolean value)
        {
            if (c >= 1 && c <= FRLData.FNrOfCols)
            {
                if (value)
                {
                    FRLData.Strings.set_ColAttrib(c, (Byte)(FRLData.Strings.get_ColAttrib(c) | 128u));
                }
                else
                {
                    FRLData.Strings.set_ColAttrib(c, (Byte)(FRLData.Strings.get_ColAttrib(c) & 127u));
                }
                ChangedSelection();
                Paint();
            }
        }

        /// <summary>
        /// Moves the inter-row line; repaints only on a change and raises no notification.
        /// </summary>
        internal void SetInterRowIndi(Int32 r)
        {
            if (r != FInterRowIndi)
            {
                FInterRowIndi = r;
                Paint();
            }
        }

        /// <summary>
        /// lc is a 1-based data column clamped to 1..FNrOfCols and stored as the grid's 0-based
        /// LeftCol. Example: lc = 0 or 1 gives grid column 0, and lc = 99 with 5 columns gives grid
        /// column 4. GetLeftCol adds the 1 back.
        /// </summary>
        internal void SetLeftCol(Int32 lc)
        {
            if (lc > FRLData.FNrOfCols)
            {
                lc = FRLData.FNrOfCols;
            }
            if (lc < 1)
            {
                lc = 1;
            }
            base.LeftCol = lc - 1;
        }

        /// <summary>
        /// Unlike LeftCol, tr is a grid row number that includes header rows, clamped between the
        /// header count and data rows plus headers. Example: 2 header rows and 10 data rows accept
        /// 2 to 12, and 0 becomes 2.
        /// </summary>
        internal void SetTopRow(Int32 tr)
        {
            Int32 ChHd = default;
            ChHd = CountHeadRows();
            if (tr >= FRLData.FNrOfRows + ChHd)
            {
                tr = FRLData.FNrOfRows + ChHd;
            }
            if (tr < ChHd)
            {
                tr = ChHd;
            }
            base.TopRow = tr;
        }

        /// <summary>
        /// r is a 1-based data row; its attribute bit 128 is set or cleared, then ChangedSelection
        /// is raised and the grid repainted. An out-of-range r is ignored.
        /// </summary>
        internal void SetRowSelect(Int32 r, Boolean value)
        {
            if (r >= 1 && r <= FRLData.FNrOfRows)
            {
                if (value)
                {
                    FRLData.Strings.set_RowAttrib(r, (Byte)(FRLData.Strings.get_RowAttrib(r) | 128u));
                }
                else
                {
                    FRLData.Strings.set_RowAttrib(r, (Byte)(FRLData.Strings.get_RowAttrib(r) & 127u));
                }
                ChangedSelection();
                Paint();
            }
        }

        /// <summary>
        /// mode is clamped to 0..2 and stored. Any mode other than 2, even the current one, clears
        /// all row marks with painting held off, and mode 0 also moves the grid selection to the
        /// position one past the last data column and row number. Mode 2 keeps existing marks.
        /// Restoring SuppressPaint repaints once if painting was on before.
        /// </summary>
        internal void SetRowSelectMode(Int32 mode)
        {
            Int32 i = default;
            Boolean holdSuppPaint = default;
            if (mode < 0)
            {
                mode = 0;
            }
            if (mode > 2)
            {
                mode = 2;
            }
            FRowSelectMode = mode;
            if (mode != 2)
            {
                holdSuppPaint = FSuppressPaint;
                FSuppressPaint = true;
                for (i = 1; i <= FRLData.FNrOfRows; i++)
                {
                    FRLData.Strings.set_RowAttrib(i, (Byte)(FRLData.Strings.get_RowAttrib(i) & 127u));
                }
                if (mode == 0)
                {
                    TRect t = default;
                    t.Left = FRLData.FNrOfCols + 1;
                    t.Top = FRLData.FNrOfRows + 1;
                    t.Bottom = FRLData.FNrOfRows + 1;
                    t.Right = FRLData.FNrOfCols + 1;
                    Selection = t;
                }
                SuppressPaint = holdSuppPaint;
                ChangedSelection();
            }
        }

        internal void SetShowEmptyCBx(Boolean value)
        {
            if (FShowEmptyCBx != value)
            {
                FShowEmptyCBx = value;
                Paint();
            }
        }

        /// <summary>
        /// SetColorSelectedRow and the five setters after it store the colour without comparing it,
        /// repaint and raise ChangedSetup; DrawCell reads the new colours on the next cell paint.
        /// </summary>
        internal void SetColorSelectedRow(TColor color)
        {
            this.FSelRowColor = color;
            Paint();
            ChangedSetup();
        }

        internal void SetColorSelectedRowText(TColor color)
        {
            this.FSelRowTextColor = color;
            Paint();
            ChangedSetup();
        }

        internal void SetColorSelectedCol(TColor color)
        {
            this.FSelColColor = color;
            Paint();
            ChangedSetup();
        }

        internal void SetColorSelectedColText(TColor color)
        {
            this.FSelColTextColor = color;
            Paint();
            ChangedSetup();
        }

        internal void SetColorSelectedBoth(TColor color)
        {
            this.FSelBothColor = color;
            Paint();
            ChangedSetup();
        }

        internal void SetColorSelectedBothText(TColor color)
        {
            this.FSelBothTextColor = color;
            Paint();
            ChangedSetup();
        }

        /// <summary>
        /// Unlike most colour setters, this one acts only when the colour actually changes.
        /// </summary>
        internal void SetColorEmptyMsg(TColor color)
        {
            if (color != this.FColorEmptyMsg)
            {
                this.FColorEmptyMsg = color;
                Paint();
                ChangedSetup();
            }
        }

        /// <summary>
        /// ColNr is 1-based; the format is cut to at most 80 characters by CopyShortStr before it
        /// is stored, and the clone keeps the caller's bytes apart from the ones used here.
        /// </summary>
        internal void SetColumnFormat(Int32 ColNr, TColFmtString DefValue)
        {
            DefValue.Data = (Byte[])DefValue.Data.Clone();
            if (ColNr >= 1 && ColNr <= FRLData.FNrOfCols)
            {
                FRLData.FColumnFormat[ColNr - 1].Data = CopyShortStr(DefValue.Data, 80);
                Changed();
                Paint();
            }
        }

        internal void SetInterRowColor(TColor Color)
        {
            this.FInterRowColor = Color;
            Paint();
            ChangedSetup();
        }

        internal void SetInterRowWidth(Int32 Width)
        {
            this.FInterRowWidth = Width;
            Paint();
            ChangedSetup();
        }

        internal void SetColorHi(TColor color)
        {
            this.FHiLgtColor = color;
            Paint();
            ChangedSetup();
        }

        internal void SetColorHiText(TColor color)
        {
            this.FHiLgtTextColor = color;
            Paint();
            ChangedSetup();
        }

        internal void SetColHdColor(TColor color)
        {
            this.FColHdColor = color;
            Paint();
            ChangedSetup();
        }

        internal void SetComHdColor(TColor color)
        {
            this.FComHdColor = color;
            Paint();
            ChangedSetup();
        }

        internal void SetColHdTxtColor(TColor color)
        {
            this.FColHdTxtColor = color;
            Paint();
            ChangedSetup();
        }

        internal void SetComHdTxtColor(TColor color)
        {
            this.FComHdTxtColor = color;
            Paint();
            ChangedSetup();
        }

        /// <summary>
        /// FixedCols follows the flag; with 1, grid column 0 stays in place when scrolling and
        /// DrawCell paints its data cells silver with a white and gray bevel. Raises Changed rather
        /// than ChangedSetup.
        /// </summary>
        internal void SetFixedColOne(Boolean visible)
        {
            this.FFixedColOne = visible;
            if (visible)
            {
                base.FixedCols = 1;
            }
            else
            {
                base.FixedCols = 0;
            }
            Changed();
            Paint();
        }

        internal void SetHighLightBold(Boolean Bold)
        {
            this.FHiLgtBold = Bold;
            Paint();
            ChangedSetup();
        }

        /// <summary>
        /// ARow is a 1-based data row with no range check; 0 or a number past the last row
        /// highlights nothing.
        /// </summary>
        internal void SetHighLightRow(Int32 ARow)
        {
            this.FHiLgtRow = ARow;
            Paint();
            ChangedSetup();
        }

        internal void SetHighLightColumn(Int32 ACol)
        {
            this.FHiLgtColumn = ACol;
            Paint();
            ChangedSetup();
        }

        internal void SetROCheckmarks(Boolean value)
        {
            if (FROCheckMarks != value)
            {
                FROCheckMarks = value;
                Paint();
            }
        }

        /// <summary>
        /// Accepts -1 through NrOfColumns; -1 is the value UnSort and InsertRow use for no
        /// secondary column. Other values are ignored without notification.
        /// </summary>
        internal void SetSortColumnSec(Int32 sc)
        {
            if (sc >= -1 && sc <= FRLData.NrOfColumns)
            {
                FRLData.FSortColumnSec = sc;
                ChangedSetup();
            }
        }

        internal void SetComment(String comment)
        {
            FRLData.FComment = comment;
        }

        /// <summary>
        /// Closes the containing form and sets its ModalResult to cancel; EdRowOKClick and an Enter
        /// key in EdRowKeyPress set it to OK the same way.
        /// </summary>
        internal void EdRowCancelClick(object Sender)
        {
            FContainerForm.Close();
            FContainerForm.ModalResult = TModalResult.mrCancel;
        }

        internal void EdRowOKClick(object Sender)
        {
            FContainerForm.Close();
            FContainerForm.ModalResult = TModalResult.mrOk;
        }

        internal void EdRowKeyPress(object Sender, ref char Key)
        {
            if (Key == '\r')
            {
                FContainerForm.Close();
                FContainerForm.ModalResult = TModalResult.mrOk;
            }
        }

        protected internal override void AssignTo(MarshalByRefObject Dest)
        {
            // Delegates to Dest.Assign when Dest is a TReportListView.
            if (Dest is TReportListView)
            {
                ((TCustomDrawGrid)Dest).Assign(this);
            }
            else
            {
                base.AssignTo(Dest);
            }
        }

        /// <summary>
        /// Draws the base grid, then two overlays: when the table has no data rows, the area below
        /// the headers is cleared and EmptyMessage centred in it, and when FInterRowIndi is set, a
        /// horizontal line at that row. Does nothing while painting is suppressed.
        /// </summary>
        protected internal override void Paint()
        {
            TRect t0 = default;
            Int32 ColIx = default;
            Int32 i = default;
            Int32 j = default;
            Int32 FH = default;
            Int32 l = default;
            Int32 AWidth = default;
            if (!FSuppressPaint)
            {
                base.Paint();
                i = CountHeadRows();
                if (FRLData.FNrOfRows == 0)
                {
                    // FH is the y position where the data area starts: each header row's height
                    // plus one pixel for its grid line. Example: two header rows of 20 pixels give
                    // FH = 42.
                    FH = 0;
                    while (i > 0)
                    {
                        FH = FH + base.get_RowHeights(i - 1) + 1;
                        i--;
                    }
                    Canvas.Pen.Color = Color;
                    Canvas.Brush.Color = Color;
                    // Fills from FH to the bottom with the control colour, pen and brush alike,
                    // hiding any grid row the base drew below the headers.
                    Canvas.Rectangle(0, FH, Width, Height);
                    if (StrDiffers(FEmptyMsg, ""))
                    {
                        t0.Left = 0;
                        t0.Top = FH;
                        t0.Right = Width;
                        t0.Bottom = Height;
                        j = Canvas.TextWidth(FEmptyMsg);
                        AWidth = Canvas.TextHeight(FEmptyMsg);
                        Canvas.Font.Color = FColorEmptyMsg;
                        // The message is centred horizontally on the control and vertically in the
                        // area below the headers. Example: Width 300, Height 200, FH 42 and text
                        // 100 by 14 pixels give x = (300 - 100) / 2 = 100 and y = 40 + (200 - 42 -
                        // 14) / 2 = 112.
                        Canvas.TextRect(t0, (Width - j) / 2, (FH - 2) + (Height - FH - AWidth) / 2, FEmptyMsg);
                    }
                }
                i = CountHeadRows();
                // TopRow - i + 1 turns the first visible grid row into a data row number, so the
                // line is drawn only for positions from the first visible data row up to FNrOfRows
                // + 1, the position below the last row.
                if (FInterRowIndi != 0 && FInterRowIndi >= TopRow - i + 1 && FInterRowIndi <= FRLData.FNrOfRows + 1)
                {
                    Canvas.Pen.Color = FInterRowColor;
                    Canvas.Pen.Width = FInterRowWidth;
                    ColIx = 0;
                    for (l = 1; l <= i; l++)
                    {
                        ColIx = ColIx + base.get_RowHeights(l - 1);
                    }
                    // y is the header height plus one DefaultRowHeight + 1 step per data row
                    // between the first visible row and the indicator, so all data rows are taken
                    // to have the default height. Example: two headers totalling 40 pixels, TopRow
                    // 2, indicator 3 and default height 18 give 40 + (3 + 2 - 1 - 2) * 19 = 78,
                    // the top edge of data row 3.
                    Canvas.MoveTo(0, ColIx + (FInterRowIndi + i - 1 - TopRow) * (1 + GetDefRowHeight()));
                    Canvas.LineTo(Width, ColIx + (FInterRowIndi + i - 1 - TopRow) * (1 + GetDefRowHeight()));
                }
            }
        }

        /// <summary>
        /// The base handler runs first; AutoAdvance then forwards a #0 or Enter character to
        /// KeyDown as key code 40 with no shift keys.
        /// </summary>
        protected internal override void KeyPress(ref char Key)
        {
            UInt16 w = default;
            base.KeyPress(ref Key);
            if (FAutoAdvance)
            {
                if (Key == 0 || Key == '\r')
                {
                    w = 40;
                    KeyDown(ref w, default(TShiftState));
                }
            }
        }

        protected internal override void KeyDown(ref UInt16 Key, TShiftState Shift)
        {
            Int32 i = default;
            Boolean holdSuppPaint = default;
            base.KeyDown(ref Key, Shift);
            // After the base handler has moved the selection, only the row at the top of the
            // selection stays marked, whatever the select mode.
            if (Key == Borland.Vcl.Units.Windows.VK_DOWN || Key == Borland.Vcl.Units.Windows.VK_UP || Key == Borland.Vcl.Units.Windows.VK_RIGHT || Key == Borland.Vcl.Units.Windows.VK_LEFT || Key == Borland.Vcl.Units.Windows.VK_END || Key == Borland.Vcl.Units.Windows.VK_HOME || Key == Borland.Vcl.Units.Windows.VK_NEXT || Key == Borland.Vcl.Units.Windows.VK_PRIOR)
            {
                holdSuppPaint = FSuppressPaint;
                FSuppressPaint = true;
                for (i = 1; i <= FRLData.FNrOfRows; i++)
                {
                    FRLData.Strings.set_RowAttrib(i, (Byte)(FRLData.Strings.get_RowAttrib(i) & 127u));
                }
                // Selection.Top is a grid row; subtracting FixedRows and adding 1 gives the data
                // row. Example: one header row and Top = 4 mark data row 4.
                FRLData.Strings.set_RowAttrib(Selection.Top - FixedRows + 1, (Byte)(FRLData.Strings.get_RowAttrib(Selection.Top - FixedRows + 1) | 128u));
                SuppressPaint = holdSuppPaint;
                ChangedSelection();
            }
        }

        /// <summary>
        /// ACol and ARow are grid coordinates; the storage is read at ACol + 1 and ARow - FixedRows
        /// + 1. In check columns the first character is the check flag and is removed, so the
        /// in-place editor shows only the text, and SetEditText puts a flag back. FOnGetEditText
        /// then receives the grid column, the data row and the text and may replace it.
        /// </summary>
        protected internal override String GetEditText(Int32 ACol, Int32 ARow)
        {
            String Result = default;
            Result = ShortStrToStr(FRLData.Strings.get_Elem(ACol + 1, ARow - FixedRows + 1).Data);
            if (FRLData.FColChecked[ACol])
            {
                if (((Result != null) ? Result.Length : 0) > 0)
                {
                    Result = DeleteFirstChar(Result);
                }
            }
            if (FOnGetEditText != null)
            {
                FOnGetEditText(this, ACol, ARow - FixedRows + 1, ref Result);
            }
            return Result;
        }

        /// <summary>
        /// In check columns the check flag is kept in front of the edited text. A leading space or
        /// an empty cell stays unchecked, and anything else is written back as "X".
        /// </summary>
        protected internal override void SetEditText(Int32 ACol, Int32 ARow, [In] String Value)
        {
            if (FRLData.FColChecked[ACol])
            {
                if (!FRLData.GetElemChecked(ACol + 1, ARow - FixedRows + 1))
                {
                    FRLData.Strings.set_Elem(ACol + 1, ARow - FixedRows + 1, StrToShortStr(string.Concat(" ", Value)));
                }
                else
                {
                    FRLData.Strings.set_Elem(ACol + 1, ARow - FixedRows + 1, StrToShortStr(string.Concat("X", Value)));
                }
            }
            else
            {
                FRLData.Strings.set_Elem(ACol + 1, ARow - FixedRows + 1, StrToShortStr(Value));
            }
            base.SetEditText(ACol + 1, ARow - FixedRows + 1, Value);
            if (FOnSetEditText != null)
            {
                // As in GetEditText, the handler gets the grid column and the data row number,
                // together with the edited text without any check flag.
                FOnSetEditText(this, ACol, ARow - FixedRows + 1, Value);
            }
        }

        /// <summary>
        /// Records the position for DblClick before the base handler runs.
        /// </summary>
        protected internal override void MouseMove(TShiftState Shift, Int32 X, Int32 Y)
        {
            FLastMousePosX = X;
            FLastMousePosY = Y;
            base.MouseMove(Shift, X, Y);
        }

        /// <summary>
        /// Raised by MouseDown after it toggles a check cell, with the new state and the 1-based
        /// data column and row.
        /// </summary>
        protected internal void CheckStateHasChanged(Boolean State, Int32 col, Int32 row)
        {
            if (FOnChkStChange != null)
            {
                FOnChkStChange(this, State, col, row);
            }
        }

        /// <summary>
        /// A double-click on the column header row near a column border auto-sizes a column to its
        /// widest text including the header; any other double-click on that header row is
        /// swallowed, and everything else goes to the base handler. The column header is grid row 1
        /// when the common header is shown, else row 0.
        /// </summary>
        protected internal override void DblClick()
        {
            TGridCoord gc = default;
            TRect ARect = default;
            Int32 IgnHd = default;
            Boolean ForceDef = default;
            ForceDef = false;
            if (FLastMousePosY < GridHeight && FColHdVis)
            {
                gc = MouseCoord(FLastMousePosX, FLastMousePosY);
                if (FComHdVis && gc.Y == 1 || !FComHdVis && gc.Y == 0)
                {
                    ARect = CellRect(gc.X, gc.Y);
                    // Within 4 pixels of either edge of the header cell counts as being on a
                    // border.
                    if (System.Math.Abs(FLastMousePosX - ARect.Left) <= 4 || System.Math.Abs(FLastMousePosX - ARect.Right) <= 4)
                    {
                        IgnHd = gc.X + 1;
                        // A click in the left half is on the left border, which belongs to the
                        // column before; otherwise the clicked column is sized. Example: grid
                        // column 1 spans x 60 to 120 with midpoint 90, so x = 118 sizes data
                        // column 2, the clicked one, while x = 62 sizes data column 1.
                        if (System.Math.Abs(FLastMousePosX) < (ARect.Right + ARect.Left) / 2)
                        {
                            IgnHd--;
                        }
                        // Zero-width columns are skipped leftwards so a hidden column is not the
                        // one sized; get_ColWidths takes a 1-based column, and the walk stops at
                        // column 1.
                        while (get_ColWidths(IgnHd) <= 0 && IgnHd > 1)
                        {
                            IgnHd--;
                        }
                        AutoColWidth(IgnHd, true, 0);
                    }
                    ForceDef = true;
                }
            }
            if (!ForceDef)
            {
                base.DblClick();
            }
        }

        /// <summary>
        /// Decides editing before the grid moves to a cell: row 0 is never editable, other rows
        /// follow FColumnEditable for the grid column. The cell can be entered unless an
        /// OnSelectCell handler sets the result to false.
        /// </summary>
        protected internal override Boolean SelectCell(Int32 ACol, Int32 ARow)
        {
            Boolean Result = default;
            if (ARow == 0)
            {
                Options &= ~GridOption(TGridOption.goEditing);
            }
            else if (FColumnEditable[ACol])
            {
                Options |= GridOption(TGridOption.goEditing);
            }
            else
            {
                Options &= ~GridOption(TGridOption.goEditing);
            }
            Result = true;
            if (get_OnSelectCell() != null)
            {
                get_OnSelectCell()(this, ACol, ARow, ref Result);
            }
            return Result;
        }

        protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, Int32 X, Int32 Y)
        {
            Int32 i = default;
            Boolean holdSuppPaint = default;
            base.MouseUp(Button, Shift, X, Y);
            // A release to the right of the cells, or a left-button release below them, clears
            // every row mark in select mode 2 and raises ChangedSelection with painting held off.
            if (X > GridWidth || Y > GridHeight && Button == TMouseButton.mbLeft)
            {
                if (FRowSelectMode == 2)
                {
                    holdSuppPaint = FSuppressPaint;
                    FSuppressPaint = true;
                    for (i = 1; i <= FRLData.FNrOfRows; i++)
                    {
                        FRLData.Strings.set_RowAttrib(i, (Byte)(FRLData.Strings.get_RowAttrib(i) & 127u));
                    }
                    ChangedSelection();
                    SuppressPaint = holdSuppPaint;
                }
            }
        }

        /// <summary>
        /// Handles left clicks inside the cell area: on the column header row they sort by that
        /// column, elsewhere they set the editing option, may toggle a check box and update row
        /// marks. base.MouseDown runs first, and the mark update reads the selected cell from
        /// Selection rather than from X and Y.
        /// </summary>
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, Int32 X, Int32 Y)
        {
            Int32 i = default;
            TGridCoord gc = default;
            TRect ARect = default;
            TCursor SaveCursor = default;
            TRect SaveSel = default;
            Int32 SelPrev = default;
            String s = default;
            Boolean j = default;
            Boolean holdSuppPaint = default;
            base.MouseDown(Button, Shift, X, Y);
            if (X > 0 && Y > 0 && X < GridWidth && Y < GridHeight && Button == TMouseButton.mbLeft)
            {
                gc = MouseCoord(X, Y);
                // The column header is grid row 0 when only it is shown and row 1 when the common
                // header sits above it.
                if (gc.Y == 0 && FColHdVis && !FComHdVis || gc.Y == 1 && FColHdVis && FComHdVis)
                {
                    if (FSortEnabled)
                    {
                        ARect = CellRect(gc.X, gc.Y);
                        // Clicks within 4 pixels of an edge are left to column resizing and
                        // DblClick's auto-size, so only the middle of a header cell sorts.
                        if (System.Math.Abs(X - ARect.Left) > 4 && System.Math.Abs(X - ARect.Right) > 4)
                        {
                            SaveCursor = Borland.Vcl.Units.Forms.Screen.Cursor;
                            Borland.Vcl.Units.Forms.Screen.Cursor = TCursor.crHourGlass;
                            SaveSel = Selection;
                            // SelPrev is get_SortOrder of the selected data row; after sorting,
                            // the loop finds the row with the same value and moves the selection's
                            // top and bottom there, so the selection follows that row. If none
                            // matches, the saved selection is put back as it was.
                            SelPrev = FRLData.Strings.get_SortOrder(Selection.Top - FixedRows + 1);
                            // Each header click flips the stored direction, so clicking the header
                            // again sorts the other way; the secondary sort column is kept, and
                            // Sort takes the 1-based data column.
                            FRLData.FSortToggle = !FRLData.FSortToggle;
                            Sort(gc.X + 1, FRLData.FSortColumnSec, FRLData.FSortToggle);
                            i = 0;
                            j = false;
                            while (i < FRLData.FNrOfRows && !j)
                            {
                                i++;
                                if (FRLData.Strings.get_SortOrder(i) == SelPrev)
                                {
                                    SaveSel.Top = i + FixedRows - 1;
                                    SaveSel.Bottom = i + FixedRows - 1;
                                    j = true;
                                }
                            }
                            Selection = SaveSel;
                            Borland.Vcl.Units.Forms.Screen.Cursor = SaveCursor;
                        }
                    }
                }
                else
                {
                    holdSuppPaint = FSuppressPaint;
                    FSuppressPaint = true;
                    // Editing follows the clicked grid column here too, as in SelectCell.
                    if (FColumnEditable[gc.X])
                    {
                        Options |= GridOption(TGridOption.goEditing);
                    }
                    else
                    {
                        Options &= ~GridOption(TGridOption.goEditing);
                    }
                    ARect = CellRect(gc.X, gc.Y);
                    // A click within 18 pixels of the left edge of a check cell toggles it, unless
                    // check marks are read-only; empty cells toggle only when empty boxes are
                    // shown. j is the old state and !j the new one passed to CheckStateHasChanged.
                    // Example: " abc" becomes "Xabc" and reports true, "Xabc" becomes " abc" and
                    // reports false, and an empty cell becomes "X".
                    if (FRLData.FColChecked[gc.X] && X - ARect.Left < 18 && !FROCheckMarks)
                    {
                        s = ShortStrToStr(FRLData.Strings.get_Elem(gc.X + 1, gc.Y - FixedRows + 1).Data);
                        if (StrDiffers(s, "") || FShowEmptyCBx)
                        {
                            j = false;
                            if (((s != null) ? s.Length : 0) > 0 && s[0] != ' ')
                            {
                                j = true;
                            }
                            if (j)
                            {
                                s = ReplaceFirstChar(s, ' ');
                            }
                            else if (((s != null) ? s.Length : 0) == 0)
                            {
                                s = "X";
                            }
                            else
                            {
                                s = ReplaceFirstChar(s, 'X');
                            }
                            FRLData.Strings.set_Elem(gc.X + 1, gc.Y - FixedRows + 1, StrToShortStr(s));
                            CheckStateHasChanged(!j, gc.X + 1, gc.Y - FixedRows + 1);
                        }
                    }
                    // From here gc is the selected grid cell, and gc.Y - FixedRows + 1 is its data
                    // row.
                    gc.X = Selection.Left;
                    gc.Y = Selection.Top;
                    switch (FRowSelectMode)
                    {
                        // Mode 1: clear all row marks, then mark the selected row only.
                        case 1:
                            for (i = 1; i <= FRLData.FNrOfRows; i++)
                            {
                                FRLData.Strings.set_RowAttrib(i, (Byte)(FRLData.Strings.get_RowAttrib(i) & 127u));
                            }
                            FRLData.Strings.set_RowAttrib(gc.Y - FixedRows + 1, (Byte)(FRLData.Strings.get_RowAttrib(gc.Y - FixedRows + 1) | 128u));
                            ChangedSelection();
                            break;
                        case 2:
                            // Shift marks every row between the anchor and the selected row,
                            // inclusive, adding to existing marks and leaving the anchor in place.
                            // Example: anchor 3 and a Shift-click on row 7 mark rows 3 to 7; a
                            // Shift-click on row 1 marks rows 1 to 3.
                            if ((Shift & TShiftState.ssShift) != 0)
                            {
                                if (FSelectAnchor > gc.Y - FixedRows + 1)
                                {
                                    for (i = gc.Y - FixedRows + 1; i <= FSelectAnchor; i++)
                                    {
                                        FRLData.Strings.set_RowAttrib(i, (Byte)(FRLData.Strings.get_RowAttrib(i) | 128u));
                                    }
                                }
                                else
                                {
                                    for (i = FSelectAnchor; i <= gc.Y - FixedRows + 1; i++)
                                    {
                                        FRLData.Strings.set_RowAttrib(i, (Byte)(FRLData.Strings.get_RowAttrib(i) | 128u));
                                    }
                                }
                            }
                            else
                            {
                                // A click without Shift moves the anchor. XOR with 128 toggles one
                                // row's mark when Ctrl is held or Ctrl is not required; otherwise
                                // all marks are cleared and only this row is marked.
                                FSelectAnchor = gc.Y - FixedRows + 1;
                                if ((Shift & TShiftState.ssCtrl) != 0 || !FCtrlForMultiSel)
                                {
                                    FRLData.Strings.set_RowAttrib(gc.Y - FixedRows + 1, (Byte)(FRLData.Strings.get_RowAttrib(gc.Y - FixedRows + 1) ^ 128u));
                                }
                                else
                                {
                                    for (i = 1; i <= FRLData.FNrOfRows; i++)
                                    {
                                        FRLData.Strings.set_RowAttrib(i, (Byte)(FRLData.Strings.get_RowAttrib(i) & 127u));
                                    }
                                    FRLData.Strings.set_RowAttrib(gc.Y - FixedRows + 1, (Byte)(FRLData.Strings.get_RowAttrib(gc.Y - FixedRows + 1) | 128u));
                                }
                            }
                            ChangedSelection();
                            break;
                    }
                    // Restoring through the property repaints once if painting was on before the
                    // click.
                    SuppressPaint = holdSuppPaint;
                }
            }
        }

        /// <summary>
        /// Owner-draws each cell. Data cells get band, selection and highlight colours, pass
        /// through FOnBefRenderCell, are shortened with "..." to fit and are drawn as text or as a
        /// check box plus text; header rows draw the common header across all visible columns and
        /// the column name with a sort arrow. ACol and ARow are grid coordinates.
        /// </summary>
        protected internal override void DrawCell(Int32 ACol, Int32 ARow, TRect ARect, TGridDrawState AState)
        {
            Int32 IgnHd = default;
            Int32 i = default;
            Int32 j = default;
            Int32 k = default;
            String s = default;
            Int32 FH = default;
            Boolean r = default;
            Int32 xs = default;
            TRect l = default;
            Int32 nxs = default;
            Int32 ArrowPos = default;
            TRect FullRect = default;
            TFontStyles sty = default;
            TColor TempEdBrush = default;
            TColor TempEdPen = default;
            TColor TempHi = default;
            TColor CheckColor = default;
            // FullRect is the whole cell for backgrounds and bevels; with no grid line on data
            // cells it grows by one pixel right and down so that gap is painted too. ARect becomes
            // the text area, inset 4 pixels left, 5 right and 2 at the top.
            FullRect = ARect;
            if ((Options & GridOption(TGridOption.goVertLine)) == 0 && ACol >= FixedCols && ARow >= FixedRows)
            {
                FullRect.Right = FullRect.Right + 1;
            }
            if ((Options & GridOption(TGridOption.goHorzLine)) == 0 && ACol >= FixedCols && ARow >= FixedRows)
            {
                FullRect.Bottom = FullRect.Bottom + 1;
            }
            ARect.Right = ARect.Right - 5;
            ARect.Left = ARect.Left + 4;
            ARect.Top = ARect.Top + 2;
            Canvas.Font = Font;
            // Data rows only; header rows take the else branch further down.
            if (ACol >= 0 && ARow >= FixedRows)
            {
                s = ShortStrToStr(FRLData.Strings.get_Elem(ACol + 1, ARow - FixedRows + 1).Data);
                if (this.FColumnIsPwd[ACol])
                {
                    s = "******";
                }
                TempHi = FColorNormal;
                // Background band: FRowColPattern rows per band, normal when the band number is
                // odd and shaded when even. Example: with a pattern of 2, data rows 1 and 2 are
                // shaded, 3 and 4 normal, 5 and 6 shaded; a pattern of 0 or less leaves all rows
                // normal.
                if (FRowColPattern <= 0)
                {
                    TempEdBrush = FRColorNormal;
                    TempEdPen = FRColorNormal;
                }
                else if ((ARow - FixedRows) / FRowColPattern % 2 == 1)
                {
                    TempEdBrush = FRColorNormal;
                    TempEdPen = FRColorNormal;
                }
                else
                {
                    TempEdBrush = FRColorShaded;
                    TempEdPen = FRColorShaded;
                }
                // When enabled, colours are chosen so later choices win: marked row and column
                // together, else marked column, else marked row; then the highlighted row, or
                // failing that the highlighted column, overrides them.
                if (FEnabled)
                {
                    if ((FRLData.Strings.get_ColAttrib(ACol + 1) & 128) != 0 && (FRLData.Strings.get_RowAttrib(ARow - FixedRows + 1) & 128) != 0)
                    {
                        TempEdBrush = FSelBothColor;
                        TempEdPen = FSelBothColor;
                        TempHi = FSelBothTextColor;
                    }
                    else if ((FRLData.Strings.get_ColAttrib(ACol + 1) & 128) != 0)
                    {
                        TempEdBrush = FSelColColor;
                        TempEdPen = FSelColColor;
                        TempHi = FSelColTextColor;
                    }
                    else if ((FRLData.Strings.get_RowAttrib(ARow - FixedRows + 1) & 128) != 0)
                    {
                        TempEdBrush = FSelRowColor;
                        TempEdPen = FSelRowColor;
                        TempHi = FSelRowTextColor;
                    }
                    if (FHiLgtRow == ARow - FixedRows + 1)
                    {
                        TempEdBrush = FHiLgtColor;
                        TempEdPen = FHiLgtColor;
                        TempHi = FHiLgtTextColor;
                        if (FHiLgtBold)
                        {
                            // sty starts as the empty style set, so only highlighted cells with
                            // FHiLgtBold turn bold unless the render hook sets a style.
                            sty = FontStyles(TFontStyle.fsBold);
                        }
                    }
                    else if (FHiLgtColumn == ACol + 1)
                    {
                        TempEdBrush = FHiLgtColor;
                        TempEdPen = FHiLgtColor;
                        TempHi = FHiLgtTextColor;
                        if (FHiLgtBold)
                        {
                            sty = FontStyles(TFontStyle.fsBold);
                        }
                    }
                }
                // Fixed columns get a silver background whatever their selection or highlight
                // state; only the render hook can still change it.
                if (ACol < FixedCols)
                {
                    TempEdBrush = TColor.clSilver;
                    TempEdPen = TColor.clSilver;
                }
                if (!FEnabled)
                {
                    TempHi = TColor.clInactiveCaption;
                }
                // The hook gets the 1-based column and data row and may change pen, brush, text
                // colour, font style and text; it runs before shortening, so the text it returns
                // is what gets cut to fit.
                if (FOnBefRenderCell != null)
                {
                    FOnBefRenderCell(this, ACol + 1, ARow - FixedRows + 1, ref TempEdPen, ref TempEdBrush, ref TempHi, ref sty, ref s);
                }
                // The tick is drawn in this final text colour.
                CheckColor = TempHi;
                Canvas.Font.Style = sty;
                Canvas.Font.Color = TempHi;
                Canvas.Brush.Color = TempEdBrush;
                Canvas.Pen.Color = TempEdPen;
                j = 0;
                if (FRLData.FColChecked[ACol])
                {
                    j = 16;
                }
                // Text width is measured from the second character on, and 16 pixels are reserved
                // for the box in check columns; the space left is the column width minus the 4 and
                // 5 pixel insets minus that reserve.
                i = Canvas.TextWidth(CopyStr(s, 2, (s != null) ? s.Length : 0));
                if (i > get_ColWidths(ACol + 1) - 4 - 5 - j && i > 0)
                {
                    // k estimates how many characters fit by scaling the length by the fraction of
                    // width available, less 4 for the ellipsis. Example: 91 pixels free, text 182
                    // pixels and 40 characters give k = round(91 / 182 * 40 - 4) = 16. Left and
                    // centred text keeps the first 16 characters plus "..."; right-justified text
                    // keeps its first character, then "...", then the last 16.
                    k = (Int32)System.Math.Round((Double)(get_ColWidths(ACol + 1) - 4 - 5 - j) / i * ((s != null) ? s.Length : 0) - 4);
                    if (k < 1)
                    {
                        k = 1;
                    }
                    if ((TAlignment)FColAlignment[ACol] == TAlignment.taRightJustify)
                    {
                        s = string.Concat(s[0].ToString(), "...", CopyStr(s, ((s != null) ? s.Length : 0) - k + 1, k));
                    }
                    else
                    {
                        s = string.Concat(CopyStr(s, 1, k), "...");
                    }
                }
                Canvas.Pen.Width = 1;
                // Fills the full cell with the chosen brush; the pen has the same colour, so no
                // frame shows.
                Canvas.Rectangle(FullRect.Left, FullRect.Top, FullRect.Right, FullRect.Bottom);
                if (FRLData.FColChecked[ACol])
                {
                    // In check columns the cell draws content only when it has text or empty boxes
                    // are shown. The text moves 16 pixels right, r records whether the first
                    // character marks it checked, and that character is removed before the text is
                    // drawn.
                    if (StrDiffers(s, "") || FShowEmptyCBx)
                    {
                        ARect.Left = ARect.Left + 16;
                        r = false;
                        if (((s != null) ? s.Length : 0) > 0 && s[0] != ' ')
                        {
                            r = true;
                        }
                        s = DeleteFirstChar(s);
                        i = Canvas.TextWidth(s);
                        // Italic text is taken as 2 pixels wider when placing right-justified and
                        // centred text.
                        if (HasFontStyle(Font.Style, TFontStyle.fsItalic))
                        {
                            i += 2;
                        }
                        switch ((TAlignment)FColAlignment[ACol])
                        {
                            case TAlignment.taLeftJustify:
                                Canvas.TextRect(ARect, ARect.Left, ARect.Top - 1, s);
                                break;
                            case TAlignment.taRightJustify:
                                Canvas.TextRect(ARect, ARect.Right - i, ARect.Top - 1, s);
                                break;
                            case TAlignment.taCenter:
                                Canvas.TextRect(ARect, (ARect.Left + ARect.Right) / 2 - i / 2, ARect.Top - 1, s);
                                break;
                        }
                        if (!FROCheckMarks)
                        {
                            Canvas.Pen.Color = TColor.clBtnShadow;
                            if (!FEnabled)
                            {
                                Canvas.Pen.Color = TColor.clInactiveCaption;
                            }
                            // An 11 by 11 pixel box 4 pixels in from the cell's top-left corner,
                            // outlined in button-shadow colour, or inactive-caption colour when
                            // disabled.
                            Canvas.Rectangle(FullRect.Left + 4, FullRect.Top + 4, FullRect.Left + 15, FullRect.Top + 15);
                        }
                        Canvas.Pen.Color = CheckColor;
                        if (!FEnabled)
                        {
                            Canvas.Pen.Color = TColor.clInactiveCaption;
                        }
                        // The tick is two strokes, each three lines one pixel apart: a short one
                        // from (6, 8) down to (9, 11) and a long one from (8, 10) up to (13, 5),
                        // relative to the cell's top-left corner.
                        if (r)
                        {
                            for (j = 0; j < 3; j++)
                            {
                                Canvas.MoveTo(FullRect.Left + 6, FullRect.Top + 8 + j);
                                Canvas.LineTo(FullRect.Left + 9, FullRect.Top + 11 + j);
                            }
                            for (j = 0; j < 3; j++)
                            {
                                Canvas.MoveTo(FullRect.Left + 8, FullRect.Top + 10 + j);
                                Canvas.LineTo(FullRect.Left + 13, FullRect.Top + 5 + j);
                            }
                        }
                    }
                }
                else
                {
                    i = Canvas.TextWidth(s);
                    if (HasFontStyle(Font.Style, TFontStyle.fsItalic))
                    {
                        i += 2;
                    }
                    switch ((TAlignment)FColAlignment[ACol])
                    {
                        case TAlignment.taLeftJustify:
                            Canvas.TextRect(ARect, ARect.Left, ARect.Top - 1, s);
                            break;
                        case TAlignment.taRightJustify:
                            Canvas.TextRect(ARect, ARect.Right - i, ARect.Top - 1, s);
                            break;
                        case TAlignment.taCenter:
                            Canvas.TextRect(ARect, (ARect.Left + ARect.Right) / 2 - i / 2, ARect.Top - 1, s);
                            break;
                    }
                }
                // Fixed column cells get a bevel: white along the left and top, gray along the
                // bottom and right, one pixel inside the cell.
                if (ACol < FixedCols)
                {
                    Canvas.Pen.Color = TColor.clWhite;
                    Canvas.MoveTo(FullRect.Left, FullRect.Bottom - 1);
                    Canvas.LineTo(FullRect.Left, FullRect.Top);
                    Canvas.LineTo(FullRect.Right, FullRect.Top);
                    Canvas.Pen.Color = TColor.clGray;
                    Canvas.MoveTo(FullRect.Left + 1, FullRect.Bottom - 1);
                    Canvas.LineTo(FullRect.Right - 1, FullRect.Bottom - 1);
                    Canvas.LineTo(FullRect.Right - 1, FullRect.Top);
                }
            }
            else
            {
                // nxs becomes the right edge of the last visible data column. CellRect gives an
                // empty rectangle for a column that is not on screen, which ends the walk. The
                // common header and header bevels extend to it. The walk starts at the first
                // scrolled-in grid column (LeftCol counts from 1).
                IgnHd = LeftCol - 1;
                l = CellRect(IgnHd, 0);
                nxs = l.Right;
                // Example: three visible columns ending at x 100, 180 and 260, with a fourth off
                // screen, give nxs = 260. The walk also stops once FNrOfCols columns have been
                // passed.
                while ((l.Left != 0 || l.Right != 0) && IgnHd < FRLData.FNrOfCols)
                {
                    nxs = l.Right;
                    IgnHd++;
                    l = CellRect(IgnHd, 0);
                }
                // The common header spans x 0 to nxs whichever row-0 cell is being painted, so
                // every such cell repaints the whole strip; its text is placed by FHeaderAlignment
                // within that span.
                if (FComHdVis && ARow == 0)
                {
                    FullRect.Right = nxs;
                    FullRect.Left = 0;
                    Canvas.Font.Color = FComHdTxtColor;
                    Canvas.Brush.Color = FComHdColor;
                    i = Canvas.TextWidth(FRLData.FCommonHeader);
                    switch (FHeaderAlignment)
                    {
                        case TAlignment.taLeftJustify:
                            Canvas.TextRect(FullRect, FullRect.Left + 4, ARect.Top, FRLData.FCommonHeader);
                            break;
                        case TAlignment.taCenter:
                            Canvas.TextRect(FullRect, (FullRect.Left + nxs) / 2 - i / 2, ARect.Top, FRLData.FCommonHeader);
                            break;
                        case TAlignment.taRightJustify:
                            Canvas.TextRect(FullRect, nxs - i - 5, ARect.Top, FRLData.FCommonHeader);
                            break;
                    }
                    Canvas.Pen.Color = TColor.clWhite;
                    Canvas.MoveTo(FullRect.Left, FullRect.Bottom - 1);
                    Canvas.LineTo(FullRect.Left, FullRect.Top);
                    Canvas.LineTo(nxs, FullRect.Top);
                    Canvas.Pen.Color = TColor.clGray;
                    Canvas.MoveTo(FullRect.Left + 1, FullRect.Bottom - 1);
                    Canvas.LineTo(nxs - 1, FullRect.Bottom - 1);
                    Canvas.LineTo(nxs - 1, FullRect.Top);
                    Canvas.Pen.Color = TColor.clGray;
                    Canvas.MoveTo(nxs - 1, FullRect.Bottom - 1);
                    Canvas.LineTo(nxs - 1, FullRect.Top);
                    // A black line at nxs closes the right end of the common header.
                    Canvas.Pen.Color = TColor.clBlack;
                    Canvas.MoveTo(nxs, FullRect.Bottom - 1);
                    Canvas.LineTo(nxs, FullRect.Top - 1);
                }
                if (FColHdVis)
                {
                    // Column header row: row 1 under a common header, else row 0. The name comes
                    // from FColName for the grid column and is shortened like data text, but
                    // always at the end.
                    if (ARow == 1 || !FComHdVis && ARow == 0)
                    {
                        Canvas.Brush.Color = FColHdColor;
                        Canvas.Font.Color = FColHdTxtColor;
                        s = ShortStrToStr(FRLData.FColName[ACol].Data);
                        xs = 0;
                        // The current sort column reserves 13 pixels for the arrow.
                        if (FRLData.FSortColumn - 1 == ACol)
                        {
                            xs = 13;
                        }
                        i = Canvas.TextWidth(s);
                        if (i > get_ColWidths(ACol + 1) - 4 - 5 - xs)
                        {
                            // Same estimate as for data cells, dropping 3 characters instead of 4;
                            // the width is then measured again for the shortened name.
                            k = (Int32)System.Math.Round((Double)(get_ColWidths(ACol + 1) - 4 - 5 - xs) / i * ((s != null) ? s.Length : 0) - 3);
                            if (k < 1)
                            {
                                k = 1;
                            }
                            s = string.Concat(CopyStr(s, 1, k), "...");
                            i = Canvas.TextWidth(s);
                        }
                        if (HasFontStyle(Font.Style, TFontStyle.fsItalic))
                        {
                            i += 2;
                        }
                        // ArrowPos is the arrow's centre as an offset from ARect.Left: 10 pixels
                        // after the text end for left and centred names, 11 pixels before the text
                        // start for right-justified ones, 0 for any other alignment value.
                        switch ((TAlignment)FColAlignment[ACol])
                        {
                            case TAlignment.taLeftJustify:
                                Canvas.TextRect(FullRect, ARect.Left, ARect.Top, s);
                                ArrowPos = 4 + i + 6;
                                break;
                            case TAlignment.taRightJustify:
                                Canvas.TextRect(FullRect, ARect.Right - i, ARect.Top, s);
                                ArrowPos = ARect.Right - ARect.Left - 5 - i - 6;
                                break;
                            case TAlignment.taCenter:
                                Canvas.TextRect(FullRect, (ARect.Left + ARect.Right) / 2 - i / 2, ARect.Top, s);
                                ArrowPos = (ARect.Right - ARect.Left) / 2 + 4 + i / 2 + 6;
                                break;
                            default:
                                ArrowPos = 0;
                                break;
                        }
                        if (FRLData.FSortColumn - 1 == ACol)
                        {
                            // Long names would push the arrow past the cell, so its offset is
                            // capped at the column width minus 11.
                            if (ArrowPos > get_ColWidths(ACol + 1) - 5 - 6)
                            {
                                ArrowPos = get_ColWidths(ACol + 1) - 5 - 6;
                            }
                            // FH is half the text area height, so the 8 by 6 pixel triangle is
                            // centred vertically. FSortOrder true, ascending, draws it pointing up
                            // and false pointing down, with its edges partly white and partly
                            // gray.
                            FH = (ARect.Bottom - ARect.Top) / 2;
                            if (!FRLData.FSortOrder)
                            {
                                Canvas.Pen.Color = TColor.clWhite;
                                Canvas.MoveTo(ARect.Left + ArrowPos + 4, ARect.Top + FH - 3);
                                Canvas.LineTo(ARect.Left + ArrowPos, ARect.Top + FH + 3);
                                Canvas.Pen.Color = TColor.clGray;
                                Canvas.LineTo(ARect.Left + ArrowPos - 4, ARect.Top + FH - 3);
                                Canvas.LineTo(ARect.Left + ArrowPos + 4, ARect.Top + FH - 3);
                            }
                            else
                            {
                                Canvas.Pen.Color = TColor.clGray;
                                Canvas.MoveTo(ARect.Left + ArrowPos - 4, ARect.Top + FH + 3);
                                Canvas.LineTo(ARect.Left + ArrowPos, ARect.Top + FH - 3);
                                Canvas.Pen.Color = TColor.clWhite;
                                Canvas.LineTo(ARect.Left + ArrowPos + 4, ARect.Top + FH + 3);
                                Canvas.LineTo(ARect.Left + ArrowPos - 4, ARect.Top + FH + 3);
                            }
                        }
                        Canvas.Pen.Color = TColor.clWhite;
                        Canvas.MoveTo(FullRect.Left, FullRect.Bottom - 1);
                        Canvas.LineTo(FullRect.Left, FullRect.Top);
                        Canvas.LineTo(nxs, FullRect.Top);
                        Canvas.Pen.Color = TColor.clGray;
                        Canvas.MoveTo(FullRect.Left + 1, FullRect.Bottom - 1);
                        Canvas.LineTo(nxs - 1, FullRect.Bottom - 1);
                        Canvas.LineTo(nxs - 1, FullRect.Top);
                    }
                }
            }
            // The base DrawCell runs last with the inset text rectangle, after all custom drawing;
            // in the VCL grid it raises OnDrawCell.
            base.DrawCell(ACol, ARow, ARect, AState);
        }

        /// <summary>
        /// Scrolling changes which columns are visible and so where nxs in DrawCell ends, so the
        /// whole grid is invalidated to redraw the header strips that span to it.
        /// </summary>
        protected internal override void TopLeftChanged()
        {
            base.InvalidateGrid();
            base.TopLeftChanged();
        }

        /// <summary>
        /// Relays the storage's event to FOnBefSortExc with this control as sender; with no handler
        /// OutString stays as the caller set it. BeforeHTMLExport relays its event the same way.
        /// </summary>
        protected internal void BeforeSortExchange(object Sender, String InString, ref String OutString)
        {
            if (FOnBefSortExc != null)
            {
                FOnBefSortExc(this, InString, ref OutString);
            }
        }

        protected internal void BeforeHTMLExport(object Sender, ref string Text, Int32 Col, Int32 Row)
        {
            if (FOnBefHTMLExport != null)
            {
                FOnBefHTMLExport(this, ref Text, Col, Row);
            }
        }

        /// <summary>
        /// FEnabled is stored before the base call, so any repaint from it or from the Refresh that
        /// follows already uses the disabled colours.
        /// </summary>
        protected internal override void SetEnabled(Boolean value)
        {
            this.FEnabled = value;
            base.SetEnabled(value);
            base.Refresh();
        }

        /// <summary>
        /// Paint stays suppressed while the grid and storage are set up and is switched on by a
        /// plain field write at the end, so construction itself draws nothing.
        /// </summary>
        public TReportListView(Component AOwner) : base(AOwner)
        {
            Boolean AllOk = false;
            Int32 i = default;
            FSuppressPaint = true;
            FRLData = new TRLData(null);
            VirtualView = true;
            DefaultDrawing = false;
            // No fixed columns and one fixed row, matching a visible column header without a
            // common header.
            FixedCols = 0;
            FixedRows = 1;
            FEmptyMsg = "";
            FComHdVis = false;
            FColHdVis = true;
            FROCheckMarks = false;
            // Storage starts with the grid's default column count and one row fewer than RowCount,
            // leaving the header row out.
            FRLData.SetNrCols(ColCount);
            FRLData.SetNrRows(RowCount - 1);
            FColorNormal = (TColor)8192;
            FRColorNormal = TColor.clWhite;
            FRColorShaded = (TColor)15786192;
            FRowColPattern = 1;
            FCtrlForMultiSel = true;
            FHiLgtColor = (TColor)13408614;
            FHiLgtTextColor = TColor.clWhite;
            FHiLgtBold = false;
            FHiLgtRow = 0;
            FHiLgtColumn = 0;
            FSelRowColor = (TColor)9747181;
            FSelRowTextColor = TColor.clNavy;
            FAutoAdvance = false;
            FOnBefSortExc = null;
            FOnBefHTMLExport = null;
            FInterRowIndi = 0;
            FInterRowColor = TColor.clRed;
            FInterRowWidth = 3;
            FRowSelectMode = 1;
            FEnabled = true;
            FSortEnabled = true;
            FSelectAnchor = 1;
            FShowEmptyCBx = true;
            FHeaderAlignment = TAlignment.taCenter;
            FComHdColor = TColor.clBtnFace;
            FComHdTxtColor = TColor.clBlack;
            FColHdColor = TColor.clBtnFace;
            FColHdTxtColor = TColor.clBlack;
            // The progress feedback uses the initial cell count, at least 1, and a step of 1 plus
            // a hundredth of it. Example: 5 columns and 4 data rows give 20 cells and step 1; 1000
            // cells give step 11.
            FRLData.FFeedbkNumCells = ColCount * (RowCount - 1);
            if (FRLData.FFeedbkNumCells == 0)
            {
                FRLData.FFeedbkNumCells = 1;
            }
            FRLData.FFeedbkStep = 1 + FRLData.FFeedbkNumCells / 100;
            // If the storage has no string array, or a per-column array cannot be sized,
            // construction fails with ENorsaRenError.
            if (FRLData.Strings != null)
            {
                // AllOk becomes true only when the storage has its string array; Strings is
                // emptied, and each failed resize sets AllOk back to false.
                AllOk = true;
                FRLData.Strings.Clear();
                try
                {
                    System.Array.Resize(ref FColAlignment, System.Math.Max(FRLData.FNrOfCols, 0));
                    for (i = 1; i <= FRLData.FNrOfCols; i++)
                    {
                        FColAlignment[i - 1] = 0;
                    }
                }
                catch
                {
                    AllOk = false;
                }
                try
                {
                    System.Array.Resize(ref FColumnEditable, System.Math.Max(FRLData.FNrOfCols, 0));
                    for (i = 1; i <= FRLData.FNrOfCols; i++)
                    {
                        FColumnEditable[i - 1] = false;
                    }
                }
                catch
                {
                    AllOk = false;
                }
                try
                {
                    System.Array.Resize(ref FColumnIsPwd, System.Math.Max(FRLData.FNrOfCols, 0));
                    for (i = 1; i <= FRLData.FNrOfCols; i++)
                    {
                        FColumnIsPwd[i - 1] = false;
                    }
                }
                catch
                {
                    AllOk = false;
                }
            }
            if (!AllOk)
            {
                throw new ENorsaRenError(string.Concat("Component \"", Name, "\": failed to initialize table editor (out of memory)"));
            }
            // Storage events are routed to this control: every string change raises Changed and
            // repaints through StringsHasChanged, and progress from both the string array and
            // FRLData reaches OnPercentDone.
            FRLData.Strings.set_OnChange(new TNotifyEvent(StringsHasChanged));
            FRLData.Strings.set_OnPercentDone(new TOnPercentDoneEvent(RepListPercDone));
            FRLData.set_OnPercentDone(new TOnPercentDoneEvent(RepListPercDone));
            FRLData.Strings.set_OnBeforeSortExchange(new TBeforeSortExchgEvent(BeforeSortExchange));
            FRLData.set_OnBeforeHTMLExport(new TBeforeHTMLExportEvent(BeforeHTMLExport));
            // Only fixed cells get grid lines; data cells have none, which is why DrawCell widens
            // FullRect by a pixel. goRowSelect makes the grid select whole rows, and goColSizing
            // lets the user drag column borders.
            Options = GridOption(TGridOption.goFixedVertLine) |
                GridOption(TGridOption.goFixedHorzLine) |
                GridOption(TGridOption.goColSizing) |
                GridOption(TGridOption.goRowSelect) |
                GridOption(TGridOption.goThumbTracking);
            TopRow = 1;
            DoubleBuffered = true;
            FSuppressPaint = false;
        }

        /// <summary>
        /// Guarded by Disposed_ so a second call does nothing; FRLData is freed before the base
        /// grid is destroyed.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                if (FRLData != null)
                {
                    FRLData.Free();
                }
                FRLData = null;
                base.Destroy();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Appends one data row through SetNrRows, which also resets the selection and raises
        /// ChangedSetup, and returns its 1-based number.
        /// </summary>
        public Int32 AddRow()
        {
            Int32 Result = default;
            SetNrRows(FRLData.FNrOfRows + 1);
            Result = FRLData.FNrOfRows;
            return Result;
        }

        [IndexerName("AsNumber")]
        [Browsable(false)] public double this[Int32 ACol, Int32 ARow]
        {
            get
            {
                return GetAsNumber(ACol, ARow);
            }
        }

        /// <summary>
        /// Copies another TReportListView: settings and handler references are taken over, so both
        /// controls then call the same handlers. This control's string array is freed and replaced
        /// by a new one, FRLData.Assign copies the source table into it, the three Strings events
        /// are wired to this control again, and grid rows, columns and per-column arrays are sized
        /// from the result. Any other source goes to the base Assign.
        /// </summary>
        public override void Assign(MarshalByRefObject Source)
        {
            Int32 i = default;
            Int32 RepLFix = default;
            if (Source is TReportListView)
            {
                if (FRLData.Strings != null)
                {
                    FRLData.Strings.Free();
                }
                FAutoAdvance = (Source as TReportListView).FAutoAdvance;
                FLastMousePosX = (Source as TReportListView).FLastMousePosX;
                FLastMousePosY = (Source as TReportListView).FLastMousePosY;
                FOnChange = (Source as TReportListView).FOnChange;
                FOnChangeSetup = (Source as TReportListView).FOnChangeSetup;
                FOnSelectedChange = (Source as TReportListView).FOnSelectedChange;
                FSelectAnchor = (Source as TReportListView).FSelectAnchor;
                FRowSelectMode = (Source as TReportListView).FRowSelectMode;
                FSortEnabled = (Source as TReportListView).FSortEnabled;
                FEnabled = (Source as TReportListView).FEnabled;
                FOnChkStChange = (Source as TReportListView).FOnChkStChange;
                FOnGetEditText = (Source as TReportListView).FOnGetEditText;
                FOnSetEditText = (Source as TReportListView).FOnSetEditText;
                FSelRowColor = (Source as TReportListView).FSelRowColor;
                FSelRowTextColor = (Source as TReportListView).FSelRowTextColor;
                FSelColColor = (Source as TReportListView).FSelColColor;
                FSelColTextColor = (Source as TReportListView).FSelColTextColor;
                FSelBothColor = (Source as TReportListView).FSelBothColor;
                FSelBothTextColor = (Source as TReportListView).FSelBothTextColor;
                FHiLgtColor = (Source as TReportListView).FHiLgtColor;
                FHiLgtTextColor = (Source as TReportListView).FHiLgtTextColor;
                FHiLgtBold = (Source as TReportListView).FHiLgtBold;
                FHiLgtRow = (Source as TReportListView).FHiLgtRow;
                FHiLgtColumn = (Source as TReportListView).FHiLgtColumn;
                // FSuppressPaint is copied too, so if the source has painting suppressed the final
                // Paint here draws nothing.
                FSuppressPaint = (Source as TReportListView).FSuppressPaint;
                FColorNormal = (Source as TReportListView).FColorNormal;
                FRColorNormal = (Source as TReportListView).FRColorNormal;
                FRColorShaded = (Source as TReportListView).FRColorShaded;
                FRowColPattern = (Source as TReportListView).FRowColPattern;
                FHeaderAlignment = (Source as TReportListView).FHeaderAlignment;
                FComHdVis = (Source as TReportListView).FComHdVis;
                FComHdColor = (Source as TReportListView).FComHdColor;
                FComHdTxtColor = (Source as TReportListView).FComHdTxtColor;
                FColHdVis = (Source as TReportListView).FColHdVis;
                FColHdColor = (Source as TReportListView).FColHdColor;
                FColHdTxtColor = (Source as TReportListView).FColHdTxtColor;
                FOnRequestEdFmt = (Source as TReportListView).FOnRequestEdFmt;
                FShowEmptyCBx = (Source as TReportListView).FShowEmptyCBx;
                FOnPercentDone = (Source as TReportListView).FOnPercentDone;
                FOnBefRenderCell = (Source as TReportListView).FOnBefRenderCell;
                FOnBefSortExc = (Source as TReportListView).FOnBefSortExc;
                FOnBefHTMLExport = (Source as TReportListView).FOnBefHTMLExport;
                FInterRowIndi = (Source as TReportListView).FInterRowIndi;
                FInterRowColor = (Source as TReportListView).FInterRowColor;
                FInterRowWidth = (Source as TReportListView).FInterRowWidth;
                FFixedColOne = (Source as TReportListView).FFixedColOne;
                if (FFixedColOne)
                {
                    FixedCols = 1;
                }
                else
                {
                    FixedCols = 0;
                }
                // A new string array takes the place of the freed one before the source data are
                // copied in.
                FRLData.Strings = new TStringArray((Component)null);
                if (FRLData.Strings != null)
                {
                    FRLData.Assign((Source as TReportListView).FRLData);
                    FRLData.Strings.set_OnChange(new TNotifyEvent(StringsHasChanged));
                    FRLData.Strings.set_OnPercentDone(new TOnPercentDoneEvent(RepListPercDone));
                    FRLData.Strings.set_OnBeforeSortExchange(new TBeforeSortExchgEvent(BeforeSortExchange));
                    // The header count comes from the copied visibility flags, so FixedRows
                    // matches the source's header layout; ColCount is then taken straight from the
                    // copied column count.
                    RepLFix = CountHeadRows();
                    base.RowCount = Units.NorsaRen.EnsureMinRowCount(FRLData.FNrOfRows + RepLFix, RepLFix);
                    FixedRows = RepLFix;
                    base.ColCount = FRLData.FNrOfCols;
                }
                try
                {
                    System.Array.Resize(ref FColAlignment, System.Math.Max(FRLData.FNrOfCols, 0));
                    for (i = 1; i <= FRLData.FNrOfCols; i++)
                    {
                        FColAlignment[i - 1] = (Source as TReportListView).FColAlignment[i - 1];
                    }
                }
                catch
                {
                    throw new ENorsaRenError(string.Concat("Component \"", Name, "\": not enough memory on heap"));
                }
                try
                {
                    System.Array.Resize(ref FColumnIsPwd, System.Math.Max(FRLData.FNrOfCols, 0));
                    for (i = 1; i <= FRLData.FNrOfCols; i++)
                    {
                        // Password and editable flags are read through the source's 1-based
                        // getters, which return false outside the source's own column range.
                        FColumnIsPwd[i - 1] = (Source as TReportListView).GetColumnIsPwd(i);
                    }
                }
                catch
                {
                    throw new ENorsaRenError(string.Concat("Component \"", Name, "\": not enough memory on heap"));
                }
                try
                {
                    System.Array.Resize(ref FColumnEditable, System.Math.Max(FRLData.FNrOfCols, 0));
                    for (i = 1; i <= FRLData.FNrOfCols; i++)
                    {
                        FColumnEditable[i - 1] = (Source as TReportListView).GetColumnEditable(i);
                    }
                }
                catch
                {
                    throw new ENorsaRenError(string.Concat("Component \"", Name, "\": not enough memory on heap"));
                }
                Paint();
            }
            else
            {
                base.Assign(Source);
            }
        }

        /// <summary>
        /// Sets a column's width from its widest text: data cells (check columns measured without
        /// their flag, plus 16 pixels for the box), optionally the header name plus 13 pixels on
        /// the sort column, 2 more for italic, then 9 pixels of insets and Addon, at least 4.
        /// Example: widest check text 80 pixels and header 70 on the sort column give max(96, 83) +
        /// 9 = 105.
        /// </summary>
        public void AutoColWidth(Int32 ColNr, Boolean IncludeHeader, Int32 Addon)
        {
            Int32 AWidth = default;
            Int32 w = default;
            Int32 xs = default;
            Int32 i = default;
            Boolean IsChecked = default;
            AWidth = 0;
            if (ColNr > 0 && ColNr <= FRLData.FNrOfCols)
            {
                xs = 0;
                IsChecked = GetCheckedCol(ColNr);
                if (IsChecked)
                {
                    xs = 16;
                }
                if (HasFontStyle(Font.Style, TFontStyle.fsItalic))
                {
                    xs += 2;
                }
                for (i = 1; i <= FRLData.FNrOfRows; i++)
                {
                    if (IsChecked)
                    {
                        w = Canvas.TextWidth(CopyStr(ShortStrToStr(FRLData.Strings.get_Elem(ColNr, i).Data), 2, 256)) + xs;
                    }
                    else
                    {
                        w = Canvas.TextWidth(ShortStrToStr(FRLData.Strings.get_Elem(ColNr, i).Data)) + xs;
                    }
                    if (w > AWidth)
                    {
                        AWidth = w;
                    }
                }
                if (IncludeHeader)
                {
                    xs = 0;
                    if (FRLData.FSortColumn == ColNr)
                    {
                        xs = 13;
                    }
                    if (HasFontStyle(Font.Style, TFontStyle.fsItalic))
                    {
                        xs += 2;
                    }
                    w = Canvas.TextWidth(ShortStrToStr(FRLData.FColName[ColNr - 1].Data)) + xs;
                    if (w > AWidth)
                    {
                        AWidth = w;
                    }
                }
            }
            // For an out-of-range ColNr this still runs, giving 9 + Addon, and SetColWidths then
            // ignores the index but raises ChangedSetup.
            AWidth = 9 + AWidth + Addon;
            if (AWidth < 4)
            {
                AWidth = 4;
            }
            SetColWidths(ColNr, AWidth);
        }

        /// <summary>
        /// Notification for content changes, called by content setters and by StringsHasChanged;
        /// does nothing without a handler.
        /// </summary>
        public void Changed()
        {
            if (FOnChange != null)
            {
                FOnChange(this);
            }
        }

        public void ChangedSetup()
        {
            if (FOnChangeSetup != null)
            {
                FOnChangeSetup(this);
            }
        }

        /// <summary>
        /// Raised after row or column marks change, once per bulk operation rather than once per
        /// row.
        /// </summary>
        public void ChangedSelection()
        {
            if (FOnSelectedChange != null)
            {
                FOnSelectedChange(this);
            }
        }

        public Int32 ColumnIndex(String Head, Boolean PartialMatch)
        {
            return FRLData.ColumnIndex(Head, PartialMatch);
        }

        [Browsable(false)] public String Comment
        {
            get
            {
                return GetComment();
            }
            set => SetComment(value);
        }

        public void CopyToClipBoard(Int32 LeftCol, Int32 TopRow, Int32 RightCol, Int32 BottomRow, Boolean AddHeader, Boolean UseTabs)
        {
            FRLData.CopyToClipBoard(LeftCol, TopRow, RightCol, BottomRow, AddHeader, UseTabs);
        }

        public void CopyToClipBoard(Int32 LeftCol, Int32 TopRow, Int32 RightCol, Int32 BottomRow, Boolean AddHeader, String Separator)
        {
            FRLData.CopyToClipBoard(LeftCol, TopRow, RightCol, BottomRow, AddHeader, Separator);
        }

        [Browsable(false)] public String DataID
        {
            get
            {
                return GetDataID();
            }
            set => SetDataID(value);
        }

        public String get_DefaultValue(Int32 ACol, Int32 ARow)
        {
            return GetCellDefaultValue(ACol, ARow);
        }

        /// <summary>
        /// Clears every row mark with painting held off, repaints once on restore if painting was
        /// on, and raises ChangedSelection even when no row was marked. DeselectAllColumns does the
        /// same for columns.
        /// </summary>
        public void DeselectAllRows()
        {
            Int32 i = default;
            Boolean holdSuppPaint = default;
            holdSuppPaint = FSuppressPaint;
            FSuppressPaint = true;
            for (i = 1; i <= FRLData.FNrOfRows; i++)
            {
                FRLData.Strings.set_RowAttrib(i, (Byte)(FRLData.Strings.get_RowAttrib(i) & 127u));
            }
            SuppressPaint = holdSuppPaint;
            ChangedSelection();
        }

        public void DeselectAllColumns()
        {
            Int32 i = default;
            Boolean holdSuppPaint = default;
            holdSuppPaint = FSuppressPaint;
            FSuppressPaint = true;
            for (i = 1; i <= FRLData.FNrOfCols; i++)
            {
                FRLData.Strings.set_ColAttrib(i, (Byte)(FRLData.Strings.get_ColAttrib(i) & 127u));
            }
            SuppressPaint = holdSuppPaint;
            ChangedSelection();
        }

        public ShortString get_Elem(Int32 ACol, Int32 ARow)
        {
            ShortString Result = default;
            Result.Data = CopyShortStr(GetElem(ACol, ARow).Data, 255);
            return Result;
        }

        public void set_Elem(Int32 ACol, Int32 ARow, [In] ShortString Value)
        {
            SetElem(ACol, ARow, Value);
        }

        public Boolean get_ElemChecked(Int32 ACol, Int32 ARow)
        {
            return GetElemChecked(ACol, ARow);
        }

        public void set_ElemChecked(Int32 ACol, Int32 ARow, [In] Boolean Value)
        {
            SetElemChecked(ACol, ARow, Value);
        }

        public void ExportHTMLTable(String FName, Int32 LoC, Int32 LoR, Int32 HiC, Int32 HiR, Int32[] ColumnSelection, Int32 Border, Int32 CellSpacing, Int32 CellPadding, Boolean IncludeHeader, String HeadClass, String CellClass, String TableClass)
        {
            FRLData.ExportHTMLTable(FName, LoC, LoR, HiC, HiR, ColumnSelection, Border, CellSpacing, CellPadding, IncludeHeader, HeadClass, CellClass, TableClass);
        }

        /// <summary>
        /// The clone keeps the caller's bytes apart; painting is held off while FRLData fills the
        /// cells and restored through SuppressPaint for a single repaint.
        /// </summary>
        public void Fill(ShortString s)
        {
            Boolean w = default;
            s.Data = (Byte[])s.Data.Clone();
            w = FSuppressPaint;
            FSuppressPaint = true;
            FRLData.Fill(s);
            SuppressPaint = w;
        }

        /// <summary>
        /// Scans from column 1 while the column is unmarked, stopping at the last column, then
        /// tests the column it stopped on: marked gives its number, unmarked gives 0. Example:
        /// marks on columns 3 and 5 return 3; no marks in 5 columns stop at 5 and return 0.
        /// </summary>
        public Int32 FirstSelectedColumn()
        {
            Int32 Result = default;
            Int32 i = default;
            i = 1;
            while ((FRLData.Strings.get_ColAttrib(i) & 128) == 0 && i < FRLData.FNrOfCols)
            {
                i++;
            }
            if ((FRLData.Strings.get_ColAttrib(i) & 128) == 0)
            {
                Result = 0;
            }
            else
            {
                Result = i;
            }
            return Result;
        }

        /// <summary>
        /// Same scan over rows, guarded so an empty table returns 0 without reading row 1.
        /// </summary>
        public Int32 FirstSelectedRow()
        {
            Int32 Result = default;
            Int32 i = default;
            Result = 0;
            if (FRLData.FNrOfRows > 0)
            {
                i = 1;
                while ((FRLData.Strings.get_RowAttrib(i) & 128) == 0 && i < FRLData.FNrOfRows)
                {
                    i++;
                }
                if ((FRLData.Strings.get_RowAttrib(i) & 128) != 0)
                {
                    Result = i;
                }
            }
            return Result;
        }

        /// <summary>
        /// FRLData.Clear runs first, and the per-column arrays are then reset over the column count
        /// it leaves: left alignment, no password, not editable.
        /// </summary>
        public void Clear()
        {
            Int32 i = default;
            FRLData.Clear();
            for (i = 1; i <= FRLData.FNrOfCols; i++)
            {
                this.FColAlignment[i - 1] = 0;
            }
            for (i = 1; i <= FRLData.FNrOfCols; i++)
            {
                this.FColumnIsPwd[i - 1] = false;
            }
            for (i = 1; i <= FRLData.FNrOfCols; i++)
            {
                this.FColumnEditable[i - 1] = false;
            }
            Paint();
        }

        /// <summary>
        /// 1-based wrappers over the grid's column widths; see GetColWidths and SetColWidths.
        /// </summary>
        public Int32 get_ColWidths(Int32 Index)
        {
            return GetColWidths(Index);
        }

        public void set_ColWidths(Int32 Index, Int32 Value)
        {
            SetColWidths(Index, Value);
        }

        public TColFmtString get_ColumnFormat(Int32 ColNr)
        {
            TColFmtString Result = default;
            Result.Data = CopyShortStr(GetColumnFormat(ColNr).Data, 80);
            return Result;
        }

        public void set_ColumnFormat(Int32 ColNr, TColFmtString DefValue)
        {
            SetColumnFormat(ColNr, DefValue);
        }

        public Boolean get_ColumnSelected(Int32 c)
        {
            return GetColSelect(c);
        }

        public void set_ColumnSelected(Int32 c, Boolean value)
        {
            SetColSelect(c, value);
        }

        public Int32 CountCheckedElemsInCol(Int32 Column)
        {
            return FRLData.CountCheckedElemsInCol(Column);
        }

        public Int32 CountCheckedElemsInRow(Int32 Row)
        {
            return FRLData.CountCheckedElemsInRow(Row);
        }

        public Int32 EditRowEntries(Int32 Row, Int32 PosLeft, Int32 PosTop, String FormCaption, String ButOKCaption, String ButCancelCaption)
        {
            return EditRowEntriesIntern(Row, null, PosLeft, PosTop, FormCaption, ButOKCaption, ButCancelCaption);
        }

        /// <summary>
        /// All three overloads go to EditRowEntriesIntern; this one passes no form and uses
        /// "Editing Row n", "OK" and "Cancel" as captions.
        /// </summary>
        public Int32 EditRowEntries(Int32 Row, Int32 PosLeft, Int32 PosTop)
        {
            return EditRowEntriesIntern(Row, null, PosLeft, PosTop, string.Concat("Editing Row ", Borland.Vcl.Units.SysUtils.IntToStr(Row)), "OK", "Cancel");
        }

        public Int32 EditRowEntries(Int32 Row, TForm ContainerForm, Int32 PosLeft, Int32 PosTop)
        {
            return EditRowEntriesIntern(Row, ContainerForm, PosLeft, PosTop, "", "", "");
        }

        /// <summary>
        /// Sizes ColIx so all columns fill the client width less RightMargin: the other columns'
        /// widths are summed and subtracted, with a floor of 16 pixels, and grid lines are not
        /// counted. Example: ClientWidth 500, margin 20 and 300 pixels of other columns give 180.
        /// </summary>
        public void ExpandColWidth(Int32 ColIx, Int32 RightMargin)
        {
            Int32 i = default;
            Int32 j = default;
            if (ColIx > 0 && ColIx <= FRLData.FNrOfCols)
            {
                i = 0;
                for (j = 1; j <= FRLData.FNrOfCols; j++)
                {
                    if (j != ColIx)
                    {
                        i += base.get_ColWidths(j - 1);
                    }
                }
                i = ClientWidth - RightMargin - i;
                if (i < 16)
                {
                    i = 16;
                }
                base.set_ColWidths(ColIx - 1, i);
            }
            ChangedSetup();
        }

        /// <summary>
        /// Returns the column name cut to at most 50 characters.
        /// </summary>
        public TNameStrType get_Header(Int32 ColNr)
        {
            TNameStrType Result = default;
            Result.Data = CopyShortStr(GetColName(ColNr).Data, 50);
            return Result;
        }

        public void set_Header(Int32 ColNr, TNameStrType HLine)
        {
            SetColName(ColNr, HLine);
        }

        /// <summary>
        /// r from 1 to FNrOfRows inserts a row at r in storage and returns r; r past the end
        /// appends a row and returns its number; r below 1 inserts nothing and returns r. In every
        /// case the primary and secondary sort columns are reset to -1, so no sort arrow is drawn.
        /// </summary>
        public Int32 InsertRow(Int32 r)
        {
            Int32 Result = default;
            Boolean w = default;
            w = FSuppressPaint;
            SuppressPaint = true;
            if (r >= 1 && r <= FRLData.FNrOfRows)
            {
                FRLData.Strings.InsertRow(r);
                FRLData.FNrOfRows++;
                // The count is raised here first, then SetNrRows hands that same count to FRLData
                // and resizes the grid rows.
                SetNrRows(FRLData.FNrOfRows);
                ChangedSetup();
            }
            else if (r > FRLData.FNrOfRows)
            {
                SetNrRows(FRLData.FNrOfRows + 1);
                r = FRLData.FNrOfRows;
            }
            FRLData.FSortColumn = -1;
            FRLData.FSortColumnSec = -1;
            SuppressPaint = w;
            Result = r;
            return Result;
        }

        public Boolean get_IsCheckedColumn(Int32 ColNr)
        {
            return GetCheckedCol(ColNr);
        }

        public void set_IsCheckedColumn(Int32 ColNr, Boolean Value)
        {
            SetCheckedCol(ColNr, Value);
        }

        public TAlignment get_ColumnAlignment(Int32 ColNr)
        {
            return GetColAlignment(ColNr);
        }

        public void set_ColumnAlignment(Int32 ColNr, TAlignment Value)
        {
            SetColAlignment(ColNr, Value);
        }

        public Boolean get_ColumnEditable(Int32 ColNr)
        {
            return GetColumnEditable(ColNr);
        }

        public void set_ColumnEditable(Int32 ColNr, Boolean Value)
        {
            SetColumnEditable(ColNr, Value);
        }

        public Boolean get_ColumnIsPwd(Int32 ColNr)
        {
            return GetColumnIsPwd(ColNr);
        }

        public void set_ColumnIsPwd(Int32 ColNr, Boolean Value)
        {
            SetColumnIsPwd(ColNr, Value);
        }

        /// <summary>
        /// 0, 1 or 2: one row each for the common header and the column header when shown; used
        /// wherever grid rows and data rows are converted.
        /// </summary>
        public Int32 CountHeadRows()
        {
            Int32 Result = default;
            Result = 0;
            if (FComHdVis)
            {
                Result++;
            }
            if (FColHdVis)
            {
                Result++;
            }
            return Result;
        }

        [Browsable(false)] public Int32 LastSortColumn
        {
            get
            {
                return GetSortColumn();
            }
        }

        [Browsable(false)] public Boolean LastSortOrder
        {
            get
            {
                return GetSortOrder();
            }
        }

        /// <summary>
        /// Each of the XML and line-file methods always throws ESDLError with the message
        /// GetLightEdMsg builds from the method's name; none of them returns normally.
        /// </summary>
        public Boolean LoadFromXMLFile(String FName, String DataID)
        {
            throw new ESDLError(Units.NorsaRen.GetLightEdMsg("TReportListView.LoadFromXMLFile"));
        }

        public Int32 LoadLinesFromFile(Int32 Column, Int32 FirstRow, String FName)
        {
            throw new ESDLError(Units.NorsaRen.GetLightEdMsg("TReportListView.LoadLinesFromFile"));
        }

        [Browsable(false)] public Boolean CheckMarksReadOnly
        {
            get
            {
                return FROCheckMarks;
            }
            set => SetROCheckmarks(value);
        }

        /// <summary>
        /// Converts a pixel position to table coordinates: X becomes the 1-based data column, and Y
        /// the 1-based data row, 0 when MouseCoord reports -1, or a negative number on a header
        /// row, -2 for the common header and -1 for the column header. Example with both headers:
        /// grid row 0 gives -2, row 1 gives -1, row 2 gives data row 1.
        /// </summary>
        public TGridCoord MouseCell(Int32 X, Int32 Y)
        {
            Int32 i = default;
            TGridCoord Result = default;
            TGridCoord gc = default;
            gc = MouseCoord(X, Y);
            gc.X = gc.X + 1;
            if (gc.Y == -1)
            {
                gc.Y = 0;
            }
            else
            {
                i = CountHeadRows();
                if (gc.Y < i)
                {
                    if (i != 1)
                    {
                        if (i == 2)
                        {
                            gc.Y = gc.Y - 2;
                        }
                    }
                    else if (FComHdVis)
                    {
                        gc.Y = -2;
                    }
                    else
                    {
                        gc.Y = -1;
                    }
                }
                else
                {
                    gc.Y = gc.Y + 1 - CountHeadRows();
                }
            }
            Result = gc;
            return Result;
        }

        /// <summary>
        /// Counts rows whose attribute byte has bit 128 set; NumSelectedColumns does the same over
        /// columns.
        /// </summary>
        public Int32 NumSelectedRows()
        {
            Int32 Result = default;
            Int32 i = default;
            Result = 0;
            for (i = 1; i <= FRLData.FNrOfRows; i++)
            {
                if ((FRLData.Strings.get_RowAttrib(i) & 128) != 0)
                {
                    Result++;
                }
            }
            return Result;
        }

        public Int32 NumSelectedColumns()
        {
            Int32 Result = default;
            Int32 i = default;
            Result = 0;
            for (i = 1; i <= FRLData.FNrOfCols; i++)
            {
                if ((FRLData.Strings.get_ColAttrib(i) & 128) != 0)
                {
                    Result++;
                }
            }
            return Result;
        }

        public Boolean ReadFromXMLString(String InString, String DataID)
        {
            throw new ESDLError(Units.NorsaRen.GetLightEdMsg("TReportListView.ReadFromXMLString"));
        }

        public Boolean ReadFromXMLStream(TStream InStream, String DataID)
        {
            throw new ESDLError(Units.NorsaRen.GetLightEdMsg("TReportListView.ReadFromXMLStream"));
        }

        public Boolean ReadFromOpenXMLFile(ref Text InFile, String DataID)
        {
            throw new ESDLError(Units.NorsaRen.GetLightEdMsg("TReportListView.ReadFromOpenXMLFile"));
        }

        public void RemoveRow(Int32 r)
        {
            Int32 i = default;
            Boolean t = default;
            if (r >= 1 && r <= FRLData.FNrOfRows)
            {
                // The only row left is blanked cell by cell from column 0 and the count set to
                // zero instead of being deleted, since the grid keeps a row below its headers.
                if (FRLData.FNrOfRows > 1)
                {
                    // With painting held off, the storage row is removed and RowCount shrinks to
                    // the value EnsureMinRowCount gives for the remaining rows.
                    t = FSuppressPaint;
                    FSuppressPaint = true;
                    FRLData.Strings.RemoveRow(r);
                    FRLData.FNrOfRows--;
                    base.RowCount = Units.NorsaRen.EnsureMinRowCount(FRLData.FNrOfRows + FixedRows, FixedRows);
                    SuppressPaint = t;
                    ChangedSetup();
                }
                else
                {
                    t = FSuppressPaint;
                    FSuppressPaint = true;
                    for (i = 0; i <= FRLData.FNrOfCols; i++)
                    {
                        ShortString Empty = default;
                        Empty.Data = new Byte[] { 0 };
                        FRLData.Strings.set_Elem(i, r, Empty);
                    }
                    SuppressPaint = t;
                    FRLData.FNrOfRows = 0;
                }
            }
        }

        /// <summary>
        /// Walks from the last row upwards, so removing a row never shifts one not yet checked. A
        /// row counts as empty when every column from 0 to NrOfColumns is empty. Example: of 5 rows
        /// with rows 2 and 4 empty, row 4 goes first, then row 2.
        /// </summary>
        public void RemoveEmptyRows()
        {
            Int32 i = default;
            Int32 r = default;
            Boolean j = default;
            r = FRLData.NrOfRows;
            while (r >= 1)
            {
                j = true;
                i = 0;
                while (j && i <= FRLData.NrOfColumns)
                {
                    if (StrDiffers(ShortStrToStr(FRLData.Strings.get_Elem(i, r).Data), ""))
                    {
                        j = false;
                    }
                    i++;
                }
                if (j)
                {
                    RemoveRow(r);
                }
                r--;
            }
        }

        public Boolean get_RowSelected(Int32 r)
        {
            return GetRowSelect(r);
        }

        public void set_RowSelected(Int32 r, Boolean value)
        {
            SetRowSelect(r, value);
        }

        /// <summary>
        /// Column is 1-based; in a check column each row's flag becomes "X" or a space with the
        /// rest of the text kept, and empty cells become a single flag, so they show a box
        /// afterwards. Non-check columns are ignored, and painting is held off and restored for one
        /// repaint.
        /// </summary>
        public void SetAllCheckmarksOfCol(Int32 Column, Boolean Checked)
        {
            Int32 i = default;
            Boolean holdSuppPaint = default;
            if (FRLData.FColChecked[Column - 1])
            {
                holdSuppPaint = FSuppressPaint;
                FSuppressPaint = true;
                for (i = 1; i <= FRLData.FNrOfRows; i++)
                {
                    String r;
                    ShortString s = FRLData.Strings.get_Elem(Column, i);
                    r = ShortStrToStr(s.Data);
                    if (Checked)
                    {
                        if (((r != null) ? r.Length : 0) == 0)
                        {
                            r = "X";
                        }
                        else
                        {
                            r = ReplaceFirstChar(r, 'X');
                        }
                    }
                    else
                    {
                        if (((r != null) ? r.Length : 0) == 0)
                        {
                            r = " ";
                        }
                        else
                        {
                            r = ReplaceFirstChar(r, ' ');
                        }
                    }
                    FRLData.Strings.set_Elem(Column, i, StrToShortStr(r));
                }
                SuppressPaint = holdSuppPaint;
            }
        }

        /// <summary>
        /// Empty cells become "X", a leading "X" becomes a space, and any other first character
        /// becomes "X".
        /// </summary>
        public void InvertAllCheckmarksOfCol(Int32 Column)
        {
            Int32 i = default;
            Boolean holdSuppPaint = default;
            if (FRLData.FColChecked[Column - 1])
            {
                holdSuppPaint = FSuppressPaint;
                FSuppressPaint = true;
                for (i = 1; i <= FRLData.FNrOfRows; i++)
                {
                    String r;
                    ShortString s = FRLData.Strings.get_Elem(Column, i);
                    r = ShortStrToStr(s.Data);
                    if (((r != null) ? r.Length : 0) == 0)
                    {
                        r = "X";
                    }
                    else if (r[0] == 'X')
                    {
                        r = ReplaceFirstChar(r, ' ');
                    }
                    else
                    {
                        r = ReplaceFirstChar(r, 'X');
                    }
                    FRLData.Strings.set_Elem(Column, i, StrToShortStr(r));
                }
                SuppressPaint = holdSuppPaint;
            }
        }

        [Browsable(false)] public Int32 InterRowIndicatorPos
        {
            get
            {
                return FInterRowIndi;
            }
            set => SetInterRowIndi(value);
        }

        public void SaveAsXMLFile(String FName, String DataID)
        {
            throw new ESDLError(Units.NorsaRen.GetLightEdMsg("TReportListView.SaveAsXMLFile"));
        }

        [Browsable(false)] public Int32 SecondarySortColumn
        {
            get
            {
                return GetSortColumnSec();
            }
            set => SetSortColumnSec(value);
        }

        /// <summary>
        /// Sets bit 128 on every column's attribute byte and raises ChangedSelection.
        /// </summary>
        public void SelectAllColumns()
        {
            Int32 i = default;
            Boolean holdSuppPaint = default;
            holdSuppPaint = FSuppressPaint;
            for (i = 1; i <= FRLData.FNrOfCols; i++)
            {
                FRLData.Strings.set_ColAttrib(i, (Byte)(FRLData.Strings.get_ColAttrib(i) | 128u));
            }
            SuppressPaint = holdSuppPaint;
            ChangedSelection();
        }

        /// <summary>
        /// Marks every row with painting held off, repaints once on restore if painting was on, and
        /// raises ChangedSelection.
        /// </summary>
        public void SelectAllRows()
        {
            Int32 i = default;
            Boolean holdSuppPaint = default;
            holdSuppPaint = FSuppressPaint;
            FSuppressPaint = true;
            for (i = 1; i <= FRLData.FNrOfRows; i++)
            {
                FRLData.Strings.set_RowAttrib(i, (Byte)(FRLData.Strings.get_RowAttrib(i) | 128u));
            }
            SuppressPaint = holdSuppPaint;
            ChangedSelection();
        }

        /// <summary>
        /// Grid coordinates: rows count the header rows and columns start at 0.
        /// </summary>
        [Browsable(false)] public TRect Selection
        {
            get
            {
                return base.Selection;
            }
            set => base.Selection = value;
        }

        [Browsable(false)] public TInplaceEdit InplaceEditor
        {
            get
            {
                return base.InplaceEditor;
            }
        }

        /// <summary>
        /// Col and ColSec are 1-based data columns; they and the direction are stored in FRLData,
        /// where DrawCell reads them for the header arrow and LastSortColumn and LastSortOrder
        /// report them, before the string array is sorted and the grid repainted.
        /// </summary>
        public void Sort(Int32 Col, Int32 ColSec, Boolean Ascending)
        {
            FRLData.FSortColumn = Col;
            FRLData.FSortColumnSec = ColSec;
            FRLData.FSortOrder = Ascending;
            FRLData.Strings.Sort(Col, ColSec, Ascending);
            Paint();
        }

        /// <summary>
        /// -1 marks no sort column, so DrawCell draws no arrow; then Strings.UnSort runs and the
        /// grid is repainted.
        /// </summary>
        public void UnSort()
        {
            FRLData.FSortColumn = -1;
            FRLData.FSortColumnSec = -1;
            FRLData.Strings.UnSort();
            Paint();
        }

        [Browsable(false)] public Boolean SuppressPaint
        {
            get
            {
                return FSuppressPaint;
            }
            set => SetSuppressPaint(value);
        }

        public void WriteToOpenXMLFile(ref Text OutFile, Boolean CreateHeader, String DataID)
        {
            throw new ESDLError(Units.NorsaRen.GetLightEdMsg("TReportListView.WriteToOpenXMLFile"));
        }

        public void WriteToXMLStream(TStream OutStream, Boolean CreateHeader, String DataID)
        {
            throw new ESDLError(Units.NorsaRen.GetLightEdMsg("TReportListView.WriteToXMLStream"));
        }

        /// <summary>
        /// Setting NrOfColumns or NrOfRows resizes storage and grid together through SetNrCols or
        /// SetNrRows.
        /// </summary>
        [Browsable(true)] public Int32 NrOfColumns
        {
            get
            {
                return GetNrCols();
            }
            set => SetNrCols(value);
        }

        [Browsable(true)] public Int32 NrOfRows
        {
            get
            {
                return GetNrRows();
            }
            set => SetNrRows(value);
        }

        [Browsable(true), DefaultValue((short)0)] public TAlign Align
        {
            get
            {
                return base.Align;
            }
            set => base.Align = value;
        }

        public TAnchors get_Anchors()
        {
            return base.Anchors;
        }

        public void set_Anchors(TAnchors Value)
        {
            base.Anchors = Value;
        }

        public Boolean stored_Anchors()
        {
            return base.stored_Anchors();
        }

        [Browsable(true)] public TSizeConstraints Constraints
        {
            get
            {
                return base.Constraints;
            }
            [param: In]
            set => base.Constraints = value;
        }

        public TBiDiMode get_BiDiMode()
        {
            return base.BiDiMode;
        }

        public void set_BiDiMode(TBiDiMode Value)
        {
            base.BiDiMode = Value;
        }

        public Boolean stored_BiDiMode()
        {
            return base.stored_BiDiMode();
        }

        [Browsable(true), DefaultValue((short)(-1))] public Boolean ParentBiDiMode
        {
            get
            {
                return base.ParentBiDiMode;
            }
            set => base.ParentBiDiMode = value;
        }

        [DefaultValue((short)(-12)), Browsable(true)]
        public TCursor DragCursor
        {
            get
            {
                return base.DragCursor;
            }
            set => base.DragCursor = value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TEndDragEvent get_OnEndDock()
        {
            return base.OnEndDock;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndDock(TEndDragEvent Value)
        {
            base.OnEndDock = Value;
        }

        [Browsable(true), DefaultValue((short)0)]
        public TDragKind DragKind
        {
            get
            {
                return base.DragKind;
            }
            set => base.DragKind = value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TStartDockEvent get_OnStartDock()
        {
            return base.OnStartDock;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStartDock(TStartDockEvent Value)
        {
            base.OnStartDock = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TStartDragEvent get_OnStartDrag()
        {
            return base.OnStartDrag;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStartDrag(TStartDragEvent Value)
        {
            base.OnStartDrag = Value;
        }

        [DefaultValue((short)0), Browsable(true)]
        public TDragMode DragMode
        {
            get
            {
                return base.DragMode;
            }
            set => base.DragMode = value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDragDropEvent get_OnDragDrop()
        {
            return base.OnDragDrop;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragDrop(TDragDropEvent Value)
        {
            base.OnDragDrop = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TDragOverEvent get_OnDragOver()
        {
            return base.OnDragOver;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDragOver(TDragOverEvent Value)
        {
            base.OnDragOver = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TEndDragEvent get_OnEndDrag()
        {
            return base.OnEndDrag;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnEndDrag(TEndDragEvent Value)
        {
            base.OnEndDrag = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TContextPopupEvent get_OnContextPopup()
        {
            return base.OnContextPopup;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnContextPopup(TContextPopupEvent Value)
        {
            base.OnContextPopup = Value;
        }

        [Browsable(true)] public Boolean AutoAdvance
        {
            get
            {
                return FAutoAdvance;
            }
            set => FAutoAdvance = value;
        }

        [Browsable(true), DefaultValue((short)1)]
        public TBorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }
            set => base.BorderStyle = value;
        }

        public TColor get_Color()
        {
            return base.Color;
        }

        public void set_Color(TColor Value)
        {
            base.Color = Value;
        }

        public Boolean stored_Color()
        {
            return base.stored_Color();
        }

        [Browsable(true)] public TColor ColorHigh
        {
            get
            {
                return FHiLgtColor;
            }
            set => SetColorHi(value);
        }

        [Browsable(true)] public TColor ColorText
        {
            get
            {
                return FColorNormal;
            }
            set => SetColorNormal(value);
        }

        [Browsable(true)] public TColor ColorBkgdNormal
        {
            get
            {
                return FRColorNormal;
            }
            set => SetRColorNormal(value);
        }

        [Browsable(true)] public TColor ColorBkgdShaded
        {
            get
            {
                return FRColorShaded;
            }
            set => SetRColorShaded(value);
        }

        [Browsable(true)] public TColor ColorColumnHd
        {
            get
            {
                return FColHdColor;
            }
            set => SetColHdColor(value);
        }

        [Browsable(true)] public TColor ColorColumnHdText
        {
            get
            {
                return FColHdTxtColor;
            }
            set => SetColHdTxtColor(value);
        }

        [Browsable(true)] public TColor ColorCommonHd
        {
            get
            {
                return FComHdColor;
            }
            set => SetComHdColor(value);
        }

        [Browsable(true)] public TColor ColorCommonHdText
        {
            get
            {
                return FComHdTxtColor;
            }
            set => SetComHdTxtColor(value);
        }

        [Browsable(true)] public TColor ColorEmptyMsg
        {
            get
            {
                return FColorEmptyMsg;
            }
            set => SetColorEmptyMsg(value);
        }

        [Browsable(true)] public TColor ColorHighText
        {
            get
            {
                return FHiLgtTextColor;
            }
            set => SetColorHiText(value);
        }

        [Browsable(true)] public TColor ColorSelectedRow
        {
            get
            {
                return FSelRowColor;
            }
            set => SetColorSelectedRow(value);
        }

        [Browsable(true)] public TColor ColorSelectedRowText
        {
            get
            {
                return FSelRowTextColor;
            }
            set => SetColorSelectedRowText(value);
        }

        [Browsable(true)] public TColor ColorSelectedCol
        {
            get
            {
                return FSelColColor;
            }
            set => SetColorSelectedCol(value);
        }

        [Browsable(true)] public TColor ColorSelectedColText
        {
            get
            {
                return FSelColTextColor;
            }
            set => SetColorSelectedColText(value);
        }

        [Browsable(true)] public TColor ColorSelectedBoth
        {
            get
            {
                return FSelBothColor;
            }
            set => SetColorSelectedBoth(value);
        }

        [Browsable(true)] public TColor ColorSelectedBothText
        {
            get
            {
                return FSelBothTextColor;
            }
            set => SetColorSelectedBothText(value);
        }

        [Browsable(true)] public String CommonHeader
        {
            get
            {
                return GetCommonHeader();
            }
            set => SetCommonHeader(value);
        }

        [Browsable(true)] public TAlignment CommonHeaderAlignment
        {
            get
            {
                return FHeaderAlignment;
            }
            set => SetHdAlign(value);
        }

        [Browsable(true)] public Boolean CommonHeaderVisible
        {
            get
            {
                return FComHdVis;
            }
            set => SetComHdVis(value);
        }

        [Browsable(true)] public Boolean ColumnHeadersVisible
        {
            get
            {
                return FColHdVis;
            }
            set => SetColHdVis(value);
        }

        public Boolean get_Ctl3D()
        {
            return base.Ctl3D;
        }

        public void set_Ctl3D(Boolean Value)
        {
            base.Ctl3D = Value;
        }

        public Boolean stored_Ctl3D()
        {
            return base.stored_Ctl3D();
        }

        [DefaultValue((short)(-1)), Browsable(true)] public Boolean ParentCtl3D
        {
            get
            {
                return base.ParentCtl3D;
            }
            set => base.ParentCtl3D = value;
        }

        [Browsable(true)] public Int32 DefaultColWidth
        {
            get
            {
                return GetDefColWidth();
            }
            set => SetDefColWidth(value);
        }

        [Browsable(true)] public Int32 DefaultRowHeight
        {
            get
            {
                return GetDefRowHeight();
            }
            set => SetDefRowHeight(value);
        }

        [Browsable(true), DefaultValue((short)(-1))] public Boolean DefaultDrawing
        {
            get
            {
                return base.DefaultDrawing;
            }
            set => base.DefaultDrawing = value;
        }

        [Browsable(true)] public String EmptyMessage
        {
            get
            {
                return FEmptyMsg;
            }
            set => SetEmptyMsg(value);
        }

        /// <summary>
        /// Reads FEnabled, the copy DrawCell uses, and sets through SetEnabled, which also
        /// refreshes the grid.
        /// </summary>
        [Browsable(true)] public Boolean Enabled
        {
            get
            {
                return FEnabled;
            }
            set => SetEnabled(value);
        }

        /// <summary>
        /// Same field as ColorColumnHd: FixedColor reads and sets the column header colour.
        /// </summary>
        [Browsable(true)] public TColor FixedColor
        {
            get
            {
                return FColHdColor;
            }
            set => SetColHdColor(value);
        }

        public TFont get_Font()
        {
            return base.Font;
        }

        public void set_Font(TFont Value)
        {
            base.Font = Value;
        }

        public Boolean stored_Font()
        {
            return base.stored_Font();
        }

        [Browsable(true)] public Boolean HighLightBold
        {
            get
            {
                return FHiLgtBold;
            }
            set => SetHighLightBold(value);
        }

        [Browsable(true)] public int HighLightRow
        {
            get
            {
                return FHiLgtRow;
            }
            set => SetHighLightRow(value);
        }

        [Browsable(true)] public int HighLightColumn
        {
            get
            {
                return FHiLgtColumn;
            }
            set => SetHighLightColumn(value);
        }

        [Browsable(true)] public TColor InterRowIndicatorColor
        {
            get
            {
                return FInterRowColor;
            }
            set => SetInterRowColor(value);
        }

        [Browsable(true)] public int InterRowIndicatorWidth
        {
            get
            {
                return FInterRowWidth;
            }
            set => SetInterRowWidth(value);
        }

        /// <summary>
        /// A 1-based data column, unlike the grid's 0-based LeftCol; TopRow below stays a grid row
        /// that counts header rows.
        /// </summary>
        [Browsable(true)] public int LeftCol
        {
            get
            {
                return GetLeftCol();
            }
            set => SetLeftCol(value);
        }

        [Browsable(true), DefaultValue((short)31)]
        public TGridOptions Options
        {
            get
            {
                return base.Options;
            }
            set => base.Options = value;
        }

        [Browsable(true), DefaultValue((short)0)] public Boolean ParentColor
        {
            get
            {
                return base.ParentColor;
            }
            set => base.ParentColor = value;
        }

        [DefaultValue((short)(-1)), Browsable(true)] public Boolean ParentShowHint
        {
            get
            {
                return base.ParentShowHint;
            }
            set => base.ParentShowHint = value;
        }

        [DefaultValue((short)(-1)), Browsable(true)] public bool ParentFont
        {
            get
            {
                return base.ParentFont;
            }
            set => base.ParentFont = value;
        }

        [Browsable(true)] public TPopupMenu PopupMenu
        {
            get
            {
                return base.PopupMenu;
            }
            set => base.PopupMenu = value;
        }

        [Browsable(true)] public int RowSelectMode
        {
            get
            {
                return FRowSelectMode;
            }
            set => SetRowSelectMode(value);
        }

        [Browsable(true)] public int RowColPattern
        {
            get
            {
                return FRowColPattern;
            }
            set => SetColPattern(value);
        }

        public Boolean get_ShowHint()
        {
            return base.ShowHint;
        }

        public void set_ShowHint(Boolean Value)
        {
            base.ShowHint = Value;
        }

        public Boolean stored_ShowHint()
        {
            return base.stored_ShowHint();
        }

        [Browsable(true), DefaultValue((short)(-1))] public TTabOrder TabOrder
        {
            get
            {
                return base.TabOrder;
            }
            set => base.TabOrder = value;
        }

        [Browsable(true), DefaultValue((short)3)]
        public TScrollStyle ScrollBars
        {
            get
            {
                return base.ScrollBars;
            }
            set => base.ScrollBars = value;
        }

        [Browsable(true)] public Boolean ShowEmptyCheckBoxes
        {
            get
            {
                return FShowEmptyCBx;
            }
            set => SetShowEmptyCBx(value);
        }

        [Browsable(true)] public Boolean FixedFirstColumn
        {
            get
            {
                return FFixedColOne;
            }
            set => SetFixedColOne(value);
        }

        /// <summary>
        /// Checked by MouseDown before a header click sorts; changing it needs no repaint.
        /// </summary>
        [Browsable(true)] public Boolean SortEnabled
        {
            get
            {
                return FSortEnabled;
            }
            set => FSortEnabled = value;
        }

        [Browsable(true)] public int TopRow
        {
            get
            {
                return GetTopRow();
            }
            set => SetTopRow(value);
        }

        [Browsable(true)] public Boolean UseCtrlForMultiSel
        {
            get
            {
                return FCtrlForMultiSel;
            }
            set => FCtrlForMultiSel = value;
        }

        public Boolean get_Visible()
        {
            return base.Visible;
        }

        public void set_Visible(Boolean Value)
        {
            base.Visible = Value;
        }

        public Boolean stored_Visible()
        {
            return base.stored_Visible();
        }

        [Browsable(true)] public int VisibleColCount
        {
            get
            {
                return base.VisibleColCount;
            }
        }

        [Browsable(true)] public int VisibleRowCount
        {
            get
            {
                return base.VisibleRowCount;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TGetEditEvent get_OnGetEditText()
        {
            return FOnGetEditText;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetEditText(TGetEditEvent Value)
        {
            FOnGetEditText = Value;
        }

        /// <summary>
        /// Each event holds a single handler: add replaces any handler already set, and remove
        /// clears it only when the given delegate equals the current one, otherwise nothing
        /// changes. The events further down follow the same pattern.
        /// </summary>
        public event TGetEditEvent OnGetEditText
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => set_OnGetEditText(value);

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnGetEditText(), value))
                {
                    set_OnGetEditText(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TSetEditEvent get_OnSetEditText()
        {
            return FOnSetEditText;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSetEditText(TSetEditEvent Value)
        {
            FOnSetEditText = Value;
        }

        public event TSetEditEvent OnSetEditText
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => set_OnSetEditText(value);

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnSetEditText(), value))
                {
                    set_OnSetEditText(null);
                }
            }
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
        public TMouseWheelEvent get_OnMouseWheel()
        {
            return base.OnMouseWheel;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseWheel(TMouseWheelEvent Value)
        {
            base.OnMouseWheel = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseWheelUpDownEvent get_OnMouseWheelDown()
        {
            return base.OnMouseWheelDown;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value)
        {
            base.OnMouseWheelDown = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMouseWheelUpDownEvent get_OnMouseWheelUp()
        {
            return base.OnMouseWheelUp;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value)
        {
            base.OnMouseWheelUp = Value;
        }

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
        public Boolean stored_OnClick()
        {
            return base.stored_OnClick();
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TCheckStateChangeEvent get_OnCheckedChange()
        {
            return FOnChkStChange;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnCheckedChange(TCheckStateChangeEvent Value)
        {
            FOnChkStChange = Value;
        }

        public event TCheckStateChangeEvent OnCheckedChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => set_OnCheckedChange(value);

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnCheckedChange(), value))
                {
                    set_OnCheckedChange(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRequestEditFormatEvent get_OnRequestEditFormat()
        {
            return FOnRequestEdFmt;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnRequestEditFormat(TRequestEditFormatEvent Value)
        {
            FOnRequestEdFmt = Value;
        }

        public event TRequestEditFormatEvent OnRequestEditFormat
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => set_OnRequestEditFormat(value);

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnRequestEditFormat(), value))
                {
                    set_OnRequestEditFormat(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnSelectedChange()
        {
            return FOnSelectedChange;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSelectedChange(TNotifyEvent Value)
        {
            FOnSelectedChange = Value;
        }

        public event TNotifyEvent OnSelectedChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => set_OnSelectedChange(value);

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnSelectedChange(), value))
                {
                    set_OnSelectedChange(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TRenderCellEvent get_OnBeforeRenderCell()
        {
            return FOnBefRenderCell;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnBeforeRenderCell(TRenderCellEvent Value)
        {
            FOnBefRenderCell = Value;
        }

        public event TRenderCellEvent OnBeforeRenderCell
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => set_OnBeforeRenderCell(value);

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnBeforeRenderCell(), value))
                {
                    set_OnBeforeRenderCell(null);
                }
            }
        }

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

        public event TBeforeSortExchgEvent OnBeforeSortExchange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => set_OnBeforeSortExchange(value);

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnBeforeSortExchange(), value))
                {
                    set_OnBeforeSortExchange(null);
                }
            }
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

        public event TBeforeHTMLExportEvent OnBeforeHTMLExport
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => set_OnBeforeHTMLExport(value);

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnBeforeHTMLExport(), value))
                {
                    set_OnBeforeHTMLExport(null);
                }
            }
        }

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
            add => set_OnChange(value);

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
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
            add => set_OnChangeSetup(value);

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnChangeSetup(), value))
                {
                    set_OnChangeSetup(null);
                }
            }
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
        public TDrawCellEvent get_OnDrawCell()
        {
            return base.OnDrawCell;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnDrawCell(TDrawCellEvent Value)
        {
            base.OnDrawCell = Value;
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

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TGetEditEvent get_OnGetEditMask()
        {
            return base.OnGetEditMask;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetEditMask(TGetEditEvent Value)
        {
            base.OnGetEditMask = Value;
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
        public TOnPercentDoneEvent get_OnPercentDone()
        {
            return FOnPercentDone;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPercentDone(TOnPercentDoneEvent Value)
        {
            FOnPercentDone = Value;
        }

        public event TOnPercentDoneEvent OnPercentDone
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => set_OnPercentDone(value);

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnPercentDone(), value))
                {
                    set_OnPercentDone(null);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMovedEvent get_OnRowMoved()
        {
            return base.OnRowMoved;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnRowMoved(TMovedEvent Value)
        {
            base.OnRowMoved = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TSelectCellEvent get_OnSelectCell()
        {
            return base.OnSelectCell;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnSelectCell(TSelectCellEvent Value)
        {
            base.OnSelectCell = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnTopLeftChanged()
        {
            return base.OnTopLeftChanged;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnTopLeftChanged(TNotifyEvent Value)
        {
            base.OnTopLeftChanged = Value;
        }
    }
}
//end unit NorsaRen
