/*
 * Holds a vector of doubles as a designer component and provides arithmetic, statistics,
 * searching, sorting and text-file storage over it. Elements are numbered from 1 to NrOfElem, and
 * element i is stored in FVec[i - 1]. Most methods first clamp the requested element range into
 * 1..FNElem and swap reversed bounds. Arithmetic runs each intermediate value through CheckFinite,
 * so a NaN or infinite result throws instead of being stored. Methods that change the contents
 * raise OnChange through Changed, and SortElems also reports each swap through OnSortExchange. The
 * long tail of one-line members only forwards component and persistence calls to the Borland.Vcl
 * helper classes.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace ZenlaVex {
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Borland.Delphi;
	using Borland.Vcl;
	using RuntimeWrappedException = System.Runtime.CompilerServices.RuntimeWrappedException;

	/// <summary>
	/// Wraps a one-dimensional array, a mathematical vector, with several
	/// methods and properties.
	/// </summary>
	[TUnitName("ZenlaVex")]
	public partial class TVector : Component, System.IDisposable, Borland.Vcl.IVclComponent, Borland.Vcl.IVclPersistent {
		// fields
		internal double[] FVec;
		/// <summary>
		/// FVec holds the element values at zero-based positions, and FNElem is the 1-based element
		/// count. The constructor and Resize set the two together, and every index test in this
		/// class checks against FNElem rather than FVec.Length.
		/// </summary>
		internal int FNElem;
		/// <summary>
		/// Cleared by Clear and set by SetVal and Fill. Resize, SMult and the file loader leave it
		/// unchanged, so the flag does not always reflect the stored values.
		/// </summary>
		private bool FIsEmpty;
		/// <summary>
		/// Holds at most one handler, because set_OnChange replaces any earlier handler instead of
		/// adding to it.
		/// </summary>
		private Borland.Vcl.TNotifyEvent FOnChange;
		/// <summary>
		/// Receives the index pairs that SortElems swaps. It is called only when a handler is set.
		/// </summary>
		private BelsaRel.TSortExchgEvent FOnSortExchange;
		/// <summary>
		/// Set by the first Dispose call so that base.Dispose runs only once.
		/// </summary>
		private bool Disposed_;

		/// <summary>
		/// Used as a guard around floating-point steps. It returns finite values unchanged and
		/// throws OverflowException for NaN, +Infinity or -Infinity, so a failed calculation is
		/// never stored.
		/// </summary>
		private static double CheckFinite(double Value) {
			if (double.IsNaN(Value) || double.IsInfinity(Value)) {
				throw new System.OverflowException();
			}
			return Value;
		}
		/// <summary>
		/// Reads with a 1-based index. An index outside 1..FNElem, or a missing array, returns 0.0
		/// instead of throwing. Correlate, Histogram and the file writer rely on this behavior.
		/// </summary>
		internal double GetVal(int Elem) {
			double result = default(double);
			if (FVec != default(double[]) && Elem >= 1 && Elem <= FNElem) {
				result = FVec[Elem - 1];
			}
			else {
				result = 0.0;
			}
			return result;
		}
		/// <summary>
		/// Out-of-range indices are ignored without an error. This lets CopyFrom and LoadFromFile
		/// drop values that fall past the end. Each accepted write clears IsEmpty and raises
		/// OnChange, so bulk callers fire the event once per element.
		/// </summary>
		internal void SetVal(int Elem, double Value) {
			if (FVec != default(double[]) && Elem >= 1 && Elem <= FNElem) {
				FVec[Elem - 1] = Value;
				FIsEmpty = false;
				Changed();
			}
		}
		/// <summary>
		/// Returns the Euclidean norm, the square root of the sum of squares. For example, [3, 4]
		/// gives sqrt(9 + 16) = 5. It returns 0.0 when there is no array.
		/// </summary>
		internal double CalcVecLeng() {
			double result = default(double);
			int I = 0;
			result = 0.0;
			if (FVec != default(double[])) {
				{
					int stop_ = FNElem;
					I = 1;
					if (I <= stop_) {
						stop_ = stop_ + 1;
						do {
							result = CheckFinite(result + FVec[I - 1] * FVec[I - 1]);
							I = I + 1;
						} while (I != stop_);
					}
				}
				result = System.Math.Sqrt(result);
			}
			return result;
		}
		/// <summary>
		/// Rescales the vector so that its norm equals Value and keeps its direction. For example,
		/// [3, 4] has norm 5, and setting 10 gives the factor 10 / 5 = 2, which yields [6, 8]. A
		/// negative Value reverses the direction.
		/// </summary>
		internal void SetVecLeng(double Value) {
			double Acc = 0.0;
			int I = 0;
			Acc = 0.0;
			if (FVec != default(double[])) {
				{
					int stop_ = FNElem;
					I = 1;
					if (I <= stop_) {
						stop_ = stop_ + 1;
						do {
							Acc = CheckFinite(Acc + FVec[I - 1] * FVec[I - 1]);
							I = I + 1;
						} while (I != stop_);
					}
				}
				Acc = System.Math.Sqrt(Acc);
				// A zero vector has no direction to scale, so the method throws instead of
				// dividing by zero.
				if (Acc == 0.0F) {
					throw new EZenlaVexError(System.String.Concat("Component \"", get_Name(), "\": vector has zero length"));
				}
				// Acc is reused here as the scale factor Value / length, which is then applied to
				// every element.
				Acc = CheckFinite(Value / Acc);
				{
					int stop_ = FNElem;
					I = 1;
					if (I <= stop_) {
						stop_ = stop_ + 1;
						do {
							FVec[I - 1] = CheckFinite(Acc * FVec[I - 1]);
							I = I + 1;
						} while (I != stop_);
					}
				}
				Changed();
			}
		}
		/// <summary>
		/// Backs the NrOfElem setter. Zero, negative and unchanged sizes are ignored, so the setter
		/// can never empty the vector. Sizes above 2000 still reach Resize and throw there.
		/// </summary>
		internal void SetVecSize(int sz) {
			if (sz > 0 && sz != NrOfElem) {
				Resize(sz);
			}
		}
		/// <summary>
		/// Shared by SkewKurt and SkewKurtSample. It returns population-style skewness and excess
		/// kurtosis in the ref parameters and the clamped element count in NumData. The sample
		/// variant needs NumData to apply its corrections. Both results stay 0.0 when there is no
		/// array or when the range has three or fewer elements. In the no-array case, NumData keeps
		/// the caller's value.
		/// </summary>
		internal void SkewKurtIntern(int LowElem, int HighElem, ref double Skewness, ref double Kurtosis, ref int NumData) {
			int I = 0;
			double SampleMean = default(double);
			double Power = default(double);
			Skewness = 0.0;
			Kurtosis = 0.0;
			if (FVec != default(double[])) {
				// Clamps both bounds into 1..FNElem and swaps them if they are reversed. For
				// example, with 10 elements, (12, 4) becomes (4, 10). The same sequence appears in
				// most range methods below.
				if (LowElem < 1) {
					LowElem = 1;
				}
				if (LowElem > FNElem) {
					LowElem = FNElem;
				}
				if (HighElem < 1) {
					HighElem = 1;
				}
				if (HighElem > FNElem) {
					HighElem = FNElem;
				}
				if (LowElem > HighElem) {
					GarveVan.Units.GarveVan.ExChange(ref LowElem, ref HighElem);
				}
				NumData = HighElem - LowElem + 1;
				if (NumData > 3) {
					double Acc = 0.0;
					double Dev = 0.0;
					{
						int stop_ = HighElem;
						I = LowElem;
						if (I <= stop_) {
							stop_ = stop_ + 1;
							do {
								Dev = FVec[I - 1];
								Acc = CheckFinite(Acc + Dev);
								I = I + 1;
							} while (I != stop_);
						}
					}
					// First pass: the arithmetic mean of the range.
					SampleMean = CheckFinite(Acc / NumData);
					double Variance = 0.0;
					Acc = 0.0;
					{
						int stop_ = HighElem;
						I = LowElem;
						if (I <= stop_) {
							stop_ = stop_ + 1;
							do {
								// Second pass: from each deviation d it accumulates d, d^2, d^3
								// and d^4. The sum of d should be near zero, and it is kept to
								// correct the variance below for rounding in the mean.
								Dev = CheckFinite(FVec[I - 1] - SampleMean);
								Acc = CheckFinite(Acc + Dev);
								Power = CheckFinite(Dev * Dev);
								Variance = CheckFinite(Variance + Power);
								Power = CheckFinite(Power * Dev);
								Skewness = CheckFinite(Skewness + Power);
								Power = CheckFinite(Power * Dev);
								Kurtosis = CheckFinite(Kurtosis + Power);
								I = I + 1;
							} while (I != stop_);
						}
					}
					if (NumData > 1) {
						// Sample standard deviation with an N - 1 denominator, computed as
						// sqrt((Sum d^2 - (Sum d)^2 / N) / (N - 1)). The inner NumData > 1 test
						// always holds here, because this code runs only when NumData > 3.
						double StdDev = System.Math.Sqrt(CheckFinite((Variance - Acc * Acc / NumData) / (NumData - 1)));
						// If every value equals the mean, the normalization is skipped, and the
						// raw sums of d^3 and d^4 are returned unchanged.
						if (StdDev != 0.0F) {
							// Skewness is Sum d^3 / N / s^3, and excess kurtosis is Sum d^4 / N /
							// s^4 - 3. The -3 makes a normal distribution score near 0.
							Skewness = CheckFinite(Skewness / NumData / StdDev / StdDev / StdDev);
							Kurtosis = CheckFinite(Kurtosis / NumData / (StdDev * StdDev * (StdDev * StdDev)) - 3.0);
						}
					}
				}
			}
		}
		/// <summary>
		/// Forwards one swap notification to the OnSortExchange handler, if one is set. SortElems
		/// always passes 0 for ExchgWhat, first and last.
		/// </summary>
		protected internal void SortExchange(byte ExchgWhat, int index1, int index2, int first, int last) {
			if (FOnSortExchange != default(global::BelsaRel.TSortExchgEvent)) {
				FOnSortExchange(this, ExchgWhat, index1, index2, first, last);
			}
		}
		/// <summary>
		/// A new vector starts with one element set to 0.0 and IsEmpty set to true. An allocation
		/// failure is reported as EZenlaVexError.
		/// </summary>
		public TVector(Component AOwner) {
			// The component is registered through the VCL helper first. The vector then starts
			// with one element and IsEmpty set to true.
			TComponentHelper.Create(this, AOwner);
			FIsEmpty = true;
			FNElem = 1;
			try {
				{
					// SortedV-style resize block: it allocates a zeroed array of FNElem elements
					// and copies any old contents. FVec is still null here, so the copy is skipped
					// and the new array is simply installed. The loop that follows writes 0.0 into
					// the single element.
					double[] OldVec = FVec;
					int I = 0;
					int stop_ = FNElem;
					int AllocLen = stop_;
					if (stop_ < 0) {
						AllocLen = 0;
					}
					double[] NewVec = new double[AllocLen];
					if (stop_ > 0 && OldVec != default(double[])) {
						int CopyLen;
						if ((CopyLen = OldVec.Length) > stop_) {
							CopyLen = stop_;
						}
						if (CopyLen > 0) {
							System.Array.Copy(OldVec, NewVec, CopyLen);
						}
					}
					FVec = NewVec;
					if (stop_ >= 1) {
						stop_ = stop_ + 1;
						I = 1;
						do {
							FVec[I - 1] = 0.0;
							I = I + 1;
						} while (I != stop_);
					}
				}
			}
			catch (System.Exception E) {
				// Any failure during allocation is recorded as the current Delphi exception object
				// and rethrown as EZenlaVexError with a message naming the component. Percentile,
				// Quartiles and Resize use the same unwrap-and-rethrow pattern.
				object ExcObj = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
				Borland.Delphi.Units.System.ExceptObject = ExcObj;
				throw new EZenlaVexError(System.String.Concat("Component \"", get_Name(), "\": not enough memory on heap"));
			}
		}
		public virtual void Dispose() {
			// Repeated Dispose calls after the first do nothing.
			if (!Disposed_) {
				base.Dispose();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Adds the vector OtherVec to self. Both vectors must have the same dimensions.
		/// </summary>
		public void Add(TVector OtherVec) {
			int I = 0;
			// Adds element by element in place. A null OtherVec is a silent no-op, and a size
			// mismatch throws before any element changes. Passing this vector as OtherVec doubles
			// it, because each element is read before it is overwritten. IsEmpty is not updated.
			if (FVec != default(double[]) && OtherVec != default(TVector)) {
				if (OtherVec.NrOfElem != FNElem) {
					throw new EZenlaVexError(System.String.Concat("Component \"", get_Name(), "\": vectors have different dimensions"));
				}
				{
					int stop_ = FNElem;
					I = 1;
					if (I <= stop_) {
						stop_ = stop_ + 1;
						do {
							FVec[I - 1] = CheckFinite(FVec[I - 1] + OtherVec[I]);
							I = I + 1;
						} while (I != stop_);
					}
				}
				Changed();
			}
		}
		/// <summary>
		/// Fills the vector with zeros.
		/// </summary>
		public void Clear() {
			int I = 0;
			if (FVec != default(double[])) {
				{
					int stop_ = FNElem;
					I = 1;
					if (I <= stop_) {
						stop_ = stop_ + 1;
						do {
							FVec[I - 1] = 0.0;
							I = I + 1;
						} while (I != stop_);
					}
				}
				// The values are zeroed and the vector is also marked empty. Fill and SetVal are
				// the operations that mark it non-empty again.
				FIsEmpty = true;
				Changed();
			}
		}
		/// <summary>
		/// Tells that the vector has changed. An OnChange event is called.
		/// </summary>
		public void Changed() {
			// The handler runs synchronously. Any exception it throws propagates into the mutating
			// method that called Changed.
			if (FOnChange != default(TNotifyEvent)) {
				FOnChange(this);
			}
		}
		/// <summary>
		/// Clones completely the vector, including its size and elements. After
		/// this, Self and VecSource have identical sizes and values. Event OnChange is called.
		/// </summary>
		public void Clone(TVector VecSource) {
			int I = 0;
			if (VecSource != default(TVector)) {
				// Resize fires OnChange if the size differs, and the SetVal loop fires it once per
				// element. Together with the final call, a clone of n elements can raise the event
				// n + 2 times. A source larger than 2000 elements makes Resize throw.
				Resize(VecSource.NrOfElem);
				{
					int stop_ = VecSource.NrOfElem;
					I = 1;
					if (I <= stop_) {
						stop_ = stop_ + 1;
						do {
							SetVal(I, VecSource.GetVal(I));
							I = I + 1;
						} while (I != stop_);
					}
				}
				Changed();
			}
		}
		/// <summary>
		/// Copies the elements of VecSource in a certain range to Self, starting
		/// at element DestElem.
		/// </summary>
		public void CopyFrom(TVector VecSource, int SourceElemLo, int SourceElemHi, int DestElem) {
			int I = 0;
			if (VecSource != default(TVector)) {
				// Only the source range is clamped, to 1..VecSource.NrOfElem. The destination
				// range is not clamped.
				if (SourceElemLo < 1) {
					SourceElemLo = 1;
				}
				if (SourceElemLo > VecSource.NrOfElem) {
					SourceElemLo = VecSource.NrOfElem;
				}
				if (SourceElemHi < 1) {
					SourceElemHi = 1;
				}
				if (SourceElemHi > VecSource.NrOfElem) {
					SourceElemHi = VecSource.NrOfElem;
				}
				if (SourceElemLo > SourceElemHi) {
					GarveVan.Units.GarveVan.ExChange(ref SourceElemLo, ref SourceElemHi);
				}
				{
					int stop_ = SourceElemHi;
					I = SourceElemLo;
					if (I <= stop_) {
						stop_ = stop_ + 1;
						do {
							SetVal(I - SourceElemLo + DestElem, VecSource.GetVal(I));
							I = I + 1;
						} while (I != stop_);
					}
				}
				Changed();
			}
		}
		/// <summary>
		/// Returns the correlation between the series Y(i) and the series X(i+k), where
		/// Self is Y, OtherVec is X and k is ElemShift. It is defined as:
		///
		/// Sum_1^N Y(i) X(i+k)
		/// </summary>
		public double Correlate(TVector OtherVec, int ElemShift) {
			double result = default(double);
			int I = 0;
			result = 0.0;
			if (FVec != default(double[]) && OtherVec != default(TVector)) {
				{
					int stop_ = FNElem;
					I = 1;
					if (I <= stop_) {
						stop_ = stop_ + 1;
						do {
							// OtherVec is read through its indexer, so positions shifted outside
							// 1..NrOfElem count as 0.0. For example, with 3 elements and ElemShift
							// = 1, the sum is Y1*X2 + Y2*X3 + Y3*0. Unlike DotProduct, no size
							// check is made.
							result = CheckFinite(result + FVec[I - 1] * OtherVec[I + ElemShift]);
							I = I + 1;
						} while (I != stop_);
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Returns the dot product between Self and OtherVec.
		/// </summary>
		public double DotProduct(TVector OtherVec) {
			double result = default(double);
			int I = 0;
			result = 0.0;
			if (FVec != default(double[]) && OtherVec != default(TVector)) {
				// A size mismatch throws. A null OtherVec returns 0.0 without an error.
				if (OtherVec.NrOfElem != FNElem) {
					throw new EZenlaVexError(System.String.Concat("Component \"", get_Name(), "\": vectors have different dimensions"));
				}
				{
					int stop_ = FNElem;
					I = 1;
					if (I <= stop_) {
						stop_ = stop_ + 1;
						do {
							result = CheckFinite(result + FVec[I - 1] * OtherVec[I]);
							I = I + 1;
						} while (I != stop_);
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Fills a whole vector with an identical value.
		/// </summary>
		public void Fill(double value) {
			int I = 0;
			if (FVec != default(double[])) {
				{
					int stop_ = FNElem;
					I = 1;
					if (I <= stop_) {
						stop_ = stop_ + 1;
						do {
							FVec[I - 1] = value;
							I = I + 1;
						} while (I != stop_);
					}
				}
				// Any fill, even with 0.0, marks the vector non-empty. Clear is the operation that
				// marks it empty.
				FIsEmpty = false;
				Changed();
			}
		}
		/// <summary>
		/// Locates a value in a sorted vector by binary search. Ascending is true for
		/// a vector sorted in increasing order. The function returns the index of an
		/// element equal to Value, or else the index of the nearer of the two
		/// elements enclosing Value.
		/// </summary>
		public int FindInSortedVector(bool Ascending, double Value) {
			int Middle = 0;
			int Low = 1;
			int High = FNElem;
			double elem = default(double);
			int result = default(int);
			bool Found = false;
			// Binary search over 1-based positions that keeps Low and High as the bracket. There
			// is no null-array check. The loop stops on an exact hit or when Low and High are
			// adjacent, leaving Value between FVec[Low] and FVec[High] when it lies inside the
			// range.
			while (Found == false && High - Low >= 2) {
				Middle = (High + Low) / 2;
				elem = FVec[Middle - 1];
				if (elem == Value) {
					{
						Found = true;
						result = Middle;
					}
				}
				else if (Value < elem ^ Ascending) {
					Low = Middle;
				}
				else {
					High = Middle;
				}
			}
			if (Found == false) {
				// With no exact hit, the nearer of the two bracketing elements wins. On an equal
				// distance, High is chosen.
				if (CheckFinite(System.Math.Abs(CheckFinite(FVec[High - 1] - Value))) > CheckFinite(System.Math.Abs(CheckFinite(FVec[Low - 1] - Value)))) {
					result = Low;
				}
				else {
					result = High;
				}
			}
			return result;
		}
		/// <summary>
		/// Simply finds the element index nearest, or equal, to a certain value within
		/// the vector. Linear O(n) search method, but works on any vector. If LowElem
		/// and HighElem are both zero, the whole vector is searched.
		/// </summary>
		public int Find(int LowElem, int HighElem, double value) {
			double Distance = 0.0;
			double Diff = 0.0;
			int I = 0;
			int ThisIndex = 0;
			int result = default(int);
			// Passing zero for both bounds searches the whole vector. Any other pair is clamped
			// and ordered as in the other range methods.
			if (LowElem == 0 && HighElem == 0) {
				LowElem = 1;
				HighElem = FNElem;
			}
			else {
				if (LowElem < 1) {
					LowElem = 1;
				}
				if (LowElem > FNElem) {
					LowElem = FNElem;
				}
				if (HighElem < 1) {
					HighElem = 1;
				}
				if (HighElem > FNElem) {
					HighElem = FNElem;
				}
				if (LowElem > HighElem) {
					GarveVan.Units.GarveVan.ExChange(ref LowElem, ref HighElem);
				}
			}
			ThisIndex = 0;
			// Distance starts at uc_MaxDouble, so any smaller difference replaces it. ThisIndex
			// stays 0 only if no element is visited.
			Distance = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
			{
				int stop_ = HighElem;
				I = LowElem;
				if (I <= stop_) {
					stop_ = stop_ + 1;
					do {
						Diff = CheckFinite(System.Math.Abs(CheckFinite(FVec[I - 1] - value)));
						// The comparison is strict, so when two elements are equally near, the
						// lower index is kept.
						if (Diff < Distance) {
							Distance = Diff;
							ThisIndex = I;
						}
						I = I + 1;
					} while (I != stop_);
				}
			}
			result = ThisIndex;
			return result;
		}
		/// <summary>
		/// Returns the geometric mean of elements LowElem .. HighElem within the vector.
		/// </summary>
		public double GeometricMean(int LowElem, int HighElem) {
			double result = default(double);
			int I = 0;
			double Val = default(double);
			if (FVec != default(double[])) {
				if (LowElem < 1) {
					LowElem = 1;
				}
				if (LowElem > FNElem) {
					LowElem = FNElem;
				}
				if (HighElem < 1) {
					HighElem = 1;
				}
				if (HighElem > FNElem) {
					HighElem = FNElem;
				}
				if (LowElem > HighElem) {
					GarveVan.Units.GarveVan.ExChange(ref LowElem, ref HighElem);
				}
				double Acc = 0.0;
				bool Zero = false;
				{
					int stop_ = HighElem;
					I = LowElem;
					if (I <= stop_) {
						stop_ = stop_ + 1;
						do {
							Val = FVec[I - 1];
							// A negative element throws immediately, even if a zero was already
							// seen earlier in the range.
							if (Val < 0.0F) {
								throw new EZenlaVexError(System.String.Concat("Component \"", get_Name(), "\": negative argument passed to GeometricMean"));
							}
							// Zero elements are not passed to Log. Once a zero is seen the result
							// is fixed at 0.0, but scanning continues so that a later negative
							// value is still reported.
							if (Val == 0.0F) {
								Zero = true;
							}
							else {
								Acc = CheckFinite(Acc + System.Math.Log(Val));
							}
							I = I + 1;
						} while (I != stop_);
					}
				}
				if (Zero) {
					result = 0.0;
				}
				else {
					// The geometric mean is computed as exp of the average logarithm. For example,
					// 1, 4, 16 give (ln 1 + ln 4 + ln 16) / 3 = ln 4, so the result is 4.
					result = System.Math.Exp(CheckFinite(Acc / (HighElem - LowElem + 1)));
				}
			}
			return result;
		}
		/// <summary>
		/// Returns the harmonic mean of elements LowElem .. HighElem within the vector.
		/// </summary>
		public double HarmonicMean(int LowElem, int HighElem) {
			double result = default(double);
			int I = 0;
			double Val = default(double);
			result = 0.0;
			if (FVec != default(double[])) {
				if (LowElem < 1) {
					LowElem = 1;
				}
				if (LowElem > FNElem) {
					LowElem = FNElem;
				}
				if (HighElem < 1) {
					HighElem = 1;
				}
				if (HighElem > FNElem) {
					HighElem = FNElem;
				}
				if (LowElem > HighElem) {
					GarveVan.Units.GarveVan.ExChange(ref LowElem, ref HighElem);
				}
				double Acc = 0.0;
				{
					int stop_ = HighElem;
					I = LowElem;
					if (I <= stop_) {
						stop_ = stop_ + 1;
						do {
							Val = FVec[I - 1];
							// Zero and negative elements are rejected, because a reciprocal of
							// zero is undefined and signs would let the sum cancel.
							if (Val <= 0.0F) {
								throw new EZenlaVexError(System.String.Concat("Component \"", get_Name(), "\": negative or zero argument passed to HarmonicMean"));
							}
							Acc = CheckFinite(Acc + 1.0 / Val);
							I = I + 1;
						} while (I != stop_);
					}
				}
				// Count divided by the sum of reciprocals. For example, 1, 2, 4 give 3 / (1 + 0.5
				// + 0.25) = 1.714...
				result = CheckFinite((HighElem - LowElem + 1) / Acc);
			}
			return result;
		}
		/// <summary>
		/// Counts the number of vector elements falling into the bins of a histogram
		/// ranging from FirstBin to LastBin with a certain BinWidth. Returns false if
		/// more than 500 bins would be needed. MaxCnt returns the largest count of
		/// all bins.
		/// </summary>
		public bool Histogram(int FirstElem, int LastElem, double FirstBin, double LastBin, double BinWidth, TIntVector Histo, ref int Underflow, ref int Overflow, ref int MaxCnt) {
			int I = 0;
			int J = 0;
			int N = 0;
			bool result = default(bool);
			// The bin count is round(|LastBin - FirstBin| / BinWidth) + 1, LastBin being the lower
			// edge of the last bin. Example: 0..10 with width 2 gives 6 bins. Above 500 bins,
			// nothing is counted and false is returned.
			N = 1 + (int)checked((long)System.Math.Round(CheckFinite(System.Math.Abs(CheckFinite(LastBin - FirstBin))) / BinWidth));
			result = false;
			// Underflow, Overflow and MaxCnt are reset only inside this branch. When false is
			// returned they keep the caller's values, and Histo is left untouched.
			if (N <= 500) {
				result = true;
				// Histo is sized to exactly one slot per bin and cleared before counting.
				if (Histo.NrOfElem != N) {
					Histo.Resize(N);
				}
				Histo.Clear();
				Underflow = 0;
				Overflow = 0;
				MaxCnt = 0;
				{
					// FirstElem..LastElem is not clamped. Reads go through this[I], so positions
					// outside 1..NrOfElem are counted as the value 0.0.
					int stop_ = LastElem;
					I = FirstElem;
					if (I <= stop_) {
						stop_ = stop_ + 1;
						do {
							// Values below FirstBin count as underflow. Values at or beyond the
							// upper edge of the last bin count as overflow. The upper edge is the
							// lower of LastBin + BinWidth and FirstBin + N * BinWidth.
							if (this[I] < FirstBin) {
								Underflow = Underflow + 1;
							}
							else if (this[I] >= CheckFinite(LastBin + BinWidth) || this[I] >= CheckFinite(FirstBin + N * BinWidth)) {
								Overflow = Overflow + 1;
							}
							else {
								// Bin J is 1 + trunc((x - FirstBin) / BinWidth). For example, with
								// FirstBin 0 and width 2, x = 3 falls into bin 2, which covers [2,
								// 4). MaxCnt follows the highest bin count seen so far.
								J = (int)(1 + Borland.Delphi.Units.System.Trunc((this[I] - FirstBin) / BinWidth));
								Histo[J] = Histo[J] + 1;
								if (Histo[J] > MaxCnt) {
									MaxCnt = Histo[J];
								}
							}
							I = I + 1;
						} while (I != stop_);
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Euclidean length of the vector. Setting it rescales the elements.
		/// </summary>
		[Browsable(false)]
		public double Leng { get {
			return CalcVecLeng();
		} set {
			SetVecLeng(value);
		} }
		/// <summary>
		/// Loads a vector from a text file. AdjustVectorSize is True if the vector
		/// is to be resized to store the elements on the file. The file starts with
		/// the indices of the first and last element, followed by the element values.
		/// </summary>
		public bool LoadFromFile(string FileName, bool AdjustVectorSize) {
			int J = 0;
			int I = 0;
			int M = 0;
			bool result = default(bool);
			double Val = default(double);
			Borland.Delphi.Text F = default(Borland.Delphi.Text);
			result = false;
			// Reads the format written by StoreOnFile: two integers J and M, then one value per
			// element J..M. Any failure outside the per-value reads, including Resize throwing
			// above 2000 elements, ends in the outer catch and returns false.
			Borland.Delphi.Units.System.AssignFile(ref F, FileName);
			try {
				Borland.Delphi.Units.System.Reset(F);
				Borland.Delphi.Units.System.IOTest();
				J = F.ReadInteger();
				M = F.ReadInteger();
				Borland.Delphi.Units.System.IOTest();
				// Resize(M) also ignores M <= 0. When the vector is not adjusted, values beyond
				// the current size make the M <= FNElem check below fail.
				if (AdjustVectorSize) {
					Resize(M);
				}
				// When M exceeds the size, nothing is read and false is returned, but the file is
				// still closed and OnChange still fires.
				if (M <= FNElem) {
					result = true;
					{
						int stop_ = M;
						I = J;
						if (I <= stop_) {
							stop_ = stop_ + 1;
							do {
								// A value that fails to read or convert is discarded without an
								// error. That element keeps its old value, and the loop continues
								// with the next index.
								try {
									Val = F.ReadFloat();
									Borland.Delphi.Units.System.IOTest();
									SetVal(I, Val);
								}
								catch (System.Exception E) {
									object ExcObj = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
									Borland.Delphi.Units.System.ExceptObject = ExcObj;
									Borland.Delphi.Units.System.ExceptObject = null;
								}
								I = I + 1;
							} while (I != stop_);
						}
					}
				}
				// result is already true at this point. If closing the file throws, the catch
				// below still returns true.
				Borland.Delphi.Units.System.CloseFile(F);
				Borland.Delphi.Units.System.IOTest();
				Changed();
			}
			catch (System.Exception E) {
				// Setting and then clearing the Delphi exception object swallows the error, and
				// the method reports failure only through its false result. StoreOnFile handles
				// its errors the same way.
				object ExcObj = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
				Borland.Delphi.Units.System.ExceptObject = ExcObj;
				Borland.Delphi.Units.System.ExceptObject = null;
			}
			return result;
		}
		/// <summary>
		/// Calculates the mean and variance of elements LowElem .. HighElem of a vector
		/// with the formulae:
		///
		/// N = HighElem - LowElem + 1
		///
		/// Mean = 1/N Sum(h[i]), sum from LowElem to HighElem
		/// Var = 1/(N-1) [Sum(h[i]^2) - N Mean^2]
		///
		/// The variance is set to 1 if less than 3 elements are in the range.
		/// </summary>
		public void MeanVar(int LowElem, int HighElem, ref double Mean, ref double Variance) {
			int N = 0;
			int I = 0;
			double SumX = default(double);
			double M2 = default(double);
			if (FVec != default(double[])) {
				if (LowElem < 1) {
					LowElem = 1;
				}
				if (LowElem > FNElem) {
					LowElem = FNElem;
				}
				if (HighElem < 1) {
					HighElem = 1;
				}
				if (HighElem > FNElem) {
					HighElem = FNElem;
				}
				if (LowElem > HighElem) {
					GarveVan.Units.GarveVan.ExChange(ref LowElem, ref HighElem);
				}
				N = 0;
				SumX = 0.0;
				M2 = 0.0;
				{
					int stop_ = HighElem;
					I = LowElem;
					if (I <= stop_) {
						stop_ = stop_ + 1;
						do {
							double Val = FVec[I - 1];
							SumX = CheckFinite(SumX + Val);
							M2 = CheckFinite(M2 + Val * Val);
							N = N + 1;
							I = I + 1;
						} while (I != stop_);
					}
				}
				// Variance defaults to 1.0 and is replaced only when at least three elements are
				// in range. When there is no array, Mean and Variance keep the caller's values.
				Variance = 1.0;
				Mean = CheckFinite(SumX / N);
				if (N >= 3) {
					// Sample variance from one pass of sums. For example, 1, 2, 3 give SumX = 6
					// and M2 = 14, so Mean = 2 and Variance = (14 - 36 / 3) / 2 = 1.
					Variance = CheckFinite((M2 - SumX * SumX / N) / (N - 1));
				}
			}
		}
		/// <summary>
		/// Finds the minimum and maximum values of the vector.
		/// </summary>
		public void MinMax(int LowElem, int HighElem, ref double Minimum, ref double Maximum) {
			double Temp = default(double);
			int I = 0;
			// These sentinels are returned unchanged when there is no array. Otherwise any element
			// in range replaces them.
			Minimum = 1.7e+308;
			Maximum = -1.7e+308;
			if (FVec != default(double[])) {
				if (LowElem < 1) {
					LowElem = 1;
				}
				if (LowElem > FNElem) {
					LowElem = FNElem;
				}
				if (HighElem < 1) {
					HighElem = 1;
				}
				if (HighElem > FNElem) {
					HighElem = FNElem;
				}
				if (LowElem > HighElem) {
					GarveVan.Units.GarveVan.ExChange(ref LowElem, ref HighElem);
				}
				{
					int stop_ = HighElem;
					I = LowElem;
					if (I <= stop_) {
						stop_ = stop_ + 1;
						do {
							Temp = FVec[I - 1];
							if (Temp < Minimum) {
								Minimum = Temp;
							}
							if (Temp > Maximum) {
								Maximum = Temp;
							}
							I = I + 1;
						} while (I != stop_);
					}
				}
			}
		}
		/// <summary>
		/// Mirrors the vector contents, the first element permutated with the last,
		/// the second with the one before it, etc...
		/// </summary>
		public void Mirror() {
			int I = 0;
			int J = 0;
			double Acc = 0;
			I = 1;
			// Swaps positions from both ends toward the middle. For example, [1,2,3,4,5] becomes
			// [5,4,3,2,1], and the middle element stays in place. OnChange fires even for a single
			// element.
			J = FNElem;
			if (I < J) {
				do {
					Acc = FVec[I - 1];
					FVec[I - 1] = FVec[J - 1];
					FVec[J - 1] = Acc;
					I = I + 1;
					J = J - 1;
				} while (I < J);
			}
			Changed();
		}
		/// <summary>
		/// Statistical mode within a certain number of vector elements. It returns
		/// the value of the most repeated value, i.e., the one that as the greatest
		/// occurrence in a set of elements LowElem .. HighElem.
		/// </summary>
		public double Mode(int LowElem, int HighElem) {
			double result = default(double);
			int I = 0;
			int J = 0;
			int CntAtJ = 0;
			double[] SortedV = default(double[]);
			int MaxCnt = default(int);
			int MaxIndex = default(int);
			// Mode does not test for a missing array. It clamps the range and then works on a
			// sorted copy, so the vector itself is not reordered.
			if (LowElem < 1) {
				LowElem = 1;
			}
			if (LowElem > FNElem) {
				LowElem = FNElem;
			}
			if (HighElem < 1) {
				HighElem = 1;
			}
			if (HighElem > FNElem) {
				HighElem = FNElem;
			}
			if (LowElem > HighElem) {
				GarveVan.Units.GarveVan.ExChange(ref LowElem, ref HighElem);
			}
			{
				// SortedV is still null here, so this block only allocates a zeroed array with one
				// slot per element in range. The copy branch never runs.
				double[] OldV = SortedV;
				int NewLen = HighElem - LowElem + 1;
				int AllocLen = NewLen;
				if (NewLen < 0) {
					AllocLen = 0;
				}
				double[] NewV = new double[AllocLen];
				if (NewLen > 0 && OldV != default(double[])) {
					int CopyLen;
					if ((CopyLen = OldV.Length) > NewLen) {
						CopyLen = NewLen;
					}
					if (CopyLen > 0) {
						System.Array.Copy(OldV, NewV, CopyLen);
					}
				}
				SortedV = NewV;
			}
			{
				int stop_ = HighElem;
				J = LowElem;
				if (J <= stop_) {
					stop_ = stop_ + 1;
					do {
						SortedV[J - LowElem] = FVec[J - 1];
						J = J + 1;
					} while (J != stop_);
				}
			}
			// Sorting places equal values next to each other, which is what the run counting below
			// relies on.
			GarveVan.Units.GarveVan.SortArray(ref SortedV, true);
			CntAtJ = 0;
			MaxCnt = 0;
			MaxIndex = 0;
			I = 1;
			{
				// CntAtJ counts how many neighbouring equal pairs the current run has. With a
				// strict >, the first run that reaches the highest count wins ties. For example,
				// sorted [1,2,2,3,3] gives MaxIndex 2 and returns 2.
				int stop_ = HighElem - LowElem;
				J = I;
				if (J <= stop_) {
					stop_ = stop_ + 1;
					do {
						if (SortedV[J - 1] == SortedV[J]) {
							CntAtJ = CntAtJ + 1;
							if (CntAtJ > MaxCnt) {
								MaxCnt = CntAtJ;
								MaxIndex = J;
							}
						}
						else {
							CntAtJ = 0;
						}
						J = J + 1;
					} while (J != stop_);
				}
			}
			// If no value repeats, MaxIndex stays 0, and the first element of the sorted copy is
			// returned.
			result = SortedV[MaxIndex];
			return result;
		}
		/// <summary>
		/// Computes a given percentile for the vector, prob in the range 0 .. 100.
		/// </summary>
		public double Percentile(double prob, int LowElem, int HighElem) {
			double result = default(double);
			int I = 0;
			int NrOfVecElem = 0;
			double fr = 0.0;
			double[] SortedV = default(double[]);
			result = 0.0;
			// prob is clamped to 0..100 first. It is applied only when there is an array, and
			// otherwise 0.0 is returned.
			if (prob < 0.0F) {
				prob = 0.0;
			}
			if (prob > 100.0F) {
				prob = 100.0;
			}
			if (FVec != default(double[])) {
				if (LowElem < 1) {
					LowElem = 1;
				}
				if (LowElem > FNElem) {
					LowElem = FNElem;
				}
				if (HighElem < 1) {
					HighElem = 1;
				}
				if (HighElem > FNElem) {
					HighElem = FNElem;
				}
				if (LowElem > HighElem) {
					GarveVan.Units.GarveVan.ExChange(ref LowElem, ref HighElem);
				}
				NrOfVecElem = HighElem - LowElem + 1;
				try {
					{
						double[] OldV = SortedV;
						int NewLen = NrOfVecElem;
						int AllocLen = NewLen;
						if (NewLen < 0) {
							AllocLen = 0;
						}
						double[] NewV = new double[AllocLen];
						if (NewLen > 0 && OldV != default(double[])) {
							int CopyLen;
							if ((CopyLen = OldV.Length) > NewLen) {
								CopyLen = NewLen;
							}
							if (CopyLen > 0) {
								System.Array.Copy(OldV, NewV, CopyLen);
							}
						}
						SortedV = NewV;
					}
					{
						int stop_ = HighElem;
						I = LowElem;
						if (I <= stop_) {
							stop_ = stop_ + 1;
							do {
								SortedV[I - LowElem] = FVec[I - 1];
								I = I + 1;
							} while (I != stop_);
						}
					}
					GarveVan.Units.GarveVan.SortArray(ref SortedV, true);
					if (NrOfVecElem > 0) {
						if (NrOfVecElem == 1) {
							result = SortedV[0];
						}
						else if (prob == 100.0F) {
							result = SortedV[NrOfVecElem - 1];
						}
						else {
							I = (int)(Borland.Delphi.Units.System.Trunc((NrOfVecElem + 1) * prob / 100.0));
							fr = Borland.Delphi.Units.System.Frac(CheckFinite((NrOfVecElem + 1) * prob / 100.0));
							// Ranks below 1 give the first sorted value. For example, n = 4 and
							// prob = 10 give rank 0.5, which becomes I = 1, fr = 0.
							if (I == 0) {
								I = 1;
								fr = 0.0;
							}
							// Ranks past n - 1 are pinned to the last pair with fr = 1, giving the
							// last sorted value. For example, n = 4 and prob = 90 give rank 4.5,
							// which becomes I = 3, fr = 1.
							if (I > NrOfVecElem - 1) {
								I = NrOfVecElem - 1;
								fr = 1.0;
							}
							// SortedV is zero-based, so SortedV[I - 1] is the I-th sorted value,
							// and the result interpolates linearly toward the next one.
							result = CheckFinite(SortedV[I - 1] + (SortedV[I] - SortedV[I - 1]) * fr);
						}
					}
				}
				catch (System.Exception E) {
					// Every exception raised in the try block, including OverflowException from
					// CheckFinite, is rethrown with the same out-of-memory message.
					object ExcObj = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
					Borland.Delphi.Units.System.ExceptObject = ExcObj;
					throw new EZenlaVexError(System.String.Concat("Component \"", get_Name(), "\": not enough memory on heap"));
				}
			}
			return result;
		}
		/// <summary>
		/// Statistical method to calculate the lower, median and upper quartiles Q1, Q2
		/// and Q3, of the vector elements within a sub-range.
		/// </summary>
		public bool Quartiles(int LowElem, int HighElem, ref double Q1, ref double Q2, ref double Q3) {
			int I = 0;
			int NrOfVecElem = 0;
			bool result = default(bool);
			double fr = default(double);
			double[] SortedV = default(double[]);
			result = false;
			Q1 = 0.0;
			Q2 = 0.0;
			Q3 = 0.0;
			if (FVec != default(double[])) {
				// true is returned whenever an array exists. A missing array leaves all three
				// quartiles at 0.0 and returns false.
				result = true;
				if (LowElem < 1) {
					LowElem = 1;
				}
				if (LowElem > FNElem) {
					LowElem = FNElem;
				}
				if (HighElem < 1) {
					HighElem = 1;
				}
				if (HighElem > FNElem) {
					HighElem = FNElem;
				}
				if (LowElem > HighElem) {
					GarveVan.Units.GarveVan.ExChange(ref LowElem, ref HighElem);
				}
				NrOfVecElem = HighElem - LowElem + 1;
				try {
					{
						double[] OldV = SortedV;
						int NewLen = NrOfVecElem;
						int AllocLen = NewLen;
						if (NewLen < 0) {
							AllocLen = 0;
						}
						double[] NewV = new double[AllocLen];
						if (NewLen > 0 && OldV != default(double[])) {
							int CopyLen;
							if ((CopyLen = OldV.Length) > NewLen) {
								CopyLen = NewLen;
							}
							if (CopyLen > 0) {
								System.Array.Copy(OldV, NewV, CopyLen);
							}
						}
						SortedV = NewV;
					}
					{
						int stop_ = HighElem;
						I = LowElem;
						if (I <= stop_) {
							stop_ = stop_ + 1;
							do {
								SortedV[I - LowElem] = FVec[I - 1];
								I = I + 1;
							} while (I != stop_);
						}
					}
					GarveVan.Units.GarveVan.SortArray(ref SortedV, true);
					if (NrOfVecElem > 1) {
						// Each quartile uses the same (n + 1) * p rank and clamping as Percentile,
						// with p = 0.25, 0.5 and 0.75. For example, n = 7 gives ranks 2, 4 and 6,
						// so the quartiles are exactly the 2nd, 4th and 6th sorted values.
						I = (int)(Borland.Delphi.Units.System.Trunc((NrOfVecElem + 1) * 0.25));
						fr = Borland.Delphi.Units.System.Frac(CheckFinite((NrOfVecElem + 1) * 0.25));
						if (I == 0) {
							I = 1;
							fr = 0.0;
						}
						if (I > NrOfVecElem - 1) {
							I = NrOfVecElem - 1;
							fr = 1.0;
						}
						Q1 = CheckFinite(SortedV[I - 1] + (SortedV[I] - SortedV[I - 1]) * fr);
						I = (int)(Borland.Delphi.Units.System.Trunc((NrOfVecElem + 1) * 0.5));
						fr = Borland.Delphi.Units.System.Frac(CheckFinite((NrOfVecElem + 1) * 0.5));
						if (I == 0) {
							I = 1;
							fr = 0.0;
						}
						if (I > NrOfVecElem - 1) {
							I = NrOfVecElem - 1;
							fr = 1.0;
						}
						Q2 = CheckFinite(SortedV[I - 1] + (SortedV[I] - SortedV[I - 1]) * fr);
						I = (int)(Borland.Delphi.Units.System.Trunc((NrOfVecElem + 1) * 0.75));
						fr = Borland.Delphi.Units.System.Frac(CheckFinite((NrOfVecElem + 1) * 0.75));
						if (I == 0) {
							I = 1;
							fr = 0.0;
						}
						if (I > NrOfVecElem - 1) {
							I = NrOfVecElem - 1;
							fr = 1.0;
						}
						Q3 = CheckFinite(SortedV[I - 1] + (SortedV[I] - SortedV[I - 1]) * fr);
					}
					else {
						// A one-element range makes all three quartiles equal to that element.
						Q1 = SortedV[0];
						Q2 = SortedV[0];
						Q3 = SortedV[0];
					}
				}
				catch (System.Exception E) {
					object ExcObj = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
					Borland.Delphi.Units.System.ExceptObject = ExcObj;
					throw new EZenlaVexError(System.String.Concat("Component \"", get_Name(), "\": not enough memory on heap"));
				}
			}
			return result;
		}
		/// <summary>
		/// Resizes a vector. Previous data is preserved.
		/// </summary>
		public bool Resize(int NE) {
			bool result = default(bool);
			result = true;
			// The 2000-element ceiling is checked before anything else, even when NE equals the
			// current size.
			if (NE > 2000) {
				throw new BelsaRel.ESDLError(global::ZenlaVex.Units.ZenlaVex.GetLightEdMsg("TVector.Resize"));
			}
			// An unchanged size returns true without firing OnChange. A requested size of zero or
			// less returns false and keeps the current data.
			if (NE != NrOfElem) {
				result = false;
				if (NE > 0) {
					try {
						{
							double[] OldVec = FVec;
							int AllocLen = NE;
							if (NE < 0) {
								AllocLen = 0;
							}
							// The new array is zero-initialized, and up to NE old values are
							// copied across. Growing 3 to 5 keeps the three values and appends two
							// zeros, while shrinking 5 to 3 drops the last two. IsEmpty is not
							// touched.
							double[] NewVec = new double[AllocLen];
							if (NE > 0 && OldVec != default(double[])) {
								int CopyLen;
								if ((CopyLen = OldVec.Length) > NE) {
									CopyLen = NE;
								}
								if (CopyLen > 0) {
									System.Array.Copy(OldVec, NewVec, CopyLen);
								}
							}
							FVec = NewVec;
						}
						FNElem = NE;
						result = true;
						Changed();
					}
					catch (System.Exception E) {
						object ExcObj = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
						Borland.Delphi.Units.System.ExceptObject = ExcObj;
						throw new EZenlaVexError(System.String.Concat("Component \"", get_Name(), "\": not enough memory"));
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Stores the elements FirstElem .. LastElem of the vector on a text file.
		/// The first line holds the indices of the first and last element, followed
		/// by one element per line, written with the given Precision. A Precision
		/// of -1 or -2 selects a field width of 13 or 26 characters.
		/// </summary>
		public bool StoreOnFile(int FirstElem, int LastElem, int Precision, string FileName) {
			int I = 0;
			int FloatWidth = 0;
			bool result = default(bool);
			Borland.Delphi.Text F = default(Borland.Delphi.Text);
			result = false;
			// Precision values below -2 become 2, and values above 20 become 20. Only -1 and -2
			// change FloatWidth from its default of 1.
			if (Precision < -2) {
				Precision = 2;
			}
			if (Precision > 20) {
				Precision = 20;
			}
			FloatWidth = 1;
			if (Precision == -2) {
				FloatWidth = 26;
			}
			if (Precision == -1) {
				FloatWidth = 13;
			}
			// Reversed bounds are swapped first, then FirstElem is raised to at least 1 and
			// LastElem lowered to at most FNElem.
			if (LastElem < FirstElem) {
				GarveVan.Units.GarveVan.ExChange(ref LastElem, ref FirstElem);
			}
			if (FirstElem < 1) {
				FirstElem = 1;
			}
			if (LastElem > FNElem) {
				LastElem = FNElem;
			}
			Borland.Delphi.Units.System.AssignFile(ref F, FileName);
			try {
				Borland.Delphi.Units.System.Rewrite(F);
				Borland.Delphi.Units.System.IOTest();
				// The header line holds the first and last index separated by a space.
				// LoadFromFile reads these two integers back as J and M.
				F.WriteInteger(FirstElem, 0).WriteWideChar(' ', 0).WriteInteger(LastElem, 0).WriteLn();
				Borland.Delphi.Units.System.IOTest();
				{
					int stop_ = LastElem;
					I = FirstElem;
					if (I <= stop_) {
						stop_ = stop_ + 1;
						do {
							F.WriteFloat(GetVal(I), FloatWidth, Precision).WriteLn();
							Borland.Delphi.Units.System.IOTest();
							I = I + 1;
						} while (I != stop_);
					}
				}
				Borland.Delphi.Units.System.CloseFile(F);
				Borland.Delphi.Units.System.IOTest();
				// true is returned only after every line is written and the file is closed. Any
				// I/O error is swallowed by the catch and returns false.
				result = true;
			}
			catch (System.Exception E) {
				object ExcObj = (E is RuntimeWrappedException) ? ((RuntimeWrappedException)E).WrappedException : E;
				Borland.Delphi.Units.System.ExceptObject = ExcObj;
				Borland.Delphi.Units.System.ExceptObject = null;
			}
			return result;
		}
		/// <summary>
		/// Computes the skewness and the excess kurtosis of a (portion of) vector.
		/// </summary>
		public void SkewKurt(int LowElem, int HighElem, ref double Skewness, ref double Kurtosis) {
			int NumData = 0;
			// The count from SkewKurtIntern is not needed here and is discarded.
			SkewKurtIntern(LowElem, HighElem, ref Skewness, ref Kurtosis, ref NumData);
		}
		/// <summary>
		/// Computes the sample skewness and the sample excess kurtosis of a (portion of)
		/// vector, corrected for small sample sizes. Both are set to zero if fewer
		/// than four elements are in the range.
		/// </summary>
		public void SkewKurtSample(int LowElem, int HighElem, ref double Skewness, ref double Kurtosis) {
			int NumData = 0;
			SkewKurtIntern(LowElem, HighElem, ref Skewness, ref Kurtosis, ref NumData);
			if (NumData > 3) {
				// Small-sample corrections applied to the population values. Excess kurtosis
				// becomes (K + 3) * n^2 (n + 1) / ((n - 1)(n - 2)(n - 3)) - 3 (n - 1)^2 / ((n -
				// 2)(n - 3)), and skewness is multiplied by n^2 / ((n - 1)(n - 2)). For example, n
				// = 4 multiplies skewness by 16 / 6.
				Kurtosis = CheckFinite((Kurtosis + 3.0) * NumData * NumData * (NumData + 1) / (NumData - 1) / (NumData - 2) / (NumData - 3) - (double)(3 * ((NumData - 1) * (NumData - 1))) / (double)(NumData - 2) / (NumData - 3));
				Skewness = CheckFinite(Skewness * NumData * NumData / (NumData - 1) / (NumData - 2));
			}
			else {
				Kurtosis = 0.0;
				Skewness = 0.0;
			}
		}
		/// <summary>
		/// Shuffles the vector element positions at random.
		/// </summary>
		public void ShuffleElems() {
			int I = 0;
			int IR1 = 0;
			int IR2 = 0;
			double Acc = default(double);
			// The generator is reseeded on every call, then FNElem swaps are made between two
			// positions chosen uniformly from 1..FNElem. Both positions may be the same element.
			// OnChange is not raised.
			Borland.Delphi.Units.System.Randomize();
			{
				int stop_ = FNElem;
				int First = 1;
				int Last = stop_;
				stop_ = stop_ - First + 1;
				if (First <= Last) {
					I = First;
					do {
						// Random(FNElem) yields 0..FNElem - 1, so adding 1 produces a valid
						// 1-based position.
						IR1 = 1 + Borland.Delphi.Units.System.Random(FNElem);
						IR2 = 1 + Borland.Delphi.Units.System.Random(FNElem);
						Acc = FVec[IR1 - 1];
						FVec[IR1 - 1] = FVec[IR2 - 1];
						FVec[IR2 - 1] = Acc;
						stop_ = stop_ - 1;
					} while (stop_ != 0);
				}
			}
		}
		/// <summary>
		/// Scalar multiplication
		/// </summary>
		public void SMult(double scalar) {
			int I = 0;
			if (FVec != default(double[])) {
				{
					int stop_ = FNElem;
					I = 1;
					if (I <= stop_) {
						stop_ = stop_ + 1;
						do {
							// Each product is checked, so a scalar that overflows any element
							// throws partway through, leaving the earlier elements already scaled.
							FVec[I - 1] = CheckFinite(FVec[I - 1] * scalar);
							I = I + 1;
						} while (I != stop_);
					}
				}
				Changed();
			}
		}
		/// <summary>
		/// Vector subtraction.
		/// </summary>
		public void Subtract(TVector OtherVec) {
			int I = 0;
			if (FVec != default(double[]) && OtherVec != default(TVector)) {
				if (OtherVec.NrOfElem != FNElem) {
					throw new EZenlaVexError(System.String.Concat("Component \"", get_Name(), "\": vectors have different dimensions"));
				}
				{
					int stop_ = FNElem;
					I = 1;
					if (I <= stop_) {
						stop_ = stop_ + 1;
						do {
							// This mirrors Add: the sizes must match, a null OtherVec is ignored,
							// and each element is checked for a finite result.
							FVec[I - 1] = CheckFinite(FVec[I - 1] - OtherVec[I]);
							I = I + 1;
						} while (I != stop_);
					}
				}
				Changed();
			}
		}
		/// <summary>
		/// Sorts the elements in a vector. Ascending is true for increasing order
		/// and false for decreasing order. RangeFirst/RangeLast are range boundaries
		/// that enable partial element sorting.
		/// </summary>
		public void SortElems(bool Ascending, int RangeFirst, int RangeLast) {
			int Gap = 0;
			int i = 0;
			double Temp = 0.0;
			bool Done = false;
			if (RangeFirst > RangeLast) {
				GarveVan.Units.GarveVan.ExChange(ref RangeFirst, ref RangeLast);
			}
			if (RangeFirst < 1) {
				RangeFirst = 1;
			}
			if (RangeFirst > FNElem) {
				RangeFirst = FNElem;
			}
			if (RangeLast < 1) {
				RangeLast = 1;
			}
			if (RangeLast > FNElem) {
				RangeLast = FNElem;
			}
			// Comb sort: the gap starts at RangeLast - RangeFirst and shrinks by a factor of 1.3
			// before each pass, with a floor of 1. For range 1..10, the gaps are 6, 4, 3, 2 and
			// then 1, repeated until a pass makes no swap. A range of fewer than two elements
			// sorts nothing and fires no event.
			Gap = RangeLast - RangeFirst;
			if (Gap > 0) {
				if (Ascending) {
					do {
						Gap = (int)(Borland.Delphi.Units.System.Trunc(Gap / 1.3));
						if (Gap == 0) {
							Gap = 1;
						}
						i = RangeFirst;
						Done = false;
						do {
							// Compares elements that are Gap positions apart and swaps them when
							// they are out of order. Done records that this pass made a change.
							if (FVec[i - 1] > FVec[i + Gap - 1]) {
								Temp = FVec[i - 1];
								FVec[i - 1] = FVec[i + Gap - 1];
								FVec[i + Gap - 1] = Temp;
								Done = true;
								// Each swap is reported through OnSortExchange with both 1-based
								// positions. The handler therefore runs once per exchange while
								// sorting is still in progress.
								SortExchange(0, i, i + Gap, 0, 0);
							}
							i = i + 1;
						} while (i + Gap <= RangeLast);
					} while (Gap != 1 || Done);
				}
				else {
					do {
						Gap = (int)(Borland.Delphi.Units.System.Trunc(Gap / 1.3));
						if (Gap == 0) {
							Gap = 1;
						}
						i = RangeFirst;
						Done = false;
						do {
							if (FVec[i - 1] < FVec[i + Gap - 1]) {
								Temp = FVec[i - 1];
								FVec[i - 1] = FVec[i + Gap - 1];
								FVec[i + Gap - 1] = Temp;
								Done = true;
								SortExchange(0, i, i + Gap, 0, 0);
							}
							i = i + 1;
						} while (i + Gap <= RangeLast);
					} while (Gap != 1 || Done);
				}
				// OnChange fires once after the whole sort, not once per swap.
				Changed();
			}
		}
		/// <summary>
		/// Gives the sum of elements within a range of the vector.
		/// </summary>
		public double Sum(int LowElem, int HighElem) {
			int I = 0;
			// An empty or missing array gives 0.0. Otherwise the sum covers the clamped range.
			double result = 0.0;
			if (FVec != default(double[])) {
				if (LowElem < 1) {
					LowElem = 1;
				}
				if (LowElem > FNElem) {
					LowElem = FNElem;
				}
				if (HighElem < 1) {
					HighElem = 1;
				}
				if (HighElem > FNElem) {
					HighElem = FNElem;
				}
				if (LowElem > HighElem) {
					GarveVan.Units.GarveVan.ExChange(ref LowElem, ref HighElem);
				}
				{
					int stop_ = HighElem;
					I = LowElem;
					if (I <= stop_) {
						stop_ = stop_ + 1;
						do {
							result = CheckFinite(result + FVec[I - 1]);
							I = I + 1;
						} while (I != stop_);
					}
				}
			}
			return result;
		}
		/// <summary>
		/// A plain flag with no validation. Setting it does not raise OnChange or alter any
		/// element.
		/// </summary>
		[Browsable(false)]
		public bool IsEmpty { get {
			return FIsEmpty;
		} set {
			FIsEmpty = value;
		} }
		/// <summary>
		/// Exposed to other languages as Elem, the indexer is 1-based and inherits the GetVal and
		/// SetVal behavior. Out-of-range reads return 0.0, and out-of-range writes are ignored.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Elem")]
		[Browsable(false)]
		public double this[int Elem] { get {
			return GetVal(Elem);
		} set {
			SetVal(Elem, value);
		} }
		/// <summary>
		/// The setter goes through SetVecSize, so zero and negative sizes are ignored rather than
		/// rejected.
		/// </summary>
		[Browsable(true)]
		public int NrOfElem { get {
			return FNElem;
		} set {
			SetVecSize(value);
		} }
		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnChange() {
			return FOnChange;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnChange(TNotifyEvent Value) {
			// The handler is replaced rather than added to. Clearing the field first means that
			// after += the field holds exactly Value. MethodImplOptions.Synchronized serializes
			// these accessors on the instance.
			FOnChange = default(TNotifyEvent);
			FOnChange += Value;
		}
		public event TNotifyEvent OnChange { [MethodImpl(MethodImplOptions.Synchronized)] add {
			set_OnChange(value);
		} [MethodImpl(MethodImplOptions.Synchronized)] remove {
			// Removal clears the handler only if the delegate equals the one currently stored.
			// Otherwise it does nothing.
			if (get_OnChange() == value) {
				set_OnChange(default(TNotifyEvent));
			}
		} }
		[MethodImpl(MethodImplOptions.Synchronized)]
		public global::BelsaRel.TSortExchgEvent get_OnSortExchange() {
			global::BelsaRel.TSortExchgEvent result = default(global::BelsaRel.TSortExchgEvent);
			result = FOnSortExchange;
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnSortExchange(global::BelsaRel.TSortExchgEvent Value) {
			// The same replace-not-add rule as set_OnChange, applied to the sort-exchange handler.
			FOnSortExchange = default(global::BelsaRel.TSortExchgEvent);
			FOnSortExchange += Value;
		}
		public event global::BelsaRel.TSortExchgEvent OnSortExchange { [MethodImpl(MethodImplOptions.Synchronized)] add {
			set_OnSortExchange(value);
		} [MethodImpl(MethodImplOptions.Synchronized)] remove {
			if (get_OnSortExchange() == value) {
				set_OnSortExchange(default(global::BelsaRel.TSortExchgEvent));
			}
		} }
		/// <summary>
		/// From here on, each member forwards to TComponentHelper, TPersistentHelper or
		/// TObjectHelper with this instance. Explicit interface implementations call the virtual
		/// versions, so overrides in subclasses are honored when the VCL calls through
		/// IVclComponent or IVclPersistent.
		/// </summary>
		[return: TComponentName()]
		protected internal string GetName() {
			return TComponentHelper.GetName(this);
		}
		[SpecialName]
		[return: TComponentName()]
		public string get_Name() {
			return GetName();
		}
		protected internal virtual void SetName([In, TComponentName()]string NewName) {
			TComponentHelper.SetName(this, NewName);
		}
		/// <summary>
		/// The IVclComponent entry point routes to the virtual SetName, so renames made by the
		/// framework also pass through any override.
		/// </summary>
		void Borland.Vcl.IVclComponent.SetName(string NewName) {
			SetName(NewName);
		}
		[SpecialName]
		public void set_Name([In, TComponentName()]string NewName) {
			SetName(NewName);
		}
		public bool stored_Name() {
			return TComponentHelper.stored_Name(this);
		}
		[return: Variant()]
		protected internal object GetTag() {
			return TComponentHelper.GetTag(this);
		}
		[Variant(), Browsable(true)]
		public object Tag { [return: Variant()]
		get {
			return GetTag();
		} [param: Variant()]
		set {
			SetTag(value);
		} }
		protected internal void SetTag([Variant()]object Value) {
			TComponentHelper.SetTag(this, Value);
		}
		protected internal void ChangeName([In, TComponentName()]string NewName) {
			TComponentHelper.ChangeName(this, NewName);
		}
		protected internal virtual void DefineProperties(global::Borland.Vcl.TFiler Filer) {
			TComponentHelper.DefineProperties(this, Filer);
		}
		void Borland.Vcl.IVclPersistent.DefineProperties(TFiler Filer) {
			DefineProperties(Filer);
		}
		protected internal virtual void GetChildren(global::Borland.Vcl.TGetChildProc Proc, global::System.ComponentModel.Component Root) {
			TComponentHelper.GetChildren(this, Proc, Root);
		}
		void Borland.Vcl.IVclComponent.GetChildren(global::Borland.Vcl.TGetChildProc Proc, global::System.ComponentModel.Component Root) {
			GetChildren(Proc, Root);
		}
		protected internal virtual global::System.ComponentModel.Component GetChildOwner() {
			return TComponentHelper.GetChildOwner(this);
		}
		global::System.ComponentModel.Component Borland.Vcl.IVclComponent.GetChildOwner() {
			return GetChildOwner();
		}
		protected internal virtual global::System.ComponentModel.Component GetChildParent() {
			return TComponentHelper.GetChildParent(this);
		}
		global::System.ComponentModel.Component Borland.Vcl.IVclComponent.GetChildParent() {
			return GetChildParent();
		}
		protected internal virtual global::System.MarshalByRefObject GetOwner() {
			return TComponentHelper.GetOwner(this);
		}
		global::System.MarshalByRefObject Borland.Vcl.IVclPersistent.GetOwner() {
			return GetOwner();
		}
		protected internal TComponentSite GetSiteObject() {
			return TComponentHelper.GetSiteObject(this);
		}
		protected internal void HandleDisposed(object Sender, global::System.EventArgs Args) {
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}
		protected internal virtual void Loaded() {
			TComponentHelper.Loaded(this);
		}
		void Borland.Vcl.IVclComponent.Loaded() {
			Loaded();
		}
		protected internal virtual void Notification(global::System.ComponentModel.Component AComponent, global::Borland.Vcl.TOperation Operation) {
			TComponentHelper.Notification(this, AComponent, Operation);
		}
		void Borland.Vcl.IVclComponent.Notification(global::System.ComponentModel.Component AComponent, global::Borland.Vcl.TOperation Operation) {
			Notification(AComponent, Operation);
		}
		protected internal virtual void PaletteCreated() {
			TComponentHelper.PaletteCreated(this);
		}
		void Borland.Vcl.IVclComponent.PaletteCreated() {
			PaletteCreated();
		}
		protected internal virtual void ReadState(global::Borland.Vcl.TReader Reader) {
			TComponentHelper.ReadState(this, Reader);
		}
		void Borland.Vcl.IVclComponent.ReadState(TReader Reader) {
			ReadState(Reader);
		}
		protected internal void SetAncestor(bool Value) {
			TComponentHelper.SetAncestor(this, Value);
		}
		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)]bool SetChildren) {
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}
		protected internal void SetInline(bool Value) {
			TComponentHelper.SetInline(this, Value);
		}
		protected internal void SetDesignInstance(bool Value) {
			TComponentHelper.SetDesignInstance(this, Value);
		}
		protected internal virtual void SetChildOrder(global::System.ComponentModel.Component Child, int Order) {
			TComponentHelper.SetChildOrder(this, Child, Order);
		}
		void Borland.Vcl.IVclComponent.SetChildOrder(global::System.ComponentModel.Component Child, int Order) {
			SetChildOrder(Child, Order);
		}
		protected internal virtual void Updating() {
			TComponentHelper.Updating(this);
		}
		void Borland.Vcl.IVclComponent.Updating() {
			Updating();
		}
		protected internal virtual void Updated() {
			TComponentHelper.Updated(this);
		}
		void Borland.Vcl.IVclComponent.Updated() {
			Updated();
		}
		protected internal virtual void ValidateRename(global::System.ComponentModel.Component AComponent, [In]string CurName, [In]string NewName) {
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}
		void Borland.Vcl.IVclComponent.ValidateRename(global::System.ComponentModel.Component AComponent, string CurName, string NewName) {
			ValidateRename(AComponent, CurName, NewName);
		}
		protected internal virtual void ValidateContainer(global::System.ComponentModel.Component AComponent) {
			TComponentHelper.ValidateContainer(this, AComponent);
		}
		void Borland.Vcl.IVclComponent.ValidateContainer(global::System.ComponentModel.Component AComponent) {
			ValidateContainer(AComponent);
		}
		protected internal virtual void ValidateInsert(global::System.ComponentModel.Component AComponent) {
			TComponentHelper.ValidateInsert(this, AComponent);
		}
		void Borland.Vcl.IVclComponent.ValidateInsert(global::System.ComponentModel.Component AComponent) {
			ValidateInsert(AComponent);
		}
		protected internal virtual void WriteState(global::Borland.Vcl.TWriter Writer) {
			TComponentHelper.WriteState(this, Writer);
		}
		void Borland.Vcl.IVclComponent.WriteState(TWriter Writer) {
			WriteState(Writer);
		}
		public void DestroyComponents() {
			TComponentHelper.DestroyComponents(this);
		}
		public void Destroying() {
			TComponentHelper.Destroying(this);
		}
		public virtual bool ExecuteAction(global::Borland.Vcl.TBasicAction Action) {
			return TComponentHelper.ExecuteAction(this, Action);
		}
		public global::System.ComponentModel.Component FindComponent([In]string AName) {
			return TComponentHelper.FindComponent(this, AName);
		}
		public void FreeNotification(global::System.ComponentModel.Component AComponent) {
			TComponentHelper.FreeNotification(this, AComponent);
		}
		public void RemoveFreeNotification(global::System.ComponentModel.Component AComponent) {
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}
		public TComponentEnumerator GetEnumerator() {
			return TComponentHelper.GetEnumerator(this);
		}
		public virtual global::System.ComponentModel.Component GetParentComponent() {
			return TComponentHelper.GetParentComponent(this);
		}
		public virtual string GetNamePath() {
			return TComponentHelper.GetNamePath(this);
		}
		public virtual bool HasParent() {
			return TComponentHelper.HasParent(this);
		}
		public void InsertComponent(global::System.ComponentModel.Component AComponent) {
			TComponentHelper.InsertComponent(this, AComponent);
		}
		public void RemoveComponent(global::System.ComponentModel.Component AComponent) {
			TComponentHelper.RemoveComponent(this, AComponent);
		}
		public virtual void SetParentComponent(global::System.ComponentModel.Component Value) {
			TComponentHelper.SetParentComponent(this, Value);
		}
		public void SetSubComponent(bool IsSubComponent) {
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}
		public virtual bool UpdateAction(global::Borland.Vcl.TBasicAction Action) {
			return TComponentHelper.UpdateAction(this, Action);
		}
		public bool IsImplementorOf([In, IInterface()]object I) {
			return TComponentHelper.IsImplementorOf(this, I);
		}
		public bool ReferenceInterface([In, IInterface()]object I, global::Borland.Vcl.TOperation Operation) {
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}
		public static void ChangeComponentName(global::System.ComponentModel.Component Instance, [In]string NewName) {
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}
		public static void SetComponentParent(global::System.ComponentModel.Component Instance, global::System.ComponentModel.Component Parent) {
			TComponentHelper.SetComponentParent(Instance, Parent);
		}
		protected internal virtual void AssignTo(global::System.MarshalByRefObject Dest) {
			TPersistentHelper.AssignTo(this, Dest);
		}
		void Borland.Vcl.IVclPersistent.AssignTo(global::System.MarshalByRefObject Dest) {
			AssignTo(Dest);
		}
		public virtual void Assign(global::System.MarshalByRefObject Source) {
			TPersistentHelper.Assign(this, Source);
		}
		public virtual global::Borland.Vcl.IDesignerNotify GetRootDesigner() {
			return TPersistentHelper.GetRootDesigner(this);
		}
		public void Free() {
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ObjectClass))]
		public ObjectClass ClassType() {
			return TObjectHelper.ClassType(this);
		}
		[TMethod(4u)]
		public static string ClassName(VectorClass Self) {
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(4u)]
		public static bool ClassNameIs(VectorClass Self, [In]string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4u)]
		[return: TAliasType(typeof(ObjectClass))]
		public static ObjectClass ClassParent(VectorClass Self) {
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(4u)]
		public static global::System.Type ClassInfo(VectorClass Self) {
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4u)]
		public static bool InheritsFrom(VectorClass Self, ObjectClass AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4u)]
		public static global::System.Reflection.MemberInfo MethodAddress(VectorClass Self, [In]string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4u)]
		public static string MethodName(VectorClass Self, global::System.Reflection.MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In]string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Ensures the static constructor of ZenlaVex.Units.ZenlaVex has run before any TVector
		/// member is used.
		/// </summary>
		static TVector() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZenlaVex.Units.ZenlaVex).TypeHandle);
		}
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliantAttribute(false)]
		public class VectorClass : ObjectClass {
			/// <summary>
			/// A single shared metaclass instance, created by the static constructor. It also
			/// forces the TVector type initializer to run.
			/// </summary>
			public static VectorClass Instance;
			public VectorClass() {
				FInstanceTypeHandle = typeof(TVector).TypeHandle;
			}
			static VectorClass() {
				{
					Instance = new VectorClass();
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::ZenlaVex.TVector).TypeHandle);
				}
			}
			/// <summary>
			/// Lets framework code construct a TVector through the metaclass. It always creates a
			/// new component owned by AOwner.
			/// </summary>
			public virtual object CreateInstance(global::System.ComponentModel.Component AOwner) {
				return (new TVector(AOwner));
			}
			protected internal virtual void UpdateRegistry(bool Register, [In]string ClassID, [In]string ProgID) {
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
	}
}
