/*
 * Shared constants and static tables for this partial class: limits on calibration data, zoom
 * stack depth, map margins, magnification range and map size, plus scale names and country data.
 * The arrays other than LMTypeNames have no initializer, so they stay null until assigned.
 */
using Borland.Delphi;
using Borland.Vcl;

namespace EvviTix.Units
{
    public sealed partial class EvviTix
    {
        public const byte MAXCALPOINTS = 10;

        public const byte MAXCALLINES = 25;

        public const byte MAXCALQUADS = 200;

        public const byte MAXGMZOOMSTACK = 16;

        public const byte MapLRMargin = 30;

        public const byte MapTBMargin = 30;

        public const string GARLETORVersionInfo = "geomap_r970_lighted";

        public const bool IsLightEd = true;

        /// <summary>
        /// Together with MAXMAGNIFY this sets a magnification range from half to double size.
        /// </summary>
        public const double MINMAGNIFY = 0.5D;

        public const double MAXMAGNIFY = 2.0D;

        public const uint MAXMAPSIZE = 3000000U;

        public const ushort release = 970;

        /// <summary>
        /// Holds five names: index 0 is the unknown scale, and indices 1 to 4 name fixed scales.
        /// </summary>
        public static string[] LMTypeNames = new string[5] { "Unknown Scale", "1:218K Scale", "1:166K Scale", "1:250K Scale", "1:500K Scale" };

        public const byte NUMCOUNTRYDT = 231;

        public static TCountryData[] CountryData;

        internal static byte[,] CTDcd;

        internal static byte[] LEMsg1;

        internal static byte[] LEMsg2;
    }
}
