using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro
{
    /// <summary>
    /// The results page of the fit-shape editors (circle, ellipse, line: CogFit*ResultEditV2, which derive from it):
    /// a group box that the derived control fills with its fitted shape (grpShapeResult), the fit's RMS error and the
    /// grid of result points (ID, used, distance, x, y). The grid is the ResultPointsSelector that the tool editors
    /// bind to the points shown in the image; a point's ID is its index in the result.
    /// Its subject is a CogFitShapeEditBaseV2.CogFitShapeResult, or null when the tool has no result.
    /// </summary>
    [ToolboxItem(false)]
    public class CogFitShapeResultsEditBaseV2 : CogEditControlBaseV2
    {
        private readonly CogFitShapeEditBaseV2.CogFitShapeEditSettings mSettings;
        private readonly CogDataGridViewToIDSelectorAdapter mResultPointsSelector;
        protected GroupBox grpShapeResult;
        private Label lblRmsError;
        private TextBox txtRmsError;
        private DataGridView grdResultPoints;

        public CogFitShapeResultsEditBaseV2() : this(new CogFitShapeEditBaseV2.CogDefaultFitShapeEditSettings(), false, false)
        {
        }

        internal CogFitShapeResultsEditBaseV2(CogFitShapeEditBaseV2.CogFitShapeEditSettings settings, bool subjectInUse, bool enableDelegateQueuing)
            : base(subjectInUse, enableDelegateQueuing)
        {
            mSettings = settings ?? throw new ArgumentNullException(nameof(settings));
            InitializeComponent();
            mResultPointsSelector = new CogDataGridViewToIDSelectorAdapter(grdResultPoints);
            grpShapeResult.Text = mSettings.ShapeDisplayName;
        }

        /// <summary>Selects a result point by its ID (its index in the result); -1 selects none.</summary>
        public ICogIDSelector ResultPointsSelector
        {
            get { return mResultPointsSelector; }
        }

        /// <summary>
        /// Gets a localized string from <see cref="CogControlsResourceKeys"/>
        /// </summary>
        protected internal static string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
        }

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            CogFitShapeEditBaseV2.CogFitShapeResult result = GetSubject() as CogFitShapeEditBaseV2.CogFitShapeResult;
            int selected = mResultPointsSelector.SelectedID;
            grdResultPoints.Rows.Clear();
            txtRmsError.Text = result == null ? "" : result.RMSError.ToString("F3");
            if (result == null || result.Points == null)
                return;
            for (int i = 0; i < result.Points.Count; i++)
            {
                CogFitShapeEditBaseV2.CogFitShapeResultPoint point = result.Points[i];
                grdResultPoints.Rows.Add(i, point.IsUsed, point.Distance.ToString("F3"), point.XCoordinate.ToString("F3"), point.YCoordinate.ToString("F3"));
            }
            grdResultPoints.ClearSelection();
            if (selected >= 0)
                mResultPointsSelector.SelectedID = selected;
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
                mResultPointsSelector.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grpShapeResult = new GroupBox();
            this.lblRmsError = new Label();
            this.txtRmsError = new TextBox();
            this.grdResultPoints = new DataGridView();
            ((ISupportInitialize)this.grdResultPoints).BeginInit();
            this.SuspendLayout();

            this.grpShapeResult.Location = new System.Drawing.Point(3, 3);
            this.grpShapeResult.Name = "grpShapeResult";
            this.grpShapeResult.Size = new System.Drawing.Size(241, 126);
            this.grpShapeResult.TabIndex = 0;
            this.grpShapeResult.TabStop = false;

            this.lblRmsError.AutoSize = true;
            this.lblRmsError.Location = new System.Drawing.Point(250, 12);
            this.lblRmsError.Name = "lblRmsError";
            this.lblRmsError.Text = "RMS Error:";

            this.txtRmsError.Location = new System.Drawing.Point(250, 30);
            this.txtRmsError.Name = "txtRmsError";
            this.txtRmsError.ReadOnly = true;
            this.txtRmsError.Size = new System.Drawing.Size(100, 20);
            this.txtRmsError.TabIndex = 1;

            this.grdResultPoints.AllowUserToAddRows = false;
            this.grdResultPoints.AllowUserToDeleteRows = false;
            this.grdResultPoints.ReadOnly = true;
            this.grdResultPoints.MultiSelect = false;
            this.grdResultPoints.RowHeadersVisible = false;
            this.grdResultPoints.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdResultPoints.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grdResultPoints.Location = new System.Drawing.Point(3, 135);
            this.grdResultPoints.Name = "grdResultPoints";
            this.grdResultPoints.Size = new System.Drawing.Size(374, 127);
            this.grdResultPoints.TabIndex = 2;
            this.grdResultPoints.Columns.Add("ID", "ID");
            this.grdResultPoints.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Used", HeaderText = "Used" });
            this.grdResultPoints.Columns.Add("Distance", "Distance");
            this.grdResultPoints.Columns.Add("X", "X");
            this.grdResultPoints.Columns.Add("Y", "Y");

            this.Controls.Add(this.grpShapeResult);
            this.Controls.Add(this.lblRmsError);
            this.Controls.Add(this.txtRmsError);
            this.Controls.Add(this.grdResultPoints);
            this.Name = "CogFitShapeResultsEditBaseV2";
            this.Size = new System.Drawing.Size(380, 265);
            ((ISupportInitialize)this.grdResultPoints).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
