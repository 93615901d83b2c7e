using System;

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

        /// <summary>The whole number at or below InNum, e.g. -3 for -2.3.</summary>
        public static int IntNeg(double InNum) => (int)Math.Floor(InNum);

        /// <summary>The low places (1..8) hex digits of innum, upper case, with leading zeros (SyriTia's Hex).</summary>
        public static string Hex(int innum, byte places) => SyriTia.Units.SyriTia.Hex(innum, places);
    }
}
