using Cognex.Telvaren;
using Cognex.Telvaren.Common;
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.JobValidation.ImageActions;
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.Telvaren.Services;
using Cognex.InSight.Controls.Display;
using Explorer = Cognex.Explorer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Validation.Wizard
{
    using ImageFolder = Cognex.Telvaren.JobValidation.ImageActions.ImageFolder;
    /// <summary>
    /// This class is used to control the interactions between the select failed images screen
    /// and the object which it is editing. This class only handles events that are produced
    /// by the UI. Events arising from the images are validation info will be handled by the containing form.
    /// </summary>
    public class SelectFailedImagesController
    {
        #region Images for the tree nodes
        /// <summary>
        /// These indices are positions in the list built by InitTreeIcons, so they only stay
        /// correct while that method adds the icons in this same order.
        /// </summary>
        const int UnknownIconIndex = 0;
        const int GoodIconIndex = 1;
        const int BadIconIndex = 2;
        const int UnknownFolderIconIndex = 3;
        const int GoodFolderIconIndex = 4;
        const int BadFolderIconIndex = 5;
        const int BothFolderIconIndex = 6;
        #endregion

        // reference to the view being controlled
        readonly ISelectFailedImagesView mView;

        // instance of the display which is part of the parent form,
        // used to draw the images
        SolmetorInSight mInSight;
        ITelvarenVisionValidationService mValidationService;
        SolmetorInSightDisplay mDisplay;

        // instance of the validation Info with which this UserControl is currently working
        TelvarenValidationInfo mValidationInfo;

        // list of the nodes representing the root directories
        List<RadTreeNode> mNodes;

        // remember which node is currently selected
        RadTreeNode mSelectedNode;

        public SelectFailedImagesController(ISelectFailedImagesView view)
        {
            mView = view;
            InitTreeIcons();
        }

        /// <summary>
        /// Initialize the imagelist that holds the icons for the TreeView
        /// </summary>
        private void InitTreeIcons()
        {
            // The order of the Add calls sets each icon's index and must match the constants
            // above: three file icons first, then four folder icons.
            List<Image> images = new List<Image>();

            // add the file icons

            // Unknown
            images.Add(Cognex.Explorer.IconResources.results_LedNone_16);

            // Good
            images.Add(Cognex.Explorer.IconResources.results_LedPass_16);

            // Bad
            images.Add(Cognex.Explorer.IconResources.results_LedFail_16);

            // add the folder icons

            // Unknown
            images.Add(Cognex.Explorer.IconResources.results_disabled_16);

            // Good
            images.Add(Cognex.Explorer.IconResources.results_good_16);

            // Bad
            images.Add(Cognex.Explorer.IconResources.results_bad_16);

            // Both
            images.Add(Cognex.Explorer.IconResources.results_mix_16);

            // The view replaces its image list with this list, so the list index is the value
            // later given to node.ImageIndex.
            mView.SetTreeIcons(images);
        }

        /// <summary>
        /// gets or sets the InSight which is used for the validation
        /// </summary>
        /// <value>The in sight.</value>
        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set
            {
                mInSight = value;
                // Setting the InSight also refreshes the validation service, and a null InSight
                // leaves the service null.
                VisionValidationService = GetValidationService(mInSight);
            }
        }

        /// <summary>
        /// Gets or sets the vision validation service: the connection between the UI and the sensor.
        /// </summary>
        /// <value>The vision validation service.</value>
        private ITelvarenVisionValidationService VisionValidationService
        {
            get { return mValidationService; }
            set
            {
                mValidationService = value;
            }
        }

        /// <summary>
        /// Gets the validation service from a SolmetorInSight.
        /// </summary>
        /// <param name="insight">The SolmetorInSight to examine.</param>
        /// <returns>The validation service.</returns>
        internal static ITelvarenVisionValidationService GetValidationService(SolmetorInSight insight)
        {
            ITelvarenVisionValidationService solmetor = null;

            if (insight != null)
            {
                // The cast gives null when the sensor does not offer a service of this type, and
                // callers get that null back.
                solmetor = insight.GetInternalIsp().GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
            }

            return solmetor;
        }


        /// <summary>
        /// Gets or sets the display. Uses the display to show the images.
        /// </summary>
        /// <value>The display.</value>
        public SolmetorInSightDisplay Display
        {
            get { return mDisplay; }
            set { mDisplay = value; }
        }

        /// <summary>
        /// gets or sets the validation info that is currently being examined by the UserControl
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
        public void BeginEdit()
        {
            // make sure that the calls from the UI to change selected folder state to okay
            SelectedNode = null;

            // populate the TreeView with the sample directories
            if (ValidationInfo != null)
            {
                // Nodes are rebuilt from ValidationInfo each time editing begins; only the roots
                // and their direct children are expanded below.
                mNodes = TreeNodeFactory.CreateImageNodes(ValidationInfo, ImageFilterMode.AllSubImages);

                // expand the nodes which are folders
                foreach (var folderNode in mNodes)
                {
                    folderNode.Expand();

                    foreach (RadTreeNode child in folderNode.Nodes)
                    {
                        child.Expand();
                    }
                }

                // Check marks and icons are set before the nodes reach the view, so the tree shows
                // the current variant state when it first appears.
                UpdateAllNodes();
                mView.SetNodes(mNodes);
            }
        }

        /// <summary>
        /// Updates all the currently displayed tree nodes.
        /// </summary>
        private void UpdateAllNodes()
        {
            foreach (var node in mNodes)
            {
                UpdateNode(node);
            }
        }

        /// <summary>
        /// updates a single tree node.
        /// </summary>
        /// <param name="node">The node.</param>
        private void UpdateNode(RadTreeNode node)
        {
            var imageBase = node.Tag as ImageBase;
            if (imageBase != null)
            {
                // Each node starts with the Unknown icon, and that icon stays when the image is
                // not in the current variant.
                int imageIndex;
                if (imageBase is ImageFolder)
                {
                    imageIndex = UnknownFolderIconIndex;
                }
                else
                {
                    imageIndex = UnknownIconIndex;
                }

                // ValidationInfo must be set here, which BeginEdit checks before it builds the
                // nodes.
                if (imageBase.BelongsToVariant(ValidationInfo.CurrentVariantName))
                {
                    // the image rolls up to the directory above it
                    node.Checked = true;

                    var imageStatus = imageBase.GetVariantStatus(ValidationInfo.CurrentVariantName);
                    switch (imageStatus)
                    {
                        case ImagePassFailStatus.Unknown:
                            // leave the image index alone,
                            // if the status is Unknown, we don't need to change it.
                            break;

                        case ImagePassFailStatus.Good:
                            imageIndex = imageBase is ImageFolder ? GoodFolderIconIndex : GoodIconIndex;
                            break;

                        case ImagePassFailStatus.Bad:
                            imageIndex = imageBase is ImageFolder ? BadFolderIconIndex : BadIconIndex;
                            break;

                        // Both only ever gets the folder icon, so it is expected from folders and
                        // not from single images.
                        case ImagePassFailStatus.Both:
                            imageIndex = BothFolderIconIndex;
                            break;
                    }
                }
                else
                {
                    node.Checked = false;
                }

                node.ImageIndex = imageIndex;
            }

            // Child nodes are updated even when this node has no ImageBase tag, so untagged nodes
            // still pass updates down to their children.
            foreach (RadTreeNode child in node.Nodes)
            {
                UpdateNode(child);
            }
        }

        /// <summary>
        /// End the editing of the object. Do any work necessary to let the object know that the edits are complete.
        /// </summary>
        public void EndEdit()
        {
            // Clearing the nodes does not clear the comment box, so the SelectedNode reset below
            // still stores the text typed for the last selected image.
            mView.SetNodes(null); // release the nodes in the view

            // make sure that the calls from the UI to change selected folder state to okay
            SelectedNode = null;

            // ValidationInfo must be set before EndEdit, since it is used here with no null check.
            var rootActionfolder = ValidationInfo.GetDefectTestsFolder(ValidationInfo.CurrentVariantName);

            if (rootActionfolder != null)
            {
                var defectTableHashTable = ValidationInfo.GetDefectsHashTable(ValidationInfo.CurrentVariantName);

                // make sure the root ActionFolder has the PassFail action, adding it to the insight if it is missing, and update the expected values
                if (this.InSight != null)
                {
                    var passFailLocation = JobPassFailCellLocation;

                    TestAction jobPassFailAction = null;

                    // check to make sure that the ValidationInfo actually has a pass fail test action
                    if (passFailLocation.IsValid)
                    {
                        foreach (TestAction tmpAct in rootActionfolder.Actions)
                        {
                            TestActionWithTag tmpActionWithTag = tmpAct as TestActionWithTag;
                            if (tmpActionWithTag != null)
                            {
                                if (tmpActionWithTag.Tag.Equals("!Sys.Job Pass/Fail"))
                                {
                                    jobPassFailAction = tmpActionWithTag;
                                    break;
                                }

                                // get the symbolic cell tag for the current action
                                SolmetorSymbolicTag tag = this.InSight.GetSymbolicTagCollection()[tmpActionWithTag.Tag];
                                if (tag == null)
                                {
                                    break;
                                }

                                if (!JobPassFailCellLocation.Equals(tag.Location))                        
                                {
                                    break;
                                }

                                // the action already has the job pass fail action in it
                                jobPassFailAction = tmpActionWithTag;
                                break;
                            }
                        }

                        // if the the action wasn't found try to create it
                        if (jobPassFailAction == null)
                        {
                            // The new pass/fail test goes at index 0, so it comes before any other
                            // test in the folder.
                            jobPassFailAction = DefineDefectController.CreateJobPassFailTest(this.InSight);

                            // add the job pass fail action to the beginning of the current TestActionFolder
                            if (jobPassFailAction != null)
                            {
                                rootActionfolder.Insert(0, jobPassFailAction);
                            }
                        }

                        // add a row to each hashtable telling whether the image is bad
                        if (jobPassFailAction != null)
                        {
                            // This covers only images the user selected for the current variant,
                            // with folders left out, because each one needs its own entry in the
                            // defects table.
                            foreach (String filepath in ImageFiles.GetPaths(ValidationInfo.ImageFolder, ImageFilterMode.SelectedImagesMinusFolders, ValidationInfo.CurrentVariantName))
                            {
                                ImageAction act = ValidationInfo.FindAction(filepath) as ImageAction;
                                if (act != null)
                                {
                                    // defectTableHashTable maps an image path to a Hashtable of
                                    // test name to a bool that is true when that image is expected
                                    // to fail.
                                    Hashtable defectHashTable = defectTableHashTable[filepath] as Hashtable;

                                    if (!defectHashTable.Contains(jobPassFailAction.Name))
                                    {
                                        // The expected value is true only for images marked Bad.
                                        // Good and Unknown images are both stored as false.
                                        defectHashTable.Add(jobPassFailAction.Name, act.GetVariantStatus(ValidationInfo.CurrentVariantName) == ImagePassFailStatus.Bad);
                                    }
                                    else
                                    {
                                        defectHashTable[jobPassFailAction.Name] = act.GetVariantStatus(ValidationInfo.CurrentVariantName) == ImagePassFailStatus.Bad;
                                    }
                                }
                            }
                        }
                    }
                }

                // Image tests are built even when no pass/fail test was added. IsJobFailDefectTest
                // is passed in so tests on the job pass/fail cell can be told apart.
                ValidationInfo.CreateImageTests(ValidationInfo.CurrentVariantName, defectTableHashTable, IsJobFailDefectTest, true);
            }
        }

        /// <summary>
        /// Determines whether [is job fail defect test] [the specified test action].
        /// </summary>
        /// <param name="testAction">The test action.</param>
        /// <returns>
        ///   <c>true</c> if [is job fail defect test] [the specified test action]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsJobFailDefectTest(TestAction testAction)
        {
            return DefineDefectController.IsJobPassFailTest(this.InSight, testAction);
        }

        /// <summary>
        /// Gets the cell location for the Pass/Fail Tool/
        /// </summary>
        private SolmetorCellLocation JobPassFailCellLocation
        {
            get
            {
                var passFailLocation = SolmetorCellLocation.Invalid;

                if (this.InSight != null)
                {
                    try
                    {
                        // This asks the sensor on every read of the property. A network failure is
                        // ignored, so callers get Invalid and never an exception.
                        passFailLocation = this.InSight.GetInternalIsp().SendGetPassFail().Location;
                    }
                    catch (SolmetorNetworkException) { }
                }

                return passFailLocation;
            }
        }

        #region Handle Events from View

        /// <summary>
        /// Called from the PassFail buttons. Changes the passfail status of the currently selected node
        /// </summary>
        /// <param name="status">The status of the image.</param>
        public void OnNodeStatusChanged(ImagePassFailStatus status)
        {
            // a node must be selected to set the passfail status
            if (SelectedNode != null)
            {
                var tag = SelectedNode.Tag as ImageBase;
                if (tag != null)
                {
                    // The status change is stored right away and is not held back until EndEdit.
                    tag.SetVariantStatus(ValidationInfo.CurrentVariantName, status);
                    // All nodes are refreshed, not just the selected one, because folder icons
                    // above the node come from their own GetVariantStatus and may change too.
                    UpdateAllNodes();
                }
            }
        }

        /// <summary>
        /// Called from the view when a node has been double clicked.
        /// </summary>
        public void OnNodeDoubleClick()
        {
            // do nothing at the moment.
        }

        /// <summary>
        /// Called when one of the folders or Images has been checked. will in turn check all the
        /// children of the folder as well
        /// </summary>
        /// <param name="node">The node.</param>
        public void OnNodeChecked(RadTreeNode node)
        {
            var tag = node.Tag as ImageBase;

            if (tag != null)
            {
                // make sure the checkbox is check or uncheck in the UI before modifying the data
                // this is necessary to prevent infinite recursion
                if (node.Checked && !tag.BelongsToVariant(ValidationInfo.CurrentVariantName))
                {
                    // An image newly added to the variant always starts as Good.
                    tag.AddVariant(ValidationInfo.CurrentVariantName, ImagePassFailStatus.Good);
                }
                else if (!node.Checked && tag.BelongsToVariant(ValidationInfo.CurrentVariantName))
                {
                    tag.RemoveVariant(ValidationInfo.CurrentVariantName);
                }
            }

            // UpdateAllNodes sets node.Checked again. The guards above make a repeat call with the
            // same check state change nothing.
            UpdateAllNodes();
            // The selected node may have just joined or left the variant, so the status controls
            // are refreshed.
            UpdateBad();
        }

        /// <summary>
        /// Called when the node is currreently selected.
        /// sets the display node to the Image selected.
        /// </summary>
        /// <param name="node">The node.</param>
        public void OnNodeSelected(RadTreeNode node)
        {
            SelectedNode = node;
        }

        /// <summary>
        /// gets or sets the selected tree node
        /// </summary>
        /// <value>The selected node.</value>
        private RadTreeNode SelectedNode
        {
            get { return mSelectedNode; }
            set
            {
                // save the comment in the old selected node
                if (mSelectedNode != null)
                {
                    // The comment box is read into the old image before mView.Comment is
                    // overwritten below. Reversing this order would lose the user's text.
                    var imageBase = mSelectedNode.Tag as ImageBase;

                    if (imageBase != null)
                        imageBase.Comment = mView.Comment;
                }

                mSelectedNode = value;

                // This part of the method handles the settings of the Comment Text Edit box

                bool commentEnabled = false;
                string commentText = string.Empty;
                ImageBase imgBase = null;
                // With no selection, or a node without an ImageBase, the comment box is disabled
                // and cleared.
                if (mSelectedNode != null)
                {
                    imgBase = mSelectedNode.Tag as ImageBase;

                    if (imgBase != null)
                    {
                        commentEnabled = true;
                        commentText = imgBase.Comment;
                    }
                }

                // UpdateBad reads the node just assigned, so it must run after mSelectedNode is
                // set.
                UpdateBad();

                mView.CommentEnabled = commentEnabled;
                mView.Comment = commentText;
                // The image lookup and the send to the sensor run even when imgBase is null, so
                // both are called on every selection change.
                mView.LocalImageFile = ImageFiles.GetImageFromAction(imgBase, ValidationInfo);
                ImageFiles.SendImageToSensor(imgBase, this.VisionValidationService, ValidationInfo);
            }
        }

        /// <summary>
        /// Updates the bad button and TextBoxStatus for the currently selected node.
        /// </summary>
        private void UpdateBad()
        {
            ImagePassFailStatus passfail = ImagePassFailStatus.Unknown;
            bool enabled = false;

            if (SelectedNode != null)
            {
                var img = mSelectedNode.Tag as ImageBase;
                if (img != null)
                {
                    // The status controls are enabled only for images in the current variant, but
                    // the status is read either way.
                    enabled = img.BelongsToVariant(ValidationInfo.CurrentVariantName);
                    passfail = img.GetVariantStatus(ValidationInfo.CurrentVariantName);
                }
            }

            mView.Status = passfail;
            mView.StatusEnabled = enabled;
        }

        #endregion
    }
}
