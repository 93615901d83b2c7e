/*
 * Holds constant tables and version constants for a gauge component unit, builds a message string
 * from two byte tables, and registers the TScaleGauge component on the "SDL" palette page. The
 * static constructor fills every table first, then forces the static constructors of the runtime,
 * VCL and other units this one depends on, and calls UnitInit last, so code that reaches these
 * arrays through the class sees them filled. GetLightEdMsg only reads the shared CTDcd, LEMsg1 and
 * LEMsg2 arrays and never changes them, so its result depends only on its argument.
 */
namespace CyvaLia.Units {
using Borland.Vcl.Units;
using Borland.Delphi.Units;

using System.Linq;
using System.Runtime.CompilerServices;

/// <summary>
/// Sealed holder for unit-level constants, static tables and the registration entry point; its
/// members are all static or const.
/// </summary>
public sealed class CyvaLia {
    /// <summary>
    /// Compile-time constant, so callers in other assemblies get this value copied in when they are
    /// built and do not pick up a change until they are rebuilt.
    /// </summary>
    public const string SDLVersionInfo = "gauge_r970_lighted";
    /// <summary>
    /// Fixed at true as a const, so any branch that tests it is settled at compile time.
    /// </summary>
    public const bool IsLightEd = true;
    /// <summary>
    /// Numeric release value; ushort limits it to 0..65535.
    /// </summary>
    public const ushort release = 970;

/// <summary>
/// Lookup table of 256 rows by 2 columns; because the first dimension has 256 entries, any byte
/// value 0..255 is a valid row index.
/// </summary>
internal static byte[,] CTDcd;
/// <summary>
/// Byte sequence read by GetLightEdMsg for the text placed before the caller's name; its length
/// must stay 195 to match that method's loop bound.
/// </summary>
internal static byte[] LEMsg1;
/// <summary>
/// Byte sequence read by GetLightEdMsg for the text placed after the caller's name; its length must
/// stay 251 to match that method's loop bound.
/// </summary>
internal static byte[] LEMsg2;
/// <summary>
/// Sixteen hexadecimal digit characters, laid out so that a value 0..15 indexes its own digit.
/// </summary>
internal static char[] HexTab;
/// <summary>
/// Eight octal digit characters, laid out so that a value 0..7 indexes its own digit.
/// </summary>
internal static char[] OctTab;
/// <summary>
/// Runs once, before the first use of any static member, and fills every array before the
/// dependency and UnitInit calls below.
/// </summary>
static CyvaLia() {
    // Each row is looked up by a byte taken from LEMsg1 or LEMsg2, and GetLightEdMsg reads only
    // column 0 of the chosen row.
    CTDcd = new byte[256, 2] {
        {0, 22}, 
        {35, 105}, 
        {212, 129}, 
        {152, 117}, 
        {196, 39}, 
        {237, 107}, 
        {71, 103}, 
        {73, 118}, 
        {95, 194}, 
        {189, 111}, 
        {223, 163}, 
        {57, 195}, 
        {59, 161}, 
        {75, 33}, 
        {103, 180}, 
        {165, 53}, 
        {89, 153}, 
        {62, 137}, 
        {21, 179}, 
        {40, 230}, 
        {6, 253}, 
        {5, 15}, 
        {30, 111}, 
        {124, 107}, 
        {49, 47}, 
        {198, 146}, 
        {68, 188}, 
        {242, 21}, 
        {90, 55}, 
        {76, 127}, 
        {114, 228}, 
        {120, 189}, 
        {155, 100}, 
        {222, 47}, 
        {139, 91}, 
        {88, 31}, 
        {77, 73}, 
        {24, 254}, 
        {140, 51}, 
        {219, 179}, 
        {178, 154}, 
        {233, 224}, 
        {245, 241}, 
        {125, 136}, 
        {133, 197}, 
        {25, 107}, 
        {161, 172}, 
        {174, 160}, 
        {243, 58}, 
        {54, 149}, 
        {4, 176}, 
        {211, 186}, 
        {66, 199}, 
        {82, 156}, 
        {205, 2}, 
        {18, 155}, 
        {145, 136}, 
        {213, 222}, 
        {27, 120}, 
        {38, 65}, 
        {209, 49}, 
        {91, 146}, 
        {150, 80}, 
        {23, 132}, 
        {146, 205}, 
        {29, 167}, 
        {168, 120}, 
        {182, 29}, 
        {14, 53}, 
        {175, 62}, 
        {154, 228}, 
        {86, 27}, 
        {101, 200}, 
        {42, 128}, 
        {191, 176}, 
        {70, 36}, 
        {93, 56}, 
        {138, 207}, 
        {215, 232}, 
        {83, 44}, 
        {51, 116}, 
        {119, 124}, 
        {112, 54}, 
        {137, 108}, 
        {190, 251}, 
        {220, 155}, 
        {234, 205}, 
        {115, 193}, 
        {9, 33}, 
        {3, 152}, 
        {122, 80}, 
        {116, 206}, 
        {100, 27}, 
        {239, 147}, 
        {164, 144}, 
        {67, 111}, 
        {43, 212}, 
        {17, 190}, 
        {60, 94}, 
        {188, 116}, 
        {252, 222}, 
        {160, 63}, 
        {183, 204}, 
        {157, 166}, 
        {226, 4}, 
        {10, 71}, 
        {207, 149}, 
        {132, 124}, 
        {92, 81}, 
        {249, 92}, 
        {254, 151}, 
        {159, 33}, 
        {126, 150}, 
        {200, 31}, 
        {87, 132}, 
        {240, 161}, 
        {26, 179}, 
        {148, 246}, 
        {217, 58}, 
        {106, 88}, 
        {229, 59}, 
        {46, 106}, 
        {79, 115}, 
        {206, 2}, 
        {129, 53}, 
        {8, 34}, 
        {108, 174}, 
        {64, 9}, 
        {185, 16}, 
        {230, 198}, 
        {33, 137}, 
        {208, 234}, 
        {246, 9}, 
        {162, 62}, 
        {241, 239}, 
        {121, 207}, 
        {231, 153}, 
        {172, 15}, 
        {232, 199}, 
        {176, 183}, 
        {131, 186}, 
        {144, 199}, 
        {135, 27}, 
        {85, 204}, 
        {81, 255}, 
        {84, 193}, 
        {251, 208}, 
        {181, 195}, 
        {228, 222}, 
        {255, 185}, 
        {214, 106}, 
        {247, 92}, 
        {11, 171}, 
        {63, 224}, 
        {19, 132}, 
        {218, 103}, 
        {104, 20}, 
        {244, 134}, 
        {173, 231}, 
        {192, 225}, 
        {142, 44}, 
        {194, 117}, 
        {201, 105}, 
        {225, 11}, 
        {253, 78}, 
        {158, 153}, 
        {128, 7}, 
        {221, 151}, 
        {15, 104}, 
        {134, 152}, 
        {169, 227}, 
        {195, 67}, 
        {34, 113}, 
        {156, 103}, 
        {97, 12}, 
        {107, 126}, 
        {136, 37}, 
        {147, 12}, 
        {199, 67}, 
        {163, 255}, 
        {39, 65}, 
        {105, 20}, 
        {130, 47}, 
        {48, 81}, 
        {31, 221}, 
        {80, 109}, 
        {56, 152}, 
        {143, 205}, 
        {180, 160}, 
        {167, 169}, 
        {186, 170}, 
        {55, 139}, 
        {202, 230}, 
        {187, 231}, 
        {37, 95}, 
        {216, 39}, 
        {210, 28}, 
        {1, 210}, 
        {235, 131}, 
        {13, 130}, 
        {109, 228}, 
        {28, 133}, 
        {149, 250}, 
        {94, 207}, 
        {102, 201}, 
        {2, 55}, 
        {113, 51}, 
        {44, 141}, 
        {184, 144}, 
        {32, 11}, 
        {53, 250}, 
        {52, 71}, 
        {7, 114}, 
        {203, 93}, 
        {141, 17}, 
        {118, 60}, 
        {72, 206}, 
        {250, 100}, 
        {110, 57}, 
        {151, 70}, 
        {170, 22}, 
        {238, 24}, 
        {248, 156}, 
        {179, 157}, 
        {22, 18}, 
        {204, 152}, 
        {41, 195}, 
        {171, 80}, 
        {47, 179}, 
        {166, 145}, 
        {99, 131}, 
        {20, 151}, 
        {123, 21}, 
        {111, 93}, 
        {36, 142}, 
        {127, 81}, 
        {98, 104}, 
        {153, 217}, 
        {78, 143}, 
        {224, 81}, 
        {58, 221}, 
        {45, 47}, 
        {61, 6}, 
        {227, 79}, 
        {236, 221}, 
        {12, 12}, 
        {193, 77}, 
        {177, 166}, 
        {16, 15}, 
        {117, 255}, 
        {96, 102}, 
        {50, 39}, 
        {197, 5}, 
        {69, 5}, 
        {65, 151}, 
        {74, 178}
    };
    // The declared size 195 must equal the number of listed bytes or the compiler rejects the
    // initializer.
    LEMsg1 = new byte[195] {
    172, 209, 240, 200, 72, 126, 236, 233, 30, 82, 209, 207, 172, 253, 6, 
  143, 254, 6, 172, 209, 240, 91, 181, 218, 249, 61, 209, 72, 91, 181, 249, 
  79, 209, 91, 218, 72, 218, 233, 82, 200, 233, 95, 209, 29, 26, 79, 209, 
  72, 156, 91, 209, 204, 233, 209, 218, 233, 181, 87, 30, 72, 215, 209, 126, 
  174, 181, 230, 30, 72, 200, 200, 233, 230, 209, 72, 156, 91, 209, 218, 181, 
  209, 72, 126, 236, 174, 126, 181, 174, 215, 174, 209, 135, 126, 218, 233, 209, 
  87, 181, 209, 156, 230, 181, 156, 81, 209, 218, 233, 181, 91, 230, 218, 249, 
  204, 209, 174, 209, 72, 87, 249, 209, 233, 91, 209, 87, 72, 181, 30, 91, 
  209, 30, 233, 209, 218, 233, 181, 91, 181, 92, 253, 209, 91, 156, 14, 181, 
  29, 209, 72, 72, 30, 204, 209, 72, 156, 91, 209, 204, 233, 209, 87, 91, 
  181, 200, 181, 126, 209, 72, 156, 91, 209, 204, 233, 209, 72, 218, 233, 209, 
  87, 92, 72, 72, 230, 31, 72, 209, 200, 174, 30, 14, 233, 30, 82, 209, 
  30, 249, 233, 16
    };

    // The declared size 251 must equal the number of listed bytes or the compiler rejects the
    // initializer.
    LEMsg2 = new byte[251] {
    121, 226, 218, 233, 181, 91, 174, 200, 30, 233, 204, 218, 181, 209, 72, 
  30, 233, 200, 209, 30, 233, 204, 209, 172, 200, 233, 230, 121, 30, 72, 14, 
  218, 181, 218, 156, 233, 126, 121, 81, 81, 81, 172, 72, 72, 87, 19, 209, 
  218, 233, 181, 91, 181, 92, 72, 209, 126, 174, 181, 230, 30, 72, 200, 200, 
  233, 230, 209, 72, 156, 91, 209, 72, 87, 174, 156, 230, 30, 249, 82, 209, 
  233, 91, 209, 72, 92, 181, 230, 72, 92, 209, 249, 233, 135, 209, 204, 181, 
  209, 135, 82, 82, 174, 156, 209, 72, 236, 209, 92, 126, 249, 233, 81, 209, 
  72, 81, 209, 207, 72, 87, 174, 230, 209, 135, 218, 174, 209, 218, 7, 209, 
  121, 226, 172, 87, 72, 30, 249, 91, 174, 72, 75, 209, 204, 233, 209, 218, 
  233, 87, 181, 30, 174, 82, 200, 233, 95, 172, 209, 230, 181, 82, 233, 91, 
  19, 209, 72, 126, 181, 204, 209, 82, 126, 72, 156, 209, 72, 156, 91, 209, 
  72, 72, 87, 209, 72, 87, 174, 72, 126, 82, 209, 218, 233, 181, 91, 181, 
  92, 253, 209, 91, 156, 14, 181, 29, 209, 72, 156, 91, 209, 204, 233, 209, 
  87, 218, 233, 181, 91, 230, 181, 30, 91, 87, 72, 30, 209, 72, 156, 91, 
  209, 218, 233, 209, 218, 233, 181, 91, 174, 200, 30, 233, 204, 218, 181, 209, 
  72, 30, 233, 200, 209, 30, 233, 75, 209, 121, 76, 172
    };


    // Written as 15 + 1 so the size reads as highest index plus one, giving 16 elements.
    HexTab = new char[15 + 1] {
    '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 
  'A', 'B', 'C', 'D', 'E', 'F'};

    // Written as 7 + 1 in the same highest-index-plus-one style, giving 8 elements.
    OctTab = new char[7 + 1] {
    '0', '1', '2', '3', '4', '5', '6', '7'};

    /* initialization of CyvaLia */
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
    // Forces the static constructors of the units this one depends on, in this order, so their
    // state exists before UnitInit runs.
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(BelsaRel.Units.BelsaRel).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(MideVio.Units.MideVio).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(SolteFen.Units.SolteFen).TypeHandle);
    RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
    // Called after every table is filled and every dependency is initialized.
    UnitInit();
}
/// <summary>
/// Builds a string in three parts: text from LEMsg1, then RName unchanged, then text from LEMsg2.
/// </summary>
internal static string GetLightEdMsg(string RName) {
    int index;
    string result = "";
    // Walks from the last byte to the first: index 195 reads LEMsg1[194], and index 1 reads
    // LEMsg1[0].
    for (index = 195; index >= (1); index--) {
      // Each byte picks a row of CTDcd, and column 0 of that row becomes one character, so 195
      // bytes always add exactly 195 characters.
      result = result + string.Concat(((char)CTDcd[LEMsg1[index - 1], 0]));
    };
    // In C#, concatenating a null string adds nothing, so a null RName gives the two table parts
    // joined with nothing between them.
    result = result + RName;
    // Same backward walk over LEMsg2: index 251 reads LEMsg2[250], and index 1 reads LEMsg2[0],
    // adding 251 characters.
    for (index = 251; index >= (1); index--) {
      result = result + string.Concat(((char)CTDcd[LEMsg2[index - 1], 0]));
    };
    // The length is always 195 + RName length + 251, for example 446 when RName is empty.
    return result;
}
/// <summary>
/// Entry point for registering components with the design-time palette.
/// </summary>
public static void Register() {
    // Passes a one-element class array, so TScaleGauge is the only component placed on the "SDL"
    // page.
    Borland.Vcl.Units.Classes.RegisterComponents("SDL", new Borland.Delphi._TClass[] {typeof(TScaleGauge)});
}

public static void UnitInit() {
}

/// <summary>
/// Private nested class whose fields are typed with the unit's event, enumeration and component
/// types.
/// </summary>
private class TypeHolder {
     private TMouseMoveInGaugeEvent TMouseMoveInGaugeEvent;
     private TGaugeOrientation TGaugeOrientation;
     private TGaugeBackground TGaugeBackground;
     private TGaugeIndexMode TGaugeIndexMode;

     private TScaleGauge TScaleGauge;
}
} // class CyvaLia
} // namespace CyvaLia.Units
