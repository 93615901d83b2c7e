// Stand-in for the VCL Forms unit's Screen (TScreen) and the Controls unit's TCursor: there is no
// display, so the screen keeps the cursor a control asks for (nothing shows it) and reports
// 96 pixels per inch.
namespace Borland.Vcl
{
    /// <summary>A mouse cursor: the standard ones are negative, an application's own are positive.</summary>
    public enum TCursor : short { crDefault = 0, crCross = -3, crDrag = -12 }

    public partial class TScreen
    {
        /// <summary>The cursor shown over the whole application.</summary>
        public TCursor Cursor { get; set; }

        public int PixelsPerInch => 96;
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Forms
    {
        public static readonly TScreen Screen = new TScreen();
    }
}
