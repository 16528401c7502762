/*
 * A WPF user control that plots a profile with OxyPlot and lets the user drag the near and far
 * depth planes of an ROI. The Roi, ProfileModel, ShowOverUnderExposure and EditRoi dependency
 * properties each have a callback. These callbacks either rebuild the series through the profile
 * renderer or reposition the shared frustum and plane annotations, and ROI change notifications
 * are marshalled onto the dispatcher. A drag starts when a plane handle gets a mouse-down, is
 * clamped on every mouse move, ends on mouse-up and is undone by Escape. Tracker hits publish the
 * nearest data point through SeriesMousePos.
 */
using System;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Annotations;
using OxyPlot.Series;
using Cognex.Tuna.Common;

namespace Cognex.ProfileDisplay {
	/// <summary>
	/// The ProfileDisplay class implements a custom control for displaying profiles
	/// and editing the Z range of the ROI.
	/// </summary>
	public partial class ProfileDisplay : UserControl, INotifyPropertyChanged, System.Windows.Markup.IComponentConnector {

		#region fields

		/// <summary>
		/// These annotation objects are created once in InitPlotModel during construction; later
		/// updates change their CameraFrustum, Z or Visible rather than replacing them.
		/// </summary>
		private CameraFrustumAnnotation JacketFrustum;
		private RoiPlaneAnnotation PlaneFar;
		private RoiPlaneAnnotation PlaneNear;
		private PlaneHandle HandleNear;
		private PlaneHandle HandleFar;
		private Axis XAxis;
		private Axis YAxis;
		/// <summary>
		/// Set by the matching handle mouse-down handler and cleared together on mouse-up or
		/// Escape; while either is set, mouse moves edit the ROI instead of only updating the
		/// cursor.
		/// </summary>
		private bool isDraggingNearHandler;
		private bool isDraggingFarHandler;
		/// <summary>
		/// The dragged plane's setting value captured at mouse-down, written back if Escape cancels
		/// the drag.
		/// </summary>
		private double roiValueBeforeDrag;

		#endregion

		#region properties

		/// <summary>
		/// The RoiParameters dependency property. This property is read and written to
		/// when commiting or reverting ROI edit operations.
		/// </summary>
		public static readonly DependencyProperty RoiProperty = DependencyProperty.Register("Roi", typeof(IRoiParameters), typeof(ProfileDisplay), new PropertyMetadata(null, RoiPropertyChanged));
		public IRoiParameters Roi {
			get { return (IRoiParameters)GetValue(RoiProperty); }
			set { SetValue(RoiProperty, value); }
		}

		/// <summary>
		/// Moves the change subscription from the old ROI to the new one and re-targets the
		/// annotations. Both ROIs must implement INotifyPropertyChanged, or the explicit casts
		/// throw. Setting Roi to null only detaches the handler, and the annotations keep their
		/// last state.
		/// </summary>
		private static void RoiPropertyChanged(DependencyObject e, DependencyPropertyChangedEventArgs o) {
			var display = e as ProfileDisplay;
			if (display == null)
				return;
			var oldRoi = o.OldValue as IRoiParameters;
			if (oldRoi != null)
				((INotifyPropertyChanged)oldRoi).PropertyChanged -= display.RoiParameterMemberChanged;
			var newRoi = o.NewValue as IRoiParameters;
			if (newRoi == null)
				return;
			// Inside this callback the Roi property already returns the new value, so
			// UpdateAnnotationRoi reading Roi for the Z values agrees with newRoi.
			display.UpdateAnnotationRoi(newRoi);
			((INotifyPropertyChanged)newRoi).PropertyChanged += display.RoiParameterMemberChanged;
			// The view is fitted only when going from no ROI to one, so replacing one ROI with
			// another keeps the user's current pan and zoom.
			if (oldRoi == null)
				display.FitView();
		}

		private void RoiParameterMemberChanged(object sender, PropertyChangedEventArgs e) {
			// ROI notifications may be raised off the UI thread. Invoke runs the update on the
			// control's thread and blocks the raiser until it finishes.
			Dispatcher.Invoke(() => OnRoiParameterChanged(sender, e));
		}

		private void OnRoiParameterChanged(object sender, PropertyChangedEventArgs e) {
			if (Roi == null)
				return;
			string propertyName = e.PropertyName;
			// A near or far change moves only that plane and is ignored while the ROI has no
			// frustum. A "RoiType" change re-targets every annotation.
			if (propertyName == nameof(IRoiParameters.ZRoiNear)) {
				if (Roi.CameraFrustum == null)
					return;
				PlaneNear.Z = ((ISetting<double>)Roi.ZRoiNear).Value;
				PlotModel.InvalidatePlot(true);
			} else if (propertyName == nameof(IRoiParameters.ZRoiFar)) {
				if (Roi.CameraFrustum == null)
					return;
				PlaneFar.Z = ((ISetting<double>)Roi.ZRoiFar).Value;
				PlotModel.InvalidatePlot(true);
			} else if (propertyName == "RoiType") {
				UpdateAnnotationRoi(Roi);
			}
		}

		/// <summary>
		/// The UpdateAnnotationRoi method updates the field of view CameraFrustum and the ROI range planes.
		/// </summary>
		public void UpdateAnnotationRoi(IRoiParameters roi) {
			// All three annotations share the ROI's frustum object. The Z values come from the Roi
			// property rather than the argument, and the two are the same ROI in every call shown
			// here. No redraw is requested here.
			JacketFrustum.CameraFrustum = (ICameraFrustum)roi.CameraFrustum;
			PlaneNear.CameraFrustum = (ICameraFrustum)roi.CameraFrustum;
			PlaneFar.CameraFrustum = (ICameraFrustum)roi.CameraFrustum;
			PlaneNear.Z = ((ISetting<double>)Roi.ZRoiNear).Value;
			PlaneFar.Z = ((ISetting<double>)Roi.ZRoiFar).Value;
		}

		/// <summary>
		/// The ProfileModel dependency property holds the profile that is displayed.
		/// </summary>
		public static readonly DependencyProperty ProfileModelProperty = DependencyProperty.Register("ProfileModel", typeof(ProfileModel), typeof(ProfileDisplay), new PropertyMetadata(null, ProfileModelChanged));
		public ProfileModel ProfileModel {
			get { return (ProfileModel)GetValue(ProfileModelProperty); }
			set { SetValue(ProfileModelProperty, value); }
		}

		private static void ProfileModelChanged(DependencyObject e, DependencyPropertyChangedEventArgs o) {
			var display = e as ProfileDisplay;
			if (display == null)
				return;
			// A null profile clears the series already shown; with nothing shown there is nothing to do.
			if (!(o.NewValue is ProfileModel) && display.PlotModel.Series.Count == 0)
				return;
			// The series are rebuilt from scratch, and InvalidatePlot(true) makes OxyPlot re-read
			// the new data.
			display.UpdatePlotModel();
			display.PlotModel.InvalidatePlot(true);
		}

		/// <summary>
		/// The ShowOverUnderExposure dependency property. If true the renderer will mark
		/// over- or under-exposured pixels.
		/// </summary>
		public static readonly DependencyProperty ShowOverUnderExposureProperty = DependencyProperty.Register("ShowOverUnderExposure", typeof(bool), typeof(ProfileDisplay), new PropertyMetadata(false, OverAndUnderPropertyChanged));
		public bool ShowOverUnderExposure {
			get { return (bool)GetValue(ShowOverUnderExposureProperty); }
			set { SetValue(ShowOverUnderExposureProperty, value); }
		}
		
		private static void OverAndUnderPropertyChanged(DependencyObject e, DependencyPropertyChangedEventArgs o) {
			var display = e as ProfileDisplay;
			if (display == null)
				return;
			// Toggling the flag re-renders the series so the renderer can switch between
			// saturation and default coloring.
			display.UpdatePlotModel();
			display.PlotModel.InvalidatePlot(true);
		}

		/// <summary>
		/// The EditRoi dependency property determines if the ROI annotations are shown for editing.
		/// </summary>
		public static readonly DependencyProperty EditRoiProperty = DependencyProperty.Register("EditRoi", typeof(bool), typeof(ProfileDisplay), new PropertyMetadata(false, EditRoiChanged));
		public bool EditRoi {
			get { return (bool)GetValue(EditRoiProperty); }
			set { SetValue(EditRoiProperty, value); }
		}

		private static void EditRoiChanged(DependencyObject e, DependencyPropertyChangedEventArgs o) {
			if (e is ProfileDisplay display) {
				// Only the frustum and plane annotations change visibility. The refit that follows
				// uses the frustum bounds whenever editing is on.
				display.OnEditRoiChanged((bool)o.NewValue);
				display.FitView();
			}
		}

		/// <summary>
		/// The ProfileRenderer is the object that transforms a profile into a plot series.
		/// </summary>
		private IProfileRenderer _profileRenderer;
		public IProfileRenderer ProfileRenderer {
			get { return _profileRenderer; }
			set { _profileRenderer = value; }
		}

		/// <summary>
		/// SeriesMousePos stores the current mouse position obtained from the tracker. Thus, the value
		/// corresponds to the closest point in the current data plot and not necessarily to the raw mouse
		/// coordinates. It can thus be considered a hint for highlighting a point in other displays. Note
		/// that upon ProfileModel changes, the point may actually not be existing in the displayed series
		/// data.
		/// </summary>
		private MousePos _seriesMousePos;
		public MousePos SeriesMousePos {
			get { return _seriesMousePos; }
			// The setter raises PropertyChanged on every assignment, even when the new value is
			// the same or null.
			set {
				_seriesMousePos = value;
				OnPropertyChanged("SeriesMousePos");
			}
		}

		/// <summary>
		/// The PlotModel property provides access to the underlying PlotModel, providing
		/// fine-grained control over the plot.
		/// </summary>
		public PlotModel PlotModel { get; private set; }

		#endregion

		#region methods

		public ProfileDisplay() {
			InitializeComponent();
			// XAML bindings resolve against the control itself, for example the View element's
			// model.
			DataContext = this;

			var plotModel = new PlotModel();
			plotModel.Background = OxyColors.Black;
			PlotModel = plotModel;

			XAxis = CreateDefaultAxis();
			XAxis.Position = AxisPosition.Bottom;
			XAxis.Key = "X";
			YAxis = CreateDefaultAxis();
			YAxis.Position = AxisPosition.Left;
			YAxis.Key = "Y";
			// Swapping start and end positions reverses the vertical axis, so the minimum sits at
			// the top and depth grows downward.
			YAxis.StartPosition = 1;
			YAxis.EndPosition = 0;
			PlotModel.Axes.Add(XAxis);
			PlotModel.Axes.Add(YAxis);

			// Every default OxyPlot gesture is removed. Only left-button pan, snapping hover
			// tracker and wheel zoom remain.
			View.ActualController.UnbindAll();
			View.ActualController.BindMouseDown(OxyMouseButton.Left, PlotCommands.PanAt);
			View.ActualController.BindMouseEnter(PlotCommands.HoverSnapTrack);
			PlotModel.TrackerChanged += PlotModel_TrackerChanged;
			View.ActualController.BindMouseWheel(PlotCommands.ZoomWheel);

			PlotModel.Legends.Add(new OxyPlot.Legends.Legend { LegendPosition = OxyPlot.Legends.LegendPosition.RightTop, LegendTextColor = OxyColors.White });
			SizeChanged += ResizeRatioChange;

			// InitPlotModel must run before the handle subscriptions below, because it creates
			// HandleNear and HandleFar. It also reads EditRoi, which still holds its default here.
			InitPlotModel();
			HandleNear.MouseDown += HandleNear_MouseDown;
			HandleFar.MouseDown += HandleFar_MouseDown;
			PlotModel.MouseUp += View_MouseUp;
			PlotModel.MouseMove += View_MouseMove;
			PlotModel.KeyDown += View_KeyDown;

			ProfileRenderer = new DefaultProfileRenderer();
			PlotModel.IsLegendVisible = false;
			Loaded += View_Loaded;
		}

		/// <summary>
		/// The InitPlotModel sets up the annotations of the PlotModel.
		/// </summary>
		private void InitPlotModel() {
			JacketFrustum = new CameraFrustumAnnotation(EditRoi);
			PlaneFar = new RoiPlaneAnnotation(RoiPlaneAnnotation.WhichPlane.Far, EditRoi);
			PlaneNear = new RoiPlaneAnnotation(RoiPlaneAnnotation.WhichPlane.Near, EditRoi);
			HandleNear = new PlaneHandle(PlaneNear);
			HandleFar = new PlaneHandle(PlaneFar);
			// Annotations are added in this order, so the frustum comes first, then the planes,
			// then the handles.
			PlotModel.Annotations.Clear();
			PlotModel.Annotations.Add(JacketFrustum);
			PlotModel.Annotations.Add(PlaneFar);
			PlotModel.Annotations.Add(PlaneNear);
			PlotModel.Annotations.Add(HandleNear);
			PlotModel.Annotations.Add(HandleFar);
		}

		/// <summary>
		/// The plane handles are not hidden here; only the frustum and plane annotations follow
		/// EditRoi.
		/// </summary>
		private void OnEditRoiChanged(bool value) {
			if (JacketFrustum != null)
				JacketFrustum.Visible = value;
			if (PlaneFar != null)
				PlaneFar.Visible = value;
			if (PlaneNear != null)
				PlaneNear.Visible = value;
		}

		/// <summary>
		/// The UpdatePlotModel method updates the PlotModels series. Note that the PlotModel
		/// itself has to be refreshed.
		/// </summary>
		private void UpdatePlotModel() {
			// Clearing first means a null ProfileModel leaves an empty plot rather than stale
			// series.
			PlotModel.Series.Clear();
			ProfileModel model = ProfileModel;
			if (model == null)
				return;

			foreach (var series in ProfileRenderer.RenderProfile(model, ShowOverUnderExposure ? ProfileColorMode.Saturation : ProfileColorMode.Default))
				PlotModel.Series.Add(series);
		}

		#endregion

		#region utility methods

		private static OxyPlot.Axes.LinearAxis CreateDefaultAxis() {
			var axis = new OxyPlot.Axes.LinearAxis();
			axis.TextColor = OxyColors.White;
			axis.AxislineColor = OxyColors.White;
			axis.TicklineColor = OxyColors.White;
			axis.MajorGridlineStyle = OxyPlot.LineStyle.Dash;
			axis.MajorGridlineColor = OxyColor.FromRgb(40, 40, 40);
			return axis;
		}

		#endregion

		#region public methods

		/// <summary>
		/// Fits the axes to the loaded data, or to the camera frustum when there is no profile or
		/// ROI editing is on. It adds a 5% margin on each side. It then widens one axis so that
		/// data units per pixel match on both, keeping the plot's aspect undistorted. Nothing
		/// happens without an ROI.
		/// </summary>
		public void FitView() {
			if (Roi == null)
				return;

			double zoomFactor = 1.10;

			double xMin = XAxis.DataMinimum;
			double xMax = XAxis.DataMaximum;
			double yMin = YAxis.DataMinimum;
			double yMax = YAxis.DataMaximum;

			var frustum = (ICameraFrustum)Roi.CameraFrustum;
			if (frustum != null && (ProfileModel == null || EditRoi)) {
				// Frustum bounds: x is centred on XCorrection and spans the far field of view, and
				// y runs from 0 to MeasRange.
				xMin = frustum.XCorrection - frustum.FarFov / 2f;
				xMax = frustum.XCorrection + frustum.FarFov / 2f;
				yMin = 0;
				yMax = frustum.MeasRange;
			}

			double xTotal = Math.Abs(xMax - xMin);
			double yTotal = Math.Abs(yMax - yMin);

			xMin -= xTotal * 0.05;
			xMax += xTotal * 0.05;
			yMin -= yTotal * 0.05;
			yMax += yTotal * 0.05;

			// The 1.10 factor equals the two 5% margins, so zoomX and zoomY are the padded spans.
			double zoomX = xTotal * zoomFactor;
			double zoomY = yTotal * zoomFactor;

			double totalOxyWidth = Math.Abs(XAxis.ScreenMax.X - XAxis.ScreenMin.X);
			double totalOxyHeight = Math.Abs(YAxis.ScreenMax.Y - YAxis.ScreenMin.Y);

			double ratioX = zoomX / totalOxyWidth;
			double ratioY = zoomY / totalOxyHeight;

			// Example: spans 100 by 50 in a 400 by 400 pixel area give zoomX 110 and zoomY 55, so
			// ratioX 0.275 exceeds ratioY 0.1375. adjustY is then (110 - 55) / 2 = 27.5, and y
			// becomes -30 to 80, also a span of 110.
			if (Math.Abs(ratioX - ratioY) > 1e-9) {
				if (ratioX > ratioY) {
					var adjustY = (zoomX / totalOxyWidth * totalOxyHeight - zoomY) / 2;
					yMin -= adjustY;
					yMax += adjustY;
				} else {
					var adjustX = (zoomY / totalOxyHeight * totalOxyWidth - zoomX) / 2;
					xMin -= adjustX;
					xMax += adjustX;
				}
			}

			// A degenerate range, for example an empty axis, skips zooming but still redraws.
			if (xMin != xMax && yMin != yMax) {
				XAxis.Zoom(xMin, xMax);
				YAxis.Zoom(yMin, yMax);
			}
			PlotModel.InvalidatePlot(true);
		}

		#endregion

		#region event handler

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
			PropertyChangedEventHandler handler = PropertyChanged;
			handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		private void View_Loaded(object sender, RoutedEventArgs e) {
			// Fitting again once the control is loaded uses real axis screen extents, which
			// FitView needs for its aspect correction.
			FitView();
		}

		private void View_KeyDown(object sender, OxyKeyEventArgs e) {
			if (e.Key != OxyKey.Escape)
				return;
			// Writing the saved value back relies on the ROI's change notification to move the
			// plane annotation. The cursor and both flags are reset even when no drag is active.
			if (isDraggingNearHandler) {
				((ISetting<double>)Roi.ZRoiNear).Value = roiValueBeforeDrag;
			} else if (isDraggingFarHandler) {
				((ISetting<double>)Roi.ZRoiFar).Value = roiValueBeforeDrag;
			}
			Cursor = Cursors.Arrow;
			isDraggingFarHandler = false;
			isDraggingNearHandler = false;
		}

		/// <summary>
		/// Marking the event handled keeps the left-button pan binding from also starting a pan.
		/// </summary>
		private void HandleNear_MouseDown(object sender, OxyMouseDownEventArgs e) {
			isDraggingNearHandler = true;
			// The depth at mouse-down is kept so that Escape can restore it. The value comes from
			// the stored ZRoiNear setting, not from the pointer position.
			roiValueBeforeDrag = ((ISetting<double>)Roi.ZRoiNear).Value;
			Cursor = Cursors.SizeNS;
			e.Handled = true;
		}

		private void HandleFar_MouseDown(object sender, OxyMouseDownEventArgs e) {
			isDraggingFarHandler = true;
			roiValueBeforeDrag = ((ISetting<double>)Roi.ZRoiFar).Value;
			Cursor = Cursors.SizeNS;
			e.Handled = true;
		}

		/// <summary>
		/// Keeps the data-per-pixel scale constant when the control resizes, so content neither
		/// stretches nor shrinks. The minimum end of each axis stays put and the maximum moves. The
		/// first sizing, from zero, is skipped.
		/// </summary>
		private void ResizeRatioChange(object sender, SizeChangedEventArgs e) {
			if (e.PreviousSize.Width <= 0 && e.PreviousSize.Height <= 0)
				return;

			double totalOxyWidth = e.PreviousSize.Width - e.NewSize.Width;
			double totalOxyHeight = e.PreviousSize.Height - e.NewSize.Height;

			double totalWidth = Math.Abs(XAxis.ScreenMax.X - XAxis.ScreenMin.X);
			double totalHeight = Math.Abs(YAxis.ScreenMax.Y - YAxis.ScreenMin.Y);

			double DataTotalWidth = Math.Abs(XAxis.ActualMaximum - XAxis.ActualMinimum);
			double DataTotalHeight = Math.Abs(YAxis.ActualMaximum - YAxis.ActualMinimum);

			double ratioX = DataTotalWidth / totalWidth;
			double ratioY = DataTotalHeight / totalHeight;

			// Example: a width change from 800 to 600 gives a 200 pixel delta. With 100 data units
			// over a 500 pixel plot area, ratioX is 0.2, so the x maximum drops by 40.
			double totalWidthAdd = totalOxyWidth * ratioX;
			double totalHeightAdd = totalOxyHeight * ratioY;

			XAxis.Zoom(XAxis.ActualMinimum, XAxis.ActualMaximum - totalWidthAdd);
			YAxis.Zoom(YAxis.ActualMinimum, YAxis.ActualMaximum - totalHeightAdd);
			PlotModel.InvalidatePlot(true);
		}

		private void View_MouseMove(object sender, OxyMouseEventArgs e) {
			// handle ROI editing
			if (isDraggingNearHandler || isDraggingFarHandler) {
				var frustum = (ICameraFrustum)Roi.CameraFrustum;
				if (isDraggingNearHandler) {
					((ISetting<double>)Roi.ZRoiNear).Value = Math.Max(Math.Min(PlaneNear.InverseTransform(e.Position).Y, ((ISetting<double>)Roi.ZRoiFar).Value - Roi.MinRoiDistZ), frustum.CamDistance);
				} else {
					((ISetting<double>)Roi.ZRoiFar).Value = Math.Min(Math.Max(PlaneFar.InverseTransform(e.Position).Y, ((ISetting<double>)Roi.ZRoiNear).Value + Roi.MinRoiDistZ), frustum.CamDistance + frustum.MeasRange);
				}
				PlotModel.InvalidatePlot(true);
				e.Handled = true;
				Cursor = Cursors.SizeNS;
			} else if (HandleNear.HitTest(new HitTestArguments(e.Position, 0)) != null) {
				Cursor = Cursors.SizeNS;
			} else if (HandleFar.HitTest(new HitTestArguments(e.Position, 0)) != null) {
				Cursor = Cursors.SizeNS;
			} else {
				Cursor = Cursors.Arrow;
			}
		}

		private void View_MouseUp(object sender, OxyMouseEventArgs e) {
			// The event is marked handled only when a drag actually ended, so ordinary pans are
			// unaffected; both flags are cleared regardless.
			if (isDraggingFarHandler || isDraggingNearHandler) {
				Cursor = Cursors.Arrow;
				e.Handled = true;
			}
			isDraggingFarHandler = false;
			isDraggingNearHandler = false;
		}

		private void PlotModel_TrackerChanged(object sender, TrackerEventArgs e) {
			if (e.HitResult != null) {
				// MousePos takes depth first, so the data point's Y goes in as z and its X as x.
				SeriesMousePos = new MousePos(e.HitResult.DataPoint.Y, e.HitResult.DataPoint.X);
			}
			else {
				SeriesMousePos = null;
			}
		}

		#endregion

		#region helper types

		/// <summary>
		/// MousePos is a helper class to be used as a value for the SeriesMousePos property.
		/// </summary>
		public class MousePos {
			private readonly double _X;
			private readonly double _Z;

			/// <summary>
			/// The parameter order is depth then x, the reverse of the property order.
			/// </summary>
			public MousePos(double z, double x) {
				_Z = z;
				_X = x;
			}

			public double X { get { return _X; } }
			/// <summary>
			/// Y returns the stored depth value, so Y and Z name the same coordinate here.
			/// </summary>
			public double Y { get { return _Z; } }

			public override string ToString() {
				// Both coordinates are labelled in millimetres; the Z label shows the Y property.
				return String.Format("X: {0}mm, Z: {1}mm", X, Y);
			}
		}

		#endregion

    }

}
