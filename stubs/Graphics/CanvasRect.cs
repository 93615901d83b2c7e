// Stand-in for the VCL TCanvas's Rectangle of a TRect (Borland.Vcl), drawn as its four sides.
namespace Borland.Vcl
{
    public partial class TCanvas
    {
        public void Rectangle(TRect Rect) => Rectangle(Rect.Left, Rect.Top, Rect.Right, Rect.Bottom);
    }
}
