/*
 * Records drawing commands as entries appended to a growable array of chart items, without drawing
 * anything here. Every method follows the same path. It refuses once 1000 items exist, grows
 * FDataContainer by FAllocSize when full, and fills the next slot with an item kind, coordinates
 * and the current style state. It then bumps a per-kind tally and the total, and calls
 * AdjustCanInfoOfSharedCharts. FNumChartItems serves both as the item count and as the index of
 * the next free slot, so it must never exceed the array length.
 */
namespace EvsaDex
{
	using System;

	using Borland.Delphi;

	using Borland.Vcl;

	using BelsaRel;

	public partial class TCustomRChart : Borland.Vcl.TCustomControl
	{
		/// <summary>
		/// Appends an ellipse centred at (cx, cy). Unlike Line, the x2 and y2 fields receive the
		/// two axis lengths rather than a second point, so anything reading the item must treat
		/// them as sizes.
		/// </summary>
		protected internal void Ellipse(double cx, double cy, double HorizAxLeng, double VertAxLeng)
		{
			// The cap is tested before any growth, so a rejected call allocates nothing and leaves
			// FNumChartItems and every per-kind tally unchanged; the exception is the only effect.
			if (this.FNumChartItems >= 1000)
			{
				throw new BelsaRel.ESDLError(EvsaDex.Units.EvsaDex.GetLightEdMsg("RChart: number of elements too high"));
			}
			// Equality means every allocated slot is in use. Growth is linear, by FAllocSize each
			// time. Example: with FNumAllocated 100, FAllocSize 100 and 100 items, the new array
			// has 200 slots, entries 0 to 99 are copied and slots 100 to 199 are initialized.
			if (this.FNumChartItems >= this.FNumAllocated)
			{
				this.FNumAllocated += this.FAllocSize;
				TrcChartItem[] oldItems = this.FDataContainer;
				int newSize = this.FNumAllocated;
				int size = newSize;
				// A negative capacity is clamped so the array allocation gets length zero instead
				// of throwing; the copy and initialize steps below are then skipped because
				// newSize is not positive.
				if (newSize < 0)
				{
					size = 0;
				}
				TrcChartItem[] container = new TrcChartItem[size];
				if (newSize > 0)
				{
					int copied = 0;
					if (oldItems != null)
					{
						// copied becomes the smaller of the old length and newSize, so Array.Copy
						// never reads or writes past either array.
						if ((copied = oldItems.Length) > newSize)
						{
							copied = newSize;
						}
						if (copied > 0)
						{
							Array.Copy(oldItems, container, copied);
						}
					}
					// Every slot past the copied ones is reset through __Initialize__, so fields a
					// given method does not write start from the item's initial state rather than
					// being left unset.
					if (copied < newSize)
					{
						do
						{
							container[copied].__Initialize__();
						}
						while (++copied < newSize);
					}
				}
				// The grown array replaces the old one only after copying and initializing are
				// done. The writes below rely on the added capacity having lifted FNumAllocated
				// above FNumChartItems.
				this.FDataContainer = container;
			}
			// Style values are read at call time, so colour, pen, width, layer and tag must be set
			// before the shape is added; changing them later does not alter items already stored.
			this.FDataContainer[this.FNumChartItems].ItemKind = TrcItem.tkEllipse;
			this.FDataContainer[this.FNumChartItems].Layer = this.FActiveLayer;
			this.FDataContainer[this.FNumChartItems].ItemClass = this.RcClassDefault;
			this.FDataContainer[this.FNumChartItems].x = cx;
			this.FDataContainer[this.FNumChartItems].y = cy;
			this.FDataContainer[this.FNumChartItems].x2 = HorizAxLeng;
			this.FDataContainer[this.FNumChartItems].y2 = VertAxLeng;
			this.FDataContainer[this.FNumChartItems].Color = this.RcDataCol;
			this.FDataContainer[this.FNumChartItems].PenStyle = this.RcPenStyle;
			this.FDataContainer[this.FNumChartItems].Tag = this.FDataTag;
			this.FDataContainer[this.FNumChartItems].FillColor = this.RcFillCol;
			// Ellipse, Rectangle and RectangleRelPix take Transp from FTranspItems; the other
			// kinds in this file leave it as the slot held it.
			this.FDataContainer[this.FNumChartItems].Transp = this.FTranspItems;
			this.FDataContainer[this.FNumChartItems].LWid = this.RcLineWid;
			// Each item kind keeps its own tally in FItemCount; this method uses index 9, and the
			// other methods each use a different index.
			this.FItemCount[9]++;
			// The count advances only after all fields are written, so the new slot is never
			// counted while half filled.
			this.FNumChartItems++;
			// This runs after the count includes the new item, so it sees the updated
			// FNumChartItems.
			this.AdjustCanInfoOfSharedCharts();
		}

		/// <summary>
		/// Appends a line from (x1, y1) to (x2, y2), both points in the same coordinates. FillColor
		/// is stored as well, but Transp is not written.
		/// </summary>
		protected internal void Line(double x1, double y1, double x2, double y2)
		{
			if (this.FNumChartItems >= 1000)
			{
				throw new BelsaRel.ESDLError(EvsaDex.Units.EvsaDex.GetLightEdMsg("RChart: number of elements too high"));
			}
			// Same linear growth as in Ellipse; the slot at FNumChartItems must exist before the
			// fields below are written.
			if (this.FNumChartItems >= this.FNumAllocated)
			{
				this.FNumAllocated += this.FAllocSize;
				TrcChartItem[] oldItems = this.FDataContainer;
				int newSize = this.FNumAllocated;
				int size = newSize;
				if (newSize < 0)
				{
					size = 0;
				}
				TrcChartItem[] container = new TrcChartItem[size];
				if (newSize > 0)
				{
					int copied = 0;
					if (oldItems != null)
					{
						if ((copied = oldItems.Length) > newSize)
						{
							copied = newSize;
						}
						if (copied > 0)
						{
							Array.Copy(oldItems, container, copied);
						}
					}
					if (copied < newSize)
					{
						do
						{
							container[copied].__Initialize__();
						}
						while (++copied < newSize);
					}
				}
				this.FDataContainer = container;
			}
			this.FDataContainer[this.FNumChartItems].ItemKind = TrcItem.tkLine;
			this.FDataContainer[this.FNumChartItems].Layer = this.FActiveLayer;
			this.FDataContainer[this.FNumChartItems].ItemClass = this.RcClassDefault;
			this.FDataContainer[this.FNumChartItems].x = x1;
			this.FDataContainer[this.FNumChartItems].y = y1;
			this.FDataContainer[this.FNumChartItems].x2 = x2;
			this.FDataContainer[this.FNumChartItems].y2 = y2;
			this.FDataContainer[this.FNumChartItems].Color = this.RcDataCol;
			this.FDataContainer[this.FNumChartItems].FillColor = this.RcFillCol;
			this.FDataContainer[this.FNumChartItems].PenStyle = this.RcPenStyle;
			this.FDataContainer[this.FNumChartItems].Tag = this.FDataTag;
			this.FDataContainer[this.FNumChartItems].LWid = this.RcLineWid;
			// The line tally uses index 2 of FItemCount.
			this.FItemCount[2]++;
			this.FNumChartItems++;
			this.AdjustCanInfoOfSharedCharts();
		}

		/// <summary>
		/// Stores only a position plus pen, colour, width, layer, class and tag. x2, y2, FillColor
		/// and Transp are not written, so they keep what the slot held; for slots created by growth
		/// that is the initialized state.
		/// </summary>
		protected internal void MoveTo(double x, double y)
		{
			if (this.FNumChartItems >= 1000)
			{
				throw new BelsaRel.ESDLError(EvsaDex.Units.EvsaDex.GetLightEdMsg("RChart: number of elements too high"));
			}
			// Same growth step as the other methods; a full array is extended by FAllocSize before
			// the write.
			if (this.FNumChartItems >= this.FNumAllocated)
			{
				this.FNumAllocated += this.FAllocSize;
				TrcChartItem[] oldItems = this.FDataContainer;
				int newSize = this.FNumAllocated;
				int size = newSize;
				if (newSize < 0)
				{
					size = 0;
				}
				TrcChartItem[] container = new TrcChartItem[size];
				if (newSize > 0)
				{
					int copied = 0;
					if (oldItems != null)
					{
						if ((copied = oldItems.Length) > newSize)
						{
							copied = newSize;
						}
						if (copied > 0)
						{
							Array.Copy(oldItems, container, copied);
						}
					}
					if (copied < newSize)
					{
						do
						{
							container[copied].__Initialize__();
						}
						while (++copied < newSize);
					}
				}
				this.FDataContainer = container;
			}
			this.FDataContainer[this.FNumChartItems].ItemKind = TrcItem.tkMoveTo;
			this.FDataContainer[this.FNumChartItems].Layer = this.FActiveLayer;
			this.FDataContainer[this.FNumChartItems].ItemClass = this.RcClassDefault;
			this.FDataContainer[this.FNumChartItems].Color = this.RcDataCol;
			this.FDataContainer[this.FNumChartItems].PenStyle = this.RcPenStyle;
			this.FDataContainer[this.FNumChartItems].Tag = this.FDataTag;
			this.FDataContainer[this.FNumChartItems].LWid = this.RcLineWid;
			this.FDataContainer[this.FNumChartItems].x = x;
			this.FDataContainer[this.FNumChartItems].y = y;
			// The MoveTo tally uses index 8.
			this.FItemCount[8]++;
			this.FNumChartItems++;
			this.AdjustCanInfoOfSharedCharts();
		}

		/// <summary>
		/// Stores the integer offsets dx and dy, widened to double, in the same x and y fields
		/// MoveTo uses. Only the item kind tkMoveRelPix tells a reader to treat them as offsets
		/// rather than as coordinates.
		/// </summary>
		protected internal void MoveToRelPix(int dx, int dy)
		{
			if (this.FNumChartItems >= 1000)
			{
				throw new BelsaRel.ESDLError(EvsaDex.Units.EvsaDex.GetLightEdMsg("RChart: number of elements too high"));
			}
			if (this.FNumChartItems >= this.FNumAllocated)
			{
				this.FNumAllocated += this.FAllocSize;
				TrcChartItem[] oldItems = this.FDataContainer;
				int newSize = this.FNumAllocated;
				int size = newSize;
				if (newSize < 0)
				{
					size = 0;
				}
				TrcChartItem[] container = new TrcChartItem[size];
				if (newSize > 0)
				{
					int copied = 0;
					if (oldItems != null)
					{
						if ((copied = oldItems.Length) > newSize)
						{
							copied = newSize;
						}
						if (copied > 0)
						{
							Array.Copy(oldItems, container, copied);
						}
					}
					if (copied < newSize)
					{
						do
						{
							container[copied].__Initialize__();
						}
						while (++copied < newSize);
					}
				}
				this.FDataContainer = container;
			}
			this.FDataContainer[this.FNumChartItems].ItemKind = TrcItem.tkMoveRelPix;
			this.FDataContainer[this.FNumChartItems].Layer = this.FActiveLayer;
			this.FDataContainer[this.FNumChartItems].ItemClass = this.RcClassDefault;
			this.FDataContainer[this.FNumChartItems].Color = this.RcDataCol;
			this.FDataContainer[this.FNumChartItems].PenStyle = this.RcPenStyle;
			this.FDataContainer[this.FNumChartItems].Tag = this.FDataTag;
			this.FDataContainer[this.FNumChartItems].LWid = this.RcLineWid;
			// The int to double conversion is exact, so dx = -3 is stored as -3.0 with no
			// rounding.
			this.FDataContainer[this.FNumChartItems].x = dx;
			this.FDataContainer[this.FNumChartItems].y = dy;
			// The tally for this kind uses index 12.
			this.FItemCount[12]++;
			this.FNumChartItems++;
			this.AdjustCanInfoOfSharedCharts();
		}

		/// <summary>
		/// Appends a single mark at (x, y). mk is a byte, so its value lies in 0 to 255, and it is
		/// kept in MarkOrAlign, a field that other item kinds may use differently.
		/// </summary>
		protected internal void MarkAt(double x, double y, byte mk)
		{
			if (this.FNumChartItems >= 1000)
			{
				throw new BelsaRel.ESDLError(EvsaDex.Units.EvsaDex.GetLightEdMsg("RChart: number of elements too high"));
			}
			// Same growth step as in Ellipse.
			if (this.FNumChartItems >= this.FNumAllocated)
			{
				this.FNumAllocated += this.FAllocSize;
				TrcChartItem[] oldItems = this.FDataContainer;
				int newSize = this.FNumAllocated;
				int size = newSize;
				if (newSize < 0)
				{
					size = 0;
				}
				TrcChartItem[] container = new TrcChartItem[size];
				if (newSize > 0)
				{
					int copied = 0;
					if (oldItems != null)
					{
						if ((copied = oldItems.Length) > newSize)
						{
							copied = newSize;
						}
						if (copied > 0)
						{
							Array.Copy(oldItems, container, copied);
						}
					}
					if (copied < newSize)
					{
						do
						{
							container[copied].__Initialize__();
						}
						while (++copied < newSize);
					}
				}
				this.FDataContainer = container;
			}
			this.FDataContainer[this.FNumChartItems].ItemKind = TrcItem.tkMarkAt;
			this.FDataContainer[this.FNumChartItems].Layer = this.FActiveLayer;
			this.FDataContainer[this.FNumChartItems].ItemClass = this.RcClassDefault;
			this.FDataContainer[this.FNumChartItems].x = x;
			this.FDataContainer[this.FNumChartItems].y = y;
			this.FDataContainer[this.FNumChartItems].Color = this.RcDataCol;
			this.FDataContainer[this.FNumChartItems].PenStyle = this.RcPenStyle;
			this.FDataContainer[this.FNumChartItems].Tag = this.FDataTag;
			this.FDataContainer[this.FNumChartItems].LWid = this.RcLineWid;
			this.FDataContainer[this.FNumChartItems].MarkOrAlign = mk;
			// The mark tally uses index 1.
			this.FItemCount[1]++;
			this.FNumChartItems++;
			this.AdjustCanInfoOfSharedCharts();
		}

		/// <summary>
		/// Appends a rectangle given by two corners, (x1, y1) and (x2, y2). Both are stored as
		/// passed, with no reordering, so x1 may exceed x2.
		/// </summary>
		protected internal void Rectangle(double x1, double y1, double x2, double y2)
		{
			if (this.FNumChartItems >= 1000)
			{
				throw new BelsaRel.ESDLError(EvsaDex.Units.EvsaDex.GetLightEdMsg("RChart: number of elements too high"));
			}
			// Same growth step as in Ellipse.
			if (this.FNumChartItems >= this.FNumAllocated)
			{
				this.FNumAllocated += this.FAllocSize;
				TrcChartItem[] oldItems = this.FDataContainer;
				int newSize = this.FNumAllocated;
				int size = newSize;
				if (newSize < 0)
				{
					size = 0;
				}
				TrcChartItem[] container = new TrcChartItem[size];
				if (newSize > 0)
				{
					int copied = 0;
					if (oldItems != null)
					{
						if ((copied = oldItems.Length) > newSize)
						{
							copied = newSize;
						}
						if (copied > 0)
						{
							Array.Copy(oldItems, container, copied);
						}
					}
					if (copied < newSize)
					{
						do
						{
							container[copied].__Initialize__();
						}
						while (++copied < newSize);
					}
				}
				this.FDataContainer = container;
			}
			this.FDataContainer[this.FNumChartItems].ItemKind = TrcItem.tkRect;
			this.FDataContainer[this.FNumChartItems].Layer = this.FActiveLayer;
			this.FDataContainer[this.FNumChartItems].ItemClass = this.RcClassDefault;
			this.FDataContainer[this.FNumChartItems].x = x1;
			this.FDataContainer[this.FNumChartItems].y = y1;
			this.FDataContainer[this.FNumChartItems].x2 = x2;
			this.FDataContainer[this.FNumChartItems].y2 = y2;
			this.FDataContainer[this.FNumChartItems].Color = this.RcDataCol;
			this.FDataContainer[this.FNumChartItems].PenStyle = this.RcPenStyle;
			this.FDataContainer[this.FNumChartItems].Tag = this.FDataTag;
			this.FDataContainer[this.FNumChartItems].FillColor = this.RcFillCol;
			this.FDataContainer[this.FNumChartItems].LWid = this.RcLineWid;
			this.FDataContainer[this.FNumChartItems].Transp = this.FTranspItems;
			// The rectangle tally uses index 4, separate from the RectangleRelPix and RectFrame
			// tallies.
			this.FItemCount[4]++;
			this.FNumChartItems++;
			this.AdjustCanInfoOfSharedCharts();
		}

		/// <summary>
		/// Appends a rectangle whose centre (centx, centy) is in double coordinates and whose size
		/// comes from the integer dx and dy, stored in x2 and y2. For example, dx = 5 is stored as
		/// 5.0; only the kind tkRectRelPix marks these as sizes and not a corner.
		/// </summary>
		protected internal void RectangleRelPix(double centx, double centy, int dx, int dy)
		{
			if (this.FNumChartItems >= 1000)
			{
				throw new BelsaRel.ESDLError(EvsaDex.Units.EvsaDex.GetLightEdMsg("RChart: number of elements too high"));
			}
			// Same growth step as in Ellipse.
			if (this.FNumChartItems >= this.FNumAllocated)
			{
				this.FNumAllocated += this.FAllocSize;
				TrcChartItem[] oldItems = this.FDataContainer;
				int newSize = this.FNumAllocated;
				int size = newSize;
				if (newSize < 0)
				{
					size = 0;
				}
				TrcChartItem[] container = new TrcChartItem[size];
				if (newSize > 0)
				{
					int copied = 0;
					if (oldItems != null)
					{
						if ((copied = oldItems.Length) > newSize)
						{
							copied = newSize;
						}
						if (copied > 0)
						{
							Array.Copy(oldItems, container, copied);
						}
					}
					if (copied < newSize)
					{
						do
						{
							container[copied].__Initialize__();
						}
						while (++copied < newSize);
					}
				}
				this.FDataContainer = container;
			}
			this.FDataContainer[this.FNumChartItems].ItemKind = TrcItem.tkRectRelPix;
			this.FDataContainer[this.FNumChartItems].Layer = this.FActiveLayer;
			this.FDataContainer[this.FNumChartItems].ItemClass = this.RcClassDefault;
			this.FDataContainer[this.FNumChartItems].x = centx;
			this.FDataContainer[this.FNumChartItems].y = centy;
			this.FDataContainer[this.FNumChartItems].x2 = dx;
			this.FDataContainer[this.FNumChartItems].y2 = dy;
			this.FDataContainer[this.FNumChartItems].Color = this.RcDataCol;
			this.FDataContainer[this.FNumChartItems].PenStyle = this.RcPenStyle;
			this.FDataContainer[this.FNumChartItems].Tag = this.FDataTag;
			this.FDataContainer[this.FNumChartItems].FillColor = this.RcFillCol;
			this.FDataContainer[this.FNumChartItems].LWid = this.RcLineWid;
			this.FDataContainer[this.FNumChartItems].Transp = this.FTranspItems;
			// This kind tallies at index 16.
			this.FItemCount[16]++;
			this.FNumChartItems++;
			this.AdjustCanInfoOfSharedCharts();
		}

		/// <summary>
		/// Appends a framed rectangle with corners (x1, y1) and (x2, y2). Besides the shared style
		/// state, it stores the caller's FrameStyle, ShadowColor and HiLightColor in the item, so
		/// these do not come from component state.
		/// </summary>
		protected internal void RectFrame(double x1, double y1, double x2, double y2, TFrameStyle FrameStyle, TColor ShadowColor, TColor HiLightColor)
		{
			if (this.FNumChartItems >= 1000)
			{
				throw new BelsaRel.ESDLError(EvsaDex.Units.EvsaDex.GetLightEdMsg("RChart: number of elements too high"));
			}
			// Same growth step as in Ellipse; the 1000-item cap above applies to frames too.
			if (this.FNumChartItems >= this.FNumAllocated)
			{
				this.FNumAllocated += this.FAllocSize;
				TrcChartItem[] oldItems = this.FDataContainer;
				int newSize = this.FNumAllocated;
				int size = newSize;
				if (newSize < 0)
				{
					size = 0;
				}
				TrcChartItem[] container = new TrcChartItem[size];
				if (newSize > 0)
				{
					int copied = 0;
					if (oldItems != null)
					{
						if ((copied = oldItems.Length) > newSize)
						{
							copied = newSize;
						}
						if (copied > 0)
						{
							Array.Copy(oldItems, container, copied);
						}
					}
					if (copied < newSize)
					{
						do
						{
							container[copied].__Initialize__();
						}
						while (++copied < newSize);
					}
				}
				this.FDataContainer = container;
			}
			this.FDataContainer[this.FNumChartItems].ItemKind = TrcItem.tkRectFrame;
			this.FDataContainer[this.FNumChartItems].Layer = this.FActiveLayer;
			this.FDataContainer[this.FNumChartItems].ItemClass = this.RcClassDefault;
			this.FDataContainer[this.FNumChartItems].x = x1;
			this.FDataContainer[this.FNumChartItems].y = y1;
			this.FDataContainer[this.FNumChartItems].x2 = x2;
			this.FDataContainer[this.FNumChartItems].y2 = y2;
			this.FDataContainer[this.FNumChartItems].Color = this.RcDataCol;
			this.FDataContainer[this.FNumChartItems].PenStyle = this.RcPenStyle;
			this.FDataContainer[this.FNumChartItems].Tag = this.FDataTag;
			this.FDataContainer[this.FNumChartItems].FillColor = this.RcFillCol;
			// The width is fixed at 1 for frames, so RcLineWid has no effect on this kind.
			this.FDataContainer[this.FNumChartItems].LWid = 1;
			this.FDataContainer[this.FNumChartItems].FrameStyle = FrameStyle;
			this.FDataContainer[this.FNumChartItems].ShadowColor = ShadowColor;
			this.FDataContainer[this.FNumChartItems].HiLightColor = HiLightColor;
			// The frame tally uses index 5.
			this.FItemCount[5]++;
			this.FNumChartItems++;
			this.AdjustCanInfoOfSharedCharts();
		}
	}
}
