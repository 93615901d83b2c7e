// Stand-in for the cursors of the VCL Forms unit (Screen.Cursors, Screen.Cursor) and user32
// LoadCursor: the host has no display, so a cursor is only a handle. LoadCursor gives each cursor
// name a handle of its own; Screen.Cursors takes the handles by cursor number, with no pointer to
// show them on.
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
        /// <summary>crDefault lets each control show its own cursor (kept only: there is no pointer to show).</summary>
        public TCursor Cursor { get; set; }

        /// <summary>Makes Handle cursor number Index: there is no pointer to show it on.</summary>
        public void set_Cursors(int Index, uint Handle) { }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Forms
    {
        public static readonly TScreen Screen = new TScreen();
    }
}
