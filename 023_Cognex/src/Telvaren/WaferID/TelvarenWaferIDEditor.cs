/*
 * Opens the wafer identification screen: TelvarenWaferIDEditor implements the component
 * configuration service, and EditConfiguration casts the container it receives and asks it to show
 * a new TelvarenWaferIDScreen. The screen hosts one TelvarenWaferGUI control and wraps it in a
 * TelvarenWaferGUIController. One constructor takes a system, connection, display and title bar
 * delegate; the other, which the editor uses, routes title text to the grandparent control.
 * Disposing the screen disposes the controller and clears the reference.
 */
using System;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View.Implementation;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.WaferID.WaferIDControl.Communication;
using Cognex.Telvaren.WaferID.UI;
using Cognex.Telvaren.WaferID.Utility;


namespace Cognex.Telvaren.WaferID
{
    /// <summary>
    /// Component configuration service that shows the WaferID screen.
    /// </summary>
    public class TelvarenWaferIDEditor : ITelvarenComponentConfigurationService
    {
        private ITelvarenSystem _system;
        /// <summary>
        /// Replaced on each EditConfiguration call, and each call shows a fresh screen.
        /// </summary>
        private ITelvarenScreenContainer _screenContainer;

        /// <summary>
        /// Constructor for the TelvarenWaferIDEditor Class 
        /// </summary>
        public TelvarenWaferIDEditor(ITelvarenSystem system)
        {

            _system = system;
        }

        #region ITelvarenComponentConfigurationService Members

        public void EditConfiguration(object container)
        {

            // The container argument must implement ITelvarenScreenContainer; any other type makes
            // this cast throw InvalidCastException.
            _screenContainer = (ITelvarenScreenContainer) container;

           _screenContainer.ShowScreen(new TelvarenWaferIDScreen(_screenContainer), null);

        }

        public string EditConfigurationCaption
        {
            get { return String.Empty; }
        }

        #endregion
    }

    public class TelvarenWaferIDScreen : TelvarenScreen
    {
        ITelvarenSystem _system;
        ITelvarenScreenContainer _screenContainer;
        private TelvarenWaferGUIController _guiController;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Forwards to the hosted GUI; reads false and ignores writes while the GUI field is null.
        /// </summary>
        public bool GUIOnlinePromptToSave
        {
            get
            {
                return telvarenWaferGUI1 != null && telvarenWaferGUI1.GUIOnlinePromptToSave;
            }
            set
            {
                if (telvarenWaferGUI1 != null)
                {
                    telvarenWaferGUI1.GUIOnlinePromptToSave = value;
                }
            }
        }

        public TelvarenWaferIDScreen(ITelvarenSystem system,
            SensorConnection connection,
            ITelvarenScreenContainer container,
            SolmetorInSightDisplay display,
            SetTitleBar titleBarDelegate,
            bool showFileTab)
        {
            // connection is read below without a null check, so it must be non-null; setup runs
            // only when its InSight member is set, and otherwise the GUI keeps the Normal state
            // InitializeComponent gave it.
            _system = system;
            _screenContainer = container;

            /// Initializes the form.
            InitializeComponent();

            ((TelvarenView)telvarenWaferGUI1.MainView).UpdateControl = (ITelvarenUpdateControl)(_system.GetService(typeof(ITelvarenUpdateControl)));

            /// Anchor the main view to resize with the screen.
            telvarenWaferGUI1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            telvarenWaferGUI1.Update();

            /// Initialize the controller.
            _guiController = new TelvarenWaferGUIController(telvarenWaferGUI1, connection, system, display, titleBarDelegate, showFileTab);

            /// setup the screen 
            if (connection.InSight != null)
                SetupWaferIdScreen();
        }

        public TelvarenWaferIDScreen(ITelvarenScreenContainer container)
        {
            _screenContainer = container;

            /// Initializes the form.
            InitializeComponent();

            /// Anchor the main view to resize with the screen.
            telvarenWaferGUI1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            telvarenWaferGUI1.Update();

            /// Initialize the controller.
            _guiController = new TelvarenWaferGUIController(telvarenWaferGUI1);
            // The message is dropped when either Parent or Parent.Parent is missing, so titles
            // sent before the screen is placed in a container are lost.
            _guiController.setTitleBar = (message =>
            {
                /// if parent tab is available, set title to tab
                if (Parent != null && 
                    Parent.Parent != null)
                {
                    Parent.Parent.Text = message;
                }
            });

            /// setup the screen  
            SetupWaferIdScreen();
        }



        private void SetupWaferIdScreen()
        {

            // InitializeComponent already assigns this same state, so calling this again resets
            // the GUI to Normal.
            telvarenWaferGUI1.State = UI.TelvarenWaferGUIState.Normal;
        }

        public void SetDefaultTitleBar()
        {
            // Only acts when a title delegate is set, but _guiController itself is used without a
            // check, so this must not run after Dispose has set it to null.
            if (_guiController.setTitleBar != null)
            {
                _guiController.setTitleBar(telvarenWaferGUI1.GetFormatedTitleBarString(null, -111));
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            TelvarenAggregateView telvarenAggregateView1 = new TelvarenAggregateView();
            Cognex.Telvaren.Drawing.TelvarenBorder telvarenBorder1 = new Cognex.Telvaren.Drawing.TelvarenBorder();
            this.telvarenWaferGUI1 = new TelvarenWaferGUI();
            this.SuspendLayout();
            // 
            // telvarenWaferGUI1
            // 
            this.telvarenWaferGUI1.Anchor = ((System.Windows.Forms.AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.telvarenWaferGUI1.AppVersion = "";
            this.telvarenWaferGUI1.BarcodeCheckBox = false;
            this.telvarenWaferGUI1.ClickToZoomIn = true;
            this.telvarenWaferGUI1.FirmwareVersion = "";
            this.telvarenWaferGUI1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.telvarenWaferGUI1.HostName = "";
            this.telvarenWaferGUI1.IPAddress = "";
            this.telvarenWaferGUI1.Location = new System.Drawing.Point(0, 0);
            this.telvarenWaferGUI1.MacAddress = "";
            telvarenBorder1.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            telvarenBorder1.IndentSize = 0;
            telvarenBorder1.Margin = 0;
            telvarenBorder1.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            telvarenBorder1.Size = 0;
            telvarenAggregateView1.AllowSelection = false;
            telvarenAggregateView1.BackBrush = (Cognex.Telvaren.Drawing.ITelvarenBrush)null;
            telvarenAggregateView1.BackgroundImage = (Cognex.Telvaren.Imaging.ITelvarenImage)null;
            telvarenAggregateView1.BaseView = (Cognex.Telvaren.View.ITelvarenView)null;
            telvarenAggregateView1.Border = telvarenBorder1;
            telvarenAggregateView1.ChildViewsFill = true;
            telvarenAggregateView1.Container = (object)null;
            telvarenAggregateView1.Content = (object)null;
            telvarenAggregateView1.DisplayName = "mainview";
            telvarenAggregateView1.Enabled = true;
            telvarenAggregateView1.Height = System.Single.NaN;
            telvarenAggregateView1.HorizontalAlignment = Cognex.Telvaren.Drawing.TelvarenHorizontalAlignment.Left;
            telvarenAggregateView1.HorizontalContentAlignment = Cognex.Telvaren.Drawing.TelvarenHorizontalAlignment.Left;
            telvarenAggregateView1.MaxHeight = System.Single.PositiveInfinity;
            telvarenAggregateView1.MaxWidth = System.Single.PositiveInfinity;
            telvarenAggregateView1.MinHeight = 0;
            telvarenAggregateView1.MinWidth = 0;
            telvarenAggregateView1.MouseCaptured = false;
            telvarenAggregateView1.Scale = 1;
            telvarenAggregateView1.Secured = false;
            telvarenAggregateView1.Selected = false;
            telvarenAggregateView1.UpdateControl = (Cognex.Telvaren.ComponentModel.ITelvarenUpdateControl)null;
            telvarenAggregateView1.VerticalAlignment = Cognex.Telvaren.Drawing.TelvarenVerticalAlignment.Top;
            telvarenAggregateView1.VerticalContentAlignment = Cognex.Telvaren.Drawing.TelvarenVerticalAlignment.Center;
            telvarenAggregateView1.Visible = true;
            telvarenAggregateView1.Width = System.Single.NaN;
            this.telvarenWaferGUI1.MainView = telvarenAggregateView1;
            this.telvarenWaferGUI1.Name = "telvarenWaferGUI1";
            this.telvarenWaferGUI1.OcrCheckBox = false;
            this.telvarenWaferGUI1.ResultGraphics = null;
            this.telvarenWaferGUI1.SensorInformationGroupBox = true;
            this.telvarenWaferGUI1.SerialNumber = "";
            this.telvarenWaferGUI1.Size = new System.Drawing.Size(800, 480);
            this.telvarenWaferGUI1.State = UI.TelvarenWaferGUIState.Normal;
            this.telvarenWaferGUI1.SupportedMarkTypesGroupBox = true;
            this.telvarenWaferGUI1.TabIndex = 3;
            this.telvarenWaferGUI1.TwoDimensionCheckBox = false;
            this.telvarenWaferGUI1.ZoomPanState = (Cognex.Telvaren.Services.ZoomPanFlags.ZoomOut | Cognex.Telvaren.Services.ZoomPanFlags.ZoomIn);
            this.telvarenWaferGUI1.ZoomPanGraphicsEnabled = false;

            this.HandleCreated += new EventHandler(Cognex.Telvaren.WaferID.Utility.ControlParentFix.Control_HandleCreated);                         
            
            // 
            // TelvarenWaferIDScreen
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.telvarenWaferGUI1);
            this.Name = "TelvarenWaferIDScreen";
            this.Size = new System.Drawing.Size(800, 480);
            this.ResumeLayout(false);

        }
        #endregion

        private TelvarenWaferGUI telvarenWaferGUI1;

        #region Event Handlers


        /// <summary>
        /// Dispose the Wafer UI Controller and Form.
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // dispose of the GUI Controller
            if (disposing && _guiController != null)
            {
                // Clearing the field after disposing makes a second Dispose call skip the
                // controller.
                _guiController.Dispose();
                _guiController = null;
            }

            // Runs after the controller is released, whatever the disposing flag.
            base.Dispose(disposing);
        }

        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Closes the screen with an OK result.
            Close(TelvarenDialogResult.OK);
        }

    }
}
