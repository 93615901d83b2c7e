/*
 * Holds shared constants and three static helpers: linear blending of two 24-bit colors,
 * width-padded number formatting with optional zero padding and shortened exponents, and assembly
 * of a string from two byte tables looked up through a third table. The static constructor fills
 * those three tables before anything can read them, then forces the class constructors of the
 * imported units to run and finally calls Initialize. strff uses SetStrChar for character edits,
 * because .NET strings cannot be changed in place. InterpolateColor and strff work only on their
 * arguments and share no state.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Vcl;
namespace WelreVex.Units
	{
	using static Borland.Delphi.Units.System;
	using static Borland.Vcl.Units.Types;
	using static Borland.Vcl.Units.Windows;
	using static Borland.Vcl.Units.SysUtils;
	using static Borland.Vcl.Units.Messages;
	using static Borland.Vcl.Units.Classes;
	using static Borland.Vcl.Units.Menus;
	using static Borland.Vcl.Units.Graphics;
	using static Borland.Vcl.Units.Controls;
	using static Borland.Vcl.Units.Forms;
	using static Borland.Vcl.Units.Dialogs;
	using static Borland.Vcl.Units.ExtCtrls;
	using static BelsaRel.Units.BelsaRel;
	public sealed class WelreVex
		{
		public const ushort MAXBARCOLORS = 1023;
		public const string GARLETORVersionInfo = "progbar_r970_lighted";
		public const bool IsLightEd = true;
		/// <summary>
		/// release is kept equal to the number in GARLETORVersionInfo ("r970"), so change both
		/// together.
		/// </summary>
		public const ushort release = 970;
		private static class TypeReferences
			{
			private static TColorMapping TColorMapping;
			private static TBeforeShowValueEvent TBeforeShowValueEvent;
			private static TProgBar TProgBar;
			}
		internal static byte[,] CTDcd;
		internal static byte[] LEMsg1;
		internal static byte[] LEMsg2;
		/// <summary>
		/// Builds the result in three parts: LEMsg1's bytes from last to first, then RName
		/// unchanged, then LEMsg2's bytes from last to first. Each byte selects a row of CTDcd, and
		/// that row's first column is used as the character code. The counters start at 197 and
		/// 251, the lengths of the two tables, so each byte is read exactly once. An empty RName
		/// simply joins the two parts.
		/// </summary>
		internal static string GetLightEdMsg( string RName )
			{
			int i;
			string result = "";
			// i counts down from the table length, and i - 1 is the array index. The do-while
			// stops once i reaches 0, so index 0 is the last byte read.
			i = 197;
			do
				{
				result += CharToString( (char)CTDcd[LEMsg1[i - 1], 0] );
				i--;
				}
			while( i != 0 );
			result += RName;
			i = 251;
			do
				{
				result += CharToString( (char)CTDcd[LEMsg2[i - 1], 0] );
				i--;
				}
			while( i != 0 );
			return result;
			}
		/// <summary>
		/// Blends Cl1 toward Cl2 channel by channel: Level 0 returns Cl1's colour, 1 returns Cl2's,
		/// and 0.5 lands halfway.
		/// </summary>
		internal static TColor InterpolateColor( TColor Cl1, TColor Cl2, double Level )
			{
			// Clamping keeps every channel between the two inputs, so it never leaves the byte
			// range. For example, Level 1.5 is treated as 1 and gives exactly Cl2's channels.
			if( Level > 1 )
				Level = 1;
			if( Level < 0 )
				Level = 0;
			// Red is taken from the low byte, green from bits 8–15 and blue from bits 16–23, as in
			// a Windows COLORREF. Any bits above 23 are ignored.
			int LB = ( (int)Cl1 & 0xff0000 ) >> 16;
			int LG = ( (int)Cl1 & 0xff00 ) >> 8;
			int LR = (int)Cl1 & 0xff;
			int RB = ( (int)Cl2 & 0xff0000 ) >> 16;
			int RG = ( (int)Cl2 & 0xff00 ) >> 8;
			int RR = (int)Cl2 & 0xff;
			// Math.Round rounds halves to even. Blending red 0 toward 255 at Level 0.5 gives
			// 127.5, which becomes 128; 126.5 would become 126.
			int b = (int)Math.Round( LB + Level * ( RB - LB ) );
			int g = (int)Math.Round( LG + Level * ( RG - LG ) );
			int r = (int)Math.Round( LR + Level * ( RR - LR ) );
			// RGB packs the channels back in the same layout, and the mask clears any bits above
			// the low 24.
			return (TColor)(int)( RGB( (byte)r, (byte)g, (byte)b ) & 0xffffff );
			}
		/// <summary>
		/// Replaces one character by copying to a char array and building a new string. index is
		/// zero-based, so callers holding 1-based positions pass p - 1.
		/// </summary>
		private static void SetStrChar( ref string s, int index, char c )
			{
			char[] chars = s.ToCharArray();
			chars[index] = c;
			s = new string( chars );
			}
		/// <summary>
		/// Formats r with Str at width |FieldWidth| and DecP decimals. A negative FieldWidth turns
		/// leading spaces into zeros. DecP == -2 gets special handling of the exponent.
		/// </summary>
		internal static string strff( [Borland.Delphi.Extended] double r, int FieldWidth, int DecP )
			{
			int p;
			string s, result;
			if( DecP == -2 )
				{
				// The width is widened by 2 here because two exponent digits may be removed below,
				// which brings the length back to |FieldWidth|.
				s = Str( r, Math.Abs( FieldWidth ) + 2, DecP );
				// Pos is 1-based and returns the position of 'E'. Adding 2 skips the 'E' and the
				// exponent sign, so p points at the first exponent digit.
				p = 2 + Pos( "E", s );
				// Length(s) - p == 3 means four exponent digits remain from p to the end. For
				// example, "E+0012" leaves "0012".
				if( Length( s ) - p == 3 )
					{
					// If the two leading exponent digits are both '0', deleting them only shortens
					// the exponent: "E+0012" becomes "E+12".
					if( ( s[p - 1] == '0' ) && ( s[p + 1 - 1] == '0' ) )
						Delete( ref s, p, 2 );
					else
						{
						// Otherwise the exponent needs more than two digits. The same two
						// characters are removed, and then every character is replaced by '*' to
						// mark a value that does not fit.
						Delete( ref s, p, 2 );
						int stop = Length( s );
						p = 1;
						// The guard skips the fill for an empty string. The do-while then visits
						// positions 1 through Length(s).
						if( stop >= p )
							{
							stop = stop + 1;
							do
								{
								SetStrChar( ref s, p - 1, '*' );
								p++;
								}
							while( p != stop );
							}
						}
					}
				}
			else
				s = Str( r, Math.Abs( FieldWidth ), DecP );
			// Zero padding: each leading space becomes '0', and a minus sign found after them is
			// moved to the front. Worked example: "  -3.5" becomes "00-3.5", and then "-003.5".
			if( FieldWidth < 0 )
				{
				p = 1;
				// p is 1-based; s[p - 1] reads the same character.
				while( s[p - 1] == ' ' )
					{
					SetStrChar( ref s, p - 1, '0' );
					p = p + 1;
					}
				// When there were no leading spaces and s already starts with '-', p is 1. Both
				// writes then hit index 0, which ends as '-', so s is unchanged.
				if( ( p <= Length( s ) ) && ( s[p - 1] == '-' ) )
					{
					SetStrChar( ref s, p - 1, '0' );
					SetStrChar( ref s, 0, '-' );
					}
				}
			result = s;
			return result;
			}

		/// <summary>
		/// The message tables are assigned first. The class constructors of the units used here are
		/// then forced to run before Initialize is called, so their initialisation is complete
		/// before this unit finishes its own.
		/// </summary>
		static WelreVex()
			{
			// Each entry pairs two bytes. GetLightEdMsg looks up the row given by a message byte
			// and reads its first column as a character code.
			byte[,] WelreVex__temp1 =
				{
					             {0,108},
					             {95,53},
					             {175,79},
					             {229,45},
					             {157,57},
					             {233,154},
					             {81,89},
					             {240,182},
					             {124,105},
					             {189,93},
					             {104,200},
					             {90,81},
					             {12,24},
					             {54,137},
					             {10,235},
					             {48,177},
					             {143,83},
					             {108,247},
					             {230,177},
					             {135,229},
					             {1,26},
					             {254,209},
					             {218,125},
					             {68,108},
					             {144,98},
					             {166,7},
					             {184,157},
					             {25,111},
					             {87,237},
					             {159,2},
					             {204,220},
					             {65,145},
					             {110,25},
					             {18,16},
					             {211,240},
					             {217,12},
					             {128,251},
					             {134,106},
					             {74,192},
					             {227,235},
					             {174,107},
					             {138,217},
					             {24,183},
					             {67,183},
					             {249,214},
					             {69,58},
					             {239,174},
					             {60,213},
					             {85,243},
					             {127,133},
					             {241,20},
					             {26,102},
					             {93,188},
					             {179,7},
					             {100,107},
					             {33,126},
					             {205,62},
					             {181,246},
					             {86,57},
					             {141,237},
					             {5,37},
					             {234,150},
					             {153,2},
					             {50,250},
					             {45,30},
					             {64,133},
					             {170,244},
					             {167,191},
					             {168,99},
					             {56,251},
					             {111,83},
					             {178,33},
					             {20,23},
					             {195,4},
					             {88,202},
					             {94,114},
					             {101,78},
					             {244,6},
					             {115,58},
					             {182,70},
					             {137,209},
					             {238,24},
					             {255,164},
					             {39,26},
					             {13,9},
					             {117,0},
					             {199,67},
					             {51,179},
					             {63,163},
					             {145,218},
					             {228,8},
					             {146,116},
					             {41,205},
					             {214,185},
					             {46,236},
					             {154,255},
					             {163,40},
					             {186,208},
					             {35,230},
					             {196,224},
					             {150,203},
					             {171,230},
					             {215,117},
					             {197,41},
					             {82,236},
					             {131,47},
					             {47,246},
					             {11,37},
					             {118,27},
					             {220,204},
					             {96,77},
					             {29,146},
					             {98,27},
					             {133,118},
					             {106,157},
					             {193,18},
					             {191,187},
					             {235,64},
					             {14,251},
					             {142,184},
					             {52,79},
					             {147,78},
					             {212,110},
					             {91,226},
					             {245,159},
					             {59,246},
					             {192,168},
					             {125,202},
					             {169,103},
					             {28,192},
					             {30,54},
					             {251,121},
					             {80,207},
					             {172,25},
					             {223,48},
					             {180,10},
					             {201,105},
					             {140,191},
					             {149,146},
					             {160,106},
					             {126,154},
					             {246,62},
					             {53,199},
					             {123,253},
					             {79,130},
					             {36,250},
					             {231,32},
					             {155,213},
					             {226,209},
					             {200,159},
					             {71,44},
					             {221,108},
					             {113,7},
					             {57,0},
					             {4,56},
					             {89,10},
					             {152,26},
					             {252,168},
					             {99,105},
					             {72,58},
					             {165,141},
					             {22,186},
					             {114,54},
					             {107,11},
					             {183,79},
					             {237,215},
					             {206,46},
					             {139,255},
					             {97,21},
					             {109,45},
					             {120,91},
					             {92,207},
					             {216,236},
					             {103,229},
					             {130,174},
					             {2,126},
					             {7,62},
					             {66,144},
					             {253,51},
					             {151,92},
					             {136,141},
					             {58,74},
					             {177,19},
					             {210,229},
					             {161,144},
					             {248,180},
					             {222,145},
					             {16,180},
					             {247,132},
					             {119,3},
					             {31,135},
					             {122,224},
					             {194,212},
					             {17,181},
					             {162,30},
					             {219,139},
					             {34,113},
					             {232,182},
					             {164,192},
					             {43,118},
					             {225,119},
					             {236,5},
					             {202,114},
					             {243,212},
					             {6,246},
					             {105,29},
					             {3,41},
					             {224,193},
					             {78,7},
					             {102,187},
					             {156,191},
					             {208,22},
					             {44,118},
					             {213,192},
					             {61,147},
					             {185,107},
					             {62,182},
					             {198,64},
					             {37,14},
					             {84,153},
					             {203,226},
					             {209,11},
					             {148,123},
					             {70,1},
					             {121,246},
					             {55,61},
					             {112,9},
					             {83,96},
					             {207,156},
					             {73,161},
					             {38,216},
					             {27,18},
					             {77,29},
					             {40,232},
					             {250,90},
					             {42,238},
					             {187,99},
					             {21,19},
					             {9,134},
					             {15,38},
					             {75,27},
					             {23,145},
					             {158,145},
					             {242,228},
					             {190,86},
					             {129,215},
					             {132,50},
					             {8,123},
					             {176,72},
					             {32,143},
					             {76,163},
					             {19,106},
					             {173,1},
					             {49,153},
					             {188,228},
					             {116,151},
				};
			CTDcd = WelreVex__temp1;
			byte[] WelreVex__temp2 =
				{
					             196,249,181,169,76,17,112,70,
					             162,226,249,212,196,104,31,177,
					             150,144,104,132,196,249,181,255,
					             205,32,85,123,249,76,255,205,
					             85,227,249,255,32,76,32,70,
					             226,169,70,43,249,250,23,227,
					             249,76,10,255,249,209,70,249,
					             32,70,205,78,162,76,108,249,
					             17,168,205,158,162,76,169,169,
					             70,158,249,76,10,255,249,32,
					             205,249,76,17,112,168,17,205,
					             168,108,168,249,224,17,32,70,
					             249,78,205,249,10,158,205,10,
					             189,249,32,70,205,255,158,32,
					             85,209,249,168,249,76,78,85,
					             249,70,255,249,78,76,205,162,
					             255,249,162,70,249,32,70,205,
					             255,205,54,45,249,255,10,173,
					             205,250,249,76,76,162,209,249,
					             76,10,255,249,209,70,249,78,
					             255,205,169,205,17,249,76,10,
					             255,249,209,70,249,76,32,70,
					             249,78,54,76,76,158,170,76,
					             249,169,168,162,173,70,162,226,
					             249,162,85,70,155
				};
			// LEMsg1 holds 197 bytes, the count GetLightEdMsg starts from when it reads this
			// table.
			LEMsg1 = WelreVex__temp2;
			byte[] WelreVex__temp3 =
				{
					             94,92,32,70,205,255,168,169,
					             162,70,209,32,205,249,76,162,
					             70,169,249,162,70,209,249,196,
					             169,70,158,94,162,76,173,32,
					             205,32,10,70,17,94,189,189,
					             189,196,76,76,78,233,249,32,
					             70,205,255,205,54,76,249,17,
					             168,205,158,162,76,169,169,70,
					             158,249,76,10,255,249,76,78,
					             168,10,158,162,85,226,249,70,
					             255,249,76,54,205,158,76,54,
					             249,85,70,224,249,209,205,249,
					             224,226,226,168,10,249,76,112,
					             249,54,17,85,70,189,249,76,
					             189,249,212,76,78,168,158,249,
					             224,32,168,249,32,229,249,94,
					             92,196,78,76,162,85,255,168,
					             76,223,249,209,70,249,32,70,
					             78,205,162,168,226,169,70,43,
					             196,249,158,205,226,70,255,233,
					             249,76,17,205,209,249,226,17,
					             76,10,249,76,10,255,249,76,
					             76,78,249,76,78,168,76,17,
					             226,249,32,70,205,255,205,54,
					             45,249,255,10,173,205,250,249,
					             76,10,255,249,209,70,249,78,
					             32,70,205,255,158,205,162,255,
					             78,76,162,249,76,10,255,249,
					             32,70,249,32,70,205,255,168,
					             169,162,70,209,32,205,249,76,
					             162,70,169,249,162,70,223,249,
					             94,52,196
				};
			// LEMsg2 holds 251 bytes, the count GetLightEdMsg starts from for the part after
			// RName.
			LEMsg2 = WelreVex__temp3;

			// RuntimeHelpers.RunClassConstructor runs a type's static constructor at most once. A
			// call for a unit that is already initialised returns without running it again.
			RuntimeHelpers.RunClassConstructor( typeof( Borland.Delphi.Units.System ).TypeHandle );
			RuntimeHelpers.RunClassConstructor( typeof( Borland.Vcl.Units.SysUtils ).TypeHandle );
			RuntimeHelpers.RunClassConstructor( typeof( Borland.Vcl.Units.Windows ).TypeHandle );
			RuntimeHelpers.RunClassConstructor( typeof( Borland.Vcl.Units.Messages ).TypeHandle );
			RuntimeHelpers.RunClassConstructor( typeof( Borland.Vcl.Units.Classes ).TypeHandle );
			RuntimeHelpers.RunClassConstructor( typeof( Borland.Vcl.Units.Menus ).TypeHandle );
			RuntimeHelpers.RunClassConstructor( typeof( Borland.Vcl.Units.Graphics ).TypeHandle );
			RuntimeHelpers.RunClassConstructor( typeof( Borland.Vcl.Units.Controls ).TypeHandle );
			RuntimeHelpers.RunClassConstructor( typeof( Borland.Vcl.Units.Forms ).TypeHandle );
			RuntimeHelpers.RunClassConstructor( typeof( Borland.Vcl.Units.ExtCtrls ).TypeHandle );
			RuntimeHelpers.RunClassConstructor( typeof( BelsaRel.Units.BelsaRel ).TypeHandle );
			RuntimeHelpers.RunClassConstructor( typeof( Borland.Vcl.Units.Dialogs ).TypeHandle );
			RuntimeHelpers.RunClassConstructor( typeof( Borland.Vcl.Units.Types ).TypeHandle );
			// Called last, so every table above is filled and every listed unit is initialised
			// first.
			WelreVex.Initialize();
			}
		/// <summary>
		/// Called once from the static constructor. Its body is empty, so all of this unit's setup
		/// happens in that constructor.
		/// </summary>
		public static void Initialize()
			{
			}
		}
	}
