/*
 * Handles the end of mouse gestures on the chart, maps between pixel and data coordinates, and
 * builds and shows the list of chart items. MouseUp finishes the rectangle started by MouseBox or
 * a box-zoom drag. It converts the rectangle's corners with M2R, then either applies them per
 * layer through ForceRange or reports them through the rubber-band event. Arrow, Bar3D, DrawTo and
 * DrawToRelPix append items to FDataContainer, which grows in blocks of FAllocSize and is capped
 * at 1000 items. FNumChartItems, FNumAllocated and FItemCount are kept in step with it, and
 * ClearGraf resets all of them. ShowGraf and ShowGrafNewOnly use FLastElemOnShow to know which
 * items are already drawn, and both notify linked charts.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using BelsaRel;
using static EvsaDex.Units.EvsaDex;
using static Borland.Vcl.Units.Forms;

namespace EvsaDex
{
  /// <summary>A chart component</summary>
  public partial class TCustomRChart : TCustomControl
  {

    /// <summary>
    /// Only left-button mouse-ups that end a box drag change the chart's ranges; right-button
    /// mouse-ups cancel a running box or zoom rectangle.
    /// </summary>
    protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
    {
      int layer;
      double center; bool savedSuppressPaint; double anchorX = default, cornerX = default, cornerY = default,
        anchorY = default, tmpCenter = default, tmpHigh = default, tmpLow = default;
      // The mouse-up that follows a double click is swallowed: the flag is cleared and nothing
      // else runs, not even the base handler.
      if (FWasDblClk)
      {
        FWasDblClk = false;
      }
      else
      {
        base.MouseUp(Button, Shift, X, Y);
        // Ends a MouseBox interaction. Setting mbsEnd or mbsDead here is what lets the message
        // loop in MouseBox return.
        if (MouseBoxState == TMouseBoxState.mbsActive)
        {
          if (Button == TMouseButton.mbRight)
          {
            MouseBoxState = TMouseBoxState.mbsDead;
          }
          else
          {
            MouseBoxX2 = X;
            MouseBoxY2 = Y;
            MouseBoxState = TMouseBoxState.mbsEnd;
          }
          // Drawing the same rectangle again in XOR mode erases the rubber rectangle left on
          // screen. Pen mode and brush are then restored, so later drawing is not XORed.
          Canvas.Pen.Mode = TPenMode.pmXor;
          Canvas.Pen.Color = TColor.clWhite;
          Canvas.Brush.Style = TBrushStyle.bsClear;
          Canvas.Rectangle(MouseBoxX1, MouseBoxY1, WindOldCornerX, WindOldCornerY);
          Canvas.Pen.Mode = TPenMode.pmCopy;
          Canvas.Brush.Style = TBrushStyle.bsSolid;
        }
        if (RcMouseAction == TMouseActMode.mamBoxZoomWiVi || RcMouseAction == TMouseActMode.mamBoxZoomWi
            || RcMouseAction == TMouseActMode.mamBoxZoomVi || RcMouseAction == TMouseActMode.mamRubberBand)
        {
          var zoomState = FZoomState;
          // The state is set dead before the box is evaluated, so a second mouse-up cannot apply
          // the same zoom twice.
          if (zoomState == TZoomState.zsInitialized)
          {
            FZoomState = TZoomState.zsDead;
            // A right button cancels the zoom, and only the XOR rectangle is erased.
            if (Button == TMouseButton.mbRight)
            {
              Canvas.Pen.Mode = TPenMode.pmXor;
              Canvas.Pen.Color = TColor.clWhite;
              Canvas.Brush.Style = TBrushStyle.bsClear;
              Canvas.Rectangle(WindAnchorX, WindAnchorY, WindOldCornerX, WindOldCornerY);
              Canvas.Pen.Mode = TPenMode.pmCopy;
              Canvas.Brush.Style = TBrushStyle.bsSolid;
            }
            if (Button == TMouseButton.mbLeft)
            {
              // A box with zero width or zero height is ignored. Otherwise the range would
              // collapse to a single value.
              if (WindAnchorX != WindOldCornerX && WindAnchorY != WindOldCornerY)
              {
                // Paint is held off while both layers are changed, so the chart is not redrawn
                // between them. The saved value is put back at the end of the loop.
                savedSuppressPaint = FSuppressPaint;
                FSuppressPaint = true;
                // Layers are numbered 1 and 2; the loop stops when layer reaches 3. Each layer has
                // its own scaling, so the corners are converted again for each layer.
                layer = 1;
                do
                {
                  if (FMouseAffLayer[layer - 1])
                  {
                    M2R(layer, WindAnchorX, WindAnchorY, ref anchorX, ref anchorY);
                    M2R(layer, WindOldCornerX, WindOldCornerY, ref cornerX, ref cornerY);
                    {
                      // Orders each pair to follow the axis direction. On an ascending axis the
                      // anchor ends up as the smaller value: a drag from x=5 to x=2 gives anchor 2
                      // and corner 5. On a reversed axis the order is the other way round. The
                      // anchor is then passed as the low argument.
                      if (((cornerX < anchorX) 
                             && (FScalePropsX[layer - 1].RangeLow < FScalePropsX[layer - 1].RangeHigh)) 
                           || ((cornerX > anchorX) && 
                              (FScalePropsX[layer - 1].RangeLow > FScalePropsX[layer - 1].RangeHigh)))
                      {
                        GarveVan.Units.GarveVan.ExChange(ref cornerX, ref anchorX);
                      }
                      if (((cornerY < anchorY) 
                              && (FScalePropsY[layer - 1].RangeLow < FScalePropsY[layer - 1].RangeHigh)) 
                          || ((cornerY > anchorY) 
                              && (FScalePropsY[layer - 1].RangeLow > FScalePropsY[layer - 1].RangeHigh)))
                      {
                        GarveVan.Units.GarveVan.ExChange(ref cornerY, ref anchorY);
                      }
                    }
                    // Isometric mode rebuilds the Y range from the X span, keeping the pixel
                    // aspect ratio around the Y midpoint. With an X span of 10, plot height terms
                    // of 200, width terms of 400 and Fyasp equal to Fxasp, the half-height is
                    // 10*200/400/2 = 2.5. A midpoint of 7 then gives a Y range from 4.5 to 9.5.
                    if (FIsometric)
                    {
                      // NaN or infinite results, for example from a plot width term of zero, are
                      // turned into an OverflowException instead of being passed on as a range.
                      if (double.IsNaN(tmpCenter = (cornerY + anchorY) / 2) || double.IsInfinity(tmpCenter))
                        throw new OverflowException();
                      center = tmpCenter;
                      if (double.IsNaN(tmpHigh =
                              center + ((cornerX - anchorX) * (Height - RcTRim - RcBRim - F3DRim + 1) 
                               / (Width - RcLRim - RcRRim - F3DRim + 1)) * Fyasp / Fxasp / 2)
                          || double.IsInfinity(tmpHigh))
                        throw new OverflowException();
                      cornerY = tmpHigh;
                      if (double.IsNaN(tmpLow =
                              center - ((cornerX - anchorX) * (Height - RcTRim - RcBRim - F3DRim + 1) 
                                            / (Width - RcLRim - RcRRim - F3DRim + 1)) * Fyasp / Fxasp / 2)
                          || double.IsInfinity(tmpLow))
                        throw new OverflowException();
                      anchorY = tmpLow;
                    }
                    // A box zoom over the width (Wi) keeps the Y range, one over the height (Vi)
                    // the X range.
                    if (RcMouseAction == TMouseActMode.mamBoxZoomWi)
                    {
                      // This runs after the isometric step, so in Wi mode the full Y range
                      // overrides any Y values computed above.
                      anchorY = FScalePropsY[layer - 1].RangeLow;
                      cornerY = FScalePropsY[layer - 1].RangeHigh;
                    }
                    if (RcMouseAction == TMouseActMode.mamBoxZoomVi)
                    {
                      anchorX = FScalePropsX[layer - 1].RangeLow;
                      cornerX = FScalePropsX[layer - 1].RangeHigh;
                    }
                    // Rubber-band mode does not zoom; it only reports the ordered box to the
                    // handler. All other box modes apply the box through ForceRange.
                    if (RcMouseAction == TMouseActMode.mamRubberBand)
                      DoRubberbandEvent(layer, anchorX, anchorY, cornerX, cornerY);
                    else ForceRange(layer, anchorX, anchorY, cornerX, cornerY, true, false);
                  }
                  ++layer;
                } while (layer != 3);
                // Raised once after both layers are done, also in rubber-band mode, and before the
                // paint suppression is restored.
                DoZoomPanEvent();
                SuppressPaint = savedSuppressPaint;
              }
            }
          }
        }
        // In these modes every non-double-click mouse-up calls ZoomStateOnStack, whatever button
        // was used.
        if (RcMouseAction == TMouseActMode.mamSimpleWiVi || RcMouseAction == TMouseActMode.mamSimpleWi
            || RcMouseAction == TMouseActMode.mamSimpleVi || RcMouseAction == TMouseActMode.mamGrabZAndScul
            || RcMouseAction == TMouseActMode.mamCrossHairSet || RcMouseAction == TMouseActMode.mamTxtLabelSet)
          ZoomStateOnStack();
      }
    }

    protected internal void StyleChanged(object Sender)
    {
      // Repaints only when auto redraw is on or the control is in the designer. Otherwise the
      // change shows at the next explicit paint.
      if (FAutoRedraw || (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0)
      {
        Paint();
      }
    }

    /// <summary>
    /// Both loops run over layers 1 and 2. All scales are set from their property objects before
    /// any range is forced, with painting held off, and then the chart is painted exactly once.
    /// </summary>
    protected internal void ScalePropsChanged(object Sender)
    {
      int layer;
      bool savedSuppressPaint;
      savedSuppressPaint = FSuppressPaint;
      FSuppressPaint = true;
      layer = 1;
      do
      {
        SetScaleProps(ref FScalesX[layer - 1], FScalePropsX[layer - 1]);
        SetScaleProps(ref FScalesY[layer - 1], FScalePropsY[layer - 1]);
        ++layer;
      } while (layer != 3);
      layer = 1;
      do
      {
        // The stored range fields are passed back unchanged, so each layer keeps its range under
        // the new scale settings.
        ForceRange(layer, FScalePropsX[layer - 1].FRangeLow, FScalePropsY[layer - 1].FRangeLow, 
          FScalePropsX[layer - 1].FRangeHigh, FScalePropsY[layer - 1].FRangeHigh, false, false);
        ++layer;
      } while (layer != 3);
      FSuppressPaint = savedSuppressPaint;
      Paint();
    }

    /// <summary>
    /// Canvas is passed by reference, so a handler may replace the canvas that the caller continues
    /// with.
    /// </summary>
    protected internal void DoOnScaleTickDrawn(object Sender, ref TCanvas Canvas, TScaleType ScaleType, 
      double CurrentTickPos, int ChartX, int ChartY)
    {
      if (FOnScaleTickDrawn != null)
        FOnScaleTickDrawn(this, ref Canvas, ScaleType, CurrentTickPos, ChartX, ChartY);
    }

    /// <summary>
    /// Virtual, so a descendant can react to zoom and pan without assigning FOnZoomPan. Like the
    /// other Do methods, it does nothing when no handler is assigned.
    /// </summary>
    protected internal virtual void DoZoomPanEvent()
    {
      if (FOnZoomPan != null)
        FOnZoomPan(this);
    }

    protected internal void DoRubberbandEvent(int Layer, double LoX, double LoY, double HiX, double HiY)
    {
      if (FOnRubberband != null)
        FOnRubberband(this, Layer, LoX, LoY, HiX, HiY);
    }

    protected internal void DoCrossHMoveEvent(TCrossHair WhichCH)
    {
      if (FOnCrossHMove != null)
        FOnCrossHMove(this, WhichCH);
    }

    protected internal void DoTxtLblMoveEvent(TTextLabel WhichTL)
    {
      if (FOnTxtLblMove != null)
        FOnTxtLblMove(this, WhichTL);
    }

    /// <summary>
    /// Inverse of R2M: a pixel is k*value+d on a linear axis and k*ln(value)+d on a log axis. With
    /// Cpkx=2 and Cpdx=10, pixel 30 gives (30-10)/2 = 10 on a linear axis and e^10 on a log axis.
    /// Layer must be 1 or 2; unlike R2M, it is not clamped here.
    /// </summary>
    protected internal void M2R(int Layer, int xin, int yin, ref double xout, ref double yout)
    {
      double tmpLogX, tmpLinX;
      if (FScalePropsX[Layer - 1].Logarithmic)
      {
        // A k of zero gives an infinite or NaN quotient, which is reported as an
        // OverflowException.
        if (double.IsNaN(tmpLogX = ((xin - Cpdx[Layer - 1]) / Cpkx[Layer - 1])) || double.IsInfinity(tmpLogX))
          throw new OverflowException();
        xout = Math.Exp(tmpLogX);
      }
      else
      {
        if (double.IsNaN(tmpLinX = ((xin - Cpdx[Layer - 1]) / Cpkx[Layer - 1])) || double.IsInfinity(tmpLinX))
          throw new OverflowException();
        xout = tmpLinX;
      }
      double tmpLogY, tmpLinY;
      if (FScalePropsY[Layer - 1].Logarithmic)
      {
        if (double.IsNaN(tmpLogY = ((yin - Cpdy[Layer - 1]) / Cpky[Layer - 1])) || double.IsInfinity(tmpLogY))
          throw new OverflowException();
        yout = Math.Exp(tmpLogY);
      }
      else
      {
        if (double.IsNaN(tmpLinY = ((yin - Cpdy[Layer - 1]) / Cpky[Layer - 1])) || double.IsInfinity(tmpLinY))
          throw new OverflowException();
        yout = tmpLinY;
      }
    }

    protected internal void R2M(int Layer, double xin, double yin, ref int xout, ref int yout)
    {
      // Any layer number outside 1..2 is clamped to the nearest valid layer.
      if (Layer < 1) Layer = 1;
      if (Layer > 2) Layer = 2;
      double 
        xtmp, tmpLogX, tmpLinX, ytmp, tmpLogY, tmpLinY;
      if (FScalePropsX[Layer - 1].Logarithmic)
      {
        // Values at or below SmallPosNum have no usable logarithm. They are placed on the plot
        // edge that stands for the low end: x=0 on an ascending axis, or Width when the axis runs
        // high to low.
        if (xin > SmallPosNum)
        {
          if (double.IsNaN(tmpLogX = (Cpkx[Layer - 1] * Borland.Delphi.Units.System.Ln(xin) + Cpdx[Layer - 1])) 
              || double.IsInfinity(tmpLogX))
            throw new OverflowException();
          xtmp = tmpLogX;
        }
        else if (FScalePropsX[Layer - 1].RangeHigh < FScalePropsX[Layer - 1].RangeLow) xtmp = Width;
        else xtmp = 0d;
        // Clamping keeps the rounded value within int range for the cast below. For example, a
        // value mapping to 1e12 pixels becomes 2147483647.
        if (xtmp > 2147483647) xtmp = 2147483647;
        if (xtmp < -2147483647) xtmp = -2147483647;
      }
      else
      {
        if (double.IsNaN(tmpLinX = (Cpkx[Layer - 1] * xin + Cpdx[Layer - 1])) || double.IsInfinity(tmpLinX))
          throw new OverflowException();
        xtmp = tmpLinX;
        if (xtmp > 2147483647) xtmp = 2147483647;
        if (xtmp < -2147483647) xtmp = -2147483647;
      }
      if (FScalePropsY[Layer - 1].Logarithmic)
      {
        if (yin > SmallPosNum)
        {
          if (double.IsNaN(tmpLogY = (Cpky[Layer - 1] * Borland.Delphi.Units.System.Ln(yin) + Cpdy[Layer - 1]))
              || double.IsInfinity(tmpLogY))
            throw new OverflowException();
          ytmp = tmpLogY;
        }
        else if (FScalePropsY[Layer - 1].RangeHigh < FScalePropsY[Layer - 1].RangeLow) ytmp = 0d;
        else ytmp = Height;
        if (ytmp > 2147483647) ytmp = 2147483647;
        if (ytmp < -2147483647) ytmp = -2147483647;
      }
      else
      {
        if (double.IsNaN(tmpLinY = (Cpky[Layer - 1] * yin + Cpdy[Layer - 1]))
             || double.IsInfinity(tmpLinY))
          throw new OverflowException();
        ytmp = tmpLinY;
        if (ytmp > 2147483647) ytmp = 2147483647;
        if (ytmp < -2147483647) ytmp = -2147483647;
      }
      // Math.Round rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
      xout = (int)Math.Round(xtmp);
      yout = (int)Math.Round(ytmp);
    }

    /// <summary>
    /// Empties the item list but leaves one initialised slot, so FDataContainer is never null.
    /// FNumAllocated is set to 0, so the next add reallocates a full block. All per-kind counters
    /// are reset.
    /// </summary>
    protected internal void ClearGraf()
    {
      TrcItem itemKind;
      // The graph bitmap is reset before the counters, so nothing from the old items stays drawn.
      InitGraf(GrafBmp.Canvas, 0, 0);
      FNumChartItems = 0;
      {
        // The array shrinks to one element: the first old item is copied, then reinitialised.
        TrcChartItem[] oldItems = FDataContainer;
        TrcChartItem[] newItems = new TrcChartItem[1];
        if (oldItems != null)
        {
          int copied;
          if ((copied = oldItems.Length) > 1) copied = 1;
          if (copied > 0) Array.Copy(oldItems, newItems, copied);
        }
        newItems[0].__Initialize__();
        FDataContainer = newItems;
      }
      // With zero allocated, the first add after a clear always reallocates to FAllocSize
      // elements.
      FNumAllocated = 0;
      FLastElemOnShow = 0;
      itemKind = TrcItem.tkNone;
      // The loop steps through every item kind from tkNone to tkRectRelPix by way of its byte
      // value and zeroes each kind's counter.
      do
      {
        FItemCount[(int) (byte) itemKind] = 0;
        itemKind = (TrcItem) ((byte) itemKind + 1);
      } while (itemKind <= TrcItem.tkRectRelPix);
      AdjustCanInfoOfSharedCharts();
    }

    /// <summary>
    /// FZoomRange holds xLo, yLo, xHi, yHi at indices 0 to 3. The values are stored as given, with
    /// no check that lo is below hi.
    /// </summary>
    protected internal void ConfineZoomRange(double xLo, double yLo, double xHi, double yHi)
    {
      FZoomRange[0] = xLo;
      FZoomRange[2] = xHi;
      FZoomRange[1] = yLo;
      FZoomRange[3] = yHi;
    }

    protected internal void ShowGraf()
    {
      int i, count;
      if (Visible)
      {
        // All items now count as shown. An empty chart gives -1.
        FLastElemOnShow = FNumChartItems - 1;
        AdjustCanInfoOfSharedCharts();
        // Without auto redraw a normal Paint is done. With auto redraw the graph bitmap is rebuilt
        // from item 0 and copied out with DrawFinish.
        if (!FAutoRedraw)
          Paint();
        else
        {
          InitGraf(GrafBmp.Canvas, 0, 0);
          ConstructDataBmp(GrafBmp.Canvas, 0, 0, false, 0);
          DrawFinish(RcLRim, RcTRim, GrafBmp);
        }
      }
      // Linked charts are notified even when this chart is invisible: the chart whose data is
      // used, its other users, and this chart's own users. Each of them repaints only under its
      // own StyleChanged rule.
      if (FUseDataOf != null)
      {
        FUseDataOf.StyleChanged(this);
        for (i = 1, count = FUseDataOf.FDataUsersNum; i <= count; ++i)
          FUseDataOf.FDataUsers[i - 1].StyleChanged(this);
      }
      for (i = 1, count = FDataUsersNum; i <= count; ++i)
        FDataUsers[i - 1].StyleChanged(this);
    }

    protected internal void ShowGrafNewOnly()
    {
      if (Visible)
      {
        // After a ShowGraf of an empty chart no item was shown (-1): then all are new.
        ConstructDataBmp(GrafBmp.Canvas, 0, 0, false, Math.Max(FLastElemOnShow, 0));
        DrawFinish(RcLRim, RcTRim, GrafBmp);
        // When the chart is invisible nothing is updated, so a later call still draws the items
        // added in the meantime.
        FLastElemOnShow = FNumChartItems - 1;
        AdjustCanInfoOfSharedCharts();
      }
    }

    /// <summary>Interactive mouse function for area selection / zoom</summary>
    protected internal bool MouseBox(ref double xLo, ref double yLo, ref double xHi, ref double yHi)
    {
      bool result;
      double xTmp = default, yTmp = default;
      // mbsInit starts the interaction. The loop keeps the UI responsive and waits for MouseUp or
      // MouseBoxAbort to set mbsEnd or mbsDead; other events, including re-entrant calls, can run
      // meanwhile.
      MouseBoxState = TMouseBoxState.mbsInit;
      do
      {
        Application.ProcessMessages();
      } while (!(MouseBoxState == TMouseBoxState.mbsEnd || MouseBoxState == TMouseBoxState.mbsDead));
      if (MouseBoxState == TMouseBoxState.mbsEnd)
      {
        // Both corners are converted on the active layer only.
        M2R(FActiveLayer, MouseBoxX1, MouseBoxY1, ref xTmp, ref yTmp);
        xLo = xTmp;
        yLo = yTmp;
        M2R(FActiveLayer, MouseBoxX2, MouseBoxY2, ref xTmp, ref yTmp);
        xHi = xTmp;
        yHi = yTmp;
        // Sorting gives lo <= hi in data units, whatever the drag direction or axis orientation.
        if (xLo > xHi) GarveVan.Units.GarveVan.ExChange(ref xLo, ref xHi);
        if (yLo > yHi) GarveVan.Units.GarveVan.ExChange(ref yLo, ref yHi);
      }
      if (MouseBoxState == TMouseBoxState.mbsEnd) result = true;
      else result = false;
      // The state is left dead, so a later mouse-up is not taken as the end of this box.
      MouseBoxState = TMouseBoxState.mbsDead;
      return result;
    }

    protected internal void MouseBoxAbort()
    {
      // Both the mouse box and any box zoom are cancelled. A waiting MouseBox call then returns
      // false.
      MouseBoxState = TMouseBoxState.mbsDead;
      FZoomState = TZoomState.zsDead;
    }

    /// <summary>No of the (currently) active layer: two layers are supported</summary>
    protected internal int ActiveLayer { get => FActiveLayer;
      // Writes go through SetActiveLayer, while reads return the field directly. The active layer
      // is stamped on new items and text labels and is used by MouseBox.
      set => SetActiveLayer(value); }

    /// <summary>Add a text label at the position given by (<c>x</c>,<c>y</c>)</summary>
    protected internal int AddTextLabel(double PosX, double PosY, TColor TxtColor, string Txt, int PropertyTemplate)
    {
      int slot;
      // Valid templates are labels 1 to 30. Any other value means defaults, so the label is copied
      // from nothing.
      if (PropertyTemplate < 1 || PropertyTemplate > 30) PropertyTemplate = 0;
      // The search finds the first disabled slot and stops at slot 30.
      slot = 1;
      while (!(FTextLabels[slot - 1].Mode == TTxtLblMode.TLM_Disabled || slot == 30)) ++slot;
      // Slot 30 is used only if it is disabled itself. If all 30 slots are enabled, the method
      // returns 0 and adds nothing.
      if (FTextLabels[slot - 1].Mode == TTxtLblMode.TLM_Disabled)
      {
        FTextLabels[slot - 1].PosX = PosX;
        FTextLabels[slot - 1].PosY = PosY;
        FTextLabels[slot - 1].Layer = FActiveLayer;
        if (PropertyTemplate == 0) FTextLabels[slot - 1].AttachToData = TTxtLblAttachMode.TLA_NoAttachment;
        else FTextLabels[slot - 1].AttachToData = FTextLabels[PropertyTemplate - 1].AttachToData;
        if (PropertyTemplate == 0) FTextLabels[slot - 1].Alignment = TAlignment.taCenter; else
          FTextLabels[slot - 1].Alignment = FTextLabels[PropertyTemplate - 1].Alignment;
        if (PropertyTemplate == 0) FTextLabels[slot - 1].ShadowDx = 0; else 
          FTextLabels[slot - 1].ShadowDx = FTextLabels[PropertyTemplate - 1].ShadowDx;
        if (PropertyTemplate == 0) FTextLabels[slot - 1].ShadowDy = 0; else 
          FTextLabels[slot - 1].ShadowDy = FTextLabels[PropertyTemplate - 1].ShadowDy;
        if (PropertyTemplate == 0) FTextLabels[slot - 1].ColorShadow = TColor.clGray; else 
          FTextLabels[slot - 1].ColorShadow = FTextLabels[PropertyTemplate - 1].ColorShadow;
        if (PropertyTemplate == 0) FTextLabels[slot - 1].ColorBkg = RcChartCol; else 
          FTextLabels[slot - 1].ColorBkg = FTextLabels[PropertyTemplate - 1].ColorBkg;
        if (PropertyTemplate == 0) FTextLabels[slot - 1].ColorBorder = FChartFrameCol; else
          FTextLabels[slot - 1].ColorBorder = FTextLabels[PropertyTemplate - 1].ColorBorder;
        if (PropertyTemplate == 0) FTextLabels[slot - 1].Transparent = false; else 
          FTextLabels[slot - 1].Transparent = FTextLabels[PropertyTemplate - 1].Transparent;
        FTextLabels[slot - 1].Caption = Txt;
        FTextLabels[slot - 1].Font.Color = TxtColor;
        // The mode is copied from the template, but a disabled template must not make the new slot
        // look free again, so a disabled mode is switched to enabled.
        if (PropertyTemplate == 0) FTextLabels[slot - 1].Mode = TTxtLblMode.TLM_Enabled; else 
          FTextLabels[slot - 1].Mode = FTextLabels[PropertyTemplate - 1].Mode;
        if (FTextLabels[slot - 1].Mode == TTxtLblMode.TLM_Disabled)
          FTextLabels[slot - 1].Mode = TTxtLblMode.TLM_Enabled;
        FTextLabels[slot - 1].Visible = true;
      }
      else slot = 0;
      // Returns the 1-based label number: with labels 1 to 3 in use, the new label is 4.
      return slot;
    }

    /// <summary>Hide all labels</summary>
    protected internal void AllTextLabelsOff()
    {
      // Only visibility is cleared and modes stay as they are. Hidden labels therefore still
      // occupy their slots for AddTextLabel.
      int labelIdx;
      labelIdx = 1;
      do
      {
        FTextLabels[labelIdx - 1].Visible = false;
        ++labelIdx;
      } while (labelIdx != 31);
    }

    /// <summary>Add an arrow from <c>(x1,y1)</c> to <c>(x2,y2)</c></summary>
    /// <param name="HeadSize">size of the arrowhead in pixel</param>
    protected internal void Arrow(double x1, double y1, double x2, double y2, int HeadSize)
    {
      // The list holds at most 1000 items. The 1001st add raises an ESDLError, and the list is
      // left as it was.
      if (FNumChartItems >= 1000) throw new ESDLError(GetLightEdMsg("RChart: number of elements too high"));
      // The list grows by FAllocSize elements at a time. With FAllocSize of 50, adding the 51st
      // item reallocates to 100 elements, copies the 50 old ones and initialises the 50 new ones.
      if (FNumChartItems >= FNumAllocated)
      {
        FNumAllocated = FNumAllocated + FAllocSize;
        {
          TrcChartItem[] oldItems = FDataContainer;
          {
            int newLength;
            newLength = FNumAllocated;
            int length = (newLength < 0) ? 0 : newLength;
            TrcChartItem[] newItems = new TrcChartItem[length];
            {
              if (newLength > 0)
              {
                int copied = 0;
                if (oldItems != null)
                {
                  if ((copied = oldItems.Length) > newLength) copied = newLength;
                  if (copied > 0) Array.Copy(oldItems, newItems, copied);
                }
                if (copied < newLength) do { newItems[copied].__Initialize__(); ++copied; } while (copied < newLength);
              }
            }
            FDataContainer = newItems;
          }
        }
      }
      // Style fields come from the current drawing settings at the time of the call. Changing
      // those settings later does not affect this item.
      FDataContainer[FNumChartItems].ItemKind = TrcItem.tkArrow;
      FDataContainer[FNumChartItems].Layer = FActiveLayer;
      FDataContainer[FNumChartItems].ItemClass = RcClassDefault;
      FDataContainer[FNumChartItems].x = x1;
      FDataContainer[FNumChartItems].y = y1;
      FDataContainer[FNumChartItems].x2 = x2;
      FDataContainer[FNumChartItems].y2 = y2;
      FDataContainer[FNumChartItems].Color = RcDataCol;
      FDataContainer[FNumChartItems].PenStyle = RcPenStyle;
      FDataContainer[FNumChartItems].Tag = FDataTag;
      FDataContainer[FNumChartItems].FillColor = RcFillCol;
      FDataContainer[FNumChartItems].LWid = RcLineWid;
      FDataContainer[FNumChartItems].Transp = FTranspItems;
      // For an arrow, SizeOrAngle holds the head size in pixels; for a 3D bar, the same field
      // holds the angle.
      FDataContainer[FNumChartItems].SizeOrAngle = HeadSize;
      // The per-kind counter and FNumChartItems are raised only after the item is fully written.
      ++FItemCount[(int) TrcItem.tkArrow];
      ++FNumChartItems;
      AdjustCanInfoOfSharedCharts();
    }

    /// <summary>
    /// Add a 3d-Bar with lower left corner at (<c>llx</c>,<c>lly</c>) 
    /// and upper right corner at (<c>urx</c>,<c>ury</c>)
    /// </summary>
    /// <param name="Depth">depth of 3d-structure in pixels</param>
    /// <param name="Angle">angle in degrees between horizontal and the depth 
    /// direction (range from 0 to 180)</param>
    protected internal void Bar3D(double llx, double lly, double urx, double ury, int Depth, int Angle)
    {

      if (FNumChartItems >= 1000) throw new ESDLError(GetLightEdMsg("RChart: number of elements too high"));
      if (FNumChartItems >= FNumAllocated)
      {
        FNumAllocated += FAllocSize;
        {
          TrcChartItem[] oldItems = FDataContainer;
          {
            int newLength;
            newLength = FNumAllocated;
            int length = (newLength < 0) ? 0 : newLength;
            TrcChartItem[] newItems = new TrcChartItem[length];
            {
              if (newLength > 0)
              {
                int copied = 0;
                if (oldItems != null)
                {
                  if ((copied = oldItems.Length) > newLength) copied = newLength;
                  if (copied > 0) Array.Copy(oldItems, newItems, copied);
                }
                if (copied < newLength) do { newItems[copied].__Initialize__(); ++copied; } while (copied < newLength);
              }
            }
            FDataContainer = newItems;
          }
        }
      }
      FDataContainer[FNumChartItems].ItemKind = TrcItem.tk3DBar;
      FDataContainer[FNumChartItems].Layer = FActiveLayer;
      FDataContainer[FNumChartItems].ItemClass = RcClassDefault;
      FDataContainer[FNumChartItems].x = llx;
      FDataContainer[FNumChartItems].y = lly;
      FDataContainer[FNumChartItems].x2 = urx;
      FDataContainer[FNumChartItems].y2 = ury;
      FDataContainer[FNumChartItems].Color = RcDataCol;
      FDataContainer[FNumChartItems].PenStyle = RcPenStyle;
      FDataContainer[FNumChartItems].Tag = FDataTag;
      FDataContainer[FNumChartItems].FillColor = RcFillCol;
      FDataContainer[FNumChartItems].LWid = RcLineWid;
      // Depth is stored unchecked, while the angle is clamped to 0..180 below.
      FDataContainer[FNumChartItems].Depth = Depth;
      if (Angle > 180) Angle = 180;
      if (Angle < 0) Angle = 0;
      FDataContainer[FNumChartItems].SizeOrAngle = Angle;
      ++FItemCount[(int) TrcItem.tk3DBar];
      ++FNumChartItems;
      AdjustCanInfoOfSharedCharts();
    }

    /// <summary>
    /// Zeroes all 16 entries of both layers' zoom stacks. The stack pointer is reset to 1 and the
    /// current state is pushed, so the history starts at the present view.
    /// </summary>
    protected internal void ClearZoomHistory()
    {
      int layer, entry;
      layer = 1;
      do
      {
        entry = 1;
        do
        {
          FZoomStack[layer - 1, entry - 1].Left = 0;
          FZoomStack[layer - 1, entry - 1].Top = 0;
          FZoomStack[layer - 1, entry - 1].Right = 0;
          FZoomStack[layer - 1, entry - 1].Bottom = 0;
          ++entry;
        } while (entry != 17);
        ++layer;
      } while (layer != 3);
      FZStackPoi = 1;
      ZoomStateOnStack();
    }

    /// <summary>Copy the chart to a BITMAP</summary>
    protected internal void CopyToBitmap(TBitmap ABitmap, bool BlkWhite)
    {
      throw new ESDLError(GetLightEdMsg("TCustomRChart.CopyToBitmap"));
    }

    /// <summary>Write the chart to a Windows Bitmap on disk</summary>
    protected internal void CopyToBMP(string FName, bool BlkWhite)
    {
      throw new ESDLError(GetLightEdMsg("TCustomRChart.CopyToBMP"));
    }

    protected internal void CopyToClipboard(bool BlkWhite) { throw new ESDLError(GetLightEdMsg("TCustomRChart.CopyToClipboard")); }

    /// <summary>Copy the chart to a Windows' Meta File WMF</summary>
    protected internal void CopyToClipboardWMF(bool BlkWhite) { throw new ESDLError(GetLightEdMsg("TCustomRChart.CopyToClipboardWMF")); }

    /// <summary>Write the chart to a Windows' Meta File WMF on disk</summary>
    protected internal void CopyToWMF(string FName, bool BlkWhite) { throw new ESDLError(GetLightEdMsg("TCustomRChart.CopyToWMF")); }

    /// <summary>
    /// Same as CopyToPrinter but without closing of Printer contains
    /// used internally. Not supported by all GARLETOR editions.
    /// </summary>
    protected internal void CopyToOpenPrinter(ref int x, ref int y, double ScaleF, bool BlkWhite) { throw new ESDLError(GetLightEdMsg("TCustomRChart.CopyToOpenPrinter")); }

    protected internal void PrintIt(double ScaleF, bool BlkWhite) { throw new ESDLError(GetLightEdMsg("TCustomRChart.PrintIt")); }

    /// <summary>Indexed access to any chart element (see <see cref="TrcChartItem"/>...</summary>
    [IndexerName("DataContainer")]
    protected internal TrcChartItem this[int idx] { get { TrcChartItem Result = default; Result.__Initialize__(); Result = GetChartItem(idx); Result.CloneText(); return Result; } set => SetChartitem(idx, value); }

    protected internal double get_CrossHairPosX(int chnum) { double Result = GetCHPosX(chnum); return Result; }
    protected internal void set_CrossHairPosX(int chnum, double value) { SetCHPosX(chnum, value); }
    protected internal double get_CrossHairPosY(int chnum) { double Result = GetCHPosY(chnum); return Result; }
    protected internal void set_CrossHairPosY(int chnum, double value) { SetCHPosY(chnum, value); }

    protected internal void CrossHairSetPos(int chnum, double x, double y)
    {
      // Only crosshairs 1 to 4 exist; other numbers are ignored silently.
      if ((chnum >= 1) && (chnum <= 4))
      {
        FCrossHair[chnum - 1].PosX = x;
        FCrossHair[chnum - 1].PosY = y;
        // The redraw copies the cached graph bitmap instead of rebuilding the items, and it is
        // skipped while the crosshair is off.
        if (FCrossHair[chnum - 1].Mode != TCrossHMode.cm_CrossHOff)
        {
          ChartBmp.Canvas.Draw(RcLRim, RcTRim, GrafBmp);
          DrawFinish(0, 0, ChartBmp);
        }
      }
    }

    protected internal void CrossHairSetup(int ch, TColor chColor, TCrossHMode Mode, 
      TPenStyle LineType, int LineWidth)
    {
      // Unlike CrossHairSetPos, setup always redraws, so switching a crosshair off also clears it
      // from the screen.
      if ((ch >= 1) && (ch <= 4))
      {
        FCrossHair[ch - 1].Color = chColor;
        FCrossHair[ch - 1].Mode = Mode;
        FCrossHair[ch - 1].LineType = LineType;
        FCrossHair[ch - 1].LineWid = LineWidth;
        ChartBmp.Canvas.Draw(RcLRim, RcTRim, GrafBmp);
        DrawFinish(0, 0, ChartBmp);
      }
    }

    /// <summary>
    /// The tag is stamped onto every item added afterwards.
    /// </summary>
    protected internal int DataTag { get => FDataTag; set => SetDataTag(value); }

    protected internal void DrawTo(double x, double y)
    {
      if (FNumChartItems >= 1000) throw new ESDLError(GetLightEdMsg("RChart: number of elements too high"));
      if (FNumChartItems >= FNumAllocated)
      {
        FNumAllocated += FAllocSize;
        {
          TrcChartItem[] oldItems = FDataContainer;
          {
            int newLength;
            newLength = FNumAllocated;
            int length = (newLength < 0) ? 0 : newLength;
            TrcChartItem[] newItems = new TrcChartItem[length];
            {
              if (newLength > 0)
              {
                int copied = 0;
                if (oldItems != null)
                {
                  if ((copied = oldItems.Length) > newLength) copied = newLength;
                  if (copied > 0) Array.Copy(oldItems, newItems, copied);
                }
                if (copied < newLength) do { newItems[copied].__Initialize__(); ++copied; } while (copied < newLength);
              }
            }
            FDataContainer = newItems;
          }
        }
      }
      // A line-to item stores only its end point in data units.
      FDataContainer[FNumChartItems].ItemKind = TrcItem.tkLineto;
      FDataContainer[FNumChartItems].Layer = FActiveLayer;
      FDataContainer[FNumChartItems].ItemClass = RcClassDefault;
      FDataContainer[FNumChartItems].x = x;
      FDataContainer[FNumChartItems].y = y;
      FDataContainer[FNumChartItems].Color = RcDataCol;
      FDataContainer[FNumChartItems].FillColor = RcFillCol;
      FDataContainer[FNumChartItems].PenStyle = RcPenStyle;
      FDataContainer[FNumChartItems].Tag = FDataTag;
      FDataContainer[FNumChartItems].LWid = RcLineWid;
      ++FItemCount[(int) TrcItem.tkLineto];
      ++FNumChartItems;
      AdjustCanInfoOfSharedCharts();
    }

    protected internal void DrawToRelPix(int dx, int dy)
    {
      if (FNumChartItems >= 1000) throw new ESDLError(GetLightEdMsg("RChart: number of elements too high"));
      if (FNumChartItems >= FNumAllocated)
      {
        FNumAllocated += FAllocSize;
        {
          TrcChartItem[] oldItems = FDataContainer;
          {
            int newLength;
            newLength = FNumAllocated;
            int length = (newLength < 0) ? 0 : newLength;
            TrcChartItem[] newItems = new TrcChartItem[length];
            {
              if (newLength > 0)
              {
                int copied = 0;
                if (oldItems != null)
                {
                  if ((copied = oldItems.Length) > newLength) copied = newLength;
                  if (copied > 0) Array.Copy(oldItems, newItems, copied);
                }
                if (copied < newLength) do { newItems[copied].__Initialize__(); ++copied; } while (copied < newLength);
              }
            }
            FDataContainer = newItems;
          }
        }
      }
      FDataContainer[FNumChartItems].ItemKind = TrcItem.tkLineRelPix;
      FDataContainer[FNumChartItems].Layer = FActiveLayer;
      FDataContainer[FNumChartItems].ItemClass = RcClassDefault;
      // The pixel offsets are stored in the data coordinate fields as doubles. They are relative
      // pixel values, not data units.
      FDataContainer[FNumChartItems].x = dx;
      FDataContainer[FNumChartItems].y = dy;
      FDataContainer[FNumChartItems].Color = RcDataCol;
      FDataContainer[FNumChartItems].FillColor = RcFillCol;
      FDataContainer[FNumChartItems].PenStyle = RcPenStyle;
      FDataContainer[FNumChartItems].Tag = FDataTag;
      FDataContainer[FNumChartItems].LWid = RcLineWid;
      ++FItemCount[(int) TrcItem.tkLineRelPix];
      ++FNumChartItems;
      AdjustCanInfoOfSharedCharts();
    }

  } // TCustomRChart
}
