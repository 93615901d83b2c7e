// Stand-in for the VCL ExtCtrls unit's TPanel (Borland.Vcl): a windowed control that holds other
// controls, with a raised bevel.
using System.ComponentModel;

namespace Borland.Vcl
{
    public partial class TPanel : TCustomControl
    {
        public TPanel(Component AOwner) : base(AOwner)
        {
            SetBounds(0, 0, 185, 41);
        }

        protected internal override void Paint()
        {
            Canvas.Pen.Color = TColor.clWhite;
            Canvas.MoveTo(0, Height - 1);
            Canvas.LineTo(0, 0);
            Canvas.LineTo(Width - 1, 0);
            Canvas.Pen.Color = TColor.clGray;
            Canvas.LineTo(Width - 1, Height - 1);
            Canvas.LineTo(-1, Height - 1);
        }
    }
}
