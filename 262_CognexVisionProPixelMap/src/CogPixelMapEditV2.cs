/*
 * Provides the Windows Forms edit control for a pixel-map tool. It binds its tabs, reference-point
 * grid and histogram display to the tool held as Subject, and keeps the tool's reference points
 * and the on-screen graphic in step with user edits. Property-change gates built in the
 * constructor watch the input image, region, output depth, auto-compute flag and compute
 * parameters. Each gate handler first moves itself onto the UI thread, and most of them then run
 * callComputeMapping. InitializeFromSubject rebinds those gates and rebuilds the
 * CogPixelMapPrivate helper that feeds the grid and display; SubjectValuesChanged rebuilds that
 * helper only when the RunParams object itself is replaced.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro.CalibFix;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.PixelMap.Implementation.Resources;
#endregion


namespace Cognex.VisionPro.PixelMap
{
    /// <summary>
    /// Tool edit control for a CogPixelMapTool. Base-class hooks (SubjectInUseChanged,
    /// SubjectValuesChanged, InitializeFromSubject, OnElectricClick, Dispose) are overridden here
    /// to keep the child controls, the private helper and the change gates tied to whichever tool
    /// is the current Subject.
    /// </summary>
    [ToolboxItem( true )]
    public class CogPixelMapEditV2 : CogToolEditControlBaseV2
    {
        #region Private member variables

        /// <summary>
        /// Default graphic mask passed to CreateGraphicRecord, summing to 124. These are the same
        /// bit values that the Graphics-tab checkboxes write into CurrentRecordEnable: axes 4,
        /// histogram 8, points 16, raw mapping 32 and final mapping 64. Callers add 128, the
        /// logarithmic-histogram bit, when ckLogarithmic is checked, which gives 252.
        /// </summary>
        private int GraphicBits = ( 4 ) | ( 8 ) | ( 16 ) | ( 32 ) | ( 64 );

        /// <summary>
        /// Helper built from the current tool and shared as Subject by cogEditGrid1 and
        /// cogRecordDisplay1. Only CreatePixelMapPrivate sets it and only DestroyPixelMapPrivate
        /// clears it, and both child controls are detached before it is disposed.
        /// </summary>
        private CogPixelMapPrivate mPixelMapPrivate;

        /// <summary>
        /// Last RunParams instance the helper was built for. SubjectValuesChanged compares it by
        /// reference to spot a replaced RunParams object, so that in-place edits do not rebuild the
        /// helper.
        /// </summary>
        private CogPixelMap mRunParams;

        /// <summary>
        /// Upper cap for the linear point count and the quantized bin count. SetResetMax sets both
        /// spinners' Maximum to the smaller of this cap and the depth-derived limit, minus one.
        /// </summary>
        private const int ResetMax = 512;

        /// <summary>
        /// Every gate made by CreateGate is kept here so that InitializeFromSubject can point each
        /// one at a new Subject and Dispose can release each one.
        /// </summary>
        private readonly List<ICogGate> mGates = new List<ICogGate>();

        #endregion

        /// <summary>
        /// Builds the designer controls, registers child editors, wires the mouse-position label,
        /// localizes text and creates the change gates. The gates are created here but only become
        /// bound to a real tool when InitializeFromSubject reassigns their Subject.
        /// </summary>
        public CogPixelMapEditV2()
            : base( false )
        {
            {
                #region Initialization

                // Must run first, because every later statement touches controls that this call
                // creates.
                InitializeComponent();

                // The advanced compute-parameter editor starts hidden; the two advanced buttons
                // show it and hide it.
                cogPixelMapComputeParamsEditV21.Hide();

                // Register the components to get the ParentException. 
                this.RegisterComponent( this.ctrlToolRegion1 );
                // Registration lets these child editors report errors through the parent, as the
                // comment above says.
                this.RegisterComponent( this.cogEditGrid1 );
                this.RegisterComponent( this.cogPixelMapComputeParamsEditV21 );
                #endregion
            }

            // for the mouse position label.
            this.lblMousePos.Left = this.cogRecordDisplay1.Left;
            // Places the hidden mouse-position label over the display's top-left corner, because
            // the display updates it through PosLabel.
            this.lblMousePos.Top = this.cogRecordDisplay1.Top;
            this.cogRecordDisplay1.PosLabel = lblMousePos;

            // localize controls
            LocalizeStrings();

            // Placeholder text only; setAutoCompute replaces it with the localized string, or
            // clears it, whenever the subject or RunParams changes.
            lblControlState.Text = "Reference Points are read-only (Auto Compute Enabled)";

            // changes to image are repsonsible for the 'Auto compute map' behaviour, and the subtitle change
            // to indicate auto compute recalculates the maps for all image frames run.

            CreateGate( "InputImage" ).Changed += InputImage_Changed;
            // A region change recomputes the map directly in Region_Changed instead of going
            // through callComputeMapping.
            CreateGate( "Region" ).Changed += Region_Changed;

            #region Changes caused by change in Compute map params
            // Every compute-map parameter gets its own gate, and each one routes to the same
            // handler, so changing any of them triggers a recompute when auto compute is on.
            CreateGate("RunParams.ComputeMapParams.Algorithm").Changed += ComputeMapParams_Changed;
            CreateGate("RunParams.ComputeMapParams.HighPadFraction").Changed += ComputeMapParams_Changed;
            CreateGate("RunParams.ComputeMapParams.LowPadFraction").Changed += ComputeMapParams_Changed;
            CreateGate("RunParams.ComputeMapParams.LowTailFraction").Changed += ComputeMapParams_Changed;
            CreateGate("RunParams.ComputeMapParams.HighTailFraction").Changed += ComputeMapParams_Changed;
            CreateGate("RunParams.ComputeMapParams.LowStdDevMultiplier").Changed += ComputeMapParams_Changed;
            CreateGate("RunParams.ComputeMapParams.HighStdDevMultiplier").Changed += ComputeMapParams_Changed;
            CreateGate("RunParams.ComputeMapParams.OutputRange").Changed += ComputeMapParams_Changed;
            CreateGate("RunParams.ComputeMapParams.Output1Fraction").Changed += ComputeMapParams_Changed;
            CreateGate("RunParams.ComputeMapParams.Output2Fraction").Changed += ComputeMapParams_Changed;
            CreateGate("RunParams.ComputeMapParams.MaxRangeMultiplier").Changed += ComputeMapParams_Changed;

            // A gate on the whole RunParams path refreshes the auto-compute UI state and may
            // re-evaluate the non-visible pixel controls before recomputing.
            CreateGate( "RunParams" ).Changed += RunParams_Changed;
            #endregion

            // Toggling auto compute must both switch the grid and buttons between read-only and
            // editable and, when turned on, compute the map at once.
            CreateGate( "RunParams.AutoComputeEnabled" ).Changed += AutoComputeEnabled_Changed;
            // The output depth limits how many linear points or quantized bins the reset spinners
            // allow, so it must refresh those limits before recomputing.
            CreateGate( "RunParams.OutputDepth" ).Changed += OutputDepth_Changed;
        }

        /// <summary>
        /// Gate handler for RunParams.OutputDepth: updates the spinner limits for the new depth,
        /// then recomputes the map if auto compute allows it.
        /// </summary>
        void OutputDepth_Changed( object sender, CogChangedEventArgs e )
        {
            // Gate events may arrive on a non-UI thread. The handler re-invokes itself on the
            // control's thread and returns, so the body runs once and only on the UI thread. The
            // same pattern opens every gate handler below.
            if ( base.InvokeRequired )
            {
                base.Invoke( new CogChangedEventHandler( OutputDepth_Changed ), new object[] { sender, e } );
                return;
            }

            if ( this.Subject != null && this.Subject.RunParams != null )
            {
                // Updates the spinner maximums; for example, UInt8 gives a maximum of 127 and
                // UInt12 gives 511.
                SetResetMax( this.Subject.RunParams.OutputDepth );
            }

            // Runs even when Subject is null, because callComputeMapping makes its own null
            // checks.
            callComputeMapping();
        }

        /// <summary>
        /// Gate handler for RunParams.AutoComputeEnabled: updates the read-only state of the
        /// reference-point UI, then computes the map if auto compute is now on.
        /// </summary>
        void AutoComputeEnabled_Changed( object sender, CogChangedEventArgs e )
        {
            if ( base.InvokeRequired )
            {
                base.Invoke( new CogChangedEventHandler( AutoComputeEnabled_Changed ), new object[] { sender, e } );
                return;
            }

            this.setAutoCompute();
            callComputeMapping();
        }

        /// <summary>
        /// Gate handler for the tool's Region: with auto compute on and an input image present,
        /// recomputes the mapping over the new region.
        /// </summary>
        private void Region_Changed( object sender, CogChangedEventArgs e )
        {
            if ( base.InvokeRequired )
            {
                base.Invoke( new CogChangedEventHandler( Region_Changed ), new object[] { sender, e } );
                return;
            }

            if ( this.Subject != null )
            {
                if ( this.Subject.RunParams != null && 
                    this.Subject.RunParams.AutoComputeEnabled && 
                    this.Subject.InputImage != null
                    )
                {
                    try
                    {
                        // This call has no check for a color image, unlike callComputeMapping.
                        this.Subject.RunParams.ComputeMapping( this.Subject.InputImage, this.Subject.Region );
                    }
                    catch ( Exception )
                    {
                        // Any failure, for example a region that does not fit the image, falls
                        // back to the default linear map instead of showing an error, so editing a
                        // region never raises a dialog.
                        this.Subject.RunParams.ResetLinear();
                    }
                }
            }
        }

        /// <summary>
        /// Gate handler for the tool's InputImage: gives the region editor the new image, then
        /// either clears the auto-computed points or recomputes them.
        /// </summary>
        private void InputImage_Changed( object sender, CogChangedEventArgs e )
        {
            if ( base.InvokeRequired )
            {
                base.Invoke( new CogChangedEventHandler( InputImage_Changed ), new object[] { sender, e } );
                return;
            }

            if ( this.Subject != null )
            {
                // Keeps the region editor drawing over the image the tool will actually use,
                // including null.
                this.ctrlToolRegion1.Image = this.Subject.InputImage;

                // With auto compute on, a null image leaves the last computed points in place
                // unless they are cleared here, so the map would not match any image.
                if ( this.Subject.InputImage == null && this.Subject.RunParams != null && this.Subject.RunParams.AutoComputeEnabled )
                {
                    // live image acquisition may fail. Reset the auto compute reference points.
                    this.Subject.RunParams.ClearReferencePoints();
                }
                else
                {
                    // Reached with a non-null image, or with auto compute off; in the second case
                    // callComputeMapping does nothing.
                    callComputeMapping();
                }
            }
        }

        /// <summary>
        /// Shared gate handler for every RunParams.ComputeMapParams property: recomputes the map
        /// after any change to the algorithm, fractions, multipliers or output range.
        /// </summary>
        private void ComputeMapParams_Changed( object sender, CogChangedEventArgs e )
        {
            if ( base.InvokeRequired )
            {
                base.Invoke( new CogChangedEventHandler( ComputeMapParams_Changed ), new object[] { sender, e } );
                return;
            }

            callComputeMapping();
        }

        /// <summary>
        /// Gate handler for the whole RunParams object: refreshes the auto-compute UI and, for one
        /// flag, the missing-pixel control, then recomputes.
        /// </summary>
        private void RunParams_Changed( object sender, CogChangedEventArgs e )
        {
            if ( base.InvokeRequired )
            {
                base.Invoke( new CogChangedEventHandler( RunParams_Changed ), new object[] { sender, e } );
                return;
            }

            if ( this.Subject != null && this.Subject.RunParams != null )
            {
                setAutoCompute();

                // Only when the change carries flag 1024 does it re-read the default-missing-pixel
                // checkbox to enable or disable the value spinner.
                if ( ( e.StateFlags & ( 1024 ) ) != 0 )
                    NonVisiblePixelMappingEnablement();
            }

            callComputeMapping();
        }

        /// <summary>
        /// Makes a gate on the given property path of the current Subject and records it in mGates
        /// so that later rebinding and disposal reach it.
        /// </summary>
        private ICogGate CreateGate( params string[] path )
        {
            // Runs the base class's AssertSafe check before a gate is created.
            this.AssertSafe();
            ICogGate result = new CogGate( this, this.Subject, path );
            mGates.Add( result );
            return result;
        }

        /// <summary>
        /// Forwards the electric toolbar state to the helper so the grid and display behave the
        /// same way as the rest of the control.
        /// </summary>
        protected override void OnElectricClick( bool pressed )
        {
            base.OnElectricClick( pressed );
            // The helper may not exist yet, or may have been destroyed, for example before a
            // subject is set or when RunParams is null.
            if ( mPixelMapPrivate != null )
            {
                mPixelMapPrivate.Electric = pressed;
            }
        }

        /// <summary>
        /// Looks up a localized string by key from the pixel-map controls resource table.
        /// </summary>
        private string LocalizeString( string key )
        {
            return Cognex.VisionPro.CogLocalizer.GetString( typeof( CogPixelMapControlsResourceKeys ), key );
        }

        #region Subject handling

        /// <summary>
        /// While the subject is in use, every control that would change the tool directly is
        /// disabled: reset and compute buttons, display, grid and the advanced editor. They are
        /// re-enabled when use ends.
        /// </summary>
        protected override void SubjectInUseChanged()
        {
            base.SubjectInUseChanged();
            this.btnResetLinear.Enabled = !base.SubjectInUse;
            this.btnResetQuantized.Enabled = !base.SubjectInUse;
            this.cogRecordDisplay1.Enabled = !base.SubjectInUse;
            this.cogEditGrid1.Enabled = !base.SubjectInUse;
            this.btnComputeMap.Enabled = !base.SubjectInUse;
            this.cogPixelMapComputeParamsEditV21.Enabled = !base.SubjectInUse;
        }

        /// <summary>
        /// Sets the localized captions and tooltips for every tab, group and control, and builds
        /// the text table for the output-depth choices.
        /// </summary>
        private void LocalizeStrings()
        {
            tpgSettings.Text = LocalizeString( "RkSettingsTab" );
            lblOutputDepth.Text = LocalizeString( "RkSettingsTabOutputDepth" );
            mToolTips.SetToolTip( lblOutputDepth, LocalizeString( "RkSettingsTabOutputDepthTip" ) );
            mToolTips.SetToolTip( cboOutputDepth, LocalizeString( "RkSettingsTabOutputDepthTip" ) );
            lblOutputScale.Text = LocalizeString( "RkSettingsTabOutputScale" );
            mToolTips.SetToolTip( lblOutputScale, LocalizeString( "RkSettingsTabOutputScaleTip" ) );
            mToolTips.SetToolTip( numOutputScale, LocalizeString( "RkSettingsTabOutputScaleTip" ) );
            lblOutputOffset.Text = LocalizeString( "RkSettingsTabOutputOffset" );
            mToolTips.SetToolTip( lblOutputOffset, LocalizeString( "RkSettingsTabOutputOffsetTip" ) );
            mToolTips.SetToolTip( numOutputOffset, LocalizeString( "RkSettingsTabOutputOffsetTip" ) );
            ckOutputInverted.Text = LocalizeString( "RkSettingsTabOutputInverted" );
            mToolTips.SetToolTip( ckOutputInverted, LocalizeString( "RkSettingsTabOutputInvertedTip" ) );
            grpPredefinedMaps.Text = LocalizeString( "RkSettingsTabGroupPredefined" );
            mToolTips.SetToolTip( grpPredefinedMaps, LocalizeString( "RkSettingsTabGroupPredefinedTip" ) );
            btnResetLinear.Text = LocalizeString( "RkSettingsTabLinear" );
            mToolTips.SetToolTip( btnResetLinear, LocalizeString( "RkSettingsTabLinearButtonTip" ) );
            mToolTips.SetToolTip( numResetLinearNPts, LocalizeString( "RkSettingsTabLinearTip" ) );
            btnResetQuantized.Text = LocalizeString( "RkSettingsTabQuantized" );
            mToolTips.SetToolTip( numResetQuantizedBins, LocalizeString( "RkSettingsTabQuantizedTip" ) );
            mToolTips.SetToolTip( btnResetQuantized, LocalizeString( "RkSettingsTabQuantizedButtonTip" ) );
            ckLogarithmic.Text = LocalizeString( "RkSettingsTabLogarithmicHistogram" );
            mToolTips.SetToolTip( ckLogarithmic, LocalizeString( "RkSettingsTabLogarithmicHistogramTip" ) );
            chkAutoComputeEnabled.Text = LocalizeString( "RkAutoCompute" );
            mToolTips.SetToolTip( chkAutoComputeEnabled, LocalizeString( "RkAutoComputeTip" ) );
            mToolTips.SetToolTip( btnAdvanced, LocalizeString( "RkAdvancedTip" ) );
            btnComputeMap.Text = LocalizeString( "RkComputeMap" );
            mToolTips.SetToolTip( btnComputeMap, LocalizeString( "RkComputeMapTip" ) );
            mToolTips.SetToolTip( btnAdvanced2, LocalizeString( "RkAdvancedTip" ) );
            chkDefaultMissingPixelValue.Text = LocalizeString("RkDefaultMissingPixel");
            mToolTips.SetToolTip(chkDefaultMissingPixelValue, LocalizeString("RkDefaultMissingPixelTip"));
            mToolTips.SetToolTip(numMissingPixel, LocalizeString("RkMissingPixelTip"));

            // Maps each output-depth constant, including SameAsInput, to its localized caption.
            // The table is stored on cboOutputDepth.Tag, and nothing in this class reads it back.
            System.Collections.Hashtable hash = new System.Collections.Hashtable();
            hash.Add(CogPixelMapImageDepthConstants.SameAsInput, LocalizeString("RkSettingsTabGrey"));
            hash.Add(CogPixelMapImageDepthConstants.UInt8, LocalizeString("RkSettingsTabGrey8"));
            hash.Add(CogPixelMapImageDepthConstants.UInt10, LocalizeString("RkSettingsTabGrey10"));
            hash.Add(CogPixelMapImageDepthConstants.UInt12, LocalizeString("RkSettingsTabGrey12"));
            hash.Add(CogPixelMapImageDepthConstants.UInt14, LocalizeString("RkSettingsTabGrey14"));
            hash.Add(CogPixelMapImageDepthConstants.UInt16, LocalizeString("RkSettingsTabGrey16"));
            cboOutputDepth.Tag = hash;

            tpgRefPoints.Text = LocalizeString( "RkReferencePointsTab" );

            tpgRegion.Text = LocalizeString( "RkRegionTab" );
            mToolTips.SetToolTip( ctrlToolRegion1, LocalizeString( "RkRegionTabRegionEditTip" ) );

            tpgGraphics.Text = LocalizeString( "RkGraphicsTab" );

            grpInputGraphics.Text = LocalizeString( "RkGraphicsTabInputs" );
            mToolTips.SetToolTip( grpInputGraphics, LocalizeString( "RkGraphicsTabInputsTip" ) );
            chkCurrentHistogram.Text = LocalizeString( "RkGraphicsTabInputsHistogram" );
            mToolTips.SetToolTip( chkCurrentHistogram, LocalizeString( "RkGraphicsTabInputsHistogramTip" ) );
            chkCurrentFinal.Text = LocalizeString( "RkGraphicsTabInputsFinal" );
            mToolTips.SetToolTip( chkCurrentFinal, LocalizeString( "RkGraphicsTabInputsFinalTip" ) );
            chkCurrentRaw.Text = LocalizeString( "RkGraphicsTabInputsRaw" );
            mToolTips.SetToolTip( chkCurrentRaw, LocalizeString( "RkGraphicsTabInputsRawTip" ) );
            chkCurrentAxes.Text = LocalizeString( "RkGraphicsTabInputsAxes" );
            mToolTips.SetToolTip( chkCurrentAxes, LocalizeString( "RkGraphicsTabInputsAxesTip" ) );
            chkCurrentPoints.Text = LocalizeString( "RkGraphicsTabInputsPoints" );
            mToolTips.SetToolTip( chkCurrentPoints, LocalizeString( "RkGraphicsTabInputsPointsTip" ) );
            ckCurrentLogarithmic.Text = LocalizeString( "RkSettingsTabLogarithmicHistogram" );
            mToolTips.SetToolTip( ckCurrentLogarithmic, LocalizeString( "RkSettingsTabLogarithmicHistogramTip" ) );
            chkHistogramStatistics.Text = LocalizeString( "RkShowHistogramStatistics" );
            mToolTips.SetToolTip( chkHistogramStatistics, LocalizeString( "RkShowHistogramStatisticsTip" ) );
            grpDiagnosticGraphics.Text = LocalizeString( "RkGraphicsTabDiagnostics" );
            mToolTips.SetToolTip( grpDiagnosticGraphics, LocalizeString( "RkGraphicsTabDiagnosticsTip" ) );
            lblShowInputImg.Text = LocalizeString( "RkGraphicsTabInputImage" );
            mToolTips.SetToolTip( lblShowInputImg, LocalizeString( "RkGraphicsTabInputImageTip" ) );
            radShowInputImage1.Text = LocalizeString( "RkGraphicsTabInputImageWithoutCopy" );
            mToolTips.SetToolTip( radShowInputImage1, LocalizeString( "RkGraphicsTabInputImageWithoutCopyTip" ) );
            radShowInputImage.Text = LocalizeString( "RkGraphicsTabInputImageWithCopy" );
            mToolTips.SetToolTip( radShowInputImage, LocalizeString( "RkGraphicsTabInputImageWithCopyTip" ) );
            radShowInputImage2.Text = LocalizeString( "RkGraphicsTabInputImageNone" );
            mToolTips.SetToolTip( radShowInputImage2, LocalizeString( "RkGraphicsTabInputImageNoneTip" ) );
            chkLastRunRecordDiagEnable.Text = LocalizeString( "RkGraphicsTabRegion" );
            mToolTips.SetToolTip( chkLastRunRecordDiagEnable, LocalizeString( "RkGraphicsTabRegionTip" ) );
            chkOnlyUseRegionToComputeRefPoints.Text = LocalizeString("RkOnlyUseRegionToComputeRefPoints");
            mToolTips.SetToolTip(chkOnlyUseRegionToComputeRefPoints, LocalizeString("RkOnlyUseRegionToComputeRefPointsTip"));
        }

        /// <summary>
        /// Typed view of the base subject: the getter returns null when the subject is not a
        /// CogPixelMapTool, and the setter passes the value to SetSubject. It is hidden from the
        /// property grid and from designer serialization.
        /// </summary>
        [Browsable( false )]
        
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public CogPixelMapTool Subject
        {
            get
            {
                return this.GetSubject() as CogPixelMapTool;
            }
            set
            {
                this.SetSubject( value );
            }
        }

        /// <summary>
        /// Reacts to tool value changes. Flag 1 rebuilds the histogram graphic, and flag 256 checks
        /// for a replaced RunParams object and refreshes the child editors and limits.
        /// </summary>
        protected override void SubjectValuesChanged( object sender, CogChangedEventArgs e )
        {
            base.SubjectValuesChanged( sender, e );
            // The sender must be a pixel-map tool; any other sender is ignored.
            CogPixelMapTool tool = sender as CogPixelMapTool;
            if ( tool == null )
            {
                return;
            }
            // Builds the graphic record with the current mask and shows its "GraphicImage"
            // sub-record fitted to the display. If that sub-record is missing, the display is
            // cleared so it does not keep a stale graphic.
            if ( ( e.StateFlags & ( ( ( 1 ) ) ) ) != 0 )
            {
                int mask = this.GraphicBits;
                if ( this.ckLogarithmic.Checked )
                {
                    mask += 128;
                }
                ICogRecord record = tool.CreateGraphicRecord( mask );
                if ( record.SubRecords.ContainsKey( "GraphicImage" ) )
                {
                    ICogRecord subRecord = record.SubRecords[ "GraphicImage" ];
                    this.cogRecordDisplay1.SetRecord( subRecord );
                    this.cogRecordDisplay1.Fit( true );
                }
                else
                {
                    this.cogRecordDisplay1.SetRecord( null );
                }
            }
            if ( ( e.StateFlags & ( ( ( 256 ) ) ) ) != 0 )
            {
                // A reference comparison means the helper is rebuilt only when the RunParams
                // object is replaced, not on each property edit. Destroy runs before create so
                // that the old helper is detached and disposed first.
                if ( !object.ReferenceEquals( this.mRunParams, tool.RunParams ) )
                {
                    this.mRunParams = this.Subject.RunParams;
                    this.DestroyPixelMapPrivate();
                    this.CreatePixelMapPrivate( tool );
                    // The new helper takes the toolbar's current electric state, because
                    // OnElectricClick only forwards later clicks.
                    if ( this.mPixelMapPrivate != null )
                    {
                        this.mPixelMapPrivate.Electric = this.ShowElectricIndicators;
                    }
                }
                // Even without a new RunParams object, the compute-parameter editor, spinner
                // limits and auto-compute state are refreshed on every flag-256 change.
                if ( this.Subject.RunParams != null )
                {
                    if ( this.Subject.RunParams.ComputeMapParams != null )
                    {
                        this.cogPixelMapComputeParamsEditV21.Subject = this.Subject.RunParams.ComputeMapParams;
                    }
                    this.SetResetMax( this.Subject.RunParams.OutputDepth );
                }
                this.setAutoCompute();
            }
        }

        /// <summary>
        /// Binds the control to a new or null Subject. Order matters: the gates are rebound first,
        /// the old helper is always destroyed before any early return, and only then are the
        /// graphic, helper, child editors and region editor set up for the new tool.
        /// </summary>
        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();

            // Each gate was created before any subject existed, so each must be pointed at the
            // current Subject here, or its Changed events would describe the wrong tool.
            foreach ( ICogGate gate in mGates )
            {
                gate.Subject = this.Subject;
            }

            CogPixelMapTool tool = this.GetSubject() as CogPixelMapTool;
            this.btnResetLinear.Enabled = ( tool != null );
            this.btnResetQuantized.Enabled = ( tool != null );
            this.numResetLinearNPts.Enabled = ( tool != null );
            this.numResetQuantizedBins.Enabled = ( tool != null );

            // Destroyed before the null check, so clearing the subject leaves no helper bound to
            // the grid and display.
            this.DestroyPixelMapPrivate();
            if ( tool == null )
            {
                return;
            }
            int graphicBits = this.GraphicBits;
            if ( this.ckLogarithmic.Checked )
            {
                graphicBits += 128;
            }
            ICogRecord record = tool.CreateGraphicRecord( graphicBits );
            if ( record.SubRecords.ContainsKey( "GraphicImage" ) )
            {
                ICogRecord subRecord = record.SubRecords[ "GraphicImage" ];
                this.cogRecordDisplay1.SetRecord( subRecord );
                this.cogRecordDisplay1.Fit( true );
            }
            else
            {
                this.cogRecordDisplay1.SetRecord( null );
            }
            // The helper, spinner limits and missing-pixel enablement all depend on RunParams, so
            // they are skipped when it is null.
            if ( this.Subject.RunParams != null )
            {
                this.mRunParams = this.Subject.RunParams;
                this.CreatePixelMapPrivate( tool );
                this.SetResetMax( this.Subject.RunParams.OutputDepth );
                NonVisiblePixelMappingEnablement();
            }
            if ( this.Subject.RunParams != null && this.Subject.RunParams.ComputeMapParams != null )
            {
                this.cogPixelMapComputeParamsEditV21.Subject = this.Subject.RunParams.ComputeMapParams;
            }
            if ( this.Subject.RunParams != null )
            {
                this.setAutoCompute();
                // Computes the reference points at once for a newly bound tool when auto compute
                // is on and the image is not a planar color image.
                this.callComputeMapping();
            }
            this.ctrlToolRegion1.Subject = this.Subject;
            this.ctrlToolRegion1.Image = this.Subject.InputImage;
            // A CogImage24PlanarColor input is still given to the region editor, but the user is
            // warned; callComputeMapping skips this image type.
            if ( this.Subject.InputImage != null && this.Subject.InputImage.GetType() == typeof( CogImage24PlanarColor ) )
            {
                MessageBox.Show( LocalizeString( "RkBadImageType" ) );
            }
        }
        #endregion

        /// <summary>
        /// Opens the help page for this control using the localized title.
        /// </summary>
        protected override void OnHelpClick()
        {
            ShowBrowsigatorHelp(
                "CogPixelMapEditV2",
                LocalizeString( "RkBrowsigatorCogPixelMapEditV2" ),
                "ControlReference.chm",
                "CognexPixelMap.PixelMap.html" );
        }

        #region Clickety-click handlers
        /// <summary>
        /// Click handler for the compute button: computes the mapping once from the current image
        /// and region. Unlike callComputeMapping, it does not require auto compute, and any error
        /// appears in a message box.
        /// </summary>
        private void btnAutoCompute_Click( object sender, EventArgs e )
        {
            if ( this.Subject != null && this.Subject.RunParams != null && this.Subject.InputImage != null )
            {
                try
                {
                    this.Subject.RunParams.ComputeMapping( this.Subject.InputImage, this.Subject.Region );
                }
                catch ( Exception eee )
                {
                    MessageBox.Show( eee.Message, "Compute Map" );
                }
            }
        }

        /// <summary>
        /// Toggles the advanced view. ImageIndex 0 (the expand image) enlarges the group to 354
        /// pixels and shows the compute-parameter editor over the display and output controls;
        /// index 1 (the collapse image) restores a height of 48 and the normal controls.
        /// </summary>
        private void btnAdvanced_Click( object sender, EventArgs e )
        {
            if ( btnAdvanced.ImageIndex == 0 )
            {
                grpPredefinedMaps.Height = 354;
                cogPixelMapComputeParamsEditV21.Show();
                cogPixelMapComputeParamsEditV21.BringToFront();
                cogRecordDisplay1.Hide();
                cboOutputDepth.Hide();
                chkDefaultMissingPixelValue.Hide();
                numMissingPixel.Hide();
                numOutputOffset.Hide();
                numOutputScale.Hide();
                ckOutputInverted.Hide();
            }
            else
            {
                grpPredefinedMaps.Height = 48;
                cogPixelMapComputeParamsEditV21.Hide();
                cogPixelMapComputeParamsEditV21.SendToBack();
                cogRecordDisplay1.Show();
                cboOutputDepth.Show();
                chkDefaultMissingPixelValue.Show();
                numMissingPixel.Show();
                numOutputOffset.Show();
                numOutputScale.Show();
                ckOutputInverted.Show();
            }
            // Flips ImageIndex between 0 and 1 (0 gives 1, 1 gives 2 % 2 = 0), which both changes
            // the button image and chooses the branch taken on the next click.
            btnAdvanced.ImageIndex = ( btnAdvanced.ImageIndex + 1 ) % 2;
        }


        /// <summary>
        /// Replaces the map with a linear one that has the spinner's number of points, and runs the
        /// tool at once when the electric toolbar button is pressed.
        /// </summary>
        private void btnResetLinear_Click( object sender, EventArgs e )
        {
            // The spinner's decimal value is converted to int; its range (minimum 2, maximum from
            // SetResetMax) keeps it a small positive count.
            int npts = System.Convert.ToInt32( this.numResetLinearNPts.Value );
            CogPixelMapTool tool = this.GetSubject() as CogPixelMapTool;
            if ( tool != null && tool.RunParams != null )
            {
                tool.RunParams.ResetLinear( npts );
                if ( this.tbbElectric.Pushed )
                {
                    tool.Run();
                }
            }
        }

        /// <summary>
        /// Same flow as the linear reset, but it applies a quantized map with the spinner's number
        /// of bins.
        /// </summary>
        private void btnResetQuantized_Click( object sender, EventArgs e )
        {
            int nbins = System.Convert.ToInt32( this.numResetQuantizedBins.Value );
            CogPixelMapTool tool = this.GetSubject() as CogPixelMapTool;
            if ( tool != null && tool.RunParams != null )
            {
                tool.RunParams.ResetQuantized( nbins );
                if ( this.tbbElectric.Pushed )
                {
                    tool.Run();
                }
            }
        }
        #endregion

        /// <summary>
        /// Puts the reference-point UI into its auto or manual state. In auto state the grid and
        /// its toolbar are disabled, the predefined-map group is hidden, the second advanced button
        /// appears and the region-only checkbox is enabled. Manual state reverses each of these.
        /// </summary>
        private void setAutoCompute()
        {
            if ( this.Subject != null && this.Subject.RunParams != null && this.Subject.RunParams.AutoComputeEnabled )
            {
                lblControlState.Text = LocalizeString( "RkReferencePointsReadOnly" );
                cogEditGrid1.Enabled = false;
                // Disables the inner DataGridView and the toolbar as well as the grid control
                // itself, so no editing path is left open in auto state.
                cogEditGrid1.DataGridView.Enabled = false;
                cogEditGrid1.ForceDisableToolStrip = true;

                grpPredefinedMaps.Hide();
                btnAdvanced2.Show();

                chkOnlyUseRegionToComputeRefPoints.Enabled = true;
            }
            else
            {
                lblControlState.Text = "";
                cogEditGrid1.Enabled = true;
                cogEditGrid1.DataGridView.Enabled = true;
                cogEditGrid1.ForceDisableToolStrip = false;
                grpPredefinedMaps.Show();
                btnAdvanced2.Hide();

                chkOnlyUseRegionToComputeRefPoints.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds the graphic record when the settings-tab logarithmic checkbox changes. The
        /// checkbox only changes the local mask (adding 128) and is separate from the Graphics-tab
        /// logarithmic checkbox bound to CurrentRecordEnable.
        /// </summary>
        private void ckLogarithmic_CheckedChanged( object sender, EventArgs e )
        {
            CogPixelMapTool tool = this.Subject as CogPixelMapTool;
            if ( tool == null )
            {
                return;
            }
            int mask = this.GraphicBits;
            if ( this.ckLogarithmic.Checked )
            {
                mask += 128;
            }
            ICogRecord record = tool.CreateGraphicRecord( mask );
            if ( record.SubRecords.ContainsKey( "GraphicImage" ) )
            {
                ICogRecord subRecord = record.SubRecords[ "GraphicImage" ];
                this.cogRecordDisplay1.SetRecord( subRecord );
                this.cogRecordDisplay1.Fit( true );
            }
            else
            {
                this.cogRecordDisplay1.SetRecord( null );
            }
        }

        /// <summary>
        /// The explicit missing-pixel value can be edited only while the use-default checkbox is
        /// cleared.
        /// </summary>
        private void NonVisiblePixelMappingEnablement()
        {
            if ( chkDefaultMissingPixelValue.Checked )
            {
                this.numMissingPixel.Enabled = false;
            }
            else
            {
                this.numMissingPixel.Enabled = true;
            }
        }

        /// <summary>
        /// Keeps the missing-pixel spinner's enabled state in step with the use-default checkbox
        /// whenever the user toggles it.
        /// </summary>
        private void chkAutoInvisiblePixelMapping_CheckedChanged( object sender, EventArgs e )
        {
            NonVisiblePixelMappingEnablement();
        }

        /// <summary>
        /// Detaches the display and grid from the helper before disposing it, then clears the
        /// field, so repeated calls do nothing and no control keeps a disposed subject.
        /// </summary>
        private void DestroyPixelMapPrivate()
        {
            if ( mPixelMapPrivate != null )
            {
                this.cogRecordDisplay1.Subject = null;
                this.cogEditGrid1.Subject = null;
                mPixelMapPrivate.Dispose();
                mPixelMapPrivate = null;
            }
        }

        /// <summary>
        /// Builds a helper for the tool and makes it the subject of both the grid and the display.
        /// Without a tool or RunParams it clears both instead, and mPixelMapPrivate stays as it
        /// was.
        /// </summary>
        private void CreatePixelMapPrivate( CogPixelMapTool tool )
        {
            if ( tool != null && tool.RunParams != null )
            {
                mPixelMapPrivate = new CogPixelMapPrivate( tool );
                cogEditGrid1.SetSubjectAndInitialize( mPixelMapPrivate );
                cogRecordDisplay1.Subject = mPixelMapPrivate;
            }
            else
            {
                cogEditGrid1.SetSubjectAndInitialize( null );
                cogRecordDisplay1.Subject = null;
            }
        }

        /// <summary>
        /// Sets the largest point and bin count the reset spinners allow, from the output depth: 2
        /// to the power (bits − 1), capped at ResetMax, minus one.
        /// </summary>
        private void SetResetMax( CogPixelMapImageDepthConstants outDepth )
        {
            int inputBits;
            switch ( outDepth )
            {
                // SameAsInput and any other unlisted value fall to the 8-bit case, which gives a
                // maximum of 127.
                default:
                case CogPixelMapImageDepthConstants.UInt8:
                    inputBits = 8;
                    break;
                case CogPixelMapImageDepthConstants.UInt10:
                    inputBits = 10;
                    break;
                case CogPixelMapImageDepthConstants.UInt12:
                    inputBits = 12;
                    break;
                case CogPixelMapImageDepthConstants.UInt14:
                    inputBits = 14;
                    break;
                case CogPixelMapImageDepthConstants.UInt16:
                    inputBits = 16;
                    break;
            }
            // Worked values: 8 bits gives 1 << 7 = 128 and a maximum of 127; 10 bits gives 512,
            // not above the cap, so 511; 12, 14 and 16 bits give 2048 or more, capped to 512, so
            // 511.
            int max = ( 1 << ( inputBits - 1 ) );
            if ( max > CogPixelMapEditV2.ResetMax )
            {
                max = CogPixelMapEditV2.ResetMax;
            }
            this.numResetLinearNPts.Maximum = max - 1;
            this.numResetQuantizedBins.Maximum = max - 1;
        }

        /// <summary>
        /// Same expand and collapse toggle as btnAdvanced, used in auto-compute mode when the
        /// predefined-map group is hidden. It does not change the group's height.
        /// </summary>
        private void btnAdvanced2_Click( object sender, EventArgs e )
        {
            if ( btnAdvanced2.ImageIndex == 0 )
            {
                cogPixelMapComputeParamsEditV21.Show();
                cogPixelMapComputeParamsEditV21.BringToFront();
                cogRecordDisplay1.Hide();
                cboOutputDepth.Hide();
                chkDefaultMissingPixelValue.Hide();
                numMissingPixel.Hide();
                numOutputOffset.Hide();
                numOutputScale.Hide();
                ckOutputInverted.Hide();
            }
            else
            {
                {
                    cogPixelMapComputeParamsEditV21.Hide();
                    cogPixelMapComputeParamsEditV21.SendToBack();
                    cogRecordDisplay1.Show();
                    cboOutputDepth.Show();
                    chkDefaultMissingPixelValue.Show();
                    numMissingPixel.Show();
                    numOutputOffset.Show();
                    numOutputScale.Show();
                    ckOutputInverted.Show();
                }
            }
            btnAdvanced2.ImageIndex = ( btnAdvanced2.ImageIndex + 1 ) % 2;
        }

        /// <summary>
        /// On any change of the auto-compute checkbox, the advanced panel is collapsed and the
        /// normal display and output controls are restored, so neither advanced button is left in a
        /// stale expanded state.
        /// </summary>
        private void chkAutoComputeEnabled_CheckedChanged( object sender, EventArgs e )
        {
            {
                grpPredefinedMaps.Height = 48;
                cogPixelMapComputeParamsEditV21.Hide();
                cogPixelMapComputeParamsEditV21.SendToBack();
                cogRecordDisplay1.Show();
                cboOutputDepth.Show();
                chkDefaultMissingPixelValue.Show();
                numMissingPixel.Show();
                numOutputOffset.Show();
                numOutputScale.Show();
                ckOutputInverted.Show();
            }

            // Both toggle buttons go back to index 0, so that their next click expands again,
            // matching the collapsed layout just restored.
            if ( btnAdvanced2.ImageIndex != 0 )
            {
                btnAdvanced2.ImageIndex = 0;
            }

            if ( btnAdvanced.ImageIndex != 0 )
            {
                btnAdvanced.ImageIndex = 0;
            }

        }

        /// <summary>
        /// Shared recompute path: it acts only with a subject, RunParams, auto compute enabled and
        /// a non-null image that is not a CogImage24PlanarColor.
        /// </summary>
        private void callComputeMapping()
        {
            if ( Subject != null 
                && Subject.RunParams != null 
                && Subject.RunParams.AutoComputeEnabled 
                && Subject.InputImage != null 
                && Subject.InputImage.GetType() != typeof( CogImage24PlanarColor )
                )
            {
                try
                {
                    Subject.RunParams.ComputeMapping( Subject.InputImage, Subject.Region );
                }
                catch ( CogImageClippedException )
                {
                    this.Subject.RunParams.ResetLinear();
                }
                catch ( CogOperatorInvalidRegionException )
                {
                    this.Subject.RunParams.ResetLinear();
                }
                catch ( Exception eee )
                {
                    MessageBox.Show( eee.Message, "Compute Map" );
                }
            }
        }

        #region Dispose and the "Component Designer generated code" region.

        /// <summary>
        /// Releases the helper on both the disposing and finalizing paths; the gates and designer
        /// components are disposed only when disposing, and only when the components container
        /// exists.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            DestroyPixelMapPrivate();
            if ( disposing )
            {
                if ( components != null )
                {
                    foreach ( ICogGate gate in mGates )
                    {
                        gate.Dispose();
                    }
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpPredefinedMaps;
        private CogNumericUpDown numResetQuantizedBins;
        private System.Windows.Forms.Button btnResetQuantized;
        private System.Windows.Forms.Button btnResetLinear;
        private CogNumericUpDown numResetLinearNPts;
        private CogNumericUpDown numOutputOffset;
        private System.Windows.Forms.CheckBox ckOutputInverted;
        private System.Windows.Forms.Label lblOutputOffset;
        private CogNumericUpDown numOutputScale;
        private System.Windows.Forms.Label lblOutputScale;
        private System.Windows.Forms.Label lblOutputDepth;
        private System.Windows.Forms.ComboBox cboOutputDepth;
        private System.Windows.Forms.TabPage tpgRefPoints;
        private System.Windows.Forms.TabPage tpgRegion;
        private System.Windows.Forms.TabPage tpgGraphics;
        private CogPixelMapEditGrid cogEditGrid1;
        private CogToolRegionEditV2 ctrlToolRegion1;
        private System.Windows.Forms.GroupBox grpInputGraphics;
        private System.Windows.Forms.CheckBox chkCurrentAxes;
        private System.Windows.Forms.CheckBox chkCurrentPoints;
        private System.Windows.Forms.CheckBox chkCurrentRaw;
        private System.Windows.Forms.CheckBox chkCurrentFinal;
        private System.Windows.Forms.CheckBox chkCurrentHistogram;
        private System.Windows.Forms.GroupBox grpDiagnosticGraphics;
        private System.Windows.Forms.Label lblShowInputImg;
        private System.Windows.Forms.RadioButton radShowInputImage2;
        private System.Windows.Forms.RadioButton radShowInputImage1;
        private System.Windows.Forms.RadioButton radShowInputImage;
        private System.Windows.Forms.CheckBox chkLastRunRecordDiagEnable;
        private CogPixelMapRecordDisplay cogRecordDisplay1;
        private System.Windows.Forms.Label lblMousePos;
        private System.Windows.Forms.CheckBox ckCurrentLogarithmic;
        private System.Windows.Forms.CheckBox ckLogarithmic;
        private System.Windows.Forms.Button btnAdvanced;
        private System.Windows.Forms.Button btnComputeMap;
        private System.Windows.Forms.ImageList mImageList;
        private System.Windows.Forms.Label label1;
        private CogPixelMapComputeParamsEditV2 cogPixelMapComputeParamsEditV21;
        private System.Windows.Forms.CheckBox chkAutoComputeEnabled;
        private System.Windows.Forms.Button btnAdvanced2;
        private CogNumericUpDown numMissingPixel;
        private System.Windows.Forms.CheckBox chkDefaultMissingPixelValue;
        private System.Windows.Forms.CheckBox chkHistogramStatistics;
        private System.Windows.Forms.CheckBox chkOnlyUseRegionToComputeRefPoints;

        /// <summary>
        /// Designer-generated layout: creates the child controls, places them on the settings,
        /// reference-points, region and graphics tabs, and binds many of them to tool properties
        /// through mPropertyProvider paths and masks. The constructor calls it before any other
        /// setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( CogPixelMapEditV2 ) );
            this.btnResetQuantized = new System.Windows.Forms.Button();
            this.grpPredefinedMaps = new System.Windows.Forms.GroupBox();
            this.btnAdvanced = new System.Windows.Forms.Button();
            this.mImageList = new System.Windows.Forms.ImageList( this.components );
            this.btnComputeMap = new System.Windows.Forms.Button();
            this.numResetQuantizedBins = new CogNumericUpDown();
            this.btnResetLinear = new System.Windows.Forms.Button();
            this.numResetLinearNPts = new CogNumericUpDown();
            this.cogPixelMapComputeParamsEditV21 = new CogPixelMapComputeParamsEditV2();
            this.label1 = new System.Windows.Forms.Label();
            this.numOutputOffset = new CogNumericUpDown();
            this.ckOutputInverted = new System.Windows.Forms.CheckBox();
            this.lblOutputOffset = new System.Windows.Forms.Label();
            this.numOutputScale = new CogNumericUpDown();
            this.lblOutputScale = new System.Windows.Forms.Label();
            this.lblOutputDepth = new System.Windows.Forms.Label();
            this.cboOutputDepth = new System.Windows.Forms.ComboBox();
            this.tpgRefPoints = new System.Windows.Forms.TabPage();
            this.cogEditGrid1 = new CogPixelMapEditGrid();
            this.tpgRegion = new System.Windows.Forms.TabPage();
            this.chkOnlyUseRegionToComputeRefPoints = new System.Windows.Forms.CheckBox();
            this.ctrlToolRegion1 = new CogToolRegionEditV2();
            this.tpgGraphics = new System.Windows.Forms.TabPage();
            this.grpInputGraphics = new System.Windows.Forms.GroupBox();
            this.chkHistogramStatistics = new System.Windows.Forms.CheckBox();
            this.ckCurrentLogarithmic = new System.Windows.Forms.CheckBox();
            this.chkCurrentAxes = new System.Windows.Forms.CheckBox();
            this.chkCurrentPoints = new System.Windows.Forms.CheckBox();
            this.chkCurrentRaw = new System.Windows.Forms.CheckBox();
            this.chkCurrentFinal = new System.Windows.Forms.CheckBox();
            this.chkCurrentHistogram = new System.Windows.Forms.CheckBox();
            this.grpDiagnosticGraphics = new System.Windows.Forms.GroupBox();
            this.lblShowInputImg = new System.Windows.Forms.Label();
            this.radShowInputImage2 = new System.Windows.Forms.RadioButton();
            this.radShowInputImage1 = new System.Windows.Forms.RadioButton();
            this.radShowInputImage = new System.Windows.Forms.RadioButton();
            this.chkLastRunRecordDiagEnable = new System.Windows.Forms.CheckBox();
            this.lblMousePos = new System.Windows.Forms.Label();
            this.ckLogarithmic = new System.Windows.Forms.CheckBox();
            this.cogRecordDisplay1 = new CogPixelMapRecordDisplay();
            this.chkAutoComputeEnabled = new System.Windows.Forms.CheckBox();
            this.btnAdvanced2 = new System.Windows.Forms.Button();
            this.numMissingPixel = new CogNumericUpDown();
            this.chkDefaultMissingPixelValue = new System.Windows.Forms.CheckBox();
            ( ( System.ComponentModel.ISupportInitialize )( this.sbpIcon ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.sbpStatusCode ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.sbpStatusMessage ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.sbpProcessingTime ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.sbpTotalTime ) ).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpgSettings.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.mainSplitContainer ) ).BeginInit();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.grpPredefinedMaps.SuspendLayout();
            this.tpgRefPoints.SuspendLayout();
            this.tpgRegion.SuspendLayout();
            this.tpgGraphics.SuspendLayout();
            this.grpInputGraphics.SuspendLayout();
            this.grpDiagnosticGraphics.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.cogRecordDisplay1 ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this ) ).BeginInit();
            this.SuspendLayout();
            // 
            // sbrStatus
            // 
            this.sbrStatus.Location = new System.Drawing.Point( 0, 435 );
            this.sbrStatus.Size = new System.Drawing.Size( 847, 17 );
            // 
            // tbrButtons
            // 
            this.tbrButtons.Size = new System.Drawing.Size( 847, 28 );
            // 
            // sbpStatusMessage
            // 
            this.sbpStatusMessage.Width = 600;
            // 
            // imlButtons
            // 
            this.imlButtons.ImageStream = ( ( System.Windows.Forms.ImageListStreamer )( resources.GetObject( "imlButtons.ImageStream" ) ) );
            this.imlButtons.Images.SetKeyName( 0, "" );
            this.imlButtons.Images.SetKeyName( 1, "" );
            this.imlButtons.Images.SetKeyName( 2, "" );
            this.imlButtons.Images.SetKeyName( 3, "" );
            this.imlButtons.Images.SetKeyName( 4, "" );
            this.imlButtons.Images.SetKeyName( 5, "" );
            this.imlButtons.Images.SetKeyName( 6, "" );
            this.imlButtons.Images.SetKeyName( 7, "" );
            this.imlButtons.Images.SetKeyName( 8, "" );
            this.imlButtons.Images.SetKeyName( 9, "" );
            this.imlButtons.Images.SetKeyName( 10, "" );
            // 
            // mCogRecordsDisplay
            // 
            this.mCogRecordsDisplay.Size = new System.Drawing.Size( 354, 407 );
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add( this.tpgRefPoints );
            this.tabControl.Controls.Add( this.tpgRegion );
            this.tabControl.Controls.Add( this.tpgGraphics );
            this.tabControl.Size = new System.Drawing.Size( 489, 407 );
            this.tabControl.Controls.SetChildIndex( this.tpgGraphics, 0 );
            this.tabControl.Controls.SetChildIndex( this.tpgRegion, 0 );
            this.tabControl.Controls.SetChildIndex( this.tpgRefPoints, 0 );
            this.tabControl.Controls.SetChildIndex( this.tpgSettings, 0 );
            // 
            // tpgSettings
            // 
            this.tpgSettings.Controls.Add( this.btnAdvanced2 );
            this.tpgSettings.Controls.Add( this.chkAutoComputeEnabled );
            this.tpgSettings.Controls.Add( this.grpPredefinedMaps );
            this.tpgSettings.Controls.Add( this.ckLogarithmic );
            this.tpgSettings.Controls.Add( this.lblMousePos );
            this.tpgSettings.Controls.Add( this.cogRecordDisplay1 );
            this.tpgSettings.Controls.Add( this.numOutputOffset );
            this.tpgSettings.Controls.Add( this.ckOutputInverted );
            this.tpgSettings.Controls.Add( this.lblOutputOffset );
            this.tpgSettings.Controls.Add( this.numOutputScale );
            this.tpgSettings.Controls.Add( this.lblOutputScale );
            this.tpgSettings.Controls.Add( this.lblOutputDepth );
            this.tpgSettings.Controls.Add( this.cboOutputDepth );
            this.tpgSettings.Controls.Add( this.numMissingPixel );
            this.tpgSettings.Controls.Add( this.chkDefaultMissingPixelValue );
            this.tpgSettings.Controls.Add( this.cogPixelMapComputeParamsEditV21 );
            this.tpgSettings.Size = new System.Drawing.Size( 481, 381 );
            this.tpgSettings.UseVisualStyleBackColor = true;
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point( 8, 356 );
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Size = new System.Drawing.Size( 847, 407 );
            // 
            // btnResetQuantized
            // 
            this.mElectricProvider.SetElectric( this.btnResetQuantized, true );
            this.btnResetQuantized.Location = new System.Drawing.Point( 170, 18 );
            this.btnResetQuantized.Name = "btnResetQuantized";
            this.btnResetQuantized.Size = new System.Drawing.Size( 75, 21 );
            this.btnResetQuantized.TabIndex = 9;
            this.btnResetQuantized.Text = "Quantized:";
            this.btnResetQuantized.UseVisualStyleBackColor = true;
            this.btnResetQuantized.Click += new System.EventHandler( this.btnResetQuantized_Click );
            // 
            // grpPredefinedMaps
            // 
            this.grpPredefinedMaps.Controls.Add( this.btnAdvanced );
            this.grpPredefinedMaps.Controls.Add( this.btnComputeMap );
            this.grpPredefinedMaps.Controls.Add( this.numResetQuantizedBins );
            this.grpPredefinedMaps.Controls.Add( this.btnResetQuantized );
            this.grpPredefinedMaps.Controls.Add( this.btnResetLinear );
            this.grpPredefinedMaps.Controls.Add( this.numResetLinearNPts );
            this.grpPredefinedMaps.Location = new System.Drawing.Point( 6, 26 );
            this.grpPredefinedMaps.Name = "grpPredefinedMaps";
            this.grpPredefinedMaps.Size = new System.Drawing.Size( 472, 48 );
            this.grpPredefinedMaps.TabIndex = 21;
            this.grpPredefinedMaps.TabStop = false;
            this.grpPredefinedMaps.Text = "Predefined Maps";
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.ImageIndex = 0;
            this.btnAdvanced.ImageList = this.mImageList;
            this.btnAdvanced.Location = new System.Drawing.Point( 420, 18 );
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.Size = new System.Drawing.Size( 45, 23 );
            this.btnAdvanced.TabIndex = 12;
            this.btnAdvanced.UseVisualStyleBackColor = true;
            this.btnAdvanced.Click += new System.EventHandler( this.btnAdvanced_Click );
            // 
            // mImageList
            // 
            this.mImageList.ImageStream = ( ( System.Windows.Forms.ImageListStreamer )( resources.GetObject( "mImageList.ImageStream" ) ) );
            this.mImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mImageList.Images.SetKeyName( 0, "expand.png" );
            this.mImageList.Images.SetKeyName( 1, "collapse.png" );
            // 
            // btnComputeMap
            // 
            this.mElectricProvider.SetElectric( this.btnComputeMap, true );
            this.btnComputeMap.Location = new System.Drawing.Point( 330, 18 );
            this.btnComputeMap.Name = "btnComputeMap";
            this.btnComputeMap.Size = new System.Drawing.Size( 79, 23 );
            this.btnComputeMap.TabIndex = 11;
            this.btnComputeMap.Text = "~Compute:";
            this.btnComputeMap.UseVisualStyleBackColor = true;
            this.btnComputeMap.Click += new System.EventHandler( this.btnAutoCompute_Click );
            // 
            // numResetQuantizedBins
            // 
            this.numResetQuantizedBins.Location = new System.Drawing.Point( 250, 18 );
            this.numResetQuantizedBins.Maximum = 127D;
            this.numResetQuantizedBins.Minimum = 2D;
            this.numResetQuantizedBins.Name = "numResetQuantizedBins";
            this.numResetQuantizedBins.Size = new System.Drawing.Size( 60, 20 );
            this.numResetQuantizedBins.TabIndex = 10;
            this.numResetQuantizedBins.Value = 5D;
            // 
            // btnResetLinear
            // 
            this.mElectricProvider.SetElectric( this.btnResetLinear, true );
            this.btnResetLinear.Location = new System.Drawing.Point( 10, 18 );
            this.btnResetLinear.Name = "btnResetLinear";
            this.btnResetLinear.Size = new System.Drawing.Size( 70, 21 );
            this.btnResetLinear.TabIndex = 7;
            this.btnResetLinear.Text = "Linear:";
            this.btnResetLinear.UseVisualStyleBackColor = true;
            this.btnResetLinear.Click += new System.EventHandler( this.btnResetLinear_Click );
            // 
            // numResetLinearNPts
            // 
            this.numResetLinearNPts.Location = new System.Drawing.Point( 85, 18 );
            this.numResetLinearNPts.Maximum = 127D;
            this.numResetLinearNPts.Minimum = 2D;
            this.numResetLinearNPts.Name = "numResetLinearNPts";
            this.numResetLinearNPts.Size = new System.Drawing.Size( 60, 20 );
            this.numResetLinearNPts.TabIndex = 8;
            this.numResetLinearNPts.Value = 2D;
            // 
            // cogPixelMapComputeParamsEditV21
            // 
            this.cogPixelMapComputeParamsEditV21.Location = new System.Drawing.Point( 7, 73 );
            this.cogPixelMapComputeParamsEditV21.Name = "cogPixelMapComputeParamsEditV21";
            this.cogPixelMapComputeParamsEditV21.Size = new System.Drawing.Size( 469, 300 );
            this.cogPixelMapComputeParamsEditV21.Subject = null;
            this.cogPixelMapComputeParamsEditV21.TabIndex = 29;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 17, 81 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 60, 13 );
            this.label1.TabIndex = 15;
            this.label1.Text = "lblAlgorithm";
            // 
            // numOutputOffset
            // 
            this.numOutputOffset.BackColor = System.Drawing.SystemColors.Window;
            this.mElectricProvider.SetElectric( this.numOutputOffset, true );
            this.mElectricProvider.SetElectricIconAlignment( this.numOutputOffset, System.Windows.Forms.ErrorIconAlignment.MiddleRight );
            this.numOutputOffset.Location = new System.Drawing.Point( 400, 332 );
            this.numOutputOffset.Maximum = 65535D;
            this.numOutputOffset.Minimum = -65535D;
            this.numOutputOffset.Name = "numOutputOffset";
            this.mPropertyProvider.SetPath( this.numOutputOffset, "RunParams.OutputOffset" );
            this.numOutputOffset.Size = new System.Drawing.Size( 67, 20 );
            this.numOutputOffset.TabIndex = 18;
            // 
            // ckOutputInverted
            // 
            this.ckOutputInverted.AutoSize = true;
            this.ckOutputInverted.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.mElectricProvider.SetElectric( this.ckOutputInverted, true );
            this.mElectricProvider.SetElectricIconAlignment( this.ckOutputInverted, System.Windows.Forms.ErrorIconAlignment.MiddleRight );
            this.ckOutputInverted.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ckOutputInverted.Location = new System.Drawing.Point( 312, 354 );
            this.ckOutputInverted.Name = "ckOutputInverted";
            this.mPropertyProvider.SetPath( this.ckOutputInverted, "RunParams.OutputInverted" );
            this.ckOutputInverted.Size = new System.Drawing.Size( 103, 17 );
            this.ckOutputInverted.TabIndex = 19;
            this.ckOutputInverted.Text = "Output Inverted:";
            this.ckOutputInverted.UseVisualStyleBackColor = true;
            // 
            // lblOutputOffset
            // 
            this.lblOutputOffset.AutoSize = true;
            this.lblOutputOffset.Location = new System.Drawing.Point( 313, 334 );
            this.lblOutputOffset.Name = "lblOutputOffset";
            this.lblOutputOffset.Size = new System.Drawing.Size( 73, 13 );
            this.lblOutputOffset.TabIndex = 17;
            this.lblOutputOffset.Text = "Output Offset:";
            // 
            // numOutputScale
            // 
            this.mElectricProvider.SetElectric( this.numOutputScale, true );
            this.mElectricProvider.SetElectricIconAlignment( this.numOutputScale, System.Windows.Forms.ErrorIconAlignment.MiddleRight );
            this.numOutputScale.Increment = 0.1D;
            this.numOutputScale.Location = new System.Drawing.Point( 400, 308 );
            this.numOutputScale.Maximum = 1000000D;
            this.numOutputScale.Minimum = 0D;
            this.numOutputScale.Name = "numOutputScale";
            this.mPropertyProvider.SetPath( this.numOutputScale, "RunParams.OutputScale" );
            this.numOutputScale.Size = new System.Drawing.Size( 67, 20 );
            this.numOutputScale.TabIndex = 16;
            this.numOutputScale.Value = 1D;
            // 
            // lblOutputScale
            // 
            this.lblOutputScale.AutoSize = true;
            this.lblOutputScale.Location = new System.Drawing.Point( 313, 310 );
            this.lblOutputScale.Name = "lblOutputScale";
            this.lblOutputScale.Size = new System.Drawing.Size( 72, 13 );
            this.lblOutputScale.TabIndex = 15;
            this.lblOutputScale.Text = "Output Scale:";
            // 
            // lblOutputDepth
            // 
            this.lblOutputDepth.Location = new System.Drawing.Point( 17, 308 );
            this.lblOutputDepth.Name = "lblOutputDepth";
            this.lblOutputDepth.Size = new System.Drawing.Size( 79, 13 );
            this.lblOutputDepth.TabIndex = 13;
            this.lblOutputDepth.Text = "Output Depth:";
            // 
            // cboOutputDepth
            // 
            this.cboOutputDepth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric( this.cboOutputDepth, true );
            this.mElectricProvider.SetElectricIconAlignment( this.cboOutputDepth, System.Windows.Forms.ErrorIconAlignment.MiddleRight );
            this.cboOutputDepth.FormattingEnabled = true;
            this.cboOutputDepth.Location = new System.Drawing.Point( 137, 305 );
            this.cboOutputDepth.Name = "cboOutputDepth";
            this.mPropertyProvider.SetPath( this.cboOutputDepth, "RunParams.OutputDepth" );
            this.cboOutputDepth.Size = new System.Drawing.Size( 110, 21 );
            this.cboOutputDepth.TabIndex = 14;
            // 
            // tpgRefPoints
            // 
            this.tpgRefPoints.Controls.Add( this.cogEditGrid1 );
            this.tpgRefPoints.Location = new System.Drawing.Point( 4, 22 );
            this.tpgRefPoints.Name = "tpgRefPoints";
            this.tpgRefPoints.Size = new System.Drawing.Size( 481, 381 );
            this.tpgRefPoints.TabIndex = 1;
            this.tpgRefPoints.Text = "Reference Points";
            this.tpgRefPoints.UseVisualStyleBackColor = true;
            // 
            // cogEditGrid1
            // 
            this.cogEditGrid1.AutoScroll = true;
            this.cogEditGrid1.ForceDisableAdd = false;
            this.cogEditGrid1.ForceDisableDown = false;
            this.cogEditGrid1.ForceDisableRemove = false;
            this.cogEditGrid1.ForceDisableToolStrip = false;
            this.cogEditGrid1.ForceDisableUp = false;
            this.cogEditGrid1.ItemWrapper = null;
            this.cogEditGrid1.Location = new System.Drawing.Point( 17, 17 );
            this.cogEditGrid1.MoveDownButtonVisible = false;
            this.cogEditGrid1.MoveUpButtonVisible = false;
            this.cogEditGrid1.Name = "cogEditGrid1";
            this.cogEditGrid1.ShowElectricIndicators = true;
            this.cogEditGrid1.SingleThreadedMode = false;
            this.cogEditGrid1.Size = new System.Drawing.Size( 450, 289 );
            this.cogEditGrid1.TabIndex = 2;
            this.cogEditGrid1.ToolStripVisible = true;
            // 
            // tpgRegion
            // 
            this.tpgRegion.Controls.Add( this.chkOnlyUseRegionToComputeRefPoints );
            this.tpgRegion.Controls.Add( this.ctrlToolRegion1 );
            this.tpgRegion.Location = new System.Drawing.Point( 4, 22 );
            this.tpgRegion.Name = "tpgRegion";
            this.tpgRegion.Size = new System.Drawing.Size( 481, 325 );
            this.tpgRegion.TabIndex = 2;
            this.tpgRegion.Text = "Region";
            this.tpgRegion.UseVisualStyleBackColor = true;
            // 
            // chkOnlyUseRegionToComputeRefPoints
            // 
            this.mElectricProvider.SetElectric( this.chkOnlyUseRegionToComputeRefPoints, true );
            this.chkOnlyUseRegionToComputeRefPoints.Location = new System.Drawing.Point( 265, 38 );
            this.chkOnlyUseRegionToComputeRefPoints.Name = "chkOnlyUseRegionToComputeRefPoints";
            this.mPropertyProvider.SetPath( this.chkOnlyUseRegionToComputeRefPoints, "RunParams.OnlyUseRegionToComputeRefPoints" );
            this.chkOnlyUseRegionToComputeRefPoints.Size = new System.Drawing.Size( 198, 17 );
            this.chkOnlyUseRegionToComputeRefPoints.TabIndex = 3;
            this.chkOnlyUseRegionToComputeRefPoints.Text = "~Use Region to Compute Ref Points";
            this.chkOnlyUseRegionToComputeRefPoints.UseVisualStyleBackColor = true;
            // 
            // ctrlToolRegion1
            // 
            this.ctrlToolRegion1.AllowedShapes = CogRegionEditAllowedShapeConstants.Any;
            this.ctrlToolRegion1.Location = new System.Drawing.Point( 20, 20 );
            this.ctrlToolRegion1.MaximumSize = new System.Drawing.Size( 224, 268 );
            this.ctrlToolRegion1.MinimumSize = new System.Drawing.Size( 224, 268 );
            this.ctrlToolRegion1.Name = "ctrlToolRegion1";
            this.ctrlToolRegion1.Path = "Region";
            this.ctrlToolRegion1.Size = new System.Drawing.Size( 224, 268 );
            this.ctrlToolRegion1.TabIndex = 2;
            // 
            // tpgGraphics
            // 
            this.tpgGraphics.Controls.Add( this.grpInputGraphics );
            this.tpgGraphics.Controls.Add( this.grpDiagnosticGraphics );
            this.tpgGraphics.Location = new System.Drawing.Point( 4, 22 );
            this.tpgGraphics.Name = "tpgGraphics";
            this.tpgGraphics.Size = new System.Drawing.Size( 481, 381 );
            this.tpgGraphics.TabIndex = 3;
            this.tpgGraphics.Text = "Graphics";
            this.tpgGraphics.UseVisualStyleBackColor = true;
            // 
            // grpInputGraphics
            // 
            this.grpInputGraphics.Controls.Add( this.chkHistogramStatistics );
            this.grpInputGraphics.Controls.Add( this.ckCurrentLogarithmic );
            this.grpInputGraphics.Controls.Add( this.chkCurrentAxes );
            this.grpInputGraphics.Controls.Add( this.chkCurrentPoints );
            this.grpInputGraphics.Controls.Add( this.chkCurrentRaw );
            this.grpInputGraphics.Controls.Add( this.chkCurrentFinal );
            this.grpInputGraphics.Controls.Add( this.chkCurrentHistogram );
            this.grpInputGraphics.Location = new System.Drawing.Point( 8, 7 );
            this.grpInputGraphics.Name = "grpInputGraphics";
            this.grpInputGraphics.Size = new System.Drawing.Size( 467, 140 );
            this.grpInputGraphics.TabIndex = 3;
            this.grpInputGraphics.TabStop = false;
            this.grpInputGraphics.Text = "Inputs";
            // 
            // chkHistogramStatistics
            // 
            this.chkHistogramStatistics.AutoSize = true;
            this.chkHistogramStatistics.Checked = true;
            this.chkHistogramStatistics.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHistogramStatistics.Location = new System.Drawing.Point( 200, 42 );
            this.mPropertyProvider.SetMask( this.chkHistogramStatistics, 256 );
            this.mPropertyProvider.SetMaskEnabled( this.chkHistogramStatistics, true );
            this.chkHistogramStatistics.Name = "chkHistogramStatistics";
            this.mPropertyProvider.SetPath( this.chkHistogramStatistics, "CurrentRecordEnable" );
            this.chkHistogramStatistics.Size = new System.Drawing.Size( 155, 17 );
            this.mPropertyProvider.SetSubjectInUseMode( this.chkHistogramStatistics, CogSubjectInUseModeConstants.Enabled );
            this.chkHistogramStatistics.TabIndex = 5;
            this.chkHistogramStatistics.Text = "~Show Histogram Statistics";
            this.chkHistogramStatistics.UseVisualStyleBackColor = true;
            // 
            // ckCurrentLogarithmic
            // 
            this.ckCurrentLogarithmic.AutoSize = true;
            this.ckCurrentLogarithmic.Checked = true;
            this.ckCurrentLogarithmic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckCurrentLogarithmic.Location = new System.Drawing.Point( 200, 18 );
            this.mPropertyProvider.SetMask( this.ckCurrentLogarithmic, 128 );
            this.mPropertyProvider.SetMaskEnabled( this.ckCurrentLogarithmic, true );
            this.ckCurrentLogarithmic.Name = "ckCurrentLogarithmic";
            this.mPropertyProvider.SetPath( this.ckCurrentLogarithmic, "CurrentRecordEnable" );
            this.ckCurrentLogarithmic.Size = new System.Drawing.Size( 130, 17 );
            this.mPropertyProvider.SetSubjectInUseMode( this.ckCurrentLogarithmic, CogSubjectInUseModeConstants.Enabled );
            this.ckCurrentLogarithmic.TabIndex = 4;
            this.ckCurrentLogarithmic.Text = "Logarithmic Histogram";
            this.ckCurrentLogarithmic.UseVisualStyleBackColor = true;
            // 
            // chkCurrentAxes
            // 
            this.chkCurrentAxes.AutoSize = true;
            this.chkCurrentAxes.Checked = true;
            this.chkCurrentAxes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCurrentAxes.Location = new System.Drawing.Point( 17, 111 );
            this.mPropertyProvider.SetMask( this.chkCurrentAxes, 4 );
            this.mPropertyProvider.SetMaskEnabled( this.chkCurrentAxes, true );
            this.chkCurrentAxes.Name = "chkCurrentAxes";
            this.mPropertyProvider.SetPath( this.chkCurrentAxes, "CurrentRecordEnable" );
            this.chkCurrentAxes.Size = new System.Drawing.Size( 133, 17 );
            this.mPropertyProvider.SetSubjectInUseMode( this.chkCurrentAxes, CogSubjectInUseModeConstants.Enabled );
            this.chkCurrentAxes.TabIndex = 3;
            this.chkCurrentAxes.Text = "Show Coordinate Axes";
            this.chkCurrentAxes.UseVisualStyleBackColor = true;
            // 
            // chkCurrentPoints
            // 
            this.chkCurrentPoints.AutoSize = true;
            this.chkCurrentPoints.Checked = true;
            this.chkCurrentPoints.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCurrentPoints.Location = new System.Drawing.Point( 17, 88 );
            this.mPropertyProvider.SetMask( this.chkCurrentPoints, 16 );
            this.mPropertyProvider.SetMaskEnabled( this.chkCurrentPoints, true );
            this.chkCurrentPoints.Name = "chkCurrentPoints";
            this.mPropertyProvider.SetPath( this.chkCurrentPoints, "CurrentRecordEnable" );
            this.chkCurrentPoints.Size = new System.Drawing.Size( 138, 17 );
            this.mPropertyProvider.SetSubjectInUseMode( this.chkCurrentPoints, CogSubjectInUseModeConstants.Enabled );
            this.chkCurrentPoints.TabIndex = 2;
            this.chkCurrentPoints.Text = "Show Reference Points";
            this.chkCurrentPoints.UseVisualStyleBackColor = true;
            // 
            // chkCurrentRaw
            // 
            this.chkCurrentRaw.AutoSize = true;
            this.chkCurrentRaw.Checked = true;
            this.chkCurrentRaw.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCurrentRaw.Location = new System.Drawing.Point( 17, 65 );
            this.mPropertyProvider.SetMask( this.chkCurrentRaw, 32 );
            this.mPropertyProvider.SetMaskEnabled( this.chkCurrentRaw, true );
            this.chkCurrentRaw.Name = "chkCurrentRaw";
            this.mPropertyProvider.SetPath( this.chkCurrentRaw, "CurrentRecordEnable" );
            this.chkCurrentRaw.Size = new System.Drawing.Size( 169, 17 );
            this.mPropertyProvider.SetSubjectInUseMode( this.chkCurrentRaw, CogSubjectInUseModeConstants.Enabled );
            this.chkCurrentRaw.TabIndex = 1;
            this.chkCurrentRaw.Text = "Show Raw Mapping  Function";
            this.chkCurrentRaw.UseVisualStyleBackColor = true;
            // 
            // chkCurrentFinal
            // 
            this.chkCurrentFinal.Checked = true;
            this.chkCurrentFinal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCurrentFinal.Location = new System.Drawing.Point( 17, 42 );
            this.mPropertyProvider.SetMask( this.chkCurrentFinal, 64 );
            this.mPropertyProvider.SetMaskEnabled( this.chkCurrentFinal, true );
            this.chkCurrentFinal.Name = "chkCurrentFinal";
            this.mPropertyProvider.SetPath( this.chkCurrentFinal, "CurrentRecordEnable" );
            this.chkCurrentFinal.Size = new System.Drawing.Size( 179, 17 );
            this.mPropertyProvider.SetSubjectInUseMode( this.chkCurrentFinal, CogSubjectInUseModeConstants.Enabled );
            this.chkCurrentFinal.TabIndex = 0;
            this.chkCurrentFinal.Text = "Show Final Mapping  Function";
            this.chkCurrentFinal.UseVisualStyleBackColor = true;
            // 
            // chkCurrentHistogram
            // 
            this.chkCurrentHistogram.AutoSize = true;
            this.chkCurrentHistogram.Checked = true;
            this.chkCurrentHistogram.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCurrentHistogram.Location = new System.Drawing.Point( 17, 18 );
            this.mPropertyProvider.SetMask( this.chkCurrentHistogram, 8 );
            this.mPropertyProvider.SetMaskEnabled( this.chkCurrentHistogram, true );
            this.chkCurrentHistogram.Name = "chkCurrentHistogram";
            this.mPropertyProvider.SetPath( this.chkCurrentHistogram, "CurrentRecordEnable" );
            this.chkCurrentHistogram.Size = new System.Drawing.Size( 103, 17 );
            this.mPropertyProvider.SetSubjectInUseMode( this.chkCurrentHistogram, CogSubjectInUseModeConstants.Enabled );
            this.chkCurrentHistogram.TabIndex = 0;
            this.chkCurrentHistogram.Text = "Show Histogram";
            this.chkCurrentHistogram.UseVisualStyleBackColor = true;
            // 
            // grpDiagnosticGraphics
            // 
            this.grpDiagnosticGraphics.Controls.Add( this.lblShowInputImg );
            this.grpDiagnosticGraphics.Controls.Add( this.radShowInputImage2 );
            this.grpDiagnosticGraphics.Controls.Add( this.radShowInputImage1 );
            this.grpDiagnosticGraphics.Controls.Add( this.radShowInputImage );
            this.grpDiagnosticGraphics.Controls.Add( this.chkLastRunRecordDiagEnable );
            this.grpDiagnosticGraphics.Location = new System.Drawing.Point( 8, 163 );
            this.grpDiagnosticGraphics.Name = "grpDiagnosticGraphics";
            this.grpDiagnosticGraphics.Size = new System.Drawing.Size( 467, 66 );
            this.grpDiagnosticGraphics.TabIndex = 2;
            this.grpDiagnosticGraphics.TabStop = false;
            this.grpDiagnosticGraphics.Text = "Diagnostics (re-run the tool to see the effect)";
            // 
            // lblShowInputImg
            // 
            this.lblShowInputImg.AutoSize = true;
            this.lblShowInputImg.Location = new System.Drawing.Point( 27, 21 );
            this.lblShowInputImg.Name = "lblShowInputImg";
            this.lblShowInputImg.Size = new System.Drawing.Size( 96, 13 );
            this.lblShowInputImg.TabIndex = 0;
            this.lblShowInputImg.Text = "Show Input Image:";
            // 
            // radShowInputImage2
            // 
            this.radShowInputImage2.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask( this.radShowInputImage2, 3 );
            this.mElectricProvider.SetElectric( this.radShowInputImage2, true );
            this.mElectricProvider.SetElectricIconHidden( this.radShowInputImage2, true );
            this.radShowInputImage2.Location = new System.Drawing.Point( 387, 19 );
            this.radShowInputImage2.Name = "radShowInputImage2";
            this.mPropertyProvider.SetPath( this.radShowInputImage2, "LastRunRecordDiagEnable" );
            this.radShowInputImage2.Size = new System.Drawing.Size( 51, 17 );
            this.mPropertyProvider.SetSubjectInUseMode( this.radShowInputImage2, CogSubjectInUseModeConstants.Enabled );
            this.radShowInputImage2.TabIndex = 0;
            this.radShowInputImage2.Text = "None";
            this.radShowInputImage2.UseVisualStyleBackColor = true;
            // 
            // radShowInputImage1
            // 
            this.radShowInputImage1.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask( this.radShowInputImage1, 2 );
            this.mPropertyProvider.SetBitsToSetMask( this.radShowInputImage1, 1 );
            this.radShowInputImage1.Checked = true;
            this.mElectricProvider.SetElectric( this.radShowInputImage1, true );
            this.radShowInputImage1.Location = new System.Drawing.Point( 154, 19 );
            this.radShowInputImage1.Name = "radShowInputImage1";
            this.mPropertyProvider.SetPath( this.radShowInputImage1, "LastRunRecordDiagEnable" );
            this.radShowInputImage1.Size = new System.Drawing.Size( 89, 17 );
            this.mPropertyProvider.SetSubjectInUseMode( this.radShowInputImage1, CogSubjectInUseModeConstants.Enabled );
            this.radShowInputImage1.TabIndex = 0;
            this.radShowInputImage1.TabStop = true;
            this.radShowInputImage1.Text = "Without Copy";
            this.radShowInputImage1.UseVisualStyleBackColor = true;
            // 
            // radShowInputImage
            // 
            this.radShowInputImage.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask( this.radShowInputImage, 1 );
            this.mPropertyProvider.SetBitsToSetMask( this.radShowInputImage, 2 );
            this.mElectricProvider.SetElectric( this.radShowInputImage, true );
            this.mElectricProvider.SetElectricIconHidden( this.radShowInputImage, true );
            this.radShowInputImage.Location = new System.Drawing.Point( 277, 19 );
            this.radShowInputImage.Name = "radShowInputImage";
            this.mPropertyProvider.SetPath( this.radShowInputImage, "LastRunRecordDiagEnable" );
            this.radShowInputImage.Size = new System.Drawing.Size( 74, 17 );
            this.mPropertyProvider.SetSubjectInUseMode( this.radShowInputImage, CogSubjectInUseModeConstants.Enabled );
            this.radShowInputImage.TabIndex = 0;
            this.radShowInputImage.Text = "With Copy";
            this.radShowInputImage.UseVisualStyleBackColor = true;
            // 
            // chkLastRunRecordDiagEnable
            // 
            this.chkLastRunRecordDiagEnable.AutoSize = true;
            this.mElectricProvider.SetElectric( this.chkLastRunRecordDiagEnable, true );
            this.chkLastRunRecordDiagEnable.Location = new System.Drawing.Point( 18, 40 );
            this.mPropertyProvider.SetMask( this.chkLastRunRecordDiagEnable, 4 );
            this.mPropertyProvider.SetMaskEnabled( this.chkLastRunRecordDiagEnable, true );
            this.chkLastRunRecordDiagEnable.Name = "chkLastRunRecordDiagEnable";
            this.mPropertyProvider.SetPath( this.chkLastRunRecordDiagEnable, "LastRunRecordDiagEnable" );
            this.chkLastRunRecordDiagEnable.Size = new System.Drawing.Size( 90, 17 );
            this.mPropertyProvider.SetSubjectInUseMode( this.chkLastRunRecordDiagEnable, CogSubjectInUseModeConstants.Enabled );
            this.chkLastRunRecordDiagEnable.TabIndex = 0;
            this.chkLastRunRecordDiagEnable.Text = "Show Region";
            this.chkLastRunRecordDiagEnable.UseVisualStyleBackColor = true;
            // 
            // lblMousePos
            // 
            this.lblMousePos.AutoSize = true;
            this.lblMousePos.BackColor = System.Drawing.SystemColors.WindowText;
            this.lblMousePos.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblMousePos.Location = new System.Drawing.Point( 17, 100 );
            this.lblMousePos.Name = "lblMousePos";
            this.lblMousePos.Size = new System.Drawing.Size( 35, 13 );
            this.lblMousePos.TabIndex = 23;
            this.lblMousePos.Text = "label1";
            this.lblMousePos.Visible = false;
            // 
            // ckLogarithmic
            // 
            this.ckLogarithmic.AutoSize = true;
            this.ckLogarithmic.Location = new System.Drawing.Point( 17, 80 );
            this.ckLogarithmic.Name = "ckLogarithmic";
            this.ckLogarithmic.Size = new System.Drawing.Size( 137, 17 );
            this.ckLogarithmic.TabIndex = 24;
            this.ckLogarithmic.Text = "~Logarithmic Histogram";
            this.ckLogarithmic.UseVisualStyleBackColor = true;
            this.ckLogarithmic.CheckedChanged += new System.EventHandler( this.ckLogarithmic_CheckedChanged );
            // 
            // cogRecordDisplay1
            // 
            this.cogRecordDisplay1.ColorMapLowerClipColor = System.Drawing.Color.Black;
            this.cogRecordDisplay1.ColorMapLowerRoiLimit = 0D;
            this.cogRecordDisplay1.ColorMapPredefined = CogDisplayColorMapPredefinedConstants.None;
            this.cogRecordDisplay1.ColorMapUpperClipColor = System.Drawing.Color.Black;
            this.cogRecordDisplay1.ColorMapUpperRoiLimit = 1D;
            this.cogRecordDisplay1.DoubleTapZoomCycleLength = 2;
            this.cogRecordDisplay1.DoubleTapZoomSensitivity = 2.5D;
            this.mElectricProvider.SetElectric( this.cogRecordDisplay1, true );
            this.mElectricProvider.SetElectricIconPadding( this.cogRecordDisplay1, 2 );
            this.cogRecordDisplay1.Location = new System.Drawing.Point( 17, 100 );
            this.cogRecordDisplay1.MouseWheelMode = CogDisplayMouseWheelModeConstants.Zoom1;
            this.cogRecordDisplay1.MouseWheelSensitivity = 1D;
            this.cogRecordDisplay1.Name = "cogRecordDisplay1";
            this.cogRecordDisplay1.OcxState = ( ( System.Windows.Forms.AxHost.State )( resources.GetObject( "cogRecordDisplay1.OcxState" ) ) );
            this.cogRecordDisplay1.PosLabel = null;
            this.cogRecordDisplay1.Size = new System.Drawing.Size( 450, 200 );
            this.cogRecordDisplay1.TabIndex = 22;
            // 
            // chkAutoComputeEnabled
            // 
            this.chkAutoComputeEnabled.AutoSize = true;
            this.chkAutoComputeEnabled.Location = new System.Drawing.Point( 13, 7 );
            this.chkAutoComputeEnabled.Name = "chkAutoComputeEnabled";
            this.mPropertyProvider.SetPath( this.chkAutoComputeEnabled, "RunParams.AutoComputeEnabled" );
            this.chkAutoComputeEnabled.Size = new System.Drawing.Size( 185, 17 );
            this.chkAutoComputeEnabled.TabIndex = 25;
            this.chkAutoComputeEnabled.Text = "~Auto Compute Reference Points";
            this.chkAutoComputeEnabled.UseVisualStyleBackColor = true;
            this.chkAutoComputeEnabled.CheckedChanged += new System.EventHandler( this.chkAutoComputeEnabled_CheckedChanged );
            // 
            // btnAdvanced2
            // 
            this.btnAdvanced2.ImageIndex = 0;
            this.btnAdvanced2.ImageList = this.mImageList;
            this.btnAdvanced2.Location = new System.Drawing.Point( 426, 7 );
            this.btnAdvanced2.Name = "btnAdvanced2";
            this.btnAdvanced2.Size = new System.Drawing.Size( 45, 23 );
            this.btnAdvanced2.TabIndex = 28;
            this.btnAdvanced2.UseVisualStyleBackColor = true;
            this.btnAdvanced2.Click += new System.EventHandler( this.btnAdvanced2_Click );
            // 
            // numMissingPixel
            // 
            this.numMissingPixel.BackColor = System.Drawing.SystemColors.Window;
            this.mElectricProvider.SetElectric( this.numMissingPixel, true );
            this.mElectricProvider.SetElectricIconAlignment( this.numMissingPixel, System.Windows.Forms.ErrorIconAlignment.MiddleRight );
            this.numMissingPixel.Location = new System.Drawing.Point( 192, 332 );
            this.numMissingPixel.Maximum = 65535D;
            this.numMissingPixel.Minimum = 0D;
            this.numMissingPixel.Name = "numMissingPixel";
            this.mPropertyProvider.SetPath( this.numMissingPixel, "RunParams.NonVisiblePixelValue" );
            this.numMissingPixel.Size = new System.Drawing.Size( 57, 20 );
            this.numMissingPixel.TabIndex = 21;
            // 
            // chkDefaultMissingPixelValue
            // 
            this.chkDefaultMissingPixelValue.AutoSize = true;
            this.mElectricProvider.SetElectric( this.chkDefaultMissingPixelValue, true );
            this.chkDefaultMissingPixelValue.Location = new System.Drawing.Point( 17, 332 );
            this.chkDefaultMissingPixelValue.Name = "chkDefaultMissingPixelValue";
            this.mPropertyProvider.SetPath( this.chkDefaultMissingPixelValue, "RunParams.UseDefaultNonVisiblePixelValue" );
            this.chkDefaultMissingPixelValue.Size = new System.Drawing.Size( 175, 17 );
            this.chkDefaultMissingPixelValue.TabIndex = 20;
            this.chkDefaultMissingPixelValue.Text = "~Default NonVisible Pixel Value";
            this.chkDefaultMissingPixelValue.UseVisualStyleBackColor = true;
            this.chkDefaultMissingPixelValue.CheckedChanged += new System.EventHandler( this.chkAutoInvisiblePixelMapping_CheckedChanged );
            // 
            // CogPixelMapEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CogPixelMapEditV2";
            this.Size = new System.Drawing.Size( 847, 452 );
            ( ( System.ComponentModel.ISupportInitialize )( this.sbpIcon ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.sbpStatusCode ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.sbpStatusMessage ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.sbpProcessingTime ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.sbpTotalTime ) ).EndInit();
            this.tabControl.ResumeLayout( false );
            this.tpgSettings.ResumeLayout( false );
            this.tpgSettings.PerformLayout();
            this.mainSplitContainer.Panel1.ResumeLayout( false );
            this.mainSplitContainer.Panel2.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this.mainSplitContainer ) ).EndInit();
            this.mainSplitContainer.ResumeLayout( false );
            this.grpPredefinedMaps.ResumeLayout( false );
            this.tpgRefPoints.ResumeLayout( false );
            this.tpgRegion.ResumeLayout( false );
            this.tpgGraphics.ResumeLayout( false );
            this.grpInputGraphics.ResumeLayout( false );
            this.grpInputGraphics.PerformLayout();
            this.grpDiagnosticGraphics.ResumeLayout( false );
            this.grpDiagnosticGraphics.PerformLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.cogRecordDisplay1 ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        #endregion
    }
}
