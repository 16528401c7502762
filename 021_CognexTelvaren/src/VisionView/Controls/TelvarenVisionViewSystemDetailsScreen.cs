/*
 * Shows a details screen for one system connection, used both to add a system by hand and to view
 * or rename an existing one. The constructor loads the system types, picks the current or
 * remembered type index, and fills the name and address labels. The edit handlers open text-entry
 * screens whose callbacks rewrite those labels, and the sensor-type button steps the proposed
 * index through the types. Only an OK close makes OnClosed copy results into the connection info
 * passed in. A completed manual add also saves the chosen index in a static field shared by all
 * instances, so the next new screen starts on that type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.VisionView.Controls
{
    public class TelvarenVisionViewSystemDetailsScreen : Cognex.Telvaren.Controls.TelvarenScreen
    {
        #region constructors

        /// <summary>
        /// bNew chooses between adding, where the type chooser and address editor are enabled, and
        /// showing an existing system, where both are off and the type is matched from
        /// info.SystemType. The info object is kept, not copied, and OnClosed writes into it.
        /// </summary>
        public TelvarenVisionViewSystemDetailsScreen(TelvarenSystemConnectionInfo info, bool bNew)
        {
            InitializeComponent();

            this._closePresenter = new TelvarenOKCancelPresenter(this, this.btnOk, this.btnCancel);
            this._alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grpOuter);

            // This changes the caller's object right away: an empty address resets its display
            // name to the default before it is shown.
            if (info.Address == string.Empty)
            {
                info.DisplayName = Strings.DefaultSystemDisplayName;
            }

            // The manager is disposed as soon as the type array is read; only the array is kept.
            using(ITelvarenSystemManager manager = TelvarenApplication.GetSystemManager())
            {
                this._types = manager.GetSystemTypes();
            }

            this._info = info;
            this.txtDisplayName.Text = info.DisplayName;

            // Set the screen title.
            this.lblTitle.Text = bNew ? Strings.NewSystemDetailsScreenCaption : Strings.ExistingSystemDetailsScreenCaption;

            // An empty address is shown as the default placeholder text, which OnClosed later
            // treats as "no address entered".
            string strAddress = info.Address;
            if (string.Empty.Equals(strAddress))
                strAddress = Strings.DefaultSystemAddress;

            if (bNew)
            {
                this._currentSensor = TelvarenVisionViewSystemDetailsScreen._unknownSensor;
                this._proposedSensor = TelvarenVisionViewSystemDetailsScreen._defaultSensor;
                // This must run before the next line, because it sets _type from the index and
                // AddressToDisplayString is then called on that _type.
                this.UpdateSensorTypeButton(_proposedSensor);
                this.txtAddress.Text = this._type.AddressToDisplayString(strAddress);
            }
            else
            {
                // Insert the connection information.
                for (int i = 0; i < _types.Length; i++)
                {
                    // If no type matches, _type stays null and _currentSensor stays -1, so the
                    // conversion below throws and the catch shows an empty address.
                    if (info.SystemType == _types[i])
                    {
                        this._currentSensor = i;
                        this._type = _types[i];
                        break;
                    }
                }

                try
                {
                    this.txtAddress.Text = this._type.AddressToDisplayString(strAddress);
                }
                catch
                {
                    this.txtAddress.Text = string.Empty;
                }

                // _proposedSensor stays -1 for an existing system, so OnClosed never rewrites its
                // address and only its display name can change.
                this.UpdateSensorTypeButton(this._currentSensor);
                // Turn off border for the sensor type control.
                this.btnSensorType.Border.Effect = TelvarenBorderEffect.Null;
                
            }

            // Disabling the sensor button when we didn't add the sensor
            // with a system discovery
            this.btnSensorType.Enabled = bNew;

            // The address editor is hidden, not just disabled, for an existing system.
            this.btnEditAddress.Enabled = bNew;
            this.btnEditAddress.Visible = bNew;
        }

        #endregion

        /// <summary>
        /// Writes back only on OK; Cancel leaves the info object as the constructor left it.
        /// </summary>
        protected override void OnClosed()
        {
            if (this.DialogResult==Cognex.Telvaren.UserInterface.TelvarenDialogResult.OK)
            {
                // An empty name keeps whatever display name the info already had.
                if (this.txtDisplayName.Text.Length > 0)
                {
                    _info.DisplayName = this.txtDisplayName.Text;
                }

                // Send the new connection back to the calling application.
                if (this._proposedSensor != TelvarenVisionViewSystemDetailsScreen._unknownSensor &&
                    this.txtAddress.Text.Length > 0 && 
                    this.txtAddress.Text != Strings.DefaultSystemAddress)
                {
                    // _type here is the type last selected through UpdateSensorTypeButton, so the
                    // address is converted with the proposed type.
                    TelvarenTrace.TraceInformation("Manually adding a system with name \"" + this.txtDisplayName.Text + "\" and address \"" + this.txtAddress.Text + "\" and type " + this._type.ToString());

                    _info.Address = this._type.DisplayStringToAddress(this.txtAddress.Text);
                    // The static field is shared by every instance, so the next new screen opens
                    // on this type.
                    TelvarenVisionViewSystemDetailsScreen._defaultSensor = this._proposedSensor;
                }
            }

            base.OnClosed();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region event handlers
        /// <summary>
        /// This override is empty and doesn't call the base, so any base focus handling is skipped
        /// for this screen.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
        }

        /// <summary>
        /// Lets the user edit the system display name.
        /// </summary>
        private void btnEditDisplayName_Click(object sender, EventArgs ev)
        {
            //// Edit the system display name by launching the text entry screen, updating the system display
            //// text based on the results.
            try
            {
                // The callback runs when the text-entry screen closes, not during this handler.
                TelvarenTextEntryScreen.EditCompletedHandler dEdited = delegate(Cognex.Telvaren.UserInterface.TelvarenDialogResult result, string txt)
                {
                    if (result == Cognex.Telvaren.UserInterface.TelvarenDialogResult.OK)
                    {
                        if ((txt == null) || (txt == string.Empty) || (txt == Strings.DefaultSystemDisplayName))
                        {
                            this.txtDisplayName.Text = Strings.DefaultSystemDisplayName;

                            return;
                        }

                        this.txtDisplayName.Text = txt;
                        
                        // If the name is set to X while the address still shows the placeholder,
                        // the address becomes X too, so an unnamed address can't be submitted by
                        // mistake.
                        if (this.txtAddress.Text == Strings.DefaultSystemAddress)
                        {
                            this.txtAddress.Text = txt;
                        }                            
                    }
                };

                // This is also reached by clicking the name label, which InitializeComponent wires
                // to this handler.
                TelvarenTextEntryScreen.Show(
                    this.ScreenContainer,
                    Strings.EnterTheDisplayNameForThisSensor,
                    this.txtDisplayName.Text,
                    false, 
                    0, 
                    null, 
                    dEdited);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnEditDisplayName_Click", ex);
            }
        }

        /// <summary>
        /// Lets the user edit the system address.
        /// </summary>
        private void btnEditAddress_Click(object sender, EventArgs ev)
        {
            //// Edit the system address by launching the text entry screen, updating the system address text based
            //// on the results.
            try
            {
                TelvarenTextEntryScreen.EditCompletedHandler dEdited = delegate(Cognex.Telvaren.UserInterface.TelvarenDialogResult result, string txt)
                {
                    if (result == Cognex.Telvaren.UserInterface.TelvarenDialogResult.OK)
                    {
                        this.txtAddress.Text = txt.Length > 0 ? txt : Strings.DefaultSystemAddress;

                        // Empty input or the placeholder itself restores the placeholder, and the
                        // name is left alone.
                        if ((txt == null) || (txt == string.Empty) || (txt == Strings.DefaultSystemAddress))
                        {
                            this.txtAddress.Text = Strings.DefaultSystemAddress;

                            return;
                        }

                        this.txtAddress.Text = txt;
                       
                        // This mirrors the name handler: a new address X also becomes the name
                        // while the name is still the default.
                        if (this.txtDisplayName.Text == Strings.DefaultSystemDisplayName)
                        {
                            this.txtDisplayName.Text = txt;
                        }
                    }
                };

                // This is also reached by clicking the address label, which InitializeComponent
                // wires to this handler.
                TelvarenTextEntryScreen.Show(
                    this.ScreenContainer,
                    Strings.EnterTheAddressForThisSensor,
                    this.txtAddress.Text,
                    false, 
                    63, 
                    null, 
                    dEdited);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnEditAddress_Click", ex);
            }
        }

        /// <summary>
        /// Steps to the next sensor type that may be added manually.
        /// </summary>
        private void btnSensorType_Click(object sender, EventArgs ev)
        {
            try
            {
                // This button is only active if this sensor has been manually added.
                if (this._currentSensor == TelvarenVisionViewSystemDetailsScreen._unknownSensor)
                {
                    if (this._types.Length > 1)
                    {
                        int base_sensor = this._proposedSensor;

                        int new_sensor = base_sensor;

                        TelvarenSystemTypeInformation info;

                        // The loop stops at the first type that allows manual adding, or at one
                        // not exposed as TelvarenSystemTypeInformation, or when it comes back to
                        // the starting index. That last case means it always ends, even if no type
                        // may be added by hand.
                        do
                        {
                            // With three types, a start at 0 and only type 2 allowing manual add,
                            // the loop visits 1 and then 2 and stops at 2.
                            new_sensor = (new_sensor + 1) % this._types.Length;
                            info = this._types[new_sensor] as TelvarenSystemTypeInformation;

                        } while (new_sensor != base_sensor && info != null && !info.AllowManualAdd);

                        this._proposedSensor = new_sensor;
                    }

                    // The button is refreshed even when there is a single type and the index
                    // didn't change.
                    this.UpdateSensorTypeButton(this._proposedSensor);
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnSensorType_Click", ex);
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Sets _type from the index as well as redrawing the button, so callers rely on it to keep
        /// _type matched to the shown type.
        /// </summary>
        private void UpdateSensorTypeButton(int sensor)
        {
            try
            {
                this._type = this._types[sensor];
                // The icon is a square that fills the button height inside the border. With height
                // 60, border 6 and indent 2, the side is 60 - 2*(6+2) = 44.
                float Size = this.btnSensorType.Bounds.Height - 2 * (this.btnSensorType.Border.Size + this.btnSensorType.Border.IndentSize);
                this.btnSensorType.Text = this._type.DisplayName;
                TelvarenPixelFormat format = TelvarenPixelFormat.Pixel32bppArgb;
                this.btnSensorType.TelvarenButtonImage = this._type.GetSystemIcon(new Cognex.Telvaren.Geometry.TelvarenVector2F(Size, Size), format);
                // The same image is used when disabled, so the icon still shows on an existing
                // system where the button is off.
                this.btnSensorType.TelvarenDisabledImage = this.btnSensorType.TelvarenButtonImage;
            }
            catch (Exception ex)
            {
                // Errors are only traced. An index out of range throws before the assignment, so
                // _type keeps its previous value.
                TelvarenTrace.TraceError("UpdateSenorTypeButton: " + ex.Message);
            }
        }
        #endregion 

        #region members
        /// <summary>
        /// Marks "no type index". It is used both for a new system's current type and for an
        /// existing system's proposed type.
        /// </summary>
        private const int _unknownSensor = -1;

        private TelvarenSystemConnectionInfo _info;
        private ITelvarenSystemTypeInformation _type;
        private ITelvarenSystemTypeInformation[] _types;
        /// <summary>
        /// The index of the existing system's type in _types, or -1 for a new system.
        /// </summary>
        private int _currentSensor = TelvarenVisionViewSystemDetailsScreen._unknownSensor;
        /// <summary>
        /// The index chosen by the type button for a new system; OnClosed uses it only when it
        /// isn't -1.
        /// </summary>
        private int _proposedSensor = TelvarenVisionViewSystemDetailsScreen._unknownSensor;

        /// <summary>
        /// Starts at 0 and changes only after an accepted manual add.
        /// </summary>
        private static int _defaultSensor;

        /// <summary>
        /// These are kept in fields so the presenters, which were given this screen and its
        /// controls, stay referenced for the screen's lifetime.
        /// </summary>
        private TelvarenOKCancelPresenter _closePresenter;
        private TelvarenGroupAlignmentPresenter _alignmentPresenter;
        #endregion

        #region ui members
        private System.ComponentModel.IContainer components;
        private Cognex.Telvaren.Controls.TelvarenLabel lblDisplayName;
        private Cognex.Telvaren.Controls.TelvarenButton btnEditDisplayName;
        private Cognex.Telvaren.Controls.TelvarenButton btnCancel;
        private Cognex.Telvaren.Controls.TelvarenButton btnOk;
        private Cognex.Telvaren.Controls.TelvarenButton btnEditAddress;
        private Cognex.Telvaren.Controls.TelvarenLabel lblAddress;
        private Cognex.Telvaren.Controls.TelvarenLabel txtDisplayName;
        private Cognex.Telvaren.Controls.TelvarenLabel txtAddress;
        private Cognex.Telvaren.Controls.TelvarenLabel lblTitle;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpOuter;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpInner;
        private Cognex.Telvaren.Controls.TelvarenLabel lblSensorType;
        private Cognex.Telvaren.Controls.TelvarenButton btnSensorType;
        #endregion

        #region designer
        /// <summary>
        /// Designer layout. Besides the buttons, the name and address labels are wired to the same
        /// click handlers, and both group boxes suspend layout until every child is added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenVisionViewSystemDetailsScreen));
            this.lblDisplayName = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblAddress = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnEditDisplayName = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnEditAddress = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.txtDisplayName = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.txtAddress = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpOuter = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpInner = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.btnSensorType = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblSensorType = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpOuter.SuspendLayout();
            this.grpInner.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDisplayName
            // 
            this.lblDisplayName.BackColor = System.Drawing.Color.Transparent;
            this.lblDisplayName.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Null;
            this.lblDisplayName.Border.IndentSize = 0;
            this.lblDisplayName.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblDisplayName.Border.Size = 0;
            resources.ApplyResources(this.lblDisplayName, "lblDisplayName");
            this.lblDisplayName.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblDisplayName.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.lblDisplayName.Name = "lblDisplayName";
            this.lblDisplayName.TabStop = false;
            this.lblDisplayName.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft;
            // 
            // lblAddress
            // 
            this.lblAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblAddress.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Null;
            this.lblAddress.Border.IndentSize = 0;
            this.lblAddress.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblAddress.Border.Size = 0;
            resources.ApplyResources(this.lblAddress, "lblAddress");
            this.lblAddress.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblAddress.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.TabStop = false;
            this.lblAddress.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft;
            // 
            // btnEditDisplayName
            // 
            resources.ApplyResources(this.btnEditDisplayName, "btnEditDisplayName");
            this.btnEditDisplayName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnEditDisplayName.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEditDisplayName.DisabledImage = null;
            this.btnEditDisplayName.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEditDisplayName.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
            this.btnEditDisplayName.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.btnEditDisplayName.Name = "btnEditDisplayName";
            this.btnEditDisplayName.Pushed = false;
            this.btnEditDisplayName.PushedBackgroundImage = null;
            this.btnEditDisplayName.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft;
            this.btnEditDisplayName.TextDecoration.DropShadow = true;
            this.btnEditDisplayName.Click += new System.EventHandler(this.btnEditDisplayName_Click);
            // 
            // btnEditAddress
            // 
            resources.ApplyResources(this.btnEditAddress, "btnEditAddress");
            this.btnEditAddress.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnEditAddress.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnEditAddress.DisabledImage = null;
            this.btnEditAddress.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnEditAddress.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BlueCaret;
            this.btnEditAddress.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.btnEditAddress.Name = "btnEditAddress";
            this.btnEditAddress.Pushed = false;
            this.btnEditAddress.PushedBackgroundImage = null;
            this.btnEditAddress.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft;
            this.btnEditAddress.TextDecoration.DropShadow = true;
            this.btnEditAddress.Click += new System.EventHandler(this.btnEditAddress_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnCancel.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.XMark;
            this.btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft;
            this.btnCancel.TextDecoration.DropShadow = true;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnOk.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOk.DisabledImage = null;
            this.btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnOk.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.CheckMark;
            this.btnOk.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft;
            this.btnOk.TextDecoration.DropShadow = true;
            // 
            // txtDisplayName
            // 
            resources.ApplyResources(this.txtDisplayName, "txtDisplayName");
            this.txtDisplayName.BackColor = System.Drawing.Color.LightGray;
            this.txtDisplayName.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Null;
            this.txtDisplayName.Border.IndentSize = 2;
            this.txtDisplayName.Border.Inset = true;
            this.txtDisplayName.Border.Size = 6;
            this.txtDisplayName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDisplayName.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.txtDisplayName.Name = "txtDisplayName";
            this.txtDisplayName.TabStop = false;
            this.txtDisplayName.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft;
            this.txtDisplayName.Click += new System.EventHandler(this.btnEditDisplayName_Click);
            // 
            // txtAddress
            // 
            resources.ApplyResources(this.txtAddress, "txtAddress");
            this.txtAddress.BackColor = System.Drawing.Color.LightGray;
            this.txtAddress.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Null;
            this.txtAddress.Border.IndentSize = 2;
            this.txtAddress.Border.Inset = true;
            this.txtAddress.Border.Size = 6;
            this.txtAddress.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtAddress.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.TabStop = false;
            this.txtAddress.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft;
            this.txtAddress.Click += new System.EventHandler(this.btnEditAddress_Click);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblTitle.BackgroundImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Vertical;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblTitle.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabStop = false;
            this.lblTitle.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            // 
            // grpOuter
            // 
            resources.ApplyResources(this.grpOuter, "grpOuter");
            this.grpOuter.BackColor = System.Drawing.Color.Gray;
            this.grpOuter.Border.Size = 6;
            this.grpOuter.Controls.Add(this.grpInner);
            this.grpOuter.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.grpOuter.Name = "grpOuter";
            this.grpOuter.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Null;
            // 
            // grpInner
            // 
            resources.ApplyResources(this.grpInner, "grpInner");
            this.grpInner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpInner.Border.Inset = true;
            this.grpInner.Border.Size = 4;
            this.grpInner.Controls.Add(this.btnSensorType);
            this.grpInner.Controls.Add(this.lblSensorType);
            this.grpInner.Controls.Add(this.lblDisplayName);
            this.grpInner.Controls.Add(this.lblAddress);
            this.grpInner.Controls.Add(this.btnEditDisplayName);
            this.grpInner.Controls.Add(this.txtDisplayName);
            this.grpInner.Controls.Add(this.btnEditAddress);
            this.grpInner.Controls.Add(this.txtAddress);
            this.grpInner.DisabledForeColor = System.Drawing.Color.Black;
            this.grpInner.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.grpInner.Name = "grpInner";
            this.grpInner.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Null;
            this.grpInner.TextDecoration.DropShadow = true;
            // 
            // btnSensorType
            // 
            resources.ApplyResources(this.btnSensorType, "btnSensorType");
            this.btnSensorType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnSensorType.Border.Margin = 12;
            this.btnSensorType.DisabledForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnSensorType.DisabledImage = null;
            this.btnSensorType.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnSensorType.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.GenericCamera;
            this.btnSensorType.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.btnSensorType.Name = "btnSensorType";
            this.btnSensorType.Pushed = false;
            this.btnSensorType.PushedBackgroundImage = null;
            this.btnSensorType.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft;
            this.btnSensorType.TextDecoration.DropShadow = true;
            this.btnSensorType.Click += new System.EventHandler(this.btnSensorType_Click);
            // 
            // lblSensorType
            // 
            this.lblSensorType.BackColor = System.Drawing.Color.Transparent;
            this.lblSensorType.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Null;
            this.lblSensorType.Border.IndentSize = 0;
            this.lblSensorType.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.lblSensorType.Border.Size = 0;
            resources.ApplyResources(this.lblSensorType, "lblSensorType");
            this.lblSensorType.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblSensorType.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.lblSensorType.Name = "lblSensorType";
            this.lblSensorType.TabStop = false;
            this.lblSensorType.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomLeft;
            // 
            // TelvarenVisionViewSystemDetailsScreen
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Border.Inset = true;
            this.Controls.Add(this.grpOuter);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "TelvarenVisionViewSystemDetailsScreen";
            resources.ApplyResources(this, "$this");
            this.grpOuter.ResumeLayout(false);
            this.grpInner.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
