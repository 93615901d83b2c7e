/*
 * Declares the internal state of the chart unit's scale-property, background-image and joint-layer
 * classes, plus the static Instance field of each nested meta class for the chart classes, the
 * text label, the error class and EvdaRix's box plot classes. Being internal, these fields are
 * read and set by the other parts of the same partial classes within this assembly.
 * TCustomRChart's constructor passes ScalePropsChanged to set_OnChange of its two horizontal and
 * two vertical scale-property objects, and StyleChanged to set_OnChange of its background image.
 */
using Borland.Vcl;
using BelsaRel;
using MideVio;

namespace EvsaDex
{
	// The fields and class-reference singletons that the members of these classes use.

	public partial class TScaleProps
	{
		/// <summary>
		/// The state that the horizontal and vertical scale properties share; each subclass adds
		/// only its own FScaleLoc.
		/// </summary>
		internal TScaleType FScaleType;
		internal int FScalePosX, FScalePosY;
		internal double FRangeLow, FRangeHigh;
		internal string FCaption;
		internal int FCaptionPosX, FCaptionPosY;
		internal TAlignment FCaptAlign;
		internal TScaleUnitAnchor FCaptAnchor;
		internal TColor FColorScale;
		internal TDTLabel FDTFormat;
		internal int FDecPlaces;
		internal bool FLogAx;
		internal bool FNotYetLoaded;
		internal TFigType FLabelType;
		internal int FMinTicks;
		internal double FMinRngDiff;
		internal bool FShortTicks;
		internal string FScaleInscript, FUserTickText;
		internal bool FVisible;
		internal TFont FFont;
		internal TNotifyEvent FOnChange;
		internal bool Disposed_;

		public partial class MetaTScaleProps
		{
			/// <summary>
			/// A static field, so there is one Instance per meta class, shared by every object of
			/// the outer class.
			/// </summary>
			public static MetaTScaleProps Instance;
		}
	}

	public partial class TScalePropsHoriz
	{
		internal TScaleLocationHoriz FScaleLoc;

		public partial class TScalePropsHorizMeta
		{
			public static new TScalePropsHorizMeta Instance;
		}
	}

	public partial class TScalePropsVert
	{
		internal TScaleLocationVert FScaleLoc;

		public partial class MetaTScalePropsVert
		{
			public static new MetaTScalePropsVert Instance;
		}
	}

	public partial class TBakGndImg
	{
		/// <summary>
		/// The change handler of the image; the chart's constructor passes StyleChanged to this
		/// image's set_OnChange.
		/// </summary>
		internal TNotifyEvent FOnChange;
		internal bool Disposed_;

		public partial class TBakGndImgMeta
		{
			public static TBakGndImgMeta Instance;
		}
	}

	public partial class TJointLayers
	{
		internal System.ComponentModel.Component FOwner;
		internal TNotifyEvent FOnChange;
		internal bool Disposed_;

		public partial class TJointLayersMeta
		{
			public static TJointLayersMeta Instance;
		}
	}

	public partial class TCustomRChart
	{
		public partial class MetaTCustomRChart { public static MetaTCustomRChart Instance; }
	}

	public partial class TRChart
	{
		public partial class MetaTRChart { public static new MetaTRChart Instance; }
	}

	public partial class TSmithChart
	{
		public partial class MetaTSmithChart { public static new MetaTSmithChart Instance; }
	}

	public partial class TContourPlot
	{
		public partial class MetaTContourPlot { public static new MetaTContourPlot Instance; }
	}

	public partial class TTextLabel
	{
		public partial class MetaTTextLabel { public static MetaTTextLabel Instance; }
	}

	public partial class EEvsaDexError
	{
		public partial class MetaEEvsaDexError { public static MetaEEvsaDexError Instance; }
	}
}

namespace EvdaRix
{
	public partial class TBoxPlot
	{
		public partial class MetaTBoxPlot { public static new MetaTBoxPlot Instance; }
	}

	public partial class TBoxPlotLabel
	{
		public partial class MetaTBoxPlotLabel { public static MetaTBoxPlotLabel Instance; }
	}
}
