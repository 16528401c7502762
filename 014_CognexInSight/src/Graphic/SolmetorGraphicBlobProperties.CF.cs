using Cognex.InSight.Internal;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Graphic
{
	/// <summary>
	/// A blob graphic that represents a SOLMETOR PatMax feature's blob properties.
	/// </summary>
	[Guid("B88A8AB5-7533-4338-B1F9-39DA97524F9A")]
	[Serializable()]
	public sealed class SolmetorGraphicBlobProperties : SolmetorGraphicBlob
	{
		/// <summary>
		/// Centroid is taken from the base Location during ReadData, not read from the stream.
		/// </summary>
		private SolmetorImageLocation mCentroid;
		private float mAngle;
		private int mArea;
		private float mElongation;
		private int mHole;
		private int mPerimeter;
		private float mSpread;

		internal SolmetorGraphicBlobProperties(IspReader br)
		{
			ReadBinary(br);
		}

		/// <summary>
		/// Constructs a SolmetorGraphicBlobProperties instance that references specified SolmetorGraphicBlobProperties.
		/// </summary>
		/// <param name="graphic">A <c>SolmetorGraphicBlobProperties</c> instance.</param>
		public SolmetorGraphicBlobProperties(SolmetorGraphicBlobProperties graphic) :
			base(graphic)
		{
			this.mCentroid = graphic.mCentroid;
			this.mAngle = graphic.mAngle;
			this.mArea = graphic.mArea;
			this.mElongation = graphic.mElongation;
			this.mHole = graphic.mHole;
			this.mPerimeter = graphic.mPerimeter;
			this.mSpread = graphic.mSpread;
		}

		internal override object InternalClone()
		{
			return new SolmetorGraphicBlobProperties(this);
		}

		/// <summary>
		/// Gets the centroid of the blob. 
		/// </summary>
		/// <value>The <c>SolmetorImageLocation</c> representing the centroid.</value>
		public SolmetorImageLocation Centroid
		{
			get { return this.mCentroid; }
		}

		/// <summary>
		/// Gets the angle associated with this blob.
		/// </summary>
		/// <value>A <c>float</c> representing the angle of the blob graphic.</value>
		public float Angle
		{
			get { return this.mAngle; }
		}

		/// <summary>
		/// Gets the number of pixels in a blob object's area.
		/// </summary>
		/// <value>An <c>int</c> representing the number of pixels.</value> 
		public int Area
		{
			get { return this.mArea; }
		}

		/// <summary>
		/// Gets a value representing the blob's elongation.
		/// </summary>
		/// <value>A <c>float</c> representing a blob's elongation.</value>
		public float Elongation
		{
			get { return this.mElongation; }
		}

		/// <summary>
		/// Gets the number of fully enclosed holes within a blob.
		/// </summary>
		/// <value>An <c>int</c> representing the number of holes in the blob.</value>
		public int Hole
		{
			get { return this.mHole; }
		}

		/// <summary>
		/// Gets the number of pixels at the edge of the blob.
		/// </summary>
		/// <value>An <c>int</c> representing the number of pixels.</value>
		public int Perimeter
		{
			get { return this.mPerimeter; }
		}

		/// <summary>
		/// Gets a representation of how far the pixels in the blob are from the blob center.
		/// </summary>
		/// <value>A <c>float</c> representing the spread of the pixels.</value>
		public float Spread
		{
			get { return this.mSpread; }
		}

		/// <summary>
		/// Gets the Id of the blob graphic.  
		/// </summary>
		/// <value>An <c>int</c> value that specifies the Id of the graphic.</value>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisible(false)]
		public override int Id
		{
			// Always returns 0, so every blob properties graphic reports the same Id.
			get { return 0; }
		}

		internal override void ReadData(IspReader br)
		{
			// Location must already be set when this runs, since the centroid copies it before
			// reading any property bytes.
			this.mCentroid = Location;
			this.mAngle = br.ReadSingle();
			this.mArea = br.ReadInt32();
			this.mElongation = br.ReadSingle();
			// Hole and perimeter arrive as 16-bit values and are widened to int.
			this.mHole = br.ReadInt16();
			this.mPerimeter = br.ReadInt16();
			this.mSpread = br.ReadSingle();
			// The base data is read after the property fields, so this order must match the
			// message layout.
			base.ReadData(br);
		}
	}
}
