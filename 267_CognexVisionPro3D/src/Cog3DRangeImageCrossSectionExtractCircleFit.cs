using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization;
using System.ComponentModel;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro;
using Cognex.VisionPro.Internal;
using Cognex.VisionPro.CorePlus.Implementation;
using Cognex.VisionPro3D;

namespace Cognex.VisionPro3D
{
	/// <summary>
	/// The Cog3DRangeImageCrossSectionExtractCircleFit operator can be used to fit a circle to the cross section data.
	/// </summary>
	///<remarks>
	/// <para><b>Thread Safety:</b></para>
	/// <para>Any public static members of this type are safe for multithreaded operations.</para>
	/// <para>Any public instance members are NOT thread safe.</para>
	/// </remarks>
	/// <since>5.10</since>
	[Serializable()]
	[Editor("Cognex.VisionPro3D.Cog3DRangeImageCrossSectionExtractCircleFitEditV2, Cognex.VisionPro3D.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public class Cog3DRangeImageCrossSectionExtractCircleFit 
		: Cog3DRangeImageCrossSectionOperatorBase
	{
		/// <value>reserved for internal use</value>
		const System.Int64 Sf0 =  2048;
		/// <summary>
		/// These names key the tolerance collection built in the constructor and the indexer
		/// lookups in the tolerance properties, so a rename must change both or the lookups find
		/// nothing.
		/// </summary>
		private const string strToleranceRMS = "RMS";
		private const string strToleranceCenterX = "CenterX";
		private const string strToleranceCenterY = "CenterY";
		private const string strToleranceRadius = "Radius";

		/// <summary>
		/// This flag indicates the circle result.
		///</summary><value>0x00000800</value>
		///<seealso cref="Cog3DRangeImageCrossSectionOperator.SetChanged">SetChanged</seealso>
		public const System.Int64 SfRMSError =  2048;

		/// <summary>
		/// This flag indicates the circle result.
		///</summary><value>0x00001000</value>
		///<seealso cref="Cog3DRangeImageCrossSectionOperator.SetChanged">SetChanged</seealso>
		public const System.Int64 SfCircle =  4096;

		/// <summary>
		/// This flag indicates the circle result in image.
		///</summary><value>0x00002000</value>
		///<seealso cref="Cog3DRangeImageCrossSectionOperator.SetChanged">SetChanged</seealso>
		public const System.Int64 SfCircleInImage =  8192;

		/// <summary>
		/// This flag indicates the circle result in Image3D.
		///</summary><value>0x00004000</value>
		///<seealso cref="Cog3DRangeImageCrossSectionOperator.SetChanged">SetChanged</seealso>
		public const System.Int64 SfCircleInImage3D =  16384;

		/// <value>reserved for internal use</value>
		protected const System.Int64 SfNextSf =  32768;

		/// <summary>
		/// Not serialized, so a deserialized instance always starts with this flag false.
		/// </summary>
		[NonSerialized()]
		private bool mIsDisposed = false;

		// ---
		// From here on do not change the variables in the persistence scheme!
		// ---

		private double mRMSError;
		/// <summary>
		/// Holds the ellipse built on the first graphics pass so later passes reuse it;
		/// ClearResults and disposal reset it to null so the next pass rebuilds it from the new
		/// result.
		/// </summary>
		private CogEllipse mCachedEllipse = null;

		#region Serialization

		/// <summary>
		/// Constructor called during deserialization.
		/// </summary>
		/// <param name="Info">Serialization information</param>
		/// <param name="Ctxt">Streaming information</param>
		/// <since>5.10</since>
		protected Cog3DRangeImageCrossSectionExtractCircleFit(SerializationInfo Info, StreamingContext Ctxt) : base (Info, Ctxt)
		{
			try
			{
				// The deserialization path does not call the default constructor, so the region
				// guards must be attached here too or a loaded operator could lose all its
				// regions.
				Regions.RemovingItem += new CogCollectionRemoveEventHandler(this.OnRemovingItem);
				Regions.Clearing += new EventHandler(this.OnRegionsClearing);
			}
			catch
			{
				// If attaching the handlers fails, the base resources are released before
				// rethrowing, because a half-built object is never handed to a caller who could
				// dispose it.
				base.Dispose(true);
				throw;
			}
		}

		#endregion Serialization

		/// <summary>
		/// Copy constructor.
		/// </summary>
		/// <param name="other">The source Cog3DRangeImageCrossSectionExtractCircleFit instance.</param>
		/// <since>5.10</since>
		public Cog3DRangeImageCrossSectionExtractCircleFit(Cog3DRangeImageCrossSectionExtractCircleFit other) : base(other)
		{
			try
			{
				if (other == null) 
				    throw new System.ArgumentNullException("other");

				// A fresh collection keeps the copy from sharing region objects or handlers with
				// the source.
				this.Regions = new CogSerializableCollectionBase<ICogRegion>();
				for (int i = 0; i < other.Regions.Count; i++)
				{
					// Each region is cloned as a CogRectangleAffine, so the copy assumes every
					// source region is of that type.
					this.Regions.Add(new CogRectangleAffine(other.Regions[i] as CogRectangleAffine));
				}

				// The cached ellipse is cloned rather than shared, so recolouring or clearing one
				// instance never alters the other's graphic.
				CogEllipse tme = other.mCachedEllipse;
				if (tme != null)
					this.mCachedEllipse = new CogEllipse(tme);

				this.mRMSError = other.mRMSError;

				// Handlers go on after the regions are added, so the copy loop is not checked by
				// the last-region guard.
				Regions.RemovingItem += new CogCollectionRemoveEventHandler(this.OnRemovingItem);
				Regions.Clearing += new EventHandler(this.OnRegionsClearing);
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
		public Cog3DRangeImageCrossSectionExtractCircleFit() : base(Cog3DRangeImageCrossSectionOutputTypeConstants.Circle)
		{
			mCachedEllipse = null;
			try 
			{   
				// Initialize Name
				InitializeName("Circle");

				// The order RMS, CenterX, CenterY, Radius fixes the order in which tolerances
				// appear in the collection.
				CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance> tcollection = new CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance>();
				tcollection.Add(new Cog3DRangeImageCrossSectionTolerance(strToleranceRMS));
				tcollection.Add(new Cog3DRangeImageCrossSectionTolerance(strToleranceCenterX));
				tcollection.Add(new Cog3DRangeImageCrossSectionTolerance(strToleranceCenterY));
				tcollection.Add(new Cog3DRangeImageCrossSectionTolerance(strToleranceRadius));
				this.InitializeToleranceCollection (tcollection);

				// Regions must exist before the handlers are attached, since the guard refuses any
				// removal that would leave the collection empty.
				this.InitializeRegions();

				Regions.RemovingItem += new CogCollectionRemoveEventHandler(this.OnRemovingItem);
				Regions.Clearing += new EventHandler(this.OnRegionsClearing);
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Runs once; the flag makes a second Dispose a no-op so handlers are not unsubscribed
		/// twice.
		/// </summary>
		private void gen()
		{
			if (!mIsDisposed)
			{
				// Detaching the guards lets the base class clear or remove regions during its own
				// disposal without tripping the last-region exception.
				Regions.RemovingItem -= new CogCollectionRemoveEventHandler(this.OnRemovingItem);
				Regions.Clearing -= new EventHandler(this.OnRegionsClearing);
				mCachedEllipse = null;

				mIsDisposed = true;
			}
		}

		/// <summary>
		/// The circle result, it is a valid result if the circle is a match.
		/// </summary>
		/// <value>CogCircle.</value>
		/// <since>5.10</since>
		public CogCircle Circle
		{ 
			get
			{
				if (this.mIsDisposed)
					throw new ObjectDisposedException("Circle");

				if (ResultObject == null)
					return null;
				return ResultObject as CogCircle; 
			}
		}

		/// <summary>
		/// The circle result in image by transforming using the coordinate mapping, it is a valid result if the circle is a match. This property only needs to be called when image2D is enabled. It is NULL if image2D is not enabled.
		/// </summary>
		/// <value>CogLineSegment.</value>
		/// <since>5.10</since>
		public CogLineSegment CircleInImage
		{ 
			get
			{
				if (this.mIsDisposed)
					throw new ObjectDisposedException("CircleInImage");

				if (FeatureInImage == null)
					return null;
				return FeatureInImage as CogLineSegment; 
			}
		}

		/// <summary>
		/// The circle result in Image3D by transforming using the coordinate mapping, it is a valid result if the circle is a match. This property only needs to be called when Image3D is enabled. It is NULL if Image3D is not enabled.
		/// </summary>
		/// <value>Cog3DCircle.</value>
		/// <since>5.10</since>
		public Cog3DCircle CircleInImage3D
		{ 
			get
			{
				if (this.mIsDisposed)
					throw new ObjectDisposedException("CircleInImage3D");

				if (FeatureInImage3D == null)
					return null;
				return FeatureInImage3D as Cog3DCircle; 
			}
		}

		/// <summary>
		/// The root mean square error of the cross section result to the fitted circle.
		/// </summary>
		/// <value>double type value.
		/// <para></para><para>Unit used is millimeter mm.</para></value>
		/// <since>5.10</since>
		public double RMSError
		{
			get
			{
				if (this.mIsDisposed)
					throw new ObjectDisposedException("RMSError");

				return mRMSError;
			}
		}

		/// <summary>
		/// The tolerance applying to the root mean square error of the cross section result to the fitted circle.
		/// This tolerance can exceed the range of the RangeImage, this is allowed but will not be recommended.
		/// </summary>
		/// <value>Cog3DRangeImageCrossSectionTolerance type value.
		/// <para></para><para>Unit used is millimeter mm.</para></value>
		/// <seealso cref="Cog3DRangeImageCrossSectionOperator.Tolerance">Tolerance</seealso>
		/// <since>5.10</since>
		public Cog3DRangeImageCrossSectionTolerance RMSTolerance
		{ 
			get 
			{
				if (this.mIsDisposed)
					throw new ObjectDisposedException("RMSTolerance");

				return this[strToleranceRMS];
			}
		}

		 /// <summary>
		 /// The tolerance applying to the X location of the center of the circle.   
		 /// This tolerance can exceed the range of the RangeImage, this is allowed but will not be recommended.
		 /// </summary>
		 /// <value>Cog3DRangeImageCrossSectionTolerance type value.
		 /// <para></para><para>Unit used is millimeter mm.</para></value>
		 /// <seealso cref="Cog3DRangeImageCrossSectionOperator.Tolerance">Tolerance</seealso>
		 /// <since>5.10</since>
		 public Cog3DRangeImageCrossSectionTolerance CenterXTolerance
		{ 
			 get 
			 {
				 if (this.mIsDisposed)
					 throw new ObjectDisposedException("CenterXTolerance");

				 return this[strToleranceCenterX];
			 }
		 }

		 /// <summary>
		 /// The tolerance applying to the Y location of the center of the circle.
		 /// This tolerance can exceed the range of the RangeImage, this is allowed but will not be recommended.
		 /// </summary>
		 /// <value>Cog3DRangeImageCrossSectionTolerance type value.
		 /// <para></para><para>Unit used is millimeter mm.</para></value>
		 /// <seealso cref="Cog3DRangeImageCrossSectionOperator.Tolerance">Tolerance</seealso>
		 /// <since>5.10</since>
		 public Cog3DRangeImageCrossSectionTolerance CenterYTolerance
		{ 
			 get 
			 {
				 if (this.mIsDisposed)
					 throw new ObjectDisposedException("CenterYTolerance");

				 return this[strToleranceCenterY];
			 }
		 }

		 /// <summary>
		 /// The tolerance applying to the radius of the circle.
		 /// This tolerance can exceed the range of the RangeImage, this is allowed but will not be recommended.
		 /// </summary>
		 /// <value>Cog3DRangeImageCrossSectionTolerance type value.
		 /// <para></para><para>Unit used is millimeter mm.</para></value>
		 /// <seealso cref="Cog3DRangeImageCrossSectionOperator.Tolerance">Tolerance</seealso>
		 /// <since>5.10</since>
		 public Cog3DRangeImageCrossSectionTolerance RadiusTolerance
		{ 
			 get 
			 {
				 if (this.mIsDisposed)
					 throw new ObjectDisposedException("RadiusTolerance");

				 return this[strToleranceRadius];
			 }
		 }

		// Internal

		/// <since>5.10</since>
		/// <exclude/>
		public override void CreateResultGraphics (CogGraphicCollection graphicCollection, [MarshalAs(UnmanagedType.U1)] bool lastRun)
		{
			// Search regions are drawn only before the final run, so the last run shows results
			// without input overlays.
			if (InputGraphicsEnabled && !lastRun)
			{
				for (int i = 0; i < Regions.Count; i++)
				{
					graphicCollection.Add(Regions[i] as CogRectangleAffine);
				}
			}

			if (OutputGraphicsEnabled)
			{
				// A cached ellipse is reused as is; its colour and tip text reflect the status
				// when it was built, until ClearResults drops it.
				CogEllipse tme = mCachedEllipse;
				if (tme != null)
				{
					graphicCollection.Add(tme);
				}
				else if (ResultObject != null &&
					Parent != null &&
					Parent.InternalProfile != null && 
					Parent.InternalProfile.ProfileSpaceTree != null)
				{
					CogCircle tce = new CogCircle(ResultObject as CogCircle);

					if (tce != null)
					{
						string profileSpaceName = tce.SelectedSpaceName;
						string outputSpaceName = Parent.InternalProfile.GetProfileDefaultSpace();

						// Maps from the profile space of the result into the profile's default
						// output space, so the drawn ellipse lines up with the displayed profile.
						CogTransform2DLinear transform = Cog3DRangeImageCrossSectionSupport.dse(Parent.InternalProfile.ProfileSpaceTree.GetTransform(outputSpaceName, profileSpaceName));

						tme = tce.MapLinear(transform, CogCopyShapeConstants.GeometryOnly);
						// The "@\" prefix ties the graphic to the named space rooted at the image.
						tme.SelectedSpaceName = "@\\" + outputSpaceName;
						tme.Interactive = true;
						tme.GraphicDOFEnable = CogEllipseDOFConstants.None;
						tme.LineWidthInScreenPixels = 3;

						// Values are rounded to three decimals for display only; for example a
						// radius of 2.34567 shows as 2.346.
						tme.TipText = this.Name + " Center = (" + System.Math.Round(tce.CenterX, 3) + ", "
							+ System.Math.Round(tce.CenterY, 3) + "), Radius = " + System.Math.Round(tce.Radius, 3) + ", RMSError = " + System.Math.Round(mRMSError, 3);

						// Only FailedTolerance is red; every other status, including ones other
						// than success, draws green.
						if (Status == Cog3DRangeImageCrossSectionOperatorResultConstants.FailedTolerance)
						{
							tme.Color = CogColorConstants.Red;
						}
						else
						{
							tme.Color = CogColorConstants.Green;
						}

						mCachedEllipse = tme;

						graphicCollection.Add(tme);
					}
				}
			}
		}

		/// <since>5.10</since>
		/// <exclude/>
		public override void ClearResults()
		{
			// Changed flags are gathered before base.ClearResults, since after it the results are
			// already null and would report no change.
			System.Int64 diff = 0;
			diff = (ResultObject == null? 0 : SfCircle);
			if (FeatureInImage != null)
				diff |= SfCircleInImage;
			if (FeatureInImage3D != null)
				diff |= SfCircleInImage3D;

			base.ClearResults();

			// RMS is checked after the base clear because it is held here, not in the base; a zero
			// error raises no RMS flag.
			if (mRMSError != 0)
				diff |= SfRMSError;
			
			mRMSError = 0;
			mCachedEllipse = null;

			// Listeners are notified only when something was actually cleared, so clearing an
			// empty result raises no event.
			if (diff != 0)
				base.OnChanged(diff);
		}

		private void OnRegionsClearing(object sender, EventArgs e)
		{
			// Clearing is always refused, since it would remove every region including the last
			// one.
			throw new ArgumentException(CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Resources.Cog3DResourceKeys), Cognex.VisionPro3D.Resources.Cog3DResourceKeys.RkCannotDeleteLastRegion));
		}

		private void OnRemovingItem(object sender, CogCollectionRemoveEventArgs e)
		{
			// Removal is refused only when one region is left, so the operator always keeps at
			// least one.
			if (this.Regions.Count == 1)
				throw new ArgumentException(CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Resources.Cog3DResourceKeys), Cognex.VisionPro3D.Resources.Cog3DResourceKeys.RkCannotDeleteLastRegion));
		}   
		
		/// <exclude/>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// Local cleanup runs only on explicit disposal; the finally makes sure the base is
			// disposed even if it throws.
			if (A_0)
			{
				try
				{
					this.gen();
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
