// Stand-in for TCustomControl's class reference (metaclass) under its scrambled name, the one most
// class files derive theirs from: TCustomControlMetaclass (ControlEvents.cs) under the other name;
// and the Printers unit (its class constructor is run).
using System.ComponentModel;

namespace Borland.Vcl
{
    public partial class TCustomControl
    {
        /// <summary>TCustomControlMetaclass as the scrambled name; each virtual constructor calls the other's override.</summary>
        public partial class __ne1bc425ae503256f31391d25 : TCustomControlMetaclass
        {
            public static readonly __ne1bc425ae503256f31391d25 __nb235c1e93c71e7796b98d39c = new __ne1bc425ae503256f31391d25();

            /// <summary>The virtual constructor.</summary>
            public virtual object __n44d8890f883820620ec58307(Component AOwner) => new TCustomControl(AOwner);

            public override object CreateInstance(Component AOwner) => __n44d8890f883820620ec58307(AOwner);
        }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Printers { }
}
