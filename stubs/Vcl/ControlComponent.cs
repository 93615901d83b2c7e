// Stand-in for the TComponent member the VCL gives every control (Borland.Vcl): ComponentState
// (Name and Free: ControlEvents.cs).
namespace Borland.Vcl
{
    public partial class TControl
    {
        public TComponentState ComponentState => TComponentHelper.get_ComponentState(this);
    }
}
