#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Cell;

#endregion Using directives

namespace Cognex.Explorer.InSight.JobView
{
  /// <summary>
  /// Implements the logic for the 
  /// Cognex.Explorer.InSight.JobView.ValidationControl and
  /// Cognex.Explorer.InSight.JobView.ValidationAssertionEditor classes.
  /// </summary>
	public class ValidationController
	{
    /// <summary>
    /// Initializes a new instance of the 
    /// Cognex.Explorer.InSight.JobView.ValidationController class.
    /// </summary>
    /// <param name="view">
    /// An implementation of the
    /// Cognex.Explorer.InSight.JobView.IValidationView interface.
    /// </param>
    public ValidationController(IValidationView view)
    {
      mView = view;
      // The list order fixes the combo index of each type: 0 In Range, 1 Is True, 2 Less Than, 3
      // Greater Than, 4 Is Match. The CurrentAssertion setter and both CreateAssertion overloads
      // depend on this order, so all of them must change together.
      List<string> types = new List<string>();
      types.Add("Is In Range");
      types.Add("Is True");
      types.Add("Is Less Than");
      types.Add("Is Greater Than");
      types.Add("Is Match");
      mView.SetAssertionTypes(types);
      mView.AssertionTypeIndex = 0;
      mView.RemoveImageEnabled = false;
      // Runs the setter so the type combo, the buttons and the edit control start disabled;
      // mValidationInfo is not yet set but is not read while the value is null.
      this.CurrentAssertion = null;
    }

    /// <summary>
    /// The SolmetorInSight instance used to get the cell types and create the
    /// most appropriate validation assertion for the selected cell.
    /// </summary>
    public SolmetorInSight InSight
    {
      get { return mInSight; }
      set 
      { 
        mInSight = value;
        // A null instance leaves the previous symbol tree in place.
        if (mInSight != null)
          UpdateSymbolTree();
      }
    }

    /// <summary>
    /// The folder to initialy browse for validation images.
    /// </summary>
    public string PlaybackFolder
    {
      get { return mPlaybackFolder; }
      set
      {
        mPlaybackFolder = value;
        // The path is stored even if the folder does not exist; the view is updated only for an
        // existing folder.
        if (Directory.Exists(value))
          mView.ImageFolderPath = mPlaybackFolder;
      }
    }

    /// <summary>
    /// The ValidationInfo object used to store all the validation information
    /// during the web editing session.
    /// </summary>
    public ValidationInfo ValidationInfo
    {
      get { return mValidationInfo; }
      set
      {
        mValidationInfo = value;
        // Passing -1 selects no row. Setting ValidationInfo to null would throw in GetFileNodes,
        // which does not check for null.
        mView.SetAssertions(GetAssertionsListItems(), -1);
        mView.SetImageFiles(GetFileNodes());
      }
    }

    #region Private methods

    /// <summary>
    /// Fills the cell / assertion tree view with cells from the InSight spreadsheet.
    /// </summary>
    private void UpdateSymbolTree()
    {
      List<TreeNode> nodeList = new List<TreeNode>();      
      // A tag name such as "Tool.Score" becomes the cell node "Tool" with the child "Score"; a
      // name with no dot becomes a top-level node with no children.
      SolmetorSymbolicTagCollection collection = mInSight.GetInternalIsp().EvMessageHandler.TagMapCollection;
      foreach (SolmetorSymbolicTag map in collection)
      {
        string cellName = map.Name;
        string subName = null;
        // Splits only at the first dot, so "A.B.C" gives cell "A" and child "B.C".
        int dotIndex = cellName.IndexOf('.');
        if (dotIndex != -1)
        {
          subName = cellName.Substring(dotIndex + 1);
          cellName = cellName.Substring(0, dotIndex);
        }        
        TreeNode existingNode = null;
        // Matching cell names are found by a linear search, so tags that share a prefix end up
        // under one node.
        foreach (TreeNode node in nodeList)
        {
          if (node.Text.Equals(cellName))
          {
            existingNode = node;
            break;
          }
        }
        if (existingNode == null)
        {
          existingNode = new TreeNode(cellName);
          nodeList.Add(existingNode);
        }
        // A name without a dot that matches an existing node adds nothing, so a cell never appears
        // twice.
        if (subName != null)
        {
          TreeNode subNode = new TreeNode(subName);
          existingNode.Nodes.Add(subNode);
        }
      }
      SortDataNodes(nodeList);
      mView.SetNodes(nodeList);
    }

    /// <summary>
    /// Sorts a list of tree nodes.
    /// </summary>
    /// <param name="list">List of tree nodes to sort.</param>
    private void SortDataNodes(List<TreeNode> list)
    {
      // Ordinal-culture string comparison through TreeNodeSorter, applied again at each level
      // below.
      TreeNodeSorter sorter = new TreeNodeSorter();
      list.Sort(sorter);
      foreach (TreeNode node in list)
      {
        if (node.Nodes.Count > 0)
        {
          List<TreeNode> subList = new List<TreeNode>();
          foreach (TreeNode subNode in node.Nodes)
          {
            subList.Add(subNode);
          }
          SortDataNodes(subList);
          // A TreeNodeCollection cannot be sorted in place, so the children are copied out,
          // sorted, and added back.
          node.Nodes.Clear();
          node.Nodes.AddRange(subList.ToArray());
        }
      }
    }

    /// <summary>
    /// Gets the list of TreeNodes that represent image file results.
    /// </summary>
    /// <returns>The list of TreeNodes that represent image file results.</returns>
    private List<TreeNode> GetFileNodes()
    {
      List<TreeNode> nodeList = new List<TreeNode>();
      foreach (ValidationImageResults result in this.ValidationInfo.ImageResults)
      {
        string fileName = Path.GetFileName(result.FileName);
        TreeNode fileNode = new TreeNode(fileName);
        fileNode.ToolTipText = result.FileName;
        // A file with no assertions keeps allChecked true and stays checked with icon 0.
        bool allChecked = true;
        int maxImage = 0;
        foreach (ValidationAssertion assertion in this.ValidationInfo.Assertions)
        {
          TreeNode assertionNode = new TreeNode(assertion.Name);
          ValidationAssertionResult assertionResult = result.FindAssertionResult(assertion.Name);
          if (assertionResult != null)
          {
            assertionNode.Checked = true;
            // Icon 0 is unset, 1 is expected pass, 2 is expected fail. The file icon takes the
            // highest child value, so one expected fail shows a fail icon on the file.
            assertionNode.ImageIndex = (assertionResult.Result) ? 1 : 2;
            assertionNode.SelectedImageIndex = assertionNode.ImageIndex;
          }
          else
          {
            assertionNode.ImageIndex = 0;
            assertionNode.SelectedImageIndex = assertionNode.ImageIndex;
            assertionNode.Checked = false;
            allChecked = false;
          }
          if (assertionNode.ImageIndex > maxImage)
            maxImage = assertionNode.ImageIndex;
          fileNode.Nodes.Add(assertionNode);
        }
        fileNode.ImageIndex = maxImage;
        fileNode.SelectedImageIndex = fileNode.ImageIndex;
        fileNode.Checked = allChecked;
        nodeList.Add(fileNode);
      }
      return nodeList;
    }

    /// <summary>
    /// Gets the list of ListViewItems that represent the assertions.
    /// </summary>
    /// <returns>The list of ListViewItems that represent the assertions.</returns>
    private List<ListViewItem> GetAssertionsListItems()
    {
      List<ListViewItem> list = new List<ListViewItem>();
      if (this.ValidationInfo != null)
      {
        foreach (ValidationAssertion assertion in this.ValidationInfo.Assertions)
        {
          ListViewItem item = new ListViewItem(assertion.Name);
          ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
          subItem.Text = assertion.ToString();
          item.SubItems.Add(subItem);
          list.Add(item);
        }
      }
      return list;
    }

    /// <summary>
    /// Gets the list of ListViewItems to display in the checked list box
    /// when an image file is selected.
    /// </summary>
    /// <param name="imageFileName">The file name of the selected image.</param>
    /// <returns>The list of ListViewItems for the assertions of the image.</returns>
    private List<ListViewItem> GetImageAssertionListItems(string imageFileName)
    {
      List<ListViewItem> list = new List<ListViewItem>();
      if (this.ValidationInfo != null)
      {
        ValidationImageResults images = this.ValidationInfo.FindImage(imageFileName);
        if (images != null)
        {
          foreach (ValidationAssertion assertion in this.ValidationInfo.Assertions)
          {
            ListViewItem item = new ListViewItem(assertion.Name);
            ListViewItem.ListViewSubItem expected = new ListViewItem.ListViewSubItem();
            ListViewItem.ListViewSubItem result = new ListViewItem.ListViewSubItem();
            // The text is the same fixed "False"/"Pass" for every assertion and does not come from
            // the image's results.
            string expectedString = "False";
            string resultString = "Pass";
            expected.Text = expectedString;
            result.Text = resultString;
            item.SubItems.Add(expected);
            item.SubItems.Add(result);
            list.Add(item);
          }
        }
      }
      return list;
    }

    /// <summary>
    /// Helper method for when the mouse enters the tree view on the Assertions
    /// tab page.  Just deselects the list box since the tree view and list
    /// box are mutually exclusive in that if one item in one is selected the
    /// other is deselected.
    /// </summary>
    public void OnTreeViewEnter()
    {
      // Clearing the list selection also clears CurrentAssertion, which disables the type, add and
      // delete controls.
      mView.ClearAssertionListSelection();
      this.CurrentAssertion = null;
    }

    /// <summary>
    /// Helper method for when the mouse enters the list box on the Assertions
    /// tab page.  Just deselects the tree view since the tree view and list
    /// box are mutually exclusive in that if one item in one is selected the
    /// other is deselected.
    /// </summary>
    public void OnAssertionListEnter()
    {
      mView.ClearTreeViewSelection();
    }

    /// <summary>
    /// Used to track the current validation assertion displayed in the
    /// assertion editor.  When the current assertion is set it also
    /// updates the assertion type drop-down list and the assertion edit
    /// control.
    /// </summary>
    private ValidationAssertion CurrentAssertion
    {
      get { return mCurrentAssertion; }
      set
      {
        // The handler is removed from the old assertion before the swap, so an assertion that is
        // no longer shown no longer updates the list.
        if (mCurrentAssertion != null)
        {
          mCurrentAssertion.Changed -= new EventHandler(mCurrentAssertion_Changed);
        }
        mCurrentAssertion = value;
        
        Control editCtl = null;
        int typeIndex = 0;
        if (mCurrentAssertion != null)
        {
          // GetEditControl uses the InSight instance, so a live assertion needs InSight to be set.
          editCtl = mCurrentAssertion.GetEditControl(this.InSight);
          mCurrentAssertion.Changed += new EventHandler(mCurrentAssertion_Changed);          
          // These checks must follow the combo order set in the constructor; an unknown subclass
          // falls back to index 0.
          if (mCurrentAssertion is ValidationAssertionInRange)
          {
            typeIndex = 0;
          }
          else if (mCurrentAssertion is ValidationAssertionIsTrue)
          {
            typeIndex = 1;
          }
          else if (mCurrentAssertion is ValidationAssertionLessThan)
          {
            typeIndex = 2;
          }
          else if (mCurrentAssertion is ValidationAssertionGreaterThan)
          {
            typeIndex = 3;
          }
          else if (mCurrentAssertion is ValidationAssertionIsMatch)
          {
            typeIndex = 4;
          }
          mView.AssertionTypeIndex = typeIndex;
        }
        mView.AssertionTypeEnabled = (mCurrentAssertion != null);
        // Reads mValidationInfo, so any non-null assertion needs ValidationInfo to be set first.
        // Add is offered only for an assertion that is not yet in the list, and Delete only for
        // one that is.
        mView.AddAssertionEnabled = ((mCurrentAssertion != null) && !mValidationInfo.Assertions.Contains(mCurrentAssertion));
        mView.DeleteAssertionEnabled = ((mCurrentAssertion != null) && mValidationInfo.Assertions.Contains(mCurrentAssertion));
        mView.SetAssertionEditControl(editCtl);
      }
    }

    /// <summary>
    /// Because the validation assertions raise the Changed event on their
    /// own, and the assertion rules UI can be changed from other locations
    /// than those currently defined here, we need to handle updating the UI
    /// from here as well.
    /// </summary>
    /// <param name="sender">The current assertion.</param>
    /// <param name="e">Event arguments (EventArgs.Empty).</param>
    private void mCurrentAssertion_Changed(object sender, EventArgs e)
    {
      // Only the list text is refreshed; the name is the key, so assertion names should be unique.
      ValidationAssertion assertion = sender as ValidationAssertion;
      if (assertion != null)
      {
        mView.UpdateAssertionListItem(assertion.Name, assertion.ToString());
      }
    }

    /// <summary>
    /// Sets the CurrentAssertion property when the user clicks on an item
    /// in the list box on the Assertion tab page.
    /// </summary>
    /// <param name="name">The name of the item selected in the list box.</param>
    public void OnAssertionSelected(string name)
    {
      if (string.IsNullOrEmpty(name))
        this.CurrentAssertion = null;
      else
      {
        // FindAssertion may return nothing for an unknown name, which the setter treats as no
        // selection.
        this.CurrentAssertion = this.ValidationInfo.FindAssertion(name);
      }
    }

    /// <summary>
    /// Changes the assertion type for the currently displayed assertion based
    /// on the index returned from the combobox.  The DataTagName and the Name
    /// properties are retained.  Everything else is reset.
    /// </summary>
    /// <param name="index">The index of the assertion type selected in the combobox.</param>
    public void OnAssertionTypeChanged(int index)
    {
      if (this.CurrentAssertion != null)
      {
        string name = this.CurrentAssertion.Name;
        string tag = this.CurrentAssertion.Tag;
        // The position is read before replacing, so the new assertion takes the old one's place
        // and the list order stays the same. Condition values are not carried over.
        int pos = mValidationInfo.Assertions.IndexOf(this.CurrentAssertion);
        ValidationAssertion editAssertion = CreateAssertion(index, tag);
        
        if (editAssertion != null)
        {
          editAssertion.Name = name;
          
          // An assertion that was never added (pos -1) is just swapped in the editor and not put
          // in the list.
          if (pos != -1)
          {
            mValidationInfo.Assertions.RemoveAt(pos);
            mValidationInfo.Assertions.Insert(pos, editAssertion);
            mView.UpdateAssertionListItem(editAssertion.Name, editAssertion.ToString());
          }
        }                
        // An out-of-range index makes CreateAssertion return null, which clears the editor.
        this.CurrentAssertion = editAssertion;
      }
    }

    /// <summary>
    /// When a leaf node in the tree is selected, we create the most appropriate
    /// assertion type for the cell / field type of the cell.
    /// </summary>
    /// <param name="node">The TreeNode that was clicked.</param>
    public void OnSymbolNodeSelected(TreeNode node)
    {
      ValidationAssertion newAssertion = null;
      // Only leaf nodes make an assertion; choosing a cell that has children clears the editor.
      if (node.Nodes.Count == 0)
      {
        // FullPath uses the tree's PathSeparator; with the default backslash it will not match the
        // dotted tag names, so the map lookup can fail and fall back to In Range.
        string tag = node.FullPath;
        newAssertion = CreateAssertion(tag);
      }
      this.CurrentAssertion = newAssertion;
    }

    /// <summary>
    /// Returns the most appropriate assertion type for the cell in the
    /// InSight spreadsheet that was selected in the cell tree.
    /// </summary>
    /// <param name="tag">The InSight data tag name for the cell to create a validation assertion for.</param>
    /// <returns>A validation assertion of the most appropriate type for the cell.</returns>
    private ValidationAssertion CreateAssertion(string tag)
    {
      int typeIndex = 0;
      SolmetorSymbolicTag map = this.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[tag];      
      if (map != null)
      {
        SolmetorCell cell = this.InSight.Results.Cells[map.Location];
        // Strings default to Is Match (index 4), check boxes to Is True, and anything else to
        // In Range.
        if (cell is SolmetorCellString || cell is SolmetorCellEditString)
        {
          typeIndex = 4;
        }
        else if (cell is SolmetorCellCheckBox)
        {
          typeIndex = 1;
        }
        else if (cell is SolmetorCellFloat)
        {
          SolmetorCellTag cellTag = this.InSight.GetInternalIsp().TagHandler.CellTags[cell.Location];
          if (cellTag != null)
          {
            SolmetorCellFloat floatCellResult = (SolmetorCellFloat)cell;
            float floatValue = floatCellResult.Value;
            SolmetorCellFormat format = SolmetorCellFormat.FromTag(cellTag);
            // A float with no decimals whose current value is 0 or 1 is treated as a boolean. A
            // whole-number count that now happens to read 1 also becomes Is True.
            if (format.DecimalPlaces == 0)
            {
              if ((floatValue == 0.0F) || (floatValue == 1.0F))
              {
                typeIndex = 1;
              }              
            }
          }
        }
      }
      return CreateAssertion(typeIndex, tag);
    }

    /// <summary>
    /// Creates a new validation assertion from the assertion type combobox index.
    /// </summary>
    /// <param name="index">The assertion type combobox index.</param>
    /// <param name="tag">The data tag name for the assertion.</param>
    /// <returns>The new validation assertion.</returns>
    private ValidationAssertion CreateAssertion(int index, string tag)
    {
      ValidationAssertion assertion = null;
      switch (index)
      {
        case 0:
          assertion = new ValidationAssertionInRange();
          break;
        case 1:
          assertion = new ValidationAssertionIsTrue();
          break;
        case 2:
          assertion = new ValidationAssertionLessThan();
          break;
        case 3:
          assertion = new ValidationAssertionGreaterThan();
          break;
        case 4:
          assertion = new ValidationAssertionIsMatch();
          break;
      }

      if (assertion != null)
      {
        assertion.Tag = tag;
      }
      return assertion;
    }

    /// <summary>
    /// Adds the current validation assertion to the assertion list in
    /// the Assertions tab page.
    /// </summary>
    public void OnAssertionAdd()
    {
      if (this.CurrentAssertion != null)
      {
        mValidationInfo.Assertions.Add(this.CurrentAssertion);
        // The new assertion is selected and its name opened for editing at the last index; the
        // file tree is rebuilt so each image gets an unset node for it.
        mView.DeleteAssertionEnabled = ((this.CurrentAssertion != null) && mValidationInfo.Assertions.Contains(this.CurrentAssertion));
        mView.SetAssertions(GetAssertionsListItems(), mValidationInfo.Assertions.Count - 1);
        mView.EditAssertionName(mValidationInfo.Assertions.Count - 1);
        mView.SetImageFiles(GetFileNodes());
      }
    }

    /// <summary>
    /// Deletes the current validation assertion from the assertion list.
    /// </summary>
    public void OnAssertionDelete()
    {
      if (this.CurrentAssertion != null)
      {
        // The index is read before deleting so the same row, or the one above it after deleting
        // the last row, stays selected.
        int index = mValidationInfo.Assertions.IndexOf(this.CurrentAssertion);        
        this.ValidationInfo.DeleteAssertion(this.CurrentAssertion.Name);        
        // Deleting the last row moves the selection up one; for 3 assertions with index 2, it
        // becomes 1. An empty list gives -1 and clears the editor.
        if (index >= mValidationInfo.Assertions.Count)
        {
          index--;
          if (index < 0)
            this.CurrentAssertion = null;
        }
        mView.SetAssertions(GetAssertionsListItems(), index);
        mView.SetImageFiles(GetFileNodes());
      }
    }

    /// <summary>
    /// Changes the name of an assertion in the validation info object.
    /// </summary>
    /// <param name="oldName">The old name of the assertion.</param>
    /// <param name="newName">The new name of the assertion.</param>
    public void OnAssertionRename(string oldName, string newName)
    {
      // Expected results are keyed by assertion name, so the file tree is rebuilt to show the new
      // name.
      this.ValidationInfo.RenameAssertion(oldName, newName);
      mView.SetImageFiles(GetFileNodes());
    }

    /// <summary>
    /// Sets or clears a checked assertion result for the associated image.
    /// </summary>
    /// <param name="node">The TreeNode associated with the image or assertion that was clicked.</param>
    public void OnResultsNodeCheckChanged(TreeNode node)
    {
      // The flag blocks the re-entrant events that setting Checked raises in code, so only user
      // clicks change the stored results.
      if (mUpdateResultsNodes)
      {
        if (node.Level == 0)
        {
          // Checking a file node sets every child the same way, and the events this raises are
          // ignored while the flag is off.
          mUpdateResultsNodes = false;
          foreach (TreeNode subNode in node.Nodes)
          {
            if (subNode.Checked != node.Checked)
              subNode.Checked = node.Checked;
            AssertionNodeChecked(subNode);
          }
          mUpdateResultsNodes = true;
          UpdateParentNode(node);
        }
        else
        {
          AssertionNodeChecked(node);
          UpdateParentNode(node.Parent);
        }
      }
    }

    /// <summary>
    /// Updates the validation image with the assertion result in the tree view.
    /// </summary>
    /// <param name="assertionNode">The tree node with the assertion name and result.</param>
    private void AssertionNodeChecked(TreeNode assertionNode)
    {
      // The file node's tooltip holds the full path, which is the key used in ValidationInfo.
      string imageFileName = assertionNode.Parent.ToolTipText;
      ValidationImageResults image = mValidationInfo.FindImage(imageFileName);
      if (image != null)
      {
        ValidationAssertionResult foundResult = image.FindAssertionResult(assertionNode.Text);
        if ((foundResult != null) && (!assertionNode.Checked))
        {
          image.ExpectedResults.Remove(foundResult);
          assertionNode.ImageIndex = 0;
        }
        else if ((foundResult == null) && assertionNode.Checked)
        {
          // A newly checked assertion starts as an expected pass; a double click switches it to
          // fail.
          foundResult = new ValidationAssertionResult(assertionNode.Text, true);
          image.ExpectedResults.Add(foundResult);
          assertionNode.ImageIndex = 1;
        }
        assertionNode.SelectedImageIndex = assertionNode.ImageIndex;
      }
    }

    /// <summary>
    /// Toggles the expected result for the associated validation assertion result
    /// between pass and fail.
    /// </summary>
    /// <param name="node">The TreeNode that raised the DoubleClick event to check the level to make sure it is an assertion.</param>
    public void OnResultsNodeDoubleClick(TreeNode node)
    {
      // Only assertion nodes toggle; an unchecked assertion has no result and is left alone.
      if (node.Level == 1)
      {
        string imageFileName = node.Parent.ToolTipText;
        ValidationImageResults image = mValidationInfo.FindImage(imageFileName);
        if (image != null)
        {
          ValidationAssertionResult foundResult = image.FindAssertionResult(node.Text);
          if (foundResult != null)
          {
            foundResult.Result = !foundResult.Result;
            node.ImageIndex = (foundResult.Result) ? 1 : 2;
            node.SelectedImageIndex = node.ImageIndex;
            UpdateParentNode(node.Parent);
          }
        }
      }
    }

    /// <summary>
    /// Updates the checked status and the image index of a parent node
    /// from the child nodes.
    /// </summary>
    /// <param name="parent">The parent tree node.</param>
    private void UpdateParentNode(TreeNode parent)
    {
      int checkedCount = 0;
      int maxImageIndex = 0;
      foreach (TreeNode node in parent.Nodes)
      {
        if (node.Checked)
          checkedCount++;
        if (node.ImageIndex > maxImageIndex)
          maxImageIndex = node.ImageIndex;
      }
      parent.ImageIndex = maxImageIndex;
      parent.SelectedImageIndex = parent.ImageIndex;
      // A file with no assertions is shown unchecked here, although GetFileNodes shows the same
      // file as checked.
      bool parentChecked = ((checkedCount == parent.Nodes.Count) && (parent.Nodes.Count > 0));
      if (parentChecked != parent.Checked)
      {
        // The change to parent.Checked is made with the flag off so it does not set every child in
        // turn.
        mUpdateResultsNodes = false;
        parent.Checked = parentChecked;
        mUpdateResultsNodes = true;
      }
    }

    /// <summary>
    /// Browses to a directory that contains image files to use for validation.
    /// </summary>
    public  void OnBrowseForImages()
    {
      FolderBrowserDialog dlg = new FolderBrowserDialog();
      dlg.SelectedPath = mView.ImageFolderPath;
      // The dialog result is ignored; Cancel returns the path that was already there, so the
      // folder stays the same.
      dlg.ShowDialog();
      mView.ImageFolderPath = dlg.SelectedPath;
    }

    /// <summary>
    /// Loads the image file names from the path indicated in the ImageFolderPath
    /// property into the ValidationInfo object if they have not been loaded
    /// already.
    /// </summary>
    public  void OnAddImages()
    {
      bool added = false;
      // Throws if the folder path is empty or missing. Only the top folder is read.
      string[] fileNames = Directory.GetFiles(mView.ImageFolderPath);
      for (int ii = 0; ii < fileNames.Length; ii++)
      {
        string cFileName = fileNames[ii];
        string cFileNameLower = fileNames[ii].ToLower();
        // Only .bmp and .jpg are accepted, in any case; files already added are skipped by full
        // path, so adding twice does not create duplicates.
        if (((cFileNameLower.EndsWith(".bmp")) || (cFileNameLower.EndsWith(".jpg"))))
        {
          ValidationImageResults fileResult = mValidationInfo.FindImage(cFileName);
          if (fileResult == null)
          {
            mValidationInfo.AddImage(cFileName, true);
            added = true;
          }
        }        
      }
      if (added)
      {
        mView.SetImageFiles(GetFileNodes());
      }
    }

    /// <summary>
    /// Called when a image file is selected in the tree view.
    /// </summary>
    /// <param name="node">The TreeNode that was selected in the image file tree view.</param>
    public void OnResultsNodeSelected(TreeNode node)
    {      
      // Clicking an assertion node acts on its image file.
      if (node.Level == 1)
        node = node.Parent;
      string imageFileName = node.ToolTipText;
      // A missing file is skipped without a message, but Remove is still enabled.
      if (System.IO.File.Exists(imageFileName))
        mInSight.GetInternalIsp().SendLoadBuf(imageFileName);
      mView.RemoveImageEnabled = true;
    }

    /// <summary>
    /// Removes a validation image from the ValidationInfo.
    /// </summary>
    /// <param name="node">The TreeNode representing the image results.</param>
    public void OnRemoveImage(TreeNode node)
    {
      if (node != null)
      {
        if (node.Level == 1)
          node = node.Parent;
        string imageFileName = node.ToolTipText;
        mValidationInfo.RemoveImage(imageFileName);
        mView.RemoveImageEnabled = false;
        mView.SetImageFiles(GetFileNodes());
      }
    }

    #endregion

    #region Private Members

    #region Private TreeNodeSorter class

    /// <summary>
    /// Sorter for tree nodes.
    /// </summary>
    private class TreeNodeSorter : IComparer<TreeNode>
    {
      public int Compare(TreeNode xnode, TreeNode ynode)
      {
        if (xnode != null && ynode != null)
        {
          // Null nodes compare as equal to everything, which is not a consistent ordering; the
          // lists built here never contain nulls.
          return xnode.Text.CompareTo(ynode.Text);
        }
        return 0;
      }
    }
    #endregion
    #endregion
    private IValidationView mView;
    private SolmetorInSight mInSight;
    private string mPlaybackFolder;
    private ValidationInfo mValidationInfo;
    private ValidationAssertion mCurrentAssertion;
    private bool mUpdateResultsNodes = true;
  }
}
