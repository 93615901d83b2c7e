/*
 * Tests for the report list, the table editor and the two numeric input boxes. Each control sits
 * on a TForm and is driven by messages sent with Perform. Modal editors and popup menus take keys
 * queued in advance with Forms.Application.PostInput, so the keys must be posted before the call
 * that opens the window. Results are read from cell data, from texts caught in OnBeforeRenderCell
 * after ProcessMessages, from canvas pixels and from the clipboard. All four classes share the
 * "host input" collection, so xUnit does not run them in parallel, and the helpers in
 * ReportListViewTests are used by the other classes too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelsaRel;
using BelvoRo;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using GalroLix;
using NorsaRen;
using Xunit;
using ZaldeVia;

namespace Components.Tests
{
    /// <summary>The report list (TReportListView over TRLData), hosted on a form and driven through Perform.</summary>
    [Collection("host input")]
    public class ReportListViewTests
    {
        /// <summary>
        /// Builds ShortString bytes: a length byte followed by the Latin-1 characters, so "ab"
        /// becomes {2, 'a', 'b'}.
        /// </summary>
        internal static ShortString S(string s)
        {
            var b = new byte[s.Length + 1];
            b[0] = (byte)s.Length;
            Encoding.Latin1.GetBytes(s, 0, s.Length, b, 1);
            return new ShortString { Data = b };
        }

        /// <summary>
        /// Reverse of S: reads d[0] characters starting at index 1.
        /// </summary>
        internal static string T(byte[] d) => Encoding.Latin1.GetString(d, 1, d[0]);
        /// <summary>
        /// Reads one pixel of the control's canvas as an int colour.
        /// </summary>
        internal static int Px(TControl c, int x, int y) => (int)c.Canvas.get_Pixels(x, y);

        /// <summary>
        /// Button down carries the left-button flag 1 together with keys (4 adds Shift), while
        /// button up carries keys only.
        /// </summary>
        internal static void Click(TControl f, int x, int y, int keys = 0)
        {
            f.Perform(Messages.WM_LBUTTONDOWN, 1 | keys, Messages.MakeLParam(x, y));
            f.Perform(Messages.WM_LBUTTONUP, keys, Messages.MakeLParam(x, y));
        }

        /// <summary>
        /// Queues one WM_CHAR per character; they are consumed later by the modal loop of the
        /// window being tested.
        /// </summary>
        internal static void PostText(string s)
        {
            foreach (char ch in s) Forms.Application.PostInput(Messages.WM_CHAR, ch, 0);
        }

        /// <summary>A 3-column list of 4 rows (names, values, a third column) on a form, at its top left.</summary>
        static TReportListView NewList(out TForm form)
        {
            // Column 3 stays empty and has no header. Values are r × 1.5 with invariant
            // formatting: "1.5", "3", "4.5", "6".
            form = new TForm(null);
            form.SetBounds(0, 0, 400, 250);
            var g = new TReportListView(form) { Parent = form };
            g.SetBounds(0, 0, 360, 200);
            g.NrOfColumns = 3;
            g.NrOfRows = 4;
            string[] names = { "gamma", "alpha", "delta", "beta" };
            for (int r = 1; r <= 4; r++)
            {
                g.set_Elem(1, r, S(names[r - 1]));
                g.set_Elem(2, r, S((r * 1.5).ToString(System.Globalization.CultureInfo.InvariantCulture)));
            }
            g.set_Header(1, new TNameStrType(S("Name").Data));
            g.set_Header(2, new TNameStrType(S("Value").Data));
            return g;
        }

        /// <summary>
        /// Empty cells add an empty name, which shows as a double space in the joined result.
        /// </summary>
        static string Col1(TReportListView g)
        {
            var sb = new StringBuilder();
            for (int r = 1; r <= g.NrOfRows; r++) sb.Append(T(g.get_Elem(1, r).Data)).Append(' ');
            return sb.ToString().Trim();
        }

        [Fact]
        public void ContentHeadersRowsAndEmptyRows()
        {
            var g = NewList(out _);
            Assert.Equal("Value", T(g.get_Header(2).Data));
            // With true, "VAL" finds the column headed "Value"; with false, "val" finds none and
            // -1 is returned.
            Assert.Equal(2, g.ColumnIndex("VAL", true));
            Assert.Equal(-1, g.ColumnIndex("val", false));
            // Row 3 holds 3 × 1.5 = 4.5, read back as a number.
            Assert.Equal(4.5, g[2, 3]);
            // InsertRow returns the index of the new, empty row.
            Assert.Equal(3, g.InsertRow(3));
            Assert.Equal("gamma alpha  delta beta", Col1(g));
            g.RemoveEmptyRows();   // the empty row inserted above goes
            Assert.Equal("gamma alpha delta beta", Col1(g));
            g.RemoveRow(1);
            Assert.Equal(3, g.NrOfRows);
            Assert.Equal(4, g.AddRow());
            g.CommonHeaderVisible = true;     // two header rows over two data rows
            // The list keeps rows alpha and delta, so removing row 1 leaves only delta.
            g.NrOfRows = 2;
            g.RemoveRow(1);
            Assert.Equal("delta", Col1(g));
        }

        [Fact]
        public void CheckMarkToggledByClickOnItsBox()
        {
            var g = NewList(out var form);
            g.set_IsCheckedColumn(3, true);
            string seen = null;
            g.OnCheckedChange += (s, state, col, row) => seen = $"{state} {col} {row}";
            g.CommonHeaderVisible = true;
            // Grid rows 0 and 1 are headers; with TopRow 3, grid row 2 shows data row 2, so
            // CellRect(2, 3) is the check box of data column 3, data row 2.
            g.TopRow = 3;                     // data row 2 is the first shown under the two header rows
            TRect box = g.CellRect(2, 3);
            Click(form, box.Left + 8, box.Top + 8);
            Assert.True(g.get_ElemChecked(3, 2));
            // The event reports the new state, then data column and data row.
            Assert.Equal("True 3 2", seen);
            Assert.Equal(1, g.CountCheckedElemsInCol(3));
            Click(form, box.Left + 8, box.Top + 8);
            Assert.False(g.get_ElemChecked(3, 2));
            g.CheckMarksReadOnly = true;
            Click(form, box.Left + 8, box.Top + 8);
            Assert.False(g.get_ElemChecked(3, 2));
            g.set_ColumnEditable(3, true);    // text typed into an empty check cell leaves it unchecked
            TRect c = g.CellRect(2, 4);
            // The click goes near the right edge, away from the check box, so the first click
            // selects the cell and the second opens the editor instead of toggling the mark.
            Click(form, c.Right - 5, c.Top + 5);
            Click(form, c.Right - 5, c.Top + 5);
            foreach (char ch in "ok\r") TWinControl.FocusedControl.Perform(Messages.WM_CHAR, ch, 0);
            Assert.Equal("ok", g.GetEditText(2, 4));
            Assert.False(g.get_ElemChecked(3, 3));
            g.set_ElemChecked(3, 4, true);
            // Fill writes text into every cell but keeps the check marks: only data row 3 stays
            // checked.
            g.Fill(S("x"));                   // the marks stay: the empty cell of data row 1 unchecked
            Assert.Equal(1, g.CountCheckedElemsInCol(3));
            Assert.True(g.get_ElemChecked(3, 4));
        }

        [Fact]
        public void RowSelectionUnderTwoHeaderRows()
        {
            var g = NewList(out var form);
            g.CommonHeaderVisible = true;   // grid rows 0 and 1 are headers
            g.RowSelectMode = 2;
            Click(form, 20, g.CellRect(0, 2).Top + 5);                 // data row 1
            // 4 is the Shift flag, so RowSelectMode 2 extends the selection from data row 1 to
            // data row 3.
            Click(form, 20, g.CellRect(0, 4).Top + 5, 4);              // Shift: to data row 3
            Assert.Equal("True True True False", $"{g.get_RowSelected(1)} {g.get_RowSelected(2)} {g.get_RowSelected(3)} {g.get_RowSelected(4)}");
            g.set_ColumnSelected(2, true);
            Assert.Equal(2, g.FirstSelectedColumn());
            g.DeselectAllRows();
            g.RowSelectMode = 1;
            Click(form, 20, g.CellRect(0, 4).Top + 5);
            // In RowSelectMode 1, Down moves the current row from 3 to 4, and the single selected
            // row moves with it.
            g.Perform(Messages.WM_KEYDOWN, Windows.VK_DOWN, 0);   // the mark follows the current row
            Assert.Equal(1, g.NumSelectedRows());
            Assert.Equal(4, g.FirstSelectedRow());
        }

        [Fact]
        public void HeaderClickSortsAndKeepsTheSelectedEntry()
        {
            var g = NewList(out var form);
            g.CommonHeaderVisible = true;
            Click(form, 20, g.CellRect(0, 4).Top + 5);   // "delta"
            int headerY = g.CellRect(0, 1).Top + 5;
            // Clicking grid row 1, the lower header row, sorts by column 1: the first click gives
            // descending order, the second ascending, and LastSortOrder is then true.
            Click(form, 20, headerY);
            Assert.Equal("gamma delta beta alpha", Col1(g));
            // Selection.Top - FixedRows + 1 turns the grid row into a data row; with two fixed
            // rows, grid row 2 is data row 1. The selected entry follows its row through the sort.
            Assert.Equal("delta", T(g.get_Elem(1, g.Selection.Top - g.FixedRows + 1).Data));
            Click(form, 20, headerY);
            Assert.Equal("alpha beta delta gamma", Col1(g));
            Assert.True(g.LastSortOrder);
            Assert.Equal(1, g.LastSortColumn);
            Assert.Equal("delta", T(g.get_Elem(1, g.Selection.Top - g.FixedRows + 1).Data));
        }

        [Fact]
        public void RenderingBandsHighlightPasswordsTruncationAndEmptyMessage()
        {
            var g = NewList(out _);
            g.set_Elem(1, 2, S("a name much too long for its column"));
            g.set_ColumnIsPwd(2, true);
            string drawn = null;
            g.OnBeforeRenderCell += (object s, int c, int r, ref TColor p, ref TColor b, ref TColor f, ref TFontStyles st, ref string t) => { if (c == 2 && r == 1) drawn = t; };
            g.HighLightRow = 3;
            Forms.Application.ProcessMessages();
            // The cell holds "1.5", three characters, yet six asterisks are drawn, so the mask
            // does not show the length.
            Assert.Equal("******", drawn);
            TRect r1 = g.CellRect(2, 1), r2 = g.CellRect(2, 2), r3 = g.CellRect(2, 3);
            // Pixels near the top right of each cell tell the background: data row 1 shaded, row 2
            // white and row 3 in the highlight colour.
            Assert.Equal(15786192, Px(g, r1.Right - 2, r1.Top + 2));   // data rows alternate shaded / normal
            Assert.Equal(0xFFFFFF, Px(g, r2.Right - 2, r2.Top + 2));
            Assert.Equal(13408614, Px(g, r3.Right - 2, r3.Top + 2));   // highlighted row
            TRect c = g.CellRect(0, 2);
            // True if any pixel in columns x0 to x1 of the cell, inside a 2-pixel margin, is not
            // white, meaning text was drawn there.
            bool Ink(int x0, int x1) { for (int x = x0; x < x1; x++) for (int y = c.Top + 2; y < c.Bottom - 2; y++) if (Px(g, x, y) != 0xFFFFFF) return true; return false; }
            Assert.True(Ink(c.Left, c.Left + 20));
            Assert.False(Ink(c.Right - 8, c.Right));   // cut with "..." short of the edge

            g.NrOfColumns = 2;
            g.FixedFirstColumn = true;   // silver, bevelled first column: grey right edge
            g.CommonHeaderVisible = true;
            Forms.Application.ProcessMessages();
            c = g.CellRect(0, 2);
            // The bevelled fixed first column draws a grey line at its right edge.
            Assert.Equal(0x808080, Px(g, c.Right - 1, c.Top + 5));
            TRect head = g.CellRect(1, 0);   // the common header spans the column after the fixed one too
            Assert.Equal(Graphics.ColorToRGB(TColor.clBtnFace), Px(g, head.Right - 3, head.Top + 2));

            var e = new TReportListView(null);
            e.SetBounds(0, 0, 200, 100);
            e.NrOfRows = 0;
            e.EmptyMessage = "no data";
            e.Repaint();
            bool msg = false;
            // In the empty 200 × 100 list, the message is looked for as black pixels in the middle
            // area.
            for (int x = 60; x < 140; x++) for (int y = 40; y < 80; y++) msg |= Px(e, x, y) == 0;
            Assert.True(msg);
        }

        [Fact]
        public void InPlaceEditingOfAnEditableColumn()
        {
            var g = NewList(out var form);
            g.set_ColumnEditable(2, true);
            string set = null;
            g.OnSetEditText += (s, col, row, v) => set = $"{col} {row} {v}";
            // CellRect(1, 2) is data column 2, data row 2; the event below reports 1 2 42, so its
            // column is the grid column.
            TRect c = g.CellRect(1, 2);
            Click(form, c.Left + 5, c.Top + 5);
            Click(form, c.Left + 5, c.Top + 5);   // a second click on the current cell opens the editor
            Assert.True(g.InplaceEditor.Visible);
            foreach (char ch in "42\r") TWinControl.FocusedControl.Perform(Messages.WM_CHAR, ch, 0);
            Assert.Equal("42", T(g.get_Elem(2, 2).Data));
            Assert.Equal("1 2 42", set);
            // The "7" and the Escape go to whatever control has the focus; the cell keeps 42 and
            // the editor ends hidden.
            foreach (char ch in "7\x1b") TWinControl.FocusedControl.Perform(Messages.WM_CHAR, ch, 0);   // Escape drops the edit
            Assert.Equal("42", T(g.get_Elem(2, 2).Data));
            Assert.False(g.InplaceEditor.Visible);
        }

        [Fact]
        public void DoubleClickOnHeaderBorderFitsTheColumn()
        {
            var g = NewList(out var form);
            g.set_Elem(1, 3, S("a rather longer name"));
            TRect h = g.CellRect(0, 0);
            // The mouse is first moved onto the right border of header column 0 so the
            // double-click there is taken as one on the border.
            form.Perform(Messages.WM_MOUSEMOVE, 0, Messages.MakeLParam(h.Right, h.Top + 5));
            form.Perform(Messages.WM_LBUTTONDBLCLK, 1, Messages.MakeLParam(h.Right, h.Top + 5));
            g.Canvas.Font = g.Font;
            // The fitted width is the width of the longest entry in the column's font plus 9
            // pixels.
            Assert.Equal(9 + g.Canvas.TextWidth("a rather longer name"), g.get_ColWidths(1));
        }

        [Fact]
        public void CopyToClipboardTabbedAndFixedWidth()
        {
            var g = NewList(out _);
            // With the header and tab separation, the header line is followed by an empty line
            // before the rows, and every row ends in "\n".
            g.CopyToClipBoard(1, 1, 2, 2, true, true);
            Assert.Equal("Name\tValue\n\ngamma\t1.5\nalpha\t3\n", Clipbrd.Clipboard().AsText);
            // This overload takes ";" as the separator and leaves the header out.
            g.CopyToClipBoard(1, 3, 2, 4, false, ";");
            Assert.Equal("delta;4.5\nbeta;6\n", Clipbrd.Clipboard().AsText);
            g.set_Elem(1, 1, S(new string('w', 130)));   // a cell over 127 characters widens its column
            g.CopyToClipBoard(1, 1, 2, 1, false, false);
            // Fixed-width output pads each cell and follows it with a blank; the 130-character
            // cell sets the width of column 1.
            Assert.Equal(new string('w', 130) + " 1.5 \n", Clipbrd.Clipboard().AsText);
        }

        [Fact]
        public void ColumnFormatDefaultValues()
        {
            var g = NewList(out _);
            void Fmt(string f) => g.set_ColumnFormat(1, new TColFmtString(S(f).Data));
            // The second argument is the number shown: "i]rix3" gives an integer of three digits,
            // 7 becoming "007"; "h]rix4" gives hexadecimal, 26 becoming "001A".
            Fmt("i]rix3");
            Assert.Equal("007", g.get_DefaultValue(1, 7));
            Fmt("h]rix4");
            Assert.Equal("001A", g.get_DefaultValue(1, 26));
            Fmt("f]rix");                     // no digit count after "rix": none
            Assert.Equal("7", g.get_DefaultValue(1, 7));
            // A choice list gives its first entry; "$pwd$8" gives an eight-character string; a
            // format with no "]" part gives an empty string.
            Fmt("c]yes|no");
            Assert.Equal("yes", g.get_DefaultValue(1, 1));
            Fmt("s]$pwd$8");
            Assert.Equal(8, g.get_DefaultValue(1, 1).Length);
            Fmt("plain");
            Assert.Equal("", g.get_DefaultValue(1, 1));
        }

        [Fact]
        public void RowEditorAnsweredOkAndCancel()
        {
            var g = NewList(out _);
            g.set_ColumnFormat(3, new TColFmtString(S("i]rix2").Data));
            g.OnRequestEditFormat += (object s, int c, int r, ref string f) => { if (c == 3 && r == 4) f = "d]later"; };
            // The row editor takes the queued keys: "omega" into the first field, Tab, then "9"
            // and Enter, which closes it with OK.
            PostText("omega");
            Forms.Application.PostInput(Messages.WM_KEYDOWN, Windows.VK_TAB, 0);
            PostText("9\r");
            Assert.Equal((int)TModalResult.mrOk, g.EditRowEntries(2, 40, 40));
            // Column 3 was left blank, so it gets its default, row 2 in the "i]rix2" format: "02".
            Assert.Equal("omega 9 02", $"{T(g.get_Elem(1, 2).Data)} {T(g.get_Elem(2, 2).Data)} {T(g.get_Elem(3, 2).Data)}");
            PostText("lost");
            // Closing the editor window answers Cancel and leaves the row as it was.
            Forms.Application.PostInput(Messages.WM_CLOSE, 0, 0);   // the window closed: Cancel
            Assert.Equal((int)TModalResult.mrCancel, g.EditRowEntries(4, 40, 40));
            Assert.Equal("beta", T(g.get_Elem(1, 4).Data));
            PostText("\r");
            // The handler swaps the format of cell (3, 4) to "d]later", so Enter alone writes its
            // default "later"; this overload is given the form to show.
            g.EditRowEntries(4, new TForm(null), 0, 0);
            Assert.Equal("later", T(g.get_Elem(3, 4).Data));
        }

        [Fact]
        public void AssignCopiesTableAndKeepsItsHooks()
        {
            var a = NewList(out _);
            var b = new TReportListView(null);
            b.Assign(a);
            int changes = 0;
            b.OnChange += s => changes++;
            b.set_Elem(1, 1, S("zeta"));
            // b is a copy: its own OnChange fires once for the one edit, and a keeps "gamma".
            Assert.Equal(1, changes);
            Assert.Equal("zeta alpha delta beta", Col1(b));
            Assert.Equal("gamma", T(a.get_Elem(1, 1).Data));
            var d = new TRLData(null);        // the store alone keeps its sort-key hook too
            // The store copied on its own still calls the sort-key hook during Sort.
            d.Assign(a.FRLData);
            int keys = 0;
            d.OnBeforeSortExchange += (object s, string key, ref string k) => keys++;
            d.Sort(1, 0, true);
            Assert.NotEqual(0, keys);
        }

        [Fact]
        public void EditionLimitsRefuse()
        {
            var g = NewList(out _);
            // 700 rows × 3 columns = 2100 cells is refused, and the row count stays 4.
            Assert.Throws<ESDLError>(() => g.NrOfRows = 700);   // 2100 cells
            Assert.Equal(4, g.NrOfRows);
            Assert.Throws<ESDLError>(() => g.SaveAsXMLFile("list.xml", "id"));
            Assert.Throws<ESDLError>(() => g.ReadFromXMLString("<x/>", "id"));
        }
    }

    /// <summary>The table editor (TNTabEd over a TDataTable): cells, marks, headings, structure, clipboard, popup menus.</summary>
    [Collection("host input")]
    public class TableEditorTests
    {
        /// <summary>
        /// Right button down with the right-button flag 2; the popup it opens takes the keys queued
        /// by MenuKeys, so those are posted first.
        /// </summary>
        static void RightClick(TControl f, int x, int y)
        {
            f.Perform(Messages.WM_RBUTTONDOWN, 2, Messages.MakeLParam(x, y));
            f.Perform(Messages.WM_RBUTTONUP, 0, Messages.MakeLParam(x, y));
        }

        /// <summary>Menu keys for the next popup: Down n times, then the others.</summary>
        static void MenuKeys(int down, params int[] keys)
        {
            for (int i = 0; i < down; i++) Forms.Application.PostInput(Messages.WM_KEYDOWN, Windows.VK_DOWN, 0);
            foreach (int k in keys) Forms.Application.PostInput(Messages.WM_KEYDOWN, k, 0);
        }

        static void Type(string s)
        {
            foreach (char ch in s) TWinControl.FocusedControl.Perform(Messages.WM_CHAR, ch, 0);
        }

        /// <summary>3 x 4 cells (column c, row r holds 10 c + r) on a form; headings in grid column 0 and 1 (attributes), row 0.</summary>
        static TNTabEd NewTable(out TForm form)
        {
            // Cell (c, r) holds 10c + r, so t[2, 3] is 23; data column c is grid column c + 1.
            form = new TForm(null);
            form.SetBounds(0, 0, 420, 260);
            var t = new TNTabEd(form) { Parent = form };
            t.SetBounds(0, 0, 400, 200);
            for (int c = 1; c <= 3; c++) for (int r = 1; r <= 4; r++) t[c, r] = 10 * c + r;
            return t;
        }

        static (int, int) At(TNTabEd t, int col, int row)
        {
            // The row is used as the grid row unchanged; data rows line up with grid rows while
            // only the heading row is fixed, and with the attribute row shown grid row 1 is that
            // row.
            TRect r = t.CellRect(col + 1, row);   // data column col is grid column col + 1
            return (r.Left + 5, r.Top + 5);
        }

        static Dictionary<(int, int), string> Drawn(TNTabEd t)
        {
            // Each call of OnBeforeRenderCell records its text under the reported (column, row);
            // the last drawing of a cell wins.
            var d = new Dictionary<(int, int), string>();
            t.OnBeforeRenderCell += (object s, int c, int r, ref string text, ref TColor ct, ref TColor cb, ref TFontStyles fs) => d[(c, r)] = text;
            return d;
        }

        static string N(TDTNameStr n) => ReportListViewTests.T(n.Data);

        [Fact]
        public void NumericAndNominalCellsWithPrecision()
        {
            var t = NewTable(out var form);
            var drawn = Drawn(t);
            t[1, 1] = 2.71828;
            // Precision 2 rounds 2.71828 to "2.72". The nominal IDs are numbered in order of
            // adding, so 2 draws "high".
            t.set_Precision(1, 2);
            t.Data.set_MScaleType(2, TMScaleType.stNominal);
            t.Data.AddNominalID(2, ReportListViewTests.S("low").Data);
            t.Data.AddNominalID(2, ReportListViewTests.S("high").Data);
            t[2, 1] = 2;
            t.set_IsEmpty(3, 1, true);
            Forms.Application.ProcessMessages();
            Assert.Equal("2.72", drawn[(1, 1)]);
            Assert.Equal("high", drawn[(2, 1)]);
            Assert.Equal("", drawn[(3, 1)]);

            var (x, y) = At(t, 2, 1);
            ReportListViewTests.Click(form, x, y);
            ReportListViewTests.Click(form, x, y);   // second click: the pick-list editor
            Type("z");                                // refused in a nominal column
            Assert.Equal("high", t.InplaceEditor.Text);
            // Up moves the pick list from "high" to "low", and Enter stores its number 1.
            TWinControl.FocusedControl.Perform(Messages.WM_KEYDOWN, Windows.VK_UP, 0);
            Type("\r");
            Assert.Equal(1, t[2, 1]);
            (x, y) = At(t, 1, 2);
            ReportListViewTests.Click(form, x, y);
            t.AutoAdvance = true;
            Type("abc\r");                            // typing opens the editor; text that is no number
            Assert.False(t.get_IsNumber(1, 2));
            // Selection.Top is a grid row: Enter moves from row 2 to row 3.
            Assert.Equal(3, t.Selection.Top);         // Enter, not each typed key, moves on
            Forms.Application.ProcessMessages();
            Assert.Equal("-nan-", drawn[(1, 2)]);
        }

        [Fact]
        public void MarksThroughTheDataPopup()
        {
            var t = NewTable(out var form);
            var (x, y) = At(t, 2, 3);
            ReportListViewTests.Click(form, x, y);
            // Down once selects Mark A, Right opens its submenu and Enter takes Range; the
            // selected range is the single cell (2, 3).
            MenuKeys(1, Windows.VK_RIGHT, Windows.VK_RETURN);           // Mark A > Range
            RightClick(form, x, y);
            MenuKeys(2, Windows.VK_RETURN, Windows.VK_DOWN, Windows.VK_RETURN);   // Mark B > Column
            RightClick(form, x, y);
            Assert.True(t.get_ElemMarkedA(2, 3));
            Assert.Equal(1, t.NrOfMarkedDataA());
            // Mark B > Column marks all four cells of column 2.
            Assert.Equal(4, t.NrOfMarkedDataB());
            Assert.True(t.IfColumnMarked(2));
            Assert.False(t.IfRowMarked(1) && t.IfColumnMarked(1));
            MenuKeys(5, Windows.VK_RETURN);                              // Unmark all
            RightClick(form, x, y);
            Assert.False(t.IfAnyMarked());
            t.MarkAllElemsB();
            // MarkAllElemsB marks all 3 × 4 = 12 cells.
            Assert.Equal(12, t.NrOfMarkedDataB());
        }

        [Fact]
        public void HeadingsAndAttributesThroughTheHeadingPopup()
        {
            var t = NewTable(out var form);
            int changed = 0;
            t.OnHeadingChanged += s => changed++;
            var (x, y) = At(t, 2, 0);
            MenuKeys(1, Windows.VK_RETURN);   // Change ID: the name editor under the heading
            RightClick(form, x, y);
            // The name editor opens with the column's current name, "C-2".
            Assert.Equal("C-2", ((TEdit)TWinControl.FocusedControl).Text);
            Type("Speed\r");
            Assert.Equal("Speed", N(t.get_ColName(2)));
            t.AttribColVisible = true;        // grid row 1 shows the column attributes
            Assert.Equal(2, t.FixedRows);
            (x, y) = At(t, 2, 1);
            MenuKeys(1, Windows.VK_RETURN);
            RightClick(form, x, y);
            // 300 exceeds 255 and is stored as 255; the name and the attribute edits each raise
            // OnHeadingChanged once.
            Type("300\r");                    // clamped to a byte
            Assert.Equal(255, t.get_ColAttrib(2));
            Assert.Equal(2, changed);
        }

        [Fact]
        public void StructureChanges()
        {
            var t = NewTable(out _);
            t.InsertRow(2);
            Assert.Equal(5, t.NrOfRows);
            // RowCount counts the heading row too: 5 data rows + 1.
            Assert.Equal(6, t.RowCount);
            // The old row 2 (values 12, 22, 32) moved to row 3.
            Assert.Equal(12, t[1, 3]);
            t.RemoveRow(2);
            t.InsertColumn(1);
            Assert.Equal(4, t.NrOfColumns);
            Assert.Equal(11, t[2, 1]);
            t.RemoveColumn(1);
            t.MirrorColumns();
            // Mirroring the columns puts column 3 first (31); mirroring the rows then puts row 4
            // first (34).
            Assert.Equal(31, t[1, 1]);
            t.MirrorRows();
            Assert.Equal(34, t[1, 1]);
            int setups = 0;
            t.OnChangeSetup += s => setups++;
            t.Redimension(2, 2);
            // 2 data columns plus the two heading columns is 4; 2 data rows plus the heading row
            // is 3.
            Assert.Equal(4, t.ColCount);
            Assert.Equal(3, t.RowCount);
            Assert.Equal(1, setups);          // raised once, after the resize
            t.NrOfColumns = 3;
            Assert.Equal(2, setups);
            t.NrOfRows = 3;
            Assert.Equal(3, setups);
            TComponentHelper.Of(t).ComponentState |= TComponentState.csLoading;
            t.Loaded();                       // streaming done: no longer loading
            Assert.False(t.ComponentState.Contains(TComponentState.csLoading));
        }

        [Fact]
        public void CopyPasteAndExternalPaste()
        {
            var t = NewTable(out var form);
            t.set_ElemMarkedA(1, 1, true);
            // The rectangle is in grid coordinates: grid columns 2 and 3 are data columns 1 and 2.
            t.Selection = new TRect { Left = 2, Top = 1, Right = 3, Bottom = 2 };   // data (1,1)..(2,2)
            var (x, y) = At(t, 1, 1);
            t.ClipboardUseFullPrec = false;
            t.set_Precision(1, 1);
            MenuKeys(7, Windows.VK_RETURN);   // Copy
            RightClick(form, x, y);
            // Column 1 is written with precision 1 and a leading blank, column 2 with the default
            // three decimals; cells are separated by tabs and rows end in "\r\n".
            Assert.Equal(" 11.0\t21.000\r\n 12.0\t22.000\r\n", Clipbrd.Clipboard().AsText);
            (x, y) = At(t, 2, 3);
            ReportListViewTests.Click(form, x, y);
            MenuKeys(8, Windows.VK_RETURN);   // Paste: enabled once something was copied
            RightClick(form, x, y);
            // The copied block is pasted with its top left at the current cell (2, 3), and the A
            // mark of (1, 1) is pasted along with it.
            Assert.Equal("11 21 12 22", $"{t[2, 3]} {t[3, 3]} {t[2, 4]} {t[3, 4]}");
            Assert.True(t.get_ElemMarkedA(2, 3));
            Clipbrd.Clipboard().AsText = "1.5\t-2\r\n3e2 4,5\r\n";
            (x, y) = At(t, 1, 1);
            ReportListViewTests.Click(form, x, y);
            MenuKeys(10, Windows.VK_RETURN);  // paste clipboard text
            RightClick(form, x, y);
            // External text may separate cells by tab or blank; "3e2" reads as 300 and "4,5" as
            // 4.5.
            Assert.Equal("1.5 -2 300 4.5", $"{t[1, 1]} {t[2, 1]} {t[1, 2]} {t[2, 2]}");
            Clipbrd.Clipboard().AsText = "1\t2\r\n3\t4\t5";   // the widest row is the last, with no line end after it
            int nc = 0, nr = 0;
            Assert.True(t.GetClipMatrixSize(ref nc, ref nr));
            Assert.Equal("3 2", $"{nc} {nr}");
        }

        [Fact]
        public void DataPopupCommands()
        {
            var t = NewTable(out var form);
            var (x, y) = At(t, 1, 1);
            ReportListViewTests.Click(form, x, y);
            MenuKeys(11, Windows.VK_RETURN);  // Select all
            RightClick(form, x, y);
            TRect s = t.Selection;
            // Select all covers grid columns 2 to 4 and grid rows 1 to 4, that is every data cell.
            Assert.Equal("2 1 4 4", $"{s.Left} {s.Top} {s.Right} {s.Bottom}");
            MenuKeys(12, Windows.VK_RETURN);  // Empty cells: toggles the empty flag
            RightClick(form, x, y);
            Assert.True(t.get_IsEmpty(3, 4));
            MenuKeys(6, Windows.VK_RETURN);   // Clear
            RightClick(form, x, y);
            Assert.Equal(0, t[3, 4]);
            // After Clear, the cell holds 0 as a number and no longer reads as empty.
            Assert.True(t.get_IsNumber(3, 4));
            MenuKeys(9, Windows.VK_RETURN);   // Read only: its box image shows the state
            RightClick(form, x, y);
            Assert.True(t.DataReadOnly);
            // Item 8's bitmap is read at one pixel: white once the read-only state is set, and 0
            // after the next popup opens.
            Assert.Equal(0xFFFFFF, (int)t.FPopupD.Items.get_Items(8).Bitmap.Canvas.get_Pixels(6, 7));
            RightClick(form, x, y);
            Assert.Equal(0, (int)t.FPopupD.Items.get_Items(8).Bitmap.Canvas.get_Pixels(6, 7));
            // Bit 5 (value 32) of the mask stands for item 6; 0xFFF with it cleared leaves Clear
            // listed but without effect.
            t.PopupDMask = 0xFFF & ~32;       // item 6 (Clear) off: chosen, it does nothing
            t[1, 1] = 5;
            MenuKeys(6, Windows.VK_RETURN);
            RightClick(form, x, y);
            Assert.Equal(5, t[1, 1]);
        }

        [Fact]
        public void CommentMemoOnTheCorner()
        {
            var t = NewTable(out var form);
            t.Comment = "old";
            TRect corner = t.CellRect(0, 0);
            RightClick(form, corner.Left + 5, corner.Top + 5);
            // Right-clicking the corner cell opens a memo holding the comment and focuses it.
            var memo = (TMemo)TWinControl.FocusedControl;
            Assert.True(memo.Visible);
            Assert.Equal("old", memo.Text);
            // Enter stores the memo text as the comment and hides the memo.
            Type("new note\r");
            Assert.Equal("new note", t.Comment);
            Assert.False(memo.Visible);
            RightClick(form, corner.Left + 5, corner.Top + 5);
            Type("x\x1b");                   // Escape keeps the comment
            Assert.Equal("new note", t.Comment);
        }

        [Fact]
        public void LayoutColumnWidthsAndAttributeRow()
        {
            var t = NewTable(out _);
            t.AttribColVisible = true;
            t[2, 4] = 123456.5;               // the last row: measured in table rows, not grid rows
            t.set_Precision(2, 1);
            t.Canvas.Font = t.Font;
            int w = t.AutoColWidth(2, false, 0);
            // The width is the text width of "123456.5", at precision 1, plus 8 pixels; the call
            // returns it and stores it as ColWidths(2).
            Assert.Equal(8 + t.Canvas.TextWidth("123456.5"), w);
            Assert.Equal(w, t.get_ColWidths(2));
            // Four data rows, the heading row and the attribute row make 6.
            Assert.Equal(6, t.RowCount);      // the attribute row is one more fixed row
        }

        [Fact]
        public void EditionLimitsRefuseAndPaintingGoesOn()
        {
            var t = NewTable(out _);
            var drawn = Drawn(t);
            // set_CellState, NrOfRows over 2000 cells, CopyContentsFrom and FindColIndex are all
            // refused with ESDLError, yet the table still paints afterwards.
            Assert.Throws<ESDLError>(() => t.set_CellState(1, 1, 2));
            Assert.Throws<ESDLError>(() => t.NrOfRows = 700);   // 2100 cells
            Assert.Equal(4, t.NrOfRows);
            t[1, 1] = 99;
            Forms.Application.ProcessMessages();
            // Without a precision set, 99 is drawn with three decimals.
            Assert.Equal("99.000", drawn[(1, 1)]);
            Assert.Throws<ESDLError>(() => t.CopyContentsFrom(new TNTabEd(null)));
            Assert.Throws<ESDLError>(() => t.FindColIndex(new TDTNameStr { Data = ReportListViewTests.S("C-3").Data }));
        }
    }

    /// <summary>The numeric edit box TNumIO: typed text checked against its format and range.</summary>
    [Collection("host input")]
    public class NumIOTests
    {
        static void Type(TControl c, string s)
        {
            foreach (char ch in s) c.Perform(Messages.WM_CHAR, ch, 0);
        }

        static TNumIO NewBox()
        {
            var form = new TForm(null);
            var n = new TNumIO(form) { Parent = form };
            // The box is focused so the typed characters are taken as input.
            n.SetFocus();
            return n;
        }

        [Fact]
        public void TypedTextValidatedRolledBackAndReadBack()
        {
            var n = NewBox();
            n.RangeLow = -5;
            n.RangeHigh = 100;
            n.InputFormat = TInFormat.itFloat;
            int changes = 0;
            n.OnChange = s => changes++;
            Type(n, "12.5");
            Assert.Equal(12.5, n.Value);
            // Each of the four typed characters gives a valid text and one OnChange.
            Assert.Equal(4, changes);
            Type(n, "x");                     // not a number: the last accepted text comes back
            Assert.Equal("12.5", n.Text);
            n.SelStart = 0;
            // With the caret at 0, typing "9" makes "912.5", above RangeHigh 100, so the text
            // rolls back without an OnChange.
            Type(n, "9");                     // 912.5 is out of range
            Assert.Equal("12.5", n.Text);
            Assert.Equal(4, changes);
            n.InputFormat = TInFormat.itFixPoint;
            n.FixPointDecPlaces = 2;
            n.Value = 3.14159;
            // Fixed point with two places writes 3.14159 as "3.14".
            Assert.Equal("3.14", n.Text);
            n.InputFormat = TInFormat.itInt;   // 3.14 is no integer: the box falls back to empty
            Assert.Equal("", n.Text);
            n.Text = "7";
            n.Text = "7.5";
            // "7.5" is no integer and is refused by the Text setter too, so Value stays 7.
            Assert.Equal(7, n.Value);
        }

        [Fact]
        public void CommaSeparatorsReadBack()
        {
            var n = NewBox();
            n.RangeHigh = 10;
            n.InputFormat = TInFormat.itFloat;
            n.DecPlaceSep = TDecPSep.tpsComma;
            n.Text = "2,5";
            Assert.Equal(2.5, n.Value);
            n.Text = "3.5";                   // a point is no separator here
            // With a comma as separator, "3.5" is refused and "2,5" stays.
            Assert.Equal("2,5", n.Text);
            n.DecPlaceSep = TDecPSep.tpsEither;
            n.Text = "7.25";
            Assert.Equal(7.25, n.Value);
        }

        [Fact]
        public void IntegerBasesRefuseButValueWritesHexText()
        {
            var n = NewBox();
            n.RangeHigh = 1000;
            n.Text = "12";
            // Switching to hexadecimal input is refused, yet setting Value writes eight hex
            // digits, 255 becoming "000000FF"; reading Value back then raises ESDLError.
            Assert.Throws<ESDLError>(() => n.InputFormat = TInFormat.itHex);
            n.Value = 255;
            Assert.Equal("000000FF", n.Text);
            Assert.Throws<ESDLError>(() => n.Value);
            n.InputFormat = TInFormat.itDynamic;
            n.Text = "";
            // Typing "$" into the empty box under itDynamic raises ESDLError.
            Assert.Throws<ESDLError>(() => Type(n, "$"));
        }
    }

    /// <summary>The owner-drawn numeric field TNumIO2: keys by CN_KEYDOWN, caret timer, buttons, colours, clipboard.</summary>
    [Collection("host input")]
    public class NumIO2Tests
    {
        /// <summary>
        /// Sends key down and key up for one virtual key.
        /// </summary>
        static void Key(TControl c, int vk)
        {
            c.Perform(Messages.WM_KEYDOWN, vk, 0);
            c.Perform(Messages.WM_KEYUP, vk, 0);
        }

        static TNumIO2 NewField(out TForm form)
        {
            form = new TForm(null);
            var n = new TNumIO2(form) { Parent = form };
            n.SetBounds(0, 0, 200, 28);
            // (60, 14) lies in the text box of the 200 × 28 field, so the click gives it focus and
            // a caret.
            ReportListViewTests.Click(form, 60, 14);   // into the text box: focus and caret
            return n;
        }

        [Fact]
        public void TypingCaretAndSelection()
        {
            var n = NewField(out _);
            int changes = 0;
            n.OnChange += s => changes++;
            // Four keys give "12.5" and four OnChange calls; 'A' would make no float and is rolled
            // back without one.
            foreach (int k in new[] { '1', '2', 190, '5' }) Key(n, k);   // 190: the '.' key
            Assert.Equal("12.5", n.Text);
            Key(n, 'A');                      // no float: rolled back
            Assert.Equal("12.5", n.Text);
            Assert.Equal(4, changes);
            Key(n, Windows.VK_HOME);
            Key(n, Windows.VK_RIGHT);
            // Home then Right puts the caret after '1', so Delete removes the '2': "1.5".
            Key(n, Windows.VK_DELETE);        // the character after the caret
            Assert.Equal("1.5", n.Text);
            n.SelBegin = 0;
            n.SelEnd = 1;
            // Selection 0..1 covers the "1"; '7' replaces it, giving 7.5.
            Key(n, '7');                      // replaces the selection
            Assert.Equal(7.5, n.Value);
            n.InputFormat = TInFormat.itExp;
            n.SelBegin = 0;
            n.SelEnd = n.Text.Length;
            foreach (int k in new[] { '1', '2', 'E' }) Key(n, k);   // the exponent is not typed yet
            // "12E" is kept as typed text, and Value reads the part before the 'E', 12.
            Assert.Equal(("12E", 12.0), (n.Text, n.Value));
        }

        [Fact]
        public void ButtonsStepByIncrementAndPivots()
        {
            var n = NewField(out var form);
            n.ButVisible = true;
            n.Value = 1.2;
            // bx is 5 pixels into the button area right of the text box; y 5 hits the upper button
            // and 22 the lower one.
            int bx = n.LeftSpace + n.TextBoxWidth + n.ButSpace + 5;
            void Press(int y) => ReportListViewTests.Click(form, bx, y);
            Press(5);
            // Without pivots each press steps by 1: 1.2 → 2.2 → 1.2.
            Assert.Equal(2.2, n.Value, 9);
            Press(22);
            Assert.Equal(1.2, n.Value, 9);
            n.ButtonPivots = new double[] { 0, 1, 2.5, 10 };
            // From 1.2 the nearest pivot is 1 and the next one up is 2.5; one more press gives 10,
            // and a press down returns to 2.5.
            Press(5);                         // nearest pivot 1, then the next one up
            Assert.Equal(2.5, n.Value);
            Press(5);
            Assert.Equal(10, n.Value);
            Press(22);
            Assert.Equal(2.5, n.Value);
        }

        [Fact]
        public void OutOfRangeColours()
        {
            var n = NewField(out _);
            n.Value = 5;
            n.set_RangeHigh(10);
            Forms.Application.ProcessMessages();
            // One pixel inside the text box shows its background colour.
            int x = n.LeftSpace + 4, y = 4;
            Assert.Equal(0xFFFFFF, ReportListViewTests.Px(n, x, y));
            n.set_RangeHigh(4);
            Forms.Application.ProcessMessages();
            Assert.True(n.OutOfRange());
            // Value 5 above RangeHigh 4 paints the warning background; the top byte of the colour
            // is masked off before comparing.
            Assert.Equal((int)n.ColorWarnBG & 0xFFFFFF, ReportListViewTests.Px(n, x, y));
            n.set_RangeHigh(5);               // the upper limit itself is in range
            Forms.Application.ProcessMessages();
            Assert.False(n.OutOfRange());
            Assert.Equal(0xFFFFFF, ReportListViewTests.Px(n, x, y));
        }

        [Fact]
        public void ClipboardCutCopyPaste()
        {
            var n = NewField(out _);
            n.Text = "123.25";
            n.SelBegin = 0;
            n.SelEnd = 3;
            // Control is held from here to the key-up below, so 'C', 'X' and 'V' act as copy, cut
            // and paste.
            n.Perform(Messages.WM_KEYDOWN, Windows.VK_CONTROL, 0);
            Key(n, 'C');
            // The selection 0..3 of "123.25" is "123".
            Assert.Equal("123", Clipbrd.Clipboard().AsText);
            Key(n, 'X');
            // Cutting removes the selection and leaves the caret at 0.
            Assert.Equal(".25", n.Text);
            Key(n, 'V');                      // at the caret, where the cut text was
            Assert.Equal(123.25, n.Value);
            Clipbrd.Clipboard().AsText = "x";
            Key(n, 'V');                      // "123x.25" is no number: refused
            n.Perform(Messages.WM_KEYUP, Windows.VK_CONTROL, 0);
            Assert.Equal("123.25", n.Text);
        }

        [Fact]
        public void CaretBlinksByTimerAndIntegerBasesRefuse()
        {
            var n = NewField(out var form);
            // the caret: a black line through the text box, top to bottom
            bool Caret() => Enumerable.Range(n.LeftSpace + 2, n.TextBoxWidth - 2).Any(x =>
                Enumerable.Range(4, n.Height - 8).All(y => ReportListViewTests.Px(n, x, y) == 0));
            // Waiting 550 ms and processing messages lets the blink timer fire, so the caret's
            // visibility changes between the checks.
            void Tick() { System.Threading.Thread.Sleep(550); Forms.Application.ProcessMessages(); }
            Assert.True(Caret());
            Tick();
            Assert.False(Caret());
            // a field assigned from n keeps its own timer window: its timer, finding it unfocused,
            // stops its own blinking, not n's
            new TNumIO2(form) { Parent = form }.Assign(n);
            Tick();
            Assert.True(Caret());
            Tick();
            Assert.False(Caret());
            // Hexadecimal input is refused here too.
            Assert.Throws<ESDLError>(() => n.InputFormat = TInFormat.itHex);
        }
    }
}
