/*
 * A modal logon dialog that is also the view its controller drives. The constructor builds the
 * controls, then creates the controller with this form as the view, and the controller fills in
 * the title, image and close button and sets the first logon-enabled state. Text and checkbox
 * changes go to the controller, which writes error text and the logon-enabled state back through
 * the view properties below. The logon and close buttons raise OnLogOn or OnCancel, then set
 * DialogResult, which ends ShowDialog with OK or Cancel.
 */
namespace Cognex.InSight.Controls.Authorization
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.Controls.UI.Behavior;
    using Cognex.InSight.Controls.Resources;
    using Cognex.Explorer;
    using Cognex.InSight.UserAccess.Internal;
    public class ExplorerLogOnForm : Dialog, IExplorerLogOnView, ILogOnView, IHaveLayoutConstraints
    {
        public event LogOnViewClickHandler OnLogOn;
        public event LogOnViewClickHandler OnCancel;
        public event LogOnViewClickHandler OnLogOff;
        protected ExplorerLogOnFormController mController;

        /// <summary>
        /// IseLogin true signs in against the device's own accounts, so the controller gets
        /// FenvavelServerLogin false. Otherwise it is a server sign-in, with no classic-mode switch and
        /// no emergency notice.
        /// </summary>
        public ExplorerLogOnForm(bool IseLogin)
        {
            // The controller is created only after this call, because its constructor writes
            // straight into these controls through the view properties.
            InitializeComponent();
            //We must set the DisplayStyle to Image to allow the checkbox to be visible
            chkClassicMode.DisplayStyle = Telerik.WinControls.DisplayStyle.Image;
            if (IseLogin)
            {
                mController = new ExplorerLogOnFormController(this, false);
                // In the device-account case the notice label is shown or hidden when the form
                // loads, as the controller decides. Until then it keeps whatever visibility the
                // designer resources give it.
                this.Load += (sender, args) =>
                {
                    EmergencyFenvavelStatusLableVisible = mController.ShowEmergencyLoginText();
                };
            }
            else
            {
                SwitchToClassicModeVisible = false;
                EmergencyFenvavelStatusLableVisible = false;
                mController = new ExplorerLogOnFormController(this, true);
            }
            AutosizeToControl(tableLayoutPanel2);

        }

        /// <summary>
        /// Write-only. It is read by nothing here, and its only callers are the constructor and the
        /// Load handler.
        /// </summary>
        protected bool EmergencyFenvavelStatusLableVisible
        {
            set { lblFenvavelStatus.Visible = value; }
        }
        #region Properties
        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public Bitmap Image
        {
            // Returns null when the picture box holds an image that is not a Bitmap.
            get { return picInSightLogo.Image as Bitmap; }
            set { picInSightLogo.Image = value; }
        }

        public string UserName
        {
            get { return txtUserName.Text; }
            set { txtUserName.Text = value; }
        }

        public string Password
        {
            get { return txtPassword.Text; }
            set { txtPassword.Text = value; }
        }

        public bool SwitchToClassicMode
        {
            get { return chkClassicMode.Checked; }
            set { chkClassicMode.Checked = value; }
        }

        public bool SwitchToClassicModeEnabled
        {
            get { return chkClassicMode.Enabled; }
            set { chkClassicMode.Enabled = value; }
        }

        public bool SwitchToClassicModeVisible
        {
            get { return chkClassicMode.Visible; }
            set { chkClassicMode.Visible = value; }
        }

        public string CloseButtonText
        {
            get { return btnClose.Text; }
            set { btnClose.Text = value; }
        }

        public bool CloseButtonEnabled
        {
            get { return btnClose.Enabled; }
            set { btnClose.Enabled = value; }
        }

        public string UserNameErrorInfo
        {
            // The error provider keeps one message per control, so the user name and password
            // errors are set and cleared on their own.
            get { return errorProvider.GetError(txtUserName); }
            // Setting an empty string removes the error icon next to the text box.
            set { errorProvider.SetError(txtUserName, value); }
        }

        public string PasswordErrorInfo
        {
            get { return errorProvider.GetError(txtPassword); }
            set { errorProvider.SetError(txtPassword, value); }
        }

        public bool LogOnEnabled
        {
            get { return btnLogin.Enabled; }
            set { btnLogin.Enabled = value; }
        }

        public int MaxPasswordLength
        {
            get { return txtPassword.MaxLength; }
            // Starts at 30 from the designer code.
            set { txtPassword.MaxLength = value; }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Both text boxes share this handler, so Enter in either one takes the same path as
        /// clicking logon, including setting DialogResult.
        /// </summary>
        private void txtArea_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnLogin.PerformClick();
            }
        }

        private void txtUserName_TextChanged(object sender, EventArgs e)
        {
            mController.OnUserNameChange();
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            mController.OnPasswordChange();
        }

        private void chkClassicMode_CheckedChanged(object sender, EventArgs e)
        {
            mController.OnSwitchToClassicModeChanged();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Null when no one has subscribed. Subscribers run before DialogResult is set, so they
            // can still read UserName and Password from the open form.
            if (OnLogOn != null)
            {
                OnLogOn();
            }

            // On a modal form, setting DialogResult closes it, and ShowDialog returns this value.
            DialogResult = DialogResult.OK;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (OnCancel != null)
            {
                OnCancel();
            }

            // The designer also gives btnClose a Cancel DialogResult. Setting it here as well
            // keeps the result the same after OnCancel runs.
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // Requests autosized buttons from whatever layout logic reads these constraints.
            return new LayoutConstraints
            {
                ButtonsShouldAutosize = true
            };
        }

        /// <summary>
        /// Explicit implementations let callers that hold only ILogOnView show the form modally.
        /// The result comes from the button handlers above.
        /// </summary>
        DialogResult ILogOnView.ShowDialog()
        {
            return base.ShowDialog();
        }

        DialogResult ILogOnView.ShowDialog(IWin32Window owner)
        {
            return base.ShowDialog(owner);
        }

        #region IDisposable Support
        protected override void Dispose(bool disposing)
        {
            // The components container owns the error provider, which was created with it, so
            // disposing the container disposes the provider too.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExplorerLogOnForm));
            this.txtPassword = new Cognex.InSight.Controls.UI.TextBox();
            this.txtUserName = new Cognex.InSight.Controls.UI.TextBox();
            this.lblPassword = new Cognex.InSight.Controls.UI.Label();
            this.lblUserName = new Cognex.InSight.Controls.UI.Label();
            this.chkClassicMode = new Cognex.InSight.Controls.UI.CheckBox();
            this.picInSightLogo = new System.Windows.Forms.PictureBox();
            this.btnClose = new Cognex.InSight.Controls.UI.Button();
            this.btnLogin = new Cognex.InSight.Controls.UI.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblFenvavelStatus = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();

            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkClassicMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInSightLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.BackColor = System.Drawing.Color.Transparent;
            this.txtPassword.MaxLength = 30;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '•';
            // 
            // 
            // 
            this.txtPassword.RootElement.AccessibleDescription = resources.GetString("txtPassword.RootElement.AccessibleDescription");
            this.txtPassword.RootElement.AccessibleName = resources.GetString("txtPassword.RootElement.AccessibleName");
            this.txtPassword.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("txtPassword.RootElement.Alignment")));
            this.txtPassword.RootElement.AngleTransform = ((float)(resources.GetObject("txtPassword.RootElement.AngleTransform")));
            this.txtPassword.RootElement.ControlBounds = new System.Drawing.Rectangle(165, 37, 215, 20);
            this.txtPassword.RootElement.FlipText = ((bool)(resources.GetObject("txtPassword.RootElement.FlipText")));
            this.txtPassword.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("txtPassword.RootElement.Margin")));
            this.txtPassword.RootElement.MinSize = new System.Drawing.Size(215, 20);
            this.txtPassword.RootElement.Text = resources.GetString("txtPassword.RootElement.Text");
            this.txtPassword.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("txtPassword.RootElement.TextOrientation")));
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtArea_KeyDown);

            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.BackColor = System.Drawing.Color.Transparent;
            this.txtUserName.MaxLength = 30;
            this.txtUserName.Name = "txtUserName";
            // 
            // 
            // 
            this.txtUserName.RootElement.ControlBounds = new System.Drawing.Rectangle(165, 11, 215, 20);
            this.txtUserName.RootElement.MinSize = new System.Drawing.Size(215, 20);
            this.txtUserName.TextChanged += new System.EventHandler(this.txtUserName_TextChanged);
            this.txtUserName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtArea_KeyDown);

            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblPassword.Name = "lblPassword";
            // 
            // 
            // 
            this.lblPassword.RootElement.AccessibleDescription = resources.GetString("lblPassword.RootElement.AccessibleDescription");
            this.lblPassword.RootElement.AccessibleName = resources.GetString("lblPassword.RootElement.AccessibleName");
            this.lblPassword.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPassword.RootElement.Alignment")));
            this.lblPassword.RootElement.AngleTransform = ((float)(resources.GetObject("lblPassword.RootElement.AngleTransform")));
            this.lblPassword.RootElement.ControlBounds = new System.Drawing.Rectangle(100, 38, 53, 18);
            this.lblPassword.RootElement.FlipText = ((bool)(resources.GetObject("lblPassword.RootElement.FlipText")));
            this.lblPassword.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblPassword.RootElement.Margin")));
            this.lblPassword.RootElement.Text = resources.GetString("lblPassword.RootElement.Text");
            this.lblPassword.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblPassword.RootElement.TextOrientation")));
            this.lblPassword.TabStop = false;
            this.lblPassword.TextWrap = false;
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.BackColor = System.Drawing.Color.Transparent;
            this.lblUserName.Name = "lblUserName";
            // 
            // 
            // 
            this.lblUserName.RootElement.ControlBounds = new System.Drawing.Rectangle(100, 12, 62, 18);
            this.lblUserName.TabStop = false;
            this.lblUserName.TextWrap = false;
            // 
            // chkClassicMode
            // 
            this.chkClassicMode.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel2.SetColumnSpan(this.chkClassicMode, 2);
            resources.ApplyResources(this.chkClassicMode, "chkClassicMode");
            this.chkClassicMode.Name = "chkClassicMode";
            // 
            // 
            // 
            this.chkClassicMode.RootElement.AccessibleDescription = resources.GetString("chkClassicMode.RootElement.AccessibleDescription");
            this.chkClassicMode.RootElement.AccessibleName = resources.GetString("chkClassicMode.RootElement.AccessibleName");
            this.chkClassicMode.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkClassicMode.RootElement.Alignment")));
            this.chkClassicMode.RootElement.AngleTransform = ((float)(resources.GetObject("chkClassicMode.RootElement.AngleTransform")));
            this.chkClassicMode.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.chkClassicMode.RootElement.ControlBounds = new System.Drawing.Rectangle(103, 107, 168, 23);
            this.chkClassicMode.RootElement.FlipText = ((bool)(resources.GetObject("chkClassicMode.RootElement.FlipText")));
            this.chkClassicMode.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkClassicMode.RootElement.Margin")));
            this.chkClassicMode.RootElement.MinSize = new System.Drawing.Size(10, 23);
            this.chkClassicMode.RootElement.Text = resources.GetString("chkClassicMode.RootElement.Text");
            this.chkClassicMode.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkClassicMode.RootElement.TextOrientation")));
            this.chkClassicMode.CheckedChanged += new System.EventHandler(this.chkClassicMode_CheckedChanged);
            // 
            // picInSightLogo
            // 
            resources.ApplyResources(this.picInSightLogo, "picInSightLogo");
            this.picInSightLogo.Name = "picInSightLogo";
            this.tableLayoutPanel2.SetRowSpan(this.picInSightLogo, 4);
            this.picInSightLogo.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            // 
            // 
            // 
            this.btnClose.RootElement.AccessibleDescription = resources.GetString("btnClose.RootElement.AccessibleDescription");
            this.btnClose.RootElement.AccessibleName = resources.GetString("btnClose.RootElement.AccessibleName");
            this.btnClose.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnClose.RootElement.Alignment")));
            this.btnClose.RootElement.AngleTransform = ((float)(resources.GetObject("btnClose.RootElement.AngleTransform")));
            this.btnClose.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.btnClose.RootElement.ControlBounds = new System.Drawing.Rectangle(204, 3, 100, 24);
            this.btnClose.RootElement.FlipText = ((bool)(resources.GetObject("btnClose.RootElement.FlipText")));
            this.btnClose.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnClose.RootElement.Margin")));
            this.btnClose.RootElement.MinSize = new System.Drawing.Size(100, 24);
            this.btnClose.RootElement.Text = resources.GetString("btnClose.RootElement.Text");
            this.btnClose.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnClose.RootElement.TextOrientation")));
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.btnLogin, "btnLogin");
            this.btnLogin.Name = "btnLogin";
            // 
            // 
            // 
            this.btnLogin.RootElement.AccessibleDescription = resources.GetString("btnLogin.RootElement.AccessibleDescription");
            this.btnLogin.RootElement.AccessibleName = resources.GetString("btnLogin.RootElement.AccessibleName");
            this.btnLogin.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnLogin.RootElement.Alignment")));
            this.btnLogin.RootElement.AngleTransform = ((float)(resources.GetObject("btnLogin.RootElement.AngleTransform")));
            this.btnLogin.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.btnLogin.RootElement.ControlBounds = new System.Drawing.Rectangle(98, 3, 100, 24);
            this.btnLogin.RootElement.FlipText = ((bool)(resources.GetObject("btnLogin.RootElement.FlipText")));
            this.btnLogin.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnLogin.RootElement.Margin")));
            this.btnLogin.RootElement.MinSize = new System.Drawing.Size(100, 24);
            this.btnLogin.RootElement.Text = resources.GetString("btnLogin.RootElement.Text");
            this.btnLogin.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnLogin.RootElement.TextOrientation")));
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.chkClassicMode, 2, 5);
            this.tableLayoutPanel2.Controls.Add(this.lblFenvavelStatus, 2, 4);
            this.tableLayoutPanel2.Controls.Add(this.picInSightLogo, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtPassword, 3, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblUserName, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtUserName, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblPassword, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 7);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // lblFenvavelStatus
            // 
            resources.ApplyResources(this.lblFenvavelStatus, "lblFenvavelStatus");
            this.tableLayoutPanel2.SetColumnSpan(this.lblFenvavelStatus, 2);
            this.lblFenvavelStatus.Name = "lblFenvavelStatus";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel2.SetColumnSpan(this.tableLayoutPanel3, 5);
            this.tableLayoutPanel3.Controls.Add(this.btnClose, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnLogin, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";

            // 
            // ExplorerLogOnForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExplorerLogOnForm";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkClassicMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInSightLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Built in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PictureBox picInSightLogo;
        private Cognex.InSight.Controls.UI.Label lblUserName;
        private Cognex.InSight.Controls.UI.TextBox txtUserName;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private Cognex.InSight.Controls.UI.TextBox txtPassword;
        private Cognex.InSight.Controls.UI.Label lblPassword;
        /// <summary>
        /// Its CheckedChanged event re-runs the controller's password check.
        /// </summary>
        private Cognex.InSight.Controls.UI.CheckBox chkClassicMode;
        private Cognex.InSight.Controls.UI.Button btnClose;
        private Cognex.InSight.Controls.UI.Button btnLogin;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        /// <summary>
        /// Shown or hidden only through EmergencyFenvavelStatusLableVisible.
        /// </summary>
        private System.Windows.Forms.Label lblFenvavelStatus;
    }
}
