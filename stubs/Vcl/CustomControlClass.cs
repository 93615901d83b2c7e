// Stand-in for TCustomControl's class reference (metaclass) as TCustomControlClass, the one most
// class files derive theirs from: TCustomControlMetaclass (ControlEvents.cs) under another name;
// and the Printers unit (its class constructor is run).
using System.ComponentModel;

namespace Borland.Vcl
{
    public partial class TCustomControl
    {
        /// <summary>TCustomControlMetaclass under another name; each virtual constructor calls the other's override.</summary>
        public partial class TCustomControlClass : TCustomControlMetaclass
        {
            public static readonly TCustomControlClass Instance = new TCustomControlClass();

            /// <summary>The virtual constructor.</summary>
            public virtual object Create(Component AOwner) => new TCustomControl(AOwner);

            public override object CreateInstance(Component AOwner) => Create(AOwner);
        }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Printers { }
}
