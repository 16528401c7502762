/*
 * Shows the channels of a result-limit operator in an editable grid, one row per channel with a
 * row number, its name, current value, four enable/value limit pairs and a nominal value. The
 * constructor builds the columns in a fixed order and binds each column to a property path on the
 * channel; the operator assigned through Subject is handed to the grid in InitializeFromSubject.
 * Private cell classes subscribe to their own channel's Changed event to keep a stale-value
 * marker, the checked state behind tooltips, and the read-only state of limit values current.
 * Those cells choose their behavior from their column index, so the order in which
 * InitializeCegChannels adds columns is a contract they depend on. Every channel subscription is
 * released when the operator is replaced and when the control is disposed.
 */
using Cognex.VisionProUI.Controls.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Cognex.VisionProUI.Implementation;
using MivaNix.ResultLimit;
using Vision = MivaNix;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    internal partial class ResultLimitChannelsEdit : EditControlBase
    {
        #region Public Interface
        #region Public Instance Methods
        /// <summary>
        /// Parameterless form used by the designer: the subject starts out not in use and delegate
        /// queuing is off.
        /// </summary>
        public ResultLimitChannelsEdit():
            this(false, false)
        {
        }

        /// <summary>
        /// Raised only after SubjectInUseChanged has pushed the in-use state to the grid's toolbar
        /// and to the base class, so handlers see the settled state.
        /// </summary>
        internal event EventHandler SubjectInUseChangedEvent;

        #endregion

        #region Public Instance Properties

        /// <summary>
        /// The getter casts whatever the base class holds, so reading it while the base holds an
        /// object of another type throws InvalidCastException; the setter passes the value straight
        /// to SetSubject.
        /// </summary>
        public MivaNix.ResultLimit.ResultLimitOperator Subject
        {
            get
            {
                return (MivaNix.ResultLimit.ResultLimitOperator)GetSubject();
            }
            set
            {
                SetSubject(value);
            }
        }

        #endregion

        #endregion

        #region Non Public Interface

        #region Instance Variables
        private System.ComponentModel.IContainer components;
        private Label lblStaleValues;

        /// <summary>
        /// Row-number column with no binding path; its cells are written by PopulateNumColumn and
        /// must stay the first column because that method writes Cells[0].
        /// </summary>
        private DataGridViewColumn colN = new DataGridViewTextBoxColumn();
        private GridViewTextBoxColumn colName = new GridViewTextBoxColumn();
        /// <summary>
        /// Bound to CurrentValue and given GridViewResultLimitValueCell as its template, so a stale
        /// value is drawn with a trailing marker.
        /// </summary>
        private GridViewNumericUpDownColumn colValue = new GridViewNumericUpDownColumn();

        /// <summary>
        /// Each limit is a pair of an enable checkbox column and the value column to its right; the
        /// pairs are wired in a loop in InitializeCegChannels and their cell classes expect them at
        /// indices 3 to 10.
        /// </summary>
        private GridViewCheckBoxColumn colRejectLowEnabled = new GridViewCheckBoxColumn();
        private GridViewNumericUpDownColumn colRejectLow = new GridViewNumericUpDownColumn();

        private GridViewCheckBoxColumn colWarnLowEnabled = new GridViewCheckBoxColumn();
        private GridViewNumericUpDownColumn colWarnLow = new GridViewNumericUpDownColumn();

        private GridViewCheckBoxColumn colWarnHighEnabled = new GridViewCheckBoxColumn();
        private GridViewNumericUpDownColumn colWarnHigh = new GridViewNumericUpDownColumn();

        private GridViewCheckBoxColumn colRejectHighEnabled = new GridViewCheckBoxColumn();
        private GridViewNumericUpDownColumn colRejectHigh = new GridViewNumericUpDownColumn();

        /// <summary>
        /// Keeps the default cell template of its column type, so it has no per-channel tooltip or
        /// read-only logic.
        /// </summary>
        private GridViewNumericUpDownColumn colNominal = new GridViewNumericUpDownColumn();
        /// <summary>
        /// Created in InitializeComponent, which is why that method has to run before
        /// InitializeCegChannels touches this field.
        /// </summary>
        private EditGrid<ResultLimitChannel> cegChannels;


        #endregion

        #region Constructors

        /// <summary>
        /// The order matters: InitializeComponent creates cegChannels and lblStaleValues, which
        /// InitializeCegChannels and LocalizeStrings then use. SubjectInUse is assigned last, after
        /// the grid is configured, so SubjectInUseChanged can reach the grid's toolbar.
        /// </summary>
        public ResultLimitChannelsEdit(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing, false)
        {
            InitializeComponent();

            InitializeCegChannels();

            LocalizeStrings();

            SubjectInUse = subjectInUse;
        }

        #endregion

        #region Instance Methods

        #region Protected

        /// <summary>
        /// The grid is bound to the operator after the base class has initialized, and the
        /// selection is cleared so no row starts out highlighted.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            cegChannels.SetSubjectAndInitialize(Subject);
            cegChannels.DataGridView.ClearSelection();
        }

        /// <summary>
        /// While the operator is in use the whole toolbar is disabled, so channels cannot be added,
        /// removed or moved; this is set before the base class and listeners are told.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            cegChannels.ForceDisableToolStrip = SubjectInUse;
            base.SubjectInUseChanged();
            if(SubjectInUseChangedEvent != null)
            {
                SubjectInUseChangedEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Column-level tips are first recomputed from the current ShowToolTips through RefreshTip,
        /// then pushed into every existing row, because rows added earlier carry copies of the old
        /// tip text.
        /// </summary>
        protected override void ShowToolTipsChanged()
        {
            base.ShowToolTipsChanged();
            RefreshTip(colN, "RkResultLimitEdit1039");
            RefreshTip(colName, "RkResultLimitEdit1040");
            RefreshTip(colValue, "RkResultLimitEdit1041");
            RefreshTip(colRejectLowEnabled, "RkResultLimitEdit1044");
            RefreshTip(colRejectLow, "RkResultLimitEdit1048");
            RefreshTip(colWarnLowEnabled, "RkResultLimitEdit1050");
            RefreshTip(colWarnLow, "RkResultLimitEdit1054");
            RefreshTip(colWarnHighEnabled, "RkResultLimitEdit1056");
            RefreshTip(colWarnHigh, "RkResultLimitEdit1060");
            RefreshTip(colRejectHighEnabled, "RkResultLimitEdit1062");
            RefreshTip(colRejectHigh, "RkResultLimitEdit1066");
            RefreshTip(colNominal, "RkResultLimitEdit1068");

            foreach (DataGridViewRow row in cegChannels.DataGridView.Rows)
            {
                RefreshCellsTips(row);
            }
        }
        #endregion

        #region Private

        /// <summary>
        /// Plain cells get a copy of their column's tooltip, while the limit cells get only the
        /// ShowToolTips flag and work out their own state-dependent text. The casts rely on the
        /// limit columns holding the custom cell types assigned as templates in
        /// InitializeCegChannels. The current-value cell is left out because it sets its own
        /// tooltip while formatting.
        /// </summary>
        private void RefreshCellsTips(DataGridViewRow row)
        {
            row.Cells[colN.Index].ToolTipText = colN.ToolTipText;
            row.Cells[colName.Index].ToolTipText = colName.ToolTipText;
            ((GridViewResultLimitLimitEnabledCell)row.Cells[colRejectLowEnabled.Index]).ShowToolTips = ShowToolTips;
            ((GridViewResultLimitLimitValueCell)row.Cells[colRejectLow.Index]).ShowToolTips = ShowToolTips;
            ((GridViewResultLimitLimitEnabledCell)row.Cells[colWarnLowEnabled.Index]).ShowToolTips = ShowToolTips;
            ((GridViewResultLimitLimitValueCell)row.Cells[colWarnLow.Index]).ShowToolTips = ShowToolTips;
            ((GridViewResultLimitLimitEnabledCell)row.Cells[colWarnHighEnabled.Index]).ShowToolTips = ShowToolTips;
            ((GridViewResultLimitLimitValueCell)row.Cells[colWarnHigh.Index]).ShowToolTips = ShowToolTips;
            ((GridViewResultLimitLimitEnabledCell)row.Cells[colRejectHighEnabled.Index]).ShowToolTips = ShowToolTips;
            ((GridViewResultLimitLimitValueCell)row.Cells[colRejectHigh.Index]).ShowToolTips = ShowToolTips;
            row.Cells[colNominal.Index].ToolTipText = colNominal.ToolTipText;
        }

        private void InitializeCegChannels()
        {
            // The grid's Add button is routed to a handler that creates the channel in the
            // operator itself.
            cegChannels.ToolStripItemAddClicked += new EventHandler<CancelEventArgs>(cegChannels_ToolStripItemAddClicked);

            colN.HeaderText = Cognex.VisionProUI.Controls.Properties.Resources.Rk3003;
            colN.ToolTipText = "";
            // Read-only, frozen and painted in control colors even when selected, so the number
            // column looks like a header rather than editable data.
            colN.ReadOnly = true;
            colN.Width = 20;
            colN.ValueType = typeof(int);
            colN.SortMode = DataGridViewColumnSortMode.NotSortable;
            colN.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colN.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            colN.CellTemplate.Style.BackColor = System.Drawing.SystemColors.Control;
            colN.CellTemplate.Style.SelectionBackColor = System.Drawing.SystemColors.Control;
            colN.CellTemplate.Style.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            colN.Frozen = true;

            // Name cells bind to the channel's Name property.
            colName.CellTemplate = new GridViewTextBoxCell();
            colName.HeaderText = Cognex.VisionProUI.Controls.Properties.Resources.RkResultLimitEditName;
            colName.Path = "Name";   
            colName.ToolTipText = "";
            // Name edits are not applied live.
            colName.Electric = false;
            colName.Width = 110;
            // Channel names cannot be edited while the operator is in use.
            colName.SubjectInUseMode = SubjectInUseModeConstants.ReadOnly;
            colName.SortMode = DataGridViewColumnSortMode.NotSortable;
            colName.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colName.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Unlike the name, the current value is applied as it is edited (Electric) and uses
            // Queue rather than ReadOnly as its in-use mode.
            colValue.CellTemplate = new GridViewResultLimitValueCell();
            colValue.HeaderText = Cognex.VisionProUI.Controls.Properties.Resources.RkResultLimitEditValue; 
            colValue.Path = "CurrentValue";
            colValue.ToolTipText = "";
            colValue.Electric = true;
            colValue.Width = 90;
            colValue.SubjectInUseMode = SubjectInUseModeConstants.Queue;
            colValue.SortMode = DataGridViewColumnSortMode.NotSortable;
            colValue.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colValue.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // These four arrays are parallel: element i of each describes the same limit. For i =
            // 1 the loop pairs colWarnLowEnabled, colWarnLow, the path "WarnLowLimit" and the
            // warn-low header. Reordering one array without the others binds columns to the wrong
            // limits.
            GridViewCheckBoxColumn[] colEnabled = new GridViewCheckBoxColumn[]
            {
                colRejectLowEnabled,
                colWarnLowEnabled,
                colWarnHighEnabled,
                colRejectHighEnabled,
            };

            GridViewNumericUpDownColumn[] colLimit = new GridViewNumericUpDownColumn[]
            {
                colRejectLow,
                colWarnLow,
                colWarnHigh,
                colRejectHigh,
            };

            string[] limitPaths = new string[]
            {
                "RejectLowLimit",
                "WarnLowLimit",
                "WarnHighLimit",
                "RejectHighLimit",
            };

            string[] limitHeaderTexts = new string[]
            {
                Cognex.VisionProUI.Controls.Properties.Resources.RkResultLimitEditRejectLow, 
                Cognex.VisionProUI.Controls.Properties.Resources.RkResultLimitEditWarnLow, 
                Cognex.VisionProUI.Controls.Properties.Resources.RkResultLimitEditWarnHigh, 
                Cognex.VisionProUI.Controls.Properties.Resources.RkResultLimitEditRejectHigh, 
            };

            // Index i runs 0 to 3, one pass for each limit pair, configuring the checkbox and the
            // value column the same way apart from width, header, path and cell type.
            for(int i = 0; i < 4; i++)
            {
                // The template is given the control's current ShowToolTips value when the columns
                // are built.
                colEnabled[i].CellTemplate = new GridViewResultLimitLimitEnabledCell();
                ((GridViewResultLimitLimitEnabledCell)colEnabled[i].CellTemplate).ShowToolTips = ShowToolTips;
                // Every checkbox column shares the same ">>" header; only the value column next to
                // it carries the limit's name.
                colEnabled[i].HeaderText = ">>";
                // The enable flag path is the limit path with "Enabled" appended, for example
                // "RejectLowLimit" becomes "RejectLowLimitEnabled".
                colEnabled[i].Path = string.Format("{0}Enabled", limitPaths[i]);
                colEnabled[i].ToolTipText = "";
                colEnabled[i].Electric = true;
                colEnabled[i].Width = 20;
                colEnabled[i].SubjectInUseMode = SubjectInUseModeConstants.Queue;
                colEnabled[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                colEnabled[i].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                colEnabled[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // Value cells of this type turn read-only and blank when their limit is disabled.
                colLimit[i].CellTemplate = new GridViewResultLimitLimitValueCell();
                ((GridViewResultLimitLimitValueCell)colLimit[i].CellTemplate).ShowToolTips = ShowToolTips;
                colLimit[i].HeaderText = limitHeaderTexts[i]; 
                colLimit[i].Path = limitPaths[i];
                colLimit[i].ToolTipText = "";
                colLimit[i].Electric = true;
                colLimit[i].Width = 80;
                colLimit[i].SubjectInUseMode = SubjectInUseModeConstants.Queue;
                colLimit[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                colLimit[i].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                colLimit[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            }

            colNominal.HeaderText = Cognex.VisionProUI.Controls.Properties.Resources.RkResultLimitEditNominal;
            // Bound to NominalValue.
            colNominal.Path = "NominalValue";
            colNominal.ToolTipText = "";
            colNominal.Electric = true;
            colNominal.Width = 75;
            colNominal.SubjectInUseMode = SubjectInUseModeConstants.Queue;
            colNominal.SortMode = DataGridViewColumnSortMode.NotSortable;
            colNominal.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colNominal.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // ShowCellToolTips is turned off on the underlying grid, while the cells' ToolTipText
            // is still kept current by this control and its cells.
            DataGridView dgv = cegChannels.DataGridView;
            dgv.RowHeadersVisible = false;
            dgv.MultiSelect = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.ShowCellToolTips = false;
            // The add order fixes the column indices: colN 0, colName 1, colValue 2, then
            // reject-low enable 3 and value 4, warn-low 5 and 6, warn-high 7 and 8, reject-high 9
            // and 10, and nominal 11. The cell classes below test exactly these indices, so any
            // change here must be matched there.
            dgv.Columns.Add(colN);
            dgv.Columns.Add(colName);
            dgv.Columns.Add(colValue);
            for (int i = 0; i < 4; i++)
            {
                dgv.Columns.Add(colEnabled[i]);
                dgv.Columns.Add(colLimit[i]);
            }
            dgv.Columns.Add(colNominal);
            // Row changes drive renumbering and per-row tip setup.
            dgv.RowsAdded += new DataGridViewRowsAddedEventHandler(cegChannels_RowsAdded);
            dgv.RowsRemoved += new DataGridViewRowsRemovedEventHandler(cegChannels_RowsRemoved);
            // These copy the values held at this point in construction; the constructor assigns
            // SubjectInUse only after this method returns.
            cegChannels.EnableDelegateQueuing = this.EnableDelegateQueuing;
            cegChannels.SubjectInUse = SubjectInUse;
            RegisterComponent(cegChannels, false, true);
        }

        /// <summary>
        /// The new channel is added to the operator, not to the grid, with a key unique among
        /// existing keys. The last grid row is then selected as the row of the new channel.
        /// </summary>
        private void cegChannels_ToolStripItemAddClicked(object sender, CancelEventArgs e)
        {
            Subject.AddNew(ConstructDefaultChannelKey(), -1);
            DataGridView dgv = cegChannels.DataGridView;
            dgv.Rows[dgv.Rows.Count - 1].Selected = true;
        }

        /// <summary>
        /// Worked example: with 3 channels keyed "Channel 0", "Channel 1" and "Channel 3", the
        /// first loop tries n = 3 (taken) and then n = 4, returning "Channel 4". With 2 channels
        /// keyed "Channel 5" and "Channel 7", n = 2 is free at once and "Channel 2" is returned.
        /// </summary>
        private string ConstructDefaultChannelKey()
        {
            //
            // Keys must be unique.  If we have 3 items, default each new one with smallest
            //  integer n, where n >= itemCount, and string $"Channel {n}" does not exist as key.
            //
            for(uint n = (uint)Subject.Count; n != uint.MaxValue; n++)
            {
                // The key is built with the current culture's formatting of n.
                string candidateKey = String.Format("Channel {0}", n);
                if(!Subject.ContainsKey(candidateKey))
                {
                    return candidateKey;
                }
            }

            //
            // If every "Channel {n}" with n >= ItemCount is already taken 
            //  (This is reasonably unlikely :) ), then search the lower n's.
            //  We shouldn't reach this code under any reasonable conditions.
            //
            for(uint n = 0; n < (uint)Subject.Count; n++)
            {
                // This pass covers only 0 up to Count - 1, the range the first loop skipped.
                string candidateKey = String.Format("Channel {0}", n);
                if(!Subject.ContainsKey(candidateKey))
                {
                    return candidateKey;
                }
            }

            //
            // Every candidate is taken; fall back to the largest n.
            //
            return String.Format("Channel {0}", uint.MaxValue);
        }

        /// <summary>
        /// Each new row gets a fixed height of 18 and its tooltip state. All rows are then
        /// renumbered, because an insertion shifts the index of every row after it.
        /// </summary>
        private void cegChannels_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            DataGridView view = cegChannels.DataGridView;
            for(int n = e.RowIndex; n < e.RowIndex + e.RowCount; n++)
            {
                view.Rows[n].Height = 18;
                RefreshCellsTips(view.Rows[n]);
            }
            PopulateNumColumn();
        }

        /// <summary>
        /// Renumbering keeps the row numbers contiguous: removing row 1 from rows 0 to 3 leaves the
        /// remaining rows numbered 0, 1 and 2.
        /// </summary>
        private void cegChannels_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            PopulateNumColumn();
        }

        /// <summary>
        /// Numbers are zero-based row indices. The loop rewrites every row on each add or remove,
        /// so the cost grows with the number of channels.
        /// </summary>
        private void PopulateNumColumn()
        {
            foreach(DataGridViewRow row in cegChannels.DataGridView.Rows)
            {
                row.Cells[0].Value = row.Index;
            }
        }

        #region GridViewResultLimitValueCell
        /// <summary>
        /// Current-value cell that tracks its channel's CurrentValueIsInvalid flag and appends a
        /// marker to the shown value while the flag is set; the designer's label text below the
        /// grid describes that marker.
        /// </summary>
        private class GridViewResultLimitValueCell : GridViewNumericUpDownCell
        {
            #region Instance variables
            /// <summary>
            /// Starts as true, so the marker is drawn until OnSubjectChanged with guaranteedSafe,
            /// or a CurrentValueChanged notification, reads the channel's real flag.
            /// </summary>
            private bool mCurrentValueIsInvalid = true;
            #endregion

            /// <summary>
            /// Tooltip text is reset here on every format, so it always follows the cached flag.
            /// Example: a base result of "12.5" becomes "12.5 *" with key 1042 while the value is
            /// invalid, and stays "12.5" with key 1041 otherwise; an empty result is never marked.
            /// </summary>
            protected override object GetFormattedValue(object value,
                int rowIndex, ref DataGridViewCellStyle cellStyle,
                TypeConverter valueTypeConverter,
                TypeConverter formattedValueTypeConverter,
                DataGridViewDataErrorContexts context)
            {
                string v = base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context).ToString();
                if( (v != null) && (!string.IsNullOrEmpty(v) ))
                {
                    if(mCurrentValueIsInvalid)
                    {
                        this.ToolTipText = Cognex.VisionProUI.Controls.Properties.Resources.RkResultLimitEdit1042;
                        return string.Format("{0} *", v);
                    }
                    else
                    {
                        this.ToolTipText = Cognex.VisionProUI.Controls.Properties.Resources.RkResultLimitEdit1041;
                        return v;
                    }
                }
                else
                {
                    this.ToolTipText = Cognex.VisionProUI.Controls.Properties.Resources.RkResultLimitEdit1041;
                    return v;
                }

            }

            /// <summary>
            /// Releasing the channel subscription on disposal keeps the channel from holding a
            /// reference to this cell.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if(disposing)
                {
                    UnhookChannelChangedEvent();
                }

                base.Dispose(disposing);
            }


            /// <summary>
            /// After the base step the handler is removed from the outgoing channel so
            /// notifications from it stop reaching this cell.
            /// </summary>
            protected override void OnSubjectChanging(bool guaranteedSafe)
            {
                base.OnSubjectChanging(guaranteedSafe);

                if(this.Subject != null)
                {
                    this.Subject.Changed -= new EventHandler<Vision.ChangedEventArgs>(Subject_Changed);
                }
            }

            /// <summary>
            /// The handler is attached to the incoming channel before anything else. The invalid
            /// flag is read from the channel only when guaranteedSafe is true; otherwise the
            /// previous value stays cached until the next CurrentValueChanged notification.
            /// </summary>
            protected override void OnSubjectChanged(bool guaranteedSafe)
            {
                if(this.Subject != null)
                {
                    this.Subject.Changed += new EventHandler<Vision.ChangedEventArgs>(Subject_Changed);
                }

                if(guaranteedSafe)
                {
                    ResultLimitChannel channel = (ResultLimitChannel)this.Subject;
                    if(channel != null)
                    {
                        mCurrentValueIsInvalid = channel.CurrentValueIsInvalid;
                    }
                }

                base.OnSubjectChanged(guaranteedSafe);
            }

            /// <summary>
            /// Removing a handler that is not attached does nothing with .NET events, so calling
            /// this after OnSubjectChanging has already unsubscribed is harmless.
            /// </summary>
            public void UnhookChannelChangedEvent()
            {
                if(this.Subject != null)
                {
                    this.Subject.Changed -= new EventHandler<Vision.ChangedEventArgs>(Subject_Changed);
                }

                Subject = null;
            }

            /// <summary>
            /// Only notifications whose StateFlags include the CurrentValueChanged bit re-read the
            /// flag and repaint; other channel changes are ignored.
            /// </summary>
            private void Subject_Changed(object sender, Vision.ChangedEventArgs e)
            {
                if((e.StateFlags & ((long)ChannelState.CurrentValueChanged)) != 0)
                {
                    ResultLimitChannel channel = (ResultLimitChannel)this.Subject;
                    mCurrentValueIsInvalid = channel.CurrentValueIsInvalid;

                    RefreshCell();
                }
            }

            /// <summary>
            /// Cells not attached to a grid position, with a row or column index of -1, are
            /// skipped. From a non-UI thread the method re-invokes itself on the grid's thread
            /// through the synchronous Invoke, where the checks run again before UpdateCellValue
            /// repaints.
            /// </summary>
            private void RefreshCell()
            {
                if(this.DataGridView != null &&
                    this.ColumnIndex != -1 && this.RowIndex != -1)
                {
                    if(this.DataGridView.InvokeRequired)
                    {
                        this.DataGridView.Invoke(new MethodInvoker(RefreshCell));
                    }
                    else
                    {
                        this.DataGridView.UpdateCellValue(this.ColumnIndex, this.RowIndex);
                    }
                }
            }

        }
        #endregion

        #region GridViewResultLimitLimitEnabledCell
        /// <summary>
        /// Checkbox cell for a limit's enable flag; its column index selects which limit it watches
        /// and which pair of tooltip keys it shows.
        /// </summary>
        private class GridViewResultLimitLimitEnabledCell : GridViewCheckBoxCell
        {
            #region Instance Variables
            private bool mShowTooltips;
            /// <summary>
            /// Cached copy of the channel's enable flag for this column, read in RefreshIsChecked
            /// and used only to choose the tooltip.
            /// </summary>
            private bool mIsChecked;
            #endregion

            #region Instance Properties
            /// <summary>
            /// Setting the flag recomputes the tooltip right away, which is how RefreshCellsTips
            /// makes an existing row follow the control's setting.
            /// </summary>
            public bool ShowToolTips
            {
                get
                {
                    return mShowTooltips;
                }

                set
                {
                    mShowTooltips = value;
                    RefreshToolTips();
                }
            }
            #endregion

            #region Instance Methods
            /// <summary>
            /// Example: a cell at column 5 whose cached flag is true gets key 1051 and gets key
            /// 1052 when false. A cell at any index other than 3, 5, 7 or 9 keeps the tooltip it
            /// already had.
            /// </summary>
            private void RefreshToolTips()
            {
                if(!mShowTooltips || this.Subject == null)
                {
                    this.ToolTipText = string.Empty;
                    return;
                }

                if(this.ColumnIndex == 3) this.ToolTipText = LocalizeString(mIsChecked ? "RkResultLimitEdit1045" : "RkResultLimitEdit1046");
                if(this.ColumnIndex == 5) this.ToolTipText = LocalizeString(mIsChecked ? "RkResultLimitEdit1051" : "RkResultLimitEdit1052");
                if(this.ColumnIndex == 7) this.ToolTipText = LocalizeString(mIsChecked ? "RkResultLimitEdit1057" : "RkResultLimitEdit1058");
                if(this.ColumnIndex == 9) this.ToolTipText = LocalizeString(mIsChecked ? "RkResultLimitEdit1063" : "RkResultLimitEdit1064");
            }

            protected override void Dispose(bool disposing)
            {
                if(disposing)
                {
                    UnhookChannelChangedEvent();
                }

                base.Dispose(disposing);
            }

            protected override void OnSubjectChanging(bool guaranteedSafe)
            {
                base.OnSubjectChanging(guaranteedSafe);

                if(this.Subject != null)
                {
                    this.Subject.Changed -= new EventHandler<Vision.ChangedEventArgs>(Subject_Changed);
                }
            }

            /// <summary>
            /// Subscription happens first so a change arriving during the base step still reaches
            /// this cell.
            /// </summary>
            protected override void OnSubjectChanged(bool guaranteedSafe)
            {
                if(this.Subject != null)
                {
                    this.Subject.Changed += new EventHandler<Vision.ChangedEventArgs>(Subject_Changed);
                }

                //
                // Wait to get the value in case there's a formatting that needs to 
                //  happen first.
                //
                base.OnSubjectChanged(guaranteedSafe);

                if(guaranteedSafe)
                {
                    RefreshIsChecked();
                }
            }

            public void UnhookChannelChangedEvent()
            {
                if(this.Subject != null)
                {
                    this.Subject.Changed -= new EventHandler<Vision.ChangedEventArgs>(Subject_Changed);
                }

                Subject = null;
            }

            /// <summary>
            /// A missing channel counts as unchecked. At an unexpected column index the cached
            /// value is left as it was, but the tooltip is still refreshed.
            /// </summary>
            private void RefreshIsChecked()
            {
                ResultLimitChannel channel = (ResultLimitChannel)this.Subject;
                if(channel == null)
                {
                    mIsChecked = false;
                }
                else if(this.ColumnIndex == 3)
                {
                    mIsChecked = channel.RejectLowLimitEnabled;
                }
                else if(this.ColumnIndex == 5)
                {
                    mIsChecked = channel.WarnLowLimitEnabled;
                }
                else if(this.ColumnIndex == 7)
                {
                    mIsChecked = channel.WarnHighLimitEnabled;
                }
                else if(this.ColumnIndex == 9)
                {
                    mIsChecked = channel.RejectHighLimitEnabled;
                }

                RefreshToolTips();
            }

            /// <summary>
            /// Each cell reacts only to its own limit's bit; for example, a cell at column 7
            /// responds to WarnHighLimitChanged. At any other index the flag stays 0, so no
            /// notification ever matches.
            /// </summary>
            private void Subject_Changed(object sender, Vision.ChangedEventArgs e)
            {
                long flag = 0;

                if(this.ColumnIndex == 3)
                {
                    flag = (long)ChannelState.RejectLowLimitChanged;
                }
                else if(this.ColumnIndex == 5)
                {
                    flag = (long)ChannelState.WarnLowLimitChanged;
                }
                else if(this.ColumnIndex == 7)
                {
                    flag = (long)ChannelState.WarnHighLimitChanged;
                }
                else if(this.ColumnIndex == 9)
                {
                    flag = (long)ChannelState.RejectHighLimitChanged;
                }

                if((e.StateFlags & flag) != 0)
                {
                    this.RefreshIsChecked();
                }
            }
            #endregion
        }
        #endregion

        #region GridViewResultLimitLimitValueCell
        /// <summary>
        /// Limit value cell that turns read-only and shows blank text whenever its limit is
        /// disabled. It watches the same channel flag as the checkbox to its left, so toggling that
        /// checkbox re-evaluates this cell as well.
        /// </summary>
        private class GridViewResultLimitLimitValueCell : GridViewNumericUpDownCell
        {
            #region Instance Variables
            private bool mShowTooltips;
            #endregion

            #region Instance Properties
            public bool ShowToolTips
            {
                get
                {
                    return mShowTooltips;
                }

                set
                {
                    mShowTooltips = value;
                    RefreshToolTips();
                }
            }

            /// <summary>
            /// Overridden so every change to ReadOnly, including the one made by RefreshReadOnly,
            /// also updates the tooltip.
            /// </summary>
            public override bool ReadOnly
            {
                get
                {
                    return base.ReadOnly;
                }
                set
                {
                    base.ReadOnly = value;
                    RefreshToolTips();
                }
            }
            #endregion

            #region Instance Methods
            /// <summary>
            /// Only columns 4, 6, 8 and 10 are handled. Example: at column 6 a read-only cell gets
            /// key 1055 and an editable one key 1054.
            /// </summary>
            private void RefreshToolTips()
            {
                if(!mShowTooltips || this.Subject == null)
                {
                    this.ToolTipText = string.Empty;
                    return;
                }

                if(this.ColumnIndex == 4) this.ToolTipText = LocalizeString(this.ReadOnly ? "RkResultLimitEdit1049" : "RkResultLimitEdit1048");
                if(this.ColumnIndex == 6) this.ToolTipText = LocalizeString(this.ReadOnly ? "RkResultLimitEdit1055" : "RkResultLimitEdit1054");
                if(this.ColumnIndex == 8) this.ToolTipText = LocalizeString(this.ReadOnly ? "RkResultLimitEdit1061" : "RkResultLimitEdit1060");
                if(this.ColumnIndex == 10) this.ToolTipText = LocalizeString(this.ReadOnly ? "RkResultLimitEdit1067" : "RkResultLimitEdit1066");
            }

            /// <summary>
            /// A disabled limit is drawn empty even though the channel still holds its value, so
            /// re-enabling the limit shows the stored value again.
            /// </summary>
            protected override object GetFormattedValue(object value,
                int rowIndex, ref DataGridViewCellStyle cellStyle,
                TypeConverter valueTypeConverter,
                TypeConverter formattedValueTypeConverter,
                DataGridViewDataErrorContexts context)
            {
                if(this.ReadOnly)
                {
                    return string.Empty;
                }
                else
                {
                    return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                }
            }

            protected override void Dispose(bool disposing)
            {
                if(disposing)
                {
                    UnhookChannelChangedEvent();
                }

                base.Dispose(disposing);
            }

            protected override void OnSubjectChanging(bool guaranteedSafe)
            {
                base.OnSubjectChanging(guaranteedSafe);

                if(this.Subject != null)
                {
                    this.Subject.Changed -= new EventHandler<Vision.ChangedEventArgs>(Subject_Changed);
                }
            }

            /// <summary>
            /// After the base step, read-only state is recomputed and the cell repainted only when
            /// guaranteedSafe, so blank or numeric text matches the channel's enable flag.
            /// </summary>
            protected override void OnSubjectChanged(bool guaranteedSafe)
            {
                if(this.Subject != null)
                {
                    this.Subject.Changed += new EventHandler<Vision.ChangedEventArgs>(Subject_Changed);
                }

                base.OnSubjectChanged(guaranteedSafe);

                if(guaranteedSafe)
                {
                    RefreshReadOnly();
                    RefreshCell();
                }
            }

            public void UnhookChannelChangedEvent()
            {
                if(this.Subject != null)
                {
                    this.Subject.Changed -= new EventHandler<Vision.ChangedEventArgs>(Subject_Changed);
                }

                Subject = null;
            }

            /// <summary>
            /// A missing channel makes the cell read-only. Example: at column 8 with
            /// WarnHighLimitEnabled false the cell becomes read-only and GetFormattedValue returns
            /// an empty string.
            /// </summary>
            private void RefreshReadOnly()
            {
                ResultLimitChannel channel = (ResultLimitChannel)this.Subject;
                if(channel == null)
                {
                    this.ReadOnly = true;
                    return;
                }
                else if(this.ColumnIndex == 4)
                {
                    this.ReadOnly = !channel.RejectLowLimitEnabled;
                }
                else if(this.ColumnIndex == 6)
                {
                    this.ReadOnly = !channel.WarnLowLimitEnabled;
                }
                else if(this.ColumnIndex == 8)
                {
                    this.ReadOnly = !channel.WarnHighLimitEnabled;
                }
                else if(this.ColumnIndex == 10)
                {
                    this.ReadOnly = !channel.RejectHighLimitEnabled;
                }
            }

            /// <summary>
            /// Example: unchecking the reject-low box at column 3 raises RejectLowLimitChanged, so
            /// the value cell at column 4 of the same channel becomes read-only and blank.
            /// </summary>
            private void Subject_Changed(object sender, Vision.ChangedEventArgs e)
            {
                long flag = 0;

                if(this.ColumnIndex == 4)
                {
                    flag = (long)ChannelState.RejectLowLimitChanged;
                }
                else if(this.ColumnIndex == 6)
                {
                    flag = (long)ChannelState.WarnLowLimitChanged;
                }
                else if(this.ColumnIndex == 8)
                {
                    flag = (long)ChannelState.WarnHighLimitChanged;
                }
                else if(this.ColumnIndex == 10)
                {
                    flag = (long)ChannelState.RejectHighLimitChanged;
                }

                if((e.StateFlags & flag) != 0)
                {
                    RefreshReadOnly();
                    RefreshCell();
                }
            }

            /// <summary>
            /// Same repaint and thread-marshalling logic as the current-value cell's RefreshCell.
            /// </summary>
            private void RefreshCell()
            {
                if(this.DataGridView != null &&
                    this.ColumnIndex != -1 && this.RowIndex != -1)
                {
                    if(this.DataGridView.InvokeRequired)
                    {
                        this.DataGridView.Invoke(new MethodInvoker(RefreshCell));
                    }
                    else
                    {
                        this.DataGridView.UpdateCellValue(this.ColumnIndex, this.RowIndex);
                    }
                }
            }
            #endregion

        }
        #endregion

        /// <summary>
        /// Looks a key up in the resource table; ResourceManager.GetString returns null when the
        /// key is absent.
        /// </summary>
        private static string LocalizeString(string key)
        {
            return Cognex.VisionProUI.Controls.Properties.Resources.ResourceManager.GetString(key);
        }

        /// <summary>
        /// Replaces the label text set by the designer with the resource string.
        /// </summary>
        private void LocalizeStrings()
        {
            lblStaleValues.Text = Cognex.VisionProUI.Controls.Properties.Resources.RkResultLimitEdit1107;
        }

        /// <summary>
        /// With tooltips off the column text is cleared rather than left as it was.
        /// </summary>
        private void RefreshTip(DataGridViewColumn col, string key)
        {
            col.ToolTipText = ShowToolTips ? LocalizeString(key) : string.Empty;
        }
        #endregion

        #region EventHookup stuff

        /// <summary>
        /// Visits every cell of every row; cells that are not one of the three custom types, such
        /// as the number, name and nominal cells, are skipped by the as-casts. The else-if chain
        /// works because a cell is at most one of these types.
        /// </summary>
        private void UnhookAllChannelChangedEvents()
        {
            foreach(DataGridViewRow row in cegChannels.DataGridView.Rows)
            {
                foreach(DataGridViewCell cell in row.Cells)
                {
                    GridViewResultLimitValueCell vCell = cell as GridViewResultLimitValueCell;
                    GridViewResultLimitLimitEnabledCell eCell = cell as GridViewResultLimitLimitEnabledCell;
                    GridViewResultLimitLimitValueCell lCell = cell as GridViewResultLimitLimitValueCell;
                    if(vCell != null) vCell.UnhookChannelChangedEvent();
                    else if(eCell != null) eCell.UnhookChannelChangedEvent();
                    else if(lCell != null) lCell.UnhookChannelChangedEvent();
                }
            }
        }

        #endregion

        /// <summary>
        /// Before a new operator is taken, every cell's subscription to a channel of the old
        /// operator is released.
        /// </summary>
        protected override void OnSubjectChanging(EventArgs e)
        {
           base.OnSubjectChanging(e);

            if(Subject != null)
            {
                UnhookAllChannelChangedEvents();
            }
            
        }

        /// <summary>
        /// Cell subscriptions are released before the designer components and the base control are
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                UnhookAllChannelChangedEvents();
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// The grid fills the control and the label docks to the bottom. Because the label is added
        /// after the grid, WinForms docks it first, so the grid fills only the space left above it.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblStaleValues = new System.Windows.Forms.Label();
            this.cegChannels = new EditGrid<ResultLimitChannel>();
            this.SuspendLayout();
            // 
            // lblStaleValues
            // 
            this.lblStaleValues.AutoSize = true;
            this.lblStaleValues.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblStaleValues.Location = new System.Drawing.Point(0, 237);
            this.lblStaleValues.Name = "lblStaleValues";
            this.lblStaleValues.Size = new System.Drawing.Size(316, 13);
            this.lblStaleValues.TabIndex = 0;
            this.lblStaleValues.Text = "~* Indicates values that have not been updated since the last run";
            // 
            // cegChannels
            // 
            this.cegChannels.AdditionMenu = null;
            this.cegChannels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cegChannels.ForceDisableAdd = false;
            this.cegChannels.ForceDisableDown = false;
            this.cegChannels.ForceDisableRemove = false;
            this.cegChannels.ForceDisableToolStrip = false;
            this.cegChannels.ForceDisableUp = false;
            this.cegChannels.ItemWrapper = null;
            this.cegChannels.Location = new System.Drawing.Point(0, 0);
            this.cegChannels.Name = "cegChannels";
            this.cegChannels.Size = new System.Drawing.Size(632, 237);
            this.cegChannels.TabIndex = 1;
            this.cegChannels.ToolStripElectric = false;
            this.cegChannels.ToolStripVisible = true;
            // 
            // ResultLimitChannelsEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cegChannels);
            this.Controls.Add(this.lblStaleValues);
            this.Name = "ResultLimitChannelsEdit";
            this.Size = new System.Drawing.Size(632, 250);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #endregion

        #endregion
    }
}
