using System;
using System.Runtime.InteropServices;

namespace SyriTia.Units {
	public delegate void TNumericFeedback (Int32 ActValue);

	public delegate void TStringFeedback (String astringvalue);

	public delegate void TScanFilesFeedback (String UserDir, Int32 FilesFoundTillNow);

	public delegate void TFileCopyFeedBack (String FileName);

	public delegate void TTreeCopyFeedBack (Int32 NrOfFilesYetCopied);

	public delegate void TOnFileSelectEvent (Object Sender, String PathName);

	/// <summary>
	/// The file name goes to unmanaged code as an ANSI string.
	/// </summary>
	public delegate Int32 TOnFileCheckEvent (
		[MarshalAs(UnmanagedType.LPStr)] String PathFileName );

	/// <summary>
	/// Return true to allow overwriting PathName.
	/// </summary>
	public delegate Boolean TOnOverwriteEvent (Object Sender, String PathName, Boolean CopyHidden);
}
