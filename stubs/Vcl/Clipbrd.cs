// Stand-in for the VCL Clipbrd unit: the clipboard (a process-local TClipboard) and copying a
// picture onto it.
namespace Borland.Vcl
{
    public partial class TClipboard
    {
        /// <summary>The picture the clipboard holds, or null.</summary>
        internal TBitmap Bitmap;

        /// <summary>Puts a copy of the bitmap Source on the clipboard.</summary>
        public void Assign(TPersistent Source)
        {
            Bitmap = new TBitmap();
            Bitmap.Assign(Source);
        }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Clipbrd
    {
        private static readonly TClipboard FClipboard = new TClipboard();

        public static TClipboard Clipboard() => FClipboard;
    }
}
