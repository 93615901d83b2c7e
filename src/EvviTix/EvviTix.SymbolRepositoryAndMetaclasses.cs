  /*
   * Holds a 1-based table of TSymbol records sized by NumEntries, plus metaclass types that let
   * class-reference code create this repository and related error and control classes. Reads go
   * through the Symbols indexer to GetValues, which falls back to a default record outside
   * 1..NumEntries. Resizing goes through SetNEntries and ResizeSymbols, which keep existing
   * entries and initialize new slots. LoadFromFile opens a text file and hands the open handle to
   * the XML reader. The remaining component members pass this instance to TComponentHelper,
   * TPersistentHelper or TObjectHelper, and each metaclass's static constructor also runs the
   * class constructor of the type it creates.
   */
  using System;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  using Borland.Vcl;
  using Borland.Delphi;

namespace EvviTix {

[TUnitName("EvviTix")]
public partial class TSymbolRepository : System.ComponentModel.Component, IDisposable, IComponentMethods, IPersistentMethods {

   /// <summary>
   /// Indices are 1-based: ix in 1..FNEntries maps to slot ix-1, and CopyArrays is called on the
   /// fetched value before it is returned. Any other ix yields DefaultSymbolRecord, including 0,
   /// negatives, and ix above FNEntries even when the array has more slots. With FNEntries = 3, ix
   /// 3 reads FSymbols[2] while ix 4 gets the default.
   /// </summary>
   internal TSymbol GetValues(int ix) {
     TSymbol Value;
     // The bound is FNEntries, not FSymbols.Length, so the slots preallocated by the constructor
     // stay unreachable until NumEntries is raised.
     if (ix > 0 && ix <= FNEntries) {
         Value = FSymbols[ix-1];
         Value.CopyArrays();
     }
     else 
         Value = EvviTix.Units.EvviTix.DefaultSymbolRecord();
     return Value;
   }

   /// <summary>
   /// A negative value leaves both the count and the array unchanged. Otherwise the array is
   /// rebuilt with exactly value slots, so setting NumEntries to 5 on a new repository shrinks its
   /// 1000 slots to 5, and 0 gives an empty array. The rebuild creates a new array, so an array
   /// shared with another repository through Assign stops being shared.
   /// </summary>
   internal void SetNEntries(int value) {
     if (value >= 0) {
       FNEntries = value;
       FSymbols = ResizeSymbols(FSymbols, FNEntries);
     };
   }

   /// <summary>
   /// Builds a fresh array of NewLength, copies the first min(old length, NewLength) entries, and
   /// calls __Initialize__ on every slot after them. Old length 3 to new 5 copies slots 0 to 2 and
   /// initializes 3 and 4. Old 1000 to new 5 copies 0 to 4 and initializes none.
   /// </summary>
   private static TSymbol[] ResizeSymbols(TSymbol[] OldSymbols, int NewLength) {
     TSymbol[] Result = new TSymbol[NewLength];
     int Count = 0;
     // A null OldSymbols skips the copy, so Count stays 0 and every slot is initialized.
     if (OldSymbols != null) {
       Count = Math.Min(OldSymbols.Length, NewLength);
       if (Count > 0)
         System.Array.Copy(OldSymbols, Result, Count);
     }
     // Starting at Count keeps copied entries from being reset.
     for (int i = Count; i < NewLength; i++)
       Result[i].__Initialize__();
     return Result;
   }

   protected internal virtual void AssignTo(System.MarshalByRefObject Dest) {
     // Takes this path when Dest is a TSymbolRepository. Dest then copies from this store
     // through its own Assign. Any other target goes to the persistent helper.
     if (Dest is TSymbolRepository) 
       (Borland.Delphi.Units.System.TypeCast(Dest, typeof(TPersistentHelper)) as IPersistentMethods).Assign(this);
     else 
       TPersistentHelper.AssignTo(this, Dest);
   }
   /// <summary>
   /// Explicit interface members such as this one call the protected virtual method. An override in
   /// a subclass is therefore also reached through IPersistentMethods or IComponentMethods calls.
   /// </summary>
   void IPersistentMethods.AssignTo(System.MarshalByRefObject Dest) {
     AssignTo(Dest);
   }
   /// <summary>
   /// Component setup by TComponentHelper.Create comes first. Both counts then start at zero while
   /// 1000 slots are preallocated, so NumEntries reads 0 and the indexer returns the default record
   /// until entries exist.
   /// </summary>
   public TSymbolRepository(System.ComponentModel.Component AOwner) {
     TComponentHelper.Create(this, AOwner);
     FNEntries = 0;
     FNEntriesBak = 0;
     FSymbols = ResizeSymbols(FSymbols, 1000);
   }
   /// <summary>
   /// Disposed_ makes repeated calls harmless, because base.Dispose runs only on the first call.
   /// The flag is set after base.Dispose returns, so if that call throws, a later Dispose runs it
   /// again.
   /// </summary>
   public new virtual void Dispose() {
     if (!Disposed_)
     {
       base.Dispose();
       Disposed_ = true;
     }
   }
   /// <summary>
   /// Copies the two counts and the array references, not the entries. Afterwards both repositories
   /// refer to the same FSymbols and FSymbolsBak arrays until one of them resizes through
   /// SetNEntries.
   /// </summary>
   public virtual void Assign(System.MarshalByRefObject Source) {
     if (Source is TSymbolRepository) 
     {
       FNEntries = (((TSymbolRepository)Source)).FNEntries;
       FNEntriesBak = (((TSymbolRepository)Source)).FNEntriesBak;
       FSymbols = (((TSymbolRepository)Source)).FSymbols;
       FSymbolsBak = (((TSymbolRepository)Source)).FSymbolsBak;
     }
     else 
       TPersistentHelper.Assign(this, Source);
   }
   /// <summary>
   /// Returns false without reading when IOResult reports an error from Reset. Otherwise the result
   /// is whatever ReadFromOpenXMLFile returns for DataID. The handle is passed by ref, so the
   /// reader works on the file opened here. The file is closed after reading, and CheckIOResult
   /// then looks at the I/O state left by reading and closing.
   /// </summary>
   public bool LoadFromFile(string FName, string DataID) {
     bool Result = false;
     Text InFile = null;
     Borland.Delphi.Units.System.AssignFile(ref InFile, FName);
     Borland.Delphi.Units.System.Reset(InFile);
     if (Borland.Delphi.Units.System.IOResult() == 0) 
     {
       Result = ReadFromOpenXMLFile(ref InFile, DataID);
       Borland.Delphi.Units.System.CloseFile(InFile);   
       Borland.Delphi.Units.System.CheckIOResult();   
     }
     return Result;
   }
   /// <summary>
   /// Exposed under the name Symbols. Reads follow the 1-based rules of GetValues, and writes go to
   /// SetValues.
   /// </summary>
   [IndexerName("Symbols")]
   [Browsable(false)]
   public TSymbol this[int ix] {
     get {
       return GetValues(ix);
     }
     set {
       SetValues(ix, value);
     }
   }
   /// <summary>
   /// Reading returns FNEntries. Writing resizes the table through SetNEntries, which ignores
   /// negative values.
   /// </summary>
   [Browsable(true)]
   public int NumEntries {
     get {
       return FNEntries;
     }
     set {
       SetNEntries(value);
     }
   }
   /// <summary>
   /// The name, tag, streaming, ownership and notification members from here on pass this instance
   /// to a helper class. Only the explicit interface versions add a step, by calling the matching
   /// protected virtual.
   /// </summary>
   [return: TComponentName]
   protected internal string GetName() { return TComponentHelper.GetName(this); }
   [return: TComponentName]
   public string get_Name() {
     return GetName();
   }
   protected internal virtual void SetName([In][TComponentName] string NewName) { TComponentHelper.SetName(this, NewName); }
   void IComponentMethods.SetName(string NewName) {
     SetName(NewName);
   }
   /// <summary>
   /// set_Name goes through SetName, so a subclass override of SetName also applies to this
   /// accessor.
   /// </summary>
   public void set_Name([In][TComponentName] string NewName) {
     SetName(NewName);
   }
   public bool stored_Name() {
     return TComponentHelper.stored_Name(this);
   }
   [return: Variant]
   protected internal object GetTag() { return TComponentHelper.GetTag(this); }
   [Browsable(true)]
   [Variant]
   public object Tag {
     [return: Variant]
     get {
       return GetTag();
     }
     [param: Variant]
     set {
       SetTag(value);
     }
   }
   protected internal void SetTag([Variant] object Value) { TComponentHelper.SetTag(this, Value); }

   protected internal void ChangeName([In][TComponentName] string NewName) { TComponentHelper.ChangeName(this, NewName); }
   protected internal virtual void DefineProperties(TFiler Filer) { TComponentHelper.DefineProperties(this, Filer); }
   void IPersistentMethods.DefineProperties(TFiler Filer) {
     DefineProperties(Filer);
   }
   protected internal virtual void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) { TComponentHelper.GetChildren(this, Proc, Root); }
   void IComponentMethods.GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) {
     GetChildren(Proc, Root);
   }
   protected internal virtual System.ComponentModel.Component GetChildOwner() { return TComponentHelper.GetChildOwner(this); }
   System.ComponentModel.Component IComponentMethods.GetChildOwner() {
     return GetChildOwner();
   }
   protected internal virtual System.ComponentModel.Component GetChildParent() { return TComponentHelper.GetChildParent(this); }
   System.ComponentModel.Component IComponentMethods.GetChildParent() {
     return GetChildParent();
   }
   protected internal virtual System.MarshalByRefObject GetOwner() { return TComponentHelper.GetOwner(this); }
   System.MarshalByRefObject IPersistentMethods.GetOwner() {
     return GetOwner();
   }
   protected internal TComponentSite GetSiteObject() { return TComponentHelper.GetSiteObject(this); }
   protected internal void HandleDisposed(object Sender, System.EventArgs Args) { TComponentHelper.HandleDisposed(this, Sender, Args); }
   protected internal virtual void Loaded() { TComponentHelper.Loaded(this); }
   void IComponentMethods.Loaded() {
     Loaded();
   }
   protected internal virtual void Notification(System.ComponentModel.Component AComponent, TOperation Operation) { TComponentHelper.Notification(this, AComponent, Operation); }
   void IComponentMethods.Notification(System.ComponentModel.Component AComponent, TOperation Operation) {
     Notification(AComponent, Operation);
   }
   protected internal virtual void PaletteCreated() { TComponentHelper.PaletteCreated(this); }
   void IComponentMethods.PaletteCreated() {
     PaletteCreated();
   }
   protected internal virtual void ReadState(TReader Reader) { TComponentHelper.ReadState(this, Reader); }
   void IComponentMethods.ReadState(TReader Reader) {
     ReadState(Reader);
   }
   protected internal void SetAncestor(bool Value) { TComponentHelper.SetAncestor(this, Value); }
   protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren) { TComponentHelper.SetDesigning(this, Value, SetChildren); }
   protected internal void SetInline(bool Value) { TComponentHelper.SetInline(this, Value); }
   protected internal void SetDesignInstance(bool Value) { TComponentHelper.SetDesignInstance(this, Value); }
   protected internal virtual void SetChildOrder(System.ComponentModel.Component Child, int Order) { TComponentHelper.SetChildOrder(this, Child, Order); }
   void IComponentMethods.SetChildOrder(System.ComponentModel.Component Child, int Order) {
     SetChildOrder(Child, Order);
   }
   protected internal virtual void Updating() { TComponentHelper.Updating(this); }
   void IComponentMethods.Updating() {
     Updating();
   }
   protected internal virtual void Updated() { TComponentHelper.Updated(this); }
   void IComponentMethods.Updated() {
     Updated();
   }
   protected internal virtual void ValidateRename(System.ComponentModel.Component AComponent, [In] string CurName, [In] string NewName) { TComponentHelper.ValidateRename(this, AComponent, CurName, NewName); }
   void IComponentMethods.ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName) {
     ValidateRename(AComponent, CurName, NewName);
   }
   protected internal virtual void ValidateContainer(System.ComponentModel.Component AComponent) { TComponentHelper.ValidateContainer(this, AComponent); }
   void IComponentMethods.ValidateContainer(System.ComponentModel.Component AComponent) {
     ValidateContainer(AComponent);
   }
   protected internal virtual void ValidateInsert(System.ComponentModel.Component AComponent) { TComponentHelper.ValidateInsert(this, AComponent); }
   void IComponentMethods.ValidateInsert(System.ComponentModel.Component AComponent) {
     ValidateInsert(AComponent);
   }
   protected internal virtual void WriteState(TWriter Writer) { TComponentHelper.WriteState(this, Writer); }
   void IComponentMethods.WriteState(TWriter Writer) {
     WriteState(Writer);
   }
   public void DestroyComponents() { TComponentHelper.DestroyComponents(this); }
   public void Destroying() { TComponentHelper.Destroying(this); }
   public virtual bool ExecuteAction(TBasicAction Action) { return TComponentHelper.ExecuteAction(this, Action); }
   public System.ComponentModel.Component FindComponent([In] string AName) { return TComponentHelper.FindComponent(this, AName); }
   public void FreeNotification(System.ComponentModel.Component AComponent) { TComponentHelper.FreeNotification(this, AComponent); }
   public void RemoveFreeNotification(System.ComponentModel.Component AComponent) { TComponentHelper.RemoveFreeNotification(this, AComponent); }
   public TComponentEnumerator GetEnumerator() { return TComponentHelper.GetEnumerator(this); }
   public virtual System.ComponentModel.Component GetParentComponent() { return TComponentHelper.GetParentComponent(this); }
   public virtual string GetNamePath() { return TComponentHelper.GetNamePath(this); }
   public virtual bool HasParent() { return TComponentHelper.HasParent(this); }
   public void InsertComponent(System.ComponentModel.Component AComponent) { TComponentHelper.InsertComponent(this, AComponent); }
   public void RemoveComponent(System.ComponentModel.Component AComponent) { TComponentHelper.RemoveComponent(this, AComponent); }
   public virtual void SetParentComponent(System.ComponentModel.Component Value) { TComponentHelper.SetParentComponent(this, Value); }
   public void SetSubComponent(bool IsSubComponent) { TComponentHelper.SetSubComponent(this, IsSubComponent); }
   public virtual bool UpdateAction(TBasicAction Action) { return TComponentHelper.UpdateAction(this, Action); }
   public bool IsImplementorOf([In][IInterface] object I) { return TComponentHelper.IsImplementorOf(this, I); }
   public bool ReferenceInterface([In][IInterface] object I, TOperation Operation) { return TComponentHelper.ReferenceInterface(this, I, Operation); }
   public static void ChangeComponentName(System.ComponentModel.Component Instance, [In] string NewName) { TComponentHelper.ChangeComponentName(Instance, NewName); }
   public static void SetComponentParent(System.ComponentModel.Component Instance, System.ComponentModel.Component Parent) { TComponentHelper.SetComponentParent(Instance, Parent); }
   public virtual IDesignerNotify GetRootDesigner() { return TPersistentHelper.GetRootDesigner(this); }
   /// <summary>
   /// Free and ClassType pass the instance to TObjectHelper.
   /// </summary>
   public void Free() { TObjectHelper.Free(this); }
   public TClass ClassType() { 
     return TObjectHelper.ClassType(this); 
   }
   [ComVisible(false)]
   [CLSCompliant(false)]
   public partial class SymbolRepositoryMetaclass : TClass 
   {
     /// <summary>
     /// Records TSymbolRepository's type handle, so calls made through this class reference resolve
     /// to the repository type.
     /// </summary>
     public SymbolRepositoryMetaclass() { FInstanceTypeHandle = typeof(TSymbolRepository).TypeHandle; }
     /// <summary>
     /// Creates the singleton Instance2, then forces TSymbolRepository's class constructor, which
     /// in turn runs the class constructor of EvviTix.Units.EvviTix. Touching the metaclass first
     /// therefore still initializes that unit before any repository is built.
     /// </summary>
     static SymbolRepositoryMetaclass() { Instance2 = new SymbolRepositoryMetaclass(); global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSymbolRepository).TypeHandle); }
     /// <summary>
     /// Uses the public constructor, so instances made through the metaclass also start with 1000
     /// slots and a count of zero.
     /// </summary>
     public virtual object CreateInstance(System.ComponentModel.Component AOwner) {
       return new TSymbolRepository(AOwner);
     }
     protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID) { TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID); }
   } // class SymbolRepositoryMetaclass
   /// <summary>
   /// These class-level queries take the metaclass as Self and hand it to TObjectHelper. That
   /// matches calls made on a class reference rather than on an instance.
   /// </summary>
   public static string ClassName(SymbolRepositoryMetaclass Self) { 
     return TObjectHelper.ClassName(Self);	
   }
   public static bool ClassNameIs(SymbolRepositoryMetaclass Self, [In] string Name) { 
     return TObjectHelper.ClassNameIs(Self, Name);	
   }
   public static TClass ClassParent(SymbolRepositoryMetaclass Self) { 
     return TObjectHelper.ClassParent(Self);	
   }
   public static System.Type ClassInfo(SymbolRepositoryMetaclass Self) { 
     return TObjectHelper.ClassInfo(Self);	
   }
   public static bool InheritsFrom(SymbolRepositoryMetaclass Self, TClass AClass) { 
     return TObjectHelper.InheritsFrom(Self, AClass);	
   }
   public static System.Reflection.MemberInfo MethodAddress(SymbolRepositoryMetaclass Self, [In] string AName) { 
     return TObjectHelper.MethodAddress(Self, AName);
   }
   public static string MethodName(SymbolRepositoryMetaclass Self, System.Reflection.MemberInfo ACode) { 
     return TObjectHelper.MethodName(Self, ACode);	
   }
   /// <summary>
   /// FieldAddress and Dispatch work on an instance and pass this to TObjectHelper.
   /// </summary>
   public object FieldAddress([In] string AName) { 
     return TObjectHelper.FieldAddress(this, AName);	
   }
   public void Dispatch(ref object Message) { 
     TObjectHelper.Dispatch(this, ref Message);	
   }
   /// <summary>
   /// Runs the class constructor of EvviTix.Units.EvviTix before the repository type is used,
   /// whether it is reached directly or through its metaclass.
   /// </summary>
   static TSymbolRepository() {
     global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EvviTix.Units.EvviTix).TypeHandle);
   }
} // class TSymbolRepository

[TUnitName("EvviTix")]
public partial class EEvviTixError : BelsaRel.ESDLError {
   [CLSCompliant(false)]
   [ComVisible(false)]
   public partial class EEvviTixErrorMetaclass : BelsaRel.ESDLError.ESDLErrorMetaclass 
   {
     /// <summary>
     /// Besides the type handle, this links FClassParent to the ESDLError metaclass instance. A
     /// walk up the class parents then goes from this error class to ESDLError.
     /// </summary>
     public EEvviTixErrorMetaclass() { FInstanceTypeHandle = typeof(EEvviTixError).TypeHandle; FClassParent = BelsaRel.ESDLError.ESDLErrorMetaclass.Instance; }
     static EEvviTixErrorMetaclass() { Instance2 = new EEvviTixErrorMetaclass(); global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EEvviTixError).TypeHandle); }
     /// <summary>
     /// The three CreateInstance overloads map one-to-one onto the error constructors taking no
     /// arguments, a message, or a message and an inner exception.
     /// </summary>
     public override object CreateInstance() {
       return new EEvviTixError();
     }
     public override object CreateInstance(string message) {
       return new EEvviTixError(message);
     }
     public override object CreateInstance(string message, System.Exception innerException) {
       return new EEvviTixError(message, innerException);
     }
   } // class EEvviTixErrorMetaclass
} // class EEvviTixError

[TUnitName("EvviTix")]
public partial class TGeoMap : TCustomControl {
   [ComVisible(false)]
   [CLSCompliant(false)]
   public partial class TGeoMapMetaclass : TCustomControl.TCustomControlMetaclass 
   {
     /// <summary>
     /// Follows the same pattern for TGeoMap, with the TCustomControl metaclass as class parent.
     /// CreateInstance builds the control with the given owner.
     /// </summary>
     public TGeoMapMetaclass() { FInstanceTypeHandle = typeof(TGeoMap).TypeHandle; FClassParent = TCustomControl.TCustomControlMetaclass.Instance; }
     static TGeoMapMetaclass() { Instance2 = new TGeoMapMetaclass(); global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGeoMap).TypeHandle); }
     public override object CreateInstance(System.ComponentModel.Component AOwner) {
       return new TGeoMap(AOwner);
     }
   } // class TGeoMapMetaclass
} // class TGeoMap

} // namespace EvviTix

namespace LanviNia {

[TUnitName("LanviNia")]
public partial class TGeoAtlas : TCustomControl {
   [ComVisible(false)]
   [CLSCompliant(false)]
   public partial class TGeoAtlasMetaclass : TCustomControl.TCustomControlMetaclass 
   {
     /// <summary>
     /// Follows the same pattern for TGeoAtlas in the LanviNia namespace. It also uses the
     /// TCustomControl metaclass as parent and passes the owner to the constructor.
     /// </summary>
     public TGeoAtlasMetaclass() { FInstanceTypeHandle = typeof(TGeoAtlas).TypeHandle; FClassParent = TCustomControl.TCustomControlMetaclass.Instance; }
     static TGeoAtlasMetaclass() { Instance2 = new TGeoAtlasMetaclass(); global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGeoAtlas).TypeHandle); }
     public override object CreateInstance(System.ComponentModel.Component AOwner) {
       return new TGeoAtlas(AOwner);
     }
   } // class TGeoAtlasMetaclass
} // class TGeoAtlas

} // namespace LanviNia
