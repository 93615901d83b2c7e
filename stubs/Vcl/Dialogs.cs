// Stand-in for the VCL Dialogs and Controls units' file dialogs (Borland.Vcl): the host has no
// dialog to show, so the save dialog answers as a user who accepts the proposed file name.
// The modal results and CommDlg.CommDlgExtendedError.
using System.ComponentModel;

namespace Borland.Vcl
{
    public enum TModalResult { mrNone, mrOk, mrCancel, mrAbort, mrRetry, mrIgnore, mrYes, mrNo }

    public partial class TCommonDialog : Component
    {
        public TCommonDialog(Component AOwner) { TComponentHelper.Create(this, AOwner); }

        public virtual bool Execute() => false;

        public void Free() => Dispose();
    }

    public partial class TOpenDialog : TCommonDialog
    {
        public string Filter = "";
        public string Title = "";
        public string InitialDir = "";
        public string FileName = "";

        public TOpenDialog(Component AOwner) : base(AOwner) { }

        /// <summary>The user accepts the proposed name: OK when there is one, Cancel when it is empty.</summary>
        public override bool Execute() => !string.IsNullOrEmpty(FileName);
    }

    public partial class TSaveDialog : TOpenDialog
    {
        public TSaveDialog(Component AOwner) : base(AOwner) { }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class CommDlg
    {
        /// <summary>The error of the last dialog: none, as a dialog that was accepted or cancelled.</summary>
        public static uint CommDlgExtendedError() => 0;
    }
}
