// Stand-in for the VCL Dialogs unit's MessageDlg: there is no one to show a message box to, so it
// answers as a user who presses OK, the one button its callers offer.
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
        /// <summary>The answer to a message box of Msg with the Buttons: OK when it is offered.</summary>
        public static int MessageDlg(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx)
        {
            if ((Buttons & TMsgDlgButtons.mbOK) != 0) return (int)TModalResult.mrOk;
            return (int)TModalResult.mrNone;
        }
    }
}
