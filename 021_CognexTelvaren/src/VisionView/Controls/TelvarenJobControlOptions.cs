/*
 * Lets a user edit a set of operator-permission flags and a startup action through five checkboxes
 * and a three-way selector. The constructor stores the incoming values and copies them into the
 * controls, and pressing OK runs a handler that rebuilds the values from the controls and can
 * refuse the close. The flags field and SetAsStartupAction are the shared state:
 * UpdateControlsFromSettings reads them and UpdateSettingsFromControls writes them. Callers read
 * OperatorControls and SetAsStartupAction after the screen closes to get the edited values.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.Telvaren;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.UserInterface;
using Cognex.VisionView.Common;
using Cognex.Telvaren.VisionView.Controls.Properties;


namespace Cognex.Telvaren.VisionView.Controls
{
    internal class TelvarenJobControlOptions : TelvarenScreen
    {
        /// <summary>
        /// InitializeComponent must run first because every later step touches the designer-created
        /// controls. Both values are assigned before UpdateControlsFromSettings, which reads them
        /// to set the checkboxes and selector.
        /// </summary>
        public TelvarenJobControlOptions(TelvarenOperatorControls operatorControls, TelvarenSetAsStartupAction setAsStartupAction)
        {
            InitializeComponent();

            _operatorControls = operatorControls;
            this.SetAsStartupAction = setAsStartupAction;

            // Lock the order of controls to reflect their new addition order.
            mcpControls.LockControlOrder(mcpControls.CreateMoreButton(btnOk));
            mcpControls.Arrange();

            // Update our UI to reflect initial operator controls
            UpdateControlsFromSettings();

            // Only btnOk_Click calls UpdateSettingsFromControls, so the stored flags are replaced
            // only when OK is pressed. The cancel handler passed here is null.
            _closePresenter = new TelvarenOKCancelPresenter(this, btnOk, btnCancel, new System.ComponentModel.CancelEventHandler(this.btnOk_Click), null, true);
            _alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grpPanel, false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check covers the case where nothing ever assigned the components container.
            if (disposing && (null != components))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        public TelvarenOperatorControls OperatorControls
        {
            get { return _operatorControls; }
        }

        /// <summary>
        /// Fixed flag value that btnOk_Click compares the rebuilt flags against. The unchecked cast
        /// lets the hex literal, which is out of int range, convert to a negative int.
        /// </summary>
        public static TelvarenOperatorControls OperatorControlMask
        {
            get { return (TelvarenOperatorControls)(unchecked((int)0xFDBDFDF7)); }
        }

        public TelvarenSetAsStartupAction SetAsStartupAction { get; set; }

        private void UpdateControlsFromSettings()
        {
            // A box is checked only when every bit of its flag is set, because the masked value
            // must equal the whole flag and not just be non-zero.
            chkChangeJob.Checked = (TelvarenOperatorControls.TelvarenAllowChangeJob == (_operatorControls & TelvarenOperatorControls.TelvarenAllowChangeJob));
            chkSaveJob.Checked = (TelvarenOperatorControls.TelvarenAllowSave == (_operatorControls & TelvarenOperatorControls.TelvarenAllowSave));
            chkSaveJobAs.Checked = (TelvarenOperatorControls.TelvarenAllowSaveAs == (_operatorControls & TelvarenOperatorControls.TelvarenAllowSaveAs));
            chkDeleteJob.Checked = (TelvarenOperatorControls.TelvarenAllowDelete == (_operatorControls & TelvarenOperatorControls.TelvarenAllowDelete));
            chkLocation.Checked = (TelvarenOperatorControls.TelvarenAllowLocation == (_operatorControls & TelvarenOperatorControls.TelvarenAllowLocation));

            // Any value other than the two logon actions, including an undefined one, falls to the
            // default and selects index 0.
            switch (SetAsStartupAction)
            {
                case TelvarenSetAsStartupAction.TelvarenNone:
                default:
                    selStartupAction.SelectedIndex = 0;
                    break;
                case TelvarenSetAsStartupAction.TelvarenLogonAsCurrentUser:
                    selStartupAction.SelectedIndex = 1;
                    break;
                case TelvarenSetAsStartupAction.TelvarenLogonAsDefaultUser:
                    selStartupAction.SelectedIndex = 2;
                    break;
            }
        }

        private void UpdateSettingsFromControls()
        {
            // Starts from -1 with all bits set and clears one flag for each unchecked box. Bits
            // not tied to a checkbox therefore always end up set, whatever value was passed in.
            // For example, if only chkSaveJob is unchecked, the result is ~TelvarenAllowSave.
            _operatorControls = (TelvarenOperatorControls)(-1);
            if (!chkChangeJob.Checked)
            {
                _operatorControls &= ~TelvarenOperatorControls.TelvarenAllowChangeJob;
            }
            if (!chkSaveJob.Checked)
            {
                _operatorControls &= ~TelvarenOperatorControls.TelvarenAllowSave;
            }
            if (!chkSaveJobAs.Checked)
            {
                _operatorControls &= ~TelvarenOperatorControls.TelvarenAllowSaveAs;
            }
            if (!chkDeleteJob.Checked)
            {
                _operatorControls &= ~TelvarenOperatorControls.TelvarenAllowDelete;
            }
            if (!chkLocation.Checked)
            {
                _operatorControls &= ~TelvarenOperatorControls.TelvarenAllowLocation;
            }

            // An index outside 0 to 2 matches no case and leaves SetAsStartupAction at its
            // previous value.
            switch (selStartupAction.SelectedIndex)
            {
                case 0:
                    SetAsStartupAction = TelvarenSetAsStartupAction.TelvarenNone;
                    break;
                case 1:
                    SetAsStartupAction = TelvarenSetAsStartupAction.TelvarenLogonAsCurrentUser;
                    break;
                case 2:
                    SetAsStartupAction = TelvarenSetAsStartupAction.TelvarenLogonAsDefaultUser;
                    break;
            }
        }

        #region Button click events

        /// <summary>
        /// The fields are rebuilt from the controls before validation, so the stored values change
        /// even when the close is then refused.
        /// </summary>
        private void btnOk_Click(object sender, CancelEventArgs e)
        {
            UpdateSettingsFromControls();
            // The test is exact equality with the mask, so a difference in any bit lets OK
            // proceed. On a match, a message box is shown and Cancel is set on the event args
            // received from the OK/Cancel presenter.
            if (_operatorControls == OperatorControlMask)
            {
                TelvarenMessageBox.Show(this, Strings.NotAllowed, Strings.AtLeastOneOptionMustBeSelected, MessageBoxButtons.OK, null);
                e.Cancel = true;
            }
        }

        #endregion
        /// <summary>
        /// Holds the flags given to the constructor until OK rebuilds them, and is exposed
        /// read-only through OperatorControls.
        /// </summary>
        private TelvarenOperatorControls _operatorControls;
        private TelvarenOKCancelPresenter _closePresenter;
        private TelvarenGroupAlignmentPresenter _alignmentPresenter;
        private System.ComponentModel.IContainer components;
        #region Windows Form Designer generated code


        /// <summary>
        /// Update the Window Designer generated code.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Cognex.Telvaren.VisionView.Controls.TelvarenJobControlOptions));
            TelvarenSelectionOption telvarenSelectionOption1 = new TelvarenSelectionOption();
            TelvarenSelectionOption telvarenSelectionOption2 = new TelvarenSelectionOption();
            TelvarenSelectionOption telvarenSelectionOption3 = new TelvarenSelectionOption();
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpPanelInner = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.mcpControls = new Cognex.Telvaren.Controls.TelvarenMultiplexingControlPanel();
            this.grpLoad = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chkChangeJob = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.grpDelete = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chkDeleteJob = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.grpSave = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chkSaveJob = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.grpSaveAs = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chkSaveJobAs = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.grpLocation = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.chkLocation = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.grpSetAsStartup = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.selStartupAction = new Cognex.Telvaren.Controls.TelvarenSelector();
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpPanel = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpPanelInner.SuspendLayout();
            this.mcpControls.SuspendLayout();
            this.grpLoad.SuspendLayout();
            this.grpDelete.SuspendLayout();
            this.grpSave.SuspendLayout();
            this.grpSaveAs.SuspendLayout();
            this.grpLocation.SuspendLayout();
            this.grpSetAsStartup.SuspendLayout();
            this.grpPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblTitle.BackgroundImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.TelvarenBevel4;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop | Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignLeft)));
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop | Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignHorizontalCenter)));
            // 
            // grpPanelInner
            // 
            resources.ApplyResources(this.grpPanelInner, "grpPanelInner");
            this.grpPanelInner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpPanelInner.Border.Margin = 0;
            this.grpPanelInner.Controls.Add(this.mcpControls);
            this.grpPanelInner.ForeColor = System.Drawing.Color.Black;
            this.grpPanelInner.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop | Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignLeft)));
            this.grpPanelInner.Name = "grpPanelInner";
            this.grpPanelInner.TextAlign = default(Cognex.Telvaren.Drawing.TelvarenAlignment);
            this.grpPanelInner.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // mcpControls
            // 
            resources.ApplyResources(this.mcpControls, "mcpControls");
            this.mcpControls.BackColor = System.Drawing.Color.Transparent;
            this.mcpControls.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.mcpControls.Border.IndentSize = 0;
            this.mcpControls.Border.Margin = 0;
            this.mcpControls.Border.Size = 0;
            this.mcpControls.Controls.Add(this.grpLoad);
            this.mcpControls.Controls.Add(this.grpDelete);
            this.mcpControls.Controls.Add(this.grpSave);
            this.mcpControls.Controls.Add(this.grpSaveAs);
            this.mcpControls.Controls.Add(this.grpLocation);
            this.mcpControls.HorizontalGap = 6;
            this.mcpControls.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop | Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignLeft)));
            this.mcpControls.Name = "mcpControls";
            this.mcpControls.TextAlign = default(Cognex.Telvaren.Drawing.TelvarenAlignment);
            this.mcpControls.VerticalGap = 0;
            // 
            // grpLoad
            // 
            this.grpLoad.BackColor = System.Drawing.Color.Transparent;
            this.grpLoad.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.grpLoad.Border.IndentSize = 0;
            this.grpLoad.Border.Margin = 0;
            this.grpLoad.Border.Size = 0;
            this.grpLoad.Controls.Add(this.chkChangeJob);
            resources.ApplyResources(this.grpLoad, "grpLoad");
            this.grpLoad.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop | Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignLeft)));
            this.grpLoad.Name = "grpLoad";
            this.grpLoad.TextAlign = default(Cognex.Telvaren.Drawing.TelvarenAlignment);
            // 
            // chkChangeJob
            // 
            this.chkChangeJob.BackColor = System.Drawing.Color.Transparent;
            this.chkChangeJob.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.chkChangeJob.Border.IndentSize = 0;
            this.chkChangeJob.Border.Margin = 2;
            this.chkChangeJob.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.TelvarenSquare;
            this.chkChangeJob.Border.Size = 0;
            this.chkChangeJob.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkChangeJob.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkChangeJob.BoxSize = 0;
            this.chkChangeJob.Checked = true;
            this.chkChangeJob.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            resources.ApplyResources(this.chkChangeJob, "chkChangeJob");
            this.chkChangeJob.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkChangeJob.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop | Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignHorizontalCenter)));
            this.chkChangeJob.Name = "chkChangeJob";
            this.chkChangeJob.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop;
            this.chkChangeJob.TextDecoration.DropShadow = true;
            // 
            // grpDelete
            // 
            this.grpDelete.BackColor = System.Drawing.Color.Transparent;
            this.grpDelete.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.grpDelete.Border.IndentSize = 0;
            this.grpDelete.Border.Margin = 0;
            this.grpDelete.Border.Size = 0;
            this.grpDelete.Controls.Add(this.chkDeleteJob);
            resources.ApplyResources(this.grpDelete, "grpDelete");
            this.grpDelete.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop | Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignLeft)));
            this.grpDelete.Name = "grpDelete";
            this.grpDelete.TextAlign = default(Cognex.Telvaren.Drawing.TelvarenAlignment);
            // 
            // chkDeleteJob
            // 
            this.chkDeleteJob.BackColor = System.Drawing.Color.Transparent;
            this.chkDeleteJob.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.chkDeleteJob.Border.IndentSize = 0;
            this.chkDeleteJob.Border.Margin = 2;
            this.chkDeleteJob.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.TelvarenSquare;
            this.chkDeleteJob.Border.Size = 0;
            this.chkDeleteJob.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkDeleteJob.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkDeleteJob.BoxSize = 0;
            this.chkDeleteJob.Checked = true;
            this.chkDeleteJob.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            resources.ApplyResources(this.chkDeleteJob, "chkDeleteJob");
            this.chkDeleteJob.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkDeleteJob.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop | Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignHorizontalCenter)));
            this.chkDeleteJob.Name = "chkDeleteJob";
            this.chkDeleteJob.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop;
            this.chkDeleteJob.TextDecoration.DropShadow = true;
            // 
            // grpSave
            // 
            this.grpSave.BackColor = System.Drawing.Color.Transparent;
            this.grpSave.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.grpSave.Border.IndentSize = 0;
            this.grpSave.Border.Margin = 0;
            this.grpSave.Border.Size = 0;
            this.grpSave.Controls.Add(this.chkSaveJob);
            resources.ApplyResources(this.grpSave, "grpSave");
            this.grpSave.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop | Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignLeft)));
            this.grpSave.Name = "grpSave";
            this.grpSave.TextAlign = default(Cognex.Telvaren.Drawing.TelvarenAlignment);
            // 
            // chkSaveJob
            // 
            this.chkSaveJob.BackColor = System.Drawing.Color.Transparent;
            this.chkSaveJob.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.chkSaveJob.Border.IndentSize = 0;
            this.chkSaveJob.Border.Margin = 2;
            this.chkSaveJob.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.TelvarenSquare;
            this.chkSaveJob.Border.Size = 0;
            this.chkSaveJob.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkSaveJob.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkSaveJob.BoxSize = 0;
            this.chkSaveJob.Checked = true;
            this.chkSaveJob.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            resources.ApplyResources(this.chkSaveJob, "chkSaveJob");
            this.chkSaveJob.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkSaveJob.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop | Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignHorizontalCenter)));
            this.chkSaveJob.Name = "chkSaveJob";
            this.chkSaveJob.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop;
            this.chkSaveJob.TextDecoration.DropShadow = true;
            // 
            // grpSaveAs
            // 
            this.grpSaveAs.BackColor = System.Drawing.Color.Transparent;
            this.grpSaveAs.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.grpSaveAs.Border.IndentSize = 0;
            this.grpSaveAs.Border.Margin = 0;
            this.grpSaveAs.Border.Size = 0;
            this.grpSaveAs.Controls.Add(this.chkSaveJobAs);
            resources.ApplyResources(this.grpSaveAs, "grpSaveAs");
            this.grpSaveAs.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop | Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignLeft)));
            this.grpSaveAs.Name = "grpSaveAs";
            this.grpSaveAs.TextAlign = default(Cognex.Telvaren.Drawing.TelvarenAlignment);
            // 
            // chkSaveJobAs
            // 
            this.chkSaveJobAs.BackColor = System.Drawing.Color.Transparent;
            this.chkSaveJobAs.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.chkSaveJobAs.Border.IndentSize = 0;
            this.chkSaveJobAs.Border.Margin = 2;
            this.chkSaveJobAs.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.TelvarenSquare;
            this.chkSaveJobAs.Border.Size = 0;
            this.chkSaveJobAs.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkSaveJobAs.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkSaveJobAs.BoxSize = 0;
            this.chkSaveJobAs.Checked = true;
            this.chkSaveJobAs.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            resources.ApplyResources(this.chkSaveJobAs, "chkSaveJobAs");
            this.chkSaveJobAs.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkSaveJobAs.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop | Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignHorizontalCenter)));
            this.chkSaveJobAs.Name = "chkSaveJobAs";
            this.chkSaveJobAs.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop;
            this.chkSaveJobAs.TextDecoration.DropShadow = true;
            // 
            // grpLocation
            // 
            this.grpLocation.BackColor = System.Drawing.Color.Transparent;
            this.grpLocation.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.grpLocation.Border.IndentSize = 0;
            this.grpLocation.Border.Margin = 0;
            this.grpLocation.Border.Size = 0;
            this.grpLocation.Controls.Add(this.chkLocation);
            resources.ApplyResources(this.grpLocation, "grpLocation");
            this.grpLocation.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop | Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignLeft)));
            this.grpLocation.Name = "grpLocation";
            this.grpLocation.TextAlign = default(Cognex.Telvaren.Drawing.TelvarenAlignment);
            // 
            // chkLocation
            // 
            this.chkLocation.BackColor = System.Drawing.Color.Transparent;
            this.chkLocation.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.chkLocation.Border.IndentSize = 0;
            this.chkLocation.Border.Margin = 2;
            this.chkLocation.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.TelvarenSquare;
            this.chkLocation.Border.Size = 0;
            this.chkLocation.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkLocation.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkLocation.BoxSize = 0;
            this.chkLocation.Checked = true;
            this.chkLocation.CheckImage = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            resources.ApplyResources(this.chkLocation, "chkLocation");
            this.chkLocation.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkLocation.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop | Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignHorizontalCenter)));
            this.chkLocation.Name = "chkLocation";
            this.chkLocation.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop;
            this.chkLocation.TextDecoration.DropShadow = true;
            // 
            // grpSetAsStartup
            // 
            resources.ApplyResources(this.grpSetAsStartup, "grpSetAsStartup");
            this.grpSetAsStartup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.grpSetAsStartup.Border.Margin = 0;
            this.grpSetAsStartup.Controls.Add(this.selStartupAction);
            this.grpSetAsStartup.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop | Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignLeft)));
            this.grpSetAsStartup.Name = "grpSetAsStartup";
            this.grpSetAsStartup.TextAlign = default(Cognex.Telvaren.Drawing.TelvarenAlignment);
            this.grpSetAsStartup.TextDecoration.GlowColor = System.Drawing.Color.PaleGoldenrod;
            // 
            // selStartupAction
            // 
            this.selStartupAction.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.selStartupAction.Border.Margin = 0;
            this.selStartupAction.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            telvarenSelectionOption1.Image = null;
            resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
            telvarenSelectionOption1.Value = 0;
            telvarenSelectionOption2.Image = null;
            resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
            telvarenSelectionOption2.Value = 1;
            telvarenSelectionOption3.Image = null;
            resources.ApplyResources(telvarenSelectionOption3, "telvarenSelectionOption3");
            telvarenSelectionOption3.Value = 2;
            this.selStartupAction.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
        telvarenSelectionOption1,
        telvarenSelectionOption2,
        telvarenSelectionOption3};
            resources.ApplyResources(this.selStartupAction, "selStartupAction");
            this.selStartupAction.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selStartupAction.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop | Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignLeft)));
            this.selStartupAction.MaxSelections = 3;
            this.selStartupAction.Name = "selStartupAction";
            this.selStartupAction.RenderVertical = false;
            this.selStartupAction.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
            this.selStartupAction.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selStartupAction.SelectedIndex = 0;
            this.selStartupAction.SelectedValue = 0;
            this.selStartupAction.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop | Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignHorizontalCenter)));
            this.selStartupAction.TextDecoration.DropShadow = true;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnOk.TelvarenDisabledImage = null;
            this.btnOk.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOk.DisabledImage = null;
            this.btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnOk.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.CheckMark;
            this.btnOk.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop | Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignLeft)));
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop;
            this.btnOk.TextDecoration.DropShadow = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnCancel.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.XMark;
            this.btnCancel.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop | Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignLeft)));
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop;
            this.btnCancel.TextDecoration.DropShadow = true;
            // 
            // grpPanel
            // 
            resources.ApplyResources(this.grpPanel, "grpPanel");
            this.grpPanel.BackColor = System.Drawing.Color.Gray;
            this.grpPanel.Border.Margin = 2;
            this.grpPanel.Controls.Add(this.grpSetAsStartup);
            this.grpPanel.Controls.Add(this.grpPanelInner);
            this.grpPanel.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignTop | Cognex.Telvaren.Drawing.TelvarenAlignment.TelvarenAlignLeft)));
            this.grpPanel.Name = "grpPanel";
            this.grpPanel.TextAlign = default(Cognex.Telvaren.Drawing.TelvarenAlignment);
            // 
            // TelvarenJobControlOptions
            // 
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.grpPanel);
            this.Name = "TelvarenJobControlOptions";
            resources.ApplyResources(this, "$this");
            this.grpPanelInner.ResumeLayout(false);
            this.mcpControls.ResumeLayout(false);
            this.grpLoad.ResumeLayout(false);
            this.grpDelete.ResumeLayout(false);
            this.grpSave.ResumeLayout(false);
            this.grpSaveAs.ResumeLayout(false);
            this.grpLocation.ResumeLayout(false);
            this.grpSetAsStartup.ResumeLayout(false);
            this.grpPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private Cognex.Telvaren.Controls.TelvarenLabel lblTitle;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpPanelInner;
        private Cognex.Telvaren.Controls.TelvarenCheckBox chkChangeJob;
        private TelvarenButton btnOk;
        private TelvarenButton btnCancel;
        private Cognex.Telvaren.Controls.TelvarenMultiplexingControlPanel mcpControls;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpPanel;
        private Cognex.Telvaren.Controls.TelvarenCheckBox chkSaveJob;
        private Cognex.Telvaren.Controls.TelvarenCheckBox chkSaveJobAs;
        private Cognex.Telvaren.Controls.TelvarenCheckBox chkDeleteJob;
        private Cognex.Telvaren.Controls.TelvarenCheckBox chkLocation;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpLoad;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpDelete;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpSave;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpSaveAs;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpLocation;
        private Cognex.Telvaren.Controls.TelvarenGroupBox grpSetAsStartup;
        private Cognex.Telvaren.Controls.TelvarenSelector selStartupAction;
    }
}
