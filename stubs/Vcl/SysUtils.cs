// Stand-in for the Borland VCL SysUtils and Math units (Borland.Vcl.Units.SysUtils,
// Borland.Vcl.Units.Math): string conversion and case functions.
using System.Globalization;

namespace Borland.Vcl.Units
{
    public sealed partial class SysUtils
    {
        public static string IntToStr(int Value) => Value.ToString(CultureInfo.InvariantCulture);
        public static string IntToStr(long Value) => Value.ToString(CultureInfo.InvariantCulture);
        public static int StrToInt(string S) => int.Parse(S, NumberStyles.Integer, CultureInfo.InvariantCulture);

        /// <summary>The decimal separator of the number formats (one character).</summary>
        public static string DecimalSeparator = ".";

        /// <summary>ASCII-only case mapping, as the VCL's LowerCase/UpperCase.</summary>
        public static string LowerCase(string S)
        {
            if (S == null) return "";
            char[] c = S.ToCharArray();
            for (int i = 0; i < c.Length; i++) if (c[i] >= 'A' && c[i] <= 'Z') c[i] = (char)(c[i] + 32);
            return new string(c);
        }

        public static string UpperCase(string S)
        {
            if (S == null) return "";
            char[] c = S.ToCharArray();
            for (int i = 0; i < c.Length; i++) if (c[i] >= 'a' && c[i] <= 'z') c[i] = (char)(c[i] - 32);
            return new string(c);
        }
    }

    public sealed partial class Math
    {
        public static double ArcTan2(double Y, double X) => global::System.Math.Atan2(Y, X);
    }
}
