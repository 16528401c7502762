/*
 * Full-screen live image view for a set of connected systems, with a back button driven by an
 * OK/Cancel presenter. The connections passed in are loaded into a system group, and services are
 * then looked up through that group. BindServices turns live acquisition on if it is enabled,
 * points the display at an image-only view of the group, and pushes the configured live image
 * quality to each connection. BindServices runs again whenever the group reports that its services
 * changed. OnClosed switches live acquisition off, and Dispose detaches the handler and empties
 * the group.
 */
using System;
using System.ComponentModel;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.View;
using Cognex.Telvaren.ComponentModel.Implementation.SystemGroup;
using Cognex.Telvaren.VisionView.Controls;
using Cognex.Telvaren;
using Cognex.VisionView.Common;

namespace Cognex.Telvaren.VisionView.Controls
{
    class TelvarenFocusImageScreen : TelvarenScreen
    {
        #region Private Data

        /// <summary>
        /// Each screen instance gets its own group with a fixed all-systems identity; BindServices,
        /// OnClosed and Dispose all reach services through it.
        /// </summary>
        TelvarenSystemGroup _systemGroup = new TelvarenSystemGroup(new TelvarenSystemInformation(
                                                        "telvaren-systemgroup://AllSystems",
                                                        null, String.Empty, String.Empty,
                                                        String.Empty, "AllSystems", Strings.AllSensors,
                                                        null, String.Empty,
                                                        null));
        TelvarenSystemConnection[] _activeConnections;
        TelvarenOKCancelPresenter _closePresenter;

        #endregion

        #region Constructions
        
        /// <summary>
        /// Creates the a new TelvarenFocusImageScreen object.
        /// </summary>
        public TelvarenFocusImageScreen()
        {
            InitializeComponent();
            base.QuickTransition = true;

            _closePresenter = new TelvarenOKCancelPresenter(this, btnBack, null);
        }



        /// <summary>
        /// Creates the a new TelvarenFocusImageScreen object.
        /// </summary>
        public TelvarenFocusImageScreen(TelvarenSystemConnection[] activeConnections)
            : this()
        {
            _activeConnections = activeConnections;

            // Get the status style
            _systemGroup.StatusIconStyle = TelvarenVisionViewSettings.CurrentSettings.StatusLevelStyle;

            // Add the active systems.
            _systemGroup.ClearConnections();
            // An empty array leaves the group with no connections, so BindServices returns at its
            // first check and the display is never given a view.
            _systemGroup.AddConnections(_activeConnections);

            // Subscribed before the first bind so later service changes rebind the display;
            // Dispose removes this handler.
            _systemGroup.ServicesChanged += new EventHandler(SystemGroup_ServicesChanged);

            // Get the close style
            _closePresenter = new TelvarenOKCancelPresenter(this, btnBack, null);

            // Bind the active connections.
            BindServices();
        }

        void SystemGroup_ServicesChanged(object sender, EventArgs e)
        {
            // A rebind failure is logged as critical instead of being rethrown, so it does not
            // escape from inside the group's event.
            try
            {
                BindServices();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("SystemGroup_ServicesChanged",
                    ex);
            }
        }


        /// <summary>
        /// If we're live-acquiring, turn it off when this screen is closed
        /// </summary>
        protected override void OnClosed()
        {
            if (null != _systemGroup)
            {
                ITelvarenLiveAcquisitionService liveAcq = _systemGroup.GetService(typeof(ITelvarenLiveAcquisitionService)) as ITelvarenLiveAcquisitionService;
                if (liveAcq != null)
                {
                    try
                    {
                        // A failure here is only traced, so closing still goes on to
                        // base.OnClosed.
                        liveAcq.LiveAcquisition = TelvarenCondition.False;
                    }
                    catch (Exception ex)
                    {
                        TelvarenTrace.TraceError("Exception clearing LiveAcquisition: " + ex.Message); 
                    }
                }
            }

            base.OnClosed();
        }


        /// <summary
        /// >
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_systemGroup != null)
                {
                    // The handler is detached before the group is emptied and the field is set to
                    // null; any BindServices call after this returns at its null check.
                    _systemGroup.ServicesChanged -= new EventHandler(SystemGroup_ServicesChanged);
                    _systemGroup.ClearConnections();
                    _systemGroup = null;
                }
                
              if (components != null)
              {
                components.Dispose();
              }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Overrides

        private void BindServices()
        {
            // Try to get the connection to the system
            if (null == _systemGroup || _systemGroup.Connections.Length == 0)
            {
                return;
            }

            // Get the live acquisition service and turn live-acq on for this screen.
            ITelvarenLiveAcquisitionService liveAcq = _systemGroup.GetService(typeof(ITelvarenLiveAcquisitionService)) as ITelvarenLiveAcquisitionService;
            // Live acquisition is requested only when the service reports it enabled; if setting
            // it throws, the error is traced and binding still goes on to set the view.
            if (liveAcq != null && liveAcq.LiveAcquisitionEnabled)
            {
                try
                {
                    liveAcq.LiveAcquisition = TelvarenCondition.True;       // Start live-acq when we display the image
                }
                catch (Exception ex)
                {
                    TelvarenTrace.TraceError("Exception setting LiveAcquisition: " + ex.Message); 
                }
            }

            // Bind the display to the connections 
            telvarenDisplay.View = _systemGroup.CreateView("ImageOnly");

            // Runs on every bind, so each services change reapplies the configured live quality.
            SetLiveImageQuality(_systemGroup.Connections );
        }

        /// <summary>
        /// Sets the Live Image Quality directly on the image settings service
        /// </summary>
        public static void SetLiveImageQuality(TelvarenSystemConnection[] connections)
        {
            // The array must not be null, because foreach over null throws; an empty array changes
            // nothing.
            foreach (TelvarenSystemConnection conn in connections)
            {
                ITelvarenServiceProvider provider = conn.ConnectedSystem;
                // A connection with no connected system is skipped, so the other connections are
                // still configured.
                if (null == provider)
                    continue;
                ITelvarenImageConfigureService svc = provider.GetService(typeof(ITelvarenImageConfigureService)) as ITelvarenImageConfigureService;
                if (null != svc)
                {
                    // The configuration is read, its quality changed, and then assigned back; the
                    // setter is what hands the new quality to the service.
                    Cognex.Telvaren.Imaging.TelvarenImageConfiguration imgCfg = svc.ImageConfiguration;
                    imgCfg.ImageQuality = TelvarenVisionViewSettings.CurrentSettings.LiveImageQuality;
                    svc.ImageConfiguration = imgCfg;
                }
            }
        }
        #endregion

        #region Auto Generated code
  private System.ComponentModel.IContainer components;
  private TelvarenButton btnBack;
  private TelvarenViewControl telvarenDisplay;


  /// <summary>
  /// The back button takes its resources under the key btnOK and is also named btnOK, so its
  /// resource entries use that name, not btnBack.
  /// </summary>
  private void InitializeComponent()
  {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenFocusImageScreen));
      this.btnBack = new Cognex.Telvaren.Controls.TelvarenButton();
      this.telvarenDisplay = new Cognex.Telvaren.Controls.TelvarenViewControl();
      this.SuspendLayout();
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnBack, "btnOK");
      this.btnBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
      this.btnBack.DisabledForeColor = System.Drawing.Color.Gray;
      this.btnBack.DisabledImage = null;
      this.btnBack.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
      this.btnBack.Image = null;
      this.btnBack.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((((int)Cognex.Telvaren.Drawing.TelvarenHorizontalAlignment.Right | (int)Cognex.Telvaren.Drawing.TelvarenHorizontalAlignment.Left) 
            | (int)Cognex.Telvaren.Drawing.TelvarenVerticalAlignment.Bottom)));
      this.btnBack.Name = "btnOK";
      this.btnBack.Pushed = false;
      this.btnBack.PushedBackgroundImage = null;
      this.btnBack.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((int)Cognex.Telvaren.Drawing.TelvarenHorizontalAlignment.Center | (int)Cognex.Telvaren.Drawing.TelvarenVerticalAlignment.Middle)));
      this.btnBack.TextDecoration.DropShadow = true;
      // 
      // telvarenDisplay
      // 
      resources.ApplyResources(this.telvarenDisplay, "telvarenDisplay");
      this.telvarenDisplay.BackColor = System.Drawing.Color.Transparent;
      this.telvarenDisplay.ForeColor = System.Drawing.Color.Black;
      this.telvarenDisplay.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((((int)Cognex.Telvaren.Drawing.TelvarenHorizontalAlignment.Right | (int)Cognex.Telvaren.Drawing.TelvarenHorizontalAlignment.Left) 
            | (int)Cognex.Telvaren.Drawing.TelvarenVerticalAlignment.Bottom)));
      this.telvarenDisplay.Name = "telvarenDisplay";
      this.telvarenDisplay.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(((int)Cognex.Telvaren.Drawing.TelvarenHorizontalAlignment.Center | (int)Cognex.Telvaren.Drawing.TelvarenVerticalAlignment.Middle)));
      this.telvarenDisplay.View = null;
      // 
      // TelvarenFocusImageScreen
      // 
      this.Controls.Add(this.btnBack);
      this.Controls.Add(this.telvarenDisplay);
      this.Name = "TelvarenFocusImageScreen";
      resources.ApplyResources(this, "$this");
      this.ResumeLayout(false);

  }
        #endregion
    }
}
