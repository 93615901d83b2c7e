/*
 * Stores version constants and fixed byte tables in the sealed ObteRio class and fills them once
 * in a static constructor. It builds a message at run time by mapping the bytes of two arrays
 * through the first column of a 256-row table. Each array is read from its end back to its start,
 * and a caller-supplied name is placed between the two halves. CombineRGB packs three byte
 * channels into one TColor value. The other namespaces declare byte-backed enums and event
 * delegates whose ref parameters let a handler pass changed values back to the code raising the
 * event.
 */
namespace ObteRio.Units {
    /// <summary>
    /// Only static members are declared here, with no instance field or instance method, so an
    /// instance of this sealed class adds nothing beyond what the statics already provide.
    /// </summary>
    public sealed class ObteRio {
        /// <summary>
        /// Const fields are copied into every assembly that reads them at compile time. A change to
        /// this string, to IsLightEd or to release therefore only reaches other assemblies after
        /// they are rebuilt.
        /// </summary>
        public const string GARLETORVersionInfo = "gradfl_r970_lighted";
        public const bool IsLightEd = true;
        /// <summary>
        /// As a ushort this constant can hold 0 to 65535, so comparisons against it elsewhere work
        /// in that range.
        /// </summary>
        public const ushort release = 970;

        /// <summary>
        /// Lookup table of 256 rows by 2 columns. Any byte used as the row index stays inside it,
        /// since a byte ranges from 0 to 255. GetLightEdMsg reads only column 0 of a row.
        /// </summary>
        static internal byte[,] CTDcd;
        /// <summary>
        /// Row indexes into CTDcd for the text placed before the caller's name. GetLightEdMsg reads
        /// entries 0 through 195, so the array must hold at least 196 bytes or the read throws
        /// IndexOutOfRangeException.
        /// </summary>
        static internal byte[] LEMsg1;
        /// <summary>
        /// Row indexes into CTDcd for the text placed after the caller's name. GetLightEdMsg reads
        /// entries 0 through 250, so the array must hold at least 251 bytes or the read throws
        /// IndexOutOfRangeException.
        /// </summary>
        static internal byte[] LEMsg2;
        /// <summary>
        /// The runtime runs this once, before the first access to any static member of the class,
        /// so GetLightEdMsg always sees CTDcd, LEMsg1 and LEMsg2 already filled. Initialize is
        /// called only after every field has been assigned.
        /// </summary>
        static ObteRio() {
            // A new byte array starts all zero. The block below then sets both columns of every
            // row from 0 through 255, so every row is assigned explicitly rather than left at its
            // default.
            CTDcd = new byte[256, 2];
            {
                // The row index is the byte being mapped. Column 0 holds the code that
                // GetLightEdMsg hands to ChrUTF8, and column 1 is stored alongside it in the same
                // row.
                CTDcd[0, 0] = 0;
                CTDcd[0, 1] = 39;
                CTDcd[1, 0] = 26;
                CTDcd[1, 1] = 76;
                CTDcd[2, 0] = 197;
                CTDcd[2, 1] = 238;
                CTDcd[3, 0] = 32;
                CTDcd[3, 1] = 23;
                CTDcd[4, 0] = 161;
                CTDcd[4, 1] = 184;
                CTDcd[5, 0] = 91;
                CTDcd[5, 1] = 48;
                CTDcd[6, 0] = 80;
                CTDcd[6, 1] = 108;
                CTDcd[7, 0] = 45;
                CTDcd[7, 1] = 151;
                CTDcd[8, 0] = 163;
                CTDcd[8, 1] = 78;
                CTDcd[9, 0] = 240;
                CTDcd[9, 1] = 46;
                CTDcd[10, 0] = 243;
                CTDcd[10, 1] = 185;
                CTDcd[11, 0] = 207;
                CTDcd[11, 1] = 226;
                CTDcd[12, 0] = 167;
                CTDcd[12, 1] = 64;
                CTDcd[13, 0] = 168;
                CTDcd[13, 1] = 20;
                CTDcd[14, 0] = 3;
                CTDcd[14, 1] = 30;
                CTDcd[15, 0] = 248;
                CTDcd[15, 1] = 145;
                CTDcd[16, 0] = 106;
                CTDcd[16, 1] = 41;
                CTDcd[17, 0] = 42;
                CTDcd[17, 1] = 232;
                CTDcd[18, 0] = 200;
                CTDcd[18, 1] = 105;
                CTDcd[19, 0] = 124;
                CTDcd[19, 1] = 206;
                CTDcd[20, 0] = 61;
                CTDcd[20, 1] = 104;
                CTDcd[21, 0] = 181;
                CTDcd[21, 1] = 206;
                CTDcd[22, 0] = 55;
                CTDcd[22, 1] = 144;
                CTDcd[23, 0] = 130;
                CTDcd[23, 1] = 128;
                CTDcd[24, 0] = 202;
                CTDcd[24, 1] = 135;
                CTDcd[25, 0] = 94;
                CTDcd[25, 1] = 136;
                CTDcd[26, 0] = 225;
                CTDcd[26, 1] = 107;
                CTDcd[27, 0] = 15;
                CTDcd[27, 1] = 198;
                CTDcd[28, 0] = 172;
                CTDcd[28, 1] = 111;
                CTDcd[29, 0] = 25;
                CTDcd[29, 1] = 229;
                CTDcd[30, 0] = 146;
                CTDcd[30, 1] = 248;
                CTDcd[31, 0] = 57;
                CTDcd[31, 1] = 65;
                CTDcd[32, 0] = 235;
                CTDcd[32, 1] = 126;
                CTDcd[33, 0] = 7;
                CTDcd[33, 1] = 153;
                CTDcd[34, 0] = 143;
                CTDcd[34, 1] = 230;
                CTDcd[35, 0] = 156;
                CTDcd[35, 1] = 205;
                CTDcd[36, 0] = 147;
                CTDcd[36, 1] = 222;
                CTDcd[37, 0] = 188;
                CTDcd[37, 1] = 101;
                CTDcd[38, 0] = 150;
                CTDcd[38, 1] = 112;
                CTDcd[39, 0] = 204;
                CTDcd[39, 1] = 159;
                CTDcd[40, 0] = 65;
                CTDcd[40, 1] = 181;
                CTDcd[41, 0] = 87;
                CTDcd[41, 1] = 131;
                CTDcd[42, 0] = 125;
                CTDcd[42, 1] = 175;
                CTDcd[43, 0] = 137;
                CTDcd[43, 1] = 232;
                CTDcd[44, 0] = 64;
                CTDcd[44, 1] = 22;
                CTDcd[45, 0] = 134;
                CTDcd[45, 1] = 172;
                CTDcd[46, 0] = 36;
                CTDcd[46, 1] = 243;
                CTDcd[47, 0] = 60;
                CTDcd[47, 1] = 111;
                CTDcd[48, 0] = 215;
                CTDcd[48, 1] = 187;
                CTDcd[49, 0] = 29;
                CTDcd[49, 1] = 70;
                CTDcd[50, 0] = 47;
                CTDcd[50, 1] = 213;
                CTDcd[51, 0] = 2;
                CTDcd[51, 1] = 215;
                CTDcd[52, 0] = 182;
                CTDcd[52, 1] = 245;
                CTDcd[53, 0] = 127;
                CTDcd[53, 1] = 131;
                CTDcd[54, 0] = 223;
                CTDcd[54, 1] = 247;
                CTDcd[55, 0] = 19;
                CTDcd[55, 1] = 104;
                CTDcd[56, 0] = 199;
                CTDcd[56, 1] = 108;
                CTDcd[57, 0] = 251;
                CTDcd[57, 1] = 124;
                CTDcd[58, 0] = 24;
                CTDcd[58, 1] = 194;
                CTDcd[59, 0] = 238;
                CTDcd[59, 1] = 160;
                CTDcd[60, 0] = 1;
                CTDcd[60, 1] = 127;
                CTDcd[61, 0] = 166;
                CTDcd[61, 1] = 146;
                CTDcd[62, 0] = 58;
                CTDcd[62, 1] = 139;
                CTDcd[63, 0] = 17;
                CTDcd[63, 1] = 220;
                CTDcd[64, 0] = 79;
                CTDcd[64, 1] = 109;
                CTDcd[65, 0] = 170;
                CTDcd[65, 1] = 175;
                CTDcd[66, 0] = 178;
                CTDcd[66, 1] = 225;
                CTDcd[67, 0] = 78;
                CTDcd[67, 1] = 230;
                CTDcd[68, 0] = 222;
                CTDcd[68, 1] = 161;
                CTDcd[69, 0] = 23;
                CTDcd[69, 1] = 25;
                CTDcd[70, 0] = 112;
                CTDcd[70, 1] = 12;
                CTDcd[71, 0] = 169;
                CTDcd[71, 1] = 51;
                CTDcd[72, 0] = 190;
                CTDcd[72, 1] = 176;
                CTDcd[73, 0] = 33;
                CTDcd[73, 1] = 1;
                CTDcd[74, 0] = 254;
                CTDcd[74, 1] = 220;
                CTDcd[75, 0] = 145;
                CTDcd[75, 1] = 22;
                CTDcd[76, 0] = 11;
                CTDcd[76, 1] = 254;
                CTDcd[77, 0] = 245;
                CTDcd[77, 1] = 255;
                CTDcd[78, 0] = 154;
                CTDcd[78, 1] = 107;
                CTDcd[79, 0] = 219;
                CTDcd[79, 1] = 67;
                CTDcd[80, 0] = 149;
                CTDcd[80, 1] = 11;
                CTDcd[81, 0] = 131;
                CTDcd[81, 1] = 30;
                CTDcd[82, 0] = 73;
                CTDcd[82, 1] = 102;
                CTDcd[83, 0] = 10;
                CTDcd[83, 1] = 93;
                CTDcd[84, 0] = 76;
                CTDcd[84, 1] = 213;
                CTDcd[85, 0] = 205;
                CTDcd[85, 1] = 47;
                CTDcd[86, 0] = 4;
                CTDcd[86, 1] = 253;
                CTDcd[87, 0] = 153;
                CTDcd[87, 1] = 108;
                CTDcd[88, 0] = 18;
                CTDcd[88, 1] = 228;
                CTDcd[89, 0] = 162;
                CTDcd[89, 1] = 131;
                CTDcd[90, 0] = 71;
                CTDcd[90, 1] = 152;
                CTDcd[91, 0] = 138;
                CTDcd[91, 1] = 114;
                CTDcd[92, 0] = 210;
                CTDcd[92, 1] = 230;
                CTDcd[93, 0] = 27;
                CTDcd[93, 1] = 70;
                CTDcd[94, 0] = 107;
                CTDcd[94, 1] = 226;
                CTDcd[95, 0] = 81;
                CTDcd[95, 1] = 139;
                CTDcd[96, 0] = 198;
                CTDcd[96, 1] = 227;
                CTDcd[97, 0] = 176;
                CTDcd[97, 1] = 21;
                CTDcd[98, 0] = 90;
                CTDcd[98, 1] = 220;
                CTDcd[99, 0] = 177;
                CTDcd[99, 1] = 52;
                CTDcd[100, 0] = 21;
                CTDcd[100, 1] = 123;
                CTDcd[101, 0] = 144;
                CTDcd[101, 1] = 145;
                CTDcd[102, 0] = 151;
                CTDcd[102, 1] = 246;
                CTDcd[103, 0] = 209;
                CTDcd[103, 1] = 191;
                CTDcd[104, 0] = 38;
                CTDcd[104, 1] = 189;
                CTDcd[105, 0] = 113;
                CTDcd[105, 1] = 3;
                CTDcd[106, 0] = 255;
                CTDcd[106, 1] = 104;
                CTDcd[107, 0] = 193;
                CTDcd[107, 1] = 12;
                CTDcd[108, 0] = 110;
                CTDcd[108, 1] = 116;
                CTDcd[109, 0] = 217;
                CTDcd[109, 1] = 88;
                CTDcd[110, 0] = 148;
                CTDcd[110, 1] = 83;
                CTDcd[111, 0] = 97;
                CTDcd[111, 1] = 246;
                CTDcd[112, 0] = 67;
                CTDcd[112, 1] = 11;
                CTDcd[113, 0] = 233;
                CTDcd[113, 1] = 0;
                CTDcd[114, 0] = 140;
                CTDcd[114, 1] = 75;
                CTDcd[115, 0] = 141;
                CTDcd[115, 1] = 44;
                CTDcd[116, 0] = 221;
                CTDcd[116, 1] = 99;
                CTDcd[117, 0] = 175;
                CTDcd[117, 1] = 128;
                CTDcd[118, 0] = 212;
                CTDcd[118, 1] = 105;
                CTDcd[119, 0] = 114;
                CTDcd[119, 1] = 80;
                CTDcd[120, 0] = 98;
                CTDcd[120, 1] = 47;
                CTDcd[121, 0] = 132;
                CTDcd[121, 1] = 196;
                CTDcd[122, 0] = 246;
                CTDcd[122, 1] = 5;
                CTDcd[123, 0] = 88;
                CTDcd[123, 1] = 152;
                CTDcd[124, 0] = 109;
                CTDcd[124, 1] = 193;
                CTDcd[125, 0] = 5;
                CTDcd[125, 1] = 116;
                CTDcd[126, 0] = 89;
                CTDcd[126, 1] = 160;
                CTDcd[127, 0] = 16;
                CTDcd[127, 1] = 82;
                CTDcd[128, 0] = 123;
                CTDcd[128, 1] = 81;
                CTDcd[129, 0] = 43;
                CTDcd[129, 1] = 228;
                CTDcd[130, 0] = 50;
                CTDcd[130, 1] = 184;
                CTDcd[131, 0] = 69;
                CTDcd[131, 1] = 253;
                CTDcd[132, 0] = 133;
                CTDcd[132, 1] = 45;
                CTDcd[133, 0] = 30;
                CTDcd[133, 1] = 100;
                CTDcd[134, 0] = 155;
                CTDcd[134, 1] = 135;
                CTDcd[135, 0] = 44;
                CTDcd[135, 1] = 227;
                CTDcd[136, 0] = 152;
                CTDcd[136, 1] = 96;
                CTDcd[137, 0] = 224;
                CTDcd[137, 1] = 249;
                CTDcd[138, 0] = 239;
                CTDcd[138, 1] = 222;
                CTDcd[139, 0] = 101;
                CTDcd[139, 1] = 92;
                CTDcd[140, 0] = 208;
                CTDcd[140, 1] = 181;
                CTDcd[141, 0] = 220;
                CTDcd[141, 1] = 212;
                CTDcd[142, 0] = 252;
                CTDcd[142, 1] = 159;
                CTDcd[143, 0] = 229;
                CTDcd[143, 1] = 38;
                CTDcd[144, 0] = 183;
                CTDcd[144, 1] = 45;
                CTDcd[145, 0] = 122;
                CTDcd[145, 1] = 16;
                CTDcd[146, 0] = 191;
                CTDcd[146, 1] = 151;
                CTDcd[147, 0] = 8;
                CTDcd[147, 1] = 133;
                CTDcd[148, 0] = 74;
                CTDcd[148, 1] = 64;
                CTDcd[149, 0] = 158;
                CTDcd[149, 1] = 121;
                CTDcd[150, 0] = 66;
                CTDcd[150, 1] = 168;
                CTDcd[151, 0] = 34;
                CTDcd[151, 1] = 17;
                CTDcd[152, 0] = 70;
                CTDcd[152, 1] = 147;
                CTDcd[153, 0] = 253;
                CTDcd[153, 1] = 119;
                CTDcd[154, 0] = 63;
                CTDcd[154, 1] = 134;
                CTDcd[155, 0] = 83;
                CTDcd[155, 1] = 93;
                CTDcd[156, 0] = 72;
                CTDcd[156, 1] = 242;
                CTDcd[157, 0] = 226;
                CTDcd[157, 1] = 99;
                CTDcd[158, 0] = 53;
                CTDcd[158, 1] = 136;
                CTDcd[159, 0] = 85;
                CTDcd[159, 1] = 231;
                CTDcd[160, 0] = 9;
                CTDcd[160, 1] = 173;
                CTDcd[161, 0] = 100;
                CTDcd[161, 1] = 203;
                CTDcd[162, 0] = 231;
                CTDcd[162, 1] = 58;
                CTDcd[163, 0] = 96;
                CTDcd[163, 1] = 251;
                CTDcd[164, 0] = 84;
                CTDcd[164, 1] = 183;
                CTDcd[165, 0] = 192;
                CTDcd[165, 1] = 127;
                CTDcd[166, 0] = 164;
                CTDcd[166, 1] = 190;
                CTDcd[167, 0] = 86;
                CTDcd[167, 1] = 117;
                CTDcd[168, 0] = 195;
                CTDcd[168, 1] = 31;
                CTDcd[169, 0] = 37;
                CTDcd[169, 1] = 100;
                CTDcd[170, 0] = 121;
                CTDcd[170, 1] = 42;
                CTDcd[171, 0] = 111;
                CTDcd[171, 1] = 142;
                CTDcd[172, 0] = 95;
                CTDcd[172, 1] = 199;
                CTDcd[173, 0] = 189;
                CTDcd[173, 1] = 101;
                CTDcd[174, 0] = 230;
                CTDcd[174, 1] = 101;
                CTDcd[175, 0] = 92;
                CTDcd[175, 1] = 36;
                CTDcd[176, 0] = 160;
                CTDcd[176, 1] = 106;
                CTDcd[177, 0] = 52;
                CTDcd[177, 1] = 6;
                CTDcd[178, 0] = 203;
                CTDcd[178, 1] = 65;
                CTDcd[179, 0] = 242;
                CTDcd[179, 1] = 28;
                CTDcd[180, 0] = 194;
                CTDcd[180, 1] = 80;
                CTDcd[181, 0] = 40;
                CTDcd[181, 1] = 111;
                CTDcd[182, 0] = 185;
                CTDcd[182, 1] = 200;
                CTDcd[183, 0] = 206;
                CTDcd[183, 1] = 221;
                CTDcd[184, 0] = 171;
                CTDcd[184, 1] = 88;
                CTDcd[185, 0] = 234;
                CTDcd[185, 1] = 233;
                CTDcd[186, 0] = 236;
                CTDcd[186, 1] = 250;
                CTDcd[187, 0] = 99;
                CTDcd[187, 1] = 3;
                CTDcd[188, 0] = 49;
                CTDcd[188, 1] = 31;
                CTDcd[189, 0] = 129;
                CTDcd[189, 1] = 46;
                CTDcd[190, 0] = 228;
                CTDcd[190, 1] = 131;
                CTDcd[191, 0] = 173;
                CTDcd[191, 1] = 183;
                CTDcd[192, 0] = 77;
                CTDcd[192, 1] = 114;
                CTDcd[193, 0] = 179;
                CTDcd[193, 1] = 11;
                CTDcd[194, 0] = 184;
                CTDcd[194, 1] = 11;
                CTDcd[195, 0] = 103;
                CTDcd[195, 1] = 92;
                CTDcd[196, 0] = 108;
                CTDcd[196, 1] = 96;
                CTDcd[197, 0] = 62;
                CTDcd[197, 1] = 35;
                CTDcd[198, 0] = 102;
                CTDcd[198, 1] = 60;
                CTDcd[199, 0] = 118;
                CTDcd[199, 1] = 124;
                CTDcd[200, 0] = 214;
                CTDcd[200, 1] = 133;
                CTDcd[201, 0] = 56;
                CTDcd[201, 1] = 220;
                CTDcd[202, 0] = 157;
                CTDcd[202, 1] = 159;
                CTDcd[203, 0] = 136;
                CTDcd[203, 1] = 29;
                CTDcd[204, 0] = 186;
                CTDcd[204, 1] = 112;
                CTDcd[205, 0] = 13;
                CTDcd[205, 1] = 207;
                CTDcd[206, 0] = 249;
                CTDcd[206, 1] = 225;
                CTDcd[207, 0] = 244;
                CTDcd[207, 1] = 246;
                CTDcd[208, 0] = 14;
                CTDcd[208, 1] = 61;
                CTDcd[209, 0] = 201;
                CTDcd[209, 1] = 46;
                CTDcd[210, 0] = 187;
                CTDcd[210, 1] = 37;
                CTDcd[211, 0] = 41;
                CTDcd[211, 1] = 24;
                CTDcd[212, 0] = 75;
                CTDcd[212, 1] = 189;
                CTDcd[213, 0] = 139;
                CTDcd[213, 1] = 13;
                CTDcd[214, 0] = 6;
                CTDcd[214, 1] = 125;
                CTDcd[215, 0] = 54;
                CTDcd[215, 1] = 22;
                CTDcd[216, 0] = 241;
                CTDcd[216, 1] = 203;
                CTDcd[217, 0] = 159;
                CTDcd[217, 1] = 122;
                CTDcd[218, 0] = 115;
                CTDcd[218, 1] = 167;
                CTDcd[219, 0] = 59;
                CTDcd[219, 1] = 191;
                CTDcd[220, 0] = 218;
                CTDcd[220, 1] = 176;
                CTDcd[221, 0] = 82;
                CTDcd[221, 1] = 197;
                CTDcd[222, 0] = 135;
                CTDcd[222, 1] = 158;
                CTDcd[223, 0] = 104;
                CTDcd[223, 1] = 225;
                CTDcd[224, 0] = 119;
                CTDcd[224, 1] = 156;
                CTDcd[225, 0] = 232;
                CTDcd[225, 1] = 122;
                CTDcd[226, 0] = 216;
                CTDcd[226, 1] = 185;
                CTDcd[227, 0] = 117;
                CTDcd[227, 1] = 195;
                CTDcd[228, 0] = 237;
                CTDcd[228, 1] = 178;
                CTDcd[229, 0] = 128;
                CTDcd[229, 1] = 227;
                CTDcd[230, 0] = 174;
                CTDcd[230, 1] = 71;
                CTDcd[231, 0] = 250;
                CTDcd[231, 1] = 53;
                CTDcd[232, 0] = 105;
                CTDcd[232, 1] = 33;
                CTDcd[233, 0] = 142;
                CTDcd[233, 1] = 12;
                CTDcd[234, 0] = 20;
                CTDcd[234, 1] = 245;
                CTDcd[235, 0] = 28;
                CTDcd[235, 1] = 120;
                CTDcd[236, 0] = 120;
                CTDcd[236, 1] = 60;
                CTDcd[237, 0] = 227;
                CTDcd[237, 1] = 171;
                CTDcd[238, 0] = 39;
                CTDcd[238, 1] = 112;
                CTDcd[239, 0] = 93;
                CTDcd[239, 1] = 85;
                CTDcd[240, 0] = 31;
                CTDcd[240, 1] = 167;
                CTDcd[241, 0] = 126;
                CTDcd[241, 1] = 103;
                CTDcd[242, 0] = 22;
                CTDcd[242, 1] = 1;
                CTDcd[243, 0] = 35;
                CTDcd[243, 1] = 22;
                CTDcd[244, 0] = 196;
                CTDcd[244, 1] = 241;
                CTDcd[245, 0] = 213;
                CTDcd[245, 1] = 82;
                CTDcd[246, 0] = 116;
                CTDcd[246, 1] = 31;
                CTDcd[247, 0] = 12;
                CTDcd[247, 1] = 83;
                CTDcd[248, 0] = 180;
                CTDcd[248, 1] = 62;
                CTDcd[249, 0] = 247;
                CTDcd[249, 1] = 160;
                CTDcd[250, 0] = 46;
                CTDcd[250, 1] = 51;
                CTDcd[251, 0] = 51;
                CTDcd[251, 1] = 186;
                CTDcd[252, 0] = 68;
                CTDcd[252, 1] = 211;
                CTDcd[253, 0] = 211;
                CTDcd[253, 1] = 235;
                CTDcd[254, 0] = 48;
                CTDcd[254, 1] = 10;
                CTDcd[255, 0] = 165;
                CTDcd[255, 1] = 57;
            }
            // Kept as row indexes into CTDcd rather than as text. The characters only exist after
            // GetLightEdMsg maps each entry through column 0 of the table and reverses the order.
            LEMsg1 = new[]{ (byte)151, (byte)3, (byte)62, (byte)124, (byte)139, (byte)196, (byte)120, (byte)171, (byte)119, (byte)70, (byte)3, (byte)135, (byte)151, (byte)84, (byte)152, (byte)252, (byte)40, (byte)221, (byte)90, (byte)151, (byte)3, (byte)62, (byte)246, (byte)232, (byte)108, (byte)227, (byte)5, (byte)3, (byte)139, (byte)246, (byte)232, (byte)227, (byte)155, (byte)3, (byte)246, (byte)108, (byte)139, (byte)108, (byte)171, (byte)70, (byte)124, (byte)171, (byte)112, (byte)3, (byte)84, (byte)252, (byte)155, (byte)3, (byte)139, (byte)223, (byte)246, (byte)3, (byte)198, (byte)171, (byte)3, (byte)108, (byte)171, (byte)232, (byte)218, (byte)119, (byte)139, (byte)199, (byte)3, (byte)196, (byte)111, (byte)232, (byte)187, (byte)119, (byte)139, (byte)124, (byte)124, (byte)171, (byte)187, (byte)3, (byte)139, (byte)223, (byte)246, (byte)3, (byte)108, (byte)232, (byte)3, (byte)139, (byte)196, (byte)120, (byte)111, (byte)196, (byte)232, (byte)111, (byte)199, (byte)111, (byte)3, (byte)170, (byte)196, (byte)108, (byte)171, (byte)3, (byte)218, (byte)232, (byte)3, (byte)223, (byte)187, (byte)232, (byte)223, (byte)224, (byte)3, (byte)108, (byte)171, (byte)232, (byte)246, (byte)187, (byte)108, (byte)227, (byte)198, (byte)3, (byte)111, (byte)3, (byte)139, (byte)218, (byte)227, (byte)3, (byte)171, (byte)246, (byte)3, (byte)218, (byte)139, (byte)232, (byte)119, (byte)246, (byte)3, (byte)119, (byte)171, (byte)3, (byte)108, (byte)171, (byte)232, (byte)246, (byte)232, (byte)161, (byte)131, (byte)3, (byte)246, (byte)223, (byte)195, (byte)232, (byte)84, (byte)3, (byte)139, (byte)139, (byte)119, (byte)198, (byte)3, (byte)139, (byte)223, (byte)246, (byte)3, (byte)198, (byte)171, (byte)3, (byte)218, (byte)246, (byte)232, (byte)124, (byte)232, (byte)196, (byte)3, (byte)139, (byte)223, (byte)246, (byte)3, (byte)198, (byte)171, (byte)3, (byte)139, (byte)108, (byte)171, (byte)3, (byte)218, (byte)161, (byte)139, (byte)139, (byte)187, (byte)236, (byte)139, (byte)3, (byte)124, (byte)111, (byte)119, (byte)195, (byte)171, (byte)119, (byte)70, (byte)3, (byte)119, (byte)227, (byte)171, (byte)126 };
            // Mapped exactly like LEMsg1 but emitted after the caller's name. Editing either array
            // therefore changes only its own side of the result, and each entry must stay a valid
            // CTDcd row, which any byte is.
            LEMsg2 = new[]{ (byte)250, (byte)211, (byte)108, (byte)171, (byte)232, (byte)246, (byte)111, (byte)124, (byte)119, (byte)171, (byte)198, (byte)108, (byte)232, (byte)3, (byte)139, (byte)119, (byte)171, (byte)124, (byte)3, (byte)119, (byte)171, (byte)198, (byte)3, (byte)151, (byte)124, (byte)171, (byte)187, (byte)250, (byte)119, (byte)139, (byte)195, (byte)108, (byte)232, (byte)108, (byte)223, (byte)171, (byte)196, (byte)250, (byte)224, (byte)224, (byte)224, (byte)151, (byte)139, (byte)139, (byte)218, (byte)181, (byte)3, (byte)108, (byte)171, (byte)232, (byte)246, (byte)232, (byte)161, (byte)139, (byte)3, (byte)196, (byte)111, (byte)232, (byte)187, (byte)119, (byte)139, (byte)124, (byte)124, (byte)171, (byte)187, (byte)3, (byte)139, (byte)223, (byte)246, (byte)3, (byte)139, (byte)218, (byte)111, (byte)223, (byte)187, (byte)119, (byte)227, (byte)70, (byte)3, (byte)171, (byte)246, (byte)3, (byte)139, (byte)161, (byte)232, (byte)187, (byte)139, (byte)161, (byte)3, (byte)227, (byte)171, (byte)170, (byte)3, (byte)198, (byte)232, (byte)3, (byte)170, (byte)70, (byte)70, (byte)111, (byte)223, (byte)3, (byte)139, (byte)120, (byte)3, (byte)161, (byte)196, (byte)227, (byte)171, (byte)224, (byte)3, (byte)139, (byte)224, (byte)3, (byte)135, (byte)139, (byte)218, (byte)111, (byte)187, (byte)3, (byte)170, (byte)108, (byte)111, (byte)3, (byte)108, (byte)82, (byte)3, (byte)250, (byte)211, (byte)151, (byte)218, (byte)139, (byte)119, (byte)227, (byte)246, (byte)111, (byte)139, (byte)152, (byte)3, (byte)198, (byte)171, (byte)3, (byte)108, (byte)171, (byte)218, (byte)232, (byte)119, (byte)111, (byte)70, (byte)124, (byte)171, (byte)112, (byte)151, (byte)3, (byte)187, (byte)232, (byte)70, (byte)171, (byte)246, (byte)181, (byte)3, (byte)139, (byte)196, (byte)232, (byte)198, (byte)3, (byte)70, (byte)196, (byte)139, (byte)223, (byte)3, (byte)139, (byte)223, (byte)246, (byte)3, (byte)139, (byte)139, (byte)218, (byte)3, (byte)139, (byte)218, (byte)111, (byte)139, (byte)196, (byte)70, (byte)3, (byte)108, (byte)171, (byte)232, (byte)246, (byte)232, (byte)161, (byte)131, (byte)3, (byte)246, (byte)223, (byte)195, (byte)232, (byte)84, (byte)3, (byte)139, (byte)223, (byte)246, (byte)3, (byte)198, (byte)171, (byte)3, (byte)218, (byte)108, (byte)171, (byte)232, (byte)246, (byte)187, (byte)232, (byte)119, (byte)246, (byte)218, (byte)139, (byte)119, (byte)3, (byte)139, (byte)223, (byte)246, (byte)3, (byte)108, (byte)171, (byte)3, (byte)108, (byte)171, (byte)232, (byte)246, (byte)111, (byte)124, (byte)119, (byte)171, (byte)198, (byte)108, (byte)232, (byte)3, (byte)139, (byte)119, (byte)171, (byte)124, (byte)3, (byte)119, (byte)171, (byte)152, (byte)3, (byte)250, (byte)239, (byte)151 };
            // Called last, once every table and array is assigned, so anything it might read is
            // already in place.
            Initialize();
        }

        /// <summary>
        /// Builds the result in three parts: LEMsg1 mapped and reversed, then RName unchanged, then
        /// LEMsg2 mapped and reversed. A null RName adds nothing, since C# string concatenation
        /// treats null as an empty string. Each call rebuilds the whole string from the tables, and
        /// nothing is cached between calls.
        /// </summary>
        internal static string GetLightEdMsg(string RName) {
            int n;
            string s = "";
            // Starts one past the last index read, so the loop reads LEMsg1[195] first and
            // LEMsg1[0] last. The output therefore runs in the reverse of the array's order.
            n = 196;
            do {
                // Each source byte selects a CTDcd row, and only column 0 of that row reaches
                // ChrUTF8, whose result is appended. The source byte itself never appears in the
                // output, only its mapped value.
                s = s + Borland.Delphi.Units.System.ChrUTF8((int)(CTDcd[LEMsg1[n - 1], 0]));
                // The decrement comes after the read, so index n-1 is used before n drops. When n
                // reaches 0, the do-while test ends the loop right after LEMsg1[0] has been read,
                // which gives exactly 196 passes.
                --n;
            } 
            while (!(n == 0));
            // The name is inserted as given, between the two mapped halves, and is never looked up
            // in CTDcd.
            s = s + RName;
            // The same reverse walk over LEMsg2, running 251 passes from LEMsg2[250] down to
            // LEMsg2[0], with the same decrement-after-read order as the first loop.
            n = 251;
            do {
                // Uses column 0 of the same shared table as the first loop, so a change to that
                // column affects both halves of the message.
                s = s + Borland.Delphi.Units.System.ChrUTF8((int)(CTDcd[LEMsg2[n - 1], 0]));
                --n;
            } 
            while (!(n == 0));
            string Result = s;
            return Result;
        }

        /// <summary>
        /// Puts r in the low byte, g in the next byte and b in the third. For r=1, g=2, b=3 the
        /// result is 1 + 512 + 196608 = 197121. The largest input, 255 for each channel, gives
        /// 16777215, so the sum always fits an int and its top byte is always zero.
        /// </summary>
        internal static Borland.Vcl.TColor CombineRGB(byte r, byte g, byte b) {
            return (Borland.Vcl.TColor)((int)r + 256 * (int)g + 65536 * (int)b);
        }

        /// <summary>
        /// Public, so it can also be called after the static constructor. Its body is empty, so
        /// such a call changes no table or field.
        /// </summary>
        public static void Initialize() {
        }

        /// <summary>
        /// Declares one static field of each of three types. Nothing in this class assigns them, so
        /// each keeps its default value.
        /// </summary>
        static class TypeRefs {
            static TGradType TGradType;
            static TGridMode TGridMode;
            static TGradFill TGradFill;
        }
    }
}
namespace ValroLia {
    /// <summary>
    /// NeedleDrawn is passed by ref, so a value the handler writes into it lands in the variable
    /// the caller passed. Canvas is the drawing surface handed to the handler at the time of the
    /// call.
    /// </summary>
    public delegate void TBeforeDrawNeedleEvent(object Sender, Borland.Vcl.TCanvas Canvas, ref bool NeedleDrawn);

    /// <summary>
    /// Backed by a byte with explicit values 0 through 5. Casting a byte to this enum never fails,
    /// but any value above 5 matches none of the named members.
    /// </summary>
    public enum TMeterLayout : byte {
        mlCirc90 = 0, mlCirc120 = 1, mlCirc180 = 2, mlCirc270 = 3, mlCirc300 = 4, mlCirc360 = 5
    }

    /// <summary>
    /// Both arguments are passed by value, so the handler receives the canvas but cannot swap it
    /// for the caller.
    /// </summary>
    public delegate void TMeterRenderedEvent(object Sender, Borland.Vcl.TCanvas Canvas);

    /// <summary>
    /// WithinRange, Shift and MeterValue are all passed by value, so a handler can read them but
    /// cannot change what the caller holds.
    /// </summary>
    public delegate void TMouseMoveInMeterEvent(object Sender, bool WithinRange, Borland.Vcl.TShiftState Shift, double MeterValue);

    /// <summary>
    /// CurrentTickLabel is passed by ref, so a handler can replace the label text the caller holds.
    /// ChartX and ChartY are plain copies, and changing them affects only the handler.
    /// </summary>
    public delegate void TmtBeforeDrawScaleLabelEvent(object Sender, Borland.Vcl.TCanvas Canvas, ref string CurrentTickLabel, int ChartX, int ChartY);
}
namespace ZaldeVia {
    /// <summary>
    /// Internal, so only code in the same assembly can name it. Its six members are numbered 0
    /// through 5 with phErr last.
    /// </summary>
    internal enum TParsePhase : byte {
        phInit = 0, phSign = 1, phComma = 2, phPreComma = 3, phPostComma = 4, phErr = 5
    }

    /// <summary>
    /// Byte-backed with explicit values 0 through 7. Storing a member as a byte and casting it back
    /// returns the same member, as long as these numbers stay unchanged.
    /// </summary>
    public enum TInFormat : byte {
        itExp = 0, itFloat = 1, itFixPoint = 2, itInt = 3, itHex = 4, itOct = 5, itBin = 6, itDynamic = 7
    }
}
namespace IxtaDex {
    /// <summary>
    /// Text is passed by ref, so whatever string the handler assigns replaces the caller's
    /// variable, including null.
    /// </summary>
    public delegate void TBeforeDisplayEvent(object Sender, ref string Text);

    /// <summary>
    /// Fifteen members numbered 0 through 14 in a byte. A cast from any byte above 14 yields a
    /// value with no named member, so switch statements over this type reach their default branch
    /// in that case.
    /// </summary>
    public enum TDisplay : byte {
        dtFloat = 0, dtFixP = 1, dtExp = 2, dtHex = 3, dtZeroInt = 4, dtInt = 5, dtDateTime = 6, dtState = 7, dtBin = 8, dtOct = 9, dtDeg = 10, dtDegMin = 11, dtDegMinSec = 12, dtEEng = 13, dtEEngNoDP = 14
    }
}
namespace WelreVex {
    /// <summary>
    /// ValueText is passed by ref, so the handler's assignment becomes the caller's value once the
    /// handler returns.
    /// </summary>
    public delegate void TBeforeShowValueEvent(object Sender, ref string ValueText);

    /// <summary>
    /// Three byte-backed members numbered 0 through 2. Values outside that range can still be cast
    /// in, but match no member.
    /// </summary>
    public enum TColorMapping : byte {
        cgmCover = 0, cgmStretch = 1, cgmMove = 2
    }
}
namespace ZenvaNia {
    /// <summary>
    /// Three byte-backed members numbered 0 through 2, with rdbmOff as the zero value that a new
    /// field of this type starts with.
    /// </summary>
    public enum TRDBlockMode : byte {
        rdbmOff = 0, rdbmOn = 1, rdbmRaster = 2
    }

    /// <summary>
    /// Five members numbered 0 through 4. rdsmOff is 0, so it is the value an uninitialized field
    /// of this type holds.
    /// </summary>
    public enum TRDScrollMode : byte {
        rdsmOff = 0, rdsmLeft = 1, rdsmRight = 2, rdsmDown = 3, rdsmUp = 4
    }
}
namespace ValvoVio {
    /// <summary>
    /// All four integer arguments are copies, so the handler cannot alter them for the caller.
    /// </summary>
    public delegate void TImageClickEvent(object Sender, int X, int Y, int ThumbID);

    /// <summary>
    /// HowToProcess, MarkIt and ImgBuffer are each passed by ref. A handler can change the
    /// processing choice, set the integer, or assign a different TBitmap object to the caller's
    /// variable rather than only drawing on the one it received.
    /// </summary>
    public delegate void TImageRequestEvent(object Sender, int ThumbID, ref TImageRequestProcessing HowToProcess, ref int MarkIt, ref Borland.Vcl.TBitmap ImgBuffer);

    /// <summary>
    /// Four byte-backed members numbered 0 through 3. irpShowEmpty is 0, so a caller that does not
    /// set this value before raising TImageRequestEvent passes that member.
    /// </summary>
    public enum TImageRequestProcessing : byte {
        irpShowEmpty = 0, irpShowSlide = 1, irpShowFrameOnly = 2, irpShowNothing = 3
    }

    /// <summary>
    /// Coordinates and ThumbID are passed by value, and the canvas is passed as given, so the
    /// handler draws on it without being able to replace it.
    /// </summary>
    public delegate void TSlideRenderedEvent(object Sender, Borland.Vcl.TCanvas Canvas, int X, int Y, int ThumbID);

    /// <summary>
    /// Three members numbered 0 through 2. ssmDisabled is 0 and so is the default value of any
    /// field of this type.
    /// </summary>
    public enum TSlideSelectMode : byte {
        ssmDisabled = 0, ssmSingle = 1, ssmMultiple = 2
    }
}
namespace ObteRio {
    /// <summary>
    /// Declared in the outer namespace ObteRio. The class inside ObteRio.Units can name it without
    /// a using directive, because C# name lookup searches enclosing namespaces. The four members
    /// are numbered 0 through 3 in a byte.
    /// </summary>
    public enum TGradType : byte {
        gtHoriz = 0, gtVert = 1, gtMidBandHoriz = 2, gtMidBandVert = 3
    }

    /// <summary>
    /// Four byte-backed members numbered 0 through 3, with gmNone as the zero default. It shares
    /// the outer namespace with TGradType.
    /// </summary>
    public enum TGridMode : byte {
        gmNone = 0, gmHoriz = 1, gmVert = 2, gmBoth = 3
    }
}
namespace RaldeVan {
    /// <summary>
    /// All arguments are passed by value, so the handler only reads the position and the Mark
    /// integer.
    /// </summary>
    public delegate void TMarkClickEvent(object Sender, int X, int Y, int Mark);
}
namespace BelvoRo {
    /// <summary>
    /// Text, both colors and FontStyles are passed by ref, so a handler can change any of them for
    /// the caller. colix and rowix are copies.
    /// </summary>
    public delegate void TBeforeRenderCellEvent(object Sender, int colix, int rowix, ref string Text, ref Borland.Vcl.TColor ColorText, ref Borland.Vcl.TColor ColorBakg, ref Borland.Vcl.TFontStyles FontStyles);
}
namespace JaldeRo {
    /// <summary>
    /// A struct with one reference field. Copying the struct copies only the reference, so every
    /// copy points to the same TBitmap object.
    /// </summary>
    internal struct TGrafBuffer {
        public Borland.Vcl.TBitmap GrafBmp;
    }

    /// <summary>
    /// Twenty-four members numbered 0 through 23 in a byte. Adding a member after oobsUser5 keeps
    /// every existing number unchanged.
    /// </summary>
    public enum TOnOffButStyle : byte {
        oobsUser = 0, oobsCheckbox = 1, oobsRadioBut = 2, oobsSlideTB = 3, oobsSlideLR = 4, oobsColSlideTB = 5, oobsColSlideLR = 6, oobsLedRedGreen = 7, oobsArrowTopRgt = 8, oobsArrowUpDown = 9, oobsArrowLeftRight = 10, oobsTrafficLPed = 11, oobsBeveledLed = 12, oobsSmileyYellow = 13, oobsSmileyRedGrn = 14, oobsBulb = 15, oobsButLamp = 16, oobsHDLeft = 17, oobsHDRight = 18, oobsUser1 = 19, oobsUser2 = 20, oobsUser3 = 21, oobsUser4 = 22, oobsUser5 = 23
    }

    /// <summary>
    /// Two byte-backed members, 0 and 1, with oobmNormalBut as the zero default.
    /// </summary>
    public enum TOOButMode : byte {
        oobmNormalBut = 0, oobmSpeedBut = 1
    }

    /// <summary>
    /// Three members numbered 0 through 2. oomaNone is 0, so a new field of this type starts as
    /// that member.
    /// </summary>
    public enum TOOButMouseAction : byte {
        oomaNone = 0, oomaFocused = 1, oomaPlain = 2
    }
}
namespace NorsaRen {
    /// <summary>
    /// Text is passed by ref so the handler can replace it. Col and Row are copies that identify
    /// the cell.
    /// </summary>
    public delegate void TBeforeHTMLExportEvent(object Sender, ref string Text, int Col, int Row);

    /// <summary>
    /// State, Col and Row are all passed by value, so the handler can read the new state but cannot
    /// change it for the caller.
    /// </summary>
    public delegate void TCheckStateChangeEvent(object Sender, bool State, int Col, int Row);

    /// <summary>
    /// Ten byte-backed members numbered 0 through 9. xmlInvalid is the highest value, and
    /// xmlNumCols is 0.
    /// </summary>
    public enum TRepListXmlTag : byte {
        xmlNumCols = 0, xmlNumRows = 1, xmlColName = 2, xmlCheckedColumn = 3, xmlCommonHd = 4, xmlColumnFormat = 5, xmlCell = 6, xmlComment = 7, xmlEndReplist = 8, xmlInvalid = 9
    }

    /// <summary>
    /// All three colors, FontStyles and Text are passed by ref, so a handler can change each of
    /// them for the caller. ACol and ARow are plain copies.
    /// </summary>
    public delegate void TRenderCellEvent(object Sender, int ACol, int ARow, ref Borland.Vcl.TColor PenColor, ref Borland.Vcl.TColor BrushColor, ref Borland.Vcl.TColor FontColor, ref Borland.Vcl.TFontStyles FontStyles, ref string Text);

    /// <summary>
    /// Format is passed by ref, so the string the handler assigns replaces the caller's variable
    /// when the handler returns.
    /// </summary>
    public delegate void TRequestEditFormatEvent(object Sender, int Col, int Row, ref string Format);
}
namespace QuabeDex {
    /// <summary>
    /// Internal to the assembly, with two byte-backed members, stVert as 0 and stHorz as 1. Casting
    /// any other byte yields an unnamed value.
    /// </summary>
    internal enum TSegType : byte {
        stVert = 0, stHorz = 1
    }
}
