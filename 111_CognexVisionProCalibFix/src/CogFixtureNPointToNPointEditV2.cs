/*
 * Provides the Windows Forms edit control for a CogFixtureNPointToNPointTool, binding its run
 * parameters, point pairs, graphics flags and results to tabs of controls. The constructor first
 * builds the designer layout and then wires each sub-control; most wiring goes through gates from
 * CreateGate, which watch one subject path and run a handler when it changes. All gates are kept
 * in mGates, retargeted to every new subject in InitializeFromSubject and released in Dispose. The
 * point-pair grid is fed by CogFixturePointsWrapper, a list view over the run parameters holding
 * one CogFixturePointsPair per point index, which follows the run parameters' Changed event to
 * grow, rebuild or refresh rows. The wrapper is replaced each time the RunParams gate fires.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Internal;
using Cognex.VisionPro.CalibFix.Implementation.Resources;
using PropertyProvider = Cognex.VisionPro.CogToolPropertyProvider;

namespace Cognex.VisionPro.CalibFix
{
	/// <summary>
	/// Edit control whose subject is the fixture tool; the typed Subject property wraps the base
	/// class's untyped subject storage, and RunParams and Result read through it.
	/// </summary>
	[ToolboxItem( true )]
	[ToolboxBitmap( typeof( CogFixtureNPointToNPointEditV2 ) )]
	public class CogFixtureNPointToNPointEditV2 : CogToolEditControlBaseV2
	{
		#region Constructors/Destructor

		/// <summary>
		/// InitializeComponent must run first because every Initialize method below touches
		/// controls it creates; each gate created here gets whatever Subject is current and is
		/// pointed at later subjects by InitializeFromSubject.
		/// </summary>
		public CogFixtureNPointToNPointEditV2()
		{
			// This call is required by the Windows.Forms designer.
			InitializeComponent();

			InitializeRadGeometricFixturing();
			InitializeGrdTrainPoints();
			InitializeCboDOFsToCompute();
			InitializeBtnGrabReference();
			InitializeInfoFixtureInfo();
			InitializeCboDuplicateHandling();
			InitializeCboSpaceToOutput();
			InitializeXfrmOriginTransform();
			InitializeXfrmFixtureResult();
			InitializeTxtResultRMSError();

			// This must be done last
			LocalizeStrings();
		}

		#endregion


		#region Properties

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public CogFixtureNPointToNPointTool Subject
		{
			get
			{
				return ( CogFixtureNPointToNPointTool )GetSubject();
			}
			set
			{
				SetSubject( value );
			}
		}

		// The run parameters of the subject, or null when there is no subject.
		private CogFixtureNPointToNPoint RunParams
		{
			get
			{
				if ( Subject == null )
				{
					return null;
				}
				return Subject.RunParams;
			}
		}

		// The result of the subject, or null when there is no subject.
		private CogFixtureNPointToNPointResult Result
		{
			get
			{
				if ( Subject == null )
				{
					return null;
				}
				return Subject.Result;
			}
		}

		#endregion


		#region Impelemntation of CogToolEditControlBaseV2

		protected override void OnHelpClick()
		{
			ShowBrowsigatorHelp( @"CogFixtureNPointToNPointEditV2", LocalizeString( "RkBrowsigatorCogFixtureNPointToNPointEditV2" ),
								@"ControlReference.chm",
								@"Cognex.FixtureNPointToNPoint.html" );
		}

		/// <summary>
		/// After the base has taken the new subject, every gate created through CreateGate is given
		/// it, so the handlers attached in the Initialize methods follow the new tool instead of
		/// the old one.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();

			foreach ( ICogGate gate in mGates )
			{
				gate.Subject = Subject;
			}
		}

		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();

			// Update our buttons based on the new SubjectInUse state.
			if ( mSubjectInUseChangedDelegate != null )
			{
				// -1 sets every bit of the state flags, the same argument the Initialize methods
				// pass for their first manual refresh; the handlers chained on this delegate
				// ignore the flags.
				mSubjectInUseChangedDelegate( this, new CogChangedEventArgs( -1 ) );
			}
		}

		#endregion


		#region Implementation of Radio Buttons

		// RadGeometricFixturing and RadReferenceFixturing are RadioButtons
		// whose Checked state cannot be bound to ReferenceImageEnabled
		// because they are a pair, and Windows.Forms does not support RadioButton
		// pairs that correspond to a single boolean value. Instead, we let the
		// designer set them up as a pair, but make them display the opposite state
		// as ReferenceImageEnabled (which is bound to the PropertyPath.)

		private void InitializeRadGeometricFixturing()
		{
			// Only the geometric button gets the inverting converter while the reference button
			// stays bound directly, so for either value of ReferenceImageEnabled one button shows
			// checked and the other unchecked.
			mPropertyProvider.SetControlValueConverter(
				radGeometricFixturing, new CogInvertBoolConverter() );
		}

		// Converter that returns the opposite value. Useful for getting complementary
		// states on controls paired with radio buttons.
		private class CogInvertBoolConverter : ICogControlValueConverter
		{
			public object Convert( object rawValue )
			{
				// Unboxes the raw value, so a null or non-bool value throws instead of converting.
				return !( ( bool ) rawValue );
			}

			public object ConvertBack( object cookedValue )
			{
				return !( ( bool ) cookedValue );
			}
		}

		#endregion


		#region Implementation of grdTrainPoints

		private void InitializeGrdTrainPoints()
		{
			// The grid's own Add handling is replaced by grdTrainPoints_ToolStripItemAddClicked,
			// which adds to the run parameters and cancels the default action.
			grdTrainPoints.ToolStripItemAddClicked +=
				grdTrainPoints_ToolStripItemAddClicked;

			// Reordering buttons are hidden; the wrapper throws NotSupportedException for Insert
			// and the indexer setter, so rows can only be appended or removed.
			grdTrainPoints.MoveDownButtonVisible = false;
			grdTrainPoints.MoveUpButtonVisible = false;
			grdTrainPoints.ShowElectricIndicators = false;
			grdTrainPoints.EnableDelegateQueuing = false;

			// Row-number column; RefreshNColumn writes each row's index into Cells[0], so this
			// column must stay first in the grid.
			DataGridViewColumn colNumber = new DataGridViewTextBoxColumn
			{
				HeaderText = LocalizeString( "RkCalibNPointN" ),
				ToolTipText = "",
				ReadOnly = true,
				Width = 20,
				ValueType = typeof( int ),
				SortMode = DataGridViewColumnSortMode.NotSortable,
			};

			colNumber.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			colNumber.CellTemplate.Style.BackColor = SystemColors.Control;
			colNumber.CellTemplate.Style.SelectionBackColor = SystemColors.Control;
			colNumber.CellTemplate.Style.SelectionForeColor = SystemColors.ControlText;
			// Frozen so the point number stays in view when the grid scrolls horizontally.
			colNumber.Frozen = true;

			CogGridViewCogNumericUpDownColumn[] columns =
			{
				new CogGridViewCogNumericUpDownColumn
				{
					// Each Path names a property of CogFixturePointsPair, and the pair raises
					// PropertyChanged with that same name, so a rename must be made on both sides.
					HeaderText = LocalizeString( "RkFixtureNPointUnfixturedX" ),
					ToolTipText = "",
					Path = "UnfixturedPointX",
				},
				new CogGridViewCogNumericUpDownColumn
				{
					HeaderText = LocalizeString( "RkFixtureNPointUnfixturedY" ),
					ToolTipText = "",
					Path = "UnfixturedPointY",
				},
				new CogGridViewCogNumericUpDownColumn
				{
					HeaderText = LocalizeString( "RkFixtureNPointRawFixturedX" ),
					ToolTipText = "",
					Path = "RawFixturedPointX",
				},
				new CogGridViewCogNumericUpDownColumn
				{
					HeaderText = LocalizeString( "RkFixtureNPointRawFixturedY" ),
					ToolTipText = "",
					Path = "RawFixturedPointY",
				},
			};

			foreach ( CogGridViewCogNumericUpDownColumn column in columns )
			{
				column.ValueType = typeof( double );
				column.SubjectInUseMode = CogSubjectInUseModeConstants.Ignore;
				column.SortMode = DataGridViewColumnSortMode.NotSortable;
				column.HeaderCell.Style.WrapMode = DataGridViewTriState.False;
				column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;
				column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			}

			DataGridView gridView = grdTrainPoints.DataGridView;

			gridView.RowHeadersVisible = false;
			gridView.MultiSelect = false;
			gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			gridView.ShowCellToolTips = false;

			gridView.RowTemplate.Height = 18;
			gridView.RowTemplate.Resizable = DataGridViewTriState.False;

			// Add order fixes the column indexes: 0 is the number column, 1 to 4 are the
			// coordinate columns that CogFixturePointsGrid resizes.
			gridView.Columns.Add( colNumber );
			gridView.Columns.Add( columns[0] );
			gridView.Columns.Add( columns[1] );
			gridView.Columns.Add( columns[2] );
			gridView.Columns.Add( columns[3] );

			// Fires when the run parameters are replaced; the old wrapper is unhooked first so the
			// previous run parameters stop driving this grid, and a null RunParams leaves a null
			// wrapper and an empty grid.
			CreateGate( "RunParams" ).Changed += ( sender, 
				EventArgs ) =>
			{
				AssertSafe();

				if ( mFixturePointsWrapper != null )
				{
					mFixturePointsWrapper.UnhookChangedEvent();
				}

				mFixturePointsWrapper = RunParams != null ?
					new CogFixturePointsWrapper( RunParams, gridView ) : null;
				grdTrainPoints.SetSubjectAndInitialize( mFixturePointsWrapper );
			};

			// Any row addition or removal renumbers every row through RefreshNColumn.
			gridView.RowsAdded += gridView_RowsAdded;
			gridView.RowsRemoved += gridView_RowsRemoved;

			// Two bindings connect the grid's row selection with the point graphics found at these
			// record paths, one for raw fixtured points in the reference image record and one for
			// unfixtured points in the input image record.
			mRawFixturedPointsSelectorBinding =
				new CogSelectorBinding( new CogGraphicCollectionToIDSelectorAdapter(
				this, @"Current.ReferenceImage.RawFixturedPoints" ),
				new CogDataGridViewToIDSelectorAdapter( gridView ) );

			mUnfixturedPointsSelectorBinding =
				new CogSelectorBinding( new CogGraphicCollectionToIDSelectorAdapter(
				this, @"Current.InputImage.UnfixturedPoints" ),
				new CogDataGridViewToIDSelectorAdapter( gridView ) );

			RegisterComponent( grdTrainPoints, false, false );
		}

		/// <summary>
		/// Adds an all-zero pair to the run parameters and then takes the last grid row as the new
		/// one, selecting it and scrolling to it if it is off screen; this relies on the wrapper
		/// having appended the row while AddPointPair ran.
		/// </summary>
		private void grdTrainPoints_ToolStripItemAddClicked( object sender, CancelEventArgs e )
		{
			mFixturePointsWrapper.AddNewItem();

			DataGridView dgv = grdTrainPoints.DataGridView;
			DataGridViewRowCollection rows = dgv.Rows;
			DataGridViewRow newRow = rows[rows.Count - 1];
			newRow.Selected = true;

			if ( !newRow.Displayed )
			{
				dgv.FirstDisplayedScrollingRowIndex = newRow.Index;
			}

			e.Cancel = true; // we took care of it ourselves.
		}

		private void gridView_RowsAdded( object sender, DataGridViewRowsAddedEventArgs e )
		{
			RefreshNColumn();
		}

		private void gridView_RowsRemoved( object sender, DataGridViewRowsRemovedEventArgs e )
		{
			RefreshNColumn();
		}

		/// <summary>
		/// Numbers are zero-based and match the point index used by the run parameters; with three
		/// rows the column shows 0, 1, 2, and after removing the middle row the remaining two show
		/// 0, 1.
		/// </summary>
		private void RefreshNColumn()
		{
			foreach ( DataGridViewRow row in grdTrainPoints.DataGridView.Rows )
			{
				row.Cells[0].Value = row.Index;
			}
		}

		/// <summary>
		/// Grid that sizes its columns once: on the first RowsAdded after the control is created
		/// with at least one row, it auto-sizes, finds the widest column and gives that width to
		/// every column from index 1. For widths 20, 60, 75, 60, 80, columns 1 to 4 become 80 while
		/// the number column stays 20.
		/// </summary>
		private sealed class CogFixturePointsGrid : CogEditGrid
		{
			public CogFixturePointsGrid()
			{
				DataGridView.RowsAdded += new DataGridViewRowsAddedEventHandler( CogGridView_RowsAdded );
			}

			private void CogGridView_RowsAdded( object sender, DataGridViewRowsAddedEventArgs e )
			{
				CogGridView cogGridView = ( CogGridView )sender;
				// Once sizing has succeeded the flag stays set, so later row additions leave the
				// widths alone.
				if ( !mColumnsInitiallySized )
				{
					cogGridView.AutoResizeColumns();
					// With no rows or an uncreated handle the flag stays false and the next
					// RowsAdded tries again.
					if ( cogGridView.RowCount > 0 && cogGridView.Created )
					{
						// we've got at least 1 row, so we expect actual numbers to appear
						// in the grid, and we expect enough space to auto-adjust
						int width = -1;
						// The maximum includes column 0, so a number column wider than every data
						// column would set the data columns to its width.
						foreach ( DataGridViewColumn dgvc in cogGridView.Columns )
						{
							if ( dgvc.Width > width )
							{
								width = dgvc.Width;
							}
						}

						for ( int c = 1; c < cogGridView.Columns.Count; ++c )
						{
							cogGridView.Columns[c].Width = width;
						}

						mColumnsInitiallySized = true;
					}
				}
			}

			private bool mColumnsInitiallySized;
		}

		#endregion


		#region Implementation of cboDOFsToCompute

		/// <summary>
		/// Keys are the DOF enum values reachable through RunParams.DOFsToCompute, each mapped to
		/// its localized text; the eight entries here are what the combo box can label.
		/// </summary>
		private void InitializeCboDOFsToCompute()
		{
			// Associate display strings via the Tag property.
			Hashtable htDisplayedMembers = new Hashtable();
			htDisplayedMembers[ CogNPointToNPointDOFConstants.RigidNoReflection ] =
				LocalizeString( "RkCalibNPoint1085" );
			htDisplayedMembers[ CogNPointToNPointDOFConstants.RigidNoReflectionFixedScale ] =
				LocalizeString( "RkCalibNPoint1086" );
			htDisplayedMembers[ CogNPointToNPointDOFConstants.RigidNoReflectionFixedX ] =
				LocalizeString( "RkCalibNPoint1087" );
			htDisplayedMembers[ CogNPointToNPointDOFConstants.RigidNoReflectionFixedY ] =
				LocalizeString( "RkCalibNPoint1088" );
			htDisplayedMembers[ CogNPointToNPointDOFConstants.RigidWithReflection ] =
				LocalizeString( "RkCalibNPoint1076" );
			htDisplayedMembers[ CogNPointToNPointDOFConstants.RigidWithReflectionFixedScale ] =
				LocalizeString( "RkCalibNPoint1077" );
			htDisplayedMembers[ CogNPointToNPointDOFConstants.RigidWithReflectionFixedX ] =
				LocalizeString( "RkCalibNPoint1078" );
			htDisplayedMembers[ CogNPointToNPointDOFConstants.RigidWithReflectionFixedY ] =
				LocalizeString( "RkCalibNPoint1079" );

			cboDOFsToCompute.Tag = htDisplayedMembers;
		}

		#endregion


		#region Implementation of btnGrabReference

		private void InitializeBtnGrabReference()
		{
			// Visibility follows ReferenceImageEnabled; the direct call sets the initial state
			// before any gate fires.
			CreateGate( "ReferenceImageEnabled" ).Changed += btnGrabReference_UpdateVisible;
			btnGrabReference_UpdateVisible( this, new CogChangedEventArgs( -1 ) );

			CreateGate( "InputImage" ).Changed += btnGrabReference_UpdateEnabled;
			// The enabled state also depends on SubjectInUse, so the handler is chained onto the
			// delegate that SubjectInUseChanged invokes, as well as onto the InputImage gate.
			mSubjectInUseChangedDelegate += btnGrabReference_UpdateEnabled;
			btnGrabReference_UpdateEnabled( this, new CogChangedEventArgs( -1 ) );

			btnGrabReference.Click += btnGrabReference_Click;
		}

		private void btnGrabReference_UpdateVisible( object sender, CogChangedEventArgs e )
		{
			AssertSafe();
			// Shown only in reference fixturing, that is when the subject exists and
			// ReferenceImageEnabled is true.
			btnGrabReference.Visible = Subject != null && Subject.ReferenceImageEnabled;
		}

		private void btnGrabReference_UpdateEnabled( object sender, CogChangedEventArgs e )
		{
			// Enabled only when the tool is not in use, a subject exists and it has an input
			// image.
			btnGrabReference.Enabled = !SubjectInUse && Subject != null && Subject.InputImage != null;
		}

		/// <summary>
		/// Copies the input image into the reference image and then, for every point, copies the
		/// unfixtured coordinates into the raw fixtured ones; a point at unfixtured (120.5, 80)
		/// ends with raw fixtured (120.5, 80). With no run parameters numPoints is 0 and only the
		/// image is copied.
		/// </summary>
		private void btnGrabReference_Click( object sender, EventArgs e )
		{
			AssertSafe();
			Subject.ReferenceImage = Subject.InputImage;

			int numPoints = RunParams != null ? RunParams.NumPoints : 0;

			for ( int i = 0; i < numPoints; ++i )
			{
				double x;
				double y;
				RunParams.GetUnfixturedPoint( i, out x, out y );
				RunParams.SetRawFixturedPoint( i, x, y );
			}
		}

		#endregion


		#region Implementation of pnlFixtureInfo

		private void InitializeInfoFixtureInfo()
		{
			// Shows the result's info strings one per line, or an empty box when there is no
			// result.
			CreateGate( "Result" ).Changed += ( sender, e ) =>
			{
				AssertSafe();

				string info = "";
				if ( Result != null )
				{
					info = ConsolidateStringCollection( Result.GetInfoStrings() );
				}
				this.infoFixtureInfo.Text = info;
			};
		}

		#endregion


		#region Implementation of cboDuplicateHandling

		private void InitializeCboDuplicateHandling()
		{
			// Associate display strings via the Tag property.
			Hashtable htDisplayedMembers = new Hashtable();
			// Two duplicate-handling choices, keyed by enum value and bound through
			// RunParams.FixturedSpaceNameDuplicateHandling.
			htDisplayedMembers[ CogFixturedSpaceNameDuplicateHandlingConstants.Compatibility ] =
				LocalizeString( "RkDuplicateHandlingCompatibility" );
			htDisplayedMembers[ CogFixturedSpaceNameDuplicateHandlingConstants.Enhanced ] =
				LocalizeString( "RkDuplicateHandlingEnhanced" );

			cboDuplicateHandling.Tag = htDisplayedMembers;
		}

		#endregion


		#region Implementation of cboSpaceToOutout

		private void InitializeCboSpaceToOutput()
		{
			// Associate string values via the Tag property.
			Hashtable htSpaceToOutputText = new Hashtable();
			// Maps the two output-space choices to localized text for the combo bound to
			// RunParams.SpaceToOutput.
			htSpaceToOutputText[ CogFixtureSpaceToOutputConstants.FixturedSpace ] =
				LocalizeString( "RkSpaceToOutputOpt1" );
			htSpaceToOutputText[ CogFixtureSpaceToOutputConstants.RawFixturedSpace ] =
				LocalizeString( "RkSpaceToOutputOpt2" );

			cboSpaceToOutput.Tag = htSpaceToOutputText;
		}

		#endregion


		#region Implementation of xfrmOriginTransform

		private void InitializeXfrmOriginTransform()
		{
			CogChangedEventHandler onOriginTransformChanged = ( sender, e ) =>
			{
				AssertSafe();
				// The origin transform editor is usable only when run parameters exist and
				// RawFixturedFromFixturedTransformEnabled is true, the same property
				// chkUseAdjustment is bound to.
				xfrmOriginTransform.Enabled = RunParams != null && RunParams.RawFixturedFromFixturedTransformEnabled;
			};

			ICogGate originTransformGate =
				CreateGate( @"RunParams.RawFixturedFromFixturedTransformEnabled" );
			originTransformGate.Changed += onOriginTransformChanged;
			// Runs once by hand so the editor starts in the right state before the first change.
			onOriginTransformChanged( originTransformGate, new CogChangedEventArgs( -1 ) );

			RegisterComponent( xfrmOriginTransform );

			// The transform editor edits the transform found at this path under the subject.
			RegisterSubcontrolPath( xfrmOriginTransform, @"RunParams.RawFixturedFromFixturedTransform" );
		}

		#endregion


		#region Implementation of xfrmFixtureResult

		private void InitializeXfrmFixtureResult()
		{
			RegisterComponent( xfrmFixtureResult );
			// The path ends in a method call, and the editor is set ReadOnly in the designer, so
			// it only displays the computed transform.
			RegisterSubcontrolPath( xfrmFixtureResult,
				@"Result.GetUnfixturedFromFixturedTransform()" );
		}

		#endregion


		#region Implementation of txtResultRMSError

		private void InitializeTxtResultRMSError()
		{
			mPropertyProvider.SetControlValueConverter( txtResultRMSError,
				new DoubleToStringFormatter() );

			CreateGate( @"Result" ).Changed += ( sender, e ) =>
			{
				// The text box is force-disabled whenever there is no result, and its background
				// is set back to the provider's default color after each result change.
				mPropertyProvider.SetForceDisabled( txtResultRMSError, Result == null );
				txtResultRMSError.BackColor = PropertyProvider.DefaultBackColor;
			};
		}

		private class DoubleToStringFormatter : ICogControlValueConverter
		{
			public object Convert( object rawValue )
			{
				// The raw value arrives as a double and is formatted to at most six significant
				// digits. For example, 0.123456789 becomes "0.123457".
				return System.Convert.ToDouble( rawValue ).ToString( @"g6" );
			}

			/// <summary>
			/// Returns the displayed text unchanged; the box is read-only, so nothing is parsed
			/// back into a number.
			/// </summary>
			public object ConvertBack( object cookedValue )
			{
				return cookedValue;
			}
		}

		#endregion


		// Create a new ICogGate bound to an element of the control's subject.
		private ICogGate CreateGate( params string[] path )
		{
			// Each gate is stored in mGates so InitializeFromSubject can retarget it and Dispose
			// can release it; the path strings are passed through unchanged.
			AssertSafe();
			ICogGate gate = new CogGate( this, Subject, path );
			mGates.Add( gate );
			return gate;
		}

		// Convenience method for localizing strings.
		private static string LocalizeString( string key )
		{
			// Looks keys up in the CalibFix resource-key type, so every key used in this control
			// must exist there.
			return CogLocalizer.GetString( typeof( Cognex.VisionPro.CalibFix.Implementation.Resources.CogResourceKeys ), key );
		}


		// Update the internationalized strings used by the control, i.e. tooltips, labels, etc.
		private void LocalizeStrings()
		{
			// control text
			grpDiagnostics.Text = LocalizeString( "RkCalibNPoint1028" );
			// Overwrites the designer texts, many of which are placeholders with a leading tilde;
			// several keys are shared, for example the same key labels both the last-run and
			// current raw fixtured axes boxes.
			chkLastRunDiagFixturedPoints.Text = LocalizeString( "RkFixtureNPoint1006" );
			chkLastRunDiagRawFixturedAxes.Text = LocalizeString( "RkFixtureNPoint1008" );
			chkLastRunDiagUnfixturedPoints.Text = LocalizeString( "RkFixtureNPoint1010" );
			chkLastRunDiagFixturedAxes.Text = LocalizeString( "RkGrTabShowInputFixtured" );
			chkLastRunDiagUnfixturedAxes.Text = LocalizeString( "RkGrTabShowInputUnfixtured" );
			grpReference.Text = LocalizeString( "RkFixtureNPoint1016" );
			chkCurrentRawFixturedAxes.Text = LocalizeString( "RkFixtureNPoint1008" );
			chkCurrentFixturedPoints.Text = LocalizeString( "RkFixtureNPoint1006" );
			chkCurrentFixturedAxes.Text = LocalizeString( "RkGrTabShowInputFixtured" );
			chkUseAdjustment.Text = LocalizeString( "RkFixtureNPoint1024" );
			grpInputGraphics.Text = LocalizeString( "RkGrTabGrpInput" );
			chkCurrentUnfixturedAxes.Text = LocalizeString( "RkGrTabShowInputUnfixtured" );
			chkCurrentUnfixturedPoints.Text = LocalizeString( "RkFixtureNPoint1010" );
			btnGrabReference.Text = LocalizeString( "RkFixtureNPoint1031" );
			lblDOFsToCompute.Text = LocalizeString( "RkCalibNPoint1005" );
			lblSpaceToOutput.Text = LocalizeString( "RkSpaceToOutput" );
			lblSpaceName.Text = LocalizeString( "RkName" );
			lblPointPairs.Text = LocalizeString( "RkCalibNPoint1050" );
			grpTrainFromReference.Text = LocalizeString( "RkFixtureNPoint1053" );
			lblRMSError.Text = LocalizeString( "RkCalibNPoint1053" );
			grpTransform.Text = LocalizeString( "RkGrpBox1" );
			radReferenceFixturing.Text = LocalizeString( "RkFixtureNPoint1045" );
			radGeometricFixturing.Text = LocalizeString( "RkFixtureNPoint1078" );
			lblFixtureInfo.Text = LocalizeString( "RkFixtureNPoint1087" );
			grpFixturedSpace.Text = LocalizeString( "RkFixturedSpace" );
			lblDuplicateHandling.Text = LocalizeString( "RkDuplicateHandling" );

			// tab strings
			tpgSettings.Text = LocalizeString( "RkFixtureNPoint1000" );
			// tpgSettings is the base class's tab and is relabelled here as the points tab;
			// tpgSettings1 is the separate settings tab.
			tpgSettings1.Text = LocalizeString( "RkSettingsTab" );
			tpgGraphics.Text = LocalizeString( "RkGraphicsTab" );
			tpgResult.Text = LocalizeString( "RkCalibNPoint1004" );

			// points tab
			mToolTips.SetToolTip( btnGrabReference, LocalizeString( "RkFixtureNPoint1032" ) );

			// fixtured space group box
			mToolTips.SetToolTip( txtSpaceName, LocalizeString( "RkFixtureNPoint1036" ) );
			mToolTips.SetToolTip( lblSpaceName, LocalizeString( "RkFixtureNPoint1036" ) );

			// fixturing method radio group
			mToolTips.SetToolTip( radGeometricFixturing, LocalizeString( "RkFixtureNPoint1080" ) );
			mToolTips.SetToolTip( radReferenceFixturing, LocalizeString( "RkFixtureNPoint1079" ) );

			// graphics tab

			// diagnostics group box
			mToolTips.SetToolTip( chkLastRunDiagFixturedPoints, LocalizeString( "RkFixtureNPoint1007" ) );
			mToolTips.SetToolTip( chkLastRunDiagRawFixturedAxes, LocalizeString( "RkFixtureNPoint1009" ) );
			mToolTips.SetToolTip( chkLastRunDiagUnfixturedPoints, LocalizeString( "RkFixtureNPoint1011" ) );
			mToolTips.SetToolTip( chkLastRunDiagFixturedAxes, LocalizeString( "RkFixtureNPoint1013" ) );
			mToolTips.SetToolTip( chkLastRunDiagUnfixturedAxes, LocalizeString( "RkGrTabShowDiagUnFixturedTip" ) );

			// reference group box
			mToolTips.SetToolTip( chkCurrentRawFixturedAxes, LocalizeString( "RkFixtureNPoint1018" ) );
			mToolTips.SetToolTip( chkCurrentFixturedPoints, LocalizeString( "RkFixtureNPoint1020" ) );
			mToolTips.SetToolTip( chkCurrentFixturedAxes, LocalizeString( "RkFixtureNPoint1022" ) );
			mToolTips.SetToolTip( chkUseAdjustment, LocalizeString( "RkFixtureNPoint1025" ) );

			// inputs group box
			mToolTips.SetToolTip( chkCurrentUnfixturedAxes, LocalizeString( "RkGrTabShowInputUnfixturedTip" ) );
			mToolTips.SetToolTip( chkCurrentUnfixturedPoints, LocalizeString( "RkFixtureNPoint1030" ) );

			// settings tab

			// dof to compute
			mToolTips.SetToolTip( lblDOFsToCompute, LocalizeString( "RkFixtureNPoint1035" ) );
			mToolTips.SetToolTip( cboDOFsToCompute, LocalizeString( "RkFixtureNPoint1035" ) );

			// space to output
			mToolTips.SetToolTip( lblSpaceToOutput, LocalizeString( "RkFixtureNPoint1038" ) );
			mToolTips.SetToolTip( cboSpaceToOutput, LocalizeString( "RkFixtureNPoint1038" ) );

			// fixture info
			mToolTips.SetToolTip( lblFixtureInfo, LocalizeString( "RkFixtureNPoint1088" ) );
			mToolTips.SetToolTip( infoFixtureInfo, LocalizeString( "RkFixtureNPoint1088" ) );

			// result tab

			// RMS Error
			mToolTips.SetToolTip( lblRMSError, LocalizeString( "RkFixtureNPointRMSErrorTip" ) );
			mToolTips.SetToolTip( txtResultRMSError, LocalizeString( "RkFixtureNPointRMSErrorTip" ) );

			// fixtured space
			mToolTips.SetToolTip( grpFixturedSpace, LocalizeString( "RkFixturedSpaceTip" ) );

			// duplicate handling
			mToolTips.SetToolTip( lblDuplicateHandling, LocalizeString( "RkDuplicateHandlingTip" ) );
			mToolTips.SetToolTip( cboDuplicateHandling, LocalizeString( "RkDuplicateHandlingTip" ) );
		}

		// Given a CogStringCollection, consolidate it to a single string.
		// Useful for concatenating the fixture info parameters.
		private static string ConsolidateStringCollection( CogStringCollection cogStringCollection )
		{
			// Joins the strings with Environment.NewLine between them; ["a", "b", "c"] becomes
			// "a", newline, "b", newline, "c", and an empty collection gives an empty string.
			if ( cogStringCollection.Count > 0 )
			{
				string strConsolidatedString = cogStringCollection[0];
				for ( int idx = 1; idx < cogStringCollection.Count; ++idx )
				{
					strConsolidatedString += Environment.NewLine + cogStringCollection[idx];
				}

				return strConsolidatedString;
			}
			else
			{
				return @"";
			}
		}


		/// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			// Releases every gate, both selector bindings and the wrapper's subscription to the
			// run parameters before the designer components and the base control.
			if ( disposing )
			{
				foreach ( ICogGate gate in mGates )
				{
					gate.Dispose();
				}

				if ( mRawFixturedPointsSelectorBinding != null )
				{
					mRawFixturedPointsSelectorBinding.Dispose( true, true );
				}

				if ( mUnfixturedPointsSelectorBinding != null )
				{
					mUnfixturedPointsSelectorBinding.Dispose( true, true );
				}

				if ( mFixturePointsWrapper != null )
				{
					( ( IDisposable )mFixturePointsWrapper ).Dispose();
				}

				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// One grid row: a view of point pair mIndex in the run parameters, with no coordinate
		/// storage of its own beyond the cached values used to detect changes. Its Sf constants use
		/// bits 0 to 3, one per coordinate.
		/// </summary>
		private class CogFixturePointsPair : CogChangedEventBase, INotifyPropertyChanged
		{
			public const long SfUnfixturedPointX = 1 << 0;
			public const long SfUnfixturedPointY = 1 << 1;
			public const long SfRawFixturedPointX = 1 << 2;
			public const long SfRawFixturedPointY = 1 << 3;

			protected const long SfNextSf = 1 << 4;
			private const long Sf0 = 1 << 0;

			public CogFixturePointsPair( CogFixtureNPointToNPoint subject, int index )
			{
				mSubject = subject;
				mIndex = index;

				// Caches are seeded with the current values so the first ReadFromSubject reports
				// only real changes.
				_cachedUnfixturedPointX = UnfixturedPointX;
				_cachedUnfixturedPointY = UnfixturedPointY;
				_cachedRawFixturedPointX = RawFixturedPointX;
				_cachedRawFixturedPointY = RawFixturedPointY;
			}

			internal CogFixtureNPointToNPoint Subject { get { return mSubject; } }

			protected virtual void OnPropertyChanged( string propertyName )
			{
				var eh = PropertyChanged;
				if ( eh != null )
				{
					eh( this, new PropertyChangedEventArgs( propertyName ) );
				}
			}

			/// <summary>
			/// For each coordinate whose flag is set in the run parameters' state flags and whose
			/// value differs from the cache, updates the cache and raises both PropertyChanged with
			/// the property name and this pair's own Changed flag. If point 2's unfixtured X
			/// changes from 10 to 12, only pair 2 sees a difference, so only its row is told to
			/// refresh. The checks test the run parameters' flag constants, not this class's.
			/// </summary>
			internal void ReadFromSubject( long stateFlags )
			{
				using ( new CogChangedEventSuspender( this ) )
				{
					if ( ( stateFlags & CogFixtureNPointToNPoint.SfUnfixturedPointX ) != 0 && UnfixturedPointX != _cachedUnfixturedPointX )
					{
						_cachedUnfixturedPointX = UnfixturedPointX;
						OnPropertyChanged( "UnfixturedPointX" );
						OnChanged( SfUnfixturedPointX );
					}

					if ( ( stateFlags & CogFixtureNPointToNPoint.SfUnfixturedPointY ) != 0 && UnfixturedPointY != _cachedUnfixturedPointY )
					{
						_cachedUnfixturedPointY = UnfixturedPointY;
						OnPropertyChanged( "UnfixturedPointY" );
						OnChanged( SfUnfixturedPointY );
					}

					if ( ( stateFlags & CogFixtureNPointToNPoint.SfRawFixturedPointX ) != 0 && RawFixturedPointX != _cachedRawFixturedPointX )
					{
						_cachedRawFixturedPointX = RawFixturedPointX;
						OnPropertyChanged( "RawFixturedPointX" );
						OnChanged( SfRawFixturedPointX );
					}

					if ( ( stateFlags & CogFixtureNPointToNPoint.SfRawFixturedPointY ) != 0 && RawFixturedPointY != _cachedRawFixturedPointY )
					{
						_cachedRawFixturedPointY = RawFixturedPointY;
						OnPropertyChanged( "RawFixturedPointY" );
						OnChanged( SfRawFixturedPointY );
					}
				}
			}

			public double UnfixturedPointX
			{
				get
				{
					// Reads straight from the run parameters at this pair's index, so the value is
					// always current even when the cache is not.
					return mSubject.GetUnfixturedPointX( mIndex );
				}
				set
				{
					// Writes straight through without touching the cache; any row notification
					// depends on the run parameters raising Changed and the wrapper passing it to
					// ReadFromSubject.
					mSubject.SetUnfixturedPointX( mIndex, value );
				}
			}

			public double UnfixturedPointY
			{
				get
				{
					return mSubject.GetUnfixturedPointY( mIndex );
				}
				set
				{
					mSubject.SetUnfixturedPointY( mIndex, value );
				}
			}

			public double RawFixturedPointX
			{
				get
				{
					return mSubject.GetRawFixturedPointX( mIndex );
				}
				set
				{
					mSubject.SetRawFixturedPointX( mIndex, value );
				}
			}

			public double RawFixturedPointY
			{
				get
				{
					return mSubject.GetRawFixturedPointY( mIndex );
				}
				set
				{
					mSubject.SetRawFixturedPointY( mIndex, value );
				}
			}

			public event PropertyChangedEventHandler PropertyChanged;

			private readonly CogFixtureNPointToNPoint mSubject;
			private double _cachedUnfixturedPointX;
			private double _cachedUnfixturedPointY;
			private double _cachedRawFixturedPointX;
			private double _cachedRawFixturedPointY;
			private int mIndex = -1;
		}

		/// <summary>
		/// List the grid binds to, keeping the rule that mListImpl[i] wraps point index i of the
		/// run parameters. Add, Insert, Remove, Clear and the indexer setter throw; rows are added
		/// through AddNewItem and removed through RemoveAt, both of which change the run parameters
		/// and let mSubject_Changed update the list.
		/// </summary>
		private class CogFixturePointsWrapper : IList<CogFixturePointsPair >, ICollection, ICogCollectionEvents, IDisposable
		{
			public CogFixturePointsWrapper( CogFixtureNPointToNPoint subject,
				DataGridView gridView )
			{
				mSubject = subject;
				mGridView = gridView;

				// One pair per point that exists when the wrapper is created.
				for ( int i = 0; i < mSubject.NumPoints; ++i )
				{
					mListImpl.Add( new CogFixturePointsPair( mSubject, i ));
				}

				mSubject.Changed += mSubject_Changed;
			}

			/// <summary>
			/// When the point count changes, growth appends pairs for the new indexes with insert
			/// events, while shrinkage rebuilds the whole list because the removed index is not
			/// known. A 5-row list with row 4 selected that loses a point is cleared, refilled with
			/// 4 pairs, and has the selection clamped to row 3. Coordinate flags then refresh every
			/// pair through ReadFromSubject.
			/// </summary>
			private void mSubject_Changed( object sender, CogChangedEventArgs e )
			{
				if ( ( e.StateFlags & CogFixtureNPointToNPoint.SfNumPoints ) != 0 &&
					mListImpl.Count != mSubject.NumPoints )
				{
					if ( mListImpl.Count > mSubject.NumPoints )
					{
						// The selected index is captured before clearing, since clearing removes
						// the grid rows.
						int previousRow = mGridView.SelectedRows.Count > 0
							? mGridView.SelectedRows[ 0 ].Index : -1;

						OnClearing();
						mListImpl.Clear();
						OnCleared();

						for ( int i = 0; i < mSubject.NumPoints; ++i )
						{
							CogFixturePointsPair pair = new CogFixturePointsPair( mSubject, i );
							CogCollectionInsertEventArgs insertArgs =
								new CogCollectionInsertEventArgs( i, pair );
							OnInsertingItem( insertArgs );
							mListImpl.Add( pair );
							OnInsertedItem( insertArgs );
						}

						DataGridViewRowCollection rows = mGridView.Rows;
						if ( previousRow >= 0 && rows.Count > 0 )
						{
							previousRow = previousRow < rows.Count
								? previousRow : rows.Count - 1;
							DataGridViewRow row = rows[previousRow];
							row.Selected = true;
							if ( !row.Displayed )
							{
								mGridView.FirstDisplayedScrollingRowIndex = row.Index;
							}
						}
						// Returns before the coordinate refresh; the pairs just built read current
						// values in their constructors.
						return;
					}
					else
					{
						// Appends from the current count, so with 3 pairs and NumPoints of 5 pairs
						// 3 and 4 are added.
						for ( int i = mListImpl.Count; i < mSubject.NumPoints; ++i )
						{
							CogFixturePointsPair pair = new CogFixturePointsPair( mSubject, i );
							CogCollectionInsertEventArgs insertArgs =
								new CogCollectionInsertEventArgs( i, pair );
							OnInsertingItem( insertArgs );
							mListImpl.Add( pair );
							OnInsertedItem( insertArgs );
						}
					}
				}
				if ( ( e.StateFlags & ( CogFixtureNPointToNPoint.SfUnfixturedPointY |
					CogFixtureNPointToNPoint.SfUnfixturedPointX |
					CogFixtureNPointToNPoint.SfRawFixturedPointY |
					CogFixtureNPointToNPoint.SfRawFixturedPointX ) ) != 0 )
				{
					for ( int i = 0; i < mListImpl.Count; ++i )
					{
						mListImpl[i].ReadFromSubject( e.StateFlags );
					}
				}
			}

			public void AddNewItem()
			{
				// Adds a pair with all four coordinates zero; the list gains its row only through
				// the Changed handler.
				mSubject.AddPointPair( 0, 0, 0, 0 );
			}

			public int IndexOf( CogFixturePointsPair item )
			{
				return mListImpl.IndexOf( item );
			}

			public void Insert( int index, CogFixturePointsPair item )
			{
				throw new NotSupportedException();
			}

			public void RemoveAt( int index )
			{
				// Deletes the pair from the run parameters; the list shrinks afterward through the
				// rebuild in mSubject_Changed.
				mSubject.DeletePointPair( index );
			}

			public CogFixturePointsPair this[int index]
			{
				get
				{
					return mListImpl[index];
				}
				set
				{
					throw new NotSupportedException();
				}
			}

			public void Add( CogFixturePointsPair item )
			{
				throw new NotSupportedException();
			}

			public void Clear()
			{
				throw new NotSupportedException();
			}

			public bool Contains( CogFixturePointsPair item )
			{
				return mListImpl.Contains( item );
			}

			public void CopyTo( CogFixturePointsPair[] array, int arrayIndex )
			{
				mListImpl.CopyTo( array, arrayIndex );
			}

			public int Count
			{
				get { return mListImpl.Count; }
			}

			public bool IsReadOnly
			{
				get { return ( ( ICollection<CogFixturePointsPair> )mListImpl ).IsReadOnly; }
			}

			public bool Remove( CogFixturePointsPair item )
			{
				throw new NotSupportedException();
			}

			public IEnumerator<CogFixturePointsPair> GetEnumerator()
			{
				return ( IEnumerator<CogFixturePointsPair> )mListImpl.GetEnumerator();
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return ( ( IEnumerable )mListImpl ).GetEnumerator();
			}

			public event EventHandler Clearing;
			protected virtual void OnClearing()
			{
				// Each raiser copies the event to a local before the null check, so a handler
				// removed between the check and the call does not cause a null invocation.
				EventHandler dlg = Clearing;
				if ( dlg != null )
				{
					dlg( this, EventArgs.Empty );
				}
			}

			public event EventHandler Cleared;
			protected virtual void OnCleared()
			{
				EventHandler dlg = Cleared;
				if ( dlg != null )
				{
					dlg( this, EventArgs.Empty );
				}
			}

			public event CogCollectionInsertEventHandler InsertingItem;
			protected virtual void OnInsertingItem( CogCollectionInsertEventArgs e )
			{
				CogCollectionInsertEventHandler dlg = InsertingItem;
				if ( dlg != null )
				{
					dlg( this, e );
				}
			}

			public event CogCollectionInsertEventHandler InsertedItem;
			protected virtual void OnInsertedItem( CogCollectionInsertEventArgs e )
			{
				CogCollectionInsertEventHandler dlg = InsertedItem;
				if ( dlg != null )
				{
					dlg( this, e );
				}
			}

			public event CogCollectionRemoveEventHandler RemovingItem;
			protected virtual void OnRemovingItem( CogCollectionRemoveEventArgs e )
			{
				CogCollectionRemoveEventHandler dlg = RemovingItem;
				if ( dlg != null )
				{
					dlg( this, e );
				}
			}

			public event CogCollectionRemoveEventHandler RemovedItem;
			protected virtual void OnRemovedItem( CogCollectionRemoveEventArgs e )
			{
				CogCollectionRemoveEventHandler dlg = RemovedItem;
				if ( dlg != null )
				{
					dlg( this, e );
				}
			}

			public event CogCollectionReplaceEventHandler ReplacingItem;
			protected virtual void OnReplacingItem( CogCollectionReplaceEventArgs e )
			{
				CogCollectionReplaceEventHandler dlg = ReplacingItem;
				if ( dlg != null )
				{
					dlg( this, e );
				}
			}

			public event CogCollectionReplaceEventHandler ReplacedItem;
			protected virtual void OnReplacedItem( CogCollectionReplaceEventArgs e )
			{
				CogCollectionReplaceEventHandler dlg = ReplacedItem;
				if ( dlg != null )
				{
					dlg( this, e );
				}
			}

			public event CogCollectionMoveEventHandler MovingItem;
			protected virtual void OnMovingItem( CogCollectionMoveEventArgs e )
			{
				CogCollectionMoveEventHandler dlg = MovingItem;
				if ( dlg != null )
				{
					dlg( this, e );
				}
			}

			public event CogCollectionMoveEventHandler MovedItem;
			protected virtual void OnMovedItem( CogCollectionMoveEventArgs e )
			{
				CogCollectionMoveEventHandler dlg = MovedItem;
				if ( dlg != null )
				{
					dlg( this, e );
				}
			}

			/// <summary>
			/// Writes items from the given start index: with index 2 and three items, slots 2, 3
			/// and 4 are filled.
			/// </summary>
			void ICollection.CopyTo( Array array, int index )
			{
				for ( int i = 0; i < mListImpl.Count; ++i )
				{
					array.SetValue( mListImpl[i], index + i );
				}
			}

			int System.Collections.ICollection.Count
			{
				get
				{
					return Count;
				}
			}

			bool System.Collections.ICollection.IsSynchronized
			{
				get { return false; }
			}

			object System.Collections.ICollection.SyncRoot
			{
				get { return this; }
			}

			/// <summary>
			/// Called when the RunParams gate replaces this wrapper and from Dispose; after it, the
			/// list no longer follows the run parameters.
			/// </summary>
			public void UnhookChangedEvent()
			{
				mSubject.Changed -= mSubject_Changed;
			}

			void IDisposable.Dispose()
			{
				UnhookChangedEvent();
			}

			private readonly CogFixtureNPointToNPoint mSubject;
			private readonly DataGridView mGridView;
			private List<CogFixturePointsPair> mListImpl =
				new List<CogFixturePointsPair>();
		}


		#region Private Member Variables

		/// <summary>
		/// Every gate made by CreateGate, owned by this control until Dispose.
		/// </summary>
		private readonly List<ICogGate> mGates = new List<ICogGate>();

		/// <summary>
		/// Multicast delegate invoked from SubjectInUseChanged; btnGrabReference_UpdateEnabled is
		/// chained onto it.
		/// </summary>
		private CogChangedEventHandler mSubjectInUseChangedDelegate;

		private CogSelectorBinding mRawFixturedPointsSelectorBinding;
		private CogSelectorBinding mUnfixturedPointsSelectorBinding;

		/// <summary>
		/// Current list behind the grid, or null when there are no run parameters.
		/// </summary>
		private CogFixturePointsWrapper mFixturePointsWrapper;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblRMSError;
		private System.Windows.Forms.GroupBox grpTransform;
		private System.Windows.Forms.CheckBox chkCurrentUnfixturedPoints;
		private System.Windows.Forms.CheckBox chkCurrentUnfixturedAxes;
		private System.Windows.Forms.GroupBox grpInputGraphics;
		private System.Windows.Forms.CheckBox chkCurrentFixturedAxes;
		private System.Windows.Forms.CheckBox chkCurrentFixturedPoints;
		private System.Windows.Forms.CheckBox chkCurrentRawFixturedAxes;
		private System.Windows.Forms.GroupBox grpReference;
		private System.Windows.Forms.CheckBox chkLastRunDiagUnfixturedAxes;
		private System.Windows.Forms.CheckBox chkLastRunDiagFixturedAxes;
		private System.Windows.Forms.CheckBox chkLastRunDiagUnfixturedPoints;
		private System.Windows.Forms.CheckBox chkLastRunDiagRawFixturedAxes;
		private System.Windows.Forms.CheckBox chkLastRunDiagFixturedPoints;
		private System.Windows.Forms.GroupBox grpDiagnostics;
		private System.Windows.Forms.Label lblSpaceName;
		private System.Windows.Forms.ComboBox cboSpaceToOutput;
		private System.Windows.Forms.Label lblSpaceToOutput;
		private System.Windows.Forms.TextBox txtSpaceName;
		private System.Windows.Forms.CheckBox chkUseAdjustment;
		private System.Windows.Forms.GroupBox grpAdjustmentTransform;
		private System.Windows.Forms.Label lblPointPairs;
		private System.Windows.Forms.ComboBox cboDOFsToCompute;
		private System.Windows.Forms.Label lblDOFsToCompute;
		private System.Windows.Forms.RadioButton radGeometricFixturing;
		private System.Windows.Forms.RadioButton radReferenceFixturing;
		private System.Windows.Forms.GroupBox grpTrainFromReference;
		private CogFixturePointsGrid grdTrainPoints;
		private System.Windows.Forms.Button btnGrabReference;
		private System.Windows.Forms.TabPage tpgSettings1;
		private System.Windows.Forms.TabPage tpgGraphics;
		private System.Windows.Forms.TabPage tpgResult;
		private Cognex.VisionPro.CogTransform2DLinearEditV2 xfrmOriginTransform;
		private Cognex.VisionPro.CogTransform2DLinearEditV2 xfrmFixtureResult;
		private System.Windows.Forms.TextBox txtResultRMSError;
		private System.Windows.Forms.Panel pnlFixtureInfo;
		private Cognex.VisionPro.Internal.CogInfoBox infoFixtureInfo;
		private System.Windows.Forms.Label lblFixtureInfo;
		private System.Windows.Forms.GroupBox grpFixturedSpace;
		private System.Windows.Forms.ComboBox cboDuplicateHandling;
		private System.Windows.Forms.Label lblDuplicateHandling;

		#endregion

		/// <summary>
		/// Besides layout, this binds controls to subject properties through
		/// mPropertyProvider.SetPath, with paths relative to the tool; each graphics check box
		/// toggles one bit of CurrentRecordEnable or LastRunRecordDiagEnable, chosen by SetMask,
		/// and both fixturing radio buttons share the ReferenceImageEnabled path.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogFixtureNPointToNPointEditV2));
			this.tpgSettings1 = new System.Windows.Forms.TabPage();
			this.grpFixturedSpace = new System.Windows.Forms.GroupBox();
			this.cboDuplicateHandling = new System.Windows.Forms.ComboBox();
			this.lblDuplicateHandling = new System.Windows.Forms.Label();
			this.lblSpaceName = new System.Windows.Forms.Label();
			this.txtSpaceName = new System.Windows.Forms.TextBox();
			this.lblSpaceToOutput = new System.Windows.Forms.Label();
			this.cboSpaceToOutput = new System.Windows.Forms.ComboBox();
			this.grpAdjustmentTransform = new System.Windows.Forms.GroupBox();
			this.xfrmOriginTransform = new Cognex.VisionPro.CogTransform2DLinearEditV2();
			this.chkUseAdjustment = new System.Windows.Forms.CheckBox();
			this.tpgGraphics = new System.Windows.Forms.TabPage();
			this.grpInputGraphics = new System.Windows.Forms.GroupBox();
			this.chkCurrentUnfixturedPoints = new System.Windows.Forms.CheckBox();
			this.chkCurrentUnfixturedAxes = new System.Windows.Forms.CheckBox();
			this.grpReference = new System.Windows.Forms.GroupBox();
			this.chkCurrentFixturedAxes = new System.Windows.Forms.CheckBox();
			this.chkCurrentFixturedPoints = new System.Windows.Forms.CheckBox();
			this.chkCurrentRawFixturedAxes = new System.Windows.Forms.CheckBox();
			this.grpDiagnostics = new System.Windows.Forms.GroupBox();
			this.chkLastRunDiagUnfixturedAxes = new System.Windows.Forms.CheckBox();
			this.chkLastRunDiagFixturedAxes = new System.Windows.Forms.CheckBox();
			this.chkLastRunDiagUnfixturedPoints = new System.Windows.Forms.CheckBox();
			this.chkLastRunDiagRawFixturedAxes = new System.Windows.Forms.CheckBox();
			this.chkLastRunDiagFixturedPoints = new System.Windows.Forms.CheckBox();
			this.tpgResult = new System.Windows.Forms.TabPage();
			this.txtResultRMSError = new System.Windows.Forms.TextBox();
			this.lblRMSError = new System.Windows.Forms.Label();
			this.grpTransform = new System.Windows.Forms.GroupBox();
			this.xfrmFixtureResult = new Cognex.VisionPro.CogTransform2DLinearEditV2();
			this.btnGrabReference = new System.Windows.Forms.Button();
			this.grpTrainFromReference = new System.Windows.Forms.GroupBox();
			this.radGeometricFixturing = new System.Windows.Forms.RadioButton();
			this.radReferenceFixturing = new System.Windows.Forms.RadioButton();
			this.lblDOFsToCompute = new System.Windows.Forms.Label();
			this.cboDOFsToCompute = new System.Windows.Forms.ComboBox();
			this.lblPointPairs = new System.Windows.Forms.Label();
			this.grdTrainPoints = new CogFixturePointsGrid();
			this.pnlFixtureInfo = new System.Windows.Forms.Panel();
			this.infoFixtureInfo = new Cognex.VisionPro.Internal.CogInfoBox();
			this.lblFixtureInfo = new System.Windows.Forms.Label();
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
			this.tpgSettings1.SuspendLayout();
			this.grpFixturedSpace.SuspendLayout();
			this.grpAdjustmentTransform.SuspendLayout();
			this.tpgGraphics.SuspendLayout();
			this.grpInputGraphics.SuspendLayout();
			this.grpReference.SuspendLayout();
			this.grpDiagnostics.SuspendLayout();
			this.tpgResult.SuspendLayout();
			this.grpTransform.SuspendLayout();
			this.grpTrainFromReference.SuspendLayout();
			this.pnlFixtureInfo.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this ) ).BeginInit();
			this.SuspendLayout();
			// 
			// sbrStatus
			// 
			this.sbrStatus.Location = new System.Drawing.Point(0, 408);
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
			this.mCogRecordsDisplay.Size = new System.Drawing.Size(255, 380);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tpgSettings1);
			this.tabControl.Controls.Add(this.tpgGraphics);
			this.tabControl.Controls.Add(this.tpgResult);
			this.tabControl.Size = new System.Drawing.Size(489, 325);
			this.tabControl.Controls.SetChildIndex(this.tpgResult, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgSettings1, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
			// 
			// tpgSettings
			// 
			this.tpgSettings.Controls.Add(this.grdTrainPoints);
			this.tpgSettings.Controls.Add(this.lblPointPairs);
			this.tpgSettings.Controls.Add(this.lblDOFsToCompute);
			this.tpgSettings.Controls.Add(this.cboDOFsToCompute);
			this.tpgSettings.Controls.Add(this.grpTrainFromReference);
			this.tpgSettings.Controls.Add(this.btnGrabReference);
			this.tpgSettings.Size = new System.Drawing.Size(481, 299);
			this.tpgSettings.Text = "Points";
			// 
			// lblControlState
			// 
			this.lblControlState.Location = new System.Drawing.Point(14, 356);
			// 
			// mainSplitContainer.Panel1
			// 
			this.mainSplitContainer.Panel1.Controls.Add(this.pnlFixtureInfo);
			// 
			// mainSplitContainer
			// 
			this.mainSplitContainer.Size = new System.Drawing.Size(748, 380);
			// 
			// tpgSettings1
			// 
			this.tpgSettings1.Controls.Add(this.grpFixturedSpace);
			this.tpgSettings1.Controls.Add(this.lblSpaceToOutput);
			this.tpgSettings1.Controls.Add(this.cboSpaceToOutput);
			this.tpgSettings1.Controls.Add(this.grpAdjustmentTransform);
			this.tpgSettings1.Location = new System.Drawing.Point(4, 22);
			this.tpgSettings1.Name = "tpgSettings1";
			this.tpgSettings1.Size = new System.Drawing.Size(481, 325);
			this.tpgSettings1.TabIndex = 1;
			this.tpgSettings1.Text = "Settings";
			// 
			// grpFixturedSpace
			// 
			this.grpFixturedSpace.Controls.Add(this.cboDuplicateHandling);
			this.grpFixturedSpace.Controls.Add(this.lblDuplicateHandling);
			this.grpFixturedSpace.Controls.Add(this.lblSpaceName);
			this.grpFixturedSpace.Controls.Add(this.txtSpaceName);
			this.grpFixturedSpace.Location = new System.Drawing.Point(12, 17);
			this.grpFixturedSpace.Name = "grpFixturedSpace";
			this.grpFixturedSpace.Size = new System.Drawing.Size(235, 110);
			this.grpFixturedSpace.TabIndex = 2;
			this.grpFixturedSpace.TabStop = false;
			this.grpFixturedSpace.Text = "~Fixtured Space";
			// 
			// cboDuplicateHandling
			// 
			this.cboDuplicateHandling.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboDuplicateHandling, true);
			this.cboDuplicateHandling.FormattingEnabled = true;
			this.cboDuplicateHandling.Location = new System.Drawing.Point(12, 77);
			this.cboDuplicateHandling.Name = "cboDuplicateHandling";
			this.mPropertyProvider.SetPath(this.cboDuplicateHandling, "RunParams.FixturedSpaceNameDuplicateHandling");
			this.cboDuplicateHandling.Size = new System.Drawing.Size(195, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboDuplicateHandling, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
			this.cboDuplicateHandling.TabIndex = 2;
			// 
			// lblDuplicateHandling
			// 
			this.lblDuplicateHandling.Location = new System.Drawing.Point(6, 64);
			this.lblDuplicateHandling.Name = "lblDuplicateHandling";
			this.lblDuplicateHandling.Size = new System.Drawing.Size(175, 13);
			this.lblDuplicateHandling.TabIndex = 1;
			this.lblDuplicateHandling.Text = "~Duplicate Handling:";
			// 
			// lblSpaceName
			// 
			this.lblSpaceName.Location = new System.Drawing.Point(9, 20);
			this.lblSpaceName.Name = "lblSpaceName";
			this.lblSpaceName.Size = new System.Drawing.Size(169, 13);
			this.lblSpaceName.TabIndex = 0;
			this.lblSpaceName.Text = "~Name:";
			// 
			// txtSpaceName
			// 
			this.mElectricProvider.SetElectric(this.txtSpaceName, true);
			this.txtSpaceName.Location = new System.Drawing.Point(12, 36);
			this.txtSpaceName.Name = "txtSpaceName";
			this.mPropertyProvider.SetPath(this.txtSpaceName, "RunParams.FixturedSpaceName");
			this.txtSpaceName.Size = new System.Drawing.Size(195, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.txtSpaceName, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
			this.txtSpaceName.TabIndex = 0;
			// 
			// lblSpaceToOutput
			// 
			this.lblSpaceToOutput.Location = new System.Drawing.Point(271, 37);
			this.lblSpaceToOutput.Name = "lblSpaceToOutput";
			this.lblSpaceToOutput.Size = new System.Drawing.Size(175, 13);
			this.lblSpaceToOutput.TabIndex = 0;
			this.lblSpaceToOutput.Text = "~Space To Output:";
			// 
			// cboSpaceToOutput
			// 
			this.cboSpaceToOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboSpaceToOutput, true);
			this.cboSpaceToOutput.FormattingEnabled = true;
			this.cboSpaceToOutput.Location = new System.Drawing.Point(274, 52);
			this.cboSpaceToOutput.Name = "cboSpaceToOutput";
			this.mPropertyProvider.SetPath(this.cboSpaceToOutput, "RunParams.SpaceToOutput");
			this.cboSpaceToOutput.Size = new System.Drawing.Size(195, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboSpaceToOutput, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
			this.cboSpaceToOutput.TabIndex = 0;
			// 
			// grpAdjustmentTransform
			// 
			this.grpAdjustmentTransform.Controls.Add(this.xfrmOriginTransform);
			this.grpAdjustmentTransform.Controls.Add(this.chkUseAdjustment);
			this.grpAdjustmentTransform.Location = new System.Drawing.Point(13, 135);
			this.grpAdjustmentTransform.Name = "grpAdjustmentTransform";
			this.grpAdjustmentTransform.Size = new System.Drawing.Size(296, 153);
			this.grpAdjustmentTransform.TabIndex = 1;
			this.grpAdjustmentTransform.TabStop = false;
			this.grpAdjustmentTransform.Text = "      ";
			// 
			// xfrmOriginTransform
			// 
			this.xfrmOriginTransform.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xfrmOriginTransform.Location = new System.Drawing.Point(3, 16);
			this.xfrmOriginTransform.Name = "xfrmOriginTransform";
			this.xfrmOriginTransform.Padding = new System.Windows.Forms.Padding(3, 3, 30, 3);
			this.xfrmOriginTransform.Size = new System.Drawing.Size(290, 134);
			this.xfrmOriginTransform.TabIndex = 1;
			// 
			// chkUseAdjustment
			// 
			this.chkUseAdjustment.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkUseAdjustment, true);
			this.chkUseAdjustment.Location = new System.Drawing.Point(11, 0);
			this.chkUseAdjustment.Name = "chkUseAdjustment";
			this.mPropertyProvider.SetPath(this.chkUseAdjustment, "RunParams.RawFixturedFromFixturedTransformEnabled");
			this.chkUseAdjustment.Size = new System.Drawing.Size(146, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkUseAdjustment, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
			this.chkUseAdjustment.TabIndex = 0;
			this.chkUseAdjustment.Text = "~Enable Origin Transform";
			this.chkUseAdjustment.UseVisualStyleBackColor = true;
			// 
			// tpgGraphics
			// 
			this.tpgGraphics.Controls.Add(this.grpInputGraphics);
			this.tpgGraphics.Controls.Add(this.grpReference);
			this.tpgGraphics.Controls.Add(this.grpDiagnostics);
			this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
			this.tpgGraphics.Name = "tpgGraphics";
			this.tpgGraphics.Size = new System.Drawing.Size(481, 325);
			this.tpgGraphics.TabIndex = 1;
			this.tpgGraphics.Text = "Graphics";
			// 
			// grpInputGraphics
			// 
			this.grpInputGraphics.Controls.Add(this.chkCurrentUnfixturedPoints);
			this.grpInputGraphics.Controls.Add(this.chkCurrentUnfixturedAxes);
			this.grpInputGraphics.Location = new System.Drawing.Point(13, 91);
			this.grpInputGraphics.Name = "grpInputGraphics";
			this.grpInputGraphics.Size = new System.Drawing.Size(460, 56);
			this.grpInputGraphics.TabIndex = 0;
			this.grpInputGraphics.TabStop = false;
			this.grpInputGraphics.Text = "~Inputs";
			// 
			// chkCurrentUnfixturedPoints
			// 
			this.chkCurrentUnfixturedPoints.AutoSize = true;
			this.chkCurrentUnfixturedPoints.Location = new System.Drawing.Point(241, 25);
			this.mPropertyProvider.SetMask(this.chkCurrentUnfixturedPoints, ((long)(4)));
			this.mPropertyProvider.SetMaskEnabled(this.chkCurrentUnfixturedPoints, true);
			this.chkCurrentUnfixturedPoints.Name = "chkCurrentUnfixturedPoints";
			this.mPropertyProvider.SetPath(this.chkCurrentUnfixturedPoints, "CurrentRecordEnable");
			this.chkCurrentUnfixturedPoints.Size = new System.Drawing.Size(143, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkCurrentUnfixturedPoints, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
			this.chkCurrentUnfixturedPoints.TabIndex = 0;
			this.chkCurrentUnfixturedPoints.Text = "~Show Unfixtured Points";
			this.chkCurrentUnfixturedPoints.UseVisualStyleBackColor = true;
			// 
			// chkCurrentUnfixturedAxes
			// 
			this.chkCurrentUnfixturedAxes.AutoSize = true;
			this.chkCurrentUnfixturedAxes.Location = new System.Drawing.Point(13, 25);
			this.mPropertyProvider.SetMask(this.chkCurrentUnfixturedAxes, ((long)(2)));
			this.mPropertyProvider.SetMaskEnabled(this.chkCurrentUnfixturedAxes, true);
			this.chkCurrentUnfixturedAxes.Name = "chkCurrentUnfixturedAxes";
			this.mPropertyProvider.SetPath(this.chkCurrentUnfixturedAxes, "CurrentRecordEnable");
			this.chkCurrentUnfixturedAxes.Size = new System.Drawing.Size(137, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkCurrentUnfixturedAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
			this.chkCurrentUnfixturedAxes.TabIndex = 0;
			this.chkCurrentUnfixturedAxes.Text = "~Show Unfixtured Axes";
			this.chkCurrentUnfixturedAxes.UseVisualStyleBackColor = true;
			// 
			// grpReference
			// 
			this.grpReference.Controls.Add(this.chkCurrentFixturedAxes);
			this.grpReference.Controls.Add(this.chkCurrentFixturedPoints);
			this.grpReference.Controls.Add(this.chkCurrentRawFixturedAxes);
			this.grpReference.Location = new System.Drawing.Point(13, 15);
			this.grpReference.Name = "grpReference";
			this.grpReference.Size = new System.Drawing.Size(460, 70);
			this.grpReference.TabIndex = 1;
			this.grpReference.TabStop = false;
			this.grpReference.Text = "~Reference";
			// 
			// chkCurrentFixturedAxes
			// 
			this.chkCurrentFixturedAxes.AutoSize = true;
			this.chkCurrentFixturedAxes.Location = new System.Drawing.Point(13, 43);
			this.mPropertyProvider.SetMask(this.chkCurrentFixturedAxes, ((long)(128)));
			this.mPropertyProvider.SetMaskEnabled(this.chkCurrentFixturedAxes, true);
			this.chkCurrentFixturedAxes.Name = "chkCurrentFixturedAxes";
			this.mPropertyProvider.SetPath(this.chkCurrentFixturedAxes, "CurrentRecordEnable");
			this.chkCurrentFixturedAxes.Size = new System.Drawing.Size(126, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkCurrentFixturedAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
			this.chkCurrentFixturedAxes.TabIndex = 0;
			this.chkCurrentFixturedAxes.Text = "~Show Fixtured Axes";
			this.chkCurrentFixturedAxes.UseVisualStyleBackColor = true;
			// 
			// chkCurrentFixturedPoints
			// 
			this.chkCurrentFixturedPoints.AutoSize = true;
			this.chkCurrentFixturedPoints.Location = new System.Drawing.Point(241, 19);
			this.mPropertyProvider.SetMask(this.chkCurrentFixturedPoints, ((long)(64)));
			this.mPropertyProvider.SetMaskEnabled(this.chkCurrentFixturedPoints, true);
			this.chkCurrentFixturedPoints.Name = "chkCurrentFixturedPoints";
			this.mPropertyProvider.SetPath(this.chkCurrentFixturedPoints, "CurrentRecordEnable");
			this.chkCurrentFixturedPoints.Size = new System.Drawing.Size(157, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkCurrentFixturedPoints, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
			this.chkCurrentFixturedPoints.TabIndex = 0;
			this.chkCurrentFixturedPoints.Text = "~Show Raw Fixtured Points";
			this.chkCurrentFixturedPoints.UseVisualStyleBackColor = true;
			// 
			// chkCurrentRawFixturedAxes
			// 
			this.chkCurrentRawFixturedAxes.AutoSize = true;
			this.chkCurrentRawFixturedAxes.Location = new System.Drawing.Point(13, 20);
			this.mPropertyProvider.SetMask(this.chkCurrentRawFixturedAxes, ((long)(32)));
			this.mPropertyProvider.SetMaskEnabled(this.chkCurrentRawFixturedAxes, true);
			this.chkCurrentRawFixturedAxes.Name = "chkCurrentRawFixturedAxes";
			this.mPropertyProvider.SetPath(this.chkCurrentRawFixturedAxes, "CurrentRecordEnable");
			this.chkCurrentRawFixturedAxes.Size = new System.Drawing.Size(151, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkCurrentRawFixturedAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
			this.chkCurrentRawFixturedAxes.TabIndex = 0;
			this.chkCurrentRawFixturedAxes.Text = "~Show Raw Fixtured Axes";
			this.chkCurrentRawFixturedAxes.UseVisualStyleBackColor = true;
			// 
			// grpDiagnostics
			// 
			this.grpDiagnostics.Controls.Add(this.chkLastRunDiagUnfixturedAxes);
			this.grpDiagnostics.Controls.Add(this.chkLastRunDiagFixturedAxes);
			this.grpDiagnostics.Controls.Add(this.chkLastRunDiagUnfixturedPoints);
			this.grpDiagnostics.Controls.Add(this.chkLastRunDiagRawFixturedAxes);
			this.grpDiagnostics.Controls.Add(this.chkLastRunDiagFixturedPoints);
			this.grpDiagnostics.Location = new System.Drawing.Point(13, 153);
			this.grpDiagnostics.Name = "grpDiagnostics";
			this.grpDiagnostics.Size = new System.Drawing.Size(460, 97);
			this.grpDiagnostics.TabIndex = 2;
			this.grpDiagnostics.TabStop = false;
			this.grpDiagnostics.Text = "~Diagnostics (re-run the tool to see the effect)";
			// 
			// chkLastRunDiagUnfixturedAxes
			// 
			this.chkLastRunDiagUnfixturedAxes.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkLastRunDiagUnfixturedAxes, true);
			this.chkLastRunDiagUnfixturedAxes.Location = new System.Drawing.Point(13, 67);
			this.mPropertyProvider.SetMask(this.chkLastRunDiagUnfixturedAxes, ((long)(16)));
			this.mPropertyProvider.SetMaskEnabled(this.chkLastRunDiagUnfixturedAxes, true);
			this.chkLastRunDiagUnfixturedAxes.Name = "chkLastRunDiagUnfixturedAxes";
			this.mPropertyProvider.SetPath(this.chkLastRunDiagUnfixturedAxes, "LastRunRecordDiagEnable");
			this.chkLastRunDiagUnfixturedAxes.Size = new System.Drawing.Size(137, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunDiagUnfixturedAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
			this.chkLastRunDiagUnfixturedAxes.TabIndex = 0;
			this.chkLastRunDiagUnfixturedAxes.Text = "~Show Unfixtured Axes";
			this.chkLastRunDiagUnfixturedAxes.UseVisualStyleBackColor = true;
			// 
			// chkLastRunDiagFixturedAxes
			// 
			this.chkLastRunDiagFixturedAxes.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkLastRunDiagFixturedAxes, true);
			this.chkLastRunDiagFixturedAxes.Location = new System.Drawing.Point(13, 45);
			this.mPropertyProvider.SetMask(this.chkLastRunDiagFixturedAxes, ((long)(32)));
			this.mPropertyProvider.SetMaskEnabled(this.chkLastRunDiagFixturedAxes, true);
			this.chkLastRunDiagFixturedAxes.Name = "chkLastRunDiagFixturedAxes";
			this.mPropertyProvider.SetPath(this.chkLastRunDiagFixturedAxes, "LastRunRecordDiagEnable");
			this.chkLastRunDiagFixturedAxes.Size = new System.Drawing.Size(126, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunDiagFixturedAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
			this.chkLastRunDiagFixturedAxes.TabIndex = 0;
			this.chkLastRunDiagFixturedAxes.Text = "~Show Fixtured Axes";
			this.chkLastRunDiagFixturedAxes.UseVisualStyleBackColor = true;
			// 
			// chkLastRunDiagUnfixturedPoints
			// 
			this.chkLastRunDiagUnfixturedPoints.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkLastRunDiagUnfixturedPoints, true);
			this.chkLastRunDiagUnfixturedPoints.Location = new System.Drawing.Point(241, 44);
			this.mPropertyProvider.SetMask(this.chkLastRunDiagUnfixturedPoints, ((long)(256)));
			this.mPropertyProvider.SetMaskEnabled(this.chkLastRunDiagUnfixturedPoints, true);
			this.chkLastRunDiagUnfixturedPoints.Name = "chkLastRunDiagUnfixturedPoints";
			this.mPropertyProvider.SetPath(this.chkLastRunDiagUnfixturedPoints, "LastRunRecordDiagEnable");
			this.chkLastRunDiagUnfixturedPoints.Size = new System.Drawing.Size(143, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunDiagUnfixturedPoints, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
			this.chkLastRunDiagUnfixturedPoints.TabIndex = 0;
			this.chkLastRunDiagUnfixturedPoints.Text = "~Show Unfixtured Points";
			this.chkLastRunDiagUnfixturedPoints.UseVisualStyleBackColor = true;
			// 
			// chkLastRunDiagRawFixturedAxes
			// 
			this.chkLastRunDiagRawFixturedAxes.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkLastRunDiagRawFixturedAxes, true);
			this.chkLastRunDiagRawFixturedAxes.Location = new System.Drawing.Point(13, 22);
			this.mPropertyProvider.SetMask(this.chkLastRunDiagRawFixturedAxes, ((long)(1024)));
			this.mPropertyProvider.SetMaskEnabled(this.chkLastRunDiagRawFixturedAxes, true);
			this.chkLastRunDiagRawFixturedAxes.Name = "chkLastRunDiagRawFixturedAxes";
			this.mPropertyProvider.SetPath(this.chkLastRunDiagRawFixturedAxes, "LastRunRecordDiagEnable");
			this.chkLastRunDiagRawFixturedAxes.Size = new System.Drawing.Size(151, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunDiagRawFixturedAxes, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
			this.chkLastRunDiagRawFixturedAxes.TabIndex = 0;
			this.chkLastRunDiagRawFixturedAxes.Text = "~Show Raw Fixtured Axes";
			this.chkLastRunDiagRawFixturedAxes.UseVisualStyleBackColor = true;
			// 
			// chkLastRunDiagFixturedPoints
			// 
			this.chkLastRunDiagFixturedPoints.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkLastRunDiagFixturedPoints, true);
			this.chkLastRunDiagFixturedPoints.Location = new System.Drawing.Point(241, 21);
			this.mPropertyProvider.SetMask(this.chkLastRunDiagFixturedPoints, ((long)(512)));
			this.mPropertyProvider.SetMaskEnabled(this.chkLastRunDiagFixturedPoints, true);
			this.chkLastRunDiagFixturedPoints.Name = "chkLastRunDiagFixturedPoints";
			this.mPropertyProvider.SetPath(this.chkLastRunDiagFixturedPoints, "LastRunRecordDiagEnable");
			this.chkLastRunDiagFixturedPoints.Size = new System.Drawing.Size(157, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkLastRunDiagFixturedPoints, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
			this.chkLastRunDiagFixturedPoints.TabIndex = 0;
			this.chkLastRunDiagFixturedPoints.Text = "~Show Raw Fixtured Points";
			this.chkLastRunDiagFixturedPoints.UseVisualStyleBackColor = true;
			// 
			// tpgResult
			// 
			this.tpgResult.Controls.Add(this.txtResultRMSError);
			this.tpgResult.Controls.Add(this.lblRMSError);
			this.tpgResult.Controls.Add(this.grpTransform);
			this.tpgResult.Location = new System.Drawing.Point(4, 22);
			this.tpgResult.Name = "tpgResult";
			this.tpgResult.Size = new System.Drawing.Size(481, 325);
			this.tpgResult.TabIndex = 1;
			this.tpgResult.Text = "Result";
			// 
			// txtResultRMSError
			// 
			this.txtResultRMSError.BackColor = System.Drawing.SystemColors.Window;
			this.txtResultRMSError.Location = new System.Drawing.Point(138, 209);
			this.txtResultRMSError.Name = "txtResultRMSError";
			this.mPropertyProvider.SetPath(this.txtResultRMSError, "Result.RMSError");
			this.txtResultRMSError.ReadOnly = true;
			this.txtResultRMSError.Size = new System.Drawing.Size(103, 20);
			this.txtResultRMSError.TabIndex = 3;
			this.txtResultRMSError.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lblRMSError
			// 
			this.lblRMSError.AutoSize = true;
			this.lblRMSError.Location = new System.Drawing.Point(29, 212);
			this.lblRMSError.Name = "lblRMSError";
			this.lblRMSError.Size = new System.Drawing.Size(66, 13);
			this.lblRMSError.TabIndex = 0;
			this.lblRMSError.Text = "~RMS Error:";
			// 
			// grpTransform
			// 
			this.grpTransform.Controls.Add(this.xfrmFixtureResult);
			this.grpTransform.Location = new System.Drawing.Point(13, 18);
			this.grpTransform.Name = "grpTransform";
			this.grpTransform.Size = new System.Drawing.Size(275, 175);
			this.grpTransform.TabIndex = 1;
			this.grpTransform.TabStop = false;
			this.grpTransform.Text = "~Unfixtured From Fixtured Transform";
			// 
			// xfrmFixtureResult
			// 
			this.xfrmFixtureResult.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xfrmFixtureResult.Location = new System.Drawing.Point(3, 16);
			this.xfrmFixtureResult.Name = "xfrmFixtureResult";
			this.xfrmFixtureResult.Padding = new System.Windows.Forms.Padding(10, 10, 10, 3);
			this.xfrmFixtureResult.ReadOnly = true;
			this.xfrmFixtureResult.Size = new System.Drawing.Size(269, 156);
			this.xfrmFixtureResult.TabIndex = 2;
			// 
			// btnGrabReference
			// 
			this.btnGrabReference.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.btnGrabReference.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnGrabReference.Location = new System.Drawing.Point(13, 240);
			this.btnGrabReference.Margin = new System.Windows.Forms.Padding(2);
			this.btnGrabReference.Name = "btnGrabReference";
			this.btnGrabReference.Size = new System.Drawing.Size(406, 22);
			this.btnGrabReference.TabIndex = 0;
			this.btnGrabReference.Text = "~Grab reference image && points";
			this.btnGrabReference.UseCompatibleTextRendering = true;
			this.btnGrabReference.UseVisualStyleBackColor = false;
			// 
			// grpTrainFromReference
			// 
			this.grpTrainFromReference.Controls.Add(this.radGeometricFixturing);
			this.grpTrainFromReference.Controls.Add(this.radReferenceFixturing);
			this.grpTrainFromReference.Location = new System.Drawing.Point(13, 16);
			this.grpTrainFromReference.Name = "grpTrainFromReference";
			this.grpTrainFromReference.Size = new System.Drawing.Size(461, 48);
			this.grpTrainFromReference.TabIndex = 1;
			this.grpTrainFromReference.TabStop = false;
			this.grpTrainFromReference.Text = "~Fixturing Method";
			// 
			// radGeometricFixturing
			// 
			this.radGeometricFixturing.AutoSize = true;
			this.mPropertyProvider.SetBoolMode(this.radGeometricFixturing, true);
			this.radGeometricFixturing.Location = new System.Drawing.Point(255, 20);
			this.radGeometricFixturing.Name = "radGeometricFixturing";
			this.mPropertyProvider.SetPath(this.radGeometricFixturing, "ReferenceImageEnabled");
			this.radGeometricFixturing.Size = new System.Drawing.Size(122, 17);
			this.radGeometricFixturing.TabIndex = 0;
			this.radGeometricFixturing.Text = "~Geometric Fixturing";
			this.radGeometricFixturing.UseVisualStyleBackColor = true;
			// 
			// radReferenceFixturing
			// 
			this.radReferenceFixturing.AutoSize = true;
			this.mPropertyProvider.SetBoolMode(this.radReferenceFixturing, true);
			this.radReferenceFixturing.Location = new System.Drawing.Point(26, 22);
			this.radReferenceFixturing.Name = "radReferenceFixturing";
			this.mPropertyProvider.SetPath(this.radReferenceFixturing, "ReferenceImageEnabled");
			this.radReferenceFixturing.Size = new System.Drawing.Size(124, 17);
			this.radReferenceFixturing.TabIndex = 0;
			this.radReferenceFixturing.Text = "~Reference Fixturing";
			this.radReferenceFixturing.UseVisualStyleBackColor = true;
			// 
			// lblDOFsToCompute
			// 
			this.lblDOFsToCompute.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.lblDOFsToCompute.Location = new System.Drawing.Point(10, 198);
			this.lblDOFsToCompute.Name = "lblDOFsToCompute";
			this.lblDOFsToCompute.Size = new System.Drawing.Size(309, 13);
			this.lblDOFsToCompute.TabIndex = 0;
			this.lblDOFsToCompute.Text = "~Degrees Of Freedom To Compute:";
			// 
			// cboDOFsToCompute
			// 
			this.cboDOFsToCompute.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
			this.cboDOFsToCompute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboDOFsToCompute, true);
			this.cboDOFsToCompute.FormattingEnabled = true;
			this.cboDOFsToCompute.Location = new System.Drawing.Point(13, 214);
			this.cboDOFsToCompute.Name = "cboDOFsToCompute";
			this.mPropertyProvider.SetPath(this.cboDOFsToCompute, "RunParams.DOFsToCompute");
			this.cboDOFsToCompute.Size = new System.Drawing.Size(406, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboDOFsToCompute, Cognex.VisionPro.CogSubjectInUseModeConstants.Ignore);
			this.cboDOFsToCompute.TabIndex = 0;
			// 
			// lblPointPairs
			// 
			this.lblPointPairs.AutoSize = true;
			this.lblPointPairs.Location = new System.Drawing.Point(13, 69);
			this.lblPointPairs.Name = "lblPointPairs";
			this.lblPointPairs.Size = new System.Drawing.Size(67, 13);
			this.lblPointPairs.TabIndex = 0;
			this.lblPointPairs.Text = "~Point Pairs:";
			// 
			// grdTrainPoints
			// 
			this.grdTrainPoints.AdditionMenu = null;
			this.grdTrainPoints.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
						| System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.grdTrainPoints.ForceDisableAdd = false;
			this.grdTrainPoints.ForceDisableDown = false;
			this.grdTrainPoints.ForceDisableRemove = false;
			this.grdTrainPoints.ForceDisableToolStrip = false;
			this.grdTrainPoints.ForceDisableUp = false;
			this.grdTrainPoints.ItemWrapper = null;
			this.grdTrainPoints.Location = new System.Drawing.Point(13, 85);
			this.grdTrainPoints.Name = "grdTrainPoints";
			this.grdTrainPoints.ShowElectricIndicators = true;
			this.grdTrainPoints.SingleThreadedMode = false;
			this.grdTrainPoints.Size = new System.Drawing.Size(461, 96);
			this.grdTrainPoints.TabIndex = 4;
			this.grdTrainPoints.ToolStripVisible = true;
			// 
			// pnlFixtureInfo
			// 
			this.pnlFixtureInfo.Controls.Add(this.infoFixtureInfo);
			this.pnlFixtureInfo.Controls.Add(this.lblFixtureInfo);
			this.pnlFixtureInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlFixtureInfo.Location = new System.Drawing.Point(0, 325);
			this.pnlFixtureInfo.Name = "pnlFixtureInfo";
			this.pnlFixtureInfo.Size = new System.Drawing.Size(489, 55);
			this.pnlFixtureInfo.TabIndex = 4;
			this.pnlFixtureInfo.TabStop = true;
			// 
			// infoFixtureInfo
			// 
			this.infoFixtureInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.infoFixtureInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoFixtureInfo.Location = new System.Drawing.Point(0, 13);
			this.infoFixtureInfo.Name = "infoFixtureInfo";
			this.infoFixtureInfo.Size = new System.Drawing.Size(489, 21);
			this.infoFixtureInfo.TabIndex = 6;
			// 
			// lblFixtureInfo
			// 
			this.lblFixtureInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblFixtureInfo.Location = new System.Drawing.Point(0, 0);
			this.lblFixtureInfo.Name = "lblFixtureInfo";
			this.lblFixtureInfo.Size = new System.Drawing.Size(489, 13);
			this.lblFixtureInfo.TabIndex = 5;
			this.lblFixtureInfo.Text = "~Fixture Info:";
			// 
			// CogFixtureNPointToNPointEditV2
			// 
			this.Name = "CogFixtureNPointToNPointEditV2";
			this.Size = new System.Drawing.Size(748, 425);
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
			this.tpgSettings1.ResumeLayout( false );
			this.grpFixturedSpace.ResumeLayout( false );
			this.grpFixturedSpace.PerformLayout();
			this.grpAdjustmentTransform.ResumeLayout( false );
			this.grpAdjustmentTransform.PerformLayout();
			this.tpgGraphics.ResumeLayout( false );
			this.grpInputGraphics.ResumeLayout( false );
			this.grpInputGraphics.PerformLayout();
			this.grpReference.ResumeLayout( false );
			this.grpReference.PerformLayout();
			this.grpDiagnostics.ResumeLayout( false );
			this.grpDiagnostics.PerformLayout();
			this.tpgResult.ResumeLayout( false );
			this.tpgResult.PerformLayout();
			this.grpTransform.ResumeLayout( false );
			this.grpTrainFromReference.ResumeLayout( false );
			this.grpTrainFromReference.PerformLayout();
			this.pnlFixtureInfo.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this ) ).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();

		}
	}
}
