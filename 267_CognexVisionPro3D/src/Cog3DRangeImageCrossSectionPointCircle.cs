using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Internal;
using Cognex.VisionPro.CorePlus.Implementation;
using Cognex.VisionPro3D;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// The Cog3DRangeImageCrossSectionPointCircle operator can be used to calculate the intersecting point of cross section data and a circle.
	/// </summary>
	///<remarks>
	/// <para><b>Thread Safety:</b></para>
	/// <para>Any public static members of this type are safe for multithreaded operations.</para>
	/// <para>Any public instance members are NOT thread safe.</para>
	/// </remarks>
	/// <since>5.10</since>
	[Serializable()]
	[Editor("Cognex.VisionPro3D.Cog3DRangeImageCrossSectionPointCircleEditV2, Cognex.VisionPro3D.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public class Cog3DRangeImageCrossSectionPointCircle : Cog3DRangeImageCrossSectionOperatorBase
	{
		/// <value>reserved for internal use</value>
		const System.Int64 Sf0 =  2048;

		/// <summary>
		/// This flag indicates the circle parameter.
		///</summary><value>0x00000800</value>
		///<seealso cref="Cog3DRangeImageCrossSectionOperator.SetChanged">SetChanged</seealso>
		public const System.Int64 SfCircle =  2048;

		/// <summary>
		/// This flag indicates the point result.
		///</summary><value>0x00001000</value>
		///<seealso cref="Cog3DRangeImageCrossSectionOperator.SetChanged">SetChanged</seealso>
		public const System.Int64 SfPoint =  4096;

		/// <summary>
		/// This flag indicates the point result in image2D.
		///</summary><value>0x00002000</value>
		///<seealso cref="Cog3DRangeImageCrossSectionOperator.SetChanged">SetChanged</seealso>
		public const System.Int64 SfPointInImage =  8192;

		/// <summary>
		/// This flag indicates the point result in Image3D.
		///</summary><value>0x00004000</value>
		///<seealso cref="Cog3DRangeImageCrossSectionOperator.SetChanged">SetChanged</seealso>
		public const System.Int64 SfPointInImage3D =  16384;

		/// <value>reserved for internal use</value>
		protected const System.Int64 SfNextSf =  32768;

		/// <since>5.10</since>
		[NonSerialized()]
		private bool mIsDisposed = false;

		// ---
		// From here on do not change the variables in the persistence scheme!
		// ---
		private int mCircle;
		/// <summary>
		/// Caches the marker built for display; ClearResults and disposal reset it so the next
		/// graphics pass rebuilds it.
		/// </summary>
		private CogPointMarker mCachedPoint = null;

		#region Serialization
		/// <summary>
		/// Constructor called during deserialization.
		/// </summary>
		/// <param name="Info">Serialization information</param>
		/// <param name="Ctxt">Streaming information</param>
		/// <since>5.10</since>
		protected Cog3DRangeImageCrossSectionPointCircle(SerializationInfo Info, StreamingContext Ctxt) : base (Info, Ctxt)
		{
		}


		#endregion Serialization

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="other">The source Cog3DRangeImageCrossSectionPointCircle instance.</param>
		/// <since>5.10</since>
		public Cog3DRangeImageCrossSectionPointCircle(Cog3DRangeImageCrossSectionPointCircle other) : base(other)
		{
			try
			{
				if (other == null) 
					throw new System.ArgumentNullException("other");

				// The circle is stored as an internal id, so the copy points to the same operator
				// only when it lives in a collection with that id.
				mCircle = other.mCircle;

				CogPointMarker tme = other.mCachedPoint;
				// The cached marker is cloned so the two instances never share one graphic.
				if( tme != null)
					this.mCachedPoint = new CogPointMarker(tme );

			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}   
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <since>5.10</since>
		public Cog3DRangeImageCrossSectionPointCircle() : base(Cog3DRangeImageCrossSectionOutputTypeConstants.Point)
		{
			mIsDisposed = false;

			// -1 marks that no circle operator has been chosen yet.
			mCircle = -1;
			mCachedPoint = null;
			try 
			{   
				// Initialize Name
				InitializeName("PointCircle");
				CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance> tcollection = new CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance>();
				// The tolerance keys "X" and "Y" must match the indexer lookups in XTolerance and
				// YTolerance.
				tcollection.Add(new Cog3DRangeImageCrossSectionTolerance("X"));
				tcollection.Add(new Cog3DRangeImageCrossSectionTolerance("Y"));
				this.InitializeToleranceCollection (tcollection);
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Runs once; the flag makes repeated disposal a no-op.
		/// </summary>
		private void geo()
		{
			if (!mIsDisposed)
			{
				mCachedPoint = null;
				mIsDisposed = true;
			}
		}
		/// <summary>
		/// The circle parameter.
		/// </summary>
		/// <value>Name of the circle operator used in calculating the point.
		/// <para></para><para>Unit used is millimeter mm.</para></value>
		/// <since>5.10</since>
		public string Circle
		{ 
			get 
			{
				if (this.mIsDisposed)
					throw new ObjectDisposedException("Circle");

				// The name is resolved through the parent collection, so the property cannot be
				// read or set before the operator is added to one.
				if (Parent == null)
					throw new System.ArgumentNullException("OperatorsCollection", CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Resources.Cog3DResourceKeys), Cognex.VisionPro3D.Resources.Cog3DResourceKeys.RkOperatorParentCollectionNull));
				return Parent.Name(mCircle);
			}
			set 
			{
				if (this.mIsDisposed)
					throw new ObjectDisposedException("Circle");

				if (Parent == null)
					throw new System.ArgumentNullException("OperatorsCollection", CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Resources.Cog3DResourceKeys), Cognex.VisionPro3D.Resources.Cog3DResourceKeys.RkOperatorParentCollectionNull));
				// The name is turned into a stable internal id, so later renaming of the circle
				// operator does not break the link.
				int id = Parent.InternalID(value);
				// An unknown name throws and leaves the previous circle in place.
				if (id == -1)
					throw new ArgumentException(CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Resources.Cog3DResourceKeys), Cognex.VisionPro3D.Resources.Cog3DResourceKeys.RkCircleNotFound));
				mCircle = id;
				base.OnChanged(SfCircle);
			}
		}
		/// <summary>
		/// The tolerance applying to the X location of the point result.
		/// </summary>
		/// <value>Cog3DRangeImageCrossSectionTolerance type value.
		/// <para></para><para>Unit used is millimeter mm.</para></value>
		/// <seealso cref="Cog3DRangeImageCrossSectionOperator.Tolerance">Tolerance</seealso>
		/// <since>5.10</since>
		public Cog3DRangeImageCrossSectionTolerance XTolerance
		{
			get
			{ 
				if (this.mIsDisposed)
					throw new ObjectDisposedException("XTolerance");

				return this["X"];
			}
		}

		/// <summary>
		/// The tolerance applying to the Y location of the point result.
		/// </summary>
		/// <value>Cog3DRangeImageCrossSectionTolerance type value.
		/// <para></para><para>Unit used is millimeter mm.</para></value>
		/// <seealso cref="Cog3DRangeImageCrossSectionOperator.Tolerance">Tolerance</seealso>
		/// <since>5.10</since>
		public Cog3DRangeImageCrossSectionTolerance YTolerance
		{
			get
			{ 
				if (this.mIsDisposed)
					throw new ObjectDisposedException("YTolerance");

				return this["Y"];
			}
		}

		/// <summary>
		/// The point result.
		/// </summary>
		/// <value>CogPointMarker.</value>
		/// <since>5.10</since>
		public CogPointMarker Point
		{ 
			get
			{
				if (this.mIsDisposed)
					throw new ObjectDisposedException("Point");

				if (ResultObject == null)
					return null;
				return ResultObject as CogPointMarker; 
			}
		}

		/// <summary>
		/// The point result in image by transforming using the coordinate mapping, it is a valid result if the circle is a match. This property only needs to be called when image2D is enabled. It is NULL if image2D is not enabled.
		/// </summary>
		/// <value>CogPointMarker.</value>
		/// <since>5.10</since>
		public CogPointMarker PointInImage
		{ 
			get
			{
				if (this.mIsDisposed)
					throw new ObjectDisposedException("PointInImage");

				if (FeatureInImage == null)
					return null;
				return FeatureInImage as CogPointMarker; 
			}
		}

		/// <summary>
		/// The point result in Image3D by transforming using the coordinate mapping, it is a valid result if the circle is a match. This property only needs to be called when Image3D is enabled. It is NULL if Image3D is not enabled.
		/// </summary>
		/// <value>Cog3DVect3.
		/// <para></para><para>Unit used is millimeter mm.</para></value>
		/// <since>5.10</since>
		public Cog3DVect3 PointInImage3D
		{ 
			get
			{
				if (this.mIsDisposed)
					throw new ObjectDisposedException("PointInImage3D");

				if (FeatureInImage3D == null)
					throw new ArgumentException("Not Computed");
				return (Cog3DVect3)FeatureInImage3D; 
			}
		}

		/// <summary>
		/// Sets the circle using a cross section operator. This function allows definition of the 3D point 
		/// using the object reference instead of the name.
		/// </summary>
		/// <param name="parentCollection">The parent of the instance being set.</param>
		/// <param name="op">The Circle.</param>
		/// <since>5.10</since>
		public void SetCircleUsingOperator(Cog3DRangeImageCrossSectionOperatorsParams parentCollection, Cog3DRangeImageCrossSectionOperatorBase op)
		{
			if (parentCollection == null)
				throw new ArgumentNullException("parentCollection");

			bool found = false;

			for (int i = 0; i < parentCollection.Count; i++)
			{
				// Reference equality: the operator must be this very instance in the collection,
				// not an equal copy.
				if (parentCollection[i] == op)
				{
					found = true;
					break;
				}
			}

			if (found == false)
				throw new ArgumentException(CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Resources.Cog3DResourceKeys), Cognex.VisionPro3D.Resources.Cog3DResourceKeys.RkOperatorsNotFound));

			// The id is taken from the operator itself once membership is confirmed, skipping a
			// name lookup.
			this.mCircle = op.InternalID;
			base.OnChanged (SfCircle);
		}

		// Internal
		/// <since>5.10</since>
		/// <exclude/>
		public override void CreateResultGraphics (CogGraphicCollection graphicCollection, [MarshalAs(UnmanagedType.U1)] bool lastRun)
		{
			if (InputGraphicsEnabled && !lastRun)
			{
				// Draws the regions of the referenced circle operator, because this operator has
				// none of its own; -1 means the circle is no longer in the collection and nothing
				// is drawn.
				int circleIndex = Parent.OperatorIndex(this.mCircle);

				if ((circleIndex != -1) && (Parent[circleIndex].Regions != null))
				{
					for (int i = 0; i < Parent[circleIndex].Regions.Count; i++)
					{
						graphicCollection.Add(Parent[circleIndex].Regions[i] as CogRectangleAffine);
					}
				}
			}

			if (OutputGraphicsEnabled)
			{
				CogPointMarker tme = mCachedPoint;
				if (tme != null)
				{
					graphicCollection.Add(tme);
				}
				else if (ResultObject != null &&
					Parent != null &&
					Parent.InternalProfile != null && 
					Parent.InternalProfile.ProfileSpaceTree != null)
				{
					CogPointMarker tce = new CogPointMarker(ResultObject as CogPointMarker);

					if (tce != null)
					{
						string profileSpaceName = tce.SelectedSpaceName;
						string outputSpaceName = Parent.InternalProfile.GetProfileDefaultSpace();

						// Maps the point from its profile space into the profile default space so
						// it lines up with the displayed profile.
						CogTransform2DLinear transform = Cog3DRangeImageCrossSectionSupport.dse(Parent.InternalProfile.ProfileSpaceTree.GetTransform(outputSpaceName, profileSpaceName));

						tme = new CogPointMarker(ResultObject as CogPointMarker);
						tme = tme.MapLinear(transform, CogCopyShapeConstants.GeometryOnly);
						tme.SelectedSpaceName = "@\\" + outputSpaceName;
						tme.Interactive = true;
						tme.GraphicDOFEnable = CogPointMarkerDOFConstants.None;
						tme.TipText = this.Name + " XY = (" + System.Convert.ToString(System.Math.Round(tce.X, 3)) + "," + System.Convert.ToString(System.Math.Round(tce.Y, 3)) + ")";

						tme.LineWidthInScreenPixels = 3;

						// Only FailedTolerance shows red; all other statuses draw green.
						if (Status == Cog3DRangeImageCrossSectionOperatorResultConstants.FailedTolerance)
						{
							tme.Color = CogColorConstants.Red;
						}
						else
						{
							tme.Color = CogColorConstants.Green;
						}

						mCachedPoint = tme;

						graphicCollection.Add(tme);
					}
				}
			}
		}

		/// <since>5.10</since>
		/// <exclude/>
		public override void ClearResults()
		{
			// Flags are read before base.ClearResults, after which the results are null and no
			// change could be detected.
			long diff = 0;
			diff = (ResultObject == null? 0 : SfPoint);
			if (FeatureInImage != null)
				diff |= SfPointInImage;
			if (FeatureInImage3D != null)
				diff |= SfPointInImage3D;

			base.ClearResults();
			mCachedPoint = null;

			// No event is raised when there was nothing to clear.
			if (diff != 0)
				base.OnChanged(diff);
		}

		/// <exclude/>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// Local cleanup only on explicit disposal; the finally still disposes the base if it
			// throws.
			if (A_0)
			{
				try
				{
					this.geo();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
