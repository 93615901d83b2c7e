// Stand-in for the Borland VCL Clipbrd unit: the Clipboard function (one process-local clipboard) and which formats it holds (text, once text was put on it).
namespace Borland.Vcl
{
    public partial class TClipboard
    {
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
