// Stand-in for the VCL Printers unit: there is no printer here, so Printer() is one TPrinter whose
// canvas is a page bitmap of its own (nothing is ever sent to a device). Windows.GetDeviceCaps answers the printer's
// resolution (LOGPIXELSX/Y) and SetTextAlign keeps TextOut's point as the text's top left.
using System.ComponentModel;

namespace Borland.Vcl
{
    public partial class TPrinter : Component
    {
        private readonly TBitmap FPage = new TBitmap();

        /// <summary>The printer's resolution in dots per inch.</summary>
        internal const int PixelsPerInch = 600;

        public TCanvas Canvas => FPage.Canvas;

        /// <summary>The device-context handle of the printer: its canvas's handle.</summary>
        public uint Handle => FPage.Canvas.Handle;
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Printers
    {
        private static readonly TPrinter FPrinter = new TPrinter();

        /// <summary>The one printer (a stand-in: nothing is printed).</summary>
        public static TPrinter Printer() => FPrinter;
    }

    internal sealed partial class Windows
    {
        /// <summary>Device capability Index of a device context: LOGPIXELSX (88) / LOGPIXELSY (90), the printer's or 96; else 0.</summary>
        internal static int GetDeviceCaps([HDC] uint DC, int Index)
        {
            if (Index != 88 && Index != 90) return 0;
            return DC == Printers.Printer().Handle ? TPrinter.PixelsPerInch : 96;
        }

        /// <summary>Text alignment flags of a device context: TextOut here always draws from the top left (TA_LEFT|TA_TOP = 0).</summary>
        internal static uint SetTextAlign([HDC] uint DC, uint Flags) => 0;
    }
}
