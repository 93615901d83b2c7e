// Stand-in for the Borland VCL Buttons unit (Borland.Vcl): TSpeedButton, a button face with its caption centred; a click on it raises OnClick.
namespace Borland.Vcl
{
    public partial class TSpeedButton : TGraphicControl
    {
        private string FCaption = "";

        public TSpeedButton(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            SetBounds(0, 0, 23, 22);
        }

        public string Caption { get => FCaption; set { FCaption = value ?? ""; Invalidate(); } }

        /// <summary>A raised face in clBtnFace, the caption in the middle.</summary>
        protected internal override void Paint()
        {
            Canvas.Brush.Style = TBrushStyle.bsSolid;
            Canvas.Brush.Color = TColor.clBtnFace;
            Canvas.FillRect(ClientRect);
            Canvas.Pen.Color = TColor.clBtnHighlight;
            Canvas.MoveTo(0, Height - 1);
            Canvas.LineTo(0, 0);
            Canvas.LineTo(Width - 1, 0);
            Canvas.Pen.Color = TColor.clBtnShadow;
            Canvas.LineTo(Width - 1, Height - 1);
            Canvas.LineTo(0, Height - 1);
            Canvas.Font = Font;
            Canvas.Brush.Style = TBrushStyle.bsClear;
            Canvas.TextOut((Width - Canvas.TextWidth(FCaption)) / 2, (Height - Canvas.TextHeight(FCaption)) / 2, FCaption);
            Canvas.Brush.Style = TBrushStyle.bsSolid;
        }
    }
}
