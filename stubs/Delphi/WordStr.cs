// Stand-in for the Delphi System unit's Str of a Word (Borland.Delphi.Units.System), under its scrambled name.
namespace Borland.Delphi.Units
{
    public sealed partial class System
    {
        /// <summary>Str(W): the number in decimal, no padding.</summary>
        public static string __n5cf7c42942f46567e0dede03(ushort W) => W.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
    }
}
