/*
 * Holds a 1-based vector of int values as a VCL-style component and provides arithmetic,
 * statistics, search, sorting and text-file load/save over it. Element k lives at FVec[k-1] and
 * FNElem is the element count; after construction, Resize is the only method that reallocates
 * FVec, and it caps the size at 2000. Most methods that take a range clamp both bounds into
 * 1..FNElem and swap them when reversed, so out-of-range or reversed bounds are accepted. Most
 * mutating methods notify the single OnChange handler through Changed, and SortElems reports each
 * swap through OnSortExchange. Floating-point steps pass through CheckFloat, which turns NaN or
 * infinity into an OverflowException, and the remaining members forward component, persistence and
 * metaclass calls to the Borland helper classes.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ZenlaVex {

  [Borland.Delphi.TUnitName("ZenlaVex")]
  public partial class TIntVector : System.ComponentModel.Component, System.IDisposable, Borland.Vcl.IVclComponent, Borland.Vcl.IVclPersistent {
    // fields
    internal int[] FVec;
    /// <summary>
    /// Logical element count. The constructor and Resize set it together with FVec, so it matches
    /// FVec.Length. It is at least 1, because Resize ignores sizes of zero or less.
    /// </summary>
    internal int FNElem;
    /// <summary>
    /// Flag read and written through IsEmpty. Clear sets it, and Fill and SetVal reset it. Add,
    /// Resize, SMult and the other mutators leave it unchanged, so it does not reflect the actual
    /// contents.
    /// </summary>
    private bool FIsEmpty;
    /// <summary>
    /// Holds a single handler, not a list. Adding a handler to OnChange replaces the one stored
    /// here.
    /// </summary>
    private Borland.Vcl.TNotifyEvent FOnChange;
    /// <summary>
    /// Single handler invoked by SortExchange for every swap made by SortElems.
    /// </summary>
    private BelsaRel.TSortExchgEvent FOnSortExchange;
    /// <summary>
    /// Guards Dispose so the base disposal runs only once.
    /// </summary>
    private bool Disposed_;


    /// <summary>
    /// Every floating-point intermediate in the statistics methods passes through here. A NaN or
    /// infinite value aborts the calculation with OverflowException instead of silently spreading
    /// into the result.
    /// </summary>
    private static double CheckFloat(double value)
    {
        if (Double.IsNaN(value) || Double.IsInfinity(value))
        {
            throw new System.OverflowException();
        }
        return value;
    }

    /// <summary>
    /// Resizes by copying into a new array. The common prefix is kept and new slots default to 0,
    /// and a negative length gives an empty array. For example, [7,8,9] resized to 5 gives
    /// [7,8,9,0,0], and resized to 2 gives [7,8].
    /// </summary>
    private static int[] SetLength(int[] source, int length)
    {
        int[] result = new int[length < 0 ? 0 : length];
        if (source != null)
        {
            System.Array.Copy(source, result, Math.Min(source.Length, result.Length));
        }
        return result;
    }

    /// <summary>
    /// Converts the 1-based index to FVec[Elem-1]. An index outside 1..FNElem reads as 0 instead of
    /// throwing, which Correlate relies on to pad shifted reads with zeros.
    /// </summary>
    internal int GetVal(int Elem)
    {
        int Result;
        if (((FVec != (Array)null) && (Elem >= 1)) && (Elem <= FNElem))
        {
            Result = FVec[Elem - 1];
        }
        else
        {
            Result = 0;
        }
        return Result;
    }

    /// <summary>
    /// Writes outside 1..FNElem are silently ignored. A successful write clears the empty flag and
    /// fires Changed once per element, so bulk loops such as Clone and CopyFrom raise many
    /// notifications.
    /// </summary>
    internal void SetVal(int Elem, int Value)
    {
        if (((FVec != (Array)null) && (Elem >= 1)) && (Elem <= FNElem))
        {
            FVec[Elem - 1] = Value;
            FIsEmpty = false;
            Changed();
        }
    }

    /// <summary>
    /// Euclidean norm, recomputed on every call and never cached. For example, [3,4] gives
    /// sqrt(9+16) = 5.
    /// </summary>
    internal double CalcVecLeng()
    {
        double result = 0;
        if (FVec != null)
        {
            for (int i = 1; i <= FNElem; i++)
            {
                // Casting to double before squaring keeps the int product from overflowing when
                // elements are large.
                result = CheckFloat(result + ((double)FVec[i - 1] * FVec[i - 1]));
            }
            result = Borland.Delphi.Units.System.Sqrt(result);
        }
        return result;
    }

    /// <summary>
    /// Setter path for NrOfElem. Non-positive sizes and the current size are ignored, so Resize and
    /// its Changed notification run only for a real size change.
    /// </summary>
    internal void SetIntVecSize(int sz)
    {
        if ((sz > 0) && (sz != FNElem))
        {
            Resize(sz);
        }
    }

    /// <summary>
    /// Shared core of SkewKurt and SkewKurtSample. It returns the population skewness and excess
    /// kurtosis for the clamped range, and returns NumData so the sample variant can apply its
    /// small-sample correction. Both outputs start at 0 and stay 0 when the range has 3 or fewer
    /// elements. If FVec is null, NumData keeps the caller's value.
    /// </summary>
    internal void SkewKurtIntern(
        int LowElem,
        int HighElem,
        ref double Skewness,
        ref double Kurtosis,
        ref int NumData
    )
    {
        double a;
        double s;
        double Avg;
        double mfsum;
        double dvar;
        Skewness = 0;
        Kurtosis = 0;
        if (FVec != null)
        {
            // Bounds are clamped into 1..FNElem and then swapped if reversed. For example, with
            // FNElem 10, (12, -3) becomes (10, 1) and then (1, 10).
            if (LowElem < 1)
            {
                LowElem = 1;
            }
            if (LowElem > FNElem)
            {
                LowElem = FNElem;
            }
            if (HighElem < 1)
            {
                HighElem = 1;
            }
            if (HighElem > FNElem)
            {
                HighElem = FNElem;
            }
            if (LowElem > HighElem)
            {
                GarveVan.Units.GarveVan.ExChange(ref LowElem, ref HighElem);
            }

            NumData = HighElem - LowElem + 1;
            // At least four values are needed. Otherwise Skewness and Kurtosis stay 0, while
            // NumData still reports the range size.
            if (NumData > 3)
            {
                // First pass computes the mean. The second pass then accumulates the second, third
                // and fourth central moments in mfsum, Skewness and Kurtosis.
                double Sum = 0;
                for (int i = LowElem; i <= HighElem; i++)
                {
                    Sum = CheckFloat(Sum + FVec[i - 1]);
                }

                Avg = CheckFloat(Sum / NumData);
                mfsum = 0;
                Sum = 0;
                // Sum is reused here to total the deviations from the mean. In exact arithmetic
                // that total is 0, and it feeds the correction term in the variance below.
                for (int i = LowElem; i <= HighElem; i++)
                {
                    a = CheckFloat(FVec[i - 1] - Avg);
                    Sum = CheckFloat(Sum + a);
                    dvar = CheckFloat(a * a);
                    mfsum = CheckFloat(mfsum + dvar);
                    dvar = CheckFloat(dvar * a);
                    Skewness = CheckFloat(Skewness + dvar);
                    dvar = CheckFloat(dvar * a);
                    Kurtosis = CheckFloat(Kurtosis + dvar);
                }

                if (NumData > 1)
                {
                    // s is the sample standard deviation, with divisor n-1, computed from the sum
                    // of squared deviations minus Sum²/n.
                    s = Borland.Delphi.Units.System.Sqrt(CheckFloat((mfsum - ((Sum * Sum) / NumData)) / (NumData - 1)));
                    // When all values in the range are equal, s is 0 and every deviation is 0. The
                    // accumulated moment sums are then 0 as well, so both results stay 0 and no
                    // division happens.
                    if (s != 0)
                    {
                        Skewness = CheckFloat(Skewness / NumData / s / s / s);
                        // Subtracting 3 gives excess kurtosis, so a normal distribution scores
                        // about 0. The third and fourth moment sums are divided by n and by s³ and
                        // s⁴.
                        Kurtosis = CheckFloat(Kurtosis / NumData / (s * s * (s * s)) - 3);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Forwards a swap report to OnSortExchange when a handler is assigned. SortElems passes 0 as
    /// ExchgWhat, the two 1-based swapped indices, and 0 for first and last.
    /// </summary>
    protected internal void SortExchange(
        byte ExchgWhat,
        int index1,
        int index2,
        int first,
        int last
    )
    {
        if ((object)FOnSortExchange != null) {
            FOnSortExchange(this, ExchgWhat, index1, index2, first, last);
        }
    }

    /// <summary>
    /// Registers the component with its owner through the helper, then creates a one-element vector
    /// holding 0 and marks it empty. An allocation failure is re-raised as EZenlaVexError that
    /// names the component.
    /// </summary>
    public TIntVector(System.ComponentModel.Component AOwner)
    {
        Borland.Vcl.TComponentHelper.Create(this, AOwner);
        FIsEmpty = true;
        FNElem = 1;
        try
        {
            FVec = SetLength(FVec, FNElem);
            for (int i = 1; i <= FNElem; i++)
            {
                FVec[i - 1] = 0;
            }
        }
        catch (System.Exception ex)
        {
            // If a non-Exception object was thrown, it is unwrapped before being stored as the
            // current exception object.
            object e = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? (ex as System.Runtime.CompilerServices.RuntimeWrappedException).WrappedException : ex;
            Borland.Delphi.Units.System.ExceptObject = e;
            throw new EZenlaVexError("Component \"" + get_Name() + "\": not enough memory on heap");
        }
    }

    /// <summary>
    /// The Disposed_ flag makes repeated calls harmless, because base.Dispose runs only on the
    /// first call.
    /// </summary>
    public virtual void Dispose()
    {
        if (!Disposed_) {
            base.Dispose();
            Disposed_ = true;
        }
    }

    /// <summary>
    /// Adds OtherVec element by element into this vector. The sizes must match exactly, or
    /// EZenlaVexError is thrown before anything is changed. A null argument makes the call do
    /// nothing.
    /// </summary>
    public void Add(TIntVector OtherVec)
    {
        if ((FVec != null) && (OtherVec != null))
        {
            if (OtherVec.NrOfElem != FNElem)
            {
                throw new EZenlaVexError(
                    "Component \"" + get_Name() + "\": vectors have different dimensions"
                );
            }
            for (int i = 1; i <= FNElem; i++)
            {
                FVec[i - 1] += OtherVec[i];
            }
            Changed();
        }
    }

    /// <summary>
    /// Central change notification. It calls the single OnChange handler with this component as
    /// sender, and does nothing when no handler is set.
    /// </summary>
    public void Changed()
    {
        if ((object)FOnChange != null) {
            FOnChange(this);
        }
    }

    /// <summary>
    /// Zeroes every element without changing the size, marks the vector empty, and notifies once.
    /// </summary>
    public void Clear()
    {
        if (FVec != null)
        {
            for (int i = 1; i <= FNElem; i++)
            {
                FVec[i - 1] = 0;
            }
            FIsEmpty = true;
            Changed();
        }
    }

    /// <summary>
    /// Makes this vector a copy of VecSource in size and contents. Resize fires Changed if the size
    /// differs, each SetVal fires it again, and a final Changed follows. A source larger than 2000
    /// elements makes Resize throw before any element is copied.
    /// </summary>
    public void Clone(TIntVector VecSource)
    {
        if (VecSource != null)
        {
            Resize(VecSource.NrOfElem);
            for (int i = 1; i <= VecSource.NrOfElem; i++)
            {
                SetVal(i, VecSource.GetVal(i));
            }
            Changed();
        }
    }

    /// <summary>
    /// Copies the clamped source range SourceElemLo..SourceElemHi into this vector starting at
    /// DestElem. The destination is not resized. Changed fires even when nothing was written.
    /// </summary>
    public void CopyFrom(
        TIntVector VecSource,
        int SourceElemLo,
        int SourceElemHi,
        int DestElem
    )
    {
        if (VecSource != null)
        {
            if (SourceElemLo < 1)
            {
                SourceElemLo = 1;
            }
            if (SourceElemLo > VecSource.NrOfElem)
            {
                SourceElemLo = VecSource.NrOfElem;
            }
            if (SourceElemHi < 1)
            {
                SourceElemHi = 1;
            }
            if (SourceElemHi > VecSource.NrOfElem)
            {
                SourceElemHi = VecSource.NrOfElem;
            }
            if (SourceElemLo > SourceElemHi)
            {
                GarveVan.Units.GarveVan.ExChange(ref SourceElemLo, ref SourceElemHi);
            }
            for (int i = SourceElemLo; i <= SourceElemHi; i++)
            {
                // Destination index is offset by the start of the source range. For example, a
                // source range 2..4 with DestElem 5 writes elements 5, 6 and 7. Writes that fall
                // past FNElem are dropped by SetVal.
                SetVal((i - SourceElemLo) + DestElem, VecSource.GetVal(i));
            }
            Changed();
        }
    }

    /// <summary>
    /// Cross-correlation at one lag: the sum over i of this[i] × OtherVec[i+ElemShift]. Reads past
    /// either end of OtherVec return 0, so the vectors need not match in length. For example, with
    /// 3 elements and shift 1, the result is v1·o2 + v2·o3 + v3·o4, and o4 counts as 0 when
    /// OtherVec has 3 elements.
    /// </summary>
    public int Correlate(TIntVector OtherVec, int ElemShift)
    {
        int Result;
        Result = 0;
        if ((FVec != null) && (OtherVec != null))
        {
            for (int i = 1; i <= FNElem; i++)
            {
                Result += FVec[i - 1] * OtherVec[i + ElemShift];
            }
        }
        return Result;
    }

    /// <summary>
    /// Integer dot product. The dimensions must match or EZenlaVexError is thrown. A null OtherVec
    /// gives 0.
    /// </summary>
    public int DotProduct(TIntVector OtherVec)
    {
        int Result;
        Result = 0;
        if ((FVec != null) && (OtherVec != null))
        {
            if (OtherVec.NrOfElem != FNElem)
            {
                throw new EZenlaVexError(
                    "Component \"" + get_Name() + "\": vectors have different dimensions"
                );
            }
            for (int i = 1; i <= FNElem; i++)
            {
                Result += FVec[i - 1] * OtherVec[i];
            }
        }
        return Result;
    }

    /// <summary>
    /// Sets every element to value and clears the empty flag, including when value is 0.
    /// </summary>
    public void Fill(int value)
    {
        if (FVec != null)
        {
            for (int i = 1; i <= FNElem; i++)
            {
                FVec[i - 1] = value;
            }
            FIsEmpty = false;
            Changed();
        }
    }

    /// <summary>
    /// Binary search on data that must already be sorted in the given direction. It returns the
    /// 1-based index of an exact match, or otherwise the index of whichever final bracket element
    /// is closer to Value. There is no null or range guard on FVec. With one element, the loop is
    /// skipped and 1 is returned.
    /// </summary>
    public int FindInSortedVector(bool Ascending, int Value)
    {
        int Result;
        int x = 0, j, i;
        bool foundexact;
        int curpos;
        int curval;

        j = 1;
        i = FNElem;
        foundexact = false;
        // j and i bracket the target. The loop stops on an exact hit or when the two bounds are
        // adjacent or equal. Exact matches at the bracket ends are caught by the distance test
        // below.
        while ((! foundexact) && ((i - j) >= 2))
        {
            curpos = (i + j) / 2;
            curval = FVec[curpos - 1];
            if (curval == Value)
            {
                foundexact = true;
                x = curpos;
            }
            else if ((Value < curval) ^ Ascending)
            {
                // The XOR flips the comparison for descending data. Either way, the lower bound j
                // moves toward the target when Value lies beyond curval in the sort direction.
                j = curpos;
            }
            else
            {
                i = curpos;
            }
        }
        if (! foundexact)
        {
            // On equal distance, the upper bracket index i wins. For example, in [1,3,5,7,9]
            // ascending with Value 6, the bracket narrows to j=3 (value 5) and i=4 (value 7); both
            // are 1 away, so 4 is returned.
            if (System.Math.Abs(FVec[i - 1] - Value) > System.Math.Abs(FVec[j - 1] - Value))
            {
                x = j;
            }
            else
            {
                x = i;
            }
        }
        Result = x;
        return Result;
    }

    /// <summary>
    /// Linear search for the element whose value is nearest to value, returning its 1-based index.
    /// Passing 0 for both bounds searches the whole vector; any other bounds are clamped and
    /// ordered.
    /// </summary>
    public int Find(int LowElem, int HighElem, int value)
    {
        int Result;
        double diff, min_diff;
        int i;
        if ((LowElem == 0) && (HighElem == 0))
        {
            LowElem = 1;
            HighElem = FNElem;
        }
        else
        {
            if (LowElem < 1)
            {
                LowElem = 1;
            }
            if (LowElem > FNElem)
            {
                LowElem = FNElem;
            }
            if (HighElem < 1)
            {
                HighElem = 1;
            }
            if (HighElem > FNElem)
            {
                HighElem = FNElem;
            }
            if (LowElem > HighElem)
            {
                GarveVan.Units.GarveVan.ExChange(ref LowElem, ref HighElem);
            }
        }
        i = 0;
        // The starting minimum is the library's largest-double constant, so the first element
        // examined always becomes the candidate and the result is never left at 0.
        min_diff = GARLETOR_univconst.Units.GARLETOR_univconst.uc_MaxDouble;
        for (int k = LowElem; k <= HighElem; k++)
        {
            diff = System.Math.Abs(FVec[k - 1] - value);
            // Strict less-than keeps the first of several equally near elements. For example,
            // searching [4,8,6] for 7 returns index 2, because 8 and 6 are both 1 away.
            if (diff < min_diff)
            {
                min_diff = diff;
                i = k;
            }
        }
        Result = i;
        return Result;
    }

    /// <summary>
    /// Geometric mean computed as exp of the mean natural log, which avoids overflowing a running
    /// product. For example, [1,4,16] gives exp(ln 64 / 3) = 4. It returns 0 when FVec is null.
    /// </summary>
    public double GeometricMean(int LowElem, int HighElem)
    {
        double Result;
        double x;
        double LogSum;
        bool ZeroElem;
        Result = 0;
        if (FVec != null)
        {
            if (LowElem < 1)
            {
                LowElem = 1;
            }
            if (LowElem > FNElem)
            {
                LowElem = FNElem;
            }
            if (HighElem < 1)
            {
                HighElem = 1;
            }
            if (HighElem > FNElem)
            {
                HighElem = FNElem;
            }
            if (LowElem > HighElem)
            {
                GarveVan.Units.GarveVan.ExChange(ref LowElem, ref HighElem);
            }
            LogSum = 0;
            ZeroElem = false;
            for (int i = LowElem; i <= HighElem; i++)
            {
                x = FVec[i - 1];
                if (x < 0)
                {
                    throw new EZenlaVexError(
                        "Component \"" + get_Name() + "\": negative argument passed to GeometricMean"
                    );
                }
                // A zero forces the result to 0, but the loop keeps scanning so that a later
                // negative element still raises the error.
                if (x == 0)
                {
                    ZeroElem = true;
                }
                else
                {
                    LogSum = CheckFloat(LogSum + Borland.Delphi.Units.System.Ln(x));
                }
            }

            if (ZeroElem)
            {
                Result = 0;
            }
            else
            {
                // The divisor is the full clamped range length, which also counts any zero
                // elements (although a zero already forces 0).
                Result = Borland.Delphi.Units.System.Exp(CheckFloat(LogSum / (HighElem - LowElem + 1)));
            }
        }
        return Result;
    }

    /// <summary>
    /// Harmonic mean n / Σ(1/x) over the clamped range, where every element must be positive or
    /// EZenlaVexError is thrown. For example, [1,2,4] gives 3 / 1.75 ≈ 1.714.
    /// </summary>
    public double HarmonicMean(int LowElem, int HighElem)
    {
        double Result;
        double h, x;
        Result = 0;
        if (FVec != null)
        {
            if (LowElem < 1)
            {
                LowElem = 1;
            }
            if (LowElem > FNElem)
            {
                LowElem = FNElem;
            }
            if (HighElem < 1)
            {
                HighElem = 1;
            }
            if (HighElem > FNElem)
            {
                HighElem = FNElem;
            }
            if (LowElem > HighElem)
            {
                GarveVan.Units.GarveVan.ExChange(ref LowElem, ref HighElem);
            }
            h = 0;
            for (int i = LowElem; i <= HighElem; i++)
            {
                x = FVec[i - 1];
                if (x <= 0)
                {
                    throw new EZenlaVexError(
                        "Component \"" + get_Name() + "\": negative or zero argument passed to HarmonicMean"
                    );
                }
                h = CheckFloat(h + (1 / x));
            }
            // h is at least one positive reciprocal here, because the clamped range always holds
            // one or more elements, so the division is defined.
            Result = CheckFloat((HighElem - LowElem + 1) / h);
        }
        return Result;
    }

    [Browsable(false)]
    public double Leng
    {
        // Calculated on every read from the current elements and hidden from the designer. No
        // value is stored.
        get
        {
            return CalcVecLeng();
        }
    }

    /// <summary>
    /// Reads a text file whose first two integers are a first and a last index, followed by one
    /// number per element, which is the layout StoreOnFile writes. It returns true when the header
    /// was read and the last index fits the (optionally resized) vector. Open, read and close
    /// failures are swallowed and reported only through the return value.
    /// </summary>
    public bool LoadFromFile(string FileName, bool AdjustVectorSize)
    {
        bool Result;
        int k, n;
        double x;
        Borland.Delphi.Text F = default(Borland.Delphi.Text);
        Result = false;
        Borland.Delphi.Units.System.AssignFile(ref F, FileName);
        try
        {
            Borland.Delphi.Units.System.Reset(F);
            Borland.Delphi.Units.System.IOTest();
            // k and n are taken as the first and last 1-based indices of the stored values, not as
            // a count.
            k = F.ReadInteger();
            n = F.ReadInteger();
            Borland.Delphi.Units.System.IOTest();
            if (AdjustVectorSize)
            {
                // Resizing to n can throw when n exceeds 2000 or is not positive. That throw is
                // caught by the outer handler, so the method returns false.
                Resize(n);
            }
            // Result becomes true before any element is read, so failures on individual elements
            // do not change it. If n is larger than the vector, no values are read, but the file
            // is still closed and Changed fires.
            if (n <= FNElem)
            {
                Result = true;
                for (int i = k; i <= n; i++)
                {
                    try
                    {
                        x = F.ReadFloat();
                        Borland.Delphi.Units.System.IOTest();
                        // Each value is read as a float and rounded with Math.Round's default
                        // to-even rule, so 2.5 becomes 2 and 3.5 becomes 4. Indices outside
                        // 1..FNElem are ignored by SetVal.
                        SetVal(i, (int)checked((long)System.Math.Round(x)));
                    }
                    catch (System.Exception ex)
                    {
                        // Storing and then clearing the exception object discards this element's
                        // failure, and the loop continues with the next index.
                        object e = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? (ex as System.Runtime.CompilerServices.RuntimeWrappedException).WrappedException : ex;
                        Borland.Delphi.Units.System.ExceptObject = e;
                        Borland.Delphi.Units.System.ExceptObject = null;
                    }
                }
            }
            Borland.Delphi.Units.System.CloseFile(F);
            Borland.Delphi.Units.System.IOTest();
            Changed();
        }
        catch (System.Exception ex)
        {
            // Same swallow pattern as above, applied to the whole load. The caller only sees the
            // returned flag.
            object e = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? (ex as System.Runtime.CompilerServices.RuntimeWrappedException).WrappedException : ex;
            Borland.Delphi.Units.System.ExceptObject = e;
            Borland.Delphi.Units.System.ExceptObject = null;
        }
        return Result;
    }

    /// <summary>
    /// Returns the mean and the sample variance (divisor n-1) of the clamped range. Both ref
    /// outputs stay untouched if FVec is null.
    /// </summary>
    public void MeanVar(
        int LowElem,
        int HighElem,
        ref double Mean,
        ref double Variance
    )
    {
        int i;
        double s;
        int xi;
        double xisq;
        if (FVec != null)
        {
            if (LowElem < 1)
            {
                LowElem = 1;
            }
            if (LowElem > FNElem)
            {
                LowElem = FNElem;
            }
            if (HighElem < 1)
            {
                HighElem = 1;
            }
            if (HighElem > FNElem)
            {
                HighElem = FNElem;
            }
            if (LowElem > HighElem)
            {
                GarveVan.Units.GarveVan.ExChange(ref LowElem, ref HighElem);
            }
            i = 0;
            s = 0;
            xisq = 0;
            for (int k = LowElem; k <= HighElem; k++)
            {
                xi = FVec[k - 1];
                s = CheckFloat(s + xi);
                xisq = CheckFloat(xisq + ((double)xi * xi));
                i = i + 1;
            }
            // Variance defaults to 1, and is computed only when the range holds three or more
            // elements. So a two-element range reports 1 whatever its values.
            Variance = 1;
            Mean = CheckFloat(s / i);
            if (i >= 3)
            {
                // Sum-of-squares form. For example, [2,4,6] has s=12 and xisq=56, so the mean is 4
                // and the variance is (56 - 144/3)/2 = 4.
                Variance = CheckFloat((xisq - ((s * s) / i)) / (i - 1));
            }
        }
    }

    /// <summary>
    /// Scans the clamped range for its smallest and largest values.
    /// </summary>
    public void MinMax(int LowElem, int HighElem, ref int Minimum, ref int Maximum)
    {
        int x;
        // Sentinels are returned unchanged when FVec is null. Maximum starts at -Int32.MaxValue,
        // not Int32.MinValue.
        Minimum = Int32.MaxValue;
        Maximum = -Int32.MaxValue;
        if (FVec != null)
        {
            if (LowElem < 1)
            {
                LowElem = 1;
            }
            if (LowElem > FNElem)
            {
                LowElem = FNElem;
            }
            if (HighElem < 1)
            {
                HighElem = 1;
            }
            if (HighElem > FNElem)
            {
                HighElem = FNElem;
            }
            if (LowElem > HighElem)
            {
                GarveVan.Units.GarveVan.ExChange(ref LowElem, ref HighElem);
            }
            for (int i = LowElem; i <= HighElem; i++)
            {
                x = FVec[i - 1];
                if (x < Minimum)
                {
                    Minimum = x;
                }
                if (x > Maximum)
                {
                    Maximum = x;
                }
            }
        }
    }

    /// <summary>
    /// Reverses the elements in place by swapping pairs from both ends toward the middle, then
    /// notifies.
    /// </summary>
    public void Mirror()
    {
        int i, j;
        int Temp;
        i = 1;
        j = FNElem;
        while (i < j)
        {
            Temp = FVec[i - 1];
            FVec[i - 1] = FVec[j - 1];
            FVec[j - 1] = Temp;
            i++;
            j--;
        }
        Changed();
    }

    /// <summary>
    /// Returns the most frequent value in the clamped range. The range is copied, the copy is
    /// sorted, and the longest run of equal neighbours is found; FVec itself is not reordered. Ties
    /// go to the smaller value, and with no repeats the smallest value is returned.
    /// </summary>
    public int Mode(int LowElem, int HighElem)
    {
        int Result;
        int[] vec;
        int RunningMaxLen, GlobalMaxLen, i2;
        if (LowElem < 1)
        {
            LowElem = 1;
        }
        if (LowElem > FNElem)
        {
            LowElem = FNElem;
        }
        if (HighElem < 1)
        {
            HighElem = 1;
        }
        if (HighElem > FNElem)
        {
            HighElem = FNElem;
        }
        if (LowElem > HighElem)
        {
            GarveVan.Units.GarveVan.ExChange(ref LowElem, ref HighElem);
        }
        // The copy holds HighElem-LowElem+1 values, which is at least one after clamping.
        vec = new int[HighElem - LowElem + 1];
        for (int i = LowElem; i <= HighElem; i++)
        {
            vec[i - LowElem] = FVec[i - 1];
        }
        GarveVan.Units.GarveVan.SortArray(ref vec, true);
        RunningMaxLen = 0;
        GlobalMaxLen = 0;
        i2 = 0;
        // Compares each adjacent pair. RunningMaxLen counts equal pairs in the current run, so a
        // run of three equal values scores 2.
        for (int i = 1; i <= HighElem - LowElem; i++)
        {
            if (vec[i - 1] == vec[i])
            {
                RunningMaxLen++;
                // Strict greater-than keeps the first run that reaches a length. For example,
                // [1,2,2,3,3] keeps 2, because the run of 3s only equals it.
                if (RunningMaxLen > GlobalMaxLen)
                {
                    GlobalMaxLen = RunningMaxLen;
                    i2 = i;
                }
            }
            else
            {
                RunningMaxLen = 0;
            }
        }
        // i2 points to an element inside the winning run. It stays 0 when no neighbours are equal,
        // so vec[0], the minimum, is returned.
        Result = vec[i2];
        return Result;
    }

    /// <summary>
    /// Percentile at prob percent (clamped to 0..100) over a sorted copy of the clamped range. It
    /// interpolates linearly between order statistics at rank (n+1)·prob/100. It returns 0 when
    /// FVec is null.
    /// </summary>
    public double Percentile(double prob, int LowElem, int HighElem)
    {
        double Result;
        int s;
        int[] vec;
        double h;
        int intpart;
        Result = 0;
        if (prob < 0)
        {
            prob = 0;
        }
        if (prob > 100)
        {
            prob = 100;
        }
        if (FVec != null)
        {
            if (LowElem < 1)
            {
                LowElem = 1;
            }
            if (LowElem > FNElem)
            {
                LowElem = FNElem;
            }
            if (HighElem < 1)
            {
                HighElem = 1;
            }
            if (HighElem > FNElem)
            {
                HighElem = FNElem;
            }
            if (LowElem > HighElem)
            {
                GarveVan.Units.GarveVan.ExChange(ref LowElem, ref HighElem);
            }
            s = HighElem - LowElem + 1;
            try
            {
                // The sorted copy leaves the vector's own order unchanged.
                vec = new int[s < 0 ? 0 : s];
                for (int i = LowElem; i <= HighElem; i++)
                {
                    vec[i - LowElem] = FVec[i - 1];
                }
                GarveVan.Units.GarveVan.SortArray(ref vec, true);
                if (s > 0)
                {
                    if (s == 1)
                    {
                        Result = vec[0];
                    }
                    else if (prob == 100)
                    {
                        Result = vec[s - 1];
                    }
                    else
                    {
                        // intpart is the whole rank and h is the fraction. For example, with 5
                        // values and prob 25 the rank is 1.5, so the result is vec[0] +
                        // 0.5·(vec[1]-vec[0]).
                        intpart = (int)Borland.Delphi.Units.System.Trunc((s + 1) * prob / 100);
                        h = Borland.Delphi.Units.System.Frac(CheckFloat((s + 1) * prob / 100));
                        // Ranks below 1 are clamped to the smallest value, and ranks at or above s
                        // are clamped to vec[s-1]. This keeps vec[intpart] inside the array.
                        if (intpart == 0)
                        {
                            intpart = 1;
                            h = 0;
                        }
                        if (intpart > s - 1)
                        {
                            intpart = s - 1;
                            h = 1;
                        }
                        Result = CheckFloat(vec[intpart - 1] + ((vec[intpart] - vec[intpart - 1]) * h));
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure while copying, sorting or interpolating is reported as the
                // heap-memory EZenlaVexError, whatever its actual cause.
                object e = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? (ex as System.Runtime.CompilerServices.RuntimeWrappedException).WrappedException : ex;
                Borland.Delphi.Units.System.ExceptObject = e;
                throw new EZenlaVexError(
                    "Component \"" + get_Name() + "\": not enough memory on heap"
                );
            }
        }
        return Result;
    }

    /// <summary>
    /// Computes the first, second and third quartiles with the same (n+1)·p rank interpolation as
    /// Percentile, at p = 0.25, 0.5 and 0.75. The Q outputs are always reset to 0 first. The return
    /// value is true whenever FVec exists.
    /// </summary>
    public bool Quartiles(
        int LowElem,
        int HighElem,
        ref double Q1,
        ref double Q2,
        ref double Q3
    )
    {
        bool Result;
        int vecn;
        double h;
        int[] vec;
        int intpart;
        Result = false;
        Q1 = 0;
        Q2 = 0;
        Q3 = 0;
        if (FVec != null)
        {
            // Result is set before the work starts. A failure inside the try throws instead of
            // returning false.
            Result = true;
            if (LowElem < 1)
            {
                LowElem = 1;
            }
            if (LowElem > FNElem)
            {
                LowElem = FNElem;
            }
            if (HighElem < 1)
            {
                HighElem = 1;
            }
            if (HighElem > FNElem)
            {
                HighElem = FNElem;
            }
            if (LowElem > HighElem)
            {
                GarveVan.Units.GarveVan.ExChange(ref LowElem, ref HighElem);
            }
            vecn = HighElem - LowElem + 1;
            try
            {
                vec = new int[vecn < 0 ? 0 : vecn];
                for (int i = LowElem; i <= HighElem; i++)
                {
                    vec[i - LowElem] = FVec[i - 1];
                }
                GarveVan.Units.GarveVan.SortArray(ref vec, true);
                if (vecn > 1)
                {
                    // For example, with 4 sorted values the ranks are 1.25, 2.5 and 3.75. So Q1 =
                    // vec[0]+0.25·(vec[1]-vec[0]), Q2 is the midpoint of vec[1] and vec[2], and Q3
                    // = vec[2]+0.75·(vec[3]-vec[2]).
                    intpart = (int)Borland.Delphi.Units.System.Trunc((vecn + 1) * 0.25);
                    h = Borland.Delphi.Units.System.Frac(CheckFloat((vecn + 1) * 0.25));
                    if (intpart == 0)
                    {
                        intpart = 1;
                        h = 0;
                    }
                    if (intpart > vecn - 1)
                    {
                        intpart = vecn - 1;
                        h = 1;
                    }
                    Q1 = CheckFloat(vec[intpart - 1] + ((vec[intpart] - vec[intpart - 1]) * h));
                    intpart = (int)Borland.Delphi.Units.System.Trunc((vecn + 1) * 0.5);
                    h = Borland.Delphi.Units.System.Frac(CheckFloat((vecn + 1) * 0.5));
                    if (intpart == 0)
                    {
                        intpart = 1;
                        h = 0;
                    }
                    if (intpart > vecn - 1)
                    {
                        intpart = vecn - 1;
                        h = 1;
                    }
                    Q2 = CheckFloat(vec[intpart - 1] + ((vec[intpart] - vec[intpart - 1]) * h));
                    intpart = (int)Borland.Delphi.Units.System.Trunc((vecn + 1) * 0.75);
                    h = Borland.Delphi.Units.System.Frac(CheckFloat((vecn + 1) * 0.75));
                    if (intpart == 0)
                    {
                        intpart = 1;
                        h = 0;
                    }
                    if (intpart > vecn - 1)
                    {
                        intpart = vecn - 1;
                        h = 1;
                    }
                    Q3 = CheckFloat(vec[intpart - 1] + ((vec[intpart] - vec[intpart - 1]) * h));
                }
                else
                {
                    // With a single value there is nothing to interpolate, so all three quartiles
                    // equal it.
                    Q1 = vec[0];
                    Q2 = vec[0];
                    Q3 = vec[0];
                }
            }
            catch (System.Exception ex)
            {
                object e = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? (ex as System.Runtime.CompilerServices.RuntimeWrappedException).WrappedException : ex;
                Borland.Delphi.Units.System.ExceptObject = e;
                throw new EZenlaVexError(
                    "Component \"" + get_Name() + "\": not enough memory on heap"
                );
            }
        }
        return Result;
    }

    /// <summary>
    /// Changes the element count, keeping existing values and zero-filling any new tail. It returns
    /// true when the size already matches or the change succeeds. It returns false without changing
    /// anything for NE of zero or less.
    /// </summary>
    public bool Resize(int NE)
    {
        bool Result = true;
        // Hard upper limit of 2000 elements, checked before anything else. The error raised is
        // ESDLError, not EZenlaVexError.
        if (NE > 2000)
        {
            throw new BelsaRel.ESDLError(
                ZenlaVex.Units.ZenlaVex.GetLightEdMsg("TIntVector.Resize")
            );
        }
        // Changed fires only on an actual size change.
        if (NE != FNElem)
        {
            Result = false;
            if (NE > 0)
            {
                try
                {
                    // FNElem is updated only after the new array is in place, so a failed
                    // allocation leaves the old size and data intact.
                    FVec = SetLength(FVec, NE);
                    FNElem = NE;
                    Result = true;
                    Changed();
                }
                catch (System.Exception ex)
                {
                    object e = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? (ex as System.Runtime.CompilerServices.RuntimeWrappedException).WrappedException : ex;
                    Borland.Delphi.Units.System.ExceptObject = e;
                    throw new EZenlaVexError(
                        "Component \"" + get_Name() + "\": not enough memory"
                    );
                }
            }
        }
        return Result;
    }

    /// <summary>
    /// Population skewness and excess kurtosis over the clamped range, passed through from
    /// SkewKurtIntern without correction.
    /// </summary>
    public void SkewKurt(
        int LowElem,
        int HighElem,
        ref double Skewness,
        ref double Kurtosis
    )
    {
        int NumData = 0;
        SkewKurtIntern(LowElem, HighElem, ref Skewness, ref Kurtosis, ref NumData);
    }

    /// <summary>
    /// Sample-corrected skewness and kurtosis. The population values are rescaled with n-dependent
    /// factors, which need n &gt; 3 to avoid dividing by zero; with 3 or fewer values both results
    /// are 0.
    /// </summary>
    public void SkewKurtSample(
        int LowElem,
        int HighElem,
        ref double Skewness,
        ref double Kurtosis
    )
    {
        int x = 0;
        SkewKurtIntern(LowElem, HighElem, ref Skewness, ref Kurtosis, ref x);
        if (x > 3)
        {
            // The kurtosis correction is (K+3)·n²(n+1)/((n-1)(n-2)(n-3)) − 3(n-1)²/((n-2)(n-3)),
            // and the skewness correction is G·n²/((n-1)(n-2)). Multiplying by the double Kurtosis
            // first makes the large products evaluate in floating point.
            Kurtosis = CheckFloat(((Kurtosis + 3) * x * x * (x + 1) / (x - 1) / (x - 2) / (x - 3)) - ((double)(3 * ((x - 1) * (x - 1))) / (double)(x - 2) / (x - 3)));
            Skewness = CheckFloat(Skewness * x * x / (x - 1) / (x - 2));
        }
        else
        {
            Kurtosis = 0;
            Skewness = 0;
        }
    }

    /// <summary>
    /// Sorts the clamped range in place with a comb sort, whose gap shrinks by a factor of 1.3 each
    /// pass. The final passes use gap 1 and repeat until no swap happens, which guarantees a fully
    /// sorted range.
    /// </summary>
    public void SortElems(bool Ascending, int RangeFirst, int RangeLast)
    {
        int step, ex, first_a;
        bool exchanged;
        // Unlike the other range methods, the bounds are swapped before clamping.
        if (RangeFirst > RangeLast)
        {
            GarveVan.Units.GarveVan.ExChange(ref RangeFirst, ref RangeLast);
        }
        if (RangeFirst < 1)
        {
            RangeFirst = 1;
        }
        if (RangeFirst > FNElem)
        {
            RangeFirst = FNElem;
        }
        if (RangeLast < 1)
        {
            RangeLast = 1;
        }
        if (RangeLast > FNElem)
        {
            RangeLast = FNElem;
        }
        // step starts at the range span. A one-element range gives 0 and leaves the data and
        // Changed untouched.
        step = RangeLast - RangeFirst;
        if (step > 0)
        {
            if (Ascending)
            {
                // The outer loop ends only when a gap-1 pass makes no exchange. For example, a
                // 10-element range uses gaps 6, 4, 3, 2 and then 1 repeatedly, because the first
                // pass already divides the span of 9.
                do
                {
                    step = (int)Borland.Delphi.Units.System.Trunc(step / 1.3);
                    if (step == 0)
                    {
                        step = 1;
                    }
                    first_a = RangeFirst;
                    exchanged = false;
                    do
                    {
                        if (FVec[first_a - 1] > FVec[first_a + step - 1])
                        {
                            ex = FVec[first_a - 1];
                            FVec[first_a - 1] = FVec[first_a + step - 1];
                            FVec[first_a + step - 1] = ex;
                            exchanged = true;
                            // Each swap is reported with the 1-based indices that traded places,
                            // so a listener can mirror the reordering in parallel data.
                            SortExchange(0, first_a, first_a + step, 0, 0);
                        }
                        first_a++;
                    }
                    while (first_a + step <= RangeLast);
                }
                while ((step != 1) || exchanged);
            }
            else
            {
                do
                {
                    step = (int)Borland.Delphi.Units.System.Trunc(step / 1.3);
                    if (step == 0)
                    {
                        step = 1;
                    }
                    first_a = RangeFirst;
                    exchanged = false;
                    do
                    {
                        if (FVec[first_a - 1] < FVec[first_a + step - 1])
                        {
                            ex = FVec[first_a - 1];
                            FVec[first_a - 1] = FVec[first_a + step - 1];
                            FVec[first_a + step - 1] = ex;
                            exchanged = true;
                            SortExchange(0, first_a, first_a + step, 0, 0);
                        }
                        first_a++;
                    }
                    while (first_a + step <= RangeLast);
                }
                while ((step != 1) || exchanged);
            }
            // One notification after the whole sort, not one per swap.
            Changed();
        }
    }

    /// <summary>
    /// Performs FNElem random pair swaps, where both indices are drawn uniformly and may coincide.
    /// It neither raises Changed nor calls SortExchange.
    /// </summary>
    public void ShuffleElems()
    {
        int a, b, c, count;
        // Reseeds the random generator on every call.
        Borland.Delphi.Units.System.Randomize();
        count = FNElem;
        if (count >= 1)
        {
            do
            {
                // Random(FNElem) gives 0..FNElem-1, and the +1 turns it into a 1-based index.
                a = 1 + Borland.Delphi.Units.System.Random(FNElem);
                b = 1 + Borland.Delphi.Units.System.Random(FNElem);
                c = FVec[a - 1];
                FVec[a - 1] = FVec[b - 1];
                FVec[b - 1] = c;
                count--;
            }
            while (count != 0);
        }
    }

    /// <summary>
    /// Multiplies every element by scalar in place, then notifies once.
    /// </summary>
    public void SMult(int scalar)
    {
        if (FVec != null)
        {
            for (int i = 1; i <= FNElem; i++)
            {
                FVec[i - 1] *= scalar;
            }
            Changed();
        }
    }

    /// <summary>
    /// Writes a header line "first last" and then one element per line, which is the format
    /// LoadFromFile reads. It returns true only when every write and the close succeed; I/O
    /// failures are swallowed.
    /// </summary>
    public bool StoreOnFile(int FirstElem, int LastElem, string FileName)
    {
        bool Result;
        Borland.Delphi.Text F = default(Borland.Delphi.Text);
        Result = false;
        // The bounds are ordered first. Then only the lower bound is raised to 1 and only the
        // upper bound is capped at FNElem, so a range lying wholly beyond the vector writes just
        // the header.
        if (LastElem < FirstElem)
        {
            GarveVan.Units.GarveVan.ExChange(ref LastElem, ref FirstElem);
        }
        if (FirstElem < 1)
        {
            FirstElem = 1;
        }
        if (LastElem > FNElem)
        {
            LastElem = FNElem;
        }
        Borland.Delphi.Units.System.AssignFile(ref F, FileName);
        try
        {
            Borland.Delphi.Units.System.Rewrite(F);
            Borland.Delphi.Units.System.IOTest();
            // The header records the clamped indices, not the caller's originals.
            F.WriteInteger(FirstElem, 0).WriteWideChar(' ', 0).WriteInteger(LastElem, 0).WriteLn();
            Borland.Delphi.Units.System.IOTest();
            for (int i = FirstElem; i <= LastElem; i++)
            {
                F.WriteInteger(GetVal(i), 0).WriteLn();
                Borland.Delphi.Units.System.IOTest();
            }
            Borland.Delphi.Units.System.CloseFile(F);
            Borland.Delphi.Units.System.IOTest();
            Result = true;
        }
        catch (System.Exception ex)
        {
            // The stored exception object is cleared immediately, so the error does not propagate
            // and false is returned.
            object e = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? (ex as System.Runtime.CompilerServices.RuntimeWrappedException).WrappedException : ex;
            Borland.Delphi.Units.System.ExceptObject = e;
            Borland.Delphi.Units.System.ExceptObject = null;
        }
        return Result;
    }

    /// <summary>
    /// Element-wise subtraction of OtherVec. It has the same size check and null behaviour as Add.
    /// </summary>
    public void Subtract(TIntVector OtherVec)
    {
        if ((FVec != null) && (OtherVec != null))
        {
            if (OtherVec.NrOfElem != FNElem)
            {
                throw new EZenlaVexError(
                    "Component \"" + get_Name() + "\": vectors have different dimensions"
                );
            }
            for (int i = 1; i <= FNElem; i++)
            {
                FVec[i - 1] -= OtherVec[i];
            }
            Changed();
        }
    }

    /// <summary>
    /// Integer sum of the clamped range. It returns 0 when FVec is null.
    /// </summary>
    public int Sum(int LowElem, int HighElem)
    {
        int Result;
        Result = 0;
        if (FVec != null)
        {
            if (LowElem < 1)
            {
                LowElem = 1;
            }
            if (LowElem > FNElem)
            {
                LowElem = FNElem;
            }
            if (HighElem < 1)
            {
                HighElem = 1;
            }
            if (HighElem > FNElem)
            {
                HighElem = FNElem;
            }
            if (LowElem > HighElem)
            {
                GarveVan.Units.GarveVan.ExChange(ref LowElem, ref HighElem);
            }
            for (int i = LowElem; i <= HighElem; i++)
            {
                Result += FVec[i - 1];
            }
        }
        return Result;
    }

    [Browsable(false)]
    public bool IsEmpty
    {
        // Returns the stored flag only, with no scan of the elements.
        get
        {
            return FIsEmpty;
        }
        set
        {
            FIsEmpty = value;
        }
    }

    [IndexerName("Elem")]
    [Browsable(false)]
    public int this[int Elem]
    {
        // 1-based element access through GetVal and SetVal. Out-of-range reads return 0 and
        // out-of-range writes are ignored.
        get
        {
            return GetVal(Elem);
        }
        set
        {
            SetVal(Elem, value);
        }
    }

    [Browsable(true)]
    public int NrOfElem
    {
        get
        {
            return FNElem;
        }
        // Values of zero or less and the current size are ignored. Other values go through Resize,
        // which throws above 2000.
        set
        {
            SetIntVecSize(value);
        }
    }

    /// <summary>
    /// Synchronized accessors lock on this instance while reading or writing the handler field.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public Borland.Vcl.TNotifyEvent get_OnChange()
    {
        return FOnChange;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnChange(Borland.Vcl.TNotifyEvent Value)
    {
        FOnChange = Value;
    }

    public event Borland.Vcl.TNotifyEvent OnChange
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add { set_OnChange(value); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove { if (object.Equals(get_OnChange(), value)) set_OnChange(null); }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public BelsaRel.TSortExchgEvent get_OnSortExchange()
    {
        return FOnSortExchange;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnSortExchange(BelsaRel.TSortExchgEvent Value)
    {
        FOnSortExchange = Value;
    }

    public event BelsaRel.TSortExchgEvent OnSortExchange
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add { set_OnSortExchange(value); }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove { if (object.Equals(get_OnSortExchange(), value)) set_OnSortExchange(null); }
    }

    /// <summary>
    /// This and the following component members forward to TComponentHelper with this instance, so
    /// naming, ownership and streaming behave like other components built on the same helper.
    /// </summary>
    [return: Borland.Vcl.TComponentName]
    protected internal string GetName() {
        return Borland.Vcl.TComponentHelper.GetName(this);
    }

    [SpecialName]
    [return: Borland.Vcl.TComponentName]
    public string get_Name() {
        return GetName();
    }

    protected internal virtual void SetName(
        [In][Borland.Vcl.TComponentName] string NewName
    )
    {
        Borland.Vcl.TComponentHelper.SetName(this, NewName);
    }

    /// <summary>
    /// Explicit interface implementations route the component interface calls to the overridable
    /// protected methods, so subclass overrides also take effect through the interface.
    /// </summary>
    void Borland.Vcl.IVclComponent.SetName(string NewName) {
        this.SetName(NewName);
    }

    [SpecialName]
    public void set_Name(
        [In][Borland.Vcl.TComponentName] string NewName
    )
    {
        SetName(NewName);
    }

    public bool stored_Name() {
        return Borland.Vcl.TComponentHelper.stored_Name(this);
    }

    [return: Borland.Vcl.Variant]
    protected internal object GetTag() {
        return Borland.Vcl.TComponentHelper.GetTag(this);
    }

    /// <summary>
    /// Tag is stored by the component helper rather than in a field of this class.
    /// </summary>
    [Borland.Vcl.Variant]
    [Browsable(true)]
    public object Tag {
        [return: Borland.Vcl.Variant]
        get {
            return GetTag();
        }
        [param: Borland.Vcl.Variant]
        set {
            SetTag(value);
        }
    }

    protected internal void SetTag([Borland.Vcl.Variant] object Value)
    {
        Borland.Vcl.TComponentHelper.SetTag(this, Value);
    }

    protected internal void ChangeName([In][Borland.Vcl.TComponentName] string NewName)
    {
        Borland.Vcl.TComponentHelper.ChangeName(this, NewName);
    }

    protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
    {
        Borland.Vcl.TComponentHelper.DefineProperties(this, Filer);
    }

    void Borland.Vcl.IVclPersistent.DefineProperties(Borland.Vcl.TFiler Filer) {
        this.DefineProperties(Filer);
    }

    protected internal virtual void GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root)
    {
        Borland.Vcl.TComponentHelper.GetChildren(this, Proc, Root);
    }

    void Borland.Vcl.IVclComponent.GetChildren(Borland.Vcl.TGetChildProc Proc, System.ComponentModel.Component Root) {
        this.GetChildren(Proc, Root);
    }

    protected internal virtual System.ComponentModel.Component GetChildOwner() {
        return Borland.Vcl.TComponentHelper.GetChildOwner(this);
    }

    System.ComponentModel.Component Borland.Vcl.IVclComponent.GetChildOwner() {
        return this.GetChildOwner();
    }

    protected internal virtual System.ComponentModel.Component GetChildParent()
    {
        return Borland.Vcl.TComponentHelper.GetChildParent(this);
    }

    System.ComponentModel.Component Borland.Vcl.IVclComponent.GetChildParent() {
        return this.GetChildParent();
    }

    protected internal virtual System.MarshalByRefObject GetOwner()
    {
        return Borland.Vcl.TComponentHelper.GetOwner(this);
    }

    System.MarshalByRefObject Borland.Vcl.IVclPersistent.GetOwner() {
        return this.GetOwner();
    }

    protected internal Borland.Vcl.TComponentSite GetSiteObject()
    {
        return Borland.Vcl.TComponentHelper.GetSiteObject(this);
    }

    protected internal void HandleDisposed(object Sender, EventArgs Args)
    {
        Borland.Vcl.TComponentHelper.HandleDisposed(this, Sender, Args);
    }

    protected internal virtual void Loaded()
    {
        Borland.Vcl.TComponentHelper.Loaded(this);
    }

    void Borland.Vcl.IVclComponent.Loaded() {
        this.Loaded();
    }

    protected internal virtual void Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation)
    {
        Borland.Vcl.TComponentHelper.Notification(this, AComponent, Operation);
    }

    void Borland.Vcl.IVclComponent.Notification(System.ComponentModel.Component AComponent, Borland.Vcl.TOperation Operation) {
        this.Notification(AComponent, Operation);
    }

    protected internal virtual void PaletteCreated()
    {
        Borland.Vcl.TComponentHelper.PaletteCreated(this);
    }

    void Borland.Vcl.IVclComponent.PaletteCreated() {
        this.PaletteCreated();
    }

    protected internal virtual void ReadState(Borland.Vcl.TReader Reader)
    {
        Borland.Vcl.TComponentHelper.ReadState(this, Reader);
    }

    void Borland.Vcl.IVclComponent.ReadState(Borland.Vcl.TReader Reader) {
        this.ReadState(Reader);
    }

    protected internal void SetAncestor(bool Value)
    {
        Borland.Vcl.TComponentHelper.SetAncestor(this, Value);
    }

    protected internal void SetDesigning(bool Value,
        [DefaultParameterValue(true)] bool SetChildren
    )
    {
        Borland.Vcl.TComponentHelper.SetDesigning(this, Value, SetChildren);
    }

    protected internal void SetInline(bool Value)
    {
        Borland.Vcl.TComponentHelper.SetInline(this, Value);
    }

    protected internal void SetDesignInstance(bool Value)
    {
        Borland.Vcl.TComponentHelper.SetDesignInstance(this, Value);
    }

    protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order)
    {
        Borland.Vcl.TComponentHelper.SetChildOrder(this, Child, Order);
    }

    void Borland.Vcl.IVclComponent.SetChildOrder(System.ComponentModel.Component Child, int Order) {
        this.SetChildOrder(Child, Order);
    }

    protected internal virtual void Updating()
    {
        Borland.Vcl.TComponentHelper.Updating(this);
    }

    void Borland.Vcl.IVclComponent.Updating() {
        this.Updating();
    }

    protected internal virtual void Updated()
    {
        Borland.Vcl.TComponentHelper.Updated(this);
    }

    void Borland.Vcl.IVclComponent.Updated() {
        this.Updated();
    }

    protected internal virtual void ValidateRename(
        System.ComponentModel.Component AComponent,
        [In] string CurName,
        [In] string NewName
    )
    {
        Borland.Vcl.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    }

    void Borland.Vcl.IVclComponent.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) {
        this.ValidateRename(AComponent, CurName, NewName);
    }

    protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent)
    {
        Borland.Vcl.TComponentHelper.ValidateContainer(this, AComponent);
    }

    void Borland.Vcl.IVclComponent.ValidateContainer(System.ComponentModel.Component AComponent) {
        this.ValidateContainer(AComponent);
    }

    protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent)
    {
        Borland.Vcl.TComponentHelper.ValidateInsert(this, AComponent);
    }

    void Borland.Vcl.IVclComponent.ValidateInsert(System.ComponentModel.Component AComponent) {
        this.ValidateInsert(AComponent);
    }

    protected internal virtual void WriteState(Borland.Vcl.TWriter Writer)
    {
        Borland.Vcl.TComponentHelper.WriteState(this, Writer);
    }

    void Borland.Vcl.IVclComponent.WriteState(Borland.Vcl.TWriter Writer) {
        this.WriteState(Writer);
    }

    public void DestroyComponents()
    {
        Borland.Vcl.TComponentHelper.DestroyComponents(this);
    }

    public void Destroying()
    {
        Borland.Vcl.TComponentHelper.Destroying(this);
    }

    public virtual bool ExecuteAction(Borland.Vcl.TBasicAction Action)
    {
        return Borland.Vcl.TComponentHelper.ExecuteAction(this, Action);
    }

    public System.ComponentModel.Component FindComponent([In] string AName)
    {
        return Borland.Vcl.TComponentHelper.FindComponent(this, AName);
    }

    public void FreeNotification(System.ComponentModel.Component AComponent)
    {
        Borland.Vcl.TComponentHelper.FreeNotification(this, AComponent);
    }

    public void RemoveFreeNotification(System.ComponentModel.Component AComponent)
    {
        Borland.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent);
    }

    public Borland.Vcl.TComponentEnumerator GetEnumerator()
    {
        return Borland.Vcl.TComponentHelper.GetEnumerator(this);
    }

    public virtual System.ComponentModel.Component GetParentComponent() {
        return Borland.Vcl.TComponentHelper.GetParentComponent(this);
    }

    public virtual string GetNamePath()
    {
        return Borland.Vcl.TComponentHelper.GetNamePath(this);
    }

    public virtual bool HasParent() {
        return Borland.Vcl.TComponentHelper.HasParent(this);
    }

    public void InsertComponent(System.ComponentModel.Component AComponent)
    {
        Borland.Vcl.TComponentHelper.InsertComponent(this, AComponent);
    }

    public void RemoveComponent(System.ComponentModel.Component AComponent)
    {
        Borland.Vcl.TComponentHelper.RemoveComponent(this, AComponent);
    }

    public virtual void SetParentComponent(System.ComponentModel.Component Value)
    {
        Borland.Vcl.TComponentHelper.SetParentComponent(this, Value);
    }

    public void SetSubComponent(bool IsSubComponent)
    {
        Borland.Vcl.TComponentHelper.SetSubComponent(this, IsSubComponent);
    }

    public virtual bool UpdateAction(Borland.Vcl.TBasicAction Action)
    {
        return Borland.Vcl.TComponentHelper.UpdateAction(this, Action);
    }

    public bool IsImplementorOf([In][Borland.Delphi.IInterface] object I)
    {
        return Borland.Vcl.TComponentHelper.IsImplementorOf(this, I);
    }

    public bool ReferenceInterface(
        [In][Borland.Delphi.IInterface] object I,
        Borland.Vcl.TOperation Operation
    )
    {
        return Borland.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation);
    }

    public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName)
    {
        Borland.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName);
    }

    public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent)
    {
        Borland.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
    }

    protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
        Borland.Vcl.TPersistentHelper.AssignTo(this, Dest);
    }

    void Borland.Vcl.IVclPersistent.AssignTo(System.MarshalByRefObject Dest) {
        this.AssignTo(Dest);
    }

    public virtual void Assign(System.MarshalByRefObject Source)
    {
        Borland.Vcl.TPersistentHelper.Assign(this, Source);
    }

    public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
    {
        return Borland.Vcl.TPersistentHelper.GetRootDesigner(this);
    }

    /// <summary>
    /// Frees the instance through the Delphi object helper.
    /// </summary>
    public void Free() {
        Borland.Delphi.TObjectHelper.Free(this);
    }

    [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.ObjectClass))]
    public Borland.Delphi.ObjectClass ClassType()
    {
        return Borland.Delphi.TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// Class-level members take the IntVectorClass metaclass as Self and forward to TObjectHelper.
    /// </summary>
    [Borland.Delphi.TMethod(4u)]
    public static string ClassName(IntVectorClass Self)
    {
        return Borland.Delphi.TObjectHelper.ClassName(Self);
    }

    [Borland.Delphi.TMethod(4u)]
    public static bool ClassNameIs(IntVectorClass Self, [In] string Name)
    {
        return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    [Borland.Delphi.TMethod(4u)]
    [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.ObjectClass))]
    public static Borland.Delphi.ObjectClass ClassParent(IntVectorClass Self)
    {
        return Borland.Delphi.TObjectHelper.ClassParent(Self);
    }

    [Borland.Delphi.TMethod(4u)]
    public static System.Type ClassInfo(IntVectorClass Self)
    {
        return Borland.Delphi.TObjectHelper.ClassInfo(Self);
    }

    [Borland.Delphi.TMethod(4u)]
    public static bool InheritsFrom(IntVectorClass Self, Borland.Delphi.ObjectClass AClass)
    {
        return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    [Borland.Delphi.TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(IntVectorClass Self,
        [In] string AName
    )
    {
        return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    [Borland.Delphi.TMethod(4u)]
    public static string MethodName(IntVectorClass Self,
        System.Reflection.MemberInfo ACode
    )
    {
        return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
        return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(
        ref object Message
    )
    {
        Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Forces the ZenlaVex unit's static initialisation to run before the class is first used.
    /// </summary>
    static TIntVector() {
        RuntimeHelpers.RunClassConstructor(typeof(ZenlaVex.Units.ZenlaVex).TypeHandle);
    }

    [CLSCompliant(false), ComVisible(false)]
    public partial class IntVectorClass : Borland.Delphi.ObjectClass {
        /// <summary>
        /// Shared metaclass instance, created by the static constructor below.
        /// </summary>
        public static IntVectorClass Instance;
        public IntVectorClass() { FInstanceTypeHandle = typeof(TIntVector).TypeHandle; }

        /// <summary>
        /// Creates the singleton and then runs TIntVector's own static constructor, so unit
        /// initialisation is complete whichever of the two types is touched first.
        /// </summary>
        static IntVectorClass() {
            Instance = new IntVectorClass();
            RuntimeHelpers.RunClassConstructor(typeof(TIntVector).TypeHandle);
        }

        /// <summary>
        /// Factory used through the metaclass. It builds a new vector owned by AOwner, starting
        /// with one zero element.
        /// </summary>
        public virtual object CreateInstance(System.ComponentModel.Component AOwner) {
            return new TIntVector(AOwner);
        }

        protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID) {
            Borland.Vcl.TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
        }
    }
  }
}
