// Stand-in for the VCL SysUtils unit's file functions (Borland.Vcl.Units.SysUtils): FindFirst/
// FindNext/FindClose with TSearchRec, FileExists, DeleteFile, ExpandFileName and the path parts.
// Paths may use '\' as the separator (taken as this machine's), and, as on the file system the
// code was written for, names match without regard to case; the stand-in's text files and images
// map their paths the same way (MapFileName).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Borland.Vcl
{
    /// <summary>The Win32 find record; only the file name is kept.</summary>
    public partial struct TWin32FindData
    {
        public string cFileName;
    }

    /// <summary>One entry found by FindFirst/FindNext. Attr: 1 read-only, 2 hidden, 16 folder, 32 file.</summary>
    public partial struct TSearchRec
    {
        public int Size;
        public int Attr;
        public string Name;
        public TWin32FindData FindData;
        internal List<FileSystemInfo> Found;
        internal int Index;
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class SysUtils
    {
        const int faReadOnly = 1, faHidden = 2, faSysFile = 4, faVolumeID = 8, faDirectory = 16, faArchive = 32;

        static bool IsSep(char c) => c == '\\' || c == '/';

        /// <summary>The path with '\' taken as this machine's separator, each part matched without regard to case.</summary>
        internal static string MapFileName(string FileName)
        {
            string p = Borland.Delphi.Text.MapPath(FileName ?? "");
            if (File.Exists(p) || Directory.Exists(p)) return p;
            string dir = Path.GetDirectoryName(p);
            if (dir == null) return p;
            dir = dir.Length == 0 ? "." : MapFileName(dir);
            string name = Path.GetFileName(p);
            if (Directory.Exists(dir) && name.Length > 0)
                foreach (string e in Directory.EnumerateFileSystemEntries(dir))
                    if (string.Equals(Path.GetFileName(e), name, StringComparison.OrdinalIgnoreCase)) return e;
            return Path.Combine(dir, name);
        }

        public static bool FileExists(string FileName) => File.Exists(MapFileName(FileName));

        public static bool DeleteFile(string FileName)
        {
            string p = MapFileName(FileName);
            if (!File.Exists(p)) return false;
            try { File.Delete(p); return true; }
            catch (Exception) { return false; }
        }

        public static string ExpandFileName(string FileName) => Path.GetFullPath(Borland.Delphi.Text.MapPath(FileName));

        /// <summary>Drive and folder part, up to and including the last '\', '/' or ':'.</summary>
        public static string ExtractFilePath(string FileName)
        {
            int i = (FileName ?? "").Length - 1;
            while (i >= 0 && !IsSep(FileName[i]) && FileName[i] != ':') i--;
            return (FileName ?? "").Substring(0, i + 1);
        }

        public static string ExtractFileName(string FileName) => (FileName ?? "").Substring(ExtractFilePath(FileName).Length);

        /// <summary>The extension with its '.', or "".</summary>
        public static string ExtractFileExt(string FileName)
        {
            string n = ExtractFileName(FileName);
            int i = n.LastIndexOf('.');
            return i < 0 ? "" : n.Substring(i);
        }

        static int AttrOf(FileSystemInfo f)
        {
            int a = f is DirectoryInfo ? faDirectory : faArchive;
            if (f.Name.StartsWith(".")) a |= faHidden;
            if ((f.Attributes & FileAttributes.ReadOnly) != 0) a |= faReadOnly;
            return a;
        }

        static int Fill(ref TSearchRec F)
        {
            if (F.Found == null || F.Index >= F.Found.Count) return 18; // no more files
            FileSystemInfo f = F.Found[F.Index];
            F.Name = f.Name;
            F.FindData.cFileName = f.Name;
            F.Attr = AttrOf(f);
            F.Size = f is FileInfo fi ? (int)global::System.Math.Min(fi.Length, int.MaxValue) : 0;
            return 0;
        }

        /// <summary>
        /// Finds the entries of Path's folder whose names match its last part ('*' and '?'; "*.*"
        /// is any name). Hidden entries and folders come only when Attr asks for them. 0 when one
        /// was found (in F), else an error code.
        /// </summary>
        public static int FindFirst(string Path, int Attr, ref TSearchRec F)
        {
            string mask = ExtractFileName(Path);
            string dir = MapFileName(ExtractFilePath(Path));
            if (dir.Length == 0) dir = ".";
            F.Found = new List<FileSystemInfo>();
            F.Index = 0;
            if (!Directory.Exists(dir)) return 3; // path not found
            if (mask == "*.*") mask = "*";
            Regex re = new Regex("^" + Regex.Escape(mask).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);
            int exclude = ~Attr & (faHidden | faSysFile | faVolumeID | faDirectory);
            foreach (FileSystemInfo f in new DirectoryInfo(dir).EnumerateFileSystemInfos())
                if (re.IsMatch(f.Name) && (AttrOf(f) & exclude) == 0) F.Found.Add(f);
            F.Found.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
            return Fill(ref F) == 0 ? 0 : 2; // file not found
        }

        public static int FindNext(ref TSearchRec F)
        {
            F.Index++;
            return Fill(ref F);
        }

        public static void FindClose(ref TSearchRec F)
        {
            F.Found = null;
        }
    }
}
