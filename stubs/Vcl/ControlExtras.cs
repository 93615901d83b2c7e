// Stand-in for more of the VCL Controls unit (Borland.Vcl), beside ControlEvents.cs: a control's drag
// kind, Hint's stored flag, and its dock, context-popup and mouse-enter/leave events. The host has
// no desktop to dock on: those settings and handlers are kept for the code that reads them (mouse
// enter/leave are raised from the host's CM_MOUSEENTER/CM_MOUSELEAVE, MouseEnterLeave.cs).
namespace Borland.Vcl
{
    public enum TDragKind { dkDrag, dkDock }

    public partial class TDragDockObject : TDragObject { }

    public delegate void TStartDockEvent(object Sender, ref TDragDockObject DragObject);
    public delegate void TContextPopupEvent(object Sender, TPoint MousePos, ref bool Handled);

    public partial class TControl
    {
        public TDragKind DragKind { get; set; }
        public bool stored_Hint() => Hint != "";

        public TContextPopupEvent OnContextPopup { get; set; }
        public TEndDragEvent OnEndDock { get; set; }
        public TNotifyEvent OnMouseEnter { get; set; }
        public TNotifyEvent OnMouseLeave { get; set; }
        public TStartDockEvent OnStartDock { get; set; }
    }
}
