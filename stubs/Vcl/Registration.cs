// Stand-in for the VCL's component registration (Classes.RegisterComponents) and the class reference
// it takes (Borland.Delphi._TClass): there is no designer palette here, so the pages and classes are
// kept in a list.
using System;
using System.Collections.Generic;

namespace Borland.Delphi
{
    /// <summary>A class reference made from a type.</summary>
    public partial class _TClass : __na21253d601aa31a4612b438b
    {
        public static implicit operator _TClass(Type T) => T == null ? null : new _TClass { FInstanceTypeHandle = T.TypeHandle };
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Classes
    {
        /// <summary>The classes registered so far, each with its palette page.</summary>
        public static readonly List<(string Page, Type ComponentClass)> RegisteredComponents = new List<(string, Type)>();

        public static void RegisterComponents(string Page, Borland.Delphi._TClass[] ComponentClasses)
        {
            lock (RegisteredComponents)
                foreach (Borland.Delphi._TClass c in ComponentClasses) RegisteredComponents.Add((Page, c.InstanceType()));
        }
    }
}
