/*
 * Windows Forms edit control for a corner-finding tool that runs two line searches, A and B, which
 * share caliper parameters. When a subject is assigned, InitParamsFromSubject caches and
 * subscribes to the tool's run params and caliper params, and the Setup*Tab methods then fill the
 * tabs from their values and results. Change events from the tool, the run params and the caliper
 * params call back into those same Setup methods. Edits made while the tool is running go onto the
 * property provider's delegate queue instead of being applied at once. Point selection is kept in
 * step between the two point-result grids and the image graphics by offsetting point IDs by 1000
 * for A and 2000 for B.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Caliper.Implementation.Internal;


namespace Cognex.VisionPro.Caliper
{
	/// <summary>
	/// Besides the designer controls, the class keeps its own state: cached references to the
	/// subject's run params and caliper params, the cached edge mode, and two in-use flags that
	/// mark when the code itself, not the user, is writing to the edge-pair-width and edge-mode
	/// controls.
	/// </summary>
	[ToolboxItem(true), ToolboxBitmap(typeof(CogFindCornerEditV2))]
	public class CogFindCornerEditV2 : CogToolEditControlBaseV2
	{
		#region Constructor

		// constructor
		public CogFindCornerEditV2()
			: base( true )
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The flags must exist before InitializeCboEdgeMode runs below. Setting the combo's
			// SelectedIndex there raises cboEdgeMode_SelectedIndexChanged, which reads
			// mEdgeModeFlag.InUse first; with no subject yet, that handler then returns after its
			// null checks.
			mEdgePairWidthFlag = new CogInUseFlag();
			mEdgeModeFlag = new CogInUseFlag();
			// Edge mode starts as single edge, and both params references stay empty until a
			// subject is assigned and InitParamsFromSubject fills them.
			mEdgeMode = CogCaliperEdgeModeConstants.SingleEdge;
			mRunParams = null;
			mCaliperRunParams = null;

			// Hands the search direction box to the degrees/radians button as its numeric control.
			btnSearchDirectionDegRad.NumericControl = numSearchDirection;

			// register the components that need to be checked for cross-thread calls
			base.RegisterComponent( ctrlExpectedLineSegmentA );
			base.RegisterComponent( ctrlExpectedLineSegmentB );
			base.RegisterComponent( ctrlCaliperScoring );
			base.RegisterComponent( ctrlLineResultA );
			base.RegisterComponent( ctrlLineResultB );

			// add handlers for when the selected ID is changed in the point results
			ctrlPointResultsA.SelectedIDChanged += new CogFindLineResultsCtrl.SelectedIDChangedDelegate(ctrlPointResultsA_SelectedIDChanged);
			// Both grids report the selected row ID; the handlers below offset it so it can be
			// matched against graphic IDs on the image.
			ctrlPointResultsB.SelectedIDChanged += new CogFindLineResultsCtrl.SelectedIDChangedDelegate(ctrlPointResultsB_SelectedIDChanged);

			// setup the combo boxes
			InitializeCboEdgeMode();
			// The polarity combos only get a lookup table in their Tag here; their values are
			// bound in InitializeComponent through mPropertyProvider.SetPath to the Edge0Polarity
			// and Edge1Polarity paths.
			InitializeCboEdge0Polarity();
			InitializeCboEdge1Polarity();

			// set the tool tips text and localize
			LocalizeStrings();
		}

		#endregion Constructor

		#region Localization

		// local string get function
		private string GetLocalText( string key )
		{
			// Resolves a key against the caliper controls resource key type through CogLocalizer,
			// so the captions, tips and yes/no texts in this control come from one resource set.
			return CogLocalizer.GetString( typeof( Cognex.VisionPro.Caliper.Implementation.Resources.CogCaliperControlsResourceKeys ), key );
		}


		/// <summary>
		/// Item order is a contract: index 0 means single edge and index 1 means edge pair, the
		/// same mapping SetupCaliperSettingsTab uses when it writes SelectedIndex. Reordering or
		/// inserting items would break that mapping.
		/// </summary>
		private void InitializeCboEdgeMode()
		{
			AssertSafe();

			cboEdgeMode.Items.Clear();
			cboEdgeMode.Items.Add( GetLocalText( "RkCaliperSettingsSingleEdge" ) );
			cboEdgeMode.Items.Add( GetLocalText( "RkCaliperSettingsEdgePair" ) );
			// Setting the index raises the SelectedIndexChanged handler; it changes nothing here
			// because there is no subject yet.
			cboEdgeMode.SelectedIndex = 0;
		}


		private void InitializeCboEdge0Polarity()
		{
			// Maps each of the three polarity constants to its localized label and keeps the table
			// on the combo's Tag; the edge 1 version below builds an identical table.
			Hashtable edgeModeTable = new Hashtable();
			edgeModeTable[CogCaliperPolarityConstants.DarkToLight] = GetLocalText( "RkCaliperSettingsDarkToLight" );
			edgeModeTable[CogCaliperPolarityConstants.LightToDark] = GetLocalText( "RkCaliperSettingsLightToDark" );
			edgeModeTable[CogCaliperPolarityConstants.DontCare] = GetLocalText( "RkCaliperSettingsAnyPolarity" );
			cboEdge0Polarity.Tag = edgeModeTable;
		}


		private void InitializeCboEdge1Polarity()
		{
			Hashtable edgeModeTable = new Hashtable();
			edgeModeTable[CogCaliperPolarityConstants.DarkToLight] = GetLocalText( "RkCaliperSettingsDarkToLight" );
			edgeModeTable[CogCaliperPolarityConstants.LightToDark] = GetLocalText( "RkCaliperSettingsLightToDark" );
			edgeModeTable[CogCaliperPolarityConstants.DontCare] = GetLocalText( "RkCaliperSettingsAnyPolarity" );
			cboEdge1Polarity.Tag = edgeModeTable;
		}


		/// <summary>
		/// Sets captions and tool tips for the tabs, groups and inputs. A label and the input
		/// beside it get the same tip key, so hovering over either one shows the same text.
		/// </summary>
		private void LocalizeStrings()
		{
			// tabs
			tpgSettings.Text = GetLocalText( "RkCaliperTabCaptionSettings" );
			tpgCaliperSettings.Text = GetLocalText( "RkFindLineTabCaptionCaliperSettings" );
			tpgCaliperScoring.Text = GetLocalText( "RkFindLineTabCaptionCaliperScoring" );
			tpgGraphics.Text = GetLocalText( "RkCaliperTabCaptionGraphics" );
			tpgResults.Text = GetLocalText( "RkCaliperTabCaptionResults" );
			tpgPointsA.Text = GetLocalText( "RkFindCornerTabCaptionPointsA" );
			tpgPointsB.Text = GetLocalText("RkFindCornerTabCaptionPointsB");

			// group boxes settings tab
			grpExpectedLineSegmentA.Text = GetLocalText( "RkFindCornerExpectedLineSegmentA" );
			mToolTips.SetToolTip( grpExpectedLineSegmentA, GetLocalText( "RkFindCornerExpectedLineSegmentATip" ) );
			mToolTips.SetToolTip( ctrlExpectedLineSegmentA, GetLocalText( "RkFindCornerExpectedLineSegmentATip" ) );

			grpExpectedLineSegmentB.Text = GetLocalText("RkFindCornerExpectedLineSegmentB");
			mToolTips.SetToolTip(grpExpectedLineSegmentB, GetLocalText("RkFindCornerExpectedLineSegmentBTip"));
			mToolTips.SetToolTip(ctrlExpectedLineSegmentB, GetLocalText("RkFindCornerExpectedLineSegmentBTip"));

			// group boxes caliper settings tab
			grpFitter.Text = GetLocalText( "RkFindLineSettingsFitter" );
			mToolTips.SetToolTip( grpFitter, GetLocalText( "RkFindLineSettingsTipFitter" ) );

			lblNumberToIgnore.Text = GetLocalText( "RkFindLineSettingsNumberToIgnore" );
			mToolTips.SetToolTip( lblNumberToIgnore, GetLocalText( "RkFindLineSettingsTipNumberToIgnore" ) );
			mToolTips.SetToolTip( numNumberToIgnore, GetLocalText( "RkFindLineSettingsTipNumberToIgnore" ) );

			chkDecrementNumberToIgnore.Text = GetLocalText( "RkFindLineSettingsDecrementNumberToIgnore" );
			mToolTips.SetToolTip( chkDecrementNumberToIgnore, GetLocalText( "RkFindLineSettingsTipDecrementNumberToIgnore" ) );

			grpCaliper.Text = GetLocalText( "RkFindLineSettingsCaliper" );
			mToolTips.SetToolTip( grpCaliper, GetLocalText( "RkFindLineSettingsTipCaliper" ) );

			lblNumberOfCalipers.Text = GetLocalText( "RkFindLineSettingsNumberOfCalipers" );
			mToolTips.SetToolTip( lblNumberOfCalipers, GetLocalText( "RkFindLineSettingsTipNumberOfCalipers" ) );
			mToolTips.SetToolTip( numNumberOfCalipers, GetLocalText( "RkFindLineSettingsTipNumberOfCalipers" ) );
      
			lblSearchLength.Text = GetLocalText( "RkFindLineSettingsSearchLength" );
			mToolTips.SetToolTip( lblSearchLength, GetLocalText( "RkFindLineSettingsTipSearchLength" ) );
			mToolTips.SetToolTip( numSearchLength, GetLocalText( "RkFindLineSettingsTipSearchLength" ) );

			lblProjectionLength.Text = GetLocalText( "RkFindLineSettingsProjectionLength" );
			mToolTips.SetToolTip( lblProjectionLength, GetLocalText( "RkFindLineSettingsTipProjectionLength" ) );
			mToolTips.SetToolTip( numProjectionLength, GetLocalText( "RkFindLineSettingsTipProjectionLength" ) );
      
			lblSearchDirection.Text = GetLocalText( "RkFindLineSettingsSearchDirection" );
			mToolTips.SetToolTip( lblSearchDirection, GetLocalText( "RkFindLineSettingsTipSearchDirection" ) );
			mToolTips.SetToolTip( numSearchDirection, GetLocalText( "RkFindLineSettingsTipSearchDirection" ) );

      btnSwapSearchDirection.Text = GetLocalText("RkFindLineSettingsSwapSearchDirection");
      mToolTips.SetToolTip(btnSwapSearchDirection, GetLocalText("RkFindLineSettingsTipSwapSearchDirection"));

      grpEdgeMode.Text = GetLocalText("RkCaliperSettingsEdgeMode");
      mToolTips.SetToolTip(grpEdgeMode, GetLocalText("RkCaliperSettingsTipEdgeMode"));

      mToolTips.SetToolTip(cboEdgeMode, GetLocalText("RkCaliperSettingsTipEdgeMode"));

      lblEdge0Polarity.Text = GetLocalText("RkFindCornerEdge0Polarity");
      mToolTips.SetToolTip(lblEdge0Polarity, GetLocalText("RkCaliperSettingsTipEdge0Polarity"));
      mToolTips.SetToolTip(cboEdge0Polarity, GetLocalText("RkCaliperSettingsTipEdge0Polarity"));

      lblEdge1Polarity.Text = GetLocalText("RkFindCornerEdge1Polarity");
      mToolTips.SetToolTip(lblEdge1Polarity, GetLocalText("RkCaliperSettingsTipEdge1Polarity"));
      mToolTips.SetToolTip(cboEdge1Polarity, GetLocalText("RkCaliperSettingsTipEdge1Polarity"));

      lblEdgePairWidth.Text = GetLocalText("RkCaliperSettingsEdgePairWidth");
      mToolTips.SetToolTip(lblEdgePairWidth, GetLocalText("RkCaliperSettingsTipEdgePairWidth"));
      mToolTips.SetToolTip(numEdgePairWidth, GetLocalText("RkCaliperSettingsTipEdgePairWidth"));

      lblContrastThreshold.Text = GetLocalText("RkCaliperSettingsContrastThreshold");
      mToolTips.SetToolTip(lblContrastThreshold, GetLocalText("RkCaliperSettingsTipContrastThreshold"));
      mToolTips.SetToolTip(numContrastThreshold, GetLocalText("RkCaliperSettingsTipContrastThreshold"));

      lblFilterHalfSizePixels.Text = GetLocalText("RkCaliperSettingsFilterHalfSizePixels");
      mToolTips.SetToolTip(lblFilterHalfSizePixels, GetLocalText("RkCaliperSettingsTipFilterHalfSizePixels"));
      mToolTips.SetToolTip(numFilterHalfSizePixels, GetLocalText("RkCaliperSettingsTipFilterHalfSizePixels"));

      // group boxes graphics tab
      grpInputs.Text = GetLocalText("RkFindLineGraphicsInputs");

      chkShowAllCaliperRegionsInputs.Text = GetLocalText("RkFindLineGraphicsShowAllCaliperRegionsInputs");
      mToolTips.SetToolTip(chkShowAllCaliperRegionsInputs, GetLocalText("RkFindLineGraphicsTipShowAllCaliperRegionsInputs"));

      grpResults.Text = GetLocalText("RkCaliperTabCaptionResults");

      chkShowBestFitLine.Text = GetLocalText("RkFindLineGraphicsShowBestFitLine");
      mToolTips.SetToolTip(chkShowBestFitLine, GetLocalText("RkFindLineGraphicsTipShowBestFitLine"));

      chkShowBestFitLineSegment.Text = GetLocalText("RkFindLineGraphicsShowBestFitLineSegment");
      mToolTips.SetToolTip(chkShowBestFitLineSegment, GetLocalText("RkFindLineGraphicsTipShowBestFitLineSegment"));

      chkShowUsedFitterDataPoints.Text = GetLocalText("RkFindLineGraphicsShowUsedFitterDataPoints");
      mToolTips.SetToolTip(chkShowUsedFitterDataPoints, GetLocalText("RkFindLineGraphicsTipShowUsedFitterDataPoints"));

      chkShowIgnoredFitterDataPoints.Text = GetLocalText("RkFindLineGraphicsShowIgnoredFitterDataPoints");
      mToolTips.SetToolTip(chkShowIgnoredFitterDataPoints, GetLocalText("RkFindLineGraphicsTipShowIgnoredFitterDataPoints"));

      chkShowCaliperEdgesFound.Text = GetLocalText("RkFindLineGraphicsShowCaliperEdgesFound");
      mToolTips.SetToolTip(chkShowCaliperEdgesFound, GetLocalText("RkFindLineGraphicsTipShowCaliperEdgesFound"));

      // This checkbox reuses the caption key of the Inputs checkbox above but has its own tip key.
      chkShowAllCaliperRegions.Text = GetLocalText("RkFindLineGraphicsShowAllCaliperRegionsInputs");
      mToolTips.SetToolTip(chkShowAllCaliperRegions, GetLocalText("RkFindLineGraphicsTipShowAllCaliperRegions"));

      chkShowProjectionGraphs.Text = GetLocalText("RkFindLineGraphicsShowProjectionGraphs");
      mToolTips.SetToolTip(chkShowProjectionGraphs, GetLocalText("RkFindLineGraphicsTipShowProjectionGraphs"));

      chkShowFilteredGraphs.Text = GetLocalText("RkFindLineGraphicsShowFilteredGraphs");
      mToolTips.SetToolTip(chkShowFilteredGraphs, GetLocalText("RkFindLineGraphicsTipShowFilteredGraphs"));

      chkShowCaliperEdgesFoundOnProjectionImage.Text = GetLocalText("RkFindLineGraphicsShowCaliperEdgesFoundOnProjectionImage");
      mToolTips.SetToolTip(chkShowCaliperEdgesFoundOnProjectionImage, GetLocalText("RkFindLineGraphicsTipShowCaliperEdgesFoundOnProjectionImage"));

      // add the found corner show checkbox
      chkShowFoundCorner.Text = GetLocalText("RkFindCornerShowFoundCorner");
      mToolTips.SetToolTip(chkShowFoundCorner, GetLocalText("RkFindCornerShowFoundCornerTip"));

      // group boxes graphics tab diagnostics
      grpDiagnostics.Text = GetLocalText( "RkCaliperGraphicsDiagnostics" );
      mToolTips.SetToolTip( grpDiagnostics, GetLocalText( "RkCaliperGraphicsTipDiagnostics" ) );

      lblShowInputImage.Text = GetLocalText( "RkCaliperGraphicsShowInputImage" );
      mToolTips.SetToolTip( lblShowInputImage, GetLocalText( "RkCaliperGraphicsTipShowInputImage" ) );

      radShowInputImageWithoutCopy.Text = GetLocalText( "RkCaliperGraphicsShowInputImageWithoutCopy" );
      mToolTips.SetToolTip( radShowInputImageWithoutCopy, GetLocalText( "RkCaliperGraphicsTipShowInputImageWithoutCopy" ) );

      radShowInputImageWithCopy.Text = GetLocalText( "RkCaliperGraphicsShowInputImageWithCopy" );
      mToolTips.SetToolTip( radShowInputImageWithCopy, GetLocalText( "RkCaliperGraphicsTipShowInputImageWithCopy" ) );

      radShowInputImageNone.Text = GetLocalText( "RkCaliperGraphicsShowInputImageNone" );
      mToolTips.SetToolTip( radShowInputImageNone, GetLocalText( "RkCaliperGraphicsTipShowInputImageNone" ) );

      chkShowAffineTransformedImage.Text = GetLocalText( "RkCaliperGraphicsShowAffineTransformedImage" );
      mToolTips.SetToolTip( chkShowAffineTransformedImage, GetLocalText( "RkCaliperGraphicsTipShowAffineTransformedImage" ) );

      chkShowExpectedLineSegment.Text = GetLocalText( "RkFindLineGraphicsShowExpectedLineSegment" );
      mToolTips.SetToolTip( chkShowExpectedLineSegment, GetLocalText( "RkFindLineGraphicsTipShowExpectedLineSegment" ) );

      // group boxes results tab
      grpCorner.Text = GetLocalText("RkFindCornerResultsCorner");

      lblCornerFound.Text = GetLocalText("RkFindCornerResultsFound");
      mToolTips.SetToolTip(lblCornerFound, GetLocalText("RkFindCornerResultsFoundTip"));
      mToolTips.SetToolTip(txtCornerFound, GetLocalText("RkFindCornerResultsFoundTip"));

      lblCornerX.Text = GetLocalText("RkFindCornerResultsX");
      mToolTips.SetToolTip(lblCornerX, GetLocalText("RkFindCornerResultsXTip"));
      mToolTips.SetToolTip(txtCornerX, GetLocalText("RkFindCornerResultsXTip"));

      lblCornerY.Text = GetLocalText("RkFindCornerResultsY");
      mToolTips.SetToolTip(lblCornerY, GetLocalText("RkFindCornerResultsYTip"));
      mToolTips.SetToolTip(txtCornerY, GetLocalText("RkFindCornerResultsYTip"));

      // The two line result groups get captions only, with no tool tips.
      grpLineResultA.Text = GetLocalText("RkFindCornerResultsLineA");
      grpLineResultB.Text = GetLocalText("RkFindCornerResultsLineB");

      // points results tab
      mToolTips.SetToolTip(ctrlPointResultsA, GetLocalText("RkFindCornerPointsATip"));
      mToolTips.SetToolTip(ctrlPointResultsB, GetLocalText("RkFindCornerPointsBTip"));
		}
		#endregion Localization

		// initialize the params from the subject
		private void InitParamsFromSubject()
		{
			// Unsubscribes from the previously cached params before dropping them. Re-initialising
			// therefore never attaches a second handler to the same object or leaves a handler on
			// a params object the tool no longer uses.
			if ( mRunParams != null )
				mRunParams.Changed -= new CogChangedEventHandler( runParams_Changed );
			mRunParams = null;

			if ( mCaliperRunParams != null )
				mCaliperRunParams.Changed -= new CogChangedEventHandler( caliperRunParams_Changed );
			mCaliperRunParams = null;
			// mEdgeMode falls back to single edge whenever there is no caliper params object,
			// which keeps SetupEdgePairWidthEnablement from enabling the width box.
			mEdgeMode = CogCaliperEdgeModeConstants.SingleEdge;

			if ( Subject != null )
				if ( Subject.RunParams != null )
				{
					mRunParams = Subject.RunParams;
					mRunParams.Changed += new CogChangedEventHandler( runParams_Changed );

					// Caliper params are cached and subscribed only when run params exist, so a
					// non-null mCaliperRunParams implies a non-null mRunParams.
					if ( mRunParams.CaliperRunParams != null )
					{
						mEdgeMode = mRunParams.CaliperRunParams.EdgeMode;
						mCaliperRunParams = mRunParams.CaliperRunParams;
						mCaliperRunParams.Changed += new CogChangedEventHandler( caliperRunParams_Changed );
					}
				}
		}


		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CogFindCornerTool Subject
		{
			// The as-cast yields null when the base subject is absent or is not a
			// CogFindCornerTool, and the null checks throughout this control treat both cases the
			// same way.
			get { return GetSubject() as CogFindCornerTool; }
			set { SetSubject( value ); }
		}


		/// <summary>
		/// Order matters: InitParamsFromSubject must run before the tab setup calls, because the
		/// enablement helpers they call read mRunParams, mCaliperRunParams and mEdgeMode.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();

			// init the members from the subject
			InitParamsFromSubject();

			// setup the tabs
			SetupSettingsTab();
			SetupCaliperSettingsTab();
			SetupCaliperScoringTab();
			SetupResultsTab();
			SetupPointsATab();
			SetupPointsBTab();
		}


		protected override void SubjectValuesChanged( object sender, CogChangedEventArgs e )
		{
			base.SubjectValuesChanged( sender, e );

			// Each flag bit of the tool's change event refreshes only the tabs tied to it. Bit 256
			// refreshes the settings tab, bit 512 re-reads the params and refreshes the three
			// settings tabs, and bit 1024 refreshes the three result tabs. One event can carry
			// several bits and so run several branches.
			if ( ( e.StateFlags & 256L ) != 0 )
				SetupSettingsTab();

			if ( ( e.StateFlags & 512L ) != 0 )
			{
				// Params are re-cached first so that the tab setup below works on the current
				// objects and the change handlers move with them.
				InitParamsFromSubject();
				SetupSettingsTab();
				SetupCaliperSettingsTab();
				SetupCaliperScoringTab();
			}

			if ( ( e.StateFlags & 1024L ) != 0 )
			{
				SetupResultsTab();
				SetupPointsATab();
				SetupPointsBTab();
			}
		}


		/// <summary>
		/// Only the swap button and the edge pair width depend on EnableDelegateQueuing. Edge mode
		/// enablement ignores it, so it is not recomputed here.
		/// </summary>
		protected override void EnableDelegateQueuingChanged()
		{
			base.EnableDelegateQueuingChanged();

			// the edge pair width and the swap search direction enablement depend on delegate queuing
			SetupSwapSearchDirectionEnablement();
			SetupEdgePairWidthEnablement();
		}


    /// <summary>
    /// The running state feeds all three enablement rules, so each one is recomputed when it
    /// changes.
    /// </summary>
    protected override void SubjectInUseChanged()
    {
      base.SubjectInUseChanged();

      SetupSwapSearchDirectionEnablement();
      SetupEdgePairWidthEnablement();
      SetupEdgeModeEnablement();
    }


    protected override void OnHelpClick()
		{
			// Opens help with the class name, a localized caption, the help file name and the page
			// inside that file.
			ShowBrowsigatorHelp( 
				"CogFindCornerEditV2", // the tool's class name
				CogLocalizer.GetString( typeof( Cognex.VisionPro.Caliper.Implementation.Resources.CogCaliperControlsResourceKeys ), "RkBrowsigatorCogFindCornerEditV2" ), // the text to display in Browsigator
				"ControlReference.chm", // the help file
				"CognexFindLine.FindCorner.html" ); // the page in the help file 
		}


		/// <summary>
		/// Passes the tool-tip toggle on to both point result grids as well.
		/// </summary>
		protected override void OnToolTipsClick( bool pressed )
		{
			base.OnToolTipsClick( pressed );

			ctrlPointResultsA.ShowToolTips = pressed;
			ctrlPointResultsB.ShowToolTips = pressed;
		}


		#region EdgePairWidth

		/// <summary>
		/// Enables the width box only when the cached mode is edge pair, the subject and both
		/// params exist, and the tool is either idle or accepts queued edits. Example: edge pair
		/// mode, tool running and queuing off gives disabled; the same with queuing on gives
		/// enabled. The label follows the box.
		/// </summary>
		private void SetupEdgePairWidthEnablement()
		{
			// first use the mode to see if we want the control on at all
			bool bEnable = ( mEdgeMode == CogCaliperEdgeModeConstants.EdgePair );

			if ( Subject == null )
				bEnable = false;
			else
				if ( mRunParams == null )
					bEnable = false;
				else
					if ( mCaliperRunParams == null )
						bEnable = false;
					else
						if ( SubjectInUse && EnableDelegateQueuing == false )
							bEnable = false; 

			numEdgePairWidth.Enabled = bEnable;
			lblEdgePairWidth.Enabled = bEnable;
		}

    #endregion

    /// <summary>
    /// Unlike the other two rules, any running state disables the edge mode combo, even with
    /// queuing on. Its handler writes the caliper params directly and has no queued path.
    /// </summary>
    private void SetupEdgeModeEnablement()
    {
      bool bEnable = true;
      if (Subject == null)
        bEnable = false;
      else
        if (mRunParams == null)
        bEnable = false;
      else
        if (mCaliperRunParams == null)
        bEnable = false;
      else
        if (SubjectInUse) // Note: we are not using the EnableDelegateQueuing test to force the disable under all conditions.
        bEnable = false;

      cboEdgeMode.Enabled = bEnable;
    }


		#region Swap Search Direction

		/// <summary>
		/// Uses the same null chain as the width rule but without the mode test: enabled with a
		/// subject and both params, unless the tool is running with queuing off.
		/// </summary>
		private void SetupSwapSearchDirectionEnablement()
		{
			bool bEnable = true;
			if ( Subject == null )
				bEnable = false;
			else
				if ( mRunParams == null )
					bEnable = false;
				else
					if ( mCaliperRunParams == null )
						bEnable = false;
					else
						if ( SubjectInUse && EnableDelegateQueuing == false )
							bEnable = false;

			btnSwapSearchDirection.Enabled = bEnable;
		}

		#endregion


		#region Settings tab

		/// <summary>
		/// The two segment editors get the run params' expected segments A and B, or null when
		/// there are no run params. The image is set from the subject's input image independently,
		/// so it is shown even when run params are absent.
		/// </summary>
		private void SetupSettingsTab()
		{
			AssertSafe();

			// do the edit controls
			if ( ( Subject == null ) || ( Subject.RunParams == null ) )
			{
				ctrlExpectedLineSegmentA.Subject = null;
				ctrlExpectedLineSegmentB.Subject = null;
			}
			else
			{
				ctrlExpectedLineSegmentA.Subject = Subject.RunParams.ExpectedLineSegmentA;
				ctrlExpectedLineSegmentB.Subject = Subject.RunParams.ExpectedLineSegmentB;
			}

			// do the image
			if ( Subject == null )
			{
				ctrlExpectedLineSegmentA.Image = null;
				ctrlExpectedLineSegmentB.Image = null;
			}
			else
			{
			  ctrlExpectedLineSegmentA.Image = Subject.InputImage;
			  ctrlExpectedLineSegmentB.Image = Subject.InputImage;
			}

			// setup the swap search direction enablement
			SetupSwapSearchDirectionEnablement();
		}


		/// <summary>
		/// Adds pi radians to the current direction to reverse it. The value is not wrapped, so
		/// each press adds another pi: 0.5 becomes about 3.6416, then about 6.7832.
		/// </summary>
		private void SwapSearchDirection()
		{
			if ( mRunParams == null )
				return;

			mRunParams.CaliperSearchDirection += Math.PI;
		}


		private void SwapSearchDirectionSafely()
		{
			// While the tool runs, the swap is queued rather than applied. Otherwise it is applied
			// at once and, when the electric provider is active, the tool is run again to show the
			// effect. The queued path does not start a run.
			if ( SubjectInUse == true )
			{
				// can't swap while running, put the swap in the queue
				mPropertyProvider.DelegateQueue.Enqueue( new DelegateQueueItem( new MethodInvoker(SwapSearchDirection), null ) );
			}
			else
			{
				SwapSearchDirection();

				if ( mElectricProvider.Active == true )
					Subject.Run();
			}
		}


		private void btnSwapSearchDirection_Click( object sender, System.EventArgs e )
		{
			SwapSearchDirectionSafely();
		}

		#endregion


		#region CaliperSettings

		// support the setup of the caliper settings tab
		private void SetupCaliperSettingsTab()
		{
			// Refreshes the edge mode group from the caliper params, or disables it when that
			// object is absent. The enablement rules are re-evaluated at the end in both cases.
			AssertSafe();

			if ( ( Subject != null )
				&& ( Subject.RunParams != null )
				&& ( Subject.RunParams.CaliperRunParams != null ) )
			{
				// get handle to the params
				CogCaliper caliperTool = Subject.RunParams.CaliperRunParams;

				// setup the edge pair width
				double nEdge0Position = caliperTool.Edge0Position;
				double nEdge1Position = caliperTool.Edge1Position;
				// The width shown is Edge1Position minus Edge0Position; for example, -5 and 5 give
				// 10. Writing the box inside the in-use flag makes numEdgePairWidth_ValueChanged
				// return early, so displaying the value does not write it back to the tool.
				double nEdgePairWidth = nEdge1Position - nEdge0Position;

				// set the edge pair width value flag
				using( mEdgePairWidthFlag.StartUsing() )
				{
					numEdgePairWidth.Value = nEdgePairWidth;
				}

				// do edge mode
				bool IsEdgePair = ( caliperTool.EdgeMode == CogCaliperEdgeModeConstants.EdgePair );
				// The same kind of guard keeps this index write from reaching
				// cboEdgeMode_SelectedIndexChanged, which would otherwise toggle the tool's edge
				// mode.
				using( mEdgeModeFlag.StartUsing() )
				{
					cboEdgeMode.SelectedIndex = ( IsEdgePair ? 1 : 0 );
				}
				grpEdgeMode.Enabled = true;
				cboEdge0Polarity.Enabled = true;
				// Edge 1 polarity only matters when there is a second edge, so it is enabled in
				// edge pair mode only.
				cboEdge1Polarity.Enabled = IsEdgePair;

				mPropertyProvider.SetForceDisabled( numContrastThreshold, false );
				mPropertyProvider.SetForceDisabled( numFilterHalfSizePixels, false );
			}
			else
			{
				grpEdgeMode.Enabled = false;
				cboEdge0Polarity.Enabled = false;
				cboEdge1Polarity.Enabled = false;

				// Contrast threshold and filter half size are bound through paths under
				// CaliperRunParams. They are force-disabled through the property provider when
				// that object is absent and released when it exists.
				mPropertyProvider.SetForceDisabled( numContrastThreshold, true );
				mPropertyProvider.SetForceDisabled( numFilterHalfSizePixels, true );
			}

			// setup the edge pair width enablement
			SetupEdgePairWidthEnablement();
      SetupEdgeModeEnablement();
		}


		// support the assignment of the edge pair width to slide them about
		private void SetEdgePairWidth( double dWidth )
		{
			// check for a good state
			if ( Subject == null)
				return;
			if ( Subject.RunParams == null )
				return;
			if ( Subject.RunParams.CaliperRunParams == null )
				return;


			// center the edges about zero
			double nEdge0 = -0.5 * dWidth;
			double nEdge1 = 0.5 * dWidth;

			// Both positions are assigned under a CogChangedEventSuspender on the caliper params,
			// so change handling is not driven by the half-updated state between the two writes.
			using( CogChangedEventSuspender raii = new CogChangedEventSuspender( Subject.RunParams.CaliperRunParams ) )
			{
				// assign the values
				Subject.RunParams.CaliperRunParams.Edge0Position = nEdge0;
				Subject.RunParams.CaliperRunParams.Edge1Position = nEdge1;
			}
		}


		// helper method to safely set the edge pair width
		private void SetEdgePairWidthSafely( double dWidth )
		{
			// When the tool is running, the call is queued with the width boxed in an object array
			// that matches SetEdgePairWidthDelegate. Otherwise it is applied immediately and the
			// tool is rerun if the electric provider is active.
			if ( SubjectInUse == true )
				mPropertyProvider.DelegateQueue.Enqueue( new DelegateQueueItem( new SetEdgePairWidthDelegate(SetEdgePairWidth), new object[] { dWidth } ) );
			else
			{
				SetEdgePairWidth( dWidth );

				if ( mElectricProvider.Active == true )
					Subject.Run();
			}
		}


		/// <summary>
		/// Only user edits reach SetEdgePairWidthSafely; values written by SetupCaliperSettingsTab
		/// are filtered out by the in-use flag.
		/// </summary>
		private void numEdgePairWidth_ValueChanged(object sender, System.EventArgs e)
		{
			// see if the value is valid and not coming from the property provider
			if ( mEdgePairWidthFlag.InUse == true )
				return;
      
			SetEdgePairWidthSafely( (double)numEdgePairWidth.Value );
		}

		#endregion
    
    #region Caliper Scoring

		// support the setup of the caliper scoring tab
		private void SetupCaliperScoringTab()
		{
			// The scoring editor gets the caliper params, which may itself be null; a null subject
			// or run params also clears it.
			AssertSafe();

			if ( Subject == null )
			{
				ctrlCaliperScoring.Subject = null;
				return;
			}

			if ( Subject.RunParams == null )
			{
				ctrlCaliperScoring.Subject = null;
				return;
			}

			ctrlCaliperScoring.Subject = Subject.RunParams.CaliperRunParams;
		}

		#endregion


		#region Results tab

		// support the setup of the results tab
		private void SetupResultsTab()
		{
			// The line images are cleared every time, before any result is read.
			AssertSafe();

			// clear the old images
			ctrlLineResultA.Image = null;
      ctrlLineResultB.Image = null;

			// see if we have result data
			if ( ( Subject == null ) || ( Subject.Result == null ) )
			{
				// set no results
				txtCornerFound.Text = "";
				txtCornerX.Text = "";
				txtCornerY.Text = "";
				ctrlLineResultA.Subject = null;
				ctrlLineResultB.Subject = null;
			}
			else
			{
				// set the data from the tool
				bool foundCorner = Subject.Result.CornerFound;
				// When no corner is found, the coordinates are left blank. Found coordinates are
				// shown with three decimals; for example, 12.34567 is shown as 12.346.
				txtCornerFound.Text = ( foundCorner ) ? GetLocalText("RkFindCornerYes") : GetLocalText("RkFindCornerNo");
				txtCornerX.Text = (foundCorner) ? Subject.Result.CornerX.ToString("F3") : "";
				txtCornerY.Text = (foundCorner) ? Subject.Result.CornerY.ToString("F3") : "";
        // Each line editor gets the fitted line from its line results, or null when that side has
        // no results.
        ctrlLineResultA.Subject = ( Subject.Result.LineResultsA != null ) ? Subject.Result.LineResultsA.GetLine() : null;
        ctrlLineResultB.Subject = ( Subject.Result.LineResultsB != null ) ? Subject.Result.LineResultsB.GetLine() : null;
			}
		}
		
		// support the points A tab
		private void SetupPointsATab()
		{
			AssertSafe();

			// The Points A grid gets line results A, or null when there is no subject or no
			// result; SetupPointsBTab does the same for B.
			CogFindLineResults lineResults = null;
			if ( Subject != null )
				if ( Subject.Result != null )
          lineResults = Subject.Result.LineResultsA;

			ctrlPointResultsA.Subject = lineResults;
		}

    // support the points B tab
    private void SetupPointsBTab()
    {
      AssertSafe();

      CogFindLineResults lineResults = null;
      if (Subject != null)
        if (Subject.Result != null)
          lineResults = Subject.Result.LineResultsB;

      ctrlPointResultsB.Subject = lineResults;
    }
		#endregion


		#region Caliper properties handling

		// called when the run params signals a change event
		private void runParams_Changed( object sender, CogChangedEventArgs e )
		{
			// Change events can arrive off the UI thread. The handler then re-enters itself
			// through Invoke on the control's thread and returns, so the tab updates below run
			// only on that thread.
			if ( InvokeRequired )
			{
				Invoke( new CogChangedEventHandler(runParams_Changed), new Object[] { sender, e } );
				return;
			}

			// update the settings tab
			if ( ( ( e.StateFlags & 32L ) != 0 )
				|| ( ( e.StateFlags & 64L ) != 0 )
				|| ( ( e.StateFlags & 256L ) != 0 )
        || ((e.StateFlags & 16L) != 0))
				SetupSettingsTab();

			// update the caliper settings tab
			if ( ( ( e.StateFlags & 128L ) != 0 )
				|| ( ( e.StateFlags & 8L ) != 0 )
				|| ( ( e.StateFlags & 1L ) != 0 )
        || ((e.StateFlags & 4L) != 0))
				SetupCaliperSettingsTab();
      
			// On bit 2 the handler re-reads mRunParams.CaliperRunParams, moves its subscription
			// from the old cached object to the current one, re-reads the edge mode (single edge
			// when there is no object) and refreshes both caliper tabs.
			if ( ( e.StateFlags & 2L ) != 0 )
			{
				if ( mCaliperRunParams != null )
					mCaliperRunParams.Changed -= new CogChangedEventHandler( caliperRunParams_Changed );
				// mRunParams is not null-checked here. This handler is only subscribed after
				// InitParamsFromSubject has cached a non-null mRunParams.
				mCaliperRunParams = mRunParams.CaliperRunParams;
				mEdgeMode = ( mCaliperRunParams == null ) ? CogCaliperEdgeModeConstants.SingleEdge : mCaliperRunParams.EdgeMode;
				if ( mCaliperRunParams != null )
					mCaliperRunParams.Changed += new CogChangedEventHandler( caliperRunParams_Changed );

				// we may need to update both tabs (scoring and settings)
				SetupCaliperSettingsTab();
				SetupCaliperScoringTab();
			}
		}


		// called when the caliper run params signals a change event
		private void caliperRunParams_Changed( object sender, CogChangedEventArgs e )
		{
			if ( InvokeRequired )
			{
				Invoke( new CogChangedEventHandler(caliperRunParams_Changed), new Object[] { sender, e } );
				return;
			}
      
			// Any of these eight bits re-reads the cached edge mode before refreshing the caliper
			// settings tab, so the enablement rules see the tool's current mode. Bits 2 and 4
			// refresh the scoring tab.
			if ( ( ( e.StateFlags & 256L ) != 0 )
				|| ( ( e.StateFlags & 32L ) != 0 )
				|| ( ( e.StateFlags & 8L ) != 0 )
				|| ( ( e.StateFlags & 64L ) != 0 )
				|| ( ( e.StateFlags & 16L ) != 0 )
				|| ( ( e.StateFlags & 1L ) != 0 )
				|| ( ( e.StateFlags & 128L ) != 0 )
				|| ( ( e.StateFlags & 512L ) != 0 ) )
			{
				mEdgeMode = ( mCaliperRunParams == null ) ? CogCaliperEdgeModeConstants.SingleEdge : mCaliperRunParams.EdgeMode;
				SetupCaliperSettingsTab();
			}

			if ( ( ( e.StateFlags & 2L ) != 0 )
				|| ( ( e.StateFlags & 4L ) != 0 ) )
			{
				SetupCaliperScoringTab();
			}
		}

		#endregion

    #region Points

    /// <summary>
    /// Grid row ID 5 becomes graphic ID 1005 for caliper A; line index 0 tells the selection code
    /// to scan the A region records.
    /// </summary>
    private void ctrlPointResultsA_SelectedIDChanged(object sender, int newSelectedID)
    {
      // add caliper A increment, so it doesn't match the Point
      int iD = newSelectedID + CaliperAIdIncrement; 

      // this connects the set back to the point ids on the image
      SetSelectedResultGraphicSafely(iD, 0);
    }

    /// <summary>
    /// Grid row ID 5 becomes 2005 for caliper B and is scanned as line index 1.
    /// </summary>
    private void ctrlPointResultsB_SelectedIDChanged(object sender, int newSelectedID)
    {
      // add caliper B increment, so it doesn't match the Point
      int iD = newSelectedID + CaliperBIdIncrement;
      // this connects the set back to the point ids on the image
      SetSelectedResultGraphicSafely(iD, 1);
    }

    #endregion Points


		#region Image support

		// get a record by its upper and lower sub record names from the last run record
		private ICogRecord SubRecordFromLastRunRecord(string sUpperName, string sLowerName)
		{
			// Two-level lookup in the last run record: first the sub-record keyed by the upper
			// name, then, inside it, the one keyed by the lower name. Returns null when there is
			// no last run record or either key is absent.
			if ( LastRunRecord == null )
				return null;

			int iSubIndex = LastRunRecord.SubRecords.IndexOfKey(sUpperName);
			if ( iSubIndex < 0 )
				return null;
			ICogRecord upperRecord = LastRunRecord.SubRecords[iSubIndex];

			iSubIndex = upperRecord.SubRecords.IndexOfKey(sLowerName);
			if ( iSubIndex < 0 )
				return null;
			ICogRecord lowerRecord = upperRecord.SubRecords[iSubIndex];

			return lowerRecord;
		}
        

    // get the input image graphics
    private CogGraphicCollection GraphicsFromLastRunRecordInputImage()
    {
      // Returns the composite result graphics under the InputImage record, or null when a record
      // is absent or its content is not a CogGraphicCollection.
      if (LastRunRecord == null)
        return null;

      ICogRecord compositeGraphics_SubRecord = SubRecordFromLastRunRecord("InputImage",
        "CompositeResultGraphics");

      if (compositeGraphics_SubRecord == null)
        return null;

      CogGraphicCollection aCGC = compositeGraphics_SubRecord.Content as CogGraphicCollection;

      return aCGC;
    }


    // get the caliper A region graphics at the given index
    private CogCompositeShape GraphicsFromLastRunRecordRegionAData(int iNdx)
    {
      if (LastRunRecord == null)
        return null;

      // The record key is the prefix followed by the index; for example, index 3 gives
      // RegionData_CaliperA3, whose FoundEdges sub-record holds the shape. A null result ends the
      // callers' index scans.
      String id = "RegionData_CaliperA" + iNdx.ToString();
      ICogRecord gd_SubRecord = SubRecordFromLastRunRecord( id,
        "FoundEdges");

      if (gd_SubRecord == null )
        return null;

      CogCompositeShape aCS = gd_SubRecord.Content as CogCompositeShape;

      return aCS;
    }

    // get the caliper B region graphics at the given index
    private CogCompositeShape GraphicsFromLastRunRecordRegionBData(int iNdx)
    {
      if (LastRunRecord == null)
        return null;

      // Same lookup as for caliper A, under the RegionData_CaliperB prefix.
      String id = "RegionData_CaliperB" + iNdx.ToString();
      ICogRecord gd_SubRecord = SubRecordFromLastRunRecord( id,
          "FoundEdges");

      if (gd_SubRecord == null )
        return null;

      CogCompositeShape aCS = gd_SubRecord.Content as CogCompositeShape;

      return aCS;
    }

    // support the highlighting of the selected result graphics
    private void SetSelectedResultGraphicHelper(int iD, CogCompositeShape aCS)
    {
      // Sets Selected to whether the shape's ID equals iD, so a previously selected shape is
      // cleared when another ID is chosen. A null shape is ignored.
      if ( aCS != null )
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

    private void SetSelectedResultGraphicHelper(int iD, CogGraphicCollection aGC)
    {
      if (aGC == null)
        return;

      // Items that are not composite shapes become null through the as-cast and are skipped by the
      // single-shape helper.
      int num = aGC.Count;

      for (int i = 0; i < num; ++i)
      {
        ICogGraphic aG = aGC[i];
        CogCompositeShape aCS = aG as CogCompositeShape;

        SetSelectedResultGraphicHelper(iD, aCS);
      }
    }

    // support the highlighting of the selected result graphics
    private void SetSelectedResultGraphic(int iD, int lineNdx)
    {
      // check if we haven't been run yet
      ICogRecord lastRecord = LastRunRecord;
      // Nothing can be highlighted before the tool has run.
      if (lastRecord == null)
        return;

      // The input image graphics are always scanned. Then the region records of the chosen line
      // are visited by index from 0 upward until the first absent index, so records after a gap
      // are never reached.
      CogGraphicCollection aGC_InputImage = GraphicsFromLastRunRecordInputImage();

      SetSelectedResultGraphicHelper(iD, aGC_InputImage);

      // check the graphics from the region while we have candidates
      int iNdx = 0;
      CogCompositeShape aCS = null;
      bool go = true;
      // The loop makes at least one lookup. With regions 0 to 2 present, it visits indices 0, 1
      // and 2 and stops when index 3 returns null.
      while (go)
      {
        if (lineNdx == 0)   // CaliperA
          aCS = GraphicsFromLastRunRecordRegionAData(iNdx);
        else                // CaliperB
          aCS = GraphicsFromLastRunRecordRegionBData(iNdx);

        if (aCS == null)
        {
          go = false;
        }
        else
        {
          SetSelectedResultGraphicHelper(iD, aCS);
        }
        iNdx++;
      }

    }
    #endregion


		// support setting the selected result graphic
		private delegate void SetSelectedResultGraphicDelegate( int iD, int lineNdx ); 
		private void SetSelectedResultGraphicSafely( int iD, int lineNdx )
		{
			// While the tool runs, the highlight is queued on LoopSafeDelegateQueue, whereas the
			// other queued edits in this control use DelegateQueue; otherwise it is applied at
			// once. No tool run follows, since only graphic selection changes.
			if (SubjectInUse == true)
				mPropertyProvider.LoopSafeDelegateQueue.Enqueue( new 
					DelegateQueueItem( new SetSelectedResultGraphicDelegate(SetSelectedResultGraphic), new Object[] {iD, lineNdx} ) );
			else
				SetSelectedResultGraphic( iD, lineNdx );
		}

		#region Graphics support

		/// <summary>
		/// Maps a clicked graphic back to a grid row. A click on anything that is not a composite
		/// shape keeps iD at -1 and sets both grids' selection to -1. A composite shape with a
		/// negative ID, or one not found in the last run's graphics, is ignored.
		/// </summary>
		protected override void OnShapeClick( object sender, CogShapeEventArgs e )
		{
      base.OnShapeClick(sender, e);

      int iD = -1;
      CogCompositeShape aCompositeShape = e.Shape as CogCompositeShape;
      if (aCompositeShape != null)
      {
        iD = aCompositeShape.ID;

        // check for being in the composite results
        if (iD < 0)
          return;
        if (LastRunRecord == null)
          return;

        bool found = false;

        // check if we were clicked on the main input image graphics
        CogGraphicCollection aGC_InputImage = GraphicsFromLastRunRecordInputImage();
        // Membership in the input image collection is checked with IndexOf, which looks for the
        // clicked shape object itself.
        if ((aGC_InputImage != null) && (aGC_InputImage.IndexOf(aCompositeShape) >= 0))
          found = true;

        // check the graphics from the region while we have candidates
        // use the same loop for A and B as iD is used to determine which it is
        int iNdx = 0;
        bool go = true;
        CogCompositeShape aCS = null;
        while (found == false && go)
        {
          // The ID decides which region records are scanned: 2000 or above means caliper B,
          // anything lower means caliper A.
          if (iD >= CaliperBIdIncrement)
            aCS = GraphicsFromLastRunRecordRegionBData(iNdx);   // caliper B
          else
            aCS = GraphicsFromLastRunRecordRegionAData(iNdx);   // caliper A

          if (aCS == null)
            go = false;
          else
            if (aCS.ID == iD)
          found = true;
          else
            iNdx++;
        }

        if (!found)
          return;
      }

      // set point the box around the selected one after setting the selected ID
      if (iD < 0)
      {
        // set the IDs to the top in the case the user clicked on an empty spot
        ctrlPointResultsA.SelectedID = iD;
        ctrlPointResultsB.SelectedID = iD;
      }
      else if (iD >= CaliperAIdIncrement)
      {
        // Reverses the offsets added in the grid handlers: 1005 selects row 5 in grid A and 2005
        // selects row 5 in grid B. IDs from 0 to 999 select nothing.
        if (iD < CaliperBIdIncrement)
        {
          // if it's caliper A then use that
          ctrlPointResultsA.SelectedID = iD - CaliperAIdIncrement;
        }
        else
        {
          // if it's caliper B then use that
          ctrlPointResultsB.SelectedID = iD - CaliperBIdIncrement;
        }
      }
		}

		#endregion
    /// <summary>
    /// Toggles the tool's edge mode based on the tool's current mode, not on the index the user
    /// picked. Changes made by this control itself are filtered out first by the in-use flag.
    /// </summary>
    private void cboEdgeMode_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // see if the value is valid and not coming from the property provider
      if (mEdgeModeFlag.InUse == true)
        return;

      AssertSafe();

      // Returns when the subject, run params or caliper params is missing; the combo then shows
      // the new index but the tool is unchanged.
      if (Subject == null)
        return;

      if (Subject.RunParams == null)
        return;

      if (Subject.RunParams.CaliperRunParams == null)
        return;

      // disable the changed because we want the edges to be set by the edge pair without being seen by other parts of the program
      using (CogChangedEventSuspender ces =
        new CogChangedEventSuspender(Subject.RunParams.CaliperRunParams))
      {
        // get values to help with centering them about current peak in edge mode
        double e0Position = Subject.RunParams.CaliperRunParams.Edge0Position;
        double e1Position = Subject.RunParams.CaliperRunParams.Edge1Position;
        // The width is kept across the switch. Example: edge pair at -5 and 5 gives width 10;
        // switching to single edge sets 0 and 10, and switching back centres the pair again at -5
        // and 5.
        double edgePairWidth = e1Position - e0Position;

        if (Subject.RunParams.CaliperRunParams.EdgeMode == CogCaliperEdgeModeConstants.EdgePair)
        {
          Subject.RunParams.CaliperRunParams.EdgeMode = CogCaliperEdgeModeConstants.SingleEdge;

          // set it to the edge pair width so it doesn't jump about too much when switching back
          Subject.RunParams.CaliperRunParams.Edge0Position = 0.0;
          Subject.RunParams.CaliperRunParams.Edge1Position = edgePairWidth;
        }
        else
        {
          Subject.RunParams.CaliperRunParams.EdgeMode = CogCaliperEdgeModeConstants.EdgePair;

          // set it to center around the last used edge peak
          Subject.RunParams.CaliperRunParams.Edge0Position = -0.5 * edgePairWidth;
          Subject.RunParams.CaliperRunParams.Edge1Position = 0.5 * edgePairWidth;
        }
      }

      // handle running if not already running
      if (mElectricProvider.Active == true)
        Subject.Run();
    }

		#region Callback Delegates

		// set edge pair width
		private delegate void SetEdgePairWidthDelegate( double dWidth );

		#endregion


		#region VS Managed Code

		/// <summary>
		/// Besides disposing the designer components, this detaches both Changed handlers, so the
		/// tool's params objects no longer hold references to this control or call into it after
		/// disposal.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}

			if ( disposing )
			{
				if ( mRunParams != null )
					mRunParams.Changed -= new CogChangedEventHandler( runParams_Changed );
				if ( mCaliperRunParams != null )
					mCaliperRunParams.Changed -= new CogChangedEventHandler( caliperRunParams_Changed );
			}

			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogFindCornerEditV2));
      this.tpgCaliperSettings = new System.Windows.Forms.TabPage();
      this.grpCaliper = new System.Windows.Forms.GroupBox();
      this.btnSwapSearchDirection = new System.Windows.Forms.Button();
      this.btnSearchDirectionDegRad = new Cognex.VisionPro.Implementation.CogDegRadButton();
      this.numSearchDirection = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblSearchDirection = new System.Windows.Forms.Label();
      this.numProjectionLength = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblProjectionLength = new System.Windows.Forms.Label();
      this.numSearchLength = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblSearchLength = new System.Windows.Forms.Label();
      this.numNumberOfCalipers = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblNumberOfCalipers = new System.Windows.Forms.Label();
      this.lblFilterHalfSizePixels = new System.Windows.Forms.Label();
      this.numFilterHalfSizePixels = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblContrastThreshold = new System.Windows.Forms.Label();
      this.numContrastThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.grpEdgeMode = new System.Windows.Forms.GroupBox();
      this.cboEdge1Polarity = new System.Windows.Forms.ComboBox();
      this.lblEdge1Polarity = new System.Windows.Forms.Label();
      this.cboEdge0Polarity = new System.Windows.Forms.ComboBox();
      this.lblEdge0Polarity = new System.Windows.Forms.Label();
      this.cboEdgeMode = new System.Windows.Forms.ComboBox();
      this.lblEdgePairWidth = new System.Windows.Forms.Label();
      this.numEdgePairWidth = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.tpgCaliperScoring = new System.Windows.Forms.TabPage();
      this.ctrlCaliperScoring = new CogCaliperScoringEditV2();
      this.tpgGraphics = new System.Windows.Forms.TabPage();
      this.grpInputs = new System.Windows.Forms.GroupBox();
      this.chkShowAllCaliperRegionsInputs = new System.Windows.Forms.CheckBox();
      this.grpResults = new System.Windows.Forms.GroupBox();
      this.chkShowFoundCorner = new System.Windows.Forms.CheckBox();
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
      this.grpCorner = new System.Windows.Forms.GroupBox();
      this.txtCornerFound = new System.Windows.Forms.TextBox();
      this.lblCornerFound = new System.Windows.Forms.Label();
      this.lblCornerY = new System.Windows.Forms.Label();
      this.txtCornerY = new System.Windows.Forms.TextBox();
      this.lblCornerX = new System.Windows.Forms.Label();
      this.txtCornerX = new System.Windows.Forms.TextBox();
      this.grpLineResultB = new System.Windows.Forms.GroupBox();
      this.ctrlLineResultB = new Cognex.VisionPro.CogLineEditV2();
      this.grpLineResultA = new System.Windows.Forms.GroupBox();
      this.ctrlLineResultA = new Cognex.VisionPro.CogLineEditV2();
      this.tpgPointsA = new System.Windows.Forms.TabPage();
      this.ctrlPointResultsA = new Cognex.VisionPro.Caliper.Implementation.Internal.CogFindLineResultsCtrl();
      this.grpFitter = new System.Windows.Forms.GroupBox();
      this.lblNumberToIgnore = new System.Windows.Forms.Label();
      this.numNumberToIgnore = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.chkDecrementNumberToIgnore = new System.Windows.Forms.CheckBox();
      this.grpExpectedLineSegmentA = new System.Windows.Forms.GroupBox();
      this.ctrlExpectedLineSegmentA = new Cognex.VisionPro.CogLineSegmentEditV2();
      this.grpExpectedLineSegmentB = new System.Windows.Forms.GroupBox();
      this.ctrlExpectedLineSegmentB = new Cognex.VisionPro.CogLineSegmentEditV2();
      this.tpgPointsB = new System.Windows.Forms.TabPage();
      this.ctrlPointResultsB = new Cognex.VisionPro.Caliper.Implementation.Internal.CogFindLineResultsCtrl();
      ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
      this.tabControl.SuspendLayout();
      this.tpgSettings.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
      this.mainSplitContainer.Panel1.SuspendLayout();
      this.mainSplitContainer.Panel2.SuspendLayout();
      this.mainSplitContainer.SuspendLayout();
      this.tpgCaliperSettings.SuspendLayout();
      this.grpCaliper.SuspendLayout();
      this.grpEdgeMode.SuspendLayout();
      this.tpgCaliperScoring.SuspendLayout();
      this.tpgGraphics.SuspendLayout();
      this.grpInputs.SuspendLayout();
      this.grpResults.SuspendLayout();
      this.grpDiagnostics.SuspendLayout();
      this.tpgResults.SuspendLayout();
      this.grpCorner.SuspendLayout();
      this.grpLineResultB.SuspendLayout();
      this.grpLineResultA.SuspendLayout();
      this.tpgPointsA.SuspendLayout();
      this.grpFitter.SuspendLayout();
      this.grpExpectedLineSegmentA.SuspendLayout();
      this.grpExpectedLineSegmentB.SuspendLayout();
      this.tpgPointsB.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // sbrStatus
      // 
      this.sbrStatus.Location = new System.Drawing.Point(0, 382);
      this.sbrStatus.Size = new System.Drawing.Size(748, 17);
      // 
      // tbrButtons
      // 
      this.tbrButtons.Size = new System.Drawing.Size(748, 28);
      // 
      // sbpStatusMessage
      // 
      this.sbpStatusMessage.Width = 501;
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
      this.mCogRecordsDisplay.Size = new System.Drawing.Size(255, 354);
      // 
      // tabControl
      // 
      this.tabControl.Controls.Add(this.tpgCaliperSettings);
      this.tabControl.Controls.Add(this.tpgCaliperScoring);
      this.tabControl.Controls.Add(this.tpgGraphics);
      this.tabControl.Controls.Add(this.tpgResults);
      this.tabControl.Controls.Add(this.tpgPointsA);
      this.tabControl.Controls.Add(this.tpgPointsB);
      this.tabControl.Size = new System.Drawing.Size(489, 354);
      this.tabControl.Controls.SetChildIndex(this.tpgPointsB, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgPointsA, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgCaliperScoring, 0);
      this.tabControl.Controls.SetChildIndex(this.tpgCaliperSettings, 0);
      // 
      // tpgSettings
      // 
      this.tpgSettings.Controls.Add(this.grpExpectedLineSegmentB);
      this.tpgSettings.Controls.Add(this.grpExpectedLineSegmentA);
      this.tpgSettings.Controls.Add(this.grpFitter);
      this.tpgSettings.Size = new System.Drawing.Size(481, 328);
      // 
      // lblControlState
      // 
      this.lblControlState.Location = new System.Drawing.Point(9, 356);
      // 
      // mainSplitContainer
      // 
      this.mainSplitContainer.Size = new System.Drawing.Size(748, 354);
      // 
      // tpgCaliperSettings
      // 
      this.tpgCaliperSettings.Controls.Add(this.grpCaliper);
      this.tpgCaliperSettings.Controls.Add(this.lblFilterHalfSizePixels);
      this.tpgCaliperSettings.Controls.Add(this.numFilterHalfSizePixels);
      this.tpgCaliperSettings.Controls.Add(this.lblContrastThreshold);
      this.tpgCaliperSettings.Controls.Add(this.numContrastThreshold);
      this.tpgCaliperSettings.Controls.Add(this.grpEdgeMode);
      this.tpgCaliperSettings.Location = new System.Drawing.Point(4, 22);
      this.tpgCaliperSettings.Name = "tpgCaliperSettings";
      this.tpgCaliperSettings.Size = new System.Drawing.Size(481, 325);
      this.tpgCaliperSettings.TabIndex = 1;
      this.tpgCaliperSettings.Text = "Caliper Settings";
      // 
      // grpCaliper
      // 
      this.grpCaliper.Controls.Add(this.btnSwapSearchDirection);
      this.grpCaliper.Controls.Add(this.btnSearchDirectionDegRad);
      this.grpCaliper.Controls.Add(this.numSearchDirection);
      this.grpCaliper.Controls.Add(this.lblSearchDirection);
      this.grpCaliper.Controls.Add(this.numProjectionLength);
      this.grpCaliper.Controls.Add(this.lblProjectionLength);
      this.grpCaliper.Controls.Add(this.numSearchLength);
      this.grpCaliper.Controls.Add(this.lblSearchLength);
      this.grpCaliper.Controls.Add(this.numNumberOfCalipers);
      this.grpCaliper.Controls.Add(this.lblNumberOfCalipers);
      this.grpCaliper.Location = new System.Drawing.Point(15, 21);
      this.grpCaliper.Name = "grpCaliper";
      this.grpCaliper.Size = new System.Drawing.Size(245, 190);
      this.grpCaliper.TabIndex = 11;
      this.grpCaliper.TabStop = false;
      this.grpCaliper.Text = "~Caliper";
      // 
      // btnSwapSearchDirection
      // 
      this.mElectricProvider.SetElectric(this.btnSwapSearchDirection, true);
      this.btnSwapSearchDirection.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnSwapSearchDirection.Location = new System.Drawing.Point(12, 154);
      this.btnSwapSearchDirection.Margin = new System.Windows.Forms.Padding(2);
      this.btnSwapSearchDirection.Name = "btnSwapSearchDirection";
      this.btnSwapSearchDirection.Size = new System.Drawing.Size(195, 21);
      this.btnSwapSearchDirection.TabIndex = 10;
      this.btnSwapSearchDirection.Text = "~Swap Search Direction";
      this.btnSwapSearchDirection.UseCompatibleTextRendering = true;
      this.btnSwapSearchDirection.UseVisualStyleBackColor = false;
      this.btnSwapSearchDirection.Click += new System.EventHandler(this.btnSwapSearchDirection_Click);
      // 
      // btnSearchDirectionDegRad
      // 
      this.btnSearchDirectionDegRad.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnSearchDirectionDegRad.Location = new System.Drawing.Point(209, 122);
      this.btnSearchDirectionDegRad.Name = "btnSearchDirectionDegRad";
      this.btnSearchDirectionDegRad.Size = new System.Drawing.Size(32, 20);
      this.btnSearchDirectionDegRad.TabIndex = 9;
      // 
      // numSearchDirection
      // 
      this.mElectricProvider.SetElectric(this.numSearchDirection, true);
      this.numSearchDirection.Increment = 0.1D;
      this.numSearchDirection.Location = new System.Drawing.Point(122, 122);
      this.numSearchDirection.Name = "numSearchDirection";
      this.mPropertyProvider.SetPath(this.numSearchDirection, "RunParams.CaliperSearchDirection");
      this.numSearchDirection.Size = new System.Drawing.Size(85, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numSearchDirection, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
      this.numSearchDirection.TabIndex = 8;
      this.numSearchDirection.Value = 1D;
      // 
      // lblSearchDirection
      // 
      this.lblSearchDirection.AutoSize = true;
      this.lblSearchDirection.Location = new System.Drawing.Point(6, 126);
      this.lblSearchDirection.Name = "lblSearchDirection";
      this.lblSearchDirection.Size = new System.Drawing.Size(96, 13);
      this.lblSearchDirection.TabIndex = 7;
      this.lblSearchDirection.Text = "~Search Direction:";
      // 
      // numProjectionLength
      // 
      this.mElectricProvider.SetElectric(this.numProjectionLength, true);
      this.numProjectionLength.Increment = 0.1D;
      this.numProjectionLength.Location = new System.Drawing.Point(122, 90);
      this.numProjectionLength.Maximum = 100000D;
      this.numProjectionLength.Minimum = 0D;
      this.numProjectionLength.MinimumInclusive = false;
      this.numProjectionLength.Name = "numProjectionLength";
      this.mPropertyProvider.SetPath(this.numProjectionLength, "RunParams.CaliperProjectionLength");
      this.numProjectionLength.Size = new System.Drawing.Size(85, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numProjectionLength, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
      this.numProjectionLength.TabIndex = 6;
      this.numProjectionLength.Value = 1D;
      // 
      // lblProjectionLength
      // 
      this.lblProjectionLength.AutoSize = true;
      this.lblProjectionLength.Location = new System.Drawing.Point(6, 94);
      this.lblProjectionLength.Name = "lblProjectionLength";
      this.lblProjectionLength.Size = new System.Drawing.Size(100, 13);
      this.lblProjectionLength.TabIndex = 5;
      this.lblProjectionLength.Text = "~Projection Length:";
      // 
      // numSearchLength
      // 
      this.mElectricProvider.SetElectric(this.numSearchLength, true);
      this.numSearchLength.Increment = 0.1D;
      this.numSearchLength.Location = new System.Drawing.Point(122, 58);
      this.numSearchLength.Maximum = 100000D;
      this.numSearchLength.Minimum = 0D;
      this.numSearchLength.MinimumInclusive = false;
      this.numSearchLength.Name = "numSearchLength";
      this.mPropertyProvider.SetPath(this.numSearchLength, "RunParams.CaliperSearchLength");
      this.numSearchLength.Size = new System.Drawing.Size(85, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numSearchLength, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
      this.numSearchLength.TabIndex = 4;
      this.numSearchLength.Value = 1D;
      // 
      // lblSearchLength
      // 
      this.lblSearchLength.AutoSize = true;
      this.lblSearchLength.Location = new System.Drawing.Point(6, 62);
      this.lblSearchLength.Name = "lblSearchLength";
      this.lblSearchLength.Size = new System.Drawing.Size(87, 13);
      this.lblSearchLength.TabIndex = 3;
      this.lblSearchLength.Text = "~Search Length:";
      // 
      // numNumberOfCalipers
      // 
      this.mElectricProvider.SetElectric(this.numNumberOfCalipers, true);
      this.numNumberOfCalipers.Location = new System.Drawing.Point(122, 26);
      this.numNumberOfCalipers.Maximum = 10000D;
      this.numNumberOfCalipers.Minimum = 2D;
      this.numNumberOfCalipers.Name = "numNumberOfCalipers";
      this.mPropertyProvider.SetPath(this.numNumberOfCalipers, "RunParams.NumCalipers");
      this.numNumberOfCalipers.Size = new System.Drawing.Size(85, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numNumberOfCalipers, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
      this.numNumberOfCalipers.TabIndex = 2;
      this.numNumberOfCalipers.Value = 2D;
      // 
      // lblNumberOfCalipers
      // 
      this.lblNumberOfCalipers.AutoSize = true;
      this.lblNumberOfCalipers.Location = new System.Drawing.Point(6, 30);
      this.lblNumberOfCalipers.Name = "lblNumberOfCalipers";
      this.lblNumberOfCalipers.Size = new System.Drawing.Size(106, 13);
      this.lblNumberOfCalipers.TabIndex = 1;
      this.lblNumberOfCalipers.Text = "~Number of Calipers:";
      // 
      // lblFilterHalfSizePixels
      // 
      this.lblFilterHalfSizePixels.AutoEllipsis = true;
      this.lblFilterHalfSizePixels.Location = new System.Drawing.Point(262, 228);
      this.lblFilterHalfSizePixels.Name = "lblFilterHalfSizePixels";
      this.lblFilterHalfSizePixels.Size = new System.Drawing.Size(147, 16);
      this.lblFilterHalfSizePixels.TabIndex = 10;
      this.lblFilterHalfSizePixels.Text = "~Filter Half Size Pixels:";
      // 
      // numFilterHalfSizePixels
      // 
      this.numFilterHalfSizePixels.BackColor = System.Drawing.Color.White;
      this.mElectricProvider.SetElectric(this.numFilterHalfSizePixels, true);
      this.numFilterHalfSizePixels.Location = new System.Drawing.Point(415, 224);
      this.numFilterHalfSizePixels.Maximum = 32767D;
      this.numFilterHalfSizePixels.Minimum = 1D;
      this.numFilterHalfSizePixels.Name = "numFilterHalfSizePixels";
      this.mPropertyProvider.SetPath(this.numFilterHalfSizePixels, "RunParams.CaliperRunParams.FilterHalfSizeInPixels");
      this.numFilterHalfSizePixels.Size = new System.Drawing.Size(60, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numFilterHalfSizePixels, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
      this.numFilterHalfSizePixels.TabIndex = 9;
      this.numFilterHalfSizePixels.Value = 2D;
      // 
      // lblContrastThreshold
      // 
      this.lblContrastThreshold.AutoSize = true;
      this.lblContrastThreshold.Location = new System.Drawing.Point(21, 228);
      this.lblContrastThreshold.Name = "lblContrastThreshold";
      this.lblContrastThreshold.Size = new System.Drawing.Size(106, 13);
      this.lblContrastThreshold.TabIndex = 8;
      this.lblContrastThreshold.Text = "~Contrast Threshold:";
      // 
      // numContrastThreshold
      // 
      this.numContrastThreshold.BackColor = System.Drawing.Color.White;
      this.mElectricProvider.SetElectric(this.numContrastThreshold, true);
      this.numContrastThreshold.Location = new System.Drawing.Point(152, 224);
      this.numContrastThreshold.Maximum = 255D;
      this.numContrastThreshold.Minimum = 0D;
      this.numContrastThreshold.Name = "numContrastThreshold";
      this.mPropertyProvider.SetPath(this.numContrastThreshold, "RunParams.CaliperRunParams.ContrastThreshold");
      this.numContrastThreshold.Size = new System.Drawing.Size(70, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numContrastThreshold, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
      this.numContrastThreshold.TabIndex = 7;
      this.numContrastThreshold.Value = 5D;
      // 
      // grpEdgeMode
      // 
      this.grpEdgeMode.Controls.Add(this.cboEdge1Polarity);
      this.grpEdgeMode.Controls.Add(this.lblEdge1Polarity);
      this.grpEdgeMode.Controls.Add(this.cboEdge0Polarity);
      this.grpEdgeMode.Controls.Add(this.lblEdge0Polarity);
      this.grpEdgeMode.Controls.Add(this.cboEdgeMode);
      this.grpEdgeMode.Controls.Add(this.lblEdgePairWidth);
      this.grpEdgeMode.Controls.Add(this.numEdgePairWidth);
      this.grpEdgeMode.Location = new System.Drawing.Point(265, 21);
      this.grpEdgeMode.Name = "grpEdgeMode";
      this.grpEdgeMode.Size = new System.Drawing.Size(210, 190);
      this.grpEdgeMode.TabIndex = 0;
      this.grpEdgeMode.TabStop = false;
      this.grpEdgeMode.Text = "~Edge Mode";
      // 
      // cboEdge1Polarity
      // 
      this.mElectricProvider.SetElectric(this.cboEdge1Polarity, true);
      this.cboEdge1Polarity.FormattingEnabled = true;
      this.cboEdge1Polarity.Location = new System.Drawing.Point(13, 110);
      this.cboEdge1Polarity.Name = "cboEdge1Polarity";
      this.mPropertyProvider.SetPath(this.cboEdge1Polarity, "RunParams.CaliperRunParams.Edge1Polarity");
      this.cboEdge1Polarity.Size = new System.Drawing.Size(190, 21);
      this.cboEdge1Polarity.TabIndex = 18;
      // 
      // lblEdge1Polarity
      // 
      this.lblEdge1Polarity.AutoSize = true;
      this.lblEdge1Polarity.Location = new System.Drawing.Point(10, 95);
      this.lblEdge1Polarity.Name = "lblEdge1Polarity";
      this.lblEdge1Polarity.Size = new System.Drawing.Size(88, 13);
      this.lblEdge1Polarity.TabIndex = 17;
      this.lblEdge1Polarity.Text = "~Edge 1 Polarity:";
      // 
      // cboEdge0Polarity
      // 
      this.mElectricProvider.SetElectric(this.cboEdge0Polarity, true);
      this.cboEdge0Polarity.FormattingEnabled = true;
      this.cboEdge0Polarity.Location = new System.Drawing.Point(13, 66);
      this.cboEdge0Polarity.Name = "cboEdge0Polarity";
      this.mPropertyProvider.SetPath(this.cboEdge0Polarity, "RunParams.CaliperRunParams.Edge0Polarity");
      this.cboEdge0Polarity.Size = new System.Drawing.Size(190, 21);
      this.cboEdge0Polarity.TabIndex = 16;
      // 
      // lblEdge0Polarity
      // 
      this.lblEdge0Polarity.AutoSize = true;
      this.lblEdge0Polarity.Location = new System.Drawing.Point(10, 52);
      this.lblEdge0Polarity.Name = "lblEdge0Polarity";
      this.lblEdge0Polarity.Size = new System.Drawing.Size(88, 13);
      this.lblEdge0Polarity.TabIndex = 15;
      this.lblEdge0Polarity.Text = "~Edge 0 Polarity:";
      // 
      // cboEdgeMode
      // 
      this.mElectricProvider.SetElectric(this.cboEdgeMode, true);
      this.cboEdgeMode.FormattingEnabled = true;
      this.cboEdgeMode.Location = new System.Drawing.Point(13, 22);
      this.cboEdgeMode.Name = "cboEdgeMode";
      this.cboEdgeMode.Size = new System.Drawing.Size(190, 21);
      this.cboEdgeMode.TabIndex = 14;
      this.cboEdgeMode.SelectedIndexChanged += new System.EventHandler(this.cboEdgeMode_SelectedIndexChanged);
      // 
      // lblEdgePairWidth
      // 
      this.lblEdgePairWidth.AutoSize = true;
      this.lblEdgePairWidth.Enabled = false;
      this.lblEdgePairWidth.Location = new System.Drawing.Point(10, 158);
      this.lblEdgePairWidth.Name = "lblEdgePairWidth";
      this.lblEdgePairWidth.Size = new System.Drawing.Size(94, 13);
      this.lblEdgePairWidth.TabIndex = 13;
      this.lblEdgePairWidth.Text = "~Edge Pair Width:";
      // 
      // numEdgePairWidth
      // 
      this.numEdgePairWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.numEdgePairWidth.BackColor = System.Drawing.Color.White;
      this.mElectricProvider.SetElectric(this.numEdgePairWidth, true);
      this.numEdgePairWidth.Location = new System.Drawing.Point(112, 154);
      this.numEdgePairWidth.Maximum = 100000D;
      this.numEdgePairWidth.Minimum = 0D;
      this.numEdgePairWidth.Name = "numEdgePairWidth";
      this.numEdgePairWidth.Size = new System.Drawing.Size(90, 20);
      this.numEdgePairWidth.TabIndex = 12;
      this.numEdgePairWidth.Value = 10D;
      this.numEdgePairWidth.ValueChanged += new System.EventHandler(this.numEdgePairWidth_ValueChanged);
      // 
      // tpgCaliperScoring
      // 
      this.tpgCaliperScoring.Controls.Add(this.ctrlCaliperScoring);
      this.tpgCaliperScoring.Location = new System.Drawing.Point(4, 22);
      this.tpgCaliperScoring.Name = "tpgCaliperScoring";
      this.tpgCaliperScoring.Size = new System.Drawing.Size(481, 325);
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
      this.tpgGraphics.Controls.Add(this.grpInputs);
      this.tpgGraphics.Controls.Add(this.grpResults);
      this.tpgGraphics.Controls.Add(this.grpDiagnostics);
      this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
      this.tpgGraphics.Name = "tpgGraphics";
      this.tpgGraphics.Size = new System.Drawing.Size(481, 325);
      this.tpgGraphics.TabIndex = 1;
      this.tpgGraphics.Text = "Graphics";
      // 
      // grpInputs
      // 
      this.grpInputs.Controls.Add(this.chkShowAllCaliperRegionsInputs);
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
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowAllCaliperRegionsInputs, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
      this.chkShowAllCaliperRegionsInputs.TabIndex = 1;
      this.chkShowAllCaliperRegionsInputs.Text = "~Show All Caliper Regions";
      this.chkShowAllCaliperRegionsInputs.UseVisualStyleBackColor = true;
      // 
      // grpResults
      // 
      this.grpResults.Controls.Add(this.chkShowFoundCorner);
      this.grpResults.Controls.Add(this.chkShowCaliperEdgesFoundOnProjectionImage);
      this.grpResults.Controls.Add(this.chkShowFilteredGraphs);
      this.grpResults.Controls.Add(this.chkShowProjectionGraphs);
      this.grpResults.Controls.Add(this.chkShowAllCaliperRegions);
      this.grpResults.Controls.Add(this.chkShowCaliperEdgesFound);
      this.grpResults.Controls.Add(this.chkShowIgnoredFitterDataPoints);
      this.grpResults.Controls.Add(this.chkShowUsedFitterDataPoints);
      this.grpResults.Controls.Add(this.chkShowBestFitLineSegment);
      this.grpResults.Controls.Add(this.chkShowBestFitLine);
      this.grpResults.Location = new System.Drawing.Point(17, 45);
      this.grpResults.Name = "grpResults";
      this.grpResults.Size = new System.Drawing.Size(455, 169);
      this.grpResults.TabIndex = 2;
      this.grpResults.TabStop = false;
      this.grpResults.Text = "~ Results ";
      // 
      // chkShowFoundCorner
      // 
      this.chkShowFoundCorner.AutoSize = true;
      this.chkShowFoundCorner.Location = new System.Drawing.Point(280, 12);
      this.mPropertyProvider.SetMask(this.chkShowFoundCorner, 2048);
      this.mPropertyProvider.SetMaskEnabled(this.chkShowFoundCorner, true);
      this.chkShowFoundCorner.Name = "chkShowFoundCorner";
      this.mPropertyProvider.SetPath(this.chkShowFoundCorner, "LastRunRecordEnable");
      this.chkShowFoundCorner.Size = new System.Drawing.Size(127, 17);
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowFoundCorner, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
      this.chkShowFoundCorner.TabIndex = 6;
      this.chkShowFoundCorner.Text = "~Show Found Corner";
      this.chkShowFoundCorner.UseVisualStyleBackColor = true;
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
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowCaliperEdgesFoundOnProjectionImage, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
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
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowFilteredGraphs, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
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
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowProjectionGraphs, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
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
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowAllCaliperRegions, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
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
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowCaliperEdgesFound, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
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
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowIgnoredFitterDataPoints, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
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
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowUsedFitterDataPoints, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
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
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowBestFitLineSegment, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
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
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowBestFitLine, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
      this.chkShowBestFitLine.TabIndex = 0;
      this.chkShowBestFitLine.Text = "~Show Best Fit Line";
      this.chkShowBestFitLine.UseVisualStyleBackColor = true;
      // 
      // grpDiagnostics
      // 
      this.grpDiagnostics.Controls.Add(this.lblShowInputImage);
      this.grpDiagnostics.Controls.Add(this.radShowInputImageNone);
      this.grpDiagnostics.Controls.Add(this.radShowInputImageWithCopy);
      this.grpDiagnostics.Controls.Add(this.radShowInputImageWithoutCopy);
      this.grpDiagnostics.Controls.Add(this.chkShowExpectedLineSegment);
      this.grpDiagnostics.Controls.Add(this.chkShowAffineTransformedImage);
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
      this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageNone, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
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
      this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageWithCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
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
      this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageWithoutCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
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
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowExpectedLineSegment, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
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
      this.mPropertyProvider.SetSubjectInUseMode(this.chkShowAffineTransformedImage, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
      this.chkShowAffineTransformedImage.TabIndex = 0;
      this.chkShowAffineTransformedImage.Text = "~Show Affine Transformed Image";
      this.chkShowAffineTransformedImage.UseVisualStyleBackColor = true;
      // 
      // tpgResults
      // 
      this.tpgResults.Controls.Add(this.grpCorner);
      this.tpgResults.Controls.Add(this.grpLineResultB);
      this.tpgResults.Controls.Add(this.grpLineResultA);
      this.tpgResults.Location = new System.Drawing.Point(4, 22);
      this.tpgResults.Name = "tpgResults";
      this.tpgResults.Size = new System.Drawing.Size(481, 328);
      this.tpgResults.TabIndex = 1;
      this.tpgResults.Text = "Results";
      // 
      // grpCorner
      // 
      this.grpCorner.Controls.Add(this.txtCornerFound);
      this.grpCorner.Controls.Add(this.lblCornerFound);
      this.grpCorner.Controls.Add(this.lblCornerY);
      this.grpCorner.Controls.Add(this.txtCornerY);
      this.grpCorner.Controls.Add(this.lblCornerX);
      this.grpCorner.Controls.Add(this.txtCornerX);
      this.grpCorner.Location = new System.Drawing.Point(7, 17);
      this.grpCorner.Name = "grpCorner";
      this.grpCorner.Size = new System.Drawing.Size(468, 57);
      this.grpCorner.TabIndex = 2;
      this.grpCorner.TabStop = false;
      this.grpCorner.Text = "~Corner";
      // 
      // txtCornerFound
      // 
      this.txtCornerFound.ForeColor = System.Drawing.SystemColors.WindowText;
      this.txtCornerFound.Location = new System.Drawing.Point(61, 20);
      this.txtCornerFound.Name = "txtCornerFound";
      this.txtCornerFound.ReadOnly = true;
      this.txtCornerFound.Size = new System.Drawing.Size(70, 20);
      this.txtCornerFound.TabIndex = 6;
      this.txtCornerFound.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // lblCornerFound
      // 
      this.lblCornerFound.Location = new System.Drawing.Point(2, 24);
      this.lblCornerFound.Name = "lblCornerFound";
      this.lblCornerFound.Size = new System.Drawing.Size(53, 13);
      this.lblCornerFound.TabIndex = 5;
      this.lblCornerFound.Text = "Found:";
      // 
      // lblCornerY
      // 
      this.lblCornerY.AutoSize = true;
      this.lblCornerY.Location = new System.Drawing.Point(319, 24);
      this.lblCornerY.Name = "lblCornerY";
      this.lblCornerY.Size = new System.Drawing.Size(24, 13);
      this.lblCornerY.TabIndex = 4;
      this.lblCornerY.Text = "~Y:";
      // 
      // txtCornerY
      // 
      this.txtCornerY.ForeColor = System.Drawing.SystemColors.WindowText;
      this.txtCornerY.Location = new System.Drawing.Point(349, 20);
      this.txtCornerY.Name = "txtCornerY";
      this.txtCornerY.ReadOnly = true;
      this.txtCornerY.Size = new System.Drawing.Size(100, 20);
      this.txtCornerY.TabIndex = 3;
      this.txtCornerY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // lblCornerX
      // 
      this.lblCornerX.AutoSize = true;
      this.lblCornerX.Location = new System.Drawing.Point(161, 24);
      this.lblCornerX.Name = "lblCornerX";
      this.lblCornerX.Size = new System.Drawing.Size(24, 13);
      this.lblCornerX.TabIndex = 2;
      this.lblCornerX.Text = "~X:";
      // 
      // txtCornerX
      // 
      this.txtCornerX.ForeColor = System.Drawing.SystemColors.WindowText;
      this.txtCornerX.Location = new System.Drawing.Point(191, 20);
      this.txtCornerX.Name = "txtCornerX";
      this.txtCornerX.ReadOnly = true;
      this.txtCornerX.Size = new System.Drawing.Size(100, 20);
      this.txtCornerX.TabIndex = 1;
      this.txtCornerX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // grpLineResultB
      // 
      this.grpLineResultB.Controls.Add(this.ctrlLineResultB);
      this.grpLineResultB.Location = new System.Drawing.Point(244, 80);
      this.grpLineResultB.Name = "grpLineResultB";
      this.grpLineResultB.Size = new System.Drawing.Size(231, 132);
      this.grpLineResultB.TabIndex = 1;
      this.grpLineResultB.TabStop = false;
      this.grpLineResultB.Text = "~ Line B";
      // 
      // ctrlLineResultB
      // 
      this.ctrlLineResultB.HideFitInImage = true;
      this.ctrlLineResultB.HideSelectedSpaceName = false;
      this.ctrlLineResultB.Location = new System.Drawing.Point(6, 18);
      this.ctrlLineResultB.Name = "ctrlLineResultB";
      this.ctrlLineResultB.ReadOnly = true;
      this.ctrlLineResultB.Size = new System.Drawing.Size(217, 108);
      this.ctrlLineResultB.TabIndex = 0;
      // 
      // grpLineResultA
      // 
      this.grpLineResultA.Controls.Add(this.ctrlLineResultA);
      this.grpLineResultA.Location = new System.Drawing.Point(7, 80);
      this.grpLineResultA.Name = "grpLineResultA";
      this.grpLineResultA.Size = new System.Drawing.Size(231, 132);
      this.grpLineResultA.TabIndex = 0;
      this.grpLineResultA.TabStop = false;
      this.grpLineResultA.Text = "~ Line A";
      // 
      // ctrlLineResultA
      // 
      this.ctrlLineResultA.HideFitInImage = true;
      this.ctrlLineResultA.HideSelectedSpaceName = false;
      this.ctrlLineResultA.Location = new System.Drawing.Point(6, 18);
      this.ctrlLineResultA.Name = "ctrlLineResultA";
      this.ctrlLineResultA.ReadOnly = true;
      this.ctrlLineResultA.Size = new System.Drawing.Size(217, 108);
      this.ctrlLineResultA.TabIndex = 0;
      // 
      // tpgPointsA
      // 
      this.tpgPointsA.Controls.Add(this.ctrlPointResultsA);
      this.tpgPointsA.Location = new System.Drawing.Point(4, 22);
      this.tpgPointsA.Name = "tpgPointsA";
      this.tpgPointsA.Size = new System.Drawing.Size(481, 325);
      this.tpgPointsA.TabIndex = 1;
      this.tpgPointsA.Text = "Points A";
      // 
      // ctrlPointResultsA
      // 
      this.ctrlPointResultsA.Location = new System.Drawing.Point(0, 2);
      this.ctrlPointResultsA.Name = "ctrlPointResultsA";
      this.ctrlPointResultsA.SelectedID = -1;
      this.ctrlPointResultsA.Size = new System.Drawing.Size(481, 326);
      this.ctrlPointResultsA.TabIndex = 0;
      // 
      // grpFitter
      // 
      this.grpFitter.Controls.Add(this.lblNumberToIgnore);
      this.grpFitter.Controls.Add(this.numNumberToIgnore);
      this.grpFitter.Controls.Add(this.chkDecrementNumberToIgnore);
      this.grpFitter.Location = new System.Drawing.Point(7, 215);
      this.grpFitter.Name = "grpFitter";
      this.grpFitter.Size = new System.Drawing.Size(464, 45);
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
      this.numNumberToIgnore.Location = new System.Drawing.Point(129, 15);
      this.numNumberToIgnore.Minimum = 0D;
      this.numNumberToIgnore.Name = "numNumberToIgnore";
      this.mPropertyProvider.SetPath(this.numNumberToIgnore, "RunParams.NumToIgnore");
      this.numNumberToIgnore.Size = new System.Drawing.Size(91, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numNumberToIgnore, Cognex.VisionPro.CogSubjectInUseModeConstants.DelegateQueueing);
      this.numNumberToIgnore.TabIndex = 0;
      this.numNumberToIgnore.Value = 2D;
      // 
      // chkDecrementNumberToIgnore
      // 
      this.chkDecrementNumberToIgnore.AutoSize = true;
      this.mElectricProvider.SetElectric(this.chkDecrementNumberToIgnore, true);
      this.chkDecrementNumberToIgnore.Location = new System.Drawing.Point(270, 17);
      this.chkDecrementNumberToIgnore.Name = "chkDecrementNumberToIgnore";
      this.mPropertyProvider.SetPath(this.chkDecrementNumberToIgnore, "RunParams.DecrementNumToIgnore");
      this.chkDecrementNumberToIgnore.Size = new System.Drawing.Size(170, 17);
      this.chkDecrementNumberToIgnore.TabIndex = 0;
      this.chkDecrementNumberToIgnore.Text = "~Decrement Number to Ignore";
      this.chkDecrementNumberToIgnore.UseVisualStyleBackColor = true;
      // 
      // grpExpectedLineSegmentA
      // 
      this.grpExpectedLineSegmentA.Controls.Add(this.ctrlExpectedLineSegmentA);
      this.grpExpectedLineSegmentA.Location = new System.Drawing.Point(7, 15);
      this.grpExpectedLineSegmentA.Name = "grpExpectedLineSegmentA";
      this.grpExpectedLineSegmentA.Size = new System.Drawing.Size(222, 200);
      this.grpExpectedLineSegmentA.TabIndex = 1;
      this.grpExpectedLineSegmentA.TabStop = false;
      this.grpExpectedLineSegmentA.Text = "~Expected Line Segment A";
      // 
      // ctrlExpectedLineSegmentA
      // 
      this.ctrlExpectedLineSegmentA.HideFitInImage = true;
      this.ctrlExpectedLineSegmentA.HideSelectedSpaceName = false;
      this.ctrlExpectedLineSegmentA.Location = new System.Drawing.Point(3, 20);
      this.ctrlExpectedLineSegmentA.Name = "ctrlExpectedLineSegmentA";
      this.ctrlExpectedLineSegmentA.ReadOnly = false;
      this.ctrlExpectedLineSegmentA.Size = new System.Drawing.Size(217, 176);
      this.ctrlExpectedLineSegmentA.TabIndex = 0;
      // 
      // grpExpectedLineSegmentB
      // 
      this.grpExpectedLineSegmentB.Controls.Add(this.ctrlExpectedLineSegmentB);
      this.grpExpectedLineSegmentB.Location = new System.Drawing.Point(247, 15);
      this.grpExpectedLineSegmentB.Name = "grpExpectedLineSegmentB";
      this.grpExpectedLineSegmentB.Size = new System.Drawing.Size(222, 200);
      this.grpExpectedLineSegmentB.TabIndex = 3;
      this.grpExpectedLineSegmentB.TabStop = false;
      this.grpExpectedLineSegmentB.Text = "~Expected Line Segment B";
      // 
      // ctrlExpectedLineSegmentB
      // 
      this.ctrlExpectedLineSegmentB.HideFitInImage = true;
      this.ctrlExpectedLineSegmentB.HideSelectedSpaceName = false;
      this.ctrlExpectedLineSegmentB.Location = new System.Drawing.Point(3, 20);
      this.ctrlExpectedLineSegmentB.Name = "ctrlExpectedLineSegmentB";
      this.ctrlExpectedLineSegmentB.ReadOnly = false;
      this.ctrlExpectedLineSegmentB.Size = new System.Drawing.Size(217, 176);
      this.ctrlExpectedLineSegmentB.TabIndex = 1;
      // 
      // tpgPointsB
      // 
      this.tpgPointsB.Controls.Add(this.ctrlPointResultsB);
      this.tpgPointsB.Location = new System.Drawing.Point(4, 22);
      this.tpgPointsB.Name = "tpgPointsB";
      this.tpgPointsB.Padding = new System.Windows.Forms.Padding(3);
      this.tpgPointsB.Size = new System.Drawing.Size(481, 325);
      this.tpgPointsB.TabIndex = 2;
      this.tpgPointsB.Text = "Points B";
      this.tpgPointsB.UseVisualStyleBackColor = true;
      // 
      // ctrlPointResultsB
      // 
      this.ctrlPointResultsB.Location = new System.Drawing.Point(0, 1);
      this.ctrlPointResultsB.Name = "ctrlPointResultsB";
      this.ctrlPointResultsB.SelectedID = -1;
      this.ctrlPointResultsB.Size = new System.Drawing.Size(481, 326);
      this.ctrlPointResultsB.TabIndex = 1;
      // 
      // CogFindCornerEditV2
      // 
      this.Name = "CogFindCornerEditV2";
      this.Size = new System.Drawing.Size(748, 399);
      ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
      this.tabControl.ResumeLayout(false);
      this.tpgSettings.ResumeLayout(false);
      this.mainSplitContainer.Panel1.ResumeLayout(false);
      this.mainSplitContainer.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
      this.mainSplitContainer.ResumeLayout(false);
      this.tpgCaliperSettings.ResumeLayout(false);
      this.tpgCaliperSettings.PerformLayout();
      this.grpCaliper.ResumeLayout(false);
      this.grpCaliper.PerformLayout();
      this.grpEdgeMode.ResumeLayout(false);
      this.grpEdgeMode.PerformLayout();
      this.tpgCaliperScoring.ResumeLayout(false);
      this.tpgGraphics.ResumeLayout(false);
      this.grpInputs.ResumeLayout(false);
      this.grpInputs.PerformLayout();
      this.grpResults.ResumeLayout(false);
      this.grpResults.PerformLayout();
      this.grpDiagnostics.ResumeLayout(false);
      this.grpDiagnostics.PerformLayout();
      this.tpgResults.ResumeLayout(false);
      this.grpCorner.ResumeLayout(false);
      this.grpCorner.PerformLayout();
      this.grpLineResultB.ResumeLayout(false);
      this.grpLineResultA.ResumeLayout(false);
      this.tpgPointsA.ResumeLayout(false);
      this.grpFitter.ResumeLayout(false);
      this.grpFitter.PerformLayout();
      this.grpExpectedLineSegmentA.ResumeLayout(false);
      this.grpExpectedLineSegmentB.ResumeLayout(false);
      this.tpgPointsB.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

		}
		#endregion
		#endregion


		#region Private member variables

		// offsets added to the point IDs of caliper A and caliper B graphics
		private const int CaliperAIdIncrement = 1000;
		/// <summary>
		/// IDs offset by these constants share one ID space: caliper A graphics use 1000 to 1999
		/// and caliper B graphics 2000 upward. A caliper A row index must therefore stay below 1000
		/// to be recognized as A in OnShapeClick.
		/// </summary>
		private const int CaliperBIdIncrement = 2000;

		// the current run params object
		CogFindCorner mRunParams;

		// caliper run params
		CogCaliper mCaliperRunParams;
		/// <summary>
		/// Cached copy of the caliper params' edge mode. SetupEdgePairWidthEnablement reads it;
		/// InitParamsFromSubject and both change handlers refresh it.
		/// </summary>
		CogCaliperEdgeModeConstants mEdgeMode;

		// used to keep the callback logic from resetting values
		CogInUseFlag mEdgePairWidthFlag;
		/// <summary>
		/// Each flag is set while code writes numEdgePairWidth or cboEdgeMode, so that control's
		/// change handler ignores the write.
		/// </summary>
		CogInUseFlag mEdgeModeFlag;

		/// <summary>
		/// Designer component container; Dispose disposes it when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox grpLineResultA;
    private System.Windows.Forms.GroupBox grpExpectedLineSegmentA;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numNumberToIgnore;
    private System.Windows.Forms.Label lblNumberToIgnore;
    private System.Windows.Forms.CheckBox chkDecrementNumberToIgnore;
    private System.Windows.Forms.GroupBox grpFitter;
    private System.Windows.Forms.TabPage tpgCaliperSettings;
    private System.Windows.Forms.TabPage tpgCaliperScoring;
    private System.Windows.Forms.TabPage tpgGraphics;
    private System.Windows.Forms.TabPage tpgResults;
    private System.Windows.Forms.TabPage tpgPointsA;
    private CogLineSegmentEditV2 ctrlExpectedLineSegmentA;
    private CogCaliperScoringEditV2 ctrlCaliperScoring;
    private CogLineEditV2 ctrlLineResultA;
    private System.Windows.Forms.GroupBox grpEdgeMode;
    private System.Windows.Forms.Label lblEdgePairWidth;
    /// <summary>
    /// Unlike most numeric inputs here, the width box has no property-provider path. It is read and
    /// written only through SetupCaliperSettingsTab and numEdgePairWidth_ValueChanged.
    /// </summary>
    private Cognex.VisionPro.Implementation.CogNumericUpDown numEdgePairWidth;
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
		/// <summary>
		/// Point result grids A and B exchange grid row IDs through SelectedIDChanged and
		/// SelectedID, without the 1000 and 2000 offsets.
		/// </summary>
		private Cognex.VisionPro.Caliper.Implementation.Internal.CogFindLineResultsCtrl ctrlPointResultsA;
		private System.Windows.Forms.GroupBox grpCaliper;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numNumberOfCalipers;
    private System.Windows.Forms.Label lblNumberOfCalipers;
    private System.Windows.Forms.Label lblEdge0Polarity;
    /// <summary>
    /// The edge mode combo also has no property-provider path and is driven only by the code in
    /// this class.
    /// </summary>
    private System.Windows.Forms.ComboBox cboEdgeMode;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numSearchLength;
    private System.Windows.Forms.Label lblSearchLength;
    private System.Windows.Forms.ComboBox cboEdge1Polarity;
    private System.Windows.Forms.Label lblEdge1Polarity;
    private System.Windows.Forms.ComboBox cboEdge0Polarity;
    private System.Windows.Forms.Button btnSwapSearchDirection;
    private Cognex.VisionPro.Implementation.CogDegRadButton btnSearchDirectionDegRad;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numSearchDirection;
    private System.Windows.Forms.Label lblSearchDirection;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numProjectionLength;
    private System.Windows.Forms.Label lblProjectionLength;
    private System.Windows.Forms.GroupBox grpExpectedLineSegmentB;
    private CogLineSegmentEditV2 ctrlExpectedLineSegmentB;
    private System.Windows.Forms.CheckBox chkShowFoundCorner;
    private System.Windows.Forms.GroupBox grpLineResultB;
    private CogLineEditV2 ctrlLineResultB;
		private System.Windows.Forms.GroupBox grpCorner;
		private System.Windows.Forms.TextBox txtCornerX;
		private System.Windows.Forms.Label lblCornerX;
    private System.Windows.Forms.TextBox txtCornerY;
		private System.Windows.Forms.Label lblCornerY;
    private System.Windows.Forms.TabPage tpgPointsB;
		private Cognex.VisionPro.Caliper.Implementation.Internal.CogFindLineResultsCtrl ctrlPointResultsB;
		private System.Windows.Forms.Label lblCornerFound;
		private System.Windows.Forms.TextBox txtCornerFound;
		#endregion
	}
}
