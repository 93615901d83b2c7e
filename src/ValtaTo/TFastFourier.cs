/*
 * Computes discrete Fourier spectra of up to 1024 complex points in place and derives power,
 * magnitude, phase, Fourier-series coefficients, RMS and extreme values from the result, all
 * packaged as a VCL-style component. Samples are stored interleaved in FData, real then imaginary
 * for each point. The RealSpec indexer and the ImagSpec and WgtFunction accessors count points
 * from 1, while the spectrum readers count lines from 0 up to SpectrumSize/2. Transform multiplies
 * every point by the chosen weighting window and then runs DoFFT forward; InverseTransform runs
 * DoFFT backward, which divides by the point count. Any data write, resize or transform clears
 * MaxValuesValid, and the next max or min read recomputes all six extremes together in
 * CalcMaxValues. The remaining members forward component naming, ownership, streaming and
 * class-reference calls to the Borland helper classes.
 */
using Borland.Delphi;
using Borland.Vcl;
using ValtaTo.Units;
using BelsaRel;
using GARLETOR_univconst;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ValtaTo
{
	[Borland.Delphi.TUnitName("ValtaTo")]
	public partial class TFastFourier : System.ComponentModel.Component, System.IDisposable, Borland.Vcl.IVclComponent, Borland.Vcl.IVclPersistent
	{
		// fields
		private double[] FData, FUserWgt;
		/// <summary>
		/// Number of complex points. FData holds twice this many doubles: point p, counted from 1,
		/// has its real part at FData[2p−2] and its imaginary part at FData[2p−1]. FUserWgt holds
		/// one weight per point.
		/// </summary>
		private int FNumData;
		private TFastFourierWgtWin FWgtWin;
		/// <summary>
		/// Tells whether the six cached extremes below still match FData. Every mutator sets it
		/// false, and the GetMax/GetMin readers rebuild all six through CalcMaxValues on demand.
		/// </summary>
		private bool MaxValuesValid;
		private double FMaxPower, FMaxMagni, FMaxReal, FMaxImag, FMinReal, FMinImag;
		private bool Disposed_;

		/// <summary>
		/// True unless the value is NaN or either infinity.
		/// </summary>
		private static bool IsFinite(double value)
		{
			return !double.IsNaN(value) && !double.IsInfinity(value);
		}

		/// <summary>
		/// Passes a finite value through and turns NaN or infinity into OverflowException, so DoFFT
		/// and the windows stop at the first bad value instead of spreading it through the array.
		/// </summary>
		private static double CheckFinite(double value)
		{
			if (!IsFinite(value))
			{
				throw (new System.OverflowException());
			}
			return value;
		}

		/// <summary>
		/// Returns a new array of the requested size that holds the leading elements of source. A
		/// longer source is cut, a shorter or null source leaves the tail zero, and a negative
		/// length yields an empty array. E.g. a 4-element source with length 6 gives 4 copied
		/// values followed by 2 zeros.
		/// </summary>
		private static double[] SetLength(double[] source, int length)
		{
			double[] result = new double[length < 0 ? 0 : length];
			if (length > 0 && source != null)
			{
				int count = source.Length > length ? length : source.Length;
				if (count > 0)
				{
					System.Array.Copy(source, result, count);
				}
			}
			return result;
		}

		/// <summary>
		/// Reads the real part of point ix, counted from 1. An ix outside 1..FNumData, or a missing
		/// array, gives 0 rather than an exception.
		/// </summary>
		internal double GetRealVal(int ix)
		{
			double result;
			if (FData != null && ix >= 1 && ix <= FNumData)
			{
				result = FData[2 * ix - 2];
				return result;
			}
			result = 0.0;
			return result;
		}
		/// <summary>
		/// Writes the real part of point ix, counted from 1, and drops the cached extremes. An
		/// index out of range is ignored silently.
		/// </summary>
		internal void SetRealVal(int ix, double v)
		{
			if (FData != null && ix >= 1 && ix <= FNumData)
			{
				FData[2 * ix - 2] = v;
				MaxValuesValid = false;
			}
		}
		/// <summary>
		/// Imaginary counterpart of GetRealVal; it reads the odd slot 2·ix−1.
		/// </summary>
		internal double GetImagVal(int ix)
		{
			double result;
			if (FData != null && ix >= 1 && ix <= FNumData)
			{
				result = FData[2 * ix - 1];
				return result;
			}
			result = 0.0;
			return result;
		}
		/// <summary>
		/// Imaginary counterpart of SetRealVal; it also invalidates the extremes.
		/// </summary>
		internal void SetImagVal(int ix, double v)
		{
			if (FData != null && ix >= 1 && ix <= FNumData)
			{
				FData[2 * ix - 1] = v;
				MaxValuesValid = false;
			}
		}
		/// <summary>
		/// Reads the user weight for point ix, counted from 1, or 0 if ix is out of range. The
		/// weights only affect data when WeightingWindow is fwUserDef.
		/// </summary>
		internal double GetWgtVal(int ix)
		{
			double result;
			if (FUserWgt != null && ix >= 1 && ix <= FNumData)
			{
				result = FUserWgt[ix - 1];
				return result;
			}
			result = 0.0;
			return result;
		}
		/// <summary>
		/// Stores a user weight. The cached extremes stay valid because weights reach FData only
		/// during Transform.
		/// </summary>
		internal void SetWgtVal(int ix, double v)
		{
			if (FUserWgt != null && ix >= 1 && ix <= FNumData)
			{
				FUserWgt[ix - 1] = v;
			}
		}
		/// <summary>
		/// Resizes both buffers to ndata points. A size above 1024 raises ESDLError. A smaller size
		/// must have exactly one set bit among its low 24 bits, so 256 passes while 0 and 384 raise
		/// EValtaToError. Both arrays come back zeroed: the old samples are lost and every user
		/// weight becomes 0, unlike the 1.0 the constructor sets.
		/// </summary>
		internal void SetNumData(int ndata)
		{
			if (FData != null)
			{
				int num;
				if (ndata <= 1024)
				{
					int i = ndata;
					int bitCount = 0;
					// Counts the set bits in the low 24 bits of ndata; a power of two has exactly
					// one.
					for (int j = 24; j > 0; j--)
					{
						if ((i & 1) == 1)
						{
							bitCount++;
						}
						i >>= 1;
					}
					if (bitCount != 1)
					{
						throw new EValtaToError("Component \"" + get_Name() + "\": data length must be power of 2");
					}
					try
					{
						// The resize keeps the old prefix, but the loop below then overwrites
						// every slot with 0.
						this.FData = SetLength(this.FData, 2 * ndata);
						this.FNumData = ndata;
						num = 1;
						for (int j = 2 * this.FNumData; j >= num; j--)
						{
							this.FData[j - 1] = 0.0;
						}
					}
					catch (Exception ex)
					{
						object ex2 = ex;
						if (ex2 is RuntimeWrappedException)
						{
							ex2 = ((RuntimeWrappedException)ex2).WrappedException;
						}
						Borland.Delphi.Units.System.ExceptAddr = ex2;
						throw new EValtaToError("Component \"" + get_Name() + "\": not enough memory on heap");
					}
					try
					{
						// This runs after FNumData has already been updated, so if this allocation
						// fails FData keeps the new size while FUserWgt keeps its old one.
						this.FUserWgt = SetLength(this.FUserWgt, this.FNumData);
						num = 1;
						for (int j = this.FNumData; j >= num; j--)
						{
							this.FUserWgt[j - 1] = 0.0;
						}
					}
					catch (Exception ex3)
					{
						object ex4 = ex3;
						if (ex4 is RuntimeWrappedException)
						{
							ex4 = ((RuntimeWrappedException)ex4).WrappedException;
						}
						Borland.Delphi.Units.System.ExceptAddr = ex4;
						throw new EValtaToError("Component \"" + get_Name() + "\": not enough memory on heap");
					}
				}
				else
				{
					throw new BelsaRel.ESDLError(ValtaTo.Units.ValtaTo.GetLightEdMsg("TFastFourier.SpectrumSize"));
				}
				// Reached only after both allocations have succeeded.
				this.MaxValuesValid = false;
			}
		}
		/// <summary>
		/// Stores the window used by the next Transform. Existing data is not touched, so the
		/// extremes stay valid.
		/// </summary>
		internal void SetWgtWin(TFastFourierWgtWin ww)
		{
			if (FData != null)
			{
				FWgtWin = ww;
			}
		}
		/// <summary>
		/// Returns the one-sided power of line ix, in the range 0..FNumData/2. Lines between 0 and
		/// N/2 add the energy of the mirrored negative-frequency bin N-ix; bin 0 and the Nyquist
		/// bin N/2 (its own mirror) stand alone. The sum is divided by N. An index out of range
		/// returns 0.
		/// </summary>
		internal double GetPowerSpec(int ix)
		{
			double num = 0.0;
			double result;
			if (FData != null && ix >= 0 && ix <= FNumData / 2)
			{
				if (ix == 0 || 2 * ix == FNumData)
				{
					num = this.FData[2 * ix] * this.FData[2 * ix] + this.FData[2 * ix + 1] * this.FData[2 * ix + 1];
					if (!IsFinite(num))
					{
						throw (new System.OverflowException());
					}
				}
				else
				{
					num = this.FData[2 * ix] * this.FData[2 * ix] + this.FData[2 * ix + 1] * this.FData[2 * ix + 1] + this.FData[2 * (FNumData - ix + 1) - 2] * this.FData[2 * (FNumData - ix + 1) - 2] + this.FData[2 * (FNumData - ix + 1) - 1] * this.FData[2 * (FNumData - ix + 1) - 1];
					if (!IsFinite(num))
					{
						throw (new System.OverflowException());
					}
				}
			}
			// An index out of range leaves num at 0, so the result is 0/N = 0.
			result = num / FNumData;
			if (!IsFinite(result))
			{
				throw (new System.OverflowException());
			}
			return result;
		}
		/// <summary>
		/// Magnitude of line ix, taken as |X[ix] + conj(X[N-ix])| / N (|X[ix]| / N for line 0 and
		/// the Nyquist line N/2, which is its own mirror). This combines positive and negative
		/// frequencies as a real-signal amplitude would, and returns 0 outside 0..N/2.
		/// </summary>
		internal double GetMagnitude(int ix)
		{
			double num = 0.0;
			double result;
			if (FData != null)
			{
				if (ix == 0 || 2 * ix == FNumData)
				{
					num = this.FData[2 * ix] * this.FData[2 * ix] + this.FData[2 * ix + 1] * this.FData[2 * ix + 1];
					if (!IsFinite(num))
					{
						throw (new System.OverflowException());
					}
					num = Borland.Delphi.Units.System.Sqrt(num);
				}
				else if (ix >= 1 && ix <= FNumData / 2)
				{
					// For a purely real input, X[N−ix] is the conjugate of X[ix]. The real sum
					// then doubles Re X[ix] and the imaginary difference doubles Im X[ix], so the
					// result is 2·|X[ix]|/N.
					num = (this.FData[2 * ix] + this.FData[2 * (FNumData - ix + 1) - 2]) * (this.FData[2 * ix] + this.FData[2 * (FNumData - ix + 1) - 2]) + (this.FData[2 * ix + 1] - this.FData[2 * (FNumData - ix + 1) - 1]) * (this.FData[2 * ix + 1] - this.FData[2 * (FNumData - ix + 1) - 1]);
					if (!IsFinite(num))
					{
						throw (new System.OverflowException());
					}
					num = Borland.Delphi.Units.System.Sqrt(num);
				}
			}
			result = num / FNumData;
			if (!IsFinite(result))
			{
				throw (new System.OverflowException());
			}
			return result;
		}
		/// <summary>
		/// Sine coefficient of harmonic n: after the shift to n+1, it returns (Im X[n] − Im X[N−n])
		/// / N for n in 1..N/2. Harmonic 0 and values outside that range give 0. At n = N/2 the
		/// slot and its mirror coincide, so the result is also 0.
		/// </summary>
		internal double GetFSerSin(int n)
		{
			double num = 0.0;
			double result;
			if (FData != null)
			{
				// Shifts n to a point index counted from 1, so FData[2n−1] is the imaginary slot
				// of line n−1, which is the harmonic that was requested.
				n++;
				if (n >= 2 && n <= FNumData / 2 + 1)
				{
					num = this.FData[2 * n - 1] - this.FData[2 * (FNumData - n + 1) + 1];
					if (!IsFinite(num))
					{
						throw (new System.OverflowException());
					}
				}
			}
			result = num / FNumData;
			if (!IsFinite(result))
			{
				throw (new System.OverflowException());
			}
			return result;
		}
		/// <summary>
		/// Cosine coefficient of harmonic n, computed as (Re X[n] + Re X[N-n]) / N. Harmonic 0 and
		/// the Nyquist harmonic N/2 (its own mirror) use Re X[n] alone. Values out of range give 0.
		/// </summary>
		internal double GetFSerCos(int n)
		{
			double num = 0.0;
			double result;
			if (FData != null)
			{
				n++;
				// After the shift, n == 1 selects harmonic 0 and 2(n−1) == N selects the Nyquist
				// harmonic.
				if (n == 1 || 2 * (n - 1) == FNumData)
				{
					num = this.FData[2 * n - 2];
				}
				else if (n >= 2 && n <= FNumData / 2 + 1)
				{
					num = this.FData[2 * n - 2] + this.FData[2 * (FNumData - n + 2) - 2];
					if (!IsFinite(num))
					{
						throw (new System.OverflowException());
					}
				}
			}
			result = num / FNumData;
			if (!IsFinite(result))
			{
				throw (new System.OverflowException());
			}
			return result;
		}
		internal double GetPhase(int ix)
		{
			double result = 0.0;
			if (FData != null && ix >= 1 && ix <= FNumData / 2)
			{
				if (this.FData[2 * ix] != 0f)
				{
					double quotient = this.FData[2 * ix + 1] / this.FData[2 * ix];
					if (!IsFinite(quotient))
					{
						throw (new System.OverflowException());
					}
					result = Borland.Delphi.Units.System.ArcTan(quotient);
				}
				else if (this.FData[2 * ix + 1] > 0f)
				{
					result = 1.5707963267948966;
				}
				else
				{
					result = -1.5707963267948966;
				}
			}
			return result;
		}
		/// <summary>
		/// Returns the largest one-sided power, first rebuilding all six cached extremes if any
		/// data changed since the last build. The five readers below follow the same pattern and
		/// share the single flag.
		/// </summary>
		internal double GetMaxPower()
		{
			double result;
			if (!MaxValuesValid)
			{
				CalcMaxValues();
				MaxValuesValid = true;
			}
			result = FMaxPower;
			return result;
		}
		internal double GetMaxMagni()
		{
			double result;
			if (!MaxValuesValid)
			{
				CalcMaxValues();
				MaxValuesValid = true;
			}
			result = FMaxMagni;
			return result;
		}
		internal double GetMaxReal()
		{
			double result;
			if (!MaxValuesValid)
			{
				CalcMaxValues();
				MaxValuesValid = true;
			}
			result = FMaxReal;
			return result;
		}
		internal double GetMaxImag()
		{
			double result;
			if (!MaxValuesValid)
			{
				CalcMaxValues();
				MaxValuesValid = true;
			}
			result = FMaxImag;
			return result;
		}
		internal double GetMinReal()
		{
			double result;
			if (!MaxValuesValid)
			{
				CalcMaxValues();
				MaxValuesValid = true;
			}
			result = FMinReal;
			return result;
		}
		internal double GetMinImag()
		{
			double result;
			if (!MaxValuesValid)
			{
				CalcMaxValues();
				MaxValuesValid = true;
			}
			result = FMinImag;
			return result;
		}
		/// <summary>
		/// Runs an in-place radix-2 complex FFT over FData, first reordering points by bit-reversed
		/// index and then applying butterfly stages of doubling span. isign = 1 (from Transform)
		/// uses the kernel e^{+2πi·jk/N} without scaling. A negative isign uses the opposite sign
		/// and divides by N, so the two directions undo each other.
		/// </summary>
		internal void DoFFT(int isign)
		{
			// rev walks the bit-reversed position of pos in interleaved (odd, 1-based) index
			// form. Swapping only when rev > ix exchanges each pair once rather than twice.
			int rev = 1;
			double tempr;
			for (int pos = 1; pos <= FNumData; pos++)
			{
				int ix = 2 * pos - 1;
				if (rev > ix)
				{
					tempr = FData[rev - 1];
					FData[rev - 1] = FData[ix - 1];
					FData[ix - 1] = tempr;
					tempr = FData[rev];
					FData[rev] = FData[ix];
					FData[ix] = tempr;
				}
				// Advances rev, a bit-reversed counter. bit starts at N doubles, the top point
				// bit. The loop clears set bits from the top, and the step after it sets the first
				// clear one. Traced for N = 4, rev runs 1, 5, 3, 7, so only points 2 and 3 swap.
				int bit = FNumData;
				while (bit >= 2 && rev > bit)
				{
					rev -= bit;
					bit /= 2;
				}
				rev += bit;
			}
			int k;
			int stride;
			// k is the span, in doubles, of one half of a butterfly. It is 2 (single points) on
			// the first stage and doubles until it reaches the full 2N. For N = 4 there are two
			// stages, with k = 2 and k = 4.
			for (k = 2; 2 * FNumData > k; k = stride)
			{
				stride = 2 * k;
				// wpr = −2·sin²(θ/2) = cos θ − 1 and wpi = sin θ. The update below uses them to
				// multiply w by e^{iθ} without calling Cos for each twiddle.
				double theta = CheckFinite(6.283185307179586 * (double)isign / (double)k);
				double halfSin = Borland.Delphi.Units.System.Sin(CheckFinite(0.5 * theta));
				double wpr = CheckFinite(-2.0 * (halfSin * halfSin));
				double wpi = Borland.Delphi.Units.System.Sin(theta);
				double wr = 1.0;
				double wi = 0.0;
				// m walks the k/2 distinct twiddles of this stage. Each twiddle serves every
				// butterfly whose upper element sits at first + i·stride.
				for (int m = 1; m <= k / 2; m++)
				{
					int first = 2 * m - 1;
					// Visits every butterfly that uses the current twiddle. upper and lower are
					// 1-based odd indices of the upper and lower elements, k doubles apart.
					for (int i = 0; i <= (2 * FNumData - first) / stride; i++)
					{
						int upper = first + i * stride;
						int lower = upper + k;
						// Complex multiply of twiddle (wr + i*wi) by the lower element. The
						// later writes overwrite the upper element only after the lower one has
						// been computed from it.
						tempr = CheckFinite(wr * this.FData[lower - 1] - wi * this.FData[lower]);
						double tempi = CheckFinite(wr * this.FData[lower] + wi * this.FData[lower - 1]);
						this.FData[lower - 1] = CheckFinite(this.FData[upper - 1] - tempr);
						this.FData[lower] = CheckFinite(this.FData[upper] - tempi);
						this.FData[upper - 1] = CheckFinite(this.FData[upper - 1] + tempr);
						this.FData[upper] = CheckFinite(this.FData[upper] + tempi);
					}
					// Rotates the twiddle by θ: w ← w + w·(wpr + i·wpi).
					tempr = wr;
					wr = CheckFinite(wr * wpr - wi * wpi + wr);
					wi = CheckFinite(wi * wpr + tempr * wpi + wi);
				}
			}
			// Only the inverse pass scales by 1/N, so Transform followed by InverseTransform
			// restores the weighted input.
			if (isign < 0)
			{
				for (int j = 1; j <= FNumData; j++)
				{
					this.FData[2 * j - 2] = CheckFinite(this.FData[2 * j - 2] / FNumData);
					this.FData[2 * j - 1] = CheckFinite(this.FData[2 * j - 1] / FNumData);
				}
			}
			MaxValuesValid = false;
		}
		internal void CalcMaxValues()
		{
			FMaxPower = 0.0;
			FMaxMagni = 0.0;
			// Starts the maxima and minima at opposite ends of the range so that the first point
			// replaces them.
			FMaxReal = IsFinite(-GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble) ? (-GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble) : throw (new System.OverflowException());
			FMaxImag = IsFinite(-GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble) ? (-GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble) : throw (new System.OverflowException());
			FMinReal = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
			FMinImag = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
			int lowest = 1;
			for (int i = FNumData; i >= lowest; i--)
			{
				if (FData[2 * i - 1] > FMaxImag)
				{
					FMaxImag = FData[2 * i - 1];
				}
				if (FData[2 * i - 2] > FMaxReal)
				{
					FMaxReal = FData[2 * i - 2];
				}
				if (FData[2 * i - 1] < FMinImag)
				{
					FMinImag = FData[2 * i - 1];
				}
				if (FData[2 * i - 2] < FMinReal)
				{
					FMinReal = FData[2 * i - 2];
				}
			}
			FMaxPower = 0.0;
			int firstLine = 2;
			lowest = firstLine;
			int lastPowerLine = FNumData / 2 + 1;
			for (int j = lastPowerLine; j >= lowest; j--)
			{
				double power = this.FData[2 * j - 2] * this.FData[2 * j - 2] + this.FData[2 * j - 1] * this.FData[2 * j - 1] + this.FData[2 * (FNumData - j + 2) - 2] * this.FData[2 * (FNumData - j + 2) - 2] + this.FData[2 * (FNumData - j + 2) - 1] * this.FData[2 * (FNumData - j + 2) - 1];
				// The Nyquist line (j - 1 = N/2) is its own mirror: its energy counts once.
				if (2 * (j - 1) == FNumData)
				{
					power /= 2;
				}
				if (!IsFinite(power))
				{
					throw (new System.OverflowException());
				}
				if (power > FMaxPower)
				{
					FMaxPower = power;
				}
			}
			// The maximum is found on raw sums and divided by N only once at the end; the division
			// does not change which line wins.
			FMaxPower = CheckFinite(FMaxPower / FNumData);
			FMaxMagni = 0.0;
			lowest = (firstLine = 2);
			int lastMagnitudeLine = FNumData / 2 + 1;
			for (int j = lastMagnitudeLine; j >= lowest; j--)
			{
				double magSq = (this.FData[2 * j - 2] + this.FData[2 * (FNumData - j + 2) - 2]) * (this.FData[2 * j - 2] + this.FData[2 * (FNumData - j + 2) - 2]) + (this.FData[2 * j - 1] - this.FData[2 * (FNumData - j + 2) - 1]) * (this.FData[2 * j - 1] - this.FData[2 * (FNumData - j + 2) - 1]);
				// For the Nyquist line the paired formula would add the line to itself, so the
				// code replaces it with that line's own |X|².
				if (2 * (j - 1) == FNumData)
				{
					magSq = this.FData[2 * j - 2] * this.FData[2 * j - 2] + this.FData[2 * j - 1] * this.FData[2 * j - 1];
				}
				if (!IsFinite(magSq))
				{
					throw (new System.OverflowException());
				}
				double magnitude = Borland.Delphi.Units.System.Sqrt(magSq);
				if (magnitude > FMaxMagni)
				{
					FMaxMagni = magnitude;
				}
			}
			FMaxMagni = CheckFinite(FMaxMagni / FNumData);
		}

		/// <summary>
		/// Builds a component with 256 points, all data zero, the rectangle window and every user
		/// weight set to 1.0. The power-of-two test on the constant 256 always passes.
		/// </summary>
		public TFastFourier(System.ComponentModel.Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			MaxValuesValid = false;
			int num = 256;
			int num2 = 0;
			for (int j = 16; j > 0; j--)
			{
				if ((num & 1) == 1)
				{
					num2++;
				}
				num >>= 1;
			}
			if (num2 != 1)
			{
				throw new EValtaToError("Component \"" + get_Name() + "\": data length must be power of 2");
			}
			FNumData = 256;
			try
			{
				this.FData = SetLength(this.FData, 2 * FNumData);
				int num3 = 1;
				for (int j = 2 * FNumData; j >= num3; j--)
				{
					this.FData[j - 1] = 0.0;
				}
			}
			catch (Exception ex)
			{
				object ex2 = ex;
				if (ex2 is RuntimeWrappedException)
				{
					ex2 = ((RuntimeWrappedException)ex2).WrappedException;
				}
				Borland.Delphi.Units.System.ExceptAddr = ex2;
				throw new EValtaToError("Component \"" + get_Name() + "\": not enough memory on heap");
			}
			FWgtWin = TFastFourierWgtWin.fwRectangle;
			try
			{
				this.FUserWgt = SetLength(this.FUserWgt, FNumData);
				num = 1;
				int i = FNumData;
				while (i >= num)
				{
					this.FUserWgt[i - 1] = 1.0;
					i--;
				}
			}
			catch (Exception ex3)
			{
				object ex4 = ex3;
				if (ex4 is RuntimeWrappedException)
				{
					ex4 = ((RuntimeWrappedException)ex4).WrappedException;
				}
				Borland.Delphi.Units.System.ExceptAddr = ex4;
				throw new EValtaToError("Component \"" + get_Name() + "\": not enough memory on heap");
			}
		}

		/// <summary>
		/// The flag makes repeated calls run base.Dispose only once.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				base.Dispose();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Indexer named RealSpec that reads and writes real parts by point index, counted from 1,
		/// through GetRealVal and SetRealVal.
		/// </summary>
		[IndexerName("RealSpec")]
		[System.ComponentModel.Browsable(false)]
		public double this[int ix]
		{
			get
			{
				return this.GetRealVal(ix);
			}
			set
			{
				this.SetRealVal(ix, value);
			}
		}

		[SpecialName]
		public double get_ImagSpec(int ix)
		{
			return this.GetImagVal(ix);
		}

		[SpecialName]
		public void set_ImagSpec(int ix, double v)
		{
			this.SetImagVal(ix, v);
		}

		[SpecialName]
		public double get_WgtFunction(int ix)
		{
			return this.GetWgtVal(ix);
		}

		[SpecialName]
		public void set_WgtFunction(int ix, double v)
		{
			this.SetWgtVal(ix, v);
		}

		/// <summary>
		/// Zeros both parts of every point and invalidates the extremes. Size, window and user
		/// weights are kept.
		/// </summary>
		public void Clear()
		{
			int num = 1;
			int num2 = FNumData;
			for (int j = num2; j >= num; j--)
			{
				FData[2 * j - 2] = 0.0;
				FData[2 * j - 1] = 0.0;
			}
			MaxValuesValid = false;
		}

		/// <summary>
		/// Zeros only the imaginary slots, which leaves the real samples as a purely real signal.
		/// </summary>
		public void ClearImag()
		{
			int num = 1;
			int num2 = FNumData;
			for (int j = num2; j >= num; j--)
			{
				FData[2 * j - 1] = 0.0;
			}
			MaxValuesValid = false;
		}

		/// <summary>
		/// Zeros only the real slots and invalidates the extremes.
		/// </summary>
		public void ClearReal()
		{
			int num = 1;
			int num2 = FNumData;
			for (int j = num2; j >= num; j--)
			{
				FData[2 * j - 2] = 0.0;
			}
			MaxValuesValid = false;
		}

		/// <summary>
		/// Multiplies both parts of every point by the window weight, then runs the forward FFT in
		/// place; the weighted input is not kept. Each window is centred on point N/2, counted from
		/// 1, through the term j − N/2.
		/// </summary>
		public void Transform()
		{
			int num;
			TFastFourierWgtWin fWgtWin = FWgtWin;
			switch (fWgtWin)
			{
			// fwRectangle, and any value not listed below, leaves the data unchanged.
			case TFastFourierWgtWin.fwRectangle:
				break;
			// Scales point j and its mirror N+1−j by 2j/N. With N = 8, points 1 and 8 get 0.25 and
			// points 4 and 5 get 1.0.
			case TFastFourierWgtWin.fwTriangle:
			{
				int num2 = 1;
				num = FNumData / 2;
				for (int j = num; j >= num2; j--)
				{
					this.FData[2 * j - 2] = CheckFinite(2.0 * (double)j / FNumData * FData[2 * j - 2]);
					this.FData[2 * j - 1] = CheckFinite(2.0 * (double)j / FNumData * FData[2 * j - 1]);
					this.FData[2 * (1 + FNumData - j) - 2] = CheckFinite(2.0 * (double)j / FNumData * FData[2 * (1 + FNumData - j) - 2]);
					this.FData[2 * (1 + FNumData - j) - 1] = CheckFinite(2.0 * (double)j / FNumData * FData[2 * (1 + FNumData - j) - 1]);
				}
				break;
			}
			// The weight is cos²(π(j−N/2)/N): 1 at j = N/2 and 0 at j = N.
			case TFastFourierWgtWin.fwCos2:
			{
				int num3 = 1;
				num = FNumData;
				for (int j = num; j >= num3; j--)
				{
					double cos1 = Borland.Delphi.Units.System.Cos(CheckFinite(3.141592653589793 * ((double)j - (double)FNumData / 2.0) / FNumData));
					this.FData[2 * j - 2] = CheckFinite(this.FData[2 * j - 2] * (cos1 * cos1));
					double cos2 = Borland.Delphi.Units.System.Cos(CheckFinite(3.141592653589793 * ((double)j - (double)FNumData / 2.0) / FNumData));
					this.FData[2 * j - 1] = CheckFinite(this.FData[2 * j - 1] * (cos2 * cos2));
				}
				break;
			}
			// The argument runs from about −3 at j = 1 to 3 at j = N. The weight exp(−arg²/2)
			// therefore falls from 1 at the centre to about 0.011 at j = N.
			case TFastFourierWgtWin.fwGauss:
			{
				int num4 = 1;
				num = FNumData;
				for (int j = num; j >= num4; j--)
				{
					double arg1 = 3.0 * ((double)j - (double)FNumData / 2.0) / FNumData * 2.0;
					this.FData[2 * j - 2] = CheckFinite(this.FData[2 * j - 2] * Borland.Delphi.Units.System.Exp(CheckFinite(-0.5 * (arg1 * arg1))));
					double arg2 = 3.0 * ((double)j - (double)FNumData / 2.0) / FNumData * 2.0;
					this.FData[2 * j - 1] = CheckFinite(this.FData[2 * j - 1] * Borland.Delphi.Units.System.Exp(CheckFinite(-0.5 * (arg2 * arg2))));
				}
				break;
			}
			// The weight is 0.543478261 + 0.456521739·cos(2π(j−N/2)/N): 1.0 at the centre and
			// 0.086956522 at j = N.
			case TFastFourierWgtWin.fwHamming:
			{
				int num5 = 1;
				num = FNumData;
				for (int j = num; j >= num5; j--)
				{
					this.FData[2 * j - 2] = CheckFinite(this.FData[2 * j - 2] * (0.543478261 + 0.456521739 * Borland.Delphi.Units.System.Cos(CheckFinite(6.283185307179586 * ((double)j - (double)FNumData / 2.0) / FNumData))));
					this.FData[2 * j - 1] = CheckFinite(this.FData[2 * j - 1] * (0.543478261 + 0.456521739 * Borland.Delphi.Units.System.Cos(CheckFinite(6.283185307179586 * ((double)j - (double)FNumData / 2.0) / FNumData))));
				}
				break;
			}
			// The three terms sum to about 1.0 at the centre. At j = N they give 0.42659 − 0.49656
			// + 0.076848 = 0.006878.
			case TFastFourierWgtWin.fwBlackman:
			{
				int num6 = 1;
				num = FNumData;
				for (int j = num; j >= num6; j--)
				{
					this.FData[2 * j - 2] = CheckFinite(this.FData[2 * j - 2] * (0.42659 + 0.49656 * Borland.Delphi.Units.System.Cos(CheckFinite(6.283185307179586 * ((double)j - (double)FNumData / 2.0) / FNumData)) + 0.076848 * Borland.Delphi.Units.System.Cos(CheckFinite(12.566370614359172 * ((double)j - (double)FNumData / 2.0) / FNumData))));
					this.FData[2 * j - 1] = CheckFinite(this.FData[2 * j - 1] * (0.42659 + 0.49656 * Borland.Delphi.Units.System.Cos(CheckFinite(6.283185307179586 * ((double)j - (double)FNumData / 2.0) / FNumData)) + 0.076848 * Borland.Delphi.Units.System.Cos(CheckFinite(12.566370614359172 * ((double)j - (double)FNumData / 2.0) / FNumData))));
				}
				break;
			}
			// This four-term weight is 1.0 at the centre. At j = N it gives 0.35875 − 0.48829 +
			// 0.14128 − 0.01168 = 0.00006.
			case TFastFourierWgtWin.fwBlkmHarris:
			{
				int num7 = 1;
				num = FNumData;
				for (int j = num; j >= num7; j--)
				{
					this.FData[2 * j - 2] = CheckFinite(this.FData[2 * j - 2] * (0.35875 + 0.48829 * Borland.Delphi.Units.System.Cos(CheckFinite(6.283185307179586 * ((double)j - (double)FNumData / 2.0) / FNumData)) + 0.14128 * Borland.Delphi.Units.System.Cos(CheckFinite(12.566370614359172 * ((double)j - (double)FNumData / 2.0) / FNumData)) + 0.01168 * Borland.Delphi.Units.System.Cos(CheckFinite(18.84955592153876 * ((double)j - (double)FNumData / 2.0) / FNumData))));
					this.FData[2 * j - 1] = CheckFinite(this.FData[2 * j - 1] * (0.35875 + 0.48829 * Borland.Delphi.Units.System.Cos(CheckFinite(6.283185307179586 * ((double)j - (double)FNumData / 2.0) / FNumData)) + 0.14128 * Borland.Delphi.Units.System.Cos(CheckFinite(12.566370614359172 * ((double)j - (double)FNumData / 2.0) / FNumData)) + 0.01168 * Borland.Delphi.Units.System.Cos(CheckFinite(18.84955592153876 * ((double)j - (double)FNumData / 2.0) / FNumData))));
				}
				break;
			}
			// This four-term weight is 1.0 at the centre and 0.0003628 at j = N.
			case TFastFourierWgtWin.fwBlkmNuttall:
			{
				int num8 = 1;
				num = FNumData;
				for (int j = num; j >= num8; j--)
				{
					this.FData[2 * j - 2] = CheckFinite(this.FData[2 * j - 2] * (0.3635819 + 0.4891775 * Borland.Delphi.Units.System.Cos(CheckFinite(6.283185307179586 * ((double)j - (double)FNumData / 2.0) / FNumData)) + 0.1365995 * Borland.Delphi.Units.System.Cos(CheckFinite(12.566370614359172 * ((double)j - (double)FNumData / 2.0) / FNumData)) + 0.0106411 * Borland.Delphi.Units.System.Cos(CheckFinite(18.84955592153876 * ((double)j - (double)FNumData / 2.0) / FNumData))));
					this.FData[2 * j - 1] = CheckFinite(this.FData[2 * j - 1] * (0.3635819 + 0.4891775 * Borland.Delphi.Units.System.Cos(CheckFinite(6.283185307179586 * ((double)j - (double)FNumData / 2.0) / FNumData)) + 0.1365995 * Borland.Delphi.Units.System.Cos(CheckFinite(12.566370614359172 * ((double)j - (double)FNumData / 2.0) / FNumData)) + 0.0106411 * Borland.Delphi.Units.System.Cos(CheckFinite(18.84955592153876 * ((double)j - (double)FNumData / 2.0) / FNumData))));
				}
				break;
			}
			// Point j is scaled by WgtFunction[j]. A resize sets every weight to 0, so the whole
			// input becomes 0 until the weights are set again.
			case TFastFourierWgtWin.fwUserDef:
			{
				int num9 = 1;
				num = FNumData;
				for (int j = num; j >= num9; j--)
				{
					this.FData[2 * j - 2] = CheckFinite(this.FData[2 * j - 2] * FUserWgt[j - 1]);
					this.FData[2 * j - 1] = CheckFinite(this.FData[2 * j - 1] * FUserWgt[j - 1]);
				}
				break;
			}
			}
			// The forward pass does not scale by 1/N; the spectrum readers divide by N themselves.
			DoFFT(1);
		}

		public double FreqOfLine(int ix, double SampleTime)
		{
			double result;
			if (ix >= 1 && ix <= FNumData / 2)
			{
				result = ((double)ix / SampleTime / FNumData);
				if (!IsFinite(result))
				{
					throw (new System.OverflowException());
				}
			}
			else
			{
				result = 0.0;
			}
			return result;
		}

		/// <summary>
		/// Inverse of FreqOfLine: rounds f·N·SampleTime to a line, so 125 × 256 × 0.001 = 32.
		/// Math.Round sends exact halves to the even neighbour. Results outside 1..N/2 give 0. The
		/// checked conversion raises OverflowException for NaN or values beyond the long range.
		/// </summary>
		public int LineOfFreq(double f, double SampleTime)
		{
			int num = (int)checked((long)System.Math.Round(f * FNumData * SampleTime));
			if (num < 1 || num > FNumData / 2)
			{
				num = 0;
			}
			return num;
		}

		/// <summary>
		/// Backward FFT scaled by 1/N. It does not divide out the weighting window that Transform
		/// applied.
		/// </summary>
		public void InverseTransform()
		{
			DoFFT(-1);
		}

		[SpecialName]
		public double get_PowerSpec(int ix)
		{
			return this.GetPowerSpec(ix);
		}

		public double RMS(int FirstIx, int LastIx)
		{
			if (FirstIx < 0)
			{
				FirstIx = 0;
			}
			if (FirstIx > FNumData / 2)
			{
				FirstIx = FNumData / 2;
			}
			if (LastIx < 0)
			{
				LastIx = 0;
			}
			if (LastIx > FNumData / 2)
			{
				LastIx = FNumData / 2;
			}
			if (LastIx < FirstIx)
			{
				int num = LastIx;
				LastIx = FirstIx;
				FirstIx = num;
			}
			double num2 = 0.0;
			int i = FirstIx;
			int num3 = LastIx;
			int num4 = i;
			// num3 becomes LastIx + 1, an exclusive end. After clamping, the loop always covers at
			// least one line.
			if (num3 >= num4)
			{
				num3++;
				do
				{
					if (num4 == 0 || 2 * num4 == FNumData)
					{
						num2 = num2 + this.FData[2 * num4] * this.FData[2 * num4] + this.FData[2 * num4 + 1] * this.FData[2 * num4 + 1];
						if (!IsFinite(num2))
						{
							throw (new System.OverflowException());
						}
					}
					else
					{
						num2 = num2 + this.FData[2 * num4] * this.FData[2 * num4] + this.FData[2 * num4 + 1] * this.FData[2 * num4 + 1] + this.FData[2 * (FNumData - num4 + 1) - 2] * this.FData[2 * (FNumData - num4 + 1) - 2] + this.FData[2 * (FNumData - num4 + 1) - 1] * this.FData[2 * (FNumData - num4 + 1) - 1];
						if (!IsFinite(num2))
						{
							throw (new System.OverflowException());
						}
					}
					num4++;
				}
				while (num4 != num3);
			}
			double result = Borland.Delphi.Units.System.Sqrt(num2) / FNumData;
			if (!IsFinite(result))
			{
				throw (new System.OverflowException());
			}
			return result;
		}

		[SpecialName]
		public double get_Magnitude(int ix)
		{
			return this.GetMagnitude(ix);
		}

		[SpecialName]
		public double get_FourSerSinCoeff(int n)
		{
			return this.GetFSerSin(n);
		}

		[SpecialName]
		public double get_FourSerCosCoeff(int n)
		{
			return this.GetFSerCos(n);
		}

		[SpecialName]
		public double get_Phase(int ix)
		{
			return this.GetPhase(ix);
		}

		/// <summary>
		/// PowerMax and the five properties after it all read the shared lazy cache.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public double PowerMax
		{
			get
			{
				return this.GetMaxPower();
			}
		}

		[System.ComponentModel.Browsable(false)]
		public double MagniMax
		{
			get
			{
				return this.GetMaxMagni();
			}
		}

		[System.ComponentModel.Browsable(false)]
		public double RealMax
		{
			get
			{
				return this.GetMaxReal();
			}
		}

		[System.ComponentModel.Browsable(false)]
		public double ImagMax
		{
			get
			{
				return this.GetMaxImag();
			}
		}

		[System.ComponentModel.Browsable(false)]
		public double RealMin
		{
			get
			{
				return this.GetMinReal();
			}
		}

		[System.ComponentModel.Browsable(false)]
		public double ImagMin
		{
			get
			{
				return this.GetMinImag();
			}
		}

		/// <summary>
		/// Setting this resizes and zeros both arrays through SetNumData, with the same limits and
		/// exceptions.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public int SpectrumSize
		{
			get
			{
				return this.FNumData;
			}
			set
			{
				this.SetNumData(value);
			}
		}

		/// <summary>
		/// Setting this changes only the window used by the next Transform.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public TFastFourierWgtWin WeightingWindow
		{
			get
			{
				return this.FWgtWin;
			}
			set
			{
				this.SetWgtWin(value);
			}
		}

		/// <summary>
		/// Name, Tag and the component members below delegate to TComponentHelper,
		/// TPersistentHelper or TObjectHelper, which hold the component state.
		/// </summary>
		[return: Borland.Vcl.TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}

		[SpecialName]
		[return: Borland.Vcl.TComponentName]
		public string get_Name()
		{
			return this.GetName();
		}

		protected internal virtual void SetName([In] [Borland.Vcl.TComponentName] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}

		/// <summary>
		/// Explicit interface members route to the protected virtual versions, so a derived class's
		/// override is used even when helper code calls through the interface.
		/// </summary>
		void Borland.Vcl.IVclComponent.SetName(string NewName)
		{
			this.SetName(NewName);
		}

		[SpecialName]
		public void set_Name([In] [Borland.Vcl.TComponentName] string NewName)
		{
			this.SetName(NewName);
		}

		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}

		[return: Borland.Vcl.Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}

		[System.ComponentModel.Browsable(true)]
		[Borland.Vcl.Variant]
		public object Tag
		{
			[return: Borland.Vcl.Variant]
			get
			{
				return this.GetTag();
			}
			[param: Borland.Vcl.Variant]
			set
			{
				this.SetTag(value);
			}
		}

		protected internal void SetTag([Borland.Vcl.Variant] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}

		protected internal void ChangeName([In] [Borland.Vcl.TComponentName] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}

		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
		}

		void Borland.Vcl.IVclPersistent.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			TComponentHelper.GetChildren(this, Proc, Root);
		}

		void Borland.Vcl.IVclComponent.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root)
		{
			this.GetChildren(Proc, Root);
		}

		protected internal virtual System.ComponentModel.Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}

		System.ComponentModel.Component Borland.Vcl.IVclComponent.GetChildOwner()
		{
			return this.GetChildOwner();
		}

		protected internal virtual System.ComponentModel.Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}

		System.ComponentModel.Component Borland.Vcl.IVclComponent.GetChildParent()
		{
			return this.GetChildParent();
		}

		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}

		System.MarshalByRefObject Borland.Vcl.IVclPersistent.GetOwner()
		{
			return this.GetOwner();
		}

		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}

		protected internal void HandleDisposed(object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}

		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
		}

		void Borland.Vcl.IVclComponent.Loaded()
		{
			this.Loaded();
		}

		protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
		}

		void Borland.Vcl.IVclComponent.Notification(System.ComponentModel.Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}

		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}

		void Borland.Vcl.IVclComponent.PaletteCreated()
		{
			this.PaletteCreated();
		}

		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}

		void Borland.Vcl.IVclComponent.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}

		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}

		/// <summary>
		/// SetChildren defaults to true when a caller omits it.
		/// </summary>
		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}

		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this, Value);
		}

		protected internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		}

		protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			TComponentHelper.SetChildOrder(this, Child, Order);
		}

		void Borland.Vcl.IVclComponent.SetChildOrder(System.ComponentModel.Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}

		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}

		void Borland.Vcl.IVclComponent.Updating()
		{
			this.Updating();
		}

		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}

		void Borland.Vcl.IVclComponent.Updated()
		{
			this.Updated();
		}

		protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}

		void Borland.Vcl.IVclComponent.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}

		protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}

		void Borland.Vcl.IVclComponent.ValidateContainer(System.ComponentModel.Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}

		protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}

		void Borland.Vcl.IVclComponent.ValidateInsert(System.ComponentModel.Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}

		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}

		void Borland.Vcl.IVclComponent.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}

		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}

		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}

		public virtual bool ExecuteAction(TBasicAction Action)
		{
			return TComponentHelper.ExecuteAction(this, Action);
		}

		public System.ComponentModel.Component FindComponent([In] string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}

		public void FreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}

		public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}

		public TComponentEnumerator GetEnumerator()
		{
			return TComponentHelper.GetEnumerator(this);
		}

		public virtual System.ComponentModel.Component GetParentComponent()
		{
			return TComponentHelper.GetParentComponent(this);
		}

		public virtual string GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		}

		public virtual bool HasParent()
		{
			return TComponentHelper.HasParent(this);
		}

		public void InsertComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}

		public void RemoveComponent(System.ComponentModel.Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}

		public virtual void SetParentComponent(System.ComponentModel.Component Value)
		{
			TComponentHelper.SetParentComponent(this, Value);
		}

		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}

		public virtual bool UpdateAction(TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this, Action);
		}

		public bool IsImplementorOf([In] [IInterface] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}

		public bool ReferenceInterface([In] [IInterface] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}

		public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}

		public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}

		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			TPersistentHelper.AssignTo(this, Dest);
		}

		void Borland.Vcl.IVclPersistent.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		public virtual void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}

		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ObjectClass))]
		public ObjectClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// These class-level methods take the FastFourierClass reference as Self and forward to
		/// TObjectHelper.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(FastFourierClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(FastFourierClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ObjectClass))]
		public static ObjectClass ClassParent(FastFourierClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static System.Type ClassInfo(FastFourierClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(FastFourierClass Self, ObjectClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(FastFourierClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(FastFourierClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Runs the ValtaTo unit's class constructor before this type is first used, so the unit's
		/// initialisation comes before any instance.
		/// </summary>
		static TFastFourier()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.ValtaTo).TypeHandle);
		}

		[ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class FastFourierClass : ObjectClass
		{
			/// <summary>
			/// Single shared class reference, created by the static constructor below.
			/// </summary>
			public static FastFourierClass Instance;
			public FastFourierClass()
			{
				// Ties this class reference to TFastFourier's runtime type.
				FInstanceTypeHandle = typeof(TFastFourier).TypeHandle;
			}

			static FastFourierClass()
			{
				Instance = new FastFourierClass();
				// Ensures TFastFourier's static constructor, and through it the unit's, has run
				// once the class reference exists.
				RuntimeHelpers.RunClassConstructor(typeof(TFastFourier).TypeHandle);
			}

			/// <summary>
			/// Factory used through the class reference; it creates a component with the default
			/// 256 points.
			/// </summary>
			public virtual object CreateInstance(System.ComponentModel.Component AOwner)
			{
				return new TFastFourier(AOwner);
			}

			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
	}
}
