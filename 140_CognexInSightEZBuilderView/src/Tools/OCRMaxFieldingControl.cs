/*
 * Hosts the OCR fielding editor: a rich text box with the fielding string, a grid of character
 * definitions and two boxes for a user-defined character, all acting as the view for a
 * FieldingController. User edits go out as calls to the controller, and the controller pushes
 * state back through the IFieldingView members, which update controls while keeping their own
 * change handlers from firing so updates do not echo back. Initialize reads the fielding string,
 * definition, read mode and ignore-unfielded location from the tool's tagged result cells.
 * ApplyChanges writes string and definition back to those cells and raises ToolChanged, while the
 * InSight setter hooks a results handler that refreshes read mode and enablement.
 */
using Cognex.Controls;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal.OcrMax;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.EZBuilderView.Controls;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Validation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Styles;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.Tools
{
  public class OCRMaxFieldingControl : UserControl, IFieldingView, IToolPanelEditControl, IDisposable
  {
    /// <summary>
    /// Created last in the constructor so every control reachable through this view already exists
    /// when the controller receives it.
    /// </summary>
    private readonly FieldingController mController;
    private readonly CommandBarButton mAddButton;
    private readonly CommandBarButton mDelButton;
    private Font mBoldFont;
    private SolmetorInSight mInSight;
    private EasyBuilderTool mOcrTool;
    /// <summary>
    /// Set by the Load handler; until then ListView1ValueChanging returns without touching
    /// e.Cancel, so grid edits follow the grid's default.
    /// </summary>
    private bool mFormLoaded;
    /// <summary>
    /// True while SetFieldingString replaces the RTF, so RichTextBox1TextChanged does not report
    /// that programmatic change to the controller as a user edit.
    /// </summary>
    private bool mUpdatingFormat;

    private System.ComponentModel.IContainer components;
    private Cognex.Controls.Label labelSubst;
    private System.Windows.Forms.RichTextBox richTextBox1;
    private Cognex.Controls.Label labelCharCount;
    private Cognex.Controls.Label label1;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.ErrorProvider errorProvider1;
    private Cognex.Controls.Label labelUserDefinition;
    private Cognex.Controls.Label labelUser;
    private Cognex.InSight.EZBuilderView.Controls.SolmetorCheckBoxControl chkIgnoreUnfieldedChars;
    private System.Windows.Forms.TableLayoutPanel tableLayoutMain;
    private System.Windows.Forms.TableLayoutPanel tableLayoutRight;
    private Telerik.WinControls.UI.RadPanel radPanel1;
    private Cognex.InSight.Controls.UI.GridView listView1;
    private Cognex.InSight.Controls.UI.CommandBar radCommandBar1;
    private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement1;
    private Telerik.WinControls.UI.CommandBarStripElement commandBarStripElement1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutLeft;
    private Telerik.WinControls.UI.RadTextBoxControl textUser;
    private Telerik.WinControls.UI.RadTextBoxControl textBoxUserDefinition;
    private Cognex.InSight.Controls.UI.ScrollPanel pnlScrollLeft;

    public OCRMaxFieldingControl()
    {
      InitializeComponent();

      // Runs after InitializeComponent because listView1 exists only then; mFieldingItems is
      // already set by its field initializer.
      this.InitializeGrid();

      this.commandBarStripElement1.Grip.Visibility = ElementVisibility.Collapsed;
      this.commandBarStripElement1.OverflowButton.Visibility = ElementVisibility.Collapsed;

      this.textBoxUserDefinition.TextChanged += new EventHandler(this.TextBoxUserDefinitionTextChanged);
      this.textBoxUserDefinition.LostFocus += new EventHandler(this.TextBoxUserDefinitionFocusLost);
      this.textUser.TextChanged += new EventHandler(this.TextUserTextChanged);
      // One character at most; TextUserTextChanged still forwards only the first non-space
      // character.
      this.textUser.MaxLength = 1;

      if (!DesignMode)
      {
        // Images[1] and Images[0] are the FileFolderNew.ico and Delete.ico keys set in
        // InitializeComponent; AddButton appends in call order, so the separator lands between the
        // two buttons.
        this.mAddButton = AddButton(EZBuilderView.Resources.EZBuilderView.AddNew, this.imageList1.Images[1], this.OnAddFieldDefinition);
        this.commandBarStripElement1.Items.Add(new CommandBarSeparator());
        this.mDelButton = AddButton(EZBuilderView.Resources.EZBuilderView.Delete, this.imageList1.Images[0], this.OnDeleteFieldDefinition);
      }

      // Bold copy of the box font used to mark selections in SetFieldingString; owned here and
      // disposed in Dispose.
      this.mBoldFont = new Font(this.richTextBox1.Font, FontStyle.Bold);

      this.mController = new FieldingController(this);
    }

    /// <summary>
    /// Builds an image-before-text button, wires its click handler and appends it at the end of the
    /// strip.
    /// </summary>
    private CommandBarButton AddButton(string text, Image image, EventHandler onClick)
    {
      var button = new CommandBarButton();
      button.DrawText = true;
      button.Text = text;
      button.Image = image;
      button.TextImageRelation = TextImageRelation.ImageBeforeText;
      button.Click += onClick;

      this.commandBarStripElement1.Items.Add(button);

      return button;
    }

    /// <summary>
    /// Setting DataSource to mFieldingItems generates one column per FieldingItem property, which
    /// is why columns are looked up by property name right after. Only IsChecked stays editable:
    /// Character and Definition are read-only and the rest hidden.
    /// </summary>
    private void InitializeGrid()
    {
      this.listView1.SetPropertiesToList(true);
      this.listView1.UseSmallStyleGridView();
      this.listView1.AllowEditRow = true;
      this.listView1.ReadOnly = false;
      this.listView1.EnableSorting = false;
      this.listView1.EnableCustomSorting = false;
      this.listView1.AllowMultiColumnSorting = false;
      this.listView1.ShowCellToolTips = true;
      this.listView1.ShowColumnHeaders = true;

      this.listView1.ToolTipTextNeeded += this.listView1_ToolTipTextNeeded;
      this.listView1.SelectionChanged += this.ListView1SelectionChanged;
      this.listView1.CellFormatting += this.listView1_CellFormatting;
      this.listView1.ValueChanging += this.ListView1ValueChanging;

      // DataSource & fields
      this.listView1.DataSource = this.mFieldingItems;
      this.listView1.Columns["IsChecked"].HeaderText = "";
      this.listView1.Columns["Character"].HeaderText = EZBuilderView.Resources.EZBuilderView.CharacterColumn;
      this.listView1.Columns["Definition"].HeaderText = EZBuilderView.Resources.EZBuilderView.DefinitionColumn;
      this.listView1.Columns["Description"].IsVisible = false;
      this.listView1.Columns["IsReadOnly"].IsVisible = false;
      this.listView1.Columns["Value"].IsVisible = false;
      this.listView1.Columns["Character"].ReadOnly = true;
      this.listView1.Columns["Definition"].ReadOnly = true;

      // Fixed widths: 60 for the character column, 22 for the check box column.
      this.listView1.Columns.LockColumnWidth("Character", 60, true);
      this.listView1.Columns.LockColumnWidth("IsChecked", 22, true);
    }

    /// <summary>
    /// A tag that is missing, or whose cell has another type, leaves that field's Enabled flag
    /// false and its text empty when passed on. With no OcrTool set, all values stay at their
    /// defaults and the ignore-unfielded check box is left untouched. The controller is initialized
    /// before its properties are assigned.
    /// </summary>
    public void Initialize(OcrMaxFont editor, OcrMaxSetter setter)
    {
      string fieldingString = string.Empty;
      string fieldingDef = string.Empty;
      bool strEnabled = false, defEnabled = false, readMode = false;

      if (this.mOcrTool != null)
      {
        SolmetorCellLocation fieldingStringLocation = this.mOcrTool.FindTaggedLocation("FieldingString");
        if (fieldingStringLocation.IsValid)
        {
          SolmetorCellEditString cell = this.InSight.Results.Cells[fieldingStringLocation] as SolmetorCellEditString;
          if (cell != null)
          {
            strEnabled = true;
            fieldingString = cell.Text;
          }
        }

        fieldingStringLocation = this.mOcrTool.FindTaggedLocation("FieldingDefinition");
        if (fieldingStringLocation.IsValid)
        {
          SolmetorCellEditString cell = this.InSight.Results.Cells[fieldingStringLocation] as SolmetorCellEditString;
          if (cell != null)
          {
            defEnabled = true;
            fieldingDef = cell.Text;
          }
        }

        fieldingStringLocation = this.mOcrTool.FindTaggedLocation("ReadMode");
        if (fieldingStringLocation.IsValid)
        {
          SolmetorCellListBox cell = this.InSight.Results.Cells[fieldingStringLocation] as SolmetorCellListBox;
          if (cell != null)
          {
            // Read mode counts as selected only when the list box value is 0; any other value
            // gives false.
            readMode = cell.Value == 0;
          }
        }

        fieldingStringLocation = this.mOcrTool.FindTaggedLocation("IgnoreUnfielded");
        // Shown only when the tool has an IgnoreUnfielded cell, but given the location either way.
        this.chkIgnoreUnfieldedChars.Visible = fieldingStringLocation.IsValid;
        this.chkIgnoreUnfieldedChars.CellLocation = fieldingStringLocation;
      }

      this.mController.Initialize(editor, setter);
      this.mController.ReadModeSelected = readMode;
      this.mController.FieldingStringEnabled = strEnabled;
      this.mController.FieldingString = fieldingString;
      this.mController.FieldingDefinitionEnabled = defEnabled;
      this.mController.FieldingDefinition = fieldingDef;
    }

    /// <summary>
    /// Moves the ResultsChanged subscription from the old object to the new one so only one handler
    /// stays attached; assigning null, as Dispose does, just detaches.
    /// </summary>
    public SolmetorInSight InSight
    {
      get { return this.mInSight; }
      set
      {
        if (this.mInSight != null)
          this.mInSight.ResultsChanged -= this.InSightResultsChanged;

        this.mInSight = value;
        this.chkIgnoreUnfieldedChars.InSight = this.mInSight;

        if (this.mInSight != null)
          this.mInSight.ResultsChanged += this.InSightResultsChanged;
      }
    }

    /// <summary>
    /// Read mode is refreshed only while live acquisition is off; enablement is refreshed on every
    /// results change.
    /// </summary>
    private void InSightResultsChanged(object sender, EventArgs e)
    {
      if (this.InSight == null) 
        return;

      if (!this.InSight.LiveAcquisition)
        UpdateReadMode();

      this.mController.UpdateEnabled();
    }

    /// <summary>
    /// Same lookup as Initialize; false when there is no tool, no ReadMode tag or the cell is not a
    /// list box.
    /// </summary>
    private void UpdateReadMode()
    {
      bool readMode = false;

      if (this.mOcrTool != null)
      {
        var readModeLocation = this.mOcrTool.FindTaggedLocation("ReadMode");
        if (readModeLocation.IsValid)
        {
          SolmetorCellListBox cell = this.InSight.Results.Cells[readModeLocation] as SolmetorCellListBox;
          if (cell != null)
          {
            readMode = cell.Value == 0;
          }
        }
      }

      this.mController.ReadModeSelected = readMode;
    }

    public SolmetorInSightDisplay Display { get { return this.mController.Display; } set { this.mController.Display = value; } }

    public EasyBuilderTool OcrTool
    {
      get { return this.mOcrTool; }
      set { this.mOcrTool = value; }
    }

    /// <summary>
    /// Returns the first row wrapping the definition, compared with ==, or null if none does.
    /// </summary>
    private FieldingItem FindListItem(FieldingDefinition definition)
    {
      return this.mFieldingItems.FirstOrDefault(i => i.Value == definition);
    }

    /// <summary>
    /// Grid row model; each property becomes a column of the same name, which InitializeGrid relies
    /// on.
    /// </summary>
    private class FieldingItem
    {
      public bool IsChecked { get; set; }
      public string Character { get; set; }
      public string Definition { get; set; }
      public string Description { get; set; }
      public bool IsReadOnly { get; set; }
      public FieldingDefinition Value { get; set; }
    }

    /// <summary>
    /// Set through EnabledEnabled; decides whether grid edits are committed or cancelled.
    /// </summary>
    private bool CheckBoxesEnabled { get; set; }

    /// <summary>
    /// Adds and removes show in the grid at once; property edits on an item need ResetItem, as in
    /// UpdateFieldingItem.
    /// </summary>
    private readonly BindingList<FieldingItem> mFieldingItems = new BindingList<FieldingItem>();

    private void listView1_CellFormatting(object sender, CellFormattingEventArgs e)
    {
      var item = e.Row.DataBoundItem as FieldingItem;
      if (item != null)
      {
        // Read-only rows grey out every cell except the check box, so their enabled state can
        // still be toggled.
        e.CellElement.Enabled = !item.IsReadOnly || e.Column.FieldName == "IsChecked";
      }
    }

    private void listView1_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
    {
      var uiElement = sender as GridDataCellElement;
      if (uiElement != null)
      {
        var item = uiElement.RowInfo.DataBoundItem as FieldingItem;
        if (item != null)
        {
          // Tooltip shows the Description property, whose column is hidden.
          e.ToolTipText = item.Description;
        }
      }
    }

    /// <summary>
    /// Before Load nothing is decided. After it, with check boxes disabled every edit is cancelled;
    /// with them enabled the edit is committed and, for the IsChecked column, the new state is
    /// stored on the item and reported to the controller as the value changes.
    /// </summary>
    private void ListView1ValueChanging(object sender, ValueChangingEventArgs e)
    {
      if (!this.mFormLoaded)
        return;

      if (this.CheckBoxesEnabled)
      {
        // Allow changes to be committed
        e.Cancel = false;

        var checkboxEditor = sender as RadCheckBoxEditor;
        if (checkboxEditor != null)
        {
          var cell = checkboxEditor.OwnerElement as GridCellElement;
          if (cell.ColumnInfo.Name == "IsChecked")
          {
            var item = cell.RowInfo.DataBoundItem as FieldingItem;
            if (item != null)
            {
              // Update check-box
              item.IsChecked = (bool)e.NewValue;

              FieldingDefinition definition = item.Value;

              this.mController.OnFieldingCharacterEnabled(definition, item.IsChecked);
            }
          }
        }
      }
      else
      {
        e.Cancel = true;
      }
    }

    private void ListView1SelectionChanged(object sender, EventArgs e)
    {
      // Sends the definitions behind the selected rows, skipping rows not bound to a FieldingItem;
      // an empty selection sends an empty array.
      this.mController.OnFieldDefinitionsSelected((from r in this.listView1.SelectedRows
                                                   let i = r.DataBoundItem as FieldingItem
                                                   where i != null
                                                   select i.Value).ToArray());
    }

    private void FieldingControl_Load(object sender, EventArgs e)
    {
      this.mFormLoaded = true;
    }

    private void OnAddFieldDefinition(object sender, EventArgs e)
    {
      this.mController.OnAddFieldDefinition();
    }

    private void OnDeleteFieldDefinition(object sender, EventArgs e)
    {
      this.mController.OnDeleteFieldDefinition();
    }

    private void TextUserTextChanged(object sender, EventArgs e)
    {
      // Trimmed first, so whitespace alone sends nothing; typing " a" sends 'a'. Clearing the box
      // sends nothing either.
      string text = this.textUser.Text.Trim();
      if (string.IsNullOrEmpty(text))
        return;

      this.mController.OnUserCharacterTextChanged(text[0]);
    }

    private void TextBoxUserDefinitionTextChanged(object sender, EventArgs e)
    {
      this.mController.OnUserDefinitionTextChanged(this.textBoxUserDefinition.Text);
    }

    /// <summary>
    /// Also sent on focus loss, so the controller gets the final text even though
    /// UserDefinitionText skips updates while this box has focus.
    /// </summary>
    private void TextBoxUserDefinitionFocusLost(object sender, EventArgs e)
    {
      this.mController.OnUserDefinitionTextChanged(this.textBoxUserDefinition.Text);
    }

    private void RichTextBox1TextChanged(object sender, EventArgs e)
    {
      if (this.mUpdatingFormat)
        return;

      string fieldingString = this.richTextBox1.Text;

      this.mController.OnFieldingStringChanged(fieldingString);
    }

    private void RichTextBox1SelectionChanged(object sender, EventArgs e)
    {
      this.mController.OnFieldingStringSelectionChanged();
    }

    #region IFieldingView Members

    /// <summary>
    /// Formats in a throwaway RichTextBox, bolding each selection, then copies the RTF across in
    /// one assignment. With "ABC123" and one selection of Start 3, Length 3, "123" turns bold.
    /// Caret and selection are saved first and restored after, and mUpdatingFormat is cleared in
    /// finally so an exception does not leave later user edits ignored.
    /// </summary>
    public void SetFieldingString(string fieldingString, List<TextSelection> selections)
    {
      try
      {
        this.mUpdatingFormat = true;

        int start = this.richTextBox1.SelectionStart;
        int length = this.richTextBox1.SelectionLength;

        using (System.Windows.Forms.RichTextBox temp = new System.Windows.Forms.RichTextBox())
        {
          temp.Text = fieldingString;

          foreach (TextSelection selection in selections)
          {
            temp.Select(selection.Start, selection.Length);
            temp.SelectionFont = this.mBoldFont;
          }

          this.richTextBox1.Rtf = temp.Rtf;
        }

        this.richTextBox1.SelectionStart = start;
        this.richTextBox1.SelectionLength = length;
      }
      finally
      {
        this.mUpdatingFormat = false;
      }
    }

    public bool FieldingStringReadonly { set { this.richTextBox1.ReadOnly = value; } }

    public int FieldingStringSelectionLength { get { return this.richTextBox1.SelectionLength; } }

    public int FieldingStringSelectionStart { get { return this.richTextBox1.SelectionStart; } }

    public string CharacterCountText { set { this.labelCharCount.Text = value; } }

    public string CharacterDefinitionText { set { this.labelSubst.Text = value; } }

    /// <summary>
    /// Value keeps the definition object itself, so FindListItem and controller calls later work
    /// with that same instance.
    /// </summary>
    public void AddFieldingItem(FieldingDefinition definition, bool readOnly)
    {
      this.mFieldingItems.Add(new FieldingItem
      {
        Character = definition.Name,
        Definition = definition.Definition,
        Description = definition.Description,
        IsChecked = definition.Enabled,
        IsReadOnly = readOnly,
        Value = definition,
      });
    }

    /// <summary>
    /// A definition with no row is ignored.
    /// </summary>
    public void RemoveFieldingItem(FieldingDefinition definition)
    {
      var found = FindListItem(definition);
      if (found == null) return;

      this.mFieldingItems.Remove(found);
    }

    /// <summary>
    /// Copies fresh values onto the existing row; ResetItem makes the grid redraw it because
    /// FieldingItem raises no change notifications. Unknown definitions are ignored.
    /// </summary>
    public void UpdateFieldingItem(FieldingDefinition definition, bool readOnly)
    {
      var found = FindListItem(definition);
      if (found == null) return;

      found.Character = definition.Name;
      found.Definition = definition.Definition;
      found.Description = definition.Description;
      found.IsChecked = definition.Enabled;
      found.IsReadOnly = readOnly;

      int index = this.mFieldingItems.IndexOf(found);
      this.mFieldingItems.ResetItem(index);
    }

    /// <summary>
    /// Marks the row bound to that definition as selected; does nothing for a definition with no
    /// row.
    /// </summary>
    public void SelectFieldingItem(FieldingDefinition definition)
    {
      var item = this.FindListItem(definition);
      if (item == null) return;

      var row = this.listView1.Rows.First(r => r.DataBoundItem == item);
      row.IsSelected = true;
    }

    public void UserCharacterFocus()
    {
      this.textUser.Focus();
    }

    public bool UserCharacterEnabled { set { this.textUser.Enabled = value; } }

    /// <summary>
    /// Detaches TextUserTextChanged while setting so a controller update is not sent back; the
    /// empty catch lets the handler be re-attached even if setting throws.
    /// </summary>
    public string UserCharacterText
    {
      set
      {
        this.textUser.TextChanged -= this.TextUserTextChanged;
        try
        {
          this.textUser.Text = value.Trim();
        }
        catch { }
        this.textUser.TextChanged += this.TextUserTextChanged;
      }
    }

    public bool UserDefinitionEnabled
    {
      set { this.textBoxUserDefinition.Enabled = value; }
    }

    /// <summary>
    /// Skipped while the box has focus so typing is not overwritten; TextChanged is detached during
    /// the set so the value does not echo back.
    /// </summary>
    public string UserDefinitionText
    {
      set
      {
        if (this.textBoxUserDefinition.Focused) return;

        this.textBoxUserDefinition.TextChanged -= this.TextBoxUserDefinitionTextChanged;
        this.textBoxUserDefinition.Text = value;
        this.textBoxUserDefinition.TextChanged += this.TextBoxUserDefinitionTextChanged;
      }
    }

    public bool AddEnabled { set { this.mAddButton.Enabled = value; } }

    public bool DeleteEnabled { set { this.mDelButton.Enabled = value; } }

    /// <summary>
    /// Turns the whole editing area on or off together. Turning it off also empties the fielding
    /// string box, which through RichTextBox1TextChanged sends an empty string to the controller.
    /// </summary>
    public bool EnabledEnabled
    {
      set
      {
        this.CheckBoxesEnabled = value;
        if (!this.CheckBoxesEnabled)
        {
          this.richTextBox1.Text = string.Empty;
        }
        this.tableLayoutLeft.Enabled = this.CheckBoxesEnabled;
        this.listView1.Enabled = this.CheckBoxesEnabled;
        this.richTextBox1.Enabled = this.CheckBoxesEnabled;
      }
    }

    /// <summary>
    /// Each value is written only when the controller marks that field enabled and the tool has the
    /// tagged cell; ToolChanged fires once if either write happened. An ArgumentException from a
    /// write is shown in a message box; a write made before it stays in place and ToolChanged is
    /// not raised.
    /// </summary>
    void IFieldingView.ApplyChanges(string fieldingString, string fieldingDefinition)
    {
      try
      {
        if (this.mOcrTool != null)
        {
          bool changed = false;

          if (this.mController.FieldingStringEnabled)
          {
            var fieldingStringLocation = this.mOcrTool.FindTaggedLocation("FieldingString");
            if (fieldingStringLocation.IsValid)
            {
              this.InSight.SetString(fieldingStringLocation, fieldingString);
              changed = true;
            }
          }

          if (this.mController.FieldingDefinitionEnabled)
          {
            var definitionLocation = this.mOcrTool.FindTaggedLocation("FieldingDefinition");
            if (definitionLocation.IsValid)
            {
              this.InSight.SetString(definitionLocation, fieldingDefinition);
              changed = true;
            }
          }

          if (changed)
            FireToolChanged();
        }
      }
      catch (ArgumentException ex)
      {
        SolmetorMessageBox.Show(ex.Message, EZBuilderView.Resources.EZBuilderView.GeneralStringError, SolmetorMessageBoxButtons.OK,
            SolmetorMessageBoxIcons.Exclamation);
      }
    }

    public void InitializeMinimumStringLength(int minValue, int maxValue, int currentValue) { }

    public void InitializeMaximumStringLength(int minValue, int maxValue, int currentValue) { }

    public void InitializeMaximumStartIndex(int minValue, int maxValue, int currentValue) { }

    public void InitializeMinimumEndIndex(int minValue, int maxValue, int currentValue) { }

    public int MaximumStringLengthValue { set { } }

    public int MinimumStringLengthValue { set { } }

    public int MaximumStartIndexValue { set { } }

    public int MinimumEndIndexValue { set { } }

    public bool UseVariableLengthFieldingChecked { set { } }

    public bool IgnoreUnfieldedCharacterChecked { set { } }

    public bool MaximumStringLengthEnabled { set { } }

    public bool MinimumStringLengthEnabled { set { } }

    public bool MaximumStartIndexEnabled { set { } }

    public bool MinimumEndIndexEnabled { set { } }

    public bool UseVariableLengthFieldingEnabled { set { } }

    /// <summary>
    /// Unlike the length, index and variable-length setters above, whose bodies are empty, this one
    /// reaches a control.
    /// </summary>
    public bool IgnoreUnfieldedCharacterEnabled { set { this.chkIgnoreUnfieldedChars.Enabled = value; } }

    /// <summary>
    /// Explicit implementation lets the controller queue work onto this control's UI thread through
    /// the interface.
    /// </summary>
    IAsyncResult IFieldingView.BeginInvoke(Delegate method) { return this.BeginInvoke(method); }

    #endregion

    /// <summary>
    /// Null-conditional invoke, so raising with no subscribers does nothing.
    /// </summary>
    private void FireToolChanged()
    {
      this.ToolChanged?.Invoke(this, EventArgs.Empty);
    }

    public event EventHandler ToolChanged;

    /// <summary>
    /// Detaches from InSight on both the disposing and finalizer paths, before disposing designer
    /// components and the bold font.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      this.InSight = null;

      if (disposing)
      {
        if (this.components != null)
          this.components.Dispose();
        if (this.mBoldFont != null)
        {
          this.mBoldFont.Dispose();
          this.mBoldFont = null;
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and nests the child controls, with layout values taken from the resource file. It
    /// also wires the rich text box events and the Load handler and sets the image keys the
    /// constructor indexes by position.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OCRMaxFieldingControl));
      this.pnlScrollLeft = new Cognex.InSight.Controls.UI.ScrollPanel();
      this.tableLayoutRight = new System.Windows.Forms.TableLayoutPanel();
      this.radCommandBar1 = new Cognex.InSight.Controls.UI.CommandBar();
      this.commandBarRowElement1 = new Telerik.WinControls.UI.CommandBarRowElement();
      this.commandBarStripElement1 = new Telerik.WinControls.UI.CommandBarStripElement();
      this.listView1 = new Cognex.InSight.Controls.UI.GridView();
      this.textUser = new Telerik.WinControls.UI.RadTextBoxControl();
      this.labelUserDefinition = new Cognex.Controls.Label();
      this.textBoxUserDefinition = new Telerik.WinControls.UI.RadTextBoxControl();
      this.labelUser = new Cognex.Controls.Label();
      this.richTextBox1 = new System.Windows.Forms.RichTextBox();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      this.tableLayoutMain = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutLeft = new System.Windows.Forms.TableLayoutPanel();
      this.label1 = new Cognex.Controls.Label();
      this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
      this.labelCharCount = new Cognex.Controls.Label();
      this.labelSubst = new Cognex.Controls.Label();
      this.chkIgnoreUnfieldedChars = new Cognex.InSight.EZBuilderView.Controls.SolmetorCheckBoxControl();
      ((System.ComponentModel.ISupportInitialize)(this.pnlScrollLeft)).BeginInit();
      this.pnlScrollLeft.PanelContainer.SuspendLayout();
      this.pnlScrollLeft.SuspendLayout();
      this.tableLayoutRight.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.radCommandBar1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.listView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.listView1.MasterTemplate)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textUser)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textBoxUserDefinition)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      this.tableLayoutMain.SuspendLayout();
      this.tableLayoutLeft.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
      this.radPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlScrollLeft
      // 
      resources.ApplyResources(this.pnlScrollLeft, "pnlScrollLeft");
      this.pnlScrollLeft.Name = "pnlScrollLeft";
      // 
      // pnlScrollLeft.PanelContainer
      // 
      resources.ApplyResources(this.pnlScrollLeft.PanelContainer, "pnlScrollLeft.PanelContainer");
      this.pnlScrollLeft.PanelContainer.Controls.Add(this.tableLayoutRight);
      this.pnlScrollLeft.RootElement.MinSize = new System.Drawing.Size(0, 0);
      // 
      // tableLayoutRight
      // 
      resources.ApplyResources(this.tableLayoutRight, "tableLayoutRight");
      this.tableLayoutRight.Controls.Add(this.radCommandBar1, 0, 0);
      this.tableLayoutRight.Controls.Add(this.listView1, 0, 1);
      this.tableLayoutRight.Controls.Add(this.textUser, 0, 3);
      this.tableLayoutRight.Controls.Add(this.labelUserDefinition, 1, 2);
      this.tableLayoutRight.Controls.Add(this.textBoxUserDefinition, 1, 3);
      this.tableLayoutRight.Controls.Add(this.labelUser, 0, 2);
      this.tableLayoutRight.Name = "tableLayoutRight";
      // 
      // radCommandBar1
      // 
      this.tableLayoutRight.SetColumnSpan(this.radCommandBar1, 2);
      resources.ApplyResources(this.radCommandBar1, "radCommandBar1");
      this.radCommandBar1.Name = "radCommandBar1";
      this.radCommandBar1.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] {
            this.commandBarRowElement1});
      // 
      // commandBarRowElement1
      // 
      this.commandBarRowElement1.MinSize = new System.Drawing.Size(25, 25);
      this.commandBarRowElement1.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.commandBarStripElement1});
      // 
      // commandBarStripElement1
      // 
      resources.ApplyResources(this.commandBarStripElement1, "commandBarStripElement1");
      this.commandBarStripElement1.GradientAngle = 180F;
      this.commandBarStripElement1.Grip.AngleTransform = ((float)(resources.GetObject("resource.AngleTransform")));
      this.commandBarStripElement1.Name = "commandBarStripElement1";
      this.commandBarStripElement1.OverflowButton.AngleTransform = ((float)(resources.GetObject("resource.AngleTransform1")));
      this.commandBarStripElement1.StretchHorizontally = false;
      this.commandBarStripElement1.StretchVertically = false;
      ((Telerik.WinControls.UI.RadCommandBarGrip)(this.commandBarStripElement1.GetChildAt(0))).AngleTransform = ((float)(resources.GetObject("resource.AngleTransform2")));
      ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.commandBarStripElement1.GetChildAt(2))).AngleTransform = ((float)(resources.GetObject("resource.AngleTransform3")));
      // 
      // listView1
      // 
      this.tableLayoutRight.SetColumnSpan(this.listView1, 2);
      resources.ApplyResources(this.listView1, "listView1");
      this.listView1.MasterTemplate.AllowCellContextMenu = false;
      this.listView1.MasterTemplate.AllowColumnHeaderContextMenu = false;
      this.listView1.Name = "listView1";
      this.listView1.RootElement.MinSize = new System.Drawing.Size(0, 97);
      this.listView1.ShowNoDataText = false;
      // 
      // textUser
      // 
      resources.ApplyResources(this.textUser, "textUser");
      this.textUser.Name = "textUser";
      this.textUser.RootElement.AccessibleDescription = resources.GetString("textUser.RootElement.AccessibleDescription");
      this.textUser.RootElement.AccessibleName = resources.GetString("textUser.RootElement.AccessibleName");
      this.textUser.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("textUser.RootElement.Alignment")));
      this.textUser.RootElement.AngleTransform = ((float)(resources.GetObject("textUser.RootElement.AngleTransform")));
      this.textUser.RootElement.FlipText = ((bool)(resources.GetObject("textUser.RootElement.FlipText")));
      this.textUser.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("textUser.RootElement.Margin")));
      this.textUser.RootElement.Text = resources.GetString("textUser.RootElement.Text");
      this.textUser.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("textUser.RootElement.TextOrientation")));
      this.textUser.TabStop = false;
      // 
      // labelUserDefinition
      // 
      this.labelUserDefinition.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.labelUserDefinition, "labelUserDefinition");
      this.labelUserDefinition.Name = "labelUserDefinition";
      // 
      // textBoxUserDefinition
      // 
      resources.ApplyResources(this.textBoxUserDefinition, "textBoxUserDefinition");
      this.textBoxUserDefinition.Name = "textBoxUserDefinition";
      this.textBoxUserDefinition.RootElement.AccessibleDescription = resources.GetString("textBoxUserDefinition.RootElement.AccessibleDescription");
      this.textBoxUserDefinition.RootElement.AccessibleName = resources.GetString("textBoxUserDefinition.RootElement.AccessibleName");
      this.textBoxUserDefinition.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("textBoxUserDefinition.RootElement.Alignment")));
      this.textBoxUserDefinition.RootElement.AngleTransform = ((float)(resources.GetObject("textBoxUserDefinition.RootElement.AngleTransform")));
      this.textBoxUserDefinition.RootElement.FlipText = ((bool)(resources.GetObject("textBoxUserDefinition.RootElement.FlipText")));
      this.textBoxUserDefinition.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("textBoxUserDefinition.RootElement.Margin")));
      this.textBoxUserDefinition.RootElement.Text = resources.GetString("textBoxUserDefinition.RootElement.Text");
      this.textBoxUserDefinition.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("textBoxUserDefinition.RootElement.TextOrientation")));
      this.textBoxUserDefinition.TabStop = false;
      // 
      // labelUser
      // 
      this.labelUser.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.labelUser, "labelUser");
      this.labelUser.Name = "labelUser";
      // 
      // richTextBox1
      // 
      this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
      resources.ApplyResources(this.richTextBox1, "richTextBox1");
      this.richTextBox1.Name = "richTextBox1";
      this.richTextBox1.SelectionChanged += new System.EventHandler(this.RichTextBox1SelectionChanged);
      this.richTextBox1.TextChanged += new System.EventHandler(this.RichTextBox1TextChanged);
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "Delete.ico");
      this.imageList1.Images.SetKeyName(1, "FileFolderNew.ico");
      // 
      // errorProvider1
      // 
      this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
      this.errorProvider1.ContainerControl = this;
      // 
      // tableLayoutMain
      // 
      resources.ApplyResources(this.tableLayoutMain, "tableLayoutMain");
      this.tableLayoutMain.Controls.Add(this.pnlScrollLeft, 0, 0);
      this.tableLayoutMain.Controls.Add(this.tableLayoutLeft, 0, 0);
      this.tableLayoutMain.Name = "tableLayoutMain";
      // 
      // tableLayoutLeft
      // 
      resources.ApplyResources(this.tableLayoutLeft, "tableLayoutLeft");
      this.tableLayoutLeft.Controls.Add(this.label1, 0, 0);
      this.tableLayoutLeft.Controls.Add(this.radPanel1, 0, 1);
      this.tableLayoutLeft.Controls.Add(this.labelCharCount, 0, 2);
      this.tableLayoutLeft.Controls.Add(this.labelSubst, 0, 3);
      this.tableLayoutLeft.Controls.Add(this.chkIgnoreUnfieldedChars, 0, 4);
      this.tableLayoutLeft.Name = "tableLayoutLeft";
      // 
      // label1
      // 
      this.label1.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // radPanel1
      // 
      resources.ApplyResources(this.radPanel1, "radPanel1");
      this.radPanel1.Controls.Add(this.richTextBox1);
      this.radPanel1.Name = "radPanel1";
      // 
      // labelCharCount
      // 
      this.labelCharCount.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.labelCharCount, "labelCharCount");
      this.labelCharCount.Name = "labelCharCount";
      // 
      // labelSubst
      // 
      resources.ApplyResources(this.labelSubst, "labelSubst");
      this.labelSubst.BackColor = System.Drawing.Color.Transparent;
      this.labelSubst.Name = "labelSubst";
      // 
      // chkIgnoreUnfieldedChars
      // 
      resources.ApplyResources(this.chkIgnoreUnfieldedChars, "chkIgnoreUnfieldedChars");
      this.chkIgnoreUnfieldedChars.Name = "chkIgnoreUnfieldedChars";
      // 
      // OCRMaxFieldingControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutMain);
      this.Name = "OCRMaxFieldingControl";
      this.Load += new System.EventHandler(this.FieldingControl_Load);
      this.pnlScrollLeft.PanelContainer.ResumeLayout(false);
      this.pnlScrollLeft.PanelContainer.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pnlScrollLeft)).EndInit();
      this.pnlScrollLeft.ResumeLayout(false);
      this.tableLayoutRight.ResumeLayout(false);
      this.tableLayoutRight.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.radCommandBar1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.listView1.MasterTemplate)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.listView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textUser)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textBoxUserDefinition)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      this.tableLayoutMain.ResumeLayout(false);
      this.tableLayoutLeft.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
      this.radPanel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
  }
}
