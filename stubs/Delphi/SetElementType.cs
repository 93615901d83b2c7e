// Stand-in for the Delphi attribute that marks a set type with the enum of its elements.
using System;

namespace Borland.Delphi
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class TSetElementTypeAttribute : Attribute
    {
        public TSetElementTypeAttribute(Type ElementType) { }
    }
}
