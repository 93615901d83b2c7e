/*
 * Computes the data extents of a chart's items and holds the internal setters that change a
 * chart's layout, layer, cross-hair, shadow and data-sharing state. LLCalcExtents and LLCalcMinMax
 * both scan FDataContainer up to FNumChartItems and widen running minima and maxima. The margin
 * and 3D-rim setters resize GrafBmp to the plot area, rebuild the X and Y scales of both layers
 * with SetScaleProps, set the matching scale margin, and call AdjustScaling. They then repaint
 * only when FAutoRedraw is set or the component is in design state. SetUseDataOf links charts so
 * that several of them draw from one owner's item array, with at most four users per owner.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace EvsaDex
{
    public partial class TCustomRChart : TCustomControl
    {
        // -----------------------------------------------------------------------------
        // ----------------------------- MISC Routines ---------------------------------
        // -----------------------------------------------------------------------------

        internal void LLCalcExtents(int Layer, double Rim, double MinRng,
                                   ref double xLo, ref double yLo, ref double xHi, ref double yHi)
        {
            // calculate the extents in both directions

            double y, z;

            // The bounds start at the opposite extremes, so the first counted coordinate replaces
            // each of them.
            xLo = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
            yLo = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
            xHi = y = -GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
            yHi = z = -GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;

            // calcok records whether any item belongs to the layer, even one of the relative-pixel
            // kinds that adds no coordinates.
            bool calcok = false;
            var lastItem = this.FNumChartItems - 1;
            for (var num = 0; num <= lastItem; num++)
            {
                if (this.FDataContainer[num].Layer != Layer)
                    continue;

                calcok = true;
                // Items of the three relative-pixel kinds add neither their x,y here nor anything
                // in the switch below, because the switch has no case for them.
                if (this.FDataContainer[num].ItemKind != TrcItem.tkMoveRelPix && this.FDataContainer[num].ItemKind != TrcItem.tkRectRelPix && this.FDataContainer[num].ItemKind != TrcItem.tkLineRelPix)
                {
                    if (this.FDataContainer[num].x < xLo)
                        xLo = this.FDataContainer[num].x;
                    if (this.FDataContainer[num].y < yLo)
                        yLo = this.FDataContainer[num].y;
                    if (this.FDataContainer[num].x > xHi)
                        xHi = this.FDataContainer[num].x;
                    if (this.FDataContainer[num].y > yHi)
                        yHi = this.FDataContainer[num].y;
                }

                // Two-point kinds also add their second point (x2,y2). An ellipse treats x2 and y2
                // as half-extents around its centre x,y. For example, an ellipse at centre (5,5)
                // with x2=2 and y2=1 spans 3..7 in x and 4..6 in y.
                switch (this.FDataContainer[num].ItemKind)
                {
                    case TrcItem.tkLine:
                    case TrcItem.tkRect:
                    case TrcItem.tkRectFrame:
                    case TrcItem.tk3DBar:
                    case TrcItem.tkArrow:
                        if (this.FDataContainer[num].x2 < xLo)
                            xLo = this.FDataContainer[num].x2;
                        if (this.FDataContainer[num].y2 < yLo)
                            yLo = this.FDataContainer[num].y2;
                        if (this.FDataContainer[num].x2 > xHi)
                            xHi = this.FDataContainer[num].x2;
                        if (this.FDataContainer[num].y2 > yHi)
                            yHi = this.FDataContainer[num].y2;

                        break;
                    case TrcItem.tkEllipse:
                        if ((this.FDataContainer[num].x - this.FDataContainer[num].x2) < xLo)
                            xLo = (this.FDataContainer[num].x - this.FDataContainer[num].x2);
                        if ((this.FDataContainer[num].y - this.FDataContainer[num].y2) < yLo)
                            yLo = (this.FDataContainer[num].y - this.FDataContainer[num].y2);
                        if ((this.FDataContainer[num].x + this.FDataContainer[num].x2) > xHi)
                            xHi = (this.FDataContainer[num].x + this.FDataContainer[num].x2);
                        if ((this.FDataContainer[num].y + this.FDataContainer[num].y2) > yHi)
                            yHi = (this.FDataContainer[num].y + this.FDataContainer[num].y2);
                        break;
                }
            }

            // With no item on the layer, all four bounds become 0, and the zero-width handling
            // below turns them into -1..1.
            if (!calcok)
            {
                xLo = yLo = xHi = yHi = 0;
            }
            else
            {
                // Rim is a percentage added on each side. On a linear axis it scales the span:
                // 0..10 with Rim=10 gives r=1 and bounds -1..11. On a logarithmic axis it scales
                // the span in log space, so 1..100 with Rim=10 gives lg=ln 100, a new xHi of
                // 100^1.1 ≈ 158.5 and a new xLo of 100^-0.1 ≈ 0.63. Scale properties are indexed
                // by Layer-1, so Layer counts from 1.
                if (this.FScalePropsX[Layer - 1].Logarithmic)
                {
                    var lg = Borland.Delphi.Units.System.Ln(xHi / xLo);
                    xHi = xLo * Math.Exp(lg * (1 + Rim / 100));
                    xLo = xLo * Math.Exp(-lg * Rim / 100);
                }
                else
                {
                    var r = Rim / 100 * (xHi - xLo);
                    xLo -= r;
                    xHi += r;
                }
                if (this.FScalePropsY[Layer - 1].Logarithmic)
                {
                    var lg = Borland.Delphi.Units.System.Ln(yHi / yLo);
                    yHi = yLo * Math.Exp(lg * (1 + Rim / 100));
                    yLo = yLo * Math.Exp(-lg * Rim / 100);
                }
                else
                {
                    var r = Rim / 100 * (yHi - yLo);
                    yLo -= r;
                    yHi += r;
                }
            }

            // MinRng is a percentage of the midpoint that the span must reach. For 99..101 with
            // MinRng=5, d=2 and m=100. Since 2 < 5, each side moves out by 5, which gives 94..106.
            // When m is zero or negative the test cannot pass, so only the equality check below
            // applies.
            var d = Math.Abs(xHi - xLo);
            double m = (xHi + xLo) / 2;
            if (d < MinRng * m / 100)
            {
                xLo = xLo - m * MinRng / 100;
                xHi = xHi + m * MinRng / 100;
            }
            // A range that is still zero-width, such as one from a single point, is widened by 1
            // on each side so the scale never has a zero span.
            if (xLo == xHi)
            {
                xLo = xLo - 1;
                xHi = xHi + 1;
            }

            // The same minimum-range and zero-width rules as for x, applied to the y bounds.
            var d2 = Math.Abs(yHi - yLo);
            double m2 = (yHi + yLo) / 2;
            if (d2 < MinRng * m2 / 100)
            {
                yLo = yLo - m2 * MinRng / 100;
                yHi = yHi + m2 * MinRng / 100;
            }
            if (yLo == yHi)
            {
                yLo = yLo - 1;
                yHi = yHi + 1;
            }
        }

        /// <summary>
        /// Unlike LLCalcExtents, Layer 0 selects items of every layer, and no rim or minimum range
        /// is applied. If no coordinate falls inside the range, the outputs keep the starting
        /// sentinels, with each Lo at the maximum double and each Hi at its negative.
        /// </summary>
        internal void LLCalcMinMax(int Layer, double RangeLoX, double RangeLoY, double RangeHiX, double RangeHiY,
                                   ref double xLo, ref double yLo, ref double xHi, ref double yHi)
        {
            // calculate the min / max values in both directions within a range

            double y, z;

            xLo = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
            yLo = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
            xHi = y = -GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
            yHi = z = -GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;

            var lastItem = this.FNumChartItems - 1;
            for (var num = 0; num <= lastItem; num++)
            {
                if (this.FDataContainer[num].Layer != Layer && Layer != 0)
                    continue;

                if (this.FDataContainer[num].ItemKind != TrcItem.tkMoveRelPix && this.FDataContainer[num].ItemKind != TrcItem.tkRectRelPix && this.FDataContainer[num].ItemKind != TrcItem.tkLineRelPix)
                {
                    // The range test is strict on all four sides, so a point lying exactly on a
                    // range boundary is not counted.
                    if (this.FDataContainer[num].x > RangeLoX
                            && this.FDataContainer[num].x < RangeHiX
                            && this.FDataContainer[num].y > RangeLoY
                            && this.FDataContainer[num].y < RangeHiY)
                    {
                        if (this.FDataContainer[num].x < xLo)
                            xLo = this.FDataContainer[num].x;
                        if (this.FDataContainer[num].y < yLo)
                            yLo = this.FDataContainer[num].y;
                        if (this.FDataContainer[num].x > xHi)
                            xHi = this.FDataContainer[num].x;
                        if (this.FDataContainer[num].y > yHi)
                            yHi = this.FDataContainer[num].y;
                    }
                }

                // For two-point kinds, the second point is tested against the range on its own, so
                // a line may add one end and not the other. Ellipses add only their centre here
                // and not their x2/y2 spread.
                switch (this.FDataContainer[num].ItemKind)
                {
                    case TrcItem.tkLine:
                    case TrcItem.tkRect:
                    case TrcItem.tkRectFrame:
                    case TrcItem.tk3DBar:
                    case TrcItem.tkArrow:
                        if (this.FDataContainer[num].x2 > RangeLoX
                                && this.FDataContainer[num].x2 < RangeHiX
                                && this.FDataContainer[num].y2 > RangeLoY
                                && this.FDataContainer[num].y2 < RangeHiY)
                        {
                            if (this.FDataContainer[num].x2 < xLo)
                                xLo = this.FDataContainer[num].x2;
                            if (this.FDataContainer[num].y2 < yLo)
                                yLo = this.FDataContainer[num].y2;
                            if (this.FDataContainer[num].x2 > xHi)
                                xHi = this.FDataContainer[num].x2;
                            if (this.FDataContainer[num].y2 > yHi)
                                yHi = this.FDataContainer[num].y2;
                        }
                        break;
                }
            }
        }

        // ------- set properties without "SetChartProperty" etc... :) ------

        internal void SetAllocSize(int alloc)
        {
            // Values outside 1..1,000,000 are ignored and leave FAllocSize unchanged.
            if ((alloc > 0) && (alloc <= 1000000))
                this.FAllocSize = alloc;
        }

        internal void SetActiveLayer(int lay)
        {
            // Only layers 1 and 2 exist. Other values are ignored without repainting.
            if ((lay > 0) && (lay <= 2))
            {
                this.FActiveLayer = lay;
                if (this.FAutoRedraw || (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
                    Paint();
            }
        }

        internal void SetClassVisib(byte cnum, bool value)
        {
            // Paint runs on every real change, whatever the auto-redraw setting. Setting the same
            // value does nothing.
            if (this.FItClassVisib[cnum] != value)
            {
                this.FItClassVisib[cnum] = value;
                Paint();
            }
        }

        /// <summary>
        /// Cross-hair numbers 1..4 map to FCrossHair[0..3], and other numbers are ignored.
        /// </summary>
        internal void SetCHPosX(int chnum, double value)
        {
            if ((chnum >= 1) && (chnum <= 4))
            {
                this.FCrossHair[chnum - 1].PosX = value;
                // When the cross-hair is shown, the chart is refreshed without a full Paint.
                // GrafBmp is copied back onto ChartBmp at the margin offset, and DrawFinish then
                // draws the overlays again at the new position.
                if (this.FCrossHair[chnum - 1].Mode != BelsaRel.TCrossHMode.chmNone)
                {
                    this.ChartBmp.Canvas.Draw(RcLRim, RcTRim, GrafBmp);
                    DrawFinish(0, 0, this.ChartBmp);
                }
            }
        }

        internal void SetCHPosY(int chnum, double value)
        {
            if ((chnum >= 1) && (chnum <= 4))
            {
                this.FCrossHair[chnum - 1].PosY = value;
                if (this.FCrossHair[chnum - 1].Mode != BelsaRel.TCrossHMode.chmNone)
                {
                    this.ChartBmp.Canvas.Draw(RcLRim, RcTRim, GrafBmp);
                    DrawFinish(0, 0, this.ChartBmp);
                }
            }
        }

        /// <summary>
        /// The plot width is Width minus both side margins and the 3D rim, plus 1, clamped at 0 so
        /// the bitmap size never goes negative.
        /// </summary>
        internal void SetLRim(int r)
        {
            RcLRim = r;
            int Layer;
            double yy;
            var w = Width - RcLRim - RcRRim - F3DRim + 1;
            if (w < 0)
                w = 0;
            this.GrafBmp.Width = w;
            for (Layer = 1; Layer <= 2; Layer++)
            {
                // In isometric mode the Y range is recomputed around its old midpoint before the
                // scales are rebuilt, so that one unit covers the same screen length on both axes.
                // Its span is the X span times plot height over plot width times Fyasp/Fxasp. For
                // example, X 0..100 on a plot 400 wide and 200 high with equal aspects gives a Y
                // span of 50, so a Y midpoint of 10 yields -15..35.
                if (FIsometric)
                {
                    yy = (FScalePropsY[Layer - 1].RangeHigh + FScalePropsY[Layer - 1].RangeLow) / 2;
                    FScalePropsY[Layer - 1].RangeHigh = yy + (FScalePropsX[Layer - 1].RangeHigh - FScalePropsX[Layer - 1].RangeLow) * (Height - RcTRim - RcBRim - F3DRim + 1) / (Width - RcLRim - RcRRim - F3DRim + 1) * Fyasp / Fxasp / 2;
                    FScalePropsY[Layer - 1].RangeLow = yy - (FScalePropsX[Layer - 1].RangeHigh - FScalePropsX[Layer - 1].RangeLow) * (Height - RcTRim - RcBRim - F3DRim + 1) / (Width - RcLRim - RcRRim - F3DRim + 1) * Fyasp / Fxasp / 2;

                }
                // establish new scale
                SetScaleProps(ref FScalesX[Layer - 1], FScalePropsX[Layer - 1]);
                SetScaleProps(ref FScalesY[Layer - 1], FScalePropsY[Layer - 1]);
                FScalesX[Layer - 1].MarginLeft = RcLRim;
            }

            // AdjustScaling runs after both layers have been updated.
            AdjustScaling();
            if (this.FAutoRedraw || (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
            {
                this.Paint();
            }
        }

        /// <summary>
        /// Same steps as SetLRim, except that it sets the right margin. That margin includes the 3D
        /// rim width minus 1.
        /// </summary>
        internal void SetRRim(int r)
        {
            RcRRim = r;
            int Layer;
            double yy;
            var w = Width - RcLRim - RcRRim - F3DRim + 1;
            if (w < 0)
                w = 0;
            this.GrafBmp.Width = w;
            for (Layer = 1; Layer <= 2; Layer++)
            {
                if (FIsometric)
                {
                    yy = (FScalePropsY[Layer - 1].RangeHigh + FScalePropsY[Layer - 1].RangeLow) / 2;
                    FScalePropsY[Layer - 1].RangeHigh = yy + (FScalePropsX[Layer - 1].RangeHigh - FScalePropsX[Layer - 1].RangeLow) * (Height - RcTRim - RcBRim - F3DRim + 1) / (Width - RcLRim - RcRRim - F3DRim + 1) * Fyasp / Fxasp / 2;
                    FScalePropsY[Layer - 1].RangeLow = yy - (FScalePropsX[Layer - 1].RangeHigh - FScalePropsX[Layer - 1].RangeLow) * (Height - RcTRim - RcBRim - F3DRim + 1) / (Width - RcLRim - RcRRim - F3DRim + 1) * Fyasp / Fxasp / 2;
                }
                // establish new scale
                SetScaleProps(ref FScalesX[Layer - 1], FScalePropsX[Layer - 1]);
                SetScaleProps(ref FScalesY[Layer - 1], FScalePropsY[Layer - 1]);
                // The right scale margin adds F3DRim-1 so the plot stays clear of the 3D rim.
                FScalesX[Layer - 1].MarginRight = RcRRim + F3DRim - 1;
            }

            AdjustScaling();
            if (this.FAutoRedraw || (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
                Paint();
        }

        /// <summary>
        /// Same steps as SetLRim, applied to the top margin and the bitmap height.
        /// </summary>
        internal void SetTRim(int r)
        {
            RcTRim = r;
            int Layer;
            double yy;

            // The plot height is Height minus the top and bottom margins and the 3D rim, plus 1,
            // clamped at 0.
            var h = Height - RcTRim - RcBRim - F3DRim + 1;
            if (h < 0)
                h = 0;
            this.GrafBmp.Height = h;
            for (Layer = 1; Layer <= 2; Layer++)
            {
                if (FIsometric)
                {
                    yy = (FScalePropsY[Layer - 1].RangeHigh + FScalePropsY[Layer - 1].RangeLow) / 2;
                    FScalePropsY[Layer - 1].RangeHigh = yy + (FScalePropsX[Layer - 1].RangeHigh - FScalePropsX[Layer - 1].RangeLow) * (Height - RcTRim - RcBRim - F3DRim + 1) / (Width - RcLRim - RcRRim - F3DRim + 1) * Fyasp / Fxasp / 2;
                    FScalePropsY[Layer - 1].RangeLow = yy - (FScalePropsX[Layer - 1].RangeHigh - FScalePropsX[Layer - 1].RangeLow) * (Height - RcTRim - RcBRim - F3DRim + 1) / (Width - RcLRim - RcRRim - F3DRim + 1) * Fyasp / Fxasp / 2;
                }
                // establish new scale
                SetScaleProps(ref FScalesX[Layer - 1], FScalePropsX[Layer - 1]);
                SetScaleProps(ref FScalesY[Layer - 1], FScalePropsY[Layer - 1]);
                FScalesY[Layer - 1].MarginTop = RcTRim;
            }

            AdjustScaling();
            if (this.FAutoRedraw || (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
            {
                this.Paint();
            }
        }

        /// <summary>
        /// Same steps as SetTRim for the bottom margin. The bottom scale margin also includes
        /// F3DRim-1.
        /// </summary>
        internal void SetBRim(int r)
        {
            RcBRim = r;
            int Layer;
            double yy;
            var h = Height - RcTRim - RcBRim - F3DRim + 1;
            if (h < 0)
                h = 0;
            this.GrafBmp.Height = h;
            for (Layer = 1; Layer <= 2; Layer++)
            {
                if (FIsometric)
                {
                    yy = (FScalePropsY[Layer - 1].RangeHigh + FScalePropsY[Layer - 1].RangeLow) / 2;
                    FScalePropsY[Layer - 1].RangeHigh = yy + (FScalePropsX[Layer - 1].RangeHigh - FScalePropsX[Layer - 1].RangeLow) * (Height - RcTRim - RcBRim - F3DRim + 1) / (Width - RcLRim - RcRRim - F3DRim + 1) * Fyasp / Fxasp / 2;
                    FScalePropsY[Layer - 1].RangeLow = yy - (FScalePropsX[Layer - 1].RangeHigh - FScalePropsX[Layer - 1].RangeLow) * (Height - RcTRim - RcBRim - F3DRim + 1) / (Width - RcLRim - RcRRim - F3DRim + 1) * Fyasp / Fxasp / 2;
                }
                // establish new scale
                SetScaleProps(ref FScalesX[Layer - 1], FScalePropsX[Layer - 1]);
                SetScaleProps(ref FScalesY[Layer - 1], FScalePropsY[Layer - 1]);
                FScalesY[Layer - 1].MarginBottom = RcBRim + F3DRim - 1;
            }

            AdjustScaling();
            if (this.FAutoRedraw || (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
                this.Paint();
        }

        /// <summary>
        /// Turning isometric mode on fits the Y ranges of both layers to the X ranges with the same
        /// formula the margin setters use. Turning it off only clears the flag and leaves the
        /// ranges and the display as they are.
        /// </summary>
        internal void SetIsoMetric(bool im)
        {
            double yy;
            FIsometric = im;
            if (FIsometric)
            {
                int Layer;
                for (Layer = 1; Layer <= 2; Layer++)
                {
                    yy = (FScalePropsY[Layer - 1].RangeHigh + FScalePropsY[Layer - 1].RangeLow) / 2;
                    FScalePropsY[Layer - 1].RangeHigh = yy + (FScalePropsX[Layer - 1].RangeHigh - FScalePropsX[Layer - 1].RangeLow) * (Height - RcTRim - RcBRim - F3DRim + 1) / (Width - RcLRim - RcRRim - F3DRim + 1) * Fyasp / Fxasp / 2;
                    FScalePropsY[Layer - 1].RangeLow = yy - (FScalePropsX[Layer - 1].RangeHigh - FScalePropsX[Layer - 1].RangeLow) * (Height - RcTRim - RcBRim - F3DRim + 1) / (Width - RcLRim - RcRRim - F3DRim + 1) * Fyasp / Fxasp / 2;
                }
                // The new ranges are pushed onto the zoom stack before repainting.
                ZoomStateOnStack();
                if (this.FAutoRedraw || (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
                    Paint();
            }
        }

        internal void SetLayerVisib(int Layer, bool value)
        {
            // Layer is used as Layer-1 with no range check, and Paint runs on every real change.
            if (this.FLayerVisib[Layer - 1] != value)
            {
                this.FLayerVisib[Layer - 1] = value;
                Paint();
            }
        }

        internal void SetMAffLayer(int layer, bool value)
        {
            // Layers 1..16 are accepted here, more than the two layers that the scale arrays
            // cover. Values outside 1..16 are ignored.
            if (layer >= 1 && layer <= 16)
                this.FMouseAffLayer[layer - 1] = value;
        }

        internal void SetUseDataOf(TCustomRChart orc)
        {
            // There are three refusals: a chart cannot use its own data, a chart that already has
            // users cannot borrow data, and reselecting the current owner returns early so no
            // refresh happens.
            if (Equals(orc, this))
                Borland.Vcl.Units.Dialogs.MessageDlg("RChart: Cannot share data with myself", TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
            else if (this.FDataUsersNum > 0)
                Borland.Vcl.Units.Dialogs.MessageDlg("RChart: Cannot use foreign data. Other RCharts are using my own data.", TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
            else if (Equals(orc, this.FUseDataOf))
            {
                // do nothing, avoid refresh
            }
            else
            {
                // Passing null detaches this chart from its owner. The owner's user list is then
                // compacted, and the style-change path is triggered.
                if (orc == null)
                {
                    // unregister RChart as Dataowner
                    if (this.FUseDataOf != null)
                    {
                        int i = 0;
                        bool b = false;
                        // This is a linear search of the owner's user list. When it stops, i is
                        // the 1-based position of this chart.
                        while (i < this.FUseDataOf.FDataUsersNum
                            && !b)
                        {
                            i++;
                            if (Equals(FUseDataOf.FDataUsers[i - 1], this))
                                b = true;
                        }
                        // shift list about 1 entry
                        if (b)
                        {
                            // Entries after position i move down one slot and the last slot, index
                            // 3, is cleared. When i is 4, the loop is skipped and only the clear
                            // runs. For example, users [A,B,C,D] with B removed become
                            // [A,C,D,null].
                            int j = i;
                            if (j <= 3)
                                do
                                {
                                    this.FUseDataOf.FDataUsers[j - 1] = this.FUseDataOf.FDataUsers[j + 1 - 1];
                                    j++;
                                }
                                while (j != 4);
                            this.FUseDataOf.FDataUsers[3] = null;
                            this.FUseDataOf.FDataUsersNum -= 1;
                        }

                        this.FUseDataOf = null;
                        this.StyleChanged(this);
                    }
                }
                else
                {   // register RChart as Dataowner

                    // If the chosen chart itself borrows data, the link goes to that chart's owner
                    // instead, so sharing is always one level deep.
                    if (orc.FUseDataOf != null)
                        orc = orc.FUseDataOf;
                    // An owner holds at most four users, in FDataUsers[0..3]. A fifth registration
                    // is refused with a message and leaves this chart linked as before.
                    if (orc.FDataUsersNum >= 4)
                        Borland.Vcl.Units.Dialogs.MessageDlg("RChart: Max. number of data shares exceeded", TMsgDlgType.mtInformation, TMsgDlgButtons.mbOK, 0);
                    else
                    {
                        // if still registered as Dataowner: unregister first
                        if (this.FUseDataOf != null)
                        {
                            // Before the new link is made, this chart is removed from any previous
                            // owner's list, using the same search and compaction as above.
                            int i = 0;
                            bool b = false;
                            while (i < this.FUseDataOf.FDataUsersNum
                                && !b)
                            {
                                i++;
                                if (Equals(FUseDataOf.FDataUsers[i - 1], this))
                                    b = true;
                            }
                            // shift list about 1 entry
                            if (b)
                            {
                                int j = i;
                                if (j <= 3)
                                    do
                                    {
                                        this.FUseDataOf.FDataUsers[j - 1] = this.FUseDataOf.FDataUsers[j + 1 - 1];
                                        j++;
                                    }
                                    while (j != 4);
                                this.FUseDataOf.FDataUsers[3] = null;
                                this.FUseDataOf.FDataUsersNum -= 1;
                            }
                        }

                        this.FUseDataOf = orc;
                        // The item array is shared by reference, while the item count, its
                        // allocated size and last shown element are copied at this moment.
                        this.FDataContainer = this.FUseDataOf.FDataContainer;
                        this.FNumChartItems = this.FUseDataOf.FNumChartItems;
                        this.FNumAllocated = this.FUseDataOf.FNumAllocated;
                        this.FLastElemOnShow = this.FUseDataOf.FLastElemOnShow;
                        // This chart is appended at the owner's next free slot, and the count
                        // rises to match.
                        orc.FDataUsers[orc.FDataUsersNum + 1 - 1] = this;
                        orc.FDataUsersNum++;
                        // StyleChanged is called after the new data is in place so the chart
                        // refreshes with it.
                        this.StyleChanged(this);
                    }
                }
            }
        }

        /// <summary>
        /// The 3D rim is clamped to 0..32 pixels before it is used.
        /// </summary>
        internal void SetF3DRim(int r)
        {
            if (r < 0)
                r = 0;
            if (r > 32)
                r = 32;
            F3DRim = r;
            int Layer;
            var h = Height - RcTRim - RcBRim - F3DRim + 1;
            if (h < 0)
                h = 0;
            var w = Width - RcLRim - RcRRim - F3DRim + 1;
            if (w < 0)
                w = 0;
            // Both bitmap dimensions change, because the rim takes space from the width and the
            // height.
            GrafBmp.Height = h;
            GrafBmp.Width = w;
            // Isometric ranges are not recomputed here, even though the plot size changes. Only
            // the right and bottom scale margins take the new rim.
            for (Layer = 1; Layer <= 2; Layer++)
            {
                // establish new scale
                SetScaleProps(ref FScalesX[Layer - 1], FScalePropsX[Layer - 1]);
                SetScaleProps(ref FScalesY[Layer - 1], FScalePropsY[Layer - 1]);
                FScalesX[Layer - 1].MarginRight = RcRRim + F3DRim - 1;
                FScalesY[Layer - 1].MarginBottom = RcBRim + F3DRim - 1;
            }

            AdjustScaling();
            if (this.FAutoRedraw || (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
                Paint();
        }

        internal void SetDataTag(int tag)
        {
            // Only stores the tag. No redraw follows.
            FDataTag = tag;
        }

        internal void SetShadowStyle(BelsaRel.TShadowStyle ss)
        {
            // The shadow setters store their value and follow the usual auto-redraw or
            // design-state repaint rule.
            RcShadowStyle = ss;
            if (this.FAutoRedraw || (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
                Paint();
        }

        internal void SetShadowColor(TColor c)
        {
            FShadowColor = c;
            if (this.FAutoRedraw || (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
                Paint();
        }

        internal void SetShadowBakColor(TColor c)
        {
            RcShadowBakCol = c;
            if (this.FAutoRedraw || (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
                Paint();
        }

        internal void SetClassDefault(byte DefClass)
        {
            // The value 255 is rejected and leaves the current default class unchanged.
            if (DefClass != 255)
                RcClassDefault = DefClass;
        }

        internal void SetCrossHair1(BelsaRel.TCrossHair x)
        {
            // The given cross-hair's settings are copied into the existing first cross-hair
            // through Assign, so the stored object stays the same one.
            FCrossHair[0].Assign(x);
            if (this.FAutoRedraw || (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
                Paint();
        }
    }
}
