// Stand-in for the Delphi System unit's Str of a Word (Borland.Delphi.Units.System).
namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        /// <summary>Str(W): the number in decimal, no padding.</summary>
        public static string Str(ushort W) => W.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
    }
}
