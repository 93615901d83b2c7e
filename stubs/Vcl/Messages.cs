// Stand-in for the Borland VCL Messages unit: the message ids the host sends, the message
// records (TMessage, TWMMouse) and how a TMessage becomes the record a handler takes.
using System;

namespace Borland.Vcl
{
    public partial struct TMessage
    {
        public int Msg;
        public int WParam;
        public int LParam;
        public int Result;

        /// <summary>The message as the record type a [MessageMethod] handler takes.</summary>
        internal static object ToRecord(Type RecordType, TMessage M)
        {
            if (RecordType == typeof(TWMMouse))
                return new TWMMouse { Msg = M.Msg, Keys = M.WParam, XPos = (short)(M.LParam & 0xFFFF), YPos = (short)(M.LParam >> 16), Result = M.Result };
            // Other records convert from a TMessage themselves.
            var from = RecordType.GetMethod("op_Implicit", new[] { typeof(TMessage) });
            return from != null && from.ReturnType == RecordType ? from.Invoke(null, new object[] { M }) : M;
        }

        internal static int ResultOf(object Record) =>
            Record is TWMMouse w ? w.Result : Record is TMessage m ? m.Result : (int)Record.GetType().GetField("Result").GetValue(Record);
    }

    /// <summary>A mouse message: Keys holds the MK_ flags, XPos/YPos the point in client coordinates.</summary>
    public partial struct TWMMouse
    {
        public int Msg;
        public int Keys;
        public short XPos;
        public short YPos;
        public int Result;
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Messages
    {
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_KEYUP = 0x0101;
        public const int WM_CHAR = 0x0102;
        public const int WM_MOUSEMOVE = 0x0200;
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_LBUTTONUP = 0x0202;
        public const int WM_LBUTTONDBLCLK = 0x0203;
        public const int WM_RBUTTONDOWN = 0x0204;
        public const int WM_RBUTTONUP = 0x0205;

        /// <summary>Packs a point into an LParam: X in the low word, Y in the high word.</summary>
        public static int MakeLParam(int X, int Y) => (X & 0xFFFF) | (Y << 16);
    }
}
