/*
 * Holds table constants and text helpers for numbers and strings. FormatFloatField builds a
 * fixed-width number field through FormatReal, then trims a four-digit exponent to two digits or
 * fills the field with asterisks, and can turn leading blanks into zeros; it edits characters
 * through SetCharAt. StripLTBlanks trims spaces at both ends. GetLightEdMsg assembles a message by
 * mapping two byte arrays through CharTranslationTable around a caller-supplied name. The static
 * constructor runs RunUnitInit, which is empty, before the first use of a static field or method.
 */
using System;
using System.Globalization;
using GalroLix.Units;

#nullable disable
namespace GalroLix.Units
{
  public sealed class GalroLix
  {
    /// <summary>
    /// Matches the 50-character limit of TDTNameStr.
    /// </summary>
    public const byte DT_NameWidth = 50;
    public const uint DT_MaxColOrRows = 39215686;
    /// <summary>
    /// Matches the 10-character limit of TNominalIDStr.
    /// </summary>
    public const byte DT_NominalID_Width = 10;
    /// <summary>
    /// Matches the 25 IDs that TVTypeSpec.__Initialize__ allocates.
    /// </summary>
    public const byte DT_MaxNominalIDs = 25;
    public const string SDLVersionInfo = "datatable_r970_lighted";
    public const bool IsLightEd = true;
    public const ushort release = 970;
    /// <summary>
    /// Cell-state flags, each a distinct bit of one byte, so several can be combined with OR and
    /// tested with AND. csAll (255) sets all eight bits, and csReset and csNone clear them all.
    /// </summary>
    public const byte csNAN = 1;
    public const byte csUndefined = 2;
    public const byte csUser1 = 4;
    public const byte csUser2 = 8;
    public const byte csUser3 = 16;
    public const byte csUser4 = 32;
    public const byte csMarkedA = 64;
    public const byte csMarkedB = 128;
    public const byte csReset = 0;
    public const byte csNone = 0;
    public const byte csAll = 255;
    /// <summary>
    /// Entries run in the same order as TCSVDelimiters: comma, colon, semicolon, tab. The fifth
    /// entry, char.MinValue, sits at the position of csvUnknown.
    /// </summary>
    public static char[] CSVDelimiters = new char[5]
    {
      ',',
      ':',
      ';',
      '\t',
      char.MinValue
    };
    /// <summary>
    /// Entries follow the order of TMScaleType, so stOrdinal, whose ordinal is 2, indexes
    /// "Ordinal".
    /// </summary>
    public static string[] MScaleTypeNames = new string[5]
    {
      "Unknown",
      "Nominal",
      "Ordinal",
      "Interval",
      "Ratio"
    };
    /// <summary>
    /// Has 256 rows of two bytes. GetLightEdMsg reads only column 0 and uses each message byte as
    /// the row index, so any byte value from 0 to 255 is a valid index.
    /// </summary>
    internal static byte[,] CharTranslationTable = new byte[256, 2]
    {
      { 0, 26 },
      { 23, 168 },
      { 71, 147 },
      { 247, 4 },
      { 255, 187 },
      { 75, 3 },
      { 250, 224 },
      { 200, 155 },
      { 180, 35 },
      { 219, 169 },
      { 216, 99 },
      { 237, 29 },
      { 96, 137 },
      { 212, 137 },
      { 77, 155 },
      { 27, 13 },
      { 222, 75 },
      { 130, 250 },
      { 49, 185 },
      { 55, 110 },
      { 39, 134 },
      { 199, 194 },
      { 24, 87 },
      { 57, 209 },
      { 209, 182 },
      { 221, 29 },
      { 137, 106 },
      { 104, 142 },
      { 192, 214 },
      { 168, 74 },
      { 34, 143 },
      { 101, 143 },
      { 78, 184 },
      { 214, 41 },
      { 128, 252 },
      { 186, 156 },
      { 156, 143 },
      { 125, 250 },
      { 140, 199 },
      { 19, 30 },
      { 223, 245 },
      { 20, 79 },
      { 158, 85 },
      { 166, 170 },
      { 66, 215 },
      { 40, 158 },
      { 41, 2 },
      { 10, 226 },
      { 122, 14 },
      { 4, 57 },
      { 151, 124 },
      { 100, 123 },
      { 47, 157 },
      { 232, 112 },
      { 119, 72 },
      { 22, 106 },
      { 82, 215 },
      { 210, 47 },
      { 70, 106 },
      { 145, 145 },
      { 174, 218 },
      { 63, 108 },
      { 177, 62 },
      { 129, 107 },
      { 31, 42 },
      { 162, 22 },
      { 6, 227 },
      { 84, 140 },
      { 93, 99 },
      { 155, 118 },
      { 9, 207 },
      { 88, 0 },
      { 150, 59 },
      { 154, 49 },
      { 85, 110 },
      { 68, 210 },
      { 112, 80 },
      { 36, 69 },
      { 56, 227 },
      { 205, 69 },
      { 204, 136 },
      { 135, 195 },
      { 225, 76 },
      { 206, 148 },
      { 164, 237 },
      { 61, 39 },
      { 153, 35 },
      { 152, 58 },
      { 235, 83 },
      { 59, 116 },
      { 1, 144 },
      { 13, 23 },
      { 97, 61 },
      { 62, 148 },
      { 80, 216 },
      { 35, 248 },
      { 244, 176 },
      { 189, 139 },
      { 185, 55 },
      { 240, 81 },
      { 5, 16 },
      { 95, 141 },
      { 127, 202 },
      { 253, 53 },
      { 87, 28 },
      { 8, 249 },
      { 116, 92 },
      { 254, 216 },
      { 207, 165 },
      { 224, 208 },
      { 86, 62 },
      { 231, 32 },
      { 208, 171 },
      { 54, 48 },
      { 148, 119 },
      { 115, 34 },
      { 102, 221 },
      { 193, 216 },
      { 99, 250 },
      { 196, 127 },
      { 213, 196 },
      { 169, 207 },
      { 252, 171 },
      { 139, 12 },
      { 21, 1 },
      { 165, 173 },
      { 184, 94 },
      { 239, 40 },
      { 191, 109 },
      { 211, 26 },
      { 107, 38 },
      { 45, 189 },
      { 33, 16 },
      { 141, 137 },
      { 43, 139 },
      { 26, 199 },
      { 89, 36 },
      { 37, 69 },
      { 14, 145 },
      { 203, 212 },
      { 30, 170 },
      { 83, 72 },
      { 126, 154 },
      { 64, 241 },
      { 2, 75 },
      { 249, 138 },
      { 58, 144 },
      { 90, 223 },
      { 160, 125 },
      { 3, 167 },
      { 111, 228 },
      { 187, 141 },
      { 108, 40 },
      { 176, 23 },
      { 215, 79 },
      { 163, 49 },
      { 217, 77 },
      { 117, 90 },
      { 175, 91 },
      { 118, 134 },
      { 48, 104 },
      { 229, 198 },
      { 218, 38 },
      { 11, 248 },
      { 198, 132 },
      { 146, 234 },
      { 251, 237 },
      { 72, 210 },
      { 194, 67 },
      { 79, 164 },
      { 234, 66 },
      { 52, 176 },
      { 172, 88 },
      { 147, 103 },
      { 53, 2 },
      { 92, 202 },
      { 12, 35 },
      { 18, 78 },
      { 243, 108 },
      { 157, 222 },
      { 136, 126 },
      { 142, 237 },
      { 242, 253 },
      { 181, 202 },
      { 134, 224 },
      { 131, 24 },
      { 133, 212 },
      { 16, 28 },
      { 183, 108 },
      { 120, 240 },
      { 17, 217 },
      { 121, 43 },
      { 69, 140 },
      { 143, 7 },
      { 245, 238 },
      { 138, 123 },
      { 241, 47 },
      { 226, 97 },
      { 132, 204 },
      { 230, 135 },
      { 227, 207 },
      { 178, 157 },
      { 50, 105 },
      { 46, 45 },
      { 7, 204 },
      { 228, 159 },
      { 149, 2 },
      { 42, 80 },
      { 170, 208 },
      { 233, 111 },
      { 171, 40 },
      { 25, 129 },
      { 124, 53 },
      { 98, 55 },
      { 110, 99 },
      { 94, 176 },
      { 65, 181 },
      { 173, 143 },
      { 32, 84 },
      { 109, 55 },
      { 246, 205 },
      { 113, 121 },
      { 190, 104 },
      { 60, 200 },
      { 73, 169 },
      { 182, 201 },
      { 179, 124 },
      { 15, 21 },
      { 201, 121 },
      { 44, 214 },
      { 238, 9 },
      { 51, 43 },
      { 123, 126 },
      { 74, 168 },
      { 38, 195 },
      { 188, 220 },
      { 29, 71 },
      { 144, 17 },
      { 195, 174 },
      { 103, 189 },
      { 202, 210 },
      { 197, 82 },
      { 220, 32 },
      { 114, 130 },
      { 159, 157 },
      { 76, 69 },
      { 67, 56 },
      { 28, 208 },
      { 81, 207 },
      { 167, 49 },
      { 161, 175 },
      { 106, 190 },
      { 236, 3 },
      { 91, 179 },
      { 105, 29 },
      { 248, 161 }
    };
    /// <summary>
    /// The length 199 must equal the starting counter in GetLightEdMsg, which walks this array from
    /// its last element back to its first.
    /// </summary>
    internal static byte[] LEMsg1 = new byte[199]
    {
      30, 218, 146, 219, 31, 152, 213, 150, 243, 76,
      218, 229, 30, 192, 245, 44, 216, 67, 216, 67,
      216, 75, 30, 218, 146, 106, 254, 214, 157, 253,
      218, 31, 106, 254, 157, 141, 218, 106, 214, 31,
      214, 150, 76, 219, 150, 246, 218, 245, 75, 141,
      218, 31, 27, 106, 218, 116, 150, 218, 214, 150,
      254, 115, 243, 31, 159, 218, 152, 92, 254, 118,
      243, 31, 219, 219, 150, 118, 218, 31, 27, 106,
      218, 214, 254, 218, 31, 152, 213, 92, 152, 254,
      92, 159, 92, 218, 191, 152, 214, 150, 218, 115,
      254, 218, 27, 118, 254, 27, 54, 218, 214, 150,
      254, 106, 118, 214, 157, 116, 218, 92, 218, 31,
      115, 157, 218, 150, 106, 218, 115, 31, 254, 243,
      106, 218, 243, 150, 218, 214, 150, 254, 106, 254,
      51, 192, 218, 106, 27, 239, 254, 245, 218, 31,
      31, 243, 116, 218, 31, 27, 106, 218, 116, 150,
      218, 115, 106, 254, 219, 254, 152, 218, 31, 27,
      106, 218, 116, 150, 218, 31, 214, 150, 218, 115,
      51, 31, 31, 118, 189, 31, 218, 219, 92, 243,
      239, 150, 243, 76, 218, 243, 157, 150, 136
    };
    /// <summary>
    /// The length 251 must equal the second starting counter in GetLightEdMsg, which walks this
    /// array from last to first.
    /// </summary>
    internal static byte[] LEMsg2 = new byte[251]
    {
      203, 46, 214, 150, 254, 106, 92, 219, 243, 150,
      116, 214, 254, 218, 31, 243, 150, 219, 218, 243,
      150, 116, 218, 30, 219, 150, 118, 203, 243, 31,
      239, 214, 254, 214, 27, 150, 152, 203, 54, 54,
      54, 30, 31, 31, 115, 45, 218, 214, 150, 254,
      106, 254, 51, 31, 218, 152, 92, 254, 118, 243,
      31, 219, 219, 150, 118, 218, 31, 27, 106, 218,
      31, 115, 92, 27, 118, 243, 157, 76, 218, 150,
      106, 218, 31, 51, 254, 118, 31, 51, 218, 157,
      150, 191, 218, 116, 254, 218, 191, 76, 76, 92,
      27, 218, 31, 213, 218, 51, 152, 157, 150, 54,
      218, 31, 54, 218, 229, 31, 115, 92, 118, 218,
      191, 214, 92, 218, 214, 224, 218, 203, 46, 30,
      115, 31, 243, 157, 106, 92, 31, 58, 218, 116,
      150, 218, 214, 150, 115, 254, 243, 92, 76, 219,
      150, 246, 30, 218, 118, 254, 76, 150, 106, 45,
      218, 31, 152, 254, 116, 218, 76, 152, 31, 27,
      218, 31, 27, 106, 218, 31, 31, 115, 218, 31,
      115, 92, 31, 152, 76, 218, 214, 150, 254, 106,
      254, 51, 192, 218, 106, 27, 239, 254, 245, 218,
      31, 27, 106, 218, 116, 150, 218, 115, 214, 150,
      254, 106, 118, 254, 243, 106, 115, 31, 243, 218,
      31, 27, 106, 218, 214, 150, 218, 214, 150, 254,
      106, 92, 219, 243, 150, 116, 214, 254, 218, 31,
      243, 150, 219, 218, 243, 150, 58, 218, 203, 68,
      30
    };

    /// <summary>
    /// Runs once, before the first access to a static field or method of the class.
    /// </summary>
    static GalroLix()
    {
      GalroLix.RunUnitInit();
    }

    /// <summary>
    /// Builds the message in three parts. First come the bytes of LEMsg1 taken from last to first,
    /// each turned into a char through column 0 of CharTranslationTable. Then RName is appended
    /// unchanged; a null RName adds nothing, because concatenating null gives "". Last, LEMsg2 is
    /// mapped the same way, also from last to first.
    /// </summary>
    internal static string GetLightEdMsg(string RName)
    {
      // The counter starts at the array length and is used as index - 1, so the loop reads
      // elements 198 down to 0. A do-while needs a nonzero length, which the fixed 199 provides.
      int index = 199;
      string lightEdMsg = "";
      do
      {
        // Each message byte picks a row, and column 0 of that row becomes one char with a code
        // from 0 to 255.
        lightEdMsg += (char) GalroLix.CharTranslationTable[GalroLix.LEMsg1[index - 1], 0];
        --index;
      }
      while (index != 0);

      lightEdMsg += RName;
      // Same countdown as above, reading LEMsg2 elements 250 down to 0.
      int index2 = 251;
      do
      {
        lightEdMsg += (char) GalroLix.CharTranslationTable[GalroLix.LEMsg2[index2 - 1], 0];
        --index2;
      }
      while (index2 != 0);

      return lightEdMsg;
    }

    /// <summary>
    /// Formats r in a field of |FieldWidth| characters. DecP of -2 selects exponent notation with a
    /// two-digit exponent. Any other negative DecP goes straight to FormatReal's exponent branch,
    /// which keeps four exponent digits. DecP of zero or more gives fixed notation with that many
    /// decimals. A negative FieldWidth asks for leading zeros instead of leading blanks.
    /// </summary>
    internal static string FormatFloatField([Borland.Delphi.Extended] double r, int FieldWidth, int DecP)
    {
      string s;
      if (DecP == -2)
      {
        // Two extra characters are requested because the four-digit exponent is cut to two digits
        // below. For example, FieldWidth 12 and r = 1234.567 give width 14 and 5 mantissa
        // decimals, so FormatReal returns " 1.23457E+0003". After trimming, the field is "
        // 1.23457E+03", which is 12 characters.
        s = GalroLix.FormatReal(r, Math.Abs(FieldWidth) + 2, DecP);
        // Pos is 1-based, so expPos is the 1-based position of the first exponent digit, just past
        // "E" and its sign.
        int expPos = 2 + Borland.Delphi.Units.System.Pos("E", s);
        // The check is true when exactly four exponent digits follow, since length - expPos = 3.
        if ((s?.Length ?? 0) - expPos == 3)
        {
          // When both leading exponent digits are '0', the exponent fits in two digits, so
          // removing them loses nothing.
          if (s[expPos - 1] == '0' && s[expPos + 1 - 1] == '0')
          {
            // Removes the two zeros at 0-based expPos - 1 and expPos. In the example above,
            // "E+0003" becomes "E+03".
            s = s.Remove(expPos - 1, 2);
          }
          else
          {
            // The exponent magnitude is 100 or more, for example r = 1e150. The same two
            // characters are removed so the field keeps |FieldWidth| characters, and then every
            // character is overwritten with '*' to show the value cannot be written with a
            // two-digit exponent.
            s = s.Remove(expPos - 1, 2);
            int first = 1;
            int last = s?.Length ?? 0;
            int index = first;
            if (last >= index)
            {
              int stop = last + 1;
              do
              {
                GalroLix.SetCharAt(ref s, index - 1, '*');
                ++index;
              }
              while (index != stop);
            }
          }
        }
      }
      else
        s = GalroLix.FormatReal(r, Math.Abs(FieldWidth), DecP);
      // Zero-fill: each leading blank becomes '0', and a minus sign right after them is moved to
      // the front. For example, "   -1.50" becomes "000-1.50" and then "-0001.50". s must hold at
      // least one non-blank character for the blank scan to stop inside the string.
      if (FieldWidth < 0)
      {
        // For exponent output of a non-negative value, FormatReal's blank sign slot also becomes
        // '0', giving for example "01.23457E+03".
        int index = 1;
        for (; s[index - 1] == ' '; ++index)
          GalroLix.SetCharAt(ref s, index - 1, '0');
        // Only a '-' directly after the blanks counts. When there were no blanks (index 1), the
        // sign is already first and is rewritten in place, first as '0' and then as '-'.
        if (index <= (s?.Length ?? 0) && s[index - 1] == '-')
        {
          GalroLix.SetCharAt(ref s, index - 1, '0');
          GalroLix.SetCharAt(ref s, 0, '-');
        }
      }
      return s;
    }

    /// <summary>
    /// Removes only ' ' characters, not tabs, from both ends; null and "" give "".
    /// </summary>
    internal static string StripLTBlanks(string Instring)
    {
      string result;
      if ((Instring?.Length ?? 0) > 0)
      {
        // Worked cases: "  a " gives index 3 and lastIx 3, so the result is "a". "   " gives index
        // 3 and lastIx 1, so lastIx < index and the result is "".
        int index = 1;
        // The scan stops at the last character even if it is blank, so an all-blank string leaves
        // index equal to its length.
        while (index < (Instring?.Length ?? 0) && Instring[index - 1] == ' ')
          ++index;
        int lastIx = Instring?.Length ?? 0;
        // Scans back from the end but never goes below position 1.
        for (; lastIx > 1 && Instring[lastIx - 1] == ' '; --lastIx)
        {
        }
        // When lastIx equals index and that character is a blank, the whole string was blanks, so
        // the result is "".
        result = lastIx >= index ? (lastIx != index || Instring[index - 1] != ' ' ? Instring.Substring(index - 1, lastIx - index + 1) : "") : "";
      }
      else
        result = "";
      return result;
    }

    /// <summary>
    /// Empty; the static constructor calls it.
    /// </summary>
    public static void RunUnitInit()
    {
    }

    /// <summary>
    /// Returns r padded on the left to width. A non-negative decimals value gives fixed notation. A
    /// negative one gives one mantissa digit, a fraction sized to width, and a signed four-digit
    /// exponent.
    /// </summary>
    private static string FormatReal(double value, int width, int decimals)
    {
      string s;
      if (decimals >= 0)
      {
        // Uses the F format with invariant culture, so the separator is '.' with exactly that many
        // digits after it. For example, 2.5 with decimals 3 gives "2.500".
        s = value.ToString("F" + decimals.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
      }
      else
      {
        // The fraction length makes the result fill width. The sign slot (1), the leading digit
        // and point (2), the fraction digits and "E+0000" (6) add up to digits + 9, so width 20
        // gives 11 digits. The clamp to 1..17 means widths below 10 or above 26 are not matched
        // exactly.
        int digits = Math.Max(1, Math.Min(17, width - 9));
        // "E+0000" always writes the exponent sign and at least four digits, for example E-0005 or
        // E+0123.
        s = value.ToString("0." + new string('0', digits) + "E+0000", CultureInfo.InvariantCulture);
        // The leading blank for non-negative values fills the sign slot, so positive and negative
        // results of the same width have equal length.
        if (!s.StartsWith("-"))
          s = " " + s;
      }
      // PadLeft only adds blanks; a string longer than width comes back unchanged, never cut.
      return s.PadLeft(width);
    }

    /// <summary>
    /// Strings are immutable, so the character is changed in a copied char array and s is replaced
    /// by a new string. index is 0-based, and callers pass a 1-based position minus 1.
    /// </summary>
    private static void SetCharAt(ref string s, int index, char value)
    {
      char[] chars = s.ToCharArray();
      chars[index] = value;
      s = new string(chars);
    }
  }
}
namespace GalroLix
{
  public enum TCSVDelimiters : byte
  {
    csvComma,
    csvColon,
    csvSemicolon,
    csvTab,
    csvUnknown,
  }

  public enum TMScaleType : byte
  {
    stUnknown,
    stNominal,
    stOrdinal,
    stInterval,
    stRatio,
  }

  public delegate void TDataTableResizeEvent(object Sender, int OldColumns, int OldRows, int NewColumns, int NewRows);

  /// <summary>A column or row name: a ShortString of at most 50 characters (51 bytes).</summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  [Borland.Delphi.TShortStringAttribute((byte)50)]
  public struct TDTNameStr
  {
    /// <summary>
    /// The implicit conversions below wrap or expose this same array reference rather than copying
    /// it, so a change made through either side shows in both.
    /// </summary>
    public byte[] Data;
    public static implicit operator TDTNameStr(byte[] Value) => new TDTNameStr { Data = Value };
    public static implicit operator byte[](TDTNameStr Value) => Value.Data;
    public override string ToString() => Borland.Delphi.Units.System.ShortStringToString(Data);
  }

  /// <summary>A nominal ID: a ShortString of at most 10 characters (11 bytes).</summary>
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  [Borland.Delphi.TShortStringAttribute((byte)10)]
  public struct TNominalIDStr
  {
    public byte[] Data;
    public static implicit operator TNominalIDStr(byte[] Value) => new TNominalIDStr { Data = Value };
    public static implicit operator byte[](TNominalIDStr Value) => Value.Data;
    public override string ToString() => Borland.Delphi.Units.System.ShortStringToString(Data);
  }

  /// <summary>The scale type of a column and its 25 nominal IDs.</summary>
  public struct TVTypeSpec
  {
    public TMScaleType MScaleType;
    public TNominalIDStr[] IDs;
    /// <summary>
    /// A default TVTypeSpec has IDs set to null, so this must run before IDs is used. It allocates
    /// 25 IDs, each with an 11-byte buffer; calling it again replaces the arrays and drops any
    /// stored IDs.
    /// </summary>
    public void __Initialize__()
    {
      IDs = new TNominalIDStr[25];
      for (int i = 0; i < IDs.Length; i++) IDs[i].Data = new byte[11];
    }
  }
}
