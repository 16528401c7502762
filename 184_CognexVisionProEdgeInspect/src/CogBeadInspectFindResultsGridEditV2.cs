/*
 * Lists bead find results, one row each with bead width, contrast threshold and dark-bead flag,
 * under a label that counts them. Construction builds the controls and four columns and shows an
 * empty state. InitializeFromSubject rebuilds the label and grid from the current collection and
 * clears the selection. SelectRow lets a caller highlight one result by its index, which matches
 * the ID column because rows are numbered from 0 in collection order.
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
	public class CogBeadInspectFindResultsGridEditV2 : CogEditControlBaseV2
	{
		public CogBeadInspectFindResultsGridEditV2()
			: this(false, false)
		{
		}

		public CogBeadInspectFindResultsGridEditV2(bool subjectInUse, bool enableDelegateQueuing)
			: base(false, enableDelegateQueuing)
		{
			InitializeComponent();
			RefreshLblNumResults();
			InitializeGridResults();
			RefreshGrid();
			LocalizeStrings();
			base.SubjectInUse = subjectInUse;
		}
		
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CogBeadInspectFindResults Subject
		{
			get
			{
				return (CogBeadInspectFindResults)(object)base.GetSubject();
			}
			set
			{
				base.SetSubject((object)value);
			}
		}
		
		public ICogIDSelector IDSelector
		{
			get
			{
				return mIDSelector;
			}
		}
		
		/// <summary>
		/// Out-of-range requests are ignored. With three results, only 0, 1 and 2 change the
		/// selection; -1 or 3 leave it as it is, and so does a null subject.
		/// </summary>
		public void SelectRow(int rowIndex)
		{
			if (Subject != null && rowIndex > -1 && rowIndex < ((CogReadOnlyCollection<CogBeadInspectFindResult>)Subject).Count)
			{
				// This drops any existing selection before the facade selects the row with this
				// ID.
				grdResults.ClearSelection();
				mGridResultsFacade.SelectedResultID = rowIndex;
			}
		}
		
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
			RefreshLblNumResults();
			RefreshGrid();
			grdResults.ClearSelection();
		}
		
		private string LocalizeString(string key)
		{
			return CogLocalizer.GetString(typeof(Cognex.VisionPro.EdgeInspect.Controls.Resources.CogResourceKeys), key);
		}
		
		private void LocalizeStrings()
		{
			string numResultText = LocalizeString("RkFindResultsText");
			lblNumResults.Text = string.Format(numResultText, 0);
		}
		
		private void RefreshLblNumResults()
		{
			AssertSafe();
			int numResults = ((Subject != null) ? ((CogReadOnlyCollection<CogBeadInspectFindResult>)Subject).Count : 0);
			// Unlike the plural case, a single result uses RkFindResultText, though it is still
			// formatted with the count 1.
			if (numResults == 1)
			{
				string numResultText = LocalizeString("RkFindResultText");
				lblNumResults.Text = string.Format(numResultText, 1);
			}
			else
			{
				string numResultsText = LocalizeString("RkFindResultsText");
				lblNumResults.Text = string.Format(numResultsText, numResults);
			}
		}

		private void InitializeGridResults()
		{
			mIDSelector = new CogDataGridViewToIDSelectorAdapter(grdResults);
			mGridResultsFacade = new CogResultsGridFacade(grdResults, false);
			// The header string must yield at least four '|'-separated parts. Only bead width gets
			// the two-decimal format, so 12.3456 shows as 12.35.
			string[] resultsHeaders = LocalizeString("RkFindResultsGridHeader").Split(new char[1] { '|' });
			mGridResultsFacade.AddIDColumn(resultsHeaders[0]);
			mGridResultsFacade.AddColumn(resultsHeaders[1]).DefaultCellStyle.Format = "###0.00";
			mGridResultsFacade.AddColumn(resultsHeaders[2]);
			mGridResultsFacade.AddColumn(resultsHeaders[3]);
		}
		
		private void RefreshGrid()
		{
			AssertSafe();
			if (Subject != null)
			{
				// Row width comes from the grid's column count, so InitializeGridResults must have
				// run first. Each row fills exactly four cells.
				object[,] newResults = new object[((CogReadOnlyCollection<CogBeadInspectFindResult>)Subject).Count, grdResults.Columns.Count];
				for (int i = 0; i < ((CogReadOnlyCollection<CogBeadInspectFindResult>)Subject).Count; i++)
				{
					CogBeadInspectFindResult t = ((CogReadOnlyCollection<CogBeadInspectFindResult>)Subject)[i];
					newResults[i, 0] = i;
					newResults[i, 1] = t.BeadWidth;
					newResults[i, 2] = t.ContrastThreshold;
					newResults[i, 3] = t.DarkBead;
				}
				mGridResultsFacade.PopulateGrid(newResults);
			}
			else
			{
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
			lblNumResults = new Label();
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
			lblNumResults.AutoSize = true;
			lblNumResults.Dock = DockStyle.Top;
			lblNumResults.Location = new Point(0, 0);
			lblNumResults.Name = "lblNumResults";
			lblNumResults.Padding = new Padding(0, 5, 0, 0);
			lblNumResults.Size = new Size(122, 18);
			lblNumResults.TabIndex = 8;
			lblNumResults.Text = "~{0} Coarse Path Found";
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(grdResults);
			base.Controls.Add(lblNumResults);
			base.Name = "CogBeadInspectFindResultGridEditV2";
			base.Size = new Size(561, 192);
			((System.ComponentModel.ISupportInitialize)grdResults).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private ICogIDSelector mIDSelector;
		private CogResultsGridFacade mGridResultsFacade;
		private IContainer components;
		private DataGridView grdResults;
		private Label lblNumResults;
	}
}
