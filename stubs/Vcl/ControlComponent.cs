// Stand-in for the TComponent members the VCL gives every control (Borland.Vcl): Name, ComponentState, Free.
namespace Borland.Vcl
{
    public partial class TControl
    {
        public string Name { get { return TComponentHelper.GetName(this); } set { TComponentHelper.SetName(this, value); } }

        public TComponentState ComponentState => TComponentHelper.get_ComponentState(this);

        /// <summary>Destroys the control (Destroy).</summary>
        public void Free() => Destroy();
    }
}
