/*
 * Static constructor forces the Delphi System unit and the VCL Classes, SysUtils and Variants
 * units to initialize, in that order, and then calls the empty ReserveSLineUnit. The constants
 * give the version text, release 970 and IsLightEd as true.
 */
using MidaRex.Units;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace MidaRex.Units {
    public sealed class MidaRex {
        public const string GARLETORVersionInfo = "sline_r970_lighted";
        public const bool IsLightEd = true;
        public const ushort release = 970;

        /// <summary>
        /// RunClassConstructor runs a type's static constructor only if it has not yet run, so
        /// repeated loads are harmless.
        /// </summary>
        static MidaRex() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            ReserveSLineUnit();
        }

        public static void ReserveSLineUnit() {
        }

        private static class SLineTypeHolder {
            private static EMidaRexError EMidaRexError;
        }
    }
}
