using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.Explorer.Framework.Resources;
using Cognex.InSight.EZBuilderView.Properties;

namespace Cognex.InSight.EZBuilderView.Controls
{
	/// <summary>
	/// Toggle button control to display the Show Details option state.
	/// </summary>
	public partial class SolmetorLiteShowDetailsControl : SolmetorEditControlBase
	{
		/// <summary>
		/// The toggle button fills this control; its checked state mirrors the InSight check box
		/// cell at CellLocation.
		/// </summary>
		private readonly StandardToggleButton mBtnValue;
		private readonly Image mImgEnabled;
		private readonly Image mImgDisabled;
		/// <summary>
		/// Cleared while UpdateValue copies the cell state into the button, so that the resulting
		/// CheckedChanged does not write the same value back to the cell.
		/// </summary>
		private bool mUpdateInSight = true;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public SolmetorLiteShowDetailsControl()
		{
			InitializeComponent();

			mImgEnabled = Properties.Resources.LiteUIShowDetailsEnabled;
			mImgDisabled = Properties.Resources.LiteUIShowDetailsDisabled;

			mBtnValue = new StandardToggleButton
			{
				ImageAlignment = ContentAlignment.MiddleCenter,
				Dock = DockStyle.Fill
			};
			mBtnValue.CheckedChanged += mBtnValue_CheckedChanged;
			mBtnValue.AddToParent(this);

			UpdateImage();
		}

		/// <summary>
		/// Updates the images of this control.
		/// </summary>
		private void UpdateImage()
		{
			mBtnValue.Image = mBtnValue.IsChecked ? mImgEnabled : mImgDisabled;
		}

		/// <summary>
		/// Called when the show detail toggle button control's state has changed.
		/// </summary>
		/// <param name="sender">The calling object.</param>
		/// <param name="e">The event arguments.</param>
		private void mBtnValue_CheckedChanged(object sender, EventArgs e)
		{
			UpdateImage();
			if (mUpdateInSight)
			{
				UpdateInSight();
			}
		}

		#region SolmetorEditControlBase

		/// <summary>Pulls value from the InSight cell.</summary>
		protected override void UpdateValue()
		{
			var cell = GetCell<SolmetorCellCheckBox>();
			var comment = string.Empty;
			// Suppress the write-back for the assignments below; it is restored before the tooltip
			// is set.
			mUpdateInSight = false;
			if (cell != null)
			{
				mBtnValue.IsChecked = cell.Checked;
				comment = GetComment(cell);
			}
			else
			{
				// With no check box cell the button shows unchecked and the tooltip falls back to
				// the default text.
				mBtnValue.IsChecked = false;
			}
			mUpdateInSight = true;

			// An empty or missing cell comment shows the standard Show Details text instead.
			mBtnValue.SetToolTip(toolTip, string.IsNullOrEmpty(comment) ? FrameworkStrings.LiteUI_ShowDetails : comment);
			UpdateImage();
		}

		/// <summary>Pushes value to InSight cell.</summary>
		protected override void UpdateInSight()
		{
			if (InSight != null && InSight.State != SolmetorInSightState.Disconnected)
			{
				if (CellLocation.IsValid)
				{
					SolmetorCell cell = InSight.Results.Cells[CellLocation];
					// Writes only to a check box cell; other cell types are left untouched, but
					// the base UpdateInSight still runs.
					if (cell != null && (cell is SolmetorCellCheckBox) == true)
					{
						try
						{
							InSight.SetCheckBox(CellLocation, mBtnValue.IsChecked);
						}
						catch (SolmetorNetworkException)
						{
							// A network failure disables the control rather than propagating, so
							// the user cannot keep toggling a value that is not being stored,
							// until its enabled state is next updated.
							this.Enabled = false;
						}
					}
				}
			}

			base.UpdateInSight();
		}
		#endregion //SolmetorEditControlBase

		#region Cleanup

		/// <summary> 
		/// Clean up any resources being used by this control.
		/// </summary>
		protected override void Dispose(Boolean disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion //Cleanup
	}
}
