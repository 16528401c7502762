using System;
using System.Annotations;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using Cognex.Diagnostics.Logging;
using Cognex.Extensions;
using Cognex.InSight.Controls.Providers;
using Cognex.InSight.Graphic;
using Cognex.InSight.Remoting.Serialization;
using Cognex.InSight.Sensor;



namespace Cognex.InSight.Controls.ViewModels.PropertySheet.Color
{
	/// <summary>
	/// Keeps the last edited shape and its centre between calls, so reopening the editor starts
	/// from the previous training area rather than the default.
	/// </summary>
	internal class TrainMatchColorShapeEditor
	{
		/// <summary>
		/// Creates a new editor that will use the given graphics provider for editing the shapes
		/// and the constants to determine the sensor size.
		/// </summary>
		public TrainMatchColorShapeEditor(
			SolmetorProcessorConstants constants, IDisplayGraphicsProvider graphicsProvider)
		{
			_graphicsProvider = graphicsProvider;
			_sensorSize = constants.SensorSize;
		}



		/// <summary>
		/// Lets the graphics provider edit a training shape over the most recent image and returns
		/// a task that has its result set to the resulting shape, or null if nothing was edited.
		/// </summary>
		public async Task<SolmetorCogShape> EditShape(
			MatchColorTrainType trainType, SolmetorCogView editView)
		{
			// Get the bounds and new shape
			var imageLayer = editView?.Record?.Layers?.OfType<SolmetorCogImageLayer>().LastOrDefault();
			var baseBounds = GetDefaultBounds(imageLayer);
			var center = _lastCenter ?? baseBounds.GetCenterPoint();
			var shape = GetGraphic(trainType, baseBounds, center);

			// Get the edited collection
			var editGraphics = await _graphicsProvider.EditGraphics(new[] { shape }, editView);
			// A null or empty result means the edit produced nothing, and the stored shape and
			// centre are left unchanged.
			if (editGraphics == null || editGraphics.Length == 0)
				return null;

			// Stash the shape
			_lastShape = editGraphics[0];
			// If the edited shape has no known centre, the centre used to build it is kept, so the
			// next default shape stays where this one was.
			_lastCenter = GetCenterPoint(_lastShape) ?? center;
			// Only the first edited graphic is returned; any further graphics from the provider
			// are ignored.
			return (SolmetorCogShape)_lastShape.GetSerializableGraphic();
		}



		/// <summary>
		/// Gets the default tool bounds as a rectangle.
		/// The bounds will be the given image layer rectangle's size
		/// or, if that's null, the sensor resolution.
		/// </summary>
		private RectangleF GetDefaultBounds([CanBeNull] SolmetorCogImageLayer imageLayer)
		{
			if (imageLayer == null)
				return new RectangleF(0, 0, _sensorSize.Width, _sensorSize.Height);

			return imageLayer.GetBoundingRectangle();
		}



		/// <summary>
		/// Gets the default graphic for the given train tool type,
		/// the given bounds, and the given center point.
		/// </summary>
		private SolmetorGraphic GetGraphic(
			MatchColorTrainType trainType, RectangleF editBounds, PointF center)
		{
			// The default size is a tenth of the larger side; for 640x480 bounds that gives 64,
			// used as a radius, an outer radius or a side length.
			var size = Math.Max(editBounds.Width / 10, editBounds.Height / 10);

			switch (trainType)
			{
				case MatchColorTrainType.Circle:
				{
					// Use the existing circle if it's still valid
					if (!(_lastShape is SolmetorGraphicCircle circle))
					{
						circle = new SolmetorGraphicCircle
						{
							EditBounds = editBounds,
							Center = center,
							Radius = size
						};
					}
					return circle;
				}

				case MatchColorTrainType.Annulus:
				{
					// Use the existing annulus if it's still valid
					if (!(_lastShape is SolmetorGraphicAnnulus annulus))
					{
						annulus = new SolmetorGraphicAnnulus
						{
							EditBounds = editBounds,
							Center = center,
							OuterRadius = size,
							InnerRadius = size / 2
						};
					}
					return annulus;
				}

				case MatchColorTrainType.Region:
				{
					// Use the existing region if it's still valid
					if (!(_lastShape is SolmetorGraphicRegion region))
					{
						region = new SolmetorGraphicRegion
						{
							EditBounds = editBounds,
							Location = center,
							Width = size,
							Height = size
						};
					}
					return region;
				}

				case MatchColorTrainType.Point:
				{
					// Use the existing point if it's still valid
					if (!(_lastShape is SolmetorGraphicPoint point))
					{
						point = new SolmetorGraphicPoint
						{
							EditBounds = editBounds,
							Location = center
						};
					}
					return point;
				}

				case MatchColorTrainType.Polygon:
				{
					// Use the existing polygon if it's still valid
					if (!(_lastShape is SolmetorGraphicPolygon polygon))
					{
						// The default triangle starts at the centre, so GetCenterPoint later
						// returns that same vertex.
						polygon = new SolmetorGraphicPolygon(new[] {
							center,
							new PointF(center.X + size / 2, center.Y + size),
							new PointF(center.X + size, center.Y)
						});
						polygon.EditBounds = editBounds;
					}
					return polygon;
				}
			}

			// Any value outside the handled cases is logged and then built as a region, so callers
			// always get a shape.
			Log.Error(string.Format("Attempted to train new color with invalid train type: {0}", trainType));

			// Fall back to a region
			return GetGraphic(MatchColorTrainType.Region, editBounds, center);
		}



		/// <summary>
		/// Gets the center point for the given shape, or null if there isn't one.
		/// </summary>
		private static PointF? GetCenterPoint(SolmetorGraphic lastShape)
		{
			if (lastShape is SolmetorGraphicCircle circle)
				return circle.Center;
			if (lastShape is SolmetorGraphicAnnulus annulus)
				return annulus.Center;
			if (lastShape is SolmetorGraphicPoint point)
				return point.Location;
			if (lastShape is SolmetorGraphicRegion region)
				return region.Location;
			if (lastShape is SolmetorGraphicPolygon polygon)
				return polygon.GetPoint(0);

			return null;
		}



		private static readonly ILogger Log =
			LogManager.GetLogger<TrainMatchColorShapeEditor>();
		private readonly IDisplayGraphicsProvider _graphicsProvider;
		private SolmetorGraphic _lastShape;
		private PointF? _lastCenter;
		private Size _sensorSize;
	}
}
