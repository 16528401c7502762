// The web page commands that the page browser and the explorer's page node call (no part holds them; part 180's
// Pages is the same command for the HMI pages).
namespace Cognex.Designer.WebHMI.IDE.Actions
{
    using System.Windows;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.WebHMI.Controls;
    using Cognex.Designer.WebHMI.IDE.Editors;

    internal static class WebPages
    {
        /// <summary>
        /// Shows the page properties dialog over the main window; the dialog writes its changes to the page.
        /// </summary>
        public static void EditPage(WebPage page)
        {
            var dialog = new PageProperties
            {
                SelectedPage = page,
                Owner = DocumentManager.GetMainWindow(),
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            dialog.ShowDialog();
        }
    }
}
