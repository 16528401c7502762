namespace Cognex.Designer.HMI.IDE.Actions
{
    using System.Windows;
    using Cognex.Designer.HMI;
    using Cognex.Designer.HMI.Controls.Internal;
    using Cognex.Designer.HMI.IDE.Editors;
    using Cognex.Designer.HMI.Internal;
    using Cognex.Designer.HMI.IDE;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Explorer;

    /// <summary>
    /// This class defines all public pages commands
    /// </summary>
    internal sealed class Pages
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Pages"/> class.
        /// </summary>
        private Pages()
        {
        }

        /// <summary>
        /// Invoke dialog to edit properties of a page
        /// </summary>
        /// <param name="page">Page object</param>
        public static void EditPage(Page page)
        {
            PageProperties dialog = new PageProperties();
            dialog.SelectedPage = page;
            // Owning the dialog to the main window keeps it on top and lets it centre on that
            // window.
            dialog.Owner = DocumentManager.GetMainWindow();
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // ShowDialog blocks until the dialog closes; its result is ignored, so how changes are
            // applied depends on the dialog itself.
            dialog.ShowDialog();
        }
    }
}
