/*
 * Builds a message from two byte index tables through a character table, formats numbers into
 * fixed-width text, gives a point's angle from the X axis, and forwards scale tick layout to the
 * general maths unit. The static constructor fills every table and the small-number constant
 * first, then forces the static constructors of the Delphi, VCL and helper units to run, and last
 * calls Initialize. The routines only read these statics and keep no state of their own between
 * calls, so any of them can be called in any order once the class is loaded.
 */
namespace ValroLia.Units {
using System;
using Borland.Delphi;
using Borland.Vcl;
using BelsaRel;
using GARLETOR_univconst;
using GarveVan;
public sealed class ValroLia {
	public const double defWidth = 10.0;
	public const string GARLETORVersionInfo = "meter_r970_lighted";
	public const bool IsLightEd = true;
	public const ushort release = 970;
	/// <summary>
	/// A 256-row table of byte pairs filled by the static constructor; GetLightEdMsg uses a message
	/// byte as the row and reads only column 0 as a character code.
	/// </summary>
	internal static byte[,] CTDcd;
	private class MeterTypeReferences {
		private TMeterLayout TMeterLayout;
		private TmtBeforeDrawScaleLabelEvent TmtBeforeDrawScaleLabelEvent;
		private TMeterRenderedEvent TMeterRenderedEvent;
		private TMouseMoveInMeterEvent TMouseMoveInMeterEvent;
		private TBeforeDrawNeedleEvent TBeforeDrawNeedleEvent;
		private TMeter TMeter;
	}
	/// <summary>
	/// Index lists into CTDcd, each read from its last used entry back to index 0; the text from
	/// LEMsg1 is placed before the name and the text from LEMsg2 after it.
	/// </summary>
	internal static byte[] LEMsg1;
	internal static byte[] LEMsg2;
	/// <summary>
	/// A tiny positive value (1.0e-100) assigned in the static constructor.
	/// </summary>
	internal static double SMALLPOSNUM;
	/// <summary>
	/// Returns the characters mapped from LEMsg1, then RName, then the characters mapped from
	/// LEMsg2, each character taken as CTDcd[byte, 0] and converted with Convert.ToChar.
	/// </summary>
	internal static string GetLightEdMsg(string RName) {
		int b;
		string Result = "";
		// The do-while reads index b - 1 before decrementing, so b = 195 covers entries 194 down
		// to 0 and stops after index 0; LEMsg1 must hold at least 195 entries.
		b = 195;
		do {
			Result = string.Concat(Result, System.Convert.ToChar(ValroLia.CTDcd[ValroLia.LEMsg1[b - 1], 0]));
			b--;
		} while (b != 0);
		// A null RName adds nothing, since C# string concatenation treats null as empty.
		Result += RName;
		// Same pattern as above: b = 251 reads LEMsg2 entries 250 down to 0.
		b = 251;
		do {
			Result = string.Concat(Result, System.Convert.ToChar(ValroLia.CTDcd[ValroLia.LEMsg2[b - 1], 0]));
			b--;
		} while (b != 0);
		return Result;
	}
	/// <summary>The tick layout of a scale: the general maths unit's CalcScalePars.</summary>
	internal static void CalcScalePars(int Ntick, [Borland.Delphi.Extended] double LowVal, [Borland.Delphi.Extended] double HighVal, [Borland.Delphi.Extended] ref double LowTick, [Borland.Delphi.Extended] ref double Distance, ref ushort Divi) =>
		GarveVan.Units.GarveVan.CalcScalePars(Ntick, LowVal, HighVal, ref LowTick, ref Distance, ref Divi);
	/// <summary>
	/// Formats r right-aligned in a field of Abs(FieldWidth) characters with invariant culture;
	/// DecP = -2 selects scientific notation, any other value is the number of fixed-point
	/// decimals, and a negative FieldWidth asks for zero padding instead of spaces.
	/// </summary>
	internal static string strff([Borland.Delphi.Extended] double r, int FieldWidth, int DecP) {
		int i, L;
		string s;
		if (DecP == -2) {
			// Scientific branch: the field is two characters wider than requested and the .NET "E"
			// format gives six decimals and a signed exponent of at least three digits, e.g.
			// 1234.56 gives "1.234560E+003".
			s = System.String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0," + Convert.ToString(System.Math.Abs(FieldWidth) + 2) + ":E}", r);
			i = 2 + (s.IndexOf("E", System.StringComparison.Ordinal) + 1);
			if (((s?.Length ?? 0) - i) == 3) {
				if ((s[i - 1] == '0') && (s[i + 1 - 1] == '0')) {
					s = s.Remove(i - 1, 2);
				} else {
					s = s.Remove(i - 1, 2);
					L = (s?.Length ?? 0);
					i = 1;
					if (L >= i) {
						L++;
						do {
							s = s.Remove(i - 1, 1).Insert(i - 1, new string('*', 1));
							i++;
						} while (i != L);
					}
				}
			}
		} else {
			// Fixed-point branch, e.g. r = 3.14159, FieldWidth = 8, DecP = 2 gives "    3.14"; a
			// result longer than the field is not cut.
			s = System.String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0," + Convert.ToString(System.Math.Abs(FieldWidth)) + ":F" + Convert.ToString(DecP) + "}", r);
		}
		// Zero padding: each leading space becomes '0', stopping at the first non-space character,
		// which always exists because the formatted number contains digits.
		if (FieldWidth < 0) {
			i = 1;
			while (s[i - 1] == ' ') {
				s = s.Remove(i - 1, 1).Insert(i - 1, new string('0', 1));
				i++;
			}
			// A minus sign left after the zeros moves to the front, e.g. r = -3.14159, FieldWidth
			// = -8, DecP = 2: "   -3.14" becomes "000-3.14", then "00003.14", then "-0003.14".
			if ((i <= (s?.Length ?? 0)) && s[i - 1] == '-') {
				s = s.Remove(i - 1, 1).Insert(i - 1, new string('0', 1));
				s = s.Remove(0, 1).Insert(0, new string('-', 1));
			}
		}
		return s;
	}
	/// <summary>
	/// Returns the angle in radians, measured counterclockwise from the positive X axis, of the
	/// vector (x, y), normalised to the range 0 to 2π.
	/// </summary>
	internal static double AngleToXAxis(double x, double y) {
		double Result;
		// Atan(y / x) cannot be used when x is 0, so the vertical directions are set directly: π/2
		// for y > 0, and 3π/2 otherwise, which also covers the origin (0, 0).
		if (x == 0.0) {
			if (y > 0.0) {
				Result = 1.5707963267948966;
			} else {
				Result = 4.71238898038469;
			}
		} else {
			// Atan only returns -π/2 to π/2, so for x < 0 adding π moves the result to the left
			// half-plane, e.g. (-1, 1): Atan(-1) = -π/4, plus π gives 3π/4.
			if (x < 0.0) {
				Result = 3.141592653589793 + System.Math.Atan(y / x);
			} else {
				Result = System.Math.Atan(y / x);
			}
		}
		// Negative angles from the right half-plane wrap into range, e.g. (1, -1): Atan(-1) =
		// -π/4, plus 2π gives 7π/4.
		if (Result < 0.0) {
			Result += 6.283185307179586;
		}
		if (Result > 6.283185307179586) {
			Result -= 6.283185307179586;
		}
		return Result;
	}
	/// <summary>
	/// Runs once before the class is first used: fills CTDcd, LEMsg1, LEMsg2 and SMALLPOSNUM before
	/// any routine can read them, then prepares the dependent units.
	/// </summary>
	static ValroLia() {
		ValroLia.CTDcd = new byte[256, 2] { { 0, 78 }, { 54, 142 }, { 134, 125 }, { 122, 92 }, { 46, 198 }, { 160, 195 }, { 117, 217 }, { 48, 155 }, { 203, 186 }, { 63, 22 }, { 221, 246 }, { 98, 105 }, { 12, 94 }, { 97, 13 }, { 67, 236 }, { 35, 24 }, { 218, 170 }, { 114, 21 }, { 142, 69 }, { 93, 109 }, { 157, 82 }, { 225, 162 }, { 91, 243 }, { 64, 42 }, { 236, 36 }, { 86, 157 }, { 69, 145 }, { 145, 92 }, { 105, 66 }, { 37, 223 }, { 101, 0 }, { 161, 88 }, { 231, 196 }, { 25, 203 }, { 118, 149 }, { 40, 146 }, { 10, 160 }, { 240, 79 }, { 249, 87 }, { 96, 193 }, { 172, 250 }, { 183, 222 }, { 241, 6 }, { 253, 235 }, { 196, 49 }, { 215, 40 }, { 181, 231 }, { 71, 95 }, { 53, 77 }, { 23, 160 }, { 44, 148 }, { 170, 172 }, { 61, 156 }, { 189, 27 }, { 127, 75 }, { 36, 26 }, { 235, 177 }, { 26, 22 }, { 173, 114 }, { 159, 63 }, { 19, 7 }, { 164, 108 }, { 191, 91 }, { 174, 168 }, { 226, 246 }, { 175, 137 }, { 239, 113 }, { 33, 186 }, { 130, 204 }, { 136, 102 }, { 162, 86 }, { 80, 61 }, { 254, 53 }, { 204, 219 }, { 28, 174 }, { 194, 57 }, { 49, 51 }, { 214, 19 }, { 99, 142 }, { 210, 17 }, { 51, 97 }, { 13, 43 }, { 135, 205 }, { 102, 10 }, { 150, 68 }, { 148, 77 }, { 224, 179 }, { 243, 172 }, { 255, 216 }, { 14, 204 }, { 165, 196 }, { 9, 161 }, { 212, 167 }, { 133, 25 }, { 3, 159 }, { 222, 11 }, { 219, 16 }, { 73, 139 }, { 87, 52 }, { 108, 105 }, { 242, 147 }, { 8, 89 }, { 81, 192 }, { 17, 146 }, { 238, 72 }, { 208, 66 }, { 153, 90 }, { 132, 86 }, { 90, 204 }, { 124, 194 }, { 245, 6 }, { 62, 202 }, { 188, 85 }, { 78, 193 }, { 201, 134 }, { 66, 85 }, { 4, 181 }, { 228, 49 }, { 75, 108 }, { 195, 248 }, { 176, 120 }, { 120, 255 }, { 184, 39 }, { 247, 127 }, { 45, 110 }, { 186, 68 }, { 74, 5 }, { 227, 119 }, { 27, 67 }, { 232, 165 }, { 211, 104 }, { 185, 40 }, { 179, 2 }, { 92, 73 }, { 29, 167 }, { 151, 241 }, { 68, 149 }, { 149, 222 }, { 137, 93 }, { 88, 184 }, { 1, 172 }, { 121, 125 }, { 89, 25 }, { 237, 92 }, { 15, 157 }, { 202, 129 }, { 5, 185 }, { 154, 80 }, { 72, 31 }, { 128, 148 }, { 85, 215 }, { 244, 204 }, { 182, 244 }, { 42, 131 }, { 229, 30 }, { 251, 71 }, { 190, 235 }, { 209, 158 }, { 207, 104 }, { 52, 23 }, { 125, 197 }, { 156, 191 }, { 131, 249 }, { 106, 117 }, { 6, 235 }, { 76, 48 }, { 24, 65 }, { 144, 67 }, { 126, 3 }, { 58, 11 }, { 100, 235 }, { 146, 72 }, { 113, 196 }, { 193, 224 }, { 158, 52 }, { 103, 202 }, { 7, 175 }, { 180, 157 }, { 82, 195 }, { 50, 178 }, { 30, 117 }, { 84, 24 }, { 177, 124 }, { 39, 171 }, { 94, 54 }, { 38, 191 }, { 111, 17 }, { 246, 223 }, { 47, 244 }, { 230, 47 }, { 206, 72 }, { 95, 74 }, { 116, 207 }, { 60, 215 }, { 70, 55 }, { 65, 192 }, { 140, 228 }, { 104, 215 }, { 59, 228 }, { 112, 35 }, { 217, 251 }, { 79, 189 }, { 169, 29 }, { 115, 101 }, { 171, 76 }, { 107, 221 }, { 234, 106 }, { 192, 78 }, { 250, 7 }, { 20, 92 }, { 57, 105 }, { 143, 39 }, { 129, 110 }, { 31, 51 }, { 16, 5 }, { 83, 201 }, { 163, 168 }, { 141, 175 }, { 109, 74 }, { 32, 158 }, { 77, 162 }, { 34, 80 }, { 220, 201 }, { 41, 161 }, { 213, 157 }, { 152, 253 }, { 43, 213 }, { 11, 111 }, { 205, 69 }, { 167, 223 }, { 18, 15 }, { 56, 225 }, { 155, 107 }, { 119, 119 }, { 233, 241 }, { 22, 226 }, { 2, 190 }, { 123, 182 }, { 198, 111 }, { 168, 83 }, { 147, 36 }, { 138, 26 }, { 166, 207 }, { 248, 77 }, { 187, 135 }, { 199, 45 }, { 178, 66 }, { 139, 16 }, { 55, 59 }, { 200, 227 }, { 110, 249 }, { 197, 81 }, { 216, 79 }, { 252, 177 }, { 21, 177 }, { 223, 228 } };
		ValroLia.LEMsg1 = new byte[] { 221, 219, 169, 218, 30, 99, 11, 186, 17, 199, 219, 50, 221, 178, 26, 181, 26, 220, 221, 219, 169, 192, 28, 250, 6, 22, 219, 30, 192, 28, 6, 215, 219, 192, 250, 30, 250, 186, 199, 218, 186, 14, 219, 165, 136, 215, 219, 30, 197, 192, 219, 83, 186, 219, 250, 186, 28, 203, 17, 30, 34, 219, 99, 13, 28, 78, 17, 30, 218, 218, 186, 78, 219, 30, 197, 192, 219, 250, 28, 219, 30, 99, 11, 13, 99, 28, 13, 34, 13, 219, 141, 99, 250, 186, 219, 203, 28, 219, 197, 78, 28, 197, 233, 219, 250, 186, 28, 192, 78, 250, 6, 83, 219, 13, 219, 30, 203, 6, 219, 186, 192, 219, 203, 30, 28, 17, 192, 219, 17, 186, 219, 250, 186, 28, 192, 28, 170, 26, 219, 192, 197, 175, 28, 165, 219, 30, 30, 17, 83, 219, 30, 197, 192, 219, 83, 186, 219, 203, 192, 28, 218, 28, 99, 219, 30, 197, 192, 219, 83, 186, 219, 30, 250, 186, 219, 203, 170, 30, 30, 78, 121, 30, 219, 218, 13, 17, 175, 186, 17, 199, 219, 17, 6, 186, 142 };
		ValroLia.LEMsg2 = new byte[] { 4, 223, 250, 186, 28, 192, 13, 218, 17, 186, 83, 250, 28, 219, 30, 17, 186, 218, 219, 17, 186, 83, 219, 221, 218, 186, 78, 4, 17, 30, 175, 250, 28, 250, 197, 186, 99, 4, 233, 233, 233, 221, 30, 30, 203, 35, 219, 250, 186, 28, 192, 28, 170, 30, 219, 99, 13, 28, 78, 17, 30, 218, 218, 186, 78, 219, 30, 197, 192, 219, 30, 203, 13, 197, 78, 17, 6, 199, 219, 186, 192, 219, 30, 170, 28, 78, 30, 170, 219, 6, 186, 141, 219, 83, 28, 219, 141, 199, 199, 13, 197, 219, 30, 11, 219, 170, 99, 6, 186, 233, 219, 30, 233, 219, 50, 30, 203, 13, 78, 219, 141, 250, 13, 219, 250, 97, 219, 4, 223, 221, 203, 30, 17, 6, 192, 13, 30, 194, 219, 83, 186, 219, 250, 186, 203, 28, 17, 13, 199, 218, 186, 14, 221, 219, 78, 28, 199, 186, 192, 35, 219, 30, 99, 28, 83, 219, 199, 99, 30, 197, 219, 30, 197, 192, 219, 30, 30, 203, 219, 30, 203, 13, 30, 99, 199, 219, 250, 186, 28, 192, 28, 170, 26, 219, 192, 197, 175, 28, 165, 219, 30, 197, 192, 219, 83, 186, 219, 203, 250, 186, 28, 192, 78, 28, 17, 192, 203, 30, 17, 219, 30, 197, 192, 219, 250, 186, 219, 250, 186, 28, 192, 13, 218, 17, 186, 83, 250, 28, 219, 30, 17, 186, 218, 219, 17, 186, 194, 219, 4, 19, 221 };
		ValroLia.SMALLPOSNUM = 1.0e-100;
		// Forces each listed unit's static constructor to run in this order, so their static state
		// is ready before Initialize is called; a constructor that has already run is not run
		// again.
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BelsaRel.Units.BelsaRel).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GARLETOR_univconst.Units.GARLETOR_univconst).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GarveVan.Units.GarveVan).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
		Initialize();
	}

	/// <summary>
	/// Has an empty body; the static constructor calls it as its last step.
	/// </summary>
	public static void Initialize() {
	}
}
}
