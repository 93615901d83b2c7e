/*
 * Declares compile-time release values and static byte data on a sealed class, and, in a second
 * namespace, a set of byte-backed enumerations, event delegate signatures and small value types.
 * No logic runs here: Initialize has an empty body, and the static arrays get their contents only
 * from their field initializers. The only shared state is the three internal static arrays, which
 * any code in the assembly can read or change. The enums and delegates fix the numeric values and
 * parameter orders that other code must match.
 */
using System;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using CytaRa;
using EvviTix;

namespace LanviNia.Units
{
    /// <summary>
    /// Holds only const values and static fields, so nothing in it depends on an instance.
    /// </summary>
    public sealed class LanviNia
    {
        /// <summary>
        /// Typed as byte, so the limit of 200 must stay within 0..255. Like the other public
        /// consts, its value is copied into referencing assemblies at build time, so changing it
        /// means rebuilding those assemblies.
        /// </summary>
        public const byte MAX_GA_MAPS = 200;
        public const string GARLETORVersionInfo = "geoatlas_r970_lighted";
        public const bool IsLightEd = true;
        /// <summary>
        /// A ushort holds values up to 65535, so 970 leaves ample range.
        /// </summary>
        public const ushort release = 970;

        /// <summary>
        /// A rectangular array with exactly two bytes per row, so GetLength(1) is 2 and
        /// GetLength(0) is the row count. The field is neither readonly nor private, so code
        /// elsewhere in the assembly can replace the reference or overwrite entries.
        /// </summary>
        internal static byte[,] ByteLookupTable = new byte[,] {
            {0, 244}, {244, 49}, {12, 216}, {248, 77}, {210, 47},
            {113, 127}, {145, 231}, {150, 18}, {76, 9}, {83, 63},
            {152, 195}, {57, 85}, {117, 228}, {66, 49}, {26, 30},
            {226, 209}, {175, 174}, {235, 213}, {194, 142}, {166, 166},
            {91, 152}, {77, 253}, {201, 25}, {74, 112}, {144, 233},
            {204, 202}, {162, 237}, {186, 74}, {109, 32}, {36, 78},
            {151, 24}, {184, 243}, {168, 227}, {68, 43}, {72, 112},
            {121, 169}, {160, 124}, {246, 236}, {89, 245}, {180, 136},
            {16, 216}, {208, 251}, {5, 76}, {212, 112}, {240, 79},
            {62, 99}, {205, 59}, {181, 207}, {199, 158}, {107, 199},
            {48, 48}, {118, 197}, {49, 236}, {67, 64}, {222, 65},
            {55, 125}, {60, 181}, {236, 5}, {247, 47}, {142, 204},
            {216, 243}, {80, 23}, {95, 91}, {140, 70}, {254, 237},
            {43, 72}, {50, 182}, {245, 127}, {78, 121}, {98, 97},
            {27, 26}, {100, 26}, {197, 153}, {13, 63}, {173, 149},
            {127, 210}, {128, 197}, {18, 33}, {165, 153}, {47, 182},
            {115, 80}, {217, 137}, {75, 20}, {15, 41}, {56, 159},
            {88, 97}, {185, 224}, {155, 124}, {255, 69}, {200, 83},
            {125, 28}, {229, 27}, {41, 37}, {24, 120}, {61, 80},
            {4, 168}, {39, 40}, {198, 207}, {81, 113}, {252, 140},
            {8, 59}, {133, 39}, {58, 40}, {132, 199}, {105, 152},
            {34, 111}, {29, 245}, {90, 15}, {2, 135}, {30, 130},
            {19, 11}, {224, 134}, {233, 41}, {45, 251}, {146, 0},
            {137, 155}, {250, 248}, {187, 164}, {119, 170}, {239, 211},
            {176, 248}, {159, 115}, {69, 205}, {193, 150}, {195, 230},
            {53, 67}, {170, 110}, {139, 69}, {112, 203}, {253, 187},
            {219, 235}, {130, 35}, {73, 189}, {214, 254}, {40, 53},
            {179, 222}, {122, 199}, {138, 35}, {196, 198}, {10, 204},
            {63, 53}, {188, 144}, {223, 41}, {14, 23}, {158, 181},
            {169, 181}, {25, 66}, {20, 119}, {163, 33}, {202, 195},
            {1, 153}, {172, 59}, {9, 210}, {11, 86}, {46, 95},
            {38, 172}, {178, 203}, {94, 60}, {111, 236}, {221, 27},
            {6, 51}, {251, 188}, {231, 241}, {177, 40}, {161, 218},
            {59, 23}, {28, 157}, {237, 4}, {31, 189}, {86, 40},
            {129, 104}, {123, 196}, {174, 214}, {234, 75}, {52, 79},
            {110, 16}, {171, 162}, {156, 254}, {131, 169}, {84, 172},
            {213, 43}, {71, 232}, {143, 233}, {114, 196}, {51, 122},
            {42, 37}, {141, 242}, {189, 227}, {108, 203}, {154, 30},
            {17, 201}, {206, 254}, {153, 226}, {21, 54}, {228, 213},
            {164, 22}, {230, 85}, {192, 24}, {207, 253}, {23, 48},
            {124, 179}, {243, 127}, {167, 61}, {134, 199}, {82, 212},
            {106, 166}, {103, 155}, {135, 239}, {183, 196}, {22, 214},
            {157, 136}, {126, 191}, {54, 8}, {227, 179}, {232, 26},
            {99, 207}, {102, 60}, {190, 57}, {97, 172}, {104, 210},
            {220, 66}, {211, 148}, {7, 197}, {148, 150}, {70, 123},
            {3, 64}, {64, 110}, {65, 250}, {242, 210}, {44, 28},
            {218, 56}, {93, 176}, {241, 134}, {249, 92}, {149, 174},
            {120, 183}, {79, 253}, {35, 136}, {33, 242}, {85, 5},
            {209, 15}, {136, 237}, {101, 185}, {215, 198}, {92, 143},
            {37, 58}, {32, 241}, {96, 20}, {238, 9}, {87, 33},
            {182, 181}, {116, 40}, {225, 242}, {191, 64}, {203, 104},
            {147, 93}
        };

        /// <summary>
        /// A fixed byte sequence that nothing in this class reads, since Initialize is empty.
        /// </summary>
        internal static byte[] LEMsg1 = new byte[] {105, 246, 102, 28, 242, 188, 69, 158, 183, 128, 246, 229, 105, 9, 227, 8, 179, 227, 236, 122, 181, 105, 246, 102, 251, 104, 175, 12, 20, 246, 242, 251, 104, 12, 9, 246, 251, 175, 242, 175, 158, 128, 28, 158, 53, 246, 8, 33, 9, 246, 242, 219, 251, 246, 216, 158, 246, 175, 158, 104, 80, 183, 242, 51, 246, 188, 218, 104, 215, 183, 242, 28, 28, 158, 215, 246, 242, 219, 251, 246, 175, 104, 246, 242, 188, 69, 218, 188, 104, 218, 51, 218, 246, 35, 188, 175, 158, 246, 80, 104, 246, 219, 215, 104, 219, 118, 246, 175, 158, 104, 251, 215, 175, 12, 216, 246, 218, 246, 242, 80, 12, 246, 158, 251, 246, 80, 242, 104, 183, 251, 246, 183, 158, 246, 175, 158, 104, 251, 104, 71, 122, 246, 251, 219, 206, 104, 8, 246, 242, 242, 183, 216, 246, 242, 219, 251, 246, 216, 158, 246, 80, 251, 104, 28, 104, 188, 246, 242, 219, 251, 246, 216, 158, 246, 242, 175, 158, 246, 80, 71, 242, 242, 215, 235, 242, 246, 28, 218, 183, 206, 158, 183, 128, 246, 183, 12, 158, 38};
        /// <summary>
        /// It has the same form as LEMsg1 but its own length, so code reading both should use each
        /// array's Length rather than assume they match.
        /// </summary>
        internal static byte[] LEMsg2 = new byte[] {154, 92, 175, 158, 104, 251, 218, 28, 183, 158, 216, 175, 104, 246, 242, 183, 158, 28, 246, 183, 158, 216, 246, 105, 28, 158, 215, 154, 183, 242, 206, 175, 104, 175, 219, 158, 188, 154, 118, 118, 118, 105, 242, 242, 80, 134, 246, 175, 158, 104, 251, 104, 71, 242, 246, 188, 218, 104, 215, 183, 242, 28, 28, 158, 215, 246, 242, 219, 251, 246, 242, 80, 218, 219, 215, 183, 12, 128, 246, 158, 251, 246, 242, 71, 104, 215, 242, 71, 246, 12, 158, 35, 246, 216, 104, 246, 35, 128, 128, 218, 219, 246, 242, 69, 246, 71, 188, 12, 158, 118, 246, 242, 118, 246, 229, 242, 80, 218, 215, 246, 35, 175, 218, 246, 175, 132, 246, 154, 92, 105, 80, 242, 183, 12, 251, 218, 242, 224, 246, 216, 158, 246, 175, 158, 80, 104, 183, 218, 128, 28, 158, 53, 105, 246, 215, 104, 128, 158, 251, 134, 246, 242, 188, 104, 216, 246, 128, 188, 242, 219, 246, 242, 219, 251, 246, 242, 242, 80, 246, 242, 80, 218, 242, 188, 128, 246, 175, 158, 104, 251, 104, 71, 122, 246, 251, 219, 206, 104, 8, 246, 242, 219, 251, 246, 216, 158, 246, 80, 175, 158, 104, 251, 215, 104, 183, 251, 80, 242, 183, 246, 242, 219, 251, 246, 175, 158, 246, 175, 158, 104, 251, 218, 28, 183, 158, 216, 175, 104, 246, 242, 183, 158, 28, 246, 183, 158, 224, 246, 154, 231, 105};

        /// <summary>
        /// The empty body sets no state; the arrays above are filled by their field initializers,
        /// not here.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}

namespace EvviTix
{
    /// <summary>
    /// Byte-backed with implicit values gtlMeridian = 0 and gtlParallel = 1, so reordering the
    /// members changes any stored or compared numbers.
    /// </summary>
    public enum TGratLineKind : byte
    {
        gtlMeridian, gtlParallel
    }

    /// <summary>
    /// Values run from 0 to 3; sgPointsAndLines (3) equals sgPoints (1) OR sgLines (2) numerically,
    /// although the enum is not marked with Flags.
    /// </summary>
    public enum TShowGrat : byte
    {
        sgNone, sgPoints, sgLines, sgPointsAndLines
    }

    /// <summary>
    /// Four models numbered 0..3 in declaration order; any code that switches on or persists these
    /// numbers depends on that order.
    /// </summary>
    public enum TCalibModel : byte
    {
        cmParabolicIp, cmBiquadraticPn, cmConicConformal, cmMillerCylindrical
    }

    /// <summary>
    /// Index numbers for the elements of a corners definition
    /// </summary>
    public enum TCorners : byte
    {
        /// <summary>
        /// The order is top-left 0, bottom-left 1, bottom-right 2, top-right 3, which runs
        /// counter-clockwise from the top-left, so corner arrays indexed by it follow this sequence
        /// rather than row order.
        /// </summary>
        gcoTopLeft, gcoBottomLeft, gcoBottomRight, gcoTopRight
    }

    public enum TLandMarkElement : byte
    {
        /// <summary>
        /// Nine kinds numbered 0..8, with lmUserDef last at 8.
        /// </summary>
        lmCross, lmSquare, lmTriangle, lmCircle, lmArrowFrom, lmArrowTo, lmCrossBox, lmSpade, lmUserDef
    }

    public enum TLandMarkAction : byte
    {
        lmaAdd, lmaRemove
    }

    /// <summary>
    /// Handled is passed by ref, so a handler's assignment is visible to whoever raised the event
    /// once the call returns.
    /// </summary>
    public delegate void TDrawLandMarkEvent(object Sender, ref bool Handled, Borland.Vcl.TCanvas Canvas, Borland.Vcl.TPoint APoint, TLandMark LandMarkData);
    /// <summary>
    /// Allowed is passed by ref in the same way, so a handler can answer for the lmaAdd (0) or
    /// lmaRemove (1) action named in Action.
    /// </summary>
    public delegate void TLandMarkActionEvent(object Sender, ref bool Allowed, TLandMarkAction Action, TLandMark LandMarkData);
    public delegate void TZoomPanEvent(object Sender);
    /// <summary>
    /// The bounds arrive interleaved as LatLow, LongLow, LatHigh, LongHigh, followed by Wid and Hgt
    /// as ints. Handlers must take them in this order, because all four bounds are double and a
    /// swapped order would still compile.
    /// </summary>
    public delegate void TOnDrawMapDataEvent(object Sender, Borland.Vcl.TCanvas MapCanvas, double LatLow, double LongLow, double LatHigh, double LongHigh, int Wid, int Hgt);
    public delegate void TOnRubberBandActionEvent(object Sender, Borland.Vcl.TPoint APoint);
    /// <summary>
    /// FileName is passed by ref, so a handler can replace the name the raiser supplied.
    /// </summary>
    public delegate void TMapImgRequestEvent(object Sender, ref string FileName);
    public delegate void TRenderEvent(object Sender, Borland.Vcl.TCanvas Canvas);

    /// <summary>
    /// A value type, so assigning or passing it copies its fields, and a default instance has zero
    /// in each double.
    /// </summary>
    internal struct CalibrationData
    {
        public double resLat, resLong;
        public TCurveFit CurveFit;
        public double ResolutionXy;
    }

    internal enum TGeoXmlTag : byte
    {
        /// <summary>
        /// Thirteen tags numbered 0..12 in declaration order, with xmlInvalid last at 12.
        /// </summary>
        xmlGeoMapBegin, xmlGeoMapEnd, xmlGeoMapCalLine, xmlExtents, xmlResolution, xmlLMbegin, xmlLMEnd, xmlLandmark,
        xmlCalQuads, xmlSymbolBegin, xmlSymbolEnd, xmlSymbol, xmlInvalid
    }

    /// <summary>
    /// A default instance has Attributes set to null, not to an empty string.
    /// </summary>
    internal struct XmlTagInfo
    {
        public string Attributes;
    }

    internal enum TokenKind : byte
    {
        /// <summary>
        /// Six kinds numbered 0..5, with Identifier first and asError last.
        /// </summary>
        Identifier, asAsgn, asVal, asValNoQ, asEnd, asError
    }
}
