using System;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.VisionPro.EdgeInspect.Controls.Resources;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.EdgeInspect
{
	/// <summary>
	/// The CogCopySuggestedEditV2 control provides a way to copy Suggested Run Params into the current Run Params.
	/// </summary>
	public class CogCopySuggestedEditV2 : CogEditControlBaseV2
	{

		#region Private Fields

		private IContainer components;

		private CheckBox mContrastCheckBox;
		private CheckBox mDistanceCheckBox;
		private CheckBox mCalipersCheckBox;
		private CheckBox mCoverageCheckBox;
		private CheckBox mWidthCheckBox;
		private CheckBox mStepCheckBox;
		private CheckBox mMaskCheckBox;
		private Button mCopyButton;
		private CogBeadInspectRunParamsEditV2 mRunParamsEdit;
		private GroupBox mItemsGroupBox;
		private Label mContrastLabel;
		private Label mDistanceLabel;
		private Label mCalipersLabel;
		private Label mCoverageLabel;
		private Label mWidthLabel;
		private Label mStepLabel;
		private Label mMaskLabel;
		private Label mNoSuggestedParamsLabel;

		// keep a list of gates so that we can dispose of them
		private readonly System.Collections.Generic.List<ICogGate> mGates = new System.Collections.Generic.List<ICogGate>();
		#endregion Private Fields

		#region Public Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CogCopySuggestedEditV2"/> class.
		/// Constructor.
		/// </summary>
		public CogCopySuggestedEditV2()
			: this(false, false)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CogCopySuggestedEditV2"/> class.
		/// </summary>
		/// <param name="subjectInUse">if set to <c>true</c> [subject in use].</param>
		/// <param name="enableDelegateQueuing">if set to <c>true</c> [enable delegate queuing].</param>
		/// <remarks>
		/// This constructor allows the use of performance enhancements intended for controls
		///	  that display graphics in a tightly coupled display control. They are not meant to
		///	  be used for any other purpose.
		///	  1) Controls activated by event handlers (Change events, Click events, etc.)
		///		 do not need to use the subjectInUse parameter of their constructor.
		///	  2) Controls whose contents are graphics adornments of a CogDisplay control display
		///		 can set subjectInUse to true; if they do they must explicitly set
		///		 the SubjectInUse property to false when they would normally be changed.
		///	  3) Controls whose contents are graphic adornments of a CogDisplay control but
		///		 whose values can nevertheless be changed by the user can set
		///		 enableDelegateQueuing to true.
		/// </remarks>
		public CogCopySuggestedEditV2(bool subjectInUse, bool enableDelegateQueuing) : base(subjectInUse, enableDelegateQueuing)
		{
			InitializeComponent();

			// Sub-controls that are V2 controls must be tracked by calling
			// RegisterComponent and UnRegisterComponent.

			RegisterComponent(mRunParamsEdit);
			// The suggested values are display only. They reach the tool's RunParams only through
			// the checkboxes and the Copy button.
			mRunParamsEdit.ApplyReadOnly(true);

			// Gates are created here while Subject is still unset. InitializeFromSubject later
			// hands each gate the real subject.
			InitializeRunParams();
			LocalizeStrings();

			// Set last, after the child controls and gates exist, because reacting to this
			// property refreshes mCopyButton.
			SubjectInUse = subjectInUse;
		}

		#endregion Public Constructors and Destructors

		#region Public Properties

		/// <summary>
		/// Gets or sets the <see cref="CogBeadInspectTool"/> instance that this V2 control object will view and edit.
		/// </summary>
		/// <value>
		/// The Subject CogBeadInspectTool of this CogCopySuggestedEditV2.
		/// </value>
		/// <remarks>
		/// This property Gets or Sets the <see cref="CogBeadInspectTool"/> instance that this V2 control will view/edit.
		/// </remarks>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public CogBeadInspectTool Subject
		{
			get
			{
				return (CogBeadInspectTool)GetSubject();
			}
			set
			{
				SetSubject(value);
			}
		}

		#endregion Public Properties

		#region Public Events

		/// <summary>
		/// Occurs when show tool tips has changed.
		/// </summary>
		public event EventHandler ShowToolTipsHasChanged;

		#endregion Public Events

		#region Private Methods

		/// <summary>
		/// Initializes the edit controls that are within the Run Params box.
		/// </summary>
		/// <remarks>
		/// This function gets the <see cref="CogBeadInspectRunParams"/> object from the
		/// <see cref="CogBeadInspectTool"/> subject and supplies it to the mRunParamsEdit.
		/// This mRunParamsEdit is always in read-only mode.
		/// If the Pattern.TrainResult property changes, it updates the mRunParamsEdit.
		/// </remarks>
		private void InitializeRunParams()
		{
			AssertSubjectNotInUseBecauseInConstructor();

			// when the subject's pattern.trainresult changes
			// (when reseting or loading from settings or file), update the mRunParamsEdit
			// use Pattern.TrainResult instead of Pattern because Pattern doesn't change if the only changes are in the subset of pattern.

			CreateGate("Pattern.TrainResult").Changed += (e, r) =>
			{
				AssertSafe();
				// With no subject, pattern or train result there is nothing to suggest. The editor
				// is hidden and the untrained message is shown in its place.
				if (Subject == null || Subject.Pattern == null || Subject.Pattern.TrainResult == null)
				{
					mRunParamsEdit.Visible = false;
					mNoSuggestedParamsLabel.Visible = true;
					return;
				}

				// The editor shows whatever GetSuggestedRunParams returns at this moment. The
				// value is fetched again on every TrainResult change.
				mRunParamsEdit.Subject = Subject.Pattern.TrainResult.GetSuggestedRunParams();
				mRunParamsEdit.Visible = true;
				mNoSuggestedParamsLabel.Visible = false;
			};

			// Enablement depends on both the copy target (RunParams) and the copy source
			// (TrainResult), so this gate watches both paths.
			CreateGate("RunParams", "Pattern.TrainResult").Changed += CopyButtonEnable_Changed;

		}

		private void CopyButtonEnable_Changed(object sender, CogChangedEventArgs e )
		{
			// Copy is enabled only when the control is not in use and Subject.RunParams and
			// Subject.Pattern.TrainResult are all non-null. mCopyButton_Click relies on this and
			// checks none of them itself. This handler is also called with null arguments, so it
			// must not read them.
			if (SubjectInUse || Subject == null || Subject.RunParams == null || Subject.Pattern == null || Subject.Pattern.TrainResult == null)
			{
				mCopyButton.Enabled = false;
				return;
			}

			AssertSafe();
			mCopyButton.Enabled = true;
		}

		private void AssertSubjectNotInUseBecauseInConstructor()
		{
			// Don't call AssertSubjectNotInUse because that changes our internal lock state.
			// The user has not had any chance to set SubjectInUse=false yet, and he may choose to construct the
			// control with subjectInUse=false.
		}

		/// <summary>
		/// Initializes the control from the associated <see cref="CogBeadInspectTool"/> subject
		/// and passes the subject on to all gates.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();

			// make sure all gates are updated
			foreach (ICogGate gate in mGates)
				gate.Subject = Subject;

			AssertSafe();
		}

		/// <summary>
		/// Handles the SubjectInUse of this edit control has changed state.
		/// </summary>
		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
			// Toggling SubjectInUse raises no gate change, so the Copy button state is recomputed
			// directly.
			CopyButtonEnable_Changed(null, null);
		}

		/// <summary>
		/// The host form listens to ShowToolTipsHasChanged so its own tooltips stay in step with
		/// this control.
		/// </summary>
		protected override void ShowToolTipsChanged()
		{
			// Forward it to our subcontrols
			ShowToolTipsHasChanged?.Invoke(this, new EventArgs());
		}

		/// <summary>
		/// Every gate must go into mGates. InitializeFromSubject retargets the gates in that list,
		/// and Dispose releases them. A gate kept elsewhere would keep watching the old subject.
		/// </summary>
		private ICogGate CreateGate(params string[] path)
		{
			AssertSafe();
			ICogGate gate = new CogGate(this, Subject, path);
			mGates.Add(gate);
			return gate;
		}
		private void LocalizeStrings()
		{
			this.mCopyButton.Text = LocalizeString("RkCopyButton");
			ToolTipSet(this.mCopyButton, "RkCopyButtonToolTip");

			this.mItemsGroupBox.Text = LocalizeString("RkItemsGroupBox");
			ToolTipSet(this.mItemsGroupBox, "RkItemsGroupBoxToolTip");

			this.mContrastLabel.Text = LocalizeString("RkContrastLabel");
			this.mDistanceLabel.Text = LocalizeString("RkDistanceLabel");
			this.mCalipersLabel.Text = LocalizeString("RkCalipersLabel");
			this.mCoverageLabel.Text = LocalizeString("RkCoverageLabel");
			this.mWidthLabel.Text = LocalizeString("RkWidthLabel");
			this.mStepLabel.Text = LocalizeString("RkStepLabel");
			this.mMaskLabel.Text = LocalizeString("RkMaskLabel");
			this.mNoSuggestedParamsLabel.Text = LocalizeString("RkNoSuggestedParamsLabel");

			ToolTipSet(this.mContrastLabel, "RkContrastLabelToolTip");
			ToolTipSet(this.mDistanceLabel, "RkDistanceLabelToolTip");
			ToolTipSet(this.mCalipersLabel, "RkCalipersLabelToolTip");
			ToolTipSet(this.mCoverageLabel, "RkCoverageLabelToolTip");
			ToolTipSet(this.mWidthLabel, "RkWidthLabelToolTip");
			ToolTipSet(this.mStepLabel, "RkStepLabelToolTip");
			ToolTipSet(this.mMaskLabel, "RkMaskLabelToolTip");
			// Each checkbox reuses its label's tooltip key, so both show the same text.
			ToolTipSet(this.mContrastCheckBox, "RkContrastLabelToolTip");
			ToolTipSet(this.mDistanceCheckBox, "RkDistanceLabelToolTip");
			ToolTipSet(this.mCalipersCheckBox, "RkCalipersLabelToolTip");
			ToolTipSet(this.mCoverageCheckBox, "RkCoverageLabelToolTip");
			ToolTipSet(this.mWidthCheckBox, "RkWidthLabelToolTip");
			ToolTipSet(this.mStepCheckBox, "RkStepLabelToolTip");
			ToolTipSet(this.mMaskCheckBox, "RkMaskLabelToolTip");
		}

		/// <summary>
		/// Gets the localize string.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns></returns>
		private static string LocalizeString(string key)
		{
			return CogLocalizer.GetString(typeof(CogResourceKeys), key);
		}

		private void ToolTipSet(Control target, string key)
		{
			this.mToolTips.SetToolTip(target, CogHandy.WrapText(CogLocalizer.GetString(typeof(CogResourceKeys), key), 100));
		}

		/// <summary>
		/// Handles the Click event of the mCopyButton control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		/// <remarks>
		/// Copies elements of the suggested run parameters to the subject's run paramaters.
		/// </remarks>
		private void mCopyButton_Click(object sender, EventArgs e)
		{
			// The suggested set is fetched once, so every ticked item is copied from the same
			// snapshot. Unticked items leave the current run setting unchanged. All boxes start
			// checked, so by default everything is copied.
			CogBeadInspectRunParams sugRunParams = Subject.Pattern.TrainResult.GetSuggestedRunParams();

			if(mContrastCheckBox.Checked)
			{
				this.Subject.RunParams.ContrastThreshold = sugRunParams.ContrastThreshold;
			}

			if (mDistanceCheckBox.Checked)
			{
				this.Subject.RunParams.AbsoluteDistanceThreshold = sugRunParams.AbsoluteDistanceThreshold;
			}

			if (mCalipersCheckBox.Checked)
			{
				this.Subject.RunParams.ConsecutiveFailingCalipersMin = sugRunParams.ConsecutiveFailingCalipersMin;
			}

			if (mCoverageCheckBox.Checked)
			{
				// Each limit is copied together with its enabled flag, so a suggested minimum or
				// maximum arrives with its on/off state. For example, if WidthMaxEnabled is false
				// in the suggestions, the copied WidthMax is also turned off.
				this.Subject.RunParams.CoverageMin = sugRunParams.CoverageMin;
				this.Subject.RunParams.CoverageMinEnabled = sugRunParams.CoverageMinEnabled;
				this.Subject.RunParams.CoverageMax = sugRunParams.CoverageMax;
				this.Subject.RunParams.CoverageMaxEnabled = sugRunParams.CoverageMaxEnabled;
			}

			if (mWidthCheckBox.Checked)
			{
				this.Subject.RunParams.WidthMin = sugRunParams.WidthMin;
				this.Subject.RunParams.WidthMinEnabled = sugRunParams.WidthMinEnabled;
				this.Subject.RunParams.WidthMax = sugRunParams.WidthMax;
				this.Subject.RunParams.WidthMaxEnabled = sugRunParams.WidthMaxEnabled;
			}

			if (mStepCheckBox.Checked)
			{
				this.Subject.RunParams.StepThreshold = sugRunParams.StepThreshold;
				this.Subject.RunParams.StepThresholdEnabled = sugRunParams.StepThresholdEnabled;
			}

			if (mMaskCheckBox.Checked)
			{
				// The mask and fill lists are handed to the run params' own method, not assigned
				// one property at a time like the items above.
				this.Subject.RunParams.CreateAndCopyMaskAndFillLists(sugRunParams);
			}
		}
		#endregion Private Methods

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if disposing; otherwise false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (var gate in mGates)
					((IDisposable)gate).Dispose();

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
		void InitializeComponent()
		{
			this.mContrastCheckBox = new System.Windows.Forms.CheckBox();
			this.mDistanceCheckBox = new System.Windows.Forms.CheckBox();
			this.mCalipersCheckBox = new System.Windows.Forms.CheckBox();
			this.mCoverageCheckBox = new System.Windows.Forms.CheckBox();
			this.mWidthCheckBox = new System.Windows.Forms.CheckBox();
			this.mStepCheckBox = new System.Windows.Forms.CheckBox();
			this.mMaskCheckBox = new System.Windows.Forms.CheckBox();
			this.mCopyButton = new System.Windows.Forms.Button();
			this.mItemsGroupBox = new System.Windows.Forms.GroupBox();
			this.mMaskLabel = new System.Windows.Forms.Label();
			this.mStepLabel = new System.Windows.Forms.Label();
			this.mWidthLabel = new System.Windows.Forms.Label();
			this.mCoverageLabel = new System.Windows.Forms.Label();
			this.mCalipersLabel = new System.Windows.Forms.Label();
			this.mDistanceLabel = new System.Windows.Forms.Label();
			this.mContrastLabel = new System.Windows.Forms.Label();
			this.mNoSuggestedParamsLabel = new System.Windows.Forms.Label();
			this.mRunParamsEdit = new CogBeadInspectRunParamsEditV2();
			this.mItemsGroupBox.SuspendLayout();
			this.SuspendLayout();
			//
			// mContrastCheckBox
			//
			this.mContrastCheckBox.AutoSize = true;
			this.mContrastCheckBox.Checked = true;
			this.mContrastCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mContrastCheckBox.Location = new System.Drawing.Point(15, 24);
			this.mContrastCheckBox.Name = "mContrastCheckBox";
			this.mContrastCheckBox.Size = new System.Drawing.Size(15, 14);
			this.mContrastCheckBox.TabIndex = 0;
			this.mContrastCheckBox.UseVisualStyleBackColor = true;
			//
			// mDistanceCheckBox
			//
			this.mDistanceCheckBox.AutoSize = true;
			this.mDistanceCheckBox.Checked = true;
			this.mDistanceCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mDistanceCheckBox.Location = new System.Drawing.Point(15, 44);
			this.mDistanceCheckBox.Name = "mDistanceCheckBox";
			this.mDistanceCheckBox.Size = new System.Drawing.Size(15, 14);
			this.mDistanceCheckBox.TabIndex = 1;
			this.mDistanceCheckBox.UseVisualStyleBackColor = true;
			//
			// mCalipersCheckBox
			//
			this.mCalipersCheckBox.AutoSize = true;
			this.mCalipersCheckBox.Checked = true;
			this.mCalipersCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mCalipersCheckBox.Location = new System.Drawing.Point(15, 64);
			this.mCalipersCheckBox.Name = "mCalipersCheckBox";
			this.mCalipersCheckBox.Size = new System.Drawing.Size(15, 14);
			this.mCalipersCheckBox.TabIndex = 2;
			this.mCalipersCheckBox.UseVisualStyleBackColor = true;
			//
			// mCoverageCheckBox
			//
			this.mCoverageCheckBox.AutoSize = true;
			this.mCoverageCheckBox.Checked = true;
			this.mCoverageCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mCoverageCheckBox.Location = new System.Drawing.Point(15, 84);
			this.mCoverageCheckBox.Name = "mCoverageCheckBox";
			this.mCoverageCheckBox.Size = new System.Drawing.Size(15, 14);
			this.mCoverageCheckBox.TabIndex = 3;
			this.mCoverageCheckBox.UseVisualStyleBackColor = true;
			//
			// mWidthCheckBox
			//
			this.mWidthCheckBox.AutoSize = true;
			this.mWidthCheckBox.Checked = true;
			this.mWidthCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mWidthCheckBox.Location = new System.Drawing.Point(15, 104);
			this.mWidthCheckBox.Name = "mWidthCheckBox";
			this.mWidthCheckBox.Size = new System.Drawing.Size(15, 14);
			this.mWidthCheckBox.TabIndex = 4;
			this.mWidthCheckBox.UseVisualStyleBackColor = true;
			//
			// mStepCheckBox
			//
			this.mStepCheckBox.AutoSize = true;
			this.mStepCheckBox.Checked = true;
			this.mStepCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mStepCheckBox.Location = new System.Drawing.Point(15, 124);
			this.mStepCheckBox.Name = "mStepCheckBox";
			this.mStepCheckBox.Size = new System.Drawing.Size(15, 14);
			this.mStepCheckBox.TabIndex = 5;
			this.mStepCheckBox.UseVisualStyleBackColor = true;
			//
			// mMaskCheckBox
			//
			this.mMaskCheckBox.AutoSize = true;
			this.mMaskCheckBox.Checked = true;
			this.mMaskCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mMaskCheckBox.Location = new System.Drawing.Point(15, 175);
			this.mMaskCheckBox.Name = "mMaskCheckBox";
			this.mMaskCheckBox.Size = new System.Drawing.Size(15, 14);
			this.mMaskCheckBox.TabIndex = 6;
			this.mMaskCheckBox.UseVisualStyleBackColor = true;
			//
			// mCopyButton
			//
			this.mCopyButton.Enabled = false;
			this.mCopyButton.Location = new System.Drawing.Point(18, 230);
			this.mCopyButton.Name = "mCopyButton";
			this.mCopyButton.Size = new System.Drawing.Size(110, 36);
			this.mCopyButton.TabIndex = 7;
			this.mCopyButton.Text = "~Copy";
			this.mCopyButton.UseVisualStyleBackColor = true;
			this.mCopyButton.Click += new System.EventHandler(this.mCopyButton_Click);
			//
			// mItemsGroupBox
			//
			this.mItemsGroupBox.Controls.Add(this.mMaskLabel);
			this.mItemsGroupBox.Controls.Add(this.mStepLabel);
			this.mItemsGroupBox.Controls.Add(this.mWidthLabel);
			this.mItemsGroupBox.Controls.Add(this.mCoverageLabel);
			this.mItemsGroupBox.Controls.Add(this.mCalipersLabel);
			this.mItemsGroupBox.Controls.Add(this.mDistanceLabel);
			this.mItemsGroupBox.Controls.Add(this.mContrastLabel);
			this.mItemsGroupBox.Controls.Add(this.mMaskCheckBox);
			this.mItemsGroupBox.Controls.Add(this.mContrastCheckBox);
			this.mItemsGroupBox.Controls.Add(this.mDistanceCheckBox);
			this.mItemsGroupBox.Controls.Add(this.mCalipersCheckBox);
			this.mItemsGroupBox.Controls.Add(this.mStepCheckBox);
			this.mItemsGroupBox.Controls.Add(this.mCoverageCheckBox);
			this.mItemsGroupBox.Controls.Add(this.mWidthCheckBox);
			this.mItemsGroupBox.Location = new System.Drawing.Point(8, 3);
			this.mItemsGroupBox.Name = "mItemsGroupBox";
			this.mItemsGroupBox.Size = new System.Drawing.Size(130, 220);
			this.mItemsGroupBox.TabIndex = 10;
			this.mItemsGroupBox.TabStop = false;
			this.mItemsGroupBox.Text = "~Items to Copy";
			//
			// mMaskLabel
			//
			this.mMaskLabel.AutoSize = true;
			this.mMaskLabel.Location = new System.Drawing.Point(37, 175);
			this.mMaskLabel.MaximumSize = new System.Drawing.Size(80, 0);
			this.mMaskLabel.Name = "mMaskLabel";
			this.mMaskLabel.Size = new System.Drawing.Size(78, 26);
			this.mMaskLabel.TabIndex = 13;
			this.mMaskLabel.Text = "~All Mask and Fill Lists";
			//
			// mStepLabel
			//
			this.mStepLabel.AutoSize = true;
			this.mStepLabel.Location = new System.Drawing.Point(37, 124);
			this.mStepLabel.Name = "mStepLabel";
			this.mStepLabel.Size = new System.Drawing.Size(36, 13);
			this.mStepLabel.TabIndex = 12;
			this.mStepLabel.Text = "~Step";
			//
			// mWidthLabel
			//
			this.mWidthLabel.AutoSize = true;
			this.mWidthLabel.Location = new System.Drawing.Point(37, 104);
			this.mWidthLabel.Name = "mWidthLabel";
			this.mWidthLabel.Size = new System.Drawing.Size(42, 13);
			this.mWidthLabel.TabIndex = 11;
			this.mWidthLabel.Text = "~Width";
			//
			// mCoverageLabel
			//
			this.mCoverageLabel.AutoSize = true;
			this.mCoverageLabel.Location = new System.Drawing.Point(37, 84);
			this.mCoverageLabel.Name = "mCoverageLabel";
			this.mCoverageLabel.Size = new System.Drawing.Size(60, 13);
			this.mCoverageLabel.TabIndex = 10;
			this.mCoverageLabel.Text = "~Coverage";
			//
			// mCalipersLabel
			//
			this.mCalipersLabel.AutoSize = true;
			this.mCalipersLabel.Location = new System.Drawing.Point(37, 64);
			this.mCalipersLabel.Name = "mCalipersLabel";
			this.mCalipersLabel.Size = new System.Drawing.Size(84, 13);
			this.mCalipersLabel.TabIndex = 9;
			this.mCalipersLabel.Text = "~Caliper Failures";
			//
			// mDistanceLabel
			//
			this.mDistanceLabel.AutoSize = true;
			this.mDistanceLabel.Location = new System.Drawing.Point(37, 44);
			this.mDistanceLabel.Name = "mDistanceLabel";
			this.mDistanceLabel.Size = new System.Drawing.Size(56, 13);
			this.mDistanceLabel.TabIndex = 8;
			this.mDistanceLabel.Text = "~Distance";
			//
			// mContrastLabel
			//
			this.mContrastLabel.AutoSize = true;
			this.mContrastLabel.Location = new System.Drawing.Point(37, 24);
			this.mContrastLabel.Name = "mContrastLabel";
			this.mContrastLabel.Size = new System.Drawing.Size(53, 13);
			this.mContrastLabel.TabIndex = 7;
			this.mContrastLabel.Text = "~Contrast";
			//
			// mNoSuggestedParamsLabel
			//
			this.mNoSuggestedParamsLabel.AutoSize = true;
			this.mNoSuggestedParamsLabel.Location = new System.Drawing.Point(195, 109);
			this.mNoSuggestedParamsLabel.MaximumSize = new System.Drawing.Size(350, 0);
			this.mNoSuggestedParamsLabel.Name = "mNoSuggestedParamsLabel";
			this.mNoSuggestedParamsLabel.Size = new System.Drawing.Size(332, 26);
			this.mNoSuggestedParamsLabel.TabIndex = 14;
			this.mNoSuggestedParamsLabel.Text = "~There are no Suggested Run Params because the tool is untrained.";
			//
			// mRunParamsEdit
			//
			this.mRunParamsEdit.Location = new System.Drawing.Point(145, 21);
			this.mRunParamsEdit.Name = "mRunParamsEdit";
			this.mRunParamsEdit.Size = new System.Drawing.Size(481, 352);
			this.mRunParamsEdit.TabIndex = 9;
			this.mRunParamsEdit.TabStop = false;
			//
			// CogCopySuggestedEditV2
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mNoSuggestedParamsLabel);
			this.Controls.Add(this.mItemsGroupBox);
			this.Controls.Add(this.mCopyButton);
			this.Controls.Add(this.mRunParamsEdit);
			this.Name = "CogCopySuggestedEditV2";
			this.Size = new System.Drawing.Size(622, 374);
			this.mItemsGroupBox.ResumeLayout(false);
			this.mItemsGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
