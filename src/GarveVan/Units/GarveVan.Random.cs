namespace GarveVan.Units
{
    public sealed partial class GarveVan
    {
        /// <summary>A random number, uniform in [0, 1) (the System unit's generator).</summary>
        public static double GRandom() => Borland.Delphi.Units.System.Random();
    }
}
