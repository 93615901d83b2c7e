using Borland.Vcl;

namespace EvdaRix
{
	/// <summary>Which way the boxes of a box plot stand: columns along Y (horizontal boxes) or along X.</summary>
	public enum TBoxPlotOrientation { bpltHorizontal, bpltVertical }

	/// <summary>Grid lines of a box plot, across the value axis.</summary>
	public enum TBoxPlotGridStyle { bpgsNone, bpgsLines, bpgsDotLines }

	/// <summary>Raised before the box of a column is drawn; a handler may change its colours.</summary>
	public delegate void TOnBeforeBoxDrawEvent(object Sender, int Column, ref TColor ColorLines, ref TColor ColorBody,
		ref TColor ColorMinMax, ref TColor Color90Perc, ref TColor ColorMean, ref TColor ColorMedian);
}

namespace EvdaRix.Units
{
	/// <summary>The EvdaRix unit (box plot): its class constructor runs before TBoxPlot is used.</summary>
	[Borland.Delphi.TUnitName("EvdaRix")]
	public sealed class EvdaRix { }
}
