// Stand-in for more of the Borland VCL Forms unit: modal forms and the host's input. The host (a test) posts input with Application.PostInput before it opens a modal form or popup menu; ShowModal delivers it until the form has a ModalResult: key messages to the focused control (a Tab key moves the focus to the next control, as in a dialog), WM_CLOSE to the form, mouse messages to the form (which passes them to its control under the point). A modal form whose input runs out is closed as by a user who closes its window (mrCancel). Popup menus read the same input (Menus.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
    public partial class TApplication
    {
        private readonly Queue<TMessage> FInput = new Queue<TMessage>();

        /// <summary>Queues input for the next modal form or menu, as a user would give it.</summary>
        public void PostInput(int Msg, int WParam, int LParam)
        {
            lock (FInput) FInput.Enqueue(new TMessage { Msg = Msg, WParam = WParam, LParam = LParam });
        }

        /// <summary>The next posted input, if any.</summary>
        internal bool TakeInput(out TMessage M)
        {
            lock (FInput) return FInput.TryDequeue(out M);
        }
    }

    public partial class TForm
    {
        private bool FModal;

        public TModalResult ModalResult { get; set; }

        /// <summary>A modal form closes with mrCancel; any other form is hidden.</summary>
        public void Close()
        {
            if (FModal) ModalResult = TModalResult.mrCancel;
            else Visible = false;
        }

        /// <summary>Shows the form and delivers the posted input to it until it has a ModalResult, which it returns.</summary>
        public int ShowModal()
        {
            TWinControl before = FocusedControl;
            FModal = true;
            ModalResult = TModalResult.mrNone;
            Visible = true;
            SelectNext(null);
            try
            {
                while (ModalResult == TModalResult.mrNone)
                {
                    Forms.Application.ProcessMessages();
                    if (Forms.Application.TakeInput(out TMessage m)) Deliver(m);
                    else Close();
                }
            }
            finally
            {
                FModal = false;
                Visible = false;
                if (before != null) before.SetFocus();
                else if (Contains(FocusedControl)) FocusedControl.DropFocus();
            }
            return (int)ModalResult;
        }

        private void Deliver(TMessage m)
        {
            bool key = m.Msg == Messages.WM_KEYDOWN || m.Msg == Messages.WM_KEYUP || m.Msg == Messages.WM_CHAR;
            if (m.Msg == Messages.WM_KEYDOWN && m.WParam == Windows.VK_TAB) Perform(Messages.WM_NEXTDLGCTL, 0, 0);
            else if (key && Contains(FocusedControl)) FocusedControl.Perform(m.Msg, m.WParam, m.LParam);
            else Perform(m.Msg, m.WParam, m.LParam);
        }

        private bool Contains(TControl c)
        {
            for (; c != null; c = c.Parent)
                if (c == this) return true;
            return false;
        }

        [MessageMethod(Messages.WM_CLOSE)]
        protected internal void WMClose(ref TMessage Message) => Close();

        [MessageMethod(Messages.WM_NEXTDLGCTL)]
        protected internal void WMNextDlgCtl(ref TMessage Message) => SelectNext(FocusedControl);

        /// <summary>Focuses the control after Current in the tab order (TabOrder, then the order of creation), or the first one.</summary>
        private void SelectNext(TWinControl Current)
        {
            var found = new List<TWinControl>();
            AddTabStops(this, found);
            if (found.Count == 0) return;
            List<TWinControl> list = found.OrderBy(w => (int)w.TabOrder).ToList();
            int i = list.IndexOf(Current);
            list[(i + 1) % list.Count].SetFocus();
        }

        private static void AddTabStops(TWinControl Parent, List<TWinControl> List)
        {
            for (int i = 0; i < Parent.ControlCount; i++)
                if (Parent.get_Controls(i) is TWinControl w && w.Visible && w.Enabled)
                {
                    if (w.TabStop) List.Add(w);
                    AddTabStops(w, List);
                }
        }
    }
}
