/*
 * Exposes the chart's scale, layout, shadow, text and data-source settings as properties, and its
 * mouse, key, drag, resize and rendering hooks as events. Style values are read straight from
 * their backing fields, while each property write here, other than the forwarded events, goes
 * through a matching Set method. The four scale properties also read through Get methods. Events
 * inherited from the base control are redeclared with new and forward to base, while
 * chart-specific events keep one handler each in a private field.
 */
using System.ComponentModel;
using Borland.Vcl;
using Borland.Delphi;
using BelsaRel;
using MideVio;

namespace EvsaDex {
    //================================================
    public partial class TCustomRChart : TCustomControl
    {

        /// <summary>
        /// Both accessors delegate to GetScalePropsX1 and SetScalePropsX1 rather than a field, so
        /// reads and assignments both go through that method pair. Scale1Y, Scale2X and Scale2Y
        /// follow the same pattern for their own axes.
        /// </summary>
        protected internal TScalePropsHoriz Scale1X
        {
            get { return GetScalePropsX1(); }
            set { SetScalePropsX1(value); }
        }

        protected internal TScalePropsVert Scale1Y
            {
            get { return GetScalePropsY1(); }
            set { SetScalePropsY1(value); }
            }

        protected internal TScalePropsHoriz Scale2X
            {
            get { return GetScalePropsX2(); }
            set { SetScalePropsX2(value); }
            }

        protected internal TScalePropsVert Scale2Y
        {
                get { return GetScalePropsY2(); }
                set { SetScalePropsY2(value); }
        }

        /// <summary>
        /// Reads return FStdLayout as stored, but assignments pass through SetStdLayout, so a
        /// change to how layout assignment behaves belongs in that method rather than in this
        /// property.
        /// </summary>
        protected internal TrcLayout StandardLayout
            {
            get { return FStdLayout; }
            set { SetStdLayout(value); }
            }

        /// <summary>
        /// Returns false on every call, whatever StandardLayout holds; unlike stored_OnClick below,
        /// it does not consult the base class.
        /// </summary>
        protected internal bool stored_StandardLayout()
        {
            return false;
        } //stored_StandardLayout

        /// <summary>
        /// The width is kept in F3DRim, so code that reads that field directly sees the same value
        /// this property returns.
        /// </summary>
        protected internal int ShadowWidth
        {
            get { return F3DRim; }
            set { SetF3DRim(value); }
        }

        protected internal TShadowStyle ShadowStyle
        {
            get { return RcShadowStyle; }
            set { SetShadowStyle(value); }
        }


        protected internal TColor ShadowColor
        {
            get { return FShadowColor; }
            set { SetShadowColor(value); }
        }

        protected internal TColor ShadowBakColor
        {
            get { return RcShadowBakCol; }
            set { SetShadowBakColor(value); }
        }

        /// <summary>
        /// Refers to another TCustomRChart instance; the getter returns FUseDataOf as it is, and
        /// assignment goes through SetUseDataOf.
        /// </summary>
        protected internal TCustomRChart UseDataOf
        {
            get { return FUseDataOf; }
            set { SetUseDataOf(value); }
        }


        protected internal TFontStyles TextFontStyle
        {
            get { return FTextFontStyle; }
            set { SetTextFontStyle(value); }
        }

        protected internal TTextBkg TextBkStyle
        {
            get { return FTextBkStyle; }
            set { SetTextBkStyle(value); }
        }


        protected internal TColor TextBkColor
        {
            get { return FTextBkColor; }
            set { SetTextBkColor(value); }
        }


        protected internal TAlignment TextAlignment
        {
            get { return FTextAlignment; }
            set { SetTextAlignment(value); }
        }

        /// <summary>
        /// Redeclared with new at protected internal access; get and set both use base.OnClick, so
        /// a handler assigned here is the same one the base member holds.
        /// </summary>
        protected internal new TNotifyEvent OnClick
        {
            get { return base.OnClick; }
            set { base.OnClick = value; }
        }

        /// <summary>
        /// Defers entirely to the base class's answer for OnClick.
        /// </summary>
        protected internal new bool stored_OnClick()
        {
            return base.stored_OnClick();
        } //stored_OnClick

        protected internal new TNotifyEvent OnDblClick
        {
            get { return base.OnDblClick; }
            set { base.OnDblClick = value; }
        }

        protected internal new TDragDropEvent OnDragDrop
        {
            get { return base.OnDragDrop; }
            set { base.OnDragDrop = value; }
        }

        protected internal new TDragOverEvent OnDragOver
        {
            get { return base.OnDragOver; }
            set { base.OnDragOver = value; }
        }

        protected internal new TEndDragEvent OnEndDrag
        {
            get { return base.OnEndDrag; }
            set { base.OnEndDrag = value; }
        }

        protected internal new TMouseMoveEvent OnMouseMove
        {
            get { return base.OnMouseMove; }
            set { base.OnMouseMove = value; }
        }

        protected internal new TMouseEvent OnMouseDown
        {
            get { return base.OnMouseDown; }
            set { base.OnMouseDown = value; }
        }

        protected internal new TMouseEvent OnMouseUp
        {
            get { return base.OnMouseUp; }
            set { base.OnMouseUp = value; }
        }

        /// <summary>
        /// Browsable(false) hides this event from the designer's property browser. The add accessor
        /// keeps only one handler: adding h1 and then h2 leaves just h2 in FOnMouseEnter.
        /// </summary>
        [Browsable(false)]
        protected internal event TNotifyEvent OnMouseEnter
            {
            add { FOnMouseEnter = value; }
            // Clears the field only when the passed handler is the one stored; after h2 has
            // replaced h1, removing h1 leaves h2 in place, and removing h2 sets the field to null.
            remove { if (FOnMouseEnter==value) FOnMouseEnter=null; }
            }
        

        [Browsable(false)]
        protected internal event TNotifyEvent OnMouseLeave
            {
            add { FOnMouseLeave = value; }
            remove { if (FOnMouseLeave==value) FOnMouseLeave=null; }
            }
        

        protected internal new TKeyEvent OnKeyDown
        {
            get { return base.OnKeyDown; }
            set { base.OnKeyDown = value; }
        }

        protected internal new TKeyEvent OnKeyUp
        {
            get { return base.OnKeyUp; }
            set { base.OnKeyUp = value; }
        }

        protected internal new TKeyPressEvent OnKeyPress
        {
            get { return base.OnKeyPress; }
            set { base.OnKeyPress = value; }
        }

        /// <summary>
        /// Uses the same single-handler scheme as OnMouseEnter, stored in FOnMMvInChart; each
        /// chart-specific event below has its own field handled the same way.
        /// </summary>
        [Browsable(false)]
        protected internal event TMouseMoveInChartEvent OnMouseMoveInChart
        {
            add { FOnMMvInChart = value; }
            remove { if (FOnMMvInChart==value) FOnMMvInChart=null; }
        }

        [Browsable(false)]
        protected internal event TRubberBandEvent OnRubberBand
        {
            add { FOnRubberband = value; }
            remove { if (FOnRubberband==value) FOnRubberband=null; }
        }
        
        [Browsable(false)]
        protected internal event TZoomPanEvent OnZoomPan
        {
            add { FOnZoomPan = value; }
            remove { if (FOnZoomPan==value) FOnZoomPan=null; }
        }

        [Browsable(false)]
        protected internal event TScaleTickDrawnEvent OnScaleTickDrawn
        {
            add { FOnScaleTickDrawn = value; }
            remove { if (FOnScaleTickDrawn==value) FOnScaleTickDrawn=null; }
        }

        /// <summary>
        /// OnBeforeRenderData, OnDataRendered and OnScalesRendered share the TRenderEvent type but
        /// keep separate fields, so assigning a handler to one does not replace the others.
        /// </summary>
        [Browsable(false)]
        protected internal event TRenderEvent OnBeforeRenderData
        {
            add { FOnBefRenderData = value; }
            remove { if (FOnBefRenderData==value) FOnBefRenderData=null; }
        }

        [Browsable(false)]
        protected internal event TRenderEvent OnDataRendered
        {
            add { FOnDataRendered = value; }
            remove { if (FOnDataRendered==value) FOnDataRendered=null; }
        }

        [Browsable(false)]
        protected internal event TRenderEvent OnScalesRendered
        {
            add { FOnScalesRendered = value; }
            remove { if (FOnScalesRendered==value) FOnScalesRendered=null; }
        }

        /// <summary>
        /// Forwards to base.OnStartDrag like the other redeclared drag events.
        /// </summary>
        protected internal new TStartDragEvent OnStartDrag
        {
            get { return base.OnStartDrag; }
            set { base.OnStartDrag = value; }
        }

        [Browsable(false)]
        protected internal event TCrossHairMoveEvent OnCrossHairMove
        {
            add { FOnCrossHMove = value; }
            remove { if (FOnCrossHMove==value) FOnCrossHMove=null; }
        }

        [Browsable(false)]
        protected internal event TTextLabelMoveEvent OnTextLabelMove
        {
            add { FOnTxtLblMove = value; }
            remove { if (FOnTxtLblMove==value) FOnTxtLblMove=null; }
        }

        /// <summary>
        /// OnCanResize and OnResize forward to base like the other redeclared events, so their
        /// handlers are kept in the base control's members, not in fields of this class.
        /// </summary>
        protected internal new TCanResizeEvent OnCanResize
        {
            get { return base.OnCanResize; }
            set { base.OnCanResize = value; }
        }

        protected internal new TNotifyEvent OnResize
        {
            get { return base.OnResize; }
            set { base.OnResize = value; }
        }

    }  // TCustomRChart

}  // EvsaDex
