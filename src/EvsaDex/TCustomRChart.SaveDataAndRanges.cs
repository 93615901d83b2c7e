/*
 * Writes the chart's drawing items to a text file, sets and fits axis ranges per layer, and
 * appends text items to the item store. SaveDataASC walks FDataContainer from index 0 to
 * FNumChartItems - 1, writing the fields every item has and then the fields its kind uses. The
 * range methods accept layer 0 to mean layers 1 and 2, work out bounds, and hand them to
 * SetRangeIntern or ForceRange, with some of them repainting afterwards. Text grows FDataContainer
 * in steps of FAllocSize and fills the next free slot, which SaveDataASC and the painter later
 * read.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using BelsaRel;
using static Borland.Delphi.Units.System;

namespace EvsaDex
{
  public partial class TCustomRChart : TCustomControl
  {
    /// <summary>
    /// CsLoading and CsDesigning are single-bit masks that HasComponentState ANDs against the
    /// component state, so each must stay a distinct bit.
    /// </summary>
    private const int CsLoading = 1;
    private const int CsDesigning = 16;

    /// <summary>
    /// Returns true when any bit of stateFlag is set in the component state, so a mask with several
    /// bits asks "any of them" rather than "all of them".
    /// </summary>
    private bool HasComponentState(int stateFlag)
    {
      return ((int)TComponentHelper.get_ComponentState(this) & stateFlag) != 0;
    }

    /// <summary>
    /// Guards the isometric range math in AutoRange. A NaN or infinite result, such as a zero-width
    /// plot area giving a division by zero, raises OverflowException instead of passing a
    /// non-finite bound to ForceRange. Finite values come back unchanged.
    /// </summary>
    private static double CheckFinite(double value)
    {
      if (double.IsNaN(value) || double.IsInfinity(value))
      {
        throw new OverflowException();
      }
      return value;
    }

    /// <summary>
    /// Tests bit number layer of the set read as a byte. The uint cast turns negative layers into
    /// huge values, so negative layers and layers of 8 or more both return false instead of
    /// shifting out of range. For example, layer 2 tests mask 4.
    /// </summary>
    private static bool LayerInSet(TLayerSet layers, int layer)
    {
      return (uint)layer < 8u && ((byte)layers & (1 << layer)) != 0;
    }

    /// <summary>
    /// Ends the current text line and checks the I/O status right away, so a write failure is
    /// raised at the line where it happened.
    /// </summary>
    private static void FinishLine(Borland.Delphi.Text outFile)
    {
      outFile.WriteLn();
      IOTest();
    }

    /* Saves the data in the chart to a file. */
    protected internal void SaveDataASC(string FName)
    {
      {
        // AssignFile only binds the name. Rewrite then creates or truncates the file, so an
        // existing file is replaced even when the chart holds no items.
        Borland.Delphi.Text outFile = default;
        AssignFile(ref outFile, FName);
        // Any exception inside this try is caught and discarded below, including those raised by
        // IOTest after Rewrite or after a write. The caller therefore gets no sign that the dump
        // failed or stopped partway.
        try
        {
          Rewrite(outFile);
          IOTest();
          // Items are written in storage order. The guard skips the loop when FNumChartItems is
          // zero, which leaves an empty file.
          int itemIndex = 0;
          int lastIndex = FNumChartItems - 1;
          if (lastIndex >= itemIndex)
          {
            do
            {
              // Each record opens with a blank line and then a header. For example, index 3 gives
              // an empty line followed by "------ item 3 ------".
              FinishLine(outFile);
              outFile.WriteWideString("------ item ", 0).WriteInteger(itemIndex, 0).WriteWideString(" ------", 0);
              FinishLine(outFile);
              // This first switch only names the kind. tkNone writes no elemtype line but still
              // gets the common fields below.
              switch (FDataContainer[itemIndex].ItemKind)
              {
                case TrcItem.tkLineto:
                  outFile.WriteWideString(" elemtype: ", 0).WriteWideString("tkLineTo", 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkMoveTo:
                  outFile.WriteWideString(" elemtype: ", 0).WriteWideString("tkMoveTo", 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkMoveRelPix:
                  outFile.WriteWideString(" elemtype: ", 0).WriteWideString("tkMoveRelPix", 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkLineRelPix:
                  outFile.WriteWideString(" elemtype: ", 0).WriteWideString("tkLineRelPix", 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkLine:
                  outFile.WriteWideString(" elemtype: ", 0).WriteWideString("tkLine", 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkRect:
                  outFile.WriteWideString(" elemtype: ", 0).WriteWideString("tkRect", 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkRectRelPix:
                  outFile.WriteWideString(" elemtype: ", 0).WriteWideString("tkRectRelPix", 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkArrow:
                  outFile.WriteWideString(" elemtype: ", 0).WriteWideString("tkArrow", 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkRectFrame:
                  outFile.WriteWideString(" elemtype: ", 0).WriteWideString("tkRectFrame", 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkEllipse:
                  outFile.WriteWideString(" elemtype: ", 0).WriteWideString("tkEllipse", 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tk3DBar:
                  outFile.WriteWideString(" elemtype: ", 0).WriteWideString("tk3DBar", 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkText:
                  outFile.WriteWideString(" elemtype: ", 0).WriteWideString("tkText", 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkTextOfs:
                  outFile.WriteWideString(" elemtype: ", 0).WriteWideString("tkTextOfs", 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkMarkAt:
                  outFile.WriteWideString(" elemtype: ", 0).WriteWideString("tkMarkAt", 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkNone:
                  break;
              }
              // These are the fields every item gets: start point, color as 8 hex digits, pen
              // style, line width and class number. WriteFloat with width 1 and 4 decimals prints
              // without padding, so the point 2.5, -1 reads [2.5000/-1.0000].
              outFile.WriteWideString(" startpnt: [", 0).WriteFloat(FDataContainer[itemIndex].x, 1, 4).WriteWideChar('/', 0)
                .WriteFloat(FDataContainer[itemIndex].y, 1, 4).WriteWideChar(']', 0);
              FinishLine(outFile);
              outFile.WriteWideString("    color: ", 0).WriteWideString(EvsaDex.Units.EvsaDex.Hex((int)FDataContainer[itemIndex].Color, 8), 0);
              FinishLine(outFile);
              // Pen style is narrowed to a signed byte before Hex with 2 digits, so only its low
              // byte appears in the dump.
              outFile.WriteWideString(" penstyle: ", 0).WriteWideString(EvsaDex.Units.EvsaDex.Hex((SByte)(int)FDataContainer[itemIndex].PenStyle, 2), 0);
              FinishLine(outFile);
              outFile.WriteWideString("linewidth: ", 0).WriteInteger(FDataContainer[itemIndex].LWid, 0);
              FinishLine(outFile);
              outFile.WriteWideString(" classnum: ", 0).WriteInteger((int)FDataContainer[itemIndex].ItemClass, 0);
              FinishLine(outFile);
              // This second switch adds the fields each kind uses. The x2 and y2 pair is printed
              // under a different label per kind (endpoint, corner, dx/dy, arrow, half axes,
              // offset). Kinds with no case here, such as tkMoveTo and tkLineto, end after the
              // class number.
              switch (FDataContainer[itemIndex].ItemKind)
              {
                case TrcItem.tkLine:
                  outFile.WriteWideString(" endpoint: [", 0).WriteFloat(FDataContainer[itemIndex].x2, 1, 4).WriteWideChar('/', 0)
                    .WriteFloat(FDataContainer[itemIndex].y2, 1, 4).WriteWideChar(']', 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkRect:
                  outFile.WriteWideString("   corner: [", 0).WriteFloat(FDataContainer[itemIndex].x2, 1, 4).WriteWideChar('/', 0)
                    .WriteFloat(FDataContainer[itemIndex].y2, 1, 4).WriteWideChar(']', 0);
                  FinishLine(outFile);
                  outFile.WriteWideString("fillcolor: ", 0).WriteWideString(EvsaDex.Units.EvsaDex.Hex((int)FDataContainer[itemIndex].FillColor, 8), 0);
                  FinishLine(outFile);
                  outFile.WriteWideString("  transp.: ", 0).WriteBoolean(FDataContainer[itemIndex].Transp, 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkRectRelPix:
                  // Relative pixel sizes are printed with 0 decimals, so they appear as whole
                  // numbers and without brackets.
                  outFile.WriteWideString("    dx/dy: ", 0).WriteFloat(FDataContainer[itemIndex].x2, 1, 0).WriteWideChar('/', 0)
                    .WriteFloat(FDataContainer[itemIndex].y2, 1, 0);
                  FinishLine(outFile);
                  outFile.WriteWideString("fillcolor: ", 0).WriteWideString(EvsaDex.Units.EvsaDex.Hex((int)FDataContainer[itemIndex].FillColor, 8), 0);
                  FinishLine(outFile);
                  outFile.WriteWideString("  transp.: ", 0).WriteBoolean(FDataContainer[itemIndex].Transp, 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkArrow:
                  outFile.WriteWideString("    arrow: [", 0).WriteFloat(FDataContainer[itemIndex].x2, 1, 4).WriteWideChar('/', 0)
                    .WriteFloat(FDataContainer[itemIndex].y2, 1, 4).WriteWideChar(']', 0);
                  FinishLine(outFile);
                  outFile.WriteWideString("fillcolor: ", 0).WriteWideString(EvsaDex.Units.EvsaDex.Hex((int)FDataContainer[itemIndex].FillColor, 8), 0);
                  FinishLine(outFile);
                  outFile.WriteWideString("  transp.: ", 0).WriteBoolean(FDataContainer[itemIndex].Transp, 0);
                  FinishLine(outFile);
                  outFile.WriteWideString(" headsize: ", 0).WriteInteger(FDataContainer[itemIndex].SizeOrAngle, 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkRectFrame:
                  outFile.WriteWideString("   corner: [", 0).WriteFloat(FDataContainer[itemIndex].x2, 1, 4).WriteWideChar('/', 0)
                    .WriteFloat(FDataContainer[itemIndex].y2, 1, 4).WriteWideChar(']', 0);
                  FinishLine(outFile);
                  outFile.WriteWideString("fillcolor: ", 0).WriteWideString(EvsaDex.Units.EvsaDex.Hex((int)FDataContainer[itemIndex].FillColor, 8), 0);
                  FinishLine(outFile);
                  // A frametype line is written only for the four listed styles. The shadow and
                  // highlight colors follow in every case.
                  switch (FDataContainer[itemIndex].FrameStyle)
                  {
                    case TFrameStyle.rbLowered:
                      outFile.WriteWideString("frametype: ", 0).WriteWideString("rbLowered", 0);
                      FinishLine(outFile);
                      break;
                    case TFrameStyle.rbRaised:
                      outFile.WriteWideString("frametype: ", 0).WriteWideString("rbRaised", 0);
                      FinishLine(outFile);
                      break;
                    case TFrameStyle.rbEmbossed:
                      outFile.WriteWideString("frametype: ", 0).WriteWideString("rbEmbossed", 0);
                      FinishLine(outFile);
                      break;
                    case TFrameStyle.rbEngraved:
                      outFile.WriteWideString("frametype: ", 0).WriteWideString("rbEngraved", 0);
                      FinishLine(outFile);
                      break;
                  }
                  outFile.WriteWideString("shadowcol: ", 0).WriteWideString(EvsaDex.Units.EvsaDex.Hex((int)FDataContainer[itemIndex].ShadowColor, 8), 0);
                  FinishLine(outFile);
                  outFile.WriteWideString("hilitecol: ", 0).WriteWideString(EvsaDex.Units.EvsaDex.Hex((int)FDataContainer[itemIndex].HiLightColor, 8), 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkEllipse:
                  // The half axes are separated by a space, with no slash and no brackets, unlike
                  // the other coordinate pairs.
                  outFile.WriteWideString(" halfaxes: ", 0).WriteFloat(FDataContainer[itemIndex].x2, 1, 4).WriteWideChar(' ', 0)
                    .WriteFloat(FDataContainer[itemIndex].y2, 1, 4);
                  FinishLine(outFile);
                  outFile.WriteWideString("fillcolor: ", 0).WriteWideString(EvsaDex.Units.EvsaDex.Hex((int)FDataContainer[itemIndex].FillColor, 8), 0);
                  FinishLine(outFile);
                  outFile.WriteWideString("  transp.: ", 0).WriteBoolean(FDataContainer[itemIndex].Transp, 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tk3DBar:
                  outFile.WriteWideString(" endpoint: [", 0).WriteFloat(FDataContainer[itemIndex].x2, 1, 4).WriteWideChar('/', 0)
                    .WriteFloat(FDataContainer[itemIndex].y2, 1, 4).WriteWideChar(']', 0);
                  FinishLine(outFile);
                  outFile.WriteWideString("fillcolor: ", 0).WriteWideString(EvsaDex.Units.EvsaDex.Hex((int)FDataContainer[itemIndex].FillColor, 8), 0);
                  FinishLine(outFile);
                  outFile.WriteWideString("    depth: ", 0).WriteInteger(FDataContainer[itemIndex].Depth, 0);
                  FinishLine(outFile);
                  outFile.WriteWideString("    angle: ", 0).WriteInteger(FDataContainer[itemIndex].SizeOrAngle, 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkText:
                  // Text is stored as raw ShortString bytes with the length in byte 0. Wrapping
                  // them in a ShortString lets WriteShortString print only the counted characters.
                  Borland.Delphi.ShortString itemText = default;
                  itemText.Data = FDataContainer[itemIndex].Text;
                  outFile.WriteWideString("     text: '", 0).WriteShortString(itemText, 0).WriteWideChar('\'', 0);
                  FinishLine(outFile);
                  outFile.WriteWideString("     size: ", 0).WriteInteger(FDataContainer[itemIndex].SizeOrAngle, 0);
                  FinishLine(outFile);
                  outFile.WriteWideString("    align: ", 0).WriteInteger((int)FDataContainer[itemIndex].MarkOrAlign, 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkTextOfs:
                  Borland.Delphi.ShortString offsetText = default;
                  offsetText.Data = FDataContainer[itemIndex].Text;
                  outFile.WriteWideString("     text: '", 0).WriteShortString(offsetText, 0).WriteWideChar('\'', 0);
                  FinishLine(outFile);
                  outFile.WriteWideString("     size: ", 0).WriteInteger(FDataContainer[itemIndex].SizeOrAngle, 0);
                  FinishLine(outFile);
                  outFile.WriteWideString("    align: ", 0).WriteInteger((int)FDataContainer[itemIndex].MarkOrAlign, 0);
                  FinishLine(outFile);
                  // Each offset is printed between single quotes and with 0 decimals.
                  outFile.WriteWideString(" offset x: '", 0).WriteFloat(FDataContainer[itemIndex].x2, 1, 0).WriteWideChar('\'', 0);
                  FinishLine(outFile);
                  outFile.WriteWideString(" offset y: '", 0).WriteFloat(FDataContainer[itemIndex].y2, 1, 0).WriteWideChar('\'', 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkMarkAt:
                  outFile.WriteWideString(" marktype: ", 0).WriteInteger((int)FDataContainer[itemIndex].MarkOrAlign, 0);
                  FinishLine(outFile);
                  break;
                case TrcItem.tkNone:
                  break;
              }
              // The do-while ends once itemIndex - 1 equals lastIndex, that is, right after the
              // last item has been written.
              itemIndex++;
            }
            while(lastIndex != itemIndex - 1);
          }
          // CloseFile flushes the buffered text. The IOTest after it reports a failed flush or
          // close, which the catch below also discards.
          CloseFile(outFile);
          IOTest();
        }
        catch (System.Exception)
        {
        }
      }
    }

    /// <summary>
    /// Applies one range to a single layer, or to layers 1 and 2 when Layer is 0, through
    /// SetRangeIntern. It then repaints only when auto redraw is on or the control is in design
    /// mode, and never while the component is loading.
    /// </summary>
    protected internal void SetRange(int Layer, [Extended] double xLo, [Extended] double yLo, [Extended] double xHi,
      [Extended] double yHi)
    {
      if (Layer == 0)
      {
        int layerIndex = 1;
        do
        {
          // With Layer 0 this loop visits layerIndex 1 and 2 and stops at 3.
          SetRangeIntern(layerIndex, xLo, yLo, xHi, yHi, true, false);
          layerIndex++;
        }
        while(layerIndex != 3);
      }
      else
      {
        SetRangeIntern(Layer, xLo, yLo, xHi, yHi, true, false);
      }
      if (FAutoRedraw || HasComponentState(CsDesigning))
      {
        if (!HasComponentState(CsLoading))
        {
          Paint();
        }
      }
    }

    /// <summary>
    /// Fits each chosen layer's range to its data through LLCalcExtents, with the given margin and
    /// a minimum range of 0, and applies the result with ForceRange. Layer 0 means layers 1 and 2;
    /// any other value handles just that layer. Unlike SetRange, the final repaint does not check
    /// the loading state.
    /// </summary>
    protected internal void AutoRange(int Layer, double Margin)
    {
      int layer, stopLayer;
      double yRange, yCenter, xLow = default, yLow = default, xHigh = default, yHigh = default;
      int firstLayer = Layer;
      int lastLayer = Layer;
      if (Layer == 0)
      {
        firstLayer = 1;
        lastLayer = 2;
      }

      stopLayer = lastLayer;
      layer = firstLayer;
      // stopLayer is set one past the last layer, so the do-while test layer != stopLayer ends
      // right after the last layer. With Layer 0 the loop runs layer 1 and then layer 2.
      if (stopLayer >= layer)
      {
        stopLayer = stopLayer + 1;
        do
        {
          LLCalcExtents(layer, Margin, 0, ref xLow, ref yLow, ref xHigh, ref yHigh);
          // In isometric mode the x extents are kept and the y range is rebuilt from them. When
          // Fyasp equals Fxasp, one data unit then spans the same number of pixels on both axes.
          // Example: x from 0 to 100, a plot interior 400 wide and 200 high (size minus rims plus
          // 1), so yRange = 100*200/400 = 50.
          if (FIsometric)
          {
            yRange = CheckFinite((xHigh - xLow)*(Height - RcTRim - RcBRim - F3DRim + 1)/(Width - RcLRim - RcRRim - F3DRim + 1)*
                       Fyasp/Fxasp);
            // The y midpoint of the data stays fixed. For data y from 10 to 30, the midpoint 20
            // and yRange 50 give y from -5 to 45. On a wide plot the new range can be narrower
            // than the data extents.
            yCenter = CheckFinite((yHigh + yLow)/2);
            yHigh = CheckFinite(yCenter + yRange/2);
            yLow = CheckFinite(yCenter - yRange/2);
          }
          ForceRange(layer, xLow, yLow, xHigh, yHigh, true, false);
          layer = layer + 1;
        }
        while(layer != stopLayer);
      }
      if (FAutoRedraw || HasComponentState(CsDesigning))
      {
        Paint();
      }
    }

    /// <summary>
    /// Works exactly like the two-argument AutoRange, except that MinRange is passed to
    /// LLCalcExtents instead of 0.
    /// </summary>
    protected internal void AutoRange(int Layer, double Margin, double MinRange)
    {
      int layer, stopLayer;
      double yRange, yCenter, xLow = default, yLow = default, xHigh = default, yHigh = default;
      int firstLayer = Layer;
      int lastLayer = Layer;
      if (Layer == 0)
      {
        firstLayer = 1;
        lastLayer = 2;
      }

      stopLayer = lastLayer;
      layer = firstLayer;
      if (stopLayer >= layer)
      {
        stopLayer = stopLayer + 1;
        do
        {
          LLCalcExtents(layer, Margin, MinRange, ref xLow, ref yLow, ref xHigh, ref yHigh);
          if (FIsometric)
          {
            yRange = CheckFinite((xHigh - xLow)*(Height - RcTRim - RcBRim - F3DRim + 1)/(Width - RcLRim - RcRRim - F3DRim + 1)*
                       Fyasp/Fxasp);
            yCenter = CheckFinite((yHigh + yLow)/2);
            yHigh = CheckFinite(yCenter + yRange/2);
            yLow = CheckFinite(yCenter - yRange/2);
          }
          ForceRange(layer, xLow, yLow, xHigh, yHigh, true, false);
          layer = layer + 1;
        }
        while(layer != stopLayer);
      }
      if (FAutoRedraw || HasComponentState(CsDesigning))
      {
        Paint();
      }
    }

    /// <summary>
    /// Fits only the x range to the data. Each layer's current y range is read from FScalePropsY
    /// and passed through unchanged. Layers map to array slots as layer - 1, so layer 1 uses slot
    /// 0.
    /// </summary>
    protected internal void AutoRangeXOnly(int Layer, double Margin)
    {
      int layer, stopLayer;
      double xLow = default, yLow = default, xHigh = default, yHigh = default;
      int firstLayer = Layer;
      int lastLayer = Layer;
      if (Layer == 0)
      {
        firstLayer = 1;
        lastLayer = 2;
      }

      stopLayer = lastLayer;
      layer = firstLayer;
      if (stopLayer >= layer)
      {
        stopLayer = stopLayer + 1;
        do
        {
          LLCalcExtents(layer, Margin, 0, ref xLow, ref yLow, ref xHigh, ref yHigh);
          // Isometric mode is switched off for the whole chart and stays off after return. Only x
          // is refit here, so the y range would not follow the isometric rule that AutoRange
          // applies.
          FIsometric = false;
          ForceRange(layer, xLow, FScalePropsY[layer - 1].RangeLow, xHigh, FScalePropsY[layer - 1].RangeHigh, true, false);
          layer = layer + 1;
        }
        while(layer != stopLayer);
      }
      if (FAutoRedraw || HasComponentState(CsDesigning))
      {
        Paint();
      }
    }

    /// <summary>
    /// Works like the two-argument AutoRangeXOnly, with MinRange passed on to LLCalcExtents.
    /// </summary>
    protected internal void AutoRangeXOnly(int Layer, double Margin, double MinRange)
    {
      int layer, stopLayer;
      double xLow = default, yLow = default, xHigh = default, yHigh = default;
      int firstLayer = Layer;
      int lastLayer = Layer;
      if (Layer == 0)
      {
        firstLayer = 1;
        lastLayer = 2;
      }

      stopLayer = lastLayer;
      layer = firstLayer;
      if (stopLayer >= layer)
      {
        stopLayer = stopLayer + 1;
        do
        {
          LLCalcExtents(layer, Margin, MinRange, ref xLow, ref yLow, ref xHigh, ref yHigh);
          FIsometric = false;
          ForceRange(layer, xLow, FScalePropsY[layer - 1].RangeLow, xHigh, FScalePropsY[layer - 1].RangeHigh, true, false);
          layer = layer + 1;
        }
        while(layer != stopLayer);
      }
      if (FAutoRedraw || HasComponentState(CsDesigning))
      {
        Paint();
      }
    }

    /// <summary>
    /// Mirrors AutoRangeXOnly with the axes swapped: y is fitted to the data, the current x range
    /// comes from FScalePropsX, and isometric mode is switched off.
    /// </summary>
    protected internal void AutoRangeYOnly(int Layer, double Margin)
    {
      int layer, stopLayer;
      double xLow = default, yLow = default, xHigh = default, yHigh = default;
      int firstLayer = Layer;
      int lastLayer = Layer;
      if (Layer == 0)
      {
        firstLayer = 1;
        lastLayer = 2;
      }

      stopLayer = lastLayer;
      layer = firstLayer;
      if (stopLayer >= layer)
      {
        stopLayer = stopLayer + 1;
        do
        {
          LLCalcExtents(layer, Margin, 0, ref xLow, ref yLow, ref xHigh, ref yHigh);
          FIsometric = false;
          ForceRange(layer, FScalePropsX[layer - 1].RangeLow, yLow, FScalePropsX[layer - 1].RangeHigh, yHigh, true, false);
          layer = layer + 1;
        }
        while(layer != stopLayer);
      }
      if (FAutoRedraw || HasComponentState(CsDesigning))
      {
        Paint();
      }
    }

    /// <summary>
    /// Works like the two-argument AutoRangeYOnly, with MinRange passed on to LLCalcExtents.
    /// </summary>
    protected internal void AutoRangeYOnly(int Layer, double Margin, double MinRange)
    {
      int layer, stopLayer;
      double xLow = default, yLow = default, xHigh = default, yHigh = default;
      int firstLayer = Layer;
      int lastLayer = Layer;
      if (Layer == 0)
      {
        firstLayer = 1;
        lastLayer = 2;
      }

      stopLayer = lastLayer;
      layer = firstLayer;
      if (stopLayer >= layer)
      {
        stopLayer = stopLayer + 1;
        do
        {
          LLCalcExtents(layer, Margin, MinRange, ref xLow, ref yLow, ref xHigh, ref yHigh);
          FIsometric = false;
          ForceRange(layer, FScalePropsX[layer - 1].RangeLow, yLow, FScalePropsX[layer - 1].RangeHigh, yHigh, true, false);
          layer = layer + 1;
        }
        while(layer != stopLayer);
      }
      if (FAutoRedraw || HasComponentState(CsDesigning))
      {
        Paint();
      }
    }

    /// <summary>
    /// Gives each selected layer among 1 and 2 the union of their current ranges. The first pass
    /// takes the smallest low and largest high per axis, and the second pass applies them. Example:
    /// layer 1 x from 0 to 10 and layer 2 x from -5 to 8 gives both layers x from -5 to 10. Set
    /// bits other than 1 and 2 are ignored, and no repaint happens here.
    /// </summary>
    protected internal void SetEqualRange(TLayerSet Layers)
    {
      int layer;
      double xLow = default, yLow = default, xHigh = default, yHigh = default;
      // first makes the first selected layer seed the bounds, so the zero defaults never take part
      // in the min and max comparisons.
      bool first = true;
      layer = 1;
      do
      {
        if (LayerInSet(Layers, layer))
        {
          if (first)
          {
            xLow = FScalePropsX[layer - 1].RangeLow;
            xHigh = FScalePropsX[layer - 1].RangeHigh;
            yLow = FScalePropsY[layer - 1].RangeLow;
            yHigh = FScalePropsY[layer - 1].RangeHigh;
            first = false;
          }
          else
          {
            if (FScalePropsX[layer - 1].RangeLow < xLow)
            {
              xLow = FScalePropsX[layer - 1].RangeLow;
            }
            if (FScalePropsX[layer - 1].RangeHigh > xHigh)
            {
              xHigh = FScalePropsX[layer - 1].RangeHigh;
            }
            if (FScalePropsY[layer - 1].RangeLow < yLow)
            {
              yLow = FScalePropsY[layer - 1].RangeLow;
            }
            if (FScalePropsY[layer - 1].RangeHigh > yHigh)
            {
              yHigh = FScalePropsY[layer - 1].RangeHigh;
            }
          }
        }
        layer++;
      }
      while(layer != 3);
      // When neither layer 1 nor layer 2 is in the set, this pass does nothing, so the unseeded
      // zero bounds are never applied.
      layer = 1;
      do
      {
        if (LayerInSet(Layers, layer))
        {
          SetRangeIntern(layer, xLow, yLow, xHigh, yHigh, true, false);
        }
        layer++;
      }
      while(layer != 3);
    }

    /// <summary>
    /// Merges only the x ranges of the selected layers, the same way SetEqualRange does. Each layer
    /// keeps its own y range, read back from FScalePropsY.
    /// </summary>
    protected internal void SetEqualRangeXOnly(TLayerSet Layers)
    {
      int layer;
      double xLow = default, xHigh = default;
      bool first = true;
      layer = 1;
      do
      {
        if (LayerInSet(Layers, layer))
        {
          if (first)
          {
            xLow = FScalePropsX[layer - 1].RangeLow;
            xHigh = FScalePropsX[layer - 1].RangeHigh;
            first = false;
          }
          else
          {
            if (FScalePropsX[layer - 1].RangeLow < xLow)
            {
              xLow = FScalePropsX[layer - 1].RangeLow;
            }
            if (FScalePropsX[layer - 1].RangeHigh > xHigh)
            {
              xHigh = FScalePropsX[layer - 1].RangeHigh;
            }
          }
        }
        layer++;
      }
      while(layer != 3);
      layer = 1;
      do
      {
        if (LayerInSet(Layers, layer))
        {
          SetRangeIntern(layer, xLow, FScalePropsY[layer - 1].RangeLow, xHigh, FScalePropsY[layer - 1].RangeHigh, true,
            false);
        }
        layer++;
      }
      while(layer != 3);
    }

    /// <summary>
    /// Merges only the y ranges of the selected layers. Each layer keeps its own x range, read back
    /// from FScalePropsX.
    /// </summary>
    protected internal void SetEqualRangeYOnly(TLayerSet Layers)
    {
      int layer;
      double yLow = default, yHigh = default;
      bool first = true;
      layer = 1;
      do
      {
        if (LayerInSet(Layers, layer))
        {
          if (first)
          {
            yLow = FScalePropsY[layer - 1].RangeLow;
            yHigh = FScalePropsY[layer - 1].RangeHigh;
            first = false;
          }
          else
          {
            if (FScalePropsY[layer - 1].RangeLow < yLow)
            {
              yLow = FScalePropsY[layer - 1].RangeLow;
            }
            if (FScalePropsY[layer - 1].RangeHigh > yHigh)
            {
              yHigh = FScalePropsY[layer - 1].RangeHigh;
            }
          }
        }
        layer++;
      }
      while(layer != 3);
      layer = 1;
      do
      {
        if (LayerInSet(Layers, layer))
        {
          SetRangeIntern(layer, FScalePropsX[layer - 1].RangeLow, yLow, FScalePropsX[layer - 1].RangeHigh, yHigh, true,
            false);
        }
        layer++;
      }
      while(layer != 3);
    }

    /* Adds a text string to the chart. */
    protected internal void Text(double x, double y, int size, string txt)
    {
      // With 1000 or more items, ESDLError is raised before any state changes.
      if (FNumChartItems >= 1000)
      {
        throw new ESDLError(EvsaDex.Units.EvsaDex.GetLightEdMsg("RChart: number of elements too high"));
      }
      // Storage grows in steps of FAllocSize once it is full. For example, with 20 slots
      // allocated, 20 items and FAllocSize 10, capacity becomes 30 and slots 20 to 29 are
      // initialized. Growth relies on FAllocSize being positive to make room for the new item.
      if (FNumChartItems >= FNumAllocated)
      {
        FNumAllocated += FAllocSize;
        // Array.Resize keeps the existing items, so only the newly added slots from oldLength
        // onward are initialized.
        int oldLength = FDataContainer == null ? 0 : FDataContainer.Length;
        System.Array.Resize(ref FDataContainer, System.Math.Max(FNumAllocated, 0));
        for (int newIndex = oldLength; newIndex < FNumAllocated; newIndex++)
        {
          FDataContainer[newIndex].__Initialize__();
        }
      }
      // The new item takes the active layer and the current color, pen style, tag and line width
      // at the time of the call, so these must be set before Text is called.
      FDataContainer[FNumChartItems].ItemKind = TrcItem.tkText;
      FDataContainer[FNumChartItems].Layer = FActiveLayer;
      FDataContainer[FNumChartItems].ItemClass = RcClassDefault;
      FDataContainer[FNumChartItems].x = x;
      FDataContainer[FNumChartItems].y = y;
      FDataContainer[FNumChartItems].Color = RcDataCol;
      FDataContainer[FNumChartItems].PenStyle = RcPenStyle;
      FDataContainer[FNumChartItems].Tag = FDataTag;
      FDataContainer[FNumChartItems].LWid = RcLineWid;
      {
        // The item holds a ShortString of at most 15 characters (byte 0 the length), as Text with
        // an offset stores it and the painter reads it. Longer text is cut short in the chart.
        byte[] shortText = new byte[16];
        Borland.Delphi.Units.System.StringToShortString(ref shortText, 15, txt);
        FDataContainer[FNumChartItems].Text = shortText;
      }
      FDataContainer[FNumChartItems].SizeOrAngle = size;
      // The alignment goes into the shared MarkOrAlign byte. SaveDataASC prints this byte as align
      // for text items and as marktype for marks.
      FDataContainer[FNumChartItems].MarkOrAlign = (byte)(SByte)FTextAlignment;
      // The counters are raised only after every field is filled: slot 7 of FItemCount and then
      // FNumChartItems. Shared charts are adjusted last, once the new item counts.
      FItemCount[7] += 1;
      FNumChartItems += 1;
      AdjustCanInfoOfSharedCharts();
    }
  }
}
