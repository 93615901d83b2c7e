using Borland.Vcl;

namespace CyvaLia
{
    public enum TGaugeOrientation { goHorizontal, goVertical }

    /// <summary>The gauge background: plain, a gradient across or along, or a band bright in the middle.</summary>
    public enum TGaugeBackground { gbPlain, gbVertGrad, gbHorizGrad, gbVertMidBand, gbHorizMidBand }

    /// <summary>How the gauge marks its value: a thread, triangles, a band from the start or from GaugeZero, or a bar.</summary>
    public enum TGaugeIndexMode { gimThread, gimTriangle, gimThreadTriangle, gimThreadTwoTriangles, gimBand, gimDualColorBand, gimBar }

    /// <summary>The mouse moved over the gauge: whether it is inside the scale area and the scale value under it.</summary>
    public delegate void TMouseMoveInGaugeEvent(object Sender, bool InGauge, TShiftState Shift, double RMousePos);
}
