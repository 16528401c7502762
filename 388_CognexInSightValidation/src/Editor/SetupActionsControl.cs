/*
 * A passive view that forwards button clicks, key presses, tree selections and in-place renames to
 * a SetupActionsController, which it creates in its constructor. The controller drives the view
 * back through the ISetupActionsControl members: it fills both trees and their image lists,
 * toggles the buttons, and swaps the edit panel. InSight and ValidationInfo are stored only in the
 * controller.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.JobValidation;
using Cognex.InSight.Controls.UI.Behavior;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Validation.Editor
{
  public partial class SetupActionsControl : UserControl, ISetupActionsControl, IHaveLayoutConstraints
  {
    #region Instance vars

    private readonly SetupActionsController mController;

    #endregion

    #region Constructor

    public SetupActionsControl()
    {
      // The designer controls are created first, so they already exist when the controller
      // receives this view.
      InitializeComponent();
      mController = new SetupActionsController(this);
    }

    #endregion

    public void OnClosing()
    {
      mController.OnClosing();
    }

    public SolmetorInSight InSight
    {
      get { return mController.InSight; }
      set { mController.InSight = value; }
    }

    public TelvarenValidationInfo ValidationInfo
    {
      get { return mController.ValidationInfo; }
      set { mController.ValidationInfo = value; }
    }

    #region GroupSymbols

    void ISetupActionsControl.SetSymbols(List<RadTreeNode> nodes)
    {
      // AddRange appends, and nothing here clears the symbol tree, so calling this twice
      // duplicates the symbols.
      treeSymbols.Nodes.AddRange(nodes.ToArray());
    }

    void ISetupActionsControl.SetSymbolImages(List<Image> images)
    {
      // Images are appended, so node image indexes refer to positions counted from the first image
      // ever added.
      imgSymbols.Images.AddRange(images.ToArray());
    }

    private void treeSymbols_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
    {
      mController.OnSymbolSelected(e.Node);
    }

    #endregion

    #region GroupSetupActions

    bool ISetupActionsControl.AddFolderEnabled
    {
      get { return btnAddFolder.Enabled; }
      set { btnAddFolder.Enabled = value; }
    }

    private void btnAddFolder_Click(object sender, System.EventArgs e)
    {
      mController.OnAddFolder();
    }

    bool ISetupActionsControl.AddSetupEnabled
    {
      get { return btnAddSetup.Enabled; }
      set { btnAddSetup.Enabled = value; }
    }

    private void btnAddSetup_Click(object sender, System.EventArgs e)
    {
      mController.OnAddSetup();
    }

    bool ISetupActionsControl.DeleteEnabled
    {
      get { return btnDelete.Enabled; }
      set { btnDelete.Enabled = value; }
    }

    private void btnDelete_Click(object sender, System.EventArgs e)
    {
      mController.OnDelete();
    }

    void ISetupActionsControl.SetSetupImages(List<Image> images)
    {
      imgSetups.Images.AddRange(images.ToArray());
    }

    void ISetupActionsControl.SetSetupNodes(List<RadTreeNode> nodes)
    {
      // Clearing first makes this a full replacement; a null list leaves the setup tree empty.
      treeSetups.Nodes.Clear();
      if (nodes != null)
      {
        treeSetups.Nodes.AddRange(nodes.ToArray());
      }
    }

    void ISetupActionsControl.SetCurrentSetup(RadTreeNode selectedNode)
    {
      treeSetups.SelectedNode = selectedNode;
    }

    private void treeSetups_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
    {
      mController.OnSetupSelected(e.Node);
    }

    private void treeSetups_ValueChanging(object sender, TreeNodeValueChangingEventArgs e)
    {
      // A null newName results when the edited value is not a string; the controller receives it
      // as is.
      var newName = e.NewValue as string;
      // The controller's result becomes Cancel, so true rejects the edit and the node keeps its
      // old text.
      e.Cancel = mController.OnRename(e.Node, newName);
    }

    private void treeSetups_KeyDown(object sender, KeyEventArgs e)
    {
      mController.OnKeyDown(e.KeyCode);
    }

    void ISetupActionsControl.SetSetupEditControl(Control control)
    {
      // Any previous editor is removed first, so the panel holds at most one control; passing null
      // just empties it.
      grpSetup.Controls.Clear();
      if (control != null)
      {
        control.Dock = DockStyle.Fill;
        grpSetup.Controls.Add(control);
      }
    }

    bool ISetupActionsControl.RenameEnabled
    {
      get { return btnRename.Enabled; }
      set { btnRename.Enabled = value; }
    }

    private void btnRename_Click(object sender, System.EventArgs e)
    {
      // This one-argument overload is separate from the edit-time call, and any value it returns
      // is ignored here.
      mController.OnRename(treeSetups.SelectedNode);
    }

    #endregion

    #region IHaveLayoutConstraints

    LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
    {
      return new LayoutConstraints
      {
        ButtonsShouldAutosize = true,
      };
    }
    #endregion

  }
}
