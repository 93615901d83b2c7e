/*
 * Run-length compresses and expands byte streams inside a VCL component, using one shared staging
 * buffer for both directions. Encode feeds bytes through EncodeByte, which tracks the current run
 * in FCount/FLastB and writes literals or three-byte records of lead-in, count and value into
 * FBuffer at FBufPoi. Decode walks a per-byte state machine that turns such records back into
 * repeated bytes in the same buffer. Whenever Encode or Decode reports that at least BufLeng bytes
 * are pending, the caller drains one block with GetResult. At the end of encoding, Finish flushes
 * the open run and hands out the tail.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Borland.Vcl;
using Borland.Delphi;
using GalmeRix;
using GalmeRix.Units;
namespace GalmeRix {
  /// <summary>
  /// Decoder states: rlData copies plain bytes, rlLeadin expects the count after a lead-in byte,
  /// and rlCnt expects the value to repeat.
  /// </summary>
  [Borland.Vcl.EnumMembersAttribute(1)] public enum TDecodeSt: byte { rlData, rlLeadin, rlCnt };
  
  [Borland.Delphi.TUnitNameAttribute("GalmeRix")]
  public partial class TRLEncoder : Component, IDisposable, Borland.Vcl.IComponentMethods, Borland.Vcl.IPersistentMethods {
      /// <summary>
      /// Staging buffer shared by encoding and decoding; at least 4 * FBufLeng bytes, with FBufPoi
      /// marking its filled prefix.
      /// </summary>
      internal byte[] FBuffer;
      /// <summary>
      /// FBufLeng is the output block size handed out by GetResult and Finish; FBufPoi is the
      /// number of pending bytes at the front of FBuffer.
      /// </summary>
      internal int FBufLeng, FBufPoi;
      /// <summary>
      /// FCount and FLastB hold the length and byte of the run not yet written, with FCount 0
      /// meaning no run is open; FLeadInByte marks the start of a run record.
      /// </summary>
      internal byte FCount, FLastB, FLeadInByte;
      /// <summary>
      /// Current decoder state; it persists between Decode calls, so a record may be split across
      /// calls.
      /// </summary>
      internal TDecodeSt FDecodeSt;
      /// <summary>
      /// Guards Dispose so that the base component is disposed only once.
      /// </summary>
      internal bool Disposed_;

    
    /// <summary>
    /// Runs the GalmeRix unit's class constructor first, so unit-level initialisation is done
    /// before any encoder is used.
    /// </summary>
    static TRLEncoder() {
      RuntimeHelpers.RunClassConstructor(typeof(Units.GalmeRix).TypeHandle);
    }
    
    
    /// <summary>
    /// Resizes the staging buffer to 4 * leng bytes. Nothing happens before a buffer exists or when
    /// the size is unchanged, and FBufPoi and the run state are left as they are.
    /// </summary>
    internal void SetBufLeng(int leng ) {
      if ((FBuffer != null) && (leng != FBufLeng)) {
        try {
          FBufLeng = leng;
          // Math.Max keeps a negative length from reaching the array allocation, giving an empty
          // buffer instead.
          byte[] NewBuffer = new byte[Math.Max(4 * FBufLeng, 0)];
          Array.Copy(FBuffer, NewBuffer, Math.Min(FBuffer.Length, NewBuffer.Length));
          FBuffer = NewBuffer;
          {
            int last = 4 * FBufLeng - 1;
            int first = 1;
            for (int i = first; i <= last; i++) {
              FBuffer[i - 1] = 0;
            }
          }
        } catch (Exception) {
          // Any allocation or copy failure is reported as EGalmeRixError, with the component's
          // name in the message.
          throw new EGalmeRixError(String.Concat("Component \"", Borland.Vcl.TComponentHelper.GetName((System.ComponentModel.Component)this), "\": not enough memory on heap"));
        }
      }
    }
    
    
    /// <summary>
    /// Registers the component with its owner, then allocates a 256-byte block size with a
    /// 1024-byte buffer, zeroed, and an idle encoder and decoder.
    /// </summary>
    public TRLEncoder(Component AOwner ) : base() {
      Borland.Vcl.TComponentHelper.Create((System.ComponentModel.Component)this, AOwner);
      FBufLeng = 256;
      try {
        // The factor of 4 leaves room past one block, because bytes are written before any
        // block-full check.
        this.FBuffer = new byte[4 * FBufLeng];
      } catch (Exception) {
        throw new EGalmeRixError(String.Concat("Component \"", Borland.Vcl.TComponentHelper.GetName((System.ComponentModel.Component)this), "\": not enough memory on heap"));
      }
      int last = 4 * FBufLeng - 1;
      int first = 0;
      for (int i = first; i <= last; i++) {
        FBuffer[i] = 0;
      }
      FBufPoi = 0;
      FCount = 0;
      FLastB = 0;
      // Encoder and decoder must share this lead-in value, or run records are read back as plain
      // data.
      FLeadInByte = 165;
      FDecodeSt = TDecodeSt.rlData;
    }
    
    
    /// <summary>
    /// Repeated calls return early once Disposed_ is set.
    /// </summary>
    public virtual void Dispose() { if (Disposed_) return;
      base.Dispose();
      Disposed_ = true;
    }
    
    
    /// <summary>
    /// Drops pending output and any open run, and returns the decoder to rlData. The buffer, its
    /// size and the lead-in byte are kept.
    /// </summary>
    public void Reset() {
      FBufPoi = 0;
      FCount = 0;
      FLastB = 0;
      FDecodeSt = TDecodeSt.rlData;
    }
    
    
    /// <summary>
    /// Run-length step for one input byte. Runs are held open in FCount/FLastB and written only
    /// when a different byte arrives or the count reaches 255. A run therefore reaches FBuffer one
    /// call late, or not until Finish.
    /// </summary>
    private static void EncodeByte([In] TRLEncoder Encoder , byte b ) {
      // No open run, either at the start, after Reset or Finish, or after a 255-run was just
      // flushed, so this byte opens a new run of length 1.
      if (Encoder.FCount == 0) {
        Encoder.FCount++;
        Encoder.FLastB = b;
      } else if (Encoder.FLastB == b) {
        Encoder.FCount++;
        // 255 is the largest count a byte can hold. The run is written as a record at once and
        // FCount returns to 0, so the next byte starts fresh.
        if (Encoder.FCount == 255) {
          Encoder.FBuffer[Encoder.FBufPoi] = Encoder.FLeadInByte;
          Encoder.FBuffer[Encoder.FBufPoi + 1] = Encoder.FCount;
          Encoder.FBuffer[Encoder.FBufPoi + 2] = Encoder.FLastB;
          Encoder.FBufPoi += 3;
          Encoder.FCount = 0;
        }
      } else {
        // Runs of one or two plain bytes are cheaper as literals than as a three-byte record.
        // Example: A B with A not the lead-in writes just A when B arrives.
        if ((Encoder.FCount == 1) && (Encoder.FLastB != Encoder.FLeadInByte)) {
          Encoder.FBuffer[Encoder.FBufPoi] = Encoder.FLastB;
          Encoder.FBufPoi++;
        } else if ((Encoder.FCount == 2) && (Encoder.FLastB != Encoder.FLeadInByte)) {
          Encoder.FBuffer[Encoder.FBufPoi] = Encoder.FLastB;
          Encoder.FBufPoi++;
          Encoder.FBuffer[Encoder.FBufPoi] = Encoder.FLastB;
          Encoder.FBufPoi++;
        } else {
          // Longer runs, and any run of the lead-in byte itself, become records; a single lead-in
          // byte is written as lead-in, 1, lead-in so the decoder never mistakes it for a record
          // start. Example: A A A A B writes lead-in, 4, A.
          Encoder.FBuffer[Encoder.FBufPoi] = Encoder.FLeadInByte;
          Encoder.FBuffer[Encoder.FBufPoi + 1] = Encoder.FCount;
          Encoder.FBuffer[Encoder.FBufPoi + 2] = Encoder.FLastB;
          Encoder.FBufPoi += 3;
        }
        // The differing byte opens the next run, still unwritten.
        Encoder.FCount = 1;
        Encoder.FLastB = b;
      }
    }
    
    
    /// <summary>
    /// Feeds one encoded byte to the state machine. Only plain bytes and completed records add
    /// output; the lead-in and count bytes just change state.
    /// </summary>
    public bool Decode(byte InByte ) {
      bool blockFull = default(bool);
      TDecodeSt St = FDecodeSt;
      switch (FDecodeSt) {
        case TDecodeSt.rlData:
          // A lead-in byte is not output; it switches the state so the next byte is read as a
          // count.
          if (InByte == FLeadInByte) {
            St = TDecodeSt.rlLeadin;
          } else {
            FBuffer[FBufPoi] = InByte;
            FBufPoi++;
          }
          break;
        case TDecodeSt.rlLeadin:
          // The count is parked in FCount until the value byte arrives.
          FCount = InByte;
          St = TDecodeSt.rlCnt;
          break;
        case TDecodeSt.rlCnt:
          // Evaluates to FCount, which is 0 to 255.
          int repeatCount = FCount - 1 + 1;
          // A record can add up to 255 bytes at once, so the buffer grows to fit exactly. Example:
          // 1000 pending bytes, a 1024-byte buffer and a count of 200 give a 1200-byte buffer.
          if (FBufPoi + repeatCount > FBuffer.Length) {
            byte[] NewBuffer = new byte[FBufPoi + repeatCount];
            Array.Copy(FBuffer, NewBuffer, FBuffer.Length);
            FBuffer = NewBuffer;
          }
          int first = 1;
          // A count of 0 writes nothing, so a record of lead-in, 0, x expands to no bytes.
          for (int i = first; i <= repeatCount; i++) {
            FBuffer[FBufPoi] = InByte;
            FBufPoi++;
          }
          St = TDecodeSt.rlData;
          // Clears the parked count so it cannot leak into the encoder's run state.
          FCount = 0;
          break;
      }
      FDecodeSt = St;
      // True means at least BufLeng bytes are waiting, and the caller should fetch a block with
      // GetResult before more input goes in. The buffer holds at least 4 * BufLeng bytes, so the room past
      // BufLeng absorbs the bytes written before the check. A single run record in the rlCnt state
      // can add up to 255 bytes at once.
      if (FBufPoi >= FBufLeng) {
        blockFull = true;
      } else { 
        blockFull = false;
      }
      return blockFull;
    }
    
    
    /// <summary>
    /// Encodes InBuf[0] to InBuf[NumBytes - 1]; zero or negative NumBytes encodes nothing. The
    /// return value means at least one block is ready for GetResult.
    /// </summary>
    public bool Encode(ref byte[] InBuf , int NumBytes ) {
      bool blockFull = default(bool);
      int last = NumBytes;
      int first = 1;
      // No block check runs inside this loop, and each input byte can add up to 3 output bytes.
      // The pending bytes plus 3 * NumBytes must therefore fit in the buffer.
      for (int i = first; i <= last; i++) {
        EncodeByte(this, InBuf[i - 1]);
      }
      if (FBufPoi >= FBufLeng) {
        blockFull = true;
      } else { 
        blockFull = false;
      }
      return blockFull;
    }
    
    
    /// <summary>
    /// Moves exactly one block of BufLeng bytes into OutBuf, which needs at least that length. The
    /// remainder slides to the front of the buffer. With fewer than BufLeng bytes pending, OutBuf
    /// is left untouched.
    /// </summary>
    public void GetResult(ref byte[] OutBuf ) {
      if (FBufPoi >= FBufLeng) {
        int last = FBufLeng;
        int first = 1;
        for (int i = first; i <= last; i++) {
          OutBuf[i - 1] = FBuffer[i - 1];
        }
        {
          // Example: BufLeng 256 and FBufPoi 300 move bytes 256..299 to 0..43 and leave FBufPoi at
          // 44. If that is still at least BufLeng, another call yields another block.
          int lastMoved = FBufPoi;
          int firstMoved = FBufLeng + 1;
          for (int i = firstMoved; i <= lastMoved; i++) {
            FBuffer[i - FBufLeng - 1] = FBuffer[i - 1];
          }
        }
        FBufPoi -= FBufLeng;
      }
    }
    
    
    /// <summary>
    /// Ends encoding: writes the open run and returns how many bytes went into OutBuf, either one
    /// full block or all the rest.
    /// </summary>
    public int Finish(ref byte[] OutBuf ) {
      // Always writes a record, even for a one-byte run or no run; with FCount 0 it becomes
      // lead-in, 0, FLastB, which Decode expands to nothing.
      FBuffer[FBufPoi] = FLeadInByte;
      FBuffer[FBufPoi + 1] = FCount;
      FBuffer[FBufPoi + 2] = FLastB;
      FBufPoi += 3;
      FCount = 0;
      int NumMoved;
      // At least a block is pending. One block is returned and the rest stays, so the caller calls
      // Finish again, which appends only another empty record before draining more.
      if (FBufPoi >= FBufLeng) {
        {int last = FBufLeng;
          int first = 1;
          for (int i = first; i <= last; i++) {
            OutBuf[i - 1] = FBuffer[i - 1];
          }
        }
        int lastMoved = FBufPoi;
        int firstMoved = FBufLeng + 1;
        for (int i = firstMoved; i <= lastMoved; i++) {
          FBuffer[i - FBufLeng - 1] = FBuffer[i - 1];
        }
        FBufPoi -= FBufLeng;
        NumMoved = FBufLeng;
      } else {
        // Under one block: everything goes to OutBuf and the buffer is emptied.
        int last = FBufPoi;
        int first = 1;
        for (int i = first; i <= last; i++) {
          OutBuf[i - 1] = FBuffer[i - 1];
        }
        NumMoved = FBufPoi;
        FBufPoi = 0;
      }
      return NumMoved;
    }
    
    
    [BrowsableAttribute(true)]
    public int BufLeng {
      get {
        return FBufLeng;
      } //getter end
      // After construction the buffer always exists, so assigning a different value reallocates at
      // once through SetBufLeng.
      set {
        SetBufLeng(value); //setter end
      }
    }
    
    /// <summary>
    /// Component name lookup forwards to TComponentHelper, which holds the component state for this
    /// class.
    /// </summary>
    [return: TComponentName]
    protected internal string GetName() {
      return TComponentHelper.GetName((System.ComponentModel.Component)this);
    }
    
    [SpecialName]
    [return: TComponentName] public string get_Name(){ return GetName(); }
    
    protected internal virtual void SetName([In][TComponentName] string NewName) {
      TComponentHelper.SetName((System.ComponentModel.Component)this, NewName);
    }
    
    /// <summary>
    /// Explicit IComponentMethods members route to the protected virtual methods, so an override
    /// there is also reached through the interface.
    /// </summary>
    void Borland.Vcl.IComponentMethods.SetName(string NewName){ SetName(NewName); }
    
    [SpecialName]
    public void set_Name([In][TComponentName] string NewName){ SetName(NewName); }
    
    /// <summary>
    /// Reports whether the name is to be streamed, as decided by TComponentHelper.
    /// </summary>
    public bool stored_Name() {
      return TComponentHelper.stored_Name((System.ComponentModel.Component)this);
    }
    
    [return: Borland.Vcl.Variant]
    protected internal object GetTag() {
      return TComponentHelper.GetTag((System.ComponentModel.Component)this);
    }
    
    [BrowsableAttribute(true)]
    [Borland.Vcl.Variant] public object Tag {
      [return: Borland.Vcl.Variant] get {
        return GetTag();
      } //getter end
      [param: Borland.Vcl.Variant] set {
        SetTag(value); //setter end
      }
    }
    
    protected internal void SetTag([Borland.Vcl.Variant] object Value) {
      TComponentHelper.SetTag((System.ComponentModel.Component)this, Value);
    }
    
    protected internal void ChangeName([In][TComponentName] string NewName) {
      TComponentHelper.ChangeName((System.ComponentModel.Component)this, NewName);
    }
    
    /// <summary>
    /// The streaming, ownership and child hooks from here on forward to TComponentHelper with this
    /// instance. The explicit interface versions call the virtual ones.
    /// </summary>
    protected internal virtual void DefineProperties(TFiler Filer) {
      TComponentHelper.DefineProperties((System.ComponentModel.Component)this, Filer);
    }
    void Borland.Vcl.IPersistentMethods.DefineProperties(TFiler Filer){ DefineProperties(Filer); }
    
    protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) {
      TComponentHelper.GetChildren((System.ComponentModel.Component)this, Proc, Root);
    }
    void Borland.Vcl.IComponentMethods.GetChildren(TGetChildProc Proc, Component Root){ GetChildren(Proc, Root); }
    
    protected internal virtual Component GetChildOwner() {
      return TComponentHelper.GetChildOwner((System.ComponentModel.Component)this);
    }
    Component Borland.Vcl.IComponentMethods.GetChildOwner(){ return GetChildOwner(); }
    
    protected internal virtual Component GetChildParent() {
      return TComponentHelper.GetChildParent((System.ComponentModel.Component)this);
    }
    Component Borland.Vcl.IComponentMethods.GetChildParent(){ return GetChildParent(); }
    
    protected internal virtual MarshalByRefObject GetOwner() {
      return TComponentHelper.GetOwner((System.ComponentModel.Component)this);
    }
    MarshalByRefObject Borland.Vcl.IPersistentMethods.GetOwner(){ return GetOwner(); }
    
    protected internal TComponentSite GetSiteObject() {
      return TComponentHelper.GetSiteObject((System.ComponentModel.Component)this);
    }
    
    protected internal void HandleDisposed(object Sender, EventArgs Args) {
      TComponentHelper.HandleDisposed((System.ComponentModel.Component)this, Sender, Args);
    }
    
    /// <summary>
    /// Runs after the component has been read from a stream; the encoder adds no work of its own.
    /// </summary>
    protected internal virtual void Loaded() {
      TComponentHelper.Loaded((System.ComponentModel.Component)this);
    }
    void Borland.Vcl.IComponentMethods.Loaded(){ Loaded(); }
    
    protected internal virtual void Notification(Component AComponent, TOperation Operation) {
      TComponentHelper.Notification((System.ComponentModel.Component)this, AComponent, Operation);
    }
    void Borland.Vcl.IComponentMethods.Notification(Component AComponent, TOperation Operation){ Notification(AComponent, Operation); }
    
    protected internal virtual void PaletteCreated() {
      TComponentHelper.PaletteCreated((System.ComponentModel.Component)this);
    }
    void Borland.Vcl.IComponentMethods.PaletteCreated(){ PaletteCreated(); }
    
    protected internal virtual void ReadState(TReader Reader) {
      TComponentHelper.ReadState((System.ComponentModel.Component)this, Reader);
    }
    void Borland.Vcl.IComponentMethods.ReadState(TReader Reader){ ReadState(Reader); }
    
    protected internal void SetAncestor(bool Value) {
      TComponentHelper.SetAncestor((System.ComponentModel.Component)this, Value);
    }
    
    protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren) {
      TComponentHelper.SetDesigning((System.ComponentModel.Component)this, Value, SetChildren);
    }
    
    protected internal void SetInline(bool Value) {
      TComponentHelper.SetInline((System.ComponentModel.Component)this, Value);
    }
    
    protected internal void SetDesignInstance(bool Value) {
      TComponentHelper.SetDesignInstance((System.ComponentModel.Component)this, Value);
    }
    
    protected internal virtual void SetChildOrder(Component Child, int Order) {
      TComponentHelper.SetChildOrder((System.ComponentModel.Component)this, Child, Order);
    }
    void Borland.Vcl.IComponentMethods.SetChildOrder(Component Child, int Order){ SetChildOrder(Child, Order); }
    
    protected internal virtual void Updating() {
      TComponentHelper.Updating((System.ComponentModel.Component)this);
    }
    void Borland.Vcl.IComponentMethods.Updating(){ Updating(); }
    
    protected internal virtual void Updated() {
      TComponentHelper.Updated((System.ComponentModel.Component)this);
    }
    void Borland.Vcl.IComponentMethods.Updated(){ Updated(); }
    
    protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName) {
      TComponentHelper.ValidateRename((System.ComponentModel.Component)this, AComponent, CurName, NewName);
    }
    void Borland.Vcl.IComponentMethods.ValidateRename(Component AComponent, /*[In]*/string CurName, /*[In]*/ string NewName){ ValidateRename(AComponent, CurName, NewName); }
    
    protected internal virtual void ValidateContainer(Component AComponent) {
      TComponentHelper.ValidateContainer((System.ComponentModel.Component)this, AComponent);
    }
    void Borland.Vcl.IComponentMethods.ValidateContainer(Component AComponent){ ValidateContainer(AComponent); }
    
    protected internal virtual void ValidateInsert(Component AComponent) {
      TComponentHelper.ValidateInsert((System.ComponentModel.Component)this, AComponent);
    }
    void Borland.Vcl.IComponentMethods.ValidateInsert(Component AComponent){ ValidateInsert(AComponent); }
    
    protected internal virtual void WriteState(TWriter Writer) {
      TComponentHelper.WriteState((System.ComponentModel.Component)this, Writer);
    }
    void Borland.Vcl.IComponentMethods.WriteState(TWriter Writer){ WriteState(Writer); }
    
    /// <summary>
    /// The public component operations below forward directly to TComponentHelper with no extra
    /// state.
    /// </summary>
    public void DestroyComponents() {
      TComponentHelper.DestroyComponents((System.ComponentModel.Component)this);
    }
    
    public void Destroying() {
      TComponentHelper.Destroying((System.ComponentModel.Component)this);
    }
    
    public virtual bool ExecuteAction(TBasicAction Action) {
      return TComponentHelper.ExecuteAction((System.ComponentModel.Component)this, Action);
    }
    
    public Component FindComponent([In] string AName) {
      return TComponentHelper.FindComponent((System.ComponentModel.Component)this, AName);
    }
    
    public void FreeNotification(Component AComponent) {
      TComponentHelper.FreeNotification((System.ComponentModel.Component)this, AComponent);
    }
    
    public void RemoveFreeNotification(Component AComponent) {
      TComponentHelper.RemoveFreeNotification((System.ComponentModel.Component)this, AComponent);
    }
    
    public TComponentEnumerator GetEnumerator() {
      return TComponentHelper.GetEnumerator((System.ComponentModel.Component)this);
    }
    
    public virtual Component GetParentComponent() {
      return TComponentHelper.GetParentComponent((System.ComponentModel.Component)this);
    }
    
    public virtual string GetNamePath() {
      return TComponentHelper.GetNamePath((System.ComponentModel.Component)this);
    }
    
    public virtual bool HasParent() {
      return TComponentHelper.HasParent((System.ComponentModel.Component)this);
    }
    
    public void InsertComponent(Component AComponent) {
      TComponentHelper.InsertComponent((System.ComponentModel.Component)this, AComponent);
    }
    
    public void RemoveComponent(Component AComponent) {
      TComponentHelper.RemoveComponent((System.ComponentModel.Component)this, AComponent);
    }
    
    public virtual void SetParentComponent(Component Value) {
      TComponentHelper.SetParentComponent((System.ComponentModel.Component)this, Value);
    }
    
    public void SetSubComponent(bool IsSubComponent) {
      TComponentHelper.SetSubComponent((System.ComponentModel.Component)this, IsSubComponent);
    }
    
    public virtual bool UpdateAction(TBasicAction Action) {
      return TComponentHelper.UpdateAction((System.ComponentModel.Component)this, Action);
    }
    
    public bool IsImplementorOf([In][Borland.Delphi.IInterface] object I) {
      return TComponentHelper.IsImplementorOf((System.ComponentModel.Component)this, I);
    }
    
    public bool ReferenceInterface([In][Borland.Delphi.IInterface] object I, TOperation Operation) {
      return TComponentHelper.ReferenceInterface((System.ComponentModel.Component)this, I, Operation);
    }
    
    /// <summary>
    /// Static helpers act on the given instance, not on this one.
    /// </summary>
    public static void ChangeComponentName(Component Instance, [In] string NewName) {
      TComponentHelper.ChangeComponentName(Instance, NewName);
    }
    
    public static void SetComponentParent(Component Instance, Component Parent) {
      TComponentHelper.SetComponentParent(Instance, Parent);
    }
    
    /// <summary>
    /// Assignment between persistent objects goes through TPersistentHelper, and the encoder adds
    /// no fields of its own to copy.
    /// </summary>
    protected internal virtual void AssignTo(MarshalByRefObject Dest) {
      TPersistentHelper.AssignTo((MarshalByRefObject)this, Dest);
    }
    void Borland.Vcl.IPersistentMethods.AssignTo(MarshalByRefObject Dest){ AssignTo(Dest); }
    
    public virtual void Assign(MarshalByRefObject Source) {
      TPersistentHelper.Assign((MarshalByRefObject)this, Source);
    }
    
    public virtual IDesignerNotify GetRootDesigner() {
      return TPersistentHelper.GetRootDesigner((MarshalByRefObject)this);
    }
    
    /// <summary>
    /// Free and ClassType forward to TObjectHelper.
    /// </summary>
    public void Free() {
      TObjectHelper.Free((object)this);
    }
    
    [return: TAliasTypeAttribute(typeof(Borland.Delphi.ClassReference))]
    public Borland.Delphi.ClassReference ClassType() {
      return TObjectHelper.ClassType((object)this);
    }
    
    /// <summary>
    /// Class-level methods take the class reference as Self and pass it on to TObjectHelper as a
    /// plain ClassReference.
    /// </summary>
    [TMethodAttribute(4u)]
    public static string ClassName(TRLEncoder.TRLEncoderClass Self) {
      return TObjectHelper.ClassName((Borland.Delphi.ClassReference)Self);
    }
    
    [TMethodAttribute(4u)]
    public static bool ClassNameIs(TRLEncoder.TRLEncoderClass Self, [In] string Name) {
      return TObjectHelper.ClassNameIs((Borland.Delphi.ClassReference)Self, Name);
    }
    
    [TMethodAttribute(4u)]
    [return: TAliasTypeAttribute(typeof(Borland.Delphi.ClassReference))]
    public static Borland.Delphi.ClassReference ClassParent(TRLEncoder.TRLEncoderClass Self) {
      return TObjectHelper.ClassParent((Borland.Delphi.ClassReference)Self);
    }
    
    [TMethodAttribute(4u)]
    public static Type ClassInfo(TRLEncoder.TRLEncoderClass Self) {
      return TObjectHelper.ClassInfo((Borland.Delphi.ClassReference)Self);
    }
    
    [TMethodAttribute(4u)]
    public static bool InheritsFrom(TRLEncoder.TRLEncoderClass Self, Borland.Delphi.ClassReference AClass) {
      return TObjectHelper.InheritsFrom((Borland.Delphi.ClassReference)Self, AClass);
    }
    
    [TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TRLEncoder.TRLEncoderClass Self, [In] string AName) {
      return TObjectHelper.MethodAddress((Borland.Delphi.ClassReference)Self, AName);
    }
    
    [TMethodAttribute(4u)]
    public static string MethodName(TRLEncoder.TRLEncoderClass Self, System.Reflection.MemberInfo ACode) {
      return TObjectHelper.MethodName((Borland.Delphi.ClassReference)Self, ACode);
    }
    
    public object FieldAddress([In] string AName) {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
    
    [CLSCompliantAttribute(false)]
    [ComVisibleAttribute(false)]
    public class TRLEncoderClass : Borland.Delphi.ClassReference {
        /// <summary>
        /// Shared class reference, set once by the static constructor.
        /// </summary>
        public static TRLEncoderClass Instance;
      public TRLEncoderClass() {
        // Binds this class reference to the TRLEncoder runtime type.
        FInstanceTypeHandle = typeof(TRLEncoder).TypeHandle;
      }
      
      /// <summary>
      /// Creates Instance, then makes sure TRLEncoder's own static constructor, and with it the
      /// unit initialisation, has run.
      /// </summary>
      static TRLEncoderClass() {
        Instance = new TRLEncoder.TRLEncoderClass();
        RuntimeHelpers.RunClassConstructor(typeof(TRLEncoder).TypeHandle);
      }
      
      
      /// <summary>
      /// Builds a new encoder owned by AOwner, with the constructor's defaults.
      /// </summary>
      public virtual object Create(Component AOwner ) {
        return new TRLEncoder( AOwner);
      }
      
      /// <summary>
      /// Registry updates for this class forward to TComponentHelper.
      /// </summary>
      protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID) {
        TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
      }
      
    }
    
    
  }//class TRLEncoder
} //namespace
