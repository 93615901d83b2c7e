// Stand-in for the VCL SysUtils unit's FormatDateTime (Borland.Vcl.Units.SysUtils): d dd ddd dddd,
// m mm mmm mmmm (minutes after h or hh), yy yyyy, h hh, n nn, s ss, z zzz, am/pm, a/p, quoted text;
// '/' and ':' give the date and time separators ('/' and ':').
using System;
using System.Globalization;
using System.Text;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
    public sealed partial class SysUtils
    {
        public static string FormatDateTime(string Format, TDateTime DateTime)
        {
            DateTime dt = DateTime.ToDateTime();
            var inv = CultureInfo.InvariantCulture;
            var sb = new StringBuilder();
            bool afterHour = false;
            bool ampm = Format.IndexOf("am/pm", StringComparison.OrdinalIgnoreCase) >= 0 || Format.IndexOf("a/p", StringComparison.OrdinalIgnoreCase) >= 0;
            int i = 0;
            while (i < Format.Length)
            {
                char c = Format[i];
                char lc = char.ToLowerInvariant(c);
                int n = 1;
                while (i + n < Format.Length && char.ToLowerInvariant(Format[i + n]) == lc) n++;
                if (c == '"' || c == '\'')
                {
                    int j = Format.IndexOf(c, i + 1);
                    if (j < 0) j = Format.Length;
                    sb.Append(Format, i + 1, j - i - 1);
                    i = j + 1;
                    continue;
                }
                // "am"/"pm" and "a"/"p" are always written in lower case here, whereas Delphi
                // follows the case the format gives them.
                if (string.Compare(Format, i, "am/pm", 0, 5, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    sb.Append(dt.Hour < 12 ? "am" : "pm");
                    i += 5;
                    continue;
                }
                if (string.Compare(Format, i, "a/p", 0, 3, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    sb.Append(dt.Hour < 12 ? 'a' : 'p');
                    i += 3;
                    continue;
                }
                switch (lc)
                {
                    // Five or six d's give the day name here, as four do, whereas in Delphi they
                    // give the short and long date formats.
                    case 'd':
                        if (n == 1) sb.Append(dt.Day);
                        else if (n == 2) sb.Append(dt.Day.ToString("00"));
                        else if (n == 3) sb.Append(dt.ToString("ddd", inv));
                        else sb.Append(dt.ToString("dddd", inv));
                        break;
                    case 'm':
                        if (afterHour && n <= 2) sb.Append(n == 1 ? dt.Minute.ToString() : dt.Minute.ToString("00"));
                        else if (n == 1) sb.Append(dt.Month);
                        else if (n == 2) sb.Append(dt.Month.ToString("00"));
                        else if (n == 3) sb.Append(dt.ToString("MMM", inv));
                        else sb.Append(dt.ToString("MMMM", inv));
                        break;
                    case 'y':
                        sb.Append(n <= 2 ? (dt.Year % 100).ToString("00") : dt.Year.ToString("0000"));
                        break;
                    case 'h':
                        int h = ampm ? (dt.Hour % 12 == 0 ? 12 : dt.Hour % 12) : dt.Hour;
                        sb.Append(n == 1 ? h.ToString() : h.ToString("00"));
                        break;
                    case 'n':
                        sb.Append(n == 1 ? dt.Minute.ToString() : dt.Minute.ToString("00"));
                        break;
                    case 's':
                        sb.Append(n == 1 ? dt.Second.ToString() : dt.Second.ToString("00"));
                        break;
                    case 'z':
                        sb.Append(n < 3 ? dt.Millisecond.ToString() : dt.Millisecond.ToString("000"));
                        break;
                    // Other letters, c and t among them, are copied as they stand, whereas Delphi
                    // expands c and t to date and time formats.
                    default:
                        sb.Append(c, n);
                        break;
                }
                afterHour = lc == 'h' || (afterHour && (lc == ':' || lc == ' '));
                i += n;
            }
            return sb.ToString();
        }
    }
}
