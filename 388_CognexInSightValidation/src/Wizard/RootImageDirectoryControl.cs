/*
 * A wizard page on which the user chooses a root image folder, either typed, picked from a
 * recent-paths list or browsed, enters a user name, password, domain and FTP port, and chooses how
 * unknown images are treated. The control is a passive view: its event handlers forward to a
 * RootImageDirectoryController built in the constructor, and the controller writes values back
 * through the IRootImageDirectoryView members. Most setters detach the matching change handler
 * while writing, so a programmatic update is not reported back to the controller as a user edit.
 * Lock state set by the controller is stored here and announced through the ILockWizardControl
 * event.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.Validation.Resources;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.Telvaren.JobValidation;
using System.Threading;
using System.ComponentModel;

namespace Cognex.InSight.Validation.Wizard
{

    /// <summary>
    /// This UI allows the user to select a folder from which to run validation.
    /// </summary>
    public partial class RootImageDirectoryControl : UserControl
            , IWizardControl, ILockWizardControl, IRootImageDirectoryView, IHaveLayoutConstraints
    {
        /// <summary>
        /// Controller for this view.
        /// </summary>
        private readonly RootImageDirectoryController mController;
        
        /// <summary>
        /// Lock variable; when locked, the Next button is grayed out.
        /// </summary>
        private bool mLock;

        /// <summary>
        /// This UI's constructor.
        /// </summary>
        public RootImageDirectoryControl()
        {
            InitializeComponent();

            // Fills the unknown-image drop-down before anything selects an index in it; selecting
            // index 0 below needs these items to exist already.
            InitializeDropDowns();

            // The controller receives this view as its IRootImageDirectoryView. It is created
            // after the designer controls exist, so any call it makes back into the view finds
            // them ready.
            mController = new RootImageDirectoryController(this);

            // Port edits reach the controller through TextChanged on the numeric box, which makes
            // a changed port count as a credential change like the text boxes.
            updFtpPortNumber.TextChanged += UserCredentials_TextChanged;

            // Index 0 is the first item added in InitializeDropDowns, the Ignore entry.
            cboUnknownImg.SelectedIndex = 0;

        }

        /// <summary>
        /// Initialize the controls that contain drop-downs.
        /// </summary>
        void InitializeDropDowns()
        {
            // The order of these three items matters: the UnknownImage property casts
            // SelectedIndex straight to UnknownImageHandling, so index 0, 1 and 2 must match that
            // enum's numeric values.
            cboUnknownImg.Items.Add(Resources.Validation.Ignore);
            cboUnknownImg.Items.Add(Resources.Validation.Assume_Pass);
            cboUnknownImg.Items.Add(Resources.Validation.Assume_Fail);

            // UI resize for different languages
            cboUnknownImg.AutoSize = false;
            // With AutoSize off, the box keeps the preferred size measured now, after the
            // localized item texts are added, so the longest translation fits.
            cboUnknownImg.Size = cboUnknownImg.PreferredSize;
        }
        
        #region Properties

        /// <summary>
        /// Camera to be validated.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get 
            {
                // The wizard-facing properties hold no state of their own; they read and write the
                // controller's values.
                return mController.InSight;
            }
            set
            {
                mController.InSight = value;
            }
        }

        /// <summary>
        /// Display window in use by the parent wizard.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cognex.InSight.Controls.Display.SolmetorInSightDisplay Display
        {
            get
            {
                return mController.Display;
            }
            set
            {
                mController.Display = value;
            }
        }

        /// <summary>
        /// Validation parameters used by the parent wizard.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TelvarenValidationInfo ValidationInfo
        {
            get
            {
                return mController.ValidationInfo;
            }
            set
            {
                mController.ValidationInfo = value;
            }
        }


        #endregion //Properties

        #region IWizardControl Implementation

        /// <summary>
        /// Explicit interface implementation that maps the wizard's Visible onto the control's own
        /// Control.Visible.
        /// </summary>
        bool IWizardControl.Visible
        {
            get
            {
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }

        void IWizardControl.BeginEdit()
        {
            mController.BeginEdit();
        }

        void IWizardControl.EndEdit()
        {
            mController.EndEdit();
        }

        /// <summary>
        /// The variant argument is ignored; the title is always the same resource string.
        /// </summary>
        string IWizardControl.GetTitleString(string variant)
        {
            return Resources.Validation.RootImageDatabaseSelection;
        }

        string IWizardControl.GetHelpString()
        {
            return Resources.Validation.RootImageFolderHelp;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            mController.OnBrowseClick();
        }

        private void cboImageDirectory_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            mController.OnFolderSelected(cboImageDirectory.Text);
        }

        private void cboImageDirectory_TextChanged(object sender, EventArgs e)
        {
            // Text changes that happen before the drop-down reports itself loaded are not passed
            // to the controller.
            if (cboImageDirectory.IsLoaded)
            {
                mController.OnFolderTextChanged();
            }
        }

        /// <summary>
        /// Only the key code is forwarded; modifiers and Handled are not touched here.
        /// </summary>
        private void cboImageDirectory_KeyDown(object sender, KeyEventArgs e)
        {
            mController.OnFolderKeyDown(e.KeyCode);
        }

        private void cboImageDirectory_Leave(object sender, EventArgs e)
        {
            mController.OnFolderLeave();
        }

        private void UserCredentials_TextChanged(object sender, EventArgs e)
        {
            mController.OnUserCredentialsTextChanged();
        }

        /// <summary>
        /// This handler is attached only by re-adding it in the UnknownImage setter; the designer
        /// does not wire it.
        /// </summary>
        private void UnKnownImage_SelectedIndexChanged(object sender, EventArgs e)
        {
            mController.OnUnknownImageChanged();
        }

        /// <summary>
        /// Port changes reach the controller through the TextChanged handler attached in the
        /// constructor, not through this handler.
        /// </summary>
        private void updFtpPortNumber_ValueChanged(object sender, EventArgs e)
        {

        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            mController.OnApplyCredentials();
        }

        #endregion //IWizardControl Implementation

        #region IRootImageDirectoryView Implementation

        string IRootImageDirectoryView.SelectedPath
        {
            // Returns whatever text the box shows, which may be a typed path that is not one of
            // the list items.
            get { return cboImageDirectory.Text; }
        }

        /// <summary>
        /// Update the drop-down list with MRU paths and select the first one.
        /// </summary>
        /// <param name="paths">MRU paths</param>
        void IRootImageDirectoryView.SetMruPaths(string[] paths)
        {
            // For a loaded control, must post to UI thread for updates
            if (cboImageDirectory.IsLoaded)
            {
                 SendOrPostCallback callback = obj =>
                {
                    PopulateMruList(paths);
                };
                // Post is asynchronous, so the list is filled later on the UI context's thread and
                // SetMruPaths returns before the items appear.
                AsyncOperationManager.SynchronizationContext.Post(callback, null);
                return;
            }

            // Before the drop-down is loaded the list is filled at once on the calling thread.
            PopulateMruList(paths);
        }

        void PopulateMruList(string[] paths)
        {
            // Both handlers are detached so that clearing the list and selecting the first path do
            // not call OnFolderSelected or OnFolderTextChanged for a change the controller itself
            // asked for.
            cboImageDirectory.SelectedIndexChanged -= cboImageDirectory_SelectedIndexChanged;
            cboImageDirectory.TextChanged -= cboImageDirectory_TextChanged;

            Cognex.ControlExtensions.SafeClear(cboImageDirectory.Items);
            cboImageDirectory.Items.AddRange(paths);

            // With an empty paths array nothing is selected and the current text is left as the
            // clear left it.
            if (cboImageDirectory.Items.Count > 0)
            {
                cboImageDirectory.SelectedText = paths[0];
            }
      
            // Reattached only after the list is rebuilt, so the next user action is reported as
            // usual.
            cboImageDirectory.SelectedIndexChanged += cboImageDirectory_SelectedIndexChanged;
            cboImageDirectory.TextChanged += cboImageDirectory_TextChanged;
        }

        string IRootImageDirectoryView.UserName
        {
            get
            {
                return txtUserName.Text;
            }
            set
            {
                // Detach, write, reattach: the controller does not see its own assignment as a
                // user edit. The Password, ReEnterPassword, Domain and FtpPortNumber setters
                // follow the same pattern.
                txtUserName.TextChanged -= UserCredentials_TextChanged;
                txtUserName.Text = value;
                txtUserName.TextChanged += UserCredentials_TextChanged;
            }
        }


        string IRootImageDirectoryView.Password
        {
            get
            {
                return txtPassword.Text;
            }
            set
            {
                txtPassword.TextChanged -= UserCredentials_TextChanged;
                txtPassword.Text = value;
                txtPassword.TextChanged += UserCredentials_TextChanged;
            }
        }


        string IRootImageDirectoryView.ReEnterPassword
        {
            get
            {
                return txtReEnterPassword.Text;
            }
            set
            {
                txtReEnterPassword.TextChanged -= UserCredentials_TextChanged;
                txtReEnterPassword.Text = value;
                txtReEnterPassword.TextChanged += UserCredentials_TextChanged;
            }
        }

        void IRootImageDirectoryView.SetErrorString(string errorString)
        {
            // Any error, whatever field it concerns, is shown beside the re-enter password box;
            // passing an empty string clears the icon as ErrorProvider does.
            errorProvider.SetError(txtReEnterPassword, errorString);
        }

        void IRootImageDirectoryView.SetLock(bool lockWizard)
        {
            // The flag is stored first so that listeners reading ILockWizardControl.Lock from the
            // event see the new value.
            mLock = lockWizard;
            if (mLockChanged != null) mLockChanged(this, EventArgs.Empty);
        }

        void IRootImageDirectoryView.ShowFolderBrowserDialog(string path)
        {
            using (FolderBrowserDialog fdd = new FolderBrowserDialog())
            {
                // The dialog opens at the given path; a cancelled dialog leaves the controller
                // uninformed, and the using block disposes the dialog in both cases.
                fdd.SelectedPath = path;
                if (fdd.ShowDialog() == DialogResult.OK)
                {
                    mController.OnFolderSelected(fdd.SelectedPath);
                }
            }
        }

        void IRootImageDirectoryView.SetDirectoryWarningString(string warning)
        {
            warningProvider.SetWarning(cboImageDirectory, warning);
        }

        string IRootImageDirectoryView.NumberOfImagesText
        {
            get { return lblNumberOfImages.Text; }
            set { lblNumberOfImages.Text = value; }
        }

        int IRootImageDirectoryView.FtpPortNumber
        {
            get
            {
                // The numeric box holds a decimal limited by the designer to 1 through 65535 with
                // a default of 21, so the cast to int keeps the whole value.
                return (int)updFtpPortNumber.Value;
            }
            set
            {
                updFtpPortNumber.TextChanged -= UserCredentials_TextChanged;
                updFtpPortNumber.Value = value;
                updFtpPortNumber.TextChanged += UserCredentials_TextChanged;
            }
        }

        string IRootImageDirectoryView.Domain
        {
            get
            {
                return txtDomain.Text;
            }
            set
            {
                txtDomain.TextChanged -= UserCredentials_TextChanged;
                txtDomain.Text = value;
                txtDomain.TextChanged += UserCredentials_TextChanged;
            }
        }

        TelvarenValidationInfo.UnknownImageHandling IRootImageDirectoryView.UnknownImage
        {
            get
            {
                // For example, the third item (Assume_Fail) has index 2 and becomes the enum value
                // whose number is 2.
                return (TelvarenValidationInfo.UnknownImageHandling)cboUnknownImg.SelectedIndex;
            }
            set
            {
                cboUnknownImg.SelectedIndexChanged -= UnKnownImage_SelectedIndexChanged;
                cboUnknownImg.SelectedIndex = (int)value;
                cboUnknownImg.SelectedIndexChanged += UnKnownImage_SelectedIndexChanged;
            }
        }       
        /// <summary>
        /// Lets the controller enable the Apply button only when it judges the credentials ready to
        /// apply.
        /// </summary>
        bool IRootImageDirectoryView.ApplyEnabled
        {
            get
            {
                return btnApply.Enabled;
            }
            set
            {
                btnApply.Enabled = value;
            }
        }

        /// <summary>
        /// Gets the Windows Form containing this control.
        /// </summary>
        System.Windows.Forms.Form IRootImageDirectoryView.GetForm()
        {
            Form result = null;
            Control c = this;
            // The walk starts at this control itself and goes up the Parent chain; it stops at the
            // first Form found.
            do
            {
                if (c is Form)
                {
                    result = c as Form;
                    break;
                }
                c = c.Parent;
            } while (c != null);
            // Null when no ancestor is a Form, for example while the control is not yet placed on
            // a form.
            return result;
        }
   
        #endregion //IRootImageDirectoryView Implementation

        #region ILockWizardControl Implementation

        bool ILockWizardControl.Lock
        {
            get { return mLock; }
        }

        /// <summary>
        /// Private backing event for ILockWizardControl.LockChanged; the explicit add and remove
        /// accessors forward to it, and SetLock raises it.
        /// </summary>
        private event EventHandler mLockChanged;
        event EventHandler ILockWizardControl.LockChanged
        {
            add
            {
                mLockChanged += value;
            }
            remove
            {
                mLockChanged -= value;
            }
        }

        #endregion //ILockWizardControl Implementation

        #region IHaveLayoutConstraints Implementation

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // A new object on each call, asking the wizard to size its buttons to their text.
            LayoutConstraints lc = new LayoutConstraints
            {
                ButtonsShouldAutosize = true
            };
            return lc;
        }

        #endregion //IHaveLayoutConstraints Implementation
    }
}
