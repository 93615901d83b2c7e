// Stand-in for the Borland VCL Messages unit's key and focus records (TWMKey, TWMSetFocus, made from a TMessage) and the Windows unit's virtual-key codes and clipboard format, as constants.
namespace Borland.Vcl
{
    /// <summary>A key message: CharCode is the virtual-key code (WParam), KeyData the repeat count and flags (LParam).</summary>
    public partial struct TWMKey
    {
        public int Msg;
        public ushort CharCode;
        public int KeyData;
        public int Result;

        public static implicit operator TWMKey(TMessage M) =>
            new TWMKey { Msg = M.Msg, CharCode = (ushort)M.WParam, KeyData = M.LParam, Result = M.Result };
    }

    /// <summary>WM_SETFOCUS: FocusedWnd is the window that lost the focus.</summary>
    public partial struct TWMSetFocus
    {
        public int Msg;
        public uint FocusedWnd;
        public int Result;

        public static implicit operator TWMSetFocus(TMessage M) =>
            new TWMSetFocus { Msg = M.Msg, FocusedWnd = (uint)M.WParam, Result = M.Result };
    }
}

namespace Borland.Vcl.Units
{
    internal sealed partial class Windows
    {
        internal const int VK_BACK = 0x08, VK_TAB = 0x09, VK_RETURN = 0x0D, VK_SHIFT = 0x10, VK_CONTROL = 0x11, VK_ESCAPE = 0x1B;
        internal const int VK_PRIOR = 0x21, VK_NEXT = 0x22, VK_END = 0x23, VK_HOME = 0x24;
        internal const int VK_LEFT = 0x25, VK_UP = 0x26, VK_RIGHT = 0x27, VK_DOWN = 0x28, VK_DELETE = 0x2E, VK_F2 = 0x71;
        internal const int VK_NUMPAD0 = 0x60, VK_NUMPAD9 = 0x69, VK_ADD = 0x6B, VK_SUBTRACT = 0x6D, VK_DECIMAL = 0x6E;
        internal const ushort CF_TEXT = 1;
    }
}
