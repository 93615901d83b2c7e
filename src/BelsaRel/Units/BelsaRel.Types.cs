namespace BelsaRel
{
    /// <summary>
    /// The decimal separator a number may use: the system's DecimalSeparator, '.', ',' or either
    /// of the two.
    /// </summary>
    public enum TDecPSep { tpsNone, tpsPoint, tpsComma, tpsEither }

    public enum TOrientation { orVertical, orHorizontal }
}
