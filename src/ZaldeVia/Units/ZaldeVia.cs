/*
 * Converts between numbers and text: it reads binary, octal, decimal, hexadecimal and
 * floating-point numbers from a given position in a string, checks whole strings against those
 * formats, and writes numbers as fixed-width decimal, scientific, hex, octal or binary text. The
 * Scan methods share one convention: Idx is 1-based, leading spaces are skipped, and on return Idx
 * points at the first character not consumed, so a caller can start the next scan from there.
 * ScanFPNum and IsValidDouble run the same character state machine, with states 1 to 8 plus accept
 * 9 and reject -1; ScanFPNum builds text that ValDouble then parses, while IsValidDouble only
 * reports whether the machine accepts. IsValidFPNum uses the ParseState enum for a stricter
 * whole-string check. Output goes from strff through StrFloat, while Hex, Octal and Bin pick
 * digits from the static tables near the end.
 */
using System;
using System.Globalization;

namespace ZaldeVia.Units
{
    /// <summary>
    /// All members are static, and the only state is the static tables declared in the class, which
    /// the methods here only read.
    /// </summary>
    public sealed class ZaldeVia
    {
        public const string GARLETORVersionInfo = "numio_r970_lighted";
        public const bool IsLightEd = true;
        public const ushort release = 970;
        public const byte defLeftSpace = 35, defFixP = 2, defTextBoxWidth = 80;

        /// <summary>
        /// States for IsValidFPNum: phInit before any character, phSign after a leading sign,
        /// phPreComma inside integer digits, phComma right after the decimal separator, phPostComma
        /// inside fraction digits, and phErr once a character fits no transition, which also ends
        /// the scan.
        /// </summary>
        private enum ParseState
        {
            phInit,
            phSign,
            phPreComma,
            phComma,
            phPostComma,
            phErr
        }

        /// <summary>
        /// Builds its result in three parts: characters looked up from LEMsg1, then RName
        /// unchanged, then characters looked up from LEMsg2; a null RName adds nothing, because
        /// string concatenation treats null as empty.
        /// </summary>
        internal static string GetLightEdMsg(string RName)
        {
            string Result = "";
            // i counts down from 195, so LEMsg1 is read from index 194 down to index 0; each byte
            // selects a row of CTDcd and the value in column 0 of that row is cast straight to a
            // char.
            int i = 195;
            do
            {
                Result += (char)CTDcd[LEMsg1[i - 1], 0];
                --i;
            }
            while (i != 0);
            Result += RName;
            // Same walk for LEMsg2, reading indices 250 down to 0 and appending after RName.
            i = 251;
            do
            {
                Result += (char)CTDcd[LEMsg2[i - 1], 0];
                --i;
            }
            while (i != 0);
            return Result;
        }

        /// <summary>
        /// Lookup table for GetLightEdMsg: the first subscript is a byte taken from LEMsg1 or
        /// LEMsg2, so every byte in those arrays must be a valid row index or the lookup throws
        /// IndexOutOfRangeException; within this class only column 0 is ever read.
        /// </summary>
        internal static byte[,] CTDcd =
        {
            {0, 216},
            {158, 240},
            {75, 227},
            {211, 98},
            {229, 3},
            {217, 186},
            {171, 94},
            {80, 170},
            {53, 126},
            {237, 208},
            {109, 64},
            {149, 52},
            {242, 254},
            {160, 76},
            {195, 116},
            {45, 92},
            {101, 240},
            {96, 45},
            {72, 19},
            {15, 24},
            {60, 57},
            {43, 18},
            {228, 201},
            {123, 93},
            {69, 97},
            {88, 10},
            {87, 155},
            {236, 106},
            {222, 42},
            {108, 107},
            {92, 164},
            {251, 247},
            {131, 196},
            {196, 196},
            {12, 180},
            {231, 166},
            {175, 30},
            {142, 120},
            {189, 214},
            {21, 51},
            {81, 26},
            {246, 141},
            {198, 52},
            {67, 59},
            {119, 138},
            {106, 184},
            {156, 223},
            {197, 157},
            {138, 78},
            {147, 184},
            {225, 94},
            {65, 194},
            {179, 242},
            {190, 126},
            {62, 41},
            {10, 95},
            {76, 160},
            {116, 205},
            {27, 92},
            {186, 118},
            {23, 87},
            {3, 46},
            {121, 78},
            {118, 161},
            {85, 160},
            {166, 122},
            {127, 213},
            {120, 1},
            {93, 67},
            {115, 82},
            {26, 111},
            {253, 66},
            {1, 186},
            {255, 69},
            {37, 136},
            {112, 159},
            {55, 84},
            {70, 121},
            {183, 157},
            {14, 218},
            {221, 81},
            {185, 27},
            {32, 252},
            {193, 132},
            {218, 101},
            {19, 236},
            {153, 79},
            {248, 19},
            {107, 108},
            {132, 167},
            {205, 65},
            {13, 160},
            {139, 63},
            {31, 42},
            {125, 233},
            {243, 77},
            {140, 239},
            {94, 124},
            {173, 191},
            {194, 169},
            {30, 221},
            {216, 63},
            {6, 86},
            {51, 148},
            {178, 105},
            {73, 14},
            {249, 21},
            {35, 121},
            {56, 63},
            {204, 226},
            {100, 173},
            {241, 228},
            {220, 110},
            {104, 125},
            {214, 8},
            {98, 189},
            {59, 209},
            {78, 105},
            {161, 234},
            {245, 191},
            {143, 131},
            {238, 43},
            {170, 133},
            {181, 239},
            {36, 87},
            {151, 137},
            {226, 181},
            {18, 22},
            {8, 152},
            {230, 43},
            {213, 173},
            {168, 167},
            {44, 122},
            {219, 231},
            {191, 57},
            {234, 121},
            {129, 23},
            {86, 118},
            {126, 247},
            {50, 58},
            {232, 211},
            {61, 121},
            {77, 14},
            {5, 159},
            {201, 125},
            {64, 245},
            {38, 95},
            {209, 160},
            {16, 148},
            {247, 187},
            {33, 43},
            {91, 62},
            {110, 132},
            {240, 94},
            {22, 165},
            {192, 185},
            {82, 186},
            {114, 174},
            {187, 245},
            {155, 43},
            {145, 228},
            {224, 217},
            {42, 157},
            {122, 217},
            {111, 206},
            {117, 168},
            {57, 78},
            {144, 212},
            {68, 150},
            {41, 123},
            {134, 142},
            {48, 162},
            {99, 60},
            {130, 248},
            {203, 198},
            {20, 5},
            {25, 185},
            {252, 146},
            {24, 162},
            {124, 52},
            {11, 53},
            {150, 88},
            {235, 202},
            {254, 252},
            {172, 247},
            {233, 187},
            {71, 100},
            {210, 172},
            {102, 36},
            {79, 44},
            {2, 239},
            {103, 206},
            {148, 129},
            {105, 205},
            {46, 84},
            {4, 239},
            {39, 174},
            {58, 148},
            {97, 77},
            {223, 30},
            {146, 158},
            {40, 147},
            {152, 127},
            {176, 200},
            {83, 72},
            {215, 79},
            {239, 222},
            {180, 35},
            {184, 196},
            {207, 84},
            {74, 54},
            {177, 86},
            {47, 92},
            {199, 108},
            {135, 255},
            {128, 252},
            {90, 67},
            {89, 47},
            {162, 202},
            {154, 200},
            {208, 248},
            {34, 204},
            {137, 240},
            {182, 86},
            {163, 130},
            {174, 66},
            {244, 89},
            {206, 112},
            {169, 22},
            {52, 112},
            {159, 112},
            {17, 97},
            {29, 202},
            {164, 164},
            {54, 179},
            {28, 23},
            {95, 109},
            {212, 160},
            {136, 99},
            {113, 24},
            {49, 161},
            {202, 48},
            {9, 70},
            {167, 179},
            {250, 213},
            {165, 215},
            {84, 137},
            {133, 211},
            {7, 183},
            {66, 29},
            {141, 31},
            {227, 98},
            {157, 59},
            {200, 139},
            {63, 69},
            {188, 46}
        };

        /// <summary>
        /// Gives three distinct outcomes: a valid invariant-culture integer returns its value, null
        /// or empty returns 0, and anything else, including digit strings too large for int,
        /// returns int.MaxValue. The exponent checks in ScanFPNum and IsValidDouble rely on that
        /// last case, so an overlong exponent compares above 4200 instead of reading as 0.
        /// </summary>
        static int ValInt(string s)
        {
            int v;
            if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v))
                return v;
            if (string.IsNullOrEmpty(s))
                return 0;
            return int.MaxValue;
        }

        /// <summary>
        /// Uses the invariant culture, so only '.' counts as the decimal point; NumberStyles.Float
        /// accepts surrounding whitespace, a leading sign, a point and an exponent. Text that does
        /// not parse yields 0 with no error.
        /// </summary>
        static double ValDouble(string s)
        {
            double v;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                return v;
            return 0d;
        }

        /// <summary>
        /// Produces text at least width characters wide; the sign of decimals picks between
        /// fixed-point and scientific form.
        /// </summary>
        static string StrFloat(double r, int width, int decimals)
        {
            string s;
            // Fixed-point branch, for example r = 3.14159, width 8, decimals 2 gives "3.14", then
            // left-padded to "    3.14".
            if (decimals >= 0)
                s = r.ToString("F" + decimals, CultureInfo.InvariantCulture);
            else
            {
                // Scientific width is 9 fixed characters (sign slot, leading digit, point and
                // "E+0000") plus the mantissa digits, so width - 9 digits fills the field exactly
                // while it lies between 1 and 16: width 14 gives 5 digits, and 12345 becomes "
                // 1.23450E+0004", 14 characters.
                int digits = width - 9;
                if (digits < 1)
                    digits = 1;
                if (digits > 16)
                    digits = 16;
                s = r.ToString("0." + new string('0', digits) + "E+0000", CultureInfo.InvariantCulture);
                // A non-negative value gets a leading space in the slot a minus sign would use, so
                // positive and negative results line up.
                if (s[0] != '-')
                    s = " " + s;
            }
            // Padding only ever widens; a result longer than width is returned at its full length,
            // not cut.
            if (s.Length < width)
                s = s.PadLeft(width);
            return s;
        }

        /// <summary>
        /// Reads a run of '0' and '1' characters starting at 1-based Idx, shifting one bit in per
        /// digit. Example: "  101x" with Idx 1 skips to Idx 3, builds 1, 2, then 5, stops at 'x'
        /// and returns 5 with Idx 6 pointing at 'x'. For null or empty input both loops are
        /// skipped, so the result is 0 and the string is never indexed.
        /// </summary>
        internal static int ScanBin(string Instring, ref int Idx)
        {
            int j;
            char ch;
            bool stop;
            int Result = 0;
            int len = Instring == null ? 0 : Instring.Length;
            stop = false;
            // The test Idx < len stops skipping at the last character, so a final space is left
            // for the main loop, which rejects it and leaves Idx on it.
            while (Idx < len && Instring[Idx - 1] == ' ')
                ++Idx;
            // Runs until Idx passes the end (len + 1) or a non-binary character is met.
            while (Idx <= len && stop == false)
            {
                ch = System.Char.ToUpper(Instring[Idx - 1]);
                Idx = Idx + 1;
                j = ch - 48;
                if (j <= 1 && j >= 0)
                    Result = (Result << 1) + j;
                else
                {
                    stop = true;
                    // Idx was already advanced past the rejected character; stepping back leaves
                    // it pointing at that character for the next scan.
                    Idx = Idx - 1;
                }
            }
            return Result;
        }

        /// <summary>
        /// Whole-string check: null or empty is false, and every character must be '0' or '1'.
        /// Spaces are not allowed here, although ScanBin skips leading ones.
        /// </summary>
        internal static bool IsValidBin(string Instring)
        {
            bool Result = false;
            if (Instring != null && Instring.Length > 0)
            {
                Result = true;
                for (int i = 1; i <= Instring.Length; i++)
                    if (Instring[i - 1] < 48 || Instring[i - 1] > 49)
                        Result = false;
            }
            return Result;
        }

        /// <summary>
        /// Same position rules as ScanBin, reading hex digits with four bits per digit; letters are
        /// matched after ToUpper, so "ff" and "FF" both give 255.
        /// </summary>
        internal static int ScanHex(string Instring, ref int Idx)
        {
            int j;
            char ch;
            bool stop;
            int Result = 0;
            int len = Instring == null ? 0 : Instring.Length;
            stop = false;
            while (Idx < len && Instring[Idx - 1] == ' ')
                ++Idx;
            while (Idx <= len && stop == false)
            {
                ch = System.Char.ToUpper(Instring[Idx - 1]);
                ++Idx;
                // Idx has just been advanced, so Idx == 2 means the character was the first one in
                // the string; only there is '$' passed over without changing Result. Example:
                // "$1F" skips '$', then reads 1 and 1 * 16 + 15 = 31, ending with Idx 4. A '$'
                // anywhere else, even after skipped leading spaces, fails the digit search and
                // ends the scan.
                if (ch != '$' || Idx != 2)
                {
                    // Linear search through ScanHexDigits. If j reaches 15 without a match, the
                    // character is not a hex digit.
                    j = -1;
                    do
                        j++;
                    while (!(ch == ScanHexDigits[j]) && j != 15);
                    // The search loop stops on j == 15 whether or not it matched, so this
                    // comparison separates a real 'F' from a character that matched nothing.
                    if (ch == ScanHexDigits[j])
                        Result = (Result << 4) + j;
                    else
                    {
                        stop = true;
                        --Idx;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Accepts only 0-9, a-f and A-F across the whole string; null or empty is false. A '$'
        /// prefix or any space makes it false, so "$1F" fails here even though ScanHex reads it.
        /// </summary>
        internal static bool IsValidHex(string Instring)
        {
            int i;
            bool Result = false;
            if (Instring != null && Instring.Length > 0)
            {
                Result = true;
                for (i = 1; i <= Instring.Length; i++)
                {
                    if ((Instring[i - 1] < 97 || Instring[i - 1] > 102) && (Instring[i - 1] < 65 || Instring[i - 1] > 70) &&
                        (Instring[i - 1] < 48 || Instring[i - 1] > 57))
                        Result = false;
                }
            }
            return Result;
        }

        /// <summary>
        /// Same position rules as ScanBin, reading digits 0 to 7 with three bits per digit, for
        /// example "17" gives 1 * 8 + 7 = 15.
        /// </summary>
        internal static int ScanOctal(string Instring, ref int Idx)
        {
            int j;
            char ch;
            bool stop;
            int Result = 0;
            int len = Instring == null ? 0 : Instring.Length;
            stop = false;
            while (Idx < len && Instring[Idx - 1] == ' ')
                ++Idx;
            while (Idx <= len && stop == false)
            {
                ch = System.Char.ToUpper(Instring[Idx - 1]);
                Idx = Idx + 1;
                j = ch - 48;
                if (j <= 7 && j >= 0)
                    Result = (Result << 3) + j;
                else
                {
                    stop = true;
                    Idx = Idx - 1;
                }
            }
            return Result;
        }

        /// <summary>
        /// Whole-string check for digits '0' to '7'; null or empty is false, and spaces or an '8'
        /// make it false.
        /// </summary>
        internal static bool IsValidOct(string Instring)
        {
            int i;
            bool Result = false;
            if (Instring != null && Instring.Length > 0)
            {
                Result = true;
                for (i = 1; i <= Instring.Length; i++)
                    if (Instring[i - 1] < 48 || Instring[i - 1] > 55)
                        Result = false;
            }
            return Result;
        }

        /// <summary>
        /// Skips leading spaces, takes at most one '+' or '-', then reads decimal digits. Example:
        /// " -42," with Idx 1 returns -42 and leaves Idx 5 on the ','. Null or empty returns 0
        /// without reading. For non-empty input Idx must lie between 1 and the length, because the
        /// sign test reads Instring[Idx - 1] without a bound check.
        /// </summary>
        internal static int ScanDecimal(string Instring, ref int Idx)
        {
            int t, ret = 0;
            char a;
            bool neg, b;
            int len = Instring == null ? 0 : Instring.Length;
            if (len > 0)
            {
                b = false;
                while (Idx < len && Instring[Idx - 1] == ' ')
                {
                    ++Idx;
                }
                neg = false;
                // Only one sign is consumed; "--5" returns 0 with Idx on the second '-', because
                // that character fails the digit test at once.
                if (Instring[Idx - 1] == '-')
                {
                    ++Idx;
                    neg = true;
                }

                else if (Instring[Idx - 1] == '+')
                {
                    ++Idx;
                }

                while (Idx <= len && b == false)
                {
                    a = System.Char.ToUpper(Instring[Idx - 1]);
                    Idx = Idx + 1;
                    t = a - 48;
                    if (t <= 9 && t >= 0)
                        ret = 10 * ret + t;
                    else
                    {
                        b = true;
                        Idx = Idx - 1;
                    }
                }
                // The sign is applied after all digits are summed; a sign with no digits after it
                // gives 0, with Idx left just past the sign.
                if (neg == true)
                    ret = -ret;
            }
            return ret;
        }

        /// <summary>
        /// A single character must be a digit, so "+" alone is false; a longer string may start
        /// with a sign or digit and the rest must all be digits, so "-5" and "007" are true while
        /// "+-5", " 5" and "1.0" are false.
        /// </summary>
        internal static bool IsValidDecInt(string Instring)
        {
            int i;
            bool ret = false;
            if (Instring != null && Instring.Length > 0)
            {
                if (Instring.Length == 1)
                {
                    if (Instring[0] >= 48 && Instring[0] <= 57)
                        ret = true;
                }
                else if (Instring[0] == '+' || Instring[0] == '-' || (Instring[0] >= 48 && Instring[0] <= 57))
                {
                    ret = true;
                    for (i = 2; i <= Instring.Length; i++)
                        if (Instring[i - 1] < 48 || Instring[i - 1] > 57)
                            ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads a floating-point number from 1-based Idx and returns it, or 0 if the text is
        /// rejected. Accepted characters are collected into NmStr, with ',' turned into '.', and
        /// that text is parsed by ValDouble. DecPChar sets which decimal separator counts: 1 for
        /// '.', 2 for ',', 3 for either; any other value accepts no separator at all.
        /// </summary>
        internal static double ScanFPNum(string Instring, bool AllowExp, int DecPChar, ref int Idx)
        {
            int j, s_len;
            char ch;
            int k;
            double D = 0d;
            // j is the current state and k the next one: 1 start or leading spaces, 2 after a
            // sign, 3 integer digits, 4 just after the separator, 5 fraction digits, 6 just after
            // 'E', 7 after the exponent sign, 8 exponent digits; 9 means a terminating character
            // ended a valid number and -1 means rejection.
            j = 1;
            k = -1;
            string NmStr = "", ExpStr = "";
            while (j > 0 && j != 9)
            {
                s_len = Instring == null ? 0 : Instring.Length;
                // Past the end of the string, the character 'Z' stands in for the end. It accepts
                // from states 3 to 8 and rejects from states 1 and 2, so the loop always
                // terminates.
                if ((Idx > s_len))
                    ch = 'Z';
                else
                    ch = char.ToUpper(Instring[Idx - 1]);
                ++Idx;
                switch (j)
                {
                    case 0:
                        break;
                    case 1:
                        // The separator test comes before the switch, so '.' or ',' is taken as
                        // the separator when DecPChar allows it; otherwise it falls to the default
                        // branch like any other character.
                        if (DecPChar == 1 && ch == '.' || (DecPChar == 2 && ch == ',') || (DecPChar == 3 && (ch == ',' || ch == '.')))
                            k = 4;
                        else
                            switch (ch)
                            {
                                // Leading spaces keep state 1 and are appended to NmStr as well;
                                // ValDouble accepts leading whitespace, so they do not change the
                                // value.
                                case ' ':
                                    k = 1;
                                    break;
                                case '+':
                                case '-':
                                    k = 2;
                                    break;
                                case '0':
                                case '1':
                                case '2':
                                case '3':
                                case '4':
                                case '5':
                                case '6':
                                case '7':
                                case '8':
                                case '9':
                                    k = 3;
                                    break;
                                // An 'E' before any digit or separator rejects, so "E5" returns 0.
                                case 'E':
                                    k = -1;
                                    break;
                                default:
                                    k = -1;
                                    break;
                            }
                        break;
                    // After a sign only a digit or the separator may follow; a space or a second
                    // sign rejects, so "- 5" and "+-5" return 0.
                    case 2:
                        if (DecPChar == 1 && ch == '.' || (DecPChar == 2 && ch == ',') || (DecPChar == 3 && (ch == ',' || ch == '.')))
                            k = 4;
                        else
                            switch (ch)
                            {
                                case ' ':
                                    k = -1;
                                    break;
                                case '+':
                                case '-':
                                    k = -1;
                                    break;
                                case '0':
                                case '1':
                                case '2':
                                case '3':
                                case '4':
                                case '5':
                                case '6':
                                case '7':
                                case '8':
                                case '9':
                                    k = 3;
                                    break;
                                case 'E':
                                    k = -1;
                                    break;
                                default:
                                    k = -1;
                                    break;
                            }
                        break;
                    case 3:
                        if (DecPChar == 1 && ch == '.' || (DecPChar == 2 && ch == ',') || (DecPChar == 3 && (ch == ',' || ch == '.')))
                            k = 4;
                        else
                            switch (ch)
                            {
                                // In state 3 the first character that cannot continue the number
                                // accepts it, so "12 34" returns 12 with Idx on the space.
                                case ' ':
                                    k = 9;
                                    break;
                                case '+':
                                case '-':
                                    k = 9;
                                    break;
                                case '0':
                                case '1':
                                case '2':
                                case '3':
                                case '4':
                                case '5':
                                case '6':
                                case '7':
                                case '8':
                                case '9':
                                    k = 3;
                                    break;
                                // 'E' opens an exponent only when AllowExp is true; otherwise it
                                // ends the number, so "12E5" gives 12 with Idx left on the 'E'.
                                case 'E':
                                    if (AllowExp == true)
                                        k = 6;
                                    else
                                        k = 9;
                                    break;
                                default:
                                    k = 9;
                                    break;
                            }
                        break;
                    case 4:
                        // A second separator rejects the whole text rather than ending the number,
                        // so "1.." and "1.2.3" both return 0.
                        if (DecPChar == 1 && ch == '.' || (DecPChar == 2 && ch == ',') || (DecPChar == 3 && (ch == ',' || ch == '.')))
                            k = -1;
                        else
                            switch (ch)
                            {
                                case ' ':
                                    k = 9;
                                    break;
                                case '+':
                                case '-':
                                    k = 9;
                                    break;
                                case '0':
                                case '1':
                                case '2':
                                case '3':
                                case '4':
                                case '5':
                                case '6':
                                case '7':
                                case '8':
                                case '9':
                                    k = 5;
                                    break;
                                case 'E':
                                    if (AllowExp == true)
                                        k = 6;
                                    else
                                        k = 9;
                                    break;
                                default:
                                    k = 9;
                                    break;
                            }
                        break;
                    case 5:
                        if (DecPChar == 1 && ch == '.' || (DecPChar == 2 && ch == ',') || (DecPChar == 3 && (ch == ',' || ch == '.')))
                            k = -1;
                        else
                            switch (ch)
                            {
                                case ' ':
                                    k = 9;
                                    break;
                                case '+':
                                case '-':
                                    k = 9;
                                    break;
                                case '0':
                                case '1':
                                case '2':
                                case '3':
                                case '4':
                                case '5':
                                case '6':
                                case '7':
                                case '8':
                                case '9':
                                    k = 5;
                                    break;
                                case 'E':
                                    if (AllowExp == true)
                                        k = 6;
                                    else
                                        k = 9;
                                    break;
                                default:
                                    k = 9;
                                    break;
                            }
                        break;
                    // Right after 'E', a space or another 'E' rejects; other non-digits accept,
                    // and the dangling 'E' is trimmed off after the loop.
                    case 6:
                        if (DecPChar == 1 && ch == '.' || (DecPChar == 2 && ch == ',') || (DecPChar == 3 && (ch == ',' || ch == '.')))
                            k = -1;
                        else
                            switch (ch)
                            {
                                case ' ':
                                    k = -1;
                                    break;
                                case '+':
                                case '-':
                                    k = 7;
                                    break;
                                case '0':
                                case '1':
                                case '2':
                                case '3':
                                case '4':
                                case '5':
                                case '6':
                                case '7':
                                case '8':
                                case '9':
                                    k = 8;
                                    // ExpStr collects exponent digits only, without the sign, and
                                    // is used solely for the 4200 limit below.
                                    ExpStr = ch + "";
                                    break;
                                case 'E':
                                    k = -1;
                                    break;
                                default:
                                    k = 9;
                                    break;
                            }
                        break;
                    case 7:
                        if (DecPChar == 1 && ch == '.' || (DecPChar == 2 && ch == ',') || (DecPChar == 3 && (ch == ',' || ch == '.')))
                            k = -1;
                        else
                            switch (ch)
                            {
                                case ' ':
                                    k = -1;
                                    break;
                                case '+':
                                case '-':
                                    k = -1;
                                    break;
                                case '0':
                                case '1':
                                case '2':
                                case '3':
                                case '4':
                                case '5':
                                case '6':
                                case '7':
                                case '8':
                                case '9':
                                    k = 8;
                                    ExpStr = ch + "";
                                    break;
                                case 'E':
                                    k = -1;
                                    break;
                                default:
                                    k = 9;
                                    break;
                            }
                        break;
                    case 8:
                        // In exponent digits any other character ends the number, including a
                        // separator, so "1E5.2" gives 1E5 with Idx on the '.'.
                        if (DecPChar == 1 && ch == '.' || (DecPChar == 2 && ch == ',') || (DecPChar == 3 && (ch == ',' || ch == '.')))
                            k = 9;
                        else
                            switch (ch)
                            {
                                case ' ':
                                    k = 9;
                                    break;
                                case '+':
                                case '-':
                                    k = 9;
                                    break;
                                case '0':
                                case '1':
                                case '2':
                                case '3':
                                case '4':
                                case '5':
                                case '6':
                                case '7':
                                case '8':
                                case '9':
                                    k = 8;
                                    ExpStr += ch;
                                    break;
                                case 'E':
                                    k = 9;
                                    break;
                                default:
                                    k = 9;
                                    break;
                            }
                        break;
                }
                j = k;
                // Only characters that move the machine to a state from 1 to 8 are appended; the
                // terminating character that leads to state 9 is never part of NmStr.
                if (j > 0 && j != 9)
                {
                    if (ch == ',')
                        ch = '.';
                    // Exponent digits still advance the scan once the exponent exceeds 4200, but
                    // they are no longer appended. Example: "1E99999" appends "1E999", then ExpStr
                    // "9999" exceeds 4200, so the last two nines are consumed but left out of
                    // NmStr.
                    if (Math.Abs(ValInt(ExpStr)) <= 4200)
                        NmStr += ch;
                }
            }
            // Only an accepted scan is parsed; after a rejection D stays 0.
            if (j == 9)
            {
                // An 'E' with no exponent digits after it, as in "12E", is dropped with its sign,
                // so the mantissa is read.
                NmStr = NmStr.TrimEnd('+', '-').TrimEnd('E');
                if (NmStr.Length > 0)
                {
                    // A number that ends right after its separator, as in "12.", is completed to
                    // "12.0" before parsing.
                    if (NmStr[NmStr.Length - 1] == '.')
                        NmStr += "0";
                }
                D = ValDouble(NmStr);
            }
            // Each pass advanced Idx past the character it read, including the terminating one, so
            // stepping back leaves Idx on that character. Example: "3.5x" from Idx 1 ends with Idx
            // 4 on 'x'; "3.5" ends with Idx 4, one past the end.
            --Idx;
            // The result is clamped to plus or minus GARLETOR_univconst.uc_MaxDouble in both
            // directions.
            if (D > GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble)
                D = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
            if (D < -GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble)
                D = -GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
            return D;
        }

        /// <summary>
        /// Runs the same state machine as ScanFPNum over the string from its first character and
        /// returns true if it reaches state 9. Only a valid leading number is needed, so "12abc"
        /// and "  3.5 x" are true, while "1.2.3", "+", "E5", null and empty are false.
        /// </summary>
        internal static bool IsValidDouble(string Instring, bool AllowExp, BelsaRel.TDecPSep DecSeparator)
        {
            int i = 1, j = -1, k = -1, s_len;
            char ch;
            bool Result = false;
            string ExpStr = "";
            // tpsNone is resolved from Borland.Vcl.Units.SysUtils.DecimalSeparator: '.' selects
            // tpsPoint and any other character selects tpsComma.
            if (DecSeparator == BelsaRel.TDecPSep.tpsNone)
            {
                if (Borland.Vcl.Units.SysUtils.DecimalSeparator.ToString() == ".")
                    DecSeparator = BelsaRel.TDecPSep.tpsPoint;
                else
                    DecSeparator = BelsaRel.TDecPSep.tpsComma;
            }
            s_len = Instring == null ? 0 : Instring.Length;
            if (s_len > 0)
            {
                j = 1;
                while (j > 0 && j != 9)
                {
                    // Past the end the character 'Z' is used, which accepts from states 3 to 8 and
                    // rejects from states 1 and 2, so the loop ends.
                    if (i > s_len)
                        ch = 'Z';
                    else
                        ch = char.ToUpper(Instring[i - 1]);
                    ++i;
                    switch (j)
                    {
                        case 1:
                            if (DecSeparator == BelsaRel.TDecPSep.tpsPoint && ch == '.' || (DecSeparator == BelsaRel.TDecPSep.tpsComma && ch == ',') || (DecSeparator == BelsaRel.TDecPSep.tpsEither && (ch == ',' || ch == '.')))
                                k = 4;
                            else
                                switch (ch)
                                {
                                    case ' ':
                                        k = 1;
                                        break;
                                    case '+':
                                    case '-':
                                        k = 2;
                                        break;
                                    case '0':
                                    case '1':
                                    case '2':
                                    case '3':
                                    case '4':
                                    case '5':
                                    case '6':
                                    case '7':
                                    case '8':
                                    case '9':
                                        k = 3;
                                        break;
                                    case 'E':
                                        k = -1;
                                        break;
                                    default:
                                        k = -1;
                                        break;
                                }
                            break;
                        case 2:
                            if (DecSeparator == BelsaRel.TDecPSep.tpsPoint && ch == '.' || (DecSeparator == BelsaRel.TDecPSep.tpsComma && ch == ',') || (DecSeparator == BelsaRel.TDecPSep.tpsEither && (ch == ',' || ch == '.')))
                                k = 4;
                            else
                                switch (ch)
                                {
                                    case ' ':
                                        k = -1;
                                        break;
                                    case '+':
                                    case '-':
                                        k = -1;
                                        break;
                                    case '0':
                                    case '1':
                                    case '2':
                                    case '3':
                                    case '4':
                                    case '5':
                                    case '6':
                                    case '7':
                                    case '8':
                                    case '9':
                                        k = 3;
                                        break;
                                    case 'E':
                                        k = -1;
                                        break;
                                    default:
                                        k = -1;
                                        break;
                                }
                            break;
                        case 3:
                            if (DecSeparator == BelsaRel.TDecPSep.tpsPoint && ch == '.' || (DecSeparator == BelsaRel.TDecPSep.tpsComma && ch == ',') || (DecSeparator == BelsaRel.TDecPSep.tpsEither && (ch == ',' || ch == '.')))
                                k = 4;
                            else
                                switch (ch)
                                {
                                    case ' ':
                                        k = 9;
                                        break;
                                    case '+':
                                    case '-':
                                        k = 9;
                                        break;
                                    case '0':
                                    case '1':
                                    case '2':
                                    case '3':
                                    case '4':
                                    case '5':
                                    case '6':
                                    case '7':
                                    case '8':
                                    case '9':
                                        k = 3;
                                        break;
                                    case 'E':
                                        if (AllowExp == true)
                                            k = 6;
                                        else
                                            k = 9;
                                        break;
                                    default:
                                        k = 9;
                                        break;
                                }
                            break;
                        case 4:
                            if (DecSeparator == BelsaRel.TDecPSep.tpsPoint && ch == '.' || (DecSeparator == BelsaRel.TDecPSep.tpsComma && ch == ',') || (DecSeparator == BelsaRel.TDecPSep.tpsEither && (ch == ',' || ch == '.')))
                                k = -1;
                            else
                                switch (ch)
                                {
                                    case ' ':
                                        k = 9;
                                        break;
                                    case '+':
                                    case '-':
                                        k = 9;
                                        break;
                                    case '0':
                                    case '1':
                                    case '2':
                                    case '3':
                                    case '4':
                                    case '5':
                                    case '6':
                                    case '7':
                                    case '8':
                                    case '9':
                                        k = 5;
                                        break;
                                    case 'E':
                                        if (AllowExp == true)
                                            k = 6;
                                        else
                                            k = 9;
                                        break;
                                    default:
                                        k = 9;
                                        break;
                                }
                            break;
                        case 5:
                            if (DecSeparator == BelsaRel.TDecPSep.tpsPoint && ch == '.' || (DecSeparator == BelsaRel.TDecPSep.tpsComma && ch == ',') || (DecSeparator == BelsaRel.TDecPSep.tpsEither && (ch == ',' || ch == '.')))
                                k = -1;
                            else
                                switch (ch)
                                {
                                    case ' ':
                                        k = 9;
                                        break;
                                    case '+':
                                    case '-':
                                        k = 9;
                                        break;
                                    case '0':
                                    case '1':
                                    case '2':
                                    case '3':
                                    case '4':
                                    case '5':
                                    case '6':
                                    case '7':
                                    case '8':
                                    case '9':
                                        k = 5;
                                        break;
                                    case 'E':
                                        if (AllowExp == true)
                                            k = 6;
                                        else
                                            k = 9;
                                        break;
                                    default:
                                        k = 9;
                                        break;
                                }
                            break;
                        case 6:
                            if (DecSeparator == BelsaRel.TDecPSep.tpsPoint && ch == '.' || (DecSeparator == BelsaRel.TDecPSep.tpsComma && ch == ',') || (DecSeparator == BelsaRel.TDecPSep.tpsEither && (ch == ',' || ch == '.')))
                                k = -1;
                            else
                                switch (ch)
                                {
                                    case ' ':
                                        k = -1;
                                        break;
                                    case '+':
                                    case '-':
                                        k = 7;
                                        break;
                                    case '0':
                                    case '1':
                                    case '2':
                                    case '3':
                                    case '4':
                                    case '5':
                                    case '6':
                                    case '7':
                                    case '8':
                                    case '9':
                                        k = 8;
                                        ExpStr = ch + "";
                                        break;
                                    case 'E':
                                        k = -1;
                                        break;
                                    default:
                                        k = 9;
                                        break;
                                }
                            break;
                        case 7:
                            if (DecSeparator == BelsaRel.TDecPSep.tpsPoint && ch == '.' || (DecSeparator == BelsaRel.TDecPSep.tpsComma && ch == ',') || (DecSeparator == BelsaRel.TDecPSep.tpsEither && (ch == ',' || ch == '.')))
                                k = -1;
                            else
                                switch (ch)
                                {
                                    case ' ':
                                        k = -1;
                                        break;
                                    case '+':
                                    case '-':
                                        k = -1;
                                        break;
                                    case '0':
                                    case '1':
                                    case '2':
                                    case '3':
                                    case '4':
                                    case '5':
                                    case '6':
                                    case '7':
                                    case '8':
                                    case '9':
                                        k = 8;
                                        ExpStr = ch + "";
                                        break;
                                    case 'E':
                                        k = -1;
                                        break;
                                    default:
                                        k = 9;
                                        break;
                                }
                            break;
                        case 8:
                            if (DecSeparator == BelsaRel.TDecPSep.tpsPoint && ch == '.' || (DecSeparator == BelsaRel.TDecPSep.tpsComma && ch == ',') || (DecSeparator == BelsaRel.TDecPSep.tpsEither && (ch == ',' || ch == '.')))
                                k = 9;
                            else
                                switch (ch)
                                {
                                    case ' ':
                                        k = 9;
                                        break;
                                    case '+':
                                    case '-':
                                        k = 9;
                                        break;
                                    case '0':
                                    case '1':
                                    case '2':
                                    case '3':
                                    case '4':
                                    case '5':
                                    case '6':
                                    case '7':
                                    case '8':
                                    case '9':
                                        k = 8;
                                        ExpStr += ch;
                                        break;
                                    case 'E':
                                        k = 9;
                                        break;
                                    default:
                                        k = 9;
                                        break;
                                }
                            break;
                        case 0:
                            break;
                    }
                    j = k;
                    if (j > 0 && j != 9)
                    {
                        // Unlike ScanFPNum, which just drops the extra digits, an exponent above
                        // 4200 here rejects: "1E4200" is true but "1E4201" is false.
                        if (Math.Abs(ValInt(ExpStr)) > 4200)
                            j = -1;
                    }
                }
            }
            // The loop exits only when j is 9 or not positive, so j > 0 here means state 9 was
            // reached.
            Result = j > 0;
            return Result;
        }

        /// <summary>
        /// Stricter check than IsValidDouble: every character of the string must fit a transition.
        /// Only one leading sign, digits and at most one separator are allowed, with no spaces and
        /// no exponent. Any final state other than phErr counts as valid, so "+", "." and "5."
        /// return true, while " 5", "1E3", "5.5.5" and null return false.
        /// </summary>
        internal static bool IsValidFPNum(string Instring, BelsaRel.TDecPSep DecSeparator)
        {
            ParseState PState;
            int i;
            char CurrChar;
            ParseState nPState;
            bool Result = false;
            if (Instring != null && Instring.Length > 0)
            {
                // tpsNone is resolved from the global DecimalSeparator, just as in IsValidDouble.
                if (DecSeparator == BelsaRel.TDecPSep.tpsNone)
                {
                    if (Borland.Vcl.Units.SysUtils.DecimalSeparator.ToString() == ".")
                        DecSeparator = BelsaRel.TDecPSep.tpsPoint;
                    else
                        DecSeparator = BelsaRel.TDecPSep.tpsComma;
                }
                PState = ParseState.phInit;
                nPState = ParseState.phInit;
                i = 0;
                // The scan stops at the first phErr, and since phErr has no case in the switch it
                // is never left once reached.
                while (i < Instring.Length && PState != ParseState.phErr)
                {
                    ++i;
                    CurrChar = Instring[i - 1];
                    switch (PState)
                    {
                        case ParseState.phInit:
                            switch (CurrChar)
                            {
                                case '+':
                                case '-':
                                    nPState = ParseState.phSign;
                                    break;
                                case '0':
                                case '1':
                                case '2':
                                case '3':
                                case '4':
                                case '5':
                                case '6':
                                case '7':
                                case '8':
                                case '9':
                                    nPState = ParseState.phPreComma;
                                    break;
                                case '.':
                                case ',':
                                    // The separator is accepted only if it matches DecSeparator;
                                    // with tpsPoint a ',' goes straight to phErr.
                                    if ((DecSeparator == BelsaRel.TDecPSep.tpsPoint && CurrChar == '.') || (DecSeparator == BelsaRel.TDecPSep.tpsComma && CurrChar == ',') || (DecSeparator == BelsaRel.TDecPSep.tpsEither && (CurrChar == ',' || CurrChar == '.')))
                                        nPState = ParseState.phComma;
                                    else
                                        nPState = ParseState.phErr;
                                    break;
                                default:
                                    nPState = ParseState.phErr;
                                    break;
                            }
                            break;
                        case ParseState.phSign:
                            switch (CurrChar)
                            {
                                case '+':
                                case '-':
                                    nPState = ParseState.phErr;
                                    break;
                                case '0':
                                case '1':
                                case '2':
                                case '3':
                                case '4':
                                case '5':
                                case '6':
                                case '7':
                                case '8':
                                case '9':
                                    nPState = ParseState.phPreComma;
                                    break;
                                case '.':
                                case ',':
                                    if ((DecSeparator == BelsaRel.TDecPSep.tpsPoint && CurrChar == '.') || (DecSeparator == BelsaRel.TDecPSep.tpsComma && CurrChar == ',') || (DecSeparator == BelsaRel.TDecPSep.tpsEither && (CurrChar == ',' || CurrChar == '.')))
                                        nPState = ParseState.phComma;
                                    else
                                        nPState = ParseState.phErr;
                                    break;
                                default:
                                    nPState = ParseState.phErr;
                                    break;
                            }
                            break;
                        case ParseState.phPreComma:
                            switch (CurrChar)
                            {
                                case '+':
                                case '-':
                                    nPState = ParseState.phErr;
                                    break;
                                case '0':
                                case '1':
                                case '2':
                                case '3':
                                case '4':
                                case '5':
                                case '6':
                                case '7':
                                case '8':
                                case '9':
                                    nPState = ParseState.phPreComma;
                                    break;
                                case '.':
                                case ',':
                                    if ((DecSeparator == BelsaRel.TDecPSep.tpsPoint && CurrChar == '.') || (DecSeparator == BelsaRel.TDecPSep.tpsComma && CurrChar == ',') || (DecSeparator == BelsaRel.TDecPSep.tpsEither && (CurrChar == ',' || CurrChar == '.')))
                                        nPState = ParseState.phComma;
                                    else
                                        nPState = ParseState.phErr;
                                    break;
                                default:
                                    nPState = ParseState.phErr;
                                    break;
                            }
                            break;
                        // After the separator a sign or a second separator is an error; reaching
                        // the end of the string in this state is still valid.
                        case ParseState.phComma:
                            switch (CurrChar)
                            {
                                case '+':
                                case '-':
                                    nPState = ParseState.phErr;
                                    break;
                                case '0':
                                case '1':
                                case '2':
                                case '3':
                                case '4':
                                case '5':
                                case '6':
                                case '7':
                                case '8':
                                case '9':
                                    nPState = ParseState.phPostComma;
                                    break;
                                case '.':
                                case ',':
                                    nPState = ParseState.phErr;
                                    break;
                                default:
                                    nPState = ParseState.phErr;
                                    break;
                            }
                            break;
                        case ParseState.phPostComma:
                            switch (CurrChar)
                            {
                                case '+':
                                case '-':
                                    nPState = ParseState.phErr;
                                    break;
                                case '0':
                                case '1':
                                case '2':
                                case '3':
                                case '4':
                                case '5':
                                case '6':
                                case '7':
                                case '8':
                                case '9':
                                    nPState = ParseState.phPostComma;
                                    break;
                                case '.':
                                case ',':
                                    nPState = ParseState.phErr;
                                    break;
                                default:
                                    nPState = ParseState.phErr;
                                    break;
                            }
                            break;
                    }
                    PState = nPState;
                }
                if (PState != ParseState.phErr)
                    Result = true;
            }
            return Result;
        }

        /// <summary>
        /// Formats r into a field of Math.Abs(FieldWidth) characters; a negative FieldWidth turns
        /// the leading padding into zeros. DecP -2 gives scientific form with a two-digit exponent;
        /// any other DecP goes directly to StrFloat, so other negative values keep the four-digit
        /// exponent and non-negative ones give fixed-point.
        /// </summary>
        internal static string strff(double r, int FieldWidth, int DecP)
        {
            int i;
            string s;
            if (DecP == -2)
            {
                // The width is raised by 2 because two exponent digits are removed below. Example:
                // r 12345, FieldWidth 12 calls StrFloat with width 14 and gets " 1.23450E+0004".
                s = StrFloat(r, Math.Abs(FieldWidth) + 2, DecP);
                // IndexOf gives the 0-based position of 'E'; adding 1 makes it 1-based and adding
                // 2 more skips 'E' and its sign, so i is the 1-based position of the first
                // exponent digit, 11 in the example.
                i = 2 + (s.IndexOf('E') + 1);
                // True when four exponent digits follow, as StrFloat's "E+0000" pattern produces:
                // 14 - 11 = 3 in the example.
                if (s.Length - i == 3)
                {
                    // If both leading exponent digits are '0', they are dropped, so the example
                    // shortens to " 1.23450E+04", exactly 12 characters.
                    if (s[i - 1] == '0' && s[i + 1 - 1] == '0')
                        s = s.Remove(i - 1, 2);
                    else
                    {
                        // An exponent of 100 or more does not fit in two digits; the string is
                        // still shortened by two and then every character is replaced with '*'.
                        s = s.Remove(i - 1, 2);
                        for (i = 1; i <= s.Length; i++)
                            s = s.Remove(i - 1, 1).Insert(i - 1, "*");
                    }
                }
            }
            else
                s = StrFloat(r, Math.Abs(FieldWidth), DecP);
            // Zero fill for negative FieldWidth. Example: r -3.5, FieldWidth -8, DecP 2 gives "
            // -3.50", which becomes "000-3.50" and then "-0003.50".
            if (FieldWidth < 0)
            {
                i = 1;
                while (s[i - 1] == ' ')
                {
                    s = s.Remove(i - 1, 1).Insert(i - 1, "0");
                    ++i;
                }
                // A minus sign found after the padding is replaced with '0' and a '-' is written
                // over the first character, so the sign sits in front of the zeros; with no
                // padding the '-' is already first and the text stays the same.
                if (i <= s.Length && s[i - 1] == '-')
                {
                    s = s.Remove(i - 1, 1).Insert(i - 1, "0");
                    s = s.Remove(0, 1).Insert(0, "-");
                }
            }
            return s;
        }

        /// <summary>
        /// Writes exactly places hex digits, lowest digit first, with places clamped to 1 through
        /// 8. Higher digits that do not fit are dropped, so Hex(255, 1) gives "F" and Hex(26, 4)
        /// gives "001A".
        /// </summary>
        internal static string Hex(int innum, byte places)
        {
            ushort i;
            string Result = "";
            if (places > 8)
                places = 8;
            if (places < 1)
                places = 1;
            i = places;
            if (i >= 1)
            {
                do
                {
                    Result = HexTab[innum & 15] + Result;
                    // The unsigned shift pulls in zeros, so a negative input gives its
                    // two's-complement digits: Hex(-1, 4) gives "FFFF".
                    innum = (int)((uint)innum >> 4);
                    --i;
                }
                while (i != 0);
            }
            return Result;
        }

        /// <summary>
        /// Same method as Hex with three bits per digit; 11 digits cover all 32 bits, so Octal(-1,
        /// 11) gives "37777777777" and Octal(8, 3) gives "010".
        /// </summary>
        internal static string Octal(int innum, byte places)
        {
            ushort i;
            string s = "";
            if (places > 11)
                places = 11;
            if (places < 1)
                places = 1;
            i = places;
            if (i >= 1)
            {
                do
                {
                    s = OctTab[innum & 7] + s;
                    innum = (int)((uint)innum >> 3);
                    --i;
                }
                while (i != 0);
            }
            return s;
        }

        /// <summary>
        /// Writes exactly places binary digits, with places clamped to 1 through 32; each digit is
        /// the character code 48 plus the low bit, so Bin(5, 4) gives "0101".
        /// </summary>
        internal static string Bin(int innum, byte places)
        {
            ushort i;
            string Result = "";
            if (places > 32)
                places = 32;
            if (places < 1)
                places = 1;
            i = places;
            if (i >= 1)
            {
                do
                {
                    Result = (char)(48 + (innum & 1)) + Result;
                    innum = (int)((uint)innum >> 1);
                    --i;
                }
                while (i != 0);
            }
            return Result;
        }

        /// <summary>
        /// ScanHex uses a digit's position in this array as its value; only uppercase letters are
        /// needed because ScanHex upper-cases each character first.
        /// </summary>
        internal static char[] ScanHexDigits = {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F'};
        /// <summary>
        /// Digit table for Hex, indexed by the low four bits of the remaining value.
        /// </summary>
        internal static char[] HexTab = {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F'};
        /// <summary>
        /// Digit table for Octal, indexed by the low three bits of the remaining value.
        /// </summary>
        internal static char[] OctTab = {'0', '1', '2', '3', '4', '5', '6', '7'};
        /// <summary>
        /// Bytes for the first part of GetLightEdMsg's result, read from index 194 down to index 0;
        /// each byte is used only as a row index into CTDcd.
        /// </summary>
        internal static byte[] LEMsg1 = {221, 82, 197, 10, 16, 29, 115, 164, 157, 75, 82, 132, 221, 189, 105, 142, 64, 117, 221, 82, 197, 57, 193, 152, 165, 151, 82, 16, 57, 193, 165, 204, 82, 57, 152, 16, 152, 164, 75, 10, 164, 43, 82, 56, 168, 204, 82, 16, 113, 57, 82, 188, 164, 82, 152, 164, 193, 69, 157, 16, 63, 82, 29, 198, 193, 172, 157, 16, 10, 10, 164, 172, 82, 16, 113, 57, 82, 152, 193, 82, 16, 29, 115, 198, 29, 193, 198, 63, 198, 82, 62, 29, 152, 164, 82, 69, 193, 82, 113, 172, 193, 113, 44, 82, 152, 164, 193, 57, 172, 152, 165, 188, 82, 198, 82, 16, 69, 165, 82, 164, 57, 82, 69, 16, 193, 157, 57, 82, 157, 164, 82, 152, 164, 193, 57, 193, 110, 24, 82, 57, 113, 191, 193, 56, 82, 16, 16, 157, 188, 82, 16, 113, 57, 82, 188, 164, 82, 69, 57, 193, 10, 193, 29, 82, 16, 113, 57, 82, 188, 164, 82, 16, 152, 164, 82, 69, 110, 16, 16, 172, 67, 16, 82, 10, 198, 157, 191, 164, 157, 75, 82, 157, 165, 164, 217};
        /// <summary>
        /// Bytes for the part after RName, read from index 250 down to index 0 and looked up
        /// through CTDcd in the same way.
        /// </summary>
        internal static byte[] LEMsg2 = {194, 169, 152, 164, 193, 57, 198, 10, 157, 164, 188, 152, 193, 82, 16, 157, 164, 10, 82, 157, 164, 188, 82, 221, 10, 164, 172, 194, 157, 16, 191, 152, 193, 152, 113, 164, 29, 194, 44, 44, 44, 221, 16, 16, 69, 201, 82, 152, 164, 193, 57, 193, 110, 16, 82, 29, 198, 193, 172, 157, 16, 10, 10, 164, 172, 82, 16, 113, 57, 82, 16, 69, 198, 113, 172, 157, 165, 75, 82, 164, 57, 82, 16, 110, 193, 172, 16, 110, 82, 165, 164, 62, 82, 188, 193, 82, 62, 75, 75, 198, 113, 82, 16, 115, 82, 110, 29, 165, 164, 44, 82, 16, 44, 82, 132, 16, 69, 198, 172, 82, 62, 152, 198, 82, 152, 105, 82, 194, 169, 221, 69, 16, 157, 165, 57, 198, 16, 77, 82, 188, 164, 82, 152, 164, 69, 193, 157, 198, 75, 10, 164, 43, 221, 82, 172, 193, 75, 164, 57, 201, 82, 16, 29, 193, 188, 82, 75, 29, 16, 113, 82, 16, 113, 57, 82, 16, 16, 69, 82, 16, 69, 198, 16, 29, 75, 82, 152, 164, 193, 57, 193, 110, 24, 82, 57, 113, 191, 193, 56, 82, 16, 113, 57, 82, 188, 164, 82, 69, 152, 164, 193, 57, 172, 193, 157, 57, 69, 16, 157, 82, 16, 113, 57, 82, 152, 164, 82, 152, 164, 193, 57, 198, 10, 157, 164, 188, 152, 193, 82, 16, 157, 164, 10, 82, 157, 164, 77, 82, 194, 68, 221};
    }
}
