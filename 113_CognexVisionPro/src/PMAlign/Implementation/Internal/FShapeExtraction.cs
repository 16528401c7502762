/*
 * Hosts a modal dialog for editing a CogShapeExtract operator's settings and running it on a
 * training image inside a training rectangle. A caller supplies the operator, image and region
 * through the properties; each setter rebinds the Cognex input controls and refreshes which
 * controls are enabled. OK runs Execute and hands the resulting shape models to ShapesExtracted,
 * while Cancel, or OK with a missing input, raises ShapeExtractionCanceled. The form listens to
 * the operator's Changed event and reports proximity-shape swaps through ProximityShapeChange,
 * including a final change to null when the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;

namespace Cognex.VisionPro.PMAlign.Implementation.Internal
{
	public class FShapeExtraction : Form
	{
		#region " Windows Form Designer generated code "

		/// <summary>
		/// Operator being edited; the form subscribes to its Changed event while it is assigned and
		/// unsubscribes on replacement and in Dispose.
		/// </summary>
		private CogShapeExtract mExtractOperator;
		/// <summary>
		/// Rectangle passed to Execute as the region; SetProximityShape also takes its space name,
		/// color and center from it.
		/// </summary>
		private CogRectangle mTrainingRegion;
		private ICogImage mTrainingImage;
		/// <summary>
		/// Last proximity shape reported to listeners, kept so the next change can be sent as an
		/// old/new pair.
		/// </summary>
		private ICogShape mProximityShape;

		public event ProximityShapeChangeDelegate ProximityShapeChange;
		public event ShapesExtractedDelegate ShapesExtracted;
		public event ShapeExtractionCanceledDelegate ShapeExtractionCanceled;
		public event UnloadingDelegate Unloading;

		public delegate void ProximityShapeChangeDelegate(ICogShape oldShape, ICogShape newShape);
		public delegate void ShapesExtractedDelegate(ICogShapeModelCollection extractedShapes);
		public delegate void ShapeExtractionCanceledDelegate();
		public delegate void UnloadingDelegate();

		/// <summary>
		/// Swapping the operator unhooks the old one first and hooks the new one only at the end,
		/// so work done here does not re-enter mExtractOperator_Changed.
		/// </summary>
		public CogShapeExtract ExtractOperator
		{
			get { return mExtractOperator; }
			set
			{
				ICogShape oldProximityShape = null;
				if (mExtractOperator != null)
				{
					oldProximityShape = mExtractOperator.ProximityShape;
					mExtractOperator.Changed -= new CogChangedEventHandler(this.mExtractOperator_Changed);
				}
				mExtractOperator = value;
				UpdateReferences();
				if (mExtractOperator == null)
				{
					mProximityShape = null;
				}
				else
				{
					mProximityShape = mExtractOperator.ProximityShape;
					if (mProximityShape != null)
					{
						// The handler is detached while the combo is synced to the operator's
						// shape; otherwise the index change would call SetProximityShape and
						// replace that shape with a freshly built default one.
						cboProximityShape.SelectedIndexChanged -= new System.EventHandler(cboProximityShape_SelectedIndexChanged);
						// If the shape's type name is not among the six listed items, IndexOf
						// returns -1 and the combo shows no selection.
						cboProximityShape.SelectedIndex = cboProximityShape.Items.IndexOf(mProximityShape.GetType().Name);
						cboProximityShape.SelectedIndexChanged += new System.EventHandler(cboProximityShape_SelectedIndexChanged);
					}
				}
				// Reference comparison: listeners hear of a change only when the new operator
				// carries a different shape object, including a change to or from null.
				if (mProximityShape != oldProximityShape && ProximityShapeChange != null)
				{
					ProximityShapeChange(oldProximityShape,
								mProximityShape);
				}
				if (mExtractOperator != null)
				{
					mExtractOperator.Changed += new CogChangedEventHandler(this.mExtractOperator_Changed);
				}
			}
		}
		/// <summary>
		/// Setting the region or image reruns UpdateReferences, mainly so the OK button's enabled
		/// state follows the three required inputs.
		/// </summary>
		public CogRectangle TrainingRegion
		{
			get { return mTrainingRegion; }
			set
			{
				mTrainingRegion = value;
				UpdateReferences();
			}
		}
		public ICogImage TrainingImage
		{
			get { return mTrainingImage; }
			set
			{
				mTrainingImage = value;
				UpdateReferences();
			}
		}
		/// <summary>
		/// Write-only switch applied to all 18 Cognex input controls on the form.
		/// </summary>
		public bool ShowToolTips
		{
			set
			{
				numContrastThreshold.ShowToolTips = value;
				numConnectTolerance.ShowToolTips = value;
				cbPerimeterLimitsEnabled.ShowToolTips = value;
				numPerimeterLimitMin.ShowToolTips = value;
				numPerimeterLimitMax.ShowToolTips = value;
				cboProximityShape.ShowToolTips = value;
				rbRankMode_Contrast.ShowToolTips = value;
				rbRankMode_Perimeter.ShowToolTips = value;
				rbRankMode_Proximity.ShowToolTips = value;
				chkVocabulary_LineSegment.ShowToolTips = value;
				chkVocabulary_Circle.ShowToolTips = value;
				chkVocabulary_Ellipse.ShowToolTips = value;
				chkVocabulary_CircularArc.ShowToolTips = value;
				chkVocabulary_EllipticalArc.ShowToolTips = value;
				cboClosure.ShowToolTips = value;
				cboPolarity.ShowToolTips = value;
				numApproximationTolerance.ShowToolTips = value;
				numMaxShapes.ShowToolTips = value;
			}
		}

		/// <summary>
		/// InitializeComponent must run first to create the controls; captions are then localized,
		/// and the binding setup fills combo lists using localized strings.
		/// </summary>
		public FShapeExtraction()
		{
			InitializeComponent();
			LoadLocalizedCaptions();
			InitializeCognexControls();
		}

		/// <summary>
		/// Each control's Path names the operator property it edits; the Subject is assigned later
		/// by UpdateReferences. The three rank-mode radio buttons share the RankMode path and
		/// differ by Value, and the five vocabulary boxes share Vocabulary and differ by BitFlag.
		/// </summary>
		private void InitializeCognexControls()
		{
			numContrastThreshold.Path = "ContrastThreshold";
			numConnectTolerance.Path = "ConnectTolerance";
			cbPerimeterLimitsEnabled.Path = "PerimeterLimitsEnabled";
			numPerimeterLimitMin.Path = "PerimeterLimitMin";
			numPerimeterLimitMax.Path = "PerimeterLimitMax";
			rbRankMode_Perimeter.Path = "RankMode";
			rbRankMode_Perimeter.Value = "0";
			rbRankMode_Perimeter.Value = CogShapeExtractRankModeConstants.Perimeter.ToString();
			rbRankMode_Contrast.Path = "RankMode";
			rbRankMode_Contrast.Value = "1";
			rbRankMode_Contrast.Value = CogShapeExtractRankModeConstants.Contrast.ToString();
			rbRankMode_Proximity.Path = "RankMode";
			rbRankMode_Proximity.Value = "2";
			rbRankMode_Proximity.Value = CogShapeExtractRankModeConstants.Proximity.ToString();
			chkVocabulary_LineSegment.Path = "Vocabulary";
			chkVocabulary_LineSegment.BitFlag = CogShapeExtractVocabularyConstants.LineSegment.ToString();
			chkVocabulary_Circle.Path = "Vocabulary";
			chkVocabulary_Circle.BitFlag = CogShapeExtractVocabularyConstants.Circle.ToString();
			chkVocabulary_Ellipse.Path = "Vocabulary";
			chkVocabulary_Ellipse.BitFlag = CogShapeExtractVocabularyConstants.Ellipse.ToString();
			chkVocabulary_CircularArc.Path = "Vocabulary";
			chkVocabulary_CircularArc.BitFlag = CogShapeExtractVocabularyConstants.CircularArc.ToString();
			chkVocabulary_EllipticalArc.Path = "Vocabulary";
			chkVocabulary_EllipticalArc.BitFlag = CogShapeExtractVocabularyConstants.EllipticalArc.ToString();
			cboClosure.Path = "Closure";
			cboPolarity.Path = "Polarity";
			numApproximationTolerance.Path = "ApproximationTolerance";
			numMaxShapes.Path = "MaxNumShapes";
			cboProximityShape.Items.Add(typeof(CogPointMarker).Name);
			cboProximityShape.Items.Add(typeof(CogLineSegment).Name);
			cboProximityShape.Items.Add(typeof(CogEllipticalArc).Name);
			cboProximityShape.Items.Add(typeof(CogRectangleAffine).Name);
			cboProximityShape.Items.Add(typeof(CogCircle).Name);
			cboProximityShape.Items.Add(typeof(CogEllipse).Name);
			// Selecting the first shape here raises SelectedIndexChanged, but the handler returns
			// at once because no operator is assigned yet during construction.
			cboProximityShape.SelectedIndex = 0;
			UpdateComboBoxes();
			if (mExtractOperator != null)
			{
				mExtractOperator.Changed += new CogChangedEventHandler(this.mExtractOperator_Changed);
			}
		}

		/// <summary>
		/// Replaces each designer placeholder caption and tooltip with the string found under its
		/// resource key.
		/// </summary>
		private void LoadLocalizedCaptions()
		{
			Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractionTitle");
			gbEdgeChainExtraction.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractionGbEdgeChainExtraction");
			lblContrastThreshold.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractionlblContrastThreshold");
			lblConnectTolerance.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractionlblConnectTolerance");
			cbPerimeterLimitsEnabled.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractioncbPerimeterLimitsEnabled");
			lblPerimeterLimitMin.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractionlblPerimeterLimitMin");
			lblPerimeterLimitMax.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractionlblPerimeterLimitMax");
			gbRankMode.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractiongbRankMode");
			rbRankMode_Perimeter.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractionrbRankModePerimeter");
			rbRankMode_Contrast.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractionrbRankModeContrast");
			rbRankMode_Proximity.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractionrbRankModeProximity");
			lblProximityShape.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractionlblProximityShape");
			gbExtractShapeAs.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractiongbExtractShapeAs");
			chkVocabulary_LineSegment.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractionchkVocabularyLineSegment");
			chkVocabulary_Circle.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractionchkVocabularyCircle");
			chkVocabulary_Ellipse.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractionchkVocabularyEllipse");
			chkVocabulary_CircularArc.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractionchkVocabularyCircularArc");
			chkVocabulary_EllipticalArc.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractionchkVocabularyEllipticalArc");
			lblClosure.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractionlblClosure");
			lblPolarity.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractionlblPolarity");
			lblApproximationTolerance.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractionlblApproximationTolerance");
			lblMaximumNumShapes.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractionlblMaximumNumShapes");
			btnOK.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractionbtnOK");
			btnCancel.Text = CogPMAlignEditV2.LocalizeString("RkShapeExtractionbtnCancel");
			numContrastThreshold.ToolTipText = CogPMAlignEditV2.LocalizeString("RkShapeExtractionToolTipnumContrastThreshold");
			numConnectTolerance.ToolTipText = CogPMAlignEditV2.LocalizeString("RkShapeExtractionToolTipnumConnectTolerance");
			cbPerimeterLimitsEnabled.ToolTipText = CogPMAlignEditV2.LocalizeString("RkShapeExtractionToolTipcbPerimeterLimitsEnabled");
			numPerimeterLimitMin.ToolTipText = CogPMAlignEditV2.LocalizeString("RkShapeExtractionToolTipnumPerimeterLimitMin");
			numPerimeterLimitMax.ToolTipText = CogPMAlignEditV2.LocalizeString("RkShapeExtractionToolTipnumPerimeterLimitMax");
			rbRankMode_Perimeter.ToolTipText = CogPMAlignEditV2.LocalizeString("RkShapeExtractionToolTiprbRankModePerimeter");
			rbRankMode_Contrast.ToolTipText = CogPMAlignEditV2.LocalizeString("RkShapeExtractionToolTiprbRankModeContrast");
			rbRankMode_Proximity.ToolTipText = CogPMAlignEditV2.LocalizeString("RkShapeExtractionToolTiprbRankModeProximity");
			cboProximityShape.ToolTipText = CogPMAlignEditV2.LocalizeString("RkShapeExtractionToolTipcboProximityShape");
			chkVocabulary_LineSegment.ToolTipText = CogPMAlignEditV2.LocalizeString("RkShapeExtractionToolTipchkVocabularyLineSegment");
			chkVocabulary_Circle.ToolTipText = CogPMAlignEditV2.LocalizeString("RkShapeExtractionToolTipchkVocabularyCircle");
			chkVocabulary_Ellipse.ToolTipText = CogPMAlignEditV2.LocalizeString("RkShapeExtractionToolTipchkVocabularyEllipse");
			chkVocabulary_CircularArc.ToolTipText = CogPMAlignEditV2.LocalizeString("RkShapeExtractionToolTipchkVocabularyCircularArc");
			chkVocabulary_EllipticalArc.ToolTipText = CogPMAlignEditV2.LocalizeString("RkShapeExtractionToolTipchkVocabularyEllipticalArc");
			cboClosure.ToolTipText = CogPMAlignEditV2.LocalizeString("RkShapeExtractionToolTipcboClosure");
			cboPolarity.ToolTipText = CogPMAlignEditV2.LocalizeString("RkShapeExtractionToolTipcboPolarity");
			numApproximationTolerance.ToolTipText = CogPMAlignEditV2.LocalizeString("RkShapeExtractionToolTipnumApproximationTolerance");
			numMaxShapes.ToolTipText = CogPMAlignEditV2.LocalizeString("RkShapeExtractionToolTipnumMaxShapes");
		}

		/// <summary>
		/// Listeners are told of the cancel before Close, so the event runs while the form is still
		/// open.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			RaiseShapeExtractionCanceled();
			Close();
		}

		private void RaiseShapeExtractionCanceled()
		{
			if (ShapeExtractionCanceled != null)
			{
				ShapeExtractionCanceled();
			}
		}

		/// <summary>
		/// Extraction runs only when image, region and operator are all set; otherwise the press
		/// counts as a cancel. If Execute throws, the message is shown and the form stays open so
		/// settings can be adjusted and retried.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			bool closeForm = true;
			if (mTrainingImage != null && mTrainingRegion != null && mExtractOperator != null)
			{
				try
				{
					ICogShapeModelCollection extractedShapes = mExtractOperator.Execute(mTrainingImage, mTrainingRegion);
					if (ShapesExtracted != null)
					{
						ShapesExtracted(extractedShapes);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
					closeForm = false;
				}
			}
			else
			{
				RaiseShapeExtractionCanceled();
			}
			if (closeForm)
			{
				Close();
			}
		}

		/// <summary>
		/// On every close path, listeners are sent a change from the current proximity shape to
		/// null; the field itself is left unchanged.
		/// </summary>
		private void FShapeExtraction_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (mProximityShape != null && ProximityShapeChange != null)
			{
				ProximityShapeChange(mProximityShape, null);
			}
		}

		/// <summary>
		/// Runs on any operator change: refreshes enabled states, then, if the operator now holds a
		/// different proximity shape, raises the change before updating the field so the old shape
		/// is still the one passed.
		/// </summary>
		private void mExtractOperator_Changed(object sender, CogChangedEventArgs e)
		{
			UpdateEnabledDependencies();
			if (mExtractOperator.ProximityShape != mProximityShape)
			{
				if (ProximityShapeChange != null)
				{
					ProximityShapeChange(mProximityShape, mExtractOperator.ProximityShape);
				}
				mProximityShape = mExtractOperator.ProximityShape;
			}
		}

		/// <summary>
		/// Leaving Proximity mode clears the operator's proximity shape; entering it builds a new
		/// shape of the type currently chosen in the combo.
		/// </summary>
		private void rbRankMode_Proximity_CheckedChanged(object sender, System.EventArgs e)
		{
			if (mExtractOperator == null)
			{
				return;
			}
			if (!rbRankMode_Proximity.Checked)
			{
				mExtractOperator.ProximityShape = null;
			}
			else
			{
				SetProximityShape(cboProximityShape.SelectedItem.ToString());
			}
		}

		private void cboProximityShape_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (mExtractOperator == null)
			{
				return;
			}
			SetProximityShape(cboProximityShape.SelectedItem.ToString());
		}

		/// <summary>
		/// Keeps at least one shape type selected: if this change left all five boxes unchecked,
		/// the box just cleared is checked again, which re-enters this handler with one box checked
		/// and stops there.
		/// </summary>
		private void chkVocabulary_CheckedChanged(object sender, System.EventArgs e)
		{
			bool atLeastOneChecked = chkVocabulary_LineSegment.Checked | chkVocabulary_Circle.Checked | chkVocabulary_Ellipse.Checked | chkVocabulary_CircularArc.Checked | chkVocabulary_EllipticalArc.Checked;
			if (!atLeastOneChecked)
			{
				((CheckBox)sender).Checked = true;
			}
		}

		private void FShapeExtraction_Load(object sender, System.EventArgs e)
		{
			AlignForm();
		}

		/// <summary>
		/// Builds a new shape of the named type, makes it interactive in the region's space with
		/// all degrees of freedom and the region's color, sizes it, then stores it on the operator.
		/// </summary>
		private void SetProximityShape(string newVal)
		{
			if (mExtractOperator != null)
			{
				ICogShape shape = null;
				if (newVal == typeof(CogPointMarker).Name)
				{
					shape = new CogPointMarker();
				}
				else if (newVal == typeof(CogLineSegment).Name)
				{
					shape = new CogLineSegment();
				}
				else if (newVal == typeof(CogEllipticalArc).Name)
				{
					shape = new CogEllipticalArc();
				}
				else if (newVal == typeof(CogRectangleAffine).Name)
				{
					shape = new CogRectangleAffine();
				}
				else if (newVal == typeof(CogCircle).Name)
				{
					shape = new CogCircle();
				}
				else if (newVal == typeof(CogEllipse).Name)
				{
					shape = new CogEllipse();
				}

				ICogGraphicInteractive graphic = (ICogGraphicInteractive)shape;
				graphic.SelectedSpaceName = mTrainingRegion.SelectedSpaceName;
				graphic.Interactive = true;
				CogSynthModelEditorV2.SetGraphicDOFAll(graphic);
				graphic.Color = mTrainingRegion.Color;
				graphic.SelectedColor = graphic.Color;
				graphic.DragColor = graphic.Color;

				CogRectangle boundingBox = null;
				// With no earlier shape, the new shape keeps its default enclosing size but is
				// centered on the region; for example, a region centered at (100, 50) gives a box
				// of that default size centered at (100, 50).
				if (mExtractOperator.ProximityShape == null)
				{
					boundingBox = shape.EnclosingRectangle(CogCopyShapeConstants.All);
					boundingBox.SetCenterWidthHeight(mTrainingRegion.CenterX, mTrainingRegion.CenterY, boundingBox.Width, boundingBox.Height);
				}
				else
				{
					// With an earlier shape, the new one takes over its enclosing box so a type
					// switch keeps position and size. A box with width or height at or below
					// EPSILON, as from a point marker or a horizontal line, keeps its center but
					// takes the new shape's default width and height.
					boundingBox = mExtractOperator.ProximityShape.EnclosingRectangle(CogCopyShapeConstants.All);
					if (boundingBox.Width <= CogSynthModelEditorV2.EPSILON || boundingBox.Height <= CogSynthModelEditorV2.EPSILON)
					{
						boundingBox.SetCenterWidthHeight(boundingBox.CenterX, boundingBox.CenterY, shape.EnclosingRectangle(CogCopyShapeConstants.All).Width,
										 shape.EnclosingRectangle(CogCopyShapeConstants.All).Height);
					}
				}
				shape.FitToBoundingBox(boundingBox);
				// Assigning the shape raises the operator's Changed event through which the swap
				// is reported to listeners; mProximityShape is updated there, not here.
				mExtractOperator.ProximityShape = shape;
			}
		}

		/// <summary>
		/// Points all 18 bound controls at the current operator (null detaches them) and then
		/// re-evaluates enabled states.
		/// </summary>
		private void UpdateReferences()
		{
			numContrastThreshold.Subject = mExtractOperator;
			numConnectTolerance.Subject = mExtractOperator;
			cbPerimeterLimitsEnabled.Subject = mExtractOperator;
			numPerimeterLimitMin.Subject = mExtractOperator;
			numPerimeterLimitMax.Subject = mExtractOperator;
			rbRankMode_Perimeter.Subject = mExtractOperator;
			rbRankMode_Contrast.Subject = mExtractOperator;
			rbRankMode_Proximity.Subject = mExtractOperator;
			cboProximityShape.Subject = mExtractOperator;
			chkVocabulary_LineSegment.Subject = mExtractOperator;
			chkVocabulary_Circle.Subject = mExtractOperator;
			chkVocabulary_Ellipse.Subject = mExtractOperator;
			chkVocabulary_CircularArc.Subject = mExtractOperator;
			chkVocabulary_EllipticalArc.Subject = mExtractOperator;
			cboClosure.Subject = mExtractOperator;
			cboPolarity.Subject = mExtractOperator;
			numApproximationTolerance.Subject = mExtractOperator;
			numMaxShapes.Subject = mExtractOperator;
			UpdateEnabledDependencies();
		}

		/// <summary>
		/// Perimeter min and max are editable only while the operator has perimeter limits on, the
		/// proximity-shape combo only in Proximity rank mode, and OK only when operator, region and
		/// image are all present.
		/// </summary>
		private void UpdateEnabledDependencies()
		{
			bool perimeterLimitsEnabled = false;
			if (mExtractOperator != null)
			{
				perimeterLimitsEnabled = mExtractOperator.PerimeterLimitsEnabled;
			}
			numPerimeterLimitMin.Enabled = perimeterLimitsEnabled;
			numPerimeterLimitMax.Enabled = perimeterLimitsEnabled;
			if (mExtractOperator == null)
			{
				cboProximityShape.Enabled = false;
			}
			else
			{
				cboProximityShape.Enabled = (mExtractOperator.RankMode == CogShapeExtractRankModeConstants.Proximity);
			}
			btnOK.Enabled = (mExtractOperator != null && mTrainingRegion != null && mTrainingImage != null);
		}

		/// <summary>
		/// Rebuilds the Closure and Polarity lists from localized strings, each item carrying its
		/// enum value, while keeping the previously selected position. No selection (-1), as on the
		/// first call, falls back to the first item.
		/// </summary>
		private void UpdateComboBoxes()
		{
			int prevIndex = cboClosure.SelectedIndex;
			if (prevIndex == -1)
				prevIndex = 0;
			cboClosure.Items.Clear();
			cboClosure.AddItems(CogPMAlignEditV2.LocalizeString("RkCogShapeExtractClosureConstantsDontCare"), (int)CogShapeExtractClosureConstants.DontCare);
			cboClosure.AddItems(CogPMAlignEditV2.LocalizeString("RkCogShapeExtractClosureConstantsOpen"), (int)CogShapeExtractClosureConstants.Open);
			cboClosure.AddItems(CogPMAlignEditV2.LocalizeString("RkCogShapeExtractClosureConstantsClosed"), (int)CogShapeExtractClosureConstants.Closed);
			cboClosure.SelectedIndex = prevIndex;

			prevIndex = cboPolarity.SelectedIndex;
			if (prevIndex == -1)
				prevIndex = 0;
			cboPolarity.Items.Clear();
			cboPolarity.AddItems(CogPMAlignEditV2.LocalizeString("RkCogShapeExtractPolarityConstantsDontCare"), (int)CogShapeExtractPolarityConstants.DontCare);
			cboPolarity.AddItems(CogPMAlignEditV2.LocalizeString("RkCogShapeExtractPolarityConstantsLightOnDark"), (int)CogShapeExtractPolarityConstants.LightOnDark);
			cboPolarity.AddItems(CogPMAlignEditV2.LocalizeString("RkCogShapeExtractPolarityConstantsDarkOnLight"), (int)CogShapeExtractPolarityConstants.DarkOnLight);
			cboPolarity.SelectedIndex = prevIndex;
		}

		/// <summary>
		/// Sizes the form to end 38 pixels below the OK button; with the designer layout that is
		/// 326 + 23 + 38 = 387.
		/// </summary>
		private void AlignForm()
		{
			int height = btnOK.Location.Y + btnOK.Height + 38;
			Height = height;
		}
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if ((components != null))
				{
					components.Dispose();
				}
				// Unhooking stops the operator from holding a reference to the disposed form and
				// calling its handler after disposal.
				if (mExtractOperator != null)
				{
					mExtractOperator.Changed -= new CogChangedEventHandler(this.mExtractOperator_Changed);
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Controls created in InitializeComponent; the Cognex number boxes, check boxes, radio
		/// buttons and combos edit operator properties once their Subject is set.
		/// </summary>
		internal System.Windows.Forms.GroupBox gbEdgeChainExtraction;
        internal System.Windows.Forms.GroupBox gbExtractShapeAs;
        internal System.Windows.Forms.GroupBox gbRankMode;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.Button btnCancel;
		internal Cognex.VisionPro.CogCheckBox cbPerimeterLimitsEnabled;
		internal Cognex.VisionPro.CogNumberBox numConnectTolerance;
		internal Cognex.VisionPro.CogNumberBox numContrastThreshold;
        internal System.Windows.Forms.Label lblConnectTolerance;
        internal System.Windows.Forms.Label lblContrastThreshold;
        internal System.Windows.Forms.Label lblPerimeterLimitMax;
        internal System.Windows.Forms.Label lblPerimeterLimitMin;
		internal Cognex.VisionPro.CogNumberBox numPerimeterLimitMax;
		internal Cognex.VisionPro.CogNumberBox numPerimeterLimitMin;
		internal Cognex.VisionPro.CogRadioButton rbRankMode_Proximity;
		internal Cognex.VisionPro.CogRadioButton rbRankMode_Contrast;
		internal Cognex.VisionPro.CogRadioButton rbRankMode_Perimeter;
        internal System.Windows.Forms.Label lblProximityShape;
		internal Cognex.VisionPro.CogComboBox cboProximityShape;
		internal Cognex.VisionPro.CogCheckBox chkVocabulary_LineSegment;
        internal System.Windows.Forms.Label lblPolarity;
        internal System.Windows.Forms.Label lblClosure;
		internal Cognex.VisionPro.CogComboBox cboPolarity;
		internal Cognex.VisionPro.CogComboBox cboClosure;
		internal Cognex.VisionPro.CogCheckBox chkVocabulary_EllipticalArc;
		internal Cognex.VisionPro.CogCheckBox chkVocabulary_CircularArc;
		internal Cognex.VisionPro.CogCheckBox chkVocabulary_Ellipse;
		internal Cognex.VisionPro.CogCheckBox chkVocabulary_Circle;
		internal System.Windows.Forms.Label lblMaximumNumShapes;
		internal System.Windows.Forms.Label lblApproximationTolerance;
		internal Cognex.VisionPro.CogNumberBox numMaxShapes;
		internal Cognex.VisionPro.CogNumberBox numApproximationTolerance;
		/// <summary>
		/// Creates and lays out the three group boxes and two buttons, and wires the five
		/// vocabulary boxes to one shared handler plus the proximity radio, proximity combo,
		/// buttons, FormClosing and Load events. The tilde-wrapped texts are placeholders that
		/// LoadLocalizedCaptions overwrites.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			gbEdgeChainExtraction = new System.Windows.Forms.GroupBox();
			lblPerimeterLimitMax = new System.Windows.Forms.Label();
			lblPerimeterLimitMin = new System.Windows.Forms.Label();
			numPerimeterLimitMax = new Cognex.VisionPro.CogNumberBox();
			numPerimeterLimitMin = new Cognex.VisionPro.CogNumberBox();
			cbPerimeterLimitsEnabled = new Cognex.VisionPro.CogCheckBox();
			numConnectTolerance = new Cognex.VisionPro.CogNumberBox();
			numContrastThreshold = new Cognex.VisionPro.CogNumberBox();
			lblConnectTolerance = new System.Windows.Forms.Label();
			lblContrastThreshold = new System.Windows.Forms.Label();
			gbExtractShapeAs = new System.Windows.Forms.GroupBox();
			lblMaximumNumShapes = new System.Windows.Forms.Label();
			lblApproximationTolerance = new System.Windows.Forms.Label();
			numMaxShapes = new Cognex.VisionPro.CogNumberBox();
			numApproximationTolerance = new Cognex.VisionPro.CogNumberBox();
			lblPolarity = new System.Windows.Forms.Label();
			lblClosure = new System.Windows.Forms.Label();
			cboPolarity = new Cognex.VisionPro.CogComboBox();
			cboClosure = new Cognex.VisionPro.CogComboBox();
			chkVocabulary_EllipticalArc = new Cognex.VisionPro.CogCheckBox();
			chkVocabulary_CircularArc = new Cognex.VisionPro.CogCheckBox();
			chkVocabulary_Ellipse = new Cognex.VisionPro.CogCheckBox();
			chkVocabulary_Circle = new Cognex.VisionPro.CogCheckBox();
			chkVocabulary_LineSegment = new Cognex.VisionPro.CogCheckBox();
			gbRankMode = new System.Windows.Forms.GroupBox();
			lblProximityShape = new System.Windows.Forms.Label();
			cboProximityShape = new Cognex.VisionPro.CogComboBox();
			rbRankMode_Proximity = new Cognex.VisionPro.CogRadioButton();
			rbRankMode_Contrast = new Cognex.VisionPro.CogRadioButton();
			rbRankMode_Perimeter = new Cognex.VisionPro.CogRadioButton();
			btnOK = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			gbEdgeChainExtraction.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(numPerimeterLimitMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(numPerimeterLimitMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(numConnectTolerance)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(numContrastThreshold)).BeginInit();
			gbExtractShapeAs.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(numMaxShapes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(numApproximationTolerance)).BeginInit();
			gbRankMode.SuspendLayout();
			SuspendLayout();
			gbEdgeChainExtraction.Controls.Add(lblPerimeterLimitMax);
			gbEdgeChainExtraction.Controls.Add(lblPerimeterLimitMin);
			gbEdgeChainExtraction.Controls.Add(numPerimeterLimitMax);
			gbEdgeChainExtraction.Controls.Add(numPerimeterLimitMin);
			gbEdgeChainExtraction.Controls.Add(cbPerimeterLimitsEnabled);
			gbEdgeChainExtraction.Controls.Add(numConnectTolerance);
			gbEdgeChainExtraction.Controls.Add(numContrastThreshold);
			gbEdgeChainExtraction.Controls.Add(lblConnectTolerance);
			gbEdgeChainExtraction.Controls.Add(lblContrastThreshold);
			gbEdgeChainExtraction.Location = new System.Drawing.Point(12, 12);
			gbEdgeChainExtraction.Name = "gbEdgeChainExtraction";
			gbEdgeChainExtraction.Size = new System.Drawing.Size(295, 150);
			gbEdgeChainExtraction.TabIndex = 0;
			gbEdgeChainExtraction.TabStop = false;
			gbEdgeChainExtraction.Text = "~Edge Chain Extraction~";
			lblPerimeterLimitMax.Location = new System.Drawing.Point(25, 127);
			lblPerimeterLimitMax.Name = "lblPerimeterLimitMax";
			lblPerimeterLimitMax.Size = new System.Drawing.Size(108, 23);
			lblPerimeterLimitMax.TabIndex = 8;
			lblPerimeterLimitMax.Text = "~Maximum:~";
			lblPerimeterLimitMin.Location = new System.Drawing.Point(25, 101);
			lblPerimeterLimitMin.Name = "lblPerimeterLimitMin";
			lblPerimeterLimitMin.Size = new System.Drawing.Size(108, 23);
			lblPerimeterLimitMin.TabIndex = 7;
			lblPerimeterLimitMin.Text = "~Minimum:~";
			numPerimeterLimitMax.Electric = false;
			numPerimeterLimitMax.Location = new System.Drawing.Point(139, 125);
			numPerimeterLimitMax.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
			numPerimeterLimitMax.Minimum = new decimal(new int[] { 1, 0, 0, 393216 });
			numPerimeterLimitMax.Name = "numPerimeterLimitMax";
			numPerimeterLimitMax.Path = null;
			numPerimeterLimitMax.ShowToolTips = true;
			numPerimeterLimitMax.Size = new System.Drawing.Size(97, 20);
			numPerimeterLimitMax.Subject = null;
			numPerimeterLimitMax.TabIndex = 6;
			numPerimeterLimitMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			numPerimeterLimitMax.ToolTipText = "~The maximum allowed perimeter length of extracted shapes when Perimeter Limits is checked.";
			numPerimeterLimitMax.UseAngleUnit = false;
			numPerimeterLimitMax.Value = new decimal(new int[] { 1, 0, 0, 0 });
			numPerimeterLimitMin.Electric = false;
			numPerimeterLimitMin.Location = new System.Drawing.Point(139, 99);
			numPerimeterLimitMin.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
			numPerimeterLimitMin.Name = "numPerimeterLimitMin";
			numPerimeterLimitMin.Path = null;
			numPerimeterLimitMin.ShowToolTips = true;
			numPerimeterLimitMin.Size = new System.Drawing.Size(97, 20);
			numPerimeterLimitMin.Subject = null;
			numPerimeterLimitMin.TabIndex = 5;
			numPerimeterLimitMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			numPerimeterLimitMin.ToolTipText = "~The minimum allowed perimeter length of extracted shapes when Perimeter Limits is checked.";
			numPerimeterLimitMin.UseAngleUnit = false;
			numPerimeterLimitMin.Value = new decimal(new int[] { 1, 0, 0, 0 });
			cbPerimeterLimitsEnabled.BitFlag = null;
			cbPerimeterLimitsEnabled.CheckedValue = 1;
			cbPerimeterLimitsEnabled.Electric = false;
			cbPerimeterLimitsEnabled.Location = new System.Drawing.Point(9, 81);
			cbPerimeterLimitsEnabled.Name = "cbPerimeterLimitsEnabled";
			cbPerimeterLimitsEnabled.Path = null;
			cbPerimeterLimitsEnabled.ShowToolTips = true;
			cbPerimeterLimitsEnabled.Size = new System.Drawing.Size(208, 24);
			cbPerimeterLimitsEnabled.Subject = null;
			cbPerimeterLimitsEnabled.TabIndex = 4;
			cbPerimeterLimitsEnabled.Text = "~Perimeter Limits~";
			cbPerimeterLimitsEnabled.ToolTipText = "~If true then only shapes with perimeter length within the limits specified by Minimum and Maximum will be extracted.";
			cbPerimeterLimitsEnabled.UnCheckedValue = 0;
			cbPerimeterLimitsEnabled.UseVisualStyleBackColor = true;
			numConnectTolerance.Electric = false;
			numConnectTolerance.Location = new System.Drawing.Point(192, 51);
			numConnectTolerance.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
			numConnectTolerance.Name = "numConnectTolerance";
			numConnectTolerance.Path = null;
			numConnectTolerance.ShowToolTips = true;
			numConnectTolerance.Size = new System.Drawing.Size(97, 20);
			numConnectTolerance.Subject = null;
			numConnectTolerance.TabIndex = 3;
			numConnectTolerance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			numConnectTolerance.ToolTipText = "~If the distance between two endpoints of raw edge chains is less than this tolerance then the chains will be connected into a single chain.";
			numConnectTolerance.UseAngleUnit = false;
			numConnectTolerance.Value = new decimal(new int[] { 1, 0, 0, 0 });
			numContrastThreshold.Electric = false;
			numContrastThreshold.Location = new System.Drawing.Point(192, 23);
			numContrastThreshold.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
			numContrastThreshold.Name = "numContrastThreshold";
			numContrastThreshold.Path = null;
			numContrastThreshold.ShowToolTips = true;
			numContrastThreshold.Size = new System.Drawing.Size(97, 20);
			numContrastThreshold.Subject = null;
			numContrastThreshold.TabIndex = 2;
			numContrastThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			numContrastThreshold.ToolTipText = "~The minimum absolute contrast difference used when extracting raw edge data from the input image.";
			numContrastThreshold.UseAngleUnit = false;
			lblConnectTolerance.Location = new System.Drawing.Point(6, 53);
			lblConnectTolerance.Name = "lblConnectTolerance";
			lblConnectTolerance.Size = new System.Drawing.Size(180, 23);
			lblConnectTolerance.TabIndex = 1;
			lblConnectTolerance.Text = "~Connect Tolerance:~";
			lblContrastThreshold.Location = new System.Drawing.Point(6, 25);
			lblContrastThreshold.Name = "lblContrastThreshold";
			lblContrastThreshold.Size = new System.Drawing.Size(180, 23);
			lblContrastThreshold.TabIndex = 0;
			lblContrastThreshold.Text = "~Contrast Threshold:~";
			gbExtractShapeAs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			gbExtractShapeAs.Controls.Add(lblMaximumNumShapes);
			gbExtractShapeAs.Controls.Add(lblApproximationTolerance);
			gbExtractShapeAs.Controls.Add(numMaxShapes);
			gbExtractShapeAs.Controls.Add(numApproximationTolerance);
			gbExtractShapeAs.Controls.Add(lblPolarity);
			gbExtractShapeAs.Controls.Add(lblClosure);
			gbExtractShapeAs.Controls.Add(cboPolarity);
			gbExtractShapeAs.Controls.Add(cboClosure);
			gbExtractShapeAs.Controls.Add(chkVocabulary_EllipticalArc);
			gbExtractShapeAs.Controls.Add(chkVocabulary_CircularArc);
			gbExtractShapeAs.Controls.Add(chkVocabulary_Ellipse);
			gbExtractShapeAs.Controls.Add(chkVocabulary_Circle);
			gbExtractShapeAs.Controls.Add(chkVocabulary_LineSegment);
			gbExtractShapeAs.Location = new System.Drawing.Point(313, 12);
			gbExtractShapeAs.Name = "gbExtractShapeAs";
			gbExtractShapeAs.Size = new System.Drawing.Size(295, 308);
			gbExtractShapeAs.TabIndex = 1;
			gbExtractShapeAs.TabStop = false;
			gbExtractShapeAs.Text = "~Extract Shape As~";
			lblMaximumNumShapes.Location = new System.Drawing.Point(19, 276);
			lblMaximumNumShapes.Name = "lblMaximumNumShapes";
			lblMaximumNumShapes.Size = new System.Drawing.Size(182, 23);
			lblMaximumNumShapes.TabIndex = 12;
			lblMaximumNumShapes.Text = "~Maximum Num Shapes:~";
			lblApproximationTolerance.Location = new System.Drawing.Point(16, 249);
			lblApproximationTolerance.Name = "lblApproximationTolerance";
			lblApproximationTolerance.Size = new System.Drawing.Size(185, 23);
			lblApproximationTolerance.TabIndex = 11;
			lblApproximationTolerance.Text = "~Approximation Tolerance:~";
			numMaxShapes.Electric = false;
			numMaxShapes.Location = new System.Drawing.Point(207, 275);
			numMaxShapes.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
			numMaxShapes.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			numMaxShapes.Name = "numMaxShapes";
			numMaxShapes.Path = null;
			numMaxShapes.ShowToolTips = true;
			numMaxShapes.Size = new System.Drawing.Size(82, 20);
			numMaxShapes.Subject = null;
			numMaxShapes.TabIndex = 10;
			numMaxShapes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			numMaxShapes.ToolTipText = "~The maximum number of shapes that will be extracted.";
			numMaxShapes.UseAngleUnit = false;
			numMaxShapes.Value = new decimal(new int[] { 1, 0, 0, 0 });
			numApproximationTolerance.DecimalPlaces = 2;
			numApproximationTolerance.Electric = false;
			numApproximationTolerance.Location = new System.Drawing.Point(207, 247);
			numApproximationTolerance.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
			numApproximationTolerance.Minimum = new decimal(new int[] { 1, 0, 0, 393216 });
			numApproximationTolerance.Name = "numApproximationTolerance";
			numApproximationTolerance.Path = null;
			numApproximationTolerance.ShowToolTips = true;
			numApproximationTolerance.Size = new System.Drawing.Size(82, 20);
			numApproximationTolerance.Subject = null;
			numApproximationTolerance.TabIndex = 9;
			numApproximationTolerance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			numApproximationTolerance.ToolTipText = "~Specifies an upper bound on the deviation of the raw edge data from the approximating shape.";
			numApproximationTolerance.UseAngleUnit = false;
			numApproximationTolerance.Value = new decimal(new int[] { 1, 0, 0, 0 });
			lblPolarity.AutoSize = true;
			lblPolarity.Location = new System.Drawing.Point(19, 204);
			lblPolarity.Name = "lblPolarity";
			lblPolarity.Size = new System.Drawing.Size(157, 13);
			lblPolarity.TabIndex = 8;
			lblPolarity.Text = "~Polarity of Shapes Extracted:~";
			lblClosure.AutoSize = true;
			lblClosure.Location = new System.Drawing.Point(16, 158);
			lblClosure.Name = "lblClosure";
			lblClosure.Size = new System.Drawing.Size(158, 13);
			lblClosure.TabIndex = 7;
			lblClosure.Text = "~Closure of Shapes Extracted:~";
			cboPolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboPolarity.Electric = false;
			cboPolarity.FormattingEnabled = true;
			cboPolarity.Location = new System.Drawing.Point(16, 220);
			cboPolarity.Name = "cboPolarity";
			cboPolarity.Path = null;
			cboPolarity.ShowToolTips = true;
			cboPolarity.Size = new System.Drawing.Size(273, 21);
			cboPolarity.Subject = null;
			cboPolarity.TabIndex = 6;
			cboPolarity.ToolTipText = "~Specifies the desired polarity for extracting closed shapes.  The polarity setting has no effect on the extraction of open shapes.";
			cboClosure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboClosure.Electric = false;
			cboClosure.FormattingEnabled = true;
			cboClosure.Location = new System.Drawing.Point(16, 174);
			cboClosure.Name = "cboClosure";
			cboClosure.Path = null;
			cboClosure.ShowToolTips = true;
			cboClosure.Size = new System.Drawing.Size(273, 21);
			cboClosure.Subject = null;
			cboClosure.TabIndex = 5;
			cboClosure.ToolTipText = "~Indicates whether open and/or closed shapes should be extracted from the input image.";
			chkVocabulary_EllipticalArc.BitFlag = null;
			chkVocabulary_EllipticalArc.CheckedValue = 1;
			chkVocabulary_EllipticalArc.Electric = false;
			chkVocabulary_EllipticalArc.Location = new System.Drawing.Point(16, 131);
			chkVocabulary_EllipticalArc.Name = "chkVocabulary_EllipticalArc";
			chkVocabulary_EllipticalArc.Path = null;
			chkVocabulary_EllipticalArc.ShowToolTips = true;
			chkVocabulary_EllipticalArc.Size = new System.Drawing.Size(273, 24);
			chkVocabulary_EllipticalArc.Subject = null;
			chkVocabulary_EllipticalArc.TabIndex = 4;
			chkVocabulary_EllipticalArc.Text = "~Elliptical Arc~";
			chkVocabulary_EllipticalArc.ToolTipText = "~Setting this checkbox enables extraction of elliptical arcs.  This includes arcs that may be part of a contour.";
			chkVocabulary_EllipticalArc.UnCheckedValue = 0;
			chkVocabulary_EllipticalArc.UseVisualStyleBackColor = true;
			chkVocabulary_EllipticalArc.CheckedChanged += new System.EventHandler(chkVocabulary_CheckedChanged);
			chkVocabulary_CircularArc.BitFlag = null;
			chkVocabulary_CircularArc.CheckedValue = 1;
			chkVocabulary_CircularArc.Electric = false;
			chkVocabulary_CircularArc.Location = new System.Drawing.Point(16, 105);
			chkVocabulary_CircularArc.Name = "chkVocabulary_CircularArc";
			chkVocabulary_CircularArc.Path = null;
			chkVocabulary_CircularArc.ShowToolTips = true;
			chkVocabulary_CircularArc.Size = new System.Drawing.Size(273, 24);
			chkVocabulary_CircularArc.Subject = null;
			chkVocabulary_CircularArc.TabIndex = 3;
			chkVocabulary_CircularArc.Text = "~Circular Arc~";
			chkVocabulary_CircularArc.ToolTipText = "~Setting this checkbox enables extraction of elliptical arcs that are constrained to be circular.  This includes arcs that may be part of a contour.";
			chkVocabulary_CircularArc.UnCheckedValue = 0;
			chkVocabulary_CircularArc.UseVisualStyleBackColor = true;
			chkVocabulary_CircularArc.CheckedChanged += new System.EventHandler(chkVocabulary_CheckedChanged);
			chkVocabulary_Ellipse.BitFlag = null;
			chkVocabulary_Ellipse.CheckedValue = 1;
			chkVocabulary_Ellipse.Electric = false;
			chkVocabulary_Ellipse.Location = new System.Drawing.Point(16, 77);
			chkVocabulary_Ellipse.Name = "chkVocabulary_Ellipse";
			chkVocabulary_Ellipse.Path = null;
			chkVocabulary_Ellipse.ShowToolTips = true;
			chkVocabulary_Ellipse.Size = new System.Drawing.Size(273, 24);
			chkVocabulary_Ellipse.Subject = null;
			chkVocabulary_Ellipse.TabIndex = 2;
			chkVocabulary_Ellipse.Text = "~Ellipse~";
			chkVocabulary_Ellipse.ToolTipText = "~Setting this checkbox enables extraction of ellipses.";
			chkVocabulary_Ellipse.UnCheckedValue = 0;
			chkVocabulary_Ellipse.UseVisualStyleBackColor = true;
			chkVocabulary_Ellipse.CheckedChanged += new System.EventHandler(chkVocabulary_CheckedChanged);
			chkVocabulary_Circle.BitFlag = null;
			chkVocabulary_Circle.CheckedValue = 1;
			chkVocabulary_Circle.Electric = false;
			chkVocabulary_Circle.Location = new System.Drawing.Point(16, 51);
			chkVocabulary_Circle.Name = "chkVocabulary_Circle";
			chkVocabulary_Circle.Path = null;
			chkVocabulary_Circle.ShowToolTips = true;
			chkVocabulary_Circle.Size = new System.Drawing.Size(273, 24);
			chkVocabulary_Circle.Subject = null;
			chkVocabulary_Circle.TabIndex = 1;
			chkVocabulary_Circle.Text = "~Circle~";
			chkVocabulary_Circle.ToolTipText = "~Setting this checkbox enables extraction of circles.";
			chkVocabulary_Circle.UnCheckedValue = 0;
			chkVocabulary_Circle.UseVisualStyleBackColor = true;
			chkVocabulary_Circle.CheckedChanged += new System.EventHandler(chkVocabulary_CheckedChanged);
			chkVocabulary_LineSegment.BitFlag = null;
			chkVocabulary_LineSegment.CheckedValue = 1;
			chkVocabulary_LineSegment.Electric = false;
			chkVocabulary_LineSegment.Location = new System.Drawing.Point(16, 25);
			chkVocabulary_LineSegment.Name = "chkVocabulary_LineSegment";
			chkVocabulary_LineSegment.Path = null;
			chkVocabulary_LineSegment.ShowToolTips = true;
			chkVocabulary_LineSegment.Size = new System.Drawing.Size(273, 24);
			chkVocabulary_LineSegment.Subject = null;
			chkVocabulary_LineSegment.TabIndex = 0;
			chkVocabulary_LineSegment.Text = "~Line Segment~";
			chkVocabulary_LineSegment.ToolTipText = "~Setting this checkbox enables extraction of line segments.  This includes line segments that may be part of a contour.";
			chkVocabulary_LineSegment.UnCheckedValue = 0;
			chkVocabulary_LineSegment.UseVisualStyleBackColor = true;
			chkVocabulary_LineSegment.CheckedChanged += new System.EventHandler(chkVocabulary_CheckedChanged);
			gbRankMode.Controls.Add(lblProximityShape);
			gbRankMode.Controls.Add(cboProximityShape);
			gbRankMode.Controls.Add(rbRankMode_Proximity);
			gbRankMode.Controls.Add(rbRankMode_Contrast);
			gbRankMode.Controls.Add(rbRankMode_Perimeter);
			gbRankMode.Location = new System.Drawing.Point(12, 170);
			gbRankMode.Name = "gbRankMode";
			gbRankMode.Size = new System.Drawing.Size(295, 150);
			gbRankMode.TabIndex = 1;
			gbRankMode.TabStop = false;
			gbRankMode.Text = "~Rank Mode~";
			lblProximityShape.BackColor = System.Drawing.Color.Transparent;
			lblProximityShape.Location = new System.Drawing.Point(40, 97);
			lblProximityShape.Name = "lblProximityShape";
			lblProximityShape.Size = new System.Drawing.Size(249, 23);
			lblProximityShape.TabIndex = 4;
			lblProximityShape.Text = "~Proximity Shape:~";
			cboProximityShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cboProximityShape.Electric = false;
			cboProximityShape.FormattingEnabled = true;
			cboProximityShape.Location = new System.Drawing.Point(43, 120);
			cboProximityShape.Name = "cboProximityShape";
			cboProximityShape.Path = null;
			cboProximityShape.ShowToolTips = true;
			cboProximityShape.Size = new System.Drawing.Size(246, 21);
			cboProximityShape.Subject = null;
			cboProximityShape.TabIndex = 3;
			cboProximityShape.ToolTipText = "~Shape used for ranking extracted shapes when Rank Mode is Proximity.  Shapes are ranked based on their distance from this shape.  Shapes closer to this proximity shape are ranked higher.";
			cboProximityShape.SelectedIndexChanged += new System.EventHandler(cboProximityShape_SelectedIndexChanged);
			rbRankMode_Proximity.Electric = false;
			rbRankMode_Proximity.Location = new System.Drawing.Point(9, 72);
			rbRankMode_Proximity.Name = "rbRankMode_Proximity";
			rbRankMode_Proximity.Path = null;
			rbRankMode_Proximity.ShowToolTips = true;
			rbRankMode_Proximity.Size = new System.Drawing.Size(227, 24);
			rbRankMode_Proximity.Subject = null;
			rbRankMode_Proximity.TabIndex = 2;
			rbRankMode_Proximity.TabStop = true;
			rbRankMode_Proximity.Text = "~Proximity~";
			rbRankMode_Proximity.ToolTipText = "~Rank shapes based on their distance from the shape specified by the selected ProximityShape.  Shapes closer to the proximity shape rank higher.";
			rbRankMode_Proximity.UseVisualStyleBackColor = true;
			rbRankMode_Proximity.Value = null;
			rbRankMode_Proximity.CheckedChanged += new System.EventHandler(rbRankMode_Proximity_CheckedChanged);
			rbRankMode_Contrast.Electric = false;
			rbRankMode_Contrast.Location = new System.Drawing.Point(9, 46);
			rbRankMode_Contrast.Name = "rbRankMode_Contrast";
			rbRankMode_Contrast.Path = null;
			rbRankMode_Contrast.ShowToolTips = true;
			rbRankMode_Contrast.Size = new System.Drawing.Size(227, 24);
			rbRankMode_Contrast.Subject = null;
			rbRankMode_Contrast.TabIndex = 1;
			rbRankMode_Contrast.TabStop = true;
			rbRankMode_Contrast.Text = "~Contrast~";
			rbRankMode_Contrast.ToolTipText = "~Rank shapes based on average contrast along their length.  Higher contrast shapes rank higher.";
			rbRankMode_Contrast.UseVisualStyleBackColor = true;
			rbRankMode_Contrast.Value = null;
			rbRankMode_Perimeter.Electric = false;
			rbRankMode_Perimeter.Location = new System.Drawing.Point(9, 20);
			rbRankMode_Perimeter.Name = "rbRankMode_Perimeter";
			rbRankMode_Perimeter.Path = null;
			rbRankMode_Perimeter.ShowToolTips = true;
			rbRankMode_Perimeter.Size = new System.Drawing.Size(227, 24);
			rbRankMode_Perimeter.Subject = null;
			rbRankMode_Perimeter.TabIndex = 0;
			rbRankMode_Perimeter.TabStop = true;
			rbRankMode_Perimeter.Text = "~Perimeter~";
			rbRankMode_Perimeter.ToolTipText = "~Rank shapes based on perimeter length.  Longer shapes rank higher.";
			rbRankMode_Perimeter.UseVisualStyleBackColor = true;
			rbRankMode_Perimeter.Value = null;
			btnOK.Location = new System.Drawing.Point(232, 326);
			btnOK.Name = "btnOK";
			btnOK.Size = new System.Drawing.Size(75, 23);
			btnOK.TabIndex = 2;
			btnOK.Text = " ~OK~";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new System.EventHandler(btnOK_Click);
			btnCancel.Location = new System.Drawing.Point(314, 326);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(75, 23);
			btnCancel.TabIndex = 3;
			btnCancel.Text = "~Cancel~";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(620, 359);
			ControlBox = false;
			Controls.Add(btnCancel);
			Controls.Add(btnOK);
			Controls.Add(gbRankMode);
			Controls.Add(gbExtractShapeAs);
			Controls.Add(gbEdgeChainExtraction);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Name = "FShapeExtraction";
			ShowIcon = false;
			ShowInTaskbar = false;
			Text = "~ShapeExtraction~";
			FormClosing += new System.Windows.Forms.FormClosingEventHandler(FShapeExtraction_FormClosing);
			Load += new System.EventHandler(FShapeExtraction_Load);
			gbEdgeChainExtraction.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(numPerimeterLimitMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(numPerimeterLimitMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(numConnectTolerance)).EndInit();
			((System.ComponentModel.ISupportInitialize)(numContrastThreshold)).EndInit();
			gbExtractShapeAs.ResumeLayout(false);
			gbExtractShapeAs.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(numMaxShapes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(numApproximationTolerance)).EndInit();
			gbRankMode.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion

	}
}
