/*
 * Publishes the color scale's own settings as designer-visible properties. Their setters go
 * through the Set methods of the main class file, where each change is compared, stored and
 * usually followed by a repaint. Two conversion methods map between data values and entries of
 * ColorArray over the ColorLow..ColorHigh span, reading the array with indices 1 to Size.
 * Inherited control properties and input events are redeclared with new so the class exposes them
 * again, mostly with synchronized accessors that lock on the instance. The custom in-scale mouse
 * event keeps one handler in FOnMMvInScale rather than a multicast list.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using BelsaRel;
using SolteFen;
using MideVio;

namespace DorbeRix
{
  public partial class TColorScale : TCustomControl
  {
    ///<summary>Minimalwert der Skala zur Festlegung der Farbskala</summary>
    [BrowsableAttribute(true)]
    public double ScaleRangeLow
    {
      get { return FColSclMin; }
      // SetColSclMin also sets the helper scale's RangeLow. This is the axis range, separate from
      // ColorLow/ColorHigh, which place the colored band on that axis.
      set { SetColSclMin(value); }
    }

    ///<summary>Maximalwert der Skala zur Festlegung der Farbskala</summary>
    [BrowsableAttribute(true)]
    public double ScaleRangeHigh
    {
      get { return FColSclMax; }
      // Same path as ScaleRangeLow, updating the helper scale's RangeHigh before the repaint.
      set { SetColSclMax(value); }
    }

    ///<summary>Flag, ob Farben auch außerhalb des gewählten Wertebereichs
    ///fortgesetzt werden sollen</summary>
    [BrowsableAttribute(true)]
    public bool ExtendColors
    {
      get { return FExtendColors; }
      // Repaints only when the flag actually changes. When true, Paint fills the margin area
      // beyond the band with the first and last array colors.
      set { SetExtColors(value); }
    }

    ///<summary>Flag, ob der Farbbereich einen Rahmen um den gezeichneten
    ///Farbbereich haben soll</summary>
    [BrowsableAttribute(true)]
    public bool FramedColorScale
    {
      get { return FFramedColors; }
      // When true, Paint outlines the band area inside the margins with ColorOfScale.
      set { SetFramedColors(value); }
    }
    
    ///<summary>Hoher Wert des darzustellenden Farbskalenbereichs, der 
    ///für diese Farbe reserviert ist</summary>
    [BrowsableAttribute(true)]
    public double ColorHigh
    {
      get { return FColorHigh; }
      // SetColorHigh keeps ColorLow <= ColorHigh. For example, setting 5 while ColorLow is 8 also
      // lowers ColorLow to 5.
      set { SetColorHigh(value); }
    }

    ///<summary>Niedriger Wert des darzustellenden Farbskalenbereichs, der 
    ///für diese Farbe reserviert ist</summary>
    [BrowsableAttribute(true)]
    public double ColorLow
    {
      get { return FColorLow; }
      // Mirrors ColorHigh: raising ColorLow above ColorHigh drags ColorHigh up to the same value.
      set { SetColorLow(value); }
    }

    ///<summary>Abstand des oberen Randes vom oberen Rand der Komponente in 
    ///Pixeln</summary>
    [BrowsableAttribute(true)]
    public int MarginTop
    {
      get { return FMarginTop; }
      // SetMarginTop clamps the value so at least one pixel row remains between the margins. With
      // Height 75 and MarginBottom 22, the largest accepted value is 52.
      set { SetMarginTop(value); }
    }

    ///<summary>Abstand des unteren Randes vom unteren Rand der Komponente in 
    ///Pixeln</summary>
    [BrowsableAttribute(true)]
    public int MarginBottom
    {
      get { return FMarginBottom; }
      // Clamped against MarginTop in the same way. In horizontal orientation it also moves the
      // axis so it starts just below the band.
      set { SetMarginBottom(value); }
    }

    ///<summary>Abstand des linken Randes vom linken Rand der Komponente in 
    ///Pixeln</summary>
    [BrowsableAttribute(true)]
    public int MarginLeft
    {
      get { return FMarginLeft; }
      // Clamped so at least one pixel column remains. For example, Width 300 and MarginRight 16
      // allow at most 283.
      set { SetMarginLeft(value); }
    }

    ///<summary>Abstand des rechten Randes vom rechten Rand der Komponente in 
    ///Pixeln</summary>
    [BrowsableAttribute(true)]
    public int MarginRight
    {
      get { return FMarginRight; }
      // Clamped against MarginLeft. In vertical orientation it also places the axis to the right
      // of the band.
      set { SetMarginRight(value); }
    }

    ///<summary>Orientierung des Farbskalenbereichs und der numerischen 
    ///Achsenskalierung</summary>
    [BrowsableAttribute(true)]
    public TColScaleOrientation Orientation
    {
      get { return FColScaleOrient; }
      // SetColScaleOrientation raises ESDLError when asked to change to anything other than
      // horizontal.
      set { SetColScaleOrientation(value); }
    }

    ///<summary>Umrandungsart der Komponente</summary>
    [BrowsableAttribute(true)]
    public TFrameStyle FrameStyle
    {
      get { return FFrameSt; }
      set { SetFrameStyle(value); }
    }

    ///<summary>Überschrift der Grafik</summary>
    [BrowsableAttribute(true)]
    public string Caption
    {
      get { return FCaption; }
      // SetCaption compares with an ordinal string comparison, so only an actual text change
      // triggers a repaint.
      set { SetCaption(value); }
    }

    ///<summary>Überschriftfarbe</summary>
    [BrowsableAttribute(true)]
    public TColor CaptionColor
    {
      get { return FCaptColor; }
      set { SetCaptColor(value); }
    }

    ///<summary>Überschrift horizontale Position</summary>
    [BrowsableAttribute(true)]
    public int CaptionPosX
    {
      // Caption coordinates go directly to TextOut on the off-screen bitmap and are relative to
      // its top-left corner.
      get { return FCaptPosX; }
      set { SetCaptPosX(value); }
    }

    ///<summary>Überschrift vertikale Position</summary>
    [BrowsableAttribute(true)]
    public int CaptionPosY
    {
      get { return FCaptPosY; }
      set { SetCaptPosY(value); }
    }

    ///<summary>Überschriftgröße</summary>
    [BrowsableAttribute(true)]
    public int CaptionSize
    {
      get { return FCaptSize; }
      // Used as the font size for the caption only; the axis gets Font unchanged.
      set { SetCaptSize(value); }
    }

    ///<summary>Überschriftstil</summary>
    [BrowsableAttribute(true)]
    public TFontStyles CaptionStyle
    {
      get { return FCaptStyle; }
      set { SetCaptStyles(value); }
    }

    /// <summary>
    /// Asks ColorArray for the index of the color and scales that integer linearly onto
    /// ColorLow..ColorHigh. With Size 100, ColorLow -10, ColorHigh 10 and a returned 25, the result
    /// is -10 + 25/100*20 = -5.
    /// </summary>
    public double ColorToValue(TColor cl)
    {
      int RetVal;
      double Index = 0;
      
      RetVal = ColorArray.ColorToIndex(cl, ref Index);
      return FColorLow + (double)RetVal / (double)ColorArray.Size * (FColorHigh - FColorLow);
    }

    /// <summary>
    /// Works the opposite way to ColorToValue: the value's fraction of the ColorLow..ColorHigh span
    /// is scaled to Size and rounded. For example, Size 100, span -10..10 and v = 0 give index 50.
    /// </summary>
    public TColor ValueToColor(double v)
    {
      int Index;
      
      Index = (int)Math.Round(ColorArray.Size * (v - FColorLow) / 
        (FColorHigh - FColorLow));
      // Values below ColorLow or above ColorHigh are clamped to the first and last entry, so the
      // array is read only with indices 1 through Size.
      if (Index < 1) Index = 1;
      if (Index > ColorArray.Size) Index = ColorArray.Size;
      return ColorArray[Index];
    }

    /// <summary>
    /// Color of the band frame and of the axis. Paint copies it to the helper scale each time it
    /// draws.
    /// </summary>
    [BrowsableAttribute(true)]
    public TColor ColorOfScale
    {
      get { return FColorScale; }
      set { SetColorScale(value); }
    }

    ///<summary>Farbe für Hintergrundfarben, die nicht angezeigt werden
    ///können</summary>
    [BrowsableAttribute(true)]
    public TColor ColorSclBkgd
    {
      get { return FColorSclBkgd; }
      set { SetColorSclBkgd(value); }
    }

    ///<summary>Farbenschema, in dem gezeichnet wird</summary>
    [BrowsableAttribute(true)]
    public TColorScheme ColorScheme
    {
      get { return FColorScheme; }
      set { SetColorScheme(value); }
    }

    [DefaultValue((short)0)]
    [BrowsableAttribute(true)]
    public TAlign Align
    {
      get { return base.Align; }
      set { base.Align = value; }
    }

    public new TAnchors Anchors
    {
      get { return base.Anchors; }
      set { base.Anchors = value; }
    }

    /// <summary>
    /// Forwards the base stored_ check for the redeclared Anchors property. Font, ShowHint, Visible
    /// and OnClick below follow the same pattern.
    /// </summary>
    public new bool stored_Anchors()
    {
      return base.stored_Anchors();
    }

    /// <summary>
    /// Hidden from the designer. Setting it back to false repaints at once; setting it to true
    /// stops later repaints outside design time.
    /// </summary>
    [BrowsableAttribute(false)]
    public bool SuppressPaint
    {
      get { return FSuppressPaint; }
      set { SetSuppPaint(value); }
    }

    public new TFont Font
    {
      get { return base.Font; }
      set { base.Font = value; }
    }

    public new bool stored_Font()
    {
      return base.stored_Font();
    }

    [DefaultValue((short)(-1))]
    [BrowsableAttribute(true)]
    public new bool ParentFont
    {
      get { return base.ParentFont; }
      set { base.ParentFont = value; }
    }

    [BrowsableAttribute(true)]
    [DefaultValue((short)(-1))]
    public new bool ParentShowHint
    {
      get { return base.ParentShowHint; }
      set { base.ParentShowHint = value; }
    }

    [BrowsableAttribute(true)]
    public new TPopupMenu PopupMenu
    {
      get { return base.PopupMenu; }
      set { base.PopupMenu = value; }
    }

    public new bool ShowHint
    {
      get { return base.ShowHint; }
      set { base.ShowHint = value; }
    }

    public new bool stored_ShowHint()
    {
      return base.stored_ShowHint();
    }

    public new bool Visible
    {
      get { return base.Visible; }
      set { base.Visible = value; }
    }

    public new bool stored_Visible()
    {
      return base.stored_Visible();
    }

    public new TNotifyEvent OnClick
    {
      // Synchronized accessors lock on this instance, so reads and writes of the handler from
      // different threads do not interleave.
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      get { return base.OnClick; }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      set { base.OnClick = value; }
    }

    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public new bool stored_OnClick()
    {
      return base.stored_OnClick();
    }

    public new TNotifyEvent OnDblClick
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      get { return base.OnDblClick; }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      set { base.OnDblClick = value; }
    }

    public new TMouseMoveEvent OnMouseMove
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      get { return base.OnMouseMove; }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      set { base.OnMouseMove = value; }
    }

    public new TMouseEvent OnMouseDown
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      get { return base.OnMouseDown; }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      set { base.OnMouseDown = value; }
    }

    public new TMouseEvent OnMouseUp
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      get { return base.OnMouseUp; }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      set { base.OnMouseUp = value; }
    }

    /// <summary>
    /// Accessor pair for the single in-scale handler, used by the event below. MouseMoveInScale
    /// reads the field directly.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public TMouseMoveInColorScaleEvent get_OnMouseMoveInScale()
    {
      return FOnMMvInScale;
    }

    [MethodImplAttribute(MethodImplOptions.Synchronized)]
    public void set_OnMouseMoveInScale(TMouseMoveInColorScaleEvent Value)
    {
      FOnMMvInScale = Value;
    }

    /// <summary>
    /// Not multicast: adding a handler replaces any previous one. Removing clears the field only
    /// when the given delegate equals the current one, so removing a different handler has no
    /// effect.
    /// </summary>
    public event TMouseMoveInColorScaleEvent OnMouseMoveInScale
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      add { set_OnMouseMoveInScale(value); }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove
      {
        if (object.Equals(get_OnMouseMoveInScale(), value))
        {
          set_OnMouseMoveInScale(null);
        }
      }
    }

    public new TMouseWheelEvent OnMouseWheel
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      get { return base.OnMouseWheel; }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      set { base.OnMouseWheel = value; }
    }

    public new TMouseWheelUpDownEvent OnMouseWheelUp
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      get { return base.OnMouseWheelUp; }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      set { base.OnMouseWheelUp = value; }
    }

    public new TMouseWheelUpDownEvent OnMouseWheelDown
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      get { return base.OnMouseWheelDown; }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      set { base.OnMouseWheelDown = value; }
    }

    public new TKeyPressEvent OnKeyPress
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      get { return base.OnKeyPress; }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      set { base.OnKeyPress = value; }
    }

    public new TKeyEvent OnKeyDown
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      get { return base.OnKeyDown; }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      set { base.OnKeyDown = value; }
    }

    public new TKeyEvent OnKeyUp
    {
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      get { return base.OnKeyUp; }
      [MethodImplAttribute(MethodImplOptions.Synchronized)]
      set { base.OnKeyUp = value; }
    }
  }
}
