using System;
using System.IO;
using System.Reflection;
using BelsaRel;
using Borland.Vcl;
using Borland.Vcl.Units;
using EvviTix;
using LanviNia;
using Xunit;
using Math = System.Math;

namespace Components.Tests
{
    public class EvviTixTests
    {
        static int Px(TControl c, int x, int y) => (int)c.Canvas.get_Pixels(x, y);

        static Exception Unwrap(Exception e) => e is TargetInvocationException t ? t.InnerException : e;

        /// <summary>
        /// A generated map of 46..49 N, 9..17 E on 500 x 400 pixels: its 3 x 3 calibration points
        /// lie at x 30, 250, 470 and y 370, 200, 30 for the latitudes 46, 47.5, 49 and longitudes
        /// 9, 13, 17.
        /// </summary>
        static TGeoMap NewMap(string dir, string name = "map", int wid = 500, int hgt = 400)
        {
            var map = new TGeoMap(null);
            map.CreateAndLoadEmptyMap(Path.Combine(dir, name + ".xml"), 46, 9, 49, 17, 1, 2, wid, hgt, null);
            return map;
        }

        [Fact]
        public void EmptyMapIsGeneratedWithItsCalibrationAndLoaded()
        {
            string dir = TempFiles.NewDir();
            var map = NewMap(dir);
            Assert.True(File.Exists(Path.Combine(dir, "map.bmp")));
            Assert.Contains("<sdlcsuitegeomap id=\"EvviTix_caldata\"", File.ReadAllText(Path.Combine(dir, "map.xml")));
            Assert.Equal(500, map.MapImgWidth);
            Assert.Equal(9, map.CalibData.NumCalQuads);
            Assert.Equal(TCalibModel.cmBiquadraticPn, map.CalibModel);
            // the image: its frame at 30 px, the parallel of 47 N dashed at y = 257
            Assert.Equal(0, (int)map.MapBitmap.Canvas.get_Pixels(30, 100));
            Assert.Equal(0xC0C0C0, (int)map.MapBitmap.Canvas.get_Pixels(32, 257));
        }

        [Fact]
        public void PixelsAndGeographicPositionsConvert()
        {
            var map = NewMap(TempFiles.NewDir());
            int x = 0, y = 0;
            bool valid = false;
            Assert.True(map.CalcPixelCoords(47.5, 13, ref x, ref y));
            Assert.Equal((250, 200), (x, y));
            Assert.True(map.CalcPixelCoords(49, 9, ref x, ref y));
            Assert.Equal((30, 30), (x, y));
            Assert.Equal(48.0, map.CalcLatitude(250, 200 - 340 / 6, ref valid), 1);
            Assert.True(valid);
            Assert.Equal(11.0, map.CalcLongitude(140, 300, ref valid), 6);
            Assert.True(map.IsPositionWithinMap(47, 10));
            Assert.False(map.IsPositionWithinMap(50, 10));
            // the 500 pixels of the middle row span 9.09 degrees of longitude at 47.5 N: 683 km
            map.SaveCalDataAsXML(Path.Combine(TempFiles.NewDir(), "c.xml"), "c");
            Assert.InRange(map.CalibData.Resolution, 1350, 1380);
        }

        [Fact]
        public void MapShowsGraticuleCalibrationPointsLandmarksAndFrame()
        {
            var map = NewMap(TempFiles.NewDir());
            var empty = new TGeoMap(null);
            empty.Repaint();
            bool text = false;
            for (int x = 200; x < 300; x++)
                text |= Px(empty, x, 200) == 0 || Px(empty, x, 195) == 0 || Px(empty, x, 205) == 0;
            Assert.True(text);   // "GeoMap: empty"
            int rendered = 0;
            map.OnDataRendered += (s, cv) => rendered++;
            map.GratLineDist = 1;
            map.ColorGraticule = TColor.clBlue;
            map.ShowGraticule = TShowGrat.sgPointsAndLines;
            Assert.Equal(0xFF0000, Px(map, 200, 257));   // parallel 47 N
            Assert.Equal(0xFF0000, Px(map, 140, 300));   // meridian 11 E
            Assert.Equal(0x0000FF, Px(map, 254, 200));   // calibration point marker at 47.5 N 13 E
            Assert.Equal(0, Px(map, 0, 0));              // frame
            var lm = map.LandMarkDefault;
            lm.Latitude = 46.5;
            lm.Longitude = 15;
            lm.SymbolProps.Kind = TLandMarkElement.lmSquare;
            lm.SymbolProps.FGColor = TColor.clRed;
            lm.SymbolProps.BGColor = TColor.clYellow;
            map[1] = lm;
            Assert.Equal(1, map.NumLandMarks);
            int lx = 0, ly = 0;
            map.CalcPixelCoords(46.5, 15, ref lx, ref ly);
            Assert.Equal(0x00FFFF, Px(map, lx + 1, ly + 1));
            Assert.Equal(0x0000FF, Px(map, lx - 6, ly));
            map.HighLightLandMark = 1;   // blue on yellow by default
            Assert.Equal(0xFF0000, Px(map, lx - 6, ly));
            map.OnDrawLandmark += (object s, ref bool handled, TCanvas cv, TPoint p, TLandMark l) => handled = true;
            map.set_LMClassVisible(0, true);
            Assert.NotEqual(0x00FFFF, Px(map, lx + 1, ly + 1));
            Assert.True(rendered > 0);
            Assert.Equal(1, map.FindLandMark(46.4, 15.2, -1));
        }

        [Fact]
        public void CalibrationModelsFitFromCalibrationPoints()
        {
            var map = NewMap(TempFiles.NewDir());
            double qx = 1, qy = 1;
            int x = 0, y = 0;
            bool valid = false;
            // Miller cylindrical: x linear in the longitude, y in ln(tan(pi/4 + 0.4 lat))
            map.ClearCalibData();
            map.CalibModel = TCalibModel.cmMillerCylindrical;
            Func<double, double> my = lat => 200 - 900 * Math.Log(Math.Tan(Math.PI / 4 + 0.4 * lat * Math.PI / 180)) + 900 * Math.Log(Math.Tan(Math.PI / 4 + 0.4 * 47.5 * Math.PI / 180));
            foreach (double lat in new[] { 46.0, 47.0, 48.5 })
                foreach (double lon in new[] { 9.0, 12.0, 16.0 })
                    map.AddCalibPoint(lat, lon, (int)Math.Round(30 + (lon - 9) * 55), (int)Math.Round(my(lat)));
            map.CalibQuality(ref qx, ref qy);
            Assert.InRange(qx, 0, 0.6);
            Assert.InRange(qy, 0, 0.6);
            Assert.Equal(10.0, map.CalcLongitude(85, 0, ref valid), 1);
            Assert.Equal(47.5, map.CalcLatitude(0, 200, ref valid), 1);
            // biquadratic: exact on a quadratic distortion
            map.ClearCalibData();
            map.CalibModel = TCalibModel.cmBiquadraticPn;
            foreach (double lat in new[] { 46.0, 47.0, 48.0, 49.0 })
                foreach (double lon in new[] { 9.0, 12.0, 14.0, 17.0 })
                    map.AddCalibPoint(lat, lon, (int)Math.Round(30 + (lon - 9) * 55 + (lat - 46) * (lat - 46) * 4), (int)Math.Round(370 - (lat - 46) * 113));
            map.CalibQuality(ref qx, ref qy);
            Assert.InRange(qx, 0, 0.6);
            Assert.True(map.CalcPixelCoords(48, 12, ref x, ref y));
            Assert.Equal((211, 144), (x, y));
            // conic conformal: latitude grows with the distance from an apex above the map,
            // longitude with the angle seen from it
            map.ClearCalibData();
            map.CalibModel = TCalibModel.cmConicConformal;
            foreach (double lat in new[] { 46.0, 47.0, 48.5 })
                foreach (double lon in new[] { 9.0, 13.0, 17.0 })
                {
                    double r = 3000 - (lat - 46) * 113, a = (lon - 13) / 8 * 0.15;
                    map.AddCalibPoint(lat, lon, (int)Math.Round(250 + r * Math.Sin(a)), (int)Math.Round(-2630 + r * Math.Cos(a)));
                }
            map.CalibQuality(ref qx, ref qy);
            Assert.InRange(qx, 0, 1.5);
            Assert.InRange(qy, 0, 1.5);
            Assert.True(map.CalcPixelCoords(47, 13, ref x, ref y));
            Assert.InRange(x, 248, 252);
            Assert.InRange(y, 255, 259);
            // parabolic interpolation between graticule lines given by points
            map.ClearCalibData();
            map.CalibModel = TCalibModel.cmParabolicIp;
            Assert.Throws<EEvviTixError>(() => map.AddCalibPoint(47.0, 11.0, 1, 1));
            foreach (double lat in new[] { 47.0, 48.0 })
                foreach (int px in new[] { 50, 250, 450 })
                    map.AddCalibPoint(TGratLineKind.gtlParallel, lat, px, 370 - (lat - 46) * 113 + (px - 250) * (px - 250) / 2000.0);
            foreach (double lon in new[] { 11.0, 15.0 })
                foreach (int py in new[] { 50, 200, 350 })
                    map.AddCalibPoint(TGratLineKind.gtlMeridian, lon, 30 + (lon - 9) * 55 + (py - 200) * (lon - 13) / 20.0, py);
            Assert.Equal(4, map.CalibData.NumCalLines);
            Assert.Equal(47 + 57 / 113.0, map.CalcLatitude(250, 200, ref valid), 6);   // 47 N at y = 257, 48 N at 144
            Assert.True(valid);
            Assert.Equal(13.0, map.CalcLongitude(250, 200, ref valid), 6);
            Assert.True(map.CalcPixelCoords(48, 15, ref x, ref y));
            Assert.Equal((355, 150), (x, y));   // x = 360 + (y - 200) / 10, y = 144 + (x - 250)^2 / 2000
        }

        [Fact]
        public void MousePansZoomsAndStepsBackThroughTheHistory()
        {
            var map = NewMap(TempFiles.NewDir(), "big", 1000, 800);
            var form = new TForm(null);
            form.SetBounds(0, 0, 600, 500);
            map.Parent = form;
            int zoomPan = 0;
            map.OnZoomPan += s => zoomPan++;
            void Drag(int x0, int y0, int x1, int y1)
            {
                form.Perform(Messages.WM_MOUSEMOVE, 0, Messages.MakeLParam(x0, y0));
                form.Perform(Messages.WM_LBUTTONDOWN, 1, Messages.MakeLParam(x0, y0));
                for (int k = 0; k <= 4; k++)
                    form.Perform(Messages.WM_MOUSEMOVE, 1, Messages.MakeLParam(x0 + (x1 - x0) * k / 4, y0 + (y1 - y0) * k / 4));
                form.Perform(Messages.WM_LBUTTONUP, 0, Messages.MakeLParam(x1, y1));
            }
            Drag(300, 300, 200, 250);
            Assert.Equal((100, 50), (map.TopLeft.X, map.TopLeft.Y));
            Assert.Equal(4, zoomPan);   // once a move
            Assert.Equal(map.MapBitmap.Canvas.get_Pixels(130, 80), map.Canvas.get_Pixels(30, 30));
            map.MouseAction = TMouseActMode.amZoomInOut;
            Drag(50, 50, 450, 370);   // four moves of a fifth of the width and of the height: 2 % larger each
            Assert.Equal(1.02 * 1.02 * 1.02 * 1.02, map.Magnification, 6);
            Assert.Equal((119, 65), (map.TopLeft.X, map.TopLeft.Y));   // the centre 350,250 kept (rounded move by move)
            map.ZoomHistory(-1);
            Assert.Equal((100, 50, 1.0), (map.TopLeft.X, map.TopLeft.Y, map.Magnification));
            map.ZoomHistory(-2);
            Assert.Equal((0, 0), (map.TopLeft.X, map.TopLeft.Y));
            map.MouseAction = TMouseActMode.amZoomWindow;
            Drag(100, 100, 350, 300);   // 250 x 200 pixels fill the 500 x 400 window
            Assert.Equal(2.0, map.Magnification, 6);
            Assert.Equal((100, 100), (map.TopLeft.X, map.TopLeft.Y));
            Assert.Equal(map.MapBitmap.Canvas.get_Pixels(110, 130), map.Canvas.get_Pixels(20, 60));
            map.Magnification = 1;
            Exception e = Record.Exception(() => Drag(100, 100, 150, 140));   // would be 10 times
            Assert.IsType<ESDLError>(Unwrap(e));
            TColor edge = map.Canvas.get_Pixels(200, 100);
            form.Perform(Messages.WM_MOUSEMOVE, 0, Messages.MakeLParam(300, 300));   // no box follows a free mouse
            Assert.Equal(edge, map.Canvas.get_Pixels(200, 100));
            form.Perform(Messages.WM_LBUTTONDOWN, 1, Messages.MakeLParam(150, 120));
            Assert.Equal(150 / 2 + 100, map.LastClickPosX);   // clamped to 2.0, at 100,100
        }

        [Fact]
        public void MouseBoxWaitsForTheUsersBox()
        {
            var map = NewMap(TempFiles.NewDir(), "big", 1000, 800);
            var form = new TForm(null);
            form.SetBounds(0, 0, 600, 500);
            map.Parent = form;
            int before = Px(map, 150, 100);
            var app = Forms.Application;
            app.PostMessage(form, Messages.WM_LBUTTONDOWN, 1, Messages.MakeLParam(200, 160));
            app.PostMessage(form, Messages.WM_MOUSEMOVE, 1, Messages.MakeLParam(150, 120));
            app.PostMessage(form, Messages.WM_MOUSEMOVE, 1, Messages.MakeLParam(100, 100));
            app.PostMessage(form, Messages.WM_LBUTTONUP, 0, Messages.MakeLParam(100, 100));
            int xLo = 0, yLo = 0, xHi = 0, yHi = 0;
            Assert.True(map.MouseBox(ref xLo, ref yLo, ref xHi, ref yHi));
            Assert.Equal((100, 100, 200, 160), (xLo, yLo, xHi, yHi));
            Assert.Equal((0, 0), (map.TopLeft.X, map.TopLeft.Y));   // no pan meanwhile
            Assert.Equal(before, Px(map, 150, 100));                 // the XOR box is gone again
            app.PostMessage(form, Messages.WM_RBUTTONDOWN, 2, Messages.MakeLParam(100, 100));
            Assert.False(map.MouseBox(ref xLo, ref yLo, ref xHi, ref yHi));   // a right click cancels
        }

        [Fact]
        public void RubberBandMeasuresFromClickToClick()
        {
            var map = NewMap(TempFiles.NewDir(), "big", 1000, 800);
            var form = new TForm(null);
            map.Parent = form;
            map.TopLeft = Types.Point(100, 50);
            map.MouseAction = TMouseActMode.amMeasureRange;
            string log = "";
            map.OnBeginRubberBand += (s, p) => log += $"begin {p.X},{p.Y} ";
            map.OnContinueRubberBand += (s, p) => log += $"on {p.X},{p.Y} ";
            map.OnEndRubberBand += (s, p) => log += $"end {p.X},{p.Y}";
            int before = Px(map, 250, 200), before2 = Px(map, 300, 150);
            form.Perform(Messages.WM_LBUTTONDOWN, 1, Messages.MakeLParam(200, 200));
            form.Perform(Messages.WM_MOUSEMOVE, 0, Messages.MakeLParam(300, 200));
            Assert.NotEqual(before, Px(map, 250, 200));   // the band follows the mouse
            form.Perform(Messages.WM_LBUTTONDOWN, 1 | 8, Messages.MakeLParam(300, 200));   // Ctrl: a new leg
            form.Perform(Messages.WM_MOUSEMOVE, 0, Messages.MakeLParam(300, 100));
            form.Perform(Messages.WM_LBUTTONDOWN, 1, Messages.MakeLParam(300, 100));
            Assert.Equal("begin 300,250 on 400,250 end 400,150", log);   // in map pixels
            Assert.Equal(before2, Px(map, 300, 150));   // the last leg is erased
        }

        [Fact]
        public void CalibrationAndLandmarksLoadFromXml()
        {
            string dir = TempFiles.NewDir();
            var gen = NewMap(dir);
            string xml = Path.Combine(dir, "miller.xml");
            File.WriteAllText(xml, "<?xml version=\"1.0\"?>\n<sdlcsuitegeomap id=\"other\" map=\"map.bmp\">\n</sdlcsuitegeomap>\n"
                + "<sdlcsuitegeomap id=\"M1\" map=\"" + Path.Combine(dir, "map.bmp") + "\" caption=\"Alps\" model=\"millercylindrical\">\n"
                + "<extents>[49,9][46,9][46,17][49,17]</extents><note>by hand</note>\n<calquads npoints=\"4\">[46.0,9.0,30,370][46.0,17.0,470,370]\n"
                + "[49.0,9.0,30,30][49.0,17.0,470,30]</calquads>\n<resolution>1234.5</resolution>\n</sdlcsuitegeomap>\n");
            var map = new TGeoMap(null);
            Assert.False(map.LoadCalDataFromXML(xml, "none"));   // an unknown id leaves model and caption
            Assert.Null(map.CalibData.Caption);
            Assert.Equal(TCalibModel.cmBiquadraticPn, map.CalibModel);
            Assert.True(map.LoadCalDataFromXML(xml, "m1"));
            Assert.Equal("Alps", map.CalibData.Caption);
            Assert.Equal(TCalibModel.cmMillerCylindrical, map.CalibModel);
            Assert.Equal(1234.5, map.CalibData.Resolution);
            Assert.Equal(500, map.MapImgWidth);
            bool valid = false;
            Assert.Equal(13.0, map.CalcLongitude(250, 0, ref valid), 6);
            var stream = new TMemoryStream();
            byte[] b = File.ReadAllBytes(xml);
            stream.Write(b, 0, b.Length);
            stream.Position = 0;
            var map2 = new TGeoMap(null);
            Assert.True(map2.LoadCalDataFromXML(stream, "M1"));
            Assert.Equal(4, map2.CalibData.NumCalQuads);
            Assert.Equal(470, map2.CalibData.CalQuads[3].MapX);
            File.WriteAllText(xml, "<sdlcsuitegeomap id=\"bad\">\n<calline type=\"parallel\" value=\"47\" npoints=\"3\">[1,2][3,4]</calline>\n</sdlcsuitegeomap>\n");
            Assert.Throws<EEvviTixError>(() => map2.LoadCalDataFromXML(xml, "bad"));

            string lmx = Path.Combine(dir, "lm.xml");
            File.WriteAllText(lmx, "<sdlcsuitelandmarks id=\"huts\">\n<landmark lat=\"47.5\" lon=\"13\" class=\"3\" kind=\"circle\" size=\"6\" fgcolor=\"255\" bgcolor=\"65280\"/>\n"
                + "<landmark lat=\"48.2\" lon=\"10.5\" height=\"2100\" tag=\"7\"/>\n</sdlcsuitelandmarks>\n");
            int vetoed = 0;
            map.OnLandMarkAction += (object s, ref bool allowed, TLandMarkAction a, TLandMark l) => { if (l.Tag == 7) { allowed = false; vetoed++; } };
            Assert.True(map.LoadLandMarks(lmx, "huts"));
            Assert.Equal(1, vetoed);
            Assert.Equal(1, map.NumLandMarks);
            Assert.Equal((byte)3, map[1].ClassFlag);
            Assert.Equal(TLandMarkElement.lmCircle, map[1].SymbolProps.Kind);
            int x = 0, y = 0;
            map.CalcPixelCoords(47.5, 13, ref x, ref y);
            Assert.Equal(0x00FF00, Px(map, x, y));
            map.set_LMClassVisible(3, false);
            Assert.NotEqual(0x00FF00, Px(map, x, y));
        }

        [Fact]
        public void CalibrationSavedAsXmlReadsBackTheSame()
        {
            string dir = TempFiles.NewDir();
            var map = NewMap(dir);
            map.ClearCalibData();
            map.CalibModel = TCalibModel.cmParabolicIp;
            foreach (double lat in new[] { 47.0, 48.0 })
                foreach (int px in new[] { 50, 250, 450 })
                    map.AddCalibPoint(TGratLineKind.gtlParallel, lat, px, 370 - (lat - 46) * 113 + px / 50);
            foreach (double lon in new[] { 11.0, 15.0 })
                foreach (int py in new[] { 50, 200, 350 })
                    map.AddCalibPoint(TGratLineKind.gtlMeridian, lon, 30 + (lon - 9) * 55, py);
            string xml = Path.Combine(dir, "para.xml");
            map.SaveCalDataAsXML(xml, "P");
            bool valid = false;
            double lat0 = map.CalcLatitude(300, 222, ref valid), lon0 = map.CalcLongitude(300, 222, ref valid);
            var back = new TGeoMap(null);
            Assert.True(back.LoadCalDataFromXML(xml, "P"));
            Assert.Equal(TCalibModel.cmParabolicIp, back.CalibModel);
            Assert.Equal(4, back.CalibData.NumCalLines);
            Assert.Equal(lat0, back.CalcLatitude(300, 222, ref valid), 9);
            Assert.Equal(lon0, back.CalcLongitude(300, 222, ref valid), 9);
            Assert.Equal(map.CalibData.Corners[2].Longit, back.CalibData.Corners[2].Longit, 6);
            Assert.Equal(map.MapImgFile, back.MapImgFile);
            var cd = new TCalibData();
            cd.__Initialize__();
            TCalibModel model = TCalibModel.cmBiquadraticPn;
            Assert.True(EvviTix.Units.EvviTix.ParseCalibData(xml, "p", ref cd, ref model));
            Assert.Equal(TCalibModel.cmParabolicIp, model);
            Assert.Equal(3, cd.CalLines[3].NumPoints);
            map.CalibModel = TCalibModel.cmConicConformal;
            map.SaveCalDataAsXML(xml, "C");
            Assert.True(EvviTix.Units.EvviTix.ParseCalibData(xml, "", ref cd, ref model));
            Assert.Equal(TCalibModel.cmConicConformal, model);
        }

        [Fact]
        public void ViewIsCopiedToTheClipboard()
        {
            var map = NewMap(TempFiles.NewDir());
            map.CopyToClipboard();
            TBitmap b = Clipbrd.Clipboard().Bitmap;
            Assert.Equal((500, 400), (b.Width, b.Height));
            Assert.Equal(0, (int)b.Canvas.get_Pixels(1, 100));              // its frame
            Assert.Equal(0xC0C0C0, (int)b.Canvas.get_Pixels(32, 257));      // the parallel of 47 N
        }

        [Fact]
        public void MapImageIsRenamed()
        {
            string dir = Path.Combine(TempFiles.NewDir(), "Maps");   // the map's file name is read lower-cased
            Directory.CreateDirectory(dir);
            var map = NewMap(dir);
            Assert.True(map.RenameMapImg("alps east?"));
            Assert.EndsWith("/alps_east_.bmp", map.MapImgFile);
            Assert.True(File.Exists(Path.Combine(dir, "alps_east_.bmp")));
            Assert.False(File.Exists(Path.Combine(dir, "map.bmp")));
            Assert.False(map.RenameMapImg(""));
            Assert.True(File.Exists(Path.Combine(dir, "alps_east_.bmp")));
        }

        [Fact]
        public void EditionLimitsRefuse()
        {
            string dir = TempFiles.NewDir();
            var map = NewMap(dir);
            Assert.Throws<ESDLError>(() => map.Magnification = 0.4);
            Assert.Throws<ESDLError>(() => map.Magnification = 2.5);
            map.Magnification = 2.0;
            Assert.Throws<ESDLError>(() => map.CopyEntireMapToClipboard());
            Assert.Throws<ESDLError>(() => map.CopyToBMP(new TBitmap(), map.TopLeft, 1, 0, 0, 10, 10));
            Assert.Throws<ESDLError>(() => map.PrintIt(1));
            int x = 0, y = 0;
            Assert.Throws<ESDLError>(() => map.CopyToOpenPrinter(ref x, ref y, 1));
            Assert.Throws<ESDLError>(() => map.SaveLandmarks(Path.Combine(dir, "lm.xml"), "x"));
            Assert.False(File.Exists(Path.Combine(dir, "lm.xml")));
            var big = new TBitmap { Width = 2000, Height = 1501 };
            Assert.Throws<EEvviTixError>(() => map.MapBitmap = big);
            big.Height = 1500;
            map.MapBitmap = big;
            Assert.Equal(2000, map.MapImgWidth);
        }

        [Fact]
        public void AtlasSwitchesMapsOnZoomByTheRegionShown()
        {
            string dir = TempFiles.NewDir();
            var gen = new TGeoMap(null);
            gen.CreateAndLoadEmptyMap(Path.Combine(dir, "europe.xml"), 40, 0, 56, 24, 4, 4, 500, 400, null);
            gen.SaveCalDataAsXML(Path.Combine(dir, "europe.xml"), "europe");
            gen.CreateAndLoadEmptyMap(Path.Combine(dir, "tyrol.xml"), 46, 10, 48, 13, 1, 1, 500, 400, null);
            gen.SaveCalDataAsXML(Path.Combine(dir, "tyrol.xml"), "tyrol");
            var form = new TForm(null);
            var atlas = new TGeoAtlas(form);
            atlas.Parent = form;
            atlas.SetBounds(0, 0, 600, 460);
            Assert.Equal((0, 33, 600, 427), (atlas.CurrentMap.Left, atlas.CurrentMap.Top, atlas.CurrentMap.Width, atlas.CurrentMap.Height));
            atlas.CmdPanelVisible = false;   // the map takes the panel's place
            Assert.Equal((0, 460), (atlas.CurrentMap.Top, atlas.CurrentMap.Height));
            atlas.CmdPanelVisible = true;
            Assert.True(atlas.RegisterMap(Path.Combine(dir, "europe.xml")));
            Assert.True(atlas.RegisterMap(Path.Combine(dir, "tyrol.xml")));
            Assert.Equal(2, atlas.NumRegMaps);
            Assert.Equal(57.4, atlas[1].Corners[(int)TCorners.gcoTopRight].Latit, 1);   // 56 N at y = 30
            Assert.True(atlas.SelectMap(1));
            double coarse = atlas.CurrentMap.CalibData.Resolution;
            Assert.False(atlas.ZoomIn(52, 5, coarse));   // no finer map there
            Assert.True(atlas.ZoomIn(47, 11.5, coarse));
            Assert.EndsWith("tyrol.bmp", atlas.CurrentMap.MapImgFile);
            Assert.Equal(1, atlas.MapSelector.ItemIndex);
            Assert.True(atlas.ZoomOut(47, 11.5, atlas.CurrentMap.CalibData.Resolution));
            Assert.EndsWith("europe.bmp", atlas.CurrentMap.MapImgFile);

            // through the mouse: the zoom button, then a left click on Tyrol and a right click
            form.Perform(Messages.WM_LBUTTONDOWN, 1, Messages.MakeLParam(40, 10));
            form.Perform(Messages.WM_LBUTTONUP, 0, Messages.MakeLParam(40, 10));
            Assert.True(atlas.ZoomButton.Down);
            Assert.False(atlas.PointerButton.Down);
            int x = 0, y = 0;
            atlas.CurrentMap.CalcPixelCoords(47, 11.5, ref x, ref y);
            TPoint p = atlas.CurrentMap.MapImageToControl(Types.Point(x, y));
            form.Perform(Messages.WM_LBUTTONDOWN, 1, Messages.MakeLParam(p.X, p.Y + 33));
            form.Perform(Messages.WM_LBUTTONUP, 0, Messages.MakeLParam(p.X, p.Y + 33));
            Assert.EndsWith("tyrol.bmp", atlas.CurrentMap.MapImgFile);
            form.Perform(Messages.WM_RBUTTONDOWN, 2, Messages.MakeLParam(300, 200));
            Assert.EndsWith("europe.bmp", atlas.CurrentMap.MapImgFile);
            // the other map's outline on the coarse map
            atlas.CurrentMap.CalcPixelCoords(48, 12, ref x, ref y);
            p = atlas.CurrentMap.MapImageToControl(Types.Point(x, y));
            atlas.CurrentMap.Repaint();
            bool outline = false;
            for (int i = -40; i < 40; i++)
                outline |= Px(atlas.CurrentMap, p.X + i, p.Y) == 0xFF0000 && Px(atlas.CurrentMap, p.X, p.Y + i) != 0xFF0000;
            Assert.True(outline);
            // the map selector chooses a map with the arrow keys
            int changed = 0;
            atlas.OnCBoxMapsChange += s => changed++;
            atlas.MapSelector.Perform(Messages.WM_KEYDOWN, Windows.VK_DOWN, 0);
            Assert.Equal(1, changed);
            Assert.EndsWith("tyrol.bmp", atlas.CurrentMap.MapImgFile);
        }

        [Fact]
        public void SymbolsAreReadFromXmlAndDrawLandmarks()
        {
            string dir = TempFiles.NewDir();
            string xml = Path.Combine(dir, "sym.xml");
            File.WriteAllText(xml, "<sdlcsuitesymbols id=\"peaks\">\n<symbol name=\"Summit\" category=\"2\" kind=\"triangle\" size=\"9\" fgcolor=\"0\" bgcolor=\"16711680\"/>\n"
                + "<symbol name=\"Hut\" kind=\"crossbox\"/>\n</sdlcsuitesymbols>\n");
            var repo = new TSymbolRepository(null);
            Assert.False(repo.LoadFromFile(xml, "rivers"));
            Assert.True(repo.LoadFromFile(xml, "PEAKS"));
            Assert.Equal(2, repo.NumEntries);
            TSymbol s = repo[1];
            Assert.Equal("Summit", System.Text.Encoding.Latin1.GetString(s.Name, 1, s.Name[0]));
            Assert.Equal(2, s.Category);
            Assert.Equal(TLandMarkElement.lmTriangle, s.Properties.Kind);
            Assert.Equal(TLandMarkElement.lmCrossBox, repo[2].Properties.Kind);
            Assert.Equal(TColor.clRed, repo[2].Properties.BGColor);   // the default symbol's
            Assert.Equal(TLandMarkElement.lmCross, repo[3].Properties.Kind);

            var map = NewMap(dir);
            var lm = map.LandMarkDefault;
            lm.Latitude = 47;
            lm.Longitude = 14;
            lm.SymbolProps = repo[1].Properties;
            map[map.NumLandMarks + 1] = lm;
            int x = 0, y = 0;
            map.CalcPixelCoords(47, 14, ref x, ref y);
            Assert.Equal(0xFF0000, Px(map, x + 5, y));   // the blue triangle, pointing east (90 degrees)
            Assert.NotEqual(0xFF0000, Px(map, x - 6, y));
        }
    }
}
