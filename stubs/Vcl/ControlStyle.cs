// Stand-in for the VCL Controls unit's control style flags (Borland.Vcl): a control keeps the set it is
// given; the host paints every control the same way, so no flag changes how it is drawn.
using System;

namespace Borland.Vcl
{
    [Flags]
    public enum TControlStyle { csAcceptsControls = 1, csCaptureMouse = 2, csClickEvents = 8, csOpaque = 64 }

    public partial class TControl
    {
        public TControlStyle ControlStyle { get; set; } = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents;
    }
}
