// Stand-in for the Borland VCL Classes unit for .NET (Borland.Vcl): component plumbing
// (TComponentHelper, TPersistentHelper, the IVclComponent/IVclPersistent ports), the attributes
// and event types the translated components use, and the filer types that appear in signatures.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;

namespace Borland.Vcl
{
    public delegate void TNotifyEvent(object Sender);
    public delegate void TGetChildProc(Component Child);

    public enum TOperation { opInsert, opRemove }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TComponentNameAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class VariantAttribute : Attribute { }

    public partial class TFiler : MarshalByRefObject { }
    public partial class TReader : TFiler { }
    public partial class TWriter : TFiler { }
    public partial class TComponentSite : MarshalByRefObject { }
    public partial class TBasicAction : Component { }
    public partial interface IDesignerNotify { }

    /// <summary>Walks the components a component owns.</summary>
    public partial class TComponentEnumerator { }

    /// <summary>The persistent-object port each translated persistent class implements.</summary>
    public partial interface IVclPersistent
    {
        void DefineProperties(TFiler Filer);
        MarshalByRefObject GetOwner();
        void AssignTo(MarshalByRefObject Dest);
    }

    /// <summary>The component port each translated component implements.</summary>
    public partial interface IVclComponent
    {
        void SetName(string NewName);
        void GetChildren(TGetChildProc Proc, Component Root);
        Component GetChildOwner();
        Component GetChildParent();
        void Loaded();
        void Notification(Component AComponent, TOperation Operation);
        void PaletteCreated();
        void ReadState(TReader Reader);
        void SetChildOrder(Component Child, int Order);
        void Updating();
        void Updated();
        void ValidateRename(Component AComponent, string CurName, string NewName);
        void ValidateContainer(Component AComponent);
        void ValidateInsert(Component AComponent);
        void WriteState(TWriter Writer);
    }

    /// <summary>
    /// The VCL TComponent behaviour for classes that derive from System.ComponentModel.Component:
    /// name, tag, owner and owned components, free notifications, component state.
    /// </summary>
    public static partial class TComponentHelper
    {
        internal sealed class State
        {
            public string Name = "";
            public object Tag;
            public Component Owner;
            public readonly List<Component> Components = new List<Component>();
            public readonly List<Component> FreeNotifies = new List<Component>();
            public TComponentState ComponentState;
        }

        static readonly ConditionalWeakTable<object, State> FStates = new ConditionalWeakTable<object, State>();

        internal static State Of(object Self) => FStates.GetValue(Self, _ => new State());

        /// <summary>Constructor part: the owner, if any, takes the new component into its list.</summary>
        public static void Create(Component Self, Component AOwner)
        {
            Of(Self);
            if (AOwner != null) InsertComponent(AOwner, Self);
        }

        public static string GetName(Component Self) => Of(Self).Name;
        /// <summary>
        /// In this stub any name is accepted and null becomes empty, whereas the VCL's SetName
        /// raises EComponentError for a name that is not a valid identifier or that another
        /// component of the same owner already uses.
        /// </summary>
        public static void SetName(Component Self, string NewName) => Of(Self).Name = NewName ?? "";
        public static bool stored_Name(Component Self) => true;
        public static void ChangeName(Component Self, string NewName) => SetName(Self, NewName);
        public static void ChangeComponentName(Component Instance, string NewName) => SetName(Instance, NewName);
        public static object GetTag(Component Self) => Of(Self).Tag;
        public static void SetTag(Component Self, object Value) => Of(Self).Tag = Value;

        public static MarshalByRefObject GetOwner(Component Self) => Of(Self).Owner;
        public static Component GetChildOwner(Component Self) => null;
        public static Component GetChildParent(Component Self) => Self;
        public static Component GetParentComponent(Component Self) => null;
        public static bool HasParent(Component Self) => false;
        public static void SetParentComponent(Component Self, Component Value) { }
        public static void SetComponentParent(Component Instance, Component Parent) { }
        public static TComponentSite GetSiteObject(Component Self) => null;

        public static string GetNamePath(Component Self) => Of(Self).Name;

        /// <summary>
        /// Unlike the VCL, which calls ValidateContainer and ValidateRename and then
        /// Notification(AComponent, opInsert) on the owner, this stub validates nothing and sends
        /// no insert notification.
        /// </summary>
        public static void InsertComponent(Component Self, Component AComponent)
        {
            State child = Of(AComponent);
            if (child.Owner != null) RemoveComponent(child.Owner, AComponent);
            child.Owner = Self;
            Of(Self).Components.Add(AComponent);
        }

        public static void RemoveComponent(Component Self, Component AComponent)
        {
            if (Of(Self).Components.Remove(AComponent)) Of(AComponent).Owner = null;
        }

        public static Component FindComponent(Component Self, string AName)
        {
            if (string.IsNullOrEmpty(AName)) return null;
            foreach (Component c in Of(Self).Components)
                if (string.Equals(Of(c).Name, AName, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }

        public static TComponentEnumerator GetEnumerator(Component Self) => new TComponentEnumerator();

        public static void GetChildren(Component Self, TGetChildProc Proc, Component Root)
        {
            foreach (Component c in Of(Self).Components) Proc?.Invoke(c);
        }

        public static void DestroyComponents(Component Self)
        {
            State s = Of(Self);
            while (s.Components.Count > 0)
            {
                Component c = s.Components[s.Components.Count - 1];
                RemoveComponent(Self, c);
                TObjectHelper.Free(c);
            }
        }

        /// <summary>Tells every component that asked for it that Self goes away.</summary>
        public static void Destroying(Component Self)
        {
            // Unlike the VCL, this stub sends the free notifications here and leaves the owned
            // components untouched; the VCL's Destroying only sets csDestroying and calls
            // Destroying on each owned component.
            State s = Of(Self);
            s.ComponentState |= TComponentState.csDestroying;
            foreach (Component c in s.FreeNotifies.ToArray())
                if (c is IVclComponent vc) vc.Notification(Self, TOperation.opRemove);
            s.FreeNotifies.Clear();
        }

        public static void FreeNotification(Component Self, Component AComponent)
        {
            if (AComponent == null || AComponent == Self) return;
            if (!Of(Self).FreeNotifies.Contains(AComponent)) Of(Self).FreeNotifies.Add(AComponent);
            if (!Of(AComponent).FreeNotifies.Contains(Self)) Of(AComponent).FreeNotifies.Add(Self);
        }

        public static void RemoveFreeNotification(Component Self, Component AComponent)
        {
            Of(Self).FreeNotifies.Remove(AComponent);
            if (AComponent != null) Of(AComponent).FreeNotifies.Remove(Self);
        }

        public static void Notification(Component Self, Component AComponent, TOperation Operation)
        {
            // Unlike the VCL, which also passes the notification on to every component Self owns,
            // this stub does not forward it.
            if (Operation == TOperation.opRemove && AComponent != null)
            {
                Of(Self).FreeNotifies.Remove(AComponent);
                if (Of(AComponent).Owner == Self) RemoveComponent(Self, AComponent);
            }
        }

        public static void HandleDisposed(Component Self, object Sender, EventArgs Args) { }
        public static void DefineProperties(Component Self, TFiler Filer) { }
        public static void Loaded(Component Self) => Of(Self).ComponentState &= ~TComponentState.csLoading;
        public static void PaletteCreated(Component Self) { }
        public static void ReadState(Component Self, TReader Reader) { }
        public static void WriteState(Component Self, TWriter Writer) { }
        public static void SetAncestor(Component Self, bool Value) { }
        public static void SetDesigning(Component Self, bool Value, bool SetChildren)
        {
            // SetChildren is ignored here, whereas the VCL, when it is true, also sets or clears
            // the flag on every owned component.
            if (Value) Of(Self).ComponentState |= TComponentState.csDesigning; else Of(Self).ComponentState &= ~TComponentState.csDesigning;
        }
        public static void SetInline(Component Self, bool Value) { }
        public static void SetDesignInstance(Component Self, bool Value) { }
        public static void SetChildOrder(Component Self, Component Child, int Order) { }
        public static void SetSubComponent(Component Self, bool IsSubComponent) { }
        public static void Updating(Component Self) => Of(Self).ComponentState |= TComponentState.csUpdating;
        public static void Updated(Component Self) => Of(Self).ComponentState &= ~TComponentState.csUpdating;
        public static void ValidateRename(Component Self, Component AComponent, string CurName, string NewName) { }
        public static void ValidateContainer(Component Self, Component AComponent) { }
        public static void ValidateInsert(Component Self, Component AComponent) { }
        /// <summary>
        /// Always false in this stub, whereas the VCL runs the action and returns true when the
        /// action handles Self as its target.
        /// </summary>
        public static bool ExecuteAction(Component Self, TBasicAction Action) => false;
        public static bool UpdateAction(Component Self, TBasicAction Action) => false;
        public static bool IsImplementorOf(Component Self, object I) => I == (object)Self;
        public static bool ReferenceInterface(Component Self, object I, TOperation Operation) => I != null;

        /// <summary>COM registration of a component class: nothing to register here.</summary>
        public static void UpdateRegistry(ClassReference Self, bool Register, string ClassID, string ProgID) { }
    }

    /// <summary>The VCL TPersistent behaviour for translated persistent classes.</summary>
    public static partial class TPersistentHelper
    {
        public static void Create(MarshalByRefObject Self) { }

        /// <summary>Source.AssignTo(Self) when Source can do it; else the VCL's "cannot assign" error.</summary>
        public static void Assign(MarshalByRefObject Self, MarshalByRefObject Source)
        {
            if (Source is IVclPersistent p) { p.AssignTo(Self); return; }
            AssignError(Source, Self);
        }

        public static void AssignTo(MarshalByRefObject Self, MarshalByRefObject Dest) => AssignError(Self, Dest);

        static void AssignError(object Source, object Dest) =>
            throw new InvalidCastException("Cannot assign a " + (Source == null ? "nil" : Source.GetType().Name) + " to a " + Dest?.GetType().Name);

        public static IDesignerNotify GetRootDesigner(MarshalByRefObject Self) => null;
        public static MarshalByRefObject GetOwner(MarshalByRefObject Self) => null;
        public static string GetNamePath(MarshalByRefObject Self) => Self.GetType().Name;
        public static void DefineProperties(MarshalByRefObject Self, TFiler Filer) { }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>The Classes unit (its class constructor is run by the unit classes).</summary>
    public sealed partial class Classes { }

    /// <summary>The Variants unit (its class constructor is run by the unit classes).</summary>
    public sealed partial class Variants { }
}

namespace Borland.Vcl.Units
{
    /// <summary>The Windows unit; the EvviTix and NorsaRen parts add their members to it.</summary>
    internal sealed partial class Windows { }
}
