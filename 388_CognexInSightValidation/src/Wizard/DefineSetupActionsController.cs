using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.JobValidation.SetupActions;
using Cognex.Telvaren.Services;
using Cognex.Explorer;
using Cognex.InSight.Cell;
using Cognex.InSight.Validation.SetupActions;
using SetupAction = Cognex.Telvaren.JobValidation.SetupActions.SetupAction;
using SetupActionFolder = Cognex.Telvaren.JobValidation.SetupActions.SetupActionFolder;
using SetupActionProperty = Cognex.Telvaren.JobValidation.SetupActions.SetupActionProperty;
using SetupActionButton = Cognex.Telvaren.JobValidation.SetupActions.SetupActionButton;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Validation.Wizard
{
  /// <summary>
  /// Controller for adding setup actions with the setup action wizard.
  /// </summary>
  public class DefineSetupActionsController
  {
    /// <summary>
    /// Index of the icon used for a generic symbol.
    /// </summary>
    private const int GenericSymbolIconIndex = 0;
    /// <summary>
    /// Index of the icon used for a number symbol.
    /// </summary>
    private const int MathSymbolIconIndex = 1;
    /// <summary>
    /// Index of the icon used for a string symbol.
    /// </summary>
    private const int StringSymbolIconIndex = 2;

    /// <summary>
    /// The name of the symbol that should be initially selected in the tree.
    /// </summary>
    private string mStartingTag;
    /// <summary>
    /// The optional node that should be initially selected in the tree.
    /// </summary>
    private RadTreeNode mStartingNode;

    /// <summary>
    /// Construct a controller.
    /// </summary>
    /// <param name="view">The view will this controller will control.</param>
    /// <param name="state">Indicates which type of action this controller will create.</param>
    public DefineSetupActionsController(IDefineSetupActionsView view, WizardState state)
    {
      mView = view;
      mState = state;

      // The images must be registered before any tree is built, because nodes only store an index
      // into this list.
      InitSymbolImages();
    }

    private void InitSymbolImages()
    {
      // The order of these Add calls must match the icon index constants: generic at 0, math at 1,
      // string at 2. Reordering them would show the wrong icons.
      List<Image> images = new List<Image>();
      images.Add(ExplorerImageList.GetIcon(ExplorerIcons.SymbolGeneric, false, true));
      images.Add(ExplorerImageList.GetIcon(ExplorerIcons.SymbolMath, false, true));
      images.Add(ExplorerImageList.GetIcon(ExplorerIcons.SymbolString, false, true));
      mView.SetSymbolImages(images);
    }

    /// <summary>
    /// Gets the state of this controller.
    /// </summary>
    public WizardState WizardState
    {
      get { return mState; }
    }

    /// <summary>
    /// Gets or sets the <see cref="SolmetorInSight"/> object this controller will use to access symbols.
    /// </summary>
    public SolmetorInSight InSight
    {
      get { return mInSight; }
      set { mInSight = value; }
    }

    private ITelvarenVisionValidationService VisionValidationService
    {
      get
      {
        return InSight == null ? null : InSight.GetInternalIsp().GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
      }
    }

    /// <summary>
    /// Gets or sets the <see cref="TelvarenValidationInfo"/> this controller will use to access validation settings.
    /// </summary>
    public TelvarenValidationInfo ValidationInfo
    {
      get { return mValidationInfo; }
      set { mValidationInfo = value; }
    }

    /// <summary>
    /// Initializes this controller to edit an existing action.
    /// </summary>
    /// <param name="actionBase">The action to edit.</param>
    public void SetStartingAction(TelvarenValidationActionBase actionBase)
    {
      if (actionBase != null)
      {
        TelvarenValidationAction a = actionBase as TelvarenValidationAction;
        if (a != null)
        {
          SetupActionProperty sap = a.RefAction as SetupActionProperty;
          if (sap != null)
          {
            mStartingTag = sap.Tag;
          }
        }
      }
    }

    /// <summary>
    /// Begins editing the setup actions.
    /// </summary>
    public void BeginEdit()
    {
      // Get the symbol tags.
      if (mInSight != null)
      {
        mTags = new SolmetorSymbolicTagCollection(InSight.GetInternalIsp().EvMessageHandler.TagMapCollection);
      }
      // Show the sheet while editing.
      mView.ShowEntireSheet = true;
      // Reset the position of the selected node.
      SelectedActionNode = null;
      // Check which type of action we should be editing.
      switch (mState)
      {
        case WizardState.DefineSetupActions:
          ActionFolder = ValidationInfo.GetSetupActionFolder(ValidationInfo.CurrentVariantName);
          break;
        case WizardState.HardwareSetupActions:
          ActionFolder = ValidationInfo.GetHardwareSetupActionFolder();
          break;
        case WizardState.CleanupActions:
          ActionFolder = ValidationInfo.GetCleanupSetupActionFolder();
          break;
      }
      // Create the list of actions.
      CreateActionList();
      // Build the symbol tree.
      UpdateSymbolTree();
    }

    /// <summary>
    /// This relies on Actions already having been rebuilt by CreateActionList. CreateSymbolNode
    /// looks up existing actions there, so a symbol node shares the same action object as its list
    /// entry and starts out checked.
    /// </summary>
    private void UpdateSymbolTree()
    {
      // Clear the hashtable used for syncronizing selected nodes/actions.
      mTagToSymbolNodeHash.Clear();
      // Create the root list of nodes.
      List<RadTreeNode> list = new List<RadTreeNode>();
      if (InSight != null)
      {
        // Step through all the symbols.
        foreach (SolmetorSymbolicTag tag in mTags)
        {
          SolmetorCell cell = InSight.Results.Cells[tag.Location];
          if (cell != null)
          {
            if (cell is SolmetorCellCheckBox ||
              cell is SolmetorCellListBox ||
              cell is SolmetorCellEditInt ||
              cell is SolmetorCellEditFloat ||
              cell is SolmetorCellEditString ||
              cell is SolmetorCellButton)
            {
              string symbol = tag.Name;
              string group = null;
              // Only the first dot splits the name. For example, "Tool.Gain.Low" gives the root
              // "Tool" and the child "Gain.Low". A name without a dot becomes a root node with no
              // group.
              int index = symbol.IndexOf('.');
              if (index != -1)
              {
                group = symbol.Substring(index + 1);
                symbol = symbol.Substring(0, index);
              }
              RadTreeNode groupNode = null;
              // Group nodes are found by a linear search of the root texts. All dotted tags with
              // the same prefix therefore end up under one node.
              foreach (RadTreeNode groupTestNode in list)
              {
                if (groupTestNode.Text.Equals(symbol))
                {
                  groupNode = groupTestNode;
                  break;
                }
              }
              if (group != null)
              {
                if (groupNode == null)
                {
                  // A group node has no tag, so it gets the generic icon and a null Tag. It exists
                  // only to hold children.
                  groupNode = CreateSymbolNode(symbol, null);
                  list.Add(groupNode);
                }
                {
                  RadTreeNode node = CreateSymbolNode(group, tag);
                  groupNode.Nodes.Add(node);
                  // Hashtable.Add throws ArgumentException if the same tag name is added twice, so
                  // tag names are assumed to be unique within mTags.
                  mTagToSymbolNodeHash.Add(tag.Name, node);
                }
              }
              else
              {
                RadTreeNode node = CreateSymbolNode(symbol, tag);
                list.Add(node);
                mTagToSymbolNodeHash.Add(tag.Name, node);
              }
            }
          }
        }
        // Sorting comes before the check propagation. It only reorders nodes and does not change
        // their checked state.
        SortDataNodes(list);
        // Propagate any parent checkings up.
        foreach (RadTreeNode node in list)
        {
          // The initial checks come from existing actions and sit only on leaves. This pushes them
          // upward, so a group shows as checked when every child is checked.
          CheckParentNode(node);
        }
      }
      // Set the tree.
      Symbols = list;
    }

    private void CheckParentNode(RadTreeNode targetNode)
    {
      // Only checked leaves start the upward update. Unchecked leaves, and group nodes themselves,
      // never trigger it.
      if (targetNode.Nodes.Count == 0)
      {
        if (targetNode.Checked)
        {
          UpdateParent(targetNode);
        }
      }
      foreach (RadTreeNode child in targetNode.Nodes)
      {
        CheckParentNode(child);
      }
    }

    private RadTreeNode CreateSymbolNode(string text, SolmetorSymbolicTag tag)
    {
      RadTreeNode node = new RadTreeNode(text);
      if (tag != null)
      {
        int index = GetSymbolImageIndex(tag.Location);
        node.ImageIndex = index;
        // The existing action instance is reused, not copied. Later lookups in Actions compare by
        // reference, so a copy would never match.
        SetupActionWithTag action = FindSetupAction(tag.Name);
        if (action != null)
        {
          node.Tag = action;
          node.Checked = true;
        }
        else
        {
          // This can be null when the cell is not an edit cell. The node then has no action, and
          // checking it adds nothing to the list.
          node.Tag = CreateDefaultSetupAction(InSight, tag.Name);
        }
        // Check if this is the node that should be selected.
        if (mStartingTag != null)
        {
          if (tag.Name.Equals(mStartingTag))
          {
            // The starting node is only remembered here. It is selected later, when the finished
            // tree is assigned to Symbols.
            mStartingNode = node;
          }
        }
      }
      else
      {
        node.ImageIndex = GenericSymbolIconIndex;
      }
      return node;
    }

    private SetupActionWithTag FindSetupAction(string tag)
    {
      SetupActionWithTag sa = null;
      foreach (RadTreeNode node in Actions)
      {
        SetupActionWithTag candidate = node.Tag as SetupActionWithTag;
        if (candidate != null)
        {
          if (candidate.Tag.Equals(tag))
          {
            sa = candidate;
            break;
          }
        }
      }
      return sa;
    }

    private int GetSymbolImageIndex(SolmetorCellLocation loc)
    {
      // Integer and Float cells share the math icon, String cells get the string icon, and any
      // other data type falls back to the generic icon.
      int iconIndex = GenericSymbolIconIndex;
      SolmetorCell cell = InSight.Results.Cells[loc];
      if (cell != null)
      {
        switch (cell.DataType)
        {
          case SolmetorCellDataType.Integer:
          case SolmetorCellDataType.Float:
            iconIndex = MathSymbolIconIndex;
            break;
          case SolmetorCellDataType.String:
            iconIndex = StringSymbolIconIndex;
            break;
        }
      }
      return iconIndex;
    }

    private SetupAction CreateDefaultSetupAction(SolmetorInSight insight, string symbol)
    {
      SetupAction sa = null;
      SolmetorSymbolicTag tag = mTags[symbol];
      if (tag != null)
      {
        SolmetorCell cell = insight.Results.Cells[tag.Location];
        if (cell.IsEditCell)
        {
          // Buttons get their own action type, and its Name is set to the symbol. Every other edit
          // cell gets a property action keyed by the symbol.
          if (cell is SolmetorCellButton)
          {
            SetupActionButton sab = new SetupActionButton(symbol, VisionValidationService);
            sab.Name = symbol;
            sa = sab;
          }
          else
          {
            sa = new SetupActionProperty(symbol, symbol, VisionValidationService);
          }
        }
      }
      return sa;
    }

    /// <summary>
    /// Sets the list of name/value pairs to use as setup actions.
    /// </summary>
    public List<RadTreeNode> Symbols
    {
      get
      {
        return mSymbols;
      }
      set
      {
        mSymbols = value;
        mView.SetSymbols(mSymbols);
        // Check if we have a starting node we should initially select.
        if (mStartingNode != null)
        {
          // The view must have the nodes before one of them can be selected, which is why
          // SetSymbols comes first.
          mView.SetSelectedNode(mStartingNode);
          OnNodeSelected(mStartingNode);
        }
      }
    }

    private void SortDataNodes(List<RadTreeNode> list)
    {
      // Sort the root data nodes.
      list.Sort(
        delegate(RadTreeNode x, RadTreeNode y)
        {
          // String.CompareTo uses a culture-sensitive comparison, so the order follows the current
          // culture rather than raw character codes.
          return x.Text.CompareTo(y.Text);
        }
      );
      // For each root node, sort its children.
      foreach (RadTreeNode node in list)
      {
        if (node.Nodes.Count > 0)
        {
          // The children are copied out, sorted recursively, and then put back, so every level of
          // the tree ends up alphabetical.
          List<RadTreeNode> children = new List<RadTreeNode>();
          foreach (RadTreeNode child in node.Nodes)
          {
            children.Add(child);
          }
          SortDataNodes(children);
          node.Nodes.Clear();
          node.Nodes.AddRange(children.ToArray());
        }
      }
    }

    /// <summary>
    /// Gets the list of selected actions.
    /// </summary>
    public List<RadTreeNode> Actions
    {
      get { return mActions; }
    }

    private void CreateActionList()
    {
      // Clear the current list.
      mActions.Clear();
      // Build a new list based on the validation set up actions.
      CreateActionList(ActionFolder);
      // Load the list.
      mView.SetActionList(mActions);
    }

    private void CreateActionList(SetupActionFolder folder)
    {
      // Nested folders are flattened depth-first into one list, in the order they are stored.
      foreach (SetupAction action in folder.Actions)
      {
        SetupActionWithTag sa = action as SetupActionWithTag;
        if (sa != null)
        {
          RadTreeNode node = new RadTreeNode(sa.GetActionText(VisionValidationService));
          node.Tag = sa;
          // Don't bother to add the node if the tag is no longer defined or visible.
          // The validation info can retain setup actions that are not longer valid.
          if (mTags[sa.Tag] != null)
          {
            mActions.Add(node);
          }
        }
        SetupActionFolder af = action as SetupActionFolder;
        if (af != null)
        {
          CreateActionList(af);
        }
      }
    }

    private SetupActionFolder ActionFolder
    {
      get { return mActionFolder; }
      set { mActionFolder = value; }
    }

    /// <summary>
    /// Signals that this contorller should commit the set up actions
    /// to the setup action folder and end the editing session.
    /// </summary>
    public void EndEdit()
    {
      // Clear the starting node.
      mStartingTag = null;
      // These are cleared so that a later BeginEdit without a new starting action does not
      // reselect a stale node.
      mStartingNode = null;
      // Clear the current action.
      CurrentAction = null;
      // Restore the normal overlay state.
      mView.ShowEntireSheet = false;
      // Remove the edit contorl.
      mView.SetEditControl(null);
      // Clear the actions list.
      mView.SetActionList(null);
      // Clear the symbols tree.
      mView.SetSymbols(null);
      // Clear out the existing set up actions.
      ActionFolder.Clear();
      // Add an action for each symbol in the list.
      foreach (RadTreeNode node in mActions)
      {
        SetupAction action = node.Tag as SetupAction;
        if (action != null)
        {
          ActionFolder.Add(action);
        }
      }
      // Only the define-setup state fills a validation folder here. For the hardware and cleanup
      // states, ValidationInfo builds its own folders from the service, so this stays null and the
      // loop below is skipped.
      TelvarenValidationActionFolder validationSetupActionFolder = null;
      switch (mState)
      {
        case WizardState.DefineSetupActions:
          validationSetupActionFolder = ValidationInfo.GetValidationSetupActionFolder(ValidationInfo.CurrentVariantName);
          break;
        case WizardState.HardwareSetupActions:
          ValidationInfo.CreateHardwareFolder(VisionValidationService);
          break;
        case WizardState.CleanupActions:

          ValidationInfo.CreateCleanupActions(VisionValidationService);
          break;
      }
      // Update the validation info with a list of actions.
      if (validationSetupActionFolder != null)
      {
        // The folder is fully replaced, and every saved action is expected to pass.
        validationSetupActionFolder.Clear();
        foreach (SetupAction action in ActionFolder.Actions)
        {
          TelvarenValidationAction validationAction = new TelvarenValidationAction(action);
          validationAction.ExpectedResult = TelvarenValidationStatus.Passed;
          validationSetupActionFolder.Add(validationAction);
        }
      }
    }

    /// <summary>
    /// Signals that the user has selected a node in the symbol tree.
    /// </summary>
    public void OnNodeSelected(RadTreeNode node)
    {
      CurrentAction = node.Tag as SetupAction;
      // Update the edit control.
      UpdateEditControl(node);
    }

    private SetupAction CurrentAction
    {
      get { return mCurrentAction; }
      set
      {
        // Remove any existing item changed handler.
        if (mCurrentAction != null)
        {
          // The handler is detached before the action is replaced. Otherwise the old action would
          // keep renaming its list entry, and reselecting the same action would attach the handler
          // twice.
          mCurrentAction.Changed -= mCurrentAction_Changed;
        }
        mCurrentAction = value;
        // Attach an item changed handler to be notified of text changed in the action node.
        if (mCurrentAction != null)
        {
          mCurrentAction.Changed += mCurrentAction_Changed;
        }
        // View the cell in the sheet.
        SetupActionWithTag sa = mCurrentAction as SetupActionWithTag;
        if (sa != null)
        {
          SolmetorSymbolicTag tag = mTags[sa.Tag];
          if (tag != null)
          {
            mView.ShowCell(tag.Location);
          }
          // Synchronize the list selection.
          foreach (RadTreeNode node in Actions)
          {
            // Matching is by reference, which works because the tree and the list share action
            // objects.
            if ((node.Tag as SetupActionWithTag) == sa)
            {
              mView.SetSelectedAction(node);
              SelectedActionNode = node;
              break;
            }
          }
        }
      }
    }

    private RadTreeNode SelectedActionNode
    {
      get { return mSelectedActionNode; }
      set
      {
        mSelectedActionNode = value;
        UpdateMoveButtons();
      }
    }

    private void UpdateMoveButtons()
    {
      // IndexOf returns -1 for a null or removed node, which disables both buttons. For example,
      // with 3 actions, index 0 allows only down and index 2 allows only up.
      int index = Actions.IndexOf(SelectedActionNode);
      mView.MoveUpEnabled = index > 0;
      mView.MoveDownEnabled = index < (Actions.Count - 1) && index >= 0;
    }

    private void mCurrentAction_Changed(object sender, EventArgs e)
    {
      SetupActionWithTag sa = sender as SetupActionWithTag;
      if (sa != null)
      {
        // Find the targer action in the list.
        foreach (RadTreeNode node in mActions)
        {
          if ((node.Tag as SetupActionWithTag) == sa)
          {
            node.Text = sa.GetActionText(VisionValidationService);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Signals that the user has modified the tree and selected a node.
    /// </summary>
    /// <remarks>Checking a node in a tree also causes it to be selected.</remarks>
    public void OnNodeChecked(RadTreeNode node)
    {
      // When a node is checked, it should be selected.
      mView.SetSelectedNode(node);
      // Selecting first sets CurrentAction and builds the edit control. Node.Checked already holds
      // the new state at this point, so unchecking removes the control.
      OnNodeSelected(node);
      // Update any children.
      UpdateChildren(node);
      // Set the action tree.
      mView.SetActionList(Actions);
      // Update the parent.
      UpdateParent(node);
      // Select the action in the action list. 
      RadTreeNode actionNode = null;
      foreach (RadTreeNode node1 in Actions)
      {
        if ((node1.Tag as SetupActionWithTag) == CurrentAction)
        {
          actionNode = node1;
          break;
        }
      }
      // This is null when the node was unchecked, because its action has left the list. That
      // clears the list selection and disables the move buttons.
      mView.SetSelectedAction(actionNode);
      SelectedActionNode = actionNode;
    }

    private void UpdateEditControl(RadTreeNode node)
    {
      Control c = null;
      // Only checked nodes with an action get an edit control. Group nodes and unchecked symbols
      // show none.
      if (node.Checked)
      {
        if (node.Tag is SetupAction)
        {
          c = SetupActionControlHelper.CreateEditControl(CurrentAction, InSight);
        }
      }
      mView.SetEditControl(c);
    }

    /// <summary>
    /// Signal that the user has selected a node in the action tree.
    /// </summary>
    public void OnActionSelected(RadTreeNode actionNode)
    {
      // Select the corresponding symbol.
      if (actionNode != null)
      {
        SetupActionWithTag sa = actionNode.Tag as SetupActionWithTag;
        if (sa != null)
        {
          // Actions whose tag is not in the tree have no symbol node. In that case only the list
          // selection changes.
          if (mTagToSymbolNodeHash.Contains(sa.Tag))
          {
            RadTreeNode node = mTagToSymbolNodeHash[sa.Tag] as RadTreeNode;
            mView.SetSelectedNode(node);
            OnNodeSelected(node);
          }
        }
      }
      SelectedActionNode = actionNode;
    }

    private void UpdateChildren(RadTreeNode node)
    {
      SetupActionWithTag action = node.Tag as SetupActionWithTag;
      if (action != null)
      {
        if (node.Checked)
        {
          // Check if we already have one in the action list.
          RadTreeNode actionNode = null;
          // The list is checked for the action first, so checking an already listed symbol does
          // not add a second entry.
          foreach (RadTreeNode node1 in mActions)
          {
            if ((node1.Tag as SetupActionWithTag) == action)
            {
              actionNode = node1;
              break;
            }
          }
          if (actionNode == null)
          {
            actionNode = new RadTreeNode(action.GetActionText(VisionValidationService));
            actionNode.Tag = action;
            mActions.Add(actionNode);
          }
        }
        else
        {
          // Remove the item from the action list.
          RadTreeNode actionNode = null;
          foreach (RadTreeNode node1 in mActions)
          {
            if ((node1.Tag as SetupActionWithTag) == action)
            {
              actionNode = node1;
              break;
            }
          }
          if (actionNode != null)
          {
            mActions.Remove(actionNode);
          }
        }
      }
      foreach (RadTreeNode child in node.Nodes)
      {
        // The parent's state is cascaded down the tree. Each child is set and then processed, so
        // checking a group adds every action beneath it.
        child.Checked = node.Checked;
        UpdateChildren(child);
      }
    }

    private void UpdateParent(RadTreeNode node)
    {
      if (node.Parent != null)
      {
        bool allSiblingsInTheSameState = true;
        foreach (RadTreeNode child in node.Parent.Nodes)
        {
          // The parent is set only when every sibling matches this node's new state. For example,
          // checking the last unchecked child of three checks the parent, while unchecking any one
          // child unchecks it.
          if (node.Checked != child.Checked)
          {
            allSiblingsInTheSameState = false;
            break;
          }
        }
        if (allSiblingsInTheSameState)
        {
          node.Parent.Checked = node.Checked;
          UpdateParent(node.Parent);
        }
      }
    }

    /// <summary>
    /// Signals that the user has selected to move an action up.
    /// </summary>
    public void OnMoveUp()
    {
      int index = Actions.IndexOf(SelectedActionNode);
      if (index > 0)
      {
        Actions.RemoveAt(index);
        // The index is decremented before the insert. For example, the item at 2 is removed and
        // put back at 1.
        Actions.Insert(--index, SelectedActionNode);
        mView.SetActionList(Actions);
        mView.SetSelectedAction(SelectedActionNode);
        UpdateMoveButtons();
      }
    }

    /// <summary>
    /// Signals that the user has selected to move an action down.
    /// </summary>
    public void OnMoveDown()
    {
      int index = Actions.IndexOf(SelectedActionNode);
      if (index < (Actions.Count - 1) && index >= 0)
      {
        Actions.RemoveAt(index);
        // After RemoveAt the list is one item shorter, so index+1 is at most Count and Insert
        // stays in range. For example, the item at 1 of 3 moves to 2.
        Actions.Insert(++index, SelectedActionNode);
        mView.SetActionList(Actions);
        mView.SetSelectedAction(SelectedActionNode);
        UpdateMoveButtons();
      }
    }

    private readonly IDefineSetupActionsView mView;
    private readonly WizardState mState;

    private SolmetorInSight mInSight;

    private TelvarenValidationInfo mValidationInfo;
    private List<RadTreeNode> mSymbols;
    private SolmetorSymbolicTagCollection mTags;
    private SetupActionFolder mActionFolder;

    private RadTreeNode mSelectedActionNode;
    /// <summary>
    /// This maps full tag names to symbol nodes, so a list selection can find its tree node. It is
    /// cleared and refilled on every tree rebuild.
    /// </summary>
    private readonly Hashtable mTagToSymbolNodeHash = new Hashtable();
    private readonly List<RadTreeNode> mActions = new List<RadTreeNode>();
    private SetupAction mCurrentAction;
  }
}
