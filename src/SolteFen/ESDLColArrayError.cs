/*
 * Supplies the SolteFen exception ESDLColArrayError, a subclass of ESDLError, with a class object
 * that can create it. The object follows the pattern of ESDLErrorBaseClass: it records its own
 * exception type, points its parent at the base shared Instance, and overrides each Create
 * overload.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using BelsaRel;

namespace SolteFen
{
    [TUnitNameAttribute("SolteFen")]
    public partial class ESDLColArrayError : ESDLError
    {
        public ESDLColArrayError() { }
        public ESDLColArrayError(string message) : base(message) { }
        public ESDLColArrayError(string message, Exception innerException) : base(message, innerException) { }

        #region Nested type: ESDLColArrayErrorClass

        [CLSCompliant(false), ComVisible(false)]
        public partial class ESDLColArrayErrorClass : ESDLError.ESDLErrorBaseClass
        {
            public static ESDLColArrayErrorClass Instance;

            public ESDLColArrayErrorClass()
            {
                FInstanceTypeHandle = typeof (ESDLColArrayError).TypeHandle;
                FClassParent = ESDLError.ESDLErrorBaseClass.Instance;
            }

            static ESDLColArrayErrorClass()
            {
                // Instance is stored before ESDLColArrayError's class constructor is forced to
                // run, so that constructor can already reach this class object through Instance.
                Instance = new ESDLColArrayErrorClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (ESDLColArrayError).TypeHandle);
            }

            public override object Create()
            {
                return new ESDLColArrayError();
            }

            public override object Create(string message)
            {
                return new ESDLColArrayError(message);
            }

            /// <summary>
            /// The inner exception is handed on unchanged through the ESDLError constructor chain
            /// to the Exception base.
            /// </summary>
            public override object Create(string message, Exception innerException)
            {
                return new ESDLColArrayError(message, innerException);
            }
        }

        #endregion
    }
}
