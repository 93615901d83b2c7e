// Stand-in for more of the VCL Forms unit's Screen (TScreen): there is no display, so the screen
// reports 96 pixels per inch (its cursors are in Cursors.cs).
namespace Borland.Vcl
{
    public partial class TScreen
    {
        public int PixelsPerInch => 96;
    }
}
