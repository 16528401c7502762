namespace Cognex.InSight.Validation.Editor
{
    using System.Collections.Generic;
    using Cognex.InSight.Controls;
    using Cognex.Telvaren.JobValidation;
    using Cognex.Telvaren.JobValidation.ImageActions;
    using Cognex.Telvaren.JobValidation.SetupActions;
    using Cognex.Telvaren.JobValidation.TestActions;
    using Cognex.Telvaren.Services;
    using Telerik.WinControls.UI;

    /// <summary>
    /// helper class for TestCasesDialog
    /// seperates the business logic from the view
    /// </summary>
    public class TestCasesController
    {
        private readonly ITestCasesView mView;

        private SolmetorInSight mInSight;
        private ITelvarenVisionValidationService mValidationService;
        private TelvarenValidationInfo mValidationInfo;

        // cached values to calculate the current ui state
        private RadTreeNode mValidationNode;
        private TelvarenValidationActionBase mValidationActionBase;
        private TelvarenValidationAction mValidationAction;
        private ImageBase mImageBase;
        private SetupAction mSetupAction;
        private TestAction mTestAction;
        private int mCurrentTabIndex;

        /// <summary>
        /// initializes a new instance of the <see cref="TestCasesController"/> class
        /// </summary>
        /// <param name="view">the view corresponding to this controller</param>
        public TestCasesController(ITestCasesView view)
        {
            mView = view;
            ValidationNode = null;
            // ValidationNode is set to null first, so the add, rename, delete, move and expected
            // result controls all start disabled.
            UpdateAddActionToTestCaseEnabled();
        }

        /// <summary>
        /// Gets or sets the InSight object
        /// </summary>
        public SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }

            set
            {
                mInSight = value;
                // Setting the InSight also replaces the validation service, and it becomes null
                // when the InSight is null.
                VisionValidationService = GetValidationService(value);
            }
        }

        /// <summary>
        /// Gets or sets the validation service
        /// </summary>
        public ITelvarenVisionValidationService VisionValidationService
        {
            get
            {
                return mValidationService;
            }

            set
            {
                mValidationService = value;
            }
        }

        /// <summary>
        /// Gets the validation service for the InSight object
        /// </summary>
        /// <param name="insight">the InSight for which the service should be obtained</param>
        /// <returns>the validation service</returns>
        internal static ITelvarenVisionValidationService GetValidationService(SolmetorInSight insight)
        {
            ITelvarenVisionValidationService service = null;
            if (insight != null)
            {
                // The service is looked up on the InSight's internal service provider, and the as
                // cast leaves it null if the provider returns no ITelvarenVisionValidationService.
                service = insight.GetInternalIsp().GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
            }

            return service;
        }

        /// <summary>
        /// Gets or sets the validation info for which the test cases should be edited
        /// </summary>
        public TelvarenValidationInfo ValidationInfo
        {
            get
            {
                return mValidationInfo;
            }

            set
            {
                mValidationInfo = value;
                if (mValidationInfo != null)
                {
                    // The test case tree is rebuilt from the new validation info and fully
                    // expanded. A null value leaves the tree that is currently shown unchanged.
                    var nodes = TreeNodeFactory.CreateValidationActionNodes(mValidationInfo, VisionValidationService);
                    foreach (var node in nodes)
                    {
                        node.Expand();
                    }

                    mView.SetTestCaseNodes(nodes);
                }
            }
        }

        /// <summary>
        /// Gets or sets the currently selected node in the test cases tab page
        /// </summary>
        private RadTreeNode ValidationNode
        {
            get
            {
                return mValidationNode;
            }

            set
            {
                mValidationNode = value;
                // The move enables depend only on the node's position among its siblings. The
                // selected action is then derived from the node's Tag, which cascades into the
                // button states and the expected result.
                UpdateMoveUpDownEnables();

                TelvarenValidationActionBase action = null;
                if (mValidationNode != null)
                {
                    action = mValidationNode.Tag as TelvarenValidationActionBase;
                }

                ValidationActionBase = action;
            }
        }

        /// <summary>
        /// update the enables for the MoveUp and MoveDown commands
        /// </summary>
        private void UpdateMoveUpDownEnables()
        {
            // Move up needs a parent and an index above 0. Move down needs an index below the last
            // one, so a lone child can move neither way, and a root node with no parent can move
            // neither way either.
            mView.MoveUpEnabled = ValidationNode != null && ValidationNode.Parent != null && ValidationNode.Parent.Nodes.IndexOf(ValidationNode) > 0;
            mView.MoveDownEnabled = ValidationNode != null && ValidationNode.Parent != null && ValidationNode.Parent.Nodes.IndexOf(ValidationNode) < ValidationNode.Parent.Nodes.Count - 1;
        }

        /// <summary>
        /// Gets or sets the selected validation info in the test cases tab page
        /// </summary>
        private TelvarenValidationActionBase ValidationActionBase
        {
            get
            {
                return mValidationActionBase;
            }

            set
            {
                mValidationActionBase = value;
                mView.AddTestCaseEnabled = mValidationActionBase is TelvarenValidationActionFolder;
                // The root validation folder can be neither renamed nor deleted; only the nodes
                // below it can.
                mView.RenameTestCaseEnabled = mValidationActionBase != null && mValidationActionBase != ValidationInfo.ValidationFolder;
                mView.DeleteTestCaseEnabled = mValidationActionBase != null && mValidationActionBase != ValidationInfo.ValidationFolder;
                UpdateAddActionToTestCaseEnabled();

                // The base selection and the action selection are kept in step, so selecting a
                // folder clears ValidationAction and disables the expected result.
                ValidationAction = mValidationActionBase as TelvarenValidationAction;
            }
        }

        /// <summary>
        /// Gets or sets the currently selected validation action
        /// </summary>
        private TelvarenValidationAction ValidationAction
        {
            get
            {
                return mValidationAction;
            }

            set
            {
                mValidationAction = value;
                mView.ExpectedResultEnabled = mValidationAction != null;
                TelvarenValidationStatus result = TelvarenValidationStatus.Unknown;
                if (mValidationAction != null)
                {
                    result = mValidationAction.ExpectedResult;
                }

                mView.ExpectedResult = result;
            }
        }

        /// <summary>
        /// Gets or sets the currently selected image action
        /// </summary>
        private ImageBase ImageBase
        {
            get
            {
                return mImageBase;
            }

            set
            {
                mImageBase = value;
                UpdateAddActionToTestCaseEnabled();
            }
        }

        /// <summary>
        /// Gets or sets the currently selected setup action
        /// </summary>
        private SetupAction SetupAction
        {
            get
            {
                return mSetupAction;
            }

            set
            {
                mSetupAction = value;
                UpdateAddActionToTestCaseEnabled();
            }
        }

        /// <summary>
        /// Gets or sets the currently selected test action
        /// </summary>
        private TestAction TestAction
        {
            get
            {
                return mTestAction;
            }

            set
            {
                mTestAction = value;
                UpdateAddActionToTestCaseEnabled();
            }
        }

        /// <summary>
        /// Gets or sets the index of the currently selected tab page
        /// </summary>
        private int CurrentTabIndex
        {
            get
            {
                return mCurrentTabIndex;
            }

            set
            {
                mCurrentTabIndex = value;
                UpdateAddActionToTestCaseEnabled();
            }
        }

        /// <summary>
        /// called when the user clicks the add test case button
        /// </summary>
        public void OnAddTestCase()
        {
            var folder = ValidationActionBase as TelvarenValidationActionFolder;
            if (folder != null)
            {
                // A new test case is named with the resource text and marked Custom. It is added
                // to the folder model first, and then a matching node is added under the selected
                // node and selected.
                var actionFolder = new TelvarenValidationActionFolder(Resources.Validation.TestCase);
                actionFolder.Custom = true;
                folder.Add(actionFolder);
                AddValidationNode(actionFolder);
            }
        }

        /// <summary>
        /// called when the user clicks the delete test case button
        /// </summary>
        public void OnDeleteTestCase()
        {
            if (ValidationNode != null && ValidationNode.Parent != null)
            {
                var folder = ValidationNode.Parent.Tag as TelvarenValidationActionFolder;
                if (folder != null)
                {
                    // The action is removed from the parent folder model before its node is
                    // removed from the tree. A node whose parent has no folder tag is removed only
                    // from the tree.
                    folder.Remove(ValidationActionBase);
                }

                ValidationNode.Parent.Nodes.Remove(ValidationNode);
            }
        }

        /// <summary>
        /// called when the user double-clicks on an test case validation
        /// </summary>
        public void OnTestCaseDoubleClick()
        {
            // A double-click toggles between Passed and Failed. Any other status, such as Unknown,
            // becomes Passed. The view, the node text and the icon are then refreshed from the new
            // value.
            if (ValidationAction != null)
            {
                if (ValidationAction.ExpectedResult == TelvarenValidationStatus.Passed)
                {
                    ValidationAction.ExpectedResult = TelvarenValidationStatus.Failed;
                }
                else
                {
                    ValidationAction.ExpectedResult = TelvarenValidationStatus.Passed;
                }

                mView.ExpectedResult = ValidationAction.ExpectedResult;
                ValidationNode.Text = ValidationAction.GetExpectedText(VisionValidationService);
                ValidationNode.ImageIndex = TreeNodeFactory.GetImageIndex(ValidationAction.ExpectedResult);
            }
        }

        /// <summary>
        /// called when the user clicks on the Add Action to Test Case button
        /// </summary>
        public void OnAddActionToTestCase()
        {
            ITelvarenReferencedAction action = null;
            // Tab 0 holds images, tab 1 setup actions and tab 2 test actions. Any other index
            // leaves the action null, and nothing is added.
            switch (CurrentTabIndex)
            {
                case 0:
                    action = ImageBase;
                    break;
                case 1:
                    action = SetupAction;
                    break;
                case 2:
                    action = TestAction;
                    break;
            }

            var folder = ValidationActionBase as TelvarenValidationActionFolder;
            // A new TelvarenValidationAction wraps the referenced action and is marked Custom. It is
            // added only when a folder is selected and the current tab has a selection.
            if (folder != null && action != null)
            {
                var actionBase = new TelvarenValidationAction(action);
                actionBase.Custom = true;
                folder.Add(actionBase);
                AddValidationNode(actionBase);
            }
        }

        /// <summary>
        /// adds the given action to the set of validation actions in the currently selected test case
        /// </summary>
        /// <param name="actionBase">the validation action to be added</param>
        private void AddValidationNode(TelvarenValidationActionBase actionBase)
        {
            // The new node is attached under ValidationNode, which holds the selected folder, so
            // both the model and the tree receive the child under the same parent.
            if (ValidationActionBase is TelvarenValidationActionFolder && actionBase != null)
            {
                var node = TreeNodeFactory.CreateValidationActionNode(actionBase, VisionValidationService);
                ValidationNode.Nodes.Add(node);
                mView.SetSelectedTestCase(node, true);
            }
        }

        /// <summary>
        /// called when a test case is selected
        /// </summary>
        /// <param name="node">the selected test case</param>
        public void OnTestCaseSelected(RadTreeNode node)
        {
            ValidationNode = node;
        }

        /// <summary>
        /// called when a test case is renamed by the user
        /// </summary>
        /// <param name="node">the renamed node</param>
        /// <param name="label">the new label</param>
        /// <returns>true if the rename is against the controller's judgment</returns>
        public bool OnTestCaseRenamed(RadTreeNode node, string label)
        {
            // The return value is true when the rename should be cancelled. An empty label, or a
            // node whose Tag is not a folder, keeps the old name.
            bool cancelRename = true;
            if (!string.IsNullOrEmpty(label))
            {
                var folder = node.Tag as TelvarenValidationActionFolder;
                if (folder != null)
                {
                    folder.Name = label;
                    node.Text = label;
                    cancelRename = false;
                }
            }

            return cancelRename;
        }

        /// <summary>
        /// called when the user double-clicks the test case to rename it
        /// </summary>
        public void OnTestCaseRename()
        {
            mView.SetSelectedTestCase(ValidationNode, true);
        }

        /// <summary>
        /// called when the index of the selected tab page changes
        /// </summary>
        /// <param name="index">the new tab index</param>
        public void OnTabIndexChanged(int index)
        {
            CurrentTabIndex = index;
        }

        /// <summary>
        /// called when the user selects an image action
        /// </summary>
        /// <param name="node">the selected image action node</param>
        public void OnImageActionSelected(RadTreeNode node)
        {
            ImageBase = node.Tag as ImageBase;
        }

        /// <summary>
        /// called when the user selects a setup action
        /// </summary>
        /// <param name="node">the selected setup action node</param>
        public void OnSetupActionSelected(RadTreeNode node)
        {
            SetupAction = node.Tag as SetupAction;
        }

        /// <summary>
        /// called when the user selects a test action
        /// </summary>
        /// <param name="node">the selected test action</param>
        public void OnTestActionSelected(RadTreeNode node)
        {
            TestAction = node.Tag as TestAction;
        }

        /// <summary>
        /// determines whether the action should be enabled and updates the view
        /// </summary>
        private void UpdateAddActionToTestCaseEnabled()
        {
            bool referenceSelected = false;
            // Tab 1 and tab 2 count a null selection as a reference, since a null is not a folder.
            // Tab 0 needs a real ImageAction. The button is shown enabled only while a folder is
            // also selected in the test case tree.
            switch (CurrentTabIndex)
            {
                case 0:
                    referenceSelected = ImageBase is ImageAction;
                    break;
                case 1:
                    referenceSelected = !(SetupAction is SetupActionFolder);
                    break;
                case 2:
                    referenceSelected = !(TestAction is TestActionFolder);
                    break;
            }

            mView.AddActionToTestCaseEnabled = ValidationActionBase is TelvarenValidationActionFolder && referenceSelected;
        }

        /// <summary>
        /// called when the user clicks the move up button
        /// </summary>
        public void OnMoveUp()
        {
            if (ValidationNode != null && ValidationNode.Parent != null)
            {
                var index = ValidationNode.Parent.Nodes.IndexOf(ValidationNode);
                if (index > 0)
                {
                    var parentNode = ValidationNode.Parent;
                    var validationNode = ValidationNode;
                    var validationFolder = parentNode.Tag as TelvarenValidationActionFolder;
                    var validationActionBase = validationNode.Tag as TelvarenValidationActionBase;
                    // The folder's children and the parent node's children are kept in the same
                    // order, so the index read from the tree is also the action's position in the
                    // folder. Moving the node from 3 to 2 removes item 3 from both lists and
                    // inserts it at 2 in both.
                    validationFolder.RemoveAt(index);
                    validationFolder.Insert(index - 1, validationActionBase);
                    parentNode.Nodes.RemoveAt(index);
                    parentNode.Nodes.Insert(index - 1, validationNode);
                    // Reselecting the moved node keeps it as the current selection after its
                    // removal and reinsertion in the tree.
                    mView.SelectTestCaseNode(validationNode);
                    // The enables are refreshed here because the node's index changed while
                    // ValidationNode itself stayed the same, so its setter does not run.
                    UpdateMoveUpDownEnables();
                }
            }
        }

        /// <summary>
        /// called when the user clicks the move down button
        /// </summary>
        public void OnMoveDown()
        {
            if (ValidationNode != null && ValidationNode.Parent != null)
            {
                var index = ValidationNode.Parent.Nodes.IndexOf(ValidationNode);
                if (index < ValidationNode.Parent.Nodes.Count - 1)
                {
                    var parentNode = ValidationNode.Parent;
                    var validationNode = ValidationNode;
                    var validationFolder = parentNode.Tag as TelvarenValidationActionFolder;
                    var validationActionBase = validationNode.Tag as TelvarenValidationActionBase;
                    // Mirrors OnMoveUp with index + 1, and the folder and the tree are updated in
                    // the same order. The guard above means index + 1 is never past the last
                    // child, so a node at 2 of 3 children moves to the end.
                    validationFolder.RemoveAt(index);
                    validationFolder.Insert(index + 1, validationActionBase);
                    parentNode.Nodes.RemoveAt(index);
                    parentNode.Nodes.Insert(index + 1, validationNode);
                    mView.SelectTestCaseNode(validationNode);
                    UpdateMoveUpDownEnables();
                }
            }
        }

        /// <summary>
        /// called when the view's visibility changes to visible so that we can fill the lists
        /// </summary>
        public void OnVisibleChanged()
        {
            // The three reference trees are rebuilt each time the dialog becomes visible, and only
            // when validation info has been set. Image nodes include every image, through
            // ImageFilterMode.AllImages.
            if (ValidationInfo != null)
            {
                var nodes = TreeNodeFactory.CreateImageNodes(ValidationInfo, ImageFilterMode.AllImages);
                foreach (var node in nodes)
                {
                    node.Expand();
                }

                mView.SetImageNodes(nodes);

                var actionNodes = TreeNodeFactory.CreateSetupActionNodes(ValidationInfo);
                foreach (var node in actionNodes)
                {
                    node.Expand();
                }

                mView.SetSetupActionNodes(actionNodes);

                var testNodes = TreeNodeFactory.CreateTestActionNodes(ValidationInfo);
                foreach (var node in testNodes)
                {
                    node.Expand();
                }

                mView.SetTestActionNodes(testNodes);
            }
        }

        /// <summary>
        /// called after the user selects a new expected result for the current validation
        /// </summary>
        public void OnExpectedResultChanged()
        {
            if (ValidationAction != null)
            {
                // The status chosen in the view is written back to the model. The node's text and
                // icon are updated here.
                ValidationAction.ExpectedResult = mView.ExpectedResult;
                ValidationNode.Text = ValidationAction.GetExpectedText(VisionValidationService);
                ValidationNode.ImageIndex = TreeNodeFactory.GetImageIndex(ValidationAction.ExpectedResult);
            }
        }
    }
}
