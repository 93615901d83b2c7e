using System;
using Borland.Delphi;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Vcl;
using BelsaRel;

namespace MideVio
{
	public partial class TScale : Borland.Vcl.TCustomControl 
	{
		public partial class MetaTScale : Borland.Vcl.TCustomControl.TCustomControlClass
		{
			/// <summary>
			/// Class reference for TScale. The factory override builds the control with its owner
			/// component.
			/// </summary>
			public MetaTScale()
			{
				base.FInstanceTypeHandle = typeof(TScale).TypeHandle;
				base.FClassParent = Borland.Vcl.TCustomControl.TCustomControlClass.Instance;
			}
			public static MetaTScale Instance;

			static MetaTScale() {TScale.MetaTScale.Instance = new TScale.MetaTScale(); }

			public override System.Object Create(System.ComponentModel.Component AOwner)
			{
				return new TScale(AOwner);
			}
		}
	
		internal bool FSuppressPaint;
		internal bool FIsHelper;
		internal bool FTransparent;
		internal TCanvas FForeignCanvas;
		internal int FForeignX;
		internal int FForeignY;
		internal TFrameStyle FFrameStyle;
		internal TScaleType FScaleType;
		internal double FRangeLow;
		internal double FRangeHigh;
		internal bool FLogarithmic;
		internal bool FShortTicks;
		internal int FMinTicks;
		internal int FDecPlaces;
		internal int FMargLeft;
		internal int FMargRight;
		internal int FMargTop;
		internal int FMargBottom;
		internal TColor FColorScale;
		internal string FCaption;
		internal int FCaptPosX;
		internal int FCaptPosY;
		internal TAlignment FCaptAlign;
		internal TScaleUnitAnchor FCaptAnchor;
		internal TFigType FLabelType;
		internal string FScaleInscript;
		internal string FUserTickText;
		internal TDTLabel FDateFormat;
		// The layout last worked out: the labelled ticks, their labels and the short ticks.
		internal double[] FTicks = new double[0];
		internal string[] FLabels = new string[0];
		internal double[] FShortTicksAt = new double[0];

		/// <summary>Raised after each labelled tick is drawn, with its value and its point on the axis.</summary>
		public TScaleTickDrawnEvent OnTickDrawn { get; set; }

		/// <summary>
		/// A scale of 0..1 with its axis along the top, 300 x 40 pixels, 10 pixels in from the left
		/// and right; it draws on its own surface until UseForeignCanvas gives it another canvas.
		/// </summary>
		public TScale(Component AOwner) : base(AOwner)
		{
			FScaleType = TScaleType.stTop;
			FRangeLow = 0.0;
			FRangeHigh = 1.0;
			FShortTicks = true;
			FMinTicks = 3;
			FDecPlaces = -2;
			FMargLeft = 10;
			FMargRight = 10;
			FColorScale = TColor.clBlack;
			FCaption = "";
			FCaptAlign = TAlignment.taLeftJustify;
			FCaptAnchor = TScaleUnitAnchor.uaSclTopLft;
			FLabelType = TFigType.FT_Float;
			FScaleInscript = "";
			FUserTickText = "";
			FDateFormat = new TDTLabel();
			FDateFormat.OnChange = DateFormatChanged;
			Width = 300;
			Height = 40;
		}

		private void Changed()
		{
			if (!FSuppressPaint) Invalidate();
		}

		private void DateFormatChanged(object Sender) => Changed();

		private void SetField<T>(ref T Field, T Value)
		{
			if (!EqualityComparer<T>.Default.Equals(Field, Value))
			{
				Field = Value;
				Changed();
			}
		}

		/// <summary>While true the scale paints only through ForcePaint.</summary>
		public bool SuppressPaint { get { return FSuppressPaint; } set { SetField(ref FSuppressPaint, value); } }
		/// <summary>Marks a scale that another control creates and paints as part of itself.</summary>
		public bool IsHelperComponent { get { return FIsHelper; } set { FIsHelper = value; } }
		public TFrameStyle FrameStyle { get { return FFrameStyle; } set { SetField(ref FFrameStyle, value); } }
		/// <summary>When false the scale's rectangle is first filled with Color.</summary>
		public bool Transparent { get { return FTransparent; } set { SetField(ref FTransparent, value); } }
		public TScaleType ScaleType { get { return FScaleType; } set { SetField(ref FScaleType, value); } }
		public double RangeLow { get { return FRangeLow; } set { SetField(ref FRangeLow, value); } }
		public double RangeHigh { get { return FRangeHigh; } set { SetField(ref FRangeHigh, value); } }
		/// <summary>A logarithmic axis; it takes effect while both ends of the range are above zero.</summary>
		public bool Logarithmic { get { return FLogarithmic; } set { SetField(ref FLogarithmic, value); } }
		/// <summary>Short ticks between the labelled ones.</summary>
		public bool ShortTicks { get { return FShortTicks; } set { SetField(ref FShortTicks, value); } }
		/// <summary>The least number of labelled ticks; below it the ticks are made finer even if labels crowd.</summary>
		public int MinTicks { get { return FMinTicks; } set { SetField(ref FMinTicks, value); } }
		public int MarginLeft { get { return FMargLeft; } set { SetField(ref FMargLeft, value); } }
		public int MarginRight { get { return FMargRight; } set { SetField(ref FMargRight, value); } }
		public int MarginTop { get { return FMargTop; } set { SetField(ref FMargTop, value); } }
		public int MarginBottom { get { return FMargBottom; } set { SetField(ref FMargBottom, value); } }
		/// <summary>The colour of the axis line and the ticks; labels and caption take Font.Color.</summary>
		public TColor ColorScale { get { return FColorScale; } set { SetField(ref FColorScale, value); } }
		public string Caption { get { return FCaption; } set { SetField(ref FCaption, value ?? ""); } }
		/// <summary>The caption's position from its anchor corner.</summary>
		public int CaptionPosX { get { return FCaptPosX; } set { SetField(ref FCaptPosX, value); } }
		public int CaptionPosY { get { return FCaptPosY; } set { SetField(ref FCaptPosY, value); } }
		/// <summary>Whether CaptionPosX is the caption's left end, right end or centre.</summary>
		public TAlignment CaptionAlignment { get { return FCaptAlign; } set { SetField(ref FCaptAlign, value); } }
		/// <summary>The corner of the scale's rectangle CaptionPosX/Y count from.</summary>
		public TScaleUnitAnchor CaptionAnchor { get { return FCaptAnchor; } set { SetField(ref FCaptAnchor, value); } }
		/// <summary>How FT_DT labels are written.</summary>
		public TDTLabel DateFormat => FDateFormat;
		/// <summary>Decimal places of number labels; -2 (or -3) chooses them from the range (MideVio.CalcM, CalcLogM).</summary>
		public int DecPlaces { get { return FDecPlaces; } set { SetField(ref FDecPlaces, value); } }
		public TFigType LabelType { get { return FLabelType; } set { SetField(ref FLabelType, value); } }
		/// <summary>A text around every label: the label replaces its first '&amp;', or follows it when it has none.</summary>
		public string ScaleInscript { get { return FScaleInscript; } set { SetField(ref FScaleInscript, value ?? ""); } }
		/// <summary>Labels given by the user, separated by '|': the n-th labelled tick shows the n-th text (the last one past the end).</summary>
		public string UserTickText { get { return FUserTickText; } set { SetField(ref FUserTickText, value ?? ""); } }

		/// <summary>The number of labelled ticks the scale shows.</summary>
		public int NumTicks
		{
			get
			{
				CalcTicks();
				return FTicks.Length;
			}
		}

		/// <summary>The value of labelled tick ix (1-based).</summary>
		public double get_TickPos(int ix)
		{
			CalcTicks();
			return FTicks[ix - 1];
		}

		/// <summary>Sets both ends of the range with one repaint.</summary>
		public void SetRange(double Low, double High)
		{
			if (Low != FRangeLow || High != FRangeHigh)
			{
				FRangeLow = Low;
				FRangeHigh = High;
				Changed();
			}
		}

		/// <summary>
		/// Draws on Canvas from now on, with the scale's top left corner at (PosX, PosY) of it; the
		/// pixel positions ConvertToPixelCoords and ConvertPixelToScale work with are then that canvas's.
		/// </summary>
		public void UseForeignCanvas(TCanvas Canvas, int PosX, int PosY)
		{
			FForeignCanvas = Canvas;
			FForeignX = PosX;
			FForeignY = PosY;
		}

		private TCanvas DrawCanvas => FForeignCanvas ?? Canvas;
		private int OrgX => FForeignCanvas == null ? 0 : FForeignX;
		private int OrgY => FForeignCanvas == null ? 0 : FForeignY;
		private bool Horizontal => FScaleType == TScaleType.stTop || FScaleType == TScaleType.stBottom;
		private bool LogAxis => FLogarithmic && FRangeLow > 0 && FRangeHigh > 0;

		/// <summary>The pixels RangeLow and RangeHigh lie on: left to right, or bottom to top.</summary>
		private void AxisEnds(out int PixLow, out int PixHigh)
		{
			if (Horizontal)
			{
				PixLow = OrgX + FMargLeft;
				PixHigh = OrgX + Width - FMargRight - 1;
			}
			else
			{
				PixLow = OrgY + Height - FMargBottom - 1;
				PixHigh = OrgY + FMargTop;
			}
		}

		/// <summary>The pixel along the axis that shows Value.</summary>
		public int ConvertToPixelCoords(double Value)
		{
			int p0, p1;
			AxisEnds(out p0, out p1);
			double f = LogAxis ? Math.Log(Value / FRangeLow) / Math.Log(FRangeHigh / FRangeLow)
				: (Value - FRangeLow) / (FRangeHigh - FRangeLow);
			return (int)Math.Round(p0 + f * (p1 - p0));
		}

		/// <summary>The value shown at a pixel along the axis (the inverse of ConvertToPixelCoords).</summary>
		public double ConvertPixelToScale(int Pixel)
		{
			int p0, p1;
			AxisEnds(out p0, out p1);
			double f = p1 == p0 ? 0.0 : (double)(Pixel - p0) / (p1 - p0);
			if (LogAxis)
				return FRangeLow * Math.Exp(f * Math.Log(FRangeHigh / FRangeLow));
			return FRangeLow + f * (FRangeHigh - FRangeLow);
		}

		/// <summary>Paints the scale now, also while SuppressPaint is set; a hidden scale paints nothing.</summary>
		public void ForcePaint()
		{
			if (Visible) DrawScale();
		}

		protected internal override void Paint()
		{
			if (!FSuppressPaint) DrawScale();
		}

		private struct TickSet
		{
			public double[] Major;
			public double[] Minor;
			public double Step;
		}

		/// <summary>
		/// Works out the labelled and the short ticks: of the steps that suit the label type, the
		/// finest whose labels do not overlap, then finer ones until MinTicks ticks show.
		/// </summary>
		internal void CalcTicks()
		{
			Canvas.Font = Font;
			int p0, p1;
			AxisEnds(out p0, out p1);
			int len = Math.Max(Math.Abs(p1 - p0), 1);
			double lo = Math.Min(FRangeLow, FRangeHigh), hi = Math.Max(FRangeLow, FRangeHigh);
			var tried = new List<TickSet>();
			int chosen = -1;
			// labels a character wide at the least: more ticks than that cannot fit
			int most = 1 + len / Math.Max(1, Horizontal ? Canvas.TextWidth("0") : Canvas.TextHeight("0"));
			foreach (TickSet ts in Candidates(lo, hi, len))
			{
				tried.Add(ts);
				if (ts.Major.Length <= most && LabelsFit(ts.Major, MakeLabels(ts, lo, hi)))
				{
					chosen = tried.Count - 1;
					break;
				}
			}
			if (chosen < 0)
				for (int i = tried.Count - 1; i >= 0 && chosen < 0; i--)
					if (tried[i].Major.Length > 0) chosen = i;
			while (chosen > 0 && tried[chosen].Major.Length < FMinTicks) chosen--;
			if (chosen < 0)
			{
				FTicks = new double[0];
				FLabels = new string[0];
				FShortTicksAt = new double[0];
				return;
			}
			FTicks = tried[chosen].Major;
			FLabels = MakeLabels(tried[chosen], lo, hi);
			FShortTicksAt = FShortTicks ? tried[chosen].Minor : new double[0];
		}

		private bool LabelsFit(double[] Ticks, string[] Labels)
		{
			int gap = Canvas.TextHeight("0") / 2;
			for (int i = 1; i < Ticks.Length; i++)
			{
				int d = Math.Abs(ConvertToPixelCoords(Ticks[i]) - ConvertToPixelCoords(Ticks[i - 1]));
				int need = Horizontal ? (Canvas.TextWidth(Labels[i]) + Canvas.TextWidth(Labels[i - 1])) / 2
					: (Canvas.TextHeight(Labels[i]) + Canvas.TextHeight(Labels[i - 1])) / 2;
				if (d < need + gap) return false;
			}
			return true;
		}

		/// <summary>The tick sets to try, from the finest step to one that leaves at most one tick.</summary>
		private IEnumerable<TickSet> Candidates(double lo, double hi, int len)
		{
			if (LogAxis && FLabelType != TFigType.FT_DT && FLabelType != TFigType.FT_Time)
			{
				foreach (TickSet ts in LogCandidates(lo, hi, len)) yield return ts;
				yield break;
			}
			double span = hi - lo;
			if (span <= 0)
			{
				yield return new TickSet { Major = new double[] { lo }, Minor = new double[0], Step = 0 };
				yield break;
			}
			if (FLabelType == TFigType.FT_DT || FLabelType == TFigType.FT_Time)
			{
				// In seconds: below a second the decimal steps, then the grids (MideVio.StepGrids
				// and StepGridsSh) of seconds, minutes, hours, days, months and years.
				double sec = FLabelType == TFigType.FT_DT ? 1.0 / 86400.0 : 1.0;
				for (int e = -3; e < 0; e++)
					foreach (int m in new int[] { 1, 2, 5 })
					{
						double s = m * Math.Pow(10, e) * sec;
						TickSet ts;
						if (Regular(lo, hi, s, s / (m == 2 ? 4 : 5), len, out ts)) yield return ts;
					}
				int[] rows = { 1, 1, 0, 2 };
				double[] units = { 1, 60, 3600, 86400 };
				for (int r = 0; r < rows.Length; r++)
					for (int i = 0; i < 6; i++)
					{
						double s = Units.MideVio.StepGrids[rows[r], i] * units[r] * sec;
						TickSet ts;
						if (Regular(lo, hi, s, Units.MideVio.StepGridsSh[rows[r], i] * units[r] * sec, len, out ts)) yield return ts;
						if (s > span) yield break;
					}
				if (FLabelType == TFigType.FT_Time)
					for (int e = 2; ; e++)
						foreach (int m in new int[] { 1, 2, 5 })
						{
							double s = m * Math.Pow(10, e) * 86400;
							TickSet ts;
							if (Regular(lo, hi, s, s / (m == 2 ? 4 : 5), len, out ts)) yield return ts;
							if (s > span) yield break;
						}
				// months (row 4), then years (row 3, ten times as many for each further round)
				for (int k = 0; ; k++)
					for (int i = k > 1 ? 3 : 0; i < 6; i++)
					{
						int row = k == 0 ? 4 : 3, f = k == 0 ? 1 : 12 * (int)Math.Pow(10, Math.Max(k - 1, 0));
						TickSet ts;
						if (Calendar(lo, hi, Units.MideVio.StepGrids[row, i] * f, Units.MideVio.StepGridsSh[row, i] * f, len, out ts)) yield return ts;
						if (Units.MideVio.StepGrids[row, i] * f * 28.0 > span || k > 6) yield break;
					}
			}
			int e0 = (int)Math.Floor(Math.Log10(span / len));
			for (int e = e0; ; e++)
				foreach (int m in new int[] { 1, 2, 5 })
				{
					double s = m * Math.Pow(10, e);
					TickSet ts;
					if (Regular(lo, hi, s, s / (m == 2 ? 4 : 5), len, out ts)) yield return ts;
					if (s > span) yield break;
				}
		}

		/// <summary>Ticks at the multiples of Step in lo..hi, short ticks at those of MinorStep; false if there would be more than one a pixel.</summary>
		private static bool Regular(double lo, double hi, double Step, double MinorStep, int len, out TickSet ts)
		{
			ts = new TickSet { Step = Step };
			if ((hi - lo) / Step > len) return false;
			// tick k lies at k * Step; k is counted from the multiple just below lo
			double k = Math.Floor(lo / Step);
			var major = new List<double>();
			for (int i = Units.MideVio.IntPos(lo / Step - k - 1E-6); i <= Units.MideVio.IntNeg(hi / Step - k + 1E-6); i++) major.Add((k + i) * Step);
			var minor = new List<double>();
			if ((hi - lo) / MinorStep <= len)
			{
				k = Math.Floor(lo / MinorStep);
				for (int i = Units.MideVio.IntPos(lo / MinorStep - k - 1E-6); i <= Units.MideVio.IntNeg(hi / MinorStep - k + 1E-6); i++)
				{
					double q = (k + i) * MinorStep / Step;
					if (Math.Abs(q - Math.Round(q)) > 1E-6) minor.Add((k + i) * MinorStep);
				}
			}
			ts.Major = major.ToArray();
			ts.Minor = minor.ToArray();
			return true;
		}

		private static readonly DateTime DayZero = new DateTime(1899, 12, 30);

		/// <summary>Ticks on the first day of every Months-th month (counted from year 0) in lo..hi (day counts).</summary>
		private static bool Calendar(double lo, double hi, int Months, int MinorMonths, int len, out TickSet ts)
		{
			ts = new TickSet { Step = Months * 30.0 };
			if ((hi - lo) / 28.0 / MinorMonths > len) return false;
			DateTime d = DayZero.AddDays(Math.Max(lo, -693500));
			d = new DateTime(d.Year, d.Month, 1);
			var major = new List<double>();
			var minor = new List<double>();
			for (; ; d = d.AddMonths(1))
			{
				double v = (d - DayZero).TotalDays;
				if (v > hi + 1E-9 || d.Year >= 9999) break;
				int m = d.Year * 12 + d.Month - 1;
				if (v < lo - 1E-9) continue;
				if (m % Months == 0) major.Add(v);
				else if (m % MinorMonths == 0) minor.Add(v);
			}
			ts.Major = major.ToArray();
			ts.Minor = minor.ToArray();
			return true;
		}

		/// <summary>
		/// Logarithmic tick sets: every 1..9 times a power of ten, then 1, 2 and 5 times one, then
		/// every power of ten, every 2nd, 3rd, 5th, 10th ... (the others becoming short ticks).
		/// </summary>
		private IEnumerable<TickSet> LogCandidates(double lo, double hi, int len)
		{
			int d0 = (int)Math.Floor(Math.Log10(lo)), d1 = (int)Math.Floor(Math.Log10(hi));
			if (d1 - d0 > len) yield break;
			foreach (int[] digits in new int[][] { new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new int[] { 1, 2, 5 } })
			{
				var major = new List<double>();
				var minor = new List<double>();
				for (int e = d0; e <= d1; e++)
					for (int k = 1; k <= 9; k++)
					{
						double v = k * Math.Pow(10, e);
						if (v < lo * (1 - 1E-12) || v > hi * (1 + 1E-12)) continue;
						if (Array.IndexOf(digits, k) >= 0) major.Add(v); else minor.Add(v);
					}
				yield return new TickSet { Major = major.ToArray(), Minor = minor.ToArray(), Step = digits.Length };
			}
			for (int n = 1; ; n = n < 3 ? n + 1 : n == 3 ? 5 : 2 * n)
			{
				var major = new List<double>();
				var minor = new List<double>();
				for (int e = d0; e <= d1 + 1; e++)
					for (int k = 1; k <= 9; k++)
					{
						double v = k * Math.Pow(10, e);
						if (v < lo * (1 - 1E-12) || v > hi * (1 + 1E-12)) continue;
						if (k == 1 && ((e % n) + n) % n == 0) major.Add(v);
						else if (n == 1 || k == 1) minor.Add(v);
					}
				yield return new TickSet { Major = major.ToArray(), Minor = minor.ToArray(), Step = n };
				if (major.Count <= 1) yield break;
			}
		}

		/// <summary>The labels of the ticks: the user's texts or the values in the label type, with the inscription.</summary>
		private string[] MakeLabels(TickSet ts, double lo, double hi)
		{
			var res = new string[ts.Major.Length];
			for (int i = 0; i < res.Length; i++)
			{
				string t = FUserTickText.Length > 0 ? UserText(i + 1) : LabelText(ts.Major[i], ts.Step, lo, hi);
				if (FScaleInscript.Length > 0)
				{
					int p = FScaleInscript.IndexOf('&');
					t = p < 0 ? FScaleInscript + t : FScaleInscript.Substring(0, p) + t + FScaleInscript.Substring(p + 1);
				}
				res[i] = t;
			}
			return res;
		}

		/// <summary>Field ix (1-based) of UserTickText; the last one past the end.</summary>
		private string UserText(int ix)
		{
			string[] f = FUserTickText.Split('|');
			return f[Math.Min(ix, f.Length) - 1];
		}

		private string LabelText(double v, double Step, double lo, double hi)
		{
			switch (FLabelType)
			{
				case TFigType.FT_DT:
					if (Step >= 1.0 - 1E-9 || (FDateFormat.DateForTime != TDateForTime.DFT_None && Math.Abs(v - Math.Round(v)) < 1E-9))
						return Units.MideVio.FormatDateStr((Borland.Delphi.TDateTime)v, FDateFormat.MonthName, FDateFormat.YearLength, FDateFormat.DateOrder, FDateFormat.DateSeparator);
					long ms = (long)Math.Round((v - Math.Floor(v)) * 86400000.0) % 86400000;
					string t = Units.MideVio.MakeTimeStr((ushort)(ms / 3600000), (ushort)(ms / 60000 % 60), (ushort)(ms / 1000 % 60), (ushort)(ms % 1000), (byte)FDateFormat.TimeFormat);
					return t.Replace(':', FDateFormat.TimeSeparator).Trim();
				case TFigType.FT_Time:
					return Units.MideVio.TimeString(v, Step < 1.0 - 1E-9).Trim();
				case TFigType.FT_Eng:
					if (v == 0) return "0";
					int e3 = 3 * (int)Math.Floor(Math.Log10(Math.Abs(v)) / 3 + 1E-9);
					string m = (v / Math.Pow(10, e3)).ToString("G" + (FDecPlaces > 0 ? FDecPlaces : 4), System.Globalization.CultureInfo.InvariantCulture);
					return e3 == 0 ? m : m + "E" + e3;
				default:
					int dp = LogAxis ? Units.MideVio.CalcLogM(FDecPlaces, lo, hi) : Units.MideVio.CalcM(FDecPlaces, lo, hi);
					return Units.MideVio.RCSpecStrf(v, dp == -1 ? 8 : 1, dp).Trim();
			}
		}

		/// <summary>
		/// Draws the scale: background (unless Transparent), axis line, short and labelled ticks,
		/// labels, caption and frame, on the foreign canvas if one is set, else on its own.
		/// </summary>
		internal void DrawScale()
		{
			TCanvas cv = DrawCanvas;
			int ox = OrgX, oy = OrgY;
			if (!FTransparent)
			{
				cv.Brush.Style = TBrushStyle.bsSolid;
				cv.Brush.Color = Color;
				cv.FillRect(new TRect { Left = ox, Top = oy, Right = ox + Width, Bottom = oy + Height });
			}
			CalcTicks();
			cv.Font = Font;
			cv.Pen.Color = FColorScale;
			cv.Pen.Width = 1;
			cv.Pen.Style = TPenStyle.psSolid;
			cv.Pen.Mode = TPenMode.pmCopy;
			cv.Brush.Style = TBrushStyle.bsClear;
			int p0, p1, axis;
			AxisEnds(out p0, out p1);
			// the axis line and the direction ticks point in from it
			int dir = FScaleType == TScaleType.stTop || FScaleType == TScaleType.stLeft ? 1 : -1;
			switch (FScaleType)
			{
				case TScaleType.stTop: axis = oy + FMargTop; break;
				case TScaleType.stBottom: axis = oy + Height - FMargBottom - 1; break;
				case TScaleType.stLeft: axis = ox + FMargLeft; break;
				default: axis = ox + Width - FMargRight - 1; break;
			}
			DrawTick(cv, p0, axis, p1 - p0 + Math.Sign(p1 - p0), 0);
			foreach (double v in FShortTicksAt)
				DrawTick(cv, ConvertToPixelCoords(v), axis, 0, 3 * dir);
			for (int i = 0; i < FTicks.Length; i++)
			{
				int p = ConvertToPixelCoords(FTicks[i]);
				DrawTick(cv, p, axis, 0, 6 * dir);
				string t = FLabels[i];
				int w = cv.TextWidth(t), h = cv.TextHeight(t);
				switch (FScaleType)
				{
					case TScaleType.stTop: cv.TextOut(p - w / 2, axis + 8, t); break;
					case TScaleType.stBottom: cv.TextOut(p - w / 2, axis - 8 - h, t); break;
					case TScaleType.stLeft: cv.TextOut(axis + 9, p - h / 2, t); break;
					default: cv.TextOut(axis - 9 - w, p - h / 2, t); break;
				}
				if (OnTickDrawn != null)
				{
					if (Horizontal) OnTickDrawn(this, ref cv, FScaleType, FTicks[i], p, axis);
					else OnTickDrawn(this, ref cv, FScaleType, FTicks[i], axis, p);
				}
			}
			if (FCaption.Length > 0)
			{
				int cx = ox + FCaptPosX, cy = oy + FCaptPosY;
				if (FCaptAnchor == TScaleUnitAnchor.uaSclTopRgt || FCaptAnchor == TScaleUnitAnchor.uaSclBotRgt) cx += Width;
				if (FCaptAnchor == TScaleUnitAnchor.uaSclBotLft || FCaptAnchor == TScaleUnitAnchor.uaSclBotRgt) cy += Height;
				int w = cv.TextWidth(FCaption);
				if (FCaptAlign == TAlignment.taRightJustify) cx -= w;
				else if (FCaptAlign == TAlignment.taCenter) cx -= w / 2;
				cv.Brush.Style = TBrushStyle.bsClear;
				cv.TextOut(cx, cy, FCaption);
			}
			if (FFrameStyle != TFrameStyle.fsNone)
				BelsaRel.Units.BelsaRel.DrawFrame(cv, FFrameStyle, ox, oy, ox + Width - 1, oy + Height - 1,
					TColor.clWhite, TColor.clSilver, TColor.clGray, TColor.clBlack, TColor.clBlack);
		}

		/// <summary>A line from the axis point of pixel p: Along pixels along the axis, or Across pixels across it.</summary>
		private void DrawTick(TCanvas cv, int p, int axis, int Along, int Across)
		{
			if (Horizontal)
			{
				cv.MoveTo(p, axis);
				cv.LineTo(p + Along, axis + Across + Math.Sign(Across));
			}
			else
			{
				cv.MoveTo(axis, p);
				cv.LineTo(axis + Across + Math.Sign(Across), p + Along);
			}
		}
	}

	/// <summary>The corner of a scale's rectangle its caption position counts from.</summary>
	public enum TScaleUnitAnchor { uaSclTopLft, uaSclTopRgt, uaSclBotLft, uaSclBotRgt }

	/// <summary>Raised for each labelled tick a scale draws: its value and its point on the axis (ChartX, ChartY).</summary>
	public delegate void TScaleTickDrawnEvent(object Sender, ref TCanvas Canvas, TScaleType ScaleType, double CurrentTickPos, int ChartX, int ChartY);
}
