// Stand-in for the VCL Controls unit's mouse-wheel events (Borland.Vcl): their types and the
// properties a control publishes them under. The host sends no wheel messages, so they are not raised.
namespace Borland.Vcl
{
    public delegate void TMouseWheelEvent(object Sender, TShiftState Shift, int WheelDelta, TPoint MousePos, ref bool Handled);
    public delegate void TMouseWheelUpDownEvent(object Sender, TShiftState Shift, TPoint MousePos, ref bool Handled);

    public partial class TControl
    {
        public TMouseWheelEvent OnMouseWheel { get; set; }
        public TMouseWheelUpDownEvent OnMouseWheelUp { get; set; }
        public TMouseWheelUpDownEvent OnMouseWheelDown { get; set; }
    }
}
