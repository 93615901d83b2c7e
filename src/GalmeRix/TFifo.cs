/*
 * Implements a fixed-size circular byte queue as a VCL-style component. FData holds the slots,
 * FInPoi is where the next byte is written and FOutPoi is where the next byte is read, and both
 * wrap at FLength. Equal indices mean empty, and one slot is always kept free, so a queue of
 * FLength slots holds at most FLength - 1 bytes. PutByte and ForceByte add at the write end,
 * LoadBack pushes back at the read end, and GetByte and SenseByte read from the read end. The
 * remaining members forward component, persistence and class-level calls to the TComponentHelper,
 * TPersistentHelper and TObjectHelper helpers.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using GalmeRix.Units;

namespace GalmeRix
{
    [TUnitName("GalmeRix")]
    public partial class TFifo : Component, IDisposable, IComponentMethods, IPersistentMethods
    {
        /// <summary>
        /// FInPoi and FOutPoi stay in the range 0 to FLength - 1. The queued count is (FInPoi -
        /// FOutPoi) mod FLength, so equal values always mean an empty queue, never a full one.
        /// </summary>
        internal int FLength, FInPoi, FOutPoi;
        /// <summary>
        /// Ring storage of exactly FLength slots. SetSize replaces it with a new array and re-bases
        /// the indices.
        /// </summary>
        internal byte[] FData;
        /// <summary>
        /// Lets Dispose run base.Dispose only once, however many times it is called.
        /// </summary>
        internal bool Disposed_;

        /// <summary>
        /// Resizes the ring and keeps as many queued bytes as fit. Zero, negative or unchanged
        /// sizes leave the queue untouched.
        /// </summary>
        internal void SetSize(int value)
        {
            if (value > 0 && value != FLength)
            {
                byte[] oldData = FData;
                // The count must be taken here, because CountBytes wraps with FLength and would
                // give a wrong result once FLength holds the new size.
                int count = CountBytes();
                FLength = value;
                FData = new byte[FLength];
                // Queued bytes are copied in order from the read index to the start of the new
                // array, up to FLength - 1 of them, and the newest bytes past that are dropped.
                // FOutPoi and FInPoi are reset to match the copied bytes.
                if (count > FLength - 1)
                    count = FLength - 1;
                if (oldData == null)
                    count = 0;
                // Example: old size 8, FOutPoi 6, FInPoi 2 gives 4 queued bytes. Resizing to 4
                // caps the count at 3, so old[6], old[7] and old[0] are copied, giving FOutPoi 0
                // and FInPoi 3.
                for (int i = 0; i < count; i++)
                    FData[i] = oldData[(FOutPoi + i) % oldData.Length];
                FOutPoi = 0;
                FInPoi = count;
            }
        }

        /// <summary>
        /// FIFO structures allow bytes
        /// to be stored at the front of the
        /// queue with a PutByte or LoadBack operaion,
        /// and removed at the back of the queue
        /// with a GetByte operation.
        /// A default size for the queue (256
        /// bytes) is provided, but this can be modified,
        /// using the Size property.
        /// </summary>
        public TFifo(Component AOwner)
        {
            // Component setup with the owner is handed to TComponentHelper before the ring is
            // built.
            TComponentHelper.Create(this, AOwner);
            // The default ring has 256 slots, so it can queue up to 255 bytes.
            FLength = 256;
            try
            {
                // Any failure while allocating or filling the buffer, such as running out of
                // memory, is reported as an EGalmeRixError that carries this component's name.
                FData = new byte[FLength];
                int i;
                var last = FLength - 1;
                i = 0;
                // The loop tests once before entering, then writes 0 to each slot from 0 to last
                // inclusive.
                if (i<=last)
                    do 
                    {
                        FData[i] = 0;
                        i = i + 1;
                    } while (!(i == last + 1));
                // Both indices start at 0, which marks the queue as empty.
                FInPoi = 0;
                FOutPoi = 0;
            }
            catch (Exception)
            {
                throw new EGalmeRixError("Component \"" + get_Name() + "\": FIFO structure too large");
            }
        }

        /// <summary>
        /// Guarded by Disposed_ so that repeated calls do not dispose the base component again.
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
        /// Clear all bytes in the queue
        /// </summary>
        public void Clear()
        {
            // Only the indices are reset, and stale bytes stay in FData. They cannot be read back,
            // because GetByte and SenseByte only read between FOutPoi and FInPoi.
            FInPoi = 0;
            FOutPoi = 0;
        }

        /// <summary>
        /// Store a byte at the front of the queue
        /// </summary>
        public bool PutByte(byte InByte)
        {
            // Returns false and leaves the queue unchanged when it is full.
            bool stored = false;
            int bytes;
            // Gives the free slots plus one. For an empty queue the difference is 0, which becomes
            // FLength.
            bytes = FOutPoi - FInPoi;
            if (bytes <= 0)
                bytes = bytes + FLength;
            // A value of 1 means the queue is full. Example with FLength 256: FInPoi 5 and FOutPoi
            // 6 give 1, so 255 bytes are queued and the new byte is refused.
            if (bytes == 1) {
            } 
            else {
                FData[FInPoi] = InByte;
                FInPoi = FInPoi + 1;
                // The write index wraps to 0 after the last slot.
                if (FInPoi >= FLength)
                    FInPoi = 0;
                stored = true;
            } 
            return stored;
        }

        /// <summary>
        /// Stores a byte at the back of the queue
        /// </summary>
        public bool LoadBack(byte InByte)
        {
            // The read index moves back one slot, wrapping from 0 to FLength - 1, so the next
            // GetByte returns this byte before any other. When the queue is full, nothing is
            // stored and false is returned.
            int bytes = FOutPoi - FInPoi;
            if (bytes <= 0)
                bytes = bytes + FLength;
            if (bytes == 1)
                return false;
            FOutPoi = FOutPoi - 1;
            if (FOutPoi < 0)
                FOutPoi = FLength - 1;
            FData[FOutPoi] = InByte;
            return true;
        }

        /// <summary>
        /// Stores a byte at the front of the queue
        /// If the queue is full, the oldest
        /// byte is discarded.
        /// </summary>
        public bool ForceByte(byte InByte)
        {
            // Never refuses a byte. The return value tells whether the oldest byte was dropped to
            // make room.
            int bytes;
            bool discarded;
            bytes = FOutPoi - FInPoi;
            if (bytes <= 0)
                bytes = bytes + FLength;
            // On a full queue the read index moves one slot forward first, which drops the oldest
            // byte and frees the slot the write index is about to fill.
            if (bytes == 1) {
                discarded = true;
                FOutPoi = FOutPoi + 1;
                if (FOutPoi >= FLength)
                    FOutPoi = 0;
            } 
            else {
                discarded = false;
            } 
            // When the queue is full this writes into the slot the dropped byte's neighbour just
            // vacated, so the one-free-slot rule still holds afterwards.
            FData[FInPoi] = InByte;
            FInPoi = FInPoi + 1;
            if (FInPoi >= FLength)
                FInPoi = 0;
            return discarded;
        }

        /// <summary>
        /// Remove a byte from the queue 
        /// </summary>
        public bool GetByte(ref byte OutByte)
        {
            // OutByte is changed only when a byte is taken. On an empty queue it keeps its
            // previous value and false is returned.
            bool taken = false;
            if (FInPoi != FOutPoi) {
                OutByte = FData[FOutPoi];
                FOutPoi = FOutPoi + 1;
                // Each read wraps the read index back to 0 after the last slot.
                if (FOutPoi >= FLength)
                    FOutPoi = 0;
                taken = true;
            } 
            return taken;
        }

        /// <summary>
        /// Checks the byte in location ix from the back of the queue
        /// </summary>
        public bool SenseByte(int ix, ref byte OutByte)
        {
            // Reads a byte without removing it. Index 0 is the byte GetByte would return next.
            int bytes;
            int loc;
            bool found = false;
            // Gives the queued count, in the same way as CountBytes.
            bytes = FInPoi - FOutPoi;
            if (bytes < 0)
                bytes = bytes + FLength;
            // An ix at or beyond the count returns false and leaves OutByte unchanged.
            if (ix < bytes) {
                // Wraps the position by one ring length. Example: FLength 256, FOutPoi 254, ix 3
                // gives 257, so slot 1 is read.
                loc = FOutPoi + ix;
                if (loc >= FLength)
                    loc = loc - FLength;
                OutByte = FData[loc];
                found = true;
            } 
            return found;
        }

        /// <summary>
        /// Returns the number of bytes in the queue
        /// </summary>
        public int CountBytes()
        {
            // Example: FInPoi 2 and FOutPoi 250 give -248, and adding 256 gives 8 queued bytes.
            int count = 0;
            count = FInPoi - FOutPoi;
            if (count < 0)
                count = count + FLength;
            return count;
        }

        /// <summary>
        /// Size is the slot count, not the capacity: a Size of 256 holds at most 255 bytes.
        /// </summary>
        [BrowsableAttribute(true)]
        public int Size
        {
            get
            {
                return FLength;
            }
            // The setter goes through SetSize, so queued bytes survive a resize as far as the new
            // capacity allows.
            set
            {
                SetSize(value);
            }
        }
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }

        /// <summary>
        /// Public accessor used by the constructor's error message. It reads the name from
        /// TComponentHelper through GetName.
        /// </summary>
        public string get_Name()
        {
            return GetName();
        }
        protected internal virtual void SetName([In] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }

        /// <summary>
        /// Explicit interface members forward to the protected virtual methods, so a subclass
        /// override also takes effect when the helper calls through IComponentMethods or
        /// IPersistentMethods.
        /// </summary>
        void IComponentMethods.SetName(string NewName)
        {
            this.SetName(NewName);
        }

        /// <summary>
        /// Routes through the virtual SetName, so renames pass any override before reaching
        /// TComponentHelper.
        /// </summary>
        public void set_Name([In] string NewName)
        {
            SetName(NewName);
        }

        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }
        protected internal object GetTag()
        {
            return TComponentHelper.GetTag(this);
        }

        /// <summary>
        /// Tag is stored and read through TComponentHelper rather than in a field of this class.
        /// </summary>
        [BrowsableAttribute(true)]
        public object Tag
        {
            get
            {
                return GetTag();
            }
            set
            {
                SetTag(value);
            }
        }
        protected internal void SetTag(object Value)
        {
            TComponentHelper.SetTag(this, Value);
        }
        protected internal void ChangeName([In] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }
        /// <summary>
        /// Persistence of extra properties is delegated to TComponentHelper. The ring contents and
        /// Size are not written here.
        /// </summary>
        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TComponentHelper.DefineProperties(this, Filer);
        }

        void IPersistentMethods.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }
        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }

        void IComponentMethods.GetChildren(TGetChildProc Proc, Component Root)
        {
            this.GetChildren(Proc, Root);
        }
        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }

        Component IComponentMethods.GetChildOwner()
        {
            return this.GetChildOwner();
        }
        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }

        Component IComponentMethods.GetChildParent()
        {
            return this.GetChildParent();
        }
        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistentMethods.GetOwner()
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

        void IComponentMethods.Loaded()
        {
            this.Loaded();
        }
        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
        }

        void IComponentMethods.Notification(Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }
        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }

        void IComponentMethods.PaletteCreated()
        {
            this.PaletteCreated();
        }
        /// <summary>
        /// Streaming in and out of component state goes through TComponentHelper, reached here or
        /// through the IComponentMethods forwarders.
        /// </summary>
        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }

        void IComponentMethods.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }
        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }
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
        protected internal virtual void SetChildOrder(Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }

        void IComponentMethods.SetChildOrder(Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }
        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }

        void IComponentMethods.Updating()
        {
            this.Updating();
        }
        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }

        void IComponentMethods.Updated()
        {
            this.Updated();
        }
        protected internal virtual void ValidateRename(Component AComponent, [In] System.String CurName, [In] System.String NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }

        void IComponentMethods.ValidateRename(Component AComponent, System.String CurName, System.String NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }
        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }

        void IComponentMethods.ValidateContainer(Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }
        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }

        void IComponentMethods.ValidateInsert(Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }
        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }

        void IComponentMethods.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }
        /// <summary>
        /// The following public component operations pass this instance to TComponentHelper and
        /// return whatever it returns.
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
        public Component FindComponent([In] System.String AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }
        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }
        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }
        public TComponentEnumerator GetEnumerator()
        {
            return TComponentHelper.GetEnumerator(this);
        }
        public virtual Component GetParentComponent()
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
        public void InsertComponent(Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }
        public void RemoveComponent(Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }
        public virtual void SetParentComponent(Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }
        public void SetSubComponent(System.Boolean IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }
        public virtual bool UpdateAction(TBasicAction Action)
        {
            return TComponentHelper.UpdateAction(this, Action);
        }
        public System.Boolean IsImplementorOf([In] object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }
        public System.Boolean ReferenceInterface([In] object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }
        public static void ChangeComponentName(Component Instance, [In] System.String NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }
        public static void SetComponentParent(Component Instance, Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }

        /// <summary>
        /// Assign and AssignTo use TPersistentHelper, which decides what is copied between
        /// instances.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistentMethods.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }
        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }
        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }
        /// <summary>
        /// Object-level operations such as Free and ClassType are forwarded to TObjectHelper with
        /// this instance.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        /// <summary>
        /// Class-level functions take the metaclass as Self instead of an instance and pass it to
        /// TObjectHelper.
        /// </summary>
        [TMethod(MethodKind.mkSimpleFunction)]
        public static string ClassName(TFifoMeta Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        [TMethod(MethodKind.mkSimpleFunction)]
        public static System.Boolean ClassNameIs(TFifoMeta Self, [In] System.String Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethod(MethodKind.mkSimpleFunction)]
        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(TFifoMeta Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        [TMethod(MethodKind.mkSimpleFunction)]
        public static System.Type ClassInfo(TFifoMeta Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        [TMethod(MethodKind.mkSimpleFunction)]
        public static System.Boolean InheritsFrom(TFifoMeta Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethod(MethodKind.mkSimpleFunction)]
        public static System.Reflection.MemberInfo MethodAddress(TFifoMeta Self, [In] System.String AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethod(MethodKind.mkSimpleFunction)]
        public static string MethodName(TFifoMeta Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In] System.String AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// This forces the class constructor of the GalmeRix unit class to run before TFifo is
        /// first used.
        /// </summary>
        static TFifo()
        {
            // Running the unit's class constructor here means it has run before any TFifo member
            // is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GalmeRix.Units.GalmeRix).TypeHandle);
        }

        /// <summary>
        /// Metaclass for TFifo: it records TFifo's type handle and creates instances for callers
        /// that only hold the class reference.
        /// </summary>
        [ComVisible(false)]
        [System.CLSCompliant(false)]
        public class TFifoMeta : TClass
        {
            public static TFifoMeta Instance;
            public TFifoMeta()
            {
                // FInstanceTypeHandle ties this metaclass to TFifo, so TClass-based lookups
                // resolve to this type.
                FInstanceTypeHandle = typeof(TFifo).TypeHandle;
            }

            /// <summary>
            /// The single metaclass instance is stored in Instance before TFifo's own class
            /// constructor is triggered.
            /// </summary>
            static TFifoMeta()
            {
                Instance = new TFifoMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFifo).TypeHandle);
            }
            /// <summary>
            /// Creates a TFifo for the given owner through the normal constructor, so the new queue
            /// starts empty with 256 slots.
            /// </summary>
            public virtual object CreateInstance(Component AOwner)
            {
                return new TFifo(AOwner);
            }
            protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
            {
                // Registration is handed to TComponentHelper, along with the class and program
                // identifiers passed in.
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
        }
    }
}
