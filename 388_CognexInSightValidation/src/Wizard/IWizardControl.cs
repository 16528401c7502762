namespace Cognex.InSight.Validation.Wizard
{
    /// <summary>
    /// Interface that all wizard control must implement.
    /// </summary>
    internal interface IWizardControl
    {
        /// <summary>
        /// Exposes the visible property for showing and hiding the controls.
        /// </summary>
        /// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
        bool Visible { get; set; }

        /// <summary>
        /// Raises an event to tell the main Wizard form to "BeginEdit", i.e.
        /// disable the Start and Cancel buttons until the editing session is over,
        /// e.g. the user has either hit the Next or Previous button.
        /// </summary>
        void BeginEdit();

        /// <summary>
        /// Raises an event to tell the main Wizard form to "EndEdit", i.e.
        /// enable the Start and Cancel buttons until the control is in the
        /// edit mode.
        /// </summary>
        void EndEdit();

        /// <summary>
        /// Gets the title string.
        /// </summary>
        /// <param name="variant">The variant.</param>
        /// <returns>The title string.</returns>
        string GetTitleString(string variant);

        /// <summary>
        /// Gets the help string.
        /// </summary>
        /// <returns>The help string.</returns>
        string GetHelpString();
    }
}
