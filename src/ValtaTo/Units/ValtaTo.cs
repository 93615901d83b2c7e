namespace ValtaTo.Units
{
    /// <summary>The fast Fourier transform unit.</summary>
    [Borland.Delphi.TUnitName("ValtaTo")]
    public sealed partial class ValtaTo
    {
        /// <summary>This unit holds no notice tables; the vector unit's notice is the same one.</summary>
        internal static string GetLightEdMsg(string RName) => global::ZenlaVex.Units.ZenlaVex.GetLightEdMsg(RName);
    }
}
