/*
 * Lets the user choose which locate tool's result an EasyBuilder tool follows as its fixture. Init
 * takes the system and the focus tool, keeps the first fixture returned as the "none" entry, and
 * fills the combo box with the fixtures whose tool is a locate tool. The toggle button turns
 * fixturing on or off, and the combo box picks the source. Each pick is written to the focus
 * tool's FixtureSourceCellRange and reported through InSightValueChanged. On each ResultsChanged,
 * the button and combo box are brought back in line with the tool's current range.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Explorer.Framework.Resources;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.EZBuilderView.Controls
{
	using Display = Cognex.InSight.Controls.Display;

	public class SolmetorLiteFixtureControl : UserControl
	{

		#region Attributes

		private readonly EasyBuilderToggleButton mFixtureToggleButton;
		private readonly StandardComboBox mFixturesComboBox;

		private Display.EZBuilder.EasyBuilderSystem mEasyBuilderSystem;
		private Display.EZBuilder.EasyBuilderTool mFocusTool;
		/// <summary>
		/// Holds only locate-tool fixtures. It stays null until Init gets past its early returns,
		/// and the Update helpers below use it without a null check.
		/// </summary>
		private Display.EZBuilder.FixtureItem[] mAvailableFixtures;
		/// <summary>
		/// First entry from GetAvailableFixtures. Its cell range is written to the tool when the
		/// combo selection is cleared.
		/// </summary>
		private Display.EZBuilder.FixtureItem mNoneFixture;
		/// <summary>
		/// The fixture most recently picked in the combo box, restored when the toggle is checked
		/// again.
		/// </summary>
		private Display.EZBuilder.FixtureItem mLastFixture;

		private IContainer components;
		private System.Windows.Forms.ToolTip mToolTip;
		private TableLayoutPanel tlpMain;

		#endregion

		#region public event

		/// <summary>
		/// Raised after a combo selection has been written to the focus tool.
		/// </summary>
		public event EventHandler InSightValueChanged;

		#endregion

		#region Constructor

		public SolmetorLiteFixtureControl()
		{
			InitializeComponent();

			mFixturesComboBox = new StandardComboBox();
			mFixturesComboBox.RootControl.TabIndex = 1;
			mFixturesComboBox.RootControl.Margin = new Padding(0);
			mFixturesComboBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			// Column 1 is the fixed 3-pixel gap set up in InitializeComponent, so the combo box
			// goes in the stretching column 2 and the button in column 0.
			tlpMain.Controls.Add(mFixturesComboBox.RootControl, 2, 0);

			mFixtureToggleButton = new StandardToggleButton();
			mFixtureToggleButton.RootControl.TabIndex = 0;
			mFixtureToggleButton.RootControl.Margin = new Padding(0);
			mFixtureToggleButton.RootControl.Height = mFixturesComboBox.RootControl.Height;
			// The width also comes from the combo height, which makes the button square and as
			// tall as the combo box.
			mFixtureToggleButton.RootControl.Width = mFixturesComboBox.RootControl.Height;
			mFixtureToggleButton.Image = Properties.Resources.LiteUIFixturePin;
			mFixtureToggleButton.ImageAlignment = ContentAlignment.MiddleCenter;
			tlpMain.Controls.Add(mFixtureToggleButton.RootControl, 0, 0);
		}
		#endregion

		#region Methods

		public void Init(Display.EZBuilder.EasyBuilderSystem easyBuilderSystem, Display.EZBuilder.EasyBuilderTool easyBuilderTool)
		{
			// A null system leaves the control untouched. A null tool returns after the system is
			// stored but before anything is subscribed.
			if (easyBuilderSystem == null)
			{
				return;
			}
			mEasyBuilderSystem = easyBuilderSystem;

			if (easyBuilderTool == null)
			{
				return;
			}
			mFocusTool = easyBuilderTool;

			var availableFixtures = mEasyBuilderSystem.GetAvailableFixtures(true, easyBuilderTool);

			// The first returned fixture is kept as the "none" choice. An empty list ends
			// initialisation here and leaves mAvailableFixtures null.
			mNoneFixture = availableFixtures.FirstOrDefault();
			if (mNoneFixture == null)
			{
				return;
			}

			mAvailableFixtures = availableFixtures
					.Where(f => f.Tool != null && f.Tool.Manager != null && f.Tool.Manager.IsLocateTool)
					.ToArray();

			// Both helpers set the UI from the tool's state before attaching their own change
			// handlers, so this first sync is not written back to the tool.
			InitToggleButton();
			InitComboBox();

			UpdateEnabledStatus();
			// Subscribed only after mFocusTool and mAvailableFixtures are set, because the
			// handler's helpers dereference both without null checks.
			mEasyBuilderSystem.ResultsChanged += mEasyBuilderSystem_ResultsChanged;

			mFixtureToggleButton.SetToolTip(mToolTip, FrameworkStrings.LiteUI_FollowTheLocationOfTheSelectedPatternSensor);
		}

		#endregion

		#region Event

		private void mEasyBuilderSystem_ResultsChanged(object sender, EventArgs e)
		{
			UpdateComboBoxSelectedItem();
			UpdateToggleButtonEnabledStatus();
			// IsChecked is refreshed before UpdateComboBoxEnabledStatus because the combo's
			// enabled state is derived from it.
			UpdateToggleButtonIsCheckedStatus();

			UpdateComboBoxEnabledStatus();
			UpdateEnabledStatus();
		}

		private void mFixturesComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A cleared selection means no fixture, so the tool gets the none entry's range.
			// mLastFixture is left as it is so that checking the toggle again can restore it.
			if (mFixturesComboBox.SelectedItem == null)
			{
				mFocusTool.FixtureSourceCellRange = mNoneFixture.CellRange;
			}
			else
			{
				var fixtureItem = mFixturesComboBox.SelectedItem as Display.EZBuilder.FixtureItem;
				if (fixtureItem != null)
				{
					mFocusTool.FixtureSourceCellRange = fixtureItem.CellRange;
					mLastFixture = fixtureItem;
				}
			}

			FireInSightValueChanged();
		}

		private void mFixtureToggleButton_CheckedChanged(object sender, EventArgs e)
		{
			// Checking restores the last chosen fixture, or the first item if none was chosen yet.
			// Unchecking disables the combo box and clears its selection, and the selection
			// handler maps a cleared selection to the none fixture.
			if (mFixtureToggleButton.IsChecked)
			{
				mFixturesComboBox.Enabled = true;

				if (mLastFixture == null)
				{
					mFixturesComboBox.SelectedItem = mFixturesComboBox.Items.Count == 0 ? null : mFixturesComboBox.Items[0];
				}
				else
				{
					mFixturesComboBox.SelectedItem = mLastFixture;
				}
			}
			else
			{
				mFixturesComboBox.Enabled = false;
				mFixturesComboBox.SelectedItem = null;
			}
		}

		#endregion

		#region Override


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Detaches the handlers that Init and its two helpers attached, then disposes the
			// designer components.
			if (disposing && mEasyBuilderSystem != null)
			{
				mEasyBuilderSystem.ResultsChanged -= mEasyBuilderSystem_ResultsChanged;
			}

			if (disposing && mFixtureToggleButton != null)
			{
				mFixtureToggleButton.CheckedChanged -= mFixtureToggleButton_CheckedChanged;
			}

			if (disposing && mFixturesComboBox != null)
			{
				mFixturesComboBox.SelectedIndexChanged -= mFixturesComboBox_SelectedIndexChanged;
			}

			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion Override

		#region Private Member

		private void InitToggleButton()
		{
			UpdateToggleButtonEnabledStatus();
			UpdateToggleButtonIsCheckedStatus();

			mFixtureToggleButton.CheckedChanged += mFixtureToggleButton_CheckedChanged;
		}

		private void InitComboBox()
		{
			mFixturesComboBox.AddRange(mAvailableFixtures);

			UpdateComboBoxEnabledStatus();
			UpdateComboBoxSelectedItem();

			mLastFixture = mFixturesComboBox.SelectedItem as Display.EZBuilder.FixtureItem;

			mFixturesComboBox.SelectedIndexChanged += mFixturesComboBox_SelectedIndexChanged;
		}

		private void UpdateEnabledStatus()
		{
			// The whole control is enabled only while the sensor is online, the focus tool is
			// enabled and its fixture input is not protected. Unlike the helpers below, this
			// method tolerates a null system or tool.
			var isSensorConnected = mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null && mEasyBuilderSystem.InSight.State == SolmetorInSightState.Online;
			var isFocusToolEnable = mFocusTool != null && mFocusTool.EnabledStatus;
			var isFocusToolFixtureInputProtected = mFocusTool != null && mFocusTool.FixtureInputProtected;

			Enabled = isSensorConnected && isFocusToolEnable && !isFocusToolFixtureInputProtected;
		}

		private void UpdateToggleButtonEnabledStatus()
		{
			// The button is enabled only when there is at least one locate fixture to choose from.
			var isEnable = mFocusTool.EnabledStatus && mAvailableFixtures.Any();
			if (mFixtureToggleButton.Enabled != isEnable)
			{
				mFixtureToggleButton.Enabled = isEnable;
			}
		}

		private void UpdateComboBoxEnabledStatus()
		{
			var isEnable = mFocusTool.EnabledStatus && mFixtureToggleButton.IsChecked;
			if (mFixturesComboBox.Enabled != isEnable)
			{
				mFixturesComboBox.Enabled = isEnable;
			}
		}

		private void UpdateToggleButtonIsCheckedStatus()
		{
			// The button is checked exactly when the tool's current source range equals the range
			// of one of the listed locate fixtures. Any other range leaves it unchecked.
			var isChecked = mAvailableFixtures.Select(f => f.CellRange).Contains(mFocusTool.FixtureSourceCellRange);
			if (mFixtureToggleButton.IsChecked != isChecked)
			{
				mFixtureToggleButton.IsChecked = isChecked;
			}
		}

		private void UpdateComboBoxSelectedItem()
		{
			// No match returns null, which clears the selection. The assignment is skipped when
			// the item is already selected.
			var fixtureItem = mAvailableFixtures.FirstOrDefault(f => f.CellRange.Equals(mFocusTool.FixtureSourceCellRange));
			if (mFixturesComboBox.SelectedItem != fixtureItem)
			{
				mFixturesComboBox.SelectedItem = fixtureItem;
			}
		}

		private void FireInSightValueChanged()
		{
			if (InSightValueChanged != null)
			{
				InSightValueChanged(this, EventArgs.Empty);
			}
		}

		#endregion Private Member

		#region Component Designer generated code

		private void InitializeComponent()
		{
			components = new Container();
			mToolTip = new System.Windows.Forms.ToolTip(components);
			tlpMain = new TableLayoutPanel();
			SuspendLayout();
			// 
			// tlpMain
			// 
			tlpMain.AutoSize = true;
			tlpMain.ColumnCount = 3;
			tlpMain.ColumnStyles.Add(new ColumnStyle());
			tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 3F));
			tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tlpMain.Dock = DockStyle.Fill;
			tlpMain.Location = new Point(0, 0);
			tlpMain.Margin = new Padding(0);
			tlpMain.Name = "tlpMain";
			tlpMain.RowCount = 1;
			tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tlpMain.Size = new Size(69, 24);
			tlpMain.TabIndex = 0;
			// 
			// SolmetorLiteFixtureControl
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			AutoSize = true;
			Controls.Add(tlpMain);
			Name = "SolmetorLiteFixtureControl";
			Size = new Size(69, 24);
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

	}
}
