/*
 * Edits the scorer functions held by a CogCaliper. A grid lists the scorers of whichever
 * collection matches the caliper's edge mode, and a scoring editor above it shows one scorer in
 * detail. SetupControl picks the collection and the matching addition menu: SingleEdgeScorers with
 * a three-entry menu, or TwoEdgeScorers with a nine-entry menu. It runs again whenever the subject
 * is initialized or reports a change in one of its three lowest state bits. Every scorer the grid
 * shows passes through ScorerConverter, which wraps it in a nested row object whose property names
 * match the column Paths and which reads and writes the scorer's X/Y parameters through
 * reflection. Selecting a row hands that scorer to the scoring editor, and adding or removing rows
 * renumbers the first column.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Caliper.Implementation.Resources;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Cognex.VisionPro.Caliper
{
    /// <summary>
    /// CogCaliperScoringEditV2 implements an editor made specifically to edit a CogCaliper.
    /// </summary>
    internal class CogCaliperScoringEditV2 : CogEditControlBaseV2
    {
        /// <summary>
        /// Looks up a display string by resource key in the caliper controls resource table; every
        /// menu label, scorer name and column header in the constructor goes through it.
        /// </summary>
        private string GetLocalText(string sKeyString)
        {
            return CogLocalizer.GetString(typeof(CogCaliperControlsResourceKeys), sKeyString);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public CogCaliperScoringEditV2()
            : this(false, false)
        {
        }

        /// <summary>
        /// Constructor for CogCaliperScoringEditV2.
        /// </summary>
        /// <param name="subjectInUse">Determines whether the Subject is initially in use.</param>
        /// <param name="enableDelegateQueuing">Indicates whether or not this control will be using control/subject set queuing.</param>
        public CogCaliperScoringEditV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // Must run first, because it creates ctrlEditGrid and ctrlScoringEdit, which the
            // column setup, event wiring and RegisterComponent calls below all use. The base is
            // given false for subject-in-use, and the real value is applied only at the end, once
            // the child controls are registered.
            InitializeComponent();

            // The localized names are kept in fields because each string serves twice: as an
            // addition-menu label here and as the Name a grid wrapper reports in ScorerConverter,
            // so a menu entry and the row it creates show the same text.
            mScorerNameContrast = GetLocalText("RkCaliperScorerNameContrast");
            mScorerNamePosition = GetLocalText("RkCaliperScorerNamePosition");
            mScorerNamePositionNeg = GetLocalText("RkCaliperScorerNamePositionNeg");
            mScorerNamePositionNorm = GetLocalText("RkCaliperScorerNamePositionNorm");
            mScorerNamePositionNormNeg = GetLocalText("RkCaliperScorerNamePositionNormNeg");
            mScorerNameSizeDiffNorm = GetLocalText("RkCaliperScorerNameSizeDiffNorm");
            mScorerNameSizeDiffNormAsym = GetLocalText("RkCaliperScorerNameSizeDiffNormAsym");
            mScorerNameSizeNorm = GetLocalText("RkCaliperScorerNameSizeNorm");
            mScorerNameStraddle = GetLocalText("RkCaliperScorerNameStraddle");

            // Menu offered while the caliper is in single-edge mode, holding only three scorers.
            // Each entry's handler constructs that scorer type and appends it to the collection
            // the grid is editing.
            mAdditionMenuSingle = new System.Windows.Forms.ContextMenuStrip();
            mAdditionMenuSingle.ShowImageMargin = false; // why pay extra
            mAdditionMenuSingle.Items.Add(mScorerNameContrast, null, new EventHandler(AddContrast));
            mAdditionMenuSingle.Items.Add(mScorerNamePosition, null, new EventHandler(AddPosition));
            mAdditionMenuSingle.Items.Add(mScorerNamePositionNeg, null, new EventHandler(AddPositionNeg));

            // Menu offered in pair mode: the same three entries as the single-edge menu plus six
            // more, nine in all.
            mAdditionMenuPair = new System.Windows.Forms.ContextMenuStrip();
            mAdditionMenuPair.ShowImageMargin = false;
            mAdditionMenuPair.Items.Add(mScorerNameContrast, null, new EventHandler(AddContrast));
            mAdditionMenuPair.Items.Add(mScorerNamePosition, null, new EventHandler(AddPosition));
            mAdditionMenuPair.Items.Add(mScorerNamePositionNeg, null, new EventHandler(AddPositionNeg));
            mAdditionMenuPair.Items.Add(mScorerNamePositionNorm, null, new EventHandler(AddPositionNorm));
            mAdditionMenuPair.Items.Add(mScorerNamePositionNormNeg, null, new EventHandler(AddPositionNormNeg));
            mAdditionMenuPair.Items.Add(mScorerNameSizeDiffNorm, null, new EventHandler(AddSizeDiffNorm));
            mAdditionMenuPair.Items.Add(mScorerNameSizeDiffNormAsym, null, new EventHandler(AddSizeDiffNormAsym));
            mAdditionMenuPair.Items.Add(mScorerNameSizeNorm, null, new EventHandler(AddSizeNorm));
            mAdditionMenuPair.Items.Add(mScorerNameStraddle, null, new EventHandler(AddStraddle));

            DataGridViewColumn colNum = new DataGridViewTextBoxColumn(); // just for the line number
            // This column must end up at index 0, because PopulateNumColumn writes the row number
            // into Cells[0]; it is added first below.
            colNum.Name = "N";
            colNum.HeaderText = GetLocalText("RkCaliperScoringColumnHeadN"); // N means number
            colNum.ToolTipText = "";
            colNum.ReadOnly = true; // thats the "N"
            colNum.SortMode = DataGridViewColumnSortMode.NotSortable;
            colNum.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colNum.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Giving selected cells the same control colors as unselected ones keeps full-row
            // selection from highlighting this frozen column.
            colNum.CellTemplate.Style.BackColor = System.Drawing.SystemColors.Control;
            colNum.CellTemplate.Style.SelectionBackColor = System.Drawing.SystemColors.Control;
            colNum.CellTemplate.Style.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            colNum.Frozen = true;

            CogGridViewTextBoxColumn colFnName = new CogGridViewTextBoxColumn();
            colFnName.Name = "FunctionName";
            colFnName.HeaderText = GetLocalText("RkCaliperScoringColumnHeadFunctionName");
            colFnName.ToolTipText = "";
            colFnName.Electric = false; // can't edit these as there are no add/remove buttons to manipulate an underlying collection
            colFnName.ReadOnly = true;  // don't even want people to be able to change the name.
            // Path names the wrapper property that supplies the cell value; all three wrapper
            // classes returned by ScorerConverter expose Name.
            colFnName.Path = "Name";
            colFnName.HeaderCell.Style.WrapMode = DataGridViewTriState.False;

            colFnName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colFnName.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colFnName.CellTemplate.Style.BackColor = System.Drawing.SystemColors.Control;
            colFnName.CellTemplate.Style.SelectionBackColor = System.Drawing.SystemColors.Control;
            colFnName.CellTemplate.Style.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            colFnName.Frozen = true;

            CogGridViewCheckBoxColumn colEnable = new CogGridViewCheckBoxColumn();
            colEnable.Name = "Enable";
            colEnable.HeaderText = GetLocalText("RkCaliperScoringColumnHeadEnable");
            colEnable.ToolTipText = "";
            colEnable.Electric = true;
            // Bound to the wrapper's Enabled property, which reads and writes the scorer's own
            // Enabled directly.
            colEnable.Path = "Enabled";
            colEnable.SubjectInUseMode = CogSubjectInUseModeConstants.AlwaysActive;
            colEnable.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;

            CogGridViewCheckBoxColumn colXGreaterThanX0 = new CogGridViewCheckBoxColumn();
            colXGreaterThanX0.Name = "X0GreaterThanXC";
            colXGreaterThanX0.HeaderText = GetLocalText("RkCaliperScoringColumnHeadX0GreaterThanXC");
            colXGreaterThanX0.ToolTipText = "";
            colXGreaterThanX0.Electric = true;
            // Bound to a computed property. The wrappers report whether X0 exceeds XC, and when it
            // is set to the other state they swap the two values rather than storing a flag.
            colXGreaterThanX0.Path = "X0GreaterThanXC";
            colXGreaterThanX0.SubjectInUseMode = CogSubjectInUseModeConstants.AlwaysActive;
            colXGreaterThanX0.HeaderCell.Style.WrapMode = DataGridViewTriState.False;
            colXGreaterThanX0.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;

            CogGridViewCogNumericUpDownColumn colX0 = new CogGridViewCogNumericUpDownColumn();
            colX0.Name = "X0";
            colX0.HeaderText = GetLocalText("RkCaliperScoringColumnHeadX0");
            colX0.ToolTipText = "";
            colX0.Electric = true;
            colX0.Path = "X0";
            colX0.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colX0.SubjectInUseMode = CogSubjectInUseModeConstants.AlwaysActive;
            // X positions accept the full double range and step by whole units. The Y columns
            // below are limited to 0 through 1 in steps of 0.1, so one click from 0.3 gives 0.4.
            colX0.Minimum = Double.MinValue;
            colX0.Maximum = Double.MaxValue;
            colX0.Increment = 1;
            colX0.Width = 105; // want it far enough over so that it doesn't appear orphaned from its header, "just enough" for 4 digits and a minus sign.
            colX0.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            CogGridViewCogNumericUpDownColumn colX1 = new CogGridViewCogNumericUpDownColumn();
            colX1.Name = "X1";
            colX1.HeaderText = GetLocalText("RkCaliperScoringColumnHeadX1");
            colX1.ToolTipText = "";
            colX1.Electric = true;
            colX1.Path = "X1";
            colX1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colX1.SubjectInUseMode = CogSubjectInUseModeConstants.AlwaysActive;
            colX1.Minimum = Double.MinValue;
            colX1.Maximum = Double.MaxValue;
            colX1.Increment = 1;
            colX1.Width = 105;
            colX1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            CogGridViewCogNumericUpDownColumn colXC = new CogGridViewCogNumericUpDownColumn();
            colXC.Name = "XC";
            colXC.HeaderText = GetLocalText("RkCaliperScoringColumnHeadXC");
            colXC.ToolTipText = "";
            colXC.Electric = true;
            colXC.Path = "XC";
            colXC.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colXC.SubjectInUseMode = CogSubjectInUseModeConstants.AlwaysActive;
            colXC.Minimum = Double.MinValue;
            colXC.Maximum = Double.MaxValue;
            colXC.Increment = 1;
            colXC.Width = 105;
            colXC.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            CogGridViewCogNumericUpDownColumn colY0 = new CogGridViewCogNumericUpDownColumn();
            colY0.Name = "Y0";
            colY0.HeaderText = GetLocalText("RkCaliperScoringColumnHeadY0");
            colY0.ToolTipText = "";
            colY0.Electric = true;
            colY0.Path = "Y0";
            colY0.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colY0.SubjectInUseMode = CogSubjectInUseModeConstants.AlwaysActive;
            colY0.Minimum = 0;
            colY0.Maximum = 1;
            colY0.Increment = .1;
            colY0.Width = 105;
            colY0.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            CogGridViewCogNumericUpDownColumn colY1 = new CogGridViewCogNumericUpDownColumn();
            colY1.Name = "Y1";
            colY1.HeaderText = GetLocalText("RkCaliperScoringColumnHeadY1");
            colY1.ToolTipText = "";
            colY1.Electric = true;
            colY1.Path = "Y1";
            colY1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colY1.SubjectInUseMode = CogSubjectInUseModeConstants.AlwaysActive;
            colY1.Minimum = 0;
            colY1.Maximum = 1;
            colY1.Increment = .1;
            colY1.Width = 105;
            colY1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            CogGridViewCheckBoxColumn colXGreaterThanX0H = new CogGridViewCheckBoxColumn();
            // The H columns repeat the first set for the second parameter set. Only the two-sided
            // wrapper exposes X0HGreaterThanXCH and the X0H through Y1H properties, at parameter
            // indices 5 through 9.
            colXGreaterThanX0H.Name = "X0HGreaterThanXCH";
            colXGreaterThanX0H.HeaderText = GetLocalText("RkCaliperScoringColumnHeadX0HGreaterThanXCH");
            colXGreaterThanX0H.ToolTipText = "";
            colXGreaterThanX0H.Electric = true;
            colXGreaterThanX0H.Path = "X0HGreaterThanXCH";
            colXGreaterThanX0H.SubjectInUseMode = CogSubjectInUseModeConstants.AlwaysActive;
            colXGreaterThanX0H.HeaderCell.Style.WrapMode = DataGridViewTriState.False;
            colXGreaterThanX0H.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;

            CogGridViewCogNumericUpDownColumn colX0H = new CogGridViewCogNumericUpDownColumn();
            colX0H.Name = "X0H";
            colX0H.HeaderText = GetLocalText("RkCaliperScoringColumnHeadX0H");
            colX0H.ToolTipText = "";
            colX0H.Electric = true;
            colX0H.Path = "X0H";
            colX0H.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colX0H.SubjectInUseMode = CogSubjectInUseModeConstants.AlwaysActive;
            colX0H.Minimum = Double.MinValue;
            colX0H.Maximum = Double.MaxValue;
            colX0H.Increment = 1;
            colX0H.Width = 105;
            colX0H.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            CogGridViewCogNumericUpDownColumn colX1H = new CogGridViewCogNumericUpDownColumn();
            colX1H.Name = "X1H";
            colX1H.HeaderText = GetLocalText("RkCaliperScoringColumnHeadX1H");
            colX1H.ToolTipText = "";
            colX1H.Electric = true;
            colX1H.Path = "X1H";
            colX1H.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colX1H.SubjectInUseMode = CogSubjectInUseModeConstants.AlwaysActive;
            colX1H.Minimum = Double.MinValue;
            colX1H.Maximum = Double.MaxValue;
            colX1H.Increment = 1;
            colX1H.Width = 105;
            colX1H.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;


            CogGridViewCogNumericUpDownColumn colXCH = new CogGridViewCogNumericUpDownColumn();
            colXCH.Name = "XCH";
            colXCH.HeaderText = GetLocalText("RkCaliperScoringColumnHeadXCH");
            colXCH.ToolTipText = "";
            colXCH.Electric = true;
            colXCH.Path = "XCH";
            colXCH.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colXCH.SubjectInUseMode = CogSubjectInUseModeConstants.AlwaysActive;
            colXCH.Minimum = Double.MinValue;
            colXCH.Maximum = Double.MaxValue;
            colXCH.Increment = 1;
            colXCH.Width = 105;
            colXCH.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            CogGridViewCogNumericUpDownColumn colY0H = new CogGridViewCogNumericUpDownColumn();
            colY0H.Name = "Y0H";
            colY0H.HeaderText = GetLocalText("RkCaliperScoringColumnHeadY0H");
            colY0H.ToolTipText = "";
            colY0H.Electric = true;
            colY0H.Path = "Y0H";
            colY0H.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colY0H.SubjectInUseMode = CogSubjectInUseModeConstants.AlwaysActive;
            colY0H.Minimum = 0;
            colY0H.Maximum = 1;
            colY0H.Increment = .1;
            colY0H.Width = 105;
            colY0H.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            CogGridViewCogNumericUpDownColumn colY1H = new CogGridViewCogNumericUpDownColumn();
            colY1H.Name = "Y1H";
            colY1H.HeaderText = GetLocalText("RkCaliperScoringColumnHeadY1H");
            colY1H.ToolTipText = "";
            colY1H.Electric = true;
            colY1H.Path = "Y1H";
            colY1H.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colY1H.SubjectInUseMode = CogSubjectInUseModeConstants.AlwaysActive;
            colY1H.Minimum = 0;
            colY1H.Maximum = 1;
            colY1H.Increment = .1;
            colY1H.Width = 105;
            colY1H.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Single selection with full-row select means SelectedRows holds at most one row,
            // which ctrlEditGrid_SelectionChanged relies on when it reads only SelectedRows[0].
            DataGridView dgv = ctrlEditGrid.DataGridView;
            dgv.RowHeadersVisible = false;
            dgv.MultiSelect = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Add order fixes the column indices, 15 in all: N at 0, then name and enable, then
            // the ordering flag with the five one-sided X/Y columns, then the six H columns.
            dgv.Columns.Add(colNum);
            dgv.Columns.Add(colFnName);
            dgv.Columns.Add(colEnable);
            dgv.Columns.Add(colXGreaterThanX0);
            dgv.Columns.Add(colX0);
            dgv.Columns.Add(colX1);
            dgv.Columns.Add(colXC);
            dgv.Columns.Add(colY0);
            dgv.Columns.Add(colY1);
            dgv.Columns.Add(colXGreaterThanX0H);
            dgv.Columns.Add(colX0H);
            dgv.Columns.Add(colX1H);
            dgv.Columns.Add(colXCH);
            dgv.Columns.Add(colY0H);
            dgv.Columns.Add(colY1H);
            // Keeps the scoring editor above the grid showing whichever scorer row is selected.
            dgv.SelectionChanged += new EventHandler(ctrlEditGrid_SelectionChanged);
            dgv.RowTemplate.Height = 20; // nice and small
            dgv.RowTemplate.MinimumHeight = 20;

            // An insertion or deletion shifts the indices of later rows, so both events renumber
            // the whole N column.
            dgv.RowsAdded += new DataGridViewRowsAddedEventHandler(ctrlEditGrid_RowsAdded);
            dgv.RowsRemoved += new DataGridViewRowsRemovedEventHandler(ctrlEditGrid_RowsRemoved);

            // Set before any subject is assigned, so that every scorer the grid shows is first
            // wrapped by ScorerConverter into an object whose properties match the column Paths.
            ctrlEditGrid.ItemWrapper = ScorerConverter;

            // need to do these so that the things that need subject in use get the correct value
            RegisterComponent(ctrlScoringEdit);
            RegisterComponent(ctrlEditGrid);

            // Applied last so that the base class passes the value to the components registered
            // just above.
            SubjectInUse = subjectInUse;
        }


        #region ScorerFunctionAdditionMenu things

        /// <summary>
        /// Shared body of the addition-menu handlers. T must have a parameterless constructor, and
        /// the new default-valued scorer is appended to the collection the grid currently edits,
        /// which SetupControl chose from the edge mode. The wait cursor is restored when the using
        /// block disposes it, even if the add throws.
        /// </summary>
        private void AddScorerFunction<T>() where T : new()
        {
            using (new CogWaitCursor())
            {
                ctrlEditGrid.AddNewItemSafely(new T());
            }
        }

        /// <summary>
        /// The Contrast, Position and PositionNeg handlers are wired to both menus.
        /// </summary>
        private void AddContrast(System.Object sender, System.EventArgs e)
        {
            AddScorerFunction<CogCaliperScorerContrast>();
        }

        private void AddPosition(System.Object sender, System.EventArgs e)
        {
            AddScorerFunction<CogCaliperScorerPosition>();
        }

        private void AddPositionNeg(System.Object sender, System.EventArgs e)
        {
            AddScorerFunction<CogCaliperScorerPositionNeg>();
        }

        /// <summary>
        /// This handler and the ones below are reachable only from mAdditionMenuPair.
        /// </summary>
        private void AddPositionNorm(System.Object sender, System.EventArgs e)
        {
            AddScorerFunction<CogCaliperScorerPositionNorm>();
        }

        private void AddPositionNormNeg(System.Object sender, System.EventArgs e)
        {
            AddScorerFunction<CogCaliperScorerPositionNormNeg>();
        }

        private void AddSizeDiffNorm(System.Object sender, System.EventArgs e)
        {
            AddScorerFunction<CogCaliperScorerSizeDiffNorm>();
        }

        private void AddSizeDiffNormAsym(System.Object sender, System.EventArgs e)
        {
            AddScorerFunction<CogCaliperScorerSizeDiffNormAsym>();
        }

        private void AddSizeNorm(System.Object sender, System.EventArgs e)
        {
            AddScorerFunction<CogCaliperScorerSizeNorm>();
        }

        private void AddStraddle(System.Object sender, System.EventArgs e)
        {
            AddScorerFunction<CogCaliperScorerStraddle>();
        }

        #endregion ScorerFunctionAdditionMenu things

        #region Helpers

        /// <summary>
        /// Writes zero-based row indices as strings into column 0 of every row. With three rows,
        /// removing the middle one leaves two rows rewritten as 0 and 1. Every row is rewritten on
        /// each add or remove, so the cost grows with the row count.
        /// </summary>
        private void PopulateNumColumn()
        {
            DataGridView dgv = ctrlEditGrid.DataGridView;
            for (int row = 0, cnt = dgv.Rows.Count; row < cnt; row++)
                dgv.Rows[row].Cells[0].Value = row.ToString(); // the "N" column
        }


        #endregion Helpers

        #region Grid event handlers

        /// <summary>
        /// Renumbers on any row addition; the event arguments are not needed because every row is
        /// rewritten.
        /// </summary>
        private void ctrlEditGrid_RowsAdded(System.Object sender, DataGridViewRowsAddedEventArgs e)
        {
            PopulateNumColumn();
        }

        private void ctrlEditGrid_RowsRemoved(System.Object sender, DataGridViewRowsRemovedEventArgs e)
        {
            PopulateNumColumn();
        }

        /// <summary>
        /// Mirrors the grid selection into ctrlScoringEdit. When no row is selected, the editor's
        /// subject is cleared to null.
        /// </summary>
        private void ctrlEditGrid_SelectionChanged(System.Object sender, System.EventArgs e)
        {
            DataGridView dgv = ctrlEditGrid.DataGridView;
            int selectedIndex = dgv.SelectedRows.Count > 0 ? dgv.SelectedRows[0].Index : -1;
            if (selectedIndex < 0)
            {
                ctrlScoringEdit.Subject = null;
                return;
            }

            // The row's Item must be an ICogCaliperScorer here; any other object makes the cast
            // throw InvalidCastException.
            CogGridViewRow selectedRow = (CogGridViewRow)dgv.Rows[selectedIndex];
            ICogCaliperScorer selectedScorer = (ICogCaliperScorer)selectedRow.Item;
            ctrlScoringEdit.Subject = selectedScorer;
        }

        #endregion Grid event handlers

        #region Subject handling stuff

        /// <summary>
        /// Typed view of the base-class subject. The getter yields null when no subject is set or
        /// when it is not a CogCaliper, and the setter passes the value to SetSubject. Hidden from
        /// designer serialization and the property browser.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CogCaliper Subject
        {
            get
            {
                return GetSubject() as CogCaliper;
            }

            set
            {
                SetSubject(value);
            }
        }

        /// <summary>
        /// After the base class has taken in a new subject, rebuilds the grid menu, the grid
        /// collection and the scoring editor from it.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            SetupControl();
        }

        /// <summary>
        /// Any of the three lowest bits in the caliper's change flags triggers a full SetupControl.
        /// The early returns make sure that a change carrying several of them, such as flags 5,
        /// rebuilds only once. Changes carrying none of these bits leave the grid as it is.
        /// </summary>
        protected override void SubjectValuesChanged(System.Object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            if ((e.StateFlags & 1L) != 0)
            {
                SetupControl();
                return;
            }

            if ((e.StateFlags & 2L) != 0)
            {
                SetupControl();
                return;
            }

            if ((e.StateFlags & 4L) != 0)
            {
                SetupControl();
                return;
            }
        }

        /// <summary>
        /// While the subject is in use, the grid's tool strip is forced off.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            SetupEditGridToolStripEnablement();
        }

        /// <summary>
        /// A delegate-queuing change rechecks the same tool-strip rule.
        /// </summary>
        protected override void EnableDelegateQueuingChanged()
        {
            base.EnableDelegateQueuingChanged();
            SetupEditGridToolStripEnablement();
        }

        /// <summary>
        /// The tool strip is forced disabled exactly when SubjectInUse is true. This one place
        /// holds that rule, and it is called from the two overrides above and from SetupControl.
        /// </summary>
        private void SetupEditGridToolStripEnablement()
        {
            ctrlEditGrid.ForceDisableToolStrip = SubjectInUse;
        }

        /// <summary>
        /// Chooses what the grid edits from the caliper's EdgeMode. No subject clears both the menu
        /// and the collection; SingleEdge binds SingleEdgeScorers with the three-entry menu; Pair
        /// binds TwoEdgeScorers with the nine-entry menu. Any other edge mode leaves the grid's
        /// previous menu and collection in place, while the scoring editor is cleared.
        /// </summary>
        private void SetupControl()
        {
            ICogCaliperScorer sampleScorerToShow = null;
            if (Subject == null)
            {
                ctrlEditGrid.AdditionMenu = null;
                ctrlEditGrid.Subject = null;
            }
            else if (CogCaliperEdgeModeConstants.SingleEdge == Subject.EdgeMode)
            {
                ctrlEditGrid.AdditionMenu = mAdditionMenuSingle;
                ctrlEditGrid.Subject = Subject.SingleEdgeScorers;
                // The scoring editor starts on the first scorer in the chosen collection, or on
                // null when the collection is missing or empty, until the grid selection changes.
                if (Subject.SingleEdgeScorers != null && Subject.SingleEdgeScorers.Count > 0)
                    sampleScorerToShow = Subject.SingleEdgeScorers[0];
            }
            else if (CogCaliperEdgeModeConstants.Pair == Subject.EdgeMode)
            {
                ctrlEditGrid.AdditionMenu = mAdditionMenuPair;
                ctrlEditGrid.Subject = Subject.TwoEdgeScorers;
                if (Subject.TwoEdgeScorers != null && Subject.TwoEdgeScorers.Count > 0)
                    sampleScorerToShow = Subject.TwoEdgeScorers[0];
            }

            // This runs on every rebuild, so each SetupControl call resets the scoring editor to
            // the first scorer or clears it.
            ctrlScoringEdit.Subject = sampleScorerToShow;

            // Rechecked at the end of every rebuild as well as on in-use and queuing changes.
            SetupEditGridToolStripEnablement();
        }

        #endregion Subject handling stuff

        #region Item Wrapper helpers for grid

        /// <summary>
        /// Item wrapper handed to ctrlEditGrid, which picks a row object by the scorer's exact
        /// runtime type. A type derived from one of these classes therefore falls through and
        /// returns null, as does a null scorer. Straddle gets the zero-sided wrapper with name and
        /// enable only, SizeDiffNormAsym gets the two-sided one with ten X/Y parameters, and the
        /// other seven listed types get the one-sided one with five.
        /// </summary>
        private Object ScorerConverter(Object publicScorer)
        {
            // The cast comes before the null test, so a non-null object that does not implement
            // ICogCaliperScorer throws InvalidCastException here.
            ICogCaliperScorer caliperScorer = (ICogCaliperScorer)publicScorer;

            if (caliperScorer == null)
                return null;

            Type scorerType = publicScorer.GetType();

            if (scorerType == typeof(CogCaliperScorerStraddle))
                return new CogScorerZeroSided(mScorerNameStraddle, caliperScorer);

            if (scorerType == typeof(CogCaliperScorerSizeDiffNormAsym))
                return new CogScorerTwoSided(mScorerNameSizeDiffNormAsym, caliperScorer);

            if (scorerType == typeof(CogCaliperScorerContrast))
                return new CogScorerOneSided(mScorerNameContrast, caliperScorer);

            if (scorerType == typeof(CogCaliperScorerPosition))
                return new CogScorerOneSided(mScorerNamePosition, caliperScorer);

            if (scorerType == typeof(CogCaliperScorerPositionNeg))
                return new CogScorerOneSided(mScorerNamePositionNeg, caliperScorer);

            if (scorerType == typeof(CogCaliperScorerPositionNorm))
                return new CogScorerOneSided(mScorerNamePositionNorm, caliperScorer);

            if (scorerType == typeof(CogCaliperScorerPositionNormNeg))
                return new CogScorerOneSided(mScorerNamePositionNormNeg, caliperScorer);

            if (scorerType == typeof(CogCaliperScorerSizeNorm))
                return new CogScorerOneSided(mScorerNameSizeNorm, caliperScorer);

            if (scorerType == typeof(CogCaliperScorerSizeDiffNorm))
                return new CogScorerOneSided(mScorerNameSizeDiffNorm, caliperScorer);

            return null;
        }

        #endregion Item Wrapper helpers for grid

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container when one exists, then lets the base class release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the scoring editor at the top (480 by 153) and the grid below it from y 153 with
        /// height 145, which together fill the 480 by 298 control exactly (153 + 145 = 298). The
        /// editor is anchored top, left and right, so its height stays fixed, while the grid is
        /// anchored on all four sides and takes up any change in the control's height.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctrlScoringEdit = new CogScoringEditV2();
            this.ctrlEditGrid = new CogEditGrid();
            this.SuspendLayout();
            //
            // ctrlScoringEdit
            //
            this.ctrlScoringEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrlScoringEdit.Location = new System.Drawing.Point(0, 0);
            this.ctrlScoringEdit.MinimumSize = new System.Drawing.Size(55, 55);
            this.ctrlScoringEdit.Name = "ctrlScoringEdit";
            this.ctrlScoringEdit.Size = new System.Drawing.Size(480, 153);
            this.ctrlScoringEdit.TabIndex = 0;
            //
            // ctrlEditGrid
            //
            this.ctrlEditGrid.AdditionMenu = null;
            this.ctrlEditGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrlEditGrid.ItemWrapper = null;
            this.ctrlEditGrid.Location = new System.Drawing.Point(0, 153);
            this.ctrlEditGrid.Name = "ctrlEditGrid";
            this.ctrlEditGrid.Size = new System.Drawing.Size(480, 145);
            this.ctrlEditGrid.TabIndex = 1;
            //
            // CogCaliperScoringEditV2
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ctrlEditGrid);
            this.Controls.Add(this.ctrlScoringEdit);
            this.Name = "CogCaliperScoringEditV2";
            this.Size = new System.Drawing.Size(480, 298);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code

        /// <summary>
        /// Localized scorer display names, filled once in the constructor and shared by the
        /// addition menus and the wrappers' Name property.
        /// </summary>
        private string mScorerNameContrast;
        private string mScorerNamePosition;
        private string mScorerNamePositionNeg;
        private string mScorerNamePositionNorm;
        private string mScorerNamePositionNormNeg;
        private string mScorerNameSizeDiffNorm;
        private string mScorerNameSizeDiffNormAsym;
        private string mScorerNameSizeNorm;
        private string mScorerNameStraddle;

        /// <summary>
        /// Built once in the constructor and placed on ctrlEditGrid.AdditionMenu by SetupControl
        /// according to the edge mode.
        /// </summary>
        private ContextMenuStrip mAdditionMenuSingle;

        private ContextMenuStrip mAdditionMenuPair;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// ctrlScoringEdit shows one scorer in detail and ctrlEditGrid lists the active scorer
        /// collection. Both are created in InitializeComponent and registered with
        /// RegisterComponent in the constructor.
        /// </summary>
        private CogScoringEditV2 ctrlScoringEdit;
        private CogEditGrid ctrlEditGrid;

        #region Item wrappers

        /// <summary>
        /// Row object for scorers with no X/Y parameters. It exposes only Name and Enabled, so it
        /// has no properties for the X/Y column Paths. It listens to the scorer's Changed event and
        /// raises its own change only for the scorer's Enabled bit.
        /// </summary>
        private class CogScorerZeroSided : CogChangedEventBase
        {
            public CogScorerZeroSided(string sName, ICogCaliperScorer caliperScorer)
            {
                mName = sName;
                mScorer = caliperScorer;
                mScorer.Changed += mScorer_Changed;
            }

            /// <summary>
            /// Translates scorer change flags into this wrapper's flags. Scorer bit 1 becomes
            /// wrapper bit 1 (Sf0), every other scorer bit is dropped, and nothing is raised when
            /// no bit maps.
            /// </summary>
            private void mScorer_Changed(object sender, CogChangedEventArgs e)
            {
                long oldFlags = 0;
                long newFlags = e.StateFlags;

                if ((newFlags & SfEnabled) != 0)
                    oldFlags |= Sf0;

                if (oldFlags != 0)
                    OnChanged(oldFlags);
            }

            public ICogCaliperScorer Scorer
            {
                get { return mScorer; }
            }

            public string Name
            {
                get { return mName; }
            }

            public bool Enabled
            {
                get { return mScorer.Enabled; }
                set { mScorer.Enabled = value; }
            }

            private string mName;
            private ICogCaliperScorer mScorer;
            /// <summary>
            /// Sf0 and SfEnabled share the value 1: Sf0 is the flag raised, and SfEnabled is the
            /// bit tested in the scorer's flags.
            /// </summary>
            private const long Sf0 = 1;
            public const long SfEnabled = 1;
        }

        /// <summary>
        /// Row object for scorers whose GetXYParameters and SetXYParameters take five values, in
        /// the order X0, X1, XC, Y0, Y1. Both methods are found once by reflection on the scorer's
        /// concrete type and called with an object array. The out parameters are written back into
        /// that array, so each property reads or rewrites the whole set.
        /// </summary>
        private class CogScorerOneSided : CogChangedEventBase
        {
            public CogScorerOneSided(string sName, ICogCaliperScorer caliperScorer)
            {
                mName = sName;
                mGetMI = caliperScorer.GetType().GetMethod("GetXYParameters", BindingFlags.Instance | BindingFlags.Public);
                mSetMI = caliperScorer.GetType().GetMethod("SetXYParameters", BindingFlags.Instance | BindingFlags.Public);
                mScorer = caliperScorer;
                mScorer.Changed += mScorer_Changed;
            }

            /// <summary>
            /// Maps scorer bit 1 to Enabled and scorer bit 2 to all six X/Y properties at once,
            /// because the scorer reports one bit for the whole parameter set. For scorer flags 3,
            /// the raised value is 1 + 2 + 4 + 8 + 16 + 32 + 64 = 127.
            /// </summary>
            private void mScorer_Changed(object sender, CogChangedEventArgs e)
            {
                long oldFlags = 0;
                long newFlags = e.StateFlags;

                if ((newFlags & SfEnabled) != 0)
                    oldFlags |= Sf0;

                if ((newFlags & 2L) != 0)
                    oldFlags |= (SfX0GreaterThanXC | SfX0 | SfX1 | SfXC | SfY0 | SfY1); // all of the X/Y containment things

                if (oldFlags != 0)
                    OnChanged(oldFlags);
            }

            public ICogCaliperScorer Scorer
            {
                get { return mScorer; }
            }

            public string Name
            {
                get { return mName; }
            }

            public bool Enabled
            {
                get { return mScorer.Enabled; }
                set { mScorer.Enabled = value; }
            }

            /// <summary>
            /// Derived from the current parameters rather than stored: true when X0 is strictly
            /// greater than XC.
            /// </summary>
            public bool X0GreaterThanXC
            {
                get
                {
                    Object[] xyParams = new object[5] { null, null, null, null, null };
                    mGetMI.Invoke(mScorer, xyParams);
                    double x0 = (double)xyParams[0];
                    double xc = (double)xyParams[2];
                    bool gt = x0 > xc;
                    return gt;
                }

                // Changes the ordering by exchanging X0 and XC and writing all five values back,
                // with X1, Y0 and Y1 passed back unchanged. For X0 5 and XC 10, setting true
                // stores X0 10 and XC 5. Setting the state the scorer already has returns without
                // calling SetXYParameters.
                set
                {
                    Object[] xyParams = new object[5] { null, null, null, null, null }; // exactly same parameters as input
                    mGetMI.Invoke(mScorer, xyParams);
                    double x0 = (double)xyParams[0];
                    double xc = (double)xyParams[2];
                    bool lastGT = x0 > xc;
                    bool newGT = value;
                    if (lastGT == newGT)
                        return;
                    xyParams[0] = xc;
                    xyParams[2] = x0; // swap things around to achieve this
                    mSetMI.Invoke(mScorer, xyParams);
                }
            }

            /// <summary>
            /// Calls GetXYParameters with an all-null array that the call fills, then returns slot
            /// nDx (0 X0, 1 X1, 2 XC, 3 Y0, 4 Y1).
            /// </summary>
            private double GetHelper(int nDx)
            {
                Object[] xyParams = new object[5] { null, null, null, null, null }; // exactly same parameters as input
                mGetMI.Invoke(mScorer, xyParams);
                return (double)xyParams[nDx];
            }

            /// <summary>
            /// Read-modify-write: it fetches all five current values first because SetXYParameters
            /// takes the whole set, replaces only slot nDx, and writes the set back.
            /// </summary>
            private void SetHelper(int nDx, double dVal)
            {
                Object[] xyParams = new object[5] { null, null, null, null, null }; // exactly same parameters as input
                mGetMI.Invoke(mScorer, xyParams); // need to get all the values as we are going to pass them back in
                xyParams[nDx] = dVal;
                mSetMI.Invoke(mScorer, xyParams);
            }

            /// <summary>
            /// Each X/Y property is a thin index into the parameter array. Every get or set makes a
            /// fresh reflective call, so nothing is cached between reads.
            /// </summary>
            public double X0
            {
                get { return GetHelper(0); }
                set { SetHelper(0, value); }
            }

            public double X1
            {
                get { return GetHelper(1); }
                set { SetHelper(1, value); }
            }

            public double XC
            {
                get { return GetHelper(2); }
                set { SetHelper(2, value); }
            }

            public double Y0
            {
                get { return GetHelper(3); }
                set { SetHelper(3, value); }
            }

            public double Y1
            {
                get { return GetHelper(4); }
                set { SetHelper(4, value); }
            }

            private string mName;
            private ICogCaliperScorer mScorer;
            private MethodInfo mGetMI;
            private MethodInfo mSetMI;
            /// <summary>
            /// The flag values are distinct single bits, one per bound property, running in column
            /// order from Enabled (1) to Y1 (64).
            /// </summary>
            private const long Sf0 = 1;
            public const long SfEnabled = 1;
            public const long SfX0GreaterThanXC = 2;
            public const long SfX0 = 4;
            public const long SfX1 = 8;
            public const long SfXC = 16;
            public const long SfY0 = 32;
            public const long SfY1 = 64;
        }

        /// <summary>
        /// Row object for scorers whose XY methods take ten values: the one-sided five at indices 0
        /// to 4, followed by an H set in the same order (X0H 5, X1H 6, XCH 7, Y0H 8, Y1H 9).
        /// ScorerConverter gives this wrapper only to SizeDiffNormAsym.
        /// </summary>
        private class CogScorerTwoSided : CogChangedEventBase
        {
            public CogScorerTwoSided(string sName, ICogCaliperScorer caliperScorer)
            {
                mName = sName;
                mGetMI = caliperScorer.GetType().GetMethod("GetXYParameters", BindingFlags.Instance | BindingFlags.Public);
                mSetMI = caliperScorer.GetType().GetMethod("SetXYParameters", BindingFlags.Instance | BindingFlags.Public);
                mScorer = caliperScorer;
                mScorer.Changed += mScorer_Changed;
            }

            /// <summary>
            /// Scorer bit 2 marks all twelve X/Y properties of both sets as changed. For scorer
            /// flags 3, the raised value is 8191, every bit from 1 through 4096.
            /// </summary>
            private void mScorer_Changed(object sender, CogChangedEventArgs e)
            {
                long oldFlags = 0;
                long newFlags = e.StateFlags;

                if ((newFlags & SfEnabled) != 0)
                    oldFlags |= Sf0;

                if ((newFlags & 2L) != 0)
                    oldFlags |= (SfX0GreaterThanXC | SfX0 | SfX1 | SfXC | SfY0 | SfY1 | SfX0HGreaterThanXCH | SfX0H | SfX1H | SfXCH | SfY0H | SfY1H); // all of the X/Y containment things

                if (oldFlags != 0)
                    OnChanged(oldFlags);
            }

            public ICogCaliperScorer Scorer
            {
                get { return mScorer; }
            }

            public string Name
            {
                get { return mName; }
            }

            public bool Enabled
            {
                get { return mScorer.Enabled; }
                set { mScorer.Enabled = value; }
            }

            public bool X0GreaterThanXC
            {
                get
                {
                    // Same test as in the one-sided wrapper, but the array needs ten slots to
                    // match this scorer's GetXYParameters signature; reflection rejects a wrong
                    // argument count.
                    Object[] xyParams = new object[10] { null, null, null, null, null, null, null, null, null, null };
                    mGetMI.Invoke(mScorer, xyParams);
                    double x0 = (double)xyParams[0];
                    double xc = (double)xyParams[2];
                    bool gt = x0 > xc;
                    return gt;
                }

                set
                {
                    Object[] xyParams = new object[10] { null, null, null, null, null, null, null, null, null, null }; // exactly same parameters as input
                    mGetMI.Invoke(mScorer, xyParams);
                    double x0 = (double)xyParams[0];
                    double xc = (double)xyParams[2];
                    bool lastGT = x0 > xc;
                    bool newGT = value;
                    if (lastGT == newGT)
                        return;
                    xyParams[0] = xc;
                    xyParams[2] = x0; // swap things around to achieve this
                    mSetMI.Invoke(mScorer, xyParams);
                }
            }

            /// <summary>
            /// Same full-set read as the one-sided helper, sized for ten parameters, so nDx ranges
            /// from 0 to 9.
            /// </summary>
            private double GetHelper(int nDx)
            {
                Object[] xyParams = new object[10] { null, null, null, null, null, null, null, null, null, null }; // exactly same parameters as input
                mGetMI.Invoke(mScorer, xyParams);
                return (double)xyParams[nDx];
            }

            /// <summary>
            /// Writes back all ten values with only slot nDx replaced, so editing an H value leaves
            /// the first set intact.
            /// </summary>
            private void SetHelper(int nDx, double dVal)
            {
                Object[] xyParams = new object[10] { null, null, null, null, null, null, null, null, null, null }; // exactly same parameters as input
                mGetMI.Invoke(mScorer, xyParams); // need to get all the values as we are going to pass them back in
                xyParams[nDx] = dVal;
                mSetMI.Invoke(mScorer, xyParams);
            }

            public double X0
            {
                get { return GetHelper(0); }
                set { SetHelper(0, value); }
            }

            public double X1
            {
                get { return GetHelper(1); }
                set { SetHelper(1, value); }
            }

            public double XC
            {
                get { return GetHelper(2); }
                set { SetHelper(2, value); }
            }

            public double Y0
            {
                get { return GetHelper(3); }
                set { SetHelper(3, value); }
            }

            public double Y1
            {
                get { return GetHelper(4); }
                set { SetHelper(4, value); }
            }

            /// <summary>
            /// Ordering test for the second set, comparing X0H in slot 5 with XCH in slot 7.
            /// </summary>
            public bool X0HGreaterThanXCH
            {
                get
                {
                    Object[] xyParams = new object[10] { null, null, null, null, null, null, null, null, null, null };
                    mGetMI.Invoke(mScorer, xyParams);
                    double x0h = (double)xyParams[5];
                    double xch = (double)xyParams[7];
                    bool gt = x0h > xch;
                    return gt;
                }

                // Swaps X0H and XCH only when the requested state differs, and writes all ten
                // values back with the first set untouched.
                set
                {
                    Object[] xyParams = new object[10] { null, null, null, null, null, null, null, null, null, null }; // exactly same parameters as input
                    mGetMI.Invoke(mScorer, xyParams);
                    double x0h = (double)xyParams[5];
                    double xch = (double)xyParams[7];
                    bool lastGT = x0h > xch;
                    bool newGT = value;
                    if (lastGT == newGT)
                        return;
                    xyParams[5] = xch;
                    xyParams[7] = x0h; // swap things around to achieve this
                    mSetMI.Invoke(mScorer, xyParams);
                }
            }

            /// <summary>
            /// The H properties index slots 5 to 9, five past their counterparts in the first set.
            /// </summary>
            public double X0H
            {
                get { return GetHelper(5); }
                set { SetHelper(5, value); }
            }

            public double X1H
            {
                get { return GetHelper(6); }
                set { SetHelper(6, value); }
            }

            public double XCH
            {
                get { return GetHelper(7); }
                set { SetHelper(7, value); }
            }

            public double Y0H
            {
                get { return GetHelper(8); }
                set { SetHelper(8, value); }
            }

            public double Y1H
            {
                get { return GetHelper(9); }
                set { SetHelper(9, value); }
            }

            private string mName;
            private ICogCaliperScorer mScorer;
            private MethodInfo mGetMI;
            private MethodInfo mSetMI;
            /// <summary>
            /// The flags continue the one-sided layout: 1 to 64 for Enabled and the first set, then
            /// 128 to 4096 for the H set in column order.
            /// </summary>
            private const long Sf0 = 1;
            public const long SfEnabled = 1;
            public const long SfX0GreaterThanXC = 2;
            public const long SfX0 = 4;
            public const long SfX1 = 8;
            public const long SfXC = 16;
            public const long SfY0 = 32;
            public const long SfY1 = 64;
            public const long SfX0HGreaterThanXCH = 128;
            public const long SfX0H = 256;
            public const long SfX1H = 512;
            public const long SfXCH = 1024;
            public const long SfY0H = 2048;
            public const long SfY1H = 4096;
        }

        #endregion Item wrappers
    }
}
