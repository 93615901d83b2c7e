// Stand-in for the constants of the Delphi Math unit.
namespace Borland.Vcl.Units
{
    public sealed partial class Math
    {
        public const double MaxDouble = double.MaxValue;
    }
}
