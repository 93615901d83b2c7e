// Stand-in for the Delphi runtime's TDateTime (Borland.Delphi): a day count from 30 Dec 1899 held as a
// double, the time of day in its fraction.
using System;

namespace Borland.Delphi
{
    /// <summary>Days since 30 Dec 1899; the fraction is the time of day (for negative values its size).</summary>
    public partial struct TDateTime
    {
        private readonly double FValue;

        public TDateTime(double Value) { FValue = Value; }

        public static explicit operator double(TDateTime D) => D.FValue;
        public static explicit operator TDateTime(double V) => new TDateTime(V);
        public static bool operator <(TDateTime A, TDateTime B) => A.FValue < B.FValue;
        // C# allows < only beside > (MideVio.FormatDateTimeGARLETOR compares with <).
        public static bool operator >(TDateTime A, TDateTime B) => A.FValue > B.FValue;
        public override string ToString() => FValue.ToString(System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>The calendar date and time: the whole part counts days, the fraction's size is the time of day.</summary>
        internal DateTime ToDateTime()
        {
            double day = Math.Truncate(FValue);
            return new DateTime(1899, 12, 30).AddDays(day).AddMilliseconds(Math.Round(Math.Abs(FValue - day) * 86400000.0));
        }
    }
}
