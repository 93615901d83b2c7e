// Stand-in for the VCL Buttons unit's TSpeedButton (Borland.Vcl): a button that shows a glyph; the
// buttons of one GroupIndex on a parent work as radio buttons (clicking one puts it down and the
// others up).
using System.ComponentModel;

namespace Borland.Vcl
{
    public enum TNumGlyphs { OneGlyph = 1, TwoGlyphs, ThreeGlyphs, FourGlyphs }

    public partial class TSpeedButton : TGraphicControl
    {
        private readonly TBitmap FGlyph = new TBitmap();
        private bool FDown;

        public TSpeedButton(Component AOwner) : base(AOwner)
        {
            SetBounds(0, 0, 23, 22);
        }

        public bool Flat { get; set; }
        public int GroupIndex { get; set; }
        public TNumGlyphs NumGlyphs { get; set; } = TNumGlyphs.OneGlyph;
        public TBitmap Glyph { get { return FGlyph; } set { FGlyph.Assign(value); } }

        /// <summary>Down only in a group; putting one down puts the others of its group on the parent up.</summary>
        public bool Down
        {
            get { return FDown; }
            set
            {
                if (GroupIndex == 0 || value == FDown) return;
                FDown = value;
                if (value && Parent != null)
                    for (int i = 0; i < Parent.ControlCount; i++)
                        if (Parent.get_Controls(i) is TSpeedButton b && b != this && b.GroupIndex == GroupIndex) b.Down = false;
                Invalidate();
            }
        }

        protected internal override void Click()
        {
            Down = true;
            base.Click();
        }

        /// <summary>The first glyph image centred (its bottom-left pixel's colour left out), in a frame that shows the state.</summary>
        protected internal override void Paint()
        {
            int gw = FGlyph.Width / (int)NumGlyphs, gh = FGlyph.Height;
            int x0 = (Width - gw) / 2 + (FDown ? 1 : 0), y0 = (Height - gh) / 2 + (FDown ? 1 : 0);
            if (gw > 0 && gh > 0)
            {
                TColor transp = FGlyph.Canvas.get_Pixels(0, gh - 1);
                for (int y = 0; y < gh; y++)
                    for (int x = 0; x < gw; x++)
                    {
                        TColor c = FGlyph.Canvas.get_Pixels(x, y);
                        if (c != transp) Canvas.set_Pixels(x0 + x, y0 + y, c);
                    }
            }
            if (Flat && !FDown) return;
            Canvas.Pen.Color = FDown ? TColor.clGray : TColor.clWhite;
            Canvas.MoveTo(0, Height - 1);
            Canvas.LineTo(0, 0);
            Canvas.LineTo(Width - 1, 0);
            Canvas.Pen.Color = FDown ? TColor.clWhite : TColor.clGray;
            Canvas.LineTo(Width - 1, Height - 1);
            Canvas.LineTo(-1, Height - 1);
        }
    }
}
