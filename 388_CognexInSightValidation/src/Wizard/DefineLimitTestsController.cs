/*
 * Drives a wizard page that turns job symbols into limit tests. BeginEdit runs the current
 * variant's validation setup, then builds a tree of symbols from the sensor's symbolic tags,
 * giving each a default test and checking the ones already saved in the limit-test folder. The
 * view reports selection and check changes through the public On methods, which keep parent and
 * child check states consistent and rebuild a flat action list whose icons show each test's
 * current pass, fail or unknown result. EndEdit writes every checked test back into the limit-test
 * folder and mirrors it into the validation folder with an expected Pass result. InSight, Display
 * and ValidationInfo must be set, and SetStartingAction called if wanted, before BeginEdit.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.Telvaren.Services;
using Cognex.Explorer;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Internal;
using Cognex.InSight.Validation.Resources;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Validation.Wizard
{
    public class DefineLimitTestsController
    {
        /// <summary>
        /// Positions in the symbol image list; they match the order in which InitSymbolImages adds
        /// the icons, so reordering either side shows the wrong icon.
        /// </summary>
        private const int GenericSymbolIconIndex = 0;
        private const int MathSymbolIconIndex = 1;
        private const int StringSymbolIconIndex = 2;

        /// <summary>
        /// Positions in the limit-test image list, matching the add order in InitLimitTestImages.
        /// </summary>
        private const int UnknownIconIndex = 0;
        private const int PassIconIndex = 1;
        private const int FailIconIndex = 2;

        private readonly IDefineLimitTestsView mView;

        /// <summary>
        /// Maps each checked symbol node to its entry in the action list; it is rebuilt together
        /// with mActions so OnNodeSelected can find the entry to highlight.
        /// </summary>
        private readonly Hashtable mSymbolNodeToActionNodeHash = new Hashtable();
        /// <summary>
        /// Flat action-list entries, one per checked symbol node that holds a test; each entry's
        /// Tag is its symbol node.
        /// </summary>
        private readonly List<RadTreeNode> mActions = new List<RadTreeNode>();
        private SolmetorInSight mInSight;
        private ITelvarenVisionValidationService mValidationService;
        private SolmetorInSightDisplay mDisplay;
        private TelvarenValidationInfo mValidationInfo;
        private TestActionFolder mLimitTestFolder;
        private TelvarenValidationActionFolder mValidationFolder;
        /// <summary>
        /// Tag of the test to preselect; the matching node found during the tree build is kept in
        /// mStartingNode and selected when the tree is handed to the view.
        /// </summary>
        private string mStartingTag;
        private RadTreeNode mStartingNode;
        private List<RadTreeNode> mSymbols;
        private TestAction mCurrentAction;

        public DefineLimitTestsController(IDefineLimitTestsView view)
        {
            mView = view;
            InitSymbolImages();
            InitLimitTestImages();
        }

        #region Properties

        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set
            {
                // Setting the sensor also refreshes the validation service, which stays null when
                // the sensor is null or does not offer it.
                mInSight = value;
                VisionValidationService = GetValidationService(mInSight);
            }
        }

        private ITelvarenVisionValidationService VisionValidationService
        {
            get { return mValidationService; }
            set { mValidationService = value; }
        }

        /// <summary>
        /// Returns null for a null sensor, and also when the service provider returns nothing of
        /// the requested interface, since the cast uses as.
        /// </summary>
        internal static ITelvarenVisionValidationService GetValidationService(SolmetorInSight insight)
        {
            ITelvarenVisionValidationService validationService = null;
            if (insight != null)
            {
                validationService = insight.GetInternalIsp().GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
            }
            return validationService;
        }

        public SolmetorInSightDisplay Display
        {
            get { return mDisplay; }
            set { mDisplay = value; }
        }

        public TelvarenValidationInfo ValidationInfo
        {
            get { return mValidationInfo; }
            set { mValidationInfo = value; }
        }

        private TestActionFolder LimitTestFolder
        {
            get { return mLimitTestFolder; }
            set { mLimitTestFolder = value; }
        }

        private TelvarenValidationActionFolder ValidationLimitTestsFolder
        {
            get { return mValidationFolder; }
            set { mValidationFolder = value; }
        }

        #endregion

        #region Methods

        public void SetStartingAction(TelvarenValidationActionBase actionBase)
        {
            if (actionBase != null)
            {
                var validationAction = actionBase as TelvarenValidationAction;
                if (validationAction != null)
                {
                    var testAction = validationAction.RefAction as TestActionWithTag;
                    if (testAction != null)
                    {
                        // Only a TelvarenValidationAction wrapping a TestActionWithTag yields a
                        // starting tag; any other input leaves the previous tag in place.
                        mStartingTag = testAction.Tag;
                    }
                }
            }
        }

        public void BeginEdit()
        {
            mView.ShowEntireSheet = true;
            // The setup folder of the current variant runs before the tree is built, so cells read
            // while building it, such as a float cell's value, are read after the setup has
            // executed.
            var actionFolder = ValidationInfo.GetValidationSetupActionFolder(ValidationInfo.CurrentVariantName);
            if (actionFolder != null)
            {
                // The view is locked while the setup folder executes and unlocked in finally, so
                // an exception from Execute does not leave it locked.
                try
                {
                    mView.Lock = true;
                    ValidationInfo.Execute(actionFolder, VisionValidationService);
                }
                finally
                {
                    mView.Lock = false;
                }
            }
            if (ValidationInfo != null)
            {
                // Both folders are fetched for the current variant; UpdateSymbolTree then restores
                // check marks from the limit-test folder.
                LimitTestFolder = ValidationInfo.GetLimitTestsFolder(ValidationInfo.CurrentVariantName);
                ValidationLimitTestsFolder = ValidationInfo.GetValidationLimitTestsFolder(ValidationInfo.CurrentVariantName);
                UpdateSymbolTree();
            }
        }

        public void EndEdit()
        {
            // The view is emptied and CurrentAction cleared first, which also detaches the Changed
            // handler from the last selected test.
            mStartingTag = null;
            mStartingNode = null;
            mView.ShowEntireSheet = false;
            CurrentAction = null;
            mView.SetActionList(null);
            mView.SetSymbols(null);
            mView.SetEditControl(null);

            // The limit-test folder is rebuilt from scratch from the checked nodes in tree order,
            // so tests on unchecked nodes are dropped; the walk uses the controller's Symbols
            // list.
            LimitTestFolder.Clear();
            foreach (var node in Symbols)
            {
                AddAction(node);
            }

            // The validation folder is filled only after the limit-test folder, wrapping each of
            // its tests with an expected Pass result, so both folders list the same tests in the
            // same order.
            ValidationLimitTestsFolder.Clear();
            foreach (var refAction in LimitTestFolder.Actions)
            {
                var ca = new TelvarenValidationAction(refAction);
                ca.ExpectedResult = TelvarenValidationStatus.Pass;
                ValidationLimitTestsFolder.Add(ca);
            }
        }

        /// <summary>
        /// Rebuilds the list and the node-to-entry map together from the current check states, then
        /// pushes the list to the view; both are cleared first, so the Add into the map never meets
        /// a duplicate key.
        /// </summary>
        private void UpdateActionList()
        {
            mActions.Clear();
            mSymbolNodeToActionNodeHash.Clear();
            foreach (var node in Symbols)
            {
                UpdateActionList(node);
            }
            mView.SetActionList(mActions);
        }

        public List<RadTreeNode> Actions { get { return mActions; } }

        /// <summary>
        /// Depth-first walk: a checked node holding a test adds an entry, labelled with the test's
        /// text and run once to set its icon, before its children are visited, so entries follow
        /// tree order. Children are walked even when the parent is unchecked.
        /// </summary>
        private void UpdateActionList(RadTreeNode node)
        {
            if (node.Checked)
            {
                if (node.Tag is TestAction)
                {
                    var testAction = (TestAction)node.Tag;
                    var n = new RadTreeNode(testAction.GetActionText(VisionValidationService));
                    n.Tag = node;
                    mSymbolNodeToActionNodeHash.Add(node, n);
                    UpdateActionNode(n);
                    mActions.Add(n);
                }
            }
            foreach (RadTreeNode childNode in node.Nodes)
            {
                UpdateActionList(childNode);
            }
        }

        /// <summary>
        /// Runs the symbol node's test to pick the icon. An Unknown result keeps whatever tooltip
        /// the entry had, a Pass clears it, and any other status counts as a failure. An entry
        /// whose Tag is not a symbol node just shows the unknown icon.
        /// </summary>
        private void UpdateActionNode(RadTreeNode actionNode)
        {
            if (actionNode.Tag is RadTreeNode)
            {
                var symbolNode = (RadTreeNode)actionNode.Tag;
                var result = TelvarenValidationStatus.Unknown;
                var testAction = symbolNode.Tag as TestAction;
                if (testAction != null)
                {
                    result = testAction.Execute(VisionValidationService, ValidationInfo);
                }
                switch (result)
                {
                    case TelvarenValidationStatus.Unknown:
                        actionNode.ImageIndex = UnknownIconIndex;
                        break;
                    case TelvarenValidationStatus.Pass:
                        actionNode.ImageIndex = PassIconIndex;
                        actionNode.ToolTipText = null;
                        break;
                    default:
                        actionNode.ImageIndex = FailIconIndex;
                        // Only failures get a tooltip. For a test that is not an
                        // ITelvarenReferencedTagAction, null is formatted in place of the actual value.
                        actionNode.ToolTipText = string.Format(Resources.Validation.ActualValue, testAction is ITelvarenReferencedTagAction ? (object)((ITelvarenReferencedTagAction)testAction).TestValue : null);
                        break;
                }
            }
            else
            {
                actionNode.ImageIndex = UnknownIconIndex;
            }
        }

        /// <summary>
        /// Same pre-order walk as UpdateActionList, so the folder's tests come out in the order the
        /// action list showed them.
        /// </summary>
        private void AddAction(RadTreeNode node)
        {
            if (node.Checked)
            {
                if (node.Tag is TestAction)
                {
                    var testAction = (TestAction)node.Tag;
                    LimitTestFolder.Add(testAction);
                }
            }
            foreach (RadTreeNode childNode in node.Nodes)
            {
                AddAction(childNode);
            }
        }

        private void InitSymbolImages()
        {
            var imageList = new List<Image>();
            imageList.Add(ExplorerImageList.GetIcon(ExplorerIcons.GlossySymbols, false, true));
            imageList.Add(ExplorerImageList.GetIcon(ExplorerIcons.TreeMath, false, true));
            imageList.Add(ExplorerImageList.GetIcon(ExplorerIcons.TreeText, false, true));
            mView.SetSymbolImages(imageList);
        }

        private void InitLimitTestImages()
        {
            var imageList = new List<Image>();
            imageList.Add(IconResources.results_LedNone_16);
            imageList.Add(IconResources.results_LedPass_16);
            imageList.Add(IconResources.results_LedFail_16);
            mView.SetLimitTestImages(imageList);
        }

        private void UpdateSymbolTree()
        {
            var nodes = new List<RadTreeNode>();

            if (InSight != null)
            {
                // Only tags whose result cell is a check box, a list box, or an integer, float or
                // string edit cell become symbols; a tag whose cell is missing is skipped because
                // every type test on null fails.
                foreach (SolmetorSymbolicTag tag in new SolmetorSymbolicTagCollection(InSight.GetInternalIsp().EvMessageHandler.TagMapCollection))
                {
                    var cell = InSight.Results.Cells[tag.Location];
                    if (cell != null &&
                        ((cell is SolmetorCellCheckBox) ||
                        (cell is SolmetorCellListBox)) ||
                        (cell is SolmetorCellEditInt) ||
                        (cell is SolmetorCellEditFloat) ||
                        (cell is SolmetorCellEditString))
                    {
                        string symbolPrefix = tag.Name;
                        string symbolPostfix = null;

                        // Names split at the first dot only: Tool.Score gives group Tool and child
                        // Score, and A.B.C gives group A with a child named B.C, so the tree is at
                        // most two levels deep.
                        int idx = symbolPrefix.IndexOf('.');
                        if (idx != -1)
                        {
                            symbolPostfix = symbolPrefix.Substring(idx + 1);
                            symbolPrefix = symbolPrefix.Substring(0, idx);
                        }

                        RadTreeNode node = null;
                        // Group nodes are found by a linear search on their text among the
                        // top-level nodes built so far.
                        foreach (var nodeCandidate in nodes)
                        {
                            if (nodeCandidate.Text.Equals(symbolPrefix))
                            {
                                node = nodeCandidate;
                                break;
                            }
                        }

                        if (node == null)
                        {
                            // A group node created from a dotted name carries no tag and gets no
                            // test. If a plain tag with the same text comes later, it gives that
                            // node its test.
                            node = CreateSymbolNode(symbolPrefix, symbolPostfix == null ? tag : null);
                            nodes.Add(node);
                        }
                        else if (symbolPostfix == null)
                        {
                            node.ImageIndex = GetSymbolImageIndex(tag.Location);
                            // Replaces any test the node already had, so a repeated plain name
                            // keeps the default test of the last tag seen.
                            node.Tag = CreateDefaultTestAction(tag.Name);
                            if (mStartingTag != null && tag.Name.Equals(mStartingTag))
                            {
                                mStartingNode = node;
                            }
                        }

                        // A dotted name always adds a child, even under a node that also has its
                        // own test.
                        if (symbolPostfix != null)
                        {
                            RadTreeNode childNode = CreateSymbolNode(symbolPostfix, tag);
                            node.Nodes.Add(childNode);
                        }
                    }
                }
                // Sorting comes before restoring check marks, so UpdateParent walks the final
                // tree.
                SortDataNodes(nodes);

                foreach (var node in nodes)
                {
                    UpdateNodeChecked(node);
                }
            }

            // mSymbols is set before UpdateActionList because that walk reads Symbols; the setter
            // runs last so the starting node is selected after the node-to-entry map exists.
            mSymbols = nodes;
            UpdateActionList();
            Symbols = nodes;
        }

        /// <summary>
        /// For a node whose default test carries a tag, the first saved test in the limit-test
        /// folder with the same tag replaces the default test, so its saved settings come back, and
        /// the node is checked and its ancestors updated. Nodes without a tag or a saved match keep
        /// their default test, unchecked. Every child is visited in turn.
        /// </summary>
        private void UpdateNodeChecked(RadTreeNode node)
        {
            string tag = null;
            if (node.Tag is TestActionWithTag)
            {
                tag = (node.Tag as TestActionWithTag).Tag;
            }
            if (!string.IsNullOrEmpty(tag))
            {
                foreach (var action in LimitTestFolder.Actions)
                {
                    var testAction = action as TestActionWithTag;
                    if (testAction != null && testAction.Tag.Equals(tag))
                    {
                        node.Tag = testAction;
                        node.Checked = true;
                        UpdateParent(node);
                        break;
                    }
                }
            }
            foreach (RadTreeNode childNode in node.Nodes)
            {
                UpdateNodeChecked(childNode);
            }
        }

        /// <summary>
        /// Chooses the test kind from the result cell: numeric edit cells get IsInRange with a 0
        /// argument, other edit cells and string cells get IsEqual, and a float cell gets IsTrue
        /// when its format shows no decimals and its value is 0 or 1, otherwise IsInRange. A float
        /// cell holding 1 with 0 decimal places yields IsTrue, but the same value with 2 decimal
        /// places yields IsInRange. Any other cell, or a name not in the tag collection, yields
        /// null and the node has no test.
        /// </summary>
        private TestAction CreateDefaultTestAction(string symbol)
        {
            TestAction action = null;

            var tag = InSight.GetSymbolicTagCollection()[symbol];

            if (tag != null)
            {
                var cell = InSight.Results.Cells[tag.Location];
                if (cell.IsEditCell)
                {
                    if (cell is SolmetorCellEditFloat || cell is SolmetorCellEditInt)
                    {
                        action = new IsInRange(symbol, symbol, 0f, VisionValidationService);
                    }
                    else
                    {
                        action = new IsEqual(symbol, symbol, VisionValidationService);
                    }
                }
                else if (cell is SolmetorCellString)
                {
                    action = new IsEqual(symbol, symbol, VisionValidationService);
                }
                else if (cell is SolmetorCellFloat)
                {
                    var cellTag = InSight.GetInternalIsp().TagHandler.CellTags[cell.Location];
                    if (cellTag != null)
                    {
                        var value = ((SolmetorCellFloat)cell).Value;
                        var format = SolmetorCellFormat.FromTag(cellTag);
                        if (format.DecimalPlaces == 0 && (value == 0 || value == 1))
                        {
                            action = new IsTrue(symbol, symbol, VisionValidationService);
                        }
                        else
                        {
                            action = new IsInRange(symbol, symbol, VisionValidationService);
                        }
                    }
                    else
                    {
                        action = new IsInRange(symbol, symbol, VisionValidationService);
                    }
                }
            }

            if (action != null)
            {
                // Every created test is set to test for success.
                action.TestsFor = TestUsage.Success;
            }

            return action;
        }

        /// <summary>
        /// A node created with a tag gets its type icon and default test and may become the
        /// starting node; a node without one is a bare group with the generic icon and no Tag.
        /// </summary>
        private RadTreeNode CreateSymbolNode(string text, SolmetorSymbolicTag tag)
        {
            var node = new RadTreeNode(text);
            if (tag != null)
            {
                var index = GetSymbolImageIndex(tag.Location);
                node.ImageIndex = index;
                node.Tag = CreateDefaultTestAction(tag.Name);

                if (mStartingTag != null && tag.Name.Equals(mStartingTag))
                {
                    mStartingNode = node;
                }
            }
            else
            {
                node.ImageIndex = GenericSymbolIconIndex;
            }
            return node;
        }

        /// <summary>
        /// Setting the list hands it to the view and, if a starting node was found, selects it and
        /// runs the same handling as a user selection.
        /// </summary>
        public List<RadTreeNode> Symbols
        {
            get { return mSymbols; }
            set
            {
                mSymbols = value;
                mView.SetSymbols(mSymbols);
                if (mStartingNode != null)
                {
                    mView.SetSelectedNode(mStartingNode);
                    OnNodeSelected(mStartingNode);
                }
            }
        }

        /// <summary>
        /// Integer and floating-point cells get the math icon, string cells the text icon, and any
        /// other type or a missing cell the generic icon.
        /// </summary>
        private int GetSymbolImageIndex(SolmetorCellLocation loc)
        {
            int index = GenericSymbolIconIndex;

            var baseCell = InSight.Results.Cells[loc];
            if (baseCell != null)
            {
                switch (baseCell.DataType)
                {
                    case SolmetorCellDataType.Integer:
                    case SolmetorCellDataType.FloatingPoint:
                        index = MathSymbolIconIndex;
                        break;

                    case SolmetorCellDataType.String:
                        index = StringSymbolIconIndex;
                        break;
                }
            }
            return index;
        }

        /// <summary>
        /// Sorts by Text with string.CompareTo, which is culture-sensitive, at every level.
        /// Children are copied out, sorted and re-added in place of the originals.
        /// </summary>
        private void SortDataNodes(List<RadTreeNode> list)
        {
            list.Sort((x, y) => { return x.Text.CompareTo(y.Text); });
            foreach (RadTreeNode node in list)
            {
                if (node.Nodes.Count > 0)
                {
                    List<RadTreeNode> childNodes = new List<RadTreeNode>();
                    foreach (RadTreeNode childNode in node.Nodes)
                    {
                        childNodes.Add(childNode);
                    }
                    SortDataNodes(childNodes);
                    node.Nodes.Clear();
                    node.Nodes.AddRange(childNodes.ToArray());
                }
            }
        }

        /// <summary>
        /// Makes the node's test current, which moves the Changed subscription to it, highlights
        /// its action entry or nothing when the node is not in the list, and shows an edit control
        /// only for a checked node that holds a test.
        /// </summary>
        public void OnNodeSelected(RadTreeNode node)
        {
            CurrentAction = node.Tag as TestAction;

            RadTreeNode actionNode = null;
            if (mSymbolNodeToActionNodeHash.Contains(node))
            {
                actionNode = mSymbolNodeToActionNodeHash[node] as RadTreeNode;
            }
            mView.SetSelectedAction(actionNode);

            UpdateEditControl(node);
        }

        public TestAction CurrentAction
        {
            get { return mCurrentAction; }
            set
            {
                // The handler is detached from the previous test before the new one is attached,
                // so only the current test's changes refresh the list.
                if (mCurrentAction != null)
                {
                    mCurrentAction.Changed -= mCurrentAction_Changed;
                }

                mCurrentAction = value;

                if (mCurrentAction != null)
                {
                    mCurrentAction.Changed += mCurrentAction_Changed;
                }
            }
        }

        /// <summary>
        /// Finds the action entry whose symbol node holds the changed test, then refreshes its text
        /// and re-runs the test for its icon; only the first match is updated. A change to a test
        /// that has no entry, such as one on an unchecked node, updates nothing.
        /// </summary>
        void mCurrentAction_Changed(object sender, System.EventArgs e)
        {
            var action = sender as TestAction;
            if (action != null)
            {
                foreach (var node in mActions)
                {
                    var parentNode = node.Tag as RadTreeNode;
                    if (parentNode != null && (parentNode.Tag as TestAction) == action)
                    {
                        node.Text = action.GetActionText(VisionValidationService);
                        UpdateActionNode(node);

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Cascades the new state down to all descendants, then up through ancestors, then rebuilds
        /// the list. The entry is selected again afterwards because OnNodeSelected looked it up in
        /// the map from before the rebuild.
        /// </summary>
        public void OnNodeChecked(RadTreeNode node)
        {
            mView.SetSelectedNode(node);
            OnNodeSelected(node);
            UpdateChildren(node);
            UpdateParent(node);
            UpdateActionList();

            RadTreeNode actionNode = null;
            if (mSymbolNodeToActionNodeHash.Contains(node))
            {
                actionNode = mSymbolNodeToActionNodeHash[node] as RadTreeNode;
            }
            mView.SetSelectedAction(actionNode);
        }

        private void UpdateEditControl(RadTreeNode node)
        {
            Control editControl = null;
            if (node.Checked)
            {
                var action = node.Tag as TestAction;

                if (action != null)
                {
                    editControl = TestActions.TestActionControlHelper.CreateEditControl(action, InSight, Display);
                }
            }

            // A null control is passed for an unchecked node or one without a test, which clears
            // the edit area.
            mView.SetEditControl(editControl);
        }

        /// <summary>
        /// Ignores a null entry or one not tagged with a symbol node; otherwise routes the
        /// selection through its symbol node.
        /// </summary>
        public void OnActionSelected(RadTreeNode actionNode)
        {
            if (actionNode != null && actionNode.Tag is RadTreeNode)
            {
                var parentNode = actionNode.Tag as RadTreeNode;
                mView.SetSelectedNode(parentNode);
                OnNodeSelected(parentNode);
            }
        }

        private void UpdateChildren(RadTreeNode node)
        {
            foreach (RadTreeNode childNode in node.Nodes)
            {
                childNode.Checked = node.Checked;
                UpdateChildren(childNode);
            }
        }

        /// <summary>
        /// The parent takes the node's state only when every sibling, the node included, has that
        /// state, and the check then moves on up. A mixed set leaves the parent as it was: with
        /// children A checked and B unchecked, the parent keeps its state; checking B then checks
        /// the parent.
        /// </summary>
        private void UpdateParent(RadTreeNode node)
        {
            if (node.Parent != null)
            {
                var allChildrenSame = true;
                foreach (RadTreeNode childNode in node.Parent.Nodes)
                {
                    if (node.Checked != childNode.Checked)
                    {
                        allChildrenSame = false;
                        break;
                    }
                }
                if (allChildrenSame)
                {
                    node.Parent.Checked = node.Checked;
                    UpdateParent(node.Parent);
                }
            }
        }

        /// <summary>
        /// Sets every root and descendant, then rebuilds the list once; the selection and edit
        /// control are not refreshed.
        /// </summary>
        public void OnSelectAll()
        {
            foreach (var node in Symbols)
            {
                node.Checked = true;
                UpdateChildren(node);
            }
            UpdateActionList();
        }

        /// <summary>
        /// Same as OnSelectAll but unchecks; the nodes keep their tests, so checking them again
        /// brings back their settings.
        /// </summary>
        public void OnClearAll()
        {
            foreach (var node in Symbols)
            {
                node.Checked = false;
                UpdateChildren(node);
            }
            UpdateActionList();
        }

        #endregion
    }
}
