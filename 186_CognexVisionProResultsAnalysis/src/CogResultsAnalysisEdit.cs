/*
 * Hosts the editor for a CogResultsAnalysisTool, where a user builds, reorders, renames and
 * deletes the expressions of its run params and watches their evaluated values. The expression
 * collection ana_ is copied into exprTable_, which feeds expGrid through custom column styles.
 * Their commit, pre-edit, enable and color callbacks write edits back into ana_ and color cells
 * from the latest evaluation held in evals_. The tool's last Result, res_, is copied separately
 * into resTable_ for the read-only resGrid on the results tab. Change events from the run params,
 * the tool or its user data are moved onto the UI thread, and ToolSyncObject.ThreadID is bound to
 * that thread while the tables are rebuilt. Most handlers that touch ana_ try the tool lock once
 * when called off the bound thread and give up quietly if it is busy.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ResultsAnalysis;

namespace Cognex.VisionPro.ResultsAnalysis
{
    /// <summary>
    /// Edit control for a results analysis tool. It inherits the main toolbar, tab control,
    /// imlButtons image list, electric and tooltip buttons and ToolSyncObject from
    /// CogToolEditControlBase. The constructor hides the inherited image display and its display
    /// buttons.
    /// </summary>
    [ToolboxBitmap(typeof(Cognex.VisionPro.ResultsAnalysis.CogResultsAnalysisEdit)),
    ToolboxItem(true),
    DesignTimeVisible(true)]
    public class CogResultsAnalysisEdit : Cognex.VisionPro.CogToolEditControlBase
    {
        /// <summary>
        /// Editable copy of ana_ shown in expGrid, one row per evaluated expression, with string
        /// columns Name, Argument0, Operator, Argument1, Value and a bool Output column. Handlers
        /// treat a row index here and an index into ana_ (ana_.GetKey(row)) as the same expression,
        /// so the table must be rebuilt whenever ana_ changes order or size.
        /// </summary>
        System.Data.DataTable exprTable_;

        /// <summary>
        /// Read-only copy of res_.EvaluatedExpressions shown in resGrid. It has the same columns as
        /// exprTable_ except Output.
        /// </summary>
        System.Data.DataTable resTable_;

        /// <summary>
        /// Editor controls taken from the column styles in AddExpressionTableStyle. They are kept
        /// so argument lists can be filled before an edit and so toolBar2_ButtonClick can hide any
        /// open editor before the expression list is changed under it.
        /// </summary>
        System.Windows.Forms.ComboBox opsCombo_;
        System.Windows.Forms.ComboBox arg0Combo_;
        System.Windows.Forms.ComboBox arg1Combo_;
        System.Windows.Forms.TextBox nameTextBox_;

        /// <summary>
        /// Counter that MakeUniqueName turns into a letter suffix through Radix26. It only goes up
        /// and is shared by the Expr and Input prefixes, and nothing in this class resets it when
        /// the subject changes.
        /// </summary>
        uint nextName_;

        #region expression strings
        /// <summary>
        /// Column names shared by both tables and all column styles. kArg0 and kArg1 are also
        /// compared with ArgumentException.ParamName to tie an evaluation error to one argument
        /// cell, and kOutput is compared with expression keys so that a row named Output cannot be
        /// deleted or moved.
        /// </summary>
        private const String kName = "Name";
        private const String kArg0 = "Argument0";
        private const String kArg1 = "Argument1";
        private const String kOperator = "Operator";
        private const String kValue = "Value";

        private const String kOutput = "Output";
        private MyDataGrid expGrid;
        /// <summary>
        /// Run params of the current subject. UpdateRunParams sets it and moves the Changed
        /// subscription to it, so only the current collection raises analysis_Changed.
        /// </summary>
        private CogResultsAnalysisRunParams ana_ = null;
        /// <summary>
        /// Evaluation info from the last ana_.Execute() in RefreshExpressionTable. Icons, cell
        /// colors and tips for expGrid read it, sometimes by row index and sometimes by expression
        /// key.
        /// </summary>
        private CogResultsAnalysisEvaluationInfoCollection evals_ = null;
        /// <summary>
        /// The tool's Result as taken in UpdateResults. Only the results grid and its callbacks
        /// read it.
        /// </summary>
        private CogResultsAnalysisResult res_ = null;
        /// <summary>
        /// Maps an expression name to true when the tool has an output terminal of that name.
        /// RefreshExpressionTable stores false for every other row key, and code that calls
        /// ToString on an entry relies on a refresh having added that key.
        /// </summary>
        private Hashtable _isOutput;
        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolBar toolBar2;
        private System.Windows.Forms.ToolBarButton tbbAddExpression;
        private System.Windows.Forms.ToolBarButton tbbAddInput;
        private System.Windows.Forms.ToolBarButton tbbAddVectorInput;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ToolBarButton tbbMoveUp;
        private System.Windows.Forms.ToolBarButton tbbMoveDown;
        private System.Windows.Forms.TabPage tabResults;
        private System.Windows.Forms.ToolBarButton tbbDelete;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboDecisionExpression;
        private System.Windows.Forms.ComboBox cboDecisionOutput;
        private System.Windows.Forms.TextBox txtTmpResult;
        private MyDataGrid resGrid;
        private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn4;
        private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn5;
        private System.Windows.Forms.Label electricLabel;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Builds both tables, binds each to its grid through its own DataSet, installs the custom
        /// column styles and trims the inherited toolbar. InitializeComponent has to run first
        /// because it creates expGrid, resGrid and dataGridTableStyle1, which later steps use.
        /// </summary>
        public CogResultsAnalysisEdit()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            _isOutput = new Hashtable();

            // setup expression table
            exprTable_ = new System.Data.DataTable("ExpressionTable");
            exprTable_.Columns.Add(new System.Data.DataColumn(kName));
            exprTable_.Columns.Add(new System.Data.DataColumn(kArg0));
            exprTable_.Columns.Add(new System.Data.DataColumn(kOperator));
            exprTable_.Columns.Add(new System.Data.DataColumn(kArg1));
            exprTable_.Columns.Add(new
                System.Data.DataColumn(kValue));

            //Default output flag is false
            exprTable_.Columns.Add(new
                System.Data.DataColumn(kOutput, typeof(bool)));

            // give these table to  their respective grids
            System.Data.DataSet ds = new System.Data.DataSet();
            // The DataSet table name and the member passed to SetDataBinding must match the
            // MappingName "ExpressionTable" that AddExpressionTableStyle gives its table style, or
            // the custom columns would not attach.
            ds.Tables.Add(exprTable_);
            expGrid.SetDataBinding(ds, "ExpressionTable");

            // setup results table
            resTable_ = new System.Data.DataTable("EvaluationInfo");
            resTable_.Columns.Add(new System.Data.DataColumn(kName));
            resTable_.Columns.Add(new System.Data.DataColumn(kArg0));
            resTable_.Columns.Add(new System.Data.DataColumn(kOperator));
            resTable_.Columns.Add(new System.Data.DataColumn(kArg1));
            resTable_.Columns.Add(new
                System.Data.DataColumn(kValue));

            // resTable_ gets its own DataSet so its name "EvaluationInfo" maps to
            // dataGridTableStyle1, whose MappingName the designer set to that value.
            System.Data.DataSet ds1 = new System.Data.DataSet();
            ds1.Tables.Add(resTable_);
            resGrid.SetDataBinding(ds1, "EvaluationInfo");

            // Order matters. Both style builders ask BindingContext for the grid's
            // CurrencyManager, so the bindings must exist already, and AddResultsTableStyle copies
            // the row height from expGrid.TableStyles[0], so the expression style must be added
            // first.
            AddExpressionTableStyle();
            AddResultsTableStyle();

            // Hide some buttons
            this.cogToolDisplay1.Visible = false;
            // The tool has no image, so the display buttons are removed from the inherited
            // toolbar.
            this.toolBar1.Buttons.Remove(this.tbbLocalDisplay);
            this.toolBar1.Buttons.Remove(this.tbbFloatingDisplay);
            this.toolBar1.Buttons.Remove(this.tbbFloatingResults);

            // Configure Electric Button
            this.tbbElectric.Enabled = true;
            // The electric label carries the base class's electric indicator at its left edge.
            // When tbbElectric is pushed, analysis_Changed runs the tool after each change to the
            // run params.
            this.electricProvider.SetElectric(this.electricLabel, true);
            this.electricProvider.SetElectricIconAlignment(this.electricLabel, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);

            // Configure for floating results
            tbbFloatingResults.Enabled = true;

            // Configure tooltips button
            this.tbbToolTips.Enabled = true;
            // As a toggle button, tbbToolTips hands its pushed state to OnToolTipsClick, which
            // turns tips on or off in both grids and toolBar2.
            this.tbbToolTips.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;

            // ana_ is still null here. The button update only reaches ana_ when expGrid reports a
            // current row, which an empty grid is not expected to do.
            updateToolbarButtons();

            localizeGUI();
        }

        /// <summary>
        /// Replaces the toolBar2 tooltips and the results tab caption with localized strings. If
        /// any lookup throws, the remaining controls keep the text set by the designer resources,
        /// while strings assigned before the failure stay in place.
        /// </summary>
        private void localizeGUI()
        {
            try
            {
                tbbAddExpression.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "RktbbAddExpression");
                tbbAddInput.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "RktbbAddInput");
                tbbAddVectorInput.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "RktbbAddVectorInput");
                tbbDelete.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "RktbbDelete");
                tbbMoveUp.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "RktbbMoveUp");
                tbbMoveDown.ToolTipText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "RktbbMoveDown");

                this.tabResults.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "RktabResults");
            }
            catch
            {
                // this should leave the original text there
            }
        }

        /// <summary>
        /// Row-icon callback for expGrid. It picks an image from imlButtons by the kind of
        /// expression at the row and, for result expressions, by the outcome stored in evals_ for
        /// that row. Vector input is tested before plain input so it gets its own icon even if it
        /// also passes the input test.
        /// </summary>
        System.Drawing.Image expGrid_GetRowIcon(int row)
        {
            if (ana_ == null)
                return null;

            // Locking pattern used throughout this class. If the tool is bound to another thread,
            // the lock is tried once without waiting, and if it is busy the callback returns a
            // neutral value (here, no icon) instead of blocking the UI. On the bound thread no
            // lock is taken, and the finally block releases only a lock taken here.
            bool locked = false;
            try
            {
                if (ToolSyncObject != null &&
                    ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
                {
                    locked = ToolSyncObject.TryLock();
                    if (!locked) return null;
                }
                // The grid can ask for a row that ana_ no longer has, for example while the table
                // is rebuilt after a delete, so such rows get no icon.
                if (row >= ana_.Count)
                    return null;

                // we need to determine which type of row it is to display the buttons
                // correctly
                string key = ana_.GetKey(row);
                CogResultsAnalysisExpression ce = ana_[key];
                if (ce == null)
                    return null;

                // image list indices: 18 generic, 19 input, 20 vector input,
                // 21 result, 22 result error, 23 result accept, 24 result fail
                if (ce is CogResultsAnalysisVectorInputExpression)
                    return (imlButtons.Images[20]);
                else if (ce is CogResultsAnalysisInputExpression)
                {
                    return (imlButtons.Images[19]);
                }
                else if (ce is CogResultsAnalysisResultExpression)
                {
                    // Before any refresh has run evals_ is null, and a result row then shows the
                    // plain result icon.
                    if (evals_ == null)
                        return (imlButtons.Images[21]);

                    // true and false conditions are special
                    if (evals_[row].Success == false)
                        return (imlButtons.Images[22]);

                    // Value is cast to CogResultsAnalysisOutputConstants. Ignore, Fail and Accept
                    // each map to their own icon, and any other value falls through to the Ignore
                    // icon below.
                    if ((CogResultsAnalysisOutputConstants)evals_[row].Value == CogResultsAnalysisOutputConstants.Ignore)
                        return (imlButtons.Images[21]);
                    if ((CogResultsAnalysisOutputConstants)evals_[row].Value == CogResultsAnalysisOutputConstants.Fail)
                        return (imlButtons.Images[24]);
                    if ((CogResultsAnalysisOutputConstants)evals_[row].Value == CogResultsAnalysisOutputConstants.Accept)
                        return (imlButtons.Images[23]);

                    // default is the ignore icon
                    return (imlButtons.Images[21]);
                }
                else
                {
                    return (imlButtons.Images[18]);
                }

            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        /// <summary>
        /// Same icon choice as expGrid_GetRowIcon, but read from res_, the tool's last run. It
        /// takes no lock and shows that run's outcome rather than a fresh evaluation of the edited
        /// expressions.
        /// </summary>
        System.Drawing.Image resGrid_GetRowIcon(int row)
        {
            if (res_ == null)
                return null;

            // we need to determine which type of row it is to display the buttons
            // correctly
            CogResultsAnalysisEvaluationInfoCollection evals = res_.EvaluatedExpressions;
            if (row >= evals.Count)
                return null;

            CogResultsAnalysisExpression ce = evals[row].Expression;
            if (ce == null)
                return null;

            if (ce is CogResultsAnalysisVectorInputExpression)
                return (imlButtons.Images[20]);
            else if (ce is CogResultsAnalysisInputExpression)
            {
                return (imlButtons.Images[19]);
            }
            else if (ce is CogResultsAnalysisResultExpression)
            {
                // If the stored entry is missing, the row shows the plain result icon instead of
                // dereferencing it.
                CogResultsAnalysisEvaluationInfo eval = evals[row];
                if (eval == null)
                    return (imlButtons.Images[21]);

                // true and false conditions are special
                if (eval.Success == false)
                    return (imlButtons.Images[22]);
                if ((CogResultsAnalysisOutputConstants)eval.Value == CogResultsAnalysisOutputConstants.Ignore)
                    return (imlButtons.Images[21]);
                if ((CogResultsAnalysisOutputConstants)eval.Value == CogResultsAnalysisOutputConstants.Fail)
                    return (imlButtons.Images[24]);
                if ((CogResultsAnalysisOutputConstants)eval.Value == CogResultsAnalysisOutputConstants.Accept)
                    return (imlButtons.Images[23]);

                // default is the ignore icon
                return (imlButtons.Images[21]);

            }
            else
            {
                return (imlButtons.Images[18]);
            }
        }


        /// <summary>
        /// Fill callback for the Value column's vector view. It evaluates the row's expression
        /// again in a new context over ana_ and, when the result is an array, returns one display
        /// line per element. Returns false when the lock is busy, the row is past the end of ana_,
        /// evaluation throws or the value is not an array.
        /// </summary>
        private bool FillExpressionGridVectorValue(int row, ref string[] lines)
        {
            bool locked = false;
            try
            {
                if (ToolSyncObject != null &&
                    ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
                {
                    locked = ToolSyncObject.TryLock();
                    if (!locked) return false;
                }

                //Get all the value from CogResultsAnalysisEvaluatoinInfoCollection  
                if (row < ana_.Count)
                {
                    // get the value to as the top level arrary
                    string key = ana_.GetKey(row);
                    CogResultsAnalysisExpression ce = ana_[key];

                    // A fresh evaluation context is built for each call, so the lines reflect ana_
                    // as it is now and not evals_ from the last refresh.
                    CogResultsAnalysisEvaluationContext acec = new CogResultsAnalysisEvaluationContext(ana_);
                    object val;
                    try
                    {
                        // Evaluation errors are swallowed and the cell simply offers no vector
                        // list. The error itself is shown through the Value text and the tips.
                        val = acec.EvaluateExpression(ce);
                    }
                    catch (System.Exception)
                    {
                        return false;
                    }
                    if (val is Array)
                    {

                        Array as1 = (Array)val;
                        int h = as1.Length;
                        lines = new string[h];
                        for (int i = 0; i < h; i++)
                        {
                            // if the element is a class, append the class name to the value

                            object obj = as1.GetValue(i);
                            // Elements of a class type other than string are shown as their type
                            // name and index. A three-element array of a class Foo gives Foo[0],
                            // Foo[1] and Foo[2], while a double array {1.5, 2} gives 1.5 and 2,
                            // and a null element gives an empty line through Convert.ToString.
                            Type t = (obj == null) ? null : obj.GetType();
                            if (t != null && t.IsClass && (t != typeof(System.String)))
                                lines[i] = t.Name + "[" + i.ToString() + "]";
                            else
                                lines[i] = Convert.ToString(obj);
                        }

                        return true;
                    }
                    else
                        return false;
                }


                return false;

            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }


          /// <summary>
          /// Vector view fill for resGrid. It reads the value stored in res_ for the row instead of
          /// evaluating again, and converts every element with Convert.ToString, so class elements
          /// show their own ToString text here. A failed entry or a non-array value returns false.
          /// </summary>
          private bool FillResultGridVectorValue(int row, ref string[] lines)
        {
              if (res_ != null)
              {
                  CogResultsAnalysisEvaluationInfoCollection evs = res_.EvaluatedExpressions;
                  CogResultsAnalysisEvaluationInfo ev = evs[row];
                  if (ev.Success && ev.Value is System.Array)
                  {
                      System.Array as1 = (System.Array)ev.Value;
                      int h = as1.Length;
                      lines = new string[h];
                      for (int i = 0; i < h; i++)
                          lines[i] = Convert.ToString(as1.GetValue(i));

                      return true;
                  }
              }
          
            return false;
        }

        /// <summary>
        /// Builds the six column styles for expGrid in the order Name, Argument0, Operator,
        /// Argument1, Value, Output. That order gives the column indexes 1, 3 and 4 that
        /// expGrid_NeedTipText tests. Each editable column gets a commit handler that writes into
        /// ana_, plus enable and color callbacks that read ana_ and evals_.
        /// </summary>
        private void AddExpressionTableStyle()
        {
            System.Windows.Forms.DataGridTableStyle ts = new System.Windows.Forms.DataGridTableStyle();
            ts.MappingName = "ExpressionTable";


            //
            // name column 
            //
            DataGridEnableTextBoxColumn textBoxColumn =
                new DataGridEnableTextBoxColumn(new DataGridEnableTextBoxColumn.CommitDataHandler(name_CommitData));
            textBoxColumn.MappingName = CogResultsAnalysisEdit.kName;
            textBoxColumn.HeaderText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "Rkname_CommitData");
            textBoxColumn.ColorCell += new ColorCellHandler(name_ColorCell);
            textBoxColumn.Width = 120;
            // The name editor is kept so toolBar2_ButtonClick can hide it before the rows change.
            this.nameTextBox_ = textBoxColumn.TextBox;
            ts.GridColumnStyles.Add(textBoxColumn);

            //
            // Arg0
            //
            DataGridComboBoxColumn textBoxColumn2 =
                new DataGridComboBoxColumn(new DataGridEnableTextBoxColumn.CommitDataHandler(arg0_CommitData));
            textBoxColumn2.MappingName = CogResultsAnalysisEdit.kArg0;
            textBoxColumn2.HeaderText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "Rkarg0_CommitData");
            // CheckCellEnabled decides per row whether the cell can be edited, and ComboPreEdit
            // refills the shared combo for that row just before it opens. The list therefore
            // always reflects the row being edited.
            textBoxColumn2.CheckCellEnabled += new EnableCellEventHandler(this.Arg0EnableCellEventHandler);
            textBoxColumn2.ComboPreEdit += new ComboPreEditHandler(this.arg0_ComboPreEdit);
            textBoxColumn2.ColorCell += new ColorCellHandler(this.arg0_ColorCell);
            textBoxColumn2.Width = 120;
            this.arg0Combo_ = textBoxColumn2.ColumnComboBox;

            ts.GridColumnStyles.Add(textBoxColumn2);

            // base the hieght of the rows on the combo box height
            // so the combobox doesn't get clipped
            ts.PreferredRowHeight = textBoxColumn2.ColumnComboBox.Height + 1;

            //
            // combo box column
            //	

            textBoxColumn2 =
                new DataGridComboBoxColumn(new DataGridEnableTextBoxColumn.CommitDataHandler(ops_CommitData));
            textBoxColumn2.MappingName = CogResultsAnalysisEdit.kOperator;
            textBoxColumn2.HeaderText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "Rkops_CommitData");

            // DisplayMember shows each operator's DisplayName, while the item itself stays an
            // operator object. ops_CommitData casts that object back to
            // CogResultsAnalysisOperator. DropDownList stops free text, so nothing but a listed
            // operator can reach that cast.
            opsCombo_ = textBoxColumn2.ColumnComboBox;
            opsCombo_.DisplayMember = "DisplayName";
            opsCombo_.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            textBoxColumn2.ColorCell += new ColorCellHandler(ops_ColorCell);
            textBoxColumn2.CheckCellEnabled += new EnableCellEventHandler(this.OpsEnableCellEventHandler);
            textBoxColumn2.Width = 120;
            // add the arithmetic operators
            opsCombo_.Items.Add((new CogResultsAnalysisNullExpression()).Operator);
            foreach (CogResultsAnalysisOperator op in CogResultsAnalysisArithmaticOps.Operators)
                opsCombo_.Items.Add(op);
            foreach (CogResultsAnalysisOperator op in CogResultsAnalysisRelationalOps.Operators)
                opsCombo_.Items.Add(op);
            foreach (CogResultsAnalysisOperator op in CogResultsAnalysisStringOps.Operators)
                opsCombo_.Items.Add(op);
            foreach (CogResultsAnalysisOperator op in CogResultsAnalysisLogicalOps.Operators)
                opsCombo_.Items.Add(op);
            opsCombo_.Items.Add(new CogResultsAnalysisLogicalNotOperator());
            foreach (CogResultsAnalysisOperator op in CogResultsAnalysisVectorOps.Operators)
                opsCombo_.Items.Add(op);

            ts.GridColumnStyles.Add(textBoxColumn2);

            //
            // Arg1
            //
            textBoxColumn2 =
                new DataGridComboBoxColumn(new DataGridEnableTextBoxColumn.CommitDataHandler(arg1_CommitData));
            textBoxColumn2.MappingName = CogResultsAnalysisEdit.kArg1;
            textBoxColumn2.HeaderText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "Rkarg1_CommitData");
            textBoxColumn2.CheckCellEnabled += new EnableCellEventHandler(this.Arg1EnableCellEventHandler);
            textBoxColumn2.ComboPreEdit += new ComboPreEditHandler(arg1_ComboPreEdit);
            textBoxColumn2.ColorCell += new ColorCellHandler(arg1_ColorCell);
            textBoxColumn2.Width = 120;
            this.arg1Combo_ = textBoxColumn2.ColumnComboBox;

            ts.GridColumnStyles.Add(textBoxColumn2);

            // 
            // the value
            //

            // vector textbox column
            textBoxColumn = new DataGridVectorViewColumn(new DataGridFillVectorHandler(this.FillExpressionGridVectorValue));
            textBoxColumn.MappingName = CogResultsAnalysisEdit.kValue;
            textBoxColumn.HeaderText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "RkFillExpressionGridVectorValue");
            textBoxColumn.CheckCellEnabled += new EnableCellEventHandler(this.ValueEnableCellEventHandler);
            textBoxColumn.ColorCell += new ColorCellHandler(this.value_ColorCell);
            textBoxColumn.ReadOnly = true;
            textBoxColumn.Width = 120;

            ts.GridColumnStyles.Add(textBoxColumn);



            
            //
            // output
            //
            DataGridBoolEventColumn toolsSelectedColumn = new DataGridBoolEventColumn(5);

            toolsSelectedColumn.MappingName = kOutput;
            toolsSelectedColumn.HeaderText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "Rk5");
            // With AllowNull off, the check box has only two states, so the handler receives
            // plainly true or false.
            toolsSelectedColumn.AllowNull = false;
            toolsSelectedColumn.BoolValueChanged +=
                new BoolValueChangedEventHandler(dgbc_BoolValueChanged);
            toolsSelectedColumn.CheckCellEnabled += new EnableCellEventHandler(output_CheckCellEnabled);
            toolsSelectedColumn.ColorCell += new ColorCellHandler(output_ColorCell);
            ts.GridColumnStyles.Add(toolsSelectedColumn);



            expGrid.TableStyles.Add(ts);
            // The grid calls back for tooltip text and row icons, and a change of current cell
            // updates the move and delete buttons.
            expGrid.SetNeedTextCallback(new MyDataGrid.NeedTextCallback(expGrid_NeedTipText));
            expGrid.SetRowIconCallback(new MyDataGrid.RowIconCallback(expGrid_GetRowIcon));
            expGrid.CurrentCellChanged += new System.EventHandler(this.expGrid_CurrentCellChanged);
            // Turning off AllowNew on the bound DataView stops the grid from showing a blank row
            // for new entries. Expressions can only be added through toolBar2, so every table row
            // has an expression in ana_.
            System.Windows.Forms.CurrencyManager cm = (System.Windows.Forms.CurrencyManager)this.BindingContext[expGrid.DataSource, expGrid.DataMember];
            ((DataView)cm.List).AllowNew = false;
        }

            /// <summary>
            /// Rebuilds the designer-made dataGridTableStyle1 with custom read-only columns in the
            /// expression grid's order minus Output. Column indexes 1, 3 and 4 therefore mean the
            /// same in resGrid_NeedTipText. The designer's five plain text columns are cleared
            /// first so they do not appear alongside these.
            /// </summary>
            private void AddResultsTableStyle()
            {
                dataGridTableStyle1.GridColumnStyles.Clear();
                System.Windows.Forms.DataGridTableStyle ts = dataGridTableStyle1;

            //
            // name column 
            //
            DataGridEnableTextBoxColumn textBoxColumn =
                new DataGridEnableTextBoxColumn(null);
            textBoxColumn.MappingName = CogResultsAnalysisEdit.kName;
            textBoxColumn.HeaderText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "Rkname_CommitData");
            textBoxColumn.Width = 120;
            textBoxColumn.ReadOnly = true;
            textBoxColumn.CheckCellEnabled +=
                new EnableCellEventHandler(this.ResultsGridEnableCellEventHandler);
            ts.GridColumnStyles.Add(textBoxColumn);

            //
            // Arg0
            //
            textBoxColumn = new DataGridEnableTextBoxColumn(null);

            textBoxColumn.MappingName = CogResultsAnalysisEdit.kArg0;
            textBoxColumn.HeaderText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "Rkarg0_CommitData");
            textBoxColumn.Width = 120;
            textBoxColumn.ReadOnly = true;
            textBoxColumn.CheckCellEnabled +=
                new EnableCellEventHandler(this.ResultsGridEnableCellEventHandler);
            textBoxColumn.ColorCell +=
                new ColorCellHandler(resGrid_Arg0ColorCell);

            ts.GridColumnStyles.Add(textBoxColumn);

            // 
            // the operator
            //
            textBoxColumn = new DataGridEnableTextBoxColumn(null);
            textBoxColumn.MappingName = CogResultsAnalysisEdit.kOperator;
            textBoxColumn.HeaderText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "Rkops_CommitData");
            textBoxColumn.Width = 120;
            textBoxColumn.ReadOnly = true;
            textBoxColumn.CheckCellEnabled +=
                new EnableCellEventHandler(this.ResultsGridEnableCellEventHandler);
            ts.GridColumnStyles.Add(textBoxColumn);

            //
            // Arg1
            //
            textBoxColumn =
                new DataGridEnableTextBoxColumn(null);
            textBoxColumn.MappingName = CogResultsAnalysisEdit.kArg1;
            textBoxColumn.HeaderText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "Rkarg1_CommitData");
            textBoxColumn.Width = 120;
            textBoxColumn.ReadOnly = true;
            textBoxColumn.CheckCellEnabled +=
                new EnableCellEventHandler(this.ResultsGridEnableCellEventHandler);
            textBoxColumn.ColorCell +=
                new ColorCellHandler(this.resGrid_Arg1ColorCell);

            ts.GridColumnStyles.Add(textBoxColumn);

            // 
            // the value
            //
            textBoxColumn = new DataGridVectorViewColumn(new DataGridFillVectorHandler(this.FillResultGridVectorValue));
            textBoxColumn.MappingName = CogResultsAnalysisEdit.kValue;
            textBoxColumn.HeaderText = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "RkFillExpressionGridVectorValue");
            textBoxColumn.CheckCellEnabled += new EnableCellEventHandler(this.ResultsGridEnableCellEventHandler);
            textBoxColumn.ColorCell += new ColorCellHandler(this.resGrid_ValueColorCell);
            textBoxColumn.ReadOnly = true;
            textBoxColumn.Width = 120;

            ts.GridColumnStyles.Add(textBoxColumn);
            
            // The row height comes from the expression grid's first table style, so both grids
            // line up. This fails if AddExpressionTableStyle has not already run.
            ts.PreferredRowHeight = expGrid.TableStyles[0].PreferredRowHeight;

            resGrid.TableStyles.Add(this.dataGridTableStyle1);
            resGrid.SetNeedTextCallback(new MyDataGrid.NeedTextCallback(resGrid_NeedTipText));
            resGrid.SetRowIconCallback(new MyDataGrid.RowIconCallback(resGrid_GetRowIcon));
            System.Windows.Forms.CurrencyManager cm = (System.Windows.Forms.CurrencyManager)this.BindingContext[resGrid.DataSource, resGrid.DataMember];
            ((DataView)cm.List).AllowNew = false;

        }

        /// <summary>
        /// Turns the counter into letters by writing base-26 digits least significant first, with A
        /// as 0. Thus 0 gives A through the special case (the loop alone would give an empty
        /// string), 1 gives B, 25 gives Z, 26 (digits 0 then 1) gives AB, 27 gives BB and 52 gives
        /// AC. Only 0 produces a result ending in A, so distinct values give distinct suffixes.
        /// </summary>
        private string Radix26(uint dec)
        {
            if (dec == 0)
                return "A"; // special case
            StringBuilder sb = new StringBuilder();

            while (dec > 0)
            {
                byte digit = (byte)(dec % 26);
                dec = dec / 26;
                sb.Append((char)('A' + digit));
            }

            return (sb.ToString());
        }

        private string MakeUniqueName(string prefix)
        {
            // loop until we find a name that doesn't exist
            string test = prefix + Radix26(nextName_++);
            while (ana_.Contains(test))
                test = prefix + Radix26(nextName_++);
            return (test);
        }

        private void NewExpression()
        {
            // The new row starts as a null expression, which the ops column shows in red until an
            // operator is chosen. Nothing here refreshes the grid.
            String name = MakeUniqueName("Expr");
            // add a null expression
            ana_.Add(name, new
                CogResultsAnalysisNullExpression());
        }

        private void NewInputExpression()
        {
            // Plain inputs share the Input prefix and the counter, so names such as InputB and
            // InputC come from the same sequence as the Expr names.
            String name = MakeUniqueName("Input");
            // add an empty input expression
            ana_.Add(name, new
                CogResultsAnalysisInputExpression());
        }

        private void NewVectorInputExpression()
        {
            // Vector inputs use the same Input prefix as plain inputs, so their names cannot be
            // told apart by prefix.
            String name = MakeUniqueName("Input");
            // add an empty input expression
            ana_.Add(name, new
                CogResultsAnalysisVectorInputExpression());
        }

        // load the output terminals

        void loadOutputTerminals()
        {
            // Replaces _isOutput with a fresh map built from the tool's output terminal list,
            // marking each terminal's name true. With no subject or no terminals the map stays
            // empty until RefreshExpressionTable fills in false for each row.
            _isOutput = new Hashtable();
            CogResultsAnalysisTool tool = (CogResultsAnalysisTool)GetSubject();
            if (tool != null)
            {
                // look up the output terminals of the tool
                string[] terms = CogToolTerminals.GetToolOutputTerminals(tool);
                if (terms == null) return;

                foreach (string key in terms)
                {
                    // Terminal entries are stored as formatted keys. GetTerminalName takes the
                    // expression name back out so it can be matched against row keys.
                    string ename = CogToolTerminals.GetTerminalName(key);
                    _isOutput[ename] = true;
                }
            }
        }


        /// <summary>
        /// Clears and refills resTable_ from res_.EvaluatedExpressions. A first pass maps each
        /// expression object to its key so arguments can be shown by name. An argument that is not
        /// in that map but is a constant is shown by its value, with strings quoted. Entries
        /// without an Expression get no row.
        /// </summary>
        void RefreshResultTable()
        {
            int firstRow = resGrid.CurrentRowIndex;
            // Only the top visible row is restored after the rebuild. The selection index is read
            // but not put back.
            int topRow = resGrid.TopRow;

            resTable_.Rows.Clear();

            if (res_ != null)
            {
                CogResultsAnalysisEvaluationInfoCollection evals = res_.EvaluatedExpressions;

                // Keys are the expression objects themselves. An argument that refers to an
                // expression in the collection is found and shown by that expression's name.
                Hashtable revals = new
                    Hashtable();
                foreach (DictionaryEntry vo in evals)
                {
                    string eval = (string)(vo.Key);
                    CogResultsAnalysisEvaluationInfo ei = (CogResultsAnalysisEvaluationInfo)(vo.Value);
                    CogResultsAnalysisExpression expr = ei.Expression;
                    if (expr != null)
                        revals[expr] = eval;
                }

                foreach (DictionaryEntry vo in evals)
                {
                    string arg1 = "";
                    string arg2 = "";
                    string op = "";
                    string status = "";
                    string key = (string)(vo.Key);
                    CogResultsAnalysisEvaluationInfo ei = (CogResultsAnalysisEvaluationInfo)(vo.Value);
                    CogResultsAnalysisExpression ce = ei.Expression;

                    if (ce != null)
                    {
                        DataRow dr = resTable_.NewRow();

                        // set the name
                        dr[kName] = key;

                        // set the args
                        if (ce is CogResultsAnalysisUnaryExpression)
                        {
                            CogResultsAnalysisUnaryExpression bce = (CogResultsAnalysisUnaryExpression)ce;
                            // Result expressions are laid out differently. Their Argument appears
                            // in the Argument1 column and Argument0 shows the ResultIfArgumentTrue
                            // constant by name, for example Accept. The result expression is
                            // tested before other unary expressions so it takes this layout.
                            if (ce is CogResultsAnalysisResultExpression)
                            {
                                if (bce.Argument == null)
                                    arg2 = null;
                                else
                                    arg2 = (string)revals[bce.Argument];
                                if (arg2 == null && bce.Argument != null &&
                                    bce.Argument is CogResultsAnalysisConstantExpression)
                                {
                                    // Constants are evaluated with a null context since they need
                                    // no other expression. String constants are quoted so they
                                    // read differently from expression names.
                                    arg2 = QuoteConstantExpressionIfString(bce.Argument.Evaluate(null));
                                }
                                arg1 = ((CogResultsAnalysisResultExpression)ce).ResultIfArgumentTrue.ToString();
                            }
                            else
                            {
                                if (bce.Argument == null)
                                    arg1 = null;
                                else
                                    arg1 = (string)revals[bce.Argument];
                                if (arg1 == null && bce.Argument != null &&
                                    bce.Argument is CogResultsAnalysisConstantExpression)
                                {
                                    arg1 = QuoteConstantExpressionIfString(bce.Argument.Evaluate(null));
                                }
                            }
                        }

                        else if (ce is CogResultsAnalysisVectorFilterExpression)
                        {
                            CogResultsAnalysisBinaryExpression bce = (CogResultsAnalysisBinaryExpression)ce;

                            if (bce.Argument0 == null)
                                arg1 = null;
                            else
                                arg1 = (string)revals[bce.Argument0];
                            if (arg1 == null && bce.Argument0 != null &&
                                bce.Argument0 is CogResultsAnalysisConstantExpression)
                            {
                                arg1 = QuoteConstantExpressionIfString(bce.Argument0.Evaluate(null));
                            }
                            if (bce.Argument1 == null)
                                arg2 = null;
                            else
                                arg2 = (string)revals[bce.Argument1];
                            if (arg2 == null && bce.Argument1 != null &&
                                bce.Argument1 is CogResultsAnalysisConstantExpression)
                            {
                                // A vector filter's constant Argument1 is shown with plain
                                // ToString and no quotes. A member name such as X therefore
                                // appears as X, which is also how such names appear in the member
                                // list.
                                object val = bce.Argument1.Evaluate(null);
                                arg2 = val.ToString();
                            }
                        }
                        else if (ce is CogResultsAnalysisBinaryExpression)
                        {
                            CogResultsAnalysisBinaryExpression bce = (CogResultsAnalysisBinaryExpression)ce;

                            if (bce.Argument0 == null)
                                arg1 = null;
                            else
                                arg1 = (string)revals[bce.Argument0];
                            if (arg1 == null && bce.Argument0 != null &&
                                bce.Argument0 is CogResultsAnalysisConstantExpression)
                            {
                                arg1 = QuoteConstantExpressionIfString(bce.Argument0.Evaluate(null));
                            }
                            if (bce.Argument1 == null)
                                arg2 = null;
                            else
                                arg2 = (string)revals[bce.Argument1];
                            if (arg2 == null && bce.Argument1 != null &&
                                bce.Argument1 is CogResultsAnalysisConstantExpression)
                            {
                                arg2 = QuoteConstantExpressionIfString(bce.Argument1.Evaluate(null));
                            }


                        }

                        else if (ce is CogResultsAnalysisVectorInputExpression)
                        {
                            CogResultsAnalysisVectorInputExpression vie = (CogResultsAnalysisVectorInputExpression)ce;
                            // A vector input has no arguments, so its MemberSelection is shown in
                            // the Argument0 column.
                            arg1 = vie.MemberSelection;
                        }
                        dr[kArg0] = arg1;
                        dr[kArg1] = arg2;


                        // set the operator
                        if (ce.Operator != null)
                            op = ce.Operator.DisplayName;
                        dr[kOperator] = op;


                        // set the value
                        if (ei.Success)
                        {
                            object v = ei.Value;
                            if (v is Array)
                                status = "[...]";
                            else
                                status = Convert.ToString(v);
                        }
                        else
                            status = "<ERROR>";

                        dr[kValue] = status;
                        resTable_.Rows.Add(dr);
                        
                    }
                }
            }
            // Accepting changes leaves every rebuilt row unchanged, so the grid has no pending
            // edits left over from the rebuild.
            resTable_.AcceptChanges();

            // scroll back to the row that was shown previously
            resGrid.ScrollToRow(topRow);
        }

        /// <summary>
        /// Rebuilds exprTable_ by executing ana_ and writing one row per evaluated expression.
        /// Arguments are shown by their key in ana_ through GetKey, and a constant argument with no
        /// key is shown as its value. The whole analysis is executed on each call, so every edit
        /// that reaches this method evaluates all expressions again.
        /// </summary>
        void RefreshExpressionTable()
        {
            int firstRow = expGrid.CurrentRowIndex;
            int topRow = expGrid.TopRow;

            // delete the rows
            exprTable_.Rows.Clear();

            // see if existing terminals are selected
            loadOutputTerminals();

            // if there's an analysis, run it and add the results to the control
            if (ana_ != null)
            {
                // the the evaluated results
                CogResultsAnalysisResult res = ana_.Execute();
                // evals_ is replaced on every refresh. Icons, colors and tips from then on
                // describe this run rather than the tool's last Run.
                evals_ = res.EvaluatedExpressions;

                // add them to the table
                foreach (DictionaryEntry vo in evals_)
                {
                    string arg1 = "";
                    string arg2 = "";
                    string op = "";
                    string status = "";
                    string key = (string)(vo.Key);
                    // The row's expression is looked up by the evaluated key, so the row describes
                    // the expression object currently stored in ana_ under that name.
                    CogResultsAnalysisExpression ce = ana_[key];
                    CogResultsAnalysisEvaluationInfo ei = (CogResultsAnalysisEvaluationInfo)(vo.Value);

                    // create the row for this expression
                    DataRow dr = exprTable_.NewRow();

                    // set the name
                    dr[kName] = key;

                    if (ce is CogResultsAnalysisUnaryExpression)
                    {
                        CogResultsAnalysisUnaryExpression bce = (CogResultsAnalysisUnaryExpression)ce;
                        if (ce is CogResultsAnalysisResultExpression)
                        {
                            // GetKey gives the argument's name when the argument is itself an
                            // expression in ana_, and null otherwise. Only a null key on a
                            // constant falls back to showing the constant's value.
                            arg2 = ana_.GetKey(bce.Argument);
                            if (arg2 == null && bce.Argument != null &&
                                bce.Argument is CogResultsAnalysisConstantExpression)
                            {
                                arg2 = QuoteConstantExpressionIfString(bce.Argument.Evaluate(null));
                            }
                            arg1 = ((CogResultsAnalysisResultExpression)ce).ResultIfArgumentTrue.ToString();
                        }
                        else
                        {
                            arg1 = ana_.GetKey(bce.Argument);
                            if (arg1 == null && bce.Argument != null &&
                                bce.Argument is CogResultsAnalysisConstantExpression)
                            {
                                arg1 = QuoteConstantExpressionIfString(bce.Argument.Evaluate(null));
                            }
                        }
                    }

                    else if (ce is CogResultsAnalysisVectorFilterExpression)
                    {
                        CogResultsAnalysisBinaryExpression bce = (CogResultsAnalysisBinaryExpression)ce;

                        arg1 = ana_.GetKey(bce.Argument0);
                        if (arg1 == null && bce.Argument0 != null &&
                            bce.Argument0 is CogResultsAnalysisConstantExpression)
                        {
                            arg1 = QuoteConstantExpressionIfString(bce.Argument0.Evaluate(null));
                        }
                        arg2 = ana_.GetKey(bce.Argument1);
                        if (arg2 == null && bce.Argument1 != null &&
                            bce.Argument1 is CogResultsAnalysisConstantExpression)
                        {
                            object val = bce.Argument1.Evaluate(null);
                            arg2 = val.ToString();
                        }
                    }
                    else if (ce is CogResultsAnalysisBinaryExpression)
                    {
                        CogResultsAnalysisBinaryExpression bce = (CogResultsAnalysisBinaryExpression)ce;

                        arg1 = ana_.GetKey(bce.Argument0);
                        if (arg1 == null && bce.Argument0 != null &&
                            bce.Argument0 is CogResultsAnalysisConstantExpression)
                        {
                            arg1 = QuoteConstantExpressionIfString(bce.Argument0.Evaluate(null));
                        }
                        arg2 = ana_.GetKey(bce.Argument1);
                        if (arg2 == null && bce.Argument1 != null &&
                            bce.Argument1 is CogResultsAnalysisConstantExpression)
                        {
                            arg2 = QuoteConstantExpressionIfString(bce.Argument1.Evaluate(null));
                        }


                    }

                    else if (ce is CogResultsAnalysisVectorInputExpression)
                    {
                        CogResultsAnalysisVectorInputExpression vie =
                            (CogResultsAnalysisVectorInputExpression)ce;
                        arg1 = vie.MemberSelection;
                    }
                    dr[kArg0] = arg1;
                    dr[kArg1] = arg2;


                    // set the operator
                    if (ce.Operator != null)
                        op = ce.Operator.DisplayName;
                    dr[kOperator] = op;


                    // set the value
                    if (ei.Success)
                    {
                        object v = ei.Value;
                        if (v is Array)
                            status = "[...]";
                        else
                            status = Convert.ToString(v);
                    }
                    else
                        status = "<ERROR>";

                    dr[kValue] = status;

                    // set whether this is an output
                    bool b = false;
                    Object o = _isOutput[key];
                    if (o == null) _isOutput[key] = b;
                    else b = (bool)o;
                    dr[kOutput] = b;

                    // add the row to the table
                    exprTable_.Rows.Add(dr);
                }
            }

            exprTable_.AcceptChanges();

            // scroll back to the row that was shown previously
            expGrid.ScrollToRow(topRow);
            // Button states depend on the current row, so they are only updated when the grid
            // still has one after the rebuild.
            if (expGrid.CurrentRowIndex >= 0)
                updateToolbarButtons();
        }

        /// <summary>
        /// Refreshes the expression table under the tool lock when called off the bound thread, and
        /// returns without refreshing if the lock is busy. The refresh runs inside the base class's
        /// ControlUpdate scope.
        /// </summary>
        protected void UpdateExpressionGrid()
        {
            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return;
            }

            try
            {
                using (ControlUpdate())
                {
                    RefreshExpressionTable();
                }
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        /// <summary>
        /// Refreshes only the results table. It reads res_ alone and not ana_, so no lock is taken.
        /// </summary>
        protected void UpdateResultsGrid()
        {
            using (ControlUpdate())
            {
                RefreshResultTable();
            }
        }


        /// <summary>
        /// After the base class switches the subject, the run params and result are read again from
        /// the new tool and its UserData changes are followed, so edits there rebuild the
        /// expression table.
        /// </summary>
        protected override void OnSubjectChanged(System.EventArgs e)
        {
            base.OnSubjectChanged (e);
            UpdateRunParams();
            UpdateResults();
            CogResultsAnalysisTool tool = (CogResultsAnalysisTool)GetSubject();
            if (tool!=null)
            {
              ((CogSerializableChangedEventBase)tool.UserData).Changed +=
                new CogChangedEventHandler(this.UserData_Changed);
            }
        }

        /// <summary>
        /// Unsubscribes before calling the base, while GetSubject still returns the old tool. A
        /// newly made delegate is equal to the one added earlier because it has the same target and
        /// method, so the removal works.
        /// </summary>
        protected override void OnSubjectChanging(System.EventArgs e)
        {
            CogResultsAnalysisTool tool = (CogResultsAnalysisTool)GetSubject();
            if (tool != null)
            {
                ((CogSerializableChangedEventBase)tool.UserData).Changed -=
                    new CogChangedEventHandler(this.UserData_Changed);
            }
            base.OnSubjectChanging (e);
        }

        /// <summary>
        /// Opens the help menu just below the help button, using this control's help topic.
        /// </summary>
        override protected void OnHelpClick()
        {
            CogBrowsigator browsigator = null;
            CogBrowsigator.ShowMenuHelper(this, ref browsigator, new Point(tbbHelp.Rectangle.Left, tbbHelp.Rectangle.Bottom), "CogResultsAnalysisEdit",
              Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "RkBrowsigatorCogResultsAnalysisEdit"),
              "ControlReference.chm", "CognexResultsAnalysis.Reference.html");
        }


        /// <summary>
        /// Disposes the designer's component container, then lets the base dispose the rest.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer-generated layout. It creates the grids, the second toolbar and the results tab,
        /// applies the localized resources, sets up the image list whose indexes 18 to 24 the
        /// row-icon methods use, and wires toolBar2_ButtonClick.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogResultsAnalysisEdit));
            this.expGrid = new MyDataGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolBar2 = new System.Windows.Forms.ToolBar();
            this.tbbAddExpression = new System.Windows.Forms.ToolBarButton();
            this.tbbAddInput = new System.Windows.Forms.ToolBarButton();
            this.tbbAddVectorInput = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.tbbDelete = new System.Windows.Forms.ToolBarButton();
            this.tbbMoveUp = new System.Windows.Forms.ToolBarButton();
            this.tbbMoveDown = new System.Windows.Forms.ToolBarButton();
            this.tabResults = new System.Windows.Forms.TabPage();
            this.resGrid = new MyDataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn4 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn5 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.cboDecisionExpression = new System.Windows.Forms.ComboBox();
            this.cboDecisionOutput = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTmpResult = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.electricLabel = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusMessage)).BeginInit();
            this.tabPageSettings.SuspendLayout();
            this.panelForTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelTotalTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expGrid)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar1
            // 
            resources.ApplyResources(this.toolBar1, "toolBar1");
            // 
            // cogToolDisplay1
            // 
            resources.ApplyResources(this.cogToolDisplay1, "cogToolDisplay1");
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabResults);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.SetChildIndex(this.tabResults, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabPageSettings, 0);
            // 
            // sbPanelStatusMessage
            // 
            resources.ApplyResources(this.sbPanelStatusMessage, "sbPanelStatusMessage");
            // 
            // imlButtons
            // 
            this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
            this.imlButtons.Images.SetKeyName(0, "");
            this.imlButtons.Images.SetKeyName(1, "");
            this.imlButtons.Images.SetKeyName(2, "");
            this.imlButtons.Images.SetKeyName(3, "");
            this.imlButtons.Images.SetKeyName(4, "");
            this.imlButtons.Images.SetKeyName(5, "");
            this.imlButtons.Images.SetKeyName(6, "");
            this.imlButtons.Images.SetKeyName(7, "");
            this.imlButtons.Images.SetKeyName(8, "");
            this.imlButtons.Images.SetKeyName(9, "");
            this.imlButtons.Images.SetKeyName(10, "");
            this.imlButtons.Images.SetKeyName(11, "");
            this.imlButtons.Images.SetKeyName(12, "");
            this.imlButtons.Images.SetKeyName(13, "");
            this.imlButtons.Images.SetKeyName(14, "");
            this.imlButtons.Images.SetKeyName(15, "");
            this.imlButtons.Images.SetKeyName(16, "");
            this.imlButtons.Images.SetKeyName(17, "");
            this.imlButtons.Images.SetKeyName(18, "");
            this.imlButtons.Images.SetKeyName(19, "");
            this.imlButtons.Images.SetKeyName(20, "");
            this.imlButtons.Images.SetKeyName(21, "");
            this.imlButtons.Images.SetKeyName(22, "");
            this.imlButtons.Images.SetKeyName(23, "");
            this.imlButtons.Images.SetKeyName(24, "");
            // 
            // tbbSave
            // 
            resources.ApplyResources(this.tbbSave, "tbbSave");
            // 
            // tbbSaveAs
            // 
            resources.ApplyResources(this.tbbSaveAs, "tbbSaveAs");
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.Controls.Add(this.electricLabel);
            this.tabPageSettings.Controls.Add(this.label3);
            this.tabPageSettings.Controls.Add(this.txtTmpResult);
            this.tabPageSettings.Controls.Add(this.label2);
            this.tabPageSettings.Controls.Add(this.label1);
            this.tabPageSettings.Controls.Add(this.cboDecisionOutput);
            this.tabPageSettings.Controls.Add(this.cboDecisionExpression);
            this.tabPageSettings.Controls.Add(this.panel1);
            this.tabPageSettings.Controls.Add(this.expGrid);
            resources.ApplyResources(this.tabPageSettings, "tabPageSettings");
            // 
            // panelForTabControl
            // 
            resources.ApplyResources(this.panelForTabControl, "panelForTabControl");
            // 
            // sbPanelProcessingTime
            // 
            resources.ApplyResources(this.sbPanelProcessingTime, "sbPanelProcessingTime");
            // 
            // sbPanelTotalTime
            // 
            resources.ApplyResources(this.sbPanelTotalTime, "sbPanelTotalTime");
            // 
            // _toolTips
            // 
            this._toolTips.Active = false;
            // 
            // expGrid
            // 
            resources.ApplyResources(this.expGrid, "expGrid");
            this.expGrid.CaptionVisible = false;
            this.expGrid.DataMember = "";
            this.expGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.expGrid.Name = "expGrid";
            this.expGrid.PreferredColumnWidth = 95;
            this.expGrid.ShowToolTips = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolBar2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // toolBar2
            // 
            resources.ApplyResources(this.toolBar2, "toolBar2");
            this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbbAddExpression,
            this.tbbAddInput,
            this.tbbAddVectorInput,
            this.toolBarButton1,
            this.tbbDelete,
            this.tbbMoveUp,
            this.tbbMoveDown});
            this.toolBar2.ImageList = this.imlButtons;
            this.toolBar2.Name = "toolBar2";
            this.toolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar2_ButtonClick);
            // 
            // tbbAddExpression
            // 
            resources.ApplyResources(this.tbbAddExpression, "tbbAddExpression");
            this.tbbAddExpression.Name = "tbbAddExpression";
            // 
            // tbbAddInput
            // 
            resources.ApplyResources(this.tbbAddInput, "tbbAddInput");
            this.tbbAddInput.Name = "tbbAddInput";
            // 
            // tbbAddVectorInput
            // 
            resources.ApplyResources(this.tbbAddVectorInput, "tbbAddVectorInput");
            this.tbbAddVectorInput.Name = "tbbAddVectorInput";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Name = "toolBarButton1";
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbbDelete
            // 
            resources.ApplyResources(this.tbbDelete, "tbbDelete");
            this.tbbDelete.Name = "tbbDelete";
            // 
            // tbbMoveUp
            // 
            resources.ApplyResources(this.tbbMoveUp, "tbbMoveUp");
            this.tbbMoveUp.Name = "tbbMoveUp";
            // 
            // tbbMoveDown
            // 
            resources.ApplyResources(this.tbbMoveDown, "tbbMoveDown");
            this.tbbMoveDown.Name = "tbbMoveDown";
            // 
            // tabResults
            // 
            this.tabResults.Controls.Add(this.resGrid);
            resources.ApplyResources(this.tabResults, "tabResults");
            this.tabResults.Name = "tabResults";
            // 
            // resGrid
            // 
            this.resGrid.AllowNavigation = false;
            this.resGrid.AllowSorting = false;
            resources.ApplyResources(this.resGrid, "resGrid");
            this.resGrid.BackColor = System.Drawing.Color.Gainsboro;
            this.resGrid.CaptionBackColor = System.Drawing.SystemColors.Control;
            this.resGrid.CaptionForeColor = System.Drawing.SystemColors.WindowText;
            this.resGrid.CaptionVisible = false;
            this.resGrid.DataMember = "";
            this.resGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.resGrid.Name = "resGrid";
            this.resGrid.ReadOnly = true;
            this.resGrid.ShowToolTips = false;
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.AllowSorting = false;
            this.dataGridTableStyle1.DataGrid = this.resGrid;
            this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dataGridTextBoxColumn1,
            this.dataGridTextBoxColumn2,
            this.dataGridTextBoxColumn3,
            this.dataGridTextBoxColumn4,
            this.dataGridTextBoxColumn5});
            this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridTableStyle1.MappingName = "EvaluationInfo";
            this.dataGridTableStyle1.ReadOnly = true;
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.FormatInfo = null;
            resources.ApplyResources(this.dataGridTextBoxColumn1, "dataGridTextBoxColumn1");
            this.dataGridTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.FormatInfo = null;
            resources.ApplyResources(this.dataGridTextBoxColumn2, "dataGridTextBoxColumn2");
            this.dataGridTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridTextBoxColumn3
            // 
            this.dataGridTextBoxColumn3.Format = "";
            this.dataGridTextBoxColumn3.FormatInfo = null;
            resources.ApplyResources(this.dataGridTextBoxColumn3, "dataGridTextBoxColumn3");
            this.dataGridTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridTextBoxColumn4
            // 
            this.dataGridTextBoxColumn4.Format = "";
            this.dataGridTextBoxColumn4.FormatInfo = null;
            resources.ApplyResources(this.dataGridTextBoxColumn4, "dataGridTextBoxColumn4");
            this.dataGridTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridTextBoxColumn5
            // 
            this.dataGridTextBoxColumn5.Format = "";
            this.dataGridTextBoxColumn5.FormatInfo = null;
            resources.ApplyResources(this.dataGridTextBoxColumn5, "dataGridTextBoxColumn5");
            this.dataGridTextBoxColumn5.ReadOnly = true;
            // 
            // cboDecisionExpression
            // 
            resources.ApplyResources(this.cboDecisionExpression, "cboDecisionExpression");
            this.cboDecisionExpression.Name = "cboDecisionExpression";
            // 
            // cboDecisionOutput
            // 
            resources.ApplyResources(this.cboDecisionOutput, "cboDecisionOutput");
            this.cboDecisionOutput.Name = "cboDecisionOutput";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtTmpResult
            // 
            resources.ApplyResources(this.txtTmpResult, "txtTmpResult");
            this.txtTmpResult.Name = "txtTmpResult";
            this.txtTmpResult.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // electricLabel
            // 
            resources.ApplyResources(this.electricLabel, "electricLabel");
            this.electricLabel.Name = "electricLabel";
            // 
            // CogResultsAnalysisEdit
            // 
            this.Name = "CogResultsAnalysisEdit";
            this.tabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelStatusMessage)).EndInit();
            this.tabPageSettings.ResumeLayout(false);
            this.tabPageSettings.PerformLayout();
            this.panelForTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelTotalTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expGrid)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabResults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        /// <summary>
        /// Handler for ana_.Changed. From a worker thread it posts itself to the UI thread and
        /// waits for that call to finish. On the UI thread it binds ToolSyncObject to this thread,
        /// so the lock checks inside the refresh skip TryLock, rebuilds the expression grid, runs
        /// the tool if the electric button is pushed, and then restores the previous thread id.
        /// </summary>
        private void analysis_Changed(object sender, Cognex.VisionPro.CogChangedEventArgs ea)
        {
            if (this.InvokeRequired)
            {
                IAsyncResult ar = BeginInvoke(
                    new CogChangedEventHandler(analysis_Changed),
                    new object[] { sender, ea }); // grab invoker

                // this handles the case where the form is destroyed before we get here
                // in that case the window message is cancelled but EndInvoke would wait forever
                // Thread.Join() solved the problem, but conflicted with a lock of the Tool as of v4.1
                // so the following was substituted
                while (!ar.IsCompleted && !ar.AsyncWaitHandle.WaitOne(300 /* msec */, false)) { ;}
                // after subject has been destroyed, you cannot call EndInvoke
                EndInvoke(ar);
                return;
            }

            // now in window event thread, rebind this thread to the tool
            // it will be unbound to null upon exit by the CogToolEditControl
            int oldid = 0;
            if (ToolSyncObject != null)
            {
                oldid = ToolSyncObject.ThreadID;
                ToolSyncObject.ThreadID =
                    System.Threading.Thread.CurrentThread.ManagedThreadId;
            }

            // now we are in the correct thread, so just call back normally
            UpdateExpressionGrid();
            // Running here, after the grid rebuild, gives the electric mode its effect of running
            // the tool on every change to the run params.
            if (this.tbbElectric.Pushed)
            {
                this.Subject.Run();
            }

            // The previous id is put back even if it was 0, so the binding lasts only for this
            // handler.
            if (ToolSyncObject != null)
                ToolSyncObject.ThreadID = oldid;
        }

        /// <summary>
        /// Reads the run params and result again on the UI thread with ToolSyncObject bound to it,
        /// so the nested refreshes skip locking. The old binding is restored afterwards.
        /// </summary>
        private void updateRunParamsAndResultsFromGUIThread()
        {
            // now in window event thread, rebind this thread to the tool
            // it will be unbound to null upon exit by the CogToolEditControl
            int oldid = 0;
            if (ToolSyncObject != null)
            {
                oldid = ToolSyncObject.ThreadID;
                ToolSyncObject.ThreadID =
                    System.Threading.Thread.CurrentThread.ManagedThreadId;
            }

            // now we are in the correct thread, so just call back normally
            UpdateRunParams();
            UpdateResults();

            if (ToolSyncObject != null)
                ToolSyncObject.ThreadID = oldid;
        }

        /// <summary>
        /// Handles tool changes. The base handler runs first; the rest runs on the UI thread,
        /// waiting on the posted call in the same polled way as analysis_Changed.
        /// </summary>
        protected override void Tool_Changed(object sender, CogChangedEventArgs e)
        {
            base.Tool_Changed(sender, e);
            if (this.InvokeRequired)
            {
                IAsyncResult ar = BeginInvoke(new MethodInvoker(updateRunParamsAndResultsFromGUIThread));

                // this handles the case where the form is destroyed before we get here
                // in that case the window message is cancelled but EndInvoke would wait forever
                // Thread.Join() solved the problem, but conflicted with a lock of the Tool as of v4.1
                // so the following was substituted
                while (!ar.IsCompleted && !ar.AsyncWaitHandle.WaitOne(300 /* msec */, false)) { ; }
                // after subject has been destroyed, you cannot call EndInvoke
                EndInvoke(ar);
                return;
            }

            this.updateRunParamsAndResultsFromGUIThread(); // no invoke needed

        }



        /// <summary>
        /// Typed access to the edited tool. The setter moves the Running and Ran subscriptions from
        /// the old subject to the new one, so only the current tool turns the editing controls on
        /// and off.
        /// </summary>
        public CogResultsAnalysisTool Subject
        {
            get
            {
                return (CogResultsAnalysisTool)GetSubject();
            }
            set
            {
                if (Subject != null)
                {
                    Subject.Running -= new EventHandler(ToolRunning);
                    Subject.Ran -= new EventHandler(ToolRan);
                }
                SetSubject(value);
                if (value != null)
                {
                    Subject.Running += new EventHandler(ToolRunning);
                    Subject.Ran += new EventHandler(ToolRan);
                }
            }
        }

        /// <summary>
        /// Turns the editing controls back on after a run. Invoke is synchronous, so the worker
        /// thread waits until the UI has changed.
        /// </summary>
        private void ToolRan(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                Invoke(new EventHandler(this.ToolRan), new object[] { sender, e });
                return;
            }
            EnableTabAndToolBars(true);
        }

        /// <summary>
        /// Turns the editing controls off at the start of a run, again waiting synchronously on the
        /// UI thread.
        /// </summary>
        private void ToolRunning(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                Invoke(new EventHandler(this.ToolRunning), new object[] { sender, e });
                return;
            }
            EnableTabAndToolBars(false);
        }

        /// <summary>
        /// Controls the main toolbar, the settings and results tabs and the expression toolbar, so
        /// the run params and output terminals cannot be edited while the tool is running.
        /// </summary>
        private void EnableTabAndToolBars(bool state)
        {
            // Disable various controls to prevent modification of
            // the tool's state while it is running.

            toolBar1.Enabled = state;

            // note that we will not disable the toolbar buttons at the top
            // of the window since they will remain enable in running state

            tabPageSettings.Enabled = state;

            tabResults.Enabled = state;
            toolBar2.Enabled = state;
        }

        /// <summary>
        /// Switches ana_ to the subject's current RunParams. The Changed subscription is moved with
        /// it and the grid is rebuilt. With no subject, ana_ becomes null and the refresh leaves
        /// the table empty.
        /// </summary>
        private void UpdateRunParams()
        {
            using (ControlUpdate())
            {
                // we need to detach from current replacement,
                // otherwise we will leak
                if (ana_ != null)
                {
                    ana_.Changed -= new
                        CogChangedEventHandler(this.analysis_Changed);
                }
                if (Subject != null)
                    ana_ = Subject.RunParams;
                else
                    ana_ = null;

                // going to listen for new subject's changes
                if (ana_ != null)
                {
                    ana_.Changed +=
                        new CogChangedEventHandler(this.analysis_Changed);
                }
                UpdateExpressionGrid();
            }
        }

        /// <summary>
        /// With no subject, res_ keeps whatever it held before, and the results grid is rebuilt
        /// from that.
        /// </summary>
        private void UpdateResults()
        {
            if (Subject != null)
                res_ = Subject.Result;

            UpdateResultsGrid();

        }

        private void Arg0ComboValueChanged(int changingRow, object newValue)
        {
            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return;
            }
            try
            {
                // Applies a name picked from the Argument0 list. For a result expression the text
                // is parsed as an output constant name, where Enum.Parse throws on an unknown
                // name, and the table is refreshed so the value and icon follow. Otherwise a name
                // found in ana_ becomes a reference to that expression and any other text becomes
                // a constant. A vector input takes the text as MemberSelection either way. The
                // cell finally shows the plain text.
                string sn = (string)newValue;

                // get the associated expression
                string name = (string)exprTable_.Rows[changingRow][kName];
                if (ana_.Contains(name))
                {
                    CogResultsAnalysisExpression exprRow = ana_[name];

                    // data has changed, so the expression must be updated
                    if (exprRow is CogResultsAnalysisResultExpression)
                    {
                        ((CogResultsAnalysisResultExpression)exprRow).ResultIfArgumentTrue =
                            (CogResultsAnalysisOutputConstants)Enum.Parse(
                                typeof(CogResultsAnalysisOutputConstants),
                                sn);
                        // Changing the outcome changes the row's value and icon, so the table is
                        // rebuilt at once instead of waiting for a change event.
                        RefreshExpressionTable();
                    }
                    else if (ana_.Contains(sn))
                    {
                        // Binary is tested before unary, and the result expression was handled
                        // above, so each kind gets exactly one branch.
                        if (exprRow is CogResultsAnalysisBinaryExpression)
                            ((CogResultsAnalysisBinaryExpression)exprRow).Argument0 = ana_[sn];
                        else if (exprRow is CogResultsAnalysisUnaryExpression)
                            ((CogResultsAnalysisUnaryExpression)exprRow).Argument = ana_[sn];
                        else if (exprRow is CogResultsAnalysisVectorInputExpression)
                            ((CogResultsAnalysisVectorInputExpression)exprRow).MemberSelection = sn;
                    }
                    else if (exprRow is CogResultsAnalysisBinaryExpression)
                        ((CogResultsAnalysisBinaryExpression)exprRow).Argument0 =
                            new CogResultsAnalysisConstantExpression(newValue);
                    else if (exprRow is CogResultsAnalysisUnaryExpression)
                        ((CogResultsAnalysisUnaryExpression)exprRow).Argument =
                            new CogResultsAnalysisConstantExpression(newValue);
                    else if (exprRow is CogResultsAnalysisVectorInputExpression)
                        ((CogResultsAnalysisVectorInputExpression)exprRow).MemberSelection = sn;


                }

                // update the table
                exprTable_.Rows[changingRow][kArg0] = sn;
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        private void Arg1ComboValueChanged(int changingRow, object newValue)
        {
            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return;
            }
            try
            {
                // Applies a name picked from the Argument1 list. For a binary expression it sets
                // Argument1; for a result expression it sets the expression's single Argument,
                // which that row shows in the Argument1 column. A name found in ana_ becomes a
                // reference, and any other text becomes a constant.
                string sn = (string)newValue;

                // get the associated expression
                string name = (string)exprTable_.Rows[changingRow][kName];
                if (ana_.Contains(name))
                {
                    CogResultsAnalysisExpression exprRow = ana_[name];

                    // data has changed, so the expression must be updated
                    if (ana_.Contains(sn))
                    {
                        if (exprRow is CogResultsAnalysisBinaryExpression)
                            ((CogResultsAnalysisBinaryExpression)exprRow).Argument1 = ana_[sn];
                        else if (exprRow is CogResultsAnalysisResultExpression)
                            ((CogResultsAnalysisUnaryExpression)exprRow).Argument = ana_[sn];

                    }
                    else if (exprRow is CogResultsAnalysisBinaryExpression)
                        ((CogResultsAnalysisBinaryExpression)exprRow).Argument1 =
                            new
                            CogResultsAnalysisConstantExpression(newValue);
                    else if (exprRow is CogResultsAnalysisResultExpression)
                        ((CogResultsAnalysisUnaryExpression)exprRow).Argument =
                            new
                            CogResultsAnalysisConstantExpression(newValue);


                    // Only result rows are refreshed here, because their value and icon depend on
                    // the argument just set.
                    if (exprRow is CogResultsAnalysisResultExpression)
                        RefreshExpressionTable();

                }

                // update the table
                exprTable_.Rows[changingRow][kArg1] = sn;
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        /// <summary>
        /// The Argument0 cell can be edited only for binary, unary (result expressions included,
        /// where it holds the outcome) and vector input expressions. A busy lock, a row past the
        /// table or a name missing from ana_ all give false, so the cell stays locked.
        /// </summary>
        private bool isArg0CellEnabled(int row)
        {
            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return false;
            }
            try
            {
                if (exprTable_.Rows.Count <= row)
                    return false;

                DataRow dr = exprTable_.Rows[row];

                // get the associated expression
                string name = (string)dr[kName];
                if (ana_.Contains(name))
                {
                    CogResultsAnalysisExpression exprRow = ana_[name];

                    return ((exprRow is CogResultsAnalysisBinaryExpression) ||
                        (exprRow is CogResultsAnalysisUnaryExpression) ||
                        (exprRow is CogResultsAnalysisVectorInputExpression));

                }

                return false;
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        /// <summary>
        /// The Argument1 cell can be edited only for binary expressions and result expressions,
        /// whose argument lives in that column. It gives false in the same cases as Argument0.
        /// </summary>
        private bool isArg1CellEnabled(int row)
        {
            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return false;
            }
            try
            {
                if (exprTable_.Rows.Count <= row)
                    return false;


                DataRow dr = exprTable_.Rows[row];

                // get the associated expression
                string name = (string)dr[kName];
                if (ana_.Contains(name))
                {
                    CogResultsAnalysisExpression exprRow = ana_[name];

                    return ((exprRow is CogResultsAnalysisBinaryExpression) ||
                        (exprRow is CogResultsAnalysisResultExpression));

                }

                return false;
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        //* EVENT HANDLER *****************************************************//

        private void ResultsGridEnableCellEventHandler(object sender,
            DataGridEnableEventArgs e)
        {
            // The results grid shows a past run, so none of its cells can be edited.
            e.Enabled = false;
        }

        private void Arg0EnableCellEventHandler(object sender,
            DataGridEnableEventArgs e)
        {
            e.Enabled = isArg0CellEnabled(e.Row);
        }

        private void Arg1EnableCellEventHandler(object sender,
            DataGridEnableEventArgs e)
        {
            e.Enabled = isArg1CellEnabled(e.Row);
        }

        private void ValueEnableCellEventHandler(object sender,
            DataGridEnableEventArgs e)
        {
            // Values are computed, so this cell is never editable.
            e.Enabled = false;
        }

        private void OpsEnableCellEventHandler(object sender,
            DataGridEnableEventArgs e)
        {
            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return;
            }
            try
            {
                // Rows past the end of ana_ and a busy lock leave e.Enabled as the grid set it.
                if (e.Row >= ana_.Count)
                    return;
                // get the associated expression
                CogResultsAnalysisExpression exprRow = ana_[(string)(exprTable_.Rows[e.Row][kName])];
                // Input and result expressions have a fixed operator, so their operator cell is
                // locked. Every other kind, null expressions included, can have its operator
                // changed.
                e.Enabled = !((exprRow is CogResultsAnalysisInputExpression) ||
                    (exprRow is CogResultsAnalysisResultExpression));
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        /// <summary>
        /// Replaces the row's expression with the chosen operator's NewDefaultExpression and
        /// carries the arguments across. Binary to binary keeps both; unary to binary keeps the
        /// argument as Argument0; binary to unary keeps Argument0 and clears the Argument1 cell;
        /// unary to unary keeps the argument. Any other pairing starts with empty arguments.
        /// Changing A + B to a unary operator, for example, keeps A. A name not yet in ana_ is
        /// simply added under that name.
        /// </summary>
        private void ops_CommitData(int changingRow, object newValue)
        {
            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return;
            }
            try
            {
                DataRow dr = exprTable_.Rows[changingRow];

                // get the associated expression
                string name = (string)dr[kName];
                if (!ana_.Contains(name))
                {
                    CogResultsAnalysisOperator op = (CogResultsAnalysisOperator)newValue;
                    CogResultsAnalysisExpression ce = op.NewDefaultExpression();
                    ana_.Add(name, ce);
                    return;
                }
                CogResultsAnalysisOperator op1 =
                    (CogResultsAnalysisOperator)newValue;
                CogResultsAnalysisExpression newExpr =
                    op1.NewDefaultExpression();
                CogResultsAnalysisExpression oldExpr = ana_[name];

                if (newExpr is CogResultsAnalysisBinaryExpression)
                {
                    // if op is input, output, or result skip over it
                    if (oldExpr is CogResultsAnalysisBinaryExpression)
                    {
                        // sync up the args
                        ((CogResultsAnalysisBinaryExpression)newExpr).Argument0 =
                            ((CogResultsAnalysisBinaryExpression)oldExpr).Argument0;
                        ((CogResultsAnalysisBinaryExpression)newExpr).Argument1 =
                            ((CogResultsAnalysisBinaryExpression)oldExpr).Argument1;
                    }
                    else if (oldExpr is CogResultsAnalysisUnaryExpression)
                    {
                        ((CogResultsAnalysisBinaryExpression)newExpr).Argument0 =
                            ((CogResultsAnalysisUnaryExpression)oldExpr).Argument;
                    }

                }
                else if (newExpr is CogResultsAnalysisUnaryExpression)
                {
                    if (oldExpr is CogResultsAnalysisBinaryExpression)
                    {
                        // sync up the args
                        ((CogResultsAnalysisUnaryExpression)newExpr).Argument =
                            ((CogResultsAnalysisBinaryExpression)oldExpr).Argument0;
                        dr[kArg1] = "";
                    }
                    else if (oldExpr is CogResultsAnalysisUnaryExpression)
                    {
                        ((CogResultsAnalysisUnaryExpression)newExpr).Argument =
                            ((CogResultsAnalysisUnaryExpression)oldExpr).Argument;
                    }
                }

                // The expression is replaced under the same key, so its name, position and any
                // output terminal named after it stay in place.
                ana_[name] = newExpr;
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        private void arg0_CommitData(int row, object newValue)
        {
            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return;
            }
            try
            {
                // newValue is ignored. commitArgValue reads the combo's text, which holds the
                // value whether it was picked from the list or typed.
                commitArgValue(this.arg0Combo_, 0, row);
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        private void arg1_CommitData(int row, object newValue)
        {
            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return;
            }
            try
            {
                commitArgValue(this.arg1Combo_, 1, row);
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        private void name_CommitData(int row, object newValue)
        {
            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return;
            }
            try
            {
                // Renaming goes through renameExpression, which decides whether the row may be
                // renamed.
                renameExpression(row, (string)newValue);
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        /// <summary>
        /// Marks the Argument0 cell invalid when the argument is missing, or when this expression
        /// itself failed with an inner ArgumentException whose ParamName names that argument. A
        /// failure caused by a dependency does not count. The ParamName is Argument0 for binary and
        /// Argument for unary expressions. Result expressions are caught before the unary test
        /// because their Argument0 column holds the fixed outcome.
        /// </summary>
        private bool isArg0ColInvalid(CogResultsAnalysisEvaluationInfo ei)
        {
            if (ei == null) return false;

            CogResultsAnalysisExpression ce = ei.Expression;

            if (ce is CogResultsAnalysisBinaryExpression)
            {
                // if the argument is empty, it's invalid
                if (((CogResultsAnalysisBinaryExpression)ce).Argument0 == null)
                    return true;
                // look to see if the exception has anythinmg to do with this argument
                if (ei != null && ei.Success == false &&
                    !(ei.ErrorInfo is CogResultsAnalysisDependencyEvaluationException) &&
                    (ei.ErrorInfo.InnerException is System.ArgumentException))
                {
                    ArgumentException ae = (ArgumentException)(ei.ErrorInfo.InnerException);
                    if (ae.ParamName == CogResultsAnalysisEdit.kArg0)
                        return true;
                }

            }
            else if (ce is CogResultsAnalysisResultExpression)
            {
                return false;
            }
            else if (ce is CogResultsAnalysisUnaryExpression)
            {
                // if the argument is empty, it's invalid
                if (((CogResultsAnalysisUnaryExpression)ce).Argument == null)
                    return true;
                // look to see if the exception has anythinmg to do with this argument
                if (ei != null && ei.Success == false &&
                    !(ei.ErrorInfo is CogResultsAnalysisDependencyEvaluationException) &&
                    (ei.ErrorInfo.InnerException is System.ArgumentException))
                {
                    ArgumentException ae = (ArgumentException)(ei.ErrorInfo.InnerException);
                    if (ae.ParamName == "Argument")
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same check for the Argument1 cell. For binary expressions it looks at Argument1 and
        /// ParamName Argument1. For result expressions it looks at their single Argument and
        /// ParamName Argument, because that argument is shown in this column.
        /// </summary>
        private bool isArg1ColInvalid(CogResultsAnalysisEvaluationInfo ei)
        {
            if (ei == null) return false;

            CogResultsAnalysisExpression ce = ei.Expression;

            if (ce is CogResultsAnalysisBinaryExpression)
            {
                // if the argument is empty, it's invalid
                if (((CogResultsAnalysisBinaryExpression)ce).Argument1 == null)
                    return true;
                // look to see if the exception has anythinmg to do with this argument
                if (ei != null && ei.Success == false &&
                    !(ei.ErrorInfo is CogResultsAnalysisDependencyEvaluationException) &&
                    (ei.ErrorInfo.InnerException is System.ArgumentException))
                {
                    ArgumentException ae = (ArgumentException)(ei.ErrorInfo.InnerException);
                    if (ae.ParamName == CogResultsAnalysisEdit.kArg1)
                        return true;
                }
            }
            else if (ce is CogResultsAnalysisResultExpression)
            {
                // if the argument is empty, it's invalid
                if (((CogResultsAnalysisUnaryExpression)((CogResultsAnalysisResultExpression)ce)).Argument == null)
                    return true;
                // look to see if the exception has anythinmg to do with this argument
                if (ei != null && ei.Success == false &&
                    !(ei.ErrorInfo is CogResultsAnalysisDependencyEvaluationException) &&
                    (ei.ErrorInfo.InnerException is System.ArgumentException))
                {
                    ArgumentException ae = (ArgumentException)(ei.ErrorInfo.InnerException);
                    if (ae.ParamName == "Argument")
                        return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Paints a results grid Argument0 cell red when the stored evaluation flags that argument.
        /// The entry is found by the row's Name, so it matches even though rows without an
        /// Expression were skipped when the table was built.
        /// </summary>
        private void resGrid_Arg0ColorCell(object sender, DataGridColorCellEventArgs ea)
        {
            if (res_ == null)
                return;
            if (ea.Row < resTable_.Rows.Count)
            {
                DataRow dr = resTable_.Rows[ea.Row];
                string key = (string)dr[kName];
                CogResultsAnalysisEvaluationInfo ei = res_.EvaluatedExpressions[key];
                if (isArg0ColInvalid(ei))
                    ea.BackgroundBrush = Brushes.IndianRed;
            }
        }

        /// <summary>
        /// Same red marking for the results grid's Argument1 cell.
        /// </summary>
        private void resGrid_Arg1ColorCell(object sender, DataGridColorCellEventArgs ea)
        {
            if (res_ == null)
                return;
            if (ea.Row < resTable_.Rows.Count)
            {
                DataRow dr = resTable_.Rows[ea.Row];
                string key = (string)dr[kName];
                CogResultsAnalysisEvaluationInfo ei = res_.EvaluatedExpressions[key];
                if (isArg1ColInvalid(ei))
                    ea.BackgroundBrush = Brushes.IndianRed;
            }
        }

        /// <summary>
        /// Grays Argument0 cells that cannot be edited and cells of rows that have no operator yet.
        /// Cells whose argument is missing or rejected turn red, and all others keep the grid's
        /// default color.
        /// </summary>
        private void arg0_ColorCell(object sender, DataGridColorCellEventArgs ea)
        {
            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return;
            }
            try
            {
                if (!isArg0CellEnabled(ea.Row))
                {
                    ea.BackgroundBrush = Brushes.Gainsboro;
                    return;
                }
                if (ea.Row < exprTable_.Rows.Count)
                {
                    DataRow dr = exprTable_.Rows[ea.Row];
                    string key = (string)dr[kName];
                    CogResultsAnalysisExpression ce = ana_[key];

                    if (ce == null || ce.Operator == null ||
                        (ce is CogResultsAnalysisNullExpression))
                    {
                        ea.BackgroundBrush = Brushes.Gainsboro;
                        return;
                    }
                    CogResultsAnalysisEvaluationInfo ei = evals_[key];
                    if (isArg0ColInvalid(ei))
                        ea.BackgroundBrush = Brushes.IndianRed;
                }
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        /// <summary>
        /// Same coloring for Argument1, with input expressions also grayed.
        /// </summary>
        private void arg1_ColorCell(object sender, DataGridColorCellEventArgs ea)
        {
            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return;
            }
            try
            {
                if (!isArg1CellEnabled(ea.Row))
                {
                    ea.BackgroundBrush = Brushes.Gainsboro;
                    return;
                }
                if (ea.Row < exprTable_.Rows.Count)
                {
                    DataRow dr = exprTable_.Rows[ea.Row];
                    string key = (string)dr[kName];
                    CogResultsAnalysisExpression ce = ana_[key];

                    if (ce == null || ce.Operator == null ||
                        (ce is CogResultsAnalysisNullExpression) ||
                        (ce is CogResultsAnalysisInputExpression))
                    {
                        ea.BackgroundBrush = Brushes.Gainsboro;
                        return;
                    }
                    CogResultsAnalysisEvaluationInfo ei = evals_[key];
                    if (isArg1ColInvalid(ei))
                        ea.BackgroundBrush = Brushes.IndianRed;
                }
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        //* END EVENT HANDLER *************************************************//

        private void EnableToolTips(bool on)
        {
            // One toggle drives the tips of both grids and the expression toolbar.
            this.expGrid.ShowToolTips = on;
            this.resGrid.ShowToolTips = on;
            this.toolBar2.ShowToolTips = on;
        }

        protected override void OnToolTipsClick(bool pressed)
        {
            EnableToolTips(pressed);
        }

        /// <summary>
        /// The name column keeps the grid's default colors.
        /// </summary>
        private void name_ColorCell(object sender, DataGridColorCellEventArgs ea)
        {
        }

        /// <summary>
        /// Paints the operator cell red when the row has no operator or is a null expression, so a
        /// row still to be completed stands out, and gray for inputs. The test is against
        /// Rows.Count - 1, so the last row always goes to the else branch and is painted gray. With
        /// four rows, for example, rows 0 to 2 are checked and row 3 is gray.
        /// </summary>
        private void ops_ColorCell(object sender, DataGridColorCellEventArgs ea)
        {
            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return;
            }
            try
            {
                if (ea.Row < exprTable_.Rows.Count - 1)
                {
                    DataRow dr = exprTable_.Rows[ea.Row];
                    string key = (string)dr[kName];
                    CogResultsAnalysisExpression ce = ana_[key];

                    if (ce == null || ce.Operator == null ||
                        (ce is CogResultsAnalysisNullExpression))
                    {
                        ea.BackgroundBrush = Brushes.IndianRed;
                        return;
                    }
                    if (ce is CogResultsAnalysisInputExpression)
                    {
                        ea.BackgroundBrush = Brushes.Gainsboro;
                        return;
                    }
                }
                else
                {
                    ea.BackgroundBrush = Brushes.Gainsboro;
                }
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }

        }

        /// <summary>
        /// The red background is driven by the "&lt;ERROR&gt;" text that RefreshExpressionTable
        /// writes for failed rows, and every other value cell is gray.
        /// </summary>
        private void value_ColorCell(object sender, DataGridColorCellEventArgs ea)
        {
            if (ea.Row < exprTable_.Rows.Count)
            {
                DataRow dr = exprTable_.Rows[ea.Row];
                string val = (string)dr[kValue];
                if (val == "<ERROR>")
                {
                    ea.BackgroundBrush = Brushes.IndianRed;
                    return;
                }
                else
                {
                    ea.BackgroundBrush = Brushes.Gainsboro;
                    return;
                }
            }
            ea.BackgroundBrush = Brushes.Gainsboro;
            return;
        }

        private void resGrid_ValueColorCell(object sender, DataGridColorCellEventArgs ea)
        {
            // The row index goes straight into EvaluatedExpressions, so a failed entry turns that
            // row's value cell red.
            if (res_ == null)
                return;
            CogResultsAnalysisEvaluationInfoCollection evals = res_.EvaluatedExpressions;
            if (ea.Row < evals.Count)
            {
                CogResultsAnalysisEvaluationInfo ei = evals[ea.Row];
                if (ei.Success == false)
                {
                    ea.BackgroundBrush = Brushes.IndianRed;
                    return;
                }
            }

        }

        // table is row and col, may need to do things fancier?
        string resGrid_NeedTipText(int row, int col)
        {
            // Tooltip text for resGrid. For argument columns 1 and 3, the cell text is treated as
            // an expression name, and the tip shows name = value from the stored result when that
            // entry succeeded. Column 4 of a failed row shows its error message.
            if (res_ == null)
                return null;

            // only need tips for some column (1 = Argument0, 3 = Argument1, 4 = Value)
            if (col == 1 || col == 3)
            {
                CogResultsAnalysisEvaluationInfoCollection evals = res_.EvaluatedExpressions;

                // watch out for empty cells
                object v = resGrid[row, col];
                if (v == null || v == DBNull.Value)
                    return null;

                string key = (string)v;
                if (key == null)
                    return null;
                // no tip for the fixed value of a result expression
                if (col == 1 && evals[row].Expression is CogResultsAnalysisResultExpression)
                {
                    return null;
                }
                CogResultsAnalysisEvaluationInfo ei = evals[key];
                if (ei != null && ei.Success == true)
                    return key + " = " + Convert.ToString(ei.Value);
            }

            else if (col == 4)
            {
                CogResultsAnalysisEvaluationInfoCollection evals = res_.EvaluatedExpressions;

                CogResultsAnalysisEvaluationInfo ei = evals[row];
                if (ei.Success == false)
                    return ei.ErrorInfo.Message;
            }
            return null;
        }

        // table is row and col, may need to do things fancier?
        private string expGrid_NeedTipText(int row, int col)
        {
            // Tooltip text for expGrid, taken from ana_ and evals_. For an argument column it
            // shows the ArgumentException message when this expression failed on that argument.
            // Otherwise it shows name = value of the expression referred to, or <error> if that
            // one failed, so referring to InputA holding 3 gives "InputA = 3". Column 4 shows the
            // error message or the expression formatted against ana_.
            if (ana_ == null || evals_ == null)
                return null;

            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return null;
            }
            try
            {
                string tip = null;

                string key = ana_.GetKey(row);
                CogResultsAnalysisExpression ce = ana_[key];
                CogResultsAnalysisEvaluationInfo ei = evals_[key];
                // A row whose key has no expression or no evaluation entry gets no tip.
                if (ei == null || ce == null) return null;

                // columns: 1 = Argument0, 3 = Argument1, 4 = Value
                if (col == 1)
                {
                    // get value of associated cell
                    if (ce is CogResultsAnalysisBinaryExpression)
                    {
                        CogResultsAnalysisBinaryExpression bce = (CogResultsAnalysisBinaryExpression)ce;

                        if (ei.Success == false &&
                            !(ei.ErrorInfo is CogResultsAnalysisDependencyEvaluationException) &&
                            (ei.ErrorInfo.InnerException is System.ArgumentException))
                        {
                            ArgumentException ae = (ArgumentException)(ei.ErrorInfo.InnerException);
                            if (ae.ParamName == CogResultsAnalysisEdit.kArg0)
                                tip = ae.Message;
                        }
                        else
                        {
                            string arg1 = ana_.GetKey(bce.Argument0);
                            if (arg1 != null)
                            {
                                CogResultsAnalysisEvaluationInfo argei = evals_[arg1];
                                if (argei != null)
                                    tip = arg1 + " = " + (argei.Success ? Convert.ToString(argei.Value) : "<error>");
                            }
                        }


                    }

                    else if (ce is CogResultsAnalysisUnaryExpression)
                    {
                        CogResultsAnalysisUnaryExpression bce = (CogResultsAnalysisUnaryExpression)ce;
                        // Result rows get no tip in column 1 because it shows their outcome, not
                        // an argument.
                        if (bce.Argument != null && !(ce is CogResultsAnalysisResultExpression))
                        {
                            if (ei.Success == false &&
                                !(ei.ErrorInfo is CogResultsAnalysisDependencyEvaluationException) &&
                                (ei.ErrorInfo.InnerException is System.ArgumentException))
                            {
                                ArgumentException ae = (ArgumentException)(ei.ErrorInfo.InnerException);
                                if (ae.ParamName == "Argument")
                                    tip = ae.Message;
                            }
                            else
                            {
                                string arg1 = ana_.GetKey(bce.Argument);
                                if (arg1 != null)
                                {
                                    CogResultsAnalysisEvaluationInfo argei = evals_[arg1];
                                    if (argei != null)
                                        tip = arg1 + " = " + (argei.Success ? Convert.ToString(argei.Value) : "<error>");
                                }
                            }
                        }
                    }
                }
                else if (col == 3)
                {
                    if (ce is CogResultsAnalysisBinaryExpression)
                    {
                        CogResultsAnalysisBinaryExpression bce = (CogResultsAnalysisBinaryExpression)ce;
                        // A constant Argument1 is already visible in the cell, so it gets no tip.
                        if (!(bce.Argument1 is CogResultsAnalysisConstantExpression))
                        {
                            if (ei.Success == false &&
                                !(ei.ErrorInfo is CogResultsAnalysisDependencyEvaluationException) &&
                                (ei.ErrorInfo.InnerException is System.ArgumentException))
                            {
                                ArgumentException ae = (ArgumentException)(ei.ErrorInfo.InnerException);
                                if (ae.ParamName == CogResultsAnalysisEdit.kArg1)
                                    tip = ae.Message;
                            }
                            else
                            {
                                string arg2 = ana_.GetKey(bce.Argument1);
                                if (arg2 != null)
                                {
                                    CogResultsAnalysisEvaluationInfo argei = evals_[arg2];
                                    if (argei != null)
                                        tip = arg2 + " = " + (argei.Success ? Convert.ToString(argei.Value) : "<error>");
                                }
                            }
                        }
                    }
                    else if (ce is CogResultsAnalysisResultExpression)
                    {
                        // value of arg1 is the decision operator
                        CogResultsAnalysisResultExpression re =
                            (CogResultsAnalysisResultExpression)ce;
                        // A result row's argument sits in column 3, so its errors and value are
                        // shown there.
                        if (ei.Success == false &&
                            !(ei.ErrorInfo is CogResultsAnalysisDependencyEvaluationException) &&
                            (ei.ErrorInfo.InnerException is System.ArgumentException))
                        {
                            ArgumentException ae = (ArgumentException)(ei.ErrorInfo.InnerException);
                            if (ae.ParamName == "Argument")
                                tip = ae.Message;
                        }
                        else
                        {
                            string arg1 =
                                ana_.GetKey(((CogResultsAnalysisUnaryExpression)re).Argument);
                            if (arg1 != null)
                            {
                                CogResultsAnalysisEvaluationInfo argei = evals_[arg1];
                                if (argei != null)
                                    tip = arg1 + " = " +
                                        (argei.Success ? Convert.ToString(argei.Value) : "<error>");
                            }
                        }
                    }
                }
                else if (col == 4)
                {
                    // On success the tip shows the expression's own formatted text, built with
                    // ana_ so that arguments can be shown by name.
                    if (ei.Success == false)
                        tip = ei.ErrorInfo.Message;
                    else
                        tip = key + " = " + ce.Format(0, ana_);
                }

                return tip;
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        /// <summary>
        /// Renames the expression at the row through ana_.SetKey. Inputs, and other expressions not
        /// marked as outputs, may be renamed; an output shows a localized refusal. Any exception
        /// thrown in the attempt is shown in a message box with its text. The bound Rows.Count - 1
        /// leaves the last row out of this path.
        /// </summary>
        private void renameExpression(int ridx, string newExprKey)
        {
            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return;
            }
            try
            {
                if (ridx < exprTable_.Rows.Count - 1)
                {
                    string origExprKey = ana_.GetKey(ridx);
                    if (origExprKey != newExprKey)
                    {
                        try
                        {
                            // For expressions other than inputs this reads the _isOutput entry and
                            // compares its text with False. It therefore relies on
                            // RefreshExpressionTable having stored an entry for this key.
                            if (ana_[origExprKey] is CogResultsAnalysisInputExpression ||
                                !(ana_[origExprKey] is CogResultsAnalysisInputExpression) && _isOutput[origExprKey].ToString() == false.ToString())
                            {
                                ana_.SetKey(ridx, newExprKey);
                            }
                            else
                            {
                                MessageBox.Show(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "RkrenameExpression1"));
                            }
                            return;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message,Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "RkrenameExpression2"));
                            return;
                        }
                    }
                }
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        /// <summary>
        /// Fills an argument combo with every key in ana_ except the row's own name and Result. On
        /// row ExprB with keys InputA, ExprB and Result, only InputA is listed. BeginUpdate and
        /// EndUpdate keep the list from redrawing while it is rebuilt.
        /// </summary>
        private void argFill(int crow, System.Windows.Forms.ComboBox cb)
        {
            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return;
            }
            try
            {
                if (crow >= exprTable_.Rows.Count)
                    return;

                DataRow dr = exprTable_.Rows[crow];
                string key = (string)dr[kName];
                cb.BeginUpdate();
                cb.Items.Clear();

                foreach (string str in ana_.Keys)
                {
                    // don't include the expression itself as a possibility
                    // don't include the result value as a possibility
                    if (key != str && str != "Result")
                        cb.Items.Add(str);
                }
                cb.EndUpdate();
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        /// <summary>
        /// Lists, for a vector filter's Argument1, the member paths of the first element of the
        /// collection its Argument0 evaluates to. If that evaluation throws, the combo keeps its
        /// previous items. A value that is not a collection, or an empty collection, leaves the
        /// list empty.
        /// </summary>
        private void loadVectorFilterNames(
            CogResultsAnalysisVectorFilterExpression expr,
            System.Windows.Forms.ComboBox cb)
        {
            // get the array
            ICollection col = null;
            CogResultsAnalysisEvaluationContext acec =
                new CogResultsAnalysisEvaluationContext(ana_);
            object val;
            try
            {
                val = acec.EvaluateExpression(expr.Argument0);
            }
            catch (System.Exception)
            {
                return;
            }
            col = val as ICollection;

            ArrayList arrmn = new ArrayList();
            if (col != null)
            {
                IEnumerator ie = col.GetEnumerator();
                if (ie.MoveNext())
                {
                    if (ie.Current != null)
                        getMemberNames(ie.Current, ie.Current.GetType(), "", arrmn, 0);
                }
            }
            cb.BeginUpdate();
            cb.Items.Clear();
            cb.Items.AddRange(arrmn.ToArray());
            cb.EndUpdate();
        }

        /// <summary>
        /// Lists member paths for a vector input from the first element of its current input value,
        /// without evaluating anything. &lt;All&gt; is put first only when at least one member was
        /// found.
        /// </summary>
        private void loadMemberNames(CogResultsAnalysisVectorInputExpression expr,
            System.Windows.Forms.ComboBox cb)

        {
            string sc = expr.MemberSelection;

            ICollection col = ((CogResultsAnalysisInputExpression)expr).Value as ICollection;

            ArrayList arrmn = new ArrayList();
            if (col != null)
            {
                IEnumerator ie = col.GetEnumerator();
                if (ie.MoveNext())
                {
                    if (ie.Current != null)
                        getMemberNames(ie.Current, ie.Current.GetType(), "", arrmn, 0);
                }
            }
            if (arrmn.Count > 0)
                arrmn.Insert(0, "<All>");
            cb.BeginUpdate();
            cb.Items.Clear();
            cb.Items.AddRange(arrmn.ToArray());
            cb.EndUpdate();
        }

        /// <summary>
        /// Collects, recursively, the paths of members whose type is a number, an enum, a bool or a
        /// string. Methods are skipped except GetPose. Other members are followed one level deep,
        /// with the path extended by the member's text and a dot, so members two levels down are
        /// listed but deeper ones are not.
        /// </summary>
        private void getMemberNames(object myObj, System.Type myObjType,
            string soFar, ArrayList names, int depth)
        {

            MemberInfo[] memberinfos = CogToolTerminals.GetMemberInfos(myObj, myObjType, false);
            foreach (MemberInfo mi in memberinfos)
            {
                // there are no illegal calls here...
                // so a bad function call is an exception
                if (mi.MemberType != System.Reflection.MemberTypes.Method || mi.Name.Equals("GetPose"))
                {
                    Type newType = CogToolTerminals.GetReturnType(mi);
                    if (IsNumber(newType) || newType.Equals(typeof(bool)) || newType.Equals(typeof(string)))
                    {
                        names.Add(soFar + CogToolTerminals.ConvertMemberInfoToString(mi));
                    }
                    else if (depth < 1)
                    {
                        // If reading the member throws, newObj stays null and recursion goes on
                        // with the declared type only, so members can still be listed for an
                        // object that could not be read.
                        object newObj = null;
                        try
                        {
                            newObj = CogToolTerminals.GetValue(myObj, mi,
                                                                false);
                        }
                        catch
                        {
                        }
                        getMemberNames(newObj, newType,
                            soFar + CogToolTerminals.ConvertMemberInfoToString(mi) + ".", names, depth + 1);
                    }
                }
            }

        }

        /// <summary>
        /// True for the built-in integer and floating-point types and for any enum. decimal and
        /// char are not on the list.
        /// </summary>
        private bool IsNumber(Type myType)
        {
            if (
                Object.Equals(myType, typeof(double)) ||
                Object.Equals(myType, typeof(float)) ||
                Object.Equals(myType, typeof(long)) ||
                Object.Equals(myType, typeof(int)) ||
                Object.Equals(myType, typeof(short)) ||
                Object.Equals(myType, typeof(sbyte)) ||
                Object.Equals(myType, typeof(ulong)) ||
                Object.Equals(myType, typeof(uint)) ||
                Object.Equals(myType, typeof(ushort)) ||
                Object.Equals(myType, typeof(byte)) ||
                myType.IsEnum)
                return true;
            else
                return false;
        }

        private void arg0_ComboPreEdit(int currentRow)
        {
            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return;
            }
            try
            {
                // Prepares the shared Argument0 combo before it opens. Result rows get the names
                // of the output constants in a DropDownList, so only a valid outcome can be
                // picked. Other rows go back to DropDown so constants can be typed, because a
                // previous result row would otherwise leave the combo locked to its list.
                if ((currentRow < ana_.Count) && currentRow >= 0)
                {
                    CogResultsAnalysisExpression exprRow =
                        ana_[ana_.GetKey(currentRow)];
                    if (!(exprRow is CogResultsAnalysisResultExpression))
                    {
                        arg0Combo_.BeginUpdate();
                        arg0Combo_.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
                        arg0Combo_.EndUpdate();
                    }
                    // Vector inputs list member paths and plain expressions list the other
                    // expression names. Without this refill the combo would still show the items
                    // of the last row edited.
                    if (exprRow is CogResultsAnalysisVectorInputExpression)
                        loadMemberNames((CogResultsAnalysisVectorInputExpression)exprRow, arg0Combo_);
                    else if (exprRow is CogResultsAnalysisResultExpression)
                    {
                        // swap both the name and the value of the arg
                        String[] names = System.Enum.GetNames(typeof(CogResultsAnalysisOutputConstants));
                        arg0Combo_.BeginUpdate();
                        arg0Combo_.Items.Clear();
                        arg0Combo_.Items.AddRange(names);
                        arg0Combo_.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                        arg0Combo_.EndUpdate();
                    }
                    else
                        argFill(currentRow, arg0Combo_);
                }
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        private void arg1_ComboPreEdit(int currentRow)
        {
            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return;
            }
            try
            {
                // Vector filter rows list member paths of their Argument0 collection and all other
                // rows list expression names. The combo's DropDownStyle is left as it is here.
                if ((currentRow < ana_.Count) && currentRow >= 0)
                {
                    CogResultsAnalysisExpression exprRow =
                        ana_[ana_.GetKey(currentRow)];
                    if (exprRow is CogResultsAnalysisVectorFilterExpression)
                        loadVectorFilterNames((CogResultsAnalysisVectorFilterExpression)exprRow, arg1Combo_);
                    else
                        argFill(currentRow, arg1Combo_);
                }
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        private void ops_ComboPreEdit(int currentRow)
        {
        }

        /// <summary>
        /// Removes any existing quotes before wrapping, so quoting is idempotent: abc and "abc"
        /// both become "abc".
        /// </summary>
        private String quoteString(String inp)
        {
            return ("\"" + unquoteString(inp) + "\"");
        }

        /// <summary>
        /// Strips one leading quote and a trailing quote unless that trailing quote is escaped.
        /// "abc" becomes abc. The input "a\" is left as a\" because its last quote follows a
        /// backslash. The input "a\\" becomes a\\, since its backslash is itself escaped. ""
        /// becomes empty through the length check.
        /// </summary>
        private String unquoteString(String inp)
        {
            if (inp.Length == 0)
                return inp;
            if (inp[0] == '\"')
                inp = inp.Substring(1);

            if (inp.Length == 0)
                return inp;
            if (inp[inp.Length - 1] == '\"')
            {
                // don't unquote the string if the end is escaped
                // but this should also work for the degenerate case, ""
                if ((inp.Length < 2) || (inp[inp.Length - 2] != '\\') ||
                    ((inp.Length > 2) && (inp[inp.Length - 3] == '\\')))
                    inp = inp.Substring(0, inp.Length - 1);
            }
            // general degenerate case of quoting nothing
            return inp;
        }

        /// <summary>
        /// Counts text as quoted when it ends in a quote after an optional leading one. abc" gives
        /// true, while "abc and a lone quote give false.
        /// </summary>
        private bool IsQuoted(string inp)
        {
            if (inp.Length == 0)
                return false;
            if (inp[0] == '\"')
                inp = inp.Substring(1);
            if (inp.Length == 0)
                return false;
            if (inp[inp.Length - 1] == '\"')
                return true;

            return false;
        }

        /// <summary>
        /// Strings are quoted so a string constant reads differently from an expression name or a
        /// number: 2.5 shows as 2.5, while the string abc shows as "abc".
        /// </summary>
        private String QuoteConstantExpressionIfString(object possibleString)
        {
            if (possibleString is string)
                return quoteString((string)possibleString);
            return possibleString.ToString();
        }

        private void commitArgValue(System.Windows.Forms.ComboBox combo, int arg, int rowidx)
        {
            // text contains the value regardless of how it was set,
            // combo or edit control
            string newarg = combo.Text;

            // a value picked from the list is handled as a list selection
            int listIndex = combo.Items.IndexOf(newarg);
            // Text that matches a list item exactly is handled as a picked name, through the
            // ComboValueChanged methods. Those take the lock themselves, which is why this branch
            // runs before the lock below.
            if (listIndex != -1)
            {
                if (arg == 0)
                    Arg0ComboValueChanged(rowidx, newarg);
                else if (arg == 1)
                    Arg1ComboValueChanged(rowidx, newarg);
                return;
            }

            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return;
            }
            try
            {

                // *very basic typing*
                // if value is a number, make it a number
                // og wise, it's text
                object argconstant = null;
                // Typing order: quoted text becomes a string, then a double is tried, then a bool,
                // and anything else stays raw text. So 3 gives 3.0, true gives a bool, "3" gives
                // the string 3, and abc gives the string abc. Double.TryParse uses the current
                // culture, so the decimal separator depends on the machine.
                if (IsQuoted(newarg))
                {
                    argconstant = unquoteString(newarg);
                }
                else
                {
                    double val = 0.0;
                    bool bval = false;
                    if (Double.TryParse(newarg, out val))
                        argconstant = val;
                    else if (Boolean.TryParse(newarg, out bval))
                        argconstant = bval;
                    else
                        argconstant = newarg;
                }

                string name = (string)exprTable_.Rows[rowidx][kName];

                CogResultsAnalysisExpression exprRow = ana_[name];
                if (exprRow is CogResultsAnalysisBinaryExpression)
                {
                    if (arg == 0)
                        ((CogResultsAnalysisBinaryExpression)exprRow).Argument0 =
                            new CogResultsAnalysisConstantExpression(argconstant);
                    else if (arg == 1)
                        ((CogResultsAnalysisBinaryExpression)exprRow).Argument1 =
                            new CogResultsAnalysisConstantExpression(argconstant);
                }
                else if (exprRow is CogResultsAnalysisUnaryExpression)
                {
                    // For a result row, Argument0 holds the outcome, so the unquoted text must be
                    // an output constant name or Enum.Parse throws. Argument1 sets the tested
                    // argument and rebuilds the table so the row's value and icon follow at once.
                    if (arg == 0 && exprRow is CogResultsAnalysisResultExpression)
                    {
                        newarg = unquoteString(newarg);
                        ((CogResultsAnalysisResultExpression)exprRow).ResultIfArgumentTrue =
                            (CogResultsAnalysisOutputConstants)Enum.Parse(
                                typeof(CogResultsAnalysisOutputConstants),
                                newarg);
                    }
                    else if (arg == 1 && exprRow is CogResultsAnalysisResultExpression)
                    {
                        ((CogResultsAnalysisUnaryExpression)exprRow).Argument =
                            new CogResultsAnalysisConstantExpression(argconstant);
                        RefreshExpressionTable();
                    }
                    else
                        ((CogResultsAnalysisUnaryExpression)exprRow).Argument =
                            new CogResultsAnalysisConstantExpression(argconstant);
                }
                else if (exprRow is CogResultsAnalysisVectorInputExpression)
                {
                    ((CogResultsAnalysisVectorInputExpression)exprRow).MemberSelection = unquoteString(newarg);
                }

                // String constants are written back quoted, the same way RefreshExpressionTable
                // shows them, so typing abc leaves "abc" in the cell.
                object gridconstant = null;
                // strings are shown quoted in the grid
                if (argconstant is string)
                {
                    gridconstant = quoteString((string)argconstant);
                }
                else
                    gridconstant = argconstant;

                DataRow dr = exprTable_.Rows[rowidx];
                if (arg == 0)
                {
                    dr[kArg0] = gridconstant;
                }
                else if (arg == 1)
                {
                    dr[kArg1] = gridconstant;
                }
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }


        /// <summary>
        /// Handles the Delete key while expGrid itself has focus. It removes the current row's
        /// expression unless the key is Output, which shows a refusal, or the row is a non-input
        /// marked as an output, which is silently kept. Returns true to consume the key in both
        /// cases, and other keys go on to the base class. A busy lock returns false, so the key is
        /// left unhandled.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return false;
            }
            try
            {
                // listen for deletion key only while the expression grid has focus,
                // and only if it's not inside an edit box
                if (((keyData & Keys.KeyCode) == Keys.Delete) && expGrid.Focused)
                {
                    string key = ana_.GetKey(expGrid.CurrentRowIndex);
                    if (key != null)
                    {
                        if (key.Equals(kOutput))
                        {
                            MessageBox.Show(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "RkCantRemoveOutputRow"));
                        }
                        else if (ana_[key] is CogResultsAnalysisInputExpression || !Object.Equals(_isOutput[key], true))
                            ana_.Remove(key);
                    }
                    return true;
                }

                return base.ProcessCmdKey(ref msg, keyData);
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        /// <summary>
        /// Handles the expression toolbar. It takes the lock when needed and binds ToolSyncObject
        /// to this thread, so nested calls skip locking. It hides any open cell editor, because the
        /// rows under it are about to change, and then adds, deletes or moves expressions. The
        /// finally block releases the lock and restores the old binding even on the early returns,
        /// which skip the button update.
        /// </summary>
        private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            bool locked = false;
            int oldid = 0;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return;
                oldid = ToolSyncObject.ThreadID;
                ToolSyncObject.ThreadID =
                    System.Threading.Thread.CurrentThread.ManagedThreadId;
            }
            try
            {
                this.arg1Combo_.Hide();
                this.arg0Combo_.Hide();
                this.opsCombo_.Hide();
                this.nameTextBox_.Hide();

                if (e.Button == tbbAddExpression)
                {
                    NewExpression();
                }
                else if (e.Button == tbbAddInput)
                {

                    NewInputExpression();
                }
                else if (e.Button == tbbAddVectorInput)
                {
                    NewVectorInputExpression();
                }
                else if (e.Button == tbbDelete)
                {
                    // This path has no _isOutput check. It relies on updateToolbarButtons having
                    // disabled delete for output rows.
                    string key = ana_.GetKey(expGrid.CurrentRowIndex);
                    if (key != null)
                    {
                        if (key.Equals(kOutput))
                        {
                            MessageBox.Show(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "RkCantRemoveOutputRow"));
                        }
                        else ana_.Remove(key);
                    }
                }
                else if (e.Button == tbbMoveUp)
                {
                    int idx = expGrid.CurrentRowIndex;
                    if (idx == 0)
                        return;
                    string origKey = ana_.GetKey(idx);
                    string swapKey = ana_.GetKey(idx - 1);
                    if ((origKey == null) || (swapKey == null))
                        return;
                    // Inputs stay above other expressions, so a non-input cannot move above an
                    // input. With rows InputA, InputB, ExprC, for example, ExprC cannot move up.
                    if ((ana_[swapKey] is CogResultsAnalysisInputExpression) &&
                        !(ana_[origKey] is CogResultsAnalysisInputExpression))
                        return;
                    ana_.Move(idx, idx - 1);
                    // The selection follows the moved row so that repeated clicks keep moving the
                    // same expression.
                    expGrid.CurrentRowIndex = idx - 1;
                }
                else if (e.Button == tbbMoveDown)
                {
                    int idx = expGrid.CurrentRowIndex;
                    if (idx == ana_.Count - 1)
                        return;
                    string origKey = ana_.GetKey(idx);
                    string swapKey = ana_.GetKey(idx + 1);
                    if ((origKey == null) || (swapKey == null))
                        return;
                    // can't move something off the top that should be kept there
                    if ((ana_[origKey] is CogResultsAnalysisInputExpression) &&
                        !(ana_[swapKey] is CogResultsAnalysisInputExpression))
                        return;
                    ana_.Move(idx, idx + 1);
                    expGrid.CurrentRowIndex = idx + 1;
                }

                updateToolbarButtons();
            }
            finally
            {
                if (locked)
                {
                    ToolSyncObject.Unlock();
                    ToolSyncObject.ThreadID = oldid;
                }
            }
        }

        /// <summary>
        /// Updates the move and delete buttons when the current cell changes, taking the lock if
        /// the call comes from another thread.
        /// </summary>
        private void expGrid_CurrentCellChanged(object sender, System.EventArgs e)
        {
            bool locked = false;
            int oldid = 0;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return;
                oldid = ToolSyncObject.ThreadID;
            }
            try
            {
                updateToolbarButtons();
            }
            finally
            {
                if (locked)
                {
                    ToolSyncObject.Unlock();
                    ToolSyncObject.ThreadID = oldid;
                }
            }
        }

        /// <summary>
        /// Enables move up, move down and delete for the current row using the same rules as
        /// toolBar2_ButtonClick. A row named Output cannot move or be deleted, and no row can move
        /// down past one named Output. Delete is allowed for inputs and for other expressions not
        /// marked as outputs. With no current row all three are off.
        /// </summary>
        private void updateToolbarButtons()
        {
            int row = expGrid.CurrentRowIndex;
            string rowKey = null;
            string prevKey = null;
            string nextKey = null;

            bool canMoveUp = false;
            bool canMoveDown = false;
            bool canDelete = false;

            if (row >= 0)
            {
                rowKey = ana_.GetKey(row);
                if (rowKey != null)
                {
                    if (row >= 1)
                        prevKey = ana_.GetKey(row - 1);
                    if (row < ana_.Count - 1)
                        nextKey = ana_.GetKey(row + 1);

                    if (rowKey != kOutput)
                    {
                        if (prevKey != null)
                        {
                            canMoveUp =
                                !(
                                    (ana_[prevKey] is CogResultsAnalysisInputExpression) &&
                                    !(ana_[rowKey] is CogResultsAnalysisInputExpression)
                                );
                        }
                        if (nextKey != null && nextKey != kOutput)
                        {
                            canMoveDown =
                                (ana_[nextKey] is CogResultsAnalysisInputExpression) ||
                                !(ana_[rowKey] is CogResultsAnalysisInputExpression);
                        }
                        // Reads the row's _isOutput entry for expressions other than inputs, so
                        // this relies on a refresh having stored that key.
                        if (ana_[rowKey] is CogResultsAnalysisInputExpression || !(ana_[rowKey] is CogResultsAnalysisInputExpression) && _isOutput[rowKey].ToString() == false.ToString())
                            canDelete = true;
                    }
                }
            }

            tbbMoveUp.Enabled = canMoveUp;
            tbbMoveDown.Enabled = canMoveDown;
            tbbDelete.Enabled = canDelete;
        }

        // automatically select results with the ename name
        private void addToolOutputTerminal(string ename)
        {
            // Adds an output terminal for the expression named ename, whose path reads
            // Result.EvaluatedExpressions.Item["ename"].Value. For ExprB that is
            // Result.EvaluatedExpressions.Item["ExprB"].Value. The new array is one slot longer
            // than the existing list. If a terminal with that name already exists, the copy stops
            // and nothing is written back.
            CogResultsAnalysisTool tool = (CogResultsAnalysisTool)GetSubject();
            if (tool == null) return;

            // look up the output terminals of the tool
            string[] terms = CogToolTerminals.GetToolOutputTerminals(tool);
            int nterms = 1; // room for the new one
            if (terms != null)
                nterms += terms.Length;
            int i = 0;
            bool already_there = false;

            string[] newterms = new string[nterms];
            // save any old
            if (terms != null)
            {
                foreach (string key in terms)
                {
                    string ekey = CogToolTerminals.GetTerminalName(key);
                    if (ekey == ename)
                    {
                        already_there = true;
                        break;
                    }
                    newterms[i++] = key;
                }
            }
            if (!already_there)
            {
                // save new output of the form
                // ??_[minv][maxv]_[output]_Score
                string converter = "Result.EvaluatedExpressions.Item[\"" + ename + "\"].Value";
                newterms[i++] = CogToolTerminals.FormatTerminal(ename, converter);

                // update tool with new output list
                CogToolTerminals.SetToolOutputTerminals(tool, newterms);
            }
        }

        /// <summary>
        /// Writes back the terminal list without the one named ename, into an array one entry
        /// shorter than before. The tool is updated only when a match was found.
        /// </summary>
        private void removeToolOutputTerminal(string ename)
        {
            CogResultsAnalysisTool tool = (CogResultsAnalysisTool)GetSubject();
            if (tool == null) return;

            // look up the output terminals which match the ones in the cache
            string[] terms = CogToolTerminals.GetToolOutputTerminals(tool);
            if (terms == null || terms.Length == 0) return;

            int i = 0;
            bool found = false;
            string[] newterms = new string[terms.Length - 1];
            // save any old
            foreach (string key in terms)
            {
                string ekey = CogToolTerminals.GetTerminalName(key);
                if (ekey == ename)
                {
                    found = true;
                }
                else
                {
                    newterms[i++] = key;
                }
            }
            if (found)
            {
                // update tool with new output list
                CogToolTerminals.SetToolOutputTerminals(tool, newterms);
            }
        }

        /// <summary>
        /// Replaces the terminal named oldname with one for newname and its matching result path,
        /// keeping the list order. The tool is updated only when a match was found.
        /// </summary>
        private void renameToolOutputTerminal(string oldname, string newname)
        {
            CogResultsAnalysisTool tool = (CogResultsAnalysisTool)GetSubject();
            if (tool == null) return;

            // look up the output terminals of the tool
            string[] terms = CogToolTerminals.GetToolOutputTerminals(tool);
            if (terms == null) return;

            // save any old
            int i = 0;
            bool found = false;
            string[] newterms = new string[terms.Length];
            foreach (string key in terms)
            {
                string ekey = CogToolTerminals.GetTerminalName(key);
                if (ekey == oldname)
                {
                    string converter = "Result.EvaluatedExpressions.Item[\"" + newname + "\"].Value";
                    newterms[i++] = CogToolTerminals.FormatTerminal(newname, converter);
                    found = true;
                }
                else
                {
                    newterms[i++] = key;
                }
            }
            if (found)
            {
                // update tool with new output list
                CogToolTerminals.SetToolOutputTerminals(tool, newterms);
            }
        }

        /// <summary>
        /// Handles a toggle of an Output check box. Checking adds a terminal for the expression.
        /// Unchecking is reversed at once by toggling the cell back, and a message is shown, so
        /// outputs cannot be removed from this column. Input rows and rows with no key are ignored.
        /// </summary>
        private void dgbc_BoolValueChanged(object sender, BoolValueChangedEventArgs e)
        {
            if (ana_ == null) return;

            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return;
            }
            try
            {
                string key = ana_.GetKey(e.Row);

                // inputs aren't changeable
                if (key == null || ana_[key] is CogResultsAnalysisInputExpression)
                    return;

                if (e.BoolValue)
                    addToolOutputTerminal(key);
                else
                {
                    ((DataGridBoolEventColumn)sender).ToggleRowValue(e.Row);
                    MessageBox.Show(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Controls.Resources.CogResourceKeys), "Rkdgbc_BoolValueChanged"));
                }
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        /// <summary>
        /// The Output box is locked for input expressions and for rows with no expression.
        /// </summary>
        private void output_CheckCellEnabled(object sender, DataGridEnableEventArgs ea)
        {
            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return;
            }
            try
            {
                string key = ana_.GetKey(ea.Row);
                CogResultsAnalysisExpression ce = ana_[key];
                if (ce == null || ce is CogResultsAnalysisInputExpression)
                {
                    ea.Enabled = false;
                    return;
                }
                ea.Enabled = true;
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        /// <summary>
        /// Input rows and rows with no expression get a gray Output cell to match their locked
        /// state.
        /// </summary>
        private void output_ColorCell(object sender, DataGridColorCellEventArgs ea)
        {
            bool locked = false;
            if (ToolSyncObject != null &&
                ToolSyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId)
            {
                locked = ToolSyncObject.TryLock();
                if (!locked) return;
            }
            try
            {
                string key = ana_.GetKey(ea.Row);
                CogResultsAnalysisExpression ce = ana_[key];
                if (ce == null || ce is CogResultsAnalysisInputExpression)
                {
                    ea.BackgroundBrush = Brushes.Gainsboro;
                }
            }
            finally
            {
                if (locked)
                    ToolSyncObject.Unlock();
            }
        }

        /// <summary>
        /// Rebuilds the expression table when the tool's UserData changes. It runs on the UI thread
        /// with ToolSyncObject bound to it, using a synchronous Invoke that makes the caller wait,
        /// and restores the previous binding afterwards.
        /// </summary>
        private void UserData_Changed(object sender, CogChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new CogChangedEventHandler(UserData_Changed), new object[] { sender, e });
                return;
            }

            // now in window event thread, rebind this thread to the tool
            int oldid = 0;
            if (ToolSyncObject != null)
            {
                oldid = ToolSyncObject.ThreadID;
                ToolSyncObject.ThreadID =
                    System.Threading.Thread.CurrentThread.ManagedThreadId;
            }
            // now we are in the correct thread, so just call back normally
            RefreshExpressionTable();
            if (ToolSyncObject != null)
                ToolSyncObject.ThreadID = oldid;
        }

    }
}
