/*
 * Picks ticks for an axis from LowVal to HighVal. Distance becomes 1, 2 or 5 times a power of ten
 * near |HighVal-LowVal|/Ntick, with the sign of the range. LowTick becomes the first tick not
 * short of LowVal, with 0.001 of a spacing allowed. Divi is set to 4 or 5, or to 1 or 5 when Ntick
 * is 0.
 */
using System;

namespace GarveVan.Units
{
    public sealed partial class GarveVan
    {
        // ln 10, log10 2 and log10 5, for CalcScalePars.
        private const double np = 2.302585092994046;
        private const double nq = 0.3010299956639812;
        private const double ns = 0.6989700043360189;

        /// <summary>The sign of x: -1, 0 or 1.</summary>
        public static int Signum(double x) => Math.Sign(x);

	public static void CalcScalePars(int Ntick, [Borland.Delphi.Extended] double LowVal, [Borland.Delphi.Extended] double HighVal, [Borland.Delphi.Extended] ref double LowTick, [Borland.Delphi.Extended] ref double Distance, ref ushort Divi) {
		int sgn;
		// An empty range gives spacing 0 and LowTick = LowVal.
		if (HighVal == LowVal) {
			LowTick = LowVal;
			Distance = 0.0;
			Divi = 1;
		} else {
			if (HighVal > LowVal) {
				sgn = 1;
			} else {
				sgn = -1;
			}
			if (Ntick == 0) {
				Distance = 1.0;
				LowTick = System.Math.Truncate(LowVal) - 1.0;
				while ((double)sgn * (LowVal - LowTick) > 0.001 * System.Math.Abs(Distance)) {
					LowTick += Distance;
				}
				if (System.Math.Abs(HighVal - LowVal) > 10.0) {
					Divi = 1;
				} else {
					Divi = 5;
				}
			} else {
				double diff;
				double pwr1;
				pwr1 = System.Math.Log(System.Math.Abs(HighVal - LowVal) / (double)Ntick) / np;
				diff = pwr1 - System.Math.Truncate(pwr1);
				if (System.Math.Abs(diff) < 1.0e-10 || System.Math.Abs(diff) > 0.9999999999) {
					diff = 0.0;
					pwr1 = System.Math.Round(pwr1);
				}
				// For a negative log, stepping down one and adding 1 to the fraction puts the
				// fraction in [0,1). Example: log10 0.3 = -0.523 becomes -1 plus 0.477, so the
				// spacing is 0.2.
				if (pwr1 < 0.0 && diff != 0.0) {
					pwr1 = pwr1 - 1.0;
				}
				if (diff < 0.0) {
					diff += 1.0;
				}
				// Example: 0 to 37 with Ntick 5 gives log10 7.4 = 0.869. That fraction is at least
				// log10 5, so Distance is 5 and Divi is 5. LowTick starts at -5 and steps to 0.
				if (diff < nq + 1.0e-10) {
					pwr1 = System.Math.Truncate(pwr1);
					Divi = 5;
				}
				if (diff < ns + 1.0e-10 && diff >= nq + 1.0e-10) {
					pwr1 = System.Math.Truncate(pwr1) + nq;
					Divi = 4;
				}
				if (diff >= ns + 1.0e-10) {
					pwr1 = System.Math.Truncate(pwr1) + ns;
					Divi = 5;
				}
				Distance = (double)sgn * System.Math.Exp(pwr1 * np);
				LowTick = Distance * (System.Math.Truncate(LowVal / Distance) - 1.0);
				while ((double)sgn * (LowVal - LowTick) > 0.001 * System.Math.Abs(Distance)) {
					LowTick += Distance;
				}
			}
		}
	}
    }
}
