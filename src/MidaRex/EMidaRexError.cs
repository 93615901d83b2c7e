using System;
using Borland.Delphi;

namespace MidaRex
{
    [Borland.Delphi.TUnitNameAttribute("MidaRex")]
    public partial class EMidaRexError : global::System.Exception
    {
        public EMidaRexError() { }
        public EMidaRexError(string message) : base(message) { }
        public EMidaRexError(string message, global::System.Exception innerException) : base(message, innerException) { }

        #region virtual (and other) interface port

        // class section

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class SLineErrorClass : global::Borland.Delphi.ObjectClass
        {
            /// <summary>
            /// The single shared class object for EMidaRexError. Unlike the other error types, this
            /// one derives straight from System.Exception, not from ESDLError, so a handler that
            /// catches ESDLError does not catch it.
            /// </summary>
            public static SLineErrorClass Instance;

            public SLineErrorClass() : base()
            {
                // No parent class object is set here, since the base is the general ObjectClass
                // rather than the ESDLError class object.
                FInstanceTypeHandle = typeof(global::MidaRex.EMidaRexError).TypeHandle;
            }

            static SLineErrorClass()
            {
                // Instance is set before the error type's static constructor is forced to run, so
                // if that code reaches Instance it finds it set.
                global::MidaRex.EMidaRexError.SLineErrorClass.Instance = new SLineErrorClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::MidaRex.EMidaRexError).TypeHandle);
            }

            /// <summary>
            /// These overloads are declared virtual here, not override, because ObjectClass is the
            /// base. A subclass may override them.
            /// </summary>
            public virtual object CreateInstance() // new EMidaRexError
            {
                return new global::MidaRex.EMidaRexError();
            }

            // Virtual method replacement for constructor Create(const Msg: string); overload; virtual;

            public virtual object CreateInstance
            (
                string message
            ) // Create1
            {
                // The message is passed through unchecked.
                return new global::MidaRex.EMidaRexError
                (
                    message
                );
            }

            // Virtual method replacement for constructor Create(const Msg: string; InnerException: Exception); overload; virtual;

            public virtual object CreateInstance
            (
                string message,
                global::System.Exception innerException
            ) // Create2
            {
                // A null inner exception is passed on unchanged.
                return new global::MidaRex.EMidaRexError
                (
                    message,
                    innerException
                );
            }
        }

        #endregion virtual (and other) interface port
    }
}
