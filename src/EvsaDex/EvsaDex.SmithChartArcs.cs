/*
 * Keeps four fixed tables of numbers for Smith chart grid arcs as static arrays, each with 20
 * entries, on a struct that carries no instance data.
 */
namespace EvsaDex
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi, Pack = 1)]
    struct SmithGrid // class for define same constants of arcs
    {
        /// <summary>
        /// These arrays are static and their elements can be written, so a change to any element is
        /// seen by every reader in the process.
        /// </summary>
        internal static double[] SLines = new double[] { 0, 0.1, 0.2, 0.3, 0.4, 0.5, 0.6, 0.7, 0.8, 0.9, (double)1, 1.2, 1.5, (double)2, 2.5, (double)3, (double)4, (double)7, (double)10, (double)5 };

       internal static int[] zRank = new int[] { 1, 3, 1, 3, 3, 1, 5, 2, 5, 5, 1, 3, 2, 1, 4, 3, 4, 4, 1, 1 };

      internal static double[] XArcs = new double[] { 0, 0.200, 0.330, 0.498, 0.180, 0.819, 0.150, 0.133, 0.480, 0.084, 1, 0.45, 0.645, 0.625, 0.81, 0.558, 0.669, 0.7, 1, 0.95};

      internal static double[] RArcs = new double[] { 3.142, 0.829, 0.578, 0.957, 1.019, 0.420, 1.140, 0.801, 1.248, 1.296, 0.395, 0.834, 0.921, 1.073, 0.673, 1.036, 0.920, 1.350, 3.142, 3.142 };
      
    }
}
