// The help menu of the edit controls and windows (their Help button): the control's own help topic, the help file's
// contents, index and search, and the helper that opens a help file (found under %VPRO_ROOT%\Doc\<culture>, or
// \Doc\en) at a topic or keyword. No part held it: written from its callers (240, 222, 121, 186, 113, 095, 290).
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro.Implementation.Internal
{
    public class CogBrowsigator
    {
        public delegate void ShowHelpDelegate(Control owner, string helpFileName, string keyWord);

        private const string DefaultHelpFile = "VisionPro.Documentation.chm";
        private readonly string mControlName;
        private readonly ShowHelpDelegate mShowHelp;
        private readonly Control mOwner;
        private string mHelpFileName;
        private string mKeyWord;

        public CogBrowsigator(string controlName, string text, ShowHelpDelegate showHelp, Control owner)
        {
            mControlName = controlName;
            mShowHelp = showHelp ?? new ShowHelpDelegate(ShowHelpHelper);
            mOwner = owner;
            ContextMenu = new ContextMenu(new MenuItem[]
            {
                new MenuItem(string.IsNullOrEmpty(text) ? controlName : text, new EventHandler(Topic_Click)),
                new MenuItem("-"),
                new MenuItem("Contents", delegate { ShowHelpFile(mOwner, mHelpFileName, HelpNavigator.TableOfContents, null); }),
                new MenuItem("Index", delegate { ShowHelpFile(mOwner, mHelpFileName, HelpNavigator.Index, null); }),
                new MenuItem("Search", delegate { ShowHelpFile(mOwner, mHelpFileName, HelpNavigator.Find, ""); })
            });
        }

        /// <summary>The menu of help entries.</summary>
        public ContextMenu ContextMenu { get; private set; }

        private void Topic_Click(object sender, EventArgs e)
        {
            mShowHelp(mOwner, mHelpFileName, mKeyWord ?? mControlName);
        }

        /// <summary>Shows the help menu of a control under the point (making it on first use).</summary>
        public static void ShowMenuHelper(Control owner, ref CogBrowsigator browsigator, Point point, string controlName,
            string text, string helpFileName, string keyWord)
        {
            if (browsigator == null)
                browsigator = new CogBrowsigator(controlName, text, new ShowHelpDelegate(ShowHelpHelper), owner);
            browsigator.mHelpFileName = helpFileName;
            browsigator.mKeyWord = keyWord;
            if (owner != null)
                browsigator.ContextMenu.Show(owner, point);
            else
                ShowHelpHelper(null, helpFileName, keyWord ?? controlName);
        }

        /// <summary>
        /// Opens the help file at the topic (a keyword that is a page path, like "/html/x.htm" or "a.html") or at the
        /// keyword in its index (a number is a help context id); tells the user when the help file is not installed.
        /// </summary>
        public static void ShowHelpHelper(Control owner, string helpFileName, string keyWord)
        {
            bool isTopic = keyWord != null && (keyWord.StartsWith("/") || keyWord.EndsWith(".htm", StringComparison.OrdinalIgnoreCase) || keyWord.EndsWith(".html", StringComparison.OrdinalIgnoreCase));
            int contextId;
            if (string.IsNullOrEmpty(keyWord))
                ShowHelpFile(owner, helpFileName, HelpNavigator.TableOfContents, null);
            else if (int.TryParse(keyWord, out contextId))
                ShowHelpFile(owner, helpFileName, HelpNavigator.TopicId, keyWord);
            else
                ShowHelpFile(owner, helpFileName, isTopic ? HelpNavigator.Topic : HelpNavigator.KeywordIndex, keyWord);
        }

        private static void ShowHelpFile(Control owner, string helpFileName, HelpNavigator navigator, object parameter)
        {
            string file = FindHelpFile(string.IsNullOrEmpty(helpFileName) ? DefaultHelpFile : helpFileName);
            if (file == null)
            {
                MessageBox.Show(CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkShowHlpGiveUp"),
                    CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkShowHlpUnableDsp"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (parameter == null)
                Help.ShowHelp(owner, file, navigator);
            else
                Help.ShowHelp(owner, file, navigator, parameter);
        }

        private static string FindHelpFile(string helpFileName)
        {
            if (File.Exists(helpFileName))
                return Path.GetFullPath(helpFileName);
            string root = Environment.GetEnvironmentVariable("VPRO_ROOT");
            if (root == null)
                return null;
            foreach (string culture in new string[] { Thread.CurrentThread.CurrentUICulture.Name, "en" })
            {
                string file = Path.Combine(Path.Combine(Path.Combine(root, "Doc"), culture), helpFileName);
                if (File.Exists(file))
                    return file;
            }
            return null;
        }
    }
}
