/*
 * Stores and edits the chart's drawing items and exposes the control's properties. Items live in
 * FDataContainer, an array of TrcChartItem records that grows in FAllocSize steps. FNumChartItems
 * counts the entries in use and FItemCount counts them per item kind. Text appends items and
 * RemoveLastItem shrinks the list. The search, marking and scaling methods loop over the first
 * FNumChartItems entries and filter by item kind and by the ItemClass byte. Most properties read a
 * field and write through a setter method; changes to the item count are followed by
 * AdjustCanInfoOfSharedCharts.
 */
using System;
using System.Linq;
using System.Text;
using Borland.Vcl;
using Borland.Delphi;
using BelsaRel;
using GARLETOR_univconst;
using GarveVan;

namespace EvsaDex
{
  public partial class TCustomRChart : TCustomControl
  {
    /// <summary>
    /// Appends one tkTextOfs item on the active layer. It takes the current default class, color,
    /// pen style, tag and line width. x, y is the data position, and the pixel offsets dx, dy are
    /// stored in x2, y2.
    /// </summary>
    protected internal void Text(double x, double y, int size, string txt, 
                                 int dx, int dy, TAlignment Alignment)
    {
      // The limit is checked before any growth: once 1000 items are stored, every further call
      // throws and the array is left unchanged.
      if (FNumChartItems >= 1000) throw new ESDLError(EvsaDex.Units.EvsaDex.GetLightEdMsg("RChart: number of elements too high"));
      // Capacity grows by FAllocSize when full. For example, with FAllocSize 100 and 100 items,
      // FNumAllocated becomes 200 and entries 100 to 199 are added. Math.Max keeps the new length
      // from going negative, which Array.Resize would reject.
      if (FNumChartItems >= FNumAllocated)
      {
        FNumAllocated += FAllocSize;
        int oldLength = (FDataContainer == null) ? 0 : FDataContainer.Length;
        Array.Resize(ref FDataContainer, System.Math.Max(FNumAllocated, 0));
        // Only entries beyond the old array length are initialized, so existing items keep their
        // data. After RemoveLastItem resets the array to length 1, this starts at index 1, because
        // entry 0 was already initialized there.
        for (int k = oldLength; k < FNumAllocated; k++)
        {
          FDataContainer[k].__Initialize__();
        }
      }
      FDataContainer[FNumChartItems].ItemKind = TrcItem.tkTextOfs;
      FDataContainer[FNumChartItems].Layer = FActiveLayer;
      FDataContainer[FNumChartItems].ItemClass = RcClassDefault;
      FDataContainer[FNumChartItems].x = x;
      FDataContainer[FNumChartItems].y = y;
      FDataContainer[FNumChartItems].x2 = dx;
      FDataContainer[FNumChartItems].y2 = dy;
      FDataContainer[FNumChartItems].Color = RcDataCol;
      FDataContainer[FNumChartItems].PenStyle = RcPenStyle;
      FDataContainer[FNumChartItems].Tag = FDataTag;
      FDataContainer[FNumChartItems].LWid = RcLineWid;
      // The text is stored as a 16-byte, length-prefixed buffer. Byte 0 holds the length and bytes
      // 1 to 15 hold the characters, one byte each. A null txt is stored as length 0.
      byte[] shortText = new byte[16];
      byte[] rawText = Encoding.Latin1.GetBytes(txt ?? string.Empty);
      // Text longer than 15 single-byte characters is truncated. For example, a
      // 20-character ASCII string keeps its first 15 characters and byte 0 becomes 15.
      int textLen = System.Math.Min(rawText.Length, 15);
      shortText[0] = (byte)textLen;
      Array.Copy(rawText, 0, shortText, 1, textLen);
      FDataContainer[FNumChartItems].Text = shortText;
      FDataContainer[FNumChartItems].SizeOrAngle = size;
      // The alignment enum is narrowed to a byte so it fits the shared MarkOrAlign field.
      FDataContainer[FNumChartItems].MarkOrAlign = (byte)Alignment;
      // The per-kind counter must stay in step with FNumChartItems. RemoveLastItem decrements it
      // using the stored ItemKind.
      FItemCount[(int)TrcItem.tkTextOfs]++;
      FNumChartItems = FNumChartItems + 1;
      AdjustCanInfoOfSharedCharts();
    }

    /// <summary>
    /// Removes the last item by lowering the count; the record stays in the array until it is
    /// overwritten. When the last item goes, storage is reset to one initialized entry and every
    /// kind counter is zeroed. AdjustCanInfoOfSharedCharts runs even when the list was already
    /// empty.
    /// </summary>
    protected internal void RemoveLastItem()
    {
      if (FNumChartItems > 0)
      {
        // This must run before the count is lowered, because FNumChartItems-1 still indexes the
        // item being removed.
        FItemCount[(int)FDataContainer[FNumChartItems-1].ItemKind]--;
        FNumChartItems--;
        if (FNumChartItems == 0)
        {
          // FNumAllocated is set to 0 while the array keeps length 1, so the next Text call takes
          // the growth branch and allocates FAllocSize entries.
          FDataContainer = new TrcChartItem[1];
          FDataContainer[0].__Initialize__();
          FNumAllocated = 0;
          // The loop assumes tkNone through tkRectRelPix covers every item kind.
          for (TrcItem i = TrcItem.tkNone; i <= TrcItem.tkRectRelPix; i++)
          {
            FItemCount[(int)i] = 0;
          }
        }
      }
      AdjustCanInfoOfSharedCharts();
    }

    protected internal void RemoveFirstItem()
    {
      // Removal by position goes through RemoveItem with index 0.
      RemoveItem(0);
    }

    protected internal void FindMinMax(int Layer, double RangeLoX, double RangeLoY,
                                         double RangeHiX, double RangeHiY, 
                                         ref double MinX, ref double MinY,
                                         ref double MaxX, ref double MaxY)
    {
      // The four ref parameters are passed straight through, so their values on entry and exit are
      // whatever LLCalcMinMax reads and writes.
      LLCalcMinMax(Layer, RangeLoX, RangeLoY, RangeHiX, RangeHiY, ref MinX, ref MinY, ref MaxX, ref MaxY);
    }

    /// <summary>
    /// Linear search for the item whose first point (x, y) is nearest to (mx, my) in data units,
    /// with both axes weighted equally. The strict less-than comparison makes the earliest item win
    /// a tie. It returns -1 when nothing matches, and Dist is then the square root of uc_MaxDouble.
    /// </summary>
    protected internal int FindNearestItemReal(double mx, double my, TrcItem ItemID, byte ClassNumber,
                                               ref double Dist)
    {
      int res = -1;
      Dist = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
      if (ItemID != TrcItem.tkNone)
      {
        for (int i = 0; i <= FNumChartItems - 1; i++)
        {
          // Kind filter: tkNotMoveTo accepts every kind except tkMoveTo, tkEverything accepts all
          // kinds, and any other ID must equal ItemKind exactly.
          if ((ItemID == TrcItem.tkNotMoveTo && FDataContainer[i].ItemKind != TrcItem.tkMoveTo) || 
              ItemID == TrcItem.tkEverything || FDataContainer[i].ItemKind == ItemID)
          {
            // A ClassNumber of 255 accepts any class. Any other value must match ItemClass.
            if (ClassNumber == 255 || ClassNumber == FDataContainer[i].ItemClass)
            {
              // Squared distances are compared and the root is taken once at the end. For example,
              // an item at (3, 4) and the mouse at (0, 0) give d = 25 and Dist = 5.
              double d = checked((FDataContainer[i].x - mx) * (FDataContainer[i].x - mx) +
                                 (FDataContainer[i].y - my) * (FDataContainer[i].y - my));
              if (d < Dist)
              {
                Dist = d;
                res = i;
              }
            }
          }
        }
      }
      Dist = System.Math.Sqrt(Dist);
      return res;
    }

    /// <summary>
    /// Same search as FindNearestItemReal, but the distance is measured in pixels. The mouse point
    /// and every item are mapped through R2M with the active layer's scaling, including items
    /// stored on the other layer.
    /// </summary>
    protected internal int FindNearestItemScreen(double mx, double my, TrcItem ItemID, byte ClassNumber,
                                                 ref double Dist)
    {
      int res = -1;
      Dist = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
      int mxi = 0, myi = 0;
      R2M(FActiveLayer, mx, my, ref mxi, ref myi);
      if (ItemID != TrcItem.tkNone)
      {
        for (int i = 0; i <= FNumChartItems - 1; i++)
        {
          if ((ItemID == TrcItem.tkNotMoveTo && FDataContainer[i].ItemKind != TrcItem.tkMoveTo) ||
              ItemID == TrcItem.tkEverything || FDataContainer[i].ItemKind == ItemID)
          {
            if (ClassNumber == 255 || ClassNumber == FDataContainer[i].ItemClass)
            {
              int xmi = 0, ymi = 0;
              R2M(FActiveLayer, FDataContainer[i].x, FDataContainer[i].y, ref xmi, ref ymi);
              int xa = xmi - mxi;
              int ya = ymi - myi;
              // Multiplying by 1.0 first makes the squares double arithmetic, so large pixel
              // offsets cannot overflow int. For example, xa = 3 and ya = 4 give d = 25, so Dist
              // is 5 pixels.
              double d = 1.0 * xa * xa + 1.0 * ya * ya;
              if (d < Dist)
              {
                Dist = d;
                res = i;
              }
            }
          }
        }
      }
      Dist = System.Math.Sqrt(Dist);
      return res;
    }

    /// <summary>
    /// Builds a layer set from item counts. Layer i sets bit (1 &lt;&lt; i), so layer 1 adds value
    /// 2 and layer 2 adds value 4. For example, items only on layer 2 give a result of 4, and an
    /// empty chart gives 0.
    /// </summary>
    protected internal TLayerSet FindUsedLayers()
    {
      TLayerSet res;
      int[] NumInLayr = new int[2];
      res = (TLayerSet)0;
      for (int i = 1; i <= 2; i++) NumInLayr[i-1] = 0;
      for (int i = 0; i <= FNumChartItems - 1; i++)
      {
        // Layer is 1-based and is used as index Layer-1 into the two-slot counter array.
        NumInLayr[FDataContainer[i].Layer - 1]++;
      }
      for (int i = 1; i <= 2; i++)
      {
        if (NumInLayr[i-1] > 0) 
        {
          res |= (TLayerSet)(1 << i);
        }
      }
      return res;
    }

    /// <summary>
    /// Item must be between 0 and FNumChartItems-1; an index past the count but within capacity
    /// returns a stale record.
    /// </summary>
    protected internal TrcChartItem GetItemParams(int Item)
    {
      TrcChartItem res = new TrcChartItem();
      // Assignment copies the record, but its Text field still refers to the same byte array as
      // the stored item. CloneText is then applied to this copy.
      res = FDataContainer[Item];
      res.CloneText();
      return res;
    }

    protected internal int get_ItemCount(TrcItem it)
    {
      return GetItemCount(it);
    }

    protected internal void ScaleItem(int Item, double kx, double dx, double ky, double dy)
    {
      // Affine map applied to the first point: x' = kx*x + dx. For example, kx = 2 and dx = 1 map
      // x = 3 to 7.
      FDataContainer[Item].x = checked(kx * FDataContainer[Item].x + dx);
      FDataContainer[Item].y = checked(ky * FDataContainer[Item].y + dy);
      // Only these kinds store a second data point in x2, y2. For the other kinds x2 and y2 hold
      // offsets or other data and are left unchanged (an ellipse's half axes are stretched).
      if (FDataContainer[Item].ItemKind == TrcItem.tkLine ||
          FDataContainer[Item].ItemKind == TrcItem.tkRect ||
          FDataContainer[Item].ItemKind == TrcItem.tkRectFrame ||
          FDataContainer[Item].ItemKind == TrcItem.tk3DBar ||
          FDataContainer[Item].ItemKind == TrcItem.tkArrow)
      {
        FDataContainer[Item].x2 = checked(kx * FDataContainer[Item].x2 + dx);
        FDataContainer[Item].y2 = checked(ky * FDataContainer[Item].y2 + dy);
      }
      // An ellipse's x2, y2 are its half axes: they only stretch.
      else if (FDataContainer[Item].ItemKind == TrcItem.tkEllipse)
      {
        // Math.Abs keeps half axes non-negative under mirroring. For example, kx = -2 turns a half
        // axis of 5 into 10.
        FDataContainer[Item].x2 = checked(System.Math.Abs(kx) * FDataContainer[Item].x2);
        FDataContainer[Item].y2 = checked(System.Math.Abs(ky) * FDataContainer[Item].y2);
      }
    }

    /// <summary>
    /// Assigns ClassNumber to every matching item whose first point lies inside the window, edges
    /// included, and returns how many were marked. A class of 255 is refused and returns 0, because
    /// 255 means "any class" in the searches.
    /// </summary>
    protected internal int MarkItemsInWindow(double xLo, double YLo,
                                             double XHi, double YHi,
                                             TrcItem ItemID, byte ClassNumber)
    {
      int res = 0;
      if (ClassNumber != 255)
      {
        int i;
        // The corners may be given in either order. For example, xLo = 5 and XHi = 1 are swapped
        // so that x from 1 to 5 is tested.
        if (xLo > XHi) GarveVan.Units.GarveVan.ExChange(ref xLo, ref XHi);
        if (YLo > YHi) GarveVan.Units.GarveVan.ExChange(ref YLo, ref YHi);
        if (ItemID != TrcItem.tkNone)
        {
          for (i = 0; i <= FNumChartItems - 1; i++)
          {
            if ((ItemID == TrcItem.tkNotMoveTo && FDataContainer[i].ItemKind != TrcItem.tkMoveTo) ||
                ItemID == TrcItem.tkEverything || FDataContainer[i].ItemKind == ItemID)
            {
              if (FDataContainer[i].x >= xLo && FDataContainer[i].x <= XHi &&
                  FDataContainer[i].y >= YLo && FDataContainer[i].y <= YHi)
              {
                // Items that already carry ClassNumber are re-marked and still counted.
                res++;
                FDataContainer[i].ItemClass = ClassNumber;
              }
            }
          }
        }
      }
      return res;
    }

    /// <summary>
    /// Same kind filter and class rules as MarkItemsInWindow, with no position test and no count
    /// returned.
    /// </summary>
    protected internal void MarkAllItems(TrcItem ItemID, byte ClassNumber)
    {
      if (ClassNumber != 255 && ItemID != TrcItem.tkNone)
      {
        for (int i = 0; i <= FNumChartItems - 1; i++)
        {
          if ((ItemID == TrcItem.tkNotMoveTo && FDataContainer[i].ItemKind != TrcItem.tkMoveTo) ||
              ItemID == TrcItem.tkEverything || FDataContainer[i].ItemKind == ItemID)
          {
            FDataContainer[i].ItemClass = ClassNumber;
          }
        }
      }
    }

    protected internal bool get_MouseAffectsLayer(int layer)
    {
      return GetMAffLayer(layer);
    }

    protected internal void set_MouseAffectsLayer(int layer, bool value)
    {
      SetMAffLayer(layer, value);
    }

    protected internal double MousePosX
    {
      get 
      {
        return GetMousePosX();
      }
    }

    protected internal double MousePosY
    {
      get 
      {
        return GetMousePosY();
      }
    }

    /// <summary>
    /// This is the number of items in use, not the allocated capacity (AllocSize steps).
    /// </summary>
    protected internal int NumItems
    {
      get 
      {
        return FNumChartItems;
      }
    }

    protected internal bool get_ClassVisible(byte cnum)
    {
      return GetClassVisib(cnum);
    }

    protected internal void set_ClassVisible(byte cnum, bool value)
    {
      SetClassVisib(cnum, value);
    }

    protected internal bool get_LayerVisible(int Layer)
    {
      return GetLayerVisib(Layer);
    }

    protected internal void set_LayerVisible(int Layer, bool value)
    {
      SetLayerVisib(Layer, value);
    }

    /// <summary>
    /// Applies the ScaleItem mapping to every stored item regardless of layer or class.
    /// </summary>
    protected internal void ScaleAllItems(double kx, double dx,
                                          double ky, double dy)
    {
      for (int i = 0; i <= FNumChartItems - 1; i++)
      {
        FDataContainer[i].x = checked(kx * FDataContainer[i].x + dx);
        FDataContainer[i].y = checked(ky * FDataContainer[i].y + dy);
        if (FDataContainer[i].ItemKind == TrcItem.tkLine ||
            FDataContainer[i].ItemKind == TrcItem.tkRect ||
            FDataContainer[i].ItemKind == TrcItem.tkRectFrame ||
            FDataContainer[i].ItemKind == TrcItem.tk3DBar ||
            FDataContainer[i].ItemKind == TrcItem.tkArrow)
        {
          FDataContainer[i].x2 = checked(kx * FDataContainer[i].x2 + dx);
          FDataContainer[i].y2 = checked(ky * FDataContainer[i].y2 + dy);
        }
        // An ellipse's x2, y2 are its half axes: they only stretch.
        else if (FDataContainer[i].ItemKind == TrcItem.tkEllipse)
        {
          FDataContainer[i].x2 = checked(System.Math.Abs(kx) * FDataContainer[i].x2);
          FDataContainer[i].y2 = checked(System.Math.Abs(ky) * FDataContainer[i].y2);
        }
      }
    }

    protected internal TScalePropsHoriz get_ScalePropsX(int sclix)
    {
      return GetScalePropsX(sclix);
    }

    protected internal void set_ScalePropsX(int sclix, TScalePropsHoriz x)
    {
      SetScalePropsX(sclix, x);
    }

    protected internal TScalePropsVert get_ScalePropsY(int sclix)
    {
      return GetScalePropsY(sclix);
    }

    protected internal void set_ScalePropsY(int sclix, TScalePropsVert x)
    {
      SetScalePropsY(sclix, x);
    }

    protected internal void ScaleSelectedItems(double kx, double dx, double ky, 
                                               double dy, byte ClassNumber)
    {
      for (int i = 0; i <= FNumChartItems - 1; i++)
      {
        // The class must match exactly. Unlike in NewColorOfClassItems, 255 is not a wildcard here
        // and selects only items of class 255.
        if (FDataContainer[i].ItemClass == ClassNumber)
        {
          FDataContainer[i].x = checked(kx * FDataContainer[i].x + dx);
          FDataContainer[i].y = checked(ky * FDataContainer[i].y + dy);
          if (FDataContainer[i].ItemKind == TrcItem.tkLine ||
              FDataContainer[i].ItemKind == TrcItem.tkRect ||
              FDataContainer[i].ItemKind == TrcItem.tkRectFrame ||
              FDataContainer[i].ItemKind == TrcItem.tk3DBar ||
              FDataContainer[i].ItemKind == TrcItem.tkArrow)
          {
            FDataContainer[i].x2 = checked(kx * FDataContainer[i].x2 + dx);
            FDataContainer[i].y2 = checked(ky * FDataContainer[i].y2 + dy);
          }
          // An ellipse's x2, y2 are its half axes: they only stretch.
          else if (FDataContainer[i].ItemKind == TrcItem.tkEllipse)
          {
            FDataContainer[i].x2 = checked(System.Math.Abs(kx) * FDataContainer[i].x2);
            FDataContainer[i].y2 = checked(System.Math.Abs(ky) * FDataContainer[i].y2);
          }
        }
      }
    }

    /// <summary>
    /// Text labels are numbered 1 to 30 and stored at FTextLabels[Idx-1]; any other Idx is ignored.
    /// Position, caption and font color always come from the arguments, the layer is the active
    /// layer, and the label is made visible.
    /// </summary>
    protected internal void SetTextLabel(int Idx, double PosX, double PosY,
                                         TColor TxtColor, string Txt, int PropertyTemplate)
    {
      // A template outside 1 to 30 becomes 0, which means fixed defaults. Templates 1 to 30 copy
      // style fields from that label. For example, template 5 copies from FTextLabels[4].
      if (PropertyTemplate < 1 || PropertyTemplate > 30)
      {
        PropertyTemplate = 0;
      }
      if (Idx >= 1 && Idx <= 30)
      {
        FTextLabels[Idx - 1].PosX = PosX;
        FTextLabels[Idx - 1].PosY = PosY;
        FTextLabels[Idx - 1].Layer = FActiveLayer;
        if (PropertyTemplate == 0)
        {
          FTextLabels[Idx - 1].AttachToData = TTxtLblAttachMode.txdAttachBothAxesOfs;
        }
        else
        {
          // Fields are copied one at a time from the template. When PropertyTemplate equals Idx,
          // each field copies onto itself and the label keeps its current style.
          FTextLabels[Idx - 1].AttachToData = FTextLabels[PropertyTemplate - 1].AttachToData;
        }
        if (PropertyTemplate == 0)
        {
          FTextLabels[Idx - 1].Alignment = TAlignment.taCenter;
        }
        else
        {
          FTextLabels[Idx - 1].Alignment = FTextLabels[PropertyTemplate - 1].Alignment;
        }
        if (PropertyTemplate == 0)
        {
          FTextLabels[Idx-1].ShadowDx = 0;
        }
        else
        {
          FTextLabels[Idx - 1].ShadowDx = FTextLabels[PropertyTemplate - 1].ShadowDx;
        }
        if (PropertyTemplate == 0)
        {
          FTextLabels[Idx - 1].ShadowDy = 0;
        }
        else
        {
          FTextLabels[Idx - 1].ShadowDy = FTextLabels[PropertyTemplate - 1].ShadowDy;
        }
        if (PropertyTemplate == 0)
        {
          FTextLabels[Idx - 1].ColorShadow = TColor.clGray;
        }
        else
        {
          FTextLabels[Idx - 1].ColorShadow = FTextLabels[PropertyTemplate - 1].ColorShadow;
        }
        if (PropertyTemplate == 0)
        {
          // The default background follows the chart color and the default border follows the
          // chart frame color at the time of the call.
          FTextLabels[Idx - 1].ColorBkg = RcChartCol;
        }
        else
        {
          FTextLabels[Idx - 1].ColorBkg = FTextLabels[PropertyTemplate - 1].ColorBkg;
        }
        if (PropertyTemplate == 0)
        {
          FTextLabels[Idx - 1].ColorBorder = FChartFrameCol;
        }
        else
        {
          FTextLabels[Idx - 1].ColorBorder = FTextLabels[PropertyTemplate - 1].ColorBorder;
        }
        if (PropertyTemplate == 0)
        {
          FTextLabels[Idx - 1].Transparent = false;
        }
        else
        {
          FTextLabels[Idx - 1].Transparent = FTextLabels[PropertyTemplate - 1].Transparent;
        }
        FTextLabels[Idx - 1].Caption = Txt;
        FTextLabels[Idx - 1].Font.Color = TxtColor;
        if (PropertyTemplate == 0)
        {
          FTextLabels[Idx - 1].Mode = TTxtLblMode.txdLabelInterior;
        }
        else
        {
          FTextLabels[Idx - 1].Mode = FTextLabels[PropertyTemplate-1].Mode;
          // A template that is switched off does not hide the new label: its mode is replaced by
          // txdLabelInterior.
          if (FTextLabels[Idx - 1].Mode == TTxtLblMode.txdOff)
          {
            FTextLabels[Idx - 1].Mode = TTxtLblMode.txdLabelInterior;
          }
        }
        FTextLabels[Idx - 1].Visible = true;
      }
    }

    protected internal bool SuppressPaint
    { 
      get
      {
        return FSuppressPaint;
      }
      set
      {
        // Reading returns the field directly, while writing goes through SetSuppressPaint.
        SetSuppressPaint(value);
      }
    }

    protected internal bool TransparentItems
    {
      get 
      {
        return FTranspItems;
      }
      set 
      {
        // Writes only the field; this setter starts no repaint.
        FTranspItems = value;
      }
    }

    protected internal TrcItem TypeOfLastItem
    {
      get 
      {
        return GetTypeOfLastItem();
      }
    }

    protected internal TrcItem TypeOfFirstItem
    {
      get 
      {
        return GetTypeOfFirstItem();
      }
    }

    /// <summary>
    /// Recolors matching items; 255 recolors every item. It changes only the stored Color and does
    /// not call Paint.
    /// </summary>
    protected internal void NewColorOfClassItems(TColor Newcol, byte ClassNumber)
    {
      for (int i = 0; i <= FNumChartItems - 1; i++)
      {
        if (FDataContainer[i].ItemClass == ClassNumber || ClassNumber == 255)
        {
          FDataContainer[i].Color = Newcol;
        }
      }
    }

    protected internal TTextLabel get_TextLabels(int ix)
    {
      return GetFTextLabel(ix);
    }

    protected internal void set_TextLabels(int ix, TTextLabel value)
    {
      SetFTextLabel(ix, value);
    }

    protected internal double get_TickPosX(int ix)
    {
      return GetTickPosX(ix);
    }

    protected internal double get_TickPosY(int ix)
    {
      return GetTickPosY(ix);
    }

    protected internal int TickNumX
    {
      get 
      {
        return GetTickPosXCnt();
      }
    }

    protected internal int TickNumY
    {
      get 
      {
        return GetTickPosYCnt();
      }
    }

    protected internal TZoomState ZoomState
    {
      get 
      {
        return FZoomState;
      }
    }

    /// <summary>
    /// Restores a saved zoom range from a ring of 16 entries per layer, FZoomStack[layer-1,
    /// entry-1], counted back from FZStackPoi. Index 0 takes the entry just before FZStackPoi, and
    /// -15 is the oldest reachable. An index outside -15 to 0 does nothing and does not repaint.
    /// </summary>
    protected internal void ZoomHistory(int Index)
    {
      int pnt;
      if (Index > -16 && Index <= 0)
      {
        pnt = FZStackPoi + Index - 1;
        // Wraps to the end of the ring. For example, FZStackPoi = 3 and Index = -4 give pnt = -2,
        // which wraps to 14.
        if (pnt < 1) pnt += 16;
        
        for (int i = 1; i <= 2; i++ )
        {
          // An entry with all four bounds at zero counts as empty, and that layer's range is left
          // unchanged.
          if (FZoomStack[i-1, pnt-1].Left != 0 || FZoomStack[i - 1, pnt - 1].Right != 0 ||
              FZoomStack[i - 1, pnt - 1].Bottom != 0 || FZoomStack[i - 1, pnt - 1].Top != 0)
          {
            // ForceRange takes the bounds as left, bottom, right, top, which differs from the
            // field order in the rectangle.
            ForceRange(i, FZoomStack[i - 1, pnt - 1].Left, FZoomStack[i - 1, pnt - 1].Bottom,
              FZoomStack[i - 1, pnt - 1].Right, FZoomStack[i - 1, pnt - 1].Top, 
              false, false);
          }
        }
        // Repainting happens once, after both layers have been updated.
        Paint();
      }
    }

    protected internal TRectDouble get_ZoomStack(int Layer, int StackIx)
    {
      return GetZoomStackEntry(Layer, StackIx);
    }

    /// <summary>
    /// Font, Visible, ShowHint and Anchors, with their stored_ methods, pass straight through to
    /// the inherited control members.
    /// </summary>
    protected internal TFont get_Font()
    {
      return base.Font;
    }

    protected internal void set_Font(TFont Value)
    {
      base.Font = Value;
    }

    protected internal bool stored_Font()
    {
      return base.stored_Font();
    }

    /// <summary>
    /// Align, PopupMenu, Constraints and the drag properties likewise read and write the base-class
    /// values unchanged.
    /// </summary>
    protected internal TAlign Align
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

    protected internal bool get_Visible()
    {
      return base.Visible;
    }

    protected internal void set_Visible(bool Value)
    {
      base.Visible = Value;
    }

    protected internal bool stored_Visible()
    {
      return base.stored_Visible();
    }

    protected internal bool get_ShowHint()
    {
      return base.ShowHint;
    }

    protected internal void set_ShowHint(bool Value)
    {
      base.ShowHint = Value;
    }

    protected internal bool stored_ShowHint()
    {
      return base.stored_ShowHint();
    }

    protected internal TPopupMenu PopupMenu
    {
      get 
      {
        return base.PopupMenu;
      }
      set 
      {
        base.PopupMenu = value;
      }
    }

    protected internal TAnchors get_Anchors()
    {
      return base.Anchors;
    }

    protected internal void set_Anchors(TAnchors Value)
    {
      base.Anchors = Value;
    }

    protected internal bool stored_Anchors()
    {
      return base.stored_Anchors();
    }

    protected internal TSizeConstraints Constraints
    {
      get 
      {
        return base.Constraints;
      }
      set 
      {
        base.Constraints = value;
      }
    }

    protected internal TDragKind DragKind
    {
      get 
      {
        return base.DragKind;
      }
      set 
      {
        base.DragKind = value;
      }
    }

    protected internal TCursor DragCursor
    {
      get 
      {
        return base.DragCursor;
      }
      set 
      {
        base.DragCursor = value;
      }
    }

    protected internal TDragMode DragMode
    {
      get 
      {
        return base.DragMode;
      }
      set 
      {
        base.DragMode = value;
      }
    }

    /// <summary>
    /// This is the growth step Text adds to FNumAllocated when the array is full. Writing goes
    /// through SetAllocSize.
    /// </summary>
    protected internal int AllocSize
    {
      get 
      {
        return FAllocSize;
      }
      set 
      {
        SetAllocSize(value);
      }
    }

    protected internal bool AutoRedraw
    {
      get
      {
        return FAutoRedraw;
      }
      set
      {
        // Writes only the field; nothing is redrawn by this setter itself.
        FAutoRedraw = value;
      }
    }

    /// <summary>
    /// LRim, RRim, TRim and BRim share their backing fields and setters with MarginLeft,
    /// MarginRight, MarginTop and MarginBottom, so each pair always reads the same value.
    /// </summary>
    protected internal int LRim
    {
      get 
      {
        return RcLRim;
      }
      set 
      {
        SetLRim(value);
      }
    }

    protected internal int RRim
    {
      get 
      {
        return RcRRim;
      }
      set 
      {
        SetRRim(value);
      }
    }

    protected internal int TRim
    {
      get 
      {
        return RcTRim;
      }
      set 
      {
        SetTRim(value);
      }
    }
    protected internal int BRim
    {
      get 
      {
        return RcBRim;
      }
      set 
      {
        SetBRim(value);
      }
    }

    /// <summary>
    /// This is an alias of LRim: same field, same setter.
    /// </summary>
    protected internal int MarginLeft
    {
      get 
      {
        return RcLRim;
      }
      set 
      {
        SetLRim(value);
      }
    }

    protected internal int MarginRight
    {
      get 
      {
        return RcRRim;
      }
      set 
      {
        SetRRim(value);
      }
    }

    protected internal int MarginTop
    {
      get 
      {
        return RcTRim;
      }
      set 
      {
        SetTRim(value);
      }
    }

    protected internal int MarginBottom
    {
      get 
      {
        return RcBRim;
      }
      set 
      {
        SetBRim(value);
      }
    }

    protected internal TBakGndImg BackGroundImg
    {
      get 
      {
        return FBakGndFile;
      }
      set 
      {
        SetBakGndFile(value);
      }
    }

    /// <summary>
    /// Text copies this class number into each new item when the item is added.
    /// </summary>
    protected internal byte ClassDefault
    {
      get 
      {
        return RcClassDefault;
      }
      set 
      {
        SetClassDefault(value);
      }
    }

    protected internal GridStyleType GridStyle
    {
      get 
      {
        return RcGridStyle;
      }
      set 
      {
        SetGridStyle(value);
      }
    }

    protected internal double GridDx
    {
      get 
      {
        return RcGridDx;
      }
      set 
      {
        SetGridDx(value);
      }
    }

    protected internal double GridDy
    {
      get 
      {
        return RcGridDy;
      }
      set 
      {
        SetGridDy(value);
      }
    }

    protected internal bool Isometric
    {
      get 
      {
        return FIsometric;
      }
      set 
      {
        SetIsoMetric(value);
      }
    }

    /// <summary>
    /// Text reads RcDataCol at the moment an item is added, so each item keeps the color that was
    /// in force then.
    /// </summary>
    protected internal TColor DataColor
    {
      get 
      {
        return RcDataCol;
      }
      set 
      {
        SetDataCol(value);
      }
    }

    /// <summary>
    /// Like DataColor, this is copied into each item by Text when the item is added.
    /// </summary>
    protected internal TPenStyle PenStyle
    {
      get 
      {
        return RcPenStyle;
      }
      set 
      {
        SetPenStyle(value);
      }
    }

    /// <summary>
    /// The getter reads FChartFrameCol but the setter goes through SetScaleCol. SetTextLabel uses
    /// this color as the default label border.
    /// </summary>
    protected internal TColor ChartFrameColor
    {
      get 
      {
        return FChartFrameCol;
      }
      set 
      {
        SetScaleCol(value);
      }
    }

    protected internal TColor FillColor
    {
      get 
      {
        return RcFillCol;
      }
      set 
      {
        SetFillCol(value);
      }
    }

    /// <summary>
    /// SetTextLabel uses this color as the default label background.
    /// </summary>
    protected internal TColor ChartColor
    {
      get 
      {
        return RcChartCol;
      }
      set 
      {
        SetChartCol(value);
      }
    }

    protected internal TColor WindColor
    {
      get 
      {
        return RcWindCol;
      }
      set 
      {
        SetWindCol(value);
      }
    }

    protected internal TColor GridColor
    {
      get 
      {
        return RcGridCol;
      }
      set 
      {
        SetGridCol(value);
      }
    }

    protected internal TJointLayers JointLayers
    {
      get 
      {
        return FJointLayers;
      }
      set 
      {
        SetJointLayers(value);
      }
    }

    /// <summary>
    /// Text stores this width in each new item's LWid.
    /// </summary>
    protected internal byte LineWidth
    {
      get 
      {
        return RcLineWid;
      }
      set 
      {
        SetLineWid(value);
      }
    }

    protected internal string Caption
    {
      get 
      {
        return FChartCaption;
      }
      set 
      {
        SetChartCaption(value);
      }
    }

    protected internal int CaptionPosX
    {
      get 
      {
        return FCaptPosX;
      }
      set 
      {
        SetCaptPosX(value);
      }
    }

    protected internal int CaptionPosY
    {
      get 
      {
        return FCaptPosY;
      }
      set 
      {
        SetCaptPosY(value);
      }
    }

    protected internal TAlignment CaptionAlignment
    {
      get 
      {
        return FCaptAlignment;
      }
      set 
      {
        SetCaptAlignment(value);
      }
    }

    protected internal TCaptionAnchorHoriz CaptionAnchorHoriz
    {
      get 
      {
        return FCaptAnchorX;
      }
      set 
      {
        SetCaptAnchorX(value);
      }
    }

    protected internal TCaptionAnchorVert CaptionAnchorVert
    {
      get 
      {
        return FCaptAnchorY;
      }
      set 
      {
        SetCaptAnchorY(value);
      }
    }

    /// <summary>
    /// Each of the four crosshairs has its own getter and setter method rather than a shared
    /// indexed accessor.
    /// </summary>
    protected internal TCrossHair CrossHair1
    {
      get 
      {
        return GetCrossHair1();
      }
      set 
      {
        SetCrossHair1(value);
      }
    }

    protected internal TCrossHair CrossHair2
    {
      get 
      {
        return GetCrossHair2();
      }
      set 
      {
        SetCrossHair2(value);
      }
    }

    protected internal TCrossHair CrossHair3
    {
      get 
      {
        return GetCrossHair3();
      }
      set 
      {
        SetCrossHair3(value);
      }
    }

    protected internal TCrossHair CrossHair4
    {
      get 
      {
        return GetCrossHair4();
      }
      set 
      {
        SetCrossHair4(value);
      }
    }

    /// <summary>
    /// Reads and writes the field directly, with no setter method or repaint.
    /// </summary>
    protected internal TMouseActMode MouseAction
    {
      get 
      {
        return RcMouseAction;
      }
      set 
      {
        RcMouseAction = value;
      }
    }

    /// <summary>
    /// Like MouseAction, this writes only the field.
    /// </summary>
    protected internal bool MouseCursorFixed
    {
      get 
      {
        return FMCurFixed;
      }
      set 
      {
        FMCurFixed = value;
      }
    }

  }
}
