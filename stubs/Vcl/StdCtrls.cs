// Stand-in for the VCL StdCtrls unit (Borland.Vcl): TComboBox, a list of items with the chosen one
// shown (the up and down keys choose the previous or next item, OnChange tells of it); edit boxes
// (TCustomEdit, TEdit, a multi-line TMemo) that hold their text, caret and selection, take typed
// characters (WM_CHAR), Backspace, Delete and the caret keys, raise Change on every change of the
// text (also when Text is set; the caret then stays where it was, within the text), select all
// their text on getting the focus (AutoSelect) and paint their text, selection and caret; and
// TLabel, the published TCustomLabel (Label.cs).
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl.Units;
using Math = System.Math;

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
            int i = Key == Windows.VK_DOWN ? FItemIndex + 1 : Key == Windows.VK_UP ? FItemIndex - 1 : FItemIndex;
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

    public partial class TCustomEdit : TWinControl
    {
        private string FText = "";
        private int FSelStart, FSelLength;
        private TBorderStyle FBorderStyle = TBorderStyle.bsSingle;

        public TNotifyEvent OnChange { get; set; }
        public bool ReadOnly { get; set; }
        public bool AutoSelect { get; set; } = true;
        public bool AutoSize { get; set; } = true;
        public bool HideSelection { get; set; } = true;
        /// <summary>Shown in place of each character when not #0 (a password box).</summary>
        public char PasswordChar { get; set; }
        /// <summary>True once the text was changed by typing.</summary>
        public bool Modified { get; set; }

        public TCustomEdit(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            Color = TColor.clWindow;
            TabStop = true;
            SetBounds(0, 0, 121, 21);
        }

        public TBorderStyle BorderStyle { get => FBorderStyle; set { FBorderStyle = value; Invalidate(); } }

        public string Text
        {
            get => FText;
            set
            {
                FText = value ?? "";
                FSelStart = Math.Min(FSelStart, FText.Length);
                FSelLength = 0;
                Invalidate();
                Change();
            }
        }

        public int SelStart
        {
            get => FSelStart;
            set { FSelStart = Math.Max(0, Math.Min(value, FText.Length)); FSelLength = 0; Invalidate(); }
        }

        public void SelectAll()
        {
            FSelStart = 0;
            FSelLength = FText.Length;
            Invalidate();
        }

        protected internal virtual void Change() => OnChange?.Invoke(this);

        /// <summary>Replaces the selection by s (typing), leaving the caret after it.</summary>
        protected void ReplaceSel(string s)
        {
            FText = FText.Remove(FSelStart, FSelLength).Insert(FSelStart, s);
            FSelStart += s.Length;
            FSelLength = 0;
            Modified = true;
            Invalidate();
            Change();
        }

        /// <summary>OnKeyPress first; then a printable character replaces the selection and Backspace deletes it or the character before the caret.</summary>
        protected internal override void KeyPress(ref char Key)
        {
            base.KeyPress(ref Key);
            if (Key == '\0' || ReadOnly) return;
            if (Key == '\b')
            {
                if (FSelLength == 0 && FSelStart > 0) { FSelStart--; FSelLength = 1; }
                if (FSelLength > 0) ReplaceSel("");
            }
            else if (Key >= ' ') ReplaceSel(Key.ToString());
        }

        /// <summary>OnKeyDown first; then the caret keys and Delete.</summary>
        protected internal override void KeyDown(ref ushort Key, TShiftState Shift)
        {
            base.KeyDown(ref Key, Shift);
            switch (Key)
            {
                case Windows.VK_LEFT: SelStart = FSelLength > 0 ? FSelStart : FSelStart - 1; break;
                case Windows.VK_RIGHT: SelStart = FSelStart + Math.Max(FSelLength, 1); break;
                case Windows.VK_HOME: SelStart = 0; break;
                case Windows.VK_END: SelStart = FText.Length; break;
                case Windows.VK_DELETE:
                    if (ReadOnly) break;
                    if (FSelLength == 0 && FSelStart < FText.Length) FSelLength = 1;
                    if (FSelLength > 0) ReplaceSel("");
                    break;
            }
        }

        /// <summary>With AutoSelect the whole text is selected when the box gets the focus, so typing replaces it.</summary>
        [MessageMethod(Messages.WM_SETFOCUS)]
        protected internal void WMSetFocus(ref TMessage Message)
        {
            if (AutoSelect) SelectAll();
        }

        /// <summary>A click puts the focus in the box.</summary>
        protected internal override void MouseDown(TMouseButton Button, TShiftState Shift, int X, int Y)
        {
            SetFocus();
            base.MouseDown(Button, Shift, X, Y);
        }

        protected internal virtual string[] TextLines() => new[] { PasswordChar != '\0' ? new string(PasswordChar, FText.Length) : FText };

        /// <summary>The frame, the text in lines from the top left, the selection inverted and, with the focus, the caret.</summary>
        protected internal override void Paint()
        {
            Canvas.Brush.Style = TBrushStyle.bsSolid;
            Canvas.Brush.Color = Color;
            Canvas.FillRect(ClientRect);
            if (FBorderStyle == TBorderStyle.bsSingle)
            {
                Canvas.Pen.Color = TColor.clBtnShadow;
                Canvas.MoveTo(0, Height - 1);
                Canvas.LineTo(0, 0);
                Canvas.LineTo(Width, 0);
                Canvas.Pen.Color = TColor.clBtnHighlight;
                Canvas.MoveTo(1, Height - 1);
                Canvas.LineTo(Width - 1, Height - 1);
                Canvas.LineTo(Width - 1, 0);
            }
            Canvas.Font = Font;
            int h = Canvas.TextHeight("Mg"), pos = 0;
            string[] lines = TextLines();
            for (int i = 0; i < lines.Length; i++)
            {
                int y = 2 + i * h;
                Canvas.Brush.Color = Color;
                Canvas.TextOut(3, y, lines[i]);
                int s0 = Math.Max(FSelStart - pos, 0), s1 = Math.Min(FSelStart + FSelLength - pos, lines[i].Length);
                if (s1 > s0 && (Focused() || !HideSelection))
                {
                    Canvas.Brush.Color = TColor.clHighlight;
                    Canvas.Font.Color = TColor.clHighlightText;
                    Canvas.TextOut(3 + Canvas.TextWidth(lines[i].Substring(0, s0)), y, lines[i].Substring(s0, s1 - s0));
                    Canvas.Font.Color = Font.Color;
                }
                if (Focused() && FSelStart >= pos && FSelStart <= pos + lines[i].Length)
                {
                    int x = 3 + Canvas.TextWidth(lines[i].Substring(0, FSelStart - pos));
                    Canvas.Pen.Color = Font.Color;
                    Canvas.MoveTo(x, y);
                    Canvas.LineTo(x, y + h);
                }
                pos += lines[i].Length + 2;
            }
        }
    }

    public partial class TEdit : TCustomEdit
    {
        public TEdit(System.ComponentModel.Component AOwner) : base(AOwner) { }
    }

    /// <summary>A multi-line edit box: Enter breaks the line (CR LF).</summary>
    public partial class TMemo : TCustomEdit
    {
        public TMemo(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            SetBounds(0, 0, 185, 89);
        }

        protected internal override void KeyPress(ref char Key)
        {
            base.KeyPress(ref Key);
            if (Key == '\r' && !ReadOnly) ReplaceSel("\r\n");
        }

        protected internal override string[] TextLines() => Text.Split("\r\n");
    }

    public partial class TLabel : TCustomLabel
    {
        public TLabel(Component AOwner) : base(AOwner) { }
    }
}
