// Stand-in for more of the VCL Controls unit (Borland.Vcl): a control's drag cursor, drag kind and
// mode, its control style set, component name and Hint's stored flag, and its drag, dock,
// context-popup and mouse-enter/leave events. The host has no desktop to drag on or pointer to
// track: the settings and handlers are kept for the code that reads them.
using System;
using System.ComponentModel;

namespace Borland.Vcl
{
    public enum TCursor : short { crDefault = 0, crDrag = -12 }

    public enum TDragKind { dkDrag, dkDock }

    public enum TDragMode { dmManual, dmAutomatic }

    public enum TDragState { dsDragEnter, dsDragLeave, dsDragMove }

    [Flags]
    public enum TControlStyle { csAcceptsControls = 1, csCaptureMouse = 2, csClickEvents = 8, csOpaque = 64 }

    public partial class TDragObject : MarshalByRefObject { }
    public partial class TDragDockObject : TDragObject { }

    public delegate void TDragDropEvent(object Sender, object Source, int X, int Y);
    public delegate void TDragOverEvent(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept);
    public delegate void TEndDragEvent(object Sender, object Target, int X, int Y);
    public delegate void TStartDragEvent(object Sender, ref TDragObject DragObject);
    public delegate void TStartDockEvent(object Sender, ref TDragDockObject DragObject);
    public delegate void TContextPopupEvent(object Sender, TPoint MousePos, ref bool Handled);

    public partial class TControl
    {
        public TCursor DragCursor { get; set; } = TCursor.crDrag;
        public TDragKind DragKind { get; set; }
        public TDragMode DragMode { get; set; }
        public TControlStyle ControlStyle { get; set; } = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents;
        public string Name { get { return TComponentHelper.GetName(this); } set { TComponentHelper.SetName(this, value); } }
        public bool stored_Hint() => Hint != "";

        public TContextPopupEvent OnContextPopup { get; set; }
        public TDragDropEvent OnDragDrop { get; set; }
        public TDragOverEvent OnDragOver { get; set; }
        public TEndDragEvent OnEndDock { get; set; }
        public TEndDragEvent OnEndDrag { get; set; }
        public TNotifyEvent OnMouseEnter { get; set; }
        public TNotifyEvent OnMouseLeave { get; set; }
        public TStartDockEvent OnStartDock { get; set; }
        public TStartDragEvent OnStartDrag { get; set; }
    }
}
