using System.ComponentModel;
using Borland.Vcl;
using BelsaRel;
using MideVio;
using static EvsaDex.Units.EvsaDex;

namespace EvsaDex
{
	/// <summary>
	/// TCustomRChart's construction and destruction, the fields they set up, its item removal and
	/// replacement, the tick positions of its scales, and the accessor methods of its events.
	/// </summary>
	public partial class TCustomRChart
	{
		internal TScalePropsHoriz[] FScalePropsX;
		internal TScalePropsVert[] FScalePropsY;
		internal TJointLayers FJointLayers;
		internal TBakGndImg FBakGndFile;

		/// <summary>
		/// A chart of the default size with two layers (scale pairs) in the standard layout: the
		/// first X scale at the bottom, the first Y scale on the left, ranges 0..1, an empty item
		/// list, 4 crosshairs and 30 text labels, all off. Painting stays suppressed until the
		/// chart gets its window (CreateWnd of the published charts).
		/// </summary>
		public TCustomRChart(Component AOwner) : base(AOwner)
		{
			int i;
			FSuppressPaint = true;
			FDataContainer = new TrcChartItem[1];
			FDataContainer[0].__Initialize__();
			FAllocSize = 100;
			FItemCount = new int[17];
			FItClassVisib = new bool[256];
			for (i = 0; i < 256; i++) FItClassVisib[i] = true;
			FLayerVisib = new bool[16];
			FMouseAffLayer = new bool[16];
			for (i = 0; i < 16; i++) { FLayerVisib[i] = true; FMouseAffLayer[i] = true; }
			Cpkx = new double[2]; Cpdx = new double[2]; Cpky = new double[2]; Cpdy = new double[2];
			FMAnchorScrX = new int[2]; FMAnchorScrY = new int[2];
			FMAnchorRcLoX = new double[2]; FMAnchorRcLoY = new double[2]; FMAnchorRcHiX = new double[2]; FMAnchorRcHiY = new double[2];
			FZoomStack = new TRectDouble[2, MaxZoomStack];
			FZStackPoi = 1;
			FZoomRange = new double[4];
			FDataUsers = new TCustomRChart[MaxDataUsers];
			FActiveLayer = 1;
			Fxasp = 1;
			Fyasp = 1;
			CHNext = 1;
			TLNext = 1;
			FAutoRedraw = true;
			RcMouseAction = TMouseActMode.mamNone;
			RcGridStyle = GridStyleType.gsNone;
			RcGridCol = defGridCol;
			RcGridDx = -1;
			RcGridDy = -1;
			RcDataCol = defDataCol;
			FChartFrameCol = defChartFrameCol;
			RcFillCol = defFillCol;
			RcChartCol = defChartCol;
			RcWindCol = defWindCol;
			RcPenStyle = defPenStyle;
			RcLineWid = defLineWid;
			FShadowColor = TColor.clGray;
			RcShadowBakCol = TColor.clWhite;
			FChartCaption = "";
			FTextBkColor = TColor.clWhite;
			FTextAlignment = TAlignment.taLeftJustify;
			RcLRim = defLRim; RcRRim = defRRim; RcTRim = defTRim; RcBRim = defBRim;
			F3DRim = defShadowWidth;
			AuxBmp = new TBitmap();
			GrafBmp = new TBitmap();
			ChartBmp = new TBitmap();
			FJointLayers = new TJointLayers(this);
			FBakGndFile = new TBakGndImg(this);
			FBakGndFile.set_OnChange(StyleChanged);
			FCrossHair = new TCrossHair[MaxCrossH];
			for (i = 0; i < MaxCrossH; i++)
				FCrossHair[i] = new TCrossHair { OnChange = StyleChanged };
			FTextLabels = new TTextLabel[MaxTxtLbl];
			for (i = 0; i < MaxTxtLbl; i++)
			{
				FTextLabels[i] = new TTextLabel();
				FTextLabels[i].Mode = TTxtLblMode.tlmNone;
				FTextLabels[i].set_OnChange(StyleChanged);
			}
			FScalesX = new TScale[2];
			FScalesY = new TScale[2];
			FScalePropsX = new TScalePropsHoriz[2];
			FScalePropsY = new TScalePropsVert[2];
			for (i = 0; i < 2; i++)
			{
				FScalesX[i] = NewScale("ScaleX" + (i + 1));
				FScalesY[i] = NewScale("ScaleY" + (i + 1));
				FScalePropsX[i] = new TScalePropsHoriz();
				FScalePropsY[i] = new TScalePropsVert();
			}
			SetBounds(Left, Top, defRCWidth, defRCHeight);
			SetStdLayout(TrcLayout.rcl_X1Bottom_Y1Left);
			for (i = 0; i < 2; i++)
			{
				FScalePropsX[i].set_OnChange(ScalePropsChanged);
				FScalePropsY[i].set_OnChange(ScalePropsChanged);
			}
			AdjustScaling();
		}

		/// <summary>A scale drawn onto the chart's frame bitmap, its ticks reported through OnScaleTickDrawn.</summary>
		private TScale NewScale(string AName)
		{
			TScale s = new TScale(this);
			s.SuppressPaint = true;
			s.IsHelperComponent = true;
			s.Transparent = true;
			s.UseForeignCanvas(ChartBmp.Canvas, 0, 0);
			s.Name = AName;
			s.OnTickDrawn = DoOnScaleTickDrawn;
			return s;
		}

		/// <summary>
		/// A new size: the scales take it and their positions follow the rims, the mapping
		/// between data and pixels is made anew, and an isometric chart fits its Y ranges again.
		/// </summary>
		public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			base.SetBounds(ALeft, ATop, AWidth, AHeight);
			if (FScalesX == null || FScalePropsX == null || FScalePropsX[1] == null) return;
			for (int i = 0; i < 2; i++)
			{
				FScalesX[i].Width = Width; FScalesX[i].Height = Height;
				FScalesY[i].Width = Width; FScalesY[i].Height = Height;
				SetScaleProps(ref FScalesX[i], FScalePropsX[i]);
				SetScaleProps(ref FScalesY[i], FScalePropsY[i]);
				FScalesX[i].MarginLeft = RcLRim;
				FScalesX[i].MarginRight = RcRRim + F3DRim - 1;
				FScalesY[i].MarginTop = RcTRim;
				FScalesY[i].MarginBottom = RcBRim + F3DRim - 1;
			}
			AdjustScaling();
			if (FIsometric) SetIsoMetric(true);
		}

		/// <summary>Frees what the chart owns and leaves the charts it shares data with.</summary>
		public override void Destroy()
		{
			if (FUseDataOf != null) SetUseDataOf(null);
			for (int i = 0; i < FDataUsersNum; i++) FDataUsers[i].FUseDataOf = null;
			FDataUsersNum = 0;
			AuxBmp.Free();
			GrafBmp.Free();
			ChartBmp.Free();
			base.Destroy();
		}

		/// <summary>
		/// Removes item Index (0-based); the later items move down one place. An empty list goes
		/// back to one prepared slot and zero counts, as after RemoveLastItem.
		/// </summary>
		protected internal void RemoveItem(int Index)
		{
			if (Index < 0 || Index >= FNumChartItems) return;
			if (Index == FNumChartItems - 1)
			{
				RemoveLastItem();
				return;
			}
			FItemCount[(int)FDataContainer[Index].ItemKind]--;
			System.Array.Copy(FDataContainer, Index + 1, FDataContainer, Index, FNumChartItems - Index - 1);
			FNumChartItems--;
			FDataContainer[FNumChartItems] = default;
			FDataContainer[FNumChartItems].__Initialize__();
			if (FLastElemOnShow > FNumChartItems - 1) FLastElemOnShow = FNumChartItems - 1;
			AdjustCanInfoOfSharedCharts();
		}

		/// <summary>Removes every item of class ClassNumber; returns how many were removed.</summary>
		protected internal int RemoveItemsByClass(byte ClassNumber)
		{
			int removed = 0;
			for (int i = FNumChartItems - 1; i >= 0; i--)
			{
				if (FDataContainer[i].ItemClass == ClassNumber)
				{
					RemoveItem(i);
					removed++;
				}
			}
			return removed;
		}

		/// <summary>Replaces item Item with ItParams; kinds tkNone and tkEverything (query kinds) are ignored.</summary>
		protected internal void SetItemParams(int Item, TrcChartItem ItParams)
		{
			if (ItParams.ItemKind == TrcItem.tkNone || ItParams.ItemKind == TrcItem.tkEverything) return;
			SetChartitem(Item, ItParams);
		}

		/// <summary>
		/// Replaces item idx (an index out of range is ignored); the kind counts follow, in the
		/// charts that share the items too.
		/// </summary>
		internal void SetChartitem(int idx, TrcChartItem item)
		{
			if (idx < 0 || idx >= FNumChartItems) return;
			item.CloneText();
			FItemCount[(int)FDataContainer[idx].ItemKind]--;
			FDataContainer[idx] = item;
			FItemCount[(int)item.ItemKind]++;
			AdjustCanInfoOfSharedCharts();
		}

		/// <summary>Position (data units) of tick ix of the active layer's X scale.</summary>
		internal double GetTickPosX(int ix) => FScalesX[FActiveLayer - 1].get_TickPos(ix);

		internal double GetTickPosY(int ix) => FScalesY[FActiveLayer - 1].get_TickPos(ix);

		protected internal TNotifyEvent get_OnMouseEnter() => FOnMouseEnter;
		protected internal void set_OnMouseEnter(TNotifyEvent Value) => FOnMouseEnter = Value;
		protected internal TNotifyEvent get_OnMouseLeave() => FOnMouseLeave;
		protected internal void set_OnMouseLeave(TNotifyEvent Value) => FOnMouseLeave = Value;
		protected internal TMouseMoveInChartEvent get_OnMouseMoveInChart() => FOnMMvInChart;
		protected internal void set_OnMouseMoveInChart(TMouseMoveInChartEvent Value) => FOnMMvInChart = Value;
		protected internal TRubberBandEvent get_OnRubberBand() => FOnRubberband;
		protected internal void set_OnRubberBand(TRubberBandEvent Value) => FOnRubberband = Value;
		protected internal TZoomPanEvent get_OnZoomPan() => FOnZoomPan;
		protected internal void set_OnZoomPan(TZoomPanEvent Value) => FOnZoomPan = Value;
		protected internal TScaleTickDrawnEvent get_OnScaleTickDrawn() => FOnScaleTickDrawn;
		protected internal void set_OnScaleTickDrawn(TScaleTickDrawnEvent Value) => FOnScaleTickDrawn = Value;
		protected internal TRenderEvent get_OnBeforeRenderData() => FOnBefRenderData;
		protected internal void set_OnBeforeRenderData(TRenderEvent Value) => FOnBefRenderData = Value;
		protected internal TRenderEvent get_OnDataRendered() => FOnDataRendered;
		protected internal void set_OnDataRendered(TRenderEvent Value) => FOnDataRendered = Value;
		protected internal TRenderEvent get_OnScalesRendered() => FOnScalesRendered;
		protected internal void set_OnScalesRendered(TRenderEvent Value) => FOnScalesRendered = Value;
		protected internal TCrossHairMoveEvent get_OnCrossHairMove() => FOnCrossHMove;
		protected internal void set_OnCrossHairMove(TCrossHairMoveEvent Value) => FOnCrossHMove = Value;
		protected internal TTextLabelMoveEvent get_OnTextLabelMove() => FOnTxtLblMove;
		protected internal void set_OnTextLabelMove(TTextLabelMoveEvent Value) => FOnTxtLblMove = Value;
	}
}
