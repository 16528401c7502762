using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.PMRedLine.Implementation.Internal
{
	/// <summary>
	/// The Result Edit Control.
	/// Serves as the results tab of the ToolBlock Edit Control and the PMRedLine Tool Block Edit Control.
	/// </summary>
	internal class CogPMRedLineResultsEditV2 : CogEditControlBaseV2
	{
		private ICogIDSelector mIDSelector;
		private CogResultsGridFacade mGrdResultsFacade;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblNumResults;
		private System.Windows.Forms.DataGridView grdResults;

		/// <summary>
		/// Creates the editor and initializes it from sampleSubject.
		/// SubjectInUse is false.
		/// </summary>
		public CogPMRedLineResultsEditV2() : this(false, false)
		{}

		/// <summary>
		/// 180 / pi is about 57.2958 degrees per radian.
		/// </summary>
		private readonly double mRadToDeg = 180.0 / Math.PI;   

		/// <summary>
		/// Creates the editor, initializes it from sampleSubject and sets the SubjectInUse property.
		/// </summary>
		/// <param name="subjectInUse">Value to assign SubjectInUse property.</param>
		public CogPMRedLineResultsEditV2(bool subjectInUse, bool enableDelegateQueuing) :
			base(false, enableDelegateQueuing)
		{
			InitializeComponent();
			RefreshLblNumResults();
			// This must run before RefreshGrdResults, which needs mGrdResultsFacade and sizes its
			// data from the columns added here.
			InitializeGrdResults();
			RefreshGrdResults();
			// This writes the zero-count text into the label.
			LocalizeStrings();

			// don't set subject in the usual instance; have to have the panels and stuff to do it right
			SubjectInUse = subjectInUse;
			return;
		}
		
		/// <summary>
		/// Gets / sets the Subject.  
		/// </summary>
		/// <exception cref="InvalidOperationException">
		/// Thrown if SubjectInUse is true and get / set sets.  If SubjectInUse
		/// is false, the getter returns the subject and the setter sets the subject.
		/// </exception>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new CogPMRedLineResults Subject
		{
			get {return (CogPMRedLineResults) base.GetSubject();}
			set {base.SetSubject(value);}
		}

		/// <summary>
		/// Get the ResultSelector used (see ICogIDSelector) which allows
		/// other controls to select a result in this control.
		/// </summary>
		public ICogIDSelector ResultSelector
		{
			get {return mIDSelector;}
		}

			
		/// <summary>
		/// Called from the OnXXX methods when the subject has changed.
		/// Subclasses can use this method to reinitialize the controller state
		/// to agree with the subject state.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject ();   // do base class thing, marshal if req'd
			OnNewResults();
			return;
		}

		/// <summary>
		/// Initializes the controller state to agree with the subject state.
		/// </summary>
		protected virtual void OnNewResults()
		{
			RefreshLblNumResults();
			RefreshGrdResults();
			grdResults.ClearSelection ();   // leave nothing selected after refresh
			return;
		}

		/// <summary>
		/// Returns the localized string associated with the key arg.
		/// If there are args to the string the string returned will have {0}..{1}..etc for the args
		/// that must be replaced (see string.Format and .NET help).
		/// </summary>
		private string LocalizeString(string key)
		{
			return CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), key);
		}

		/// <summary>
		/// Gets strings from localization dll and sets them
		/// </summary>
		private void LocalizeStrings()
		{
			string resStr = LocalizeString(PMRedLine.Controls.Resources.CogResourceKeys.RkResultsCount);
			this.lblNumResults.Text = string.Format(resStr, 0);
		}

		private void RefreshLblNumResults()
		{
			AssertSafe();

			int count = (Subject != null) ? Subject.Count : 0;
			// Exactly one result uses a separate string with no placeholder. Zero and two or more
			// use the {0} format, so 3 gives the count text with 3.
			if (count == 1)
			{
				lblNumResults.Text = LocalizeString(PMRedLine.Controls.Resources.CogResourceKeys.RkOneResult);
			}
			else
			{
				string resStr = LocalizeString(PMRedLine.Controls.Resources.CogResourceKeys.RkResultsCount);
				lblNumResults.Text = string.Format(resStr, count);
			}
		}

		private void InitializeGrdResults()
		{
			mIDSelector = new CogDataGridViewToIDSelectorAdapter(grdResults);
			mGrdResultsFacade = new CogResultsGridFacade(grdResults, false);

			// The resource must hold at least ten '|'-separated headers, in the same order as the
			// data indices in RefreshGrdResults. Fewer throws IndexOutOfRangeException when the
			// control is built.
			string[] headers = LocalizeString(PMRedLine.Controls.Resources.CogResourceKeys.RkResultColumnHeaders).Split('|');
			mGrdResultsFacade.AddIDColumn(headers[0]);
			mGrdResultsFacade.AddColumn(headers[1]);
			mGrdResultsFacade.AddColumn(headers[2]).DefaultCellStyle.Format = "0.000";
			// "###0.00" always shows two decimals, so 123.4567 shows as "123.46". "0.000" shows
			// 0.9 as "0.900".
			mGrdResultsFacade.AddColumn(headers[3]).DefaultCellStyle.Format = "###0.00";
			mGrdResultsFacade.AddColumn(headers[4]).DefaultCellStyle.Format = "###0.00";
			mGrdResultsFacade.AddColumn(headers[5]).DefaultCellStyle.Format = "###0.00";
			mGrdResultsFacade.AddColumn(headers[6]).DefaultCellStyle.Format = "0.000";
			mGrdResultsFacade.AddColumn(headers[7]).DefaultCellStyle.Format = "0.000";
			mGrdResultsFacade.AddColumn(headers[8]).DefaultCellStyle.Format = "0.000";
			mGrdResultsFacade.AddColumn(headers[9]).DefaultCellStyle.Format = "###0.00";
			return;
		}

		private void RefreshGrdResults()
		{
			AssertSafe();

			if (Subject != null)
			{
				// The row width comes from the grid's column count, so it matches the ten columns
				// added in InitializeGrdResults.
				object [,] data = new object[Subject.Count, grdResults.Columns.Count];

				// Looked up once per refresh rather than once per row.
				string acceptedYes = LocalizeString(PMRedLine.Controls.Resources.CogResourceKeys.RkResultAcceptedYes);
				string acceptedNo = LocalizeString(PMRedLine.Controls.Resources.CogResourceKeys.RkResultAcceptedNo);

				for (int i = 0; i < Subject.Count; i++) 
				{
					CogPMRedLineResult result = Subject[i];
					CogTransform2DLinear pose = result.GetPose();

					// These indices must line up with the header order set in
					// InitializeGrdResults.
					data[i,0] = result.ID;
					data[i,1] = result.Accepted ? acceptedYes : acceptedNo;
					data[i,2] = result.Score;
					data[i,3] = pose.TranslationX;
					data[i,4] = pose.TranslationY;
					// The pose rotation is in radians and the grid shows degrees. For example,
					// 0.5236 rad times about 57.2958 displays as "30.00".
					data[i,5] = pose.Rotation * mRadToDeg;
					data[i,6] = result.ContrastFraction;
					data[i,7] = result.Coverage;
					data[i,8] = result.Clutter;
					data[i,9] = pose.Scaling;
				}

				mGrdResultsFacade.PopulateGrid(data);
			}
			else
			{
				// With no subject only the rows go; the columns and their formats stay for the
				// next results.
				grdResults.Rows.Clear ();
			}
			return;
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblNumResults = new System.Windows.Forms.Label();
			this.grdResults = new System.Windows.Forms.DataGridView();
			((System.ComponentModel.ISupportInitialize)(this.grdResults)).BeginInit();
			this.SuspendLayout();
			// 
			// lblNumResults
			// 
			this.lblNumResults.AutoSize = true;
			this.lblNumResults.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblNumResults.Location = new System.Drawing.Point(0, 0);
			this.lblNumResults.Name = "lblNumResults";
			this.lblNumResults.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.lblNumResults.Size = new System.Drawing.Size(66, 18);
			this.lblNumResults.TabIndex = 8;
			this.lblNumResults.Text = "~{0} Results";
			// 
			// grdResults
			// 
			this.grdResults.AllowUserToAddRows = false;
			this.grdResults.AllowUserToDeleteRows = false;
			this.grdResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdResults.Location = new System.Drawing.Point(0, 18);
			this.grdResults.Name = "grdResults";
			this.grdResults.ReadOnly = true;
			this.grdResults.Size = new System.Drawing.Size(561, 174);
			this.grdResults.TabIndex = 9;
			// 
			// CogPMRedLineResultsEditV2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grdResults);
			this.Controls.Add(this.lblNumResults);
			this.Name = "CogPMRedLineResultsEditV2";
			this.Size = new System.Drawing.Size(561, 192);
			((System.ComponentModel.ISupportInitialize)(this.grdResults)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
