// Stand-in for the VCL's component registration (Classes.RegisterComponents) and the class reference
// it takes (Borland.Delphi._TClass): there is no designer palette here, so registering a class has
// nothing to add it to.
using System;

namespace Borland.Delphi
{
    /// <summary>A class reference made from a type.</summary>
    public partial class _TClass : ClassReference
    {
        public static implicit operator _TClass(Type T) => T == null ? null : new _TClass { FInstanceTypeHandle = T.TypeHandle };
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Classes
    {
        /// <summary>Puts the classes on the designer's palette page: no designer runs here.</summary>
        public static void RegisterComponents(string Page, Borland.Delphi._TClass[] ComponentClasses) { }
    }
}
