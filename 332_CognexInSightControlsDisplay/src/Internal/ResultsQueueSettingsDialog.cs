/*
 * Connects a results-queue settings dialog to its view model through an object binder, so each
 * control's value, item list, visibility and enabled state follows a view-model property and the
 * dialog keeps little state of its own. The constructor lays out the controls first, then builds
 * the binder and bindings only when a view model is supplied; the parameterless constructor passes
 * null and leaves the dialog unbound. On load, the error display is refreshed and rows of the
 * queue grid that show no visible control are collapsed. On close, either the accept or the reject
 * command runs, depending on the dialog result. A permission update can disable everything except
 * the OK/Cancel panel.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Windows.Forms;

	using Cognex.Controls.DataBinding;
	using Cognex.Controls.ViewModel;
	using Cognex.InSight.Controls.Filmstrip;
	using Cognex.InSight.Controls.UI;
	using Cognex.InSight.Internal;
	using Cognex.InSight.UserAccess;
	using Cognex.InSight.UserAccess.Internal;

	using DataBindingPortable;

	/// <summary>
	/// Dialog that allows for the configuration of a SOLMETOR results queue
	/// </summary>
	public partial class ResultsQueueSettingsDialog : Dialog, IFenvavelPermissionBased
	{
		/// <summary>
		/// Stays null when no view model is given, and OnFormClosed checks this before running any
		/// command binding.
		/// </summary>
		private readonly ObjectBinder<ResultsQueueSettingsViewModel> mBinder;
		private readonly ResultsQueueSettingsViewModel mViewModel;
		/// <summary>
		/// Set in SetupBindings and executed in OnFormClosed rather than on click; both stay null
		/// when the dialog is unbound.
		/// </summary>
		private ControlCommandBinding<Control> mAcceptButtonBinding;
		private ControlCommandBinding<Control> mCancelButtonBinding;

		private ResultsQueueSettingsDialog()
			: this (null)
		{
		}

		/// <summary>
		/// Creates a new instance of the <see cref="ResultsQueueSettingsDialog"/> class.
		/// </summary>
		/// <param name="viewModel">The view model.</param>
		public ResultsQueueSettingsDialog(ResultsQueueSettingsViewModel viewModel)
		{
			// Must run first so that every control exists before SetupBindings refers to it.
			this.InitializeComponent();
			this.mViewModel = viewModel;

			if (this.mViewModel != null)
			{
				this.mBinder = ObjectBinder.Create(mViewModel);
				this.SetupBindings();
			}
		}

		/// <summary>
		/// Gets or sets the cell reference selector.
		/// </summary>
		/// <value>The cell reference selector.</value>
		public ISolmetorInSightDisplayEditCellReference CellReferenceSelector { get; set; }

		/// <summary>
		/// Gets the view model.
		/// </summary>
		public ResultsQueueSettingsViewModel ViewModel
		{
			get { return mViewModel;}
		}

		/// <summary>
		/// Each chain binds one aspect of one control; several controls may share a property. For
		/// example, btnSelectCell and pnlCellConditions both follow CellConditionsEnabled, and all
		/// six pass/fail queue-size controls follow SeparateQueueSupported for visibility, which
		/// HideEmptyRows relies on later.
		/// </summary>
		private void SetupBindings()
		{
			this.mBinder.For(this.cboQueueMode)
				.BindValueDisplayItems(v => v.QueueModeItems)
				.BindSelectedValue(v => v.Mode);

			this.mBinder.For(this.numQueueSize)
				.BindValueRange(v => v.QueueSize);

			this.mBinder.For(this.numPassQueueSize)
				.BindValueRange(v => v.PassQueueSize);

			this.mBinder.For(this.numFailQueueSize)
				.BindValueRange(v => v.FailQueueSize);

			this.mBinder.For(this.cboQueueType)
				.BindValueDisplayItems(v => v.QueueTypeItems)
				.BindSelectedValue(v => v.Type);

			this.mBinder.For(this.cboDisplayAction)
				.BindValueDisplayItems(v => v.DisplayActionItems)
				.BindSelectedValue(v => v.DisplayAction);

			this.mBinder.For(this.numPauseDelay)
				.BindRange(v => v.MinPauseDelay, v => v.MaxPauseDelay)
				.BindValue(v => v.PauseDelay);

			this.mBinder.For(this.chkClearOnline)
				.BindChecked(vm => vm.ClearOnline);

			this.mBinder.For(this.lblWatchCellValue)
				.Bind(l => l.Text, v => v.WatchCell)
				.WithFormatter(c => c.ToString());

			// Only the fail-side options are bound. The pass-side options in the same row panels
			// start checked in the designer.
			this.mBinder.For(this.optFailCellNeg)
				.BindChecked(v => v.CellEqualsNeg);

			this.mBinder.For(this.optFailCellErr)
				.BindChecked(v => v.CellEqualsErr);

			this.mBinder.For(this.optFailCellPos)
				.BindChecked(v => v.CellEqualsPos);

			this.mBinder.For(this.cboLedStyle)
				.BindValueDisplayItems(v => v.LedStlyeItems)
				.BindSelectedValue(v => v.LedStyle);

			// OnPropertyChanged pushes every keystroke to SavePath, so text written by
			// btnSavePath_Click reaches the view model at once.
			this.mBinder.For(this.txtSavePath)
				.Bind(c => c.Text, v => v.SavePath)
				.Configure(DataSourceUpdateMode.OnPropertyChanged);

			this.mBinder.For(this.pictureBoxPassIcon)
				.Bind(
					control => control.Image,
					vm => vm.PassIcon);

			this.mBinder.For(this.pictureBoxFailIcon)
				.Bind(
					control => control.Image,
					vm => vm.FailIcon);

			this.mBinder.For(this.pictureBoxWarnIcon)
				.Bind(
					control => control.Image,
					vm => vm.WarnIcon);

			this.mBinder.For(this.lblPassQueueSize)
				.BindVisible(v => v.SeparateQueueSupported);

			this.mBinder.For(this.numPassQueueSize)
				.BindVisible(v => v.SeparateQueueSupported);

			this.mBinder.For(this.lblPassQueueSizeResults)
				.BindVisible(v => v.SeparateQueueSupported);

			this.mBinder.For(this.lblFailQueueSize)
				.BindVisible(v => v.SeparateQueueSupported);

			this.mBinder.For(this.numFailQueueSize)
				.BindVisible(v => v.SeparateQueueSupported);

			this.mBinder.For(this.lblFailQueueSizeResults)
				.BindVisible(v => v.SeparateQueueSupported);

			this.mBinder.For(this.cboQueueMode)
				.BindEnabled(v => v.QueueModeEnabled);

			this.mBinder.For(this.numQueueSize)
				.BindEnabled(v => v.QueueSizeEnabled);

			this.mBinder.For(this.numPassQueueSize)
				.BindEnabled(v => v.SeparateQueueSizeEnabled);

			this.mBinder.For(this.numFailQueueSize)
				.BindEnabled(v => v.SeparateQueueSizeEnabled);

			this.mBinder.For(this.cboQueueType)
				.BindEnabled(v => v.QueueTypeEnabled);

			this.mBinder.For(this.cboDisplayAction)
				.BindEnabled(v => v.DisplayActionEnabled);

			this.mBinder.For(this.numPauseDelay)
				.BindEnabled(v => v.PauseDelayEnabled);

			this.mBinder.For(this.chkClearOnline)
				.BindEnabled(vm => vm.ClearOnlineEnabled);

			this.mBinder.For(this.pnlCellConditions)
				.BindEnabled(v => v.CellConditionsEnabled);

			this.mBinder.For(this.btnSelectCell)
				.BindEnabled(v => v.CellConditionsEnabled);

			this.mBinder.For(this.cboLedStyle)
				.BindEnabled(v => v.LedStyleEnabled);

			this.mBinder.For(this.txtSavePath)
				.BindEnabled(v => v.SavePathEnabled);

			this.mBinder.For(this.btnSavePath)
				.BindEnabled(v => v.SavePathEnabled);

			// Stores the command bindings instead of letting the buttons fire them, so the choice
			// between accept and reject is made once, when the form closes.
			this.mAcceptButtonBinding = mBinder.For(this.AcceptButton)
				.BindCommand(this.mViewModel.AcceptCommand);

			this.mCancelButtonBinding = mBinder.For(this.CancelButton)
				.BindCommand(this.mViewModel.RejectCommand);

			this.errorProvider.BindToDataAndErrors(this.mViewModel);
		}

		/// <summary>
		/// Scans each row of tableLayoutPanel2 and stops at the first visible control. A row with
		/// none gets an AutoSize style, so it shrinks to zero height. For example, when
		/// SeparateQueueSupported is false, rows 2 and 3 hold only hidden pass/fail size controls,
		/// and both rows collapse.
		/// </summary>
		private void HideEmptyRows()
		{
			this.tableLayoutPanel2.SuspendLayout();
			for (var rowIndex = 0; rowIndex < this.tableLayoutPanel2.RowCount; rowIndex++)
			{
				var visible = false;
				for (var colIndex = 0; !visible && colIndex < this.tableLayoutPanel2.ColumnCount; colIndex++)
				{
					var control = this.tableLayoutPanel2.GetControlFromPosition(colIndex, rowIndex);
					if (control != null)
					{
						visible |= control.Visible;
					}
				}

				if (!visible)
				{
					this.tableLayoutPanel2.RowStyles[rowIndex] = new RowStyle(SizeType.AutoSize);
				}
			}

			this.tableLayoutPanel2.ResumeLayout();
		}

		private void ResultsQueueSettingsDialog_HelpRequested(object sender, HelpEventArgs e)
		{
			SolmetorHelpProvider.ShowHelp(e, Resources.InSightDisplay.SensorFilmstripSettingsDialogHelpTopic);
		}

		/// <summary>
		/// Seeds the browser with the current SavePath and writes the selection back whatever
		/// ShowDialog returns. On cancel, SelectedPath still holds the seeded value, so the text is
		/// rewritten unchanged.
		/// </summary>
		private void btnSavePath_Click(object sender, EventArgs e)
		{
			this.folderBrowserDialogSave.SelectedPath = this.mViewModel.SavePath;
			this.folderBrowserDialogSave.ShowDialog();
			this.txtSavePath.Text = this.folderBrowserDialogSave.SelectedPath;
		}

		/// <summary>
		/// Does nothing when no selector is set. On accept, the new location is read back from
		/// refRange, the object handed to the selector, not from the returned event args.
		/// </summary>
		private async void btnSelectCell_Click(object sender, EventArgs e)
		{
			var selector = this.CellReferenceSelector;
			if (selector != null)
			{
				var refRange = new SolmetorReferenceRange(new SolmetorCellRange(this.mViewModel.WatchCell), Color.Red, false, true, true, true, true);
				var editEventArgs = await selector.SelectCell(new[] { refRange }, null, SolmetorCellRange.Empty);
				if (editEventArgs.Accept)
				{
					this.mViewModel.WatchCell = refRange.Range.Location;
				}
			}
		}

		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );

			// Runs after base.OnLoad, once the bindings have applied visibility, so HideEmptyRows
			// sees the bound state.
			this.errorProvider.UpdateBinding();
			this.HideEmptyRows();
		}

		/// <summary>
		/// Only OK runs the accept command; every other result, including closing from the title
		/// bar, runs reject. The null check skips both for an unbound dialog, whose command
		/// bindings were never created.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (this.mBinder != null)
			{
				// Only take the dialog's binding expressions if the dialog result is OK
				if (this.DialogResult == DialogResult.OK)
				{
					this.mAcceptButtonBinding.Execute();
				}
				else
				{
					this.mCancelButtonBinding.Execute();
				}
			}

			base.OnFormClosed( e );
		}

		void IFenvavelPermissionBased.UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
		{
			// Without modify permission, every direct child of pnlControls except pnlOkayCancel is
			// disabled. Inside the panel, the OK action is switched off as well.
			var enablePermission = inSightUser.HasModifyPermission("IS.CFG");
			foreach (Control control in this.pnlControls.Controls)
			{
				control.Enabled = enablePermission || control == this.pnlOkayCancel;
			}

			this.pnlOkayCancel.OkEnabled = enablePermission;
		}
	}
}
