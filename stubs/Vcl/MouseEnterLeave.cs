// Stand-in for more of the VCL Controls unit (Borland.Vcl): the mouse enter/leave notifications the
// host sends when the mouse moves onto or off a child control (they raise OnMouseEnter and
// OnMouseLeave), the record of a message with no parameters, and the set test of a ComponentState.
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
    /// <summary>A message with no parameters (WM_GETDLGCODE): only its result.</summary>
    public partial class TWMNoParams
    {
        public int Result;
    }

    public partial class TControl
    {
        [MessageMethod(Messages.CM_MOUSEENTER)]
        public virtual void CMMouseEnter(ref TMessage msg) => OnMouseEnter?.Invoke(this);

        [MessageMethod(Messages.CM_MOUSELEAVE)]
        public virtual void CMMouseLeave(ref TMessage msg) => OnMouseLeave?.Invoke(this);

        /// <summary>The default handling of a message record given as an object: none.</summary>
        public virtual void DefaultHandler(ref object Message) { }
    }

    public partial class TWinControl
    {
        private TControl FMouseControl;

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
