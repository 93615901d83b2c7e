/*
 * A grid control that draws up to 52 numbered marks (indices 0 to 51) and lets the user pick one
 * with the mouse. DrawMarks lays out the visible marks in reading order, stores each mark's center
 * in FMarkCoords and draws everything into an offscreen bitmap that Paint copies to the canvas.
 * The mouse handlers find the visible mark nearest the pointer by squared distance against those
 * stored centers. So hit testing and highlighting assume a Paint has already filled FMarkCoords at
 * the current size. Hover highlighting is drawn straight onto the canvas by HiLite and undone by
 * ResetLastHiLite, with FLastHiLite tracking which cell is currently lit.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using BelsaRel;

namespace RaldeVan
{
    [Borland.Delphi.TUnitName("RaldeVan")]
    public class TMarkSel : TGraphicControl
    {
        internal TColor FColorBG;
        internal TColor FColorFG;
        internal TColor FColorSelFG;
        internal TColor FColorSelBG;
        /// <summary>
        /// Index of the selected mark. -1 matches no index in DrawMarks, so no cell gets the
        /// selection box.
        /// </summary>
        internal int FSelected;
        internal TFrameStyle FFrameStyle;
        /// <summary>
        /// Index of the cell currently drawn with the hover color, so ResetLastHiLite knows which
        /// cell to restore before another is lit.
        /// </summary>
        internal int FLastHiLite;
        internal TColor FColorHiLite;
        internal TColor FColorHiSymb;
        internal int FNrCols;
        internal int FNrRows;
        internal bool FEnabled;
        internal bool FZeroAsCross;
        /// <summary>
        /// Half a cell's size, recomputed by DrawMarks on every paint; used as the center offset of
        /// the first row and column.
        /// </summary>
        internal int FMarkMarginHorz;
        internal int FMarkMarginVert;
        /// <summary>
        /// Cell width and height in pixels, recomputed by DrawMarks from the control size and the
        /// column and row counts.
        /// </summary>
        internal int FMarkDistHorz;
        internal int FMarkDistVert;
        internal TMarkClickEvent FOnMarkClick;
        internal TMarkClickEvent FOnMarkDblClick;
        internal TNotifyEvent FOnPaint;

        /// <summary>
        /// Out-of-range indices are clamped to mark 0 rather than failing, so reading index 99
        /// returns the visibility of mark 0.
        /// </summary>
        internal bool GetVis(int ix)
        {
            if (ix < 0)
                ix = 0;
            if (ix > 51)
                ix = 0;
            return FMarkVis[ix];
        }

        /// <summary>
        /// Only indices 1 to 51 are accepted, so mark 0 cannot be hidden through this setter or the
        /// MarkVisible indexer; other values are silently ignored and nothing is repainted.
        /// </summary>
        internal void SetVis(int ix, bool Value)
        {
            if (((ix >= 1) && (ix <= 51))) {
                FMarkVis[ix] = Value;
                Paint();
            }
        }

        /// <summary>
        /// Values outside 1..51, or equal to the current count, are ignored. A change repaints at
        /// once, which re-lays out every mark.
        /// </summary>
        internal void SetNrCols(int Value)
        {
            if (((Value != FNrCols) && ((Value >= 1) && (Value <= 51)))) {
                FNrCols = Value;
                Paint();
            }
        }

        /// <summary>
        /// The row count only affects the vertical cell size in DrawMarks, because placement wraps
        /// on the column count alone.
        /// </summary>
        internal void SetNrRows(int Value)
        {
            if (((Value != FNrRows) && ((Value >= 1) && (Value <= 51)))) {
                FNrRows = Value;
                Paint();
            }
        }

        /// <summary>
        /// Accepts -1 (no selection) up to 51 and repaints immediately; equal or out-of-range
        /// values are ignored.
        /// </summary>
        internal void SetSelected(int Value)
        {
            if (((Value != FSelected) && ((Value >= -1) && (Value <= 51)))) {
                FSelected = Value;
                Paint();
            }
        }

        /// <summary>
        /// Each color setter skips the repaint when the value is unchanged and otherwise calls
        /// Paint directly rather than invalidating.
        /// </summary>
        internal void SetColorBG(TColor Value)
        {
            if ((Value != FColorBG)) {
                FColorBG = Value;
                Paint();
            }
        }

        internal void SetColorFG(TColor Value)
        {
            if ((Value != FColorFG)) {
                FColorFG = Value;
                Paint();
            }
        }

        internal void SetColorSelBG(TColor Value)
        {
            if ((Value != FColorSelBG)) {
                FColorSelBG = Value;
                Paint();
            }
        }

        internal void SetColorSelFG(TColor Value)
        {
            if ((Value != FColorSelFG)) {
                FColorSelFG = Value;
                Paint();
            }
        }

        internal void SetColorHilite(TColor Value)
        {
            if ((Value != FColorHiLite)) {
                FColorHiLite = Value;
                Paint();
            }
        }

        internal void SetColorHiSymb(TColor Value)
        {
            if ((Value != FColorHiSymb)) {
                FColorHiSymb = Value;
                Paint();
            }
        }

        /// <summary>
        /// Stores the flag used by DrawMarks to choose the gray palette, passes it to the base
        /// control, and schedules a repaint through Invalidate instead of painting now.
        /// </summary>
        internal void SetEnabled(bool value)
        {
            FEnabled = value;
            base.SetEnabled(value);
            this.Invalidate();
        }

        /// <summary>
        /// Unlike the other setters, it repaints even when the value is unchanged, and does so
        /// through Invalidate.
        /// </summary>
        internal void SetZeroAsCross(bool value)
        {
            FZeroAsCross = value;
            this.Invalidate();
        }

        internal void SetFrameStyle(TFrameStyle value)
        {
            if ((value != FFrameStyle)) {
                FFrameStyle = value;
                Paint();
            }
        }

        /// <summary>
        /// Undoes the hover highlight on cell FLastHiLite by redrawing its box and symbol in either
        /// the selection colors or the plain colors. It draws on the live canvas using coordinates
        /// left by the last DrawMarks.
        /// </summary>
        internal void ResetLastHiLite()
        {
            if ((FLastHiLite == FSelected)) {
                this.Canvas.Pen.Color = FColorSelFG;
                this.Canvas.Brush.Color = FColorSelBG;
            } else {
                this.Canvas.Pen.Color = FColorBG;
                this.Canvas.Brush.Color = FColorBG;
            }
            int x1, y1, x2, y2;
            // Box around the cell center with the same 2-pixel inset used when drawing. With the
            // default 29-pixel cells and a center x of 43, x1 = 2+43-14 = 31 and x2 = 2+43+14 =
            // 59.
            x1 = ((2 + FMarkCoords[FLastHiLite, 0]) - (FMarkDistHorz / 2));
            x2 = ((2 + FMarkCoords[FLastHiLite, 0]) + (FMarkDistHorz / 2));
            y2 = ((2 + FMarkCoords[FLastHiLite, 1]) + (FMarkDistVert / 2));
            y1 = ((2 + FMarkCoords[FLastHiLite, 1]) - (FMarkDistVert / 2));
            // Shifted one pixel right and down, matching the selection box drawn by DrawMarks so a
            // restored selected cell looks as it did before.
            this.Canvas.Rectangle((x1 + 1), (y1 + 1), (x2 + 1), (y2 + 1));
            if ((FLastHiLite == FSelected))
                this.Canvas.Pen.Color = FColorSelFG;
            else
                this.Canvas.Pen.Color = FColorFG;
            // Mark 0 with the cross option uses fixed coordinates that span the first grid cell.
            // This is where mark 0 sits whenever it is visible, because it is the first index
            // DrawMarks places.
            if (((FLastHiLite == 0) && FZeroAsCross)) {
                this.Canvas.MoveTo(4, 4);
                this.Canvas.LineTo((FMarkDistHorz + 1), (FMarkDistVert + 1));
                this.Canvas.MoveTo(4, FMarkDistVert);
                this.Canvas.LineTo((FMarkDistHorz + 1), 3);
            } else {
                BelsaRel.Units.BelsaRel.DrawMarkOnCanvas(this.Canvas,(byte)FLastHiLite, (2 + FMarkCoords[FLastHiLite, 0]), (2 + FMarkCoords[FLastHiLite, 1]));
            }
        }

        /// <summary>
        /// Paints the hover highlight for mark ix onto the live canvas and records it in
        /// FLastHiLite. It relies on FMarkCoords from the last DrawMarks, and ix must be 0 to 51.
        /// </summary>
        internal void HiLite(int ix)
        {
            FLastHiLite = ix;
            this.Canvas.Pen.Color = FColorHiLite;
            this.Canvas.Brush.Color = FColorHiLite;
            int x1, y1, x2, y2;
            x1 = ((2 + FMarkCoords[ix, 0]) - (FMarkDistHorz / 2));
            x2 = ((2 + FMarkCoords[ix, 0]) + (FMarkDistHorz / 2));
            y2 = ((2 + FMarkCoords[ix, 1]) + (FMarkDistVert / 2));
            y1 = ((2 + FMarkCoords[ix, 1]) - (FMarkDistVert / 2));
            // The filled box is inset by 2 on the top-left and not shifted on the bottom-right, so
            // it is slightly smaller than the selection box.
            this.Canvas.Rectangle((x1 + 2), (y1 + 2), x2, y2);
            this.Canvas.Pen.Color = FColorHiSymb;
            if (((ix == 0) && FZeroAsCross)) {
                this.Canvas.MoveTo(4, 4);
                this.Canvas.LineTo((FMarkDistHorz + 1), (FMarkDistVert + 1));
                this.Canvas.MoveTo(4, FMarkDistVert);
                this.Canvas.LineTo((FMarkDistHorz + 1), 3);
            } else {
                BelsaRel.Units.BelsaRel.DrawMarkOnCanvas(this.Canvas, (byte)ix, (2 + FMarkCoords[ix, 0]), (2 + FMarkCoords[ix, 1]));
            }
        }

        /// <summary>
        /// On left button release, selects the nearest visible mark, raises OnMarkClick, repaints,
        /// and then puts the hover highlight back on that mark, since Paint has drawn over it.
        /// </summary>
        [Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.WM_LBUTTONUP)]
        public virtual void WMMarkClick(ref Borland.Vcl.TWMMouse Msg)
        {
            // Calls the inherited handler first, so the base control's own button-up handling runs
            // before the mark is chosen.
            base.WMLButtonUp(ref Msg);
            // A position of (-1, -1) on both axes is skipped, so no selection or event happens for
            // it.
            if (((Msg.XPos != -1) || (Msg.YPos != -1))) {
                int i;
                double r, d;
                int si = 0;

                // find mark
                d = 10000000000;
                // Compares the pointer with each visible mark's stored center, which lacks the
                // 2-pixel drawing inset. If no mark is visible, si stays 0.
                for (i = 0; i <= 51; i++) {
                    if (FMarkVis[i]) {
                        int dx, dx2;
                        int dy, dy2;
                        dx = (Msg.XPos - FMarkCoords[i, 0]);
                        dx2 = (dx * dx);
                        dy = (Msg.YPos - FMarkCoords[i, 1]);
                        dy2 = (dy * dy);
                        r = (dx2 + dy2);
                        // The strict comparison keeps the lower index when two marks are equally
                        // distant.
                        if ((r < d)) {
                            si = i;
                            d = r;
                        }
                    }
                }
                // Assigned directly rather than through SetSelected, so there is no range or
                // change check and no extra repaint.
                FSelected = si;
                // The handler runs before Paint, so it sees the new Selected value while the
                // screen still shows the old state.
                if ((FOnMarkClick != null))
                    FOnMarkClick(this, Msg.XPos, Msg.YPos, si);
                Paint();
                // Paint wipes the hover highlight, so it is redrawn on the clicked mark, which
                // also sets FLastHiLite to it.
                HiLite(si);
            }
        }

        /// <summary>
        /// Same nearest-mark selection as WMMarkClick, but for a double click, and it raises
        /// OnMarkDblClick instead.
        /// </summary>
        [Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.WM_LBUTTONDBLCLK)]
        public virtual void WMMarkDblClick(ref TWMMouse Msg)
        {
            base.WMLButtonDblClk(ref Msg);
            if (((Msg.XPos != -1) || (Msg.YPos != -1))) {
                int i;
                double r, d;
                int si = 0;

                // find mark
                d = 10000000000;
                for (i = 0; i <= 51; i++) {
                    if (FMarkVis[i]) {
                        int dx, dx2;
                        int dy, dy2;
                        dx = (Msg.XPos - FMarkCoords[i, 0]);
                        dx2 = (dx * dx);
                        dy = (Msg.YPos - FMarkCoords[i, 1]);
                        dy2 = (dy * dy);
                        r = (dx2 + dy2);
                        if ((r < d)) {
                            si = i;
                            d = r;
                        }
                    }
                }
                FSelected = si;
                if ((FOnMarkDblClick != null))
                    FOnMarkDblClick(this, Msg.XPos, Msg.YPos, si);
                Paint();
                HiLite(si);
            }
        }
        
        /// <summary>
        /// Renders into a temporary bitmap the size of the control and copies it in one step, then
        /// frees the bitmap and raises OnPaint. Any hover highlight on the canvas is overwritten.
        /// </summary>
        protected internal override void Paint()
        {
            TBitmap bmp;
            bmp = new TBitmap();
            bmp.Width = this.Width;
            bmp.Height = this.Height;
            // DrawMarks also recomputes the cell sizes and FMarkCoords, so every Paint refreshes
            // the geometry that hit testing uses.
            DrawMarks(ref bmp);
            this.Canvas.Draw(0, 0, bmp);
            bmp.Free();
            if ((FOnPaint != null))
                FOnPaint(this);
        }

        /// <summary>
        /// Tracks the pointer and moves the hover highlight to the nearest visible mark. It redraws
        /// only when that mark differs from FLastHiLite, so motion inside one cell draws nothing.
        /// </summary>
        protected internal override void MouseMove(TShiftState Shift, int X, int Y)
        {
            base.MouseMove(Shift, X, Y);
            int i;
            double r, d;
            int si = 0;

            // find mark
            d = 10000000000;
            for (i = 0; i <= 51; i++) {
                if (FMarkVis[i]) {
                    int dx, dx2;
                    int dy, dy2;
                    dx = (X - FMarkCoords[i, 0]);
                    dx2 = (dx * dx);
                    dy = (Y - FMarkCoords[i, 1]);
                    dy2 = (dy * dy);
                    r = (dx2 + dy2);
                    if ((r < d)) {
                        si = i;
                        d = r;
                    }
                }
            }
            // The old cell is restored before the new one is lit. Reversing the order would leave
            // two highlighted cells.
            if ((si != FLastHiLite)) {
                ResetLastHiLite();
                HiLite(si);
                FLastHiLite = si;
            }
        }

        /// <summary>
        /// Clears the bitmap, derives the cell size from the control size, and assigns each visible
        /// mark the next grid slot in index order. Hidden marks take no slot, so later marks move
        /// up to fill the gap.
        /// </summary>
        protected internal void DrawMarks(ref TBitmap bmp)
        {
            int i, col;
            TColor cfg = default(TColor);
            TColor cbg = default(TColor);
            int x1, y1, x2, y2, row, px, py;
            TColor cHiline, cHibrush;
            // When disabled, fixed grays and a fixed literal color replace the configured colors;
            // the frame color follows cfg as well.
            if (FEnabled) {
                cHiline = this.FColorSelFG;
                cfg = this.FColorFG;
                cbg = this.FColorBG;
                cHibrush = this.FColorSelBG;
            } else {
                cHiline = TColor.clGray;
                cfg = TColor.clGray;
                cbg = TColor.clSilver;
                cHibrush = (TColor)0x00DEDEDE;
            }
            bmp.Canvas.Pen.Color = cbg;
            bmp.Canvas.Brush.Color = cbg;
            // The whole bitmap is filled with the background before any mark is drawn, so hidden
            // marks leave no trace.
            bmp.Canvas.Rectangle(0, 0, this.Width, this.Height);
            bmp.Canvas.Pen.Color = cfg;
            bmp.Canvas.Pen.Style = TPenStyle.psSolid;
            bmp.Canvas.Pen.Mode = TPenMode.pmCopy;

            // calc marks
            FMarkDistHorz = ((this.Width - 4) / FNrCols);
            FMarkDistVert = ((this.Height - 4) / FNrRows);
            FMarkMarginHorz = (FMarkDistHorz / 2);
            FMarkMarginVert = (FMarkDistVert / 2);
            // With the 236 by 178 default and 8 by 6 grid, the cells are (236-4)/8 = 29 by
            // (178-4)/6 = 29 and the margins are 14. The tenth visible mark (col 9) then sits at
            // 14+1*29 = 43, 14+1*29 = 43.
            col = 0;
            for (i = 0; i <= 51; i++) {
                if (FMarkVis[i]) {
                    // The remainder by the column count gives the horizontal slot and the quotient
                    // gives the vertical slot, so marks fill left to right and then wrap down.
                    row = (col % FNrCols);
                    px = (col / FNrCols);
                    FMarkCoords[i, 0] = (FMarkMarginHorz + (row * FMarkDistHorz));
                    FMarkCoords[i, 1] = (FMarkMarginVert + (px * FMarkDistVert));
                    // Only the selected mark gets a filled box. The pen and brush then carry over
                    // to its symbol, so it is drawn in the selection foreground.
                    if ((i == FSelected)) {
                        bmp.Canvas.Pen.Color = cHiline;
                        bmp.Canvas.Brush.Color = cHibrush;
                        x1 = ((2 + FMarkCoords[FSelected, 0]) - (FMarkDistHorz / 2));
                        x2 = ((2 + FMarkCoords[FSelected, 0]) + (FMarkDistHorz / 2));
                        y2 = ((2 + FMarkCoords[FSelected, 1]) + (FMarkDistVert / 2));
                        y1 = ((2 + FMarkCoords[FSelected, 1]) - (FMarkDistVert / 2));
                        bmp.Canvas.Rectangle((x1 + 1), (y1 + 1), (x2 + 1), (y2 + 1));
                    } else {
                        bmp.Canvas.Pen.Color = cfg;
                        bmp.Canvas.Brush.Color = cbg;
                    }
                    // Mark 0 is drawn as a cross over the first cell when the option is on;
                    // otherwise every mark, 0 included, is drawn by DrawMarkOnCanvas at its center
                    // plus the 2-pixel inset.
                    if (((i == 0) && FZeroAsCross)) {
                        bmp.Canvas.MoveTo(4, 4);
                        bmp.Canvas.LineTo((FMarkDistHorz + 1), (FMarkDistVert + 1));
                        bmp.Canvas.MoveTo(4, FMarkDistVert);
                        bmp.Canvas.LineTo((FMarkDistHorz + 1), 3);
                    } else {
                        BelsaRel.Units.BelsaRel.DrawMarkOnCanvas(bmp.Canvas, (byte)i, (2 + FMarkCoords[i, 0]), (2 + FMarkCoords[i, 1]));
                    }
                    col++;
                }
            }
            // The frame is drawn last, so it stays on top of any mark box that reaches the edge.
            BelsaRel.Units.BelsaRel.DrawFrame(bmp.Canvas, this.FFrameStyle, 0, 0, (this.Width - 1), (this.Height - 1), TColor.clWhite, TColor.clSilver, TColor.clGray, TColor.clBlack, cfg);
        }

        /// <summary>
        /// Visibility per mark index 0 to 51. The members shown here never clear index 0.
        /// </summary>
        internal bool[] FMarkVis = new bool[52];

        /// <summary>
        /// Per mark, [i,0] is the center x and [i,1] the center y relative to the grid origin.
        /// Values are valid only for visible marks after the last DrawMarks.
        /// </summary>
        internal int[,] FMarkCoords = new int[52, 2];

        /// <summary>
        /// Sets the default 236 by 178 size with an 8 by 6 grid, no selection, mark 0 as a cross
        /// and every mark visible.
        /// </summary>
        public TMarkSel(Component AOwner) : base(AOwner)
        {
            this.Height = 178;
            this.Width = 236;
            this.FNrCols = 8;
            this.FNrRows = 6;
            // -1 means no mark starts selected.
            this.FSelected = -1;
            this.FZeroAsCross = true;
            this.FColorSelFG = TColor.clNavy;
            this.FColorSelBG = TColor.clWhite;
            this.FColorFG = TColor.clBlack;
            this.FColorBG = TColor.clBtnFace;
            this.FEnabled = true;
            this.FFrameStyle = TFrameStyle.fsLight3;
            this.FOnMarkClick = null;
            this.FLastHiLite = 0;
            this.FColorHiLite = TColor.clRed;
            this.FColorHiSymb = TColor.clWhite;
            int i;
            for (i = 0; i <= 51; i++)
                FMarkVis[i] = true;
        }

        /// <summary>
        /// Designer-hidden indexer over mark visibility. Reads clamp bad indices to mark 0; writes
        /// ignore mark 0 and bad indices.
        /// </summary>
        [IndexerName("MarkVisible")]
        [Browsable(false)]
        public bool this[int ix]
        {
            get
            {
                return GetVis(ix);
            }
            set
            {
                SetVis(ix, value);
            }
        }

        /// <summary>
        /// Hides marks 1 to 51 and leaves mark 0 as it is, so mark 0 still fills the first cell if
        /// it is visible.
        /// </summary>
        public void HideAllMarks()
        {
            int i;
            for (i = 1; i <= 51; i++)
                FMarkVis[i] = false;
            Paint();
        }

        /// <summary>
        /// Shows marks 1 to 51; mark 0 is not touched.
        /// </summary>
        public void ShowAllMarks()
        {
            int i;
            for (i = 1; i <= 51; i++)
                FMarkVis[i] = true;
            Paint();
        }

        /// <summary>
        /// Re-exposes the inherited Align and ParentShowHint to the designer with these defaults,
        /// passing values straight to the base control.
        /// </summary>
        [DefaultValue((short)0)]
        [Browsable(true)]
        public TAlign Align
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

        [DefaultValue((short)(-1))]
        [Browsable(true)]
        public bool ParentShowHint
        {
            get
            {
                return base.ParentShowHint;
            }
            set
            {
                base.ParentShowHint = value;
            }
        }

        /// <summary>
        /// These accessor pairs and stored_ checks pass straight through to the base control's
        /// ShowHint and Visible.
        /// </summary>
        public bool get_ShowHint()
        {
            return base.ShowHint;
        }

        public void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        public bool stored_ShowHint()
        {
            return base.stored_ShowHint();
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

        /// <summary>
        /// Column and row counts go through their setters, so values outside 1..51 are ignored.
        /// </summary>
        [Browsable(true)]
        public int NrOfColumns
        {
            get
            {
                return FNrCols;
            }
            set
            {
                SetNrCols(value);
            }
        }

        [Browsable(true)]
        public int NrOfRows
        {
            get
            {
                return FNrRows;
            }
            set
            {
                SetNrRows(value);
            }
        }

        [Browsable(true)]
        public TColor ColorBackGnd
        {
            get
            {
                return FColorBG;
            }
            set
            {
                SetColorBG(value);
            }
        }

        [Browsable(true)]
        public TColor ColorMarks
        {
            get
            {
                return FColorFG;
            }
            set
            {
                SetColorFG(value);
            }
        }

        [Browsable(true)]
        public TColor ColorHiLiteBG
        {
            get
            {
                return FColorHiLite;
            }
            set
            {
                SetColorHilite(value);
            }
        }

        [Browsable(true)]
        public TColor ColorHiLiteSymbol
        {
            get
            {
                return FColorHiSymb;
            }
            set
            {
                SetColorHiSymb(value);
            }
        }

        [Browsable(true)]
        public TColor ColorSelBG
        {
            get
            {
                return FColorSelBG;
            }
            set
            {
                SetColorSelBG(value);
            }
        }

        [Browsable(true)]
        public TColor ColorSelFG
        {
            get
            {
                return FColorSelFG;
            }
            set
            {
                SetColorSelFG(value);
            }
        }

        /// <summary>
        /// Hides the base Enabled. The getter returns the local flag, which drives the gray
        /// palette, while the setter also updates the base control.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return FEnabled;
            }
            set
            {
                SetEnabled(value);
            }
        }

        public bool stored_Enabled()
        {
            return base.stored_Enabled();
        }

        [Browsable(true)]
        public TFrameStyle FrameStyle
        {
            get
            {
                return FFrameStyle;
            }
            set
            {
                SetFrameStyle(value);
            }
        }

        /// <summary>
        /// Writes are range-checked and repaint at once; clicks change the selection without using
        /// this setter.
        /// </summary>
        [Browsable(true)]
        public int Selected
        {
            get
            {
                return FSelected;
            }
            set
            {
                SetSelected(value);
            }
        }

        /// <summary>
        /// Chooses between the cross and the regular symbol for mark 0.
        /// </summary>
        [Browsable(true)]
        public bool ShowZeroAsCross
        {
            get
            {
                return FZeroAsCross;
            }
            set
            {
                SetZeroAsCross(value);
            }
        }

        /// <summary>
        /// The inherited click and mouse event handlers are passed straight through; Synchronized
        /// locks on the instance for each access.
        /// </summary>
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
        public bool stored_OnClick()
        {
            return base.stored_OnClick();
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
        public TMarkClickEvent get_OnMarkClick()
        {
            return FOnMarkClick;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMarkClick(TMarkClickEvent Value)
        {
            FOnMarkClick = Value;
        }

        /// <summary>
        /// Holds a single handler: add replaces any existing one instead of combining them, and
        /// remove clears it only when the same delegate is current.
        /// </summary>
        public event TMarkClickEvent OnMarkClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnMarkClick(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnMarkClick(), value))
                    set_OnMarkClick(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TMarkClickEvent get_OnMarkDblClick()
        {
            return FOnMarkDblClick;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnMarkDblClick(TMarkClickEvent Value)
        {
            FOnMarkDblClick = Value;
        }

        /// <summary>
        /// Same single-handler behaviour as OnMarkClick, for the double-click notification.
        /// </summary>
        public event TMarkClickEvent OnMarkDblClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnMarkDblClick(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnMarkDblClick(), value))
                    set_OnMarkDblClick(null);
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnPaint()
        {
            return FOnPaint;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPaint(TNotifyEvent Value)
        {
            FOnPaint = Value;
        }

        /// <summary>
        /// Raised at the end of every Paint, after the bitmap has been copied to the canvas.
        /// </summary>
        public event TNotifyEvent OnPaint
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnPaint(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(get_OnPaint(), value))
                    set_OnPaint(null);
            }
        }

        /// <summary>
        /// Forces the static initializer of RaldeVan.Units.RaldeVan to run before this class is
        /// first used.
        /// </summary>
        static TMarkSel()
        {
            RuntimeHelpers.RunClassConstructor(typeof(RaldeVan.Units.RaldeVan).TypeHandle);
        }
    }
}
