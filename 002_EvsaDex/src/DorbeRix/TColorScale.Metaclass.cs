using System;
using Borland.Delphi;
using Borland.Vcl;

namespace DorbeRix
{
	public partial class TColorScale : Borland.Vcl.TCustomControl 
	{
		public partial class MetaTColorScale : Borland.Vcl.TCustomControl.__ne1bc425ae503256f31391d25
		{
			/// <summary>
			/// Class reference for TColorScale. The factory override builds the control with its
			/// owner component.
			/// </summary>
			public MetaTColorScale()
			{
				base.FInstanceTypeHandle = typeof(TColorScale).TypeHandle;
				base.FClassParent = Borland.Vcl.TCustomControl.__ne1bc425ae503256f31391d25.__nb235c1e93c71e7796b98d39c;
			}
			public static MetaTColorScale Instance;

			static MetaTColorScale() {TColorScale.MetaTColorScale.Instance = new TColorScale.MetaTColorScale(); }

			public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TColorScale(AOwner);
			}
		}
	}
}
