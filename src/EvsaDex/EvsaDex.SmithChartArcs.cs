namespace EvsaDex
{
    /// <summary>
    /// Sequential layout with Pack = 1 and Ansi charset governs only instance fields; all members
    /// here are static arrays, so the attribute leaves them unaffected.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi, Pack = 1)]
    struct ab // class for define same constants of arcs
    {
        internal static double[] SLines = new double[] { 0, (double)0.1, (double)0.2, (double)0.3, (double)0.4, (double)0.5, (double)0.6, (double)0.7, (double)0.8, (double)0.9, (double)1, (double)1.2, (double)1.5, (double)2, (double)2.5, (double)3, (double)4, (double)7, (double)10, (double)5 };

       /// <summary>
       /// Each zRank entry pairs with the SLines value at the same index, so both arrays must keep
       /// twenty entries in matching order.
       /// </summary>
       internal static int[] zRank = new int[] { 1, 3, 1, 3, 3, 1, 5, 2, 5, 5, 1, 3, 2, 1, 4, 3, 4, 4, 1, 1 };

      /// <summary>
      /// XArcs and RArcs are read by index together; entries 0, 18 and 19 share radius 3.142.
      /// </summary>
      internal static double[] XArcs = new double[] { 0, (double)0.200, (double)0.330, (double)0.498, (double)0.180, (double)0.819, (double)0.150, (double)0.133, (double)0.480, (double)0.084, 1, 0.45, 0.645, 0.625, 0.81, 0.558, 0.669, 0.7, 1, 0.95};

      internal static double[] RArcs = new double[] { 3.142, (double)0.829, (double)0.578, (double)0.957, (double)1.019, (double)0.420, (double)1.140, 0.801, (double)1.248, (double)1.296, (double)0.395, (double)0.834, (double)0.921, (double)1.073, (double)0.673, (double)1.036, (double)0.920, (double)1.350, 3.142, 3.142 };
      
    }
}
