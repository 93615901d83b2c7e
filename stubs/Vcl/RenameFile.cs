// Stand-in for the VCL SysUtils unit's RenameFile (Borland.Vcl.Units.SysUtils), on the file names as
// FileSearch.cs maps them.
using System.IO;

namespace Borland.Vcl.Units
{
    public sealed partial class SysUtils
    {
        /// <summary>Renames (moves) the file; false when it can't be done.</summary>
        public static bool RenameFile(string OldName, string NewName)
        {
            try { File.Move(MapFileName(OldName), MapFileName(NewName)); return true; }
            catch (IOException) { return false; }
            catch (System.UnauthorizedAccessException) { return false; }
        }
    }
}
