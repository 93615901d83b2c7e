namespace BelsaRel.Units
{
    /// <summary>The base unit of all parts.</summary>
    [Borland.Delphi.TUnitName("BelsaRel")]
    public sealed partial class BelsaRel
    {
    }
}

namespace BelsaRel
{
    /// <summary>
    /// Raised for every exchange a sort makes. ExchgWhat: 0 vector elements, 1 columns, 2 rows;
    /// first..last is the range of the other dimension that was exchanged.
    /// </summary>
    public delegate void TSortExchgEvent(object Sender, byte ExchgWhat, int index1, int index2, int first, int last);
}
