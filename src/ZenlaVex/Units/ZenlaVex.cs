/*
 * Fills a 256-row byte table and two byte arrays once, in the static constructor, and builds a
 * text message from them on request. GetLightEdMsg walks each array from its last entry to its
 * first. It maps every byte through column 0 of CipherTable to a character and puts the caller's
 * RName between the two resulting pieces. The static constructor sets the table, then the two
 * arrays, then forces the type initializers of a list of other units to run, and calls InitUnit
 * last. The first use of any static member therefore triggers that whole sequence before anything
 * else runs.
 */
using System.Runtime.CompilerServices;

namespace ZenlaVex.Units
{
    /// <summary>
    /// All members shown are static. Its static constructor runs once per application domain,
    /// before the first use of any static member, which is what makes CipherTable, LEMsg1 and
    /// LEMsg2 filled before GetLightEdMsg reads them.
    /// </summary>
    public sealed class ZenlaVex
    {
        /// <summary>
        /// Return version info and light-ed info
        /// </summary>
        public const string SDLVersionInfo = "vector_r970_lighted";

        /// <summary>
        /// Version type info.
        /// 
        /// <para>
        /// Set this const to false if software is licenced without <b>any</b> limitations.
        /// </para>
        /// <para>
        /// Set this const to true if software has some limitations (some algorithms are restricted)
        /// </para>
        /// </summary>
        public const bool IsLightEd = true;

        /// <summary>
        /// Version release info
        /// </summary>
        public const ushort release = 970;

        /// <summary>
        /// Lookup table of 256 rows by 2 columns, filled in the static constructor. GetLightEdMsg
        /// uses a byte from LEMsg1 or LEMsg2 as the row index and reads column 0 as the character
        /// code. Because a byte runs from 0 to 255, every such index has a row.
        /// </summary>
        internal static byte[,] CipherTable;
        /// <summary>
        /// Index bytes for the part of the message placed before RName; GetLightEdMsg reads all 196
        /// entries, last entry first.
        /// </summary>
        internal static byte[] LEMsg1;
        /// <summary>
        /// Index bytes for the part placed after RName; GetLightEdMsg reads indices 250 down to 0,
        /// so this array must hold at least 251 bytes.
        /// </summary>
        internal static byte[] LEMsg2;

        /// <summary>
        /// Inicialization of class data
        /// </summary>
        static ZenlaVex()
        {
            // Built in a local array and assigned to CipherTable only after every cell is set, so
            // the field is not set until the table is complete. Rows are set in index order from 0
            // to 255, column 0 then column 1; any cell left unassigned would keep the default
            // value 0.
            byte[,] _dummyArrComb = new byte[256, 2];
            _dummyArrComb[0, 0] = 0;
            _dummyArrComb[0, 1] = 242;
            _dummyArrComb[1, 0] = 172;
            _dummyArrComb[1, 1] = 45;
            _dummyArrComb[2, 0] = 240;
            _dummyArrComb[2, 1] = 164;
            _dummyArrComb[3, 0] = 12;
            _dummyArrComb[3, 1] = 124;
            _dummyArrComb[4, 0] = 82;
            _dummyArrComb[4, 1] = 147;
            _dummyArrComb[5, 0] = 217;
            _dummyArrComb[5, 1] = 185;
            _dummyArrComb[6, 0] = 105;
            _dummyArrComb[6, 1] = 0;
            _dummyArrComb[7, 0] = 108;
            _dummyArrComb[7, 1] = 124;
            _dummyArrComb[8, 0] = 55;
            _dummyArrComb[8, 1] = 53;
            _dummyArrComb[9, 0] = 191;
            _dummyArrComb[9, 1] = 6;
            _dummyArrComb[10, 0] = 163;
            _dummyArrComb[10, 1] = 39;
            _dummyArrComb[11, 0] = 178;
            _dummyArrComb[11, 1] = 168;
            _dummyArrComb[12, 0] = 7;
            _dummyArrComb[12, 1] = 105;
            _dummyArrComb[13, 0] = 100;
            _dummyArrComb[13, 1] = 141;
            _dummyArrComb[14, 0] = 150;
            _dummyArrComb[14, 1] = 153;
            _dummyArrComb[15, 0] = 214;
            _dummyArrComb[15, 1] = 170;
            _dummyArrComb[16, 0] = 40;
            _dummyArrComb[16, 1] = 53;
            _dummyArrComb[17, 0] = 238;
            _dummyArrComb[17, 1] = 205;
            _dummyArrComb[18, 0] = 130;
            _dummyArrComb[18, 1] = 42;
            _dummyArrComb[19, 0] = 51;
            _dummyArrComb[19, 1] = 86;
            _dummyArrComb[20, 0] = 65;
            _dummyArrComb[20, 1] = 2;
            _dummyArrComb[21, 0] = 63;
            _dummyArrComb[21, 1] = 184;
            _dummyArrComb[22, 0] = 78;
            _dummyArrComb[22, 1] = 252;
            _dummyArrComb[23, 0] = 122;
            _dummyArrComb[23, 1] = 6;
            _dummyArrComb[24, 0] = 153;
            _dummyArrComb[24, 1] = 126;
            _dummyArrComb[25, 0] = 220;
            _dummyArrComb[25, 1] = 39;
            _dummyArrComb[26, 0] = 103;
            _dummyArrComb[26, 1] = 85;
            _dummyArrComb[27, 0] = 89;
            _dummyArrComb[27, 1] = 19;
            _dummyArrComb[28, 0] = 199;
            _dummyArrComb[28, 1] = 58;
            _dummyArrComb[29, 0] = 57;
            _dummyArrComb[29, 1] = 228;
            _dummyArrComb[30, 0] = 176;
            _dummyArrComb[30, 1] = 152;
            _dummyArrComb[31, 0] = 190;
            _dummyArrComb[31, 1] = 68;
            _dummyArrComb[32, 0] = 19;
            _dummyArrComb[32, 1] = 4;
            _dummyArrComb[33, 0] = 155;
            _dummyArrComb[33, 1] = 79;
            _dummyArrComb[34, 0] = 42;
            _dummyArrComb[34, 1] = 20;
            _dummyArrComb[35, 0] = 234;
            _dummyArrComb[35, 1] = 56;
            _dummyArrComb[36, 0] = 248;
            _dummyArrComb[36, 1] = 48;
            _dummyArrComb[37, 0] = 74;
            _dummyArrComb[37, 1] = 178;
            _dummyArrComb[38, 0] = 38;
            _dummyArrComb[38, 1] = 119;
            _dummyArrComb[39, 0] = 138;
            _dummyArrComb[39, 1] = 30;
            _dummyArrComb[40, 0] = 16;
            _dummyArrComb[40, 1] = 73;
            _dummyArrComb[41, 0] = 106;
            _dummyArrComb[41, 1] = 201;
            _dummyArrComb[42, 0] = 34;
            _dummyArrComb[42, 1] = 6;
            _dummyArrComb[43, 0] = 22;
            _dummyArrComb[43, 1] = 61;
            _dummyArrComb[44, 0] = 193;
            _dummyArrComb[44, 1] = 248;
            _dummyArrComb[45, 0] = 23;
            _dummyArrComb[45, 1] = 16;
            _dummyArrComb[46, 0] = 83;
            _dummyArrComb[46, 1] = 249;
            _dummyArrComb[47, 0] = 101;
            _dummyArrComb[47, 1] = 30;
            _dummyArrComb[48, 0] = 47;
            _dummyArrComb[48, 1] = 10;
            _dummyArrComb[49, 0] = 18;
            _dummyArrComb[49, 1] = 224;
            _dummyArrComb[50, 0] = 67;
            _dummyArrComb[50, 1] = 138;
            _dummyArrComb[51, 0] = 70;
            _dummyArrComb[51, 1] = 99;
            _dummyArrComb[52, 0] = 91;
            _dummyArrComb[52, 1] = 214;
            _dummyArrComb[53, 0] = 107;
            _dummyArrComb[53, 1] = 101;
            _dummyArrComb[54, 0] = 143;
            _dummyArrComb[54, 1] = 168;
            _dummyArrComb[55, 0] = 24;
            _dummyArrComb[55, 1] = 159;
            _dummyArrComb[56, 0] = 97;
            _dummyArrComb[56, 1] = 136;
            _dummyArrComb[57, 0] = 33;
            _dummyArrComb[57, 1] = 251;
            _dummyArrComb[58, 0] = 54;
            _dummyArrComb[58, 1] = 84;
            _dummyArrComb[59, 0] = 167;
            _dummyArrComb[59, 1] = 165;
            _dummyArrComb[60, 0] = 157;
            _dummyArrComb[60, 1] = 3;
            _dummyArrComb[61, 0] = 60;
            _dummyArrComb[61, 1] = 135;
            _dummyArrComb[62, 0] = 72;
            _dummyArrComb[62, 1] = 21;
            _dummyArrComb[63, 0] = 237;
            _dummyArrComb[63, 1] = 52;
            _dummyArrComb[64, 0] = 253;
            _dummyArrComb[64, 1] = 89;
            _dummyArrComb[65, 0] = 131;
            _dummyArrComb[65, 1] = 190;
            _dummyArrComb[66, 0] = 87;
            _dummyArrComb[66, 1] = 20;
            _dummyArrComb[67, 0] = 62;
            _dummyArrComb[67, 1] = 253;
            _dummyArrComb[68, 0] = 235;
            _dummyArrComb[68, 1] = 19;
            _dummyArrComb[69, 0] = 124;
            _dummyArrComb[69, 1] = 139;
            _dummyArrComb[70, 0] = 162;
            _dummyArrComb[70, 1] = 198;
            _dummyArrComb[71, 0] = 90;
            _dummyArrComb[71, 1] = 80;
            _dummyArrComb[72, 0] = 98;
            _dummyArrComb[72, 1] = 205;
            _dummyArrComb[73, 0] = 123;
            _dummyArrComb[73, 1] = 250;
            _dummyArrComb[74, 0] = 225;
            _dummyArrComb[74, 1] = 49;
            _dummyArrComb[75, 0] = 52;
            _dummyArrComb[75, 1] = 255;
            _dummyArrComb[76, 0] = 226;
            _dummyArrComb[76, 1] = 216;
            _dummyArrComb[77, 0] = 169;
            _dummyArrComb[77, 1] = 87;
            _dummyArrComb[78, 0] = 93;
            _dummyArrComb[78, 1] = 58;
            _dummyArrComb[79, 0] = 216;
            _dummyArrComb[79, 1] = 70;
            _dummyArrComb[80, 0] = 8;
            _dummyArrComb[80, 1] = 225;
            _dummyArrComb[81, 0] = 165;
            _dummyArrComb[81, 1] = 109;
            _dummyArrComb[82, 0] = 26;
            _dummyArrComb[82, 1] = 139;
            _dummyArrComb[83, 0] = 132;
            _dummyArrComb[83, 1] = 186;
            _dummyArrComb[84, 0] = 32;
            _dummyArrComb[84, 1] = 223;
            _dummyArrComb[85, 0] = 112;
            _dummyArrComb[85, 1] = 16;
            _dummyArrComb[86, 0] = 244;
            _dummyArrComb[86, 1] = 243;
            _dummyArrComb[87, 0] = 110;
            _dummyArrComb[87, 1] = 150;
            _dummyArrComb[88, 0] = 49;
            _dummyArrComb[88, 1] = 191;
            _dummyArrComb[89, 0] = 66;
            _dummyArrComb[89, 1] = 90;
            _dummyArrComb[90, 0] = 41;
            _dummyArrComb[90, 1] = 87;
            _dummyArrComb[91, 0] = 212;
            _dummyArrComb[91, 1] = 237;
            _dummyArrComb[92, 0] = 230;
            _dummyArrComb[92, 1] = 129;
            _dummyArrComb[93, 0] = 120;
            _dummyArrComb[93, 1] = 83;
            _dummyArrComb[94, 0] = 129;
            _dummyArrComb[94, 1] = 154;
            _dummyArrComb[95, 0] = 249;
            _dummyArrComb[95, 1] = 138;
            _dummyArrComb[96, 0] = 252;
            _dummyArrComb[96, 1] = 216;
            _dummyArrComb[97, 0] = 160;
            _dummyArrComb[97, 1] = 226;
            _dummyArrComb[98, 0] = 140;
            _dummyArrComb[98, 1] = 6;
            _dummyArrComb[99, 0] = 46;
            _dummyArrComb[99, 1] = 144;
            _dummyArrComb[100, 0] = 202;
            _dummyArrComb[100, 1] = 118;
            _dummyArrComb[101, 0] = 149;
            _dummyArrComb[101, 1] = 62;
            _dummyArrComb[102, 0] = 20;
            _dummyArrComb[102, 1] = 44;
            _dummyArrComb[103, 0] = 186;
            _dummyArrComb[103, 1] = 36;
            _dummyArrComb[104, 0] = 29;
            _dummyArrComb[104, 1] = 131;
            _dummyArrComb[105, 0] = 218;
            _dummyArrComb[105, 1] = 61;
            _dummyArrComb[106, 0] = 183;
            _dummyArrComb[106, 1] = 58;
            _dummyArrComb[107, 0] = 255;
            _dummyArrComb[107, 1] = 167;
            _dummyArrComb[108, 0] = 231;
            _dummyArrComb[108, 1] = 8;
            _dummyArrComb[109, 0] = 31;
            _dummyArrComb[109, 1] = 71;
            _dummyArrComb[110, 0] = 99;
            _dummyArrComb[110, 1] = 59;
            _dummyArrComb[111, 0] = 166;
            _dummyArrComb[111, 1] = 90;
            _dummyArrComb[112, 0] = 156;
            _dummyArrComb[112, 1] = 51;
            _dummyArrComb[113, 0] = 25;
            _dummyArrComb[113, 1] = 182;
            _dummyArrComb[114, 0] = 50;
            _dummyArrComb[114, 1] = 207;
            _dummyArrComb[115, 0] = 39;
            _dummyArrComb[115, 1] = 104;
            _dummyArrComb[116, 0] = 6;
            _dummyArrComb[116, 1] = 202;
            _dummyArrComb[117, 0] = 175;
            _dummyArrComb[117, 1] = 237;
            _dummyArrComb[118, 0] = 61;
            _dummyArrComb[118, 1] = 60;
            _dummyArrComb[119, 0] = 211;
            _dummyArrComb[119, 1] = 168;
            _dummyArrComb[120, 0] = 88;
            _dummyArrComb[120, 1] = 53;
            _dummyArrComb[121, 0] = 4;
            _dummyArrComb[121, 1] = 128;
            _dummyArrComb[122, 0] = 173;
            _dummyArrComb[122, 1] = 243;
            _dummyArrComb[123, 0] = 222;
            _dummyArrComb[123, 1] = 176;
            _dummyArrComb[124, 0] = 56;
            _dummyArrComb[124, 1] = 229;
            _dummyArrComb[125, 0] = 96;
            _dummyArrComb[125, 1] = 39;
            _dummyArrComb[126, 0] = 241;
            _dummyArrComb[126, 1] = 231;
            _dummyArrComb[127, 0] = 69;
            _dummyArrComb[127, 1] = 232;
            _dummyArrComb[128, 0] = 64;
            _dummyArrComb[128, 1] = 13;
            _dummyArrComb[129, 0] = 180;
            _dummyArrComb[129, 1] = 85;
            _dummyArrComb[130, 0] = 171;
            _dummyArrComb[130, 1] = 78;
            _dummyArrComb[131, 0] = 117;
            _dummyArrComb[131, 1] = 202;
            _dummyArrComb[132, 0] = 48;
            _dummyArrComb[132, 1] = 244;
            _dummyArrComb[133, 0] = 201;
            _dummyArrComb[133, 1] = 182;
            _dummyArrComb[134, 0] = 229;
            _dummyArrComb[134, 1] = 169;
            _dummyArrComb[135, 0] = 196;
            _dummyArrComb[135, 1] = 129;
            _dummyArrComb[136, 0] = 115;
            _dummyArrComb[136, 1] = 80;
            _dummyArrComb[137, 0] = 144;
            _dummyArrComb[137, 1] = 234;
            _dummyArrComb[138, 0] = 187;
            _dummyArrComb[138, 1] = 55;
            _dummyArrComb[139, 0] = 219;
            _dummyArrComb[139, 1] = 131;
            _dummyArrComb[140, 0] = 170;
            _dummyArrComb[140, 1] = 110;
            _dummyArrComb[141, 0] = 79;
            _dummyArrComb[141, 1] = 60;
            _dummyArrComb[142, 0] = 194;
            _dummyArrComb[142, 1] = 30;
            _dummyArrComb[143, 0] = 76;
            _dummyArrComb[143, 1] = 232;
            _dummyArrComb[144, 0] = 251;
            _dummyArrComb[144, 1] = 30;
            _dummyArrComb[145, 0] = 75;
            _dummyArrComb[145, 1] = 47;
            _dummyArrComb[146, 0] = 92;
            _dummyArrComb[146, 1] = 253;
            _dummyArrComb[147, 0] = 9;
            _dummyArrComb[147, 1] = 145;
            _dummyArrComb[148, 0] = 134;
            _dummyArrComb[148, 1] = 163;
            _dummyArrComb[149, 0] = 142;
            _dummyArrComb[149, 1] = 34;
            _dummyArrComb[150, 0] = 179;
            _dummyArrComb[150, 1] = 167;
            _dummyArrComb[151, 0] = 30;
            _dummyArrComb[151, 1] = 104;
            _dummyArrComb[152, 0] = 188;
            _dummyArrComb[152, 1] = 34;
            _dummyArrComb[153, 0] = 145;
            _dummyArrComb[153, 1] = 95;
            _dummyArrComb[154, 0] = 207;
            _dummyArrComb[154, 1] = 64;
            _dummyArrComb[155, 0] = 94;
            _dummyArrComb[155, 1] = 69;
            _dummyArrComb[156, 0] = 161;
            _dummyArrComb[156, 1] = 71;
            _dummyArrComb[157, 0] = 154;
            _dummyArrComb[157, 1] = 87;
            _dummyArrComb[158, 0] = 250;
            _dummyArrComb[158, 1] = 2;
            _dummyArrComb[159, 0] = 174;
            _dummyArrComb[159, 1] = 69;
            _dummyArrComb[160, 0] = 185;
            _dummyArrComb[160, 1] = 39;
            _dummyArrComb[161, 0] = 27;
            _dummyArrComb[161, 1] = 230;
            _dummyArrComb[162, 0] = 228;
            _dummyArrComb[162, 1] = 85;
            _dummyArrComb[163, 0] = 205;
            _dummyArrComb[163, 1] = 151;
            _dummyArrComb[164, 0] = 17;
            _dummyArrComb[164, 1] = 141;
            _dummyArrComb[165, 0] = 209;
            _dummyArrComb[165, 1] = 215;
            _dummyArrComb[166, 0] = 232;
            _dummyArrComb[166, 1] = 3;
            _dummyArrComb[167, 0] = 80;
            _dummyArrComb[167, 1] = 36;
            _dummyArrComb[168, 0] = 246;
            _dummyArrComb[168, 1] = 59;
            _dummyArrComb[169, 0] = 1;
            _dummyArrComb[169, 1] = 13;
            _dummyArrComb[170, 0] = 135;
            _dummyArrComb[170, 1] = 193;
            _dummyArrComb[171, 0] = 121;
            _dummyArrComb[171, 1] = 117;
            _dummyArrComb[172, 0] = 133;
            _dummyArrComb[172, 1] = 211;
            _dummyArrComb[173, 0] = 164;
            _dummyArrComb[173, 1] = 2;
            _dummyArrComb[174, 0] = 139;
            _dummyArrComb[174, 1] = 75;
            _dummyArrComb[175, 0] = 95;
            _dummyArrComb[175, 1] = 206;
            _dummyArrComb[176, 0] = 247;
            _dummyArrComb[176, 1] = 100;
            _dummyArrComb[177, 0] = 177;
            _dummyArrComb[177, 1] = 128;
            _dummyArrComb[178, 0] = 215;
            _dummyArrComb[178, 1] = 192;
            _dummyArrComb[179, 0] = 44;
            _dummyArrComb[179, 1] = 107;
            _dummyArrComb[180, 0] = 10;
            _dummyArrComb[180, 1] = 221;
            _dummyArrComb[181, 0] = 254;
            _dummyArrComb[181, 1] = 203;
            _dummyArrComb[182, 0] = 158;
            _dummyArrComb[182, 1] = 27;
            _dummyArrComb[183, 0] = 127;
            _dummyArrComb[183, 1] = 58;
            _dummyArrComb[184, 0] = 210;
            _dummyArrComb[184, 1] = 223;
            _dummyArrComb[185, 0] = 192;
            _dummyArrComb[185, 1] = 157;
            _dummyArrComb[186, 0] = 128;
            _dummyArrComb[186, 1] = 216;
            _dummyArrComb[187, 0] = 109;
            _dummyArrComb[187, 1] = 153;
            _dummyArrComb[188, 0] = 2;
            _dummyArrComb[188, 1] = 162;
            _dummyArrComb[189, 0] = 208;
            _dummyArrComb[189, 1] = 172;
            _dummyArrComb[190, 0] = 125;
            _dummyArrComb[190, 1] = 51;
            _dummyArrComb[191, 0] = 243;
            _dummyArrComb[191, 1] = 234;
            _dummyArrComb[192, 0] = 35;
            _dummyArrComb[192, 1] = 250;
            _dummyArrComb[193, 0] = 182;
            _dummyArrComb[193, 1] = 151;
            _dummyArrComb[194, 0] = 53;
            _dummyArrComb[194, 1] = 136;
            _dummyArrComb[195, 0] = 58;
            _dummyArrComb[195, 1] = 249;
            _dummyArrComb[196, 0] = 245;
            _dummyArrComb[196, 1] = 166;
            _dummyArrComb[197, 0] = 15;
            _dummyArrComb[197, 1] = 116;
            _dummyArrComb[198, 0] = 119;
            _dummyArrComb[198, 1] = 196;
            _dummyArrComb[199, 0] = 146;
            _dummyArrComb[199, 1] = 155;
            _dummyArrComb[200, 0] = 37;
            _dummyArrComb[200, 1] = 114;
            _dummyArrComb[201, 0] = 45;
            _dummyArrComb[201, 1] = 101;
            _dummyArrComb[202, 0] = 197;
            _dummyArrComb[202, 1] = 248;
            _dummyArrComb[203, 0] = 36;
            _dummyArrComb[203, 1] = 243;
            _dummyArrComb[204, 0] = 206;
            _dummyArrComb[204, 1] = 228;
            _dummyArrComb[205, 0] = 203;
            _dummyArrComb[205, 1] = 220;
            _dummyArrComb[206, 0] = 118;
            _dummyArrComb[206, 1] = 107;
            _dummyArrComb[207, 0] = 14;
            _dummyArrComb[207, 1] = 66;
            _dummyArrComb[208, 0] = 136;
            _dummyArrComb[208, 1] = 106;
            _dummyArrComb[209, 0] = 81;
            _dummyArrComb[209, 1] = 134;
            _dummyArrComb[210, 0] = 236;
            _dummyArrComb[210, 1] = 199;
            _dummyArrComb[211, 0] = 221;
            _dummyArrComb[211, 1] = 66;
            _dummyArrComb[212, 0] = 195;
            _dummyArrComb[212, 1] = 79;
            _dummyArrComb[213, 0] = 200;
            _dummyArrComb[213, 1] = 246;
            _dummyArrComb[214, 0] = 168;
            _dummyArrComb[214, 1] = 67;
            _dummyArrComb[215, 0] = 227;
            _dummyArrComb[215, 1] = 87;
            _dummyArrComb[216, 0] = 126;
            _dummyArrComb[216, 1] = 236;
            _dummyArrComb[217, 0] = 151;
            _dummyArrComb[217, 1] = 147;
            _dummyArrComb[218, 0] = 102;
            _dummyArrComb[218, 1] = 221;
            _dummyArrComb[219, 0] = 242;
            _dummyArrComb[219, 1] = 44;
            _dummyArrComb[220, 0] = 86;
            _dummyArrComb[220, 1] = 214;
            _dummyArrComb[221, 0] = 59;
            _dummyArrComb[221, 1] = 97;
            _dummyArrComb[222, 0] = 181;
            _dummyArrComb[222, 1] = 6;
            _dummyArrComb[223, 0] = 85;
            _dummyArrComb[223, 1] = 118;
            _dummyArrComb[224, 0] = 223;
            _dummyArrComb[224, 1] = 254;
            _dummyArrComb[225, 0] = 116;
            _dummyArrComb[225, 1] = 158;
            _dummyArrComb[226, 0] = 224;
            _dummyArrComb[226, 1] = 88;
            _dummyArrComb[227, 0] = 113;
            _dummyArrComb[227, 1] = 5;
            _dummyArrComb[228, 0] = 141;
            _dummyArrComb[228, 1] = 7;
            _dummyArrComb[229, 0] = 43;
            _dummyArrComb[229, 1] = 86;
            _dummyArrComb[230, 0] = 213;
            _dummyArrComb[230, 1] = 56;
            _dummyArrComb[231, 0] = 159;
            _dummyArrComb[231, 1] = 74;
            _dummyArrComb[232, 0] = 204;
            _dummyArrComb[232, 1] = 70;
            _dummyArrComb[233, 0] = 71;
            _dummyArrComb[233, 1] = 101;
            _dummyArrComb[234, 0] = 11;
            _dummyArrComb[234, 1] = 125;
            _dummyArrComb[235, 0] = 28;
            _dummyArrComb[235, 1] = 7;
            _dummyArrComb[236, 0] = 5;
            _dummyArrComb[236, 1] = 51;
            _dummyArrComb[237, 0] = 13;
            _dummyArrComb[237, 1] = 129;
            _dummyArrComb[238, 0] = 111;
            _dummyArrComb[238, 1] = 109;
            _dummyArrComb[239, 0] = 147;
            _dummyArrComb[239, 1] = 204;
            _dummyArrComb[240, 0] = 189;
            _dummyArrComb[240, 1] = 59;
            _dummyArrComb[241, 0] = 77;
            _dummyArrComb[241, 1] = 82;
            _dummyArrComb[242, 0] = 68;
            _dummyArrComb[242, 1] = 197;
            _dummyArrComb[243, 0] = 239;
            _dummyArrComb[243, 1] = 116;
            _dummyArrComb[244, 0] = 3;
            _dummyArrComb[244, 1] = 50;
            _dummyArrComb[245, 0] = 233;
            _dummyArrComb[245, 1] = 167;
            _dummyArrComb[246, 0] = 114;
            _dummyArrComb[246, 1] = 144;
            _dummyArrComb[247, 0] = 73;
            _dummyArrComb[247, 1] = 206;
            _dummyArrComb[248, 0] = 84;
            _dummyArrComb[248, 1] = 235;
            _dummyArrComb[249, 0] = 137;
            _dummyArrComb[249, 1] = 79;
            _dummyArrComb[250, 0] = 148;
            _dummyArrComb[250, 1] = 243;
            _dummyArrComb[251, 0] = 184;
            _dummyArrComb[251, 1] = 16;
            _dummyArrComb[252, 0] = 198;
            _dummyArrComb[252, 1] = 166;
            _dummyArrComb[253, 0] = 21;
            _dummyArrComb[253, 1] = 39;
            _dummyArrComb[254, 0] = 152;
            _dummyArrComb[254, 1] = 75;
            _dummyArrComb[255, 0] = 104;
            _dummyArrComb[255, 1] = 220;
            // From here on CipherTable[b, 0] is the character code GetLightEdMsg emits for an
            // index byte b; column 1 is stored alongside it in the same row.
            CipherTable = _dummyArrComb;
            // These rows hold exactly the 196 values the first loop in GetLightEdMsg reads. Each
            // value selects a CipherTable row, and since a byte cannot exceed 255, every value is
            // a valid row index. Their order matters because the loop emits them from the last
            // value to the first.
            LEMsg1 = new byte[]{ 42, 84, 195, 187, 47, 7, 72, 238, 246, 85, 84, 179, 42, 4, 141, 248, 50, 127, 220, 42,
                                 84, 195, 225, 6, 87, 131, 52, 84, 47, 225, 6, 131, 46, 84, 225, 87, 47, 87, 238, 85,
                                 187, 238, 50, 84, 143, 242, 46, 84, 47, 255, 225, 84, 218, 238, 84, 87, 238, 6, 136,
                                 246, 47, 206, 84, 7, 56, 6, 110, 246, 47, 187, 187, 238, 110, 84, 47, 255, 225, 84,
                                 87, 6, 84, 47, 7, 72, 56, 7, 6, 56, 206, 56, 84, 171, 7, 87, 238, 84, 136, 6, 84,
                                 255, 110, 6, 255, 198, 84, 87, 238, 6, 225, 110, 87, 131, 218, 84, 56, 84, 47, 136,
                                 131, 84, 238, 225, 84, 136, 47, 6, 246, 225, 84, 246, 238, 84, 87, 238, 6, 225, 6, 13,
                                 127, 84, 225, 255, 26, 6, 143, 84, 47, 47, 246, 218, 84, 47, 255, 225, 84, 218, 238,
                                 84, 136, 225, 6, 187, 6, 7, 84, 47, 255, 225, 84, 218, 238, 84, 47, 87, 238, 84, 136,
                                 13, 47, 47, 110, 93, 47, 84, 187, 56, 246, 26, 238, 246, 85, 84, 246, 131, 238, 27};
            // Read by the second loop in GetLightEdMsg from index 250 back to 0. Changing the
            // number of entries here means changing that loop's start value 251 to match. With
            // fewer than 251 entries the first read, LEMsg2[250], throws IndexOutOfRangeException.
            LEMsg2 = new byte[]{ 99, 90, 87, 238, 6, 225, 56, 187, 246, 238, 218, 87, 6, 84, 47, 246, 238, 187, 84, 246,
                                 238, 218, 84, 42, 187, 238, 110, 99, 246, 47, 26, 87, 6, 87, 255, 238, 7, 99, 198,
                                 198, 198, 42, 47, 47, 136, 16, 84, 87, 238, 6, 225, 6, 13, 47, 84, 7, 56, 6, 110, 246,
                                 47, 187, 187, 238, 110, 84, 47, 255, 225, 84, 47, 136, 56, 255, 110, 246, 131, 85, 84,
                                 238, 225, 84, 47, 13, 6, 110, 47, 13, 84, 131, 238, 171, 84, 218, 6, 84, 171, 85, 85,
                                 56, 255, 84, 47, 72, 84, 13, 7, 131, 238, 198, 84, 47, 198, 84, 179, 47, 136, 56, 110,
                                 84, 171, 87, 56, 84, 87, 247, 84, 99, 90, 42, 136, 47, 246, 131, 225, 56, 47, 51, 84,
                                 218, 238, 84, 87, 238, 136, 6, 246, 56, 85, 187, 238, 50, 42, 84, 110, 6, 85, 238,
                                 225, 16, 84, 47, 7, 6, 218, 84, 85, 7, 47, 255, 84, 47, 255, 225, 84, 47, 47, 136, 84,
                                 47, 136, 56, 47, 7, 85, 84, 87, 238, 6, 225, 6, 13, 127, 84, 225, 255, 26, 6, 143, 84,
                                 47, 255, 225, 84, 218, 238, 84, 136, 87, 238, 6, 225, 110, 6, 246, 225, 136, 47, 246,
                                 84, 47, 255, 225, 84, 87, 238, 84, 87, 238, 6, 225, 56, 187, 246, 238, 218, 87, 6, 84,
                                 47, 246, 238, 187, 84, 246, 238, 51, 84, 99, 78, 42 };
            // RunClassConstructor runs a type's static constructor if it has not run yet and does
            // nothing if it already has. These calls make sure each listed unit is initialized
            // before InitUnit is called below and before the code that first touched this class
            // continues.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BelsaRel.Units.BelsaRel).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SDL_univconst.Units.SDL_univconst).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalmeRix.Units.GalmeRix).TypeHandle);
            // If any listed initializer throws, the exception comes out as a
            // TypeInitializationException. This class's own initializer then fails too, and every
            // later access to its static members throws again for the rest of the application
            // domain.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GarveVan.Units.GarveVan).TypeHandle);

            // Runs after the table, the arrays and the listed units are in place. InitUnit is
            // public, so other code may also call it directly; this call is the one made during
            // type initialization.
            InitUnit();
        }

        /// <summary>
        /// Returns the characters for LEMsg1 in reverse order, then RName unchanged, then the
        /// characters for LEMsg2 in reverse order. Each character is (char)CipherTable[b, 0] for
        /// the array byte b, so its code lies between 0 and 255. The length is 196 + RName.Length +
        /// 251. A null RName adds nothing, because C# string concatenation treats null as empty.
        /// Nothing is cached, so each call rebuilds the whole string.
        /// </summary>
        internal static string GetLightEdMsg(string RName)
        {
            // Counts down from an array length to 1; the element read is i - 1, so the index runs
            // from the last position down to 0.
            int i;
            // Grows by one character per loop step; each concatenation creates a new string.
            string tempResult;

            // A local must be assigned before it is read in C#, so the first append works on the
            // empty string.
            tempResult = "";
            // With i = 196 the first step reads LEMsg1[195] and the second reads LEMsg1[194]. The
            // last step, with i = 1, reads LEMsg1[0], and the loop stops once i reaches 0, after
            // exactly 196 characters.
            i = 196;
            // A do-while runs its body before testing, which works only because the start value is
            // not zero; a start of 0 would read index -1 and throw.
            do
            { tempResult = tempResult + (char)CipherTable[LEMsg1[i - 1], 0]; i--; }
            while (i != 0);
            // RName is inserted as given, between the two table-derived parts, with no separator
            // or trimming.
            tempResult = tempResult + RName;
            // Same countdown as the first loop, over LEMsg2: the first step reads LEMsg2[250] and
            // the last reads LEMsg2[0], adding 251 characters.
            i = 251;
            // Each byte taken from LEMsg2 selects a CipherTable row; column 0 of that row is cast
            // to char and appended, exactly as in the first loop.
            do
            { tempResult = tempResult + (char)CipherTable[LEMsg2[i - 1], 0]; i--; }
            while (i != 0);

            // For an RName of "Fit", the result holds 196 characters, then "Fit", then 251
            // characters: 196 + 3 + 251 = 450 in all.
            return tempResult;
        }

        /// <summary>
        /// Set global initialization
        /// </summary>
        public static void InitUnit()
        {

        }

    }
}
