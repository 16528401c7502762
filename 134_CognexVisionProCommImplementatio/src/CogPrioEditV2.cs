/*
 * Edits a CogPrio subject through four grids. The left grid lists the subject's events. When
 * exactly one event row is selected, the three right-hand grids are rebound to that event's line
 * causes, Ndm causes and line responses. The constructor runs the designer layout, then sets up
 * each grid's columns and add-button handler, and applies SubjectInUse last. Each add handler
 * builds a new item with fixed defaults and passes it to the grid's AddNewItemSafely.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Comm.Implementation.Internal
{
	[ToolboxItem(false)]
	public partial class CogPrioEditV2 : CogEditControlBaseV2
	{
		/// <summary>
		/// Counter behind default event names; it is only incremented (in
		/// EventsGrid_ToolStripItemAddClicked), so removing events never lowers it and names keep
		/// rising for the life of the control.
		/// </summary>
		int i;

		/// <summary>
		/// Delegates with subjectInUse and enableDelegateQueuing both false.
		/// </summary>
		public CogPrioEditV2() : this(false, false)
		{
		}

		/// <summary>
		/// The base always receives false for its first argument; the caller's subjectInUse is
		/// applied only at the end, after every grid is configured.
		/// </summary>
		public CogPrioEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
		{
			// Must run first: it creates the grid and label fields that the Initialize* calls
			// below dereference, and they would be null otherwise.
			InitializeComponent();

			LocalizeStrings();
			InitializeEventsGrid();
			InitializeResponseGrid();
			InitializeCauseFfpGrid();
			InitializeCauseLineGrid();

			SubjectInUse = subjectInUse;
		}

		private static string LocalizeString(string key)
		{
			return "";
		}

		private void LocalizeStrings()
		{
		}

		/// <summary>
		/// Typed view of the base subject: the getter casts whatever GetSubject returns to CogPrio,
		/// and the setter hands the value to SetSubject. It is hidden from the property browser and
		/// from designer serialization.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CogPrio Subject
		{
			get
			{
				return (CogPrio)GetSubject();
			}
			set
			{
				SetSubject(value);
			}
		}

		/// <summary>
		/// Base setup runs first, and then only EventsGrid is bound, to Subject.Events. This
		/// dereferences Subject, so a subject must be set when this runs. The cause and response
		/// grids get their subjects later, from gridView_SelectionChanged.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
			EventsGrid.Subject = Subject.Events;
		}

		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
		}

		/// <summary>
		/// Registers EventsGrid with the base under the path "Events" and hooks both its add button
		/// and its selection change. It then gives it one editable text column bound through Path
		/// "Name" to each event.
		/// </summary>
		void InitializeEventsGrid()
		{
			RegisterComponent(EventsGrid);
			RegisterSubcontrolPath(EventsGrid, "Events");
			EventsGrid.ToolStripItemAddClicked += EventsGrid_ToolStripItemAddClicked;
			CogGridViewTextBoxColumn col1 = new CogGridViewTextBoxColumn();
			DataGridView grid1 = this.EventsGrid.DataGridView;
			grid1.ShowEditingIcon = false;
			grid1.RowHeadersVisible = false;
			grid1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			// Copies the tooltip state once, at construction; later changes to mToolTips.Active
			// are not picked up by this grid.
			grid1.ShowCellToolTips = mToolTips.Active;
			grid1.RowTemplate.Height = 20;
			grid1.RowTemplate.MinimumHeight = 20;
			grid1.SelectionChanged += gridView_SelectionChanged;

			// The column is inserted before its properties are set; the settings below still apply
			// because they change the same column object.
			grid1.Columns.Insert(0, col1);

			col1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col1.HeaderText = "Event Name";
			col1.Name = "Event Name";
			col1.Path = "Name";
			col1.ReadOnly = false;
			col1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col1.Width = 160;
		}

		/// <summary>
		/// Three editable columns bound to each line cause's LineBank, LineNumber and
		/// LineTransition. Their widths, 100 + 80 + 100 = 280, sit inside the 330-wide grid. Unlike
		/// EventsGrid, this grid is not registered here.
		/// </summary>
		void InitializeCauseLineGrid()
		{
			CogGridViewComboBoxColumn col1 = new CogGridViewComboBoxColumn();
			CogGridViewCogNumericUpDownColumn col2 = new CogGridViewCogNumericUpDownColumn();
			CogGridViewComboBoxColumn col3 = new CogGridViewComboBoxColumn();
			CausesLineGrid.ToolStripItemAddClicked += CausesLineGrid_ToolStripItemAddClicked; ;
			DataGridView grid1 = this.CausesLineGrid.DataGridView;
			grid1.ShowEditingIcon = false;
			grid1.RowHeadersVisible = false;
			grid1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grid1.ShowCellToolTips = mToolTips.Active;
			grid1.RowTemplate.Height = 20;
			grid1.RowTemplate.MinimumHeight = 20;

			// Insert indexes fix the on-screen column order: Bank, Line Number, Transition.
			grid1.Columns.Insert(0, col1);
			grid1.Columns.Insert(1, col2);
			grid1.Columns.Insert(2, col3);

			col1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col1.HeaderText = "Bank";
			col1.Name = "LineBank";
			col1.Path = "LineBank";
			col1.ReadOnly = false;
			col1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col1.Width = 100;

			col2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col2.HeaderText = "Line Number";
			col2.Name = "LineNumber";
			col2.Path = "LineNumber";
			col2.ReadOnly = false;
			col2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col2.Width = 80;

			col3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col3.HeaderText = "Transition";
			col3.Name = "LineTransition";
			col3.Path = "LineTransition";
			col3.ReadOnly = false;
			col3.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col3.Width = 100;
		}

		/// <summary>
		/// Columns for each Ndm cause: Signal, SignalIndex and RisingEdge. Their widths, 120 + 60 +
		/// 60 = 240, fit the 264-wide grid.
		/// </summary>
		void InitializeCauseFfpGrid()
		{
			CogGridViewComboBoxColumn col1 = new CogGridViewComboBoxColumn();
			CogGridViewCogNumericUpDownColumn col2 = new CogGridViewCogNumericUpDownColumn();
			CogGridViewComboBoxColumn col3 = new CogGridViewComboBoxColumn();
			CausesFfpGrid.ToolStripItemAddClicked += CausesFfpGrid_ToolStripItemAddClicked;
			DataGridView grid1 = this.CausesFfpGrid.DataGridView;
			grid1.ShowEditingIcon = false;
			grid1.RowHeadersVisible = false;
			grid1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grid1.ShowCellToolTips = mToolTips.Active;
			grid1.RowTemplate.Height = 20;
			grid1.RowTemplate.MinimumHeight = 20;

			grid1.Columns.Insert(0, col1);
			grid1.Columns.Insert(1, col2);
			grid1.Columns.Insert(2, col3);

			col1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col1.HeaderText = "Signal";
			col1.Name = "Signal";
			col1.Path = "Signal";
			col1.ReadOnly = false;
			col1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col1.Width = 120;

			col2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col2.HeaderText = "Signal Index";
			col2.Name = "SignalIndex";
			col2.Path = "SignalIndex";
			col2.ReadOnly = false;
			col2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col2.Width = 60;

			col3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col3.HeaderText = "Rising Edge";
			col3.Name = "RisingEdge";
			col3.Path = "RisingEdge";
			col3.ReadOnly = false;
			col3.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col3.Width = 60;
		}

		/// <summary>
		/// Six editable columns map, in insert order, to each response's OutputLineBank,
		/// OutputLineNumber, OutputLineValue, PulseDuration, DelayType and DelayValue. Their widths
		/// total 540, inside the 600-wide grid.
		/// </summary>
		void InitializeResponseGrid()
		{
			CogGridViewComboBoxColumn col1 = new CogGridViewComboBoxColumn();
			CogGridViewCogNumericUpDownColumn col2 = new CogGridViewCogNumericUpDownColumn();
			CogGridViewComboBoxColumn col3 = new CogGridViewComboBoxColumn();
			CogGridViewCogNumericUpDownColumn col4 = new CogGridViewCogNumericUpDownColumn();
			CogGridViewComboBoxColumn col5 = new CogGridViewComboBoxColumn();
			CogGridViewCogNumericUpDownColumn col6 = new CogGridViewCogNumericUpDownColumn();
			ResponsesLineGrid.ToolStripItemAddClicked += ResponsesLineGrid_ToolStripItemAddClicked;
			DataGridView grid1 = this.ResponsesLineGrid.DataGridView;
			grid1.ShowEditingIcon = false;
			grid1.RowHeadersVisible = false;
			grid1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grid1.ShowCellToolTips = mToolTips.Active;
			grid1.RowTemplate.Height = 20;
			grid1.RowTemplate.MinimumHeight = 20;

			grid1.Columns.Insert(0, col1);
			grid1.Columns.Insert(1, col2);
			grid1.Columns.Insert(2, col3);
			grid1.Columns.Insert(3, col4);
			grid1.Columns.Insert(4, col5);
			grid1.Columns.Insert(5, col6);

			col1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col1.HeaderText = "Bank";
			col1.Name = "OutputLineBank";
			col1.Path = "OutputLineBank";
			col1.ReadOnly = false;
			col1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col1.Width = 100;

			col2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col2.HeaderText = "Line Number";
			col2.Name = "OutputLineNumber";
			col2.Path = "OutputLineNumber";
			col2.ReadOnly = false;
			col2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col2.Width = 80;

			col3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col3.HeaderText = "Value";
			col3.Name = "OutputLineValue";
			col3.Path = "OutputLineValue";
			col3.ReadOnly = false;
			col3.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col3.Width = 100;

			col4.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col4.HeaderText = "Pulse Width";
			col4.Name = "PulseDuration";
			col4.Path = "PulseDuration";
			col4.ReadOnly = false;
			col4.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col4.Width = 80;

			col5.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col5.HeaderText = "Delay Type";
			col5.Name = "DelayType";
			col5.Path = "DelayType";
			col5.ReadOnly = false;
			col5.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col5.Width = 100;

			col6.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col6.HeaderText = "Delay Value";
			col6.Name = "DelayValue";
			col6.Path = "DelayValue";
			col6.ReadOnly = false;
			col6.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			col6.Width = 80;
		}

		/// <summary>
		/// The counter is raised before use, so the first click yields "PrecisionIOEvent1" and the
		/// second "PrecisionIOEvent2". The CancelEventArgs is left untouched.
		/// </summary>
		void EventsGrid_ToolStripItemAddClicked(object sender, CancelEventArgs e)
		{
			i++;
			CogPrioEvent CogPrioEvent = new CogPrioEvent();
			CogPrioEvent.Name = "PrecisionIOEvent" + i.ToString();
			EventsGrid.AddNewItemSafely(CogPrioEvent);
		}

		void CausesLineGrid_ToolStripItemAddClicked(object sender, CancelEventArgs e)
		{
			CogPrioEventCauseLine newCause = new CogPrioEventCauseLine();
			newCause.LineBank = CogPrioBankConstants.Input;
			newCause.LineNumber = 0;
			newCause.LineTransition = CogPrioLineTransitionConstants.Low;
			CausesLineGrid.AddNewItemSafely(newCause);
		}

		void CausesFfpGrid_ToolStripItemAddClicked(object sender, CancelEventArgs e)
		{
			// A new Ndm cause starts as Allow at index 0; RisingEdge is not set here, so it keeps
			// the value the new object starts with.
			CogPrioEventCauseNdm newCause = new CogPrioEventCauseNdm();
			newCause.Signal = CogPrioNdmSignalConstants.Allow;
			newCause.SignalIndex = 0;
			CausesFfpGrid.AddNewItemSafely(newCause);
		}

		void ResponsesLineGrid_ToolStripItemAddClicked(object sender, CancelEventArgs e)
		{
			CogPrioEventResponseLine newCause = new CogPrioEventResponseLine();
			newCause.OutputLineBank = CogPrioBankConstants.Output;
			newCause.OutputLineNumber = 0;
			newCause.OutputLineValue = CogPrioOutputLineValueConstants.High;
			newCause.PulseDuration = 0;
			newCause.DelayType = CogPrioDelayTypeConstants.None;
			newCause.DelayValue = 0;
			ResponsesLineGrid.AddNewItemSafely(newCause);
		}

		/// <summary>
		/// Acts only when exactly one row is selected. With no rows or several rows selected, the
		/// three right-hand grids keep the event they were last bound to.
		/// </summary>
		void gridView_SelectionChanged(object sender, EventArgs e)
		{
			if (EventsGrid.DataGridView.SelectedRows.Count == 1)
			{
				// The row index is used directly as the index into Subject.Events, so row order
				// must match collection order. For example, selecting the third row (index 2)
				// binds all three grids to Events[2].
				int index = EventsGrid.DataGridView.SelectedRows[0].Index;
				CausesLineGrid.Subject = Subject.Events[index].CausesLine;
				CausesFfpGrid.Subject = Subject.Events[index].CausesNdm;
				ResponsesLineGrid.Subject = Subject.Events[index].ResponsesLine;
			}
		}
	}
}
