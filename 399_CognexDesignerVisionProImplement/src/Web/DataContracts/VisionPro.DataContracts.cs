/*
 * Defines the serializable shapes for acquisition timing, rectangular regions and image and
 * graphics layers, which data contract serialization exchanges under the lowercase names given in
 * each attribute. Each class is a plain holder whose properties read and write a private field
 * with no checks, so null, negative or zero values pass through unchanged. ImageLayer nests a
 * RegionData as its mask and a Transform. GraphicsLayer carries an untyped object array, and both
 * layer classes implement ILayer so they can be handled as one kind.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Cognex.Designer.Remote.View;

namespace Cognex.Designer.VisionPro.Implementation.Web.DataContracts
{
	/// <summary>
	/// Both values are doubles and no unit is fixed here, so the caller decides how the duration
	/// and the timestamp are measured.
	/// </summary>
	[DataContract(Name = "AcquisitionInfo")]
	internal class AcquisitionInfo
	{
		private double acquisitionDuration;

		private double acquisitionTimestamp;

		[DataMember(Name = "acquisitionDuration")]
		public double AcquisitionDuration
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return acquisitionDuration;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				acquisitionDuration = value;
			}
		}

		[DataMember(Name = "acquisitionTimestamp")]
		public double AcquisitionTimestamp
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return acquisitionTimestamp;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				acquisitionTimestamp = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AcquisitionInfo()
		{
		}
	}
	/// <summary>
	/// This class is serialized under the contract name Region rather than its class name, so the
	/// data that is exchanged does not match the C# type name.
	/// </summary>
	[DataContract(Name = "Region")]
	internal class RegionData
	{
		/// <summary>
		/// Angle and curve are stored as whole numbers, so the caller must round or truncate any
		/// fractional value before assigning it.
		/// </summary>
		private int angle;

		private int curve;

		private int height;

		private int width;

		private int x;

		private int y;

		[DataMember(Name = "angle")]
		public int Angle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return angle;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				angle = value;
			}
		}

		[DataMember(Name = "curve")]
		public int Curve
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return curve;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				curve = value;
			}
		}

		/// <summary>
		/// Height and width are serialized under the short keys h and w, while angle, curve, x and
		/// y keep their full names, so a client must read h and w.
		/// </summary>
		[DataMember(Name = "h")]
		public int Height
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return height;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				height = value;
			}
		}

		[DataMember(Name = "w")]
		public int Width
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return width;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				width = value;
			}
		}

		[DataMember(Name = "x")]
		public int X
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return x;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				x = value;
			}
		}

		[DataMember(Name = "y")]
		public int Y
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return y;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				y = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RegionData()
		{
		}
	}
	/// <summary>
	/// Elements of the object array are serialized by their runtime type, so an element type the
	/// serializer does not know as a known type makes serialization throw.
	/// </summary>
	[DataContract(Name = "GraphicsLayer")]
	internal class GraphicsLayer : ILayer
	{
		private object[] graphics;

		private string url;

		[DataMember(Name = "graphics")]
		public object[] Graphics
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return graphics;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				graphics = value;
			}
		}

		[DataMember(Name = "url")]
		public string Url
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return url;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				url = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public GraphicsLayer()
		{
		}
	}
	[DataContract(Name = "ImageLayer")]
	internal class ImageLayer : ILayer
	{
		private int height;

		private Image image;

		/// <summary>
		/// The mask reuses the Region contract and serializes with the keys angle, curve, h, w, x
		/// and y. If the mask is left null, a null is emitted rather than an empty region.
		/// </summary>
		private RegionData mask;

		private Transform transform;

		private string url;

		private int width;

		/// <summary>
		/// Unlike RegionData, this layer serializes its size under the full names height and width.
		/// </summary>
		[DataMember(Name = "height")]
		public int Height
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return height;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				height = value;
			}
		}

		[DataMember(Name = "image")]
		public Image Image
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return image;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				image = value;
			}
		}

		[DataMember(Name = "mask")]
		public RegionData Mask
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mask;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				mask = value;
			}
		}

		[DataMember(Name = "transform")]
		public Transform Transform
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return transform;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				transform = value;
			}
		}

		[DataMember(Name = "url")]
		public string Url
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return url;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				url = value;
			}
		}

		[DataMember(Name = "width")]
		public int Width
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return width;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				width = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ImageLayer()
		{
		}
	}
	/// <summary>
	/// This class has no data members, so it always serializes as an empty object and carries no
	/// values.
	/// </summary>
	[DataContract(Name = "Transform")]
	internal class Transform
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Transform()
		{
		}
	}
}
