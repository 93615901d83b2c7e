// Stand-in for the Borland VCL Forms unit: TForm (a windowed control to put controls on) and
// TApplication, whose ProcessMessages sends the timer messages that are due and carries out the
// repaints that Invalidate queued.
using System.Collections.Generic;
using System.ComponentModel;

namespace Borland.Vcl
{
    public partial class TForm : TWinControl
    {
        public string Caption { get; set; } = "";

        public TForm(Component AOwner) : base(AOwner)
        {
            SetBounds(0, 0, 320, 240);
        }
    }

    public partial class TApplication : Component
    {
        private readonly List<TControl> FInvalid = new List<TControl>();

        /// <summary>Queues a repaint of the control (done by ProcessMessages).</summary>
        internal void Invalidate(TControl AControl)
        {
            lock (FInvalid) if (!FInvalid.Contains(AControl)) FInvalid.Add(AControl);
        }

        /// <summary>Repaints the control now if a repaint of it is queued.</summary>
        internal void PaintPending(TControl AControl)
        {
            bool pending;
            lock (FInvalid) pending = FInvalid.Remove(AControl);
            if (pending) AControl.Repaint();
        }

        /// <summary>
        /// Delivers the posted input messages, then carries out the queued repaints: each control's
        /// topmost parent repaints it with its siblings.
        /// </summary>
        public void ProcessMessages()
        {
            DeliverPosted();
            WinTimers.Dispatch();
            var tops = new List<TControl>();
            lock (FInvalid)
            {
                foreach (TControl c in FInvalid)
                {
                    TControl top = c;
                    while (top.Parent != null) top = top.Parent;
                    if (!tops.Contains(top)) tops.Add(top);
                }
                FInvalid.Clear();
            }
            foreach (TControl c in tops)
                if (!c.Disposed_) c.Repaint();
        }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Forms
    {
        public static readonly TApplication Application = new TApplication();

        /// <summary>The shift state of a mouse message's MK_ flags.</summary>
        public static TShiftState KeysToShiftState(ushort Keys)
        {
            TShiftState s = 0;
            if ((Keys & 4) != 0) s |= TShiftState.ssShift;
            if ((Keys & 8) != 0) s |= TShiftState.ssCtrl;
            if ((Keys & 1) != 0) s |= TShiftState.ssLeft;
            if ((Keys & 2) != 0) s |= TShiftState.ssRight;
            if ((Keys & 16) != 0) s |= TShiftState.ssMiddle;
            return s;
        }
    }
}
