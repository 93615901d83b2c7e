// Stand-in for the cursors of the VCL Forms unit (Screen.Cursors, Screen.Cursor) and user32
// LoadCursor: the host has no display, so a cursor is only a handle. LoadCursor gives each cursor
// name a handle of its own, and Screen.Cursors keeps the handles by cursor number.
using System;
using System.Collections.Generic;

namespace Borland.Vcl
{
    [AttributeUsage(AttributeTargets.All)] public sealed class HINSTAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.All)] public sealed class HICONAttribute : Attribute { }

    internal static partial class Win32
    {
        private static readonly Dictionary<string, uint> Cursors = new Dictionary<string, uint>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The handle of the cursor named lpCursorName (the same name, the same handle).</summary>
        internal static uint LoadCursor(int hInstance, string lpCursorName)
        {
            lock (Cursors)
            {
                if (!Cursors.TryGetValue(lpCursorName ?? "", out uint h))
                    Cursors[lpCursorName ?? ""] = h = 0x02000001u + (uint)Cursors.Count;
                return h;
            }
        }
    }

    /// <summary>The screen: the cursor handles by number, and the cursor shown over the whole application.</summary>
    public partial class TScreen
    {
        private readonly Dictionary<int, uint> FCursors = new Dictionary<int, uint>();

        /// <summary>crDefault lets each control show its own cursor (kept only: there is no pointer to show).</summary>
        public TCursor Cursor { get; set; }

        /// <summary>Registers Handle as cursor number Index; handle 0 removes the entry.</summary>
        public void set_Cursors(int Index, uint Handle)
        {
            lock (FCursors)
            {
                if (Handle == 0) FCursors.Remove(Index);
                else FCursors[Index] = Handle;
            }
        }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Forms
    {
        public static readonly TScreen Screen = new TScreen();
    }
}
