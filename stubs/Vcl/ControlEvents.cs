// Stand-in for more of the VCL Controls unit (Borland.Vcl): the drag and resize events a
// control publishes (kept, never raised: the host has no drag and drop), the mouse
// enter/leave notifications the host sends when the mouse moves onto or off a child control,
// CreateWnd (called once when a windowed control first gets a parent, as the VCL creates its
// window then), and the set test of a ComponentState.
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
    public enum TDragMode { dmManual, dmAutomatic }
    public enum TDragKind { dkDrag, dkDock }
    public enum TDragState { dsDragEnter, dsDragLeave, dsDragMove }

    public partial class TDragObject { }

    public delegate void TDragDropEvent(object Sender, object Source, int X, int Y);
    public delegate void TDragOverEvent(object Sender, object Source, int X, int Y, TDragState State, ref bool Accept);
    public delegate void TEndDragEvent(object Sender, object Target, int X, int Y);
    public delegate void TStartDragEvent(object Sender, ref TDragObject DragObject);
    public delegate void TCanResizeEvent(object Sender, ref int NewWidth, ref int NewHeight, ref bool Resize);

    /// <summary>A message with no parameters (WM_GETDLGCODE): only its result.</summary>
    public partial class TWMNoParams
    {
        public int Msg;
        public int Result;
    }

    public partial class TControl
    {
        public TDragDropEvent OnDragDrop { get; set; }
        public TDragOverEvent OnDragOver { get; set; }
        public TEndDragEvent OnEndDrag { get; set; }
        public TStartDragEvent OnStartDrag { get; set; }
        public TCanResizeEvent OnCanResize { get; set; }
        public TDragKind DragKind { get; set; }
        public TCursor DragCursor { get; set; } = TCursor.crDrag;
        public TDragMode DragMode { get; set; }

        [MessageMethod(Messages.CM_MOUSEENTER)]
        public virtual void CMMouseEnter(ref TMessage msg) { }

        [MessageMethod(Messages.CM_MOUSELEAVE)]
        public virtual void CMMouseLeave(ref TMessage msg) { }

        /// <summary>The default handling of a message record given as an object: none.</summary>
        public virtual void DefaultHandler(ref object Message) { }
    }

    public partial class TWinControl
    {
        private bool FWndCreated;
        private TControl FMouseControl;

        /// <summary>Creates the window (once): here only the notification a control overrides.</summary>
        protected internal virtual void CreateWnd() { }

        internal void HandleNeeded()
        {
            if (FWndCreated) return;
            FWndCreated = true;
            CreateWnd();
        }

        /// <summary>The mouse is over child c (null: none): the child it left gets CM_MOUSELEAVE, the new one CM_MOUSEENTER.</summary>
        internal void MouseOver(TControl c)
        {
            if (c == FMouseControl) return;
            TControl old = FMouseControl;
            FMouseControl = c;
            old?.Perform(Messages.CM_MOUSELEAVE, 0, 0);
            c?.Perform(Messages.CM_MOUSEENTER, 0, 0);
        }
    }
}

namespace Borland.Vcl
{
    public static partial class TComponentStateHelper
    {
        /// <summary>State in S (the set test 'in').</summary>
        public static bool Contains(this TComponentState S, TComponentState State) => (S & State) == State;
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Messages
    {
        public const int CM_MOUSEENTER = 0xB013;
        public const int CM_MOUSELEAVE = 0xB014;
    }
}
