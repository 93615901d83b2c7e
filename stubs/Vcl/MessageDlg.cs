// Stand-in for the VCL Dialogs unit's MessageDlg: there is no one to show a message box to, so it
// answers as a user who presses the first button offered.
namespace Borland.Vcl
{
    public enum TMsgDlgType { mtWarning, mtError, mtInformation, mtConfirmation, mtCustom }

    [System.Flags]
    public enum TMsgDlgButtons { mbYes = 1, mbNo = 2, mbOK = 4, mbCancel = 8, mbAbort = 16, mbRetry = 32, mbIgnore = 64 }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Dialogs
    {
        /// <summary>The answer to a message box of Msg with the Buttons: the modal result of the first button.</summary>
        public static int MessageDlg(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx)
        {
            if ((Buttons & TMsgDlgButtons.mbYes) != 0) return (int)TModalResult.mrYes;
            if ((Buttons & TMsgDlgButtons.mbOK) != 0) return (int)TModalResult.mrOk;
            if ((Buttons & TMsgDlgButtons.mbCancel) != 0) return (int)TModalResult.mrCancel;
            return (int)TModalResult.mrNone;
        }
    }
}
