// Stand-in for more of the VCL Controls unit (Borland.Vcl): the drag, wheel and resize events a
// control publishes (kept, never raised: the host has no drag and drop and no wheel), the mouse
// enter/leave notifications the host sends when the mouse moves onto or off a child control,
// a control's Name and ComponentState, CreateWnd (called once when a windowed control first gets a parent, as the VCL creates its
// window then), and TCustomControl's class reference.
using System.ComponentModel;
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
    public delegate void TMouseWheelEvent(object Sender, TShiftState Shift, int WheelDelta, TPoint MousePos, ref bool Handled);
    public delegate void TMouseWheelUpDownEvent(object Sender, TShiftState Shift, TPoint MousePos, ref bool Handled);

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
        public TMouseWheelEvent OnMouseWheel { get; set; }
        public TMouseWheelUpDownEvent OnMouseWheelUp { get; set; }
        public TMouseWheelUpDownEvent OnMouseWheelDown { get; set; }
        public TDragKind DragKind { get; set; }
        public TCursor DragCursor { get; set; } = TCursor.crDrag;
        public TDragMode DragMode { get; set; }
        public string Name { get => TComponentHelper.GetName(this); set => TComponentHelper.SetName(this, value); }
        public TComponentState ComponentState => TComponentHelper.get_ComponentState(this);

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

    public partial class TCustomControl
    {
        /// <summary>The class reference (metaclass) of TCustomControl; each derived control's class reference derives from it.</summary>
        public class __ne1bc425ae503256f31391d25 : __na21253d601aa31a4612b438b
        {
            public static __ne1bc425ae503256f31391d25 __nb235c1e93c71e7796b98d39c = new __ne1bc425ae503256f31391d25();

            public __ne1bc425ae503256f31391d25() { FInstanceTypeHandle = typeof(TCustomControl).TypeHandle; }

            /// <summary>The virtual constructor.</summary>
            public virtual object __n44d8890f883820620ec58307(Component AOwner) => new TCustomControl(AOwner);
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
