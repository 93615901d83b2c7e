/*
 * Gives the EvraNix unit its own exception, a subclass of ESDLError, together with a class object
 * that builds it. The class object reuses ESDLErrorBaseClass, names the shared base Instance as
 * its parent, and overrides every Create overload so it yields an EEvraNixError.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using BelsaRel;

namespace EvraNix
{
    [TUnitNameAttribute("EvraNix")]
    public partial class EEvraNixError : ESDLError
    {
        public EEvraNixError() { }
        public EEvraNixError(string message) : base(message) { }
        public EEvraNixError(string message, Exception innerException) : base(message, innerException) { }

        #region Nested type: EEvraNixErrorClass

        [CLSCompliant(false), ComVisible(false)]
        public partial class EEvraNixErrorClass : ESDLError.ESDLErrorBaseClass
        {
            public static EEvraNixErrorClass Instance;

            public EEvraNixErrorClass()
            {
                // Overwrites the ESDLError handle that the base constructor has just stored.
                // Reading ESDLErrorBaseClass.Instance on the next line first runs that class's
                // static constructor if it has not run yet, so the parent is the shared base
                // object.
                FInstanceTypeHandle = typeof (EEvraNixError).TypeHandle;
                FClassParent = ESDLError.ESDLErrorBaseClass.Instance;
            }

            static EEvraNixErrorClass()
            {
                Instance = new EEvraNixErrorClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (EEvraNixError).TypeHandle);
            }

            public override object Create()
            {
                return new EEvraNixError();
            }

            public override object Create(string message)
            {
                return new EEvraNixError(message);
            }

            public override object Create(string message, Exception innerException)
            {
                return new EEvraNixError(message, innerException);
            }
        }

        #endregion
    }
}
