/*
 * Shows and edits the match strings that a reader checks for three symbol groups (Data Matrix, QR
 * and 1D), and can learn one from a scanned code. Reader state is read through a chain of DMCC
 * commands. Each response handled in DmccHandler stores its value and sends the next command,
 * matched by the id that SendDmcc returned. The chain reads the feature keys, the device type and
 * each symbology, then the validation type and match string for programming targets 1, 2 and 3,
 * and only its last step re-enables the screen. Checkbox, Set and Learn handlers send SET or TRAIN
 * commands, and a finished learn in OnResultArrived restarts the whole read. The screen borrows
 * the shared info label from the screen data and gives it back when Done is pressed.
 */
namespace Cognex.Telvaren.DataMan
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Cognex.Telvaren.Controls;
    using Cognex.Telvaren.Data.Implementation;
    using Cognex.Telvaren.Drawing;
    using Cognex.Telvaren.UserInterface;
    using Cognex.DataMan.SDK;
    using Cognex.DataMan.SDK.Events;

    #endregion

    /// <summary>
    /// The screen for the match string settings.
    /// </summary>
    class TelvarenDataManMatchStringScreen : TelvarenScreen
    {
        /// <summary>
        /// Keys for _enabledSymbologies; in the shown code the numeric values are never sent to the
        /// reader, and the order of the members differs from the order in which the symbologies are
        /// queried.
        /// </summary>
        private enum Symbology
        {
            FOR_STATE_AUS = 0,
            FOR_STATE_IMB = 1,
            FOR_STATE_JAP = 2,
            FOR_STATE_UPU = 3,
            C128 = 4,
            C39 = 5,
            C93 = 6,
            CODABAR = 7,
            DATABAR = 8,
            DATAMATRIX = 9,
            EAN_UCC = 10,
            I2O5 = 11,
            MICROPDF417 = 12,
            PDF417 = 13,
            PHARMACODE = 14,
            PLANET = 15,
            POSTNET = 16,
            QR = 17,
            UPC_EAN = 18,
            VERICODE = 19

        }

        #region Construction

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sd">The screen data.</param>
        //--------------------------------------------------------------------------------
        public TelvarenDataManMatchStringScreen(TelvarenDataManScreenData sd)
        //--------------------------------------------------------------------------------
        {
            // The screen data owns the reader connection, and every command and response on this
            // screen goes through it.
            _screenData = sd;
            this.InitializeComponent();
            //_alignmentPresenter handles the alignment of content within the grMain group
            _grMainWidth = this.grMain.Width;
            // Built after InitializeComponent because it needs grMain to exist.
            _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, this.grMain);
            Cognex.DataMan.SDK.DataManSystem ds = _screenData._theSystem;
            // ConnectChanged removes and re-adds this same handler when connected, so together
            // with this line the screen ends up with exactly one subscription; when not connected
            // it ends up with none.
            ds.DmccResponseArrived += new DataManSystem.DmccResponseArrivedEventHandler(DmccHandler);
            _screenData._connectChanged += new TelvarenDataManScreenData.ConnectChangedHandler(ConnectChanged);
            // Run once at construction, passing the negation of _initSystem as the connection
            // state, so the controls start enabled or disabled to match and, when connected, the
            // read chain starts.
            this.ConnectChanged(_screenData._initSystem == false);
            _enabledSymbologies = new Dictionary<Symbology,bool>();
            // The shared info label is saved here and this screen's lbInfo takes its place, so
            // messages written through _screenData._infoLabel appear on this screen until
            // btnDone_Click restores the saved label.
            lbPrevInfo = _screenData._infoLabel;
            _screenData._infoLabel = lbInfo;
        }

        #endregion

        //--------------------------------------------------------------------------------
        private void ReadProperties()
        //--------------------------------------------------------------------------------
        {
            // The whole screen stays disabled while the read chain runs; only the final
            // match-string response for target 3 sets it back to enabled.
            this.Enabled = false;
            // The three group flags are reset to true because the chain can only clear them, so
            // each read starts fresh.
            _1DEnabled = true;
            _dataMatrixEnabled = true;
            _QREnabled = true;
            // First link of the read chain; the id is kept so DmccHandler can tell this response
            // apart from the others.
            _idGetFeatureKeys = _screenData.SendDmcc("||>GET DEVICE.FEATURE-KEYS");
        }

        #region Events

        //--------------------------------------------------------------------------------
        private void ConnectChanged(bool connected)
        //--------------------------------------------------------------------------------
        {
            // The controls in this screen are disabled whenever not connected to a DataMan.
            btnSetDM.Enabled = connected;
            chbEnableDM.Enabled = connected;
            btnSetQR.Enabled = connected;
            chbEnableQR.Enabled = connected;
            btnSet1D.Enabled = connected;
            chbEnable1D.Enabled = connected;
            // On disconnect the current match strings are blanked and both reader handlers are
            // removed, so no stale responses or scan results reach the screen.
            if (!connected)
            {
                lblCurrentDM.Text = "";
                lblCurrentQR.Text = "";
                lblCurrent1D.Text = "";
                // Removing with a new delegate works because delegates compare equal by target and
                // method.
                _screenData._theSystem.DmccResponseArrived -= new DataManSystem.DmccResponseArrivedEventHandler(DmccHandler);
                _screenData._theSystem.ResultArrived -= new DataManSystem.ResultArrivedEventHandler(OnResultArrived);
            }
            else
            {
                // For a connected reader, read the properties.
                _screenData._theSystem.DmccResponseArrived -= new DataManSystem.DmccResponseArrivedEventHandler(DmccHandler);
                // Removing first and then adding keeps a single subscription even when the
                // connected state is reported more than once.
                _screenData._theSystem.DmccResponseArrived += new DataManSystem.DmccResponseArrivedEventHandler(DmccHandler);
                this.ReadProperties();
            }
        }

        //--------------------------------------------------------------------------------
        private void DmccHandler(object sender, DmccResponseArrivedEventArgs args)
        //--------------------------------------------------------------------------------
        {
            // CheckDmcc returning true means the response was an error; the chain stops here
            // because no further command is sent, so the screen stays disabled until the next
            // ReadProperties.
            if (_screenData.CheckDmcc(this, args))
            {
                // Error occurred.
                return;
            }

            // Each branch compares the response id with the id saved when its command was sent,
            // handles the value, and sends the next command, so the order of the whole chain lives
            // in this if-else ladder.
            if (args.Id == _idGetFeatureKeys)
            {
                _installedFeatureKeys = args.Data;
                // Plain substring search: the keys text only has to contain "2DCode" somewhere for
                // the Data Matrix and QR groups to stay allowed.
                if (_installedFeatureKeys.IndexOf("2DCode") == -1)
                {
                    // 2DCode is not installed.
                    _dataMatrixEnabled = false;
                    _QREnabled = false;
                }

                // The 1D group stays allowed if either "BarCode" or "PostalCode" appears in the
                // keys text.
                if (_installedFeatureKeys.IndexOf("BarCode") == -1 && _installedFeatureKeys.IndexOf("PostalCode") == -1)
                {
                    // Neither barcode nor postalcode are installed.
                    _1DEnabled = false;
                }

                // The device type is stored for btnLearnMatchString_Click, which skips TRIGGER ON
                // for "DM200".
                _idGetDeviceType = _screenData.SendDmcc("||>GET DEVICE.TYPE");
            }
            else if (args.Id == _idGetDeviceType)
            {
                _deviceType = args.Data;
                _idGet4StateAus = _screenData.SendDmcc("||>GET SYMBOL.4STATE-AUS");
            }
            else if (args.Id == _idGet4StateAus)
            {
                // A symbology counts as enabled only when the reply is exactly "ON"; any other
                // text stores false.
                _enabledSymbologies[Symbology.FOR_STATE_AUS] = args.Data == "ON";
                _idGet4StateImb = _screenData.SendDmcc("||>GET SYMBOL.4STATE-IMB");
            }
            else if (args.Id == _idGet4StateImb)
            {
                _enabledSymbologies[Symbology.FOR_STATE_IMB] = args.Data == "ON";
                _idGet4StateJap = _screenData.SendDmcc("||>GET SYMBOL.4STATE-JAP");
            }
            else if (args.Id == _idGet4StateJap)
            {
                _enabledSymbologies[Symbology.FOR_STATE_JAP] = args.Data == "ON";
                _idGet4StateUpu = _screenData.SendDmcc("||>GET SYMBOL.4STATE-UPU");
            }
            else if (args.Id == _idGet4StateUpu)
            {
                _enabledSymbologies[Symbology.FOR_STATE_UPU] = args.Data == "ON";
                // After the four postal types the chain queries C39, C93 and then C128, which
                // differs from the enum order; changing the order only means changing which
                // command each branch sends next.
                _idGetC39 = _screenData.SendDmcc("||>GET SYMBOL.C39");
            }
            else if (args.Id == _idGetC39)
            {
                _enabledSymbologies[Symbology.C39] = args.Data == "ON";
                _idGetC93 = _screenData.SendDmcc("||>GET SYMBOL.C93");
            }
            else if (args.Id == _idGetC93)
            {
                _enabledSymbologies[Symbology.C93] = args.Data == "ON";
                _idGetC128 = _screenData.SendDmcc("||>GET SYMBOL.C128");
            }
            else if (args.Id == _idGetC128)
            {
                _enabledSymbologies[Symbology.C128] = args.Data == "ON";
                _idGetCodabar = _screenData.SendDmcc("||>GET SYMBOL.CODABAR");
            }
            else if (args.Id == _idGetCodabar)
            {
                _enabledSymbologies[Symbology.CODABAR] = args.Data == "ON";
                _idGetDataBar = _screenData.SendDmcc("||>GET SYMBOL.DATABAR");
            }
            else if (args.Id == _idGetDataBar)
            {
                _enabledSymbologies[Symbology.DATABAR] = args.Data == "ON";
                _idGetDataMatrix = _screenData.SendDmcc("||>GET SYMBOL.DATAMATRIX");
            }
            else if (args.Id == _idGetDataMatrix)
            {
                _enabledSymbologies[Symbology.DATAMATRIX] = args.Data == "ON";
                _idGetEanUcc = _screenData.SendDmcc("||>GET SYMBOL.EAN-UCC");
            }
            else if (args.Id == _idGetEanUcc)
            {
                _enabledSymbologies[Symbology.EAN_UCC] = args.Data == "ON";
                _idGetI205 = _screenData.SendDmcc("||>GET SYMBOL.I2O5");
            }
            else if (args.Id == _idGetI205)
            {
                _enabledSymbologies[Symbology.I2O5] = args.Data == "ON";
                _idGetMicroPdf417 = _screenData.SendDmcc("||>GET SYMBOL.MICROPDF417");
            }
            else if (args.Id == _idGetMicroPdf417)
            {
                _enabledSymbologies[Symbology.MICROPDF417] = args.Data == "ON";
                _idGetPdf417 = _screenData.SendDmcc("||>GET SYMBOL.PDF417");
            }
            else if (args.Id == _idGetPdf417)
            {
                _enabledSymbologies[Symbology.PDF417] = args.Data == "ON";
                _idGetPharmacode = _screenData.SendDmcc("||>GET SYMBOL.PHARMACODE");
            }
            else if (args.Id == _idGetPharmacode)
            {
                _enabledSymbologies[Symbology.PHARMACODE] = args.Data == "ON";
                _idGetPlanet = _screenData.SendDmcc("||>GET SYMBOL.PLANET");
            }
            else if (args.Id == _idGetPlanet)
            {
                _enabledSymbologies[Symbology.PLANET] = args.Data == "ON";
                _idGetPostnet = _screenData.SendDmcc("||>GET SYMBOL.POSTNET");
            }
            else if (args.Id == _idGetPostnet)
            {
                _enabledSymbologies[Symbology.POSTNET] = args.Data == "ON";
                _idGetQR = _screenData.SendDmcc("||>GET SYMBOL.QR");
            }
            else if (args.Id == _idGetQR)
            {
                _enabledSymbologies[Symbology.QR] = args.Data == "ON";
                _idGetUpcEan = _screenData.SendDmcc("||>GET SYMBOL.UPC-EAN");
            }
            else if (args.Id == _idGetUpcEan)
            {
                _enabledSymbologies[Symbology.UPC_EAN] = args.Data == "ON";
                _idGetVericode = _screenData.SendDmcc("||>GET SYMBOL.VERICODE");
            }
            else if (args.Id == _idGetVericode)
            {
                // Vericode is the last symbology read; every dictionary entry used below has been
                // filled by the time this branch runs.
                _enabledSymbologies[Symbology.VERICODE] = args.Data == "ON";
                // The 1D group is cleared when no 1D or postal symbology is on. For example, if
                // only DATAMATRIX and QR replied "ON", every term here is true and _1DEnabled
                // becomes false. VERICODE, DATAMATRIX and QR are not part of this test.
                if (_1DEnabled && !_enabledSymbologies[Symbology.C128] &&
                    !_enabledSymbologies[Symbology.C39] &&
                    !_enabledSymbologies[Symbology.C93] &&
                    !_enabledSymbologies[Symbology.CODABAR] &&
                    !_enabledSymbologies[Symbology.DATABAR] &&
                    !_enabledSymbologies[Symbology.EAN_UCC] &&
                    !_enabledSymbologies[Symbology.FOR_STATE_AUS] &&
                    !_enabledSymbologies[Symbology.FOR_STATE_IMB] &&
                    !_enabledSymbologies[Symbology.FOR_STATE_JAP] &&
                    !_enabledSymbologies[Symbology.FOR_STATE_UPU] &&
                    !_enabledSymbologies[Symbology.I2O5] &&
                    !_enabledSymbologies[Symbology.MICROPDF417] &&
                    !_enabledSymbologies[Symbology.PDF417] &&
                    !_enabledSymbologies[Symbology.PHARMACODE] &&
                    !_enabledSymbologies[Symbology.PLANET] &&
                    !_enabledSymbologies[Symbology.POSTNET] &&
                    !_enabledSymbologies[Symbology.UPC_EAN])
                {
                    _1DEnabled = false;
                }

                // Data Matrix and QR stay allowed only if both the feature key and their own
                // symbology allow them.
                if (_dataMatrixEnabled && !_enabledSymbologies[Symbology.DATAMATRIX])
                {
                    _dataMatrixEnabled = false;
                }

                if (_QREnabled && !_enabledSymbologies[Symbology.QR])
                {
                    _QREnabled = false;
                }

                // Starts the per-group read at target 1. _tempProgTarget records which group is
                // being read, and it stays non-null until target 3 finishes.
                _tempProgTarget = "1";
                _idSetProgTarget = _screenData.SendDmcc("||>SET DVALID.PROG-TARG 1");
            }
            else if (_tempProgTarget != null && args.Id == _idSetProgTarget)
            {
                if (_tempProgTarget != null)
                {
                    _idGetDvalidType = _screenData.SendDmcc("||>GET DVALID.TYPE");
                }
            }
            else if (args.Id == _idGetDvalidType)
            {
                if (_tempProgTarget != null)
                {
                    // A reply of "4" checks the box for the group currently targeted (1 Data
                    // Matrix, 2 QR, 3 1D); any other value unchecks it, which matches the "4" and
                    // "0" values the checkbox handlers send.
                    switch (_tempProgTarget)
                    {
                        case "1":
                            chbEnableDM.Checked = args.Data == "4";
                            break;
                        case "2":
                            chbEnableQR.Checked = args.Data == "4";
                            break;
                        case "3":
                            chbEnable1D.Checked = args.Data == "4";
                            break;
                    }

                    // The match string is read only after the type, so it belongs to the same
                    // programming target.
                    _idGetMatchString = _screenData.SendDmcc("||>GET DVALID.MATCH-STRING");
                }
            }
            else if (args.Id == _idGetMatchString)
            {
                // After each group's string is shown, the next target is selected and the
                // type/string pair repeats. A null _tempProgTarget matches no case, so a stray
                // match-string reply does nothing.
                switch (_tempProgTarget)
                {
                    case "1":
                        this.lblCurrentDM.Text = args.Data;
                        _tempProgTarget = "2";
                        _idSetProgTarget = _screenData.SendDmcc("||>SET DVALID.PROG-TARG 2");
                        break;
                    case "2":
                        this.lblCurrentQR.Text = args.Data;
                        _tempProgTarget = "3";
                        _idSetProgTarget = _screenData.SendDmcc("||>SET DVALID.PROG-TARG 3");
                        break;
                    case "3":
                        this.lblCurrent1D.Text = args.Data;
                        // Clearing _tempProgTarget ends the chain, so later SET PROG-TARG
                        // responses are ignored by the branch above.
                        _tempProgTarget = null;
                        this.Enabled = true;
                        // Each group box follows what the chain decided, while its buttons and
                        // checkboxes are turned back on after learning or the initial read
                        // disabled them.
                        gr1DCode.Enabled = _1DEnabled;
                        grDataMatrix.Enabled = _dataMatrixEnabled;
                        grQRCode.Enabled = _QREnabled;
                        btnSetDM.Enabled = true;
                        btnSet1D.Enabled = true;
                        btnSetQR.Enabled = true;
                        btnDone.Enabled = true;
                        chbEnable1D.Enabled = true;
                        chbEnableDM.Enabled = true;
                        chbEnableQR.Enabled = true;

                        // Clears any latched look left on the learn button from a learn cycle.
                        btnLearnMatchString.Latched = false;


                        // Must run after the checkboxes reflect the reader, since the learn button
                        // depends on them.
                        UpdateLearnMacthStringEnabledState();
                        break;
                }
            }
        }

        //--------------------------------------------------------------------------------
        private void InitializeComponent()
        //--------------------------------------------------------------------------------
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenDataManMatchStringScreen));
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnDone = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lbInfo = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
            this.grMain = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.telvarenGroupBox1 = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.btnLearnMatchString = new Cognex.Telvaren.Controls.TelvarenButton();
            this.gr1DCode = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chbEnable1D = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.btnSet1D = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblCurrent1D = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
            this.grQRCode = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chbEnableQR = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.btnSetQR = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblCurrentQR = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
            this.grDataMatrix = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chbEnableDM = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.btnSetDM = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblCurrentDM = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();

            this.grMain.SuspendLayout();
            this.telvarenGroupBox1.SuspendLayout();
            this.gr1DCode.SuspendLayout();
            this.grQRCode.SuspendLayout();
            this.grDataMatrix.SuspendLayout();
            this.SuspendLayout();

            // lblTitle
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblTitle.BackgroundImage = ((System.Drawing.Image)(Resources.DiamondPlateDark));
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(253, 253, 207);
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;

            // btnDone
            resources.ApplyResources(this.btnDone, "btnDone");
            this.btnDone.BackColor = System.Drawing.Color.FromArgb(90, 98, 119);
            this.btnDone.TelvarenDisabledImage = null;
            this.btnDone.DisabledImage = null;
            this.btnDone.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnDone.Image = Resources.CheckMark;
            this.btnDone.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnDone.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnDone.Latched = false;
            this.btnDone.Name = "btnDone";
            this.btnDone.Pushed = false;
            this.btnDone.PushedBackgroundImage = null;
            this.btnDone.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnDone.TextDecoration.DropShadow = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);

            // lbInfo
            resources.ApplyResources(this.lbInfo, "lbInfo");
            this.lbInfo.BackColor = System.Drawing.Color.Transparent;
            this.lbInfo.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lbInfo.Border.IndentSize = 0;
            this.lbInfo.Border.Margin = 0;
            this.lbInfo.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lbInfo.Border.Size = 0;
            this.lbInfo.ForeColor = System.Drawing.Color.FromArgb(253, 253, 207);
            this.lbInfo.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Text = null;
            this.lbInfo.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;

            // grMain
            resources.ApplyResources(this.grMain, "grMain");
            this.grMain.BackColor = System.Drawing.Color.Gray;
            this.grMain.Controls.Add(this.telvarenGroupBox1);
            this.grMain.Controls.Add(this.gr1DCode);
            this.grMain.Controls.Add(this.grQRCode);
            this.grMain.Controls.Add(this.grDataMatrix);
            this.grMain.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.grMain.Name = "grMain";
            this.grMain.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;

            // telvarenGroupBox1
            resources.ApplyResources(this.telvarenGroupBox1, "telvarenGroupBox1");
            this.telvarenGroupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.telvarenGroupBox1.Controls.Add(this.btnLearnMatchString);
            this.telvarenGroupBox1.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenGroupBox1.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.telvarenGroupBox1.Name = "telvarenGroupBox1";
            this.telvarenGroupBox1.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            
            // btnLearnMatchString
            resources.ApplyResources(this.btnLearnMatchString, "btnLearnMatchString");
            this.btnLearnMatchString.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnLearnMatchString.TelvarenButtonImage = null;
            this.btnLearnMatchString.TelvarenDisabledImage = null;
            this.btnLearnMatchString.DisabledImage = null;
            this.btnLearnMatchString.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnLearnMatchString.Image = null;
            this.btnLearnMatchString.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnLearnMatchString.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
            this.btnLearnMatchString.Latched = false;
            this.btnLearnMatchString.Name = "btnLearnMatchString";
            this.btnLearnMatchString.Pushed = false;
            this.btnLearnMatchString.PushedBackgroundImage = null;
            this.btnLearnMatchString.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnLearnMatchString.TextDecoration.DropShadow = true;
            this.btnLearnMatchString.Click += new System.EventHandler(this.btnLearnMatchString_Click);


            // gr1DCode
            resources.ApplyResources(this.gr1DCode, "gr1DCode");
            this.gr1DCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.gr1DCode.Controls.Add(this.chbEnable1D);
            this.gr1DCode.Controls.Add(this.btnSet1D);
            this.gr1DCode.Controls.Add(this.lblCurrent1D);
            this.gr1DCode.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.gr1DCode.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.gr1DCode.Name = "gr1DCode";
            this.gr1DCode.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;

            // chbEnable1D
            resources.ApplyResources(this.chbEnable1D, "chbEnable1D");
            this.chbEnable1D.BackColor = System.Drawing.Color.Transparent;
            this.chbEnable1D.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.chbEnable1D.Border.IndentSize = 0;
            this.chbEnable1D.Border.Margin = 2;
            this.chbEnable1D.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Square;
            this.chbEnable1D.Border.Size = 0;
            this.chbEnable1D.BoxFill.Color1 = System.Drawing.Color.White;
            this.chbEnable1D.BoxFill.Color2 = System.Drawing.Color.Gray;
            this.chbEnable1D.BoxSize = 0;
            this.chbEnable1D.Checked = false;
            this.chbEnable1D.CheckImage = ((System.Drawing.Image)(resources.GetObject("chbEnable1D.CheckImage")));
            this.chbEnable1D.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chbEnable1D.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.chbEnable1D.Name = "chbEnable1D";
            this.chbEnable1D.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.chbEnable1D.TextDecoration.DropShadow = true;
            this.chbEnable1D.Click += new System.EventHandler(this.chbEnable1D_Click);
            
            // btnSet1D
            this.btnSet1D.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnSet1D.TelvarenButtonImage = null;
            this.btnSet1D.TelvarenDisabledImage = null;
            this.btnSet1D.DisabledImage = null;
            resources.ApplyResources(this.btnSet1D, "btnSet1D");
            this.btnSet1D.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnSet1D.Image = null;
            this.btnSet1D.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnSet1D.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnSet1D.Latched = false;
            this.btnSet1D.Name = "btnSet1D";
            this.btnSet1D.Pushed = false;
            this.btnSet1D.PushedBackgroundImage = null;
            this.btnSet1D.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnSet1D.TextDecoration.DropShadow = true;
            this.btnSet1D.Click += new System.EventHandler(this.btnSet1D_Click);
            
            // lblCurrent1D
            this.lblCurrent1D.BackColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.lblCurrent1D, "lblCurrent1D");
            this.lblCurrent1D.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblCurrent1D.Name = "lblCurrent1D";
            this.lblCurrent1D.Text = null;
            this.lblCurrent1D.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;

            // grQRCode
            this.grQRCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grQRCode.Controls.Add(this.chbEnableQR);
            this.grQRCode.Controls.Add(this.btnSetQR);
            this.grQRCode.Controls.Add(this.lblCurrentQR);
            resources.ApplyResources(this.grQRCode, "grQRCode");
            this.grQRCode.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.grQRCode.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.grQRCode.Name = "grQRCode";
            this.grQRCode.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;

            // chbEnableQR
            resources.ApplyResources(this.chbEnableQR, "chbEnableQR");
            this.chbEnableQR.BackColor = System.Drawing.Color.Transparent;
            this.chbEnableQR.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.chbEnableQR.Border.IndentSize = 0;
            this.chbEnableQR.Border.Margin = 2;
            this.chbEnableQR.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Square;
            this.chbEnableQR.Border.Size = 0;
            this.chbEnableQR.BoxFill.Color1 = System.Drawing.Color.White;
            this.chbEnableQR.BoxFill.Color2 = System.Drawing.Color.Gray;
            this.chbEnableQR.BoxSize = 0;
            this.chbEnableQR.Checked = false;
            this.chbEnableQR.CheckImage = ((System.Drawing.Image)(resources.GetObject("chbEnableQR.CheckImage")));
            this.chbEnableQR.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chbEnableQR.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.chbEnableQR.Name = "chbEnableQR";
            this.chbEnableQR.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.chbEnableQR.TextDecoration.DropShadow = true;
            this.chbEnableQR.Click += new System.EventHandler(this.chbEnableQR_Click);
            
            // btnSetQR
            this.btnSetQR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnSetQR.TelvarenButtonImage = null;
            this.btnSetQR.TelvarenDisabledImage = null;
            this.btnSetQR.DisabledImage = null;
            resources.ApplyResources(this.btnSetQR, "btnSetQR");
            this.btnSetQR.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnSetQR.Image = null;
            this.btnSetQR.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnSetQR.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnSetQR.Latched = false;
            this.btnSetQR.Name = "btnSetQR";
            this.btnSetQR.Pushed = false;
            this.btnSetQR.PushedBackgroundImage = null;
            this.btnSetQR.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnSetQR.TextDecoration.DropShadow = true;
            this.btnSetQR.Click += new System.EventHandler(this.btnSetQR_Click);
            
            // lblCurrentQR
            this.lblCurrentQR.BackColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.lblCurrentQR, "lblCurrentQR");
            this.lblCurrentQR.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblCurrentQR.Name = "lblCurrentQR";
            this.lblCurrentQR.Text = null;
            this.lblCurrentQR.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;

            // grDataMatrix
            this.grDataMatrix.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grDataMatrix.Controls.Add(this.chbEnableDM);
            this.grDataMatrix.Controls.Add(this.btnSetDM);
            this.grDataMatrix.Controls.Add(this.lblCurrentDM);
            resources.ApplyResources(this.grDataMatrix, "grDataMatrix");
            this.grDataMatrix.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.grDataMatrix.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.grDataMatrix.Name = "grDataMatrix";
            this.grDataMatrix.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;

            // chbEnableDM
            resources.ApplyResources(this.chbEnableDM, "chbEnableDM");
            this.chbEnableDM.BackColor = System.Drawing.Color.Transparent;
            this.chbEnableDM.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.chbEnableDM.Border.IndentSize = 0;
            this.chbEnableDM.Border.Margin = 2;
            this.chbEnableDM.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Square;
            this.chbEnableDM.Border.Size = 0;
            this.chbEnableDM.BoxFill.Color1 = System.Drawing.Color.White;
            this.chbEnableDM.BoxFill.Color2 = System.Drawing.Color.Gray;
            this.chbEnableDM.BoxSize = 0;
            this.chbEnableDM.Checked = false;
            this.chbEnableDM.CheckImage = ((System.Drawing.Image)(resources.GetObject("chbEnableDM.CheckImage")));
            this.chbEnableDM.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chbEnableDM.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.chbEnableDM.Name = "chbEnableDM";
            this.chbEnableDM.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.chbEnableDM.TextDecoration.DropShadow = true;
            this.chbEnableDM.Click += new System.EventHandler(this.chbEnableDM_Click);
            
            // btnSetDM
            this.btnSetDM.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnSetDM.TelvarenButtonImage = null;
            this.btnSetDM.TelvarenDisabledImage = null;
            this.btnSetDM.DisabledImage = null;
            resources.ApplyResources(this.btnSetDM, "btnSetDM");
            this.btnSetDM.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnSetDM.Image = null;
            this.btnSetDM.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.btnSetDM.LatchColor = System.Drawing.Color.FromArgb(0, 128, 0);
            this.btnSetDM.Latched = false;
            this.btnSetDM.Name = "btnSetDM";
            this.btnSetDM.Pushed = false;
            this.btnSetDM.PushedBackgroundImage = null;
            this.btnSetDM.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            this.btnSetDM.TextDecoration.DropShadow = true;
            this.btnSetDM.Click += new System.EventHandler(this.btnSetDM_Click);
            
            // lblCurrentDM
            this.lblCurrentDM.BackColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.lblCurrentDM, "lblCurrentDM");
            this.lblCurrentDM.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
            this.lblCurrentDM.Name = "lblCurrentDM";
            this.lblCurrentDM.Text = null;
            this.lblCurrentDM.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;

            // TelvarenDataManMatchStringScreen
            this.BackgroundImage = Resources.DiamondPlate;
            this.Controls.Add(this.grMain);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.lblTitle);
            this.Name = "TelvarenDataManMatchStringScreen";
            resources.ApplyResources(this, "$this");

            this.grMain.ResumeLayout(false);
            this.telvarenGroupBox1.ResumeLayout(false);
            this.gr1DCode.ResumeLayout(false);
            this.grQRCode.ResumeLayout(false);
            this.grDataMatrix.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        //--------------------------------------------------------------------------------
        private void chbEnableDM_Click(object sender, System.EventArgs e)
        //--------------------------------------------------------------------------------
        {
            // The programming target is sent first so that the following TYPE command applies to
            // the Data Matrix group; the QR and 1D handlers follow the same order with targets 2
            // and 3.
            _idSetProgTarget = _screenData.SendDmcc("||>SET DVALID.PROG-TARG 1");
            if (chbEnableDM.Checked)
            {
                // "4" turns the group's validation on and "0" turns it off, the same values the
                // read chain tests for.
                _idSetDvalidType = _screenData.SendDmcc("||>SET DVALID.TYPE 4");
            }
            else
            {
                _idSetDvalidType = _screenData.SendDmcc("||>SET DVALID.TYPE 0");
            }

            // Re-evaluated after each checkbox change, because learning needs at least one enabled
            // group.
            UpdateLearnMacthStringEnabledState();
        }

        //--------------------------------------------------------------------------------
        private void chbEnableQR_Click(object sender, System.EventArgs e)
        //--------------------------------------------------------------------------------
        {
            _idSetProgTarget = _screenData.SendDmcc("||>SET DVALID.PROG-TARG 2");
            if (chbEnableQR.Checked)
            {
                _idSetDvalidType = _screenData.SendDmcc("||>SET DVALID.TYPE 4");
            }
            else
            {
                _idSetDvalidType = _screenData.SendDmcc("||>SET DVALID.TYPE 0");
            }

            UpdateLearnMacthStringEnabledState();
        }

        //--------------------------------------------------------------------------------
        private void chbEnable1D_Click(object sender, System.EventArgs e)
        //--------------------------------------------------------------------------------
        {
            _idSetProgTarget = _screenData.SendDmcc("||>SET DVALID.PROG-TARG 3");
            if (chbEnable1D.Checked)
            {
                _idSetDvalidType = _screenData.SendDmcc("||>SET DVALID.TYPE 4");
            }
            else
            {
                _idSetDvalidType = _screenData.SendDmcc("||>SET DVALID.TYPE 0");
            }

            UpdateLearnMacthStringEnabledState();
        }

        //--------------------------------------------------------------------------------
        private void UpdateLearnMacthStringEnabledState()
        //--------------------------------------------------------------------------------
        {
            // Example: if the trigger mode is Presentation, the button is disabled even with all
            // three boxes checked; if reading the mode throws, ActionsAllowed is false as well.
            btnLearnMatchString.Enabled = (ActionsAllowed && (chbEnable1D.Checked || chbEnableDM.Checked || chbEnableQR.Checked));
        }

        //--------------------------------------------------------------------------------
        private void btnSetDM_Click(object sender, System.EventArgs e)
        //--------------------------------------------------------------------------------
        {
            // Targets "1", "2" and "3" pair with the Data Matrix, QR and 1D labels, the same
            // pairing used in DmccHandler.
            SetMatchString("1", lblCurrentDM);
        }

        //--------------------------------------------------------------------------------
        private void btnSetQR_Click(object sender, System.EventArgs e)
        //--------------------------------------------------------------------------------
        {
            SetMatchString("2", lblCurrentQR);
        }

        //--------------------------------------------------------------------------------
        private void btnSet1D_Click(object sender, System.EventArgs e)
        //--------------------------------------------------------------------------------
        {
            SetMatchString("3", lblCurrent1D);
        }

        //--------------------------------------------------------------------------------
        private void btnDone_Click(object sender, System.EventArgs e)
        //--------------------------------------------------------------------------------
        {
            // The handlers are removed and the info label restored before closing, so the closed
            // screen gets no further reader events and later messages go back to the previous
            // label.
            _screenData._theSystem.DmccResponseArrived -= new DataManSystem.DmccResponseArrivedEventHandler(DmccHandler);
            _screenData._theSystem.ResultArrived -= new DataManSystem.ResultArrivedEventHandler(OnResultArrived);
            _screenData._connectChanged -= new TelvarenDataManScreenData.ConnectChangedHandler(ConnectChanged);
            _screenData._infoLabel = lbPrevInfo;
            this.Close(TelvarenDialogResult.Done);
        }

        //--------------------------------------------------------------------------------
        private void SetMatchString(string progTarg, TelvarenScrollableLabel label)
        //--------------------------------------------------------------------------------
        {
            // The editor starts from the label's current text, so the user edits the value last
            // shown for that group.
            var telvarenStringValue = new TelvarenEditableString(new Cognex.Telvaren.ComponentModel.Implementation.TelvarenNamedItem("TelvarenDataManMatchString", this.Text, "TelvarenDataManMatchString"), label.Text, string.Empty, Strings.MatchString, 128);

            // Requires the parent to implement ITelvarenEditService; the cast result is used
            // without a check.
            var editService = this.Parent as ITelvarenEditService;
            // The delegate runs when the editor closes; nothing is sent if the result is anything
            // other than Done.
            editService.BeginEdit(telvarenStringValue, TelvarenDialogResult.Done | TelvarenDialogResult.Cancel, Strings.MatchString, delegate(TelvarenDialogResult res)
            {
                if (res == TelvarenDialogResult.Done)
                {
                    string newVal = telvarenStringValue.GetEditableString();
                    if (newVal != null)
                    {
                        // Line breaks and double quotes are removed so the value stays on the single
                        // command line and inside the quotes.
                        newVal = newVal.Replace("\r", string.Empty).Replace("\n", string.Empty).Replace("\"", string.Empty);
                    }

                    // The target must be selected before the match string is sent, or the string
                    // would go to whichever group was last targeted. Both commands are sent back
                    // to back without waiting for a reply.
                    _idSetProgTarget = _screenData.SendDmcc("||>SET DVALID.PROG-TARG " + progTarg);
                    // A null newVal is concatenated as an empty string, which sends an empty
                    // quoted value.
                    _screenData.SendDmcc("||>SET DVALID.MATCH-STRING \"" + newVal + "\"");
                    // The label is updated at once rather than from a reply; the next read chain
                    // shows what the reader really holds.
                    label.Text = newVal;
                }
            });
        }

        /// <summary>
        /// Keeps grMain centred. Example: a width of 800 with a grMain width of 600 gives Left =
        /// 100.
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            // Guards against a resize that arrives before InitializeComponent has created grMain.
            if (this.grMain != null)
            {
                grMain.Left = (this.Width - grMain.Width) / 2;
                grMain.Top = (this.Height - grMain.Height) / 2;
            }
        }

        #endregion

        #region Train Match String

        /// <summary>
        /// The button's caption holds the learn state: "Learn Match String" starts learning,
        /// "Cancel" stops it, and any other text does nothing.
        /// </summary>
        private void btnLearnMatchString_Click(object sender, EventArgs e)
        {
            if (btnLearnMatchString.Text == "Cancel")
            {
                // Cancel only stops the trigger and posts the message. The caption and controls
                // are restored in OnResultArrived, which keeps the "Learning Cancelled" text when
                // it sees an empty result.
                _idTriggerOFF = _screenData.SendDmcc("||>TRIGGER OFF");
                _screenData._infoLabel.Text = "Learning Cancelled";
                return;
            }

            if (btnLearnMatchString.Text == "Learn Match String")
            {
                // Subscribed only for the duration of one learn, because OnResultArrived
                // unsubscribes itself on the first result.
                _screenData._theSystem.ResultArrived += new DataManSystem.ResultArrivedEventHandler(OnResultArrived);
                _previousMatchStringDataMatrix = _currentMatchStringDataMatrix;
                _previousMatchStringQRCode = _currentMatchStringQRCode;
                _previousMatchString1D = _currentMatchString1D;

                // Puts the reader into match-string training; the next decoded result becomes the
                // learned string.
                _idTrainMatchString = _screenData.SendDmcc("||>TRAIN.MATCH-STRING");
                btnLearnMatchString.Text = "Cancel";
                _screenData._infoLabel.Text = "Learning ...";
                // The edit controls and Done stay disabled during learning; only the read chain
                // started by OnResultArrived turns them back on.
                btnSetDM.Enabled = false;
                btnSet1D.Enabled = false;
                btnSetQR.Enabled = false;
                btnDone.Enabled = false;
                chbEnable1D.Enabled = false;
                chbEnableDM.Enabled = false;
                chbEnableQR.Enabled = false;

                // A "DM200" device is left to be triggered by the user, while every other device
                // type is triggered by a TRIGGER ON command.
                if (_deviceType != "DM200")
                {
                    _idTriggerON = _screenData.SendDmcc("||>TRIGGER ON");
                }
            }
        }

        /// <summary>
        /// Learning is blocked in Presentation trigger mode. If reading the mode throws, for
        /// example when it cannot be queried, the property returns false instead of passing the
        /// exception on.
        /// </summary>
        private bool ActionsAllowed
        {
            get
            {
                try
                {
                    ReaderTriggerMode mode = _screenData._mainSystem.TriggerMode;
                    return (mode != ReaderTriggerMode.Presentation);
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
        }

        private void OnResultArrived(object sender, ResultArrivedEventArgs e)
        {
            // Unsubscribing first means only the first result after TRAIN.MATCH-STRING is handled.
            _screenData._theSystem.ResultArrived -= new DataManSystem.ResultArrivedEventHandler(OnResultArrived);
            if (!string.IsNullOrEmpty(e.Result))
            {
                // The symbol group is taken from the result data text. A name counts only when it
                // appears after position 0. Data that contains neither "Data Matrix" nor "Direct
                // Mark QR" counts as 1D. Example: data without either name and with chbEnable1D
                // checked shows the learned string.
                if (((e.Data.IndexOf("Data Matrix") > 0) && chbEnableDM.Checked) ||
                    ((e.Data.IndexOf("Direct Mark QR") > 0) && chbEnableQR.Checked) ||
                    ((e.Data.IndexOf("Data Matrix") < 0) && (e.Data.IndexOf("Direct Mark QR") < 0) && chbEnable1D.Checked))
                {
                    _screenData._infoLabel.Text = Strings.MatchString + ": " + e.Result;
                }
                else
                {
                    _screenData._infoLabel.Text = "Match String not set. Symbol Group not enabled.";
                }
            }
            else if (_screenData._infoLabel.Text != ("Learning Cancelled"))
            {
                _screenData._infoLabel.Text = "Learning Failed";
            }
            btnLearnMatchString.Text = "Learn Match String";
            // Re-reading everything refreshes the labels and checkboxes from the reader and
            // re-enables the controls when the chain finishes.
            ReadProperties();
        }
        #endregion

        #region Attributes
        private TelvarenButton btnDone;
        private TelvarenLabel lblTitle;
        private TelvarenDataManScreenData _screenData;
        /// <summary>
        /// Filled entry by entry by the read chain; the 1D, Data Matrix and QR tests in the
        /// Vericode branch index it directly and expect every entry to be set.
        /// </summary>
        private Dictionary<Symbology, bool> _enabledSymbologies;
        /// <summary>
        /// Each _id field holds the id that SendDmcc returned for one command, so DmccHandler can
        /// match a response to its request.
        /// </summary>
        private string _idGetFeatureKeys;
        private string _idGetDeviceType;
        private string _idTriggerON;
        private string _idTriggerOFF;
        private string _idGet4StateAus;
        private string _idGet4StateImb;
        private string _idGet4StateJap;
        private string _idGet4StateUpu;
        private string _idGetC39;
        private string _idGetC93;
        private string _idGetC128;
        private string _idGetCodabar;
        private string _idGetDataBar;
        private string _idGetDataMatrix;
        private string _idGetEanUcc;
        private string _idGetI205;
        private string _idGetMicroPdf417;
        private string _idGetPdf417;
        private string _idGetPharmacode;
        private string _idGetPlanet;
        private string _idGetPostnet;
        private string _idGetQR;
        private string _idGetUpcEan;
        private string _idGetVericode;
        /// <summary>
        /// Shared by the read chain, the checkbox handlers and SetMatchString, so it always holds
        /// the id of the most recently sent PROG-TARG command.
        /// </summary>
        private string _idSetProgTarget;
        private string _idGetMatchString;
        private string _idSetDvalidType;
        private string _idGetDvalidType;
        private TelvarenScrollableLabel lbInfo;
        /// <summary>
        /// The info label that was active before this screen opened, restored by btnDone_Click.
        /// </summary>
        private TelvarenScrollableLabel lbPrevInfo;
        private TelvarenGroupAlignmentPresenter _alignmentPresenter;

        /// <summary>
        /// Empty until the DEVICE.TYPE reply arrives; an empty value is not "DM200", so TRIGGER ON
        /// is sent.
        /// </summary>
        private string _deviceType = "";
        private string _installedFeatureKeys;
        /// <summary>
        /// Group availability from the feature keys and symbology settings, applied to the group
        /// boxes at the end of the read chain.
        /// </summary>
        private bool _1DEnabled = true;
        private bool _dataMatrixEnabled = true;
        private bool _QREnabled = true;
        private TelvarenGroupBox grMain;
        private TelvarenGroupBox gr1DCode;
        private TelvarenGroupBox grQRCode;
        private TelvarenGroupBox grDataMatrix;
        private TelvarenCheckBox chbEnable1D;
        private TelvarenButton btnSet1D;
        private TelvarenScrollableLabel lblCurrent1D;
        private TelvarenCheckBox chbEnableQR;
        private TelvarenButton btnSetQR;
        private TelvarenScrollableLabel lblCurrentQR;
        private TelvarenCheckBox chbEnableDM;
        private TelvarenButton btnSetDM;
        private TelvarenScrollableLabel lblCurrentDM;
        /// <summary>
        /// "1", "2" or "3" while the read chain is walking the programming targets, and null at all
        /// other times.
        /// </summary>
        private string _tempProgTarget;
        private int _grMainWidth;
        private string _previousMatchStringDataMatrix = string.Empty;
        private string _previousMatchStringQRCode = string.Empty;
        private string _previousMatchString1D = string.Empty;
        private string _currentMatchStringDataMatrix = string.Empty;
        private string _currentMatchStringQRCode = string.Empty;
        private string _currentMatchString1D = string.Empty;
        private TelvarenGroupBox telvarenGroupBox1;
        private TelvarenButton btnLearnMatchString;
        /// <summary>
        /// Holds the id of the TRAIN.MATCH-STRING command; no branch in DmccHandler matches it.
        /// </summary>
        string _idTrainMatchString;
        #endregion
    }
}
