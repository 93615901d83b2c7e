using Borland.Vcl;

namespace BelsaRel
{
    /// <summary>
    /// What a drag with the left mouse button does in a chart. Pan (Simple) and box zoom work on
    /// both axes (WiVi), on X only (Wi) or on Y only (Vi); GrabZAndScul stretches the ranges
    /// around their centre; CrossHairSet and TxtLabelSet drag the nearest crosshair or text label;
    /// RubberBand draws a box and reports it (OnRubberBand) without zooming. The 3D plots rotate,
    /// zoom and pan their view. The other names are the same modes as other parts spell them (the
    /// map's am* ones: its pan, zoom in/out and zoom window, and RubberBand to measure a range).
    /// </summary>
    public enum TMouseActMode
    {
        mamNone, mamSimpleWiVi, mamSimpleWi, mamSimpleVi, mamBoxZoomWiVi, mamBoxZoomWi, mamBoxZoomVi,
        mamGrabZoom, mamGrabZAndScul, mamCrossHairSet, mamTxtLabelSet, mamRubberBand,
        mamRotate, mamRotateX, mamRotateZ, mamZoom, mamPan, mamRotateZoom,
        cmmZoom = mamSimpleWiVi, cmmPan = mamSimpleWi, cmmPanVert = mamSimpleVi,
        mactrot = mamRotate, mactzoom = mamZoom, mactxy = mamPan, mactrotzoom = mamRotateZoom,
        amNone = mamNone, amPan = mamSimpleWiVi, amPanX = mamSimpleWi, amPanY = mamSimpleVi,
        amZoomInOut = mamGrabZAndScul, amZoomWindow = mamBoxZoomWiVi, amMeasureRange = mamRubberBand
    }

    /// <summary>Which lines of a crosshair are drawn.</summary>
    public enum TCrossHMode { chmOff, chmHoriz, chmVert, chmHAndV, chmNone = chmOff, cm_CrossHOff = chmOff }

    /// <summary>State of MouseBox: idle, waiting for the anchor, dragging, box finished.</summary>
    public enum TMouseBoxState
    {
        mbxNone, mbxFirstVisit, mbxGotAnchor, mbsEnd,
        mbsDead = mbxNone, mbsInit = mbxFirstVisit, mbsActive = mbxGotAnchor,
        bsInactive = mbxNone, bsRequested = mbxFirstVisit, bsDrawing = mbxGotAnchor, bsDone = mbsEnd
    }

    /// <summary>State of a box zoom: waiting for a press, or anchored and dragging.</summary>
    public enum TZoomState
    {
        zsStandby, zsGotWindAnchor, zsDead = zsStandby, zsInitialized = zsGotWindAnchor, zsIdle = zsStandby, zsZooming = zsGotWindAnchor
    }

    /// <summary>The chart's shadow: in the user's colour, or black bands towards the edges.</summary>
    public enum TShadowStyle { shsUserDef, shsReversedAltitude }

    /// <summary>The box around a 3D plot: none, its edges, or shaded faces.</summary>
    public enum TBoundingBox { Invisible, Wire, Full, bbNone = Invisible, bbLines = Wire, bbFaces = Full }

    public delegate void TZoomPanEvent(object Sender);

    /// <summary>The box drawn with the mouse, in data units of Layer.</summary>
    public delegate void TRubberBandEvent(object Sender, int Layer, double LoX, double LoY, double HiX, double HiY);

    /// <summary>A crosshair of a chart: its position in data units of its layer and how it is drawn.</summary>
    public partial class TCrossHair : TPersistent
    {
        private double FPosX, FPosY;
        private TCrossHMode FMode;
        private int FLayer = 1, FLineWid = 1;
        private TColor FColor = TColor.clBlack;
        private TPenStyle FLineType = TPenStyle.psSolid;

        public TNotifyEvent OnChange { get; set; }

        private void Changed() => OnChange?.Invoke(this);

        public double PosX { get { return FPosX; } set { FPosX = value; Changed(); } }
        public double PosY { get { return FPosY; } set { FPosY = value; Changed(); } }
        public TCrossHMode Mode { get { return FMode; } set { FMode = value; Changed(); } }
        /// <summary>The layer (1 or 2) whose data units PosX/PosY are in.</summary>
        public int Layer { get { return FLayer; } set { if (value >= 1 && value <= 2) { FLayer = value; Changed(); } } }
        public TColor Color { get { return FColor; } set { FColor = value; Changed(); } }
        public int LineWid { get { return FLineWid; } set { FLineWid = value; Changed(); } }
        public TPenStyle LineType { get { return FLineType; } set { FLineType = value; Changed(); } }

        protected internal override void AssignTo(System.MarshalByRefObject Dest)
        {
            if (Dest is TCrossHair d)
            {
                d.FPosX = FPosX; d.FPosY = FPosY; d.FMode = FMode; d.FLayer = FLayer;
                d.FColor = FColor; d.FLineWid = FLineWid; d.FLineType = FLineType;
                d.Changed();
            }
            else base.AssignTo(Dest);
        }
    }

    public partial class TDTLabel
    {
        /// <summary>Copies the date/time settings to another TDTLabel, then raises its OnChange.</summary>
        protected internal override void AssignTo(System.MarshalByRefObject Dest)
        {
            if (Dest is TDTLabel d)
            {
                d.FTimeFormat = FTimeFormat; d.FDateSeparator = FDateSeparator; d.FTimeSeparator = FTimeSeparator;
                d.FYearLength = FYearLength; d.FMonthName = FMonthName; d.FDateForTime = FDateForTime; d.FDateOrder = FDateOrder;
                d.Changed();
            }
            else base.AssignTo(Dest);
        }
    }
}

namespace BelsaRel
{
    public partial class TCustomTextLabel
    {
        /// <summary>The class reference of TCustomTextLabel as the 002 labels name it.</summary>
        public class TCustomTextLabelClass : MetaTCustomTextLabel
        {
            public static MetaTCustomTextLabel Instance => MetaTCustomTextLabel.Instance;
        }
    }
}
