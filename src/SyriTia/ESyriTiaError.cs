/*
 * Adds the SyriTia exception ESyriTiaError beneath ESDLError, together with a matching class
 * object. One shared Instance is built by the static constructor. Its constructor records
 * ESyriTiaError as the type it stands for and the shared ESDLErrorBaseClass object as its parent.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using BelsaRel;

namespace SyriTia
{
    [TUnitNameAttribute("SyriTia")]
    public partial class ESyriTiaError : ESDLError
    {
        public ESyriTiaError() { }
        public ESyriTiaError(string message) : base(message) { }
        public ESyriTiaError(string message, Exception innerException) : base(message, innerException) { }

        #region Nested type: ESyriTiaErrorClass

        [CLSCompliant(false), ComVisible(false)]
        public partial class ESyriTiaErrorClass : ESDLError.ESDLErrorBaseClass
        {
            public static ESyriTiaErrorClass Instance;

            public ESyriTiaErrorClass()
            {
                FInstanceTypeHandle = typeof (ESyriTiaError).TypeHandle;
                FClassParent = ESDLError.ESDLErrorBaseClass.Instance;
            }

            static ESyriTiaErrorClass()
            {
                Instance = new ESyriTiaErrorClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (ESyriTiaError).TypeHandle);
            }

            /// <summary>
            /// Each Create override returns a fresh ESyriTiaError typed as object, and nothing is
            /// cached, so every call yields a distinct exception carrying only the arguments given.
            /// </summary>
            public override object Create()
            {
                return new ESyriTiaError();
            }

            public override object Create(string message)
            {
                return new ESyriTiaError(message);
            }

            public override object Create(string message, Exception innerException)
            {
                return new ESyriTiaError(message, innerException);
            }
        }

        #endregion
    }
}
