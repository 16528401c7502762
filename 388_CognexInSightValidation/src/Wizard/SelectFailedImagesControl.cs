using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.JobValidation.ImageActions;
using Cognex.Common;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Biz = Cognex.InSight.Validation.Resources.Validation;

namespace Cognex.InSight.Validation.Wizard
{
    /// <summary>
    /// Control to select test images that are specifically marked pass/fail
    /// </summary>
    public partial class SelectFailedImagesControl : UserControl, IWizardControl, ISelectFailedImagesView
    {
        /// <summary>
        /// Mini MVC pattern, nice way of thinking about it.....
        /// </summary>
        private readonly SelectFailedImagesController mController;

        /// <summary>
        /// Monotonic unique id to keep track of the the most recent
        /// </summary>
        private ulong mCurrentNodeID;

        /// <summary>
        /// Ctor to setup UI and the supporting objects . . . 
        /// </summary>
        public SelectFailedImagesControl()
        {
            // The controller is built after InitializeComponent, so the controls behind this view
            // exist before it is handed over. Every property below forwards to it.
            InitializeComponent();

            // Objects in namespace are split up a little differently and the recent version was too SLOW to find images, so this is needed early
            mController = new SelectFailedImagesController(this);
        }

        /// <summary>
        /// The information about the Job we are editing!
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public TelvarenValidationInfo ValidationInfo
        {
            get { return mController.ValidationInfo; }
            set { mController.ValidationInfo = value; }
        }

        /// <summary>
        /// Direct acess to the sensor, used for image retrieval from the camera
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get { return mController.InSight; }
            set { mController.InSight = value; }
        }

        /// <summary>
        /// Need obtain the reset set image folder in Explorer for more complex or newer controls
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSightDisplay Display
        {
            get { return mController.Display; }
            set { mController.Display = value; }
        }

        #region IControl Members

        /// <summary>
        /// Hiding this was causing a class growth bug.....require it to be implemented
        /// </summary>
        bool IWizardControl.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        /// <summary>
        /// Pass through to the controller
        /// </summary>
        void IWizardControl.BeginEdit()
        {
            mController.BeginEdit();
        }

        /// <summary>
        /// Pass through to the controller
        /// </summary>
        void IWizardControl.EndEdit()
        {
            mController.EndEdit();
        }

        /// <summary>
        /// Formatting for the variant of the window
        /// </summary>
        /// <param name="variant">A variant, like "Default"</param>
        /// <returns>A string, like "Default" variant image selection"</returns>
        string IWizardControl.GetTitleString(string variant)
        {
            return String.Format(Biz.ImageSelection, variant);
        }

        /// <summary>
        /// Help off this control is specific to this control....
        /// </summary>
        /// <returns></returns>
        string IWizardControl.GetHelpString()
        {
            return Biz.FailedImagesHelp;
        }

        #endregion IControl Members

        #region ISelectFailedImages Members

        /// <summary>
        /// Controller gets to set nodes, we want to clear selection and fire changed event, and insert new nodes . . .
        /// </summary>
        /// <param name="nodes"></param>
        void ISelectFailedImagesView.SetNodes(List<RadTreeNode> nodes)
        {
            // Detached during the rebuild so transient selections reach no one. As a result,
            // selecting the first node below does not notify the controller either.
            treeImageDirectories.SelectedNodeChanged -= treeImageDirectories_SelectedNodeChanged;

            // Clean out the old nodes, killing the image directory node visible icons and selected state indication!
            treeImageDirectories.Nodes.Clear();

            // Sometimes we get asked to setup stuff we cannot clear or don't care about clearing . . . 
            if (nodes != null)
            {
                treeImageDirectories.Nodes.AddRange(nodes.ToArray());

                // Test has to go last vs in the Ctor else we will clobber the cancel selection action for the user . . . so this has worked out better than I thought!
                if (treeImageDirectories.Nodes.Count > 0)
                {
                    treeImageDirectories.SelectedNode = treeImageDirectories.Nodes[0]; // Default to the root node of the first InSight selected (root directory changes will reset it anyway)
                }
            }

            // We were bypassed above, so enable now :)
            treeImageDirectories.SelectedNodeChanged += treeImageDirectories_SelectedNodeChanged;
        }

        /// <summary>
        /// Controller gets to set comments . . . 
        /// </summary>
        string ISelectFailedImagesView.Comment
        {
            get { return txtComment.Text; }
            set { txtComment.Text = value; }
        }

        /// <summary>
        /// Controller gets to enable/disable comments . . . 
        /// </summary>
        bool ISelectFailedImagesView.CommentEnabled
        {
            get { return txtComment.Enabled; }
            set { txtComment.Enabled = value; }
        }

        /// <summary>
        /// Controller gets to set the current image for a local directory.  I hope to only get well formed files here! . . . 
        /// </summary>
        string ISelectFailedImagesView.LocalImageFile
        {
            get { return pictureBox.ImageLocation; }
            set
            {
                pictureBox.ImageLocation = value;
                // A null or empty file shows the "no image" label in place of a picture.
                lblNoImage.Visible = String.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// The icons for a given folder that has at least one child image . . . 
        /// </summary>
        /// <param name="images">Refreshed images to show for the given folder</param>
        void ISelectFailedImagesView.SetTreeIcons(List<Image> images)
        {
            // Tree nodes pick icons by index into this list, so the order of the images decides
            // which icon each index shows.
            imgTreeIcons.Images.Clear();

            if (images != null)
            {
                imgTreeIcons.Images.AddRange(images.ToArray());
            }
        }

        /// <summary>
        /// Poke the Imgae Pass/Fail Status for the current image into here . . . 
        /// </summary>
        private ImagePassFailStatus mImageStatus = ImagePassFailStatus.Ignore;

        ImagePassFailStatus ISelectFailedImagesView.Status
        {
            get { return mImageStatus; }
            set
            {
                mImageStatus = value;
                // Repaints the status border through pictureBox_Paint.
                pictureBox.Invalidate();
                // Detached so these programmatic check changes do not call back into the
                // controller. Removing a handler that was never added does nothing, so this also
                // holds before rbtnBad is first hooked.
                rbtnGood.CheckedChanged -= rbtnGoodBad_CheckedChanged;
                rbtnBad.CheckedChanged -= rbtnGoodBad_CheckedChanged;

                switch (mImageStatus)
                {
                    case ImagePassFailStatus.Pass:
                        rbtnGood.Checked = true;
                        mnuGood.SetIsChecked(true);
                        rbtnBad.Checked = false;
                        mnuBad.SetIsChecked(false);
                        break;

                    case ImagePassFailStatus.Fail:
                        rbtnGood.Checked = false;
                        mnuGood.SetIsChecked(false);
                        rbtnBad.Checked = true;
                        mnuBad.SetIsChecked(true);
                        break;

                    // Not_Set, Ignore and any other value leave both buttons and both menu items
                    // unchecked.
                    default:
                        rbtnGood.Checked = false;
                        mnuGood.SetIsChecked(false);
                        rbtnBad.Checked = false;
                        mnuBad.SetIsChecked(false);
                        break;
                }

                rbtnGood.CheckedChanged += rbtnGoodBad_CheckedChanged;
                rbtnBad.CheckedChanged += rbtnGoodBad_CheckedChanged;
            }
        }

        /// <summary>
        /// Disable if the controller wants it . . . 
        /// </summary>
        bool ISelectFailedImagesView.StatusEnabled
        {
            // Reads rbtnBad only; the setter keeps all four controls in step.
            get { return rbtnBad.Enabled; }
            set
            {
                rbtnGood.Enabled = value;
                mnuGood.Enabled = value;
                rbtnBad.Enabled = value;
                mnuBad.Enabled = value;
            }
        }

        #endregion ISelectFailedImages Members

        /// <summary>
        /// Select node to node selection and update any controls based on the image
        /// </summary>
        /// <param name="node">The node the user selected</param>
        /// <param name="id">The selection id; only the most recent one is processed</param>
        private async void ProcessSelectionChanged(RadTreeNode node, ulong id)
        {
            // Task.Yield lets the selection event return before the controller runs. The
            // continuation resumes on the UI thread, inside the deferred-scrolling scope.
            using (treeImageDirectories.DeferScrolling())
            {
                // Nice, this is splittling off a few miliseconds after the font renders behind the
                // control to get the next control to render
                await Task.Yield();

                // There isn't a ContinueAfter in C#....
                if (!IsDisposed)
                {
                    try
                    {
                        // Each selection bumps the id. For example, A gets 5 and B gets 6 before
                        // A's continuation resumes; A's continuation then sees 6 and skips, so
                        // only B is processed.
                        if (id == mCurrentNodeID)
                        {
                            mController.OnNodeSelected(node);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Hope you aren't including stack trace with a deaf user :|
                        ExceptionHelper.Log(ex);
                    }
                }
            }
        }

        #region Events

        /// <summary>
        /// Capture the selected change from the branch . . .
        /// </summary>
        /// <param name="sender">Null</param>
        /// <param name="e">Selected node.  RadControl has it's own node, but it's not as powerful as the standard so much do it this way</param>
        private void treeImageDirectories_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            // Lets check that this is unique when we pull it off the stack and checkmark for quick load!
            mCurrentNodeID++;

            // ulong starts at 0 and is raised once per selection, so the newest id is always the
            // largest.
            ProcessSelectionChanged(e.Node, mCurrentNodeID);
        }

        /// <summary>
        /// Check when a node is checked vs. selected
        /// </summary>
        private void treeImageDirectories_NodeCheckedChanged(object sender, TreeNodeCheckedEventArgs e)
        {
            // Unhook while the controller updates the tree so we don't re-enter
            treeImageDirectories.NodeCheckedChanged -= treeImageDirectories_NodeCheckedChanged;
            // Set Image pass/fail status, modify the parent tree heirarchy as well....
            mController.OnNodeChecked(e.Node);
            // Rehooked after the controller has finished changing check states.
            treeImageDirectories.NodeCheckedChanged += treeImageDirectories_NodeCheckedChanged;
        }

        /// <summary>
        /// I want to save the people from having to click twice as well - a good intuitive end user experience IMO will toggle pass/fail for the image . . . 
        /// </summary>
        /// <param name="sender">Null</param>
        /// <param name="e">Null</param>
        private void treeImageDirectories_DoubleClick(object sender, EventArgs e)
        {
            // Pass this to the controller
            mController.OnNodeDoubleClick();
        }

        /// <summary>
        /// Radio button changes
        /// </summary>
        /// <param name="sender">Null</param>
        /// <param name="e">Null</param>
        private void rbtnGoodBad_CheckedChanged(object sender, EventArgs e)
        {
            // Neither applies towards a good/bad stat . . . 
            ImagePassFailStatus newStatus = rbtnBad.Checked ? ImagePassFailStatus.Fail : ImagePassFailStatus.Pass;

            // This is fired if the button/image status/control status changes . . . 
            mController.OnNodeStatusChanged(newStatus);

            // This will set the status across controls in this page (just in case) . . .
            ((ISelectFailedImagesView)this).Status = newStatus;
        }

        /// <summary>
        /// Hilight the image border with status color . . .
        /// </summary>
        private void pictureBox_Paint(object sender, PaintEventArgs e)
        {
            // Status values outside the cases below leave the pen null, so no border is drawn.
            Pen pen = null;

            switch (mImageStatus)
            {
                case ImagePassFailStatus.Pass:
                    // These are shared system pens and are not disposed here.
                    pen = Pens.Lime;
                    break;

                case ImagePassFailStatus.Fail:
                    pen = Pens.Red;
                    break;

                case ImagePassFailStatus.Unknown:
                case ImagePassFailStatus.Ignore:
                    pen = Pens.Black;
                    break;
            }

            if (pen != null)
            {
                // DrawRectangle covers width + 1 pixels, so subtracting 1 keeps the right and
                // bottom edges visible. For example, a 200×150 box is outlined from 0..199 and
                // 0..149.
                e.Graphics.DrawRectangle(pen, new Rectangle(0, 0, pictureBox.Width - 1, pictureBox.Height - 1));
            }
        }

        /// <summary>
        /// Mark as Good Selected . . .
        /// </summary>
        /// <param name="sender">Null</param>
        /// <param name="e">Null</param>
        private void mnuGood_Activate(object sender, EventArgs e)
        {
            // The controller is told first. The Status setter then syncs the buttons and menu with
            // their handlers detached, so the change is not reported twice.
            ImagePassFailStatus newStatus = ImagePassFailStatus.Pass;

            // This is fired if the button/image status/control status changes . . . 
            mController.OnNodeStatusChanged(newStatus);

            // This will set the status across controls in this page (just in case) . . .
            ((ISelectFailedImagesView)this).Status = newStatus;
        }

        /// <summary>
        /// Mark as Bad Selected . . .
        /// </summary>
        /// <param name="sender">Null</param>
        /// <param name="e">Null</param>
        private void mnuBad_Activate(object sender, EventArgs e)
        {
            ImagePassFailStatus newStatus = ImagePassFailStatus.Fail;

            // This is fired if the button/image status/control status changes . . . 
            mController.OnNodeStatusChanged(newStatus);

            // This will set the status across controls in this page (just in case) . . .
            ((ISelectFailedImagesView)this).Status = newStatus;
        }

        #endregion Events
    }
}
