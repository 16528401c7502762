/*
 * Keeps a composite graphic's ordered subregion list in step with an array of source subregions.
 * UpdateSubregions walks the array by index. Where the existing subregion has the same shape type,
 * it copies the operation and geometry into it. Otherwise InsertSubregion adds a blank shape of
 * the source's type at that index and then fills it through the same copy routine. Trailing
 * subregions beyond the array's length are then removed, so the graphic ends with one subregion
 * per source entry.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using Cognex.InSight.Controls.Display;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
	public abstract class EasyEditCompositeBase : EasyEditRange
	{
		/// <summary>
		/// Every composite starts as a one-by-one cell range at its location.
		/// </summary>
		private static readonly Size DefaultCellSize = new Size(1, 1);

		protected EasyEditCompositeBase(EasyEditShapes type, SolmetorCellLocation location)
			: base(type, new SolmetorCellRange(location, DefaultCellSize))
		{
		}
		protected delegate Cognex.InSight.Controls.Display.Internal.ISolmetorEditableDisplayGraphic GetChildGraphic(SolmetorCompositeSubregion subregion);

		/// <summary>
		/// Copies state from src into dst in place, and only when both exist and share a shape
		/// type; otherwise it returns with no change.
		/// </summary>
		private void UpdateSubregionData(SolmetorCompositeSubregion dst, SolmetorCompositeSubregion src)
		{
			if (dst == null || src == null)
			{
				return;
			}

			if (dst.ShapeType != src.ShapeType)
			{
				return;
			}

			// Update Operation and graphic data.
			dst.Operation = src.Operation;
			switch (src.ShapeType)
			{
				case SolmetorCompositeShapeType.RegionType:
					SolmetorGraphicRegion dstGraphicRegion = dst.InSightGraphic as SolmetorGraphicRegion;
					SolmetorGraphicRegion srcGraphicRegion = src.InSightGraphic as SolmetorGraphicRegion;
					// Geometry is copied only when both graphics are the concrete class the shape
					// type implies; a mismatch leaves dst's geometry unchanged.
					if (dstGraphicRegion != null && srcGraphicRegion != null)
					{
						dstGraphicRegion.Location = srcGraphicRegion.Location;
						dstGraphicRegion.Width = srcGraphicRegion.Width;
						dstGraphicRegion.Height = srcGraphicRegion.Height;
						dstGraphicRegion.Angle = srcGraphicRegion.Angle;
						dstGraphicRegion.Curve = srcGraphicRegion.Curve;
					}
					break;
				case SolmetorCompositeShapeType.CircleType:
					SolmetorGraphicCircle dstGraphicCircle = dst.InSightGraphic as SolmetorGraphicCircle;
					SolmetorGraphicCircle srcGraphicCircle = src.InSightGraphic as SolmetorGraphicCircle;
					if (dstGraphicCircle != null && srcGraphicCircle != null)
					{
						dstGraphicCircle.Center = srcGraphicCircle.Center;
						dstGraphicCircle.Radius = srcGraphicCircle.Radius;
					}
					break;
				case SolmetorCompositeShapeType.AnnulusType:
					SolmetorGraphicAnnulus dstGraphicAnnulus = dst.InSightGraphic as SolmetorGraphicAnnulus;
					SolmetorGraphicAnnulus srcGraphicAnnulus = src.InSightGraphic as SolmetorGraphicAnnulus;
					if (dstGraphicAnnulus != null && srcGraphicAnnulus != null)
					{
						dstGraphicAnnulus.Center = srcGraphicAnnulus.Center;
						dstGraphicAnnulus.InnerRadius = srcGraphicAnnulus.InnerRadius;
						dstGraphicAnnulus.OuterRadius = srcGraphicAnnulus.OuterRadius;
					}
					break;
				case SolmetorCompositeShapeType.PolygonType:
					SolmetorGraphicPolygon dstGraphicPolygon = dst.InSightGraphic as SolmetorGraphicPolygon;
					SolmetorGraphicPolygon srcGraphicPolygon = src.InSightGraphic as SolmetorGraphicPolygon;
					if (dstGraphicPolygon != null && srcGraphicPolygon != null)
					{
						// Only the Points property is assigned; whether the collection is shared
						// or duplicated depends on that property's setter.
						dstGraphicPolygon.Points = srcGraphicPolygon.Points;
					}
					break;
				default:
					// do nothing
					break;
			}
		}

		/// <summary>
		/// src must be non-null because its ShapeType is read straight away. Returns null and
		/// inserts nothing when the type is None or unrecognised.
		/// </summary>
		private SolmetorCompositeSubregion InsertSubregion(int index, SolmetorGraphicCompositeBase graphic, SolmetorCompositeSubregion src)
		{
			SolmetorCompositeSubregion subregion = null;
			switch (src.ShapeType)
			{
				case SolmetorCompositeShapeType.RegionType:
					subregion = graphic.InsertRegion(index, new SolmetorGraphicRegion(), src.Operation);
					break;
				case SolmetorCompositeShapeType.CircleType:
					subregion = graphic.InsertCircle(index, new SolmetorGraphicCircle(), src.Operation);
					break;
				case SolmetorCompositeShapeType.AnnulusType:
					subregion = graphic.InsertAnnulus(index, new SolmetorGraphicAnnulus(), src.Operation);
					break;
				case SolmetorCompositeShapeType.PolygonType:
					subregion = graphic.InsertPolygon(index, new SolmetorGraphicPolygon(), src.Operation);
					break;
				case SolmetorCompositeShapeType.None:
				default:
					break;
			}
			// The new shape starts blank, so its geometry is filled in afterwards by the same
			// routine used for existing subregions.
			if (subregion != null)
			{
				UpdateSubregionData(subregion, src);
			}
			return subregion;
		}

		/// <summary>
		/// Update Subregion(s) of graphic to match the give data.
		/// </summary>
		protected void UpdateSubregions(SolmetorGraphicCompositeBase graphic, SolmetorCompositeSubregion[] data)
		{
			// Add subregions if needed.
			for (int i = 0; i < data.Length; i++)
			{
				// data and each of its elements must be non-null, since Length and ShapeType are
				// dereferenced without checks.
				SolmetorCompositeSubregion src = data[i];
				SolmetorCompositeSubregion dst = null;
				if (i < graphic.Subregions.Length)
				{
					// Update shared subregions.
					dst = graphic.Subregions[i];
				}
				// The return value of InsertSubregion is not used.
				if (dst == null || src.ShapeType != dst.ShapeType)
				{
					// Subregion doesn't exist or doesn't match type, insert new subregion.
					InsertSubregion(i, graphic, src);
				}
				else
				{
					// Subregion exists and matches type, make the subregion match src.
					UpdateSubregionData(dst, src);
				}
			}

			// Delete any excess subregions.
			for (int i = graphic.Subregions.Length - 1; i >= data.Length; i--)
			{
				// Deletion runs from the highest index down, so each removal leaves the lower
				// indices in place. For example, with 5 subregions and 3 data entries that all
				// match, index 4 and then index 3 are deleted.
				graphic.DeleteSubregionByIndex(i);
			}
		}
	}
}
