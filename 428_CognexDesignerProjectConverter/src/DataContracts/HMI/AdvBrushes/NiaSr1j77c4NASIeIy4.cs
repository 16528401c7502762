/*
 * Describes HMI brushes as serializable data: an abstract base with four concrete brush kinds
 * (image, linear gradient, radial gradient and solid color), plus the point and ARGB color structs
 * they use. protobuf-net reads the ProtoInclude tags on the base to choose the concrete subtype
 * when reading. Each DataMember Order sets a field number, so renumbering or reordering members
 * breaks data that was already stored. Color members hold Argb values, which turn into a WPF Color
 * when asked for a serializable form.
 */
using System.Windows.Media;
using Cognex.Designer.ProjectConverter.DataContracts.HMI.Internal;
using Cognex.Designer.ProjectConverter.Core;
using ProtoBuf;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.AdvBrushes
{
	/// <summary>
	/// Tags 12 to 15 mark which subtype follows in the stream, so each must stay unique and must
	/// not clash with any field number the base declares; the base declares none.
	/// </summary>
	[DataContract]
	[ProtoInclude(12, typeof(Cognex.Designer.ProjectConverter.DataContracts.HMI.AdvBrushes.Internal.AdvImageBrush))]
	[ProtoInclude(13, typeof(Cognex.Designer.ProjectConverter.DataContracts.HMI.AdvBrushes.Internal.AdvLinearGradientBrush))]
	[ProtoInclude(14, typeof(Cognex.Designer.ProjectConverter.DataContracts.HMI.AdvBrushes.Internal.AdvRadialGradientBrush))]
	[ProtoInclude(15, typeof(Cognex.Designer.ProjectConverter.DataContracts.HMI.AdvBrushes.Internal.AdvSolidColorBrush))]
	public abstract class BrushBase
	{
		/// <summary>
		/// Being protected, this constructor can only run as part of building one of the derived
		/// brushes.
		/// </summary>
		protected BrushBase()
		{
		}
	}
}

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.AdvBrushes.Internal
{
	[DataContract]
	public class AdvImageBrush : BrushBase
	{
		#region properties

		[DataMember(Order = 1)]
		public string Image { get; set; }

		[DataMember(Order = 2)]
		public AlignmentX AlignmentX { get; set; }

		[DataMember(Order = 3)]
		public AlignmentY AlignmentY { get; set; }

		/// <summary>
		/// Opacity is stored exactly as given, with no range check.
		/// </summary>
		[DataMember(Order = 4)]
		public double Opacity { get; set; }

		[DataMember(Order = 5)]
		public Stretch Stretch { get; set; }

		[DataMember(Order = 6)]
		public TileMode TileMode { get; set; }

		#endregion properties

		public AdvImageBrush()
		{
		}
	}

	[DataContract]
	public class AdvLinearGradientBrush : BrushBase
	{
		#region properties

		[DataMember(Order = 1)]
		public GradientSpreadMethod SpreadMethod { get; set; }

		/// <summary>
		/// The JSON name is StartColor while protobuf keeps field 2, so the Serialized suffix never
		/// appears in JSON output.
		/// </summary>
		[DataMember(Order = 2), Newtonsoft.Json.JsonProperty("StartColor")]
		public Cognex.Designer.ProjectConverter.DataContracts.HMI.Internal.Argb StartColorSerialized { get; set; }

		[DataMember(Order = 3)]
		public double StartOffset { get; set; }

		[DataMember(Order = 4), Newtonsoft.Json.JsonProperty("EndColor")]
		public Cognex.Designer.ProjectConverter.DataContracts.HMI.Internal.Argb EndColorSerialized { get; set; }

		[DataMember(Order = 5)]
		public double EndOffset { get; set; }

		[DataMember(Order = 6)]
		public AdvPoint StartPoint { get; set; }

		[DataMember(Order = 7)]
		public AdvPoint EndPoint { get; set; }

		[DataMember(Order = 8)]
		public double Opacity { get; set; }

		#endregion properties

		public AdvLinearGradientBrush()
		{
		}
	}

	[DataContract]
	public class AdvRadialGradientBrush : BrushBase
	{
		#region properties

		[DataMember(Order = 1)]
		public AdvPoint Center { get; set; }

		[DataMember(Order = 2)]
		public AdvPoint Origin { get; set; }

		[DataMember(Order = 3)]
		public double RadiusX { get; set; }

		[DataMember(Order = 4)]
		public double RadiusY { get; set; }

		[DataMember(Order = 5)]
		public GradientSpreadMethod SpreadMethod { get; set; }

		/// <summary>
		/// Here the start color is field 6, not 2 as in the linear brush, because the radial fields
		/// come first.
		/// </summary>
		[DataMember(Order = 6), Newtonsoft.Json.JsonProperty("StartColor")]
		public Cognex.Designer.ProjectConverter.DataContracts.HMI.Internal.Argb StartColorSerialized { get; set; }

		[DataMember(Order = 7)]
		public double StartOffset { get; set; }

		[DataMember(Order = 8), Newtonsoft.Json.JsonProperty("EndColor")]
		public Cognex.Designer.ProjectConverter.DataContracts.HMI.Internal.Argb EndColorSerialized { get; set; }

		[DataMember(Order = 9)]
		public double EndOffset { get; set; }

		#endregion properties

		public AdvRadialGradientBrush()
		{
		}
	}

	[DataContract]
	public class AdvSolidColorBrush : BrushBase
	{
		#region properties

		[DataMember(Order = 1), Newtonsoft.Json.JsonProperty("Color")]
		public Cognex.Designer.ProjectConverter.DataContracts.HMI.Internal.Argb ColorSerialized { get; set; }
		#endregion properties

		public AdvSolidColorBrush()
		{
		}
	}
}

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.Internal
{
	/// <summary>
	/// A fixed contract name keeps the same name whatever the namespace.
	/// </summary>
	[DataContract(Name = "AdvPoint")]
	public struct AdvPoint
	{
		#region properties

		[DataMember(Order = 1)]
		public double X { get; set; }

		[DataMember(Order = 2)]
		public double Y { get; set; }
		#endregion properties
	}

	[DataContract]
	public struct Argb : ICustomSerializable
	{
		#region properties

		/// <summary>
		/// The field order A, R, G, B matches the argument order of Color.FromArgb below.
		/// </summary>
		[DataMember(Order = 1)]
		public byte A { get; set; }

		[DataMember(Order = 2)]
		public byte R { get; set; }

		[DataMember(Order = 3)]
		public byte G { get; set; }

		[DataMember(Order = 4)]
		public byte B { get; set; }
		#endregion properties

		/// <summary>
		/// This returns a boxed WPF Color rather than the struct itself, with the same channels.
		/// For example, A=255, R=0, G=128, B=0 gives opaque green.
		/// </summary>
		public object ToSerializableObject()
		{
			return ToColor();
		}

		public Color ToColor()
		{
			return Color.FromArgb(A, R, G, B);
		}
	}
}
