// Stand-in for more of the Borland VCL Controls unit (Borland.Vcl): the published properties and events of TControl and TWinControl that the grids and edit boxes pass on (kept as set: no desktop stands behind them), the input focus (one focused windowed control, told by WM_SETFOCUS/WM_KILLFOCUS), WM_MOUSEWHEEL (raising the wheel events of ControlEvents.cs), and the types of these properties.
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
    public enum TBiDiMode { bdLeftToRight, bdRightToLeft, bdRightToLeftNoAlign, bdRightToLeftReadingOnly }
    public enum TBorderStyle { bsNone, bsSingle }

    /// <summary>The position of a control in its parent's tab order (-1..32767).</summary>
    public struct TTabOrder
    {
        private short FValue;
        public static implicit operator int(TTabOrder t) => t.FValue;
        public static implicit operator TTabOrder(int v) => new TTabOrder { FValue = (short)v };
    }

    /// <summary>A help context number.</summary>
    public struct THelpContext
    {
        private int FValue;
        public static implicit operator int(THelpContext h) => h.FValue;
        public static implicit operator THelpContext(int v) => new THelpContext { FValue = v };
    }

    public partial class TControl
    {
        private TBiDiMode FBiDiMode;
        private bool FParentBiDiMode = true;

        public bool stored_Name() => true;
        public object Tag { get => TComponentHelper.GetTag(this); set => TComponentHelper.SetTag(this, value); }
        public TBiDiMode BiDiMode { get => FBiDiMode; set { FBiDiMode = value; FParentBiDiMode = false; } }
        public bool ParentBiDiMode { get => FParentBiDiMode; set => FParentBiDiMode = value; }
        public bool stored_BiDiMode() => !FParentBiDiMode;
        public THelpContext HelpContext { get; set; }
        public bool stored_HelpContext() => HelpContext != 0;
        public bool stored_Color() => !ParentColor;
        public int ClientWidth => Width;
        public int ClientHeight => Height;

        public void Show() => Visible = true;
        public void Hide() => Visible = false;

        /// <summary>The client origin on the screen: the control's position plus its parents' (a form's Left/Top are its screen position).</summary>
        public TPoint GetClientOrigin()
        {
            TPoint p = default;
            for (TControl c = this; c != null; c = c.Parent)
            {
                p.X += c.Left;
                p.Y += c.Top;
            }
            return p;
        }

        /// <summary>OnMouseWheel first; if it leaves the wheel unhandled, DoMouseWheelDown or DoMouseWheelUp.</summary>
        protected internal virtual bool DoMouseWheel(TShiftState Shift, int WheelDelta, TPoint MousePos)
        {
            bool handled = false;
            OnMouseWheel?.Invoke(this, Shift, WheelDelta, MousePos, ref handled);
            if (!handled)
                handled = WheelDelta < 0 ? DoMouseWheelDown(Shift, MousePos) : DoMouseWheelUp(Shift, MousePos);
            return handled;
        }

        protected internal virtual bool DoMouseWheelDown(TShiftState Shift, TPoint MousePos)
        {
            bool handled = false;
            OnMouseWheelDown?.Invoke(this, Shift, MousePos, ref handled);
            return handled;
        }

        protected internal virtual bool DoMouseWheelUp(TShiftState Shift, TPoint MousePos)
        {
            bool handled = false;
            OnMouseWheelUp?.Invoke(this, Shift, MousePos, ref handled);
            return handled;
        }

        /// <summary>WM_MOUSEWHEEL: WParam holds the MK_ keys (low word) and the signed delta (high word), LParam the point.</summary>
        [MessageMethod(Messages.WM_MOUSEWHEEL)]
        protected internal void WMMouseWheel(ref TMessage Message)
        {
            TPoint p = default;
            p.X = (short)(Message.LParam & 0xFFFF);
            p.Y = (short)(Message.LParam >> 16);
            Message.Result = DoMouseWheel(Forms.KeysToShiftState((ushort)Message.WParam), (short)(Message.WParam >> 16), p) ? 1 : 0;
        }
    }

    public partial class TWinControl
    {
        private static TWinControl FFocused;
        private bool FCtl3D = true, FParentCtl3D = true;

        public TNotifyEvent OnEnter { get; set; }
        public TNotifyEvent OnExit { get; set; }
        public TTabOrder TabOrder { get; set; } = -1;
        public bool TabStop { get; set; }
        public bool DoubleBuffered { get; set; }
        public bool Ctl3D { get => FCtl3D; set { FCtl3D = value; FParentCtl3D = false; } }
        public bool ParentCtl3D { get => FParentCtl3D; set => FParentCtl3D = value; }
        public bool stored_Ctl3D() => !FParentCtl3D;

        /// <summary>The windowed control that has the input focus, if any.</summary>
        public static TWinControl FocusedControl => FFocused;

        public bool Focused() => FFocused == this;

        /// <summary>Takes the focus: the control that had it gets WM_KILLFOCUS and OnExit, this one WM_SETFOCUS and OnEnter.</summary>
        public virtual void SetFocus()
        {
            TWinControl old = FFocused;
            if (old == this) return;
            FFocused = this;
            if (old != null)
            {
                old.Perform(Messages.WM_KILLFOCUS, 0, 0);
                old.OnExit?.Invoke(old);
                old.Invalidate();
            }
            Perform(Messages.WM_SETFOCUS, 0, 0);
            OnEnter?.Invoke(this);
            Invalidate();
        }

        /// <summary>A control losing its parent loses the focus too.</summary>
        internal void DropFocus()
        {
            if (FFocused == this) FFocused = null;
        }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Controls
    {
        /// <summary>The key messages a parent reflects to the control they are for (CN_BASE + WM_KEYDOWN/WM_KEYUP).</summary>
        public const int CN_KEYDOWN = 0xBD00;
        public const int CN_KEYUP = 0xBD01;
    }

    public sealed partial class Messages
    {
        public const int WM_SETFOCUS = 0x0007;
        public const int WM_KILLFOCUS = 0x0008;
        public const int WM_CLOSE = 0x0010;
        public const int WM_NEXTDLGCTL = 0x0028;
        public const int WM_MOUSEWHEEL = 0x020A;
    }
}
