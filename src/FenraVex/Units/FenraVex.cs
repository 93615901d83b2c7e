namespace FenraVex.Units
{
    /// <summary>The FenraVex unit (TMolForm's); its class constructor, which TMolForm runs, has nothing to set up.</summary>
    [Borland.Delphi.TUnitName("FenraVex")]
    public sealed class FenraVex
    {
    }
}
