// Stand-in for the Borland VCL WinUtils unit (AllocateHWnd/DeallocateHWnd: hidden windows that hand their messages to a method) and the Win32 timer functions the Windows unit imports (SetTimer, KillTimer, DefWindowProc, MessageBeep): a timer sends WM_TIMER to its window each time its interval has passed, when the application processes messages (Application.ProcessMessages, modal loops). There is no sound device, so MessageBeep does nothing.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
    public delegate void TWndMethod(ref TMessage Message);

    internal static class Win32Windows
    {
        private static readonly Dictionary<uint, TWndMethod> FWindows = new Dictionary<uint, TWndMethod>();
        private static readonly Dictionary<(uint, uint), (long Interval, long Due)> FTimers = new Dictionary<(uint, uint), (long, long)>();
        private static readonly Stopwatch FClock = Stopwatch.StartNew();
        private static uint FLastHandle = 0x10000;

        internal static uint Allocate(TWndMethod Method)
        {
            lock (FWindows)
            {
                FWindows[++FLastHandle] = Method;
                return FLastHandle;
            }
        }

        internal static void Deallocate(uint Wnd)
        {
            lock (FWindows)
            {
                FWindows.Remove(Wnd);
                foreach (var t in new List<(uint, uint)>(FTimers.Keys))
                    if (t.Item1 == Wnd) FTimers.Remove(t);
            }
        }

        /// <summary>Starts (or restarts) timer IDEvent of window Wnd; 0 when the window does not exist.</summary>
        internal static uint SetTimer(uint Wnd, uint IDEvent, uint Elapse, TFNTimerProc TimerFunc)
        {
            lock (FWindows)
            {
                if (!FWindows.ContainsKey(Wnd)) return 0;
                long ms = System.Math.Max(Elapse, 10u);
                FTimers[(Wnd, IDEvent)] = (ms, FClock.ElapsedMilliseconds + ms);
                return IDEvent;
            }
        }

        internal static bool KillTimer(uint Wnd, uint IDEvent)
        {
            lock (FWindows) return FTimers.Remove((Wnd, IDEvent));
        }

        /// <summary>The default handling of a message no handler took: nothing, result 0.</summary>
        internal static int DefWindowProc(uint Wnd, uint Msg, int WParam, int LParam) => 0;

        internal static bool MessageBeep(uint Type) => true;

        /// <summary>Sends WM_TIMER (WParam = timer id) for every timer whose interval has passed.</summary>
        internal static void FireTimers()
        {
            var due = new List<(TWndMethod, uint)>();
            lock (FWindows)
            {
                long now = FClock.ElapsedMilliseconds;
                foreach (var t in new List<KeyValuePair<(uint, uint), (long Interval, long Due)>>(FTimers))
                    if (t.Value.Due <= now)
                    {
                        FTimers[t.Key] = (t.Value.Interval, now + t.Value.Interval);
                        due.Add((FWindows[t.Key.Item1], t.Key.Item2));
                    }
            }
            foreach (var (method, id) in due)
            {
                var m = new TMessage { Msg = Messages.WM_TIMER, WParam = (int)id };
                method(ref m);
            }
        }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class WinUtils
    {
        /// <summary>A hidden window whose messages go to Method; its handle.</summary>
        public static uint AllocateHWnd(TWndMethod Method) => Win32Windows.Allocate(Method);

        /// <summary>Destroys the hidden window and its timers.</summary>
        public static void DeallocateHWnd(uint Wnd) => Win32Windows.Deallocate(Wnd);
    }
}
