/*
 * Holds the constant edition and release markers and builds one message string from three byte
 * tables filled by the static constructor. GetLightEdMsg walks each message table from its last
 * byte to its first. It uses each byte as a row index into column 0 of CTDcd, turns the byte found
 * there into a char, and puts the caller's RName between the two parts. Because the tables are
 * filled only in the static constructor, any first use of a static member, GetLightEdMsg included,
 * fills them before they are read. The static constructor also runs the class constructors of the
 * units this one depends on, then calls Initialize.
 */
using System;

using Borland.Delphi;
using Borland.Vcl;

namespace ValvoVio.Units
{
	using SysUtils = Borland.Vcl.Units.SysUtils;
	using Windows = Borland.Vcl.Units.Windows;
	using Messages = Borland.Vcl.Units.Messages;
	using Classes = Borland.Vcl.Units.Classes;
	using Menus = Borland.Vcl.Units.Menus;
	using Graphics = Borland.Vcl.Units.Graphics;
	using Controls = Borland.Vcl.Units.Controls;
	using Forms = Borland.Vcl.Units.Forms;
	using StdCtrls = Borland.Vcl.Units.StdCtrls;
	using ExtCtrls = Borland.Vcl.Units.ExtCtrls;
	using SyncObjs = Borland.Vcl.Units.SyncObjs;
	using Dialogs = Borland.Vcl.Units.Dialogs;
	using Types = Borland.Vcl.Units.Types;

	public sealed class ValvoVio
	{
		/// <summary>
		/// Public const values are copied into every assembly that reads them when that assembly is
		/// compiled, so changing SDLVersionInfo, IsLightEd or release here has no effect on callers
		/// that are not rebuilt.
		/// </summary>
		public const string SDLVersionInfo = "thumbnails_r970_lighted";
		public const bool IsLightEd = true;
		/// <summary>
		/// Fits ushort, so any release number above 65535 would not compile here.
		/// </summary>
		public const ushort release = 970;

		/// <summary>
		/// Has 256 rows so that every possible byte value in LEMsg1 or LEMsg2 is a valid row index.
		/// The bracketed bounds keep the Pascal shape, whose second dimension starts at 1, so
		/// Pascal column 1 is column 0 here. GetLightEdMsg reads only column 0.
		/// </summary>
		internal static /* array[0..255, 1..2] of Byte */byte[,] CTDcd;
		/// <summary>
		/// The Pascal bounds 1..200 become indexes 0..199 here. GetLightEdMsg hard-codes the length
		/// 200, so the array must hold at least 200 bytes, or the loop throws
		/// IndexOutOfRangeException at its first step.
		/// </summary>
		internal static /* array[1..200]       of Byte */byte[] LEMsg1;
		/// <summary>
		/// The Pascal bounds 1..251 become indexes 0..250 here, and GetLightEdMsg hard-codes 251 in
		/// the same way as for LEMsg1.
		/// </summary>
		internal static /* array[1..251]       of Byte */byte[] LEMsg2;

		/// <summary>
		/// Fills the lookup and message tables before anything else runs. It then forces the class
		/// constructors of the units this one depends on, so their static state exists before
		/// Initialize() and any later use of this class.
		/// </summary>
		static ValvoVio()
		{
			// Fills a local array and publishes it only at the end, so CTDcd holds either null or
			// the complete table, never a partly filled one. Every row from 0 to 255 gets both of
			// its columns set below.
			byte[,] b = new byte[256, 2];
			b[0, 0] = 0;
			b[0, 1] = 230;
			b[1, 0] = 234;
			b[1, 1] = 28;
			b[2, 0] = 101;
			b[2, 1] = 198;
			b[3, 0] = 230;
			b[3, 1] = 75;
			b[4, 0] = 167;
			b[4, 1] = 15;
			b[5, 0] = 27;
			b[5, 1] = 245;
			b[6, 0] = 120;
			b[6, 1] = 40;
			b[7, 0] = 215;
			b[7, 1] = 153;
			b[8, 0] = 78;
			b[8, 1] = 9;
			b[9, 0] = 58;
			b[9, 1] = 176;
			b[10, 0] = 254;
			b[10, 1] = 198;
			b[11, 0] = 93;
			b[11, 1] = 96;
			b[12, 0] = 240;
			b[12, 1] = 161;
			b[13, 0] = 208;
			b[13, 1] = 62;
			b[14, 0] = 158;
			b[14, 1] = 215;
			b[15, 0] = 13;
			b[15, 1] = 248;
			b[16, 0] = 110;
			b[16, 1] = 137;
			b[17, 0] = 162;
			b[17, 1] = 212;
			b[18, 0] = 44;
			b[18, 1] = 195;
			b[19, 0] = 62;
			b[19, 1] = 224;
			b[20, 0] = 137;
			b[20, 1] = 112;
			b[21, 0] = 241;
			b[21, 1] = 142;
			b[22, 0] = 231;
			b[22, 1] = 51;
			b[23, 0] = 36;
			b[23, 1] = 211;
			b[24, 0] = 64;
			b[24, 1] = 207;
			b[25, 0] = 245;
			b[25, 1] = 152;
			b[26, 0] = 151;
			b[26, 1] = 220;
			b[27, 0] = 30;
			b[27, 1] = 92;
			b[28, 0] = 123;
			b[28, 1] = 52;
			b[29, 0] = 239;
			b[29, 1] = 222;
			b[30, 0] = 107;
			b[30, 1] = 224;
			b[31, 0] = 210;
			b[31, 1] = 126;
			b[32, 0] = 122;
			b[32, 1] = 29;
			b[33, 0] = 141;
			b[33, 1] = 130;
			b[34, 0] = 213;
			b[34, 1] = 5;
			b[35, 0] = 164;
			b[35, 1] = 99;
			b[36, 0] = 142;
			b[36, 1] = 171;
			b[37, 0] = 221;
			b[37, 1] = 139;
			b[38, 0] = 2;
			b[38, 1] = 25;
			b[39, 0] = 157;
			b[39, 1] = 21;
			b[40, 0] = 155;
			b[40, 1] = 188;
			b[41, 0] = 179;
			b[41, 1] = 149;
			b[42, 0] = 182;
			b[42, 1] = 66;
			b[43, 0] = 209;
			b[43, 1] = 164;
			b[44, 0] = 242;
			b[44, 1] = 52;
			b[45, 0] = 73;
			b[45, 1] = 112;
			b[46, 0] = 118;
			b[46, 1] = 21;
			b[47, 0] = 195;
			b[47, 1] = 103;
			b[48, 0] = 69;
			b[48, 1] = 132;
			b[49, 0] = 243;
			b[49, 1] = 244;
			b[50, 0] = 88;
			b[50, 1] = 176;
			b[51, 0] = 5;
			b[51, 1] = 23;
			b[52, 0] = 57;
			b[52, 1] = 189;
			b[53, 0] = 41;
			b[53, 1] = 133;
			b[54, 0] = 235;
			b[54, 1] = 53;
			b[55, 0] = 42;
			b[55, 1] = 241;
			b[56, 0] = 189;
			b[56, 1] = 178;
			b[57, 0] = 147;
			b[57, 1] = 3;
			b[58, 0] = 171;
			b[58, 1] = 94;
			b[59, 0] = 184;
			b[59, 1] = 66;
			b[60, 0] = 112;
			b[60, 1] = 3;
			b[61, 0] = 9;
			b[61, 1] = 24;
			b[62, 0] = 138;
			b[62, 1] = 9;
			b[63, 0] = 216;
			b[63, 1] = 223;
			b[64, 0] = 1;
			b[64, 1] = 14;
			b[65, 0] = 233;
			b[65, 1] = 47;
			b[66, 0] = 205;
			b[66, 1] = 247;
			b[67, 0] = 102;
			b[67, 1] = 134;
			b[68, 0] = 187;
			b[68, 1] = 30;
			b[69, 0] = 38;
			b[69, 1] = 137;
			b[70, 0] = 116;
			b[70, 1] = 30;
			b[71, 0] = 190;
			b[71, 1] = 39;
			b[72, 0] = 10;
			b[72, 1] = 94;
			b[73, 0] = 51;
			b[73, 1] = 44;
			b[74, 0] = 79;
			b[74, 1] = 61;
			b[75, 0] = 25;
			b[75, 1] = 129;
			b[76, 0] = 76;
			b[76, 1] = 94;
			b[77, 0] = 134;
			b[77, 1] = 165;
			b[78, 0] = 165;
			b[78, 1] = 162;
			b[79, 0] = 12;
			b[79, 1] = 175;
			b[80, 0] = 136;
			b[80, 1] = 47;
			b[81, 0] = 63;
			b[81, 1] = 221;
			b[82, 0] = 65;
			b[82, 1] = 78;
			b[83, 0] = 153;
			b[83, 1] = 121;
			b[84, 0] = 154;
			b[84, 1] = 119;
			b[85, 0] = 132;
			b[85, 1] = 132;
			b[86, 0] = 82;
			b[86, 1] = 213;
			b[87, 0] = 8;
			b[87, 1] = 137;
			b[88, 0] = 46;
			b[88, 1] = 230;
			b[89, 0] = 181;
			b[89, 1] = 184;
			b[90, 0] = 40;
			b[90, 1] = 194;
			b[91, 0] = 255;
			b[91, 1] = 226;
			b[92, 0] = 97;
			b[92, 1] = 2;
			b[93, 0] = 204;
			b[93, 1] = 0;
			b[94, 0] = 203;
			b[94, 1] = 74;
			b[95, 0] = 71;
			b[95, 1] = 52;
			b[96, 0] = 173;
			b[96, 1] = 43;
			b[97, 0] = 129;
			b[97, 1] = 193;
			b[98, 0] = 143;
			b[98, 1] = 149;
			b[99, 0] = 130;
			b[99, 1] = 230;
			b[100, 0] = 115;
			b[100, 1] = 74;
			b[101, 0] = 90;
			b[101, 1] = 182;
			b[102, 0] = 91;
			b[102, 1] = 248;
			b[103, 0] = 172;
			b[103, 1] = 247;
			b[104, 0] = 177;
			b[104, 1] = 153;
			b[105, 0] = 103;
			b[105, 1] = 28;
			b[106, 0] = 146;
			b[106, 1] = 218;
			b[107, 0] = 67;
			b[107, 1] = 11;
			b[108, 0] = 217;
			b[108, 1] = 101;
			b[109, 0] = 28;
			b[109, 1] = 156;
			b[110, 0] = 193;
			b[110, 1] = 29;
			b[111, 0] = 119;
			b[111, 1] = 72;
			b[112, 0] = 6;
			b[112, 1] = 199;
			b[113, 0] = 50;
			b[113, 1] = 33;
			b[114, 0] = 124;
			b[114, 1] = 77;
			b[115, 0] = 161;
			b[115, 1] = 221;
			b[116, 0] = 168;
			b[116, 1] = 169;
			b[117, 0] = 201;
			b[117, 1] = 34;
			b[118, 0] = 15;
			b[118, 1] = 239;
			b[119, 0] = 192;
			b[119, 1] = 69;
			b[120, 0] = 131;
			b[120, 1] = 158;
			b[121, 0] = 149;
			b[121, 1] = 14;
			b[122, 0] = 54;
			b[122, 1] = 167;
			b[123, 0] = 89;
			b[123, 1] = 179;
			b[124, 0] = 128;
			b[124, 1] = 97;
			b[125, 0] = 185;
			b[125, 1] = 231;
			b[126, 0] = 87;
			b[126, 1] = 28;
			b[127, 0] = 148;
			b[127, 1] = 56;
			b[128, 0] = 199;
			b[128, 1] = 251;
			b[129, 0] = 47;
			b[129, 1] = 60;
			b[130, 0] = 170;
			b[130, 1] = 200;
			b[131, 0] = 43;
			b[131, 1] = 123;
			b[132, 0] = 191;
			b[132, 1] = 227;
			b[133, 0] = 37;
			b[133, 1] = 253;
			b[134, 0] = 140;
			b[134, 1] = 29;
			b[135, 0] = 224;
			b[135, 1] = 49;
			b[136, 0] = 21;
			b[136, 1] = 167;
			b[137, 0] = 244;
			b[137, 1] = 240;
			b[138, 0] = 133;
			b[138, 1] = 178;
			b[139, 0] = 139;
			b[139, 1] = 154;
			b[140, 0] = 248;
			b[140, 1] = 229;
			b[141, 0] = 100;
			b[141, 1] = 185;
			b[142, 0] = 11;
			b[142, 1] = 89;
			b[143, 0] = 45;
			b[143, 1] = 175;
			b[144, 0] = 183;
			b[144, 1] = 158;
			b[145, 0] = 127;
			b[145, 1] = 180;
			b[146, 0] = 156;
			b[146, 1] = 84;
			b[147, 0] = 96;
			b[147, 1] = 219;
			b[148, 0] = 152;
			b[148, 1] = 51;
			b[149, 0] = 4;
			b[149, 1] = 29;
			b[150, 0] = 70;
			b[150, 1] = 18;
			b[151, 0] = 236;
			b[151, 1] = 82;
			b[152, 0] = 145;
			b[152, 1] = 159;
			b[153, 0] = 111;
			b[153, 1] = 67;
			b[154, 0] = 186;
			b[154, 1] = 30;
			b[155, 0] = 14;
			b[155, 1] = 112;
			b[156, 0] = 109;
			b[156, 1] = 166;
			b[157, 0] = 81;
			b[157, 1] = 196;
			b[158, 0] = 126;
			b[158, 1] = 43;
			b[159, 0] = 55;
			b[159, 1] = 170;
			b[160, 0] = 188;
			b[160, 1] = 25;
			b[161, 0] = 26;
			b[161, 1] = 5;
			b[162, 0] = 105;
			b[162, 1] = 112;
			b[163, 0] = 169;
			b[163, 1] = 1;
			b[164, 0] = 222;
			b[164, 1] = 115;
			b[165, 0] = 219;
			b[165, 1] = 108;
			b[166, 0] = 20;
			b[166, 1] = 183;
			b[167, 0] = 160;
			b[167, 1] = 6;
			b[168, 0] = 53;
			b[168, 1] = 89;
			b[169, 0] = 84;
			b[169, 1] = 23;
			b[170, 0] = 247;
			b[170, 1] = 210;
			b[171, 0] = 178;
			b[171, 1] = 203;
			b[172, 0] = 52;
			b[172, 1] = 204;
			b[173, 0] = 196;
			b[173, 1] = 4;
			b[174, 0] = 150;
			b[174, 1] = 92;
			b[175, 0] = 106;
			b[175, 1] = 101;
			b[176, 0] = 48;
			b[176, 1] = 22;
			b[177, 0] = 121;
			b[177, 1] = 238;
			b[178, 0] = 251;
			b[178, 1] = 251;
			b[179, 0] = 34;
			b[179, 1] = 208;
			b[180, 0] = 39;
			b[180, 1] = 201;
			b[181, 0] = 49;
			b[181, 1] = 85;
			b[182, 0] = 16;
			b[182, 1] = 130;
			b[183, 0] = 202;
			b[183, 1] = 100;
			b[184, 0] = 135;
			b[184, 1] = 67;
			b[185, 0] = 117;
			b[185, 1] = 121;
			b[186, 0] = 214;
			b[186, 1] = 173;
			b[187, 0] = 72;
			b[187, 1] = 22;
			b[188, 0] = 113;
			b[188, 1] = 167;
			b[189, 0] = 92;
			b[189, 1] = 48;
			b[190, 0] = 253;
			b[190, 1] = 88;
			b[191, 0] = 59;
			b[191, 1] = 76;
			b[192, 0] = 220;
			b[192, 1] = 51;
			b[193, 0] = 159;
			b[193, 1] = 230;
			b[194, 0] = 175;
			b[194, 1] = 97;
			b[195, 0] = 85;
			b[195, 1] = 247;
			b[196, 0] = 3;
			b[196, 1] = 87;
			b[197, 0] = 232;
			b[197, 1] = 54;
			b[198, 0] = 218;
			b[198, 1] = 163;
			b[199, 0] = 31;
			b[199, 1] = 41;
			b[200, 0] = 180;
			b[200, 1] = 18;
			b[201, 0] = 144;
			b[201, 1] = 229;
			b[202, 0] = 249;
			b[202, 1] = 184;
			b[203, 0] = 226;
			b[203, 1] = 127;
			b[204, 0] = 32;
			b[204, 1] = 91;
			b[205, 0] = 33;
			b[205, 1] = 41;
			b[206, 0] = 108;
			b[206, 1] = 96;
			b[207, 0] = 19;
			b[207, 1] = 238;
			b[208, 0] = 227;
			b[208, 1] = 171;
			b[209, 0] = 18;
			b[209, 1] = 138;
			b[210, 0] = 125;
			b[210, 1] = 207;
			b[211, 0] = 228;
			b[211, 1] = 223;
			b[212, 0] = 246;
			b[212, 1] = 240;
			b[213, 0] = 29;
			b[213, 1] = 207;
			b[214, 0] = 24;
			b[214, 1] = 54;
			b[215, 0] = 66;
			b[215, 1] = 175;
			b[216, 0] = 95;
			b[216, 1] = 120;
			b[217, 0] = 75;
			b[217, 1] = 181;
			b[218, 0] = 238;
			b[218, 1] = 80;
			b[219, 0] = 86;
			b[219, 1] = 233;
			b[220, 0] = 22;
			b[220, 1] = 146;
			b[221, 0] = 68;
			b[221, 1] = 105;
			b[222, 0] = 94;
			b[222, 1] = 184;
			b[223, 0] = 174;
			b[223, 1] = 231;
			b[224, 0] = 225;
			b[224, 1] = 13;
			b[225, 0] = 211;
			b[225, 1] = 13;
			b[226, 0] = 35;
			b[226, 1] = 96;
			b[227, 0] = 250;
			b[227, 1] = 160;
			b[228, 0] = 77;
			b[228, 1] = 194;
			b[229, 0] = 194;
			b[229, 1] = 178;
			b[230, 0] = 99;
			b[230, 1] = 115;
			b[231, 0] = 197;
			b[231, 1] = 211;
			b[232, 0] = 80;
			b[232, 1] = 203;
			b[233, 0] = 223;
			b[233, 1] = 145;
			b[234, 0] = 237;
			b[234, 1] = 89;
			b[235, 0] = 198;
			b[235, 1] = 218;
			b[236, 0] = 98;
			b[236, 1] = 42;
			b[237, 0] = 56;
			b[237, 1] = 119;
			b[238, 0] = 61;
			b[238, 1] = 213;
			b[239, 0] = 23;
			b[239, 1] = 212;
			b[240, 0] = 166;
			b[240, 1] = 232;
			b[241, 0] = 206;
			b[241, 1] = 170;
			b[242, 0] = 252;
			b[242, 1] = 81;
			b[243, 0] = 200;
			b[243, 1] = 237;
			b[244, 0] = 229;
			b[244, 1] = 6;
			b[245, 0] = 17;
			b[245, 1] = 180;
			b[246, 0] = 176;
			b[246, 1] = 219;
			b[247, 0] = 104;
			b[247, 1] = 237;
			b[248, 0] = 83;
			b[248, 1] = 191;
			b[249, 0] = 60;
			b[249, 1] = 223;
			b[250, 0] = 7;
			b[250, 1] = 114;
			b[251, 0] = 114;
			b[251, 1] = 110;
			b[252, 0] = 163;
			b[252, 1] = 230;
			b[253, 0] = 74;
			b[253, 1] = 81;
			b[254, 0] = 207;
			b[254, 1] = 146;
			b[255, 0] = 212;
			b[255, 1] = 68;
			// From this point every byte of the message tables assigned next has a complete row to
			// index.
			CTDcd = b;

			// Each value must stay within 0..255. That is the byte range and also the row range of
			// CTDcd, so any byte put here has a row in the table.
			LEMsg1 = new byte[]{
				179, 204,   9, 156,   2, 206, 236, 153, 251,  60, 204,  18, 179, 248,  76,  45,
				 82,   8, 215, 228, 195, 187, 169, 179, 204,   9,  70, 162,  16, 185, 102, 204,
				  2,  70, 162, 185, 248, 204,  70,  16,   2,  16, 153,  60, 156, 153, 107, 204,
				 76, 221, 248, 204,   2, 247,  70, 204,  67, 153, 204,  16, 153, 162, 100, 251,
				  2,  46, 204, 206,  92, 162, 230, 251,   2, 156, 156, 153, 230, 204,   2, 247,
				 70, 204,  16, 162, 204,   2, 206, 236,  92, 206, 162,  92,  46,  92, 204, 177,
				206,  16, 153, 204, 100, 162, 204, 247, 230, 162, 247, 111, 204,  16, 153, 162,
				 70, 230,  16, 185,  67, 204,  92, 204,   2, 100, 185, 204, 153,  70, 204, 100,
				  2, 162, 251,  70, 204, 251, 153, 204,  16, 153, 162,  70, 162, 141,  48, 204,
				 70, 247, 105, 162,  76, 204,   2,   2, 251,  67, 204,   2, 247,  70, 204,  67,
				153, 204, 100,  70, 162, 156, 162, 206, 204,   2, 247,  70, 204,  67, 153, 204,
				  2,  16, 153, 204, 100, 141,   2,   2, 230,   6,   2, 204, 156,  92, 251, 105,
				153, 251,  60, 204, 251, 185, 153, 123};

			// Fills the second part, which GetLightEdMsg places after RName. Its length of 251
			// must match the loop bound in that method.
			LEMsg2 = new byte[]{
				 88,  53,  16, 153, 162,  70,  92, 156, 251, 153,  67,  16, 162, 204,   2, 251,
				153, 156, 204, 251, 153,  67, 204, 179, 156, 153, 230,  88, 251,   2, 105,  16,
				162,  16, 247, 153, 206,  88, 111, 111, 111, 179,   2,   2, 100,  90, 204,  16,
				153, 162,  70, 162, 141,   2, 204, 206,  92, 162, 230, 251,   2, 156, 156, 153,
				230, 204,   2, 247,  70, 204,   2, 100,  92, 247, 230, 251, 185,  60, 204, 153,
				 70, 204,   2, 141, 162, 230,   2, 141, 204, 185, 153, 177, 204,  67, 162, 204,
				177,  60,  60,  92, 247, 204,   2, 236, 204, 141, 206, 185, 153, 111, 204,   2,
				111, 204,  18,   2, 100,  92, 230, 204, 177,  16,  92, 204,  16,  45, 204,  88,
				 53, 179, 100,   2, 251, 185,  70,  92,   2, 150, 204,  67, 153, 204,  16, 153,
				100, 162, 251,  92,  60, 156, 153, 107, 179, 204, 230, 162,  60, 153,  70,  90,
				204,   2, 206, 162,  67, 204,  60, 206,   2, 247, 204,   2, 247,  70, 204,   2,
				  2, 100, 204,   2, 100,  92,   2, 206,  60, 204,  16, 153, 162,  70, 162, 141,
				 48, 204,  70, 247, 105, 162,  76, 204,   2, 247,  70, 204,  67, 153, 204, 100,
				 16, 153, 162,  70, 230, 162, 251,  70, 100,   2, 251, 204,   2, 247,  70, 204,
				 16, 153, 204,  16, 153, 162,  70,  92, 156, 251, 153,  67,  16, 162, 204,   2,
				251, 153, 156, 204, 251, 153, 150, 204,  88,  11, 179};

			// RunClassConstructor runs a type's static constructor only if it has not run yet, and
			// otherwise does nothing, so these calls are harmless when the units are already set
			// up. The calls run in the listed order, so each unit is ready before the one after it
			// and before Initialize.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SyncObjs).TypeHandle);
			// BelsaRel and GalmeRix are started here, after the VCL units listed above them and
			// before Dialogs and Types. Moving a line changes which static state exists when that
			// unit's own constructor runs.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::BelsaRel.Units.BelsaRel).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::GalmeRix.Units.GalmeRix).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
			// Runs last, after all tables and dependent units are ready. Initialize has an empty
			// body, so for now the call only fixes where any future setup code would run.
			Initialize();
		}

		/// <summary>
		/// Builds the result in three steps: the 200 bytes of LEMsg1 in reverse, then RName, then
		/// the 251 bytes of LEMsg2 in reverse. Each table byte adds exactly one char, so the length
		/// is always 451 plus the length of RName. For example, RName "ab" gives 453 chars. A null
		/// RName adds nothing, because C# string concatenation treats null as empty, so the result
		/// is 451 chars. Each char comes from a byte, so its code lies in 0..255.
		/// </summary>
		internal static string GetLightEdMsg(string RName)
		{
			int      b;
			string   tmp = "";

			// Counts down from index 199, so the last byte of LEMsg1 produces the first char of
			// the result. Changing this to count up would reverse the text of that part.
			for(b = 200-1; b >= 0; b--)
				tmp = tmp + (char) CTDcd[LEMsg1[b], 0x00];

			// RName is inserted as given, with no trimming or escaping, between the two table
			// parts.
			tmp = tmp + RName;

			// Counts down from index 250 for the same reason as the first loop, so the last byte
			// of LEMsg2 produces the first char of this part.
			for(b = 251-1; b >=0; b--)
				tmp = tmp + (char) CTDcd[LEMsg2[b], 0x00];

			return tmp;
		}
		/// <summary>
		/// C# runs the static constructor before the first access to any static member of a class
		/// that declares one. Calling Initialize from outside therefore fills the tables and starts
		/// the dependent units first. The static constructor calls this method once as well, so
		/// code added to its body runs at least once. A body added here must stay safe to run twice
		/// if callers also call it.
		/// </summary>
		public static void Initialize()
		{
		}

		/// <summary>
		/// Declares one private static field for each of six types of this program, among them the
		/// image request, click and slide types and TThumbnails. The nested class is private and
		/// its fields are private too. Only code inside this nested class can reach them, and no
		/// shown code does.
		/// </summary>
		private static class TypeReferences
		{
			private static TImageRequestProcessing TImageRequestProcessing;
			private static TImageRequestEvent TImageRequestEvent;
			private static TImageClickEvent TImageClickEvent;
			private static TSlideRenderedEvent TSlideRenderedEvent;
			private static TSlideSelectMode TSlideSelectMode;
			/// <summary>
			/// Each field takes its type's name as its own name. Inside this nested class, a bare
			/// use of such a name is resolved with the field and the type of the same name both in
			/// scope.
			/// </summary>
			private static TThumbnails TThumbnails;
		}
	}
}
