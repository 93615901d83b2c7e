namespace CytaRa.Units
{
    /// <summary>
    /// The second maths unit: the edition notice, the great-circle distance and (in
    /// CytaRa.MultiLinReg.cs) the least-squares regression through a singular value decomposition.
    /// </summary>
    [Borland.Delphi.TUnitName("CytaRa")]
    public sealed partial class CytaRa
    {
        /// <summary>This unit holds no notice tables; the vector unit's notice is the same one.</summary>
        internal static string GetLightEdMsg(string RName) => global::ZenlaVex.Units.ZenlaVex.GetLightEdMsg(RName);

        /// <summary>
        /// Distance along the great circle between two points on a sphere of the given radius;
        /// latitudes and longitudes in degrees, the result in the unit of the radius.
        /// </summary>
        public static double SphereGreatCircleDist(double Radius, double Lat1, double Lon1, double Lat2, double Lon2)
        {
            double f = System.Math.PI / 180.0;
            double sLat = System.Math.Sin((Lat2 - Lat1) * f / 2.0);
            double sLon = System.Math.Sin((Lon2 - Lon1) * f / 2.0);
            double h = sLat * sLat + System.Math.Cos(Lat1 * f) * System.Math.Cos(Lat2 * f) * sLon * sLon;
            return 2.0 * Radius * System.Math.Asin(System.Math.Min(1.0, System.Math.Sqrt(h)));
        }
    }
}
