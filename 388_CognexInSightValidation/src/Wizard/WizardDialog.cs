/*
 * Drives a step-by-step editor for a validation configuration: a navigation tree lists the steps,
 * and a panel shows one edit control per step, each registered under its WizardState. UpdateTree
 * rebuilds both the tree and a flat list of StateData entries in the same order, and StateIndex is
 * the single position into that list. Setting StateIndex ends editing in the old control, begins
 * editing in the new one, updates the title, help text and buttons, and moves the tree selection
 * without re-entering the selection handler. The StandAlone, Display and ValidationInfo setters
 * each rebuild the tree, and the InSight, Display and ValidationInfo setters hand their values to
 * the child controls. Closing ends the current edit and runs the cleanup folder once while the
 * sensor is connected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.JobValidation.ImageActions;
using Cognex.Telvaren.Services;
using Cognex.Common;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Controls.UI.Controls;
using Cognex.InSight.Internal;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Validation.Wizard
{
    using ImageFolder = Cognex.Telvaren.JobValidation.ImageActions.ImageFolder;
    /// <summary>
    /// Dialog that owns every step control for its whole lifetime: each one is created in the
    /// constructor, kept hidden, and only shown while its step is current. It also answers the
    /// display-edit-form, permission and layout interfaces at the bottom of the class.
    /// </summary>
    public class WizardDialog : Dialog, ISolmetorInSightDisplayEditForm, IFenvavelPermissionBased, IHaveLayoutConstraints
    {
        /// <summary>
        /// Maps each WizardState to its child control. A state without an entry yields null from
        /// the indexer, so the casts to IWizardControl below simply skip it. Hashtable.Add throws
        /// on a repeated key, so each state can be registered only once; the constructor uses a
        /// distinct state for every call.
        /// </summary>
        readonly Hashtable mEditControls = new Hashtable();
        readonly ConfigureJobPassFailControl ctlConfigureJobPassFail;
        readonly EditSymbolsControl ctlEditSymbols;
        readonly RootImageDirectoryControl ctlLocateImageDirectory;
        readonly DefineNumberOfVariantsControl ctlDefineNumberOfVariants;
        readonly DefineSetupActionsControl ctlDefineSetupActions;
        readonly DefineLimitTestsControl ctlDefineLimitTests;
        readonly SelectFailedImagesControl ctlSelectFailedImages;
        readonly DefineDefectControl ctlDefineDefects;
        /// <summary>
        /// Uses the same control type as the per-variant setup step, but is built with its own
        /// WizardState. The cleanup control below is built the same way, so the three instances can
        /// tell which step they serve.
        /// </summary>
        readonly DefineSetupActionsControl ctlHardwareSetupActions;
        readonly DefineTestActionsControl ctlHardwareTestActions;
        readonly DefineSetupActionsControl ctlCleanupActions;
        List<RadTreeNode> mNodeList = new List<RadTreeNode>();
        /// <summary>
        /// Mirrors the Lock flag of whichever child last raised LockChanged. While true, Previous,
        /// Next and Close are disabled, tree selection changes are cancelled, and the first close
        /// attempt is refused.
        /// </summary>
        bool mLock;
        SolmetorInSight mInSight;
        SolmetorInSightDisplay mDisplay;

        TelvarenValidationInfo mValidationInfo;
        /// <summary>
        /// Position in mStateDataList of the step being shown; -1 means editing was ended (see the
        /// StateIndex setter).
        /// </summary>
        int mStateIndex;
        /// <summary>
        /// Step whose control is currently shown. It starts at the enum default and becomes
        /// Finished when StateIndex is set to -1.
        /// </summary>
        WizardState mState;
        bool mStandAlone = false;
        /// <summary>
        /// One selectable step: the tree node that represents it, its WizardState, and the variant
        /// it belongs to, or -1 for steps that are not tied to a variant.
        /// </summary>
        private class StateData
        {
            public readonly int VariantIndex;
            public readonly WizardState State;
            public readonly RadTreeNode Node;
            public StateData(int variantIndex, WizardState state, RadTreeNode node)
            {
                VariantIndex = variantIndex;
                State = state;
                Node = node;
            }
        }
        /// <summary>
        /// Built by UpdateTree in the same top-to-bottom order as the tree, so adding or
        /// subtracting one from StateIndex walks the steps in display order. Variant parent nodes
        /// and the hardware parent node have no entry here.
        /// </summary>
        readonly List<StateData> mStateDataList = new List<StateData>();
        /// <summary>
        /// False until UpdatePermissions runs, so Previous and Next stay disabled and edits are
        /// blocked until permissions are known.
        /// </summary>
        bool mHasEditPermission = false;
        const int StepsPerVariant = 4;
        /// <summary>
        /// When true, the File menu is shown and the tree leaves out the job pass/fail, symbols,
        /// per-variant setup and limits, hardware, and cleanup steps. Only the images, variants,
        /// variant images and defects steps remain.
        /// </summary>
        public bool StandAlone
        {
            get => this.mStandAlone;
            set
            {
                this.mStandAlone = value;
                this.mainMenu.Visible = this.mStandAlone;
                this.UpdateTree(false);
            }
        }

        /// <summary>
        /// Registers one control per WizardState, then sets StandAlone to false, which hides the
        /// menu and builds the first tree. No ValidationInfo is set yet, so that tree has no
        /// variant nodes.
        /// </summary>
        public WizardDialog()
        {
            InitializeComponent();
            this.lblHelp.Border = BorderStyle.FixedSingle;

            this.ctlConfigureJobPassFail = new ConfigureJobPassFailControl();
            this.AddEditControl(WizardState.ConfigureJobPassFail, this.ctlConfigureJobPassFail);

            this.ctlEditSymbols = new EditSymbolsControl();
            this.AddEditControl(WizardState.EditSymbols, this.ctlEditSymbols);

            this.ctlLocateImageDirectory = new RootImageDirectoryControl();
            this.AddEditControl(WizardState.LocateImageDirectory, this.ctlLocateImageDirectory);

            this.ctlDefineNumberOfVariants = new DefineNumberOfVariantsControl();
            this.AddEditControl(WizardState.DefineNumberOfVariants, this.ctlDefineNumberOfVariants);

            this.ctlDefineSetupActions = new DefineSetupActionsControl();
            this.AddEditControl(WizardState.DefineSetupActions, this.ctlDefineSetupActions);

            this.ctlDefineLimitTests = new DefineLimitTestsControl();
            this.AddEditControl(WizardState.DefineLimitTests, this.ctlDefineLimitTests);

            this.ctlSelectFailedImages = new SelectFailedImagesControl();
            this.AddEditControl(WizardState.SelectFailedImages, this.ctlSelectFailedImages);

            this.ctlDefineDefects = new DefineDefectControl();
            this.AddEditControl(WizardState.DefineDefects, this.ctlDefineDefects);

            this.ctlHardwareSetupActions = new DefineSetupActionsControl(WizardState.HardwareSetupActions);
            this.AddEditControl(WizardState.HardwareSetupActions, this.ctlHardwareSetupActions);

            this.ctlHardwareTestActions = new DefineTestActionsControl();
            this.AddEditControl(WizardState.HardwareTestActions, this.ctlHardwareTestActions);

            this.ctlCleanupActions = new DefineSetupActionsControl(WizardState.CleanupActions);
            this.AddEditControl(WizardState.CleanupActions, this.ctlCleanupActions);

            this.StandAlone = false;
        }

        /// <summary>
        /// Adds a control hidden and filling the edit panel. If the control can lock the wizard,
        /// its LockChanged event is routed to the dialog's own Lock flag.
        /// </summary>
        void AddEditControl(WizardState state, Control ctl)
        {
            ctl.Visible = false;
            ctl.Dock = DockStyle.Fill;
            pnlEditControls.Controls.Add(ctl);
            mEditControls.Add(state, ctl);

            ILockWizardControl c = ctl as ILockWizardControl;

            if (c != null)
                c.LockChanged += lockCtl_LockChanged;
        }

        /// <summary>
        /// Copies the sender's Lock value. Because the last event wins, whichever child raised
        /// LockChanged most recently decides the dialog's lock.
        /// </summary>
        void lockCtl_LockChanged(object sender, EventArgs e)
        {
            ILockWizardControl c = sender as ILockWizardControl;

            if (c != null)
                Lock = c.Lock;
        }

        /// <summary>
        /// Every change refreshes the buttons, so the Lock state and the button states can never
        /// disagree.
        /// </summary>
        bool Lock
        {
            get => mLock;
            set
            {
                mLock = value;
                UpdateButtons();
            }
        }

        /// <summary>
        /// Passes the sensor to every step control except the variant-count control, then refreshes
        /// edit permission through the permission interface.
        /// </summary>
        public SolmetorInSight InSight
        {
            get => mInSight;
            set
            {
                mInSight = value;

                ctlConfigureJobPassFail.InSight = mInSight;
                ctlEditSymbols.InSight = mInSight;
                ctlLocateImageDirectory.InSight = mInSight;
                ctlDefineSetupActions.InSight = mInSight;
                ctlDefineLimitTests.InSight = mInSight;
                ctlSelectFailedImages.InSight = mInSight;
                ctlDefineDefects.InSight = mInSight;
                ctlHardwareSetupActions.InSight = mInSight;
                ctlHardwareTestActions.InSight = mInSight;
                ctlCleanupActions.InSight = mInSight;

                ((IFenvavelPermissionBased)this).UpdatePermissionsFromInSight(value);
            }
        }

        /// <summary>
        /// Every control except the variant-count control receives the display. The tree is rebuilt
        /// because the display's EasyBuilder connection mode decides whether the first two steps
        /// are shown.
        /// </summary>
        public SolmetorInSightDisplay Display
        {
            get => mDisplay;
            set
            {
                mDisplay = value;
                ctlConfigureJobPassFail.Display = mDisplay;
                ctlEditSymbols.Display = mDisplay;
                ctlLocateImageDirectory.Display = mDisplay;
                ctlDefineSetupActions.Display = mDisplay;
                ctlDefineLimitTests.Display = mDisplay;
                ctlDefineDefects.Display = mDisplay;
                ctlSelectFailedImages.Display = mDisplay;
                ctlHardwareSetupActions.Display = mDisplay;
                ctlHardwareTestActions.Display = mDisplay;
                ctlCleanupActions.Display = mDisplay;
                UpdateTree(false);
            }
        }

        /// <summary>
        /// Detaches from the old info first, so a replaced object can no longer trigger rebuilds of
        /// this dialog. The job pass/fail and symbols controls do not receive the info. Setting
        /// null only clears the controls' references and leaves the tree and the current step
        /// unchanged.
        /// </summary>
        public TelvarenValidationInfo ValidationInfo
        {
            get => mValidationInfo;
            set
            {
                if (mValidationInfo != null)
                {
                    mValidationInfo.VariantsChanged -= ValidationInfo_VariantNamesChanged;
                    mValidationInfo.VariantRenamed -= ValidationInfo_VariantRenamed;
                }
                mValidationInfo = value;
                // The wizard folders are prepared before any control sees the new info.
                if (mValidationInfo != null)
                    mValidationInfo.InitWizardFolders();
                ctlDefineNumberOfVariants.ValidationInfo = mValidationInfo;
                ctlLocateImageDirectory.ValidationInfo = mValidationInfo;
                ctlDefineSetupActions.ValidationInfo = mValidationInfo;
                ctlDefineLimitTests.ValidationInfo = mValidationInfo;
                ctlSelectFailedImages.ValidationInfo = mValidationInfo;
                ctlDefineDefects.ValidationInfo = mValidationInfo;
                ctlHardwareSetupActions.ValidationInfo = mValidationInfo;
                ctlHardwareTestActions.ValidationInfo = mValidationInfo;
                ctlCleanupActions.ValidationInfo = mValidationInfo;

                if (mValidationInfo != null)
                {
                    // The new info is always edited starting from its first variant. The tree is
                    // then rebuilt without restoring any old selection, and StateIndex 0 opens the
                    // first listed step.
                    mValidationInfo.VariantIndex = 0;
                    mValidationInfo.VariantsChanged += ValidationInfo_VariantNamesChanged;
                    mValidationInfo.VariantRenamed += ValidationInfo_VariantRenamed;
                    UpdateTree(false);
                    // The switch to this step only happens if the entry at index 0 differs from
                    // mState or from the current variant index. Otherwise the current control
                    // stays open as it is.
                    StateIndex = 0;
                }
            }
        }

        /// <summary>
        /// Renaming changes only the text and the name in Tag of the existing node, so its expanded
        /// state and selection stay as they are.
        /// </summary>
        void ValidationInfo_VariantRenamed(object sender, VariantRenamedArgs e)
        {
            // Only top-level nodes are searched, so a match is always a variant's parent node.
            RadTreeNode n = FindVariantNode(e.OldName);

            if (n != null)
            {
                n.Text = e.NewName;
                n.Tag = e.NewName;
            }
        }

        /// <summary>
        /// Scans only top-level nodes whose Tag is a non-empty string. In UpdateTree only variant
        /// parent nodes get such a Tag, so step nodes and the hardware node are skipped. The first
        /// match is returned, or null if there is none.
        /// </summary>
        RadTreeNode FindVariantNode(string name)
        {
            RadTreeNode retrieve = null;

            foreach (RadTreeNode n in treeNavigation.Nodes)
            {
                string s = n.Tag as string;

                if (!string.IsNullOrEmpty(s) && s.Equals(name))
                {
                    retrieve = n;
                    break;
                }
            }
            return retrieve;
        }

        /// <summary>
        /// Any change to the variant list rebuilds the tree and keeps the current selection.
        /// </summary>
        void ValidationInfo_VariantNamesChanged(object sender, EventArgs e)
        {
            UpdateTree(true);
        }

        /// <summary>
        /// Rebuilds the tree and mStateDataList from scratch while keeping each variant's expanded
        /// state. A variant that has no node yet takes preserveSelectedNode as its expanded state,
        /// so variants added through the variants step open expanded, while a fresh load leaves
        /// them collapsed.
        /// </summary>
        void UpdateTree(bool preserveSelectedNode)
        {

            // Dispose clears the properties whose setters call this method, so the rebuild is
            // skipped once the tree itself has been disposed.
            if (!treeNavigation.IsDisposed)
            {
                RadTreeNode node;
                Hashtable hashTreeState = new Hashtable();

                if (mValidationInfo != null)
                {
                    foreach (string name in mValidationInfo.VariantNames)
                    {
                        RadTreeNode n = FindVariantNode(name);

                        if (n != null)
                            hashTreeState.Add(name, n.Expanded);
                        else
                            hashTreeState.Add(name, preserveSelectedNode);
                    }
                }
                // The list and the tree are cleared together so that list indexes keep matching
                // the node order.
                mStateDataList.Clear();
                treeNavigation.Nodes.Clear();

                if (!StandAlone)
                {
                    // The job pass/fail and symbols steps appear only when there is no display, or
                    // when its EasyBuilder connection mode is Disabled.
                    if (this.Display == null || this.Display.EasyBuilderConnectionMode ==
                        SolmetorEasyBuilderConnectionMode.Disabled)
                    {
                        node =
                            new RadTreeNode(Cognex.InSight.Validation.Resources.Validation.WizJobPassfail);
                        mStateDataList.Add(new StateData(-1, WizardState.ConfigureJobPassFail, node));
                        treeNavigation.Nodes.Add(node);
                        node =
                            new RadTreeNode(Cognex.InSight.Validation.Resources.Validation.WizSymbols);
                        mStateDataList.Add(new StateData(-1, WizardState.EditSymbols, node));
                        treeNavigation.Nodes.Add(node);
                    }
                }

                node =
                    new RadTreeNode(Cognex.InSight.Validation.Resources.Validation.WizImages);
                mStateDataList.Add(new StateData(-1, WizardState.LocateImageDirectory, node));
                treeNavigation.Nodes.Add(node);
                node =
                    new RadTreeNode(Cognex.InSight.Validation.Resources.Validation.WizVariants);
                mStateDataList.Add(new StateData(-1, WizardState.DefineNumberOfVariants, node));
                treeNavigation.Nodes.Add(node);

                if (ValidationInfo != null)
                {
                    // Each variant gets a parent node tagged with its name and no StateData entry,
                    // followed by its child steps carrying idx. Example, not stand-alone with no
                    // display and variants A and B: the list is pass/fail, symbols, images,
                    // variants, four steps for A, four for B, then hardware setup, hardware tests
                    // and cleanup, 15 entries, with B's setup at index 8.
                    for (int idx = 0; idx < ValidationInfo.VariantNames.Count; idx++)
                    {
                        string name = ValidationInfo.VariantNames[idx];
                        RadTreeNode parentNode = new RadTreeNode(name);

                        parentNode.Tag =
                            name;
                        treeNavigation.Nodes.Add(parentNode);

                        if (!StandAlone)
                        {
                            node =
                                new RadTreeNode(Cognex.InSight.Validation.Resources.Validation.
                                    WizVariantSetup);
                            mStateDataList.Add(new StateData(idx, WizardState.DefineSetupActions,
                                node));
                            parentNode.Nodes.Add(node);
                            node =
                                new RadTreeNode(Cognex.InSight.Validation.Resources.Validation.WizLimits);
                            mStateDataList.Add(new StateData(idx, WizardState.DefineLimitTests, node));
                            parentNode.Nodes.Add(node);
                        }

                        node =
                            new RadTreeNode(Cognex.InSight.Validation.Resources.Validation.
                                WizVariantImages);
                        mStateDataList.Add(new StateData(idx, WizardState.SelectFailedImages, node));
                        parentNode.Nodes.Add(node);
                        node =
                            new RadTreeNode(Cognex.InSight.Validation.Resources.Validation.WizDefects);
                        mStateDataList.Add(new StateData(idx, WizardState.DefineDefects, node));
                        parentNode.Nodes.Add(node);
                    }
                }
                if (!StandAlone)
                {
                    // The hardware parent has no Tag and no entry, so selecting it redirects to
                    // its setup child. Cleanup is added as its own top-level node.
                    RadTreeNode rootNode = new RadTreeNode(Cognex.InSight.Validation.Resources.Validation.WizHardware);

                    treeNavigation.Nodes.Add(rootNode);
                    node =
                        new RadTreeNode(Cognex.InSight.Validation.Resources.Validation.Setup);
                    mStateDataList.Add(new StateData(-1, WizardState.HardwareSetupActions, node));
                    rootNode.Nodes.Add(node);
                    node =
                        new RadTreeNode(Cognex.InSight.Validation.Resources.Validation.WizTests);
                    mStateDataList.Add(new StateData(-1, WizardState.HardwareTestActions, node));
                    rootNode.Nodes.Add(node);

                    node =
                        new RadTreeNode(Cognex.InSight.Validation.Resources.Validation.WizCleanup);
                    mStateDataList.Add(new StateData(-1, WizardState.CleanupActions, node));
                    treeNavigation.Nodes.Add(node);
                }

                // Expands the nodes recorded before the rebuild. A name that no longer exists
                // finds no node and is skipped.
                foreach (object k in hashTreeState.Keys)
                {
                    string key = k as string;

                    if (key != null)
                    {
                        RadTreeNode n = FindVariantNode(key);

                        if (n != null)
                        {
                            if ((bool)hashTreeState[k])
                                n.Expand();
                        }
                    }
                }

                // The old StateIndex is reused as is against the rebuilt list. The handler is
                // detached while the selection is set so that this change does not run the
                // StateIndex setter again.
                if (preserveSelectedNode)
                {
                    StateData sd = mStateDataList[StateIndex];

                    if (sd != null)
                    {
                        this.treeNavigation.SelectedNodeChanged -=
                            treeNavigation_SelectedNodeChanged;
                        this.treeNavigation.SelectedNode = sd.Node;
                        this.treeNavigation.SelectedNodeChanged += treeNavigation_SelectedNodeChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Opens the step that edits the given action by matching its path against folder path
        /// prefixes. Per variant, the setup, limit-test and image-test folders are checked before
        /// the variant folder itself, so the more specific folder wins. A match on one of the three
        /// stops the search. A null action does nothing.
        /// </summary>
        public void SetStartingAction(TelvarenValidationActionBase actionBase)
        {
            if (actionBase != null)
            {
                string path = actionBase.Path;
                WizardState state = WizardState.ConfigureJobPassFail;
                string variantName = string.Empty;

                foreach (string name in ValidationInfo.VariantNames)
                {
                    TelvarenValidationActionFolder variantFolder =
                        mValidationInfo.GetValidationFolder(name);
                    TelvarenValidationActionFolder setupActionFolder =
                        mValidationInfo.GetValidationSetupActionFolder(name);
                    TelvarenValidationActionFolder limitTestFolder =
                        mValidationInfo.GetValidationLimitTestsFolder(name);
                    TelvarenValidationActionFolder  imageFolder =
                        mValidationInfo.GetValidationImageTestsFolder(name);

                    if (path.StartsWith(setupActionFolder.Path))
                    {
                        state = WizardState.DefineSetupActions;
                        variantName = name;
                        ctlDefineSetupActions.SetStartingAction(actionBase);
                        break;
                    }
                    else if (path.StartsWith(limitTestFolder.Path))
                    {
                        state = WizardState.DefineLimitTests;
                        variantName = name;
                        ctlDefineLimitTests.SetStartingAction(actionBase);
                        break;
                    }
                    else if (path.StartsWith(imageFolder.Path))
                    {
                        state = WizardState.DefineDefects;
                        variantName = name;
                        ctlDefineDefects.SetStartingAction(actionBase);
                        break;
                    }
                    else if (path.StartsWith(variantFolder.Path))
                    {
                        // A match on the variant folder alone picks that variant's setup step with
                        // no starting action. The loop keeps going, so a later variant can still
                        // override the result.
                        state = WizardState.DefineSetupActions;
                        variantName = name;
                        ctlDefineSetupActions.SetStartingAction(null);
                    }
                }
                // Hardware setup and tests are checked before their parent hardware folder, for
                // the same reason of specificity, and each folder may be null. If nothing matches,
                // state stays ConfigureJobPassFail.
                if (string.IsNullOrEmpty(variantName))
                {
                    TelvarenValidationActionFolder hardwareFolder =
                        mValidationInfo.GetValidationHardwareFolder();
                    TelvarenValidationActionFolder hardwareSetupFolder =
                        mValidationInfo.GetValidationHardwareSetupActionFolder();
                    TelvarenValidationActionFolder hardwareTestFolder =
                        mValidationInfo.GetValidationHardwareTestsFolder();
                    TelvarenValidationActionFolder cleanupFolder =
                        mValidationInfo.GetValidationCleanupSetupActionFolder();

                    if (hardwareSetupFolder != null &&
                        path.StartsWith(hardwareSetupFolder.Path))
                    {
                        state = WizardState.HardwareSetupActions;
                        ctlHardwareSetupActions.SetStartingAction(actionBase);
                    }
                    else if (hardwareTestFolder != null &&
                             path.StartsWith(hardwareTestFolder.Path))
                    {
                        state = WizardState.HardwareTestActions;
                        ctlHardwareTestActions.SetStartingAction(actionBase);
                    }
                    else if (hardwareFolder != null && path.StartsWith(hardwareFolder.Path))
                    {
                        state = WizardState.HardwareSetupActions;
                        ctlHardwareSetupActions.SetStartingAction(null);
                    }
                    else if (cleanupFolder != null && path.StartsWith(cleanupFolder.Path))
                    {
                        state = WizardState.CleanupActions;
                        ctlCleanupActions.SetStartingAction(actionBase);
                    }
                }
                // Variant entries must match both the variant name and the state. Other entries
                // need only the state. The first entry that matches becomes the current step.
                foreach (StateData sd in mStateDataList)
                {
                    if (sd.VariantIndex >= 0 && sd.VariantIndex < ValidationInfo.VariantNames.Count)
                    {
                        if (ValidationInfo.VariantNames[sd.VariantIndex].Equals(variantName) &&
                            sd.State == state)
                        {
                            StateIndex = mStateDataList.IndexOf(sd);

                            break;
                        }
                    }
                    else if (sd.State == state)
                    {
                        StateIndex = mStateDataList.IndexOf(sd);

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Reports the step currently shown, which is Finished after editing has been ended with
        /// StateIndex -1.
        /// </summary>
        public WizardState State
        {
            get => mState;
            set { }
        }

        /// <summary>
        /// Stores the index before anything else, even when it is out of range, so UpdateButtons
        /// always sees the raw value. Without ValidationInfo, only the value is stored.
        /// </summary>
        int StateIndex
        {
            get => mStateIndex;
            set
            {
                mStateIndex = value;

                if (mValidationInfo != null)
                {
                    if (mStateIndex >= 0 && mStateIndex < mStateDataList.Count)
                    {
                        StateData sd = mStateDataList[mStateIndex];

                        // Switching happens only when the target differs in state or variant.
                        // Example: going from variant A's images step to variant B's images step
                        // keeps the same state but changes VariantIndex, so the same control is
                        // ended and begun again for B.
                        if (sd != null && (sd.State != mState ||
                                           sd.VariantIndex != ValidationInfo.VariantIndex))
                        {
                            // A SolmetorException from ending the old edit is logged and not rethrown,
                            // so navigation still moves on.
                            IWizardControl ctl = mEditControls[mState] as IWizardControl;

                            if (ctl != null)
                            {
                                try
                                {
                                    ctl.EndEdit();
                                    ctl.Visible = false;
                                }
                                catch (SolmetorException ex)
                                {
                                    ExceptionHelper.LogAndDebug(ex);
                                }
                            }
                            // Only variant steps change ValidationInfo.VariantIndex. Non-variant
                            // steps keep the last variant that was chosen.
                            mState = sd.State;
                            if (sd.VariantIndex >= 0 && sd.VariantIndex < ValidationInfo.VariantNames.Count)
                                ValidationInfo.VariantIndex = sd.VariantIndex;
                            UpdateButtons();
                            string title =
                                Cognex.InSight.Validation.Resources.Validation.JobValidationWizard;
                            ctl = mEditControls[mState] as IWizardControl;

                            if (ctl != null)
                            {
                                ctl.BeginEdit();
                                ctl.Visible = true;
                                // The title combines the wizard title with the control's text for
                                // the current variant. If no control is registered for the state,
                                // the bare wizard title and the old help text remain.
                                string variant = ctl.GetTitleString(ValidationInfo.CurrentVariantName);

                                title = string.Format(
                                    Cognex.InSight.Validation.Resources.Validation.WizardTitle,
                                    title, variant);
                                lblHelp.Text = ctl.GetHelpString();
                            }
                            Text = title;

                            // The handler is detached so that selecting the node from code does
                            // not call back into this setter.
                            if (this.treeNavigation != null)
                            {
                                this.treeNavigation.SelectedNodeChanged -=
                                    treeNavigation_SelectedNodeChanged;
                                this.treeNavigation.SelectedNode = sd.Node;
                                this.treeNavigation.SelectedNodeChanged +=
                                    treeNavigation_SelectedNodeChanged;
                            }
                            return;
                        }
                    }
                    else if (mStateIndex == -1)
                    {
                        IWizardControl ctl = mEditControls[mState] as IWizardControl;

                        if (ctl != null)
                        {
                            ctl.EndEdit();
                            ctl.Visible = false;
                        }
                        mState = WizardState.Finished;
                    }
                }
            }
        }

        /// <summary>
        /// Previous needs an index above 0, and Next needs one below the last entry. With 15
        /// entries, index 14 disables Next. Both also need edit permission and no lock. Close
        /// depends only on the lock.
        /// </summary>
        void UpdateButtons()
        {
            btnPrevious.Enabled = mStateIndex > 0 && !Lock && mHasEditPermission;
            btnNext.Enabled = mStateIndex < mStateDataList.Count - 1 && !Lock && mHasEditPermission;
            btnClose.Enabled = !Lock;
        }

        /// <summary>
        /// Moves back one entry. The button is disabled at index 0.
        /// </summary>
        void btnPrevious_Click(object sender, EventArgs e)
        {
            --StateIndex;
        }

        /// <summary>
        /// Moves forward one entry. The button is disabled at the last entry.
        /// </summary>
        void btnNext_Click(object sender, EventArgs e)
        {
            ++StateIndex;
        }

        /// <summary>
        /// Looked up again on each access from the sensor's internal service provider. It is null
        /// without a sensor or when the provider does not return that service.
        /// </summary>
        ITelvarenVisionValidationService VisionValidationService => this.InSight == null ?
            null : this.InSight.GetInternalIsp().GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;

        /// <summary>
        /// Makes sure the teardown in OnClosing runs only once, even if closing is attempted again.
        /// After it has run, the lock no longer blocks closing.
        /// </summary>
        bool mExecutedClosingCode = false;
        string mCurrentFileName;

        /// <summary>
        /// A lock blocks only a close attempt that comes before the teardown. The teardown detaches
        /// every LockChanged handler so children can no longer change the lock, disables the tree,
        /// and sets Lock to turn off all buttons.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (Lock && !mExecutedClosingCode)
            {
                e.Cancel = true;
                return;
            }
            if (!mExecutedClosingCode)
            {
                mExecutedClosingCode = true;

                foreach (Control ctl in mEditControls.Values)
                {
                    ILockWizardControl c = ctl as ILockWizardControl;

                    if (c != null)
                        c.LockChanged -= lockCtl_LockChanged;
                }
                treeNavigation.Enabled = false;
                Lock = true;

                // Ending the edit, setting DialogResult OK, resetting new images and running
                // cleanup all happen only while the sensor is connected. Loss of connection during
                // these steps is swallowed so the dialog still closes. When disconnected, the
                // current control's EndEdit is not called.
                if (InSight != null && this.InSight.State != SolmetorInSightState.NotConnected)
                {
                    try
                    {
                        StateIndex = -1;
                        DialogResult = DialogResult.OK;
                        ValidationInfo.ImageFolder.ResetNew();
                        TelvarenValidationActionFolder cleanupFolder =
                            ValidationInfo.GetValidationCleanupSetupActionFolder();
                        // Execute the Cleanup action, if it is not null
                        if (cleanupFolder != null)
                            ValidationInfo.Execute(cleanupFolder, VisionValidationService,
                                TelvarenValidationActionType.Setup, null);
                    }
                    catch (TelvarenNotConnectedException)
                    {
                    }
                    catch (SolmetorNetworkException)
                    {
                    }
                }
            }
            base.OnClosing(e);
        }

        void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Selecting a parent node, such as a variant or the hardware node, redirects to its first
        /// child. For example, clicking variant B opens B's setup step, or B's images step in
        /// stand-alone mode. A node with no matching entry changes nothing.
        /// </summary>
        void treeNavigation_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            RadTreeNode n = e.Node;

            if (n != null && n.Nodes.Count > 0)
                n = n.Nodes[0];

            if (n == null)
                return;

            foreach (StateData sd in mStateDataList)
            {
                if (n == sd.Node)
                {
                    StateIndex = mStateDataList.IndexOf(sd);

                    break;
                }
            }
        }

        /// <summary>
        /// Refuses any selection change while a child control holds the lock.
        /// </summary>
        void treeNavigation_SelectedNodeChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            e.Cancel = Lock;
        }

        /// <summary>
        /// F1 opens the fixed help topic for this dialog.
        /// </summary>
        void WizardDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, "User_Interface/TestRun.htm");
        }

        bool ISolmetorInSightDisplayEditForm.AllowShowGrid => true;
        /// <summary>
        /// Replaces the info with an empty one through the setter, which rebuilds the tree and goes
        /// to the first step. The file name is cleared so the next Save asks for a path.
        /// </summary>
        void mnuNew_Activate(object sender, EventArgs e)
        {
            ValidationInfo = new TelvarenValidationInfo();
            mCurrentFileName = string.Empty;
        }

        /// <summary>
        /// A cancelled dialog leaves FileName empty, so nothing happens. Setting -1 ends the
        /// current edit before the info is replaced, and the old index is then reopened against the
        /// new tree.
        /// </summary>
        void mnuOpen_Activate(object sender, EventArgs e)
        {
            using (OpenFileDialog of = new OpenFileDialog())
            {
                of.Filter = @"XML|*.xml";
                of.ShowDialog();

                if (!string.IsNullOrEmpty(of.FileName))
                {
                    int idx = StateIndex;

                    StateIndex = -1;
                    ValidationInfo = TelvarenValidationInfo.Read(of.FileName);
                    mCurrentFileName = of.FileName;
                    StateIndex = idx;
                }
            }
        }

        /// <summary>
        /// Ending and restarting the current control's edit makes sure EndEdit has run before the
        /// file is written, and the user stays on the same step.
        /// </summary>
        void mnuSaveAs_Activate(object sender, EventArgs e)
        {
            int idx = StateIndex;

            StateIndex = -1;
            StateIndex = idx;
            SaveAs();
        }

        /// <summary>
        /// Ends and restarts the current edit like Save As, then writes to the last used path, or
        /// asks for a path if none is known yet.
        /// </summary>
        void mnuSave_Activate(object sender, EventArgs e)
        {
            int idx = StateIndex;

            StateIndex = -1;
            StateIndex = idx;

            if (string.IsNullOrEmpty(mCurrentFileName))
            {
                SaveAs();
                return;
            }
            ValidationInfo.Write(mCurrentFileName);
        }

        /// <summary>
        /// A cancelled dialog yields an empty file name, so nothing is written and the remembered
        /// path stays unchanged. A successful write becomes the path for later Saves.
        /// </summary>
        void SaveAs()
        {
            using (SaveFileDialog sf = new SaveFileDialog())
            {
                sf.Filter = @"XML|*.xml";
                sf.ShowDialog();

                if (!string.IsNullOrEmpty(sf.FileName))
                {
                    ValidationInfo.Write(sf.FileName);
                    mCurrentFileName = sf.FileName;
                }
            }
        }

        /// <summary>
        /// Opens as a full window and skips the Alt-key check.
        /// </summary>
        protected override SpecificDialogOptions GetDialogOptions()
        {
            SpecificDialogOptions opts = SpecificDialogOptions.FullWindow;
            opts.IgnoreAltKeyCheck = true;

            return opts;
        }

        /// <summary>
        /// Ignores both user arguments and reads the sensor's connected user instead. Editing needs
        /// modify permission on both keys. Without a sensor, the whole edit panel and the Previous
        /// and Next buttons are disabled.
        /// </summary>
        public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            mHasEditPermission = (this.InSight != null) && this.InSight.ConnectedUser.HasModifyPermission("IS.JOB") && this.InSight.ConnectedUser.HasModifyPermission("IS.OPS");
            pnlEditControls.Enabled = mHasEditPermission;
            UpdateButtons();
        }

        /// <summary>
        /// Asks the host to size the dialog buttons to their contents.
        /// </summary>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints { ButtonsShouldAutosize = true };
        }

        /// <summary>
        /// Insets the help label by 3 pixels on every side. For example, a 200 by 100 panel gives
        /// bounds (3, 3, 194, 94).
        /// </summary>
        void horizontalSplitContainer_Panel2_Resize(object sender, EventArgs e)
        {
            var size = this.horizontalSplitContainer.Panel2.Size;

            this.lblHelp.Bounds = new System.Drawing.Rectangle(3, 3, size.Width - 6, size.Height - 6);
        }

        /// <summary>
        /// Clearing the three properties detaches from the variant events and hands null to every
        /// child before the base class disposes anything. The tree is still alive at this point, so
        /// the rebuilds these setters trigger run against it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.ValidationInfo = null;
            this.InSight = null;
            this.Display = null;

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-created parts of the dialog, built in InitializeComponent.
        /// </summary>
        System.ComponentModel.IContainer components;
        System.Windows.Forms.SplitContainer verticalSplitContainer;
        System.Windows.Forms.Panel pnlEditControls;
        System.Windows.Forms.Panel pnlBottom;
        Cognex.InSight.Controls.UI.Button btnClose;
        Cognex.InSight.Controls.UI.Button btnNext;
        Cognex.InSight.Controls.UI.Button btnPrevious;
        System.Windows.Forms.SplitContainer horizontalSplitContainer;
        Cognex.InSight.Controls.UI.TreeView treeNavigation;
        Cognex.InSight.Controls.UI.ScrollableLabel lblHelp;
        Cognex.InSight.Controls.UI.Controls.MenuBar mainMenu;
        Telerik.WinControls.UI.RadMenuItem menuBarItem1;
        Telerik.WinControls.UI.RadMenuItem menuBarItem5;
        Telerik.WinControls.UI.RadMenuItem mnuNew;
        Telerik.WinControls.UI.RadMenuItem mnuOpen;
        Telerik.WinControls.UI.RadMenuItem mnuSave;
        Telerik.WinControls.UI.RadMenuItem mnuSaveAs;
        System.Windows.Forms.TableLayoutPanel pnlBottomTL;

        /// <summary>
        /// Builds the layout: the first panel of the outer split holds an inner split with the tree
        /// and the help label, and the second holds the edit panel above the button row. The
        /// buttons sit in columns 1 to 3 as Previous, Next, Close. The method also wires the tree,
        /// button, menu, resize and help events, with layout suspended until the end.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(WizardDialog));
            verticalSplitContainer = new System.Windows.Forms.SplitContainer();
            horizontalSplitContainer = new System.Windows.Forms.SplitContainer();
            treeNavigation = new Cognex.InSight.Controls.UI.TreeView();
            lblHelp = new Cognex.InSight.Controls.UI.ScrollableLabel();
            pnlEditControls = new System.Windows.Forms.Panel();
            pnlBottom = new System.Windows.Forms.Panel();
            pnlBottomTL = new System.Windows.Forms.TableLayoutPanel();
            btnPrevious = new Cognex.InSight.Controls.UI.Button();
            btnClose = new Cognex.InSight.Controls.UI.Button();
            btnNext = new Cognex.InSight.Controls.UI.Button();
            mainMenu = new Cognex.InSight.Controls.UI.Controls.MenuBar();
            menuBarItem1 = new Telerik.WinControls.UI.RadMenuItem();
            mnuNew = new Telerik.WinControls.UI.RadMenuItem();
            mnuOpen = new Telerik.WinControls.UI.RadMenuItem();
            mnuSave = new Telerik.WinControls.UI.RadMenuItem();
            mnuSaveAs = new Telerik.WinControls.UI.RadMenuItem();
            menuBarItem5 = new Telerik.WinControls.UI.RadMenuItem();
            ((System.ComponentModel.ISupportInitialize)(verticalSplitContainer)).BeginInit();
            verticalSplitContainer.Panel1.SuspendLayout();
            verticalSplitContainer.Panel2.SuspendLayout();
            verticalSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(horizontalSplitContainer)).BeginInit();
            horizontalSplitContainer.Panel1.SuspendLayout();
            horizontalSplitContainer.Panel2.SuspendLayout();
            horizontalSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(treeNavigation)).BeginInit();
            pnlBottom.SuspendLayout();
            pnlBottomTL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(btnPrevious)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(btnNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mainMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // verticalSplitContainer
            // 
            resources.ApplyResources(verticalSplitContainer, "verticalSplitContainer");
            verticalSplitContainer.Name = "verticalSplitContainer";
            // 
            // verticalSplitContainer.Panel1
            // 
            verticalSplitContainer.Panel1.Controls.Add(horizontalSplitContainer);
            // 
            // verticalSplitContainer.Panel2
            // 
            verticalSplitContainer.Panel2.Controls.Add(pnlEditControls);
            verticalSplitContainer.Panel2.Controls.Add(pnlBottom);
            // 
            // horizontalSplitContainer
            // 
            resources.ApplyResources(horizontalSplitContainer, "horizontalSplitContainer");
            horizontalSplitContainer.Name = "horizontalSplitContainer";
            // 
            // horizontalSplitContainer.Panel1
            // 
            horizontalSplitContainer.Panel1.Controls.Add(treeNavigation);
            // 
            // horizontalSplitContainer.Panel2
            // 
            horizontalSplitContainer.Panel2.Controls.Add(lblHelp);
            horizontalSplitContainer.Panel2.Resize += new System.EventHandler(horizontalSplitContainer_Panel2_Resize);
            // 
            // treeNavigation
            // 
            resources.ApplyResources(treeNavigation, "treeNavigation");
            treeNavigation.HideSelection = false;
            treeNavigation.Name = "treeNavigation";
            treeNavigation.SpacingBetweenNodes = -1;
            treeNavigation.SelectedNodeChanging += new Telerik.WinControls.UI.RadTreeView.RadTreeViewCancelEventHandler(treeNavigation_SelectedNodeChanging);
            treeNavigation.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(treeNavigation_SelectedNodeChanged);
            // 
            // lblHelp
            // 
            resources.ApplyResources(lblHelp, "lblHelp");
            lblHelp.Name = "lblHelp";
            // 
            // pnlEditControls
            // 
            resources.ApplyResources(pnlEditControls, "pnlEditControls");
            pnlEditControls.Name = "pnlEditControls";
            // 
            // pnlBottom
            // 
            pnlBottom.Controls.Add(pnlBottomTL);
            resources.ApplyResources(pnlBottom, "pnlBottom");
            pnlBottom.Name = "pnlBottom";
            // 
            // pnlBottomTL
            // 
            resources.ApplyResources(pnlBottomTL, "pnlBottomTL");
            pnlBottomTL.Controls.Add(btnPrevious, 1, 0);
            pnlBottomTL.Controls.Add(btnClose, 3, 0);
            pnlBottomTL.Controls.Add(btnNext, 2, 0);
            pnlBottomTL.Name = "pnlBottomTL";
            // 
            // btnPrevious
            // 
            resources.ApplyResources(btnPrevious, "btnPrevious");
            btnPrevious.Name = "btnPrevious";
            btnPrevious.Click += new System.EventHandler(btnPrevious_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.Name = "btnClose";
            btnClose.Click += new System.EventHandler(btnClose_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(btnNext, "btnNext");
            btnNext.Name = "btnNext";
            btnNext.Click += new System.EventHandler(btnNext_Click);
            // 
            // mainMenu
            // 
            mainMenu.Items.AddRange(new Telerik.WinControls.RadItem[] {
            menuBarItem1,
            menuBarItem5});
            resources.ApplyResources(mainMenu, "mainMenu");
            mainMenu.Name = "mainMenu";
            // 
            // menuBarItem1
            // 
            resources.ApplyResources(menuBarItem1, "menuBarItem1");
            menuBarItem1.Items.AddRange(new Telerik.WinControls.RadItem[] {
            mnuNew,
            mnuOpen,
            mnuSave,
            mnuSaveAs});
            menuBarItem1.Name = "menuBarItem1";
            menuBarItem1.ShowArrow = false;
            menuBarItem1.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // mnuNew
            // 
            resources.ApplyResources(mnuNew, "mnuNew");
            mnuNew.Name = "mnuNew";
            mnuNew.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            mnuNew.Click += new System.EventHandler(mnuNew_Activate);
            // 
            // mnuOpen
            // 
            resources.ApplyResources(mnuOpen, "mnuOpen");
            mnuOpen.Name = "mnuOpen";
            mnuOpen.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            mnuOpen.Click += new System.EventHandler(mnuOpen_Activate);
            // 
            // mnuSave
            // 
            resources.ApplyResources(mnuSave, "mnuSave");
            mnuSave.Name = "mnuSave";
            mnuSave.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            mnuSave.Click += new System.EventHandler(mnuSave_Activate);
            // 
            // mnuSaveAs
            // 
            resources.ApplyResources(mnuSaveAs, "mnuSaveAs");
            mnuSaveAs.Name = "mnuSaveAs";
            mnuSaveAs.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            mnuSaveAs.Click += new System.EventHandler(mnuSaveAs_Activate);
            // 
            // menuBarItem5
            // 
            resources.ApplyResources(menuBarItem5, "menuBarItem5");
            menuBarItem5.Name = "menuBarItem5";
            menuBarItem5.ShowArrow = false;
            menuBarItem5.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // WizardDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(verticalSplitContainer);
            this.Controls.Add(mainMenu);
            this.Name = "WizardDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.WizardDialog_HelpRequested);
            verticalSplitContainer.Panel1.ResumeLayout(false);
            verticalSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(verticalSplitContainer)).EndInit();
            verticalSplitContainer.ResumeLayout(false);
            horizontalSplitContainer.Panel1.ResumeLayout(false);
            horizontalSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(horizontalSplitContainer)).EndInit();
            horizontalSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(treeNavigation)).EndInit();
            pnlBottom.ResumeLayout(false);
            pnlBottomTL.ResumeLayout(false);
            pnlBottomTL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(btnPrevious)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(btnNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(mainMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
