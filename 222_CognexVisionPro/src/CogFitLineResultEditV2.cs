/*
 * Shows a fitted-line result as a read-only panel. It builds a nested line editor inside the
 * shape-result group of the shared fit-shape results base, which is given fit-line edit settings.
 * When the subject is set, the wrapper's Line is handed to that nested editor. Tooltip visibility
 * changes are forwarded to the nested editor before the base reacts.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.VisionPro
{
	[ToolboxItem(false)]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	class CogFitLineResultEditV2 : CogFitShapeResultsEditBaseV2
	{
		public CogFitLineResultEditV2()
			: this(false, false)
		{
		}

		public CogFitLineResultEditV2(
			bool subjectInUse,
			bool enableDelegateQueuing)
			: base(new CogFitLineEditV2.CogFitLineEditSettings(), false, enableDelegateQueuing)
		{
			InitializeComponent();
			LocalizeStrings();
			SubjectInUse = subjectInUse;
		}

		#region Properties

		internal CogFitLineEditV2.CogFitLineResultWrapper Subject
		{
			get
			{
				return (CogFitLineEditV2.CogFitLineResultWrapper)GetSubject();
			}
			set
			{
				SetSubject(value);
			}
		}

		#endregion

		#region Protected Instance Methods

		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
            // A null subject gives the nested editor a null subject, so its display is cleared
            // rather than left showing an old line.
            ctrlLine.SetSubjectAndInitialize(Subject == null ? null : Subject.Line);
		}

		protected override void ShowToolTipsChanged()
		{
			// The nested editor is updated first, then the base handles its own controls.
			ctrlLine.ShowToolTips = ShowToolTips;

			base.ShowToolTipsChanged();
		}

		#endregion

		#region Private Instance Methods

		private void LocalizeStrings()
		{
			mToolTips.SetToolTip(ctrlLine, CogFitShapeResultsEditBaseV2.LocalizeString("RkFitLine1057"));
		}

		#endregion

		#region Disposal

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
		private Cognex.VisionPro.CogLineEditV2 ctrlLine;

		private void InitializeComponent()
		{
            this.ctrlLine = new Cognex.VisionPro.CogLineEditV2();
            this.grpShapeResult.SuspendLayout();
            this.SuspendLayout();
            this.grpShapeResult.AutoSize = false;
            this.grpShapeResult.Controls.Add(this.ctrlLine);
            this.grpShapeResult.Size = new System.Drawing.Size(241, 123);
            this.ctrlLine.HideFitInImage = true;
            this.ctrlLine.HideSelectedSpaceName = false;
            this.ctrlLine.Location = new System.Drawing.Point(10, 16);
            this.ctrlLine.Name = "ctrlLine";
            this.ctrlLine.ReadOnly = true;
            this.ctrlLine.Size = new System.Drawing.Size(219, 101);
            this.ctrlLine.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CogFitLineResultEditV2";
            this.Size = new System.Drawing.Size(380, 265);
            this.grpShapeResult.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
