/*
 * Shows one image at a time from an image iterator held by the plugin, and lets the operator step
 * through images, zoom and pan, change the image folder, and send the current image to the
 * connected system. The constructor creates the iterator from the settings' default location,
 * advances it once, builds the controls and subscribes to connection and browser events.
 * BindServices then builds the display view for the current image, or an error view, and finishes
 * with UpdateButtons, which sets the buttons from the connection state and the load result.
 * Navigation, browse completion, an accepted settings change and a closed zoom editor all end in
 * BindServices, and only the first connection of the system group is consulted. OnClosed removes
 * the handlers attached in the constructor and by DisableViewControls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.ComponentModel.Implementation.SystemGroup;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.PlugIn.Embedded.ExternalImages;
using Cognex.Telvaren.VisionView.Controls.EmbeddedPlugIns.ExternalImages;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.VisionView.Controls.Properties;
using Point=System.Drawing.Point;

namespace Cognex.Telvaren.VisionView.Controls
{
    /// <summary>
    /// A ITelvarenScreen for displaying and allowing operators to select images for input and report
    /// </summary>
    internal partial class TelvarenImageViewerScreen : TelvarenScreen
    {
        #region Fields
        /// <summary>
        /// Supplies the default file location and the operator flags; the settings dialog writes
        /// new locations back into it.
        /// </summary>
        private readonly TelvarenImageViewerPlugInSettings _settings;
        private readonly TelvarenSystemGroup _systemGroup;
        private readonly TelvarenImageViewerPlugIn _plugin;
        /// <summary>
        /// Static, so every instance of this screen shares one zoom/pan state; BindServices copies
        /// its ROISize, Offset and ZoomMode into each new viewer, so the zoom chosen in the editor
        /// carries over to later images.
        /// </summary>
        private static readonly TelvarenEditableImage __editImage = new TelvarenEditableImage(null);
        /// <summary>
        /// Set by BindServices for every outcome; UpdateButtons reads it to disable sending and
        /// zooming when the current image failed to load.
        /// </summary>
        private bool _errorWhileLoading;
        /// <summary>
        /// Connection views already subscribed to ViewsUpdated, so a view is never subscribed twice
        /// and OnClosed can detach each one.
        /// </summary>
        private readonly List<TelvarenSystemConnectionView> _connectionViews = new List<TelvarenSystemConnectionView>();
        #endregion Fields

        #region Constructor

        public TelvarenImageViewerScreen(TelvarenImageViewerPlugInSettings settings, TelvarenSystemGroup systemGroup, TelvarenImageViewerPlugIn plugin)
        {
            _settings = settings;
            _systemGroup = systemGroup;

            _plugin = plugin;
            // The browser action finishes on its own, so the display is rebuilt from its
            // completion event; the handler is removed in OnClosed.
            _plugin.BrowserAction.ActionCompleted += BrowserActionOnActionCompleted;
            _plugin.LocationStore = null;
            // MoveNext runs before BindServices reads the position, and BindServices shows an
            // image only when CurrentIndex is above 0.
            _plugin.ImageIterator = ImageIterator.CreateFor(_settings.DefaultFileLocationFor(systemGroup));
            _plugin.ImageIterator.MoveNext();

            InitializeComponent();

            // The title joins two lines with a newline: the viewer caption and the connected
            // system's browse name, or the not-connected text; UpdateButtons rewrites it whenever
            // the connection changes.
            btnSetting.Visible = _settings.EnableSettingForOperator;
            this.lblPanelTitle.Text = Strings.ImageViewer + "\n" +
                          (_systemGroup.Connections[0].ConnectedSystem != null
                              ? ((ITelvarenNamedItem)_systemGroup.Connections[0].ConnectedSystem).BrowseName
                              : Strings.NotConnected);
            // Button state and title follow the first connection from here on; both handlers are
            // removed in OnClosed.
            _systemGroup.Connections[0].ConnectedSystemStateChanged += TelvarenImageViewerScreen_ConnectedSystemStateChanged;
            _systemGroup.Connections[0].ConnectedSystemChanged += TelvarenImageViewerScreen_ConnectedSystemChanged;

            this.mcp_Controls.LockControlOrder(this.mcp_Controls.CreateMoreButton(this.btnBrowser));
            
            prbLoading.Minimum = 0;
            prbLoading.Maximum = 100;
            prbLoading.Value = 0;
            // Centers the progress bar over the display; a 640x480 display with a 200x20 bar gives
            // (220, 230). OnResize repeats this calculation.
            prbLoading.Location = new Point(telvarenDisplay.Size.Width / 2 - prbLoading.Size.Width / 2, telvarenDisplay.Size.Height / 2 - prbLoading.Size.Height / 2);

            BindServices();

            // Turn on quick transition, so when the screen is shown as result of a plugin
            // the screen that contains the command is closed immediately.
            QuickTransition = true;
        }
        #endregion Constructor

        #region Controller logic

        /// <summary>
        /// Rebuilds the display for the iterator's current image and then refreshes the buttons;
        /// every navigation, browse and settings path ends here.
        /// </summary>
        private void BindServices()
        {
            // Paints pending invalidations first, so the screen is current before the file fetch
            // below reports progress.
            Update();

            var imageIterator = _plugin.ImageIterator;

            // Fetching the local path reports progress through UpdateProgressBar; an image is
            // shown only when a path comes back and the position is above 0.
            if (imageIterator.GetCurrentLocalFilePath(this.UpdateProgressBar) != null && (imageIterator.CurrentIndex > 0))
            {
                prbLoading.Visible = false;
                string errorMessage = string.Empty;

                TelvarenImageViewer imageViewer = null;
                try
                {
                    imageViewer = new TelvarenImageViewer(imageIterator.CurrentLocalFilePath, imageIterator.CurrentOriginalFilePath);

                    // Applies the shared zoom/pan state so a new image opens with the zoom last
                    // chosen in the editor.
                    imageViewer.SetZoomPanSettings(__editImage.ROISize, __editImage.Offset, __editImage.ZoomMode);

                    var imageViewerView = imageViewer.CreateView("ImageOnly");

                    // Wraps the image so the file name is drawn above it and the position below
                    // it, for example "3/12" for the third of twelve images.
                    var finalView = new TelvarenZoomPanControlViewWithText(new TelvarenNamedItem("ImageService", "ImageService", null), imageIterator.CurrentFileName,
                                                                  string.Format("{0}/{1}", imageIterator.CurrentIndex, imageIterator.ImageCount));

                    finalView.AddView(imageViewerView);

                    telvarenDisplay.View = finalView;

                    imageViewer.RefreshImage();

                    this._errorWhileLoading = false;
                }
                catch (Exception)
                {
                    errorMessage = Strings.FailedToloadImage + " " + imageIterator.CurrentFileName;
                }

                // Any one of three signals selects the error view: the viewer was never built, it
                // reports a load error after the refresh, or an exception set a message.
                if (imageViewer == null || imageViewer.ErrorWhileLoadingImage || !string.IsNullOrEmpty(errorMessage))
                {
                    if (string.IsNullOrEmpty(errorMessage))
                        errorMessage = Strings.FailedToloadImage + " " + imageIterator.CurrentFileName;

                    var errorView = new TelvarenErrorView(new TelvarenNamedItem("ErrorView", "ErrorView", "ErrorView")) { Text = errorMessage };
                    telvarenDisplay.View = errorView;
                    this._errorWhileLoading = true;
                }

                // Applied to whichever view ended up on the display, so its parts take no input.
                DisableViewControls(telvarenDisplay.View);
            }
            else
            {
                string errorMessage;
                // The iterator's own message wins; otherwise a file-not-found or other IO
                // exception names the file, and anything else reports that no image was found.
                if (imageIterator.ErrorMessage != null)
                {
                    errorMessage = imageIterator.ErrorMessage;
                }
                else if (imageIterator.LastException is FileNotFoundException)
                {
                    errorMessage = Strings.FailedToloadImage + " " + imageIterator.CurrentFileName;
                }
                else if (imageIterator.LastException is IOException)
                {
                    errorMessage = Strings.FailedToloadImage + " " + imageIterator.CurrentFileName;
                }
                else
                {
                    errorMessage = Strings.NoAvailableImageDetected;
                }
                var errorView = new TelvarenErrorView(new TelvarenNamedItem("ErrorView", "ErrorView", "ErrorView")) { Text = errorMessage };
                telvarenDisplay.View = errorView;
                this._errorWhileLoading = true;
            }

            // Must follow the assignments of _errorWhileLoading above, because the button rules
            // read it.
            UpdateButtons();
        }

        private void UpdateProgressBar(int status)
        {
            prbLoading.Value = status;
            // Repaints at once, because the callback runs while the file is still being fetched.
            prbLoading.Update();

            // Visible only strictly between 0 and 100: 50 shows the bar, while 0 and 100 hide it.
            prbLoading.Visible = (status < 100 
                && status > 0);
        }

        private void UpdateButtons()
        {
            var imageIterator = _plugin.ImageIterator;

            // Stepping needs more than one image; Prev always copies Next's state.
            btnNext.Enabled = imageIterator.ImageCount > 1;
            btnPrev.Enabled = btnNext.Enabled;

            if (this._systemGroup.Connections[0].ConnectedSystem != null)
            {
                // A missing service comes back null, which hides the send button below.
                ITelvarenOnlineOfflineService service = (ITelvarenOnlineOfflineService)this._systemGroup.Connections[0].ConnectedSystem.GetService(
                    typeof(ITelvarenOnlineOfflineService));
                ITelvarenImageTransferService transferService = (ITelvarenImageTransferService)this._systemGroup.Connections[0].ConnectedSystem.GetService(
                    typeof(ITelvarenImageTransferService));

                var isEmulator = this._systemGroup.Connections[0].ConnectedSystem.SystemInformation.TypeInformation.IsEmulator;

                // Visibility needs both services and the setting; being enabled further needs the
                // system online in the Normal condition, at least one image, no load error, and a
                // system that is not an emulator.
                var showSendToSensor = (transferService != null &&
                                        service != null &&
                                        _settings.EnableSendImageToSensor);

                this.btnSendToSensor.Visible = showSendToSensor;
                this.btnSendToSensor.Active = showSendToSensor;
                this.btnSendToSensor.Enabled = service != null
                                               && service.IsOnline == TelvarenCondition.Normal
                                               && imageIterator.ImageCount > 0
                                               && !_errorWhileLoading
                                               && !isEmulator;

                this.btnZoomPanFilmstrip.Enabled = (imageIterator.ImageCount > 0) && !_errorWhileLoading;
                this.btnSetting.Enabled = _settings.EnableSettingForOperator;
                this.btnBrowser.Enabled = true;
                this.lblPanelTitle.Text = Strings.ImageViewer + "\n" +
                                          ((ITelvarenNamedItem)this._systemGroup.Connections[0].ConnectedSystem).BrowseName;
            }
            else
            {
                // With no connected system, zoom and send visibility keep their previous values;
                // only these three are turned off.
                this.btnSendToSensor.Enabled = false;
                this.btnSetting.Enabled = false;
                this.btnBrowser.Enabled = false;

                this.lblPanelTitle.Text = Strings.ImageViewer + "\n" +
                                          Strings.NotConnected;
            }

            // Lays the panel out again, since button visibility may have changed.
            this.mcp_Controls.Arrange();
        }

        /// <summary>
        /// Recursively turns off input on a view tree and returns whether anything below it stays
        /// enabled. Zoom-pan views keep their own Enabled; other views are disabled unless a child
        /// returned true, and scroll bar views are always kept enabled. An already disabled view is
        /// left alone and returns false. For an aggregate holding an enabled zoom-pan view and a
        /// plain view, the children return true and false, so the aggregate stays enabled.
        /// </summary>
        private bool DisableViewControls(ITelvarenView view)
        {
            var enable = view.Enabled;
            
            if (enable)
            {
                if (!(view is TelvarenZoomPanView))
                {
                    // Connection views change their children later, so they are subscribed once to
                    // have this pass run again.
                    if (view is TelvarenSystemConnectionView && !_connectionViews.Contains(view as TelvarenSystemConnectionView))
                    {
                        _connectionViews.Add(view as TelvarenSystemConnectionView);
                        (view as TelvarenSystemConnectionView).ViewsUpdated += TelvarenAdjustImageScreen_ViewsUpdated;
                    }

                    enable = false;
                    if (view is TelvarenAggregateView)
                    {
                        foreach (var v in (view as TelvarenAggregateView).GetViews())
                        {
                            enable |= DisableViewControls(v);
                        }
                    }
                }

                // A scroll bar view with no enabled child stays enabled here but still returns
                // false.
                view.Enabled = enable || view is TelvarenScrollBarView;
            }

            return enable;
        }

        /// <summary>
        /// Runs the disabling pass again on a connection view whose children changed; exceptions
        /// are swallowed so none reaches the code raising the event.
        /// </summary>
        private void TelvarenAdjustImageScreen_ViewsUpdated(object sender, EventArgs e)
        {
            try
            {
                DisableViewControls(sender as ITelvarenView);
            }
            catch (Exception) { }
        }

        #endregion Controller logic

        #region Event Handling

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close(TelvarenDialogResult.OK);
        }

        private void btnZoomPan_Click(object sender, EventArgs e)
        {
            try
            {
                var imageItterator = _plugin.ImageIterator;

                // Without a current screen or an edit service, the click does nothing.
                var currentScreen = this.ScreenContainer.CurrentScreen;
                var editService = currentScreen == null ? null : (ITelvarenEditService)currentScreen.GetService(typeof (ITelvarenEditService));

                if(editService != null)
                {
                    // Loads the current image into the shared editable image; the callback runs
                    // BindServices on both OK and Cancel, so the display picks up whatever zoom
                    // state the editor left.
                    __editImage.Value = new TelvarenImageViewer(imageItterator.CurrentLocalFilePath, imageItterator.CurrentOriginalFilePath);
                    editService.BeginEdit(__editImage, TelvarenDialogResult.Cancel | TelvarenDialogResult.OK, null, result => BindServices());
                }
            }
            catch (IOException)
            {
                //if the file selected is not found on filesystem, return better message
                TelvarenMessageBox.Show(this, Strings.UnableToFindSelectedImage, null, MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnZoomPan_Click", ex);
            }
        }

        private void btnSetting_Click(object sender, EventArgs e)
        {
            try
            {
                var currentScreen = this.ScreenContainer.CurrentScreen;
                var editService = currentScreen == null ? null : (ITelvarenEditService)currentScreen.GetService(typeof (ITelvarenEditService));
                if (editService != null)
                {
                    // The dialog starts at the current default location, and its apply-to-all
                    // callback is SettingAppyToAllClick.
                    var locationConfig = new TelvarenFileLocationScreenConfig(new ApplyToAllCallBack(SettingAppyToAllClick),
                                                                        _settings.DefaultFileLocationFor(_systemGroup));

                    var editLocationConfig = new TelvarenEditableValue<TelvarenFileLocationScreenConfig>(null, locationConfig);

                    editService.BeginEdit(editLocationConfig, TelvarenDialogResult.Cancel | TelvarenDialogResult.OK,
                        Strings.ImageLocationSettings,
                        result =>
                        {
                            // Only an OK with a connected system stores the location under that
                            // system's browse name, saves it, and rebuilds the iterator from the
                            // new default location before rebinding.
                            if (result == TelvarenDialogResult.OK && _systemGroup.Connections[0].ConnectedSystem != null)
                            {
                                    _settings.FileLocations.SetSetting(((ITelvarenNamedItem)_systemGroup.Connections[0].ConnectedSystem).BrowseName,
                                                                        editLocationConfig.Value.FileLocation);

                                    _plugin.SaveSettings();
                                    _plugin.ImageIterator = ImageIterator.CreateFor(_settings.DefaultFileLocationFor(_systemGroup));
                                    _plugin.ImageIterator.MoveNext();
                                    BindServices();
                                }
                            });
                        }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnSetting_Click", ex);
            }
        }

        /// <summary>
        /// Asks for a yes/no confirmation and applies the location to every stored entry only on
        /// Yes.
        /// </summary>
        private void SettingAppyToAllClick(TelvarenFileLocation location)
        {
            TelvarenMessageBox.Show(this, Strings.SettingsApplyToAll, null, MessageBoxButtons.YesNo,
                result =>
            {
                if(result == TelvarenDialogResult.YES)
                { 
                    _settings.FileLocations.ApplyToAll(location);
                }
            });
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            // The iterator decides what happens at the first image; the display is rebuilt from
            // whatever position results.
            _plugin.ImageIterator.MovePrevious();
            BindServices();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            _plugin.ImageIterator.MoveNext();
            BindServices();
        }

        private void btnBrowser_Click(object sender, EventArgs e)
        {
            // The display is rebuilt later from the ActionCompleted event, not here.
            _plugin.BrowserAction.PerformAction();
        }

        private void BrowserActionOnActionCompleted(object sender, EventArgs eventArgs)
        {
            BindServices();
        }

        private void btnSendToSensor_Click(object sender, EventArgs e)
        {
            try
            {
                // The screen closes with OK only when sending succeeds; an IO exception shows a
                // message and any other exception is logged, and in both cases the screen stays
                // open.
                ImageUploader.SendImageTo(this._systemGroup.Connections[0].ConnectedSystem,
                                                           _plugin.ImageIterator.CurrentLocalFilePath);
                
                this.Close(TelvarenDialogResult.OK);
            }
            catch (IOException)
            {
                //if the file selected is not found on filesystem, return better message
                TelvarenMessageBox.Show(this, Strings.UnableToFindSelectedImage, null, MessageBoxButtons.OK);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnSendToSensor_Click", ex);
            }
        }

        private void TelvarenImageViewerScreen_ConnectedSystemChanged(object sender, EventArgs e)
        {
            this.UpdateButtons();
        }

        private void TelvarenImageViewerScreen_ConnectedSystemStateChanged(object sender, TelvarenConnectedSystemStateChangedEventArgs args)
        {
            this.UpdateButtons();
        }

        /// <summary>
        /// Called when this ITelvarenScreen is closed.
        /// </summary>
        protected override void OnClosed()
        {
            // Checks the length first, since the group could have no connections left when the
            // screen closes.
            if (this._systemGroup.Connections.Length > 0)
            {
                this._systemGroup.Connections[0].ConnectedSystemStateChanged -= TelvarenImageViewerScreen_ConnectedSystemStateChanged;
                this._systemGroup.Connections[0].ConnectedSystemChanged -= TelvarenImageViewerScreen_ConnectedSystemChanged;
            }

            _plugin.BrowserAction.ActionCompleted -= BrowserActionOnActionCompleted;
            // Detaches every connection view that DisableViewControls subscribed, then empties the
            // list.
            foreach (var connectionView in _connectionViews)
            {
                connectionView.ViewsUpdated -= TelvarenAdjustImageScreen_ViewsUpdated;
            }
            _connectionViews.Clear();
            base.OnClosed();
        }

        #endregion Event Handling

        #region Overridden methods
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The null check covers resizes raised before InitializeComponent has assigned the
            // field.
            if (prbLoading != null)
                prbLoading.Location = new Point(telvarenDisplay.Size.Width / 2 - prbLoading.Size.Width / 2, telvarenDisplay.Size.Height / 2 - prbLoading.Size.Height / 2);
        }
        #endregion

        /// <summary>
        /// Zoom-pan control view that also draws one text line at the top and one at the bottom.
        /// </summary>
        private class TelvarenZoomPanControlViewWithText : TelvarenZoomPanControlView
        {
            private string _topText;
            private string _downText;

            public TelvarenZoomPanControlViewWithText(ITelvarenNamedItem name, string topText, string downText)
                : base(name)
            {
                this._downText = downText;
                this._topText = topText;
            }

            /// <summary>
            /// Each string is drawn twice, first in dark gray and then in amber one pixel up and
            /// left, which gives a shadow. The top box starts at 26 minus the font size, so a size
            /// 10 font gives y 16; the bottom box starts 26 above LastY. Both boxes are 20 high and
            /// span the client width less one pixel.
            /// </summary>
            protected override void InternalDraw(ITelvarenSurface surface)
            {
                base.InternalDraw(surface);

                var bigFont = TelvarenFonts.MonospaceName2;
                var format = new TelvarenStringFormat(TelvarenHorizontalAlignment.Center, TelvarenVerticalAlignment.Top, TelvarenStringFormatFlags.Default);
                var topTextDestination = new TelvarenRectangleF(ClientBounds.X + 1, 26 - bigFont.Size, ClientBounds.SizeX - 1, 20);

                surface.DrawString(this._topText, bigFont, TelvarenBrushes.DarkGray, topTextDestination, format);
                topTextDestination.Location += new TelvarenVector2F(-1, -1);
                surface.DrawString(this._topText, bigFont, TelvarenBrushes.Amber, topTextDestination, format);

                var downTextDestination = new TelvarenRectangleF(ClientBounds.X + 1, ClientBounds.LastY - 26, ClientBounds.SizeX - 1, 20);

                surface.DrawString(this._downText, bigFont, TelvarenBrushes.DarkGray, downTextDestination, format);
                downTextDestination.Location += new TelvarenVector2F(-1, -1);
                surface.DrawString(this._downText, bigFont, TelvarenBrushes.Amber, downTextDestination, format);
            }
        }
    }
}
