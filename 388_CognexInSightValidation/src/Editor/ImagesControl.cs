/*
 * A WinForms user control that serves as the passive view for ImagesController. User events such
 * as a folder choice, Browse, credential edits, Add and tree selection are forwarded to the
 * controller. The controller pushes state back through the explicit IImagesView members. The
 * public InSight, Display and ValidationInfo properties only delegate to the controller. When the
 * controller writes into the combo or text boxes, the matching event handler is detached first, so
 * only user edits reach the controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren.JobValidation;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Controls.Display;

using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Validation.Editor
{
    public partial class ImagesControl : UserControl, IImagesView, IHaveLayoutConstraints
    {
        private readonly ImagesController mController;

        public ImagesControl()
        {
            InitializeComponent();
            // The controller is created after InitializeComponent because its constructor
            // immediately calls SetTreeIcons, which fills imgTreeIcons; created earlier, that
            // field would still be null.
            mController = new ImagesController(this);
        }

        public SolmetorInSight InSight
        {
            get { return mController.InSight; }
            set { mController.InSight = value; }
        }

        public SolmetorInSightDisplay Display
        {
            get { return mController.Display; }
            set { mController.Display = value; }
        }

        /// <summary>
        /// Setting a value makes the controller fill the folder list, the counts label, the
        /// credentials and the tree; setting null only clears the stored info. Display must already
        /// be set for its playback folder to serve as the fallback folder.
        /// </summary>
        public TelvarenValidationInfo ValidationInfo
        {
            get { return mController.ValidationInfo; }
            set { mController.ValidationInfo = value; }
        }

        public void OnClosing()
        {
            mController.OnClosing();
        }

        /// <summary>
        /// Attached only inside SetMruPaths, not by the designer, so it is live only after the
        /// first folder list has been loaded.
        /// </summary>
        private void cboImageDirectory_SelectedIndexChanged(object sender, EventArgs e)
        {
            mController.OnFolderSelected(cboImageDirectory.Text);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            mController.OnBrowseClick();
        }

        private void txtUserName_TextChanged(object sender, EventArgs e)
        {
            mController.OnCredentialsChanged();
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            mController.OnCredentialsChanged();
        }

        private void txtReEnterPassword_TextChanged(object sender, EventArgs e)
        {
            mController.OnCredentialsChanged();
        }

        private void txtDomain_TextChanged(object sender, EventArgs e)
        {
            mController.OnCredentialsChanged();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            mController.OnAdd();
        }

        private void treeImageDirectories_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            mController.OnNodeSelected(treeImageDirectories.SelectedNode);
        }

        #region IImagesView Members

        void IImagesView.SetMruPaths(string[] paths)
        {
            // Detached while the list is rebuilt so that clearing and selecting index 0 do not
            // call OnFolderSelected, which itself calls back into this method. Removing a handler
            // that is not attached has no effect, so the first call is harmless.
            cboImageDirectory.SelectedIndexChanged -= cboImageDirectory_SelectedIndexChanged;
            
            cboImageDirectory.Items.SafeClear();
            cboImageDirectory.Items.AddRange(paths);

            if (cboImageDirectory.Items.Count > 0)
                cboImageDirectory.SelectedIndex = 0;

            cboImageDirectory.SelectedIndexChanged += cboImageDirectory_SelectedIndexChanged;
        }
        
        string IImagesView.SelectedPath
        {
            get { return cboImageDirectory.Text; }
        }

        string IImagesView.UserName
        {
            get
            {
                return txtUserName.Text;
            }
            set
            {
                // Controller writes must not fire OnCredentialsChanged. Loading ValidationInfo
                // sets the password before the re-entered one, so an event between the two would
                // compare different texts and show the mismatch error.
                txtUserName.TextChanged -= txtUserName_TextChanged;
                txtUserName.Text = value;
                txtUserName.TextChanged += txtUserName_TextChanged;
            }
        }

        string IImagesView.Password
        {
            get
            {
                return txtPassword.Text;
            }
            set
            {
                txtPassword.TextChanged -= txtPassword_TextChanged;
                txtPassword.Text = value;
                txtPassword.TextChanged += txtPassword_TextChanged;
            }
        }

        string IImagesView.ReEnterPassword
        {
            get
            {
                return txtReEnterPassword.Text;
            }
            set
            {
                txtReEnterPassword.TextChanged -= txtReEnterPassword_TextChanged;
                txtReEnterPassword.Text = value;
                txtReEnterPassword.TextChanged += txtReEnterPassword_TextChanged;
            }
        }

        string IImagesView.Domain
        {
            get
            {
                return txtDomain.Text;
            }
            set
            {
                txtDomain.TextChanged -= txtDomain_TextChanged;
                txtDomain.Text = value;
                txtDomain.TextChanged += txtDomain_TextChanged;
            }
        }

        void IImagesView.SetErrorString(string errorString)
        {
            // An empty string clears the error icon. The error sits beside the re-enter box
            // because a password mismatch is the only error the controller reports.
            errorProvider1.SetError(txtReEnterPassword, errorString);
        }

        void IImagesView.SetLock(bool lockWizard)
        {
        }

        void IImagesView.ShowFolderBrowserDialog(string path)
        {
            // The dialog opens at the current combo path. On OK the chosen path takes the same
            // OnFolderSelected route as a combo selection; on cancel nothing changes.
            using (var fbd = new FolderBrowserDialog())
            {
                fbd.SelectedPath = path;
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    mController.OnFolderSelected(fbd.SelectedPath);
                }
            }
        }

        string IImagesView.NumberOfImagesText
        {
            get { return lblNumberOfImages.Text; }
            set { lblNumberOfImages.Text = value; }
        }

        void IImagesView.SetTreeIcons(List<Image> images)
        {
            imgTreeIcons.Images.Clear();
            // List order sets each icon's image index, so the order built by the controller
            // decides which index each status icon gets.
            imgTreeIcons.Images.AddRange(images.ToArray());
        }

        void IImagesView.SetNodes(List<RadTreeNode> nodes)
        {
            // The tree is cleared before adding so that repeated calls do not stack nodes; null,
            // as passed on closing, just empties it.
            treeImageDirectories.Nodes.Clear();

            if (nodes != null)
            {
                treeImageDirectories.Nodes.AddRange(nodes.ToArray());
            }
        }
        #endregion

        #region IHaveLayoutConstraints Members

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints
                       {
                           ButtonsShouldAutosize = true
                       };
        }
        #endregion
    }
}
