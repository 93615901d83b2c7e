using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace BelsaRel
{
    [TUnitNameAttribute("BelsaRel")]
    public partial class ESDLError : Exception
    {
        #region Nested type: aa

        [CLSCompliant(false), ComVisible(false)]
        public partial class aa : __na21253d601aa31a4612b438b
        {
            /// <summary>
            /// Each instance records the type handle of the exception it builds, so the runtime can
            /// resolve the class from this helper.
            /// </summary>
            public aa()
            {
                FInstanceTypeHandle = typeof (ESDLError).TypeHandle;
            }

            /// <summary>
            /// The single shared instance is stored before the exception's static constructor is
            /// forced to run, so subclass helpers can link to it.
            /// </summary>
            static aa()
            {
                ca = new aa();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (ESDLError).TypeHandle);
            }

            /// <summary>
            /// Builds the exception with no message; subclass helpers override this to produce
            /// their own type.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                object Result = new ESDLError();
                return Result;
            }

            public virtual object __n44d8890f883820620ec58307(string message)
            {
                object Result = new ESDLError(message);
                return Result;
            }

            /// <summary>
            /// Keeps the inner exception as the cause of the new error.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string message, Exception innerException)
            {
                object Result = new ESDLError(message, innerException);
                return Result;
            }
        }

        #endregion
    }
}
