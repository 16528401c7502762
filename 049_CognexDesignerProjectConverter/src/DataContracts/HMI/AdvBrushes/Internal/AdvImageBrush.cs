/*
 * Holds image-brush settings for data-contract serialization: an image string plus WPF alignment,
 * stretch, tiling and opacity values, serialized in the order their DataMember attributes set.
 */
using System.Runtime.Serialization;
using System.Windows.Media;

namespace Cognex.Designer.ProjectConverter.DataContracts.HMI.AdvBrushes.Internal
{
	[DataContract]
	public class AdvImageBrush : BrushBase
	{
		[DataMember(Order = 1)]
		public string Image
		{
			get;
			set;
		}

		[DataMember(Order = 2)]
		public AlignmentX AlignmentX
		{
			get;
			set;
		}

		[DataMember(Order = 3)]
		public AlignmentY AlignmentY
		{
			get;
			set;
		}

		/// <summary>
		/// No range check is made, so values outside 0 to 1 are stored and serialized unchanged.
		/// </summary>
		[DataMember(Order = 4)]
		public double Opacity
		{
			get;
			set;
		}

		[DataMember(Order = 5)]
		public Stretch Stretch
		{
			get;
			set;
		}

		[DataMember(Order = 6)]
		public TileMode TileMode
		{
			get;
			set;
		}
	}
}
