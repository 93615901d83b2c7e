/*
 * Implements a control that draws a color band for a value range along a numeric axis, with an
 * optional caption and frame. Everything is drawn into the off-screen bitmap FGrafBmp. Paint fills
 * the background, draws the band from ColorArray between the pixel positions of ColorLow and
 * ColorHigh, lets the helper TScale draw its axis onto the same bitmap canvas, adds caption and
 * frame, and then copies the bitmap to the control. Property setters store changes and call Paint;
 * margin setters also keep the helper scale aligned, and SetBounds re-derives the scale geometry.
 * Mouse moves are converted to axis values and reported through the single OnMouseMoveInScale
 * handler.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using BelsaRel;
using SolteFen;
using MideVio;
using static Borland.Vcl.Units.Forms;
using static Borland.Vcl.Units.Graphics;
using static Borland.Vcl.Units.Messages;
using static DorbeRix.Units.DorbeRix;
using static BelsaRel.Units.BelsaRel;

namespace DorbeRix
{
  [TUnitNameAttribute("DorbeRix")]
  public partial class TColorScale : TCustomControl
  {
    ///<summary>Umrandungsart der Komponente</summary>
    internal TFrameStyle FFrameSt;
    ///<summary>Überschrift der Grafik</summary>
    internal string FCaption;
    ///<summary>Überschriftfarbe</summary>
    internal TColor FCaptColor;
    ///<summary>Überschrift horizontale Position</summary>
    internal int FCaptPosX;
    ///<summary>Überschrift vertikale Position</summary>
    internal int FCaptPosY;
    ///<summary>Überschriftgröße</summary>
    internal int FCaptSize;
    ///<summary>Überschriftstil</summary>
    internal TFontStyles FCaptStyle;
    ///<summary>Flag: true = Kein Neuzeichnen</summary>
    internal bool FSuppressPaint;

    ///<summary>Minimalwert der Skala zur Festlegung der Farbskala</summary>
    internal double FColSclMin;
    ///<summary>Maximalwert der Skala zur Festlegung der Farbskala</summary>
    internal double FColSclMax;
    ///<summary>Flag, ob Farben auch außerhalb des gewählten Wertebereichs
    ///fortgesetzt werden sollen</summary>
    internal bool FExtendColors;
    ///<summary>Abstand des oberen Randes vom oberen Rand der Komponente in 
    ///Pixeln</summary>
    internal int FMarginTop;
    ///<summary>Abstand des unteren Randes vom unteren Rand der Komponente in 
    ///Pixeln</summary>
    internal int FMarginBottom;
    ///<summary>Abstand des linken Randes vom linken Rand der Komponente in 
    ///Pixeln</summary>
    internal int FMarginLeft;
    ///<summary>Abstand des rechten Randes vom rechten Rand der Komponente in 
    ///Pixeln</summary>
    internal int FMarginRight;
    ///<summary>Flag, ob der Farbbereich einen Rahmen um den gezeichneten
    ///Farbbereich haben soll</summary>
    internal bool FFramedColors;
    ///<summary>Niedriger Wert des darzustellenden Farbskalenbereichs, der
    ///für diese Farbe reserviert ist</summary>
    internal double FColorLow;
    ///<summary>Hoher Wert des darzustellenden Farbskalenbereichs, der
    ///für diese Farbe reserviert ist</summary>
    internal double FColorHigh;
    ///<summary>Orientierung des Farbskalenbereichs und der numerischen 
    ///Achsenskalierung</summary>
    internal TColScaleOrientation FColScaleOrient;
    ///<summary>Hintergrundfarbe, die nicht durch die Farbskala ausgefüllt 
    ///wird</summary>
    internal TColor FColorSclBkgd;
    ///<summary>Farbe für Rand und Achsenskalierung der Farbskala</summary>
    internal TColor FColorScale;
    /// <summary>
    /// Line colors copied by Assign. The constructor sets all three; SetColorScheme switches the
    /// gray and white ones.
    /// </summary>
    internal TColor FColBlackLine;
    internal TColor FColGrayLine;
    internal TColor FColWhiteLine;
    /// <summary>
    /// Band colors, read with indices 1 to Size. Any change to it repaints through
    /// ColorArrayChange.
    /// </summary>
    public TColorArray ColorArray;

    ///<summary>Farbenschema, in dem gezeichnet wird</summary>
    internal TColorScheme FColorScheme;
    /// <summary>
    /// Single handler for the in-scale mouse event; it stays null until a handler is added.
    /// </summary>
    internal TMouseMoveInColorScaleEvent FOnMMvInScale;
    /// <summary>
    /// Helper axis component that draws onto FGrafBmp's canvas. This control creates it in the
    /// constructor and frees it in Destroy.
    /// </summary>
    internal TScale FScale;
    /// <summary>
    /// Off-screen bitmap, resized to the control on each Paint and copied to the screen at the end.
    /// </summary>
    internal TBitmap FGrafBmp;

    /// <summary>
    /// The classic scheme uses gray and white lines; any other scheme assigns the two fixed color
    /// values below instead. Only an actual change repaints.
    /// </summary>
    internal void SetColorScheme(TColorScheme Value)
    {
      if (Value != FColorScheme)
      {
        FColorScheme = Value;
        if (FColorScheme == TColorScheme.csClassic)
        {
          FColGrayLine = clGray;
          FColWhiteLine = clWhite;
        }
        else
        {
          FColGrayLine = (TColor)(-16777200);
          FColWhiteLine = (TColor)(-16777196);
        }
        Paint();
      }
    }

    /// <summary>
    /// Each simple setter below follows the same pattern: ignore an unchanged value, store it, then
    /// repaint. Paint itself draws nothing while hidden or suppressed, except at design time.
    /// </summary>
    internal void SetColorSclBkgd(TColor Value)
    {
      if (Value != FColorSclBkgd)
      {
        FColorSclBkgd = Value;
        Paint();
      }
    }

    internal void SetColorScale(TColor Value)
    {
      if (Value != FColorScale)
      {
        FColorScale = Value;
        Paint();
      }
    }

    internal void SetFrameStyle(TFrameStyle value)
    {
      if (value != FFrameSt)
      {
        FFrameSt = value;
        Paint();
      }
    }

    internal void SetCaptStyles(TFontStyles Value)
    {
      if (Value != FCaptStyle)
      {
        FCaptStyle = Value;
        Paint();
      }
    }

    internal void SetCaption(string Value)
    {
      if (string.CompareOrdinal(Value, FCaption) != 0)
      {
        FCaption = Value;
        Paint();
      }
    }

    internal void SetCaptColor(TColor Value)
    {
      if (Value != FCaptColor)
      {
        FCaptColor = Value;
        Paint();
      }
    }

    internal void SetCaptPosX(int Value)
    {
      if (Value != FCaptPosX)
      {
        FCaptPosX = Value;
        Paint();
      }
    }

    internal void SetCaptPosY(int Value)
    {
      if (Value != FCaptPosY)
      {
        FCaptPosY = Value;
        Paint();
      }
    }

    internal void SetCaptSize(int Value)
    {
      if (Value != FCaptSize)
      {
        FCaptSize = Value;
        Paint();
      }
    }

    internal void SetMarginTop(int Value)
    {
      if (Value != FMarginTop)
      {
        // Keeps at least one pixel row for the band, so Height - MarginBottom - MarginTop does not
        // drop below 1 through this setter.
        if (Value > (Height - FMarginBottom - 1))
        {
          Value = Height - FMarginBottom - 1;
        }
        FMarginTop = Value;
        // In horizontal orientation the axis top comes from MarginBottom instead, so there the top
        // margin only affects the band.
        if (FColScaleOrient == TColScaleOrientation.csoVertical)
        {
          FScale.MarginTop = Value;
        }
        Paint();
      }
    }

    internal void SetMarginBottom(int Value)
    {
      if (Value != FMarginBottom)
      {
        if (Value > (Height - FMarginTop - 1))
        {
          Value = Height - FMarginTop - 1;
        }
        FMarginBottom = Value;
        if (FColScaleOrient == TColScaleOrientation.csoVertical)
        {
          FScale.MarginBottom = Value;
        }
        else
        {
          // Horizontal layout puts the axis below the band by starting the scale at Height -
          // MarginBottom, for example 75 - 22 = 53 with the defaults.
          FScale.MarginTop = Height - Value;
        }
        Paint();
      }
    }

    internal void SetMarginLeft(int Value)
    {
      if (Value != FMarginLeft)
      {
        if (Value > (Width - FMarginRight - 1))
        {
          Value = Width - FMarginRight - 1;
        }
        FMarginLeft = Value;
        // Vertical layout positions the axis from MarginRight, so there the left margin only
        // affects the band.
        if (FColScaleOrient == TColScaleOrientation.csoHorizontal)
        {
          FScale.MarginLeft = Value;
        }
        Paint();
      }
    }
    
    internal void SetMarginRight(int Value)
    {
      if (Value != FMarginRight)
      {
        if (Value > (Width - FMarginLeft - 1))
        {
          Value = Width - FMarginLeft - 1;
        }
        FMarginRight = Value;
        if (FColScaleOrient == TColScaleOrientation.csoHorizontal)
        {
          FScale.MarginRight = Value;
        }
        else
        {
          // Vertical layout puts the axis to the right of the band, starting at Width -
          // MarginRight.
          FScale.MarginLeft = Width - Value;
        }
        Paint();
      }
    }

    internal void SetColSclMin(double value)
    {
      if (value != FColSclMin)
      {
        FColSclMin = value;
        // Changes only the axis range. ColorLow/ColorHigh stay as they are, so the band shifts
        // relative to the axis.
        FScale.RangeLow = FColSclMin;
        Paint();
      }
    }

    internal void SetColSclMax(double value)
    {
      if (value != FColSclMax)
      {
        FColSclMax = value;
        FScale.RangeHigh = FColSclMax;
        Paint();
      }
    }

    internal void SetColorLow(double value)
    {
      if (value != FColorLow)
      {
        FColorLow = value;
        // Keeps ColorLow <= ColorHigh by moving the other bound. With Low -10 and High 10, setting
        // Low to 15 leaves both at 15, and Paint then draws one line in the middle color.
        if (FColorLow > FColorHigh)
        {
          FColorHigh = FColorLow;
        }
        Paint();
      }
    }

    internal void SetColorHigh(double value)
    {
      if (value != FColorHigh)
      {
        FColorHigh = value;
        if (FColorHigh < FColorLow)
        {
          FColorLow = FColorHigh;
        }
        Paint();
      }
    }

    internal void SetColScaleOrientation(TColScaleOrientation value)
    {
      if (value != FColScaleOrient)
      {
        // A change to any value other than horizontal raises ESDLError with a message looked up by
        // the key string.
        if (value != TColScaleOrientation.csoHorizontal)
        {
          throw new ESDLError(GetLightEdMsg("TColorScale.Orientation"));
        }
      }
    }

    /// <summary>
    /// Called from SetBounds, so the helper scale's size and margins follow every resize. The null
    /// check covers the constructor's Width/Height assignments, which run before FScale is created.
    /// </summary>
    internal void SetScaleDims()
    {
      if (FScale != null)
      {
        if (FColScaleOrient == TColScaleOrientation.csoHorizontal)
        {
          // Horizontal: the axis spans the full control, with ticks drawn from Height -
          // MarginBottom and the same left/right margins as the band, so axis pixels line up with
          // band columns.
          FScale.ScaleType = TScaleType.stTop;
          FScale.Width = Width;
          FScale.Left = 0;
          FScale.Height = Height;
          FScale.MarginTop = Height - FMarginBottom;
          FScale.MarginLeft = FMarginLeft;
          FScale.MarginRight = FMarginRight;
        }
        else
        {
          // Vertical: the axis starts at Width - MarginRight and shares the band's top and bottom
          // margins.
          FScale.ScaleType = TScaleType.stLeft;
          FScale.Width = Width;
          FScale.Height = Height;
          FScale.MarginLeft = Width - FMarginRight;
          FScale.MarginTop = FMarginTop;
          FScale.MarginBottom = FMarginBottom;
        }
      }
    }

    internal void SetExtColors(bool value)
    {
      if (FExtendColors != value)
      {
        FExtendColors = value;
        Paint();
      }
    }

    internal void SetFramedColors(bool value)
    {
      if (FFramedColors != value)
      {
        FFramedColors = value;
        Paint();
      }
    }

    internal void SetSuppPaint(bool value)
    {
      // Turning suppression off repaints at once so changes made in the meantime appear; turning
      // it on draws nothing new.
      if (FSuppressPaint != value)
      {
        FSuppressPaint = value;
        if (FSuppressPaint == false)
        {
          Paint();
        }
      }
    }

    [MessageMethod(WM_MOUSEMOVE)]
    public virtual void WMMouseMoveInScale(ref TWMMouse Message)
    {
      double RelPos;
      bool InScale;
      
      // Base processing runs first. The position is then converted along the scale's axis: X for
      // horizontal, Y for vertical.
      base.WMMouseMove(ref Message);
      switch (FColScaleOrient)
      {
        case TColScaleOrientation.csoHorizontal:
          RelPos = FScale.ConvertPixelToScale(Message.XPos);
          break;
        case TColScaleOrientation.csoVertical:
          RelPos = FScale.ConvertPixelToScale(Message.YPos);
          break; 
        default: RelPos=0;
          break;
      }
      // The inside test includes the margin borders. With Width 300 and margins 16, X from 16 to
      // 284 counts as in scale. RelPos is computed and passed even when the pointer is outside.
      if ((Message.XPos >= FMarginLeft) && (Message.XPos <= (Width - FMarginRight)) &&
        (Message.YPos >= FMarginTop) && (Message.YPos <= (Height - FMarginBottom)))
      {
        InScale = true;
      }
      else
      {
        InScale = false;
      }
      MouseMoveInScale(InScale, KeysToShiftState((ushort)Message.Keys), RelPos);
    }

    /// <summary>
    /// Hooked to ColorArray's OnChange in the constructor, so editing the colors repaints the
    /// control.
    /// </summary>
    protected internal void ColorArrayChange(object Sender)
    {
      Paint();
    }


    /// <summary>
    /// Hands the copy to Assign when the target is a TColorScale; otherwise it uses the base behavior.
    /// </summary>
    protected internal override void AssignTo(MarshalByRefObject Dest)
    {
      // Dest.Assign copies only the frame style, line colors and color scheme, not ranges, margins
      // or caption.
      if (Dest is TColorScale)
      {
        (Dest as TControl).Assign(this);
      }
      else
      {
        base.AssignTo(Dest);
      }
    }

    protected internal override void MouseMove(TShiftState Shift, int X, int Y)
    {
      base.MouseMove(Shift, X, Y);
    }

    protected internal override void Paint()
    {
      TBitmap GrBmp;
      int PixPos,PixVal0,PixVal1,ActPix, ScaleValue0, ScaleValue1;

      // Draws when visible and not suppressed, and always at design time regardless of those
      // flags.
      if ((Visible & (FSuppressPaint == false)) || ((ComponentState & TComponentState.csDesigning) != 0))
      {
        // The bitmap follows the control size on every paint, so a resize needs no separate bitmap
        // handling.
        FGrafBmp.Width = Width;
        FGrafBmp.Height = Height;
        GrBmp = FGrafBmp;
        GrBmp.Canvas.Pen.Color = FColorSclBkgd;
        GrBmp.Canvas.Brush.Color = FColorSclBkgd;
        GrBmp.Canvas.Brush.Style = TBrushStyle.bsSolid;
        // Clears the whole bitmap to the background color before anything else is drawn.
        GrBmp.Canvas.Rectangle(0, 0, GrBmp.Width, GrBmp.Height);
        if (FColScaleOrient == TColScaleOrientation.csoVertical)
        {

          // The helper scale supplies the pixel positions of ColorLow and ColorHigh. ScaleValue
          // keeps the raw position for color interpolation, while PixVal is clamped into the area
          // inside the margins.
          ScaleValue0 = FScale.ConvertToPixelCoords(FColorLow);
          PixVal0 = ScaleValue0;
          if(PixVal0 < FMarginTop) { PixVal0 = FMarginTop; }
          if (PixVal0 > (GrBmp.Height - FMarginBottom - 1))
          {
            PixVal0 = GrBmp.Height - FMarginBottom - 1;
          }
          
          ScaleValue1 = FScale.ConvertToPixelCoords(FColorHigh);
          PixVal1 = ScaleValue1;
          if (PixVal1 < FMarginTop) { PixVal1 = FMarginTop; }
          if (PixVal1 > (GrBmp.Height - FMarginBottom - 1))
          {
            PixVal1 = GrBmp.Height - FMarginBottom - 1;
          }

          // Vertical bands run from the low-value row upward (decreasing y) to the high-value row.
          // If the low row lies above the high row, the loop draws nothing.
          for (PixPos=PixVal0;PixPos>=PixVal1;PixPos--)
          {
            // Each row's color index is its fraction of the raw span scaled to Size. Equal clamped
            // rows get the middle entry; this also covers equal raw positions, so the division
            // never sees a zero span.
            if (PixVal0 != PixVal1)
            {
              ActPix =(int)Math.Round((double)(PixPos - ScaleValue0) /
                (double) (ScaleValue1-ScaleValue0) * ColorArray.Size);
            }
            else
            {
              ActPix = ColorArray.Size / 2;
            }
            // Clamping to 1..Size covers rows whose raw fraction falls outside the span after
            // margin clamping.
            if (ActPix < 1) { ActPix = 1; }
            if (ActPix > ColorArray.Size) { ActPix = ColorArray.Size; }
            GrBmp.Canvas.Pen.Color = ColorArray[ActPix];
            GrBmp.Canvas.MoveTo(FMarginLeft, PixPos);
            GrBmp.Canvas.LineTo(GrBmp.Width - FMarginRight, PixPos);
          }
          if (FExtendColors == true)
          {
            // Extension fills from the low row down to Height - MarginBottom with the first color,
            // and from MarginTop down to the high row with the last color. The clamps above ensure
            // the != loop bounds are reached.
            if (PixVal0 < (GrBmp.Height - FMarginBottom))
            {
              GrBmp.Canvas.Pen.Color = ColorArray[1];
              PixPos = PixVal0;
              while(PixPos!=(GrBmp.Height - FMarginBottom + 1))
              {
                 GrBmp.Canvas.MoveTo(FMarginLeft, PixPos);
                 GrBmp.Canvas.LineTo(GrBmp.Width - FMarginRight, PixPos);
                 PixPos++;
              };
            }
            if (PixVal1 > FMarginTop)
            {
              GrBmp.Canvas.Pen.Color = ColorArray[ColorArray.Size];
              PixPos = FMarginTop;
              while(PixPos!=(PixVal1+1))
              {
                 GrBmp.Canvas.MoveTo(FMarginLeft, PixPos);
                 GrBmp.Canvas.LineTo(GrBmp.Width - FMarginRight, PixPos);
                 PixPos++;
              }
            }
          } 
          if(FFramedColors == true)
          {
            GrBmp.Canvas.Pen.Color =  FColorScale;
            GrBmp.Canvas.Brush.Style = TBrushStyle.bsClear;
            GrBmp.Canvas.Rectangle(FMarginLeft, FMarginTop, GrBmp.Width - FMarginRight +1, GrBmp.Height - FMarginBottom);
          }
        }
        else
        {

          // The horizontal case mirrors the vertical one with columns instead of rows, running
          // left to right from the ColorLow column.
          ScaleValue0 = FScale.ConvertToPixelCoords(FColorLow);
          PixVal0 = ScaleValue0;
          if (PixVal0 < FMarginLeft) { PixVal0 = FMarginLeft; }
          if (PixVal0 > (GrBmp.Width - FMarginRight - 1))
          {
            PixVal0 = GrBmp.Width - FMarginRight - 1;
          }

          ScaleValue1 = FScale.ConvertToPixelCoords(FColorHigh);
          PixVal1 = ScaleValue1;
          if (PixVal1 < FMarginLeft) { PixVal1 = FMarginLeft; }
          if (PixVal1 > (GrBmp.Width - FMarginRight - 1))
          {
            PixVal1 = GrBmp.Width - FMarginRight - 1;
          }

          for (PixPos = PixVal0; PixPos<=PixVal1; PixPos++)
          {
            if (PixVal0 != PixVal1)
            {
              // For example, ScaleValue0 16, ScaleValue1 284 and Size 100 give column 150 the
              // index round(134 / 268 * 100) = 50.
              ActPix = (int)Math.Round((double)(PixPos - ScaleValue0) /
                (double)(ScaleValue1-ScaleValue0) * ColorArray.Size);
            }
            else
            {
              ActPix = ColorArray.Size / 2;
            }
            if (ActPix < 1) { ActPix = 1; }
            if (ActPix > ColorArray.Size) { ActPix = ColorArray.Size; }
            GrBmp.Canvas.Pen.Color = ColorArray[ActPix];
            GrBmp.Canvas.MoveTo(PixPos, FMarginTop);
            GrBmp.Canvas.LineTo(PixPos, GrBmp.Height - FMarginBottom);
          }
          if (FExtendColors == true)
          {
            // Columns left of the band, up to and including its first column, get ColorArray[1].
            // Columns from the last band column to Width - MarginRight get the last color.
            if (PixVal0 > FMarginLeft)
            {
              GrBmp.Canvas.Pen.Color = ColorArray[1];
              PixPos = FMarginLeft;
              while(PixPos!=(PixVal0+1)) 
              {
                GrBmp.Canvas.MoveTo(PixPos, FMarginTop);
                GrBmp.Canvas.LineTo(PixPos, GrBmp.Height - FMarginBottom);
                PixPos++;
              }
              
            }
            if (PixVal1 < (GrBmp.Width - FMarginRight))
            {
              GrBmp.Canvas.Pen.Color = ColorArray[ColorArray.Size];
              PixPos = PixVal1;
              while(PixPos!=(GrBmp.Width - FMarginRight + 1))
              {
                GrBmp.Canvas.MoveTo(PixPos, FMarginTop);
                GrBmp.Canvas.LineTo(PixPos, GrBmp.Height - FMarginBottom);
                PixPos++;
              };
            }
          }
          if (FFramedColors == true)
          {
            GrBmp.Canvas.Pen.Color = FColorScale;
            GrBmp.Canvas.Brush.Style = TBrushStyle.bsClear;
            GrBmp.Canvas.Rectangle(FMarginLeft, FMarginTop, GrBmp.Width - FMarginRight, GrBmp.Height - FMarginBottom+1);
          }
        }
        // The helper scale draws onto FGrafBmp's canvas, set through UseForeignCanvas in the
        // constructor. It paints after the band and before the caption and frame, so the layers
        // stack in that order.
        FScale.Font = Font;
        FScale.ColorScale = FColorScale;
        FScale.ForcePaint();

        // The caption uses the control font with its own size, style and color, and a clear brush
        // so the background shows through.
        GrBmp.Canvas.Font = Font;
        GrBmp.Canvas.Font.Size = FCaptSize;
        GrBmp.Canvas.Font.Style = FCaptStyle;
        GrBmp.Canvas.Font.Color = FCaptColor;
        GrBmp.Canvas.Brush.Style = TBrushStyle.bsClear;
        GrBmp.Canvas.TextOut(FCaptPosX, FCaptPosY, FCaption);
        // The outer frame is drawn last over the bitmap edges, with fixed colors rather than the
        // scheme line fields.
        DrawFrame(GrBmp.Canvas, FFrameSt, 0, 0, GrBmp.Width - 1,
          GrBmp.Height - 1, clWhite, clSilver, clGray, clBlack, clBlack);
        // A single copy to the control canvas puts the finished image on screen in one step.
        Canvas.Draw(0, 0, FGrafBmp);
      }
    }

    /// <summary>
    /// Calls the handler only when one is assigned. RMousePos is the axis value under the pointer.
    /// </summary>
    protected internal void MouseMoveInScale(bool InScale, TShiftState Shift, double RMousePos)
    {
      if (FOnMMvInScale != null)
      {
        FOnMMvInScale(this, InScale, Shift, RMousePos);
      }
    }

    public TColorScale(Component AOwner) : base(AOwner)
    {
      // Width and Height are set before FScale exists, which is why SetScaleDims checks for null.
      Width = 300;
      Height = 75;
      FFrameSt = TFrameStyle.fsLowered;
      FColorScheme = TColorScheme.csClassic;
      FColBlackLine = clBlack;
      FColGrayLine = clGray;
      FColWhiteLine = clWhite;
      FColSclMin = -10;
      FColSclMax = 10;
      FColorLow = -10;
      FColorHigh = 10;
      FFramedColors = true;
      FSuppressPaint = false;
      FMarginTop = 8;
      FMarginBottom = 22;
      FMarginLeft = 16;
      FMarginRight = 16;
      FExtendColors = false;
      FColorScale = clBlack;
      FColScaleOrient = TColScaleOrientation.csoHorizontal;
      FCaption = "";
      FColorSclBkgd = clSilver;
      FCaptColor = clBlack;
      FCaptPosX = 10;
      FCaptPosY = 10;
      FCaptSize = 12;
      FCaptStyle = TFontStyles.fsBold;
      // ColorArray is created without an owner and freed in Destroy.
      ColorArray = new TColorArray(null);
      ColorArray.set_OnChange(ColorArrayChange);
      FGrafBmp = new TBitmap();
      FScale = new TScale(this);
      // With painting suppressed and the bitmap canvas as target, the helper draws when Paint
      // calls ForcePaint.
      FScale.SuppressPaint = true;
      FScale.IsHelperComponent = true;
      FScale.UseForeignCanvas(FGrafBmp.Canvas, 0, 0);
      FScale.Name = "ColorScale";
      FScale.Width = 300;
      FScale.Height = 75;
      FScale.FrameStyle = TFrameStyle.fsNone;
      FScale.Transparent = true;
      FScale.ScaleType = TScaleType.stTop;
      // The axis starts with the same -10..10 range as the band, so by default the band covers the
      // whole axis.
      FScale.RangeLow = FColSclMin;
      FScale.RangeHigh = FColSclMax;
    }

    public override void Destroy()
    {
      // The Disposed_ guard makes a second Destroy do nothing. The owned helper objects are freed
      // before the base Destroy runs.
      if (!Disposed_)
      {
        FScale.Free();
        FGrafBmp.Free();
        ColorArray.Free();
        base.Destroy();
        Disposed_ = true;
      }
    }

    public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
    {
      base.SetBounds(ALeft, ATop, AWidth, AHeight);
      // Re-derives the helper scale's geometry after every move or resize; it does not repaint by
      // itself.
      SetScaleDims();
    }
  }
}
