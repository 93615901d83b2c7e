// Stand-in for more of the VCL Forms unit's Screen (TScreen): there is no display, so the screen
// keeps the cursor a control asks for (nothing shows it) and reports 96 pixels per inch.
namespace Borland.Vcl
{
    public partial class TScreen
    {
        /// <summary>The cursor shown over the whole application.</summary>
        public TCursor Cursor { get; set; }

        public int PixelsPerInch => 96;
    }
}
