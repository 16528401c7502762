using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NLog;
using NLog.Config;
using NLog.Targets;
using LogLevel = Cognex.Diagnostics.Logging.LogLevel;
using LogManager = NLog.LogManager;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.Common.Internal;
using Cognex.Designer.VisionPro.Common.Properties;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.VisionPro.Common {
    /// <summary>Interaction logic for the splash window.</summary>
    public partial class Splash : Window, IConsole, INotifyPropertyChanged {
        #region Fields

        private string copyrightNotice;
        private Visibility infoVisibility;
        private bool closing;
        private ImageSource splashImage;
        private string status;
        private string trademark;
        private string version;
        private string didYouKnowText;
        private string didYouKnowLink;

        #endregion

        #region Constructors

        /// <summary>Creates a new Splash window and displays it.</summary>
        public Splash() {
            CopyrightNotice = ReadCopyright();
            Trademark = ReadTrademark();
            Status = Properties.Resources.LoadingCognexDesigner;

            // Outside design mode, Version stays null until a caller sets it.
            if (WpfApplication.IsInDesignMode())
                Version = Properties.Resources.Version;

            // The tip and the other values are filled in before InitializeComponent, so the
            // bindings read them when they are created.
            FillDidYouKnow();

            OpenMoreInfoCommand = new RelayCommand(OpenMoreInfo);

            InitializeComponent();

            Closing += Splash_OnClosing;
        }

        #endregion

        #region Commands

        /// <summary>
        /// Gets the command to open the url for the Did You Know text.
        /// </summary>
        public ICommand OpenMoreInfoCommand { get; }

        #endregion

        #region Methods

        private void OpenMoreInfo(object obj)
        {
            if (DidYouKnowLink != null)
            {
                // Usage is queued before the link is opened, so it is recorded even if opening the
                // link fails.
                TelemetryServiceManager.QueueTrack(
                    "WelcomeScreenTipClicked",
                    new Dictionary<string, object> { { "WelcomeScreenTipText", DidYouKnowText } },
                    null);

                // The Uri constructor throws if the link is not an absolute URI. Starting the URL
                // opens it with the shell's default handler.
                Uri helpFileUri = new Uri(DidYouKnowLink);
                Process.Start(new ProcessStartInfo(helpFileUri.AbsoluteUri));
            }
        }

        #endregion

        #region Constructors

        private void FillDidYouKnow() {
            using (var tipProvider = new TipProvider()) {
                var randomTip = tipProvider.GetRandomTip();
                // With no tip, both text and link stay null.
                if (randomTip != null)
                {
                    DidYouKnowText = randomTip.Text;
                    DidYouKnowLink = randomTip.Url;
                }
            }
        }

        #endregion

        #region Interface Implementations

        #region INotifyPropertyChanged

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region ConsoleProperties

        /// <summary>
        /// The Copyright notice on the splash window.
        /// </summary>
        public string CopyrightNotice {
            // This setter, like those of Trademark and SplashImage, does not marshal, so it must
            // be set on the window's thread.
            get { return copyrightNotice; }
            set {
                copyrightNotice = value;
                OnPropertyChanged("CopyrightNotice");
            }
        }

        /// <summary>
        /// Gets or sets the link for the DidYouKnow message.
        /// </summary>
        public string DidYouKnowLink {
            get { return didYouKnowLink; }
            private set
            {
                // Applied synchronously on the window's thread, so the field is only written
                // there.
                if (Dispatcher.CheckAccess())
                {
                    didYouKnowLink = value;
                    OnPropertyChanged("DidYouKnowLink");
                    OnPropertyChanged("DidYouKnowUrl");
                }
                else
                {
                    Dispatcher.Invoke(()=>DidYouKnowLink = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the text for the DidYouKnow message.
        /// </summary>
        public string DidYouKnowText
        {
            get { return didYouKnowText; }
            private set
            {
                if (Dispatcher.CheckAccess())
                {
                    didYouKnowText = value;
                    OnPropertyChanged(nameof(DidYouKnowText));
                }
                else
                {
                    Dispatcher.Invoke(()=>DidYouKnowText = value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the visibility for the Splash info text.
        /// </summary>
        public Visibility InfoVisibility {
            get { return infoVisibility; }
            set
            {
                if (!Dispatcher.CheckAccess())
                {
                    Dispatcher.Invoke(() => InfoVisibility = value);
                }
                else
                {
                    infoVisibility = value;
                    OnPropertyChanged("InfoVisibility");
                }
            }
        }

        /// <summary>
        /// Gets whether the DidYouKnow should be visible.
        /// </summary>
        public bool IsDidYouKnowEnabled {
            // Hidden when the start mode is Run. A null start mode counts as the enum's default
            // value. The tip also stays hidden when no tip was found and DidYouKnowText is null.
            get { return BootStrapper.StartMode.GetValueOrDefault() != RuntimeMode.Run && DidYouKnowText != null; }
        }

        /// <summary>
        /// Gets whether the DidYouKnow link is populated.
        /// </summary>
        public bool IsDidYouKnowUrlPopulated {
            get { return !String.IsNullOrEmpty(didYouKnowLink); }
        }

        /// <summary>
        /// The image on the Splash window.
        /// </summary>
        public ImageSource SplashImage {
            get { return splashImage; }
            set {
                splashImage = value;
                OnPropertyChanged("SplashImage");
            }
        }

        /// <summary>
        /// The status text on the Window.
        /// </summary>
        public string Status {
            get { return status; }
            set {
                if (!this.Dispatcher.CheckAccess())
                {
                    this.Dispatcher.Invoke(() => { Status = value; });
                }
                else
                {
                    status = value;
                    OnPropertyChanged("Status");
                }
            }
        }

        /// <summary>
        /// The Trademark On the window.
        /// </summary>
        public string Trademark {
            get { return trademark; }
            set {
                trademark = value;
                OnPropertyChanged("Trademark");
            }
        }

        /// <summary>
        /// The Version information on the Window.
        /// </summary>
        public string Version {
            get { return version; }
            set {
                if (!Dispatcher.CheckAccess())
                {
                    Dispatcher.Invoke(() => { Version = value; });
                }
                else
                {
                    version = value;
                    OnPropertyChanged("Version");
                }
            }
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Opens a new Splash window on its own thread for showing from different threads
        /// </summary>
        /// <param name="splashScreenSource"></param>
        /// <param name="iconUri"></param>
        /// <returns></returns>
        public static Splash CreateNewWindow(ImageSource splashScreenSource, Uri iconUri)
        {
            // Runs the window on its own STA thread with its own dispatcher. The event makes the
            // caller wait until the window is built and shown, so the returned reference is never
            // null.
            var t = new AutoResetEvent(false);
            Splash newSplash = null;
            var newWindowThread = new Thread(() =>
            {
                // The info text is shown only when there is no splash image to show instead.
                newSplash = new Splash { SplashImage = splashScreenSource,
                    InfoVisibility = splashScreenSource == null ? Visibility.Visible : Visibility.Collapsed,
                    Icon = new BitmapImage(iconUri)
                  };
                newSplash.Show();
                t.Set();
                // When the window closes, its dispatcher shuts down. This ends Dispatcher.Run and
                // lets the thread exit.
                newSplash.Closed += (sender2, e2) => newSplash.Dispatcher.InvokeShutdown();
                System.Windows.Threading.Dispatcher.Run();
            });
            // WPF windows need an STA thread, so this must be set before Start.
            newWindowThread.SetApartmentState(ApartmentState.STA);
            newWindowThread.Start();

            t.WaitOne();

            return newSplash;
        }

        /// <summary>
        /// Removes the splash log target and closes the window.
        /// </summary>
        public void CustomClose() {
            if (closing) {
                return;
            }

            // Detach the log target before closing. Otherwise log messages would keep setting
            // Status on a window whose dispatcher has shut down.
            var currentConfig = LogManager.Configuration;
            var target = currentConfig.FindTargetByName("splash");
            // Take a snapshot with ToArray, because rules are removed from LoggingRules inside the
            // loop. A rule left with no targets is dropped.
            var rules = currentConfig.LoggingRules.Where(r => r.Targets.Contains(target)).ToArray();
            foreach (var rule in rules) {
                rule.Targets.Remove(target);
                if (!rule.Targets.Any()) {
                    currentConfig.LoggingRules.Remove(rule);
                }
            }
            currentConfig.RemoveTarget("splash");
            // Loggers created earlier keep their old targets until they are reconfigured.
            NLog.LogManager.ReconfigExistingLoggers();

            // Set this only after the target is gone. Splash_OnClosing refuses every close while
            // it is false. Calling this method a second time returns early.
            closing = true;
            // This method may be called from any thread, so Close is queued to the window's own
            // dispatcher.
            Dispatcher.BeginInvoke(new Action(this.Close));
        }

        /// <summary>
        /// Reads the copyright notice from the Assembly.
        /// </summary>
        /// <returns>The copyright notice</returns>
        public string ReadCopyright() {
            object[] attributes = this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);

            // Only the first attribute is used. Null is returned when the assembly has none.
            AssemblyCopyrightAttribute copyrightAttribute = attributes.Length > 0 ? attributes[0] as AssemblyCopyrightAttribute : null;

            if (copyrightAttribute == null) {
                return null;
            }

            return copyrightAttribute.Copyright;
        }

        /// <summary>
        /// Reads in the Trademark from the Assembly.
        /// </summary>
        /// <returns>The Trademark.</returns>
        public string ReadTrademark() {
            object[] attributes = this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyTrademarkAttribute), false);

            AssemblyTrademarkAttribute trademarkAttribute = attributes.Length > 0 ? attributes[0] as AssemblyTrademarkAttribute : null;

            if (trademarkAttribute == null) {
                return null;
            }

            return trademarkAttribute.Trademark;
        }
        
        /// <summary>
        /// Adds a target that updated the log messages.
        /// </summary>
        public void SetUpSplashUpdates() {
            var currentConfig = LogManager.Configuration;
            var target = new NLogTarget(this);
            currentConfig.AddTarget("splash", target);
            // Messages at Info level and above from every logger go to the splash, and each one
            // replaces Status. Call CustomClose to undo this.
            currentConfig.LoggingRules.Add(new LoggingRule("*", NLog.LogLevel.Info, target));
            NLog.LogManager.ReconfigExistingLoggers();
        }

        /// <summary>
        /// Write a message to the Splash.
        /// </summary>
        /// <param name="message">The message to write</param>
        /// <param name="level">The level for the message</param>
        public void Write(string message, LogLevel level) {
            // The level is ignored. The Status setter uses Dispatcher.Invoke, so a logging thread
            // blocks until the UI thread has applied the text.
            Status = message;
        }

        /// <summary>
        /// Write a message to the Splash.
        /// </summary>
        /// <param name="message">The message to write</param>
        /// <param name="level">The level for the message</param>
        /// <param name="properties">Other properties to associate with the message.</param>
        public void Write(string message, LogLevel level, IDictionary<object, object> properties) {
            Write(message, level);
        }

        public void Write(IConsoleMessage message) {
            Write(message.Message, message.Level);
        }

        /// <summary>
        /// Write a message to the splash screen for exceptions.
        /// </summary>
        /// <param name="message">The message to write</param>
        /// <param name="level">The level for the message</param>
        /// <param name="exception">The exception that was logged</param>
        public void WriteException(string message, LogLevel level, Exception exception) {
            Write(message, level);
        }

        /// <summary>
        /// Invokes the PropertyChanged.
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler is null) return;

            handler(this, new PropertyChangedEventArgs(propertyName));
        }
        
        /// <summary>
        /// Executes if the Icon is clicked
        /// </summary>
        /// <param name="sender2"></param>
        /// <param name="e2"></param>
        private void DockPanel_MouseDown(Object sender2, MouseButtonEventArgs e2) {
            // Only a left button press starts DragMove, which needs the left button to be down.
            if (e2.ChangedButton == MouseButton.Left) {
              if(e2.LeftButton == MouseButtonState.Pressed)
              {
                  DragMove();
              }
            }
        }

        /// <summary>
        /// Cancels the close up until the application starts.
        /// </summary>
        /// <param name="sender2"></param>
        /// <param name="e3"></param>
        private void Splash_OnClosing(Object sender2, CancelEventArgs e3) {
            // Closing from the title bar or Alt+F4 is cancelled. Only CustomClose can close the
            // window.
            e3.Cancel = !closing;
        }

        #endregion
    }
}
