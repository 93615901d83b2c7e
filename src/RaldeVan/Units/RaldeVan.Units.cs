/*
 * Holds three compile-time constants and three internal static byte arrays that the static
 * constructor fills when the type is first touched: a 256-row, 2-column table, then two message
 * byte arrays, then a call to Initialize(). Code in this class only writes the arrays. Because
 * they are internal, other code in the same assembly can read them directly. The constants are
 * separate from this setup: reading any of them does not run the static constructor, so they are
 * available even before the arrays are built.
 */
using System.Runtime.CompilerServices;
using Borland.Vcl;

namespace RaldeVan.Units
{
    /// <summary>
    /// A sealed class whose only members are static: three constants, three array fields, the
    /// static constructor and Initialize(). No instance state is declared, so creating an instance
    /// would give access to nothing beyond what the static members already provide.
    /// </summary>
    public sealed class RaldeVan
    {
        /// <summary>
        /// A const string is built into each referencing assembly at compile time. If this value
        /// changes, assemblies that read it keep the old text until they are recompiled. Reading it
        /// does not trigger the static constructor.
        /// </summary>
        public const string SDLVersionInfo = "marksel_r970_lighted";
        /// <summary>
        /// As a const bool, this value is fixed at compile time, so a compiler can resolve a branch
        /// on it and drop the unreachable side. Changing it only affects callers that are
        /// recompiled. Like the other constants, reading it never fills the arrays.
        /// </summary>
        public const bool IsLightEd = true;
        /// <summary>
        /// The value 970 fits easily in ushort's range of 0 to 65535. It is a const, so each reader
        /// embeds the number at compile time and does not go through the static constructor.
        /// </summary>
        public const ushort release = 970;

        #region Variables
        /// <summary>
        /// A rectangular [row, column] byte array, allocated and filled by the static constructor.
        /// It has 256 rows and 2 columns, so any byte value widened to int (0 to 255) is a valid
        /// row index. The column index must be 0 or 1, and any other value throws
        /// IndexOutOfRangeException. The field is internal and not readonly, so code in the same
        /// assembly can replace the whole array or change single cells after construction. The
        /// static constructor is the only writer visible here.
        /// </summary>
        internal static byte[,] CTDcd;
        /// <summary>
        /// Its length is set by the element count in its array initializer in the static
        /// constructor. Code indexing into it should check against Length rather than assume a
        /// size. It is internal and not readonly, so the same notes on access and replacement apply
        /// as for the table above.
        /// </summary>
        internal static byte[] LEMsg1;
        /// <summary>
        /// Filled in the same block as LEMsg1, with its own initializer, so its length is
        /// independent of LEMsg1's. Callers should not assume the two arrays match in size or line
        /// up index by index.
        /// </summary>
        internal static byte[] LEMsg2;
        #endregion

        /// <summary>
        /// Runs once, before the first access to any static member of this class. The three steps
        /// run in order: table, then messages, then Initialize(). Code reached from Initialize() can
        /// rely on all three fields being filled.
        /// </summary>
        static RaldeVan()
        {
            {
                // A new byte[256,2] starts with all 512 cells at zero. The assignments that follow
                // then set each cell explicitly, one row at a time, column 0 before column 1, for
                // rows 0 through 255. Changing the dimensions here without changing the
                // assignments would either leave cells at zero or make an assignment throw
                // IndexOutOfRangeException during type initialization.
                CTDcd = new byte[256,2];
                // Row 0, column 0 is assigned 0x00, which matches the zero it already holds after
                // allocation. The assignment keeps the pattern of two writes per row unbroken from
                // the first row to the last.
                CTDcd[0, 0] = 0x00;
                CTDcd[0, 1] = 0x5A;
                CTDcd[1, 0] = 0xE5;
                CTDcd[1, 1] = 0x33;
                CTDcd[2, 0] = 0xDA;
                CTDcd[2, 1] = 0xAE;
                CTDcd[3, 0] = 0x1B;
                CTDcd[3, 1] = 0xDB;
                CTDcd[4, 0] = 0xD7;
                CTDcd[4, 1] = 0x95;
                CTDcd[5, 0] = 0xA3;
                CTDcd[5, 1] = 0x06;
                CTDcd[6, 0] = 0x43;
                CTDcd[6, 1] = 0xF2;
                CTDcd[7, 0] = 0x29;
                CTDcd[7, 1] = 0x0A;
                CTDcd[8, 0] = 0x8E;
                CTDcd[8, 1] = 0x92;
                CTDcd[9, 0] = 0x50;
                CTDcd[9, 1] = 0x24;
                CTDcd[10, 0] = 0x4F;
                CTDcd[10, 1] = 0xDE;
                CTDcd[11, 0] = 0xAB;
                CTDcd[11, 1] = 0x60;
                CTDcd[12, 0] = 0x6D;
                CTDcd[12, 1] = 0x1B;
                CTDcd[13, 0] = 0x92;
                CTDcd[13, 1] = 0x46;
                CTDcd[14, 0] = 0x2C;
                CTDcd[14, 1] = 0x7C;
                CTDcd[15, 0] = 0x72;
                CTDcd[15, 1] = 0xED;
                CTDcd[16, 0] = 0xF0;
                CTDcd[16, 1] = 0xA7;
                CTDcd[17, 0] = 0xBD;
                CTDcd[17, 1] = 0x27;
                CTDcd[18, 0] = 0x0C;
                CTDcd[18, 1] = 0x6E;
                CTDcd[19, 0] = 0x06;
                CTDcd[19, 1] = 0x6F;
                CTDcd[20, 0] = 0x66;
                CTDcd[20, 1] = 0x72;
                CTDcd[21, 0] = 0x47;
                CTDcd[21, 1] = 0x49;
                CTDcd[22, 0] = 0x9A;
                CTDcd[22, 1] = 0xA3;
                CTDcd[23, 0] = 0x7A;
                CTDcd[23, 1] = 0x72;
                CTDcd[24, 0] = 0x19;
                CTDcd[24, 1] = 0x89;
                CTDcd[25, 0] = 0x96;
                CTDcd[25, 1] = 0x63;
                CTDcd[26, 0] = 0x2A;
                CTDcd[26, 1] = 0x8E;
                CTDcd[27, 0] = 0xAF;
                CTDcd[27, 1] = 0x3A;
                CTDcd[28, 0] = 0xB9;
                CTDcd[28, 1] = 0xDE;
                CTDcd[29, 0] = 0x32;
                CTDcd[29, 1] = 0xD1;
                CTDcd[30, 0] = 0xBC;
                CTDcd[30, 1] = 0x2B;
                CTDcd[31, 0] = 0xC3;
                CTDcd[31, 1] = 0x5A;
                CTDcd[32, 0] = 0xD2;
                CTDcd[32, 1] = 0x92;
                CTDcd[33, 0] = 0xD1;
                CTDcd[33, 1] = 0x67;
                CTDcd[34, 0] = 0x1F;
                CTDcd[34, 1] = 0x17;
                CTDcd[35, 0] = 0xE4;
                CTDcd[35, 1] = 0x0B;
                CTDcd[36, 0] = 0x93;
                CTDcd[36, 1] = 0x26;
                CTDcd[37, 0] = 0x79;
                CTDcd[37, 1] = 0x73;
                CTDcd[38, 0] = 0xFD;
                CTDcd[38, 1] = 0x89;
                CTDcd[39, 0] = 0xB1;
                CTDcd[39, 1] = 0xA2;
                CTDcd[40, 0] = 0x74;
                CTDcd[40, 1] = 0x44;
                CTDcd[41, 0] = 0x69;
                CTDcd[41, 1] = 0xE3;
                CTDcd[42, 0] = 0x34;
                CTDcd[42, 1] = 0x09;
                CTDcd[43, 0] = 0x0A;
                CTDcd[43, 1] = 0xC9;
                CTDcd[44, 0] = 0x1E;
                CTDcd[44, 1] = 0x36;
                CTDcd[45, 0] = 0x95;
                CTDcd[45, 1] = 0xD2;
                CTDcd[46, 0] = 0x10;
                CTDcd[46, 1] = 0x08;
                CTDcd[47, 0] = 0xE0;
                CTDcd[47, 1] = 0x4A;
                CTDcd[48, 0] = 0xB5;
                CTDcd[48, 1] = 0x5A;
                CTDcd[49, 0] = 0xA5;
                CTDcd[49, 1] = 0xEA;
                CTDcd[50, 0] = 0x04;
                CTDcd[50, 1] = 0xE0;
                CTDcd[51, 0] = 0x62;
                CTDcd[51, 1] = 0x91;
                CTDcd[52, 0] = 0x89;
                CTDcd[52, 1] = 0x17;
                CTDcd[53, 0] = 0x35;
                CTDcd[53, 1] = 0x6B;
                CTDcd[54, 0] = 0x28;
                CTDcd[54, 1] = 0xC5;
                CTDcd[55, 0] = 0xBF;
                CTDcd[55, 1] = 0x3C;
                CTDcd[56, 0] = 0x8A;
                CTDcd[56, 1] = 0x24;
                CTDcd[57, 0] = 0x88;
                CTDcd[57, 1] = 0xC2;
                CTDcd[58, 0] = 0x13;
                CTDcd[58, 1] = 0xB4;
                CTDcd[59, 0] = 0xDC;
                CTDcd[59, 1] = 0x5D;
                CTDcd[60, 0] = 0x8F;
                CTDcd[60, 1] = 0x31;
                CTDcd[61, 0] = 0x97;
                CTDcd[61, 1] = 0xF1;
                CTDcd[62, 0] = 0x26;
                CTDcd[62, 1] = 0x76;
                CTDcd[63, 0] = 0xD0;
                CTDcd[63, 1] = 0x39;
                CTDcd[64, 0] = 0xB4;
                CTDcd[64, 1] = 0x32;
                CTDcd[65, 0] = 0x41;
                CTDcd[65, 1] = 0x4B;
                CTDcd[66, 0] = 0x59;
                CTDcd[66, 1] = 0x2C;
                CTDcd[67, 0] = 0x2F;
                CTDcd[67, 1] = 0xBB;
                CTDcd[68, 0] = 0xFB;
                CTDcd[68, 1] = 0xE4;
                CTDcd[69, 0] = 0x7C;
                CTDcd[69, 1] = 0x36;
                CTDcd[70, 0] = 0xCB;
                CTDcd[70, 1] = 0x0A;
                CTDcd[71, 0] = 0xB6;
                CTDcd[71, 1] = 0xD7;
                CTDcd[72, 0] = 0x63;
                CTDcd[72, 1] = 0x53;
                CTDcd[73, 0] = 0xA8;
                CTDcd[73, 1] = 0xF4;
                CTDcd[74, 0] = 0x58;
                CTDcd[74, 1] = 0x3B;
                CTDcd[75, 0] = 0xF6;
                CTDcd[75, 1] = 0x96;
                CTDcd[76, 0] = 0x2B;
                CTDcd[76, 1] = 0x6C;
                CTDcd[77, 0] = 0xFC;
                CTDcd[77, 1] = 0xAC;
                CTDcd[78, 0] = 0xB0;
                CTDcd[78, 1] = 0x09;
                CTDcd[79, 0] = 0x38;
                CTDcd[79, 1] = 0x92;
                CTDcd[80, 0] = 0x60;
                CTDcd[80, 1] = 0xE5;
                CTDcd[81, 0] = 0x48;
                CTDcd[81, 1] = 0x38;
                CTDcd[82, 0] = 0x6E;
                CTDcd[82, 1] = 0xB9;
                CTDcd[83, 0] = 0xA7;
                CTDcd[83, 1] = 0x0B;
                CTDcd[84, 0] = 0x21;
                CTDcd[84, 1] = 0x15;
                CTDcd[85, 0] = 0x46;
                CTDcd[85, 1] = 0x68;
                CTDcd[86, 0] = 0xD5;
                CTDcd[86, 1] = 0xD5;
                CTDcd[87, 0] = 0xCE;
                CTDcd[87, 1] = 0xEB;
                CTDcd[88, 0] = 0x6A;
                CTDcd[88, 1] = 0x6F;
                CTDcd[89, 0] = 0xA1;
                CTDcd[89, 1] = 0xBA;
                CTDcd[90, 0] = 0x5D;
                CTDcd[90, 1] = 0xBC;
                CTDcd[91, 0] = 0x05;
                CTDcd[91, 1] = 0x54;
                CTDcd[92, 0] = 0x49;
                CTDcd[92, 1] = 0xC4;
                CTDcd[93, 0] = 0x52;
                CTDcd[93, 1] = 0xC7;
                CTDcd[94, 0] = 0x2E;
                CTDcd[94, 1] = 0xB1;
                CTDcd[95, 0] = 0x9D;
                CTDcd[95, 1] = 0x99;
                CTDcd[96, 0] = 0x3F;
                CTDcd[96, 1] = 0x8F;
                CTDcd[97, 0] = 0x78;
                CTDcd[97, 1] = 0xE1;
                CTDcd[98, 0] = 0x84;
                CTDcd[98, 1] = 0xD0;
                CTDcd[99, 0] = 0x5C;
                CTDcd[99, 1] = 0xBC;
                CTDcd[100, 0] = 0x9C;
                CTDcd[100, 1] = 0xCB;
                CTDcd[101, 0] = 0x71;
                CTDcd[101, 1] = 0x92;
                CTDcd[102, 0] = 0x4D;
                CTDcd[102, 1] = 0x99;
                CTDcd[103, 0] = 0xF3;
                CTDcd[103, 1] = 0xC7;
                CTDcd[104, 0] = 0x2D;
                CTDcd[104, 1] = 0x39;
                CTDcd[105, 0] = 0xF1;
                CTDcd[105, 1] = 0x0F;
                CTDcd[106, 0] = 0xA2;
                CTDcd[106, 1] = 0xF6;
                CTDcd[107, 0] = 0x0D;
                CTDcd[107, 1] = 0xA9;
                CTDcd[108, 0] = 0x02;
                CTDcd[108, 1] = 0x0B;
                CTDcd[109, 0] = 0xAA;
                CTDcd[109, 1] = 0xBE;
                CTDcd[110, 0] = 0x91;
                CTDcd[110, 1] = 0xF0;
                CTDcd[111, 0] = 0x87;
                CTDcd[111, 1] = 0x63;
                CTDcd[112, 0] = 0x12;
                CTDcd[112, 1] = 0x45;
                CTDcd[113, 0] = 0x9B;
                CTDcd[113, 1] = 0x66;
                CTDcd[114, 0] = 0xD6;
                CTDcd[114, 1] = 0x76;
                CTDcd[115, 0] = 0x83;
                CTDcd[115, 1] = 0xB1;
                CTDcd[116, 0] = 0x68;
                CTDcd[116, 1] = 0x6F;
                CTDcd[117, 0] = 0x25;
                CTDcd[117, 1] = 0xB4;
                CTDcd[118, 0] = 0xCD;
                CTDcd[118, 1] = 0xF2;
                CTDcd[119, 0] = 0xCC;
                CTDcd[119, 1] = 0x7E;
                CTDcd[120, 0] = 0xC1;
                CTDcd[120, 1] = 0x4B;
                CTDcd[121, 0] = 0x70;
                CTDcd[121, 1] = 0x18;
                CTDcd[122, 0] = 0xC2;
                CTDcd[122, 1] = 0x80;
                CTDcd[123, 0] = 0x7F;
                CTDcd[123, 1] = 0xC5;
                CTDcd[124, 0] = 0x81;
                CTDcd[124, 1] = 0xB0;
                CTDcd[125, 0] = 0x23;
                CTDcd[125, 1] = 0x30;
                CTDcd[126, 0] = 0x0E;
                CTDcd[126, 1] = 0x07;
                CTDcd[127, 0] = 0x73;
                CTDcd[127, 1] = 0xBD;
                // Row 128 starts the upper half of the row range. Rows 128 to 255 are reached by
                // byte values with the high bit set, as long as the byte is widened to int without
                // sign extension, as C# does for the unsigned byte type.
                CTDcd[128, 0] = 0xFF;
                CTDcd[128, 1] = 0xCE;
                CTDcd[129, 0] = 0xAD;
                CTDcd[129, 1] = 0x4C;
                CTDcd[130, 0] = 0x3B;
                CTDcd[130, 1] = 0x9C;
                CTDcd[131, 0] = 0x42;
                CTDcd[131, 1] = 0x65;
                CTDcd[132, 0] = 0x7E;
                CTDcd[132, 1] = 0x66;
                CTDcd[133, 0] = 0x40;
                CTDcd[133, 1] = 0xAC;
                CTDcd[134, 0] = 0xAE;
                CTDcd[134, 1] = 0xD2;
                CTDcd[135, 0] = 0xCF;
                CTDcd[135, 1] = 0xD6;
                CTDcd[136, 0] = 0x37;
                CTDcd[136, 1] = 0xC1;
                CTDcd[137, 0] = 0xE7;
                CTDcd[137, 1] = 0x93;
                CTDcd[138, 0] = 0x99;
                CTDcd[138, 1] = 0xEF;
                CTDcd[139, 0] = 0x5A;
                CTDcd[139, 1] = 0xEA;
                CTDcd[140, 0] = 0xDE;
                CTDcd[140, 1] = 0x76;
                CTDcd[141, 0] = 0xDD;
                CTDcd[141, 1] = 0x56;
                CTDcd[142, 0] = 0x51;
                CTDcd[142, 1] = 0x25;
                CTDcd[143, 0] = 0x85;
                CTDcd[143, 1] = 0x21;
                CTDcd[144, 0] = 0x27;
                CTDcd[144, 1] = 0x4C;
                CTDcd[145, 0] = 0xCA;
                CTDcd[145, 1] = 0xE9;
                CTDcd[146, 0] = 0x94;
                CTDcd[146, 1] = 0x4B;
                CTDcd[147, 0] = 0xFE;
                CTDcd[147, 1] = 0xDB;
                CTDcd[148, 0] = 0x3A;
                CTDcd[148, 1] = 0xBD;
                CTDcd[149, 0] = 0xBA;
                CTDcd[149, 1] = 0xA5;
                CTDcd[150, 0] = 0xF9;
                CTDcd[150, 1] = 0xB2;
                CTDcd[151, 0] = 0xC6;
                CTDcd[151, 1] = 0x39;
                CTDcd[152, 0] = 0xC0;
                CTDcd[152, 1] = 0xEF;
                CTDcd[153, 0] = 0xA6;
                CTDcd[153, 1] = 0x4A;
                CTDcd[154, 0] = 0xEB;
                CTDcd[154, 1] = 0x0F;
                CTDcd[155, 0] = 0x56;
                CTDcd[155, 1] = 0x58;
                CTDcd[156, 0] = 0x08;
                CTDcd[156, 1] = 0x20;
                CTDcd[157, 0] = 0x76;
                CTDcd[157, 1] = 0x6D;
                CTDcd[158, 0] = 0xF2;
                CTDcd[158, 1] = 0x9A;
                CTDcd[159, 0] = 0xB2;
                CTDcd[159, 1] = 0xA8;
                CTDcd[160, 0] = 0xED;
                CTDcd[160, 1] = 0xED;
                CTDcd[161, 0] = 0x03;
                CTDcd[161, 1] = 0xD6;
                CTDcd[162, 0] = 0xE2;
                CTDcd[162, 1] = 0xDA;
                CTDcd[163, 0] = 0xD8;
                CTDcd[163, 1] = 0x8F;
                CTDcd[164, 0] = 0x39;
                CTDcd[164, 1] = 0xDA;
                CTDcd[165, 0] = 0x65;
                CTDcd[165, 1] = 0x8C;
                CTDcd[166, 0] = 0x1C;
                CTDcd[166, 1] = 0xC2;
                CTDcd[167, 0] = 0x8C;
                CTDcd[167, 1] = 0xA9;
                CTDcd[168, 0] = 0x16;
                CTDcd[168, 1] = 0x0B;
                CTDcd[169, 0] = 0x11;
                CTDcd[169, 1] = 0x81;
                CTDcd[170, 0] = 0x7D;
                CTDcd[170, 1] = 0x0D;
                CTDcd[171, 0] = 0xE3;
                CTDcd[171, 1] = 0x43;
                CTDcd[172, 0] = 0x5B;
                CTDcd[172, 1] = 0x24;
                CTDcd[173, 0] = 0x36;
                CTDcd[173, 1] = 0x27;
                CTDcd[174, 0] = 0x45;
                CTDcd[174, 1] = 0x03;
                CTDcd[175, 0] = 0xF4;
                CTDcd[175, 1] = 0xF5;
                CTDcd[176, 0] = 0x61;
                CTDcd[176, 1] = 0x9E;
                CTDcd[177, 0] = 0xDF;
                CTDcd[177, 1] = 0x5D;
                CTDcd[178, 0] = 0xF7;
                CTDcd[178, 1] = 0x1B;
                CTDcd[179, 0] = 0xEC;
                CTDcd[179, 1] = 0x65;
                CTDcd[180, 0] = 0xC9;
                CTDcd[180, 1] = 0x2B;
                CTDcd[181, 0] = 0xE8;
                CTDcd[181, 1] = 0x77;
                CTDcd[182, 0] = 0x0F;
                CTDcd[182, 1] = 0x1C;
                CTDcd[183, 0] = 0x4B;
                CTDcd[183, 1] = 0xA6;
                CTDcd[184, 0] = 0x86;
                CTDcd[184, 1] = 0xE5;
                CTDcd[185, 0] = 0x4E;
                CTDcd[185, 1] = 0x65;
                CTDcd[186, 0] = 0x01;
                CTDcd[186, 1] = 0xAB;
                CTDcd[187, 0] = 0xEE;
                CTDcd[187, 1] = 0xBB;
                CTDcd[188, 0] = 0xD3;
                CTDcd[188, 1] = 0x57;
                CTDcd[189, 0] = 0x6B;
                CTDcd[189, 1] = 0x20;
                CTDcd[190, 0] = 0xFA;
                CTDcd[190, 1] = 0x7F;
                CTDcd[191, 0] = 0x67;
                CTDcd[191, 1] = 0x26;
                CTDcd[192, 0] = 0x53;
                CTDcd[192, 1] = 0xB9;
                CTDcd[193, 0] = 0x33;
                CTDcd[193, 1] = 0xEB;
                CTDcd[194, 0] = 0xA9;
                CTDcd[194, 1] = 0x8B;
                CTDcd[195, 0] = 0xC7;
                CTDcd[195, 1] = 0x99;
                CTDcd[196, 0] = 0xF8;
                CTDcd[196, 1] = 0xDB;
                CTDcd[197, 0] = 0xC4;
                CTDcd[197, 1] = 0x1F;
                CTDcd[198, 0] = 0x77;
                CTDcd[198, 1] = 0xEC;
                CTDcd[199, 0] = 0x98;
                CTDcd[199, 1] = 0x2A;
                CTDcd[200, 0] = 0x17;
                CTDcd[200, 1] = 0x8D;
                CTDcd[201, 0] = 0x4C;
                CTDcd[201, 1] = 0x7F;
                CTDcd[202, 0] = 0xAC;
                CTDcd[202, 1] = 0x6E;
                CTDcd[203, 0] = 0x5F;
                CTDcd[203, 1] = 0xA4;
                CTDcd[204, 0] = 0xF5;
                CTDcd[204, 1] = 0xA0;
                CTDcd[205, 0] = 0xE6;
                CTDcd[205, 1] = 0x47;
                CTDcd[206, 0] = 0xC5;
                CTDcd[206, 1] = 0xDA;
                CTDcd[207, 0] = 0x15;
                CTDcd[207, 1] = 0xC8;
                CTDcd[208, 0] = 0x3D;
                CTDcd[208, 1] = 0xB5;
                CTDcd[209, 0] = 0x7B;
                CTDcd[209, 1] = 0x7F;
                CTDcd[210, 0] = 0x22;
                CTDcd[210, 1] = 0x81;
                CTDcd[211, 0] = 0xE1;
                CTDcd[211, 1] = 0xAF;
                CTDcd[212, 0] = 0x82;
                CTDcd[212, 1] = 0x79;
                CTDcd[213, 0] = 0xD9;
                CTDcd[213, 1] = 0x49;
                CTDcd[214, 0] = 0xEA;
                CTDcd[214, 1] = 0xAB;
                CTDcd[215, 0] = 0x80;
                CTDcd[215, 1] = 0x91;
                CTDcd[216, 0] = 0x54;
                CTDcd[216, 1] = 0x0B;
                CTDcd[217, 0] = 0x8D;
                CTDcd[217, 1] = 0x21;
                CTDcd[218, 0] = 0x18;
                CTDcd[218, 1] = 0xCC;
                CTDcd[219, 0] = 0x75;
                CTDcd[219, 1] = 0x9F;
                CTDcd[220, 0] = 0xC8;
                CTDcd[220, 1] = 0xA8;
                CTDcd[221, 0] = 0x9E;
                CTDcd[221, 1] = 0x53;
                CTDcd[222, 0] = 0xBE;
                CTDcd[222, 1] = 0xBF;
                CTDcd[223, 0] = 0x3E;
                CTDcd[223, 1] = 0xC3;
                CTDcd[224, 0] = 0xEF;
                CTDcd[224, 1] = 0xD7;
                CTDcd[225, 0] = 0x07;
                CTDcd[225, 1] = 0x1C;
                CTDcd[226, 0] = 0xD4;
                CTDcd[226, 1] = 0x62;
                CTDcd[227, 0] = 0x5E;
                CTDcd[227, 1] = 0x64;
                CTDcd[228, 0] = 0x55;
                CTDcd[228, 1] = 0xB2;
                CTDcd[229, 0] = 0x24;
                CTDcd[229, 1] = 0x38;
                CTDcd[230, 0] = 0x6F;
                CTDcd[230, 1] = 0x46;
                CTDcd[231, 0] = 0x4A;
                CTDcd[231, 1] = 0x8A;
                CTDcd[232, 0] = 0xBB;
                CTDcd[232, 1] = 0x0E;
                CTDcd[233, 0] = 0x90;
                CTDcd[233, 1] = 0xD7;
                CTDcd[234, 0] = 0x14;
                CTDcd[234, 1] = 0x62;
                CTDcd[235, 0] = 0x6C;
                CTDcd[235, 1] = 0xFF;
                CTDcd[236, 0] = 0xDB;
                CTDcd[236, 1] = 0x89;
                CTDcd[237, 0] = 0x8B;
                CTDcd[237, 1] = 0x30;
                CTDcd[238, 0] = 0x44;
                CTDcd[238, 1] = 0xEB;
                CTDcd[239, 0] = 0xE9;
                CTDcd[239, 1] = 0x4B;
                CTDcd[240, 0] = 0x1A;
                CTDcd[240, 1] = 0xDF;
                CTDcd[241, 0] = 0xB3;
                CTDcd[241, 1] = 0x34;
                CTDcd[242, 0] = 0x09;
                CTDcd[242, 1] = 0xCB;
                CTDcd[243, 0] = 0x20;
                CTDcd[243, 1] = 0x9D;
                CTDcd[244, 0] = 0x64;
                CTDcd[244, 1] = 0xFB;
                CTDcd[245, 0] = 0xB8;
                CTDcd[245, 1] = 0x1E;
                CTDcd[246, 0] = 0xA4;
                CTDcd[246, 1] = 0x51;
                CTDcd[247, 0] = 0x30;
                CTDcd[247, 1] = 0x09;
                CTDcd[248, 0] = 0x1D;
                CTDcd[248, 1] = 0x95;
                CTDcd[249, 0] = 0x9F;
                CTDcd[249, 1] = 0xD9;
                CTDcd[250, 0] = 0x3C;
                CTDcd[250, 1] = 0x1C;
                CTDcd[251, 0] = 0xB7;
                CTDcd[251, 1] = 0xB8;
                CTDcd[252, 0] = 0x0B;
                CTDcd[252, 1] = 0x7D;
                CTDcd[253, 0] = 0x57;
                CTDcd[253, 1] = 0x71;
                CTDcd[254, 0] = 0x31;
                CTDcd[254, 1] = 0x58;
                // The final row, 255, is the largest index a byte can produce. With this pair of
                // writes all 512 cells have been assigned. They are all set before the message
                // arrays are built and before Initialize() runs.
                CTDcd[255, 0] = 0xA0;
                CTDcd[255, 1] = 0xD1;
            }
            {
                // The array initializer allocates an array whose length equals the number of
                // listed bytes and copies them in order. If a value is added or removed, the
                // length changes with it, and nothing else in this class depends on a fixed
                // length.
                LEMsg1 = new byte[]{0xD2, 0xF3, 0x94, 0x0C, 0xA5, 0xEB, 0x33, 0xE6, 0x0F, 0x79, 0xF3, 0x0E, 0xD2, 0xC9, 0xAE, 0xC0, 0xB7, 0x5D, 0x41, 0x66, 0xD2, 0xF3, 0x94, 0x28, 0x29, 0x52, 0xDB, 0xAC, 0xF3, 0xA5, 0x28, 0x29, 0xDB, 0xC0, 0xF3, 0x28, 0x52, 0xA5, 0x52, 0xE6, 0x79, 0x0C, 0xE6, 0x06, 0xF3, 0xC9, 0xEE, 0xC0, 0xF3, 0xA5, 0x74, 0x28, 0xF3, 0x14, 0xE6, 0xF3, 0x52, 0xE6, 0x29, 0x7F, 0x0F, 0xA5, 0x9D, 0xF3, 0xEB, 0xB0, 0x29, 0x48, 0x0F, 0xA5, 0x0C, 0x0C, 0xE6, 0x48, 0xF3, 0xA5, 0x74, 0x28, 0xF3, 0x52, 0x29, 0xF3, 0xA5, 0xEB, 0x33, 0xB0, 0xEB, 0x29, 0xB0, 0x9D, 0xB0, 0xF3, 0x25, 0xEB, 0x52, 0xE6, 0xF3, 0x7F, 0x29, 0xF3, 0x74, 0x48, 0x29, 0x74, 0xC6, 0xF3, 0x52, 0xE6, 0x29, 0x28, 0x48, 0x52, 0xDB, 0x14, 0xF3, 0xB0, 0xF3, 0xA5, 0x7F, 0xDB, 0xF3, 0xE6, 0x28, 0xF3, 0x7F, 0xA5, 0x29, 0x0F, 0x28, 0xF3, 0x0F, 0xE6, 0xF3, 0x52, 0xE6, 0x29, 0x28, 0x29, 0xF4, 0xAE, 0xF3, 0x28, 0x74, 0xBF, 0x29, 0xC9, 0xF3, 0xA5, 0xA5, 0x0F, 0x14, 0xF3, 0xA5, 0x74, 0x28, 0xF3, 0x14, 0xE6, 0xF3, 0x7F, 0x28, 0x29, 0x0C, 0x29, 0xEB, 0xF3, 0xA5, 0x74, 0x28, 0xF3, 0x14, 0xE6, 0xF3, 0xA5, 0x52, 0xE6, 0xF3, 0x7F, 0xF4, 0xA5, 0xA5, 0x48, 0x61, 0xA5, 0xF3, 0x0C, 0xB0, 0x0F, 0xBF, 0xE6, 0x0F, 0x79, 0xF3, 0x0F, 0xDB, 0xE6, 0x42};
                // Built in the same block as LEMsg1, after CTDcd, so both messages exist before
                // Initialize() runs.
                LEMsg2 = new byte[]{0x5E, 0x07, 0x52, 0xE6, 0x29, 0x28, 0xB0, 0x0C, 0x0F, 0xE6, 0x14, 0x52, 0x29, 0xF3, 0xA5, 0x0F, 0xE6, 0x0C, 0xF3, 0x0F, 0xE6, 0x14, 0xF3, 0xD2, 0x0C, 0xE6, 0x48, 0x5E, 0x0F, 0xA5, 0xBF, 0x52, 0x29, 0x52, 0x74, 0xE6, 0xEB, 0x5E, 0xC6, 0xC6, 0xC6, 0xD2, 0xA5, 0xA5, 0x7F, 0x36, 0xF3, 0x52, 0xE6, 0x29, 0x28, 0x29, 0xF4, 0xA5, 0xF3, 0xEB, 0xB0, 0x29, 0x48, 0x0F, 0xA5, 0x0C, 0x0C, 0xE6, 0x48, 0xF3, 0xA5, 0x74, 0x28, 0xF3, 0xA5, 0x7F, 0xB0, 0x74, 0x48, 0x0F, 0xDB, 0x79, 0xF3, 0xE6, 0x28, 0xF3, 0xA5, 0xF4, 0x29, 0x48, 0xA5, 0xF4, 0xF3, 0xDB, 0xE6, 0x25, 0xF3, 0x14, 0x29, 0xF3, 0x25, 0x79, 0x79, 0xB0, 0x74, 0xF3, 0xA5, 0x33, 0xF3, 0xF4, 0xEB, 0xDB, 0xE6, 0xC6, 0xF3, 0xA5, 0xC6, 0xF3, 0x0E, 0xA5, 0x7F, 0xB0, 0x48, 0xF3, 0x25, 0x52, 0xB0, 0xF3, 0x52, 0x5C, 0xF3, 0x5E, 0x07, 0xD2, 0x7F, 0xA5, 0x0F, 0xDB, 0x28, 0xB0, 0xA5, 0x55, 0xF3, 0x14, 0xE6, 0xF3, 0x52, 0xE6, 0x7F, 0x29, 0x0F, 0xB0, 0x79, 0x0C, 0xE6, 0x06, 0xD2, 0xF3, 0x48, 0x29, 0x79, 0xE6, 0x28, 0x36, 0xF3, 0xA5, 0xEB, 0x29, 0x14, 0xF3, 0x79, 0xEB, 0xA5, 0x74, 0xF3, 0xA5, 0x74, 0x28, 0xF3, 0xA5, 0xA5, 0x7F, 0xF3, 0xA5, 0x7F, 0xB0, 0xA5, 0xEB, 0x79, 0xF3, 0x52, 0xE6, 0x29, 0x28, 0x29, 0xF4, 0xAE, 0xF3, 0x28, 0x74, 0xBF, 0x29, 0xC9, 0xF3, 0xA5, 0x74, 0x28, 0xF3, 0x14, 0xE6, 0xF3, 0x7F, 0x52, 0xE6, 0x29, 0x28, 0x48, 0x29, 0x0F, 0x28, 0x7F, 0xA5, 0x0F, 0xF3, 0xA5, 0x74, 0x28, 0xF3, 0x52, 0xE6, 0xF3, 0x52, 0xE6, 0x29, 0x28, 0xB0, 0x0C, 0x0F, 0xE6, 0x14, 0x52, 0x29, 0xF3, 0xA5, 0x0F, 0xE6, 0x0C, 0xF3, 0x0F, 0xE6, 0x55, 0xF3, 0x5E, 0x5A, 0xD2};
            }
            // Initialize() runs last, after the table and both messages are assigned. If it ever
            // threw, the static constructor would fail, and every later access to a static field
            // or method of this class would throw TypeInitializationException. The runtime runs
            // this constructor once under a lock, so another thread touching the class waits until
            // this call returns.
            Initialize();
        }
        /// <summary>
        /// Public entry point that also runs during static construction. As a public static member,
        /// calling it from outside first triggers the static constructor, which itself calls Initialize().
        /// The body is empty, so both calls have no effect.
        /// </summary>
        public static void Initialize()
        {
            // begin..end area (empty)
        }
    }
}
