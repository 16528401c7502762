/*
 * Settings screen for a DataMan reader, built on the shared TelvarenDataManScreenData. While the
 * screen is open it takes over the shared info label and the connection-change event. Done hands
 * the label back, unsubscribes and writes the chosen storage location. Exposure, factory reset and
 * config save send DMCC commands through the screen data and match replies by the id each send
 * returns. Exposure replies come through the shared _addHandler slot, and save replies through a
 * subscription to DmccResponseArrived made for each save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

using Cognex.Telvaren;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.UserInterface;
using Cognex.DataMan.SDK;
using Cognex.DataMan.SDK.Events;

namespace Cognex.Telvaren.DataMan
{
	/// <summary>
	/// Summary description for TelvarenDataManSystemSettingsScreen.
	/// </summary>
	internal class TelvarenDataManSystemSettingsScreen : TelvarenScreen
	{
		#region Private member variables

		private TelvarenButton btnDone;

		private TelvarenGroupBox grOuter;

		private TelvarenGroupBox grInner;

		private TelvarenButton btnRestore;

		private TelvarenButton btnAbout;

		private TelvarenLabel lblTitle;

		private TelvarenButton btnSetExposure;

		private TelvarenScrollableLabel lbInfo;

		private TelvarenDataManScreenData _screenData;

        private string _idGetExposure = String.Empty;
        private string _idGetExposureUs = String.Empty;
        private TelvarenButton btnSaveConfigReader;
        private TelvarenSelector selStorageLocation;
        private TelvarenGroupBox grpStorageLocation;

        private bool _changeExposureRequested;
        private TelvarenGroupAlignmentPresenter _alignmentPresenter;
        private string _idConfigSave;
        private TelvarenButton btnConfiguration;
        // The previous information label. The value is stored here because
        // information label in this screen is changed temporarily
        private TelvarenScrollableLabel lbPrevInfo;

		#endregion

		#region Constructors

		public TelvarenDataManSystemSettingsScreen( TelvarenDataManScreenData sd )
		{
			// Remember shared screen data
			_screenData = sd;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grOuter);
			// Connection changes toggle the reader controls. The call that follows applies the
			// current state at once, passing the negation of _initSystem as the connected flag.
			_screenData._connectChanged += new TelvarenDataManScreenData.ConnectChangedHandler( ConnectChanged );
			ConnectChanged(!_screenData._initSystem);

            // Kept so btnDone_Click can put the previous label back; until then the shared
            // _infoLabel points at this screen's lbInfo.
            lbPrevInfo = _screenData._infoLabel;
            _screenData._infoLabel = lbInfo; // Set info communication label

            // Selector value 1 means saving to USB and 0 means the other choice; btnDone_Click
            // maps the value back the same way.
            selStorageLocation.SelectedValue = _screenData._saveConfigurationToUSB ? 1 : 0;
            // Runs after ConnectChanged, so the exposure button stays enabled only if the reader
            // is connected and the trigger mode is not Presentation.
            btnSetExposure.Enabled = btnSetExposure.Enabled && !(sd._mainSystem.TriggerMode == ReaderTriggerMode.Presentation);
			// At this point _changeExposureRequested is still false, so the reply only sets the
			// button state and opens no screen.
			RequestExposure();
		}

		#endregion

		#region Private utilities

		private void ConnectChanged( bool connected )
		{
			EnableButtons( connected );
		}
		
		private void EnableButtons( bool enabled )
		{
			btnRestore.Enabled = enabled;
			btnAbout.Enabled = enabled;
            btnSetExposure.Enabled = enabled;
            selStorageLocation.Enabled = enabled;
            btnSaveConfigReader.Enabled = enabled;
        }

		#endregion
		#region Windows Form Designer generated code

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenDataManSystemSettingsScreen));
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption1 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption2 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnDone = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grOuter = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grInner = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.btnConfiguration = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnSaveConfigReader = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpStorageLocation = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.selStorageLocation = new Cognex.Telvaren.Controls.TelvarenSelector();
            this.btnSetExposure = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnAbout = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnRestore = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lbInfo = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
            this.grOuter.SuspendLayout();
            this.grInner.SuspendLayout();
            this.grpStorageLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((byte)(48)), ((byte)(48)), ((byte)(48)));
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((byte)(253)), ((byte)(253)), ((byte)(207)));
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // btnDone
            // 
            resources.ApplyResources(this.btnDone, "btnDone");
            this.btnDone.BackColor = System.Drawing.Color.FromArgb(((byte)(90)), ((byte)(98)), ((byte)(119)));
            this.btnDone.TelvarenDisabledImage = null;
            this.btnDone.DisabledImage = null;
            this.btnDone.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnDone.Image = global::Cognex.Telvaren.DataMan.Resources.CheckMark;
            this.btnDone.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnDone.LatchColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(128)), ((byte)(0)));
            this.btnDone.Latched = false;
            this.btnDone.Name = "btnDone";
            this.btnDone.Pushed = false;
            this.btnDone.PushedBackgroundImage = null;
            this.btnDone.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnDone.TextDecoration.DropShadow = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // grOuter
            // 
            resources.ApplyResources(this.grOuter, "grOuter");
            this.grOuter.BackColor = System.Drawing.Color.Gray;
            this.grOuter.Controls.Add(this.grInner);
            this.grOuter.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.grOuter.Name = "grOuter";
            this.grOuter.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            // 
            // grInner
            // 
            resources.ApplyResources(this.grInner, "grInner");
            this.grInner.BackColor = System.Drawing.Color.FromArgb(((byte)(64)), ((byte)(64)), ((byte)(64)));
            this.grInner.Controls.Add(this.btnConfiguration);
            this.grInner.Controls.Add(this.btnSaveConfigReader);
            this.grInner.Controls.Add(this.grpStorageLocation);
            this.grInner.Controls.Add(this.btnSetExposure);
            this.grInner.Controls.Add(this.btnAbout);
            this.grInner.Controls.Add(this.btnRestore);
            this.grInner.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.grInner.Name = "grInner";
            this.grInner.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.grInner.Resize += new System.EventHandler(this.grInner_Resize);
            // 
            // btnConfiguration
            // 
            this.btnConfiguration.BackColor = System.Drawing.Color.FromArgb(((byte)(90)), ((byte)(98)), ((byte)(119)));
            this.btnConfiguration.TelvarenDisabledImage = null;
            this.btnConfiguration.DisabledImage = null;
            resources.ApplyResources(this.btnConfiguration, "btnConfiguration");
            this.btnConfiguration.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("btnConfiguration.Image")));
            this.btnConfiguration.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnConfiguration.LatchColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(128)), ((byte)(0)));
            this.btnConfiguration.Latched = false;
            this.btnConfiguration.Name = "btnConfiguration";
            this.btnConfiguration.Pushed = false;
            this.btnConfiguration.PushedBackgroundImage = null;
            this.btnConfiguration.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnConfiguration.TextDecoration.DropShadow = true;
            this.btnConfiguration.Click += new System.EventHandler(this.btnConfiguration_Click);
            // 
            // btnSaveConfigReader
            // 
            resources.ApplyResources(this.btnSaveConfigReader, "btnSaveConfigReader");
            this.btnSaveConfigReader.BackColor = System.Drawing.Color.FromArgb(((byte)(90)), ((byte)(98)), ((byte)(119)));
            this.btnSaveConfigReader.TelvarenButtonImage = null;
            this.btnSaveConfigReader.TelvarenDisabledImage = null;
            this.btnSaveConfigReader.DisabledImage = null;
            this.btnSaveConfigReader.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnSaveConfigReader.Image = null;
            this.btnSaveConfigReader.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnSaveConfigReader.LatchColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(128)), ((byte)(0)));
            this.btnSaveConfigReader.Latched = false;
            this.btnSaveConfigReader.Name = "btnSaveConfigReader";
            this.btnSaveConfigReader.Pushed = false;
            this.btnSaveConfigReader.PushedBackgroundImage = null;
            this.btnSaveConfigReader.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnSaveConfigReader.TextDecoration.DropShadow = true;
            this.btnSaveConfigReader.Click += new System.EventHandler(this.btnSaveConfigReader_Click);
            // 
            // grpStorageLocation
            // 
            resources.ApplyResources(this.grpStorageLocation, "grpStorageLocation");
            this.grpStorageLocation.BackColor = System.Drawing.Color.Gray;
            this.grpStorageLocation.Controls.Add(this.selStorageLocation);
            this.grpStorageLocation.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.grpStorageLocation.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.grpStorageLocation.Name = "grpStorageLocation";
            this.grpStorageLocation.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            // 
            // selStorageLocation
            // 
            resources.ApplyResources(this.selStorageLocation, "selStorageLocation");
            this.selStorageLocation.BackColor = System.Drawing.Color.Transparent;
            this.selStorageLocation.ButtonBackColor = System.Drawing.Color.FromArgb(((byte)(90)), ((byte)(98)), ((byte)(119)));
            telvarenSelectionOption1.Image = null;
            resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
            telvarenSelectionOption1.Value = 0;
            telvarenSelectionOption2.Image = null;
            resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
            telvarenSelectionOption2.Value = 1;
            this.selStorageLocation.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
        telvarenSelectionOption1,
        telvarenSelectionOption2};
            this.selStorageLocation.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selStorageLocation.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.selStorageLocation.MaxSelections = 2;
            this.selStorageLocation.Name = "selStorageLocation";
            this.selStorageLocation.RenderVertical = true;
            this.selStorageLocation.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((byte)(83)), ((byte)(119)), ((byte)(86)));
            this.selStorageLocation.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selStorageLocation.SelectedIndex = 0;
            this.selStorageLocation.SelectedValue = 0;
            this.selStorageLocation.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.selStorageLocation.TextDecoration.DropShadow = true;
            // 
            // btnSetExposure
            // 
            this.btnSetExposure.BackColor = System.Drawing.Color.FromArgb(((byte)(90)), ((byte)(98)), ((byte)(119)));
            this.btnSetExposure.TelvarenDisabledImage = null;
            this.btnSetExposure.DisabledImage = null;
            resources.ApplyResources(this.btnSetExposure, "btnSetExposure");
            this.btnSetExposure.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnSetExposure.Image = ((System.Drawing.Image)(resources.GetObject("btnSetExposure.Image")));
            this.btnSetExposure.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnSetExposure.LatchColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(128)), ((byte)(0)));
            this.btnSetExposure.Latched = false;
            this.btnSetExposure.Name = "btnSetExposure";
            this.btnSetExposure.Pushed = false;
            this.btnSetExposure.PushedBackgroundImage = null;
            this.btnSetExposure.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnSetExposure.TextDecoration.DropShadow = true;
            this.btnSetExposure.Click += new System.EventHandler(this.btnSetExposureTime_Click);
            // 
            // btnAbout
            // 
            this.btnAbout.BackColor = System.Drawing.Color.FromArgb(((byte)(90)), ((byte)(98)), ((byte)(119)));
            this.btnAbout.TelvarenDisabledImage = null;
            this.btnAbout.DisabledImage = null;
            resources.ApplyResources(this.btnAbout, "btnAbout");
            this.btnAbout.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnAbout.Image = ((System.Drawing.Image)(resources.GetObject("btnAbout.Image")));
            this.btnAbout.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnAbout.LatchColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(128)), ((byte)(0)));
            this.btnAbout.Latched = false;
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Pushed = false;
            this.btnAbout.PushedBackgroundImage = null;
            this.btnAbout.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnAbout.TextDecoration.DropShadow = true;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.BackColor = System.Drawing.Color.FromArgb(((byte)(140)), ((byte)(68)), ((byte)(83)));
            this.btnRestore.TelvarenButtonImage = null;
            this.btnRestore.TelvarenDisabledImage = null;
            this.btnRestore.DisabledImage = null;
            resources.ApplyResources(this.btnRestore, "btnRestore");
            this.btnRestore.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnRestore.Image = null;
            this.btnRestore.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnRestore.LatchColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(128)), ((byte)(0)));
            this.btnRestore.Latched = false;
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Pushed = false;
            this.btnRestore.PushedBackgroundImage = null;
            this.btnRestore.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnRestore.TextDecoration.DropShadow = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // lbInfo
            // 
            resources.ApplyResources(this.lbInfo, "lbInfo");
            this.lbInfo.BackColor = System.Drawing.Color.Transparent;
            this.lbInfo.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lbInfo.Border.IndentSize = 0;
            this.lbInfo.Border.Margin = 0;
            this.lbInfo.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lbInfo.Border.Size = 0;
            this.lbInfo.ForeColor = System.Drawing.Color.FromArgb(((byte)(253)), ((byte)(253)), ((byte)(207)));
            this.lbInfo.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            // 
            // TelvarenDataManSystemSettingsScreen
            // 
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.grOuter);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.lblTitle);
            this.Name = "TelvarenDataManSystemSettingsScreen";
            resources.ApplyResources(this, "$this");
            this.Closed += new System.EventHandler(this.TelvarenDataManSystemSettingsScreen_Closed);
            this.grOuter.ResumeLayout(false);
            this.grInner.ResumeLayout(false);
            this.grpStorageLocation.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region Event handlers

        private void btnDone_Click(object sender, System.EventArgs e)
        {
            // A newly created delegate removes the earlier subscription because delegates compare
            // equal by target and method; after this, connection changes no longer reach this
            // screen.
            _screenData._connectChanged -= new TelvarenDataManScreenData.ConnectChangedHandler( ConnectChanged );

            _screenData._infoLabel = lbPrevInfo; // Restore info communication label
            // Only the Done path stores the selection, using the same 1-means-USB mapping as the
            // constructor.
            _screenData._saveConfigurationToUSB = selStorageLocation.SelectedValue == 1;
            Close(TelvarenDialogResult.OK);
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close(TelvarenDialogResult.Cancel);
        }

        private void btnAbout_Click(object sender, System.EventArgs e)
        {
            TelvarenDataManAboutDisplayUnitScreen screen = new TelvarenDataManAboutDisplayUnitScreen(_screenData);
            _screenData._mainScreen.ShowScreen(screen, null);
        }

        private void btnRestore_Click(object sender, System.EventArgs e)
        {
            TelvarenMessageBox.Show(this, Strings.RestoreFactoryDefaults,
                Strings.RestoreFactoryDefaultsQuery, MessageBoxButtons.YesNo, delegate(TelvarenDialogResult result)
                                                                                {
                                                                                    if (result == TelvarenDialogResult.Yes)
                                                                                    {
                                                                                        // The factory-default command is sent only after a
                                                                                        // Yes answer; any other answer sends nothing.
                                                                                        _screenData.SendDmcc("||>CONFIG.DEFAULT");
                                                                                    }
                                                                                });
        }
        
        private void btnSetExposureTime_Click(object sender, System.EventArgs e)
        {
			// Set before the queries go out, so the matching reply opens the exposure screen
			// instead of only updating the button.
			_changeExposureRequested = true;
			RequestExposure();
        }
		
		private void RequestExposure()
		{
			// Replaces any handler the screen data held. Both queries share this handler, and the
			// first reply carrying either id clears it.
			_screenData._addHandler = new TelvarenDataManScreenData.AddHandler( OnGetExposureDmccHandler );
            
            _idGetExposureUs = _screenData.SendDmcc("||>GET CAMERA.EXPOSURE-US");
            _idGetExposure = _screenData.SendDmcc("||>GET CAMERA.EXPOSURE");
		}

        private void OnGetExposureDmccHandler(object sender, DmccResponseArrivedEventArgs args)
        {
            // The flag is read and cleared only on a response to one of the exposure queries.
            if (args.Id == _idGetExposureUs || args.Id == _idGetExposure)
            {
                bool changeExposureRequested = _changeExposureRequested;
                _changeExposureRequested = false;
                _screenData._addHandler = null;
                if (!_screenData.CheckDmcc(this, args))
                    return;

                // True for a reply to the plain EXPOSURE query and false for a reply to the
                // EXPOSURE-US query; it selects the conversion below and is passed on to the
                // exposure screen.
                bool isMs = (args.Id == _idGetExposure);

                _idGetExposure = String.Empty;
                _idGetExposureUs = String.Empty;
                
                string[] bits = args.Data.Split(' ');
                // A first field of "ON" disables the exposure button and ends handling, whether or
                // not a change was requested.
                if (bits[0] == "ON")
                {
                    btnSetExposure.Enabled = false;
                    return;
                }

                if (changeExposureRequested == false)
                {
                    btnSetExposure.Enabled = true;
                    return;
                }

                int minExposure;
                if (isMs)
                {
                    // Convert ms -> idx
                    minExposure = Convert.ToInt32(bits[2]);
                    // Traced: a third field of 25 becomes 4 and a third field of 5 becomes 7.
                    // Values from the EXPOSURE-US reply are used as sent.
                    if (minExposure > 20)
                        minExposure -= 21;
                    else
                        minExposure += 2;
                }
                else
                {
                    minExposure = Convert.ToInt32(bits[2]);   
                }

                // Convert.ToInt32 accepts values above 32767, and a reply with fewer
                // than four fields throws IndexOutOfRangeException.
                int maxExposure = Convert.ToInt32(bits[3]);

                // Fields 0 and 1 of the reply go to the exposure screen as they are, together with
                // the unit flag and the minimum and maximum.
                TelvarenDataManExposureScreen screen = new TelvarenDataManExposureScreen(_screenData, isMs, minExposure, maxExposure, bits[0], bits[1]);
                _screenData._mainScreen.ShowScreen(screen, null);
            }
        }

        private void btnSaveConfigReader_Click(object sender, EventArgs e)
        {
            TelvarenMessageBox.Show(this, Strings.WriteToReaderConfirmation, Strings.AreYouSure, MessageBoxButtons.YesNo, delegate(TelvarenDialogResult result)
            {
                if (result == TelvarenDialogResult.Yes)
                {
                    // Subscribed per save and removed in the matching response, so each confirmed
                    // save gets exactly one callback.
                    _screenData._theSystem.DmccResponseArrived += OnDmccResponseArrived;
                    _idConfigSave = _screenData.SendDmcc("||>CONFIG.SAVE");

                    // These controls stay disabled until the reply whose id matches _idConfigSave
                    // arrives.
                    btnRestore.Enabled = false;
                    btnAbout.Enabled = false;
                    btnSetExposure.Enabled = false;
                    btnSaveConfigReader.Enabled = false;
                    selStorageLocation.Enabled = false;
                }
            });
        }

        private void OnDmccResponseArrived(object sender, DmccResponseArrivedEventArgs args)
        {
            // Only the response whose Id matches _idConfigSave is treated as the save result.
            if (args.Id != _idConfigSave)
                return;
            _screenData._theSystem.DmccResponseArrived -= OnDmccResponseArrived;
            // CheckDmcc only decides whether the success message appears; the controls below are
            // re-enabled in either case.
            if (_screenData.CheckDmcc(this, args))
            {
                TelvarenMessageBox.Show(this, Strings.ConfigSaveOK, null, MessageBoxButtons.OK, null);
            }
            
            btnRestore.Enabled = true;
            btnAbout.Enabled = true;
            btnSetExposure.Enabled = true;
            btnSaveConfigReader.Enabled = true;
            selStorageLocation.Enabled = true;
        }

       private void grInner_Resize(object sender, EventArgs e)
        {
            // EndUpdate is in the finally block, so it runs even if one of the size setters
            // throws.
            BeginUpdate();
            try
            {
                // Column margin
                int margin = 14;
                // Column width
                int width = (grInner.Size.Width - margin*3)/2;
                // Left column
                btnConfiguration.Left = margin;
                // Worked example: when grInner is 300 wide, each column is (300 - 42) / 2 = 129
                // wide.
                btnConfiguration.Width = width;
                btnSetExposure.Left = margin;
                btnSetExposure.Width = width;
                btnAbout.Left = margin;
                btnAbout.Width = width;
                btnSaveConfigReader.Left = margin;
                btnSaveConfigReader.Width = width;

                // Right column
                int left = margin + width + margin;
                // Continuing the example, the right column starts at 14 + 129 + 14 = 157, which
                // leaves equal margins on the outer edges and between the columns.
                grpStorageLocation.Left = left;
                grpStorageLocation.Width = width;
                btnRestore.Left = left;
                btnRestore.Width = width;
            }
            finally
            {
                EndUpdate();
            }
        }

        private void TelvarenDataManSystemSettingsScreen_Closed(object sender, EventArgs e)
        {
        }

        private void btnConfiguration_Click(object sender, EventArgs e)
        {
            TelvarenDataManConfigurationScreen screen = new TelvarenDataManConfigurationScreen(_screenData);
            // Like the About button, this opens a new screen that shares the same screen data and
            // is pushed through the main screen.
            _screenData._mainScreen.ShowScreen(screen, null);
        }
		#endregion
	}
}
