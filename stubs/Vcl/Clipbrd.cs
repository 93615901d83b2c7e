// Stand-in for the VCL Clipbrd unit: the clipboard (a process-local TClipboard), copying a
// picture onto it and which formats it holds (text, once text was put on it).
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

        /// <summary>True for CF_TEXT while the clipboard holds text.</summary>
        public bool HasFormat(ushort Format) => Format == Units.Windows.CF_TEXT && !string.IsNullOrEmpty(AsText);
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class Clipbrd
    {
        private static readonly TClipboard FClipboard = new TClipboard();

        /// <summary>The application's clipboard.</summary>
        public static TClipboard Clipboard() => FClipboard;
    }
}
