// Stands for the Delphi runtime's ShortString helpers (System unit): a ShortString is a byte
// array whose byte 0 holds the length and bytes 1..length the characters.
namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        /// <summary>ShortString assignment dst := src, cut to MaxLen characters.</summary>
        public static void __n11de0bb93e63e39de11bec31(ref byte[] dst, byte[] src, int MaxLen)
        {
            int n = src == null || src.Length == 0 ? 0 : global::System.Math.Min(global::System.Math.Min((int)src[0], MaxLen), src.Length - 1);
            if (dst == null || dst.Length < n + 1) dst = new byte[MaxLen + 1];
            global::System.Array.Copy(src ?? new byte[1], 1, dst, 1, n);
            dst[0] = (byte)n;
        }

        /// <summary>Conversion of a string to a ShortString of at most MaxLen characters.</summary>
        public static void __nf957b88e6f47dace8bdf982e(ref byte[] dst, int MaxLen, string s)
        {
            int n = global::System.Math.Min(s == null ? 0 : s.Length, MaxLen);
            dst = new byte[MaxLen + 1];
            for (int i = 0; i < n; i++) dst[i + 1] = s[i] < 256 ? (byte)s[i] : (byte)'?';
            dst[0] = (byte)n;
        }

        /// <summary>Conversion of a ShortString to a string.</summary>
        public static string __n433a4fb8f6cf7cb9320e9275(byte[] ss)
        {
            if (ss == null || ss.Length == 0) return "";
            int n = global::System.Math.Min((int)ss[0], ss.Length - 1);
            char[] c = new char[n];
            for (int i = 0; i < n; i++) c[i] = (char)ss[i + 1];
            return new string(c);
        }

        /// <summary>Ordinal string comparison: below, at or above 0 as a sorts before, equal to or after b.</summary>
        public static int __n5c13c701d68c16d38d30a747(string a, string b) => string.CompareOrdinal(a ?? "", b ?? "");
    }
}
