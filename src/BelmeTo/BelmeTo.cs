/*
 * Provides small text helpers for HTML and URLs: counting words while skipping tags, trimming
 * blanks, taking the directory part of an http URL, and percent-encoding and decoding. Four HTML
 * entity helpers always throw an error instead of returning a result. GetLightEdMsg builds the
 * text for that error by mapping stored byte arrays through a lookup table and putting the
 * method's name in the middle. The static constructor runs the class constructors of the
 * referenced units before initialization, so their static data is ready before any helper here is
 * used.
 */
using System;
using StringUtils = EvraNix.Units.EvraNix;
namespace BelmeTo
{
	namespace Units
	{
		public sealed class BelmeTo
		{
			public const string GARLETORVersionInfo = "htmlsupport_r970_lighted";
			public const bool IsLightEd = true;
			public const ushort release = 970;

			/// <summary>
			/// Two-column byte table. GetLightEdMsg only reads column 0, using a byte from LEMsg1
			/// or LEMsg2 as the row index.
			/// </summary>
			internal static readonly byte[,] CTDcd = {{0, 59}, {109, 193}, {212, 38}, {198, 82}, {174, 215}, {11, 109}, {19, 198}, {90, 160}, {107, 164}, {189, 159}, {95, 247}, {251, 248}, {186, 148}, {130, 3}, {173, 152}, {142, 216}, {234, 161}, {20, 203}, {157, 191}, {160, 33}, {209, 52}, {200, 197}, {199, 50}, {150, 38}, {155, 217}, {129, 56}, {202, 153}, {73, 76}, {79, 231}, {218, 54}, {131, 18}, {77, 163}, {100, 205}, {4, 106}, {148, 19}, {62, 1}, {136, 36}, {1, 143}, {205, 202}, {125, 142}, {159, 199}, {14, 30}, {65, 97}, {45, 205}, {201, 128}, {91, 229}, {172, 214}, {93, 139}, {182, 22}, {147, 124}, {237, 88}, {213, 70}, {235, 206}, {195, 233}, {190, 70}, {104, 240}, {24, 155}, {74, 216}, {132, 72}, {226, 36}, {30, 156}, {97, 51}, {101, 53}, {114, 40}, {92, 168}, {89, 10}, {38, 150}, {208, 102}, {117, 244}, {6, 25}, {245, 24}, {47, 31}, {223, 44}, {247, 78}, {203, 50}, {57, 142}, {94, 116}, {121, 34}, {28, 211}, {162, 196}, {238, 52}, {40, 183}, {23, 216}, {169, 229}, {118, 175}, {42, 250}, {50, 164}, {236, 152}, {27, 178}, {70, 56}, {255, 31}, {225, 211}, {232, 232}, {82, 2}, {5, 222}, {248, 78}, {106, 161}, {55, 49}, {48, 93}, {56, 73}, {64, 20}, {86, 108}, {98, 110}, {29, 120}, {26, 111}, {253, 149}, {178, 88}, {161, 51}, {110, 50}, {220, 227}, {13, 59}, {170, 73}, {124, 187}, {210, 159}, {46, 198}, {204, 7}, {138, 238}, {196, 200}, {12, 73}, {21, 101}, {3, 99}, {249, 19}, {135, 162}, {85, 86}, {165, 150}, {158, 0}, {33, 182}, {116, 189}, {8, 227}, {127, 18}, {180, 74}, {63, 119}, {58, 101}, {184, 76}, {103, 132}, {221, 130}, {10, 254}, {244, 130}, {254, 112}, {192, 60}, {164, 17}, {2, 54}, {35, 50}, {60, 37}, {51, 192}, {44, 248}, {17, 224}, {78, 189}, {143, 181}, {53, 139}, {111, 34}, {25, 97}, {149, 201}, {75, 70}, {152, 12}, {88, 45}, {183, 7}, {32, 108}, {246, 217}, {241, 97}, {185, 236}, {167, 134}, {7, 116}, {69, 193}, {49, 219}, {71, 225}, {175, 2}, {233, 236}, {99, 29}, {177, 196}, {113, 207}, {222, 170}, {31, 249}, {52, 11}, {215, 77}, {119, 166}, {193, 170}, {112, 45}, {54, 21}, {181, 26}, {134, 68}, {231, 221}, {156, 19}, {102, 93}, {68, 208}, {115, 212}, {72, 74}, {61, 92}, {179, 47}, {80, 105}, {59, 214}, {239, 107}, {87, 144}, {34, 7}, {219, 37}, {216, 253}, {154, 128}, {41, 183}, {15, 133}, {22, 39}, {133, 228}, {76, 48}, {217, 124}, {207, 3}, {67, 105}, {108, 57}, {16, 150}, {166, 94}, {176, 56}, {105, 75}, {214, 138}, {123, 51}, {83, 238}, {188, 188}, {66, 244}, {252, 235}, {37, 57}, {187, 229}, {18, 254}, {171, 106}, {81, 148}, {228, 254}, {197, 179}, {163, 80}, {120, 243}, {36, 182}, {126, 221}, {43, 3}, {151, 112}, {191, 191}, {229, 158}, {250, 103}, {240, 61}, {211, 192}, {140, 52}, {144, 81}, {194, 115}, {243, 120}, {39, 140}, {230, 37}, {128, 120}, {137, 4}, {139, 153}, {122, 37}, {224, 24}, {206, 138}, {153, 143}, {96, 100}, {146, 154}, {168, 195}, {145, 125}, {227, 100}, {84, 84}, {141, 22}, {242, 231}, {9, 199}};
			/// <summary>
			/// Row indexes into CTDcd for the text that goes before the method name. GetLightEdMsg
			/// reads them from last to first.
			/// </summary>
			internal static readonly byte[] LEMsg1 = {193, 157, 132, 1, 62, 205, 102, 150, 63, 177, 157, 145, 193, 252, 93, 28, 189, 189, 123, 212, 201, 31, 252, 186, 193, 157, 132, 127, 209, 108, 68, 45, 157, 62, 127, 209, 68, 212, 157, 127, 108, 62, 108, 150, 177, 1, 150, 204, 157, 201, 184, 212, 157, 62, 55, 127, 157, 183, 150, 157, 108, 150, 209, 185, 63, 62, 84, 157, 205, 61, 209, 168, 63, 62, 1, 1, 150, 168, 157, 62, 55, 127, 157, 108, 209, 157, 62, 205, 102, 61, 205, 209, 61, 84, 61, 157, 77, 205, 108, 150, 157, 185, 209, 157, 55, 168, 209, 55, 175, 157, 108, 150, 209, 127, 168, 108, 68, 183, 157, 61, 157, 62, 185, 68, 157, 150, 127, 157, 185, 62, 209, 63, 127, 157, 63, 150, 157, 108, 150, 209, 127, 209, 32, 163, 157, 127, 55, 134, 209, 201, 157, 62, 62, 63, 183, 157, 62, 55, 127, 157, 183, 150, 157, 185, 127, 209, 1, 209, 205, 157, 62, 55, 127, 157, 183, 150, 157, 62, 108, 150, 157, 185, 32, 62, 62, 168, 224, 62, 157, 1, 61, 63, 134, 150, 63, 177, 157, 63, 68, 150, 65};
			/// <summary>
			/// Row indexes into CTDcd for the text that goes after the method name, also read from
			/// last to first.
			/// </summary>
			internal static readonly byte[] LEMsg2 = {114, 197, 108, 150, 209, 127, 61, 1, 63, 150, 183, 108, 209, 157, 62, 63, 150, 1, 157, 63, 150, 183, 157, 193, 1, 150, 168, 114, 63, 62, 134, 108, 209, 108, 55, 150, 205, 114, 175, 175, 175, 193, 62, 62, 185, 81, 157, 108, 150, 209, 127, 209, 32, 62, 157, 205, 61, 209, 168, 63, 62, 1, 1, 150, 168, 157, 62, 55, 127, 157, 62, 185, 61, 55, 168, 63, 68, 177, 157, 150, 127, 157, 62, 32, 209, 168, 62, 32, 157, 68, 150, 77, 157, 183, 209, 157, 77, 177, 177, 61, 55, 157, 62, 102, 157, 32, 205, 68, 150, 175, 157, 62, 175, 157, 145, 62, 185, 61, 168, 157, 77, 108, 61, 157, 108, 27, 157, 114, 197, 193, 185, 62, 63, 68, 127, 61, 62, 89, 157, 183, 150, 157, 108, 150, 185, 209, 63, 61, 177, 1, 150, 204, 193, 157, 168, 209, 177, 150, 127, 81, 157, 62, 205, 209, 183, 157, 177, 205, 62, 55, 157, 62, 55, 127, 157, 62, 62, 185, 157, 62, 185, 61, 62, 205, 177, 157, 108, 150, 209, 127, 209, 32, 163, 157, 127, 55, 134, 209, 201, 157, 62, 55, 127, 157, 183, 150, 157, 185, 108, 150, 209, 127, 168, 209, 63, 127, 185, 62, 63, 157, 62, 55, 127, 157, 108, 150, 157, 108, 150, 209, 127, 61, 1, 63, 150, 183, 108, 209, 157, 62, 63, 150, 1, 157, 63, 150, 89, 157, 114, 47, 193};
			internal static readonly char[] sh = {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F'};
			/// <summary>
			/// The 20 characters that URLEncode replaces with %XX. Any character not listed here is
			/// copied unchanged.
			/// </summary>
			internal static readonly char[] si = {'!', '*', '\'', '(', ')', ';', ':', '@', '&', '=', '+', '$', ',', '/', '?', '%', '#', '[', ']', ' '};
			/// <summary>
			/// Forces the static constructors of the listed units to run before this class's own
			/// initialization runs.
			/// </summary>
			static BelmeTo()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BelsaRel.Units.BelsaRel).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EvraNix.Units.EvraNix).TypeHandle);
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GARLETOR_streams.Units.GARLETOR_streams).TypeHandle);
				initialization();
			}
			/// <summary>
			/// Starts at index 201 and counts down, so it maps LEMsg1 entries 200 down to 0 through
			/// column 0 of CTDcd. It then appends RName, then maps LEMsg2 entries 250 down to 0 the
			/// same way. Both arrays must hold at least that many entries, or the indexing throws.
			/// </summary>
			internal static string GetLightEdMsg(string RName)
			{
				string Result;
				int Index;
				string Msg = "";
				Index = 201;
				do
				{
					Msg += (char)CTDcd[LEMsg1[Index - 1], 0];
					Index--;
				} while (!(Index == 0));
				Msg += RName;
				Index = 251;
				do
				{
					Msg += (char)CTDcd[LEMsg2[Index - 1], 0];
					Index--;
				} while (!(Index == 0));
				Result = Msg;
				return Result;
			}


			/// <summary>
			/// Trims only the space character at both ends, not tabs. For "  ab " (length 5),
			/// Startpos stops at 3 and Endpos at 4, so the result is Substring(2, 2) = "ab".
			/// </summary>
			internal static string StripLTBlanks(string Instring)
			{
				string Result;
				int Startpos;
				int Endpos;

				string Stripped = "";
				if ((Instring?.Length ?? 0) > 0)
				{
					Startpos = 1;
					// Startpos never passes Length. An all-blank string such as "   " therefore
					// ends with Startpos 3 and Endpos 1, which gives "". A single " " ends with
					// both at 1, and the next check also gives "".
					while (Startpos < Instring.Length && Instring[Startpos - 1] == ' ')
						Startpos++;
					Endpos = Instring.Length;
					while (Endpos > 1 && Instring[Endpos - 1] == ' ')
						Endpos--;
					if (Endpos < Startpos)
						Stripped = "";
					else
						if (Endpos == Startpos && Instring[Startpos - 1] == ' ')
							Stripped = "";
						else
							Stripped = Instring.Substring(Startpos - 1, Endpos - Startpos + 1);
				}
				Result = Stripped;
				return Result;
			}

			/// <summary>
			/// CharSet is a 256-bit set packed into bytes: bit (Code &amp; 7) of byte (Code
			/// &gt;&gt; 3). For example, a space (32) is bit 0 of byte 4. Codes of 256 and above
			/// are never members, and CharSet needs 32 bytes to cover every lower code.
			/// </summary>
			private static bool InCharSet(byte[] CharSet, char cc)
			{
				int Code = cc;
				return Code < 256 && (CharSet[Code >> 3] & (1 << (Code & 7))) != 0;
			}

			/// <summary>
			/// Counts words of an HTML-String without counting HTML-Tags.
			/// </summary>
			public static int CountWordsHTML(string InString, bool NoNumbers, ref bool OpenHTMLTag)
			{
				int InLen, WordLen, i, Result;
				char cc = '\0';
				Result = 0;
				WordLen = 0;
				i = 1;
				InLen = InString?.Length ?? 0;
				if (InLen >= i)
				{
					InLen += 1;
					do
					{
						// The tag state is set before the separator test. The '<' is therefore
						// hidden, and the '>' is tested as ordinary text.
						if (InString[i - 1] == '<')
							OpenHTMLTag = true;
						if (InString[i - 1] == '>')
							OpenHTMLTag = false;
						// WordLen is not reset when a tag opens. Characters before and after a tag
						// join into one word unless a separator ends it.
						if (!OpenHTMLTag)
							if (InCharSet(EvraNix.Units.EvraNix.WordSeps, InString[i - 1]))
							{
								// cc holds the first character of the current word. With
								// NoNumbers, a word that begins with a digit is not counted.
								if (WordLen > 1)
									if (!(NoNumbers && StringUtils.IsDigit(cc)))
										Result++;
								WordLen = 0;
								cc = ' ';
							}
							else
							{
								WordLen++;
								if (WordLen == 1)
									cc = InString[i - 1];
							}
						i++;
					} while (!(i == InLen));
					// A last word with no separator after it counts too.
					if (WordLen > 1)
						if (!(NoNumbers && StringUtils.IsDigit(cc)))
							Result++;
				}
				return Result;
			}

			/// <summary>
			/// Extracts the local Storage/working-path of a http-URL.
			/// </summary>
			/// <param name="URL">URL from which the PATH should be extracted.</param>
			/// <returns>The extracted local path.</returns>
			public static string ExtractHTTPPath([System.Runtime.InteropServices.In()] string URL)
			{
				string Result;
				int i;

				Result = URL;
				i = Borland.Delphi.Units.System.Pos("http://", Borland.Vcl.Units.SysUtils.LowerCase(URL));
				if (i > 0)
					Result = Result.Remove(0, i + 6);
				i = Result?.Length ?? 0;
				while (i > 0 && Result[i - 1] != '/')
					i--;
				if (Result != null)
					Result = Result.Substring(0, i);
				return Result;
			}

			/// <summary>
			/// URL-Encodes a string.
			/// </summary>
			public static string URLEncode(string InString)
			{
				string Result;
				int i, j;
				int b;

				Result = "";
				b = 1;
				j = InString?.Length ?? 0;
				// b is a 1-based position. j is set to length + 1 so that the loop also handles
				// the last character.
				if (j >= b)
				{
					j += 1;
					do
					{
						bool cc = false;
						i = 0;
						while (!(cc || i >= 20))
						{
							i++;
							if (InString[b - 1] == si[i - 1])
								cc = true;
						}
						if (cc)
							Result = Result + "%" + Borland.Vcl.Units.SysUtils.IntToHex((int)InString[b - 1], 2);
						else
							Result += InString[b - 1];
						b++;
					} while (!(b == j));
				}
				return Result;
			}


			/// <summary>
			/// Digits keep their low four bits, so '7' gives 7. Letters add 9 to their low four
			/// bits, so 'A' (0x41) gives 1 + 9 = 10 and 'F' gives 15. Any character that is not a
			/// hex digit gives 0.
			/// </summary>
			internal static int HexCharToInt(char cc)
			{
				int Result;

				Result = 0;
				cc = Borland.Delphi.Units.System.UpCase(cc);
				if (cc <= '9' && cc >= '0')
					Result = cc & 15;
				else
					if (cc >= 'A' && cc <= 'F')
						Result = (cc & 15) + 9;
				return Result;
			}

			internal static string UnEscapeString2(string InString)
			{
				string Result;
				int Tel;

				Result = "";
				Tel = 0;
				while (Tel < (InString?.Length ?? 0))
				{
					Tel++;
					if (InString[Tel - 1] == '%')
					{
						// Decodes only when two characters follow the '%' and both are hex digits.
						// For example, "%41b" gives "Ab". A short tail such as "%4", or a pair
						// that is not hex, keeps the '%' as written.
						if (Tel <= InString.Length - 2)
						{
							if (StringUtils.IsHexChar(InString[Tel + 1 - 1]) && StringUtils.IsHexChar(InString[Tel + 2 - 1]))
							{
								// Two hex digits produce one char from 0 to 255. Tel += 2 then
								// skips past them.
								Result += (char)(16 * HexCharToInt(InString[Tel + 1 - 1]) + HexCharToInt(InString[Tel + 2 - 1]));
								Tel += 2;
								continue;
							}
							Result += InString[Tel - 1];
							continue;
						}
					}
					Result += InString[Tel - 1];
				}
				return Result;
			}

			/// <summary>
			/// URL Decodes a string which is passed to a web-Server via GET.
			/// </summary>
			public static string URLDecode(string InString)
			{
				string Result;
				// Decodes twice, so a double-encoded "%2541" becomes "%41" and then "A". A literal
				// "%41" that had been encoded once also ends up as "A". '+' is not turned into a
				// space.
				Result = UnEscapeString2(InString);
				Result = UnEscapeString2(Result);
				return Result;
			}

			/// <summary>
			/// Return the matching HTMLEntity for an ANSI-Char.
			/// </summary>
			public static string AnsiToHTMLEntity(char cc)
			{
				// Always throws ESDLError. The message comes from GetLightEdMsg with this method's
				// name.
				throw new BelsaRel.ESDLError(GetLightEdMsg("AnsiToHTMLEntity"));
			}


			/// <summary>
			/// Return an HTML-String from an ANSI-String.
			/// </summary>
			public static string MakeStringHTMLCompatible(string InString)
			{
				throw new BelsaRel.ESDLError(GetLightEdMsg("MakeStringHTMLCompatible"));
			}

			/// <summary>
			/// Resolves HTML-Entities in a string to get a clean ANSI-String.
			/// </summary>
			public static string ResolveHTMLEntities(string InString)
			{
				throw new BelsaRel.ESDLError(GetLightEdMsg("ResolveHTMLEntities"));
			}

			/// <summary>
			/// Turns an HTML-Entity into an ANSI-Character.
			/// </summary>
			public static char HTMLEntityToAnsi(string Entity)
			{
				throw new BelsaRel.ESDLError(GetLightEdMsg("HTMLEntityToAnsi"));
			}

			/// <summary>
			/// Empty. It is called once at the end of the static constructor.
			/// </summary>
			public static void initialization()
			{
			}
		}
	}
}
