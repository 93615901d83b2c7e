using System;
using Borland.Delphi;

namespace BelvoRo
{
    /// <summary>
    /// Catch this type to handle only this editor's failures; it also derives from ESDLError.
    /// </summary>
    [TUnitName("BelvoRo")]
    public class EBelvoRoError : BelsaRel.ESDLError
    {
        public EBelvoRoError()
        {
        }

        public EBelvoRoError(string message)
            : base(message)
        {
        }

        public EBelvoRoError(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
