namespace Cognex.InSight.EZBuilderView.CalibrationMethods
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using Cognex.InSight;
	using Cognex.InSight.Controls.Display;
	using Cognex.InSight.Controls.Display.EZBuilder;
	using Cognex.InSight.Controls.Display.Internal;
	using Cognex.InSight.Controls.UI.Behavior;
	using Cognex.InSight.Graphic;

	/// <summary>
	/// A <see cref="CircleCalibration">EasyBuilder Transition</see> that calibrates in terms of the sensor circle.
	/// </summary>
	public class CircleCalibration : FeatureCalibrationBase, IFeatureCalibration
	{
		private SolmetorCellLocation mCircleRegionLocation = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mCircleXLocation = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mCircleYLocation = SolmetorCellLocation.Invalid;
		private readonly SolmetorCellLocation mCircleRadiusLocation = SolmetorCellLocation.Invalid;

		#region Construction / Disposal

		/// <summary>
		/// Construct a <see cref="CircleCalibration"/> object.
		/// </summary>
		/// <param name="easyBuilderSystem">The root system.</param>
		/// <param name="cellRange">A <see cref="SolmetorCellRange">collection of cell locations</see> that represent all the cells used by this object.</param>
		/// <param name="guid">The unique identifier for this calibration.</param>
		internal CircleCalibration(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
			: base(easyBuilderSystem, cellRange, guid)
		{
			// The tags name cells in the loaded snippet; a tag that is not found leaves an invalid
			// location, and the region steps below are skipped when the region location is
			// invalid.
			mCircleRegionLocation = FindTaggedLocation("CircleRegion");

			mCircleXLocation = FindTaggedLocation("Output:CircleX");
			mCircleYLocation = FindTaggedLocation("Output:CircleY");
			mCircleRadiusLocation = FindTaggedLocation("Output:Radius");
		}

		/// <summary>
		/// Override supporting <see cref="IDisposable.Dispose" />.
		/// </summary>
		protected override void DisposeInternal()
		{
			// Raised before the base cleanup so listeners can detach while this object is still
			// usable.
			if (Disposed != null)
				Disposed(this, EventArgs.Empty);

			base.DisposeInternal();
		}
		#endregion // Construction / Disposal

		#region Public Properties

		/// <summary>
		/// Gets a string containing a name of this calibration for use in tree controls.
		/// </summary>
		/// <value>A string containing the name of this calibration.</value>
		public override string BrowseName
		{
			get { return "Circle"; }
		}

		/// <summary>
		/// Gets a string containing a name of this calibration for use in display controls.
		/// </summary>
		/// <value>A string containing the name of this calibration.</value>
		public override string DisplayName
		{
			get { return EZBuilderView.Resources.EZBuilderView.CircleCalibration; }
		}

		/// <summary>
		/// Assign all the editing controls to this calibration.
		/// </summary>
		/// <returns>A <see cref="List{T}">list</see> of controls to use for editing settings for this object in a <see cref="PropertyPage"/></returns>
		public override List<Control> GetEditControls()
		{
			List<Control> list = base.GetEditControls();

			if (FeatureControl != null)
			{
				FeatureControl.CalibrationMethod = this;
				FeatureControl.SelectText = EZBuilderView.Resources.EZBuilderView.SelectCircle;
				// Circle calibration uses one feature and one dimension, so the Y prompts are
				// blanked.
				FeatureControl.YSelectText = string.Empty;
				FeatureControl.DimensionText = EZBuilderView.Resources.EZBuilderView.Dimension;
				FeatureControl.YDimensionText = string.Empty;
			}
			return list;
		}

		#endregion


		/// <summary>Published when the object is disposed.  
		/// Allows the Family controls to cleanly disable this Calibration.</summary>
		public event EventHandler Disposed;

		#region Calibration Methods

		#region UI Methods

		/// <summary>
		/// Selects the features to use.
		/// </summary>
		public void SelectFeatures(bool yaxis)
		{
			// SelectPart may turn AutoExtract off when no circles are found, so the instructions
			// are chosen after it runs.
			SelectPart();
			if (FeatureControl.AutoExtract)
				FeatureControl.Instructions = EZBuilderView.Resources.EZBuilderView.SelectTheCircle;
			else
				FeatureControl.Instructions = EZBuilderView.Resources.EZBuilderView.PlaceTheCircularRegion;
		}

		/// <summary>
		/// What to do if the auto-extract setting is changed.
		/// </summary>
		public override void OnAutoExtractChanged()
		{
			base.OnAutoExtractChanged();
			if (FeatureControl.AutoExtract)
				FeatureControl.Instructions = EZBuilderView.Resources.EZBuilderView.SelectTheCircle;
			else
				FeatureControl.Instructions = EZBuilderView.Resources.EZBuilderView.PlaceTheCircularRegion;
		}

		/// <summary>
		/// Updates the calibration control.
		/// </summary>
		protected override void Update()
		{
			base.Update();
			if (Calibrated)
			{
				FeatureControl.Shape = CalibrationShape.Circular;
				FeatureControl.Circle = CircleCenter;
				FeatureControl.Radius = CircleRadius;
			}
		}

		/// <summary>
		/// Gets the Center of the current circle fixture.
		/// </summary>
		/// <returns>The <see cref="Point"/> representing the center of the circle fixture.</returns>
		public Point CircleCenter
		{
			get
			{
				// Cell values are truncated to whole pixels, so 12.9 becomes 12.
				int ptX = (int)mEasyBuilderSystem.GetCellFloat(mCircleXLocation);
				int ptY = (int)mEasyBuilderSystem.GetCellFloat(mCircleYLocation);
				return new Point(ptX, ptY);
			}
		}

		/// <summary>
		/// Gets the radius of the current circle fixture.
		/// </summary>
		/// <returns>The radius of the circle fixture, in pixels.</returns>
		public int CircleRadius
		{
			get
			{
				int radius = (int)mEasyBuilderSystem.GetCellFloat(mCircleRadiusLocation);
				return radius;
			}
		}
		#endregion

		#region UI Helper Routines
		/// <summary>
		/// Uses the EasyBuilder system's <see cref="Display"/> property to hook up the part.
		/// </summary>
		public void SelectPart()
		{
			List<SolmetorEditableDisplayGraphic> circles = mEasyBuilderSystem.FindCircles();
			// With no circles to pick from, the user must place the ring region by hand.
			if (circles.Count < 1)
				FeatureControl.AutoExtract = false;


			if (mCircleRegionLocation.IsValid)
			{
				// The ring region is added as one more editable graphic next to any found circles,
				// so the user can move, scale or rotate it within the edit bounds.
				EasyEditAnnulus annulusEdit = new EasyEditAnnulus(mCircleRegionLocation);
				SolmetorEditableDisplayGraphic editRange = annulusEdit.GetGraphic(mEasyBuilderSystem.InSight.Results.Cells);
				editRange.EditFlags = SolmetorEditFlags.Translatable | SolmetorEditFlags.Scalable | SolmetorEditFlags.Rotatable;
				editRange.Color = Color.Cyan;
				editRange.SelectedColor = Color.Magenta;
				editRange.EditBounds = mEasyBuilderSystem.GetEditBounds();
				editRange.Visible = true;
				EasyEditAnnulus.FitAnnulus(editRange as SolmetorDisplayableAnnulus);
				circles.Add(editRange);
			}


			mEditGraphics = circles;

			OnAutoExtractChanged();

			FeatureControl.SelectFeaturesVisible = true;


			// Cleared before editing starts so an earlier pick does not carry into this session.
			mSelectedGraphics.Clear();
			mEasyBuilderSystem.Display.ShowGraphics = true;
			// Live acquisition is held off while editing; FindEdgesCompleted lifts the hold.
			mEasyBuilderSystem.Display.Edit.LiveAcquire.Suppressed = true;
			mEasyBuilderSystem.Display.Edit.SuppressChanges(false);
			mEasyBuilderSystem.Display.EditInternalGraphics(circles, null, OnGraphicChanged, FindEdgesCompleted);
		}

		private void OnGraphicChanged(object sender, SolmetorEditEventArgs e)
		{
			if (mEasyBuilderSystem == null)
				return;

			// A null value means the selection was cleared.
			if (e.Value == null)
			{
				mSelectedGraphics.Clear();
			}
			else if (e.Value is SolmetorDisplayableCircle)
			{
				SolmetorEditableDisplayGraphic graphic = e.Value as SolmetorEditableDisplayGraphic;
				// Only one circle is kept selected; a new pick replaces the old one.
				if (mSelectedGraphics.Count > 0)
					mSelectedGraphics.Clear();
				mSelectedGraphics.Add(graphic);
			}
			else if (e.Value is SolmetorDisplayableAnnulus)
			{
				// Picking the ring region drops any selected circle, so on accept the region
				// graphics are taken as they stand.
				mSelectedGraphics.Clear();
			}
		}

		/// <summary>
		/// Returns the shortest distance from the point to any rectangle edge; the result is
		/// negative when the point lies outside.
		/// </summary>
		private static float MinimumDistanceToBounds(SolmetorImageLocation location, RectangleF bounds)
		{
			float minimumDistance = float.MaxValue;
			minimumDistance = Math.Min(minimumDistance, location.Column - bounds.Left);
			minimumDistance = Math.Min(minimumDistance, location.Row - bounds.Top);
			minimumDistance = Math.Min(minimumDistance, bounds.Right - location.Column);
			minimumDistance = Math.Min(minimumDistance, bounds.Bottom - location.Row);

			return minimumDistance;
		}

		private float MinimumDistanceToImageBounds(SolmetorImageLocation location)
		{
			SolmetorImage image = mEasyBuilderSystem.InSight.Results.Image;
			RectangleF imageBounds = new RectangleF(image.StartColumn, image.StartRow,
				image.AcquiredWidth, image.AcquiredHeight);

			float distance = MinimumDistanceToBounds(location, imageBounds);

			return distance;
		}

		private void FindEdgesCompleted(object sender, SolmetorEditEventArgs e)
		{

			if (mEasyBuilderSystem == null)
				return;

			// Live acquisition is resumed whether the edit was accepted or cancelled.
			mEasyBuilderSystem.Display.Edit.LiveAcquire.Suppressed = false;


			if (e.Accept)
			{
				if (mSelectedGraphics.Count == 1)
				{
					SolmetorDisplayableCircle displayableCircle = mSelectedGraphics[0] as SolmetorDisplayableCircle;
					if (displayableCircle != null)
					{
						if (mCircleRegionLocation.IsValid)
						{
							// The ring around a picked circle spans its radius minus 10 to plus
							// 10, limited by the image edges. For a radius of 40 whose center lies
							// 45 from the nearest edge, that gives inner 30 and outer min(44.5,
							// 50) = 44.5.
							float minInnerRadius = MinimumDistanceToImageBounds(displayableCircle.CircleGraphic.Center);
							// The floor of 0.5 keeps the outer-radius limit from going below zero
							// when the center lies on or outside an edge.
							minInnerRadius = Math.Max(0.5f, minInnerRadius);

							// The inner radius is never below 5, even for small circles.
							float innerRadius = Math.Max(displayableCircle.CircleGraphic.Radius - 10, 5);
							float minRadius = Math.Min(minInnerRadius - 0.5f, displayableCircle.CircleGraphic.Radius + 10);

							SolmetorGraphicAnnulus gAnnulus = new SolmetorGraphicAnnulus(mCircleRegionLocation, displayableCircle.CircleGraphic.Center, innerRadius, minRadius, string.Empty);
							mEasyBuilderSystem.InSight.SetEditGraphic(gAnnulus);
						}
					}
				}
				else if (e.Value is ISolmetorEditableDisplayGraphic[])
				{
					ISolmetorEditableDisplayGraphic[] graphics = e.Value as ISolmetorEditableDisplayGraphic[];

					SolmetorCellLocation[] cellLocations = new[] { mCircleRegionLocation };

					// j counts the region cells already written, so only the first ring found is
					// stored and any more are ignored.
					for (int i = 0, j = 0; i < graphics.Length && j < cellLocations.Length; i++)
					{
						ISolmetorEditableDisplayGraphic gr = graphics[i];

						// Circle is returned in OnGraphicChanged
						if (gr is SolmetorDisplayableAnnulus)
						{
							SolmetorDisplayableAnnulus displayableAnnulus = gr as SolmetorDisplayableAnnulus;
							SolmetorGraphicAnnulus gAnnulus = new SolmetorGraphicAnnulus(cellLocations[j++], displayableAnnulus.Annulus.Center, displayableAnnulus.Annulus.InnerRadius, displayableAnnulus.Annulus.OuterRadius, String.Empty);
							mEasyBuilderSystem.InSight.SetEditGraphic(gAnnulus);
						}
					}
				}

			}
			// Runs on accept and cancel alike, ending the selection mode.
			FeatureControl.SelectFeaturesVisible = false;

		}
		#endregion
		#endregion
	}
}
