// Stand-in for the VCL StdCtrls unit's TComboBox (Borland.Vcl): a list of items with the chosen one
// shown; the up and down keys choose the previous or next item (OnChange tells of it). Also
// TStringList.Clear.
using System.ComponentModel;

namespace Borland.Vcl
{
    public enum TComboBoxStyle { csDropDown, csSimple, csDropDownList, csOwnerDrawFixed, csOwnerDrawVariable }

    public partial class TComboBox : TWinControl
    {
        private int FItemIndex = -1;

        public TComboBox(Component AOwner) : base(AOwner)
        {
            Color = TColor.clWhite;
            SetBounds(0, 0, 145, 21);
        }

        public TStringList Items { get; } = new TStringList();
        public TComboBoxStyle Style { get; set; }
        public TNotifyEvent OnChange { get; set; }

        /// <summary>The chosen item (0-based), -1 for none; setting it does not call OnChange.</summary>
        public int ItemIndex
        {
            get { return FItemIndex; }
            set { FItemIndex = value >= 0 && value < Items.Count ? value : -1; Invalidate(); }
        }

        public string Text => FItemIndex >= 0 ? Items.get_Strings(FItemIndex) : "";

        public void Clear()
        {
            Items.Clear();
            ItemIndex = -1;
        }

        protected internal virtual void Change() => OnChange?.Invoke(this);

        protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
        {
            int i = Key == 0x28 ? FItemIndex + 1 : Key == 0x26 ? FItemIndex - 1 : FItemIndex;
            if (i != FItemIndex && i >= 0 && i < Items.Count)
            {
                ItemIndex = i;
                Change();
            }
            base.KeyDown(ref Key, Shift);
        }

        protected internal override void Paint()
        {
            Canvas.Brush.Style = TBrushStyle.bsClear;
            Canvas.Pen.Color = TColor.clGray;
            Canvas.Rectangle(0, 0, Width, Height);
            Canvas.TextOut(3, (Height - Canvas.TextHeight("Xg")) / 2, Text);
        }
    }

    public partial class TStringList
    {
        public void Clear() => FList.Clear();
    }
}
