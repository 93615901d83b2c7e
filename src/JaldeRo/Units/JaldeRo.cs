/*
 * Holds fixed spacing and release constants, a table of image names, and three byte tables that
 * the static constructor fills. The static constructor assigns CTDcd, LEMsg1 and LEMsg2, forces a
 * set list of other units to start, and then calls Initialize. GetLightEdMsg maps each byte of
 * LEMsg1 and LEMsg2 through CTDcd to build a string around a name the caller passes in. It can
 * rely on the tables being filled because the runtime runs the static constructor before any
 * static member of the class is first used.
 */
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using BelsaRel.Units;

namespace JaldeRo.Units
{
	/// <summary>Contains logic for unit JaldeRo</summary>
	public sealed class JaldeRo
	{
		/// <summary>
		/// Compile-time constant equal to 35 in decimal. Callers get the value copied into their
		/// own code, so changing it means rebuilding those callers.
		/// </summary>
		public const byte defLeftSpace = 0x23;

		/// <summary>
		/// Compile-time constant equal to 18 in decimal, copied into callers in the same way as
		/// defLeftSpace.
		/// </summary>
		public const byte defTopSpace = 0x12;

		public const string SDLVersionInfo = "onoffbut_r970_lighted";

		public const bool IsLightEd = true;

		/// <summary>
		/// 0x3CA is 970 in decimal, the same number that appears after the "r" in SDLVersionInfo.
		/// Nothing in this class ties the two together, so each must be edited separately.
		/// </summary>
		public const ushort release = 0x3CA;

		/// <summary>
		/// Lookup table of 256 rows by 2 columns, so any byte value is a valid row index.
		/// GetLightEdMsg uses column 0 of a row as a character code.
		/// </summary>
		internal static byte[,] CTDcd;
		/// <summary>
		/// Row indices into CTDcd. GetLightEdMsg reads all 198 of them, from last to first, to
		/// build the text that comes before the name.
		/// </summary>
		internal static byte[] LEMsg1;
		/// <summary>
		/// Row indices into CTDcd. GetLightEdMsg reads all 251 of them, from last to first, to
		/// build the text that comes after the name.
		/// </summary>
		internal static byte[] LEMsg2;

		/// <summary>
		/// Twenty-four entries: index 0 holds the empty string and indices 1 to 23 hold names. As a
		/// field initializer, it is assigned before the static constructor body runs.
		/// </summary>
		internal static string[] IMGNAMES = new string[]
		{
			"",
			"CHECKBOX",
			"RADIOBUT",
			"SLIDETOPBOT",
			"SLIDELFTRGT",
			"COLSLIDETB",
			"COLSLIDELR",
			"LEDREDGREEN",
			"ARROWTR",
			"ARROWUD",
			"ARROWLR",
			"TRAFFICLGT",
			"BEVELEDLED",
			"SMILEYS",
			"SMILEYRG",
			"BULB",
			"BUTLAMP",
			"HDLEFT",
			"HDRIGHT",
			"USER1",
			"USER2",
			"USER3",
			"USER4",
			"USER5"
		};

		/// <summary>
		/// Runs once per application domain, before the first use of any static member. If it
		/// throws, the type becomes unusable for the rest of the run.
		/// </summary>
		static JaldeRo()
		{
			{
				// Row order matters, because a byte from LEMsg1 or LEMsg2 selects a row by its
				// position in this table and not by the value stored in the row.
				CTDcd = new byte[256, 2]
				{
					{ 0, 210 },
					{ 46, 45 },
					{ 5, 253 },
					{ 184, 52 },
					{ 116, 189 },
					{ 201, 225 },
					{ 171, 134 },
					{ 122, 63 },
					{ 194, 63 },
					{ 53, 218 },
					{ 210, 158 },
					{ 229, 8 },
					{ 87, 152 },
					{ 79, 253 },
					{ 127, 178 },
					{ 47, 55 },
					{ 84, 130 },
					{ 38, 201 },
					{ 252, 60 },
					{ 236, 225 },
					{ 16, 170 },
					{ 159, 217 },
					{ 99, 59 },
					{ 250, 147 },
					{ 206, 118 },
					{ 169, 254 },
					{ 97, 157 },
					{ 2, 21 },
					{ 102, 41 },
					{ 190, 37 },
					{ 64, 196 },
					{ 36, 174 },
					{ 133, 183 },
					{ 19, 148 },
					{ 85, 145 },
					{ 130, 14 },
					{ 110, 193 },
					{ 121, 46 },
					{ 39, 164 },
					{ 114, 59 },
					{ 245, 161 },
					{ 233, 182 },
					{ 230, 186 },
					{ 139, 20 },
					{ 192, 121 },
					{ 65, 97 },
					{ 186, 83 },
					{ 55, 82 },
					{ 43, 158 },
					{ 209, 28 },
					{ 132, 25 },
					{ 253, 31 },
					{ 51, 234 },
					{ 148, 81 },
					{ 168, 158 },
					{ 144, 145 },
					{ 117, 191 },
					{ 243, 35 },
					{ 92, 115 },
					{ 173, 196 },
					{ 179, 197 },
					{ 251, 86 },
					{ 181, 179 },
					{ 248, 74 },
					{ 45, 177 },
					{ 242, 111 },
					{ 160, 126 },
					{ 183, 44 },
					{ 29, 166 },
					{ 195, 181 },
					{ 162, 252 },
					{ 254, 196 },
					{ 98, 243 },
					{ 89, 31 },
					{ 150, 232 },
					{ 32, 24 },
					{ 54, 61 },
					{ 69, 94 },
					{ 191, 197 },
					{ 128, 137 },
					{ 189, 104 },
					{ 214, 143 },
					{ 52, 37 },
					{ 103, 250 },
					{ 61, 192 },
					{ 231, 57 },
					{ 67, 185 },
					{ 154, 198 },
					{ 147, 53 },
					{ 118, 175 },
					{ 220, 15 },
					{ 21, 31 },
					{ 31, 179 },
					{ 23, 252 },
					{ 120, 41 },
					{ 30, 188 },
					{ 232, 233 },
					{ 50, 225 },
					{ 182, 93 },
					{ 244, 228 },
					{ 218, 251 },
					{ 200, 155 },
					{ 71, 39 },
					{ 1, 61 },
					{ 58, 1 },
					{ 8, 114 },
					{ 240, 222 },
					{ 187, 252 },
					{ 198, 72 },
					{ 7, 69 },
					{ 228, 111 },
					{ 9, 63 },
					{ 56, 180 },
					{ 223, 154 },
					{ 113, 145 },
					{ 80, 204 },
					{ 66, 196 },
					{ 246, 232 },
					{ 33, 32 },
					{ 193, 117 },
					{ 249, 12 },
					{ 82, 18 },
					{ 35, 129 },
					{ 178, 207 },
					{ 123, 32 },
					{ 93, 87 },
					{ 86, 70 },
					{ 41, 8 },
					{ 137, 89 },
					{ 101, 52 },
					{ 81, 120 },
					{ 247, 14 },
					{ 13, 226 },
					{ 213, 235 },
					{ 59, 52 },
					{ 88, 77 },
					{ 164, 236 },
					{ 75, 178 },
					{ 109, 132 },
					{ 239, 170 },
					{ 18, 16 },
					{ 216, 197 },
					{ 151, 172 },
					{ 27, 155 },
					{ 163, 37 },
					{ 211, 216 },
					{ 170, 67 },
					{ 72, 111 },
					{ 177, 35 },
					{ 152, 155 },
					{ 237, 219 },
					{ 24, 40 },
					{ 143, 207 },
					{ 172, 96 },
					{ 219, 10 },
					{ 158, 128 },
					{ 11, 77 },
					{ 57, 11 },
					{ 140, 31 },
					{ 3, 248 },
					{ 202, 209 },
					{ 20, 212 },
					{ 203, 208 },
					{ 77, 11 },
					{ 207, 16 },
					{ 255, 144 },
					{ 124, 164 },
					{ 134, 222 },
					{ 70, 40 },
					{ 197, 131 },
					{ 196, 246 },
					{ 37, 18 },
					{ 10, 31 },
					{ 96, 247 },
					{ 15, 203 },
					{ 241, 138 },
					{ 48, 53 },
					{ 234, 6 },
					{ 204, 214 },
					{ 185, 69 },
					{ 95, 154 },
					{ 149, 111 },
					{ 146, 101 },
					{ 14, 171 },
					{ 100, 93 },
					{ 176, 80 },
					{ 106, 33 },
					{ 180, 228 },
					{ 104, 143 },
					{ 76, 32 },
					{ 174, 189 },
					{ 217, 26 },
					{ 153, 245 },
					{ 238, 82 },
					{ 90, 24 },
					{ 226, 186 },
					{ 126, 206 },
					{ 91, 92 },
					{ 74, 109 },
					{ 129, 30 },
					{ 135, 125 },
					{ 105, 49 },
					{ 165, 133 },
					{ 166, 39 },
					{ 205, 22 },
					{ 34, 83 },
					{ 235, 15 },
					{ 78, 187 },
					{ 42, 50 },
					{ 215, 9 },
					{ 44, 149 },
					{ 73, 48 },
					{ 167, 128 },
					{ 22, 104 },
					{ 17, 176 },
					{ 199, 13 },
					{ 222, 232 },
					{ 26, 62 },
					{ 12, 113 },
					{ 221, 175 },
					{ 107, 78 },
					{ 145, 3 },
					{ 138, 29 },
					{ 212, 190 },
					{ 227, 59 },
					{ 141, 98 },
					{ 188, 183 },
					{ 63, 131 },
					{ 225, 252 },
					{ 6, 4 },
					{ 4, 251 },
					{ 125, 128 },
					{ 111, 7 },
					{ 136, 168 },
					{ 131, 182 },
					{ 108, 223 },
					{ 94, 165 },
					{ 156, 185 },
					{ 115, 176 },
					{ 25, 160 },
					{ 161, 60 },
					{ 224, 230 },
					{ 83, 131 },
					{ 49, 153 },
					{ 68, 187 },
					{ 62, 110 },
					{ 142, 32 },
					{ 208, 164 },
					{ 60, 247 },
					{ 28, 42 },
					{ 40, 217 },
					{ 175, 154 },
					{ 155, 8 },
					{ 112, 132 },
					{ 157, 49 },
					{ 119, 251 }
				};
				// Holds exactly 198 bytes, which matches the hard-coded 0xC6 loop start in
				// GetLightEdMsg. A shorter array would make that loop throw
				// IndexOutOfRangeException, and with a longer one the bytes past index 197 would
				// be skipped.
				LEMsg1 = new byte[]
				{
					205, 75, 104, 138, 129, 235, 72, 232, 39, 253, 
					75, 210, 205, 16, 34, 116, 168, 168, 13, 207, 
					13, 205, 75, 104, 4, 201, 36, 56, 197, 75, 
					129, 4, 201, 56, 242, 75, 4, 36, 129, 36, 
					232, 253, 138, 232, 86, 75, 189, 244, 242, 75, 
					129, 188, 4, 75, 28, 232, 75, 36, 232, 201, 
					238, 39, 129, 89, 75, 235, 26, 201, 22, 39, 
					129, 138, 138, 232, 22, 75, 129, 188, 4, 75, 
					36, 201, 75, 129, 235, 72, 26, 235, 201, 26, 
					89, 26, 75, 37, 235, 36, 232, 75, 238, 201, 
					75, 188, 22, 201, 188, 255, 75, 36, 232, 201, 
					4, 22, 36, 56, 28, 75, 26, 75, 129, 238, 
					56, 75, 232, 4, 75, 238, 129, 201, 39, 4, 
					75, 39, 232, 75, 36, 232, 201, 4, 201, 184, 
					77, 75, 4, 188, 83, 201, 189, 75, 129, 129, 
					39, 28, 75, 129, 188, 4, 75, 28, 232, 75, 
					238, 4, 201, 138, 201, 235, 75, 129, 188, 4, 
					75, 28, 232, 75, 129, 36, 232, 75, 238, 184, 
					129, 129, 22, 94, 129, 75, 138, 26, 39, 83, 
					232, 39, 253, 75, 39, 56, 232, 73
				};
				// Holds exactly 251 bytes, which matches the 0xFB loop start in GetLightEdMsg. The
				// same length rule as for LEMsg1 applies.
				LEMsg2 = new byte[]
				{
					1, 127, 36, 232, 201, 4, 26, 138, 39, 232, 
					28, 36, 201, 75, 129, 39, 232, 138, 75, 39, 
					232, 28, 75, 205, 138, 232, 22, 1, 39, 129, 
					83, 36, 201, 36, 188, 232, 235, 1, 255, 255, 
					255, 205, 129, 129, 238, 250, 75, 36, 232, 201, 
					4, 201, 184, 129, 75, 235, 26, 201, 22, 39, 
					129, 138, 138, 232, 22, 75, 129, 188, 4, 75, 
					129, 238, 26, 188, 22, 39, 56, 253, 75, 232, 
					4, 75, 129, 184, 201, 22, 129, 184, 75, 56, 
					232, 37, 75, 28, 201, 75, 37, 253, 253, 26, 
					188, 75, 129, 72, 75, 184, 235, 56, 232, 255, 
					75, 129, 255, 75, 210, 129, 238, 26, 22, 75, 
					37, 36, 26, 75, 36, 211, 75, 1, 127, 205, 
					238, 129, 39, 56, 4, 26, 129, 168, 75, 28, 
					232, 75, 36, 232, 238, 201, 39, 26, 253, 138, 
					232, 86, 205, 75, 22, 201, 253, 232, 4, 250, 
					75, 129, 235, 201, 28, 75, 253, 235, 129, 188, 
					75, 129, 188, 4, 75, 129, 129, 238, 75, 129, 
					238, 26, 129, 235, 253, 75, 36, 232, 201, 4, 
					201, 184, 77, 75, 4, 188, 83, 201, 189, 75, 
					129, 188, 4, 75, 28, 232, 75, 238, 36, 232, 
					201, 4, 22, 201, 39, 4, 238, 129, 39, 75, 
					129, 188, 4, 75, 36, 232, 75, 36, 232, 201, 
					4, 26, 138, 39, 232, 28, 36, 201, 75, 129, 
					39, 232, 138, 75, 39, 232, 168, 75, 1, 125, 
					205
				};
			}
			// Forces the static constructors of the listed units to run now, in this order, before
			// Initialize() is called. The order of these calls is kept as listed. Removing one leaves
			// that unit to start up only when it is first touched, possibly later than here.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.WinUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BelsaRel.Units.BelsaRel).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GarveVan.Units.GarveVan).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
			// Runs last, after the tables are filled and the listed units have started, so any
			// code put into Initialize can read CTDcd, LEMsg1 and LEMsg2.
			Initialize();
		}

		/// <summary>
		/// Returns the characters decoded from LEMsg1, then RName, then the characters decoded from
		/// LEMsg2. The result is always 449 characters plus the length of RName. A null RName adds
		/// nothing, because C# string concatenation treats null as empty.
		/// </summary>
		internal static string GetLightEdMsg(string RName)
		{
			int lm3;
			string Result = "";
			// Counts down from 198 to 1 and reads index lm3 - 1, so the first pass reads
			// LEMsg1[197] and the last reads LEMsg1[0]. The output is therefore built in reverse
			// array order.
			for (lm3 = 0xC6; lm3 != 0; lm3--)
			{
				// Each LEMsg1 byte picks a CTDcd row, and the byte in column 0 of that row becomes
				// a char in the range 0 to 255.
				Result = Result + (char)CTDcd[LEMsg1[lm3 - 1], 0];
			}

			// Places the caller's name, unchanged, between the two decoded parts.
			Result = Result + RName;
			// Uses the same countdown as the first loop, starting at 251 so that it covers every
			// index of LEMsg2 from 250 down to 0.
			for (lm3 = 0xFB; lm3 != 0; lm3--)
			{
				Result = Result + (char)CTDcd[LEMsg2[lm3 - 1], 0];
			}

			return Result;
		}

		/// <summary>
		/// Called once from the static constructor after all other setup. Because it is public,
		/// other code can also call it directly.
		/// </summary>
		public static void Initialize()
		{
		}
	}
}
