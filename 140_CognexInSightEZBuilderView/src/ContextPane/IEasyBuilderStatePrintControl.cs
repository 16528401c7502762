namespace Cognex.InSight.EZBuilderView.ContextPane
{
    // Defines the state print control interface for the easy builder.
    public interface IEasyBuilderStatePrintControl
    {
        /// <summary>
        /// Print entry points for state controls that support printing.
        /// </summary>
        void ShowPageSetupDialog();
        void ShowPrintPreviewDialog();
        void ShowPrintDialog();
    }
}
