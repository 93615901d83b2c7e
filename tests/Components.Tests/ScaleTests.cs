/*
 * Checks the axis component TScale and the two controls that draw one, TScaleGauge and
 * TColorScale. It does this by reading back tick positions, label strings, pixel conversions and
 * the colours painted on their canvases. Colours are read as ints with red in the low byte, and
 * checks use per-channel distance (Dist) or a dark-pixel test rather than exact equality where a
 * tolerance is needed. Gauge() and ColorScale() fix the controls at 300×75, so the pixel
 * coordinates in the facts are fixed too. Before FLabels is checked, NumTicks is read and its
 * value discarded, so the ticks and labels match the current settings.
 */
using System;
using Math = System.Math;
using System.Collections.Generic;
using System.Linq;
using BelsaRel;
using Borland.Vcl;
using Borland.Vcl.Units;
using CyvaLia;
using DorbeRix;
using MideVio;
using Xunit;

namespace Components.Tests
{
    /// <summary>The axis TScale and the scale controls TScaleGauge and TColorScale.</summary>
    public class ScaleTests
    {
        static int Px(TCanvas c, int x, int y) => (int)c.get_Pixels(x, y);
        static int Px(TControl c, int x, int y) => Px(c.Canvas, x, y);
        /// <summary>
        /// Each channel must be below 0x60. Black ink counts as dark, while the grey cover 0xC0C0C0
        /// does not.
        /// </summary>
        static bool Dark(int c) => (c & 0xFF) < 0x60 && ((c >> 8) & 0xFF) < 0x60 && ((c >> 16) & 0xFF) < 0x60;
        /// <summary>
        /// Returns the largest per-channel difference. For example, Dist(0xFF0000, 0xF01010) =
        /// max(16, 16, 15) = 16.
        /// </summary>
        static int Dist(int a, int b) => Enumerable.Range(0, 3).Max(i => Math.Abs(((a >> 8 * i) & 0xFF) - ((b >> 8 * i) & 0xFF)));

        /// <summary>
        /// Tick positions are read through get_TickPos, numbered 1..NumTicks.
        /// </summary>
        static double[] Ticks(TScale s) => Enumerable.Range(1, s.NumTicks).Select(s.get_TickPos).ToArray();

        [Fact]
        public void ScaleLinearTicksLabelsAndPixels()
        {
            var s = new TScale(null) { ColorScale = TColor.clBlack };   // 300 x 40, axis at the top, x 10..289
            s.SetRange(0, 100);
            var drawn = new List<(double v, int x, int y)>();
            // The handler records each tick's value and the pixel where it is drawn, to be checked
            // against ConvertToPixelCoords.
            s.OnTickDrawn = (object o, ref TCanvas cv, TScaleType t, double v, int x, int y) => drawn.Add((v, x, y));
            // ForcePaint draws now, so the handler fires and the canvas holds ink before it is
            // read.
            s.ForcePaint();
            double[] t = Ticks(s);
            Assert.InRange(t.Length, 3, 21);
            Assert.Equal(0, t[0]);
            Assert.Equal(100, t[^1]);
            // The step is taken from the first two ticks. It must be a round value, and every tick
            // must be a whole multiple of it.
            double step = t[1] - t[0];
            Assert.Contains(step, new[] { 5.0, 10.0, 20.0, 25.0, 50.0 });
            Assert.All(t, v => Assert.Equal(0, v % step, 9));
            Assert.Equal(t.Select(v => v.ToString("0")), s.FLabels);   // range 100: no decimals (CalcM)
            Assert.Equal(10, s.ConvertToPixelCoords(0));
            Assert.Equal(289, s.ConvertToPixelCoords(100));
            // 0..100 spans the 279 pixels from 10 to 289, so one pixel is 100/279 in scale units.
            // That is the allowed round-trip error.
            Assert.Equal(37.5, s.ConvertPixelToScale(s.ConvertToPixelCoords(37.5)), 100.0 / 279);
            Assert.Equal(t.Length, drawn.Count);
            foreach (var (v, x, y) in drawn)
            {
                Assert.Equal(s.ConvertToPixelCoords(v), x);
                Assert.Equal(0, y);
                Assert.True(Dark(Px(s, x, 4)), $"tick {v}");   // the tick hangs down from the axis
            }
            // This point is halfway between the first two ticks, one pixel to the right.
            int mid = (drawn[0].x + drawn[1].x) / 2 + 1;
            Assert.False(Dark(Px(s, mid, 5)));   // longer than a short tick
            // The label is searched for within 3 pixels of the first tick, in rows 9..22 below the
            // axis.
            Assert.Contains(Enumerable.Range(drawn[0].x - 3, 7), x => Enumerable.Range(9, 14).Any(y => Dark(Px(s, x, y))));   // label "0"
        }

        [Fact]
        public void ScaleLogarithmicTicksAtPowersOfTen()
        {
            var s = new TScale(null) { Logarithmic = true };
            s.SetRange(1, 1000);
            double[] t = Ticks(s);
            foreach (double d in new[] { 1.0, 10, 100, 1000 }) Assert.Contains(d, t);
            int p1 = s.ConvertToPixelCoords(1), p10 = s.ConvertToPixelCoords(10), p100 = s.ConvertToPixelCoords(100);
            // p10 - p1 and p100 - p10 must differ by at most one pixel.
            Assert.InRange(p100 - p10 - (p10 - p1), -1, 1);   // a decade is the same length everywhere
            Assert.Equal(10, s.ConvertPixelToScale(p10), 0.1);
            // Three decades over 279 pixels make about 93 pixels per decade. One pixel is then a
            // factor of 10^(1/93) ≈ 1.025, so half a pixel near 316 is about 4.
            Assert.Equal(316, s.ConvertPixelToScale(s.ConvertToPixelCoords(316)), 4.0);
            Assert.Equal("10", s.FLabels[Array.IndexOf(t, 10.0)]);   // low end 1: no decimals (CalcLogM)
            s.RangeLow = 0;   // a range that is not all above zero is drawn linearly
            // Value 500 must fall midway between the pixels of 0 and 1000, within one pixel.
            Assert.InRange(s.ConvertToPixelCoords(500) - (s.ConvertToPixelCoords(0) + s.ConvertToPixelCoords(1000)) / 2, -1, 1);
        }

        [Fact]
        public void ScaleDateAndTimeLabels()
        {
            var s = new TScale(null) { LabelType = TFigType.FT_DT };
            s.SetRange(45000.0, 45000.5);   // 15 Mar 2023, midnight to noon
            // Only the side effect of reading NumTicks matters here; the value is discarded.
            s.NumTicks.ToString();
            Assert.Equal("00:00:00", s.FLabels[0]);
            Assert.All(s.FLabels, l => Assert.Matches(@"^\d\d:00:00$", l));
            // A day is one unit of the range, so multiplying by 24 gives hours. A zero fractional
            // part means the second tick falls on a whole hour.
            Assert.Equal(0, (s.get_TickPos(2) - 45000.0) * 24 % 1, 6);   // whole hours
            s.DateFormat.TimeSeparator = '.';
            // The separator and the hour-minute format together turn the first label into "00.00".
            s.DateFormat.TimeFormat = TTimeFormat.TF_HM;
            s.NumTicks.ToString();
            Assert.Equal("00.00", s.FLabels[0]);
            s.DateFormat.DateForTime = TDateForTime.DFT_DDMMYY;   // midnight shows the date
            s.SetRange(45000.5, 45001.5);
            s.NumTicks.ToString();
            Assert.Contains("16-Mar-2023", s.FLabels);
            Assert.Contains("18.00", s.FLabels);
            s.SetRange(45000.0, 45400.0);   // over a year: months
            s.NumTicks.ToString();
            Assert.Contains("01-Jan-2024", s.FLabels);
            Assert.All(s.FLabels, l => Assert.Matches(@"^01-[A-Z][a-z][a-z]-202[34]$", l));
            s.DateFormat.MonthName = false;
            // Numeric months, a two-digit year and year-month-day order change the month labels to
            // the form asserted next.
            s.DateFormat.YearLength = TYearLength.YearMedium;
            s.DateFormat.DateOrder = TDateOrder.DateYMD;
            s.NumTicks.ToString();
            Assert.Contains("24-01-01", s.FLabels);
            s.LabelType = TFigType.FT_Time;   // seconds
            s.SetRange(0, 5000);
            s.NumTicks.ToString();
            // In seconds, 1200 is 20 minutes, shown as 00:20:00.
            Assert.Contains("00:20:00", s.FLabels);
        }

        [Fact]
        public void ScaleUserTextInscriptionAndEngineeringLabels()
        {
            // MinTicks = 5 forces at least five ticks on the short range 0..4.
            var s = new TScale(null) { MinTicks = 5 };
            s.SetRange(0, 4);
            s.UserTickText = "lo|mid|hi";
            s.ScaleInscript = "[&]";
            int n = s.NumTicks;
            Assert.True(n >= 5);
            // The text split at '|' labels the ticks in order, and the last part repeats for every
            // further tick. Each label replaces the '&' in the inscription.
            Assert.Equal(new[] { "[lo]", "[mid]" }.Concat(Enumerable.Repeat("[hi]", n - 2)), s.FLabels);
            s.UserTickText = "";
            s.ScaleInscript = "U = ";
            s.NumTicks.ToString();
            // An inscription without '&' is put in front of the number.
            Assert.StartsWith("U = 0", s.FLabels[0]);
            s.ScaleInscript = "";
            s.LabelType = TFigType.FT_Eng;
            s.DecPlaces = 4;
            s.SetRange(0, 50000);
            s.NumTicks.ToString();
            // With engineering labels, 10000 shows as 10E3, with an exponent that is a multiple of
            // 3.
            Assert.Contains("10E3", s.FLabels);
        }

        [Fact]
        public void ScaleSidesOnAForeignCanvas()
        {
            // One bitmap serves all four sides and is cleared to white before each one.
            var bmp = new TBitmap { Width = 400, Height = 400 };
            foreach (TScaleType side in new[] { TScaleType.stTop, TScaleType.stBottom, TScaleType.stLeft, TScaleType.stRight })
            {
                bmp.Canvas.Brush.Style = TBrushStyle.bsSolid;
                bmp.Canvas.Brush.Color = TColor.clWhite;
                bmp.Canvas.FillRect(new TRect { Left = 0, Top = 0, Right = 400, Bottom = 400 });
                var s = new TScale(null) { Transparent = true, ScaleType = side };
                // The scale draws at offset (50, 60) on the bitmap. With bounds 200 and margins of
                // 50, the axis runs over local pixels 50..199, which are bitmap x 100..199 and y
                // 110..209.
                s.UseForeignCanvas(bmp.Canvas, 50, 60);
                s.SetBounds(0, 0, 200, 200);
                s.MarginLeft = s.MarginRight = s.MarginTop = s.MarginBottom = 50;
                s.SetRange(0, 10);
                s.ForcePaint();
                bool horiz = side == TScaleType.stTop || side == TScaleType.stBottom;
                Assert.Equal(horiz ? 100 : 60 + 149, s.ConvertToPixelCoords(0));   // low end: left, or bottom
                Assert.Equal(horiz ? 50 + 149 : 110, s.ConvertToPixelCoords(10));
                // ink on the side the ticks and labels point to, none beyond the axis
                int axis = side == TScaleType.stTop ? 110 : side == TScaleType.stBottom ? 60 + 149 : side == TScaleType.stLeft ? 100 : 50 + 149;
                int dir = side == TScaleType.stTop || side == TScaleType.stLeft ? 1 : -1;
                // Counts dark pixels on the lines between from and to, across positions 110..209
                // along the axis.
                int Ink(int from, int to) => Enumerable.Range(Math.Min(from, to), Math.Abs(to - from) + 1)
                    .Sum(a => Enumerable.Range(110, 100).Count(b => Dark(horiz ? Px(bmp.Canvas, b, a) : Px(bmp.Canvas, a, b))));
                // More than 20 dark pixels must lie 8..30 pixels into the tick side, and none may
                // lie in the 1..30 pixels on the far side.
                Assert.True(Ink(axis + 8 * dir, axis + 30 * dir) > 20, side.ToString());
                Assert.True(Ink(axis - dir, axis - 30 * dir) == 0, side + " beyond the axis");
            }
        }

        /// <summary>
        /// A derived class with a parameterless constructor, used to check that AssignTo also
        /// accepts a subclass.
        /// </summary>
        class SubGauge : TScaleGauge { public SubGauge() : base(null) { } }

        static TScaleGauge Gauge()
        {
            var g = new TScaleGauge(null);   // -10..10, value 0, cover margins 20/10/10/20
            g.SetBounds(0, 0, 300, 75);
            return g;
        }

        [Fact]
        public void GaugeShowsValueInIndexModesAndBackgrounds()
        {
            var g = Gauge();
            g.Value = 3.5;
            int x = g.FScale.ConvertToPixelCoords(3.5), x0 = g.FScale.ConvertToPixelCoords(0);
            // 3.5 on -10..10 is (3.5+10)/20 = 0.675 of the axis. The axis starts at 20 and spans
            // 269 pixels, so x = 20 + 182 = 202.
            Assert.Equal(20 + (int)Math.Round(0.675 * 269), x);
            g.ColorIndex1 = TColor.clBlue;
            g.ColorIndex2 = TColor.clRed;
            // Canvas ints keep red in the low byte, so clBlue reads as 0xFF0000 and clRed as
            // 0x0000FF.
            const int blue = 0xFF0000, red = 0x0000FF;
            // (mode, point, colour there): thread across the gauge, triangles under the scale (and
            // over it), the band from the left end, the band from GaugeZero, the bar
            var cases = new (TGaugeIndexMode mode, int x, int y, int col)[]
            {
                (TGaugeIndexMode.gimThread, x, 15, blue),
                (TGaugeIndexMode.gimTriangle, x, 52, blue),
                (TGaugeIndexMode.gimThreadTriangle, x, 52, red),
                (TGaugeIndexMode.gimThreadTwoTriangles, x, 12, red),
                (TGaugeIndexMode.gimBand, 30, 48, blue),
                (TGaugeIndexMode.gimDualColorBand, (x + x0) / 2, 48, blue),
                (TGaugeIndexMode.gimBar, x + 1, 52, blue),
            };
            // Each mode must colour its test point close to the expected colour. The point at x =
            // 250 (value about 7.1, beyond 3.5) must differ by more than 60 in some channel.
            foreach (var (mode, px, py, col) in cases)
            {
                g.IndexMode = mode;
                Assert.True(Dist(col, Px(g, px, py)) < 20, mode.ToString());
                Assert.True(Dist(col, Px(g, 250, py)) > 60, mode + " beyond the value");
            }
            g.IndexMode = TGaugeIndexMode.gimDualColorBand;
            g.Value = -3.5;   // below GaugeZero the dual band runs from the value to zero in ColorIndex2
            // The band from -3.5 to 0 must be red at its midpoint, -1.75.
            Assert.Equal(red, Px(g, g.FScale.ConvertToPixelCoords(-1.75), 48));
            Assert.Equal(0xC0C0C0, Px(g, 5, 40));   // cover
            g.ColorBg1 = TColor.clBlack;
            g.ColorBg2 = TColor.clWhite;
            g.Background = TGaugeBackground.gbPlain;
            // A plain background with ColorBg1 black reads as 0.
            Assert.Equal(0, Px(g, 250, 15));
            g.Background = TGaugeBackground.gbVertGrad;
            // In the vertical gradient the colour changes from left to right but stays the same
            // down a column. In the mid-band mode below, it changes with y and stays the same
            // along a row.
            Assert.True(Px(g, 30, 15) < Px(g, 250, 15) && Px(g, 30, 15) == Px(g, 30, 30));
            g.Background = TGaugeBackground.gbHorizMidBand;
            Assert.True(Px(g, 250, 12) < Px(g, 250, 32) && Px(g, 250, 12) == Px(g, 270, 12));
            // the scale's labels are drawn over the background
            g.Background = TGaugeBackground.gbPlain;
            g.ColorBg1 = TColor.clWhite;
            Assert.Equal(0xFFFFFF, Px(g, 250, 15));
            // The label "0" must show black pixels within 8 pixels of x0, in rows 20..37.
            Assert.Contains(Enumerable.Range(x0 - 8, 17), px => Enumerable.Range(20, 18).Any(py => Px(g, px, py) == 0));
        }

        [Fact]
        public void GaugeScrollingDialKeepsTheValueInTheMiddle()
        {
            var g = Gauge();
            g.IndexMode = TGaugeIndexMode.gimThread;
            g.FixedDial = false;
            g.Value = 3.5;
            // 155 is the middle of the axis 20..289, where the thread now stands.
            Assert.Equal(0, Px(g, 155, 15));   // thread in the middle of the uncovered width
            Assert.Equal(3.5, g.FScale.ConvertPixelToScale(155), 0.05);
            // The span of 20 is centred on 3.5, which gives -6.5..13.5.
            Assert.Equal(-6.5, g.FScale.RangeLow, 9);   // the span Max - Min around the value
            g.FixedDial = true;
            Assert.Equal(-10, g.FScale.RangeLow);
            Assert.Equal(0, Px(g, g.FScale.ConvertToPixelCoords(3.5), 15));
            g.Min = 1;
            g.Max = 100;
            g.Logarithmic = true;
            g.FixedDial = false;
            g.Value = 20;   // the ratio Max/Min around the value: 2 .. 200
            // The ratio 100 is centred geometrically: 20/√100 = 2 and 20·√100 = 200.
            Assert.Equal(2, g.FScale.RangeLow, 9);
            Assert.Equal(20, g.FScale.ConvertPixelToScale(155), 0.5);
        }

        [Fact]
        public void GaugeMouseMoveGivesScaleValue()
        {
            // The gauge sits at (10, 20) on the form, so the form coordinates of a point are its
            // gauge coordinates plus that offset.
            var form = new TForm(null);
            var g = Gauge();
            g.Parent = form;
            g.Left = 10;
            g.Top = 20;
            var got = new List<(bool inGauge, double v)>();
            g.OnMouseMoveInGauge += (s, inGauge, shift, v) => got.Add((inGauge, v));
            int moved = 0;
            g.set_OnMouseMove((s, shift, x, y) => moved++);
            int px = g.FScale.ConvertToPixelCoords(5);
            form.Perform(Messages.WM_MOUSEMOVE, 0, Messages.MakeLParam(10 + px, 20 + 30));
            // Gauge x = 5 lies in the left cover. Extrapolating gives (5-20)/269·20 - 10 ≈ -11.1,
            // which is below the range.
            form.Perform(Messages.WM_MOUSEMOVE, 0, Messages.MakeLParam(10 + 5, 20 + 30));
            // The plain OnMouseMove handler still fires for both moves, next to
            // OnMouseMoveInGauge.
            Assert.Equal(2, moved);
            Assert.True(got[0].inGauge);
            Assert.Equal(5, got[0].v, 0.05);
            Assert.False(got[1].inGauge);
            Assert.True(got[1].v < -10);
        }

        [Fact]
        public void GaugeAssignCopiesValueFramesAndBackground()
        {
            var a = Gauge();
            a.Value = 7;
            a.ColorBg1 = TColor.clNavy;
            a.FrameStyleOuter = TFrameStyle.fsSimple;
            var b = Gauge();
            b.Max = 5;
            b.Assign(a);
            Assert.Equal(7, b.Value);   // not clamped to b's range
            Assert.Equal(TColor.clNavy, b.ColorBg1);
            Assert.Equal(TFrameStyle.fsSimple, b.FrameStyleOuter);
            Assert.Equal(5, b.Max);
            var c = Gauge();
            a.AssignTo(c);   // the other direction ends in the same copy
            Assert.Equal(7, c.Value);
            var d = new SubGauge();
            a.AssignTo(d);   // a gauge of a derived class takes the copy too
            Assert.Equal(7, d.Value);
            // Assigning a colour scale to a gauge raises an InvalidCastException.
            Assert.Throws<InvalidCastException>(() => a.Assign(new TColorScale(null)));
        }

        [Fact]
        public void GaugeAndColorScaleRefuseVerticalOrientation()
        {
            var g = Gauge();
            // The setter raises an ESDLError and leaves the horizontal orientation in place.
            Assert.Throws<ESDLError>(() => g.Orientation = TGaugeOrientation.goVertical);
            Assert.Equal(TGaugeOrientation.goHorizontal, g.Orientation);
            var cs = new TColorScale(null);
            Assert.Throws<ESDLError>(() => cs.Orientation = TColScaleOrientation.csoVertical);
            Assert.Equal(TColScaleOrientation.csoHorizontal, cs.Orientation);
        }

        static TColorScale ColorScale()
        {
            var cs = new TColorScale(null);   // -10..10, band x 16..283, y 8..52, labels below
            cs.SetBounds(0, 0, 300, 75);
            return cs;
        }

        [Fact]
        public void ColorScaleBandFromColorArray()
        {
            var cs = ColorScale();
            // Repaint draws the band so that its pixels can be read.
            cs.Repaint();
            foreach (double v in new[] { -9.0, -2.5, 0, 6.0 })
            {
                int x = cs.FScale.ConvertToPixelCoords(v);
                // Row 30 is inside the band (y 8..52). Each band colour must be within 24 per
                // channel of ValueToColor.
                Assert.True(Dist((int)cs.ValueToColor(v), Px(cs, x, 30)) < 24, $"value {v}");
            }
            Assert.Equal(0, Px(cs, 100, 53));   // frame under the band, on the scale's axis
            Assert.Contains(Enumerable.Range(140, 20), x => Enumerable.Range(56, 18).Any(y => Px(cs, x, y) == 0));   // label "0.0"
            cs.ColorLow = -5;
            // Narrowing the colour range to -5..5 leaves value 8 outside it, drawn as the grey
            // background. x = 150 lies near value 0, the middle of the band 16..283.
            cs.ColorHigh = 5;
            int x8 = cs.FScale.ConvertToPixelCoords(8);
            Assert.Equal(0xC0C0C0, Px(cs, x8, 30));   // beyond ColorHigh: background
            Assert.True(Dist((int)cs.ValueToColor(0), Px(cs, 150, 30)) < 24);
            cs.ExtendColors = true;
            // With ExtendColors set, values above ColorHigh take the last entry of the 1-based
            // ColorArray.
            Assert.Equal((int)cs.ColorArray[cs.ColorArray.Size], Px(cs, x8, 30));
            cs.ColorArray[cs.ColorArray.Size] = TColor.clLime;   // a change of the array repaints
            Assert.Equal(0x00FF00, Px(cs, x8, 30));
        }

        [Fact]
        public void ColorScaleValueToColorAndBack()
        {
            var cs = ColorScale();
            foreach (double v in new[] { -8.0, 0, 7.5 })
                Assert.Equal(v, cs.ColorToValue(cs.ValueToColor(v)), 0.05);
            // Values outside -10..10 clamp to the first and last array colours.
            Assert.Equal(cs.ColorArray[1], cs.ValueToColor(-20));
            Assert.Equal(cs.ColorArray[cs.ColorArray.Size], cs.ValueToColor(20));
        }

        [Fact]
        public void ColorScaleMouseMoveInScale()
        {
            var form = new TForm(null);
            var cs = ColorScale();
            cs.Parent = form;
            var got = new List<(bool inScale, double v)>();
            cs.OnMouseMoveInScale += (s, inScale, shift, v) => got.Add((inScale, v));
            // The colour scale sits at the form's origin, so form and control coordinates are the
            // same. Row 30 is inside the band, and row 65 is in the label area below it.
            form.Perform(Messages.WM_MOUSEMOVE, 0, Messages.MakeLParam(cs.FScale.ConvertToPixelCoords(2.5), 30));
            form.Perform(Messages.WM_MOUSEMOVE, 0, Messages.MakeLParam(cs.FScale.ConvertToPixelCoords(2.5), 65));
            Assert.True(got[0].inScale);
            Assert.Equal(2.5, got[0].v, 0.05);
            Assert.False(got[1].inScale);
        }

        [Fact]
        public void ColorScaleAssignCopiesFrameAndScheme()
        {
            var a = ColorScale();
            a.FrameStyle = TFrameStyle.fsSimple;
            a.ColorScheme = TColorScheme.csSystem;
            a.Caption = "a";
            var b = ColorScale();
            b.Assign(a);
            // Assign copies the frame style and colour scheme but not the caption, so b keeps "".
            Assert.Equal((TFrameStyle.fsSimple, TColorScheme.csSystem, ""), (b.FrameStyle, b.ColorScheme, b.Caption));
        }
    }
}
