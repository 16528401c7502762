/*
 * Shows a color-match result set as a grid with one row per reference color and its score, plus a
 * best-match summary, a confidence score and the run color passed to an embedded color results
 * control. Assigning Subject rebuilds everything through UpdateControl, which adds grid rows in
 * result order. The CellFormatting handler then reads mResults by the same row index to paint the
 * color swatch column. Tooltips start off, and ShowToolTips switches the label tooltips, the grid
 * cell tooltips and the embedded control together.
 */
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.VisionPro.Controls;
using Cognex.VisionPro;
using Cognex.VisionPro.ColorMatch;

namespace Cognex.VisionPro.Implementation.Internal
{
	/// <summary>
	/// User control to display the results returned by the ColorMatchTool.
	/// </summary>
	[ToolboxItem(true)]
	public class ColorMatchResultCtrlV2 : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Constructor of the ColorMatchResultCtrlV2 class.
		/// </summary>
		public ColorMatchResultCtrlV2()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Tooltips start inactive so ShowToolTips defaults to false, matching the designer
			// setting of the embedded results control.
			mToolTips.Active = false;
			
			dgvResults.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			
			// Alignment is set on each column's cell template before any rows exist, so every row
			// that UpdateControl adds later takes the centered style.
			dgvResults.Columns[0].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dgvResults.Columns[1].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dgvResults.Columns[2].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dgvResults.Columns[3].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

			// Runs after InitializeComponent because it writes into the labels, tooltip and
			// columns created there.
			LocalizeGUI();
		}
		#region Subject

		private CogColorMatchResultSet mResults = null;

		/// <summary>
		/// The CogColorMatchTool result set to view.
		/// </summary>
		public CogColorMatchResultSet Subject
		{
			get {return mResults;}
			set
			{
				// Assigning the same reference again skips the rebuild; any changed set, including
				// null, triggers UpdateControl.
				if (value == mResults)
					return;

				mResults = value;
				UpdateControl();
			}
		}
		#endregion

		/// <summary>
		/// Show tool tips for this control?
		/// </summary>
		public bool ShowToolTips
		{
			get {return mToolTips.Active;}
			set
			{
				if (value == mToolTips.Active) 
					return;
	
				mToolTips.Active = value;
				// The grid and the embedded control each keep their own tooltip switch, so all
				// three are set here to stay in step.
				this.cogSimpleColorResultsV21.ShowToolTips = value;
				this.dgvResults.ShowCellToolTips = value;
			}
		}

		/// <summary>
		/// Use to color the "Color" column.
		/// </summary>
		/// <param name="sender">Sender of this event.</param>
		/// <param name="e">Event arguments</param>
		private void dgvResults_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// Column 2 is the color column. Its cell text is a single space, and the whole cell is
			// painted in the reference color of the result at the same row index.
			if (e.ColumnIndex == 2)
			{
				e.CellStyle.BackColor = mResults[e.RowIndex].Color.SystemColorValue;
				// Foreground and selection colors match the background so the placeholder text
				// stays hidden and selecting the row does not cover the swatch.
				e.CellStyle.ForeColor = e.CellStyle.BackColor;
				e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
				e.CellStyle.SelectionForeColor = e.CellStyle.BackColor;
			}
		}

		/// <summary>
		/// Clears any selected rows in the datagridview.
		/// </summary>
		private void ClearSelection()
		{
			for (int i = 0; i < dgvResults.SelectedRows.Count; ++i)
				dgvResults.SelectedRows[i].Selected = false;
		}

		/// <summary>
		/// Updates the entire control with new data.
		/// </summary>
		private void UpdateControl()
		{
			// Starting at 0 with a strict greater-than keeps the first of tied scores. With scores
			// 0.4, 0.9, 0.9 the best row is 1, and if every score is 0, row 0 is chosen.
			double bestScore = 0;
			int bestRow = 0;

			// Old rows are removed before either branch runs, so a null subject leaves an empty
			// grid.
			dgvResults.Rows.Clear();
			if (mResults != null)
			{
				txtName.Text = mResults.ResultOfBestMatch.Color.Name;
				// "g3" keeps three significant digits, so 0.87654 shows as "0.877".
				txtScore.Text = mResults.ResultOfBestMatch.MatchScore.ToString("g3");
				txtConfidence.Text = mResults.ConfidenceScore.ToString("g3");
				cogSimpleColorResultsV21.Subject = mResults.RunColor;
				for (int i = 0; i < mResults.Count; ++i)
				{
					double score = mResults[i].MatchScore;
					if (score > bestScore)
					{
						bestScore = score;
						bestRow = i;
					}
					CogSimpleColorItem refColor = mResults[i].Color;
					dgvResults.Rows.Add(new object[] {refColor.Name,
														  refColor.ColorSpace.ToString(),
														  " ",
														  score.ToString("g3")});
				}

				// Earlier selections are cleared so that only the best-scoring row ends up
				// highlighted.
				ClearSelection();
				dgvResults.Rows[bestRow].Selected = true;
			}
			else
			{
				txtName.Text = "";
				txtScore.Text = "";
				txtConfidence.Text = "";
				cogSimpleColorResultsV21.Subject = null;
			}
		}
		
		/// <summary>
		/// Converts all visible strings to the users current language.
		/// </summary>
		private void LocalizeGUI()
		{
			gbBestMatch.Text     = GetLocalText("RkBestMatch");
			lblScore.Text        = GetLocalText("RklblScore");
			mToolTips.SetToolTip(lblScore, GetLocalText("RklblScoreToolTip"));
			mToolTips.SetToolTip(txtScore, GetLocalText("RkScoreToolTip"));
			lblName.Text         = GetLocalText("RklblName");
			mToolTips.SetToolTip(lblName, GetLocalText("RklblNameToolTip"));
			mToolTips.SetToolTip(txtName, GetLocalText("RkNameToolTip"));
			lblConfidence.Text   = GetLocalText("RkConfidence");
			mToolTips.SetToolTip(lblConfidence, GetLocalText("RkConfidencelblToolTip"));
			mToolTips.SetToolTip(txtConfidence, GetLocalText("RkConfidenceToolTip"));

			resColName.HeaderText = GetLocalText("RkNameHeader");
			resColName.ToolTipText = GetLocalText("RkNameToolTipText");
			resColSpace.HeaderText = GetLocalText("RkSpaceHeader");
			resColSpace.ToolTipText = GetLocalText("RkSpaceToolTipText");
			resColColor.HeaderText = GetLocalText("RkColorHeader");
			resColColor.ToolTipText = GetLocalText("RkColorToolTipText");
			resColScore.HeaderText = GetLocalText("RkColScoreHeader");
			resColScore.ToolTipText = GetLocalText("RkColScoreToolTip");
		}

		/// <summary>
		/// Returns a local version of the string "sKeyString"
		/// The local strings are looked up by key through
		/// CogColorMatchControlsResourceKeys.
		/// </summary>
		/// <param name="sKeyString">The key for the local string.</param>
		/// <returns>Local version of the string.</returns>
		private string GetLocalText(string sKeyString)
		{
			// Keys are resolved against the resource-keys type of the color-match controls, so
			// each key passed in must exist there.
			return CogLocalizer.GetString(typeof(Cognex.VisionPro.ColorMatch.Implementation.Resources.CogColorMatchControlsResourceKeys), sKeyString);
		}

		#region Component Designer generated code
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox txtConfidence;
		private System.Windows.Forms.Label lblConfidence;
		private System.Windows.Forms.GroupBox gbBestMatch;
		private System.Windows.Forms.TextBox txtScore;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblScore;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.DataGridView dgvResults;
		private System.Windows.Forms.ToolTip mToolTips;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private Cognex.VisionPro.CogSimpleColorResultsV2 cogSimpleColorResultsV21;
		private System.Windows.Forms.DataGridViewTextBoxColumn resColName;
		private System.Windows.Forms.DataGridViewTextBoxColumn resColSpace;
		private System.Windows.Forms.DataGridViewTextBoxColumn resColColor;
		private System.Windows.Forms.DataGridViewTextBoxColumn resColScore;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components owns the tooltip component created in InitializeComponent, so
				// disposing it releases that as well.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.txtConfidence = new System.Windows.Forms.TextBox();
			this.lblConfidence = new System.Windows.Forms.Label();
			this.gbBestMatch = new System.Windows.Forms.GroupBox();
			this.txtScore = new System.Windows.Forms.TextBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblScore = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.dgvResults = new System.Windows.Forms.DataGridView();
			this.resColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.resColSpace = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.resColColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.resColScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.mToolTips = new System.Windows.Forms.ToolTip(this.components);
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cogSimpleColorResultsV21 = new Cognex.VisionPro.CogSimpleColorResultsV2();
			this.gbBestMatch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvResults)).BeginInit();
			this.SuspendLayout();
			// 
			// txtConfidence
			// 
			this.txtConfidence.Location = new System.Drawing.Point(377, 103);
			this.txtConfidence.Name = "txtConfidence";
			this.txtConfidence.ReadOnly = true;
			this.txtConfidence.Size = new System.Drawing.Size(96, 20);
			this.txtConfidence.TabIndex = 2;
			// 
			// lblConfidence
			// 
			this.lblConfidence.AutoSize = true;
			this.lblConfidence.Location = new System.Drawing.Point(302, 106);
			this.lblConfidence.Name = "lblConfidence";
			this.lblConfidence.Size = new System.Drawing.Size(0x47, 13);
			this.lblConfidence.TabIndex = 0;
			this.lblConfidence.Text = "~Confidence:";
			// 
			// gbBestMatch
			// 
			this.gbBestMatch.Controls.Add(this.txtScore);
			this.gbBestMatch.Controls.Add(this.txtName);
			this.gbBestMatch.Controls.Add(this.lblScore);
			this.gbBestMatch.Controls.Add(this.lblName);
			this.gbBestMatch.Location = new System.Drawing.Point(303, 12);
			this.gbBestMatch.Name = "gbBestMatch";
			this.gbBestMatch.Size = new System.Drawing.Size(176, 76);
			this.gbBestMatch.TabIndex = 6;
			this.gbBestMatch.TabStop = false;
			this.gbBestMatch.Text = "~Best Match";
			// 
			// txtScore
			// 
			this.txtScore.Location = new System.Drawing.Point(74, 48);
			this.txtScore.Name = "txtScore";
			this.txtScore.ReadOnly = true;
			this.txtScore.Size = new System.Drawing.Size(96, 20);
			this.txtScore.TabIndex = 3;
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(74, 22);
			this.txtName.Name = "txtName";
			this.txtName.ReadOnly = true;
			this.txtName.Size = new System.Drawing.Size(96, 20);
			this.txtName.TabIndex = 2;
			// 
			// lblScore
			// 
			this.lblScore.AutoSize = true;
			this.lblScore.Location = new System.Drawing.Point(6, 51);
			this.lblScore.Name = "lblScore";
			this.lblScore.Size = new System.Drawing.Size(0x2d, 13);
			this.lblScore.TabIndex = 1;
			this.lblScore.Text = "~Score:";
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(6, 25);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(0x2d, 13);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "~Name:";
			// 
			// dgvResults
			// 
			this.dgvResults.AllowUserToAddRows = false;
			this.dgvResults.AllowUserToDeleteRows = false;
			this.dgvResults.AllowUserToResizeRows = false;
			this.dgvResults.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgvResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.resColName,
            this.resColSpace,
            this.resColColor,
            this.resColScore});
			this.dgvResults.Dock = System.Windows.Forms.DockStyle.Left;
			this.dgvResults.GridColor = System.Drawing.SystemColors.WindowFrame;
			this.dgvResults.Location = new System.Drawing.Point(0, 0);
			this.dgvResults.Name = "dgvResults";
			this.dgvResults.ReadOnly = true;
			this.dgvResults.RowHeadersVisible = false;
			this.dgvResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvResults.Size = new System.Drawing.Size(298, 294);
			this.dgvResults.TabIndex = 4;
			this.dgvResults.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvResults_CellFormatting);
			// 
			// resColName
			// 
			this.resColName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.resColName.HeaderText = "~Name";
			this.resColName.Name = "resColName";
			this.resColName.ReadOnly = true;
			this.resColName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.resColName.ToolTipText = "The name of the reference color.";
			// 
			// resColSpace
			// 
			this.resColSpace.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.resColSpace.FillWeight = 70F;
			this.resColSpace.HeaderText = "~Space";
			this.resColSpace.Name = "resColSpace";
			this.resColSpace.ReadOnly = true;
			this.resColSpace.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.resColSpace.ToolTipText = "The color space (RGB, HSI) of the reference color.";
			// 
			// resColColor
			// 
			this.resColColor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.resColColor.FillWeight = 70F;
			this.resColColor.HeaderText = "~Color";
			this.resColColor.Name = "resColColor";
			this.resColColor.ReadOnly = true;
			this.resColColor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.resColColor.ToolTipText = "A visual display of the reference color.";
			// 
			// resColScore
			// 
			this.resColScore.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.resColScore.HeaderText = "~Score";
			this.resColScore.Name = "resColScore";
			this.resColScore.ReadOnly = true;
			this.resColScore.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.resColScore.ToolTipText = "The match score (between 0 and 1) of the reference color.  Higher scores denote b" +
				"etter matches.";
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewTextBoxColumn1.HeaderText = "Name";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn1.ToolTipText = "The name of the reference color.";
			// 
			// dataGridViewTextBoxColumn2
			// 
			this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewTextBoxColumn2.FillWeight = 70F;
			this.dataGridViewTextBoxColumn2.HeaderText = "Space";
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.ReadOnly = true;
			this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn2.ToolTipText = "The color space (RGB, HSI) of the reference color.";
			// 
			// dataGridViewTextBoxColumn3
			// 
			this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewTextBoxColumn3.FillWeight = 70F;
			this.dataGridViewTextBoxColumn3.HeaderText = "Color";
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			this.dataGridViewTextBoxColumn3.ReadOnly = true;
			this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn3.ToolTipText = "A visual display of the reference color.";
			// 
			// dataGridViewTextBoxColumn4
			// 
			this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.dataGridViewTextBoxColumn4.HeaderText = "Score";
			this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			this.dataGridViewTextBoxColumn4.ReadOnly = true;
			this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.dataGridViewTextBoxColumn4.ToolTipText = "The match score (between 0 and 1) of the reference color.  Higher scores denote b" +
				"etter matches.";
			// 
			// cogSimpleColorResultsV21
			// 
			this.cogSimpleColorResultsV21.Location = new System.Drawing.Point(305, 146);
			this.cogSimpleColorResultsV21.Name = "cogSimpleColorResultsV21";
			this.cogSimpleColorResultsV21.ShowToolTips = false;
			this.cogSimpleColorResultsV21.Size = new System.Drawing.Size(170, 108);
			this.cogSimpleColorResultsV21.TabIndex = 7;
			// 
			// ColorMatchResultCtrlV2
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.cogSimpleColorResultsV21);
			this.Controls.Add(this.lblConfidence);
			this.Controls.Add(this.txtConfidence);
			this.Controls.Add(this.gbBestMatch);
			this.Controls.Add(this.dgvResults);
			this.Name = "ColorMatchResultCtrlV2";
			this.Size = new System.Drawing.Size(482, 294);
			this.gbBestMatch.ResumeLayout(false);
			this.gbBestMatch.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvResults)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
