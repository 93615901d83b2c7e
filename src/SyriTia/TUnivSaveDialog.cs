/*
 * A save-file component obtains a target filename either from a standard save dialog or, when
 * standard-dialog use is switched off, from caller-supplied event handlers, and then decides what
 * to do if that file already exists. Execute loops through three steps: select a name, test
 * whether it exists, and, if it does, ask OnOverwrite; a No answer repeats the selection. Dialog
 * settings are read from the Parameters text on each pass. FFileName is shared state that seeds
 * the selection and carries the result out. The remaining members forward component, persistence
 * and class-reference behaviour to the Borland helper classes.
 */
using SyriTia.Units;
#pragma warning disable 1591

namespace SyriTia {
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using GARLETOR_streams;
using TComponent = System.ComponentModel.Component;
/// <summary>
/// This unit provides some file system utility functions. 
/// Last changed: 2007-04-07
/// </summary>
[Borland.Delphi.TUnitNameAttribute("SyriTia")]
public partial class TUnivSaveDialog  : TComponent, IDisposable, ITComponent, ITPersistent {
  /// <summary>
  /// Chooses the branch in Execute. When true, the filename comes from a dialog and existence is
  /// tested on disk; when false, OnFileSelect and OnFileCheck are used. The constructor sets it to
  /// true.
  /// </summary>
  internal bool FUseStdDiag;
  /// <summary>
  /// FFileName is both input and output of Execute: it is shown as the dialog's initial name, or
  /// passed by ref to OnFileSelect, and it holds the chosen name afterwards. FParams is the text
  /// that the Extract methods scan.
  /// </summary>
  internal string FFileName, FParams;
  /// <summary>
  /// FOnFileSelect and FOnFileCheck are consulted only when FUseStdDiag is false. FOnOverwrite is
  /// needed in both modes whenever the chosen file exists.
  /// </summary>
  internal TOnFileSelectEvent FOnFileSelect;
  internal TOnFileCheckEvent FOnFileCheck;
  internal TOnOverwriteEvent FOnOverwrite;
  /// <summary>
  /// Set after the first Dispose, so base.Dispose runs at most once.
  /// </summary>
  internal bool Disposed_;

    /// <summary>
    /// Registers the owner through TComponentHelper and makes the standard dialog the default mode.
    /// </summary>
    public TUnivSaveDialog(TComponent AOwner) : 
            base() {
        TComponentHelper.Create(this, AOwner);
        FUseStdDiag = true;
    }
    /// <summary>
    /// Repeated calls do nothing after the first.
    /// </summary>
    public virtual void Dispose() {
        if (!Disposed_) {
            base.Dispose();
            Disposed_ = true;
        }
    }
    /// <summary>
    /// Execute dialog to enter filename.
    /// </summary>
    public bool Execute() {
        // The loop ends only once fname_ok is set; result is the value returned at that point.
        bool result = false;
        bool fname_ok = false;
        do  {
            // Starts as mrCancel, so an OnFileSelect handler that leaves Reply unchanged counts as
            // a cancel.
            TModalResult Reply = TModalResult.mrCancel;
            if (FUseStdDiag) {
                // A fresh owner-less dialog is built on every pass and freed once its FileName has
                // been read back.
                TSaveDialog SaveDialog = new TSaveDialog((TComponent)null);
                ((TOpenDialog)SaveDialog).@Filter = ExtractParamAsString("filter");
                // The extension is not handed to the dialog; it is forced onto the returned name
                // after the dialog closes.
                string defaultExt = ExtractParamAsString("ext");
                ((TOpenDialog)SaveDialog).@Title = ExtractParamAsString("caption");
                ((TOpenDialog)SaveDialog).@InitialDir = ExtractParamAsString("initialdir");
                ((TOpenDialog)SaveDialog).@FileName = FFileName;
                // A true result from the dialog counts as the user confirming a name.
                if (((TCommonDialog)SaveDialog).@Execute()) {
                    Reply = TModalResult.mrOk;
                }
                else {
                    Reply = TModalResult.mrCancel;
                    // CommDlgExtendedError returns 0 when the user simply cancelled. Only a
                    // non-zero code turns the cancel into an exception.
                    int errnum = (int)Borland.Vcl.Units.CommDlg.CommDlgExtendedError();
                    if (errnum != 0) {
                        throw new ESyriTiaError((((("Component \"" + get_Name()) + "\": Error in standard dialog (errnum = $") + SyriTia.Units.SyriTia.Hex(errnum, 4)) + ")."));
                    }
                }
                // The name is read back even after a cancel, and the extension below is applied in
                // that case too. FileName can therefore change after an Execute that returns
                // false.
                FFileName = ((TOpenDialog)SaveDialog).@FileName;
                // The name becomes StripExtension's result plus a dot and the parameter. For
                // example, if StripExtension turns "data.txt" into "data" and ext is "csv", the
                // name becomes "data.csv".
                if (defaultExt != "") {
                    FFileName = ((SyriTia.Units.SyriTia.StripExtension(FFileName) + ".") + defaultExt);
                }
                ((TCommonDialog)SaveDialog).Free();
            }
            else {
                // The handler gets the raw Parameters text. To count as a selection, it must set
                // Reply to mrOk and write the name into FFileName by ref.
                if (FOnFileSelect != null) {
                    FOnFileSelect(this, FParams, ref Reply, ref FFileName);
                }
                else {
                    // A missing selection handler raises an error instead of returning false.
                    throw new ESyriTiaError(((("Component \"" + get_Name()) + "\": File select dialog is not assigned")));
                }
            }
            // Any reply other than mrOk, including mrYes, ends Execute with false.
            if (Reply == TModalResult.mrOk) {
                bool fexists;
                if (FUseStdDiag) {
                    // Standard mode asks the file system directly and ignores OnFileCheck.
                    fexists = Borland.Vcl.Units.SysUtils.FileExists(FFileName);
                }
                else {
                    // Defaults to false, so without an OnFileCheck handler every name is accepted
                    // with no overwrite question.
                    fexists = false;
                    if (FOnFileCheck != null) {
                        FOnFileCheck(this, FFileName, ref fexists);
                    }
                }
                // An existing file needs OnOverwrite in both modes; without it Execute throws.
                if (fexists) {
                    if (FOnOverwrite != null) {
                        // Starts as mrNo, so a handler that sets nothing sends control back to the
                        // selection step.
                        TModalResult Repl = TModalResult.mrNo;
                        FOnOverwrite(this, FFileName, ref Repl);
                        // Reselects: the dialog reopens with the current name, or OnFileSelect is
                        // called again.
                        if (Repl == TModalResult.mrNo) {
                            /* retry selection - keep fname_ok = false */
                        }
                        else {
                            // Overwrite accepted: leave the loop returning true.
                            if (Repl == TModalResult.mrYes) {
                                fname_ok = true;
                                result = true;
                            }
                            else {
                                // Abort: leave the loop returning false, with the existing name
                                // still in FileName.
                                if (Repl == TModalResult.mrCancel) {
                                    result = false;
                                    fname_ok = true;
                                    /* leave with Result := false */
                                }
                                else {
                                    // Only mrNo, mrYes and mrCancel are valid answers; any other
                                    // value raises ESyriTiaError.
                                    throw new ESyriTiaError(((("Component \"" + get_Name()) + "\": Invalid reply argument from overwrite dialog")));
                                }
                            }
                        }
                    }
                    else {
                        throw new ESyriTiaError(((("Component \"" + get_Name()) + "\": Overwrite dialog is not assigned")));
                    }
                }
                else {
                    // The name does not exist, so it is accepted without asking.
                    result = true;
                    fname_ok = true;
                    /* leave with Result := true */
                }
            }
            else {
                // The selection step did not report mrOk, so Execute returns false.
                result = false;
                fname_ok = true;
                /* leave with Result := false */
            }
        }
        while (!(fname_ok));
        return result;
    }
    /// <summary>
    /// Filename selected in dialog
    /// </summary>
    [Browsable(false)]
    public string FileName {
        // Read after Execute for the chosen name. Set it beforehand to supply the initial name.
        get {
            return FFileName;
        }
        set {
            FFileName = value;
        }
    }

    /// <summary>
    /// Extract numeric value from parameter string
    /// </summary>
    /// <param name="ParName">paramater name</param>
    public int ExtractParamAsInt(string ParName) {
        int result;
        int N;
        // An empty scan result makes the parameter count as not specified.
        string S = GARLETOR_streams.Units.GARLETOR_streams.ScanForXMLAttrib(FParams, ParName);
        if (S != "") {
            // N is the start position passed by ref to the scanner. Whatever value the scanner
            // leaves in it is not used afterwards.
            N = 1;
            result = SyriTia.Units.SyriTia.ScanDecimal(S, ref N);
        }
        else {
            // A missing numeric parameter raises an error rather than returning a default value.
            throw new ESyriTiaError(((((("Component \"" + get_Name()) + "\": ") + ParName) + " is not specified in property Parameters")));
        }
        return result;
    }
    /// <summary>
    /// Extract floating point value from parameter string
    /// </summary>
    /// <param name="ParName">paramater name</param>
    public double ExtractParamAsDouble(string ParName) {
        // Same flow as ExtractParamAsInt, with ScanFPNum doing the conversion.
        double result = 0.0;
        int N;
        string S = GARLETOR_streams.Units.GARLETOR_streams.ScanForXMLAttrib(FParams, ParName);
        if (S != "") {
            N = 1;
            result = SyriTia.Units.SyriTia.ScanFPNum(S, true, 3, ref N);
        }
        else {
            // A missing floating-point parameter raises an error in the same way.
            throw new ESyriTiaError(((((("Component \"" + get_Name()) + "\": ") + ParName) + " is not specified in property Parameters")));
        }
        return result;
    }
    /// <summary>
    /// Extract string value from parameter string
    /// </summary>
    /// <param name="ParName">paramater name</param>
    public string ExtractParamAsString(string ParName) {
        // Unlike the numeric variants, this never throws. Execute depends on that: a missing
        // filter, ext, caption or initialdir simply yields an empty string, and an empty ext means
        // no extension is forced.
        return GARLETOR_streams.Units.GARLETOR_streams.ScanForXMLAttrib(FParams, ParName);
    }
    /// <summary>
    /// General parameter field to customize file format, compression mode, pre-/suffix  etc. 
    /// Syntax: 'name="value"' with name as parameter name (see specification)
    /// </summary>
    [Browsable(true)]
    public string Parameters {
        get {
            return FParams;
        }
        set {
            // Execute reads the parameters again on every pass, so a change takes effect on the
            // next dialog shown.
            FParams = value;
        }
    }
    /// <summary>
    /// Event handler to customize file selection. Used in emulation mode or if @Link(GARLETORFileOpenDiag.UseStandardDialog) is @False
    /// </summary>
    public event TOnFileSelectEvent OnFileSelect {
        // Only one handler is stored. Adding a second replaces the first instead of combining
        // them.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add {
            set_OnFileSelect(value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove {
            // Removal clears the handler only if it equals the stored one; otherwise nothing
            // changes.
            if (object.Equals(get_OnFileSelect(), value)) {
                set_OnFileSelect(null);
            }
        }
    }

    /// <summary>
    /// These accessors are synchronized on the instance, the same lock the event accessors take.
    /// Execute reads the field directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public TOnFileSelectEvent get_OnFileSelect() {
        return FOnFileSelect;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnFileSelect(TOnFileSelectEvent Value) {
        FOnFileSelect = Value;
    }

    /// <summary>
    /// Event handler to customize file existence check. Used in emulation mode or if @Link(GARLETORFileOpenDiag.UseStandardDialog) is @False
    /// </summary>
    public event TOnFileCheckEvent OnFileCheck {
        // Same single-handler replace and remove behaviour as OnFileSelect.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add {
            set_OnFileCheck(value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove {
            // Clears the handler only when it matches the stored one.
            if (object.Equals(get_OnFileCheck(), value)) {
                set_OnFileCheck(null);
            }
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TOnFileCheckEvent get_OnFileCheck() {
        return FOnFileCheck;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnFileCheck(TOnFileCheckEvent Value) {
        FOnFileCheck = Value;
    }

    /// <summary>
    /// Event handler to customize handling, when selected file exists. Used in emulation mode or if @Link(GARLETORFileOpenDiag.UseStandardDialog) is @False
    /// </summary>
    public event TOnOverwriteEvent OnOverwrite {
        // Same single-handler behaviour. This handler is the one Execute needs in both modes when
        // the file exists.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add {
            set_OnOverwrite(value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove {
            // Clears the handler only when it matches the stored one.
            if (object.Equals(get_OnOverwrite(), value)) {
                set_OnOverwrite(null);
            }
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public TOnOverwriteEvent get_OnOverwrite() {
        return FOnOverwrite;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void set_OnOverwrite(TOnOverwriteEvent Value) {
        FOnOverwrite = Value;
    }

    /// <summary>
    /// App use standard Borland dialog or OnFileSelect event handler. 
    /// Select @true for VCL App or @false for console application/emulation.
    /// </summary>
    [Browsable(true)]
    public bool UseStandardDialog {
        // Besides choosing the selection method, this flag decides whether existence is tested
        // with FileExists or by OnFileCheck.
        get {
            return FUseStdDiag;
        }
        set {
            FUseStdDiag = value;
        }
    }

    [return: TComponentName()]
    protected internal string GetName() {
        // Every error message raised by Execute and the Extract methods quotes the name returned
        // here.
        return TComponentHelper.GetName((TComponent)this);
    }

    [return: TComponentName()]
    public string get_Name() {
        return GetName();
    }

    protected internal virtual void SetName([TComponentName(), In()]string NewName) {
        TComponentHelper.SetName((TComponent)this, NewName);
    }

    /// <summary>
    /// The explicit interface members forward to the virtual methods, so an override also takes
    /// effect through ITComponent or ITPersistent.
    /// </summary>
    void ITComponent.SetName(string NewName) { 
        this.SetName(NewName);
    }
    
    public void set_Name([TComponentName(), In()]string NewName) {
        SetName(NewName);
    }

    /// <summary>
    /// Whether Name is written during streaming is decided by TComponentHelper.
    /// </summary>
    public bool stored_Name() {
        return TComponentHelper.stored_Name((TComponent)this);
    }

    [return: Variant()]
    protected internal object GetTag() {
        // Tag is stored by TComponentHelper, not by a field of this class.
        return TComponentHelper.GetTag((TComponent)this);
    }

    [Variant()]
    [Browsable(true)]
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

    protected internal void SetTag([Variant()]object Value) {
        // Stores the value through the same helper that GetTag reads from.
        TComponentHelper.SetTag((TComponent)this, Value);
    }

    protected internal void ChangeName([TComponentName(), In()]string NewName) {
        TComponentHelper.ChangeName((TComponent)this, NewName);
    }

    /// <summary>
    /// Streaming of extra properties is left entirely to TComponentHelper. An override here adds
    /// custom data.
    /// </summary>
    protected internal virtual void DefineProperties(TFiler Filer) {
        TComponentHelper.DefineProperties((TComponent)this, Filer);
    }

    void ITPersistent.DefineProperties(TFiler Filer) { 
        this.DefineProperties(Filer);
    }

    /// <summary>
    /// Child enumeration for streaming is delegated, and Proc receives each child.
    /// </summary>
    protected internal virtual void GetChildren(TGetChildProc Proc, TComponent Root) {
        TComponentHelper.GetChildren((TComponent)this, Proc, Root);
    }

    void ITComponent.GetChildren(TGetChildProc Proc, TComponent Root) { 
        this.GetChildren(Proc, Root);
    }

    protected internal virtual TComponent GetChildOwner() {
        return TComponentHelper.GetChildOwner((TComponent)this);
    }

    TComponent ITComponent.GetChildOwner() { 
        return this.GetChildOwner();
    }

    protected internal virtual TComponent GetChildParent() {
        return TComponentHelper.GetChildParent((TComponent)this);
    }

    TComponent ITComponent.GetChildParent() { 
        return this.GetChildParent();
    }

    /// <summary>
    /// The owner is supplied by TComponentHelper; it is the one registered in the constructor.
    /// </summary>
    protected internal virtual MarshalByRefObject GetOwner() {
        return TComponentHelper.GetOwner((TComponent)this);
    }

    MarshalByRefObject ITPersistent.GetOwner() { 
        return this.GetOwner();
    }

    protected internal TComponentSite GetSiteObject() {
        return TComponentHelper.GetSiteObject((TComponent)this);
    }

    /// <summary>
    /// Forwards the disposal notification with both Sender and Args unchanged.
    /// </summary>
    protected internal void HandleDisposed(object Sender, EventArgs Args) {
        TComponentHelper.HandleDisposed((TComponent)this, Sender, Args);
    }

    protected internal virtual void Loaded() {
        TComponentHelper.Loaded((TComponent)this);
    }

    void ITComponent.Loaded() { 
        this.Loaded();
    }

    /// <summary>
    /// Owner and free notifications arrive here; an override can react to a referenced component
    /// being removed.
    /// </summary>
    protected internal virtual void Notification(TComponent AComponent, TOperation Operation) {
        TComponentHelper.Notification((TComponent)this, AComponent, Operation);
    }

    void ITComponent.Notification(TComponent AComponent, TOperation Operation) { 
        this.Notification(AComponent, Operation);
    }

    protected internal virtual void PaletteCreated() {
        TComponentHelper.PaletteCreated((TComponent)this);
    }

    void ITComponent.PaletteCreated() { 
        this.PaletteCreated();
    }

    /// <summary>
    /// ReadState and WriteState are the streaming entry points and delegate unchanged.
    /// </summary>
    protected internal virtual void ReadState(TReader Reader) {
        TComponentHelper.ReadState((TComponent)this, Reader);
    }

    void ITComponent.ReadState(TReader Reader) { 
        this.ReadState(Reader);
    }

    protected internal void SetAncestor(bool Value) {
        TComponentHelper.SetAncestor((TComponent)this, Value);
    }

    /// <summary>
    /// SetChildren defaults to true, so the designing flag also goes to child components unless
    /// false is passed.
    /// </summary>
    protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)]bool SetChildren) {
        TComponentHelper.SetDesigning((TComponent)this, Value, SetChildren);
    }

    protected internal void SetInline(bool Value) {
        TComponentHelper.SetInline((TComponent)this, Value);
    }

    protected internal void SetDesignInstance(bool Value) {
        TComponentHelper.SetDesignInstance((TComponent)this, Value);
    }

    protected internal virtual void SetChildOrder(TComponent Child, int Order) {
        TComponentHelper.SetChildOrder((TComponent)this, Child, Order);
    }

    void ITComponent.SetChildOrder(TComponent Child, int Order) { 
        this.SetChildOrder(Child, Order);
    }

    protected internal virtual void Updating() {
        TComponentHelper.Updating((TComponent)this);
    }

    void ITComponent.Updating() { 
        this.Updating();
    }

    protected internal virtual void Updated() {
        TComponentHelper.Updated((TComponent)this);
    }

    void ITComponent.Updated() { 
        this.Updated();
    }

    /// <summary>
    /// Rename validation is delegated, and it receives both the current and the new name.
    /// </summary>
    protected internal virtual void ValidateRename(TComponent AComponent, [In()]string CurName, [In()]string NewName) {
        TComponentHelper.ValidateRename((TComponent)this, AComponent, CurName, NewName);
    }

    void ITComponent.ValidateRename(TComponent AComponent, string CurName, string NewName) { 
        this.ValidateRename(AComponent, CurName, NewName);
    }

    protected internal virtual void ValidateContainer(TComponent AComponent) {
        TComponentHelper.ValidateContainer((TComponent)this, AComponent);
    }

    void ITComponent.ValidateContainer(TComponent AComponent) { 
        this.ValidateContainer(AComponent);
    }

    protected internal virtual void ValidateInsert(TComponent AComponent) {
        TComponentHelper.ValidateInsert((TComponent)this, AComponent);
    }

    void ITComponent.ValidateInsert(TComponent AComponent) { 
        this.ValidateInsert(AComponent);
    }

    protected internal virtual void WriteState(TWriter Writer) {
        TComponentHelper.WriteState((TComponent)this, Writer);
    }

    void ITComponent.WriteState(TWriter Writer) { 
        this.WriteState(Writer);
    }

    /// <summary>
    /// Component-list operations such as destroying, finding, inserting and removing act through
    /// TComponentHelper on this instance.
    /// </summary>
    public void DestroyComponents() {
        TComponentHelper.DestroyComponents((TComponent)this);
    }

    public void Destroying() {
        TComponentHelper.Destroying((TComponent)this);
    }

    public virtual bool ExecuteAction(TBasicAction Action) {
        return TComponentHelper.ExecuteAction((TComponent)this, Action);
    }

    /// <summary>
    /// Looks up an owned component by name through the helper.
    /// </summary>
    public TComponent FindComponent([In()]string AName) {
        return TComponentHelper.FindComponent((TComponent)this, AName);
    }

    public void FreeNotification(TComponent AComponent) {
        TComponentHelper.FreeNotification((TComponent)this, AComponent);
    }

    public void RemoveFreeNotification(TComponent AComponent) {
        TComponentHelper.RemoveFreeNotification((TComponent)this, AComponent);
    }

    /// <summary>
    /// Enumerates owned components through the helper's enumerator.
    /// </summary>
    public TComponentEnumerator GetEnumerator() {
        return TComponentHelper.GetEnumerator((TComponent)this);
    }

    public virtual TComponent GetParentComponent() {
        return TComponentHelper.GetParentComponent((TComponent)this);
    }

    public virtual string GetNamePath() {
        return TComponentHelper.GetNamePath((TComponent)this);
    }

    public virtual bool HasParent() {
        return TComponentHelper.HasParent((TComponent)this);
    }

    public void InsertComponent(TComponent AComponent) {
        TComponentHelper.InsertComponent((TComponent)this, AComponent);
    }

    public void RemoveComponent(TComponent AComponent) {
        TComponentHelper.RemoveComponent((TComponent)this, AComponent);
    }

    public virtual void SetParentComponent(TComponent Value) {
        TComponentHelper.SetParentComponent((TComponent)this, Value);
    }

    public void SetSubComponent(bool IsSubComponent) {
        TComponentHelper.SetSubComponent((TComponent)this, IsSubComponent);
    }

    public virtual bool UpdateAction(TBasicAction Action) {
        return TComponentHelper.UpdateAction((TComponent)this, Action);
    }

    /// <summary>
    /// Interface reference checks are handled by TComponentHelper, with this instance as the
    /// implementor.
    /// </summary>
    public bool IsImplementorOf([In(), IInterface()]object I) {
        return TComponentHelper.IsImplementorOf((TComponent)this, I);
    }

    public bool ReferenceInterface([In(), IInterface()]object I, TOperation Operation) {
        return TComponentHelper.ReferenceInterface((TComponent)this, I, Operation);
    }

    /// <summary>
    /// Static helper that renames any component, not only this one.
    /// </summary>
    public static void ChangeComponentName(TComponent Instance, [In()]string NewName) {
        TComponentHelper.ChangeComponentName(Instance, NewName);
    }

    public static void SetComponentParent(TComponent Instance, TComponent Parent) {
        TComponentHelper.SetComponentParent(Instance, Parent);
    }

    /// <summary>
    /// AssignTo and Assign follow the persistent copy protocol through TPersistentHelper.
    /// </summary>
    protected internal virtual void AssignTo(MarshalByRefObject Dest) {
        TPersistentHelper.AssignTo((MarshalByRefObject)this, Dest);
    }

    void ITPersistent.AssignTo(MarshalByRefObject Dest) { 
        this.AssignTo(Dest);
    }

    public virtual void Assign(MarshalByRefObject Source) {
        TPersistentHelper.Assign((MarshalByRefObject)this, Source);
    }

    public virtual IDesignerNotify GetRootDesigner() {
        return TPersistentHelper.GetRootDesigner((MarshalByRefObject)this);
    }

    /// <summary>
    /// Releases the component through TObjectHelper.
    /// </summary>
    public void Free() {
        TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(TClass))]
    public TClass ClassType() {
        return TObjectHelper.ClassType(this);
    }

    [TMethodAttribute(4u)]
    public static string ClassName(MetaTUnivSaveDialog Self) {
        return TObjectHelper.ClassName(Self);
    }

    [TMethodAttribute(4u)]
    public static bool ClassNameIs(MetaTUnivSaveDialog Self, [In()]string Name) {
        return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethodAttribute(4u)]
    [return: TAliasType(typeof(TClass))]
    public static TClass ClassParent(MetaTUnivSaveDialog Self) {
        return TObjectHelper.ClassParent(Self);
    }

    [TMethodAttribute(4u)]
    public static System.Type ClassInfo(MetaTUnivSaveDialog Self) {
        return TObjectHelper.ClassInfo(Self);
    }

    [TMethodAttribute(4u)]
    public static bool InheritsFrom(MetaTUnivSaveDialog Self, TClass AClass) {
        return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(MetaTUnivSaveDialog Self, [In()]string AName) {
        return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethodAttribute(4u)]
    public static string MethodName(MetaTUnivSaveDialog Self, System.Reflection.MemberInfo ACode) {
        return TObjectHelper.MethodName(Self, ACode);
    }

    /// <summary>
    /// Looks up a field by name through TObjectHelper.
    /// </summary>
    public object FieldAddress([In()]string AName) {
        return TObjectHelper.FieldAddress(this, AName);
    }

    /// <summary>
    /// Message is passed by ref, so the dispatched handler can change it.
    /// </summary>
    public void Dispatch(ref object Message) {
        TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Forces the unit class constructor of SyriTia.Units.SyriTia to run before this class is used,
    /// so the unit's helpers, such as Hex and StripExtension, have their initialization done first.
    /// </summary>
    static TUnivSaveDialog() {
        RuntimeHelpers.RunClassConstructor(typeof(SyriTia.Units.SyriTia).TypeHandle);
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public class MetaTUnivSaveDialog  : TClass {
        /// <summary>
        /// The single class-reference object for TUnivSaveDialog, created in the static constructor
        /// below.
        /// </summary>
        public static MetaTUnivSaveDialog Instance;
        public MetaTUnivSaveDialog() {
            // Binds this class reference to TUnivSaveDialog, so class-level queries resolve to
            // that type.
            FInstanceTypeHandle = typeof(TUnivSaveDialog).TypeHandle;
        }
        /// <summary>
        /// The singleton class reference Instance is created first, and then the instance class's
        /// static constructor is triggered, so unit initialization also happens when the type is
        /// first reached through its metaclass.
        /// </summary>
        static MetaTUnivSaveDialog() {
            Instance = new MetaTUnivSaveDialog();
            RuntimeHelpers.RunClassConstructor(typeof(TUnivSaveDialog).TypeHandle);
        }
        /// <summary>
        /// Lets code that holds only the class reference construct a new component with a given
        /// owner.
        /// </summary>
        public virtual object Create(TComponent AOwner) {
            return new TUnivSaveDialog(AOwner);
        }
        protected internal virtual void UpdateRegistry(bool Register, [In()]string ClassID, [In()]string ProgID) {
            // Registry updates are delegated with this class reference and the given identifiers.
            TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
        }
    }
}

}

#pragma warning restore 1591
