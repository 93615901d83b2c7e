/*
 * Holds the state of a chart control and the math that maps data ranges to screen pixels for two
 * layers, each with an X and a Y scale. A range request goes through SetRangeIntern, which widens
 * zero spans and applies the isometric aspect, and then through ForceRange, which honours joint
 * master layers and calls ForceRngIntern for each layer it affects. ForceRngIntern clamps to
 * FZoomRange, checks MinRange and log limits, updates the scales, pushes the zoom stack if asked
 * and calls AdjustScaling to rebuild the Cpk/Cpd factors. Charts can share one item container, and
 * AdjustCanInfoOfSharedCharts keeps them in step. The remaining getters read crosshairs, labels,
 * scale props, counts and zoom-stack entries, each with its own index rules.
 */
namespace EvsaDex;

using Borland.Delphi;
using Borland.Vcl;
using BelsaRel;
using MideVio;
using static Borland.Delphi.Units.System;
using static EvsaDex.Units.EvsaDex;
using static MideVio.Units.MideVio;


[TUnitNameAttribute("EvsaDex")]
public partial class TCustomRChart : TCustomControl
{
    /// <summary>
    /// Number of items in use: the valid items are FDataContainer[0..FNumChartItems-1], and a count
    /// of 0 makes the first-item and last-item queries return tkNone.
    /// </summary>
    internal int FNumChartItems;
    internal int FNumAllocated;
    internal int FAllocSize;
    internal bool LButtonWasDown;
    internal int[] FMAnchorScrX, FMAnchorScrY;
    internal double[] FMAnchorRcLoX, FMAnchorRcLoY, 
    FMAnchorRcHiX, FMAnchorRcHiY;
    internal TZoomState FZoomState;
    internal TrcLayout FStdLayout;
    internal TMouseBoxState MouseBoxState;
    internal int LastMouseX, LastMouseY, MouseBoxX1, MouseBoxX2, MouseBoxY1, MouseBoxY2,
                 WindAnchorX, WindAnchorY, WindOldCornerX, WindOldCornerY;

    /// <summary>
    /// The chart whose item data this chart uses; when it is set, AdjustCanInfoOfSharedCharts
    /// writes this chart's container and counts into it and into each of its users.
    /// </summary>
    internal TCustomRChart FUseDataOf;
    /// <summary>
    /// Charts that use this chart's data; only the first FDataUsersNum entries are read.
    /// </summary>
    internal TCustomRChart[] FDataUsers;
    internal int FDataUsersNum;
    
    /// <summary>
    /// Indexed directly by the class byte, with no range check in GetClassVisib.
    /// </summary>
    internal bool[] FItClassVisib;
    /// <summary>
    /// Indexed by layer number minus one.
    /// </summary>
    internal bool[] FLayerVisib;

    // Events
    internal TMouseMoveInChartEvent FOnMMvInChart;
    internal TZoomPanEvent FOnZoomPan;
    internal TRubberBandEvent FOnRubberband;
    internal TScaleTickDrawnEvent FOnScaleTickDrawn;
    internal TRenderEvent FOnDataRendered;
    internal TRenderEvent FOnBefRenderData;
    internal TRenderEvent FOnScalesRendered;
    internal TCrossHairMoveEvent FOnCrossHMove;
    internal TTextLabelMoveEvent FOnTxtLblMove;
    internal TNotifyEvent FOnMouseLeave;
    internal TNotifyEvent FOnMouseEnter;

    internal TBitmap AuxBmp, GrafBmp, ChartBmp;

    internal int FDataTag;
    
    internal GridStyleType RcGridStyle;
    internal TColor RcGridCol;
    internal double RcGridDx, RcGridDy;
    internal int RcLRim, RcRRim, RcTRim, RcBRim;
    internal int F3DRim;
    internal TShadowStyle RcShadowStyle;
    internal TColor FShadowColor, RcShadowBakCol;
    internal TMouseActMode RcMouseAction;
    internal bool FWasDblClk;
    internal TColor RcDataCol, FChartFrameCol, RcFillCol, RcChartCol;
    internal TPenStyle RcPenStyle;
    internal TColor RcWindCol;
    internal byte RcLineWid;

    internal string FChartCaption;
    internal int FCaptPosX, FCaptPosY;
    internal TAlignment FCaptAlignment;
    internal TCaptionAnchorHoriz FCaptAnchorX;
    internal TCaptionAnchorVert FCaptAnchorY;
    internal byte RcClassDefault;
    internal int FActiveLayer;
    /// <summary>
    /// Holds up to 16 layers; GetMAffLayer returns false for any layer outside 1..16.
    /// </summary>
    internal bool[] FMouseAffLayer;
    /// <summary>
    /// Per-layer factor and offset built by AdjustScaling: the pixel x is Cpkx*v + Cpdx on a linear
    /// scale, and Ln(v) takes the place of v on a logarithmic one.
    /// </summary>
    internal double[] Cpkx, Cpdx;
    /// <summary>
    /// Same as for x, but the factor is negative so that larger values lie higher on screen.
    /// </summary>
    internal double[] Cpky, Cpdy;
    internal TFigType RcXLabelType;
    internal TFigType RcYLabelType;
    internal double FMousePosX, FMousePosY;
    internal bool FMCurFixed;
    /// <summary>
    /// Four crosshairs, numbered 1..4 by the getters.
    /// </summary>
    internal TCrossHair[] FCrossHair;
    /// <summary>
    /// Thirty labels, numbered 1..30 by GetFTextLabel.
    /// </summary>
    internal TTextLabel[] FTextLabels; 
    internal TScale[] FScalesX;
    internal TScale[] FScalesY;

    internal int CHNext, TLNext;
    internal bool FAutoRedraw;
    internal int FNumPolyPoints;
    internal TFontStyles FTextFontStyle;
    internal TTextBkg FTextBkStyle;
    internal TColor FTextBkColor;
    internal TAlignment FTextAlignment;
    /// <summary>
    /// Aspect pair used by SetRangeIntern in isometric mode, where the y span is scaled by
    /// Fyasp/Fxasp.
    /// </summary>
    internal int Fxasp, Fyasp;
    internal bool FIsometric;
    internal bool FTranspItems;
    /// <summary>
    /// Zoom history per layer: the first index is layer minus one, and the second is a ring of 16
    /// slots read through FZStackPoi.
    /// </summary>
    internal TRectDouble[,] FZoomStack;
    internal int FZStackPoi;
    /// <summary>
    /// Confinement box given as x min, y min, x max, y max; when all four are zero, ForceRngIntern
    /// applies no confinement.
    /// </summary>
    internal double[] FZoomRange;
    protected internal TrcChartItem[] FDataContainer;
    protected internal int FLastElemOnShow;
    /// <summary>
    /// Seventeen per-kind counters indexed by TrcItem ordinal and copied to sharing charts.
    /// </summary>
    protected internal int[] FItemCount;
    /// <summary>
    /// Raised by ForceRange for the length of a range change and restored afterwards.
    /// </summary>
    protected internal bool FSuppressPaint;

    /// <summary>
    /// Turns NaN or infinity into OverflowException, so a zero-width range or a zero aspect stops
    /// the range math instead of storing a non-finite scale.
    /// </summary>
    private static double CheckedFloat(double value)
    {
        if (double.IsNaN(value) || double.IsInfinity(value)) {
            throw new System.OverflowException();
        }
        return value;
    }

    /// <summary>
    /// Inserts a tick text into an inscription template, where an '&amp;' in Inscr marks the
    /// insertion point. With Inscr "[&amp;] m" and Instring "5", the prefix "[" and the suffix "]
    /// m" give "[5] m". Without an '&amp;', Inscr is simply put in front of Instring. An empty or
    /// null Instring is returned unchanged, with no inscription.
    /// </summary>
    internal string AddScaleInscription(string Instring, string Inscr)
    {
        string Result;
        int i;
        string s2;
        if ((Instring?.Length ?? 0) == 0) {
            Result = Instring;
        }
        else {
            s2 = "";
            // Pos is 1-based, so 0 means there is no '&'.
            i = Pos("&", Inscr);
            if (i > 0) {
                s2 = Copy(Inscr, i + 1, Inscr?.Length ?? 0);
                Delete(ref Inscr, i, Inscr?.Length ?? 0);
            }
            Result = string.Concat(Inscr, Instring, s2);
        }
        return Result;
    }

    /// <summary>
    /// Chart items are shared. This chart's container, count, allocated size, last shown element and
    /// 17 per-kind counters are pushed to the chart it uses data from, to that chart's other users,
    /// and to this chart's own users. This keeps them all in step after the item list changes.
    /// </summary>
    internal void AdjustCanInfoOfSharedCharts()
    {
        int i;
        if (FUseDataOf != null) {
            FUseDataOf.FDataContainer = FDataContainer;
            FUseDataOf.FNumChartItems = FNumChartItems;
            FUseDataOf.FNumAllocated = FNumAllocated;
            FUseDataOf.FLastElemOnShow = FLastElemOnShow;
            // Copies exactly 17 counters, so every FItemCount array must hold at least 17 entries.
            System.Array.Copy(FItemCount, FUseDataOf.FItemCount, 17);
            int sourceUsers = FUseDataOf.FDataUsersNum;
            // The source chart's users are refreshed too, so every chart sharing that source sees
            // the new container.
            for (i = 1; i <= sourceUsers; i++) {
                FUseDataOf.FDataUsers[i-1].FDataContainer = FDataContainer;
                FUseDataOf.FDataUsers[i-1].FNumChartItems = FNumChartItems;
                FUseDataOf.FDataUsers[i-1].FNumAllocated = FNumAllocated;
                FUseDataOf.FDataUsers[i-1].FLastElemOnShow = FLastElemOnShow;
                System.Array.Copy(FItemCount, FUseDataOf.FDataUsers[
                           i-1].FItemCount, 17);
            }
        }
        // This chart's own users are updated whether or not it uses another chart's data.
        int users = FDataUsersNum;
        for (i = 1; i <= users; i++) {
            FDataUsers[i-1].FDataContainer = FDataContainer;
            FDataUsers[i-1].FNumChartItems = FNumChartItems;
            FDataUsers[i-1].FNumAllocated = FNumAllocated;
            FDataUsers[i-1].FLastElemOnShow = FLastElemOnShow;
            System.Array.Copy(FItemCount, FDataUsers[i-1].FItemCount,
                          17);
        }
    }

    /// <summary>
    /// Rebuilds the pixel mapping for both layers from the size, the rims and the scale ranges. On
    /// linear x, RangeLow maps to RcLRim and RangeHigh to Width-RcRRim-F3DRim. For example, Width
    /// 500, RcLRim 50, RcRRim 20, F3DRim 0 and a range of 0..100 give Cpkx 4.3 and Cpdx 50, so the
    /// value 50 lands on pixel 265. For y, RangeLow maps to Height-RcBRim-F3DRim and RangeHigh maps
    /// to RcTRim.
    /// </summary>
    internal virtual void AdjustScaling()
    {
        int i;
        int Cpux, Cpuy;
        // Skipped while the component is loading, because sizes and scale props may
        // not be final yet.
        if (((int)(TComponentHelper.get_ComponentState(this)) & (int)TComponentState.csLoading) == 0) {
            Cpux = Width - RcLRim - RcRRim - F3DRim;
            Cpuy = Height - RcTRim - RcBRim - F3DRim;
            // i runs over the two layers.
            for (i = 1; i <= 2; i++) {
                // Right/ Left
                if (Cpux <= 0) {
                    Cpkx[i-1] = 0d;
                    Cpdx[i-1] = CheckedFloat(Width/2d);
                }
                else if (FScalePropsX[i-1].Logarithmic) {
                    Cpkx[i-1] = CheckedFloat(Cpux/(Ln(FScalePropsX[i-1].RangeHigh) - 
                                 Ln(FScalePropsX[i-1].RangeLow)));
                    Cpdx[i-1] = CheckedFloat((RcLRim * Ln(FScalePropsX[i-1].RangeHigh) 
                                 - (Width - RcRRim - F3DRim) * 
                                Ln(FScalePropsX[i-1].RangeLow)) / 
                                (Ln(FScalePropsX[i-1].RangeHigh) - Ln(FScalePropsX[
                                i-1].RangeLow)));
                }
                else {
                    // Equal RangeLow and RangeHigh divide by zero here, and CheckedFloat throws
                    // OverflowException.
                    Cpkx[i-1] = CheckedFloat(1d/(FScalePropsX[i-1].RangeHigh - 
                                 FScalePropsX[i-1].RangeLow) * Cpux);
                    Cpdx[i-1] = CheckedFloat((RcLRim * FScalePropsX[i-1].RangeHigh 
                                 - (Width - RcRRim - F3DRim) * 
                                FScalePropsX[i-1].RangeLow) / (FScalePropsX[i-
                                1].RangeHigh - FScalePropsX[i-1].RangeLow));
                }
                // Top/ Bottom
                if (Cpuy <= 0) {
                    Cpky[i-1] = 0d;
                    Cpdy[i-1] = CheckedFloat(Height/2d);
                }
                else if (FScalePropsY[i-1].Logarithmic) {
                    Cpky[i-1] = CheckedFloat(-Cpuy/(Ln(FScalePropsY[i-1].RangeHigh) 
                                 - Ln(FScalePropsY[i-1].RangeLow)));
                    Cpdy[i-1] = CheckedFloat(((Height - RcBRim - F3DRim) * 
                                Ln(FScalePropsY[i-1].RangeHigh) - RcTRim *
                                 Ln(FScalePropsY[i-1].RangeLow)) / (Ln(FScalePropsY[
                                i-1].RangeHigh) - Ln(FScalePropsY[i-1].RangeLow)));
                }
                else {
                    // The factor is negative because screen y grows downward.
                    Cpky[i-1] = CheckedFloat(-Cpuy/(FScalePropsY[i-1].RangeHigh - 
                                 FScalePropsY[i-1].RangeLow));
                    Cpdy[i-1] = CheckedFloat(((Height - RcBRim - F3DRim) * FScalePropsY[
                                i-1].RangeHigh - RcTRim * FScalePropsY[i-1].RangeLow) / (FScalePropsY[
                                i-1].RangeHigh - FScalePropsY[i-1].RangeLow));
                }
            }
        }
    }

    /// <summary>
    /// Returns field ix (1-based) of a '|'-separated tick text. For "a|bb|c", ix 2 stops at the
    /// second '|' with i 5 and j 3, which gives "bb". For ix 3 the loop reaches the end of the
    /// string, i is moved past the last character, and "c" is returned. For text not ending in '|',
    /// an ix beyond the field count yields the last field, and text with no '|' comes back whole
    /// for ix 1.
    /// </summary>
    internal string ExtractUserText(string TickText, int ix)
    {
        int i, j;
        i = 0;
        j = 1;
        while ((ix > 0) && (i < (TickText?.Length ?? 0))) {
            i++;
            if (TickText[i-1] == '|') {
                ix--;
                if (ix > 0) {
                    // j moves to the character after the pipe only while more fields remain to
                    // skip, so it ends up marking the start of the wanted field.
                    j = i + 1;
                }
            }
        }
        // When the loop ran to the end without closing the field, i is moved one past the last
        // character so that the final character is included in the copy.
        if ((i == (TickText?.Length ?? 0)) && ((i > 0 && TickText[i-1] != '|'))) {
            i++;
        }
        return Copy(TickText, j, i - j);
    }

    /// <summary>
    /// Sets a layer's range while honouring joint layers. Any axis of Layer that follows another
    /// master layer keeps its current range, so only master axes change here. Afterwards, the other
    /// layer, if it takes its X or Y master from Layer, gets its ranges copied from its masters;
    /// that copy always goes onto the zoom stack and is never confined.
    /// </summary>
    internal void ForceRange
           (int Layer, double xLo, double yLo, double xHi, double yHi, bool EnterToZoomStack, bool ConfineRange)
    {

        bool oldSuppressPaint = FSuppressPaint;
        // Painting is held off so the intermediate states of both layers are not drawn; the
        // previous value is restored at the end rather than cleared, so nested calls keep their
        // suppression.
        FSuppressPaint = true;
        if (FJointLayers.FMasterLayerX[Layer - 1] != Layer) {
            xLo = FScalePropsX[Layer - 1].RangeLow;
            xHi = FScalePropsX[Layer - 1].RangeHigh;
        }
        if (FJointLayers.FMasterLayerY[Layer - 1] != Layer) {
            yLo = FScalePropsY[Layer - 1].RangeLow;
            yHi = FScalePropsY[Layer - 1].RangeHigh;
        }
        ForceRngIntern(Layer, xLo, yLo, xHi, yHi, EnterToZoomStack, ConfineRange);
        for (int basl = 1; basl <= 2; basl++) {
            if (basl != Layer) {
                if ((FJointLayers.FMasterLayerX[basl - 1] == Layer)
                   || (FJointLayers.FMasterLayerY[basl - 1] == Layer)) {
                    // Each axis takes its range from that axis's master; an axis whose master is
                    // basl itself passes its current range unchanged.
                    ForceRngIntern(basl, FScalePropsX[FJointLayers.FMasterLayerX[basl - 1] - 1].RangeLow, 
                    FScalePropsY[FJointLayers.FMasterLayerY[basl - 1] - 1].RangeLow, FScalePropsX[
                                   FJointLayers.FMasterLayerX[basl - 1] - 1].RangeHigh, FScalePropsY[
                                   FJointLayers.FMasterLayerY[basl - 1] - 1].RangeHigh, true, false);
                }
            }
        }
        SuppressPaint = oldSuppressPaint;
    }

    /// <summary>
    /// Applies one layer's range. With ConfineRange set and a non-zero FZoomRange, each end outside
    /// the box is clamped; in zoom or pan mode (vertical pan for y) the other end moves to keep the
    /// span. For example, with a box of x 0..100 and a request of -10..30, pan mode gives ia 40 and
    /// a result of 0..40, while other modes clamp only xLo and give 0..30. Each axis is then stored
    /// only if its span reaches MinRange, and the zoom stack is pushed only when something was
    /// stored.
    /// </summary>
    internal void ForceRngIntern
           (int Layer, double xLo, double yLo, double xHi, double yHi, bool EnterToZoomStack, bool ConfineRange)
    {
        bool ok = false;
        if (ConfineRange) {
            if ((FZoomRange[0] != 0f) || (FZoomRange[1] != 0f)
               || (FZoomRange[2] != 0f) || (FZoomRange[3] != 0f)) {
                double ia, ib, ic;
                // The spans are taken before clamping, so a shifted end can restore the original
                // width.
                ia = CheckedFloat(xHi - xLo);
                ib = CheckedFloat(yHi - yLo);
                if (xLo < FZoomRange[0]) {
                    xLo = FZoomRange[0];
                    {
                        if ((RcMouseAction == TMouseActMode.cmmZoom) || (RcMouseAction
                        == TMouseActMode.cmmPan)) {
                            ic = xLo + ia;
                            xHi = CheckedFloat(ic);
                        }
                    }
                }
                if (xLo > FZoomRange[2]) {
                    xLo = FZoomRange[2];
                    {
                        if ((RcMouseAction == TMouseActMode.cmmZoom) || (RcMouseAction
                        == TMouseActMode.cmmPan)) {
                            ic = xLo + ia;
                            xHi = CheckedFloat(ic);
                        }
                    }
                }
                if (xHi < FZoomRange[0]) {
                    xHi = FZoomRange[0];
                    {
                        if ((RcMouseAction == TMouseActMode.cmmZoom) || (RcMouseAction
                        == TMouseActMode.cmmPan)) {
                            ic = xHi - ia;
                            xLo = CheckedFloat(ic);
                        }
                    }
                }
                if (xHi > FZoomRange[2]) {
                    xHi = FZoomRange[2];
                    {
                        if ((RcMouseAction == TMouseActMode.cmmZoom) || (RcMouseAction
                        == TMouseActMode.cmmPan)) {
                            ic = xHi - ia;
                            xLo = CheckedFloat(ic);
                        }
                    }
                }
                if (yLo < FZoomRange[1]) {
                    yLo = FZoomRange[1];
                    {
                        if ((RcMouseAction == TMouseActMode.cmmZoom) || (RcMouseAction
                        == TMouseActMode.cmmPanVert)) {
                            ic = yLo + ib;
                            yHi = CheckedFloat(ic);
                        }
                    }
                }
                if (yLo > FZoomRange[3]) {
                    yLo = FZoomRange[3];
                    {
                        if ((RcMouseAction == TMouseActMode.cmmZoom) || (RcMouseAction
                        == TMouseActMode.cmmPanVert)) {
                            ic = yLo + ib;
                            yHi = CheckedFloat(ic);
                        }
                    }
                }
                if (yHi < FZoomRange[1]) {
                    yHi = FZoomRange[1];
                    {
                        if ((RcMouseAction == TMouseActMode.cmmZoom) || (RcMouseAction
                        == TMouseActMode.cmmPanVert)) {
                            ic = yHi - ib;
                            yLo = CheckedFloat(ic);
                        }
                    }
                }
                if (yHi > FZoomRange[3]) {
                    yHi = FZoomRange[3];
                    {
                        if ((RcMouseAction == TMouseActMode.cmmZoom) || (RcMouseAction
                        == TMouseActMode.cmmPanVert)) {
                            ic = yHi - ib;
                            yLo = CheckedFloat(ic);
                        }
                    }
                }
            }
        }
        double s, s2;
        s = CheckedFloat(xLo - xHi);
        s2 = CheckedFloat(System.Math.Abs(s));
        // A span below MinRange leaves the whole X range untouched.
        if (s2 >= FScalePropsX[Layer - 1].MinRange) {
            if (FScalePropsX[Layer - 1].Logarithmic) {
                // On a log scale each end is stored separately if it is at least SmallPosNum, so a
                // non-positive end is dropped while the other end still updates.
                if (xLo >= EvsaDex.Units.EvsaDex.SmallPosNum) {
                    FScalePropsX[Layer - 1].FRangeLow = xLo;
                    ok = true;
                }
                if (xHi >= EvsaDex.Units.EvsaDex.SmallPosNum) {
                    FScalePropsX[Layer - 1].FRangeHigh = xHi;
                    ok = true;
                }
            }
            else {
                FScalePropsX[Layer - 1].FRangeHigh = xHi;
                FScalePropsX[Layer - 1].FRangeLow = xLo;
                ok = true;
            }
        }
        double ySpan, absYSpan;
        ySpan = CheckedFloat(yLo - yHi);
        absYSpan = CheckedFloat(System.Math.Abs(ySpan));
        if (absYSpan >= FScalePropsY[Layer - 1].MinRange) {
            if (FScalePropsY[Layer - 1].Logarithmic) {
                if (yLo >= EvsaDex.Units.EvsaDex.SmallPosNum) {
                    FScalePropsY[Layer - 1].FRangeLow = yLo;
                    ok = true;
                }
                if (yHi >= EvsaDex.Units.EvsaDex.SmallPosNum) {
                    FScalePropsY[Layer - 1].FRangeHigh = yHi;
                    ok = true;
                }
            }
            else {
                FScalePropsY[Layer - 1].FRangeHigh = yHi;
                FScalePropsY[Layer - 1].FRangeLow = yLo;
                ok = true;
            }
        }
        // The scales are refreshed from the props even when nothing was stored.
        SetScaleProps(ref FScalesX[Layer - 1],FScalePropsX[Layer - 1]);
        SetScaleProps(ref FScalesY[Layer - 1],FScalePropsY[Layer - 1]);
        if (ok & EnterToZoomStack) {
            ZoomStateOnStack();
        }
        // AdjustScaling runs last so that the pixel factors match the stored ranges.
        AdjustScaling();
    }

    /// <summary>
    /// Prepares a range request before ForceRange by widening any zero span. On a log scale, 10..10
    /// becomes 10/1.1..11, about 9.09..11. On a linear scale, 5..5 with MinRange 1 becomes
    /// 4.5..5.5, which is exactly MinRange, so ForceRngIntern accepts it.
    /// </summary>
    internal void SetRangeIntern(int Layer, double xLo, double yLo, double xHi, double yHi, bool EnterToZoomStack, bool ConfineRange)
    {
        if (xLo == xHi) {
            if (FScalePropsX[Layer - 1].Logarithmic) {
                xLo = CheckedFloat(xLo / 1.1);
                xHi = CheckedFloat(xHi * 1.1);
            }
            else {
                xLo = CheckedFloat(xLo - FScalePropsX[Layer - 1].MinRange / 2d);
                xHi = CheckedFloat(xHi + FScalePropsX[Layer - 1].MinRange / 2d);
            }
        }
        if (yLo == yHi) {
            if (FScalePropsY[Layer - 1].Logarithmic) {
                yLo = CheckedFloat(yLo / 1.1);
                yHi = CheckedFloat(yHi * 1.1);
            }
            else {
                yLo = CheckedFloat(yLo - FScalePropsY[Layer - 1].MinRange / 2d);
                yHi = CheckedFloat(yHi + FScalePropsY[Layer - 1].MinRange / 2d);
            }
        }
        // Isometric mode keeps the y midpoint and sets the y span to the x span times plot height
        // over plot width times Fyasp/Fxasp, where the pixel counts include a +1. For example, x
        // 0..100, a plot of 401 by 201 pixels and equal aspects give a y span of about 50.1, so a
        // y midpoint of 0 yields about -25.06..25.06. An Fxasp of 0 gives a non-finite value, and
        // CheckedFloat throws.
        if (FIsometric) {
            double t;
            t = CheckedFloat((yHi + yLo) / 2d);
            yHi = CheckedFloat(
                  t + (xHi - xLo) * (Height - RcTRim - RcBRim - F3DRim + 1) / (Width - RcLRim - RcRRim - F3DRim + 
                  1) * Fyasp / Fxasp / 2d);
            yLo = CheckedFloat(
                  t - (xHi - xLo) * (Height - RcTRim - RcBRim - F3DRim + 1) / (Width - RcLRim - RcRRim - F3DRim + 
                  1) * Fyasp / Fxasp / 2d);
        }
        ForceRange(Layer, xLo, yLo, xHi, yHi, EnterToZoomStack, ConfineRange);
    }

    /// <summary>
    /// Returns tkNone for an empty container; otherwise returns the kind of item 0.
    /// </summary>
    internal TrcItem GetTypeOfFirstItem()
    {
        TrcItem Result;
        if (FNumChartItems > 0) {
            Result = FDataContainer[0].ItemKind;
        }
        else {
            Result = TrcItem.tkNone;
        }
        return Result;
    }

    /// <summary>
    /// Uses the item count, not the allocated size, to find the last item.
    /// </summary>
    internal TrcItem GetTypeOfLastItem()
    {
        TrcItem Result;
        if (FNumChartItems == 0) {
            Result = TrcItem.tkNone;
        }
        else {
            Result = FDataContainer[FNumChartItems - 1].ItemKind;
        }
        return Result;
    }

    /// <summary>
    /// cnum indexes FItClassVisib directly, with no range check.
    /// </summary>
    internal bool GetClassVisib(byte cnum)
    {
        return FItClassVisib[cnum];
    }

    /// <summary>
    /// An index outside 0..FNumChartItems-1 returns a new item with ItemKind tkNone, so callers
    /// test ItemKind instead of catching an exception; CloneText is called only on items taken from
    /// the container.
    /// </summary>
    internal TrcChartItem GetChartItem(int idx)
    {
        TrcChartItem Result = new();
        if ((idx >= 0) && (idx < FNumChartItems)) {
            Result = FDataContainer[idx];
            Result.CloneText();
        }
        else {
            Result.ItemKind = TrcItem.tkNone;
        }
        return Result;
    }

    /// <summary>
    /// Crosshairs are numbered 1..4; any other number returns 0, which looks the same as a
    /// crosshair at 0.
    /// </summary>
    internal double GetCHPosX(int chnum)
    {
        double Result;
        if ((chnum > 0) && (chnum <= 4)) {
            Result = FCrossHair[chnum-1].PosX;
        }
        else {
            Result = 0d;
        }
        return Result;
    }

    /// <summary>
    /// Same numbering and fallback as GetCHPosX.
    /// </summary>
    internal double GetCHPosY(int chnum)
    {
        double Result;
        if ((chnum > 0) && (chnum <= 4)) {
            Result = FCrossHair[chnum-1].PosY;
        }
        else {
            Result = 0d;
        }
        return Result;
    }

    internal TCrossHair GetCrossHair1()
    {
        return FCrossHair[0];
    }

    internal TCrossHair GetCrossHair2()
    {
        return FCrossHair[1];
    }

    internal TCrossHair GetCrossHair3()
    {
        return FCrossHair[2];
    }

    internal TCrossHair GetCrossHair4()
    {
        return FCrossHair[3];
    }
        
    /// <summary>
    /// No range check: Layer is 1-based and must lie within FLayerVisib.
    /// </summary>
    internal bool GetLayerVisib(int Layer)
    {
        return FLayerVisib[Layer - 1];
    }

    /// <summary>
    /// Unlike GetLayerVisib, a layer out of range returns false instead of throwing.
    /// </summary>
    internal bool GetMAffLayer(int layer)
    {
        bool Result;
        Result = false;
        if ((layer >= 1) && (layer <= 16))
            Result = FMouseAffLayer[layer - 1];
        return Result;
    }

    internal TScalePropsHoriz GetScalePropsX1()
    {
        return FScalePropsX[0];
    }

    internal TScalePropsVert GetScalePropsY1()
    {
        return FScalePropsY[0];
    }

    internal TScalePropsHoriz GetScalePropsX2()
    {
        return FScalePropsX[1];
    }

    internal TScalePropsVert GetScalePropsY2()
    {
        return FScalePropsY[1];
    }

    /// <summary>
    /// Any index other than 1 or 2 falls back to layer 1's props rather than failing.
    /// </summary>
    internal TScalePropsHoriz GetScalePropsX(int sclix)
    {
        TScalePropsHoriz Result;
        if ((sclix >= 1) && (sclix <= 2)) {
            Result = FScalePropsX[sclix - 1];
        }
        else {
            Result = FScalePropsX[0];
        }
        return Result;
    }

    internal TScalePropsVert GetScalePropsY(int sclix)
    {
        TScalePropsVert Result;
        if ((sclix >= 1) && (sclix <= 2)) {
            Result = FScalePropsY[sclix - 1];
        }
        else {
            Result = FScalePropsY[0];
        }
        return Result;
    }

    /// <summary>
    /// The kind's ordinal, cast through byte, selects one of the counters.
    /// </summary>
    internal int GetItemCount(TrcItem it)
    {
        return FItemCount[(int)(byte)(it)];
    }

    /// <summary>
    /// Label numbers run 1..30; any other number raises EEvsaDexError naming this component.
    /// </summary>
    internal TTextLabel GetFTextLabel(int ix)
    {
        if (ix < 1 || ix > 30) {
            throw new EEvsaDexError("Component \"" + Name + "\": invalid index into TextLabel array");
        }
        return FTextLabels[ix - 1];
    }

    /// <summary>
    /// Counts the ticks on the active layer's scale; FActiveLayer is 1-based.
    /// </summary>
    internal int GetTickPosXCnt()
    {
        return FScalesX[FActiveLayer-1].NumTicks;
    }

    internal int GetTickPosYCnt()
    {
        return FScalesY[FActiveLayer-1].NumTicks;
    }

    internal double GetMousePosX()
    {
        return FMousePosX;
    }

    internal double GetMousePosY()
    {
        return FMousePosY;
    }

    /// <summary>
    /// Reads a zoom-stack slot relative to FZStackPoi. StackIx must be between 0 and -15; any other
    /// value returns a default rectangle. The slot number wraps in a ring of 16: with FZStackPoi 3
    /// and StackIx -4, i is -2, becomes 14, and FZoomStack[Layer-1, 13] is read. For FZStackPoi in
    /// 1..16, the slot stays in 1..16.
    /// </summary>
    internal TRectDouble GetZoomStackEntry(int Layer, int StackIx)
    {
        TRectDouble Result = new();
        if (StackIx <= 0 && StackIx > -16) {
            int i = FZStackPoi + StackIx - 1;
            if (i < 1) {
                i += 16;
            }
            Result = FZoomStack[Layer-1, i-1];
        }
        return Result;
    }
};
