namespace Cognex.Designer.HMI.IDE.Actions.Internal
{
    using System;
    using Cognex.Designer.HMI.IDE.DocumentEditors;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.MainMenu;

    /// <summary>
    /// Class UIAction. Base class for actions available while a UI editor is the current document.
    /// </summary>
    internal class UIAction : UserActionBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UIAction"/> class.
        /// </summary>
        public UIAction()
        {
            // The handler is never removed, so the document manager keeps every action alive for
            // as long as it exists.
            DocumentManager.Instance.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnPropertyChanged);
            // The state is set right away so the action is correct before the first
            // CurrentDocument change arrives.
            this.OnDocumentChanged(DocumentManager.Instance.CurrentDocument);
        }

        /// <summary>
        /// Executes the action.
        /// </summary>
        protected override void ExecuteAction()
        {
            // preExecute is never assigned in this class, so executing does nothing unless it is
            // set.
            if (this.preExecute == null)
            {
                return;
            }

            this.preExecute();
        }

        /// <summary>
        /// Updates the state if the action.
        /// </summary>
        protected void UpdateState()
        {
        }

        /// <summary>
        /// Determines if an action is visible.
        /// </summary>
        /// <returns>True if visible. False if not.</returns>
        protected virtual bool GetIsVisible()
        {
            return true;
        }

        /// <summary>
        /// Determines if the action is enabled.
        /// </summary>
        /// <returns>True if enabled. False if not.</returns>
        protected virtual bool GetIsEnabled()
        {
            return true;
        }

        /// <summary>
        /// Called when a property of the document manager changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only CurrentDocument changes re-evaluate state; other property changes are ignored.
            if (e.PropertyName.Equals("CurrentDocument"))
            {
                this.OnDocumentChanged(DocumentManager.Instance.CurrentDocument);
            }
        }

        /// <summary>
        /// Called when [document changed].
        /// </summary>
        /// <param name="document">The document.</param>
        private void OnDocumentChanged(DocumentEditor document)
        {
            UIEditor uiEditor = document as UIEditor;
            // The overrides are consulted only when a UIEditor is current; any other or null
            // document hides and disables the action.
            this.IsVisible = uiEditor != null && this.GetIsVisible();
            this.IsEnabled = uiEditor != null && this.GetIsEnabled();
        }

        private System.Action preExecute;
    }
}
