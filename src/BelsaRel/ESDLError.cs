/*
 * Emulates a class-reference factory for the ESDLError exception type. ESDLErrorBaseClass records
 * which exception type it stands for and builds it through virtual Create overloads, and a static
 * constructor fills one shared Instance. Derived class objects, here and in other units, override
 * Create to build their own exception subtype.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace BelsaRel
{
    [TUnitNameAttribute("BelsaRel")]
    public partial class ESDLError : Exception
    {
        public ESDLError() { }
        public ESDLError(string message) : base(message) { }
        public ESDLError(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// The class object as the 006 errors name it: CreateInstance is the factory of
        /// ESDLErrorBaseClass.
        /// </summary>
        public class ESDLErrorClass : ESDLErrorBaseClass
        {
            /// <summary>
            /// Hides the inherited Instance field and returns the shared base object, whose runtime
            /// type is ESDLErrorBaseClass, so Create called through it builds a plain ESDLError
            /// without ever reaching CreateInstance.
            /// </summary>
            public static ESDLErrorBaseClass Instance => ESDLErrorBaseClass.Instance;
            /// <summary>
            /// Create forwards to the virtual CreateInstance, so a subclass can change what gets
            /// built by overriding CreateInstance alone.
            /// </summary>
            public override object Create() => CreateInstance();
            public override object Create(string message) => CreateInstance(message);
            public override object Create(string message, Exception innerException) => CreateInstance(message, innerException);
            public virtual object CreateInstance() => new ESDLError();
            public virtual object CreateInstance(string message) => new ESDLError(message);
            public virtual object CreateInstance(string message, Exception innerException) => new ESDLError(message, innerException);
        }

        /// <summary>The class object as the 004 errors name it.</summary>
        public class ESDLErrorMetaclass : ESDLErrorClass
        {
            public static ESDLErrorBaseClass Instance => ESDLErrorBaseClass.Instance;
        }

        /// <summary>The class object as the 002 errors name it.</summary>
        public class MetaESDLError : ESDLErrorBaseClass
        {
            public static ESDLErrorBaseClass Instance => ESDLErrorBaseClass.Instance;
        }

        #region Nested type: ESDLErrorBaseClass

        [CLSCompliant(false), ComVisible(false)]
        public partial class ESDLErrorBaseClass : ClassReference
        {
            public ESDLErrorBaseClass()
            {
                // Derived class objects run this constructor first, then overwrite the handle with
                // their own exception type.
                FInstanceTypeHandle = typeof (ESDLError).TypeHandle;
            }

            public static ESDLErrorBaseClass Instance;

            static ESDLErrorBaseClass()
            {
                // Instance is assigned before ESDLError's class constructor is forced to run, so
                // anything that constructor reads from Instance is already set.
                Instance = new ESDLErrorBaseClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (ESDLError).TypeHandle);
            }

            public virtual object Create()
            {
                return new ESDLError();
            }

            public virtual object Create(string message)
            {
                return new ESDLError(message);
            }

            public virtual object Create(string message, Exception innerException)
            {
                return new ESDLError(message, innerException);
            }
        }

        #endregion
    }
}
