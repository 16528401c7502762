/*
 * Provides a Windows Forms filmstrip control with two modes: one plays back recorded images and
 * the other steps through a results queue. Each mode has its own navigation and command buttons,
 * and the filter buttons belong to the results-queue mode. Setting Mode or Display tears down the
 * current button bindings, notifies the FilmstripController, binds the buttons again for the
 * current mode and then shows or hides each group. On resize, LayoutFilmstrip chooses a thumbnail
 * scale from the fill panel height, snaps and centres the filmstrip, then lets LayoutButtons
 * arrange the buttons in one row or two. Left and Right key-up messages go to the same previous
 * and next commands that the navigation buttons are bound to.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
	using System;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing.Design;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows.Forms;
	using Cognex.InSight.Controls.UI.Behavior;
	using Cognex.Explorer;
	using Cognex.Explorer.Framework.Common;
	using Cognex.InSight.Controls.Display.Resources;
	using Cognex.InSight.Controls.Filmstrip;
	using Cognex.InSight.Controls.UI;
	using Cognex.InSight.Internal;
	using Cognex.InSight;
	using System.Drawing;
	using Panel = System.Windows.Forms.Panel;

	#region Filmstrip Control
	/// <summary>
	/// UserControl that is both the view the FilmstripController drives and a tab-order provider;
	/// it owns every button it creates and disposes them in Dispose.
	/// </summary>
	[ToolboxItem(false)]
	public class FilmstripControl : UserControl, IFilmstripView, ITabOrderProvider
	{
		private TraceSwitch mSwitch = new TraceSwitch("FilmstripControl", "Trace Level");
		/// <summary>
		/// The mode the Mode property reports; it is changed only through the Mode setter, so that
		/// unbinding and rebinding happen around each change.
		/// </summary>
		private SolmetorFilmstripMode mMode;

		/// <summary>
		/// Created in the constructor with this control as its view, after the mode and filter
		/// buttons exist but before the four mode button groups are built.
		/// </summary>
		private readonly FilmstripController mController;
		/// <summary>
		/// Mode selector buttons on the left panel; they stay stacked or sit side by side depending
		/// on the panel height in LayoutButtons.
		/// </summary>
		private IFilmstripButton btnModePc;
		private IFilmstripButton btnModeSensor;

		/// <summary>
		/// Font for the freeze and continue text, also used to measure both captions when sizing
		/// that button; it is disposed in Dispose.
		/// </summary>
		private readonly Font freezeContinueFont = new Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Point);
		/// <summary>
		/// Layout constants in pixels; ButtonHeight also serves as the width of every square icon
		/// button.
		/// </summary>
		private const int ButtonLeft = 3;
		private const int ButtonTop = 8;
		private const int ButtonOffset = 3;
		private const int ButtonPaddingX = 5;
		private const int ButtonHeight = 24;
		private const int ButtonWidthLarge = 88;
		private const int ButtonWidthSmall = 51;
		/// <summary>
		/// Mode button fonts that LayoutButtons swaps between: small when the buttons sit side by
		/// side, large when they are stacked.
		/// </summary>
		private readonly Font smallFont = new Font(FontFamily.GenericSansSerif, 8.25f, FontStyle.Regular);
		private readonly Font largeFont = new Font(FontFamily.GenericSansSerif, 11.25f, FontStyle.Bold);

		private IFilmstripButton btnShowPass;
		private IFilmstripButton btnShowFail;
		private IFilmstripButton btnPlayPause;
		private IFilmstripButton btnPlayLast;
		private IFilmstripButton btnPlayNext;
		private IFilmstripButton btnPlayPrevious;
		private IFilmstripButton btnPlayFirst;
		private IFilmstripButton btnSelectLast;
		private IFilmstripButton btnSelectNext;
		private IFilmstripButton btnSelectPrevious;
		private IFilmstripButton btnSelectFirst;
		private IFilmstripButton btnFreezeContinue;
		private IFilmstripButton btnSave;
		private IFilmstripButton btnClearQueue;

		/// <summary>
		/// The four button groups, one navigation and one command group per mode; UpdateButtons
		/// shows the pair for the current mode and hides the rest, and DisposeButtons sets each to
		/// null once its buttons are disposed.
		/// </summary>
		private IFilmstripButton[] mQueueNavButtons;
		private IFilmstripButton[] mRecordNavButtons;
		private IFilmstripButton[] mQueueCommandButtons;
		private IFilmstripButton[] mRecordCommandButtons;
		/// <summary>
		/// Last value given to Options, held so the getter can return it whatever kind of queue the
		/// filmstrip currently has.
		/// </summary>
		private SolmetorFilmstripResultsQueueOptions mOptions;
		/// <summary>
		/// True once BindButtonActions has run all the way through; a second bind then unbinds
		/// first, so the action list never holds the same button twice.
		/// </summary>
		private bool mButtonActionsBound;
		/// <summary>
		/// Set through IFilmstripView.FilterSupported; the filter panel is visible only when this
		/// is true and the mode is ResultsQueue.
		/// </summary>
		private bool mFilterSupported;

		private IContainer components;
		private Panel pnlLeft;
		private Panel pnlRight;
		private Panel pnlFill;
		private ExplorerImageList mImageSource;
		private SolmetorFilmstrip mFilmstrip;
		private SolmetorActionObjectList mActionObjectList;
		private Panel pnlFilter;

		/// <summary>
		/// Shared by every instance; when it is set, CreateButton uses it for all buttons built
		/// afterwards, otherwise each button is a StdFilmstripButton.
		/// </summary>
		public static IFilmstripButtonFactory ButtonFactory { get; set; }

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public event EventHandler ModeChanged;

		/// <summary>
		/// Builds the panels, then the PC button at (3, 8) with the Sensor button below it at top 8
		/// + 24 + 3 = 35, then the filter buttons, the controller and the four hidden button
		/// groups. With mFilterSupported still false, the final call hides the filter panel.
		/// </summary>
		public FilmstripControl()
		{
			this.InitializeComponent();

			this.btnModePc = CreateButton();
			this.btnModePc.Left = ButtonLeft;
			this.btnModePc.Top = ButtonTop;
			this.btnModePc.Width = ButtonWidthLarge;
			this.btnModePc.Height = ButtonHeight;
			this.btnModePc.Text = InSightDisplay.PC;
			this.btnModePc.CheckedChanged += this.btnModePc_CheckChanged;
			this.pnlLeft.Controls.Add(this.btnModePc);
			this.btnModeSensor = CreateButton();
			this.btnModeSensor.Left = ButtonLeft;
			this.btnModeSensor.Top = this.btnModePc.Bottom + ButtonOffset;
			this.btnModeSensor.Width = ButtonWidthLarge;
			this.btnModeSensor.Height = ButtonHeight;
			this.btnModeSensor.Text = InSightDisplay.Sensor;
			this.btnModeSensor.CheckedChanged += this.btnModeSensor_CheckChanged;
			this.pnlLeft.Controls.Add(this.btnModeSensor);

			CreateFilterButtons();

			this.mController = new FilmstripController(this);

			this.mRecordNavButtons = CreateRecordNavigationButtons();
			this.mRecordCommandButtons = CreateRecordCommandButtons();
			this.mQueueNavButtons = CreateResultsQueueNavigationButtons();
			this.mQueueCommandButtons = CreateResultsQueueCommandButtons();

			UpdateFilterButtonVisibility();
		}

		/// <summary>
		/// Adds the pass and fail filter buttons as 24 by 24 squares on the filter panel, stacked
		/// with the fail button 3 pixels below the pass button; LayoutButtons may move the fail
		/// button next to the pass button later.
		/// </summary>
		private void CreateFilterButtons()
		{
			this.btnShowPass = CreateButton();
			this.btnShowPass.Left = ButtonLeft;
			this.btnShowPass.Top = ButtonTop;
			this.btnShowPass.Width = ButtonHeight;
			this.btnShowPass.Height = ButtonHeight;
			this.btnShowPass.CheckOnClick = false;
			this.btnShowPass.DisabledImage = ImageHelper.CreateDisabledImage(IconResources.results_LedPass_16);
			this.btnShowPass.Image = IconResources.results_LedPass_16;
			this.btnShowPass.Tooltip = InSightDisplay.PassResultsToolTip;
			this.pnlFilter.Controls.Add(this.btnShowPass);

			this.btnShowFail = CreateButton();
			this.btnShowFail.Left = ButtonLeft;
			this.btnShowFail.Top = this.btnShowPass.Bottom + ButtonOffset;
			this.btnShowFail.Width = ButtonHeight;
			this.btnShowFail.Height = ButtonHeight;
			this.btnShowFail.CheckOnClick = false;
			this.btnShowFail.DisabledImage = ImageHelper.CreateDisabledImage(IconResources.results_LedFail_16);
			this.btnShowFail.Image = IconResources.results_LedFail_16;
			this.btnShowFail.Tooltip = InSightDisplay.FailResultsToolTip;
			this.pnlFilter.Controls.Add(this.btnShowFail);
		}

		/// <summary>
		/// Disposes each button group and then the mode and filter buttons, and nulls each field so
		/// later calls see nothing left. The freeze handler is detached before its group is
		/// disposed.
		/// </summary>
		private void DisposeButtons()
		{
			if (this.mQueueCommandButtons != null)
			{
				this.btnFreezeContinue.CheckedChanged -= this.FreezeContinue_CheckedChanged;

				foreach (IFilmstripButton button in this.mQueueCommandButtons)
				{
					if (button != null)
					{
						button.Dispose();
					}
				}

				// Clearing the array before dropping it removes its references to the disposed
				// buttons; ShowButtons and HideButtons treat the null field as nothing to do.
				Array.Clear(this.mQueueCommandButtons, 0, this.mQueueCommandButtons.Length);
				this.mQueueCommandButtons = null;
			}

			if (this.mQueueNavButtons != null)
			{
				foreach (IFilmstripButton button in this.mQueueNavButtons)
				{
					if (button != null)
					{
						button.Dispose();
					}
				}

				Array.Clear(this.mQueueNavButtons, 0, this.mQueueNavButtons.Length);
				this.mQueueNavButtons = null;
			}

			if (this.mRecordCommandButtons != null)
			{
				foreach (IFilmstripButton button in this.mRecordCommandButtons)
				{
					if (button != null)
					{
						button.Dispose();
					}
				}

				Array.Clear(this.mRecordCommandButtons, 0, this.mRecordCommandButtons.Length);
				this.mRecordCommandButtons = null;
			}

			if (this.mRecordNavButtons != null)
			{
				foreach (IFilmstripButton button in this.mRecordNavButtons)
				{
					if (button != null)
					{
						button.Dispose();
					}
				}

				Array.Clear(this.mRecordNavButtons, 0, this.mRecordNavButtons.Length);
				this.mRecordNavButtons = null;
			}

			if (this.btnModePc != null)
			{
				this.btnModePc.CheckedChanged -= this.btnModePc_CheckChanged;
				this.btnModePc.Dispose();
				this.btnModePc = null;
			}

			if (this.btnModeSensor != null)
			{
				this.btnModeSensor.CheckedChanged -= this.btnModeSensor_CheckChanged;
				this.btnModeSensor.Dispose();
				this.btnModeSensor = null;
			}

			if (this.btnShowPass != null)
			{
				this.btnShowPass.Dispose();
				this.btnShowPass = null;
			}

			if (this.btnShowFail != null)
			{
				this.btnShowFail.Dispose();
				this.btnShowFail = null;
			}
		}

		/// <summary>
		/// Returns numButtons fresh buttons from CreateButton in a new array; nothing is positioned
		/// or added to a panel yet.
		/// </summary>
		private IFilmstripButton[] CreateButtons(int numButtons)
		{
			IFilmstripButton[] buttons = new IFilmstripButton[numButtons];

			for (int i = 0; i < numButtons; i++)
			{
				buttons[i] = CreateButton();
			}

			return buttons;
		}

		private IFilmstripButton CreateButton()
		{
			IFilmstripButton button;

			if (ButtonFactory != null)
			{
				button = ButtonFactory.CreateButton();
			}
			else
			{
				button = new StdFilmstripButton();
			}

			return button;
		}

		/// <summary>
		/// Passes the expected check state on to the button's own SyncButtonChecked.
		/// </summary>
		private static void SyncButtonChecked(IFilmstripButton button, bool expectedCheckState)
		{
			button.SyncButtonChecked(expectedCheckState);
		}

		/// <summary>
		/// Checking PC switches to Playback. If the mode is Playback afterwards, including when the
		/// user unchecks PC while already in Playback, the button is asked to sync back to checked,
		/// so this click cannot leave the control with neither mode chosen.
		/// </summary>
		private void btnModePc_CheckChanged(object sender, EventArgs e)
		{
			if (this.btnModePc.Checked)
			{
				this.Mode = SolmetorFilmstripMode.Playback;
			}
			if (this.Mode == SolmetorFilmstripMode.Playback)
			{
				SyncButtonChecked(this.btnModePc, true);
			}
		}

		/// <summary>
		/// Mirror of the PC handler: checking Sensor selects ResultsQueue, and while in
		/// ResultsQueue the Sensor button is synced back to checked.
		/// </summary>
		private void btnModeSensor_CheckChanged(object sender, EventArgs e)
		{
			if (this.btnModeSensor.Checked)
			{
				this.Mode = SolmetorFilmstripMode.ResultsQueue;
			}
			if (this.Mode == SolmetorFilmstripMode.ResultsQueue)
			{
				SyncButtonChecked(this.btnModeSensor, true);
			}
		}

		/// <summary>
		/// Builds the four hidden results-queue navigation buttons in row 0 of the right panel, in
		/// the order first, previous, next, last. Index positions matter, because LayoutButtons
		/// reads element 0 and the last element for positioning.
		/// </summary>
		private IFilmstripButton[] CreateResultsQueueNavigationButtons()
		{
			IFilmstripButton[] buttons = CreateButtons(4);

			foreach (IFilmstripButton button in buttons)
			{
				button.Visible = false;
			}

			this.SizeButtons(buttons, 0);

			this.btnSelectFirst = buttons[0];
			this.btnSelectFirst.DisabledImage = ExplorerImageList.GetIcon(ExplorerIcons.resultsSelectFirst - 1, false, true);
			this.btnSelectFirst.Image = ExplorerImageList.GetIcon(ExplorerIcons.resultsSelectFirst, false, true);
			this.btnSelectFirst.Tooltip = InSightDisplay.tbbPlayFirst_ToolTipText;
			this.btnSelectFirst.CheckOnClick = false;

			this.btnSelectPrevious = buttons[1];
			this.btnSelectPrevious.DisabledImage = ExplorerImageList.GetIcon(ExplorerIcons.resultsSelectPrevious - 1, false, true);
			this.btnSelectPrevious.Image = ExplorerImageList.GetIcon(ExplorerIcons.resultsSelectPrevious, false, true);
			this.btnSelectPrevious.Tooltip = InSightDisplay.tbbPlayPrevious_ToolTipText;
			this.btnSelectPrevious.CheckOnClick = false;

			this.btnSelectNext = buttons[2];
			this.btnSelectNext.DisabledImage = ExplorerImageList.GetIcon(ExplorerIcons.resultsSelectNext - 1, false, true);
			this.btnSelectNext.Image = ExplorerImageList.GetIcon(ExplorerIcons.resultsSelectNext, false, true);
			this.btnSelectNext.Tooltip = InSightDisplay.tbbPlayNext_ToolTipText;
			this.btnSelectNext.CheckOnClick = false;

			this.btnSelectLast = buttons[3];
			this.btnSelectLast.DisabledImage = ExplorerImageList.GetIcon(ExplorerIcons.resultsSelectLast - 1, false, true);
			this.btnSelectLast.Image = ExplorerImageList.GetIcon(ExplorerIcons.resultsSelectLast, false, true);
			this.btnSelectLast.Tooltip = InSightDisplay.tbbPlayLast_ToolTipText;
			this.btnSelectLast.CheckOnClick = false;

			foreach (IFilmstripButton button in buttons)
			{
				this.pnlRight.Controls.Add(button);
			}

			return buttons;
		}

		/// <summary>
		/// Builds the four hidden playback navigation buttons in the same row-0 positions as the
		/// queue navigation buttons, so the two groups share the spot and only one is visible at a
		/// time.
		/// </summary>
		private IFilmstripButton[] CreateRecordNavigationButtons()
		{
			IFilmstripButton[] buttons = CreateButtons(4);

			foreach (IFilmstripButton button in buttons)
			{
				button.Visible = false;
			}

			this.SizeButtons(buttons, 0);

			this.btnPlayFirst = buttons[0];
			this.btnPlayFirst.DisabledImage = ExplorerImageList.GetIcon(ExplorerIcons.filmstripFirstDis, false, true);
			this.btnPlayFirst.Image = ExplorerImageList.GetIcon(ExplorerIcons.filmstripFirst, false, true);
			this.btnPlayFirst.Tooltip = InSightDisplay.PlayFirst;
			this.btnPlayFirst.CheckOnClick = false;

			this.btnPlayPrevious = buttons[1];
			this.btnPlayPrevious.DisabledImage = ExplorerImageList.GetIcon(ExplorerIcons.filmstripPrevDis, false, true);
			this.btnPlayPrevious.Image = ExplorerImageList.GetIcon(ExplorerIcons.filmstripPrev, false, true);
			this.btnPlayPrevious.Tooltip = InSightDisplay.PlayPrevious;
			this.btnPlayPrevious.CheckOnClick = false;

			this.btnPlayNext = buttons[2];
			this.btnPlayNext.DisabledImage = ExplorerImageList.GetIcon(ExplorerIcons.filmstripNextDis, false, true);
			this.btnPlayNext.Image = ExplorerImageList.GetIcon(ExplorerIcons.filmstripNext, false, true);
			this.btnPlayNext.Tooltip = InSightDisplay.PlayNext;
			this.btnPlayNext.CheckOnClick = false;

			this.btnPlayLast = buttons[3];
			this.btnPlayLast.DisabledImage = ExplorerImageList.GetIcon(ExplorerIcons.filmstripLastDis, false, true);
			this.btnPlayLast.Image = ExplorerImageList.GetIcon(ExplorerIcons.filmstripLast, false, true);
			this.btnPlayLast.Tooltip = InSightDisplay.PlayLast;
			this.btnPlayLast.CheckOnClick = false;

			foreach (IFilmstripButton button in buttons)
			{
				this.pnlRight.Controls.Add(button);
			}

			return buttons;
		}

		/// <summary>
		/// Builds the three hidden results-queue command buttons in row 1: freeze/continue first,
		/// then save and clear. LayoutButtons moves them again on every layout.
		/// </summary>
		private IFilmstripButton[] CreateResultsQueueCommandButtons()
		{
			IFilmstripButton[] buttons = CreateButtons(3);

			foreach (IFilmstripButton button in buttons)
			{
				button.Visible = false;
			}

			this.SizeButtons(buttons, 1);

			this.btnFreezeContinue = buttons[0];
			this.btnFreezeContinue.Font = this.freezeContinueFont;
			this.btnFreezeContinue.CheckedChanged += this.FreezeContinue_CheckedChanged;
			this.btnFreezeContinue.Text = InSightDisplay.Freeze;
			this.btnFreezeContinue.DisabledImage = null;
			this.btnFreezeContinue.Image = null;
			this.btnFreezeContinue.CheckOnClick = false;

			// Set the width of the freeze/continue button to fit the text it will display. This
			// removes most of the compression of the button text in non-default display
			// resolutions.
			Size freezeSize = TextRenderer.MeasureText(InSightDisplay.Freeze, this.freezeContinueFont);
			Size continueSize = TextRenderer.MeasureText(InSightDisplay.Continue, this.freezeContinueFont);
			int defaultSize = ButtonWidthSmall;
			this.btnFreezeContinue.Width = Math.Max(Math.Max(freezeSize.Width + 6, continueSize.Width + 6), defaultSize);

			this.btnSave = buttons[1];
			this.btnSave.DisabledImage = ExplorerImageList.GetIcon(ExplorerIcons.resultsSaveDis, false, true);
			this.btnSave.Image = ExplorerImageList.GetIcon(ExplorerIcons.resultsSave, false, true);
			this.btnSave.Tooltip = InSightDisplay.Save;
			this.btnSave.CheckOnClick = false;

			this.btnClearQueue = buttons[2];
			this.btnClearQueue.DisabledImage = ExplorerImageList.GetIcon(ExplorerIcons.resultsDeleteAllDis, false, true);
			this.btnClearQueue.Image = ExplorerImageList.GetIcon(ExplorerIcons.resultsDeleteAll, false, true);
			this.btnClearQueue.Tooltip = InSightDisplay.tbbClearQueue_ToolTipText;
			this.btnClearQueue.CheckOnClick = false;

			foreach (IFilmstripButton button in buttons)
			{
				this.pnlRight.Controls.Add(button);
			}

			return buttons;
		}

		/// <summary>
		/// Builds the single play/pause button in row 1. It starts disabled with the pause icon and
		/// the Play tooltip until UpdatePlayPauseButton sets it from the display's play state.
		/// </summary>
		private IFilmstripButton[] CreateRecordCommandButtons()
		{
			IFilmstripButton[] buttons = CreateButtons(1);

			foreach (IFilmstripButton button in buttons)
			{
				button.Visible = false;
			}

			this.SizeButtons(buttons, 1);

			this.btnPlayPause = buttons[0];
			this.btnPlayPause.DisabledImage = ExplorerImageList.GetIcon(ExplorerIcons.filmstripPauseDis, false, true);
			this.btnPlayPause.Image = ExplorerImageList.GetIcon(ExplorerIcons.filmstripPause, false, true);
			this.btnPlayPause.Tooltip = InSightDisplay.Play;
			this.btnPlayPause.CheckOnClick = false;
			this.btnPlayPause.Enabled = false;
			this.pnlRight.Controls.Add(this.btnPlayPause);

			return buttons;
		}

		/// <summary>
		/// Binds the current mode's buttons to commands in the action list: display edit commands
		/// in Playback, queue commands in ResultsQueue. Nothing is bound in None. If there is no
		/// display or no film queue, it returns before setting mButtonActionsBound.
		/// </summary>
		internal void BindButtonActions()
		{
			if (this.mButtonActionsBound)
			{
				this.UnbindButtonActions();
			}

			// Guard against a NULL display; there's nothing to do if we don't have one yet.
			if (this.mController == null || this.mController.Display == null)
			{
				return;
			}

			if (this.mFilmstrip.FilmQueue == null)
			{
				return;
			}

			switch (this.Mode)
			{
				case SolmetorFilmstripMode.Playback:
					{
						ISolmetorInSightDisplayEdit displayEditor = this.mController.Display.Edit;
						this.mActionObjectList.Bind(displayEditor.PlayFirst, new FilmstripAction(this.btnPlayFirst));
						this.mActionObjectList.Bind(displayEditor.PlayPrevious, new FilmstripAction(this.btnPlayPrevious));
						this.mActionObjectList.Bind(displayEditor.PlayNext, new FilmstripAction(this.btnPlayNext));
						this.mActionObjectList.Bind(displayEditor.PlayLast, new FilmstripAction(this.btnPlayLast));
						this.mActionObjectList.Bind(displayEditor.Play, new FilmstripAction(this.btnPlayPause));
						// Only Playback subscribes to the display's play state, so that the
						// play/pause icon follows it; UnbindButtonActions detaches this handler in
						// the same mode.
						this.mController.Display.PlayActiveChanged += this.mControllerDisplay_PlayActiveChanged;
						break;
					}
				case SolmetorFilmstripMode.ResultsQueue:
					{
						// In ResultsQueue mode FilmQueue is cast straight to
						// SolmetorFilmstripResultsQueue. Any other queue type throws
						// InvalidCastException here.
						SolmetorFilmstripResultsQueue resultsQueue = (SolmetorFilmstripResultsQueue)this.mFilmstrip.FilmQueue;
						// Navigation uses the queue's own commands, while freeze, save, clear and
						// the pass/fail filters need the results-queue type.
						this.mActionObjectList.Bind(this.mFilmstrip.FilmQueue.SelectFirst, new FilmstripAction(this.btnSelectFirst));
						this.mActionObjectList.Bind(this.mFilmstrip.FilmQueue.SelectPrevious, new FilmstripAction(this.btnSelectPrevious));
						this.mActionObjectList.Bind(this.mFilmstrip.FilmQueue.SelectNext, new FilmstripAction(this.btnSelectNext));
						this.mActionObjectList.Bind(this.mFilmstrip.FilmQueue.SelectLast, new FilmstripAction(this.btnSelectLast));
						this.mActionObjectList.Bind(resultsQueue.FreezeQueue, new FilmstripAction(this.btnFreezeContinue));
						this.mActionObjectList.Bind(resultsQueue.SaveQueue, new FilmstripAction(this.btnSave));
						this.mActionObjectList.Bind(resultsQueue.ClearQueue, new FilmstripAction(this.btnClearQueue));
						this.mActionObjectList.Bind(resultsQueue.ShowPass, new FilmstripAction(this.btnShowPass));
						this.mActionObjectList.Bind(resultsQueue.ShowFail, new FilmstripAction(this.btnShowFail));
						break;
					}
				case SolmetorFilmstripMode.None:
					break;
			}

			this.mButtonActionsBound = true;
		}

		/// <summary>
		/// Clears the bound flag first, then removes the bindings for the mode that is still
		/// current, so callers must run it before mode changes. It returns before UnbindAll when
		/// the filmstrip has no queue.
		/// </summary>
		public void UnbindButtonActions()
		{
			this.mButtonActionsBound = false;

			if (this.mFilmstrip.FilmQueue == null)
			{
				return;
			}

			switch (this.Mode)
			{
				case SolmetorFilmstripMode.Playback:
					if (this.mController != null && this.mController.Display != null)
					{
						// In Playback, playback is switched off and the play-state handler is
						// detached before the bindings go.
						this.mController.Display.Edit.Play.Activated = false;
						this.mController.Display.PlayActiveChanged -= this.mControllerDisplay_PlayActiveChanged;
					}
					this.mActionObjectList.UnbindAll();
					break;
				case SolmetorFilmstripMode.ResultsQueue:
					this.mActionObjectList.UnbindAll();
					break;
				case SolmetorFilmstripMode.None:
					this.mActionObjectList.UnbindAll();
					break;
			}
		}

		/// <summary>
		/// Makes each button a 24 by 24 square and puts button i at left 3 + i * 27 and top 8 + row
		/// * 27. Example: row 1, i = 2 gives (57, 35). The right panel is then widened to fit the
		/// last button.
		/// </summary>
		private void SizeButtons(IFilmstripButton[] buttons, int row)
		{
			int i = 0;

			foreach (IFilmstripButton button in buttons)
			{
				button.Width = ButtonHeight;
				button.Height = ButtonHeight;
				button.Left = (i * (button.Width + ButtonOffset)) + ButtonLeft;
				button.Top = (row * (button.Height + ButtonOffset)) + ButtonOffset + ButtonPaddingX;
				i++;
			}

			this.UpdatePanelWidth(buttons);
		}

		private void ShowButtons(IFilmstripButton[] buttons)
		{
			if (buttons == null)
			{
				return;
			}

			foreach (IFilmstripButton button in buttons)
			{
				button.Visible = true;
			}
		}

		private void HideButtons(IFilmstripButton[] buttons)
		{
			if (buttons == null)
			{
				return;
			}

			foreach (IFilmstripButton button in buttons)
			{
				button.Visible = false;
			}
		}

		/// <summary>
		/// Ticks the selector for the current mode, shows that mode's two groups and hides the
		/// other mode's; None, or any other value, hides all four groups. Play/pause is refreshed
		/// only in Playback. The filter panel is updated and the whole control is repainted.
		/// </summary>
		private void UpdateButtons()
		{
			switch (this.Mode)
			{
				case SolmetorFilmstripMode.Playback:
					// If setting Checked raises CheckedChanged, the handler sets Mode to the value
					// it already has, and the setter's equality check turns that into no action.
					this.btnModePc.Checked = true;
					this.ShowButtons(this.mRecordNavButtons);
					this.ShowButtons(this.mRecordCommandButtons);
					this.UpdatePlayPauseButton();
					this.btnModeSensor.Checked = false;
					this.HideButtons(this.mQueueNavButtons);
					this.HideButtons(this.mQueueCommandButtons);
					break;
				case SolmetorFilmstripMode.ResultsQueue:
					this.btnModeSensor.Checked = true;
					this.ShowButtons(this.mQueueNavButtons);
					this.ShowButtons(this.mQueueCommandButtons);
					this.btnModePc.Checked = false;
					this.HideButtons(this.mRecordNavButtons);
					this.HideButtons(this.mRecordCommandButtons);
					break;
				case SolmetorFilmstripMode.None:
				default:
					this.btnModeSensor.Checked = false;
					this.HideButtons(this.mQueueNavButtons);
					this.HideButtons(this.mQueueCommandButtons);
					this.btnModePc.Checked = false;
					this.HideButtons(this.mRecordNavButtons);
					this.HideButtons(this.mRecordCommandButtons);
					break;
			}

			UpdateFilterButtonVisibility();

			this.Invalidate(true);
		}

		private void UpdateFilterButtonVisibility()
		{
			this.pnlFilter.Visible = this.mFilterSupported && (this.Mode == SolmetorFilmstripMode.ResultsQueue);
		}

		/// <summary>
		/// Arranges the command buttons relative to the navigation buttons, then places the filter
		/// and mode buttons. It needs the button groups, so it returns once DisposeButtons has
		/// nulled them.
		/// </summary>
		private void LayoutButtons()
		{
			if (this.mQueueNavButtons == null)
			{
				return;
			}

			// A right panel under 54 pixels tall gets one row: each command group follows its
			// navigation group. Example: the queue navigation ends at right 108, so freeze starts
			// at left 109, top 8, and each next button starts 3 pixels after the previous one
			// ends.
			if (this.pnlRight.Height < 54)
			{
				//--------------------
				// Shrink size mode
				//--------------------
				this.btnShowFail.Left = this.btnShowPass.Right + ButtonOffset;
				this.btnShowFail.Top = this.btnShowPass.Top;

				int mRight = this.mQueueNavButtons[this.mQueueNavButtons.Length - 1].Right + 1;
				int itop = this.mQueueNavButtons[0].Top;

				foreach (IFilmstripButton button in this.mQueueCommandButtons)
				{
					button.Top = itop;
					button.Left = mRight;

					mRight += button.Width + ButtonOffset;
				}

				mRight = this.mRecordNavButtons[this.mRecordNavButtons.Length - 1].Right + 1;
				itop = this.mRecordNavButtons[0].Top;

				foreach (IFilmstripButton button in this.mRecordCommandButtons)
				{
					button.Top = itop;
					button.Left = mRight;

					mRight += button.Width + ButtonOffset;
				}

				// The panel width follows the visible command group, which is now the rightmost
				// button of the row.
				if (this.Mode == SolmetorFilmstripMode.Playback)
				{
					this.UpdatePanelWidth(this.mRecordCommandButtons);
				}
				else if (this.Mode == SolmetorFilmstripMode.ResultsQueue)
				{
					this.UpdatePanelWidth(this.mQueueCommandButtons);
				}
			}
			else
			{
				//--------------------
				// Expand mode
				//--------------------
				this.btnShowFail.Left = this.btnShowPass.Left;
				this.btnShowFail.Top = this.btnShowPass.Bottom + ButtonOffset;

				int x = this.mQueueNavButtons[0].Left;
				int y = this.mQueueNavButtons[0].Bottom + ButtonOffset;

				foreach (IFilmstripButton button in this.mQueueCommandButtons)
				{
					button.Top = y;
					button.Left = x;

					x += button.Width + ButtonOffset;
				}

				// buttonWidth is the end x of the queue command row, taken before x is reused for
				// the record row, and it drives the centring below.
				int buttonWidth = x;
				x = this.mRecordNavButtons[0].Left;
				y = this.mRecordNavButtons[0].Bottom + ButtonOffset;

				foreach (IFilmstripButton button in this.mRecordCommandButtons)
				{
					button.Top = y;
					button.Left = x;

					x += button.Width + ButtonOffset;
				}

				if (this.Mode == SolmetorFilmstripMode.Playback)
				{
					this.UpdatePanelWidth(this.mRecordNavButtons);
				}
				else if (this.Mode == SolmetorFilmstripMode.ResultsQueue)
				{
					this.UpdatePanelWidth(this.mQueueNavButtons);
				}

				// set command button row to be centered within whole display
				int availableItemWidth = this.pnlRight.Width;
				// Example: a panel 120 wide with buttonWidth 121 gives 60 - 60 = 0, so the queue
				// command row starts at the panel's left edge. Only the queue command buttons are
				// centred; the record command buttons keep their left-aligned place.
				int itemwidthcenterpoint = availableItemWidth / 2;
				x = itemwidthcenterpoint - buttonWidth / 2;

				foreach (IFilmstripButton button in this.mQueueCommandButtons)
				{
					button.Left = x;
					x += button.Width + ButtonOffset;
				}
			}

			// Example: in one-row mode the fail button spans 30 to 54, so the filter panel is 57
			// wide; stacked it ends at 27, giving 30.
			this.pnlFilter.Width = this.btnShowFail.Right + ButtonOffset;
			this.UpdateFilterButtonVisibility();

			// A left panel under 51 pixels tall puts the mode buttons side by side at 51 wide
			// (panel width 3 + 51 + 3 + 51 + 3 = 111); otherwise they stack at 88 wide and the
			// panel is 94.
			if (this.pnlLeft.Height < ButtonWidthSmall)
			{
				this.btnModePc.Width = ButtonWidthSmall;
				this.btnModePc.Font = smallFont;
				this.btnModeSensor.Width = ButtonWidthSmall;
				this.btnModeSensor.Font = smallFont;
				this.btnModeSensor.Top = this.btnModePc.Top;
				this.btnModeSensor.Left = this.btnModePc.Right + ButtonOffset;
				this.pnlLeft.Width = this.btnModeSensor.Right + ButtonOffset;
			}
			else
			{
				this.btnModePc.Width = ButtonWidthLarge;
				this.btnModePc.Font = largeFont;
				this.btnModeSensor.Width = ButtonWidthLarge;
				this.btnModeSensor.Font = largeFont;
				this.btnModeSensor.Top = this.btnModePc.Bottom + ButtonOffset;
				this.btnModeSensor.Left = this.btnModePc.Left;
				this.pnlLeft.Width = this.btnModeSensor.Right + ButtonOffset;
			}
		}

		/// <summary>
		/// Chooses the thumbnail scale from the fill panel height: 27-39 Quarter without a summary,
		/// 40-64 Half, 65-114 One, 115-214 Two, 215 and up Four. Below 27 the previous scale stays,
		/// though ShowSummary is still set to true.
		/// </summary>
		private void LayoutFilmstrip()
		{
			this.mFilmstrip.ShowSummary = true;
			if (this.pnlFill.Height >= 65 && this.pnlFill.Height < 115)
			{
				this.mFilmstrip.HeightScale = SolmetorFilmstripScale.One;
			}
			else if (this.pnlFill.Height >= 115 && this.pnlFill.Height < 215)
			{
				this.mFilmstrip.HeightScale = SolmetorFilmstripScale.Two;
			}
			else if (this.pnlFill.Height >= 215)
			{
				this.mFilmstrip.HeightScale = SolmetorFilmstripScale.Four;
			}
			else if (this.pnlFill.Height >= 40 &&
					 this.pnlFill.Height < 65)
			{
				this.mFilmstrip.HeightScale = SolmetorFilmstripScale.Half;
			}
			else if (this.pnlFill.Height >= 27 &&
					 this.pnlFill.Height < 40)
			{
				this.mFilmstrip.HeightScale = SolmetorFilmstripScale.Quarter;
				this.mFilmstrip.ShowSummary = false;
			}

			// The filmstrip width is snapped to a whole number of fixed-size thumbnail cells.
			int fixSize = (this.pnlFill.Width / 50) * 50;
			if (this.mFilmstrip.Width != fixSize)
			{
				this.mFilmstrip.Width = fixSize;
			}

			this.mFilmstrip.Top = 0;
			// Without a summary the strip starts 7 pixels down instead of at the top.
			if (this.mFilmstrip.ShowSummary == false)
			{
				this.mFilmstrip.Top = 7;
			}

			// Make sure the filmstrip is always centered in the fill panel.
			this.mFilmstrip.Left = (this.pnlFill.Width - this.mFilmstrip.Width) / 2;

			if (this.mFilmstrip.Height != this.pnlFill.Height)
			{
				this.mFilmstrip.Height = this.pnlFill.Height;
			}

			// The buttons are laid out here too, so every size change and filter change also
			// rearranges them.
			this.LayoutButtons();
			this.mFilmstrip.Invalidate();
			this.Invalidate(true);
		}

		/// <summary>
		/// Sets the right panel to the last button's right edge plus 12. Example: the four
		/// navigation buttons end at 108, so the panel is 120 wide. An empty array would throw
		/// here, so callers pass groups that have buttons.
		/// </summary>
		private void UpdatePanelWidth(IFilmstripButton[] buttons)
		{
			int lastButton = buttons.Length - 1;
			this.pnlRight.Width = buttons[lastButton].Right + 12;
		}

		/// <summary>
		/// Shows the play icon with the Pause tooltip and the checked state while the display's
		/// Play command is active, and the pause icon with the Play tooltip otherwise. It does
		/// nothing without a display.
		/// </summary>
		private void UpdatePlayPauseButton()
		{
			if (this.mController.Display == null)
			{
				return;
			}

			if (this.mController.Display.Edit.Play.Activated)
			{
				this.btnPlayPause.DisabledImage = ExplorerImageList.GetIcon(ExplorerIcons.filmstripPlayDis, false, true);
				this.btnPlayPause.Image = ExplorerImageList.GetIcon(ExplorerIcons.filmstripPlay, false, true);
				this.btnPlayPause.Tooltip = InSightDisplay.Pause;
				this.btnPlayPause.Checked = true;
			}
			else
			{
				this.btnPlayPause.DisabledImage = ExplorerImageList.GetIcon(ExplorerIcons.filmstripPauseDis, false, true);
				this.btnPlayPause.Image = ExplorerImageList.GetIcon(ExplorerIcons.filmstripPause, false, true);
				this.btnPlayPause.Tooltip = InSightDisplay.Play;
				this.btnPlayPause.Checked = false;
			}
		}

		/// <summary>
		/// Changes only the caption: Continue while checked, Freeze while not. The width chosen in
		/// CreateResultsQueueCommandButtons already fits both captions.
		/// </summary>
		private void FreezeContinue_CheckedChanged(object sender, EventArgs e)
		{
			if (this.btnFreezeContinue.Checked)
			{
				this.btnFreezeContinue.Text = InSightDisplay.Continue;
			}
			else
			{
				this.btnFreezeContinue.Text = InSightDisplay.Freeze;
			}
		}


		/// <summary>
		/// Changing the mode runs in a fixed order: unbind under the old mode, store the new value,
		/// notify the controller, rebind, refresh the buttons, then raise ModeChanged. Setting the
		/// same value does nothing and raises no event.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorFilmstripMode Mode
		{
			get
			{
				return this.mMode;
			}
			set
			{
				if (this.mMode != value)
				{
					this.UnbindButtonActions();

					this.mMode = value;

					// Give the controller a chance to update itself.
					this.mController.OnModeChanged();

					// Rebind any buttons now that we have switched modes.
					this.BindButtonActions();
					this.UpdateButtons();

					if (this.ModeChanged != null)
					{
						this.ModeChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Reads through the controller's display, so it needs a display to be set first.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorInSight InSight
		{
			get
			{
				return this.mController.Display.InSightInternal;
			}
		}

		/// <summary>
		/// Replacing the display unbinds the old display's actions before the controller switches,
		/// then binds again and refreshes the buttons. Setting null leaves the actions unbound,
		/// because BindButtonActions returns early.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public IJobViewDisplay Display
		{
			get
			{
				return this.mController.Display;
			}
			set
			{
				this.UnbindButtonActions();
				this.mController.Display = value;
				this.BindButtonActions();
				this.UpdateButtons();
			}
		}

		public SolmetorFilmstrip Filmstrip
		{
			get
			{
				return this.mFilmstrip;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorFilmstripResultsQueueOptions Options
		{
			get
			{
				return this.mOptions;
			}
			set
			{
				var rq = this.mFilmstrip.FilmQueue as SolmetorFilmstripResultsQueue;
				if (rq != null)
				{
					rq.Options = value;
				}
				this.mOptions = value;
			}
		}

		/// <summary>
		/// Changing filter support updates the filter panel and then runs a full layout, because
		/// the filter panel's width can change.
		/// </summary>
		bool IFilmstripView.FilterSupported
		{
			get
			{
				return this.mFilterSupported;
			}
			set
			{
				this.mFilterSupported = value;
				this.UpdateFilterButtonVisibility();
				this.LayoutFilmstrip();
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			LayoutFilmstrip();
		}

		/// <summary>
		/// Subscribes to the filmstrip's key preview only on load, so keys the filmstrip sees are
		/// routed through the same handling as this control's own preview.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.mFilmstrip.OnProcessKeyPreview += this.mFilmstrip_OnProcessKeyPreview;
		}

		void mFilmstrip_OnProcessKeyPreview(object sender, SolmetorFilmstrip.ProcessKeyPreviewEventArgs e)
		{
			e.Handled = this.ProcessMessage(e.Message);
		}

		/// <summary>
		/// Consumes the message when ProcessMessage handles it; anything else goes to the base
		/// preview.
		/// </summary>
		protected override bool ProcessKeyPreview(ref Message m)
		{
			if (this.ProcessMessage(m))
				return true;

			return base.ProcessKeyPreview(ref m);
		}

		/// <summary>
		/// Acts only on WM_KEYUP, the Win32 key-release message, reading the key code from WParam.
		/// Key-down and repeat messages are never handled here.
		/// </summary>
		private bool ProcessMessage(Message m)
		{
			const int WM_KEYUP = 0x0101;
			Keys keys = (Keys)(int)m.WParam;

			// See what key was released
			if (m.Msg == WM_KEYUP)
				return this.ProcessKey(keys);

			return false;
		}

		/// <summary>
		/// Handles only Left and Right, and only while a film queue exists. Playback steps the
		/// display's previous or next command, ResultsQueue steps the queue's selection, and any
		/// other mode returns false so the key is not consumed.
		/// </summary>
		private bool ProcessKey(Keys keys)
		{
			if (keys != Keys.Right && keys != Keys.Left)
				return false;

			// Don't handle the event if there isn't managing queue attached
			if (this.mFilmstrip.FilmQueue == null)
				return false;

			bool bHandled = true;
			switch (this.Mode)
			{
				case SolmetorFilmstripMode.Playback:
					if (keys == Keys.Left)
					{
						this.mController.Display.Edit.PlayPrevious.Execute();
					}
					if (keys == Keys.Right)
					{
						this.mController.Display.Edit.PlayNext.Execute();
					}
					break;

				case SolmetorFilmstripMode.ResultsQueue:
					if (keys == Keys.Left)
					{
						this.mFilmstrip.FilmQueue.SelectPrevious.Execute();
					}
					if (keys == Keys.Right)
					{
						this.mFilmstrip.FilmQueue.SelectNext.Execute();
					}
					break;

				case SolmetorFilmstripMode.None:
				default:
					bHandled = false;
					break;
			}

			return bHandled;
		}

		/// <summary>
		/// Orders children by TabIndex; OrderBy is a stable sort, so children with equal TabIndex
		/// keep their Controls order.
		/// </summary>
		Control[] ITabOrderProvider.GetChildrenInTabOrder(Control parentControl)
		{
			return parentControl.Controls.Cast<Control>().OrderBy(c => c.TabIndex).ToArray();
		}

		private void mControllerDisplay_PlayActiveChanged(object sender, EventArgs e)
		{
			this.UpdatePlayPauseButton();
		}

		private void FilmstripControl_VisibleChanged(object sender, EventArgs e)
		{
			// Make sure the filmstrip matches the visibility of the overall filmstrip control.
			this.mFilmstrip.Visible = this.Visible;
		}

		/// <summary>
		/// Passes the optional queue mode straight to the controller; null is passed through
		/// unchanged.
		/// </summary>
		internal void ApplyQueueMode(SolmetorResultsQueueMode? mode = null)
		{
			this.mController.ApplyQueueMode(mode);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.Display = null;

				this.DisposeButtons();

				this.freezeContinueFont.Dispose();
				this.smallFont.Dispose();
				this.largeFont.Dispose();

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the panels, the filmstrip, the image list and the action list, with the last two
		/// owned by components. The filmstrip starts with no queue, selection -1 and One scale, and
		/// panel placement comes from the resource file.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FilmstripControl));
			this.pnlLeft = new Panel();
			this.pnlRight = new Panel();
			this.pnlFill = new Panel();
			this.mFilmstrip = new SolmetorFilmstrip();
			this.mImageSource = new ExplorerImageList(this.components);
			this.mActionObjectList = new SolmetorActionObjectList(this.components);
			this.pnlFilter = new Panel();
			this.pnlFill.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlLeft
			// 
			this.pnlLeft.BackColor = Color.Transparent;
			resources.ApplyResources(this.pnlLeft, "pnlLeft");
			this.pnlLeft.Name = "pnlLeft";
			// 
			// pnlRight
			// 
			this.pnlRight.BackColor = Color.Transparent;
			resources.ApplyResources(this.pnlRight, "pnlRight");
			this.pnlRight.Name = "pnlRight";
			// 
			// pnlFill
			// 
			this.pnlFill.BackColor = Color.Transparent;
			this.pnlFill.Controls.Add(this.mFilmstrip);
			resources.ApplyResources(this.pnlFill, "pnlFill");
			this.pnlFill.Name = "pnlFill";
			// 
			// mFilmstrip
			// 
			resources.ApplyResources(this.mFilmstrip, "mFilmstrip");
			this.mFilmstrip.BackColor = Color.Transparent;
			this.mFilmstrip.FilmQueue = null;
			this.mFilmstrip.FirstThumbnailIndex = 0;
			this.mFilmstrip.HeightScale = SolmetorFilmstripScale.One;
			this.mFilmstrip.ImageIndex = 0;
			this.mFilmstrip.Name = "mFilmstrip";
			this.mFilmstrip.SelectedIndex = -1;
			this.mFilmstrip.ShowSummary = true;
			this.mFilmstrip.ShowThumbnailImage = true;
			this.mFilmstrip.StatusLevelStyle = default(Cognex.InSight.Controls.Filmstrip.SolmetorStatusLevelStyle);
			this.mFilmstrip.TabStop = false;
			// 
			// pnlFilter
			// 
			resources.ApplyResources(this.pnlFilter, "pnlFilter");
			this.pnlFilter.Name = "pnlFilter";
			// 
			// FilmstripControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.pnlFill);
			this.Controls.Add(this.pnlLeft);
			this.Controls.Add(this.pnlFilter);
			this.Controls.Add(this.pnlRight);
			this.Name = "FilmstripControl";
			this.VisibleChanged += new EventHandler(this.FilmstripControl_VisibleChanged);
			this.pnlFill.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
	#endregion // Filmstrip Control

}
