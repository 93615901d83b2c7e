/*
 * Describes TGradFill for class-reference use: each instance records TGradFill's type handle and
 * the TGraphicControl metaclass as its parent, the static constructor builds one instance and
 * forces TGradFill's static setup, and Create returns a new owned TGradFill.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace ObteRio
{
    public partial class TGradFill : TGraphicControl
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class TGradFillMetaclass : TGraphicControl.TGraphicControlMetaclass
        {
					public TGradFillMetaclass()
					{
						FInstanceTypeHandle = typeof(TGradFill).TypeHandle;
						FClassParent = TGraphicControl.TGraphicControlMetaclass.Instance;
					}

					static TGradFillMetaclass()
					{
						ci = new TGradFill.TGradFillMetaclass();
						// Forces TGradFill's static constructor to run here, so its static state
						// is ready as soon as this metaclass is first used.
						RuntimeHelpers.RunClassConstructor(typeof(TGradFill).TypeHandle);
					}
					public override object Create(Component AOwner)
					{
						return new TGradFill(AOwner);
					}
        }
    }
}
