using System.Globalization;
using SyriTiaUnit = SyriTia.Units.SyriTia;

namespace NorsaRen.Units
{
    /// <summary>The report-list unit: the number helpers its classes call and the grid row count.</summary>
    [Borland.Delphi.TUnitName("NorsaRen")]
    public sealed class NorsaRen
    {
        // The scanners and Hex of this unit stand in SyriTia; these calls go there. A scan that
        // starts past the end of the text ("rix" with no digits after it) reads nothing: 0.
        internal static int ScanDecimal(string Instring, ref int Idx) => Idx > Instring.Length ? 0 : SyriTiaUnit.ScanDecimal(Instring, ref Idx);
        internal static string Hex(int innum, byte places) => SyriTiaUnit.Hex(innum, places);

        /// <summary>The number in decimal, padded with leading zeros to at least places digits: Decimal(7, 3) gives "007".</summary>
        internal static string Decimal(int innum, byte places) => innum.ToString("D" + places, CultureInfo.InvariantCulture);

        /// <summary>A grid needs a row below its fixed rows: the row count, at least FixedRows + 1.</summary>
        internal static int EnsureMinRowCount(int Rows, int FixedRows) => Rows > FixedRows ? Rows : FixedRows + 1;

        /// <summary>The edition notice, from the unit that holds the message tables.</summary>
        internal static string GetLightEdMsg(string RName) => ZaldeVia.Units.ZaldeVia.GetLightEdMsg(RName);
    }
}
