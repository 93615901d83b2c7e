namespace ZenvaNia
{
    /// <summary>
    /// A dot font: for each character code 0..255 up to 32 rows of dots (bit k of a row lit for
    /// column k), the leftmost and rightmost lit column, and the font's height and width in dots.
    /// A copy shares the arrays until CloneArrays() gives it its own, as a Delphi record copy would.
    /// </summary>
    public struct TRDCharMatrix
    {
        public int FontHeight;
        public int FontWidth;
        public int[,] BitData;
        public byte[] LeftMostBit;
        public byte[] RightMostBit;

        public void __Initialize__()
        {
            BitData = new int[256, 32];
            LeftMostBit = new byte[256];
            RightMostBit = new byte[256];
        }

        /// <summary>Gives this copy arrays of its own.</summary>
        public void CloneArrays()
        {
            BitData = (int[,])BitData?.Clone();
            LeftMostBit = (byte[])LeftMostBit?.Clone();
            RightMostBit = (byte[])RightMostBit?.Clone();
        }
    }

    /// <summary>The dot-matrix label's own failures (such as no timer for scrolling).</summary>
    [Borland.Delphi.TUnitName("ZenvaNia")]
    public class EZenvaNiaError : BelsaRel.ESDLError
    {
        public EZenvaNiaError(string message) : base(message) { }
    }
}
