/*
 * Holds shared constants, cube lookup tables and small static helpers for colour packing,
 * decimal-place choice and building a message through a byte table. The static constructor fills
 * every table first. It then forces the class constructors of the listed VCL units and of the
 * GarveVan, QuameRa, BelsaRel and EvraNix units to run in a fixed order, and finally calls
 * UnitInit. The helpers read only these static tables, which the runtime fills before any member
 * of the class is first used. The cube tables share one corner numbering in which corners joined
 * by an edge differ in exactly one bit of their index.
 */
using System;
using Borland.Vcl;
using Borland.Delphi.Units;
using TalleRel;
using Borland.Vcl.Units;


namespace TalleRel.Units
{
	/// <summary>
	/// Used only through its constants and static members; the class holds no instance state.
	/// </summary>
	public sealed class TalleRel
	{
		public const TColor defFrameCol = TColor.clBlack;
		public const TColor defBakGndCol = TColor.clWhite;
		public const TColor defFillCol = TColor.clYellow;
		public const TColor defMeshCol = TColor.clBlack;
		public const ushort defHeight = 500;
		public const ushort defWidth = 650;
		public const string GARLETORVersionInfo = "plot3d_r970_lighted";
		public const bool IsLightEd = true;
		public const UInt16 release = 970;
		public const UInt16 P3BoxSize = 300;
		/// <summary>
		/// Two-column byte table: GetLightEdMsg uses a byte from LEMsg1 or LEMsg2 as the row index
		/// and reads only column 0 as a character code.
		/// </summary>
		internal static Byte[,] CTDcd;
		/// <summary>
		/// Row indexes into CTDcd, read back to front by GetLightEdMsg, so the last entry supplies
		/// the first character.
		/// </summary>
		internal static Byte[] LEMsg1;
		internal static Byte[] LEMsg2;
		internal static double AngleScl;
		internal static double MaxMagnify;
		internal static double MinMagnify;
		internal static Int32[,] CubeNeighbors;
		internal static Int32[,] CubeFaces;
		internal static Int32[,] CubeNbFaces;
		internal static Int32[] CubeCorrespondingZ;
		internal static Int32[] CubeCorrespondingY;
		internal static Int32[] CubeCorrespondingX;
		
		static TalleRel()
		{
			CTDcd = new Byte[,] {
				{ 0, 163 }, { 191, 35 }, { 35, 160 }, { 182, 231 }, { 138, 17 }, { 77, 0 }, { 163, 178 }, { 144, 171 }, { 251, 23 }, { 24, 164 }, 
				{ 166, 251 }, { 190, 21 }, { 5, 235 }, { 214, 221 }, { 43, 52 }, { 127, 9 }, { 158, 82 }, { 137, 1 }, { 197, 22 }, { 228, 3 }, 
				{ 40, 152 }, { 234, 147 }, { 198, 39 }, { 53, 88 }, { 72, 247 }, { 124, 80 }, { 49, 200 }, { 117, 27 }, { 93, 68 }, { 151, 106 }, 
				{ 176, 4 }, { 218, 114 }, { 33, 202 }, { 189, 210 }, { 111, 159 }, { 6, 107 }, { 247, 155 }, { 46, 181 }, { 231, 84 }, { 79, 151 }, 
				{ 159, 208 }, { 154, 170 }, { 41, 87 }, { 7, 251 }, { 100, 114 }, { 45, 45 }, { 193, 113 }, { 64, 37 }, { 55, 7 }, { 107, 91 }, 
				{ 31, 99 }, { 36, 110 }, { 250, 5 }, { 249, 27 }, { 12, 85 }, { 224, 173 }, { 103, 164 }, { 9, 27 }, { 119, 132 }, { 141, 252 }, 
				{ 63, 196 }, { 202, 83 }, { 97, 120 }, { 210, 72 }, { 52, 238 }, { 161, 245 }, { 11, 109 }, { 89, 184 }, { 212, 169 }, { 184, 251 }, 
				{ 157, 193 }, { 122, 75 }, { 223, 153 }, { 217, 185 }, { 254, 130 }, { 17, 32 }, { 22, 41 }, { 70, 37 }, { 37, 135 }, { 28, 67 }, 
				{ 4, 192 }, { 150, 189 }, { 222, 152 }, { 165, 9 }, { 96, 174 }, { 252, 57 }, { 85, 156 }, { 19, 65 }, { 143, 101 }, { 83, 115 }, 
				{ 255, 207 }, { 54, 208 }, { 156, 160 }, { 185, 48 }, { 233, 114 }, { 219, 120 }, { 232, 134 }, { 114, 195 }, { 81, 125 }, { 25, 226 }, 
				{ 27, 3 }, { 180, 154 }, { 175, 70 }, { 61, 43 }, { 195, 194 }, { 75, 68 }, { 84, 32 }, { 14, 143 }, { 142, 162 }, { 20, 123 }, 
				{ 56, 98 }, { 204, 235 }, { 108, 135 }, { 235, 57 }, { 136, 104 }, { 16, 52 }, { 216, 204 }, { 123, 241 }, { 169, 107 }, { 65, 35 }, 
				{ 48, 220 }, { 92, 100 }, { 153, 80 }, { 10, 170 }, { 211, 155 }, { 112, 178 }, { 116, 195 }, { 213, 246 }, { 208, 176 }, { 205, 166 }, 
				{ 237, 67 }, { 168, 18 }, { 160, 213 }, { 227, 81 }, { 140, 244 }, { 147, 111 }, { 155, 192 }, { 94, 116 }, { 194, 85 }, { 129, 230 }, 
				{ 23, 82 }, { 102, 90 }, { 34, 53 }, { 74, 249 }, { 200, 10 }, { 171, 19 }, { 145, 137 }, { 187, 96 }, { 78, 254 }, { 59, 58 }, 
				{ 13, 246 }, { 162, 51 }, { 66, 207 }, { 87, 176 }, { 244, 44 }, { 91, 50 }, { 86, 94 }, { 149, 253 }, { 201, 126 }, { 126, 8 }, 
				{ 146, 41 }, { 172, 61 }, { 241, 55 }, { 104, 133 }, { 152, 175 }, { 109, 207 }, { 148, 161 }, { 130, 33 }, { 44, 44 }, { 30, 35 }, 
				{ 170, 204 }, { 69, 86 }, { 73, 146 }, { 209, 94 }, { 134, 119 }, { 242, 157 }, { 51, 155 }, { 131, 196 }, { 132, 184 }, { 135, 22 }, 
				{ 245, 70 }, { 50, 255 }, { 139, 51 }, { 174, 39 }, { 26, 43 }, { 82, 206 }, { 110, 17 }, { 8, 163 }, { 220, 114 }, { 215, 168 }, 
				{ 71, 254 }, { 188, 72 }, { 173, 87 }, { 196, 91 }, { 42, 216 }, { 32, 140 }, { 58, 134 }, { 206, 186 }, { 125, 230 }, { 21, 32 }, 
				{ 18, 195 }, { 118, 225 }, { 3, 178 }, { 57, 165 }, { 229, 159 }, { 181, 156 }, { 95, 227 }, { 236, 93 }, { 207, 47 }, { 121, 248 }, 
				{ 183, 179 }, { 38, 240 }, { 120, 9 }, { 199, 31 }, { 248, 224 }, { 164, 135 }, { 29, 253 }, { 15, 230 }, { 167, 46 }, { 106, 207 }, 
				{ 230, 72 }, { 39, 193 }, { 2, 221 }, { 243, 165 }, { 238, 64 }, { 221, 5 }, { 101, 165 }, { 240, 140 }, { 133, 177 }, { 128, 172 }, 
				{ 67, 33 }, { 113, 33 }, { 186, 101 }, { 239, 243 }, { 226, 187 }, { 203, 45 }, { 105, 155 }, { 178, 151 }, { 80, 118 }, { 1, 15 }, 
				{ 177, 97 }, { 68, 144 }, { 179, 60 }, { 62, 156 }, { 99, 20 }, { 192, 110 }, { 98, 122 }, { 253, 178 }, { 225, 120 }, { 90, 215 }, 
				{ 115, 56 }, { 76, 23 }, { 60, 50 }, { 88, 198 }, { 47, 253 }, { 246, 96 }};
			LEMsg1 = new Byte[] {
				142, 195, 196, 165, 226, 112, 246, 34, 97, 125, 195, 168, 142, 241, 176, 106, 39, 251, 238, 142, 195, 196, 126, 236, 186, 27, 
				155, 195, 226, 126, 236, 27, 89, 195, 126, 186, 226, 186, 34, 125, 165, 34, 230, 195, 251, 241, 89, 195, 226, 163, 126, 195, 
				141, 34, 195, 186, 34, 236, 250, 97, 226, 201, 195, 112, 62, 236, 244, 97, 226, 165, 165, 34, 244, 195, 226, 163, 126, 195, 
				186, 236, 195, 226, 112, 246, 62, 112, 236, 62, 201, 62, 195, 209, 112, 186, 34, 195, 250, 236, 195, 163, 244, 236, 163, 58, 
				195, 186, 34, 236, 126, 244, 186, 27, 141, 195, 62, 195, 226, 250, 27, 195, 34, 126, 195, 250, 226, 236, 97, 126, 195, 97, 
				34, 195, 186, 34, 236, 126, 236, 44, 171, 195, 126, 163, 56, 236, 251, 195, 226, 226, 97, 141, 195, 226, 163, 126, 195, 141, 
				34, 195, 250, 126, 236, 165, 236, 112, 195, 226, 163, 126, 195, 141, 34, 195, 226, 186, 34, 195, 250, 44, 226, 226, 244, 212, 
				226, 195, 165, 62, 97, 56, 34, 97, 125, 195, 97, 27, 34, 67 
			};
			LEMsg2 = new Byte[] {
				37, 42, 186, 34, 236, 126, 62, 165, 97, 34, 141, 186, 236, 195, 226, 97, 34, 165, 195, 97, 34, 141, 195, 142, 165, 34, 244, 37, 
				97, 226, 56, 186, 236, 186, 163, 34, 112, 37, 58, 58, 58, 142, 226, 226, 250, 20, 195, 186, 34, 236, 126, 236, 44, 226, 195, 
				112, 62, 236, 244, 97, 226, 165, 165, 34, 244, 195, 226, 163, 126, 195, 226, 250, 62, 163, 244, 97, 27, 125, 195, 34, 126, 195, 
				226, 44, 236, 244, 226, 44, 195, 27, 34, 209, 195, 141, 236, 195, 209, 125, 125, 62, 163, 195, 226, 246, 195, 44, 112, 27, 34, 
				58, 195, 226, 58, 195, 168, 226, 250, 62, 244, 195, 209, 186, 62, 195, 186, 172, 195, 37, 42, 142, 250, 226, 97, 27, 126, 62, 
				226, 77, 195, 141, 34, 195, 186, 34, 250, 236, 97, 62, 125, 165, 34, 230, 142, 195, 244, 236, 125, 34, 126, 20, 195, 226, 112, 
				236, 141, 195, 125, 112, 226, 163, 195, 226, 163, 126, 195, 226, 226, 250, 195, 226, 250, 62, 226, 112, 125, 195, 186, 34, 236, 
				126, 236, 44, 171, 195, 126, 163, 56, 236, 251, 195, 226, 163, 126, 195, 141, 34, 195, 250, 186, 34, 236, 126, 244, 236, 97, 126, 
				250, 226, 97, 195, 226, 163, 126, 195, 186, 34, 195, 186, 34, 236, 126, 62, 165, 97, 34, 141, 186, 236, 195, 226, 97, 34, 165, 
				195, 97, 34, 77, 195, 37, 28, 142
			};
			AngleScl = 1.0 / 180.0; // = 0.00555555555555556
			MaxMagnify = 100;
			MinMagnify = 0.001;
			// Row i lists the three corners joined to corner i by an edge, and each differs from i
			// in one bit. For example, row 0 is 1, 2, 4 and row 7 is 3, 5, 6.
			CubeNeighbors=new Int32[8,3] {{1,2,4},{0,3,5},{0,3,6},{1,2,7},{0,5,6},{1,4,7},{2,4,7},{3,5,6}};
			
			// Row f lists the four corners of face f in order around its edge, so neighbouring
			// entries, last to first included, differ in one bit. Each face is the set of corners
			// sharing one bit value: face 0 is every index with bit 0 set, and face 5 every index
			// with bit 2 clear.
			CubeFaces=new Int32[6,4] {{1,5,7,3},{2,3,7,6},{2,6,4,0},{0,4,5,1},{4,5,7,6},{0,1,3,2}};
// Row i lists the three CubeFaces rows that contain corner i, for example corner 0 lies on faces
// 5, 3 and 2; renumbering CubeFaces means rebuilding this table to match.
CubeNbFaces=new Int32[8,3] {{5,3,2},{0,3,5},{1,2,5},{0,1,5},{3,4,2},{0,3,4},{1,2,4},{0,4,1}};
			// Entry i is i XOR 1, the corner reached by flipping bit 0; the Y table flips bit 1
			// and the X table bit 2, so CubeCorrespondingX[2] is 6 and CubeCorrespondingY[5] is 7.
			CubeCorrespondingZ = new Int32[] { 1, 0, 3, 2, 5, 4, 7, 6 };
			CubeCorrespondingY = new Int32[] { 2, 3, 0, 1, 6, 7, 4, 5 };
			CubeCorrespondingX = new Int32[] { 4, 5, 6, 7, 0, 1, 2, 3 };

// Runs each listed type's class constructor now and in this order, so their static state exists
// before UnitInit and before any member here is used; a class constructor that has already run is
// not run again.
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GarveVan.Units.GarveVan).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(QuameRa.Units.QuameRa).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BelsaRel.Units.BelsaRel).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Printers).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Clipbrd).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EvraNix.Units.EvraNix).TypeHandle);
System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
// Runs last, after the tables and all units above are initialized, so code added to UnitInit can
// rely on them.
UnitInit();
		}
		/// <summary>
		/// Maps LEMsg1 entries 195 down to 0 through column 0 of CTDcd, one character each, then
		/// appends RName, then maps LEMsg2 entries 250 down to 0 the same way. The fixed counts
		/// require the arrays to hold at least 196 and 251 entries, and each entry must be a valid
		/// CTDcd row.
		/// </summary>
		internal static string GetLightEdMsg(string RName)
		{
			Int32 count1;
			string Result = "";
			for (count1 = 196; count1 >= 1; count1--)
			Result = Result + (char)((ushort)CTDcd[(int)LEMsg1[count1 - 1],0]);
			// A null RName adds nothing, since String.Concat treats a null argument as empty.
			Result = String.Concat(Result, RName);
			for (count1 = 251; count1 >= 1; count1--)
			Result = Result + (char)((ushort)CTDcd[(int)LEMsg2[count1 - 1],0]);
			return Result;
		}
		
		/// <summary>
		/// Returns bits 8 to 15 of the colour; with CombineRGB's layout, 0x563412 gives 0x34.
		/// </summary>
		internal static Byte GetGValue(TColor Color)
		{
			return (Byte)((long)(UInt32)Color >> 8 & 255);
		}

		/// <summary>
		/// Returns the low byte of the colour; 0x563412 gives 0x12.
		/// </summary>
		internal static Byte GetRValue(TColor Color)
		{
			return (Byte)((long)(UInt32)Color & 255);
		}

		/// <summary>
		/// Returns bits 16 to 23, ignoring anything in the top byte; 0x563412 gives 0x56.
		/// </summary>
		internal static Byte GetBValue(TColor Color)
		{
			return (Byte)((long)(UInt32)Color >> 16 & 255);
		}

		/// <summary>
		/// Packs r + 256·g + 65536·b, so r=0x12, g=0x34, b=0x56 gives 0x563412 with the top byte
		/// zero; the three Get*Value helpers each recover one channel from that layout.
		/// </summary>
		internal static TColor CombineRGB(Byte r, Byte g, Byte b)
		{
			return (TColor)((UInt32)r + 256 * (UInt32)g + 65536 * (UInt32)b);
		}
// --------------------

internal static int CalcM(Int32 DecPlaces,[Borland.Delphi.Extended] double lo,[Borland.Delphi.Extended] double hi) {
int Result;
// Only -2 asks for an automatic choice from the span |hi-lo|; any other DecPlaces, -1 included, is
// returned unchanged.
if (DecPlaces == -2) {
double x=System.Math.Abs(hi-lo);
	// Spans of 1E6 or more, or of 1E-4 or less, give -1; a zero span, where hi equals lo, also
	// lands here, so Ln is never given zero.
	if ((x>=1E6) || (x<=1E-4) ) {
		Result=-1;
	} else if ((x>=100)  ) {
		// Spans from 100 up to just under 1E6 give 0.
		Result=0;
	} else {
		// The remaining spans get 2 minus Ln(span)/2.5, rounded with half-to-even rounding. Span
		// 10 gives 2-round(0.92)=1, span 0.01 gives 2-round(-1.84)=4, span 50 gives
		// 2-round(1.56)=0, and span 1 gives 2.
		Result=2-(int)System.Math.Round(Borland.Delphi.Units.System.Ln(System.Math.Abs(hi-lo))/2.5);
	}
} else {
	Result=DecPlaces;
}
return Result;
}

		/// <summary>
		/// Empty; it is called once, at the end of the static constructor.
		/// </summary>
		public static void UnitInit()
		{
		}
		/// <summary>
		/// Private nested class holding one field of each listed type, each field named after its
		/// own type; it declares no methods.
		/// </summary>
		class TypeHolder
		{
			TColorCodingMode TColorCodingMode;
			TP3ScaleKind TP3ScaleKind;
			TMeshKind TMeshKind;
			TMouseActionEvent TMouseActionEvent;
			TMouseMoveOverPlotEvent TMouseMoveOverPlotEvent;
			TBeforeRenderPolygonEvent TBeforeRenderPolygonEvent;
			Tp3BeforeDrawScaleLabelEvent Tp3BeforeDrawScaleLabelEvent;
			TRenderEvent TRenderEvent;
			TPlot3D TPlot3D;
		}
	}
}
