using System;
using Borland.Vcl;
using Unit = EvviTix.Units.EvviTix;
using WinU = Borland.Vcl.Units.Windows;

namespace EvviTix
{
    public partial class TGeoMap
    {
        /// <summary>
        /// Composes the view in AuxBmp (the size of the control): the background, the part of the
        /// map image from TopLeft at Magnification, the graticule lines every GratLineDist degrees
        /// and the calibration points as ShowGraticule asks, the landmarks, or the empty message
        /// when there is no map; then the frame, and OnDataRendered may draw over it all.
        /// </summary>
        internal void ConstructInternalMapImg()
        {
            int w = Math.Max(this.Width, 0), h = Math.Max(this.Height, 0);
            if (this.AuxBmp.Width != w)
                this.AuxBmp.Width = w;
            if (this.AuxBmp.Height != h)
                this.AuxBmp.Height = h;
            TCanvas cv = this.AuxBmp.Canvas;
            cv.Pen.Mode = TPenMode.pmCopy;
            cv.Pen.Style = TPenStyle.psSolid;
            cv.Pen.Width = 1;
            cv.Brush.Style = TBrushStyle.bsSolid;
            cv.Brush.Color = this.FColorBakGnd;
            cv.FillRect(new TRect { Left = 0, Top = 0, Right = w, Bottom = h });
            if (this.FMapImgWidth > 0 && this.FMapImgHeight > 0)
            {
                this.DrawMapImage(cv, w, h);
                if ((this.FShowGrat == TShowGrat.sgLines || this.FShowGrat == TShowGrat.sgPointsAndLines) && this.FGratLineDist > 0.0)
                    this.DrawGraticule(cv, w, h);
                if (this.FShowGrat == TShowGrat.sgPoints || this.FShowGrat == TShowGrat.sgPointsAndLines)
                {
                    for (int i = 0; i < this.FCalibData.NumCalQuads; i++)
                        DrawCrossMarker(this, this.MapImageToControl(Borland.Vcl.Units.Types.Point(this.FCalibData.CalQuads[i].MapX, this.FCalibData.CalQuads[i].MapY)));
                    for (int i = 0; i < this.FCalibData.NumCalLines; i++)
                        for (int j = 0; j < this.FCalibData.CalLines[i].NumPoints; j++)
                            DrawCrossMarker(this, this.MapImageToControl(Borland.Vcl.Units.Types.Point(
                                (int)Math.Round(this.FCalibData.CalLines[i].CalPoints[j].X), (int)Math.Round(this.FCalibData.CalLines[i].CalPoints[j].Y))));
                }
                this.DrawLandMarks(cv, w, h);
            }
            else
            {
                cv.Font = this.Font;
                cv.Brush.Style = TBrushStyle.bsClear;
                cv.TextOut((w - cv.TextWidth(this.FEmptyMsg)) / 2, (h - cv.TextHeight(this.FEmptyMsg)) / 2, this.FEmptyMsg);
                cv.Brush.Style = TBrushStyle.bsSolid;
            }
            BelsaRel.Units.BelsaRel.DrawFrame(cv, this.FFrameStyle, 0, 0, w - 1, h - 1, this.FColWhiteLine, TColor.clSilver, this.FColGrayLine, this.FColBlackLine, this.FFrameColor);
            if (this.FOnDataRendered != null)
                this.FOnDataRendered(this, cv);
        }

        /// <summary>
        /// Draws the map image scaled by the magnification (averaging the pixels when shrinking if
        /// AntiAlias is set). Below CacheMagLimit the whole image is scaled once into FImgCache,
        /// which serves until the magnification, the anti-aliasing or the image changes.
        /// </summary>
        private void DrawMapImage(TCanvas cv, int w, int h)
        {
            int mode = this.FAntiAlias ? WinU.HALFTONE : WinU.COLORONCOLOR;
            if (this.FMagnify < this.FCacheMagLimit)
            {
                if (this.FCacheMag != this.FMagnify || this.FCacheAA != this.FAntiAlias)
                {
                    this.FImgCache.Width = Math.Max(1, (int)Math.Round(this.FMapImgWidth * this.FMagnify));
                    this.FImgCache.Height = Math.Max(1, (int)Math.Round(this.FMapImgHeight * this.FMagnify));
                    WinU.SetStretchBltMode(this.FImgCache.Canvas.Handle, mode);
                    WinU.StretchBlt(this.FImgCache.Canvas.Handle, 0, 0, this.FImgCache.Width, this.FImgCache.Height,
                        this.GrafBmp.Canvas.Handle, 0, 0, this.FMapImgWidth, this.FMapImgHeight, WinU.SRCCOPY);
                    this.FCacheMag = this.FMagnify;
                    this.FCacheAA = this.FAntiAlias;
                }
                int x0 = (int)Math.Round(this.FTopLeft.X * this.FMagnify), y0 = (int)Math.Round(this.FTopLeft.Y * this.FMagnify);
                cv.CopyMode = (int)WinU.SRCCOPY;
                cv.CopyRect(new TRect { Left = 0, Top = 0, Right = w, Bottom = h }, this.FImgCache.Canvas,
                    new TRect { Left = x0, Top = y0, Right = x0 + w, Bottom = y0 + h });
            }
            else
            {
                WinU.SetStretchBltMode(cv.Handle, mode);
                WinU.StretchBlt(cv.Handle, 0, 0, w, h, this.GrafBmp.Canvas.Handle, this.FTopLeft.X, this.FTopLeft.Y,
                    (int)Math.Round(w / this.FMagnify), (int)Math.Round(h / this.FMagnify), WinU.SRCCOPY);
            }
        }

        /// <summary>
        /// Draws the parallels and meridians at multiples of GratLineDist that cross the window,
        /// each as a polyline of 32 calibrated steps; nothing when the window is not calibrated.
        /// </summary>
        private void DrawGraticule(TCanvas cv, int w, int h)
        {
            double latLo = double.MaxValue, latHi = double.MinValue, lonLo = double.MaxValue, lonHi = double.MinValue;
            bool valid = false;
            for (int i = 0; i <= 2; i++)
                for (int j = 0; j <= 2; j++)
                {
                    TPoint p = this.ControlToMapImage(Borland.Vcl.Units.Types.Point(i * w / 2, j * h / 2));
                    double lat = this.CalcLatitude(p.X, p.Y, ref valid);
                    if (!valid)
                        return;
                    double lon = this.CalcLongitude(p.X, p.Y, ref valid);
                    if (!valid)
                        return;
                    latLo = Math.Min(latLo, lat);
                    latHi = Math.Max(latHi, lat);
                    lonLo = Math.Min(lonLo, lon);
                    lonHi = Math.Max(lonHi, lon);
                }
            double d = this.FGratLineDist;
            cv.Pen.Color = this.FColorGratLine;
            for (double lat = Math.Ceiling(latLo / d) * d; lat <= latHi; lat += d)
                this.DrawGeoLine(cv, lat, lonLo, lat, lonHi);
            for (double lon = Math.Ceiling(lonLo / d) * d; lon <= lonHi; lon += d)
                this.DrawGeoLine(cv, latLo, lon, latHi, lon);
        }

        private void DrawGeoLine(TCanvas cv, double lat0, double lon0, double lat1, double lon1)
        {
            int px = 0, py = 0;
            bool first = true;
            for (int k = 0; k <= 32; k++)
            {
                if (!this.CalcPixelCoords(lat0 + (lat1 - lat0) * k / 32.0, lon0 + (lon1 - lon0) * k / 32.0, ref px, ref py))
                {
                    first = true;
                    continue;
                }
                TPoint p = this.MapImageToControl(Borland.Vcl.Units.Types.Point(px, py));
                if (first)
                    cv.MoveTo(p.X, p.Y);
                else
                    cv.LineTo(p.X, p.Y);
                first = false;
            }
        }

        /// <summary>
        /// Draws the landmarks of the visible classes that lie in the window with their symbols
        /// (the highlighted one in the highlight colours); OnDrawLandmark may draw one itself. Above
        /// LMRandomDisplayThreshold landmarks, a random sample of about that many is drawn (the
        /// same on each repaint).
        /// </summary>
        private void DrawLandMarks(TCanvas cv, int w, int h)
        {
            Random rnd = new Random(this.FNumLandMarks);
            double keep = this.FNumLandMarks > this.FLMRandSampleLimit ? (double)this.FLMRandSampleLimit / this.FNumLandMarks : 1.0;
            int px = 0, py = 0;
            for (int i = 1; i <= this.FNumLandMarks; i++)
            {
                TLandMark lm = this.FLandMarks[i - 1];
                if (!this.FLMClassVisible[lm.ClassFlag] || (keep < 1.0 && i != this.FHighLM && rnd.NextDouble() >= keep))
                    continue;
                if (!this.CalcPixelCoords(lm.Latitude, lm.Longitude, ref px, ref py))
                    continue;
                TPoint p = this.MapImageToControl(Borland.Vcl.Units.Types.Point(px, py));
                TSymbolProps s = lm.SymbolProps;
                int m = Math.Abs(s.Size) + Math.Abs(s.Length) + 2;
                if (p.X < -m || p.Y < -m || p.X > w + m || p.Y > h + m)
                    continue;
                bool handled = false;
                if (this.FOnDrawLandmark != null)
                    this.FOnDrawLandmark(this, ref handled, cv, p, lm);
                if (handled)
                    continue;
                if (i == this.FHighLM)
                {
                    s.FGColor = this.FHighLMColFG;
                    s.BGColor = this.FHighLMColBG;
                    s.Transparent = this.FHighLMTrans;
                }
                Unit.DrawLandMarkSymbolOnCanvas(cv, p.X, p.Y, s.Kind, s.FGColor, s.BGColor, s.Size, s.Direction, s.Length, s.Transparent);
                cv.Brush.Style = TBrushStyle.bsSolid;
            }
        }

        /// <summary>
        /// Fits the graticule model of cmParabolicIp: one row of FGratMat per graticule line with
        /// at least 3 points: the kind (0 meridian, 1 parallel), the value in degrees and the
        /// parabola c0 + c1*t + c2*t^2 through its points (a parallel's y over x, a meridian's x
        /// over y). No such line leaves one zero row. False when a fit gives no finite parabola.
        /// </summary>
        internal bool RecalcGratMat()
        {
            int rows = 0, r = 0;
            bool result = true;
            for (int i = 0; i < this.FCalibData.NumCalLines; i++)
                if (this.FCalibData.CalLines[i].NumPoints >= 3)
                    rows++;
            this.FGratMat.Resize(5, Math.Max(rows, 1));
            this.FGratMat.Fill(0.0);
            CytaRa.TCurveFit cf = new CytaRa.TCurveFit(null);
            for (int i = 0; i < this.FCalibData.NumCalLines; i++)
            {
                TCalibLine cl = this.FCalibData.CalLines[i];
                if (cl.NumPoints < 3)
                    continue;
                double c0 = 0.0, c1 = 0.0, c2 = 0.0, q = 0.0;
                cf.Init();
                for (int j = 0; j < cl.NumPoints; j++)
                {
                    if (cl.LineType == TGratLineKind.gtlParallel)
                        cf.EnterStatValue(cl.CalPoints[j].X, cl.CalPoints[j].Y);
                    else
                        cf.EnterStatValue(cl.CalPoints[j].Y, cl.CalPoints[j].X);
                }
                cf.CalcParabolFit(ref c0, ref c1, ref c2, ref q);
                r++;
                this.FGratMat[1, r] = (int)cl.LineType;
                this.FGratMat[2, r] = cl.LineValue;
                this.FGratMat[3, r] = c0;
                this.FGratMat[4, r] = c1;
                this.FGratMat[5, r] = c2;
                result = result && double.IsFinite(c0 + c1 + c2);
            }
            cf.Free();
            return result;
        }

        /// <summary>
        /// Adds a point (map pixels) of the graticule line of kind LineType and value LineValue
        /// (cmParabolicIp only): to that line when it is there, else to a new line. False when the
        /// line is full (MAXCALPOINTS) or no new line fits (MAXCALLINES).
        /// </summary>
        public bool AddCalibPoint(TGratLineKind LineType, double LineValue, double PixPosX, double PixPosY)
        {
            if (this.FCalibModel != TCalibModel.cmParabolicIp)
                throw new EEvviTixError(string.Concat("Component \"", this.Name, "\": current calibration model does not support this version of AddCalibPoint"));
            bool result = false;
            int i = 0;
            while (i < this.FCalibData.NumCalLines && !(this.FCalibData.CalLines[i].LineType == LineType && this.FCalibData.CalLines[i].LineValue == LineValue))
                i++;
            if (i == this.FCalibData.NumCalLines && i < Unit.MAXCALLINES)
            {
                this.FCalibData.NumCalLines++;
                this.FCalibData.CalLines[i].LineType = LineType;
                this.FCalibData.CalLines[i].LineValue = LineValue;
                this.FCalibData.CalLines[i].NumPoints = 0;
            }
            if (i < this.FCalibData.NumCalLines && this.FCalibData.CalLines[i].NumPoints < Unit.MAXCALPOINTS)
            {
                this.FCalibData.CalLines[i].CalPoints[this.FCalibData.CalLines[i].NumPoints].X = PixPosX;
                this.FCalibData.CalLines[i].CalPoints[this.FCalibData.CalLines[i].NumPoints].Y = PixPosY;
                this.FCalibData.CalLines[i].NumPoints++;
                this.RecalcGratMat();
                this.CalcExtentsAndResolution();
                result = true;
            }
            this.Paint();
            return result;
        }

        /// <summary>
        /// Replaces landmark i (1..NumLandMarks); i = NumLandMarks + 1 adds one (up to 1000
        /// landmarks), which OnLandMarkAction may veto. Other indices are ignored.
        /// </summary>
        internal void SetLandMarkData(int i, TLandMark Value)
        {
            if (i >= 1 && i <= this.FNumLandMarks)
                this.FLandMarks[i - 1] = Value;
            else if (i != this.FNumLandMarks + 1 || !this.AddLandMark(Value))
                return;
            this.Paint();
        }

        private bool AddLandMark(TLandMark Value)
        {
            bool allowed = this.FNumLandMarks < this.FLandMarks.Length;
            if (allowed && this.FOnLMAction != null)
                this.FOnLMAction(this, ref allowed, TLandMarkAction.lmaAdd, Value);
            if (allowed)
                this.FLandMarks[this.FNumLandMarks++] = Value;
            return allowed;
        }

        /// <summary>
        /// Adds the landmarks of the block with id DataID (any block when DataID is empty):
        /// &lt;sdlcsuitelandmarks id="..."&gt;, one &lt;landmark lat="..." lon="..." height="..."
        /// class="..." tag="..." kind="..." size="..." fgcolor="..." bgcolor="..." transparent="..."
        /// direction="..." length="..."/&gt; a landmark (absent attributes as LandMarkDefault),
        /// &lt;/sdlcsuitelandmarks&gt;. False when no such block is found.
        /// </summary>
        internal bool ReadLandMarksFromOpenXMLFile(ref Borland.Delphi.Text InFile, string DataID)
        {
            string attrib = "", contents = "";
            if (Unit.FindBlockHeader(InFile, TGeoXmlTag.xmlLMbegin, DataID) == null)
                return false;
            while ((TGeoXmlTag)SDL_streams.Units.SDL_streams.ReadNextTagInTextFile(InFile, Unit.xmlTagIds, ref attrib, ref contents) == TGeoXmlTag.xmlLandmark)
            {
                TLandMark lm = this.FDefaultLM;
                lm.Latitude = Unit.FloatAttrib(attrib, "lat", lm.Latitude);
                lm.Longitude = Unit.FloatAttrib(attrib, "lon", lm.Longitude);
                lm.Height = Unit.FloatAttrib(attrib, "height", lm.Height);
                lm.ClassFlag = (byte)Unit.IntAttrib(attrib, "class", lm.ClassFlag);
                lm.Tag = Unit.IntAttrib(attrib, "tag", lm.Tag);
                Unit.ReadSymbolProps(attrib, ref lm.SymbolProps);
                this.AddLandMark(lm);
            }
            this.Paint();
            return true;
        }
    }
}
