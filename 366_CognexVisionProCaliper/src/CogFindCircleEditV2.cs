/*
 * A WinForms edit control for a CogFindCircleTool that shows and edits the tool's run parameters,
 * its nested caliper parameters and its results across several tab pages. When the subject is set,
 * the InitializeFromSubject override subscribes to the Changed events of the run params and
 * caliper params through InitParamsFromSubject, then each Setup method copies current values into
 * the child controls. Later changes come back through SubjectValuesChanged and the two Changed
 * handlers, which re-run only the Setup methods that match the set state-flag bits. The edge pair
 * width box and the edge mode radio buttons have no property path, so their handlers write the
 * caliper edge positions and mode directly, and queue the write while the subject is in use. A
 * selected point result is kept in step between the embedded grid, the optional floating results
 * control and the composite shapes stored in the last run record.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Caliper;
using Cognex.VisionPro.Caliper.Implementation.Internal;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Caliper
{
	/// <summary>
	/// Edit control for the CogFindCircleTool.
	/// </summary>
	[ToolboxBitmap(typeof(CogFindCircleEditV2))]
	[ToolboxItem(true)]
	public class CogFindCircleEditV2 : CogToolEditControlBaseV2
	{
		/// <summary>
		/// Held in use while SetupCaliperSettingsTab writes numEdgePairWidth.Value, so
		/// numEdgePairWidth_ValueChanged can tell a programmatic update from a user edit and does
		/// not write the value back to the caliper.
		/// </summary>
		private CogInUseFlag mEdgePairWidthFlag;
		/// <summary>
		/// Held in use while SetupCaliperSettingsTab sets the edge mode radio buttons, so
		/// radEdgeModeSingle_CheckedChanged does not toggle the caliper mode in response to a sync.
		/// </summary>
		private CogInUseFlag mEdgeModeFlag;
		/// <summary>
		/// Cached caliper edge mode, read by SetupEdgePairWidthEnablement; it falls back to
		/// SingleEdge whenever there is no caliper params object.
		/// </summary>
		private CogCaliperEdgeModeConstants mEdgeMode;
		/// <summary>
		/// The run params object this control is currently subscribed to, kept so the handler can
		/// be removed from that same object when the subject changes or the control is disposed.
		/// </summary>
		private CogFindCircle mRunParams;
		/// <summary>
		/// The caliper params object currently subscribed to; it can be swapped by
		/// runParams_Changed without the run params object changing.
		/// </summary>
		private CogCaliper mCaliperRunParams;
		/// <summary>
		/// Stays null until the base class asks for a floating results control, so every use below
		/// checks for null first.
		/// </summary>
		private CogFindCircleResultsCtrl ctrlFloatingResults;
		/// <summary>
		/// Lets SetEdgePairWidth be placed on the property provider's delegate queue with its width
		/// argument.
		/// </summary>
		private delegate void SetEdgePairWidthDelegate(double dWidth);
		/// <summary>
		/// Lets SetSelectedResultGraphic be placed on the loop-safe delegate queue with the
		/// selected ID.
		/// </summary>
		private delegate void SetSelectedResultGraphicDelegate(int iD);

		/// <summary>
		/// Constructor.
		/// </summary>
		public CogFindCircleEditV2()
			: base(true) // floatable control
		{
			// Required by the WinForms designer
			InitializeComponent();

			// The subject is null until the first Subject assignment, 
			// but its use will never be controlled by this control.
			mEdgePairWidthFlag = new CogInUseFlag();
			mEdgeModeFlag = new CogInUseFlag();
			// Same default that InitParamsFromSubject uses when no caliper params exist.
			mEdgeMode = CogCaliperEdgeModeConstants.SingleEdge;
			mRunParams = null;
			mCaliperRunParams = null;

			ctrlFloatingResults = null;

			RegisterComponent(ctrlExpectedCircularArc);
			RegisterComponent(ctrlCaliperScoring);
			RegisterComponent(ctrlCircleResult);
			RegisterComponent(ctrlCircularArcResult);

			// Selection in the embedded point results grid is forwarded to the floating results
			// control and to the result graphics.
			ctrlPointResults.SelectedIDChanged += new CogFindCircleResultsCtrl.SelectedIDChangedDelegate(ctrlPointResults_SelectedIDChanged);

			// Runs after InitializeComponent because it overwrites the designer's placeholder
			// texts, the ones that start with "~".
			LocalizeStrings();
		}

		/// <summary>
		/// Returns the localized text associated with key.
		/// </summary>
		private string GetLocalText(string key)
		{
			// Every caption and tooltip in this control is looked up through the single
			// caliper-controls resource key type.
			return (CogLocalizer.GetString(typeof(Implementation.Resources.CogCaliperControlsResourceKeys), key));
		}

		/// <summary>
		/// Retrieve the localized strings and assign them to display elements.
		/// </summary>
		private void LocalizeStrings()
		{
			// tabpage text 
			tpgSettings.Text = GetLocalText("RkCaliperTabCaptionSettings");
			// Several captions reuse keys with the FindLine or Caliper prefix, so changing one of
			// those strings also changes it in the controls that share the key.
			tpgCaliperSettings.Text = GetLocalText("RkFindLineTabCaptionCaliperSettings");
			tpgCaliperScoring.Text = GetLocalText("RkFindLineTabCaptionCaliperScoring");
			tpgGraphics.Text = GetLocalText("RkCaliperTabCaptionGraphics");
			tpgResults.Text = GetLocalText("RkCaliperTabCaptionResults");
			tpgPointResults.Text = GetLocalText("RkFindLineTabCaptionPointResults");
			
			// Caliper group box
			grpCaliper.Text = GetLocalText("RkFindLineSettingsCaliper");
			mToolTips.SetToolTip(grpCaliper, GetLocalText("RkFindLineSettingsTipCaliper"));

			grpExpectedCircularArc.Text = GetLocalText("RkFindCircleSettingsExpectedCircularArc");
			mToolTips.SetToolTip(grpExpectedCircularArc, GetLocalText("RkFindCircleSettingsTipExpectedCircularArc"));

			// Number of calipers
			lblNumberOfCalipers.Text = GetLocalText("RkFindLineSettingsNumberOfCalipers");
			// The same tooltip is set on the label and on its numeric box, so hovering over either
			// one shows it.
			mToolTips.SetToolTip(lblNumberOfCalipers, GetLocalText("RkFindCircleSettingsTipNumberOfCalipers"));
			mToolTips.SetToolTip(numNumberOfCalipers, GetLocalText("RkFindCircleSettingsTipNumberOfCalipers"));

			// Search length
			lblSearchLength.Text = GetLocalText("RkFindLineSettingsSearchLength");
			mToolTips.SetToolTip(lblSearchLength, GetLocalText("RkFindLineSettingsTipSearchLength"));
			mToolTips.SetToolTip(numSearchLength, GetLocalText("RkFindLineSettingsTipSearchLength"));

			// Projection length
			lblProjectionLength.Text = GetLocalText("RkFindLineSettingsProjectionLength");
			mToolTips.SetToolTip(lblProjectionLength, GetLocalText("RkFindLineSettingsTipProjectionLength"));
			mToolTips.SetToolTip(numProjectionLength, GetLocalText("RkFindLineSettingsTipProjectionLength"));

			// Search Direction
			lblSearchDirection.Text = GetLocalText("RkFindLineSettingsSearchDirection");
			mToolTips.SetToolTip(lblSearchDirection, GetLocalText("RkFindCircleSettingsTipSearchDirection"));
			radInward.Text = GetLocalText("RkFindCircleSettingsInward");
			mToolTips.SetToolTip(radInward, GetLocalText("RkFindCircleSettingsTipInward"));
			radOutward.Text = GetLocalText("RkFindCircleSettingsOutward");
			mToolTips.SetToolTip(radOutward, GetLocalText("RkFindCircleSettingsTipOutward"));

			// Fitter group box
			grpFitter.Text = GetLocalText("RkFindLineSettingsFitter");
			mToolTips.SetToolTip(grpFitter, GetLocalText("RkFindLineSettingsTipFitter"));

			// Radius Constraint
			chkRadiusConstraint.Text = GetLocalText("RkFindCircleSettingsRadiusConstraint");
			mToolTips.SetToolTip(chkRadiusConstraint, GetLocalText("RkFindCircleSettingsTipEnableRadiusConstraint"));
			mToolTips.SetToolTip(numRadiusConstraint, GetLocalText("RkFindCircleSettingsTipRadiusConstraint"));

			// Number to Ignore
			lblNumberToIgnore.Text = GetLocalText("RkFindLineSettingsNumberToIgnore");
			mToolTips.SetToolTip(lblNumberToIgnore, GetLocalText("RkFindLineSettingsTipNumberToIgnore"));
			mToolTips.SetToolTip(numNumberToIgnore, GetLocalText("RkFindLineSettingsTipNumberToIgnore"));

			// Decrement Number to Ignore
			chkDecrementNumberToIgnore.Text = GetLocalText("RkFindLineSettingsDecrementNumberToIgnore");
			mToolTips.SetToolTip(chkDecrementNumberToIgnore, GetLocalText("RkFindLineSettingsTipDecrementNumberToIgnore"));

			//Edge mode
			grpEdgeMode.Text = GetLocalText("RkCaliperSettingsEdgeMode");
			mToolTips.SetToolTip(grpEdgeMode, GetLocalText("RkCaliperSettingsTipEdgeMode"));
			radEdgeModeSingle.Text = GetLocalText("RkCaliperSettingsSingleEdge");
			mToolTips.SetToolTip(radEdgeModeSingle, GetLocalText("RkCaliperSettingsTipSingleEdge"));
			radEdgeModePair.Text = GetLocalText("RkCaliperSettingsEdgePair");
			mToolTips.SetToolTip(radEdgeModePair, GetLocalText("RkCaliperSettingsTipEdgePair"));
			grpEdge0Polarity.Text = GetLocalText("RkCaliperSettingsEdge0Polarity");
			mToolTips.SetToolTip(grpEdge0Polarity, GetLocalText("RkCaliperSettingsTipEdge0Polarity"));
			grpEdge1Polarity.Text = GetLocalText("RkCaliperSettingsEdge1Polarity");
			mToolTips.SetToolTip(grpEdge1Polarity, GetLocalText("RkCaliperSettingsTipEdge1Polarity"));
			radEdge0DarkToLight.Text = GetLocalText("RkCaliperSettingsDarkToLight");
			mToolTips.SetToolTip(radEdge0DarkToLight, GetLocalText("RkCaliperSettingsTipDarkToLight"));
			radEdge0LightToDark.Text = GetLocalText("RkCaliperSettingsLightToDark");
			mToolTips.SetToolTip(radEdge0LightToDark, GetLocalText("RkCaliperSettingsTipLightToDark"));
			radEdge0AnyPolarity.Text = GetLocalText("RkCaliperSettingsAnyPolarity");
			mToolTips.SetToolTip(radEdge0AnyPolarity, GetLocalText("RkCaliperSettingsTipAnyPolarity"));
			radEdge1DarkToLight.Text = GetLocalText("RkCaliperSettingsDarkToLight");
			mToolTips.SetToolTip(radEdge1DarkToLight, GetLocalText("RkCaliperSettingsTipDarkToLight"));
			radEdge1LightToDark.Text = GetLocalText("RkCaliperSettingsLightToDark");
			mToolTips.SetToolTip(radEdge1LightToDark, GetLocalText("RkCaliperSettingsTipLightToDark"));
			radEdge1AnyPolarity.Text = GetLocalText("RkCaliperSettingsAnyPolarity");
			mToolTips.SetToolTip(radEdge1AnyPolarity, GetLocalText("RkCaliperSettingsTipAnyPolarity"));
			lblEdgePairWidth.Text = GetLocalText("RkCaliperSettingsEdgePairWidth");
			mToolTips.SetToolTip(lblEdgePairWidth, GetLocalText("RkCaliperSettingsTipEdgePairWidth"));
			mToolTips.SetToolTip(numEdgePairWidth, GetLocalText("RkCaliperSettingsTipEdgePairWidth"));
			lblContrastThreshold.Text = GetLocalText("RkCaliperSettingsContrastThreshold");
			mToolTips.SetToolTip(lblContrastThreshold, GetLocalText("RkCaliperSettingsTipContrastThreshold"));
			mToolTips.SetToolTip(numContrastThreshold, GetLocalText("RkCaliperSettingsTipContrastThreshold"));
			lblFilterHalfSizePixels.Text = GetLocalText("RkCaliperSettingsFilterHalfSizePixels");
			mToolTips.SetToolTip(lblFilterHalfSizePixels, GetLocalText("RkCaliperSettingsTipFilterHalfSizePixels"));
			mToolTips.SetToolTip(numFilterHalfSizePixels, GetLocalText("RkCaliperSettingsTipFilterHalfSizePixels"));

			// group boxes
			grpInputs.Text = GetLocalText("RkFindLineGraphicsInputs");
			grpResults.Text = GetLocalText("RkCaliperTabCaptionResults");
			grpDiagnostics.Text = GetLocalText("RkCaliperGraphicsDiagnostics");
			mToolTips.SetToolTip(grpDiagnostics, GetLocalText("RkCaliperGraphicsTipDiagnostics"));

			// check boxes
			chkShowAllCaliperRegionsInputs.Text = GetLocalText("RkFindLineGraphicsShowAllCaliperRegionsInputs");
			mToolTips.SetToolTip(chkShowAllCaliperRegionsInputs, GetLocalText("RkFindLineGraphicsTipShowAllCaliperRegionsInputs"));
			chkShowBestFitCircle.Text = GetLocalText("RkFindCircleGraphicsShowBestFitCircle");
			mToolTips.SetToolTip(chkShowBestFitCircle, GetLocalText("RkFindCircleGraphicsTipShowBestFitCircle"));
			chkShowBestFitCircularArc.Text = GetLocalText("RkFindCircleGraphicsShowBestFitCircularArc");
			mToolTips.SetToolTip(chkShowBestFitCircularArc, GetLocalText("RkFindCircleGraphicsTipShowBestFitCircularArc"));
			chkShowUsedFitterDataPoints.Text = GetLocalText("RkFindLineGraphicsShowUsedFitterDataPoints");
			mToolTips.SetToolTip(chkShowUsedFitterDataPoints, GetLocalText("RkFindLineGraphicsTipShowUsedFitterDataPoints"));
			chkShowIgnoredFitterDataPoints.Text = GetLocalText("RkFindLineGraphicsShowIgnoredFitterDataPoints");
			mToolTips.SetToolTip(chkShowIgnoredFitterDataPoints, GetLocalText("RkFindLineGraphicsTipShowIgnoredFitterDataPoints"));
			chkShowCaliperEdgesFound.Text = GetLocalText("RkFindLineGraphicsShowCaliperEdgesFound");
			mToolTips.SetToolTip(chkShowCaliperEdgesFound, GetLocalText("RkFindLineGraphicsTipShowCaliperEdgesFound"));
			// Uses the same caption key as chkShowAllCaliperRegionsInputs but a different tooltip
			// key.
			chkShowAllCaliperRegions.Text = GetLocalText("RkFindLineGraphicsShowAllCaliperRegionsInputs");
			mToolTips.SetToolTip(chkShowAllCaliperRegions, GetLocalText("RkFindLineGraphicsTipShowAllCaliperRegions"));
			chkShowProjectionGraphs.Text = GetLocalText("RkFindLineGraphicsShowProjectionGraphs");
			mToolTips.SetToolTip(chkShowProjectionGraphs, GetLocalText("RkFindLineGraphicsTipShowProjectionGraphs"));
			chkShowFilteredGraphs.Text = GetLocalText("RkFindLineGraphicsShowFilteredGraphs");
			mToolTips.SetToolTip(chkShowFilteredGraphs, GetLocalText("RkFindLineGraphicsTipShowFilteredGraphs"));
			chkShowCaliperEdgesFoundOnProjectionImage.Text = GetLocalText("RkFindLineGraphicsShowCaliperEdgesFoundOnProjectionImage");
			mToolTips.SetToolTip(chkShowCaliperEdgesFoundOnProjectionImage, GetLocalText("RkFindLineGraphicsTipShowCaliperEdgesFoundOnProjectionImage"));
			lblShowInputImage.Text = GetLocalText("RkCaliperGraphicsShowInputImage");
			mToolTips.SetToolTip(lblShowInputImage, GetLocalText("RkCaliperGraphicsTipShowInputImage"));
			radShowInputImageWithoutCopy.Text = GetLocalText("RkCaliperGraphicsShowInputImageWithoutCopy");
			mToolTips.SetToolTip(radShowInputImageWithoutCopy, GetLocalText("RkCaliperGraphicsTipShowInputImageWithoutCopy"));		
			radShowInputImageWithCopy.Text = GetLocalText("RkCaliperGraphicsShowInputImageWithCopy");
			mToolTips.SetToolTip(radShowInputImageWithCopy, GetLocalText("RkCaliperGraphicsTipShowInputImageWithCopy"));		
			radShowInputImageNone.Text = GetLocalText("RkCaliperGraphicsShowInputImageNone");
			mToolTips.SetToolTip(radShowInputImageNone, GetLocalText("RkCaliperGraphicsTipShowInputImageNone"));
			chkShowAffineTransformedImage.Text = GetLocalText("RkCaliperGraphicsShowAffineTransformedImage");
			mToolTips.SetToolTip(chkShowAffineTransformedImage, GetLocalText("RkFindLineGraphicsTipShowAffineTransformedImage"));
			chkShowExpectedCircularArc.Text = GetLocalText("RkFindCircleGraphicsShowExpectedCircularArc");
			mToolTips.SetToolTip(chkShowExpectedCircularArc, GetLocalText("RkFindCircleGraphicsTipShowExpectedCircularArc"));

			// circle result
			grpCircleResult.Text = GetLocalText("RkFindCircleResultsCircle");
			mToolTips.SetToolTip(grpCircleResult, GetLocalText("RkFindCircleResultsTipCircle"));
			grpCircularArcResult.Text = GetLocalText("RkFindCircleResultsCircularArc");
			mToolTips.SetToolTip(grpCircularArcResult, GetLocalText("RkFindCircleResultsTipCircularArc"));
		}	

		/// <summary>
		/// Moves the Changed subscriptions from whatever objects were held before to the run params
		/// and caliper params of the current Subject, and refreshes the cached edge mode.
		/// </summary>
		private void InitParamsFromSubject()
		{
			// Deregister events first from the runparams & caliper runparams
			if (mRunParams != null)
				mRunParams.Changed -= new CogChangedEventHandler(runParams_Changed);
			// Cleared right after unsubscribing, so if the new subject has no run params both
			// fields stay null and no handler is left attached.
			mRunParams = null;
			if (mCaliperRunParams != null)
				mCaliperRunParams.Changed -= new CogChangedEventHandler(caliperRunParams_Changed);
			mCaliperRunParams = null;

			//These aren't ever nothing
			mEdgeMode = CogCaliperEdgeModeConstants.SingleEdge;

			// If Subject or its RunParams is null, both cached objects stay null and the Setup
			// methods fall back to their disabled or empty states.
			if (Subject != null && Subject.RunParams != null) {
				mRunParams = Subject.RunParams;
				mRunParams.Changed += new CogChangedEventHandler(runParams_Changed);
				// The caliper params object is optional, so the run params subscription can exist
				// without a caliper subscription.
				if (mRunParams.CaliperRunParams != null) {
					mEdgeMode = mRunParams.CaliperRunParams.EdgeMode;
					mCaliperRunParams = mRunParams.CaliperRunParams;
					mCaliperRunParams.Changed += new CogChangedEventHandler(caliperRunParams_Changed);
				}
			}
		}		     

		/// <summary>
		/// This property provides access to the <see cref="CogFindCircleTool">CogFindCircleTool</see> object this control displays/edits.
		/// </summary>
		/// <remarks>
		///	<para>
		///	The <see cref="Subject"/> property is initialized to null, 
		///	which represents a subject with uninitialized values.
		/// </para>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new CogFindCircleTool Subject
		{
			get
			{
				// The "as" cast returns null when no subject is set or when the base holds a
				// subject of another type.
				return GetSubject() as CogFindCircleTool;
			}
			set
			{
				SetSubject(value);
			}
		}

		/// <summary>
		/// Initializes the display subset based on the current Subject
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
			
			// Must run before the Setup calls, because SetupCaliperSettingsTab computes enablement
			// from mRunParams, mCaliperRunParams and mEdgeMode.
			InitParamsFromSubject();
			SetupSettingsTab();
			SetupCaliperSettingsTab();
			SetupCaliperScoringTab();
			SetupResultsTab();
			SetupPointResultsTab();
		}

		/// <summary>
		/// Handles the reactive updating of subject values and subject modified values.
		/// </summary>
		/// <param name="sender">Sender of the event.</param>
		/// <param name="e">Not used.</param>
		protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
		{
			// Each tested bit of e.StateFlags picks a group of refreshes: bit 256 re-syncs the
			// settings tab, bit 512 re-subscribes and refreshes the three parameter tabs, and bit
			// 1024 refreshes both results tabs; several bits can be set in one event.
			base.SubjectValuesChanged(sender, e);

			// Resynchronize data displayed in settings tab
			if ((e.StateFlags & 256L) != 0)
				SetupSettingsTab();

			// If the RunParams value changes, both tab pages Settings and Scoring
			// need updates.
			if ((e.StateFlags & 512L) != 0)
			{
				// Re-subscribing first means the Setup calls that follow read, and listen to, the
				// run params object that Subject holds now.
				InitParamsFromSubject();
				SetupSettingsTab();
				SetupCaliperSettingsTab();
				SetupCaliperScoringTab();
			}

			// If the results change, both the results tab and point results tab need updates.
			if ((e.StateFlags & 1024L) != 0)
			{
				SetupResultsTab();
				// Also re-syncs the floating results control through SetupFloatingResults.
				SetupPointResultsTab();
			}
		}

		/// <summary>
		/// Handles reactive updating of appropriate enablements when delegate queuing is changed
		/// </summary>
		protected override void EnableDelegateQueuingChanged()
		{
			base.EnableDelegateQueuingChanged();
			// Edge pair width enablement depends on EnableDelegateQueuing, because an in-use
			// subject can still take the width through the queue.
			SetupEdgePairWidthEnablement();
		}

		/// <summary>
		/// Handles reactive updating of appropriate enablements when the subject state changes
		/// </summary>
		protected override void SubjectInUseChanged()
		{ 
			base.SubjectInUseChanged();	

			SetupEdgePairWidthEnablement();
			// Edge mode enablement depends on SubjectInUse only, so it is refreshed here but not
			// when queuing changes.
			SetupEdgeModeEnablement();
		}

		/// <summary>
		/// Creates a results controls for the floating results window
		/// </summary>
		/// <returns>New results control</returns>
		protected override Control CreateFloatingResultsControl()
		{
			// Kept in the field so SetupFloatingResults and the selection handlers can reach it
			// later.
			ctrlFloatingResults = new CogFindCircleResultsCtrl();
			return ctrlFloatingResults;
		}

		/// <summary>
		/// Sets the subject of all the floating results controls.
		/// </summary>
		protected override void InitializeFloatingResults()
		{
			// The subject and selected ID are copied before the event is hooked, so the first copy
			// of the selected ID does not come back through ctrlFloatingResults_SelectedIDChanged.
			SetupFloatingResults();

			ctrlFloatingResults.SelectedIDChanged += new CogFindCircleResultsCtrl.SelectedIDChangedDelegate(ctrlFloatingResults_SelectedIDChanged);
		}

		/// <summary>
		/// Shows help topics for the tool
		/// </summary>
		protected override void OnHelpClick()
		{
			ShowBrowsigatorHelp(
				"CogFindCircleEditV2",
				CogLocalizer.GetString(typeof(Implementation.Resources.CogCaliperControlsResourceKeys), "RkBrowsigatorCogFindCircleEditV2"),
				@"ControlReference.chm", 
				@"CognexFindCircle.FindCircle.html");
		}

		/// <summary>
		/// Handle a tooltip button click event.
		/// </summary>
		/// <param name="pressed">true if the button has been pressed; false if it has been released.</param>
		protected override void OnToolTipsClick(bool pressed)
		{
			base.OnToolTipsClick(pressed);
			// The embedded point results control keeps its own tooltip switch, so it is set
			// separately from the base tooltips.
			ctrlPointResults.ShowToolTips = pressed;		
		}

		/// <summary>
		/// Adjusts the enablement of the edge pair width edit box based on the subject and mode
		/// </summary>
		private void SetupEdgePairWidthEnablement()
		{
			// Starts from the cached mode, and any missing subject, run params or caliper params
			// forces it off. Example: EdgePair with the subject in use and queuing on stays
			// enabled, because SetEdgePairWidthSafely will queue the write.
			bool b = (CogCaliperEdgeModeConstants.EdgePair == mEdgeMode);
			if (Subject == null)
				b = false;
			else if (mRunParams == null)
				b = false;
			else if (mCaliperRunParams == null)
				b = false;
			else if (SubjectInUse && !EnableDelegateQueuing)
				b = false;
			numEdgePairWidth.Enabled = b;
			lblEdgePairWidth.Enabled = b;
		}

		/// <summary>
		/// Adjusts the enablement of the edge mode groupbox based on the subject and mode
		/// </summary>
		private void SetupEdgeModeEnablement()
		{
			// Unlike the width box, the mode buttons are disabled whenever the subject is in use,
			// because radEdgeModeSingle_CheckedChanged writes the caliper directly and has no
			// queued path.
			bool b = true;
			if (Subject == null)
				b = false;
			else if (mRunParams == null)
				b = false;
			else if (mCaliperRunParams == null)
				b = false;
			else if (SubjectInUse)
				b = false;
			radEdgeModeSingle.Enabled = b;
			radEdgeModePair.Enabled = b;			
		}

		/// <summary>
		/// Sync the settings tab to the subject
		/// </summary>
		private void SetupSettingsTab()
		{
			AssertSafe();

			// A null subject or null run params clears the arc editor's subject.
			ctrlExpectedCircularArc.Subject = (Subject == null || Subject.RunParams == null) ? null : Subject.RunParams.ExpectedCircularArc;
			// The image is taken from the subject alone, so it can be set even when the arc
			// subject is null.
			ctrlExpectedCircularArc.Image = Subject == null ? null : Subject.InputImage;			
		}

		/// <summary>
		/// Sync the caliper tab to the subject
		/// </summary>
		private void SetupCaliperSettingsTab()
		{
			AssertSafe();

			if (Subject != null && Subject.RunParams != null && Subject.RunParams.CaliperRunParams != null)
			{
				CogCaliper calCaliper = Subject.RunParams.CaliperRunParams;
				double dEdge0PosInPixelsCenter = calCaliper.Edge0Position;
				double dEdge1PosInPixelsCenter = calCaliper.Edge1Position;
				// The displayed width is the distance between the two edge positions. Example:
				// Edge0 -5 and Edge1 5 give 10; Edge0 0 and Edge1 10 also give 10.
				double dWidth = dEdge1PosInPixelsCenter - dEdge0PosInPixelsCenter;

				// While the flag is in use, the ValueChanged event raised by this assignment is
				// ignored.
				using (mEdgePairWidthFlag.StartUsing())
				{
					numEdgePairWidth.Value = dWidth;
				}

				// The radio buttons show the caliper's own mode here, while the enablement calls
				// below use the cached mEdgeMode.
				bool b = calCaliper.EdgeMode == CogCaliperEdgeModeConstants.EdgePair;
				using (mEdgeModeFlag.StartUsing())
				{
					radEdgeModeSingle.Checked = !b;
					radEdgeModePair.Checked = b;
				}
				grpEdgeMode.Enabled = true;
				grpEdge0Polarity.Enabled = true;
				// The second polarity only applies to an edge pair, so its group is enabled just
				// in EdgePair mode.
				grpEdge1Polarity.Enabled = b;
				// Releases the forced disabled state that the else branch sets when there is no
				// caliper.
				mPropertyProvider.SetForceDisabled(numContrastThreshold, false);
				mPropertyProvider.SetForceDisabled(numFilterHalfSizePixels, false);
			}
			else
			{
				grpEdgeMode.Enabled = false;
				grpEdge0Polarity.Enabled = false;
				grpEdge1Polarity.Enabled = false;
				mPropertyProvider.SetForceDisabled(numContrastThreshold, true);
				mPropertyProvider.SetForceDisabled(numFilterHalfSizePixels, true);
			}
			// Runs after either branch, so the width box and mode buttons are recomputed whether
			// or not a caliper exists.
			SetupEdgePairWidthEnablement();
			SetupEdgeModeEnablement();		
		}

		/// <summary>
		/// Sets the edge pair width, in pixels, between the two caliper edge positions.
		/// </summary>
		private void SetEdgePairWidth(double dWidth)
		{
			// Each missing level returns silently, so a queued call made after the subject changed
			// has no effect.
			if (Subject == null)
				return;
			if (Subject.RunParams == null)
				return;
			if (Subject.RunParams.CaliperRunParams == null)
				return;

			// Centres the pair on zero, so width 10 becomes Edge0 -5 and Edge1 5, which
			// SetupCaliperSettingsTab reads back as 10.
			double dEdge0PosInPixelsCenter = -0.5*dWidth;
			double dEdge1PosInPixelsCenter = 0.5*dWidth;
			// Both position writes happen inside one event-suspender scope on the caliper params.
			using (new CogChangedEventSuspender(Subject.RunParams.CaliperRunParams))
			{
				Subject.RunParams.CaliperRunParams.Edge0Position = dEdge0PosInPixelsCenter;
				Subject.RunParams.CaliperRunParams.Edge1Position = dEdge1PosInPixelsCenter;
			}
		}

		/// <summary>
		/// While the subject is in use, the write is queued with the width boxed in an object array
		/// and the method returns without running the tool; otherwise it writes at once and re-runs
		/// the tool if the electric provider is active.
		/// </summary>
		private void SetEdgePairWidthSafely(double dWidth)
		{
			if (SubjectInUse)
			{
				mPropertyProvider.DelegateQueue.Enqueue(new DelegateQueueItem(new SetEdgePairWidthDelegate(SetEdgePairWidth), new object[] {dWidth}));
				return;
			}
			SetEdgePairWidth(dWidth);
			if (mElectricProvider.Active)
				Subject.Run();
		}
		private void numEdgePairWidth_ValueChanged(object sender, System.EventArgs e)
		{
			// Skips the updates that SetupCaliperSettingsTab makes while it holds the flag, so
			// only user edits reach the caliper.
			if (mEdgePairWidthFlag.InUse)
				return;
			SetEdgePairWidthSafely(numEdgePairWidth.Value);
		}

		/// <summary>
		/// Sync the scoring tab to the subject
		/// </summary>
		private void SetupCaliperScoringTab()
		{
			AssertSafe();

			// CaliperRunParams itself can be null, in which case the scoring editor also gets a
			// null subject.
			if (Subject == null)
				ctrlCaliperScoring.Subject = null;
			else if (Subject.RunParams == null)
				ctrlCaliperScoring.Subject = null;
			else
				ctrlCaliperScoring.Subject = Subject.RunParams.CaliperRunParams;
		}

		/// <summary>
		/// Sync the results tab to the subject
		/// </summary>
		private void SetupResultsTab()
		{
			AssertSafe();

			// Images are cleared on every sync, whether or not results exist.
			ctrlCircleResult.Image = null;
			ctrlCircularArcResult.Image = null;

			if (Subject == null || Subject.Results == null)
			{
				ctrlCircleResult.Subject = null;
				ctrlCircularArcResult.Subject = null;
			}
			else
			{
				// Circle and circular arc are read from the same results object on each sync.
				ctrlCircleResult.Subject = Subject.Results.GetCircle();
				ctrlCircularArcResult.Subject = Subject.Results.GetCircularArc();
			}
		}

		/// <summary>
		/// Sync the pointresults tab to the subject
		/// </summary>
		private void SetupPointResultsTab()
		{
			AssertSafe();

			ctrlPointResults.Subject = (Subject != null) ? Subject.Results : null;

			// Runs on every point-results sync, so the floating control never shows older results
			// than the embedded grid.
			SetupFloatingResults();
		}

		/// <summary>
		/// Sync the subject of floating results control to the subject.
		/// </summary>
		private void SetupFloatingResults()
		{
			// SetFloatingResultsSubject is called even before any floating control exists, and the
			// selected ID is copied only when one does.
			SetFloatingResultsSubject((Subject != null) ? Subject.Results : null);

			// Get the selected ID from whatever's currently being displayed
			if (ctrlFloatingResults != null)
				ctrlFloatingResults.SelectedID = ctrlPointResults.SelectedID;
		}

		/// <summary>
		/// Handles changes of the RunParams object.
		/// </summary>
		private void runParams_Changed(object sender, CogChangedEventArgs e)
		{
			// Changed can be raised off the UI thread, so the call is re-issued on the control's
			// thread with Invoke, which waits until the handler has finished there.
			if (InvokeRequired)
			{
				Invoke(new CogChangedEventHandler(runParams_Changed), new object[] { sender, e });
				return;
			}
			// Any of these bits refreshes only the settings tab; bit 8 is handled separately below
			// and re-subscribes the caliper.
			if (
				((e.StateFlags & 4L) != 0) ||
				((e.StateFlags & 128L) != 0)  ||
				((e.StateFlags & 2L) != 0)  ||
				((e.StateFlags & 64L) != 0)  ||
				((e.StateFlags & 16L) != 0) ||
				((e.StateFlags & 1L) != 0) ||
				((e.StateFlags & 32L) != 0)
				)
				SetupSettingsTab();
			if ((e.StateFlags & 8L) != 0)
			{
				if (mCaliperRunParams != null)
					mCaliperRunParams.Changed -= new CogChangedEventHandler(caliperRunParams_Changed);
				// Moves the caliper subscription from the old object to the one the run params
				// hold now, then recomputes the cached mode, which is SingleEdge if none.
				mCaliperRunParams = mRunParams.CaliperRunParams;
				mEdgeMode = (mCaliperRunParams == null) ? CogCaliperEdgeModeConstants.SingleEdge : mCaliperRunParams.EdgeMode;
				if (mCaliperRunParams != null)
					mCaliperRunParams.Changed += new CogChangedEventHandler(caliperRunParams_Changed);
				SetupCaliperSettingsTab();
				SetupCaliperScoringTab();
			}
		}

		/// <summary>
		/// Handles changes of the CogCaliper object (if there is one).
		/// </summary>
		private void caliperRunParams_Changed(object sender, CogChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				// Same marshalling onto the UI thread as in runParams_Changed.
				Invoke(new CogChangedEventHandler(caliperRunParams_Changed), new object[] { sender, e });
				return;
			}
			if (((e.StateFlags & 256L) != 0) ||
				((e.StateFlags & 32L) != 0) ||
				((e.StateFlags & 8L) != 0) ||
				((e.StateFlags & 64L) != 0) ||
				((e.StateFlags & 16L) != 0) ||
				((e.StateFlags & 1L) != 0) ||
				((e.StateFlags & 128L) != 0) ||
				((e.StateFlags & 512L) != 0)
				)
			{
				// Any of these bits refreshes the cached mode before the caliper tab sync, because
				// that sync's enablement reads mEdgeMode.
				mEdgeMode = (mCaliperRunParams == null) ? CogCaliperEdgeModeConstants.SingleEdge : mCaliperRunParams.EdgeMode;
				SetupCaliperSettingsTab();
			}

			// Bits 2 and 4 refresh only the scoring tab, and one event can also trigger the
			// caliper tab refresh above.
			if (((e.StateFlags & 2L) != 0) 
				|| ((e.StateFlags & 4L) != 0)
				)
			{
				SetupCaliperScoringTab();
			}
		}

		private void ctrlPointResults_SelectedIDChanged(object sender, int newSelectedID)
		{
			// Floating control may not exist yet.
			if (ctrlFloatingResults != null)
				ctrlFloatingResults.SelectedID = newSelectedID;

			// Highlighting may be deferred if the tool is running.
			SetSelectedResultGraphicSafely(newSelectedID);
		}

		private void ctrlFloatingResults_SelectedIDChanged(object sender, int newSelectedID)
		{
			// Keeps the embedded grid in step with a selection made in the floating window.
			ctrlPointResults.SelectedID = newSelectedID;

			SetSelectedResultGraphicSafely(newSelectedID);
		}

		/// <summary>
		/// Looks up a record two levels down the last run record by key, and returns null when
		/// there is no last run record or either key is missing.
		/// </summary>
		private ICogRecord SubRecordFromLastRunRecord(string sUpperName, string sLowerName)
		{
			if (LastRunRecord == null)
				return null;

			// Get the basic results
			int iNdx = LastRunRecord.SubRecords.IndexOfKey(sUpperName);
			if (iNdx < 0)
				return null;

			ICogRecord cogRecordUpper = LastRunRecord.SubRecords[iNdx] as ICogRecord;

			iNdx = cogRecordUpper.SubRecords.IndexOfKey(sLowerName);
			if (iNdx < 0)
				return null;

			ICogRecord cogRecordLower = cogRecordUpper.SubRecords[iNdx] as ICogRecord;

			return cogRecordLower;
		}

		/// <summary>
		/// Returns the composite result graphics stored under the InputImage record, or null when
		/// the record is absent or its content is not a graphic collection.
		/// </summary>
		private CogGraphicCollection GraphicsFromLastRunRecordInputImage()
		{
			if (LastRunRecord == null)
				return null;

			ICogRecord cogRecordLower = SubRecordFromLastRunRecord("InputImage", "CompositeResultGraphics");
			if (cogRecordLower == null)
				return null;
			CogGraphicCollection cogGraphicCollection = cogRecordLower.Content as CogGraphicCollection;
			return cogGraphicCollection;
		}

		private CogCompositeShape GraphicsFromLastRunRecordRegionData(int iNdx)
		{
			if (LastRunRecord == null)
				return null;
			// The key is built from the caliper index, so index 3 becomes "RegionData_Caliper3",
			// and its FoundEdges sub-record holds that caliper's shape.
			string sResultName = "RegionData_Caliper" + iNdx;
			ICogRecord cogRecordLower = SubRecordFromLastRunRecord(sResultName, "FoundEdges");
			if (cogRecordLower == null)
				return null;
			CogCompositeShape cogCompositeShape = cogRecordLower.Content as CogCompositeShape;
			return cogCompositeShape;
		}

		private void SetSelectedResultGraphicHelper(int iD, CogCompositeShape aCS)
		{
			// Each shape whose ID matches is selected and every other shape is deselected, so
			// calling this for every shape leaves only matching IDs highlighted.
			if (aCS != null)
			{
				if (aCS.ID == iD)
					aCS.Selected = true;
				else
					aCS.Selected = false;
			}
		}

		private void SetSelectedResultGraphicHelper(int iD, CogGraphicCollection aGC)
		{
			if (aGC == null)
				return;

			int iCount = aGC.Count;
			for(int iNdx = 0; iNdx < iCount; iNdx++)
			{
				// Graphics that are not composite shapes become null through the cast and are
				// skipped by the shape overload.
				ICogGraphic g = aGC[iNdx];
				CogCompositeShape cs = g as CogCompositeShape;
				SetSelectedResultGraphicHelper(iD, cs);
			}
		}

		/// <summary>
		/// Updates the selection state of the input image graphics, then walks the region data
		/// records from index 0 upward until the first missing index. Example: records for calipers
		/// 0, 1 and 2 are visited, and the lookup for 3 returns null and ends the walk.
		/// </summary>
		private void SetSelectedResultGraphic(int iD)
		{
			ICogRecord r = LastRunRecord;
			if (r == null)
				return;

			CogGraphicCollection gc;

			gc = GraphicsFromLastRunRecordInputImage();
			SetSelectedResultGraphicHelper(iD, gc);

			CogCompositeShape cs;
			int iNdx = 0;
			bool bKeepGoing = true;
			while (bKeepGoing)
			{
				cs = GraphicsFromLastRunRecordRegionData(iNdx);
				if (cs == null)
					bKeepGoing = false;
				else
				{
					SetSelectedResultGraphicHelper(iD, cs);
				}
				iNdx++;
			}
		}

		private void SetSelectedResultGraphicSafely(int iD)
		{
			if (SubjectInUse)
			{
				// While the tool is running, the highlight is queued on the property provider's
				// loop-safe queue, not on the DelegateQueue used for the edge pair width.
				mPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new SetSelectedResultGraphicDelegate(SetSelectedResultGraphic), new object[] { iD }));
				return;
			}
			SetSelectedResultGraphic(iD);
		}
 
		/// <summary>
		/// Handle the shape click event from the record display.
		/// Changes the selected point in the data grid to match the user's
		/// selection of the point in the graphics.
		/// </summary>
		/// <param name="sender">the display</param>
		/// <param name="e">the event args, including the selected shape</param>
		protected override void OnShapeClick(object sender, CogShapeEventArgs e)
		{
			// A click on a shape that is not a composite keeps iSelectedID at -1, which clears the
			// selection in both grids.
			base.OnShapeClick(sender, e);

			int iSelectedID = -1;
			CogCompositeShape cs = e.Shape as CogCompositeShape;
			if (cs != null)
			{
				iSelectedID = cs.ID;
				// Negative IDs mark shapes that are not user-selectable, so the click leaves the
				// selection unchanged.
				if (iSelectedID < 0)
					return;			// it's not user-selectable
				if (LastRunRecord == null)
					return;			// there's nothing to select
				CogGraphicCollection gc;
				bool b = false;

				// Membership in the input image collection is checked by identity with IndexOf.
				gc = GraphicsFromLastRunRecordInputImage();
				if (gc != null) 
					if (gc.IndexOf(cs) >= 0)
						b = true;
				int iNdx = 0;
				bool bKeepGoing = true;
				// If the shape is not in the input image collection, the per-caliper shapes are
				// searched by ID until a match or the first missing index; the index only advances
				// on a mismatch.
				while (!b && bKeepGoing)
				{
					cs = GraphicsFromLastRunRecordRegionData(iNdx);
					if (cs == null)
						bKeepGoing = false;
					else if (cs.ID == iSelectedID)
						b = true;
					else
						iNdx++;
				}
				// A shape not found in the last run record leaves both grids as they were.
				if (!b)
					return;  // couldn't find it
			}

			// Only the grids are updated here; any graphic highlighting follows from their
			// SelectedIDChanged handling.
			ctrlPointResults.SelectedID = iSelectedID;
			if (ctrlFloatingResults != null)
				ctrlFloatingResults.SelectedID = iSelectedID;
		}

		/// <summary>
		/// Changes the edge mode of the CogCaliper object (if there is one).
		/// </summary>
		private void radEdgeModeSingle_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only one radio button has this handler, and CheckedChanged fires both when it is
			// checked and when it is unchecked, so a click on either button reaches this method.
			if (mEdgeModeFlag.InUse)
				return;

			AssertSafe();

			if (Subject == null)
				return;
			if (Subject.RunParams == null)
				return;
			if (Subject.RunParams.CaliperRunParams == null)
				return;
			using (CogChangedEventSuspender suspender = new CogChangedEventSuspender(Subject.RunParams.CaliperRunParams))
			{
				double dEdge0 = Subject.RunParams.CaliperRunParams.Edge0Position;
				double dEdge1 = Subject.RunParams.CaliperRunParams.Edge1Position;
				// The width is kept across the switch. Example: EdgePair with -5 and 5 becomes
				// SingleEdge with 0 and 10, and SingleEdge with 0 and 10 becomes EdgePair with -5
				// and 5.
				double dWidth = dEdge1 - dEdge0;

				// The new mode is the opposite of the caliper's current mode, not the radio
				// buttons' state.
				if (Subject.RunParams.CaliperRunParams.EdgeMode == CogCaliperEdgeModeConstants.EdgePair)
				{
					Subject.RunParams.CaliperRunParams.EdgeMode = CogCaliperEdgeModeConstants.SingleEdge;
					Subject.RunParams.CaliperRunParams.Edge0Position = 0.0;
					Subject.RunParams.CaliperRunParams.Edge1Position = dWidth;
				}
				else
				{
					Subject.RunParams.CaliperRunParams.EdgeMode = CogCaliperEdgeModeConstants.EdgePair;
					Subject.RunParams.CaliperRunParams.Edge0Position = -0.5 * dWidth;
					Subject.RunParams.CaliperRunParams.Edge1Position = 0.5 * dWidth;
				}
			}

			// Re-runs the tool after the suspender scope has closed, and only when the electric
			// provider is active.
			if (mElectricProvider.Active)
				Subject.Run();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// Removing the handlers stops the run params and caliper objects from calling back
			// into a disposed control.
			if (disposing)
			{
				if (mRunParams != null)
					mRunParams.Changed -= new CogChangedEventHandler(runParams_Changed);
				if (mCaliperRunParams != null)
					mCaliperRunParams.Changed -= new CogChangedEventHandler(caliperRunParams_Changed);
			}

			// The base class is disposed last, after this control's subscriptions have been
			// removed.
			base.Dispose(disposing);
		}

		#region Designer Code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox grpCircleResult;
		private System.Windows.Forms.GroupBox grpCircularArcResult;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numNumberOfCalipers;
		private System.Windows.Forms.Label lblNumberOfCalipers;
		private System.Windows.Forms.Label lblSearchDirection;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numProjectionLength;
		private System.Windows.Forms.Label lblProjectionLength;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numSearchLength;
		private System.Windows.Forms.Label lblSearchLength;
		private System.Windows.Forms.GroupBox grpCaliper;
		private System.Windows.Forms.GroupBox grpExpectedCircularArc;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numNumberToIgnore;
		private System.Windows.Forms.Label lblNumberToIgnore;
		private System.Windows.Forms.CheckBox chkDecrementNumberToIgnore;
		private System.Windows.Forms.GroupBox grpFitter;
		private System.Windows.Forms.TabPage tpgCaliperSettings;
		private System.Windows.Forms.TabPage tpgCaliperScoring;
		private System.Windows.Forms.TabPage tpgGraphics;
		private System.Windows.Forms.TabPage tpgResults;
		private System.Windows.Forms.TabPage tpgPointResults;
		private Cognex.VisionPro.CogCircularArcEditV2 ctrlExpectedCircularArc;
		private Cognex.VisionPro.Caliper.CogCaliperScoringEditV2 ctrlCaliperScoring;
		private Cognex.VisionPro.CogCircleEditV2 ctrlCircleResult;
		private Cognex.VisionPro.CogCircularArcEditV2 ctrlCircularArcResult;
		private System.Windows.Forms.GroupBox grpEdgeMode;
		private System.Windows.Forms.Label lblEdgePairWidth;
		private System.Windows.Forms.GroupBox grpEdge1Polarity;
		private System.Windows.Forms.RadioButton radEdge1AnyPolarity;
		private System.Windows.Forms.RadioButton radEdge1LightToDark;
		private System.Windows.Forms.RadioButton radEdge1DarkToLight;
		/// <summary>
		/// This box has no property path; its value is derived from the two edge positions and is
		/// handled by numEdgePairWidth_ValueChanged.
		/// </summary>
		private Cognex.VisionPro.Implementation.CogNumericUpDown numEdgePairWidth;
		private System.Windows.Forms.Label lblDivider;
		private System.Windows.Forms.RadioButton radEdgeModePair;
		/// <summary>
		/// Neither edge mode radio button has a property path; mode changes go only through
		/// radEdgeModeSingle_CheckedChanged.
		/// </summary>
		private System.Windows.Forms.RadioButton radEdgeModeSingle;
		private System.Windows.Forms.GroupBox grpEdge0Polarity;
		private System.Windows.Forms.RadioButton radEdge0AnyPolarity;
		private System.Windows.Forms.RadioButton radEdge0LightToDark;
		private System.Windows.Forms.RadioButton radEdge0DarkToLight;
		private System.Windows.Forms.Label lblFilterHalfSizePixels;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numFilterHalfSizePixels;
		private System.Windows.Forms.Label lblContrastThreshold;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numContrastThreshold;
		private System.Windows.Forms.GroupBox grpDiagnostics;
		private System.Windows.Forms.Label lblShowInputImage;
		private System.Windows.Forms.RadioButton radShowInputImageNone;
		private System.Windows.Forms.RadioButton radShowInputImageWithCopy;
		private System.Windows.Forms.RadioButton radShowInputImageWithoutCopy;
		private System.Windows.Forms.CheckBox chkShowExpectedCircularArc;
		private System.Windows.Forms.CheckBox chkShowAffineTransformedImage;
		private System.Windows.Forms.GroupBox grpResults;
		private System.Windows.Forms.CheckBox chkShowIgnoredFitterDataPoints;
		private System.Windows.Forms.CheckBox chkShowUsedFitterDataPoints;
		private System.Windows.Forms.CheckBox chkShowBestFitCircularArc;
		private System.Windows.Forms.CheckBox chkShowBestFitCircle;
		private System.Windows.Forms.CheckBox chkShowFilteredGraphs;
		private System.Windows.Forms.CheckBox chkShowProjectionGraphs;
		private System.Windows.Forms.CheckBox chkShowAllCaliperRegions;
		private System.Windows.Forms.CheckBox chkShowCaliperEdgesFound;
		private System.Windows.Forms.CheckBox chkShowCaliperEdgesFoundOnProjectionImage;
		private System.Windows.Forms.GroupBox grpInputs;
		private System.Windows.Forms.CheckBox chkShowAllCaliperRegionsInputs;
		/// <summary>
		/// The embedded grid whose SelectedID is the reference copied to the floating control and
		/// compared with result shape IDs.
		/// </summary>
		private Cognex.VisionPro.Caliper.Implementation.Internal.CogFindCircleResultsCtrl ctrlPointResults;
		private System.Windows.Forms.CheckBox chkRadiusConstraint;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numRadiusConstraint;
		private RadioButton radOutward;
		private RadioButton radInward;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogFindCircleEditV2));
			tpgCaliperSettings = new System.Windows.Forms.TabPage();
			lblFilterHalfSizePixels = new System.Windows.Forms.Label();
			numFilterHalfSizePixels = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			lblContrastThreshold = new System.Windows.Forms.Label();
			numContrastThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			grpEdgeMode = new System.Windows.Forms.GroupBox();
			lblEdgePairWidth = new System.Windows.Forms.Label();
			grpEdge1Polarity = new System.Windows.Forms.GroupBox();
			radEdge1AnyPolarity = new System.Windows.Forms.RadioButton();
			radEdge1LightToDark = new System.Windows.Forms.RadioButton();
			radEdge1DarkToLight = new System.Windows.Forms.RadioButton();
			numEdgePairWidth = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			lblDivider = new System.Windows.Forms.Label();
			radEdgeModePair = new System.Windows.Forms.RadioButton();
			radEdgeModeSingle = new System.Windows.Forms.RadioButton();
			grpEdge0Polarity = new System.Windows.Forms.GroupBox();
			radEdge0AnyPolarity = new System.Windows.Forms.RadioButton();
			radEdge0LightToDark = new System.Windows.Forms.RadioButton();
			radEdge0DarkToLight = new System.Windows.Forms.RadioButton();
			tpgCaliperScoring = new System.Windows.Forms.TabPage();
			ctrlCaliperScoring = new Cognex.VisionPro.Caliper.CogCaliperScoringEditV2();
			tpgGraphics = new System.Windows.Forms.TabPage();
			grpInputs = new System.Windows.Forms.GroupBox();
			chkShowAllCaliperRegionsInputs = new System.Windows.Forms.CheckBox();
			grpResults = new System.Windows.Forms.GroupBox();
			chkShowCaliperEdgesFoundOnProjectionImage = new System.Windows.Forms.CheckBox();
			chkShowFilteredGraphs = new System.Windows.Forms.CheckBox();
			chkShowProjectionGraphs = new System.Windows.Forms.CheckBox();
			chkShowAllCaliperRegions = new System.Windows.Forms.CheckBox();
			chkShowCaliperEdgesFound = new System.Windows.Forms.CheckBox();
			chkShowIgnoredFitterDataPoints = new System.Windows.Forms.CheckBox();
			chkShowUsedFitterDataPoints = new System.Windows.Forms.CheckBox();
			chkShowBestFitCircularArc = new System.Windows.Forms.CheckBox();
			chkShowBestFitCircle = new System.Windows.Forms.CheckBox();
			grpDiagnostics = new System.Windows.Forms.GroupBox();
			lblShowInputImage = new System.Windows.Forms.Label();
			radShowInputImageNone = new System.Windows.Forms.RadioButton();
			radShowInputImageWithCopy = new System.Windows.Forms.RadioButton();
			radShowInputImageWithoutCopy = new System.Windows.Forms.RadioButton();
			chkShowExpectedCircularArc = new System.Windows.Forms.CheckBox();
			chkShowAffineTransformedImage = new System.Windows.Forms.CheckBox();
			tpgResults = new System.Windows.Forms.TabPage();
			grpCircleResult = new System.Windows.Forms.GroupBox();
			ctrlCircleResult = new Cognex.VisionPro.CogCircleEditV2();
			grpCircularArcResult = new System.Windows.Forms.GroupBox();
			ctrlCircularArcResult = new Cognex.VisionPro.CogCircularArcEditV2();
			tpgPointResults = new System.Windows.Forms.TabPage();
			ctrlPointResults = new Cognex.VisionPro.Caliper.Implementation.Internal.CogFindCircleResultsCtrl();
			grpFitter = new System.Windows.Forms.GroupBox();
			chkRadiusConstraint = new System.Windows.Forms.CheckBox();
			numRadiusConstraint = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			lblNumberToIgnore = new System.Windows.Forms.Label();
			numNumberToIgnore = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			chkDecrementNumberToIgnore = new System.Windows.Forms.CheckBox();
			grpExpectedCircularArc = new System.Windows.Forms.GroupBox();
			ctrlExpectedCircularArc = new Cognex.VisionPro.CogCircularArcEditV2();
			grpCaliper = new System.Windows.Forms.GroupBox();
			radOutward = new System.Windows.Forms.RadioButton();
			radInward = new System.Windows.Forms.RadioButton();
			lblNumberOfCalipers = new System.Windows.Forms.Label();
			numNumberOfCalipers = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			lblSearchDirection = new System.Windows.Forms.Label();
			lblProjectionLength = new System.Windows.Forms.Label();
			numProjectionLength = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			lblSearchLength = new System.Windows.Forms.Label();
			numSearchLength = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			((System.ComponentModel.ISupportInitialize)(sbpIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(sbpStatusCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(sbpStatusMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(sbpProcessingTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(sbpTotalTime)).BeginInit();
			tabControl.SuspendLayout();
			tpgSettings.SuspendLayout();
			tpgCaliperSettings.SuspendLayout();
			grpEdgeMode.SuspendLayout();
			grpEdge1Polarity.SuspendLayout();
			grpEdge0Polarity.SuspendLayout();
			tpgCaliperScoring.SuspendLayout();
			tpgGraphics.SuspendLayout();
			grpInputs.SuspendLayout();
			grpResults.SuspendLayout();
			grpDiagnostics.SuspendLayout();
			tpgResults.SuspendLayout();
			grpCircleResult.SuspendLayout();
			grpCircularArcResult.SuspendLayout();
			tpgPointResults.SuspendLayout();
			grpFitter.SuspendLayout();
			grpExpectedCircularArc.SuspendLayout();
			grpCaliper.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			SuspendLayout();
			// 
			// sbrStatus
			// 
			sbrStatus.Location = new System.Drawing.Point(0, 382);
			// 
			// tbrButtons
			// 
			tbrButtons.Size = new System.Drawing.Size(748, 28);
			// 
			// sbpStatusMessage
			// 
			sbpStatusMessage.Width = 502;
			// 
			// imlButtons
			// 
			imlButtons.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream"));
			imlButtons.Images.SetKeyName(0, "");
			imlButtons.Images.SetKeyName(1, "");
			imlButtons.Images.SetKeyName(2, "");
			imlButtons.Images.SetKeyName(3, "");
			imlButtons.Images.SetKeyName(4, "");
			imlButtons.Images.SetKeyName(5, "");
			imlButtons.Images.SetKeyName(6, "");
			imlButtons.Images.SetKeyName(7, "");
			imlButtons.Images.SetKeyName(8, "");
			imlButtons.Images.SetKeyName(9, "");
			imlButtons.Images.SetKeyName(10, "");
			// 
			// tbbSave
			// 
			tbbSave.Enabled = true;
			// 
			// tbbSaveAs
			// 
			tbbSaveAs.Enabled = true;
			// 
			// sbpProcessingTime
			// 
			sbpProcessingTime.Text = "";
			// 
			// sbpTotalTime
			// 
			sbpTotalTime.Text = "";
			// 
			// mCogRecordsDisplay
			// 
			mCogRecordsDisplay.Size = new System.Drawing.Size(259, 354);
			// 
			// tabControl
			// 
			tabControl.Controls.Add(tpgCaliperSettings);
			tabControl.Controls.Add(tpgCaliperScoring);
			tabControl.Controls.Add(tpgGraphics);
			tabControl.Controls.Add(tpgResults);
			tabControl.Controls.Add(tpgPointResults);
			tabControl.Size = new System.Drawing.Size(489, 354);
			tabControl.Controls.SetChildIndex(tpgSettings, 0);
			tabControl.Controls.SetChildIndex(tpgPointResults, 0);
			tabControl.Controls.SetChildIndex(tpgResults, 0);
			tabControl.Controls.SetChildIndex(tpgGraphics, 0);
			tabControl.Controls.SetChildIndex(tpgCaliperScoring, 0);
			tabControl.Controls.SetChildIndex(tpgCaliperSettings, 0);
			// 
			// tpgSettings
			// 
			tpgSettings.Controls.Add(grpCaliper);
			tpgSettings.Controls.Add(grpExpectedCircularArc);
			tpgSettings.Controls.Add(grpFitter);
			tpgSettings.Size = new System.Drawing.Size(481, 328);
			// 
			// lblControlState
			// 
			lblControlState.Location = new System.Drawing.Point(9, 487);
			// 
			// tpgCaliperSettings
			// 
			tpgCaliperSettings.Controls.Add(lblFilterHalfSizePixels);
			tpgCaliperSettings.Controls.Add(numFilterHalfSizePixels);
			tpgCaliperSettings.Controls.Add(lblContrastThreshold);
			tpgCaliperSettings.Controls.Add(numContrastThreshold);
			tpgCaliperSettings.Controls.Add(grpEdgeMode);
			tpgCaliperSettings.Location = new System.Drawing.Point(4, 22);
			tpgCaliperSettings.Name = "tpgCaliperSettings";
			tpgCaliperSettings.Size = new System.Drawing.Size(481, 328);
			tpgCaliperSettings.TabIndex = 1;
			tpgCaliperSettings.Text = "Caliper Settings";
			// 
			// lblFilterHalfSizePixels
			// 
			lblFilterHalfSizePixels.AutoSize = true;
			lblFilterHalfSizePixels.Location = new System.Drawing.Point(41, 222);
			lblFilterHalfSizePixels.Name = "lblFilterHalfSizePixels";
			lblFilterHalfSizePixels.Size = new System.Drawing.Size(114, 13);
			lblFilterHalfSizePixels.TabIndex = 10;
			lblFilterHalfSizePixels.Text = "~Filter Half Size Pixels:";
			// 
			// numFilterHalfSizePixels
			// 
			numFilterHalfSizePixels.BackColor = System.Drawing.Color.White;
			mElectricProvider.SetElectric(numFilterHalfSizePixels, true);
			numFilterHalfSizePixels.Location = new System.Drawing.Point(270, 220);
			numFilterHalfSizePixels.Maximum = 32767;
			numFilterHalfSizePixels.Minimum = 1;
			numFilterHalfSizePixels.Name = "numFilterHalfSizePixels";
			mPropertyProvider.SetPath(numFilterHalfSizePixels, "RunParams.CaliperRunParams.FilterHalfSizeInPixels");
			numFilterHalfSizePixels.Size = new System.Drawing.Size(60, 20);
			mPropertyProvider.SetSubjectInUseMode(numFilterHalfSizePixels, CogSubjectInUseModeConstants.RunOrTrain);
			numFilterHalfSizePixels.TabIndex = 9;
			numFilterHalfSizePixels.Value = 2;
			// 
			// lblContrastThreshold
			// 
			lblContrastThreshold.AutoSize = true;
			lblContrastThreshold.Location = new System.Drawing.Point(41, 192);
			lblContrastThreshold.Name = "lblContrastThreshold";
			lblContrastThreshold.Size = new System.Drawing.Size(106, 13);
			lblContrastThreshold.TabIndex = 8;
			lblContrastThreshold.Text = "~Contrast Threshold:";
			// 
			// numContrastThreshold
			// 
			numContrastThreshold.BackColor = System.Drawing.Color.White;
			mElectricProvider.SetElectric(numContrastThreshold, true);
			numContrastThreshold.Location = new System.Drawing.Point(270, 190);
			numContrastThreshold.Maximum = 255;
			numContrastThreshold.Minimum = 0;
			numContrastThreshold.Name = "numContrastThreshold";
			mPropertyProvider.SetPath(numContrastThreshold, "RunParams.CaliperRunParams.ContrastThreshold");
			numContrastThreshold.Size = new System.Drawing.Size(70, 20);
			mPropertyProvider.SetSubjectInUseMode(numContrastThreshold, CogSubjectInUseModeConstants.RunOrTrain);
			numContrastThreshold.TabIndex = 7;
			numContrastThreshold.Value = 5;
			// 
			// grpEdgeMode
			// 
			grpEdgeMode.Controls.Add(lblEdgePairWidth);
			grpEdgeMode.Controls.Add(grpEdge1Polarity);
			grpEdgeMode.Controls.Add(numEdgePairWidth);
			grpEdgeMode.Controls.Add(lblDivider);
			grpEdgeMode.Controls.Add(radEdgeModePair);
			grpEdgeMode.Controls.Add(radEdgeModeSingle);
			grpEdgeMode.Controls.Add(grpEdge0Polarity);
			grpEdgeMode.Location = new System.Drawing.Point(12, 21);
			grpEdgeMode.Name = "grpEdgeMode";
			grpEdgeMode.Size = new System.Drawing.Size(430, 154);
			grpEdgeMode.TabIndex = 0;
			grpEdgeMode.TabStop = false;
			grpEdgeMode.Text = "~Edge Mode";
			// 
			// lblEdgePairWidth
			// 
			lblEdgePairWidth.AutoSize = true;
			lblEdgePairWidth.Enabled = false;
			lblEdgePairWidth.Location = new System.Drawing.Point(131, 127);
			lblEdgePairWidth.Name = "lblEdgePairWidth";
			lblEdgePairWidth.Size = new System.Drawing.Size(94, 13);
			lblEdgePairWidth.TabIndex = 13;
			lblEdgePairWidth.Text = "~Edge Pair Width:";
			// 
			// grpEdge1Polarity
			// 
			grpEdge1Polarity.Controls.Add(radEdge1AnyPolarity);
			grpEdge1Polarity.Controls.Add(radEdge1LightToDark);
			grpEdge1Polarity.Controls.Add(radEdge1DarkToLight);
			grpEdge1Polarity.Enabled = false;
			grpEdge1Polarity.Location = new System.Drawing.Point(226, 45);
			grpEdge1Polarity.Name = "grpEdge1Polarity";
			grpEdge1Polarity.Size = new System.Drawing.Size(170, 74);
			grpEdge1Polarity.TabIndex = 11;
			grpEdge1Polarity.TabStop = false;
			grpEdge1Polarity.Text = "~Edge 1 Polarity";
			// 
			// radEdge1AnyPolarity
			// 
			radEdge1AnyPolarity.AutoSize = true;
			mPropertyProvider.SetBitsToSetMask(radEdge1AnyPolarity, 3);
			radEdge1AnyPolarity.Checked = true;
			mElectricProvider.SetElectric(radEdge1AnyPolarity, true);
			mElectricProvider.SetElectricIconHidden(radEdge1AnyPolarity, true);
			radEdge1AnyPolarity.Location = new System.Drawing.Point(15, 52);
			radEdge1AnyPolarity.Name = "radEdge1AnyPolarity";
			mPropertyProvider.SetPath(radEdge1AnyPolarity, "RunParams.CaliperRunParams.Edge1Polarity");
			radEdge1AnyPolarity.Size = new System.Drawing.Size(87, 17);
			mPropertyProvider.SetSubjectInUseMode(radEdge1AnyPolarity, CogSubjectInUseModeConstants.RunOrTrain);
			radEdge1AnyPolarity.TabIndex = 5;
			radEdge1AnyPolarity.TabStop = true;
			radEdge1AnyPolarity.Text = "~Any Polarity";
			radEdge1AnyPolarity.UseVisualStyleBackColor = true;
			// 
			// radEdge1LightToDark
			// 
			radEdge1LightToDark.AutoSize = true;
			mPropertyProvider.SetBitsToClearMask(radEdge1LightToDark, 1);
			mPropertyProvider.SetBitsToSetMask(radEdge1LightToDark, 2);
			mElectricProvider.SetElectric(radEdge1LightToDark, true);
			mElectricProvider.SetElectricIconHidden(radEdge1LightToDark, true);
			radEdge1LightToDark.Location = new System.Drawing.Point(15, 34);
			radEdge1LightToDark.Name = "radEdge1LightToDark";
			mPropertyProvider.SetPath(radEdge1LightToDark, "RunParams.CaliperRunParams.Edge1Polarity");
			radEdge1LightToDark.Size = new System.Drawing.Size(93, 17);
			mPropertyProvider.SetSubjectInUseMode(radEdge1LightToDark, CogSubjectInUseModeConstants.RunOrTrain);
			radEdge1LightToDark.TabIndex = 4;
			radEdge1LightToDark.Text = "~Light to Dark";
			radEdge1LightToDark.UseVisualStyleBackColor = true;
			// 
			// radEdge1DarkToLight
			// 
			radEdge1DarkToLight.AutoSize = true;
			mPropertyProvider.SetBitsToClearMask(radEdge1DarkToLight, 2);
			mPropertyProvider.SetBitsToSetMask(radEdge1DarkToLight, 1);
			mElectricProvider.SetElectric(radEdge1DarkToLight, true);
			radEdge1DarkToLight.Location = new System.Drawing.Point(15, 16);
			radEdge1DarkToLight.Name = "radEdge1DarkToLight";
			mPropertyProvider.SetPath(radEdge1DarkToLight, "RunParams.CaliperRunParams.Edge1Polarity");
			radEdge1DarkToLight.Size = new System.Drawing.Size(93, 17);
			mPropertyProvider.SetSubjectInUseMode(radEdge1DarkToLight, CogSubjectInUseModeConstants.RunOrTrain);
			radEdge1DarkToLight.TabIndex = 3;
			radEdge1DarkToLight.Text = "~Dark to Light";
			radEdge1DarkToLight.UseVisualStyleBackColor = true;
			// 
			// numEdgePairWidth
			// 
			numEdgePairWidth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			numEdgePairWidth.BackColor = System.Drawing.Color.White;
			mElectricProvider.SetElectric(numEdgePairWidth, true);
			numEdgePairWidth.Location = new System.Drawing.Point(306, 125);
			numEdgePairWidth.Maximum = 100000;
			numEdgePairWidth.Minimum = 0;
			numEdgePairWidth.Name = "numEdgePairWidth";
			numEdgePairWidth.Size = new System.Drawing.Size(90, 20);
			numEdgePairWidth.TabIndex = 12;
			numEdgePairWidth.Value = 10;
			numEdgePairWidth.ValueChanged += new System.EventHandler(numEdgePairWidth_ValueChanged);
			// 
			// lblDivider
			// 
			lblDivider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			lblDivider.AutoSize = true;
			lblDivider.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			lblDivider.Location = new System.Drawing.Point(1, 32);
			lblDivider.MaximumSize = new System.Drawing.Size(0, 2);
			lblDivider.MinimumSize = new System.Drawing.Size(429, 2);
			lblDivider.Name = "lblDivider";
			lblDivider.Size = new System.Drawing.Size(429, 2);
			lblDivider.TabIndex = 14;
			// 
			// radEdgeModePair
			// 
			radEdgeModePair.AutoSize = true;
			mPropertyProvider.SetBitsToClearMask(radEdgeModePair, 1);
			mPropertyProvider.SetBitsToSetMask(radEdgeModePair, 2);
			mElectricProvider.SetElectric(radEdgeModePair, true);
			mElectricProvider.SetElectricIconHidden(radEdgeModePair, true);
			radEdgeModePair.Location = new System.Drawing.Point(241, 10);
			radEdgeModePair.Name = "radEdgeModePair";
			radEdgeModePair.Size = new System.Drawing.Size(78, 17);
			radEdgeModePair.TabIndex = 9;
			radEdgeModePair.Text = "~Edge Pair";
			radEdgeModePair.UseVisualStyleBackColor = true;
			// 
			// radEdgeModeSingle
			// 
			radEdgeModeSingle.AutoSize = true;
			mPropertyProvider.SetBitsToClearMask(radEdgeModeSingle, 2);
			mPropertyProvider.SetBitsToSetMask(radEdgeModeSingle, 1);
			radEdgeModeSingle.Checked = true;
			mElectricProvider.SetElectric(radEdgeModeSingle, true);
			radEdgeModeSingle.Location = new System.Drawing.Point(101, 10);
			radEdgeModeSingle.Name = "radEdgeModeSingle";
			radEdgeModeSingle.Size = new System.Drawing.Size(89, 17);
			radEdgeModeSingle.TabIndex = 8;
			radEdgeModeSingle.TabStop = true;
			radEdgeModeSingle.Text = "~Single Edge";
			radEdgeModeSingle.UseVisualStyleBackColor = true;
			radEdgeModeSingle.CheckedChanged += new System.EventHandler(radEdgeModeSingle_CheckedChanged);
			// 
			// grpEdge0Polarity
			// 
			grpEdge0Polarity.Controls.Add(radEdge0AnyPolarity);
			grpEdge0Polarity.Controls.Add(radEdge0LightToDark);
			grpEdge0Polarity.Controls.Add(radEdge0DarkToLight);
			grpEdge0Polarity.Location = new System.Drawing.Point(33, 45);
			grpEdge0Polarity.Name = "grpEdge0Polarity";
			grpEdge0Polarity.Size = new System.Drawing.Size(170, 74);
			grpEdge0Polarity.TabIndex = 10;
			grpEdge0Polarity.TabStop = false;
			grpEdge0Polarity.Text = "~Edge 0 Polarity";
			// 
			// radEdge0AnyPolarity
			// 
			radEdge0AnyPolarity.AutoSize = true;
			mPropertyProvider.SetBitsToSetMask(radEdge0AnyPolarity, 3);
			radEdge0AnyPolarity.Checked = true;
			mElectricProvider.SetElectric(radEdge0AnyPolarity, true);
			mElectricProvider.SetElectricIconHidden(radEdge0AnyPolarity, true);
			radEdge0AnyPolarity.Location = new System.Drawing.Point(24, 52);
			radEdge0AnyPolarity.Name = "radEdge0AnyPolarity";
			mPropertyProvider.SetPath(radEdge0AnyPolarity, "RunParams.CaliperRunParams.Edge0Polarity");
			radEdge0AnyPolarity.Size = new System.Drawing.Size(87, 17);
			mPropertyProvider.SetSubjectInUseMode(radEdge0AnyPolarity, CogSubjectInUseModeConstants.RunOrTrain);
			radEdge0AnyPolarity.TabIndex = 2;
			radEdge0AnyPolarity.TabStop = true;
			radEdge0AnyPolarity.Text = "~Any Polarity";
			radEdge0AnyPolarity.UseVisualStyleBackColor = true;
			// 
			// radEdge0LightToDark
			// 
			radEdge0LightToDark.AutoSize = true;
			mPropertyProvider.SetBitsToClearMask(radEdge0LightToDark, 1);
			mPropertyProvider.SetBitsToSetMask(radEdge0LightToDark, 2);
			mElectricProvider.SetElectric(radEdge0LightToDark, true);
			mElectricProvider.SetElectricIconHidden(radEdge0LightToDark, true);
			radEdge0LightToDark.Location = new System.Drawing.Point(24, 34);
			radEdge0LightToDark.Name = "radEdge0LightToDark";
			mPropertyProvider.SetPath(radEdge0LightToDark, "RunParams.CaliperRunParams.Edge0Polarity");
			radEdge0LightToDark.Size = new System.Drawing.Size(93, 17);
			mPropertyProvider.SetSubjectInUseMode(radEdge0LightToDark, CogSubjectInUseModeConstants.RunOrTrain);
			radEdge0LightToDark.TabIndex = 1;
			radEdge0LightToDark.Text = "~Light to Dark";
			radEdge0LightToDark.UseVisualStyleBackColor = true;
			// 
			// radEdge0DarkToLight
			// 
			radEdge0DarkToLight.AutoSize = true;
			mPropertyProvider.SetBitsToClearMask(radEdge0DarkToLight, 2);
			mPropertyProvider.SetBitsToSetMask(radEdge0DarkToLight, 1);
			mElectricProvider.SetElectric(radEdge0DarkToLight, true);
			radEdge0DarkToLight.Location = new System.Drawing.Point(24, 16);
			radEdge0DarkToLight.Name = "radEdge0DarkToLight";
			mPropertyProvider.SetPath(radEdge0DarkToLight, "RunParams.CaliperRunParams.Edge0Polarity");
			radEdge0DarkToLight.Size = new System.Drawing.Size(93, 17);
			mPropertyProvider.SetSubjectInUseMode(radEdge0DarkToLight, CogSubjectInUseModeConstants.RunOrTrain);
			radEdge0DarkToLight.TabIndex = 0;
			radEdge0DarkToLight.Text = "~Dark to Light";
			radEdge0DarkToLight.UseVisualStyleBackColor = true;
			// 
			// tpgCaliperScoring
			// 
			tpgCaliperScoring.Controls.Add(ctrlCaliperScoring);
			tpgCaliperScoring.Location = new System.Drawing.Point(4, 22);
			tpgCaliperScoring.Name = "tpgCaliperScoring";
			tpgCaliperScoring.Size = new System.Drawing.Size(481, 458);
			tpgCaliperScoring.TabIndex = 1;
			tpgCaliperScoring.Text = "Caliper Scoring";
			// 
			// ctrlCaliperScoring
			// 
			ctrlCaliperScoring.Location = new System.Drawing.Point(2, 2);
			ctrlCaliperScoring.Name = "ctrlCaliperScoring";
			ctrlCaliperScoring.Size = new System.Drawing.Size(480, 298);
			ctrlCaliperScoring.TabIndex = 0;
			// 
			// tpgGraphics
			// 
			tpgGraphics.Controls.Add(grpInputs);
			tpgGraphics.Controls.Add(grpResults);
			tpgGraphics.Controls.Add(grpDiagnostics);
			tpgGraphics.Location = new System.Drawing.Point(4, 22);
			tpgGraphics.Name = "tpgGraphics";
			tpgGraphics.Size = new System.Drawing.Size(481, 458);
			tpgGraphics.TabIndex = 1;
			tpgGraphics.Text = "Graphics";
			// 
			// grpInputs
			// 
			grpInputs.Controls.Add(chkShowAllCaliperRegionsInputs);
			grpInputs.Location = new System.Drawing.Point(17, 2);
			grpInputs.Name = "grpInputs";
			grpInputs.Size = new System.Drawing.Size(455, 40);
			grpInputs.TabIndex = 3;
			grpInputs.TabStop = false;
			grpInputs.Text = "~Inputs";
			// 
			// chkShowAllCaliperRegionsInputs
			// 
			chkShowAllCaliperRegionsInputs.AutoSize = true;
			chkShowAllCaliperRegionsInputs.Location = new System.Drawing.Point(12, 17);
			mPropertyProvider.SetMask(chkShowAllCaliperRegionsInputs, 4);
			mPropertyProvider.SetMaskEnabled(chkShowAllCaliperRegionsInputs, true);
			chkShowAllCaliperRegionsInputs.Name = "chkShowAllCaliperRegionsInputs";
			mPropertyProvider.SetPath(chkShowAllCaliperRegionsInputs, "CurrentRecordEnable");
			chkShowAllCaliperRegionsInputs.Size = new System.Drawing.Size(151, 17);
			mPropertyProvider.SetSubjectInUseMode(chkShowAllCaliperRegionsInputs, CogSubjectInUseModeConstants.RunOrTrain);
			chkShowAllCaliperRegionsInputs.TabIndex = 1;
			chkShowAllCaliperRegionsInputs.Text = "~Show All Caliper Regions";
			chkShowAllCaliperRegionsInputs.UseVisualStyleBackColor = true;
			// 
			// grpResults
			// 
			grpResults.Controls.Add(chkShowCaliperEdgesFoundOnProjectionImage);
			grpResults.Controls.Add(chkShowFilteredGraphs);
			grpResults.Controls.Add(chkShowProjectionGraphs);
			grpResults.Controls.Add(chkShowAllCaliperRegions);
			grpResults.Controls.Add(chkShowCaliperEdgesFound);
			grpResults.Controls.Add(chkShowIgnoredFitterDataPoints);
			grpResults.Controls.Add(chkShowUsedFitterDataPoints);
			grpResults.Controls.Add(chkShowBestFitCircularArc);
			grpResults.Controls.Add(chkShowBestFitCircle);
			grpResults.Location = new System.Drawing.Point(17, 45);
			grpResults.Name = "grpResults";
			grpResults.Size = new System.Drawing.Size(455, 169);
			grpResults.TabIndex = 2;
			grpResults.TabStop = false;
			grpResults.Text = "~ Results ";
			// 
			// chkShowCaliperEdgesFoundOnProjectionImage
			// 
			chkShowCaliperEdgesFoundOnProjectionImage.AutoSize = true;
			chkShowCaliperEdgesFoundOnProjectionImage.Location = new System.Drawing.Point(12, 148);
			mPropertyProvider.SetMask(chkShowCaliperEdgesFoundOnProjectionImage, 1024);
			mPropertyProvider.SetMaskEnabled(chkShowCaliperEdgesFoundOnProjectionImage, true);
			chkShowCaliperEdgesFoundOnProjectionImage.Name = "chkShowCaliperEdgesFoundOnProjectionImage";
			mPropertyProvider.SetPath(chkShowCaliperEdgesFoundOnProjectionImage, "LastRunRecordEnable");
			chkShowCaliperEdgesFoundOnProjectionImage.Size = new System.Drawing.Size(260, 17);
			mPropertyProvider.SetSubjectInUseMode(chkShowCaliperEdgesFoundOnProjectionImage, CogSubjectInUseModeConstants.RunOrTrain);
			chkShowCaliperEdgesFoundOnProjectionImage.TabIndex = 5;
			chkShowCaliperEdgesFoundOnProjectionImage.Text = "~Show Caliper Edges Found On Projection Image";
			chkShowCaliperEdgesFoundOnProjectionImage.UseVisualStyleBackColor = true;
			// 
			// chkShowFilteredGraphs
			// 
			chkShowFilteredGraphs.AutoSize = true;
			chkShowFilteredGraphs.Location = new System.Drawing.Point(12, 131);
			mPropertyProvider.SetMask(chkShowFilteredGraphs, 512);
			mPropertyProvider.SetMaskEnabled(chkShowFilteredGraphs, true);
			chkShowFilteredGraphs.Name = "chkShowFilteredGraphs";
			mPropertyProvider.SetPath(chkShowFilteredGraphs, "LastRunRecordEnable");
			chkShowFilteredGraphs.Size = new System.Drawing.Size(134, 17);
			mPropertyProvider.SetSubjectInUseMode(chkShowFilteredGraphs, CogSubjectInUseModeConstants.RunOrTrain);
			chkShowFilteredGraphs.TabIndex = 4;
			chkShowFilteredGraphs.Text = "~Show Filtered Graphs";
			chkShowFilteredGraphs.UseVisualStyleBackColor = true;
			// 
			// chkShowProjectionGraphs
			// 
			chkShowProjectionGraphs.AutoSize = true;
			chkShowProjectionGraphs.Location = new System.Drawing.Point(12, 114);
			mPropertyProvider.SetMask(chkShowProjectionGraphs, 256);
			mPropertyProvider.SetMaskEnabled(chkShowProjectionGraphs, true);
			chkShowProjectionGraphs.Name = "chkShowProjectionGraphs";
			mPropertyProvider.SetPath(chkShowProjectionGraphs, "LastRunRecordEnable");
			chkShowProjectionGraphs.Size = new System.Drawing.Size(147, 17);
			mPropertyProvider.SetSubjectInUseMode(chkShowProjectionGraphs, CogSubjectInUseModeConstants.RunOrTrain);
			chkShowProjectionGraphs.TabIndex = 3;
			chkShowProjectionGraphs.Text = "~Show Projection Graphs";
			chkShowProjectionGraphs.UseVisualStyleBackColor = true;
			// 
			// chkShowAllCaliperRegions
			// 
			chkShowAllCaliperRegions.AutoSize = true;
			chkShowAllCaliperRegions.Location = new System.Drawing.Point(12, 97);
			mPropertyProvider.SetMask(chkShowAllCaliperRegions, 128);
			mPropertyProvider.SetMaskEnabled(chkShowAllCaliperRegions, true);
			chkShowAllCaliperRegions.Name = "chkShowAllCaliperRegions";
			mPropertyProvider.SetPath(chkShowAllCaliperRegions, "LastRunRecordEnable");
			chkShowAllCaliperRegions.Size = new System.Drawing.Size(151, 17);
			mPropertyProvider.SetSubjectInUseMode(chkShowAllCaliperRegions, CogSubjectInUseModeConstants.RunOrTrain);
			chkShowAllCaliperRegions.TabIndex = 2;
			chkShowAllCaliperRegions.Text = "~Show All Caliper Regions";
			chkShowAllCaliperRegions.UseVisualStyleBackColor = true;
			// 
			// chkShowCaliperEdgesFound
			// 
			chkShowCaliperEdgesFound.AutoSize = true;
			chkShowCaliperEdgesFound.Location = new System.Drawing.Point(12, 80);
			mPropertyProvider.SetMask(chkShowCaliperEdgesFound, 64);
			mPropertyProvider.SetMaskEnabled(chkShowCaliperEdgesFound, true);
			chkShowCaliperEdgesFound.Name = "chkShowCaliperEdgesFound";
			mPropertyProvider.SetPath(chkShowCaliperEdgesFound, "LastRunRecordEnable");
			chkShowCaliperEdgesFound.Size = new System.Drawing.Size(161, 17);
			mPropertyProvider.SetSubjectInUseMode(chkShowCaliperEdgesFound, CogSubjectInUseModeConstants.RunOrTrain);
			chkShowCaliperEdgesFound.TabIndex = 1;
			chkShowCaliperEdgesFound.Text = "~Show Caliper Edges Found";
			chkShowCaliperEdgesFound.UseVisualStyleBackColor = true;
			// 
			// chkShowIgnoredFitterDataPoints
			// 
			chkShowIgnoredFitterDataPoints.AutoSize = true;
			chkShowIgnoredFitterDataPoints.Location = new System.Drawing.Point(12, 63);
			mPropertyProvider.SetMask(chkShowIgnoredFitterDataPoints, 32);
			mPropertyProvider.SetMaskEnabled(chkShowIgnoredFitterDataPoints, true);
			chkShowIgnoredFitterDataPoints.Name = "chkShowIgnoredFitterDataPoints";
			mPropertyProvider.SetPath(chkShowIgnoredFitterDataPoints, "LastRunRecordEnable");
			chkShowIgnoredFitterDataPoints.Size = new System.Drawing.Size(183, 17);
			mPropertyProvider.SetSubjectInUseMode(chkShowIgnoredFitterDataPoints, CogSubjectInUseModeConstants.RunOrTrain);
			chkShowIgnoredFitterDataPoints.TabIndex = 0;
			chkShowIgnoredFitterDataPoints.Text = "~Show Ignored Fitter Data Points";
			chkShowIgnoredFitterDataPoints.UseVisualStyleBackColor = true;
			// 
			// chkShowUsedFitterDataPoints
			// 
			chkShowUsedFitterDataPoints.AutoSize = true;
			chkShowUsedFitterDataPoints.Location = new System.Drawing.Point(12, 46);
			mPropertyProvider.SetMask(chkShowUsedFitterDataPoints, 16);
			mPropertyProvider.SetMaskEnabled(chkShowUsedFitterDataPoints, true);
			chkShowUsedFitterDataPoints.Name = "chkShowUsedFitterDataPoints";
			mPropertyProvider.SetPath(chkShowUsedFitterDataPoints, "LastRunRecordEnable");
			chkShowUsedFitterDataPoints.Size = new System.Drawing.Size(172, 17);
			mPropertyProvider.SetSubjectInUseMode(chkShowUsedFitterDataPoints, CogSubjectInUseModeConstants.RunOrTrain);
			chkShowUsedFitterDataPoints.TabIndex = 0;
			chkShowUsedFitterDataPoints.Text = "~Show Used Fitter Data Points";
			chkShowUsedFitterDataPoints.UseVisualStyleBackColor = true;
			// 
			// chkShowBestFitCircularArc
			// 
			chkShowBestFitCircularArc.AutoSize = true;
			chkShowBestFitCircularArc.Location = new System.Drawing.Point(12, 29);
			mPropertyProvider.SetMask(chkShowBestFitCircularArc, 2);
			mPropertyProvider.SetMaskEnabled(chkShowBestFitCircularArc, true);
			chkShowBestFitCircularArc.Name = "chkShowBestFitCircularArc";
			mPropertyProvider.SetPath(chkShowBestFitCircularArc, "LastRunRecordEnable");
			chkShowBestFitCircularArc.Size = new System.Drawing.Size(155, 17);
			mPropertyProvider.SetSubjectInUseMode(chkShowBestFitCircularArc, CogSubjectInUseModeConstants.RunOrTrain);
			chkShowBestFitCircularArc.TabIndex = 0;
			chkShowBestFitCircularArc.Text = "~Show Best Fit Circular Arc";
			chkShowBestFitCircularArc.UseVisualStyleBackColor = true;
			// 
			// chkShowBestFitCircle
			// 
			chkShowBestFitCircle.AutoSize = true;
			chkShowBestFitCircle.Location = new System.Drawing.Point(12, 12);
			mPropertyProvider.SetMask(chkShowBestFitCircle, 1);
			mPropertyProvider.SetMaskEnabled(chkShowBestFitCircle, true);
			chkShowBestFitCircle.Name = "chkShowBestFitCircle";
			mPropertyProvider.SetPath(chkShowBestFitCircle, "LastRunRecordEnable");
			chkShowBestFitCircle.Size = new System.Drawing.Size(127, 17);
			mPropertyProvider.SetSubjectInUseMode(chkShowBestFitCircle, CogSubjectInUseModeConstants.RunOrTrain);
			chkShowBestFitCircle.TabIndex = 0;
			chkShowBestFitCircle.Text = "~Show Best Fit Circle";
			chkShowBestFitCircle.UseVisualStyleBackColor = true;
			// 
			// grpDiagnostics
			// 
			grpDiagnostics.Controls.Add(lblShowInputImage);
			grpDiagnostics.Controls.Add(radShowInputImageNone);
			grpDiagnostics.Controls.Add(radShowInputImageWithCopy);
			grpDiagnostics.Controls.Add(radShowInputImageWithoutCopy);
			grpDiagnostics.Controls.Add(chkShowExpectedCircularArc);
			grpDiagnostics.Controls.Add(chkShowAffineTransformedImage);
			grpDiagnostics.Location = new System.Drawing.Point(17, 220);
			grpDiagnostics.Name = "grpDiagnostics";
			grpDiagnostics.Size = new System.Drawing.Size(455, 79);
			grpDiagnostics.TabIndex = 1;
			grpDiagnostics.TabStop = false;
			grpDiagnostics.Text = "~ Diagnostics (re-run the tool to see the effect)";
			// 
			// lblShowInputImage
			// 
			lblShowInputImage.AutoSize = true;
			lblShowInputImage.Location = new System.Drawing.Point(18, 20);
			lblShowInputImage.Name = "lblShowInputImage";
			lblShowInputImage.Size = new System.Drawing.Size(103, 13);
			lblShowInputImage.TabIndex = 0;
			lblShowInputImage.Text = "~Show Input Image:";
			// 
			// radShowInputImageNone
			// 
			radShowInputImageNone.AutoSize = true;
			mPropertyProvider.SetBitsToClearMask(radShowInputImageNone, 5);
			mElectricProvider.SetElectric(radShowInputImageNone, true);
			mElectricProvider.SetElectricIconHidden(radShowInputImageNone, true);
			radShowInputImageNone.Location = new System.Drawing.Point(387, 20);
			radShowInputImageNone.Name = "radShowInputImageNone";
			mPropertyProvider.SetPath(radShowInputImageNone, "LastRunRecordDiagEnable");
			radShowInputImageNone.Size = new System.Drawing.Size(58, 17);
			mPropertyProvider.SetSubjectInUseMode(radShowInputImageNone, CogSubjectInUseModeConstants.RunOrTrain);
			radShowInputImageNone.TabIndex = 0;
			radShowInputImageNone.Text = "~None";
			radShowInputImageNone.UseVisualStyleBackColor = true;
			// 
			// radShowInputImageWithCopy
			// 
			radShowInputImageWithCopy.AutoSize = true;
			mPropertyProvider.SetBitsToClearMask(radShowInputImageWithCopy, 1);
			mPropertyProvider.SetBitsToSetMask(radShowInputImageWithCopy, 4);
			mElectricProvider.SetElectric(radShowInputImageWithCopy, true);
			mElectricProvider.SetElectricIconHidden(radShowInputImageWithCopy, true);
			radShowInputImageWithCopy.Location = new System.Drawing.Point(280, 20);
			radShowInputImageWithCopy.Name = "radShowInputImageWithCopy";
			mPropertyProvider.SetPath(radShowInputImageWithCopy, "LastRunRecordDiagEnable");
			radShowInputImageWithCopy.Size = new System.Drawing.Size(81, 17);
			mPropertyProvider.SetSubjectInUseMode(radShowInputImageWithCopy, CogSubjectInUseModeConstants.RunOrTrain);
			radShowInputImageWithCopy.TabIndex = 0;
			radShowInputImageWithCopy.Text = "~With Copy";
			radShowInputImageWithCopy.UseVisualStyleBackColor = true;
			// 
			// radShowInputImageWithoutCopy
			// 
			radShowInputImageWithoutCopy.AutoSize = true;
			mPropertyProvider.SetBitsToClearMask(radShowInputImageWithoutCopy, 4);
			mPropertyProvider.SetBitsToSetMask(radShowInputImageWithoutCopy, 1);
			mElectricProvider.SetElectric(radShowInputImageWithoutCopy, true);
			radShowInputImageWithoutCopy.Location = new System.Drawing.Point(153, 20);
			radShowInputImageWithoutCopy.Name = "radShowInputImageWithoutCopy";
			mPropertyProvider.SetPath(radShowInputImageWithoutCopy, "LastRunRecordDiagEnable");
			radShowInputImageWithoutCopy.Size = new System.Drawing.Size(96, 17);
			mPropertyProvider.SetSubjectInUseMode(radShowInputImageWithoutCopy, CogSubjectInUseModeConstants.RunOrTrain);
			radShowInputImageWithoutCopy.TabIndex = 0;
			radShowInputImageWithoutCopy.Text = "~Without Copy";
			radShowInputImageWithoutCopy.UseVisualStyleBackColor = true;
			// 
			// chkShowExpectedCircularArc
			// 
			chkShowExpectedCircularArc.AutoSize = true;
			mElectricProvider.SetElectric(chkShowExpectedCircularArc, true);
			chkShowExpectedCircularArc.Location = new System.Drawing.Point(12, 58);
			mPropertyProvider.SetMask(chkShowExpectedCircularArc, 16);
			mPropertyProvider.SetMaskEnabled(chkShowExpectedCircularArc, true);
			chkShowExpectedCircularArc.Name = "chkShowExpectedCircularArc";
			mPropertyProvider.SetPath(chkShowExpectedCircularArc, "LastRunRecordDiagEnable");
			chkShowExpectedCircularArc.Size = new System.Drawing.Size(165, 17);
			mPropertyProvider.SetSubjectInUseMode(chkShowExpectedCircularArc, CogSubjectInUseModeConstants.RunOrTrain);
			chkShowExpectedCircularArc.TabIndex = 0;
			chkShowExpectedCircularArc.Text = "~Show Expected Circular Arc";
			chkShowExpectedCircularArc.UseVisualStyleBackColor = true;
			// 
			// chkShowAffineTransformedImage
			// 
			chkShowAffineTransformedImage.AutoSize = true;
			mElectricProvider.SetElectric(chkShowAffineTransformedImage, true);
			chkShowAffineTransformedImage.Location = new System.Drawing.Point(12, 38);
			mPropertyProvider.SetMask(chkShowAffineTransformedImage, 32);
			mPropertyProvider.SetMaskEnabled(chkShowAffineTransformedImage, true);
			chkShowAffineTransformedImage.Name = "chkShowAffineTransformedImage";
			mPropertyProvider.SetPath(chkShowAffineTransformedImage, "LastRunRecordDiagEnable");
			chkShowAffineTransformedImage.Size = new System.Drawing.Size(184, 17);
			mPropertyProvider.SetSubjectInUseMode(chkShowAffineTransformedImage, CogSubjectInUseModeConstants.RunOrTrain);
			chkShowAffineTransformedImage.TabIndex = 0;
			chkShowAffineTransformedImage.Text = "~Show Affine Transformed Image";
			chkShowAffineTransformedImage.UseVisualStyleBackColor = true;
			// 
			// tpgResults
			// 
			tpgResults.Controls.Add(grpCircleResult);
			tpgResults.Controls.Add(grpCircularArcResult);
			tpgResults.Location = new System.Drawing.Point(4, 22);
			tpgResults.Name = "tpgResults";
			tpgResults.Size = new System.Drawing.Size(481, 458);
			tpgResults.TabIndex = 1;
			tpgResults.Text = "Results";
			// 
			// grpCircleResult
			// 
			grpCircleResult.Controls.Add(ctrlCircleResult);
			grpCircleResult.Location = new System.Drawing.Point(7, 13);
			grpCircleResult.Name = "grpCircleResult";
			grpCircleResult.Size = new System.Drawing.Size(231, 165);
			grpCircleResult.TabIndex = 0;
			grpCircleResult.TabStop = false;
			grpCircleResult.Text = "~ Circle ";
			// 
			// ctrlCircleResult
			// 
			ctrlCircleResult.HideFitInImage = true;
			ctrlCircleResult.HideSelectedSpaceName = false;
			ctrlCircleResult.Location = new System.Drawing.Point(6, 18);
			ctrlCircleResult.Name = "ctrlCircleResult";
			ctrlCircleResult.ReadOnly = true;
			ctrlCircleResult.Size = new System.Drawing.Size(217, 108);
			ctrlCircleResult.TabIndex = 0;
			// 
			// grpCircularArcResult
			// 
			grpCircularArcResult.Controls.Add(ctrlCircularArcResult);
			grpCircularArcResult.Location = new System.Drawing.Point(246, 13);
			grpCircularArcResult.Name = "grpCircularArcResult";
			grpCircularArcResult.Size = new System.Drawing.Size(231, 165);
			grpCircularArcResult.TabIndex = 1;
			grpCircularArcResult.TabStop = false;
			grpCircularArcResult.Text = "~ Circular Arc ";
			// 
			// ctrlCircularArcResult
			// 
			ctrlCircularArcResult.HideFitInImage = true;
			ctrlCircularArcResult.HideSelectedSpaceName = false;
			ctrlCircularArcResult.Location = new System.Drawing.Point(7, 18);
			ctrlCircularArcResult.Name = "ctrlCircularArcResult";
			ctrlCircularArcResult.ReadOnly = true;
			ctrlCircularArcResult.Size = new System.Drawing.Size(217, 138);
			ctrlCircularArcResult.TabIndex = 0;
			// 
			// tpgPointResults
			// 
			tpgPointResults.Controls.Add(ctrlPointResults);
			tpgPointResults.Location = new System.Drawing.Point(4, 22);
			tpgPointResults.Name = "tpgPointResults";
			tpgPointResults.Size = new System.Drawing.Size(481, 458);
			tpgPointResults.TabIndex = 1;
			tpgPointResults.Text = "Point Results";
			// 
			// ctrlPointResults
			// 
			ctrlPointResults.Location = new System.Drawing.Point(0, 2);
			ctrlPointResults.Name = "ctrlPointResults";
			ctrlPointResults.SelectedID = -1;
			ctrlPointResults.Size = new System.Drawing.Size(481, 326);
			ctrlPointResults.TabIndex = 0;
			// 
			// grpFitter
			// 
			grpFitter.Controls.Add(chkRadiusConstraint);
			grpFitter.Controls.Add(numRadiusConstraint);
			grpFitter.Controls.Add(lblNumberToIgnore);
			grpFitter.Controls.Add(numNumberToIgnore);
			grpFitter.Controls.Add(chkDecrementNumberToIgnore);
			grpFitter.Location = new System.Drawing.Point(3, 200);
			grpFitter.Name = "grpFitter";
			grpFitter.Size = new System.Drawing.Size(475, 94);
			grpFitter.TabIndex = 2;
			grpFitter.TabStop = false;
			grpFitter.Text = "~Fitter";
			// 
			// chkRadiusConstraint
			// 
			chkRadiusConstraint.AutoSize = true;
			mElectricProvider.SetElectric(chkRadiusConstraint, true);
			chkRadiusConstraint.Location = new System.Drawing.Point(12, 19);
			chkRadiusConstraint.Name = "chkRadiusConstraint";
			mPropertyProvider.SetPath(chkRadiusConstraint, "RunParams.RadiusConstraintEnabled");
			chkRadiusConstraint.Size = new System.Drawing.Size(116, 17);
			mPropertyProvider.SetSubjectInUseMode(chkRadiusConstraint, CogSubjectInUseModeConstants.RunOrTrain);
			chkRadiusConstraint.TabIndex = 2;
			chkRadiusConstraint.Text = "~Radius Constraint";
			chkRadiusConstraint.UseVisualStyleBackColor = true;
			// 
			// numRadiusConstraint
			// 
			mElectricProvider.SetElectric(numRadiusConstraint, true);
			numRadiusConstraint.Location = new System.Drawing.Point(225, 17);
			numRadiusConstraint.Minimum = 0.0;
			numRadiusConstraint.MinimumInclusive = false;
			numRadiusConstraint.Name = "numRadiusConstraint";
			mPropertyProvider.SetPath(numRadiusConstraint, "RunParams.RadiusConstraint");
			numRadiusConstraint.Size = new System.Drawing.Size(100, 20);
			mPropertyProvider.SetSubjectInUseMode(numRadiusConstraint, CogSubjectInUseModeConstants.RunOrTrain);
			numRadiusConstraint.TabIndex = 1;
			numRadiusConstraint.Value = 2;
			// 
			// lblNumberToIgnore
			// 
			lblNumberToIgnore.AutoSize = true;
			lblNumberToIgnore.Location = new System.Drawing.Point(9, 47);
			lblNumberToIgnore.Name = "lblNumberToIgnore";
			lblNumberToIgnore.Size = new System.Drawing.Size(99, 13);
			lblNumberToIgnore.TabIndex = 0;
			lblNumberToIgnore.Text = "~Number to Ignore:";
			// 
			// numNumberToIgnore
			// 
			mElectricProvider.SetElectric(numNumberToIgnore, true);
			numNumberToIgnore.Location = new System.Drawing.Point(225, 47);
			numNumberToIgnore.Minimum = 0.0;
			numNumberToIgnore.Name = "numNumberToIgnore";
			mPropertyProvider.SetPath(numNumberToIgnore, "RunParams.NumToIgnore");
			numNumberToIgnore.Size = new System.Drawing.Size(91, 20);
			mPropertyProvider.SetSubjectInUseMode(numNumberToIgnore, CogSubjectInUseModeConstants.RunOrTrain);
			numNumberToIgnore.TabIndex = 0;
			numNumberToIgnore.Value = 2;
			// 
			// chkDecrementNumberToIgnore
			// 
			chkDecrementNumberToIgnore.AutoSize = true;
			mElectricProvider.SetElectric(chkDecrementNumberToIgnore, true);
			chkDecrementNumberToIgnore.Location = new System.Drawing.Point(32, 66);
			chkDecrementNumberToIgnore.Name = "chkDecrementNumberToIgnore";
			mPropertyProvider.SetPath(chkDecrementNumberToIgnore, "RunParams.DecrementNumToIgnore");
			chkDecrementNumberToIgnore.Size = new System.Drawing.Size(170, 17);
			mPropertyProvider.SetSubjectInUseMode(chkDecrementNumberToIgnore, CogSubjectInUseModeConstants.RunOrTrain);
			chkDecrementNumberToIgnore.TabIndex = 0;
			chkDecrementNumberToIgnore.Text = "~Decrement Number to Ignore";
			chkDecrementNumberToIgnore.UseVisualStyleBackColor = true;
			// 
			// grpExpectedCircularArc
			// 
			grpExpectedCircularArc.Controls.Add(ctrlExpectedCircularArc);
			grpExpectedCircularArc.Location = new System.Drawing.Point(257, 15);
			grpExpectedCircularArc.Name = "grpExpectedCircularArc";
			grpExpectedCircularArc.Size = new System.Drawing.Size(222, 182);
			grpExpectedCircularArc.TabIndex = 1;
			grpExpectedCircularArc.TabStop = false;
			grpExpectedCircularArc.Text = "~Expected Circular Arc";
			// 
			// ctrlExpectedCircularArc
			// 
			ctrlExpectedCircularArc.HideFitInImage = false;
			ctrlExpectedCircularArc.HideSelectedSpaceName = false;
			ctrlExpectedCircularArc.Location = new System.Drawing.Point(2, 17);
			ctrlExpectedCircularArc.Name = "ctrlExpectedCircularArc";
			ctrlExpectedCircularArc.ReadOnly = false;
			ctrlExpectedCircularArc.Size = new System.Drawing.Size(217, 159);
			ctrlExpectedCircularArc.TabIndex = 0;
			// 
			// grpCaliper
			// 
			grpCaliper.Controls.Add(radOutward);
			grpCaliper.Controls.Add(radInward);
			grpCaliper.Controls.Add(lblNumberOfCalipers);
			grpCaliper.Controls.Add(numNumberOfCalipers);
			grpCaliper.Controls.Add(lblSearchDirection);
			grpCaliper.Controls.Add(lblProjectionLength);
			grpCaliper.Controls.Add(numProjectionLength);
			grpCaliper.Controls.Add(lblSearchLength);
			grpCaliper.Controls.Add(numSearchLength);
			grpCaliper.Location = new System.Drawing.Point(2, 15);
			grpCaliper.Name = "grpCaliper";
			grpCaliper.Size = new System.Drawing.Size(253, 182);
			grpCaliper.TabIndex = 0;
			grpCaliper.TabStop = false;
			grpCaliper.Text = "~Caliper";
			// 
			// radOutward
			// 
			radOutward.AutoSize = true;
			mPropertyProvider.SetBitsToSetMask(radOutward, 1);
			mElectricProvider.SetElectric(radOutward, true);
			mElectricProvider.SetElectricIconHidden(radOutward, true);
			radOutward.Location = new System.Drawing.Point(158, 146);
			radOutward.Name = "radOutward";
			mPropertyProvider.SetPath(radOutward, "RunParams.CaliperSearchDirection");
			radOutward.Size = new System.Drawing.Size(72, 17);
			mPropertyProvider.SetSubjectInUseMode(radOutward, CogSubjectInUseModeConstants.RunOrTrain);
			radOutward.TabIndex = 2;
			radOutward.TabStop = true;
			radOutward.Text = "~Outward";
			radOutward.UseVisualStyleBackColor = true;
			// 
			// radInward
			// 
			radInward.AutoSize = true;
			mPropertyProvider.SetBitsToClearMask(radInward, 1);
			mElectricProvider.SetElectric(radInward, true);
			radInward.Location = new System.Drawing.Point(158, 117);
			radInward.Name = "radInward";
			mPropertyProvider.SetPath(radInward, "RunParams.CaliperSearchDirection");
			radInward.Size = new System.Drawing.Size(64, 17);
			mPropertyProvider.SetSubjectInUseMode(radInward, CogSubjectInUseModeConstants.RunOrTrain);
			radInward.TabIndex = 1;
			radInward.TabStop = true;
			radInward.Text = "~Inward";
			radInward.UseVisualStyleBackColor = true;
			// 
			// lblNumberOfCalipers
			// 
			lblNumberOfCalipers.AutoSize = true;
			lblNumberOfCalipers.Location = new System.Drawing.Point(6, 25);
			lblNumberOfCalipers.Name = "lblNumberOfCalipers";
			lblNumberOfCalipers.Size = new System.Drawing.Size(106, 13);
			lblNumberOfCalipers.TabIndex = 0;
			lblNumberOfCalipers.Text = "~Number of Calipers:";
			// 
			// numNumberOfCalipers
			// 
			mElectricProvider.SetElectric(numNumberOfCalipers, true);
			numNumberOfCalipers.Location = new System.Drawing.Point(158, 21);
			numNumberOfCalipers.Maximum = 10000;
			numNumberOfCalipers.Minimum = 3;
			numNumberOfCalipers.Name = "numNumberOfCalipers";
			mPropertyProvider.SetPath(numNumberOfCalipers, "RunParams.NumCalipers");
			numNumberOfCalipers.Size = new System.Drawing.Size(85, 20);
			mPropertyProvider.SetSubjectInUseMode(numNumberOfCalipers, CogSubjectInUseModeConstants.RunOrTrain);
			numNumberOfCalipers.TabIndex = 0;
			numNumberOfCalipers.Value = 3.0000000000000004D;
			// 
			// lblSearchDirection
			// 
			lblSearchDirection.AutoSize = true;
			lblSearchDirection.Location = new System.Drawing.Point(6, 119);
			lblSearchDirection.Name = "lblSearchDirection";
			lblSearchDirection.Size = new System.Drawing.Size(96, 13);
			lblSearchDirection.TabIndex = 0;
			lblSearchDirection.Text = "~Search Direction:";
			// 
			// lblProjectionLength
			// 
			lblProjectionLength.AutoSize = true;
			lblProjectionLength.Location = new System.Drawing.Point(6, 89);
			lblProjectionLength.Name = "lblProjectionLength";
			lblProjectionLength.Size = new System.Drawing.Size(100, 13);
			lblProjectionLength.TabIndex = 0;
			lblProjectionLength.Text = "~Projection Length:";
			// 
			// numProjectionLength
			// 
			mElectricProvider.SetElectric(numProjectionLength, true);
			numProjectionLength.Increment = 0.1D;
			numProjectionLength.Location = new System.Drawing.Point(158, 85);
			numProjectionLength.Maximum = 100000;
			numProjectionLength.Minimum = 0.0;
			numProjectionLength.MinimumInclusive = false;
			numProjectionLength.Name = "numProjectionLength";
			mPropertyProvider.SetPath(numProjectionLength, "RunParams.CaliperProjectionLength");
			numProjectionLength.Size = new System.Drawing.Size(85, 20);
			mPropertyProvider.SetSubjectInUseMode(numProjectionLength, CogSubjectInUseModeConstants.RunOrTrain);
			numProjectionLength.TabIndex = 0;
			numProjectionLength.Value = 1D;
			// 
			// lblSearchLength
			// 
			lblSearchLength.AutoSize = true;
			lblSearchLength.Location = new System.Drawing.Point(6, 57);
			lblSearchLength.Name = "lblSearchLength";
			lblSearchLength.Size = new System.Drawing.Size(87, 13);
			lblSearchLength.TabIndex = 0;
			lblSearchLength.Text = "~Search Length:";
			// 
			// numSearchLength
			// 
			mElectricProvider.SetElectric(numSearchLength, true);
			numSearchLength.Increment = 0.1D;
			numSearchLength.Location = new System.Drawing.Point(158, 53);
			numSearchLength.Maximum = 100000;
			numSearchLength.Minimum = 0.0;
			numSearchLength.MinimumInclusive = false;
			numSearchLength.Name = "numSearchLength";
			mPropertyProvider.SetPath(numSearchLength, "RunParams.CaliperSearchLength");
			numSearchLength.Size = new System.Drawing.Size(85, 20);
			mPropertyProvider.SetSubjectInUseMode(numSearchLength, CogSubjectInUseModeConstants.RunOrTrain);
			numSearchLength.TabIndex = 0;
			numSearchLength.Value = 1D;
			// 
			// CogFindCircleEditV2
			// 
			Name = "CogFindCircleEditV2";
			Size = new System.Drawing.Size(748, 399);
			((System.ComponentModel.ISupportInitialize)(sbpIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(sbpStatusCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(sbpStatusMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(sbpProcessingTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(sbpTotalTime)).EndInit();
			tabControl.ResumeLayout(false);
			tpgSettings.ResumeLayout(false);
			tpgCaliperSettings.ResumeLayout(false);
			tpgCaliperSettings.PerformLayout();
			grpEdgeMode.ResumeLayout(false);
			grpEdgeMode.PerformLayout();
			grpEdge1Polarity.ResumeLayout(false);
			grpEdge1Polarity.PerformLayout();
			grpEdge0Polarity.ResumeLayout(false);
			grpEdge0Polarity.PerformLayout();
			tpgCaliperScoring.ResumeLayout(false);
			tpgGraphics.ResumeLayout(false);
			grpInputs.ResumeLayout(false);
			grpInputs.PerformLayout();
			grpResults.ResumeLayout(false);
			grpResults.PerformLayout();
			grpDiagnostics.ResumeLayout(false);
			grpDiagnostics.PerformLayout();
			tpgResults.ResumeLayout(false);
			grpCircleResult.ResumeLayout(false);
			grpCircularArcResult.ResumeLayout(false);
			tpgPointResults.ResumeLayout(false);
			grpFitter.ResumeLayout(false);
			grpFitter.PerformLayout();
			grpExpectedCircularArc.ResumeLayout(false);
			grpCaliper.ResumeLayout(false);
			grpCaliper.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
