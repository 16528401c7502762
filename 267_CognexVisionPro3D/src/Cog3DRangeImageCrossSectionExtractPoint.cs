using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro3D
{
	//! <summary>
	//! <para>The Cog3DRangeImageCrossSectionExtractPoint tool extracts a point from a cross section profile.</para>
	//! <para>The input profile point positions are the measured Z for each point with the X set from the profile start and increment.  
	//! The Y coordinate in the input profile point positions is set to 0 and not used to determine the output point.</para>
	//! <para>The point may be one of the predefined points, the point where the profile crosses zero,
	//! or a factor of the position of the point where the profile crosses zero.</para>
	//! <para>The predefined points are: At the highest point of the profile &quot;Top&quot;,
	//! at the lowest point of the profile &quot;Bottom&quot;,
	//! at the upper left most location of the profile &quot;LeftTop&quot;,
	//! at the lower left most location of the profile &quot;LeftBottom&quot;,
	//! at the upper right most location of the profile &quot;RightTop&quot;,
	//! and at the lower right most location of the profile &quot;RightBottom&quot;.</para>
	//! <para>The direction that determines which point to extract is specified by either specifying an angle in the one of the selected spaces 
	//! or specifying a direction relative to a line segment that is provided by running a CogLineSegmentTool.</para>
	//! </summary>
	[Serializable()]
	[Editor("Cognex.VisionPro3D.Cog3DRangeImageCrossSectionExtractPointEditV2, Cognex.VisionPro3D.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public class Cog3DRangeImageCrossSectionExtractPoint : Cog3DRangeImageCrossSectionOperatorBase
	{
		#region State Flags

		/// <summary>
		/// Flag bits for this operator start at 2048 (bit 11), which leaves the lower bits to the
		/// base class. Each flag below shifts it once more, so SfPoint is 4096 and SfLineSegment is
		/// 2048 &lt;&lt; 8 = 524288.
		/// </summary>
		private const long Sf0 = 2048L;
		public const long SfPointType = Sf0 << 0;
		public const long SfPoint = Sf0 << 1;
		public const long SfPointInImage = Sf0 << 2;
		public const long SfPointInImage3D = Sf0 << 3;
		public const long SfDirectionSelectionMode = Sf0 << 4;
		public const long SfAngleSelectedSpace = Sf0 << 5;
		public const long SfAngle = Sf0 << 6;
		public const long SfDirectionRelativeToLineSegment = Sf0 << 7;
		public const long SfLineSegment = Sf0 << 8;
		/// <summary>
		/// A derived class starts its own flags here (2048 &lt;&lt; 9 = 1048576), so its bits never
		/// overlap the ones above.
		/// </summary>
		protected const long SfNextSf = Sf0 << 9;

		#endregion State Flags

		#region Private Member Variables

		[NonSerialized()]
		private bool mIsDisposed = false;

		private Cog3DRangeImageCrossSectionPointTypeConstants mPointType;
		private CogPointMarker mCashedPoint = null;
		private Cog3DRangeImageCrossSectionExtractPointDirectionSelectionModeConstants mDirectionSelectionMode;
		private Cog3DRangeImageCrossSectionSpaceSelectionConstants mAngleSelectedSpace;
		private Cog3DRangeImageCrossSectionExtractPointLineSegmentDirectionConstants mDirectionRelativeToLineSegment;
		private double mAngle;
		private int mLineSegment;

		#endregion Private Member Variables

		#region Properties (non-inherited)

		//! <summary>
		//! <para>Gets or sets the point type.</para>
		//! <para>The predefined points are: At the highest point of the profile &quot;Top&quot;,
		//! at the lowest point of the profile &quot;Bottom&quot;,
		//! at the upper left most location of the profile &quot;LeftTop&quot;,
		//! at the lower left most location of the profile &quot;LeftBottom&quot;,
		//! at the upper right most location of the profile &quot;RightTop&quot;,
		//! or at the lower right most location of the profile &quot;RightBottom&quot;.</para>
		//! </summary>
		//! <enum cref="Cog3DRangeImageCrossSectionPointTypeConstants"/>
		//! <exception cref="System.ArgumentException">PointType is set to an incorrect enumeration value.</exception>
		//! <seealso cref="Cog3DRangeImageCrossSectionPointTypeConstants" />
		public Cog3DRangeImageCrossSectionPointTypeConstants PointType
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("PointType");

				return mPointType;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("PointType");

				// Setting the same value again raises no change notification.
				if (value != mPointType)
				{
					int pointType = (int)value;
					// Only the raw values 0 to 4 and 6 to 9 are accepted. Any other value, 5
					// included, throws, and the stored point type stays as it was.
					if ((pointType >= 0 && pointType <= 4) || (pointType >= 6 && pointType <= 9))
					{
						mPointType = value;
						OnChanged(SfPointType);
					}
					else
					{
						throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgEnum_1), "PointType"), "PointType");
					}
				}
			}
		}

		//! <summary>
		//! <para>Gets or sets the the extraction directions selection mode.</para>
		//! <para>If DirectionSelectionMode is DirectionFromAngle, the angle selected by the Angle property is used for determining the direction.  
		//! In this mode, there is an option of specifying the selected space for the angle by settings the AngleSelectedSpace property.</para>
		//! <para>If DirectionSelectionMode is DirectionFromAngle, the angle specified in the Angle property is used in calculating the point to be extracted.</para>
		//! <para>If DirectionSelectionMode is DirectionFromLineSegment, the direction of the line segment, specified by the LineSegment property,
		//! is used for determining the direction.</para>
		//! <para>If DirectionSelectionMode is DirectionFromLineSegment, the angle of the line segment is used in calculating the location of the point to be 
		//! extracted.</para>
		//! </summary>
		//! <enum cref="Cog3DRangeImageCrossSectionExtractPointDirectionSelectionModeConstants" />
		//! <exception cref="System.ArgumentException">Value is not valid.</exception>
		public Cog3DRangeImageCrossSectionExtractPointDirectionSelectionModeConstants DirectionSelectionMode
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("DirectionSelectionMode");

				return mDirectionSelectionMode;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("DirectionSelectionMode");

				if (value != mDirectionSelectionMode)
				{
					switch (value)
					{
						case Cog3DRangeImageCrossSectionExtractPointDirectionSelectionModeConstants.DirectionFromPredefinedList:
						case Cog3DRangeImageCrossSectionExtractPointDirectionSelectionModeConstants.DirectionFromAngle:
						case Cog3DRangeImageCrossSectionExtractPointDirectionSelectionModeConstants.DirectionFromLineSegment:

							mDirectionSelectionMode = value;
							OnChanged(SfDirectionSelectionMode);
							break;

						default:
							throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgEnum_1), "DirectionSelectionMode"), "DirectionSelectionMode");
					}
				}
			}
		}

		//! <summary>
		//! <para>Gets or sets the angle for determining the extraction direction.</para>
		//! <para>The angle is measured either from the positive x-axis in one of the cross section profile's spaces 
		//! or from the angle of a line segment.  Whether the direction is measured from the positive x-axis or from
		//! the one of the given spaces depends on the settings of the AngleSelectedSpace and DirectionRelativeToLineSegment
		//! properties.</para>
		//! </summary>
		public double Angle
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("Angle");

				return mAngle;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("Angle");

				if (value != mAngle)
				{
					mAngle = value;

					OnChanged(SfAngle);
				}
			}
		}

		//! <summary>
		//! <para>Gets or sets the cross section space in which the extraction direction angle is specified.</para>
		//! </summary>
		//! <enum cref="Cog3DRangeImageCrossSectionSpaceSelectionConstants" />
		//! <exception cref="System.ArgumentException">Value is not valid.</exception>
		public Cog3DRangeImageCrossSectionSpaceSelectionConstants AngleSelectedSpace
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("AngleSelectedSpace");

				return mAngleSelectedSpace;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("AngleSelectedSpace");

				if (value != mAngleSelectedSpace)
				{
					switch (value)
					{
						case Cog3DRangeImageCrossSectionSpaceSelectionConstants.ProfileSelectedSpace:
						case Cog3DRangeImageCrossSectionSpaceSelectionConstants.PixelSpace:

							mAngleSelectedSpace = value;
							OnChanged(SfAngleSelectedSpace);
							break;

						default:
							throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgEnum_1), "AngleSelectedSpace"), "AngleSelectedSpace");
					}
				}
			}
		}

		//! <summary>
		//! <para>Gets or sets the line segment whose angle is used in angle-relative point extraction.</para>
		//! <para>The line segment's angle is used in calculating the angle used to extract the point from the
		//! input cross section profile when DirectionSelectionMode is DirectionFromLineSegment.</para>
		//! </summary>
		//! <exception cref="System.ArgumentNullException">Parent is <see langword="null"/>.</exception>
		//! <exception cref="ObjectDisposedException"><see cref="IsDisposed"/> returns <see langword="true"/>.  Applies to the Get accessor and the Set accessor.</exception>
		//! <exception cref="System.ArgumentException">LineSegment is set to an operator name that does not exist in the operator collection.</exception>
		[SuppressMessage("Microsoft.Design", "CA1062:InvalidateValidateLocalizableStringParam")]
		public string LineSegment
		{
			get
			{
				//Check Disposed
				if (mIsDisposed)
					throw new ObjectDisposedException("LineSegment");

				//check for a missing parent collection..
				if (Parent == null)
				{
					throw new ArgumentNullException("OperatorsCollection",
						CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Resources.Cog3DResourceKeys), Cognex.VisionPro3D.Resources.Cog3DResourceKeys.RkOperatorParentCollectionNull));
				}

				// mLineSegment stores the operator's internal ID, not its name. The name is looked
				// up from the parent each time, so it follows any rename of the referenced
				// operator.
				return Parent.Name(mLineSegment);
			}
			set
			{
				//Check Disposed
				if (mIsDisposed)
					throw new ObjectDisposedException("LineSegment");

				//check for a missing parent collection..
				if (Parent == null)
				{
					throw new ArgumentNullException("OperatorsCollection",
						CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Resources.Cog3DResourceKeys), Cognex.VisionPro3D.Resources.Cog3DResourceKeys.RkOperatorParentCollectionNull));
				}

				// The name is resolved to an internal ID now, so an unknown name is rejected here,
				// not at run time.
				int tmpLineSegment = Parent.InternalID(value);

				// An ID of -1 means no operator in the parent has this name. The stored reference
				// is then left unchanged.
				if (tmpLineSegment == -1)
				{
					throw new ArgumentException(CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Resources.Cog3DResourceKeys), Cognex.VisionPro3D.Resources.Cog3DResourceKeys.RkLineSegmentNotFound));
				}

				// This assignment and its notification happen even when the ID equals the current
				// one, unlike the enum setters.
				mLineSegment = tmpLineSegment;
				OnChanged(SfLineSegment);
			}
		}

		//! <summary>
		//! <para>Gets or sets the direction relative to the referenced line segment's angle.</para>
		//! </summary>
		//! <enum cref="Cog3DRangeImageCrossSectionExtractPointLineSegmentDirectionConstants" />
		//! <exception cref="System.ArgumentException">Value is not valid.</exception>
		public Cog3DRangeImageCrossSectionExtractPointLineSegmentDirectionConstants DirectionRelativeToLineSegment
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("DirectionRelativeToLineSegment");

				return mDirectionRelativeToLineSegment;
			}
			set
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("DirectionRelativeToLineSegment");

				if (value != mDirectionRelativeToLineSegment)
				{
					switch (value)
					{
						case Cog3DRangeImageCrossSectionExtractPointLineSegmentDirectionConstants.LeftPerpendicular:
						case Cog3DRangeImageCrossSectionExtractPointLineSegmentDirectionConstants.RightPerpendicular:
						case Cog3DRangeImageCrossSectionExtractPointLineSegmentDirectionConstants.MinusLeftPerpendicular:
						case Cog3DRangeImageCrossSectionExtractPointLineSegmentDirectionConstants.MinusRightPerpendicular:

							mDirectionRelativeToLineSegment = value;
							OnChanged(SfDirectionRelativeToLineSegment);
							break;

						default:
							throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgEnum_1), "DirectionRelativeToLineSegment"), "DirectionRelativeToLineSegment");
					}
				}
			}
		}

		//! <summary>
		//! <para>Sets the LineSegment property using the collection and operator passed in.</para>
		//! <para>If the collection or operator is not in the Cog3DRangeImageCrossSectionOperators
		//! collection an exception is thrown.</para>
		//! </summary>
		/// <exception cref="System.ArgumentNullException"><paramref name="parentCollection"/> is <see langword="null"/>.</exception>
		/// <exception cref="System.ArgumentException">No line segment is found in <paramref name="parentCollection"/> matching <paramref name="op"/>.</exception>
		public void SetLineSegmentUsingOperator(Cog3DRangeImageCrossSectionOperatorsParams parentCollection,
			Cog3DRangeImageCrossSectionOperatorBase op)
		{
			//check for null parameters..
			if (parentCollection == null)
			{
				throw new ArgumentNullException("parentCollection");
			}

			// Matching is by reference identity, so an equal but different operator object is not
			// accepted.
			for (int i = 0; i < parentCollection.Count; i++)
			{
				if ((object)parentCollection[i] == (object)op)
				{
					// The ID is taken from op itself once it is proven to be in the collection.
					mLineSegment = op.InternalID;
					OnChanged(SfLineSegment);
					return;
				}
			}
			throw new ArgumentException(CogLocalizer.GetString
				(typeof(Cognex.VisionPro3D.Resources.Cog3DResourceKeys), Cognex.VisionPro3D.Resources.Cog3DResourceKeys.RkOperatorsNotFound));
		}

		//! <summary>
		//! <para>Gets the point marker in the point type's profile space.</para>
		//! </summary>
		//! <remarks>
		//! <para>Result property replacement..</para> 
		//! </remarks>
		//! <exception cref="ObjectDisposedException"><see cref="IsDisposed"/> returns <see langword="true"/>.  Applies to the Get accessor and the Set accessor.</exception>
		public CogPointMarker Point
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("Feature");

				// The result is exposed only through the base ResultObject, which is null before a
				// run or after ClearResults.
				if (ResultObject == null)	//must rely on Result.
					return null;

				return ResultObject as CogPointMarker;
			}
		}


		//! <summary>
		//! <para>Gets the point marker in the image.</para>
		//! </summary>
		//! <remarks>
		//! <para>FeatureInImage replacement</para>
		//! </remarks>
		//! <exception cref="ObjectDisposedException"><see cref="IsDisposed"/> returns <see langword="true"/>.  Applies to the Get accessor and the Set accessor.</exception>
		public CogPointMarker PointInImage
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("PointInImage");

				if (FeatureInImage == null)
					return null;

				return FeatureInImage as CogPointMarker;
			}
		}

		//! <summary>
		//! <para>Gets the point marker in the range image.</para>
		//! </summary>
		//! <value>The feature, in 3D coordinate space, measured by this operator.</value>
		//! <remarks>
		//! <para>FeatureInImage3D replacement</para>
		//! </remarks>
		//! <exception cref="ObjectDisposedException"><see cref="IsDisposed"/> returns <see langword="true"/>.  Applies to the Get accessor and the Set accessor.</exception>
		//! <exception cref="System.ArgumentException">Thrown when the operator is not executed or the 3D information is not available.</exception>
		public Cog3DVect3 PointInImage3D
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("PointInImage3D");

				// Unlike Point and PointInImage, which return null, this getter throws when no 3D
				// result exists.
				if (FeatureInImage3D == null)
					throw (new ArgumentException("Not Computed"));

				return (Cog3DVect3)FeatureInImage3D;
			}
		}


		//! <summary>Gets the x measurement tolerances.</summary>
		//! <remarks>
		//! <para>The x measurement is the horizontal position of the point in the horizontal space.</para>
		//! </remarks>
		/// <exception cref="System.ObjectDisposedException">IsDisposed returns <see langword="true"/>.  Applies to the Get accessor and the Set accessor.</exception>
		public Cog3DRangeImageCrossSectionTolerance XTolerance
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("XTolerance");

				// The tolerances are looked up by the names "X" and "Y" that the default
				// constructor registers.
				return this["X"];
			}
		}

		//! <summary>Gets the y measurement tolerance.</summary>
		//! <remarks>
		//! <para>The y measurement is the vertical position of the point in the horizontal space.</para>
		//! </remarks>
		/// <exception cref="System.ObjectDisposedException">IsDisposed returns <see langword="true"/>.  Applies to the Get accessor and the Set accessor.</exception>
		public Cog3DRangeImageCrossSectionTolerance YTolerance
		{
			get
			{
				if (mIsDisposed)
					throw new ObjectDisposedException("YTolerance");

				return this["Y"];
			}
		}

		#endregion Properties (non-inherited)

		#region Con/Destructors

		//! <summary>
		//! The serialization constructor
		//! </summary>
		/// <exception cref="System.Runtime.Serialization.SerializationException"><paramref name="Info"/> specifies a garbled value.</exception>
		/// <exception cref="System.ArgumentNullException"><paramref name="Info"/> is <see langword="null"/>.</exception>
		[SuppressMessage("Microsoft.Usage", "CA2236")]
		protected Cog3DRangeImageCrossSectionExtractPoint(SerializationInfo Info, StreamingContext Ctxt)
			: base(Info, Ctxt)
		{
			// isThrown becomes true only after every step in the try block has succeeded. If
			// anything throws first, the finally block releases what the base constructor set up.
			bool isThrown = false;
			try
			{
				//register event handlers for the regions
				Regions.RemovingItem += new CogCollectionRemoveEventHandler(OnRemovingItem);
				Regions.Clearing += new EventHandler(OnRegionsClearing);

				//try to get each variable, if not there, then load default..
				if (CogSerializer.GetIsDefault(Info, "mDirectionSelectionMode") == true)
					mDirectionSelectionMode = Cog3DRangeImageCrossSectionExtractPointDirectionSelectionModeConstants.DirectionFromPredefinedList;
				if (CogSerializer.GetIsDefault(Info, "mAngle") == true)
					mAngle = 0;
				if (CogSerializer.GetIsDefault(Info, "mAngleSelectedSpace") == true)
					mAngleSelectedSpace = Cog3DRangeImageCrossSectionSpaceSelectionConstants.ProfileSelectedSpace;

				// -1 stands for "no line segment selected". It is the same value the parent lookup
				// returns for an unknown name.
				if (CogSerializer.GetIsDefault(Info, "mLineSegment") == true)
					mLineSegment = -1;

				if (CogSerializer.GetIsDefault(Info, "mDirectionRelativeToLineSegment") == true)
					mDirectionRelativeToLineSegment = Cog3DRangeImageCrossSectionExtractPointLineSegmentDirectionConstants.LeftPerpendicular;

				isThrown = true;
			}
			finally
			{
				if (isThrown == false)
					base.Dispose(true);
			}
		}

		//! <summary>
		//! The Copy constructor
		//! </summary>
		public Cog3DRangeImageCrossSectionExtractPoint(Cog3DRangeImageCrossSectionExtractPoint other)
			: base(other)
		{
			bool isThrown = false;
			try
			{
				//Check for null constructor arguments..
				if ((object)other == null)
				{
					throw new ArgumentNullException("other");
				}
				mPointType = other.mPointType;
				mDirectionSelectionMode = other.mDirectionSelectionMode;
				mAngle = other.mAngle;
				mAngleSelectedSpace = other.mAngleSelectedSpace;
				mDirectionRelativeToLineSegment = other.mDirectionRelativeToLineSegment;

				mLineSegment = other.mLineSegment;
				// A new region collection is built so that the copy does not share region objects
				// or event subscriptions with the source.
				Regions = new CogSerializableCollectionBase<ICogRegion>();
				for (int i = 0; i < other.Regions.Count; i++)
				{
					// Every region is assumed to be a CogRectangleAffine, and each one is
					// deep-copied.
					Regions.Add(new CogRectangleAffine(other.Regions[i] as CogRectangleAffine));
				}

				//Copy cached point marker
				CogPointMarker mk = other.mCashedPoint;
				if (mk != null)
				{
					mCashedPoint = new CogPointMarker(mk);
				}

				//register event handlers for the regions
				Regions.RemovingItem += new CogCollectionRemoveEventHandler(OnRemovingItem);
				Regions.Clearing += new EventHandler(OnRegionsClearing);

				isThrown = true;
			}
			finally
			{
				if (isThrown == false)
					base.Dispose(true);
			}
		}

		//! <summary>
		//! The default constructor
		//! </summary>
		public Cog3DRangeImageCrossSectionExtractPoint()
			: base(Cog3DRangeImageCrossSectionOutputTypeConstants.Point)
		{
			//member variables
			mPointType = Cog3DRangeImageCrossSectionPointTypeConstants.Top;
			mCashedPoint = null;
			mDirectionSelectionMode = Cog3DRangeImageCrossSectionExtractPointDirectionSelectionModeConstants.DirectionFromPredefinedList;
			mAngleSelectedSpace = Cog3DRangeImageCrossSectionSpaceSelectionConstants.ProfileSelectedSpace;
			mDirectionRelativeToLineSegment = Cog3DRangeImageCrossSectionExtractPointLineSegmentDirectionConstants.LeftPerpendicular;
			mAngle = 0;
			// The line-segment reference starts unset (-1), because no parent collection exists
			// yet at construction.
			mLineSegment = -1;

			bool isThrown = false;
			try
			{
				//set the name
				InitializeName("ExtractPoint");

				//set tolerances
				CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance> tempTolerances = 
					new CogSerializableCollectionBase<Cog3DRangeImageCrossSectionTolerance>();
				// These names must match the keys used by XTolerance and YTolerance.
				tempTolerances.Add(new Cog3DRangeImageCrossSectionTolerance("X"));
				tempTolerances.Add(new Cog3DRangeImageCrossSectionTolerance("Y"));
				InitializeToleranceCollection(tempTolerances);

				//Initialize Regions
				InitializeRegions();

				//register event handlers for the regions
				Regions.RemovingItem += new CogCollectionRemoveEventHandler(OnRemovingItem);
				Regions.Clearing += new EventHandler(OnRegionsClearing);

				isThrown = true;
			}
			finally
			{
				if (isThrown == false)
					base.Dispose(true);
			}
		}

		#region Private Clean Before Dispose

		//! <summary>
		//! The private clean before dispose method.
		//! </summary>
		private void DisposeR()
		{
			// Repeated dispose calls do nothing after the first one.
			if (!mIsDisposed)
			{
				//remove event handlers...
				Regions.RemovingItem -= new CogCollectionRemoveEventHandler(OnRemovingItem);
				Regions.Clearing -= new EventHandler(OnRegionsClearing);

				//Clear class specific temp allocations
				mCashedPoint = null;

				//we are disposed..
				mIsDisposed = true;
			}
		}

		#endregion Private Clean Before Dispose

		#endregion Con/Destructors

		#region Methods

		#region Public Methods

		//! <summary>
		//! Creates result graphics.
		//! </summary>
		//! <param name="graphicCollection">The graphic collection to put the results into.</param>
		//! <param name="lastRun">Whether this operator is the last in a system.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="graphicCollection"/> is <see langword="null"/>.</exception>
		public override void CreateResultGraphics(CogGraphicCollection graphicCollection, bool lastRun)
		{
			// Every graphic is mapped into the profile's default space so that all operators draw
			// in one common space.
			string defaultSpace = Parent.InternalProfile.GetProfileDefaultSpace();

			//Input Features
			if ((InputGraphicsEnabled == true) && (lastRun == false))
			{
				//regions..
				for (int i = 0; i < Regions.Count; i++)
				{
					graphicCollection.Add(Regions[i] as CogRectangleAffine);
				}

				//If extraction direction is defined by another operator then show the operator as input graphics..
				if (mDirectionSelectionMode == Cog3DRangeImageCrossSectionExtractPointDirectionSelectionModeConstants.DirectionFromLineSegment)
				{
					// The referenced operator's result may be missing or may not be a line
					// segment. In that case no reference graphics are drawn.
					CogLineSegment lineSegment = Parent.ResultObject(mLineSegment) as CogLineSegment;
					if (lineSegment != null)
					{
						// The transform goes from the line segment's own space to the default
						// space, so the extended line lines up with the profile.
						CogTransform2DLinear tempTransform =
							Cog3DRangeImageCrossSectionOutputCalculationBase.CogAffineTransformToCogLinearTransform(
							this.Parent.InternalProfile.ProfileSpaceTree.GetTransform(defaultSpace,
							lineSegment.SelectedSpaceName));

						//interpolater line line..
						CogLine tempLine = new CogLine();
						// The segment is extended to a full line for display, and it is marked
						// with the operator name as its tip text.
						tempLine.SetFromLineSegment(lineSegment);
						tempLine = (CogLine)tempLine.MapLinear(tempTransform, CogCopyShapeConstants.All);
						// The "@\\" prefix gives the space name from the root of the space tree.
						tempLine.SelectedSpaceName = "@\\" + defaultSpace;
						tempLine.Interactive = true;
						tempLine.GraphicDOFEnable = CogLineDOFConstants.None;
						tempLine.Color = CogColorConstants.Yellow;
						tempLine.LineStyle = CogGraphicLineStyleConstants.Dash;
						tempLine.LineWidthInScreenPixels = 1;
						tempLine.TipText = LineSegment;
						graphicCollection.Add(tempLine);

						//line segment adornment raw
						tempLine = null;
						// The raw segment is drawn as well, with an arrow on its end point to show
						// its direction.
						CogLineSegment temp1Ls = new CogLineSegment(lineSegment);
						temp1Ls.Interactive = false;
						temp1Ls.GraphicDOFEnable = CogLineSegmentDOFConstants.None;
						temp1Ls.Color = CogColorConstants.Yellow;
						temp1Ls.LineStyle = CogGraphicLineStyleConstants.Solid;
						temp1Ls.LineWidthInScreenPixels = 2;
						temp1Ls.EndPointAdornment = CogLineSegmentAdornmentConstants.Arrow;
						graphicCollection.Add(temp1Ls);
					}
				}
			}

			//Output features..
			if (OutputGraphicsEnabled == true)
			{

				CogPointMarker tempPointMarker;

				//cached
				if ( (object) mCashedPoint != null )
				{
					graphicCollection.Add(mCashedPoint);
				}
				else
				{
					// Every link in the path to the space tree is checked, because the transform
					// below needs all of them.
					if ((ResultObject != null) && (Parent != null) && (Parent.InternalProfile != null) &&
						(Parent.InternalProfile.ProfileSpaceTree != null))
					{
						CogPointMarker pointMarker = new CogPointMarker(ResultObject as CogPointMarker);

						if (pointMarker != null)
						{
							// The marker's own selected space is the source space for the mapping
							// into the default space.
							string pointSelectedSpace = pointMarker.SelectedSpaceName;
							CogTransform2DLinear tempTransform =
								Cog3DRangeImageCrossSectionOutputCalculationBase.CogAffineTransformToCogLinearTransform(
								this.Parent.InternalProfile.ProfileSpaceTree.GetTransform(defaultSpace,
								pointSelectedSpace));

							tempPointMarker = new CogPointMarker(ResultObject as CogPointMarker);
							tempPointMarker = (CogPointMarker)tempPointMarker.MapLinear(tempTransform, CogCopyShapeConstants.All);
							tempPointMarker.SelectedSpaceName = ("@\\" + defaultSpace);
							tempPointMarker.Interactive = true;
							tempPointMarker.GraphicDOFEnable = CogPointMarkerDOFConstants.None;
							// The tip text shows the coordinates before mapping, in the point's
							// own space, rounded to 2 decimals. For example, X 1.23456 is shown as
							// 1.23.
							tempPointMarker.TipText = this.Name + " XY = (" + Convert.ToString(Math.Round(pointMarker.X, 2)) +
								"," + Convert.ToString(Math.Round(pointMarker.Y, 2)) + ")";
							tempPointMarker.LineWidthInScreenPixels = 3;

							// Red marks a failed tolerance. Any other status draws the point in
							// green.
							if (Status == Cog3DRangeImageCrossSectionOperatorResultConstants.FailedTolerance)
								tempPointMarker.Color = CogColorConstants.Red;
							else
								tempPointMarker.Color = CogColorConstants.Green;

							// The cached marker keeps the colour of the status at the time it was
							// built, until the results are cleared.
							mCashedPoint = tempPointMarker;
							graphicCollection.Add(tempPointMarker);
						}
					}
				}
			}
		}

		//! <summary>
		//! Clears results
		//! </summary>
		public override void ClearResults()
		{
			//determine if result state changes before.
			long resultStateChange = 0;
			if (ResultObject != null ) resultStateChange = SfPoint;
			if (FeatureInImage != null) resultStateChange |= SfPointInImage;
			if (FeatureInImage3D != null) resultStateChange |= SfPointInImage3D;

			//clear the base
			base.ClearResults();

			//Class Specific:..
			mCashedPoint = null;

			//If result state change..
			if (resultStateChange != 0)
			{
				OnChanged(resultStateChange);
			}
		}

		#endregion Public Methods

		#region Private Event Methods

		//! <summary>
		//! Respond to user removing a item from region collection.
		//! </summary>
		/// <exception cref="System.ArgumentException"><paramref name="e"/> removes too many regions.</exception>
		private void OnRemovingItem(object sender, CogCollectionRemoveEventArgs e)
		{
			// The check runs before the removal, so a count of 1 means this removal would leave no
			// regions. At least one region must always remain.
			if (Regions.Count == 1)
			{
				throw new ArgumentException(CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Resources.Cog3DResourceKeys), Cognex.VisionPro3D.Resources.Cog3DResourceKeys.RkCannotDeleteLastRegion));
			}
		}

		private void OnRegionsClearing(object sender, EventArgs e)
		{
			// Clearing would always leave no regions, so it is refused outright.
			throw new ArgumentException(CogLocalizer.GetString(typeof(Cognex.VisionPro3D.Resources.Cog3DResourceKeys), Cognex.VisionPro3D.Resources.Cog3DResourceKeys.RkCannotDeleteLastRegion));
		}

		#endregion Private Event Methods

		//! <summary>
		//! The protected IDisposable pattern method.
		//! </summary>
		//! <param name="disposing">Whether this project is disposing</param>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					// Our own cleanup goes in a try block so that the base dispose still runs if
					// it throws.
					DisposeR();
				}
				finally
				{
					//call the base dispose..
					base.Dispose(disposing);
				}
			}
			else
			{
				//call the base dispose..
				base.Dispose(disposing);
			}
		}

		#endregion Methods
	}
}
