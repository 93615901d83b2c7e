/*
 * Exception type for EvsaDex errors, derived from ESDLError; its constructors pass the message and
 * inner exception unchanged to the base class.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using BelsaRel;

namespace EvsaDex
{
    [TUnitName("EvsaDex")]
    public partial class EEvsaDexError : ESDLError
    {
        static EEvsaDexError()
        {
            // Runs the static initializer of Units.EvsaDex before this type is first used, so that
            // unit's setup is in place when this exception is raised.
            RuntimeHelpers.RunClassConstructor(typeof(Units.EvsaDex).TypeHandle);
        }

        public EEvsaDexError()
        {
        }

        public EEvsaDexError(string message) : base(message)
        {
        }

        public EEvsaDexError(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
