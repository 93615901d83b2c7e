/*
 * Checks two 3-D chart controls through the pixels they draw, their public properties and mouse
 * messages sent to a host form. TopView and TopRot build a top-down setup in which node, cell and
 * item positions follow simple linear formulas. Each fact then reads pixels at those spots or
 * reads back state to check colour coding, mesh kinds, axis labels, projection, scaling, mouse
 * rotation, zoom and pan, and item lists. Host and Drag must be used together: Drag adds the
 * control's Left and Top to its points, which match the click points only once Host has placed the
 * control on a form. The ESDLError facts pin down refused exports, printing and edits past 250
 * items.
 */
using System.Collections.Generic;
using BelsaRel;
using BelvoNia;
using Borland.Vcl;
using Borland.Vcl.Units;
using TalleRel;
using Xunit;

namespace Components.Tests
{
    /// <summary>The 3-D plots of EvsaDex: TPlot3D (TalleRel) and TRot3D (BelvoNia).</summary>
    public class Plot3DTests
    {
        /// <summary>
        /// Colours read back in TColor's 0x00BBGGRR order, so clRed reads as 0x0000FF and clBlue as
        /// 0xFF0000.
        /// </summary>
        static int Px(TControl c, int x, int y) => (int)c.Canvas.get_Pixels(x, y);

        /// <summary>
        /// Gives the control a parent form so that mouse messages sent to the form reach it at
        /// offset (10, 20), while keeping its own size.
        /// </summary>
        static TForm Host(TControl c)
        {
            var form = new TForm(null);
            form.SetBounds(0, 0, 800, 600);
            c.Parent = form;
            c.SetBounds(10, 20, c.Width, c.Height);
            return form;
        }

        /// <summary>
        /// The first move sets the start with no keys and the second carries the key state, which
        /// makes it one drag step; 1 is the left button and 2 the right, as in the Windows MK_
        /// flags.
        /// </summary>
        static void Drag(TForm form, TControl c, int x0, int y0, int x1, int y1, int keys)
        {
            form.Perform(Messages.WM_MOUSEMOVE, 0, Messages.MakeLParam(c.Left + x0, c.Top + y0));
            form.Perform(Messages.WM_MOUSEMOVE, keys, Messages.MakeLParam(c.Left + x1, c.Top + y1));
        }

        /// <summary>
        /// A 5 x 5 plot seen from above (650 x 500, centre 325/250): node c lies at x = 325 + 75 (c - 3),
        /// row r at y = 250 + 75 (r - 3). The values rise 25 a column, so cell c (its highest corner)
        /// codes 25 c of 0..100.
        /// </summary>
        static TPlot3D TopView()
        {
            var p = new TPlot3D(null);
            p.GridMat.Resize(5, 5);
            for (int c = 1; c <= 5; c++)
                for (int r = 1; r <= 5; r++)
                    p.GridMat[c, r] = 25 * (c - 1);
            p.SetRange(0, 4, 0, 4, 0, 100);
            p.ColorLow = TColor.clBlack;
            // With low black and high red 200 on the 0..100 range, value v codes to red 2v; cell
            // c's highest corner, 25 c, gives 50 c.
            p.ColorHigh = (TColor)200;
            p.ColorMesh = TColor.clBlue;
            p.SetViewAngles(0, 0);
            return p;
        }

        [Fact]
        public void Plot3DCellsColourCodedAndMeshKinds()
        {
            TPlot3D p = TopView();
            p.MeshKind = TMeshKind.mkGrid;
            // Probes sit halfway between nodes, e.g. x 212 between 175 and 250 and y 287 between
            // rows 3 and 4, so they hit cells 1..4 of one row.
            Assert.Equal(new[] { 50, 100, 150, 200 }, new[] { Px(p, 212, 287), Px(p, 287, 287), Px(p, 362, 287), Px(p, 437, 287) });
            p.ColorMid = (TColor)0x00C800;
            p.ColorCodingMode = TColorCodingMode.ccmThreeColors;   // low - mid for 0..50, mid - high above
            // Cell 1 (25) is halfway from black to mid, green 100; cell 3 (75) is halfway from mid
            // to high, green 100 and red 100; cell 4 is high.
            Assert.Equal(new[] { 0x006400, 0x00C800, 0x006464, 200 }, new[] { Px(p, 212, 287), Px(p, 287, 287), Px(p, 362, 287), Px(p, 437, 287) });
            p.ColorCodeAvg = true;   // a cell's mean, 25 (c - 0.5)
            // Cell 1's mean is 12.5, a quarter of the way from 0 to 50, so green 200 / 4 = 50 =
            // 0x32.
            Assert.Equal(0x003200, Px(p, 212, 287));
            p.ColorCodingMode = TColorCodingMode.ccmTwoColors;
            p.ColorCodeAvg = false;
            // (250, 325) is node (2, 4), drawn in the mesh colour; (250, 287) lies halfway along a
            // segment, which grid mode leaves undrawn.
            Assert.Equal(0xFF0000, Px(p, 250, 325));   // grid: the nodes only
            Assert.NotEqual(0xFF0000, Px(p, 250, 287));

            // Each kind: (the line between columns 1 and 2, the line between rows 3 and 4) in the mesh colour?
            var kinds = new Dictionary<TMeshKind, (bool, bool)>
            {
                [TMeshKind.mkMesh] = (true, true), [TMeshKind.mkWaterfallHorz] = (true, false),
                [TMeshKind.mkWaterfallVert] = (false, true), [TMeshKind.mkGrid] = (false, false)
            };
            foreach (var k in kinds)
            {
                p.MeshKind = k.Key;
                Assert.Equal(k.Value, (Px(p, 250, 287) == 0xFF0000, Px(p, 287, 325) == 0xFF0000));
            }
            p.MeshKind = TMeshKind.mkMesh;
            p.MeshVisible = false;
            Assert.NotEqual(0xFF0000, Px(p, 250, 287));
            Assert.NotEqual(0xFF0000, Px(p, 287, 325));

            int shown = 0;
            // The handler runs once per cell; cell (2, 3) is the one whose first node is column 2,
            // row 3, and it covers the probe (287, 287).
            p.OnBeforeRenderPolygon += (object s, ref TCanvas cv, ref bool over, int cx, int cy, TPoint[] poly, ref TColor fill) =>
            {
                if (cx == 2 && cy == 3) fill = TColor.clLime;
                shown++;
            };
            p.Repaint();
            // A 5 x 5 grid has 4 x 4 = 16 cells.
            Assert.Equal(16, shown);
            Assert.Equal(0x00FF00, Px(p, 287, 287));
        }

        [Fact]
        public void Plot3DDrawsOnAForeignCanvasAndClears()
        {
            TPlot3D p = TopView();
            p.MeshKind = TMeshKind.mkGrid;
            var bmp = new TBitmap { Width = 650, Height = 500 };
            // The bitmap is the control's own 650 x 500, so the top-view formulas hold on it as
            // well.
            p.DrawOnForeignCanvas(bmp.Canvas);
            Assert.Equal(new[] { 50, 200 }, new[] { (int)bmp.Canvas.get_Pixels(212, 287), (int)bmp.Canvas.get_Pixels(437, 287) });
            p.Clear();   // every value 0: every cell in ColorLow
            p.DrawOnForeignCanvas(bmp.Canvas);
            Assert.Equal(0, (int)bmp.Canvas.get_Pixels(437, 287));
        }

        [Fact]
        public void Plot3DAxesTicksAndLabels()
        {
            var p = new TPlot3D(null);
            p.GridMat.Resize(3, 3);
            // The labels of each axis are gathered in the order they are drawn, so the lists also
            // check that order.
            p.SetRange(0, 20, 0, 10, 0, 100);
            var labels = new Dictionary<TP3ScaleKind, List<string>>();
            p.OnBeforeDrawScaleLabel += (object s, ref TCanvas cv, TP3ScaleKind k, ref string t, int x, int y) =>
            {
                if (!labels.ContainsKey(k)) labels[k] = new List<string>();
                labels[k].Add(t);
            };
            p.Repaint();
            Assert.Equal(new[] { "0.0", "5.0", "10.0", "15.0", "20.0" }, labels[TP3ScaleKind.p3skX]);
            Assert.Equal(new[] { "0.0", "2.0", "4.0", "6.0", "8.0", "10.0" }, labels[TP3ScaleKind.p3skY]);
            Assert.Equal(new[] { "0.00", "20.00", "40.00", "60.00", "80.00", "100.00" }, labels[TP3ScaleKind.p3skZ]);
            int red = 0;
            for (int y = 0; y < p.Height; y++)
                for (int x = 0; x < p.Width; x++)
                    if (Px(p, x, y) == 0x0000FF) red++;   // the X axis's ticks and labels
            Assert.True(red > 50, red.ToString());
            p.VisibleXCoords = false;
            p.VisibleZCoords = false;
            // Emptied first, so the keys show only what the second repaint labels.
            labels.Clear();
            p.Repaint();
            Assert.Equal(new[] { TP3ScaleKind.p3skY }, labels.Keys);
        }

        [Fact]
        public void Plot3DViewAnglesRangeAndAutoScale()
        {
            var p = new TPlot3D(null);
            p.GridMat.Resize(10, 5);
            p.GridMat.Fill(50);
            p.SetRange(0, 10, 0, 5, 0, 100);
            // Node (1, 1) holds 50, the middle of 0..100, so it projects to the centre line, y
            // 250.
            p.SetViewAngles(90, 30);   // from the side: screen y = 250 - z, z = -150..150 over the range
            Assert.Equal(250, p.ProjMapY[1, 1]);
            p.SetRange(0, 10, 0, 5, 0, 200);
            // On 0..200, z = 50 maps to -150 + 300 * 50 / 200 = -75, giving y = 250 + 75 = 325.
            Assert.Equal(325, p.ProjMapY[1, 1]);
            p.SetRange(1, 1, 0, 5, 50, 50);   // an empty range is widened by 0.5 each way
            Assert.Equal((0.5, 1.5, 49.5, 50.5), (p.RangeXLow, p.RangeXHigh, p.RangeZLow, p.RangeZHigh));
            // Angles are wrapped into 0..360: 400 becomes 40 and -30 becomes 330.
            p.SetViewAngles(400, -30);
            Assert.Equal((40.0, 330.0), (p.ViewAngleX, p.ViewAngleZ), new ToleranceComparer());
            // The indexer at (3, 3) equals the cosine of the wrapped 40 degrees, not of 400.
            Assert.Equal(System.Math.Cos(40 * System.Math.PI / 180), p[3, 3], 12);

            p.GridMat[1, 1] = 10;
            p.GridMat[10, 5] = 90;
            // On the 10 x 5 grid, Y is stretched by 10 / 5 = 2; the data now span 10..90, so z
            // gets 10 / 80 = 0.125.
            p.AutoScale();   // the shorter side stretched to the longer; z by that over the data span
            Assert.Equal((1.0, 2.0, 0.125), (p.ScaleFactX, p.ScaleFactY, p.ScaleFactZ));
            p.Reset();
            Assert.Equal((66.0, 135.0, 1.0, 1.0), (p.ViewAngleX, p.ViewAngleZ, p.ScaleFactY, p.ScaleFactZ));
        }

        /// <summary>
        /// Compares pairs of doubles within 1e-9. The hash is always 0, so nearly equal pairs never
        /// differ in hash and Equals alone decides.
        /// </summary>
        sealed class ToleranceComparer : IEqualityComparer<(double, double)>
        {
            public bool Equals((double, double) a, (double, double) b) => System.Math.Abs(a.Item1 - b.Item1) < 1e-9 && System.Math.Abs(a.Item2 - b.Item2) < 1e-9;
            public int GetHashCode((double, double) a) => 0;
        }

        [Fact]
        public void Plot3DMouseOverPlotReportsTheCell()
        {
            TPlot3D p = TopView();
            TForm form = Host(p);
            p.Repaint();
            var seen = new List<(bool, int, int)>();
            // Probe (440, 140) lies between nodes 4 and 5 in x and rows 1 and 2 in y, hence cell
            // (4, 1); (20, 20) is off the plot, which reports false with cell (0, 0).
            p.OnMouseMoveOverPlot += (s, over, shift, cx, cy) => seen.Add((over, cx, cy));
            form.Perform(Messages.WM_MOUSEMOVE, 0, Messages.MakeLParam(p.Left + 287, p.Top + 287));
            form.Perform(Messages.WM_MOUSEMOVE, 0, Messages.MakeLParam(p.Left + 440, p.Top + 140));
            form.Perform(Messages.WM_MOUSEMOVE, 0, Messages.MakeLParam(p.Left + 20, p.Top + 20));
            Assert.Equal(new[] { (true, 2, 3), (true, 4, 1), (false, 0, 0) }, seen);
        }

        [Fact]
        public void Plot3DMouseRotatesZoomsAndPans()
        {
            var p = new TPlot3D(null);
            p.GridMat.Resize(3, 3);
            TForm form = Host(p);
            double rx = 0, rz = 0;
            p.OnMouseAction += (object s, ref int cx, ref int cy, ref double ax, ref double az, ref double mag, TShiftState sh) => { rx = ax; rz = az; };
            Drag(form, p, 100, 100, 165, 150, 1);   // right 65 = -36 deg about z, down 50 = -36 deg about x
            Assert.Equal((24.0, 339.0), (p.ViewAngleX, p.ViewAngleZ), new ToleranceComparer());
            // OnMouseAction receives the same angles that the drag leaves in the properties.
            Assert.Equal((24.0, 339.0), (rx, rz), new ToleranceComparer());
            // Step is 0.099999 per pixel, so 50 pixels up gives 1 + 4.99995 = 5.99995.
            double step = (100 - 0.001) / 1000;   // a pixel up: half the magnification range over the height
            p.MouseAction = TMouseActMode.mamZoom;
            Drag(form, p, 100, 300, 100, 250, 1);
            Assert.Equal(1 + 50 * step, p.Magnification, 9);
            p.MouseAction = TMouseActMode.mamPan;
            Drag(form, p, 100, 100, 130, 80, 1);
            // The centre starts at 325 / 250; right 30 and up 20 move it to 355 / 230.
            Assert.Equal((355, 230), (p.CentX, p.CentY));
            p.MouseAction = TMouseActMode.mamRotateZoom;
            Drag(form, p, 100, 300, 100, 200, 2);   // the right button zooms
            // The right-button drag of 100 pixels adds 100 steps to the earlier 1 + 50 steps.
            Assert.Equal(1 + 150 * step, p.Magnification, 9);
        }

        [Fact]
        public void Plot3DExportAndPrintRefused()
        {
            var p = new TPlot3D(null);
            int x = 0, y = 0;
            Assert.Throws<ESDLError>(() => p.CopyToBMP("p.bmp", true));
            Assert.Throws<ESDLError>(() => p.CopyToClipboard(true));
            Assert.Throws<ESDLError>(() => p.CopyToWMF("p.wmf", true));
            Assert.Throws<ESDLError>(() => p.CopyToClipboardWMF(true));
            Assert.Throws<ESDLError>(() => p.PrintIt(1, false, true));
            Assert.Throws<ESDLError>(() => p.CopyToOpenPrinter(ref x, ref y, 1, false, true));
        }

        /// <summary>A TRot3D seen from above (450 x 300, centre 225/150), origin at (5, 5, 0): for data spanning 0..10, x = 225 + 20 (X - 5), y = 150 + 20 (Y - 5).</summary>
        static TRot3D TopRot()
        {
            // AutoOrigin is off so that the fixed origin (5, 5, 0) holds; with the box and axes
            // hidden, only data items differ from the white background.
            var r = new TRot3D(null) { AutoOrigin = false };
            r.SetOrigins(5, 5, 0);
            r.SetViewAngles(0, 0, 0);
            r.BoundBoxStyle = TBoundingBox.bbNone;
            r.ShowAxes = false;
            return r;
        }

        [Fact]
        public void Rot3DLinesAndMarks()
        {
            TRot3D r = TopRot();
            r.ColorData = TColor.clRed;
            r.Moveto(0, 0, 0);
            // (0, 0) maps to (225 - 100, 150 - 100) = (125, 50) and (10, 10) to (325, 250).
            r.Drawto(10, 10, 0);   // the diagonal (125,50)-(325,250)
            r.ColorData = TColor.clBlue;
            r.MarkAt(10, 0, 0, 15);   // a filled square at (325,50)
            r.ColorData = TColor.clLime;
            r.LineWidth = 3;
            r.Line(0, 10, 0, 5, 10, 0);   // (125,250)-(225,250)
            r.MakeVisible();
            Assert.Equal(0x0000FF, Px(r, 225, 150));
            Assert.Equal(0x0000FF, Px(r, 175, 100));
            Assert.Equal(0xFF0000, Px(r, 326, 51));
            // The lime line lies on y = 250; a lit pixel one row below shows its width of 3.
            Assert.Equal(0x00FF00, Px(r, 175, 251));   // three pixels wide
            Assert.Equal(0xFFFFFF, Px(r, 175, 150));
            // Moveto, Drawto, MarkAt and Line give four items, first a move and last a line.
            Assert.Equal(4, r.NumItems);
            Assert.Equal((Tr3Item.tkMoveto, Tr3Item.tkLine), (r.TypeOfFirstItem, r.TypeOfLastItem));
            r.ColorData = TColor.clBlue;
            r.MarkAt(5, 5, 0, (byte)'A');   // a character as the mark
            r.MakeVisible();
            int blue = 0;
            // Counts blue pixels in a 20 x 20 box around (225, 150), where the character mark at
            // (5, 5) is drawn.
            for (int y = 140; y < 160; y++)
                for (int x = 215; x < 235; x++)
                    if (Px(r, x, y) == 0xFF0000) blue++;
            Assert.True(blue > 5, blue.ToString());
            // Items are 0 move, 1 lineto, 2 square mark, 3 line, 4 character mark; removing 2
            // shifts the line, whose second x is 5, into index 2.
            r.RemoveItem(2);
            Assert.Equal((4, Tr3Item.tkLine, 5.0), (r.NumItems, r[2].ItemKind, r[2].x2));
            r.RemoveFirstItem();
            r.RemoveLastItem();
            Assert.Equal((2, Tr3Item.tkLineto, Tr3Item.tkLine), (r.NumItems, r.TypeOfFirstItem, r.TypeOfLastItem));
            r.Clear();
            // Index 0 of an empty list still answers, with kind tkNone.
            Assert.Equal((0, Tr3Item.tkNone), (r.NumItems, r[0].ItemKind));
        }

        [Fact]
        public void Rot3DAutoOriginScaleAndIsometric()
        {
            var r = new TRot3D(null);
            r.Line(2, 2, 2, 4, 4, 4);
            r.MarkAt(3, 0, 3, 1);
            // The points (2, 2, 2), (4, 4, 4) and (3, 0, 3) have centroid (3, 2, 3); spans 2, 4
            // and 2 give 1000 / 2 = 500 and 1000 / 4 = 250.
            r.MakeVisible();   // the centroid of the three points; 1000 units over each span
            Assert.Equal((3.0, 2.0, 3.0), (r.OriginX, r.OriginY, r.OriginZ));
            Assert.Equal((500.0, 250.0, 500.0), (r.ScaleFactX, r.ScaleFactY, r.ScaleFactZ));
            r.IsoMetric = true;   // the smallest factor on every axis
            Assert.Equal((250.0, 250.0, 250.0), (r.ScaleFactX, r.ScaleFactY, r.ScaleFactZ));
            r.IsoMetric = false;
            r.AutoOrigin = false;
            r.AutoScale = false;
            // With both automatic modes off, MakeVisible keeps these values.
            r.SetOrigins(0, 0, 0);
            r.SetScaleFactors(10, 20, 30);
            r.MakeVisible();
            Assert.Equal((0.0, 10.0, 20.0, 30.0), (r.OriginX, r.ScaleFactX, r.ScaleFactY, r.ScaleFactZ));
        }

        [Fact]
        public void Rot3DTwoAndThreeAxisRotation()
        {
            var r = new TRot3D(null);
            TForm form = Host(r);
            r.SetViewAngles(90, 0, 0);   // two axes: u = x, v = -z
            // The first two rows of the matrix are (1, 0, 0) and (0, 0, -1).
            Assert.Equal(new[] { 1.0, 0, 0, 0, 0, -1 }, new[] { r.get_RotMat(1, 1), r.get_RotMat(1, 2), r.get_RotMat(1, 3), r.get_RotMat(2, 1), r.get_RotMat(2, 2), r.get_RotMat(2, 3) });
            r.AxDir = TAxDir.adRightHanded;   // x and y swap columns
            Assert.Equal((0.0, 1.0), (r.get_RotMat(1, 1), r.get_RotMat(1, 2)));
            r.MouseRot3Axes = true;
            r.SetViewAngles(0, 90, 0);   // three axes: a turn of 90 about y puts x on depth
            Assert.Equal(-1.0, r.get_RotMat(3, 2));

            r.SetViewAngles(10, 20, 30);
            // X turns from 10 by -36 to -26; Y is compared after subtracting 360.
            Drag(form, r, 100, 100, 145, 100, 1);   // 45 of 450 px: 36 deg on angle 0 (three axes)
            Assert.Equal((-26.0, 20.0, 30.0), (r.get_ViewAngleX(), r.get_ViewAngleY() - 360, r.get_ViewAngleZ()));
            r.MouseRot3Axes = false;
            r.SetViewAngles(10, 20, 30);
            Drag(form, r, 100, 100, 145, 100, 1);   // two axes: the horizontal drag turns angle 2
            // The horizontal drag turns Z from 30 by -36 to -6; X is compared after subtracting
            // 360.
            Assert.Equal((10.0, -6.0), (r.get_ViewAngleX() - 360, r.get_ViewAngleZ()));
            r.MouseAction = TMouseActMode.mactzoom;
            Drag(form, r, 100, 200, 100, 170, 1);   // up 30 of 300: a tenth of the range added
            // 0.2 + 1.98 / 10 = 0.398, checked to two decimals.
            Assert.Equal(0.2 + (2.0 - 0.02) / 10, r.Magnification, 2);
            r.MouseAction = TMouseActMode.mactxy;
            Drag(form, r, 100, 100, 90, 120, 1);
            // Left 10 and down 20 move the centre from 225 / 150 to 215 / 170.
            Assert.Equal((215, 170), (r.CentX, r.CentY));
        }

        [Fact]
        public void Rot3DFindNearestItem()
        {
            TRot3D r = TopRot();
            r.MarkAt(0, 0, 0, 1);
            r.Line(10, 0, 0, 10, 10, 0);
            r.MarkAt(0, 10, 0, 1);
            r.MakeVisible();
            double d = 0;
            // Items map to mark (125, 50), line (325, 50)-(325, 250) and mark (125, 250); the
            // line's end lies 5 and 5 pixels away, hence sqrt 50.
            Assert.Equal(1, r.FindNearestItemScreen(320, 245, Tr3Item.tkEverything, ref d));   // the line's end (325,250)
            Assert.Equal(System.Math.Sqrt(50), d, 9);
            // Restricted to marks, (125, 250), 195 and 5 pixels off, beats (125, 50), 195 and 195
            // off.
            Assert.Equal(2, r.FindNearestItemScreen(320, 245, Tr3Item.tkMarkAt, ref d));   // (125,250)
            Assert.Equal(-1, r.FindNearestItemScreen(320, 245, Tr3Item.tkLineto, ref d));
            // Mark (0, 0, 0) is sqrt 2 from (1, 1, 0) in data units.
            Assert.Equal(0, r.FindNearestItemReal(1, 1, 0, Tr3Item.tkMarkAt, ref d));
            Assert.Equal(System.Math.Sqrt(2), d, 9);
            // The line's first point (10, 0, 0) is sqrt 2 from (9, 1, 0), nearer than mark (0, 0,
            // 0).
            Assert.Equal(1, r.FindNearestItemReal(9, 1, 0, Tr3Item.tkEverything, ref d));   // a line counts by its first point
            Assert.Equal(-1, r.FindNearestItemReal(9, 1, 0, Tr3Item.tkNone, ref d));
            r.Clear();
            Assert.Equal(-1, r.FindNearestItemScreen(320, 245, Tr3Item.tkEverything, ref d));   // nothing is left to find
        }

        [Fact]
        public void Rot3DEditionLimits()
        {
            var r = new TRot3D(null);
            // The list takes 250 items; after that each add method throws and the count stays at
            // 250.
            for (int i = 0; i < 250; i++) r.MarkAt(i, i, i, 1);
            Assert.Throws<ESDLError>(() => r.MarkAt(0, 0, 0, 1));
            Assert.Throws<ESDLError>(() => r.Drawto(0, 0, 0));
            Assert.Throws<ESDLError>(() => r.Moveto(0, 0, 0));
            Assert.Throws<ESDLError>(() => r.Line(0, 0, 0, 1, 1, 1));
            Assert.Equal(250, r.NumItems);
            int x = 0, y = 0;
            Assert.Throws<ESDLError>(() => r.CopyToBMP("r.bmp", true));
            Assert.Throws<ESDLError>(() => r.CopyToWMF("r.wmf", true));
            Assert.Throws<ESDLError>(() => r.CopyToClipboardWMF(true));
            Assert.Throws<ESDLError>(() => r.CopyToClipboard(true));
            Assert.Throws<ESDLError>(() => r.PrintIt(1, false, true));
            Assert.Throws<ESDLError>(() => r.CopyToOpenPrinter(ref x, ref y, 1, false, true));
        }
    }
}
