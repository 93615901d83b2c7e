using Borland.Vcl;

namespace BelsaRel
{
    /// <summary>
    /// The side of a scale's rectangle its axis line lies on; ticks and labels go from it into the
    /// rectangle. stTop: the axis at MarginTop, labels below it (a scale under a chart or colour
    /// band); stBottom: at Height - MarginBottom - 1, labels above; stLeft: at MarginLeft, labels to
    /// the right; stRight: at Width - MarginRight - 1, labels to the left. The stLinear names are the
    /// gauge's spellings. A chart's scale properties hold the side of the chart instead (their
    /// HorizontalVertical types until it is set).
    /// </summary>
    public enum TScaleType
    {
        stTop, stBottom, stLeft, stRight, stLinHorizontalVertical, stLogHorizontalVertical,
        stLinearHorizontalBottom = stBottom, stLinearVerticalRight = stRight, stLinearVerticalLeft = stLeft
    }

    /// <summary>
    /// What a scale's labels show: a number (FT_Float), a number with a power of ten that is a
    /// multiple of three (FT_Eng), a date/time (FT_DT, a TDateTime day count) or a time of seconds (FT_Time).
    /// </summary>
    public enum TFigType { FT_Float, FT_Eng, FT_DT, FT_Time }

    /// <summary>The time label layouts, in the order of MideVio.MakeTimeStr's format codes 0..5.</summary>
    public enum TTimeFormat { TF_HMSMsec, TF_HMS, TF_HhM, TF_HhMS, TF_HM, TF_AmPm }

    /// <summary>The year in a date label: none, two digits, four digits.</summary>
    public enum TYearLength { YearShort, YearMedium, YearLong, YL4Dig = YearLong }

    public enum TDateOrder { DateDMY, DateMDY, DateYMD, DO_DMY = DateDMY }

    /// <summary>Whether a time label at midnight shows the date instead (DFT_DDMMYY) or not.</summary>
    public enum TDateForTime { DFT_None, DFT_DDMMYY }

    /// <summary>How a scale writes date and time labels; each change raises OnChange.</summary>
    public partial class TDTLabel : TPersistent
    {
        private TTimeFormat FTimeFormat = TTimeFormat.TF_HMS;
        private char FDateSeparator = '-', FTimeSeparator = ':';
        private TYearLength FYearLength = TYearLength.YearLong;
        private bool FMonthName = true;
        private TDateForTime FDateForTime = TDateForTime.DFT_None;
        private TDateOrder FDateOrder = TDateOrder.DateDMY;

        public TNotifyEvent OnChange { get; set; }

        public TTimeFormat TimeFormat { get { return FTimeFormat; } set { FTimeFormat = value; Changed(); } }
        public char DateSeparator { get { return FDateSeparator; } set { FDateSeparator = value; Changed(); } }
        public char TimeSeparator { get { return FTimeSeparator; } set { FTimeSeparator = value; Changed(); } }
        public TYearLength YearLength { get { return FYearLength; } set { FYearLength = value; Changed(); } }
        public bool MonthName { get { return FMonthName; } set { FMonthName = value; Changed(); } }
        public TDateForTime DateForTime { get { return FDateForTime; } set { FDateForTime = value; Changed(); } }
        public TDateOrder DateOrder { get { return FDateOrder; } set { FDateOrder = value; Changed(); } }

        private void Changed() => OnChange?.Invoke(this);

        public void Free() { }
    }
}
