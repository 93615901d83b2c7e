using BelsaRel;
using Borland.Vcl;
using Borland.Vcl.Units;
using IxtaDex;
using ObteRio;
using QuabeDex;
using WelreVex;
using Xunit;

namespace Components.Tests
{
    public class NorsaRenTests
    {
        static int Px(TControl c, int x, int y) => (int)c.Canvas.get_Pixels(x, y);

        [Fact]
        public void GradFillBandsAndOneColourMidBand()
        {
            var g = new TGradFill(null);   // 121 x 121, maroon to yellow in 16 horizontal bands
            g.Repaint();
            Assert.Equal(0x000080, Px(g, 60, 3));
            Assert.Equal(0x00EFF7, Px(g, 60, 118));   // last band: one step short of yellow
            g.FillType = TGradType.gtVert;   // the same bands from left to right
            g.Repaint();
            Assert.Equal((0x000080, 0x00EFF7), (Px(g, 3, 60), Px(g, 118, 60)));
            g.FillType = TGradType.gtMidBandHoriz;   // up to yellow in band 8, back down below it
            g.Repaint();
            Assert.Equal((0x00FFFF, 0x00BFDF, 0x000080), (Px(g, 60, 64), Px(g, 60, 72), Px(g, 60, 118)));
            g.FillType = TGradType.gtMidBandVert;
            g.NrColors = 3;
            g.Repaint();
            Assert.Equal(0x000080, Px(g, 10, 60));
            Assert.Equal(0x00FFFF, Px(g, 60, 60));
            g.NrColors = 1;   // mid band of one colour: the first colour, no division by zero
            g.ColorFirst = TColor.clBlack;
            g.Repaint();
            Assert.Equal(0, Px(g, 60, 60));
            Assert.Throws<ESDLError>(() => g.GridMode = TGridMode.gmBoth);
        }

        [Fact]
        public void ProgBarValueDirectionColoursText()
        {
            var form = new TForm(null);
            var p = new TProgBar(form) { TextVisible = false, Parent = form };   // 300 x 28, margins 4, value 10 of 0..100
            Assert.Equal(0xFF0000, Px(p, 20, 14));
            Assert.Equal(0xC0C0C0, Px(p, 100, 14));
            p.Value = 50;   // the setter's Paint shows on the form at once
            Assert.Equal(0xFF0000, Px(form, 100, 14));
            Assert.Equal(0xC0C0C0, Px(form, 200, 14));
            p.Value = 0;   // an empty bar draws nothing in the margin
            Assert.Equal(0xC0C0C0, Px(p, 3, 14));
            p.Value = 100;
            p.ShowColorGradient = true;   // blue at the left end to red at the right
            int left = Px(p, 10, 14), right = Px(p, 290, 14);
            Assert.True((left >> 16) > 200 && (left & 0xFF) < 50);
            Assert.True((right & 0xFF) > 200 && (right >> 16) < 50);
            p.ShowColorGradient = false;
            p.SetBounds(0, 0, 40, 108);
            p.Value = 50;
            p.Direction = BelsaRel.TDirection.dirUpDown;   // grows up from the bottom
            Assert.Equal(0xFF0000, Px(p, 20, 80));
            Assert.Equal(0xC0C0C0, Px(p, 20, 30));
            string shown = null;
            p.OnShowValue += (object s, ref string t) => shown = t;
            p.TextDecPlaces = 1;
            p.Value = 42.5;
            p.TextVisible = true;
            Assert.Equal("42.5", shown);
            Assert.Throws<ESDLError>(() => p.Direction = BelsaRel.TDirection.dirRightLeft);
            string dir = TempFiles.NewDir();   // a background picture named with '\' and in another case
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(dir, "Sub"));
            var green = new TBitmap { Width = 4, Height = 4 };
            green.Canvas.Brush.Color = TColor.clLime;
            green.Canvas.FillRect(new TRect { Right = 4, Bottom = 4 });
            green.SaveToFile(dir.Replace('/', '\\') + "\\Sub\\a.bmp");
            p.BackGroundImg = dir.Replace('/', '\\') + "\\SUB\\A.BMP";
            Assert.Equal(0x00FF00, Px(p, 20, 30));
            p.TextVisible = false;
            p.SetRange(5, 5);   // Min = Max: an empty bar, no division by zero
            Assert.Equal(0x00FF00, Px(p, 20, 80));
            p.Direction = BelsaRel.TDirection.dirLeftRight;
            Assert.Equal(0x00FF00, Px(p, 10, 54));
        }

        [Fact]
        public void ProgBarTextTurnedByTextAngle()
        {
            var p = new TProgBar(null);
            p.SetBounds(0, 0, 60, 200);
            p.TextPosX = 30;
            p.TextPosY = 100;
            p.TextAngle = 90;
            p.Value = 88888;   // beyond the range: the bar stays full, the text reads 88888
            int minX = 999, maxX = -1, minY = 999, maxY = -1;
            for (int y = 8; y < 192; y++)   // inside the frames
                for (int x = 8; x < 52; x++)
                    if (Px(p, x, y) == 0) { minX = System.Math.Min(minX, x); maxX = System.Math.Max(maxX, x); minY = System.Math.Min(minY, y); maxY = System.Math.Max(maxY, y); }
            Assert.True(maxY - minY > 2 * (maxX - minX), $"text box {maxX - minX} x {maxY - minY}");
            Assert.InRange((minY + maxY) / 2, 95, 105);
        }

        [Fact]
        public void SevenSegDigitsMinusHexDotAndLimits()
        {
            var s = new TSevenSeg(null) { Caption = "8.-A" };   // 4 cells of 48 x 60 from x = 8, y = 8
            const int red = 0x0000FF, back = 0x333333;
            Assert.Equal(red, Px(s, 29, 12));    // '8': top and middle segment, dot
            Assert.Equal(red, Px(s, 29, 33));
            Assert.Equal(back, Px(s, 29, 23));
            Assert.Equal(red, Px(s, 51, 62));
            Assert.Equal(back, Px(s, 79, 12));   // '-': middle only
            Assert.Equal(red, Px(s, 79, 33));
            Assert.Equal(back, Px(s, 101, 62));
            Assert.Equal(red, Px(s, 129, 12));   // 'A': top, no bottom
            Assert.Equal(back, Px(s, 129, 54));
            s.Caption = " :\u00B0+";   // colon dots, degree ring with the background in its hole, plus
            Assert.Equal((red, red), (Px(s, 80, 23), Px(s, 77, 43)));
            Assert.Equal((red, back), (Px(s, 125, 16), Px(s, 129, 16)));
            Assert.Equal((red, red), (Px(s, 178, 28), Px(s, 172, 33)));
            Assert.Throws<ESDLError>(() => s.ColorText = TColor.clLime);
            Assert.Throws<ESDLError>(() => s.NumDigits = 7);
        }

        [Fact]
        public void NumLabFormatsFramesAlignsAndTracksMouse()
        {
            var n = new TNumLab(null) { ColorOutBakG = TColor.clWhite, Value = 3.14159 };
            string text = null;
            n.OnBeforeDisplay += (object s, ref string t) => text = t;
            n.Repaint();
            Assert.Equal("3.14", text);
            n.Comma = true;
            n.ForcePlusSign = true;
            Assert.Equal("+3,14", text);
            n.Comma = false;
            n.DisplayType = TDisplay.dtExp;
            n.Precision = 3;
            Assert.Equal("+3.14E+000", text);
            n.DisplayType = TDisplay.dtInt;
            Assert.Equal("+3", text);
            Assert.Throws<ESDLError>(() => n.DisplayType = TDisplay.dtHex);
            // sunken frame of the value box (x 35..116): black left line, white bottom line
            Assert.Equal(0xFFFFFF, Px(n, 5, 3));
            Assert.Equal(0, Px(n, 36, 10));
            Assert.Equal(0xFFFFFF, Px(n, 60, 27));
            n.Alignment = TAlignment.taLeftJustify;
            Assert.InRange(TextColumns(n).first, 39, 44);
            n.Alignment = TAlignment.taRightJustify;
            Assert.InRange(TextColumns(n).last, 100, 113);
            n.Value = 1e15;   // the overflow indicator is placed by its own width, so it shows whole
            Assert.InRange(TextColumns(n).first, 50, 70);
            n.Value = 1e30;   // beyond the long range: fixed point with no decimals
            Assert.Equal("+1000000000000000019884624838656", text);

            var form = new TForm(null);
            n.Parent = form;
            n.Left = 10;
            form.Perform(Messages.WM_MOUSEMOVE, 0, Messages.MakeLParam(60, 5));
            Assert.Equal(1, n.MouseAreaCode);
            form.Perform(Messages.WM_MOUSEMOVE, 0, Messages.MakeLParam(140, 5));
            Assert.Equal(2, n.MouseAreaCode);
            int box = Px(n, 100, 6);
            n.Enabled = false;   // the disabled value box keeps its fill, its text turns grey
            Assert.Equal(box, Px(n, 100, 6));
            Assert.Equal(-1, TextColumns(n).first);
        }

        static (int first, int last) TextColumns(TControl c)
        {
            int first = -1, last = -1;
            for (int x = 37; x < 115; x++)
                for (int y = 3; y < 25; y++)
                    if (Px(c, x, y) == 0) { if (first < 0) first = x; last = x; }
            return (first, last);
        }
    }
}
