/*
 * A read-only WinForms panel that shows one OCRMax line result. The top strip holds the status,
 * the result string and the character count. Below a horizontal splitter are a grid with one row
 * per character position and a text box of segmenter diagnostics. The constructor builds the
 * controls, localizes the labels and defines the grid columns before the subject is assigned. Each
 * time the subject is initialized, RefreshControls clears and refills every display from it.
 * Selecting grid rows by ID is exposed through ICogIDSelector, which forwards to an adapter over
 * the grid.
 */
#define LOCALIZED
#undef DEBUG
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.OCRMax.Controls.Resources;
using Cognex.VisionPro.Controls;

using Cognex.VisionPro.Implementation.Internal;


namespace Cognex.VisionPro.OCRMax.Implementation.Internal
{
[ToolboxItem(false)]
public class CogOCRMaxResultEditV2 : CogEditControlBaseV2, ICogIDSelector
{
    /// <summary>
    /// Adapter over grdResults, created in SetupControls; the ICogIDSelector members forward to it,
    /// so they only work once construction has finished.
    /// </summary>
    ICogIDSelector mIDSelector;

    CogResultsGridFacade mGrdResultsFacade;


#region Windows Form Designer generated code
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label lblStatus;
    private System.Windows.Forms.Label lblNumChars;
    private System.Windows.Forms.Label lblResultString;
    private System.Windows.Forms.TextBox txtResultString;
    private System.Windows.Forms.DataGridView grdResults;
    private System.Windows.Forms.SplitContainer splResultsStats;
    private System.Windows.Forms.TextBox txtLineStats;
#endregion


public CogOCRMaxResultEditV2() : this(false, false)
{
}


/// <summary>
/// Order matters: InitializeComponent creates the labels and grid that LocalizeStrings and
/// SetupControls use. subjectInUse is not passed to the base; it is assigned only after all
/// controls exist.
/// </summary>
public CogOCRMaxResultEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
{
    this.InitializeComponent();

    this.LocalizeStrings();
    this.SetupControls();

    this.SubjectInUse = subjectInUse;
}


protected override void InitializeFromSubject()
{
    base.InitializeFromSubject();

    this.RefreshControls();
}

static string LocalizeString(string key)
{
    return CogLocalizer.GetString(typeof(Cognex.VisionPro.OCRMax.Controls.Resources.CogResourceKeys), key);
}
void LocalizeStrings()
{
    this.lblResultString.Text = LocalizeString("RkResultString");
    this.lblStatus.Text = "";
    this.mToolTips.SetToolTip(this.lblStatus, LocalizeString("RkAcceptedTip"));
}


[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public Cognex.VisionPro.OCRMax.CogOCRMaxLineResult Subject
{
    get
    {
        return (Cognex.VisionPro.OCRMax.CogOCRMaxLineResult) this.GetSubject();
    }
    set
    {
        // Assigning the current subject again does nothing.
        if(value != this.Subject)
            this.SetSubject(value);
    }
}


void SetupControls()
{
    // Column order here fixes the cell indices 0 to 6 that RefreshControls fills, with the ID
    // column at index 0.
    this.mIDSelector = new CogDataGridViewToIDSelectorAdapter(this.grdResults);
    this.mGrdResultsFacade = new CogResultsGridFacade(this.grdResults, false);
    this.mGrdResultsFacade.AddIDColumn(LocalizeString("RkID"));
    this.mGrdResultsFacade.AddColumn(LocalizeString("RkChar"));
    this.mGrdResultsFacade.AddColumn(LocalizeString("RkStatus"));
    this.mGrdResultsFacade.AddColumn(LocalizeString("RkScore"));
    this.mGrdResultsFacade.AddColumn(LocalizeString("RkConfidence"));
    this.mGrdResultsFacade.AddColumn(LocalizeString("RkConfusionChar"));
    this.mGrdResultsFacade.AddColumn(LocalizeString("RkConfusionExplanation"));
}


void RefreshControls()
{
    // Rows are cleared first, so a null subject or a line with no positions leaves an empty grid.
    this.grdResults.Rows.Clear();

    if(this.Subject == null) 
    {
        this.lblStatus.Text = "";
        this.txtResultString.Text = "";
        this.lblNumChars.Text = "";

        this.txtLineStats.Text = "";
        return;
    }

    this.lblStatus.Text = "Status: " + this.Subject.Status.ToString();
    this.txtResultString.Text = this.Subject.ResultString;
    if(this.Subject.Count == 0)
        this.lblNumChars.Text = string.Format(LocalizeString("RkCharacters"), 0);
    else
        this.lblNumChars.Text = string.Format(LocalizeString("RkCharacters"), this.Subject.Count);

    // populate the results grid
    if(this.Subject.Count > 0)
	{
        // Row i holds position i, and the width comes from the grid's column count. For example, 4
        // positions and 7 columns give a 4 by 7 array; a column added without a matching cell
        // below stays null.
        object[,] cells = new object[this.Subject.Count, this.grdResults.Columns.Count];

        CogOCRMaxPositionResult pos = null;
		for(int i = 0; i < this.Subject.Count; ++i)
		{
			pos = this.Subject[i];
			cells[i, 0] = pos.ID;
			// Characters are rendered with the line's UnknownCharacterMarker, and the confusion
			// character in column 5 uses the same marker.
			cells[i, 1] = pos.GetString(this.Subject.UnknownCharacterMarker);
			cells[i, 2] = pos.Status.ToString();
			// Scores show three decimals, so 0.8 becomes "0.800".
			cells[i, 3] = pos.Score.ToString("0.000");
			cells[i, 4] = pos.ConfidenceScore.ToString("0.000");
			cells[i, 5] = pos.ConfusionCharacter.GetString(this.Subject.UnknownCharacterMarker);
			cells[i, 6] = pos.ConfusionExplanation.ToString();
		}

        this.mGrdResultsFacade.PopulateGrid(cells);
	}

    CogOCRMaxSegmenterLineResult lineResult = this.Subject.GetSegmenterLineResult();
    // With no segmenter line result or no diagnostics, the stats box is blanked.
    if(lineResult == null || lineResult.Diagnostics == null)
    {
        this.txtLineStats.Text = "";
        return;
    }

    this.txtLineStats.Text = "SegmenterDiagnostics:" + Environment.NewLine + lineResult.Diagnostics.ToString();
}

#region ICogIDSelector Members

/// <summary>
/// Reads and writes pass straight to the grid adapter, so the selected ID is always the grid's.
/// </summary>
int ICogIDSelector.SelectedID
{
    get 
    {
        return this.mIDSelector.SelectedID;
    }
    set 
    {
        this.mIDSelector.SelectedID = value;
    }
}

event EventHandler ICogIDSelector.SelectedIDChanged
{
    add 
    {
        this.mIDSelector.SelectedIDChanged += value;
    }
    remove 
    {
        this.mIDSelector.SelectedIDChanged -= value;
    }
}

#endregion


#region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only when disposing is true; base disposal runs in
            // both cases.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblNumChars = new System.Windows.Forms.Label();
            this.lblResultString = new System.Windows.Forms.Label();
            this.txtResultString = new System.Windows.Forms.TextBox();
            this.grdResults = new System.Windows.Forms.DataGridView();
            this.splResultsStats = new System.Windows.Forms.SplitContainer();
            this.txtLineStats = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splResultsStats)).BeginInit();
            this.splResultsStats.Panel1.SuspendLayout();
            this.splResultsStats.Panel2.SuspendLayout();
            this.splResultsStats.SuspendLayout();
            this.SuspendLayout();
            // 
            // mToolTips
            // 
            this.mToolTips.AutoPopDelay = 30000;
            this.mToolTips.InitialDelay = 500;
            this.mToolTips.ReshowDelay = 100;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblStatus);
            this.panel1.Controls.Add(this.lblNumChars);
            this.panel1.Controls.Add(this.lblResultString);
            this.panel1.Controls.Add(this.txtResultString);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(476, 68);
            this.panel1.TabIndex = 1;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(3, 7);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(47, 13);
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "~Status:";
            // 
            // lblNumChars
            // 
            this.lblNumChars.AutoSize = true;
            this.lblNumChars.Location = new System.Drawing.Point(407, 26);
            this.lblNumChars.Name = "lblNumChars";
            this.lblNumChars.Size = new System.Drawing.Size(66, 13);
            this.lblNumChars.TabIndex = 3;
            this.lblNumChars.Text = "0 characters";
            // 
            // lblResultString
            // 
            this.lblResultString.AutoSize = true;
            this.lblResultString.Location = new System.Drawing.Point(3, 26);
            this.lblResultString.Name = "lblResultString";
            this.lblResultString.Size = new System.Drawing.Size(74, 13);
            this.lblResultString.TabIndex = 2;
            this.lblResultString.Text = "~ResultString:";
            // 
            // txtResultString
            // 
            this.txtResultString.Location = new System.Drawing.Point(3, 42);
            this.txtResultString.Name = "txtResultString";
            this.txtResultString.ReadOnly = true;
            this.txtResultString.Size = new System.Drawing.Size(470, 20);
            this.txtResultString.TabIndex = 1;
            // 
            // grdResults
            // 
            this.grdResults.AllowUserToAddRows = false;
            this.grdResults.AllowUserToDeleteRows = false;
            this.grdResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdResults.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.grdResults.Location = new System.Drawing.Point(0, 68);
            this.grdResults.Name = "grdResults";
            this.grdResults.ReadOnly = true;
            this.grdResults.RowHeadersVisible = false;
            this.grdResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdResults.ShowCellErrors = false;
            this.grdResults.ShowCellToolTips = false;
            this.grdResults.ShowEditingIcon = false;
            this.grdResults.ShowRowErrors = false;
            this.grdResults.Size = new System.Drawing.Size(473, 135);
            this.grdResults.TabIndex = 2;
            // 
            // splResultsStats
            // 
            this.splResultsStats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splResultsStats.Location = new System.Drawing.Point(0, 0);
            this.splResultsStats.Name = "splResultsStats";
            this.splResultsStats.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splResultsStats.Panel1
            // 
            this.splResultsStats.Panel1.Controls.Add(this.grdResults);
            // 
            // splResultsStats.Panel2
            // 
            this.splResultsStats.Panel2.AutoScroll = true;
            this.splResultsStats.Panel2.Controls.Add(this.txtLineStats);
            this.splResultsStats.Panel2.Cursor = System.Windows.Forms.Cursors.Default;
            this.splResultsStats.Size = new System.Drawing.Size(476, 282);
            this.splResultsStats.SplitterDistance = 206;
            this.splResultsStats.TabIndex = 3;
            // 
            // txtLineStats
            // 
            this.txtLineStats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLineStats.Location = new System.Drawing.Point(0, 0);
            this.txtLineStats.Multiline = true;
            this.txtLineStats.Name = "txtLineStats";
            this.txtLineStats.ReadOnly = true;
            this.txtLineStats.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLineStats.Size = new System.Drawing.Size(476, 72);
            this.txtLineStats.TabIndex = 0;
            // 
            // CogOCRMaxResultEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splResultsStats);
            this.Name = "CogOCRMaxResultEditV2";
            this.Size = new System.Drawing.Size(476, 282);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdResults)).EndInit();
            this.splResultsStats.Panel1.ResumeLayout(false);
            this.splResultsStats.Panel2.ResumeLayout(false);
            this.splResultsStats.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splResultsStats)).EndInit();
            this.splResultsStats.ResumeLayout(false);
            this.ResumeLayout(false);

        }
#endregion

}
}
