/*
 * Static helpers that convert a region's geometry between image orientations, estimate the pixel
 * width of a string, and render an image into a rotated or curved region. ComputeOrientationChange
 * looks up a two-level table keyed by the new and then the previous orientation, and calls
 * ReturnRegion, Mirror, Flip or Rotate. Each transform builds an IsArea from the region,
 * converting degrees to radians, changes it, and writes the result into a clone of the region.
 * IsArea keeps six basic fields and recomputes its trigonometry, arc centre, Bounds and Center in
 * transform(), which must run after every change to them. A static maximum width set through
 * SetMaxImageWidth is shared by all IsArea bounds checks.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Cognex.InSight.Graphic;
using Cognex.InSight.WaferID.WaferIDControl.UI;
using Cognex.InSight.WaferID.WaferIDControl.UI.EnumValues;
using Cognex.InSight.WaferID.WaferIDControl.Utility;

namespace Cognex.InSight.WaferID.WaferIDControl.UI
{
	/// <summary>
	/// A little utility class used to put code that we'd otherwise have no
	/// place to put.
	/// </summary>
	public sealed class GraphicHelper {
		
		#region ComputeOrientationChange() ---------------------------------------------
		private delegate SolmetorGraphicRegion COCCallback(SolmetorGraphicRegion region, Size imageSize);

		/// <summary>
		/// Outer key is the new orientation, inner key the previous one, and the value is the
		/// callback that converts between them; the table is built once during type initialization.
		/// </summary>
		private static readonly Hashtable computeOrientationHashtable = 
			CreateComputeOrientationHashtable();
		
		/// <summary>
		/// Changes the width limit used by every IsArea bounds check; Mirror, Flip and Rotate below
		/// also overwrite it with the image width on each call.
		/// </summary>
		public static void SetMaxImageWidth(int width)
		{
			IsArea.SetMaxImageWidth(width);
		}
		
		/// <summary>
		/// Center is point2img(High / 2, Wide / 2), taken in the IsArea constructor, so it follows
		/// the region's angle and curve.
		/// </summary>
		public static PointF ComputeCenter(SolmetorGraphicRegion region)
		{
			return CreateIsArea(region).Center;
		}
		
		public static SolmetorGraphicRegion ComputeOrientationChange(
					SolmetorGraphicRegion region, 
					EnumerationItem newOrientation, EnumerationItem prevOrientation, Size imageSize)
		{
			// An orientation outside the four keys makes temp1 null and throws
			// NullReferenceException here; a missing inner key yields a null delegate that throws
			// when called.
			Hashtable temp1 = computeOrientationHashtable[newOrientation] as Hashtable;
			COCCallback cocc = (COCCallback) temp1[prevOrientation];
			
			return cocc(region, imageSize);
		}
		
		/// <summary>
		/// Each entry composes the two orientations: for example, going between
		/// MirroredHorizontally and FlippedVertically needs both a horizontal and a vertical
		/// reversal, which is Rotate. Equal orientations map to ReturnRegion, and the table is
		/// symmetric in its two keys.
		/// </summary>
		private static Hashtable CreateComputeOrientationHashtable()
		{
			Hashtable normal = new Hashtable();
			normal.Add(ImageOrientation.Normal, new COCCallback(ReturnRegion));
			normal.Add(ImageOrientation.MirroredHorizontally, new COCCallback(Mirror));
			normal.Add(ImageOrientation.FlippedVertically, new COCCallback(Flip));
			normal.Add(ImageOrientation.Rotated180Degrees, new COCCallback(Rotate));
			
			Hashtable mirror = new Hashtable();
			mirror.Add(ImageOrientation.Normal, new COCCallback(Mirror));
			mirror.Add(ImageOrientation.MirroredHorizontally, new COCCallback(ReturnRegion));
			mirror.Add(ImageOrientation.FlippedVertically, new COCCallback(Rotate));
			mirror.Add(ImageOrientation.Rotated180Degrees, new COCCallback(Flip));
			
			Hashtable flip = new Hashtable();
			flip.Add(ImageOrientation.Normal, new COCCallback(Flip));
			flip.Add(ImageOrientation.MirroredHorizontally, new COCCallback(Rotate));
			flip.Add(ImageOrientation.FlippedVertically, new COCCallback(ReturnRegion));
			flip.Add(ImageOrientation.Rotated180Degrees, new COCCallback(Mirror));
			
			Hashtable rotate = new Hashtable();
			rotate.Add(ImageOrientation.Normal, new COCCallback(Rotate));
			rotate.Add(ImageOrientation.MirroredHorizontally, new COCCallback(Flip));
			rotate.Add(ImageOrientation.FlippedVertically, new COCCallback(Mirror));
			rotate.Add(ImageOrientation.Rotated180Degrees, new COCCallback(ReturnRegion));
			
			return new Hashtable{ 
				{ImageOrientation.Normal, normal}, 
				{ImageOrientation.MirroredHorizontally, mirror}, 
				{ImageOrientation.FlippedVertically, flip}, 
				{ImageOrientation.Rotated180Degrees, rotate}
			};
		}
		
		/// <summary>
		/// Returns the same instance, not a clone.
		/// </summary>
		private static SolmetorGraphicRegion ReturnRegion(SolmetorGraphicRegion region, Size imageSize)
		{
			return region;
		}
		
		private static SolmetorGraphicRegion Mirror(SolmetorGraphicRegion region, Size imageSize)
		{
			IsArea area = CreateIsArea(region);
			// The limit is set before Mirror so its internal checkBounds compares widths against
			// this image.
			IsArea.SetMaxImageWidth(imageSize.Width);
			area.Mirror(imageSize.Width);
			return area.CreateGraphicRegion(region);
		}
		
		private static SolmetorGraphicRegion Flip(SolmetorGraphicRegion region, Size imageSize)
		{
			IsArea area = CreateIsArea(region);
			IsArea.SetMaxImageWidth(imageSize.Width);
			// A vertical flip needs only the image height.
			area.Flip(imageSize.Height);
			return area.CreateGraphicRegion(region);
		}
		
		private static SolmetorGraphicRegion Rotate(SolmetorGraphicRegion region, Size imageSize)
		{
			IsArea area = CreateIsArea(region);
			IsArea.SetMaxImageWidth(imageSize.Width);
			area.Rotate(imageSize.Height, imageSize.Width);
			return area.CreateGraphicRegion(region);
		}
		
		/// <summary>
		/// Region Row and Column become the IsArea origin, Height and Width become High and Wide,
		/// and Angle and Curve are converted from degrees.
		/// </summary>
		private static IsArea CreateIsArea(SolmetorGraphicRegion region)
		{
			SolmetorImageLocation location = region.Location;

			return new IsArea(
				location.Row,
				location.Column,
				region.Height, region.Width,
				ToRadians(region.Angle),
				ToRadians(region.Curve));
		}
		#endregion ---------------------------------------------------------------------
		
		/// <summary>
		/// For example, 90 becomes about 1.5708.
		/// </summary>
		public static float ToRadians(float value)
		{
			return value*(float) System.Math.PI/180.0f;
		}

		private static float ToDegrees(float value){
			return value*180.0f/(float) System.Math.PI;
		}

		private GraphicHelper() {}

		/// <summary>
		/// Determines the size the specified string will require based on the font
		/// and the letters in the string.
		/// </summary>
		public static int StringSizeInImagePixels(string theString)
		{
			int stringWidth = 0;
			if(!string.IsNullOrEmpty(theString))
			{
				// Widths come from fixed character groups and the lookup is case-sensitive, so
				// lowercase and unlisted characters take the fallback of 6; a null or empty string
				// returns 0.
				for(int i = 0; i < theString.Length; i++)
				{
					string temp = theString.Substring(i, 1);
					if("23456890BEFKPZ".Contains(temp))
						stringWidth += 6;
					else if("CDGHNRSTUVXY#".Contains(temp))
						stringWidth += 7;
					else if("17AL".Contains(temp))
						stringWidth += 5;
					else if("OQ".Contains(temp))
						stringWidth += 8;
					else if("J -".Contains(temp))
						stringWidth += 4;
					else if("M*".Contains(temp))
						stringWidth += 9;
					else if("." == temp)
						stringWidth += 1;
					else if("W" == temp)
						stringWidth += 11;
					else
						stringWidth += 6;
					// One pixel of spacing follows every character, including the last; for
					// example, "W." gives (11 + 1) + (1 + 1) = 14.
					stringWidth++;
				}
			}
			
			return stringWidth;
		}
		
		/// <summary>
		/// Returns a bitmap sized to the region's Bounds plus 10 pixels each way, and sets corners
		/// to the destination top-left, top-right and bottom-left points relative to that bitmap.
		/// The caller owns the returned bitmap.
		/// </summary>
		public static Bitmap RotateAndCurveImage(Image image, SolmetorGraphicRegion region,
			out PointF[] corners)
		{
			IsArea area;

			if(image == null){
				throw new System.ArgumentNullException("image");
			}

			SolmetorImageLocation loc = region.Location;
			area = new IsArea(loc.Row, loc.Column,
				region.Height, region.Width, ToRadians(region.Angle), ToRadians(region.Curve));

			// figure corners relative to region
			PointF topLeft = area.point2img(0.0f, 0.0f);
			topLeft.X -= area.Bounds.X;
			topLeft.Y -= area.Bounds.Y;

			PointF topRight = area.point2img(0.0f, image.Width - 1.0f);
			topRight.X -= area.Bounds.X;
			topRight.Y -= area.Bounds.Y;

			PointF bottomLeft = area.point2img(image.Height - 1.0f, 0.0f);
			bottomLeft.X -= area.Bounds.X;
			bottomLeft.Y -= area.Bounds.Y;

			corners = new PointF[]{ topLeft, topRight, bottomLeft };

			// size bitmap
			Bitmap bitmap = new Bitmap(
				(int) (area.Bounds.Width + 10.0f),
				(int) (area.Bounds.Height + 10.0f));

			using(Graphics graphics = Graphics.FromImage(bitmap)){

				// Without curve the mapping is affine: DrawImage with three points sends the
				// image's top-left, top-right and bottom-left corners to them and fills the
				// parallelogram.
				if(region.Curve == 0.0){					
					// no need for computation
					graphics.DrawImage(image, corners);
				}
				else{
					// for each pixel
					Bitmap image2 = (Bitmap) image.Clone();

					for(int row = 0; row < image2.Height; row++){
						for(int col = 0; col < image2.Width; col++){
							// paint single pixel
							Color color = image2.GetPixel(col, row);
							
							Brush brush = new SolidBrush(color);
							PointF corner = area.point2img(row, col);
							
							corner.X -= area.Bounds.X;
							corner.Y -= area.Bounds.Y;
							
							graphics.FillEllipse(brush, corner.X, corner.Y, 2.8f, 2.8f);
							
							brush.Dispose();
						}
					}

					image2.Dispose();

					graphics.DrawImage(bitmap, 0, 0);
				}
			}

			return bitmap;
		}
		
		#region Inner Classes -------------------
		/// <summary>
		/// Holds a region whose origin corner is (Row, Col), whose size is High by Wide, and whose
		/// Theta and Phi are a rotation and a total bend in radians. With Phi at zero it is a
		/// rotated rectangle; otherwise it is a sector of a ring around (ArcX, ArcY), and local x
		/// sweeps the angle from Theta to Theta + Phi.
		/// </summary>
		public class IsArea {
			public IsArea(float row, float col, float high, float wide, float theta, float phi) {
				Row = row;
				Col = col;
				High = high;
				Wide = wide;
				Theta = theta;
				Phi = phi;
				
				transform();
			}
			
			/// <summary>
			/// Copies only the six basic fields and lets transform() rebuild the derived ones.
			/// </summary>
			public IsArea(IsArea other) : 
				this(other.Row, other.Col, other.High, other.Wide, other.Theta, other.Phi)
			{
			}
			
			public SolmetorGraphicRegion CreateGraphicRegion(SolmetorGraphicRegion templateRegion)
			{
				// Cloning the template keeps every other property of the input region.
				SolmetorGraphicRegion result = (SolmetorGraphicRegion) templateRegion.Clone();
				result.Location = new SolmetorImageLocation(Row, Col);
				result.Width = Wide;
				result.Height = High;
				result.Angle = ToDegrees(Theta);
				result.Curve = ToDegrees(Phi);
				
				return result;
			}
			
			public PointF Center
			{
				get{ return center; }
			}
			
			/// <summary>
			/// Brings Theta into [0, 2π) and clamps Phi to ±2π. For a nonzero Phi, Sp is -1 when
			/// Phi is positive, and Rad = Wide / |Phi| + High / 2 · Sp; for example, Wide 100, High
			/// 20 and Phi π/2 give Sp -1 and Rad ≈ 63.66 - 10 = 53.66. With Phi at zero, Sp, Rad,
			/// ArcX and ArcY are left unchanged.
			/// </summary>
			private void transform()
			{
				float PI2 = 2 * (float) System.Math.PI;
				Theta %= PI2;
				Theta = Theta < 0 ? Theta + PI2 : Theta;
				if (Phi > PI2) Phi = PI2;
				if (Phi < -PI2) Phi =-PI2;
				
				SinT = (float) System.Math.Sin(Theta);
				CosT = (float) System.Math.Cos(Theta);
				if (Phi != 0){
					Sp = Phi > 0 ? -1 : 1;
					Rad = Wide / System.Math.Abs(Phi) + High / 2 * Sp;
					ArcX = SinT * Rad * Sp + Col;
					ArcY = CosT * Rad * Sp + Row;
				}
			
				// The seed is point2img(0, 0), which equals (Col, Row) in both branches; the other
				// three corners then grow it.
				Bounds = new RectangleF(Col, Row, 0, 0);
				Bounds = Inflate(Bounds, point2img(0, Wide - 1));
				Bounds = Inflate(Bounds, point2img(High - 1, Wide - 1));
				Bounds = Inflate(Bounds, point2img(High - 1, 0));
				
				// For a curve, the corners can miss the bulge of the arc, so points on the edges
				// at y = 0 (rI) and y = High (rO) are sampled every 10 degrees between the two end
				// angles.
				if (Phi != 0) {
					// Use corner as points for bound.
					float x, y;
					float rI = Rad * Sp;
					float rO = (Rad - High * Sp) * Sp;
					float min, max, step;
					if (Theta < Theta + Phi){
						min = Theta;
						max = Theta + Phi;
					} else {
						min = Theta + Phi;
						max = Theta;
					}
					
					step = 10*(float) System.Math.PI/180;
					// Adding 4π keeps the argument positive, since min ≥ -2π, and 4π is exactly 72
					// steps. Flooring after adding one step snaps min to the next multiple of 10
					// degrees strictly above it; for example, 0.05 rad becomes 10 degrees.
					float index = (float) System.Math.Floor(((min + 4*(float) System.Math.PI)+step)/step);
					min = index*step - 4*(float) System.Math.PI;
					
					for (float a = min; a <= max; a += step){
						x = (float) System.Math.Sin( a);
						y = (float) System.Math.Cos( a);
						Bounds = Inflate(Bounds, ArcX - x * rI, ArcY - y * rI);
						Bounds = Inflate(Bounds, ArcX - x * rO, ArcY - y * rO);
					}
				}
				
				center = point2img(High / 2, Wide / 2);
			}
			
			private static Point ToPoint(PointF point)
			{
				return new Point((int) (point.X + 0.5), (int) (point.Y + 0.5));
			}
			
			private static RectangleF Inflate(RectangleF rect, PointF point)
			{
				return Inflate(rect, point.X, point.Y);
			}
			
			/// <summary>
			/// Grows rect just enough to contain the point, treating a zero-size rect as a single
			/// point; for example, (10, 10, 0, 0) and (5, 20) give (5, 10, 5, 10).
			/// </summary>
			private static RectangleF Inflate(RectangleF rect, float newx, float newy)
			{
				float x0 = System.Math.Min(rect.X, newx);
				float x1 = System.Math.Max(rect.X + rect.Width, newx);
				float y0 = System.Math.Min(rect.Y, newy);
				float y1 = System.Math.Max(rect.Y + rect.Height, newy);
				
				rect.X = x0;
				rect.Y = y0;
				rect.Width = x1 - x0;
				rect.Height = y1 - y0;
				
				return rect;
			}
			
			/// <summary>
			/// Maps local (y, x) to image coordinates with X as the column. When flat with Theta 0
			/// this is (Col + x, Row + y). When curved, x moves the angle linearly across Phi and y
			/// moves the radius from Rad toward Rad - High · Sp.
			/// </summary>
			public PointF point2img(float y, float x)
			{
				if (Phi == 0) {
					return new PointF(y * SinT + x * CosT + Col, y * CosT - x * SinT + Row);
				} else {
					float rad = Theta + Phi * x / Wide;
					
					return new PointF(ArcX - (float) System.Math.Sin(rad) * (Rad - y * Sp) * Sp,
						ArcY - (float) System.Math.Cos(rad) * (Rad - y * Sp) * Sp);
				}
			}
			
			/// <summary>
			/// Returns a value in [0, 2π); for example, -π becomes π.
			/// </summary>
			private static float normalizeAngle( float angle)
			{
				float PI2 = 2 * (float) System.Math.PI;
				angle %= PI2;

				return (angle < 0) ? angle + PI2 : angle;
			}

			/// <summary>
			/// Reruns transform() on a copy, so the result reflects the current basic fields even
			/// if Bounds is out of date.
			/// </summary>
			public RectangleF getBounds()
			{
				IsArea temp = new IsArea(this);

				return temp.Bounds;
			}
			
			public static RectangleF getBounds(float row, float col, float high, float wide, float theta,
				float phi)
			{
				IsArea a = new IsArea(row, col, high, wide, theta, phi);
				return a.Bounds;
			}
		
			/// <summary>
			/// The new origin is the old top-right corner (0, Wide) reflected to w - X. Theta
			/// becomes 2π - Theta - Phi so the arc runs the other way. The area is then shifted on
			/// each axis to fit the fixed row and column limits. If checkBounds still fails, every
			/// field saved in oldArea is restored.
			/// </summary>
			public void Mirror(int w)
			{
				IsArea oldArea = new IsArea(this);

				PointF rt = point2img(0, Wide);
				Col = w - rt.X;
				Row = rt.Y;
				Theta = normalizeAngle((2 * (float) System.Math.PI) - Theta - Phi);

				transform();

				RectangleF rect = getBounds();
				// Try to Get Partial Region flip horizontally in Left-Top or Right-Top.
				// In this case, we may change Row, Col to move.
				if (rect.X < minCol) Col += minCol - rect.X;
				if (rect.Y < minRow) Row += minRow - rect.Y;
				if (rect.X + rect.Width > maxCol) Col += maxCol - (rect.X + rect.Width);
				if (rect.Y + rect.Height > maxRow) Row += maxRow - (rect.Y + rect.Height);
	
				transform();
				if (!checkBounds()) Reset(oldArea);
			}
		
			/// <summary>
			/// A 180-degree turn: the opposite corner (High, Wide) becomes the origin with both
			/// axes reflected, the sweep starts at its old end angle Theta + Phi, and the bend
			/// reverses sign.
			/// </summary>
			public void Rotate(int h, int w)
			{
				IsArea oldArea = new IsArea(this);

				PointF rt = point2img(High, Wide);
				Col = w - rt.X;
				Row = h - rt.Y;
				Theta = normalizeAngle(Theta + Phi);
				Phi = -Phi;
				
				transform();

				RectangleF rect = getBounds();
				if (rect.X < minCol) Col += minCol - rect.X;
				if (rect.Y < minRow) Row += minRow - rect.Y;
				if (rect.X + rect.Width > maxCol) Col += maxCol - (rect.X + rect.Width);
				if (rect.Y + rect.Height > maxRow) Row += maxRow - (rect.Y + rect.Height);

				transform();
				if (!checkBounds()) Reset(oldArea);
			}
		
			/// <summary>
			/// A vertical flip: the old bottom-left corner (High, 0) becomes the origin with only Y
			/// reflected, and both Theta and Phi change sign.
			/// </summary>
			public void Flip(int h)
			{
				IsArea oldArea = new IsArea(this);

				PointF rt = point2img(High, 0);
				Col = rt.X;
				Row = h - rt.Y;
				Theta = normalizeAngle((2 * (float) System.Math.PI) - Theta);
				Phi = -Phi;
				transform();

				RectangleF rect = getBounds();
				if (rect.X < minCol) Col += minCol - rect.X;
				if (rect.Y < minRow) Row += minRow - rect.Y;
				if (rect.X + rect.Width > maxCol) Col += maxCol - (rect.X + rect.Width);
				if (rect.Y + rect.Height > maxRow) Row += maxRow - (rect.Y + rect.Height);

				transform();
				if (!checkBounds()) Reset(oldArea);
			}
		
			/// <summary>
			/// Copies the derived fields as well, so no transform() is needed after it.
			/// </summary>
			private void Reset(IsArea area)
			{
				Row = area.Row;
				Col = area.Col;
				High = area.High;
				Wide = area.Wide;
				Theta = area.Theta;
				Phi = area.Phi;
				Bounds = area.Bounds;
				Sp = area.Sp;
				Rad = area.Rad;
				SinT = area.SinT;
				CosT = area.CosT;
				ArcX = area.ArcX;
				ArcY = area.ArcY;
			}
			
			private bool checkBounds()
			{
				return checkBounds(Row, Col, High, Wide, Theta, Phi);
			}
		
			/// <summary>
			/// The angle test allows a window that wraps through 0 when minTheta &gt; maxTheta;
			/// here both normalize to π, so that test is skipped. Phi must lie within ±359 degrees,
			/// the size within 4 to 480 high and 4 to maxWidth wide, and the recomputed bounds
			/// within the fixed row and column limits.
			/// </summary>
			private bool checkBounds( float r, float c, float h, float w, float t, float p)
			{
				t = normalizeAngle( t);
				
				if (minTheta!=maxTheta){
					if (minTheta>maxTheta){
						if (t>maxTheta && t<minTheta) return false;
					} else if (t < minTheta || t > maxTheta) return false;
				}
				if (p < minPhi || p > maxPhi) return false;

				if (h > maxHeight || h < minHeight || w > maxWidth || w < minWidth) return false;
				
				RectangleF rect = getBounds( r, c, h, w, t, p);
				return rect.X >= minCol && rect.X + rect.Width <= maxCol &&
					rect.Y >= minRow && rect.Y + rect.Height <= maxRow;
			}
		
			public static void SetMaxImageWidth(int width) {
				maxWidth = width;
			}
			
			private static float maxWidth = 640.0f;

			/// <summary>
			/// -359 degrees is about -6.2657 radians, already inside -2π, so the clamp leaves it
			/// unchanged; getMaxPhi mirrors this.
			/// </summary>
			private static float getMinPhi()
			{
				float result = -359f * 0.017453292f; // radians=degree*0.0174532925199433
				result = (result < -2 * (float) System.Math.PI) ? -2 * (float) System.Math.PI : result;

				return result;
			}

			private static float getMaxPhi()
			{
				float result = 359f * 0.017453292f; // radians=degree*0.0174532925199433
				result = (result > 2 * (float) System.Math.PI) ? 2 * (float) System.Math.PI : result;

				return result;
			}

			// Some region must be limited in -PI ~ PI, but we can not limit all
			// for some case like creation.
			private readonly float minTheta = normalizeAngle( -(float) System.Math.PI);
			private static readonly float maxTheta = normalizeAngle((float) System.Math.PI);

			// Added min and max for Phi, min for wide, min for high.
			private static readonly float minPhi = getMinPhi();
			private static readonly float maxPhi = getMaxPhi();

			private const float minRow = 0;
			private const float minCol = 0;
			private const float maxRow = 767;
			private const float maxCol = 1023;
			private const float minHeight = 4;
			private const float maxHeight = 480;
			private const float minWidth = 4;

			/// <summary>
			/// The six basic fields define the area; all fields from Sp on are derived by
			/// transform().
			/// </summary>
			private float Row;
			private float Col;
			private float High;
			private float Wide;
			private float Theta;
			private float Phi;
			/// <summary>
			/// Assigning Bounds directly does not change the geometry, and the next transform()
			/// overwrites it.
			/// </summary>
			public RectangleF Bounds;
			private float Sp;
			private float Rad;
			private float SinT;
			private float CosT;
			private float ArcX;
			private float ArcY;
			
			private PointF center;
		}

		#endregion Inner Classes ----------------
	}
}
