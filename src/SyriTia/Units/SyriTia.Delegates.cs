using System;
using System.Runtime.InteropServices;

namespace SyriTia.Units {
	public delegate void TNumericFeedback (Int32 ActValue);

	public delegate void TStringFeedback (String astringvalue);

	public delegate void TScanFilesFeedback (String UserDir, Int32 FilesFoundTillNow);

	public delegate void TFileCopyFeedBack (String FileName);

	public delegate void TTreeCopyFeedBack (Int32 NrOfFilesYetCopied);

	public delegate void TOnFileSelectEvent (Object Sender, String Params, ref Borland.Vcl.TModalResult Reply, ref String FileName);

	public delegate void TOnFileCheckEvent (Object Sender, String FileName, ref Boolean Exists);

	/// <summary>
	/// Set Reply to mrYes to overwrite FileName, mrNo to choose again, mrCancel to give up.
	/// </summary>
	public delegate void TOnOverwriteEvent (Object Sender, String FileName, ref Borland.Vcl.TModalResult Reply);
}
