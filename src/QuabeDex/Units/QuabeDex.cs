namespace QuabeDex.Units
{
    /// <summary>
    /// The seven-segment unit: where each segment image sits in the 312 x 432 digit image, which
    /// segments make each character, and the characters of the image cache, in cache order.
    /// Segments: 1 top, 2 upper right, 3 lower right, 4 bottom, 5 lower left, 6 upper left,
    /// 7 middle (SEGHORZ 150 x 36, SEGVERT 36 x 150); rows 8..11 of SegPos place the dot, plus,
    /// colon and degree images. The dot stays in the bottom-right sixth and the segments out of it.
    /// </summary>
    [Borland.Delphi.TUnitName("QuabeDex")]
    public sealed class QuabeDex
    {
        internal static readonly int[,] SegPos =
        {
            { 62, 16 }, { 214, 34 }, { 214, 184 }, { 62, 316 }, { 24, 184 }, { 24, 34 }, { 62, 166 },
            { 268, 376 }, { 77, 124 }, { 107, 94 }, { 92, 16 }
        };

        /// <summary>Row 0 no segment; rows 1..10 '0'..'9'; 11 '-'; 12..17 'A'..'F'.</summary>
        internal static readonly int[,] Nums =
        {
            { 0, 0, 0, 0, 0, 0, 0 },
            { 1, 2, 3, 4, 5, 6, 0 }, { 2, 3, 0, 0, 0, 0, 0 }, { 1, 2, 7, 5, 4, 0, 0 }, { 1, 2, 7, 3, 4, 0, 0 },
            { 6, 7, 2, 3, 0, 0, 0 }, { 1, 6, 7, 3, 4, 0, 0 }, { 1, 6, 5, 4, 3, 7, 0 }, { 1, 2, 3, 0, 0, 0, 0 },
            { 1, 2, 3, 4, 5, 6, 7 }, { 1, 2, 3, 4, 6, 7, 0 },
            { 7, 0, 0, 0, 0, 0, 0 },
            { 1, 2, 3, 5, 6, 7, 0 }, { 3, 4, 5, 6, 7, 0, 0 }, { 1, 4, 5, 6, 0, 0, 0 }, { 2, 3, 4, 5, 7, 0, 0 },
            { 1, 4, 5, 6, 7, 0, 0 }, { 1, 5, 6, 7, 0, 0, 0 }
        };

        internal static readonly TSegType[] SegType =
        {
            TSegType.stHorz, TSegType.stVert, TSegType.stVert, TSegType.stHorz, TSegType.stVert, TSegType.stVert, TSegType.stHorz
        };

        /// <summary>The 21 cache cells; the decimal point is the last.</summary>
        internal static readonly char[] SevenSegCharList =
        {
            '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '-', 'A', 'B', 'C', 'D', 'E', 'F', ':', '\u00B0', '+', '.'
        };

        /// <summary>The edition notice, from the unit that holds the message tables.</summary>
        internal static string GetLightEdMsg(string RName) => ZenlaVex.Units.ZenlaVex.GetLightEdMsg(RName);
    }
}
