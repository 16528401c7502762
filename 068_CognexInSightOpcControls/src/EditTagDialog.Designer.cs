using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight.Opc.Controls.Internal;
using Cognex.InSight.Opc.Server;


namespace Cognex.InSight.Opc.Controls
{
    public class EditTagDialog : Form, IEditTagDialogView
    {
        private readonly EditTagDialogController _Controller;
        private string _NewTag;

        private OkCancelPanel ctlOkCancelPanel;
        private Label lblTagName;
        private Label lblAccess;
        private Label lblType;
        private TextBox txtTagName;
        private ComboBox cbxAccess;
        private ComboBox cbxDataType;
        private ErrorProvider errorProvider;

        private readonly Container components = null;

        internal EditTagDialog()
        {
            InitializeComponent();
        }

        public EditTagDialog(OpcInSightConfig config, string tagName, string access, string dataType) : this()
        {
            _NewTag = txtTagName.Text;
            _Controller = new EditTagDialogController(this, config);
            txtTagName.Text = tagName;
            cbxAccess.SelectedIndex = cbxAccess.Items.IndexOf(access);
            cbxDataType.SelectedIndex = cbxDataType.Items.IndexOf(dataType);

            this._Controller.OnInitialized();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            var resources = new System.Resources.ResourceManager(typeof(EditTagDialog));
            this.ctlOkCancelPanel = new Cognex.InSight.Opc.Controls.OkCancelPanel();
            this.lblTagName = new System.Windows.Forms.Label();
            this.lblAccess = new System.Windows.Forms.Label();
            this.lblType = new System.Windows.Forms.Label();
            this.txtTagName = new System.Windows.Forms.TextBox();
            this.cbxAccess = new System.Windows.Forms.ComboBox();
            this.cbxDataType = new System.Windows.Forms.ComboBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider();
            this.SuspendLayout();
            // 
            // ctlOkCancelPanel
            // 
            this.ctlOkCancelPanel.AccessibleDescription = resources.GetString("ctlOkCancelPanel.AccessibleDescription");
            this.ctlOkCancelPanel.AccessibleName = resources.GetString("ctlOkCancelPanel.AccessibleName");
            this.ctlOkCancelPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ctlOkCancelPanel.Anchor")));
            this.ctlOkCancelPanel.AutoScroll = ((bool)(resources.GetObject("ctlOkCancelPanel.AutoScroll")));
            this.ctlOkCancelPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ctlOkCancelPanel.AutoScrollMargin")));
            this.ctlOkCancelPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ctlOkCancelPanel.AutoScrollMinSize")));
            this.ctlOkCancelPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ctlOkCancelPanel.BackgroundImage")));
            this.ctlOkCancelPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ctlOkCancelPanel.Dock")));
            this.ctlOkCancelPanel.Enabled = ((bool)(resources.GetObject("ctlOkCancelPanel.Enabled")));
            this.errorProvider.SetError(this.ctlOkCancelPanel, resources.GetString("ctlOkCancelPanel.Error"));
            this.ctlOkCancelPanel.Font = ((System.Drawing.Font)(resources.GetObject("ctlOkCancelPanel.Font")));
            this.errorProvider.SetIconAlignment(this.ctlOkCancelPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("ctlOkCancelPanel.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.ctlOkCancelPanel, ((int)(resources.GetObject("ctlOkCancelPanel.IconPadding"))));
            this.ctlOkCancelPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ctlOkCancelPanel.ImeMode")));
            this.ctlOkCancelPanel.Location = ((System.Drawing.Point)(resources.GetObject("ctlOkCancelPanel.Location")));
            this.ctlOkCancelPanel.Name = "ctlOkCancelPanel";
            this.ctlOkCancelPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ctlOkCancelPanel.RightToLeft")));
            this.ctlOkCancelPanel.Size = ((System.Drawing.Size)(resources.GetObject("ctlOkCancelPanel.Size")));
            this.ctlOkCancelPanel.TabIndex = ((int)(resources.GetObject("ctlOkCancelPanel.TabIndex")));
            this.ctlOkCancelPanel.Visible = ((bool)(resources.GetObject("ctlOkCancelPanel.Visible")));
            // 
            // lblTagName
            // 
            this.lblTagName.AccessibleDescription = resources.GetString("lblTagName.AccessibleDescription");
            this.lblTagName.AccessibleName = resources.GetString("lblTagName.AccessibleName");
            this.lblTagName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTagName.Anchor")));
            this.lblTagName.AutoSize = ((bool)(resources.GetObject("lblTagName.AutoSize")));
            this.lblTagName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTagName.Dock")));
            this.lblTagName.Enabled = ((bool)(resources.GetObject("lblTagName.Enabled")));
            this.errorProvider.SetError(this.lblTagName, resources.GetString("lblTagName.Error"));
            this.lblTagName.Font = ((System.Drawing.Font)(resources.GetObject("lblTagName.Font")));
            this.errorProvider.SetIconAlignment(this.lblTagName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblTagName.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblTagName, ((int)(resources.GetObject("lblTagName.IconPadding"))));
            this.lblTagName.Image = ((System.Drawing.Image)(resources.GetObject("lblTagName.Image")));
            this.lblTagName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTagName.ImageAlign")));
            this.lblTagName.ImageIndex = ((int)(resources.GetObject("lblTagName.ImageIndex")));
            this.lblTagName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTagName.ImeMode")));
            this.lblTagName.Location = ((System.Drawing.Point)(resources.GetObject("lblTagName.Location")));
            this.lblTagName.Name = "lblTagName";
            this.lblTagName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTagName.RightToLeft")));
            this.lblTagName.Size = ((System.Drawing.Size)(resources.GetObject("lblTagName.Size")));
            this.lblTagName.TabIndex = ((int)(resources.GetObject("lblTagName.TabIndex")));
            this.lblTagName.Text = resources.GetString("lblTagName.Text");
            this.lblTagName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTagName.TextAlign")));
            this.lblTagName.Visible = ((bool)(resources.GetObject("lblTagName.Visible")));
            // 
            // lblAccess
            // 
            this.lblAccess.AccessibleDescription = resources.GetString("lblAccess.AccessibleDescription");
            this.lblAccess.AccessibleName = resources.GetString("lblAccess.AccessibleName");
            this.lblAccess.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAccess.Anchor")));
            this.lblAccess.AutoSize = ((bool)(resources.GetObject("lblAccess.AutoSize")));
            this.lblAccess.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAccess.Dock")));
            this.lblAccess.Enabled = ((bool)(resources.GetObject("lblAccess.Enabled")));
            this.errorProvider.SetError(this.lblAccess, resources.GetString("lblAccess.Error"));
            this.lblAccess.Font = ((System.Drawing.Font)(resources.GetObject("lblAccess.Font")));
            this.errorProvider.SetIconAlignment(this.lblAccess, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblAccess.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblAccess, ((int)(resources.GetObject("lblAccess.IconPadding"))));
            this.lblAccess.Image = ((System.Drawing.Image)(resources.GetObject("lblAccess.Image")));
            this.lblAccess.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAccess.ImageAlign")));
            this.lblAccess.ImageIndex = ((int)(resources.GetObject("lblAccess.ImageIndex")));
            this.lblAccess.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAccess.ImeMode")));
            this.lblAccess.Location = ((System.Drawing.Point)(resources.GetObject("lblAccess.Location")));
            this.lblAccess.Name = "lblAccess";
            this.lblAccess.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAccess.RightToLeft")));
            this.lblAccess.Size = ((System.Drawing.Size)(resources.GetObject("lblAccess.Size")));
            this.lblAccess.TabIndex = ((int)(resources.GetObject("lblAccess.TabIndex")));
            this.lblAccess.Text = resources.GetString("lblAccess.Text");
            this.lblAccess.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAccess.TextAlign")));
            this.lblAccess.Visible = ((bool)(resources.GetObject("lblAccess.Visible")));
            // 
            // lblType
            // 
            this.lblType.AccessibleDescription = resources.GetString("lblType.AccessibleDescription");
            this.lblType.AccessibleName = resources.GetString("lblType.AccessibleName");
            this.lblType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblType.Anchor")));
            this.lblType.AutoSize = ((bool)(resources.GetObject("lblType.AutoSize")));
            this.lblType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblType.Dock")));
            this.lblType.Enabled = ((bool)(resources.GetObject("lblType.Enabled")));
            this.errorProvider.SetError(this.lblType, resources.GetString("lblType.Error"));
            this.lblType.Font = ((System.Drawing.Font)(resources.GetObject("lblType.Font")));
            this.errorProvider.SetIconAlignment(this.lblType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblType.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblType, ((int)(resources.GetObject("lblType.IconPadding"))));
            this.lblType.Image = ((System.Drawing.Image)(resources.GetObject("lblType.Image")));
            this.lblType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblType.ImageAlign")));
            this.lblType.ImageIndex = ((int)(resources.GetObject("lblType.ImageIndex")));
            this.lblType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblType.ImeMode")));
            this.lblType.Location = ((System.Drawing.Point)(resources.GetObject("lblType.Location")));
            this.lblType.Name = "lblType";
            this.lblType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblType.RightToLeft")));
            this.lblType.Size = ((System.Drawing.Size)(resources.GetObject("lblType.Size")));
            this.lblType.TabIndex = ((int)(resources.GetObject("lblType.TabIndex")));
            this.lblType.Text = resources.GetString("lblType.Text");
            this.lblType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblType.TextAlign")));
            this.lblType.Visible = ((bool)(resources.GetObject("lblType.Visible")));
            // 
            // txtTagName
            // 
            this.txtTagName.AccessibleDescription = resources.GetString("txtTagName.AccessibleDescription");
            this.txtTagName.AccessibleName = resources.GetString("txtTagName.AccessibleName");
            this.txtTagName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtTagName.Anchor")));
            this.txtTagName.AutoSize = ((bool)(resources.GetObject("txtTagName.AutoSize")));
            this.txtTagName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtTagName.BackgroundImage")));
            this.txtTagName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtTagName.Dock")));
            this.txtTagName.Enabled = ((bool)(resources.GetObject("txtTagName.Enabled")));
            this.errorProvider.SetError(this.txtTagName, resources.GetString("txtTagName.Error"));
            this.txtTagName.Font = ((System.Drawing.Font)(resources.GetObject("txtTagName.Font")));
            this.errorProvider.SetIconAlignment(this.txtTagName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtTagName.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtTagName, ((int)(resources.GetObject("txtTagName.IconPadding"))));
            this.txtTagName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtTagName.ImeMode")));
            this.txtTagName.Location = ((System.Drawing.Point)(resources.GetObject("txtTagName.Location")));
            this.txtTagName.MaxLength = ((int)(resources.GetObject("txtTagName.MaxLength")));
            this.txtTagName.Multiline = ((bool)(resources.GetObject("txtTagName.Multiline")));
            this.txtTagName.Name = "txtTagName";
            this.txtTagName.PasswordChar = ((char)(resources.GetObject("txtTagName.PasswordChar")));
            this.txtTagName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtTagName.RightToLeft")));
            this.txtTagName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtTagName.ScrollBars")));
            this.txtTagName.Size = ((System.Drawing.Size)(resources.GetObject("txtTagName.Size")));
            this.txtTagName.TabIndex = ((int)(resources.GetObject("txtTagName.TabIndex")));
            this.txtTagName.Text = resources.GetString("txtTagName.Text");
            this.txtTagName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtTagName.TextAlign")));
            this.txtTagName.Visible = ((bool)(resources.GetObject("txtTagName.Visible")));
            this.txtTagName.WordWrap = ((bool)(resources.GetObject("txtTagName.WordWrap")));
            this.txtTagName.TextChanged += new System.EventHandler(this.txtTagName_TextChanged);
            // 
            // cbxAccess
            // 
            this.cbxAccess.AccessibleDescription = resources.GetString("cbxAccess.AccessibleDescription");
            this.cbxAccess.AccessibleName = resources.GetString("cbxAccess.AccessibleName");
            this.cbxAccess.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbxAccess.Anchor")));
            this.cbxAccess.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbxAccess.BackgroundImage")));
            this.cbxAccess.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbxAccess.Dock")));
            this.cbxAccess.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAccess.Enabled = ((bool)(resources.GetObject("cbxAccess.Enabled")));
            this.errorProvider.SetError(this.cbxAccess, resources.GetString("cbxAccess.Error"));
            this.cbxAccess.Font = ((System.Drawing.Font)(resources.GetObject("cbxAccess.Font")));
            this.errorProvider.SetIconAlignment(this.cbxAccess, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbxAccess.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cbxAccess, ((int)(resources.GetObject("cbxAccess.IconPadding"))));
            this.cbxAccess.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbxAccess.ImeMode")));
            this.cbxAccess.IntegralHeight = ((bool)(resources.GetObject("cbxAccess.IntegralHeight")));
            this.cbxAccess.ItemHeight = ((int)(resources.GetObject("cbxAccess.ItemHeight")));
            this.cbxAccess.Items.AddRange(new object[] {
            resources.GetString("cbxAccess.Items"),
            resources.GetString("cbxAccess.Items1")});
            this.cbxAccess.Location = ((System.Drawing.Point)(resources.GetObject("cbxAccess.Location")));
            this.cbxAccess.MaxDropDownItems = ((int)(resources.GetObject("cbxAccess.MaxDropDownItems")));
            this.cbxAccess.MaxLength = ((int)(resources.GetObject("cbxAccess.MaxLength")));
            this.cbxAccess.Name = "cbxAccess";
            this.cbxAccess.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbxAccess.RightToLeft")));
            this.cbxAccess.Size = ((System.Drawing.Size)(resources.GetObject("cbxAccess.Size")));
            this.cbxAccess.TabIndex = ((int)(resources.GetObject("cbxAccess.TabIndex")));
            this.cbxAccess.Text = resources.GetString("cbxAccess.Text");
            this.cbxAccess.Visible = ((bool)(resources.GetObject("cbxAccess.Visible")));
            this.cbxAccess.SelectedIndexChanged += new System.EventHandler(this.cbxAccess_SelectedIndexChanged);
            // 
            // cbxDataType
            // 
            this.cbxDataType.AccessibleDescription = resources.GetString("cbxDataType.AccessibleDescription");
            this.cbxDataType.AccessibleName = resources.GetString("cbxDataType.AccessibleName");
            this.cbxDataType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbxDataType.Anchor")));
            this.cbxDataType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbxDataType.BackgroundImage")));
            this.cbxDataType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbxDataType.Dock")));
            this.cbxDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDataType.Enabled = ((bool)(resources.GetObject("cbxDataType.Enabled")));
            this.errorProvider.SetError(this.cbxDataType, resources.GetString("cbxDataType.Error"));
            this.cbxDataType.Font = ((System.Drawing.Font)(resources.GetObject("cbxDataType.Font")));
            this.errorProvider.SetIconAlignment(this.cbxDataType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cbxDataType.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cbxDataType, ((int)(resources.GetObject("cbxDataType.IconPadding"))));
            this.cbxDataType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbxDataType.ImeMode")));
            this.cbxDataType.IntegralHeight = ((bool)(resources.GetObject("cbxDataType.IntegralHeight")));
            this.cbxDataType.ItemHeight = ((int)(resources.GetObject("cbxDataType.ItemHeight")));
            this.cbxDataType.Items.AddRange(new object[] {
            resources.GetString("cbxDataType.Items"),
            resources.GetString("cbxDataType.Items1"),
            resources.GetString("cbxDataType.Items2"),
            resources.GetString("cbxDataType.Items3")});
            this.cbxDataType.Location = ((System.Drawing.Point)(resources.GetObject("cbxDataType.Location")));
            this.cbxDataType.MaxDropDownItems = ((int)(resources.GetObject("cbxDataType.MaxDropDownItems")));
            this.cbxDataType.MaxLength = ((int)(resources.GetObject("cbxDataType.MaxLength")));
            this.cbxDataType.Name = "cbxDataType";
            this.cbxDataType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbxDataType.RightToLeft")));
            this.cbxDataType.Size = ((System.Drawing.Size)(resources.GetObject("cbxDataType.Size")));
            this.cbxDataType.TabIndex = ((int)(resources.GetObject("cbxDataType.TabIndex")));
            this.cbxDataType.Text = resources.GetString("cbxDataType.Text");
            this.cbxDataType.Visible = ((bool)(resources.GetObject("cbxDataType.Visible")));
            this.cbxDataType.SelectedIndexChanged += new System.EventHandler(this.cbxDataType_SelectedIndexChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            this.errorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider.Icon")));
            // 
            // EditTagDialog
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.cbxDataType);
            this.Controls.Add(this.cbxAccess);
            this.Controls.Add(this.txtTagName);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.lblAccess);
            this.Controls.Add(this.lblTagName);
            this.Controls.Add(this.ctlOkCancelPanel);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "EditTagDialog";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Closing += new System.ComponentModel.CancelEventHandler(this.EditTagDialog_Closing);
            this.Load += new System.EventHandler(this.EditTagDialog_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #region IEditTagDialogView

        public string Access => this.cbxAccess.Items[this.cbxAccess.SelectedIndex].ToString();

        public string TagName
        {
            get => this.txtTagName.Text;
            set { this.txtTagName.Text = value; }
        }

        private void txtTagName_TextChanged(object sender, EventArgs e)
        {
            this._Controller.OnTagNameChanged(this.txtTagName.Text);
        }

        public string DataType => this.cbxDataType.Items[this.cbxDataType.SelectedIndex].ToString();

        public bool OKEnabled { set { ((Control)this.AcceptButton).Enabled = value; } }

        public void SetTagNameErrorProvider(string message)
        {
            this.errorProvider.SetError(this.txtTagName, message);
        }

        private void cbxAccess_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._Controller.OnAccessChanged(this.cbxAccess.SelectedIndex);
        }

        private void cbxDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._Controller.OnDataTypeChanged(this.cbxDataType.SelectedIndex);
        }

        #endregion IEditTagDialogView

        private void EditTagDialog_Load(object sender, EventArgs e)
        {
            DialogSettings settings = RuntimeController.Options.EditTagDialogSettings;
            if (settings == null)
            {
                StartPosition = FormStartPosition.CenterParent;
                return;
            }

            StartPosition = FormStartPosition.Manual;
            Location = settings.Location;
        }

        private void EditTagDialog_Closing(object sender, CancelEventArgs e)
        {
            RuntimeController.Options.EditTagDialogSettings = new DialogSettings(
                FormWindowState.Normal,
                Location,
                ClientSize);
            if (!_Controller.HasDataChanged)
            {
                DialogResult = DialogResult.Cancel;
            }
        }
    }
}
