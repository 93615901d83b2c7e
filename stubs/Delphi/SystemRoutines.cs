// Stand-in for more of the Delphi System unit (Borland.Delphi.Units.System): string and ShortString
// handling (SetChar, Insert, CharToString, the ShortString conversions and assignment), Str of an
// Integer, set membership (CharInSet), Erase for text files, Read of a string from a text file and Flush.
using System;
using System.IO;
using System.Text;

namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        /// <summary>S[Index + 1] := C (Index 0-based).</summary>
        public static void SetChar(ref string S, int Index, char C)
        {
            char[] a = S.ToCharArray();
            a[Index] = C;
            S = new string(a);
        }

        /// <summary>Insert(Source, S, Index): Index below 1 inserts at the start, past the end appends.</summary>
        public static void Insert(string Source, ref string S, int Index)
        {
            S ??= "";
            Index = global::System.Math.Clamp(Index, 1, S.Length + 1);
            S = S.Insert(Index - 1, Source ?? "");
        }

        /// <summary>A char as a string.</summary>
        public static string CharToString(char C) => C.ToString();

        /// <summary>Str(I:Width): right-aligned, padded with blanks.</summary>
        public static string Str(int I, int Width) =>
            I.ToString(global::System.Globalization.CultureInfo.InvariantCulture).PadLeft(Width);

        /// <summary>C in a 256-element set held as a bitmap of SetSize bytes; codes above 255 are never in it.</summary>
        public static bool CharInSet(byte[] ASet, char C, int SetSize) =>
            C < SetSize * 8 && (ASet[C >> 3] & (1 << (C & 7))) != 0;

        // ---- ShortStrings: Data[0] is the length, Data[1..] single-byte chars ----

        /// <summary>ShortString := S, cut to MaxLen chars; chars above 255 become '?'.</summary>
        public static void StringToShortString(ref byte[] Dest, int MaxLen, string S)
        {
            S ??= "";
            int n = global::System.Math.Min(S.Length, MaxLen);
            if (Dest == null || Dest.Length < n + 1) Dest = new byte[MaxLen + 1];
            Dest[0] = (byte)n;
            for (int i = 0; i < n; i++) Dest[i + 1] = S[i] > 255 ? (byte)'?' : (byte)S[i];
        }

        /// <summary>The string a ShortString holds.</summary>
        public static string ShortStringToString(byte[] S) =>
            S == null ? "" : Encoding.Latin1.GetString(S, 1, S[0]);

        /// <summary>The string a ShortString holds, for IFormattable.ToString: a string takes no format.</summary>
        public static string ShortStringToString(byte[] S, string Format, IFormatProvider Provider) => ShortStringToString(S);

        /// <summary>ShortString assignment: Dest gets its own copy of Source.</summary>
        public static void AssignShortString(ref byte[] Dest, byte[] Source) =>
            Dest = Source == null ? null : (byte[])Source.Clone();

        /// <summary>Insert(Source, Dest, Index) on ShortStrings; Dest holds at most BufLen - 1 chars.</summary>
        public static void Insert(byte[] Source, ref byte[] Dest, int BufLen, int Index)
        {
            string s = ShortStringToString(Dest);
            Insert(ShortStringToString(Source), ref s, Index);
            StringToShortString(ref Dest, BufLen - 1, s);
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
