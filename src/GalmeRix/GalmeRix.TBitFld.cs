/*
 * Keeps a fixed-length set of flags as bits packed into a byte array and exposes it as a Delphi
 * VCL-style component. The field holds FSize + 1 bits, indices 0 through FSize, with bit ix stored
 * in byte ix >> 3 at position ix & 7, and the array is allocated with 2 + FSize / 8 bytes.
 * Single-bit access through SetBit, GetBit, ToggleBit and the Bit indexer ignores out-of-range
 * indices. Bulk operations such as Clear, Invert, CombineWith and RandomFill work byte by byte,
 * while CountTrueBits and FirstTrueBit read only the valid low bits of the last used byte. The
 * remaining members forward component, persistence and class-reference calls to the Borland helper
 * classes, with the nested TBitFldClass acting as the metaclass.
 */
namespace GalmeRix {
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using GalmeRix.Units;
[TUnitName("GalmeRix")]
public partial class TBitFld : Component, IDisposable, IComponentMethods, IPersistentMethods {
  /// <summary>
  /// Highest valid bit index, not the bit count: the field stores FSize + 1 bits. It starts at
  /// 1000, and SetSize changes it only to a positive value.
  /// </summary>
  internal int FSize;
  /// <summary>
  /// Packed bits, lowest bit of each byte first. Its length is 2 + FSize / 8, one byte more than
  /// reaching index FSize needs; for FSize = 1000 that is 127 bytes, and bit 1000 lives in byte
  /// 125.
  /// </summary>
  internal byte[] FBitArray;
  /// <summary>
  /// Set by Dispose so that a second call does not dispose the base component again.
  /// </summary>
  internal bool Disposed_;

  /// <summary>
  /// Reallocates for a new positive size and copies as many old bytes as fit, so bits below both
  /// the old and the new size keep their values. Zero, negative or unchanged sizes leave the field
  /// untouched. Growing from 1000 to 2000 goes from 127 to 252 bytes and copies the first 127.
  /// </summary>
  internal void SetSize(int s) {
    if ((s > 0)  &&  (s != FSize)) {
      FSize = s;
      byte[] newArray = new byte[2 + FSize / 8];
      if (FBitArray != null)
        Array.Copy(FBitArray, newArray, Math.Min(FBitArray.Length, newArray.Length));
      FBitArray = newArray;
    }
  }
  /// <summary>
  /// Indices outside 0..FSize are ignored silently. For ix = 13 the byte is 13 &gt;&gt; 3 = 1 and
  /// the mask is 1 &lt;&lt; 5 = 0x20; setting ORs the mask in, and clearing ANDs the byte with the
  /// mask's complement.
  /// </summary>
  internal void SetBit(int ix, bool value) {
    if (((FBitArray != null)  &&  (ix >= 0))  &&  (ix <= FSize)) {
       byte m;
       int slot = ix >> 3;
       byte shift = (byte)(ix & 7);
      m = 1;
      m = (byte)((int)m << shift);
      if (value) {
        FBitArray[slot] = (byte)(FBitArray[slot] | m);
      }
      else {
        FBitArray[slot] = (byte)(FBitArray[slot] & ~(int)m);
      }
    }
  }
  /// <summary>
  /// Uses the same byte and mask as SetBit. It returns false both for a clear bit and for any index
  /// outside 0..FSize, so callers cannot tell the two apart.
  /// </summary>
  internal bool GetBit(int ix) {
    bool result = false;
    if (((FBitArray != null)  &&  (ix >= 0))  &&  (ix <= FSize)) {
       int slot = ix >> 3;
       byte shift = (byte)(ix & 7);
       byte m;
      m = 1;
      m = (byte)((int)m << shift);
      if ((FBitArray[slot] & m) != 0)
        result = true;
      else
        result = false;
    }
    else
      result = false;
    return result;
  }
  /// <summary>
  /// Registers with the owner through TComponentHelper before sizing, then allocates for the
  /// default FSize of 1000 and zeroes every byte.
  /// </summary>
  public TBitFld(Component AOwner) {
    TComponentHelper.Create(this, AOwner);
    FSize = 1000;
    try {
      FBitArray = new byte[2 + FSize / 8];
       int i;
       int stop;
      // stop is the last array index, 1 + FSize / 8 = 126 for the default size. Incrementing it
      // turns it into an exclusive bound, so the do-while covers indexes 0..126, all 127 bytes.
      stop = 1 + FSize / 8;
      i = 0;
      if (stop >= i) {
        stop++;
        do {
          FBitArray[i] = 0;
          i++;
        } while (i != stop);
      }
    }
    catch (Exception ex) {
      // Unwraps non-CLS exceptions, stores the cause in the Delphi ExceptObject, and replaces it
      // with an EGalmeRixError that names the component.
      object E = (ex is RuntimeWrappedException) ? (((RuntimeWrappedException)ex).WrappedException) : ex;
      Borland.Delphi.Units.System.ExceptObject = E;
      throw new EGalmeRixError("Component \"" + this.get_Name() + "\": not enough memory on heap");
    }
  }
  /// <summary>
  /// Idempotent: once the flag is set, later calls do nothing.
  /// </summary>
  public virtual void Dispose() {
    if (!Disposed_) {
      base.Dispose();
      Disposed_ = true;
    }
  }
  /// <summary>
  /// Zeroes all 2 + FSize / 8 bytes with the same inclusive loop as the constructor, tail bits
  /// above FSize included. It relies on the array allocated by the constructor.
  /// </summary>
  public void Clear() {
     int i;
     int stop;
    stop = 1 + FSize / 8;
    i = 0;
    if (stop >= i) {
      stop++;
      do {
        FBitArray[i] = 0;
        i++;
      } while (i != stop);
    }
  }
  /// <summary>
  /// Counts set bits among indices 0..FSize in two passes. First it adds the BitTables.BitCnt entry
  /// indexed by each whole byte's value up to lastWholeByte. Then it shifts the byte at FSize
  /// &gt;&gt; 3 right one bit at a time over its low 1 + (FSize &amp; 7) bits. For FSize = 1000
  /// that is bytes 0..124 from the table plus one bit of byte 125; bits above FSize in that byte
  /// are never read.
  /// </summary>
  public int CountTrueBits() {
    int Result = 0;
     int j;
     int i;
     int j1;
     int i1;
     int j2;
     int i2;
     int bitsLeft;
    if (FBitArray != null) {
       // lastWholeByte is the last whole byte before the byte holding the tail bits. For example,
       // FSize = 20 gives lastWholeByte = 1, so bytes 0..1 use the table.
       int lastWholeByte = (FSize >> 3) - 1;
      j = lastWholeByte;
      i = 0;
      // With FSize below 8, lastWholeByte is -1, so the table pass is skipped and only byte 0 is
      // examined as the tail.
      if (j >= i) {
        j++;
        do {
          Result += BitTables.BitCnt[FBitArray[i]];
          i++;
        } while (i != j);
      }
       int tailBits = FBitArray[lastWholeByte + 1];
      // j1 is the number of valid bits in the tail byte. Because i1 is 1, bitsLeft starts at that
      // number and the check below always holds.
      j1 = ((1 + (FSize & 7)));
      i1 = 1;
      j2 = j1;
      i2 = i1;
      bitsLeft = j2 - i2 + 1;
      if (j2 >= i1) {
        do {
          if ((tailBits & 1) == 1) {
            Result++;
          }
          tailBits >>= 1;
          bitsLeft--;
        } while (bitsLeft != 0);
      }
    }
    return Result;
  }
  /// <summary>
  /// Returns the lowest set index in 0..FSize, or -1 if no bit is set or there is no array. Whole
  /// bytes are scanned for the first nonzero one, whose lowest set bit is then located; if none is
  /// found, the low 1 + (FSize &amp; 7) bits of the tail byte are tested one by one.
  /// </summary>
  public int FirstTrueBit() {
    int Result = default(int);
     int i;
    Result = -1;
    if (FBitArray != null) {
      int lastWholeByte = (FSize >> 3) - 1;
      i = 0;
      bool found = false;
      do {
        // The loop stops at the first nonzero byte without advancing i, so i is that byte's index.
        if (i > lastWholeByte    ||    found)
          break;
        if (FBitArray[i] != 0)
          found = true;
        else
          i++;
      } while (true);
      if (found) {
        Result = 0;
         byte bits = FBitArray[i];
        // Counts trailing zero bits of a byte already known to be nonzero; the < 7 cap keeps the
        // position within the byte. A byte 3 holding 0x28 gives position 3 and a result of 3 * 8 +
        // 3 = 27.
        while ((bits & 1) == 0 && Result < 7) {
          Result++;
          bits >>= 1;
        }
        Result += (i << 3);
      }
      else {
         // The tail byte holds indices from 8 * (lastWholeByte + 1) up to FSize, and i counts from
         // 1, hence the - 1 below. With FSize = 1000 and only bit 1000 set, the first tested bit
         // matches at i = 1, giving 8 * 125 + 0 = 1000.
         int tailBitCount = 1 + (FSize & 7);
         int tailBits = FBitArray[lastWholeByte + 1];
        i = 1;
        do {
          if (i > tailBitCount    ||    found)
            break;
          if ((tailBits & 1) == 1)
            found = true;
          else
            i++;
          tailBits >>= 1;
        } while (true);
        if (found)
          Result = 8 * (lastWholeByte + 1) + i - 1;
      }
    }
    return Result;
  }
  /// <summary>
  /// Flips one bit with XOR using the same byte and mask as SetBit; out-of-range indices are
  /// ignored.
  /// </summary>
  public void ToggleBit(int ix) {
    if (((FBitArray != null)  &&  (ix >= 0))  &&  (ix <= FSize)) {
       byte m;
       int slot = ix >> 3;
       byte shift = (byte)(ix & 7);
      m = 1;
      m = (byte)((int)m << shift);
      FBitArray[slot] = (byte)(FBitArray[slot] ^ m);
    }
  }
  /// <summary>
  /// Applies a bytewise logical operation in place, with SecondBArray as the right operand, which
  /// is not modified. Nothing happens unless both arrays exist and both sizes match. The Not
  /// variants complement the second operand first: loANDNot clears the bits that are set in
  /// SecondBArray, while loORNot and loXORNot can set bits above FSize in the tail byte, which
  /// counting and searching ignore.
  /// </summary>
  public void CombineWith(TBitFld SecondBArray, TLogicOp Operation) {
    if (((FBitArray != null)  &&  (SecondBArray.FBitArray != null))  &&  (FSize == SecondBArray.Size)) {
       // slots is the index of the byte holding bit FSize. Each loop below runs over 0..slots
       // inclusive because stop is incremented before the do-while, so every valid index is
       // covered and the last array byte is not touched.
       int slots = FSize >> 3;
      // A TLogicOp value with no case here leaves the field unchanged.
      switch (Operation) {
        case TLogicOp.loAND: {
           int i;
          int stop;
          stop = slots;
          i = 0;
          if (stop >= i) {
            stop++;
            do {
              FBitArray[i] = (byte)(FBitArray[i] & SecondBArray.FBitArray[i]);
              i++;
            } while (i != stop);
          }
        }
        break;
        case TLogicOp.loOR: {
          int i;
          int stop;
          stop = slots;
          i = 0;
          if (stop >= i) {
            stop++;
            do {
              FBitArray[i] = (byte)(FBitArray[i] | SecondBArray.FBitArray[i]);
              i++;
            } while (i != stop);
          }
        }
        break;
        case TLogicOp.loXOR: {
          int i;
          int stop;
          stop = slots;
          i = 0;
          if (stop >= i) {
            stop++;
            do {
              FBitArray[i] = (byte)(FBitArray[i] ^ SecondBArray.FBitArray[i]);
              i++;
            } while (i != stop);
          }
        }
        break;
        case TLogicOp.loANDNot: {
          int i;
          int stop;
          stop = slots;
          i = 0;
          if (stop >= i) {
            stop++;
            do {
              FBitArray[i] = (byte)(FBitArray[i] & ~SecondBArray.FBitArray[i]);
              i++;
            } while (i != stop);
          }
        }
        break;
        case TLogicOp.loORNot: {
          int i;
          int stop;
          stop = slots;
          i = 0;
          if (stop >= i) {
            stop++;
            do {
              FBitArray[i] = (byte)(FBitArray[i] | ~SecondBArray.FBitArray[i]);
              i++;
            } while (i != stop);
          }
        }
        break;
        case TLogicOp.loXORNot: {
          int i;
          int stop;
          stop = slots;
          i = 0;
          if (stop >= i) {
            stop++;
            do {
              // The int casts keep the complement in int until the truncation to byte; the low
              // eight bits equal FBitArray[i] XOR NOT SecondBArray.FBitArray[i].
              FBitArray[i] = (byte)((int)FBitArray[i] ^ ~((int)SecondBArray.FBitArray[i]));
              i++;
            } while (i != stop);
          }
        }
        break;
      }
    }
  }
  /// <summary>
  /// Complements bytes 0..FSize &gt;&gt; 3, the same range as CombineWith, so every valid bit
  /// flips. High bits of the tail byte flip too, but they lie outside what CountTrueBits and
  /// FirstTrueBit read.
  /// </summary>
  public void Invert() {
    if (FBitArray != null) {
       int j;
       int i;
       int j1;
      j = 0;
      j1 = FSize >> 3;
      i = j;
      if (j1 >= i) {
        j1++;
        do {
          FBitArray[i] = (byte)~((int)FBitArray[i]);
          i++;
        } while (i != j1);
      }
    }
  }
  /// <summary>
  /// After clamping Percent to 0..100, sets exactly round(Percent / 100 * FSize) randomly chosen
  /// bits among the FSize + 1 indices and clears the rest. Picks repeat until enough distinct bits
  /// have changed, so the number of iterations is random. For FSize = 1000 at 30%, on is 300: the
  /// else branch starts from zero and sets 300 distinct bits.
  /// </summary>
  public void RandomFill(double Percent) {
    if (FBitArray != null) {
      if (Percent < 0)
        Percent = 0;
      if (Percent > 100)
        Percent = 100;
       int no;
       int on;
      // Math.Round rounds half to even by default, so FSize = 10 at 25% gives 2.5, which rounds to
      // 2.
      on = (int)(long)Math.Round(((0.01 * Percent) * FSize));
      // Above half, it starts from all-ones and clears the complement, so fewer random picks are
      // needed. The field holds FSize + 1 bits (0..FSize): FSize = 1000 at 90% starts full and
      // clears 101 bits.
      if (on > FSize / 2) {
        on = FSize + 1 - on;
         int j;
         int stop;
        // Fills all 2 + FSize / 8 bytes with 255, which also sets the tail bits above FSize.
        stop = 1 + FSize / 8;
        j = 0;
        if (stop >= j) {
          stop++;
          do {
            FBitArray[j] = 255;
            j++;
          } while (j != stop);
        }
        if (on > 0) {
          do {
            // Scaling Random(), which returns a value below 1, by FSize and rounding yields an
            // index in 0..FSize. A pick that lands on an already cleared bit does not count and is
            // retried.
            no = (int)(long)Math.Round((FSize * Borland.Delphi.Units.System.Random()));
            if (GetBit(no)) {
              SetBit(no, false);
              on--;
            }
          } while (on > 0);
        }
      }
      else {
         int j;
         int stop;
        stop = 1 + FSize / 8;
        j = 0;
        if (stop >= j) {
          stop++;
          do {
            FBitArray[j] = 0;
            j++;
          } while (j != stop);
        }
        if (on > 0) {
          do {
            // Same selection as in the other branch, but here a pick that lands on an already set
            // bit is retried.
            no = (int)(long)Math.Round((FSize * Borland.Delphi.Units.System.Random()));
            if (!GetBit(no)) {
              SetBit(no, true);
              on--;
            }
          } while (on > 0);
        }
      }
    }
  }
  /// <summary>
  /// Indexer exposed under the name Bit. Reads and writes pass straight through GetBit and SetBit,
  /// so out-of-range indices read as false and writes to them are dropped.
  /// </summary>
  [IndexerName("Bit")]
  [BrowsableAttribute(false)]
  public bool this[int ix] {
    get {
      return GetBit(ix);
    }
    set {
      SetBit(ix, value);
    }
  }
  [BrowsableAttribute(true)]
  public int Size {
    get {
      return FSize;
    }
    set {
      SetSize(value);
    }
  }
  [return: TComponentName()]
  protected internal string GetName() {
    return TComponentHelper.GetName(this);
  }
  [return: TComponentName()]
  public string get_Name() {
    return GetName();
  }
  /// <summary>
  /// Protected virtual hooks like this one delegate to TComponentHelper. The explicit
  /// IComponentMethods and IPersistentMethods implementations call these hooks, so a call made
  /// through the interface reaches any override in a subclass.
  /// </summary>
  protected internal virtual void SetName([In] [TComponentName()] string NewName) {
    TComponentHelper.SetName(this, NewName);
  }
  void IComponentMethods.SetName(string NewName) {
    this.SetName(NewName);
  }
  public void set_Name([In] [TComponentName()] string NewName) {
    SetName(NewName);
  }
  public bool stored_Name() {
    return TComponentHelper.stored_Name(this);
  }
  [return: Variant()]
  protected internal object GetTag() {
    return TComponentHelper.GetTag(this);
  }
  [BrowsableAttribute(true)]
  [Variant()]
  public object Tag {
    [return: Variant()]
    get {
      return GetTag();
    }
    [param: Variant()]
    set {
      SetTag(value);
    }
  }
  protected internal void SetTag([Variant()] object Value) {
    TComponentHelper.SetTag(this, Value);
  }
  protected internal void ChangeName([In] [TComponentName()] string NewName) {
    TComponentHelper.ChangeName(this, NewName);
  }
  protected internal virtual void DefineProperties(TFiler Filer) {
    TComponentHelper.DefineProperties(this, Filer);
  }
  void IPersistentMethods.DefineProperties(TFiler Filer) {
    this.DefineProperties(Filer);
  }
  protected internal virtual void GetChildren(
    TGetChildProc Proc, 
    Component Root) {
    TComponentHelper.GetChildren(this, Proc, Root);
  }
  void IComponentMethods.GetChildren(
    TGetChildProc Proc, 
    Component Root) {
    this.GetChildren(Proc, Root);
  }
  protected internal virtual Component GetChildOwner() {
    return TComponentHelper.GetChildOwner(this);
  }
  Component IComponentMethods.GetChildOwner() {
    return this.GetChildOwner();
  }
  protected internal virtual Component GetChildParent() {
    return TComponentHelper.GetChildParent(this);
  }
  Component IComponentMethods.GetChildParent() {
    return this.GetChildParent();
  }
  protected internal virtual MarshalByRefObject GetOwner() {
    return TComponentHelper.GetOwner(this);
  }
  MarshalByRefObject IPersistentMethods.GetOwner() {
    return this.GetOwner();
  }
  protected internal TComponentSite GetSiteObject() {
    return TComponentHelper.GetSiteObject(this);
  }
  protected internal void HandleDisposed(object Sender, EventArgs Args) {
    TComponentHelper.HandleDisposed(this, Sender, Args);
  }
  protected internal virtual void Loaded() {
    TComponentHelper.Loaded(this);
  }
  void IComponentMethods.Loaded() {
    this.Loaded();
  }
  protected internal virtual void Notification(Component AComponent, TOperation Operation) {
    TComponentHelper.Notification(this, AComponent, Operation);
  }
  void IComponentMethods.Notification(Component AComponent, TOperation Operation) {
    this.Notification(AComponent, Operation);
  }
  protected internal virtual void PaletteCreated() {
    TComponentHelper.PaletteCreated(this);
  }
  void IComponentMethods.PaletteCreated() {
    this.PaletteCreated();
  }
  protected internal virtual void ReadState(TReader Reader) {
    TComponentHelper.ReadState(this, Reader);
  }
  void IComponentMethods.ReadState(TReader Reader) {
    this.ReadState(Reader);
  }
  protected internal void SetAncestor(bool Value) {
    TComponentHelper.SetAncestor(this, Value);
  }
  protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren) {
    TComponentHelper.SetDesigning(this, Value, SetChildren);
  }
  protected internal void SetInline(bool Value) {
    TComponentHelper.SetInline(this, Value);
  }
  protected internal void SetDesignInstance(bool Value) {
    TComponentHelper.SetDesignInstance(this, Value);
  }
  protected internal virtual void SetChildOrder(Component Child, int Order) {
    TComponentHelper.SetChildOrder(this, Child, Order);
  }
  void IComponentMethods.SetChildOrder(Component Child, int Order) {
    this.SetChildOrder(Child, Order);
  }
  protected internal virtual void Updating() {
    TComponentHelper.Updating(this);
  }
  void IComponentMethods.Updating() {
    this.Updating();
  }
  protected internal virtual void Updated() {
    TComponentHelper.Updated(this);
  }
  void IComponentMethods.Updated() {
    this.Updated();
  }
  protected internal virtual void ValidateRename(
    Component AComponent, 
    [In] string CurName, 
    [In] string NewName) {
    TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
  }
  void IComponentMethods.ValidateRename(
    Component AComponent, 
    string CurName, 
    string NewName) {
    this.ValidateRename(AComponent, CurName, NewName);
  }
  protected internal virtual void ValidateContainer(Component AComponent) {
    TComponentHelper.ValidateContainer(this, AComponent);
  }
  void IComponentMethods.ValidateContainer(Component AComponent) {
    this.ValidateContainer(AComponent);
  }
  protected internal virtual void ValidateInsert(Component AComponent) {
    TComponentHelper.ValidateInsert(this, AComponent);
  }
  void IComponentMethods.ValidateInsert(Component AComponent) {
    this.ValidateInsert(AComponent);
  }
  protected internal virtual void WriteState(TWriter Writer) {
    TComponentHelper.WriteState(this, Writer);
  }
  void IComponentMethods.WriteState(TWriter Writer) {
    this.WriteState(Writer);
  }
  /// <summary>
  /// From here on, the public component API forwards each call to TComponentHelper, passing this as
  /// the first argument.
  /// </summary>
  public void DestroyComponents() {
    TComponentHelper.DestroyComponents(this);
  }
  public void Destroying() {
    TComponentHelper.Destroying(this);
  }
  public virtual bool ExecuteAction(TBasicAction Action) {
    return TComponentHelper.ExecuteAction(this, Action);
  }
  public Component FindComponent([In] string AName) {
    return TComponentHelper.FindComponent(this, AName);
  }
  public void FreeNotification(Component AComponent) {
    TComponentHelper.FreeNotification(this, AComponent);
  }
  public void RemoveFreeNotification(Component AComponent) {
    TComponentHelper.RemoveFreeNotification(this, AComponent);
  }
  public TComponentEnumerator GetEnumerator() {
    return TComponentHelper.GetEnumerator(this);
  }
  public virtual Component GetParentComponent() {
    return TComponentHelper.GetParentComponent(this);
  }
  public virtual string GetNamePath() {
    return TComponentHelper.GetNamePath(this);
  }
  public virtual bool HasParent() {
    return TComponentHelper.HasParent(this);
  }
  public void InsertComponent(Component AComponent) {
    TComponentHelper.InsertComponent(this, AComponent);
  }
  public void RemoveComponent(Component AComponent) {
    TComponentHelper.RemoveComponent(this, AComponent);
  }
  public virtual void SetParentComponent(Component Value) {
    TComponentHelper.SetParentComponent(this, Value);
  }
  public void SetSubComponent(bool IsSubComponent) {
    TComponentHelper.SetSubComponent(this, IsSubComponent);
  }
  public virtual bool UpdateAction(TBasicAction Action) {
    return TComponentHelper.UpdateAction(this, Action);
  }
  public bool IsImplementorOf([In] [IInterface()] object I) {
    return TComponentHelper.IsImplementorOf(this, I);
  }
  public bool ReferenceInterface([In] [IInterface()] object I, TOperation Operation) {
    return TComponentHelper.ReferenceInterface(this, I, Operation);
  }
  public static void ChangeComponentName(
    Component Instance, 
    [In] string NewName) {
    TComponentHelper.ChangeComponentName(Instance, NewName);
  }
  public static void SetComponentParent(
    Component Instance, 
    Component Parent) {
    TComponentHelper.SetComponentParent(Instance, Parent);
  }
  /// <summary>
  /// Persistence members forward to TPersistentHelper, and the object members that follow forward
  /// to TObjectHelper.
  /// </summary>
  protected internal virtual void AssignTo(MarshalByRefObject Dest) {
    TPersistentHelper.AssignTo(this, Dest);
  }
  void IPersistentMethods.AssignTo(MarshalByRefObject Dest) {
    this.AssignTo(Dest);
  }
  public virtual void Assign(MarshalByRefObject Source) {
    TPersistentHelper.Assign(this, Source);
  }
  public virtual IDesignerNotify GetRootDesigner() {
    return TPersistentHelper.GetRootDesigner(this);
  }
  public void Free() {
    TObjectHelper.Free(this);
  }
  [return: TAliasType(typeof(ClassReference))]
  public ClassReference ClassType() {
    return TObjectHelper.ClassType(this);
  }
  /// <summary>
  /// Class-level methods are static and take the TBitFldClass metaclass as Self in place of an
  /// instance.
  /// </summary>
  [TMethod(0x4)]
  public static string ClassName(TBitFldClass Self) {
    return TObjectHelper.ClassName(Self);
  }
  [TMethod(0x4)]
  public static bool ClassNameIs(TBitFldClass Self, [In] string Name) {
    return TObjectHelper.ClassNameIs(Self, Name);
  }
  [TMethod(0x4)]
  [return: TAliasType(typeof(ClassReference))]
  public static ClassReference ClassParent(TBitFldClass Self) {
    return TObjectHelper.ClassParent(Self);
  }
  [TMethod(0x4)]
  public static Type ClassInfo(TBitFldClass Self) {
    return TObjectHelper.ClassInfo(Self);
  }
  [TMethod(0x4)]
  public static bool InheritsFrom(
    TBitFldClass Self, 
    ClassReference AClass) {
    return TObjectHelper.InheritsFrom(Self, AClass);
  }
  [TMethod(0x4)]
  public static System.Reflection.MemberInfo MethodAddress(
    TBitFldClass Self, 
    [In] string AName) {
    return TObjectHelper.MethodAddress(Self, AName);
  }
  [TMethod(0x4)]
  public static string MethodName(
    TBitFldClass Self, 
    System.Reflection.MemberInfo ACode) {
    return TObjectHelper.MethodName(Self, ACode);
  }
  public object FieldAddress([In] string AName) {
    return TObjectHelper.FieldAddress(this, AName);
  }
  public void Dispatch(ref object Message) {
    TObjectHelper.Dispatch(this, ref Message);
  }
  
  
  /// <summary>
  /// Runs the class constructor of the GalmeRix unit type before TBitFld is used, so unit-level
  /// initialization comes before any instance.
  /// </summary>
  static TBitFld() {
    RuntimeHelpers.RunClassConstructor(typeof(global::GalmeRix.Units.GalmeRix).TypeHandle);
  }
  
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public class TBitFldClass : ClassReference {
    public static TBitFldClass Instance;
    
    public TBitFldClass()
       : base() {
      FInstanceTypeHandle = typeof(TBitFld).TypeHandle;
    }
    
    /// <summary>
    /// Creates the shared Instance first, then forces TBitFld's static constructor, which in turn
    /// runs the unit's.
    /// </summary>
    static TBitFldClass() {
      Instance = new TBitFldClass();
      RuntimeHelpers.RunClassConstructor(typeof(TBitFld).TypeHandle);
    }

    public virtual object Create(Component AOwner) {
      return new TBitFld(AOwner);
    }

    /// <summary>
    /// Passes the registration flag and the class and program identifiers for this class to
    /// TComponentHelper.
    /// </summary>
    protected internal virtual void UpdateRegistry(
      bool Register, 
      [In] string ClassID, 
      [In] string ProgID) {
      TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
    }
  }
}
}
