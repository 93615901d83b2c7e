// Stand-in for the Borland VCL Grids unit (Borland.Vcl): TCustomGrid and TCustomDrawGrid, a grid of ColCount x RowCount cells with fixed (heading) rows and columns, column widths and row heights (a one-pixel grid line after each), a current cell and a selected range, scrolling by TopRow/LeftCol, painting of the visible cells through DrawCell on the canvas (shown on the parent once all are drawn), mouse and key selection, column sizing with the mouse, and in-place editing (TInplaceEdit, TInplaceEditList with a pick list stepped through with Up/Down) that reads the cell by GetEditText and writes it back by SetEditText.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Vcl.Units;
using Math = System.Math;

namespace Borland.Vcl
{
    public enum TGridOption
    {
        goFixedVertLine = 0, goFixedHorzLine = 1, goVertLine = 2, goHorzLine = 3, goRangeSelect = 4, goColSizing = 7,
        goEditing = 10, goRowSelect = 12, goThumbTracking = 14
    }

    /// <summary>A set of TGridOption: bit (1 shl ord(option)) for each option in it.</summary>
    [Flags]
    public enum TGridOptions
    {
        goFixedVertLine = 1, goFixedHorzLine = 2, goVertLine = 4, goHorzLine = 8, goRangeSelect = 16, goColSizing = 128,
        goEditing = 1024, goRowSelect = 4096, goThumbTracking = 16384
    }

    [Flags]
    public enum TGridDrawState { gdSelected = 1, gdFocused = 2, gdFixed = 4 }

    public enum TEditStyle { esSimple, esEllipsis, esPickList }

    public enum TScrollStyle { ssNone, ssHorizontal, ssVertical, ssBoth }

    /// <summary>A cell: X is its column, Y its row.</summary>
    public struct TGridCoord
    {
        public int X;
        public int Y;
    }

    public delegate void TSelectCellEvent(object Sender, int ACol, int ARow, ref bool CanSelect);
    public delegate void TDrawCellEvent(object Sender, int ACol, int ARow, TRect Rect, TGridDrawState State);
    public delegate void TGetEditEvent(object Sender, int ACol, int ARow, ref string Value);
    public delegate void TSetEditEvent(object Sender, int ACol, int ARow, string Value);
    public delegate void TMovedEvent(object Sender, int FromIndex, int ToIndex);
    public delegate void TOnGetPickListItems(int ACol, int ARow, TStrings Items);

    public partial class TCustomGrid : TCustomControl
    {
        private int FColCount = 5, FRowCount = 5, FFixedCols = 1, FFixedRows = 1;
        private int FDefaultColWidth = 64, FDefaultRowHeight = 24;
        private readonly List<int> FColWidths = new List<int>(), FRowHeights = new List<int>();
        private TGridOptions FOptions = TGridOptions.goFixedVertLine | TGridOptions.goFixedHorzLine | TGridOptions.goVertLine |
            TGridOptions.goHorzLine | TGridOptions.goRangeSelect;
        private TGridCoord FCurrent, FAnchor;
        private int FTopRow = 1, FLeftCol = 1;
        private bool FDefaultDrawing = true, FSelecting;
        private TColor FFixedColor = TColor.clBtnFace;
        private TInplaceEdit FInplaceEdit;
        private int FSizingCol = -1, FSizingX, FSizingWidth;

        public TNotifyEvent OnTopLeftChanged { get; set; }
        /// <summary>The frame of the grid's window (the host draws no window frames).</summary>
        public TBorderStyle BorderStyle { get; set; } = TBorderStyle.bsSingle;
        public TScrollStyle ScrollBars { get; set; } = TScrollStyle.ssBoth;

        public TCustomGrid(Component AOwner) : base(AOwner)
        {
            Color = TColor.clWindow;
            TabStop = true;
            FCurrent.X = FAnchor.X = 1;
            FCurrent.Y = FAnchor.Y = 1;
            Resize(FColWidths, FColCount, FDefaultColWidth);
            Resize(FRowHeights, FRowCount, FDefaultRowHeight);
            SetBounds(0, 0, 320, 120);
        }

        private static void Resize(List<int> Sizes, int Count, int Default)
        {
            if (Sizes.Count > Count) Sizes.RemoveRange(Count, Sizes.Count - Count);
            while (Sizes.Count < Count) Sizes.Add(Default);
        }

        public int ColCount
        {
            get => FColCount;
            set
            {
                value = Math.Max(value, 1);
                if (value <= FFixedCols) FFixedCols = value - 1;
                FColCount = value;
                Resize(FColWidths, value, FDefaultColWidth);
                ClampPositions();
            }
        }

        public int RowCount
        {
            get => FRowCount;
            set
            {
                value = Math.Max(value, 1);
                if (value <= FFixedRows) FFixedRows = value - 1;
                FRowCount = value;
                Resize(FRowHeights, value, FDefaultRowHeight);
                ClampPositions();
            }
        }

        /// <summary>The heading columns at the left; there must be a column after them. A new count scrolls back to the first column after them.</summary>
        public int FixedCols
        {
            get => FFixedCols;
            set
            {
                if (value < 0 || value >= FColCount) throw new InvalidOperationException("Fixed column count must be less than column count");
                if (value != FFixedCols) FLeftCol = FCurrent.X = FAnchor.X = value;
                FFixedCols = value;
                ClampPositions();
            }
        }

        /// <summary>The heading rows at the top; there must be a row after them. A new count scrolls back to the first row after them.</summary>
        public int FixedRows
        {
            get => FFixedRows;
            set
            {
                if (value < 0 || value >= FRowCount) throw new InvalidOperationException("Fixed row count must be less than row count");
                if (value != FFixedRows) FTopRow = FCurrent.Y = FAnchor.Y = value;
                FFixedRows = value;
                ClampPositions();
            }
        }

        /// <summary>Keeps the current cell, the anchor and the scroll position in the scrolling part of the grid.</summary>
        private void ClampPositions()
        {
            FCurrent.X = Math.Max(FFixedCols, Math.Min(FCurrent.X, FColCount - 1));
            FCurrent.Y = Math.Max(FFixedRows, Math.Min(FCurrent.Y, FRowCount - 1));
            FAnchor.X = Math.Max(FFixedCols, Math.Min(FAnchor.X, FColCount - 1));
            FAnchor.Y = Math.Max(FFixedRows, Math.Min(FAnchor.Y, FRowCount - 1));
            FTopRow = Math.Max(FFixedRows, Math.Min(FTopRow, FRowCount - 1));
            FLeftCol = Math.Max(FFixedCols, Math.Min(FLeftCol, FColCount - 1));
            InvalidateGrid();
        }

        /// <summary>Setting the default width gives every column that width.</summary>
        public int DefaultColWidth
        {
            get => FDefaultColWidth;
            set { FDefaultColWidth = value; for (int i = 0; i < FColWidths.Count; i++) FColWidths[i] = value; InvalidateGrid(); }
        }

        /// <summary>Setting the default height gives every row that height.</summary>
        public int DefaultRowHeight
        {
            get => FDefaultRowHeight;
            set { FDefaultRowHeight = value; for (int i = 0; i < FRowHeights.Count; i++) FRowHeights[i] = value; InvalidateGrid(); }
        }

        public int get_ColWidths(int Index) => FColWidths[Index];
        public void set_ColWidths(int Index, int Value) { FColWidths[Index] = Value; InvalidateGrid(); }
        public int get_RowHeights(int Index) => FRowHeights[Index];
        public void set_RowHeights(int Index, int Value) { FRowHeights[Index] = Value; InvalidateGrid(); }

        public TGridOptions Options
        {
            get => FOptions;
            set
            {
                FOptions = value;
                if ((value & TGridOptions.goEditing) == 0) HideEditor(true);
                InvalidateGrid();
            }
        }

        public bool DefaultDrawing { get => FDefaultDrawing; set { FDefaultDrawing = value; InvalidateGrid(); } }
        public TColor FixedColor { set { FFixedColor = value; InvalidateGrid(); } }
        public TInplaceEdit InplaceEditor => FInplaceEdit;
        protected internal bool EditorMode => FInplaceEdit != null && FInplaceEdit.Visible;

        public int Col => FCurrent.X;

        /// <summary>
        /// The selected range (Left/Right columns, Top/Bottom rows); with goRowSelect it spans all
        /// scrolling columns. Setting it makes its top left the current cell.
        /// </summary>
        public TRect Selection
        {
            get
            {
                TRect r;
                r.Left = Math.Min(FCurrent.X, FAnchor.X);
                r.Right = Math.Max(FCurrent.X, FAnchor.X);
                r.Top = Math.Min(FCurrent.Y, FAnchor.Y);
                r.Bottom = Math.Max(FCurrent.Y, FAnchor.Y);
                if ((FOptions & TGridOptions.goRowSelect) != 0)
                {
                    r.Left = FFixedCols;
                    r.Right = FColCount - 1;
                }
                return r;
            }
            set
            {
                HideEditor(true);
                FCurrent.X = value.Left;
                FCurrent.Y = value.Top;
                FAnchor.X = value.Right;
                FAnchor.Y = value.Bottom;
                InvalidateGrid();
            }
        }

        public int TopRow
        {
            get => FTopRow;
            set
            {
                value = Math.Max(FFixedRows, Math.Min(value, FRowCount - 1));
                if (value == FTopRow) return;
                FTopRow = value;
                TopLeftChanged();
            }
        }

        public int LeftCol
        {
            get => FLeftCol;
            set
            {
                value = Math.Max(FFixedCols, Math.Min(value, FColCount - 1));
                if (value == FLeftCol) return;
                FLeftCol = value;
                TopLeftChanged();
            }
        }

        protected internal virtual void TopLeftChanged()
        {
            if (EditorMode) FInplaceEdit.BoundsRect(CellRect(FCurrent.X, FCurrent.Y));
            InvalidateGrid();
            OnTopLeftChanged?.Invoke(this);
        }

        public void InvalidateGrid() => Invalidate();

        // The left edge of each column (or top edge of each row) as shown: the fixed ones, then
        // the scrolling ones from First on, each followed by a one-pixel grid line; -1 for those
        // scrolled out of view.
        private static int[] Edges(List<int> Sizes, int Fixed, int First)
        {
            var e = new int[Sizes.Count + 1];
            int p = 0;
            for (int i = 0; i < Sizes.Count; i++)
            {
                if (i >= Fixed && i < First) { e[i] = -1; continue; }
                e[i] = p;
                p += Sizes[i] + 1;
            }
            e[Sizes.Count] = p;
            return e;
        }

        private int[] ColEdges() => Edges(FColWidths, FFixedCols, FLeftCol);
        private int[] RowEdges() => Edges(FRowHeights, FFixedRows, FTopRow);

        /// <summary>The cell's rectangle on the canvas (without its grid line); empty for a cell out of view.</summary>
        public TRect CellRect(int ACol, int ARow)
        {
            TRect r = default;
            if (ACol < 0 || ACol >= FColCount || ARow < 0 || ARow >= FRowCount) return r;
            int x = ColEdges()[ACol], y = RowEdges()[ARow];
            if (x < 0 || y < 0 || x >= ClientWidth || y >= ClientHeight) return r;
            r.Left = x;
            r.Top = y;
            r.Right = Math.Min(x + FColWidths[ACol], ClientWidth);
            r.Bottom = Math.Min(y + FRowHeights[ARow], ClientHeight);
            return r;
        }

        /// <summary>The cell at the point (its grid line included), or (-1, -1).</summary>
        public TGridCoord MouseCoord(int X, int Y)
        {
            TGridCoord c;
            c.X = Find(ColEdges(), FColWidths, X, ClientWidth);
            c.Y = Find(RowEdges(), FRowHeights, Y, ClientHeight);
            if (c.X < 0 || c.Y < 0) c.X = c.Y = -1;
            return c;
        }

        private static int Find(int[] Edges, List<int> Sizes, int P, int Limit)
        {
            if (P < 0 || P >= Limit) return -1;
            for (int i = 0; i < Sizes.Count; i++)
                if (Edges[i] >= 0 && P >= Edges[i] && P <= Edges[i] + Sizes[i]) return i;
            return -1;
        }

        /// <summary>The width of the cells shown (to the end of the last one, at most the client width).</summary>
        public int GridWidth => Math.Min(ColEdges()[FColCount], ClientWidth);
        public int GridHeight => Math.Min(RowEdges()[FRowCount], ClientHeight);

        /// <summary>The scrolling columns shown in full.</summary>
        public int VisibleColCount => Visible(ColEdges(), FColWidths, FLeftCol, ClientWidth);
        public int VisibleRowCount => Visible(RowEdges(), FRowHeights, FTopRow, ClientHeight);

        private static int Visible(int[] Edges, List<int> Sizes, int First, int Limit)
        {
            int n = 0;
            for (int i = First; i < Sizes.Count && Edges[i] + Sizes[i] <= Limit; i++) n++;
            return n;
        }

        private bool InSelection(int ACol, int ARow)
        {
            TRect s = Selection;
            return ACol >= s.Left && ACol <= s.Right && ARow >= s.Top && ARow <= s.Bottom;
        }

        /// <summary>
        /// Paints every cell in view: with DefaultDrawing its background (FixedColor, the highlight
        /// colour when selected, else Color), then DrawCell (the canvas has the font, a selected
        /// cell's in the highlight text colour), then its grid lines; the rest of the client area
        /// takes Color. The grid shows on its parent once, when all cells are drawn.
        /// </summary>
        protected internal override void Paint()
        {
            FRepainting++;
            try { PaintCells(); }
            finally { FRepainting--; }
            ShowOnParent();
        }

        private void PaintCells()
        {
            Canvas.Brush.Style = TBrushStyle.bsSolid;
            Canvas.Brush.Color = Color;
            Canvas.FillRect(ClientRect);
            int[] xs = ColEdges(), ys = RowEdges();
            for (int r = 0; r < FRowCount; r++)
            {
                if (ys[r] < 0 || FRowHeights[r] <= 0) continue;
                if (ys[r] >= ClientHeight) break;
                for (int c = 0; c < FColCount; c++)
                {
                    if (xs[c] < 0 || FColWidths[c] <= 0) continue;
                    if (xs[c] >= ClientWidth) break;
                    TRect rect = CellRect(c, r);
                    bool isFixed = c < FFixedCols || r < FFixedRows;
                    TGridDrawState state = 0;
                    if (isFixed) state |= TGridDrawState.gdFixed;
                    else if (InSelection(c, r)) state |= TGridDrawState.gdSelected;
                    if (!isFixed && c == FCurrent.X && r == FCurrent.Y && Focused()) state |= TGridDrawState.gdFocused;
                    Canvas.Font = Font;
                    Canvas.Pen.Width = 1;
                    Canvas.Pen.Mode = TPenMode.pmCopy;
                    Canvas.Brush.Style = TBrushStyle.bsSolid;
                    Canvas.Brush.Color = isFixed ? FFixedColor : (state & TGridDrawState.gdSelected) != 0 ? TColor.clHighlight : Color;
                    if ((state & TGridDrawState.gdSelected) != 0) Canvas.Font.Color = TColor.clHighlightText;
                    if (FDefaultDrawing) Canvas.FillRect(rect);
                    DrawCell(c, r, rect, state);
                    bool vert = (FOptions & (isFixed ? TGridOptions.goFixedVertLine : TGridOptions.goVertLine)) != 0;
                    bool horz = (FOptions & (isFixed ? TGridOptions.goFixedHorzLine : TGridOptions.goHorzLine)) != 0;
                    Canvas.Pen.Width = 1;
                    Canvas.Pen.Mode = TPenMode.pmCopy;
                    Canvas.Pen.Color = isFixed ? TColor.clBlack : TColor.clSilver;
                    if (vert)
                    {
                        Canvas.MoveTo(rect.Left + FColWidths[c], rect.Top);
                        Canvas.LineTo(rect.Left + FColWidths[c], rect.Top + FRowHeights[r] + 1);
                    }
                    if (horz)
                    {
                        Canvas.MoveTo(rect.Left, rect.Top + FRowHeights[r]);
                        Canvas.LineTo(rect.Left + FColWidths[c] + 1, rect.Top + FRowHeights[r]);
                    }
                }
            }
        }

        protected internal virtual void DrawCell(int ACol, int ARow, TRect ARect, TGridDrawState AState) { }
        protected internal virtual bool SelectCell(int ACol, int ARow) => true;
        protected internal virtual string GetEditText(int ACol, int ARow) => "";
        protected internal virtual void SetEditText(int ACol, int ARow, string Value) { }
        protected internal virtual TInplaceEdit CreateEditor() => new TInplaceEdit(this);
        protected internal virtual bool CanEditAcceptKey(char Key) => true;
        protected internal virtual TEditStyle GetEditStyle(int ACol, int ARow) => TEditStyle.esSimple;

        /// <summary>Makes (ACol, ARow) the current cell if SelectCell allows it; the anchor follows if MoveAnchor.</summary>
        private void MoveCurrent(int ACol, int ARow, bool MoveAnchor)
        {
            ACol = Math.Max(FFixedCols, Math.Min(ACol, FColCount - 1));
            ARow = Math.Max(FFixedRows, Math.Min(ARow, FRowCount - 1));
            if (!SelectCell(ACol, ARow)) return;
            HideEditor(true);
            FCurrent.X = ACol;
            FCurrent.Y = ARow;
            if (MoveAnchor) FAnchor = FCurrent;
            // The current cell is scrolled into view.
            if (ARow < FTopRow) TopRow = ARow;
            else
                while (ARow >= FTopRow + Math.Max(VisibleRowCount, 1) && FTopRow < ARow) TopRow = FTopRow + 1;
            if ((FOptions & TGridOptions.goRowSelect) == 0)
            {
                if (ACol < FLeftCol) LeftCol = ACol;
                else
                    while (ACol >= FLeftCol + Math.Max(VisibleColCount, 1) && FLeftCol < ACol) LeftCol = FLeftCol + 1;
            }
            InvalidateGrid();
        }

        /// <summary>Opens the editor on the current cell (goEditing), with the text GetEditText gives.</summary>
        protected internal void ShowEditor()
        {
            if ((FOptions & TGridOptions.goEditing) == 0 || EditorMode) return;
            if (FInplaceEdit == null) FInplaceEdit = CreateEditor();
            FInplaceEdit.Parent = this;
            FInplaceEdit.Start(FCurrent.X, FCurrent.Y, GetEditStyle(FCurrent.X, FCurrent.Y), GetEditText(FCurrent.X, FCurrent.Y));
            FInplaceEdit.BoundsRect(CellRect(FCurrent.X, FCurrent.Y));
            FInplaceEdit.Show();
            FInplaceEdit.SetFocus();
        }

        /// <summary>Closes the editor; a changed text is written to its cell by SetEditText when Commit is set.</summary>
        protected internal void HideEditor(bool Commit)
        {
            if (!EditorMode) return;
            FInplaceEdit.Hide();
            if (Commit && FInplaceEdit.Modified) SetEditText(FInplaceEdit.EditCol, FInplaceEdit.EditRow, FInplaceEdit.Text);
            if (FInplaceEdit.Focused()) SetFocus();
        }

        /// <summary>OnKeyPress first. Enter closes an open editor (and is used up); Escape closes it without writing.</summary>
        protected internal override void KeyPress(ref char Key)
        {
            base.KeyPress(ref Key);
            if (Key == '\r')
            {
                if (EditorMode) { HideEditor(true); Key = '\0'; }
            }
            else if (Key == (char)27) HideEditor(false);
        }

        /// <summary>
        /// WM_CHAR: with goEditing, Backspace or a printable character opens the editor on an empty
        /// text and is typed into it (the grid's KeyPress sees it there); other characters go to KeyPress.
        /// </summary>
        [Borland.Delphi.MessageMethod(Messages.WM_CHAR)]
        protected internal void WMGridChar(ref TMessage Message)
        {
            char key = (char)Message.WParam;
            if ((FOptions & TGridOptions.goEditing) == 0 || key != '\b' && key < ' ') { WMChar(ref Message); return; }
            ShowEditor();
            if (EditorMode) FInplaceEdit.Perform(Messages.WM_CHAR, key, 0);
        }

        /// <summary>OnKeyDown first; then the arrow, Home/End and page keys move the current cell (Shift extends the range), F2 opens the editor.</summary>
        protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
        {
            base.KeyDown(ref Key, Shift);
            int c = FCurrent.X, r = FCurrent.Y, page = Math.Max(VisibleRowCount, 1);
            bool rowSelect = (FOptions & TGridOptions.goRowSelect) != 0;
            switch (Key)
            {
                case Windows.VK_UP: r--; break;
                case Windows.VK_DOWN: r++; break;
                case Windows.VK_LEFT: if (rowSelect) { LeftCol = FLeftCol - 1; return; } c--; break;
                case Windows.VK_RIGHT: if (rowSelect) { LeftCol = FLeftCol + 1; return; } c++; break;
                case Windows.VK_HOME: c = FFixedCols; break;
                case Windows.VK_END: c = FColCount - 1; break;
                case Windows.VK_PRIOR: r -= page; break;
                case Windows.VK_NEXT: r += page; break;
                case Windows.VK_F2: ShowEditor(); return;
                default: return;
            }
            MoveCurrent(c, r, (Shift & TShiftState.ssShift) == 0 || (FOptions & TGridOptions.goRangeSelect) == 0);
        }

        /// <summary>
        /// Focuses the grid. With the left button: near a column's right edge in the heading rows
        /// (goColSizing) it starts sizing that column; on the current cell (goEditing) it opens the
        /// editor; on another scrolling cell it makes that cell current (Shift extends the range,
        /// dragging extends it too). Then OnMouseDown.
        /// </summary>
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            if (!Focused()) SetFocus();
            if (Button == TMouseButton.mbLeft && (Shift & TShiftState.ssDouble) == 0)
            {
                TGridCoord cell = MouseCoord(X, Y);
                int sizing = (FOptions & TGridOptions.goColSizing) != 0 && cell.Y >= 0 && cell.Y < FFixedRows ? SizingCol(X) : -1;
                if (sizing >= 0)
                {
                    FSizingCol = sizing;
                    FSizingX = X;
                    FSizingWidth = FColWidths[sizing];
                }
                else if (cell.X >= FFixedCols && cell.Y >= FFixedRows)
                {
                    if (cell.X == FCurrent.X && cell.Y == FCurrent.Y && (FOptions & TGridOptions.goEditing) != 0)
                        ShowEditor();
                    else
                    {
                        MoveCurrent(cell.X, cell.Y, (Shift & TShiftState.ssShift) == 0 || (FOptions & TGridOptions.goRangeSelect) == 0);
                        FSelecting = (FOptions & TGridOptions.goRangeSelect) != 0;
                    }
                }
            }
            base.MouseDown(Button, Shift, X, Y);
        }

        /// <summary>The column whose right edge lies within 3 pixels of X, or -1.</summary>
        private int SizingCol(int X)
        {
            int[] xs = ColEdges();
            for (int c = 0; c < FColCount; c++)
                if (xs[c] >= 0 && Math.Abs(X - (xs[c] + FColWidths[c])) <= 3) return c;
            return -1;
        }

        protected internal override void MouseMove(TShiftState Shift, int X, int Y)
        {
            if (FSizingCol >= 0)
                set_ColWidths(FSizingCol, Math.Max(FSizingWidth + X - FSizingX, 0));
            else if (FSelecting && (Shift & TShiftState.ssLeft) != 0)
            {
                TGridCoord cell = MouseCoord(X, Y);
                if (cell.X >= FFixedCols && cell.Y >= FFixedRows && (cell.X != FCurrent.X || cell.Y != FCurrent.Y))
                    MoveCurrent(cell.X, cell.Y, false);
            }
            base.MouseMove(Shift, X, Y);
        }

        protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            FSizingCol = -1;
            FSelecting = false;
            base.MouseUp(Button, Shift, X, Y);
        }

        /// <summary>OnMouseWheelDown; if unhandled, the current cell moves down a row.</summary>
        protected internal override bool DoMouseWheelDown(TShiftState Shift, TPoint MousePos)
        {
            if (base.DoMouseWheelDown(Shift, MousePos)) return true;
            MoveCurrent(FCurrent.X, FCurrent.Y + 1, true);
            return true;
        }

        protected internal override bool DoMouseWheelUp(TShiftState Shift, TPoint MousePos)
        {
            if (base.DoMouseWheelUp(Shift, MousePos)) return true;
            MoveCurrent(FCurrent.X, FCurrent.Y - 1, true);
            return true;
        }
    }

    /// <summary>A grid that leaves the drawing of its cells to OnDrawCell and their selection to OnSelectCell.</summary>
    public partial class TCustomDrawGrid : TCustomGrid
    {
        public TDrawCellEvent OnDrawCell { get; set; }
        public TSelectCellEvent OnSelectCell { get; set; }
        public TGetEditEvent OnGetEditMask { get; set; }
        public TMovedEvent OnRowMoved { get; set; }
        /// <summary>The cells are drawn from the control's own data, none is kept by the grid.</summary>
        public bool VirtualView { get; set; }

        public TCustomDrawGrid(Component AOwner) : base(AOwner) { }

        protected internal override void DrawCell(int ACol, int ARow, TRect ARect, TGridDrawState AState) =>
            OnDrawCell?.Invoke(this, ACol, ARow, ARect, AState);

        protected internal override bool SelectCell(int ACol, int ARow)
        {
            bool can = true;
            OnSelectCell?.Invoke(this, ACol, ARow, ref can);
            return can;
        }
    }

    /// <summary>
    /// The grid's cell editor, a borderless edit box over the current cell. Typed keys go to the
    /// grid's KeyPress first (so Enter and Escape close it and the grid's own key handling runs);
    /// the grid can refuse characters (CanEditAcceptKey); Up, Down and the page keys go to the
    /// grid, which closes the editor and moves.
    /// </summary>
    public partial class TInplaceEdit : TCustomEdit
    {
        private readonly TCustomGrid FGrid;
        internal int EditCol, EditRow;
        protected TEditStyle FEditStyle;

        public TInplaceEdit(TCustomGrid AOwner) : base(AOwner)
        {
            FGrid = AOwner;
            BorderStyle = TBorderStyle.bsNone;
            Visible = false;
        }

        internal virtual void Start(int ACol, int ARow, TEditStyle Style, string AText)
        {
            EditCol = ACol;
            EditRow = ARow;
            FEditStyle = Style;
            Text = AText;
            Modified = false;
            SelectAll();
        }

        internal void BoundsRect(TRect R) => SetBounds(R.Left, R.Top, R.Right - R.Left, R.Bottom - R.Top);

        protected internal override void KeyPress(ref char Key)
        {
            FGrid.KeyPress(ref Key);
            if (Key >= ' ' && !FGrid.CanEditAcceptKey(Key)) Key = '\0';
            if (Key == '\0' || Key == '\r' || Key == (char)27 || !Visible) return;
            base.KeyPress(ref Key);
        }

        protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
        {
            if (Key == Windows.VK_UP || Key == Windows.VK_DOWN || Key == Windows.VK_PRIOR || Key == Windows.VK_NEXT)
            {
                FGrid.KeyDown(ref Key, Shift);
                return;
            }
            base.KeyDown(ref Key, Shift);
        }
    }

    /// <summary>The cell editor with a pick list (esPickList): Up and Down choose the previous or next entry of the list, which OnGetPickListitems fills.</summary>
    public partial class TInplaceEditList : TInplaceEdit
    {
        private readonly TStringList FPickList = new TStringList();

        /// <summary>The number of entries the drop-down list shows at once.</summary>
        public int DropDownRows { get; set; } = 8;
        public TOnGetPickListItems OnGetPickListitems { get; set; }

        public TInplaceEditList(TCustomGrid AOwner) : base(AOwner) { }

        internal override void Start(int ACol, int ARow, TEditStyle Style, string AText)
        {
            base.Start(ACol, ARow, Style, AText);
            FPickList.Clear();
            if (Style == TEditStyle.esPickList) OnGetPickListitems?.Invoke(ACol, ARow, FPickList);
        }

        protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
        {
            if (FEditStyle == TEditStyle.esPickList && FPickList.Count > 0 && (Key == Windows.VK_UP || Key == Windows.VK_DOWN))
            {
                int i = FPickList.IndexOf(Text) + (Key == Windows.VK_DOWN ? 1 : -1);
                Text = FPickList.get_Strings(Math.Max(0, Math.Min(i, FPickList.Count - 1)));
                Modified = true;
                SelectAll();
                return;
            }
            base.KeyDown(ref Key, Shift);
        }
    }
}
