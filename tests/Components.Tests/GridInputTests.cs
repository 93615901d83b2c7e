using System;
using System.Text;
using BelsaRel;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using NorsaRen;
using Xunit;

namespace Components.Tests
{
    /// <summary>The report list (TReportListView over TRLData), hosted on a form and driven through Perform.</summary>
    public class ReportListViewTests
    {
        internal static ShortString S(string s)
        {
            var b = new byte[s.Length + 1];
            b[0] = (byte)s.Length;
            Encoding.Latin1.GetBytes(s, 0, s.Length, b, 1);
            return new ShortString { Data = b };
        }

        internal static string T(byte[] d) => Encoding.Latin1.GetString(d, 1, d[0]);
        internal static int Px(TControl c, int x, int y) => (int)c.Canvas.get_Pixels(x, y);

        internal static void Click(TControl f, int x, int y, int keys = 0)
        {
            f.Perform(Messages.WM_LBUTTONDOWN, 1 | keys, Messages.MakeLParam(x, y));
            f.Perform(Messages.WM_LBUTTONUP, keys, Messages.MakeLParam(x, y));
        }

        internal static void PostText(string s)
        {
            foreach (char ch in s) Forms.Application.PostInput(Messages.WM_CHAR, ch, 0);
        }

        /// <summary>A 3-column list of 4 rows (names, values, a third column) on a form, at its top left.</summary>
        static TReportListView NewList(out TForm form)
        {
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
            Assert.Equal(2, g.ColumnIndex("VAL", true));
            Assert.Equal(-1, g.ColumnIndex("val", false));
            Assert.Equal(4.5, g[2, 3]);
            Assert.Equal(3, g.InsertRow(3));
            Assert.Equal("gamma alpha  delta beta", Col1(g));
            g.RemoveEmptyRows();   // read column 0 through a check-column lookup and threw
            Assert.Equal("gamma alpha delta beta", Col1(g));
            g.RemoveRow(1);
            Assert.Equal(3, g.NrOfRows);
            Assert.Equal(4, g.AddRow());
        }

        [Fact]
        public void CheckMarkToggledByClickOnItsBox()
        {
            var g = NewList(out var form);
            g.set_IsCheckedColumn(3, true);
            string seen = null;
            g.OnCheckedChange += (s, state, col, row) => seen = $"{state} {col} {row}";
            TRect box = g.CellRect(2, 2);
            Click(form, box.Left + 8, box.Top + 8);
            Assert.True(g.get_ElemChecked(3, 2));
            Assert.Equal("True 3 2", seen);
            Assert.Equal(1, g.CountCheckedElemsInCol(3));
            Click(form, box.Left + 8, box.Top + 8);
            Assert.False(g.get_ElemChecked(3, 2));
            g.CheckMarksReadOnly = true;
            Click(form, box.Left + 8, box.Top + 8);
            Assert.False(g.get_ElemChecked(3, 2));
        }

        [Fact]
        public void RowSelectionUnderTwoHeaderRows()
        {
            var g = NewList(out var form);
            g.CommonHeaderVisible = true;   // grid rows 0 and 1 are headers
            g.RowSelectMode = 2;
            Click(form, 20, g.CellRect(0, 2).Top + 5);                 // data row 1
            Click(form, 20, g.CellRect(0, 4).Top + 5, 4);              // Shift: to data row 3
            Assert.Equal("True True True False", $"{g.get_RowSelected(1)} {g.get_RowSelected(2)} {g.get_RowSelected(3)} {g.get_RowSelected(4)}");
            g.set_ColumnSelected(2, true);
            Assert.Equal(2, g.FirstSelectedColumn());
            g.DeselectAllRows();
            g.RowSelectMode = 1;
            Click(form, 20, g.CellRect(0, 5).Top + 5);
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
            Click(form, 20, headerY);
            Assert.Equal("gamma delta beta alpha", Col1(g));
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
            Assert.Equal("******", drawn);
            TRect r1 = g.CellRect(2, 1), r2 = g.CellRect(2, 2), r3 = g.CellRect(2, 3);
            Assert.Equal(15786192, Px(g, r1.Right - 2, r1.Top + 2));   // data rows alternate shaded / normal
            Assert.Equal(0xFFFFFF, Px(g, r2.Right - 2, r2.Top + 2));
            Assert.Equal(13408614, Px(g, r3.Right - 2, r3.Top + 2));   // highlighted row
            TRect c = g.CellRect(0, 2);
            bool Ink(int x0, int x1) { for (int x = x0; x < x1; x++) for (int y = c.Top + 2; y < c.Bottom - 2; y++) if (Px(g, x, y) != 0xFFFFFF) return true; return false; }
            Assert.True(Ink(c.Left, c.Left + 20));
            Assert.False(Ink(c.Right - 8, c.Right));   // cut with "..." short of the edge

            g.FixedFirstColumn = true;   // silver, bevelled first column: grey right edge
            g.CommonHeaderVisible = true;
            Forms.Application.ProcessMessages();
            c = g.CellRect(0, 2);
            Assert.Equal(0x808080, Px(g, c.Right - 1, c.Top + 5));
            TRect head = g.CellRect(1, 0);   // the common header spans the columns after the fixed one
            Assert.Equal(Graphics.ColorToRGB(TColor.clBtnFace), Px(g, head.Right - 3, head.Top + 2));

            var e = new TReportListView(null);
            e.SetBounds(0, 0, 200, 100);
            e.NrOfRows = 0;
            e.EmptyMessage = "no data";
            e.Repaint();
            bool msg = false;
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
            TRect c = g.CellRect(1, 2);
            Click(form, c.Left + 5, c.Top + 5);
            Click(form, c.Left + 5, c.Top + 5);   // a second click on the current cell opens the editor
            Assert.True(g.InplaceEditor.Visible);
            foreach (char ch in "42\r") TWinControl.FocusedControl.Perform(Messages.WM_CHAR, ch, 0);
            Assert.Equal("42", T(g.get_Elem(2, 2).Data));
            Assert.Equal("1 2 42", set);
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
            form.Perform(Messages.WM_MOUSEMOVE, 0, Messages.MakeLParam(h.Right, h.Top + 5));
            form.Perform(Messages.WM_LBUTTONDBLCLK, 1, Messages.MakeLParam(h.Right, h.Top + 5));
            g.Canvas.Font = g.Font;
            Assert.Equal(9 + g.Canvas.TextWidth("a rather longer name"), g.get_ColWidths(1));
        }

        [Fact]
        public void CopyToClipboardTabbedAndFixedWidth()
        {
            var g = NewList(out _);
            g.CopyToClipBoard(1, 1, 2, 2, true, true);
            Assert.Equal("Name\tValue\n\ngamma\t1.5\nalpha\t3\n", Clipbrd.Clipboard().AsText);
            g.CopyToClipBoard(1, 3, 2, 4, false, ";");
            Assert.Equal("delta;4.5\nbeta;6\n", Clipbrd.Clipboard().AsText);
            g.set_Elem(1, 1, S(new string('w', 130)));   // a length over 127 widened nothing (signed byte)
            g.CopyToClipBoard(1, 1, 2, 1, false, false);
            Assert.Equal(new string('w', 130) + " 1.5 \n", Clipbrd.Clipboard().AsText);
        }

        [Fact]
        public void ColumnFormatDefaultValues()
        {
            var g = NewList(out _);
            void Fmt(string f) => g.set_ColumnFormat(1, new TColFmtString(S(f).Data));
            Fmt("i]rix3");
            Assert.Equal("007", g.get_DefaultValue(1, 7));
            Fmt("h]rix4");
            Assert.Equal("001A", g.get_DefaultValue(1, 26));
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
            PostText("omega");
            Forms.Application.PostInput(Messages.WM_KEYDOWN, Windows.VK_TAB, 0);
            PostText("9\r");
            Assert.Equal((int)TModalResult.mrOk, g.EditRowEntries(2, 40, 40));
            Assert.Equal("omega 9 02", $"{T(g.get_Elem(1, 2).Data)} {T(g.get_Elem(2, 2).Data)} {T(g.get_Elem(3, 2).Data)}");
            PostText("lost");
            Forms.Application.PostInput(Messages.WM_CLOSE, 0, 0);   // the window closed: Cancel
            Assert.Equal((int)TModalResult.mrCancel, g.EditRowEntries(4, 40, 40));
            Assert.Equal("beta", T(g.get_Elem(1, 4).Data));
            PostText("\r");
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
            Assert.Equal(1, changes);
            Assert.Equal("zeta alpha delta beta", Col1(b));
            Assert.Equal("gamma", T(a.get_Elem(1, 1).Data));
        }

        [Fact]
        public void EditionLimitsRefuse()
        {
            var g = NewList(out _);
            Assert.Throws<ESDLError>(() => g.NrOfRows = 700);   // 2100 cells
            Assert.Equal(4, g.NrOfRows);
            Assert.Throws<ESDLError>(() => g.SaveAsXMLFile("list.xml", "id"));
            Assert.Throws<ESDLError>(() => g.ReadFromXMLString("<x/>", "id"));
        }
    }
}
