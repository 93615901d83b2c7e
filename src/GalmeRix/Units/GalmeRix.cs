namespace GalmeRix.Units
{
    /// <summary>The utility unit.</summary>
    [Borland.Delphi.TUnitName("GalmeRix")]
    public sealed partial class GalmeRix
    {
        /// <summary>The bit values of the eight bits of a byte.</summary>
        internal static readonly byte[] BIT8 = { 1, 2, 4, 8, 16, 32, 64, 128 };

        /// <summary>This unit's message tables are absent: the message comes from ZenlaVex's.</summary>
        internal static string GetLightEdMsg(string RName) => global::ZenlaVex.Units.ZenlaVex.GetLightEdMsg(RName);

        internal static string StripLTBlanks(string Instring) => global::EvraNix.Units.EvraNix.StripLTBlanks(Instring);

        static readonly uint[] CRCTable = MakeCRCTable();

        static uint[] MakeCRCTable()
        {
            uint[] t = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                t[n] = c;
            }
            return t;
        }

        /// <summary>
        /// One step of the standard CRC-32 (polynomial 0xEDB88320): feeds byte b into the running
        /// value crc. Start with -1 and xor the end result with -1.
        /// </summary>
        public static int CalcNextCRC32(byte b, int crc) => (int)(CRCTable[((uint)crc ^ b) & 0xFF] ^ ((uint)crc >> 8));
    }
}

namespace GalmeRix
{
    /// <summary>Lets a handler rewrite a sort key (InString) into the key compared (OutString).</summary>
    public delegate void TBeforeSortExchgEvent(object Sender, string InString, ref string OutString);

    /// <summary>How CombineWith joins two bit sets; the ...Not forms take the other set inverted.</summary>
    public enum TLogicOp { loAND, loOR, loXOR, loANDNot, loORNot, loXORNot }

    /// <summary>Tables of the unit.</summary>
    internal static class BitTables
    {
        /// <summary>The number of bits set in each byte value.</summary>
        internal static readonly byte[] BitCnt = MakeBitCnt();

        static byte[] MakeBitCnt()
        {
            byte[] b = new byte[256];
            for (int i = 1; i < 256; i++) b[i] = (byte)(b[i >> 1] + (i & 1));
            return b;
        }
    }
}
