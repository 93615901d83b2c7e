// Stand-in for the VCL's class reference (metaclass) of TCustomControl under its scrambled name, which
// the class references of the controls derive from; and the Printers unit (its class constructor is run).
using System.ComponentModel;

namespace Borland.Vcl
{
    public partial class TCustomControl
    {
        /// <summary>The class reference of TCustomControl; a derived control's class derives from it.</summary>
        public partial class __ne1bc425ae503256f31391d25 : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly __ne1bc425ae503256f31391d25 __nb235c1e93c71e7796b98d39c = new __ne1bc425ae503256f31391d25();

            public __ne1bc425ae503256f31391d25() { FInstanceTypeHandle = typeof(TCustomControl).TypeHandle; }

            /// <summary>The virtual constructor.</summary>
            public virtual object __n44d8890f883820620ec58307(Component AOwner) => new TCustomControl(AOwner);
        }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Printers { }
}
