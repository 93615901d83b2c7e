// Stand-in for the VCL StdCtrls unit's TCustomLabel (Borland.Vcl): a graphic control that shows
// its Caption; Paint fills the background in Color unless Transparent, then hands the client
// rectangle to DoDrawText, which a derived label overrides to draw the text its own way.
using System;
using System.ComponentModel;

namespace Borland.Vcl
{
    /// <summary>Marks a string as a control caption.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class TCaptionAttribute : Attribute { }

    public partial class TCustomLabel : TGraphicControl
    {
        private string FCaption = "";
        private bool FTransparent;

        public TCustomLabel(Component AOwner) : base(AOwner)
        {
            SetBounds(0, 0, 65, 17);
        }

        public string Caption
        {
            get { return FCaption; }
            set { if (value != FCaption) { FCaption = value ?? ""; Invalidate(); } }
        }

        public bool Transparent
        {
            get { return FTransparent; }
            set { if (value != FTransparent) { FTransparent = value; Invalidate(); } }
        }

        public bool AutoSize { get; set; } = true;
        public bool ShowAccelChar { get; set; } = true;

        public bool stored_Caption() => true;
        public bool stored_Color() => !ParentColor;
        public bool stored_Transparent() => true;

        protected internal override void Paint()
        {
            if (!FTransparent)
            {
                Canvas.Brush.Style = TBrushStyle.bsSolid;
                Canvas.Brush.Color = Color;
                Canvas.FillRect(ClientRect);
            }
            Canvas.Brush.Style = TBrushStyle.bsClear;
            TRect r = ClientRect;
            DoDrawText(ref r, 0);
        }

        /// <summary>Draws the caption at the top left of Rect in the control's font.</summary>
        protected internal virtual void DoDrawText(ref TRect Rect, int Flags)
        {
            Canvas.Font = Font;
            Canvas.TextOut(Rect.Left, Rect.Top, FCaption);
        }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>The StdCtrls unit (its class constructor is run by the unit classes).</summary>
    public sealed partial class StdCtrls { }
}
