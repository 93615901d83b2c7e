namespace FennoLia.Units
{
    /// <summary>The rotated-label unit: the edition notice its setters raise.</summary>
    [Borland.Delphi.TUnitName("FennoLia")]
    public sealed class FennoLia
    {
        /// <summary>The edition notice, from the unit that holds the message tables.</summary>
        internal static string GetLightEdMsg(string RName) => ZenlaVex.Units.ZenlaVex.GetLightEdMsg(RName);
    }
}
