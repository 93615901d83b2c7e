using System;
using Borland.Delphi;

namespace ValtaTo
{
    // Fourier error class

    [Borland.Delphi.TUnitNameAttribute("ValtaTo")]
    public partial class EValtaToError : global::BelsaRel.ESDLError
    {
        public EValtaToError() { }
        public EValtaToError(string message) : base(message) { }
        public EValtaToError(string message, global::System.Exception innerException) : base(message, innerException) { }

        #region virtual (and other) interface port

        // class section

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class FourierErrorClass : global::BelsaRel.ESDLError.ESDLErrorClass
        {
            /// <summary>
            /// The single shared class object for EValtaToError, created once by the static
            /// constructor below. Code that needs to make this error from its class, rather than
            /// with new, goes through this field.
            /// </summary>
            public static FourierErrorClass Instance;

            public FourierErrorClass() : base()
            {
                // Records the error type this class object stands for, so every CreateInstance
                // overload and any type check made through the class object refer to
                // EValtaToError.
                FInstanceTypeHandle = typeof(global::ValtaTo.EValtaToError).TypeHandle;
                // Links this class object to the shared ESDLError class object as its parent, so
                // walking the class chain leads from this error to its base.
                FClassParent = global::BelsaRel.ESDLError.ESDLErrorClass.Instance;
            }

            static FourierErrorClass()
            {
                // Instance is set before the error type's own static constructor is forced to run,
                // so if that code reaches Instance it finds it set rather than null.
                global::ValtaTo.EValtaToError.FourierErrorClass.Instance = new FourierErrorClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ValtaTo.EValtaToError).TypeHandle);
            }

            /// <summary>
            /// Parameterless form. Each call returns a new error object, never a shared one.
            /// </summary>
            public override object CreateInstance() // new EValtaToError
            {
                return new global::ValtaTo.EValtaToError();
            }

            // Virtual method replacement for constructor Create(const Msg: string); overload; virtual;

            public override object CreateInstance
            (
                string message
            ) // Create1
            {
                // The message is passed through as given, with no check for null or empty.
                return new global::ValtaTo.EValtaToError
                (
                    message
                );
            }

            // Virtual method replacement for constructor Create(const Msg: string; InnerException: Exception); overload; virtual;

            public override object CreateInstance
            (
                string message,
                global::System.Exception innerException
            ) // Create2
            {
                // The inner exception is kept as the cause. A null inner exception is passed on
                // unchanged.
                return new global::ValtaTo.EValtaToError
                (
                    message,
                    innerException
                );
            }
        }

        #endregion virtual (and other) interface port
    }
}
