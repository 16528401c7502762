using System;
using System.Collections.Generic;
using Cognex.InSight.Controls.UI;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.JobValidation.ImageActions;
using Cognex.Telvaren;

namespace Cognex.InSight.Validation.Wizard
{
    /// <summary>
    /// This control lets the user create a validation variant with a custom
    /// selection of validation images
    /// </summary>
    public partial class SelectVariantDirectoriesControl : UserControl, IWizardControl, ISelectVariantDirectoriesView
    {
        // Used to control the logic
        readonly SelectVariantDirectoriesController mController;

        public SelectVariantDirectoriesControl()
        {
            InitializeComponent();

            // The controller must be created after InitializeComponent, because its constructor
            // calls SetTreeIcons, which uses imgTreeIcons.
            this.mController = new SelectVariantDirectoriesController(this);
        }

        /// <summary>
        /// gets or sets the validation Info that this object is currently working on
        /// </summary>
        /// <value>The validation info.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TelvarenValidationInfo ValidationInfo
        {
            get { return mController.ValidationInfo; }
            set { mController.ValidationInfo = value; }
        }


        #region IEditImagesControl Members

        /// <summary>
        /// gets or sets a value indicating whether this <see cref="IWizardControl"/> is visible.
        /// </summary>
        /// <value><c>true</c> if visible; otherwise, <c>false</c>.</value>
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

        /// <summary>
        /// Do any work necessary to get ready to edit the object
        /// </summary>
        void IWizardControl.BeginEdit()
        {
            mController.BeginEdit();
        }

        /// <summary>
        /// End the editing of the object. Do any work necessary to let the object know that the edits are complete.
        /// </summary>
        void IWizardControl.EndEdit()
        {
            mController.EndEdit();
        }

        /// <summary>
        /// Gets the title string.
        /// </summary>
        /// <param name="variant">The variant.</param>
        string IWizardControl.GetTitleString(string variant)
        {
            return String.Format(Resources.Validation.ImageDatabaseSelection, variant);
        }

        /// <summary>
        /// Gets the help string.
        /// </summary>
        string IWizardControl.GetHelpString()
        {
            return Cognex.InSight.Validation.Resources.Validation.VariantImagesHelp;
        }

        #endregion

        /// <summary>
        /// Sets the tree icons.
        /// </summary>
        /// <param name="images">The list of images.</param>
        void ISelectVariantDirectoriesView.SetTreeIcons(List<Image> images)
        {
            // The list is cleared first so the icons start at index 0 in the order the controller
            // supplied.
            imgTreeIcons.Images.Clear();
            imgTreeIcons.Images.AddRange(images.ToArray());
        }

        /// <summary>
        /// A null list only empties the tree, which is how EndEdit lets go of the nodes.
        /// </summary>
        void ISelectVariantDirectoriesView.SetNodes(List<RadTreeNode> nodes)
        {
            treeImageDirectories.Nodes.Clear();
            if (nodes != null)
                treeImageDirectories.Nodes.AddRange(nodes.ToArray());
        }

        #region Events from the UI

        private void treeImageDirectories_AfterCheck(object sender, TreeViewEventArgs e)
        {
        }

        private void treeImageDirectories_NodeCheckedChanged(object sender, Telerik.WinControls.UI.TreeNodeCheckedEventArgs e)
        {
            // The handler is detached while the controller runs. The controller sets Checked on
            // children and parents, and each of those changes would raise this event again and
            // recurse.
            treeImageDirectories.NodeCheckedChanged -= treeImageDirectories_NodeCheckedChanged;
            mController.OnNodeChecked(e.Node);
            treeImageDirectories.NodeCheckedChanged += treeImageDirectories_NodeCheckedChanged;
        }

        #endregion

    }
}
