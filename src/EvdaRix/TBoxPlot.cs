/*
 * Draws a box plot chart control with one box per column of a data table, built on a general chart
 * base class. CommitChangedData computes each column's minimum, maximum, quartiles, 10th and 90th
 * percentiles and mean into per-column vectors and matrices. CreateChart then clears the chart and
 * draws whiskers, boxes, percentile ticks, medians and means from those stored values, and places
 * up to 30 column labels. DataChanged connects the two: it is the change handler of the data table
 * and of the label settings, and it recomputes the statistics, refreshes captions and rebuilds.
 * Most property setters only rebuild and repaint. The SuppressPaint flag holds all of this back
 * until the window exists.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace EvdaRix
{
	[TUnitName("EvdaRix")]
	public partial class TBoxPlot : EvsaDex.TCustomRChart
	{
			/// <summary>
			/// Bit masks tested against the component's state in Paint: drawing is skipped while
			/// loading, and designing lets the control draw even when Visible is false.
			/// </summary>
			private const int CsLoading = 1;

			private const int CsDesigning = 16;

			/// <summary>
			/// Chooses which axis carries the values: horizontal puts values on X and columns on Y,
			/// vertical the reverse. Change it only through SetOrientation, which also swaps the
			/// axis ranges and moves the labels.
			/// </summary>
			internal TBoxPlotOrientation FOrientation;

			/// <summary>
			/// Box width in column units, kept between 0 and 1 by SetBoxWidth. Column i's box spans
			/// i - w/2 to i + w/2 and its percentile ticks span i - w/4 to i + w/4. With the
			/// default 0.5, column 3's box spans 2.75 to 3.25.
			/// </summary>
			internal double FBPlotWidth;
			
			/// <summary>
			/// Per-column minimum and, below, maximum, indexed from 1 by column number and sized to
			/// the column count by CommitChangedData.
			/// </summary>
			internal ZenlaVex.TVector FMinis;
			
			internal ZenlaVex.TVector FMaxis;

            /// <summary>
            /// Symbol numbers passed to MarkAt. For the median, mean and percentile markers, 0
            /// makes CreateChart draw a line across the box instead of a symbol. Minimum and
            /// maximum are always drawn as symbols when shown.
            /// </summary>
            internal byte FMinMark;
			
			internal byte FMaxMark;
			
			internal byte FMeanMark;
			
			internal byte FMedianMark;
			
			internal byte FPerc90Mark;
			
			/// <summary>
			/// One row per column: entry 1 is the first quartile, 2 the median, 3 the third
			/// quartile.
			/// </summary>
			internal QuameRa.TMatrix FQuarts;
			
			/// <summary>
			/// One row per column: entry 1 is the 10th percentile, entry 2 the 90th.
			/// </summary>
			internal QuameRa.TMatrix F90Percentils;
			
			/// <summary>
			/// Style and Position settings shared by all 30 column labels. Its OnChange is wired to
			/// DataChanged in the constructor.
			/// </summary>
			internal TBoxPlotLabel FLabels;
			
			internal ZenlaVex.TVector FMeans;
			
			/// <summary>
			/// Default colours for every box. The OnBeforeBoxDraw handler can override them for one
			/// column at a time, but it only changes local copies, so these fields stay unchanged.
			/// </summary>
			internal TColor FColorBody;

            internal TColor FColorLines;

			internal TColor FColorMedian;
			
			internal TColor FColorMean;
			
			internal TColor FColor90Perc;
			
			internal TColor FColorMinMax;
			
			internal bool FShow90Perc;
		
			internal bool FShowMedian;
			
			internal bool FShowMean;
			
			internal bool FShowMinMax;

            internal TBoxPlotGridStyle FGridStyle;
			
			/// <summary>
			/// Holds a single handler. Adding a handler through the event replaces any earlier one.
			/// </summary>
			internal TOnBeforeBoxDrawEvent FOnBeforeBoxDraw;
			
			/// <summary>
			/// True once AssignAnotherDataTable has installed a table supplied by the caller.
			/// Destroy then only detaches DataChanged from Data and does not free it.
			/// </summary>
			internal bool FExtMatAssigned;
			
			/// <summary>
			/// Assigning this field directly does not hook DataChanged to the new table's OnChange;
			/// AssignAnotherDataTable does that hooking.
			/// </summary>
			public GalroLix.TDataTable Data;

			/// <summary>
			/// Recomputes every column's statistics from all NrOfRows rows of Data into the
			/// per-column vectors and matrices. CreateChart, SaveDataASC and AutoRange read only
			/// these stored results, so they are current only after this has run. DataChanged and
			/// AutoRange call it.
			/// </summary>
			internal void CommitChangedData()
			{
				int i;
				// v1 to v3 are reused as out parameters for each statistics call. cnt is
				// overwritten by each call and never read here.
				double v1 = 0.0, v2 = 0.0, v3 = 0.0;
				int cnt = 0;

				// Sizes every result container to the current column count, so index i always
				// matches column i of Data.
				FMinis.Resize(Data.NrOfColumns);
				FMaxis.Resize(Data.NrOfColumns);
				FQuarts.Resize(Data.NrOfColumns, 3);
				F90Percentils.Resize(Data.NrOfColumns, 2);
				FMeans.Resize(Data.NrOfColumns);

				for(i = 1; i <= Data.NrOfColumns; i++)
				{
					// Minimum and maximum are stored only when the call returns a count above 0. A
					// column with no numeric cells keeps whatever values FMinis and FMaxis already
					// held at that index.
					if(Data.MinMaxOfNumCells(i, 1, i, Data.NrOfRows, ref v1, ref v2) > 0)
					{
						FMinis[i] = v1;
						FMaxis[i] = v2;
					}

					// Quartiles are written unconditionally, in the order first quartile, median,
					// third quartile.
					Data.QuartilesOfNumCells(i, 1, i, Data.NrOfRows, ref v1, ref v2, ref v3, ref cnt);
					FQuarts[i, 1] = v1;
					FQuarts[i, 2] = v2;
					FQuarts[i, 3] = v3;
					// The 10th and 90th percentiles over the same rows fill the two slots that the
					// percentile ticks and SaveDataASC's P10 and P90 rows use.
					F90Percentils[i, 1] = Data.PercentileOfNumCells(10.0, i, 1, i, Data.NrOfRows, ref cnt);
					F90Percentils[i, 2] = Data.PercentileOfNumCells(90.0, i, 1, i, Data.NrOfRows, ref cnt);
					// Only the mean is kept. The second result, v2, is discarded.
					Data.MeanVarOfNumCells(i, 1, i, Data.NrOfRows, ref v1, ref v2);
					FMeans[i] = v1;
				}
			}

			/// <summary>
			/// Every appearance setter below follows the same pattern: it does nothing when the
			/// value is unchanged; otherwise it stores the value, rebuilds the chart with
			/// CreateChart and calls Paint. Paint itself still does nothing while painting is
			/// suppressed or loading.
			/// </summary>
			internal void SetColorLines(TColor col)
			{
				if(col != FColorLines)
				{
					FColorLines = col;
					CreateChart();
					Paint();
				}
			}

			internal void SetColorMedian(TColor col)
			{
				if(col != FColorMedian)
				{
					FColorMedian = col;
					CreateChart();
					Paint();
				}
			}

			internal void SetColorMean(TColor col)
			{
				if(col != FColorMean)
				{
					FColorMean = col;
					CreateChart();
					Paint();
				}
			}

			internal void SetColor90Perc(TColor col)
			{
				if(col != FColor90Perc)
				{
					FColor90Perc = col;
					CreateChart();
					Paint();
				}
			}

			internal void SetColorMinMax(TColor col)
			{
				if(col != FColorMinMax)
				{
					FColorMinMax = col;
					CreateChart();
					Paint();
				}
			}

			/// <summary>
			/// The body colour becomes FillColor for each box rectangle in CreateChart.
			/// </summary>
			internal void SetColorBody(TColor col)
			{
				if(col != FColorBody)
				{
					FColorBody = col;
					CreateChart();
					Paint();
				}
			}

			/// <summary>
			/// Raising the flag only sets FSuppressPaint, which already stops Paint. Lowering it
			/// recomputes the statistics and rebuilds through DataChanged, and only then clears the
			/// base class flag. Because the getter returns FSuppressPaint, DataChanged sees the
			/// lowered flag and proceeds.
			/// </summary>
			internal void SetSuppressPaint(bool supp)
			{
				if(FSuppressPaint != supp)
				{
					FSuppressPaint = supp;
					if(!FSuppressPaint)
					{
						DataChanged(this);
						base.SuppressPaint = FSuppressPaint;
					}
				}
			}

            /// <summary>
            /// The orientation decides whether lines or dotted lines run vertically (horizontal
            /// boxes) or horizontally (vertical boxes); that mapping is done in CreateChart.
            /// </summary>
            internal void SetGridStyle(TBoxPlotGridStyle gs)
			{
				if(gs != FGridStyle)
				{
					FGridStyle = gs;
					CreateChart();
					Paint();
				}
			}

			/// <summary>
			/// Values outside 0 to 1 are clamped before the comparison, so 1.4 is stored as 1.0 and
			/// -0.2 as 0.0. At width 1, neighbouring boxes touch.
			/// </summary>
			internal void SetBoxWidth(double wid)
			{
				if(wid > 1.0) wid = 1.0;
				if(wid < 0.0) wid = 0.0;
				if(wid != FBPlotWidth)
				{
					FBPlotWidth = wid;
					CreateChart();
					Paint();
				}
			}

			/// <summary>
			/// Values above 51 are ignored and the current symbol stays. The same rule holds for
			/// the four mark setters that follow.
			/// </summary>
			internal void SetFMinMark(byte mm)
			{
				if((mm != FMinMark) && (mm >= 0) && (mm <= 51))
				{
					FMinMark = mm;
					CreateChart();
					Paint();
				}
			}

			internal void SetFMaxMark(byte mm)
			{
				if((mm != FMaxMark) && (mm >= 0) && (mm <= 51))
				{
					FMaxMark = mm;
					CreateChart();
					Paint();
				}
			}

			internal void SetFMeanMark(byte mm)
			{
				if((mm != FMeanMark) && (mm >= 0) && (mm <= 51))
				{
					FMeanMark = mm;
					CreateChart();
					Paint();
				}
			}

			internal void SetFMedianMark(byte mm)
			{
				if((mm != FMedianMark) && (mm >= 0) && (mm <= 51))
				{
					FMedianMark = mm;
					CreateChart();
					Paint();
				}
			}

			internal void SetFPerc90Mark(byte mm)
			{
				if((mm != FPerc90Mark) && (mm >= 0) && (mm <= 51))
				{
					FPerc90Mark = mm;
					CreateChart();
					Paint();
				}
			}

			/// <summary>
			/// Swaps the axes, repositions all 30 labels for the new layout and rebuilds the chart,
			/// with painting held back during the steps.
			/// </summary>
			internal void SetOrientation(TBoxPlotOrientation orient)
			{
				if(orient != FOrientation)
				{
					FOrientation = orient;
					// The base class flag is saved, while the raise and the restore go through
					// this class's SuppressPaint property. When restoring lowers a raised flag,
					// SetSuppressPaint runs DataChanged, which recomputes and rebuilds.
					var supp = base.SuppressPaint;
					SuppressPaint = true;
					// The old Y range becomes the X range and vice versa. With the constructor
					// defaults (X 0 to 2, Y -1 to 1), switching to horizontal gives X -1 to 1 and
					// Y 0 to 2, so column 1 stays centred.
					SetRange(Scale1Y.RangeLow, Scale1X.RangeLow, Scale1Y.RangeHigh, Scale1X.RangeHigh);

					if(orient == TBoxPlotOrientation.bpltHorizontal)
					{
						Scale1X.Visible = true;
						Scale1Y.Visible = false;

						// All 30 label slots are moved regardless of the column count; CreateChart
						// later hides the unused ones.
						for(var i = 1; i <= 30; i++)
						{
							get_TextLabels(i).PosY = i;
							if(FLabels.Position < 0)
							{
								// A negative Position measures inward from the left rim. For
								// example, LRim 50 and Position -8 give 58, left-justified.
								// Otherwise the label is right-justified at Position inside the
								// right rim.
								get_TextLabels(i).PosX = LRim - FLabels.Position;
								get_TextLabels(i).Alignment = TAlignment.taLeftJustify;
							}
							else
							{
								// Uses the current control width, so SetBounds repeats this
								// placement after every resize.
								get_TextLabels(i).PosX = base.Width - FLabels.Position - RRim;
								get_TextLabels(i).Alignment = TAlignment.taRightJustify;
							}

							get_TextLabels(i).AttachToData = BelsaRel.TTxtLblAttachMode.talAnchoredExact;
							get_TextLabels(i).VerticalAlignment = BelsaRel.TVerticalAlignment.tvaCentered;
						}
					}
					else
                    {
						// In vertical mode only the value scale (Y) is shown; the column positions
						// are marked by the labels.
						Scale1X.Visible = false;
						Scale1Y.Visible = true;

						for(var i = 1; i <= 30; i++)
						{
							get_TextLabels(i).PosX = i;
							if(FLabels.Position < 0)
							{
								get_TextLabels(i).PosY = TRim - FLabels.Position;
								get_TextLabels(i).VerticalAlignment = BelsaRel.TVerticalAlignment.tvaTop;
							}
							else
                            {
								get_TextLabels(i).PosY = base.Height - FLabels.Position - BRim;
								get_TextLabels(i).VerticalAlignment = BelsaRel.TVerticalAlignment.tvaBottom;
							}

							get_TextLabels(i).AttachToData = BelsaRel.TTxtLblAttachMode.talAnchoredToScale1;
							get_TextLabels(i).Alignment = TAlignment.taCenter;
						}
					}

					// Rebuilds with the swapped layout; the restore on the next line decides
					// whether a paint follows.
					CreateChart();
					SuppressPaint = supp;
				}
			}

			/// <summary>
			/// The four show flags only decide which parts CreateChart draws. The statistics are
			/// computed whether or not they are shown.
			/// </summary>
			internal void SetShow90Perc(bool v)
			{
				if(v != FShow90Perc)
				{
					FShow90Perc = v;
					CreateChart();
					Paint();
				}
			}

			internal void SetShowMinMax(bool v)
			{
				if(v != FShowMinMax)
				{
					FShowMinMax = v;
					CreateChart();
					Paint();
				}
			}

			internal void SetShowMean(bool v)
			{
				if(v != FShowMean)
				{
					FShowMean = v;
					CreateChart();
					Paint();
				}
			}

			internal void SetShowMedian(bool v)
			{
				if(v != FShowMedian)
				{
					FShowMedian = v;
					CreateChart();
					Paint();
				}
			}

			/// <summary>
			/// Compared with object.Equals; when the object counts as equal, nothing is rebuilt.
			/// </summary>
			internal void SetFLabels(TBoxPlotLabel v)
			{
				if(!object.Equals(v, FLabels))
				{
					FLabels = v;
					CreateChart();
					Paint();
				}
			}

			/// <summary>
			/// Clears the chart and redraws every box from the stored statistics; it does not
			/// recompute them. Per column the drawing order is whiskers, min/max symbols, body,
			/// percentile marks, median, then mean, so later items are drawn over the box. Label
			/// layout and styling are reapplied at the end.
			/// </summary>
			internal void CreateChart()
			{ // Creates complete chart
				int i;

				var supp = base.SuppressPaint;
				// Writes the base flag directly instead of this class's property, so no
				// DataChanged or recomputation is triggered while the chart is rebuilt.
				base.SuppressPaint = true;

				// Everything drawn earlier is removed, so each call redraws the full set of boxes.
				ClearGraf();
				switch(Orientation)
				{
					case TBoxPlotOrientation.bpltHorizontal:
						// For horizontal boxes the grid lines run vertically, across the value
						// axis.
						switch(GridStyle)
						{
							case TBoxPlotGridStyle.bpgsNone: base.GridStyle = EvsaDex.GridStyleType.gsNone; break;
							case TBoxPlotGridStyle.bpgsLines: base.GridStyle = EvsaDex.GridStyleType.gsVertLines; break;
							case TBoxPlotGridStyle.bpgsDotLines: base.GridStyle = EvsaDex.GridStyleType.gsVertDotLines; break;
						}

                        // Every column gets a box, even past 30; only the labels are limited to 30
                        // slots.
                        for(i = 1; i <= Data.NrOfColumns; i++)
						{
							// As in vertical mode, a column with no numeric cells gets no box (its
							// statistics are stale), but its label is still placed.
							if(Data.CountNumCells(i, 1, i, Data.NrOfRows) > 0)
							{
							var fLines = FColorLines;
							var fBody = FColorBody;
							var fMinMax = FColorMinMax;
							var f90Perc = FColor90Perc;
							var fMean = FColorMean;
							var fMedian = FColorMedian;
							// Locals start at the default colours for every column, so a handler's
							// changes apply to this box only.
							TriggerBoxPlotColorsEvent(i, ref fLines, ref fBody, ref fMinMax, ref f90Perc, ref fMean, ref fMedian);
							DataColor = fMinMax;
							// Whiskers run from the first quartile down to the minimum and from
							// the third quartile up to the maximum. Values are on X here, so the
							// column index is the Y coordinate.
							Line(FQuarts[i, 1], i, FMinis[i], i);
							Line(FQuarts[i, 3], i, FMaxis[i], i);
							if(FShowMinMax)
							{
								MarkAt(FMinis[i], i, FMinMark);
								MarkAt(FMaxis[i], i, FMaxMark);
							}

							// The box body spans the first to third quartile, with thickness
							// FBPlotWidth centred on the column.
							FillColor = fBody;
							DataColor = fLines;
							Rectangle(FQuarts[i, 1], (i - (FBPlotWidth/2)), FQuarts[i, 3], (i + (FBPlotWidth/2)));

							// Percentile ticks are half as wide as the box (i ± w/4), so they stay
							// distinguishable from the full-width median and mean lines.
							if(FShow90Perc)
                            {
								DataColor = f90Perc;
								if(FPerc90Mark == 0)
								{
									Line(F90Percentils[i, 1], (i - (FBPlotWidth/4)), F90Percentils[i, 1], (i + (FBPlotWidth/4)));
									Line(F90Percentils[i, 2], (i - (FBPlotWidth/4)), F90Percentils[i, 2], (i + (FBPlotWidth/4)));
								}
								else
								{
									MarkAt(F90Percentils[i, 1], i, FPerc90Mark);
									MarkAt(F90Percentils[i, 2], i, FPerc90Mark);
								}
							}

							// With symbol 0 the median is a line across the full box width;
							// otherwise a symbol is drawn at the column centre.
							if(FShowMedian)
							{
								DataColor = fMedian;
								if(FMedianMark == 0)
								{
									Line(FQuarts[i, 2], (i - (FBPlotWidth/2)), FQuarts[i, 2], (i + (FBPlotWidth/2)));
								}
								else MarkAt(FQuarts[i, 2], i, FMedianMark);
							}

							if(FShowMean)
                            {
								DataColor = fMean;
								if(FMeanMark == 0)
                                {
									Line(FMeans[i], (i - (FBPlotWidth/2)), FMeans[i], (i + (FBPlotWidth/2)));
								}
								else
                                {
									MarkAt(FMeans[i], i, FMeanMark);
								}
							}
							}

                            // Label slots exist only for 1 to 30. Their positions use the same rim
                            // arithmetic as SetOrientation.
                            if(i <= 30)
							{
								get_TextLabels(i).PosY = i;
								if(FLabels.Position < 0)
								{
									get_TextLabels(i).PosX = LRim - FLabels.Position;
									get_TextLabels(i).Alignment = TAlignment.taLeftJustify;
								}
								else
								{
									get_TextLabels(i).PosX = base.Width - FLabels.Position - RRim;
									get_TextLabels(i).Alignment = TAlignment.taRightJustify;
								}

								get_TextLabels(i).AttachToData = BelsaRel.TTxtLblAttachMode.talAnchoredExact;
                                get_TextLabels(i).VerticalAlignment = BelsaRel.TVerticalAlignment.tvaCentered;
							}
						}

						break;
					case TBoxPlotOrientation.bpltVertical:
						switch(GridStyle)
						{
							case TBoxPlotGridStyle.bpgsNone: base.GridStyle = EvsaDex.GridStyleType.gsNone; break;
							case TBoxPlotGridStyle.bpgsLines: base.GridStyle = EvsaDex.GridStyleType.gsHorizLines; break;
							case TBoxPlotGridStyle.bpgsDotLines: base.GridStyle = EvsaDex.GridStyleType.gsHorizDotLines; break;
						}

                        for(i = 1; i <= Data.NrOfColumns; i++)
						{
							// Besides skipping columns without numbers, this check keeps values
							// left over from earlier data out of the drawing, since
							// CommitChangedData does not overwrite the min/max of such a column.
							if(Data.CountNumCells(i, 1, i, Data.NrOfRows) > 0)
							{
								var fLines = FColorLines;
								var fBody = FColorBody;
								var fMinMax = FColorMinMax;
								var f90Perc = FColor90Perc;
								var fMean = FColorMean;
								var fMedian = FColorMedian;
								TriggerBoxPlotColorsEvent(i, ref fLines, ref fBody, ref fMinMax, ref f90Perc, ref fMean, ref fMedian);
								DataColor = fMinMax;
								// Same drawing as the horizontal branch with coordinates swapped:
								// the column index is X and values are Y.
								Line(i, FQuarts[i, 1], i, FMinis[i]);
								Line(i, FQuarts[i, 3], i, FMaxis[i]);

                                if(FShowMinMax)
								{
									MarkAt(i, FMinis[i], FMinMark);
									MarkAt(i, FMaxis[i], FMaxMark);
								}

								FillColor = fBody;
								DataColor = fLines;
								// Example with width 0.5: column 2's box spans x 1.75 to 2.25,
								// from Q1 to Q3 on the value axis.
								Rectangle((i - FBPlotWidth/2), FQuarts[i, 1], (i + FBPlotWidth/2), FQuarts[i, 3]);

								if(FShow90Perc)
                                {
									DataColor = f90Perc;
									if(FPerc90Mark == 0)
                                    {
										Line((i - (FBPlotWidth/4)), F90Percentils[i, 1], (i + (FBPlotWidth/4)), F90Percentils[i, 1]);
										Line((i - (FBPlotWidth/4)), F90Percentils[i, 2], (i + (FBPlotWidth/4)), F90Percentils[i, 2]);
									}
									else
                                    {
										MarkAt(i, F90Percentils[i, 1], FPerc90Mark);
										MarkAt(i, F90Percentils[i, 2], FPerc90Mark);
									}
								}

								if(FShowMedian)
                                {
									DataColor = fMedian;
									if(FMedianMark == 0)
									{
										Line((i - (FBPlotWidth/2)), FQuarts[i, 2], (i + (FBPlotWidth/2)), FQuarts[i, 2]);
									}
									else MarkAt(i, FQuarts[i, 2], FMedianMark);
								}
								
								if(FShowMean)
                                {
									DataColor = fMean;
									if(FMeanMark == 0)
                                    {
										Line((i - (FBPlotWidth/2)), FMeans[i], (i + (FBPlotWidth/2)), FMeans[i]);
									}
									else MarkAt(i, FMeans[i], FMeanMark);
								}
							}

							if(i <= 30)
                            {
								get_TextLabels(i).PosX = i;
								if(FLabels.Position < 0)
								{
									get_TextLabels(i).PosY = TRim - FLabels.Position;
									get_TextLabels(i).VerticalAlignment = BelsaRel.TVerticalAlignment.tvaTop;
								}
								else
								{
									get_TextLabels(i).PosY = base.Height - FLabels.Position - BRim;
									get_TextLabels(i).VerticalAlignment = BelsaRel.TVerticalAlignment.tvaBottom;
                                }

								get_TextLabels(i).AttachToData = BelsaRel.TTxtLblAttachMode.talAnchoredToScale1;
								get_TextLabels(i).Alignment = TAlignment.taCenter;
							}
						}
						break;
				}

				// Style settings from FLabels are copied to the labels in use, at most 30.
				for(i = 1; i <= Math.Min(Data.NrOfColumns, 30); i++)
				{
					get_TextLabels(i).Visible = FLabels.Visible;
					get_TextLabels(i).Transparent = FLabels.Transparent;
					get_TextLabels(i).ShadowDx = FLabels.ShadowDx;
					get_TextLabels(i).ShadowDy = FLabels.ShadowDy;
					get_TextLabels(i).Mode = FLabels.Mode;
					get_TextLabels(i).Font = FLabels.Font;
					get_TextLabels(i).ColorBkg = FLabels.ColorBkg;
					get_TextLabels(i).ColorBorder = FLabels.ColorBorder;
					get_TextLabels(i).ColorShadow = FLabels.ColorShadow;
				}
				// Hides the slots beyond the column count. With 4 columns, labels 5 to 30 are
				// hidden.
				if(Data.NrOfColumns < 30)
				{
					for(i = Data.NrOfColumns + 1; i <= 30; i++)
						get_TextLabels(i).Visible = false;
				}

				// Restores the base flag saved on entry; nested calls keep an outer suppression in
				// place.
				base.SuppressPaint = supp;
			}
			
			/// <summary>
			/// Draws only when visible or in the designer, and never while loading or while this
			/// class's flag is set. Every setter's Paint call passes through this gate.
			/// </summary>
			protected internal override void Paint()
			{
				if(Visible || ((((int)TComponentHelper.get_ComponentState(this)) & CsDesigning) != 0))
				{
					if(((((int)TComponentHelper.get_ComponentState(this)) & CsLoading) == 0) && !FSuppressPaint)
					{
						base.Paint();
					}
				}
			}

			/// <summary>
			/// Change handler for Data and FLabels, also called directly. When not suppressed it
			/// recomputes the statistics, copies column names into the first 30 label captions and
			/// rebuilds the chart. When suppressed it does nothing, and the data is picked up when
			/// the flag is lowered.
			/// </summary>
			protected internal void DataChanged(object Sender)
            {
				if(SuppressPaint == false)
				{
					CommitChangedData();

					// The flag is raised while captions are written, so Paint stays inactive
					// during those updates.
					FSuppressPaint = true;
					for(var i = 1; i <= Data.NrOfColumns; i++)
						if(i <= 30)
							get_TextLabels(i).Caption = EvraNix.Units.EvraNix.ProcessHexChars(Borland.Delphi.Units.System.ShortStringToString(Data.get_ColName(i).Data));

					FSuppressPaint = false;
					// The flag is cleared before the rebuild so the chart reflects the new
					// statistics.
					CreateChart();
				}
			}

			/// <summary>
			/// The constructor leaves painting suppressed; once the window exists, lowering the
			/// flag runs DataChanged through SetSuppressPaint if the flag was set. The explicit
			/// call afterwards also covers the case where it was already clear.
			/// </summary>
			protected internal override void CreateWnd()
			{
				base.CreateWnd();
				SuppressPaint = false;
				DataChanged(null);
			}
			
			/// <summary>
			/// Passes the colours by reference so a handler can change any of them for the given
			/// column before its box is drawn. Without a handler the defaults pass through
			/// unchanged.
			/// </summary>
			protected internal void TriggerBoxPlotColorsEvent(int Column, ref TColor ColorLines, ref TColor ColorBody, ref TColor ColorMinMax, ref TColor Color90Perc, ref TColor ColorMean, ref TColor ColorMedian)
			{
				if(FOnBeforeBoxDraw != null)
				{
					FOnBeforeBoxDraw(this, Column, ref ColorLines, ref ColorBody, ref ColorMinMax, ref Color90Perc, ref ColorMean, ref ColorMedian);
				}
			}
			
			/// <summary>
			/// Builds the control in a suppressed state with an owned one-column table, default
			/// colours and symbols, and 30 preset labels. The change handlers are wired last, after
			/// the labels are set up.
			/// </summary>
			public TBoxPlot(System.ComponentModel.Component AOwner) : base(AOwner)
			{
				// Set first so that nothing below triggers a recompute or paint before the window
				// exists.
				SuppressPaint = true;

				// The owned table starts with 1 column of 100 values from GRandom, so a new
				// control has one box to show.
				Data = new GalroLix.TDataTable(null);
				Data.Resize(1, 100);
				for(var i = 1; i <= 100; i++)
					Data[1, i] = GarveVan.Units.GarveVan.GRandom();

				// Each result container is created at size 1 to match the single column;
				// CommitChangedData resizes them later.
				FMinis = new ZenlaVex.TVector(null);
				FMinis.Resize(1);
				FMaxis = new ZenlaVex.TVector(null);
				FMaxis.Resize(1);
				FQuarts = new QuameRa.TMatrix(null);
				FQuarts.Resize(1, 3);
				F90Percentils = new QuameRa.TMatrix(null);
				F90Percentils.Resize(1, 2);
				FMeans = new ZenlaVex.TVector(null);
				FMeans.Resize(1);

				// Defaults: half-width boxes, no grid, vertical orientation, percentiles hidden
				// and min, max, mean and median shown.
				FBPlotWidth = 0.5;
				FGridStyle = TBoxPlotGridStyle.bpgsNone;
				FColorBody = (TColor)0xE9E9E9; // Standard: Hellgrau
				FColorLines = TColor.clBlack;
				FColorMedian = TColor.clBlack;
				FColorMean = TColor.clBlue;
				FColor90Perc = TColor.clBlue;
				FColorMinMax = TColor.clBlack;
				FOrientation = TBoxPlotOrientation.bpltVertical;
				FShow90Perc = false;
				FShowMinMax = true;
				FShowMean = true;
				FShowMedian = true;
				// Symbol numbers for min, max and mean; the median and percentile markers default
				// to lines.
				FMinMark = 26;
				FMaxMark = 26;
				FMeanMark = 5;
				FMedianMark = 0; // 0: Line
				FPerc90Mark = 0; // 0: Line
				FExtMatAssigned = false;
				FOnBeforeBoxDraw = null;

				// All 30 labels get vertical-mode positions and captions from the table's column
				// names, whether or not a column exists for that slot.
				FLabels = new TBoxPlotLabel();
				for(var i = 1; i <= 30; i++)
				{
					get_TextLabels(i).PosX = i;
					get_TextLabels(i).PosY = base.Height - BRim - FLabels.Position;
					get_TextLabels(i).Caption = EvraNix.Units.EvraNix.ProcessHexChars(Borland.Delphi.Units.System.ShortStringToString(Data.get_ColName(i).Data));
					get_TextLabels(i).AttachToData = BelsaRel.TTxtLblAttachMode.talAnchoredToScale1;
					get_TextLabels(i).ColorBkg = FLabels.ColorBkg;
					get_TextLabels(i).ColorBorder = FLabels.ColorBorder;
					get_TextLabels(i).Font.Color = FLabels.Font.Color;
					get_TextLabels(i).Visible = FLabels.Visible;
					get_TextLabels(i).Transparent = FLabels.Transparent;
					get_TextLabels(i).Alignment = TAlignment.taCenter;
					get_TextLabels(i).VerticalAlignment = BelsaRel.TVerticalAlignment.tvaBottom;
				}

				// From here on, any change to label settings or to the table's contents runs
				// DataChanged.
				FLabels.set_OnChange(DataChanged);

				Data.set_OnChange(DataChanged);

				// Column 1 sits at the centre of an X range of 0 to 2; Y spans -1 to 1 until
				// AutoRange or SetRange changes it.
				Scale1X.Visible = false; // new default: only vertical labels
				Scale1X.RangeLow = 0.0;
				Scale1X.RangeHigh = 2.0;
				Scale1Y.RangeLow = -1.0;
				Scale1Y.RangeHigh = 1.0;

				MarginBottom = 24; // tiny bit less than default.
				Caption = "BoxPlot";
			}
			
			/// <summary>
			/// Disposed_ makes repeated calls harmless. The owned table is freed; a table supplied
			/// by the caller is left alive and only loses its link to DataChanged. The statistic
			/// containers and FLabels are freed before the base class is torn down.
			/// </summary>
			public override void Destroy()
			{
				if(!Disposed_)
				{ // No need to destroy Data if it is a foreign object - simply cancel the fwd-event.
					if(!FExtMatAssigned && (Data != null))
					{
						Data.Free();
						Data = null;
					}
					else Data.set_OnChange(null);

					FMinis.Free();
					FMaxis.Free();
					FQuarts.Free();
					F90Percentils.Free();
					FMeans.Free();
					FLabels.Free();
					base.Destroy();

					Disposed_ = true;
				}
			}
			
			/// <summary>
			/// Hides the base class property. Reads return FSuppressPaint, and writes go through
			/// SetSuppressPaint, so lowering the flag recomputes and rebuilds.
			/// </summary>
			[Browsable(false)]
            
			public bool SuppressPaint
			{
				get
				{
					return FSuppressPaint;
				}
				set
				{
					SetSuppressPaint(value);
				}
			}

			/// <summary>
			/// Passes straight to the base class and exposes its zoom limit as a public method.
			/// </summary>
			public void ConfineZoomRange(double xLo, double yLo, double xHi, double yHi)
			{
				base.ConfineZoomRange(xLo, yLo, xHi, yHi);
			}
			
			/// <summary>
			/// Lets the base class apply the new bounds first, so Width and Height are current when
			/// label positions are recomputed from them.
			/// </summary>
			public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
			{
				int i;

				base.SetBounds(ALeft, ATop, AWidth, AHeight);
				// FLabels is null until the constructor body assigns it; a call made before that
				// only resizes.
				if(FLabels!=null)
				{
					var supp = base.SuppressPaint;
					SuppressPaint = true;

					// Repeats SetOrientation's label placement, because labels measured from the
					// right or bottom edge move whenever the size changes.
					if(FOrientation == TBoxPlotOrientation.bpltHorizontal)
					{
						for(i = 1; i <= 30; i++)
						{
							get_TextLabels(i).PosY = i;
							if(FLabels.Position < 0)
							{
								get_TextLabels(i).PosX = LRim - FLabels.Position;
								get_TextLabels(i).Alignment = TAlignment.taLeftJustify;
							}
							else
                            {
								get_TextLabels(i).PosX = base.Width - FLabels.Position - RRim;
								get_TextLabels(i).Alignment = TAlignment.taRightJustify;
							}

							get_TextLabels(i).AttachToData = BelsaRel.TTxtLblAttachMode.talAnchoredExact;
							get_TextLabels(i).VerticalAlignment = BelsaRel.TVerticalAlignment.tvaCentered;
						}
					}
					else
                    {
						Scale1X.Visible = false;
						Scale1Y.Visible = true;

						for(i = 1; i <= 30; i++)
						{
							get_TextLabels(i).PosX = i;
							if(FLabels.Position < 0)
							{
								get_TextLabels(i).PosY = TRim - FLabels.Position;
								get_TextLabels(i).VerticalAlignment = BelsaRel.TVerticalAlignment.tvaTop;
							}
							else
							{
								get_TextLabels(i).PosY = base.Height - FLabels.Position - BRim;
								get_TextLabels(i).VerticalAlignment = BelsaRel.TVerticalAlignment.tvaBottom;
							}

							get_TextLabels(i).AttachToData = BelsaRel.TTxtLblAttachMode.talAnchoredToScale1;
							get_TextLabels(i).Alignment = TAlignment.taCenter;
						}
					}

					SuppressPaint = supp;
				}
			}

			/// <summary>
			/// Installs a table supplied by the caller in place of Data. The first call frees the
			/// owned table; after that the flag stays true, so later calls never free a table
			/// supplied by a caller. The new table's changes then run DataChanged, and the chart is
			/// refreshed immediately.
			/// </summary>
			public void AssignAnotherDataTable(GalroLix.TDataTable DTab)
			{ // replacement for assigning new Values
				if(!FExtMatAssigned)
					Data.Free();

				FExtMatAssigned = true;
				Data = DTab;
				Data.set_OnChange(DataChanged);
				DataChanged(null);
			}
			
			/// <summary>
			/// Fits the value axis to the overall minimum and maximum across all columns, padded by
			/// Margin percent of the spread. Example: min 2, max 12, Margin 10 gives 1 to 13. The
			/// column axis runs from 0 to NrOfColumns+1 so the outer boxes are not cut. The value
			/// axis is X for horizontal boxes, else Y.
			/// </summary>
			public void AutoRange(double Margin)
			{
				// Recomputes first, so the range fits the current data even while painting is
				// suppressed.
				CommitChangedData();

				// The scan starts from column 1's value and compares columns 2 onward.
				var mi = FMinis[1];
				for(var i = 2; i <= Data.NrOfColumns; i++)
				{
					if(FMinis[i] < mi)
						mi = FMinis[i];
				}
				var ma = FMaxis[1];
				for(var i = 2; i <= Data.NrOfColumns; i++)
				{
					if(FMaxis[i] > ma)
						ma = FMaxis[i];
				}

				// The padding is Margin percent of the spread; when every minimum and maximum are
				// equal the spread is 0, so the low and high ends coincide.
				if(FOrientation == TBoxPlotOrientation.bpltHorizontal)
					SetRange(mi - ((Margin*Math.Abs(ma - mi))/100.0), 0.0, ma + ((Margin*Math.Abs(ma - mi))/100.0), Data.NrOfColumns + 1);
				else
					SetRange(0.0, mi - ((Margin*Math.Abs(ma - mi))/100.0), Data.NrOfColumns + 1, ma + ((Margin*Math.Abs(ma - mi))/100.0));
			}

			/// <summary>
			/// This and the output methods below forward to the base class with the same arguments.
			/// </summary>
			public void CopyToBitmap(TBitmap ABitmap, bool BlkWhite)
			{
				base.CopyToBitmap(ABitmap, BlkWhite);
			}
			
			public void CopyToBMP(string FName, bool BlkWhite)
			{
				base.CopyToBMP(FName, BlkWhite);
			}
			
			public void CopyToClipboard(bool BlkWhite)
			{
				base.CopyToClipboard(BlkWhite);
			}
			
			public void CopyToClipboardWMF(bool BlkWhite)
			{
				base.CopyToClipboardWMF(BlkWhite);
			}
			
			public void CopyToWMF(string FName, bool BlkWhite)
			{
				base.CopyToWMF(FName, BlkWhite);
			}
			
			public void CopyToOpenPrinter(ref int x, ref int y, double ScaleF, bool BlkWhite)
			{
				base.CopyToOpenPrinter(ref x, ref y, ScaleF, BlkWhite);
			}
			
			public void PrintIt(double ScaleF, bool BlkWhite)
			{
				base.PrintIt(ScaleF, BlkWhite);
			}
			
			/// <summary>
			/// Writes the table through ExportAsASC, then reopens the same file in append mode and
			/// adds a block of box statistics. The block has one header line of column names, each
			/// shortened and centred to 12 characters, then rows for Mean, Min, P10, Q1, Q2, Q3,
			/// P90 and Max, each with 12-character fields.
			/// </summary>
			public void SaveDataASC(string FName)
			{
				int i;
				string t;

                // Must run before the StreamWriter opens, since the writer appends after what this
                // export wrote.
                Data.ExportAsASC(FName, -2); // '-2': ECONOMIC
				using(var F = new StreamWriter(FName, true, System.Text.Encoding.Default))
				{
					F.WriteLine();
					F.WriteLine(EvraNix.Units.EvraNix.MultiChar('-', 30) + " Box Parameters " + EvraNix.Units.EvraNix.MultiChar('-', 30));
					F.WriteLine();

					// Row prefixes are 6 characters wide, matching the 6 spaces before the header,
					// so values line up under the column names.
					t = "";
					for(i = 1; i <= Data.NrOfColumns; i++)
					{
						t = t + EvraNix.Units.EvraNix.CenterString(EvraNix.Units.EvraNix.AbbrevString(Borland.Delphi.Units.System.ShortStringToString(Data.get_ColName(i).Data), 12), 12) + " ";
					}
					F.WriteLine("      " + t);

					t = "";
					// FMinis.NrOfElem equals the column count as of the last CommitChangedData;
					// this method does not recompute, so the rows show the stored statistics.
					for(i = 1; i <= FMinis.NrOfElem; i++)
					{
						t = t + EvraNix.Units.EvraNix.strff(FMeans[i], 12, -2) + " "; // '-2': ECONOMIC
					}
					F.WriteLine("Mean: " + t);

					t = "";
					for(i = 1; i <= FMinis.NrOfElem; i++)
					{
						t = t + EvraNix.Units.EvraNix.strff(FMinis[i], 12, -2) + " "; // '-2': ECONOMIC
					}
					F.WriteLine(" Min: " + t);

					t = "";
					for(i = 1; i <= FMinis.NrOfElem; i++)
					{
						t = t + EvraNix.Units.EvraNix.strff(F90Percentils[i, 1], 12, -2) + " "; // '-2': ECONOMIC
					}
					F.WriteLine(" P10: " + t);

					t = "";
					for(i = 1; i <= FMinis.NrOfElem; i++)
					{
						t = t + EvraNix.Units.EvraNix.strff(FQuarts[i, 1], 12, -2) + " "; // '-2': ECONOMIC
					}
					F.WriteLine("  Q1: " + t);

					t = "";
					for(i = 1; i <= FMinis.NrOfElem; i++)
					{
						t = t + EvraNix.Units.EvraNix.strff(FQuarts[i, 2], 12, -2) + " "; // '-2': ECONOMIC
					}
					F.WriteLine("  Q2: " + t);

					t = "";
					for(i = 1; i <= FMinis.NrOfElem; i++)
					{
						t = t + EvraNix.Units.EvraNix.strff(FQuarts[i, 3], 12, -2) + " "; // '-2': ECONOMIC
					}
					F.WriteLine("  Q3: " + t);

					t = "";
					for(i = 1; i <= FMinis.NrOfElem; i++)
					{
						t = t + EvraNix.Units.EvraNix.strff(F90Percentils[i, 2], 12, -2) + " "; // '-2': ECONOMIC
					}
					F.WriteLine(" P90: " + t);

					t = "";
					for(i = 1; i <= FMinis.NrOfElem; i++)
					{
						t = t + EvraNix.Units.EvraNix.strff(FMaxis[i], 12, -2) + " "; // '-2': ECONOMIC
					}
					F.WriteLine(" Max: " + t);
				}
			}
			
			/// <summary>
			/// Sets both ranges of the first scale pair, in the order X low, Y low, X high, Y high.
			/// </summary>
			public void SetRange([ Extended ] double xLo, [ Extended ] double yLo, [ Extended ] double xHi, [ Extended ] double yHi)
			{
				SetRange(1, xLo, yLo, xHi, yHi);
			}

			[Browsable(false)]
			public double MousePosX
			{
				get
				{
					return base.MousePosX;
				}
			}
			
			[Browsable(false)]
			public double MousePosY
			{
				get
				{
					return base.MousePosY;
				}
			}
			
			/// <summary>
			/// Rebuilds the drawing from the stored statistics without recomputing them; call
			/// DataChanged or AutoRange when the data itself has changed.
			/// </summary>
			public void Update()
			{
				CreateChart();
			}

            // Properties section

            [Browsable(true)]
			public TColor ColorBody
			{
				get
				{
					return FColorBody;
				}
				set
				{
					SetColorBody(value);
				}
			}

            [Browsable(true)]
			public TColor ColorLines
			{
				get
				{
					return FColorLines;
				}
				set
				{
					SetColorLines(value);
				}
			}
			
			[Browsable(true)]
			public TColor ColorMedian
			{
				get
				{
					return FColorMedian;
				}
				set
				{
					SetColorMedian(value);
				}
			}
			
			[Browsable(true)]
			public TColor ColorMean
			{
				get
				{
					return FColorMean;
				}
				set
				{
					SetColorMean(value);
				}
			}
			
			[Browsable(true)]
			public TColor Color90Perc
			{
				get
				{
					return FColor90Perc;
				}
				set
				{
					SetColor90Perc(value);
				}
			}
			
			[Browsable(true)]
			public TColor ColorMinMax
			{
				get
				{
					return FColorMinMax;
				}
				set
				{
					SetColorMinMax(value);
				}
			}
			
			[Browsable(true)]
			public bool Show90Perc
			{
				get
				{
					return FShow90Perc;
				}
				set
				{
					SetShow90Perc(value);
				}
			}
			
			[Browsable(true)]
			public bool ShowMean
			{
				get
				{
					return FShowMean;
				}
				set
				{
					SetShowMean(value);
				}
			}
			
			[Browsable(true)]
			public bool ShowMedian
			{
				get
				{
					return FShowMedian;
				}
				set
				{
					SetShowMedian(value);
				}
			}
			
			[Browsable(true)]
			public bool ShowMinMax
			{
				get
				{
					return FShowMinMax;
				}
				set
				{
					SetShowMinMax(value);
				}
			}
            
			[Browsable(true)]
			[DefaultValue(0xFFFFFF)]
			public TColor ChartColor
			{
				get
				{
					return base.ChartColor;
				}
				set
				{
					base.ChartColor = value;
				}
			}
			
			/// <summary>
			/// Writes are clamped to 0–1 by SetBoxWidth, so reading it back can return a different
			/// value than the one written.
			/// </summary>
			[Browsable(true)]
			public double BoxWidth
			{
				get
				{
					return FBPlotWidth;
				}
				set
				{
					SetBoxWidth(value);
				}
			}
			
			[Browsable(true)]
			[DefaultValue(-16777201)]
			public TColor WindColor
			{
				get
				{
					return base.WindColor;
				}
				set
				{
					base.WindColor = value;
				}
			}
			
			[Browsable(true)]
			[DefaultValue(0)]
			public TColor GridColor
			{
				get
				{
					return base.GridColor;
				}
				set
				{
					base.GridColor = value;
				}
			}
			
			[Browsable(true)]
			[DefaultValue(0)]
			public TColor ChartFrameColor
			{
				get
				{
					return base.ChartFrameColor;
				}
				set
				{
					base.ChartFrameColor = value;
				}
			}

			[Browsable(true)]
			public TBoxPlotGridStyle GridStyle
            {
				get
				{
					return FGridStyle;
				}
				set
                {
					SetGridStyle(value);
				}
			}

			public Borland.Vcl.TFont Font
			{
				get
				{
					return base.Font;
				}

				set
				{
					base.Font = value;
				}
			}

			public bool stored_Font()
			{
				return base.stored_Font();
			}
			
			[Browsable(true)]
			[DefaultValue((short)0)]
			public TAlign Align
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
			
			public bool Visible
			{
				get
				{
					return base.Visible;
				}

				set
				{
					base.Visible = value;
				}
			}
			
			public bool stored_Visible()
			{
				return base.stored_Visible();
			}
			
			public bool ShowHint
			{
				get
				{
					return base.ShowHint;
				}

				set
				{
					base.ShowHint = value;
				}
			}
			
			public bool stored_ShowHint()
			{
				return base.stored_ShowHint();
			}
			
			[Browsable(true)]
			public TPopupMenu PopupMenu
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
			
			public TAnchors Anchors
			{
				get
				{
					return base.Anchors;
				}

				set
				{
					base.Anchors = value;
				}
			}
			
			public bool stored_Anchors()
			{
				return base.stored_Anchors();
			}
			
			[Browsable(true)]
			
			public TSizeConstraints Constraints
			{
				get
				{
					return base.Constraints;
				}

				[param: In]
				set
				{
					base.Constraints = value;
				}

			}
			
			[Browsable(true)]
			[DefaultValue((short)0)]
			public TDragKind DragKind
			{
				get
				{
					return base.DragKind;
				}
				set
				{
					base.DragKind = value;
				}
			}
			
			[Browsable(true)]
			[DefaultValue((short)(-12))]
			public TCursor DragCursor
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
			
			[Browsable(true)]
			[DefaultValue((short)0)]
			public TDragMode DragMode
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
            
			[Browsable(true)]
			[DefaultValue(50)]
			public int MarginLeft
			{
				get
				{
					return base.MarginLeft;
				}
				set
				{
					base.MarginLeft = value;
				}
			}
			
			[Browsable(true)]
			[DefaultValue(10)]
			public int MarginRight
			{
				get
				{
					return base.MarginRight;
				}
				set
				{
					base.MarginRight = value;
				}
			}
			
			[Browsable(true)]
			[DefaultValue(16)]
			public int MarginTop
			{
				get
				{
					return base.MarginTop;
				}
				set
				{
					base.MarginTop = value;
				}
			}
			
			[Browsable(true)]
			[DefaultValue(32)]
			public int MarginBottom
			{
				get
				{
					return base.MarginBottom;
				}
				set
				{
					base.MarginBottom = value;
				}
			}
			
			/// <summary>
			/// Writes swap the axis ranges and move the labels; see SetOrientation.
			/// </summary>
			[Browsable(true)]
			public TBoxPlotOrientation Orientation
			{
				get
				{
					return FOrientation;
				}
				set
				{
					SetOrientation(value);
				}
			}
			
			/// <summary>
			/// Writes outside 0–51 are ignored and this keeps its value. The same holds for
			/// SymbolMax, SymbolMean, SymbolMedian and Symbol90Perc.
			/// </summary>
			[Browsable(true)]
			public byte SymbolMin
			{
				get
				{
					return FMinMark;
				}
				set
				{
					SetFMinMark(value);
				}
			}
			
			[Browsable(true)]
			public byte SymbolMax
			{
				get
				{
					return FMaxMark;
				}
				set
				{
					SetFMaxMark(value);
				}
			}
			
			[Browsable(true)]
			public byte SymbolMean
			{
				get
				{
					return FMeanMark;
				}
				set
				{
					SetFMeanMark(value);
				}
			}
			
			[Browsable(true)]
			public byte SymbolMedian
			{
				get
				{
					return FMedianMark;
				}
				set
				{
					SetFMedianMark(value);
				}
			}
			
			[Browsable(true)]
			public byte Symbol90Perc
			{
				get
				{
					return FPerc90Mark;
				}
				set
				{
					SetFPerc90Mark(value);
				}
			}
			
			[Browsable(true)]
			public string Caption
			{
				get
				{
					return base.Caption;
				}
				set
				{
					base.Caption = value;
				}
			}
			
			[Browsable(true)]
			public int CaptionPosX
			{
				get
				{
					return base.CaptionPosX;
				}
				set
				{
					base.CaptionPosX = value;
				}
			}
			
			[Browsable(true)]
			public int CaptionPosY
			{
				get
				{
					return base.CaptionPosY;
				}
				set
				{
					base.CaptionPosY = value;
				}
			}
			
			[Browsable(true)]
			public TAlignment CaptionAlignment
			{
				get
				{
					return base.CaptionAlignment;
				}
				set
				{
					base.CaptionAlignment = value;
				}
			}
			
			[Browsable(true)]
			public EvsaDex.TCaptionAnchorHoriz CaptionAnchorHoriz
			{
				get
				{
					return base.CaptionAnchorHoriz;
				}
				set
				{
					base.CaptionAnchorHoriz = value;
				}
			}
			
			[Browsable(true)]
			public EvsaDex.TCaptionAnchorVert CaptionAnchorVert
			{
				get
				{
					return base.CaptionAnchorVert;
				}
				set
				{
					base.CaptionAnchorVert = value;
				}
			}
            
			
			[Browsable(true)]
			public BelsaRel.TCrossHair CrossHair1
			{
				get
				{
					return base.CrossHair1;
				}
				set
				{
					base.CrossHair1 = value;
				}
			}
			
			[Browsable(true)]
			public BelsaRel.TMouseActMode MouseAction
			{
				get
				{
					return base.MouseAction;
				}
				set
				{
					base.MouseAction = value;
				}
			}
			
			[Browsable(true)]
			public bool MouseCursorFixed
			{
				get
				{
					return base.MouseCursorFixed;
				}
				set
				{
					base.MouseCursorFixed = value;
				}
			}
			
			[Browsable(true)]
			public EvsaDex.TScalePropsHoriz Scale1X
			{
				get
				{
					return base.Scale1X;
				}
				set
				{
					base.Scale1X = value;
				}
			}
			
			[Browsable(true)]
			public EvsaDex.TScalePropsVert Scale1Y
			{
				get
				{
					return base.Scale1Y;
				}
				set
				{
					base.Scale1Y = value;
				}
			}
			
			[Browsable(true)]
			[DefaultValue(0)]
			public int ShadowWidth
			{
				get
				{
					return base.ShadowWidth;
				}
				set
				{
					base.ShadowWidth = value;
				}
			}
			
			[Browsable(true)]
			public BelsaRel.TShadowStyle ShadowStyle
			{
				get
				{
					return base.ShadowStyle;
				}
				set
				{
					base.ShadowStyle = value;
				}
			}
			
			[Browsable(true)]
			public TColor ShadowColor
			{
				get
				{
					return base.ShadowColor;
				}
				set
				{
					base.ShadowColor = value;
				}
			}
			
			[Browsable(true)]
			public TColor ShadowBakColor
			{
				get
				{
					return base.ShadowBakColor;
				}
				set
				{
					base.ShadowBakColor = value;
				}
			}
			
			/// <summary>
			/// Writes go through SetFLabels, which rebuilds only when the new object differs by
			/// object.Equals.
			/// </summary>
			[Browsable(true)]
			public TBoxPlotLabel Labels
			{
				get
				{
					return FLabels;
				}
				set
				{
					SetFLabels(value);
				}
			}
			
			/// <summary>
			/// This accessor pair and the others below lock on the instance; most forward to the
			/// matching base class member.
			/// </summary>
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TOnBeforeBoxDrawEvent get_OnBeforeBoxDraw()
			{
				return FOnBeforeBoxDraw;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnBeforeBoxDraw(TOnBeforeBoxDrawEvent Value)
			{
				FOnBeforeBoxDraw = Value;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TNotifyEvent get_OnClick()
			{
				return base.OnClick;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnClick(TNotifyEvent Value)
			{
				base.OnClick = Value;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public bool stored_OnClick()
			{
				return base.stored_OnClick();
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TNotifyEvent get_OnDblClick()
			{
				return base.OnDblClick;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnDblClick(TNotifyEvent Value)
			{
				base.OnDblClick = Value;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TDragDropEvent get_OnDragDrop()
			{
				return base.OnDragDrop;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnDragDrop(TDragDropEvent Value)
			{
				base.OnDragDrop = Value;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TDragOverEvent get_OnDragOver()
			{
				return base.OnDragOver;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnDragOver(TDragOverEvent Value)
			{
				base.OnDragOver = Value;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TEndDragEvent get_OnEndDrag()
			{
				return base.OnEndDrag;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnEndDrag(TEndDragEvent Value)
			{
				base.OnEndDrag = Value;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TMouseMoveEvent get_OnMouseMove()
			{
				return base.OnMouseMove;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnMouseMove(TMouseMoveEvent Value)
			{
				base.OnMouseMove = Value;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TMouseEvent get_OnMouseDown()
			{
				return base.OnMouseDown;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnMouseDown(TMouseEvent Value)
			{
				base.OnMouseDown = Value;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TMouseEvent get_OnMouseUp()
			{
				return base.OnMouseUp;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnMouseUp(TMouseEvent Value)
			{
				base.OnMouseUp = Value;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TKeyEvent get_OnKeyDown()
			{
				return base.OnKeyDown;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnKeyDown(TKeyEvent Value)
			{
				base.OnKeyDown = Value;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TKeyEvent get_OnKeyUp()
			{
				return base.OnKeyUp;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnKeyUp(TKeyEvent Value)
			{
				base.OnKeyUp = Value;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TKeyPressEvent get_OnKeyPress()
			{
				return base.OnKeyPress;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnKeyPress(TKeyPressEvent Value)
			{
				base.OnKeyPress = Value;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public EvsaDex.TMouseMoveInChartEvent get_OnMouseMoveInChart()
			{
				return base.get_OnMouseMoveInChart();
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnMouseMoveInChart(EvsaDex.TMouseMoveInChartEvent Value)
			{
				base.set_OnMouseMoveInChart(Value);
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public BelsaRel.TZoomPanEvent get_OnZoomPan()
			{
				return base.get_OnZoomPan();
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnZoomPan(BelsaRel.TZoomPanEvent Value)
			{
				base.set_OnZoomPan(Value);
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public EvsaDex.TRenderEvent get_OnBeforeRenderData()
			{
				return base.get_OnBeforeRenderData();
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnBeforeRenderData(EvsaDex.TRenderEvent Value)
			{
				base.set_OnBeforeRenderData(Value);
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public EvsaDex.TRenderEvent get_OnDataRendered()
			{
				return base.get_OnDataRendered();
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnDataRendered(EvsaDex.TRenderEvent Value)
			{
				base.set_OnDataRendered(Value);
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public EvsaDex.TRenderEvent get_OnScalesRendered()
			{
				return base.get_OnScalesRendered();
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnScalesRendered(EvsaDex.TRenderEvent Value)
			{
				base.set_OnScalesRendered(Value);
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TStartDragEvent get_OnStartDrag()
			{
				return base.OnStartDrag;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnStartDrag(TStartDragEvent Value)
			{
				base.OnStartDrag = Value;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public EvsaDex.TCrossHairMoveEvent get_OnCrossHairMove()
			{
				return base.get_OnCrossHairMove();
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnCrossHairMove(EvsaDex.TCrossHairMoveEvent Value)
			{
				base.set_OnCrossHairMove(Value);
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public EvsaDex.TTextLabelMoveEvent get_OnTextLabelMove()
			{
				return base.get_OnTextLabelMove();
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnTextLabelMove(EvsaDex.TTextLabelMoveEvent Value)
			{
				base.set_OnTextLabelMove(Value);
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TCanResizeEvent get_OnCanResize()
			{
				return base.OnCanResize;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnCanResize(TCanResizeEvent Value)
			{
				base.OnCanResize = Value;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public TNotifyEvent get_OnResize()
			{
				return base.OnResize;
			}
			
			[MethodImpl(MethodImplOptions.Synchronized)]
			public void set_OnResize(TNotifyEvent Value)
			{
				base.OnResize = Value;
			}

			/// <summary>
			/// Single-cast: add replaces any existing handler, and remove clears it only when the
			/// given delegate equals the current one.
			/// </summary>
			public event TOnBeforeBoxDrawEvent OnBeforeBoxDraw
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ set_OnBeforeBoxDraw(value); }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ if(object.Equals(get_OnBeforeBoxDraw(), value)) set_OnBeforeBoxDraw(null); }
			}

			/// <summary>
			/// This and the events that follow forward add and remove to the same-named base class
			/// events, so handlers are stored there.
			/// </summary>
			public event TNotifyEvent OnClick
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ base.OnClick += value; }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ base.OnClick -= value; }
			}

			public event TNotifyEvent OnDblClick
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ base.OnDblClick += value; }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ base.OnDblClick -= value; }
			}

			public event TDragDropEvent OnDragDrop
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ base.OnDragDrop += value; }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ base.OnDragDrop -= value; }
			}

			public event TDragOverEvent OnDragOver
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ base.OnDragOver += value; }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ base.OnDragOver -= value; }
			}

			public event TEndDragEvent OnEndDrag
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ base.OnEndDrag += value; }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ base.OnEndDrag -= value; }
			}

			public event TMouseMoveEvent OnMouseMove
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ base.OnMouseMove += value; }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ base.OnMouseMove -= value; }
			}

			public event TMouseEvent OnMouseDown
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ base.OnMouseDown += value; }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ base.OnMouseDown -= value; }
			}

			public event TMouseEvent OnMouseUp
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ base.OnMouseUp += value; }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ base.OnMouseUp -= value; }
			}

			public event TKeyEvent OnKeyDown
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ base.OnKeyDown += value; }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ base.OnKeyDown -= value; }
			}

			public event TKeyEvent OnKeyUp
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ base.OnKeyUp += value; }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ base.OnKeyUp -= value; }
			}

			public event TKeyPressEvent OnKeyPress
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ base.OnKeyPress += value; }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ base.OnKeyPress -= value; }
			}

			public event EvsaDex.TMouseMoveInChartEvent OnMouseMoveInChart
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ base.OnMouseMoveInChart += value; }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ base.OnMouseMoveInChart -= value; }
			}

			public event BelsaRel.TZoomPanEvent OnZoomPan
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ base.OnZoomPan += value; }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ base.OnZoomPan -= value; }
			}

			public event EvsaDex.TRenderEvent OnBeforeRenderData
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ base.OnBeforeRenderData += value; }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ base.OnBeforeRenderData -= value; }
			}

			public event EvsaDex.TRenderEvent OnDataRendered
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ base.OnDataRendered += value; }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ base.OnDataRendered -= value; }
			}

			public event EvsaDex.TRenderEvent OnScalesRendered
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ base.OnScalesRendered += value; }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ base.OnScalesRendered -= value; }
			}

			public event TStartDragEvent OnStartDrag
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ base.OnStartDrag += value; }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ base.OnStartDrag -= value; }
			}

			public event EvsaDex.TCrossHairMoveEvent OnCrossHairMove
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ base.OnCrossHairMove += value; }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ base.OnCrossHairMove -= value; }
			}

			public event EvsaDex.TTextLabelMoveEvent OnTextLabelMove
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ base.OnTextLabelMove += value; }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ base.OnTextLabelMove -= value; }
			}

			public event TCanResizeEvent OnCanResize
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ base.OnCanResize += value; }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ base.OnCanResize -= value; }
			}

			public event TNotifyEvent OnResize
			{
				[MethodImpl(MethodImplOptions.Synchronized)]
				add
				{ base.OnResize += value; }

				[MethodImpl(MethodImplOptions.Synchronized)]
				remove
				{ base.OnResize -= value; }
			}
			

			/// <summary>
			/// Forces the type EvdaRix.Units.EvdaRix to run its static constructor before TBoxPlot
			/// is first used.
			/// </summary>
			static TBoxPlot()
			{
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EvdaRix.Units.EvdaRix).TypeHandle);
			}
	}
}
