/*
 * Turns mouse input over the chart into view changes and marker edits, and draws crosshair lines
 * onto an off-screen bitmap before it is shown. MouseDown records anchors for a selection box and
 * for box zoom. MouseMove then does several things according to RcMouseAction: it draws XOR
 * rubber-band rectangles, pans or stretch-zooms both layers' ranges through ForceRange, drags the
 * nearest crosshair or text label, updates the real-valued mouse position and sets the screen
 * cursor. Drag state lives in LButtonWasDown and the FMAnchor arrays. The first move with the left
 * button held captures the current ranges and pixel position, and every later move computes new
 * ranges from that snapshot. DrawFinish overlays the active crosshairs on a bitmap and then copies
 * it to the control.
 */
namespace EvsaDex {
    public partial class TCustomRChart : Borland.Vcl.TCustomControl {
        /// <summary>
        /// Bit tested against the integer value of the TShiftState passed to MouseMove; a nonzero
        /// result is what every drag branch treats as the left button being held.
        /// </summary>
        private const System.Int32 ShiftLeftButton = 8;

        /// <summary>
        /// Paints each crosshair whose Mode is not chmOff onto SrcBmp, then copies SrcBmp to the
        /// control canvas at (xPos, yPos). SrcBmp therefore holds the region of the control whose
        /// top-left corner is that point, and every control coordinate is shifted by subtracting
        /// xPos and yPos. Lines run across the plot area, inset from each rim by half the line
        /// width plus one pixel, so a wide pen stays inside the frame.
        /// </summary>
        protected internal void DrawFinish(System.Int32 xPos, System.Int32 yPos, Borland.Vcl.TBitmap SrcBmp) {
            System.Int32 i;
            System.Boolean chs;
            // This first pass only decides whether any of the four crosshairs is on, so the pen is
            // saved and restored only when something will be drawn.
            chs = false;
            for (i = 1; i <= 4; i++) {
                if (FCrossHair[i-1].Mode != BelsaRel.TCrossHMode.chmOff) {
                    chs = true;
                }
            }
            Borland.Vcl.TColor OldPenCol;
            System.Int32 OldPenWidth;
            Borland.Vcl.TPenStyle OldPenStyle;
            System.Int32 chx = default, chy = default;
            if (chs) {
                OldPenCol = SrcBmp.Canvas.Pen.Color;
                OldPenWidth = SrcBmp.Canvas.Pen.Width;
                OldPenStyle = SrcBmp.Canvas.Pen.Style;
                for (i = 1; i <= 4; i++) {
                    if (FCrossHair[i-1].Mode != BelsaRel.TCrossHMode.chmOff) {
                        // R2M converts the crosshair's stored real position on its layer into
                        // control pixels in chx and chy.
                        R2M(FCrossHair[i-1].Layer, FCrossHair[i-1].PosX, FCrossHair[i-1].PosY, ref chx, ref chy);
                        SrcBmp.Canvas.Pen.Color = FCrossHair[i-1].Color;
                        SrcBmp.Canvas.Pen.Width = FCrossHair[i-1].LineWid;
                        SrcBmp.Canvas.Pen.Style = FCrossHair[i-1].LineType;
                        SrcBmp.Canvas.Brush.Color = RcChartCol;
                        if (FCrossHair[i-1].Mode == BelsaRel.TCrossHMode.chmHoriz || FCrossHair[i-1].Mode == BelsaRel.TCrossHMode.chmHAndV) {
                            // A horizontal line is skipped when its row lies within half a line
                            // width of the top or bottom edge of the plot area. With LineWid 3 the
                            // integer half is 1, so a line at RcTRim + 1 is not drawn and one at
                            // RcTRim + 2 is.
                            if (chy > RcTRim + FCrossHair[i-1].LineWid / 2 && chy < base.Height - RcBRim - F3DRim -FCrossHair[i-1].LineWid / 2) {
                                SrcBmp.Canvas.MoveTo(RcLRim + FCrossHair[i-1].LineWid / 2 + 1 - xPos, chy - yPos);
                                SrcBmp.Canvas.LineTo(base.Width - RcRRim - F3DRim - FCrossHair[i-1].LineWid / 2 - xPos, chy - yPos);
                            }
                        }
                        if (FCrossHair[i-1].Mode == BelsaRel.TCrossHMode.chmVert || FCrossHair[i-1].Mode == BelsaRel.TCrossHMode.chmHAndV) {
                            // Same test for vertical lines against the left and right edges;
                            // chmHAndV passes through both branches and draws a full cross.
                            if (chx > RcLRim + FCrossHair[i-1].LineWid / 2 && chx < base.Width - RcRRim - F3DRim-FCrossHair[i-1].LineWid / 2) {
                                SrcBmp.Canvas.MoveTo(chx - xPos, RcTRim + FCrossHair[i-1].LineWid / 2 + 1 - yPos);
                                SrcBmp.Canvas.LineTo(chx - xPos, base.Height - RcBRim - F3DRim - FCrossHair[i-1].LineWid / 2 - yPos);
                            }
                        }
                    }
                }
                // Pen colour, width and style are put back so later drawing on SrcBmp's canvas
                // does not inherit the last crosshair's pen.
                SrcBmp.Canvas.Pen.Color = OldPenCol;
                SrcBmp.Canvas.Pen.Width = OldPenWidth;
                SrcBmp.Canvas.Pen.Style = OldPenStyle;
            }
            // Runs whether or not any crosshair was drawn, so this call is also the plain copy of
            // the finished bitmap.
            base.Canvas.Draw(xPos, yPos, SrcBmp);
        }

        /// <summary>
        /// Handles every mouse move in three steps: it redraws the selection box, runs the drag
        /// behaviour chosen by RcMouseAction, then stores the mouse position in real coordinates
        /// and sets Screen.Cursor. Drags follow a two-step pattern. A move with the left button
        /// held while LButtonWasDown is false only snapshots the current ranges and pixel position
        /// into the FMAnchor arrays. Later held moves recompute ranges from that snapshot, and a
        /// move without the button clears the flag.
        /// </summary>
        protected internal override void MouseMove(Borland.Vcl.TShiftState Shift, System.Int32 X, System.Int32 Y) {
            System.Double mfx = default, mfy = default;
            System.Int32 rcx = default, rcy = default;
            // Stored before any clamping below, so LastMouseX and LastMouseY keep the raw pointer
            // position.
            LastMouseX = X;
            LastMouseY = Y;
            base.MouseMove(Shift, X, Y);
            // Clamping changes X and Y for the rest of this method, so while a selection box is
            // open the drag handling, M2R and the in-chart test all see a point inside the plot
            // area.
            if (MouseBoxState == BelsaRel.TMouseBoxState.mbxGotAnchor) {
                if (X < RcLRim) {
                    X = RcLRim;
                }
                if (X > base.Width - RcRRim - F3DRim) {
                    X = base.Width - RcRRim - F3DRim;
                }
                if (Y < RcTRim) {
                    Y = RcTRim;
                }
                if (Y > base.Height - RcBRim - F3DRim) {
                    Y = base.Height - RcBRim - F3DRim;
                }
                base.Canvas.Pen.Mode = Borland.Vcl.TPenMode.pmXor;
                base.Canvas.Pen.Color = Borland.Vcl.TColor.clWhite;
                base.Canvas.Brush.Style = Borland.Vcl.TBrushStyle.bsClear;
                // With the XOR pen, drawing the previous rectangle again erases it, and then the
                // new one is drawn. This only works if WindOldCornerX/Y hold the corner last
                // drawn, which is why MouseDown sets them to the anchor and they are updated right
                // after.
                base.Canvas.Rectangle(MouseBoxX1, MouseBoxY1, WindOldCornerX, WindOldCornerY);
                base.Canvas.Rectangle(MouseBoxX1, MouseBoxY1, X, Y);
                // Pen mode and brush style go back to copy and solid so later painting on the
                // control canvas is neither XORed nor hollow.
                base.Canvas.Pen.Mode = Borland.Vcl.TPenMode.pmCopy;
                base.Canvas.Brush.Style = Borland.Vcl.TBrushStyle.bsSolid;
                WindOldCornerX = X;
                WindOldCornerY = Y;
            }
            switch (RcMouseAction) {
  case  BelsaRel.TMouseActMode.mamNone:
                {
                    break;
                }
  case  BelsaRel.TMouseActMode.mamSimpleWiVi:
  case  BelsaRel.TMouseActMode.mamSimpleWi:
  case  BelsaRel.TMouseActMode.mamSimpleVi:
                {
                    // Panning: both layers' ranges shift by the distance moved since the anchor,
                    // keeping the anchored span on a linear axis and the anchored hi/lo ratio on a
                    // logarithmic one.
                    if(((System.Int32)Shift & ShiftLeftButton) != 0) {
                        if (LButtonWasDown) {
                            // Moves outside the plot area change nothing, but LButtonWasDown stays
                            // true, so the drag resumes from the same anchor when the pointer
                            // comes back.
                            if (X >= RcLRim && X <= base.Width - RcRRim - F3DRim && Y >= RcTRim && Y <= base.Height - RcBRim - F3DRim) {
                                System.Boolean AOldSuppress;
                                AOldSuppress = FSuppressPaint;
                                // Paint suppression is on while both layers' ranges are forced,
                                // and the previous setting is put back before DoZoomPanEvent is
                                // raised.
                                FSuppressPaint = true;
                                for (System.Int32 i = 1; i <= 2; i++) {
                                    if (FScalePropsX[i-1].Logarithmic) {
                                        // Layers whose FMouseAffLayer entry is false keep their
                                        // ranges.
                                        if (FMouseAffLayer[i-1]) {
                                            System.Double f;
                                            // A logarithmic X pan multiplies both bounds by one
                                            // factor. With range 1 to 100, a plot width of 400 and
                                            // a drag of 200 pixels to the right, f = exp(ln 100 *
                                            // -200/400) = 0.1, giving 0.1 to 10, so dragging right
                                            // shows lower values.
                                            f = Borland.Delphi.Units.System.Exp(Borland.Delphi.Units.System.Ln(FScalePropsX[i-1].RangeHigh / FScalePropsX[i-1].RangeLow) * (FMAnchorScrX[i-1] - X) / (base.Width - RcLRim - RcRRim - F3DRim));
                                            if (FScalePropsY[i-1].Logarithmic) {
                                                System.Double f2;
                                                // Screen Y grows downward, so Y minus the anchor is
                                                // used as it is: dragging down makes the factor
                                                // above 1 and moves the logarithmic Y range upward.
                                                f2 = Borland.Delphi.Units.System.Exp(Borland.Delphi.Units.System.Ln(FScalePropsY[i-1].RangeHigh / FScalePropsY[i-1].RangeLow) * (Y - FMAnchorScrY[i-1]) / (base.Height - RcTRim - RcBRim - F3DRim));
                                                switch (RcMouseAction) {
  case  BelsaRel.TMouseActMode.mamSimpleWiVi:
                                                        {
                                                            // mamSimpleWiVi pans both axes from the same anchor,
                                                            // multiplying each axis's anchored bounds by its own
                                                            // factor.
                                                            ForceRange(i, FMAnchorRcLoX[i-1] * f, FMAnchorRcLoY[i-1] * f2, FMAnchorRcHiX[i-1] * f, FMAnchorRcHiY[i-1] * f2, false, true);
                                                            break;
                                                        }
  case  BelsaRel.TMouseActMode.mamSimpleWi:
                                                        {
                                                            // mamSimpleWi pans only X and passes the current Y
                                                            // range back unchanged; mamSimpleVi below does the
                                                            // reverse.
                                                            ForceRange(i, FMAnchorRcLoX[i-1] * f, FScalePropsY[i-1].RangeLow, FMAnchorRcHiX[i-1] * f, FScalePropsY[i-1].RangeHigh, false, true);
                                                            break;
                                                        }
  case  BelsaRel.TMouseActMode.mamSimpleVi:
                                                        {
                                                            ForceRange(i, FScalePropsX[i-1].RangeLow, FMAnchorRcLoY[i-1] * f2, FScalePropsX[i-1].RangeHigh, FMAnchorRcHiY[i-1] * f2, false, true);
                                                            break;
                                                        }
                                                }
                                            }else {
                                                System.Double dy;
                                                // Linear Y offset in range units. With range 0 to
                                                // 50, a plot height of 200 and a drag of 40 pixels
                                                // down, dy = 40 * 50 / 200 = 10, giving 10 to 60.
                                                dy = (Y - FMAnchorScrY[i-1]) * (FScalePropsY[i-1].RangeHigh - FScalePropsY[i-1].RangeLow) / (base.Height - RcTRim - RcBRim - F3DRim);
                                                switch (RcMouseAction) {
  case  BelsaRel.TMouseActMode.mamSimpleWiVi:
                                                        {
                                                            ForceRange(i, FMAnchorRcLoX[i-1] * f, FMAnchorRcLoY[i-1] + dy, FMAnchorRcHiX[i-1] * f, FMAnchorRcHiY[i-1] + dy, false, true);
                                                            break;
                                                        }
  case  BelsaRel.TMouseActMode.mamSimpleWi:
                                                        {
                                                            ForceRange(i, FMAnchorRcLoX[i-1] * f, FScalePropsY[i-1].RangeLow, FMAnchorRcHiX[i-1] * f, FScalePropsY[i-1].RangeHigh, false, true);
                                                            break;
                                                        }
  case  BelsaRel.TMouseActMode.mamSimpleVi:
                                                        {
                                                            ForceRange(i, FScalePropsX[i-1].RangeLow, FMAnchorRcLoY[i-1] + dy, FScalePropsX[i-1].RangeHigh, FMAnchorRcHiY[i-1] + dy, false, true);
                                                            break;
                                                        }
                                                }
                                            }
                                        }
                                    }else {
                                        if (FMouseAffLayer[i-1]) {
                                            System.Double f;
                                            // Linear X offset, subtracted from the anchored
                                            // bounds. With range 0 to 10, plot width 500 and a
                                            // drag of 50 pixels right, f = 1 and the range becomes
                                            // -1 to 9.
                                            f = (X - FMAnchorScrX[i-1]) * (FScalePropsX[i-1].RangeHigh - FScalePropsX[i-1].RangeLow) / (base.Width - RcLRim - RcRRim - F3DRim);
                                            if (FScalePropsY[i-1].Logarithmic) {
                                                System.Double f2;
                                                f2 = Borland.Delphi.Units.System.Exp(Borland.Delphi.Units.System.Ln(FScalePropsY[i-1].RangeHigh / FScalePropsY[i-1].RangeLow) * (Y - FMAnchorScrY[i-1]) / (base.Height - RcTRim - RcBRim - F3DRim));
                                                switch (RcMouseAction) {
  case  BelsaRel.TMouseActMode.mamSimpleWiVi:
                                                        {
                                                            ForceRange(i, FMAnchorRcLoX[i-1] - f, FMAnchorRcLoY[i-1] * f2, FMAnchorRcHiX[i-1] - f, FMAnchorRcHiY[i-1] * f2, false, true);
                                                            break;
                                                        }
  case  BelsaRel.TMouseActMode.mamSimpleWi:
                                                        {
                                                            ForceRange(i, FMAnchorRcLoX[i-1] - f, FScalePropsY[i-1].RangeLow, FMAnchorRcHiX[i-1] - f, FScalePropsY[i-1].RangeHigh, false, true);
                                                            break;
                                                        }
  case  BelsaRel.TMouseActMode.mamSimpleVi:
                                                        {
                                                            ForceRange(i, FScalePropsX[i-1].RangeLow, FMAnchorRcLoY[i-1] * f2, FScalePropsX[i-1].RangeHigh, FMAnchorRcHiY[i-1] * f2, false, true);
                                                            break;
                                                        }
                                                }
                                            }else {
                                                System.Double dy;
                                                dy = (Y - FMAnchorScrY[i-1]) * (FScalePropsY[i-1].RangeHigh - FScalePropsY[i-1].RangeLow) / (base.Height - RcTRim - RcBRim - F3DRim);
                                                switch (RcMouseAction) {
  case  BelsaRel.TMouseActMode.mamSimpleWiVi:
                                                        {
                                                            ForceRange(i, FMAnchorRcLoX[i-1] - f, FMAnchorRcLoY[i-1] + dy, FMAnchorRcHiX[i-1] - f, FMAnchorRcHiY[i-1] + dy, false, true);
                                                            break;
                                                        }
  case  BelsaRel.TMouseActMode.mamSimpleWi:
                                                        {
                                                            ForceRange(i, FMAnchorRcLoX[i-1] - f, FScalePropsY[i-1].RangeLow, FMAnchorRcHiX[i-1] - f, FScalePropsY[i-1].RangeHigh, false, true);
                                                            break;
                                                        }
  case  BelsaRel.TMouseActMode.mamSimpleVi:
                                                        {
                                                            ForceRange(i, FScalePropsX[i-1].RangeLow, FMAnchorRcLoY[i-1] + dy, FScalePropsX[i-1].RangeHigh, FMAnchorRcHiY[i-1] + dy, false, true);
                                                            break;
                                                        }
                                                }
                                            }
                                        }
                                    }
                                }
                                SuppressPaint = AOldSuppress;
                                DoZoomPanEvent();
                            }
                        }else {
                            // First move with the button held: both layers snapshot the pointer
                            // and their current X and Y ranges, and no range changes on this move.
                            for (System.Int32 i = 1; i <= 2; i++) {
                                FMAnchorScrX[i-1] = X;
                                FMAnchorScrY[i-1] = Y;
                                FMAnchorRcLoX[i-1] = FScalePropsX[i-1].RangeLow;
                                FMAnchorRcLoY[i-1] = FScalePropsY[i-1].RangeLow;
                                FMAnchorRcHiX[i-1] = FScalePropsX[i-1].RangeHigh;
                                FMAnchorRcHiY[i-1] = FScalePropsY[i-1].RangeHigh;
                            }
                        }
                        // Set after both branches so the next held move applies the drag.
                        LButtonWasDown = true;
                    }else {
                        LButtonWasDown = false;
                    }
                    break;
                }
  case  BelsaRel.TMouseActMode.mamBoxZoomWiVi:
  case  BelsaRel.TMouseActMode.mamBoxZoomWi:
  case  BelsaRel.TMouseActMode.mamBoxZoomVi:
  case  BelsaRel.TMouseActMode.mamRubberBand:
                {
                    // The rubber band is drawn only after MouseDown has taken an anchor inside the
                    // plot area in zsStandby.
                    if (FZoomState == BelsaRel.TZoomState.zsGotWindAnchor) {
                        if (X < RcLRim) {
                            X = RcLRim;
                        }
                        if (X > base.Width - RcRRim - F3DRim) {
                            X = base.Width - RcRRim - F3DRim;
                        }
                        // Isometric mode forces the box to be square in pixels. Y is set to the
                        // anchor's Y plus or minus the horizontal distance, with the sign kept
                        // from the quadrant the pointer is in. With anchor (100, 100), the pointer
                        // at (150, 130) gives Y 150, and at (150, 70) gives Y 50.
                        if (FIsometric) {
                            if ((Y - WindAnchorY) * (X - WindAnchorX) > 0) {
                                Y = WindAnchorY - WindAnchorX + X;
                            }else {
                                Y = WindAnchorY + WindAnchorX - X;
                            }
                        }
                        // Y is clamped after the isometric step, so near the top or bottom rim the
                        // box can stop being square.
                        if (Y < RcTRim) {
                            Y = RcTRim;
                        }
                        if (Y > base.Height - RcBRim - F3DRim) {
                            Y = base.Height - RcBRim - F3DRim;
                        }
                        // Same XOR erase-and-redraw as the selection box above, anchored at
                        // WindAnchorX/Y instead of MouseBoxX1/Y1.
                        base.Canvas.Pen.Mode = Borland.Vcl.TPenMode.pmXor;
                        base.Canvas.Pen.Color = Borland.Vcl.TColor.clWhite;
                        base.Canvas.Brush.Style = Borland.Vcl.TBrushStyle.bsClear;
                        base.Canvas.Rectangle(WindAnchorX, WindAnchorY, WindOldCornerX, WindOldCornerY);
                        base.Canvas.Rectangle(WindAnchorX, WindAnchorY, X, Y);
                        base.Canvas.Pen.Mode = Borland.Vcl.TPenMode.pmCopy;
                        base.Canvas.Brush.Style = Borland.Vcl.TBrushStyle.bsSolid;
                        WindOldCornerX = X;
                        WindOldCornerY = Y;
                    }
                    break;
                }
  case  BelsaRel.TMouseActMode.mamGrabZoom:
                {
                    break;
                }
  case  BelsaRel.TMouseActMode.mamGrabZAndScul:
                {
                    // Stretch zoom about the anchored range's centre: horizontal movement scales
                    // the X span and vertical movement scales the Y span. Both are measured
                    // against the whole control size, not the plot area.
                    if(((System.Int32)Shift & ShiftLeftButton) != 0) {
                        if (LButtonWasDown) {
                            if (X >= RcLRim && X <= base.Width - RcRRim - F3DRim && Y >= RcTRim && Y <= base.Height - RcBRim - F3DRim) {
                                System.Boolean AOldSuppress;
                                AOldSuppress = FSuppressPaint;
                                FSuppressPaint = true;
                                for (System.Int32 i = 1; i <= 2; i++) {
                                    if (FMouseAffLayer[i-1]) {
                                        System.Double dxfac;
                                        // Dragging right shrinks the span. With Width 400, a
                                        // 100-pixel move right gives dxfac 0.75, so an anchored X
                                        // range of 0 to 8 (centre 4, half-span 4) becomes 1 to 7.
                                        // A 100-pixel move left gives 1.25 and widens it to -1 to
                                        // 9.
                                        dxfac = 1 - 1.0 * (X - FMAnchorScrX[i-1]) / base.Width;
                                        System.Double dyfac;
                                        if (FIsometric) {
                                            // Isometric mode reuses the X factor so both axes zoom
                                            // together and vertical movement is ignored.
                                            dyfac = dxfac;
                                        }else {
                                            // Dragging down widens the Y span and dragging up
                                            // narrows it.
                                            dyfac = 1 + 1.0 * (Y - FMAnchorScrY[i-1]) / base.Height;
                                        }
                                        System.Double rctruecenterx;
                                        rctruecenterx = (FMAnchorRcHiX[i-1] + FMAnchorRcLoX[i-1]) / 2;
                                        System.Double rctruecentery;
                                        rctruecentery = (FMAnchorRcHiY[i-1] + FMAnchorRcLoY[i-1]) / 2;
                                        System.Double rcoffsx;
                                        rcoffsx = dxfac * (FMAnchorRcHiX[i-1] - FMAnchorRcLoX[i-1]) / 2;
                                        System.Double rcoffsy;
                                        rcoffsy = dyfac * (FMAnchorRcHiY[i-1] - FMAnchorRcLoY[i-1]) / 2;
                                        // Bounds are the centre minus and plus the scaled
                                        // half-spans, so the anchored centre stays fixed on both
                                        // axes.
                                        ForceRange(i, rctruecenterx - rcoffsx, rctruecentery - rcoffsy, rctruecenterx + rcoffsx, rctruecentery + rcoffsy, false, true);
                                    }
                                }
                                SuppressPaint = AOldSuppress;
                                DoZoomPanEvent();
                            }
                        }else {
                            for (System.Int32 i = 1; i <= 2; i++) {
                                FMAnchorScrX[i-1] = X;
                                FMAnchorScrY[i-1] = Y;
                                FMAnchorRcLoX[i-1] = FScalePropsX[i-1].RangeLow;
                                FMAnchorRcLoY[i-1] = FScalePropsY[i-1].RangeLow;
                                FMAnchorRcHiX[i-1] = FScalePropsX[i-1].RangeHigh;
                                FMAnchorRcHiY[i-1] = FScalePropsY[i-1].RangeHigh;
                            }
                        }
                        LButtonWasDown = true;
                    }else {
                        LButtonWasDown = false;
                    }
                    break;
                }
  case  BelsaRel.TMouseActMode.mamCrossHairSet:
                {
                    if(((System.Int32)Shift & ShiftLeftButton) != 0) {
                        // While dragging, the crosshair picked on the first held move follows the
                        // pointer. M2R turns the pixel position into its layer's real coordinates,
                        // and both PosX and PosY are replaced whatever its Mode. The control is
                        // then repainted and DoCrossHMoveEvent is raised.
                        if (LButtonWasDown) {
                            M2R(FCrossHair[CHNext-1].Layer, X, Y, ref mfx, ref mfy);
                            FCrossHair[CHNext-1].PosX = mfx;
                            FCrossHair[CHNext-1].PosY = mfy;
                            Paint();
                            DoCrossHMoveEvent(FCrossHair[CHNext-1]);
                        }else {
                            for (System.Int32 i = 1; i <= 2; i++) {
                                FMAnchorScrX[i-1] = X;
                                FMAnchorScrY[i-1] = Y;
                                FMAnchorRcLoX[i-1] = FScalePropsX[i-1].RangeLow;
                                FMAnchorRcLoY[i-1] = FScalePropsY[i-1].RangeLow;
                                FMAnchorRcHiX[i-1] = FScalePropsX[i-1].RangeHigh;
                                FMAnchorRcHiY[i-1] = FScalePropsY[i-1].RangeHigh;
                            }
                            // Picks the crosshair nearest the pointer. Vertical lines are measured
                            // by horizontal pixel distance, horizontal lines by vertical distance,
                            // and chmHAndV by whichever of the two is smaller. Distances are
                            // squared and compared with a strict less-than, so ties keep the lower
                            // index; if every crosshair is off, CHNext stays 1.
                            CHNext = 1;
                            System.Double MinDist;
                            // Starting from uc_MaxDouble lets the first crosshair with a
                            // qualifying mode become the candidate.
                            MinDist = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
                            for (System.Int32 i = 1; i <= 4; i++) {
                                R2M(FCrossHair[i-1].Layer, FCrossHair[i-1].PosX, FCrossHair[i-1].PosY, ref rcx, ref rcy);
                                if (FCrossHair[i-1].Mode == BelsaRel.TCrossHMode.chmHAndV || FCrossHair[i-1].Mode == BelsaRel.TCrossHMode.chmVert) {
                                    System.Int32 i2;
                                    i2 = rcx - X;
                                    System.Double MouseDist;
                                    MouseDist = i2 * i2;
                                    if (MouseDist < MinDist) {
                                        MinDist = MouseDist;
                                        CHNext = i;
                                    }
                                }
                                if (FCrossHair[i-1].Mode == BelsaRel.TCrossHMode.chmHAndV || FCrossHair[i-1].Mode == BelsaRel.TCrossHMode.chmHoriz) {
                                    System.Int32 dy;
                                    dy = rcy - Y;
                                    System.Double MouseDist;
                                    MouseDist = dy * dy;
                                    if (MouseDist < MinDist) {
                                        MinDist = MouseDist;
                                        CHNext = i;
                                    }
                                }
                            }
                        }
                        LButtonWasDown = true;
                    }else {
                        LButtonWasDown = false;
                    }
                    break;
                }
  case  BelsaRel.TMouseActMode.mamTxtLabelSet:
                {
                    if(((System.Int32)Shift & ShiftLeftButton) != 0) {
                        if (LButtonWasDown) {
                            // Moves the picked label, storing each coordinate in the units its
                            // attach mode uses: the pixel position for an axis that is not hooked,
                            // the real value from M2R for one that is.
                            M2R(FTextLabels[TLNext-1].Layer, X, Y, ref mfx, ref mfy);
                            switch (FTextLabels[TLNext-1].AttachToData) {
  case  BelsaRel.TTxtLblAttachMode.talAbsCoords:
                                {
                                    FTextLabels[TLNext-1].PosX = X;
                                    FTextLabels[TLNext-1].PosY = Y;
                                    break;
                                }
  case  BelsaRel.TTxtLblAttachMode.talHooked:
                                {
                                    FTextLabels[TLNext-1].PosX = mfx;
                                    // talHooked keeps X as a real value on the label's layer but Y
                                    // in pixels; talVertHooked below does the opposite.
                                    FTextLabels[TLNext-1].PosY = Y;
                                    break;
                                }
  case  BelsaRel.TTxtLblAttachMode.talVertHooked:
                                {
                                    FTextLabels[TLNext-1].PosX = X;
                                    FTextLabels[TLNext-1].PosY = mfy;
                                    break;
                                }
  case  BelsaRel.TTxtLblAttachMode.talFullHooked:
                                {
                                    FTextLabels[TLNext-1].PosX = mfx;
                                    FTextLabels[TLNext-1].PosY = mfy;
                                    break;
                                }
                            }
                            Paint();
                            DoTxtLblMoveEvent(FTextLabels[TLNext-1]);
                        }else {
                            for (System.Int32 i = 1; i <= 2; i++) {
                                FMAnchorScrX[i-1] = X;
                                FMAnchorScrY[i-1] = Y;
                                FMAnchorRcLoX[i-1] = FScalePropsX[i-1].RangeLow;
                                FMAnchorRcLoY[i-1] = FScalePropsY[i-1].RangeLow;
                                FMAnchorRcHiX[i-1] = FScalePropsX[i-1].RangeHigh;
                                FMAnchorRcHiY[i-1] = FScalePropsY[i-1].RangeHigh;
                            }
                            // Picks the nearest of the 30 labels by squared straight-line pixel
                            // distance. Only labels that are visible and whose Mode is not tlmNone
                            // take part. Ties keep the lower index, and TLNext stays 1 if no label
                            // qualifies.
                            TLNext = 1;
                            System.Double MinDist;
                            MinDist = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
                            for (System.Int32 i = 1; i <= 30; i++) {
                                switch (FTextLabels[i-1].AttachToData) {
  case  BelsaRel.TTxtLblAttachMode.talAbsCoords:
                                        {
                                            // Unhooked coordinates are stored as pixels, so they
                                            // are only rounded; the checked conversion throws
                                            // OverflowException if the rounded value does not fit
                                            // in Int64.
                                            rcx = (System.Int32)checked((System.Int64)System.Math.Round(FTextLabels[i-1].PosX));
                                            rcy = (System.Int32)checked((System.Int64)System.Math.Round(FTextLabels[i-1].PosY));
                                            break;
                                        }
  case  BelsaRel.TTxtLblAttachMode.talHooked:
                                        {
                                            R2M(FTextLabels[i-1].Layer, FTextLabels[i-1].PosX, FTextLabels[i-1].PosY, ref rcx, ref rcy);
                                            // For a talHooked label R2M supplies the pixel X, and
                                            // the pixel Y is then taken from the stored value,
                                            // matching how it is stored while dragging.
                                            rcy = (System.Int32)checked((System.Int64)System.Math.Round(FTextLabels[i-1].PosY));
                                            break;
                                        }
  case  BelsaRel.TTxtLblAttachMode.talVertHooked:
                                        {
                                            R2M(FTextLabels[i-1].Layer, FTextLabels[i-1].PosX, FTextLabels[i-1].PosY, ref rcx, ref rcy);
                                            rcx = (System.Int32)checked((System.Int64)System.Math.Round(FTextLabels[i-1].PosX));
                                            break;
                                        }
  case  BelsaRel.TTxtLblAttachMode.talFullHooked:
                                        {
                                            R2M(FTextLabels[i-1].Layer, FTextLabels[i-1].PosX, FTextLabels[i-1].PosY, ref rcx, ref rcy);
                                            break;
                                        }
                                }
                                if (FTextLabels[i-1].Mode != BelsaRel.TTxtLblMode.tlmNone && FTextLabels[i-1].Visible) {
                                    System.Int32 i2;
                                    i2 = rcx - X;
                                    System.Int32 dy;
                                    dy = rcy - Y;
                                    System.Double MouseDist;
                                    MouseDist = i2 * i2 + dy * dy;
                                    if (MouseDist < MinDist) {
                                        MinDist = MouseDist;
                                        TLNext = i;
                                    }
                                }
                            }
                        }
                        LButtonWasDown = true;
                    }else {
                        LButtonWasDown = false;
                    }
                    break;
                }
            }
            // Uses X and Y after any clamping above. FMousePosX and FMousePosY change only while
            // the pointer is inside the plot area, so outside it they keep the last in-chart
            // value.
            M2R(FActiveLayer, X, Y, ref mfx, ref mfy);
            System.Boolean inchart;
            if (X >= RcLRim && X <= base.Width - RcRRim - F3DRim && Y >= RcTRim && Y <= base.Height - RcBRim - F3DRim) {
                inchart = true;
                FMousePosX = mfx;
                FMousePosY = mfy;
            }else {
                inchart = false;
            }
            // When FMCurFixed is set the else branch runs even inside the chart, so the cursor is
            // set to 0 there too.
            if (inchart && !FMCurFixed) {
                switch (RcMouseAction) {
  case  BelsaRel.TMouseActMode.mamNone:
                    {
                        Borland.Vcl.Units.Forms.Screen.Cursor = (Borland.Vcl.TCursor)(-3);
                        break;
                    }
  case  BelsaRel.TMouseActMode.mamSimpleWiVi:
  case  BelsaRel.TMouseActMode.mamSimpleWi:
  case  BelsaRel.TMouseActMode.mamSimpleVi:
                    {
                        Borland.Vcl.Units.Forms.Screen.Cursor = (Borland.Vcl.TCursor)1;
                        break;
                    }
  case  BelsaRel.TMouseActMode.mamBoxZoomWiVi:
                    {
                        Borland.Vcl.Units.Forms.Screen.Cursor = (Borland.Vcl.TCursor)0;
                        break;
                    }
  // mamGrabZoom, and mamRubberBand through default, leave Screen.Cursor as it is.
  case  BelsaRel.TMouseActMode.mamGrabZoom:
                    {
                        break;
                    }
  case  BelsaRel.TMouseActMode.mamBoxZoomWi:
                    {
                        Borland.Vcl.Units.Forms.Screen.Cursor = (Borland.Vcl.TCursor)2;
                        break;
                    }
  case  BelsaRel.TMouseActMode.mamBoxZoomVi:
                    {
                        Borland.Vcl.Units.Forms.Screen.Cursor = (Borland.Vcl.TCursor)4;
                        break;
                    }
  case  BelsaRel.TMouseActMode.mamGrabZAndScul:
                    {
                        Borland.Vcl.Units.Forms.Screen.Cursor = (Borland.Vcl.TCursor)3;
                        break;
                    }
  case  BelsaRel.TMouseActMode.mamCrossHairSet:
                    {
                        Borland.Vcl.Units.Forms.Screen.Cursor = (Borland.Vcl.TCursor)0;
                        break;
                    }
  case  BelsaRel.TMouseActMode.mamTxtLabelSet:
                    {
                        Borland.Vcl.Units.Forms.Screen.Cursor = (Borland.Vcl.TCursor)0;
                        break;
                    }
  default:
                    {
                        break;
                    }
                }
            }else {
                // Outside the plot area the cursor is reset to 0 on every move.
                Borland.Vcl.Units.Forms.Screen.Cursor = (Borland.Vcl.TCursor)0;
            }
        }

        /// <summary>
        /// Raises FOnMMvInChart with the values given, and does nothing when no handler is
        /// assigned.
        /// </summary>
        protected internal void MouseMoveInChart(System.Boolean InChart, Borland.Vcl.TShiftState Shift, System.Double RMousePosX, System.Double RMousePosY) {
            if (FOnMMvInChart != null) {
                FOnMMvInChart(this, InChart, Shift, RMousePosX, RMousePosY);
            }
        }

        /// <summary>
        /// Starts mouse-box and box-zoom selections. A press that arrives while FWasDblClk is set
        /// is consumed by clearing the flag, with no call to the base handler and no state change.
        /// </summary>
        protected internal override void MouseDown(Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, System.Int32 X, System.Int32 Y) {
            if (FWasDblClk) {
                FWasDblClk = false;
            }else {
                base.MouseDown(Button, Shift, X, Y);
                // Only mbxFirstVisit reacts. A right press cancels the box. Any other press fixes
                // its first corner and sets the old corner to the same point, so the first XOR
                // erase in MouseMove draws a zero-size rectangle.
                if (MouseBoxState != BelsaRel.TMouseBoxState.mbxNone) {
                    switch (MouseBoxState) {
  case  BelsaRel.TMouseBoxState.mbxFirstVisit:
                        {
                            if (Button == Borland.Vcl.TMouseButton.mbRight) {
                                MouseBoxState = BelsaRel.TMouseBoxState.mbxNone;
                            }else {
                                MouseBoxX1 = X;
                                MouseBoxY1 = Y;
                                WindOldCornerX = X;
                                WindOldCornerY = Y;
                                MouseBoxState = BelsaRel.TMouseBoxState.mbxGotAnchor;
                            }
                            break;
                        }
                    }
                }
                // For the box-zoom modes and mamRubberBand, a left press inside the plot area
                // while in zsStandby moves to zsGotWindAnchor; presses outside it or with other
                // buttons are ignored.
                if (RcMouseAction == BelsaRel.TMouseActMode.mamBoxZoomWiVi || RcMouseAction == BelsaRel.TMouseActMode.mamBoxZoomWi || RcMouseAction == BelsaRel.TMouseActMode.mamBoxZoomVi || RcMouseAction == BelsaRel.TMouseActMode.mamRubberBand) {
                    switch (FZoomState) {
  case  BelsaRel.TZoomState.zsStandby:
                        {
                            // The bounds check includes all four edges, the same inclusive
                            // plot-area test MouseMove uses.
                            if (Button == Borland.Vcl.TMouseButton.mbLeft && X >= RcLRim && X <= base.Width - RcRRim - F3DRim && Y >= RcTRim && Y <= base.Height - RcBRim - F3DRim) {
                                FZoomState = BelsaRel.TZoomState.zsGotWindAnchor;
                                WindAnchorX = X;
                                WindAnchorY = Y;
                                WindOldCornerX = X;
                                WindOldCornerY = Y;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }
}
