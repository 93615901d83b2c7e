// Stand-in for the Borland VCL Forms unit's screen object (Screen, its Cursor) and the Controls unit's cursor ids; there is no mouse pointer to show, so the cursor is kept only.
namespace Borland.Vcl
{
    public enum TCursor { crDefault = 0, crDrag = -12, crHourGlass = -11 }

    public partial class TScreen
    {
        /// <summary>The cursor shown over the whole application; crDefault lets each control show its own.</summary>
        public TCursor Cursor { get; set; }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Forms
    {
        public static readonly TScreen Screen = new TScreen();
    }
}
