// Stand-in for the Delphi System unit (Borland.Delphi.Units.System): maths, random numbers,
// string routines, the current-exception variables, ShortString helpers and Pascal text files
// with {$I-} error handling (errors set IOResult; IOTest raises them).
using System;
using System.IO;
using System.Text;

namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        // ---- current exception (only written by the translated code) ----
        public static object ExceptObject;
        public static object LastException { get => ExceptObject; set => ExceptObject = value; }
        public static object ExceptAddr;

        // ---- maths ----
        public static double Sqrt(double x) => global::System.Math.Sqrt(x);
        public static double Ln(double x) => global::System.Math.Log(x);
        public static double Exp(double x) => global::System.Math.Exp(x);
        public static double Sin(double x) => global::System.Math.Sin(x);
        public static double Cos(double x) => global::System.Math.Cos(x);
        public static double ArcTan(double x) => global::System.Math.Atan(x);
        public static long Trunc(double x) => (long)global::System.Math.Truncate(x);
        public static double Int(double x) => global::System.Math.Truncate(x);
        public static double Frac(double x) => x - global::System.Math.Truncate(x);

        // ---- random numbers ----
        // Delphi's generator: RandSeed := RandSeed * $08088405 + 1, so a seed gives its own sequence.
        public static int RandSeed;
        public static void Randomize() { RandSeed = Environment.TickCount; }
        static uint NextRandom() { RandSeed = unchecked(RandSeed * 0x08088405 + 1); return (uint)RandSeed; }
        public static int Random(int Range) => Range <= 0 ? 0 : (int)(((ulong)NextRandom() * (uint)Range) >> 32);
        public static double Random() => NextRandom() / 4294967296.0;

        // ---- strings (1-based, as Delphi) ----
        public static int Pos(string Substr, string S)
        {
            if (string.IsNullOrEmpty(Substr) || S == null) return 0;
            return S.IndexOf(Substr, StringComparison.Ordinal) + 1;
        }

        public static string Copy(string S, int Index, int Count)
        {
            if (S == null) return "";
            if (Index < 1) Index = 1;
            if (Index > S.Length || Count <= 0) return "";
            return S.Substring(Index - 1, global::System.Math.Min(Count, S.Length - Index + 1));
        }

        public static void Delete(ref string S, int Index, int Count)
        {
            if (S == null || Index < 1 || Index > S.Length || Count <= 0) return;
            S = S.Remove(Index - 1, global::System.Math.Min(Count, S.Length - Index + 1));
        }

        public static char UpCase(char C) => C >= 'a' && C <= 'z' ? (char)(C - 32) : C;

        // ---- Pascal text files ----
        static int FIOResult;

        internal static void SetIOError(int Code) { if (FIOResult == 0) FIOResult = Code; }

        /// <summary>Returns the last I/O error code (0 if none) and clears it.</summary>
        public static int IOResult() { int r = FIOResult; FIOResult = 0; return r; }

        /// <summary>Raises the pending I/O error, if any, as an EInOutError-like exception.</summary>
        public static void IOTest()
        {
            int r = IOResult();
            if (r != 0) throw new IOException("I/O error " + r);
        }
        public static void _IOTest() => IOTest();
        public static void CheckIOResult() => IOTest();

        public static void AssignFile(ref Text F, string FileName) { F = new Text(FileName); }
        public static void Reset(Text F) => F.OpenRead();
        public static void Rewrite(Text F) => F.OpenWrite(false);
        public static void Append(Text F) => F.OpenWrite(true);
        public static void CloseFile(Text F) => F?.Close();
    }
}

namespace Borland.Delphi
{
    /// <summary>
    /// A Pascal text file. Paths are mapped as SysUtils.MapFileName maps them ('\' as this machine's
    /// separator, names without regard to case). Reads
    /// skip white space across lines for numbers; Write* return the file so calls chain.
    /// </summary>
    public partial class Text
    {
        readonly string FName;
        StreamReader FReader;
        StreamWriter FWriter;

        public Text(string FileName) { FName = FileName; }

        public static string MapPath(string Name) =>
            Path.DirectorySeparatorChar == '\\' ? Name : Name.Replace('\\', Path.DirectorySeparatorChar);

        internal void OpenRead()
        {
            Close();
            try { FReader = new StreamReader(Borland.Vcl.Units.SysUtils.MapFileName(FName), Encoding.Latin1); }
            catch (FileNotFoundException) { Units.System.SetIOError(2); }
            catch (DirectoryNotFoundException) { Units.System.SetIOError(3); }
            catch (Exception) { Units.System.SetIOError(5); }
        }

        internal void OpenWrite(bool Append)
        {
            Close();
            try { FWriter = new StreamWriter(Borland.Vcl.Units.SysUtils.MapFileName(FName), Append, Encoding.Latin1); }
            catch (DirectoryNotFoundException) { Units.System.SetIOError(3); }
            catch (Exception) { Units.System.SetIOError(5); }
        }

        internal void Close()
        {
            FReader?.Dispose(); FReader = null;
            FWriter?.Dispose(); FWriter = null;
        }

        bool CanRead() { if (FReader == null) { Units.System.SetIOError(104); return false; } return true; }
        Text CanWrite() { if (FWriter == null) Units.System.SetIOError(105); return this; }

        public bool Eof() => FReader == null || FReader.Peek() < 0;

        void SkipBlanks()
        {
            while (FReader.Peek() >= 0 && char.IsWhiteSpace((char)FReader.Peek())) FReader.Read();
        }

        string ReadToken()
        {
            if (!CanRead()) return "";
            SkipBlanks();
            StringBuilder sb = new StringBuilder();
            while (FReader.Peek() >= 0 && !char.IsWhiteSpace((char)FReader.Peek())) sb.Append((char)FReader.Read());
            return sb.ToString();
        }

        public int ReadInteger()
        {
            string t = ReadToken();
            if (!int.TryParse(t, global::System.Globalization.NumberStyles.Integer, global::System.Globalization.CultureInfo.InvariantCulture, out int v))
            { Units.System.SetIOError(106); return 0; }
            return v;
        }

        public double ReadFloat()
        {
            string t = ReadToken();
            if (!double.TryParse(t, global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture, out double v))
            { Units.System.SetIOError(106); return 0; }
            return v;
        }

        public char ReadWideChar()
        {
            if (!CanRead()) return '\0';
            int c = FReader.Read();
            return c < 0 ? '\x1a' : (char)c;
        }

        /// <summary>Reads the rest of the current line and moves to the next one.</summary>
        public string ReadLn()
        {
            if (!CanRead()) return "";
            return FReader.ReadLine() ?? "";
        }

        public Text WriteWideString(string S, int Width = 0)
        {
            if (CanWrite().FWriter != null) FWriter.Write((S ?? "").PadLeft(Width));
            return this;
        }

        public Text WriteWideChar(char C, int Width = 0) => WriteWideString(C.ToString(), Width);

        public Text WriteInteger(int V, int Width = 0) => WriteWideString(V.ToString(global::System.Globalization.CultureInfo.InvariantCulture), Width);

        /// <summary>Write(x:Width:Prec); a negative Prec writes the exponent form.</summary>
        public Text WriteFloat(double V, int Width, int Prec) => WriteWideString(Units.System.FloatStr(V, Width, Prec), Width);

        public Text WriteLn()
        {
            if (CanWrite().FWriter != null) FWriter.Write("\r\n");
            return this;
        }
    }
}

namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        /// <summary>
        /// Str(x:Width:Prec): with Prec >= 0 fixed-point with Prec decimals; with a negative Prec
        /// the exponent form "-d.dddE+dddd" that fills Width (at least one decimal). '.' always.
        /// </summary>
        public static string FloatStr(double V, int Width, int Prec)
        {
            var inv = global::System.Globalization.CultureInfo.InvariantCulture;
            string s;
            if (Prec >= 0)
                s = V.ToString("F" + Prec, inv);
            else
            {
                int dec = global::System.Math.Max(1, Width - 9);
                s = V.ToString("0." + new string('0', dec) + "E+0000", inv);
                if (V >= 0) s = " " + s;
            }
            return s.PadLeft(Width);
        }
    }
}
