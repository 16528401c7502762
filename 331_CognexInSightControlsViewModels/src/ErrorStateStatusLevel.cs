namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>
    /// View model error state status level for displaying corresponding error views.
    /// </summary>
    public enum ErrorStateStatusLevel
    {
        /// <summary>
        /// Indicates the view should display an error icon.
        /// </summary>
        Error,

        /// <summary>
        /// Indicates the view should display a warning icon.
        /// </summary>
        Warning,

        /// <summary>
        /// Indicates the view should display an information icon.
        /// </summary>
        Info
    }
}
