namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// This static helper class is used to configure how DetailedResultsViewControl behaves.
    /// </summary>
    public static class DetailedResultsViewControlSettings
    {
        /// <summary>
        /// Enable or disable ContextView catchpoint for performance optimization.
        /// </summary>
        public static bool OptimizeResultsViewDependencies
        {
            // There is no backing field here, so reading returns whatever
            // DetailedResultsViewControl currently holds, including changes made on it directly.
            get { return DetailedResultsViewControl.OptimizeResultsViewDependencies; }
            // The value is stored on the static DetailedResultsViewControl member, so it applies
            // to every results view in the process, not one instance.
            set { DetailedResultsViewControl.OptimizeResultsViewDependencies = value; }
        }

        /// <summary>
        /// Enables single click actions on detailed results
        /// </summary>
        public static bool SingleClickActionEnabled
        {
            get { return DetailedResultsViewControl.SingleClickActionEnabled; }
            set { DetailedResultsViewControl.SingleClickActionEnabled = value; }
        }

        /// <summary>
        /// Controls if the spreadsheet tools listed below the measurements are enabled.
        /// </summary>
        public static bool GotoSpreadsheetEnabled
        {
            get { return DetailedResultsViewControl.GotoSpreadsheetEnabled; }
            set { DetailedResultsViewControl.GotoSpreadsheetEnabled = value; }
        }
    }
}
