using System;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;

namespace MideVio
{
	public partial class TScale : Borland.Vcl.TCustomControl 
	{
		public partial class MetaTScale : Borland.Vcl.TCustomControl.__ne1bc425ae503256f31391d25
		{
			/// <summary>
			/// Class reference for TScale. The factory override builds the control with its owner
			/// component.
			/// </summary>
			public MetaTScale()
			{
				base.FInstanceTypeHandle = typeof(TScale).TypeHandle;
				base.FClassParent = Borland.Vcl.TCustomControl.__ne1bc425ae503256f31391d25.__nb235c1e93c71e7796b98d39c;
			}
			static MetaTScale() {TScale.MetaTScale.Instance = new TScale.MetaTScale(); }

			public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TScale(AOwner);
			}
		}
	}
}
