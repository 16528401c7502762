/*
 * Shows the line from a line-fit result in a read-only line editor placed inside the shape-result
 * group, using the same fit settings as the hosting line edit control. InitializeFromSubject runs
 * the base step first, then hands the result wrapper's Line to the nested editor. Tooltip
 * switching is passed on to the nested editor before the base handles it.
 */
using System.ComponentModel;
using System.Windows.Forms;

using MivaNix.Geometry;
using MivaNix.Geometry.Implementation;
using MivaNix;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Properties;
using Cognex.VisionProUI.Implementation;

namespace Cognex.VisionProUI.Controls
{
	/// <summary>
	/// A "Results" control for a hosting FitLineEdit control.
	/// </summary>
	[ToolboxItem(false)]
	internal class FitLineResultEdit
		: FitShapeResultsEditBase
	{
		public FitLineResultEdit()
			: this(false, false)
		{

		}

		public FitLineResultEdit(bool subjectInUse, bool enableDelegateQueuing)
			: base(new FitLineEdit.FitLineEditSettings(), false, enableDelegateQueuing)
		{
			// InitializeComponent has to run before LocalizeStrings, because that method sets a
			// tooltip on ctrlLine, which InitializeComponent creates.
			InitializeComponent();
			LocalizeStrings();
			SubjectInUse = subjectInUse;
		}

		internal FitLineEdit.FitLineResultWrapper Subject
		{
			get
			{
				return (FitLineEdit.FitLineResultWrapper)GetSubject();
			}
			set
			{
				SetSubject(value);
			}
		}

		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
			// With no subject, the nested editor is given a null line instead of a stale one.
			ctrlLine.SetSubjectAndInitialize(Subject != null ? Subject.Line : null);
		}

		protected override void ShowToolTipsChanged()
		{
			ctrlLine.ShowToolTips = ShowToolTips;
			base.ShowToolTipsChanged();
		}

		#region Init methods for this control.
		private void LocalizeStrings()
		{
			mToolTips.SetToolTip(ctrlLine, Resources.RkFitLine1057);
		}
		#endregion Init methods for this control.

		#region Data members
		private System.ComponentModel.IContainer components = null;
		private LineEdit ctrlLine;
		#endregion Data members

		protected override void Dispose(bool disposing)
		{
			if (disposing && (null != components))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ctrlLine = new Cognex.VisionProUI.Controls.LineEdit();
			this.grpShapeResult.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpShapeResult
			// 
			this.grpShapeResult.AutoSize = false;
			this.grpShapeResult.Controls.Add(this.ctrlLine);
			this.grpShapeResult.Size = new System.Drawing.Size(241, 123);
			// 
			// ctrlLine
			// 
			this.ctrlLine.HideFitInImage = true;
			this.ctrlLine.HideSelectedSpaceName = false;
			this.ctrlLine.Location = new System.Drawing.Point(10, 16);
			this.ctrlLine.Name = "ctrlLine";
			this.ctrlLine.ReadOnly = true;
			this.ctrlLine.Size = new System.Drawing.Size(219, 101);
			this.ctrlLine.TabIndex = 0;
			// 
			// FitLineResultEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "FitLineResultEdit";
			this.Size = new System.Drawing.Size(380, 265);
			this.grpShapeResult.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
