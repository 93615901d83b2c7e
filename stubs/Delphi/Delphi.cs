// Stand-in for the Borland Delphi runtime for .NET (Borland.Delphi): the attributes the translated
// code carries, the class-reference (metaclass) base and TObjectHelper.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Borland.Delphi
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TUnitNameAttribute : Attribute
    {
        public TUnitNameAttribute(string UnitName) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TIdentifierAttribute : Attribute
    {
        public TIdentifierAttribute(string Name) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed partial class TMethodAttribute : Attribute
    {
        public TMethodAttribute(uint Kind) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TAliasTypeAttribute : Attribute
    {
        public TAliasTypeAttribute(Type AliasOf) { }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class IInterfaceAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class ExtendedAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TShortStringAttribute : Attribute
    {
        public TShortStringAttribute(int Size) { }
    }

    /// <summary>
    /// Delphi class reference (TClass). Each class object records the type it stands for and the
    /// class object of its parent.
    /// </summary>
    public partial class ClassReference
    {
        protected internal RuntimeTypeHandle FInstanceTypeHandle;
        protected internal ClassReference FClassParent;
        /// <summary>The class object a metaclass's class constructor last made (the map part's metaclasses set it).</summary>
        protected internal static ClassReference Instance2;

        public ClassReference() { }

        public Type InstanceType() => Type.GetTypeFromHandle(FInstanceTypeHandle);
    }

    /// <summary>The TClass spelling most files use; the same class object as a ClassReference.</summary>
    public partial class ObjectClass : ClassReference
    {
        public ObjectClass() { }
    }

    public static partial class TObjectHelper
    {
        public static void Free(object Self)
        {
            if (Self is IDisposable d) d.Dispose();
        }

        public static ObjectClass ClassType(object Self)
        {
            Type t = Self.GetType();
            ObjectClass oc = new ObjectClass();
            oc.FInstanceTypeHandle = t.TypeHandle;
            return oc;
        }

        static Type TypeOf(ClassReference Self) => Self.InstanceType();

        public static string ClassName(ClassReference Self) => TypeOf(Self).Name;

        public static bool ClassNameIs(ClassReference Self, string Name) =>
            string.Equals(TypeOf(Self).Name, Name, StringComparison.OrdinalIgnoreCase);

        public static ObjectClass ClassParent(ClassReference Self)
        {
            Type b = TypeOf(Self).BaseType;
            if (b == null) return null;
            ObjectClass oc = new ObjectClass();
            oc.FInstanceTypeHandle = b.TypeHandle;
            return oc;
        }

        public static Type ClassInfo(ClassReference Self) => TypeOf(Self);

        public static bool InheritsFrom(ClassReference Self, ClassReference AClass) =>
            AClass != null && AClass.InstanceType().IsAssignableFrom(TypeOf(Self));

        public static MemberInfo MethodAddress(ClassReference Self, string AName) =>
            TypeOf(Self).GetMethod(AName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.IgnoreCase);

        public static string MethodName(ClassReference Self, MemberInfo ACode) => ACode?.Name ?? "";

        public static object FieldAddress(object Self, string AName) =>
            Self.GetType().GetField(AName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase)?.GetValue(Self);

        /// <summary>
        /// Delivers a message record (a TMessage) to Self's method marked [MessageMethod] for its id,
        /// the most derived first, as Perform does; the record comes back with the handler's Result.
        /// </summary>
        public static void Dispatch(object Self, ref object Message)
        {
            if (!(Message is Borland.Vcl.TMessage m)) return;
            MethodInfo h = Borland.Vcl.TControl.FindHandler(Self.GetType(), m.Msg);
            if (h == null) return;
            object[] args = { Borland.Vcl.TMessage.ToRecord(h.GetParameters()[0].ParameterType.GetElementType(), m) };
            h.Invoke(Self, args);
            m.Result = Borland.Vcl.TMessage.ResultOf(args[0]);
            Message = m;
        }
    }
}
