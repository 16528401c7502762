/*
 * Shows tool setup directions while an Easy Builder step is added or edited, with an optional
 * source-image picker and up to two setup option drop-downs. Assigning EZSystem binds the
 * display's accept and cancel edit actions to the OK and Cancel buttons. Assigning ToolManager
 * fills the directions label, the image combo and the option combos from the manager, then
 * subscribes to its events. Selections flow back: the image combo updates the manager's
 * SourceImageCellLocation and the chosen tool's ShowImage, and each option combo writes into the
 * option held in its Tag. UpdateImageCombo reads images from the system, so the system is expected
 * to be assigned before the tool manager.
 */
namespace Cognex.InSight.EZBuilderView.ContextPane
{
  using Cognex.InSight.Controls.Display.EZBuilder;
  using System;
  using System.ComponentModel;
  using System.Linq;
  using System.Windows.Forms;

  using Telerik.WinControls.UI.Data;
  using Cognex.InSight.Controls.UI;
  using Cognex.Explorer.InSight.EZBuilderView.Internal;
  using Controls = Cognex.InSight.Controls;
  using Strings = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings;

  /// <summary>
  /// A control that is shown to provide tool setup information during Easy Builder
  /// step adding, and step editing.
  /// </summary>
  public class ToolDirectionsControl : UserControl, IAddEditToolControl, Cognex.InSight.Controls.UI.Behavior.IHaveLayoutConstraints
  {
    /// <summary>
    /// Source of the display and of the image list; assigned through EZSystem.
    /// </summary>
    private EasyBuilderSystem mEasyBuilderSystem;
    private Controls.Display.SolmetorInSightDisplay mDisplay;
    private IEasyBuilderToolMgr mToolManager;
    // track updates to setup options, so we only push changes during edit,
    // and not during initialization.
    private bool mInitializingSetupOptions;
    /// <summary>
    /// Tool whose ShowImage was last set from the image combo, kept so it can be reset to Invalid
    /// when another image is picked.
    /// </summary>
    private EasyBuilderTool mAddToolImageSourceTool;

    // Default constructor.
    public ToolDirectionsControl()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Gets the controlling InSight's <see cref="EasyBuilderSystem"/> object.
    /// </summary>
    EasyBuilderSystem IAddEditToolControl.EZSystem
    {
      get
      {
        return this.mEasyBuilderSystem;
      }
      // The old display is released before the field changes, so its actions are unbound from the
      // buttons before the new system's display is bound.
      set
      {
        // Clear the display bound for the previous ez builder system.
        if (this.mEasyBuilderSystem != null && this.mEasyBuilderSystem.Display != null)
        {
          // Setting Display to null makes its setter call UnbindAll on the action list.
          this.Display = null;
        }

        this.mEasyBuilderSystem = value;

        // Update the display to reflect the ez builder system's display.
        if (this.mEasyBuilderSystem != null)
        {
          this.Display = this.mEasyBuilderSystem.Display;
        }
      }
    }

    /// <summary>
    /// Gets the controlling InSight's <see cref="Controls.Display.SolmetorInSightDisplay"/> canvas control.
    /// </summary>
    private Controls.Display.SolmetorInSightDisplay Display
    {
      get
      {
        return this.mDisplay;
      }
      set
      {
        // Unbinding first keeps the buttons from staying bound to the previous display's edit
        // actions.
        if (this.mDisplay != null)
        {
          this.mActionObjectList.UnbindAll();
        }

        this.mDisplay = value;

        if (this.mDisplay != null)
        {
          // The actions are read from mEasyBuilderSystem.Display rather than from value; when set
          // through EZSystem these are the same object.
          this.mActionObjectList.Bind(this.mEasyBuilderSystem.Display.Edit.AcceptChanges, new Controls.UIAction(this.btnOK));
          this.mActionObjectList.Bind(this.mEasyBuilderSystem.Display.Edit.CancelChanges, new Controls.UIAction(this.btnCancel));
        }
      }
    }

    /// <summary>
    /// Gets the <see cref="IEasyBuilderToolMgr"/> object being controlled.
    /// </summary>
    IEasyBuilderToolMgr IAddEditToolControl.ToolManager
    {
      get
      {
        return this.mToolManager;
      }
      // Events are unhooked from the old manager first, so a finished manager can no longer change
      // the label.
      set
      {
        // unhook previous.
        if (this.mToolManager != null)
        {
          this.mToolManager.EditComplete -= this.mToolManager_EditComplete;
          this.mToolManager.InstructionsChanged -= this.mToolManager_InstructionsChanged;
        }

        this.mToolManager = value;

        if (this.mToolManager != null)
        {
          this.lblDirections.Text = this.mToolManager.Instructions;
          this.btnOK.Visible = this.mToolManager.ShowOkButton;

          // mToolManager is already assigned here, so a selection event raised while the image
          // combo is filled reaches the new manager.
          UpdateImageCombo(this.mToolManager);
          UpdateSetupOptionControls(this.mToolManager);

          // hook new events
          this.mToolManager.EditComplete += this.mToolManager_EditComplete;
          this.mToolManager.InstructionsChanged += this.mToolManager_InstructionsChanged;
        }
      }
    }

    #region Event handlers
    /// <summary>
    /// Releasing the manager through its own setter unhooks both events; the controls keep their
    /// last contents.
    /// </summary>
    private void mToolManager_EditComplete(object sender, EventArgs e)
    {
      ((IAddEditToolControl)this).ToolManager = null;
    }

    private void mToolManager_InstructionsChanged(object sender, EventArgs e)
    {
      var mgr = sender as IEasyBuilderToolMgr;
      // Reads the text from the sender, which is expected to be the manager that raised the event.
      this.lblDirections.Text = mgr.Instructions;
    }
    #endregion

    private void UpdateImageCombo(IEasyBuilderToolMgr mgr)
    {
      var images = this.mEasyBuilderSystem.GetAvailableImages();

      // The picker appears only with more than one image and a tool that takes image input; with a
      // single image it stays hidden and the source cell is reset.
      if (images.Length > 1 && mgr.SupportsImageInput)
      {
        // One quirk we need to work around is the fact that the combo box
        // does not respect its SelectionChanged event 'suspended' flag.
        // Clearing the combo will raise the event when the selected item
        // is removed.  to avoid changing internal state when we update, we
        // have to clear the items directly instead of just setting the 'SuspendSelectionEvents'.

        this.cboAddToolImage.Items.SafeClear();
        this.cboAddToolImage.Items.AddRange(
          images.Select(i => new Telerik.WinControls.UI.RadListDataItem(i.ToString(), i)).ToArray());
        this.cboAddToolImage.SelectedIndex = 0;
        this.cboAddToolImage.Visible = true;
        this.labelAddToolImage.Visible = true;
        this.labelAddToolImage.Text = Strings.ToolImage();
      }
      else
      {
        this.cboAddToolImage.Visible = false;
        this.labelAddToolImage.Visible = false;
        // Uses default(SolmetorCellLocation), not SolmetorCellLocation.Invalid, which is what
        // ShowImage is cleared to.
        mgr.SourceImageCellLocation = default(SolmetorCellLocation);
      }
    }

    private void UpdateSetupOptionControls(IEasyBuilderToolMgr mgr)
    {
      var options = mgr.SetupOptions;

      this.mInitializingSetupOptions = true;
      // Table rows 2 and 3 each hold an option label in column 0 and its drop-down in column 1, so
      // only the first two options are shown. For example, with a one-element array, row 2 shows
      // options[0] and row 3 is hidden; a null array hides both rows.
      for (int i = 0; i < 2; ++i)
      {
        var label = this.tableDirections.GetControlFromPosition(0, 2 + i);
        var combo = this.tableDirections.GetControlFromPosition(1, 2 + i);

        if (options != null && i < options.Length)
        {
          this.UpdateSetupOptionControls(options[i], label, combo);
        }
        else
        {
          this.UpdateSetupOptionControls(null, label, combo);
        }
      }
      // The inner overload also clears the flag when it finishes, so this outer set and clear only
      // brackets the loop.
      this.mInitializingSetupOptions = false;
    }

    private void UpdateSetupOptionControls(IEasyBuilderToolSetupOption option, Control label, Control combo)
    {
      // ignore selection events while updating (emptying combo will raise them).
      this.mInitializingSetupOptions = true;
      try
      {
        // If the cell does not hold a DropDownList, the cast throws and the catch hides both
        // controls.
        var dropdown = (DropDownList)combo;
        dropdown.Items.SafeClear();

        if (option != null)
        {
          label.Text = option.Label;
          dropdown.Items.AddRange(option.Values.Select(v => new Telerik.WinControls.UI.RadListDataItem(v.ToString(), v)).ToArray());
          // This runs while the flag is true, so the option is not written back its own current
          // value.
          dropdown.SelectedValue = option.SelectedValue;
          // SetupOption_SelectionChanged reads the Tag to find which option the combo edits.
          dropdown.Tag = option;
          dropdown.Visible = true;
          label.Visible = true;
        }
        else
        {
          label.Visible = false;
          dropdown.Visible = false;
        }
      }
      catch
      {
        // in case of failure, make sure the controls are hidden.
        if (label != null)
        {
          label.Visible = false;
        }
        if (combo != null)
        {
          combo.Visible = false;
        }
      }

      this.mInitializingSetupOptions = false;
    }

    void IAddEditToolControl.ShowDirections()
    {
      this.Visible = true;
    }

    void IAddEditToolControl.HideDirections()
    {
      this.Visible = false;
    }

    #region UI Events
    /// <summary>
    /// Shared by both option combos; changes made while the combos are refilled are ignored.
    /// </summary>
    private void SetupOption_SelectionChanged(object sender, PositionChangedEventArgs e)
    {
      if (this.mInitializingSetupOptions)
      {
        return;
      }

      var combo = sender as DropDownList;
      if (combo == null)
      {
        return;
      }

      var setupOption = combo.Tag as IEasyBuilderToolSetupOption;
      if (setupOption == null)
      {
        return;
      }

      setupOption.SelectedValue = combo.SelectedValue;
    }

    private void cboAddToolImage_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
    {
      // Items were added with the image as their value, so this is null when nothing is selected,
      // such as while the combo is cleared.
      var ii = this.cboAddToolImage.SelectedValue as ImageItem;
      if (ii == null)
      {
        return;
      }

      // make sure to clear the 'Show Image' state of the last image source.
      if (this.mAddToolImageSourceTool != null)
      {
        // The previous source tool stops showing its image before a new one is chosen.
        this.mAddToolImageSourceTool.ShowImage = SolmetorCellLocation.Invalid;
      }

      // update internal state to track our selected source image handler.
      this.mAddToolImageSourceTool = mEasyBuilderSystem.FindTool(ii.CellLocation);

      // set 'Show Image' property for image navigation, and update results.
      if (this.mAddToolImageSourceTool != null)
      {
        this.mAddToolImageSourceTool.ShowImage = ii.CellLocation;
        // Results are refreshed only when a tool was found for the chosen cell.
        this.mEasyBuilderSystem.UpdateResults();
      }

      // notify tool manager of our selected image source cell.
      if (this.mToolManager != null)
      {
        // The manager receives the cell even when no tool was found for it.
        this.mToolManager.SourceImageCellLocation = ii.CellLocation;
      }
    }
    #endregion

    #region IHaveLayoutConstraints implementation
    /// <summary>
    /// Gets the UI's <see cref="Cognex.InSight.Controls.UI.Behavior.LayoutConstraints"/>.
    /// </summary>
    Cognex.InSight.Controls.UI.Behavior.LayoutConstraints Cognex.InSight.Controls.UI.Behavior.IHaveLayoutConstraints.GetLayoutConstraints()
    {
      // Asks the hosting layout to autosize the OK and Cancel buttons.
      return new Cognex.InSight.Controls.UI.Behavior.LayoutConstraints
      {
        ButtonsShouldAutosize = true
      };
    }
    #endregion

    #region Disposal support
    /// <summary>
    /// Disposing the components container also disposes mActionObjectList, which was created inside
    /// it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }
    #endregion

    #region Windows Form Designer generated code
    // Required designer variable.
    private IContainer components = null;

    private System.Windows.Forms.TableLayoutPanel tableDirections;
    private Cognex.InSight.Controls.UI.ScrollableLabel lblDirections;
    private Cognex.Controls.Label labelAddToolImage;
    private Cognex.InSight.Controls.UI.DropDownList cboAddToolImage;
    private Cognex.Controls.Label labelSetupOption0;
    private Cognex.InSight.Controls.UI.DropDownList comboSetupOption0;
    private Cognex.Controls.Label labelSetupOption1;
    private Cognex.InSight.Controls.UI.DropDownList comboSetupOption1;
    private Cognex.InSight.Controls.UI.Button btnOK;
    private Cognex.InSight.Controls.UI.Button btnCancel;
    /// <summary>
    /// Binds display edit actions to the OK and Cancel buttons; filled in by the Display setter.
    /// </summary>
    private Cognex.InSight.Controls.SolmetorActionObjectList mActionObjectList;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolDirectionsControl));
      this.tableDirections = new System.Windows.Forms.TableLayoutPanel();
      this.lblDirections = new Controls.UI.ScrollableLabel();
      this.labelAddToolImage = new Cognex.Controls.Label();
      this.cboAddToolImage = new Controls.UI.DropDownList();
      this.labelSetupOption0 = new Cognex.Controls.Label();
      this.comboSetupOption0 = new Controls.UI.DropDownList();
      this.labelSetupOption1 = new Cognex.Controls.Label();
      this.comboSetupOption1 = new Controls.UI.DropDownList();
      this.btnOK = new Controls.UI.Button();
      this.btnCancel = new Controls.UI.Button();
      this.mActionObjectList = new Controls.SolmetorActionObjectList(this.components);
      this.tableDirections.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cboAddToolImage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboSetupOption0)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboSetupOption1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
      this.SuspendLayout();
      // 
      // tableDirections
      // 
      resources.ApplyResources(this.tableDirections, "tableDirections");
      this.tableDirections.Controls.Add(this.lblDirections, 0, 0);
      this.tableDirections.Controls.Add(this.labelAddToolImage, 0, 1);
      this.tableDirections.Controls.Add(this.cboAddToolImage, 1, 1);
      this.tableDirections.Controls.Add(this.labelSetupOption0, 0, 2);
      this.tableDirections.Controls.Add(this.comboSetupOption0, 1, 2);
      this.tableDirections.Controls.Add(this.labelSetupOption1, 0, 3);
      this.tableDirections.Controls.Add(this.comboSetupOption1, 1, 3);
      this.tableDirections.Controls.Add(this.btnOK, 0, 4);
      this.tableDirections.Controls.Add(this.btnCancel, 2, 4);
      this.tableDirections.Name = "tableDirections";
      this.tableDirections.SetColumnSpan(this.lblDirections, 3);
      // 
      // lblDirections
      // 
      resources.ApplyResources(this.lblDirections, "lblDirections");
      this.lblDirections.Name = "lblDirections";
      // 
      // labelAddToolImage
      // 
      resources.ApplyResources(this.labelAddToolImage, "labelAddToolImage");
      this.labelAddToolImage.BackColor = System.Drawing.Color.Transparent;
      this.labelAddToolImage.Name = "labelAddToolImage";
      // 
      // cboAddToolImage
      // 
      this.tableDirections.SetColumnSpan(this.cboAddToolImage, 2);
      resources.ApplyResources(this.cboAddToolImage, "cboAddToolImage");
      this.cboAddToolImage.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown;
      this.cboAddToolImage.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
      this.cboAddToolImage.Name = "cboAddToolImage";
      this.cboAddToolImage.RootElement.MinSize = new System.Drawing.Size(20, 20);
      this.cboAddToolImage.SelectedTextValue = null;
      this.cboAddToolImage.SuspendSelectionEvents = false;
      this.cboAddToolImage.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboAddToolImage_SelectedIndexChanged);
      // 
      // labelSetupOption0
      // 
      resources.ApplyResources(this.labelSetupOption0, "labelSetupOption0");
      this.labelSetupOption0.BackColor = System.Drawing.Color.Transparent;
      this.labelSetupOption0.Name = "labelSetupOption0";
      // 
      // comboSetupOption0
      // 
      this.tableDirections.SetColumnSpan(this.comboSetupOption0, 2);
      resources.ApplyResources(this.comboSetupOption0, "comboSetupOption0");
      this.comboSetupOption0.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown;
      this.comboSetupOption0.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
      this.comboSetupOption0.Name = "comboSetupOption0";
      this.comboSetupOption0.RootElement.MinSize = new System.Drawing.Size(20, 20);
      this.comboSetupOption0.SelectedTextValue = null;
      this.comboSetupOption0.SuspendSelectionEvents = false;
      this.comboSetupOption0.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.SetupOption_SelectionChanged);
      // 
      // labelSetupOption1
      // 
      resources.ApplyResources(this.labelSetupOption1, "labelSetupOption1");
      this.labelSetupOption1.BackColor = System.Drawing.Color.Transparent;
      this.labelSetupOption1.Name = "labelSetupOption1";
      // 
      // comboSetupOption1
      // 
      this.tableDirections.SetColumnSpan(this.comboSetupOption1, 2);
      resources.ApplyResources(this.comboSetupOption1, "comboSetupOption1");
      this.comboSetupOption1.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.RightBottom | Telerik.WinControls.UI.SizingMode.UpDown;
      this.comboSetupOption1.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
      this.comboSetupOption1.Name = "comboSetupOption1";
      this.comboSetupOption1.RootElement.MinSize = new System.Drawing.Size(20, 20);
      this.comboSetupOption1.SelectedTextValue = null;
      this.comboSetupOption1.SuspendSelectionEvents = false;
      this.comboSetupOption1.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.SetupOption_SelectionChanged);
      // 
      // btnOK
      // 
      this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      this.tableDirections.SetColumnSpan(this.btnOK, 2);
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.Name = "btnOK";
      this.btnOK.RootElement.MinSize = new System.Drawing.Size(74, 24);
      // 
      // btnCancel
      // 
      this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.RootElement.MinSize = new System.Drawing.Size(74, 24);
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableDirections);
      this.Name = "ToolDirectionsControl";
      this.tableDirections.ResumeLayout(false);
      this.tableDirections.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cboAddToolImage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboSetupOption0)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboSetupOption1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
