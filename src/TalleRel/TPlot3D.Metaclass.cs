/*
 * Class reference for TPlot3D. Its static constructor builds the one shared Instance, which names
 * TPlot3D as its type and TCustomControl's class reference as its parent.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace TalleRel
{
	public partial class TPlot3D : Borland.Vcl.TCustomControl 
	{
		public partial class MetaTPlot3D : Borland.Vcl.TCustomControl.TCustomControlClass
		{
			public MetaTPlot3D()
			{
				base.FInstanceTypeHandle = typeof(TPlot3D).TypeHandle;
				base.FClassParent = Borland.Vcl.TCustomControl.TCustomControlClass.Instance;
			}
			public static MetaTPlot3D Instance;

			static MetaTPlot3D() {TPlot3D.MetaTPlot3D.Instance = new TPlot3D.MetaTPlot3D(); }

			/// <summary>
			/// This lets code holding only the class reference create a plot owned by AOwner.
			/// </summary>
			public override System.Object Create(System.ComponentModel.Component AOwner)
			{
				return new TPlot3D(AOwner);
			}
		}
	}
}
