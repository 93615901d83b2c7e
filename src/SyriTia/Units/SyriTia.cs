/*
 * Static helpers for files, folders, text parsing and ASC data-set headers. Text-file routines
 * work through Delphi-style Text handles, and IOCheck turns a nonzero IOResult into an IOException
 * right after each call it guards. Folder scans pair FindFirst/FindNext with attribute masks,
 * recurse into subfolders, and pass one TScanData by ref so counts and the output list build up
 * across the whole walk. ScanDecimal and ScanFPNum take a 1-based index by ref and leave it on the
 * first character they did not consume, so calls can be chained along one string. Both
 * ReadHeaderOfASC overloads parse the same layout: a comment line, a feature count, an object
 * count, then a line of TRUE/FALSE flags.
 */
using System;
using System.Globalization;
using GARLETOR_streams.Units;
using BelsaRel.Units;
using EvraNix.Units;
using GARLETOR_univconst.Units;
using DelphiSystem = Borland.Delphi.Units.System;
using SysUtils = Borland.Vcl.Units.SysUtils;
using Text = Borland.Delphi.Text;
using TSearchRec = Borland.Vcl.TSearchRec;
using TStringList = Borland.Vcl.TStringList;
using TStream = Borland.Vcl.TStream;

namespace SyriTia.Units
{
	public sealed class SyriTia
	{
		public const string GARLETORVersionInfo = "filesys_r970_lighted";
		public const Boolean IsLightEd = true;
		public const UInt16 release = 970;

		internal static Byte[,] CTDcd = new Byte[256, 2] {
			{0, 141}, {228, 61}, {119, 109}, {34, 32}, {146, 46}, {248, 186}, {246, 97}, {96, 27}, 
			{113, 175}, {64, 230}, {221, 193}, {83, 211}, {227, 229}, {230, 48}, {211, 233}, {109, 213}, 
			{31, 47}, {237, 54}, {139, 100}, {176, 174}, {102, 19}, {115, 41}, {122, 231}, {223, 167}, 
			{120, 156}, {86, 45}, {125, 152}, {164, 47}, {196, 46}, {28, 238}, {179, 239}, {141, 43}, 
			{161, 164}, {93, 138}, {232, 163}, {53, 126}, {89, 200}, {35, 124}, {218, 97}, {6, 143}, 
			{195, 153}, {142, 71}, {43, 70}, {238, 172}, {40, 223}, {243, 231}, {156, 100}, {84, 118}, 
			{77, 0}, {104, 102}, {124, 188}, {252, 199}, {175, 44}, {208, 15}, {136, 118}, {150, 185}, 
			{50, 46}, {100, 17}, {157, 81}, {166, 190}, {88, 148}, {244, 169}, {90, 130}, {4, 239}, 
			{112, 249}, {63, 5}, {199, 132}, {240, 12}, {76, 151}, {58, 145}, {193, 142}, {13, 195}, 
			{210, 118}, {241, 81}, {145, 185}, {67, 64}, {180, 219}, {129, 116}, {7, 248}, {55, 33}, 
			{25, 204}, {22, 97}, {20, 128}, {154, 74}, {130, 199}, {18, 192}, {70, 62}, {255, 48}, 
			{138, 16}, {126, 95}, {12, 103}, {27, 159}, {78, 35}, {198, 236}, {188, 93}, {214, 22}, 
			{57, 54}, {209, 222}, {66, 92}, {169, 42}, {45, 214}, {99, 15}, {108, 184}, {158, 154}, 
			{224, 16}, {162, 217}, {114, 160}, {182, 12}, {79, 170}, {220, 195}, {170, 155}, {215, 134}, 
			{152, 94}, {235, 0}, {165, 80}, {85, 48}, {127, 36}, {128, 92}, {234, 63}, {144, 229}, 
			{73, 238}, {184, 84}, {121, 114}, {44, 170}, {101, 110}, {236, 110}, {217, 103}, {30, 10}, 
			{229, 201}, {3, 23}, {194, 156}, {103, 235}, {213, 74}, {81, 159}, {95, 144}, {167, 106}, 
			{8, 118}, {2, 8}, {163, 38}, {82, 192}, {160, 29}, {10, 210}, {39, 168}, {249, 72}, 
			{37, 70}, {61, 241}, {105, 238}, {200, 38}, {9, 8}, {187, 151}, {94, 90}, {233, 42}, 
			{23, 184}, {62, 132}, {168, 173}, {118, 233}, {56, 8}, {226, 246}, {219, 237}, {155, 39}, 
			{171, 227}, {69, 137}, {212, 217}, {206, 23}, {42, 55}, {38, 127}, {254, 170}, {19, 253}, 
			{177, 250}, {192, 90}, {131, 23}, {49, 65}, {72, 13}, {68, 179}, {242, 220}, {202, 253}, 
			{91, 216}, {205, 181}, {251, 65}, {41, 142}, {186, 185}, {87, 185}, {147, 89}, {190, 195}, 
			{24, 163}, {172, 212}, {117, 249}, {33, 154}, {250, 139}, {222, 99}, {153, 159}, {36, 191}, 
			{60, 122}, {135, 221}, {29, 204}, {51, 41}, {48, 104}, {111, 130}, {116, 127}, {98, 145}, 
			{203, 50}, {92, 159}, {1, 229}, {149, 168}, {75, 82}, {110, 143}, {80, 89}, {5, 49}, 
			{253, 42}, {106, 162}, {15, 83}, {17, 126}, {97, 4}, {245, 158}, {225, 229}, {65, 231}, 
			{185, 40}, {178, 127}, {26, 216}, {159, 49}, {59, 147}, {151, 163}, {11, 146}, {143, 23}, 
			{134, 71}, {14, 148}, {174, 81}, {207, 81}, {133, 42}, {201, 12}, {132, 110}, {137, 216}, 
			{216, 250}, {191, 252}, {181, 167}, {52, 64}, {71, 206}, {204, 158}, {123, 167}, {173, 99}, 
			{32, 25}, {183, 224}, {231, 83}, {140, 192}, {46, 58}, {54, 180}, {107, 142}, {239, 67}, 
			{16, 2}, {148, 20}, {21, 114}, {189, 84}, {197, 194}, {47, 190}, {247, 61}, {74, 103}
		};

		internal static Byte[] LEMsg1 = new Byte[] {
			3, 240, 69, 15, 124, 102, 199, 197, 106, 64, 240, 123, 3, 11, 36, 11, 
			161, 68, 120, 86, 3, 240, 69, 198, 146, 205, 186, 176, 240, 124, 198, 146, 
			186, 11, 240, 198, 205, 124, 205, 197, 64, 15, 197, 75, 240, 68, 173, 11, 
			240, 124, 49, 198, 240, 20, 197, 240, 205, 197, 146, 21, 106, 124, 155, 240, 
			102, 212, 146, 101, 106, 124, 15, 15, 197, 101, 240, 124, 49, 198, 240, 205, 
			146, 240, 124, 102, 199, 212, 102, 146, 212, 155, 212, 240, 122, 102, 205, 197, 
			240, 21, 146, 240, 49, 101, 146, 49, 2, 240, 205, 197, 146, 198, 101, 205, 
			186, 20, 240, 212, 240, 124, 21, 186, 240, 197, 198, 240, 21, 124, 146, 106, 
			198, 240, 106, 197, 240, 205, 197, 146, 198, 146, 57, 161, 240, 198, 49, 131, 
			146, 68, 240, 124, 124, 106, 20, 240, 124, 49, 198, 240, 20, 197, 240, 21, 
			198, 146, 15, 146, 102, 240, 124, 49, 198, 240, 20, 197, 240, 124, 205, 197, 
			240, 21, 57, 124, 124, 101, 24, 124, 240, 15, 212, 106, 131, 197, 106, 64, 
			240, 106, 186, 197, 36		};

		internal static Byte[] LEMsg2 = new Byte[] {
			244, 179, 205, 197, 146, 198, 212, 15, 106, 197, 20, 205, 146, 240, 124, 106, 
			197, 15, 240, 106, 197, 20, 240, 3, 15, 197, 101, 244, 106, 124, 131, 205, 
			146, 205, 49, 197, 102, 244, 2, 2, 2, 3, 124, 124, 21, 44, 240, 205, 197, 
			146, 198, 146, 57, 124, 240, 102, 212, 146, 101, 106, 124, 15, 15, 197, 101, 
			240, 124, 49, 198, 240, 124, 21, 212, 49, 101, 106, 186, 64, 240, 197, 198, 
			240, 124, 57, 146, 101, 124, 57, 240, 186, 197, 122, 240, 20, 146, 240, 122, 
			64, 64, 212, 49, 240, 124, 199, 240, 57, 102, 186, 197, 2, 240, 124, 2, 
			240, 123, 124, 21, 212, 101, 240, 122, 205, 212, 240, 205, 120, 240, 244, 179, 
			3, 21, 124, 106, 186, 198, 212, 124, 86, 240, 20, 197, 240, 205, 197, 21, 
			146, 106, 212, 64, 15, 197, 75, 3, 240, 101, 146, 64, 197, 198, 44, 240, 
			124, 102, 146, 20, 240, 64, 102, 124, 49, 240, 124, 49, 198, 240, 124, 124, 
			21, 240, 124, 21, 212, 124, 102, 64, 240, 205, 197, 146, 198, 146, 57, 161, 
			240, 198, 49, 131, 146, 68, 240, 124, 49, 198, 240, 20, 197, 240, 21, 205, 
			197, 146, 198, 101, 146, 106, 198, 21, 124, 106, 240, 124, 49, 198, 240, 205, 
			197, 240, 205, 197, 146, 198, 212, 15, 106, 197, 20, 205, 146, 240, 124, 106, 
			197, 15, 240, 106, 197, 86, 240, 244, 33, 3		};

		/// <summary>
		/// Digit table indexed by a nibble value 0..15; Hex reads it once per output digit,
		/// starting from the lowest nibble.
		/// </summary>
		internal static Char[] HexTab = new Char[16] {
			'0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 
			'A', 'B', 'C', 'D', 'E', 'F'
		};

		internal static Char[] sm = new Char[8] {
			'0', '1', '2', '3', '4', '5', '6', '7'
		};
		/// <summary>
		/// Vowel pool that InventPassword draws from with SecureRandom(6), so all six entries are
		/// reachable.
		/// </summary>
		internal static Char[] sn = new Char[6] { 'a', 'e', 'i', 'o', 'u', 'y' };
		/// <summary>
		/// Consonant pool of 20 letters; InventPassword puts one of these before each vowel it
		/// draws.
		/// </summary>
		internal static Char[] so = new Char[20] {
			'b', 'c', 'd', 'f', 'g', 'h', 'j', 'k', 'l', 'm', 
			'n', 'p', 'q', 'r', 's', 't', 'v', 'w', 'x', 'z'
		};

		/// <summary>
		/// Process-wide static flag. AbortAnyFileCopying sets it to true, and nothing in this class
		/// sets it back to false.
		/// </summary>
		internal static bool CopyFileAbort;

		/// <summary>
		/// State passed by ref through the recursive folder walks. FCnt keeps growing across every
		/// folder visited, DosErr holds the last FindFirst/FindNext result, and only
		/// FillFileListAndSize writes to SL.
		/// </summary>
		internal struct TScanData
		{
			public TScanFilesFeedback Feedback;
			public TStringList SL;
			public Boolean SubDirs;
			public Int32 FCnt;
			public Int32 DosErr;
		}

		/// <summary>
		/// Must run directly after the I/O call it guards, before another call replaces the pending
		/// IOResult; callers rely on the exception to leave the method early.
		/// </summary>
		private static void IOCheck()
		{
			Int32 err = DelphiSystem.IOResult();
			if (err != 0) throw new System.IO.IOException("I/O error " + err);
		}

		/// <summary>
		/// Reads four random bytes as an unsigned 32-bit value and returns it modulo Range, so the
		/// result lies in 0..Range-1 and Range must be positive. Example: bytes that give
		/// 1000000007 with Range 6 yield 1000000007 % 6 = 5.
		/// </summary>
		private static Int32 SecureRandom(Int32 Range)
		{
			Byte[] buf = new Byte[4];
			using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
			{
				rng.GetBytes(buf);
			}
			return (Int32)(BitConverter.ToUInt32(buf, 0) % (UInt32)Range);
		}

		/// <summary>
		/// Trims only the space character from both ends, using 1-based indexes: i ends on the
		/// first nonblank and LastPos on the last nonblank. Tabs are kept. Example: "  ab " gives i
		/// = 3 and LastPos = 4, so Substring(2, 2) = "ab". Null or empty input returns "".
		/// </summary>
		internal static String StripLTBlanks(String Instring)
		{
			Int32 i;
			Int32 LastPos;
			// scan from left to right until 1st nonblank char;
			String StripLTBlanks = "";
			if (Instring?.Length > 0)
			{
				// The left scan stops at Length without passing it, so an all-blank string leaves
				// i = Length; the comparisons below detect that case.
				i = 1;
				while (i < Instring?.Length && Instring[i - 1] == ' ') i++;
				LastPos = Instring?.Length ?? 0;
				while (LastPos > 1 && Instring[LastPos - 1] == ' ') LastPos--;
				// LastPos serves only for the detection of possible 
				// blank-filled or empty else-strings 
				if (LastPos < i) // string empty or containing only blanks 
				{
					StripLTBlanks = "";
				}
				else if (LastPos == i && Instring[i - 1] == ' ')
				{
					// Reached when both scans stop on the same single character and it is blank,
					// for example the input " ", where i = LastPos = 1.
					StripLTBlanks = "";
				}
				else
				{
					StripLTBlanks = Instring.Substring(i - 1, (LastPos - i + 1));
				}
			}
			// nonempty string
			return StripLTBlanks;
		}

		/// <summary>
		/// Keeps the folder part and cuts the file name at its first '.', so later dots are dropped
		/// too. Example: "C:\d.x\a.b.c" becomes "C:\d.x\a". A name with no dot comes back
		/// unchanged.
		/// </summary>
		public static String StripExtension(String FName)
		{
			Int32 i;
			String StripExtension;
			String FP = SysUtils.ExtractFilePath(FName);
			String FN = SysUtils.ExtractFileName(FName);
			i = DelphiSystem.Pos(".", FN);
			if (i > 0) FN = FN.Remove(i - 1, Math.Min(255, FN.Length - i + 1));
			StripExtension = FP + FN;
			return StripExtension;
		}

		/// <summary>
		/// Skips leading blanks, accepts one optional sign, then adds up decimal digits until the
		/// first non-digit, and steps Idx back onto that character. Example: " -42x" with Idx = 1
		/// returns -42 and leaves Idx = 5, pointing at 'x'. Empty input returns 0 and leaves Idx
		/// unchanged.
		/// </summary>
		internal static Int32 ScanDecimal(String Instring, ref Int32 Idx)
		{
			// Idx points to 1st char of the string to be scanned; on output
			// Idx points 1 pos after the 1st scanned position
			// Function returns the value of the scanned decimal number
			Int32 erg;
			Char c;
			Int32 cd;
			Boolean Finished;
			Int32 RetVal;
			erg = 0;
			if (Instring?.Length > 0)
			{
				Finished = false;
				while (Idx < Instring?.Length && Instring[Idx - 1] == ' ') Idx++;
				Boolean sgn = false;
				if (Instring[Idx - 1] == '-')
				{
					Idx++; sgn = true;
				}
				else if (Instring[Idx - 1] == '+') Idx++;
				while (Idx <= Instring?.Length && !Finished)
				{
					c = Char.ToUpper(Instring[Idx - 1]);
					Idx++;
					// Subtracting the code of '0' maps only the characters '0'..'9' to 0..9; every
					// other character falls outside that range and ends the scan.
					cd = (Int32)c - 48;
					if (cd <= 9 && cd >= 0)
					{
						erg = 10 * erg + cd;
					}
					else
					{
						Finished = true;
						Idx--;
					}
				}
				if (sgn) erg = -erg;
			}
			RetVal = erg;
			return RetVal;
		}

		/// <summary>
		/// Runs a state machine over characters from Idx. Each character that is accepted,
		/// including leading blanks and the sign, is added to NumString, with ',' stored as '.'. On
		/// a clean end (state 9), NumString is parsed with the invariant culture. An error state
		/// returns 0. Example: "3,5 x" with DecPChar = 2 and Idx = 1 collects "3.5", stops at the
		/// blank, and returns 3.5 with Idx = 4.
		/// </summary>
		internal static Double ScanFPNum(String Instring, Boolean AllowExp, 
			Int32 DecPChar, ref Int32 Idx)
		{
			double ScanFPNum = 0;
			Int32 ExpVal = 0;
			Int32 CurSt;
			Int32 NewSt;
			Char TokenChar;
			String NumString;
			String ExpString;
			
			CurSt = 1; 
			NewSt = -1;
			// DecPChar = 0; no separate decimal point char 
			// DecPChar = 1; decimal point '.' 
			// DecPChar = 2; decimal point ',' 
			// DecPChar = 3; no separate decimal point char but
			//               both options ',' and '.' are allowed 
			// CurSt = 1; start or after blank 
			// CurSt = 2; after +- 
			// CurSt = 3; within decimal string 
			// CurSt = 4; after '.' or ',' 
			// CurSt = 5; within fraction - decimal string 
			// CurSt = 6; after E or e 
			// CurSt = 7; after E+ E- e+ e- 
			// CurSt = 8; decimal exponent string 
			// CurSt = 9 Finished 
			// CurSt = -1 Error 
			NumString = ""; // in this string we collect the characters of our FP number
			ExpString = "";
			while (CurSt > 0 && CurSt != 9) {
				// Past the end, 'Z' is fed in as a sentinel; it ends states 3 to 8 and errors
				// states 1 and 2, so the loop always ends.
				TokenChar = (Instring?.Length ?? 0) >= Idx ? char.ToUpper(Instring[Idx - 1]) : 'Z';
				Idx++;
				switch (CurSt)
				{
					case 0: break;
					case 1:
						// In state 1 the number may begin with the decimal separator, but an 'E'
						// here is an error, so no number can start with its exponent.
						if (DecPChar == 1 && TokenChar == '.' || (DecPChar == 2 && TokenChar == ',' || DecPChar == 3 && (TokenChar == ',' || TokenChar == '.')))
						{ NewSt = 4; }
						else if (TokenChar < 48)
						{
							switch (TokenChar)
							{
								case (Char)32:
									NewSt = 1;
									break;
								case (Char)43:
									NewSt = 2;
									break;
								case (Char)45:
									NewSt = 2;
									break;
								default:
									NewSt = -1;
									break;
							}
						}
						else if (((UInt32)(TokenChar - 48)) < 10)
						{
							NewSt = 3;
						}
						else if (TokenChar == 'E')
						{
							NewSt = -1;
						}
						else
							NewSt = -1;
						break;
					case 2:
						if (DecPChar == 1 && TokenChar == '.' || (DecPChar == 2 && TokenChar == ',' || DecPChar == 3 && (TokenChar == ',' || TokenChar == '.')))
						{ NewSt = 4; }
						else if (TokenChar < 48)
						{
							switch (TokenChar)
							{
								case (Char)32:
									NewSt = -1;
									break;
								case (Char)43:
									NewSt = -1;
									break;
								case (Char)45:
									NewSt = -1;
									break;
								default:
									NewSt = -1;
									break;
							}
						}
						else if (((UInt32)(TokenChar - 48)) < 10)
						{
							NewSt = 3;
						}
						else if (TokenChar == 'E')
						{
							NewSt = -1;
						}
						else
							NewSt = -1;
						break;
					case 3:
						if (DecPChar == 1 && TokenChar == '.' || (DecPChar == 2 && TokenChar == ',' || DecPChar == 3 && (TokenChar == ',' || TokenChar == '.')))
						{ NewSt = 4; }
						else if (TokenChar < 48)
						{
							switch (TokenChar)
							{
								case (Char)32:
									NewSt = 9;
									break;
								case (Char)43:
									NewSt = 9;
									break;
								case (Char)45:
									NewSt = 9;
									break;
								default:
									NewSt = 9;
									break;
							}
						}
						else if (((UInt32)(TokenChar - 48)) < 10)
						{
							NewSt = 3;
						}
						else if (TokenChar == 'E')
						{
							// 'E' starts an exponent only when AllowExp is true; otherwise it ends
							// the number, and the 'E' is left for the caller.
							if (AllowExp)
							{
								NewSt = 6;
							}
							else
								NewSt = 9;
						}
						else
						{
							NewSt = 9;
						}
						break;
					case 4:
						if (DecPChar == 1 && TokenChar == '.' || (DecPChar == 2 && TokenChar == ',' || DecPChar == 3 && (TokenChar == ',' || TokenChar == '.')))
						{ NewSt = -1; }
						else if (TokenChar < 48)
						{
							switch (TokenChar)
							{
								case (Char)32:
									NewSt = 9;
									break;
								case (Char)43:
									NewSt = 9;
									break;
								case (Char)45:
									NewSt = 9;
									break;
								default:
									NewSt = 9;
									break;
							}
						}
						else if (((UInt32)(TokenChar - 48)) < 10)
						{
							NewSt = 5;
						}
						else if (TokenChar == 'E')
						{
							if (AllowExp)
							{
								NewSt = 6;
							}
							else
								NewSt = 9;
						}
						else
						{
							NewSt = 9;
						}
						break;
					case 5:
						if (DecPChar == 1 && TokenChar == '.' || (DecPChar == 2 && TokenChar == ',' || DecPChar == 3 && (TokenChar == ',' || TokenChar == '.')))
						{ NewSt = -1; }
						else if (TokenChar < 48)
						{
							switch (TokenChar)
							{
								case (Char)32:
									NewSt = 9;
									break;
								case (Char)43:
									NewSt = 9;
									break;
								case (Char)45:
									NewSt = 9;
									break;
								default:
									NewSt = 9;
									break;
							}
						}
						else if (((UInt32)(TokenChar - 48)) < 10)
						{
							NewSt = 5;
						}
						else if (TokenChar == 'E')
						{
							if (AllowExp)
							{
								NewSt = 6;
							}
							else
								NewSt = 9;
						}
						else
						{
							NewSt = 9;
						}
						break;
					case 6:
						if (DecPChar == 1 && TokenChar == '.' || (DecPChar == 2 && TokenChar == ',' || DecPChar == 3 && (TokenChar == ',' || TokenChar == '.')))
						{ NewSt = -1; }
						else if (TokenChar < 48)
						{
							switch (TokenChar)
							{
								case (Char)32:
									NewSt = -1;
									break;
								case (Char)43:
									NewSt = 7;
									break;
								case (Char)45:
									NewSt = 7;
									break;
								default:
									NewSt = -1;
									break;
							}
						}
						else if (((UInt32)(TokenChar - 48)) < 10)
						{
							// The first exponent digit starts ExpString; exponent signs are never
							// added to it, so ExpVal is always the exponent's magnitude.
							NewSt = 8; ExpString = (Convert.ToString(TokenChar).ToCharArray())[0].ToString();
						}
						else if (TokenChar == 'E')
						{
							NewSt = -1;
						}
						else
							NewSt = 9;
						break;
					case 7:
						if (DecPChar == 1 && TokenChar == '.' || (DecPChar == 2 && TokenChar == ',' || DecPChar == 3 && (TokenChar == ',' || TokenChar == '.')))
						{ NewSt = -1; }
						else if (TokenChar < 48)
						{
							switch (TokenChar)
							{
								case (Char)32:
									NewSt = -1;
									break;
								case (Char)43:
									NewSt = -1;
									break;
								case (Char)45:
									NewSt = -1;
									break;
								default:
									NewSt = -1;
									break;
							}
						}
						else if (((UInt32)(TokenChar - 48)) < 10)
						{
							NewSt = 8; ExpString = (Convert.ToString(TokenChar).ToCharArray())[0].ToString();
						}
						else if (TokenChar == 'E')
						{
							NewSt = -1;
						}
						else
							NewSt = 9;
						break;
					case 8:
						if (DecPChar == 1 && TokenChar == '.' || (DecPChar == 2 && TokenChar == ',' || DecPChar == 3 && (TokenChar == ',' || TokenChar == '.')))
						{ NewSt = 9; }
						else if (TokenChar < 48)
						{
							switch (TokenChar)
							{
								case (Char)32:
									NewSt = 9;
									break;
								case (Char)43:
									NewSt = 9;
									break;
								case (Char)45:
									NewSt = 9;
									break;
								default:
									NewSt = 9;
									break;
							}
						}
						else if (((UInt32)(TokenChar - 48)) < 10)
						{
							NewSt = 8; ExpString += (Convert.ToString(TokenChar).ToCharArray())[0].ToString();
						}
						else if (TokenChar == 'E')
						{
							NewSt = 9;
						}
						else
							NewSt = 9;
						break;
				}
				CurSt = NewSt;
				if (CurSt > 0 && CurSt != 9)
						{
						if (TokenChar == ',') TokenChar = '.';
						// The exponent read so far is parsed again for each accepted character.
						// When it has too many digits for Int32, Int32.MaxValue is used so that
						// the next check fails.
						if ((ExpString?.Length ?? 0) > 0 && !Int32.TryParse(ExpString, out ExpVal)) ExpVal = Int32.MaxValue;
						// When the exponent grows past 4200, its remaining digits are no longer
						// added to NumString. Example: "1E5000" collects "1E500".
						if (Math.Abs(ExpVal) <= 4200)
						NumString += (Convert.ToString(TokenChar).ToCharArray())[0].ToString();
					}
				}
			if (CurSt == 9)
			{
				NumString = NumString == null ? "" : NumString;
				// An 'E' with no exponent digits after it, as in "12Em", is dropped with its sign, so
				// the mantissa is read.
				NumString = NumString.TrimEnd('+', '-').TrimEnd('E');
				// Appends "0" after a trailing separator, so "5." is parsed as "5.0" and "." alone
				// gives 0.
				if (NumString.Length > 0) if (NumString[NumString.Length - 1] == '.') NumString = NumString + "0";
				// If parsing fails, TryParse sets ScanFPNum to 0 and its return value is not
				// checked, so the result is 0.
				Double.TryParse(NumString, NumberStyles.Float, CultureInfo.InvariantCulture, out ScanFPNum);
			}
			Idx--;
			// ended because of error detection at pos P[IDX], but we want IDX  
			// to point to the first nonprocessed character following the 
			// accepted FP-number in the output;
			if (ScanFPNum > GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble) ScanFPNum = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble; if (ScanFPNum < -GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble) ScanFPNum = -GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
			return ScanFPNum;
		}

		/// <summary>
		/// Clamps places to 1..8 and prints exactly that many low nibbles in uppercase, most
		/// significant first. Example: Hex(255, 4) = "00FF", and Hex(0x1234, 2) = "34". The shift
		/// keeps the sign bits, so Hex(-1, 8) = "FFFFFFFF".
		/// </summary>
		internal static String Hex(Int32 innum, Byte places)
		{
			String Hex;
			UInt16 q;
			UInt16 PL = (UInt16)places;
			Int32 num;
			String OutString = "";
			if (places > 8) PL = 8;
			if (places < 1) PL = 1;
			num = innum;
			q = PL;
			if (q >= 1)
			{
				do
				{
					OutString = HexTab[num & 15] + OutString;
					num >>= 4; q--;
				}
				while (q != 0);
			}
			Hex = OutString;
			return Hex;
		}

		public static void AbortAnyFileCopying()
		{
			CopyFileAbort = true;
		}

		/// <summary>
		/// Reads one character at a time, and every character up to code 32 (space, tab, CR, LF)
		/// counts as a separator. The separator after a word is consumed as well. At end of file,
		/// or when only blanks remain, the result is "".
		/// </summary>
		public static String ReadNextWordInTextFile(Text FVar)
		{
			Char NextChar;
			String ReadNextWordInTextFile = "";
			NextChar = ' ';
			// skip blanks; every char <= #32 counts as a blank
			while (NextChar <= 32 && !(FVar.Eof()))
				NextChar = FVar.ReadWideChar();
			while (NextChar > 32)
			{
				ReadNextWordInTextFile += NextChar;
				if (FVar.Eof()) break;
				NextChar = FVar.ReadWideChar();
			}
			return ReadNextWordInTextFile;
		}

		/// <summary>
		/// The mask 1+2+4+8+16+32 matches read-only, hidden, system, volume-label, directory and
		/// archive entries, so a folder name also matches and its reported Size is returned. With
		/// wildcards, the size of the first match is returned.
		/// </summary>
		public static Int32 GetFileSize(string FileName)
		{
			// finding filesize function;
			// returns -1 for non existing files
			Int32 GetFileSize;
			TSearchRec sr = new TSearchRec();
			if (SysUtils.FindFirst(SysUtils.ExpandFileName(FileName), ((byte)(1 + 2 + 4 + 8 + 16 + 32)), ref sr) == 0)
			{
				GetFileSize = sr.Size;
			}
			else
			{
				GetFileSize = -1;
			}
			// FindClose runs whether or not FindFirst succeeded.
			SysUtils.FindClose(ref sr);
			return GetFileSize;
		}

		/// <summary>
		/// Deletes recursively through .NET. Any exception turns into a return of the input path,
		/// and Directory.Delete may already have removed part of the tree by then. An empty result
		/// means success.
		/// </summary>
		public static String DelDirTree(String path)
		{
			// delete a directory tree and return the error path
			// path is deleted unless error while deleting
			String DelDirTree = "";
			try
			{
				System.IO.Directory.Delete(SysUtils.MapFileName(path), true);
			}
			catch (Exception)
			{
				DelDirTree = path;
			}
			return DelDirTree;
		}

		/// <summary>
		/// Tests whether the folder can be written by creating and then erasing a test file with a
		/// fixed name. Dir must not be empty, since its last character is read before anything
		/// else.
		/// </summary>
		public static Boolean DirIsReadOnly(String Dir)
		{
			if (Dir[(Dir?.Length ?? 0) - 1] != '\\')
				{ Dir = Dir + "\\"; }
			Boolean DirIsReadOnly;
			Text FVar = null;
			DelphiSystem.AssignFile(ref FVar, Dir + "$%$LO%$.$$$");
			DelphiSystem.Rewrite(FVar);
			// A failed Rewrite is detected only through IOResult, and that failure alone marks the
			// folder as read-only.
			if (DelphiSystem.IOResult() == 0)
			{
				DelphiSystem.CloseFile(FVar);
				// A failure when closing throws instead of returning a result, so the test file is
				// then not erased.
				IOCheck();
				DelphiSystem.Erase(ref FVar);
				DirIsReadOnly = false;
			}
			else
			{
				DirIsReadOnly = true;
			}
			return DirIsReadOnly;
		}

		/// <summary>
		/// Drive is 0-based: 65 + Drive turns 0 into 'A' and 2 into 'C', the same numbering that
		/// ExtractDrive returns. Any exception while writing, closing or erasing the test file at
		/// the drive root returns true.
		/// </summary>
		public static Boolean DiskIsReadOnly(Byte Drive)
		{
			Boolean DiskIsReadOnly;
			Text FVar = null;
			DelphiSystem.AssignFile(ref FVar, Convert.ToString(((Char)(65 + Drive))).ToCharArray()[0].ToString() + ":\\$%$LO%$.$$$");
			// Any IO error raised while writing the test file is caught
			// below and marks the disk as read-only
			try
			{
				DelphiSystem.Rewrite(FVar);
				IOCheck();
				DelphiSystem.CloseFile(FVar);
				IOCheck();
				DelphiSystem.Erase(ref FVar);
				DiskIsReadOnly = false;
			}
			catch (Exception)
			{
				DiskIsReadOnly = true;
			}
			return DiskIsReadOnly;
		}

		/// <summary>
		/// After lower-casing and trimming blanks, a path counts as a root only if it has at most
		/// three characters with ":\" at index 1. So "c:\" is a root, while "c:" and "c:\x" are
		/// not.
		/// </summary>
		public static Boolean IsRootDir(String path)
		{
			Boolean IsRootDir = false;
			path = StripLTBlanks(SysUtils.LowerCase(path));
			if ((path?.Length ?? 0) <= 3 && path.IndexOf(":\\") + 1 == 2)
			{
				IsRootDir = true; return IsRootDir;
			}
			return IsRootDir;
		}

		public static String StripPath(String FName)
		{
			return SysUtils.ExtractFileName(FName);
		}

		/// <summary>
		/// Returns how many files were actually deleted. Names starting with '.', volume labels
		/// (attribute 8) and directories (16) are skipped, and a failed DeleteFile is not counted.
		/// Each name is joined to the folder part of FileMask.
		/// </summary>
		public static Int32 DeleteFiles(String FileMask)
		{
			Int32 DeleteFiles = 0;
			TSearchRec sr = new TSearchRec();
			try
			{
				if (SysUtils.FindFirst(SysUtils.ExpandFileName(FileMask), ((byte)(1 + 2 + 4 + 8 + 16 + 32)), ref sr) == 0)
				{
					do
					{
						if (sr.Name[0] != '.' && (sr.Attr & 8) != 8 && (sr.Attr & 16) != 16 && SysUtils.DeleteFile(SysUtils.ExtractFilePath(FileMask) + sr.Name))
							DeleteFiles++;
					}
					while (SysUtils.FindNext(ref sr) == 0);
				}
			}
			finally
			{
				SysUtils.FindClose(ref sr);
			}
			return DeleteFiles;
		}

		/// <summary>
		/// Clamps the length to 4..14. An odd length starts with a vowel, followed by IM/2 - 1
		/// consonant-vowel pairs. Two zero-padded digits (00..99) are then inserted at index min(6,
		/// length), so the result always has exactly IM characters. Example: 10 gives eight letters
		/// with the digits placed after the sixth.
		/// </summary>
		public static String InventPassword(Int32 NrChars)
		{
			String InventPassword;
			Int32 i;
			Int32 IM;
			String S1;
			IM = NrChars; if (IM > 14) IM = 14; if (IM < 4) IM = 4;
			if (IM % 2 == 1)
			{
				S1 = (Convert.ToString(sn[1 + SecureRandom(6) - 1]).ToCharArray())[0].ToString();
			}
			else
			{
				S1 = "";
			}
			for (i = 1; i <= IM / 2 - 1; i++)
			{
				S1 += (Convert.ToString(so[1 + SecureRandom(20) - 1]).ToCharArray())[0].ToString();
				S1 += (Convert.ToString(sn[1 + SecureRandom(6) - 1]).ToCharArray())[0].ToString();
			}
			// IM is reused here to hold the two-digit number, since the length is no longer
			// needed.
			IM = SecureRandom(100);
			String digits = IM + "";
			if (IM < 10) digits = "0" + digits;
			S1 = S1.Insert(Math.Min(6, S1.Length), digits);
			InventPassword = S1;
			return InventPassword;
		}

		/// <summary>
		/// Upper-cases the mask and looks in its own folder first. If nothing matches there, it
		/// recurses depth-first into subfolders and stops at the first hit. It returns the
		/// upper-cased folder plus the name found, or "" when nothing matches.
		/// </summary>
		public static String FileDetect(String FileMask)
		{
			Int32 err;
			String FileDetect;
			TSearchRec sr = new TSearchRec();
			FileMask = SysUtils.UpperCase(FileMask);
			String FN = SysUtils.ExtractFileName(FileMask);
			String FP = SysUtils.ExtractFilePath(FileMask);
			FileDetect = "";
			String tmpname;
			err = SysUtils.FindFirst(FileMask, 32, ref sr);
			if (err == 0)
			{
				tmpname = FP + sr.Name; FileDetect = tmpname;
			}
			else
			{
				err = SysUtils.FindFirst(FP + "*.*", 16, ref sr);
				while (err == 0 && (FileDetect?.Length ?? 0) == 0)
				{
					// Only entries whose attribute is exactly 16 are entered, so a folder that
					// also carries other attribute bits is not searched.
					if (sr.Attr == 16 && String.CompareOrdinal(sr.Name, ".") != 0 && String.CompareOrdinal(sr.Name, "..") != 0)
					{
						FileDetect = SyriTia.FileDetect(FP + sr.Name + "\\" + FN);
					}
					err = SysUtils.FindNext(ref sr);
				}
			}
			return FileDetect;
		}

		/// <summary>
		/// Expands the path, keeps the drive prefix, then looks up each component in turn with
		/// FindFirst and replaces it with the cFileName that the lookup reports. When a component
		/// cannot be found, the result becomes the part of the path still unresolved, starting at
		/// that component.
		/// </summary>
		public static String DOSToWinPath(String DOSPath)
		{
			String RetStr;
			Int32 szStrPos;
			TSearchRec dd = new TSearchRec();
			DOSPath = SysUtils.ExpandFileName(DOSPath);
			szStrPos = DOSPath.IndexOf(":") + 1;
			RetStr = DOSPath.Substring(0, szStrPos);
			// Cuts off the drive and the backslash after it, which assumes the expanded path has
			// ":\" right after the drive.
			DOSPath = DOSPath.Remove(0, szStrPos + 1);
			do
			{
				szStrPos = DOSPath.IndexOf("\\") + 1;
				if (szStrPos == 0)
				{
					if (SysUtils.FindFirst(RetStr + "\\" + DOSPath, 16, ref dd) != 0)
					{
						RetStr = DOSPath; break;
					}
				}
				else if (SysUtils.FindFirst(RetStr + "\\" + DOSPath.Substring(0, (szStrPos - 1)), 16, ref dd) != 0)
				{
					RetStr = DOSPath; break;
				}
				RetStr = RetStr + "\\" + dd.FindData.cFileName;
				DOSPath = DOSPath.Substring(szStrPos);
			}
				while (szStrPos != 0);
			return RetStr;
		}

		/// <summary>
		/// Returns the 0-based drive index, 0 for a non-letter, or -1 when the second char is not
		/// ':' (no drive). Path needs at least two chars.
		/// </summary>
		public static Int32 ExtractDrive(String Path)
		{
			Int32 ExtractDrive;
			Char driveLetter;
			if (Path[1] != ':')
			{
				ExtractDrive = -1;
			}
			else
			{
				driveLetter = Char.ToUpper(Path[0]);
				if (driveLetter < 'A' || driveLetter >= 'Z' + 1)
				{
					ExtractDrive = 0;
				}
				else
				{
					// Letters 'A'..'Z' map to 0..25, so "C:" returns 2.
					ExtractDrive = (((Int32)driveLetter) - ((Int32)'A'));
				}
			}
			return ExtractDrive;
		}

		public static Boolean DirEmpty(String DirName)
		{
			// Tests, if DirName is empty (i.e. existing and containing only
			// system entries '.' and '..');
			// returns false,if directory not existing or containing user entries
			Int32 DosError;
			Boolean Empty;
			if ((DirName?.Length ?? 0) > 0)
			{
				if (DirName[(DirName?.Length ?? 0) - 1] != '\\')
				{ 
					DirName = DirName + "\\"; 
				}
			}
			TSearchRec f = new TSearchRec();
			DosError = SysUtils.FindFirst(DirName + "*.*", ((byte)(1 + 2 + 4 + 8 + 16 + 32)), ref f);
			// 3 (path not found): the folder does not exist.
			Empty = DosError != 3;
			while (DosError == 0 & Empty)
			{
				String s = f.Name;
				if ((s?.Length ?? 0) > 0 && String.CompareOrdinal(f.Name, ".") != 0 && String.CompareOrdinal(f.Name, "..") != 0) Empty = false;
				DosError = SysUtils.FindNext(ref f);
			}
			SysUtils.FindClose(ref f);
			return Empty;
		}

		public static Boolean DirExists(String DirName)
		{
			return (System.IO.Directory.Exists(SysUtils.MapFileName(DirName)));
		}

		/// <summary>
		/// On entering each folder, calls Feedback with that folder and the running count. It adds
		/// every matching non-directory as the upper-cased folder plus the name found. Then, if
		/// SubDirs is set, it descends into each subfolder with the same name mask. A folder's
		/// files are always listed before those of its subfolders.
		/// </summary>
		internal static void FillFileListAndSize(ref TScanData d, String FSpec)
		{
			TSearchRec sr = new TSearchRec();
			String DummyDir;
			String DummyFName;
			

			FSpec = SysUtils.UpperCase(FSpec);
			DummyFName = SysUtils.ExtractFileName(FSpec);
			DummyDir = SysUtils.ExtractFilePath(FSpec);
			if (d.Feedback != null)
			{
				d.Feedback(DummyDir, d.FCnt);
			}
			d.DosErr = SysUtils.FindFirst(FSpec, ((byte)(1 + 2 + 4 + 8 + 16 + 32)), ref sr);
			if (d.DosErr == 0)
			{
				do
				{
					if ((sr.Attr & 16) != 16)
					{
						d.SL.Add(DummyDir + sr.Name);
						d.FCnt = d.FCnt + 1;
					}
					d.DosErr = SysUtils.FindNext(ref sr);
				}
				while (d.DosErr == 0);
			}
			SysUtils.FindClose(ref sr);
			if (d.SubDirs)
			{
				// Attribute 16 adds folders to the listing, but plain files still come back, so
				// the Attr test below keeps only folders.
				d.DosErr = SysUtils.FindFirst(DummyDir + "*.*", 16, ref sr);
				if (d.DosErr == 0)
				{
					do
					{
						if ((sr.Attr & 16) == 16 && String.CompareOrdinal(sr.Name, ".") != 0 && String.CompareOrdinal(sr.Name, "..") != 0)
							FillFileListAndSize(ref d, DummyDir + sr.Name + "\\" + DummyFName);
						d.DosErr = SysUtils.FindNext(ref sr);
					}
					while (d.DosErr == 0);
				}
				SysUtils.FindClose(ref sr);
			}
			// if SubDirs
		}

		/// <summary>
		/// Appends to SL without clearing it. When SL is null, nothing is scanned and Feedback is
		/// never called.
		/// </summary>
		public static void ScanFilesToStrList(String FileMask, Boolean SubDirs, 
			TStringList SL, TScanFilesFeedback Feedback)
		{
			TScanData pvt = new TScanData();
			pvt.Feedback = Feedback;
			pvt.SL = SL;
			pvt.SubDirs = SubDirs;
			if (pvt.SL != null)
			{
				pvt.FCnt = 0;
				FillFileListAndSize(ref pvt, FileMask);
			}
		}

		/// <summary>
		/// Makes the same walk and calls Feedback the same way as FillFileListAndSize, but it only
		/// increments FCnt and stores no names.
		/// </summary>
		internal static void AddFileListAndSizes(ref TScanData b, 
			String FSpec)
		{
			TSearchRec sr = new TSearchRec();
			String DummyDir;
			String DummyFName;
			

			FSpec = SysUtils.UpperCase(FSpec);
			DummyFName = SysUtils.ExtractFileName(FSpec);
			DummyDir = SysUtils.ExtractFilePath(FSpec);
			if (b.Feedback != null)
			{
				b.Feedback(DummyDir, b.FCnt);
			}
			b.DosErr = SysUtils.FindFirst(FSpec, ((byte)(1 + 2 + 4 + 8 + 16 + 32)), ref sr);
			if (b.DosErr == 0)
			{
				do
				{
					if ((sr.Attr & 16) != 16)
					{
						b.FCnt = b.FCnt + 1;
					}
					b.DosErr = SysUtils.FindNext(ref sr);
				}
				while (b.DosErr == 0);
			}
			SysUtils.FindClose(ref sr);
			if (b.SubDirs)
			{
				b.DosErr = SysUtils.FindFirst(DummyDir + "*.*", 16, ref sr);
				if (b.DosErr == 0)
				{
					do
					{
						if ((sr.Attr & 16) == 16 && String.CompareOrdinal(sr.Name, ".") != 0 && String.CompareOrdinal(sr.Name, "..") != 0) 
							AddFileListAndSizes(ref b, DummyDir + sr.Name + "\\" + DummyFName);
						b.DosErr = SysUtils.FindNext(ref sr);
					}
					while (b.DosErr == 0);
				}
				SysUtils.FindClose(ref sr);
			}
			// if SubDirs
		}

		/// <summary>
		/// Returns the number of non-directory matches over the whole walk, including subfolders
		/// when SubDirs is set.
		/// </summary>
		public static Int32 CountFiles(String FileMask, Boolean SubDirs, 
			TScanFilesFeedback Feedback)
		{
			TScanData pvt = new TScanData();
			pvt.Feedback = Feedback;
			pvt.SubDirs = SubDirs;
			pvt.FCnt = 0;
			AddFileListAndSizes(ref pvt, FileMask);
			return pvt.FCnt;
		}

		public static String GetSystemDir()
		{
			return System.Environment.SystemDirectory;
		}

		/// <summary>
		/// Environment.GetEnvironmentVariable returns null when TEMP is not set.
		/// </summary>
		public static String GetTempDir()
		{
			// full path of temporary directory
			return System.Environment.GetEnvironmentVariable("TEMP");
		}

		public static String GetEnviroVar(String VarName)
		{
			return System.Environment.GetEnvironmentVariable(VarName);
		}

		/// <summary>
		/// Appends Text plus a line end, opening the file with Append when possible. Any failure of
		/// Append, not only a missing file, switches to Rewrite, which starts the file empty.
		/// </summary>
		public static void AppendToTextFile(String FName, String Text)
		{
			Borland.Delphi.Text f = null;
			DelphiSystem.AssignFile(ref f, FName);
			try
			{
				DelphiSystem.Append(f);
				IOCheck();
			}
			catch (Exception)
			{
				DelphiSystem.Rewrite(f); IOCheck();
			}
			f.WriteWideString(Text, 0).WriteLn();
			IOCheck();
			DelphiSystem.CloseFile(f);
			IOCheck();
		}

		/// <summary>
		/// Uses the same Append-or-Rewrite opening as the overload above, then writes each SL line
		/// in order, checking IOResult after every write.
		/// </summary>
		public static void AppendToTextFile(String FName, TStringList SL)
		{
			Int32 i, imax;
			Text f = null;
			DelphiSystem.AssignFile(ref f, FName);
			try
			{
				DelphiSystem.Append(f);
				IOCheck();
			}
			catch (Exception)
			{
				DelphiSystem.Rewrite(f); IOCheck();
			}
			for (i = 1, imax = SL.Count; i <= imax; i++)
			{
				f.WriteWideString(SL.get_Strings(i - 1), 0).WriteLn(); IOCheck();
			}
			DelphiSystem.CloseFile(f);
			IOCheck();
		}

		/// <summary>
		/// FVar must already be assigned. The method resets to the start, reads and throws away
		/// each line, then resets again so the caller gets the file back positioned at the start.
		/// </summary>
		public static Int32 CountLinesInTextFile (Text FVar)
		{
			DelphiSystem.Reset(FVar); IOCheck();
			int LineCount = 0;
			while (!(FVar.Eof()))
			{
				String l = FVar.ReadWideString();
				FVar.ReadLn();
				IOCheck();
				LineCount++;
			}
			DelphiSystem.Reset(FVar); IOCheck();
			return LineCount;
		}

		/// <summary>
		/// Opens the file, lets the Text overload count the lines, then closes it; a missing file
		/// raises through IOCheck.
		/// </summary>
		public static Int32 CountLinesInTextFile(string FName)
		{
			Int32 CountLinesInTextFile;
			Text FVar = null;
			DelphiSystem.AssignFile(ref FVar, FName);
			DelphiSystem.Reset(FVar); 
			IOCheck();
			CountLinesInTextFile = SyriTia.CountLinesInTextFile(FVar);
			DelphiSystem.CloseFile(FVar);
			IOCheck();
			return CountLinesInTextFile;
		}

		/// <summary>
		/// Returns 0 on success, -4 when the comment line contains a line feed, -1 or -2 when the
		/// feature or object count is not an integer, and -3 when a flag word is not TRUE or FALSE.
		/// A -1 overwrites an earlier -4. The four flags are set to false only when both counts
		/// were read without error. Example: the flag line "true false TRUE" gives ClInf true,
		/// NamFeat false, NamObj true and NominalVars false.
		/// </summary>
		public static Int32 ReadHeaderOfASC(String FName, ref String Comment, ref Int32 NFeat,
			ref Int32 NObj, ref Boolean ClInf, ref Boolean NamFeat, ref Boolean NamObj,
			ref Boolean NominalVars)
		{
			// Reads header of an ASC data set. ClInf, NamFeat, NamObj and
			// NominalVars are assumed to be false if not foreseen in the file. If the header
			// is invalid, an appropriate error code different from 0 is returned;
			Int32 ReadHeaderOfASC = 0;
			Text Headerfile = null;
			DelphiSystem.AssignFile(ref Headerfile, FName);
			DelphiSystem.Reset(Headerfile);
			IOCheck();
			Comment = Headerfile.ReadWideString();
			Headerfile.ReadLn();
			IOCheck();
			if (DelphiSystem.Pos("\n", Comment) > 0) ReadHeaderOfASC = -4;
			try
			{
				NFeat = Headerfile.ReadInteger();
				Headerfile.ReadLn();
				IOCheck();
			}
			catch (Exception)
			{
				ReadHeaderOfASC = -1;
			}
			// reading NFeat is protected not to raise exception but to return
			// -1 for an invalid header;
			if (ReadHeaderOfASC == 0)
			{
				try
				{
					// the following operation ends with LF  and so the pointer
					// points to the 1st element of the line containg the values:
					NObj = Headerfile.ReadInteger();
					Headerfile.ReadLn();
					IOCheck();
				}
				catch (Exception)
				{
					ReadHeaderOfASC = -2;
				}
			}
			if (ReadHeaderOfASC == 0)
			{
				// defaults
				ClInf = false;
				NamFeat = false;
				NamObj = false;
				NominalVars = false;
				// The fourth line holds the flags. Tabs become spaces, and each word is matched as
				// a prefix, then removed (4 or 5 characters) before the next word is checked.
				String HeaderLine = Headerfile.ReadWideString();
				Headerfile.ReadLn();
				IOCheck();
				HeaderLine = EvraNix.Units.EvraNix.ReplaceCharInString(HeaderLine, '\t', ' ');
				HeaderLine = StripLTBlanks(SysUtils.UpperCase(HeaderLine));
				if (HeaderLine.StartsWith("TRUE", StringComparison.Ordinal))
				{
					ClInf = true;
				}
				else if (HeaderLine.StartsWith("FALSE", StringComparison.Ordinal))
				{
					ClInf = false;
				}
				else
				{
					ReadHeaderOfASC = -3;
				}
				if (ReadHeaderOfASC == 0)
				{
					if (ClInf)
					{
						HeaderLine = HeaderLine.Remove(0, 4);
					}
					else
					{
						HeaderLine = HeaderLine.Remove(0, 5);
					}
					HeaderLine = StripLTBlanks(HeaderLine);
					if (HeaderLine.StartsWith("TRUE", StringComparison.Ordinal))
					{
						NamFeat = true;
					}
					else if (HeaderLine.StartsWith("FALSE", StringComparison.Ordinal))
					{
						NamFeat = false;
					}
					else
					{
						ReadHeaderOfASC = -3;
					}
					if (ReadHeaderOfASC == 0)
					{
						if (NamFeat)
						{
							HeaderLine = HeaderLine.Remove(0, 4);
						}
						else
						{
							HeaderLine = HeaderLine.Remove(0, 5);
						}
						HeaderLine = StripLTBlanks(HeaderLine);
						if (HeaderLine.StartsWith("TRUE", StringComparison.Ordinal))
						{
							NamObj = true;
						}
						else if (HeaderLine.StartsWith("FALSE", StringComparison.Ordinal))
						{
							NamObj = false;
						}
						else
						{
							ReadHeaderOfASC = -3;
						}
						if (ReadHeaderOfASC == 0)
						{
							if (NamObj)
							{
								HeaderLine = HeaderLine.Remove(0, 4);
							}
							else
							{
								HeaderLine = HeaderLine.Remove(0, 5);
							}
							HeaderLine = StripLTBlanks(HeaderLine);
							if (HeaderLine.StartsWith("TRUE", StringComparison.Ordinal))
							{
								// optional 4th entry: use nominal variables?
								// if not existing, NominalVars = false set as default;
								NominalVars = true;
							}
						}
					}
				}
			}
			DelphiSystem.CloseFile(Headerfile);
			IOCheck();
			return ReadHeaderOfASC;
		}

		/// <summary>
		/// Same layout as the file overload, read through the stream helpers. After each count,
		/// ReadLnStream consumes the rest of its line. A count that is not numeric sets no -1 or -2
		/// code, tabs are not replaced, and NominalVars is never reset to false.
		/// </summary>
		public static Int32 ReadHeaderOfASC(TStream InStream, ref String Comment, ref Int32 NFeat,
			ref Int32 NObj, ref Boolean ClInf, ref Boolean NamFeat, ref Boolean NamObj,
			ref Boolean NominalVars)
		{
			// Reads header of an ASC data set. ClInf, NamFeat and NamObj are
			// assumed to be false if not foreseen in stream. If the header is invalid,
			// an appropriate error code different from 0 is returned;
			Int32 ReadHeaderOfASC = 0;
			bool EOFSIGN = false; string HeaderLine;
			Comment = GARLETOR_streams.Units.GARLETOR_streams.ReadLnStream(InStream, ref EOFSIGN, 0);
			if (DelphiSystem.Pos("\n", Comment) > 0) ReadHeaderOfASC = -4;
			NFeat = GARLETOR_streams.Units.GARLETOR_streams.ScanStreamDecimal(InStream);
			HeaderLine = GARLETOR_streams.Units.GARLETOR_streams.ReadLnStream(InStream, ref EOFSIGN, 0);
			if (ReadHeaderOfASC == 0)
			{
				NObj = GARLETOR_streams.Units.GARLETOR_streams.ScanStreamDecimal(InStream);
				HeaderLine = GARLETOR_streams.Units.GARLETOR_streams.ReadLnStream(InStream, ref EOFSIGN, 0);
			}
			if (ReadHeaderOfASC == 0)
			{
				// defaults
				ClInf = false;
				NamFeat = false;
				NamObj = false;
				HeaderLine = GARLETOR_streams.Units.GARLETOR_streams.ReadLnStream(InStream, ref EOFSIGN, 0);
				HeaderLine = StripLTBlanks(SysUtils.UpperCase(HeaderLine));
				if (HeaderLine.StartsWith("TRUE", StringComparison.Ordinal))
				{
					ClInf = true;
				}
				else if (HeaderLine.StartsWith("FALSE", StringComparison.Ordinal))
				{
					ClInf = false;
				}
				else
				{
					ReadHeaderOfASC = -3;
				}
				if (ReadHeaderOfASC == 0)
				{
					if (ClInf)
					{
						HeaderLine = HeaderLine.Remove(0, 4);
					}
					else
					{
						HeaderLine = HeaderLine.Remove(0, 5);
					}
					HeaderLine = StripLTBlanks(HeaderLine);
					if (HeaderLine.StartsWith("TRUE", StringComparison.Ordinal))
					{
						NamFeat = true;
					}
					else if (HeaderLine.StartsWith("FALSE", StringComparison.Ordinal))
					{
						NamFeat = false;
					}
					else
					{
						ReadHeaderOfASC = -3;
					}
					if (ReadHeaderOfASC == 0)
					{
						if (NamFeat)
						{
							HeaderLine = HeaderLine.Remove(0, 4);
						}
						else
						{
							HeaderLine = HeaderLine.Remove(0, 5);
						}
						HeaderLine = StripLTBlanks(HeaderLine);
						if (HeaderLine.StartsWith("TRUE", StringComparison.Ordinal))
						{
							NamObj = true;
						}
						else if (HeaderLine.StartsWith("FALSE", StringComparison.Ordinal))
						{
							NamObj = false;
						}
						else
						{
							ReadHeaderOfASC = -3;
						}
						if (ReadHeaderOfASC == 0)
						{
							if (NamObj)
							{
								HeaderLine = HeaderLine.Remove(0, 4);
							}
							else
							{
								HeaderLine = HeaderLine.Remove(0, 5);
							}
							HeaderLine = StripLTBlanks(HeaderLine);
							if (HeaderLine.StartsWith("TRUE", StringComparison.Ordinal))
							{
								// optional 4th entry: use nominal variables?
								NominalVars = true;
							}
						}
					}
				}
			}
			return ReadHeaderOfASC;
		}

		/// <summary>
		/// Adds Ext only when FName has no extension, with or without a leading dot in Ext.
		/// Example: "data" with "asc" becomes "data.asc", while "data.txt" is returned unchanged.
		/// An empty Ext also leaves FName unchanged.
		/// </summary>
		public static String EnsureDefaultFileExt(String FName, String Ext)
		{
			String EnsureDefaultFileExt = FName;
			if ((Ext?.Length ?? 0) > 0)
			{
				string S2 = SysUtils.ExtractFileExt(FName);
				if (String.CompareOrdinal(S2 ?? "", "") == 0)
				{
					FName = StripExtension(FName);
					if (Ext[0] == '.')
					{
						EnsureDefaultFileExt = FName + Ext;
					}
					else
						EnsureDefaultFileExt = FName + "." + Ext;
				}
			}
			return EnsureDefaultFileExt;
		}

		/// <summary>
		/// Reads line by line and adds the length of each non-matching line, without its line
		/// break, to i. On a match, it adds the 1-based position within that line. Example: lines
		/// "abc" and "xyz" searched for "y" give 3 + 2 = 5. A match beyond MaxLength, or no match
		/// at all, returns 0.
		/// </summary>
		public static Int32 DetectStringInFile(String FName, String SearchString, 
			Boolean IgnoreCase, Int32 MaxLength)
		{
			// returns 0 in case of no detection;
			Text FVar = null;
			Int32 i; Int32 Leng;
			String tmp; Boolean Detect;
			i = 0; Detect = false;
			if (IgnoreCase) SearchString = SysUtils.LowerCase(SearchString);
			DelphiSystem.AssignFile(ref FVar, FName);
			DelphiSystem.Reset(FVar); IOCheck();
			// The scan stops once i reaches MaxLength, so lines past that point are never read.
			while (!(FVar.Eof()) && (!Detect && i < MaxLength))
			{
				tmp = FVar.ReadWideString();
				FVar.ReadLn();
				IOCheck();
				if (IgnoreCase) tmp = SysUtils.LowerCase(tmp);
				Leng = DelphiSystem.Pos(SearchString, tmp);
				if (Leng > 0)
				{
					i += Leng; if (i <= MaxLength)
						Detect = true;
				}
				else
					i += tmp?.Length ?? 0;
			}
			DelphiSystem.CloseFile(FVar);
			IOCheck();
			if (!Detect) i = 0;
			return i;
		}
	}
}
