/*
 * Class reference for TColorScale. Its static constructor builds the one shared Instance, which
 * names TColorScale as the type it makes and TCustomControl's class reference as its parent.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace DorbeRix
{
	public partial class TColorScale : Borland.Vcl.TCustomControl 
	{
		public partial class MetaTColorScale : Borland.Vcl.TCustomControl.TCustomControlClass
		{
			public MetaTColorScale()
			{
				base.FInstanceTypeHandle = typeof(TColorScale).TypeHandle;
				base.FClassParent = Borland.Vcl.TCustomControl.TCustomControlClass.Instance;
			}
			public static MetaTColorScale Instance;

			static MetaTColorScale() {TColorScale.MetaTColorScale.Instance = new TColorScale.MetaTColorScale(); }

			/// <summary>
			/// This lets code that holds only the class reference create a colour scale owned by
			/// AOwner.
			/// </summary>
			public override System.Object Create(System.ComponentModel.Component AOwner)
			{
				return new TColorScale(AOwner);
			}
		}
	}
}
