/*
 * Holds a buffer of double samples whose length is a power of two and runs an in-place
 * one-dimensional discrete wavelet transform on it, using Daubechies filters of order 1 to 3.
 * Callers fill samples through the 1-based indexer and then call Transform or InverseTransform.
 * DoWLT turns each of those calls into a series of PartialWLT passes over shrinking or growing
 * prefixes of FData. Each forward pass writes low-pass results into the first half of the current
 * length and high-pass results into the second half. SetOrder builds both filters, and
 * FWLSigExtMode decides how filter taps that fall before index 0 are handled. The remaining
 * members pass component, persistence and class-reference behaviour straight on to helper classes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using RalleFen.Units;
using BelsaRel;
namespace RalleFen
{
  [TUnitName("RalleFen")]
  public partial class TWavelet1D : System.ComponentModel.Component, System.IDisposable, IVclComponent, IVclPersistent
  {
    // fields
    private double[] FData, FCoeffsLP, FCoeffsHP;
    /// <summary>
    /// FNumData is the working length, set together with FData's length by the constructor and
    /// SetNumData. FOrder is 1 to 3 and fixes the filter length at 2*FOrder taps.
    /// </summary>
    private int FNumData, FOrder;
    /// <summary>
    /// Read on every tap in PartialWLT to decide what happens when a tap index is negative.
    /// </summary>
    private TWLSigExtMode FWLSigExtMode;
    private TWaveletFamily FWaveletFam;
    /// <summary>
    /// Lets Dispose reach base.Dispose only on its first call.
    /// </summary>
    private bool Disposed_;

    /// <summary>
    /// Class-reference type: NewWavelet builds a TWavelet1D with the given owner, and the static
    /// ClassName…MethodName members near the end take an instance of it as Self.
    /// </summary>
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class WaveletClass : ObjectClass
    {
      public virtual object NewWavelet(System.ComponentModel.Component AOwner)
      {
        return new TWavelet1D(AOwner);
      }

      protected new internal virtual void UpdateRegistry(bool Register, [In]string ClassID, [In]string ProgID)
      {
        TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
      }
    }

    /// <summary>
    /// One-based: index 1 is FData[0]. An index outside 1..Size reads as 0 and a write to it is
    /// dropped, with no exception either way.
    /// </summary>
    [IndexerName("Data")]
    [System.ComponentModel.Browsable(false)]
    public double this[int ix]
    {
      get
      {
        return this.GetDataVal(ix);
      }

      set
      {
        this.SetDataVal(ix, value);
      }
    }

    public TWavelet1D(System.ComponentModel.Component AOwner)
    {
      // Runs before anything else, so the component is set up through the helper before get_Name
      // is used in the error messages below.
      TComponentHelper.Create(this, AOwner);
      {
        int
          bits, bitCount;
        bool notPowerOfTwo;
        // Counts the set bits of the starting length 256 across its low 16 bits. Exactly one set
        // bit means a power of two, so 256 (bit 8 only) passes and the throw is not reached.
        bits = 256;
        bitCount = 0;
        var nBits = 16;
        for (int I = 1; I <= nBits; I++)
        {
          if (bits % 2 == 1)
          {
            bitCount++;
          }

          bits >>= 1;
        }

        notPowerOfTwo = bitCount != 1;
        if (notPowerOfTwo)
        {
          throw new ERalleFenError(string.Concat(
            "Component \"", this.get_Name(), "\": data length must be power of 2"));
        }

        // FWLSigExtMode is assigned before SetOrder, because SetOrder ends by calling
        // SetSigExtMode with the current mode.
        this.FWaveletFam = TWaveletFamily.wlfDaubechies;
        this.FNumData = 256;
        this.FWLSigExtMode = TWLSigExtMode.wseWrap;
        this.SetOrder(2);
        try
        {
          // Any exception from the allocation or the zero fill is replaced by ERalleFenError, and
          // the original exception is not kept.
          System.Array.Resize(ref this.FData, this.FNumData);
          {
            int last = this.FNumData;
            for (int i = 1; i <= last; i++)
            {
              this.FData[i - 1] = 0;
            }
          }
        }
        catch (System.Exception)
        {
          throw new ERalleFenError(string.Concat(
            "Component \"", this.get_Name(), "\": not enough memory on heap"));
        }
      }
    }

    /// <summary>
    /// Returns finite values unchanged. PartialWLT passes every accumulated sum through it, so an
    /// infinite or NaN result throws while the pass is still writing to temp, and FData is left as
    /// it was before that pass.
    /// </summary>
    private static double CheckOverflow(double value)
    {
      if (double.IsInfinity(value) || double.IsNaN(value))
      {
        throw new System.OverflowException();
      }

      return value;
    }

    /// <summary>
    /// Runs up to Level passes of PartialWLT, and never fewer than one pass. A forward run halves
    /// the working length each pass, starting from the full length. An inverse run doubles it,
    /// starting from the length the forward run of the same Level ended with, so it undoes that
    /// run. For example, with 8 samples and Level 2, the forward passes use lengths 8 and 4, and
    /// the inverse passes 4 and 8. Either loop also stops once the length leaves the range
    /// 2..FNumData, so a large Level is capped.
    /// </summary>
    internal void DoWLT(int Level, bool inverse)
    {
      int k;
      int nd2;
      // A Level of 0 or less is treated as 1, so every call runs at least one pass.
      if (Level < 1)
      {
        Level = 1;
      }

      k = 0;
      if (this.FNumData < 2)
      {
        return;
      }

      if (inverse)
      {
        // Finds the smallest length the forward loop would reach. For 8 samples and Level 5, the
        // halving stops at 2, so the passes use lengths 2, 4 and 8: three passes, mirroring the
        // forward 8, 4, 2.
        nd2 = this.FNumData;
        for (int j = 1; j < Level && nd2 > 2; j++)
        {
          nd2 /= 2;
        }
        while (nd2 <= this.FNumData && k < Level)
        {
          k++;
          this.PartialWLT(nd2, inverse);
          nd2 *= 2;
        }
      }
      else
      {
        nd2 = this.FNumData;
        while (nd2 >= 2 && k < Level)
        {
          k++;
          this.PartialWLT(nd2, inverse);
          nd2 /= 2;
        }
      }
    }

    /// <summary>
    /// Returns 0 both for a stored zero and for a bad index or missing buffer, so a caller cannot
    /// tell these cases apart from the result.
    /// </summary>
    internal double GetDataVal(int ix)
    {
      double
        Result; Result = 0;
      if (this.FData != null && ix >= 1 && ix <= this.FNumData)
      {
        Result = this.FData[ix - 1];
      }

      return Result;
    }

    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        base.Dispose();
        Disposed_ = true;
      }
    }

    internal void SetDataVal(int ix, double v)
    {
      if (this.FData != null && ix >= 1 && ix <= this.FNumData)
      {
        this.FData[ix - 1] = v;
      }
    }

    /// <summary>
    /// Has no effect at all while FData is null. Otherwise it validates the new length and then
    /// reallocates and clears the buffer.
    /// </summary>
    internal void SetNumData(int ndata)
    {
      int nd, d; int
        bits, bitCount;
      if (this.FData != null)
      {
        // Lengths above 1024 are rejected with ESDLError before the power-of-two test runs.
        if (ndata > 1024)
        {
          throw new ESDLError(Units.RalleFen.GetLightEdMsg("TWavelet1D.Size"));
        }

        nd = ndata;
        d = 0;
        bits = nd;
        bitCount = d;
        // Counts set bits in the low 24 bits, using an unsigned shift so the sign bit is not
        // copied down. Exactly one set bit passes: 512 passes, while 0 (no bits) and 6 (two bits)
        // throw.
        int nBits = 24;
        for (int I = 1; I <= nBits; I++)
        {
          if ((bits & 1) == 1)
          {
            bitCount++;
          }

          bits = (int)((uint)bits >> 1);
        }
        if (bitCount != 1)
        {
          throw new ERalleFenError(string.Concat("Component \"", this.get_Name(),
            "\": data length must be power of 2"));
        }

        try
        {
          // FNumData is updated only after the resize succeeds. Every sample is then zeroed, so
          // changing Size discards the old contents even where the old and new lengths overlap.
          System.Array.Resize(ref this.FData, ndata < 0 ? 0 : ndata);
          this.FNumData = ndata;
          {
            int last = this.FNumData;
            for (int i = 1; i <= last; i++)
            {
              this.FData[i - 1] = 0;
            }
          }
        }
        catch (System.Exception)
        {
          throw new ERalleFenError(string.Concat("Component \"", this.get_Name(),
            "\": not enough memory on heap"));
        }
      }
    }

    /// <summary>
    /// Throws before any field changes if order is outside 1..3, so the previous filters stay in
    /// use.
    /// </summary>
    internal void SetOrder(int order)
    {
      if (order < 1 || order > 3)
      {
        throw new ERalleFenError(string.Concat("Component \"", this.get_Name(),
          "\": invalid order of Daubechies wavelet family"));
      }

      this.FOrder = order;
      // Filter length is 2, 4 or 6 taps for orders 1, 2 and 3.
      System.Array.Resize(ref this.FCoeffsLP, 2 * this.FOrder);
      System.Array.Resize(ref this.FCoeffsHP, 2 * this.FOrder);
      double sgn = -1;
      {
        int last = 2 * this.FOrder;
        for (int i = 1; i <= last; i++)
        {
          switch (this.FOrder)
          {
            case 1:
              this.FCoeffsLP[i - 1] = Units.RalleFen.HaarCoefficients[i - 1];
              break;

            case 2:
              this.FCoeffsLP[i - 1] = Units.RalleFen.Db2Coefficients[i - 1];
              break;

            case 3:
              this.FCoeffsLP[i - 1] = Units.RalleFen.Db3Coefficients[i - 1];
              break;
          }

          // Builds the high-pass filter as the low-pass filter reversed, with signs alternating
          // and starting negative. For order 1: i=1 gives HP[1] = -LP[0] and i=2 gives HP[0] =
          // +LP[1]. For order 2: HP[3]=-LP[0], HP[2]=+LP[1], HP[1]=-LP[2], HP[0]=+LP[3].
          this.FCoeffsHP[2 * this.FOrder - i] =
            CheckOverflow(sgn * this.FCoeffsLP[i - 1]);
          sgn = -sgn;
        }
      }

      // Reassigns the current extension mode. SetSigExtMode only stores the value.
      SetSigExtMode(this.FWLSigExtMode);
    }

    internal void SetSigExtMode(TWLSigExtMode sext)
    {
      this.FWLSigExtMode = sext;
    }

    internal void SetWaveletFam(TWaveletFamily fam)
    {
      this.FWaveletFam = fam;
    }

    /// <summary>
    /// One analysis pass (or one synthesis pass when inverse is true) over FData[0..nData-1]. nData
    /// must be a power of two and no larger than FNumData, because the mask below and the reads
    /// depend on it. Entries from nData onward are untouched, which is how DoWLT keeps the detail
    /// values from earlier passes. An nData of 1 or less does nothing.
    /// </summary>
    internal void PartialWLT(int nData, bool inverse)
    {
      double[] temp;
      int i;
      if (nData > 1)
      {
        int ndMod2, nd2;
        // Sums build up in temp, not in FData, because each output reads several inputs that would
        // otherwise be overwritten partway through the pass.
        temp = new double[nData];
        // Bit mask: when nData is a power of two, i & ndMod2 equals i mod nData and also wraps
        // negative indices around to the end. For example, nData 8 and i = -2 gives 6.
        ndMod2 = nData - 1;
        nd2 = nData / 2;
        {
          int last = nData;
          for (i = 1; i <= last; i++)
          {
            temp[i - 1] = 0;
          }
        }

        if (!inverse)
        {
          {
            int last = nd2;
            for (int j = 1; j <= last; j++)
            {
              {
                int lastTap = 2 * this.FOrder;
                for (int j2 = 1; j2 <= lastTap; j2++)
                {
                  // For output j and tap j2, i runs from 2j-2*FOrder up to 2j-1. The largest index
                  // is therefore nData-1, and only the first few outputs reach below 0. With
                  // FOrder 2 and j=1, i takes the values -2, -1, 0, 1.
                  i = (2 * j - 2 * this.FOrder) - 1 + j2;
                  switch (this.FWLSigExtMode)
                  {
                    // Wrap: negative indices take samples from the end of the range. The low-pass
                    // sum goes to position j-1 and the high-pass sum to position j+nd2-1.
                    case TWLSigExtMode.wseWrap:
                      i &= ndMod2;
                      temp[j - 1] = CheckOverflow(temp[j - 1] +
                        (this.FCoeffsLP[j2 - 1] *
                        this.FData[i]));
                      temp[j + nd2 - 1] = CheckOverflow(temp[j + nd2 - 1] +
                        (this.FCoeffsHP[j2 - 1] *
                        this.FData[i]));
                      break;

                    // Zero padding: taps with a negative index are skipped, as if those samples
                    // were 0. For i >= 0 the mask changes nothing.
                    case TWLSigExtMode.wseZeroPad:
                      if (i >= 0)
                      {
                        i &= ndMod2;
                        temp[j - 1] = CheckOverflow(temp[j - 1] +
                          (this.FCoeffsLP[j2 - 1] *
                          this.FData[i]));
                        temp[j + nd2 - 1] = CheckOverflow(temp[j + nd2 - 1] +
                          (this.FCoeffsHP[j2 - 1] *
                          this.FData[i]));
                      }

                      break;

                    case TWLSigExtMode.wseSymmetric:
                      // Symmetric: a negative index is mirrored by -i-1, so -1 maps to 0 and -2
                      // maps to 1, repeating sample 0 at the boundary.
                      if (i < 0)
                      {
                        i = (-i) - 1;
                      }

                      if (i >= 0)
                      {
                        i &= ndMod2;
                        temp[j - 1] = CheckOverflow(temp[j - 1] +
                          (this.FCoeffsLP[j2 - 1] *
                          this.FData[i]));
                        temp[j + nd2 - 1] = CheckOverflow(temp[j + nd2 - 1] +
                          (this.FCoeffsHP[j2 - 1] *
                          this.FData[i]));
                      }

                      break;
                  }
                }
              }
            }
          }
        }
        else
        {
          {
            int last = nd2;
            for (int j = 1; j <= last; j++)
            {
              {
                int lastTap = 2 * this.FOrder;
                for (int j2 = 1; j2 <= lastTap; j2++)
                {
                  // Uses the same tap index as the forward pass, but runs the other way. Each
                  // low-pass value FData[j-1] and high-pass value FData[j+nd2-1] is weighted by
                  // its tap and added into temp[i].
                  i = 2 * j - 2 * this.FOrder + j2 - 1;
                  switch (this.FWLSigExtMode)
                  {
                    case TWLSigExtMode.wseWrap:
                      i &= ndMod2;
                      temp[i] = CheckOverflow(temp[i] +
                        (this.FCoeffsLP[j2 - 1] *
                        this.FData[j - 1]));
                      temp[i] = CheckOverflow(temp[i] +
                        (this.FCoeffsHP[j2 - 1] *
                        this.FData[j + nd2 - 1]));
                      break;

                    case TWLSigExtMode.wseZeroPad:
                      // Contributions that would land before index 0 are dropped.
                      if (i >= 0)
                      {
                        i &= ndMod2;
                        temp[i] = CheckOverflow(temp[i] +
                          (this.FCoeffsLP[j2 - 1] *
                          this.FData[j - 1]));
                        temp[i] = CheckOverflow(temp[i] +
                          (this.FCoeffsHP[j2 - 1] *
                          this.FData[j + nd2 - 1]));
                      }

                      break;

                    case TWLSigExtMode.wseSymmetric:
                      // Negative targets are mirrored by -i-1, as in the forward symmetric case.
                      if (i < 0 && this.FWLSigExtMode ==
                        TWLSigExtMode.wseSymmetric)
                      {
                        i = (-i) - 1;
                      }

                      if (i >= 0)
                      {
                        i &= ndMod2;
                        temp[i] = CheckOverflow(temp[i] +
                          (this.FCoeffsLP[j2 - 1] *
                          this.FData[j - 1]));
                        temp[i] = CheckOverflow(temp[i] +
                          (this.FCoeffsHP[j2 - 1] *
                          this.FData[j + nd2 - 1]));
                      }

                      break;
                  }
                }
              }
            }
          }
        }

        {
          // Copies back only the first nData entries, so a pass on a shorter prefix leaves the
          // rest of FData as it was.
          int last = nData;
          for (i = 1; i <= last; i++)
          {
            this.FData[i - 1] = temp[i - 1];
          }
        }
      }
    }

    /// <summary>
    /// Zeroes every sample but keeps Size, Order and the extension mode.
    /// </summary>
    public void Clear()
    {
      int last = this.FNumData;
      for (int i = 1; i <= last; i++)
      {
        this.FData[i - 1] = 0;
      }
    }

    public void InverseTransform(int Level)
    {
      this.DoWLT(Level, true);
    }

    /// <summary>
    /// With 8 samples and Level 1, indexer positions 1–4 then hold low-pass values and 5–8 hold
    /// high-pass values. Level 2 also splits positions 1–4 into 1–2 and 3–4.
    /// </summary>
    public void Transform(int Level)
    {
      this.DoWLT(Level, false);
    }

    [System.ComponentModel.Browsable(true)]
    public TWaveletFamily WaveletFamily
    {
      get
      {
        return this.FWaveletFam;
      }

      set
      {
        this.SetWaveletFam(value);
      }
    }

    /// <summary>
    /// Setting Order goes through SetOrder, which validates the range 1..3 and rebuilds both
    /// filters.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public int Order
    {
      get
      {
        return this.FOrder;
      }

      set
      {
        this.SetOrder(value);
      }
    }

    /// <summary>
    /// Setting Size goes through SetNumData. The new value must be a power of two no larger than
    /// 1024, and all samples are cleared.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    public int Size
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

    [System.ComponentModel.Browsable(true)]
    public TWLSigExtMode SignalExtMode
    {
      get
      {
        return this.FWLSigExtMode;
      }

      set
      {
        this.SetSigExtMode(value);
      }
    }

    /// <summary>
    /// Always runs one pass over the full length, whatever passes came before. Two forward
    /// SingleSteps therefore split the whole buffer twice instead of splitting only the low-pass
    /// half.
    /// </summary>
    public void SingleStep(bool inverse)
    {
      this.PartialWLT(this.FNumData, inverse);
    }

    [return: TComponentName]
    protected new internal string GetName()
    {
      return TComponentHelper.GetName(this);
    }

    /// <summary>
    /// This is the name used in the ERalleFenError messages thrown by the constructor, SetNumData
    /// and SetOrder.
    /// </summary>
    [SpecialName]
    [return: TComponentName]
    public string get_Name()
    {
      return this.GetName();
    }

    protected new internal virtual void SetName([In] [TComponentName]string NewName)
    {
      TComponentHelper.SetName(this, NewName);
    }

    /// <summary>
    /// Explicit interface members call the protected virtual methods, so a subclass override is
    /// what interface callers reach.
    /// </summary>
    void IVclComponent.SetName(string NewName)
    {
      this.SetName(NewName);
    }

    [SpecialName]
    public void set_Name([In] [TComponentName]string NewName)
    {
      this.SetName(NewName);
    }

    public bool stored_Name()
    {
      return TComponentHelper.stored_Name(this);
    }

    [return: Variant]
    protected new internal object GetTag()
    {
      return TComponentHelper.GetTag(this);
    }

    /// <summary>
    /// Read and write both go through the helper. No value is kept in this class.
    /// </summary>
    [System.ComponentModel.Browsable(true)]
    [Variant]
    public object Tag
    {
      [return: Variant]
      get
      {
        return this.GetTag();
      }

      [param: Variant]
      set
      {
        this.SetTag(value);
      }
    }

    protected internal new void SetTag([Variant]object Value)
    {
      TComponentHelper.SetTag(this, Value);
    }

    protected new internal void ChangeName([In] [TComponentName]string NewName)
    {
      TComponentHelper.ChangeName(this, NewName);
    }

    /// <summary>
    /// Persistence hooks here and below only pass their arguments on to TComponentHelper.
    /// </summary>
    protected new internal virtual void DefineProperties(TFiler Filer)
    {
      TComponentHelper.DefineProperties(this, Filer);
    }

    void IVclPersistent.DefineProperties(TFiler Filer)
    {
      this.DefineProperties(Filer);
    }

    protected new internal virtual void GetChildren(TGetChildProc Proc,
      System.ComponentModel.Component Root)
    {
      TComponentHelper.GetChildren(this, Proc, Root);
    }

    void IVclComponent.GetChildren(TGetChildProc Proc,
      System.ComponentModel.Component Root)
    {
      this.GetChildren(Proc, Root);
    }

    protected new internal virtual System.ComponentModel.Component GetChildOwner()
    {
      return TComponentHelper.GetChildOwner(this);
    }

    System.ComponentModel.Component IVclComponent.GetChildOwner()
    {
      return this.GetChildOwner();
    }

    protected new internal virtual System.ComponentModel.Component GetChildParent()
    {
      return TComponentHelper.GetChildParent(this);
    }

    System.ComponentModel.Component IVclComponent.GetChildParent()
    {
      return this.GetChildParent();
    }

    protected new internal virtual System.MarshalByRefObject GetOwner()
    {
      return TComponentHelper.GetOwner(this);
    }

    System.MarshalByRefObject IVclPersistent.GetOwner()
    {
      return this.GetOwner();
    }

    protected internal TComponentSite GetSiteObject()
    {
      return TComponentHelper.GetSiteObject(this);
    }

    /// <summary>
    /// Passes the sender and event arguments on to the helper unchanged.
    /// </summary>
    protected internal new void HandleDisposed(object Sender,
      System.EventArgs Args)
    {
      TComponentHelper.HandleDisposed(this, Sender, Args);
    }

    protected new internal virtual void Loaded()
    {
      TComponentHelper.Loaded(this);
    }

    void IVclComponent.Loaded()
    {
      this.Loaded();
    }

    protected new internal virtual void Notification(System.ComponentModel.Component
      AComponent, TOperation Operation)
    {
      TComponentHelper.Notification(this, AComponent, Operation);
    }

    void IVclComponent.Notification(System.ComponentModel.Component
      AComponent, TOperation Operation)
    {
      this.Notification(AComponent, Operation);
    }

    protected new internal virtual void PaletteCreated()
    {
      TComponentHelper.PaletteCreated(this);
    }

    void IVclComponent.PaletteCreated()
    {
      this.PaletteCreated();
    }

    protected new internal virtual void ReadState(TReader Reader)
    {
      TComponentHelper.ReadState(this, Reader);
    }

    void IVclComponent.ReadState(TReader Reader)
    {
      this.ReadState(Reader);
    }

    protected new internal void SetAncestor(bool Value)
    {
      TComponentHelper.SetAncestor(this, Value);
    }

    /// <summary>
    /// SetChildren defaults to true when the caller leaves it out.
    /// </summary>
    protected internal new void SetDesigning(bool Value,
      [DefaultParameterValue(true)] bool SetChildren)
    {
      TComponentHelper.SetDesigning(this, Value, SetChildren);
    }

    protected new internal void SetInline(bool Value)
    {
      TComponentHelper.SetInline(this, Value);
    }

    protected internal new void SetDesignInstance(bool Value)
    {
      TComponentHelper.SetDesignInstance(this, Value);
    }

    protected new internal virtual void SetChildOrder(System.ComponentModel.Component
      Child, int Order)
    {
      TComponentHelper.SetChildOrder(this, Child, Order);
    }

    void IVclComponent.SetChildOrder(System.ComponentModel.Component
      Child, int Order)
    {
      this.SetChildOrder(Child, Order);
    }

    protected new internal virtual void Updating()
    {
      TComponentHelper.Updating(this);
    }

    void IVclComponent.Updating()
    {
      this.Updating();
    }

    protected new internal virtual void Updated()
    {
      TComponentHelper.Updated(this);
    }

    void IVclComponent.Updated()
    {
      this.Updated();
    }

    protected new internal virtual void ValidateRename(System.ComponentModel.Component
      AComponent, [In] string CurName, [In] string NewName)
    {
      TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
    }

    void
      IVclComponent.ValidateRename(System.ComponentModel.Component
      AComponent, string CurName, string NewName)
    {
      this.ValidateRename(AComponent, CurName, NewName);
    }

    protected internal virtual void ValidateContainer(System.ComponentModel.Component
      AComponent)
    {
      TComponentHelper.ValidateContainer(this, AComponent);
    }

    void
      IVclComponent.ValidateContainer(System.ComponentModel
      .Component AComponent)
    {
      this.ValidateContainer(AComponent);
    }

    protected internal virtual void ValidateInsert(System.ComponentModel.Component
      AComponent)
    {
      TComponentHelper.ValidateInsert(this, AComponent);
    }

    void IVclComponent.ValidateInsert(System.ComponentModel
      .Component AComponent)
    {
      this.ValidateInsert(AComponent);
    }

    protected internal virtual void WriteState(TWriter Writer)
    {
      TComponentHelper.WriteState(this, Writer);
    }

    void IVclComponent.WriteState(TWriter Writer)
    {
      this.WriteState(Writer);
    }

    /// <summary>
    /// Public component operations from here on pass this instance and their arguments to
    /// TComponentHelper.
    /// </summary>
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

    public bool IsImplementorOf([In] [IInterface]object I)
    {
      return TComponentHelper.IsImplementorOf(this, I);
    }

    public bool ReferenceInterface([In] [IInterface]object I, TOperation
      Operation)
    {
      return TComponentHelper.ReferenceInterface(this, I, Operation);
    }

    /// <summary>
    /// Static: acts on the given Instance, not on this component.
    /// </summary>
    public static void ChangeComponentName(System.ComponentModel.Component
      Instance, [In] string NewName)
    {
      TComponentHelper.ChangeComponentName(Instance, NewName);
    }

    public static void SetComponentParent(System.ComponentModel.Component
      Instance, System.ComponentModel.Component Parent)
    {
      TComponentHelper.SetComponentParent(Instance, Parent);
    }

    /// <summary>
    /// Assign and AssignTo pass on to TPersistentHelper, with no wavelet fields copied here.
    /// </summary>
    protected new internal virtual void AssignTo(System.MarshalByRefObject Dest)
    {
      TPersistentHelper.AssignTo(this, Dest);
    }

    void IVclPersistent.AssignTo(System.MarshalByRefObject Dest)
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

    /// <summary>
    /// Object-level operations from here on pass on to TObjectHelper.
    /// </summary>
    [return: TAliasType(typeof(ObjectClass))]
    public ObjectClass ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// Class-level operations take a WaveletClass as Self instead of running on an instance.
    /// </summary>
    [TMethod(4)]
    public static string ClassName(WaveletClass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4)]
    public static bool ClassNameIs(WaveletClass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4)]
    [return: TAliasType(typeof(ObjectClass))]
    public static ObjectClass ClassParent(WaveletClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4)]
    public static System.Type ClassInfo(WaveletClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4)]
    public static bool InheritsFrom(WaveletClass Self, ObjectClass AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4)]
    public static System.Reflection.MemberInfo MethodAddress(WaveletClass Self, [In]
      string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4)]
    public static string MethodName(WaveletClass Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    /// <summary>
    /// Message is passed by reference, so the helper can replace the caller's object.
    /// </summary>
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }
}
