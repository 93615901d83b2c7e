namespace BelsaRel.Units
{
    /// <summary>The base unit of all parts.</summary>
    [Borland.Delphi.TUnitName("BelsaRel")]
    public sealed partial class BelsaRel
    {
        /// <summary>Counts the passes of long computations (a progress indicator).</summary>
        public static int ProcStat;
    }
}

namespace BelsaRel
{
    /// <summary>
    /// Raised for every exchange a sort makes. ExchgWhat: 0 vector elements, 1 columns, 2 rows;
    /// first..last is the range of the other dimension that was exchanged.
    /// </summary>
    public delegate void TSortExchgEvent(object Sender, byte ExchgWhat, int index1, int index2, int first, int last);

    /// <summary>Reports the progress of a long task in percent.</summary>
    public delegate void TOnPercentDoneEvent(object Sender, int PercentDone);

    /// <summary>Reports the progress of a long task: the step reached and the percentage done.</summary>
    public delegate void TFeedbackProc(object Sender, int Step, double PercentDone);
}
