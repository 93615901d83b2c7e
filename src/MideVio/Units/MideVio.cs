/*
 * Holds one static class of shared constants, lookup tables and small text and number helpers. The
 * static constructor fills two byte arrays, a 256-row byte table, two 5×6 integer grids and two
 * double settings, forces the static constructors of a fixed list of other unit classes to run in
 * order, and finally calls UnitInit. FormatDateStr builds a format pattern and passes it to
 * FormatDateTimeGARLETOR, and TimeString splits a count of seconds into parts for MakeTimeStr.
 * RCSpecStrf, CalcM and CalcLogM deal with numeric output, and IntPos and IntNeg round to whole
 * numbers. None of the routines reads or writes the static fields, so calls need no particular
 * order.
 */
using System;

namespace MideVio.Units
{
    /// <summary>MideVio — port of Delphi unit MideVio.</summary>
    public sealed class MideVio
    {
        /// <summary>
        /// Being const, this value and the next two are copied into any referencing assembly when
        /// that assembly is compiled, so changing them here takes effect there only after it is
        /// rebuilt.
        /// </summary>
        public const string GARLETORVersionInfo = "scale_r970_lighted";
        public const bool IsLightEd = true;
        public const ushort release = 970;
        /// <summary>
        /// Two bytes per row, indexed 0 to 255 in its first dimension; the static constructor sets
        /// every one of the 256 rows, so any byte value is a valid row index.
        /// </summary>
        internal static byte[,] CTDcd;
        /// <summary>
        /// Filled once in the static constructor; the field is not readonly, so code elsewhere in
        /// the assembly can replace the array or change its bytes.
        /// </summary>
        internal static byte[] LEMsg1;
        internal static byte[] LEMsg2;
        /// <summary>
        /// Set to 1E-100 in the static constructor; like QSave, it is a mutable static rather than
        /// a const, so its value can be changed at run time.
        /// </summary>
        internal static double SmallPosNum;
        internal static double QSave;
        /// <summary>
        /// Both grids are 5 rows by 6 columns. Each StepGrids row rises strictly, and every
        /// StepGridsSh entry divides the StepGrids entry at the same position, e.g. row 1, column 5
        /// pairs 30 with 10.
        /// </summary>
        internal static int[,] StepGrids;
        internal static int[,] StepGridsSh;

        /// <summary>
        /// Runs once, before the first use of any member of the class. If anything in it throws,
        /// later uses of the class fail with a TypeInitializationException, and the class stays
        /// unusable for the rest of the process.
        /// </summary>
        static MideVio()
        {
            // The table is built in a local and assigned to the field only after all 256 rows are
            // set, so CTDcd never refers to a half-filled table.
            byte[,] CTDcd_init = new byte[256, 2];
            CTDcd_init[0, 0] = 0; CTDcd_init[0, 1] = 17;
            CTDcd_init[1, 0] = 38; CTDcd_init[1, 1] = 23;
            CTDcd_init[2, 0] = 88; CTDcd_init[2, 1] = 63;
            CTDcd_init[3, 0] = 207; CTDcd_init[3, 1] = 111;
            CTDcd_init[4, 0] = 164; CTDcd_init[4, 1] = 175;
            CTDcd_init[5, 0] = 217; CTDcd_init[5, 1] = 97;
            CTDcd_init[6, 0] = 175; CTDcd_init[6, 1] = 153;
            CTDcd_init[7, 0] = 66; CTDcd_init[7, 1] = 54;
            CTDcd_init[8, 0] = 117; CTDcd_init[8, 1] = 67;
            CTDcd_init[9, 0] = 75; CTDcd_init[9, 1] = 109;
            CTDcd_init[10, 0] = 89; CTDcd_init[10, 1] = 234;
            CTDcd_init[11, 0] = 170; CTDcd_init[11, 1] = 0;
            CTDcd_init[12, 0] = 205; CTDcd_init[12, 1] = 13;
            CTDcd_init[13, 0] = 103; CTDcd_init[13, 1] = 223;
            CTDcd_init[14, 0] = 204; CTDcd_init[14, 1] = 54;
            CTDcd_init[15, 0] = 221; CTDcd_init[15, 1] = 146;
            CTDcd_init[16, 0] = 80; CTDcd_init[16, 1] = 65;
            CTDcd_init[17, 0] = 91; CTDcd_init[17, 1] = 82;
            CTDcd_init[18, 0] = 100; CTDcd_init[18, 1] = 37;
            CTDcd_init[19, 0] = 46; CTDcd_init[19, 1] = 83;
            CTDcd_init[20, 0] = 98; CTDcd_init[20, 1] = 56;
            CTDcd_init[21, 0] = 81; CTDcd_init[21, 1] = 249;
            CTDcd_init[22, 0] = 125; CTDcd_init[22, 1] = 197;
            CTDcd_init[23, 0] = 95; CTDcd_init[23, 1] = 61;
            CTDcd_init[24, 0] = 94; CTDcd_init[24, 1] = 21;
            CTDcd_init[25, 0] = 74; CTDcd_init[25, 1] = 130;
            CTDcd_init[26, 0] = 199; CTDcd_init[26, 1] = 40;
            CTDcd_init[27, 0] = 113; CTDcd_init[27, 1] = 31;
            CTDcd_init[28, 0] = 186; CTDcd_init[28, 1] = 255;
            CTDcd_init[29, 0] = 148; CTDcd_init[29, 1] = 230;
            CTDcd_init[30, 0] = 138; CTDcd_init[30, 1] = 40;
            CTDcd_init[31, 0] = 176; CTDcd_init[31, 1] = 176;
            CTDcd_init[32, 0] = 40; CTDcd_init[32, 1] = 98;
            CTDcd_init[33, 0] = 251; CTDcd_init[33, 1] = 118;
            CTDcd_init[34, 0] = 96; CTDcd_init[34, 1] = 230;
            CTDcd_init[35, 0] = 106; CTDcd_init[35, 1] = 37;
            CTDcd_init[36, 0] = 182; CTDcd_init[36, 1] = 237;
            CTDcd_init[37, 0] = 92; CTDcd_init[37, 1] = 90;
            CTDcd_init[38, 0] = 123; CTDcd_init[38, 1] = 199;
            CTDcd_init[39, 0] = 226; CTDcd_init[39, 1] = 88;
            CTDcd_init[40, 0] = 171; CTDcd_init[40, 1] = 32;
            CTDcd_init[41, 0] = 169; CTDcd_init[41, 1] = 45;
            CTDcd_init[42, 0] = 190; CTDcd_init[42, 1] = 251;
            CTDcd_init[43, 0] = 105; CTDcd_init[43, 1] = 168;
            CTDcd_init[44, 0] = 37; CTDcd_init[44, 1] = 181;
            CTDcd_init[45, 0] = 68; CTDcd_init[45, 1] = 152;
            CTDcd_init[46, 0] = 165; CTDcd_init[46, 1] = 226;
            CTDcd_init[47, 0] = 146; CTDcd_init[47, 1] = 27;
            CTDcd_init[48, 0] = 62; CTDcd_init[48, 1] = 49;
            CTDcd_init[49, 0] = 147; CTDcd_init[49, 1] = 253;
            CTDcd_init[50, 0] = 241; CTDcd_init[50, 1] = 216;
            CTDcd_init[51, 0] = 223; CTDcd_init[51, 1] = 125;
            CTDcd_init[52, 0] = 211; CTDcd_init[52, 1] = 103;
            CTDcd_init[53, 0] = 193; CTDcd_init[53, 1] = 145;
            CTDcd_init[54, 0] = 184; CTDcd_init[54, 1] = 41;
            CTDcd_init[55, 0] = 84; CTDcd_init[55, 1] = 108;
            CTDcd_init[56, 0] = 11; CTDcd_init[56, 1] = 192;
            CTDcd_init[57, 0] = 12; CTDcd_init[57, 1] = 132;
            CTDcd_init[58, 0] = 139; CTDcd_init[58, 1] = 79;
            CTDcd_init[59, 0] = 120; CTDcd_init[59, 1] = 163;
            CTDcd_init[60, 0] = 86; CTDcd_init[60, 1] = 127;
            CTDcd_init[61, 0] = 132; CTDcd_init[61, 1] = 18;
            CTDcd_init[62, 0] = 158; CTDcd_init[62, 1] = 173;
            CTDcd_init[63, 0] = 63; CTDcd_init[63, 1] = 234;
            CTDcd_init[64, 0] = 137; CTDcd_init[64, 1] = 116;
            CTDcd_init[65, 0] = 34; CTDcd_init[65, 1] = 152;
            CTDcd_init[66, 0] = 232; CTDcd_init[66, 1] = 104;
            CTDcd_init[67, 0] = 225; CTDcd_init[67, 1] = 114;
            CTDcd_init[68, 0] = 5; CTDcd_init[68, 1] = 184;
            CTDcd_init[69, 0] = 163; CTDcd_init[69, 1] = 5;
            CTDcd_init[70, 0] = 39; CTDcd_init[70, 1] = 29;
            CTDcd_init[71, 0] = 177; CTDcd_init[71, 1] = 154;
            CTDcd_init[72, 0] = 45; CTDcd_init[72, 1] = 114;
            CTDcd_init[73, 0] = 55; CTDcd_init[73, 1] = 80;
            CTDcd_init[74, 0] = 16; CTDcd_init[74, 1] = 132;
            CTDcd_init[75, 0] = 245; CTDcd_init[75, 1] = 83;
            CTDcd_init[76, 0] = 121; CTDcd_init[76, 1] = 189;
            CTDcd_init[77, 0] = 230; CTDcd_init[77, 1] = 189;
            CTDcd_init[78, 0] = 24; CTDcd_init[78, 1] = 80;
            CTDcd_init[79, 0] = 181; CTDcd_init[79, 1] = 165;
            CTDcd_init[80, 0] = 214; CTDcd_init[80, 1] = 46;
            CTDcd_init[81, 0] = 153; CTDcd_init[81, 1] = 30;
            CTDcd_init[82, 0] = 33; CTDcd_init[82, 1] = 209;
            CTDcd_init[83, 0] = 10; CTDcd_init[83, 1] = 12;
            CTDcd_init[84, 0] = 135; CTDcd_init[84, 1] = 154;
            CTDcd_init[85, 0] = 188; CTDcd_init[85, 1] = 92;
            CTDcd_init[86, 0] = 6; CTDcd_init[86, 1] = 40;
            CTDcd_init[87, 0] = 57; CTDcd_init[87, 1] = 173;
            CTDcd_init[88, 0] = 151; CTDcd_init[88, 1] = 10;
            CTDcd_init[89, 0] = 202; CTDcd_init[89, 1] = 245;
            CTDcd_init[90, 0] = 3; CTDcd_init[90, 1] = 22;
            CTDcd_init[91, 0] = 234; CTDcd_init[91, 1] = 158;
            CTDcd_init[92, 0] = 22; CTDcd_init[92, 1] = 13;
            CTDcd_init[93, 0] = 73; CTDcd_init[93, 1] = 61;
            CTDcd_init[94, 0] = 222; CTDcd_init[94, 1] = 188;
            CTDcd_init[95, 0] = 79; CTDcd_init[95, 1] = 180;
            CTDcd_init[96, 0] = 201; CTDcd_init[96, 1] = 204;
            CTDcd_init[97, 0] = 49; CTDcd_init[97, 1] = 129;
            CTDcd_init[98, 0] = 31; CTDcd_init[98, 1] = 195;
            CTDcd_init[99, 0] = 178; CTDcd_init[99, 1] = 173;
            CTDcd_init[100, 0] = 1; CTDcd_init[100, 1] = 155;
            CTDcd_init[101, 0] = 209; CTDcd_init[101, 1] = 116;
            CTDcd_init[102, 0] = 215; CTDcd_init[102, 1] = 214;
            CTDcd_init[103, 0] = 180; CTDcd_init[103, 1] = 139;
            CTDcd_init[104, 0] = 7; CTDcd_init[104, 1] = 221;
            CTDcd_init[105, 0] = 48; CTDcd_init[105, 1] = 109;
            CTDcd_init[106, 0] = 236; CTDcd_init[106, 1] = 88;
            CTDcd_init[107, 0] = 43; CTDcd_init[107, 1] = 128;
            CTDcd_init[108, 0] = 83; CTDcd_init[108, 1] = 125;
            CTDcd_init[109, 0] = 235; CTDcd_init[109, 1] = 98;
            CTDcd_init[110, 0] = 104; CTDcd_init[110, 1] = 193;
            CTDcd_init[111, 0] = 93; CTDcd_init[111, 1] = 214;
            CTDcd_init[112, 0] = 59; CTDcd_init[112, 1] = 89;
            CTDcd_init[113, 0] = 115; CTDcd_init[113, 1] = 187;
            CTDcd_init[114, 0] = 107; CTDcd_init[114, 1] = 26;
            CTDcd_init[115, 0] = 128; CTDcd_init[115, 1] = 136;
            CTDcd_init[116, 0] = 131; CTDcd_init[116, 1] = 84;
            CTDcd_init[117, 0] = 112; CTDcd_init[117, 1] = 78;
            CTDcd_init[118, 0] = 41; CTDcd_init[118, 1] = 103;
            CTDcd_init[119, 0] = 72; CTDcd_init[119, 1] = 162;
            CTDcd_init[120, 0] = 21; CTDcd_init[120, 1] = 244;
            CTDcd_init[121, 0] = 90; CTDcd_init[121, 1] = 46;
            CTDcd_init[122, 0] = 228; CTDcd_init[122, 1] = 25;
            CTDcd_init[123, 0] = 239; CTDcd_init[123, 1] = 126;
            CTDcd_init[124, 0] = 218; CTDcd_init[124, 1] = 186;
            CTDcd_init[125, 0] = 156; CTDcd_init[125, 1] = 26;
            CTDcd_init[126, 0] = 248; CTDcd_init[126, 1] = 190;
            CTDcd_init[127, 0] = 141; CTDcd_init[127, 1] = 135;
            CTDcd_init[128, 0] = 13; CTDcd_init[128, 1] = 168;
            CTDcd_init[129, 0] = 161; CTDcd_init[129, 1] = 189;
            CTDcd_init[130, 0] = 36; CTDcd_init[130, 1] = 137;
            CTDcd_init[131, 0] = 144; CTDcd_init[131, 1] = 14;
            CTDcd_init[132, 0] = 82; CTDcd_init[132, 1] = 148;
            CTDcd_init[133, 0] = 179; CTDcd_init[133, 1] = 255;
            CTDcd_init[134, 0] = 237; CTDcd_init[134, 1] = 130;
            CTDcd_init[135, 0] = 111; CTDcd_init[135, 1] = 91;
            CTDcd_init[136, 0] = 185; CTDcd_init[136, 1] = 58;
            CTDcd_init[137, 0] = 58; CTDcd_init[137, 1] = 31;
            CTDcd_init[138, 0] = 23; CTDcd_init[138, 1] = 94;
            CTDcd_init[139, 0] = 203; CTDcd_init[139, 1] = 18;
            CTDcd_init[140, 0] = 252; CTDcd_init[140, 1] = 64;
            CTDcd_init[141, 0] = 247; CTDcd_init[141, 1] = 94;
            CTDcd_init[142, 0] = 56; CTDcd_init[142, 1] = 75;
            CTDcd_init[143, 0] = 67; CTDcd_init[143, 1] = 120;
            CTDcd_init[144, 0] = 216; CTDcd_init[144, 1] = 137;
            CTDcd_init[145, 0] = 19; CTDcd_init[145, 1] = 97;
            CTDcd_init[146, 0] = 60; CTDcd_init[146, 1] = 77;
            CTDcd_init[147, 0] = 227; CTDcd_init[147, 1] = 93;
            CTDcd_init[148, 0] = 26; CTDcd_init[148, 1] = 143;
            CTDcd_init[149, 0] = 155; CTDcd_init[149, 1] = 160;
            CTDcd_init[150, 0] = 127; CTDcd_init[150, 1] = 226;
            CTDcd_init[151, 0] = 233; CTDcd_init[151, 1] = 140;
            CTDcd_init[152, 0] = 133; CTDcd_init[152, 1] = 176;
            CTDcd_init[153, 0] = 136; CTDcd_init[153, 1] = 138;
            CTDcd_init[154, 0] = 47; CTDcd_init[154, 1] = 10;
            CTDcd_init[155, 0] = 99; CTDcd_init[155, 1] = 26;
            CTDcd_init[156, 0] = 52; CTDcd_init[156, 1] = 139;
            CTDcd_init[157, 0] = 119; CTDcd_init[157, 1] = 36;
            CTDcd_init[158, 0] = 206; CTDcd_init[158, 1] = 243;
            CTDcd_init[159, 0] = 76; CTDcd_init[159, 1] = 254;
            CTDcd_init[160, 0] = 101; CTDcd_init[160, 1] = 246;
            CTDcd_init[161, 0] = 42; CTDcd_init[161, 1] = 89;
            CTDcd_init[162, 0] = 194; CTDcd_init[162, 1] = 222;
            CTDcd_init[163, 0] = 97; CTDcd_init[163, 1] = 179;
            CTDcd_init[164, 0] = 17; CTDcd_init[164, 1] = 20;
            CTDcd_init[165, 0] = 198; CTDcd_init[165, 1] = 63;
            CTDcd_init[166, 0] = 108; CTDcd_init[166, 1] = 7;
            CTDcd_init[167, 0] = 2; CTDcd_init[167, 1] = 226;
            CTDcd_init[168, 0] = 124; CTDcd_init[168, 1] = 150;
            CTDcd_init[169, 0] = 192; CTDcd_init[169, 1] = 6;
            CTDcd_init[170, 0] = 25; CTDcd_init[170, 1] = 146;
            CTDcd_init[171, 0] = 243; CTDcd_init[171, 1] = 77;
            CTDcd_init[172, 0] = 162; CTDcd_init[172, 1] = 70;
            CTDcd_init[173, 0] = 8; CTDcd_init[173, 1] = 77;
            CTDcd_init[174, 0] = 110; CTDcd_init[174, 1] = 216;
            CTDcd_init[175, 0] = 219; CTDcd_init[175, 1] = 124;
            CTDcd_init[176, 0] = 255; CTDcd_init[176, 1] = 71;
            CTDcd_init[177, 0] = 197; CTDcd_init[177, 1] = 31;
            CTDcd_init[178, 0] = 53; CTDcd_init[178, 1] = 156;
            CTDcd_init[179, 0] = 229; CTDcd_init[179, 1] = 218;
            CTDcd_init[180, 0] = 87; CTDcd_init[180, 1] = 182;
            CTDcd_init[181, 0] = 142; CTDcd_init[181, 1] = 207;
            CTDcd_init[182, 0] = 189; CTDcd_init[182, 1] = 231;
            CTDcd_init[183, 0] = 65; CTDcd_init[183, 1] = 84;
            CTDcd_init[184, 0] = 28; CTDcd_init[184, 1] = 163;
            CTDcd_init[185, 0] = 150; CTDcd_init[185, 1] = 108;
            CTDcd_init[186, 0] = 71; CTDcd_init[186, 1] = 172;
            CTDcd_init[187, 0] = 242; CTDcd_init[187, 1] = 169;
            CTDcd_init[188, 0] = 250; CTDcd_init[188, 1] = 122;
            CTDcd_init[189, 0] = 166; CTDcd_init[189, 1] = 152;
            CTDcd_init[190, 0] = 69; CTDcd_init[190, 1] = 110;
            CTDcd_init[191, 0] = 14; CTDcd_init[191, 1] = 218;
            CTDcd_init[192, 0] = 157; CTDcd_init[192, 1] = 91;
            CTDcd_init[193, 0] = 168; CTDcd_init[193, 1] = 230;
            CTDcd_init[194, 0] = 238; CTDcd_init[194, 1] = 127;
            CTDcd_init[195, 0] = 210; CTDcd_init[195, 1] = 156;
            CTDcd_init[196, 0] = 122; CTDcd_init[196, 1] = 2;
            CTDcd_init[197, 0] = 140; CTDcd_init[197, 1] = 20;
            CTDcd_init[198, 0] = 78; CTDcd_init[198, 1] = 157;
            CTDcd_init[199, 0] = 152; CTDcd_init[199, 1] = 151;
            CTDcd_init[200, 0] = 220; CTDcd_init[200, 1] = 49;
            CTDcd_init[201, 0] = 116; CTDcd_init[201, 1] = 196;
            CTDcd_init[202, 0] = 183; CTDcd_init[202, 1] = 1;
            CTDcd_init[203, 0] = 249; CTDcd_init[203, 1] = 222;
            CTDcd_init[204, 0] = 254; CTDcd_init[204, 1] = 193;
            CTDcd_init[205, 0] = 129; CTDcd_init[205, 1] = 143;
            CTDcd_init[206, 0] = 231; CTDcd_init[206, 1] = 36;
            CTDcd_init[207, 0] = 35; CTDcd_init[207, 1] = 243;
            CTDcd_init[208, 0] = 134; CTDcd_init[208, 1] = 208;
            CTDcd_init[209, 0] = 246; CTDcd_init[209, 1] = 138;
            CTDcd_init[210, 0] = 27; CTDcd_init[210, 1] = 201;
            CTDcd_init[211, 0] = 44; CTDcd_init[211, 1] = 49;
            CTDcd_init[212, 0] = 240; CTDcd_init[212, 1] = 170;
            CTDcd_init[213, 0] = 143; CTDcd_init[213, 1] = 154;
            CTDcd_init[214, 0] = 109; CTDcd_init[214, 1] = 24;
            CTDcd_init[215, 0] = 61; CTDcd_init[215, 1] = 135;
            CTDcd_init[216, 0] = 208; CTDcd_init[216, 1] = 106;
            CTDcd_init[217, 0] = 173; CTDcd_init[217, 1] = 55;
            CTDcd_init[218, 0] = 159; CTDcd_init[218, 1] = 217;
            CTDcd_init[219, 0] = 70; CTDcd_init[219, 1] = 199;
            CTDcd_init[220, 0] = 85; CTDcd_init[220, 1] = 116;
            CTDcd_init[221, 0] = 77; CTDcd_init[221, 1] = 120;
            CTDcd_init[222, 0] = 4; CTDcd_init[222, 1] = 23;
            CTDcd_init[223, 0] = 160; CTDcd_init[223, 1] = 1;
            CTDcd_init[224, 0] = 174; CTDcd_init[224, 1] = 45;
            CTDcd_init[225, 0] = 118; CTDcd_init[225, 1] = 124;
            CTDcd_init[226, 0] = 212; CTDcd_init[226, 1] = 183;
            CTDcd_init[227, 0] = 114; CTDcd_init[227, 1] = 175;
            CTDcd_init[228, 0] = 172; CTDcd_init[228, 1] = 184;
            CTDcd_init[229, 0] = 196; CTDcd_init[229, 1] = 159;
            CTDcd_init[230, 0] = 195; CTDcd_init[230, 1] = 207;
            CTDcd_init[231, 0] = 102; CTDcd_init[231, 1] = 154;
            CTDcd_init[232, 0] = 187; CTDcd_init[232, 1] = 128;
            CTDcd_init[233, 0] = 244; CTDcd_init[233, 1] = 255;
            CTDcd_init[234, 0] = 9; CTDcd_init[234, 1] = 207;
            CTDcd_init[235, 0] = 18; CTDcd_init[235, 1] = 209;
            CTDcd_init[236, 0] = 30; CTDcd_init[236, 1] = 217;
            CTDcd_init[237, 0] = 213; CTDcd_init[237, 1] = 70;
            CTDcd_init[238, 0] = 130; CTDcd_init[238, 1] = 194;
            CTDcd_init[239, 0] = 15; CTDcd_init[239, 1] = 20;
            CTDcd_init[240, 0] = 20; CTDcd_init[240, 1] = 22;
            CTDcd_init[241, 0] = 64; CTDcd_init[241, 1] = 185;
            CTDcd_init[242, 0] = 167; CTDcd_init[242, 1] = 45;
            CTDcd_init[243, 0] = 149; CTDcd_init[243, 1] = 122;
            CTDcd_init[244, 0] = 29; CTDcd_init[244, 1] = 189;
            CTDcd_init[245, 0] = 253; CTDcd_init[245, 1] = 6;
            CTDcd_init[246, 0] = 51; CTDcd_init[246, 1] = 107;
            CTDcd_init[247, 0] = 50; CTDcd_init[247, 1] = 82;
            CTDcd_init[248, 0] = 126; CTDcd_init[248, 1] = 211;
            CTDcd_init[249, 0] = 32; CTDcd_init[249, 1] = 86;
            CTDcd_init[250, 0] = 145; CTDcd_init[250, 1] = 126;
            CTDcd_init[251, 0] = 191; CTDcd_init[251, 1] = 116;
            CTDcd_init[252, 0] = 54; CTDcd_init[252, 1] = 88;
            CTDcd_init[253, 0] = 154; CTDcd_init[253, 1] = 136;
            CTDcd_init[254, 0] = 224; CTDcd_init[254, 1] = 170;
            CTDcd_init[255, 0] = 200; CTDcd_init[255, 1] = 123;
            // From here on CTDcd refers to the complete table built above.
            CTDcd = CTDcd_init;

            // LEMsg1
            LEMsg1 = new byte[] { 65, 249, 137, 214, 160, 166, 20, 135, 227, 117, 249, 211, 65, 190, 159, 183, 143, 108, 65, 249, 137, 201, 43, 174, 8, 17, 249, 160, 201, 43, 8, 108, 249, 201, 174, 160, 174, 135, 117, 214, 135, 143, 249, 159, 45, 108, 249, 160, 110, 201, 249, 231, 135, 249, 174, 135, 43, 113, 227, 160, 225, 249, 166, 163, 43, 155, 227, 160, 214, 214, 135, 155, 249, 160, 110, 201, 249, 174, 43, 249, 160, 166, 20, 163, 166, 43, 163, 225, 163, 249, 76, 166, 174, 135, 249, 113, 43, 249, 110, 155, 43, 110, 157, 249, 174, 135, 43, 201, 155, 174, 8, 231, 249, 163, 249, 160, 113, 8, 249, 135, 201, 249, 113, 160, 43, 227, 201, 249, 227, 135, 249, 174, 135, 43, 201, 43, 18, 190, 249, 201, 110, 13, 43, 159, 249, 160, 160, 227, 231, 249, 160, 110, 201, 249, 231, 135, 249, 113, 201, 43, 214, 43, 166, 249, 160, 110, 201, 249, 231, 135, 249, 160, 174, 135, 249, 113, 18, 160, 160, 155, 59, 160, 249, 214, 163, 227, 13, 135, 227, 117, 249, 227, 8, 135, 10 };
            // LEMsg2
            LEMsg2 = new byte[] { 19, 118, 174, 135, 43, 201, 163, 214, 227, 135, 231, 174, 43, 249, 160, 227, 135, 214, 249, 227, 135, 231, 249, 65, 214, 135, 155, 19, 227, 160, 13, 174, 43, 174, 110, 135, 166, 19, 157, 157, 157, 65, 160, 160, 113, 32, 249, 174, 135, 43, 201, 43, 18, 160, 249, 166, 163, 43, 155, 227, 160, 214, 214, 135, 155, 249, 160, 110, 201, 249, 160, 113, 163, 110, 155, 227, 8, 117, 249, 135, 201, 249, 160, 18, 43, 155, 160, 18, 249, 8, 135, 76, 249, 231, 43, 249, 76, 117, 117, 163, 110, 249, 160, 20, 249, 18, 166, 8, 135, 157, 249, 160, 157, 249, 211, 160, 113, 163, 155, 249, 76, 174, 163, 249, 174, 93, 249, 19, 118, 65, 113, 160, 227, 8, 201, 163, 160, 219, 249, 231, 135, 249, 174, 135, 113, 43, 227, 163, 117, 214, 135, 143, 65, 249, 155, 43, 117, 135, 201, 32, 249, 160, 166, 43, 231, 249, 117, 166, 160, 110, 249, 160, 110, 201, 249, 160, 160, 113, 249, 160, 113, 163, 160, 166, 117, 249, 174, 135, 43, 201, 43, 18, 190, 249, 201, 110, 13, 43, 159, 249, 160, 110, 201, 249, 231, 135, 249, 113, 174, 135, 43, 201, 155, 43, 227, 201, 113, 160, 227, 249, 160, 110, 201, 249, 174, 135, 249, 174, 135, 43, 201, 163, 214, 227, 135, 231, 174, 43, 249, 160, 227, 135, 214, 249, 227, 135, 219, 249, 19, 111, 65 };

            // These two doubles are plain assignments in the static constructor, so they hold
            // these values from the first use of the class until something reassigns them.
            SmallPosNum = 1E-100;
            // Nine nines after the point, so the value is just below 1 and differs from 1 by 1E-9.
            QSave = 0.999999999;

            {
                // The braces limit the temporary array to this block, so the later block can
                // declare its own local without a clash.
                int[,] sg = new int[5, 6];
                // Each row starts 1, 2 and ends with its largest value: 12, 30, 28, 50 and 12 for
                // rows 0 to 4.
                sg[0, 0]=1; sg[0, 1]=2; sg[0, 2]=3; sg[0, 3]=6; sg[0, 4]=8; sg[0, 5]=12;
                sg[1, 0]=1; sg[1, 1]=2; sg[1, 2]=5; sg[1, 3]=10; sg[1, 4]=20; sg[1, 5]=30;
                sg[2, 0]=1; sg[2, 1]=2; sg[2, 2]=3; sg[2, 3]=7; sg[2, 4]=14; sg[2, 5]=28;
                sg[3, 0]=1; sg[3, 1]=2; sg[3, 2]=5; sg[3, 3]=10; sg[3, 4]=20; sg[3, 5]=50;
                sg[4, 0]=1; sg[4, 1]=2; sg[4, 2]=3; sg[4, 3]=4; sg[4, 4]=6; sg[4, 5]=12;
                StepGrids = sg;
            }
            {
                // Same 5×6 layout as StepGrids, filled in its own scope for the same reason.
                int[,] sgs = new int[5, 6];
                // Every row starts 1, 1, 1 and never falls from left to right; row 4 is all ones.
                sgs[0, 0]=1; sgs[0, 1]=1; sgs[0, 2]=1; sgs[0, 3]=2; sgs[0, 4]=2; sgs[0, 5]=3;
                sgs[1, 0]=1; sgs[1, 1]=1; sgs[1, 2]=1; sgs[1, 3]=2; sgs[1, 4]=5; sgs[1, 5]=10;
                sgs[2, 0]=1; sgs[2, 1]=1; sgs[2, 2]=1; sgs[2, 3]=1; sgs[2, 4]=7; sgs[2, 5]=7;
                sgs[3, 0]=1; sgs[3, 1]=1; sgs[3, 2]=1; sgs[3, 3]=5; sgs[3, 4]=10; sgs[3, 5]=10;
                sgs[4, 0]=1; sgs[4, 1]=1; sgs[4, 2]=1; sgs[4, 3]=1; sgs[4, 4]=1; sgs[4, 5]=1;
                StepGridsSh = sgs;
            }

            // Ensure used unit initializers run in order
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            // RunClassConstructor runs a type's static constructor at most once; for a type
            // already initialised the call returns without running it again, so this list fixes
            // the order only among constructors that are still pending.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            // BelsaRel sits between the VCL units here, so its constructor runs after Controls,
            // Forms and ExtCtrls and before Printers and Dialogs.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BelsaRel.Units.BelsaRel).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Printers).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            // GARLETOR_univconst and GarveVan run last of the list; CalcLogM reads uc_ln10 and
            // FormatDateTimeGARLETOR calls GarveVan.IntNeg.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GARLETOR_univconst.Units.GARLETOR_univconst).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GarveVan.Units.GarveVan).TypeHandle);
            // Called only after every listed constructor has run.
            UnitInit();
        }

        #region Routines
        /// <summary>
        /// Adjusts negative date values before handing them to SysUtils.FormatDateTime, so callers
        /// always get the library's output for the adjusted value. The fmt pattern is passed
        /// through unchanged.
        /// </summary>
        internal static string FormatDateTimeGARLETOR(string fmt/*ShortString*/, Borland.Delphi.TDateTime DT)
        {
            // Values within 1E-8 of zero in either direction are snapped to exactly zero, so a
            // tiny negative value such as -5E-9 skips the negative branch below.
            if (Math.Abs((double)DT) < 1E-8) DT = (Borland.Delphi.TDateTime)0;
            // Only negative values are rewritten. Frac of a negative value is zero or negative, so
            // the test picks the case where the fraction is essentially zero. That case becomes
            // GarveVan.IntNeg of DT minus Frac of DT; any other negative value takes the second
            // branch, which subtracts a further 1.
            if (DT < (Borland.Delphi.TDateTime)0)
                if (Borland.Delphi.Units.System.Frac((double)DT) > -1E-8) DT = (Borland.Delphi.TDateTime)(GarveVan.Units.GarveVan.IntNeg((double)DT) - Borland.Delphi.Units.System.Frac((double)DT));
                else DT = (Borland.Delphi.TDateTime)(GarveVan.Units.GarveVan.IntNeg((double)DT) - Borland.Delphi.Units.System.Frac((double)DT) - 1);
            // The result depends on fmt and on the adjusted DT only.
            return Borland.Vcl.Units.SysUtils.FormatDateTime(fmt, DT);
        }

        /// <summary>
        /// Builds a FormatDateTime pattern from the DateString and YearFormat parts and the
        /// separator, then formats DT with FormatDateTimeGARLETOR. The separator is put between
        /// double quotes so the formatter writes it as literal text, e.g. a '/' separator becomes
        /// "/" inside the pattern.
        /// </summary>
        internal static string FormatDateStr(Borland.Delphi.TDateTime DT, bool MonthName, BelsaRel.TYearLength YearLength, BelsaRel.TDateOrder DateOrder, char DateSeparator)
        {
            string FormatDateStr = default;

            // The result stays empty when DateOrder matches none of the three cases below.
            FormatDateStr = "";
            // Both buffers hold a length-prefixed string: byte 0 is the character count and the
            // characters follow. A new array is all zeros, so an untouched YearFormat reads as an
            // empty string.
            byte[] DateString = new byte[6];
            byte[] YearFormat = new byte[6];

            // MonthName selects a 3-character DateString; otherwise the copy writes a 2-character
            // one. Either copy fits the 6-byte buffer.
            if (MonthName)
            {
                Array.Copy(new byte[] { 3, 109, 109, 109 }, DateString, 4);
            }
            else
            {
                Array.Copy(new byte[] { 2, 109, 109 }, DateString, 3);
            }
            // A YearLength value matching no case leaves YearFormat at length 0, which the later
            // checks treat like YearShort: no year part.
            switch (YearLength)
            {
                case BelsaRel.TYearLength.YearShort:
                    {
                        // Setting only the length byte to 0 is enough to make the string empty;
                        // the remaining bytes are not read.
                        YearFormat[0] = 0;
                        break;
                    }

                case BelsaRel.TYearLength.YearLong:
                    {
                        // YearLong gives a 4-character year part and YearMedium below a
                        // 2-character one.
                        Array.Copy(new byte[] { 4, 121, 121, 121, 121 }, YearFormat, 5);
                        break;
                    }

                case BelsaRel.TYearLength.YearMedium:
                    {
                        Array.Copy(new byte[] { 2, 121, 121 }, YearFormat, 3);
                        break;
                    }
            }
            // Each case makes two-part output when YearFormat is empty and three-part output
            // otherwise, with the separator between each pair of parts.
            switch (DateOrder)
            {
                case BelsaRel.TDateOrder.DateDMY:
                    {
                        // An empty year gives the pattern dd, separator, DateString; otherwise it
                        // gives dd, separator, DateString, separator, YearFormat.
                        if (Borland.Delphi.Units.System.CompareStr(Borland.Delphi.Units.System.ShortStringToString(YearFormat), "") == 0)
                            FormatDateStr = FormatDateTimeGARLETOR("dd\"" + Borland.Delphi.Units.System.CharToString(DateSeparator) + "\"" + Borland.Delphi.Units.System.ShortStringToString(DateString), DT);
                        else
                            FormatDateStr = FormatDateTimeGARLETOR("dd\"" + Borland.Delphi.Units.System.CharToString(DateSeparator) + "\"" + Borland.Delphi.Units.System.ShortStringToString(DateString) + "\"" + Borland.Delphi.Units.System.CharToString(DateSeparator) + "\"" + Borland.Delphi.Units.System.ShortStringToString(YearFormat), DT);
                        break;
                    }

                case BelsaRel.TDateOrder.DateMDY:
                    {
                        // Month first: DateString, separator, dd, then separator and YearFormat
                        // when there is a year part.
                        if (Borland.Delphi.Units.System.CompareStr(Borland.Delphi.Units.System.ShortStringToString(YearFormat), "") == 0)
                            FormatDateStr = FormatDateTimeGARLETOR(Borland.Delphi.Units.System.ShortStringToString(DateString) + "\"" + Borland.Delphi.Units.System.CharToString(DateSeparator) + "\"dd", DT);
                        else
                            FormatDateStr = FormatDateTimeGARLETOR(Borland.Delphi.Units.System.ShortStringToString(DateString) + "\"" + Borland.Delphi.Units.System.CharToString(DateSeparator) + "\"dd\"" + Borland.Delphi.Units.System.CharToString(DateSeparator) + "\"" + Borland.Delphi.Units.System.ShortStringToString(YearFormat), DT);
                        break;
                    }

                case BelsaRel.TDateOrder.DateYMD:
                    {
                        // With no year part this case builds the same DateString, separator, dd
                        // pattern as DateMDY; with a year it gives YearFormat, separator,
                        // DateString, separator, dd.
                        if (Borland.Delphi.Units.System.CompareStr(Borland.Delphi.Units.System.ShortStringToString(YearFormat), "") == 0)
                            FormatDateStr = FormatDateTimeGARLETOR(Borland.Delphi.Units.System.ShortStringToString(DateString) + "\"" + Borland.Delphi.Units.System.CharToString(DateSeparator) + "\"dd", DT);
                        else
                            FormatDateStr = FormatDateTimeGARLETOR(Borland.Delphi.Units.System.ShortStringToString(YearFormat) + "\"" + Borland.Delphi.Units.System.CharToString(DateSeparator) + "\"" + Borland.Delphi.Units.System.ShortStringToString(DateString) + "\"" + Borland.Delphi.Units.System.CharToString(DateSeparator) + "\"dd", DT);
                        break;
                    }
            }
            return FormatDateStr;
        }

        /// <summary>
        /// Builds a clock string whose layout is chosen by fmt 0 to 5; any other fmt returns an
        /// empty string. For hour 7, minute 5, second 9, msec 42: fmt 0 gives 07:05:09.042, fmt 1
        /// gives 07:05:09, fmt 2 gives " 7h05", fmt 3 gives " 7h05'09" followed by a double quote,
        /// and fmt 4 gives 07:05.
        /// </summary>
        internal static string MakeTimeStr(ushort hour, ushort minute, ushort second, ushort msec, byte fmt)
        {
            // Only case 5 assigns and reads AC.
            char AC;

            // Starts empty so an unmatched fmt returns "" rather than null.
            string mt = "";

            switch (fmt)
            {
                case 0:
                    // Str pads to width 2 with a leading space, which is replaced by '0' below.
                    // Values of 100 or more come back longer than 2 characters with no space, so
                    // they are kept as they are.
                    mt = Borland.Delphi.Units.System.Str((int)hour, 2);
                    if (mt[0] == ' ') Borland.Delphi.Units.System.SetChar(ref mt, 0, '0');
                    // mt := mt + ':' + minute:2
                    {
                        var part = Borland.Delphi.Units.System.Str(minute, 2);
                        if (part[0] == ' ') Borland.Delphi.Units.System.SetChar(ref part, 0, '0');
                        mt = mt + ":" + part;
                    };
                    // mt := mt + ':' + second:2
                    {
                        var part = Borland.Delphi.Units.System.Str(second, 2);
                        if (part[0] == ' ') Borland.Delphi.Units.System.SetChar(ref part, 0, '0');
                        mt = mt + ":" + part;
                    };
                    // mt := mt + '.' + msec:3
                    {
                        // No width is given for milliseconds, so the loop prepends zeros up to 3
                        // characters: 42 becomes 042 and 7 becomes 007, while 1000 would stay 4
                        // characters.
                        var part = Borland.Delphi.Units.System.Str(msec);
                        for (; (part?.Length ?? 0) < 3; part = "0" + part) { }
                        mt = mt + "." + part;
                    };
                    break;

                case 1:
                    mt = Borland.Delphi.Units.System.Str((int)hour, 2);
                    if (mt[0] == ' ') Borland.Delphi.Units.System.SetChar(ref mt, 0, '0');
                    // mt := mt + ':' + minute:2
                    {
                        var part = Borland.Delphi.Units.System.Str(minute, 2);
                        if (part[0] == ' ') Borland.Delphi.Units.System.SetChar(ref part, 0, '0');
                        mt = mt + ":" + part;
                    };
                    // mt := mt + ':' + second:2
                    {
                        var part = Borland.Delphi.Units.System.Str(second, 2);
                        if (part[0] == ' ') Borland.Delphi.Units.System.SetChar(ref part, 0, '0');
                        mt = mt + ":" + part;
                    };
                    break;

                case 2:
                    // Unlike fmt 0, 1 and 4, the hour here is not zero-filled, so single-digit
                    // hours keep a leading space; the minutes are still zero-filled.
                    mt = Borland.Delphi.Units.System.Str((int)hour, 2);
                    {
                        var part = Borland.Delphi.Units.System.Str(minute, 2);
                        if (part[0] == ' ') Borland.Delphi.Units.System.SetChar(ref part, 0, '0');
                        // mt := mt + 'h' + minute:2
                        mt = mt + "h" + part;
                    };
                    break;

                case 3:
                    // Same hour and minute handling as fmt 2, followed by a single quote, then the
                    // zero-filled seconds and a double quote.
                    mt = Borland.Delphi.Units.System.Str((int)hour, 2);
                    {
                        var part = Borland.Delphi.Units.System.Str(minute, 2);
                        if (part[0] == ' ') Borland.Delphi.Units.System.SetChar(ref part, 0, '0');
                        // mt := mt + 'h' + minute:2 + '''
                        mt = mt + "h" + part + "'";
                    };
                    {
                        // mt := mt + second:2 + '"'
                        var part = Borland.Delphi.Units.System.Str(second, 2);
                        if (part[0] == ' ') Borland.Delphi.Units.System.SetChar(ref part, 0, '0');
                        mt = mt + part + "\"";
                    };
                    break;

                case 4:
                    // Like fmt 1 without the seconds, e.g. 23 and 5 give 23:05.
                    mt = Borland.Delphi.Units.System.Str((int)hour, 2);
                    if (mt[0] == ' ') Borland.Delphi.Units.System.SetChar(ref mt, 0, '0');
                    // mt := mt + ':' + minute:2
                    {
                        var part = Borland.Delphi.Units.System.Str(minute, 2);
                        if (part[0] == ' ') Borland.Delphi.Units.System.SetChar(ref part, 0, '0');
                        mt = mt + ":" + part;
                    };
                    break;

                case 5:
                    // The suffix is set from the 24-hour value before it is converted: hour 0
                    // gives 12 with 'a', 12 stays 12 with 'p', and 13 becomes 1 with 'p', giving "
                    // 1:05p" for minute 5. The hour is not zero-filled.
                    if (hour < 12) AC = 'a';
                    else AC = 'p';
                    if (hour == 0) hour = 12;
                    if (hour > 12) hour = (ushort)(hour - (ushort)12);
                    mt = Borland.Delphi.Units.System.Str((int)hour, 2);
                    // mt := mt + ':' + minute:2 + AC
                    {
                        var part = Borland.Delphi.Units.System.Str(minute, 2);
                        if (part[0] == ' ') Borland.Delphi.Units.System.SetChar(ref part, 0, '0');
                        mt = mt + ":" + part + Borland.Delphi.Units.System.CharToString(AC);
                    };
                    break;
            }
            return mt;
        }

        /// <summary>
        /// Time is a count of seconds and may be negative. The result starts with a sign character,
        /// either a space or '-', followed by MakeTimeStr format 0 when Showmsec is set and format
        /// 1 otherwise.
        /// </summary>
        internal static string TimeString(double Time, bool Showmsec)
        {
            string TimeString = default;
            int h, m;
            char s = ' ';
            // The sign is taken off first so the hour, minute and second values below are never
            // negative.
            if (Time < 0)
            {
                Time = Math.Abs(Time);
                s = '-';
            }
            // For 3725.4567: h = 1, m = trunc((3725.4567 - 3600) / 60) = 2, sc = trunc(125.4567 -
            // 120) = 5, and ms = round(456.7) = 457, giving " 01:02:05.457".
            h = (int)Borland.Delphi.Units.System.Trunc(Time / 3600);
            m = (int)Borland.Delphi.Units.System.Trunc((Time - 3600 * h) / 60);
            int sc = (int)Borland.Delphi.Units.System.Trunc(Time - 3600 * h - m * 60);
            // Milliseconds come from the fractional part of the whole count, independent of the
            // truncated seconds.
            int ms = (int)Math.Round((1000 * Borland.Delphi.Units.System.Frac(Time)));
            // Both branches compute ms; format 1 simply leaves it out of the text.
            if (Showmsec)
            {
                TimeString = Borland.Delphi.Units.System.CharToString(s) + MakeTimeStr((ushort)h, (ushort)m, (ushort)sc, (ushort)ms, 0);
            }
            else
            {
                TimeString = Borland.Delphi.Units.System.CharToString(s) + MakeTimeStr((ushort)h, (ushort)m, (ushort)sc, (ushort)ms, 1);
            };
            return TimeString;
        }

        /// <summary>
        /// Formats r with FloatStr. DecP -1 selects exponent output, which this method
        /// post-processes; any other DecP, including other negative values, goes straight to
        /// FloatStr with the given width.
        /// </summary>
        internal static string RCSpecStrf(double r, int FieldWidth, int DecP)
        {
            int p;

            string es = "";

            if (DecP == -1)
            {
                // The width is FieldWidth + 2 because two exponent digits are deleted below, so a
                // result returned at that width ends up FieldWidth characters long.
                es = Borland.Delphi.Units.System.FloatStr(r, FieldWidth + 2, DecP);
                // Pos is 1-based, so p points two characters past the 'E', at the first exponent
                // digit after the sign. If no 'E' is found, Pos gives 0 and p is 2.
                p = 2 + Borland.Delphi.Units.System.Pos("E", es);
                // The string is changed only when exactly 4 exponent digits follow the sign;
                // otherwise it is returned as FloatStr produced it.
                if ((es?.Length ?? 0) - p == 3)
                    if ((es[p - 1] == '0') && (es[p + 1 - 1] == '0'))
                    {
                        // For an exponent written +0012, the two leading zeros are removed,
                        // leaving +12.
                        Borland.Delphi.Units.System.Delete(ref es, p, 2);
                    }
                    else
                    {
                        // When the first two exponent digits are not both zero, the value needs
                        // more digits than the shortened exponent can show. The same two digits
                        // are removed so the length matches the other branch, then every character
                        // is replaced by '*'.
                        Borland.Delphi.Units.System.Delete(ref es, p, 2);
                        int first = 1, last = es?.Length ?? 0;
                        for (p = first; p <= last; p++)
                        {
                            Borland.Delphi.Units.System.SetChar(ref es, p - 1, '*');
                        }
                    }
            }
            else
                es = Borland.Delphi.Units.System.FloatStr(r, FieldWidth, DecP);
            return es;
        }

        /// <summary>
        /// Chooses a number of decimal places. Only DecPlaces -2 and -3 are worked out from the
        /// range between lo and hi; every other value, including -1, is returned as given.
        /// </summary>
        internal static int CalcM(int DecPlaces, [Borland.Delphi.Extended] double lo, [Borland.Delphi.Extended] double hi)
        {
            int CalcM = default;
            double mx;
            if ((DecPlaces == -2) || (DecPlaces == -3))
            {
                // Order does not matter, since the absolute difference is used; with lo equal to
                // hi, mx is 0 and falls into the -1 case.
                mx = Math.Abs(hi - lo);
                // A span of 1E+06 or more, or of 0.0001 or less, gives -1, the value RCSpecStrf
                // treats as its exponent case. A span from 100 up to 1E+06 gives 0.
                if ((mx >= 1E+06) || (mx <= 0.0001)) CalcM = -1;
                else
                    if (mx >= 100) CalcM = 0;
                else
                    CalcM = (int)(2 - (long)Math.Round(Borland.Delphi.Units.System.Ln(Math.Abs(hi - lo)) / 2.5));
            }
            else
                CalcM = DecPlaces;
            return CalcM;
        }

        /// <summary>
        /// The same idea as CalcM, but only DecPlaces -2 is worked out, and the answer is based on
        /// the size of the lower bound rather than the span.
        /// </summary>
        internal static int CalcLogM(int DecPlaces, [Borland.Delphi.Extended] double lo, [Borland.Delphi.Extended] double hi)
        {
            int CalcLogM = default;

            double mx;

            if (DecPlaces == -2)
            {
                // lo and hi are value parameters, so the swap only reorders the local copies;
                // afterwards mx cannot be negative.
                if (hi < lo) GarveVan.Units.GarveVan.ExChange(ref hi, ref lo);
                mx = (hi - lo);
                // As in CalcM, a very large or very small span gives -1. Otherwise a lower bound
                // of 1 or more needs 0 places.
                if ((mx >= 1E+06) || (mx <= 0.0001)) CalcLogM = -1;
                else
                    if (lo >= 1) CalcLogM = 0;
                else
                    CalcLogM = (int)(1 - (long)Math.Round(Borland.Delphi.Units.System.Ln(Math.Abs(lo)) / GARLETOR_univconst.Units.GARLETOR_univconst.uc_ln10));
            }
            else
                CalcLogM = DecPlaces;
            return CalcLogM;
        }

        /// <summary>
        /// Rounds up to a whole number. Math.Round gives the nearest integer, with halves going to
        /// even, and one is added when that is below the input. For example, 2.3 gives 3, 2.5
        /// rounds to 2 and then becomes 3, and -2.7 rounds to -3 and then becomes -2.
        /// </summary>
        internal static int IntPos(double InNum)
        {
            int i;
            // Values outside the int range do not fit the cast and give an unreliable result.
            i = (int)(long)Math.Round(InNum);
            if ((double)i < InNum) i = i + 1;
            return i;
        }

        /// <summary>
        /// Mirror of IntPos that rounds down: -2.3 rounds to -2, which is above the input, so it
        /// becomes -3; 4.6 rounds to 5 and becomes 4. FormatDateTimeGARLETOR calls GarveVan.IntNeg,
        /// not this method.
        /// </summary>
        internal static int IntNeg(double InNum)
        {
            int i;
            i = (int)(long)Math.Round(InNum);
            if ((double)i > InNum) i = i - 1;
            return i;
        }

        #endregion
        /// <summary>
        /// Public and parameterless; an outside call to it, as the first use of the class, also
        /// triggers the static constructor, which itself calls this method once more at its end.
        /// </summary>
        public static void UnitInit()
        {
            // Empty entry point, executed after all unit initializers
        }
    }
}
