/*
 * Binds a Windows Forms edit control to a find-line tool and keeps its tab pages (settings,
 * caliper settings, caliper scoring, graphics, results, point results) in step with the tool's run
 * parameters and results. Many inputs are bound to the subject through property paths set in
 * InitializeComponent. Edge pair width, edge mode, search direction swap and result selection are
 * handled by the code here. InitializeFromSubject and SubjectValuesChanged refresh cached
 * references to the run parameters and call the Setup methods, and Changed handlers on those
 * parameter objects refresh the tabs they affect. While the subject is in use, writes go onto the
 * property provider's delegate queues; otherwise they are applied at once and the tool reruns when
 * the electric provider is active.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Caliper;
using Cognex.VisionPro.Caliper.Implementation.Internal;
using Cognex.VisionPro.Caliper.Implementation.Resources;

namespace Cognex.VisionPro.Caliper
{

	///-----------------------------------------------------------------------
	/// <summary>
	/// 
	/// <c>CogFindLineEditV2</c> is an edit control for <c>CogFindLineTool</c>.
	/// It edits the expected line segment, the caliper and fitter settings,
	/// the caliper scoring and the graphics options of the tool, and shows the
	/// resulting line, line segment and point results.
	/// 
	/// Settings
	///		ExpectedLineSegment			CogLineSegmentEditV2
	/// 
	/// CaliperSettings
	/// 
	///		EdgeMode					RadioButton
	///		Edge0Polarity				RadioButton
	///		Edge1Polarity				RadioButton
	///		Edge pair width				NumericUpDown
	///		
	///		FilterHalfSizeInPixels		NumericUpDown
	///		ContrastThreshold			NumericUpDown
	/// 
	/// Graphics
	/// 
	///     CurrentRecordEnable			CheckBox
	///		LastRunRecordEnable			CheckBox
	///		LastRunRecordDiagEnable		RadioButton, CheckBox
	/// 
	/// Results
	///		Line						CogLineEditV2 
	///		LineSegment					CogLineSegmentEditV2
	///		Point Results				custom CogFindLineResultsCtrl 
	///														
	/// This edit control directly modifies the Subject (a CogFindLineTool).
	/// While the subject is in use, changes are queued and applied later.
	/// 
	/// </summary>
	///-----------------------------------------------------------------------
	/// 
	[ToolboxItem(true)]
    [System.Drawing.ToolboxBitmap(typeof(CogFindLineEditV2))]
    public class CogFindLineEditV2 : CogToolEditControlBaseV2
	{
		/// <summary>
		/// Held in use while code writes numEdgePairWidth.Value, so numEdgePairWidth_ValueChanged
		/// can tell a programmatic update from a user edit and skip writing the same width back to
		/// the subject.
		/// </summary>
		private CogInUseFlag mEdgePairWidthFlag;
        /// <summary>
        /// Same guard for the edge mode radio buttons: set while SetupCaliperSettingsTab changes
        /// their Checked state, so radEdgeModeSingle_CheckedChanged does not flip the mode on the
        /// subject in response.
        /// </summary>
        private CogInUseFlag mEdgeModeFlag;
        /// <summary>
        /// Cached edge mode of the caliper parameters, reset to SingleEdge when they are absent;
        /// SetupEdgePairWidthEnablement reads it to decide whether the width input is enabled.
        /// </summary>
        private CogCaliperEdgeModeConstants mEdgeMode;
		/// <summary>
		/// Run parameters this control has attached runParams_Changed to; kept so the handler can
		/// be detached from the same object when the subject changes or the control is disposed.
		/// </summary>
		private CogFindLine mRunParams;
		/// <summary>
		/// Caliper parameters this control has attached caliperRunParams_Changed to; replaced when
		/// the run parameters report a new caliper parameter object.
		/// </summary>
		private CogCaliper mCaliperRunParams;

		/// <summary>
		/// Stays null until CreateFloatingResultsControl runs, so every use of it is guarded by a
		/// null check.
		/// </summary>
		private CogFindLineResultsCtrl ctrlFloatingResults;

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.GroupBox grpLineResult;
		private System.Windows.Forms.GroupBox grpLineSegmentResult;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numNumberOfCalipers;
		private System.Windows.Forms.Label lblNumberOfCalipers;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numSearchDirection;
		private System.Windows.Forms.Label lblSearchDirection;
		private Cognex.VisionPro.Implementation.CogDegRadButton btnSearchDirectionDegRad;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numProjectionLength;
		private System.Windows.Forms.Label lblProjectionLength;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numSearchLength;
		private System.Windows.Forms.Label lblSearchLength;
		private System.Windows.Forms.Button btnSwapSearchDirection;
		private System.Windows.Forms.GroupBox grpCaliper;
		private System.Windows.Forms.GroupBox grpExpectedLineSegment;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numNumberToIgnore;
		private System.Windows.Forms.Label lblNumberToIgnore;
		private System.Windows.Forms.CheckBox chkDecrementNumberToIgnore;
		private System.Windows.Forms.GroupBox grpFitter;
		private System.Windows.Forms.TabPage tpgCaliperSettings;
		private System.Windows.Forms.TabPage tpgCaliperScoring;
		private System.Windows.Forms.TabPage tpgGraphics;
		private System.Windows.Forms.TabPage tpgResults;
		private System.Windows.Forms.TabPage tpgPointResults;
		private Cognex.VisionPro.CogLineSegmentEditV2 ctrlExpectedLineSegment;
		private CogCaliperScoringEditV2 ctrlCaliperScoring;
		private Cognex.VisionPro.CogLineEditV2 ctrlLineResult;
		private Cognex.VisionPro.CogLineSegmentEditV2 ctrlLineSegmentResult;
		private System.Windows.Forms.GroupBox grpEdgeMode;
		private System.Windows.Forms.Label lblEdgePairWidth;
		private System.Windows.Forms.GroupBox grpEdge1Polarity;
		private System.Windows.Forms.RadioButton radEdge1AnyPolarity;
		private System.Windows.Forms.RadioButton radEdge1LightToDark;
		private System.Windows.Forms.RadioButton radEdge1DarkToLight;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numEdgePairWidth;
		private System.Windows.Forms.Label lblDivider;
		private System.Windows.Forms.RadioButton radEdgeModePair;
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
		private System.Windows.Forms.CheckBox chkShowExpectedLineSegment;
		private System.Windows.Forms.CheckBox chkShowAffineTransformedImage;
		private System.Windows.Forms.GroupBox grpResults;
		private System.Windows.Forms.CheckBox chkShowIgnoredFitterDataPoints;
		private System.Windows.Forms.CheckBox chkShowUsedFitterDataPoints;
		private System.Windows.Forms.CheckBox chkShowBestFitLineSegment;
		private System.Windows.Forms.CheckBox chkShowBestFitLine;
		private System.Windows.Forms.CheckBox chkShowFilteredGraphs;
		private System.Windows.Forms.CheckBox chkShowProjectionGraphs;
		private System.Windows.Forms.CheckBox chkShowAllCaliperRegions;
		private System.Windows.Forms.CheckBox chkShowCaliperEdgesFound;
		private System.Windows.Forms.CheckBox chkShowCaliperEdgesFoundOnProjectionImage;
		private System.Windows.Forms.GroupBox grpInputs;
		private System.Windows.Forms.CheckBox chkShowAllCaliperRegionsInputs;
		private Cognex.VisionPro.Caliper.Implementation.Internal.CogFindLineResultsCtrl ctrlPointResults;

		#region Constructor and Dispose

		public CogFindLineEditV2()
            : base(true)
		{
			// This call is required by the Windows.Forms Designer.

			InitializeComponent();
			mEdgePairWidthFlag = new CogInUseFlag();
			mEdgeModeFlag = new CogInUseFlag();
			mEdgeMode = CogCaliperEdgeModeConstants.SingleEdge;
			mRunParams = null;
			mCaliperRunParams = null;
			ctrlFloatingResults = null;

			// Ties the degree/radian toggle to the search direction input so it acts on that
			// input's value.
			btnSearchDirectionDegRad.NumericControl = numSearchDirection;

			// Registers the embedded sub-editors with the base class.
			RegisterComponent(ctrlExpectedLineSegment);      
			RegisterComponent(ctrlCaliperScoring);          
			RegisterComponent(ctrlLineResult);              
			RegisterComponent(ctrlLineSegmentResult);       
         
			// Selecting a row in the point results list drives the floating results selection and
			// the graphic Selected flags.
			ctrlPointResults.SelectedIDChanged += new CogFindLineResultsCtrl.SelectedIDChangedDelegate(ctrlPointResults_SelectedIDChanged);

			// Runs after InitializeComponent so the localized text replaces the placeholder text
			// set there.
			LocalizeStrings();
		}
		#endregion

		//localized strings
		#region Localization

		string GetLocalText(string key)
		{
			// Looks up a string by key in the caliper controls resource set, through CogLocalizer.
			return CogLocalizer.GetString(typeof(CogCaliperControlsResourceKeys), key);
		}

		/// <summary>
		/// Sets the caption and tooltip of each static label, group, check box, radio button and
		/// tab from resource keys; labels and their inputs share one tooltip key so both show the
		/// same hint.
		/// </summary>
		void LocalizeStrings()
		{
			// static Text properties
			tpgSettings.Text															= GetLocalText("RkCaliperTabCaptionSettings");
			tpgCaliperSettings.Text														= GetLocalText("RkFindLineTabCaptionCaliperSettings");
			tpgCaliperScoring.Text														= GetLocalText("RkFindLineTabCaptionCaliperScoring");
			tpgGraphics.Text															= GetLocalText("RkCaliperTabCaptionGraphics");
			tpgResults.Text																= GetLocalText("RkCaliperTabCaptionResults");
			tpgPointResults.Text														= GetLocalText("RkFindLineTabCaptionPointResults");

			grpCaliper.Text																= GetLocalText("RkFindLineSettingsCaliper");
			mToolTips.SetToolTip(grpCaliper,              GetLocalText("RkFindLineSettingsTipCaliper"));
			grpExpectedLineSegment.Text													= GetLocalText("RkFindLineSettingsExpectedLineSegment");
			mToolTips.SetToolTip(grpExpectedLineSegment,  GetLocalText("RkFindLineSettingsTipExpectedLineSegment"));
			lblNumberOfCalipers.Text													= GetLocalText("RkFindLineSettingsNumberOfCalipers");
			mToolTips.SetToolTip(lblNumberOfCalipers,     GetLocalText("RkFindLineSettingsTipNumberOfCalipers"));
			mToolTips.SetToolTip(numNumberOfCalipers,     GetLocalText("RkFindLineSettingsTipNumberOfCalipers"));
			lblSearchLength.Text														= GetLocalText("RkFindLineSettingsSearchLength");
			mToolTips.SetToolTip(lblSearchLength,         GetLocalText("RkFindLineSettingsTipSearchLength"));
			mToolTips.SetToolTip(numSearchLength,         GetLocalText("RkFindLineSettingsTipSearchLength"));                     
			lblProjectionLength.Text													= GetLocalText("RkFindLineSettingsProjectionLength");
			mToolTips.SetToolTip(lblProjectionLength,     GetLocalText("RkFindLineSettingsTipProjectionLength"));
			mToolTips.SetToolTip(numProjectionLength,     GetLocalText("RkFindLineSettingsTipProjectionLength"));                  
			lblSearchDirection.Text														= GetLocalText("RkFindLineSettingsSearchDirection");  
			mToolTips.SetToolTip(lblSearchDirection,      GetLocalText("RkFindLineSettingsTipSearchDirection"));        
			mToolTips.SetToolTip(numSearchDirection,      GetLocalText("RkFindLineSettingsTipSearchDirection"));                   
			btnSwapSearchDirection.Text													= GetLocalText("RkFindLineSettingsSwapSearchDirection");
			mToolTips.SetToolTip(btnSwapSearchDirection,  GetLocalText("RkFindLineSettingsTipSwapSearchDirection"));                 
			grpFitter.Text																= GetLocalText("RkFindLineSettingsFitter");
			mToolTips.SetToolTip(grpFitter,               GetLocalText("RkFindLineSettingsTipFitter"));
			lblNumberToIgnore.Text														= GetLocalText("RkFindLineSettingsNumberToIgnore");
			mToolTips.SetToolTip(lblNumberToIgnore,       GetLocalText("RkFindLineSettingsTipNumberToIgnore"));
			mToolTips.SetToolTip(numNumberToIgnore,       GetLocalText("RkFindLineSettingsTipNumberToIgnore"));
			chkDecrementNumberToIgnore.Text												= GetLocalText("RkFindLineSettingsDecrementNumberToIgnore");
			mToolTips.SetToolTip(chkDecrementNumberToIgnore, GetLocalText("RkFindLineSettingsTipDecrementNumberToIgnore"));          

			grpEdgeMode.Text															= GetLocalText("RkCaliperSettingsEdgeMode");
			mToolTips.SetToolTip(grpEdgeMode,		   GetLocalText("RkCaliperSettingsTipEdgeMode"));                
			radEdgeModeSingle.Text														= GetLocalText("RkCaliperSettingsSingleEdge");
			mToolTips.SetToolTip(radEdgeModeSingle,    GetLocalText("RkCaliperSettingsTipSingleEdge"));        
			radEdgeModePair.Text														= GetLocalText("RkCaliperSettingsEdgePair"); 
			mToolTips.SetToolTip(radEdgeModePair,      GetLocalText("RkCaliperSettingsTipEdgePair"));        
			grpEdge0Polarity.Text														= GetLocalText("RkCaliperSettingsEdge0Polarity");
			mToolTips.SetToolTip(grpEdge0Polarity,    GetLocalText("RkCaliperSettingsTipEdge0Polarity"));        
			grpEdge1Polarity.Text														= GetLocalText("RkCaliperSettingsEdge1Polarity");
			mToolTips.SetToolTip(grpEdge1Polarity,    GetLocalText("RkCaliperSettingsTipEdge1Polarity"));        
			radEdge0DarkToLight.Text													= GetLocalText("RkCaliperSettingsDarkToLight");
			mToolTips.SetToolTip(radEdge0DarkToLight,  GetLocalText("RkCaliperSettingsTipDarkToLight"));        
			radEdge0LightToDark.Text													= GetLocalText("RkCaliperSettingsLightToDark");
			mToolTips.SetToolTip(radEdge0LightToDark,  GetLocalText("RkCaliperSettingsTipLightToDark"));        
			radEdge0AnyPolarity.Text													= GetLocalText("RkCaliperSettingsAnyPolarity");
			mToolTips.SetToolTip(radEdge0AnyPolarity,  GetLocalText("RkCaliperSettingsTipAnyPolarity"));        
			radEdge1DarkToLight.Text													= GetLocalText("RkCaliperSettingsDarkToLight");
			mToolTips.SetToolTip(radEdge1DarkToLight,  GetLocalText("RkCaliperSettingsTipDarkToLight"));        
			radEdge1LightToDark.Text													= GetLocalText("RkCaliperSettingsLightToDark");
			mToolTips.SetToolTip(radEdge1LightToDark,  GetLocalText("RkCaliperSettingsTipLightToDark"));        
			radEdge1AnyPolarity.Text													= GetLocalText("RkCaliperSettingsAnyPolarity");
			mToolTips.SetToolTip(radEdge1AnyPolarity,  GetLocalText("RkCaliperSettingsTipAnyPolarity"));        
			lblEdgePairWidth.Text														= GetLocalText("RkCaliperSettingsEdgePairWidth");
			mToolTips.SetToolTip(lblEdgePairWidth,    GetLocalText("RkCaliperSettingsTipEdgePairWidth"));        
			mToolTips.SetToolTip(numEdgePairWidth,    GetLocalText("RkCaliperSettingsTipEdgePairWidth"));        
			lblContrastThreshold.Text													= GetLocalText("RkCaliperSettingsContrastThreshold");
			mToolTips.SetToolTip(lblContrastThreshold, GetLocalText("RkCaliperSettingsTipContrastThreshold"));        
			mToolTips.SetToolTip(numContrastThreshold, GetLocalText("RkCaliperSettingsTipContrastThreshold"));        
			lblFilterHalfSizePixels.Text												= GetLocalText("RkCaliperSettingsFilterHalfSizePixels");
			mToolTips.SetToolTip(lblFilterHalfSizePixels, GetLocalText("RkCaliperSettingsTipFilterHalfSizePixels"));        
			mToolTips.SetToolTip(numFilterHalfSizePixels, GetLocalText("RkCaliperSettingsTipFilterHalfSizePixels"));        
            
			grpInputs.Text																= GetLocalText("RkFindLineGraphicsInputs");
			grpResults.Text																= GetLocalText("RkCaliperTabCaptionResults");
			grpDiagnostics.Text															= GetLocalText("RkCaliperGraphicsDiagnostics");
			mToolTips.SetToolTip(grpDiagnostics,        GetLocalText("RkCaliperGraphicsTipDiagnostics"));        
			chkShowAllCaliperRegionsInputs.Text											= GetLocalText("RkFindLineGraphicsShowAllCaliperRegionsInputs");
			mToolTips.SetToolTip(chkShowAllCaliperRegionsInputs, GetLocalText("RkFindLineGraphicsTipShowAllCaliperRegionsInputs"));     
			chkShowBestFitLine.Text                               						= GetLocalText("RkFindLineGraphicsShowBestFitLine");
			mToolTips.SetToolTip(chkShowBestFitLine,            GetLocalText("RkFindLineGraphicsTipShowBestFitLine"));     
			chkShowBestFitLineSegment.Text												= GetLocalText("RkFindLineGraphicsShowBestFitLineSegment");
			mToolTips.SetToolTip(chkShowBestFitLineSegment,  GetLocalText("RkFindLineGraphicsTipShowBestFitLineSegment"));     
			chkShowUsedFitterDataPoints.Text											= GetLocalText("RkFindLineGraphicsShowUsedFitterDataPoints");
			mToolTips.SetToolTip(chkShowUsedFitterDataPoints, GetLocalText("RkFindLineGraphicsTipShowUsedFitterDataPoints"));    
			chkShowIgnoredFitterDataPoints.Text											= GetLocalText("RkFindLineGraphicsShowIgnoredFitterDataPoints");
			mToolTips.SetToolTip(chkShowIgnoredFitterDataPoints, GetLocalText("RkFindLineGraphicsTipShowIgnoredFitterDataPoints"));     
			chkShowCaliperEdgesFound.Text												= GetLocalText("RkFindLineGraphicsShowCaliperEdgesFound");
			mToolTips.SetToolTip(chkShowCaliperEdgesFound, GetLocalText("RkFindLineGraphicsTipShowCaliperEdgesFound"));     
			// Uses the same text key as chkShowAllCaliperRegionsInputs, so both check boxes show
			// the same caption; only their tooltip keys differ.
			chkShowAllCaliperRegions.Text												= GetLocalText("RkFindLineGraphicsShowAllCaliperRegionsInputs");
			mToolTips.SetToolTip(chkShowAllCaliperRegions,   GetLocalText("RkFindLineGraphicsTipShowAllCaliperRegions"));     
			chkShowProjectionGraphs.Text												= GetLocalText("RkFindLineGraphicsShowProjectionGraphs");
			mToolTips.SetToolTip(chkShowProjectionGraphs,     GetLocalText("RkFindLineGraphicsTipShowProjectionGraphs"));     
			chkShowFilteredGraphs.Text													= GetLocalText("RkFindLineGraphicsShowFilteredGraphs");
			mToolTips.SetToolTip(chkShowFilteredGraphs,        GetLocalText("RkFindLineGraphicsTipShowFilteredGraphs"));     
			chkShowCaliperEdgesFoundOnProjectionImage.Text								= GetLocalText("RkFindLineGraphicsShowCaliperEdgesFoundOnProjectionImage");
			mToolTips.SetToolTip(chkShowCaliperEdgesFoundOnProjectionImage,	GetLocalText("RkFindLineGraphicsTipShowCaliperEdgesFoundOnProjectionImage"));
			lblShowInputImage.Text														= GetLocalText("RkCaliperGraphicsShowInputImage");
			mToolTips.SetToolTip(lblShowInputImage,   GetLocalText("RkCaliperGraphicsTipShowInputImage"));        
			radShowInputImageWithoutCopy.Text											= GetLocalText("RkCaliperGraphicsShowInputImageWithoutCopy");
			mToolTips.SetToolTip(radShowInputImageWithoutCopy, GetLocalText("RkCaliperGraphicsTipShowInputImageWithoutCopy"));     
			radShowInputImageWithCopy.Text												= GetLocalText("RkCaliperGraphicsShowInputImageWithCopy");
			mToolTips.SetToolTip(radShowInputImageWithCopy, GetLocalText("RkCaliperGraphicsTipShowInputImageWithCopy"));     
			radShowInputImageNone.Text													= GetLocalText("RkCaliperGraphicsShowInputImageNone");
			mToolTips.SetToolTip(radShowInputImageNone,     GetLocalText("RkCaliperGraphicsTipShowInputImageNone"));     
			chkShowAffineTransformedImage.Text											= GetLocalText("RkCaliperGraphicsShowAffineTransformedImage");
			mToolTips.SetToolTip(chkShowAffineTransformedImage,    GetLocalText("RkFindLineGraphicsTipShowAffineTransformedImage"));        
			chkShowExpectedLineSegment.Text												= GetLocalText("RkFindLineGraphicsShowExpectedLineSegment");
			mToolTips.SetToolTip(chkShowExpectedLineSegment,  GetLocalText("RkFindLineGraphicsTipShowExpectedLineSegment"));     
			grpLineResult.Text															= GetLocalText("RkFindLineResultsLine");
			mToolTips.SetToolTip(grpLineResult,      GetLocalText("RkFindLineResultsTipLine"));     
			grpLineSegmentResult.Text													= GetLocalText("RkFindLineResultsLineSegment");
			mToolTips.SetToolTip(grpLineSegmentResult, GetLocalText("RkFindLineResultsTipLineSegment"));     
		}
		#endregion

        #region Primitive Properties

        #region InitParamsFromSubject

        /// <summary>
        /// Detaches from the old parameter objects before reading new ones, so no stale Changed
        /// handler stays attached to a replaced object. Afterwards mRunParams and mCaliperRunParams
        /// are either null or hold the subject's current objects with handlers attached.
        /// </summary>
        void InitParamsFromSubject()
		{
			if (mRunParams != null)
				mRunParams.Changed -= new CogChangedEventHandler(runParams_Changed);

			mRunParams = null;

			if (mCaliperRunParams != null)
				mCaliperRunParams.Changed -= new CogChangedEventHandler(caliperRunParams_Changed);

			mCaliperRunParams = null;
			// Default used when there is no subject, no run parameters or no caliper parameters.
			mEdgeMode = CogCaliperEdgeModeConstants.SingleEdge;

			if (Subject != null)
				if (Subject.RunParams != null)
				{
					mRunParams = Subject.RunParams;
					mRunParams.Changed += new CogChangedEventHandler(runParams_Changed);

					if (mRunParams.CaliperRunParams != null)
					{
						// Edge mode is copied here so later enablement checks need not walk
						// Subject.RunParams again.
						mEdgeMode = mRunParams.CaliperRunParams.EdgeMode; 
						mCaliperRunParams = mRunParams.CaliperRunParams;
						mCaliperRunParams.Changed += new CogChangedEventHandler(caliperRunParams_Changed);
					}
				}
		}
		#endregion

		#endregion

		#region Public Members 

		/// <summary>
		/// Hidden from the designer and from serialization; the getter returns null when the base
		/// subject is not a CogFindLineTool.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Cognex.VisionPro.Caliper.CogFindLineTool Subject
		{
			get
			{
				return GetSubject() as CogFindLineTool;
			}
			set
			{
				base.SetSubject(value);
			}
		}

		#endregion

		#region Protected Members 

		#region InitializeFromSubject

		/// <summary>
		/// InitParamsFromSubject must run before the Setup calls, because the enablement checks
		/// they make read mRunParams, mCaliperRunParams and mEdgeMode.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
            
			InitParamsFromSubject();
			
			SetupSettingsTab();
			SetupCaliperSettingsTab();
			SetupCaliperScoringTab();
			SetupResultsTab();
			SetupPointResultsTab();
		}

		#endregion

		#region SubjectValuesChanged

		/// <summary>
		/// Each StateFlags bit tested here picks a different amount of refresh: bit 256 only the
		/// settings tab, bit 512 a rebind of the cached parameter objects plus the three settings
		/// tabs, bit 1024 the two result tabs. Several bits can be set in one event, and each
		/// matching block then runs.
		/// </summary>
		protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);

			if ((e.StateFlags & 256L) != 0)
			{
				SetupSettingsTab();
			}

			if ((e.StateFlags & 512L) != 0)
			{
				// Rebinding comes first because the run parameter object may have been replaced,
				// and the Setup calls below read the cached references.
				InitParamsFromSubject();
            
				SetupSettingsTab();
				SetupCaliperSettingsTab();
				SetupCaliperScoringTab();
			}

			if ((e.StateFlags & 1024L) != 0)
			{
				SetupResultsTab();
				SetupPointResultsTab();
			}
		}

		#endregion

		#region EnableDelegateQueuingChanged

		/// <summary>
		/// The swap button and the edge pair width input stay enabled while the subject is in use
		/// only if queuing is on, so both are rechecked when queuing changes.
		/// </summary>
		protected override void EnableDelegateQueuingChanged()
		{
			base.EnableDelegateQueuingChanged();

			SetupSwapSearchDirectionEnablement();
			SetupEdgePairWidthEnablement();
		}
		#endregion
      
		#region SubjectInUseChanged

		/// <summary>
		/// Edge mode is rechecked too, because its radio buttons are disabled whenever the subject
		/// is in use, whether or not queuing is on.
		/// </summary>
		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
                  
			SetupSwapSearchDirectionEnablement();
			SetupEdgePairWidthEnablement();
			SetupEdgeModeEnablement();
		}
		#endregion

		#region CreateFloatingResultsControl

		/// <summary>
		/// Keeps a reference to the new control so the selection handlers and SetupFloatingResults
		/// can set its SelectedID.
		/// </summary>
		protected override Control CreateFloatingResultsControl()
		{
			CogFindLineResultsCtrl local_ctrlFloatingResults = new CogFindLineResultsCtrl();
			ctrlFloatingResults = local_ctrlFloatingResults;
			return local_ctrlFloatingResults;
		}
		#endregion

		#region InitializeFloatingResults

		protected override void InitializeFloatingResults() 
		{
			SetupFloatingResults();
			// Changes made in the floating results control are mirrored back into ctrlPointResults
			// by ctrlFloatingResults_SelectedIDChanged.
			ctrlFloatingResults.SelectedIDChanged += new CogFindLineResultsCtrl.SelectedIDChangedDelegate(ctrlFloatingResults_SelectedIDChanged);
		}
		#endregion

		#region OnHelpClick

		protected override void OnHelpClick()
		{
            ShowBrowsigatorHelp("CogFindLineEditV2", CogLocalizer.GetString(typeof(CogCaliperControlsResourceKeys),
                                                                            "RkBrowsigatorCogFindLineEditV2"),
                                                     "ControlReference.chm",      // Compiled HTML Help File
                                                     "CognexFindLine.FindLine.html");      // Alink identifier
		}
		#endregion

		#region OnToolTipsClick

		/// <summary>
		/// Forwards the tooltip toggle to the point results control, which keeps its own
		/// ShowToolTips setting.
		/// </summary>
		protected override void OnToolTipsClick(bool pressed)
		{
			base.OnToolTipsClick(pressed);
			ctrlPointResults.ShowToolTips = pressed;
		}
		#endregion

		#endregion

		#region Private Members 

		#region SetupEdgePairWidthEnablement

		/// <summary>
		/// Enabled only in Pair mode with a subject, run parameters and caliper parameters present,
		/// and not while the subject is in use unless queuing is on. Example: Pair mode, subject in
		/// use, queuing off gives disabled; the same with queuing on gives enabled, and edits then
		/// go through the queue in SetEdgePairWidthSafely.
		/// </summary>
		void SetupEdgePairWidthEnablement()
		{
			bool controlEnabled = (mEdgeMode == CogCaliperEdgeModeConstants.Pair);
			if (Subject == null)
				controlEnabled = false;
			else if (mRunParams == null)
				controlEnabled = false;
			else if (mCaliperRunParams == null)
				controlEnabled = false;
			else if ((SubjectInUse) && (!EnableDelegateQueuing))
				controlEnabled = false;

			numEdgePairWidth.Enabled = controlEnabled;  
			lblEdgePairWidth.Enabled = controlEnabled;  
		}
		#endregion
      
		#region SetupEdgeModeEnablement

		/// <summary>
		/// Stricter than the other enablement checks: disabled whenever the subject is in use,
		/// since radEdgeModeSingle_CheckedChanged writes straight to the subject with no queued
		/// path.
		/// </summary>
		void SetupEdgeModeEnablement()
		{
			bool controlEnabled = true;
			if (Subject == null)
				controlEnabled = false;
			else if (mRunParams == null)
				controlEnabled = false;
			else if (mCaliperRunParams == null)
				controlEnabled = false;
			else if (SubjectInUse)
				controlEnabled = false;

			radEdgeModeSingle.Enabled = controlEnabled;
			radEdgeModePair.Enabled = controlEnabled;
		}
		#endregion
                  
		#region SetupSwapSearchDirectionEnablement

		/// <summary>
		/// Same rule as the edge pair width minus the Pair mode test, matching
		/// SwapSearchDirectionSafely, which queues the swap while the subject is in use.
		/// </summary>
		void SetupSwapSearchDirectionEnablement()
		{
			bool controlEnabled = true;
			if (Subject == null)
				controlEnabled = false;
			else if (mRunParams == null)
				controlEnabled = false;
			else if (mCaliperRunParams == null)
				controlEnabled = false;
			else if ((SubjectInUse) && (!EnableDelegateQueuing))
				controlEnabled = false;

			btnSwapSearchDirection.Enabled = controlEnabled;
		}
		#endregion
      
		#region SetupSettingsTab

		void SetupSettingsTab()       
		{
			AssertSafe();
			// Passes null to the segment editor when either the subject or its run parameters are
			// missing.
			ctrlExpectedLineSegment.Subject	= ((Subject == null) || (Subject.RunParams == null))? null : Subject.RunParams.ExpectedLineSegment;
			// Gives the segment editor the tool's input image, or null with no subject.
			ctrlExpectedLineSegment.Image	= (Subject == null)? null : Subject.InputImage;
			// Rechecked here because runParams_Changed reaches this method for most run parameter
			// changes.
			SetupSwapSearchDirectionEnablement();
		}
		#endregion

		#region SwapSearchDirection

		/// <summary>
		/// Reads mRunParams rather than Subject, so it acts on the run parameters cached when the
		/// subject was last bound.
		/// </summary>
		void SwapSearchDirection()
		{
			if (mRunParams == null)
				return;

			// Adds half a turn in radians with no wrap, so repeated swaps keep growing the value.
			// Example: 0.3 becomes about 3.4416, and a second swap gives about 6.5832.
			mRunParams.CaliperSearchDirection += Math.PI;
		}
		#endregion

		#region SwapSearchDirectionSafely

		void SwapSearchDirectionSafely()
		{
			// While the tool is in use the swap is enqueued, and no immediate run happens on this
			// path.
			if (SubjectInUse)
			{
				mPropertyProvider.DelegateQueue.Enqueue(
					new DelegateQueueItem(new MethodInvoker(SwapSearchDirection), null));
				return;
			}

			SwapSearchDirection();
			// Reruns the tool right after the edit only when the electric provider is active.
			if (mElectricProvider.Active)
				Subject.Run();
		}      
		#endregion
      
		#region btnSwapSearchDirection_Click

		private void btnSwapSearchDirection_Click(object sender, System.EventArgs e)
		{
			SwapSearchDirectionSafely();
		}
		#endregion

		#region SetupCaliperSettingsTab

		/// <summary>
		/// Fills the edge pair width and edge mode controls from the caliper parameters and enables
		/// or disables the polarity groups and the two numeric inputs that use SetForceDisabled.
		/// Without caliper parameters, everything on the tab is turned off.
		/// </summary>
		void SetupCaliperSettingsTab()       
		{
			AssertSafe();
			if ((Subject != null) && (Subject.RunParams != null) && (Subject.RunParams.CaliperRunParams != null))
			{
				CogCaliper caliperParams = Subject.RunParams.CaliperRunParams;

				Double edge0Pos = caliperParams.Edge0Position;
				Double edge1Pos = caliperParams.Edge1Position;
				// Width is the distance between the two edge positions. Example: Edge0Position -5
				// and Edge1Position 5 give 10.
				Double width = edge1Pos - edge0Pos;

				// The flag makes numEdgePairWidth_ValueChanged ignore this write, so the displayed
				// value is not sent back to the subject.
				using (mEdgePairWidthFlag.StartUsing())
				{
					// update the width value display
					numEdgePairWidth.Value = width;
				}
                
				// True for Pair mode; the edge 1 polarity group is meaningful only then, so its
				// Enabled follows this value.
				bool edgeMode		= (caliperParams.EdgeMode == CogCaliperEdgeModeConstants.Pair);
				// Guarded so setting Checked below does not trigger the mode toggle in
				// radEdgeModeSingle_CheckedChanged.
				using (mEdgeModeFlag.StartUsing())
				{
					radEdgeModeSingle.Checked	= (!edgeMode);
					radEdgeModePair.Checked		= (edgeMode);
				}

				grpEdgeMode.Enabled				= true;
				grpEdge0Polarity.Enabled		= true;
				grpEdge1Polarity.Enabled		= (edgeMode);
				// The contrast threshold and filter half size inputs are released from forced
				// disable here and forced disabled in the else branch below.
				mPropertyProvider.SetForceDisabled(numContrastThreshold,       false);
				mPropertyProvider.SetForceDisabled(numFilterHalfSizePixels,    false);
			}
			else
			{
				grpEdgeMode.Enabled				= false;
				grpEdge0Polarity.Enabled		= false;
				grpEdge1Polarity.Enabled		= false;
				mPropertyProvider.SetForceDisabled(numContrastThreshold,       true);
				mPropertyProvider.SetForceDisabled(numFilterHalfSizePixels,    true);
			}

			// Called last, after this method has finished changing the controls.
			SetupEdgePairWidthEnablement();
			SetupEdgeModeEnablement();
		}
		#endregion   

		#region SetEdgePairWidth

		/// <summary>
		/// Delegate signature used to queue SetEdgePairWidth with its width argument.
		/// </summary>
		private delegate void SetEdgePairWidthDelegate(double dWidth);
		
		/// <summary>
		/// Returns without change when the subject, run parameters or caliper parameters are
		/// missing.
		/// </summary>
		void SetEdgePairWidth(double dWidth)
		{
			if (Subject == null)
				return;
			if (Subject.RunParams == null)
				return;
			if (Subject.RunParams.CaliperRunParams == null)
				return;

			// Since this is a symmetric pair, divide the width in half, and set
			// one edge position to minus half and the other to plus half.
			double edge0Pos = -0.5 * dWidth;
			// Example: width 10 gives Edge0Position -5 and Edge1Position 5; width 0 puts both at
			// 0.
			double edge1Pos = 0.5 * dWidth;

			// Changed events from the caliper parameters are suspended while both positions are
			// written.
			using (new CogChangedEventSuspender(Subject.RunParams.CaliperRunParams))
			{
				Subject.RunParams.CaliperRunParams.Edge0Position = edge0Pos;
				Subject.RunParams.CaliperRunParams.Edge1Position = edge1Pos;
			}
		}
		#endregion
      
		#region SetEdgePairWidthSafely

		/// <summary>
		/// While the subject is in use, SetEdgePairWidth is enqueued with its width; otherwise it
		/// runs now and the tool reruns if the electric provider is active.
		/// </summary>
		void SetEdgePairWidthSafely(double dWidth)
		{
			if (SubjectInUse)
			{
				mPropertyProvider.DelegateQueue.Enqueue(
					new DelegateQueueItem(new SetEdgePairWidthDelegate(SetEdgePairWidth), new object[] {dWidth}));
				return;
			}

			SetEdgePairWidth(dWidth);
			if (mElectricProvider.Active)
				Subject.Run();
		}
		#endregion
   
		#region numEdgePairWidth_ValueChanged

		private void numEdgePairWidth_ValueChanged(object sender, System.EventArgs e)
		{
			// Returns early when SetupCaliperSettingsTab is the one changing the value.
			if (mEdgePairWidthFlag.InUse)
				return;

			SetEdgePairWidthSafely(numEdgePairWidth.Value);
		}
		#endregion
      
		#region SetupCaliperScoringTab

		/// <summary>
		/// Clears the scoring editor when there is no subject or run parameters; otherwise passes
		/// the caliper parameters, which may themselves be null.
		/// </summary>
		void SetupCaliperScoringTab()       
		{
			AssertSafe();
			if (Subject == null)
			{
				ctrlCaliperScoring.Subject = null;
				return;
			}
         
			if (Subject.RunParams == null)
			{
				ctrlCaliperScoring.Subject = null;
				return;
			}

			// Binds the scoring sub-editor to the caliper parameter object.
			ctrlCaliperScoring.Subject = Subject.RunParams.CaliperRunParams;
		}
		#endregion
      
		#region SetupResultsTab

		void SetupResultsTab()       
		{
			AssertSafe();
			// The line and segment result viewers are given no image here on either path.
			ctrlLineResult.Image						= null;
			ctrlLineSegmentResult.Image					= null;

			if ((Subject == null)||(Subject.Results == null))
			{
				ctrlLineResult.Subject					= null;
				ctrlLineSegmentResult.Subject			= null;
				return;
			}

			// The line and the line segment are read from the Results object by calling GetLine
			// and GetLineSegment.
			ctrlLineResult.Subject						= Subject.Results.GetLine();
			ctrlLineSegmentResult.Subject				= Subject.Results.GetLineSegment();
		}
		#endregion
                  
		#region SetupPointResultsTab

		void SetupPointResultsTab()
		{
			AssertSafe();

			// Points the point results list at the tool's results, or at null with no subject,
			// then updates the floating results control to match.
			ctrlPointResults.Subject = Subject != null ? Subject.Results : null;
			SetupFloatingResults();
		}
		#endregion

		#region SetupFloatingResults

		void SetupFloatingResults()
		{
			// SetFloatingResultsSubject is called even when the floating control has not been
			// created.
			SetFloatingResultsSubject(Subject != null ? Subject.Results : null);
			if (ctrlFloatingResults != null)
			{
				// Copies the list's current selection so both result views highlight the same
				// point.
				ctrlFloatingResults.SelectedID = ctrlPointResults.SelectedID;
			}
		}
		#endregion

		#region runParams_Changed

		/// <summary>
		/// Marshals to the UI thread first, because parameter changes can be raised from another
		/// thread and the Setup methods touch controls.
		/// </summary>
		private void runParams_Changed(object sender, CogChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new CogChangedEventHandler(runParams_Changed),new object [] {sender, e});
				return;
			}

			// Any of bits 1, 2, 4, 16, 32, 64 or 128 in StateFlags refreshes the settings tab; bit
			// 8 handling below is separate and can run in the same event.
			if (((e.StateFlags & 4L) != 0) ||
				((e.StateFlags & 128L) != 0) ||
				((e.StateFlags & 2L) != 0) ||
				((e.StateFlags & 64L) != 0) ||
				((e.StateFlags & 16L) != 0) ||
				((e.StateFlags & 1L) != 0) ||
				((e.StateFlags & 32L) != 0))
			{		
				SetupSettingsTab();		
			}

			// Bit 8 leads to a rebind to mRunParams.CaliperRunParams, detaching from the previous
			// caliper object and attaching to the new one.
			if ((e.StateFlags & 8L) != 0)
			{
				if (mCaliperRunParams != null)
					mCaliperRunParams.Changed -= new CogChangedEventHandler(caliperRunParams_Changed);

				mCaliperRunParams = mRunParams.CaliperRunParams;
				// The cached edge mode is refreshed together with the caliper reference, falling
				// back to SingleEdge when the new object is null.
				mEdgeMode = mCaliperRunParams == null? CogCaliperEdgeModeConstants.SingleEdge : mCaliperRunParams.EdgeMode;

				if (mCaliperRunParams != null) 
					mCaliperRunParams.Changed += new CogChangedEventHandler(caliperRunParams_Changed);

				// Refreshed after the rebind so both tabs read the new caliper parameters.
				SetupCaliperSettingsTab();
				SetupCaliperScoringTab();					
			}		
		}
		#endregion

		#region caliperRunParams_Changed

		/// <summary>
		/// Marshals to the UI thread the same way as runParams_Changed.
		/// </summary>
		private void caliperRunParams_Changed(object sender, CogChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new CogChangedEventHandler(caliperRunParams_Changed),new object [] {sender, e});
				return;
			}

			// Any of bits 1, 8, 16, 32, 64, 128, 256 or 512 re-reads the edge mode and refreshes
			// the caliper settings tab; bits 2 and 4, tested below, refresh only the scoring tab.
			if (((e.StateFlags & 256L) != 0) ||
				((e.StateFlags & 32L) != 0) ||	
				((e.StateFlags & 8L) != 0) ||
				((e.StateFlags & 64L) != 0) ||
				((e.StateFlags & 16L) != 0) ||
				((e.StateFlags & 1L) != 0) ||
				((e.StateFlags & 128L) != 0) ||
				((e.StateFlags & 512L) != 0))
			{
				// Updated before SetupCaliperSettingsTab, because its edge pair width enablement
				// check reads mEdgeMode.
				mEdgeMode = (mCaliperRunParams == null ? CogCaliperEdgeModeConstants.SingleEdge :  mCaliperRunParams.EdgeMode);
				SetupCaliperSettingsTab();
			}

			if (((e.StateFlags & 2L) != 0) ||
				((e.StateFlags & 4L) != 0))
			{
				SetupCaliperScoringTab();
			}
		}
		#endregion

        #region ctrlPointResults_SelectedIDChanged

        /// <summary>
        /// Keeps the floating control in step with the list, then updates the Selected flags on the
        /// last run graphics.
        /// </summary>
        private void ctrlPointResults_SelectedIDChanged(object sender, int newSelectedID)
		{
			if (ctrlFloatingResults != null)
			{
				ctrlFloatingResults.SelectedID = newSelectedID;
			}

			SetSelectedResultGraphicSafely(newSelectedID);
		}
		#endregion

        #region ctrlFloatingResults_SelectedIDChanged

        /// <summary>
        /// Mirror of the list handler: the floating control's new selection is pushed into the
        /// list, then the graphics are updated.
        /// </summary>
        private void ctrlFloatingResults_SelectedIDChanged(object sender, int newSelectedID)
		{
			ctrlPointResults.SelectedID = newSelectedID;

			SetSelectedResultGraphicSafely(newSelectedID);
		}
		#endregion

        #region SetSelectedResultGraphic

        // helper functions
        private ICogRecord SubRecordFromLastRunRecord(string sUpperName, string sLowerName)
		{
			// Walks two named levels of the last run record; returns null if the record or either
			// key is missing.
			if (LastRunRecord == null)
				return null;

			int iNdx = LastRunRecord.SubRecords.IndexOfKey(sUpperName);
			if (iNdx < 0)
				return null;

			ICogRecord UpperRecord = LastRunRecord.SubRecords[iNdx];

			iNdx = UpperRecord.SubRecords.IndexOfKey(sLowerName);
			if (iNdx < 0)
				return null;

			ICogRecord LowerRecord = UpperRecord.SubRecords[iNdx];
			return LowerRecord;
		}
							  
		// Get a collection from the last record		  
		private CogGraphicCollection GraphicsFromLastRunRecordInputImage()
		{
			if (LastRunRecord == null)
				return null;

			// The input image record's composite result graphics.
			ICogRecord LowerRecord = SubRecordFromLastRunRecord("InputImage", "CompositeResultGraphics");
			if (LowerRecord == null)
				return null;

			CogGraphicCollection aGC = LowerRecord.Content as CogGraphicCollection;
			return aGC;
		}

		// Get the composite shape from the last record
		private CogCompositeShape GraphicsFromLastRunRecordRegionData(int iNdx)
		{
			// Caliper region records are keyed by the text RegionData_Caliper followed by a
			// zero-based index, each holding a FoundEdges sub-record.
			if (LastRunRecord == null)
				return null;

			// get the upper record
			string sSearchName = "RegionData_Caliper" + iNdx.ToString();
			ICogRecord LowerRecord = SubRecordFromLastRunRecord(sSearchName, "FoundEdges");
			if (LowerRecord == null)
				return null;

			// Returns null when the record holds something other than a composite shape.
			CogCompositeShape aCS = LowerRecord.Content as CogCompositeShape;	
			return aCS;
		}

		// set the selected flag for this particular graphic
		private void SetSelectedResultGraphicHelper(int iD, CogCompositeShape aCS)
		{
			// A null shape is skipped; otherwise Selected is set from whether its ID equals iD, so
			// other shapes are deselected.
			if (aCS != null)
			{
				if (aCS.ID == iD)
				{
					aCS.Selected = true;
				}
				else
				{
					aCS.Selected = false;
				}
			}
		}

		// set the selected flag for this particular graphic
		private void SetSelectedResultGraphicHelper(int iD, CogGraphicCollection aGC)
		{
			if (aGC == null)
				return;
		
			// Items that are not composite shapes become null after the cast and are skipped by
			// the helper.
			for (int i = 0, iCount = aGC.Count; i < iCount; i++)
			{
				ICogGraphic aGraphic = aGC[i];
				CogCompositeShape aCS = aGraphic as CogCompositeShape;
				SetSelectedResultGraphicHelper(iD, aCS);
			}
		}

		// set the selection flags for all the graphics
		private void SetSelectedResultGraphic(int iD)
		{
			// use the same record that was used to draw the input image
			ICogRecord aRecord = LastRunRecord;
			// Nothing to update without a last run record.
			if (aRecord == null)
				return;

			// get the collection
			CogGraphicCollection aGC = GraphicsFromLastRunRecordInputImage();
			SetSelectedResultGraphicHelper(iD, aGC);
			
			// Set the selection flags for the region data
			CogCompositeShape aCS = null;
			// Visits region records 0, 1, 2 and so on until the first missing one. Example: with
			// records 0 to 4 present, indices 0 to 4 are updated and index 5 ends the loop; a gap
			// at 2 would leave 3 and 4 unvisited.
			int iNdx = 0;
			bool b = true;
			while (b)
			{
				aCS = GraphicsFromLastRunRecordRegionData(iNdx);
				if (aCS == null)
				{
					b = false;
				}
				else
				{
					SetSelectedResultGraphicHelper(iD, aCS);
				}
				iNdx++;
			}
		}	
		#endregion

		#region SetSelectedResultGraphicSafely

		/// <summary>
		/// Delegate signature used to queue SetSelectedResultGraphic with its ID.
		/// </summary>
		private delegate void SetSelectedResultGraphicDelegate(int iD);
		
		void SetSelectedResultGraphicSafely(int iD)
		{
			if (SubjectInUse)
			{
				// While the subject is in use this goes onto the LoopSafeDelegateQueue, not the
				// DelegateQueue used for parameter edits.
				mPropertyProvider.LoopSafeDelegateQueue.Enqueue(
					new DelegateQueueItem(new SetSelectedResultGraphicDelegate(SetSelectedResultGraphic), new object[] {iD}));
				return;
			}

			SetSelectedResultGraphic(iD);
		}
		#endregion
      
		#region OnShapeClick

		/// <summary>
		/// Maps a clicked graphic to a result ID and selects it in both result lists. A shape that
		/// is not a composite shape leaves iD at -1 and so clears the selection; a composite shape
		/// with a negative ID, or one not found in the last run record, changes nothing.
		/// </summary>
		protected override void OnShapeClick(object sender, CogShapeEventArgs e)
		{
			base.OnShapeClick(sender, e);
            
			int iD = -1;
			CogCompositeShape aCS = e.Shape as CogCompositeShape;
			if (aCS != null)
			{
				iD = aCS.ID;
				if (iD < 0)
					return;

				// find the graphic in the records
				if (LastRunRecord == null)
					return;

				// The shape counts as found if it is in the input image graphic collection, or if
				// a region record shape has the same ID.
				bool bFound = false;

				// look in the collection
				CogGraphicCollection aGC;
				aGC = GraphicsFromLastRunRecordInputImage();
				if ((aGC != null) && (aGC.IndexOf(aCS) >= 0))
					bFound = true;
													   
				// look in the region data
				CogCompositeShape aCS2 = null;
				int iNdx = 0;
				bool b = true;
				// Same index walk as SetSelectedResultGraphic, stopping at a match or at the first
				// missing region record.
				while ((!bFound) && (b))
				{
					aCS2 = GraphicsFromLastRunRecordRegionData(iNdx);
					if (aCS2 == null)
					{
						b = false;
					}
					else if (aCS2.ID == iD)
					{
						bFound = true; 
					}
					else
						iNdx++;
				}

				if (!bFound)
					return;
			}

			// Setting SelectedID on the list may raise its SelectedIDChanged event, which also
			// runs ctrlPointResults_SelectedIDChanged.
			ctrlPointResults.SelectedID = iD;

			if (ctrlFloatingResults != null)
			{
				ctrlFloatingResults.SelectedID = iD;
			}		
		}
		#endregion
      
		#region radEdgeModeSingle_CheckedChanged

		/// <summary>
		/// Attached only to the single-edge radio button, so it runs when either button of the pair
		/// changes the selection. It toggles the subject's edge mode from its current value instead
		/// of reading which button is checked.
		/// </summary>
		private void radEdgeModeSingle_CheckedChanged(object sender, System.EventArgs e)
		{
			// Skipped while SetupCaliperSettingsTab sets the buttons, so showing the current mode
			// does not toggle it.
			if (mEdgeModeFlag.InUse)
				return;

			AssertSafe();
			if (Subject == null)
				return;

			if (Subject.RunParams == null)
				return;

			if (Subject.RunParams.CaliperRunParams == null)
				return;

			// Edge mode and both positions are written while Changed events from the caliper
			// parameters are suspended.
			using (CogChangedEventSuspender suspender = new CogChangedEventSuspender(Subject.RunParams.CaliperRunParams))
			{
				double edge0 = Subject.RunParams.CaliperRunParams.Edge0Position;
				double edge1 = Subject.RunParams.CaliperRunParams.Edge1Position;
				// The current separation is kept across the switch so the width is unchanged.
				double width = edge1-edge0;

				// Pair to single edge: Edge0Position goes to 0 and Edge1Position to the width.
				// Example: -5 and 5 become 0 and 10.
				if (Subject.RunParams.CaliperRunParams.EdgeMode == CogCaliperEdgeModeConstants.Pair)
				{
					Subject.RunParams.CaliperRunParams.EdgeMode = CogCaliperEdgeModeConstants.SingleEdge;
					Subject.RunParams.CaliperRunParams.Edge0Position = 0.0;
					Subject.RunParams.CaliperRunParams.Edge1Position = width;
				}
				else
				{
					// Single edge to pair: the edges are centered on 0. Example: 0 and 10 become
					// -5 and 5.
					Subject.RunParams.CaliperRunParams.EdgeMode = CogCaliperEdgeModeConstants.Pair;
					Subject.RunParams.CaliperRunParams.Edge0Position = (-0.5) * width;
					Subject.RunParams.CaliperRunParams.Edge1Position = (0.5) * width;
				}
			}

			// Reruns the tool after the mode switch when the electric provider is active.
			if (mElectricProvider.Active)
				Subject.Run();
		}
		#endregion
      
		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			// Detaches the Changed handlers from the cached parameter objects, which may outlive
			// this control.
			if (disposing)
			{
				if (mRunParams != null)
					mRunParams.Changed -= new CogChangedEventHandler(runParams_Changed);

				if (mCaliperRunParams != null)
					mCaliperRunParams.Changed -= new CogChangedEventHandler(caliperRunParams_Changed);
			}

			base.Dispose( disposing );
		}
		#endregion
      
        #endregion

        #region Windows Form Designer generated code

        #region InitializeComponent

        /// <summary>
        /// Creates and lays out the child controls and binds many of them to the subject with
        /// SetPath, mask and subject-in-use settings on mPropertyProvider and electric settings on
        /// mElectricProvider. The edge pair width input and both edge mode radio buttons get no
        /// path and rely on the handlers this method subscribes.
        /// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogFindLineEditV2));
			this.tpgCaliperSettings = new System.Windows.Forms.TabPage();
			this.lblFilterHalfSizePixels = new System.Windows.Forms.Label();
			this.numFilterHalfSizePixels = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblContrastThreshold = new System.Windows.Forms.Label();
			this.numContrastThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.grpEdgeMode = new System.Windows.Forms.GroupBox();
			this.lblEdgePairWidth = new System.Windows.Forms.Label();
			this.grpEdge1Polarity = new System.Windows.Forms.GroupBox();
			this.radEdge1AnyPolarity = new System.Windows.Forms.RadioButton();
			this.radEdge1LightToDark = new System.Windows.Forms.RadioButton();
			this.radEdge1DarkToLight = new System.Windows.Forms.RadioButton();
			this.numEdgePairWidth = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblDivider = new System.Windows.Forms.Label();
			this.radEdgeModePair = new System.Windows.Forms.RadioButton();
			this.radEdgeModeSingle = new System.Windows.Forms.RadioButton();
			this.grpEdge0Polarity = new System.Windows.Forms.GroupBox();
			this.radEdge0AnyPolarity = new System.Windows.Forms.RadioButton();
			this.radEdge0LightToDark = new System.Windows.Forms.RadioButton();
			this.radEdge0DarkToLight = new System.Windows.Forms.RadioButton();
			this.tpgCaliperScoring = new System.Windows.Forms.TabPage();
			this.ctrlCaliperScoring = new Cognex.VisionPro.Caliper.CogCaliperScoringEditV2();
			this.tpgGraphics = new System.Windows.Forms.TabPage();
			this.grpInputs = new System.Windows.Forms.GroupBox();
			this.chkShowAllCaliperRegionsInputs = new System.Windows.Forms.CheckBox();
			this.grpResults = new System.Windows.Forms.GroupBox();
			this.chkShowCaliperEdgesFoundOnProjectionImage = new System.Windows.Forms.CheckBox();
			this.chkShowFilteredGraphs = new System.Windows.Forms.CheckBox();
			this.chkShowProjectionGraphs = new System.Windows.Forms.CheckBox();
			this.chkShowAllCaliperRegions = new System.Windows.Forms.CheckBox();
			this.chkShowCaliperEdgesFound = new System.Windows.Forms.CheckBox();
			this.chkShowIgnoredFitterDataPoints = new System.Windows.Forms.CheckBox();
			this.chkShowUsedFitterDataPoints = new System.Windows.Forms.CheckBox();
			this.chkShowBestFitLineSegment = new System.Windows.Forms.CheckBox();
			this.chkShowBestFitLine = new System.Windows.Forms.CheckBox();
			this.grpDiagnostics = new System.Windows.Forms.GroupBox();
			this.lblShowInputImage = new System.Windows.Forms.Label();
			this.radShowInputImageNone = new System.Windows.Forms.RadioButton();
			this.radShowInputImageWithCopy = new System.Windows.Forms.RadioButton();
			this.radShowInputImageWithoutCopy = new System.Windows.Forms.RadioButton();
			this.chkShowExpectedLineSegment = new System.Windows.Forms.CheckBox();
			this.chkShowAffineTransformedImage = new System.Windows.Forms.CheckBox();
			this.tpgResults = new System.Windows.Forms.TabPage();
			this.grpLineResult = new System.Windows.Forms.GroupBox();
			this.ctrlLineResult = new Cognex.VisionPro.CogLineEditV2();
			this.grpLineSegmentResult = new System.Windows.Forms.GroupBox();
			this.ctrlLineSegmentResult = new Cognex.VisionPro.CogLineSegmentEditV2();
			this.tpgPointResults = new System.Windows.Forms.TabPage();
			this.ctrlPointResults = new Cognex.VisionPro.Caliper.Implementation.Internal.CogFindLineResultsCtrl();
			this.grpFitter = new System.Windows.Forms.GroupBox();
			this.lblNumberToIgnore = new System.Windows.Forms.Label();
			this.numNumberToIgnore = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.chkDecrementNumberToIgnore = new System.Windows.Forms.CheckBox();
			this.grpExpectedLineSegment = new System.Windows.Forms.GroupBox();
			this.ctrlExpectedLineSegment = new Cognex.VisionPro.CogLineSegmentEditV2();
			this.grpCaliper = new System.Windows.Forms.GroupBox();
			this.lblNumberOfCalipers = new System.Windows.Forms.Label();
			this.numNumberOfCalipers = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.btnSearchDirectionDegRad = new Cognex.VisionPro.Implementation.CogDegRadButton();
			this.lblSearchDirection = new System.Windows.Forms.Label();
			this.numSearchDirection = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblProjectionLength = new System.Windows.Forms.Label();
			this.numProjectionLength = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblSearchLength = new System.Windows.Forms.Label();
			this.numSearchLength = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.btnSwapSearchDirection = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tpgSettings.SuspendLayout();
			this.tpgCaliperSettings.SuspendLayout();
			this.grpEdgeMode.SuspendLayout();
			this.grpEdge1Polarity.SuspendLayout();
			this.grpEdge0Polarity.SuspendLayout();
			this.tpgCaliperScoring.SuspendLayout();
			this.tpgGraphics.SuspendLayout();
			this.grpInputs.SuspendLayout();
			this.grpResults.SuspendLayout();
			this.grpDiagnostics.SuspendLayout();
			this.tpgResults.SuspendLayout();
			this.grpLineResult.SuspendLayout();
			this.grpLineSegmentResult.SuspendLayout();
			this.tpgPointResults.SuspendLayout();
			this.grpFitter.SuspendLayout();
			this.grpExpectedLineSegment.SuspendLayout();
			this.grpCaliper.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// sbrStatus
			// 
			this.sbrStatus.Location = new System.Drawing.Point(0, 382);
			// 
			// tbrButtons
			// 
			this.tbrButtons.Size = new System.Drawing.Size(748, 28);
			// 
			// sbpStatusMessage
			// 
			this.sbpStatusMessage.Width = 502;
			// 
			// imlButtons
			// 
			this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
			this.imlButtons.Images.SetKeyName(0, "");
			this.imlButtons.Images.SetKeyName(1, "");
			this.imlButtons.Images.SetKeyName(2, "");
			this.imlButtons.Images.SetKeyName(3, "");
			this.imlButtons.Images.SetKeyName(4, "");
			this.imlButtons.Images.SetKeyName(5, "");
			this.imlButtons.Images.SetKeyName(6, "");
			this.imlButtons.Images.SetKeyName(7, "");
			this.imlButtons.Images.SetKeyName(8, "");
			this.imlButtons.Images.SetKeyName(9, "");
			this.imlButtons.Images.SetKeyName(10, "");
			// 
			// tbbSave
			// 
			this.tbbSave.Enabled = true;
			// 
			// tbbSaveAs
			// 
			this.tbbSaveAs.Enabled = true;
			// 
			// sbpProcessingTime
			// 
			this.sbpProcessingTime.Text = "";
			// 
			// sbpTotalTime
			// 
			this.sbpTotalTime.Text = "";
			// 
			// mCogRecordsDisplay
			// 
			this.mCogRecordsDisplay.Size = new System.Drawing.Size(259, 354);
			// 
			// tabControl
			// 
			this.tabControl.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.tpgCaliperSettings,
																					this.tpgCaliperScoring,
																					this.tpgGraphics,
																					this.tpgResults,
																					this.tpgPointResults});
			this.tabControl.Size = new System.Drawing.Size(489, 354);
			this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgPointResults, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgCaliperScoring, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgCaliperSettings, 0);
			// 
			// tpgSettings
			// 
			this.tpgSettings.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.grpCaliper,
																					  this.grpExpectedLineSegment,
																					  this.grpFitter});
			this.tpgSettings.Size = new System.Drawing.Size(481, 328);
			// 
			// lblControlState
			// 
			this.lblControlState.Location = new System.Drawing.Point(9, 487);
			// 
			// tpgCaliperSettings
			// 
			this.tpgCaliperSettings.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.lblFilterHalfSizePixels,
																							 this.numFilterHalfSizePixels,
																							 this.lblContrastThreshold,
																							 this.numContrastThreshold,
																							 this.grpEdgeMode});
			this.tpgCaliperSettings.Location = new System.Drawing.Point(4, 22);
			this.tpgCaliperSettings.Name = "tpgCaliperSettings";
			this.tpgCaliperSettings.Size = new System.Drawing.Size(481, 328);
			this.tpgCaliperSettings.TabIndex = 1;
			this.tpgCaliperSettings.Text = "Caliper Settings";
			// 
			// lblFilterHalfSizePixels
			// 
			this.lblFilterHalfSizePixels.AutoSize = true;
			this.lblFilterHalfSizePixels.Location = new System.Drawing.Point(41, 222);
			this.lblFilterHalfSizePixels.Name = "lblFilterHalfSizePixels";
			this.lblFilterHalfSizePixels.Size = new System.Drawing.Size(114, 13);
			this.lblFilterHalfSizePixels.TabIndex = 10;
			this.lblFilterHalfSizePixels.Text = "~Filter Half Size Pixels:";
			// 
			// numFilterHalfSizePixels
			// 
			this.numFilterHalfSizePixels.BackColor = System.Drawing.Color.White;
			this.mElectricProvider.SetElectric(this.numFilterHalfSizePixels, true);
			this.numFilterHalfSizePixels.Location = new System.Drawing.Point(270, 220);
			this.numFilterHalfSizePixels.Maximum = 32767;
			this.numFilterHalfSizePixels.Minimum = 1;
			this.numFilterHalfSizePixels.Name = "numFilterHalfSizePixels";
			this.mPropertyProvider.SetPath(this.numFilterHalfSizePixels, "RunParams.CaliperRunParams.FilterHalfSizeInPixels");
			this.numFilterHalfSizePixels.Size = new System.Drawing.Size(60, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numFilterHalfSizePixels, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.numFilterHalfSizePixels.TabIndex = 9;
			this.numFilterHalfSizePixels.Value = 2;
			// 
			// lblContrastThreshold
			// 
			this.lblContrastThreshold.AutoSize = true;
			this.lblContrastThreshold.Location = new System.Drawing.Point(41, 192);
			this.lblContrastThreshold.Name = "lblContrastThreshold";
			this.lblContrastThreshold.Size = new System.Drawing.Size(106, 13);
			this.lblContrastThreshold.TabIndex = 8;
			this.lblContrastThreshold.Text = "~Contrast Threshold:";
			// 
			// numContrastThreshold
			// 
			this.numContrastThreshold.BackColor = System.Drawing.Color.White;
			this.mElectricProvider.SetElectric(this.numContrastThreshold, true);
			this.numContrastThreshold.Location = new System.Drawing.Point(270, 190);
			this.numContrastThreshold.Maximum = 255;
			this.numContrastThreshold.Minimum = 0;
			this.numContrastThreshold.Name = "numContrastThreshold";
			this.mPropertyProvider.SetPath(this.numContrastThreshold, "RunParams.CaliperRunParams.ContrastThreshold");
			this.numContrastThreshold.Size = new System.Drawing.Size(70, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numContrastThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.numContrastThreshold.TabIndex = 7;
			this.numContrastThreshold.Value = 5;
			// 
			// grpEdgeMode
			// 
			this.grpEdgeMode.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.lblEdgePairWidth,
																					  this.grpEdge1Polarity,
																					  this.numEdgePairWidth,
																					  this.lblDivider,
																					  this.radEdgeModePair,
																					  this.radEdgeModeSingle,
																					  this.grpEdge0Polarity});
			this.grpEdgeMode.Location = new System.Drawing.Point(12, 21);
			this.grpEdgeMode.Name = "grpEdgeMode";
			this.grpEdgeMode.Size = new System.Drawing.Size(430, 154);
			this.grpEdgeMode.TabIndex = 0;
			this.grpEdgeMode.TabStop = false;
			this.grpEdgeMode.Text = "~Edge Mode";
			// 
			// lblEdgePairWidth
			// 
			this.lblEdgePairWidth.AutoSize = true;
			this.lblEdgePairWidth.Enabled = false;
			this.lblEdgePairWidth.Location = new System.Drawing.Point(131, 127);
			this.lblEdgePairWidth.Name = "lblEdgePairWidth";
			this.lblEdgePairWidth.Size = new System.Drawing.Size(94, 13);
			this.lblEdgePairWidth.TabIndex = 13;
			this.lblEdgePairWidth.Text = "~Edge Pair Width:";
			// 
			// grpEdge1Polarity
			// 
			this.grpEdge1Polarity.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.radEdge1AnyPolarity,
																						   this.radEdge1LightToDark,
																						   this.radEdge1DarkToLight});
			this.grpEdge1Polarity.Enabled = false;
			this.grpEdge1Polarity.Location = new System.Drawing.Point(226, 45);
			this.grpEdge1Polarity.Name = "grpEdge1Polarity";
			this.grpEdge1Polarity.Size = new System.Drawing.Size(170, 74);
			this.grpEdge1Polarity.TabIndex = 11;
			this.grpEdge1Polarity.TabStop = false;
			this.grpEdge1Polarity.Text = "~Edge 1 Polarity";
			// 
			// radEdge1AnyPolarity
			// 
			this.radEdge1AnyPolarity.AutoSize = true;
			this.mPropertyProvider.SetBitsToSetMask(this.radEdge1AnyPolarity, 3);
			this.radEdge1AnyPolarity.Checked = true;
			this.mElectricProvider.SetElectric(this.radEdge1AnyPolarity, true);
			this.mElectricProvider.SetElectricIconHidden(this.radEdge1AnyPolarity, true);
			this.radEdge1AnyPolarity.Location = new System.Drawing.Point(15, 52);
			this.radEdge1AnyPolarity.Name = "radEdge1AnyPolarity";
			this.mPropertyProvider.SetPath(this.radEdge1AnyPolarity, "RunParams.CaliperRunParams.Edge1Polarity");
			this.radEdge1AnyPolarity.Size = new System.Drawing.Size(87, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radEdge1AnyPolarity, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.radEdge1AnyPolarity.TabIndex = 5;
			this.radEdge1AnyPolarity.TabStop = true;
			this.radEdge1AnyPolarity.Text = "~Any Polarity";
			this.radEdge1AnyPolarity.UseVisualStyleBackColor = true;
			// 
			// radEdge1LightToDark
			// 
			this.radEdge1LightToDark.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radEdge1LightToDark, 1);
			this.mPropertyProvider.SetBitsToSetMask(this.radEdge1LightToDark, 2);
			this.mElectricProvider.SetElectric(this.radEdge1LightToDark, true);
			this.mElectricProvider.SetElectricIconHidden(this.radEdge1LightToDark, true);
			this.radEdge1LightToDark.Location = new System.Drawing.Point(15, 34);
			this.radEdge1LightToDark.Name = "radEdge1LightToDark";
			this.mPropertyProvider.SetPath(this.radEdge1LightToDark, "RunParams.CaliperRunParams.Edge1Polarity");
			this.radEdge1LightToDark.Size = new System.Drawing.Size(93, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radEdge1LightToDark, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.radEdge1LightToDark.TabIndex = 4;
			this.radEdge1LightToDark.Text = "~Light to Dark";
			this.radEdge1LightToDark.UseVisualStyleBackColor = true;
			// 
			// radEdge1DarkToLight
			// 
			this.radEdge1DarkToLight.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radEdge1DarkToLight, 2);
			this.mPropertyProvider.SetBitsToSetMask(this.radEdge1DarkToLight, 1);
			this.mElectricProvider.SetElectric(this.radEdge1DarkToLight, true);
			this.radEdge1DarkToLight.Location = new System.Drawing.Point(15, 16);
			this.radEdge1DarkToLight.Name = "radEdge1DarkToLight";
			this.mPropertyProvider.SetPath(this.radEdge1DarkToLight, "RunParams.CaliperRunParams.Edge1Polarity");
			this.radEdge1DarkToLight.Size = new System.Drawing.Size(93, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radEdge1DarkToLight, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.radEdge1DarkToLight.TabIndex = 3;
			this.radEdge1DarkToLight.Text = "~Dark to Light";
			this.radEdge1DarkToLight.UseVisualStyleBackColor = true;
			// 
			// numEdgePairWidth
			// 
			this.numEdgePairWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.numEdgePairWidth.BackColor = System.Drawing.Color.White;
			this.mElectricProvider.SetElectric(this.numEdgePairWidth, true);
			this.numEdgePairWidth.Location = new System.Drawing.Point(306, 125);
			this.numEdgePairWidth.Maximum = 100000;
			this.numEdgePairWidth.Minimum = 0;
			this.numEdgePairWidth.Name = "numEdgePairWidth";
			this.numEdgePairWidth.Size = new System.Drawing.Size(90, 20);
			this.numEdgePairWidth.TabIndex = 12;
			this.numEdgePairWidth.Value = 10;
			this.numEdgePairWidth.ValueChanged += new System.EventHandler(this.numEdgePairWidth_ValueChanged);
			// 
			// lblDivider
			// 
			this.lblDivider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblDivider.AutoSize = true;
			this.lblDivider.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblDivider.Location = new System.Drawing.Point(1, 32);
			this.lblDivider.MaximumSize = new System.Drawing.Size(0, 2);
			this.lblDivider.MinimumSize = new System.Drawing.Size(429, 2);
			this.lblDivider.Name = "lblDivider";
			this.lblDivider.Size = new System.Drawing.Size(429, 2);
			this.lblDivider.TabIndex = 14;
			// 
			// radEdgeModePair
			// 
			this.radEdgeModePair.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radEdgeModePair, 1);
			this.mPropertyProvider.SetBitsToSetMask(this.radEdgeModePair, 2);
			this.mElectricProvider.SetElectric(this.radEdgeModePair, true);
			this.mElectricProvider.SetElectricIconHidden(this.radEdgeModePair, true);
			this.radEdgeModePair.Location = new System.Drawing.Point(241, 10);
			this.radEdgeModePair.Name = "radEdgeModePair";
			this.radEdgeModePair.Size = new System.Drawing.Size(78, 17);
			this.radEdgeModePair.TabIndex = 9;
			this.radEdgeModePair.Text = "~Edge Pair";
			this.radEdgeModePair.UseVisualStyleBackColor = true;
			// 
			// radEdgeModeSingle
			// 
			this.radEdgeModeSingle.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radEdgeModeSingle, 2);
			this.mPropertyProvider.SetBitsToSetMask(this.radEdgeModeSingle, 1);
			this.radEdgeModeSingle.Checked = true;
			this.mElectricProvider.SetElectric(this.radEdgeModeSingle, true);
			this.radEdgeModeSingle.Location = new System.Drawing.Point(101, 10);
			this.radEdgeModeSingle.Name = "radEdgeModeSingle";
			this.radEdgeModeSingle.Size = new System.Drawing.Size(89, 17);
			this.radEdgeModeSingle.TabIndex = 8;
			this.radEdgeModeSingle.TabStop = true;
			this.radEdgeModeSingle.Text = "~Single Edge";
			this.radEdgeModeSingle.UseVisualStyleBackColor = true;
			this.radEdgeModeSingle.CheckedChanged += new System.EventHandler(this.radEdgeModeSingle_CheckedChanged);
			// 
			// grpEdge0Polarity
			// 
			this.grpEdge0Polarity.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.radEdge0AnyPolarity,
																						   this.radEdge0LightToDark,
																						   this.radEdge0DarkToLight});
			this.grpEdge0Polarity.Location = new System.Drawing.Point(33, 45);
			this.grpEdge0Polarity.Name = "grpEdge0Polarity";
			this.grpEdge0Polarity.Size = new System.Drawing.Size(170, 74);
			this.grpEdge0Polarity.TabIndex = 10;
			this.grpEdge0Polarity.TabStop = false;
			this.grpEdge0Polarity.Text = "~Edge 0 Polarity";
			// 
			// radEdge0AnyPolarity
			// 
			this.radEdge0AnyPolarity.AutoSize = true;
			this.mPropertyProvider.SetBitsToSetMask(this.radEdge0AnyPolarity, 3);
			this.radEdge0AnyPolarity.Checked = true;
			this.mElectricProvider.SetElectric(this.radEdge0AnyPolarity, true);
			this.mElectricProvider.SetElectricIconHidden(this.radEdge0AnyPolarity, true);
			this.radEdge0AnyPolarity.Location = new System.Drawing.Point(24, 52);
			this.radEdge0AnyPolarity.Name = "radEdge0AnyPolarity";
			this.mPropertyProvider.SetPath(this.radEdge0AnyPolarity, "RunParams.CaliperRunParams.Edge0Polarity");
			this.radEdge0AnyPolarity.Size = new System.Drawing.Size(87, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radEdge0AnyPolarity, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.radEdge0AnyPolarity.TabIndex = 2;
			this.radEdge0AnyPolarity.TabStop = true;
			this.radEdge0AnyPolarity.Text = "~Any Polarity";
			this.radEdge0AnyPolarity.UseVisualStyleBackColor = true;
			// 
			// radEdge0LightToDark
			// 
			this.radEdge0LightToDark.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radEdge0LightToDark, 1);
			this.mPropertyProvider.SetBitsToSetMask(this.radEdge0LightToDark, 2);
			this.mElectricProvider.SetElectric(this.radEdge0LightToDark, true);
			this.mElectricProvider.SetElectricIconHidden(this.radEdge0LightToDark, true);
			this.radEdge0LightToDark.Location = new System.Drawing.Point(24, 34);
			this.radEdge0LightToDark.Name = "radEdge0LightToDark";
			this.mPropertyProvider.SetPath(this.radEdge0LightToDark, "RunParams.CaliperRunParams.Edge0Polarity");
			this.radEdge0LightToDark.Size = new System.Drawing.Size(93, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radEdge0LightToDark, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.radEdge0LightToDark.TabIndex = 1;
			this.radEdge0LightToDark.Text = "~Light to Dark";
			this.radEdge0LightToDark.UseVisualStyleBackColor = true;
			// 
			// radEdge0DarkToLight
			// 
			this.radEdge0DarkToLight.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radEdge0DarkToLight, 2);
			this.mPropertyProvider.SetBitsToSetMask(this.radEdge0DarkToLight, 1);
			this.mElectricProvider.SetElectric(this.radEdge0DarkToLight, true);
			this.radEdge0DarkToLight.Location = new System.Drawing.Point(24, 16);
			this.radEdge0DarkToLight.Name = "radEdge0DarkToLight";
			this.mPropertyProvider.SetPath(this.radEdge0DarkToLight, "RunParams.CaliperRunParams.Edge0Polarity");
			this.radEdge0DarkToLight.Size = new System.Drawing.Size(93, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radEdge0DarkToLight, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.radEdge0DarkToLight.TabIndex = 0;
			this.radEdge0DarkToLight.Text = "~Dark to Light";
			this.radEdge0DarkToLight.UseVisualStyleBackColor = true;
			// 
			// tpgCaliperScoring
			// 
			this.tpgCaliperScoring.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.ctrlCaliperScoring});
			this.tpgCaliperScoring.Location = new System.Drawing.Point(4, 22);
			this.tpgCaliperScoring.Name = "tpgCaliperScoring";
			this.tpgCaliperScoring.Size = new System.Drawing.Size(481, 458);
			this.tpgCaliperScoring.TabIndex = 1;
			this.tpgCaliperScoring.Text = "Caliper Scoring";
			// 
			// ctrlCaliperScoring
			// 
			this.ctrlCaliperScoring.Location = new System.Drawing.Point(2, 2);
			this.ctrlCaliperScoring.Name = "ctrlCaliperScoring";
			this.ctrlCaliperScoring.Size = new System.Drawing.Size(480, 298);
			this.ctrlCaliperScoring.TabIndex = 0;
			// 
			// tpgGraphics
			// 
			this.tpgGraphics.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.grpInputs,
																					  this.grpResults,
																					  this.grpDiagnostics});
			this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
			this.tpgGraphics.Name = "tpgGraphics";
			this.tpgGraphics.Size = new System.Drawing.Size(481, 458);
			this.tpgGraphics.TabIndex = 1;
			this.tpgGraphics.Text = "Graphics";
			// 
			// grpInputs
			// 
			this.grpInputs.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.chkShowAllCaliperRegionsInputs});
			this.grpInputs.Location = new System.Drawing.Point(17, 2);
			this.grpInputs.Name = "grpInputs";
			this.grpInputs.Size = new System.Drawing.Size(455, 40);
			this.grpInputs.TabIndex = 3;
			this.grpInputs.TabStop = false;
			this.grpInputs.Text = "~Inputs";
			// 
			// chkShowAllCaliperRegionsInputs
			// 
			this.chkShowAllCaliperRegionsInputs.AutoSize = true;
			this.chkShowAllCaliperRegionsInputs.Location = new System.Drawing.Point(12, 17);
			this.mPropertyProvider.SetMask(this.chkShowAllCaliperRegionsInputs, 4);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowAllCaliperRegionsInputs, true);
			this.chkShowAllCaliperRegionsInputs.Name = "chkShowAllCaliperRegionsInputs";
			this.mPropertyProvider.SetPath(this.chkShowAllCaliperRegionsInputs, "CurrentRecordEnable");
			this.chkShowAllCaliperRegionsInputs.Size = new System.Drawing.Size(151, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowAllCaliperRegionsInputs, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.chkShowAllCaliperRegionsInputs.TabIndex = 1;
			this.chkShowAllCaliperRegionsInputs.Text = "~Show All Caliper Regions";
			this.chkShowAllCaliperRegionsInputs.UseVisualStyleBackColor = true;
			// 
			// grpResults
			// 
			this.grpResults.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.chkShowCaliperEdgesFoundOnProjectionImage,
																					 this.chkShowFilteredGraphs,
																					 this.chkShowProjectionGraphs,
																					 this.chkShowAllCaliperRegions,
																					 this.chkShowCaliperEdgesFound,
																					 this.chkShowIgnoredFitterDataPoints,
																					 this.chkShowUsedFitterDataPoints,
																					 this.chkShowBestFitLineSegment,
																					 this.chkShowBestFitLine});
			this.grpResults.Location = new System.Drawing.Point(17, 45);
			this.grpResults.Name = "grpResults";
			this.grpResults.Size = new System.Drawing.Size(455, 169);
			this.grpResults.TabIndex = 2;
			this.grpResults.TabStop = false;
			this.grpResults.Text = "~ Results ";
			// 
			// chkShowCaliperEdgesFoundOnProjectionImage
			// 
			this.chkShowCaliperEdgesFoundOnProjectionImage.AutoSize = true;
			this.chkShowCaliperEdgesFoundOnProjectionImage.Location = new System.Drawing.Point(12, 148);
			this.mPropertyProvider.SetMask(this.chkShowCaliperEdgesFoundOnProjectionImage, 1024);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowCaliperEdgesFoundOnProjectionImage, true);
			this.chkShowCaliperEdgesFoundOnProjectionImage.Name = "chkShowCaliperEdgesFoundOnProjectionImage";
			this.mPropertyProvider.SetPath(this.chkShowCaliperEdgesFoundOnProjectionImage, "LastRunRecordEnable");
			this.chkShowCaliperEdgesFoundOnProjectionImage.Size = new System.Drawing.Size(260, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowCaliperEdgesFoundOnProjectionImage, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.chkShowCaliperEdgesFoundOnProjectionImage.TabIndex = 5;
			this.chkShowCaliperEdgesFoundOnProjectionImage.Text = "~Show Caliper Edges Found On Projection Image";
			this.chkShowCaliperEdgesFoundOnProjectionImage.UseVisualStyleBackColor = true;
			// 
			// chkShowFilteredGraphs
			// 
			this.chkShowFilteredGraphs.AutoSize = true;
			this.chkShowFilteredGraphs.Location = new System.Drawing.Point(12, 131);
			this.mPropertyProvider.SetMask(this.chkShowFilteredGraphs, 512);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowFilteredGraphs, true);
			this.chkShowFilteredGraphs.Name = "chkShowFilteredGraphs";
			this.mPropertyProvider.SetPath(this.chkShowFilteredGraphs, "LastRunRecordEnable");
			this.chkShowFilteredGraphs.Size = new System.Drawing.Size(134, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowFilteredGraphs, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.chkShowFilteredGraphs.TabIndex = 4;
			this.chkShowFilteredGraphs.Text = "~Show Filtered Graphs";
			this.chkShowFilteredGraphs.UseVisualStyleBackColor = true;
			// 
			// chkShowProjectionGraphs
			// 
			this.chkShowProjectionGraphs.AutoSize = true;
			this.chkShowProjectionGraphs.Location = new System.Drawing.Point(12, 114);
			this.mPropertyProvider.SetMask(this.chkShowProjectionGraphs, 256);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowProjectionGraphs, true);
			this.chkShowProjectionGraphs.Name = "chkShowProjectionGraphs";
			this.mPropertyProvider.SetPath(this.chkShowProjectionGraphs, "LastRunRecordEnable");
			this.chkShowProjectionGraphs.Size = new System.Drawing.Size(147, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowProjectionGraphs, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.chkShowProjectionGraphs.TabIndex = 3;
			this.chkShowProjectionGraphs.Text = "~Show Projection Graphs";
			this.chkShowProjectionGraphs.UseVisualStyleBackColor = true;
			// 
			// chkShowAllCaliperRegions
			// 
			this.chkShowAllCaliperRegions.AutoSize = true;
			this.chkShowAllCaliperRegions.Location = new System.Drawing.Point(12, 97);
			this.mPropertyProvider.SetMask(this.chkShowAllCaliperRegions, 128);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowAllCaliperRegions, true);
			this.chkShowAllCaliperRegions.Name = "chkShowAllCaliperRegions";
			this.mPropertyProvider.SetPath(this.chkShowAllCaliperRegions, "LastRunRecordEnable");
			this.chkShowAllCaliperRegions.Size = new System.Drawing.Size(151, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowAllCaliperRegions, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.chkShowAllCaliperRegions.TabIndex = 2;
			this.chkShowAllCaliperRegions.Text = "~Show All Caliper Regions";
			this.chkShowAllCaliperRegions.UseVisualStyleBackColor = true;
			// 
			// chkShowCaliperEdgesFound
			// 
			this.chkShowCaliperEdgesFound.AutoSize = true;
			this.chkShowCaliperEdgesFound.Location = new System.Drawing.Point(12, 80);
			this.mPropertyProvider.SetMask(this.chkShowCaliperEdgesFound, 64);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowCaliperEdgesFound, true);
			this.chkShowCaliperEdgesFound.Name = "chkShowCaliperEdgesFound";
			this.mPropertyProvider.SetPath(this.chkShowCaliperEdgesFound, "LastRunRecordEnable");
			this.chkShowCaliperEdgesFound.Size = new System.Drawing.Size(161, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowCaliperEdgesFound, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.chkShowCaliperEdgesFound.TabIndex = 1;
			this.chkShowCaliperEdgesFound.Text = "~Show Caliper Edges Found";
			this.chkShowCaliperEdgesFound.UseVisualStyleBackColor = true;
			// 
			// chkShowIgnoredFitterDataPoints
			// 
			this.chkShowIgnoredFitterDataPoints.AutoSize = true;
			this.chkShowIgnoredFitterDataPoints.Location = new System.Drawing.Point(12, 63);
			this.mPropertyProvider.SetMask(this.chkShowIgnoredFitterDataPoints, 32);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowIgnoredFitterDataPoints, true);
			this.chkShowIgnoredFitterDataPoints.Name = "chkShowIgnoredFitterDataPoints";
			this.mPropertyProvider.SetPath(this.chkShowIgnoredFitterDataPoints, "LastRunRecordEnable");
			this.chkShowIgnoredFitterDataPoints.Size = new System.Drawing.Size(183, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowIgnoredFitterDataPoints, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.chkShowIgnoredFitterDataPoints.TabIndex = 0;
			this.chkShowIgnoredFitterDataPoints.Text = "~Show Ignored Fitter Data Points";
			this.chkShowIgnoredFitterDataPoints.UseVisualStyleBackColor = true;
			// 
			// chkShowUsedFitterDataPoints
			// 
			this.chkShowUsedFitterDataPoints.AutoSize = true;
			this.chkShowUsedFitterDataPoints.Location = new System.Drawing.Point(12, 46);
			this.mPropertyProvider.SetMask(this.chkShowUsedFitterDataPoints, 16);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowUsedFitterDataPoints, true);
			this.chkShowUsedFitterDataPoints.Name = "chkShowUsedFitterDataPoints";
			this.mPropertyProvider.SetPath(this.chkShowUsedFitterDataPoints, "LastRunRecordEnable");
			this.chkShowUsedFitterDataPoints.Size = new System.Drawing.Size(172, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowUsedFitterDataPoints, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.chkShowUsedFitterDataPoints.TabIndex = 0;
			this.chkShowUsedFitterDataPoints.Text = "~Show Used Fitter Data Points";
			this.chkShowUsedFitterDataPoints.UseVisualStyleBackColor = true;
			// 
			// chkShowBestFitLineSegment
			// 
			this.chkShowBestFitLineSegment.AutoSize = true;
			this.chkShowBestFitLineSegment.Location = new System.Drawing.Point(12, 29);
			this.mPropertyProvider.SetMask(this.chkShowBestFitLineSegment, 2);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowBestFitLineSegment, true);
			this.chkShowBestFitLineSegment.Name = "chkShowBestFitLineSegment";
			this.mPropertyProvider.SetPath(this.chkShowBestFitLineSegment, "LastRunRecordEnable");
			this.chkShowBestFitLineSegment.Size = new System.Drawing.Size(166, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowBestFitLineSegment, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.chkShowBestFitLineSegment.TabIndex = 0;
			this.chkShowBestFitLineSegment.Text = "~Show Best Fit Line Segment";
			this.chkShowBestFitLineSegment.UseVisualStyleBackColor = true;
			// 
			// chkShowBestFitLine
			// 
			this.chkShowBestFitLine.AutoSize = true;
			this.chkShowBestFitLine.Location = new System.Drawing.Point(12, 12);
			this.mPropertyProvider.SetMask(this.chkShowBestFitLine, 1);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowBestFitLine, true);
			this.chkShowBestFitLine.Name = "chkShowBestFitLine";
			this.mPropertyProvider.SetPath(this.chkShowBestFitLine, "LastRunRecordEnable");
			this.chkShowBestFitLine.Size = new System.Drawing.Size(121, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowBestFitLine, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.chkShowBestFitLine.TabIndex = 0;
			this.chkShowBestFitLine.Text = "~Show Best Fit Line";
			this.chkShowBestFitLine.UseVisualStyleBackColor = true;
			// 
			// grpDiagnostics
			// 
			this.grpDiagnostics.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.lblShowInputImage,
																						 this.radShowInputImageNone,
																						 this.radShowInputImageWithCopy,
																						 this.radShowInputImageWithoutCopy,
																						 this.chkShowExpectedLineSegment,
																						 this.chkShowAffineTransformedImage});
			this.grpDiagnostics.Location = new System.Drawing.Point(17, 220);
			this.grpDiagnostics.Name = "grpDiagnostics";
			this.grpDiagnostics.Size = new System.Drawing.Size(455, 79);
			this.grpDiagnostics.TabIndex = 1;
			this.grpDiagnostics.TabStop = false;
			this.grpDiagnostics.Text = "~ Diagnostics (re-run the tool to see the effect)";
			// 
			// lblShowInputImage
			// 
			this.lblShowInputImage.AutoSize = true;
			this.lblShowInputImage.Location = new System.Drawing.Point(18, 20);
			this.lblShowInputImage.Name = "lblShowInputImage";
			this.lblShowInputImage.Size = new System.Drawing.Size(103, 13);
			this.lblShowInputImage.TabIndex = 0;
			this.lblShowInputImage.Text = "~Show Input Image:";
			// 
			// radShowInputImageNone
			// 
			this.radShowInputImageNone.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImageNone, 5);
			this.mElectricProvider.SetElectric(this.radShowInputImageNone, true);
			this.mElectricProvider.SetElectricIconHidden(this.radShowInputImageNone, true);
			this.radShowInputImageNone.Location = new System.Drawing.Point(387, 20);
			this.radShowInputImageNone.Name = "radShowInputImageNone";
			this.mPropertyProvider.SetPath(this.radShowInputImageNone, "LastRunRecordDiagEnable");
			this.radShowInputImageNone.Size = new System.Drawing.Size(58, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageNone, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.radShowInputImageNone.TabIndex = 0;
			this.radShowInputImageNone.Text = "~None";
			this.radShowInputImageNone.UseVisualStyleBackColor = true;
			// 
			// radShowInputImageWithCopy
			// 
			this.radShowInputImageWithCopy.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImageWithCopy, 1);
			this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImageWithCopy, 4);
			this.mElectricProvider.SetElectric(this.radShowInputImageWithCopy, true);
			this.mElectricProvider.SetElectricIconHidden(this.radShowInputImageWithCopy, true);
			this.radShowInputImageWithCopy.Location = new System.Drawing.Point(280, 20);
			this.radShowInputImageWithCopy.Name = "radShowInputImageWithCopy";
			this.mPropertyProvider.SetPath(this.radShowInputImageWithCopy, "LastRunRecordDiagEnable");
			this.radShowInputImageWithCopy.Size = new System.Drawing.Size(81, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageWithCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.radShowInputImageWithCopy.TabIndex = 0;
			this.radShowInputImageWithCopy.Text = "~With Copy";
			this.radShowInputImageWithCopy.UseVisualStyleBackColor = true;
			// 
			// radShowInputImageWithoutCopy
			// 
			this.radShowInputImageWithoutCopy.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImageWithoutCopy, 4);
			this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImageWithoutCopy, 1);
			this.mElectricProvider.SetElectric(this.radShowInputImageWithoutCopy, true);
			this.radShowInputImageWithoutCopy.Location = new System.Drawing.Point(153, 20);
			this.radShowInputImageWithoutCopy.Name = "radShowInputImageWithoutCopy";
			this.mPropertyProvider.SetPath(this.radShowInputImageWithoutCopy, "LastRunRecordDiagEnable");
			this.radShowInputImageWithoutCopy.Size = new System.Drawing.Size(96, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageWithoutCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.radShowInputImageWithoutCopy.TabIndex = 0;
			this.radShowInputImageWithoutCopy.Text = "~Without Copy";
			this.radShowInputImageWithoutCopy.UseVisualStyleBackColor = true;
			// 
			// chkShowExpectedLineSegment
			// 
			this.chkShowExpectedLineSegment.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkShowExpectedLineSegment, true);
			this.chkShowExpectedLineSegment.Location = new System.Drawing.Point(12, 58);
			this.mPropertyProvider.SetMask(this.chkShowExpectedLineSegment, 16);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowExpectedLineSegment, true);
			this.chkShowExpectedLineSegment.Name = "chkShowExpectedLineSegment";
			this.mPropertyProvider.SetPath(this.chkShowExpectedLineSegment, "LastRunRecordDiagEnable");
			this.chkShowExpectedLineSegment.Size = new System.Drawing.Size(176, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowExpectedLineSegment, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.chkShowExpectedLineSegment.TabIndex = 0;
			this.chkShowExpectedLineSegment.Text = "~Show Expected Line Segment";
			this.chkShowExpectedLineSegment.UseVisualStyleBackColor = true;
			// 
			// chkShowAffineTransformedImage
			// 
			this.chkShowAffineTransformedImage.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkShowAffineTransformedImage, true);
			this.chkShowAffineTransformedImage.Location = new System.Drawing.Point(12, 38);
			this.mPropertyProvider.SetMask(this.chkShowAffineTransformedImage, 32);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowAffineTransformedImage, true);
			this.chkShowAffineTransformedImage.Name = "chkShowAffineTransformedImage";
			this.mPropertyProvider.SetPath(this.chkShowAffineTransformedImage, "LastRunRecordDiagEnable");
			this.chkShowAffineTransformedImage.Size = new System.Drawing.Size(184, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowAffineTransformedImage, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.chkShowAffineTransformedImage.TabIndex = 0;
			this.chkShowAffineTransformedImage.Text = "~Show Affine Transformed Image";
			this.chkShowAffineTransformedImage.UseVisualStyleBackColor = true;
			// 
			// tpgResults
			// 
			this.tpgResults.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.grpLineResult,
																					 this.grpLineSegmentResult});
			this.tpgResults.Location = new System.Drawing.Point(4, 22);
			this.tpgResults.Name = "tpgResults";
			this.tpgResults.Size = new System.Drawing.Size(481, 458);
			this.tpgResults.TabIndex = 1;
			this.tpgResults.Text = "Results";
			// 
			// grpLineResult
			// 
			this.grpLineResult.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.ctrlLineResult});
			this.grpLineResult.Location = new System.Drawing.Point(7, 13);
			this.grpLineResult.Name = "grpLineResult";
			this.grpLineResult.Size = new System.Drawing.Size(231, 180);
			this.grpLineResult.TabIndex = 0;
			this.grpLineResult.TabStop = false;
			this.grpLineResult.Text = "~ Line ";
			// 
			// ctrlLineResult
			// 
			this.ctrlLineResult.HideFitInImage = true;
			this.ctrlLineResult.HideSelectedSpaceName = false;
			this.ctrlLineResult.Location = new System.Drawing.Point(6, 18);
			this.ctrlLineResult.Name = "ctrlLineResult";
			this.ctrlLineResult.ReadOnly = true;
			this.ctrlLineResult.Size = new System.Drawing.Size(217, 108);
			this.ctrlLineResult.TabIndex = 0;
			// 
			// grpLineSegmentResult
			// 
			this.grpLineSegmentResult.Controls.AddRange(new System.Windows.Forms.Control[] {
																							   this.ctrlLineSegmentResult});
			this.grpLineSegmentResult.Location = new System.Drawing.Point(246, 13);
			this.grpLineSegmentResult.Name = "grpLineSegmentResult";
			this.grpLineSegmentResult.Size = new System.Drawing.Size(231, 180);
			this.grpLineSegmentResult.TabIndex = 1;
			this.grpLineSegmentResult.TabStop = false;
			this.grpLineSegmentResult.Text = "~ Line Segment ";
			// 
			// ctrlLineSegmentResult
			// 
			this.ctrlLineSegmentResult.HideFitInImage = true;
			this.ctrlLineSegmentResult.HideSelectedSpaceName = false;
			this.ctrlLineSegmentResult.Location = new System.Drawing.Point(7, 18);
			this.ctrlLineSegmentResult.Name = "ctrlLineSegmentResult";
			this.ctrlLineSegmentResult.ReadOnly = true;
			this.ctrlLineSegmentResult.Size = new System.Drawing.Size(217, 155);
			this.ctrlLineSegmentResult.TabIndex = 0;
			// 
			// tpgPointResults
			// 
			this.tpgPointResults.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.ctrlPointResults});
			this.tpgPointResults.Location = new System.Drawing.Point(4, 22);
			this.tpgPointResults.Name = "tpgPointResults";
			this.tpgPointResults.Size = new System.Drawing.Size(481, 458);
			this.tpgPointResults.TabIndex = 1;
			this.tpgPointResults.Text = "Point Results";
			// 
			// ctrlPointResults
			// 
			this.ctrlPointResults.Location = new System.Drawing.Point(0, 2);
			this.ctrlPointResults.Name = "ctrlPointResults";
			this.ctrlPointResults.SelectedID = -1;
			this.ctrlPointResults.Size = new System.Drawing.Size(481, 326);
			this.ctrlPointResults.TabIndex = 0;
			// 
			// grpFitter
			// 
			this.grpFitter.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.lblNumberToIgnore,
																					this.numNumberToIgnore,
																					this.chkDecrementNumberToIgnore});
			this.grpFitter.Location = new System.Drawing.Point(3, 215);
			this.grpFitter.Name = "grpFitter";
			this.grpFitter.Size = new System.Drawing.Size(475, 65);
			this.grpFitter.TabIndex = 2;
			this.grpFitter.TabStop = false;
			this.grpFitter.Text = "~Fitter";
			// 
			// lblNumberToIgnore
			// 
			this.lblNumberToIgnore.AutoSize = true;
			this.lblNumberToIgnore.Location = new System.Drawing.Point(7, 19);
			this.lblNumberToIgnore.Name = "lblNumberToIgnore";
			this.lblNumberToIgnore.Size = new System.Drawing.Size(99, 13);
			this.lblNumberToIgnore.TabIndex = 0;
			this.lblNumberToIgnore.Text = "~Number to Ignore:";
			// 
			// numNumberToIgnore
			// 
			this.mElectricProvider.SetElectric(this.numNumberToIgnore, true);
			this.numNumberToIgnore.Location = new System.Drawing.Point(168, 19);
			this.numNumberToIgnore.Minimum = 0;
			this.numNumberToIgnore.Name = "numNumberToIgnore";
			this.mPropertyProvider.SetPath(this.numNumberToIgnore, "RunParams.NumToIgnore");
			this.numNumberToIgnore.Size = new System.Drawing.Size(91, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numNumberToIgnore, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.numNumberToIgnore.TabIndex = 0;
			this.numNumberToIgnore.Value = 2;
			// 
			// chkDecrementNumberToIgnore
			// 
			this.chkDecrementNumberToIgnore.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkDecrementNumberToIgnore, true);
			this.chkDecrementNumberToIgnore.Location = new System.Drawing.Point(12, 40);
			this.chkDecrementNumberToIgnore.Name = "chkDecrementNumberToIgnore";
			this.mPropertyProvider.SetPath(this.chkDecrementNumberToIgnore, "RunParams.DecrementNumToIgnore");
			this.chkDecrementNumberToIgnore.Size = new System.Drawing.Size(170, 17);
			this.chkDecrementNumberToIgnore.TabIndex = 0;
			this.chkDecrementNumberToIgnore.Text = "~Decrement Number to Ignore";
			this.chkDecrementNumberToIgnore.UseVisualStyleBackColor = true;
			// 
			// grpExpectedLineSegment
			// 
			this.grpExpectedLineSegment.Controls.AddRange(new System.Windows.Forms.Control[] {
																								 this.ctrlExpectedLineSegment});
			this.grpExpectedLineSegment.Location = new System.Drawing.Point(257, 15);
			this.grpExpectedLineSegment.Name = "grpExpectedLineSegment";
			this.grpExpectedLineSegment.Size = new System.Drawing.Size(222, 200);
			this.grpExpectedLineSegment.TabIndex = 1;
			this.grpExpectedLineSegment.TabStop = false;
			this.grpExpectedLineSegment.Text = "~Expected Line Segment";
			// 
			// ctrlExpectedLineSegment
			// 
			this.ctrlExpectedLineSegment.HideFitInImage = false;
			this.ctrlExpectedLineSegment.HideSelectedSpaceName = false;
			this.ctrlExpectedLineSegment.Location = new System.Drawing.Point(2, 17);
			this.ctrlExpectedLineSegment.Name = "ctrlExpectedLineSegment";
			this.ctrlExpectedLineSegment.ReadOnly = false;
			this.ctrlExpectedLineSegment.Size = new System.Drawing.Size(217, 176);
			this.ctrlExpectedLineSegment.TabIndex = 0;
			// 
			// grpCaliper
			// 
			this.grpCaliper.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.lblNumberOfCalipers,
																					this.numNumberOfCalipers,
																					this.btnSearchDirectionDegRad,
																					this.lblSearchDirection,
																					this.numSearchDirection,
																					this.lblProjectionLength,
																					this.numProjectionLength,
																					this.lblSearchLength,
																					this.numSearchLength,
																					this.btnSwapSearchDirection});
			this.grpCaliper.Location = new System.Drawing.Point(2, 15);
			this.grpCaliper.Name = "grpCaliper";
			this.grpCaliper.Size = new System.Drawing.Size(253, 200);
			this.grpCaliper.TabIndex = 0;
			this.grpCaliper.TabStop = false;
			this.grpCaliper.Text = "~Caliper";
			// 
			// lblNumberOfCalipers
			// 
			this.lblNumberOfCalipers.AutoSize = true;
			this.lblNumberOfCalipers.Location = new System.Drawing.Point(6, 25);
			this.lblNumberOfCalipers.Name = "lblNumberOfCalipers";
			this.lblNumberOfCalipers.Size = new System.Drawing.Size(106, 13);
			this.lblNumberOfCalipers.TabIndex = 0;
			this.lblNumberOfCalipers.Text = "~Number of Calipers:";
			// 
			// numNumberOfCalipers
			// 
			this.mElectricProvider.SetElectric(this.numNumberOfCalipers, true);
			this.numNumberOfCalipers.Location = new System.Drawing.Point(158, 21);
			this.numNumberOfCalipers.Maximum = 10000;
			this.numNumberOfCalipers.Minimum = 2;
			this.numNumberOfCalipers.Name = "numNumberOfCalipers";
			this.mPropertyProvider.SetPath(this.numNumberOfCalipers, "RunParams.NumCalipers");
			this.numNumberOfCalipers.Size = new System.Drawing.Size(85, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numNumberOfCalipers, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.numNumberOfCalipers.TabIndex = 0;
			this.numNumberOfCalipers.Value = 2;
			// 
			// btnSearchDirectionDegRad
			// 
			this.btnSearchDirectionDegRad.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSearchDirectionDegRad.Location = new System.Drawing.Point(215, 112);
			this.btnSearchDirectionDegRad.Name = "btnSearchDirectionDegRad";
			this.btnSearchDirectionDegRad.Size = new System.Drawing.Size(32, 20);
			this.btnSearchDirectionDegRad.TabIndex = 0;
			// 
			// lblSearchDirection
			// 
			this.lblSearchDirection.AutoSize = true;
			this.lblSearchDirection.Location = new System.Drawing.Point(6, 115);
			this.lblSearchDirection.Name = "lblSearchDirection";
			this.lblSearchDirection.Size = new System.Drawing.Size(96, 13);
			this.lblSearchDirection.TabIndex = 0;
			this.lblSearchDirection.Text = "~Search Direction:";
			// 
			// numSearchDirection
			// 
			this.mElectricProvider.SetElectric(this.numSearchDirection, true);
			this.numSearchDirection.Increment = 0.1;
			this.numSearchDirection.Location = new System.Drawing.Point(128, 111);
			this.numSearchDirection.Name = "numSearchDirection";
			this.mPropertyProvider.SetPath(this.numSearchDirection, "RunParams.CaliperSearchDirection");
			this.numSearchDirection.Size = new System.Drawing.Size(85, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numSearchDirection, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.numSearchDirection.TabIndex = 0;
			this.numSearchDirection.Value = 1;
			// 
			// lblProjectionLength
			// 
			this.lblProjectionLength.AutoSize = true;
			this.lblProjectionLength.Location = new System.Drawing.Point(6, 85);
			this.lblProjectionLength.Name = "lblProjectionLength";
			this.lblProjectionLength.Size = new System.Drawing.Size(100, 13);
			this.lblProjectionLength.TabIndex = 0;
			this.lblProjectionLength.Text = "~Projection Length:";
			// 
			// numProjectionLength
			// 
			this.mElectricProvider.SetElectric(this.numProjectionLength, true);
			this.numProjectionLength.Increment = 0.1;
			this.numProjectionLength.Location = new System.Drawing.Point(158, 81);
			this.numProjectionLength.Maximum = 100000;
			this.numProjectionLength.Minimum = 0;
			this.numProjectionLength.MinimumInclusive = false;
			this.numProjectionLength.Name = "numProjectionLength";
			this.mPropertyProvider.SetPath(this.numProjectionLength, "RunParams.CaliperProjectionLength");
			this.numProjectionLength.Size = new System.Drawing.Size(85, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numProjectionLength, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.numProjectionLength.TabIndex = 0;
			this.numProjectionLength.Value = 1;
			// 
			// lblSearchLength
			// 
			this.lblSearchLength.AutoSize = true;
			this.lblSearchLength.Location = new System.Drawing.Point(6, 55);
			this.lblSearchLength.Name = "lblSearchLength";
			this.lblSearchLength.Size = new System.Drawing.Size(87, 13);
			this.lblSearchLength.TabIndex = 0;
			this.lblSearchLength.Text = "~Search Length:";
			// 
			// numSearchLength
			// 
			this.mElectricProvider.SetElectric(this.numSearchLength, true);
			this.numSearchLength.Increment = 0.1;
			this.numSearchLength.Location = new System.Drawing.Point(158, 51);
			this.numSearchLength.Maximum = 100000;
			this.numSearchLength.Minimum = 0;
			this.numSearchLength.MinimumInclusive = false;
			this.numSearchLength.Name = "numSearchLength";
			this.mPropertyProvider.SetPath(this.numSearchLength, "RunParams.CaliperSearchLength");
			this.numSearchLength.Size = new System.Drawing.Size(85, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numSearchLength, Cognex.VisionPro.CogSubjectInUseModeConstants.RunPermittedIfCopyMade);
			this.numSearchLength.TabIndex = 0;
			this.numSearchLength.Value = 1;
			// 
			// btnSwapSearchDirection
			// 
			this.mElectricProvider.SetElectric(this.btnSwapSearchDirection, true);
			this.btnSwapSearchDirection.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSwapSearchDirection.Location = new System.Drawing.Point(23, 147);
			this.btnSwapSearchDirection.Margin = new System.Windows.Forms.Padding(2);
			this.btnSwapSearchDirection.Name = "btnSwapSearchDirection";
			this.btnSwapSearchDirection.Size = new System.Drawing.Size(201, 21);
			this.btnSwapSearchDirection.TabIndex = 0;
			this.btnSwapSearchDirection.Text = "~Swap Search Direction";
			this.btnSwapSearchDirection.UseCompatibleTextRendering = true;
			this.btnSwapSearchDirection.UseVisualStyleBackColor = false;
			this.btnSwapSearchDirection.Click += new System.EventHandler(this.btnSwapSearchDirection_Click);
			// 
			// CogFindLineEditV2
			// 
			this.Name = "CogFindLineEditV2";
			this.Size = new System.Drawing.Size(748, 399);
			((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tpgSettings.ResumeLayout(false);
			this.tpgCaliperSettings.ResumeLayout(false);
			this.tpgCaliperSettings.PerformLayout();
			this.grpEdgeMode.ResumeLayout(false);
			this.grpEdgeMode.PerformLayout();
			this.grpEdge1Polarity.ResumeLayout(false);
			this.grpEdge1Polarity.PerformLayout();
			this.grpEdge0Polarity.ResumeLayout(false);
			this.grpEdge0Polarity.PerformLayout();
			this.tpgCaliperScoring.ResumeLayout(false);
			this.tpgGraphics.ResumeLayout(false);
			this.grpInputs.ResumeLayout(false);
			this.grpInputs.PerformLayout();
			this.grpResults.ResumeLayout(false);
			this.grpResults.PerformLayout();
			this.grpDiagnostics.ResumeLayout(false);
			this.grpDiagnostics.PerformLayout();
			this.tpgResults.ResumeLayout(false);
			this.grpLineResult.ResumeLayout(false);
			this.grpLineSegmentResult.ResumeLayout(false);
			this.tpgPointResults.ResumeLayout(false);
			this.grpFitter.ResumeLayout(false);
			this.grpFitter.PerformLayout();
			this.grpExpectedLineSegment.ResumeLayout(false);
			this.grpCaliper.ResumeLayout(false);
			this.grpCaliper.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
        #endregion
    }
}
