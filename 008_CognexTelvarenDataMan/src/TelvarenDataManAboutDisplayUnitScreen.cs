/*
 * Shows identity, network and firmware properties of a connected DataMan device, read over DMCC.
 * The constructor subscribes to the shared connect-change event and calls ConnectChanged once for
 * the current state. On connect, ReadProperties attaches DmccHandler and sends nine GET commands,
 * keeping the string each send returns. Each reply then comes back through DmccHandler, which uses
 * SetLabel to write the reply's Data into the label whose stored string equals the reply's Id.
 * Leaving through btnDone_Click detaches both handlers and gives the shared info label back to
 * whatever held it before this screen opened.
 */
#region Using directives
using System;
using System.Drawing;
using System.Collections;
using System.Resources;
using Cognex.Telvaren;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.UserInterface;
using Cognex.DataMan.SDK;
using Cognex.DataMan.SDK.Events;

#endregion

namespace Cognex.Telvaren.DataMan
{
    internal class TelvarenDataManAboutDisplayUnitScreen : TelvarenScreen
    {		
        #region Private Field Variables

        private TelvarenButton           btnDone;
        private TelvarenGroupBox         grMain;
        private TelvarenGroupBox         grSub;
        private TelvarenLabel            lblDevice;
        private TelvarenLabel            lblStartupVersion;
        private TelvarenLabel            lblVersion;
        private TelvarenLabel            lblIPAddress;
        private TelvarenLabel            lblMACAddress;
        private TelvarenLabel            lblDeviceName;
        private TelvarenLabel            lblSerialNumber;
        private TelvarenLabel            lblTitle;
        private TelvarenLabel            lblBootloader;
        private TelvarenLabel            lblFeatureKeys;
        
        /// <summary>
        /// Shared screen state: supplies the DataMan system, the connect-change event, the DMCC
        /// send and check helpers, and the info label slot this screen borrows.
        /// </summary>
        private TelvarenDataManScreenData _screenData;
        private TelvarenScrollableLabel  lbFeatureKeys;
        private TelvarenScrollableLabel  lbBootloader;
        private TelvarenScrollableLabel  lbStartupVersion;
        private TelvarenScrollableLabel  lbVersion;
        private TelvarenScrollableLabel  lbIPAddress;
        private TelvarenScrollableLabel  lbMACAddress;
        private TelvarenScrollableLabel  lbDeviceName;
        private TelvarenScrollableLabel  lbSerialNumber;
        private TelvarenScrollableLabel  lbDevice;
        
        /// <summary>
        /// Each holds the value SendDmcc returned for one GET command; DmccHandler compares it with
        /// the reply's Id to pick the label to fill.
        /// </summary>
        private string              idDevice;
        private string              idSerialNumber;
        private string              idDeviceName;
        private string              idIpAddress;
        private string              idMacAddress;
        private string              idVersion;
        private string              idStartupVersion;
        private string              idBootloader;
        private string              idFeatureKeys;
        /// <summary>
        /// While this screen is open, this label is installed in _screenData._infoLabel.
        /// </summary>
        private TelvarenScrollableLabel  lbInfo;
        /// <summary>
        /// The info label that was installed before this screen took the slot; btnDone_Click puts
        /// it back.
        /// </summary>
        private TelvarenScrollableLabel  lbPrevInfo;
        private TelvarenGroupAlignmentPresenter _alignmentPresenter;
        #endregion

        #region Constructor
		
		public TelvarenDataManAboutDisplayUnitScreen(TelvarenDataManScreenData sd)
        {
            _screenData = sd;
            // Must run before ConnectChanged below, which sets Enabled and Text on the labels
            // created here.
            InitializeComponent();
            _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grMain);
            _screenData._connectChanged += ConnectChanged;
            // The starting state is the negation of _initSystem: when it is false the properties
            // are requested at once, and when it is true the value labels show the disconnected
            // text.
            ConnectChanged(!_screenData._initSystem);

            // Saves the current shared info label before replacing it, so closing can restore it.
            lbPrevInfo = _screenData._infoLabel;
            _screenData._infoLabel = lbInfo;
        }

        #endregion

        private void ReadProperties()
        {
            DataManSystem dms = _screenData._theSystem;
            // Attached before any command is sent, so a reply that arrives after a send still has
            // a handler to receive it.
            dms.DmccResponseArrived += DmccHandler;

            // SendDmcc's return value is stored rather than discarded because replies are matched
            // by Id; the value labels change only when those replies arrive.
            idDevice = _screenData.SendDmcc("||>GET DEVICE.TYPE");
            idSerialNumber = _screenData.SendDmcc("||>GET DEVICE.SERIAL-NUMBER");
            idDeviceName = _screenData.SendDmcc("||>GET DEVICE.NAME");
            idIpAddress = _screenData.SendDmcc("||>GET NET-LOCAL.IP-ADDRESS");
            idMacAddress = _screenData.SendDmcc("||>GET DEVICE.MAC-ADDRESS");
            idVersion = _screenData.SendDmcc("||>GET DEVICE.FIRMWARE-VER");
            idStartupVersion = _screenData.SendDmcc("||>GET DEVICE.START-VER");
            idBootloader = _screenData.SendDmcc("||>GET DEVICE.BOOT-VER");
            idFeatureKeys = _screenData.SendDmcc("||>GET DEVICE.FEATURE-KEYS");
        }

        /// <summary>
        /// Enables or disables the nine caption labels to match the connection. It requests fresh
        /// values when connected, and when disconnected it marks every value label as disconnected
        /// and stops listening for replies.
        /// </summary>
        private void ConnectChanged(bool connected)
        {
            lblDevice.Enabled = connected;
            lblSerialNumber.Enabled = connected;
            lblDeviceName.Enabled = connected;
            lblIPAddress.Enabled = connected;
            lblMACAddress.Enabled = connected;
            lblVersion.Enabled = connected;
            lblStartupVersion.Enabled = connected;
            lblBootloader.Enabled = connected;
            lblFeatureKeys.Enabled = connected;
            if (connected)
            {
                ReadProperties();
            }
            else
            {
                lbDevice.Text = Strings.Disconnected;
                lbSerialNumber.Text = Strings.Disconnected;
                lbDeviceName.Text = Strings.Disconnected;
                lbIPAddress.Text = Strings.Disconnected;
                lbMACAddress.Text = Strings.Disconnected;
                lbVersion.Text = Strings.Disconnected;
                lbStartupVersion.Text = Strings.Disconnected;
                lbBootloader.Text = Strings.Disconnected;
                lbFeatureKeys.Text = Strings.Disconnected;
                // Detached so that a reply arriving after the disconnect cannot overwrite the
                // disconnected text.
                _screenData._theSystem.DmccResponseArrived -= DmccHandler;
            }
        }

        private void DmccHandler(object sender, DmccResponseArrivedEventArgs args)
        {
            // When CheckDmcc returns false for this screen and reply, the reply is dropped and no
            // label changes.
            if (!_screenData.CheckDmcc(this, args))
            {
                return;
            }
            // Every reply is offered to all nine labels; only a label whose stored Id equals the
            // reply's Id is updated.
            SetLabel(idDevice, lbDevice, args);
            SetLabel(idSerialNumber, lbSerialNumber, args);
            SetLabel(idDeviceName, lbDeviceName, args);
            SetLabel(idIpAddress, lbIPAddress, args);
            SetLabel(idMacAddress, lbMACAddress, args);
            SetLabel(idVersion, lbVersion, args);
            SetLabel(idStartupVersion, lbStartupVersion, args);
            SetLabel(idBootloader, lbBootloader, args);
            // For feature keys only, "DPM_IDMax" in the reply becomes "IDMax"; for example, Data
            // "DPM_IDMax" is shown as "IDMax".
            Hashtable replace = new Hashtable();
            replace.Add("DPM_IDMax","IDMax");
            SetLabel(idFeatureKeys, lbFeatureKeys, args, replace);
        }

        /// <summary>Set the Text property of a <see cref="TelvarenScrollableLabel"/> from the Data member of args.</summary>
        /// <param name="id">the label's text value is set to the value of <paramref name="args"/>.Data if <paramref name="args"/>.Id == <paramref name="id"/></param>
        /// <param name="label">a TelvarenScrollableLabel to set</param>
        /// <param name="args"><see cref="DmccResponseArrivedEventArgs"/> that wraps the response to a command sent to the device.</param>
        /// <remarks>When this routine sees that the Id field of args matches the id parameter passed in,
        ///          it sets the Text property for the label to the value of the Data portion of args.
        ///          Otherwise the label is unaffected and this function returns immediately.</remarks>
        private void SetLabel(string id, TelvarenScrollableLabel label, DmccResponseArrivedEventArgs args)
        {
            // An empty table means the loop in the other overload does nothing, so Data is shown
            // unchanged.
            SetLabel(id,label,args,new Hashtable());
        }
        
        /// <summary>Set the Text property of a <see cref="TelvarenScrollableLabel"/> from the Data member of args.</summary>
        /// <param name="id">the label's text value is set to the value of <paramref name="args"/>.Data if <paramref name="args"/>.Id == <paramref name="id"/></param>
        /// <param name="label">a TelvarenScrollableLabel to set</param>
        /// <param name="args"><see cref="DmccResponseArrivedEventArgs"/> that wraps the response to a command sent to the device.</param>
        /// <param name="replacements">Hashtable of replacement strings</param>
        /// <remarks>When this routine sees that the Id field of args matches the id parameter passed in,
        ///          it sets the Text property for the label to the value of the Data portion of args.
        ///          Otherwise the label is unaffected and this function returns immediately.</remarks>
        private void SetLabel(string id, TelvarenScrollableLabel label, DmccResponseArrivedEventArgs args, Hashtable replacements)
        {
          // Id and Data are cast to string, so a reply whose Id or Data is not a string throws
          // InvalidCastException here.
          string idResult = (string) args.Id;
          if (id == idResult) {
            string txtResult = (string) args.Data;
            // Replacements are applied one after another to the running result. Because Hashtable
            // key order is unspecified, overlapping keys can give results that depend on iteration
            // order.
            foreach (string repl in replacements.Keys) {
              string txt = (string) replacements[repl];
              txtResult = txtResult.Replace(repl,txt);
            }
            label.Text = txtResult;
          } 
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataMan.TelvarenDataManAboutDisplayUnitScreen));
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnDone = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grMain = new TelvarenGroupBox();
            this.grSub = new TelvarenGroupBox();
            this.lbFeatureKeys = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
            this.lbBootloader = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
            this.lbStartupVersion = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
            this.lbVersion = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
            this.lbIPAddress = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
            this.lbMACAddress = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
            this.lbDeviceName = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
            this.lbSerialNumber = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
            this.lbDevice = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
            this.lblFeatureKeys = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblBootloader = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblStartupVersion = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblVersion = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblIPAddress = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblMACAddress = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblDeviceName = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblSerialNumber = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblDevice = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lbInfo = new Cognex.Telvaren.Controls.TelvarenScrollableLabel();
            this.grMain.SuspendLayout();
            this.grSub.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((byte)(48)), ((byte)(48)), ((byte)(48)));
            this.lblTitle.BackgroundImage = Cognex.Telvaren.DataMan.Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rounded;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((byte)(253)), ((byte)(253)), ((byte)(207)));
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
            // 
            // btnDone
            // 
            resources.ApplyResources(this.btnDone, "btnDone");
            this.btnDone.BackColor = System.Drawing.Color.FromArgb(((byte)(90)), ((byte)(98)), ((byte)(119)));
            this.btnDone.TelvarenDisabledImage = null;
            this.btnDone.DisabledImage = null;
            this.btnDone.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnDone.Image = Cognex.Telvaren.DataMan.Resources.CheckMark;
            this.btnDone.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnDone.LatchColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(128)), ((byte)(0)));
            this.btnDone.Latched = false;
            this.btnDone.Name = "btnDone";
            this.btnDone.Pushed = false;
            this.btnDone.PushedBackgroundImage = null;
            this.btnDone.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.btnDone.TextDecoration.DropShadow = true;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // grMain
            // 
            resources.ApplyResources(this.grMain, "grMain");
            this.grMain.BackColor = System.Drawing.Color.Gray;
            this.grMain.Controls.Add(this.grSub);
            this.grMain.ForeColor = System.Drawing.Color.LightGray;
            this.grMain.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.grMain.Name = "grMain";
            this.grMain.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grMain.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((byte)(232)), ((byte)(238)), ((byte)(170)));
            // 
            // grSub
            // 
            resources.ApplyResources(this.grSub, "grSub");
            this.grSub.BackColor = System.Drawing.Color.FromArgb(((byte)(64)), ((byte)(64)), ((byte)(64)));
            this.grSub.Controls.Add(this.lbFeatureKeys);
            this.grSub.Controls.Add(this.lbBootloader);
            this.grSub.Controls.Add(this.lbStartupVersion);
            this.grSub.Controls.Add(this.lbVersion);
            this.grSub.Controls.Add(this.lbIPAddress);
            this.grSub.Controls.Add(this.lbMACAddress);
            this.grSub.Controls.Add(this.lbDeviceName);
            this.grSub.Controls.Add(this.lbSerialNumber);
            this.grSub.Controls.Add(this.lbDevice);
            this.grSub.Controls.Add(this.lblFeatureKeys);
            this.grSub.Controls.Add(this.lblBootloader);
            this.grSub.Controls.Add(this.lblStartupVersion);
            this.grSub.Controls.Add(this.lblVersion);
            this.grSub.Controls.Add(this.lblIPAddress);
            this.grSub.Controls.Add(this.lblMACAddress);
            this.grSub.Controls.Add(this.lblDeviceName);
            this.grSub.Controls.Add(this.lblSerialNumber);
            this.grSub.Controls.Add(this.lblDevice);
            this.grSub.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.grSub.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.grSub.Name = "grSub";
            this.grSub.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grSub.TextDecoration.DropShadow = true;
            // 
            // lbFeatureKeys
            // 
            resources.ApplyResources(this.lbFeatureKeys, "lbFeatureKeys");
            this.lbFeatureKeys.BackColor = System.Drawing.Color.LightGray;
            this.lbFeatureKeys.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lbFeatureKeys.Border.IndentSize = 2;
            this.lbFeatureKeys.Border.Margin = 0;
            this.lbFeatureKeys.ForeColor = System.Drawing.Color.Black;
            this.lbFeatureKeys.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lbFeatureKeys.Name = "lbFeatureKeys";
            this.lbFeatureKeys.Text = null;
            this.lbFeatureKeys.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // lbBootloader
            // 
            resources.ApplyResources(this.lbBootloader, "lbBootloader");
            this.lbBootloader.BackColor = System.Drawing.Color.LightGray;
            this.lbBootloader.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lbBootloader.Border.IndentSize = 2;
            this.lbBootloader.Border.Margin = 0;
            this.lbBootloader.ForeColor = System.Drawing.Color.Black;
            this.lbBootloader.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lbBootloader.Name = "lbBootloader";
            this.lbBootloader.Text = null;
            this.lbBootloader.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // lbStartupVersion
            // 
            resources.ApplyResources(this.lbStartupVersion, "lbStartupVersion");
            this.lbStartupVersion.BackColor = System.Drawing.Color.LightGray;
            this.lbStartupVersion.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lbStartupVersion.Border.IndentSize = 2;
            this.lbStartupVersion.Border.Margin = 0;
            this.lbStartupVersion.ForeColor = System.Drawing.Color.Black;
            this.lbStartupVersion.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lbStartupVersion.Name = "lbStartupVersion";
            this.lbStartupVersion.Text = null;
            this.lbStartupVersion.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // lbVersion
            // 
            resources.ApplyResources(this.lbVersion, "lbVersion");
            this.lbVersion.BackColor = System.Drawing.Color.LightGray;
            this.lbVersion.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lbVersion.Border.IndentSize = 2;
            this.lbVersion.Border.Margin = 0;
            this.lbVersion.ForeColor = System.Drawing.Color.Black;
            this.lbVersion.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Text = null;
            this.lbVersion.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // lbIPAddress
            // 
            resources.ApplyResources(this.lbIPAddress, "lbIPAddress");
            this.lbIPAddress.BackColor = System.Drawing.Color.LightGray;
            this.lbIPAddress.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lbIPAddress.Border.IndentSize = 2;
            this.lbIPAddress.Border.Margin = 0;
            this.lbIPAddress.ForeColor = System.Drawing.Color.Black;
            this.lbIPAddress.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lbIPAddress.Name = "lbIPAddress";
            this.lbIPAddress.Text = null;
            this.lbIPAddress.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // lbMACAddress
            // 
            resources.ApplyResources(this.lbMACAddress, "lbMACAddress");
            this.lbMACAddress.BackColor = System.Drawing.Color.LightGray;
            this.lbMACAddress.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lbMACAddress.Border.IndentSize = 2;
            this.lbMACAddress.Border.Margin = 0;
            this.lbMACAddress.ForeColor = System.Drawing.Color.Black;
            this.lbMACAddress.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lbMACAddress.Name = "lbMACAddress";
            this.lbMACAddress.Text = null;
            this.lbMACAddress.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // lbDeviceName
            // 
            resources.ApplyResources(this.lbDeviceName, "lbDeviceName");
            this.lbDeviceName.BackColor = System.Drawing.Color.LightGray;
            this.lbDeviceName.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lbDeviceName.Border.IndentSize = 2;
            this.lbDeviceName.Border.Margin = 0;
            this.lbDeviceName.ForeColor = System.Drawing.Color.Black;
            this.lbDeviceName.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lbDeviceName.Name = "lbDeviceName";
            this.lbDeviceName.Text = null;
            this.lbDeviceName.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // lbSerialNumber
            // 
            resources.ApplyResources(this.lbSerialNumber, "lbSerialNumber");
            this.lbSerialNumber.BackColor = System.Drawing.Color.LightGray;
            this.lbSerialNumber.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lbSerialNumber.Border.IndentSize = 2;
            this.lbSerialNumber.Border.Margin = 0;
            this.lbSerialNumber.ForeColor = System.Drawing.Color.Black;
            this.lbSerialNumber.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lbSerialNumber.Name = "lbSerialNumber";
            this.lbSerialNumber.Text = null;
            this.lbSerialNumber.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // lbDevice
            // 
            resources.ApplyResources(this.lbDevice, "lbDevice");
            this.lbDevice.BackColor = System.Drawing.Color.LightGray;
            this.lbDevice.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lbDevice.Border.IndentSize = 2;
            this.lbDevice.Border.Margin = 0;
            this.lbDevice.ForeColor = System.Drawing.Color.Black;
            this.lbDevice.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lbDevice.Name = "lbDevice";
            this.lbDevice.Text = null;
            this.lbDevice.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // lblFeatureKeys
            // 
            this.lblFeatureKeys.BackColor = System.Drawing.Color.Transparent;
            this.lblFeatureKeys.Border.IndentSize = 0;
            this.lblFeatureKeys.Border.Margin = 0;
            this.lblFeatureKeys.Border.Size = 0;
            this.lblFeatureKeys.TelvarenImage = null;
            resources.ApplyResources(this.lblFeatureKeys, "lblFeatureKeys");
            this.lblFeatureKeys.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblFeatureKeys.Image = null;
            this.lblFeatureKeys.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lblFeatureKeys.Name = "lblFeatureKeys";
            this.lblFeatureKeys.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // lblBootloader
            // 
            this.lblBootloader.BackColor = System.Drawing.Color.Transparent;
            this.lblBootloader.Border.IndentSize = 0;
            this.lblBootloader.Border.Margin = 0;
            this.lblBootloader.Border.Size = 0;
            this.lblBootloader.TelvarenImage = null;
            resources.ApplyResources(this.lblBootloader, "lblBootloader");
            this.lblBootloader.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblBootloader.Image = null;
            this.lblBootloader.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lblBootloader.Name = "lblBootloader";
            this.lblBootloader.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // lblStartupVersion
            // 
            this.lblStartupVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblStartupVersion.Border.IndentSize = 0;
            this.lblStartupVersion.Border.Margin = 0;
            this.lblStartupVersion.Border.Size = 0;
            this.lblStartupVersion.TelvarenImage = null;
            resources.ApplyResources(this.lblStartupVersion, "lblStartupVersion");
            this.lblStartupVersion.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblStartupVersion.Image = null;
            this.lblStartupVersion.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lblStartupVersion.Name = "lblStartupVersion";
            this.lblStartupVersion.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // lblVersion
            // 
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Border.IndentSize = 0;
            this.lblVersion.Border.Margin = 0;
            this.lblVersion.Border.Size = 0;
            this.lblVersion.TelvarenImage = null;
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblVersion.Image = null;
            this.lblVersion.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblIPAddress.Border.IndentSize = 0;
            this.lblIPAddress.Border.Margin = 0;
            this.lblIPAddress.Border.Size = 0;
            this.lblIPAddress.TelvarenImage = null;
            resources.ApplyResources(this.lblIPAddress, "lblIPAddress");
            this.lblIPAddress.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblIPAddress.Image = null;
            this.lblIPAddress.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // lblMACAddress
            // 
            this.lblMACAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblMACAddress.Border.IndentSize = 0;
            this.lblMACAddress.Border.Margin = 0;
            this.lblMACAddress.Border.Size = 0;
            this.lblMACAddress.TelvarenImage = null;
            resources.ApplyResources(this.lblMACAddress, "lblMACAddress");
            this.lblMACAddress.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblMACAddress.Image = null;
            this.lblMACAddress.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lblMACAddress.Name = "lblMACAddress";
            this.lblMACAddress.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // lblDeviceName
            // 
            this.lblDeviceName.BackColor = System.Drawing.Color.Transparent;
            this.lblDeviceName.Border.IndentSize = 0;
            this.lblDeviceName.Border.Margin = 0;
            this.lblDeviceName.Border.Size = 0;
            this.lblDeviceName.TelvarenImage = null;
            resources.ApplyResources(this.lblDeviceName, "lblDeviceName");
            this.lblDeviceName.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblDeviceName.Image = null;
            this.lblDeviceName.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lblDeviceName.Name = "lblDeviceName";
            this.lblDeviceName.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblSerialNumber.Border.IndentSize = 0;
            this.lblSerialNumber.Border.Margin = 0;
            this.lblSerialNumber.Border.Size = 0;
            this.lblSerialNumber.TelvarenImage = null;
            resources.ApplyResources(this.lblSerialNumber, "lblSerialNumber");
            this.lblSerialNumber.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblSerialNumber.Image = null;
            this.lblSerialNumber.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // lblDevice
            // 
            this.lblDevice.BackColor = System.Drawing.Color.Transparent;
            this.lblDevice.Border.IndentSize = 0;
            this.lblDevice.Border.Margin = 0;
            this.lblDevice.Border.Size = 0;
            this.lblDevice.TelvarenImage = null;
            resources.ApplyResources(this.lblDevice, "lblDevice");
            this.lblDevice.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblDevice.Image = null;
            this.lblDevice.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lblDevice.Name = "lblDevice";
            this.lblDevice.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // lbInfo
            // 
            resources.ApplyResources(this.lbInfo, "lbInfo");
            this.lbInfo.BackColor = System.Drawing.Color.Transparent;
            this.lbInfo.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lbInfo.Border.IndentSize = 0;
            this.lbInfo.Border.Margin = 0;
            this.lbInfo.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rounded;
            this.lbInfo.Border.Size = 0;
            this.lbInfo.ForeColor = System.Drawing.Color.FromArgb(((byte)(253)), ((byte)(253)), ((byte)(207)));
            this.lbInfo.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Text = null;
            this.lbInfo.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
            // 
            // TelvarenDataManAboutDisplayUnitScreen
            // 
            this.BackgroundImage = Cognex.Telvaren.DataMan.Resources.DiamondPlate;
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.grMain);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.lblTitle);
            this.Name = "TelvarenDataManAboutDisplayUnitScreen";
            resources.ApplyResources(this, "$this");
            this.grMain.ResumeLayout(false);
            this.grSub.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		
        #endregion

        #region Event Handlers

        /// <summary>
        /// Undoes the constructor and ReadProperties: it detaches both handlers so this closed
        /// screen no longer receives replies or connection changes, and it restores the previous
        /// info label before closing with OK.
        /// </summary>
        private void btnDone_Click(object sender, EventArgs e)
        {
            _screenData._theSystem.DmccResponseArrived -= DmccHandler;
            _screenData._connectChanged -= ConnectChanged;
            _screenData._infoLabel = lbPrevInfo;
            Close(TelvarenDialogResult.OK);
        }

        #endregion

    }
}
