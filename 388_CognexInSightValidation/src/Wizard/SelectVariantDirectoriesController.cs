using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using Cognex.InSight.Controls.UI;
using Cognex.Telvaren.Services;

using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Collections.Generic;
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.JobValidation.ImageActions;

namespace Cognex.InSight.Validation.Wizard
{
    /// <summary>
    /// This class is used to control the interactions between the select images
    /// screen in the edit images wizard and the object which it is editing.
    /// This class only handles events that are produced by the UI. Events arising from the
    /// images in the validation info will be handled by the containing form.
    /// </summary>
    public class SelectVariantDirectoriesController
    {
// reference to the view being controlled
        readonly ISelectVariantDirectoriesView mView;

        // used to track which object is currently being edited
        TelvarenValidationInfo mValidationInfo;

        // list of the nodes representing the root directories
        List<RadTreeNode> mNodes;

        public SelectVariantDirectoriesController(ISelectVariantDirectoriesView view)
        {
            mView = view;
            InitTreeIcons();
        }

        /// <summary>
        /// Initialize the imagelist that holds the icons for the TreeView
        /// </summary>
        private void InitTreeIcons()
        {
            List<Image> images = new List<Image>();
            // Only three icons are loaded, so the nodes of this page may use only indices 0 to 2.
            images.Add(Cognex.Explorer.IconResources.results_LedNone_16); // Unchecked Icon
            images.Add(Cognex.Explorer.IconResources.results_LedPass_16); // checked icon
            images.Add(Cognex.Explorer.IconResources.results_LedFail_16);
            mView.SetTreeIcons(images);
        }

        /// <summary>
        /// gets or sets the validation Info that this object is currently working on
        /// </summary>
        /// <value>The validation info.</value>
        public TelvarenValidationInfo ValidationInfo
        {
            get { return mValidationInfo; }
            set { mValidationInfo = value; }
        }

        /// <summary>
        /// Do any work necessary to get ready to edit the object
        /// </summary>
        public void  BeginEdit()
        {
            // mNodes is set only here, so EndEdit with a ValidationInfo needs a BeginEdit with a
            // ValidationInfo first.
            if (ValidationInfo != null)
            {
                mNodes = TreeNodeFactory.CreateImageNodes(ValidationInfo, ImageFilterMode.AllImages);

                // expand the nodes which are folders
                foreach (var folderNode in mNodes)
                {
                    folderNode.Expand();

                    foreach (RadTreeNode child in folderNode.Nodes)
                    {
                        child.Expand();
                    }
                }

                foreach (var node in mNodes)
                    UpdateNode(node);

                mView.SetNodes(mNodes);
            }
        }

        /// <summary>
        /// Reference to the working nodes
        /// </summary>
        public List<RadTreeNode> Nodes
        {
            get { return mNodes;}
        }

        /// <summary>
        /// updates a node when it is first loaded
        /// </summary>
        /// <param name="node">The node.</param>
        private void UpdateNode(RadTreeNode node)
        {
            var imageBase = node.Tag as ImageBase;
            // This only turns check marks on. Nodes outside the variant keep the check state they
            // were created with.
            if (imageBase != null 
                && imageBase.BelongsToVariant(ValidationInfo.CurrentVariantName))
            {
                // the image rolls up to the directory above it
                node.Checked = true;
            }

            foreach (RadTreeNode dir in node.Nodes)
            {
                UpdateNode(dir);
            }
        }


        /// <summary>
        /// End the editing of the object. Do any work necessary to let the object know that the edits are complete.
        /// </summary>
        public void EndEdit()
        {
            // Unlike the failed images page, check marks are written to the data only here. Until
            // EndEdit, the tree alone holds the user's choices.
            mView.SetNodes(null);
            if (ValidationInfo != null)
            {
                foreach (var node in mNodes)
                    UpdateImage(node);

                // No defects table is passed, so the tests are built from variant membership
                // alone.
                ValidationInfo.CreateImageTests(ValidationInfo.CurrentVariantName, null, true);
            }
        }

        /// <summary>
        /// Updates the image for the node.
        /// </summary>
        /// <param name="node">The node.</param>
        private void UpdateImage(RadTreeNode node)
        {
            var img = node.Tag as ImageBase;

            if (img != null)
            {
                if (node.Checked && !img.BelongsToVariant(ValidationInfo.CurrentVariantName))
                {
                    // A newly checked image or folder joins the variant as Pass. Ones already in
                    // it keep their status.
                    img.AddVariant(ValidationInfo.CurrentVariantName, ImagePassFailStatus.Pass);
                    Debug.WriteLine("Checked Node:" + node.Text);
                }
                else if (!node.Checked && img.BelongsToVariant(ValidationInfo.CurrentVariantName))
                {
                    img.RemoveVariant(ValidationInfo.CurrentVariantName);
                    Debug.WriteLine("UnChecked Node:" + node.Text);
                }
            }

            foreach (RadTreeNode dir in node.Nodes)
            {
                UpdateImage(dir);
            }
        }

        #region View Events

        /// <summary>
        /// Called when one of the folders or Images has been checked. will in turn check all the
        /// children of the folder as well
        /// </summary>
        /// <param name="node">The node.</param>
        public void OnNodeChecked(RadTreeNode node)
        {
            // Children are set first, so the parent check below compares siblings that already
            // have their new state.
            UpdateChildren(node);
            UpdateParent(node);
        }

        /// <summary>
        /// Updates the checkmarks of all the children of this node.
        /// </summary>
        /// <param name="node">The node.</param>
        private void UpdateChildren(RadTreeNode node)
        {
            foreach (RadTreeNode child in node.Nodes)
            {
                // Every child, at every depth, copies the state of the node the user changed.
                child.Checked = node.Checked;
                UpdateChildren(child);
            }
        }

        /// <summary>
        /// Updates the check status of the parent caused by a child node being checked
        /// or uncheked
        /// </summary>
        /// <param name="node">The node.</param>
        private void UpdateParent(RadTreeNode node)
        {
            if (node.Parent != null)
            {
                // check to see if parents childrent have the same check status
                bool areAllTheSame = true;
                foreach (RadTreeNode child in node.Parent.Nodes)
                {
                    // All siblings are compared with the changed node, including the node itself.
                    if (node.Checked != child.Checked)
                    {
                        areAllTheSame = false;
                        break;
                    }
                }

                // check to see if we need to update the next folder up the chain
                if (areAllTheSame)
                {
                    // The parent follows only when every child agrees. For example, with 3 images
                    // of which 2 are checked, checking the third checks the folder. If the
                    // children differ, the parent keeps its current state and nothing further up
                    // changes.
                    node.Parent.Checked = node.Checked;
                    UpdateParent(node.Parent);
                }
            }
        }

        #endregion
    }
}
