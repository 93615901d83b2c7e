// Stand-in for the Delphi System unit's CompareStr (Borland.Delphi.Units.System): the SysUtils one.
namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        public static int CompareStr(string S1, string S2) => Borland.Vcl.Units.SysUtils.CompareStr(S1, S2);
    }
}
