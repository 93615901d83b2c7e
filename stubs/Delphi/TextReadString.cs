// Stands for Pascal's Read(f, s) of a string from a text file.
using System.Text;

namespace Borland.Delphi
{
    public partial class Text
    {
        /// <summary>Reads the characters up to the end of the current line, leaving the line end unread.</summary>
        public string ReadWideString()
        {
            if (!CanRead()) return "";
            StringBuilder sb = new StringBuilder();
            while (!Eoln()) sb.Append((char)FReader.Read());
            return sb.ToString();
        }
    }
}
