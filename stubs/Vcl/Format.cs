// Stand-in for the VCL SysUtils unit's Format: Delphi format strings
// "%" [index ":"] ["-"] [width] ["." precision] type, width and precision also as "*",
// types d u e f g n s x; '.' is the decimal separator.
using System;
using System.Globalization;
using System.Text;

namespace Borland.Vcl.Units
{
    public sealed partial class SysUtils
    {
        public static string Format(string Fmt, object[] Args)
        {
            var inv = CultureInfo.InvariantCulture;
            var sb = new StringBuilder();
            int argIx = 0, i = 0;
            while (i < Fmt.Length)
            {
                char c = Fmt[i++];
                if (c != '%') { sb.Append(c); continue; }
                if (i < Fmt.Length && Fmt[i] == '%') { sb.Append('%'); i++; continue; }
                bool left = false;
                int width = -1, prec = -1;
                int n = ReadNum(Fmt, ref i, Args, ref argIx);
                if (i < Fmt.Length && Fmt[i] == ':') { argIx = n; i++; n = ReadNum(Fmt, ref i, Args, ref argIx); }
                if (n < 0 && i < Fmt.Length && Fmt[i] == '-') { left = true; i++; n = ReadNum(Fmt, ref i, Args, ref argIx); }
                width = n;
                if (i < Fmt.Length && Fmt[i] == '.') { i++; prec = ReadNum(Fmt, ref i, Args, ref argIx); }
                char t = char.ToLowerInvariant(Fmt[i++]);
                object a = Args[argIx++];
                string s;
                switch (t)
                {
                    case 'd':
                    // 'u' prints a negative value with a minus sign, as 'd' does, whereas Delphi
                    // shows it as its unsigned 32-bit value.
                    case 'u':
                        // Convert.ToInt64 rounds a fractional argument here, whereas Delphi raises
                        // EConvertError for it.
                        long v = Convert.ToInt64(a, inv);
                        s = global::System.Math.Abs(v).ToString(inv);
                        if (prec > s.Length) s = s.PadLeft(prec, '0');
                        if (v < 0) s = "-" + s;
                        break;
                    case 'x':
                        // A negative 32-bit argument prints as 16 hex digits here, from its 64-bit
                        // value, whereas Delphi gives 8.
                        s = Convert.ToInt64(a, inv).ToString("X", inv);
                        if (prec > s.Length) s = s.PadLeft(prec, '0');
                        break;
                    case 'f': s = Convert.ToDouble(a, inv).ToString("F" + (prec < 0 ? 2 : prec), inv); break;
                    case 'n': s = Convert.ToDouble(a, inv).ToString("N" + (prec < 0 ? 2 : prec), inv); break;
                    case 'e': s = Exponent(Convert.ToDouble(a, inv), prec < 0 ? 15 : global::System.Math.Max(prec, 1), true); break;
                    case 'g': s = General(Convert.ToDouble(a, inv), prec < 0 || prec > 15 ? 15 : global::System.Math.Max(prec, 1)); break;
                    case 's': s = Convert.ToString(a, inv) ?? ""; if (prec >= 0 && prec < s.Length) s = s.Substring(0, prec); break;
                    // Any other type, including Delphi's m and p, throws FormatException here,
                    // whereas Delphi raises EConvertError.
                    default: throw new FormatException("Format '" + Fmt + "' invalid or incompatible with argument");
                }
                sb.Append(width > s.Length ? (left ? s.PadRight(width) : s.PadLeft(width)) : s);
            }
            return sb.ToString();
        }

        static int ReadNum(string Fmt, ref int i, object[] Args, ref int argIx)
        {
            if (i < Fmt.Length && Fmt[i] == '*') { i++; return Convert.ToInt32(Args[argIx++], CultureInfo.InvariantCulture); }
            int start = i;
            while (i < Fmt.Length && char.IsDigit(Fmt[i])) i++;
            return i > start ? int.Parse(Fmt.Substring(start, i - start), CultureInfo.InvariantCulture) : -1;
        }

        /// <summary>"-d.dddE+ddd" with Digits significant digits (exponent of at least 3 digits).</summary>
        static string Exponent(double V, int Digits, bool Plus)
        {
            string m = V.ToString("E" + (Digits - 1), CultureInfo.InvariantCulture);
            int e = m.IndexOf('E');
            int exp = int.Parse(m.Substring(e + 1), CultureInfo.InvariantCulture);
            return m.Substring(0, e) + "E" + (exp < 0 ? "-" : Plus ? "+" : "") + global::System.Math.Abs(exp).ToString(Plus ? "000" : "0", CultureInfo.InvariantCulture);
        }

        /// <summary>The shorter of fixed and exponent form with at most Digits significant digits, no trailing zeros.</summary>
        static string General(double V, int Digits)
        {
            if (V == 0) return "0";
            string r = V.ToString("E" + (Digits - 1), CultureInfo.InvariantCulture);
            int exp = int.Parse(r.Substring(r.IndexOf('E') + 1), CultureInfo.InvariantCulture);
            if (exp >= Digits || exp < -5)
            {
                string m = Exponent(V, Digits, false);
                int e = m.IndexOf('E');
                string mant = m.Substring(0, e);
                if (mant.Contains('.')) mant = mant.TrimEnd('0').TrimEnd('.');
                return mant + m.Substring(e);
            }
            string f = double.Parse(r, CultureInfo.InvariantCulture).ToString("F" + global::System.Math.Max(0, Digits - 1 - exp), CultureInfo.InvariantCulture);
            return f.Contains('.') ? f.TrimEnd('0').TrimEnd('.') : f;
        }
    }
}
