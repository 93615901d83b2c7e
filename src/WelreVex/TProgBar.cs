/*
 * Draws a progress bar as a graphic control that fills either upward or left to right, with an
 * optional colour gradient, grid, background image, 3D frames and rotated value text. Every
 * property setter stores its value and then calls Paint at once, so any change repaints the whole
 * control. Paint first builds a bitmap the size of the control, then copies it to the canvas in
 * one step. It draws in this order: margin fill, then background colour or stretched image, then
 * the bar, then grid lines, then the inner and outer frames, then the text. Bar colours come from
 * a 1024-entry palette. The constructor fills it from blue to red, and ColorMin and ColorMax set
 * its two ends.
 */
namespace WelreVex
{
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using BelsaRel;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("WelreVex")]
    public class TProgBar : TGraphicControl
    {
        internal TFrameStyle FOuterFrameSt;
        internal TFrameStyle FInnerFrameSt;
        /// <summary>
        /// Current value. The setters store it as given. Paint turns it into a bar length from its
        /// position between FProgMin and FProgMax.
        /// </summary>
        internal double FProgValue;
        internal double FProgMax;
        internal double FProgMin;
        internal TDirection FDirection;
        /// <summary>
        /// Palette of 1024 entries, allocated in the constructor. Entry 0 is ColorMin and is the
        /// only colour used for a solid bar; entry 1023 is ColorMax. Gradient drawing picks entries
        /// by a computed index.
        /// </summary>
        internal TColor[] FBarColorArray;
        /// <summary>
        /// Holds the background image loaded by SetBakGndFile. Assign copies into it, and Destroy
        /// frees it.
        /// </summary>
        internal TBitmap AuxBmp;
        /// <summary>
        /// Fills the area outside the inner rectangle. DrawFrame also uses it to repaint two corner
        /// pixels of each 3D frame.
        /// </summary>
        internal TColor FColorMargin;
        internal TColor FColorBakG;
        internal bool FColorGrad;
        internal TColor FColorGrid;
        /// <summary>
        /// Spacing of the grid lines in pixels. Paint draws the grid only when this is greater than
        /// 1, so 0 and 1 both turn it off.
        /// </summary>
        internal int FGridDist;
        /// <summary>
        /// Frame line colours for DrawFrame. The black line never changes; SetColorScheme switches
        /// the gray and white lines.
        /// </summary>
        internal TColor FColBlackLine;
        internal TColor FColGrayLine;
        internal TColor FColWhiteLine;
        internal TColorScheme FColorScheme;
        internal TColorMapping FColorMapMode;
        /// <summary>
        /// The four margins mark out the inner rectangle that holds the background, the bar and the
        /// inner frame.
        /// </summary>
        internal int FMarginLeft;
        internal int FMarginRight;
        internal int FMarginTop;
        internal int FMarginBottom;
        /// <summary>
        /// Path of the background image. An empty or null value makes Paint use the plain
        /// background colour and ignore AuxBmp.
        /// </summary>
        internal string FBakGndFile;
        /// <summary>
        /// Anchor point of the value text in control pixels. SetTextPosX and SetTextPosY clamp it
        /// to the control size at the time it is set.
        /// </summary>
        internal int FTextPosX;
        internal int FTextPosY;
        /// <summary>
        /// Kept within -2..10. Paint swaps -1 and -2 before passing the value on as the precision.
        /// </summary>
        internal int FTextDecPlaces;
        /// <summary>
        /// Rotation of the value text in degrees, kept within 0..360.
        /// </summary>
        internal int FTextAngle;
        internal TAlignment FAlignment;
        /// <summary>
        /// Single handler that Paint calls before drawing the text. It can change the text through
        /// its ref argument.
        /// </summary>
        internal TBeforeShowValueEvent FOnShowValue;
        internal bool FShowValue;

        /// <summary>
        /// Valid indexes are 0..1023, the size the constructor allocates. Reading an entry does not
        /// paint anything.
        /// </summary>
        internal TColor GetBarColorElem(int ix)
        {
            return this.FBarColorArray[ix];
        }

        /// <summary>
        /// Writing an entry does not repaint, so the new colour first shows on the next Paint.
        /// SetColorMin and SetColorMax overwrite entries 1..1022.
        /// </summary>
        internal void SetBarColorElem(int ix, TColor value)
        {
            this.FBarColorArray[ix] = value;
        }

        /// <summary>
        /// This and the setters that follow use the same pattern: they store the value and repaint
        /// only when it differs from the current one. Setting an equal value costs nothing.
        /// </summary>
        internal void SetColorMargin(TColor Value)
        {
            if (Value != this.FColorMargin)
            {
                this.FColorMargin = Value;
                this.Paint();
            }
        }

        internal void SetColorBakG(TColor Value)
        {
            if (Value != this.FColorBakG)
            {
                this.FColorBakG = Value;
                this.Paint();
            }
        }

        internal void SetColorGrad(bool Value)
        {
            if (Value != this.FColorGrad)
            {
                this.FColorGrad = Value;
                this.Paint();
            }
        }

        internal void SetColorGrid(TColor Value)
        {
            if (Value != this.FColorGrid)
            {
                this.FColorGrid = Value;
                this.Paint();
            }
        }

        internal void SetColorMapMode(TColorMapping Value)
        {
            if (this.FColorMapMode != Value)
            {
                this.FColorMapMode = Value;
                this.Paint();
            }
        }

        internal void SetGridDist(int Value)
        {
            if (Value != this.FGridDist)
            {
                this.FGridDist = Value;
                this.Paint();
            }
        }

        internal void SetMarginBottom(int Value)
        {
            if (Value != this.FMarginBottom)
            {
                this.FMarginBottom = Value;
                this.Paint();
            }
        }

        internal void SetMarginTop(int Value)
        {
            if (Value != this.FMarginTop)
            {
                this.FMarginTop = Value;
                this.Paint();
            }
        }

        internal void SetMarginLeft(int Value)
        {
            if (Value != this.FMarginLeft)
            {
                this.FMarginLeft = Value;
                this.Paint();
            }
        }

        internal void SetMarginRight(int Value)
        {
            if (Value != this.FMarginRight)
            {
                this.FMarginRight = Value;
                this.Paint();
            }
        }

        /// <summary>
        /// cblStandard uses fixed gray and white for frame lines. Any other scheme uses the button
        /// shadow and highlight system colours, so the frames take on the desktop colours. The
        /// black line stays the same in both cases.
        /// </summary>
        internal void SetColorScheme(TColorScheme Value)
        {
            if (Value != this.FColorScheme)
            {
                this.FColorScheme = Value;
                if (this.FColorScheme == TColorScheme.cblStandard)
                {
                    this.FColGrayLine = TColor.clGray;
                    this.FColWhiteLine = TColor.clWhite;
                }
                else
                {
                    this.FColGrayLine = TColor.clBtnShadow;
                    this.FColWhiteLine = TColor.clBtnHighlight;
                }
                this.Paint();
            }
        }

        /// <summary>
        /// Reads the low end of the palette. Entry 0 is also the colour of a solid, non-gradient
        /// bar.
        /// </summary>
        internal TColor GetColorMin()
        {
            return this.FBarColorArray[0];
        }

        /// <summary>
        /// Reads the high end of the palette. Only gradient drawing uses entries above 0.
        /// </summary>
        internal TColor GetColorMax()
        {
            return this.FBarColorArray[0x3ff];
        }

        /// <summary>
        /// Replaces the low end and rebuilds entries 1..1022 by linear interpolation between
        /// entries 0 and 1023, so colours set through the indexer are lost. Entry 1023 keeps its
        /// value. The method repaints even when the colour is unchanged.
        /// </summary>
        internal void SetColorMin(TColor value)
        {
            int i;
            this.FBarColorArray[0] = value;
            i = 1;
            // Each entry i gets fraction i/1023. For example, i = 511 gives about 0.4995, so that
            // entry is almost exactly halfway between the two end colours. The loop ends as i
            // reaches 1023 and does not write that entry.
            do
            {
                this.FBarColorArray[i] = WelreVex.Units.WelreVex.InterpolateColor(this.FBarColorArray[0], this.FBarColorArray[0x3ff], ((double)i) / 1023.0);
                i++;
            }
            while (i != 0x3ff);
            this.Paint();
        }

        /// <summary>
        /// Mirror of SetColorMin. It replaces entry 1023 and rebuilds the same interior range from
        /// the same two ends. Entry 0 keeps its value.
        /// </summary>
        internal void SetColorMax(TColor value)
        {
            int i;
            this.FBarColorArray[0x3ff] = value;
            i = 1;
            do
            {
                this.FBarColorArray[i] = WelreVex.Units.WelreVex.InterpolateColor(this.FBarColorArray[0], this.FBarColorArray[0x3ff], ((double)i) / 1023.0);
                i++;
            }
            while (i != 0x3ff);
            this.Paint();
        }

        /// <summary>
        /// Only dirUpDown and dirLeftRight are accepted, because Paint only draws those two cases.
        /// Any other value raises ESDLError with a message passed through GetLightEdMsg, and the
        /// direction and picture stay as they were.
        /// </summary>
        internal void SetDirection(TDirection value)
        {
            if (this.FDirection != value)
            {
                if ((value != TDirection.dirUpDown) && (value != TDirection.dirLeftRight))
                {
                    throw new ESDLError(WelreVex.Units.WelreVex.GetLightEdMsg("TProgBar: Invalid Direction"));
                }
                this.FDirection = value;
                this.Paint();
            }
        }

        internal void SetOuterFrameStyle(TFrameStyle value)
        {
            if (value != this.FOuterFrameSt)
            {
                this.FOuterFrameSt = value;
                this.Paint();
            }
        }

        internal void SetInnerFrameStyle(TFrameStyle value)
        {
            if (value != this.FInnerFrameSt)
            {
                this.FInnerFrameSt = value;
                this.Paint();
            }
        }

        /// <summary>
        /// The value is not limited to Min..Max. Every different value causes a full repaint, so
        /// updating it often redraws the whole bitmap each time.
        /// </summary>
        internal void SetPBarValue(double value)
        {
            if (value != this.FProgValue)
            {
                this.FProgValue = value;
                this.Paint();
            }
        }

        /// <summary>
        /// Min and Max are set one at a time and are not reordered here. SetRange is the call that
        /// puts the two bounds in order.
        /// </summary>
        internal void SetPBarMin(double value)
        {
            if (value != this.FProgMin)
            {
                this.FProgMin = value;
                this.Paint();
            }
        }

        internal void SetPBarMax(double value)
        {
            if (value != this.FProgMax)
            {
                this.FProgMax = value;
                this.Paint();
            }
        }

        /// <summary>
        /// A null or empty path clears the name, and Paint then ignores AuxBmp. If loading throws,
        /// the exception is swallowed and the old name is kept. The control repaints in every case.
        /// </summary>
        internal void SetBakGndFile(string value)
        {
            if ((value == null) || (value.Length == 0))
            {
                this.FBakGndFile = "";
            }
            else
            {
                // The name is stored only after LoadFromFile returns, so a failed load does not
                // record the new path.
                try
                {
                    this.AuxBmp.LoadFromFile(value);
                    this.FBakGndFile = value;
                }
                catch (Exception)
                {
                }
            }
            this.Paint();
        }

        /// <summary>
        /// Clamped to 0..Width, using the width at the moment of the call. For example, Width 300
        /// and value 350 store 300. Resizing later does not clamp the value again.
        /// </summary>
        internal void SetTextPosX(int value)
        {
            if (value < 0)
            {
                value = 0;
            }
            if (value > base.Width)
            {
                value = base.Width;
            }
            this.FTextPosX = value;
            this.Paint();
        }

        /// <summary>
        /// Clamped to 0..Height in the same way, using the height at the moment of the call.
        /// </summary>
        internal void SetTextPosY(int value)
        {
            if (value < 0)
            {
                value = 0;
            }
            if (value > base.Height)
            {
                value = base.Height;
            }
            this.FTextPosY = value;
            this.Paint();
        }

        /// <summary>
        /// Clamped to -2..10. For example, 15 is stored as 10 and -5 as -2. Paint maps -1 and -2 to
        /// the precision passed to strff.
        /// </summary>
        internal void SetTextDecPl(int value)
        {
            if (value < -2)
            {
                value = -2;
            }
            if (value > 10)
            {
                value = 10;
            }
            this.FTextDecPlaces = value;
            this.Paint();
        }

        internal void SetAlignment(TAlignment value)
        {
            if (value != this.FAlignment)
            {
                this.FAlignment = value;
                this.Paint();
            }
        }

        /// <summary>
        /// Stores and repaints without the change check the other setters use.
        /// </summary>
        internal void SetShowValue(bool value)
        {
            this.FShowValue = value;
            this.Paint();
        }

        /// <summary>
        /// Clamped to 0..360, so -90 becomes 0 and not 270.
        /// </summary>
        internal void SetTextAngle(int value)
        {
            if (value < 0)
            {
                value = 0;
            }
            if (value > 360)
            {
                value = 360;
            }
            this.FTextAngle = value;
            this.Paint();
        }

        /// <summary>
        /// When the destination is a TProgBar, it calls the destination's Assign with this control
        /// as source. The copy rules therefore live in one place, in Assign.
        /// </summary>
        protected internal override void AssignTo(MarshalByRefObject Dest)
        {
            if (Dest is TProgBar)
            {
                (Dest as TGraphicControl).Assign(this);
            }
            else
            {
                base.AssignTo(Dest);
            }
        }

        /// <summary>
        /// Draws one frame on the rectangle left..right by top..bottom, using the colours of the
        /// control passed as Self. With a clear brush, Rectangle draws only the outline, and right
        /// and bottom are exclusive edges.
        /// </summary>
        private static void DrawFrame([In] TProgBar Self, TCanvas cv, TFrameStyle FrameSt, int left, int right, int top, int bottom)
        {
            switch (FrameSt)
            {
                case TFrameStyle.cfsNone:
                    break;

                case TFrameStyle.cfsFlat:
                    cv.Brush.Style = TBrushStyle.bsClear;
                    cv.Pen.Color = Self.FColGrayLine;
                    cv.Rectangle(left, top, right, bottom);
                    break;

                // Raised frame: a gray outline shifted one pixel down and right, overdrawn by a
                // white outline at the top-left. The top and left edges end up light and the
                // bottom and right edges dark.
                case TFrameStyle.cfsRaised:
                    cv.Brush.Style = TBrushStyle.bsClear;
                    cv.Pen.Color = Self.FColGrayLine;
                    cv.Rectangle(left + 1, top + 1, right, bottom);
                    cv.Pen.Color = Self.FColWhiteLine;
                    cv.Rectangle(left, top, right - 1, bottom - 1);
                    // The bottom-left and top-right pixels are where the two outlines cross. They
                    // are reset to the margin colour so the corners do not show the wrong shade.
                    cv.set_Pixels(left, bottom - 1, Self.FColorMargin);
                    cv.set_Pixels(right - 1, top, Self.FColorMargin);
                    break;

                // Lowered frame: the same two outlines as Raised with the colours swapped, so the
                // top and left edges turn dark.
                case TFrameStyle.cfsLowered:
                    cv.Brush.Style = TBrushStyle.bsClear;
                    cv.Pen.Color = Self.FColWhiteLine;
                    cv.Rectangle(left + 1, top + 1, right, bottom);
                    cv.Pen.Color = Self.FColGrayLine;
                    cv.Rectangle(left, top, right - 1, bottom - 1);
                    cv.set_Pixels(left, bottom - 1, Self.FColorMargin);
                    cv.set_Pixels(right - 1, top, Self.FColorMargin);
                    break;

                // Light raised frame: a white line just inside the top and left edges, a black
                // line on the bottom and right edges, then a gray outline inside the black lines.
                // It ends with the same two corner pixels as the other styles.
                case TFrameStyle.cfsRaisedLite:
                    cv.Brush.Style = TBrushStyle.bsClear;
                    cv.Pen.Color = Self.FColWhiteLine;
                    cv.MoveTo(left + 1, bottom - 3);
                    cv.LineTo(left + 1, top + 1);
                    cv.LineTo(right - 1, top + 1);
                    cv.Pen.Color = Self.FColBlackLine;
                    cv.MoveTo(left + 1, bottom - 1);
                    cv.LineTo(right - 1, bottom - 1);
                    cv.LineTo(right - 1, top);
                    cv.Pen.Color = Self.FColGrayLine;
                    cv.Rectangle(left, top, right - 1, bottom - 1);
                    cv.set_Pixels(left, bottom - 1, Self.FColorMargin);
                    cv.set_Pixels(right - 1, top, Self.FColorMargin);
                    break;

                // Light lowered frame: the Raised Lite layout with black and white swapped, so the
                // inner top and left lines turn dark.
                case TFrameStyle.cfsLoweredLite:
                    cv.Brush.Style = TBrushStyle.bsClear;
                    cv.Pen.Color = Self.FColBlackLine;
                    cv.MoveTo(left + 1, bottom - 3);
                    cv.LineTo(left + 1, top + 1);
                    cv.LineTo(right - 1, top + 1);
                    cv.Pen.Color = Self.FColWhiteLine;
                    cv.MoveTo(left + 1, bottom - 1);
                    cv.LineTo(right - 1, bottom - 1);
                    cv.LineTo(right - 1, top);
                    cv.Pen.Color = Self.FColGrayLine;
                    cv.Rectangle(left, top, right - 1, bottom - 1);
                    cv.set_Pixels(left, bottom - 1, Self.FColorMargin);
                    cv.set_Pixels(right - 1, top, Self.FColorMargin);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// This copies every setting field by field and then repaints. The palette is copied entry
        /// by entry, and the background image into this control's own AuxBmp.
        /// </summary>
        public override void Assign(MarshalByRefObject Source)
        {
            // Any source that is not a TProgBar goes to the inherited Assign.
            if (Source is TProgBar)
            {
                this.FOuterFrameSt = (Source as TProgBar).FOuterFrameSt;
                this.FInnerFrameSt = (Source as TProgBar).FInnerFrameSt;
                this.FProgValue = (Source as TProgBar).FProgValue;
                this.FColorMargin = (Source as TProgBar).FColorMargin;
                this.FColBlackLine = (Source as TProgBar).FColBlackLine;
                this.FColGrayLine = (Source as TProgBar).FColGrayLine;
                this.FColWhiteLine = (Source as TProgBar).FColWhiteLine;
                this.FColorScheme = (Source as TProgBar).FColorScheme;
                this.FProgMax = (Source as TProgBar).FProgMax;
                this.FProgMin = (Source as TProgBar).FProgMin;
                this.FDirection = (Source as TProgBar).FDirection;
                // Copies all 1024 entries, so custom colours set through the indexer carry over
                // too.
                Array.Copy((Source as TProgBar).FBarColorArray, this.FBarColorArray, 0x400);
                this.AuxBmp.Assign((Source as TProgBar).AuxBmp);
                this.FColorBakG = (Source as TProgBar).FColorBakG;
                this.FColorGrad = (Source as TProgBar).FColorGrad;
                this.FColorGrid = (Source as TProgBar).FColorGrid;
                this.FGridDist = (Source as TProgBar).FGridDist;
                this.FColorMapMode = (Source as TProgBar).FColorMapMode;
                this.FMarginLeft = (Source as TProgBar).FMarginLeft;
                this.FMarginRight = (Source as TProgBar).FMarginRight;
                this.FMarginTop = (Source as TProgBar).FMarginTop;
                this.FMarginBottom = (Source as TProgBar).FMarginBottom;
                // Only the file name is copied. The pixels come from the AuxBmp assignment above,
                // so the file is not read again.
                this.FBakGndFile = (Source as TProgBar).FBakGndFile;
                this.FTextPosX = (Source as TProgBar).FTextPosX;
                this.FTextPosY = (Source as TProgBar).FTextPosY;
                this.FTextDecPlaces = (Source as TProgBar).FTextDecPlaces;
                this.FTextAngle = (Source as TProgBar).FTextAngle;
                this.FAlignment = (Source as TProgBar).FAlignment;
                // Both controls now refer to the same handler, so it is called for each of them
                // when they paint their text.
                this.FOnShowValue = (Source as TProgBar).FOnShowValue;
                this.FShowValue = (Source as TProgBar).FShowValue;
                this.Paint();
            }
            else
            {
                base.Assign(Source);
            }
        }

        /// <summary>
        /// The default bar is 300 by 28 pixels, fills left to right, shows value 10 in the range
        /// 0..100, and has 4-pixel margins on all sides.
        /// </summary>
        public TProgBar(Component AOwner) : base(AOwner)
        {
            this.FBarColorArray = new TColor[0x400];
            base.Width = 300;
            base.Height = 0x1c;
            this.FOuterFrameSt = TFrameStyle.cfsRaisedLite;
            this.FInnerFrameSt = TFrameStyle.cfsLoweredLite;
            // Fills the whole palette, including entry 1023, from blue (fraction 0) to red
            // (fraction 1023/1023 = 1). Later changes to ColorMin and ColorMax interpolate between
            // these ends.
            int i = 0;
            do
            {
                this.FBarColorArray[i] = WelreVex.Units.WelreVex.InterpolateColor(TColor.clBlue, TColor.clRed, ((double) i) / 1023.0);
                i++;
            }
            while (i != 0x400);
            this.FDirection = TDirection.dirLeftRight;
            this.FColorScheme = TColorScheme.cblStandard;
            this.FColBlackLine = TColor.clBlack;
            this.FColGrayLine = TColor.clGray;
            this.FColWhiteLine = TColor.clWhite;
            this.FProgValue = 10.0;
            this.FProgMax = 100.0;
            this.FProgMin = 0.0;
            this.FColorMapMode = TColorMapping.cgmStretch;
            this.FOnShowValue = null;
            this.FTextPosX = 14;
            this.FTextPosY = 14;
            this.FAlignment = TAlignment.taCenter;
            this.FTextDecPlaces = 0;
            this.FShowValue = true;
            this.FTextAngle = 0;
            this.FColorMargin = TColor.clSilver;
            this.FColorBakG = TColor.clSilver;
            this.FColorGrad = false;
            this.FColorGrid = TColor.clBlack;
            this.FGridDist = 0;
            this.FMarginLeft = 4;
            this.FMarginRight = 4;
            this.FMarginTop = 4;
            this.FMarginBottom = 4;
            // AuxBmp exists from construction with a 10 by 10 size, so SetBakGndFile and Assign
            // always have a bitmap to work on.
            this.AuxBmp = new TBitmap();
            this.AuxBmp.Width = 10;
            this.AuxBmp.Height = 10;
        }

        /// <summary>
        /// Disposed_ makes any later call do nothing. AuxBmp is freed before the inherited cleanup
        /// runs.
        /// </summary>
        public override void Destroy()
        {
            if (!this.Disposed_)
            {
                this.AuxBmp.Free();
                base.Destroy();
                this.Disposed_ = true;
            }
        }

        /// <summary>
        /// Exposes the palette as BarColors, hidden from the designer. Writes do not repaint and do
        /// not survive a later change to ColorMin or ColorMax.
        /// </summary>
        [IndexerName("BarColors"), Browsable(false)]
        public TColor this[int ix]
        {
            get
            {
                return this.GetBarColorElem(ix);
            }
            set
            {
                this.SetBarColorElem(ix, value);
            }
        }

        /// <summary>
        /// Takes the bounds in either order. For example, SetRange(100, 0) stores Min 0 and Max
        /// 100. Equal bounds are kept, and Paint then draws an empty bar because it uses fraction 0
        /// when Min equals Max. The control always repaints.
        /// </summary>
        public void SetRange(double min, double max)
        {
            if (min < max)
            {
                this.FProgMin = min;
                this.FProgMax = max;
            }
            else
            {
                this.FProgMin = max;
                this.FProgMax = min;
            }
            this.Paint();
        }

        /// <summary>
        /// This and the similar accessors below republish inherited control properties without
        /// changing how they behave.
        /// </summary>
        [Browsable(true), DefaultValue((short) 0)]
        public Borland.Vcl.TAlign Align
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
        public Borland.Vcl.TSizeConstraints Constraints
        {
            get
            {
                return base.Constraints;
            }
            [param: In]
            set
            {
                base.Constraints = value;
            }
        }

        /// <summary>
        /// Setting this loads the image file at once through SetBakGndFile.
        /// </summary>
        [Browsable(true)]
        public string BackGroundImg
        {
            get
            {
                return this.FBakGndFile;
            }
            set
            {
                this.SetBakGndFile(value);
            }
        }

        [Browsable(true)]
        public TColor ColorBackGnd
        {
            get
            {
                return this.FColorBakG;
            }
            set
            {
                this.SetColorBakG(value);
            }
        }

        [Browsable(true)]
        public TColorMapping ColorMapMode
        {
            get
            {
                return this.FColorMapMode;
            }
            set
            {
                this.SetColorMapMode(value);
            }
        }

        [Browsable(true)]
        public TColor ColorGrid
        {
            get
            {
                return this.FColorGrid;
            }
            set
            {
                this.SetColorGrid(value);
            }
        }

        [Browsable(true)]
        public TColor ColorMargin
        {
            get
            {
                return this.FColorMargin;
            }
            set
            {
                this.SetColorMargin(value);
            }
        }

        [Browsable(true)]
        public TColorScheme ColorScheme
        {
            get
            {
                return this.FColorScheme;
            }
            set
            {
                this.SetColorScheme(value);
            }
        }

        /// <summary>
        /// Setting this rebuilds palette entries 1..1022 and repaints.
        /// </summary>
        [Browsable(true)]
        public TColor ColorMin
        {
            get
            {
                return this.GetColorMin();
            }
            set
            {
                this.SetColorMin(value);
            }
        }

        /// <summary>
        /// Setting this rebuilds palette entries 1..1022 and repaints.
        /// </summary>
        [Browsable(true)]
        public TColor ColorMax
        {
            get
            {
                return this.GetColorMax();
            }
            set
            {
                this.SetColorMax(value);
            }
        }

        public TFont get_Font()
        {
            return base.Font;
        }

        public void set_Font(TFont Value)
        {
            base.Font = Value;
        }

        public bool stored_Font()
        {
            return base.stored_Font();
        }

        [Browsable(true)]
        public TFrameStyle FrameStyleOuter
        {
            get
            {
                return this.FOuterFrameSt;
            }
            set
            {
                this.SetOuterFrameStyle(value);
            }
        }

        [Browsable(true)]
        public TFrameStyle FrameStyleInner
        {
            get
            {
                return this.FInnerFrameSt;
            }
            set
            {
                this.SetInnerFrameStyle(value);
            }
        }

        [Browsable(true)]
        public int GridDist
        {
            get
            {
                return this.FGridDist;
            }
            set
            {
                this.SetGridDist(value);
            }
        }

        [Browsable(true)]
        public int MarginBottom
        {
            get
            {
                return this.FMarginBottom;
            }
            set
            {
                this.SetMarginBottom(value);
            }
        }

        [Browsable(true)]
        public int MarginLeft
        {
            get
            {
                return this.FMarginLeft;
            }
            set
            {
                this.SetMarginLeft(value);
            }
        }

        [Browsable(true)]
        public int MarginRight
        {
            get
            {
                return this.FMarginRight;
            }
            set
            {
                this.SetMarginRight(value);
            }
        }

        [Browsable(true)]
        public int MarginTop
        {
            get
            {
                return this.FMarginTop;
            }
            set
            {
                this.SetMarginTop(value);
            }
        }

        /// <summary>
        /// Setting this does not reorder it against Min. Use SetRange to set both bounds in order.
        /// </summary>
        [Browsable(true)]
        public double Max
        {
            get
            {
                return this.FProgMax;
            }
            set
            {
                this.SetPBarMax(value);
            }
        }

        [Browsable(true)]
        public double Min
        {
            get
            {
                return this.FProgMin;
            }
            set
            {
                this.SetPBarMin(value);
            }
        }

        [DefaultValue((short) -1), Browsable(true)]
        public bool ParentFont
        {
            get
            {
                return base.ParentFont;
            }
            set
            {
                base.ParentFont = value;
            }
        }

        [Browsable(true), DefaultValue((short) -1)]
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

        [Browsable(true)]
        public TDirection Direction
        {
            get
            {
                return this.FDirection;
            }
            set
            {
                this.SetDirection(value);
            }
        }

        [Browsable(true)]
        public bool ShowColorGradient
        {
            get
            {
                return this.FColorGrad;
            }
            set
            {
                this.SetColorGrad(value);
            }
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
        public TAlignment TextAlignment
        {
            get
            {
                return this.FAlignment;
            }
            set
            {
                this.SetAlignment(value);
            }
        }

        [Browsable(true)]
        public int TextAngle
        {
            get
            {
                return this.FTextAngle;
            }
            set
            {
                this.SetTextAngle(value);
            }
        }

        [Browsable(true)]
        public int TextDecPlaces
        {
            get
            {
                return this.FTextDecPlaces;
            }
            set
            {
                this.SetTextDecPl(value);
            }
        }

        [Browsable(true)]
        public int TextPosX
        {
            get
            {
                return this.FTextPosX;
            }
            set
            {
                this.SetTextPosX(value);
            }
        }

        [Browsable(true)]
        public int TextPosY
        {
            get
            {
                return this.FTextPosY;
            }
            set
            {
                this.SetTextPosY(value);
            }
        }

        [Browsable(true)]
        public bool TextVisible
        {
            get
            {
                return this.FShowValue;
            }
            set
            {
                this.SetShowValue(value);
            }
        }

        /// <summary>
        /// Returns the stored value even when it lies outside Min..Max.
        /// </summary>
        [Browsable(true)]
        public double Value
        {
            get
            {
                return this.FProgValue;
            }
            set
            {
                this.SetPBarValue(value);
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

        /// <summary>
        /// Synchronized takes a lock on the instance for each call, so these event accessors do not
        /// run at the same time on one control.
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
        public TBeforeShowValueEvent get_OnShowValue()
        {
            return this.FOnShowValue;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnShowValue(TBeforeShowValueEvent Value)
        {
            this.FOnShowValue = Value;
        }

        /// <summary>
        /// Holds a single handler. Adding a handler replaces the one already there instead of
        /// combining them. Removing clears the slot only when the given handler equals the current
        /// one.
        /// </summary>
        public event TBeforeShowValueEvent OnShowValue
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.set_OnShowValue(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (object.Equals(this.get_OnShowValue(), value))
                {
                    this.set_OnShowValue(null);
                }
            }
        }

        /// <summary>
        /// Runs the type initializer of WelreVex.Units.WelreVex before TProgBar is used, because
        /// the setters and Paint call its static helpers InterpolateColor, strff and GetLightEdMsg.
        /// </summary>
        static TProgBar()
        {
            RuntimeHelpers.RunClassConstructor(typeof(WelreVex.Units.WelreVex).TypeHandle);
        }

        protected internal override void MouseMove(TShiftState Shift, int X, int Y)
        {
            base.MouseMove(Shift, X, Y);
        }

        /// <summary>
        /// Draws only when the control is visible or being designed. Each call builds and then
        /// frees a full-size bitmap, and the control's canvas gets a single Draw, so parts are
        /// never seen half drawn.
        /// </summary>
        protected internal override void Paint()
        {
            int i;
            int y;
            if (base.Visible || ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != 0))
            {
                TRect TempRect = new TRect();
                TBitmap TempBMP = new TBitmap();
                TempBMP.Width = base.Width;
                TempBMP.Height = base.Height;
                // Fills the whole bitmap with the margin colour first, then covers the inner
                // rectangle with the background colour.
                TempBMP.Canvas.Pen.Color = this.FColorMargin;
                TempBMP.Canvas.Brush.Color = this.FColorMargin;
                TempBMP.Canvas.Rectangle(0, 0, TempBMP.Width, TempBMP.Height);
                TempBMP.Canvas.Pen.Color = this.FColorBakG;
                TempBMP.Canvas.Brush.Color = this.FColorBakG;
                TempBMP.Canvas.Rectangle(this.FMarginLeft, this.FMarginTop, TempBMP.Width - this.FMarginRight, TempBMP.Height - this.FMarginBottom);
                // With no file name the inner rectangle stays plain background. Otherwise AuxBmp
                // is stretched to fill the inner rectangle.
                if ((this.FBakGndFile == null) || (this.FBakGndFile.Length == 0))
                {
                    TempBMP.Canvas.Pen.Color = this.FColorBakG;
                    TempBMP.Canvas.Brush.Color = this.FColorBakG;
                    TempBMP.Canvas.Rectangle(this.FMarginLeft, this.FMarginTop, TempBMP.Width - this.FMarginRight, TempBMP.Height - this.FMarginBottom);
                }
                else
                {
                    try
                    {
                        TempRect.Left = this.FMarginLeft;
                        TempRect.Top = this.FMarginTop;
                        TempRect.Right = TempBMP.Width - this.FMarginRight;
                        TempRect.Bottom = TempBMP.Height - this.FMarginBottom;
                        TempBMP.Canvas.StretchDraw(TempRect, this.AuxBmp);
                    }
                    catch (Exception)
                    {
                        // If stretching throws, the inner rectangle is filled with the pen and
                        // brush still set to the background colour from the earlier fill.
                        TempBMP.Canvas.Rectangle(this.FMarginLeft, this.FMarginTop, TempBMP.Width - this.FMarginRight, TempBMP.Height - this.FMarginBottom);
                    }
                }
                switch (this.FDirection)
                {
                    case TDirection.dirUpDown:
                        // The bar grows upward from the inner bottom edge. Its length is the
                        // value's fraction of Min..Max (0 when Min equals Max) times the inner
                        // height. Example: Min 0, Max 100, Value 10, Height 28, margins 4 and 4
                        // give round(0.1 * 20) = 2, so Top = 28 - 4 - 2 = 22.
                        TempRect.Top = TempBMP.Height - this.FMarginBottom - ((int) checked((long) System.Math.Round((this.FProgMax == this.FProgMin ? 0 : (this.FProgValue - this.FProgMin) / (this.FProgMax - this.FProgMin)) * (TempBMP.Height - this.FMarginTop - this.FMarginBottom))));
                        // Bottom and Right are exclusive edges. The bar spans the full inner width
                        // and grows upward from the inner bottom.
                        TempRect.Bottom = TempBMP.Height - this.FMarginBottom;
                        TempRect.Left = this.FMarginLeft;
                        TempRect.Right = TempBMP.Width - this.FMarginRight;
                        // Gradient mode draws one horizontal line per pixel row, with i = 0 at the
                        // bottom row. A bar of height 0 gives y = -1, and the loop is skipped.
                        if (this.FColorGrad)
                        {
                            int ColIdx = 0;
                            y = TempRect.Bottom - TempRect.Top - 1;
                            i = 0;
                            if (y >= i)
                            {
                                y++;
                                do
                                {
                                    switch (this.FColorMapMode)
                                    {
                                        // Cover: the index depends on the row's place in the full
                                        // inner height, so a given row always gets the same colour
                                        // and a short bar shows only the low end of the palette.
                                        // For example, inner height 20 and i = 10 give round(10230
                                        // / 20) = round(511.5) = 512.
                                        case TColorMapping.cgmCover:
                                            ColIdx = (int) checked((long) System.Math.Round(((double) (0x3ff * i)) / (TempBMP.Height - this.FMarginTop - this.FMarginBottom)));
                                            break;

                                        // Stretch: the index depends on the row's place within the
                                        // bar, so the palette is squeezed into whatever height the
                                        // bar has. For example, a 2-row bar gives 0 and round(1023
                                        // / 2) = 512.
                                        case TColorMapping.cgmStretch:
                                            ColIdx = (int) checked((long) System.Math.Round(((double) (0x3ff * i)) / (TempRect.Bottom - TempRect.Top)));
                                            break;

                                        // Move: uses the Cover index, shifted so the bar's top row
                                        // lands near 1023, so the high end of the palette follows
                                        // the tip of the bar. For example, inner height 20 and bar
                                        // height 2 give a shift of 1023 - round(51.15) = 972, so
                                        // the rows get 972 and 1023.
                                        case TColorMapping.cgmMove:
                                            ColIdx = ((int) checked((long) System.Math.Round(((double) (0x3ff * i)) / (TempBMP.Height - this.FMarginTop - this.FMarginBottom)))) + (0x3ff - ((int) checked((long) System.Math.Round(((double) (0x3ff * (TempRect.Bottom - TempRect.Top - 1))) / (TempBMP.Height - this.FMarginTop - this.FMarginBottom)))));
                                            break;
                                    }
                                    // Rounding, or a value beyond Max that makes the bar taller
                                    // than the inner area, can push the index out of range. It is
                                    // clamped to 0..1023 before the palette lookup.
                                    if (ColIdx > 0x3ff)
                                    {
                                        ColIdx = 0x3ff;
                                    }
                                    if (ColIdx < 0)
                                    {
                                        ColIdx = 0;
                                    }
                                    TempBMP.Canvas.Pen.Color = this.FBarColorArray[ColIdx];
                                    // The row is at Bottom - i - 1 because Bottom is exclusive.
                                    // With i = 0 the line lands on the last inner pixel row.
                                    TempBMP.Canvas.MoveTo(TempRect.Left, TempRect.Bottom - i - 1);
                                    TempBMP.Canvas.LineTo(TempRect.Right, TempRect.Bottom - i - 1);
                                    i++;
                                }
                                while (i != y);
                            }
                        }
                        else
                        {
                            // Solid mode fills the bar with palette entry 0, which is ColorMin.
                            TempBMP.Canvas.Brush.Color = this.FBarColorArray[0];
                            TempBMP.Canvas.Pen.Color = this.FBarColorArray[0];
                            TempBMP.Canvas.Rectangle(TempRect.Left, TempRect.Top, TempRect.Right, TempRect.Bottom);
                        }
                        // Horizontal grid lines start at the bottom inner row and repeat every
                        // FGridDist pixels up to the bar's top, so only the filled part gets
                        // lines. For example, height 28, bottom margin 4, top 22 and spacing 5
                        // give one line at row 23.
                        if (this.FGridDist > 1)
                        {
                            TempBMP.Canvas.Pen.Color = this.FColorGrid;
                            i = TempBMP.Height - this.FMarginBottom - 1;
                            while (i >= TempRect.Top)
                            {
                                TempBMP.Canvas.MoveTo(TempRect.Left, i);
                                TempBMP.Canvas.LineTo(TempRect.Right, i);
                                i -= this.FGridDist;
                            }
                        }
                        break;

                    case TDirection.dirLeftRight:
                        // The bar grows right from the left margin. For example, width 300,
                        // margins 4 and 4, and value 10 in 0..100 give round(0.1 * 292) = 29, so
                        // Right is 33.
                        TempRect.Top = this.FMarginTop;
                        TempRect.Bottom = TempBMP.Height - this.FMarginBottom;
                        TempRect.Left = this.FMarginLeft;
                        TempRect.Right = this.FMarginLeft + ((int) checked((long) System.Math.Round((this.FProgMax == this.FProgMin ? 0 : (this.FProgValue - this.FProgMin) / (this.FProgMax - this.FProgMin)) * (TempBMP.Width - this.FMarginLeft - this.FMarginRight))));
                        if (this.FColorGrad)
                        {
                            int ColIdx = 0;
                            // Gradient mode draws one vertical line per pixel column, with i = 0
                            // at the left margin. The index modes work as in the vertical case,
                            // measured against the inner width.
                            y = TempRect.Right - TempRect.Left - 1;
                            i = 0;
                            if (y >= i)
                            {
                                y++;
                                do
                                {
                                    switch (this.FColorMapMode)
                                    {
                                        case TColorMapping.cgmCover:
                                            ColIdx = (int) checked((long) System.Math.Round(((double) (0x3ff * i)) / (TempBMP.Width - this.FMarginLeft - this.FMarginRight)));
                                            break;

                                        case TColorMapping.cgmStretch:
                                            ColIdx = (int) checked((long) System.Math.Round(((double) (0x3ff * i)) / (TempRect.Right - TempRect.Left)));
                                            break;

                                        case TColorMapping.cgmMove:
                                            ColIdx = ((int) checked((long) System.Math.Round(((double) (0x3ff * i)) / (TempBMP.Width - this.FMarginLeft - this.FMarginRight)))) + (0x3ff - ((int) checked((long) System.Math.Round(((double) (0x3ff * (TempRect.Right - TempRect.Left - 1))) / (TempBMP.Width - this.FMarginLeft - this.FMarginRight)))));
                                            break;
                                    }
                                    if (ColIdx > 0x3ff)
                                    {
                                        ColIdx = 0x3ff;
                                    }
                                    if (ColIdx < 0)
                                    {
                                        ColIdx = 0;
                                    }
                                    // Each column runs from Top to the exclusive Bottom, which
                                    // fills the bar's whole height.
                                    TempBMP.Canvas.Pen.Color = this.FBarColorArray[ColIdx];
                                    TempBMP.Canvas.MoveTo(i + TempRect.Left, TempRect.Top);
                                    TempBMP.Canvas.LineTo(i + TempRect.Left, TempRect.Bottom);
                                    i++;
                                }
                                while (i != y);
                            }
                        }
                        else
                        {
                            TempBMP.Canvas.Brush.Color = this.FBarColorArray[0];
                            TempBMP.Canvas.Pen.Color = this.FBarColorArray[0];
                            TempBMP.Canvas.Rectangle(TempRect.Left, TempRect.Top, TempRect.Right, TempRect.Bottom);
                        }
                        // Vertical grid lines start at the left margin and repeat every FGridDist
                        // pixels while they stay at or before Right. For example, left margin 4,
                        // Right 33 and spacing 10 give lines at 4, 14 and 24.
                        if (this.FGridDist > 1)
                        {
                            TempBMP.Canvas.Pen.Color = this.FColorGrid;
                            i = this.FMarginLeft;
                            while (i <= TempRect.Right)
                            {
                                TempBMP.Canvas.MoveTo(i, TempRect.Top);
                                TempBMP.Canvas.LineTo(i, TempRect.Bottom);
                                i += this.FGridDist;
                            }
                        }
                        break;

                    default:
                        break;
                }
                // The inner frame goes on the margin rectangle and the outer frame on the whole
                // bitmap. Both are drawn after the bar so they stay on top of it.
                DrawFrame(this, TempBMP.Canvas, this.FInnerFrameSt, this.FMarginLeft, TempBMP.Width - this.FMarginRight, this.FMarginTop, TempBMP.Height - this.FMarginBottom);
                DrawFrame(this, TempBMP.Canvas, this.FOuterFrameSt, 0, TempBMP.Width, 0, TempBMP.Height);
                // The text uses a copy of the control font rebuilt as a rotated font. Windows
                // measures lfEscapement and lfOrientation in tenths of a degree, so 45 degrees
                // becomes 450. The other fields are set to the Windows default values.
                if (this.FShowValue)
                {
                    double Angle;
                    tagLOGFONT logFont = new tagLOGFONT();
                    TempBMP.Canvas.Font = base.Font;
                    // Fills logFont with the current font's attributes so the rotated font keeps
                    // the face, size and style.
                    Windows.GetObject(TempBMP.Canvas.Font.Handle, Marshal.SizeOf(logFont.GetType()), out logFont);
                    logFont.lfEscapement = this.FTextAngle * 10;
                    logFont.lfOrientation = this.FTextAngle * 10;
                    logFont.lfCharSet = 1;
                    logFont.lfOutPrecision = 0;
                    logFont.lfClipPrecision = 0;
                    logFont.lfQuality = 0;
                    logFont.lfPitchAndFamily = 0;
                    TempBMP.Canvas.Font.Handle = Windows.CreateFontIndirect(ref logFont);
                    // A clear brush draws the text without a box behind it, so the bar shows
                    // through.
                    TempBMP.Canvas.Brush.Style = TBrushStyle.bsClear;
                    // TextDecPlaces -2 is passed as -1 and -1 as -2. All other values go through
                    // unchanged.
                    int precision = this.FTextDecPlaces;
                    if (this.FTextDecPlaces == -2)
                    {
                        precision = -1;
                    }
                    if (this.FTextDecPlaces == -1)
                    {
                        precision = -2;
                    }
                    string valueText = WelreVex.Units.WelreVex.strff(this.Value, 1, precision);
                    // The handler gets the formatted text by reference and can replace it before
                    // it is measured and drawn.
                    if (this.FOnShowValue != null)
                    {
                        TBeforeShowValueEvent fOnShowValue = this.FOnShowValue;
                        fOnShowValue(this, ref valueText);
                    }
                    // Half the text width and height place the text around the anchor. TextOut
                    // puts the text's start corner at the given point, and the rotation turns the
                    // text around that corner.
                    int TxtWidth2 = TempBMP.Canvas.TextWidth(valueText) / 2;
                    int TxtHeight2 = TempBMP.Canvas.TextHeight(valueText) / 2;
                    // Converts degrees to radians for Sin and Cos. For example, 90 gives pi/2.
                    Angle = (this.FTextAngle / 180.0) * System.Math.PI;
                    switch (this.FAlignment)
                    {
                        case TAlignment.taLeftJustify:
                            // Left: the start of the text sits on the anchor, moved by half the
                            // height so the text is centred across its baseline direction. At 0
                            // degrees this is (x, y - h/2).
                            TempBMP.Canvas.TextOut(this.FTextPosX + ((int) System.Math.Round(-TxtHeight2 * System.Math.Sin(Angle))), this.FTextPosY + ((int) System.Math.Round(-TxtHeight2 * System.Math.Cos(Angle))), valueText);
                            break;

                        case TAlignment.taCenter:
                            // Centre: moved back by half the width along the rotated text
                            // direction as well. At 0 degrees this is (x - w/2, y - h/2). At 90
                            // degrees, where the text runs upward, it is (x - h/2, y + w/2).
                            TempBMP.Canvas.TextOut(this.FTextPosX + ((int) System.Math.Round((-TxtWidth2 * System.Math.Cos(Angle)) - (TxtHeight2 * System.Math.Sin(Angle)))), this.FTextPosY + ((int) System.Math.Round((TxtWidth2 * System.Math.Sin(Angle)) - (TxtHeight2 * System.Math.Cos(Angle)))), valueText);
                            break;

                        case TAlignment.taRightJustify:
                            // Right: moved back by the full width, so the text ends at the anchor.
                            // At 0 degrees this is (x - w, y - h/2).
                            TempBMP.Canvas.TextOut(this.FTextPosX + ((int) System.Math.Round((-2 * TxtWidth2 * System.Math.Cos(Angle)) - (TxtHeight2 * System.Math.Sin(Angle)))), this.FTextPosY + ((int) System.Math.Round((2 * TxtWidth2 * System.Math.Sin(Angle)) - (TxtHeight2 * System.Math.Cos(Angle)))), valueText);
                            break;
                    }
                }
                // Copies the finished bitmap to the control in one draw, then frees it. Nothing
                // from this paint pass is kept afterward.
                base.Canvas.Draw(0, 0, TempBMP);
                TempBMP.Free();
            }
        }
    }
}
