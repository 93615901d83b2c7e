// Stand-in for the Borland VCL Menus unit (Borland.Vcl): menu items (caption, enabled state, bitmap, sub-items, OnClick), popup menus and the unit's NewItem, NewSubMenu and NewPopupMenu. A popup menu is not drawn (there is no desktop); Popup runs the menu's loop on the input the host posted (Application.PostInput): Down and Up move the highlight to the next and previous item, Right or Enter opens a submenu, Left or Escape closes one, Enter on an enabled command closes the menu and clicks it; other input, or none left, closes the menu with no choice.
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
    public enum TPopupAlignment { paLeft, paRight, paCenter }

    /// <summary>A keyboard shortcut (virtual key and shift bits).</summary>
    public struct TShortCut
    {
        private ushort FValue;
        public static implicit operator int(TShortCut s) => s.FValue;
        public static implicit operator TShortCut(int v) => new TShortCut { FValue = (ushort)v };
    }

    public partial class TMenuItem : Component
    {
        private readonly List<TMenuItem> FItems = new List<TMenuItem>();
        private TBitmap FBitmap;

        public string Caption { get; set; } = "";
        public bool Enabled { get; set; } = true;
        public TNotifyEvent OnClick { get; set; }
        public TMenuItem Parent { get; private set; }

        /// <summary>The image shown beside the caption.</summary>
        public TBitmap Bitmap => FBitmap ??= new TBitmap();

        public TMenuItem(Component AOwner) { TComponentHelper.Create(this, AOwner); }

        public int Count => FItems.Count;
        public TMenuItem get_Items(int Index) => FItems[Index];

        public void Add(TMenuItem Item)
        {
            Item.Parent?.FItems.Remove(Item);
            Item.Parent = this;
            FItems.Add(Item);
        }

        public virtual void Click() => OnClick?.Invoke(this);
    }

    public partial class TPopupMenu
    {
        private readonly TMenuItem FItems;

        public TPopupMenu(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            FItems = new TMenuItem(this);
        }

        public TMenuItem Items => FItems;
        public TNotifyEvent OnPopup { get; set; }

        /// <summary>Opens the menu at the screen point (X, Y) and runs it on the posted input; a chosen command is clicked once the menu is closed.</summary>
        public virtual void Popup(int X, int Y)
        {
            OnPopup?.Invoke(this);
            var open = new Stack<TMenuItem>();
            TMenuItem menu = FItems, chosen = null;
            int ix = -1;
            while (chosen == null && Forms.Application.TakeInput(out TMessage m))
            {
                if (m.Msg == Messages.WM_KEYUP || m.Msg == Messages.WM_CHAR) continue;
                if (m.Msg != Messages.WM_KEYDOWN || menu.Count == 0) break;
                int key = m.WParam;
                if (key == Windows.VK_DOWN) ix = (ix + 1) % menu.Count;
                else if (key == Windows.VK_UP) ix = ix <= 0 ? menu.Count - 1 : ix - 1;
                else if ((key == Windows.VK_RIGHT || key == Windows.VK_RETURN) && ix >= 0 && menu.get_Items(ix).Count > 0)
                {
                    if (!menu.get_Items(ix).Enabled) continue;
                    open.Push(menu);
                    menu = menu.get_Items(ix);
                    ix = 0;
                }
                else if (key == Windows.VK_RETURN && ix >= 0)
                {
                    if (menu.get_Items(ix).Enabled) chosen = menu.get_Items(ix);
                }
                else if (key == Windows.VK_LEFT || key == Windows.VK_ESCAPE)
                {
                    if (open.Count == 0) break;
                    TMenuItem sub = menu;
                    menu = open.Pop();
                    ix = IndexOfItem(menu, sub);
                }
            }
            chosen?.Click();
        }

        private static int IndexOfItem(TMenuItem Menu, TMenuItem Item)
        {
            for (int i = 0; i < Menu.Count; i++)
                if (Menu.get_Items(i) == Item) return i;
            return -1;
        }

        public void Free() => Dispose();
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Menus
    {
        public static TMenuItem NewItem(string ACaption, TShortCut AShortCut, bool AChecked, bool AEnabled, TNotifyEvent AOnClick, THelpContext hCtx, string AName)
        {
            var m = new TMenuItem(null) { Caption = ACaption, Enabled = AEnabled, OnClick = AOnClick };
            TComponentHelper.SetName(m, AName);
            return m;
        }

        public static TMenuItem NewSubMenu(string ACaption, THelpContext hCtx, string AName, TMenuItem[] Items, bool AEnabled)
        {
            TMenuItem m = NewItem(ACaption, 0, false, AEnabled, null, hCtx, AName);
            foreach (TMenuItem i in Items) m.Add(i);
            return m;
        }

        public static TPopupMenu NewPopupMenu(System.ComponentModel.Component Owner, string AName, TPopupAlignment Alignment, bool AutoPopup, TMenuItem[] Items)
        {
            var p = new TPopupMenu(Owner);
            TComponentHelper.SetName(p, AName);
            foreach (TMenuItem i in Items) p.Items.Add(i);
            return p;
        }
    }
}
