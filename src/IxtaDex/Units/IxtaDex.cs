/*
 * Holds shared constants and lookup tables and builds one text message out of two byte sequences
 * around a caller-supplied name. The static constructor fills CTDcd, LEMsg1, LEMsg2, HexTab and
 * OctTab by copying initializer arrays. It then forces the class constructors of the Borland,
 * BelsaRel and GarveVan units in a fixed order and finally calls Initialize. GetLightEdMsg relies
 * on that state: it maps each byte of LEMsg1, then RName, then each byte of LEMsg2 through column
 * 0 of CTDcd, reading each sequence from its last element to its first. The runtime runs the
 * static constructor before any static field is used, so callers need no setup call.
 */
using System;
using Borland.Delphi;

namespace IxtaDex.Units {
/// <summary>
/// Sealed, with only static members and constants, so it serves as a holder for module-level data
/// and is never instantiated or subclassed by the shown code.
/// </summary>
public sealed class IxtaDex {
   /// <summary>
   /// These are const fields, so C# copies their values into every assembly that references them;
   /// changing one requires rebuilding those callers as well.
   /// </summary>
   public const byte defLeftSpace = 35;
   public const byte defPrecision = 2;
   public const byte defLabelWidth = 80;
   public const String SDLVersionInfo = "numlab_r970_lighted";
   public const bool IsLightEd = true;
   public const ushort release = 970;
   /// <summary>
   /// Lookup table of 256 rows by 2 columns; GetLightEdMsg uses a message byte as the row index and
   /// reads column 0 as the character code.
   /// </summary>
   internal static byte[,] CTDcd;
   /// <summary>
   /// Byte sequence of 196 entries that GetLightEdMsg turns into the text placed before RName.
   /// </summary>
   internal static byte[] LEMsg1;
   /// <summary>
   /// Byte sequence of 251 entries that GetLightEdMsg turns into the text placed after RName.
   /// </summary>
   internal static byte[] LEMsg2;
   /// <summary>
   /// Sixteen hexadecimal digit characters, set up in the static constructor.
   /// </summary>
   internal static char[] HexTab;
   internal static char[] OctTab;

   /// <summary>
   /// Builds the result in three parts: the mapped LEMsg1 text, then RName unchanged, then the
   /// mapped LEMsg2 text.
   /// </summary>
   internal static String GetLightEdMsg(String RName)
   {
      int i;
      // Starts empty and grows one character per loop pass; each += creates a new string.
      String result = "";
      {
         // The stop value equals the length of LEMsg1 set in the static constructor. With i
         // running from 196 down to 1, the index i-1 goes from 195 to 0, so the last stored byte
         // becomes the first character.
         int stop = 196;
         for (i = stop; i >= 1; i--)
             result += Borland.Delphi.Units.System.CharToString((char)CTDcd[LEMsg1[i-1],0]);
      }
      // If RName is null, C# concatenation treats it as an empty string, so the two mapped parts
      // simply join.
      result = result + RName;
      {
         // The stop value matches the 251 entries of LEMsg2; as above, index i-1 runs from 250
         // down to 0.
         int stop = 251;
         for (i = stop; i >= 1; i--)
             result += Borland.Delphi.Units.System.CharToString((char)CTDcd[LEMsg2[i-1],0]);
      }
      return result;
   }
   // Initialization Section
   static IxtaDex()
   {
      // Each inner pair is one row of CTDcd, so row n is the nth pair in this list.
      byte[,] InitCTDcd = {
         {0,55}, {44,226}, {56,223}, {60,226}, {214,215}, {203,68}, {49,24}, {221,220}, {192,131}, {119,187}, {136,244}, {66,225}, {138,129}, {10,120}, {210,67}, {61,21}, {109,161}, {18,236}, {115,215}, {147,104}, {153,146}, {159,29}, {252,163}, {191,97}, {204,188}, {55,163}, {176,11}, {111,244}, {16,83}, {145,162}, {183,65}, {100,84}, {81,129}, {28,93}, {157,158}, {255,19}, {124,223}, {5,75}, {161,101}, {51,253}, {198,171}, {234,183}, {118,95}, {248,105}, {222,85}, {22,83}, {85,48}, {71,3}, {108,104}, {205,91}, {154,101}, {156,76}, {54,230}, {112,25}, {121,140}, {155,66}, {107,139}, {128,245}, {114,228}, {129,245}, {127,173}, {69,95}, {134,104}, {35,2}, {8,140}, {99,58}, {14,81}, {31,50}, {72,91}, {52,156}, {59,69}, {91,183}, {216,87}, {212,3}, {152,216}, {73,188}, {130,171}, {12,91}, {201,21}, {170,88}, {93,244}, {231,112}, {48,38}, {226,10}, {75,178}, {148,168}, {11,104}, {150,67}, {227,243}, {149,33}, {57,117}, {247,193}, {26,245}, {184,146}, {1,232}, {86,170}, {94,173}, {240,129}, {34,250}, {62,174}, {74,81}, {90,186}, {15,43}, {239,160}, {174,92}, {2,23}, {77,153}, {196,83}, {166,184}, {175,243}, {225,201}, {171,164}, {40,245}, {185,243}, {141,230}, {110,0}, {47,185}, {143,239}, {76,209}, {215,203}, {241,221}, {7,35}, {163,128}, {142,129}, {43,217}, {213,1}, {220,130}, {103,111}, {70,109}, {236,60}, {243,178}, {25,88}, {223,189}, {84,237}, {80,91}, {178,115}, {180,61}, {197,238}, {131,108}, {67,136}, {233,36}, {209,196}, {98,118}, {235,27}, {88,75}, {21,177}, {104,135}, {64,243}, {78,174}, {37,216}, {135,55}, {29,105}, {158,235}, {30,120}, {9,91}, {41,67}, {162,123}, {244,183}, {224,74}, {117,21}, {232,136}, {245,122}, {105,162}, {202,102}, {120,142}, {50,63}, {144,239}, {207,15}, {186,52}, {123,9}, {23,178}, {38,155}, {24,10}, {199,186}, {242,154}, {92,148}, {87,15}, {228,124}, {89,254}, {172,11}, {4,60}, {182,15}, {190,220}, {6,204}, {200,112}, {17,34}, {194,240}, {195,248}, {53,114}, {45,2}, {102,167}, {19,7}, {211,239}, {13,78}, {177,10}, {193,115}, {187,167}, {229,129}, {106,212}, {253,119}, {151,48}, {160,108}, {208,94}, {113,175}, {116,251}, {189,7}, {63,8}, {168,138}, {140,138}, {20,40}, {217,83}, {68,213}, {167,254}, {206,8}, {32,218}, {219,202}, {42,115}, {82,167}, {254,189}, {179,116}, {95,199}, {237,117}, {126,87}, {58,82}, {173,198}, {251,208}, {97,60}, {181,125}, {238,223}, {139,70}, {169,204}, {137,209}, {36,210}, {230,158}, {188,248}, {39,203}, {125,252}, {33,29}, {65,230}, {132,30}, {165,59}, {79,142}, {146,164}, {27,64}, {101,135}, {122,247}, {133,26}, {3,91}, {249,176}, {250,18}, {96,211}, {46,114}, {246,249}, {83,229}, {218,106}, {164,168}
      };
      // With 256 rows, every possible byte value from LEMsg1 or LEMsg2 is a valid row index, so
      // the lookup in GetLightEdMsg cannot go out of range.
      CTDcd = new byte[256, 2];
      // The copy assumes InitCTDcd has at least 256 rows of 2 entries; fewer would throw
      // IndexOutOfRangeException while the type initializes.
      for(int i = 0; i < 256; i++)
         for(int j = 0; j < 2; j++)
            CTDcd[i,j] = InitCTDcd[i,j];
      byte[] InitLEMsg1 = {
         98, 214, 223, 16, 244, 48, 142, 27, 58, 53, 214, 1, 98, 11, 238, 118, 106, 46, 148, 98, 214, 223, 204, 162, 115, 159, 71, 214, 244, 204, 162, 159, 253, 214, 204, 115, 244, 115, 27, 53, 16, 27, 139, 214, 118, 211, 253, 214, 244, 146, 204, 214, 190, 27, 214, 115, 27, 162, 18, 58, 244, 42, 214, 48, 226, 162, 65, 58, 244, 16, 16, 27, 65, 214, 244, 146, 204, 214, 115, 162, 214, 244, 48, 142, 226, 48, 162, 226, 42, 226, 214, 54, 48, 115, 27, 214, 18, 162, 214, 146, 65, 162, 146, 9, 214, 115, 27, 162, 204, 65, 115, 159, 190, 214, 226, 214, 244, 18, 159, 214, 27, 204, 214, 18, 244, 162, 58, 204, 214, 58, 27, 214, 115, 27, 162, 204, 162, 31, 61, 214, 204, 146, 127, 162, 118, 214, 244, 244, 58, 190, 214, 244, 146, 204, 214, 190, 27, 214, 18, 204, 162, 16, 162, 48, 214, 244, 146, 204, 214, 190, 27, 214, 244, 115, 27, 214, 18, 31, 244, 244, 65, 164, 244, 214, 16, 226, 58, 127, 27, 58, 53, 214, 58, 159, 27, 178
      };
      // The size must stay equal to the loop stop of 196 in GetLightEdMsg; a shorter array would
      // make that method throw.
      LEMsg1 = new byte[196];
      for(int i = 0; i < 196; i++)
         LEMsg1[i] = InitLEMsg1[i];
      byte[] InitLEMsg2 = {
         251, 155, 115, 27, 162, 204, 226, 16, 58, 27, 190, 115, 162, 214, 244, 58, 27, 16, 214, 58, 27, 190, 214, 98, 16, 27, 65, 251, 58, 244, 127, 115, 162, 115, 146, 27, 48, 251, 9, 9, 9, 98, 244, 244, 18, 112, 214, 115, 27, 162, 204, 162, 31, 244, 214, 48, 226, 162, 65, 58, 244, 16, 16, 27, 65, 214, 244, 146, 204, 214, 244, 18, 226, 146, 65, 58, 159, 53, 214, 27, 204, 214, 244, 31, 162, 65, 244, 31, 214, 159, 27, 54, 214, 190, 162, 214, 54, 53, 53, 226, 146, 214, 244, 142, 214, 31, 48, 159, 27, 9, 214, 244, 9, 214, 1, 244, 18, 226, 65, 214, 54, 115, 226, 214, 115, 75, 214, 251, 155, 98, 18, 244, 58, 159, 204, 226, 244, 128, 214, 190, 27, 214, 115, 27, 18, 162, 58, 226, 53, 16, 27, 139, 98, 214, 65, 162, 53, 27, 204, 112, 214, 244, 48, 162, 190, 214, 53, 48, 244, 146, 214, 244, 146, 204, 214, 244, 244, 18, 214, 244, 18, 226, 244, 48, 53, 214, 115, 27, 162, 204, 162, 31, 61, 214, 204, 146, 127, 162, 118, 214, 244, 146, 204, 214, 190, 27, 214, 18, 115, 27, 162, 204, 65, 162, 58, 204, 18, 244, 58, 214, 244, 146, 204, 214, 115, 27, 214, 115, 27, 162, 204, 226, 16, 58, 27, 190, 115, 162, 214, 244, 58, 27, 16, 214, 58, 27, 128, 214, 251, 80, 98
      };
      // The size must stay equal to the loop stop of 251 in GetLightEdMsg.
      LEMsg2 = new byte[251];
      for(int i = 0; i < 251; i++)
         LEMsg2[i] = InitLEMsg2[i];
      // Hexadecimal digits: HexTab[n] is the character for n, in the range 0 to 15.
      char[] InitHexTab = {
         '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F'
      };
      HexTab = new char[16];
      for(int i = 0; i < 16; i++)
         HexTab[i] = InitHexTab[i];
      // Octal digits: OctTab[n] is the character for n, in the range 0 to 7.
      char[] InitOctTab = {
         '0', '1', '2', '3', '4', '5', '6', '7'
      };
      OctTab = new char[8];
      for(int i = 0; i < 8; i++)
         OctTab[i] = InitOctTab[i];
       // RunClassConstructor runs a type's static constructor if it has not run yet, so these
       // lines make the listed units initialize in this order before Initialize is called.
       System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
       System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
       System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
       System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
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
       // Called last, after all the units above have initialized.
       Initialize();
   }
/// <summary>
/// Has an empty body, so calling it again from outside has no effect.
/// </summary>
public static void Initialize()
{
}
}
}
