// Stand-in for more of the Delphi System unit (Borland.Delphi.Units.System): the routines the
// translated code calls under scrambled names (string and ShortString handling, Str, Trunc,
// set membership, _IOTest), Erase for text files, Read of a string from a text file and Flush.
using System;
using System.IO;
using System.Text;

namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        /// <summary>Trunc.</summary>
        public static long __nc995c433d07adee8dfab3c3e(double x) => Trunc(x);

        /// <summary>S[Index + 1] := C (Index 0-based).</summary>
        public static void __ncafe2d68e7e29d260da0ace1(ref string S, int Index, char C)
        {
            char[] a = S.ToCharArray();
            a[Index] = C;
            S = new string(a);
        }

        /// <summary>Delete(S, Index, Count).</summary>
        public static void __n69a0037439630d3c9fbaef53(ref string S, int Index, int Count) => Delete(ref S, Index, Count);

        /// <summary>Copy(S, Index, Count).</summary>
        public static string __n96faef23f3f411bd0cf79c45(string S, int Index, int Count) => Copy(S, Index, Count);

        /// <summary>Insert(Source, S, Index): Index below 1 inserts at the start, past the end appends.</summary>
        public static void __n82cadd7a30a501b551c24b94(string Source, ref string S, int Index)
        {
            S ??= "";
            Index = global::System.Math.Clamp(Index, 1, S.Length + 1);
            S = S.Insert(Index - 1, Source ?? "");
        }

        /// <summary>A char as a string.</summary>
        public static string __n52585a4b315c98648166f32b(char C) => C.ToString();

        /// <summary>Compares two strings by char code: below 0, 0 or above 0.</summary>
        public static int __n5c13c701d68c16d38d30a747(string A, string B) => string.CompareOrdinal(A ?? "", B ?? "");

        /// <summary>_IOTest.</summary>
        public static void __n59b97438b7f5db8dad1b3afd() => IOTest();

        /// <summary>Str(I:Width): right-aligned, padded with blanks.</summary>
        public static string __n2f26ad30d4d49ef865d7a3cb(int I, int Width) =>
            I.ToString(global::System.Globalization.CultureInfo.InvariantCulture).PadLeft(Width);

        /// <summary>Str(X:Width:Prec); a negative Prec gives the exponent form.</summary>
        public static string __nf0f20fe0b6cb6c372b863f83(double X, int Width, int Prec) => FloatStr(X, Width, Prec);

        /// <summary>C in a 256-element set held as a bitmap of SetSize bytes; codes above 255 are never in it.</summary>
        public static bool __n46ad78fe9814556cf167f535(byte[] ASet, char C, int SetSize) =>
            C < SetSize * 8 && (ASet[C >> 3] & (1 << (C & 7))) != 0;

        // ---- ShortStrings: Data[0] is the length, Data[1..] single-byte chars ----

        /// <summary>ShortString := S, cut to MaxLen chars; chars above 255 become '?'.</summary>
        public static void __nf957b88e6f47dace8bdf982e(ref byte[] Dest, int MaxLen, string S)
        {
            S ??= "";
            int n = global::System.Math.Min(S.Length, MaxLen);
            if (Dest == null || Dest.Length < n + 1) Dest = new byte[MaxLen + 1];
            Dest[0] = (byte)n;
            for (int i = 0; i < n; i++) Dest[i + 1] = S[i] > 255 ? (byte)'?' : (byte)S[i];
        }

        /// <summary>The string a ShortString holds.</summary>
        public static string __n433a4fb8f6cf7cb9320e9275(byte[] S) =>
            S == null ? "" : Encoding.Latin1.GetString(S, 1, S[0]);

        /// <summary>ShortString assignment: Dest gets its own copy of Source.</summary>
        public static void __n09688b0716ad84475c4fbc4d(ref byte[] Dest, byte[] Source) =>
            Dest = Source == null ? null : (byte[])Source.Clone();

        /// <summary>Insert(Source, Dest, Index) on ShortStrings; Dest holds at most BufLen - 1 chars.</summary>
        public static void __n16f26cc57650704c2e89215f(byte[] Source, ref byte[] Dest, int BufLen, int Index)
        {
            string s = __n433a4fb8f6cf7cb9320e9275(Dest);
            __n82cadd7a30a501b551c24b94(__n433a4fb8f6cf7cb9320e9275(Source), ref s, Index);
            __nf957b88e6f47dace8bdf982e(ref Dest, BufLen - 1, s);
        }

        /// <summary>Erase: deletes the (closed) file; a failure sets IOResult.</summary>
        public static void Erase(ref Text F)
        {
            try { File.Delete(Borland.Vcl.Units.SysUtils.MapFileName(F.FileName)); }
            catch (Exception) { SetIOError(5); }
        }
    }
}

namespace Borland.Delphi
{
    public partial class Text
    {
        internal string FileName => FName;

        /// <summary>Read(F, S): the rest of the current line, leaving the line end unread.</summary>
        public string ReadWideString()
        {
            if (!CanRead()) return "";
            StringBuilder sb = new StringBuilder();
            while (FReader.Peek() >= 0 && FReader.Peek() != '\r' && FReader.Peek() != '\n') sb.Append((char)FReader.Read());
            return sb.ToString();
        }

        /// <summary>Flush(F): writes out what is buffered.</summary>
        public Text Flush()
        {
            FWriter?.Flush();
            return this;
        }
    }
}
