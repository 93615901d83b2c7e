// Stand-in for the Delphi runtime's message-method support (Borland.Delphi): the attribute that
// marks a method as the handler of a Windows message id, and LongBool (a 32-bit Boolean).
using System;

namespace Borland.Delphi
{
    /// <summary>Marks the method that handles the message Id (Delphi's "message" directive).</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class MessageMethodAttribute : Attribute
    {
        public readonly int Id;
        public MessageMethodAttribute(int Id) { this.Id = Id; }
    }

    /// <summary>A Win32 BOOL: any non-zero value is true.</summary>
    public struct LongBool
    {
        private int FValue;
        public static implicit operator LongBool(bool b) => new LongBool { FValue = b ? -1 : 0 };
    }
}
