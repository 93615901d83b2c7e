namespace GalmeRix.Units
{
    /// <summary>The utility unit.</summary>
    [Borland.Delphi.TUnitName("GalmeRix")]
    public sealed partial class GalmeRix
    {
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
