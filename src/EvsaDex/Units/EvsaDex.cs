/*
 * Holds static defaults, limits and small helpers: clamping, ceiling and floor rounding, hex
 * output, a float formatter that shortens or blanks four-digit exponents, and a routine that
 * builds a message from byte tables. The static constructor sets all static state once. It fills
 * the tables, runs the class constructors of the dependent units in a fixed order and then calls
 * UnitInit. The runtime runs that constructor before the first use of any static field or method,
 * so CTDcd, LEMsg1, LEMsg2 and HexTab are filled before any helper reads them. None of the helpers
 * calls another; each is a standalone routine.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using DorbeRix.Units;
using GalroLix.Units;
using SyriTia.Units;
using GarveVan.Units;
using CytaRa.Units;
using QuameRa.Units;
using MideVio.Units;
using BelsaRel.Units;
using SolteFen.Units;
using EvraNix.Units;
using GARLETOR_univconst.Units;
using ZenlaVex.Units;
using System;
using System.Runtime.CompilerServices;

namespace EvsaDex.Units
{
    /// <summary>
    /// Sealed and holding only static members and constants, so it is never instantiated and acts
    /// as a module of shared values and routines.
    /// </summary>
    public sealed class EvsaDex
    {
        /// <summary>
        /// These are compile-time constants, so C# copies their values into every calling assembly.
        /// Changing one here takes effect elsewhere only after those callers are recompiled.
        /// </summary>
        public const byte defLRim = 50;
        public const byte defRRim = 10;
        public const byte defTRim = 16;
        public const byte defBRim = 32;
        public const byte defShadowWidth = 0;
        public const TPenStyle defPenStyle = TPenStyle.psSolid;
        public const TColor defDataCol = TColor.clBlack;
        public const TColor defChartFrameCol = TColor.clBlack;
        public const TColor defFillCol = TColor.clSilver;
        public const TColor defChartCol = TColor.clWhite;
        public const TColor defWindCol = TColor.clBtnFace;
        public const TColor defGridCol = TColor.clBlack;
        public const byte defLineWid = 1;
        public const byte defRCHeight = 200;
        public const ushort defRCWidth = 280;
        /// <summary>
        /// Lower bounds paired with defRCWidth and defRCHeight; the defaults (280 and 200) sit well
        /// above these minimums (80 and 20).
        /// </summary>
        public const byte MinRCWidth = 80;
        public const byte MinRCHeight = 20;
        /// <summary>
        /// Upper bounds for counts kept by other units; as byte constants each fits in 0..255.
        /// </summary>
        public const byte MaxTickPos = 50;
        public const byte MaxZoomStack = 16;
        public const byte MaxCrossH = 4;
        public const byte MaxTxtLbl = 30;
        public const byte MaxDataUsers = 4;
        /// <summary>
        /// Identification constants; like the other consts they are inlined into callers rather
        /// than read at run time.
        /// </summary>
        public const string GARLETORVersionInfo = "rchart_r970_lighted";
        public const bool IsLightEd = true;
        public const ushort release = 970;
        /// <summary>
        /// Two-column table with one row for every byte value 0..255, so any byte from LEMsg1 or
        /// LEMsg2 is a valid row index; GetLightEdMsg reads only column 0.
        /// </summary>
        internal static byte[,] CTDcd;
        /// <summary>
        /// Byte sequences that GetLightEdMsg turns into text through CTDcd; they are read from the
        /// last used entry back to the first.
        /// </summary>
        internal static byte[] LEMsg1;
        internal static byte[] LEMsg2;
        /// <summary>
        /// Numeric constants assigned once in the static constructor; being static fields rather
        /// than consts, they are read at run time.
        /// </summary>
        internal static double SmallPosNum;
        /// <summary>
        /// Holds the natural logarithm of 10.
        /// </summary>
        internal static double ln10;
        internal static double ROUND_TOL;
        /// <summary>
        /// Digit tables indexed by a digit's value; Hex uses HexTab with a 4-bit mask, so its index
        /// is always 0..15.
        /// </summary>
        internal static char[] HexTab;
        internal static char[] OctTab;

        /// <summary>
        /// Fills the lookup tables and constants, then forces the class constructors of the units
        /// this one relies on. Their static state is therefore ready before UnitInit() runs and
        /// before any helper here is first used.
        /// </summary>
        static EvsaDex()
        {
            // Indexed as [row, column]; 256 rows cover every possible byte, and each row gets two
            // entries below.
            byte[,] table = new byte[256, 2];
            table[0, 0] = 0;
            table[0, 1] = 97;
            table[1, 0] = 175;
            table[1, 1] = 39;
            table[2, 0] = 247;
            table[2, 1] = 244;
            table[3, 0] = 218;
            table[3, 1] = 105;
            table[4, 0] = 32;
            table[4, 1] = 98;
            table[5, 0] = 243;
            table[5, 1] = 228;
            table[6, 0] = 174;
            table[6, 1] = 216;
            table[7, 0] = 88;
            table[7, 1] = 192;
            table[8, 0] = 149;
            table[8, 1] = 224;
            table[9, 0] = 15;
            table[9, 1] = 234;
            table[10, 0] = 192;
            table[10, 1] = 6;
            table[11, 0] = 51;
            table[11, 1] = 94;
            table[12, 0] = 124;
            table[12, 1] = 94;
            table[13, 0] = 182;
            table[13, 1] = 9;
            table[14, 0] = 227;
            table[14, 1] = 158;
            table[15, 0] = 66;
            table[15, 1] = 244;
            table[16, 0] = 109;
            table[16, 1] = 170;
            table[17, 0] = 111;
            table[17, 1] = 134;
            table[18, 0] = 5;
            table[18, 1] = 1;
            table[19, 0] = 78;
            table[19, 1] = 62;
            table[20, 0] = 203;
            table[20, 1] = 66;
            table[21, 0] = 2;
            table[21, 1] = 198;
            table[22, 0] = 215;
            table[22, 1] = 137;
            table[23, 0] = 231;
            table[23, 1] = 184;
            table[24, 0] = 224;
            table[24, 1] = 221;
            table[25, 0] = 216;
            table[25, 1] = 164;
            table[26, 0] = 228;
            table[26, 1] = 176;
            table[27, 0] = 84;
            table[27, 1] = 138;
            table[28, 0] = 23;
            table[28, 1] = 0;
            table[29, 0] = 186;
            table[29, 1] = 19;
            table[30, 0] = 235;
            table[30, 1] = 176;
            table[31, 0] = 57;
            table[31, 1] = 236;
            table[32, 0] = 170;
            table[32, 1] = 210;
            table[33, 0] = 9;
            table[33, 1] = 237;
            table[34, 0] = 65;
            table[34, 1] = 245;
            table[35, 0] = 36;
            table[35, 1] = 116;
            table[36, 0] = 114;
            table[36, 1] = 150;
            table[37, 0] = 244;
            table[37, 1] = 4;
            table[38, 0] = 179;
            table[38, 1] = 214;
            table[39, 0] = 208;
            table[39, 1] = 12;
            table[40, 0] = 251;
            table[40, 1] = 121;
            table[41, 0] = 106;
            table[41, 1] = 205;
            table[42, 0] = 150;
            table[42, 1] = 130;
            table[43, 0] = 168;
            table[43, 1] = 149;
            table[44, 0] = 86;
            table[44, 1] = 153;
            table[45, 0] = 82;
            table[45, 1] = 85;
            table[46, 0] = 255;
            table[46, 1] = 8;
            table[47, 0] = 123;
            table[47, 1] = 103;
            table[48, 0] = 33;
            table[48, 1] = 130;
            table[49, 0] = 130;
            table[49, 1] = 62;
            table[50, 0] = 103;
            table[50, 1] = 232;
            table[51, 0] = 126;
            table[51, 1] = 49;
            table[52, 0] = 146;
            table[52, 1] = 123;
            table[53, 0] = 115;
            table[53, 1] = 254;
            table[54, 0] = 40;
            table[54, 1] = 154;
            table[55, 0] = 24;
            table[55, 1] = 241;
            table[56, 0] = 129;
            table[56, 1] = 87;
            table[57, 0] = 68;
            table[57, 1] = 167;
            table[58, 0] = 253;
            table[58, 1] = 245;
            table[59, 0] = 79;
            table[59, 1] = 8;
            table[60, 0] = 110;
            table[60, 1] = 182;
            table[61, 0] = 38;
            table[61, 1] = 221;
            table[62, 0] = 131;
            table[62, 1] = 104;
            table[63, 0] = 137;
            table[63, 1] = 153;
            table[64, 0] = 180;
            table[64, 1] = 228;
            table[65, 0] = 250;
            table[65, 1] = 210;
            table[66, 0] = 42;
            table[66, 1] = 97;
            table[67, 0] = 200;
            table[67, 1] = 189;
            table[68, 0] = 183;
            table[68, 1] = 185;
            table[69, 0] = 209;
            table[69, 1] = 108;
            table[70, 0] = 148;
            table[70, 1] = 107;
            table[71, 0] = 127;
            table[71, 1] = 58;
            table[72, 0] = 157;
            table[72, 1] = 50;
            table[73, 0] = 12;
            table[73, 1] = 228;
            table[74, 0] = 198;
            table[74, 1] = 201;
            table[75, 0] = 29;
            table[75, 1] = 199;
            table[76, 0] = 191;
            table[76, 1] = 169;
            table[77, 0] = 73;
            table[77, 1] = 137;
            table[78, 0] = 128;
            table[78, 1] = 162;
            table[79, 0] = 97;
            table[79, 1] = 15;
            table[80, 0] = 125;
            table[80, 1] = 209;
            table[81, 0] = 54;
            table[81, 1] = 114;
            table[82, 0] = 62;
            table[82, 1] = 2;
            table[83, 0] = 46;
            table[83, 1] = 244;
            table[84, 0] = 190;
            table[84, 1] = 244;
            table[85, 0] = 185;
            table[85, 1] = 78;
            table[86, 0] = 140;
            table[86, 1] = 69;
            table[87, 0] = 14;
            table[87, 1] = 200;
            table[88, 0] = 238;
            table[88, 1] = 14;
            table[89, 0] = 77;
            table[89, 1] = 156;
            table[90, 0] = 207;
            table[90, 1] = 176;
            table[91, 0] = 233;
            table[91, 1] = 128;
            table[92, 0] = 41;
            table[92, 1] = 180;
            table[93, 0] = 147;
            table[93, 1] = 247;
            table[94, 0] = 1;
            table[94, 1] = 75;
            table[95, 0] = 39;
            table[95, 1] = 28;
            table[96, 0] = 222;
            table[96, 1] = 1;
            table[97, 0] = 18;
            table[97, 1] = 66;
            table[98, 0] = 83;
            table[98, 1] = 59;
            table[99, 0] = 93;
            table[99, 1] = 180;
            table[100, 0] = 19;
            table[100, 1] = 221;
            table[101, 0] = 48;
            table[101, 1] = 221;
            table[102, 0] = 44;
            table[102, 1] = 64;
            table[103, 0] = 49;
            table[103, 1] = 251;
            table[104, 0] = 13;
            table[104, 1] = 99;
            table[105, 0] = 184;
            table[105, 1] = 60;
            table[106, 0] = 161;
            table[106, 1] = 5;
            table[107, 0] = 26;
            table[107, 1] = 28;
            table[108, 0] = 201;
            table[108, 1] = 63;
            table[109, 0] = 25;
            table[109, 1] = 119;
            table[110, 0] = 134;
            table[110, 1] = 105;
            table[111, 0] = 16;
            table[111, 1] = 71;
            table[112, 0] = 6;
            table[112, 1] = 58;
            table[113, 0] = 117;
            table[113, 1] = 178;
            table[114, 0] = 181;
            table[114, 1] = 251;
            table[115, 0] = 142;
            table[115, 1] = 76;
            table[116, 0] = 133;
            table[116, 1] = 92;
            table[117, 0] = 99;
            table[117, 1] = 122;
            table[118, 0] = 58;
            table[118, 1] = 60;
            table[119, 0] = 217;
            table[119, 1] = 32;
            table[120, 0] = 52;
            table[120, 1] = 82;
            table[121, 0] = 221;
            table[121, 1] = 116;
            table[122, 0] = 225;
            table[122, 1] = 116;
            table[123, 0] = 116;
            table[123, 1] = 47;
            table[124, 0] = 194;
            table[124, 1] = 4;
            table[125, 0] = 193;
            table[125, 1] = 248;
            table[126, 0] = 85;
            table[126, 1] = 35;
            table[127, 0] = 121;
            table[127, 1] = 192;
            table[128, 0] = 11;
            table[128, 1] = 133;
            table[129, 0] = 239;
            table[129, 1] = 111;
            table[130, 0] = 152;
            table[130, 1] = 92;
            table[131, 0] = 20;
            table[131, 1] = 238;
            table[132, 0] = 136;
            table[132, 1] = 201;
            table[133, 0] = 27;
            table[133, 1] = 158;
            table[134, 0] = 76;
            table[134, 1] = 147;
            table[135, 0] = 249;
            table[135, 1] = 228;
            table[136, 0] = 91;
            table[136, 1] = 212;
            table[137, 0] = 35;
            table[137, 1] = 41;
            table[138, 0] = 92;
            table[138, 1] = 178;
            table[139, 0] = 202;
            table[139, 1] = 100;
            table[140, 0] = 212;
            table[140, 1] = 65;
            table[141, 0] = 28;
            table[141, 1] = 248;
            table[142, 0] = 158;
            table[142, 1] = 113;
            table[143, 0] = 81;
            table[143, 1] = 204;
            table[144, 0] = 113;
            table[144, 1] = 85;
            table[145, 0] = 98;
            table[145, 1] = 82;
            table[146, 0] = 120;
            table[146, 1] = 86;
            table[147, 0] = 155;
            table[147, 1] = 31;
            table[148, 0] = 100;
            table[148, 1] = 20;
            table[149, 0] = 108;
            table[149, 1] = 202;
            table[150, 0] = 172;
            table[150, 1] = 200;
            table[151, 0] = 143;
            table[151, 1] = 193;
            table[152, 0] = 230;
            table[152, 1] = 232;
            table[153, 0] = 71;
            table[153, 1] = 99;
            table[154, 0] = 246;
            table[154, 1] = 38;
            table[155, 0] = 206;
            table[155, 1] = 243;
            table[156, 0] = 162;
            table[156, 1] = 229;
            table[157, 0] = 96;
            table[157, 1] = 119;
            table[158, 0] = 17;
            table[158, 1] = 205;
            table[159, 0] = 169;
            table[159, 1] = 54;
            table[160, 0] = 53;
            table[160, 1] = 194;
            table[161, 0] = 211;
            table[161, 1] = 79;
            table[162, 0] = 80;
            table[162, 1] = 110;
            table[163, 0] = 214;
            table[163, 1] = 36;
            table[164, 0] = 69;
            table[164, 1] = 250;
            table[165, 0] = 189;
            table[165, 1] = 120;
            table[166, 0] = 107;
            table[166, 1] = 55;
            table[167, 0] = 213;
            table[167, 1] = 112;
            table[168, 0] = 67;
            table[168, 1] = 197;
            table[169, 0] = 87;
            table[169, 1] = 64;
            table[170, 0] = 22;
            table[170, 1] = 160;
            table[171, 0] = 159;
            table[171, 1] = 15;
            table[172, 0] = 43;
            table[172, 1] = 197;
            table[173, 0] = 154;
            table[173, 1] = 229;
            table[174, 0] = 229;
            table[174, 1] = 225;
            table[175, 0] = 55;
            table[175, 1] = 193;
            table[176, 0] = 177;
            table[176, 1] = 173;
            table[177, 0] = 118;
            table[177, 1] = 104;
            table[178, 0] = 141;
            table[178, 1] = 103;
            table[179, 0] = 252;
            table[179, 1] = 119;
            table[180, 0] = 164;
            table[180, 1] = 50;
            table[181, 0] = 34;
            table[181, 1] = 10;
            table[182, 0] = 119;
            table[182, 1] = 196;
            table[183, 0] = 59;
            table[183, 1] = 86;
            table[184, 0] = 226;
            table[184, 1] = 8;
            table[185, 0] = 176;
            table[185, 1] = 225;
            table[186, 0] = 102;
            table[186, 1] = 1;
            table[187, 0] = 205;
            table[187, 1] = 82;
            table[188, 0] = 95;
            table[188, 1] = 201;
            table[189, 0] = 37;
            table[189, 1] = 18;
            table[190, 0] = 101;
            table[190, 1] = 58;
            table[191, 0] = 178;
            table[191, 1] = 147;
            table[192, 0] = 50;
            table[192, 1] = 252;
            table[193, 0] = 199;
            table[193, 1] = 155;
            table[194, 0] = 167;
            table[194, 1] = 240;
            table[195, 0] = 132;
            table[195, 1] = 50;
            table[196, 0] = 7;
            table[196, 1] = 159;
            table[197, 0] = 241;
            table[197, 1] = 186;
            table[198, 0] = 145;
            table[198, 1] = 144;
            table[199, 0] = 60;
            table[199, 1] = 250;
            table[200, 0] = 144;
            table[200, 1] = 231;
            table[201, 0] = 220;
            table[201, 1] = 92;
            table[202, 0] = 219;
            table[202, 1] = 243;
            table[203, 0] = 74;
            table[203, 1] = 51;
            table[204, 0] = 3;
            table[204, 1] = 26;
            table[205, 0] = 196;
            table[205, 1] = 30;
            table[206, 0] = 135;
            table[206, 1] = 244;
            table[207, 0] = 171;
            table[207, 1] = 171;
            table[208, 0] = 236;
            table[208, 1] = 193;
            table[209, 0] = 163;
            table[209, 1] = 209;
            table[210, 0] = 245;
            table[210, 1] = 87;
            table[211, 0] = 47;
            table[211, 1] = 131;
            table[212, 0] = 160;
            table[212, 1] = 128;
            table[213, 0] = 232;
            table[213, 1] = 139;
            table[214, 0] = 254;
            table[214, 1] = 161;
            table[215, 0] = 70;
            table[215, 1] = 110;
            table[216, 0] = 30;
            table[216, 1] = 93;
            table[217, 0] = 223;
            table[217, 1] = 171;
            table[218, 0] = 4;
            table[218, 1] = 147;
            table[219, 0] = 112;
            table[219, 1] = 114;
            table[220, 0] = 242;
            table[220, 1] = 87;
            table[221, 0] = 94;
            table[221, 1] = 105;
            table[222, 0] = 166;
            table[222, 1] = 110;
            table[223, 0] = 237;
            table[223, 1] = 78;
            table[224, 0] = 64;
            table[224, 1] = 110;
            table[225, 0] = 197;
            table[225, 1] = 208;
            table[226, 0] = 173;
            table[226, 1] = 54;
            table[227, 0] = 72;
            table[227, 1] = 25;
            table[228, 0] = 56;
            table[228, 1] = 156;
            table[229, 0] = 188;
            table[229, 1] = 54;
            table[230, 0] = 153;
            table[230, 1] = 153;
            table[231, 0] = 195;
            table[231, 1] = 197;
            table[232, 0] = 63;
            table[232, 1] = 96;
            table[233, 0] = 90;
            table[233, 1] = 155;
            table[234, 0] = 45;
            table[234, 1] = 37;
            table[235, 0] = 165;
            table[235, 1] = 138;
            table[236, 0] = 156;
            table[236, 1] = 192;
            table[237, 0] = 61;
            table[237, 1] = 133;
            table[238, 0] = 10;
            table[238, 1] = 247;
            table[239, 0] = 210;
            table[239, 1] = 118;
            table[240, 0] = 21;
            table[240, 1] = 4;
            table[241, 0] = 248;
            table[241, 1] = 43;
            table[242, 0] = 89;
            table[242, 1] = 37;
            table[243, 0] = 204;
            table[243, 1] = 150;
            table[244, 0] = 139;
            table[244, 1] = 122;
            table[245, 0] = 104;
            table[245, 1] = 31;
            table[246, 0] = 138;
            table[246, 1] = 98;
            table[247, 0] = 31;
            table[247, 1] = 125;
            table[248, 0] = 234;
            table[248, 1] = 8;
            table[249, 0] = 187;
            table[249, 1] = 193;
            table[250, 0] = 151;
            table[250, 1] = 191;
            table[251, 0] = 75;
            table[251, 1] = 31;
            table[252, 0] = 8;
            table[252, 1] = 105;
            table[253, 0] = 240;
            table[253, 1] = 34;
            table[254, 0] = 122;
            table[254, 1] = 130;
            table[255, 0] = 105;
            table[255, 1] = 68;
            CTDcd = table;

            // GetLightEdMsg reads the first 196 entries of this array and the first 251 entries of
            // LEMsg2, from the highest of those indices down to 0, so both arrays must be at least
            // that long or the lookup throws IndexOutOfRangeException.
            LEMsg1 = new byte[] { 181, 4, 118, 16, 190, 149, 145, 17, 36, 219, 4, 102, 181, 27, 45, 34, 227, 168, 45, 181, 4, 118, 123, 255, 60, 113, 136, 4, 190, 123, 255, 113, 98, 4, 123, 60, 190, 60, 17, 219, 16, 17, 168, 4, 134, 57, 98, 4, 190, 245, 123, 4, 186, 17, 4, 60, 17, 255, 53, 36, 190, 177, 4, 149, 79, 255, 117, 36, 190, 16, 16, 17, 117, 4, 190, 245, 123, 4, 60, 255, 4, 190, 149, 145, 79, 149, 255, 79, 177, 79, 4, 127, 149, 60, 17, 4, 53, 255, 4, 245, 117, 255, 245, 182, 4, 60, 17, 255, 123, 117, 60, 113, 186, 4, 79, 4, 190, 53, 113, 4, 17, 123, 4, 53, 190, 255, 36, 123, 4, 36, 17, 4, 60, 17, 255, 123, 255, 148, 164, 4, 123, 245, 50, 255, 134, 4, 190, 190, 36, 186, 4, 190, 245, 123, 4, 186, 17, 4, 53, 123, 255, 16, 255, 149, 4, 190, 245, 123, 4, 186, 17, 4, 190, 60, 17, 4, 53, 148, 190, 190, 117, 146, 190, 4, 16, 79, 36, 50, 17, 36, 219, 4, 36, 113, 17, 242 };
            LEMsg2 = new byte[] { 83, 92, 60, 17, 255, 123, 79, 16, 36, 17, 186, 60, 255, 4, 190, 36, 17, 16, 4, 36, 17, 186, 4, 181, 16, 17, 117, 83, 36, 190, 50, 60, 255, 60, 245, 17, 149, 83, 182, 182, 182, 181, 190, 190, 53, 54, 4, 60, 17, 255, 123, 255, 148, 190, 4, 149, 79, 255, 117, 36, 190, 16, 16, 17, 117, 4, 190, 245, 123, 4, 190, 53, 79, 245, 117, 36, 113, 219, 4, 17, 123, 4, 190, 148, 255, 117, 190, 148, 4, 113, 17, 127, 4, 186, 255, 4, 127, 219, 219, 79, 245, 4, 190, 145, 4, 148, 149, 113, 17, 182, 4, 190, 182, 4, 102, 190, 53, 79, 117, 4, 127, 60, 79, 4, 60, 77, 4, 83, 92, 181, 53, 190, 36, 113, 123, 79, 190, 215, 4, 186, 17, 4, 60, 17, 53, 255, 36, 79, 219, 16, 17, 168, 181, 4, 117, 255, 219, 17, 123, 54, 4, 190, 149, 255, 186, 4, 219, 149, 190, 245, 4, 190, 245, 123, 4, 190, 190, 53, 4, 190, 53, 79, 190, 149, 219, 4, 60, 17, 255, 123, 255, 148, 164, 4, 123, 245, 50, 255, 134, 4, 190, 245, 123, 4, 186, 17, 4, 53, 60, 17, 255, 123, 117, 255, 36, 123, 53, 190, 36, 4, 190, 245, 123, 4, 60, 17, 4, 60, 17, 255, 123, 79, 16, 36, 17, 186, 60, 255, 4, 190, 36, 17, 16, 4, 36, 17, 215, 4, 83, 99, 181 };
            // These values must be set here, before the dependent class constructors and UnitInit
            // run, because the runtime does not give static fields these values until this
            // constructor assigns them.
            SmallPosNum = 1E-100;
            ln10 = 2.302585092994046;
            ROUND_TOL = 1E-14;
            HexTab = new[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
            OctTab = new[] { '0', '1', '2', '3', '4', '5', '6', '7' };
            // Forces each listed type's static constructor now, in this order, instead of waiting
            // for first use. The runtime runs each one at most once, so units already initialized
            // are skipped.
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(BelsaRel.Units.BelsaRel).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(ZenlaVex.Units.ZenlaVex).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(QuameRa.Units.QuameRa).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CytaRa.Units.CytaRa).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GalroLix.Units.GalroLix).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SolteFen.Units.SolteFen).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DorbeRix.Units.DorbeRix).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MideVio.Units.MideVio).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Printers).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Clipbrd).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GARLETOR_univconst.Units.GARLETOR_univconst).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GarveVan.Units.GarveVan).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SyriTia.Units.SyriTia).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(EvraNix.Units.EvraNix).TypeHandle);
            // Runs last, so it can rely on the tables above and on every unit forced before it.
            UnitInit();
        }

        /// <summary>
        /// Builds text in three parts: characters from LEMsg1, then RName unchanged, then
        /// characters from LEMsg2. Each byte is used as a row of CTDcd and the byte in column 0
        /// becomes one char. The result always has 196 + 251 characters plus the length of RName.
        /// </summary>
        internal static string GetLightEdMsg(string RName)
        {
            string retVal;
            int i;

            // Uses string concatenation in a loop, which creates a new string on each step; for
            // under 500 characters the cost is small.
            string msg = "";
            // Starts at 196 and counts down, so index i - 1 walks LEMsg1 from entry 195 back to
            // entry 0 and the text comes out in reverse array order.
            i = 196;
            do
            {
                // The looked-up byte (0..255) is widened straight to a char, so each output
                // character lies in the range U+0000..U+00FF.
                msg += ((char)CTDcd[LEMsg1[i - 1], 0]).ToString();
                i--;
            }
            while (i != 0);
            // RName is appended as is; null adds nothing, because C# concatenation treats null as
            // an empty string.
            msg += RName;
            // Same reverse walk as above, now over entries 250 down to 0 of LEMsg2.
            i = 251;
            do
            {
                msg += ((char)CTDcd[LEMsg2[i - 1], 0]).ToString();
                i--;
            }
            while (i != 0);
            retVal = msg;
            return retVal;
        }

        /// <summary>
        /// Returns the larger of two doubles. On a tie, or when either value is NaN (every
        /// comparison with NaN is false), it returns x2.
        /// </summary>
        internal static double Max(double x1, double x2)
        {
            double retVal;
            if (x1 > x2)
            {
                retVal = x1;
            }
            else
            {
                retVal = x2;
            }

            return retVal;
        }

        /// <summary>
        /// Returns the smaller of two doubles; as with Max, a tie or a NaN argument gives x2.
        /// </summary>
        internal static double Min(double x1, double x2)
        {
            double retVal;
            if (x1 < x2)
            {
                retVal = x1;
            }
            else
            {
                retVal = x2;
            }

            return retVal;
        }

        /// <summary>
        /// Formats r through FormatFloat. With DecP == -1 it asks for two extra characters of width
        /// and then cuts a four-digit exponent down to two digits, so the text fits the width that
        /// was asked for. Any other DecP is passed through unchanged.
        /// </summary>
        public static string RCSpecStrf(double r, int FieldWidth, int DecP)
        {
            int i;
            int j;
            string s;
            if (DecP == -1)
            {
                // The extra two characters of width make room for the two exponent digits that may
                // be removed below.
                s = Borland.Delphi.Units.System.FormatFloat(r, FieldWidth + 2, DecP);
                // Pos is 1-based, so i lands on the first exponent digit after the sign. For s =
                // "1.5E+0002", E is at 4 and i is 6.
                i = 2 + Borland.Delphi.Units.System.Pos("E", s);
                // Acts only when exactly three characters follow position i, which means four
                // exponent digits in total. With "1.5E+0002": length 9 minus 6 is 3, so it
                // applies; "1.5E+002" gives 2 and is left as is.
                if ((s ?? "").Length - i == 3)
                {
                    // The 1-based position i is index i - 1 in the C# string, so this tests
                    // whether the first two exponent digits are both '0'.
                    if (s[i - 1] == '0' && s[i + 1 - 1] == '0')
                    {
                        // Drops the two leading zero digits: "1.5E+0002" becomes "1.5E+02",
                        // keeping the value and shortening the text by two.
                        s = s.Remove(i - 1, 2);
                    }
                    else
                    {
                        // Here the exponent needs more than two digits, so the same two characters
                        // are removed only to bring the length back to the asked-for width before
                        // the text is masked.
                        s = s.Remove(i - 1, 2);
                        // Replaces every character with '*', so an exponent too large for two
                        // digits shows as a field of asterisks. For example "1.5E+0123" becomes
                        // "1.5E+23" and then "*******".
                        int first = 1;
                        int last = s.Length;
                        j = first;
                        if (j <= last)
                        {
                            // last is raised by one so the do-while, which tests j != last after
                            // each pass, also handles the final character at position s.Length.
                            last++;
                            do
                            {
                                // Remove then Insert at the same index swaps one character,
                                // because C# strings cannot be changed in place; the length stays
                                // the same.
                                s = s.Remove(j - 1, 1).Insert(j - 1, "*");
                                j++;
                            }
                            while (j != last);
                        }
                    }
                }
            }
            else
            {
                s = Borland.Delphi.Units.System.FormatFloat(r, FieldWidth, DecP);
            }

            return s;
        }

        /// <summary>
        /// Returns the smallest whole number not below InNum (a ceiling). It rounds to the nearest
        /// integer and steps up by one if that result is still below InNum. For example 2.3 rounds
        /// to 2, and 2 &lt; 2.3 gives 3; -2.7 rounds to -3, which steps up to -2.
        /// </summary>
        internal static int IntPos(double InNum)
        {
            int rounded;
            // Math.Round rounds halves to even, so 2.5 gives 2, and the check below then lifts it
            // to 3. The checked cast to long throws OverflowException for NaN, infinities or
            // values beyond the long range.
            rounded = (int)checked((long)System.Math.Round(InNum));
            if (rounded < InNum)
            {
                rounded++;
            }

            return rounded;
        }

        /// <summary>
        /// Returns the largest whole number not above InNum (a floor), by the mirror of IntPos. For
        /// example 2.7 rounds to 3, and 3 &gt; 2.7 gives 2; -2.3 rounds to -2, which steps down to
        /// -3.
        /// </summary>
        internal static int IntNeg(double InNum)
        {
            int rounded;
            rounded = (int)checked((long)System.Math.Round(InNum));
            if (rounded > InNum)
            {
                rounded--;
            }

            return rounded;
        }

        /// <summary>
        /// Clamps both values in place to the range -30000..30000. It returns true if either one
        /// was changed. For example, x1 = -40000 and x2 = 100 leave x1 = -30000 and x2 = 100, and
        /// the method returns true.
        /// </summary>
        internal static bool LimitToINteger(ref int x1, ref int x2)
        {
            bool retVal;
            retVal = false;
            // Each bound is tested on its own, so both values can be clamped in one call; the flag
            // stays true once set.
            if (x1 < -30000)
            {
                x1 = -30000;
                retVal = true;
            }

            if (x2 < -30000)
            {
                x2 = -30000;
                retVal = true;
            }

            if (x1 > 30000)
            {
                x1 = 30000;
                retVal = true;
            }

            if (x2 > 30000)
            {
                x2 = 30000;
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Writes the low places hex digits of innum, high digit first, padded with leading zeros.
        /// places is clamped to 1..8 because a 32-bit int has exactly eight nibbles. For example
        /// 255 with 4 places gives "00FF", and 0x1234 with 2 places gives "34".
        /// </summary>
        internal static string Hex(int innum, byte places)
        {
            ushort i;
            string stri;
            if (places > 8)
            {
                places = 8;
            }

            if (places < 1)
            {
                places = 1;
            }

            stri = "";
            // After the clamp, i is at least 1, so the loop always emits at least one digit.
            i = places;
            if (i >= 1)
            {
                do
                {
                    // Masks the lowest 4 bits to get a digit 0..15 and puts it in front of those
                    // already built, so digits come out from least to most significant.
                    stri = HexTab[innum & 15] + stri;
                    // The shift is arithmetic, so a negative innum fills with 1 bits: -1 with 8
                    // places gives "FFFFFFFF", and more places would not change the digits already
                    // shown.
                    innum = innum >> 4;
                    i--;
                }
                while (i != 0);
            }

            return stri;
        }

        /// <summary>
        /// Called once, at the end of the static constructor, after all the forced class
        /// constructors have run.
        /// </summary>
        public static void UnitInit()
        {
        }
    }
}
