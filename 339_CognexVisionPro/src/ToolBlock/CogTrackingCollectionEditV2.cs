/*
 * A Windows Forms control that shows a tracking collection of tool block terminals in an editable
 * grid and lets the user add terminals of a chosen type. Assigning Subject passes the collection
 * to the embedded grid in InitializeFromSubject. The grid then raises InsertingRow for each item,
 * and cgv_InsertingRow builds the row's cells, picking the value cell by the terminal's value
 * type. Pressing Add installs a new type menu; picking a type runs AddNew, which makes a uniquely
 * named terminal and gives it to the grid. Setting DefaultTerminalPrefix to "Output" rebuilds the
 * columns with an extra check box column, and every row builder reads the same flag.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.ToolGroup;
using Cognex.VisionPro.Implementation;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using Cognex.VisionPro.ToolBlock.Implementation;
using Cognex.VisionPro.Inspection.Controls.Implementation;
using Cognex.VisionPro.Inspection.Controls;
using Cognex.VisionPro.ToolGroup.Implementation;
using Cognex.VisionPro.ToolGroup.Implementation.Resources;
using Cognex.VisionPro.ToolGroup.Controls.Implementation;
using Cognex.VisionPro.Controls;
using Cognex.VisionPro.Implementation.Internal;
// using Cognex.VisionPro.ToolGroup.Implementation.System.ComponentModel; (declaring it would hide System in that namespace's files)



namespace Cognex.VisionPro.ToolBlock
{
  [ToolboxItem(true)]
  public class CogTrackingCollectionEditV2 : CogEditControlBaseV2
  {
    /// <summary>
    /// Read by IsOutputs. It stays null until DefaultTerminalPrefix is set, so the grid starts with
    /// the three-column input layout.
    /// </summary>
    string mDefaultTerminalPrefix;
    #region Constructors
    public CogTrackingCollectionEditV2()
      : this(false, false)
    { }

    /// <summary>
    /// InitializeComponent must run first because it creates cogEditGrid1, which the next calls
    /// use. The base always receives false, and subjectInUse is applied only after the grid is set
    /// up.
    /// </summary>
    public CogTrackingCollectionEditV2(bool subjectInUse, bool enableDelegateQueuing)
      : base(false, enableDelegateQueuing)
    {
      InitializeComponent();
      RegisterComponent(cogEditGrid1);
      InitializeGrid();
      SubjectInUse = subjectInUse;
      cogEditGrid1.ToolStripItemAddClicked += new EventHandler<System.ComponentModel.CancelEventArgs>(cogEditGrid1_ToolStripItemAddClicked);
    }

    /// <summary>
    /// Each Add click swaps in a fresh type menu wired to AddNew and disposes the previous one. The
    /// previous menu is never null here because InitializeGrid has already installed one in the
    /// constructor.
    /// </summary>
    private void cogEditGrid1_ToolStripItemAddClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
      ContextMenuStrip oldAdd = cogEditGrid1.AdditionMenu;
      CogTSContextMenu additionMenu = new CogTSContextMenu();
      additionMenu.TypeSelected += new EventHandler<CogTSContextMenu.CogTypeSelectedEventArgs>(additionMenu_TypeSelected);
      cogEditGrid1.AdditionMenu = additionMenu;
      oldAdd.Dispose();
    }

    #endregion
    #region Accessors
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public CogTrackingCollection<CogToolBlockTerminal> Subject
    {
      get
      {
        // Returns whatever object the base stores, cast to the terminal collection type.
        return (CogTrackingCollection<CogToolBlockTerminal>)GetSubject();
      }
      set
      {
        SetSubject(value);
      }
    }
    #endregion
    #region Overrides
    protected override void InitializeFromSubject()
    {
      base.InitializeFromSubject();
      // Giving the grid the collection is what causes it to raise InsertingRow for the existing
      // items.
      cogEditGrid1.Subject = this.Subject;
    }
    #endregion

    /// <summary>
    /// Runs from the constructor and on every DefaultTerminalPrefix assignment, so it has to be
    /// repeatable. It clears and rebuilds all columns each time.
    /// </summary>
    void InitializeGrid()
    {
      DataGridView dgv = cogEditGrid1.DataGridView;

      CogGridView cgv = dgv as CogGridView;
      // Removing the handler before adding it keeps repeated calls from subscribing
      // cgv_InsertingRow more than once.
      cgv.InsertingRow -= new EventHandler<CogInsertingRowEventArgs>(cgv_InsertingRow);
      cgv.InsertingRow += new EventHandler<CogInsertingRowEventArgs>(cgv_InsertingRow);


      ContextMenuStrip oldAdd = cogEditGrid1.AdditionMenu;
      CogTSContextMenu additionMenu = new CogTSContextMenu();
      additionMenu.TypeSelected += new EventHandler<CogTSContextMenu.CogTypeSelectedEventArgs>(additionMenu_TypeSelected);

      cogEditGrid1.AdditionMenu = additionMenu;
      if (oldAdd != null)
        oldAdd.Dispose();

      dgv.Columns.Clear();
      CogGridViewTextBoxColumn tbc = new CogGridViewTextBoxColumn();
      dgv.Columns.Insert(0, tbc);

      tbc.Path = "Name";
      tbc.HeaderText = CogLocalizer.GetString(typeof(CogResourceKeys),"RkTracingCollectionGridNameHeader");
      // Fill weights add up to 1.0 in both layouts: for outputs 0.3 + 0.3 + 0.2 + 0.2, and for
      // inputs 0.4 + 0.4 + 0.2.
      tbc.FillWeight = IsOutputs() ? 0.3f : 0.4f;


      CogGridViewTextBoxColumn stc = new CogGridViewTextBoxColumn();
      dgv.Columns.Insert(1, stc);

      stc.Path = "ValueType";
      stc.HeaderText = CogLocalizer.GetString(typeof(CogResourceKeys), "RkTracingCollectionGridTypeHeader");
      stc.FillWeight = IsOutputs() ? 0.3f : 0.4f;


      CogGridViewTextBoxColumn ntc = new CogGridViewTextBoxColumn();
      dgv.Columns.Insert(2, ntc);
      ntc.FillWeight = 0.2f;

      ntc.Path = "Value";
      ntc.HeaderText = CogLocalizer.GetString(typeof(CogResourceKeys), "RkTracingCollectionGridValueHeader");

      // The fourth column exists only for outputs. cgv_InsertingRow adds a fourth cell under the
      // same test, so both must use the same condition.
      if (IsOutputs())
      {
        CogGridViewCheckBoxColumn fceColumn = new CogGridViewCheckBoxColumn();
        dgv.Columns.Insert(3, fceColumn);
        fceColumn.FillWeight = 0.2f;

        fceColumn.Path = "ForceChangedEvent";
        fceColumn.HeaderText = "Force Changed Event";

      }
      dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
    }

    // This handles when someone has attempted to add a new item.
    void cgv_InsertingRow(object sender, CogInsertingRowEventArgs e)
    {
      // tb is dereferenced when the value cell is built, so each inserted subject is expected to
      // be a CogToolBlockTerminal.
      CogToolBlockTerminal tb = e.Subject as CogToolBlockTerminal;
      CogGridView cgv = sender as CogGridView;

      CogGridViewRow newRow = new CogGridViewRow();
      newRow.Subject = e.Subject;
      newRow.Item = e.Item;

      // Make the new cells.
      CogGridViewTextBoxCell nameCell = new CogGridViewTextBoxCell();
      nameCell.Path = "Name";

      CogGridViewTextBoxCell typeCell = new CogGridViewTextBoxCell();
      typeCell.Path = "ValueType";

      ICogGridViewCell valueCell = GetValueCell(tb);
      
      // The value needs to be specific to the subject (we can't make a generic path, because we don't know the generic
      // type of the internal terminal).
      valueCell.Path = "Value.(" + CogTypeResolveUtils.RemoveStrongNameDetails(tb.ValueType.FullName) + ")";

      // Cells are added in column order: name, type, value, and for outputs the check box. This
      // matches the indices 0 to 3 that receive SetSubject below.
      newRow.Cells.Add(nameCell);
      newRow.Cells.Add(typeCell);
      newRow.Cells.Add((DataGridViewCell)valueCell);
      if (IsOutputs())
      {
        CogGridViewCheckBoxCell fcbCell = new CogGridViewCheckBoxCell();
        fcbCell.Path = "ForceChangedEvent";
        fcbCell.ToolTipText = CogHandy.WrapText("Forces a changed event with the SfValue state flag set every time a tool block containing this terminal is run (even if the value did not change). Use this property when linking to a CogDataAnyalysisTool to prevent the  CogDataAnyalysisTool from giving a reject result due to the Data Analysis Channels not being updated." , 100);
        newRow.Cells.Add(fcbCell);
      }
      // The grid's edit mode is set to programmatic only while the row is inserted, then the
      // previous mode is put back.
      DataGridViewEditMode oldMode = cgv.EditMode;
      cgv.EditMode = DataGridViewEditMode.EditProgrammatically;
      // Insert the row into the grid at the target insertion point.
      cgv.Rows.Insert(e.Index, newRow);
      cgv.EditMode = oldMode;
      // Tell the grid that this cell is related to the appropriate subject item (by default they are set equal to the cell they are in, which is wrong!)
      ((ICogGridViewCell)cgv[0, e.Index]).SetSubject(e.Subject, true);
      ((ICogGridViewCell)cgv[1, e.Index]).SetSubject(e.Subject, true);
      ((ICogGridViewCell)cgv[2, e.Index]).SetSubject(e.Subject, true);
      if (IsOutputs())
      {
        ((ICogGridViewCell)cgv[3, e.Index]).SetSubject(e.Subject, true);
      }
      // Marks the insertion as done by this handler, since the row has already been built and
      // placed at e.Index.
      e.Handled = true;
    }

  /// <summary>
  /// Enum and bool values get a combo box. Int16, Int32, Int64, float and double get a numeric
  /// up-down. Any other type, such as string, decimal or byte, falls through to a plain text box.
  /// </summary>
  private ICogGridViewCell GetValueCell(CogToolBlockTerminal item)
  {
    ICogGridViewCell valueCell;

    #region Boolean and Enum provide a combo box.
    // Boolean and Enum
    if (item.ValueType.IsEnum || item.ValueType == typeof(bool))
    {
      {
	      CogGridViewComboBoxCell rawCell = new CogGridViewComboBoxCell();
	      // Display only the selected value.
      	rawCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
	      valueCell = rawCell;
      }
    }
    #endregion
    #region Numeric types are a numeric up down
    // int, double etc.
    else if (item.ValueType == typeof(Int32) || item.ValueType == typeof(Int16) ||
             item.ValueType == typeof(Int64) || item.ValueType == typeof(double) ||
             item.ValueType == typeof(float))
    {
      {
      CogGridViewCogNumericUpDownCell rawCell = new CogGridViewCogNumericUpDownCell();
      // The "g6" format shows at most six significant digits, so 3.14159265 displays as 3.14159.
      rawCell.Style.Format="g6";
      valueCell = rawCell;
      }
    }
    #endregion
    #region Everything else is a text box
    // Everything else (strings, etc.) start out with a text box.
    else
    {
      {
	      CogGridViewTextBoxCell rawCell = new CogGridViewTextBoxCell();
      	valueCell = rawCell;
      }
    }
    #endregion

    return valueCell;
  }

    void additionMenu_TypeSelected(object sender, CogTSContextMenu.CogTypeSelectedEventArgs e)
    {
      AddNew(e.SelectedType);
    }


    /// <summary>
    /// An exact, case-sensitive match is required; a null or any other prefix counts as inputs.
    /// </summary>
    bool IsOutputs()
    {
      return mDefaultTerminalPrefix == "Output";
    }
    /// <summary>
    /// Picks the first free name. The bare prefix is tried first, then the prefix with 1, 2 and so
    /// on. For example, with prefix "Input" and a collection that holds "Input" and "Input1", the
    /// loop tries Input, then Input1, and settles on "Input2".
    /// </summary>
    void AddNew(CogSelectedType type)
    {
      string namePrefix = DefaultTerminalPrefix;
      

      string name = namePrefix;
      int suffix = 1;
      while (Subject.Contains(name))
      {
        name = namePrefix + suffix.ToString();
        ++suffix;
      }

      CogToolBlockTerminal newTerminal = null;
      // If resolving the type or building the terminal throws, the user sees the localized error
      // plus the exception message. Nothing is added and the type is not recorded as recently
      // used.
      try
      {
        Type propType = type.GetProperType();

        newTerminal = new CogToolBlockTerminal(name, propType);
      }
      catch (Exception e)
      {
        MessageBox.Show(CogLocalizer.GetString(typeof(CogResourceKeys), "RkTracingCollectionTerminalCreateError")  + e.Message);
        return;
      }

      cogEditGrid1.AddNewItemSafely(newTerminal);

      // Runs only after the terminal has been handed to the grid.
      type.AddToRecentlyUsed();
    }

    /// <summary>
    /// Assigning this rebuilds every grid column, and it is the only path that switches between the
    /// input and output layouts.
    /// </summary>
    public string DefaultTerminalPrefix
    { get { return mDefaultTerminalPrefix; } set { mDefaultTerminalPrefix = value; InitializeGrid(); } }

    /// <summary>
    /// Text is redirected to the header label, whose designer default is "~Inputs", rather than the
    /// control's own text.
    /// </summary>
    public override string Text
    { get { return label2.Text; } set { label2.Text = value; } }

    /// <summary>
    /// Detaches the Add-click and InsertingRow handlers from the grid before the designer
    /// components are disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (cogEditGrid1 != null)
        {
          cogEditGrid1.ToolStripItemAddClicked -= new EventHandler<System.ComponentModel.CancelEventArgs>(cogEditGrid1_ToolStripItemAddClicked);
          CogGridView cgv = cogEditGrid1.DataGridView as CogGridView;
          if (cgv != null)
          {
            cgv.InsertingRow -= new EventHandler<CogInsertingRowEventArgs>(cgv_InsertingRow);
          }
        }

        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {


      cogEditGrid1 = new Cognex.VisionPro.Implementation.CogEditGrid();
      label2 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      cogEditGrid1.AdditionMenu = null;
      cogEditGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
      cogEditGrid1.ForceDisableAdd = false;
      cogEditGrid1.ForceDisableDown = false;
      cogEditGrid1.ForceDisableRemove = false;
      cogEditGrid1.ForceDisableToolStrip = false;
      cogEditGrid1.ForceDisableUp = false;
      cogEditGrid1.ItemWrapper = null;
      cogEditGrid1.Location = new System.Drawing.Point(0, 0);
      cogEditGrid1.Name = "cogEditGrid1";
      cogEditGrid1.SingleThreadedMode = false;
      cogEditGrid1.Size = new System.Drawing.Size(386, 204);
      cogEditGrid1.TabIndex = 1;
      cogEditGrid1.ToolStripVisible = true;
      label2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      label2.BackColor = System.Drawing.SystemColors.Control;
      label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      label2.Location = new System.Drawing.Point(92, 3);
      label2.Name = "label2";
      label2.Size = new System.Drawing.Size(291, 19);
      label2.TabIndex = 3;
      label2.Text = "~Inputs";
      label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(label2);
      this.Controls.Add(cogEditGrid1);
      this.Name = "CogTrackingCollectionEditV2";
      this.Size = new System.Drawing.Size(386, 204);
      this.ResumeLayout(false);
    }
    #endregion

    private Cognex.VisionPro.Implementation.CogEditGrid cogEditGrid1;

    private Label label2;
  }
}
