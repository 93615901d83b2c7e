/*
 * Declares a one-byte struct holding one shared static double, and an error type for the BelvoRo
 * unit whose constructors pass their arguments unchanged to its base error class.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using ValroLia;
using ValroLia.Units;

namespace ValroLia
{
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 1)]
    internal struct MeterConstants
    {
        /// <summary>
        /// Static, so it is stored once for the type and takes no space in the struct's one-byte
        /// layout.
        /// </summary>
        internal static Double QSave = 0.999999999;
    }
}

namespace BelvoRo
{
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
