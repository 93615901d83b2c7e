/*
 * Exercises the helper units one test at a time: colour blending and conversion, colour arrays,
 * URL and HTML word helpers, the HTML template producer, text label XML storage, the associative
 * array, run-length coding, bit fields, string arrays, byte matrices, the FIFO, number and string
 * formatting, scrambling, the grep matcher, file-system helpers and the save dialog. Each test
 * builds its objects with a null owner, drives them through public calls and asserts on the
 * results. Files are written only under fresh directories from TempFiles.NewDir. SS and Str
 * convert between .NET strings and ShortString for the string-array tests.
 */
using System.IO;
using System.Linq;
using BelsaRel;
using Borland.Delphi;
using Borland.Vcl;
using EvraNix;
using GalmeRix;
using SolteFen;
using Xunit;
using BelmeToUnit = BelmeTo.Units.BelmeTo;
using EvraNixUnit = EvraNix.Units.EvraNix;
using SolteFenUnit = SolteFen.Units.SolteFen;
using SyriTiaUnit = SyriTia.Units.SyriTia;

namespace Components.Tests
{
    public class GalmeRixTests
    {
        /// <summary>
        /// Fills the Data of a default ShortString from s through StringToShortString, passing 255
        /// as the maximum length, and returns the struct.
        /// </summary>
        static ShortString SS(string s)
        {
            ShortString r = default;
            Borland.Delphi.Units.System.StringToShortString(ref r.Data, 255, s);
            return r;
        }

        /// <summary>
        /// Reverse of SS: reads the ShortString bytes back into a .NET string.
        /// </summary>
        static string Str(ShortString s) => Borland.Delphi.Units.System.ShortStringToString(s.Data);

        // ---- SolteFen ----

        [Fact]
        public void ColourBlendingAndConversions()
        {
            // Halfway from black to white: 255 × 0.5 = 127.5 per channel, and the expected 0x7F
            // (127) shows the half is dropped rather than rounded up.
            Assert.Equal((TColor)0x7F7F7F, SolteFenUnit.InterpolateColor((TColor)0x000000, (TColor)0xFFFFFF, 0.5));
            int r = 0, g = 0, b = 0;
            double h = 0, s = 0, i = 0;
            // RGB goes to HSI and straight back; the exact integers 200, 100, 50 must come out, so
            // the trip through doubles may not drift by even one step.
            SolteFenUnit.RGBtoHSI(200, 100, 50, ref h, ref s, ref i);
            SolteFenUnit.HSItoRGB(h, s, i, ref r, ref g, ref b);
            Assert.Equal((200, 100, 50), (r, g, b));
            double c = 0, m = 0, y = 0;
            // Same round trip for CMY, ending in bytes: 255, 0 and 128 must return unchanged.
            SolteFenUnit.RGBtoCMY(255, 0, 128, ref c, ref m, ref y);
            byte R = 0, G = 0, B = 0;
            SolteFenUnit.CMYtoRGB(c, m, y, ref R, ref G, ref B);
            Assert.Equal(((byte)255, (byte)0, (byte)128), (R, G, B));
        }

        [Fact]
        public void ColorArrayFillIndexAndFileRoundTrip()
        {
            var ca = new TColorArray(null);
            ca.Size = 11;
            // After filling from black to white over Size 11, index 11 holds white, so the last
            // valid index equals Size.
            ca.FillByInterpolation(0, (TColor)0x000000, (TColor)0xFFFFFF);
            Assert.Equal((TColor)0xFFFFFF, ca[11]);
            double d = 0;
            // 0xFEFEFE is not in the array; the nearest entry, white at index 11, is returned. d
            // is filled by reference and not checked.
            Assert.Equal(11, ca.ColorToIndex((TColor)0xFEFEFE, ref d));
            string f = Path.Combine(TempFiles.NewDir(), "cols.txt");
            // Writes entries 1 to 11 to a text file; the load below asks for the name in upper
            // case, so the lookup must find it without regard to case.
            Assert.True(ca.StoreOnFile(1, 11, f));
            var cb = new TColorArray(null);
            Assert.True(cb.LoadFromFile(Path.Combine(Path.GetDirectoryName(f), "COLS.TXT"), true));
            Assert.Equal(11, cb.Size);
            Assert.Equal(ca[6], cb[6]);
            cb.Size = 3;
            cb.CopyFrom(ca, 1, 11, 2);   // what passes the end of cb is left out
            // Copying source entries 1..11 to position 2 of a three-entry array: cb[2] gets ca[1]
            // and cb[3] gets ca[2]; entries 3..11 of ca have no room.
            Assert.Equal(ca[2], cb[3]);
        }

        // ---- BelmeTo ----

        [Fact]
        public void UrlHelpersAndWordCount()
        {
            // Space, '&' and '\'' become %20, %26 and %27; letters stay as they are.
            Assert.Equal("a%20b%26c%27", BelmeToUnit.URLEncode("a b&c'"));
            Assert.Equal("a b&c", BelmeToUnit.URLDecode("a%20b%26c"));
            // The scheme and the file name are stripped, leaving host and directory with the
            // trailing slash; a URL with no path part gives an empty string.
            Assert.Equal("www.x.org/dir/", BelmeToUnit.ExtractHTTPPath("http://www.x.org/dir/page.html"));
            Assert.Equal("", BelmeToUnit.ExtractHTTPPath("http://www.x.org"));
            bool open = false;
            // Text inside tags does not count as words, so "<b>one</b> two three " counts three.
            // The open flag is passed by reference and shared by both calls.
            Assert.Equal(3, BelmeToUnit.CountWordsHTML("<b>one</b> two three ", false, ref open));
            Assert.Equal(2, BelmeToUnit.CountWordsHTML("<i>one</i> two", false, ref open));   // no separator after the last word
        }

        [Fact]
        public void HtmlProducerExpandsTagsFromFileAndStream()
        {
            var hp = new BelmeTo.THtmlProducer(null);
            // Every "<#tag params>" in the template is replaced by whatever the handler puts into
            // repl; here the tag name in upper case followed by its parameters in brackets.
            hp.OnHTMLTag += (object sender, string tag, string pars, ref string repl) => repl = tag.ToUpper() + "(" + pars + ")";
            string dir = TempFiles.NewDir(), fin = Path.Combine(dir, "t.html"), fout = Path.Combine(dir, "o.html");
            File.WriteAllText(fin, "<p><#name a=1></p>");
            hp.ReadTemplateFromFile(fin);
            // A template read from a file comes back with "\r\n" after its line, while the stream
            // template below converts to "xV()y" without one.
            Assert.Equal("<p>NAME(a=1)</p>\r\n", hp.Convert());
            hp.ReadTemplateFromStream(new TStringStream("x<#v>y"));
            hp.Convert();
            hp.WriteConvertedHTMLToFile(fout);
            Assert.Equal("xV()y", File.ReadAllText(fout));
            // A template longer than 1000 characters is refused with ESDLError.
            Assert.Throws<ESDLError>(() => hp.Template = new string('x', 1001));
        }

        // ---- BelsaRel ----

        class Label : TCustomTextLabel { }

        [Fact]
        public void TextLabelSettingsAndXmlRoundTrip()
        {
            var a = new Label();
            int changes = 0;
            // OnChange is counted across all the setters below; the test only demands at least
            // four events, leaving open how many each setter raises.
            a.OnChange += s => changes++;
            a.Caption = "Peak > 2 & <b>";
            a.PosX = 1.5;
            a.AttachToData = TTxtLblAttachMode.tlamBoth;
            a.Mode = TTxtLblMode.tlm3DBox;
            a.Alignment = TAlignment.taRightJustify;
            a.Font.Name = "Arial";
            a.Font.Size = 12;
            a.Font.Color = (TColor)0x0000FF;
            a.Font.Style = TFontStyles.fsBold | TFontStyles.fsUnderline;
            Assert.True(changes >= 4);
            string f = Path.Combine(TempFiles.NewDir(), "lbl.xml");
            Text t = null;
            // The label is written into an XML element named "L1" in a Text file opened with
            // Rewrite, then the same Text variable is reopened with Reset to read it into a fresh
            // label.
            Borland.Delphi.Units.System.AssignFile(ref t, f);
            Borland.Delphi.Units.System.Rewrite(t);
            a.WriteToOpenXMLFile(ref t, true, "L1", 0);
            Borland.Delphi.Units.System.CloseFile(t);
            var b = new Label();
            Borland.Delphi.Units.System.Reset(t);
            Assert.True(b.ReadFromOpenXMLFile(ref t, "L1"));
            Borland.Delphi.Units.System.CloseFile(t);
            // The caption holds '>', '&' and '<', so it must be escaped on writing and restored on
            // reading to match.
            Assert.Equal(("Peak > 2 & <b>", 1.5, TAlignment.taRightJustify), (b.Caption, b.PosX, b.Alignment));
            // the attachmode, font and style tags are read back too
            Assert.Equal((TTxtLblAttachMode.tlamBoth, TTxtLblMode.tlm3DBox), (b.AttachToData, b.Mode));
            Assert.Equal(("Arial", 12, (TColor)0x0000FF, TFontStyles.fsBold | TFontStyles.fsUnderline),
                (b.Font.Name, b.Font.Size, b.Font.Color, b.Font.Style));
        }

        // ---- GalmeRix ----

        [Fact]
        public void AssocArrayAddResolveRemoveAndLimit()
        {
            // Resolve finds entries by key; after "one" is removed, resolving it gives
            // DBNull.Value instead of throwing.
            var aa = new TAssocArray(null);
            aa.Add("one", 1);
            aa.Add("two", 2);
            Assert.Equal(2, aa.Resolve("two"));
            Assert.True(aa.Remove("one"));
            Assert.Equal(1, aa.NumEntries);
            Assert.Equal(System.DBNull.Value, aa.Resolve("one"));
            // One entry remains, so these ten make eleven; the twelfth Add is refused with
            // ESDLError.
            for (int k = 0; k < 10; k++) aa.Add("k" + k, k);
            Assert.Throws<ESDLError>(() => aa.Add("more", 0));
        }

        [Fact]
        public void RLEncoderRoundTrip()
        {
            // Ten bytes with a run of five 1s; after Encode, Finish copies the packed bytes into a
            // buffer of BufLeng and returns how many are valid, which must be fewer than 13.
            byte[] data = { 1, 1, 1, 1, 1, 2, 3, 3, 165, 4 };
            var enc = new TRLEncoder(null);
            enc.Encode(ref data, data.Length);
            byte[] packed = new byte[enc.BufLeng];
            int n = enc.Finish(ref packed);
            Assert.True(n < data.Length + 3);
            var dec = new TRLEncoder(null);
            // Packed bytes are fed back one at a time; outb has BufLeng bytes, so only its first
            // ten are compared with the input.
            for (int k = 0; k < n; k++) dec.Decode(packed[k]);
            byte[] outb = new byte[dec.BufLeng];
            int m = dec.Finish(ref outb);
            Assert.Equal(data, outb[..data.Length]);
            byte[] run = new byte[200];
            System.Array.Fill(run, (byte)7);
            var enc2 = new TRLEncoder(null);
            enc2.Encode(ref run, run.Length);
            n = enc2.Finish(ref packed);
            var small = new TRLEncoder(null) { BufLeng = 16 };   // the run of 200 outgrows its 64 bytes
            for (int k = 0; k < n; k++) small.Decode(packed[k]);
            byte[] block = new byte[16];
            // GetResult copies the decoder's 16-byte buffer into block; its last byte must still
            // be 7 after the run of 200.
            small.GetResult(ref block);
            Assert.Equal(7, block[15]);
        }

        [Fact]
        public void BitFieldOperations()
        {
            var a = new TBitFld(null) { Size = 20 };
            var b = new TBitFld(null) { Size = 20 };
            // a has bits 3 and 17 set, b has bits 3 and 5.
            a[3] = true; a[17] = true;
            b[3] = true; b[5] = true;
            Assert.Equal(2, a.CountTrueBits());
            var r = new TBitFld(null) { Size = 20 };
            r.RandomFill(90);
            // RandomFill(90) on 20 bits sets exactly 18, that is 90 percent of 20, not a random
            // count.
            Assert.Equal(18, r.CountTrueBits());
            Assert.Equal(3, a.FirstTrueBit());
            // OR with b gives bits 3, 5 and 17, three in all; ANDNot then clears every bit set in
            // b, leaving only 17.
            a.CombineWith(b, TLogicOp.loOR);
            Assert.Equal(3, a.CountTrueBits());
            a.CombineWith(b, TLogicOp.loANDNot);
            Assert.True(a[17] && !a[3]);
            a.ToggleBit(0);
            Assert.True(a[0]);
        }

        /// <summary>
        /// One column of three rows holding c, a, b, sorted on column 1 ascending with 0 as the
        /// tie-break column, giving a, b, c.
        /// </summary>
        static TStringArray Sorted()
        {
            var sa = new TStringArray(null);
            sa.Resize(1, 3);
            sa.set_Elem(1, 1, SS("c")); sa.set_Elem(1, 2, SS("a")); sa.set_Elem(1, 3, SS("b"));
            sa.Sort(1, 0, true);
            return sa;
        }

        /// <summary>
        /// Joins column 1, rows 1 to NrOfRows, each followed by ";".
        /// </summary>
        static string Col1(TStringArray sa)
        {
            string s = "";
            for (int r = 1; r <= sa.NrOfRows; r++) s += Str(sa.get_Elem(1, r)) + ";";
            return s;
        }

        [Fact]
        public void StringArrayCellsSortFindAndLimit()
        {
            var sa = Sorted();
            Assert.Equal("a;b;c;", Col1(sa));
            // UnSort brings back the order before sorting: c, a, b.
            sa.UnSort();
            Assert.Equal("c;a;b;", Col1(sa));
            // The handler maps the key "a" to "z" for comparing only; the cells keep their text,
            // so "a" sorts last: b, c, a.
            sa.OnBeforeSortExchange += (object s, string i, ref string o) => o = i == "a" ? "z" : i;
            sa.Sort(1, 0, true);
            Assert.Equal("b;c;a;", Col1(sa));
            var two = new TStringArray(null);   // ties in column 1 are ordered by column 2
            two.Resize(2, 3);
            string[] cells = { "a", "0", "x", "2", "x", "1" };
            // k % 2 + 1 gives the column and k / 2 + 1 the row, so the rows read (a, 0), (x, 2),
            // (x, 1).
            for (int k = 0; k < 6; k++) two.set_Elem(k % 2 + 1, k / 2 + 1, SS(cells[k]));
            two.Sort(1, 2, true);
            Assert.Equal("a0;x1;x2;", string.Concat(Enumerable.Range(1, 3).Select(r => Str(two.get_Elem(1, r)) + Str(two.get_Elem(2, r)) + ";")));
            int col = 0, row = 0;
            // Searches column 1, rows 1 to 3, for exactly "c"; after the last sort it sits in row
            // 2, and col and row are returned by reference.
            Assert.True(sa.FindCellExact("c", true, 1, 1, 1, 3, ref col, ref row));
            sa.set_Elem(1, 1, SS("2,5"));
            // The numeric indexer reads "2,5" as 2.5, so a comma is taken as the decimal
            // separator.
            Assert.Equal(2.5, sa[1, 1]);
            // 100 columns by 21 rows is 2100 cells, which is refused with ESDLError.
            Assert.Throws<ESDLError>(() => sa.Resize(100, 21));
        }

        [Fact]
        public void StringArrayInsertAndRemoveRowKeepSortOrder()
        {
            var sa = Sorted();
            // Inserting at row 1 of the sorted array puts an empty row first; a, b, c move down
            // one row each.
            sa.InsertRow(1);
            Assert.Equal(";a;b;c;", Col1(sa));
            sa = Sorted();
            sa.RemoveRow(1);
            Assert.Equal("b;c;", Col1(sa));
        }

        [Fact]
        public void ByteMatrixBitsAndLimit()
        {
            var bm = new TByteMatrix(null);
            bm.Resize(4, 3);
            bm.set_Byte(2, 2, 5);
            // 5 is binary 101, so bit 2 (value 4) is set and bit 1 (value 2) is clear; bits are
            // numbered from 0.
            Assert.True(bm[2, 2, 2] && !bm[2, 2, 1]);
            bm.ToggleBit(2, 2, 1);
            // Toggling bit 1 adds 2: 5 + 2 = 7.
            Assert.Equal(7, bm.get_Byte(2, 2));
            Assert.Throws<ESDLError>(() => bm.Resize(100, 21));
        }

        [Fact]
        public void FifoPutGetWrap()
        {
            var f = new TFifo(null) { Size = 4 }; // holds Size - 1 bytes
            byte x = 0;
            Assert.True(f.PutByte(1) && f.PutByte(2) && f.PutByte(3));
            // Three bytes fill a FIFO of Size 4, so the fourth Put fails until one is taken out.
            Assert.False(f.PutByte(4));
            Assert.True(f.GetByte(ref x));
            Assert.Equal(1, x);
            Assert.True(f.PutByte(4));
            Assert.Equal(3, f.CountBytes());
            for (int k = 2; k <= 4; k++) { f.GetByte(ref x); Assert.Equal(k, x); }
            Assert.False(f.GetByte(ref x));
            // Trace: 5 and 6 go in, 5 comes out, then 7 and 8 go in, leaving 6, 7, 8 up to the
            // array's end.
            f.PutByte(5); f.PutByte(6); f.GetByte(ref x); f.PutByte(7); f.PutByte(8);   // 6, 7, 8 up to the array's end
            f.Size = 8;
            // Growing to 8 keeps all three stored bytes.
            Assert.Equal(3, f.CountBytes());
            f.Size = 3;   // the oldest two stay
            Assert.True(f.GetByte(ref x));
            Assert.Equal(6, x);
            // LoadBack puts 6 back at the read end, ahead of 7; with Size 3 the FIFO holds two
            // bytes, so it is full again and 5 is refused.
            Assert.True(f.LoadBack(6));
            Assert.False(f.LoadBack(5));   // full
            Assert.Equal(2, f.CountBytes());
        }

        // ---- EvraNix ----

        [Fact]
        public void NumberFormattingAndStringHelpers()
        {
            // Width 7 with 3 decimals pads 3.142 with two leading blanks.
            Assert.Equal("  3.142", EvraNixUnit.strff(System.Math.PI, 7, 3));
            Assert.Equal(" 1.2E+04", EvraNixUnit.strff(12345.0, 8, -2));   // the exponent form fills the width
            Assert.Equal("+0", EvraNixUnit.strffForcePlus(0, 0, 0));
            // Four significant digits of 1.23456e9 give 1.235 in exponent form; the ten characters
            // exceed the asked width of 8.
            Assert.Equal(" 1.235E+09", EvraNixUnit.SigDigStr(1.23456e9, 8, 4));
            Assert.Equal("    3.14", EvraNixUnit.FormatData(3.14159, 8, 2));
            Assert.Equal(" 1.2345670E+06", EvraNixUnit.FormatData(1234567, 8, 2));   // too big for 2 decimals: exponent form, 6 wider
            // Only letters swap case; the digit and the blanks stay.
            Assert.Equal("hELLO wORLD 1", EvraNixUnit.ChangeCase("Hello World 1"));
            // With four significant digits, 123.456 is written in fixed form as 123.5.
            Assert.Equal("123.5", EvraNixUnit.SigDigStr(123.456, 5, 4).Trim());
            Assert.Equal("ab", EvraNixUnit.StripLTBlanks("  ab "));
            // Every "a" is replaced, so "xaaz" becomes "xYYz".
            Assert.Equal("xYYz", EvraNixUnit.ReplaceStringInString("xaaz", "a", "Y", false));
            // Returns the position of "b" among the following strings, counted from 1.
            Assert.Equal(2, EvraNixUnit.StringIx("b", "a", "b"));
            ShortString[] toks = null;
            // Splits on ";" into toks and returns the count of tokens.
            Assert.Equal(3, EvraNixUnit.Tokenize("a;b;c", ";", ref toks));
            Assert.Equal((3, 1), (EvraNixUnit.CountWords("one two three"), EvraNixUnit.CountWords("word")));
            Assert.Throws<ESDLError>(() => EvraNixUnit.UUEncodeStr("x"));
        }

        [Fact]
        public void ScrambleRoundTrip()
        {
            // The scrambler is seeded with 77 before both calls; DeScramble then restores the
            // original text.
            EvraNixUnit.InitScramble(77);
            string s = EvraNixUnit.Scramble("secret");
            Assert.NotEqual("secret", s);
            Assert.Equal("secret", EvraNixUnit.DeScramble(s));
        }

        [Fact]
        public void GrepPatterns()
        {
            var g = new TGrep(null) { RegExp = "b[0-9]+c" };
            int pos = 0;
            // Match positions count from 1 and include both ends: 'b' is at 2 and 'c' at 6 in
            // "ab123cd".
            Assert.True(g.MatchString("ab123cd", ref pos));
            Assert.Equal((2, 6), (g.MatchStartPos, g.MatchEndPos));
            g.IgnoreCase = true; g.RegExp = "^A.?x";
            // With IgnoreCase, "^A" matches the leading 'a' of "abx", but "zabx" fails because the
            // 'a' is not at the start.
            Assert.True(g.MatchString("abx", ref pos));
            Assert.False(g.MatchString("zabx", ref pos));
            g.RegExp = "q*z$";
            Assert.True(g.MatchString("aqqz", ref pos));
            g.IgnoreCase = false; g.RegExp = "^a[bc]*x?$";
            string re = Path.Combine(TempFiles.NewDir(), "re.txt");
            // '/' is replaced by '\\' so the path is in the backslash form the helper takes. The
            // file lists one token per line: the start anchor, 'a', the set "bc" repeated zero or
            // more times, an optional 'x' and the end anchor, then "no errors".
            g.PrintRegExp(re.Replace('/', '\\'));
            Assert.Equal(new[] { "    taBol: ", " taNormal: a", "  taMult0: (set) bc", "   taOpti: (string) x", "    taEol: ", "no errors" },
                File.ReadAllLines(re));
            g.StopOnError = true;
            // "*a" has nothing before the '*'; with StopOnError set, assigning it raises
            // EEvraNixError and LastError is left at 1.
            Assert.Throws<EEvraNixError>(() => g.RegExp = "*a");
            Assert.Equal(1, g.LastError);
        }

        [Fact]
        public void GrepTokensAtTheEndOfTheInput()
        {
            var g = new TGrep(null) { RegExp = "x[0-9]*" };
            int pos = 0;
            // "[0-9]*" and "[0-9]+" both run to the last digit, so the match ends at position 4,
            // the last character.
            Assert.True(g.MatchString("x123", ref pos));
            Assert.Equal(4, g.MatchEndPos);
            g.RegExp = "x[0-9]+";
            Assert.True(g.MatchString("x123", ref pos));
            Assert.Equal(4, g.MatchEndPos);
            g.RegExp = "x[0-9]*";   // zero repetitions at the end of the input
            Assert.True(g.MatchString("ax", ref pos));
            g.RegExp = "ab*";
            // "ab*" in "xa" matches the lone 'a' with zero b's, starting and ending at 2.
            Assert.True(g.MatchString("xa", ref pos));
            Assert.Equal((2, 2), (g.MatchStartPos, g.MatchEndPos));
            g.RegExp = "colou?r";   // '?' takes the last characters of the input too
            Assert.True(g.MatchString("colour", ref pos));
            g.RegExp = "ab[c]?";
            Assert.True(g.MatchString("abc", ref pos));
            // The optional 'c' is taken when present, so the match ends at 3.
            Assert.Equal(3, g.MatchEndPos);
            g.RegExp = "ab[c]?$";
            Assert.True(g.MatchString("abc", ref pos));
            g.RegExp = "^[ab]+$";   // a repetition in the middle may run to the end of the input
            Assert.True(g.MatchString("aab", ref pos));
            g.RegExp = "a.*$";
            Assert.True(g.MatchString("xabc", ref pos));
            g.RegExp = "a..";   // "." needs a character, also after a repetition
            Assert.False(g.MatchString("xab", ref pos));
            g.RegExp = "x[0-9]*.";
            Assert.False(g.MatchString("ax", ref pos));
            g.RegExp = "(ba)+$";   // a group cut off by the end of the input does not match
            Assert.False(g.MatchString("cab", ref pos));
            g.RegExp = "[ab]*";   // a lone repeated set is not ".*": it stops at the first other char
            Assert.True(g.MatchString("abcab", ref pos));
            // The match starts at 1 and stops before the 'c' at 3, so it ends at 2; the later "ab"
            // is not reached.
            Assert.Equal((1, 2), (g.MatchStartPos, g.MatchEndPos));
        }

        // ---- SyriTia ----

        [Fact]
        public void FileSystemHelpers()
        {
            string dir = TempFiles.NewDir();
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "1");
            File.WriteAllText(Path.Combine(dir, "sub", "b.txt"), "22");
            File.WriteAllText(Path.Combine(dir, "sub", "c.dat"), "3");
            // The helpers take backslash paths; bs is the test directory in that form with a
            // trailing backslash. The tree holds a.txt, sub\b.txt and sub\c.dat.
            string bs = dir.Replace('/', '\\') + "\\";
            // Everything from the first dot of the file name is removed: "a.b.txt" becomes "a",
            // not "a.b".
            Assert.Equal("c:\\d\\a", SyriTiaUnit.StripExtension("c:\\d\\a.b.txt"));
            Assert.Equal("x.txt", SyriTiaUnit.StripPath("c:\\d\\x.txt"));
            Assert.True(SyriTiaUnit.IsRootDir("c:\\"));
            // Drives are numbered from A as 0, so D gives 3; a path with no drive gives -1.
            Assert.Equal((3, -1), (SyriTiaUnit.ExtractDrive("D:\\data\\x.txt"), SyriTiaUnit.ExtractDrive("data\\x.txt")));
            Assert.Equal(2, SyriTiaUnit.GetFileSize(bs + "sub\\b.txt"));
            var sl = new TStringList();
            int calls = 0;
            // With recursion, *.txt finds a.txt and sub\b.txt; the callback runs twice, matching
            // the two names found.
            SyriTiaUnit.ScanFilesToStrList(bs + "*.txt", true, sl, (d, n) => calls++);
            Assert.Equal(2, sl.Count);
            Assert.Equal(2, calls);
            Assert.Equal(3, SyriTiaUnit.CountFiles(bs + "*.*", true, null));
            // Only c.dat matches, so one file is deleted; b.txt still keeps sub from being empty.
            Assert.Equal(1, SyriTiaUnit.DeleteFiles(bs + "sub\\*.dat"));
            Assert.False(SyriTiaUnit.DirEmpty(bs + "sub"));
            Directory.CreateDirectory(Path.Combine(dir, "empty"));
            // DirEmpty is false for a directory that does not exist, not only for one with files.
            Assert.Equal((true, false), (SyriTiaUnit.DirEmpty(bs + "empty"), SyriTiaUnit.DirEmpty(bs + "missing")));
            int idx = 1;
            // Scanning starts at index 1, skips the blank and stops at 'x', giving -12.
            Assert.Equal(-12, SyriTiaUnit.ScanDecimal(" -12x", ref idx));
            idx = 1;
            Assert.Equal(1.5e3, SyriTiaUnit.ScanFPNum("1.5E3", true, 1, ref idx));
            idx = 1;
            Assert.Equal(12.0, SyriTiaUnit.ScanFPNum("12Em", true, 1, ref idx));   // an 'E' with no exponent digits
            // 255 is written as hexadecimal padded with zeros to four digits.
            Assert.Equal("00FF", SyriTiaUnit.Hex(255, 4));
            File.WriteAllText(Path.Combine(dir, "w.txt"), " abc\r\ndef");
            Text t = null;
            Borland.Delphi.Units.System.AssignFile(ref t, bs + "w.txt");
            Borland.Delphi.Units.System.Reset(t);
            // The leading blank and the line break are skipped, so two calls return "abc" and then
            // "def".
            Assert.Equal(("abc", "def"), (SyriTiaUnit.ReadNextWordInTextFile(t), SyriTiaUnit.ReadNextWordInTextFile(t)));
            Borland.Delphi.Units.System.CloseFile(t);
            Assert.Equal(8, SyriTiaUnit.InventPassword(8).Length);
            string cwd = Directory.GetCurrentDirectory();   // relative names match without regard to case too
            Directory.SetCurrentDirectory(dir);
            try { Assert.Equal(1, SyriTiaUnit.CountFiles("SUB\\*.TXT", false, null)); }
            finally { Directory.SetCurrentDirectory(cwd); }
            Assert.True(SyriTiaUnit.DirExists(bs + "SUB"));
            // DelDirTree returns an empty string here, and the directory is gone afterwards.
            Assert.Equal("", SyriTiaUnit.DelDirTree(bs + "sub"));
            Assert.False(SyriTiaUnit.DirExists(bs + "sub"));
        }

        [Fact]
        public void SaveDialogExecuteWithEvents()
        {
            string dir = TempFiles.NewDir(), f = Path.Combine(dir, "out.csv");
            File.WriteAllText(f, "");
            // With UseStandardDialog off, Execute asks the handlers below for the file name,
            // whether it exists and whether to overwrite it. Parameters holds key="value" pairs
            // read back with ExtractParamAsInt.
            var sd = new SyriTia.TUnivSaveDialog(null) { UseStandardDialog = false, Parameters = "ext=\"csv\" n=\"7\"" };
            sd.OnFileSelect += (object s, string p, ref TModalResult reply, ref string name) => { name = f; reply = TModalResult.mrOk; };
            sd.OnFileCheck += (object s, string name, ref bool exists) => exists = File.Exists(name);
            int asked = 0;
            sd.OnOverwrite += (object s, string name, ref TModalResult reply) => { asked++; reply = TModalResult.mrYes; };
            Assert.True(sd.Execute());
            // out.csv exists, so the overwrite question comes exactly once and is answered Yes;
            // "n" reads back as the integer 7.
            Assert.Equal((f, 1, 7), (sd.FileName, asked, sd.ExtractParamAsInt("n")));
            sd.UseStandardDialog = true;
            sd.FileName = Path.Combine(dir, "new.txt");
            Assert.True(sd.Execute());
            // With the standard dialog on, Execute returns true and the given name "new.txt" comes
            // back with the extension from ext, "new.csv".
            Assert.Equal(Path.Combine(dir, "new.csv"), sd.FileName);
        }
    }
}
