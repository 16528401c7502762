/*
 * Shows a collection of bead-inspection defects in a read-only grid under a label that counts
 * them. The constructor builds the controls, adds ten grid columns and fills the label and grid
 * for an empty collection. InitializeFromSubject later rebuilds both views through OnNewDefects.
 * Each refresh reads the collection again, so the grid keeps no state of its own beyond the rows
 * it last received.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.EdgeInspect.Controls.Resources;
using Cognex.VisionPro.Implementation.Internal;
using System.ComponentModel;

namespace Cognex.VisionPro.EdgeInspect
{
	[ToolboxItem(true)]
	public class CogBeadInspectDefectGridEditV2 : CogEditControlBaseV2
	{
		public CogBeadInspectDefectGridEditV2()
			: this(false, false)
		{
		}
		
		/// <summary>
		/// SubjectInUse is passed to the base as false and is only applied after the grid has its
		/// columns and both views are filled.
		/// </summary>
		public CogBeadInspectDefectGridEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
		{
			InitializeComponent();
			RefreshLblNumDefects();
			// This must run before RefreshGridDefects, which sizes its row array by the grid's
			// column count and writes ten cells per row.
			InitializeGridResults();
			RefreshGridDefects();
			// This runs last, so the label shows the zero-count text even though
			// RefreshLblNumDefects already set it.
			LocalizeStrings();
			base.SubjectInUse = subjectInUse;
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CogBeadInspectDefects Subject
		{
			get
			{
				return (CogBeadInspectDefects)(object)base.GetSubject();
			}
			set
			{
				base.SetSubject((object)value);
			}
		}
		
		public ICogIDSelector DefectSelector
		{
			get
			{
				return mIDSelector;
			}
		}
		
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
			OnNewDefects();
		}

		/// <summary>
		/// It is virtual so a derived editor can extend the refresh. Clearing the selection leaves
		/// no row highlighted after the rows are replaced.
		/// </summary>
		protected virtual void OnNewDefects()
		{
			RefreshLblNumDefects();
			RefreshGridDefects();
			grdResults.ClearSelection();
		}
		
		private string LocalizeString(string key)
		{
			return CogLocalizer.GetString(typeof(Cognex.VisionPro.EdgeInspect.Controls.Resources.CogResourceKeys), key);
		}
		
		private void LocalizeStrings()
		{
			string numDefectString = LocalizeString("RkDefectsCount");
			lblNumDefects.Text = string.Format(numDefectString, 0);
		}

		private void RefreshLblNumDefects()
		{
			AssertSafe();
			int numDefects = ((Subject != null) ? ((CogReadOnlyCollection<CogBeadInspectDefect>)Subject).Count : 0);
			// A single defect uses its own resource text and fills in no count. Any other count,
			// including 0 for a null subject, is formatted into RkDefectsCount; for example, 3
			// gives that text with 3 inserted.
			if (numDefects == 1)
			{
				lblNumDefects.Text = LocalizeString("RkOneDefect");
			}
			else
			{
				string numDefectString = LocalizeString("RkDefectsCount");
				lblNumDefects.Text = string.Format(numDefectString, numDefects);
			}
		}

		private void InitializeGridResults()
		{
			mIDSelector = new CogDataGridViewToIDSelectorAdapter(grdResults);
			mGridResultsFacade = new CogResultsGridFacade(grdResults, false);
			// The localized header string must split on '|' into at least ten parts, one per
			// column. Fewer parts make the indexing below throw.
			string[] resultsHeaders = LocalizeString("RkDefectColumnHeaders").Split(new char[1] { '|' });
			mGridResultsFacade.AddIDColumn(resultsHeaders[0]);
			mGridResultsFacade.AddColumn(resultsHeaders[1]);
			// The format ###0.00 gives two decimals and no thousands separator, so 1234.5 shows as
			// 1234.50 and 0.456 as 0.46.
			mGridResultsFacade.AddColumn(resultsHeaders[2]).DefaultCellStyle.Format = "###0.00";
			mGridResultsFacade.AddColumn(resultsHeaders[3]).DefaultCellStyle.Format = "###0.00";
			mGridResultsFacade.AddColumn(resultsHeaders[4]).DefaultCellStyle.Format = "###0.00";
			mGridResultsFacade.AddColumn(resultsHeaders[5]).DefaultCellStyle.Format = "###0.00";
			mGridResultsFacade.AddColumn(resultsHeaders[6]).DefaultCellStyle.Format = "###0.00";
			mGridResultsFacade.AddColumn(resultsHeaders[7]).DefaultCellStyle.Format = "###0.00";
			mGridResultsFacade.AddColumn(resultsHeaders[8]).DefaultCellStyle.Format = "###0.00";
			mGridResultsFacade.AddColumn(resultsHeaders[9]).DefaultCellStyle.Format = "###0.00";
		}

		private void RefreshGridDefects()
		{
			AssertSafe();
			if (Subject != null)
			{
				object[,] newResults = new object[((CogReadOnlyCollection<CogBeadInspectDefect>)Subject).Count, grdResults.Columns.Count];
				for (int i = 0; i < ((CogReadOnlyCollection<CogBeadInspectDefect>)Subject).Count; i++)
				{
					CogBeadInspectDefect t = ((CogReadOnlyCollection<CogBeadInspectDefect>)Subject)[i];
					// Column 0 fills the ID column with the defect's position in the collection,
					// starting at 0.
					newResults[i, 0] = i;
					newResults[i, 1] = t.DefectClass.ToString();
					newResults[i, 2] = t.StartPositionX;
					newResults[i, 3] = t.StartPositionY;
					newResults[i, 4] = t.EndPositionX;
					newResults[i, 5] = t.EndPositionY;
					newResults[i, 6] = t.Size;
					newResults[i, 7] = t.Area;
					newResults[i, 8] = t.WidthMin;
					newResults[i, 9] = t.WidthMax;
				}
				mGridResultsFacade.PopulateGrid(newResults);
			}
			else
			{
				// A null subject leaves an empty grid rather than stale rows.
				grdResults.Rows.Clear();
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			grdResults = new DataGridView();
			lblNumDefects = new Label();
			((System.ComponentModel.ISupportInitialize)grdResults).BeginInit();
			base.SuspendLayout();
			grdResults.AllowUserToAddRows = false;
			grdResults.AllowUserToDeleteRows = false;
			grdResults.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			grdResults.Dock = DockStyle.Fill;
			grdResults.Location = new Point(0, 18);
			grdResults.Name = "grdResults";
			grdResults.ReadOnly = true;
			grdResults.Size = new Size(561, 174);
			grdResults.TabIndex = 9;
			lblNumDefects.AutoSize = true;
			lblNumDefects.Dock = DockStyle.Top;
			lblNumDefects.Location = new Point(0, 0);
			lblNumDefects.Name = "lblNumDefects";
			lblNumDefects.Padding = new Padding(0, 5, 0, 0);
			lblNumDefects.Size = new Size(68, 18);
			lblNumDefects.TabIndex = 8;
			lblNumDefects.Text = "~{0} Defects";
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(grdResults);
			base.Controls.Add(lblNumDefects);
			base.Name = "CogBeadInspectDefectGridEditV2";
			base.Size = new Size(561, 192);
			((System.ComponentModel.ISupportInitialize)grdResults).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
		
		private ICogIDSelector mIDSelector;
		private CogResultsGridFacade mGridResultsFacade;
		private IContainer components;
		private DataGridView grdResults;
        private Label lblNumDefects;
	}
}
