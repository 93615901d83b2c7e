/*
 * Thin static wrappers that pass font, blitting, beep and timer calls on to the Win32 and
 * WinTimers classes, plus an RGB packer. TGradFill uses MulDiv to work out its band edges and
 * colour steps. The static constructor runs the class constructors of the System and Types units
 * before any member here is used.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using Borland.Delphi;
using Borland.Vcl;
namespace Borland.Vcl.Units
{
    internal sealed partial class Windows
    {
        /// <summary>
        /// Returns nNumber * nNumerator / nDenominator as computed by Win32.MulDiv; TGradFill calls
        /// it for both band edges and colour steps.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        internal static Int32 MulDiv(int nNumber, int nNumerator, int nDenominator) => Win32.MulDiv(nNumber, nNumerator, nDenominator);

        [SuppressUnmanagedCodeSecurity]
        [return: Borland.Vcl.HFONT]
        internal static UInt32 CreateFontIndirect([In()] ref Borland.Vcl.tagLOGFONT p1) => Win32.CreateFontIndirect(ref p1);

        [SuppressUnmanagedCodeSecurity]
        internal static Int32 GetObject([Borland.Vcl.HGDIOBJ] UInt32 Handle, Int32 cbBuffer,
        out Borland.Vcl.tagLOGFONT lpvObject) => Win32.GetObject(Handle, cbBuffer, out lpvObject);

        [SuppressUnmanagedCodeSecurity]
        internal static Int32 SetStretchBltMode([Borland.Vcl.HDC] UInt32 DC, Int32 StretchMode) => Win32.SetStretchBltMode(DC, StretchMode);

        [SuppressUnmanagedCodeSecurity]
        internal static LongBool StretchBlt([Borland.Vcl.HDC] UInt32 DestDC, Int32 X, Int32 Y, Int32 Width, Int32 Height,
        [Borland.Vcl.HDC] UInt32 SrcDC, Int32 XSrc, Int32 YSrc, Int32 SrcWidth, Int32 SrcHeight, UInt32 Rop) => Win32.StretchBlt(DestDC, X, Y, Width, Height, SrcDC, XSrc, YSrc, SrcWidth, SrcHeight, Rop);

        [SuppressUnmanagedCodeSecurity]
        internal static Int32 DefWindowProc([Borland.Vcl.HWND] UInt32 hWnd, UInt32 Msg, Int32 wParam, Int32 lParam) => WinTimers.DefWindowProc(hWnd, Msg, wParam, lParam);

        [SuppressUnmanagedCodeSecurity]
        internal static LongBool KillTimer([Borland.Vcl.HWND] UInt32 hWnd, UInt32 uIDEvent) => WinTimers.KillTimer(hWnd, uIDEvent);

        [SuppressUnmanagedCodeSecurity]
        internal static LongBool MessageBeep(UInt32 uType) => Win32.MessageBeep(uType);

        /// <summary>
        /// Only hWnd, nIDEvent and uElapse are handed to WinTimers.SetTimer.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        internal static UInt32 SetTimer([Borland.Vcl.HWND] UInt32 hWnd, UInt32 nIDEvent, UInt32 uElapse,
        Borland.Vcl.TFNTimerProc lpTimerFunc) => WinTimers.SetTimer(hWnd, nIDEvent, uElapse);


        /// <summary>
        /// Never instantiated. It only records these type names for the GARLETOR unit they came
        /// from.
        /// </summary>
        private sealed class TypeAliases
         {
             private LongBool BOOL;
             private Borland.Vcl.tagLOGFONT TLogFont;
             private Borland.Vcl.tagLOGFONT LOGFONT;
         }

        
        /// <summary>
        /// Packs r into bits 0–7, g into bits 8–15 and b into bits 16–23, leaving the top byte
        /// zero; for example r=255, g=128, b=0 gives 0x000080FF.
        /// </summary>
        internal static UInt32 RGB( byte r, byte g, byte b)
        {
            	UInt32 c;
	              c = ((UInt32) b << 16);
		      c = c | ((UInt32) g << 8);
		      c = c | (UInt32) r;
		return c;
        }
        /// <summary>
        /// Forces the class constructors of the System and Types units to run first, so their setup
        /// is in place before any wrapper here executes.
        /// </summary>
        static Windows() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            dummy();
        }
        /// <summary>
        /// Empty method; the static constructor calls it.
        /// </summary>
        internal static void dummy() {
        }
    }
}
