/*
 * Shows context help pages in an embedded browser and keeps its own back and forward history for a
 * drop-down menu. A context pane supplies the help topic, which is resolved to a file under a
 * language-specific folder and loaded. Each finished load goes through
 * helpBrowser_DocumentCompleted into AddToHistory, which reads the mGoingBack, mGoingFoward,
 * mDoingNav and mCurrentPageBad flags to decide how mBackList and mForwardList change. Those flags
 * must be set before the browser navigates, because the history update happens later in the
 * completion event. In both lists the entry at mBackList[0] is the current page and the nearest
 * forward page is the last item of mForwardList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.EZBuilderView.Resources;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.Palette
{
    public partial class EasyBuilderHelpControl : UserControl
    {
        #region Fields
        /// <summary>
        /// Address written to the browser on failures; loads of this address are never added to
        /// history.
        /// </summary>
        private readonly string BlankHelpPageUrl;
        private readonly List<HistoryElement> mBackList = new List<HistoryElement>();
        private readonly List<HistoryElement> mForwardList = new List<HistoryElement>();        
        private readonly string FailedUrlText;
        /// <summary>
        /// Wraps btnHelp and is bound to the context pane's OpenEasyBuilderHelp while a pane is
        /// attached.
        /// </summary>
        private readonly UIAction mOpenEasyBuilderHelp;
        private IContextPane mContextPane;
        /// <summary>
        /// Set when a file URL finished loading but the file is missing and the failure text was
        /// shown instead.
        /// </summary>
        private bool mCurrentPageBad;
        /// <summary>
        /// Set just before each browser step made by BrowseToHistoryElement, so that AddToHistory
        /// skips that load once, because the method updates the lists itself.
        /// </summary>
        private bool mDoingNav;
        private bool mGoingBack;
        private bool mGoingFoward;
        /// <summary>
        /// Last topic page loaded by UpdateHelpTopic; the Home button returns to it.
        /// </summary>
        private Uri mOriginalUri;        
        #endregion

        #region Constructor

        /// <summary>
        /// Picks the default help folders next to the executable, then replaces the dynamic one
        /// with the configured path, but only when that path is non-blank and the folder exists.
        /// </summary>
        static EasyBuilderHelpControl()
        {
            RootDynamicHelpDirectory = Path.Combine(Application.StartupPath, @"Documentation\Help\Content");
            // Full path next to the executable. Help.ShowHelp would resolve a relative path
            // against the current working directory.
            RootHelpDirectory = Path.Combine(Application.StartupPath, @"Documentation\Help");
            

            string easyBuilderHelpPath = Cognex.Explorer.Framework.AppConfigSettings.EasyBuilderRootDynamicHelpDirectory;
            if (!String.IsNullOrWhiteSpace(easyBuilderHelpPath) && Directory.Exists(easyBuilderHelpPath))
            {
                RootDynamicHelpDirectory = easyBuilderHelpPath;
            }
        }

        public EasyBuilderHelpControl()
        {
            InitializeComponent();
            
            btnHelpNavigate.DropDownMenu = helpMenuStrip;

            BlankHelpPageUrl = "about:blank";
            FailedUrlText = string.Format(Properties.Resources.FailedUrlText, EZBuilderView.Resources.EZBuilderView.TheRequestedHelpFileCantBeFound);
            
            mOpenEasyBuilderHelp = new UIAction(btnHelp);

            btnHelp.ButtonElement.ToolTipText = EZBuilderView.Resources.EZBuilderView.EasyBuilderHelpToolTip;
            btnHelp.Text = "EasyBuilder Help";
            btnHome.Text = "Home";
            helpBrowser.ScriptErrorsSuppressed = true;
        }
        
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            btnHelp.ButtonElement.TextElement.Visibility =
                Telerik.WinControls.ElementVisibility.Hidden;
            btnHome.ButtonElement.TextElement.Visibility =
                Telerik.WinControls.ElementVisibility.Hidden;
        }
        #endregion
        
        #region Private Properties

        public static string RootDynamicHelpDirectory { get; set; }
        public static string RootHelpDirectory { get; set; }

        /// <summary>
        /// Uses the UI language folder if it exists, else falls back to "en". For example, with
        /// culture "de" and no &lt;root&gt;\de folder the result is &lt;root&gt;\en\EasyBuilder.
        /// Only the language folder is checked, not the EasyBuilder subfolder.
        /// </summary>
        private string DynamicHelpDirectory
        {
            get
            {
                //Path: <root>/<lang>/EasyBuilder

                string cultureName = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;

                string path = Path.Combine(RootDynamicHelpDirectory, cultureName);
                if (!Directory.Exists(path))
                {
                    path = Path.Combine(RootDynamicHelpDirectory, "en");
                }
                path = Path.Combine(path, "EasyBuilder");                

                return path;
            }
        }

        #endregion

        #region Private Property : WebBrowser routers/accessories

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        private string HelpText
        {
            get { return helpBrowser.DocumentText; }
            set
            {
                // Opens a new document in place of the current one and writes the given HTML into
                // it, which is how the failure text replaces a missing page.
                HtmlDocument document = helpBrowser.Document.OpenNew(true);
                document.Write(value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        private string HelpTitle
        {
            get { return helpBrowser.DocumentTitle; }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        private Uri HelpUrl
        {
            get { return helpBrowser.Url; }
            set { helpBrowser.Url = value; }
        }

        #endregion

        #region Public Properties

        public IContextPane ContextPane
        {
            get { return mContextPane; }
            // Detaches from the previous pane before attaching the new one, so no pane keeps
            // events or bindings into this control. A non-null pane triggers an immediate topic
            // update, because topic changes made before it was set were ignored.
            set
            {
                if (mContextPane != null)
                {
                    mContextPane.StateChanged -= mContextPane_StateChanged;

                    mContextPane.OpenEasyBuilderHelp.Unbind(mOpenEasyBuilderHelp);
                }

                mContextPane = value;

                if (mContextPane != null)
                {
                    mContextPane.StateChanged += mContextPane_StateChanged;

                    mContextPane.OpenEasyBuilderHelp.Bind(mOpenEasyBuilderHelp);

                    UpdateHelpTopic();
                }
            }
        }
        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Going through the property unhooks StateChanged and unbinds the action from the
                // pane.
                ContextPane = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        private static Uri MakeUrl(string path, string helpTopic)
        {
            return new Uri(string.Format("file://{0}", Path.Combine(path, helpTopic)));
        }

        public void UpdateHelpTopic()
        {
            // The contextpane may not be set just yet when the user selects a tab.  Ignore if null, and 
            // call UpdateHelpTopic() when the contextpane is set.
            if (mContextPane == null)
                return;

            string helpTopic = mContextPane.HelpTopic;
            if (helpTopic != null)
            {
                // The element only carries the topic as its Url here; the title is filled in later
                // from the loaded document.
                var element = new HistoryElement(helpTopic, string.Empty);

                try
                {
                    Uri url = MakeUrl(DynamicHelpDirectory, element.Url);

                    //file exists, we will add that
                    if (url != this.HelpUrl && File.Exists(url.LocalPath))
                    {
                        this.HelpUrl = url;
                        mOriginalUri = url;
                    }

                    //If no file in Dynamic directory, do nothing.
                }
                catch
                {
                    // Any failure while building the URL or checking the file leaves the browser
                    // on the blank page.
                    HelpUrl = new Uri(BlankHelpPageUrl);
                }
            }
        }
        
        private void AddToHistory(string title, Uri url)
        {
            // A load started by BrowseToHistoryElement has already been recorded there; clear the
            // flag and skip it.
            if (mDoingNav)
            {
                mDoingNav = false;
                return;
            }

            // Pages without a title are listed by their file name without extension.
            if (string.IsNullOrWhiteSpace(title))
            {
                title = Path.GetFileNameWithoutExtension(url.ToString());
            }

            if (url.ToString() != BlankHelpPageUrl)
            {
                if (!mCurrentPageBad)
                {
                    var newElement = new HistoryElement(url.ToString(), title);

                    try
                    {
                        // Back step: the current page moves to the end of the forward list and the
                        // previous page becomes the head of the back list. The flag is only true
                        // when the browser could go back, so mBackList[0] exists then.
                        if (mGoingBack)
                        {
                            //if forward zero, can't go back anyways
                            mForwardList.Add(mBackList[0]);
                            mBackList.RemoveAt(0);
                        }
                        else if (mGoingFoward)
                        {
                            // Forward step: drops the nearest forward entry and records the loaded
                            // page as current.
                            mForwardList.RemoveAt(mForwardList.Count - 1);
                            mBackList.Insert(0, newElement);
                        }
                        else
                        {
                            // A fresh navigation discards forward history; the back list is capped
                            // at 1000 entries by dropping the oldest.
                            mForwardList.Clear();
                            mBackList.Insert(0, newElement);
                            if (mBackList.Count > 1000)
                                mBackList.RemoveAt(1000);
                        }
                        this.SetHistoryDropDown(mBackList, mForwardList);
                    }
                    catch (Exception)
                    {
                        //if the back/forward lists are messed up, there is a pretty good indicator that Telerik dropdown isn't set up properly.  Therefore we can clear to be safe.
                        mForwardList.Clear();
                        mBackList.Clear();
                    }

                    //reset
                    mGoingFoward = false;
                    mGoingBack = false;
                    mDoingNav = false;
                }
                else
                {
                    // Coming back onto a bad page: only its head entry is removed and the bad
                    // state cleared.
                    if (mGoingBack)
                    {
                        mBackList.RemoveAt(0);
                        SetHistoryDropDown(mBackList, mForwardList);
                        mCurrentPageBad = false;
                        mGoingBack = false;
                    }
                    else
                    {
                        // The missing page is recorded under a "missing link" title and the
                        // failure text is written again after the history update.
                        mForwardList.Clear();
                        var newElement = new HistoryElement(HelpUrl.ToString(), Resources.EZBuilderView.MissingHelpLink);
                        mBackList.Insert(0, newElement);
                        SetHistoryDropDown(mBackList, mForwardList);
                        HelpText = FailedUrlText;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the menu top-down: forward entries in list order, farthest first, then at most 12
        /// back entries starting with the current page, which gets a tick. With forward [C, B] and
        /// back [A, Z], the menu reads C, B, A (ticked), Z.
        /// </summary>
        private void SetHistoryDropDown(IEnumerable<HistoryElement> backHistory, IEnumerable<HistoryElement> forwardHistory)
        {
            helpMenuStrip.Items.Clear();

            foreach (var history in forwardHistory)
            {
                var menuItem = new RadMenuItem(history.Title);
                menuItem.Click += OnHistoryClicked;
                menuItem.Tag = history;
                helpMenuStrip.Items.Add(menuItem);
            }


            bool first = true;
            // Only the 12 newest back entries are shown, although up to 1000 are kept.
            foreach (var history in backHistory.Take(12))
            {
                var menuItem = new RadMenuItem(history.Title);
                menuItem.Click += OnHistoryClicked;
                menuItem.Tag = history;
                helpMenuStrip.Items.Add(menuItem);

                if (first)
                {
                    menuItem.Image = IconResources.image_tick_16;
                    //mark the "current page" element with a tick
                    first = false;
                }
            }

            helpMenuStrip.NormalizeItems();
        }

        private void GoBack()
        {
            helpBrowser.GoBack();
        }

        private void GoForward()
        {
            helpBrowser.GoForward();
        }

        /// <summary>
        /// Walks the browser one step at a time to the clicked entry and updates the lists itself
        /// for each step. Entries are found by reference, which works because menu items carry the
        /// list's own objects in their Tag.
        /// </summary>
        private async void BrowseToHistoryElement(HistoryElement element)
        {            
            try
            {
                //check to see if it's in the forward list…
                if (mForwardList.Find(le => le == element) != null)
                {
                    // Number of forward steps to the entry: with forward [C, B], clicking C at
                    // index 0 gives 2 - 0 = 2 steps.
                    int cnt = mForwardList.Count - mForwardList.FindIndex(le => le == element);
                    for (int i = 0; i < cnt; i++)
                    {
                        mDoingNav = true;
                        GoForward();
                        // Yields to the UI message loop between steps before the lists are
                        // changed.
                        await Task.Yield();
                        mBackList.Insert(0, mForwardList[mForwardList.Count - 1]);
                        mForwardList.RemoveAt(mForwardList.Count - 1);
                    }
                }
                else
                {
                    //else…
                    int cnt = mBackList.FindIndex(le => le == element);

                    for (int i = 0; i < cnt; i++)
                    {
                        // A bad current page is not carried into the forward list; the bad state
                        // is cleared instead.
                        if (!mCurrentPageBad)
                        {
                            mForwardList.Add(mBackList[0]);
                        }
                        else
                        {
                            mCurrentPageBad = false;
                        }
                        mDoingNav = true;
                        GoBack();
                        await Task.Yield();
                        mBackList.RemoveAt(0);
                    }
                }
                // After all steps the current page is treated as good, and the menu is rebuilt
                // after one more yield.
                mCurrentPageBad = false;
                await Task.Yield();
                SetHistoryDropDown(mBackList, mForwardList);
            }
            catch (Exception)
            {
                //if the back/forward lists are messed up, there is a pretty good indicator that Telerik dropdown isn't set up properly.  Therefore we can clear to be safe.
                mForwardList.Clear();
                mBackList.Clear();
                SetHistoryDropDown(mBackList, mForwardList);
            }
        }
        #endregion

        #region Event Handlers

        private void mContextPane_StateChanged(object sender, EventArgs e)
        {
            UpdateHelpTopic();
        }
                
        private void helpBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Removing before adding keeps a single subscription when the same window raises
            // completion more than once.
            helpBrowser.Document.Window.Error -= Window_Error;
            helpBrowser.Document.Window.Error += Window_Error;

            if (e.Url.IsFile)
            {
                // A file URL that points at a missing file is replaced by the failure text and
                // marked bad. A later ordinary navigation clears the mark, but back steps and
                // history walks leave it for AddToHistory.
                if (!mCurrentPageBad && !File.Exists(e.Url.LocalPath))
                {
                    HelpText = FailedUrlText;
                    mCurrentPageBad = true;
                }
                else if (mCurrentPageBad && !mGoingBack && !mDoingNav)
                {
                    // going to a different page..
                    mCurrentPageBad = false;
                }
            }

            AddToHistory(HelpTitle, e.Url);
        }
        
        private void Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            // Marks script errors in help pages as handled so they do not interrupt the user.
            e.Handled = true;
        }
        
        
        private void btnHelpNavigate_ItemClicked(object sender, BackFwdlButtonItemClickedEventArgs e)
        {
            if (e.ClickedItem == BackFwdButtonItem.BackButton)
            {                
                // Taking the value of CanGoBack means the flag is only set when the browser will
                // really move, so AddToHistory does not shift entries for a click that does
                // nothing.
                mGoingBack = helpBrowser.CanGoBack;
                GoBack();
            }
            else if (e.ClickedItem == BackFwdButtonItem.ForwardButton)
            {
                mGoingFoward = helpBrowser.CanGoForward;
                GoForward();
            }            
        }
        
        void helpBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (e.Url.Scheme == "mk")
            {
                e.Cancel = true;
                String s = e.Url.LocalPath.Replace("@MSITStore:", string.Empty);
                string[] sarr = s.Split(new string[] { "::" }, StringSplitOptions.RemoveEmptyEntries);
                if (sarr.Length == 2 && sarr[1] != "/")
                {
                    String m = sarr[1] + e.Url.Fragment;
                    string newFn = Path.Combine(RootHelpDirectory, sarr[0]);
                    Help.ShowHelp(ParentForm, newFn, HelpNavigator.Topic, m);
                }
                else if ((sarr.Length == 2 && sarr[1] == "/") ||
                         sarr.Length == 1)
                {
                    string fn = Path.Combine(RootHelpDirectory, sarr[0]);
                    Help.ShowHelp(ParentForm, fn, HelpNavigator.TableOfContents);
                }
            }
        }
        
        private void btnHome_Click(object sender, EventArgs e)
        {
            try
            {
                // Home does nothing when already on the topic page or while a bad page is shown;
                // failures fall back to the blank page.
                if (HelpUrl != mOriginalUri && !mCurrentPageBad)
                    HelpUrl = mOriginalUri;
            }
            catch
            {
                HelpUrl = new Uri(BlankHelpPageUrl);
            }
        }

        /// <summary>
        /// Ignores senders that are not menu items or carry no history entry in their Tag.
        /// </summary>
        private void OnHistoryClicked(object sender, EventArgs e)
        {
            RadMenuItem item = sender as RadMenuItem;
            if (item == null) return;
            var le = item.Tag as HistoryElement;
            if (le == null) return;
            BrowseToHistoryElement(le);
        }

        #endregion event handlers
    }

    /// <summary>
    /// One history entry with its URL and display title. Equals and GetHashCode use the Url
    /// exactly, CompareTo compares Url without regard to case, and Clone copies both fields.
    /// </summary>
    public class HistoryElement : IComparable, IComparable<String>, ICloneable
    {
        #region structs
        public String Url;
        public String Title = String.Empty;
        #endregion

        #region ctors
        public HistoryElement() { }
        public HistoryElement(String url, String title) { Url = url; Title = title; }
        #endregion

        #region overrides
        public override Boolean Equals(Object obj)
        {
            if (!(obj is HistoryElement))
                return false;
            return (Url == (((HistoryElement)obj).Url));
        }

        public override Int32 GetHashCode()
        {
            return Url.GetHashCode();
        }
        #endregion

        #region IComparable<string> Members
        public Int32 CompareTo(Object obj)
        {
            // Any object that is not a HistoryElement sorts before this one.
            if (!(obj is HistoryElement))
                return -1;
            return string.Compare(Url, ((HistoryElement)obj).Url, true);
        }
        public Int32 CompareTo(String other)
        {
            return string.Compare(Url, other, true);
        }
        #endregion

        #region ICloneable Members
        public Object Clone()
        {
            return new HistoryElement(Url, Title);
        }
        #endregion
    }
}
