/*
 * Class references for the chart controls, their text labels and this part's error type. Each
 * instance constructor records the type it makes and the class reference of that type's parent,
 * and each static constructor stores one such object in Instance. The Create methods make new
 * objects: controls with an owner, labels without one, and errors with no arguments, with a
 * message, or with a message and an inner exception. Charts hang under TCustomRChart's class
 * reference, labels under TCustomTextLabel's, and the error under ESDLError's.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace EvsaDex
{
	public partial class EEvsaDexError : BelsaRel.ESDLError
	{
		public partial class MetaEEvsaDexError : BelsaRel.ESDLError.MetaESDLError
		{
			public MetaEEvsaDexError()
			{
				base.FInstanceTypeHandle = typeof(EEvsaDexError).TypeHandle;
				base.FClassParent = BelsaRel.ESDLError.MetaESDLError.Instance;
			}
			/// <summary>
			/// This runs once, before the metaclass is first used, and keeps the EEvsaDexError
			/// class reference in Instance.
			/// </summary>
			static MetaEEvsaDexError() {EEvsaDexError.MetaEEvsaDexError.Instance = new EEvsaDexError.MetaEEvsaDexError(); }

			/// <summary>
			/// This overload makes an error with no message. The two overloads below pass the
			/// message, and then the message with its causing exception, straight to the matching
			/// EEvsaDexError constructor.
			/// </summary>
			public override System.Object Create()
			{
				return new EEvsaDexError();
			}

			public override System.Object Create(System.String message)
			{
				return new EEvsaDexError(message);
			}

			public override System.Object Create(System.String message, System.Exception innerException)
			{
				return new EEvsaDexError(message, innerException);
			}
		}
	}
}
namespace EvsaDex
{
	public partial class TCustomRChart : Borland.Vcl.TCustomControl 
	{
		public partial class MetaTCustomRChart : Borland.Vcl.TCustomControl.TCustomControlClass
		{
			public MetaTCustomRChart()
			{
				base.FInstanceTypeHandle = typeof(TCustomRChart).TypeHandle;
				base.FClassParent = Borland.Vcl.TCustomControl.TCustomControlClass.Instance;
			}
			static MetaTCustomRChart() {TCustomRChart.MetaTCustomRChart.Instance = new TCustomRChart.MetaTCustomRChart(); }

			/// <summary>
			/// This makes a base chart owned by AOwner. Each chart metaclass below overrides it
			/// with the same signature, so code holding any chart class reference can create the
			/// right chart type.
			/// </summary>
			public override System.Object Create(System.ComponentModel.Component AOwner)
			{
				return new TCustomRChart(AOwner);
			}
		}
	}
}
namespace EvsaDex
{
	public partial class TTextLabel : BelsaRel.TCustomTextLabel
	{
		public partial class MetaTTextLabel : BelsaRel.TCustomTextLabel.TCustomTextLabelClass
		{
			public MetaTTextLabel()
			{
				base.FInstanceTypeHandle = typeof(TTextLabel).TypeHandle;
				base.FClassParent = BelsaRel.TCustomTextLabel.TCustomTextLabelClass.Instance;
			}
			static MetaTTextLabel() {TTextLabel.MetaTTextLabel.Instance = new TTextLabel.MetaTTextLabel(); }

			/// <summary>
			/// Labels are made without an owner, unlike the chart controls.
			/// </summary>
			protected internal virtual System.Object Create()
			{
				return new TTextLabel();
			}
		}
	}
}
namespace EvsaDex
{
	public partial class TRChart : EvsaDex.TCustomRChart 

	{
		public partial class MetaTRChart : EvsaDex.TCustomRChart.MetaTCustomRChart
		{
			public MetaTRChart()
			{
				// The MetaTCustomRChart constructor has already run and set these fields to
				// TCustomRChart's values, so these two lines replace them with TRChart's.
				base.FInstanceTypeHandle = typeof(TRChart).TypeHandle;
				base.FClassParent = EvsaDex.TCustomRChart.MetaTCustomRChart.Instance;
			}
			static MetaTRChart() {TRChart.MetaTRChart.Instance = new TRChart.MetaTRChart(); }

			public override System.Object Create(System.ComponentModel.Component AOwner)
			{
				return new TRChart(AOwner);
			}
		}
	}
}
namespace EvsaDex
{
	public partial class TSmithChart : EvsaDex.TCustomRChart 

	{
		public partial class MetaTSmithChart : EvsaDex.TCustomRChart.MetaTCustomRChart
		{
			public MetaTSmithChart()
			{
				// As with TRChart, these assignments overwrite what the base metaclass constructor
				// set.
				base.FInstanceTypeHandle = typeof(TSmithChart).TypeHandle;
				base.FClassParent = EvsaDex.TCustomRChart.MetaTCustomRChart.Instance;
			}
			static MetaTSmithChart() {TSmithChart.MetaTSmithChart.Instance = new TSmithChart.MetaTSmithChart(); }

			public override System.Object Create(System.ComponentModel.Component AOwner)
			{
				return new TSmithChart(AOwner);
			}
		}
	}
}
namespace EvsaDex
{
	public partial class TContourPlot : EvsaDex.TCustomRChart 

	{
		public partial class MetaTContourPlot : EvsaDex.TCustomRChart.MetaTCustomRChart
		{
			public MetaTContourPlot()
			{
				// As with TRChart, these assignments overwrite what the base metaclass constructor
				// set.
				base.FInstanceTypeHandle = typeof(TContourPlot).TypeHandle;
				base.FClassParent = EvsaDex.TCustomRChart.MetaTCustomRChart.Instance;
			}
			static MetaTContourPlot() {TContourPlot.MetaTContourPlot.Instance = new TContourPlot.MetaTContourPlot(); }

			public override System.Object Create(System.ComponentModel.Component AOwner)
			{
				return new TContourPlot(AOwner);
			}
		}
	}
}
namespace EvdaRix
{
	public partial class TBoxPlotLabel : BelsaRel.TCustomTextLabel
	{
		public partial class MetaTBoxPlotLabel : BelsaRel.TCustomTextLabel.TCustomTextLabelClass
		{
			public MetaTBoxPlotLabel()
			{
				base.FInstanceTypeHandle = typeof(TBoxPlotLabel).TypeHandle;
				base.FClassParent = BelsaRel.TCustomTextLabel.TCustomTextLabelClass.Instance;
			}
			static MetaTBoxPlotLabel() {TBoxPlotLabel.MetaTBoxPlotLabel.Instance = new TBoxPlotLabel.MetaTBoxPlotLabel(); }

			/// <summary>
			/// This makes a box-plot label with no owner, the same way TTextLabel's class reference
			/// does.
			/// </summary>
			public virtual System.Object Create()
			{
				return new TBoxPlotLabel();
			}
		}
	}
}
namespace EvdaRix
{
	public partial class TBoxPlot : EvsaDex.TCustomRChart 

	{
		public partial class MetaTBoxPlot : EvsaDex.TCustomRChart.MetaTCustomRChart
		{
			public MetaTBoxPlot()
			{
				// As with TRChart, these assignments overwrite what the base metaclass constructor
				// set.
				base.FInstanceTypeHandle = typeof(TBoxPlot).TypeHandle;
				base.FClassParent = EvsaDex.TCustomRChart.MetaTCustomRChart.Instance;
			}
			static MetaTBoxPlot() {TBoxPlot.MetaTBoxPlot.Instance = new TBoxPlot.MetaTBoxPlot(); }

			public override System.Object Create(System.ComponentModel.Component AOwner)
			{
				return new TBoxPlot(AOwner);
			}
		}
	}
}
