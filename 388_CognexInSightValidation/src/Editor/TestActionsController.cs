/*
 * Connects an editor view to a validation model. Setting InSight rebuilds a tree of the job's
 * symbolic tags. Setting ValidationInfo rebuilds a tree of test actions and selects its top node.
 * The view then calls the On* methods, which change the TestAction model and the matching
 * RadTreeNode tree together. Each node's Tag holds either a symbol name string or the TestAction
 * it shows. Two lookup tables map test action types to selector indices and back, and assigning
 * CurrentAssertionNode or CurrentSymbolNode recomputes which view commands are enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.JobValidation;
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.Telvaren.Services;
using Cognex.Explorer;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Internal;
using Cognex.InSight.Validation.Resources;
using Cognex.InSight.Validation.TestActions;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Validation.Editor
{
  /// <summary>
  /// The controller never touches controls directly; every visible change goes through
  /// ITestActionsView, so most property setters push their new value straight to the view.
  /// </summary>
  internal class TestActionsController
  {
    #region Constants (2) 

    // indices into the SymbolImageList for the different icons
    private const int GenericSymbolIconIndex = 0;
    /// <summary>
    /// These are positions in the list InitSymbolImages hands to the view, which adds the generic,
    /// math and string icons in that order; changing one side without the other shows the wrong
    /// icons.
    /// </summary>
    private const int MathSymbolIconIndex = 1;
    private const int StringSymbolIconIndex = 2;

    // indices into the AssertionImageList for the different icons
    private const int FolderIconIndex = 0;
    /// <summary>
    /// InitAssertionImages adds the folder icon first and the unknown-symbol icon second, matching
    /// these positions.
    /// </summary>
    private const int AssertionIconIndex = 1;

    #endregion Constants 

    #region Fields (10) 

    /// <summary>
    /// Display names of the registered test action types; a name's position here is the index the
    /// view's type selector uses.
    /// </summary>
    private readonly List<string> mAssertionTypes = new List<string>();
    private readonly ITestActionsView mView;
    private SolmetorInSight mInSight;
    private SolmetorInSightDisplay mDisplay;
    private TelvarenValidationInfo mValidationInfo;
    private List<RadTreeNode> mSymbols;
    private RadTreeNode mCurrentSymbolNode;
    private RadTreeNode mRootAssertionNode;
    private RadTreeNode mCurrentAssertionNode;
    /// <summary>
    /// Type to index and, in mAssertionIndexLUT, index to type; Hashtable.Add throws on a duplicate
    /// key, so two available test actions reporting the same runtime type make the constructor
    /// throw.
    /// </summary>
    private readonly Hashtable mAssertionTypeLUT = new Hashtable();
    private readonly Hashtable mAssertionIndexLUT = new Hashtable();

    #endregion Fields 

    #region Constructors (1) 

    /// <summary>
    /// Nothing is selected yet, so add, rename and delete start disabled until a selection setter
    /// recomputes them.
    /// </summary>
    internal TestActionsController(ITestActionsView view)
    {
      mView = view;

      InitSymbolImages();
      InitAssertionImages();
      InitAssertionTypes();

      mView.AddAssertionEnabled = false;
      mView.RenameEnabled = false;
      mView.DeleteEnabled = false;
    }

    #endregion Constructors 

    #region Properties (16) 

    // the SOLMETOR job
    internal SolmetorInSight InSight
    {
      get { return mInSight; }
      // Every assignment rebuilds the symbol list, including null, which sends the view an empty
      // list.
      set
      {
        mInSight = value;
        UpdateSymbolTree();
      }
    }

    public SolmetorInSightDisplay Display
    {
      get { return mDisplay; }
      set { mDisplay = value; }
    }

    // the validation info
    internal TelvarenValidationInfo ValidationInfo
    {
      get { return mValidationInfo; }
      // Rebuilding the assertion tree also resets the selection to the new top node, or to null
      // when the info yields no nodes.
      set
      {
        mValidationInfo = value;
        UpdateAssertions();
      }
    }

    private List<RadTreeNode> Symbols
    {
      get { return mSymbols; }
      set
      {
        mSymbols = value;
        mView.SetSymbols(mSymbols);
      }
    }

    private RadTreeNode CurrentSymbolNode
    {
      get { return mCurrentSymbolNode; }
      set
      {
        mCurrentSymbolNode = value;
        UpdateAddAssertionEnabled();
      }
    }

    /// <summary>
    /// Tree with all validation test actions
    /// </summary>
    private RadTreeNode RootAssertionNode
    {
      get { return mRootAssertionNode; }
      set
      {
        mRootAssertionNode = value;
        mView.SetRootAssertionNode(mRootAssertionNode);
      }
    }

    /// <summary>
    /// Reference to the test action that is currently being edited
    /// </summary>
    private RadTreeNode CurrentAssertionNode
    {
      get { return mCurrentAssertionNode; }
      set
      {
        mCurrentAssertionNode = value;
        mView.SetCurrentAssertion(mCurrentAssertionNode);
        
        // The root folder can be neither renamed nor deleted, and with no selection both commands
        // are off.
        mView.RenameEnabled = (mCurrentAssertionNode != null) && (mCurrentAssertionNode != RootAssertionNode);
        mView.DeleteEnabled = (mCurrentAssertionNode != null) && (mCurrentAssertionNode != RootAssertionNode);

        Control control = null;
        int assertionIndex = -1;

        TestAction currentAssertion = GetAssertion(mCurrentAssertionNode);
        // Folders get no edit control and no type, so for a folder, the root or no selection the
        // type index stays -1 and the type selector is disabled.
        if (currentAssertion != null && (! (currentAssertion is TestActionFolder)))
        {
          control = TestActionControlHelper.CreateEditControl(currentAssertion, InSight, Display);

          // The lookup is by exact runtime type; a type never passed to AddAssertionType finds
          // nothing, leaving the index at -1 even though an edit control is shown.
          object typeIndex = mAssertionTypeLUT[currentAssertion.GetType()];
          if (typeIndex != null)
          {
            assertionIndex = (int) typeIndex;
          }
        }

        mView.SetAssertionType(assertionIndex);
        mView.AssertionTypeEnabled = (assertionIndex != -1);
        mView.SetAssertionEditControl(control);
        // New folders can only be created while a folder is selected; AddAssertion would otherwise
        // place them beside the selected action.
        mView.AddFolderEnabled = currentAssertion is TestActionFolder;
        UpdateAddAssertionEnabled();
      }
    }

    private ITelvarenVisionValidationService VisionValidationService 
    {
      get
      {
        if (InSight == null)
        {
          return null;
        }

        // Yields null when no job is set, or when the returned service is not an
        // ITelvarenVisionValidationService.
        return InSight.GetInternalIsp().GetService(typeof(ITelvarenVisionValidationService)) as ITelvarenVisionValidationService;
      }
    }

    #endregion Properties 

    #region Methods (28) 

    internal void OnSymbolSelected(RadTreeNode selectedNode)
    {
      CurrentSymbolNode = selectedNode;
    }


    /// <summary>
    /// Adding needs a symbol node whose Tag is a string and a selected folder as the target.
    /// Top-level nodes built only as prefixes for dotted symbols have no Tag, so selecting them
    /// keeps the command disabled.
    /// </summary>
    private void UpdateAddAssertionEnabled()
    {
      string symbol = GetSymbol(mCurrentSymbolNode);
      TestAction currentAssertion = GetAssertion(CurrentAssertionNode);

      mView.AddAssertionEnabled = (symbol != null) && currentAssertion is TestActionFolder;
    }

    private string GetSymbol(RadTreeNode symbolNode)
    {
      string symbol = null;
      if (symbolNode != null)
      {
        symbol = symbolNode.Tag as string;
      }
      return symbol;
    }



    /// <summary>
    /// Replaces the selected action with a new one of the chosen type, keeping its name and tag.
    /// The replacement is made in both the model folder and the tree. Only TestActionWithTag
    /// instances qualify, so folders are never retyped.
    /// </summary>
    internal void OnAssertionTypeChanged(int index)
    {
      if ((CurrentAssertionNode != null) && (CurrentAssertionNode != RootAssertionNode))
      {
        TestActionWithTag currentAssertion = GetAssertion(CurrentAssertionNode) as TestActionWithTag;

        if (currentAssertion != null)
        {
          TestAction newAssertion = TestActionControlHelper.CreateTestAction(
            (Type) mAssertionIndexLUT[index],
            currentAssertion.Name,
            currentAssertion.Tag,
            VisionValidationService);

          TestActionFolder parentFolder = currentAssertion.Parent;

          if ((parentFolder != null) && (newAssertion != null))
          {
            // The index is read before Remove so the replacement returns to the same slot; an
            // action at index 2 of 4 is removed, then inserted back at 2, keeping sibling order.
            int insertIndex = parentFolder.IndexOf(currentAssertion);
            parentFolder.Remove(currentAssertion);
            parentFolder.Insert(insertIndex, newAssertion);

            RadTreeNode parent = CurrentAssertionNode.Parent;
            if (parent != null)
            {
              int nodeIndex = parent.Nodes.IndexOf(CurrentAssertionNode);
              parent.Nodes.Remove(CurrentAssertionNode);
              RadTreeNode newNode = TreeNodeFactory.CreateTestActionNode(newAssertion);
              parent.Nodes.Insert(nodeIndex, newNode);
              // Reassigning the selection rebuilds the edit control and the type index for the new
              // action's type.
              CurrentAssertionNode = newNode;
            }
          }
        }
      }
    }

    /// <summary>
    /// Yields null for a null node or for a Tag that is not a TestAction, such as a symbol string.
    /// </summary>
    private TestAction GetAssertion(RadTreeNode node)
    {
      TestAction assertion = null;
      if (node != null)
      {
        assertion = node.Tag as TestAction;
      }

      return assertion;
    }

    /// <summary>
    /// Yields null for any non-folder action, which is how AddAssertion decides between adding
    /// inside a node and adding next to it.
    /// </summary>
    private TestActionFolder GetAssertionFolder(RadTreeNode node)
    {
      TestActionFolder assertion = null;
      if (node != null)
      {
        assertion = node.Tag as TestActionFolder;
      }

      return assertion;
    }



    private void InitAssertionImages()
    {
      var icons = new List<Image>();
      icons.Add(
        ExplorerImageList.GetIcon(ExplorerIcons.Folder, false, true));
      icons.Add(
        ExplorerImageList.GetIcon(ExplorerIcons.UnknownSymbol, false, true));

      mView.SetAssertionImages(icons);
    }

    private void InitAssertionTypes()
    {
      // Types are registered in the helper's order, so each test's index is its position in
      // AvailableTestActions.
      foreach (var testType in TestActionControlHelper.AvailableTestActions)
      {
        AddAssertionType(testType.TestName, testType.GetType());
      }

      mView.SetAssertionTypes(mAssertionTypes);
    }

    private void InitSymbolImages()
    {
      var icons = new List<Image>();
      icons.Add(
        ExplorerImageList.GetIcon(ExplorerIcons.UnknownSymbol, false, true));
      icons.Add(
        ExplorerImageList.GetIcon(ExplorerIcons.MathSymbol, false, true));
      icons.Add(
        ExplorerImageList.GetIcon(ExplorerIcons.StringSymbol, false, true));

      mView.SetSymbolImages(icons);
    }

    /// <summary>
    /// No action is added when the symbol is not in the tag map or CreateDefaultAssertion has no
    /// rule for its cell type.
    /// </summary>
    internal void OnAddAssertion()
    {
      string symbol = GetSymbol(CurrentSymbolNode);
      if (symbol != null)
      {
        TestAction assertion = CreateDefaultAssertion(symbol);
        if (assertion != null)
        {
          AddAssertion(assertion);
        }
      }
    }

    /// <summary>
    /// Walks only top-level symbol nodes and their direct children, the two levels UpdateSymbolTree
    /// builds. After the first add the selection moves to the new action, which is not a folder.
    /// Each later add therefore goes to that action's parent, so all new actions land in the same
    /// folder.
    /// </summary>
    internal void OnAddSettings()
    {
      foreach (RadTreeNode symbolNode in Symbols)
      {
        TestAction assertion = CreateSettingAssertion(symbolNode);
        if (assertion != null)
        {
          AddAssertion(assertion);
        }

        // also check it's sub-nodes
        foreach (RadTreeNode childNode in symbolNode.Nodes)
        {
          assertion = CreateSettingAssertion(childNode);
          if (assertion != null)
          {
            AddAssertion(assertion);
          }
        }
      }

      // if folder is collapsed, expand it to show bunch of new validation test actions
      RadTreeNode folderNode = (GetAssertionFolder(CurrentAssertionNode) != null) ? CurrentAssertionNode : CurrentAssertionNode.Parent;
      // After adds, the selection is the last new action and its Parent is the folder; if nothing
      // was added and a folder was selected, that folder itself is used.
      if ((folderNode != null) && ( ! folderNode.Expanded ))
      {
        folderNode.Expand();
      }
    }

    /// <summary>
    /// Only editable cells, excluding graphic edit cells and buttons, get an IsEqual check; symbols
    /// that are missing or point elsewhere give null and are skipped.
    /// </summary>
    private TestAction CreateSettingAssertion(RadTreeNode node)
    {
      TestAction assertion = null;

      string symbol = GetSymbol(node);
      if (symbol != null)
      {
        SolmetorSymbolicTag tag = InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[symbol];
        if (tag != null)
        {
          SolmetorCell cell = InSight.Results.Cells[tag.Location];
          // add validation test actions for all "edit" settings...
          if ((cell != null) && 
              (cell.IsEditCell) && 
              (! (cell is SolmetorCellEditGraphic)) && 
              (! (cell is SolmetorCellButton)))
          {
            assertion = new IsEqual(
              symbol, 
              symbol,
              VisionValidationService);
          }
        }
      }
      return assertion;
    }

    internal void OnAddFolder()
    {
      TestAction folder = new TestActionFolder(Resources.Validation.NewFolder);
      AddAssertion(folder);
    }

    /// <summary>
    /// With a folder selected, the action is appended inside it. With any other action selected, it
    /// is appended at the end of that action's parent folder, not right after the action. With
    /// nothing selected the root is used. In every case the new node becomes the selection.
    /// </summary>
    private void AddAssertion(TestAction assertion)
    {
      if (CurrentAssertionNode == null)
      {
        CurrentAssertionNode = RootAssertionNode;
      }

      TestActionFolder parentAssertion = GetAssertionFolder(CurrentAssertionNode);
      if (parentAssertion != null)
      {
        parentAssertion.Add(assertion);

        RadTreeNode node = TreeNodeFactory.CreateTestActionNode(assertion);
        CurrentAssertionNode.Nodes.Add(node);
        CurrentAssertionNode = node;
      }
      else
      {
        // The model parent and the tree parent are looked up separately, so the model add and the
        // tree add each happen only when their own parent exists.
        parentAssertion = GetAssertion(CurrentAssertionNode).Parent;
        if (parentAssertion != null)
        {
          parentAssertion.Add(assertion);
        }

        RadTreeNode folderNode = CurrentAssertionNode.Parent;
        if (folderNode != null)
        {
          RadTreeNode node = TreeNodeFactory.CreateTestActionNode(assertion);
          folderNode.Nodes.Add(node);
          CurrentAssertionNode = node;
        }
      }
    }

    /// <summary>
    /// Removes the action from its model folder and its node from the tree; the root is protected
    /// by the same check that disables the delete command.
    /// </summary>
    internal void OnDelete()
    {
      if ((CurrentAssertionNode != null) && (CurrentAssertionNode != RootAssertionNode))
      {
        TestAction assertion = GetAssertion(CurrentAssertionNode);
        TestActionFolder folder = assertion.Parent;
        RadTreeNode parent = CurrentAssertionNode.Parent;

        if (folder != null)
        {
          folder.Remove(assertion);
        }

        if (parent != null)
        {
          parent.Nodes.Remove(CurrentAssertionNode);
        }
      }
    }

    internal void OnAssertionSelected(RadTreeNode selectedNode)
    {
      CurrentAssertionNode = selectedNode;
    }

    private void AddAssertionType(string text, Type type)
    {
      // Taking the count before Add makes the first type index 0, the second 1, and so on, keeping
      // both lookup tables aligned with mAssertionTypes.
      int index = mAssertionTypes.Count;
      mAssertionTypes.Add(text);
      mAssertionTypeLUT.Add(type, index);
      mAssertionIndexLUT.Add(index, type);
    }

    /// <summary>
    /// Picks a default check from the tag's cell. An editable cell or a string cell gives IsEqual.
    /// A float cell gives IsTrue or IsInRange. A missing symbol, a missing cell or any other cell
    /// type gives null.
    /// </summary>
    private TestAction CreateDefaultAssertion(string tag)
    {
      TestAction assertion = null;
      SolmetorSymbolicTag symbol = InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[tag];
      if (symbol != null)
      {
        SolmetorCell cell = InSight.Results.Cells[symbol.Location];
        if ((cell != null) && cell.IsEditCell)
        {
          assertion = new IsEqual(tag, 
            tag,
            VisionValidationService);
        }
        else if (cell is SolmetorCellString)
        {
          assertion = new IsEqual(tag, 
            tag,
            VisionValidationService);
        }
        else if (cell is SolmetorCellFloat)
        {
          SolmetorCellTag cellTag = InSight.GetInternalIsp().TagHandler.CellTags[cell.Location];
          if (cellTag != null)
          {
            float value = (cell as SolmetorCellFloat).Value;
            // A float shown with no decimals whose value is 0 or 1 is treated as a flag, so a
            // value of 1 gives IsTrue. A value of 5 with no decimals, or 0.5 with two decimals,
            // gives IsInRange.
            if (SolmetorCellFormat.FromTag(cellTag).DecimalPlaces == 0)
            {
              if ((value == 0) || (value == 1))
              {
                assertion = new IsTrue(tag, 
                  tag,
                  VisionValidationService);
              }
              else
              {
                assertion = new IsInRange(tag, 
                  tag,
                  VisionValidationService);
              }
            }
            else
            {
              assertion = new IsInRange(tag, 
                  tag,
                  VisionValidationService);
            }
          }
          else
          {
            // Without a cell tag the format cannot be read, so the float falls back to a range
            // check.
            assertion = new IsInRange(tag, 
                  tag,
                  VisionValidationService);
          }
        }
      }
      return assertion;
    }

    /// <summary>
    /// Groups symbols by the part before the first dot. "Pattern.Score" becomes a child "Score"
    /// under a top-level "Pattern" node, while a name without a dot is a top-level node only.
    /// Top-level nodes are found by a linear text search over the nodes built so far.
    /// </summary>
    private void UpdateSymbolTree()
    {
      var nodes = new List<RadTreeNode>();

      // populate tree with the symbols that have been defined by the InSight user...
      if (InSight != null)
      {
        foreach (SolmetorSymbolicTag symbol in InSight.GetInternalIsp().EvMessageHandler.TagMapCollection)
        {
          // we don't use the cell name, we always use the actual symbol
          string symbolText = symbol.Name;

          string nodeName = null;
          int index = symbolText.IndexOf('.');
          if (index != -1)
          {
            // Only the first dot splits, so "A.B.C" gives top-level "A" and child "B.C".
            nodeName = symbolText.Substring(index + 1);
            symbolText = symbolText.Substring(0, index);
          }

          RadTreeNode topLevelNode = null;
          foreach (RadTreeNode node in nodes)
          {
            if (node.Text.Equals(symbolText))
            {
              topLevelNode = node;
              break;
            }
          }
          if (topLevelNode == null)
          {
            topLevelNode = CreateSymbolNode(
              symbolText,
              (nodeName == null) ? symbol : null);
            nodes.Add(topLevelNode);
          }
          else if (nodeName == null)
          {
            topLevelNode.ImageIndex = GetSymbolImageIndex(symbol.Location);
            topLevelNode.Tag = symbol.Name;
          }

          if (nodeName != null)
          {
            RadTreeNode subNode = CreateSymbolNode(nodeName, symbol);
            topLevelNode.Nodes.Add(subNode);
          }
        }

        // sort nodes alphabetically
        SortDataNodes(nodes);
      }

      // Assigned even without a job, which hands the view an empty list.
      Symbols = nodes;
    }

    /// <summary>
    /// A null tag gives a prefix-only node with the generic icon and no Tag, so GetSymbol returns
    /// null for it.
    /// </summary>
    private RadTreeNode CreateSymbolNode(
      string text,
      SolmetorSymbolicTag tag)
    {
      var node = new RadTreeNode(text);

      if (tag != null)
      {
        // Add the appropriate data
        int iconIndex = GetSymbolImageIndex(tag.Location);
        node.ImageIndex = iconIndex;
        node.Tag = tag.Name;
      }
      else
      {
        // default icon
        node.ImageIndex = GenericSymbolIconIndex;
      }

      return node;
    }

    private int GetSymbolImageIndex(SolmetorCellLocation loc)
    {
      int iconIndex = GenericSymbolIconIndex;

      // Reads InSight.Results, so a job must be set before this is called.
      SolmetorCell cell = InSight.Results.Cells[loc];
      if (cell != null)
      {
        // Float and Integer share the math icon, String gets the string icon, and any other data
        // type or missing cell keeps the generic icon.
        switch (cell.DataType)
        {
          case SolmetorCellDataType.Float:
          case SolmetorCellDataType.Integer:
            iconIndex = MathSymbolIconIndex;
            break;

          case SolmetorCellDataType.String:
            iconIndex = StringSymbolIconIndex;
            break;
        }
      }

      return iconIndex;
    }

    /// <summary>
    /// Sorts a list of data nodes and then recursively sorts the items in each of the 
    /// node's child collections.
    /// </summary>
    /// <param name="list">The list of nodes to sort.</param>
    private void SortDataNodes(List<RadTreeNode> list)
    {
      // Orders by node text with string.CompareTo, which is culture-sensitive.
      var sorter = new TreeNodeSorter();
      list.Sort(sorter);

      foreach (RadTreeNode node in list)
      {
        if (node.Nodes.Count > 0)
        {
          // The children are copied out, sorted recursively, then the collection is cleared and
          // refilled from the sorted copy.
          var subList = new List<RadTreeNode>();
          foreach (RadTreeNode subNode in node.Nodes)
          {
            subList.Add(subNode);
          }

          SortDataNodes(subList);

          node.Nodes.Clear();
          node.Nodes.AddRange(subList.ToArray());
        }
      }
    }

    /// <summary>
    /// Populate the tree with the test actions
    /// </summary>
    private void UpdateAssertions()
    {
      // Only the first returned node is used as the root; further nodes are ignored.
      List<RadTreeNode> nodes = TreeNodeFactory.CreateTestActionNodes(ValidationInfo);
      RadTreeNode topNode = null;

      // there should be only 1 validation test action
      if (nodes.Count > 0)
      {
        topNode = nodes[0];
        topNode.Expand();
      }

      RootAssertionNode = topNode;
      // With no nodes both are set to null, which disables rename, delete, add and the type
      // selector.
      CurrentAssertionNode = topNode;
    }

    internal void OnRename(RadTreeNode node)
    {
      // Asks the view to start in-place editing only for non-root nodes whose Tag can carry a
      // name.
      if ((node != null) && (node != RootAssertionNode) && (node.Tag is ITelvarenValidationName))
      {
        mView.RenameAssertion();
      }
    }

    internal bool OnRename(RadTreeNode node, string newName)
    {
      // Returns true when the rename is rejected, telling the caller to reselect the node; an
      // empty name, the root or a Tag without ITelvarenValidationName is rejected.
      bool reselectNode = true;

      if ((!String.IsNullOrEmpty(newName)) && (node != null) && (node != RootAssertionNode))
      {
        ITelvarenValidationName renameObject = node.Tag as ITelvarenValidationName;
        if (renameObject != null)
        {
          renameObject.Name = newName;
          reselectNode = false;
        }
      }
      return reselectNode;
    }

    private class TreeNodeSorter : IComparer<RadTreeNode>
    {
      #region IComparer Members
      /// <summary>
      /// A null on either side counts as equal, so such nodes keep no defined order.
      /// </summary>
      public int Compare(RadTreeNode xnode, RadTreeNode ynode)
      {
        // more null checking than is probably necessary, just to be safe
        if ((xnode != null) && (ynode != null))
        {
          return xnode.Text.CompareTo(ynode.Text);
        }

        return 0;
      }

      #endregion
    }

    /// <summary>
    /// Only the view's reference to the tree is cleared; the controller's own fields keep their
    /// values.
    /// </summary>
    public void OnClosing()
    {
      mView.SetRootAssertionNode(null);
    }

    #endregion Methods 
  }
}
