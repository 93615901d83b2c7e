/*
 * A map-viewing control that keeps the full map image in GrafBmp and shows part of it through a
 * view defined by FTopLeft (the map pixel at the control's upper-left corner) and FMagnify
 * (control pixels per map pixel). Paint calls ConstructInternalMapImg and then copies the
 * control-sized region of AuxBmp onto the canvas. Most setters store a value and repaint at once,
 * unless SuppressPaint holds repaints back. The mouse handlers pan, zoom by dragging or zoom to a
 * window; they also record click positions in map pixels, draw XOR rubber bands and boxes, and
 * push views into a 16-slot ring buffer used by ZoomHistory. Calibration data is parsed from an
 * XML block chosen by id, after which parabolic, biquadratic, conic and Miller parameter sets are
 * fitted. CalcLatitude, CalcLongitude and CalcPixelCoords then dispatch on FCalibModel to one of
 * those sets.
 */
using System;
using Borland.Vcl;
using BelsaRel;
using QuameRa;
using ZenlaVex;
using GarveVan;

namespace EvviTix
{
    /// <summary>
    /// Renders a map image with graticule overlays and landmark display.
    /// 
    /// The viewpoint can be freely moved with the mouse using pan, window
    /// zoom and zoom in/out operations. Use ZoomHistory to step back in the
    /// navigation history.
    /// 
    /// If calibration data has been loaded, map pixel positions can be
    /// converted to latitude and longitude, see: CalcLatitude, CalcLongitude,
    /// CalcPixelCoords.
    /// 
    /// Locations can also be identified by associating landmarks to image
    /// pixel coordinates.
    /// 
    /// Coordinates may be specified with help of either lines of constant
    /// latitude or constant longitude, represented as vectors of graticule points,
    /// or with individual calibration points.
    /// 
    /// The supported map image file formats are BMP and JPEG.
    /// </summary>
    public partial class TGeoMap : TCustomControl
    {
        /// <summary>
        /// Off-screen bitmap that follows the map image size. Paint copies its upper-left region of
        /// control size onto the canvas, DrawCrossMarker draws on it and CopyToClipboard reads from
        /// it.
        /// </summary>
        internal TBitmap AuxBmp;

        /// <summary>
        /// Set by Destroy after the bitmaps and the matrix have been freed, so a second Destroy
        /// call does nothing.
        /// </summary>
        private bool Disposed_;

        /// <summary>
        /// Cache for the current magnification.
        /// </summary>
        internal TBitmap FImgCache;

        /// <summary>
        /// Current magnification. Valid only, if <see cref="CacheMagLimit"/> &lt; current magnification.
        /// </summary>
        internal double FCacheMag;

        /// <summary>
        /// Image content valid for current Antialiasing state.
        /// </summary>
        internal bool FCacheAA;

        /// <summary>
        /// Image contained in cache bitmap is valid for magnifications above this lower limit.
        /// </summary>
        internal double FCacheMagLimit;

        /// <summary>
        /// Number of landmarks in use. Landmark indices run from 1 to this value, while FLandMarks
        /// has 1000 slots after every ResizeLandMarkArray call.
        /// </summary>
        internal int FNumLandMarks;

        internal TLandMark[] FLandMarks;

        /// <summary>
        /// Template landmark filled in by the constructor (a blue cross of size 7 on white, not
        /// transparent) and exposed through LandMarkDefault.
        /// </summary>
        internal TLandMark FDefaultLM;

        internal TColor FColorBakGnd;

        internal TFrameStyle FFrameStyle;

        internal TColor FFrameColor;

        internal TColor FColorGratLine;

        internal TColor FColorGratPoints;

        internal TColor FColBlackLine;

        internal TColor FColGrayLine;

        internal TColor FColWhiteLine;

        internal string FEmptyMsg;

        internal bool FLButtonWasDown;

        /// <summary>
        /// One visibility flag per landmark class. It has 256 entries, so every byte index passed
        /// to the class visibility accessors is in range.
        /// </summary>
        internal bool[] FLMClassVisible;

        /// <summary>
        /// Landmark count threshold exposed as LMRandomDisplayThreshold. The constructor sets it to
        /// 20000, and SetRandSampleLimit accepts only values above 1000.
        /// </summary>
        internal int FLMRandSampleLimit;

        /// <summary>
        /// Holds the name the caller asked for, even when OnMapImageRequest substituted another
        /// file for loading. It is '$unknown$' after a bitmap is assigned directly and empty when
        /// no file was found.
        /// </summary>
        internal string FMapImgName;

        /// <summary>
        /// Image width and height in map pixels, zero when no file was found. PanMapToFillWindow
        /// clamps against them, and CalcConicCalibration starts its apex search at their centre.
        /// </summary>
        internal int FMapImgWidth;

        internal int FMapImgHeight;

        /// <summary>
        /// Full-resolution map image. SetMapImgName and SetMapBitMap reject images with more than
        /// 3,000,000 pixels after loading into it.
        /// </summary>
        internal TBitmap GrafBmp;

        /// <summary>
        /// Control pixels per map pixel. SetMagnification, drag zoom and window zoom keep it within
        /// 0.5 to 2.0; for example, 2.0 shows each map pixel as a 2 x 2 block.
        /// </summary>
        internal double FMagnify;

        /// <summary>
        /// zsZooming while a zoom window is being dragged in amZoomWindow mode, zsIdle otherwise.
        /// </summary>
        internal TZoomState FZoomState;

        /// <summary>
        /// Progress of a MouseBox request: bsRequested waits for a press, bsDrawing follows the
        /// drag, and bsDone or bsInactive ends the wait loop in MouseBox.
        /// </summary>
        internal TMouseBoxState FMouseBoxState;

        /// <summary>
        /// Control-pixel corners of the mouse box. X1/Y1 come from the press in MouseDown and X2/Y2
        /// from the release in MouseUp.
        /// </summary>
        internal int FMouseBoxX1;

        internal int FMouseBoxX2;

        internal int FMouseBoxY1;

        internal int FMouseBoxY2;

        /// <summary>
        /// Last corner drawn for an XOR rectangle, shared by the mouse box and the zoom window.
        /// Drawing the previous outline once more in XOR mode erases it before the new one is
        /// drawn.
        /// </summary>
        internal int FWindOldCornerX;

        internal int FWindOldCornerY;

        /// <summary>
        /// Control-pixel corner where the zoom-window drag began. MouseUp may swap it with the
        /// release point so that it becomes the upper-left corner.
        /// </summary>
        internal int FWindAnchorX;

        internal int FWindAnchorY;

        internal TShowGrat FShowGrat;

        /// <summary>
        /// Map-image pixel shown at the control's upper-left corner. ControlToMapImage,
        /// MapImageToControl and every pan and zoom computation combine it with FMagnify.
        /// </summary>
        internal TPoint FTopLeft;

        /// <summary>
        /// Chooses which parameter set CalcLatitude, CalcLongitude and CalcPixelCoords use.
        /// AddCalibPoint also refits only the set it names.
        /// </summary>
        internal TCalibModel FCalibModel;

        /// <summary>
        /// Saved copies of a deleted calibration point and graticule line, read by
        /// RestoreLastDeletedCalPoint.
        /// </summary>
        internal TCalQuad FBiQuadOops;

        internal TCalibLine FParaIpOops;

        /// <summary>
        /// RestoreLastDeletedCalPoint acts only while the matching flag is true and clears it
        /// afterwards, so one saved entry is restored at most once.
        /// </summary>
        internal bool FRestoreBiQuadOK;

        internal bool FRestoreParaIpOK;

        /// <summary>
        /// While true, Paint returns without drawing. See SetSuppressPaint for how the pending
        /// repaint is made.
        /// </summary>
        internal bool FSuppressPaint;

        /// <summary>
        /// Mouse-drag should be confined to the map window.
        /// </summary>
        internal bool FConfinePan;

        /// <summary>
        /// Current mouse mode; MouseMove, MouseDown and MouseUp branch on it. MouseBox sets it to
        /// amNone for the duration of a box request and restores it afterwards.
        /// </summary>
        internal TMouseActMode FMouseAction;

        /// <summary>
        /// True between the left click that starts a measure-range rubber band and the one that
        /// ends it.
        /// </summary>
        internal bool FRubberBandOn;

        /// <summary>
        /// Control-pixel start of the current rubber-band segment and the segment end drawn last.
        /// MouseMove draws the old segment again in XOR mode to erase it.
        /// </summary>
        internal int FRubberBAnchorX;

        internal int FRubberBAnchorY;

        internal int FRubberBandOldX;

        internal int FRubberBandOldY;

        internal bool FAntiAlias;

        /// <summary>
        /// Graticule line spacing, which SetGratLineDist keeps within 0 to 60.
        /// </summary>
        internal double FGratLineDist;

        /// <summary>
        /// Map-image pixel position of the latest mouse press of any button, stored by MouseDown
        /// and read by the LastClick properties.
        /// </summary>
        internal int FLastMClickPosX;

        internal int FLastMClickPosY;

        /// <summary>
        /// Calibration set holding graticule lines, calibration points, the four map corners,
        /// resolution, map file name and caption. ReadCalDataIntern and AddCalibPoint fill it.
        /// </summary>
        internal TCalibData FCalibData;

        /// <summary>
        /// Graticule matrix of the parabolic model, as the Calc methods read it. Each row is one
        /// line: column 1 is the kind (0 meridian, 1 parallel), column 2 the line's value, and
        /// columns 3 to 5 the coefficients c3 + c4*t + c5*t^2 of its curve.
        /// </summary>
        internal TMatrix FGratMat;

        /// <summary>
        /// Biquadratic coefficients for coordinates to pixels. Row 0 gives x and row 1 gives y,
        /// each as c0 + c1*Lat + c2*Long + c3*Lat^2 + c4*Lat*Long + c5*Long^2.
        /// </summary>
        internal double[,] FCalParsSPPL;

        /// <summary>
        /// Biquadratic coefficients for pixels to coordinates. Row 0 gives latitude and row 1
        /// longitude, each as c0 + c1*x + c2*y + c3*x^2 + c4*x*y + c5*y^2.
        /// </summary>
        internal double[,] FCalParsPLSP;

        /// <summary>
        /// Miller fit. Row 0 holds factor and offset of y against ln(tan(pi/4 + 0.4*lat)), and row
        /// 1 holds factor and offset of x against longitude in radians. A zero factor makes
        /// CalcLatitude or CalcLongitude report invalid.
        /// </summary>
        internal double[,] FMillercylPar;

        /// <summary>
        /// Conic fit. [0] and [1] are the apex in map pixels, [2] and [3] the latitude factor and
        /// offset over distance from the apex, and [4] and [5] the longitude factor and offset over
        /// atan(dx/dy).
        /// </summary>
        internal double[] FConicPars;

        /// <summary>
        /// Highlighted landmark
        /// </summary>
        internal int FHighLM;

        /// <summary>
        /// Colours and transparency of the highlighted landmark, set together by
        /// SetHighLightProperties.
        /// </summary>
        internal TColor FHighLMColFG;

        internal TColor FHighLMColBG;

        internal bool FHighLMTrans;

        /// <summary>
        /// FTopLeft at the start of a pan drag. Each move computes the view from this and the mouse
        /// anchor rather than from the previous move, so rounding errors do not add up over a long
        /// drag.
        /// </summary>
        internal int FTopLeftXAnchor;

        internal int FTopLeftYAnchor;

        /// <summary>
        /// Optional handlers, one delegate each. The event accessors further down replace a handler
        /// rather than combining several.
        /// </summary>
        internal TProgressEvent FOnDataLoading;

        internal TRenderEvent FOnDataRendered;

        internal TDrawLandMarkEvent FOnDrawLandmark;

        internal TMapImgRequestEvent FOnMapImgRequest;

        internal TLandMarkActionEvent FOnLMAction;

        internal TZoomPanEvent FOnZoomPan;

        /// <summary>
        /// Rubber band events
        /// </summary>
        internal TOnRubberBandActionEvent FOnBeginRubberBand;

        internal TOnRubberBandActionEvent FOnContRubberBand;

        internal TOnRubberBandActionEvent FOnEndRubberBand;

        /// <summary>
        /// Ring buffer of 16 view states (left, top and magnification) written by ZoomStateOnStack
        /// and read by ZoomHistory and GetZoomStackEntry.
        /// </summary>
        internal TgmZoomStackEntry[] FZoomStack;

        /// <summary>
        /// 1-based slot that ZoomStateOnStack writes next, wrapping from 16 back to 1, so the
        /// newest stored view sits in slot FZStackPoi - 1.
        /// </summary>
        internal int FZStackPoi;

        /// <summary>
        /// Calibration file name last accepted by SetCalDatName.
        /// </summary>
        internal string FCalDatName;

        /// <summary>
        /// Control-pixel mouse position at the start of a drag. Pan keeps it fixed for the whole
        /// drag, while drag zoom moves it to the cursor after each step.
        /// </summary>
        internal int MouseAnchorX;

        internal int MouseAnchorY;

        #region Property implementations

        internal double GetLastMClickLatitude()
        {
            // Returns 0.0 instead of the computed value when the active model cannot convert the
            // last click position, so callers cannot tell a failed conversion from latitude 0.
            bool valid = false;
            double result;

            result = this.CalcLatitude(this.FLastMClickPosX, this.FLastMClickPosY, ref valid);
            if (valid == false)
                result = 0.0;
            return result;
        }

        /// <summary>
        /// Same as the latitude getter: 0.0 is returned whenever the longitude conversion reports
        /// invalid.
        /// </summary>
        internal double GetLastMClickLongitude()
        {
            bool valid = false;
            double result;

            result = this.CalcLongitude(this.FLastMClickPosX, this.FLastMClickPosY, ref valid);
            if (valid == false)
                result = 0.0;
            return result;
        }

        internal bool GetClassVisibility(byte i)
        {
            return this.FLMClassVisible[i];
        }

        /// <summary>
        /// Landmark indices are 1-based, so i = 1 reads FLandMarks[0]. Index 0 or anything beyond
        /// the 1000 slots fails at the array access; no range check is made against FNumLandMarks.
        /// </summary>
        internal TLandMark GetLandMarkData(int i)
        {
            TLandMark result;

            result = this.FLandMarks[i - 1];
            return result;
        }

        /// <summary>
        /// StackIx 0 gives the newest entry and -1 to -15 give older ones; any other value returns
        /// a default entry. Example: with FZStackPoi = 3, StackIx 0 gives t = 2 (FZoomStack[1]),
        /// and StackIx -2 gives t = 0, which wraps to 16 (FZoomStack[15]).
        /// </summary>
        internal TgmZoomStackEntry GetZoomStackEntry(int StackIx)
        {
            int t;
            TgmZoomStackEntry result;

            result = default(TgmZoomStackEntry);
            if (StackIx <= 0 && StackIx > -16)
            {
                t = this.FZStackPoi + StackIx - 1;
                if (t < 1)
                    t += 16;
                result = this.FZoomStack[t - 1];
            }
            return result;
        }

        /// <summary>
        /// Only amPan counts as allowed, so the amPanX, amPanY and zoom modes all read back as
        /// false.
        /// </summary>
        internal bool GetAllowPan()
        {
            return this.FMouseAction == TMouseActMode.amPan;
        }

        /// <summary>
        /// Clearing the flag sets amNone, which also ends any zoom or measure mode that was active;
        /// setting it always selects two-axis panning.
        /// </summary>
        internal void SetAllowPan(bool value)
        {
            if (value)
                this.FMouseAction = TMouseActMode.amPan;
            else
                this.FMouseAction = TMouseActMode.amNone;
        }

        internal void SetAntiAlias(bool value)
        {
            // Repaints even when the value is unchanged.
            this.FAntiAlias = value;
            this.Paint();
        }

        internal void SetClassVisibility(byte i, bool value)
        {
            // Any byte is a valid class here because the visibility array has 256 entries.
            this.FLMClassVisible[i] = value;
            this.Paint();
        }

        internal void SetFrameStyle(TFrameStyle value)
        {
            if (value != this.FFrameStyle)
            {
                this.FFrameStyle = value;
                this.Paint();
            }
        }

        /// <summary>
        /// Loads a BMP or JPEG map into GrafBmp, sizes AuxBmp to match and resets the view to the
        /// image origin while keeping the magnification.
        /// </summary>
        internal void SetMapImgName(string fname)
        {
            TPicture jpg;
            string ext;
            string s;

            // The requested name is kept in s because OnMapImageRequest may replace fname with a
            // different file to load; FMapImgName receives s, not the loaded path.
            s = fname;
            if (this.FOnMapImgRequest != null)
                this.FOnMapImgRequest(this, ref fname);
            this.FCacheMag = 0.0;
            // A missing file clears the name and dimensions but leaves GrafBmp, AuxBmp and
            // FTopLeft as they were before the call.
            if (Borland.Vcl.Units.SysUtils.FileExists(fname))
            {
                // The extension is compared in lower case, so '.JPG' or '.Jpeg' also match. Any
                // other extension loads nothing, and the checks below then run on whatever GrafBmp
                // already holds.
                ext = Borland.Vcl.Units.SysUtils.LowerCase(Borland.Vcl.Units.SysUtils.ExtractFileExt(fname));
                if (string.CompareOrdinal(ext, ".jpg") == 0 || string.CompareOrdinal(ext, ".jpeg") == 0)
                {
                    // A JPEG is decoded through a temporary TPicture, which reports progress to
                    // OnDataLoading, is assigned into GrafBmp and is freed right after.
                    jpg = new TPicture();
                    jpg.OnProgress = this.FOnDataLoading;
                    jpg.LoadFromFile(fname);
                    this.GrafBmp.Assign(jpg);
                    jpg.Free();
                }

                if (string.CompareOrdinal(ext, ".bmp") == 0)
                {
                    this.GrafBmp.OnProgress = this.FOnDataLoading;
                    this.GrafBmp.LoadFromFile(fname);
                }

                // The size limit is checked after loading. On failure GrafBmp already holds the
                // oversized image, while name, dimensions and AuxBmp keep their old values.
                // Example: 2000 x 1600 = 3,200,000 pixels throws.
                if (this.GrafBmp.Height * this.GrafBmp.Width > 3000000)
                    throw new EEvviTixError(string.Concat("Component \"",
                            this.Name, "\": Cannot use map image, maximum of ", Borland.Vcl.Units.SysUtils.IntToStr(3000000),
                            " pixels exceeded (size of map is ", Borland.Vcl.Units.SysUtils.IntToStr(this.GrafBmp.Width), " x ",
                            Borland.Vcl.Units.SysUtils.IntToStr(this.GrafBmp.Height), ")"));
                this.FMapImgName = s;
                this.FMapImgWidth = this.GrafBmp.Width;
                this.FMapImgHeight = this.GrafBmp.Height;
                // AuxBmp gets the full image size here, so it matches GrafBmp pixel for pixel.
                this.AuxBmp.Height = this.GrafBmp.Height;
                this.AuxBmp.Width = this.GrafBmp.Width;
                // The view jumps back to the image origin; FMagnify is left as it was.
                this.FTopLeft.X = 0;
                this.FTopLeft.Y = 0;
            }
            else
            {
                this.FMapImgName = "";
                this.FMapImgWidth = 0;
                this.FMapImgHeight = 0;
            }

            this.Paint();
        }

        /// <summary>
        /// For internal use.
        /// </summary>
        internal void SetEmptyMsg(string Msg)
        {
            this.FEmptyMsg = Msg;
            this.Paint();
        }

        internal void SetColorBakGnd(TColor color)
        {
            this.FColorBakGnd = color;
            this.Paint();
        }

        internal void SetColorFrame(TColor color)
        {
            this.FFrameColor = color;
            this.Paint();
        }

        internal void SetColorGratLine(TColor color)
        {
            this.FColorGratLine = color;
            this.Paint();
        }

        internal void SetColorGratPoints(TColor color)
        {
            this.FColorGratPoints = color;
            this.Paint();
        }

        /// <summary>
        /// An existing file is loaded with an empty DataID, so the first header block in it is
        /// taken. A missing file leaves calibration data alone and clears the map image name and
        /// dimensions instead.
        /// </summary>
        internal void SetCalDatName(string fname)
        {
            if (Borland.Vcl.Units.SysUtils.FileExists(fname))
            {
                this.FCalDatName = fname;
                this.LoadCalDataFromXML(fname, "");
            }
            else
            {
                this.FMapImgName = "";
                this.FMapImgWidth = 0;
                this.FMapImgHeight = 0;
            }

            this.Paint();
        }

        /// <summary>
        /// Example: 75 becomes 60 and -3 becomes 0 before being stored and repainted.
        /// </summary>
        internal void SetGratLineDist(double value)
        {
            if (value < 0.0)
                value = 0.0;
            if (value > 60.0)
                value = 60.0;
            this.FGratLineDist = value;
            this.Paint();
        }

        internal void SetShowGrat(TShowGrat mode)
        {
            if (this.FShowGrat != mode)
            {
                this.FShowGrat = mode;
                this.Paint();
            }
        }

        /// <summary>
        /// Must be set to True duing concurrent data update.
        /// </summary>
        internal void SetSuppressPaint(bool value)
        {
            // Repaints only on the change from true to false, so all changes made while suppressed
            // appear in a single repaint.
            if (this.FSuppressPaint != value)
            {
                this.FSuppressPaint = value;
                if (value == false)
                    this.Paint();
            }
        }

        internal void SetRandSampleLimit(int value)
        {
            // Values of 1000 or below are ignored without error, as is a repeat of the current
            // value.
            if (value > 1000 && this.FLMRandSampleLimit != value)
            {
                this.FLMRandSampleLimit = value;
                this.Paint();
            }
        }

        internal void SetTopLeft(TPoint TL)
        {
            this.FTopLeft = TL;
            this.Paint();
        }

        internal void SetMagnification(double Scl)
        {
            // Values outside 0.5 to 2.0 throw and leave FMagnify unchanged. Nothing is clamped
            // here, unlike the mouse zoom paths, which clamp before throwing.
            if (Scl < 0.5)
                throw new BelsaRel.ESDLError(EvviTix.Units.EvviTix.GetLightEdMsg(
                                    "Magnification factor too low"));
            if (Scl > 2.0)
                throw new BelsaRel.ESDLError(EvviTix.Units.EvviTix.GetLightEdMsg(
                                    "Magnification factor too high"));
            this.FMagnify = Scl;
            this.Paint();
        }

        internal void SetMapBitMap(TBitmap value)
        {
            // Works like loading an image file, with these differences: the size check runs after
            // the copy, the name becomes '$unknown$' and OnMapImageRequest is not raised.
            this.FCacheMag = 0.0;
            this.GrafBmp.Assign(value);
            if (this.GrafBmp.Height * this.GrafBmp.Width > 3000000)
                throw new EEvviTixError(string.Concat("Component \"",
                        this.Name, "\": Cannot use map image, maximum of ",
                        Borland.Vcl.Units.SysUtils.IntToStr(3000000),
                        " pixels exceeded (size of map is ", Borland.Vcl.Units.SysUtils.IntToStr(this.GrafBmp.Width), " x ",
                        Borland.Vcl.Units.SysUtils.IntToStr(this.GrafBmp.Height), ")"));
            this.FMapImgName = "$unknown$";
            this.FMapImgWidth = this.GrafBmp.Width;
            this.FMapImgHeight = this.GrafBmp.Height;
            this.AuxBmp.Height = this.GrafBmp.Height;
            this.AuxBmp.Width = this.GrafBmp.Width;
            this.FTopLeft.X = 0;
            this.FTopLeft.Y = 0;
            this.Paint();
        }

        internal void SetHighLM(int value)
        {
            // Out-of-range values become 0, the constructor's starting value; landmark values run
            // from 1 to FNumLandMarks.
            if (value < 0 || value > this.FNumLandMarks)
                value = 0;
            if (value != this.FHighLM)
            {
                this.FHighLM = value;
                this.Paint();
            }
        }

        /// <summary>
        /// RecalcCalibration refits and repaints every model, not only the one selected.
        /// </summary>
        internal void SetCalibModel(TCalibModel value)
        {
            this.FCalibModel = value;
            this.RecalcCalibration();
        }

        /// <summary>
        /// Enabling pulls FTopLeft back inside the image at once but does not repaint; disabling
        /// leaves the view as it is.
        /// </summary>
        internal void SetConfinePan(bool value)
        {
            this.FConfinePan = value;
            if (this.FConfinePan)
                this.PanMapToFillWindow();
        }

        /// <summary>
        /// Clamped to 0 through 2/3. The repaint happens only when the current magnification is
        /// below 2/3.
        /// </summary>
        internal void SetCacheMagLimit(double value)
        {
            if (value < 0.0)
                value = 0.0;
            if (value > 2.0 / 3.0)
                value = 2.0 / 3.0;
            this.FCacheMagLimit = value;
            if (this.FMagnify < 2.0 / 3.0)
                this.Paint();
        }

        /// <summary>
        /// Stores current zoom state in history buffer.
        /// </summary>
        internal void ZoomStateOnStack()
        {
            // Nothing is stored while csLoading is set. Otherwise the view goes into slot
            // FZStackPoi and the pointer advances, so after 16 pushes the oldest entry is
            // overwritten. Example: pointer 16 writes slot 16 and wraps to 1.
            if ((Borland.Vcl.TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0)
            {
                this.FZoomStack[this.FZStackPoi - 1].Left = this.FTopLeft.X;
                this.FZoomStack[this.FZStackPoi - 1].Top = this.FTopLeft.Y;
                this.FZoomStack[this.FZStackPoi - 1].MagF = this.FMagnify;
                this.FZStackPoi++;
                if (this.FZStackPoi > 16)
                    this.FZStackPoi = 1;
            }
        }

#endregion

        // ---------------------------------------------------------------------

        /// <summary>
        /// Returns a substring with 1-based index; out of range parts are ignored.
        /// </summary>
        private static string CopyStr(string s, int index, int count)
        {
            // Example: CopyStr("abcdef", 3, 10) clamps the count to 4 and returns "cdef". An index
            // below 1 is treated as 1, and an index past the end gives an empty string.
            if (string.IsNullOrEmpty(s) || count <= 0)
                return "";
            if (index < 1)
                index = 1;
            if (index > s.Length)
                return "";
            if (count > s.Length - index + 1)
                count = s.Length - index + 1;
            return s.Substring(index - 1, count);
        }

        /// <summary>
        /// Removes characters with 1-based index; out of range parts are ignored.
        /// </summary>
        private static string DeleteStr(string s, int index, int count)
        {
            // Example: DeleteStr("[1,2][3,4]", 1, 5) removes "[1,2]" and leaves "[3,4]". An index
            // outside 1..Length, or a non-positive count, returns s unchanged.
            if (string.IsNullOrEmpty(s) || index < 1 || index > s.Length || count <= 0)
                return s;
            if (count > s.Length - index + 1)
                count = s.Length - index + 1;
            return s.Remove(index - 1, count);
        }

        /// <summary>
        /// Allocates the landmark buffer, keeping existing entries.
        /// </summary>
        private void ResizeLandMarkArray()
        {
            // Always ends with exactly 1000 slots: up to 1000 existing entries are copied across
            // and the rest are initialised. Any exception during this is reported as insufficient
            // memory with the component name.
            try
            {
                TLandMark[] newMarks = new TLandMark[1000];
                int n = 0;
                if (this.FLandMarks != null)
                {
                    n = this.FLandMarks.Length;
                    if (n > 1000)
                        n = 1000;
                    if (n > 0)
                        Array.Copy(this.FLandMarks, newMarks, n);
                }
                for (int k = n; k < 1000; k++)
                    newMarks[k].__Initialize__();
                this.FLandMarks = newMarks;
            }
            catch (System.Exception)
            {
                throw new EEvviTixError(string.Concat("Component \"", this.Name, "\": insufficient memory"));
            }
        }

        /// <summary>
        /// <para>
        /// Reads calibration data from either the currently open XML text file or 
        /// from a stream. If DataID is not empty, then a tag must be present
        /// with an id attribute matching DataID exactly. 
        /// </para>
        /// <para>The map image named in the data is loaded as well.</para>
        /// </summary>
        internal bool ReadCalDataIntern(bool SrcIsFile, Borland.Delphi.Text InFile, TStream InStream, string DataID)
        {
            string tag = "";
            string attrib = "";
            int i;
            bool hasTag;
            TGeoXmlTag xmlResult;
            bool result = false;
            string s;
            string sLC;
            string model;
            string fieldId;
            int p, q, px, py, numPoints;
            double num;
            TCoords add = new TCoords();
            bool streamEnd = false;
            bool done;

            // The id is lowered once because fieldId is cut from the lowered line, which makes the
            // id comparison case-insensitive.
            DataID = Borland.Vcl.Units.SysUtils.LowerCase(DataID);

            // Phase one scans line by line for a header. The line must contain both the opening of
            // the first tag id and a second fixed marker string; both have to be on the same line.
            do
            {
                if (SrcIsFile)
                {
                    // For a file, ReadWideString takes the line's text and ReadLn moves to the
                    // next line. For a stream, ReadLnStream returns one line and reports the end
                    // through streamEnd.
                    s = InFile.ReadWideString();
                    InFile.ReadLn();
                }
                else
                {
                    s = EvviTix.Units.EvviTix.ReadLnStream(InStream, ref streamEnd, 0);
                }

                sLC = Borland.Vcl.Units.SysUtils.LowerCase(s);
                p = Borland.Delphi.Units.System.Pos("<" + EvviTix.Units.EvviTix.xmlTagIds[0], sLC);
                hasTag = p > 0;
                if (hasTag)
                {
                    hasTag = Borland.Delphi.Units.System.Pos("sdlcsuite", sLC) > 0;
                }

                if (hasTag)
                {
                    // test id tag against required data id
                    fieldId = "";
                    // The copy starts four characters after 'id="', so it begins at the value. Its
                    // end is the position q returned by NumberedPos for the quote search from i,
                    // and the result is trimmed.
                    i = Borland.Delphi.Units.System.Pos("id=\"", sLC);
                    if (i > 0)
                    {
                        q = EvviTix.Units.EvviTix.NumberedPos("\"", sLC, i, 2, false);
                        fieldId = EvviTix.Units.EvviTix.StripLTBlanks(CopyStr(sLC, i + 4, q - i - 4));
                    }

                    // A header whose id differs from a non-empty DataID is skipped and scanning
                    // continues. The model, map and caption are assigned only from the header read.
                    if (string.IsNullOrEmpty(DataID) == false && string.CompareOrdinal(fieldId, DataID) != 0)
                        hasTag = false;
                }

                if (hasTag)
                {
                    // load calibration model type
                    this.FCalibModel = TCalibModel.cmBiquadraticPn;
                    // The model stays cmBiquadraticPn, set just above, when the attribute is
                    // absent or names none of the three other models.
                    i = Borland.Delphi.Units.System.Pos("model=\"", sLC);
                    if (i > 0)
                    {
                        q = EvviTix.Units.EvviTix.NumberedPos("\"", sLC, i, 2, false);
                        model = Borland.Vcl.Units.SysUtils.LowerCase(EvviTix.Units.EvviTix.StripLTBlanks(CopyStr(sLC, i + 7, q - i - 7)));
                        if (string.CompareOrdinal(model, "conicconformal") == 0)
                        {
                            this.FCalibModel = TCalibModel.cmConicConformal;
                        }

                        if (string.CompareOrdinal(model, "millercylindrical") == 0)
                        {
                            this.FCalibModel = TCalibModel.cmMillerCylindrical;
                        }

                        if (string.CompareOrdinal(model, "parabolicip") == 0)
                        {
                            this.FCalibModel = TCalibModel.cmParabolicIp;
                        }
                    }

                    // load map image file name
                    this.FCalibData.MapFName = "";
                    // The map name is cut from the lowered line, so it reaches SetMapImgName in
                    // lower case. Only the caption below is copied from the original s, keeping
                    // its case.
                    i = Borland.Delphi.Units.System.Pos("map=\"", sLC);
                    if (i > 0)
                    {
                        q = EvviTix.Units.EvviTix.NumberedPos("\"", sLC, i, 2, false);
                        this.FCalibData.MapFName = EvviTix.Units.EvviTix.StripLTBlanks(CopyStr(sLC, i + 5, q - i - 5));
                    }

                    // load data caption
                    this.FCalibData.Caption = "";
                    i = Borland.Delphi.Units.System.Pos("caption=\"", sLC);
                    if (i > 0)
                    {
                        q = EvviTix.Units.EvviTix.NumberedPos("\"", sLC, i, 2, false);
                        this.FCalibData.Caption = EvviTix.Units.EvviTix.StripLTBlanks(CopyStr(s, i + 9, q - i - 9));
                    }
                }

                // The loop ends at the first accepted header or at the end of input. Without a
                // header nothing below runs, no calibration data is cleared, and the method
                // returns false.
                if (SrcIsFile)
                    done = hasTag || InFile.Eof();
                else
                    done = hasTag || streamEnd;
            }
            while (!done);

            if (hasTag)
            {
                // Existing calibration is cleared only now, after a matching header was found.
                // ClearCalibData also repaints, which runs before any new data arrives.
                this.ClearCalibData();

                // read data arrays
                xmlResult = TGeoXmlTag.xmlGeoMapBegin;
                // Phase two reads tags until the block's end tag or an unreadable tag. Each
                // recognised tag fills one part of FCalibData, and unrecognised tags are skipped
                // by the switch.
                while (xmlResult != TGeoXmlTag.xmlGeoMapEnd && xmlResult != TGeoXmlTag.xmlInvalid)
                {
                    if (SrcIsFile)
                    {
                        xmlResult = (TGeoXmlTag)SDL_streams.Units.SDL_streams.ReadNextTagInTextFile(
                            InFile, EvviTix.Units.EvviTix.xmlTagIds, ref attrib, ref tag);
                    }
                    else
                    {
                        xmlResult = (TGeoXmlTag)SDL_streams.Units.SDL_streams.ReadNextTagInStream(
                            InStream, EvviTix.Units.EvviTix.xmlTagIds, ref attrib, ref tag);
                    }

                    switch (xmlResult)
                    {
                        case TGeoXmlTag.xmlGeoMapCalLine:
                            // The slot is claimed by raising NumCalLines before its fields are
                            // parsed. The attribute offsets 6, 7 and 9 used below step over
                            // type=", value=" and npoints=" to reach each value.
                            if (this.FCalibData.NumCalLines >= this.FCalibData.CalLines.Length)
                                throw new EEvviTixError(string.Concat("Component \"",
                                            this.Name, "\": too many graticule lines"));
                            this.FCalibData.NumCalLines++;

                            p = Borland.Delphi.Units.System.Pos("type=\"", attrib) + 6;
                            q = EvviTix.Units.EvviTix.NumberedPos("\"", attrib, p, 1, true);
                            sLC = Borland.Vcl.Units.SysUtils.LowerCase(CopyStr(attrib, p, q - p));
                            // The type is matched in lower case. Anything other than parallel or
                            // meridian throws and aborts the whole load.
                            if (string.CompareOrdinal(sLC, "parallel") == 0)
                            {
                                this.FCalibData.CalLines[this.FCalibData.NumCalLines - 1].LineType = TGratLineKind.gtlParallel;
                            }
                            else if (string.CompareOrdinal(sLC, "meridian") == 0)
                            {
                                this.FCalibData.CalLines[this.FCalibData.NumCalLines - 1].LineType = TGratLineKind.gtlMeridian;
                            }
                            else
                            {
                                throw new EEvviTixError(string.Concat("Component \"",
                                        this.Name, "\": invalid type of graticule line: type=\"", sLC, "\""));
                            }

                            p = Borland.Delphi.Units.System.Pos("value=\"", attrib) + 7;
                            num = EvviTix.Units.EvviTix.ScanFPNum(attrib, true, 3, ref p);
                            this.FCalibData.CalLines[this.FCalibData.NumCalLines - 1].LineValue = num;

                            // npoints must lie within the CalPoints capacity, and the bracket
                            // groups counted below must match it exactly.
                            p = Borland.Delphi.Units.System.Pos("npoints=\"", attrib) + 9;
                            numPoints = EvviTix.Units.EvviTix.ScanDecimal(attrib, ref p);
                            if (numPoints < 0 || numPoints > this.FCalibData.CalLines[this.FCalibData.NumCalLines - 1].CalPoints.Length)
                                throw new EEvviTixError(string.Concat("Component \"",
                                            this.Name, "\": invalid number of calibration points"));
                            this.FCalibData.CalLines[this.FCalibData.NumCalLines - 1].NumPoints = numPoints;
                            i = 0;
                            // The body is consumed as "[x,y]" groups: each group is cut out,
                            // removed from tag and split at its comma; text without a complete
                            // group ends the loop. Example: "[10,20][30,40]" yields points (10,20)
                            // and (30,40), so npoints must be 2.
                            while (!string.IsNullOrEmpty(tag))
                            {
                                p = Borland.Delphi.Units.System.Pos("[", tag);
                                q = Borland.Delphi.Units.System.Pos("]", tag);
                                if (q > p && p > 0)
                                {
                                    sLC = CopyStr(tag, p + 1, q - p - 1);
                                    tag = DeleteStr(tag, 1, q);
                                    p = 1;
                                    px = EvviTix.Units.EvviTix.ScanDecimal(sLC, ref p);
                                    p = Borland.Delphi.Units.System.Pos(",", sLC) + 1;
                                    py = EvviTix.Units.EvviTix.ScanDecimal(sLC, ref p);

                                    if (i >= this.FCalibData.CalLines[this.FCalibData.NumCalLines - 1].CalPoints.Length)
                                        throw new EEvviTixError(string.Concat("Component \"",
                                                    this.Name, "\": specified number of calibration points and actual number does not match"));
                                    i++;
                                    this.FCalibData.CalLines[this.FCalibData.NumCalLines - 1].CalPoints[i - 1].X = px;
                                    this.FCalibData.CalLines[this.FCalibData.NumCalLines - 1].CalPoints[i - 1].Y = py;
                                }
                                else
                                {
                                    tag = "";
                                }
                            }

                            if (i != numPoints)
                                throw new EEvviTixError(string.Concat("Component \"",
                                            this.Name, "\": specified number of calibration points and actual number does not match"));
                            // Lines with fewer than three points are still validated, but are then
                            // dropped by releasing their slot.
                            if (numPoints < 3)
                                this.FCalibData.NumCalLines--;
                            break;
                        
                        // Calibration points come as "[lat,long,x,y]" groups, and p++ steps over
                        // one separator between the four fields. npoints becomes NumCalQuads
                        // first, and the groups are then counted against it.
                        case TGeoXmlTag.xmlCalQuads:
                            p = Borland.Delphi.Units.System.Pos("npoints=\"", attrib) + 9;
                            numPoints = EvviTix.Units.EvviTix.ScanDecimal(attrib, ref p);
                            if (numPoints < 0 || numPoints > this.FCalibData.CalQuads.Length)
                                throw new EEvviTixError(string.Concat("Component \"",
                                                this.Name, "\": invalid number of calibration points"));
                            this.FCalibData.NumCalQuads = numPoints;
                            i = 0;
                            while (!string.IsNullOrEmpty(tag))
                            {
                                p = Borland.Delphi.Units.System.Pos("[", tag);
                                q = Borland.Delphi.Units.System.Pos("]", tag);
                                if (q > p && p > 0)
                                {
                                    sLC = CopyStr(tag, p + 1, q - p - 1);
                                    tag = DeleteStr(tag, 1, q);
                                    if (i >= this.FCalibData.NumCalQuads)
                                        throw new EEvviTixError(string.Concat("Component \"",
                                                        this.Name, "\": specified number of calibration points and actual number does not match"));
                                    i++;
                                    p = 1;
                                    this.FCalibData.CalQuads[i - 1].Latitude = EvviTix.Units.EvviTix.ScanFPNum(sLC, false, 1, ref p);
                                    p++;
                                    this.FCalibData.CalQuads[i - 1].Longitude = EvviTix.Units.EvviTix.ScanFPNum(sLC, false, 1, ref p);
                                    p++;
                                    this.FCalibData.CalQuads[i - 1].MapX = EvviTix.Units.EvviTix.ScanDecimal(sLC, ref p);
                                    p++;
                                    this.FCalibData.CalQuads[i - 1].MapY = EvviTix.Units.EvviTix.ScanDecimal(sLC, ref p);
                                }
                                else
                                {
                                    tag = "";
                                }
                            }

                            if (i != this.FCalibData.NumCalQuads)
                                throw new EEvviTixError(string.Concat("Component \"",
                                                this.Name, "\": specified number of calibration points and actual number does not match"));
                            break;
                        
                        // Corner groups are "[lat,long]". Longitude is scanned from just past the
                        // comma, then everything from the comma on is deleted and latitude is
                        // scanned from what remains. Corners fill from index 0 in file order.
                        case TGeoXmlTag.xmlExtents:
                            i = 0;
                            while (!string.IsNullOrEmpty(tag))
                            {
                                p = Borland.Delphi.Units.System.Pos("[", tag);
                                q = Borland.Delphi.Units.System.Pos("]", tag);
                                if (q > p && p > 0)
                                {
                                    sLC = CopyStr(tag, p + 1, q - p - 1);
                                    tag = DeleteStr(tag, 1, q);
                                    p = Borland.Delphi.Units.System.Pos(",", sLC) + 1;
                                    q = p;
                                    add.Longit = EvviTix.Units.EvviTix.ScanFPNum(sLC, true, 3, ref p);
                                    sLC = DeleteStr(sLC, q - 1, 255);
                                    p = 1;
                                    add.Latit = EvviTix.Units.EvviTix.ScanFPNum(sLC, true, 3, ref p);
                                    if (i >= this.FCalibData.Corners.Length)
                                        throw new EEvviTixError(string.Concat("Component \"",
                                                        this.Name, "\": too many map corners"));
                                    this.FCalibData.Corners[i] = add;
                                    i++;
                                }
                                else
                                {
                                    tag = "";
                                }
                            }

                            break;
                        
                        // Resolution is scanned from the tag's body text, not from an attribute.
                        case TGeoXmlTag.xmlResolution:
                            p = 1;
                            this.FCalibData.Resolution = EvviTix.Units.EvviTix.ScanFPNum(tag, true, 3, ref p);
                            break;
                    }
                }

                // The return value is whatever RecalcGratMat reports; the image load and fits
                // below do not change it.
                result = this.RecalcGratMat();

                // The image is loaded before the fits because CalcConicCalibration starts its apex
                // search at the centre of FMapImgWidth x FMapImgHeight. SetMapImgName may throw
                // for an image that is too large.
                if (!string.IsNullOrEmpty(this.FCalibData.MapFName))
                    this.SetMapImgName(this.FCalibData.MapFName);

                // All three point-based fits run whatever FCalibModel is. CalcExtentsAndResolution
                // is not called here, so corners and resolution keep the values read from the
                // data.
                this.CalcBiquadraticCalibration();
                this.CalcConicCalibration();
                this.CalcMillerCylCalibration();
            }

            return result;
        }

        protected internal override void MouseMove(TShiftState Shift, int X, int Y)
        {
            // Mouse box outline: the coordinates are clamped to 1..Width and 1..Height, the
            // previous rectangle is drawn again in XOR mode to erase it, the new one is drawn, and
            // pen and brush are then restored for normal drawing.
            if (this.FMouseBoxState == TMouseBoxState.bsDrawing)
            {
                if (X < 1)
                    X = 1;
                if (X > this.Width)
                    X = this.Width;
                if (Y < 1)
                    Y = 1;
                if (Y > this.Height)
                    Y = this.Height;
                this.Canvas.Pen.Mode = TPenMode.pmXor;
                this.Canvas.Pen.Color = TColor.clWhite;
                this.Canvas.Brush.Style = TBrushStyle.bsClear;
                this.Canvas.Rectangle(this.FMouseBoxX1, this.FMouseBoxY1, this.FWindOldCornerX, this.FWindOldCornerY);
                this.Canvas.Rectangle(this.FMouseBoxX1, this.FMouseBoxY1, X, Y);
                this.Canvas.Pen.Mode = TPenMode.pmCopy;
                this.Canvas.Brush.Style = TBrushStyle.bsSolid;
                this.FWindOldCornerX = X;
                this.FWindOldCornerY = Y;
            }

            // Mode-specific handling runs in addition to the mouse box drawing above.
            switch (this.FMouseAction)
            {
                case TMouseActMode.amNone:
                    {
                        break;
                    }

                case TMouseActMode.amPan:
                case TMouseActMode.amPanX:
                case TMouseActMode.amPanY:
                    {
                        // FLButtonWasDown separates the first move of a drag from later ones. The
                        // first move only records anchors, later moves set the view from them, and
                        // a move without the left button resets it.
                        if ((Shift & TShiftState.ssLeft) != 0)
                        {
                            if (this.FLButtonWasDown)
                            {
                                if (X >= 0 && X <= this.Width && Y >= 0 && Y <= this.Height)
                                {
                                    switch (this.FMouseAction)
                                    {
                                        case TMouseActMode.amPanX:
                                            {
                                                // The pan offset is the mouse travel since the
                                                // anchor divided by the magnification. Example:
                                                // FMagnify 2, anchor X 300 and cursor X 200 give
                                                // FTopLeft.X = start value + 50, so the map follows
                                                // the cursor to the left.
                                                this.FTopLeft.X = (int)(this.FTopLeftXAnchor + Math.Round((this.MouseAnchorX - X) / this.FMagnify));
                                                break;
                                            }

                                        // amPan moves both axes, while amPanX and amPanY each move
                                        // only one.
                                        default:
                                            {
                                                this.FTopLeft.X = (int)(this.FTopLeftXAnchor + Math.Round((this.MouseAnchorX - X) / this.FMagnify));
                                                this.FTopLeft.Y = (int)(this.FTopLeftYAnchor + Math.Round((this.MouseAnchorY - Y) / this.FMagnify));
                                                break;
                                            }

                                        case TMouseActMode.amPanY:
                                            {
                                                this.FTopLeft.Y = (int)(this.FTopLeftYAnchor + Math.Round((this.MouseAnchorY - Y) / this.FMagnify));
                                                break;
                                            }
                                    }

                                    // With FConfinePan the new view is clamped into the image
                                    // before it is painted and reported through OnZoomPan.
                                    if (this.FConfinePan)
                                        this.PanMapToFillWindow();
                                    this.Paint();
                                    this.DoZoomPanEvent();
                                }
                            }
                            else
                            {
                                this.MouseAnchorX = X;
                                this.MouseAnchorY = Y;
                                this.FTopLeftXAnchor = this.FTopLeft.X;
                                this.FTopLeftYAnchor = this.FTopLeft.Y;
                            }

                            this.FLButtonWasDown = true;
                        }
                        else
                            this.FLButtonWasDown = false;
                        break;
                        // END TMouseActMode.amPan .. TMouseActMode.amPanY:
                    }

                case TMouseActMode.amZoomInOut:
                    {
                        if ((Shift & TShiftState.ssLeft) != 0)
                        {
                            if (this.FLButtonWasDown)
                            {
                                if (X >= 0 && X <= this.Width && Y >= 0 && Y <= this.Height)
                                {
                                    int xMid, yMid;
                                    // The view centre in map pixels is taken before the
                                    // magnification changes, so the zoom keeps that centre in
                                    // place.
                                    xMid = (int)(this.FTopLeft.X + Math.Round(this.Width / this.FMagnify / 2.0));
                                    yMid = (int)(this.FTopLeft.Y + Math.Round(this.Height / this.FMagnify / 2.0));
                                    // The magnification is scaled by a factor from the drag
                                    // distance relative to the control size, measured from the
                                    // position of the move before (the anchor on the first one).
                                    this.FMagnify *= 1 - 0.05 * ((double)(this.MouseAnchorX - X) / this.Width + (double)(this.MouseAnchorY - Y) / this.Height);
                                    // Example: with Width 500, moving left from X 250 to 200 gives
                                    // 1 - 0.05 * 0.1 = 0.995. Dragging left or up therefore zooms
                                    // out and dragging right or down zooms in, and the anchor then
                                    // moves to the cursor.
                                    this.MouseAnchorX = X;
                                    this.MouseAnchorY = Y;
                                    // Crossing a limit clamps FMagnify and throws before the view
                                    // is recentred or painted. The anchor has already moved to the
                                    // cursor by then.
                                    if (this.FMagnify > 2.0)
                                    {
                                        this.FMagnify = 2.0;
                                        throw new BelsaRel.ESDLError(EvviTix.Units.EvviTix.GetLightEdMsg(
                                                "Magnification factor too high"));
                                    }

                                    if (this.FMagnify < 0.5)
                                    {
                                        this.FMagnify = 0.5;
                                        throw new BelsaRel.ESDLError(EvviTix.Units.EvviTix.GetLightEdMsg(
                                                "Magnification factor too small"));
                                    }

                                    // Recentres on xMid and yMid. Example: Width 500 and FMagnify
                                    // 2 give a half width of 125 map pixels, so FTopLeft.X = xMid
                                    // - 125.
                                    this.FTopLeft.X = (int)(xMid - Math.Round(this.Width / this.FMagnify / 2.0));
                                    this.FTopLeft.Y = (int)(yMid - Math.Round(this.Height / this.FMagnify / 2.0));
                                    this.Paint();
                                    this.DoZoomPanEvent();
                                }
                            }
                            else
                            {
                                this.MouseAnchorX = X;
                                this.MouseAnchorY = Y;
                                this.FTopLeftXAnchor = this.FTopLeft.X;
                                this.FTopLeftYAnchor = this.FTopLeft.Y;
                            }

                            this.FLButtonWasDown = true;
                        }
                        else
                            this.FLButtonWasDown = false;
                        break;
                        // END TMouseActMode.amZoomInOut:
                    }

                case TMouseActMode.amZoomWindow:
                    {
                        // Draws only while a zoom window started by MouseDown is active. The
                        // corner is clamped to 0..Width and 0..Height, a range one pixel wider
                        // than the mouse box uses.
                        if (this.FZoomState != TZoomState.zsZooming)
                            break;
                        if (X < 0)
                            X = 0;
                        if (X > this.Width)
                            X = this.Width;
                        if (Y < 0)
                            Y = 0;
                        if (Y > this.Height)
                            Y = this.Height;
                        this.Canvas.Pen.Mode = TPenMode.pmXor;
                        this.Canvas.Pen.Color = TColor.clWhite;
                        this.Canvas.Brush.Style = TBrushStyle.bsClear;
                        this.Canvas.Rectangle(this.FWindAnchorX, this.FWindAnchorY, this.FWindOldCornerX, this.FWindOldCornerY);
                        this.Canvas.Rectangle(this.FWindAnchorX, this.FWindAnchorY, X, Y);
                        this.Canvas.Pen.Mode = TPenMode.pmCopy;
                        this.Canvas.Brush.Style = TBrushStyle.bsSolid;
                        this.FWindOldCornerX = X;
                        this.FWindOldCornerY = Y;
                        break;
                        // END TMouseActMode.amZoomWindow:
                    }

                case TMouseActMode.amMeasureRange:
                    {
                        // The rubber band is an XOR line: drawing the previous segment again
                        // erases it before the new segment to the cursor is drawn.
                        if (this.FRubberBandOn)
                        {
                            this.Canvas.Pen.Mode = TPenMode.pmXor;
                            this.Canvas.Pen.Color = TColor.clWhite;
                            this.Canvas.Brush.Style = TBrushStyle.bsClear;
                            this.Canvas.MoveTo(this.FRubberBAnchorX, this.FRubberBAnchorY);
                            this.Canvas.LineTo(this.FRubberBandOldX, this.FRubberBandOldY);
                            this.Canvas.MoveTo(this.FRubberBAnchorX, this.FRubberBAnchorY);
                            this.Canvas.LineTo(X, Y);
                            this.Canvas.Pen.Mode = TPenMode.pmCopy;
                            this.Canvas.Brush.Style = TBrushStyle.bsSolid;
                            this.FRubberBandOldX = X;
                            this.FRubberBandOldY = Y;
                        }

                        break;
                        // END TMouseActMode.amMeasureRange:
                    }
                    // END SWITCH FMouseAction
            }

            // Inherited processing runs last, after all mode handling here has changed the view.
            base.MouseMove(Shift, X, Y);
        }

        /// <summary>
        /// In amMeasureRange mode, this responds to rubberband start,
        /// continue and finish rubberband sequences. The second and
        /// subsequent anchor may be positioned anywhere in the map window.
        /// </summary>
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            TPoint atPos;
            // Every press records its map position first, so the LastClick properties and the
            // rubber-band events get map-image pixels in every mouse mode.
            atPos = this.ControlToMapImage(Borland.Vcl.Units.Types.Point(X, Y));
            this.FLastMClickPosX = atPos.X;
            this.FLastMClickPosY = atPos.Y;
            if (this.FMouseBoxState != TMouseBoxState.bsInactive)
            {
                switch (this.FMouseBoxState)
                {
                    case TMouseBoxState.bsRequested:
                        {
                            // A right press cancels a pending MouseBox request, which makes
                            // MouseBox return false. Any other button starts the box at the press
                            // position.
                            if (Button == TMouseButton.mbRight)
                                this.FMouseBoxState = TMouseBoxState.bsInactive;
                            else
                            {
                                this.FMouseBoxX1 = X;
                                this.FMouseBoxY1 = Y;
                                this.FWindOldCornerX = X;
                                this.FWindOldCornerY = Y;
                                this.FMouseBoxState = TMouseBoxState.bsDrawing;
                            }

                            break;
                        }
                }
            }

            if (this.FMouseAction == TMouseActMode.amZoomWindow)
            {
                switch (this.FZoomState)
                {
                    case TZoomState.zsIdle:
                        {
                            if (Button == TMouseButton.mbLeft)
                            {
                                // A zoom window starts only on a left press inside the control.
                                // The old corner is set to the anchor, so the first erase in
                                // MouseMove draws over the same point.
                                if (X >= 0 && X <= this.Width && Y >= 0 && Y <= this.Height)
                                {
                                    this.FZoomState = TZoomState.zsZooming;
                                    this.FWindAnchorX = X;
                                    this.FWindAnchorY = Y;
                                    this.FWindOldCornerX = X;
                                    this.FWindOldCornerY = Y;
                                }
                            }

                            break;
                        }
                }
            }

            if (this.FMouseAction == TMouseActMode.amMeasureRange && Button == TMouseButton.mbLeft)
            {
                // A Ctrl-click while a band is on raises OnContinueRubberBand and moves the anchor
                // to the click, starting a new segment. The stored previous end point is left as
                // it was.
                if ((Shift & TShiftState.ssCtrl) != 0 && this.FRubberBandOn)
                {
                    if (this.FOnContRubberBand != null)
                        this.FOnContRubberBand(this, atPos);
                    this.FRubberBAnchorX = X;
                    this.FRubberBAnchorY = Y;
                }
                else
                {
                    // A plain left click toggles the band. Turning it on raises OnBeginRubberBand
                    // and records the start; turning it off erases the last segment and raises
                    // OnEndRubberBand with the click position.
                    this.FRubberBandOn = !this.FRubberBandOn;
                    if (this.FRubberBandOn)
                    {
                        if (this.FOnBeginRubberBand != null)
                            this.FOnBeginRubberBand(this, atPos);
                        this.FRubberBAnchorX = X;
                        this.FRubberBAnchorY = Y;
                        this.FRubberBandOldX = X;
                        this.FRubberBandOldY = Y;
                    }
                    else
                    {
                        this.Canvas.Pen.Mode = TPenMode.pmXor;
                        this.Canvas.Pen.Color = TColor.clWhite;
                        this.Canvas.Brush.Style = TBrushStyle.bsClear;
                        this.Canvas.MoveTo(this.FRubberBAnchorX, this.FRubberBAnchorY);
                        this.Canvas.LineTo(this.FRubberBandOldX, this.FRubberBandOldY);
                        this.Canvas.Pen.Mode = TPenMode.pmCopy;
                        this.Canvas.Brush.Style = TBrushStyle.bsSolid;
                        if (this.FOnEndRubberBand != null)
                            this.FOnEndRubberBand(this, atPos);
                    }
                }
            }

            base.MouseDown(Button, Shift, X, Y);
        }

        /// <summary>
        /// Handles the TMouseActMode.amZoomWindow action.
        /// The left button zooms to the window outline, the new magnification
        /// is calculated from the larger dimension of the outline; the right
        /// button cancels the window.
        /// </summary>
        protected internal override void MouseUp(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            TPoint APos1, APos2;
            // The inherited handler runs before the mode handling here, the reverse of the order
            // in MouseDown and MouseMove.
            base.MouseUp(Button, Shift, X, Y);
            // Ending a mouse box: the right button cancels it, and other buttons store the release
            // point and mark it done. In both cases the last outline is erased.
            if (this.FMouseBoxState == TMouseBoxState.bsDrawing)
            {
                if (Button == TMouseButton.mbRight)
                    this.FMouseBoxState = TMouseBoxState.bsInactive;
                else
                {
                    this.FMouseBoxX2 = X;
                    this.FMouseBoxY2 = Y;
                    this.FMouseBoxState = TMouseBoxState.bsDone;
                }

                this.Canvas.Pen.Mode = TPenMode.pmXor;
                this.Canvas.Pen.Color = TColor.clWhite;
                this.Canvas.Brush.Style = TBrushStyle.bsClear;
                this.Canvas.Rectangle(this.FMouseBoxX1, this.FMouseBoxY1, this.FWindOldCornerX, this.FWindOldCornerY);
                this.Canvas.Pen.Mode = TPenMode.pmCopy;
                this.Canvas.Brush.Style = TBrushStyle.bsSolid;
            }

            if (this.FMouseAction == TMouseActMode.amZoomWindow)
            {
                switch (this.FZoomState)
                {
                    case TZoomState.zsZooming:
                        {
                            if (Button == TMouseButton.mbRight)
                            {
                                this.FZoomState = TZoomState.zsIdle;
                                this.Canvas.Pen.Mode = TPenMode.pmXor;
                                this.Canvas.Pen.Color = TColor.clWhite;
                                this.Canvas.Brush.Style = TBrushStyle.bsClear;
                                this.Canvas.Rectangle(this.FWindAnchorX, this.FWindAnchorY, this.FWindOldCornerX, this.FWindOldCornerY);
                                this.Canvas.Pen.Mode = TPenMode.pmCopy;
                                this.Canvas.Brush.Style = TBrushStyle.bsSolid;
                            }

                            if (Button == TMouseButton.mbLeft)
                            {
                                // A window with zero width or height in control pixels is ignored,
                                // and the zoom state still returns to idle below.
                                if (this.FWindAnchorX != this.FWindOldCornerX && this.FWindAnchorY != this.FWindOldCornerY)
                                {
                                    // Corners are put in order by swapping, so the anchor fields
                                    // hold the upper-left corner afterwards.
                                    if (X < this.FWindAnchorX)
                                        GarveVan.Units.GarveVan.ExChange(ref X, ref this.FWindAnchorX);
                                    if (Y < this.FWindAnchorY)
                                        GarveVan.Units.GarveVan.ExChange(ref Y, ref this.FWindAnchorY);
                                    APos1 = this.ControlToMapImage(Borland.Vcl.Units.Types.Point(this.FWindAnchorX, this.FWindAnchorY));
                                    APos2 = this.ControlToMapImage(Borland.Vcl.Units.Types.Point(X, Y));
                                    if (APos2.X != APos1.X && APos2.Y != APos1.Y)
                                    {
                                        // The magnification fits the wider map extent into the
                                        // control width or the taller one into its height.
                                        // Example: a 500 x 400 control and a window of 250 x 100
                                        // map pixels give 500 / 250 = 2.0.
                                        if (Math.Abs(APos2.X - APos1.X) > Math.Abs(APos2.Y - APos1.Y))
                                        {
                                            this.FMagnify = this.Width / (double)Math.Abs(APos2.X - APos1.X);
                                        }
                                        else
                                        {
                                            this.FMagnify = this.Height / (double)Math.Abs(APos2.Y - APos1.Y);
                                        }

                                        // A magnification out of range is clamped and thrown;
                                        // FTopLeft stays unchanged and the zoom window is ended.
                                        if (this.FMagnify > 2.0)
                                        {
                                            this.FMagnify = 2.0;
                                            this.FZoomState = TZoomState.zsIdle;
                                            throw new BelsaRel.ESDLError(EvviTix.Units.EvviTix.GetLightEdMsg(
                                                    "Magnification factor too high"));
                                        }

                                        if (this.FMagnify < 0.5)
                                        {
                                            this.FMagnify = 0.5;
                                            this.FZoomState = TZoomState.zsIdle;
                                            throw new BelsaRel.ESDLError(EvviTix.Units.EvviTix.GetLightEdMsg(
                                                    "Magnification factor too small"));
                                        }

                                        // Centres the window by adding half the difference between
                                        // window size and visible size. Example continued: X =
                                        // APos1.X + (250 - 250) / 2 = APos1.X, and Y = APos1.Y +
                                        // (100 - 200) / 2 = APos1.Y - 50.
                                        this.FTopLeft.X = (int)(APos1.X + Math.Round((APos2.X - APos1.X - this.Width / this.FMagnify) / 2.0));
                                        this.FTopLeft.Y = (int)(APos1.Y + Math.Round((APos2.Y - APos1.Y - this.Height / this.FMagnify) / 2.0));
                                        this.Paint();
                                        this.DoZoomPanEvent();
                                    }
                                }

                                this.FZoomState = TZoomState.zsIdle;
                            }

                            break;
                        }
                }
            }

            // Pan and drag-zoom modes push the view into the history on every button release.
            // Zoom-window changes are not pushed here.
            switch (this.FMouseAction)
            {
                case TMouseActMode.amPan:
                case TMouseActMode.amPanX:
                case TMouseActMode.amPanY:
                case TMouseActMode.amZoomInOut:
                    {
                        this.ZoomStateOnStack();
                        break;
                    }
            }
        }

        protected internal void DoZoomPanEvent()
        {
            // Raised after pans and zooms made with the mouse. Programmatic changes such as
            // SetTopLeft, ZoomHistory or BringLocationToCenter do not call it.
            if (this.FOnZoomPan != null)
                this.FOnZoomPan(this);
        }

        protected internal override void Paint()
        {
            // With SuppressPaint set nothing happens. Otherwise ConstructInternalMapImg is called,
            // and the control-sized region starting at AuxBmp's origin is copied onto the control
            // canvas.
            if (this.FSuppressPaint == false)
            {
                this.ConstructInternalMapImg();
                TRect r = new TRect();
                r.Left = 0;
                r.Top = 0;
                r.Right = this.Width;
                r.Bottom = this.Height;
                this.Canvas.CopyMode = 0x00CC0020;
                this.Canvas.CopyRect(r, this.AuxBmp.Canvas, r);
            }
        }

        protected internal void CalcBiquadraticCalibration()
        {
            int i;
            TMatrix APlane, AResPoiCoords;
            TVector ALatVector;
            TVector AResCal, AResCalSTDs;
            bool regFlag = false;
            // Coefficients are zeroed first. With no calibration points, or when a regression
            // returns false, the affected row stays zero and evaluates to 0.
            for (i = 1; i <= 6; i++)
            {
                this.FCalParsSPPL[0, i - 1] = 0.0;
                this.FCalParsPLSP[0, i - 1] = 0.0;
                this.FCalParsSPPL[1, i - 1] = 0.0;
                this.FCalParsPLSP[1, i - 1] = 0.0;
            }

            if (this.FCalibData.NumCalQuads > 0)
            {
                APlane = new TMatrix(null);
                APlane.Resize(6, this.FCalibData.NumCalQuads);
                AResPoiCoords = new TMatrix(null);
                AResPoiCoords.Resize(6, this.FCalibData.NumCalQuads);
                ALatVector = new TVector(null);
                ALatVector.NrOfElem = this.FCalibData.NumCalQuads;
                AResCal = new TVector(null);
                AResCal.NrOfElem = 6;
                AResCalSTDs = new TVector(null);
                AResCalSTDs.NrOfElem = 6;

                // Each column of APlane holds the six regressors 1, x, y, x^2, x*y and y^2 of one
                // point. TMatrix and TVector indices are 1-based.
                for (i = 1; i <= this.FCalibData.NumCalQuads; i++)
                {
                    APlane[1, i] = 1.0;
                    APlane[2, i] = this.FCalibData.CalQuads[i - 1].MapX;
                    APlane[3, i] = this.FCalibData.CalQuads[i - 1].MapY;
                    APlane[4, i] = this.FCalibData.CalQuads[i - 1].MapX * this.FCalibData.CalQuads[i - 1].MapX;
                    APlane[5, i] = this.FCalibData.CalQuads[i - 1].MapX * this.FCalibData.CalQuads[i - 1].MapY;
                    APlane[6, i] = this.FCalibData.CalQuads[i - 1].MapY * this.FCalibData.CalQuads[i - 1].MapY;
                }

                // A copy is taken, and the second regression of each pair uses it while the first
                // uses APlane itself.
                AResPoiCoords.Clone(APlane);

                for (i = 1; i <= this.FCalibData.NumCalQuads; i++)
                {
                    ALatVector[i] = this.FCalibData.CalQuads[i - 1].Latitude;
                }

                // Fits pixel to latitude, then pixel to longitude, filling rows 0 and 1 of
                // FCalParsPLSP.
                if (EvviTix.Units.EvviTix.MultiLinRegI(APlane, ALatVector, AResCal, AResCalSTDs, ref regFlag))
                {
                    for (i = 1; i <= 6; i++)
                    {
                        this.FCalParsPLSP[0, i - 1] = AResCal[i];
                    }
                }

                for (i = 1; i <= this.FCalibData.NumCalQuads; i++)
                {
                    ALatVector[i] = this.FCalibData.CalQuads[i - 1].Longitude;
                }

                if (EvviTix.Units.EvviTix.MultiLinRegI(AResPoiCoords, ALatVector, AResCal, AResCalSTDs, ref regFlag))
                {
                    for (i = 1; i <= 6; i++)
                    {
                        this.FCalParsPLSP[1, i - 1] = AResCal[i];
                    }
                }

                // Repeats the fit with latitude and longitude as regressors to get pixel x and y,
                // the direction CalcPixelCoords uses.
                for (i = 1; i <= this.FCalibData.NumCalQuads; i++)
                {
                    APlane[1, i] = 1.0;
                    APlane[2, i] = this.FCalibData.CalQuads[i - 1].Latitude;
                    APlane[3, i] = this.FCalibData.CalQuads[i - 1].Longitude;
                    APlane[4, i] = this.FCalibData.CalQuads[i - 1].Latitude * this.FCalibData.CalQuads[i - 1].Latitude;
                    APlane[5, i] = this.FCalibData.CalQuads[i - 1].Latitude * this.FCalibData.CalQuads[i - 1].Longitude;
                    APlane[6, i] = this.FCalibData.CalQuads[i - 1].Longitude * this.FCalibData.CalQuads[i - 1].Longitude;
                }

                AResPoiCoords.Clone(APlane);
                for (i = 1; i <= this.FCalibData.NumCalQuads; i++)
                {
                    ALatVector[i] = this.FCalibData.CalQuads[i - 1].MapX;
                }

                if (EvviTix.Units.EvviTix.MultiLinRegI(APlane, ALatVector, AResCal, AResCalSTDs, ref regFlag))
                {
                    for (i = 1; i <= 6; i++)
                    {
                        this.FCalParsSPPL[0, i - 1] = AResCal[i];
                    }
                }

                for (i = 1; i <= this.FCalibData.NumCalQuads; i++)
                {
                    ALatVector[i] = this.FCalibData.CalQuads[i - 1].MapY;
                }

                if (EvviTix.Units.EvviTix.MultiLinRegI(AResPoiCoords, ALatVector, AResCal, AResCalSTDs, ref regFlag))
                {
                    for (i = 1; i <= 6; i++)
                    {
                        this.FCalParsSPPL[1, i - 1] = AResCal[i];
                    }
                }

                APlane.Free();
                AResPoiCoords.Free();
                ALatVector.Free();
                AResCal.Free();
                AResCalSTDs.Free();
            }
        }

        protected internal void CalcMillerCylCalibration()
        {
            int i;
            CytaRa.TCurveFit cf;
            double xx = 0.0, yy = 0.0, dzz = 0.0;

            // Needs at least three calibration points; with fewer, the previous Miller parameters
            // stay in place.
            if (this.FCalibData.NumCalQuads > 2)
            {
                cf = new CytaRa.TCurveFit(null);
                cf.Init();
                for (i = 1; i <= this.FCalibData.NumCalQuads; i++)
                {
                    // x is fitted linearly against longitude in radians; CalcPixelCoords uses
                    // [1,0] as the factor and [1,1] as the offset.
                    cf.EnterStatValue(this.FCalibData.CalQuads[i - 1].Longitude / 180.0 * Math.PI, this.FCalibData.CalQuads[i - 1].MapX);
                }

                cf.CalcLinFit(ref xx, ref yy, ref dzz);
                this.FMillercylPar[1, 0] = xx;
                this.FMillercylPar[1, 1] = yy;

                cf.Init();
                for (i = 1; i <= this.FCalibData.NumCalQuads; i++)
                {
                    // y is fitted linearly against ln(tan(pi/4 + 0.4*lat)), with lat in radians,
                    // filling row 0 the same way.
                    cf.EnterStatValue(Math.Log(Math.Tan(Math.PI / 4.0 + 0.4 * this.FCalibData.CalQuads[i - 1].Latitude / 180.0 * Math.PI)), this.FCalibData.CalQuads[i - 1].MapY);
                }

                cf.CalcLinFit(ref xx, ref yy, ref dzz);
                this.FMillercylPar[0, 0] = xx;
                this.FMillercylPar[0, 1] = yy;
                cf.Free();
            }
        }

        /// <summary>
        /// Searches the cone apex on a shrinking grid. Each round tries 5 x 5 apex positions spaced
        /// ds apart around the best one so far, and ComputeConicFit fits the other four parameters
        /// for each. The candidate with the smallest resLat^2 + resLong^2 is kept. ds starts at
        /// 1,000,000 and is halved by integer division until it reaches 0, which gives 20 rounds
        /// and 500 fits.
        /// </summary>
        protected internal void CalcConicCalibration()
        {
            CalibrationData cv = default(CalibrationData);
            int i, j;
            double q, resMin;

            int w, h, ds;
            double[] resVars = new double[8];

            cv.CurveFit = new CytaRa.TCurveFit(null);

            // resMin persists across rounds, so a round without improvement leaves the centre
            // where it was. With fewer than three points ComputeConicFit computes nothing and both
            // residuals stay 0 from the default struct. The first candidate of the first round
            // then wins, leaving the apex at (W/2 - 2,000,000, H/2 - 2,000,000).
            resMin = 1e10;
            ds = 1000000;
            // The search starts at the image centre, which is why the image has to be loaded
            // before this runs.
            w = this.FMapImgWidth / 2;
            h = this.FMapImgHeight / 2;
            do
            {
                for (j = -2; j <= 2; j++)
                {
                    for (i = -2; i <= 2; i++)
                    {
                        this.FConicPars[0] = w + j * ds;
                        this.FConicPars[1] = h + i * ds;
                        ComputeConicFit(ref cv, this);
                        q = cv.resLat * cv.resLat + cv.resLong * cv.resLong;
                        if (q < resMin)
                        {
                            resMin = q;
                            // The best candidate's six parameters and two residuals are saved
                            // because every trial overwrites FConicPars.
                            for (int index = 1; index <= 6; index++)
                                resVars[index - 1] = this.FConicPars[index - 1];
                            resVars[7 - 1] = cv.resLat;
                            resVars[8 - 1] = cv.resLong;
                        }
                    }
                }

                w = (int)Math.Round(resVars[0]);
                h = (int)Math.Round(resVars[1]);
                ds /= 2;
            }
            while (ds > 0);

            cv.CurveFit.Free();
            // FConicPars receives the best parameters at the end; the residuals held in resVars[6]
            // and [7] are not stored anywhere.
            for (i = 1; i <= 6; i++)
            {
                this.FConicPars[i - 1] = resVars[i - 1];
            }
        }

        /// <summary>
        /// Sets the defaults. ClearZoomHistory runs after FTopLeft and FMagnify have their values,
        /// because it stores the current view as the first history entry.
        /// </summary>
        public TGeoMap(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            int i, j;

            this.FDefaultLM.__Initialize__();
            this.FLMClassVisible = new bool[256];
            this.FParaIpOops.__Initialize__();
            this.FCalibData.__Initialize__();
            this.FCalParsSPPL = new double[2, 6];
            this.FCalParsPLSP = new double[2, 6];
            this.FMillercylPar = new double[2, 2];
            this.FConicPars = new double[6];
            this.FZoomStack = new TgmZoomStackEntry[16];
            // The default size is 500 x 400 control pixels.
            this.Height = 400;
            this.Width = 500;
            this.FTopLeft.X = 0;
            this.FTopLeft.Y = 0;
            this.FConfinePan = true;
            this.FGratLineDist = 0.0;
            this.FLastMClickPosX = 0;
            this.FLastMClickPosY = 0;
            this.FShowGrat = TShowGrat.sgNone;
            this.FSuppressPaint = false;
            this.FAntiAlias = true;
            this.FMagnify = 1.0;
            this.FEmptyMsg = "GeoMap: empty";
            this.FNumLandMarks = 0;
            this.FLMRandSampleLimit = 20000;
            this.ResizeLandMarkArray();
            for (i = 0; i < 256; i++)
                this.FLMClassVisible[i] = true;
            this.FColorGratLine = TColor.clBlue;
            this.FColorGratPoints = TColor.clRed;
            this.FColorBakGnd = TColor.clSilver;
            this.FColBlackLine = TColor.clBlack;
            this.FColGrayLine = TColor.clGray;
            this.FColWhiteLine = TColor.clWhite;
            this.FFrameStyle = TFrameStyle.fsSimple;
            this.FFrameColor = TColor.clBlack;
            this.FMapImgName = "";
            this.FMapImgWidth = 0;
            this.FMapImgHeight = 0;
            this.FMouseBoxState = TMouseBoxState.bsInactive;
            this.FZoomState = TZoomState.zsIdle;
            this.FMouseAction = TMouseActMode.amPan;
            this.FRubberBandOn = false;
            this.FRubberBAnchorX = 0;
            this.FRubberBAnchorY = 0;
            this.FRubberBandOldX = 0;
            this.FRubberBandOldY = 0;
            this.FLButtonWasDown = false;
            this.FDefaultLM.Latitude = 0.0;
            this.FDefaultLM.Longitude = 0.0;
            this.FDefaultLM.Height = 0.0;
            this.FDefaultLM.ClassFlag = 0;
            this.FDefaultLM.Tag = 0;
            this.FDefaultLM.SymbolProps.FGColor = TColor.clBlue;
            this.FDefaultLM.SymbolProps.BGColor = TColor.clWhite;
            this.FDefaultLM.SymbolProps.Size = 7;
            this.FDefaultLM.SymbolProps.Transparent = false;
            this.FDefaultLM.SymbolProps.Kind = TLandMarkElement.lmCross;
            this.FDefaultLM.SymbolProps.Direction = 0;
            this.FDefaultLM.SymbolProps.Length = 10;
            this.FHighLM = 0;
            this.FHighLMColFG = TColor.clBlue;
            this.FHighLMColBG = TColor.clYellow;
            this.FHighLMTrans = false;
            this.FOnDataLoading = null;
            this.FOnDataRendered = null;
            this.FOnDrawLandmark = null;
            this.FOnMapImgRequest = null;
            this.FOnLMAction = null;
            this.FOnZoomPan = null;
            this.FOnBeginRubberBand = null;
            this.FOnContRubberBand = null;
            this.FOnEndRubberBand = null;
            this.ClearZoomHistory();
            // The three bitmaps and the graticule matrix are created here and freed in Destroy.
            this.GrafBmp = new TBitmap();
            this.AuxBmp = new TBitmap();
            this.FImgCache = new TBitmap();
            this.FCacheMag = 0.0;
            this.FCacheAA = this.FAntiAlias;
            this.FCacheMagLimit = 2.0 / 3.0;
            this.FGratMat = new TMatrix(null);
            // FGratMat starts as a single zero row of five columns, the same shape ClearCalibData
            // restores.
            this.FGratMat.Resize(5, 1);
            for (i = 1; i <= 6; i++)
            {
                this.FCalParsSPPL[0, i - 1] = 0.0;
                this.FCalParsPLSP[0, i - 1] = 0.0;
                this.FCalParsSPPL[1, i - 1] = 0.0;
                this.FCalParsPLSP[1, i - 1] = 0.0;
                this.FConicPars[i - 1] = 0.0;
            }
            for (i = 1; i <= 2; i++)
            {
                for (j = 1; j <= 2; j++)
                    this.FMillercylPar[i - 1, j - 1] = 0.0;
            }
            this.FCalibModel = TCalibModel.cmBiquadraticPn;
            this.FRestoreBiQuadOK = false;
            this.FRestoreParaIpOK = false;
        }

        public override void Destroy()
        {
            // The Disposed_ guard keeps a repeated Destroy from freeing the bitmaps and matrix
            // twice.
            if (!this.Disposed_)
            {
                this.GrafBmp.Free();
                this.AuxBmp.Free();
                this.FImgCache.Free();
                this.FGratMat.Free();
                base.Destroy();
                this.Disposed_ = true;
            }
        }

        public bool AddCalibPoint(double Latit, double Longit, int PixPosX, int PixPosY)
        {
            bool result;

            // Only the point-based models accept points; cmParabolicIp throws.
            if (this.FCalibModel != TCalibModel.cmBiquadraticPn && this.FCalibModel != TCalibModel.cmConicConformal && this.FCalibModel != TCalibModel.cmMillerCylindrical)
                throw new EEvviTixError(string.Concat("Component \"", this.Name, "\": current calibration model does not support this version of AddCalibPoint"));
            result = false;
            // At most 200 points are kept. When full, the method returns false but still repaints.
            // Only the active model is refitted, and extents and resolution are then recomputed
            // from it.
            if (this.FCalibData.NumCalQuads < 200)
            {
                this.FCalibData.NumCalQuads++;
                this.FCalibData.CalQuads[this.FCalibData.NumCalQuads - 1].Latitude = Latit;
                this.FCalibData.CalQuads[this.FCalibData.NumCalQuads - 1].Longitude = Longit;
                this.FCalibData.CalQuads[this.FCalibData.NumCalQuads - 1].MapX = PixPosX;
                this.FCalibData.CalQuads[this.FCalibData.NumCalQuads - 1].MapY = PixPosY;
                switch (this.FCalibModel)
                {
                    case TCalibModel.cmBiquadraticPn:
                        this.CalcBiquadraticCalibration();
                        break;
                    case TCalibModel.cmConicConformal:
                        this.CalcConicCalibration();
                        break;
                    case TCalibModel.cmMillerCylindrical:
                        this.CalcMillerCylCalibration();
                        break;
                }
                this.CalcExtentsAndResolution();
                result = true;
            }
            this.Paint();
            return result;
        }

        public void ZoomFitPage()
        {
            double magH, magW;
            TPoint tl;

            // Uses the smaller ratio so the whole image fits. Example: a 500 x 400 control and a
            // 1000 x 1000 image give 0.4 and 0.5, so FMagnify = 0.4. The value is set directly,
            // without SetMagnification's 0.5 to 2.0 checks.
            magH = (double)this.Height / this.FMapImgHeight;
            magW = (double)this.Width / this.FMapImgWidth;
            if (magH < magW)
                this.FMagnify = magH;
            else
                this.FMagnify = magW;
            tl.X = 0;
            tl.Y = 0;
            this.SetTopLeft(tl);
        }

        public void BringLocationToCenter(double Latitude, double Longitude)
        {
            int left, top, halfH, halfW;
            int px = 0, py = 0;

            // Nothing happens if CalcPixelCoords returns false. Otherwise the view is centred on
            // the pixel and clamped to stay inside GrafBmp. Example: Width 500 and FMagnify 2 give
            // halfW 125; with an image 1000 wide and px 950, left = 825 is clamped to 1000 - 250 =
            // 750.
            if (this.CalcPixelCoords(Latitude, Longitude, ref px, ref py))
            {
                halfW = (int)Math.Round(this.Width / this.FMagnify / 2.0);
                halfH = (int)Math.Round(this.Height / this.FMagnify / 2.0);
                left = px - halfW;
                // The upper clamp comes first and the lower one last, so an image narrower than
                // the view ends with left at 0.
                if (left > this.GrafBmp.Width - 2 * halfW)
                    left = this.GrafBmp.Width - 2 * halfW;
                if (left < 0)
                    left = 0;
                top = py - halfH;
                if (top > this.GrafBmp.Height - 2 * halfH)
                    top = this.GrafBmp.Height - 2 * halfH;
                if (top < 0)
                    top = 0;
                this.FTopLeft.X = left;
                this.FTopLeft.Y = top;
                this.Paint();
            }
        }

        public void BringMapPixelToCenter(TPoint APoint)
        {
            // Centres on a map pixel and then always clamps into the image through
            // PanMapToFillWindow, whatever ConfinePanToMapImage is set to.
            this.FTopLeft.X = (int)(APoint.X - Math.Round(this.Width / this.FMagnify / 2.0));
            this.FTopLeft.Y = (int)(APoint.Y - Math.Round(this.Height / this.FMagnify / 2.0));
            this.PanMapToFillWindow();
            this.Paint();
        }

        public void CalcExtentsAndResolution()
        {
            double latLeft, lonLeft, latRight, lonRight;
            bool valid = false;

            // Corners run counter-clockwise from the upper left: 0 upper left, 1 lower left, 2
            // lower right, 3 upper right. All are computed from the active model, and the valid
            // flags are not consulted.
            this.FCalibData.Corners[0].Latit = this.CalcLatitude(0, 0, ref valid);
            this.FCalibData.Corners[0].Longit = this.CalcLongitude(0, 0, ref valid);
            this.FCalibData.Corners[1].Latit = this.CalcLatitude(0, this.GrafBmp.Height, ref valid);
            this.FCalibData.Corners[1].Longit = this.CalcLongitude(0, this.GrafBmp.Height, ref valid);
            this.FCalibData.Corners[2].Latit = this.CalcLatitude(this.GrafBmp.Width, this.GrafBmp.Height, ref valid);
            this.FCalibData.Corners[2].Longit = this.CalcLongitude(this.GrafBmp.Width, this.GrafBmp.Height, ref valid);
            this.FCalibData.Corners[3].Latit = this.CalcLatitude(this.GrafBmp.Width, 0, ref valid);
            this.FCalibData.Corners[3].Longit = this.CalcLongitude(this.GrafBmp.Width, 0, ref valid);
            latLeft = this.CalcLatitude(0, this.GrafBmp.Height / 2, ref valid);
            lonLeft = this.CalcLongitude(0, this.GrafBmp.Height / 2, ref valid);
            latRight = this.CalcLatitude(this.GrafBmp.Width, this.GrafBmp.Height / 2, ref valid);
            lonRight = this.CalcLongitude(this.GrafBmp.Width, this.GrafBmp.Height / 2, ref valid);
            // Resolution is the great-circle distance along the horizontal middle line, on a
            // sphere of radius 6.378e6, divided by the image width. The result is in the radius's
            // length unit per pixel, or 0 for an empty image.
            if (this.GrafBmp.Width > 0)
                this.FCalibData.Resolution = CytaRa.Units.CytaRa.SphereGreatCircleDist(6.378e+06, latLeft, lonLeft, latRight, lonRight) / this.GrafBmp.Width;
            else
                this.FCalibData.Resolution = 0.0;
        }

        public void CalcExtentsOfPrint(TRect MapWindow, int Scale, ref int Width, ref int Height)
        {
            // Throws on every call with the method name as message.
            throw new BelsaRel.ESDLError(EvviTix.Units.EvviTix.GetLightEdMsg("TGeoMap.CalcExtentsOfPrint"));
        }

        public double CalcLatitude(int x, int y, ref bool valid)
        {
            int a, best, second, numPar, numMer;
            double result = 0.0;
            double dBest, dSecond, dist, yBest, ySecond;

            // The parabolic branch needs at least two parallels and two meridians in FGratMat;
            // otherwise valid stays false and 0 is returned.
            switch (this.FCalibModel)
            {
                case TCalibModel.cmParabolicIp:
                    valid = false;
                    numPar = 0;
                    numMer = 0;
                    for (a = 1; a <= this.FGratMat.NrOfRows; a++)
                    {
                        if (Math.Round(this.FGratMat[1, a]) == 0)
                            numMer++;
                        if (Math.Round(this.FGratMat[1, a]) == 1)
                            numPar++;
                    }
                    if (numPar >= 2 && numMer >= 2)
                    {
                        best = 0;
                        second = 0;
                        dBest = 1e20;
                        dSecond = 1e20;
                        // Finds the two parallels nearest in y at this x. Each parallel is y = c3
                        // + c4*x + c5*x^2, taken from columns 3 to 5.
                        for (a = 1; a <= this.FGratMat.NrOfRows; a++)
                        {
                            if (this.FGratMat[1, a] == 1.0)
                            {
                                dist = Math.Abs(y - this.FGratMat[3, a] - this.FGratMat[4, a] * x - this.FGratMat[5, a] * (x * x));
                                if (dist < dBest)
                                {
                                    dSecond = dBest;
                                    second = best;
                                    dBest = dist;
                                    best = a;
                                }
                                else if (dist < dSecond)
                                {
                                    dSecond = dist;
                                    second = a;
                                }
                            }
                        }
                        yBest = this.FGratMat[3, best] + this.FGratMat[4, best] * x + this.FGratMat[5, best] * (x * x);
                        ySecond = this.FGratMat[3, second] + this.FGratMat[4, second] * x + this.FGratMat[5, second] * (x * x);
                        // Latitude is interpolated linearly between the two lines, or extrapolated
                        // beyond them. Example: parallel 41 at y 0 and parallel 40 at y 100, point
                        // at y 25: best is 41, second is 40, and the result is 40 + 1 * (25 - 100)
                        // / (0 - 100) = 40.75.
                        result = this.FGratMat[2, second] + (this.FGratMat[2, best] - this.FGratMat[2, second]) * (y - ySecond) / (yBest - ySecond);
                        valid = true;
                    }
                    break;
                case TCalibModel.cmBiquadraticPn:
                    valid = true;
                    // Biquadratic: evaluates row 0 of FCalParsPLSP and always reports valid, even
                    // when all coefficients are zero.
                    result = this.FCalParsPLSP[0, 0] + this.FCalParsPLSP[0, 1] * x + this.FCalParsPLSP[0, 2] * y + this.FCalParsPLSP[0, 3] * (x * x) + this.FCalParsPLSP[0, 4] * x * y + this.FCalParsPLSP[0, 5] * (y * y);
                    break;
                case TCalibModel.cmConicConformal:
                    valid = true;
                    // Conic: latitude is linear in the distance from the apex (FConicPars[0],
                    // [1]).
                    result = this.FConicPars[2] * Math.Sqrt((x - this.FConicPars[0]) * (x - this.FConicPars[0]) + (y - this.FConicPars[1]) * (y - this.FConicPars[1])) + this.FConicPars[3];
                    break;
                case TCalibModel.cmMillerCylindrical:
                    // Miller: a zero factor means no fit exists. Otherwise the y mapping from
                    // CalcMillerCylCalibration is inverted through atan(exp(...)) - pi/4 and
                    // scaled to degrees.
                    if (this.FMillercylPar[0, 0] == 0.0)
                    {
                        valid = false;
                        result = 0.0;
                    }
                    else
                    {
                        valid = true;
                        result = 143.2394487827058 * (Math.Atan(Math.Exp((y - this.FMillercylPar[0, 1]) / this.FMillercylPar[0, 0])) - Math.PI / 4.0);
                    }
                    break;
            }
            return result;
        }

        public double CalcLatitude(TPoint APoint, ref bool valid)
        {
            return this.CalcLatitude(APoint.X, APoint.Y, ref valid);
        }

        public double CalcLongitude(int x, int y, ref bool valid)
        {
            int a, best, second, numPar, numMer;
            double result = 0.0;
            double dBest, dSecond, dist, xBest, xSecond;

            switch (this.FCalibModel)
            {
                // Mirror of CalcLatitude with x and y swapped: meridians are x = c3 + c4*y +
                // c5*y^2, and the two nearest in x are used for the interpolation.
                case TCalibModel.cmParabolicIp:
                    valid = false;
                    numPar = 0;
                    numMer = 0;
                    for (a = 1; a <= this.FGratMat.NrOfRows; a++)
                    {
                        if (Math.Round(this.FGratMat[1, a]) == 0)
                            numMer++;
                        if (Math.Round(this.FGratMat[1, a]) == 1)
                            numPar++;
                    }
                    if (numPar >= 2 && numMer >= 2)
                    {
                        best = 0;
                        second = 0;
                        dBest = 1e20;
                        dSecond = 1e20;
                        for (a = 1; a <= this.FGratMat.NrOfRows; a++)
                        {
                            if (this.FGratMat[1, a] == 0.0)
                            {
                                dist = Math.Abs(x - this.FGratMat[3, a] - this.FGratMat[4, a] * y - this.FGratMat[5, a] * (y * y));
                                if (dist < dBest)
                                {
                                    dSecond = dBest;
                                    second = best;
                                    dBest = dist;
                                    best = a;
                                }
                                else if (dist < dSecond)
                                {
                                    dSecond = dist;
                                    second = a;
                                }
                            }
                        }
                        xBest = this.FGratMat[3, best] + this.FGratMat[4, best] * y + this.FGratMat[5, best] * (y * y);
                        xSecond = this.FGratMat[3, second] + this.FGratMat[4, second] * y + this.FGratMat[5, second] * (y * y);
                        result = this.FGratMat[2, second] + (this.FGratMat[2, best] - this.FGratMat[2, second]) * (x - xSecond) / (xBest - xSecond);
                        valid = true;
                    }
                    break;
                case TCalibModel.cmBiquadraticPn:
                    valid = true;
                    result = this.FCalParsPLSP[1, 0] + this.FCalParsPLSP[1, 1] * x + this.FCalParsPLSP[1, 2] * y + this.FCalParsPLSP[1, 3] * (x * x) + this.FCalParsPLSP[1, 4] * y * x + this.FCalParsPLSP[1, 5] * (y * y);
                    break;
                case TCalibModel.cmConicConformal:
                    valid = true;
                    // Conic: longitude is linear in atan(dx/dy) around the apex. On the apex row
                    // the double division gives an infinite argument, and Atan then returns plus
                    // or minus pi/2.
                    result = this.FConicPars[4] * Math.Atan((x - this.FConicPars[0]) / (y - this.FConicPars[1])) + this.FConicPars[5];
                    break;
                case TCalibModel.cmMillerCylindrical:
                    if (this.FMillercylPar[1, 0] == 0.0)
                    {
                        valid = false;
                        result = 0.0;
                    }
                    else
                    {
                        valid = true;
                        // Miller: inverts the linear x fit and converts radians to degrees.
                        result = (x - this.FMillercylPar[1, 1]) / this.FMillercylPar[1, 0] / Math.PI * 180.0;
                    }
                    break;
            }
            return result;
        }

        public double CalcLongitude(TPoint APoint, ref bool valid)
        {
            return this.CalcLongitude(APoint.X, APoint.Y, ref valid);
        }

        public bool CalcPixelCoords(double Lat, double Long, ref int x, ref int y)
        {
            int a, merBest, merSecond, parBest, parSecond;
            double px, py, dBest, dSecond, dist, tanLong;
            double[] parCoef = new double[3];
            double[] merCoef = new double[3];
            bool diverged;
            bool result = true;

            switch (this.FCalibModel)
            {
                case TCalibModel.cmParabolicIp:
                    result = false;
                    // Needs at least four graticule rows. The two meridians nearest in value to
                    // Long and the two parallels nearest to Lat are chosen. Their coefficients are
                    // interpolated linearly to give one curve for the exact latitude and one for
                    // the exact longitude.
                    if (this.FGratMat.NrOfRows >= 4)
                    {
                        merBest = 0;
                        merSecond = 0;
                        dBest = 1e20;
                        dSecond = 1e20;
                        for (a = 1; a <= this.FGratMat.NrOfRows; a++)
                        {
                            if (this.FGratMat[1, a] == 0.0)
                            {
                                dist = Math.Abs(Long - this.FGratMat[2, a]);
                                if (dist < dBest)
                                {
                                    dSecond = dBest;
                                    merSecond = merBest;
                                    dBest = dist;
                                    merBest = a;
                                }
                                else if (dist < dSecond)
                                {
                                    dSecond = dist;
                                    merSecond = a;
                                }
                            }
                        }
                        parBest = 0;
                        parSecond = 0;
                        dBest = 1e20;
                        dSecond = 1e20;
                        for (a = 1; a <= this.FGratMat.NrOfRows; a++)
                        {
                            if (this.FGratMat[1, a] == 1.0)
                            {
                                dist = Math.Abs(Lat - this.FGratMat[2, a]);
                                if (dist < dBest)
                                {
                                    dSecond = dBest;
                                    parSecond = parBest;
                                    dBest = dist;
                                    parBest = a;
                                }
                                else if (dist < dSecond)
                                {
                                    dSecond = dist;
                                    parSecond = a;
                                }
                            }
                        }
                        for (a = 3; a <= 5; a++)
                        {
                            parCoef[a - 3] = this.FGratMat[a, parSecond] + (this.FGratMat[a, parBest] - this.FGratMat[a, parSecond]) *
                                (Lat - this.FGratMat[2, parSecond]) / (this.FGratMat[2, parBest] - this.FGratMat[2, parSecond]);
                        }
                        for (a = 3; a <= 5; a++)
                        {
                            merCoef[a - 3] = this.FGratMat[a, merSecond] + (this.FGratMat[a, merBest] - this.FGratMat[a, merSecond]) *
                                (Long - this.FGratMat[2, merSecond]) / (this.FGratMat[2, merBest] - this.FGratMat[2, merSecond]);
                        }
                        // The intersection of the two curves is found by fixed-point iteration
                        // from px = 500: y comes from the parallel, then x from the meridian, for
                        // at most 15 rounds. Divergence is flagged only when both |px| and |py|
                        // exceed 50,000, and the rounded last values are written to x and y even
                        // then.
                        px = 500.0;
                        py = 0.0;
                        a = 0;
                        diverged = false;
                        while (a < 15 && !diverged)
                        {
                            a++;
                            py = parCoef[0] + px * parCoef[1] + px * px * parCoef[2];
                            px = merCoef[0] + py * merCoef[1] + py * py * merCoef[2];
                            if (Math.Abs(px) > 50000.0 && Math.Abs(py) > 50000.0)
                                diverged = true;
                        }
                        x = (int)Math.Round(px);
                        y = (int)Math.Round(py);
                        result = !diverged;
                    }
                    break;
                case TCalibModel.cmBiquadraticPn:
                    // Biquadratic: evaluates the inverse polynomials and always returns true.
                    x = (int)Math.Round(this.FCalParsSPPL[0, 0] + this.FCalParsSPPL[0, 1] * Lat + this.FCalParsSPPL[0, 2] * Long + this.FCalParsSPPL[0, 3] * (Lat * Lat) + this.FCalParsSPPL[0, 4] * Long * Lat + this.FCalParsSPPL[0, 5] * (Long * Long));
                    y = (int)Math.Round(this.FCalParsSPPL[1, 0] + this.FCalParsSPPL[1, 1] * Lat + this.FCalParsSPPL[1, 2] * Long + this.FCalParsSPPL[1, 3] * (Lat * Lat) + this.FCalParsSPPL[1, 4] * Long * Lat + this.FCalParsSPPL[1, 5] * (Long * Long));
                    break;
                case TCalibModel.cmConicConformal:
                    // With a zero factor the result is (0, 0), and true is still returned.
                    if (this.FConicPars[2] == 0.0 || this.FConicPars[4] == 0.0)
                    {
                        x = 0;
                        y = 0;
                    }
                    else
                    {
                        // tanLong is the tangent of the angle given by the longitude fit. The
                        // distance from the apex comes from the latitude fit, and dividing by
                        // sqrt(1 + tan^2) projects it onto y, with the sign flipped for negative
                        // latitudes. x then follows as apex x + dy * tan.
                        tanLong = Math.Tan((Long - this.FConicPars[5]) / this.FConicPars[4]);
                        if (Lat < 0.0)
                            y = (int)Math.Round(this.FConicPars[1] - (Lat - this.FConicPars[3]) / this.FConicPars[2] / Math.Sqrt(1.0 + tanLong * tanLong));
                        else
                            y = (int)Math.Round(this.FConicPars[1] + (Lat - this.FConicPars[3]) / this.FConicPars[2] / Math.Sqrt(1.0 + tanLong * tanLong));
                        x = (int)Math.Round(this.FConicPars[0] + (y - this.FConicPars[1]) * tanLong);
                    }
                    break;
                case TCalibModel.cmMillerCylindrical:
                    // Miller: evaluates both linear fits forward and returns true whether or not a
                    // fit exists.
                    x = (int)Math.Round(this.FMillercylPar[1, 0] * (Long / 180.0 * Math.PI) + this.FMillercylPar[1, 1]);
                    y = (int)Math.Round(this.FMillercylPar[0, 0] * Math.Log(Math.Tan(Lat / 180.0 * Math.PI * 0.4 + Math.PI / 4.0)) + this.FMillercylPar[0, 1]);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Assigning this does not refit the models or repaint.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public TCalibData CalibData
        {
            get
            {
                return this.FCalibData;
            }
            set
            {
                this.FCalibData = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string CalibDataFile
        {
            get
            {
                return this.FCalDatName;
            }
            set
            {
                this.SetCalDatName(value);
            }
        }

        public void CalibQuality(ref double QualX, ref double QualY)
        {
            int i;
            CytaRa.TCurveFit cfX = new CytaRa.TCurveFit(null);
            CytaRa.TCurveFit cfY = new CytaRa.TCurveFit(null);
            int px = 0, py = 0, numData = 0;
            double dummy = 0.0, auxX = 0.0, resultX = 0.0, auxY = 0.0, resultY = 0.0;

            cfX.Init();
            cfY.Init();
            // For the point models, every calibration point is mapped back to pixels with
            // CalcPixelCoords, and stored and computed positions go into one fit per axis. The
            // seventh output of CalcStatistics ends up in QualX and QualY. For cmParabolicIp no
            // values are entered.
            if (this.FCalibModel == TCalibModel.cmBiquadraticPn || this.FCalibModel == TCalibModel.cmConicConformal || this.FCalibModel == TCalibModel.cmMillerCylindrical)
            {
                for (i = 1; i <= this.FCalibData.NumCalQuads; i++)
                {
                    this.CalcPixelCoords(this.FCalibData.CalQuads[i - 1].Latitude, this.FCalibData.CalQuads[i - 1].Longitude, ref px, ref py);
                    cfX.EnterStatValue(this.FCalibData.CalQuads[i - 1].MapX, px);
                    cfY.EnterStatValue(this.FCalibData.CalQuads[i - 1].MapY, py);
                }
            }
            cfX.CalcStatistics(ref numData, ref dummy, ref dummy, ref dummy, ref dummy, ref auxX, ref resultX, ref QualX);
            cfY.CalcStatistics(ref numData, ref dummy, ref dummy, ref dummy, ref dummy, ref auxY, ref resultY, ref QualY);
            cfX.Free();
            cfY.Free();
            QualX = resultX;
            QualY = resultY;
        }

        public void Clear()
        {
            // Removes calibration data and forgets the image name and size; GrafBmp itself is not
            // changed here.
            this.ClearCalibData();
            this.FMapImgName = "";
            this.FMapImgWidth = 0;
            this.FMapImgHeight = 0;
            this.Paint();
        }

        public void ClearCalibData()
        {
            int i;

            // Resets the fixed capacities of 25 graticule lines, 4 corners and 200 calibration
            // points. Only the biquadratic parameters and FGratMat are reset; the conic and Miller
            // parameters keep their values.
            this.FCalibData.NumCalLines = 0;
            for (i = 1; i <= 25; i++)
                this.FCalibData.CalLines[i - 1].NumPoints = 0;
            for (i = 0; i < 4; i++)
            {
                this.FCalibData.Corners[i].Latit = 0.0;
                this.FCalibData.Corners[i].Longit = 0.0;
            }
            this.FGratMat.Resize(5, 1);
            this.FGratMat.Fill(0.0);
            for (i = 1; i <= 200; i++)
            {
                this.FCalibData.CalQuads[i - 1].Longitude = 0.0;
                this.FCalibData.CalQuads[i - 1].Latitude = 0.0;
                this.FCalibData.CalQuads[i - 1].MapX = 0;
                this.FCalibData.CalQuads[i - 1].MapY = 0;
            }
            this.FCalibData.NumCalQuads = 0;
            for (i = 1; i <= 6; i++)
            {
                this.FCalParsSPPL[0, i - 1] = 0.0;
                this.FCalParsPLSP[0, i - 1] = 0.0;
                this.FCalParsSPPL[1, i - 1] = 0.0;
                this.FCalParsPLSP[1, i - 1] = 0.0;
            }
            this.Paint();
        }

        public void ClearZoomHistory()
        {
            // All slots are zeroed, which ZoomHistory treats as empty. The current view then
            // becomes the entry in slot 1, unless the component is still loading.
            for (int i = 1; i <= 16; i++)
            {
                this.FZoomStack[i - 1].Left = 0;
                this.FZoomStack[i - 1].Top = 0;
                this.FZoomStack[i - 1].MagF = 0.0;
            }
            this.FZStackPoi = 1;
            this.ZoomStateOnStack();
        }

        public void CopyEntireMapToClipboard()
        {
            throw new BelsaRel.ESDLError(EvviTix.Units.EvviTix.GetLightEdMsg("TGeoMap.CopyEntireMapToClipboard"));
        }

        public void CopyToBMP(TBitmap DestBmp, TPoint TopLeft, double MagFact, int PosHoriz, int PosVert, int Width, int Height)
        {
            throw new BelsaRel.ESDLError(EvviTix.Units.EvviTix.GetLightEdMsg("TGeoMap.CopyToBMP"));
        }

        public void CopyToClipboard()
        {
            // Copies the displayed image without its outer two pixels from AuxBmp and draws a
            // black one-pixel frame one pixel in from the edge. The bitmap is then handed to the
            // clipboard and freed.
            TBitmap bmp = new TBitmap();
            TRect r = new TRect();

            bmp.Width = this.Width;
            bmp.Height = this.Height;
            r.Left = 2;
            r.Top = 2;
            r.Right = this.Width - 2;
            r.Bottom = this.Height - 2;
            bmp.Canvas.CopyMode = 0x00CC0020;
            bmp.Canvas.CopyRect(r, this.AuxBmp.Canvas, r);
            bmp.Canvas.Pen.Color = TColor.clBlack;
            bmp.Canvas.MoveTo(1, 1);
            bmp.Canvas.LineTo(this.Width - 2, 1);
            bmp.Canvas.LineTo(this.Width - 2, this.Height - 2);
            bmp.Canvas.LineTo(1, this.Height - 2);
            bmp.Canvas.LineTo(1, 1);
            Borland.Vcl.Units.Clipbrd.Clipboard().Assign(bmp);
            bmp.Free();
        }

        public void CreateAndLoadEmptyMap(string FName, double LatLow, double LongLow, double LatHigh, double LongHigh, double dLat, double dLong, int Wid, int Hgt, TOnDrawMapDataEvent OnDrawMapData)
        {
            int ix, iy;
            TBitmap bmp;
            double lat, lon;
            string bmpName;
            string s;
            int pos, th, tw;
            TCalQuad quad = new TCalQuad();
            TCalibData calData = new TCalibData();
            Borland.Delphi.Text outFile = null;

            calData.__Initialize__();
            // Inputs are normalised: bounds are swapped into order, non-positive steps become 1
            // degree, and sizes below 100 pixels become 100.
            if (LatHigh < LatLow)
                GarveVan.Units.GarveVan.ExChange(ref LatHigh, ref LatLow);
            if (LongHigh < LongLow)
                GarveVan.Units.GarveVan.ExChange(ref LongHigh, ref LongLow);
            if (dLat <= 0.0)
                dLat = 1.0;
            if (dLong <= 0.0)
                dLong = 1.0;
            if (Wid < 100)
                Wid = 100;
            if (Hgt < 100)
                Hgt = 100;
            // Both files share one base name: FName gets .xml and the bitmap the same base with
            // .bmp, so any extension passed in is replaced.
            FName = string.Concat(SyriTia.Units.SyriTia.StripExtension(FName), ".xml");
            bmpName = string.Concat(SyriTia.Units.SyriTia.StripExtension(FName), ".bmp");
            bmp = new TBitmap();
            bmp.PixelFormat = TPixelFormat.pf4bit;
            bmp.Width = Wid;
            bmp.Height = Hgt;
            // The map frame sits 30 pixels inside each edge, with a dotted outline 4 pixels
            // outside it.
            bmp.Canvas.MoveTo(30, 30);
            bmp.Canvas.LineTo(bmp.Width - 30, 30);
            bmp.Canvas.LineTo(bmp.Width - 30, bmp.Height - 30);
            bmp.Canvas.LineTo(30, bmp.Height - 30);
            bmp.Canvas.LineTo(30, 30);
            bmp.Canvas.Pen.Style = TPenStyle.psDot;
            bmp.Canvas.MoveTo(26, 26);
            bmp.Canvas.LineTo(bmp.Width - 30 + 4, 26);
            bmp.Canvas.LineTo(bmp.Width - 30 + 4, bmp.Height - 30 + 4);
            bmp.Canvas.LineTo(26, bmp.Height - 30 + 4);
            bmp.Canvas.LineTo(26, 26);
            bmp.Canvas.Pen.Style = TPenStyle.psDash;

            // parallels
            lat = dLat * Math.Truncate(LatLow / dLat);
            // lat starts at dLat times the truncation of LatLow / dLat. Truncation goes toward
            // zero, so for negative values the start can lie above LatLow; lines outside the frame
            // are skipped below.
            bmp.Canvas.Pen.Color = TColor.clSilver;
            while (lat < LatHigh)
            {
                // Latitude maps linearly onto the frame with LatHigh at the top. Example: LatLow
                // 10, LatHigh 20, Hgt 400 and lat 15 give pos = 400 - 30 - round(0.5 * 340) = 200.
                pos = (int)(Hgt - 30 - Math.Round((lat - LatLow) / (LatHigh - LatLow) * (Hgt - 60)));
                if (pos > 30 && pos < Hgt - 30)
                {
                    bmp.Canvas.MoveTo(30, pos);
                    bmp.Canvas.LineTo(bmp.Width - 30, pos);
                    // Labels use degrees and minutes for steps above 0.06 and add seconds
                    // otherwise. The absolute value is printed with N or S and appears on both
                    // sides of the frame.
                    if (dLat > 0.06)
                        s = string.Concat(" ", GarveVan.Units.GarveVan.DegreeToStr(Math.Abs(lat), TDegreeFormat.dfDegMin, 0));
                    else
                        s = string.Concat(" ", GarveVan.Units.GarveVan.DegreeToStr(Math.Abs(lat), TDegreeFormat.dfDegMinSec, 0));
                    if (lat < 0.0)
                        s = string.Concat(s, " S ");
                    else
                        s = string.Concat(s, " N ");
                    th = bmp.Canvas.TextHeight(s);
                    tw = bmp.Canvas.TextWidth(s);
                    bmp.Canvas.TextOut(36, pos - th / 2, s);
                    bmp.Canvas.TextOut(Wid - 30 - 6 - tw, pos - th / 2, s);
                }
                lat = lat + dLat;
            }

            // meridians
            lon = dLong * Math.Truncate(LongLow / dLong);
            // Meridians start the same way, and the silver dashed pen set for the parallels is
            // still in use.
            while (lon < LongHigh)
            {
                // Longitude maps left to right onto the frame; labels with E or W go above and
                // below it.
                pos = (int)(30 + Math.Round((lon - LongLow) / (LongHigh - LongLow) * (Wid - 60)));
                if (pos > 30 && pos < Wid - 30)
                {
                    bmp.Canvas.MoveTo(pos, 30);
                    bmp.Canvas.LineTo(pos, bmp.Height - 30);
                    if (dLong > 0.06)
                        s = string.Concat(" ", GarveVan.Units.GarveVan.DegreeToStr(Math.Abs(lon), TDegreeFormat.dfDegMin, 0));
                    else
                        s = string.Concat(" ", GarveVan.Units.GarveVan.DegreeToStr(Math.Abs(lon), TDegreeFormat.dfDegMinSec, 0));
                    if (lon < 0.0)
                        s = string.Concat(s, " W ");
                    else
                        s = string.Concat(s, " E ");
                    th = bmp.Canvas.TextHeight(s);
                    tw = bmp.Canvas.TextWidth(s);
                    bmp.Canvas.TextOut(pos - tw / 2, 24 - th, s);
                    bmp.Canvas.TextOut(pos - tw / 2, Hgt - 30 + 6, s);
                }
                lon = lon + dLong;
            }

            // The caller may draw extra content onto the canvas before the bitmap is saved.
            if (OnDrawMapData != null)
                OnDrawMapData(this, bmp.Canvas, LatLow, LongLow, LatHigh, LongHigh, Wid, Hgt);
            bmp.SaveToFile(bmpName);
            bmp.Free();
            this.ClearCalibData();

            calData.MapFName = bmpName;
            calData.Caption = "Map generated by Trailview";
            calData.Corners[0].Longit = LongLow;
            calData.Corners[0].Latit = LatHigh;
            calData.Corners[3].Longit = LongHigh;
            calData.Corners[3].Latit = LatHigh;
            calData.Corners[2].Longit = LongHigh;
            calData.Corners[2].Latit = LatLow;
            calData.Corners[1].Longit = LongLow;
            calData.Corners[1].Latit = LatLow;
            calData.Resolution = 0.0;
            calData.NumCalLines = 0;
            // Nine calibration points on a 3 x 3 grid at the frame corners, edge midpoints and
            // centre carry the same linear mapping used to draw the lines. Example: Wid 500 gives
            // MapX 30, 250 and 470.
            calData.NumCalQuads = 9;
            for (iy = 1; iy <= 3; iy++)
            {
                for (ix = 1; ix <= 3; ix++)
                {
                    quad.Longitude = LongLow + (ix - 1) * (LongHigh - LongLow) / 2.0;
                    quad.Latitude = LatLow + (iy - 1) * (LatHigh - LatLow) / 2.0;
                    quad.MapX = (int)Math.Round(30.0 + (ix - 1) * (Wid - 60) / 2.0);
                    quad.MapY = (int)Math.Round(Hgt - 30 - (iy - 1) * (Hgt - 60) / 2.0);
                    calData.CalQuads[(iy - 1) * 3 + ix - 1] = quad;
                }
            }

            // The data is written as a biquadratic block with id EvviTix_caldata and read back
            // through LoadCalDataFromXML, which also loads the bitmap named in it.
            Borland.Delphi.Units.System.AssignFile(ref outFile, FName);
            Borland.Delphi.Units.System.Rewrite(outFile);
            EvviTix.Units.EvviTix.WriteRawCalDataToOpenXMLFile(ref outFile, true, "EvviTix_caldata", calData, TCalibModel.cmBiquadraticPn);
            Borland.Delphi.Units.System.CloseFile(outFile);
            this.LoadCalDataFromXML(FName, "EvviTix_caldata");
            this.Paint();
        }

        public TPoint ControlToMapImage(TPoint APoint)
        {
            TPoint result;

            // Example: FMagnify 2 and FTopLeft (100, 50) map control point (40, 20) to map pixel
            // (120, 60), and MapImageToControl turns (120, 60) back into (40, 20).
            result.X = (int)(Math.Round(APoint.X / this.FMagnify) + this.FTopLeft.X);
            result.Y = (int)(Math.Round(APoint.Y / this.FMagnify) + this.FTopLeft.Y);
            return result;
        }

        [System.ComponentModel.Browsable(false)]
        public int HighLightLandMark
        {
            get
            {
                return this.FHighLM;
            }
            set
            {
                this.SetHighLM(value);
            }
        }

        public void CopyToOpenPrinter(ref int x, ref int y, double ScaleF)
        {
            throw new BelsaRel.ESDLError(EvviTix.Units.EvviTix.GetLightEdMsg("TGeoMap.CopyToOpenPrinter"));
        }

        public void CopyToOpenPrinter(TRect MapWindow, int Scale, int PosHoriz, int PosVert)
        {
            throw new BelsaRel.ESDLError(EvviTix.Units.EvviTix.GetLightEdMsg("TGeoMap.CopyToOpenPrinter"));
        }

        public void CopyToOpenPrinter(TPoint TopLeft, int Scale, int PosHoriz, int PosVert, int Width, int Height)
        {
            throw new BelsaRel.ESDLError(EvviTix.Units.EvviTix.GetLightEdMsg("TGeoMap.CopyToOpenPrinter"));
        }

        public int FindLandMark(double Lat, double Long, int ClassFlag)
        {
            int i;
            double dist, lmLat, lmLong, minDist;
            int result = 0;

            if (this.FNumLandMarks > 0)
            {
                // ClassFlag -1 matches every class; values below -1 or above 255 are also treated
                // as -1.
                if (ClassFlag < -1)
                    ClassFlag = -1;
                if (ClassFlag > 255)
                    ClassFlag = -1;
                minDist = 1e10;
                for (i = 1; i <= this.FNumLandMarks; i++)
                {
                    if (this.FLandMarks[i - 1].ClassFlag == ClassFlag || ClassFlag == -1)
                    {
                        lmLat = this.FLandMarks[i - 1].Latitude;
                        lmLong = this.FLandMarks[i - 1].Longitude;
                        // Distance is the squared difference in degrees, not a great-circle
                        // distance. The first of equally near landmarks wins, and 0 means none
                        // matched.
                        dist = (lmLat - Lat) * (lmLat - Lat) + (lmLong - Long) * (lmLong - Long);
                        if (dist < minDist)
                        {
                            minDist = dist;
                            result = i;
                        }
                    }
                }
            }
            return result;
        }

        public bool IsPositionWithinMap(double Latit, double Longit)
        {
            // Tests against the four corners in FCalibData, so it depends on them having been read
            // from data or computed by CalcExtentsAndResolution.
            return EvviTix.Units.EvviTix.PositionInMap(Latit, Longit, this.FCalibData.Corners);
        }

        /// <summary>
        /// Indices are 1-based, as in GetLandMarkData.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("LandMarkData")]
        [System.ComponentModel.Browsable(false)]
        public TLandMark this[int i]
        {
            get
            {
                return this.GetLandMarkData(i);
            }
            set
            {
                this.SetLandMarkData(i, value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TLandMark LandMarkDefault
        {
            get
            {
                return this.FDefaultLM;
            }
            set
            {
                this.FDefaultLM = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public double LastClickLatitude
        {
            get
            {
                return this.GetLastMClickLatitude();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public double LastClickLongitude
        {
            get
            {
                return this.GetLastMClickLongitude();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int LastClickPosX
        {
            get
            {
                return this.FLastMClickPosX;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int LastClickPosY
        {
            get
            {
                return this.FLastMClickPosY;
            }
        }

        public bool get_LMClassVisible(byte i)
        {
            return this.GetClassVisibility(i);
        }

        public void set_LMClassVisible(byte i, bool value)
        {
            this.SetClassVisibility(i, value);
        }

        [System.ComponentModel.Browsable(false)]
        public int LMRandomDisplayThreshold
        {
            get
            {
                return this.FLMRandSampleLimit;
            }
            set
            {
                this.SetRandSampleLimit(value);
            }
        }

        public bool LoadCalDataFromXML(string FName, string DataID)
        {
            bool result = false;
            Borland.Delphi.Text inFile = null;

            // Returns false without reading when IOResult reports a failure after Reset; the file
            // is closed only on the success path.
            Borland.Delphi.Units.System.AssignFile(ref inFile, FName);
            Borland.Delphi.Units.System.Reset(inFile);
            if (Borland.Delphi.Units.System.IOResult() == 0)
            {
                result = this.ReadCalDataFromOpenXMLFile(ref inFile, DataID);
                Borland.Delphi.Units.System.CloseFile(inFile);
            }
            return result;
        }

        public bool LoadCalDataFromXML(TMemoryStream InStream, string DataID)
        {
            // Parses the same XML as the file version, reading lines from the stream through
            // ReadLnStream.
            return this.ReadCalDataIntern(false, null, InStream, DataID);
        }

        public bool LoadLandMarks(string FName, string DataID)
        {
            bool result = false;
            Borland.Delphi.Text inFile = null;

            // Opens and checks the file the same way as LoadCalDataFromXML, then hands it to
            // ReadLandMarksFromOpenXMLFile.
            Borland.Delphi.Units.System.AssignFile(ref inFile, FName);
            Borland.Delphi.Units.System.Reset(inFile);
            if (Borland.Delphi.Units.System.IOResult() == 0)
            {
                result = this.ReadLandMarksFromOpenXMLFile(ref inFile, DataID);
                Borland.Delphi.Units.System.CloseFile(inFile);
            }
            return result;
        }

        [System.ComponentModel.Browsable(false)]
        public double Magnification
        {
            get
            {
                return this.FMagnify;
            }
            set
            {
                this.SetMagnification(value);
            }
        }

        public TPoint MapImageToControl(TPoint APoint)
        {
            TPoint result;

            result.X = (int)Math.Round((APoint.X - this.FTopLeft.X) * this.FMagnify);
            result.Y = (int)Math.Round((APoint.Y - this.FTopLeft.Y) * this.FMagnify);
            return result;
        }

        [System.ComponentModel.Browsable(false)]
        public string MapImgFile
        {
            get
            {
                return this.FMapImgName;
            }
            set
            {
                this.SetMapImgName(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int MapImgHeight
        {
            get
            {
                return this.FMapImgHeight;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int MapImgWidth
        {
            get
            {
                return this.FMapImgWidth;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TBitmap MapBitmap
        {
            get
            {
                return this.GrafBmp;
            }
            set
            {
                this.SetMapBitMap(value);
            }
        }

        public bool MouseBox(ref int xLo, ref int yLo, ref int xHi, ref int yHi)
        {
            TMouseActMode oldAction;
            bool result;

            // Runs a modal wait: mouse actions are switched off, the box is requested, and
            // messages are pumped until the box is done or set inactive by a right button or
            // MouseBoxAbort. The result is in control pixels, ordered so that xLo <= xHi and yLo
            // <= yHi, and the previous mouse mode is restored.
            oldAction = this.FMouseAction;
            this.FMouseAction = TMouseActMode.amNone;
            this.FMouseBoxState = TMouseBoxState.bsRequested;
            do
            {
                Borland.Vcl.Units.Forms.Application.ProcessMessages();
            }
            while (this.FMouseBoxState != TMouseBoxState.bsDone && this.FMouseBoxState != TMouseBoxState.bsInactive);
            if (this.FMouseBoxState == TMouseBoxState.bsDone)
            {
                xLo = this.FMouseBoxX1;
                yLo = this.FMouseBoxY1;
                xHi = this.FMouseBoxX2;
                yHi = this.FMouseBoxY2;
                if (xLo > xHi)
                    GarveVan.Units.GarveVan.ExChange(ref xLo, ref xHi);
                if (yLo > yHi)
                    GarveVan.Units.GarveVan.ExChange(ref yLo, ref yHi);
            }
            result = this.FMouseBoxState == TMouseBoxState.bsDone;
            this.FMouseBoxState = TMouseBoxState.bsInactive;
            this.FMouseAction = oldAction;
            return result;
        }

        public void MouseBoxAbort()
        {
            this.FMouseBoxState = TMouseBoxState.bsInactive;
        }

        [System.ComponentModel.Browsable(false)]
        public int NumLandMarks
        {
            get
            {
                return this.FNumLandMarks;
            }
        }

        public void PanMapToFillWindow()
        {
            // Clamps FTopLeft so the visible area lies inside the image. Example: image width 800,
            // control width 500 and FMagnify 1 give a largest left of 300. The lower bound of 0 is
            // applied last, so an image smaller than the view ends with top-left 0.
            if (this.FTopLeft.X > this.FMapImgWidth - this.Width / this.FMagnify)
                this.FTopLeft.X = (int)Math.Round(this.FMapImgWidth - this.Width / this.FMagnify);
            if (this.FTopLeft.Y > this.FMapImgHeight - this.Height / this.FMagnify)
                this.FTopLeft.Y = (int)Math.Round(this.FMapImgHeight - this.Height / this.FMagnify);
            if (this.FTopLeft.X < 0)
                this.FTopLeft.X = 0;
            if (this.FTopLeft.Y < 0)
                this.FTopLeft.Y = 0;
        }

        public void PrintIt(double ScaleF)
        {
            throw new BelsaRel.ESDLError(EvviTix.Units.EvviTix.GetLightEdMsg("TGeoMap.PrintIt"));
        }

        public bool ReadCalDataFromOpenXMLFile(ref Borland.Delphi.Text InFile, string DataID)
        {
            return this.ReadCalDataIntern(true, InFile, null, DataID);
        }

        public void RecalcCalibration()
        {
            // Refits every model whatever FCalibModel is, then recomputes corners and resolution
            // from the active model and repaints.
            this.RecalcGratMat();
            this.CalcBiquadraticCalibration();
            this.CalcConicCalibration();
            this.CalcMillerCylCalibration();
            this.CalcExtentsAndResolution();
            this.Paint();
        }

        public void RemoveAllLandMarks()
        {
            // The count drops to 0, and ResizeLandMarkArray keeps the old entries in their slots.
            this.FNumLandMarks = 0;
            this.ResizeLandMarkArray();
            this.Paint();
        }

        public void RemoveLastLandMark()
        {
            if (this.FNumLandMarks > 0)
            {
                bool canRemove = true;
                // OnLandMarkAction may veto the removal through canRemove. The landmark is only
                // dropped from the count; its slot is not cleared.
                if (this.FOnLMAction != null)
                    this.FOnLMAction(this, ref canRemove, TLandMarkAction.lmaRemove, this.FLandMarks[this.FNumLandMarks - 1]);
                if (canRemove)
                    this.FNumLandMarks--;
            }
            if (this.FNumLandMarks == 0)
                this.ResizeLandMarkArray();
            this.Paint();
        }

        public bool RenameMapImg(string Name)
        {
            bool result = false;
            string ext, path;

            // The new name is reduced to 8.3-compatible characters and stripped of path and
            // extension, and the file keeps its directory and extension. The method returns false
            // without renaming when no image name is set, the reduced name is empty or the file
            // does not exist.
            Name = EvraNix.Units.EvraNix.ReduceStringToFN83CompliantChars(Name);
            Name = Borland.Vcl.Units.SysUtils.ExtractFileName(Name);
            Name = SyriTia.Units.SyriTia.StripExtension(Name);
            ext = Borland.Vcl.Units.SysUtils.ExtractFileExt(this.FMapImgName);
            path = Borland.Vcl.Units.SysUtils.ExtractFilePath(this.FMapImgName);
            if (!string.IsNullOrEmpty(this.FMapImgName) && !string.IsNullOrEmpty(Name) && Borland.Vcl.Units.SysUtils.FileExists(this.FMapImgName))
            {
                Name = string.Concat(path, Name, ext);
                Borland.Vcl.Units.SysUtils.RenameFile(this.FMapImgName, Name);
                this.FMapImgName = Name;
                result = true;
            }
            return result;
        }

        public void SaveCalDataAsXML(string FileName, string DataID)
        {
            Borland.Delphi.Text outFile = null;

            // Rewrite creates or truncates the file, and the data block is written with a header.
            Borland.Delphi.Units.System.AssignFile(ref outFile, FileName);
            Borland.Delphi.Units.System.Rewrite(outFile);
            this.WriteCalDataToOpenXMLFile(ref outFile, true, DataID);
            Borland.Delphi.Units.System.CloseFile(outFile);
        }

        public void SaveLandmarks(string FileName, string DataID)
        {
            throw new BelsaRel.ESDLError(EvviTix.Units.EvviTix.GetLightEdMsg("TGeoMap.SaveLandmarks"));
        }

        public void SetHighLightProperties(TColor ColorFG, TColor ColorBG, bool Transparent)
        {
            this.FHighLMColFG = ColorFG;
            this.FHighLMColBG = ColorBG;
            this.FHighLMTrans = Transparent;
            this.Paint();
        }

        [System.ComponentModel.Browsable(false)]
        public bool SuppressPaint
        {
            get
            {
                return this.FSuppressPaint;
            }
            set
            {
                this.SetSuppressPaint(value);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TPoint TopLeft
        {
            get
            {
                return this.FTopLeft;
            }
            set
            {
                this.SetTopLeft(value);
            }
        }

        public void WriteCalDataToOpenXMLFile(ref Borland.Delphi.Text OutFile, bool CreateHeader, string DataID)
        {
            // Corners and resolution are recomputed from the active model before writing, so
            // values read from a file are replaced. The image file name written is FMapImgName.
            this.CalcExtentsAndResolution();
            this.FCalibData.MapFName = this.FMapImgName;
            EvviTix.Units.EvviTix.WriteRawCalDataToOpenXMLFile(ref OutFile, CreateHeader, DataID, this.FCalibData, this.FCalibModel);
        }

        public void WriteLandMarksToOpenXMLFile(ref Borland.Delphi.Text OutFile, bool CreateHeader, string DataID)
        {
            throw new BelsaRel.ESDLError(EvviTix.Units.EvviTix.GetLightEdMsg("TGeoMap.WriteLandmarksToOpenXMLFile"));
        }

        public void RestoreLastDeletedCalPoint()
        {
            switch (this.FCalibModel)
            {
                case TCalibModel.cmParabolicIp:
                    if (this.FRestoreParaIpOK)
                    {
                        this.AddCalibPoint(this.FParaIpOops.LineType, this.FParaIpOops.LineValue, this.FParaIpOops.CalPoints[0].X, this.FParaIpOops.CalPoints[0].Y);
                        this.FRestoreParaIpOK = false;
                    }
                    break;
                case TCalibModel.cmBiquadraticPn:
                case TCalibModel.cmConicConformal:
                case TCalibModel.cmMillerCylindrical:
                    // For the point models, the saved point goes back through AddCalibPoint, which
                    // refits, and the flag is cleared.
                    if (this.FRestoreBiQuadOK)
                    {
                        this.AddCalibPoint(this.FBiQuadOops.Latitude, this.FBiQuadOops.Longitude, this.FBiQuadOops.MapX, this.FBiQuadOops.MapY);
                        this.FRestoreBiQuadOK = false;
                    }
                    break;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TZoomState ZoomState
        {
            get
            {
                return this.FZoomState;
            }
        }

        public void ZoomHistory(int Index)
        {
            int t;

            // Index 0 restores the newest entry and -1 to -15 older ones, using the same slot
            // arithmetic as GetZoomStackEntry. An all-zero slot counts as empty and is skipped. A
            // restore neither pushes a new entry nor raises OnZoomPan.
            if (Index > -16 && Index <= 0)
            {
                t = this.FZStackPoi + Index - 1;
                if (t < 1)
                    t += 16;
                if (this.FZoomStack[t - 1].Left != 0 || this.FZoomStack[t - 1].Top != 0 || this.FZoomStack[t - 1].MagF != 0.0)
                {
                    this.FTopLeft.X = this.FZoomStack[t - 1].Left;
                    this.FTopLeft.Y = this.FZoomStack[t - 1].Top;
                    this.FMagnify = this.FZoomStack[t - 1].MagF;
                    this.Paint();
                }
            }
        }

        public TgmZoomStackEntry get_ZoomStack(int StackIx)
        {
            return this.GetZoomStackEntry(StackIx);
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)0)]
        public new TAlign Align
        {
            get
            {
                return base.Align;
            }
            set
            {
                base.Align = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public bool AllowPan
        {
            get
            {
                return this.GetAllowPan();
            }
            set
            {
                this.SetAllowPan(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public bool AntiAlias
        {
            get
            {
                return this.FAntiAlias;
            }
            set
            {
                this.SetAntiAlias(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TCalibModel CalibModel
        {
            get
            {
                return this.FCalibModel;
            }
            set
            {
                this.SetCalibModel(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public double CacheMagLimit
        {
            get
            {
                return this.FCacheMagLimit;
            }
            set
            {
                this.SetCacheMagLimit(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TColor ColorBackGnd
        {
            get
            {
                return this.FColorBakGnd;
            }
            set
            {
                this.SetColorBakGnd(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TColor ColorGraticule
        {
            get
            {
                return this.FColorGratLine;
            }
            set
            {
                this.SetColorGratLine(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TColor ColorCalibPoints
        {
            get
            {
                return this.FColorGratPoints;
            }
            set
            {
                this.SetColorGratPoints(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TColor ColorFrame
        {
            get
            {
                return this.FFrameColor;
            }
            set
            {
                this.SetColorFrame(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public bool ConfinePanToMapImage
        {
            get
            {
                return this.FConfinePan;
            }
            set
            {
                this.SetConfinePan(value);
            }
        }

        [System.ComponentModel.DefaultValue((short)(-12))]
        [System.ComponentModel.Browsable(true)]
        public new TCursor DragCursor
        {
            get
            {
                return base.DragCursor;
            }
            set
            {
                base.DragCursor = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)0)]
        public new TDragMode DragMode
        {
            get
            {
                return base.DragMode;
            }
            set
            {
                base.DragMode = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public string EmptyMsg
        {
            get
            {
                return this.FEmptyMsg;
            }
            set
            {
                this.SetEmptyMsg(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TFrameStyle FrameStyle
        {
            get
            {
                return this.FFrameStyle;
            }
            set
            {
                this.SetFrameStyle(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public double GratLineDist
        {
            get
            {
                return this.FGratLineDist;
            }
            set
            {
                this.SetGratLineDist(value);
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TMouseActMode MouseAction
        {
            get
            {
                return this.FMouseAction;
            }
            set
            {
                // Set directly, without resetting zoom-window or rubber-band state left over from
                // the previous mode.
                this.FMouseAction = value;
            }
        }

        [System.ComponentModel.DefaultValue((short)(-1))]
        [System.ComponentModel.Browsable(true)]
        public new bool ParentShowHint
        {
            get
            {
                return base.ParentShowHint;
            }
            set
            {
                base.ParentShowHint = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public new TPopupMenu PopupMenu
        {
            get
            {
                return base.PopupMenu;
            }
            set
            {
                base.PopupMenu = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public TShowGrat ShowGraticule
        {
            get
            {
                return this.FShowGrat;
            }
            set
            {
                this.SetShowGrat(value);
            }
        }

        public bool get_ShowHint()
        {
            return base.ShowHint;
        }

        public void set_ShowHint(bool Value)
        {
            base.ShowHint = Value;
        }

        public bool stored_ShowHint()
        {
            return base.stored_ShowHint();
        }

        public bool get_Visible()
        {
            return base.Visible;
        }

        public void set_Visible(bool Value)
        {
            base.Visible = Value;
        }

        public bool stored_Visible()
        {
            return base.stored_Visible();
        }

        public TNotifyEvent get_OnClick()
        {
            return base.OnClick;
        }

        public void set_OnClick(TNotifyEvent Value)
        {
            base.OnClick = Value;
        }

        public bool stored_OnClick()
        {
            return base.stored_OnClick();
        }

        public TOnRubberBandActionEvent get_OnBeginRubberBand()
        {
            return this.FOnBeginRubberBand;
        }

        public void set_OnBeginRubberBand(TOnRubberBandActionEvent Value)
        {
            this.FOnBeginRubberBand = Value;
        }

        /// <summary>
        /// Holds one handler only: add replaces any previous handler, and remove clears it only
        /// when the given handler is the one stored. The other events below follow the same rule.
        /// </summary>
        public event TOnRubberBandActionEvent OnBeginRubberBand
        {
            add
            {
                this.set_OnBeginRubberBand(value);
            }
            remove
            {
                if (object.Equals(this.get_OnBeginRubberBand(), value))
                    this.set_OnBeginRubberBand(null);
            }
        }

        public TOnRubberBandActionEvent get_OnContinueRubberBand()
        {
            return this.FOnContRubberBand;
        }

        public void set_OnContinueRubberBand(TOnRubberBandActionEvent Value)
        {
            this.FOnContRubberBand = Value;
        }

        public event TOnRubberBandActionEvent OnContinueRubberBand
        {
            add
            {
                this.set_OnContinueRubberBand(value);
            }
            remove
            {
                if (object.Equals(this.get_OnContinueRubberBand(), value))
                    this.set_OnContinueRubberBand(null);
            }
        }

        public TOnRubberBandActionEvent get_OnEndRubberBand()
        {
            return this.FOnEndRubberBand;
        }

        public void set_OnEndRubberBand(TOnRubberBandActionEvent Value)
        {
            this.FOnEndRubberBand = Value;
        }

        public event TOnRubberBandActionEvent OnEndRubberBand
        {
            add
            {
                this.set_OnEndRubberBand(value);
            }
            remove
            {
                if (object.Equals(this.get_OnEndRubberBand(), value))
                    this.set_OnEndRubberBand(null);
            }
        }

        public TProgressEvent get_OnDataLoading()
        {
            return this.FOnDataLoading;
        }

        public void set_OnDataLoading(TProgressEvent Value)
        {
            this.FOnDataLoading = Value;
        }

        public event TProgressEvent OnDataLoading
        {
            add
            {
                this.set_OnDataLoading(value);
            }
            remove
            {
                if (object.Equals(this.get_OnDataLoading(), value))
                    this.set_OnDataLoading(null);
            }
        }

        public TRenderEvent get_OnDataRendered()
        {
            return this.FOnDataRendered;
        }

        public void set_OnDataRendered(TRenderEvent Value)
        {
            this.FOnDataRendered = Value;
        }

        public event TRenderEvent OnDataRendered
        {
            add
            {
                this.set_OnDataRendered(value);
            }
            remove
            {
                if (object.Equals(this.get_OnDataRendered(), value))
                    this.set_OnDataRendered(null);
            }
        }

        public TDrawLandMarkEvent get_OnDrawLandmark()
        {
            return this.FOnDrawLandmark;
        }

        public void set_OnDrawLandmark(TDrawLandMarkEvent Value)
        {
            this.FOnDrawLandmark = Value;
        }

        public event TDrawLandMarkEvent OnDrawLandmark
        {
            add
            {
                this.set_OnDrawLandmark(value);
            }
            remove
            {
                if (object.Equals(this.get_OnDrawLandmark(), value))
                    this.set_OnDrawLandmark(null);
            }
        }

        public TNotifyEvent get_OnDblClick()
        {
            return base.OnDblClick;
        }

        public void set_OnDblClick(TNotifyEvent Value)
        {
            base.OnDblClick = Value;
        }

        public TMapImgRequestEvent get_OnMapImageRequest()
        {
            return this.FOnMapImgRequest;
        }

        public void set_OnMapImageRequest(TMapImgRequestEvent Value)
        {
            this.FOnMapImgRequest = Value;
        }

        public event TMapImgRequestEvent OnMapImageRequest
        {
            add
            {
                this.set_OnMapImageRequest(value);
            }
            remove
            {
                if (object.Equals(this.get_OnMapImageRequest(), value))
                    this.set_OnMapImageRequest(null);
            }
        }

        public TLandMarkActionEvent get_OnLandMarkAction()
        {
            return this.FOnLMAction;
        }

        public void set_OnLandMarkAction(TLandMarkActionEvent Value)
        {
            this.FOnLMAction = Value;
        }

        public event TLandMarkActionEvent OnLandMarkAction
        {
            add
            {
                this.set_OnLandMarkAction(value);
            }
            remove
            {
                if (object.Equals(this.get_OnLandMarkAction(), value))
                    this.set_OnLandMarkAction(null);
            }
        }

        public TMouseEvent get_OnMouseDown()
        {
            return base.OnMouseDown;
        }

        public void set_OnMouseDown(TMouseEvent Value)
        {
            base.OnMouseDown = Value;
        }

        public TMouseMoveEvent get_OnMouseMove()
        {
            return base.OnMouseMove;
        }

        public void set_OnMouseMove(TMouseMoveEvent Value)
        {
            base.OnMouseMove = Value;
        }

        public TMouseWheelEvent get_OnMouseWheel()
        {
            return base.OnMouseWheel;
        }

        public void set_OnMouseWheel(TMouseWheelEvent Value)
        {
            base.OnMouseWheel = Value;
        }

        public TMouseWheelUpDownEvent get_OnMouseWheelUp()
        {
            return base.OnMouseWheelUp;
        }

        public void set_OnMouseWheelUp(TMouseWheelUpDownEvent Value)
        {
            base.OnMouseWheelUp = Value;
        }

        public TMouseWheelUpDownEvent get_OnMouseWheelDown()
        {
            return base.OnMouseWheelDown;
        }

        public void set_OnMouseWheelDown(TMouseWheelUpDownEvent Value)
        {
            base.OnMouseWheelDown = Value;
        }

        public TMouseEvent get_OnMouseUp()
        {
            return base.OnMouseUp;
        }

        public void set_OnMouseUp(TMouseEvent Value)
        {
            base.OnMouseUp = Value;
        }

        public TStartDragEvent get_OnStartDrag()
        {
            return base.OnStartDrag;
        }

        public void set_OnStartDrag(TStartDragEvent Value)
        {
            base.OnStartDrag = Value;
        }

        public TDragDropEvent get_OnDragDrop()
        {
            return base.OnDragDrop;
        }

        public void set_OnDragDrop(TDragDropEvent Value)
        {
            base.OnDragDrop = Value;
        }

        public TEndDragEvent get_OnEndDrag()
        {
            return base.OnEndDrag;
        }

        public void set_OnEndDrag(TEndDragEvent Value)
        {
            base.OnEndDrag = Value;
        }

        public TDragOverEvent get_OnDragOver()
        {
            return base.OnDragOver;
        }

        public void set_OnDragOver(TDragOverEvent Value)
        {
            base.OnDragOver = Value;
        }

        public TCanResizeEvent get_OnCanResize()
        {
            return base.OnCanResize;
        }

        public void set_OnCanResize(TCanResizeEvent Value)
        {
            base.OnCanResize = Value;
        }

        public TNotifyEvent get_OnResize()
        {
            return base.OnResize;
        }

        public void set_OnResize(TNotifyEvent Value)
        {
            base.OnResize = Value;
        }

        public TZoomPanEvent get_OnZoomPan()
        {
            return this.FOnZoomPan;
        }

        public void set_OnZoomPan(TZoomPanEvent Value)
        {
            this.FOnZoomPan = Value;
        }

        public event TZoomPanEvent OnZoomPan
        {
            add
            {
                this.set_OnZoomPan(value);
            }
            remove
            {
                if (object.Equals(this.get_OnZoomPan(), value))
                    this.set_OnZoomPan(null);
            }
        }

        /// <summary>
        /// Draws a calibration point marker (cross within a diamond) into the internal bitmap.
        /// </summary>
        private static void DrawCrossMarker(TGeoMap Self, TPoint APoint)
        {
            // The marker is drawn on AuxBmp at APoint. Its arms are 8 px long, and two
            // diamonds at +1 and +2 px give a white-outlined double frame.
            Self.AuxBmp.Canvas.Pen.Color = Self.FColorGratPoints;
            // The cross and the inner diamond use the calibration-point colour, in AuxBmp
            // coordinates as passed by the caller.
            Self.AuxBmp.Canvas.MoveTo(APoint.X - 8, APoint.Y);
            Self.AuxBmp.Canvas.LineTo(APoint.X + 8, APoint.Y);
            Self.AuxBmp.Canvas.MoveTo(APoint.X, APoint.Y - 8);
            Self.AuxBmp.Canvas.LineTo(APoint.X, APoint.Y + 8);
            Self.AuxBmp.Canvas.MoveTo(APoint.X - 8, APoint.Y);
            Self.AuxBmp.Canvas.LineTo(APoint.X, APoint.Y - 8);
            Self.AuxBmp.Canvas.LineTo(APoint.X + 8, APoint.Y);
            Self.AuxBmp.Canvas.LineTo(APoint.X, APoint.Y + 8);
            Self.AuxBmp.Canvas.LineTo(APoint.X - 8, APoint.Y);
            Self.AuxBmp.Canvas.Pen.Color = TColor.clWhite;
            Self.AuxBmp.Canvas.MoveTo(APoint.X - 8 - 1, APoint.Y);
            Self.AuxBmp.Canvas.LineTo(APoint.X, APoint.Y - 8 - 1);
            Self.AuxBmp.Canvas.LineTo(APoint.X + 8 + 1, APoint.Y);
            Self.AuxBmp.Canvas.LineTo(APoint.X, APoint.Y + 8 + 1);
            Self.AuxBmp.Canvas.LineTo(APoint.X - 8 - 1, APoint.Y);
            // The outer diamond goes back to the calibration-point colour, which stays the pen
            // colour when the method returns.
            Self.AuxBmp.Canvas.Pen.Color = Self.FColorGratPoints;
            Self.AuxBmp.Canvas.MoveTo(APoint.X - 8 - 2, APoint.Y);
            Self.AuxBmp.Canvas.LineTo(APoint.X, APoint.Y - 8 - 2);
            Self.AuxBmp.Canvas.LineTo(APoint.X + 8 + 2, APoint.Y);
            Self.AuxBmp.Canvas.LineTo(APoint.X, APoint.Y + 8 + 2);
            Self.AuxBmp.Canvas.LineTo(APoint.X - 8 - 2, APoint.Y);
        }

        /// <summary>
        /// Appends the current conic parameters and residuals to a text file.
        /// </summary>
        private static void LogConicOptimization(ref CalibrationData a, TGeoMap Self)
        {
            int i;
            string line = "";
            double q;

            // Writes one line per call: the apex with no decimals, the four fitted parameters and
            // both residuals with two, and the combined score with four. The line is appended to
            // conicopti.txt, a relative path.
            line = line + EvviTix.Units.EvviTix.strff(Self.FConicPars[0], 8, 0) + " ";
            line = line + EvviTix.Units.EvviTix.strff(Self.FConicPars[1], 8, 0) + " ";
            for (i = 3; i <= 6; i++)
            {
                line = line + EvviTix.Units.EvviTix.strff(Self.FConicPars[i - 1], 8, 2) + " ";
            }
            line = line + EvviTix.Units.EvviTix.strff(a.resLat, 8, 2) + " ";
            line = line + EvviTix.Units.EvviTix.strff(a.resLong, 8, 2) + " ";
            q = a.resLat * a.resLat + a.resLong * a.resLong;
            line = line + EvviTix.Units.EvviTix.strff(q, 8, 4) + " ";
            SyriTia.Units.SyriTia.AppendToTextFile("conicopti.txt", line);
        }

        /// <summary>
        /// Fits the conic conformal parameters for the current cone apex
        /// (FConicPars[0], FConicPars[1]) and computes the residuals.
        /// </summary>
        private static void ComputeConicFit(ref CalibrationData a, TGeoMap Self)
        {
            int i;
            double dx, dy, err;

            // With fewer than three calibration points nothing is computed, and every output keeps
            // its previous value.
            if (Self.FCalibData.NumCalQuads > 2)
            {
                a.CurveFit.Init();
                for (i = 1; i <= Self.FCalibData.NumCalQuads; i++)
                {
                    dx = Self.FCalibData.CalQuads[i - 1].MapX - Self.FConicPars[0];
                    dy = Self.FCalibData.CalQuads[i - 1].MapY - Self.FConicPars[1];
                    // Latitude is fitted linearly against the distance from the apex, giving
                    // FConicPars[2] and [3].
                    a.CurveFit.EnterStatValue(Math.Sqrt(dx * dx + dy * dy), Self.FCalibData.CalQuads[i - 1].Latitude);
                }

                a.CurveFit.CalcLinFit(ref Self.FConicPars[2], ref Self.FConicPars[3], ref a.ResolutionXy);

                a.resLat = 0.0;
                for (i = 1; i <= Self.FCalibData.NumCalQuads; i++)
                {
                    dx = Self.FCalibData.CalQuads[i - 1].MapX - Self.FConicPars[0];
                    dy = Self.FCalibData.CalQuads[i - 1].MapY - Self.FConicPars[1];
                    err = Self.FCalibData.CalQuads[i - 1].Latitude - Self.FConicPars[2] * Math.Sqrt(dx * dx + dy * dy) - Self.FConicPars[3];
                    a.resLat += err * err;
                }

                // resLat is the root mean square latitude residual over all points.
                a.resLat = Math.Sqrt(a.resLat / Self.FCalibData.NumCalQuads);

                a.CurveFit.Init();
                for (i = 1; i <= Self.FCalibData.NumCalQuads; i++)
                {
                    // Points on the apex row (dy = 0) are left out of the longitude fit, because
                    // atan(dx/dy) would divide by zero there.
                    if (Self.FCalibData.CalQuads[i - 1].MapY != Self.FConicPars[1])
                    {
                        a.CurveFit.EnterStatValue(Math.Atan((Self.FCalibData.CalQuads[i - 1].MapX - Self.FConicPars[0]) / (Self.FCalibData.CalQuads[i - 1].MapY - Self.FConicPars[1])),
                            Self.FCalibData.CalQuads[i - 1].Longitude);
                    }
                }

                a.CurveFit.CalcLinFit(ref Self.FConicPars[4], ref Self.FConicPars[5], ref a.ResolutionXy);
                a.resLong = 0.0;

                for (i = 1; i <= Self.FCalibData.NumCalQuads; i++)
                {
                    if (Self.FCalibData.CalQuads[i - 1].MapY != Self.FConicPars[1])
                    {
                        err = Self.FCalibData.CalQuads[i - 1].Longitude - Self.FConicPars[4] *
                            Math.Atan((Self.FCalibData.CalQuads[i - 1].MapX - Self.FConicPars[0]) / (Self.FCalibData.CalQuads[i - 1].MapY - Self.FConicPars[1])) - Self.FConicPars[5];
                        a.resLong += err * err;
                    }
                }

                // The longitude RMS still divides by all points, including any skipped on the apex
                // row.
                a.resLong = Math.Sqrt(a.resLong / Self.FCalibData.NumCalQuads);
            }
        }
    }
}
