namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Represents the UI for the link active cells dialog.
    /// </summary>
    public interface IActiveCellsView
    {
        /// <summary>
        /// Gets or sets the Active Cell Limit for this Link Job Changer Tool.
        /// </summary>
        int ActiveCellsLimit { get; set; }

        /// <summary>
        /// Gets or sets the minimum valid value for the Active Cell Limit.
        /// </summary>
        int Min { get;  set; }

        /// <summary>
        /// Gets or sets the maximum valid value for the Active Cell Limit.
        /// </summary>
        int Max { get; set; }

        /// <summary>
        /// Gets or sets the Cognex InSight Sensor the dialog is currently linked too.
        /// </summary>
        Cognex.InSight.SolmetorInSight InSight { get; set; }

        /// <summary>
        /// Gets a string explanation of what the Active Cells Limit is in relation to
        /// the set hardware.
        /// </summary>
        string ActiveCellsLimitError { get; }
    }
}
