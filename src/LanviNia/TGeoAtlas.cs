/*
 * A VCL custom control that keeps a registry of calibrated maps in a fixed array of 200 slots and
 * shows one of them at a time in an embedded TGeoMap view. A top command panel holds pointer and
 * zoom speed buttons and a drop-down list of the registered maps. RegisterMap parses a map's
 * calibration data, adds or updates its entry and rebuilds the drop-down list in registry order.
 * Choosing a map, through the list or SelectMap, loads its calibration XML into the view and
 * records its 1-based index, which the image-request handler later uses to find the map's folder.
 * In zoom mode, a click switches to another registered map that contains the clicked point at a
 * finer or coarser resolution; after each render, outlines of the other registered maps are drawn
 * over the view.
 */
namespace LanviNia
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct TMapDefinition
    {
        /// <summary>
        /// Stored lower-cased by RegisterMap; it is the key for duplicate detection and the path
        /// passed to LoadCalDataFromXML.
        /// </summary>
        public string MapFName;
        public string Caption;
        /// <summary>
        /// ZoomIn moves to entries with smaller values than the current one and ZoomOut to entries
        /// with larger values.
        /// </summary>
        public double Resolution;
        // Any position in the map will be included in
        //  whose [TopLeft..BottomRight] box with lesser resolution
        public EvviTix.TCoords[] Corners;
        /// <summary>
        /// A default struct holds a null Corners array, so this must run before any corner is
        /// written; the TGeoAtlas constructor calls it for all 200 slots.
        /// </summary>
        public void __Initialize__()
        {
            Corners = new EvviTix.TCoords[4];
        }

        /// <summary>
        /// A struct copy still points at the same array object, so swapping in a shallow clone
        /// keeps later corner edits on the copy out of the registry entry.
        /// </summary>
        public void CloneCorners()
        {
            Corners = (EvviTix.TCoords[])Corners.Clone();
        }
    }; /* TMapDefinition */

    public partial class TGeoAtlas : Borland.Vcl.TCustomControl
    {
        #region Variables

        /// <summary>
        /// Inner map view that fills the client area; its mouse, click, render and image-request
        /// events are routed to the handlers below.
        /// </summary>
        internal EvviTix.TGeoMap FGeoMap;
        internal Borland.Vcl.TPanel FCPanel;
        internal Borland.Vcl.TSpeedButton FSBZoom, FSBPoint;
        internal Borland.Vcl.TComboBox FCboxMaps;
        internal Borland.Vcl.TColor FMapOLColor;
        internal bool FMapOLVisible;
        /// <summary>
        /// A percentage, read only by ZoomIn as the minimum relative resolution gain a candidate
        /// map must offer.
        /// </summary>
        internal double FMinResDiff;
        /// <summary>
        /// Number of used slots in FRegMaps; valid entries are FRegMaps[0..FNumRegMaps-1],
        /// addressed by 1-based indices elsewhere.
        /// </summary>
        internal int FNumRegMaps;
        internal TMapDefinition[] FRegMaps;
        internal Borland.Vcl.TNotifyEvent FOnZoomButClick;
        internal Borland.Vcl.TNotifyEvent FOnPoiButClick;
        internal Borland.Vcl.TNotifyEvent FOnCBxMapsChg;
        /// <summary>
        /// 1-based index of the map last chosen through the list or SelectMap; 0 until then.
        /// </summary>
        internal int FCurrentMapIdx;

        #endregion

        #region Event processing

        /// <summary>
        /// Combo items are rebuilt in registry order, so the 0-based ItemIndex plus one is the
        /// 1-based registry index. The load result is not checked before the change event fires.
        /// </summary>
        internal void CBoxMapsChange(System.Object sender)
        {
            FCurrentMapIdx = FCboxMaps.ItemIndex + 1;

            FGeoMap.LoadCalDataFromXML(FRegMaps[FCboxMaps.ItemIndex + 1 - 1].MapFName, "");

            if (FOnCBxMapsChg != null)
                FOnCBxMapsChg(this);
        }

        //***************************************************************
        // Handler for the Paint event.
        // It is executed after painting the map to draw additional things over it.
        //***************************************************************
        internal void FGeoMapDataRendered(System.Object Sender, [System.Runtime.InteropServices.In] Borland.Vcl.TCanvas Canvas)
        {
            int i;
            EvviTix.TCorners corner;
            int cx = default, cy = default;
            // Nothing is drawn when outlines are hidden, so the view shows only the map itself.
            if (FMapOLVisible)
            {
                Canvas.Pen.Color = FMapOLColor;

                // Walks every registered entry and skips the one selected in the combo box, so
                // only the other maps are outlined.
                for (i = 1; i <= FNumRegMaps; i++)
                {
                    if (i != FCboxMaps.ItemIndex + 1)
                    {
                        // Starts the outline at the top-right corner (the last one) so that the
                        // loop below, ending at top-right, closes the quadrilateral. A corner that
                        // cannot be converted to pixels is skipped, which joins the neighbouring
                        // corners directly.
                        if (FGeoMap.CalcPixelCoords(FRegMaps[i - 1].Corners[(int)EvviTix.TCorners.gcoTopRight].Latit, FRegMaps[i - 1].Corners[(int)EvviTix.TCorners.gcoTopRight].Longit, ref cx, ref cy))
                            Canvas.MoveTo(FGeoMap.MapImageToControl(Borland.Vcl.Units.Types.Point(cx, cy)).X, FGeoMap.MapImageToControl(Borland.Vcl.Units.Types.Point(cx, cy)).Y);

                        for (corner = EvviTix.TCorners.gcoTopLeft; corner <= EvviTix.TCorners.gcoTopRight; corner++)
                        {
                            // MapImageToControl turns the image pixel into control coordinates so
                            // that the outline follows the current scroll and scale of the view.
                            if (FGeoMap.CalcPixelCoords(FRegMaps[i - 1].Corners[(int)corner].Latit, FRegMaps[i - 1].Corners[(int)corner].Longit, ref cx, ref cy))
                                Canvas.LineTo(FGeoMap.MapImageToControl(Borland.Vcl.Units.Types.Point(cx, cy)).X, FGeoMap.MapImageToControl(Borland.Vcl.Units.Types.Point(cx, cy)).Y);
                        } // end-for
                    } // end-if
                } // end-for
            }
        }

        //***************************************************************
        internal void FGeoMapMouseDown(System.Object Sender, Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y)
        {
            // Both records are prepared with fresh arrays before they are overwritten by a copy of
            // the view's calibration data.
            EvviTix.TCalibData cdata = default;
            cdata.__Initialize__();
            EvviTix.TCalibData cdata2 = default;
            cdata2.__Initialize__();
            // The control's own mouse-down handler runs first, so subscribers see every click,
            // whether or not a zoom follows.
            this.MouseDown(Button, Shift, X, Y);
            // With the pointer button down, a click does nothing more here; only zoom mode changes
            // maps.
            if (FSBZoom.Down)
            {
                // Click left
                if (Button == Borland.Vcl.TMouseButton.mbLeft)
                {
                    // The geographic position comes from the view's last click rather than from X
                    // and Y, so no pixel conversion is needed here.
                    double lat = FGeoMap.LastClickLatitude;
                    double lon = FGeoMap.LastClickLongitude;
                    // Only Resolution is used below; cloning the arrays keeps the copy from
                    // sharing arrays with the view's calibration data.
                    cdata = FGeoMap.CalibData;
                    cdata.CloneArrays();
                    ZoomIn(lat, lon, cdata.Resolution);
                }
                // Click right
                else
                {
                    double lat = FGeoMap.LastClickLatitude;
                    double lon = FGeoMap.LastClickLongitude;
                    cdata2 = FGeoMap.CalibData;
                    cdata2.CloneArrays();
                    ZoomOut(lat, lon, cdata2.Resolution);
                }
            } // end-if

            return;
        }

        //***************************************************************
        internal void FGeoMapMouseUp(System.Object Sender, Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y)
        {
            this.MouseUp(Button, Shift, X, Y);
        }

        //***************************************************************
        internal void FGeoMapMouseMove(System.Object Sender, Borland.Vcl.TShiftState Shift, int X, int Y)
        {
            this.MouseMove(Shift, X, Y);
        }

        //***************************************************************
        internal void FGeoMapImgRequest(System.Object Sender, ref System.String FileName)
        {
            // Keeps only the file name of the requested image and puts the folder of the current
            // map's calibration file in front of it. For example, "c:\maps\area.xml" and a request
            // for "img\area.jpg" give "c:\maps\area.jpg". FCurrentMapIdx must be at least 1 here.
            FileName = Borland.Vcl.Units.SysUtils.ExtractFilePath(FRegMaps[FCurrentMapIdx - 1].MapFName) + Borland.Vcl.Units.SysUtils.ExtractFileName(FileName);
        }

        //***************************************************************
        internal void FGeoMapClick(System.Object Sender)
        {
            // Re-raises the inner view's click as a click on this control.
            this.Click();
        }

        //***************************************************************
        internal void FGeoMapDblClick(System.Object Sender)
        {
            this.DblClick();
        }

        /// <summary>
        /// Both speed buttons share GroupIndex 999, so at most one of them is down. The zoom cursor
        /// is shown and panning is turned off in zoom mode, so that a left click zooms instead of
        /// starting a drag.
        /// </summary>
        internal void FSBZoomClick(System.Object Sender)
        {
            if (FSBZoom.Down)
            {
                // Cursor 1000 is the one the constructor registers in Screen.Cursors from
                // "CURGEOZOOM".
                this.Cursor = (Borland.Vcl.TCursor)1000;
                FGeoMap.AllowPan = false;
            }
            else
            {
                this.Cursor = (Borland.Vcl.TCursor)(-21);
                FGeoMap.AllowPan = true;
            }

            this.Click();

            if (FOnZoomButClick != null) FOnZoomButClick(this);

            return;
        }

        //***************************************************************
        internal void FSBPointClick(System.Object Sender)
        {
            // Cursor for "zoom" mode:
            if (FSBZoom.Down)
            {
                this.Cursor = (Borland.Vcl.TCursor)1000;
                FGeoMap.AllowPan = false;
            }
            else
            {
                this.Cursor = (Borland.Vcl.TCursor)(-21);
                FGeoMap.AllowPan = true;
            }

            this.Click();


            if (FOnPoiButClick != null) FOnPoiButClick(this);

            return;
        }


        //***************************************************************
        internal void SetMapOLColor(Borland.Vcl.TColor value)
        {
            // The refresh triggers a new render, so FGeoMapDataRendered redraws the outlines in
            // the new colour.
            FMapOLColor = value;
            FGeoMap.Refresh();
        }

        //***************************************************************
        internal void SetMapOLVisible(bool value)
        {
            // The refresh makes the outlines appear or disappear at once.
            FMapOLVisible = value;
            FGeoMap.Refresh();
        }

        //***************************************************************
        internal bool GetCPnlVis()
        {
            return FCPanel.Visible;
        }

        //***************************************************************
        internal void SetCPnlVis(bool value)
        {
            FCPanel.Visible = value;
        }

        /// <summary>
        /// Returns a copy of the 1-based entry ix. Outside 1..200 it returns an empty definition
        /// with a fresh four-corner array. The bound is the array capacity, not FNumRegMaps, so an
        /// index between FNumRegMaps+1 and 200 returns an unused slot with null strings.
        /// </summary>
        internal TMapDefinition GetMapDef(int ix)
        {
            TMapDefinition md = default;
            md.__Initialize__();

            md.MapFName = "";
            md.Caption = "";
            md.Resolution = 0.0;
            if (ix >= 1 && ix <= 200)
            {
                md = FRegMaps[ix - 1];
                // Gives the returned copy its own corner array, so callers cannot change the
                // registry through it.
                md.CloneCorners();
            }

            return md;
        }

        //***************************************************************
        protected internal override void CreateWnd()
        {
            // The message is set once the window exists; the view shows it when no map is loaded.
            base.CreateWnd();
            FGeoMap.EmptyMsg = "TGeoAtlas: Empty";
        }

        #endregion


        #region Methods: Constructor and destructor

        //------------------------------------------------------------------------------
        //                                   CONSTRUCTOR
        //------------------------------------------------------------------------------
        public TGeoAtlas(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            // All 200 slots are allocated up front, each with its own corner array, because
            // RegisterMap writes corners into slots without creating arrays.
            FRegMaps = new TMapDefinition[200];
            int i;
            for (i = 0; i < 200; i++)
                FRegMaps[i].__Initialize__();

            // Child controls cannot be dropped on the atlas and its caption is not set from its
            // name; the control is framed and paints its whole area.
            ControlStyle = ControlStyle & ~(Borland.Vcl.TControlStyle.csAcceptsControls | Borland.Vcl.TControlStyle.csSetCaption) | Borland.Vcl.TControlStyle.csFramed | Borland.Vcl.TControlStyle.csOpaque;

            Left = 100;
            Top = 50;
            FNumRegMaps = 0;
            FCurrentMapIdx = 0;

            FMapOLVisible = true;
            FMapOLColor = Borland.Vcl.TColor.clBlue;
            // With 10, ZoomIn only accepts a map that is more than 10% finer than the current one.
            FMinResDiff = 10.0; //10%

            // Command Panel
            //---------------------------
            FCPanel = new Borland.Vcl.TPanel(this);
            /* with */
            {
                var panel = FCPanel;
                panel.Parent = this;
                panel.Height = 33;
                panel.Align = Borland.Vcl.TAlign.alTop;
            } /* end */
            // Point Button
            //---------------------------
            FSBPoint = new Borland.Vcl.TSpeedButton(this);
            /* with */
            {
                var pointButton = FSBPoint;
                pointButton.Parent = FCPanel;
                pointButton.Left = 3;
                pointButton.Top = 3;
                pointButton.Width = 26;
                pointButton.Height = 26;
                pointButton.Flat = true;
                // The shared GroupIndex makes pointer and zoom mutually exclusive; starting with
                // pointer down puts the control in pointer mode.
                pointButton.GroupIndex = 999;
                pointButton.NumGlyphs = Borland.Vcl.TNumGlyphs.TwoGlyphs;
                pointButton.Glyph.LoadFromResourceName("POINTR", "LanviNia", System.Reflection.Assembly.GetExecutingAssembly(), null);
                pointButton.Down = true;
                pointButton.OnClick = this.FSBPointClick;
            }

            FOnPoiButClick = null;

            // Zoom Button
            //---------------------------
            FSBZoom = new Borland.Vcl.TSpeedButton(this);
            /* with */
            {
                var zoomButton = FSBZoom;
                zoomButton.Parent = FCPanel;
                // 3 + 26 + 3 = 32, so the zoom button sits 3 pixels right of the pointer button.
                zoomButton.Left = FSBPoint.Left + FSBPoint.Width + 3;
                zoomButton.Top = 3;
                zoomButton.Width = 26;
                zoomButton.Height = 26;
                zoomButton.Flat = true;
                zoomButton.GroupIndex = 999;
                zoomButton.NumGlyphs = Borland.Vcl.TNumGlyphs.TwoGlyphs;
                zoomButton.Glyph.LoadFromResourceName("ZOOMIN", "LanviNia", System.Reflection.Assembly.GetExecutingAssembly(), null);
                zoomButton.OnClick = this.FSBZoomClick;
            }

            FOnZoomButClick = null;

            FCboxMaps = new Borland.Vcl.TComboBox(this);
            /* with */
            {
                var mapsBox = FCboxMaps;
                mapsBox.Parent = FCPanel;
                // At 32 + 26 + 10 = 68, so the list starts 10 pixels after the zoom button.
                mapsBox.Left = FSBZoom.Left + FSBZoom.Width + 10;
                mapsBox.Top = 5;
                mapsBox.Width = 300;
                // A drop-down list accepts no free text, so ItemIndex is either -1 or a position
                // that matches a registry entry.
                mapsBox.Style = Borland.Vcl.TComboBoxStyle.csDropDownList;
                mapsBox.OnChange = this.CBoxMapsChange;
            }

            FOnCBxMapsChg = null;

            //---------------------------
            FGeoMap = new EvviTix.TGeoMap(this);
            /* with */
            {
                var geoMap = FGeoMap;
                geoMap.Parent = this;
                geoMap.Align = Borland.Vcl.TAlign.alClient;
                // Each view event goes to a handler that either re-raises it on the atlas or adds
                // atlas behaviour such as zooming, outlines or image paths.
                geoMap.set_OnMouseDown(new Borland.Vcl.TMouseEvent(this.FGeoMapMouseDown));
                geoMap.set_OnMouseUp(new Borland.Vcl.TMouseEvent(this.FGeoMapMouseUp));
                geoMap.set_OnMouseMove(new Borland.Vcl.TMouseMoveEvent(this.FGeoMapMouseMove));
                geoMap.set_OnDataRendered(new EvviTix.TRenderEvent(this.FGeoMapDataRendered));
                geoMap.set_OnDblClick(new Borland.Vcl.TNotifyEvent(this.FGeoMapDblClick));
                geoMap.set_OnClick(new Borland.Vcl.TNotifyEvent(this.FGeoMapClick));
                geoMap.set_OnMapImageRequest(new EvviTix.TMapImgRequestEvent(this.FGeoMapImgRequest));
            }

            // Registers cursor ids 1000 and 1001 in Screen.Cursors; id 1000 is the cursor for zoom
            // mode.
            Borland.Vcl.Units.Forms.Screen.set_Cursors(1000, Borland.Vcl.Units.Windows.LoadCursor(0, "CURGEOZOOM"));
            Borland.Vcl.Units.Forms.Screen.set_Cursors(1001, Borland.Vcl.Units.Windows.LoadCursor(0, "CURGEOHAND"));
        } /* constructor */


        //------------------------------------------------------------------------------
        //                                   DESTRUCTOR
        //------------------------------------------------------------------------------
        public override void Destroy()
        {
            // Disposed_ stops a second call from freeing the child controls twice.
            if (!Disposed_)
            {
                FGeoMap.Free();
                FSBZoom.Free();
                FCboxMaps.Free();
                FCPanel.Free();
                base.Destroy();
                Disposed_ = true;
            }

            return;
        } /* destructor */

        #endregion

        #region Fields

        //*****************************************
        //   PROPERTY
        //*****************************************

        [System.ComponentModel.Browsable(false)]
        public Borland.Vcl.TPanel CmdPanel { get { return FCPanel; } set { FCPanel = value; } }

        [System.ComponentModel.Browsable(false)]
        public EvviTix.TGeoMap CurrentMap { get { return FGeoMap; } set { FGeoMap = value; } }

        [System.ComponentModel.Browsable(false)]
        public int NumRegMaps { get { return FNumRegMaps; } }

        [System.ComponentModel.Browsable(false)]
        [System.Runtime.CompilerServices.IndexerName("Maps")]
        public TMapDefinition this[int ix] {
            // 1-based access to a registry entry, returned as a copy whose corner array is
            // independent of the registry.
            get { TMapDefinition map = default; map.__Initialize__(); map = GetMapDef(ix); map.CloneCorners(); return map; }
        }

        [System.ComponentModel.Browsable(false)]
        public Borland.Vcl.TComboBox MapSelector { get { return FCboxMaps; } set { FCboxMaps = value; } }

        [System.ComponentModel.Browsable(false)]
        public Borland.Vcl.TSpeedButton PointerButton { get { return FSBPoint; } set { FSBPoint = value; } }

        /// <summary>
        /// Accepts only 1..FNumRegMaps. FCurrentMapIdx is set before the load, so it changes even
        /// when loading fails, while the combo box follows only a successful load.
        /// </summary>
        public bool SelectMap(int Index)
        {
            bool Result = false;
            if (Index >= 1 && Index <= FNumRegMaps)
            {
                FCurrentMapIdx = Index;
                Result = FGeoMap.LoadCalDataFromXML(FRegMaps[Index - 1].MapFName, "");
            }

            if (Result)
                FCboxMaps.ItemIndex = Index - 1;

            return Result;
        }

        //---------------------------------------
        //  RegisterMap
        //---------------------------------------
        public bool RegisterMap(string MapFName)
        {
            bool Result = default;
            int i;
            bool Found;
            EvviTix.TCorners corner;
            EvviTix.TCalibData calData = default;
            calData.__Initialize__();

            // Lower-casing makes the duplicate check below case-insensitive and stores every name
            // in lower case.
            MapFName = Borland.Vcl.Units.SysUtils.LowerCase(MapFName);
            EvviTix.TCalibModel numData = default;
            // Fills calData from the calibration file; numData is not read afterwards.
            Result = EvviTix.Units.EvviTix.ParseCalibData(MapFName, "", ref calData, ref numData);

            if (Result)
            {
                // Now, copy this info to our big map list
                //------------------------------------------
                Found = false;
                i = 0;
                // Linear search; when a match is found, i stops at its 1-based index.
                while ((!Found) && (i < FNumRegMaps))
                {
                    i++;
                    if ((FRegMaps[i - 1].MapFName ?? "") == (MapFName ?? ""))
                        Found = true;
                }

                // A new name is appended in the next free slot.
                if (!Found)
                {
                    FNumRegMaps++;
                    i = FNumRegMaps;
                }

                // Registering a known name again overwrites its entry with the freshly parsed
                // caption, resolution and corners.
                FRegMaps[i - 1].MapFName = MapFName;
                FRegMaps[i - 1].Caption = calData.Caption;
                FRegMaps[i - 1].Resolution = calData.Resolution;

                for (corner = EvviTix.TCorners.gcoTopLeft; corner <= EvviTix.TCorners.gcoTopRight; corner++)
                {
                    FRegMaps[i - 1].Corners[(int)corner].Latit = calData.Corners[(int)corner].Latit;
                    FRegMaps[i - 1].Corners[(int)corner].Longit = calData.Corners[(int)corner].Longit;
                }
                //------------------------------------------
                // Insert this map in "FCboxMaps"
                //------------------------------------------
                FCboxMaps.Clear();
                for (i = 1; i <= FNumRegMaps; i++)
                {
                    if (!string.IsNullOrEmpty(FRegMaps[i - 1].Caption))
                        FCboxMaps.Items.Add(FRegMaps[i - 1].Caption);
                    else
                        FCboxMaps.Items.Add(FRegMaps[i - 1].MapFName);
                }
            }

            return Result;
        }

        [System.ComponentModel.Browsable(false)]
        public Borland.Vcl.TSpeedButton ZoomButton { get { return FSBZoom; } set { FSBZoom = value; } }

        /// <summary>
        /// Picks the coarsest map that contains the point and is more than FMinResDiff percent
        /// finer. For example, with current 100 and 10%: 85 gives (100-85)/100 = 0.15 and passes,
        /// 95 gives 0.05 and fails; of 85 and 50 it keeps 85. A zero CurrentResolution makes the
        /// ratio -Infinity or NaN, so no map matches; since subres_max starts at 0, a map whose
        /// resolution is not positive is never chosen.
        /// </summary>
        public bool ZoomIn(double CurrentLat, double CurrentLong, double CurrentResolution)
        {
            bool Result = false;
            double subres_max = 0;
            // Only used when Result becomes true, in which case it has been overwritten with a
            // valid 1-based index.
            int mapIdx = 1; // must be initialized!
            for (int i = 1; i <= FNumRegMaps; i++)
            {
                if (EvviTix.Units.EvviTix.PositionInMap(CurrentLat, CurrentLong, FRegMaps[i - 1].Corners)
                    && ((CurrentResolution - FRegMaps[i - 1].Resolution) / CurrentResolution) > (FMinResDiff / 100)
                    && FRegMaps[i - 1].Resolution > subres_max)
                {
                    subres_max = FRegMaps[i - 1].Resolution;
                    mapIdx = i;
                    Result = true;
                } // end-if
            } // end-for

            if (Result)
            {
                // The map is loaded before centering, so BringLocationToCenter uses the new
                // calibration.
                SelectMap(mapIdx);
                FGeoMap.BringLocationToCenter(CurrentLat, CurrentLong);
            }

            return Result;
        }

        /// <summary>
        /// Picks the finest map that contains the point and is strictly coarser, with no percentage
        /// threshold. For example, with current 100 and candidates 100, 150 and 400, it picks 150.
        /// A resolution of 1e10 or more is never chosen.
        /// </summary>
        public bool ZoomOut(double CurrentLat, double CurrentLong, double CurrentResolution)
        {
            bool Result = false;
            double subres_min = 10000000000d;
            int mapIdx = 0; // must be initialized!
            for (int i = 1; i <= FNumRegMaps; i++)
            {
                if (EvviTix.Units.EvviTix.PositionInMap(CurrentLat, CurrentLong, FRegMaps[i - 1].Corners)
                    && FRegMaps[i - 1].Resolution > CurrentResolution
                    && FRegMaps[i - 1].Resolution < subres_min)
                {
                    subres_min = FRegMaps[i - 1].Resolution;
                    mapIdx = i;
                    Result = true;
                } // end-if
            } // end-for

            if (Result)
            {
                SelectMap(mapIdx);
                FGeoMap.BringLocationToCenter(CurrentLat, CurrentLong);
            }

            return Result;
        }

        /// <summary>
        /// Re-declared to publish Align with alNone as its default.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue((short)Borland.Vcl.TAlign.alNone)]
        public new Borland.Vcl.TAlign Align
        {
            get { return base.Align; }
            set { base.Align = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public bool CmdPanelVisible
        {
            // Passes straight through to the command panel's visibility, so the panel can be
            // hidden while the map stays.
            get { return GetCPnlVis(); }
            set { SetCPnlVis(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public Borland.Vcl.TColor MapOutlineColor
        {
            get { return FMapOLColor; }
            set { SetMapOLColor(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public bool MapOutlineVisible
        {
            get { return FMapOLVisible; }
            set { SetMapOLVisible(value); }
        }

        [System.ComponentModel.Browsable(true)]
        public double MinResDiff
        {
            get { return FMinResDiff; }
            // No refresh is needed; ZoomIn reads the new value on its next call.
            set { FMinResDiff = value; }
        }

        /// <summary>
        /// Pass-through accessors that expose the base Visible property.
        /// </summary>
        public new bool get_Visible() { return base.Visible; }

        public new void set_Visible(bool Value) { base.Visible = Value; }

        public new bool stored_Visible() { return base.stored_Visible(); }

        /// <summary>
        /// Synchronized pass-through accessors for the base mouse and click events, which the
        /// handlers above raise from the inner view.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new Borland.Vcl.TMouseMoveEvent get_OnMouseMove() { return base.OnMouseMove; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnMouseMove(Borland.Vcl.TMouseMoveEvent Value) { base.OnMouseMove = Value; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new Borland.Vcl.TMouseEvent get_OnMouseDown() { return base.OnMouseDown; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnMouseDown(Borland.Vcl.TMouseEvent Value) { base.OnMouseDown = Value; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new Borland.Vcl.TMouseEvent get_OnMouseUp() { return base.OnMouseUp; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnMouseUp(Borland.Vcl.TMouseEvent Value) { base.OnMouseUp = Value; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new Borland.Vcl.TNotifyEvent get_OnClick() { return base.OnClick; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnClick(Borland.Vcl.TNotifyEvent Value) { base.OnClick = Value; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new bool stored_OnClick() { return base.stored_OnClick(); }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new Borland.Vcl.TNotifyEvent get_OnDblClick() { return base.OnDblClick; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void set_OnDblClick(Borland.Vcl.TNotifyEvent Value) { base.OnDblClick = Value; }
        /// <summary>
        /// Each custom event stores a single delegate in a field that the button or combo handler
        /// invokes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnZoomButClick() { return FOnZoomButClick; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnZoomButClick(Borland.Vcl.TNotifyEvent Value) { FOnZoomButClick = Value; }

        /// <summary>
        /// Adding a handler replaces any earlier one instead of combining them; removing clears the
        /// field only when the stored delegate equals the one given.
        /// </summary>
        public event Borland.Vcl.TNotifyEvent OnZoomButClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnZoomButClick(value); }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnZoomButClick(), value)) { set_OnZoomButClick(null); } }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnPointerButClick() { return FOnPoiButClick; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnPointerButClick(Borland.Vcl.TNotifyEvent Value) { FOnPoiButClick = Value; }

        /// <summary>
        /// Same single-delegate add and remove rules, backed by FOnPoiButClick.
        /// </summary>
        public event Borland.Vcl.TNotifyEvent OnPointerButClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnPointerButClick(value); }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnPointerButClick(), value)) { set_OnPointerButClick(null); } }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Borland.Vcl.TNotifyEvent get_OnCBoxMapsChange() { return FOnCBxMapsChg; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void set_OnCBoxMapsChange(Borland.Vcl.TNotifyEvent Value) { FOnCBxMapsChg = Value; }

        /// <summary>
        /// Same single-delegate add and remove rules, backed by FOnCBxMapsChg and raised after the
        /// list selection loads its map.
        /// </summary>
        public event Borland.Vcl.TNotifyEvent OnCBoxMapsChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { set_OnCBoxMapsChange(value); }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { if (object.Equals(get_OnCBoxMapsChange(), value)) { set_OnCBoxMapsChange(null); } }
        }

        #endregion
    }; /* TGeoAtlas */
} /* LanviNia */

namespace Borland.Vcl.Units
{
    internal sealed partial class Windows
    {
        /// <summary>
        /// Thin wrapper over the Win32 LoadCursor call; the constructor calls it with hInstance 0
        /// to fill the custom cursor slots.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        [return: Borland.Vcl.HICON]
        internal static uint LoadCursor([Borland.Vcl.HINST] int hInstance, string lpCursorName) => Borland.Vcl.Win32.LoadCursor(hInstance, lpCursorName);
    }
}
