// Stand-in for more of the Delphi text files (Borland.Delphi.Text): reading one character and
// looking at the next one, -1 at the end of the file.
namespace Borland.Delphi
{
    public partial class Text
    {
        internal int ReadChar() => FReader == null ? -1 : FReader.Read();

        internal int PeekChar() => FReader == null ? -1 : FReader.Peek();
    }
}
