using System.Windows.Forms;

using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls
{
    /// <summary>
    /// Provides external access to show a user help topic
    /// </summary>
    public abstract class SolmetorHelpProvider
    {
        /// <summary>
        /// Shows specifc topic for the spreadsheet application and calls a specific window 
        /// procedure if defined.
        /// </summary>
        /// <param name="hlpevent">The <see cref="HelpEventArgs"/> for the help request.</param>
        /// <param name="topic">The help topic</param>
        public static void ShowHelp(System.Windows.Forms.HelpEventArgs hlpevent, string topic)
        {
            // Same as the three-argument overload with forceEnglish false, which uses the
            // localized help.
            ShowHelp(hlpevent, topic, false);
        }

        /// <summary>
        /// Shows specifc topic for the spreadsheet application and calls a specific window 
        /// procedure if defined.  Allows forcing English language version of help. 
        /// </summary>
        /// <param name="hlpevent">The <see cref="HelpEventArgs"/> for the help request.</param>
        /// <param name="topic">The help topic</param>
        /// <param name="forceEnglish">Set TRUE to force the executing of English help version</param>
        public static void ShowHelp(System.Windows.Forms.HelpEventArgs hlpevent, string topic, bool forceEnglish)
        {
            DialogHelpProvider.ShowHelp(hlpevent, topic, forceEnglish);
        }
    }
}
