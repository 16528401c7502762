using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Cognex.VisionProUI.Controls.Implementation;

namespace Cognex.VisionProUI.Controls
{
	/// <summary>
	/// The results page of the fit-shape editors (FitEllipseResultEdit, FitLineResultEdit derive from it): a group
	/// box that the derived control fills with its fitted shape (grpShapeResult), the fit's RMS error and the grid of
	/// result points (ID, used, distance, x, y). The grid is the ResultPointsSelector that the tool editors bind to the
	/// points shown in the image; a point's ID is its index in the result. Its subject is a FitShapeEditBase.FitShapeResult,
	/// or null when the tool has no result.
	/// </summary>
	[ToolboxItem(false)]
	public class FitShapeResultsEditBase : EditControlBase
	{
		private readonly FitShapeEditBase.FitShapeEditSettings _mSettings;
		private readonly DataGridViewToIDSelectorAdapter _mResultPointsSelector;
		protected GroupBox grpShapeResult;
		private Label lblRmsError;
		private TextBox txtRmsError;
		private DataGridView grdResultPoints;

		internal FitShapeResultsEditBase(FitShapeEditBase.FitShapeEditSettings settings, bool subjectInUse, bool enableDelegateQueuing)
			: base(subjectInUse, enableDelegateQueuing)
		{
			if (settings == null)
				throw new ArgumentNullException(nameof(settings));
			_mSettings = settings;
			InitializeComponent();
			_mResultPointsSelector = new DataGridViewToIDSelectorAdapter(grdResultPoints);
			grpShapeResult.Text = _mSettings.ShapeDisplayName;
		}

		/// <summary>Selects a result point by its ID (its index in the result); -1 selects none.</summary>
		public IIDSelector ResultPointsSelector
		{
			get { return _mResultPointsSelector; }
		}

		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
			var result = GetSubject() as FitShapeEditBase.FitShapeResult;
			int selected = _mResultPointsSelector.SelectedID;
			grdResultPoints.Rows.Clear();
			txtRmsError.Text = result == null ? "" : result.RmsError.ToString("F3", CultureInfo.CurrentCulture);
			if (result == null || result.Points == null)
				return;
			for (int i = 0; i < result.Points.Count; i++)
			{
				FitShapeEditBase.FitShapeResultPoint point = result.Points[i];
				grdResultPoints.Rows.Add(i, point.IsUsed, point.Distance.ToString("F3"), point.XCoordinate.ToString("F3"), point.YCoordinate.ToString("F3"));
			}
			grdResultPoints.ClearSelection();
			if (selected >= 0)
				_mResultPointsSelector.SelectedID = selected;
		}

		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
			grdResultPoints.Enabled = !SubjectInUse;
		}

		protected override void ShowToolTipsChanged()
		{
			base.ShowToolTipsChanged();
			grdResultPoints.ShowCellToolTips = ShowToolTips;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				_mResultPointsSelector.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			grpShapeResult = new GroupBox();
			lblRmsError = new Label();
			txtRmsError = new TextBox();
			grdResultPoints = new DataGridView();
			((ISupportInitialize)grdResultPoints).BeginInit();
			SuspendLayout();
			grpShapeResult.Location = new System.Drawing.Point(3, 3);
			grpShapeResult.Name = "grpShapeResult";
			grpShapeResult.Size = new System.Drawing.Size(241, 126);
			grpShapeResult.TabStop = false;
			lblRmsError.AutoSize = true;
			lblRmsError.Location = new System.Drawing.Point(250, 12);
			lblRmsError.Text = "RMS Error:";
			txtRmsError.Location = new System.Drawing.Point(250, 30);
			txtRmsError.ReadOnly = true;
			txtRmsError.Size = new System.Drawing.Size(100, 20);
			grdResultPoints.AllowUserToAddRows = false;
			grdResultPoints.AllowUserToDeleteRows = false;
			grdResultPoints.ReadOnly = true;
			grdResultPoints.MultiSelect = false;
			grdResultPoints.RowHeadersVisible = false;
			grdResultPoints.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grdResultPoints.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			grdResultPoints.Location = new System.Drawing.Point(3, 135);
			grdResultPoints.Size = new System.Drawing.Size(374, 127);
			grdResultPoints.Columns.Add("ID", "ID");
			grdResultPoints.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Used", HeaderText = "Used" });
			grdResultPoints.Columns.Add("Distance", "Distance");
			grdResultPoints.Columns.Add("X", "X");
			grdResultPoints.Columns.Add("Y", "Y");
			Controls.Add(grpShapeResult);
			Controls.Add(lblRmsError);
			Controls.Add(txtRmsError);
			Controls.Add(grdResultPoints);
			Size = new System.Drawing.Size(380, 265);
			((ISupportInitialize)grdResultPoints).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
