/*
 * Class reference for TScaleGauge. Its static constructor builds the one shared Instance, which
 * names TScaleGauge as the type it makes and TCustomControl's class reference as its parent.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace CyvaLia
{
	public partial class TScaleGauge : Borland.Vcl.TCustomControl 

	{
		public partial class MetaTScaleGauge : Borland.Vcl.TCustomControl.TCustomControlClass
		{
			public MetaTScaleGauge()
			{
				base.FInstanceTypeHandle = typeof(TScaleGauge).TypeHandle;
				base.FClassParent = Borland.Vcl.TCustomControl.TCustomControlClass.Instance;
			}
			public static MetaTScaleGauge Instance;

			static MetaTScaleGauge() {TScaleGauge.MetaTScaleGauge.Instance = new TScaleGauge.MetaTScaleGauge(); }

			/// <summary>
			/// This lets code that holds only the class reference create a gauge owned by AOwner.
			/// </summary>
			public override System.Object Create(System.ComponentModel.Component AOwner)
			{
				return new TScaleGauge(AOwner);
			}
		}
	}
}
