using System;
using System.Text;
using Borland.Vcl;

namespace GARLETOR_streams.Units
{
    /// <summary>The stream unit: reading text, lines and numbers from streams, XML attributes.</summary>
    [Borland.Delphi.TUnitName("GARLETOR_streams")]
    public partial class GARLETOR_streams
    {
        /// <summary>The rest of the stream, from its position, as a string of single-byte chars.</summary>
        public static string StreamAsString(TStream InStream)
        {
            byte[] buf = new byte[InStream.Size - InStream.Position];
            int n = 0, r;
            while (n < buf.Length && (r = InStream.Read(buf, n, buf.Length - n)) > 0) n += r;
            return Encoding.Latin1.GetString(buf, 0, n);
        }

        /// <summary>
        /// The value of the attribute AttribName in InString (name=value or name="value", blanks
        /// allowed around '='; names compare without regard to case); "" when it is absent.
        /// </summary>
        public static string ScanForXMLAttrib(string InString, string AttribName)
        {
            string s = InString ?? "";
            int i = 0;
            while ((i = s.IndexOf(AttribName, i, StringComparison.OrdinalIgnoreCase)) >= 0)
            {
                int j = i + AttribName.Length;
                bool atStart = i == 0 || s[i - 1] == ' ' || s[i - 1] == '\t' || s[i - 1] == '"';
                while (j < s.Length && s[j] == ' ') j++;
                if (atStart && j < s.Length && s[j] == '=')
                {
                    j++;
                    while (j < s.Length && s[j] == ' ') j++;
                    if (j < s.Length && s[j] == '"')
                    {
                        int k = s.IndexOf('"', j + 1);
                        return k < 0 ? s.Substring(j + 1) : s.Substring(j + 1, k - j - 1);
                    }
                    int e = j;
                    while (e < s.Length && s[e] != ' ' && s[e] != '\t' && s[e] != '/' && s[e] != '>') e++;
                    return s.Substring(j, e - j);
                }
                i++;
            }
            return "";
        }

        /// <summary>
        /// Reads a line from the stream; control chars are dropped. The line ends as EOLMode says
        /// (as EvraNix.ReadLnString: 0 LF, 1 CR, 2 CR or LF, 3 LF CR, 4 CR LF); eof is set when the
        /// stream ends first.
        /// </summary>
        public static string ReadLnStream(TStream InStream, ref bool eof, int EOLMode)
        {
            StringBuilder sb = new StringBuilder();
            int c = 0, lastC;
            bool fnd = false;
            eof = false;
            do
            {
                lastC = c;
                c = InStream.ReadByte();
                if (c < 0) eof = true;
                else if (c >= 32) sb.Append((char)c);
                else
                    switch (EOLMode)
                    {
                        case 0: fnd = c == '\n'; break;
                        case 1: fnd = c == '\r'; break;
                        case 2: fnd = c == '\r' || c == '\n'; break;
                        case 3: fnd = c == '\r' && lastC == '\n'; break;
                        case 4: fnd = c == '\n' && lastC == '\r'; break;
                    }
            } while (!fnd && !eof);
            return sb.ToString();
        }

        /// <summary>
        /// Skips blanks, then reads an optional sign and decimal digits; the stream is left on the
        /// first char after them.
        /// </summary>
        public static int ScanStreamDecimal(TStream InStream)
        {
            int c, erg = 0;
            bool sgn = false;
            do c = InStream.ReadByte(); while (c == ' ');
            if (c == '-' || c == '+') { sgn = c == '-'; c = InStream.ReadByte(); }
            while (c >= '0' && c <= '9')
            {
                erg = 10 * erg + c - '0';
                c = InStream.ReadByte();
            }
            if (c >= 0) InStream.Position = InStream.Position - 1;
            return sgn ? -erg : erg;
        }

        /// <summary>
        /// Reads on to the next tag whose name (what follows '&lt;', compared without regard to case)
        /// is one of Tags and returns its index; other tags are passed over. Attrib is the rest of
        /// the tag up to '&gt;' (without the '/' of an empty tag), Contents the text after the tag
        /// up to the next '&lt;' (control chars dropped). At the end of the input: Tags.Length.
        /// </summary>
        public static int ReadNextTagInTextFile(Borland.Delphi.Text InFile, string[] Tags, ref string Attrib, ref string Contents) =>
            ReadNextTag(InFile.ReadChar, InFile.PeekChar, Tags, ref Attrib, ref Contents);

        public static int ReadNextTagInStream(TStream InStream, string[] Tags, ref string Attrib, ref string Contents) =>
            ReadNextTag(InStream.ReadByte, () => { int c = InStream.ReadByte(); if (c >= 0) InStream.Position--; return c; }, Tags, ref Attrib, ref Contents);

        static int ReadNextTag(Func<int> Read, Func<int> Peek, string[] Tags, ref string Attrib, ref string Contents)
        {
            while (true)
            {
                int c;
                do c = Read(); while (c >= 0 && c != '<');
                if (c < 0) return Tags.Length;
                StringBuilder name = new StringBuilder(), sb = new StringBuilder();
                while ((c = Peek()) > ' ' && c != '>' && !(c == '/' && name.Length > 0)) name.Append((char)Read());
                while ((c = Read()) >= 0 && c != '>') sb.Append(c < ' ' ? ' ' : (char)c);
                string a = sb.ToString().TrimEnd();
                sb.Clear();
                while ((c = Peek()) >= 0 && c != '<') { Read(); if (c >= ' ') sb.Append((char)c); }
                int ix = Array.FindIndex(Tags, t => string.Equals(t, name.ToString(), StringComparison.OrdinalIgnoreCase));
                if (ix >= 0)
                {
                    Attrib = a.EndsWith("/") ? a.Substring(0, a.Length - 1) : a;
                    Contents = sb.ToString();
                    return ix;
                }
            }
        }
    }
}

namespace SDL_streams.Units
{
    /// <summary>The same unit under its other name.</summary>
    public sealed class SDL_streams : GARLETOR_streams.Units.GARLETOR_streams { }
}
