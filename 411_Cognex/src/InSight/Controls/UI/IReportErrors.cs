namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Implemented by elements that can report their errors to an error reporter.
    /// </summary>
    public interface IReportErrors
    {
        /// <summary>
        /// Adds this element's errors to the reporter.
        /// </summary>
        void ReportErrors(ErrorReporter reporter);
    }
}
