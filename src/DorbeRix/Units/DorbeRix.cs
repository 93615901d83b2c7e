using Borland.Vcl;

namespace DorbeRix
{
    public enum TColScaleOrientation { csoHorizontal, csoVertical }

    /// <summary>The mouse moved over the colour scale: whether it is inside the band and the scale value under it.</summary>
    public delegate void TMouseMoveInColorScaleEvent(object Sender, bool InScale, TShiftState Shift, double RMousePos);
}

namespace DorbeRix.Units
{
    /// <summary>The colour-scale unit: its edition notice and its designer registration.</summary>
    [Borland.Delphi.TUnitName("DorbeRix")]
    public sealed class DorbeRix
    {
        /// <summary>The edition notice, from the unit of this part that holds the message tables.</summary>
        internal static string GetLightEdMsg(string RName) => CyvaLia.Units.CyvaLia.GetLightEdMsg(RName);

        /// <summary>Places TColorScale on the "SDL" page of the designer component palette.</summary>
        public static void Register()
        {
            Borland.Vcl.Units.Classes.RegisterComponents("SDL", new Borland.Delphi._TClass[] { typeof(TColorScale) });
        }
    }
}
