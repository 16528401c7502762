/*
 * Wraps a native line-scan distortion correction object and manages the inputs it is trained from:
 * a train mode, an image with an optional region, an x span, and an ordered list of train
 * positions. Every property setter and position edit clears the trained state through Untrain and
 * raises OnChanged with the changed flags, adding SfTrained only when training was actually lost.
 * Changed events from the held image and region untrain the object the same way. Train dispatches
 * on the mode to image or position training, and Execute hands an image and optional region to the
 * native object. Serialization writes the positions by hand and retrains in OnDeserialization when
 * the saved state was trained, since neither the native object nor the trained flag is serialized.
 */
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using std;
namespace Cognex.VisionPro.LinescanDistortionCorrection
{
[Serializable()]
public partial class CogLinescanDistortionCorrection : CogSerializableChangedEventBase, IDeserializationCallback, IDisposable
{
   // special flags
   private const long Sf0 = (long)1;

   /// <summary>
   /// Single-bit state flags, OR-ed together and passed to OnChanged to name what changed; for
   /// example, setting TrainXSpanOrigin on a trained object reports SfTrained | SfTrainXSpanOrigin
   /// = 64 | 16 = 80.
   /// </summary>
   public const long SfTrainMode = (long)1;
   public const long SfTrainImage = (long)2;
   public const long SfTrainRegion = (long)4;
   public const long SfNumTrainPositions = (long)8;
   public const long SfTrainXSpanOrigin = (long)16;
   public const long SfTrainXSpanSize = (long)32;
   public const long SfTrained = (long)64;
   public const long SfGetTrainPosition = (long)128;

   /// <summary>
   /// Protected, one bit above the highest public flag.
   /// </summary>
   protected const long SfNextSf = (long)256;

   /// <summary>
   /// Set once resources are released; every public member checks it and throws
   /// ObjectDisposedException.
   /// </summary>
   [NonSerialized()]
   private bool mIsDisposed;

   /// <summary>
   /// Makes OnDeserialization do its work only once; the copy constructor takes the source's value.
   /// </summary>
   [NonSerialized()]
   private bool mDeserialized;

   /// <summary>
   /// Skipped by the formatter; GetObjectData writes it under the "TrainPositions" key and the
   /// deserialization constructor rebuilds it from that array.
   /// </summary>
   [NonSerialized()]
   private List<double> mTrainPositions;

   /// <summary>
   /// Serialized copy of the trained state, updated after each successful Train, which
   /// OnDeserialization uses to decide whether to retrain because mTrained itself is not
   /// serialized.
   /// </summary>
   private bool mSerializationTrained;
   private CogLinescanDistortionCorrectionTrainModeConstants mTrainMode;
   private ICogImage mTrainImage;
   private ICogRegion mTrainRegion;
   private int mTrainXSpanOrigin;
   private int mTrainXSpanSize;
   /// <summary>
   /// Native correction object; not serialized, null until CvtCorrectionConstruct allocates it, and
   /// reset to null by CvtCorrectionDestruct.
   /// </summary>
   [NonSerialized()]
   private unsafe clnsd_lineScanDistortionCorrection* mCvtCorrection;

   /// <summary>
   /// Restores only the train positions from the saved array; the native object is not allocated
   /// here but later in OnDeserialization.
   /// </summary>
   protected CogLinescanDistortionCorrection(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
   {
      mIsDisposed = false;

      // copy the values
      double[] array1;
      int count;

      array1 = Info.GetValue("TrainPositions", typeof(double[])) as double[];
      count = array1.Length;
      mTrainPositions = new List<double>();

      for (int iVal = 0; iVal < count; ++iVal)
         mTrainPositions.Add(array1[iVal]);
   }

   /// <summary>
   /// Gives the new object its own copies of the inputs rather than sharing them, so edits to one
   /// object's image, region or positions do not untrain the other. The image is copied with its
   /// pixels and the region is cloned, which requires the region to implement ICloneable or a
   /// CogInternalErrorException is thrown; each copy gets this object's change handlers. The
   /// trained native state is not copied: a fresh native object is allocated and, if the source was
   /// trained, Train runs again on the copied inputs.
   /// </summary>
   unsafe public CogLinescanDistortionCorrection(CogLinescanDistortionCorrection Other)
   {
      mIsDisposed = false;
      mDeserialized = false;
      mTrainPositions = null;
      mSerializationTrained = false;
      mTrainMode = CogLinescanDistortionCorrectionTrainModeConstants.Image;
      mTrainImage = null;
      mTrainRegion = null;
      mTrainXSpanOrigin = 0;
      mTrainXSpanSize = 1;
      mCvtCorrection = null;

      if ((object)Other == null) throw new ArgumentNullException("Other");
      if (Other.mIsDisposed) throw new ArgumentException("Other");

      mDeserialized = Other.mDeserialized;
      mSerializationTrained = Other.mSerializationTrained;

      mTrainMode = Other.mTrainMode;

      if (Other.mTrainImage != null)
      {
         mTrainImage = Other.mTrainImage.CopyBase(CogImageCopyModeConstants.CopyPixels);
         mTrainImage.Changed += new CogChangedEventHandler(OnTrainImageChanged);
      }
      if (Other.mTrainRegion != null)
      {
         var otherTrainRegionClone = Other.mTrainRegion as ICloneable;
         if (otherTrainRegionClone == null)
            throw new CogInternalErrorException();
         mTrainRegion = otherTrainRegionClone.Clone() as ICogRegion;
         mTrainRegion.Changed += new CogChangedEventHandler(OnTrainRegionChanged);
      }

      mTrainXSpanOrigin = Other.mTrainXSpanOrigin;
      mTrainXSpanSize = Other.mTrainXSpanSize;
      mTrainPositions = new List<double>(Other.mTrainPositions);

      CvtCorrectionConstruct();

      // Runs after CvtCorrectionConstruct because training writes into the native object.
      if (Other.Trained) Train();
   }

   /// <summary>
   /// Default state: Image train mode, no image or region, span origin 0 and size 1, an empty
   /// position list, and an allocated native object.
   /// </summary>
   unsafe public CogLinescanDistortionCorrection()
   {
      mIsDisposed = false;
      mDeserialized = false;
      mTrainPositions = null;
      mSerializationTrained = false;
      mTrainMode = CogLinescanDistortionCorrectionTrainModeConstants.Image;
      mTrainImage = null;
      mTrainRegion = null;
      mTrainXSpanOrigin = 0;
      mTrainXSpanSize = 1;
      mCvtCorrection = null;

      mTrainPositions = new List<double>();

      CvtCorrectionConstruct();
   }

   /// <summary>
   /// Finalizer path: releases only the native memory, without touching the image and region
   /// events.
   /// </summary>
   ~CogLinescanDistortionCorrection()
   {
      Dispose(false);
   }

   /// <summary>
   /// Explicit dispose path: detaches the change handlers from the image and region before dropping
   /// them, then frees the native object.
   /// </summary>
   private void ReleaseResources()
   {
      if (mTrainImage != null)
         mTrainImage.Changed -= new CogChangedEventHandler(OnTrainImageChanged);

      if (mTrainRegion != null)
         mTrainRegion.Changed -= new CogChangedEventHandler(OnTrainRegionChanged);

      ReleaseUnmanagedResources();
   }

   /// <summary>
   /// Repeatable: the native object is freed only on the first call, and later calls just leave
   /// mIsDisposed set.
   /// </summary>
   private void ReleaseUnmanagedResources()
   {
      if (!mIsDisposed)
      {
         mTrainImage = null;
         mTrainRegion = null;
         mTrainPositions = null;

         CvtCorrectionDestruct();
      }
      mIsDisposed = true;
   }

   /// <summary>
   /// Guarded by mDeserialized so it runs once per object. It allocates the native object first
   /// because Train needs it, retrains if the saved state was trained, and only then subscribes to
   /// the image and region events.
   /// </summary>
   public virtual void OnDeserialization(Object sender)
   {
      if (!mDeserialized)
      {
         mDeserialized = true;

         CvtCorrectionConstruct();

         if (mSerializationTrained)
         {
            Train();
         }

         if (mTrainImage != null)
            mTrainImage.Changed += new CogChangedEventHandler(OnTrainImageChanged);
         if (mTrainRegion != null)
            mTrainRegion.Changed += new CogChangedEventHandler(OnTrainRegionChanged);
      }
   }

   /// <summary>
   /// Writes the positions as a double array under the same key the deserialization constructor
   /// reads.
   /// </summary>
   protected override void GetObjectData(SerializationInfo Info, StreamingContext Ctxt)
   {
      if (mIsDisposed) throw new ObjectDisposedException("GetObjectData");

      base.GetObjectData(Info, Ctxt);

      var array = mTrainPositions.ToArray();
      Info.AddValue("TrainPositions", array);
   }

   // TrainMode
   [CogFilterThreshold(CogFilterThresholdConstants.ManagedGenerator )]
   public CogLinescanDistortionCorrectionTrainModeConstants TrainMode
   {
      get
      {
         if (mIsDisposed) throw new ObjectDisposedException("TrainMode");
         return mTrainMode;
      }
      set
      {
         if (mIsDisposed) throw new ObjectDisposedException("TrainMode");

         // Accepts only the two known modes; any other enum value throws ArgumentException.
         switch (value)
         {
            case CogLinescanDistortionCorrectionTrainModeConstants.Image:
            case CogLinescanDistortionCorrectionTrainModeConstants.Positions:
               // do nothing
               break;
            default:
               throw new ArgumentException("TrainMode", String.Format(CogLocalizer.GetString(typeof(Implementation.Resources.CogCoreResourceKeys), Implementation.Resources.CogCoreResourceKeys.RkInvalidArgEnum_1), "TrainMode"));
         };

         // Setting the current mode again changes nothing and raises no event.
         if (value != mTrainMode)
         {
            mTrainMode = value;
            long stateFlags = Untrain() | SfTrainMode;
            OnChanged(stateFlags);
         }
      }
   }

   // TrainImage
   [CogFilterThreshold(CogFilterThresholdConstants.ManagedGenerator )]
   public ICogImage TrainImage
   {
      get
      {
         if (mIsDisposed) throw new ObjectDisposedException("TrainImage");
         return mTrainImage;
      }
      set
      {
         if (mIsDisposed) throw new ObjectDisposedException("TrainImage");

         // Compared by reference, so assigning the same instance is a no-op; changes that instance
         // reports through its Changed event reach OnTrainImageChanged instead. The handler moves
         // from the old image to the new one, so only the held image can untrain this object.
         if (!object.ReferenceEquals(mTrainImage, value))
         {
            if (mTrainImage != null) mTrainImage.Changed -= new CogChangedEventHandler(OnTrainImageChanged);
            mTrainImage = value;
            if (value != null) mTrainImage.Changed += new CogChangedEventHandler(OnTrainImageChanged);

            long stateFlags = Untrain() | SfTrainImage;
            OnChanged(stateFlags);
         }
      }
   }

   // TrainRegion
   [CogFilterThreshold(CogFilterThresholdConstants.ManagedGenerator )]
   public ICogRegion TrainRegion
   {
      get
      {
         if (mIsDisposed) throw new ObjectDisposedException("TrainRegion");
         return mTrainRegion;
      }
      set
      {
         if (mIsDisposed) throw new ObjectDisposedException("TrainRegion");

         // Same reference rule and handler move as TrainImage; a null region is allowed and is
         // passed to image training as is.
         if (!object.ReferenceEquals(mTrainRegion, value))
         {
            if (mTrainRegion != null) mTrainRegion.Changed -= new CogChangedEventHandler(OnTrainRegionChanged);
            mTrainRegion = value;
            if (value != null) mTrainRegion.Changed += new CogChangedEventHandler(OnTrainRegionChanged);

            long stateFlags = Untrain() | SfTrainRegion;
            OnChanged(stateFlags);
         }
      }
   }

   // TrainXSpanOrigin
   [CogFilterThreshold(CogFilterThresholdConstants.ManagedGenerator )]
   public int TrainXSpanOrigin
   {
      get
      {
         if (mIsDisposed) throw new ObjectDisposedException("TrainXSpanOrigin");
         return mTrainXSpanOrigin;
      }
      set
      {
         if (mIsDisposed) throw new ObjectDisposedException("TrainXSpanOrigin");

         // Any different value untrains; no range check is made on the origin.
         if (value != mTrainXSpanOrigin)
         {
            mTrainXSpanOrigin = value;
            long stateFlags = Untrain() | SfTrainXSpanOrigin;
            OnChanged(stateFlags);
         }
      }
   }

   // TrainXSpanSize
   [CogFilterThreshold(CogFilterThresholdConstants.ManagedGenerator )]
   public int TrainXSpanSize
   {
      get
      {
         if (mIsDisposed) throw new ObjectDisposedException("TrainXSpanSize");
         return mTrainXSpanSize;
      }
      set
      {
         if (mIsDisposed) throw new ObjectDisposedException("TrainXSpanSize");

         // Zero or negative sizes throw before the comparison, so the span always covers at least
         // one unit.
         if (value <= 0)
            throw new ArgumentOutOfRangeException("TrainXSpanSize", String.Format(CogLocalizer.GetString(typeof(Implementation.Resources.CogCoreResourceKeys), Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGT_2), "TrainXSpanSize", "0"));

         if (value != mTrainXSpanSize)
         {
            mTrainXSpanSize = value;
            long stateFlags = Untrain() | SfTrainXSpanSize;
            OnChanged(stateFlags);
         }
      }
   }

   // NumTrainPositions
   [CogFilterThreshold(CogFilterThresholdConstants.ManagedGenerator )]
   public int NumTrainPositions
   {
      get
      {
         if (mIsDisposed) throw new ObjectDisposedException("NumTrainPositions");
         return mTrainPositions.Count;
      }
   }

   // GetTrainPosition
   [CogFilterThreshold(CogFilterThresholdConstants.ManagedGenerator )]   [Implementation.Internal.CogMethodDescriptor("TrainPosition")  ]
   public double GetTrainPosition(int Index)
   {
      if (mIsDisposed) throw new ObjectDisposedException("GetTrainPosition");
      int count = mTrainPositions.Count;
      // Valid indexes run from 0 to NumTrainPositions - 1.
      if ((Index < 0) || (Index >= count))
         throw new ArgumentOutOfRangeException("Index", String.Format(CogLocalizer.GetString(typeof(Implementation.Resources.CogCoreResourceKeys), Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGEandLT_3), "Index", "0", "NumTrainPositions"));
      return mTrainPositions[Index];
   }

   // SetTrainPosition
   [CogFilterThreshold(CogFilterThresholdConstants.ManagedGenerator )]   [Implementation.Internal.CogMethodDescriptor("TrainPosition")  ]
   public void SetTrainPosition(int Index, double Position)
   {
      if (mIsDisposed) throw new ObjectDisposedException("SetTrainPosition");
      int count = mTrainPositions.Count;
      if ((Index < 0) || (Index >= count))
         throw new ArgumentOutOfRangeException("Index", String.Format(CogLocalizer.GetString(typeof(Implementation.Resources.CogCoreResourceKeys), Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGEandLT_3), "Index", "0", "NumTrainPositions"));
      // Always reports a change and untrains, even when the new value equals the old one.
      mTrainPositions[Index] = Position;
      long stateFlags = Untrain() | SfGetTrainPosition;
      OnChanged(stateFlags);
   }

   // AddTrainPosition
   [CogFilterThreshold(CogFilterThresholdConstants.ManagedGenerator )]
   public void AddTrainPosition(double Position)
   {
      if (mIsDisposed) throw new ObjectDisposedException("AddTrainPosition");
      // An index of -1 appends to the end.
      AddTrainPosition(-1, Position);
   }

   // AddTrainPosition at index
   [CogFilterThreshold(CogFilterThresholdConstants.ManagedGenerator )]
   public void AddTrainPosition(int Index, double Position)
   {
      if (mIsDisposed) throw new ObjectDisposedException("AddTrainPosition");
      int count = mTrainPositions.Count;
      // Accepts -1 through NumTrainPositions inclusive; both -1 and the count append, and any
      // other index inserts and shifts later entries up, e.g. [10, 20, 30] with
      // AddTrainPosition(1, 15) becomes [10, 15, 20, 30].
      if ((Index < -1) || (Index > count))
         throw new ArgumentOutOfRangeException("Index", String.Format(CogLocalizer.GetString(typeof(Implementation.Resources.CogCoreResourceKeys), Implementation.Resources.CogCoreResourceKeys.RkInvalidArgRange_3), "Index", "-1", "NumTrainPositions"));

      // perform the operation
      if ((Index == -1) || (Index == count))
      {
         mTrainPositions.Add(Position);
      }
      else
      {
         mTrainPositions.Insert(Index, Position);
      }

      long stateFlags = Untrain() | SfGetTrainPosition | SfNumTrainPositions;
      OnChanged(stateFlags);
   }

   // DeleteTrainPosition
   [CogFilterThreshold(CogFilterThresholdConstants.ManagedGenerator )]
   public void DeleteTrainPosition(int Index)
   {
      if (mIsDisposed) throw new ObjectDisposedException("DeleteTrainPosition");
      int count = mTrainPositions.Count;
      if ((Index < 0) || (Index >= count))
         throw new ArgumentOutOfRangeException("Index", String.Format(CogLocalizer.GetString(typeof(Implementation.Resources.CogCoreResourceKeys), Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGEandLT_3), "Index", "0", "NumTrainPositions"));

      // perform the operation
      mTrainPositions.RemoveAt(Index);

      // Both the values at indexes and the count change, so both flags are reported.
      long stateFlags = Untrain() | SfGetTrainPosition | SfNumTrainPositions;
      OnChanged(stateFlags);
   }

   // ClearTrainPositions
   [CogFilterThreshold(CogFilterThresholdConstants.ManagedGenerator )]
   public void ClearTrainPositions()
   {
      if (mIsDisposed) throw new ObjectDisposedException("ClearTrainPositions");

      // Clearing an already empty list raises no event and keeps the trained state.
      if (mTrainPositions.Count != 0)
      {
         mTrainPositions.Clear();

         long stateFlags = Untrain() | SfNumTrainPositions;
         OnChanged(stateFlags);
      }
   }

   // Train
   [CogFilterThreshold(CogFilterThresholdConstants.ManagedGenerator )]
   public void Train()
   {
      if (mIsDisposed) throw new ObjectDisposedException("Train");
      // Training runs only from the untrained state; input changes return the object to that state
      // through Untrain.
      if (!Trained)
      {
         long stateFlags;
         switch (mTrainMode)
         {
            case CogLinescanDistortionCorrectionTrainModeConstants.Image:
               stateFlags = TrainFromImage();
               break;
            case CogLinescanDistortionCorrectionTrainModeConstants.Positions:
               stateFlags = TrainFromPositions();
               break;
            default:
               throw new ArgumentException(String.Format(CogLocalizer.GetString(typeof(Implementation.Resources.CogCoreResourceKeys), Implementation.Resources.CogCoreResourceKeys.RkInvalidArgEnum_1), "TrainMode"));
         };
         // If either training path throws, mTrained stays false, this line and OnChanged are
         // skipped, and the exception reaches the caller.
         mSerializationTrained = Trained;
         OnChanged(stateFlags);
      }
   }

   // Execute
   [CogFilterThreshold(CogFilterThresholdConstants.ManagedGenerator )]
   public ICogImage Execute(ICogImage InputImage)
   {
      if (mIsDisposed) throw new ObjectDisposedException("Execute");
      // Runs over the whole image by passing a null region.
      return Execute(InputImage, (ICogRegion)null);
   }

   // GetProperties
   protected override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.Attribute[] attributes)
   {
      // first add the properties of the base class
      ArrayList props = new ArrayList(base.GetProperties(attributes));

      // then add the indexed property
      Type t = typeof(CogLinescanDistortionCorrection);

      // Adds one "TrainPosition" descriptor per current index, each bound to GetTrainPosition and
      // SetTrainPosition with that index as its argument, so each position appears as its own
      // property; the set reflects the count at the moment this runs.
      int count = this.NumTrainPositions;
      for (int iCount = 0; iCount < count; iCount++)
      {
         object[] inVals = new object[1];
         inVals[0] = iCount;

         props.Add(new CogMethodDescriptor("TrainPosition", t.GetMethod("GetTrainPosition"), inVals, t.GetMethod("SetTrainPosition"), inVals, t));
      }
      return new System.ComponentModel.PropertyDescriptorCollection(props.ToArray(typeof(System.ComponentModel.PropertyDescriptor)) as System.ComponentModel.PropertyDescriptor[]);
   }

   // CvtCorrectionDestruct
   unsafe private void CvtCorrectionDestruct()
   {
      // Frees in two steps, native destruct then delete with the same size used at allocation, and
      // nulls the pointer so a second call does nothing.
      clnsd_lineScanDistortionCorrection* pCorrection = mCvtCorrection;
      if (pCorrection != null)
      {
         global::Module1.clnsd_lineScanDistortionCorrection_destruct(pCorrection);
         global::Module1.delete((void*)mCvtCorrection, 200ul);
         mCvtCorrection = null;
      }
   }

   // OnTrainImageChanged
   private void OnTrainImageChanged(Object sender, CogChangedEventArgs e)
   {
      // Any image change untrains; the event is raised only when training was actually lost,
      // because Untrain returns 0 otherwise.
      long stateFlags = Untrain();
      if (stateFlags != (long)0)
         OnChanged(stateFlags);
   }

   // OnTrainRegionChanged
   private void OnTrainRegionChanged(Object sender, CogChangedEventArgs e)
   {
      // Changes whose flags lie only in bits 1 to 17 (mask 0x3FFFE) are ignored: flags 0x4 keep
      // training, while flags 0x1 untrain when the sender is neither a polygon nor a general
      // contour.
      if ((e.StateFlags & ~0x3FFFEL) != 0)
      {
         // Exact type match, so subclasses of CogPolygon or CogGeneralContour take the last
         // branch.
         Type t = sender.GetType();
         if (t == typeof(CogPolygon))
         {
            // A polygon also ignores bits 44 to 46 (mask 0x700000000000): flags of just
            // 0x100000000000 pass the first test but not this one, so training is kept.
            if ((e.StateFlags & ~0x700000000000L) != 0)
            {
               long stateFlags = Untrain();
               if (stateFlags != (long)0)
                  OnChanged(stateFlags);
            }
         }
         else if (t == typeof(CogGeneralContour))
         {
            // A general contour likewise ignores bits 38 to 40 (mask 0x1C000000000).
            if ((e.StateFlags & ~0x1C000000000L) != 0)
            {
               long stateFlags = Untrain();
               if (stateFlags != (long)0)
                  OnChanged(stateFlags);
            }
         }
         else
         {
            long stateFlags = Untrain();
            if (stateFlags != (long)0)
               OnChanged(stateFlags);

         }
      }
   }

   // ValidateTrainPositions
   private void ValidateTrainPositions()
   {
      // check number of train positions
      int numTrainPositions = mTrainPositions.Count;
      // Position training needs at least four positions.
      if (numTrainPositions < 4)
         throw new CogLinescanDistortionCorrectionTooFewTrainPositionsException();

      // check that train positions are in increasing order
      double prevPosiiton = mTrainPositions[0];
      for (int i = 1; i < numTrainPositions; ++i)
      {
         double position = mTrainPositions[i];
         // Uses a strict less-than, so equal neighbours pass and only a decrease throws, e.g. [1,
         // 3, 3, 5] is accepted and [1, 3, 2, 5] is not.
         if (position < prevPosiiton)
            throw new CogLinescanDistortionCorrectionTrainPositionsNotInIncreasingOrderException();
         prevPosiiton = position;
      }

      // check that all train positions are inside span x
      double spanXMin = mTrainXSpanOrigin;
      // Bounds are inclusive at both ends: with origin 100 and size 50, positions from 100 to 150
      // pass and 150.5 throws.
      double spanXMax = mTrainXSpanOrigin + mTrainXSpanSize;
      for (int i = 0; i < numTrainPositions; ++i)
      {
         double position = mTrainPositions[i];
         if (position < spanXMin || position > spanXMax)
            throw new CogLinescanDistortionCorrectionTrainPositionOutsideXSpanException();
      }

   }

   /// <summary>
   /// disposing is true when called from Dispose and false when called from the finalizer.
   /// </summary>
   [HandleProcessCorruptedStateExceptions]
   protected virtual void Dispose(bool disposing)
   {
      // Only the explicit path touches the image and region, which may already have been finalized
      // when the finalizer runs.
      if (disposing)
      {
         ReleaseResources();
      }
      else
      {
         ReleaseUnmanagedResources();
      }
   }

   public void Dispose()
   {
      Dispose(true);
      // The finalizer has nothing left to do once resources are released.
      GC.SuppressFinalize(this);
   }

   // The native correction's side: construct, trained state, untrain, train and run. The training engine does the
   // work; where it is not present its calls say so.
   [NonSerialized()]
   private bool mTrained;

   // CvtCorrectionConstruct
   unsafe private void CvtCorrectionConstruct()
   {
      // Allocates only when no native object exists, so repeated calls from the constructors and
      // OnDeserialization keep the existing block.
      if (mCvtCorrection == null)
         mCvtCorrection = (clnsd_lineScanDistortionCorrection*)global::Module1.@new(200ul);
   }

   // Trained
   public bool Trained
   {
      get
      {
         if (mIsDisposed) throw new ObjectDisposedException("Trained");
         return mTrained;
      }
   }

   // Untrain: the flags of what changed, none when it was not trained.
   private long Untrain()
   {
      // Returns SfTrained only when it clears a trained state, so callers can OR the result into
      // their own flags; the result is 0 when already untrained.
      if (!mTrained) return 0;
      mTrained = false;
      return SfTrained;
   }

   // TrainFromImage
   unsafe private long TrainFromImage()
   {
      // Image mode requires an image; the region may be null and is passed through unchanged.
      if (mTrainImage == null) throw new ArgumentNullException("TrainImage");
      global::Module1.clnsd_lineScanDistortionCorrection_trainFromImage(mCvtCorrection, mTrainImage, mTrainRegion, mTrainXSpanOrigin, mTrainXSpanSize);
      mTrained = true;
      return SfTrained;
   }

   // TrainFromPositions
   unsafe private long TrainFromPositions()
   {
      // Validation runs first, so bad positions throw before the native object is touched.
      ValidateTrainPositions();
      // Passes the positions to the native call as a new array, together with the x span.
      global::Module1.clnsd_lineScanDistortionCorrection_trainFromPositions(mCvtCorrection, mTrainPositions.ToArray(), mTrainXSpanOrigin, mTrainXSpanSize);
      mTrained = true;
      return SfTrained;
   }

   // Execute
   [CogFilterThreshold(CogFilterThresholdConstants.ManagedGenerator )]
   unsafe public ICogImage Execute(ICogImage InputImage, ICogRegion Region)
   {
      if (mIsDisposed) throw new ObjectDisposedException("Execute");
      if (InputImage == null) throw new ArgumentNullException("InputImage");
      // The native call's result object is cast back to ICogImage.
      return (ICogImage)global::Module1.clnsd_lineScanDistortionCorrection_execute(mCvtCorrection, InputImage, Region);
   }
}
}
