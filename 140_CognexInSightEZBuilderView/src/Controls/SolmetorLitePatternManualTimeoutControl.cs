namespace Cognex.InSight.EZBuilderView.Controls
{
	using System;
	using System.ComponentModel;

	using System.Windows.Forms;
	using Cognex.InSight.Cell;
	using Cognex.Telvaren.Diagnostics;
	using Cognex.Explorer.Framework.Resources;

	/// <summary>
	/// Summary description for LiteUIStandardButton.
	/// </summary>
	public class SolmetorLitePatternManualTimeoutControl : SolmetorEditControlBase
	{
		private readonly StandardToggleButton mBtnValue;

		public SolmetorLitePatternManualTimeoutControl()
		{
			InitializeComponent();

			this.mBtnValue = new StandardToggleButton()
			{
				Dock = System.Windows.Forms.DockStyle.Fill,
				Image = Properties.Resources.LiteUITimeout,
			};
			
			this.mBtnValue.AddToParent(this);
			this.mBtnValue.CheckedChanged += mBtnValue_CheckedChanged;
		}

		#region Event Handling
		void mBtnValue_CheckedChanged(object sender, EventArgs e)
		{
			UpdateInSight();
		}

		#endregion
		#region Member Functions
		// Called whenever the SOLMETORInsight Results Object changes
		// causing the SOLMETORControl to repopulate itself
		/// <summary>
		/// Updates the value.
		/// </summary>
		protected override void UpdateValue()
		{
			SolmetorCellCheckBox checkBoxCell = this.GetCell<SolmetorCellCheckBox>();

			if (checkBoxCell != null)
			{
				// The handler is detached while the button is synced to the cell, so the
				// programmatic change does not echo back as a write.
				if (checkBoxCell.Checked != this.mBtnValue.IsChecked)
				{
					this.mBtnValue.CheckedChanged -= mBtnValue_CheckedChanged;
					this.mBtnValue.IsChecked = checkBoxCell.Checked;
					this.mBtnValue.CheckedChanged += mBtnValue_CheckedChanged;
				}
			}
			else
			{
				// With no checkbox cell the button is forced off. It still ends up with the
				// handler attached.
				this.mBtnValue.CheckedChanged -= mBtnValue_CheckedChanged;
				this.mBtnValue.IsChecked = false;
				this.mBtnValue.CheckedChanged += mBtnValue_CheckedChanged;
			}

			this.mBtnValue.SetToolTip(this.toolTip, FrameworkStrings.UseManualTimeout);

		}

		/// <summary>
		/// Updates the SolmetorInSight from the static control
		/// </summary>
		protected override void UpdateInSight()
		{
			SolmetorCellCheckBox checkBoxCell = null;

			// Check that the MivaNixSensorInterface is in a valid state and the results are valid
			if (this.InSight is not null && this.InSight.State is not SolmetorInSightState.Offline && this.InSight.Results is not null)
			{
				checkBoxCell = this.CheckSolmetorCell<SolmetorCellCheckBox>(this.CellLocation);
			}

			// update the insight with the new value
			if (checkBoxCell is not null && checkBoxCell.Checked != this.mBtnValue.IsChecked)
			{
				try
				{
					this.InSight.SetCheckBox(checkBoxCell.Location, this.mBtnValue.IsChecked);
				}
				catch (SolmetorNetworkException)
				{
					// A network failure disables the control, until its enabled state is next
					// updated, rather than throwing.
					this.Enabled = false;
				}
			}

			base.UpdateInSight();
		}

		
		/// <summary>
		/// Returns null when the location is invalid or the cell is of another type. Requires
		/// InSight.Results to be non-null.
		/// </summary>
		private T CheckSolmetorCell<T>(SolmetorCellLocation cellLocation) where T : SolmetorCell
		{
			T solmetorCell = default(T);

			if (cellLocation.IsValid)
			{
				SolmetorCell baseCell = this.InSight.Results.Cells[cellLocation];
				if (baseCell is T)
				{
					solmetorCell = (T)baseCell;
				}
			}

			return solmetorCell;
		}

		#endregion

		#region Designer generated
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed;
		///                          Otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);

			this.SuspendLayout();
			//
			// SolmetorLitePatternManualTimeoutControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "SolmetorLitePatternManualTimeoutControl";
			this.Size = new System.Drawing.Size(24, 24);

			this.ResumeLayout(false);
		}
		#endregion
	}
}
