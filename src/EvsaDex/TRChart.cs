namespace EvsaDex;
using System;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.Units;
using BelsaRel;
using EvsaDex.Units;

/// <summary>Embeddable plot chart component</summary>
[TUnitName("EvsaDex")]
public partial class TRChart : TCustomRChart
{
    /// <summary>
    /// Runs after the base class has created the window handle. SuppressPaint is cleared only once
    /// a window exists, so painting stays off until there is a handle to paint on.
    /// </summary>
    protected internal override void CreateWnd()
    {
        base.CreateWnd();

        // This must come after base.CreateWnd. Clearing the flag first could let a paint request
        // arrive while the window is still being set up.
        FSuppressPaint = false;
    }

    /// <summary>Convert mouse pos to real values</summary>
    /// <param name="Layer"> Which graph level/layer is affected</param>
    /// <param name="xin"> Mouse x position in pixels</param>
    /// <param name="yin"> Mouse y position in pixels</param>
    /// <param name="xout"> Output x position in real chart units</param>
    /// <param name="yout"> Output y position in real chart units</param>
    public void M2R(int Layer, int xin, int yin, ref double xout, ref double yout)
    {
        base.M2R(Layer, xin, yin, ref xout, ref yout);
    }

    /// <summary>
    /// The reverse of M2R: converts chart units on the given layer to pixel positions, returned
    /// through the ref arguments. Because the results are integers, converting back with M2R may
    /// not reproduce the exact input.
    /// </summary>
    public void R2M(int Layer, double xin, double yin, ref int xout, ref int yout)
    {
        base.R2M(Layer, xin, yin, ref xout, ref yout);
    }

    /// <summary>Blank the current chart completely</summary>
	public void ClearGraf()
    {
        base.ClearGraf();
    }

    /// <summary>Determine the zoom limit</summary>
    /// <param name="xLo">Left limit</param>
    /// <param name="yLo">Lower limit</param>
    /// <param name="xHi">Right limit</param>
    /// <param name="yHi">Upper limit</param>
    public void ConfineZoomRange(double xLo, double yLo, double xHi, double yHi)
    {
        base.ConfineZoomRange(xLo, yLo, xHi, yHi);
    }

    /// <summary>Draw the chart</summary>
	public void ShowGraf()
    {
        base.ShowGraf();
    }

    /// <summary>Draw the chart but re-render only the new items</summary>
    public void ShowGrafNewOnly()
    {
        base.ShowGrafNewOnly();
    }

    public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
    {
        base.SetBounds(ALeft, ATop, AWidth, AHeight);
    }

    /// <summary>Determine the desired plot area by mouse pointing</summary>
    public bool MouseBox(ref double xLo, ref double yLo, ref double xHi, ref double yHi)
    {
        return base.MouseBox(ref xLo, ref yLo, ref xHi, ref yHi);
    }

    /// <summary>
    /// Cancels a selection started by MouseBox.
    /// </summary>
    public void MouseBoxAbort()
    {
        base.MouseBoxAbort();
    }

    /// <summary>
    /// Browsable(false) keeps run-time-only properties out of the Object Inspector. Their values
    /// are not set at design time.
    /// </summary>
    [Browsable(false)]
    public int ActiveLayer
    {
        get
        {
            return base.ActiveLayer;
        }

        set
        {
            base.ActiveLayer = value;
        }

    }

    public int AddTextLabel(double PosX, double PosY, Borland.Vcl.TColor TxtColor, string Txt, int PropertyTemplate)
    {
        return base.AddTextLabel(PosX, PosY, TxtColor, Txt, PropertyTemplate);
    }

    /// <summary>Deactivate all Text Labels</summary>
    public void AllTextLabelsOff()
    {
        base.AllTextLabelsOff();
    }

    /// <summary>Draw an arrow with the current image settings</summary>
    /// <param name="x1">tail x position</param>
    /// <param name="y1">tail y position</param>
    /// <param name="x2">head x position</param>
    /// <param name="y2">head y position</param>
    /// <param name="HeadSize">head size in pixels</param>
    public void Arrow(double x1, double y1, double x2, double y2, int HeadSize)
    {
        base.Arrow(x1, y1, x2, y2, HeadSize);
    }

    /// <summary>3D bar chart function</summary>
    /// <param name="llx">Lower left corner x-position (floating-point)</param>
    /// <param name="lly">Lower left corner y-position (floating-point)</param>
    /// <param name="urx">Upper right corner x-position (floating-point)</param>
    /// <param name="ury">Upper right corner y-position (floating-point)</param>
    /// <param name="Depth">Apparent depth of the 3rd dimension</param>
    /// <param name="Angle">The angle of the third dimension depth axis</param>
	public void Bar3D(double llx, double lly, double urx, double ury, int Depth, int Angle)
    {
        base.Bar3D(llx, lly, urx, ury, Depth, Angle);
    }

    /// <summary>
    /// Discards the stored zoom rectangles that ZoomHistory and get_ZoomStack read from.
    /// </summary>
    public void ClearZoomHistory()
    {
        base.ClearZoomHistory();
    }

    /// <summary>Copy the present chart contents to a supplied TBitmap</summary>
    /// <param name="ABitmap">Target</param>
    /// <param name="BlkWhite">Make image black and white</param>
	public void CopyToBitmap(TBitmap ABitmap, bool BlkWhite)
    {
        base.CopyToBitmap(ABitmap, BlkWhite);
    }

    /// <summary>Copy the present chart image to an external .BMP file.</summary>
    /// <param name="FName">Target file name</param>
    /// <param name="BlkWhite">Make image black and white</param>
    public void CopyToBMP(string FName, bool BlkWhite)
    {
        base.CopyToBMP(FName, BlkWhite);
    }

    /// <summary>Copy the chart image Windows Clipboard in .BMP Format</summary>
    public void CopyToClipboard(bool BlkWhite)
    {
        base.CopyToClipboard(BlkWhite);
    }

    /// <summary>Copy the chart image Windows Clipboard in .WMF Format</summary>
    public void CopyToClipboardWMF(bool BlkWhite)
    {
        base.CopyToClipboardWMF(BlkWhite);
    }

    /// <summary>Copy the chart image to an external .WMF file</summary>
    public void CopyToWMF(string FName, bool BlkWhite)
    {
        base.CopyToWMF(FName, BlkWhite);
    }

    /// <summary>Copy the chart image to the currently open printer</summary>
    /// <param name="ScaleF">Scale factor of the printed image</param>
    public void CopyToOpenPrinter(ref int x, ref int y, double ScaleF, bool BlkWhite)
    {
        base.CopyToOpenPrinter(ref x, ref y, ScaleF, BlkWhite);
    }

    /// <summary>Print the image to the default printer</summary>
    /// <param name="ScaleF">Scale factor between pixels on the output device and internal pixels</param>
    public void PrintIt(double ScaleF, bool BlkWhite)
    {
        base.PrintIt(ScaleF, BlkWhite);
    }

    /// <returns>Horizontal position of a crosshair in chart units</returns>
    /// <remarks>X position of crosshair in chart units</remarks>
    public double get_CrossHairPosX(int chnum)
    {
        return base.get_CrossHairPosX(chnum);
    }

    /// <summary>
    /// chnum chooses one of the crosshairs. CrossHair1 to CrossHair4 describe four of them.
    /// </summary>
    public void set_CrossHairPosX(int chnum, double value)
    {
        base.set_CrossHairPosX(chnum, value);
    }

    /// <returns>Vertical position of a crosshair in chart units</returns>
    /// <remarks>Y position of crosshair in chart units</remarks>
    public double get_CrossHairPosY(int chnum)
    {
        return base.get_CrossHairPosY(chnum);
    }

    public void set_CrossHairPosY(int chnum, double value)
    {
        base.set_CrossHairPosY(chnum, value);
    }

    /// <summary>
    /// Sets x and y in one call, rather than calling set_CrossHairPosX and set_CrossHairPosY
    /// separately.
    /// </summary>
    public void CrossHairSetPos(int chnum, double x, double y)
    {
        base.CrossHairSetPos(chnum, x, y);
    }

    /// <summary>Activate a crosshair with chosen appearance</summary>
    public void CrossHairSetup(int ch, Borland.Vcl.TColor chColor, TCrossHMode Mode, TPenStyle LineType, int LineWidth)
    {
        base.CrossHairSetup(ch, chColor, Mode, LineType, LineWidth);
    }

    [Browsable(false)]
    public int DataTag
    {
        get
        {
            return base.DataTag;
        }

        set
        {
            base.DataTag = value;
        }

    }

    /// <summary>Draw a line from current to the specified new position and update current position </summary>
    public void DrawTo(double x, double y)
    {
        base.DrawTo(x, y);
    }

    /// <summary>Same as DrawTo, but relative position in terms of pixels</summary>
    public void DrawToRelPix(int dx, int dy)
    {
        base.DrawToRelPix(dx, dy);
    }

    public void Ellipse(double cx, double cy, double HorizAxLeng, double VertAxLeng)
    {
        base.Ellipse(cx, cy, HorizAxLeng, VertAxLeng);
    }

    /// <summary>Draw a straight line between the two specified points</summary>
    public void Line(double x1, double y1, double x2, double y2)
    {
        base.Line(x1, y1, x2, y2);
    }

    /// <summary>Specify the initial point of the next line or other figure to be drawn</summary>
    public void MoveTo(double x, double y)
    {
        base.MoveTo(x, y);
    }

    /// <summary>Same as MoveTo, but relative position in terms of pixels</summary>
    public void MoveToRelPix(int dx, int dy)
    {
        base.MoveToRelPix(dx, dy);
    }

    /// <summary>Draw a marker centered on the specified position</summary>
    public void MarkAt(double x, double y, byte mk)
    {
        base.MarkAt(x, y, mk);
    }

    /// <summary>Draw a rectangle with the specified corners</summary>
    public void Rectangle(double x1, double y1, double x2, double y2)
    {
        base.Rectangle(x1, y1, x2, y2);
    }

    /// <summary>Draw rectangle around the specified center</summary>
    public void RectangleRelPix(double centx, double centy, int dx, int dy)
    {
        base.RectangleRelPix(centx, centy, dx, dy);
    }

    /// <summary>Draw a rectangle frame with 3D effect and colors</summary>
    public void RectFrame(double x1, double y1, double x2, double y2, TFrameStyle FrameStyle, TColor ShadowColor, TColor HiLightColor)
    {
        base.RectFrame(x1, y1, x2, y2, FrameStyle, ShadowColor, HiLightColor);
    }

    /// <summary>Save data in plain-text column format</summary>
    /// <param name="FName">name of the file to save into</param>
    public void SaveDataASC(string FName)
    {
        base.SaveDataASC(FName);
    }

    /// <summary>Change the plot range</summary>
    /// <param name="Layer"> Which graph level/layer is affected</param>
    /// <param name="xLo"> Left limit of the desired plot range bounding box</param>
    /// <param name="xHi"> Right limit of the desired plot range bounding box</param>
    /// <param name="yLo"> Lower limit of the desired plot range bounding box</param>
    /// <param name="yHi"> Upper limit of the desired plot range bounding box</param>
	public void SetRange(int Layer, [Borland.Delphi.Extended] double xLo, [Borland.Delphi.Extended] double yLo, [Borland.Delphi.Extended] double xHi, [Borland.Delphi.Extended] double yHi)
    {
        base.SetRange(Layer, xLo, yLo, xHi, yHi);
    }

    /// <summary>Set range automatically according to content</summary>
    /// <param name="Margin">percentage of the extra margin (value 5 gives 5%)</param>
    public void AutoRange(int Layer, double Margin)
    {
        base.AutoRange(Layer, Margin);
    }

    /// <summary>
    /// MinRange sets a lower bound on the resulting span. This matters when all items share one
    /// value and the data span would otherwise be zero.
    /// </summary>
    public void AutoRange(int Layer, double Margin, double MinRange)
    {
        base.AutoRange(Layer, Margin, MinRange);
    }

    /// <summary>Set horizontal range automatically according to content</summary>
    /// <param name="Margin">percentage of the extra margin (value 5 gives 5%)</param>
    public void AutoRangeXOnly(int Layer, double Margin)
    {
        base.AutoRangeXOnly(Layer, Margin);
    }

    /// <summary>
    /// The same as the three-argument AutoRangeXOnly, with a lower bound on the horizontal span.
    /// </summary>
    public void AutoRangeXOnly(int Layer, double Margin, double MinRange)
    {
        base.AutoRangeXOnly(Layer, Margin, MinRange);
    }

    /// <summary>Set vertical range automatically according to content</summary>
    /// <param name="Margin">percentage of the extra margin (value 5 gives 5%)</param>
    public void AutoRangeYOnly(int Layer, double Margin)
    {
        base.AutoRangeYOnly(Layer, Margin);
    }

    /// <summary>
    /// The same as the three-argument AutoRangeYOnly, with a lower bound on the vertical span.
    /// </summary>
    public void AutoRangeYOnly(int Layer, double Margin, double MinRange)
    {
        base.AutoRangeYOnly(Layer, Margin, MinRange);
    }

    /// <summary>Give the specified layers an equal range</summary>
    public void SetEqualRange(TLayerSet Layers)
    {
        base.SetEqualRange(Layers);
    }

    /// <summary>Give the specified layers an equal horizontal range</summary>
    public void SetEqualRangeXOnly(TLayerSet Layers)
    {
        base.SetEqualRangeXOnly(Layers);
    }

    /// <summary>Give the specified layers an equal vertical range</summary>
    public void SetEqualRangeYOnly(TLayerSet Layers)
    {
        base.SetEqualRangeYOnly(Layers);
    }

    /// <summary>Specify text to be displayed at the specified position</summary>
    public void Text(double x, double y, int size, string txt)
    {
        base.Text(x, y, size, txt);
    }

    /// <summary>Specify Text to be displayed</summary>
    public void Text(double x, double y, int size, string txt, int dx, int dy, TAlignment Alignment)
    {
        base.Text(x, y, size, txt, dx, dy, Alignment);
    }

    /// <summary>Remove item at the last index position</summary>
    public void RemoveLastItem()
    {
        base.RemoveLastItem();
    }

    /// <summary>Remove item at the first index position</summary>
    public void RemoveFirstItem()
    {
        base.RemoveFirstItem();
    }

    /// <summary>Remove item at any index position</summary>
    public void RemoveItem(int Index)
    {
        base.RemoveItem(Index);
    }

    /// <summary>
    /// Returns the count reported by the base, so a result of 0 means nothing of that class was
    /// stored.
    /// </summary>
    public int RemoveItemsByClass(byte ClassNumber)
    {
        return base.RemoveItemsByClass(ClassNumber);
    }

    /// <summary>Find the minimums and maximums of the items limited by range</summary>
    /// <param name="Layer">Specifies which layer of the real chart</param>
    /// <param name="RangeLoX">Lower x limit</param>
    /// <param name="RangeLoY">Lower y limit</param>
    /// <param name="RangeHiX">Upper x limit</param>
    /// <param name="RangeHiY">Upper y limit</param>
    public void FindMinMax(int Layer, double RangeLoX, double RangeLoY, double RangeHiX, double RangeHiY, ref double MinX, ref double MinY, ref double MaxX, ref double MaxY)
    {
        base.FindMinMax(Layer, RangeLoX, RangeLoY, RangeHiX, RangeHiY, ref MinX, ref MinY, ref MaxX, ref MaxY);
    }

    /// <summary>Find the item nearest to a given position in terms of real chart coordinates</summary>
    public int FindNearestItemReal(double mx, double my, TrcItem ItemID, byte ClassNumber, ref double Dist)
    {
        return base.FindNearestItemReal(mx, my, ItemID, ClassNumber, ref Dist);
    }

    /// <summary>Find the item nearest to a given position in terms of pixels</summary>
    public int FindNearestItemScreen(double mx, double my, TrcItem ItemID, byte ClassNumber, ref double Dist)
    {
        return base.FindNearestItemScreen(mx, my, ItemID, ClassNumber, ref Dist);
    }

    /// <summary>Find out which graph layers the currently stored items actually lie in</summary>
    public TLayerSet FindUsedLayers()
    {
        return base.FindUsedLayers();
    }

    /// <summary>Get complete parameters of an item</summary>
    public TrcChartItem GetItemParams(int Item)
    {
        // The local starts from the default value and is initialised before being overwritten by
        // the base result. The variable is therefore never left in an uninitialised state if the
        // assignment does not complete.
        TrcChartItem b = default;

        b.__Initialize__();

        // The returned record is replaced as a whole, so any state set by __Initialize__ only
        // survives through what the base call returns.
        b = base.GetItemParams(Item);
        // cs() is called on the returned copy before it goes back to the caller. Because
        // TrcChartItem is handled as a value here, this affects only the local copy, not the
        // stored item.
        b.CloneText();

        return b;
    }

    /// <returns>number of items of specified type present</returns>
    public int get_ItemCount(TrcItem it)
    {
        return base.get_ItemCount(it);
    }

    /// <summary>Change complete parameters of an existing item</summary>
    public void SetItemParams(int Item, TrcChartItem ItParams)
    {
        // cs() is applied to the caller's parameter copy before it is handed on. The order
        // matters: the base method receives the record as it stands after cs().
        ItParams.CloneText();
        base.SetItemParams(Item, ItParams);
    }

    /// <summary>Scale and move the position of the specified object.</summary>
    public void ScaleItem(int Item, double kx, double dx, double ky, double dy)
    {
        base.ScaleItem(Item, kx, dx, ky, dy);
    }

    /// <summary>Select and mark all items of specified type and class which lie in the specified window</summary>
    public int MarkItemsInWindow(double xLo, double YLo, double XHi, double YHi, TrcItem ItemID, byte ClassNumber)
    {
        return base.MarkItemsInWindow(xLo, YLo, XHi, YHi, ItemID, ClassNumber);
    }

    /// <summary>Specify which items shall be marked when they are rendered</summary>
    public void MarkAllItems(TrcItem ItemID, byte ClassNumber)
    {
        base.MarkAllItems(ItemID, ClassNumber);
    }

    /// <summary>If set, causes mouse pointing to be relevant to the specified layer</summary>
    public bool get_MouseAffectsLayer(int layer)
    {
        return base.get_MouseAffectsLayer(layer);
    }

    public void set_MouseAffectsLayer(int layer, bool value)
    {
        base.set_MouseAffectsLayer(layer, value);
    }

    /// <returns>Mouse position x-coordinate x in chart units</returns>
    [Browsable(false)]
    public double MousePosX
    {
        get
        {
            return base.MousePosX;
        }

    }

    /// <returns>Mouse position y-coordinate in chart units</returns>
    [Browsable(false)]
    public double MousePosY
    {
        get
        {
            return base.MousePosY;
        }

    }

    /// <remarks>number of items stored for plotting</remarks>
    [Browsable(false)]
    public int NumItems
    {
        get
        {
            return base.NumItems;
        }

    }

    /// <summary>
    /// cnum is a byte, so class numbers range from 0 to 255. This is the same type as ClassNumber
    /// and ClassDefault.
    /// </summary>
    public bool get_ClassVisible(byte cnum)
    {
        return base.get_ClassVisible(cnum);
    }

    public void set_ClassVisible(byte cnum, bool value)
    {
        base.set_ClassVisible(cnum, value);
    }

    /// <summary>
    /// Shows or hides a whole layer. The Layer index is interpreted by the base class.
    /// </summary>
    public bool get_LayerVisible(int Layer)
    {
        return base.get_LayerVisible(Layer);
    }

    public void set_LayerVisible(int Layer, bool value)
    {
        base.set_LayerVisible(Layer, value);
    }

    /// <summary>Scale and move the position of ALL items.</summary>
    public void ScaleAllItems(double kx, double dx, double ky, double dy)
    {
        base.ScaleAllItems(kx, dx, ky, dy);
    }

    /// <returns>horizontal scale properties</returns>
    /// <remarks>Parameters that control appearance of horizontal scales.</remarks>
    public TScalePropsHoriz get_ScalePropsX(int sclix)
    {
        return base.get_ScalePropsX(sclix);
    }

    public void set_ScalePropsX(int sclix, TScalePropsHoriz x)
    {
        base.set_ScalePropsX(sclix, x);
    }

    /// <returns>vertical scale properties</returns>
    /// <remarks>Parameters that control appearance of vertical scales.</remarks>
    public TScalePropsVert get_ScalePropsY(int sclix)
    {
        return base.get_ScalePropsY(sclix);
    }

    public void set_ScalePropsY(int sclix, TScalePropsVert x)
    {
        base.set_ScalePropsY(sclix, x);
    }

    /// <summary>Scale and move the position of the specified objects.</summary>
    public void ScaleSelectedItems(double kx, double dx, double ky, double dy, byte ClassNumber)
    {
        base.ScaleSelectedItems(kx, dx, ky, dy, ClassNumber);
    }

    /// <summary>Change the placement, color, text, template of an existing Text Label</summary>
    public void SetTextLabel(int Idx, double PosX, double PosY, Borland.Vcl.TColor TxtColor, string Txt, int PropertyTemplate)
    {
        base.SetTextLabel(Idx, PosX, PosY, TxtColor, Txt, PropertyTemplate);
    }

    /// <summary>When set, disables screen updates</summary>
    [Browsable(false)]
    public bool SuppressPaint
    {
        get
        {
            return base.SuppressPaint;
        }

        set
        {
            base.SuppressPaint = value;
        }

    }

    /// <summary>When set, causes chart items to be rendered in transparent mode</summary>
    [Browsable(false)]
    public bool TransparentItems
    {
        get
        {
            return base.TransparentItems;
        }

        set
        {
            base.TransparentItems = value;
        }

    }

    /// <summary>Type of the last item in the list of stored items</summary>
    [Browsable(false)]
    public TrcItem TypeOfLastItem
    {
        get
        {
            return base.TypeOfLastItem;
        }

    }

    /// <summary>Type of the first item in the list of stored items</summary>
    [Browsable(false)]
    public TrcItem TypeOfFirstItem
    {
        get
        {
            return base.TypeOfFirstItem;
        }

    }

    /// <summary>Change the color of all items of a specific class.</summary>
    public void NewColorOfClassItems(Borland.Vcl.TColor Newcol, byte ClassNumber)
    {
        base.NewColorOfClassItems(Newcol, ClassNumber);
    }

    /// <summary>Text labels of the chart</summary>
    public TTextLabel get_TextLabels(int ix)
    {
        return base.get_TextLabels(ix);
    }

    public void set_TextLabels(int ix, TTextLabel value)
    {
        base.set_TextLabels(ix, value);
    }

    /// <returns>Read-only field giving the position of chart tick points.</returns>
    /// <remarks>Position in chart units of specified horizontal chart tick</remarks>
    public double get_TickPosX(int ix)
    {
        return base.get_TickPosX(ix);
    }

    /// <remarks>Position in chart units of specified vertical chart tick</remarks>
    public double get_TickPosY(int ix)
    {
        return base.get_TickPosY(ix);
    }

    /// <remarks>Number of horizontal chart ticks</remarks>
    [Browsable(false)]
    public int TickNumX
    {
        get
        {
            return base.TickNumX;
        }

    }

    /// <remarks>Number of vertical chart ticks</remarks>
    [Browsable(false)]
    public int TickNumY
    {
        get
        {
            return base.TickNumY;
        }

    }

    [Browsable(false)]
    public TZoomState ZoomState
    {
        get
        {
            return base.ZoomState;
        }

    }

    /// <summary>
    /// Restores a range from the zoom history. The valid Index values depend on how many entries
    /// the base has stored.
    /// </summary>
    public void ZoomHistory(int Index)
    {
        base.ZoomHistory(Index);
    }

    /// <remarks>Item in the zoom history list for the specified layer</remarks>
    public TRectDouble get_ZoomStack(int Layer, int StackIx)
    {
        return base.get_ZoomStack(Layer, StackIx);
    }

    /// <returns>font used when drawing texts</returns>
    public TFont get_Font()
    {
        return base.Font;
    }

    public void set_Font(TFont Value)
    {
        base.Font = Value;
    }

    /// <summary>
    /// The stored_ functions follow the Delphi streaming convention. A false result means the
    /// property value is left out when the form is saved.
    /// </summary>
    public bool stored_Font()
    {
        return base.stored_Font();
    }

    /// <summary>
    /// The DefaultValue attributes tell the designer which value counts as unchanged. Changing one
    /// without changing the base default would make saved forms drop or add values.
    /// </summary>
    [DefaultValue((short)0), Browsable(true)]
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

    [Browsable(true)]
    public TPopupMenu PopupMenu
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

    public TAnchors get_Anchors()
    {
        return base.Anchors;
    }

    public void set_Anchors(TAnchors Value)
    {
        base.Anchors = Value;
    }

    public bool stored_Anchors()
    {
        return base.stored_Anchors();
    }

    [Browsable(true)]
    public TSizeConstraints Constraints
    {
        get
        {
            return base.Constraints;
        }

        // The In attribute marks the setter parameter as input only for marshalling.
        [param: In]
        set
        {
            base.Constraints = value;
        }

    }

    [DefaultValue((short)0), Browsable(true)]
    public TDragKind DragKind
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

    /// <summary>
    /// This DefaultValue must match the base default drag cursor, or the designer will misreport
    /// whether the value was changed.
    /// </summary>
    [Browsable(true), DefaultValue((short) - 12)]
    public TCursor DragCursor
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

    [Browsable(true), DefaultValue((short)0)]
    public TDragMode DragMode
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

    /// <summary>Controls the size of the chart item storage.</summary>
	[Browsable(true)]
    public int AllocSize
    {
        get
        {
            return base.AllocSize;
        }

        set
        {
            base.AllocSize = value;
        }

    }

    /// <summary>If set, the chart is redrawn automatically when needed</summary>
    [Browsable(true)]
    public bool AutoRedraw
    {
        get
        {
            return base.AutoRedraw;
        }

        set
        {
            base.AutoRedraw = value;
        }

    }

    /// <returns>Left margin in 'virtual chart area pixels'.</returns>
    /// <remarks>Left margin in 'virtual chart area pixels', default 50</remarks>
	[DefaultValue(50), Browsable(true)]
    public int MarginLeft
    {
        get
        {
            return base.MarginLeft;
        }

        set
        {
            base.MarginLeft = value;
        }

    }

    /// <returns>Right margin in 'virtual chart area pixels'.</returns>
    /// <remarks>Right margin in 'virtual chart area pixels', default 10</remarks>
	[DefaultValue(10), Browsable(true)]
    public int MarginRight
    {
        get
        {
            return base.MarginRight;
        }

        set
        {
            base.MarginRight = value;
        }

    }

    /// <returns>Top margin in 'virtual chart area pixels'.</returns>
    /// <remarks>Top margin in 'virtual chart area pixels', default 16</remarks>
	[Browsable(true), DefaultValue(16)]
    public int MarginTop
    {
        get
        {
            return base.MarginTop;
        }

        set
        {
            base.MarginTop = value;
        }

    }

    /// <returns>Bottom margin in 'virtual chart area pixels'.</returns>
    /// <remarks>Bottom margin in 'virtual chart area pixels', default 32</remarks>
    [DefaultValue(32), Browsable(true)]
    public int MarginBottom
    {
        get
        {
            return base.MarginBottom;
        }

        set
        {
            base.MarginBottom = value;
        }

    }

    /// <remarks>Pixel area left of scales, default 50</remarks>
	[Browsable(true), DefaultValue(50)]
    public int LRim
    {
        get
        {
            return base.LRim;
        }

        set
        {
            base.LRim = value;
        }

    }

    /// <remarks>Pixel area right of scales, default 10</remarks>
	[DefaultValue(10), Browsable(true)]
    public int RRim
    {
        get
        {
            return base.RRim;
        }

        set
        {
            base.RRim = value;
        }

    }

    /// <remarks>Pixel area above scales, default 16</remarks>
    [DefaultValue(16), Browsable(true)]
    public int TRim
    {
        get
        {
            return base.TRim;
        }

        set
        {
            base.TRim = value;
        }

    }

    /// <remarks>Pixel area below scales, default 32</remarks>
    [DefaultValue(32), Browsable(true)]
    public int BRim
    {
        get
        {
            return base.BRim;
        }

        set
        {
            base.BRim = value;
        }

    }

    /// <summary>Background image of the chart</summary>
    [Browsable(true)]
    public TBakGndImg BackGroundImg
    {
        get
        {
            return base.BackGroundImg;
        }

        set
        {
            base.BackGroundImg = value;
        }

    }

    /// <summary>Default class number of new items</summary>
    [Browsable(true)]
    public byte ClassDefault
    {
        get
        {
            return base.ClassDefault;
        }

        set
        {
            base.ClassDefault = value;
        }

    }

    /// <summary>Specifies how grid lines are plotted</summary>
    [Browsable(true)]
    public GridStyleType GridStyle
    {
        get
        {
            return base.GridStyle;
        }

        set
        {
            base.GridStyle = value;
        }

    }

    /// <remarks>Interval between grid lines in x-units</remarks>
    [Browsable(true)]
    public double GridDx
    {
        get
        {
            return base.GridDx;
        }

        set
        {
            base.GridDx = value;
        }

    }

    /// <remarks>Interval between grid lines in y-units</remarks>
    [Browsable(true)]
    public double GridDy
    {
        get
        {
            return base.GridDy;
        }

        set
        {
            base.GridDy = value;
        }

    }

    /// <returns>Specifies whether plotted objects shall be forced to isometry</returns>
    /// <remarks>Isometric or not within the chart area</remarks>
	[Browsable(true)]
    public bool Isometric
    {
        get
        {
            return base.Isometric;
        }

        set
        {
            base.Isometric = value;
        }

    }

    /// <remarks>Default color for data</remarks>
    [Browsable(true), DefaultValue(0)]
    public Borland.Vcl.TColor DataColor
    {
        get
        {
            return base.DataColor;
        }

        set
        {
            base.DataColor = value;
        }

    }

    /// <summary>Default pen style</summary>
    [Browsable(true)]
    [DefaultValue((short)0)]
    public Borland.Vcl.TPenStyle PenStyle
    {
        get
        {
            return base.PenStyle;
        }

        set
        {
            base.PenStyle = value;
        }

    }

    /// <summary>The color of the frame surrounding the chart</summary>
    [Browsable(true)]
    [DefaultValue(0)]
    public Borland.Vcl.TColor ChartFrameColor
    {
        get
        {
            return base.ChartFrameColor;
        }

        set
        {
            base.ChartFrameColor = value;
        }

    }

    [Browsable(true), DefaultValue(12632256)]
    public Borland.Vcl.TColor FillColor
    {
        get
        {
            return base.FillColor;
        }

        set
        {
            base.FillColor = value;
        }

    }

    /// <summary>Color of the chart area</summary>
    [Browsable(true), DefaultValue(16777215)]
    public Borland.Vcl.TColor ChartColor
    {
        get
        {
            return base.ChartColor;
        }

        set
        {
            base.ChartColor = value;
        }

    }

    [Browsable(true), DefaultValue(-16777201)]
    public Borland.Vcl.TColor WindColor
    {
        get
        {
            return base.WindColor;
        }

        set
        {
            base.WindColor = value;
        }

    }

    /// <summary>Color of grid lines</summary>
    [Browsable(true)]
    [DefaultValue(0)]
    public Borland.Vcl.TColor GridColor
    {
        get
        {
            return base.GridColor;
        }

        set
        {
            base.GridColor = value;
        }

    }

    [Browsable(true)]
    public TJointLayers JointLayers
    {
        get
        {
            return base.JointLayers;
        }

        set
        {
            base.JointLayers = value;
        }

    }

    /// <remarks>Default line width of lines and markers</remarks>
    [Browsable(true)]
    [DefaultValue((short)1)]
    public byte LineWidth
    {
        get
        {
            return base.LineWidth;
        }

        set
        {
            base.LineWidth = value;
        }

    }

    /// <summary>Used to label the chart.</summary>
    [Browsable(true)]
    public string Caption
    {
        get
        {
            return base.Caption;
        }

        set
        {
            base.Caption = value;
        }

    }

    /// <summary>Desired x-position of a chart caption in terms of pixels.</summary>
    [Browsable(true)]
    public int CaptionPosX
    {
        get
        {
            return base.CaptionPosX;
        }

        set
        {
            base.CaptionPosX = value;
        }

    }

    /// <summary>Desired y-position of a chart caption in terms of pixels.</summary>
    [Browsable(true)]
    public int CaptionPosY
    {
        get
        {
            return base.CaptionPosY;
        }

        set
        {
            base.CaptionPosY = value;
        }

    }

    /// <remarks>Caption text alignment</remarks>
    [Browsable(true)]
    public TAlignment CaptionAlignment
    {
        get
        {
            return base.CaptionAlignment;
        }

        set
        {
            base.CaptionAlignment = value;
        }

    }

    /// <summary>Horizontal anchoring of captions.</summary>
    [Browsable(true)]
    public TCaptionAnchorHoriz CaptionAnchorHoriz
    {
        get
        {
            return base.CaptionAnchorHoriz;
        }

        set
        {
            base.CaptionAnchorHoriz = value;
        }

    }

    /// <summary>Vertical anchoring of captions.</summary>
    [Browsable(true)]
    public TCaptionAnchorVert CaptionAnchorVert
    {
        get
        {
            return base.CaptionAnchorVert;
        }

        set
        {
            base.CaptionAnchorVert = value;
        }

    }

    /// <summary>Parameters controlling one of the 4 'crosshairs' available.</summary>
    [Browsable(true)]
    public TCrossHair CrossHair1
    {
        get
        {
            return base.CrossHair1;
        }

        set
        {
            base.CrossHair1 = value;
        }

    }

    /// <summary>Parameters controlling one of the 4 'crosshairs' available.</summary>
    [Browsable(true)]
    public TCrossHair CrossHair2
    {
        get
        {
            return base.CrossHair2;
        }

        set
        {
            base.CrossHair2 = value;
        }

    }

    /// <summary>Parameters controlling one of the 4 'crosshairs' available.</summary>
    [Browsable(true)]
    public TCrossHair CrossHair3
    {
        get
        {
            return base.CrossHair3;
        }

        set
        {
            base.CrossHair3 = value;
        }

    }

    /// <summary>Parameters controlling one of the 4 'crosshairs' available.</summary>
    [Browsable(true)]
    public TCrossHair CrossHair4
    {
        get
        {
            return base.CrossHair4;
        }

        set
        {
            base.CrossHair4 = value;
        }

    }

    /// <summary>Controls mouse behavior</summary>
    [Browsable(true)]
    public TMouseActMode MouseAction
    {
        get
        {
            return base.MouseAction;
        }

        set
        {
            base.MouseAction = value;
        }

    }

    [Browsable(true)]
    public bool MouseCursorFixed
    {
        get
        {
            return base.MouseCursorFixed;
        }

        set
        {
            base.MouseCursorFixed = value;
        }

    }

    /// <summary>Parameters that control the appearance of the first horizontal scale</summary>
    [Browsable(true)]
    public TScalePropsHoriz Scale1X
    {
        get
        {
            return base.Scale1X;
        }

        set
        {
            base.Scale1X = value;
        }

    }

    /// <summary>Parameters that control the appearance of the first vertical scale</summary>
    [Browsable(true)]
    public TScalePropsVert Scale1Y
    {
        get
        {
            return base.Scale1Y;
        }

        set
        {
            base.Scale1Y = value;
        }

    }

    /// <summary>Parameters that control the appearance of the second horizontal scale</summary>
    [Browsable(true)]
    public TScalePropsHoriz Scale2X
    {
        get
        {
            return base.Scale2X;
        }

        set
        {
            base.Scale2X = value;
        }

    }

    /// <summary>Parameters that control the appearance of the second vertical scale</summary>
    [Browsable(true)]
    public TScalePropsVert Scale2Y
    {
        get
        {
            return base.Scale2Y;
        }

        set
        {
            base.Scale2Y = value;
        }

    }

    /// <returns>Complete set of display parameters stored as a bundle.</returns>
    /// <remarks>Complete combined load/save property</remarks>
    public TrcLayout get_StandardLayout()
    {
        return base.StandardLayout;
    }

    /// <summary>
    /// Assigning a layout replaces the whole bundle of display settings at once. Properties set
    /// individually before the assignment can be overwritten.
    /// </summary>
    public void set_StandardLayout(TrcLayout lyt)
    {
        base.StandardLayout = lyt;
    }

    public bool stored_StandardLayout()
    {
        return base.stored_StandardLayout();
    }

    /// <summary>Width of shadow</summary>
    [DefaultValue(0)]
	[Browsable(true)]
    public int ShadowWidth
    {
        get
        {
            return base.ShadowWidth;
        }

        set
        {
            base.ShadowWidth = value;
        }

    }

    /// <summary>Style of shadow</summary>
    [Browsable(true)]
    public TShadowStyle ShadowStyle
    {
        get
        {
            return base.ShadowStyle;
        }

        set
        {
            base.ShadowStyle = value;
        }

    }

    /// <summary>Color of shadow</summary>
    [Browsable(true)]
    public Borland.Vcl.TColor ShadowColor
    {
        get
        {
            return base.ShadowColor;
        }

        set
        {
            base.ShadowColor = value;
        }

    }

    /// <summary>Background color of shadow</summary>
    [Browsable(true)]
    public Borland.Vcl.TColor ShadowBakColor
    {
        get
        {
            return base.ShadowBakColor;
        }

        set
        {
            base.ShadowBakColor = value;
        }

    }

    /// <summary>A reference to another instance from which chart data shall be taken for plotting.</summary>
    [Browsable(true)]
    public TCustomRChart UseDataOf
    {
        get
        {
            return base.UseDataOf;
        }

        set
        {
            base.UseDataOf = value;
        }

    }

    /// <summary>Font style of all text plotted</summary>
    [Browsable(true)]
    public TFontStyles TextFontStyle
    {
        get
        {
            return base.TextFontStyle;
        }

        set
        {
            base.TextFontStyle = value;
        }

    }

    /// <summary>Text background pattern style</summary>
    [Browsable(true)]
    public TTextBkg TextBkStyle
    {
        get
        {
            return base.TextBkStyle;
        }

        set
        {
            base.TextBkStyle = value;
        }

    }

    /// <summary>Text background color in non-transparent modes</summary>
    [Browsable(true)]
    public Borland.Vcl.TColor TextBkColor
    {
        get
        {
            return base.TextBkColor;
        }

        set
        {
            base.TextBkColor = value;
        }

    }

    /// <remarks>Text alignment</remarks>
    [Browsable(true)]
    public TAlignment TextAlignment
    {
        get
        {
            return base.TextAlignment;
        }

        set
        {
            base.TextAlignment = value;
        }

    }

    /// <summary>Global event. User-defined mouse click response</summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnClick()
    {
        // Each accessor for an event handler carries MethodImplOptions.Synchronized. For an
        // instance method this locks on the TRChart instance, so get, set and stored checks on
        // handlers do not run at the same time on two threads.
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
        // Reports whether the handler should be written when the component is streamed. The
        // decision belongs to the base class.
        return base.stored_OnClick();
    }

    /// <summary>
    /// The event's add and remove forward to the base event under the same instance lock as the
    /// get_/set_ accessors. Adding a handler and replacing it with set_ are therefore serialised
    /// against each other.
    /// </summary>
    public event TNotifyEvent OnClick
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            // += on the base event combines delegates. Adding the same handler twice makes it run
            // twice, and -= removes one occurrence at a time.
            base.OnClick += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnClick -= value;
        }
    }

    /// <summary>Global event. User-defined mouse double-click response</summary>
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

    public event TNotifyEvent OnDblClick
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnDblClick += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnDblClick -= value;
        }
    }

    /// <summary>User-defined drag and drop response</summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDragDropEvent get_OnDragDrop()
    {
        return base.OnDragDrop;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragDrop(TDragDropEvent Value)
    {
        base.OnDragDrop = Value;
    }

    public event TDragDropEvent OnDragDrop
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnDragDrop += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnDragDrop -= value;
        }
    }

    /// <summary>User-defined drag and drop response</summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TDragOverEvent get_OnDragOver()
    {
        return base.OnDragOver;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDragOver(TDragOverEvent Value)
    {
        base.OnDragOver = Value;
    }

    public event TDragOverEvent OnDragOver
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnDragOver += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnDragOver -= value;
        }
    }

    /// <summary>Response to end of drag and drop</summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TEndDragEvent get_OnEndDrag()
    {
        return base.OnEndDrag;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnEndDrag(TEndDragEvent Value)
    {
        base.OnEndDrag = Value;
    }

    public event TEndDragEvent OnEndDrag
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnEndDrag += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnEndDrag -= value;
        }
    }

    /// <summary>Global mouse movement event</summary>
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

    public event TMouseMoveEvent OnMouseMove
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnMouseMove += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnMouseMove -= value;
        }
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

    public event TMouseEvent OnMouseDown
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnMouseDown += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnMouseDown -= value;
        }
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

    public event TMouseEvent OnMouseUp
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnMouseUp += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnMouseUp -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TKeyEvent get_OnKeyDown()
    {
        return base.OnKeyDown;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnKeyDown(TKeyEvent Value)
    {
        base.OnKeyDown = Value;
    }

    public event TKeyEvent OnKeyDown
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnKeyDown += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnKeyDown -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TKeyEvent get_OnKeyUp()
    {
        return base.OnKeyUp;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnKeyUp(TKeyEvent Value)
    {
        base.OnKeyUp = Value;
    }

    public event TKeyEvent OnKeyUp
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnKeyUp += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnKeyUp -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TKeyPressEvent get_OnKeyPress()
    {
        return base.OnKeyPress;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnKeyPress(TKeyPressEvent Value)
    {
        base.OnKeyPress = Value;
    }

    public event TKeyPressEvent OnKeyPress
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnKeyPress += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnKeyPress -= value;
        }
    }

    /// <summary>Global event. Mouse movement event in chart coordinates instead of pixels</summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseMoveInChartEvent get_OnMouseMoveInChart()
    {
        return base.get_OnMouseMoveInChart();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseMoveInChart(TMouseMoveInChartEvent Value)
    {
        base.set_OnMouseMoveInChart(Value);
    }

    public event TMouseMoveInChartEvent OnMouseMoveInChart
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnMouseMoveInChart += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnMouseMoveInChart -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnMouseEnter()
    {
        return base.get_OnMouseEnter();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseEnter(TNotifyEvent Value)
    {
        base.set_OnMouseEnter(Value);
    }

    public event TNotifyEvent OnMouseEnter
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnMouseEnter += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnMouseEnter -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnMouseLeave()
    {
        return base.get_OnMouseLeave();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseLeave(TNotifyEvent Value)
    {
        base.set_OnMouseLeave(Value);
    }

    public event TNotifyEvent OnMouseLeave
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnMouseLeave += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnMouseLeave -= value;
        }
    }

    /// <summary>
    /// No event wrapper exists for the mouse wheel handlers, only get_/set_ pairs. Assigning
    /// replaces any previous handler rather than adding to it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseWheelEvent get_OnMouseWheel()
    {
        return base.OnMouseWheel;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseWheel(TMouseWheelEvent Value)
    {
        // Plain assignment: a second call discards the handler set by the first, and null clears
        // it.
        base.OnMouseWheel = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseWheelUpDownEvent get_OnMouseWheelUp()
    {
        return base.OnMouseWheelUp;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value)
    {
        base.OnMouseWheelUp = Value;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TMouseWheelUpDownEvent get_OnMouseWheelDown()
    {
        return base.OnMouseWheelDown;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value)
    {
        base.OnMouseWheelDown = Value;
    }

    /// <summary>Response to the MouseBox() command</summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TRubberBandEvent get_OnRubberBand()
    {
        return base.get_OnRubberBand();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnRubberBand(TRubberBandEvent Value)
    {
        base.set_OnRubberBand(Value);
    }

    public event TRubberBandEvent OnRubberBand
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnRubberBand += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnRubberBand -= value;
        }
    }

    /// <summary>User defined response to zoom/pan</summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TZoomPanEvent get_OnZoomPan()
    {
        return base.get_OnZoomPan();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnZoomPan(TZoomPanEvent Value)
    {
        base.set_OnZoomPan(Value);
    }

    public event TZoomPanEvent OnZoomPan
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnZoomPan += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnZoomPan -= value;
        }
    }

    /// <summary>User defined response after a scale tick has been drawn</summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public MideVio.TScaleTickDrawnEvent get_OnScaleTickDrawn()
    {
        return base.get_OnScaleTickDrawn();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnScaleTickDrawn(MideVio.TScaleTickDrawnEvent Value)
    {
        base.set_OnScaleTickDrawn(Value);
    }

    public event MideVio.TScaleTickDrawnEvent OnScaleTickDrawn
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnScaleTickDrawn += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnScaleTickDrawn -= value;
        }
    }

    /// <summary>User defined response just before chart data is rendered as items on screen</summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TRenderEvent get_OnBeforeRenderData()
    {
        return base.get_OnBeforeRenderData();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnBeforeRenderData(TRenderEvent Value)
    {
        base.set_OnBeforeRenderData(Value);
    }

    public event TRenderEvent OnBeforeRenderData
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnBeforeRenderData += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnBeforeRenderData -= value;
        }
    }

    /// <summary>User defined response right after chart data has been rendered as items on screen</summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TRenderEvent get_OnDataRendered()
    {
        return base.get_OnDataRendered();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnDataRendered(TRenderEvent Value)
    {
        base.set_OnDataRendered(Value);
    }

    public event TRenderEvent OnDataRendered
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnDataRendered += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnDataRendered -= value;
        }
    }

    /// <summary>User defined response after scales have been rendered</summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TRenderEvent get_OnScalesRendered()
    {
        return base.get_OnScalesRendered();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnScalesRendered(TRenderEvent Value)
    {
        base.set_OnScalesRendered(Value);
    }

    public event TRenderEvent OnScalesRendered
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnScalesRendered += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnScalesRendered -= value;
        }
    }

    /// <summary>User-defined initial drag and drop response</summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TStartDragEvent get_OnStartDrag()
    {
        return base.OnStartDrag;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnStartDrag(TStartDragEvent Value)
    {
        base.OnStartDrag = Value;
    }

    public event TStartDragEvent OnStartDrag
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnStartDrag += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnStartDrag -= value;
        }
    }

    /// <summary>User defined response to crosshair motion</summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TCrossHairMoveEvent get_OnCrossHairMove()
    {
        return base.get_OnCrossHairMove();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnCrossHairMove(TCrossHairMoveEvent Value)
    {
        base.set_OnCrossHairMove(Value);
    }

    public event TCrossHairMoveEvent OnCrossHairMove
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnCrossHairMove += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnCrossHairMove -= value;
        }
    }

    /// <summary>User defined response to text label motion</summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TTextLabelMoveEvent get_OnTextLabelMove()
    {
        return base.get_OnTextLabelMove();
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnTextLabelMove(TTextLabelMoveEvent Value)
    {
        base.set_OnTextLabelMove(Value);
    }

    public event TTextLabelMoveEvent OnTextLabelMove
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnTextLabelMove += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnTextLabelMove -= value;
        }
    }

    /// <summary>User-defined response to possible resizing</summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TCanResizeEvent get_OnCanResize()
    {
        return base.OnCanResize;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnCanResize(TCanResizeEvent Value)
    {
        base.OnCanResize = Value;
    }

    public event TCanResizeEvent OnCanResize
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnCanResize += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnCanResize -= value;
        }
    }

    /// <summary>User defined response to the resize event</summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TNotifyEvent get_OnResize()
    {
        return base.OnResize;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnResize(TNotifyEvent Value)
    {
        base.OnResize = Value;
    }

    public event TNotifyEvent OnResize
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            base.OnResize += value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            base.OnResize -= value;
        }
    }

    /// <summary>
    /// The static constructor forces the class constructor of the EvsaDex.Units.EvsaDex unit
    /// class to run before any TRChart member is used. Whatever that unit sets up at type level is
    /// then ready before the first chart is built.
    /// </summary>
    static TRChart()
    {
        // RunClassConstructor runs the class constructor at most once per type. Calling it again
        // from here is harmless if the unit class is already initialised.
        RuntimeHelpers.RunClassConstructor(typeof(global::EvsaDex.Units.EvsaDex).TypeHandle);
    }

    /// <summary>
    /// The owner passed here is given to the base constructor. Everything else about construction
    /// happens in TCustomRChart.
    /// </summary>
    public TRChart(global::System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }
}
