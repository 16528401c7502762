using System;
using System.Windows.Media;
using Cognex.Designer.IDE.Documents;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.MainMenu
{
    /// <summary>
    /// Action which allows to show content in main window
    /// </summary>
    public class ShowContentAction : UserActionBase
    {
        private readonly string contentViewID;

        /// <summary>
        /// An action that shows the tool window registered under <paramref name="contentViewID"/>.
        /// </summary>
        public ShowContentAction(string contentViewID, ImageSource icon)
        {
            this.contentViewID = contentViewID;
            Icon = icon;
        }

        #region UserActionBase overrides

        /// <summary>
        /// Shows content in the designer main window
        /// </summary>
        protected override void ExecuteAction()
        {
            // The stored view ID is passed as it stands to the document manager, which opens the
            // matching tool window.
            Locator.Current.GetInstance<IDocumentManager>().ShowToolWindow(this.contentViewID);
        }

        #endregion
    }
}
