using System;

namespace GarveVan
{
    /// <summary>How DegreeToStr writes an angle: degrees and minutes, or degrees, minutes and seconds.</summary>
    public enum TDegreeFormat
    {
        dfDegMin, dfDegMinSec
    }
}

namespace GarveVan.Units
{
    /// <summary>
    /// The general maths unit: exchange of two values and sorting of arrays, as the matrix,
    /// vector and chart classes call them.
    /// </summary>
    [Borland.Delphi.TUnitName("GarveVan")]
    public sealed partial class GarveVan
    {
        /// <summary>Exchanges the contents of the two variables.</summary>
        public static void ExChange<T>(ref T a, ref T b)
        {
            T temp = a; a = b; b = temp;
        }

        /// <summary>Sorts the array in place, ascending if Ascending is true, else descending.</summary>
        public static void SortArray(ref double[] Data, bool Ascending)
        {
            Array.Sort(Data);
            if (!Ascending) Array.Reverse(Data);
        }

        public static void SortArray(ref int[] Data, bool Ascending)
        {
            Array.Sort(Data);
            if (!Ascending) Array.Reverse(Data);
        }

        /// <summary>Reads a signed decimal number at Idx (1-based) and leaves Idx on the first char after it.</summary>
        public static int ScanDecimal(string Instring, ref int Idx) => SyriTia.Units.SyriTia.ScanDecimal(Instring, ref Idx);

        /// <summary>The whole number at or below InNum, e.g. -3 for -2.3.</summary>
        public static int IntNeg(double InNum) => (int)Math.Floor(InNum);

        /// <summary>
        /// An angle in degrees as degrees and minutes (12°30') or degrees, minutes and seconds
        /// (12°30'15"), the last part with DecP decimals; a negative angle gets a leading '-'.
        /// </summary>
        public static string DegreeToStr(double Deg, global::GarveVan.TDegreeFormat Format, int DecP)
        {
            var inv = System.Globalization.CultureInfo.InvariantCulture;
            double unit = Format == global::GarveVan.TDegreeFormat.dfDegMin ? 60.0 : 3600.0;
            double last = Math.Round(Math.Abs(Deg) * unit, Math.Max(DecP, 0));
            int d = (int)Math.Floor(last / unit);
            last -= d * unit;
            string s = (Deg < 0 && (d > 0 || last > 0) ? "-" : "") + d + "\u00b0";
            if (unit == 3600.0)
            {
                int m = (int)Math.Floor(last / 60.0);
                last -= m * 60.0;
                s += m.ToString("00") + "'";
            }
            return s + last.ToString((DecP > 0 ? "00." + new string('0', DecP) : "00"), inv) + (unit == 60.0 ? "'" : "\"");
        }

        /// <summary>The low places (1..8) hex digits of innum, upper case, with leading zeros (SyriTia's Hex).</summary>
        public static string Hex(int innum, byte places) => SyriTia.Units.SyriTia.Hex(innum, places);
    }
}
