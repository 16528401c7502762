/*
 * Shows a startup splash window on its own STA thread and message pump, and feeds it status text.
 * CreateNewWindow builds the window on that thread and returns it once it exists.
 * SetUpSplashUpdates then attaches an NLog target for the "Designer.Startup" logger. Every
 * IConsole Write overload ends in the Status setter, which marshals the value onto the splash
 * dispatcher. CustomClose detaches that target and is the only path that lets the window close,
 * because the Closing handler cancels until isClosing is set, and closing the window shuts down
 * its dispatcher so the thread ends.
 */
namespace Cognex.Designer.VisionPro.Common
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Threading;
	using System.Windows;
	using System.Windows.Input;
	using System.Windows.Media;
	using System.Windows.Media.Imaging;
	using System.Windows.Threading;
	using Cognex.Designer.UI.Utils;
	using Cognex.Designer.VisionPro.Common.Internal;
	using Cognex.Designer.Core;
	using Cognex.Designer.Core.Internal;
    using Cognex.Designer.VisionPro.Common.Properties;
    using Cognex.Diagnostics.Logging;
    using NLog.Config;
    using NLog.Targets;
    using Cognex.Designer.VisionPro.Common.Internal.Telemetry;
	using System.Runtime.CompilerServices;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// Interaction logic for Splash.xaml
	/// </summary>
	public partial class Splash : Window, IConsole, INotifyPropertyChanged
	{
		private string copyrightNotice;
		private Visibility infoVisibility;
		/// <summary>
		/// Set only by CustomClose. While it is false the Closing handler cancels every close
		/// request, so a plain Close() or the system close has no effect.
		/// </summary>
		private bool isClosing;
		private ImageSource splashImage;
		private string status;
		private string trademark;
		private string version;
		private string didYouKnowLink;
		private string didYouKnowText;
		private readonly ICommand openMoreInfoCommand;

		public Splash()
		{
			this.CopyrightNotice = this.ReadCopyright();
			this.Trademark = this.ReadTrademark();
			this.Status = Properties.Resources.LoadingCognexDesigner;

            // Version is filled here only for the designer surface; at run time it stays null
            // until a caller sets it.
            if (WpfApplication.IsInDesignMode())
            {
                this.Version = AboutStrings.ModuleVersionTag;
            }

            // Runs before InitializeComponent. If no tip is found, both tip properties stay null
            // and IsDidYouKnowEnabled is false.
            this.TryGenerateTipText();

			this.openMoreInfoCommand = new RelayCommand(obj => this.HandleMoreInfoClicked());

			this.InitializeComponent();
			// Cancels any close unless CustomClose has set isClosing first.
			this.Closing += (s, e) => e.Cancel = !this.isClosing;
		}

		public ICommand OpenMoreInfoCommand
		{
			get { return this.openMoreInfoCommand; }
		}

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		public string CopyrightNotice
		{
			get
			{
				return this.copyrightNotice;
			}
			set
			{
				this.copyrightNotice = value;
				this.OnPropertyChanged("CopyrightNotice");
			}
		}

		public string DidYouKnowLink
		{
			get
			{
				return this.didYouKnowLink;
			}
			private set
			{
				// A call made off the splash thread re-enters this setter synchronously on its
				// dispatcher, so the field and PropertyChanged change on the UI thread.
				if (!this.Dispatcher.CheckAccess())
				{
					this.Dispatcher.Invoke(() => this.DidYouKnowLink = value);
					return;
				}

				this.didYouKnowLink = value;
				this.OnPropertyChanged("DidYouKnowLink");
			}
		}

		public string DidYouKnowText
		{
			get
			{
				return this.didYouKnowText;
			}
			private set
			{
				if (!this.Dispatcher.CheckAccess())
				{
					this.Dispatcher.Invoke(() => this.DidYouKnowText = value);
					return;
				}

				this.didYouKnowText = value;
				this.OnPropertyChanged("DidYouKnowText");
			}
		}

		public Visibility InfoVisibility
		{
			get
			{
				return this.infoVisibility;
			}
			set
			{
				if (!this.Dispatcher.CheckAccess())
				{
					this.Dispatcher.Invoke(() => this.InfoVisibility = value);
					return;
				}

				this.infoVisibility = value;
				this.OnPropertyChanged("InfoVisibility");
			}
		}

		/// <summary>
		/// False in Runtime start mode, or when no tip was loaded.
		/// </summary>
		public bool IsDidYouKnowEnabled => BootStrapper.StartMode != RuntimeMode.Runtime && this.DidYouKnowText != null;

		public ImageSource SplashImage
		{
			get
			{
				return this.splashImage;
			}
			set
			{
				this.splashImage = value;
				this.OnPropertyChanged("SplashImage");
			}
		}

		public string Status
		{
			get
			{
				return this.status;
			}
			set
			{
				// Unlike the tip setters, this always goes through Dispatcher.Invoke, which blocks
				// a calling thread other than the splash thread until the UI thread has applied
				// the value.
				this.Dispatcher.Invoke(() =>
				{
					this.status = value;
					this.OnPropertyChanged("Status");
				});
			}
		}

		public string Trademark
		{
			get
			{
				return this.trademark;
			}
			set
			{
				this.trademark = value;
				this.OnPropertyChanged("Trademark");
			}
		}

		public string Version
		{
			get
			{
				return this.version;
			}
			set
			{
				this.Dispatcher.Invoke(() =>
				{
					this.version = value;
					this.OnPropertyChanged("Version");
				});
			}
		}

		/// <summary>
		/// Blocks the caller until the splash exists on a new STA thread, then returns it. The
		/// handle is set before Show, so the window may not be visible yet when this returns. With
		/// a null image the info panel is shown instead.
		/// </summary>
		public static Splash CreateNewWindow(ImageSource splashScreenSource, Uri iconUri)
		{
			var waitHandle = new AutoResetEvent(false);
			Splash splash = null;
			var thread = new Thread(() =>
			{
				splash = new Splash
				{
					SplashImage = splashScreenSource,
					InfoVisibility = splashScreenSource == null ? Visibility.Visible : Visibility.Collapsed,
					Icon = new BitmapImage(iconUri)
				};

				// When the window gets closed terminate the dispatcher.
				splash.Closed += (sender2, e2) => splash.Dispatcher.InvokeShutdown();

				waitHandle.Set();
				splash.Show();

				// Start the thread's message pump.
				Dispatcher.Run();
			});
			// WPF windows require an STA thread.
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			// Guarantees splash has been assigned by the other thread before it is read and
			// returned here.
			waitHandle.WaitOne();
			return splash;
		}

		/// <summary>
		/// In order to not get in the way of the other loggers, use pass through logger
		/// an a special target that can report updates to the splash window.
		/// Otherwise we would have to know the special requirements on all the other logger, or is there
		/// another way we can distinguish messages?
		/// </summary>
		public void SetUpSplashUpdates()
		{
            // Assumes NLog already has a configuration loaded. Messages from the
            // "Designer.Startup" logger at Info and above go to the splash target, and
            // ReconfigExistingLoggers makes loggers that already exist pick up the new rule.
            var nlogConfig = NLog.LogManager.Configuration;
            var splashTarget = new NLogTarget(this);
            nlogConfig.AddTarget("Splash", splashTarget);
            nlogConfig.LoggingRules.Add(new LoggingRule("Designer.Startup", NLog.LogLevel.Info, splashTarget));
            NLog.LogManager.ReconfigExistingLoggers();
		}

		/// <summary>
		/// The level is ignored and each message simply replaces the status line. The other
		/// overloads funnel here, dropping properties and exceptions.
		/// </summary>
		public void Write(string message, LogLevel level)
		{
			this.Status = message;
		}

		public void Write(string message, LogLevel level, IDictionary<object, object> properties)
		{
			this.Write(message, level);
		}

		public void Write(IConsoleMessage message)
		{
			this.Write(message.Message, message.Level);
		}

		public void WriteException(string message, LogLevel level, Exception exception)
		{
			this.Write(message, level);
		}

		public void CustomClose()
		{
			// Repeat calls do nothing once closing has begun.
			if (!this.isClosing)
			{
                var config = NLog.LogManager.Configuration;
                var target = config.FindTargetByName("Splash");
                // Copied with ToArray because the loop removes rules from the collection it would
                // otherwise be enumerating. Rules left with no targets are dropped entirely.
                var rulesArray = config.LoggingRules.Where(r => r.Targets.Contains(target)).ToArray();
                foreach (var rule in rulesArray)
                {
                    rule.Targets.Remove(target);
                    if (!rule.Targets.Any())
                    {
                        config.LoggingRules.Remove(rule);
                    }
                }

				config.RemoveTarget("Splash");
				NLog.LogManager.ReconfigExistingLoggers();
				// Set before the close is queued so the Closing handler lets it through.
				this.isClosing = true;

				// Close() should be called from owning dispatcher.
				this.Dispatcher.BeginInvoke(new Action(this.Close));
			}
		}

		public string ReadCopyright()
		{
			// Reads the first AssemblyCopyrightAttribute declared on the assembly of the runtime
			// type, and returns null when there is none.
			object[] copyright = this.GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false);
			if (copyright.Length == 0)
			{
				return null;
			}
			var attrib = copyright[0] as System.Reflection.AssemblyCopyrightAttribute;
			return attrib != null ? attrib.Copyright : null;
		}

		public string ReadTrademark()
		{
			// Same lookup as ReadCopyright, for the trademark attribute.
			object[] trademark = this.GetType().Assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyTrademarkAttribute), false);
			if (trademark.Length == 0)
			{
				return null;
			}
			var tm = trademark[0] as System.Reflection.AssemblyTrademarkAttribute;
			return tm != null ? tm.Trademark : null;
		}

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="propertyName">Name of the property that changed. This is injected by the compiler.</param>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
		}

		private void dock_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// DragMove is valid only while the left button is held, so a drag starts only on a
			// left press.
			if (e.ChangedButton == MouseButton.Left && e.LeftButton == MouseButtonState.Pressed)
			{
				this.DragMove();
			}
		}

        private void TryGenerateTipText()
        {
            // The provider is disposed as soon as a single random tip has been read.
            using (var tipProvider = new TipProvider())
            {
                var randomTip = tipProvider.GetRandomTip();
                if (randomTip != null)
                {
                    this.DidYouKnowText = randomTip.Text;
                    this.DidYouKnowLink = randomTip.Url;
                }
            }
        }

        private void HandleMoreInfoClicked()
        {
            // Without a link the click does nothing, not even telemetry.
            if (this.DidYouKnowLink == null)
            {
                return;
            }

            // A telemetry event carrying the tip text is queued before the browser opens.
            TelemetryServiceManager.QueueTrack(
                   TelemetryEvents.SplashScreenInformation,
                   new Dictionary<string, object>() { { nameof(this.DidYouKnowLink), this.DidYouKnowText } });

            this.OpenUrlInBrowser(new Uri(this.DidYouKnowLink));
        }

        private void OpenUrlInBrowser(Uri url)
        {
            // The absolute URI is handed to Process.Start, leaving the system to open it with its
            // default handler.
            Process.Start(new ProcessStartInfo(url.AbsoluteUri));
        }
    }
}
