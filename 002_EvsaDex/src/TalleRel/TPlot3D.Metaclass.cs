using System;
using Borland.Delphi;
using Borland.Vcl;

namespace TalleRel
{
	public partial class TPlot3D : Borland.Vcl.TCustomControl 
	{
		public partial class MetaTPlot3D : Borland.Vcl.TCustomControl.__ne1bc425ae503256f31391d25
		{
			/// <summary>
			/// Class reference for TPlot3D. The factory override builds the control with its owner
			/// component.
			/// </summary>
			public MetaTPlot3D()
			{
				base.FInstanceTypeHandle = typeof(TPlot3D).TypeHandle;
				base.FClassParent = Borland.Vcl.TCustomControl.__ne1bc425ae503256f31391d25.__nb235c1e93c71e7796b98d39c;
			}
			public static MetaTPlot3D Instance;

			static MetaTPlot3D() {TPlot3D.MetaTPlot3D.Instance = new TPlot3D.MetaTPlot3D(); }

			public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				return new TPlot3D(AOwner);
			}
		}
	}
}
