// Stand-in for the Win32 window timers and hidden windows the VCL code uses (user32 SetTimer,
// KillTimer, DefWindowProc; WinUtils.AllocateHWnd/DeallocateHWnd): a hidden window is a handle
// for a window method, owned by the thread that made it; Application.ProcessMessages, as that
// thread's message loop, sends WM_TIMER to each of its windows whose timer has run out (one message
// per due timer, as Windows merges them) and calls Application.HandleException for what a handler
// lets escape. DefWindowProc has no default processing to do without a desktop and answers 0.
// Also the WinUtils and SyncObjs units.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
    public delegate void TWndMethod(ref TMessage Message);

    internal static class WinTimers
    {
        private sealed class Timer
        {
            public uint Wnd, Id;
            public int Thread;
            public long Interval, Due;
        }

        private static readonly Dictionary<uint, (TWndMethod Method, int Thread)> Windows = new Dictionary<uint, (TWndMethod, int)>();
        private static readonly List<Timer> Timers = new List<Timer>();
        private static readonly Stopwatch Clock = Stopwatch.StartNew();
        private static uint NextHandle = 0x100;

        internal static uint AllocateHWnd(TWndMethod Method)
        {
            lock (Timers) { Windows[++NextHandle] = (Method, Environment.CurrentManagedThreadId); return NextHandle; }
        }

        internal static void DeallocateHWnd(uint Wnd)
        {
            lock (Timers) { Windows.Remove(Wnd); Timers.RemoveAll(t => t.Wnd == Wnd); }
        }

        /// <summary>Starts (or restarts) timer Id of window Wnd; 0 when Wnd is no window.</summary>
        internal static uint SetTimer(uint Wnd, uint Id, uint Elapse)
        {
            lock (Timers)
            {
                if (!Windows.TryGetValue(Wnd, out var w)) return 0;
                Timers.RemoveAll(t => t.Wnd == Wnd && t.Id == Id);
                long ms = System.Math.Max(Elapse, 10u);
                Timers.Add(new Timer { Wnd = Wnd, Id = Id, Thread = w.Thread, Interval = ms, Due = Clock.ElapsedMilliseconds + ms });
                return 1;
            }
        }

        /// <summary>Default processing of a message a hidden window's method leaves: with no desktop there is none, so 0.</summary>
        internal static int DefWindowProc(uint Wnd, uint Msg, int WParam, int LParam) => 0;

        internal static bool KillTimer(uint Wnd, uint Id)
        {
            lock (Timers) return Timers.RemoveAll(t => t.Wnd == Wnd && t.Id == Id) > 0;
        }

        /// <summary>Sends WM_TIMER for each timer of this thread that has run out and sets it going again.</summary>
        internal static void Dispatch()
        {
            var due = new List<(Timer, TWndMethod)>();
            lock (Timers)
            {
                long now = Clock.ElapsedMilliseconds;
                int thread = Environment.CurrentManagedThreadId;
                foreach (Timer t in Timers)
                    if (t.Due <= now && t.Thread == thread)
                    {
                        t.Due = now + t.Interval;
                        due.Add((t, Windows.TryGetValue(t.Wnd, out var w) ? w.Method : null));
                    }
            }
            foreach ((Timer t, TWndMethod m) in due)
            {
                lock (Timers) if (!Timers.Contains(t)) continue;
                try
                {
                    if (m != null)
                    {
                        var msg = new TMessage { Msg = Messages.WM_TIMER, WParam = (int)t.Id };
                        m(ref msg);
                    }
                }
                catch (Exception e)
                {
                    Delphi.Units.System.ExceptObject = e;
                    Forms.Application.HandleException(null);
                    Delphi.Units.System.ExceptObject = null;
                }
            }
        }
    }

    public partial class TApplication
    {
        /// <summary>Reports the current exception (ExceptObject): there is no desktop, so on standard error.</summary>
        public void HandleException(object Sender)
        {
            if (Delphi.Units.System.ExceptObject is Exception e) Console.Error.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Messages
    {
        public const int WM_TIMER = 0x0113;
    }

    /// <summary>The WinUtils unit: hidden windows for window methods.</summary>
    public sealed partial class WinUtils
    {
        public static uint AllocateHWnd(TWndMethod Method) => WinTimers.AllocateHWnd(Method);
        public static void DeallocateHWnd(uint Wnd) => WinTimers.DeallocateHWnd(Wnd);
    }

    /// <summary>The SyncObjs unit (its class constructor is run by the unit classes).</summary>
    public sealed partial class SyncObjs { }
}
