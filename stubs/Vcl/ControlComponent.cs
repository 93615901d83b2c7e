// Stand-in for the TComponent member ComponentState as every control has it (Borland.Vcl).
namespace Borland.Vcl
{
    public partial class TControl
    {
        public TComponentState ComponentState => TComponentHelper.get_ComponentState(this);
    }
}
