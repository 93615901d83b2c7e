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
    }
}
