// Stand-in for the VCL clipboard class (Clipbrd unit): here a process-local holder of text.
namespace Borland.Vcl
{
    public partial class TClipboard
    {
        /// <summary>The text the clipboard holds.</summary>
        public string AsText { get; set; } = "";
    }
}
