using System;
using Cognex.Designer.IDE.Documents;

namespace Cognex.Designer.IDE.MainMenu
{
    /// <summary>
    /// Action which allows to show content in main window
    /// </summary>
    public class ShowContentAction : UserActionBase
    {
        private readonly string contentViewID;

        #region UserActionBase overrides

        /// <summary>
        /// Shows content in the designer main window
        /// </summary>
        protected override void ExecuteAction()
        {
            // The stored view ID is passed as it stands to the document manager, which opens the
            // matching tool window.
            DocumentManager.ShowToolWindow(this.contentViewID);
        }

        #endregion
    }
}
