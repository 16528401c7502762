namespace Cognex.InSight.Validation.BatchRun
{
    /// <summary>
    /// The file format of a batch run's report; the order is that of the dialog's format list.
    /// </summary>
    public enum BatchRunReportFormat
    {
        PlainText,
        XML,
        HTML
    }
}
