/*
 * Turns a text template into output text by copying it character by character and handing each tag
 * that opens with "<#" to an optional OnHTMLTag handler, which can replace that tag's text. A
 * template is loaded through Template, ReadTemplateFromFile or ReadTemplateFromStream, and each of
 * these refuses text longer than 1000 characters with an ESDLError. Convert then fills
 * FConvertedHTML, which ConvertedHTML, ConvertedHTMLAsStream and WriteConvertedHTMLToFile all
 * read. Those three do not convert, so they see the constructor's empty string or the previous
 * result until Convert runs. The rest of the class forwards component, persistent and object
 * members to TComponentHelper, TPersistentHelper and TObjectHelper, and MetaClass gives a class
 * reference that can create instances.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using BelmeTo.Units;
using BelsaRel;
using GARLETOR_streams;
using static Borland.Delphi.Units.System;

using SysUtils = Borland.Vcl.Units.SysUtils;

namespace BelmeTo
{
    [TUnitName("BelmeTo")]
    public partial class THtmlProducer : Component, IDisposable, ITComponent, ITPersistent
    {
        /// <summary>
        /// Stream handed out by ConvertedHTMLAsStream; the previous one is freed on the next call
        /// to that method.
        /// </summary>
        internal TStream FStrStream;
        internal string FTemplate;
        internal string FConvertedHTML;
        internal TOnHTMLTagEvent FOnHTMLTag;
        /// <summary>
        /// 1-based position of the current template character during Convert, so the character
        /// itself is FTemplate[FSPos - 1]; each Convert resets it to 0.
        /// </summary>
        internal int FSPos;
        /// <summary>
        /// Guard that lets Dispose run the base disposal only once.
        /// </summary>
        internal bool Disposed_;

        internal void SetTemplate(string value)
        {
            // A null value has length 0 and is accepted, and Convert then treats it as an empty
            // template. A value over 1000 characters throws and leaves the previous template in
            // place, while the two Read methods clear it instead.
            if ((value?.Length ?? 0) <= 1000)
            {
                FTemplate = value;
            }
            else
            {
                throw new ESDLError(BelmeTo.Units.BelmeTo.GetLightEdMsg("THtmlSupport.Template"));
            }
        }

        public THtmlProducer(Component AOwner)
        {
            // The owner is registered through TComponentHelper before the fields get their empty
            // starting values.
            TComponentHelper.Create(this, AOwner);
            FStrStream = null;
            FTemplate = "";
            FConvertedHTML = "";
            FOnHTMLTag = null;
            FSPos = 0;
        }

        /// <summary>
        /// Calls after the first do nothing, because base.Dispose runs and only then is the flag
        /// set.
        /// </summary>
        public new virtual void Dispose()
        {
            if (!Disposed_) {
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Rebuilds FConvertedHTML from scratch on each call and returns it. Text outside tags is
        /// copied unchanged, and so is a '&lt;' not followed by '#' or a '&lt;' that is the last
        /// character. Whatever tmp holds after the handler is appended, so with no handler each tag
        /// is kept verbatim.
        /// </summary>
        public string Convert()
        {
            FSPos = 0;
            int lTemplLength, RptPos2, LongPos, BlankPos;
            string S, tmp, NameStr, RemainingStr;
            // A null FTemplate counts as length 0, so the loop does not run and the result is the
            // empty string.
            lTemplLength = FTemplate?.Length ?? 0;
            FConvertedHTML = "";
            while (FSPos < lTemplLength) {
                // The increment comes first, which keeps FSPos 1-based within the loop.
                FSPos++;
                if (FTemplate[FSPos - 1] != '<') {
                    FConvertedHTML += FTemplate[FSPos - 1];
                }
                else if (FSPos < lTemplLength) {
                    if (FTemplate[FSPos + 1 - 1] == '#') {
                        // RptPos2 keeps the 1-based position of '<'. LongPos scans forward to the
                        // first '>', or stops at the last character when the tag never closes, and
                        // then the rest of the template is treated as the tag.
                        RptPos2 = FSPos;
                        LongPos = FSPos;
                        while (FTemplate[LongPos - 1] != '>' && LongPos < lTemplLength) LongPos++;
                        // Copy here is 1-based and takes everything from '<' through '>'
                        // inclusive. In "<#Name a=1>", '<' is at 1 and '>' at 11, so the count is
                        // 11 - 1 + 1 = 11 and tmp is the whole tag.
                        tmp = Copy(FTemplate, RptPos2, LongPos - RptPos2 + 1);
                        // BlankPos ends on the first space or '>' after '<'. The name runs from
                        // just after "<#" up to it: in the example BlankPos is 7, so the name is
                        // Copy(3, 7 - 1 - 2), which is "Name", lowercased to "name".
                        BlankPos = FSPos;
                        while (FTemplate[BlankPos - 1] != ' ' && FTemplate[BlankPos - 1] != '>' && BlankPos < lTemplLength) BlankPos++;
                        NameStr = SysUtils.LowerCase(Copy(FTemplate, RptPos2 + 2, BlankPos - RptPos2 - 2));
                        // The remainder is the text between that space and the closing '>', passed
                        // through StripLTBlanks. In the example this is Copy(8, 11 - 7 - 1), which
                        // is "a=1".
                        RemainingStr = BelmeTo.Units.BelmeTo.StripLTBlanks(
                            Copy(FTemplate, BlankPos + 1, LongPos - BlankPos - 1));
                        // The handler gets the tag text by ref and may replace it. The field is
                        // read directly here, not through the synchronized getter.
                        if (FOnHTMLTag != null) FOnHTMLTag(this, NameStr, RemainingStr, ref tmp);
                        FConvertedHTML += tmp;
                        // Moving to the tag's '>' makes the next loop step resume after the tag
                        // instead of copying the tag again.
                        FSPos = LongPos;
                    }
                    else
                        FConvertedHTML += FTemplate[FSPos - 1];
                }
                else
                    FConvertedHTML += FTemplate[FSPos - 1];
            }
            S = FConvertedHTML;
            return S;
        }

        /// <summary>
        /// Hidden from the designer's property list. It returns the last Convert result without
        /// converting again.
        /// </summary>
        [Browsable(false)]
        public string ConvertedHTML
        {
            get
            {
                return FConvertedHTML;
            }
        }

        /// <summary>
        /// Wraps the last Convert result in a new TStringStream set to position 0, after freeing
        /// the stream from the previous call. The instance keeps the reference, so a caller's
        /// stream stays valid only until the next call.
        /// </summary>
        public TStream ConvertedHTMLAsStream()
        {
            if (FStrStream != null) FStrStream.Free();
            FStrStream = new TStringStream(FConvertedHTML);
            FStrStream.Position = 0;
            return FStrStream;
        }

        public void ReadTemplateFromFile(string FName)
        {
            // Reads with the Delphi text-file routines, and IOTest follows each I/O step.
            Text F = default;
            AssignFile(ref F, FName);
            Reset(F);
            IOTest();
            // The old template is cleared before reading starts, so it is lost even if reading or
            // the length check fails.
            FTemplate = "";
            bool AtEnd = F.Eof();
            IOTest();
            while (!AtEnd) {
                string s = F.ReadWideString();
                F.ReadLn();
                IOTest();
                // Each line gets a CRLF appended, the last one included, so a two-line file gives
                // text that ends in CRLF.
                FTemplate += s + "\r\n";
                AtEnd = F.Eof();
                IOTest();
            }
            CloseFile(F);
            IOTest();
            // The limit is checked only after the whole file has been read; when it is exceeded,
            // the template is left empty.
            if ((FTemplate?.Length ?? 0) > 1000) {
                FTemplate = "";
                throw new ESDLError(BelmeTo.Units.BelmeTo.GetLightEdMsg("THtmlSupport.ReadTemplateFromFile"));
            }
        }

        public void ReadTemplateFromStream(TStream InStream)
        {
            // Rewinds first, so the whole stream is read wherever the caller left its position.
            InStream.Position = 0;
            FTemplate = GARLETOR_streams.Units.GARLETOR_streams.StreamAsString(InStream);
            // Same 1000-character limit as the setter, but here the template is cleared before
            // throwing.
            if ((FTemplate?.Length ?? 0) > 1000) {
                FTemplate = "";
                throw new ESDLError(BelmeTo.Units.BelmeTo.GetLightEdMsg("THtmlSupport.ReadTemplateFromStream"));
            }
        }

        /// <summary>
        /// Setting goes through SetTemplate and its length check.
        /// </summary>
        [Browsable(false)]
        public string Template
        {
            get
            {
                return FTemplate;
            }
            set => SetTemplate(value);
        }

        /// <summary>
        /// Creates or overwrites FName with the last Convert result. No conversion happens here, so
        /// a call before Convert writes the empty string.
        /// </summary>
        public void WriteConvertedHTMLToFile(string FName)
        {
            Text F = default;
            AssignFile(ref F, FName);
            Rewrite(F);
            IOTest();
            F.WriteWideString(FConvertedHTML, 0).Flush();
            IOTest();
            CloseFile(F);
            IOTest();
        }

        /// <summary>
        /// Only one handler is kept: adding replaces any earlier handler, and removing clears it
        /// only when an equal delegate (same method, same object) is passed.
        /// </summary>
        public event TOnHTMLTagEvent OnHTMLTag
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add => set_OnHTMLTag(value);
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                if (object.Equals(get_OnHTMLTag(), value)) set_OnHTMLTag(null);
            }
        }

        /// <summary>
        /// The getter and setter are synchronized on the instance, as are the event accessors, so
        /// all four take the same lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TOnHTMLTagEvent get_OnHTMLTag()
        {
            return FOnHTMLTag;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnHTMLTag(TOnHTMLTagEvent Value)
        {
            FOnHTMLTag = Value;
        }

        // -- Borland.Vcl.TComponent equivalent methods and properties --

        [return: TComponentName]
        protected internal string GetName() => TComponentHelper.GetName(this);

        /// <summary>
        /// The get_ and set_ forms expose the name as accessor methods. Both go through GetName and
        /// SetName, which defer to TComponentHelper.
        /// </summary>
        [return: TComponentName]
        public string get_Name()
        {
            return GetName();
        }

        protected internal virtual void SetName([In, TComponentName] string NewName) => TComponentHelper.SetName(this, NewName);

        /// <summary>
        /// Explicit interface members route to the protected virtual methods. A subclass override
        /// then also applies when the component is called through ITComponent or ITPersistent.
        /// </summary>
        void ITComponent.SetName(string NewName) => SetName(NewName);

        public void set_Name([In, TComponentName] string NewName) => SetName(NewName);

        public bool stored_Name() => TComponentHelper.stored_Name(this);

        [return: Variant]
        protected internal object GetTag() => TComponentHelper.GetTag(this);

        /// <summary>
        /// The value is kept and read through TComponentHelper, not in a field of this class.
        /// </summary>
        [Variant, Browsable(true)]
        public object Tag
        {
            [return: Variant]
            get
            {
                return GetTag();
            }
            [param: Variant]
            set => SetTag(value);
        }

        protected internal void SetTag([Variant] object Value) => TComponentHelper.SetTag(this, Value);

        protected internal void ChangeName([In, TComponentName] string NewName) => TComponentHelper.ChangeName(this, NewName);

        protected internal virtual void DefineProperties(TFiler Filer) => TComponentHelper.DefineProperties(this, Filer);

        void ITPersistent.DefineProperties(TFiler Filer) => DefineProperties(Filer);

        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) => TComponentHelper.GetChildren(this, Proc, Root);

        void ITComponent.GetChildren(TGetChildProc Proc, Component Root) => GetChildren(Proc, Root);

        protected internal virtual Component GetChildOwner() => TComponentHelper.GetChildOwner(this);

        Component ITComponent.GetChildOwner() => GetChildOwner();

        protected internal virtual Component GetChildParent() => TComponentHelper.GetChildParent(this);

        Component ITComponent.GetChildParent() => GetChildParent();

        protected internal virtual MarshalByRefObject GetOwner() => TComponentHelper.GetOwner(this);

        MarshalByRefObject ITPersistent.GetOwner() => GetOwner();

        protected internal TComponentSite GetSiteObject() => TComponentHelper.GetSiteObject(this);

        protected internal void HandleDisposed(object Sender, System.EventArgs Args) => TComponentHelper.HandleDisposed(this, Sender, Args);

        protected internal virtual void Loaded() => TComponentHelper.Loaded(this);

        void ITComponent.Loaded() => Loaded();

        protected internal virtual void Notification(Component AComponent, TOperation Operation) => TComponentHelper.Notification(this, AComponent, Operation);

        void ITComponent.Notification(Component AComponent, TOperation Operation) => Notification(AComponent, Operation);

        protected internal virtual void PaletteCreated() => TComponentHelper.PaletteCreated(this);

        void ITComponent.PaletteCreated() => PaletteCreated();

        protected internal virtual void ReadState(TReader Reader) => TComponentHelper.ReadState(this, Reader);

        void ITComponent.ReadState(TReader Reader) => ReadState(Reader);

        protected internal void SetAncestor(bool Value) => TComponentHelper.SetAncestor(this, Value);

        protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren) => TComponentHelper.SetDesigning(this, Value, SetChildren);

        protected internal void SetInline(bool Value) => TComponentHelper.SetInline(this, Value);

        protected internal void SetDesignInstance(bool Value) => TComponentHelper.SetDesignInstance(this, Value);

        protected internal virtual void SetChildOrder(Component Child, int Order) => TComponentHelper.SetChildOrder(this, Child, Order);

        void ITComponent.SetChildOrder(Component Child, int Order) => SetChildOrder(Child, Order);

        protected internal virtual void Updating() => TComponentHelper.Updating(this);

        void ITComponent.Updating() => Updating();

        protected internal virtual void Updated() => TComponentHelper.Updated(this);

        void ITComponent.Updated() => Updated();

        protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName) => TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);

        void ITComponent.ValidateRename(Component AComponent, string CurName, string NewName) => ValidateRename(AComponent, CurName, NewName);

        protected internal virtual void ValidateContainer(Component AComponent) => TComponentHelper.ValidateContainer(this, AComponent);

        void ITComponent.ValidateContainer(Component AComponent) => ValidateContainer(AComponent);

        protected internal virtual void ValidateInsert(Component AComponent) => TComponentHelper.ValidateInsert(this, AComponent);

        void ITComponent.ValidateInsert(Component AComponent) => ValidateInsert(AComponent);

        protected internal virtual void WriteState(TWriter Writer) => TComponentHelper.WriteState(this, Writer);

        void ITComponent.WriteState(TWriter Writer) => WriteState(Writer);

        public void DestroyComponents() => TComponentHelper.DestroyComponents(this);

        public void Destroying() => TComponentHelper.Destroying(this);

        public virtual bool ExecuteAction(TBasicAction Action) => TComponentHelper.ExecuteAction(this, Action);

        public Component FindComponent([In] string AName) => TComponentHelper.FindComponent(this, AName);

        public void FreeNotification(Component AComponent) => TComponentHelper.FreeNotification(this, AComponent);

        public void RemoveFreeNotification(Component AComponent) => TComponentHelper.RemoveFreeNotification(this, AComponent);

        public TComponentEnumerator GetEnumerator() => TComponentHelper.GetEnumerator(this);

        public virtual Component GetParentComponent() => TComponentHelper.GetParentComponent(this);

        public virtual string GetNamePath() => TComponentHelper.GetNamePath(this);

        public virtual bool HasParent() => TComponentHelper.HasParent(this);

        public void InsertComponent(Component AComponent) => TComponentHelper.InsertComponent(this, AComponent);

        public void RemoveComponent(Component AComponent) => TComponentHelper.RemoveComponent(this, AComponent);

        public virtual void SetParentComponent(Component Value) => TComponentHelper.SetParentComponent(this, Value);

        public void SetSubComponent(bool IsSubComponent) => TComponentHelper.SetSubComponent(this, IsSubComponent);

        public virtual bool UpdateAction(TBasicAction Action) => TComponentHelper.UpdateAction(this, Action);

        public bool IsImplementorOf([In, IInterface] object I) => TComponentHelper.IsImplementorOf(this, I);

        public bool ReferenceInterface([In, IInterface] object I, TOperation Operation) => TComponentHelper.ReferenceInterface(this, I, Operation);

        /// <summary>
        /// These static helpers act on the component passed in, not on this instance.
        /// </summary>
        public static void ChangeComponentName(Component Instance, [In] string NewName) => TComponentHelper.ChangeComponentName(Instance, NewName);

        public static void SetComponentParent(Component Instance, Component Parent) => TComponentHelper.SetComponentParent(Instance, Parent);

        // -- Borland.Vcl.TPersistent equivalent methods and properties

        protected internal virtual void AssignTo(MarshalByRefObject Dest) => TPersistentHelper.AssignTo(this, Dest);

        void ITPersistent.AssignTo(MarshalByRefObject Dest) => AssignTo(Dest);

        public virtual void Assign(MarshalByRefObject Source) => TPersistentHelper.Assign(this, Source);

        public virtual IDesignerNotify GetRootDesigner() => TPersistentHelper.GetRootDesigner(this);

        // -- Borland.Delphi.TObject equivalent methods and properties

        public void Free() => TObjectHelper.Free(this);

        [return: TAliasType(typeof(TClass))]
        public TClass ClassType() => TObjectHelper.ClassType(this);

        /// <summary>
        /// Class-level methods take a MetaClass as Self in place of an instance and pass it to
        /// TObjectHelper.
        /// </summary>
        [TMethod(MethodKind.Class)]
        public static string ClassName(MetaClass Self) => TObjectHelper.ClassName(Self);

        [TMethod(MethodKind.Class)]
        public static bool ClassNameIs(MetaClass Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);

        [TMethod(MethodKind.Class)]
        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(MetaClass Self) => TObjectHelper.ClassParent(Self);

        [TMethod(MethodKind.Class)]
        public static System.Type ClassInfo(MetaClass Self) => TObjectHelper.ClassInfo(Self);

        [TMethod(MethodKind.Class)]
        public static bool InheritsFrom(MetaClass Self, TClass AClass) => TObjectHelper.InheritsFrom(Self, AClass);

        [TMethod(MethodKind.Class)]
        public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);

        [TMethod(MethodKind.Class)]
        public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);

        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);

        public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);

        static THtmlProducer()
        {
            // Makes sure the BelmeTo unit's static setup runs before this class is used, since the
            // light edition messages come from it.
            RuntimeHelpers.RunClassConstructor(typeof(BelmeTo.Units.BelmeTo).TypeHandle);
        }

        [ComVisible(false), CLSCompliant(false)]
        public partial class MetaClass : TClass
        {
            /// <summary>
            /// Single shared instance, created by the static constructor.
            /// </summary>
            public static MetaClass Instance;
            public MetaClass()
            {
                FInstanceTypeHandle = typeof(THtmlProducer).TypeHandle;
            }
            /// <summary>
            /// After creating Instance, this runs THtmlProducer's static constructor as well.
            /// Touching MetaClass therefore also triggers the BelmeTo unit setup done there.
            /// </summary>
            static MetaClass()
            {
                Instance = new MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(THtmlProducer).TypeHandle);
            }

            /// <summary>
            /// Builds a component with the given owner, just as calling the THtmlProducer
            /// constructor directly would.
            /// </summary>
            public virtual object CreateInstance(Component AOwner)
            {
                return new THtmlProducer(AOwner);
            }

            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID) => TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
        }
    }
}
