using Borland.Vcl;
using Unit = EvviTix.Units.EvviTix;

namespace EvviTix
{
    /// <summary>
    /// A store of landmark symbols, numbered from 1, read from the symbols block of an XML file:
    /// &lt;sdlcsuitesymbols id="..."&gt;, one &lt;symbol name="..." category="..." kind="..."
    /// size="..." fgcolor="..." bgcolor="..." transparent="..." direction="..." length="..."/&gt; a
    /// symbol (absent attributes as in DefaultSymbolRecord), &lt;/sdlcsuitesymbols&gt;.
    /// </summary>
    public partial class TSymbolRepository
    {
        internal int FNEntries;
        internal int FNEntriesBak;
        internal TSymbol[] FSymbols;
        internal TSymbol[] FSymbolsBak;
        private bool Disposed_;

        /// <summary>Replaces the symbol at position ix (1..NumEntries); other positions are ignored.</summary>
        internal void SetValues(int ix, TSymbol Value)
        {
            if (ix > 0 && ix <= FNEntries)
            {
                Value.CopyArrays();
                FSymbols[ix - 1] = Value;
            }
        }

        /// <summary>
        /// Reads the symbols of the block with id DataID (any block when DataID is empty) in place
        /// of those held; when no such block is found, the symbols held stay and the result is false.
        /// </summary>
        public bool ReadFromOpenXMLFile(ref Borland.Delphi.Text InFile, string DataID)
        {
            string attrib = "", contents = "";
            FNEntriesBak = FNEntries;
            FSymbolsBak = (TSymbol[])FSymbols.Clone();
            if (Unit.FindBlockHeader(InFile, TGeoXmlTag.xmlSymbolBegin, DataID) == null)
                return false;
            FNEntries = 0;
            TGeoXmlTag tag;
            while ((tag = (TGeoXmlTag)SDL_streams.Units.SDL_streams.ReadNextTagInTextFile(InFile, Unit.xmlTagIds, ref attrib, ref contents)) == TGeoXmlTag.xmlSymbol)
            {
                TSymbol sym = Unit.DefaultSymbolRecord();
                Unit.ReadSymbolProps(attrib, ref sym.Properties);
                sym.Category = Unit.IntAttrib(attrib, "category", 0);
                byte[] name = System.Text.Encoding.Latin1.GetBytes(GARLETOR_streams.Units.GARLETOR_streams.ScanForXMLAttrib(attrib, "name"));
                sym.Name[0] = (byte)System.Math.Min(name.Length, 255);
                System.Array.Copy(name, 0, sym.Name, 1, sym.Name[0]);
                NumEntries = FNEntries + 1;
                SetValues(FNEntries, sym);
            }
            return true;
        }
    }
}
