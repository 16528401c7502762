/*
 * Shows a dialog's help topic using a static help source, which supplies the help file path and
 * resolves topic names. One hidden form, created on the first call, is the parent window for every
 * help call.
 */
namespace Cognex.InSight.Controls.UI
{
    using System.Windows.Forms;
    using Cognex.InSight.Controls.UI.Behavior;

    public static class DialogHelpProvider
    {
        public static IApplicationHelpSource HelpSource
        {
            get; set;
        }

        private static Form sHelpForm;

        public static void ShowHelp(HelpEventArgs hlpevent, string topic)
        {
            ShowHelp(hlpevent, topic, false);
        }

        public static void ShowHelp(HelpEventArgs hlpevent, string topic, bool forceEnglish)
        {
            if (sHelpForm == null)
            {
                sHelpForm = new Form();
                sHelpForm.CreateControl();
            }

            // Without a help source no help is shown and the event is left unhandled, though the
            // parent form has already been created.
            if (HelpSource == null)
            {
                return;
            }

            string helpPath = HelpSource.GetHelpFilePath(forceEnglish) ?? string.Empty;
            topic = HelpSource.ResolveTopic(topic);
            Help.ShowHelp(sHelpForm, helpPath, HelpNavigator.Topic, topic);
            if (hlpevent != null)
            {
                hlpevent.Handled = true;
            }
        }
    }
}
