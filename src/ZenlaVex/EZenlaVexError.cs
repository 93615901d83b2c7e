using System;
using Borland.Delphi;

namespace ZenlaVex
{
    [Borland.Delphi.TUnitNameAttribute("ZenlaVex")]
    public partial class EZenlaVexError : global::BelsaRel.ESDLError
    {
        public EZenlaVexError() { }
        public EZenlaVexError(string message) : base(message) { }
        public EZenlaVexError(string message, global::System.Exception innerException) : base(message, innerException) { }

        #region virtual (and other) interface port

        // class section

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public class VectorErrorClass : global::BelsaRel.ESDLError.ESDLErrorClass
        {
            /// <summary>
            /// The single shared class object for EZenlaVexError, created once by the static
            /// constructor below. Code that needs to make this error from its class, rather than
            /// with new, goes through this field.
            /// </summary>
            public static VectorErrorClass Instance;

            public VectorErrorClass() : base()
            {
                // Records the error type this class object stands for, so every CreateInstance
                // overload and any type check made through it refer to EZenlaVexError.
                FInstanceTypeHandle = typeof(global::ZenlaVex.EZenlaVexError).TypeHandle;
                // Links this class object to the shared ESDLError class object as its parent, so
                // walking the class chain leads from this error to its base.
                FClassParent = global::BelsaRel.ESDLError.ESDLErrorClass.Instance;
            }

            static VectorErrorClass()
            {
                // Instance is set before the error type's own static constructor is forced to run,
                // so if that code reaches Instance it finds it set rather than null.
                global::ZenlaVex.EZenlaVexError.VectorErrorClass.Instance = new VectorErrorClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZenlaVex.EZenlaVexError).TypeHandle);
            }

            /// <summary>
            /// Parameterless form. Each call returns a new error object, never a shared one.
            /// </summary>
            public override object CreateInstance() // new EZenlaVexError
            {
                return new global::ZenlaVex.EZenlaVexError();
            }

            // Virtual method replacement for constructor Create(const Msg: string); overload; virtual;

            public override object CreateInstance
            (
                string message
            ) // Create1
            {
                // The message is passed through as given, with no check for null or empty.
                return new global::ZenlaVex.EZenlaVexError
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
                return new global::ZenlaVex.EZenlaVexError
                (
                    message,
                    innerException
                );
            }
        }

        #endregion virtual (and other) interface port
    }
}
