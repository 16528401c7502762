using System.Windows.Forms;

namespace Cognex.VisionPro.Implementation.Internal
{
	partial class ColorMatchResultCtrl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private DataGridView grdColors;
		private CogSimpleColorEdit ctrlSimpleColorEdit1;
		private GroupBox gbBestMatch;
        private Panel panel1;
		private TextBox txtScore;
        private TextBox txtName;
        private Label lblScore;
        private Label lblName;
        private Label lblConfidence;
        private Label lblObservedColor;
        private TextBox txtConfidence;
        private ToolTip toolTip1;
        private DataGridViewTextBoxColumn resColName;
        private DataGridViewTextBoxColumn resColSpace;
        private DataGridViewTextBoxColumn resColColor;
        private DataGridViewTextBoxColumn resColScore;
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grdColors = new System.Windows.Forms.DataGridView();
            this.resColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.resColSpace = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.resColColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.resColScore = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbBestMatch = new System.Windows.Forms.GroupBox();
            this.txtScore = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblScore = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtConfidence = new System.Windows.Forms.TextBox();
            this.lblObservedColor = new System.Windows.Forms.Label();
            this.lblConfidence = new System.Windows.Forms.Label();
            this.ctrlSimpleColorEdit1 = new Cognex.VisionPro.CogSimpleColorEdit();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grdColors)).BeginInit();
            this.gbBestMatch.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdColors
            // 
            this.grdColors.AllowUserToAddRows = false;
            this.grdColors.AllowUserToDeleteRows = false;
            this.grdColors.AllowUserToResizeRows = false;
            this.grdColors.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdColors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdColors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.resColName,
            this.resColSpace,
            this.resColColor,
            this.resColScore});
            this.grdColors.Dock = System.Windows.Forms.DockStyle.Left;
            this.grdColors.GridColor = System.Drawing.SystemColors.WindowFrame;
            this.grdColors.Location = new System.Drawing.Point(0, 0);
            this.grdColors.Name = "grdColors";
            this.grdColors.ReadOnly = true;
            this.grdColors.RowHeadersVisible = false;
            this.grdColors.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdColors.Size = new System.Drawing.Size(298, 294);
            this.grdColors.TabIndex = 0;
            this.grdColors.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grdColors_CellFormatting);
            // 
            // resColName
            // 
            this.resColName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.resColName.HeaderText = "Name";
            this.resColName.Name = "resColName";
            this.resColName.ReadOnly = true;
            this.resColName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.resColName.ToolTipText = "The name of the reference color.";
            // 
            // resColSpace
            // 
            this.resColSpace.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.resColSpace.FillWeight = 70F;
            this.resColSpace.HeaderText = "Space";
            this.resColSpace.Name = "resColSpace";
            this.resColSpace.ReadOnly = true;
            this.resColSpace.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.resColSpace.ToolTipText = "The color space (RGB, HSI) of the reference color.";
            // 
            // resColColor
            // 
            this.resColColor.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.resColColor.FillWeight = 70F;
            this.resColColor.HeaderText = "Color";
            this.resColColor.Name = "resColColor";
            this.resColColor.ReadOnly = true;
            this.resColColor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.resColColor.ToolTipText = "A visual display of the reference color.";
            // 
            // resColScore
            // 
            this.resColScore.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.resColScore.HeaderText = "Score";
            this.resColScore.Name = "resColScore";
            this.resColScore.ReadOnly = true;
            this.resColScore.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.resColScore.ToolTipText = "The match score (between 0 and 1) of the reference color.  Higher scores denote b" +
                "etter matches.";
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
            this.gbBestMatch.TabIndex = 2;
            this.gbBestMatch.TabStop = false;
            this.gbBestMatch.Text = "Best Match";
            // 
            // txtScore
            // 
            this.txtScore.Location = new System.Drawing.Point(74, 48);
            this.txtScore.Name = "txtScore";
            this.txtScore.ReadOnly = true;
            this.txtScore.Size = new System.Drawing.Size(96, 20);
            this.txtScore.TabIndex = 3;
            this.toolTip1.SetToolTip(this.txtScore, "The highest match score of all the reference colors.");
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(74, 22);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(96, 20);
            this.txtName.TabIndex = 2;
            this.toolTip1.SetToolTip(this.txtName, "The name of the reference color with the highest match score.");
            // 
            // lblScore
            // 
            this.lblScore.AutoSize = true;
            this.lblScore.Location = new System.Drawing.Point(6, 51);
            this.lblScore.Name = "lblScore";
            this.lblScore.Size = new System.Drawing.Size(38, 13);
            this.lblScore.TabIndex = 1;
            this.lblScore.Text = "Score:";
            this.toolTip1.SetToolTip(this.lblScore, "The highest match score of all the reference colors.");
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 25);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            this.toolTip1.SetToolTip(this.lblName, "The name of the reference color with the highest match score.");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtConfidence);
            this.panel1.Controls.Add(this.lblObservedColor);
            this.panel1.Controls.Add(this.lblConfidence);
            this.panel1.Location = new System.Drawing.Point(300, 94);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(179, 77);
            this.panel1.TabIndex = 3;
            // 
            // txtConfidence
            // 
            this.txtConfidence.Location = new System.Drawing.Point(78, 13);
            this.txtConfidence.Name = "txtConfidence";
            this.txtConfidence.ReadOnly = true;
            this.txtConfidence.Size = new System.Drawing.Size(96, 20);
            this.txtConfidence.TabIndex = 2;
            this.toolTip1.SetToolTip(this.txtConfidence, "A measure of the separation between the highest score and the second-highest scor" +
                    "e.");
            // 
            // lblObservedColor
            // 
            this.lblObservedColor.AutoSize = true;
            this.lblObservedColor.Location = new System.Drawing.Point(2, 59);
            this.lblObservedColor.Name = "lblObservedColor";
            this.lblObservedColor.Size = new System.Drawing.Size(83, 13);
            this.lblObservedColor.TabIndex = 1;
            this.lblObservedColor.Text = "Observed Color:";
            this.toolTip1.SetToolTip(this.lblObservedColor, "The average color computed at runtime from the selected region of the input image" +
                    ".");
            // 
            // lblConfidence
            // 
            this.lblConfidence.AutoSize = true;
            this.lblConfidence.Location = new System.Drawing.Point(2, 16);
            this.lblConfidence.Name = "lblConfidence";
            this.lblConfidence.Size = new System.Drawing.Size(64, 13);
            this.lblConfidence.TabIndex = 0;
            this.lblConfidence.Text = "Confidence:";
            this.toolTip1.SetToolTip(this.lblConfidence, "A measure of the separation between the highest score and the second-highest scor" +
                    "e.");
            // 
            // ctrlSimpleColorEdit1
            // 
            this.ctrlSimpleColorEdit1.ColorSpaceIsReadOnly = false;
            this.ctrlSimpleColorEdit1.ElectricIndicators = false;
            this.ctrlSimpleColorEdit1.Location = new System.Drawing.Point(309, 94);
            this.ctrlSimpleColorEdit1.Name = "ctrlSimpleColorEdit1";
            this.ctrlSimpleColorEdit1.ReadOnly = true;
            this.ctrlSimpleColorEdit1.RecomputePlaneValuesWhenChangingColorSpace = false;
            this.ctrlSimpleColorEdit1.ShowToolTips = false;
            this.ctrlSimpleColorEdit1.Size = new System.Drawing.Size(170, 160);
            this.ctrlSimpleColorEdit1.TabIndex = 1;
            // 
            // ColorMatchResultCtrl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gbBestMatch);
            this.Controls.Add(this.ctrlSimpleColorEdit1);
            this.Controls.Add(this.grdColors);
            this.Name = "ColorMatchResultCtrl";
            this.Size = new System.Drawing.Size(482, 294);
            ((System.ComponentModel.ISupportInitialize)(this.grdColors)).EndInit();
            this.gbBestMatch.ResumeLayout(false);
            this.gbBestMatch.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion Component Designer generated code
	}
}
