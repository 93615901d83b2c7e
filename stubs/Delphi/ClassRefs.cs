// Stand-in for more of the Borland Delphi runtime for .NET (Borland.Delphi): the TClass spelling of
// the class reference, the method kinds TMethodAttribute is given by name, the ShortString record;
// and the VCL's EnumMembersAttribute (Borland.Vcl).
using System;

namespace Borland.Delphi
{
    /// <summary>The class reference as some files spell it; ClassType/ClassParent results convert to it.</summary>
    public partial class TClass : ClassReference
    {
        public TClass() { }

        public static implicit operator TClass(ObjectClass C)
        {
            if (C == null) return null;
            TClass t = new TClass();
            t.FInstanceTypeHandle = C.FInstanceTypeHandle;
            t.FClassParent = C.FClassParent;
            return t;
        }
    }

    public partial class ClassReference
    {
        /// <summary>Instance2 under the name the NorsaRen metaclasses use.</summary>
        protected static ClassReference __LInstance { set => Instance2 = value; }
    }

    /// <summary>The method kind given by name; both spellings stand for the kind the files also write as 4.</summary>
    public enum MethodKind : uint { Class = 4, mkSimpleFunction = 4 }

    public sealed partial class TMethodAttribute
    {
        public TMethodAttribute(MethodKind Kind) : this((uint)Kind) { }
    }

    /// <summary>A Delphi ShortString: Data[0] is the length, Data[1..] the single-byte characters.</summary>
    public partial struct ShortString
    {
        public byte[] Data;
    }
}

namespace Borland.Vcl
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class EnumMembersAttribute : Attribute
    {
        public EnumMembersAttribute(int Kind) { }
    }
}
