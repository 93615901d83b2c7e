namespace GalmeTro.Units
{
    /// <summary>The self-organising map unit.</summary>
    [Borland.Delphi.TUnitName("GalmeTro")]
    public sealed partial class GalmeTro
    {
        /// <summary>This unit holds no notice tables; the vector unit's notice is the same one.</summary>
        internal static string GetLightEdMsg(string RName) => global::ZenlaVex.Units.ZenlaVex.GetLightEdMsg(RName);
    }
}
