/*
 * Provides an editor control for a 3D range-image plane estimator tool. It binds the tool's run
 * parameters and result to controls on the Settings, Fitting, Graphics and Result tabs through the
 * base class's property provider, and keeps a points grid in step with the estimator's point list.
 * The constructor builds the controls, creates gates that watch chosen property paths and wires
 * the grid's toolbar handlers. After that, InitializeFromSubject and SubjectValuesChanged refresh
 * the tabs whenever the subject or its state flags change. The nested CogPointsWrapper turns the
 * estimator's point-count and coordinate events into collection and property-change events that
 * the grid binds to. Grid row selection and display graphic selection are mirrored both ways by
 * ID.
 */
#pragma warning disable 1591

using System;
using Cognex.VisionPro;
using VisionProImplementation = Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro3D
{

	/// <summary>
	///A control that provides an operator interface for the Cog3DRangeImagePlaneEstimatorTool.
	/// </summary>
	[System.ComponentModel.ToolboxItem(true), System.Drawing.ToolboxBitmap(typeof(Cog3DRangeImagePlaneEstimatorEditV2), "Bitmaps.Cog3DRangeImagePlaneEstimatorEditV2.bmp")]
	public class Cog3DRangeImagePlaneEstimatorEditV2 : Cognex.VisionPro.CogToolEditControlBaseV2
	{
		// State flags raised by the tool
		private const long SfToolRunParams = 256;
		/// <summary>
		/// This flag and the run-params flag above are masks ANDed with
		/// CogChangedEventArgs.StateFlags in SubjectValuesChanged; a nonzero result chooses which
		/// tabs get refreshed.
		/// </summary>
		private const long SfToolResult = 2048;

		// State flags raised by the run params
		private const long SfEstimatorNumPoints = 512;
		/// <summary>
		/// These masks belong to the estimator's own Changed events, not the tool's.
		/// CogPointsWrapper tests the count flag to grow or rebuild its list, and
		/// CogPoint.ReadFromSubject tests the X and Y flags before it compares cached coordinates.
		/// </summary>
		private const long SfEstimatorPointX = 1024;
		/// <summary>
		/// This has the same numeric value as SfToolResult, but the two never meet: this one is
		/// only tested on events from the estimator's Changed event, and SfToolResult only on tool
		/// events in SubjectValuesChanged.
		/// </summary>
		private const long SfEstimatorPointY = 2048;

		#region Member Variables

		/// <summary>
		/// A single converter instance is handed to the property provider for each read-only result
		/// text box, so bound doubles display with six significant digits.
		/// </summary>
		private readonly VisionProImplementation.Internal.ICogControlValueConverter mDoubleToStringFormatter = new DoubleToStringFormatter();

		/// <summary>
		/// Holds the run-params object whose Changed event this control is subscribed to.
		/// UpdateCachedRunParams compares it with the tool's current RunParams and moves the
		/// subscription when the tool gets a new one.
		/// </summary>
		private Cog3DRangeImagePlaneEstimator mRunParams;
		/// <summary>
		/// Pairs the display's point graphics with the grid rows by ID; it is created once in
		/// InitializeGridPoints.
		/// </summary>
		private VisionProImplementation.CogSelectorBinding mPointsSelectorBinding;
		/// <summary>
		/// Holds the list adapter the grid is currently bound to. Each time the RunParams gate
		/// fires, it is replaced and the old one is unhooked from its estimator.
		/// </summary>
		private CogPointsWrapper mPointsWrapper;
		/// <summary>
		/// Holds every gate made through CreateGate. InitializeFromSubject hands each one the new
		/// subject, and Dispose disposes each one.
		/// </summary>
		private readonly System.Collections.Generic.List<VisionProImplementation.Internal.ICogGate> mGates = new System.Collections.Generic.List<VisionProImplementation.Internal.ICogGate>();

		/// <summary>
		/// Multicast hook invoked at the end of InitializeFromSubject. InitializeRegion adds the
		/// handler that gives the region editor the new subject.
		/// </summary>
		private CogChangedEventHandler mInitializeFromSubjectDelegate;

		#endregion Member Variables

		#region Construction and Destruction

		/// <summary>
		/// Construct a Cog3DRangeImagePlaneEstimatorEditV2 instance.
		/// </summary>
		public Cog3DRangeImagePlaneEstimatorEditV2()
			: base(true)
		{
			// InitializeComponent must run first, because every Initialize call below reads
			// designer-created controls such as gridPoints and the combo boxes.
			InitializeComponent();

            // Removes the floating-results button inherited from the base editor's toolbar, so
            // this editor does not offer it.
            tbrButtons.Buttons.Remove(tbbFloatingResults);
			// Several of these setups call CreateGate, which builds gates against whatever Subject
			// is at construction time. InitializeFromSubject later hands each gate the real tool.
			InitializeGridPoints();
			InitializeRegion();
			// The combo-box setups store a Hashtable in each box's Tag that maps enum values to
			// localized display text.
			InitializeCboZLookUpMethod();
			InitializeCboPlaneDirection();
			InitializeCboRegionMode();
			InitializeNumTimeout();
			InitializeRansacCtls();
			InitializeLblControlState();

			// Links each degree/radian button to the numeric box that shows tilt or rotation.
			cogDegRadTilt.NumericControl = numTilt;
			cogDegRadRotation.NumericControl = numRotation;
			// Tilt and rotation are written only from code, from the result plane. The boxes are
			// therefore read-only, while their unit buttons stay enabled.
			numTilt.ReadOnly = true;
			cogDegRadTilt.Enabled = true;
			cogDegRadRotation.Enabled = true;
			numRotation.ReadOnly = true;

			// These result boxes are also bound by path in InitializeComponent. The converter
			// formats their bound double values the same way as the g6 text that SetupResultTab
			// writes directly.
			mPropertyProvider.SetControlValueConverter(txtResidualsRMS, mDoubleToStringFormatter);
			mPropertyProvider.SetControlValueConverter(txtNormalX, mDoubleToStringFormatter);
			mPropertyProvider.SetControlValueConverter(txtNormalY, mDoubleToStringFormatter);
			mPropertyProvider.SetControlValueConverter(txtNormalZ, mDoubleToStringFormatter);
			mPropertyProvider.SetControlValueConverter(txtOffset, mDoubleToStringFormatter);
			// Clicking a point marker in the display selects the matching grid row through
			// recordsDisplayShapeClick.
			ShapeClick += new CogShapeEventHandler(this.recordsDisplayShapeClick);

			// Runs last, once all controls and combo tags exist. It replaces the designer
			// placeholder texts, which begin with a tilde.
			LocalizeStrings();
		}

		#endregion Construction and Destruction

		#region Public Interface

		/// <summary>
		/// The subject of the control.
		/// </summary>
		[
		System.ComponentModel.Browsable(false),
		System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)
		]
		public Cog3DRangeImagePlaneEstimatorTool Subject
		{
			// Typed view of the base-class subject. A subject of another type makes this cast
			// throw.
			get { return (Cog3DRangeImagePlaneEstimatorTool)GetSubject(); }
			set { SetSubject(value); }
		}
		#endregion Public Interface

		#region Protected Overrides to CogEditControl
		/// <summary>
		/// ShowElectricIndicators property has changed.  Either by the user, or the programmer.
		/// </summary>
		protected override void ShowElectricIndicatorsChanged()
		{
			base.ShowElectricIndicatorsChanged();
			// After the base has reacted, the flag is copied to the points grid, which does not
			// pick it up on its own. The copy is skipped while the subject is in use.
			AssertSafe();

			// SubjectInUse check guards settings to Subject below happening from another thread
			if (SubjectInUse)
				return;

			gridPoints.ShowElectricIndicators = ShowElectricIndicators;
		}

		/// <summary>
		/// Subject has changed.  Initialize the view.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();

			// The cached run params are resubscribed before the tabs are set up, because
			// mRunParams_Changed redraws the same tabs whenever the estimator changes.
			UpdateCachedRunParams();

			SetupSettingsTab();
			SetupResultTab();
			SetupGraphicsTab();

			// The gates were built in the constructor against the subject of that moment. Each one
			// now gets the new tool, so it follows the same property path on it.
			foreach (VisionProImplementation.Internal.ICogGate gate in mGates)
			{
				gate.Subject = Subject;
			}

			// This is null when no handler was added. The -1 passed as state flags has every bit
			// set, so any handler that tests a specific flag sees it set.
			if (mInitializeFromSubjectDelegate != null)
			{
				mInitializeFromSubjectDelegate(this, new CogChangedEventArgs(-1));
			}
		}

		/// <summary>
		/// SubjectInUse property has changed.  Either by the user, or the programmer.
		/// </summary>
		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
			// Disables the grid, its toolbar and the point graphics while the subject is in use,
			// and enables them again when it is released.
			GridEnablement(!SubjectInUse);
		}

		/// <summary>
		/// Subject has changed, update the view.
		/// </summary>
		protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);

			// The tool may now hold a different estimator, so the Changed subscription is moved
			// before the settings and graphics tabs are redrawn.
			if ((e.StateFlags & SfToolRunParams) != 0)
			{
				UpdateCachedRunParams();
				SetupSettingsTab();
				SetupGraphicsTab();
			}

			// SetupResultTab already sets tilt and rotation when a plane exists. This branch sets
			// them again through the Result property, and zeroes both boxes when there is no
			// result or no plane.
			if ((e.StateFlags & SfToolResult) != 0)
			{
				SetupResultTab();
				if (Result != null && Result.Plane != null)
				{
					numTilt.Value = Result.Plane.GetTilt();
					numRotation.Value = Result.Plane.GetRotation();
				}
				else
				{
					numTilt.Value = 0;
					numRotation.Value = 0;
				}
			}
		}

		/// <summary>
		/// Show Tool Tips property changed
		/// </summary>
		protected override void ShowToolTipsChanged()
		{
			// The points grid keeps its own tool-tip setting, so it is copied before the base
			// handles the rest of the editor.
			gridPoints.ShowToolTips = ShowToolTips;
			base.ShowToolTipsChanged();
		}

		/// <summary>
		/// Button was clicked on the Tool Bar
		/// </summary>
		/// <param name="sender">
		/// Sender of the command
		/// </param>
		/// <param name="e">
		/// Command event arguement
		/// </param>
		protected override void tbrButtons_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			base.tbrButtons_ButtonClick(sender, e);
		}

		protected override void OnHelpClick()
		{
			// Opens this editor's help topic from the compiled help file, using a localized title.
			base.ShowBrowsigatorHelp("Cog3DPlaneEstimatiorEditV2",
				CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys), "RkBrowsigator3DPlaneEstimatorEditV2"),
				"ControlReference.chm", "Cognex.PlaneEstimator.html");
		}
		#endregion Protected Overrides to CogEditControl


		#region private Member Functions

		// Cached RunParams has changed.  Update the view.
		private void mRunParams_Changed(object sender, CogChangedEventArgs e)
		{
			// Estimator events can arrive on a thread other than the UI thread. Invoke re-enters
			// this handler on the UI thread with the same arguments, and the return keeps the
			// off-thread call from touching any controls.
			if (InvokeRequired)
			{
				Invoke(new CogChangedEventHandler(mRunParams_Changed), new object[] { sender, e });
				return;
			}

			// The rest of the handler runs inside the base class's safe-flag scope, which ends
			// when the using block disposes it.
			using (mSafeFlag.StartUsing())
			{
				// Reselects the row that matches the estimator's SelectedIndex, but only when it
				// is a valid row. For example, with 3 rows a SelectedIndex of 3 or -1 leaves the
				// selection as it is, while 2 selects the last row.
				System.Windows.Forms.DataGridView grid = gridPoints.DataGridView;
				if (grid.RowCount > 0)
				{
					if (RunParams.SelectedIndex != -1)
					{
						if (grid.RowCount > RunParams.SelectedIndex)
						{
							grid.Rows[RunParams.SelectedIndex].Selected = true;
						}
					}
				}
				SetupSettingsTab();
				SetupGraphicsTab();
			}
		}

		private void ControlStateChanged_Changed(object sender, CogChangedEventArgs e)
		{
			// Runs whenever the RunParams gate fires. It shows a localized message when no tool or
			// no run params is attached, and clears the label otherwise.
			AssertSafe();

			if (Subject == null)
			{
				lblControlState.Text = LocalizeString("RkNoToolAttached");
			}
			else if (RunParams == null)
			{
				lblControlState.Text = LocalizeString("RkNoRunParams");
			}
			else if (RunParams != null)
			{
				lblControlState.Text = "";
			}
		}

		// Intialize the controls on the Results Tab
		private void SetupResultTab()
		{
			// Every box is cleared and both angles zeroed first, so a missing result or missing
			// plane leaves blanks rather than values from an earlier run.
			txtResidualsRMS.Clear();
			txtNumInliers.Clear();
			txtNormalX.Clear();
			txtNormalY.Clear();
			txtNormalZ.Clear();
			txtOffset.Clear();
			numTilt.Value = 0;
			numRotation.Value = 0;

			if (Subject != null && Subject.Result != null)
			{
				// The g6 format gives six significant digits. For example, 0.000123456789 displays
				// as 0.000123457 and 1234567.8 as 1.23457E+06.
				txtResidualsRMS.Text = Subject.Result.ResidualsRMS.ToString("g6");
				txtNumInliers.Text = Subject.Result.NumberOfPointsUsedInEstimation.ToString();
				if (Subject.Result.Plane != null)
				{
					txtNormalX.Text = Subject.Result.Plane.Normal.X.ToString("g6");
					txtNormalY.Text = Subject.Result.Plane.Normal.Y.ToString("g6");
					txtNormalZ.Text = Subject.Result.Plane.Normal.Z.ToString("g6");
					txtOffset.Text = Subject.Result.Plane.Offset.ToString("g6");
					// Reads the plane again through the Result property; both that and
					// Subject.Result return the tool's current result.
					numTilt.Value = Result.Plane.GetTilt();
					numRotation.Value = Result.Plane.GetRotation();
				}
			}
		}

		// Intialize the controls on the Graphics Tab
		private void SetupGraphicsTab()
		{
			// A Points fit disables the mask and region check boxes and enables the points boxes;
			// an Area fit does the reverse. Both the current-record group and the diagnostic group
			// follow this. Any other fit method leaves the force-disabled states unchanged.
			if (Subject != null && Subject.RunParams != null)
			{
				if (Subject.RunParams.FitMethod == Cog3DRangeImagePlaneEstimatorFitMethodConstants.Points)
				{
					mPropertyProvider.SetForceDisabled(chkShowInputImageMask, true);
					mPropertyProvider.SetForceDisabled(chkShowInputRegion, true);
					mPropertyProvider.SetForceDisabled(chkShowInputPoints, false);

					mPropertyProvider.SetForceDisabled(chkShowDiagInputImageMask, true);
					mPropertyProvider.SetForceDisabled(chkShowDiagInputRegion, true);
					mPropertyProvider.SetForceDisabled(chkShowDiagInputPoints, false);
				}
				else if (Subject.RunParams.FitMethod == Cog3DRangeImagePlaneEstimatorFitMethodConstants.Area)
				{
					mPropertyProvider.SetForceDisabled(chkShowInputImageMask, false);
					mPropertyProvider.SetForceDisabled(chkShowInputRegion, false);
					mPropertyProvider.SetForceDisabled(chkShowInputPoints, true);

					mPropertyProvider.SetForceDisabled(chkShowDiagInputImageMask, false);
					mPropertyProvider.SetForceDisabled(chkShowDiagInputRegion, false);
					mPropertyProvider.SetForceDisabled(chkShowDiagInputPoints, true);
				}

			}
		}
		private void SetupSettingsTab()
		{
			// Enables only the group that matches the fit method. Switching to Area clears the
			// grid selection before the points group is disabled.
			if (Subject != null && Subject.RunParams != null)
			{
				if (Subject.RunParams.FitMethod == Cog3DRangeImagePlaneEstimatorFitMethodConstants.Area)
				{
					gridPoints.DataGridView.ClearSelection();
					grpArea.Enabled = true;
					grpPoints.Enabled = false;
				}
				else if (Subject.RunParams.FitMethod == Cog3DRangeImagePlaneEstimatorFitMethodConstants.Points)
				{
					grpArea.Enabled = false;
					grpPoints.Enabled = true;
				}

				// Sets combo index 0, 1 or 2 for Closest, NeighborhoodMedian or Neighborhood.
				// Closest force-disables the neighborhood size boxes, and the two neighborhood
				// methods enable them.
				if (Subject.RunParams.ZLookupMethod == Cog3DRangeImagePlaneEstimatorZLookupMethodConstants.Closest)
				{
					cboZLookupMethod.SelectedIndex = 0;
					mPropertyProvider.SetForceDisabled(numNeighborhoodSizeX, true);
					mPropertyProvider.SetForceDisabled(numNeighborhoodSizeY, true);
				}
				else if (Subject.RunParams.ZLookupMethod == Cog3DRangeImagePlaneEstimatorZLookupMethodConstants.NeighborhoodMedian || Subject.RunParams.ZLookupMethod == Cog3DRangeImagePlaneEstimatorZLookupMethodConstants.Neighborhood)
				{
					if (Subject.RunParams.ZLookupMethod == Cog3DRangeImagePlaneEstimatorZLookupMethodConstants.NeighborhoodMedian)
					{
						cboZLookupMethod.SelectedIndex = 1;
					}
					else
					{
						cboZLookupMethod.SelectedIndex = 2;
					}
					mPropertyProvider.SetForceDisabled(numNeighborhoodSizeX, false);
					mPropertyProvider.SetForceDisabled(numNeighborhoodSizeY, false);
				}
			}
		}

		// Used to set the shape selection state for a ICogRecord
		private void SetGraphicSelection(ICogRecord graphicRecord, int iD)
		{
			// Marks as selected only the composite shape whose ID equals iD, and deselects every
			// other composite; graphics that are not composites are skipped. For example, iD 2
			// with shapes 0 to 3 leaves only shape 2 selected. A null record, or content that is
			// not a graphic collection, does nothing.
			if (graphicRecord == null)
				return;

			CogGraphicCollection graphics = graphicRecord.Content as CogGraphicCollection;
			if (graphics == null)
				return;

			for (int i = 0, iC = graphics.Count; i < iC; i++)
			{
				CogCompositeShape shape = graphics[i] as CogCompositeShape;
				if (shape != null)
				{
					shape.Selected = (shape.ID == iD);
				}
			}
		}

		// Used to fetch a subrecord
		private ICogRecord FetchRecord(string sKey, ICogRecords aRecords)
		{
			// Any exception from the indexer, such as a missing key, becomes a null result.
			// Callers can then walk the record tree with null checks alone.
			ICogRecord aRecord = null;
			try
			{
				aRecord = aRecords[sKey];
			}
			catch (System.Exception)
			{
				aRecord = null;
			}
			return aRecord;
		}

		// Set the enable state of the points grid and its graphics.
		private void GridEnablement(bool enable)
		{
			gridPoints.Enabled = enable;
			// The toolbar follows the inverse of enable, so its add, remove and move buttons stop
			// along with the grid.
			gridPoints.ForceDisableToolStrip = !enable;

			// Walks from the current record to the InputImage subrecord and then to the
			// "Points{0}" subrecord, and sets the Interactive flag on every composite shape there.
			// If any level is missing, the walk ends silently.
			ICogRecord aRecord = CurrentRecord;
			if (aRecord != null)
			{
				ICogRecords aSubRecords = aRecord.SubRecords;
				if (aSubRecords != null)
				{
					ICogRecord parentRecord = FetchRecord("InputImage", aSubRecords);
					if (parentRecord != null)
					{
						ICogRecords aRecords = parentRecord.SubRecords;
						if (aRecords != null)
						{
							ICogRecord graphicsRecord = FetchRecord("Points{0}", aRecords);
							if (graphicsRecord == null)
								return;

							CogGraphicCollection graphics = graphicsRecord.Content as CogGraphicCollection;
							if (graphics == null)
								return;

							for (int i = 0, iC = graphics.Count; i < iC; i++)
							{
								CogCompositeShape shape = graphics[i] as CogCompositeShape;
								if (shape != null)
								{
									shape.Interactive = enable;
								}
							}
						}
					}
				}
			}
		}

		void recordsDisplayShapeClick(object sender, CogShapeEventArgs e)
		{
			// A click that is not on a composite shape clears the grid selection. Only a selected
			// composite holding exactly one point marker moves the grid: its ID is used as the row
			// index, which the SelectedIndex setter clamps to the row range.
			System.Windows.Forms.DataGridView grid = gridPoints.DataGridView;
			CogCompositeShape shape = e.Shape as CogCompositeShape;

			if (shape == null)
			{
				grid.ClearSelection();
				return;
			}
			if (!shape.Selected)
				return;
			if (shape.Shapes.Count != 1)
				return;
			if (shape.Shapes[0].GetType() != typeof(CogPointMarker))
				return;

			int iD = shape.ID;
			SelectedIndex = iD;
		}
		#region Localization Work

		// Utility function, to retrieve the localized string associated with key.
		private static string LocalizeString(string key)
		{
			// Looks up the key in the 3D controls resource table.
			return (CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Controls.Resources.Cog3DResourceKeys), key));
		}

		// Convenience function for setting up Tool Tips.
		private void SetToolTip(System.Windows.Forms.Control ctl, string rkey)
		{
			mToolTips.SetToolTip(ctl, LocalizeString(rkey));
		}

		// Establish all text strings.  Called once, in constructor.
		void LocalizeStrings()
		{
			// Tab captions come first, followed by the labels of each tab in layout order.
			tpgSettings.Text = LocalizeString("RkSettings");
			tpgFitting.Text = LocalizeString("RkFitting");
			tpgGraphics.Text = LocalizeString("RkGraphics");
			tpgResult.Text = LocalizeString("RkResult");

			lblResidualsRMS.Text = LocalizeString("RkResidualsRMS");
			lblNumInliers.Text = LocalizeString("RkNumInliers");

			grp3DPlane.Text = LocalizeString("Rk3DPlane");
			grpNormal.Text = LocalizeString("RkNormal");
			lblNormalX.Text = LocalizeString("RkNormalX");
			lblNormalY.Text = LocalizeString("RkNormalY");
			lblNormalZ.Text = LocalizeString("RkNormalZ");
			lblOffset.Text = LocalizeString("RkOffset");

			lblTilt.Text = LocalizeString("RkTilt");
			lblRotation.Text = LocalizeString("RkRotation");

			lblZLookupMethod.Text = LocalizeString("RkZLookupMethod");

			grpFitMethod.Text = LocalizeString("RkFitMethod");
			grpNeighborhoodSize.Text = LocalizeString("RkNeighborhoodSize");
			lblNeighborhoodSizeX.Text = LocalizeString("RkNeighborhoodSizeX");
			lblNeighborhoodSizeY.Text = LocalizeString("RkNeighborhoodSizeY");
			lblPlaneDirection.Text = LocalizeString("RkPlaneDirection");
			radArea.Text = LocalizeString("RkArea");
			radPoints.Text = LocalizeString("RkPoints");

			grpPoints.Text = LocalizeString("RkGridPoints");
			grpArea.Text = LocalizeString("RkArea");
			// Each label gets the same tool-tip key as the control beside it, so hovering over
			// either one shows the same text.
			SetToolTip(grpPoints, "RkPointsToolTip");


			lblRobustFitTechnique.Text = LocalizeString("RkRobustFitTechnique");
			lblDistanceThreshold.Text = LocalizeString("RkDistanceThreshold");
			lblAssurance.Text = LocalizeString("RkAssurance");
			lblWorstCaseProportionOutliers.Text = LocalizeString("RkWorstCaseProportionOutliers");

			chkTimeoutEnabled.Text = LocalizeString("RkTimeoutEnabled");
			lblTimeoutMilliseconds.Text = LocalizeString("RkTimeoutMilliseconds");


			lblRegionMode.Text = LocalizeString("RkRegionMode");

			grpInputGraphics.Text = LocalizeString("RkInputs");
			chkShowInputRegion.Text = LocalizeString("RkShowInputRegion");
			chkShowInputImageMask.Text = LocalizeString("RkShowInputImageMask");
			chkShowInputPoints.Text = LocalizeString("RkShowInputPoints");

			grpDiagnosticGraphics.Text = LocalizeString("RkDiagnostics");
			chkShowDiagInputRegion.Text = LocalizeString("RkShowDiagInputRegion");
			chkShowDiagInputPoints.Text = LocalizeString("RkShowDiagInputPoints");
			chkShowDiagInputImageMask.Text = LocalizeString("RkShowDiagInputImageMask");
			lblShowInputImage.Text = LocalizeString("RkShowInputImage");
			radShowImageNone.Text = LocalizeString("RkShowImageNone");
			radShowImageWithCopy.Text = LocalizeString("RkShowImageWithCopy");
			radShowImageWithoutCopy.Text = LocalizeString("RkShowImageWithoutCopy");


			// Labels and their controls share tool-tip keys throughout this block.
			SetToolTip(cboZLookupMethod, "RkZLookupMethodToolTip");
			SetToolTip(lblZLookupMethod, "RkZLookupMethodToolTip");
			SetToolTip(grpFitMethod, "RkFitMethodToolTip");
			SetToolTip(radArea, "RkFitMethodToolTip");
			SetToolTip(radPoints, "RkFitMethodToolTip");
			SetToolTip(numNeighborhoodSizeX, "RkNeighborhoodSizeToolTip");
			SetToolTip(lblNeighborhoodSizeX, "RkNeighborhoodSizeToolTip");
			SetToolTip(numNeighborhoodSizeY, "RkNeighborhoodSizeToolTip");
			SetToolTip(lblNeighborhoodSizeY, "RkNeighborhoodSizeToolTip");
			SetToolTip(cboRegionMode, "RkRegionModeToolTip");
			SetToolTip(lblRegionMode, "RkRegionModeToolTip");
			SetToolTip(lblPlaneDirection, "RkPlaneDirectionTip");
			SetToolTip(cboPlaneDirection, "RkPlaneDirectionTip");

			SetToolTip(grpInputGraphics, "RkGraphicsInputsTip");
			SetToolTip(grpDiagnosticGraphics, "RkGraphicsDiagsTip");
			SetToolTip(chkShowInputImageMask, "RkShowInputImageMaskTip");
			SetToolTip(chkShowInputRegion, "RkShowRegionTip");
			SetToolTip(chkShowInputPoints, "RkShowPointsTip");
			SetToolTip(chkShowDiagInputImageMask, "RkDiagShowInputImageMaskTip");
			SetToolTip(chkShowDiagInputRegion, "RkDiagShowRegionTip");
			SetToolTip(chkShowDiagInputPoints, "RkDiagShowPointsTip");
			SetToolTip(lblShowInputImage, "RkDiagShowInputImageTip");
			SetToolTip(radShowImageNone, "RkDiagNoneTip");
			SetToolTip(radShowImageWithCopy, "RkDiagWithCopyTip");
			SetToolTip(radShowImageWithoutCopy, "RkDiagWithoutCopyTip");

			SetToolTip(grp3DPlane, "Rk3DPlaneTip");
			SetToolTip(grpNormal, "RkNormalToolTip");
			SetToolTip(lblNormalX, "RkNormalToolTip");
			SetToolTip(lblNormalY, "RkNormalToolTip");
			SetToolTip(lblNormalZ, "RkNormalToolTip");
			SetToolTip(lblTilt, "RkTiltToolTip");
			SetToolTip(lblRotation, "RkRotationToolTip");
			SetToolTip(lblOffset, "RkOffsetToolTip");
			SetToolTip(lblNumInliers, "RkNumInliersToolTip");
			SetToolTip(lblResidualsRMS, "RkResidualsRMSToolTip");

			SetToolTip(lblRobustFitTechnique, "RkRobustFitTechniqueTip");
			SetToolTip(cboRobustFitTechnique, "RkRobustFitTechniqueTip");
			SetToolTip(lblDistanceThreshold, "RkDistanceThresholdTip");
			SetToolTip(numDistanceThreshold, "RkDistanceThresholdTip");
			SetToolTip(lblAssurance, "RkAssuranceTip");
			SetToolTip(numAssurance, "RkAssuranceTip");
			SetToolTip(lblWorstCaseProportionOutliers, "RkWorstCaseProportionOutliersTip");
			SetToolTip(numWorstCaseProportionOutliers, "RkWorstCaseProportionOutliersTip");

			SetToolTip(numTimeout, "RkTimeoutTip");
			SetToolTip(chkTimeoutEnabled, "RkTimeoutTip");
		}
		#endregion Localization Work

		#region Gate Setup

		private void InitializeLblControlState()
		{
			// The state label is refreshed each time the RunParams gate fires.
			CreateGate("RunParams").Changed += new CogChangedEventHandler(ControlStateChanged_Changed);
		}

		private void InitializeRegion()
		{
			// Registers the region editor with the base. Its subject is set by the initialize hook
			// below, and its image follows the InputImage gate.
			RegisterComponent(ctrlToolRegionShape);

			// This handler runs at the end of each InitializeFromSubject, after the gates have
			// been handed the new subject.
			mInitializeFromSubjectDelegate +=
				(sender, e) =>
				{
					AssertSafe();
					ctrlToolRegionShape.SetSubjectAndInitialize(Subject);
				};

			AssertSubjectNotInUseBecauseInConstructor();
			// Whenever the tool's InputImage changes, the region editor receives the new image.
			CreateGate("InputImage").Changed +=
				(sender, e) =>
				{
					AssertSafe();
					ctrlToolRegionShape.Image = InputImage;
				};
		}

		private void InitializeCboZLookUpMethod()
		{
			AssertSubjectNotInUseBecauseInConstructor();

			// Maps each enum value to its localized display text; the table is stored in the
			// combo's Tag.
			System.Collections.Hashtable zLookupMethods = new System.Collections.Hashtable();
			zLookupMethods.Add(Cog3DRangeImagePlaneEstimatorZLookupMethodConstants.Closest, LocalizeString("RkSinglePixel"));
			zLookupMethods.Add(Cog3DRangeImagePlaneEstimatorZLookupMethodConstants.NeighborhoodMedian, LocalizeString("RkNeighborhoodMedian"));
			zLookupMethods.Add(Cog3DRangeImagePlaneEstimatorZLookupMethodConstants.Neighborhood, LocalizeString("RkNeighborhood"));
			cboZLookupMethod.Tag = zLookupMethods;
		}

		private void InitializeCboPlaneDirection()
		{
			System.Collections.Hashtable planeDirections = new System.Collections.Hashtable();
			planeDirections.Add(Cog3DRangeImagePlaneEstimatorPlaneDirectionConstants.PositivePixelSpaceZ, LocalizeString("RkPositivePixelSpaceZ"));
			planeDirections.Add(Cog3DRangeImagePlaneEstimatorPlaneDirectionConstants.NegativePixelSpaceZ, LocalizeString("RkNegativePixelSpaceZ"));
			cboPlaneDirection.Tag = planeDirections;
		}

		private void InitializeNumTimeout()
		{
			// numTimeout is force-disabled unless run params exist and TimeoutEnabled is true.
			// With no run params attached, it stays disabled.
			CreateGate("RunParams.TimeoutEnabled").Changed +=
				(sender, e) =>
				{
					AssertSafe();
					bool forceDisable = true;
					if (RunParams != null && RunParams.TimeoutEnabled == true)
					{
						forceDisable = false;
					}
					mPropertyProvider.SetForceDisabled(numTimeout, forceDisable);
				};
		}

		private void InitializeRansacCtls()
		{
			// The three RANSAC tuning boxes are enabled only when the technique is AdaptiveRANSAC.
			// Any other technique, or missing run params or fit parameters, force-disables all
			// three.
			CreateGate("RunParams.RobustFitParameters.RobustFitTechnique").Changed +=
				(sender, e) =>
				{
					AssertSafe();
					bool forceDisable = true;
					if ((this.RunParams != null) && (RunParams.RobustFitParameters != null) && (RunParams.RobustFitParameters.RobustFitTechnique == Cog3DRobustFitTechniqueConstants.AdaptiveRANSAC))
					{
						forceDisable = false;
					}
					mPropertyProvider.SetForceDisabled(numDistanceThreshold, forceDisable);
					mPropertyProvider.SetForceDisabled(numAssurance, forceDisable);
					mPropertyProvider.SetForceDisabled(numWorstCaseProportionOutliers, forceDisable);
				};
		}

		/// <summary>
		/// Builds a gate for the given property path against the current Subject and records it in
		/// mGates, so that InitializeFromSubject can hand it a new subject and Dispose can release
		/// it. Callers pass a single dotted path string.
		/// </summary>
		private VisionProImplementation.Internal.ICogGate CreateGate(params string[] path)
		{
			AssertSafe();
			var gate = new VisionProImplementation.Internal.CogGate(this, Subject, path);
			mGates.Add(gate);
			return gate;
		}

		#endregion Gate Control

		private void InitializeCboRegionMode()
		{
			// Maps each region mode to its localized display text, in the same form as the other
			// combo tags.
			System.Collections.Hashtable regionModes = new System.Collections.Hashtable();
			regionModes.Add(CogRegionModeConstants.PixelAlignedBoundingBox, LocalizeString("RkPixelAlignedBoundingBox"));
			regionModes.Add(CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask, LocalizeString("RkPixelAlignedBoundingBoxAdjustMask"));
			cboRegionMode.Tag = regionModes;
		}


		/// <summary>
		/// Moves the Changed subscription from the old run params to the new ones. It returns early
		/// when nothing changed, so repeated calls never subscribe twice. Removing the handler
		/// through a new delegate instance works because delegates to the same method and target
		/// compare equal.
		/// </summary>
		private void UpdateCachedRunParams()
		{
			AssertSafe();

			if (RunParams == mRunParams)
				return;

			if (mRunParams != null)
			{
				mRunParams.Changed -= new CogChangedEventHandler(mRunParams_Changed);
			}

			// A null Subject leaves mRunParams null, with no subscription.
			mRunParams = Subject != null ? Subject.RunParams : null;

			if (mRunParams != null)
			{
				mRunParams.Changed += new CogChangedEventHandler(mRunParams_Changed);
			}
		}


		private void AssertSubjectNotInUseBecauseInConstructor()
		{
		}
		#endregion private Member Functions
		#region Properties

		private int SelectedIndex
		{
			get
			{
				// Returns the first selected row's index, or -1 when none is selected. MultiSelect
				// is off, so at most one row can be selected.
				System.Windows.Forms.DataGridView grid = gridPoints.DataGridView;
				if (grid.SelectedRows.Count > 0)
				{
					return grid.SelectedRows[0].Index;
				}
				return -1;
			}
			set
			{
				// Clamps the value to the valid row range: 7 with 5 rows becomes 4, and -2 becomes
				// 0. It then moves the selection and sets the current cell to column 1, the X
				// column. With no rows, or with the target row already selected, it does nothing.
				System.Windows.Forms.DataGridView grid = gridPoints.DataGridView;
				if (grid.Rows.Count < 1)
					return;

				int currentIndex = grid.SelectedRows.Count > 0 ? grid.SelectedRows[0].Index : -1;
				if (value >= grid.Rows.Count)
					value = grid.Rows.Count - 1;
				if (value < 0)
					value = 0;
				if (value == currentIndex)
					return;

				if (currentIndex >= 0)
				{
					grid.Rows[currentIndex].Selected = false;
				}
				grid.Rows[value].Selected = true;
				grid.CurrentCell = grid.Rows[value].Cells[1];
			}
		}

		#region RunParams

		// Utility function
		private Cog3DRangeImagePlaneEstimator RunParams
		{
			// Reads through Subject on every call, unlike mRunParams, which holds the object this
			// control is subscribed to.
			get { AssertSafe(); return Subject == null ? null : Subject.RunParams; }
		}

		// Utility function
		private ICogImage InputImage
		{
			get { AssertSafe(); return Subject == null ? null : Subject.InputImage; }
		}

		private CogImage8Grey InputImageMask
		{
			// This and the two offset getters return null or 0 when no run params are attached.
			get { return RunParams == null ? null : RunParams.InputImageMask; }
		}

		private int InputImageMaskOffsetX
		{
			get { return RunParams == null ? 0 : RunParams.InputImageMaskOffsetX; }
		}

		private int InputImageMaskOffsetY
		{
			get { return RunParams == null ? 0 : RunParams.InputImageMaskOffsetY; }
		}
		#endregion RunParams
		#region Result
		private Cog3DRangeImagePlaneEstimatorResult Result
		{
			// Returns null when there is no subject or the tool has not produced a result.
			get { AssertSafe(); return Subject == null ? null : Subject.Result; }
		}
		#endregion Result

		#endregion Properties

		#region Grid Points Data Binding

		/// <summary>
		/// Each instance is the grid's row item for one point index in the estimator, and reads and
		/// writes coordinates through the estimator on every access. The cached X and Y let
		/// ReadFromSubject raise events only when a coordinate actually moved.
		/// </summary>
		private class CogPoint : VisionProImplementation.CogChangedEventBase, System.ComponentModel.INotifyPropertyChanged
		{
			/// <summary>
			/// The class's own Changed flag bits are 1 for X and 2 for Y; SfNextSf is the next free
			/// bit, 4.
			/// </summary>
			private const long Sf0 = 1;
			public const long SfPointX = Sf0;
			public const long SfPointY = Sf0 << 1;
			protected const long SfNextSf = Sf0 << 2;

			private readonly Cog3DRangeImagePlaneEstimator mSubject;
			/// <summary>
			/// The index is fixed at construction. The wrapper rebuilds all items from index 0
			/// whenever the count shrinks, so item indexes stay in step with the estimator's.
			/// </summary>
			private int mIndex = -1;
			private double _cachedPointX;
			private double _cachedPointY;

			public CogPoint(Cog3DRangeImagePlaneEstimator subject, int index)
			{
				mSubject = subject;
				mIndex = index;

				// Caches the current coordinates, so the first ReadFromSubject reports only real
				// changes.
				_cachedPointX = this.PointX;
				_cachedPointY = this.PointY;
			}

			internal Cog3DRangeImagePlaneEstimator Subject
			{
				get { return mSubject; }
			}

			protected virtual void OnPropertyChanged(string propertyName)
			{
				if (PropertyChanged != null)
				{
					PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
				}
			}

			internal void ReadFromSubject(long stateFlags)
			{
				// Both checks run inside a CogChangedEventSuspender on this object. For example,
				// flags with only X set, and X moved from 10 to 12, update the X cache and raise
				// PropertyChanged for PointX and SfPointX, without comparing Y.
				using (new VisionProImplementation.CogChangedEventSuspender(this))
				{
					if (((stateFlags & SfEstimatorPointX) != 0) && (PointX != _cachedPointX))
					{
						_cachedPointX = this.PointX;
						OnPropertyChanged("PointX");
						OnChanged(SfPointX);
					}
					if (((stateFlags & SfEstimatorPointY) != 0) && (PointY != _cachedPointY))
					{
						_cachedPointY = this.PointY;
						OnPropertyChanged("PointY");
						OnChanged(SfPointY);
					}
				}
			}
			public double PointX
			{
				// No local copy is kept: each get or set goes straight to the estimator at mIndex.
				get { return Subject.GetPointX(mIndex); }
				set { Subject.SetPointX(mIndex, value); }
			}
			public double PointY
			{
				get { return Subject.GetPointY(mIndex); }
				set { Subject.SetPointY(mIndex, value); }
			}

			public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		}

		// Used to wrap the tool in such a way that the grid edit control can bind to it
		private class CogPointsWrapper :
			System.Collections.Generic.IList<CogPoint>,
			System.Collections.ICollection,
			Cognex.VisionPro.ICogCollectionEvents,
			System.IDisposable
		{
			private readonly Cog3DRangeImagePlaneEstimator mSubject;
			private readonly System.Windows.Forms.DataGridView mGridView;
			private System.Collections.Generic.List<CogPoint> mListImpl = new System.Collections.Generic.List<CogPoint>();

			/// <summary>
			/// Creates one CogPoint for each current point and then subscribes to the estimator, so
			/// later count and coordinate changes reach this list. UnhookChangedEvent or Dispose
			/// must remove that subscription when the wrapper is replaced.
			/// </summary>
			public CogPointsWrapper(Cog3DRangeImagePlaneEstimator subject, System.Windows.Forms.DataGridView gridView)
			{
				mSubject = subject;
				mGridView = gridView;

				try
				{
					for (int i = 0; i < mSubject.NumPoints; i++)
					{
						mListImpl.Add(new CogPoint(mSubject, i));
					}
				}
				catch (System.Exception ex)
				{
					throw ex;
				}

				mSubject.Changed += new CogChangedEventHandler(mSubject_Changed);
			}

			private void mSubject_Changed(object sender, CogChangedEventArgs e)
			{
				// On a count change, a shrink clears and rebuilds the whole list, because each
				// item is tied to a fixed index; a growth only appends items for the new indexes.
				// For example, going from 5 points to 3 rebuilds items 0 to 2, and going from 3 to
				// 5 appends items 3 and 4.
				if (((e.StateFlags & SfEstimatorNumPoints) != 0) && (mListImpl.Count != mSubject.NumPoints))
				{
					if (mListImpl.Count > mSubject.NumPoints)
					{
						// Remembers the selected row before the clear and restores it afterwards,
						// clamped to the last row and scrolled into view if hidden. For example,
						// with row 4 selected when the count drops to 3, row 2 is reselected.
						int initialIndex = mGridView.SelectedRows.Count > 0 ? mGridView.SelectedRows[0].Index : -1;
						this.OnClearing();
						mListImpl.Clear();
						this.OnCleared();

						for (int i = 0; i < mSubject.NumPoints; i++)
						{
							CogPoint point = new CogPoint(mSubject, i);
							CogCollectionInsertEventArgs pe = new CogCollectionInsertEventArgs(i, point);
							this.OnInsertingItem(pe);
							mListImpl.Add(point);
							this.OnInsertedItem(pe);
						}

						System.Windows.Forms.DataGridViewRowCollection rows = mGridView.Rows;
						if (initialIndex >= 0 && rows.Count > 0)
						{
							initialIndex = (initialIndex < rows.Count) ? (initialIndex) : (rows.Count - 1);
							System.Windows.Forms.DataGridViewRow row = rows[initialIndex];
							row.Selected = true;
							if (!row.Displayed) mGridView.FirstDisplayedScrollingRowIndex = row.Index;
						}

						// Returning here skips the coordinate pass, because the new items read the
						// current coordinates in their constructors.
						return;
					}

					for (int i = mListImpl.Count; i < mSubject.NumPoints; i++)
					{
						CogPoint newSub = new CogPoint(mSubject, i);
						CogCollectionInsertEventArgs pe = new CogCollectionInsertEventArgs(i, newSub);
						this.OnInsertingItem(pe);
						mListImpl.Add(newSub);
						this.OnInsertedItem(pe);
					}
				}

				// Passes the flags to every item. Each item compares against its own cache, so
				// only points that moved raise events.
				if ((e.StateFlags & (SfEstimatorPointY | SfEstimatorPointX)) != 0)
				{
					for (int i = 0; i < mListImpl.Count; i++)
					{
						mListImpl[i].ReadFromSubject(e.StateFlags);
					}
				}
			}
			public void AddNewItem(double x, double y)
			{
				// Adds the point to the estimator rather than to the list; the list grows when the
				// estimator's count event reaches mSubject_Changed.
				mSubject.AddPoint(x, y);
			}
			public int IndexOf(CogPoint item)
			{
				return mListImpl.IndexOf(item);
			}
			public void Insert(int index, CogPoint item)
			{
				// Insert, indexed set, Add, Clear and Remove by item all throw. Points change only
				// through the estimator, by index.
				throw new System.NotSupportedException();
			}
			public void RemoveAt(int index)
			{
				// Deletes the point from the estimator; the list shrinks when the resulting count
				// event triggers a rebuild.
				mSubject.DeletePoint(index);
			}
			public CogPoint this[int index]
			{
				get
				{
					return mListImpl[index];
				}
				set
				{
					throw new System.NotSupportedException();
				}
			}
			public void Add(CogPoint item)
			{
				throw new System.NotSupportedException();
			}
			public void Clear()
			{
				throw new System.NotSupportedException();
			}
			public bool Contains(CogPoint item)
			{
				return mListImpl.Contains(item);
			}
			public void CopyTo(CogPoint[] array, int arrayIndex)
			{
				mListImpl.CopyTo(array, arrayIndex);
			}
			public int Count
			{
				get
				{
					return mListImpl.Count;
				}
			}
			public bool IsReadOnly
			{
				get
				{
					// Reports List<T>'s own value, which is false.
					return ((System.Collections.Generic.ICollection<CogPoint>)mListImpl).IsReadOnly;
				}
			}
			public bool Remove(CogPoint item)
			{
				throw new System.NotSupportedException();
			}

			public System.Collections.Generic.IEnumerator<CogPoint> GetEnumerator()
			{
				return mListImpl.GetEnumerator();
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return ((System.Collections.IEnumerable)mListImpl).GetEnumerator();
			}

			/// <summary>
			/// Clearing and Cleared bracket the full rebuild in mSubject_Changed.
			/// </summary>
			public event EventHandler Clearing;
			protected virtual void OnClearing()
			{
				if (Clearing != null)
				{
					Clearing(this, EventArgs.Empty);
				}
			}

			public event EventHandler Cleared;
			protected virtual void OnCleared()
			{
				if (Cleared != null)
				{
					Cleared(this, EventArgs.Empty);
				}
			}

			/// <summary>
			/// InsertingItem and InsertedItem bracket each append, and carry the new index and
			/// item.
			/// </summary>
			public event CogCollectionInsertEventHandler InsertingItem;
			protected virtual void OnInsertingItem(CogCollectionInsertEventArgs e)
			{
				if (InsertingItem != null)
				{
					InsertingItem(this, e);
				}
			}

			public event CogCollectionInsertEventHandler InsertedItem;
			protected virtual void OnInsertedItem(CogCollectionInsertEventArgs e)
			{
				if (InsertedItem != null)
				{
					InsertedItem(this, e);
				}
			}

			public event CogCollectionRemoveEventHandler RemovingItem;
			protected virtual void OnRemovingItem(CogCollectionRemoveEventArgs e)
			{
				if (RemovingItem != null)
				{
					RemovingItem(this, e);
				}
			}

			public event CogCollectionRemoveEventHandler RemovedItem;
			protected virtual void OnRemovedItem(CogCollectionRemoveEventArgs e)
			{
				if (RemovedItem != null)
				{
					RemovedItem(this, e);
				}
			}

			public event CogCollectionReplaceEventHandler ReplacingItem;
			protected virtual void OnReplacingItem(CogCollectionReplaceEventArgs e)
			{
				if (ReplacingItem != null)
				{
					ReplacingItem(this, e);
				}
			}

			public event CogCollectionReplaceEventHandler ReplacedItem;
			protected virtual void OnReplacedItem(CogCollectionReplaceEventArgs e)
			{
				if (ReplacedItem != null)
				{
					ReplacedItem(this, e);
				}
			}

			public event CogCollectionMoveEventHandler MovingItem;
			protected virtual void OnMovingItem(CogCollectionMoveEventArgs e)
			{
				if (MovingItem != null)
				{
					MovingItem(this, e);
				}
			}

			public event CogCollectionMoveEventHandler MovedItem;
			protected virtual void OnMovedItem(CogCollectionMoveEventArgs e)
			{
				if (MovedItem != null)
				{
					MovedItem(this, e);
				}
			}

			void System.Collections.ICollection.CopyTo(System.Array array, int index)
			{
				// Copies one element at a time with SetValue, so the target array must accept
				// CogPoint items and have room from index onward.
				for (int i = 0; i < mListImpl.Count; ++i)
					array.SetValue(mListImpl[i], index + i);
			}

			int System.Collections.ICollection.Count
			{
				get { return this.Count; }
			}

			bool System.Collections.ICollection.IsSynchronized
			{
				get { return false; }
			}

			object System.Collections.ICollection.SyncRoot
			{
				// The wrapper itself serves as the sync object; IsSynchronized reports false.
				get { return this; }
			}

			public void UnhookChangedEvent()
			{
				// Called from the RunParams gate before the wrapper is replaced, and from Dispose.
				// Without it, an old wrapper would keep receiving the estimator's events.
				mSubject.Changed -= new CogChangedEventHandler(mSubject_Changed);
			}

			#region IDisposable Members

			void System.IDisposable.Dispose()
			{
				UnhookChangedEvent();
			}

			#endregion
		}

		// Edit grid that sizes its columns once, when the first rows arrive.
		private class CogPointsGrid : VisionProImplementation.CogEditGrid
		{
			/// <summary>
			/// Set once the first non-empty batch of rows has been sized; later RowsAdded events
			/// then return at once.
			/// </summary>
			private bool mColumnsInitiallySized;

			public CogPointsGrid()
			{
				DataGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(CogGridView_RowsAdded);
			}

			private void CogGridView_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
			{
				VisionProImplementation.CogGridView gridView = (VisionProImplementation.CogGridView)sender;
				if (mColumnsInitiallySized)
					return;

				// Auto-sizes all columns, then gives every column after the first the widest width
				// found. For example, widths 20, 64 and 71 become 20, 71 and 71. If the grid has
				// no rows or is not yet created, the flag stays false and the next RowsAdded tries
				// again.
				gridView.AutoResizeColumns();
				if (gridView.RowCount > 0 && gridView.Created)
				{
					int widest = -1;
					foreach (System.Windows.Forms.DataGridViewColumn column in gridView.Columns)
					{
						if (column.Width > widest)
							widest = column.Width;
					}
					for (int i = 1; i < gridView.Columns.Count; i++)
					{
						gridView.Columns[i].Width = widest;
					}
					mColumnsInitiallySized = true;
				}
			}
		}

		#endregion Grid Points Data Binding

		#region Helper Classes

		/// <summary>
		/// Turns a raw numeric value into six significant digits: 3.14159265 shows as "3.14159".
		/// ConvertBack passes the text through unchanged.
		/// </summary>
		private class DoubleToStringFormatter : VisionProImplementation.Internal.ICogControlValueConverter
		{
			public object Convert(object rawValue)
			{
				return System.Convert.ToDouble(rawValue).ToString("g6");
			}

			public object ConvertBack(object cookedValue)
			{
				return cookedValue;
			}
		}

		#endregion Helper Classes

		private void InitializeGridPoints()
		{
			// The add, remove, up and down handlers do their own work on the estimator and cancel
			// the event, so the grid's built-in toolbar action does not also run.
			gridPoints.ToolStripItemAddClicked += new EventHandler<System.ComponentModel.CancelEventArgs>(GridPoints_ToolStripItemAddClicked);
			gridPoints.ToolStripItemRemoveClicked += new EventHandler<System.ComponentModel.CancelEventArgs>(GridPoints_ToolStripItemRemoveClicked);
			gridPoints.ToolStripItemUpClicked += new EventHandler<System.ComponentModel.CancelEventArgs>(GridPoints_ToolStripItemUpClicked);
			gridPoints.ToolStripItemDownClicked += new EventHandler<System.ComponentModel.CancelEventArgs>(GridPoints_ToolStripItemDownClicked);

			// Configure GridPoints

			gridPoints.DataGridView.SelectionChanged += new EventHandler(DataGridView_SelectionChanged);

			gridPoints.MoveDownButtonVisible = true;
			gridPoints.MoveUpButtonVisible = true;

			// Starts with indicators off; ShowElectricIndicatorsChanged later copies the editor's
			// setting.
			gridPoints.ShowElectricIndicators = false;
			gridPoints.EnableDelegateQueuing = false;

			// Column 0 shows the row number. RefreshNColumn fills it instead of a binding, so it
			// is read-only, unsortable and frozen at the left.
			System.Windows.Forms.DataGridViewColumn col0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			col0.HeaderText = LocalizeString("RkN");
			col0.ToolTipText = LocalizeString("RkNTip");
			col0.ReadOnly = true;
			col0.Width = 20;
			col0.ValueType = typeof(int);
			col0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			col0.CellTemplate.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			col0.CellTemplate.Style.BackColor = System.Drawing.SystemColors.Control;
			col0.CellTemplate.Style.SelectionBackColor = System.Drawing.SystemColors.Control;
			col0.CellTemplate.Style.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			col0.Frozen = true;

			// The X and Y columns bind by path to CogPoint.PointX and PointY. Sorting is off, so a
			// row index always equals its point index, which every selection and toolbar handler
			// relies on.
			VisionProImplementation.CogGridViewCogNumericUpDownColumn[] cols =
				{ new VisionProImplementation.CogGridViewCogNumericUpDownColumn(), new VisionProImplementation.CogGridViewCogNumericUpDownColumn() };
			cols[0].HeaderText = LocalizeString("RkPointX");
			cols[0].ToolTipText = LocalizeString("RkPointXTip");
			cols[0].Path = "PointX";
			cols[0].Width = 80;
			cols[1].HeaderText = LocalizeString("RkPointY");
			cols[1].ToolTipText = LocalizeString("RkPointYTip");
			cols[1].Path = "PointY";
			cols[1].Width = 80;

			foreach (VisionProImplementation.CogGridViewCogNumericUpDownColumn col in cols)
			{
				col.ValueType = typeof(double);
				col.SubjectInUseMode = CogSubjectInUseModeConstants.Enabled;
				col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
				col.HeaderCell.Style.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
				col.HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
				col.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			}

			System.Windows.Forms.DataGridView gridView = gridPoints.DataGridView;
			gridView.RowHeadersVisible = false;
			// A single full-row selection is what SelectedIndex, the toolbar handlers and the
			// graphic mirroring assume when they read SelectedRows[0].
			gridView.MultiSelect = false;
			gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			gridView.ShowCellToolTips = false;
			gridView.RowTemplate.Height = 18;
			gridView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;

			// Column order is N, then X, then Y; the SelectedIndex setter depends on X being at
			// column 1.
			gridView.Columns.Add(col0);
			gridView.Columns.Add(cols[0]);
			gridView.Columns.Add(cols[1]);

			CreateGate("RunParams").Changed +=
				(sender, e) =>
				{
					AssertSafe();
					// The old wrapper is unhooked before a new one is built for the current run
					// params. With no run params, the grid is bound to null.
					if (mPointsWrapper != null)
						mPointsWrapper.UnhookChangedEvent();
					mPointsWrapper = (RunParams != null) ? (new CogPointsWrapper(this.RunParams, gridView)) : null;
					gridPoints.SetSubjectAndInitialize(mPointsWrapper);
				};
			// Any add or remove renumbers the N column.
			gridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(GridView_RowsAdded);
			gridView.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(GridView_RowsRemoved);

			// Matches point graphics at Current.InputImage.Points with grid rows by ID.
			mPointsSelectorBinding = new VisionProImplementation.CogSelectorBinding(
				new VisionProImplementation.CogGraphicCollectionToIDSelectorAdapter(
					this,
					@"Current.InputImage.Points"),
				new VisionProImplementation.CogDataGridViewToIDSelectorAdapter(gridView));

			RegisterComponent(gridPoints, false, false);
		}

		private void DataGridView_SelectionChanged(object sender, System.EventArgs e)
		{
			System.Windows.Forms.DataGridView grid = gridPoints.DataGridView;

			// Mirrors the selected row into the display by selecting the point graphic whose ID
			// equals the row index. Nothing happens when no row is selected or a record on the
			// path is missing.
			if (grid.SelectedRows.Count > 0)
			{
				int selectedRowIndex = grid.SelectedRows[0].Index;
				ICogRecord aRecord = CurrentRecord;
				if (aRecord != null)
				{
					ICogRecords aSubRecords = aRecord.SubRecords;
					if (aSubRecords != null)
					{
						ICogRecord parentRecord = FetchRecord("InputImage", aSubRecords);
						if (parentRecord != null)
						{
							ICogRecords aRecords = parentRecord.SubRecords;
							if (aRecords != null)
							{
								ICogRecord pointsRecord = FetchRecord("Points{0}", aRecords);
								SetGraphicSelection(pointsRecord, selectedRowIndex);
							}
						}
					}
				}
			}
		}

		private void GridPoints_ToolStripItemRemoveClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Expects a selected row, because removal acts on SelectedRows[0].
			System.Windows.Forms.DataGridView grid = gridPoints.DataGridView;

			// Remember the last index, so we can set the selection after removal is complete
			int lastIndex = grid.SelectedRows[0].Index;

			// Remove the point
			mPointsWrapper.RemoveAt(grid.SelectedRows[0].Index);

			// Rerun, if the user just made an edit
			RunIfElectric();

			// Clear the current selection, because there won't be anything selected after the Remove
			grid.ClearSelection();

			// A curious bit of code.  We didn't remove the item, because there will be a refresh which will cause the removal to take effect.
			// when we are called, the item has been removed from the tool, but not from the display.  However, the count of the rows will still
			// be one too many.  So we look at the row one before the last selected index, and make sure it is selected, otherwise the selection is
			// set to the first item.  If, however, they removed the first item, we simply do not set selection, and let the entry we just deleted
			// control the setting of the selection.  So we need to cancel the ToolStrip's behavior, which will cause the removed item's selection
			// to be retained.
			int selectedIndex = lastIndex;
			// Example: with 4 rows and row 3 removed, lastIndex is 3. If the grid already shows 3
			// rows, 3 equals RowCount and row 2 is selected; if it still shows 4, row 3 is
			// reselected. Removing the only row, once the grid shows 0 rows, gives -1, and the
			// handler returns without cancelling.
			if (lastIndex == grid.RowCount)
				--selectedIndex;
			if (selectedIndex < 0)
				return;
			if (!grid.Rows[selectedIndex].Selected)
				grid.Rows[selectedIndex].Selected = true;
			e.Cancel = true;
		}

		private void GridPoints_ToolStripItemDownClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			AssertSafe();

			// Expects a selected row that is not the last, since index + 1 is read.
			System.Windows.Forms.DataGridView grid = ((VisionProImplementation.CogEditGrid)sender).DataGridView;

			// Remember the original index, we are going to restore the selection to this value,
			// after the selection wrecking software decides it wants to.
			int index = grid.SelectedRows[0].Index;

			// Might as well make sure the value in the control is in the subject.
			Validate(false);

			// swap the two row values
			double lastPointX = RunParams.GetPointX(index);
			double lastPointY = RunParams.GetPointY(index);
			// Swaps the two points by writing each one's coordinates to the other through
			// SetPoint. For example, (5,6) at index 1 and (7,8) at index 2 end as (7,8) at 1 and
			// (5,6) at 2, and the grid refreshes from the resulting coordinate events.
			RunParams.SetPoint(index, RunParams.GetPointX(index + 1), RunParams.GetPointY(index + 1));
			RunParams.SetPoint(index + 1, lastPointX, lastPointY);

			// Rerun, if the user just made an edit
			RunIfElectric();

			// Set the selection back to the proper row, canceling ToolStrip Down scrolling function.
			// This row is the row we have just moved down a position.
			ConcludeToolStripHandler(grid.Rows[index + 1]);
			e.Cancel = true;
		}

		private void RunIfElectric()
		{
			// Reruns the tool only when the subject is free, a subject exists, and electric mode
			// is active.
			if (SubjectInUse)
				return;

			if (GetSubject() == null)
				return;

			// Rerun, if the user just made an edit
			if (mElectricProvider.Active)
			{
				mPropertyProvider.ExecuteElectricDelegate();
			}
		}

		// Because the Toolstrip's handlers mess with the input row, we must handle the selection manually.
		private void ConcludeToolStripHandler(System.Windows.Forms.DataGridViewRow row)
		{
			// We must take into account that the handler may scrap the grid, if the Do removes the
			// last row available.  If that is the case, the "row" may not exist.  We must therefore protect
			// ourselves by ensuring the row is not null and the DataGridView of the row has not been disposed.
			if (row.DataGridView != null && !row.DataGridView.IsDisposed)
			{
				row.DataGridView.ClearSelection();
				row.Selected = true;
				// Keeps the current cell's column, so moving from a Y cell lands on the Y cell of
				// the target row.
				System.Drawing.Point pt = row.DataGridView.CurrentCellAddress;
				row.DataGridView.CurrentCell = row.Cells[pt.X];
			}
		}

		private void GridPoints_ToolStripItemUpClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			AssertSafe();

			// Expects a selected row other than the first, since index - 1 is read.
			System.Windows.Forms.DataGridView grid = ((VisionProImplementation.CogEditGrid)sender).DataGridView;

			// Remember the original index, we are going to restore the selection to this value,
			// after the selection wrecking software decides it wants to.
			int index = grid.SelectedRows[0].Index;

			// Might as well make sure the value in the control is in the subject.
			Validate(false);

			// swap the two row values
			double lastPointX = RunParams.GetPointX(index);
			double lastPointY = RunParams.GetPointY(index);
			// This is the same crosswise swap as the Down handler, with the row above.
			RunParams.SetPoint(index, RunParams.GetPointX(index - 1), RunParams.GetPointY(index - 1));
			RunParams.SetPoint(index - 1, lastPointX, lastPointY);

			// Rerun, if the user just made an edit
			RunIfElectric();

			// Set the selection back to the proper row, canceling ToolStrip Up scrolling function.
			// This row is the row we have just moved up a position.
			ConcludeToolStripHandler(grid.Rows[index - 1]);
			e.Cancel = true;
		}

		private void GridPoints_ToolStripItemAddClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A new point starts at the input image's center, mapped through the image's transform
			// between its "." and "@" spaces; with no image it starts at (0,0). Integer division
			// truncates odd sizes: a 641 by 481 image maps from pixel (320,240).
			double xPoint = 0;
			double yPoint = 0;
			if (Subject.InputImage != null)
			{
				Subject.InputImage.GetTransform(".", "@").MapPoint(
					Subject.InputImage.Width / 2,
					Subject.InputImage.Height / 2,
					out xPoint, out yPoint);
			}

			// The grid row appears when the estimator's count event reaches the wrapper, so the
			// last row is the new point by the time selection is set.
			mPointsWrapper.AddNewItem(xPoint, yPoint);
			System.Windows.Forms.DataGridView grid = gridPoints.DataGridView;

			// Rerun, if the user just made an edit
			RunIfElectric();

			// Set the selection to the row just added.
			ConcludeToolStripHandler(grid.Rows[grid.Rows.Count - 1]);
			e.Cancel = true;
		}

		private void GridView_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
		{
			// Added or removed rows shift the indexes of later rows, so every row is renumbered.
			RefreshNColumn();
		}

		private void GridView_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
		{
			RefreshNColumn();
		}

		// Refresh the "N" column of the grid.
		private void RefreshNColumn()
		{
			// Writes each row's index into column 0, so N counts from 0. For example, deleting row
			// 1 of 4 turns 0, 2, 3 into 0, 1, 2.
			foreach (System.Windows.Forms.DataGridViewRow row in gridPoints.DataGridView.Rows)
			{
				row.Cells[0].Value = row.Index;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Gates are disposed first, then the designer components, then the base control.
			if (disposing)
			{
				foreach (VisionProImplementation.Internal.ICogGate gate in mGates)
				{
					gate.Dispose();
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer container; it is disposed in Dispose when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Designer-created controls referred to by the setup, localization and handler code above.
		/// </summary>
		private System.Windows.Forms.TabPage tpgGraphics;
		private System.Windows.Forms.TabPage tpgResult;
		private System.Windows.Forms.GroupBox grp3DPlane;
		private System.Windows.Forms.Label lblOffset;
		private System.Windows.Forms.Label lblNumInliers;
		private System.Windows.Forms.Label lblResidualsRMS;
		private System.Windows.Forms.Label lblRotation;
		private System.Windows.Forms.Label lblTilt;
		private System.Windows.Forms.GroupBox grpInputGraphics;
		private System.Windows.Forms.CheckBox chkShowInputImageMask;
		private System.Windows.Forms.GroupBox grpDiagnosticGraphics;
		private System.Windows.Forms.Label lblShowInputImage;
		private System.Windows.Forms.CheckBox chkShowDiagInputImageMask;
		private System.Windows.Forms.RadioButton radShowImageNone;
		private System.Windows.Forms.RadioButton radShowImageWithoutCopy;
		private System.Windows.Forms.RadioButton radShowImageWithCopy;
		private System.Windows.Forms.CheckBox chkShowDiagInputRegion;
		private System.Windows.Forms.CheckBox chkShowDiagInputPoints;
		private System.Windows.Forms.CheckBox chkShowInputRegion;
		private System.Windows.Forms.CheckBox chkShowInputPoints;
		private System.Windows.Forms.GroupBox grpNormal;
		private System.Windows.Forms.Label lblNormalZ;
		private System.Windows.Forms.Label lblNormalY;
		private System.Windows.Forms.Label lblNormalX;
		private System.Windows.Forms.TextBox txtNumInliers;
		private System.Windows.Forms.TextBox txtResidualsRMS;
		private System.Windows.Forms.TextBox txtNormalZ;
		private System.Windows.Forms.TextBox txtNormalY;
		private System.Windows.Forms.TextBox txtNormalX;
		private Cognex.VisionPro.Implementation.CogDegRadButton cogDegRadRotation;
		private Cognex.VisionPro.Implementation.CogDegRadButton cogDegRadTilt;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numRotation;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numTilt;
		private System.Windows.Forms.TextBox txtOffset;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numNeighborhoodSizeY;
		private System.Windows.Forms.Label lblNeighborhoodSizeY;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numNeighborhoodSizeX;
		private System.Windows.Forms.Label lblNeighborhoodSizeX;
		private System.Windows.Forms.Label lblZLookupMethod;
		private System.Windows.Forms.GroupBox grpPoints;
		private CogPointsGrid gridPoints;
		private Cognex.VisionPro.CogToolRegionEditV2 ctrlToolRegionShape;
		private System.Windows.Forms.Label lblRegionMode;
		private System.Windows.Forms.ComboBox cboRegionMode;
		private System.Windows.Forms.GroupBox grpArea;
		private System.Windows.Forms.GroupBox grpFitMethod;
		private System.Windows.Forms.RadioButton radPoints;
		private System.Windows.Forms.RadioButton radArea;
		private System.Windows.Forms.GroupBox grpNeighborhoodSize;
		private System.Windows.Forms.ComboBox cboZLookupMethod;
		private System.Windows.Forms.TabPage tpgFitting;
		private System.Windows.Forms.Label lblWorstCaseProportionOutliers;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numWorstCaseProportionOutliers;
		private System.Windows.Forms.Label lblAssurance;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numAssurance;
		private System.Windows.Forms.Label lblDistanceThreshold;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numDistanceThreshold;
		private System.Windows.Forms.Label lblRobustFitTechnique;
		private System.Windows.Forms.ComboBox cboRobustFitTechnique;
		private System.Windows.Forms.Label lblPlaneDirection;
		private System.Windows.Forms.ComboBox cboPlaneDirection;
		private Cognex.VisionPro.Implementation.CogNumericUpDown numTimeout;
		private System.Windows.Forms.CheckBox chkTimeoutEnabled;
		private System.Windows.Forms.Label lblTimeoutMilliseconds;

		/// <summary>
		/// Designer layout. It creates the tab pages and controls, binds each control to a subject
		/// path through mPropertyProvider, and marks which edits trigger electric reruns. It also
		/// sets ranges such as neighborhood sizes of at least 1, a timeout from 0 up to but not
		/// including 1000000, and an assurance above 0 up to 1.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cog3DRangeImagePlaneEstimatorEditV2));
			this.tpgGraphics = new System.Windows.Forms.TabPage();
			this.grpDiagnosticGraphics = new System.Windows.Forms.GroupBox();
			this.chkShowDiagInputPoints = new System.Windows.Forms.CheckBox();
			this.lblShowInputImage = new System.Windows.Forms.Label();
			this.chkShowDiagInputImageMask = new System.Windows.Forms.CheckBox();
			this.radShowImageNone = new System.Windows.Forms.RadioButton();
			this.radShowImageWithoutCopy = new System.Windows.Forms.RadioButton();
			this.radShowImageWithCopy = new System.Windows.Forms.RadioButton();
			this.chkShowDiagInputRegion = new System.Windows.Forms.CheckBox();
			this.grpInputGraphics = new System.Windows.Forms.GroupBox();
			this.chkShowInputRegion = new System.Windows.Forms.CheckBox();
			this.chkShowInputPoints = new System.Windows.Forms.CheckBox();
			this.chkShowInputImageMask = new System.Windows.Forms.CheckBox();
			this.tpgResult = new System.Windows.Forms.TabPage();
			this.txtNumInliers = new System.Windows.Forms.TextBox();
			this.txtResidualsRMS = new System.Windows.Forms.TextBox();
			this.lblNumInliers = new System.Windows.Forms.Label();
			this.lblResidualsRMS = new System.Windows.Forms.Label();
			this.grp3DPlane = new System.Windows.Forms.GroupBox();
			this.txtOffset = new System.Windows.Forms.TextBox();
			this.numRotation = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numTilt = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.cogDegRadRotation = new Cognex.VisionPro.Implementation.CogDegRadButton();
			this.cogDegRadTilt = new Cognex.VisionPro.Implementation.CogDegRadButton();
			this.grpNormal = new System.Windows.Forms.GroupBox();
			this.txtNormalZ = new System.Windows.Forms.TextBox();
			this.txtNormalY = new System.Windows.Forms.TextBox();
			this.txtNormalX = new System.Windows.Forms.TextBox();
			this.lblNormalZ = new System.Windows.Forms.Label();
			this.lblNormalY = new System.Windows.Forms.Label();
			this.lblNormalX = new System.Windows.Forms.Label();
			this.lblRotation = new System.Windows.Forms.Label();
			this.lblTilt = new System.Windows.Forms.Label();
			this.lblOffset = new System.Windows.Forms.Label();
			this.ctrlToolRegionShape = new Cognex.VisionPro.CogToolRegionEditV2();
			this.lblRegionMode = new System.Windows.Forms.Label();
			this.cboRegionMode = new System.Windows.Forms.ComboBox();
			this.grpPoints = new System.Windows.Forms.GroupBox();
			this.grpNeighborhoodSize = new System.Windows.Forms.GroupBox();
			this.lblNeighborhoodSizeX = new System.Windows.Forms.Label();
			this.numNeighborhoodSizeY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.numNeighborhoodSizeX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblNeighborhoodSizeY = new System.Windows.Forms.Label();
			this.gridPoints = new Cognex.VisionPro3D.Cog3DRangeImagePlaneEstimatorEditV2.CogPointsGrid();
			this.lblZLookupMethod = new System.Windows.Forms.Label();
			this.cboZLookupMethod = new System.Windows.Forms.ComboBox();
			this.grpFitMethod = new System.Windows.Forms.GroupBox();
			this.radPoints = new System.Windows.Forms.RadioButton();
			this.radArea = new System.Windows.Forms.RadioButton();
			this.grpArea = new System.Windows.Forms.GroupBox();
			this.tpgFitting = new System.Windows.Forms.TabPage();
			this.lblTimeoutMilliseconds = new System.Windows.Forms.Label();
			this.chkTimeoutEnabled = new System.Windows.Forms.CheckBox();
			this.numTimeout = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblWorstCaseProportionOutliers = new System.Windows.Forms.Label();
			this.numWorstCaseProportionOutliers = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblAssurance = new System.Windows.Forms.Label();
			this.numAssurance = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblDistanceThreshold = new System.Windows.Forms.Label();
			this.numDistanceThreshold = new Cognex.VisionPro.Implementation.CogNumericUpDown();
			this.lblRobustFitTechnique = new System.Windows.Forms.Label();
			this.cboRobustFitTechnique = new System.Windows.Forms.ComboBox();
			this.lblPlaneDirection = new System.Windows.Forms.Label();
			this.cboPlaneDirection = new System.Windows.Forms.ComboBox();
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
			this.tpgGraphics.SuspendLayout();
			this.grpDiagnosticGraphics.SuspendLayout();
			this.grpInputGraphics.SuspendLayout();
			this.tpgResult.SuspendLayout();
			this.grp3DPlane.SuspendLayout();
			this.grpNormal.SuspendLayout();
			this.grpPoints.SuspendLayout();
			this.grpNeighborhoodSize.SuspendLayout();
			this.grpFitMethod.SuspendLayout();
			this.grpArea.SuspendLayout();
			this.tpgFitting.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// sbrStatus
			// 
			this.sbrStatus.Location = new System.Drawing.Point(0, 473);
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
			this.imlButtons.Images.SetKeyName(11, "ImageMaskEditor.ico");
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
			this.mCogRecordsDisplay.Size = new System.Drawing.Size(255, 445);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tpgFitting);
			this.tabControl.Controls.Add(this.tpgGraphics);
			this.tabControl.Controls.Add(this.tpgResult);
			this.tabControl.Size = new System.Drawing.Size(489, 445);
			this.tabControl.Controls.SetChildIndex(this.tpgResult, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgFitting, 0);
			this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
			// 
			// tpgSettings
			// 
			this.tpgSettings.Controls.Add(this.grpArea);
			this.tpgSettings.Controls.Add(this.grpFitMethod);
			this.tpgSettings.Controls.Add(this.grpPoints);
			this.tpgSettings.Size = new System.Drawing.Size(481, 419);
			// 
			// lblControlState
			// 
			this.lblControlState.Location = new System.Drawing.Point(8, 356);
			// 
			// mainSplitContainer
			// 
			this.mainSplitContainer.Size = new System.Drawing.Size(748, 445);
			// 
			// tpgGraphics
			// 
			this.tpgGraphics.Controls.Add(this.grpDiagnosticGraphics);
			this.tpgGraphics.Controls.Add(this.grpInputGraphics);
			this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
			this.tpgGraphics.Name = "tpgGraphics";
			this.tpgGraphics.Size = new System.Drawing.Size(481, 325);
			this.tpgGraphics.TabIndex = 1;
			this.tpgGraphics.Text = "~Graphics";
			// 
			// grpDiagnosticGraphics
			// 
			this.grpDiagnosticGraphics.Controls.Add(this.chkShowDiagInputPoints);
			this.grpDiagnosticGraphics.Controls.Add(this.lblShowInputImage);
			this.grpDiagnosticGraphics.Controls.Add(this.chkShowDiagInputImageMask);
			this.grpDiagnosticGraphics.Controls.Add(this.radShowImageNone);
			this.grpDiagnosticGraphics.Controls.Add(this.radShowImageWithoutCopy);
			this.grpDiagnosticGraphics.Controls.Add(this.radShowImageWithCopy);
			this.grpDiagnosticGraphics.Controls.Add(this.chkShowDiagInputRegion);
			this.grpDiagnosticGraphics.Location = new System.Drawing.Point(3, 154);
			this.grpDiagnosticGraphics.Name = "grpDiagnosticGraphics";
			this.grpDiagnosticGraphics.Size = new System.Drawing.Size(467, 141);
			this.grpDiagnosticGraphics.TabIndex = 7;
			this.grpDiagnosticGraphics.TabStop = false;
			this.grpDiagnosticGraphics.Text = "~Diagnostics (re-run the tool to see the effect)";
			// 
			// chkShowDiagInputPoints
			// 
			this.chkShowDiagInputPoints.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkShowDiagInputPoints, true);
			this.chkShowDiagInputPoints.Location = new System.Drawing.Point(10, 99);
			this.mPropertyProvider.SetMask(this.chkShowDiagInputPoints, 16);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowDiagInputPoints, true);
			this.chkShowDiagInputPoints.Name = "chkShowDiagInputPoints";
			this.mPropertyProvider.SetPath(this.chkShowDiagInputPoints, "LastRunRecordDiagEnable");
			this.chkShowDiagInputPoints.Size = new System.Drawing.Size(177, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowDiagInputPoints, Cognex.VisionPro.CogSubjectInUseModeConstants.Enabled);
			this.chkShowDiagInputPoints.TabIndex = 2;
			this.chkShowDiagInputPoints.Text = "~Show Diagnostics Input Points";
			this.chkShowDiagInputPoints.UseVisualStyleBackColor = true;
			// 
			// lblShowInputImage
			// 
			this.lblShowInputImage.AutoSize = true;
			this.lblShowInputImage.Location = new System.Drawing.Point(7, 23);
			this.lblShowInputImage.Name = "lblShowInputImage";
			this.lblShowInputImage.Size = new System.Drawing.Size(100, 13);
			this.lblShowInputImage.TabIndex = 0;
			this.lblShowInputImage.Text = "~Show Input Image";
			// 
			// chkShowDiagInputImageMask
			// 
			this.chkShowDiagInputImageMask.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkShowDiagInputImageMask, true);
			this.chkShowDiagInputImageMask.Location = new System.Drawing.Point(10, 76);
			this.mPropertyProvider.SetMask(this.chkShowDiagInputImageMask, 8);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowDiagInputImageMask, true);
			this.chkShowDiagInputImageMask.Name = "chkShowDiagInputImageMask";
			this.mPropertyProvider.SetPath(this.chkShowDiagInputImageMask, "LastRunRecordDiagEnable");
			this.chkShowDiagInputImageMask.Size = new System.Drawing.Size(198, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowDiagInputImageMask, Cognex.VisionPro.CogSubjectInUseModeConstants.Enabled);
			this.chkShowDiagInputImageMask.TabIndex = 0;
			this.chkShowDiagInputImageMask.Text = "~Show Diagnosic Input Image Mask";
			this.chkShowDiagInputImageMask.UseVisualStyleBackColor = true;
			// 
			// radShowImageNone
			// 
			this.radShowImageNone.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowImageNone, 3);
			this.mElectricProvider.SetElectric(this.radShowImageNone, true);
			this.radShowImageNone.Location = new System.Drawing.Point(386, 23);
			this.radShowImageNone.Name = "radShowImageNone";
			this.mPropertyProvider.SetPath(this.radShowImageNone, "LastRunRecordDiagEnable");
			this.radShowImageNone.Size = new System.Drawing.Size(58, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowImageNone, Cognex.VisionPro.CogSubjectInUseModeConstants.Enabled);
			this.radShowImageNone.TabIndex = 0;
			this.radShowImageNone.Text = "~None";
			this.radShowImageNone.UseVisualStyleBackColor = true;
			// 
			// radShowImageWithoutCopy
			// 
			this.radShowImageWithoutCopy.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowImageWithoutCopy, 2);
			this.mPropertyProvider.SetBitsToSetMask(this.radShowImageWithoutCopy, 1);
			this.mElectricProvider.SetElectric(this.radShowImageWithoutCopy, true);
			this.radShowImageWithoutCopy.Location = new System.Drawing.Point(152, 23);
			this.radShowImageWithoutCopy.Name = "radShowImageWithoutCopy";
			this.mPropertyProvider.SetPath(this.radShowImageWithoutCopy, "LastRunRecordDiagEnable");
			this.radShowImageWithoutCopy.Size = new System.Drawing.Size(96, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowImageWithoutCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.Enabled);
			this.radShowImageWithoutCopy.TabIndex = 0;
			this.radShowImageWithoutCopy.Text = "~Without Copy";
			this.radShowImageWithoutCopy.UseVisualStyleBackColor = true;
			// 
			// radShowImageWithCopy
			// 
			this.radShowImageWithCopy.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radShowImageWithCopy, 1);
			this.mPropertyProvider.SetBitsToSetMask(this.radShowImageWithCopy, 2);
			this.mElectricProvider.SetElectric(this.radShowImageWithCopy, true);
			this.radShowImageWithCopy.Location = new System.Drawing.Point(278, 23);
			this.radShowImageWithCopy.Name = "radShowImageWithCopy";
			this.mPropertyProvider.SetPath(this.radShowImageWithCopy, "LastRunRecordDiagEnable");
			this.radShowImageWithCopy.Size = new System.Drawing.Size(81, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.radShowImageWithCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.Enabled);
			this.radShowImageWithCopy.TabIndex = 0;
			this.radShowImageWithCopy.Text = "~With Copy";
			this.radShowImageWithCopy.UseVisualStyleBackColor = true;
			// 
			// chkShowDiagInputRegion
			// 
			this.chkShowDiagInputRegion.AutoSize = true;
			this.mElectricProvider.SetElectric(this.chkShowDiagInputRegion, true);
			this.chkShowDiagInputRegion.Location = new System.Drawing.Point(10, 53);
			this.mPropertyProvider.SetMask(this.chkShowDiagInputRegion, 4);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowDiagInputRegion, true);
			this.chkShowDiagInputRegion.Name = "chkShowDiagInputRegion";
			this.mPropertyProvider.SetPath(this.chkShowDiagInputRegion, "LastRunRecordDiagEnable");
			this.chkShowDiagInputRegion.Size = new System.Drawing.Size(155, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowDiagInputRegion, Cognex.VisionPro.CogSubjectInUseModeConstants.Enabled);
			this.chkShowDiagInputRegion.TabIndex = 0;
			this.chkShowDiagInputRegion.Text = "~Show Diagnostics Region";
			this.chkShowDiagInputRegion.UseVisualStyleBackColor = true;
			// 
			// grpInputGraphics
			// 
			this.grpInputGraphics.Controls.Add(this.chkShowInputRegion);
			this.grpInputGraphics.Controls.Add(this.chkShowInputPoints);
			this.grpInputGraphics.Controls.Add(this.chkShowInputImageMask);
			this.grpInputGraphics.Location = new System.Drawing.Point(3, 15);
			this.grpInputGraphics.Name = "grpInputGraphics";
			this.grpInputGraphics.Size = new System.Drawing.Size(467, 111);
			this.grpInputGraphics.TabIndex = 6;
			this.grpInputGraphics.TabStop = false;
			this.grpInputGraphics.Text = "~Inputs";
			// 
			// chkShowInputRegion
			// 
			this.chkShowInputRegion.AutoSize = true;
			this.chkShowInputRegion.Location = new System.Drawing.Point(10, 29);
			this.mPropertyProvider.SetMask(this.chkShowInputRegion, 2);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowInputRegion, true);
			this.chkShowInputRegion.Name = "chkShowInputRegion";
			this.mPropertyProvider.SetPath(this.chkShowInputRegion, "CurrentRecordEnable");
			this.chkShowInputRegion.Size = new System.Drawing.Size(124, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowInputRegion, Cognex.VisionPro.CogSubjectInUseModeConstants.Enabled);
			this.chkShowInputRegion.TabIndex = 2;
			this.chkShowInputRegion.Text = "~Show Input Region";
			this.chkShowInputRegion.UseVisualStyleBackColor = true;
			// 
			// chkShowInputPoints
			// 
			this.chkShowInputPoints.AutoSize = true;
			this.chkShowInputPoints.Location = new System.Drawing.Point(10, 75);
			this.mPropertyProvider.SetMask(this.chkShowInputPoints, 8);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowInputPoints, true);
			this.chkShowInputPoints.Name = "chkShowInputPoints";
			this.mPropertyProvider.SetPath(this.chkShowInputPoints, "CurrentRecordEnable");
			this.chkShowInputPoints.Size = new System.Drawing.Size(119, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowInputPoints, Cognex.VisionPro.CogSubjectInUseModeConstants.Enabled);
			this.chkShowInputPoints.TabIndex = 1;
			this.chkShowInputPoints.Text = "~Show Input Points";
			this.chkShowInputPoints.UseVisualStyleBackColor = true;
			// 
			// chkShowInputImageMask
			// 
			this.chkShowInputImageMask.AutoSize = true;
			this.chkShowInputImageMask.Location = new System.Drawing.Point(10, 52);
			this.mPropertyProvider.SetMask(this.chkShowInputImageMask, 4);
			this.mPropertyProvider.SetMaskEnabled(this.chkShowInputImageMask, true);
			this.chkShowInputImageMask.Name = "chkShowInputImageMask";
			this.mPropertyProvider.SetPath(this.chkShowInputImageMask, "CurrentRecordEnable");
			this.chkShowInputImageMask.Size = new System.Drawing.Size(148, 17);
			this.mPropertyProvider.SetSubjectInUseMode(this.chkShowInputImageMask, Cognex.VisionPro.CogSubjectInUseModeConstants.Enabled);
			this.chkShowInputImageMask.TabIndex = 0;
			this.chkShowInputImageMask.Text = "~Show Input Image Mask";
			this.chkShowInputImageMask.UseVisualStyleBackColor = true;
			// 
			// tpgResult
			// 
			this.tpgResult.Controls.Add(this.txtNumInliers);
			this.tpgResult.Controls.Add(this.txtResidualsRMS);
			this.tpgResult.Controls.Add(this.lblNumInliers);
			this.tpgResult.Controls.Add(this.lblResidualsRMS);
			this.tpgResult.Controls.Add(this.grp3DPlane);
			this.tpgResult.Location = new System.Drawing.Point(4, 22);
			this.tpgResult.Name = "tpgResult";
			this.tpgResult.Size = new System.Drawing.Size(481, 325);
			this.tpgResult.TabIndex = 1;
			this.tpgResult.Text = "~Result";
			// 
			// txtNumInliers
			// 
			this.mPropertyProvider.SetForceReadOnly(this.txtNumInliers, true);
			this.txtNumInliers.Location = new System.Drawing.Point(228, 55);
			this.txtNumInliers.Name = "txtNumInliers";
			this.mPropertyProvider.SetPath(this.txtNumInliers, "Result.NumberOfPointsUsedInEstimation");
			this.txtNumInliers.Size = new System.Drawing.Size(120, 20);
			this.txtNumInliers.TabIndex = 8;
			// 
			// txtResidualsRMS
			// 
			this.txtResidualsRMS.BackColor = System.Drawing.SystemColors.Window;
			this.mPropertyProvider.SetForceReadOnly(this.txtResidualsRMS, true);
			this.txtResidualsRMS.Location = new System.Drawing.Point(228, 21);
			this.txtResidualsRMS.Name = "txtResidualsRMS";
			this.mPropertyProvider.SetPath(this.txtResidualsRMS, "Result.ResidualsRMS");
			this.txtResidualsRMS.Size = new System.Drawing.Size(120, 20);
			this.txtResidualsRMS.TabIndex = 7;
			// 
			// lblNumInliers
			// 
			this.lblNumInliers.AutoSize = true;
			this.lblNumInliers.Location = new System.Drawing.Point(8, 58);
			this.lblNumInliers.Name = "lblNumInliers";
			this.lblNumInliers.Size = new System.Drawing.Size(181, 13);
			this.lblNumInliers.TabIndex = 5;
			this.lblNumInliers.Text = "~Number of points used in estimation";
			// 
			// lblResidualsRMS
			// 
			this.lblResidualsRMS.AutoSize = true;
			this.lblResidualsRMS.Location = new System.Drawing.Point(11, 24);
			this.lblResidualsRMS.Name = "lblResidualsRMS";
			this.lblResidualsRMS.Size = new System.Drawing.Size(87, 13);
			this.lblResidualsRMS.TabIndex = 3;
			this.lblResidualsRMS.Text = "~Residuals RMS";
			// 
			// grp3DPlane
			// 
			this.grp3DPlane.Controls.Add(this.txtOffset);
			this.grp3DPlane.Controls.Add(this.numRotation);
			this.grp3DPlane.Controls.Add(this.numTilt);
			this.grp3DPlane.Controls.Add(this.cogDegRadRotation);
			this.grp3DPlane.Controls.Add(this.cogDegRadTilt);
			this.grp3DPlane.Controls.Add(this.grpNormal);
			this.grp3DPlane.Controls.Add(this.lblRotation);
			this.grp3DPlane.Controls.Add(this.lblTilt);
			this.grp3DPlane.Controls.Add(this.lblOffset);
			this.grp3DPlane.Location = new System.Drawing.Point(14, 94);
			this.grp3DPlane.Name = "grp3DPlane";
			this.grp3DPlane.Size = new System.Drawing.Size(467, 232);
			this.grp3DPlane.TabIndex = 0;
			this.grp3DPlane.TabStop = false;
			this.grp3DPlane.Text = "~3D Plane";
			// 
			// txtOffset
			// 
			this.mPropertyProvider.SetForceReadOnly(this.txtOffset, true);
			this.txtOffset.Location = new System.Drawing.Point(273, 49);
			this.txtOffset.Name = "txtOffset";
			this.mPropertyProvider.SetPath(this.txtOffset, "Result.Plane.Offset");
			this.txtOffset.Size = new System.Drawing.Size(100, 20);
			this.txtOffset.TabIndex = 18;
			// 
			// numRotation
			// 
			this.numRotation.HideSpinnersWhenReadOnly = true;
			this.numRotation.Location = new System.Drawing.Point(90, 199);
			this.numRotation.Name = "numRotation";
			this.numRotation.Size = new System.Drawing.Size(100, 20);
			this.numRotation.TabIndex = 17;
			// 
			// numTilt
			// 
			this.numTilt.HideSpinnersWhenReadOnly = true;
			this.numTilt.Location = new System.Drawing.Point(90, 176);
			this.numTilt.Name = "numTilt";
			this.numTilt.Size = new System.Drawing.Size(100, 20);
			this.numTilt.TabIndex = 16;
			// 
			// cogDegRadRotation
			// 
			this.cogDegRadRotation.Location = new System.Drawing.Point(216, 197);
			this.cogDegRadRotation.Name = "cogDegRadRotation";
			this.cogDegRadRotation.Size = new System.Drawing.Size(75, 23);
			this.cogDegRadRotation.TabIndex = 15;
			this.cogDegRadRotation.UseVisualStyleBackColor = true;
			// 
			// cogDegRadTilt
			// 
			this.cogDegRadTilt.Location = new System.Drawing.Point(216, 174);
			this.cogDegRadTilt.Name = "cogDegRadTilt";
			this.cogDegRadTilt.Size = new System.Drawing.Size(75, 23);
			this.cogDegRadTilt.TabIndex = 14;
			this.cogDegRadTilt.UseVisualStyleBackColor = true;
			// 
			// grpNormal
			// 
			this.grpNormal.Controls.Add(this.txtNormalZ);
			this.grpNormal.Controls.Add(this.txtNormalY);
			this.grpNormal.Controls.Add(this.txtNormalX);
			this.grpNormal.Controls.Add(this.lblNormalZ);
			this.grpNormal.Controls.Add(this.lblNormalY);
			this.grpNormal.Controls.Add(this.lblNormalX);
			this.grpNormal.Location = new System.Drawing.Point(16, 30);
			this.grpNormal.Name = "grpNormal";
			this.grpNormal.Size = new System.Drawing.Size(200, 100);
			this.grpNormal.TabIndex = 12;
			this.grpNormal.TabStop = false;
			this.grpNormal.Text = "~Normal";
			// 
			// txtNormalZ
			// 
			this.mPropertyProvider.SetForceReadOnly(this.txtNormalZ, true);
			this.txtNormalZ.Location = new System.Drawing.Point(74, 74);
			this.txtNormalZ.Name = "txtNormalZ";
			this.mPropertyProvider.SetPath(this.txtNormalZ, "Result.Plane.Normal.Z");
			this.txtNormalZ.Size = new System.Drawing.Size(100, 20);
			this.txtNormalZ.TabIndex = 17;
			// 
			// txtNormalY
			// 
			this.mPropertyProvider.SetForceReadOnly(this.txtNormalY, true);
			this.txtNormalY.Location = new System.Drawing.Point(74, 47);
			this.txtNormalY.Name = "txtNormalY";
			this.mPropertyProvider.SetPath(this.txtNormalY, "Result.Plane.Normal.Y");
			this.txtNormalY.Size = new System.Drawing.Size(100, 20);
			this.txtNormalY.TabIndex = 16;
			// 
			// txtNormalX
			// 
			this.mPropertyProvider.SetForceReadOnly(this.txtNormalX, true);
			this.txtNormalX.Location = new System.Drawing.Point(74, 20);
			this.txtNormalX.Name = "txtNormalX";
			this.mPropertyProvider.SetPath(this.txtNormalX, "Result.Plane.Normal.X");
			this.txtNormalX.Size = new System.Drawing.Size(100, 20);
			this.txtNormalX.TabIndex = 15;
			// 
			// lblNormalZ
			// 
			this.lblNormalZ.AutoSize = true;
			this.lblNormalZ.Location = new System.Drawing.Point(15, 72);
			this.lblNormalZ.Name = "lblNormalZ";
			this.lblNormalZ.Size = new System.Drawing.Size(21, 13);
			this.lblNormalZ.TabIndex = 12;
			this.lblNormalZ.Text = "~Z";
			// 
			// lblNormalY
			// 
			this.lblNormalY.AutoSize = true;
			this.lblNormalY.Location = new System.Drawing.Point(15, 48);
			this.lblNormalY.Name = "lblNormalY";
			this.lblNormalY.Size = new System.Drawing.Size(21, 13);
			this.lblNormalY.TabIndex = 11;
			this.lblNormalY.Text = "~Y";
			// 
			// lblNormalX
			// 
			this.lblNormalX.AutoSize = true;
			this.lblNormalX.Location = new System.Drawing.Point(15, 19);
			this.lblNormalX.Name = "lblNormalX";
			this.lblNormalX.Size = new System.Drawing.Size(21, 13);
			this.lblNormalX.TabIndex = 10;
			this.lblNormalX.Text = "~X";
			// 
			// lblRotation
			// 
			this.lblRotation.AutoSize = true;
			this.lblRotation.Location = new System.Drawing.Point(13, 202);
			this.lblRotation.Name = "lblRotation";
			this.lblRotation.Size = new System.Drawing.Size(54, 13);
			this.lblRotation.TabIndex = 6;
			this.lblRotation.Text = "~Rotation";
			// 
			// lblTilt
			// 
			this.lblTilt.AutoSize = true;
			this.lblTilt.Location = new System.Drawing.Point(13, 176);
			this.lblTilt.Name = "lblTilt";
			this.lblTilt.Size = new System.Drawing.Size(28, 13);
			this.lblTilt.TabIndex = 4;
			this.lblTilt.Text = "~Tilt";
			// 
			// lblOffset
			// 
			this.lblOffset.AutoSize = true;
			this.lblOffset.Location = new System.Drawing.Point(270, 30);
			this.lblOffset.Name = "lblOffset";
			this.lblOffset.Size = new System.Drawing.Size(42, 13);
			this.lblOffset.TabIndex = 2;
			this.lblOffset.Text = "~Offset";
			// 
			// ctrlToolRegionShape
			// 
			this.ctrlToolRegionShape.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.All;
			this.ctrlToolRegionShape.Location = new System.Drawing.Point(6, 59);
			this.ctrlToolRegionShape.Name = "ctrlToolRegionShape";
			this.ctrlToolRegionShape.Path = "Region";
			this.ctrlToolRegionShape.Size = new System.Drawing.Size(230, 268);
			this.ctrlToolRegionShape.TabIndex = 30;
			// 
			// lblRegionMode
			// 
			this.lblRegionMode.AutoSize = true;
			this.lblRegionMode.Location = new System.Drawing.Point(6, 16);
			this.lblRegionMode.Name = "lblRegionMode";
			this.lblRegionMode.Size = new System.Drawing.Size(81, 13);
			this.lblRegionMode.TabIndex = 29;
			this.lblRegionMode.Text = "~Region Mode:";
			// 
			// cboRegionMode
			// 
			this.cboRegionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mElectricProvider.SetElectric(this.cboRegionMode, true);
			this.cboRegionMode.FormattingEnabled = true;
			this.cboRegionMode.Location = new System.Drawing.Point(9, 32);
			this.cboRegionMode.Name = "cboRegionMode";
			this.mPropertyProvider.SetPath(this.cboRegionMode, "RunParams.RegionMode");
			this.cboRegionMode.Size = new System.Drawing.Size(218, 21);
			this.cboRegionMode.TabIndex = 28;
			// 
			// grpPoints
			// 
			this.grpPoints.Controls.Add(this.grpNeighborhoodSize);
			this.grpPoints.Controls.Add(this.gridPoints);
			this.grpPoints.Controls.Add(this.lblZLookupMethod);
			this.grpPoints.Controls.Add(this.cboZLookupMethod);
			this.grpPoints.Location = new System.Drawing.Point(264, 41);
			this.grpPoints.Name = "grpPoints";
			this.grpPoints.Size = new System.Drawing.Size(217, 329);
			this.grpPoints.TabIndex = 31;
			this.grpPoints.TabStop = false;
			this.grpPoints.Text = "~Points";
			// 
			// grpNeighborhoodSize
			// 
			this.grpNeighborhoodSize.Controls.Add(this.lblNeighborhoodSizeX);
			this.grpNeighborhoodSize.Controls.Add(this.numNeighborhoodSizeY);
			this.grpNeighborhoodSize.Controls.Add(this.numNeighborhoodSizeX);
			this.grpNeighborhoodSize.Controls.Add(this.lblNeighborhoodSizeY);
			this.grpNeighborhoodSize.Location = new System.Drawing.Point(6, 242);
			this.grpNeighborhoodSize.Name = "grpNeighborhoodSize";
			this.grpNeighborhoodSize.Size = new System.Drawing.Size(200, 72);
			this.grpNeighborhoodSize.TabIndex = 38;
			this.grpNeighborhoodSize.TabStop = false;
			this.grpNeighborhoodSize.Text = "~ Neighborhood Size In Pixels";
			// 
			// lblNeighborhoodSizeX
			// 
			this.lblNeighborhoodSizeX.AutoSize = true;
			this.lblNeighborhoodSizeX.Location = new System.Drawing.Point(17, 21);
			this.lblNeighborhoodSizeX.Name = "lblNeighborhoodSizeX";
			this.lblNeighborhoodSizeX.Size = new System.Drawing.Size(21, 13);
			this.lblNeighborhoodSizeX.TabIndex = 34;
			this.lblNeighborhoodSizeX.Text = "~X";
			// 
			// numNeighborhoodSizeY
			// 
			this.mElectricProvider.SetElectric(this.numNeighborhoodSizeY, true);
			this.numNeighborhoodSizeY.Location = new System.Drawing.Point(89, 46);
			this.numNeighborhoodSizeY.Minimum = 1D;
			this.numNeighborhoodSizeY.Name = "numNeighborhoodSizeY";
			this.mPropertyProvider.SetPath(this.numNeighborhoodSizeY, "RunParams.NeighborhoodSizeYInPixels");
			this.numNeighborhoodSizeY.Size = new System.Drawing.Size(87, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numNeighborhoodSizeY, Cognex.VisionPro.CogSubjectInUseModeConstants.Enabled);
			this.numNeighborhoodSizeY.TabIndex = 37;
			this.numNeighborhoodSizeY.Value = 1D;
			// 
			// numNeighborhoodSizeX
			// 
			this.mElectricProvider.SetElectric(this.numNeighborhoodSizeX, true);
			this.numNeighborhoodSizeX.Location = new System.Drawing.Point(89, 19);
			this.numNeighborhoodSizeX.Minimum = 1D;
			this.numNeighborhoodSizeX.Name = "numNeighborhoodSizeX";
			this.mPropertyProvider.SetPath(this.numNeighborhoodSizeX, "RunParams.NeighborhoodSizeXInPixels");
			this.numNeighborhoodSizeX.Size = new System.Drawing.Size(87, 20);
			this.mPropertyProvider.SetSubjectInUseMode(this.numNeighborhoodSizeX, Cognex.VisionPro.CogSubjectInUseModeConstants.Enabled);
			this.numNeighborhoodSizeX.TabIndex = 35;
			this.numNeighborhoodSizeX.Value = 1D;
			// 
			// lblNeighborhoodSizeY
			// 
			this.lblNeighborhoodSizeY.AutoSize = true;
			this.lblNeighborhoodSizeY.Location = new System.Drawing.Point(17, 53);
			this.lblNeighborhoodSizeY.Name = "lblNeighborhoodSizeY";
			this.lblNeighborhoodSizeY.Size = new System.Drawing.Size(21, 13);
			this.lblNeighborhoodSizeY.TabIndex = 36;
			this.lblNeighborhoodSizeY.Text = "~Y";
			// 
			// gridPoints
			// 
			this.gridPoints.AdditionMenu = null;
			this.gridPoints.ForceDisableAdd = false;
			this.gridPoints.ForceDisableDown = false;
			this.gridPoints.ForceDisableRemove = false;
			this.gridPoints.ForceDisableToolStrip = false;
			this.gridPoints.ForceDisableUp = false;
			this.gridPoints.ItemWrapper = null;
			this.gridPoints.Location = new System.Drawing.Point(12, 19);
			this.gridPoints.Name = "gridPoints";
			this.gridPoints.ShowElectricIndicators = true;
			this.gridPoints.SingleThreadedMode = false;
			this.gridPoints.Size = new System.Drawing.Size(187, 177);
			this.gridPoints.TabIndex = 3;
			this.gridPoints.ToolStripVisible = true;
			// 
			// lblZLookupMethod
			// 
			this.lblZLookupMethod.AutoSize = true;
			this.lblZLookupMethod.Location = new System.Drawing.Point(9, 199);
			this.lblZLookupMethod.Name = "lblZLookupMethod";
			this.lblZLookupMethod.Size = new System.Drawing.Size(99, 13);
			this.lblZLookupMethod.TabIndex = 32;
			this.lblZLookupMethod.Text = "~Z Lookup Method";
			// 
			// cboZLookupMethod
			// 
			this.mElectricProvider.SetElectric(this.cboZLookupMethod, true);
			this.mElectricProvider.SetElectricIconAlignment(this.cboZLookupMethod, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			this.cboZLookupMethod.FormattingEnabled = true;
			this.cboZLookupMethod.Location = new System.Drawing.Point(12, 215);
			this.cboZLookupMethod.Name = "cboZLookupMethod";
			this.mPropertyProvider.SetPath(this.cboZLookupMethod, "RunParams.ZLookupMethod");
			this.cboZLookupMethod.Size = new System.Drawing.Size(170, 21);
			this.mPropertyProvider.SetSubjectInUseMode(this.cboZLookupMethod, Cognex.VisionPro.CogSubjectInUseModeConstants.Enabled);
			this.cboZLookupMethod.TabIndex = 33;
			// 
			// grpFitMethod
			// 
			this.grpFitMethod.Controls.Add(this.radPoints);
			this.grpFitMethod.Controls.Add(this.radArea);
			this.grpFitMethod.Location = new System.Drawing.Point(9, 4);
			this.grpFitMethod.Name = "grpFitMethod";
			this.grpFitMethod.Size = new System.Drawing.Size(453, 30);
			this.grpFitMethod.TabIndex = 38;
			this.grpFitMethod.TabStop = false;
			this.grpFitMethod.Text = "~ Fit Method";
			// 
			// radPoints
			// 
			this.radPoints.AutoSize = true;
			this.mPropertyProvider.SetBitsToClearMask(this.radPoints, 1);
			this.mElectricProvider.SetElectric(this.radPoints, true);
			this.radPoints.Location = new System.Drawing.Point(299, 11);
			this.radPoints.Name = "radPoints";
			this.mPropertyProvider.SetPath(this.radPoints, "RunParams.FitMethod");
			this.radPoints.Size = new System.Drawing.Size(64, 17);
			this.radPoints.TabIndex = 1;
			this.radPoints.TabStop = true;
			this.radPoints.Text = "~ Points";
			this.radPoints.UseVisualStyleBackColor = true;
			// 
			// radArea
			// 
			this.radArea.AutoSize = true;
			this.mPropertyProvider.SetBitsToSetMask(this.radArea, 1);
			this.mElectricProvider.SetElectric(this.radArea, true);
			this.radArea.Location = new System.Drawing.Point(79, 11);
			this.radArea.Name = "radArea";
			this.mPropertyProvider.SetPath(this.radArea, "RunParams.FitMethod");
			this.radArea.Size = new System.Drawing.Size(57, 17);
			this.radArea.TabIndex = 0;
			this.radArea.TabStop = true;
			this.radArea.Text = "~ Area";
			this.radArea.UseVisualStyleBackColor = true;
			// 
			// grpArea
			// 
			this.grpArea.Controls.Add(this.lblRegionMode);
			this.grpArea.Controls.Add(this.cboRegionMode);
			this.grpArea.Controls.Add(this.ctrlToolRegionShape);
			this.grpArea.Location = new System.Drawing.Point(9, 41);
			this.grpArea.Name = "grpArea";
			this.grpArea.Size = new System.Drawing.Size(239, 329);
			this.grpArea.TabIndex = 39;
			this.grpArea.TabStop = false;
			this.grpArea.Text = "~Area";
			// 
			// tpgFitting
			// 
			this.tpgFitting.Controls.Add(this.lblTimeoutMilliseconds);
			this.tpgFitting.Controls.Add(this.chkTimeoutEnabled);
			this.tpgFitting.Controls.Add(this.numTimeout);
			this.tpgFitting.Controls.Add(this.lblWorstCaseProportionOutliers);
			this.tpgFitting.Controls.Add(this.numWorstCaseProportionOutliers);
			this.tpgFitting.Controls.Add(this.lblAssurance);
			this.tpgFitting.Controls.Add(this.numAssurance);
			this.tpgFitting.Controls.Add(this.lblDistanceThreshold);
			this.tpgFitting.Controls.Add(this.numDistanceThreshold);
			this.tpgFitting.Controls.Add(this.lblRobustFitTechnique);
			this.tpgFitting.Controls.Add(this.cboRobustFitTechnique);
			this.tpgFitting.Controls.Add(this.lblPlaneDirection);
			this.tpgFitting.Controls.Add(this.cboPlaneDirection);
			this.tpgFitting.Location = new System.Drawing.Point(4, 22);
			this.tpgFitting.Name = "tpgFitting";
			this.tpgFitting.Padding = new System.Windows.Forms.Padding(3);
			this.tpgFitting.Size = new System.Drawing.Size(481, 419);
			this.tpgFitting.TabIndex = 2;
			this.tpgFitting.Text = "Fitting";
			// 
			// lblTimeoutMilliseconds
			// 
			this.lblTimeoutMilliseconds.AutoSize = true;
			this.lblTimeoutMilliseconds.Location = new System.Drawing.Point(287, 174);
			this.lblTimeoutMilliseconds.Name = "lblTimeoutMilliseconds";
			this.lblTimeoutMilliseconds.Size = new System.Drawing.Size(27, 13);
			this.lblTimeoutMilliseconds.TabIndex = 44;
			this.lblTimeoutMilliseconds.Text = "~ms";
			// 
			// chkTimeoutEnabled
			// 
			this.chkTimeoutEnabled.AutoSize = true;
			this.chkTimeoutEnabled.Location = new System.Drawing.Point(20, 172);
			this.chkTimeoutEnabled.Name = "chkTimeoutEnabled";
			this.mPropertyProvider.SetPath(this.chkTimeoutEnabled, "RunParams.TimeoutEnabled");
			this.chkTimeoutEnabled.Size = new System.Drawing.Size(74, 17);
			this.chkTimeoutEnabled.TabIndex = 43;
			this.chkTimeoutEnabled.Text = "~Timeout:";
			this.chkTimeoutEnabled.UseVisualStyleBackColor = true;
			// 
			// numTimeout
			// 
			this.numTimeout.Location = new System.Drawing.Point(208, 170);
			this.numTimeout.Maximum = 1000000D;
			this.numTimeout.MaximumInclusive = false;
			this.numTimeout.Minimum = 0D;
			this.numTimeout.Name = "numTimeout";
			this.mPropertyProvider.SetPath(this.numTimeout, "RunParams.Timeout");
			this.numTimeout.Size = new System.Drawing.Size(73, 20);
			this.numTimeout.TabIndex = 42;
			this.numTimeout.Value = 5000D;
			// 
			// lblWorstCaseProportionOutliers
			// 
			this.lblWorstCaseProportionOutliers.AutoSize = true;
			this.lblWorstCaseProportionOutliers.Location = new System.Drawing.Point(20, 142);
			this.lblWorstCaseProportionOutliers.Name = "lblWorstCaseProportionOutliers";
			this.lblWorstCaseProportionOutliers.Size = new System.Drawing.Size(161, 13);
			this.lblWorstCaseProportionOutliers.TabIndex = 41;
			this.lblWorstCaseProportionOutliers.Text = "~Worst Case Proportion Outliers:";
			// 
			// numWorstCaseProportionOutliers
			// 
			this.mElectricProvider.SetElectric(this.numWorstCaseProportionOutliers, true);
			this.numWorstCaseProportionOutliers.Increment = 0.01D;
			this.numWorstCaseProportionOutliers.Location = new System.Drawing.Point(208, 138);
			this.numWorstCaseProportionOutliers.Maximum = 0.99999D;
			this.numWorstCaseProportionOutliers.Minimum = 0D;
			this.numWorstCaseProportionOutliers.Name = "numWorstCaseProportionOutliers";
			this.mPropertyProvider.SetPath(this.numWorstCaseProportionOutliers, "RunParams.RobustFitParameters.WorstCaseProportionOutliers");
			this.numWorstCaseProportionOutliers.Size = new System.Drawing.Size(73, 20);
			this.numWorstCaseProportionOutliers.TabIndex = 40;
			this.numWorstCaseProportionOutliers.Value = 0.7D;
			// 
			// lblAssurance
			// 
			this.lblAssurance.AutoSize = true;
			this.lblAssurance.Location = new System.Drawing.Point(20, 110);
			this.lblAssurance.Name = "lblAssurance";
			this.lblAssurance.Size = new System.Drawing.Size(67, 13);
			this.lblAssurance.TabIndex = 39;
			this.lblAssurance.Text = "~Assurance:";
			// 
			// numAssurance
			// 
			this.mElectricProvider.SetElectric(this.numAssurance, true);
			this.numAssurance.Increment = 0.01D;
			this.numAssurance.Location = new System.Drawing.Point(208, 106);
			this.numAssurance.Maximum = 1;
			this.numAssurance.Minimum = 0D;
			this.numAssurance.MinimumInclusive = false;
			this.numAssurance.Name = "numAssurance";
			this.mPropertyProvider.SetPath(this.numAssurance, "RunParams.RobustFitParameters.Assurance");
			this.numAssurance.Size = new System.Drawing.Size(73, 20);
			this.numAssurance.TabIndex = 38;
			this.numAssurance.Value = 0.99D;
			// 
			// lblDistanceThreshold
			// 
			this.lblDistanceThreshold.AutoSize = true;
			this.lblDistanceThreshold.Location = new System.Drawing.Point(20, 78);
			this.lblDistanceThreshold.Name = "lblDistanceThreshold";
			this.lblDistanceThreshold.Size = new System.Drawing.Size(109, 13);
			this.lblDistanceThreshold.TabIndex = 37;
			this.lblDistanceThreshold.Text = "~Distance Threshold:";
			// 
			// numDistanceThreshold
			// 
			this.mElectricProvider.SetElectric(this.numDistanceThreshold, true);
			this.numDistanceThreshold.Increment = 0.1D;
			this.numDistanceThreshold.Location = new System.Drawing.Point(208, 74);
			this.numDistanceThreshold.Minimum = 0D;
			this.numDistanceThreshold.Name = "numDistanceThreshold";
			this.mPropertyProvider.SetPath(this.numDistanceThreshold, "RunParams.RobustFitParameters.DistanceThreshold");
			this.numDistanceThreshold.Size = new System.Drawing.Size(73, 20);
			this.numDistanceThreshold.TabIndex = 36;
			this.numDistanceThreshold.Value = 0.5D;
			// 
			// lblRobustFitTechnique
			// 
			this.lblRobustFitTechnique.AutoSize = true;
			this.lblRobustFitTechnique.Location = new System.Drawing.Point(20, 25);
			this.lblRobustFitTechnique.Name = "lblRobustFitTechnique";
			this.lblRobustFitTechnique.Size = new System.Drawing.Size(119, 13);
			this.lblRobustFitTechnique.TabIndex = 35;
			this.lblRobustFitTechnique.Text = "~Robust Fit Technique:";
			// 
			// cboRobustFitTechnique
			// 
			this.mElectricProvider.SetElectric(this.cboRobustFitTechnique, true);
			this.mElectricProvider.SetElectricIconAlignment(this.cboRobustFitTechnique, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			this.cboRobustFitTechnique.FormattingEnabled = true;
            this.cboRobustFitTechnique.Items.AddRange(new object[] {
            "AdaptiveRANSAC",
            "AllPoints",
            ""});
			this.cboRobustFitTechnique.Location = new System.Drawing.Point(20, 41);
			this.cboRobustFitTechnique.Name = "cboRobustFitTechnique";
			this.mPropertyProvider.SetPath(this.cboRobustFitTechnique, "RunParams.RobustFitParameters.RobustFitTechnique");
			this.cboRobustFitTechnique.Size = new System.Drawing.Size(261, 21);
			this.cboRobustFitTechnique.TabIndex = 34;
			// 
			// lblPlaneDirection
			// 
			this.lblPlaneDirection.AutoSize = true;
			this.lblPlaneDirection.Location = new System.Drawing.Point(20, 216);
			this.lblPlaneDirection.Name = "lblPlaneDirection";
			this.lblPlaneDirection.Size = new System.Drawing.Size(83, 13);
			this.lblPlaneDirection.TabIndex = 29;
			this.lblPlaneDirection.Text = "~PlaneDirection";
			// 
			// cboPlaneDirection
			// 
			this.mElectricProvider.SetElectric(this.cboPlaneDirection, true);
			this.mElectricProvider.SetElectricIconAlignment(this.cboPlaneDirection, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			this.cboPlaneDirection.FormattingEnabled = true;
			this.cboPlaneDirection.Location = new System.Drawing.Point(20, 232);
			this.cboPlaneDirection.Name = "cboPlaneDirection";
			this.mPropertyProvider.SetPath(this.cboPlaneDirection, "RunParams.PlaneDirection");
			this.cboPlaneDirection.Size = new System.Drawing.Size(261, 21);
			this.cboPlaneDirection.TabIndex = 28;
			// 
			// Cog3DRangeImagePlaneEstimatorEditV2
			// 
			this.Name = "Cog3DRangeImagePlaneEstimatorEditV2";
			this.Size = new System.Drawing.Size(748, 490);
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
			this.tpgGraphics.ResumeLayout(false);
			this.grpDiagnosticGraphics.ResumeLayout(false);
			this.grpDiagnosticGraphics.PerformLayout();
			this.grpInputGraphics.ResumeLayout(false);
			this.grpInputGraphics.PerformLayout();
			this.tpgResult.ResumeLayout(false);
			this.tpgResult.PerformLayout();
			this.grp3DPlane.ResumeLayout(false);
			this.grp3DPlane.PerformLayout();
			this.grpNormal.ResumeLayout(false);
			this.grpNormal.PerformLayout();
			this.grpPoints.ResumeLayout(false);
			this.grpPoints.PerformLayout();
			this.grpNeighborhoodSize.ResumeLayout(false);
			this.grpNeighborhoodSize.PerformLayout();
			this.grpFitMethod.ResumeLayout(false);
			this.grpFitMethod.PerformLayout();
			this.grpArea.ResumeLayout(false);
			this.grpArea.PerformLayout();
			this.tpgFitting.ResumeLayout(false);
			this.tpgFitting.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
