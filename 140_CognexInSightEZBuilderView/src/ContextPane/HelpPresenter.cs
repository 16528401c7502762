/*
 * Drives a help browser view. It turns topic names from the model into file URLs under the
 * localized help directory, and sends mk-scheme links to the HTML Help viewer instead of the
 * browser. Back and forward history live in two lists that are mirrored into the view's history
 * drop-down. View events set the flags _goingBack, _goingFoward, _doingNav and _currentPageBad.
 * When a page finishes loading, OnWebDocComplete and AddToHistory read those flags to decide how
 * the lists change. If a local file is missing, fault text is shown in its place, and the page is
 * either recorded as a fault entry or dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    /// This presenter class provides users the ability to browse thru 
    /// the help topics using the toolbar buttons in the HelpView class.
    /// <remarks>
    /// This class handles the forward and backward browsing of help 
    /// topics through the use of two stacks, one for forward browsing 
    /// and one for backwards. 
    /// </remarks>
    /// </summary>
    class HelpPresenter : Component
    {
        /// <summary>
        /// Created by InitializeComponent and holds the help owner form, so disposing the presenter
        /// disposes that form too.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Static Members
        private static System.Diagnostics.TraceSwitch mSwitch =
            new System.Diagnostics.TraceSwitch(
            global::Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("EZBuilder"),
            global::Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("Trace Level"));
        #endregion

        #region Private Members (Instance)
        /// <summary>
        /// Used as the fallback page when building or setting a URL throws. A page with this URL is
        /// never recorded in history.
        /// </summary>
        private string BlankHelpPageUrl =
            global::Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("about:blank");
        /// <summary>
        /// HTML shown in place of a help file that does not exist on disk.
        /// </summary>
        private string FailedUrlText =
            global::Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("<html><head><title>Fault</title></head>") +
            global::Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("<body><span style=\"font-family: Arial\">") +
            global::Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.TheRequestedHelpFileCantBeFound() +
            global::Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("</span></body></html>");
        private IHelpView _view;
        /// <summary>
        /// The last topic URL accepted from the model. The Home button returns to it.
        /// </summary>
        private Uri _originalUri;

        //Used for keeping track of current browse status.
        private bool _goingBack;
        /// <summary>
        /// Set by the Forward button and cleared by AddToHistory once a good page has loaded.
        /// </summary>
        private bool _goingFoward;
        /// <summary>
        /// True while OnHistoryClicked steps the browser itself. That method updates the lists
        /// directly, so the next AddToHistory call skips once and clears the flag.
        /// </summary>
        private bool _doingNav;
        /// <summary>
        /// True while fault text is shown for a missing file. Home is blocked while it is set, and
        /// the history methods use it to drop the fault entry.
        /// </summary>
        private bool _currentPageBad;
        #endregion

        #region Private Static Members
        /// <summary>
        /// Static, so a value set through the property applies to every presenter instance.
        /// </summary>
        private static string _rootDynamicHelpLocation;
        private static string _rootHelpLocation;
        #endregion

        /// <summary>
        /// Owner window for the HTML Help viewer, created once and disposed with the presenter.
        /// </summary>
        private Form _helpTargetControl;

        /// <summary>
        /// Creates the owner form lazily and recreates it if it has been disposed. Each new form is
        /// added to components so the presenter's Dispose releases it. CreateControl is called on
        /// every use so that the form's handle exists before it is handed to Help.ShowHelp.
        /// </summary>
        private Form GetHelpTargetControl()
        {
            if (_helpTargetControl == null || _helpTargetControl.IsDisposed)
            {
                _helpTargetControl = new Form();
                components.Add(_helpTargetControl);
            }
            _helpTargetControl.CreateControl(); // need to create a control for help to show correctly
            return _helpTargetControl;
        }

        #region Public/Protected Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region Properties
        public static string RootDynamicHelpDirectory
        {
            get
            {
                return _rootDynamicHelpLocation;
            }
            set
            {
                _rootDynamicHelpLocation = value; 
            }
        }

        /// <summary>
        /// Recomputed and checked on disk on every read. For example, a UI culture of de-DE gives
        /// the "de" subfolder of the root. If that folder is missing, the "en" subfolder is
        /// returned, without checking that it exists.
        /// </summary>
        public static string DynamicHelpDirectory
        {
            get
            {
                string directory = Path.Combine(_rootDynamicHelpLocation,
                   Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);
                if (!Directory.Exists(directory))
                {
                    // Default help to English if the localized help does not exist
                    directory = Path.Combine(_rootDynamicHelpLocation,
                        global::Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("en"));
                }
                return directory;
            }
        }

        public static string RootHelpDirectory
        {
            get 
            {
                return _rootHelpLocation;
            }
            set
            {
                _rootHelpLocation = value;
            }
        }
        #endregion

        #region Constructor and Destructor
        static HelpPresenter()
        {
            // Both help roots are absolute under the startup path, so Help.ShowHelp does not resolve
            // the chm paths built from them against the current working directory.
            _rootDynamicHelpLocation = Path.Combine(Application.StartupPath,
                    global::Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("Documentation\\Help\\Content"));
            _rootHelpLocation = Path.Combine(Application.StartupPath,
                    global::Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("Documentation\\Help"));
        }

        /// <summary>
        /// InitializeComponent runs first, so components exists before any help form is added to
        /// it.
        /// </summary>
        public HelpPresenter(IHelpView view, IHelpModel model)
        {
            InitializeComponent();
            Initialize(view, model);
        }

        /// <summary>
        /// Registering with the container lets the owner of that container dispose this presenter.
        /// </summary>
        public HelpPresenter(IHelpView view, IHelpModel model, System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            Initialize(view, model);
        }
        #endregion

        #region Private helper methods
        public static Uri MakeUrl(string path, string helpTopic)
        {
            return new Uri(global::Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("file://") +
                Path.Combine(path, helpTopic));
        }
        #endregion

        #region Private Methods


        /// <summary>
        /// Wires six view events and the model's UrlChanged to this presenter.
        /// </summary>
        private void Initialize(IHelpView view, IHelpModel model)
        {
            // View
            _view = view;
            _view.BackClicked += OnBackClicked;
            _view.ForwardClicked += OnForwardClicked;
            _view.DocumentCompleted += OnWebDocComplete;
            _view.Navigating += OnNavigating;
            _view.HistoryClicked += OnHistoryClicked;
            _view.HomeClicked += OnHomeClicked;

            // Model
            model.UrlChanged += OnModelUrlChanged;
        }

        #region View events  
        /// <summary>
        /// For links in the help-store scheme, the browser navigation is cancelled and the HTML
        /// Help viewer opens instead. The path has its store prefix removed and is then split on
        /// "::" into the file part and the in-file topic. Because Path.Combine returns a rooted
        /// second argument unchanged, a full path in the link wins over RootHelpDirectory, while a
        /// bare file name is resolved under it.
        /// </summary>
        private void OnNavigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (e.Url.Scheme == global::Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("mk"))
            {
                e.Cancel = true;
                // extract the help arguments for .chm file an the page to show
                // make
                // @MSITStore:C:/Program Files/Cognex/In-Sight Vision Suite/Documentation/Help/InSight.chm::/data/Display/About_Easy_Vision_Programming.htm 
                // from
                // mk:@MSITStore:C:/Program%20Files/Cognex/In-Sight%20Vision%20Suite/Documentation/Help/InSight.chm::/data/Display/About_Easy_Vision_Programming.htm 
              
                // strip off .chm file with the page
                // from: InSight.chm::/data/Display/About_Easy_Vision_Programming.htm 
                // to: data/Display/About_Easy_Vision_Programming.htm 
                //
                string[] rawHelpArgs = e.Url.LocalPath
                    .Replace(global::Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("@MSITStore:"), string.Empty)
                    .Split(new string[] { global::Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("::") }, StringSplitOptions.RemoveEmptyEntries);

                // Two parts with a topic other than "/" open that topic, and the URL fragment is
                // appended so an anchor inside the page is kept. If the split yields more than two
                // parts, neither branch runs: nothing is shown, but the navigation stays
                // cancelled.
                if (rawHelpArgs.Length == 2 && rawHelpArgs[1] != global::Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("/"))
                {
                    // show specific help topic
                    //
                    Form helpTargetControl = GetHelpTargetControl();
                    string helpTopic = rawHelpArgs[1] + e.Url.Fragment;
                    string chmFile = Path.Combine(RootHelpDirectory, rawHelpArgs[0]);
                    Help.ShowHelp(helpTargetControl, chmFile, HelpNavigator.Topic, helpTopic);
                }
                else if ((rawHelpArgs.Length == 2 && rawHelpArgs[1] == global::Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("/")) ||
                    (rawHelpArgs.Length == 1))
                {
                    // If the programmer didn't specify a specific linked help file show the help 'Contents'
                    Form helpTargetControl = GetHelpTargetControl();
                    string chmFile = Path.Combine(RootHelpDirectory, rawHelpArgs[0]);
                    Help.ShowHelp(helpTargetControl, chmFile, HelpNavigator.TableOfContents);
                }

                // don't do any local processing on this as it would override the 'instance of help file'
                // message since we are not loading the Easy Build.chm in it's location
            }
        }

        /// <summary>
        /// Does nothing while the fault page is shown or when the view is already at the home
        /// topic. Any exception while setting the URL falls back to the blank page.
        /// </summary>
        private void OnHomeClicked(object sender, EventArgs e)
        {
            try
            {
                if ((_view.HelpUrl != _originalUri) && (_currentPageBad == false))
                {
                    _view.HelpUrl = _originalUri;
                }
            }
            catch
            {
                _view.HelpUrl = new Uri(BlankHelpPageUrl);
            }
        }

        /// <summary>
        /// The clicked element is matched by reference, not by Equals, so it must be the same
        /// object held in one of the lists. Forward list [A,B,C], with C as the next page: clicking
        /// A at position 0 gives 3 - 0 = 3 forward steps. Each step moves the last forward entry to
        /// the front of _backList.
        /// </summary>
        private void OnHistoryClicked(object sender, HistoryEventArg e)
        {
            try
            {
                if (_forwardList.Find(le => ReferenceEquals(le, e.Url)) != null)
                {
                    int count = _forwardList.Count;
                    int index = count - _forwardList.FindIndex(le => ReferenceEquals(le, e.Url));
                    for (int i = 0; i < index; i++)
                    {
                        // Set before each step so that the step's document-complete does not
                        // record the page a second time. DoEvents pumps messages so each
                        // navigation is processed before the next step starts.
                        _doingNav = true;
                        _view.GoForward();
                        Application.DoEvents();
                        _backList.Insert(0, _forwardList[_forwardList.Count - 1]);
                        _forwardList.RemoveAt(_forwardList.Count - 1);
                    }
                }
                else
                {
                    // Back list [current,X,Y]: clicking Y at position 2 gives two GoBack steps,
                    // each moving the front entry to the end of _forwardList. Position 0 is the
                    // current page, so nothing happens. A miss gives -1, so the loop does not run.
                    int index = _backList.FindIndex(le => ReferenceEquals(le, e.Url));
                    if (index != 0)
                    {
                        for (int i = 0; i < index; i++)
                        {
                            // A fault entry at the front is discarded rather than carried into the
                            // forward list.
                            if (_currentPageBad == true)
                            {
                                _currentPageBad = false;
                            }
                            else
                            {
                                _forwardList.Add(_backList[0]);
                            }
                            _doingNav = true;
                            _view.GoBack();
                            Application.DoEvents();
                            _backList.RemoveAt(0);

                        }
                    }
                }
                _currentPageBad = false;
                // Force an idle event which will cause the button to gray up if 
                // no more navigating can be done
                Application.RaiseIdle(EventArgs.Empty);
                _view.SetHistoryDropDown(
                    new System.Collections.ObjectModel.ReadOnlyCollection<HistoryElement>(_backList),
                    new System.Collections.ObjectModel.ReadOnlyCollection<HistoryElement>(_forwardList)
                    );
            }
            catch (Exception ex)
            {
                // On any failure, both lists and the drop-down are emptied rather than left out of
                // step with the browser. The error is traced only when the switch enables errors.
                _forwardList.Clear();
                _backList.Clear();
                _view.SetHistoryDropDown(
                    new System.Collections.ObjectModel.ReadOnlyCollection<HistoryElement>(_backList),
                    new System.Collections.ObjectModel.ReadOnlyCollection<HistoryElement>(_forwardList)
                    );
                System.Diagnostics.Trace.WriteLineIf(mSwitch.TraceError,
                    global::Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("Forward/Back tracking failed:") + ex.Message);
            }
        }

        /// <summary>
        /// Only file URLs are checked on disk. The first completed load of a missing file swaps in
        /// the fault text and marks the page bad. A later ordinary navigation, one that is neither
        /// back nor a history step, clears the mark. Every completion, including non-file URLs,
        /// then goes through AddToHistory with the view's title.
        /// </summary>
        private void OnWebDocComplete(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (e.Url.IsFile)
            {
                // If the file doesn't exist throw the "can't be found" message 
                if ((_currentPageBad == false) && !File.Exists(e.Url.LocalPath))
                {
                    _view.HelpText = FailedUrlText;
                    _currentPageBad = true;
                }
                else if ((_currentPageBad == true) && (_goingBack == false) && (_doingNav == false))
                {
                    _currentPageBad = false;
                }
            }
            AddToHistory(_view.HelpTitle, e.Url);
        }

        /// <summary>
        /// Skips exactly once after a history-drop-down step, because OnHistoryClicked has already
        /// updated the lists. A missing title falls back to the file name without its extension;
        /// for example, .../Display/About.htm becomes About.
        /// </summary>
        private void AddToHistory(string title, Uri url)
        {
            if (_doingNav == true)
            {
                _doingNav = false;
                return;
            }
            if (string.IsNullOrEmpty(title))
            {
                title = Path.GetFileNameWithoutExtension(url.ToString());
            }


            if (url.ToString() != BlankHelpPageUrl)
            {
                // For a good page: Back moves the current front entry to the end of _forwardList.
                // Forward drops the last forward entry and pushes the new page. A fresh navigation
                // clears the forward list and pushes the new page.
                if (!_currentPageBad)
                {
                    HistoryElement historyElement = new HistoryElement(url.ToString(), title);
                    try
                    {
                        if (_goingBack)
                        {
                            _forwardList.Add(_backList[0]);
                            _backList.RemoveAt(0);
                        }
                        else if (_goingFoward)
                        {
                            _forwardList.RemoveAt(_forwardList.Count - 1);
                            _backList.Insert(0, historyElement);
                        }
                        else
                        {
                            _forwardList.Clear();
                            _backList.Insert(0, historyElement);
                            // The back list holds at most 1000 entries. The 1001st insertion
                            // removes index 1000, which is the oldest entry.
                            if (_backList.Count > 1000)
                            {
                                _backList.RemoveAt(1000);
                            }
                        }
                        _view.SetHistoryDropDown(
                            new System.Collections.ObjectModel.ReadOnlyCollection<HistoryElement>(_backList),
                            new System.Collections.ObjectModel.ReadOnlyCollection<HistoryElement>(_forwardList)
                            );
                    }
                    catch (Exception ex)
                    {
                        _forwardList.Clear();
                        _backList.Clear();
                        System.Diagnostics.Trace.WriteLineIf(mSwitch.TraceError,
                            global::Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("Forward/Back tracking failed:") + ex.Message);
                    }
                    // The direction flags are reset only after a good page. After a bad page they
                    // are left for the branch below.
                    _goingFoward = false;
                    _goingBack = false;
                    _doingNav = false;
                }
                else
                {
                    // Going back from a bad page removes the front entry and clears the bad mark.
                    // A fresh navigation to a missing file instead records a fault entry, titled
                    // with the missing-link text, and re-shows the fault text.
                    if (_goingBack)
                    {
                        _backList.RemoveAt(0);
                        _view.SetHistoryDropDown(
                            new System.Collections.ObjectModel.ReadOnlyCollection<HistoryElement>(_backList),
                            new System.Collections.ObjectModel.ReadOnlyCollection<HistoryElement>(_forwardList)
                            );
                        _currentPageBad = false;
                        _goingBack = false;
                    }
                    else
                    {
                        _forwardList.Clear();
                        HistoryElement fault = new HistoryElement(_view.HelpUrl.ToString(), global::Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.MissingHelpLink());
                        _backList.Insert(0, fault);
                        _view.SetHistoryDropDown(
                            new System.Collections.ObjectModel.ReadOnlyCollection<HistoryElement>(_backList),
                            new System.Collections.ObjectModel.ReadOnlyCollection<HistoryElement>(_forwardList)
                            );
                        _view.HelpText = FailedUrlText;
                    }
                }
            }
        }

        /// <summary>
        /// The flag is set before navigating so that AddToHistory, which runs when the page
        /// completes, can treat the load as a forward step.
        /// </summary>
        private void OnForwardClicked(object sender, EventArgs e)
        {
            _goingFoward = true;
            _view.GoForward();
        }

        private void OnBackClicked(object sender, EventArgs e)
        {
            _goingBack = true;
            _view.GoBack();
        }
        #endregion

        #region Model Events
        /// <summary>
        /// e.Url.Url carries the topic name set through the model's HelpTopic. The view changes
        /// only when the built URL differs from the current one and the file exists; otherwise the
        /// current page stays. Any exception, such as a malformed path, shows the blank page.
        /// </summary>
        private void OnModelUrlChanged(object sender, HistoryEventArg e)
        {
            try
            {
                Uri url = MakeUrl(DynamicHelpDirectory, e.Url.Url);

                if ((url != _view.HelpUrl) && File.Exists(url.LocalPath))
                {
                    _view.HelpUrl = url;
                    _originalUri = url;
                }
            }
            catch
            {
                _view.HelpUrl = new Uri(BlankHelpPageUrl);
            }
        }
        #endregion

        #endregion
        #region Browse history status tracking (Stacks)

        /// <summary>
        /// Index 0 is the page currently shown, and later indices are older pages. In _forwardList,
        /// the last element is the next page forward.
        /// </summary>
        private List<HistoryElement> _backList = new List<HistoryElement>();
        private List<HistoryElement> _forwardList = new List<HistoryElement>();
        private string _passRate = string.Empty;
        private string _jobTime = string.Empty;

        #endregion
    }
}
