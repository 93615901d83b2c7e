using System;
using Borland.Delphi;
using Borland.Vcl;

namespace CyvaLia
{
	public partial class TScaleGauge : Borland.Vcl.TCustomControl 

	{
		public partial class MetaTScaleGauge : Borland.Vcl.TCustomControl.__ne1bc425ae503256f31391d25
		{
			/// <summary>
			/// Class reference for TScaleGauge. The factory override builds the control with its
			/// owner component.
			/// </summary>
			public MetaTScaleGauge()
			{
				base.FInstanceTypeHandle = typeof(TScaleGauge).TypeHandle;
				base.FClassParent = Borland.Vcl.TCustomControl.__ne1bc425ae503256f31391d25.__nb235c1e93c71e7796b98d39c;
			}
			public static MetaTScaleGauge Instance;

			static MetaTScaleGauge() {TScaleGauge.MetaTScaleGauge.Instance = new TScaleGauge.MetaTScaleGauge(); }

			public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TScaleGauge(AOwner);
			}
		}
	}
}
