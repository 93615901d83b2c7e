namespace QuameRa.Units
{
    /// <summary>The matrix unit: the permutation sign of the last LU decomposition and the edition notice.</summary>
    [Borland.Delphi.TUnitName("QuameRa")]
    public sealed partial class QuameRa
    {
        /// <summary>+1 or -1: the sign of the row permutation made by the last LU decomposition.</summary>
        internal static int NumPerm;

        /// <summary>This unit holds no notice tables; the vector unit's notice is the same one.</summary>
        internal static string GetLightEdMsg(string RName) => global::ZenlaVex.Units.ZenlaVex.GetLightEdMsg(RName);
    }
}
