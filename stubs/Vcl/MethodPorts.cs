// Stand-in for the VCL component and persistent ports as the map part, TControl and several
// components of the other parts spell them (Borland.Vcl): IComponentMethods is IVclComponent,
// IPersistentMethods IVclPersistent (plus TPersistent.Assign), under other names, as in ComponentPorts.cs.
using System;
using System.ComponentModel;

namespace Borland.Vcl
{
    /// <summary>IVclComponent under another name.</summary>
    public partial interface IComponentMethods : IVclComponent
    {
        new void SetName(string NewName);
        new void GetChildren(TGetChildProc Proc, Component Root);
        new Component GetChildOwner();
        new Component GetChildParent();
        new void Loaded();
        new void Notification(Component AComponent, TOperation Operation);
        new void PaletteCreated();
        new void ReadState(TReader Reader);
        new void SetChildOrder(Component Child, int Order);
        new void Updating();
        new void Updated();
        new void ValidateRename(Component AComponent, string CurName, string NewName);
        new void ValidateContainer(Component AComponent);
        new void ValidateInsert(Component AComponent);
        new void WriteState(TWriter Writer);
        void IVclComponent.SetName(string NewName) => SetName(NewName);
        void IVclComponent.GetChildren(TGetChildProc Proc, Component Root) => GetChildren(Proc, Root);
        Component IVclComponent.GetChildOwner() => GetChildOwner();
        Component IVclComponent.GetChildParent() => GetChildParent();
        void IVclComponent.Loaded() => Loaded();
        void IVclComponent.Notification(Component AComponent, TOperation Operation) => Notification(AComponent, Operation);
        void IVclComponent.PaletteCreated() => PaletteCreated();
        void IVclComponent.ReadState(TReader Reader) => ReadState(Reader);
        void IVclComponent.SetChildOrder(Component Child, int Order) => SetChildOrder(Child, Order);
        void IVclComponent.Updating() => Updating();
        void IVclComponent.Updated() => Updated();
        void IVclComponent.ValidateRename(Component AComponent, string CurName, string NewName) => ValidateRename(AComponent, CurName, NewName);
        void IVclComponent.ValidateContainer(Component AComponent) => ValidateContainer(AComponent);
        void IVclComponent.ValidateInsert(Component AComponent) => ValidateInsert(AComponent);
        void IVclComponent.WriteState(TWriter Writer) => WriteState(Writer);
    }

    /// <summary>IVclPersistent under another name.</summary>
    public partial interface IPersistentMethods : IVclPersistent
    {
        new void DefineProperties(TFiler Filer);
        new MarshalByRefObject GetOwner();
        new void AssignTo(MarshalByRefObject Dest);
        void IVclPersistent.DefineProperties(TFiler Filer) => DefineProperties(Filer);
        MarshalByRefObject IVclPersistent.GetOwner() => GetOwner();
        void IVclPersistent.AssignTo(MarshalByRefObject Dest) => AssignTo(Dest);
        void Assign(MarshalByRefObject Source);
    }
}
