using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace GarreTia.Units
{
    /// <summary>
    /// Static helpers over the TComplex and TComplexPolar value types. Every arithmetic result goes
    /// through CheckFinite, so NaN or infinity raises an exception instead of spreading into later
    /// results.
    /// </summary>
    public sealed class GarreTia
    {
        /// <summary>
        /// Return version info and light-ed info
        /// </summary>
        public const string SDLVersionInfo = "complex_r970_lighted";

        /// <summary>
        /// Version type info.
        /// 
        /// <para>
        /// Set this const to false if software is licenced without <b>any</b> limitations.
        /// </para>
        /// <para>
        /// Set this const to true if software has some limitations (some algorithms are restricted)
        /// </para>
        /// </summary>
        public const bool IsLightEd = true;

        /// <summary>
        /// Version release info
        /// </summary>
        public const ushort release = 970;

        /// <summary>
        /// Complex constant: 0 + 0*i
        /// </summary>
        public static TComplex COMPLEX_0;

        /// <summary>
        /// Complex constant: 1 + 0*i
        /// </summary>
        public static TComplex COMPLEX_1;

        /// <summary>
        /// Near-zero value
        /// </summary>
        public static double CpxNearZero;

        /// <summary>
        /// Inicialization of class data
        /// </summary>
        static GarreTia()
        {
            // Reusing one struct for both constants is fine because each assignment to a static
            // field copies the value.
            TComplex constant;

            constant.re = 0;
            constant.im = 0;
            COMPLEX_0 = constant;

            constant.re = 1;
            constant.im = 0;
            COMPLEX_1 = constant;

            // The dependent unit class constructors are forced to run here, after the two
            // constants are set and before InitNearZero, so their initialization has happened by
            // the time this class is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BelsaRel.Units.BelsaRel).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);

            // Must stay last. Until it runs, CpxNearZero is 0, and then the near-zero tests can
            // only succeed for exact zero.
            InitNearZero();
        }

        /// <summary>
        /// Throws an overflow exception if the value is not a finite number
        /// </summary>
        private static double CheckFinite(double value)
        {
            // Overflow to infinity, and undefined results such as 0/0 or infinity minus infinity,
            // all become an OverflowException here. Finite values, including subnormals and
            // negative zero, pass through unchanged.
            if (double.IsNaN(value) || double.IsInfinity(value))
                throw new OverflowException();

            return value;
        }

        /// <summary>
        /// Given two reals, return `TComplex` `re`+`im`i
        /// </summary>
        public static TComplex Cpx([In][Extended] double real, [In][Extended] double imag)
        {
            TComplex tempResult;

            // No finiteness check here, so NaN or infinite parts are stored as given. They fail
            // only later, in the operations that check their results.
            tempResult.re = real;
            tempResult.im = imag;

            return tempResult;
        }

        /// <summary>
        /// Absolute value of complex
        /// </summary>
        [return: Extended]
        public static double CpxAbs([In] TComplex z)
        {
            double tempResult;

            // The sum of squares is checked before the root. A component above about 1.3e154 makes
            // its square overflow and throws, even though the true modulus would be finite.
            // Example: 3+4i gives sqrt(9+16) = 5.
            tempResult = Math.Sqrt(CheckFinite(z.re * z.re + z.im * z.im));

            return tempResult;
        }

        /// <summary>
        /// Absolute value squared
        /// </summary>
        [return: Extended]
        public static double CpxAbsSqr([In] TComplex z)
        {
            double tempResult;

            // Same overflow range as CpxAbs, but with no root. Example: 3+4i gives 25.
            tempResult = CheckFinite(z.re * z.re + z.im * z.im);

            return tempResult;
        }

        /// <summary>
        /// Addition of two complex numbers
        /// </summary>
        public static TComplex CpxAdd([In] TComplex z1, [In] TComplex z2)
        {
            TComplex tempResult;

            // Each part is checked on its own, so an overflow in either part throws before the
            // result is returned.
            tempResult.re = CheckFinite(z1.re + z2.re);
            tempResult.im = CheckFinite(z1.im + z2.im);

            return tempResult;
        }

        /// <summary>
        /// Complex conjugate
        /// </summary>
        public static TComplex CpxConj([In] TComplex z)
        {
            TComplex tempResult;

            // The real part is copied without a check, so a non-finite real part passes through.
            // Only the negated imaginary part is checked.
            tempResult.re = z.re;
            tempResult.im = CheckFinite(-z.im);

            return tempResult;
        }

        /// <summary>
        /// Negation of a complex
        /// </summary>
        public static TComplex CpxNeg([In] TComplex z)
        {
            TComplex tempResult;

            // Negation cannot overflow a finite double. The check only rejects inputs that were
            // already NaN or infinite.
            tempResult.re = CheckFinite(-z.re);
            tempResult.im = CheckFinite(-z.im);

            return tempResult;
        }

        /// <summary>
        /// Subtraction of complex numbers
        /// </summary>
        public static TComplex CpxSub([In] TComplex z1, [In] TComplex z2)
        {
            TComplex tempResult;

            // Example: (5+3i) - (2+7i) = 3-4i.
            tempResult.re = CheckFinite(z1.re - z2.re);
            tempResult.im = CheckFinite(z1.im - z2.im);

            return tempResult;
        }

        /// <summary>
        /// Check for near-equality. Return `true` if `Abs(z1.re-z2.re) < GarreTia.NearZero` and `Abs(z1.im-z2.im) < GarreTia.CpxNearZero`
        /// </summary>
        public static bool CpxIsNearEqual(TComplex z1, TComplex z2)
        {
            bool tempResult = default;

            // Both strict comparisons must hold, so differences equal to CpxNearZero count as not
            // equal. A difference that overflows, such as 1e308 - (-1e308), throws instead of
            // returning false.
            if (Math.Abs(CheckFinite(z1.re - z2.re)) < CpxNearZero && Math.Abs(CheckFinite(z1.im - z2.im)) < CpxNearZero)
                tempResult = true;

            return tempResult;
        }

        /// <summary>
        /// Check for (exact) equality
        /// </summary>
        public static bool CpxIsEqual(TComplex z1, TComplex z2)
        {
            bool tempResult;

            // Exact bitwise-value comparison with no tolerance. A NaN part never compares equal,
            // and 0 equals -0.
            if (z1.re == z2.re && z1.im == z2.im)
                tempResult = true;
            else
                tempResult = false;
            

            return tempResult;
        }

        /// <summary>
        /// Check for zero-ness. Return true if `z` is zero to within Complex.NearZero.
        /// </summary>
        public static bool CpxIsZero(TComplex z)
        {
            bool tempResult;
            // z is a by-value copy, so zeroing its parts here never changes the caller's value.
            // The check throws on NaN or infinite parts before comparing.
            if (CheckFinite(Math.Abs(z.re)) < CpxNearZero) z.re = 0;
            if (CheckFinite(Math.Abs(z.im)) < CpxNearZero) z.im = 0;

            // The float literals widen to 0.0 doubles, so this is an ordinary exact-zero test on
            // the possibly snapped parts.
            if (z.re == 0f && z.im == 0f)
                tempResult = true;
            else
                tempResult = false;

            return tempResult;
        }

        /// <summary>
        /// Complex multiplication
        /// </summary>
        public static TComplex CpxMult([In] TComplex z1, [In] TComplex z2)
        {
            TComplex tempResult;

            // (a+bi)(c+di) = (ac-bd) + (ad+bc)i. Example: (1+2i)(3+4i) = (3-8) + (4+6)i = -5+10i.
            tempResult.re = CheckFinite((z1.re * z2.re) - (z1.im * z2.im));
            tempResult.im = CheckFinite((z1.re * z2.im) + (z1.im * z2.re));

            return tempResult;
        }

        /// <summary>
        /// Complex divide. Division by zero is caught by the floating point exception handler.
        /// </summary>
        public static TComplex CpxDiv([In] TComplex z1, [In] TComplex z2)
        {
            double denom;
            TComplex result;

            try
            {
                // A zero divisor gives 0/0 (NaN) or x/0 (infinity) on the next lines, which
                // CheckFinite turns into an exception. No explicit zero test is needed.
                denom = CheckFinite((z2.re * z2.re) + (z2.im * z2.im));
                // Multiplies by the conjugate of z2 and divides by |z2|^2. Example: (1+2i)/(3+4i):
                // denom 25, re (3+8)/25 = 0.44.
                result.re = CheckFinite(((z1.re * z2.re) + (z1.im * z2.im)) / denom);
                // Continuing the example: im (2*3 - 1*4)/25 = 0.08, so the result is 0.44+0.08i.
                result.im = CheckFinite(((z1.im * z2.re) - (z1.re * z2.im)) / denom);
            }
            catch (Exception)
            {
                // Every exception from the block ends up here, including an overflow in denom from
                // a large finite divisor, and is reported with this same message.
                throw new EGarreTiaError("CpxDiv: division by zero");
            }

            return result;
        }

        /// <summary>
        /// Convert `TComplex` to `TComplexPolar`
        /// </summary>
        public static TComplexPolar ConvertRectToPolar([In] TComplex z)
        {
            TComplexPolar tempResult;

            // The modulus uses CpxAbs, so its overflow rule applies here too.
            tempResult.r = CpxAbs(z);
            // The angle comes from the Math unit's ArcTan2 and is not checked for finiteness.
            // Example: 3+4i gives r 5, phi about 0.9273.
            tempResult.phi = Borland.Vcl.Units.Math.ArcTan2(z.im, z.re);

            return tempResult;
        }

        /// <summary>
        /// Convert `TComplexPolar` to `TComplex`
        /// </summary>
        public static TComplex ConvertPolarToRect([In] TComplexPolar z)
        {
            TComplex tempResult;

            // A finite r and phi always give a finite product, so the checks reject only
            // non-finite inputs. Example: r 2, phi 0 gives 2+0i.
            tempResult.re = CheckFinite(z.r * Borland.Delphi.Units.System.Cos(z.phi));
            tempResult.im = CheckFinite(z.r * Borland.Delphi.Units.System.Sin(z.phi));

            return tempResult;
        }

        /// <summary>
        /// Set global initialization
        /// </summary>
        public static void InitNearZero()
        {
            // The tolerance used by CpxIsNearEqual and CpxIsZero. It is public, so callers can
            // change it, and calling this method again restores 1e-15.
            CpxNearZero = 1e-15;
        }

    }
}
