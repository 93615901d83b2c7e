/*
 * Holds Haar and Daubechies wavelet scaling coefficients and a byte-mapped message builder, all
 * set once by the static constructor. The constructor fills the byte tables and coefficient arrays
 * first. It then forces the static initializers of the runtime, VCL, BelsaRel and
 * GARLETOR_univconst units to run, and last calls the empty ReserveWaveletUnit. GetLightEdMsg
 * relies on that constructor having run, since it reads LightEdCodeTable, LEMsg1 and LEMsg2. It
 * builds a string with a caller-supplied name placed between two runs of mapped bytes.
 */
using RalleFen.Units;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace RalleFen.Units {
    public sealed class RalleFen {
        /// <summary>
        /// These are constants, so other assemblies compile their values in and must be rebuilt to
        /// see a change; the 970 in the string and in release are separate literals that do not
        /// update each other.
        /// </summary>
        public const string GARLETORVersionInfo = "wavelet_r970_lighted";
        public const bool IsLightEd = true;
        public const ushort release = 970;

        /// <summary>
        /// Has 256 rows of two bytes, so any byte value is a valid row index; GetLightEdMsg reads
        /// only column 0, so column 1 has no effect on its output.
        /// </summary>
        internal static byte[,] LightEdCodeTable;
        /// <summary>
        /// Holds exactly 197 entries; GetLightEdMsg starts its loop at 197, so this length and that
        /// start value must change together.
        /// </summary>
        internal static byte[] LEMsg1;
        /// <summary>
        /// Holds exactly 251 entries, tied to the start value 251 in GetLightEdMsg in the same way
        /// as LEMsg1.
        /// </summary>
        internal static byte[] LEMsg2;

        /// <summary>
        /// Two equal taps of 1/sqrt(2); they sum to sqrt(2) ≈ 1.4142 and their squares add to 1,
        /// the usual normalization of an orthonormal scaling filter.
        /// </summary>
        internal static double[] HaarCoefficients;
        /// <summary>
        /// Four-tap Daubechies scaling filter with the same normalization: 0.4830 + 0.8365 + 0.2241
        /// − 0.1294 ≈ 1.4142.
        /// </summary>
        internal static double[] Db2Coefficients;
        /// <summary>
        /// Six-tap Daubechies scaling filter; its taps also sum to about 1.4142, matching the Haar
        /// and four-tap sets.
        /// </summary>
        internal static double[] Db3Coefficients;

        static RalleFen() {
            // The tables are assigned before any dependent unit is initialized, so every field is
            // set before the first call into this class can reach GetLightEdMsg.
            LightEdCodeTable = new byte[256, 2] {
                { 0x00, 0x70 }, { 0x36, 0x47 }, { 0xdb, 0x92 }, { 0x25, 0x24 },
                { 0x79, 0xc2 }, { 0x71, 0x66 }, { 0xc0, 0xd4 }, { 0x93, 0x9b },
                { 0x4a, 0xce }, { 0x92, 0x23 }, { 0xc3, 0x81 }, { 0x49, 0x82 },
                { 0xea, 0x8f }, { 0xde, 0x77 }, { 0x7d, 0xc5 }, { 0x4c, 0xc0 },
                { 0x88, 0xb1 }, { 0x65, 0x53 }, { 0x8e, 0xc2 }, { 0xec, 0x26 },
                { 0xf2, 0xa0 }, { 0x48, 0x37 }, { 0xf9, 0xe1 }, { 0xf3, 0xd0 },
                { 0x7f, 0x1e }, { 0x1e, 0xaa }, { 0x0e, 0x2d }, { 0xc6, 0xf9 },
                { 0x3e, 0x07 }, { 0x4f, 0x7f }, { 0xa6, 0x08 }, { 0xdd, 0x62 },
                { 0x35, 0x26 }, { 0x7c, 0x53 }, { 0x72, 0xaa }, { 0x1d, 0xca },
                { 0xbd, 0x20 }, { 0x2c, 0xb4 }, { 0x15, 0x30 }, { 0x4e, 0x15 },
                { 0x12, 0xeb }, { 0x34, 0xd1 }, { 0x32, 0x27 }, { 0xca, 0x10 },
                { 0x09, 0x5b }, { 0x54, 0xb2 }, { 0xcf, 0xe5 }, { 0x57, 0x02 },
                { 0xe6, 0xaa }, { 0x86, 0x4d }, { 0xa0, 0x19 }, { 0x73, 0x79 },
                { 0x8f, 0x14 }, { 0x0a, 0xfe }, { 0x0d, 0x55 }, { 0x6f, 0xf0 },
                { 0x9a, 0xe0 }, { 0xc2, 0x31 }, { 0x03, 0x92 }, { 0xbb, 0x4f },
                { 0xf1, 0x7b }, { 0x06, 0x4a }, { 0xa8, 0xe5 }, { 0xf6, 0x5e },
                { 0xff, 0x76 }, { 0x1a, 0x16 }, { 0xeb, 0xe1 }, { 0xcc, 0xa6 },
                { 0x2a, 0x8a }, { 0x2b, 0x50 }, { 0x84, 0x64 }, { 0xb2, 0x5e },
                { 0x10, 0xff }, { 0xe3, 0x05 }, { 0x4d, 0xc9 }, { 0x68, 0x60 },
                { 0xa3, 0x0c }, { 0xd1, 0xf0 }, { 0x0c, 0xc2 }, { 0x85, 0x3f },
                { 0x01, 0x0d }, { 0x41, 0x00 }, { 0xf0, 0x45 }, { 0xe1, 0xff },
                { 0xda, 0xb6 }, { 0x8c, 0xae }, { 0x6e, 0x5e }, { 0xab, 0x05 },
                { 0xe9, 0x8c }, { 0xe8, 0xe2 }, { 0xe2, 0xd5 }, { 0xaf, 0x42 },
                { 0x58, 0x50 }, { 0xb6, 0x70 }, { 0x61, 0xe0 }, { 0xc9, 0xb1 },
                { 0x6d, 0x32 }, { 0xbf, 0x8a }, { 0xaa, 0x6b }, { 0x1f, 0x9e },
                { 0xdf, 0xe6 }, { 0xd9, 0x97 }, { 0x5c, 0xa5 }, { 0x02, 0x60 },
                { 0x44, 0xff }, { 0x08, 0x5d }, { 0x87, 0xd6 }, { 0xb3, 0x77 },
                { 0x33, 0x1a }, { 0xa5, 0x65 }, { 0xfb, 0xb9 }, { 0xe5, 0x2e },
                { 0xc4, 0xcf }, { 0x90, 0x0f }, { 0x13, 0xcc }, { 0x07, 0x38 },
                { 0x67, 0x70 }, { 0x14, 0xb2 }, { 0x0b, 0x65 }, { 0x77, 0xf3 },
                { 0x9c, 0xf5 }, { 0xb0, 0xc3 }, { 0x3c, 0x78 }, { 0x9e, 0x32 },
                { 0x63, 0xbe }, { 0xd2, 0xee }, { 0x94, 0x4b }, { 0x17, 0xcd },
                { 0x2f, 0xef }, { 0xd6, 0x78 }, { 0x83, 0xa2 }, { 0x0f, 0x4e },
                { 0x11, 0x9f }, { 0x60, 0x7d }, { 0x30, 0x0d }, { 0x3f, 0x79 },
                { 0x62, 0x20 }, { 0x66, 0xc7 }, { 0x9d, 0x60 }, { 0x51, 0x8d },
                { 0x28, 0xff }, { 0xfa, 0x58 }, { 0x6b, 0x8c }, { 0xb9, 0x78 },
                { 0x21, 0xa6 }, { 0x89, 0xed }, { 0x9b, 0x59 }, { 0x19, 0x5b },
                { 0x7b, 0xac }, { 0xd0, 0x03 }, { 0x70, 0xb5 }, { 0x2e, 0x12 },
                { 0x8a, 0x35 }, { 0x38, 0x2f }, { 0xdc, 0x9d }, { 0x47, 0xb2 },
                { 0xad, 0x02 }, { 0xa4, 0xd4 }, { 0x56, 0xd9 }, { 0x5f, 0x17 },
                { 0x5a, 0x07 }, { 0xb5, 0x81 }, { 0x3b, 0x02 }, { 0xd3, 0x06 },
                { 0x18, 0xa3 }, { 0x5e, 0x86 }, { 0x74, 0x98 }, { 0x22, 0x7a },
                { 0x96, 0xdd }, { 0xfd, 0x88 }, { 0x55, 0x1b }, { 0xd4, 0x0f },
                { 0x91, 0x3b }, { 0x20, 0x23 }, { 0x5d, 0x62 }, { 0x43, 0xbf },
                { 0xfe, 0x0e }, { 0x27, 0xe5 }, { 0xf5, 0xbc }, { 0x78, 0x51 },
                { 0x82, 0x5a }, { 0x24, 0x33 }, { 0xe7, 0x7d }, { 0x50, 0x2f },
                { 0xd5, 0xa7 }, { 0x1c, 0xd4 }, { 0x26, 0x0d }, { 0xb7, 0x86 },
                { 0xa9, 0x5e }, { 0x8b, 0x47 }, { 0xc1, 0xa2 }, { 0x53, 0xe7 },
                { 0xbe, 0x97 }, { 0xf4, 0x18 }, { 0x7e, 0x2b }, { 0x4b, 0xca },
                { 0x3a, 0x62 }, { 0x9f, 0xcd }, { 0xed, 0x29 }, { 0x7a, 0xaa },
                { 0x40, 0xf4 }, { 0x31, 0x39 }, { 0xac, 0x61 }, { 0x76, 0x9d },
                { 0xae, 0x50 }, { 0x99, 0x34 }, { 0xcb, 0xc5 }, { 0x23, 0x94 },
                { 0xef, 0x47 }, { 0xce, 0x14 }, { 0x46, 0xe6 }, { 0x37, 0xb8 },
                { 0xe0, 0xf0 }, { 0xee, 0x64 }, { 0x16, 0xcf }, { 0x75, 0x8a },
                { 0xa2, 0xeb }, { 0x64, 0xb4 }, { 0xcd, 0x32 }, { 0xba, 0xab },
                { 0x05, 0x16 }, { 0x80, 0x80 }, { 0xb8, 0x22 }, { 0xc8, 0x8b },
                { 0xf8, 0x81 }, { 0x69, 0x83 }, { 0x04, 0xe4 }, { 0xa7, 0x50 },
                { 0xf7, 0xd4 }, { 0x6c, 0xff }, { 0x2d, 0x83 }, { 0xc5, 0xc4 },
                { 0xb4, 0x68 }, { 0xbc, 0xc6 }, { 0x39, 0x32 }, { 0x3d, 0x0d },
                { 0x52, 0xc5 }, { 0x45, 0x10 }, { 0x1b, 0xa3 }, { 0x59, 0x7f },
                { 0x97, 0x53 }, { 0xc7, 0x6b }, { 0x5b, 0xef }, { 0xb1, 0xe1 },
                { 0x42, 0x64 }, { 0xe4, 0x4f }, { 0xfc, 0xa4 }, { 0x98, 0xd6 },
                { 0xd7, 0xe8 }, { 0x8d, 0x26 }, { 0x29, 0x1d }, { 0x81, 0x4f },
                { 0xd8, 0x73 }, { 0x95, 0xcc }, { 0x6a, 0x3a }, { 0xa1, 0x43 }
            };
            // Each entry is a byte and so always a valid row index into the 256-row
            // LightEdCodeTable.
            LEMsg1 = new byte[197] {
                167, 173, 196,  96,  17, 229, 136,  55,  34, 150, 173,  37, 167,
                 45, 237,  15, 237, 158,  81,  47, 167, 173, 196, 166, 225,  86,
                215, 242, 173,  17, 166, 225, 215, 191, 173, 166,  86,  17,  86,
                 55, 150,  96,  55, 175, 173,  15, 104, 191, 173,  17,  75, 166,
                173, 137,  55, 173,  86,  55, 225,  51,  34,  17, 203, 173, 229,
                 94, 225, 124,  34,  17,  96,  96,  55, 124, 173,  17,  75, 166,
                173,  86, 225, 173,  17, 229, 136,  94, 229, 225,  94, 203,  94,
                173,   4, 229,  86,  55, 173,  51, 225, 173,  75, 124, 225,  75,
                119, 173,  86,  55, 225, 166, 124,  86, 215, 137, 173,  94, 173,
                 17,  51, 215, 173,  55, 166, 173,  51,  17, 225,  34, 166, 173,
                 34,  55, 173,  86,  55, 225, 166, 225, 217, 237, 173, 166,  75,
                116, 225,  15, 173,  17,  17,  34, 137, 173,  17,  75, 166, 173,
                137,  55, 173,  51, 166, 225,  96, 225, 229, 173,  17,  75, 166,
                173, 137,  55, 173,  17,  86,  55, 173,  51, 217,  17,  17, 124,
                179,  17, 173,  96,  94,  34, 116,  55,  34, 150, 173,  34, 215,
                 55, 239
            };
            LEMsg2 = new byte[251] {
                151, 250,  86,  55, 225, 166,  94,  96,  34,  55, 137,  86, 225,
                173,  17,  34,  55,  96, 173,  34,  55, 137, 173, 167,  96,  55,
                124, 151,  34,  17, 116,  86, 225,  86,  75,  55, 229, 151, 119,
                119, 119, 167,  17,  17,  51, 140, 173,  86,  55, 225, 166, 225,
                217,  17, 173, 229,  94, 225, 124,  34,  17,  96,  96,  55, 124,
                173,  17,  75, 166, 173,  17,  51,  94,  75, 124,  34, 215, 150,
                173,  55, 166, 173,  17, 217, 225, 124,  17, 217, 173, 215,  55,
                  4, 173, 137, 225, 173,   4, 150, 150,  94,  75, 173,  17, 136,
                173, 217, 229, 215,  55, 119, 173,  17, 119, 173,  37,  17,  51,
                 94, 124, 173,   4,  86,  94, 173,  86,  11, 173, 151, 250, 167,
                 51,  17,  34, 215, 166,  94,  17, 210, 173, 137,  55, 173,  86,
                 55,  51, 225,  34,  94, 150,  96,  55, 175, 167, 173, 124, 225,
                150,  55, 166, 140, 173,  17, 229, 225, 137, 173, 150, 229,  17,
                 75, 173,  17,  75, 166, 173,  17,  17,  51, 173,  17,  51,  94,
                 17, 229, 150, 173,  86,  55, 225, 166, 225, 217, 237, 173, 166,
                 75, 116, 225,  15, 173,  17,  75, 166, 173, 137,  55, 173,  51,
                 86,  55, 225, 166, 124, 225,  34, 166,  51,  17,  34, 173,  17,
                 75, 166, 173,  86,  55, 173,  86,  55, 225, 166,  94,  96,  34,
                 55, 137,  86, 225, 173,  17,  34,  55,  96, 173,  34,  55, 210,
                173, 151, 174, 167
            };
            HaarCoefficients = new double[] { 0.7071067811865476, 0.7071067811865476 };
            Db2Coefficients = new double[]
            {
                0.48296291314453416, 0.8365163037378079, 0.2241438680420134,
                -0.12940952255126037
            };
            Db3Coefficients = new double[]
            {
                0.33267055295008263, 0.8068915093110925, 0.45987750211849154,
                -0.13501102001025458, -0.08544127388202666, 0.03522629188570953
            };
            // The order matters only for the first initialization: each listed unit's static
            // constructor is finished before the next one starts and before ReserveWaveletUnit is
            // called.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BelsaRel.Units.BelsaRel).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GARLETOR_univconst.Units.GARLETOR_univconst).TypeHandle);
            // Called last, after every dependency above is initialized.
            ReserveWaveletUnit();
        }

        /// <summary>
        /// Walks LEMsg1 from its last byte down to its first. For each byte b it appends the char
        /// of LightEdCodeTable[b, 0]. It then appends RName unchanged and walks LEMsg2 backwards
        /// the same way. The result always has 197 + RName.Length + 251 characters. A null RName
        /// adds nothing, because string concatenation treats null as empty.
        /// </summary>
        internal static string GetLightEdMsg(string RName) {
            int I;
            string Result;
            Result = "";
            // Starting at the array length and reading I - 1 covers indexes 196 down to 0; the
            // do-while body runs before its test, so the start value must be at least 1.
            I = 197;
            do {
                Result += ((char)(LightEdCodeTable[LEMsg1[I - 1], 0])).ToString();
                I--;
            } while (!(I == 0));
            // RName sits between the two mapped runs, so the first 197 and last 251 characters
            // never depend on it.
            Result += RName;
            // Same backward walk over LEMsg2, reading indexes 250 down to 0.
            I = 251;
            do {
                Result += ((char)(LightEdCodeTable[LEMsg2[I - 1], 0])).ToString();
                I--;
            } while (!(I == 0));
            return Result;
        }

        /// <summary>
        /// Calling this from outside first triggers the static constructor if it has not yet run,
        /// which initializes the tables and all listed units.
        /// </summary>
        public static void ReserveWaveletUnit() {
        }

        /// <summary>
        /// Declares one private static field of each of ERalleFenError, TWLSigExtMode and
        /// TWaveletFamily; the fields are only declared here and are never assigned.
        /// </summary>
        private static class WaveletTypeHolder {
            private static ERalleFenError ERalleFenError;
            private static TWLSigExtMode TWLSigExtMode;
            private static TWaveletFamily TWaveletFamily;
        }
    }
}
