// Stand-in for more of the Delphi System unit (Borland.Delphi.Units.System): Str, Length, ChrUTF8.

namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        /// <summary>Str(X:Width:Decimals), the same as FloatStr.</summary>
        public static string Str(double X, int Width, int Decimals) => FloatStr(X, Width, Decimals);

        public static int Length(string S) => S == null ? 0 : S.Length;

        /// <summary>The character of code C.</summary>
        public static char ChrUTF8(int C) => (char)C;
    }
}
