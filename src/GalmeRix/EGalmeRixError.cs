/*
 * Declares the GalmeRix unit's exception, derived from ESDLError, and its class object. That
 * object sets the type handle to EGalmeRixError and links its parent to the shared
 * ESDLErrorBaseClass object. It keeps a single Instance of its own, which its static constructor
 * creates.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using BelsaRel;

namespace GalmeRix
{
    [TUnitNameAttribute("GalmeRix")]
    public partial class EGalmeRixError : ESDLError
    {
        public EGalmeRixError() { }
        public EGalmeRixError(string message) : base(message) { }
        public EGalmeRixError(string message, Exception innerException) : base(message, innerException) { }

        #region Nested type: EGalmeRixErrorClass

        [CLSCompliant(false), ComVisible(false)]
        public partial class EGalmeRixErrorClass : ESDLError.ESDLErrorBaseClass
        {
            public static EGalmeRixErrorClass Instance;

            public EGalmeRixErrorClass()
            {
                FInstanceTypeHandle = typeof (EGalmeRixError).TypeHandle;
                FClassParent = ESDLError.ESDLErrorBaseClass.Instance;
            }

            static EGalmeRixErrorClass()
            {
                Instance = new EGalmeRixErrorClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (EGalmeRixError).TypeHandle);
            }

            /// <summary>
            /// The three overrides replace the base factory. Code that holds this class object but
            /// calls the base Create signatures receives an EGalmeRixError built from the same
            /// message and inner exception.
            /// </summary>
            public override object Create()
            {
                return new EGalmeRixError();
            }

            public override object Create(string message)
            {
                return new EGalmeRixError(message);
            }

            public override object Create(string message, Exception innerException)
            {
                return new EGalmeRixError(message, innerException);
            }
        }

        #endregion
    }
}
