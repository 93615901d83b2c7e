// Stand-in for more of the VCL SysUtils unit (Borland.Vcl.Units.SysUtils): CompareStr, IntToHex,
// AnsiUpperCase/AnsiLowerCase; Variants.Null. (Windows.RGB is in the NorsaRen part's src/Borland/Vcl/Units/Windows.cs.)
using System.Globalization;

namespace Borland.Vcl.Units
{
    public sealed partial class SysUtils
    {
        /// <summary>Compares by char code, with regard to case: below 0, 0 or above 0.</summary>
        public static int CompareStr(string S1, string S2) => string.CompareOrdinal(S1 ?? "", S2 ?? "");

        /// <summary>Upper-case hex digits, at least Digits of them.</summary>
        public static string IntToHex(int Value, int Digits) => Value.ToString("X" + Digits, CultureInfo.InvariantCulture);

        public static string AnsiUpperCase(string S) => (S ?? "").ToUpperInvariant();
        public static string AnsiLowerCase(string S) => (S ?? "").ToLowerInvariant();
    }

    public sealed partial class Variants
    {
        /// <summary>The Null variant.</summary>
        public static object Null() => System.DBNull.Value;
    }
}
