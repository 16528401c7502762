/*
 * Holds the inputs for training a segmentation tool (a train image, a train region limited to
 * CogRectangleAffine and a collection of class regions), plus the results set on it. The image,
 * region and results change through property setters. Each setter ignores reassignment of the same
 * reference and calls OnChanged with a state flag after storing; the image and region setters also
 * raise a Replacing event before the field changes. The copy constructor clones the image and
 * region through ICloneable and copies the collection and results, writing the fields directly so
 * that no events or change flags fire.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ELCore;
using Cognex.VisionPro.ELCore.Implementation;
using Cognex.VisionPro.ELSegment.Implementation.Resources;
using Cognex.VisionPro.ELSegment.Implementation;

namespace Cognex.VisionPro.ELSegment
{
    #region CogELSegmentTrainData

    [Serializable()]
    public class CogELSegmentTrainData : CogSerializableChangedEventBase
    {
        #region State flags

        /// <summary>
        /// Change flags passed to OnChanged are single bits: image 1, region 2, results 4. SfNextSf
        /// is 8 and hides the base value with new, so a derived class would start its own flags at
        /// the next free bit.
        /// </summary>
        private const long Sf0 = 1L;

        public const long SfTrainImage = Sf0 << 0;
        public const long SfTrainRegion = Sf0 << 1;
        public const long SfResults = Sf0 << 2;
        protected new const long SfNextSf = Sf0 << 3;
        #endregion
     
        #region Protected constructor

        protected CogELSegmentTrainData(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
        }

        #endregion

        #region CogELSegmentTrainData copy constructor

        /// <summary>
        /// "Copy constructor" for class <c>CogELSegmentTrainData</c>.  
        /// <para></para> 
        /// Initializes a newly created <c>CogELSegmentTrainData</c> to a deep copy of <paramref name="other"/>.
        /// </summary>
        /// <param name="other"> 
        /// The <c>CogELSegmentTrainData</c> to copy from. 
        /// </param> 
        /// <exception cref="ArgumentNullException">
        /// <paramref name="other"/> is a null reference 
        /// </exception> 
        public CogELSegmentTrainData(CogELSegmentTrainData other)
        {
            #region Public constructor implementation
            //------------------------------------------------------------------------------------------------
            mTrainImage = null;
            mTrainRegion = null;
            mResults = null;

            // check argument
            if (other == null)
                throw new ArgumentNullException("other");

            // copy train info
            ICloneable c;
            // The image and region are cloned only if they implement ICloneable, otherwise
            // CogInternalErrorException is thrown; a clone of another type would be stored as null
            // by the as cast.
            if (other.mTrainImage != null)
            {
                c = other.mTrainImage as ICloneable;
                if (c == null)
                    throw new CogInternalErrorException();
                mTrainImage = c.Clone() as ICogImage;
            }
            if (other.mTrainRegion != null)
            {
                c = other.mTrainRegion as ICloneable;
                if (c == null)
                    throw new CogInternalErrorException();
                mTrainRegion = c.Clone() as ICogRegion;
            }

            // cloned class region collection
            mClassRegionsCollection = new CogELClassRegionsCollection(other.mClassRegionsCollection);

            // copy results
            CogELSegmentResults rs = other.mResults;
            // Null results stay null; otherwise a new CogELSegmentResults is built from the
            // source's.
            if (rs != null) 
                mResults = new CogELSegmentResults(rs);

            //------------------------------------------------------------------------------------------------
            #endregion
        }

        #endregion

        #region CogELSegmentTrainData constructor

        /// <summary>
        /// Constructor for class <c>CogELSegmentTrainData</c>.             
        /// <para></para> 
        /// Initializes a newly created <c>CogELSegmentTrainData</c> instance.
        /// </summary>
        public CogELSegmentTrainData(ICogImage trainImage, ICogRegion trainRegion, CogELClassRegionsCollection classRegionsCollection)
        {
            mResults = null;

            // Assigning through the setters applies the region type check, so a region that is not
            // exactly CogRectangleAffine throws ArgumentException here; the setters also call the
            // Replacing hooks and OnChanged, though no event handler can have been attached yet.
            TrainImage = trainImage;
            TrainRegion = trainRegion;

            // A supplied collection is kept by reference, not copied; null gets a new empty
            // collection, so ClassRegionsCollection is never null after this constructor.
            if (classRegionsCollection == null)
                mClassRegionsCollection = new CogELClassRegionsCollection();
            else
                mClassRegionsCollection = classRegionsCollection;
        }

        public CogELSegmentTrainData()
        {
            mTrainImage = null;
            mTrainRegion = null;
            mResults = null;
            mClassRegionsCollection = new CogELClassRegionsCollection();
        }
        
        #endregion

        #region Public events

        public event CogELSegmentReplacingTrainImageEventHandler ReplacingTrainImage;
        /// <summary>
        /// Invokes the event only when at least one handler is attached.
        /// </summary>
        [SpecialName]
        protected void raise_ReplacingTrainImage(Object value0, CogELSegmentReplacingTrainImageEventArgs value1)
        {
            if (ReplacingTrainImage != null)
                ReplacingTrainImage(value0, value1);
        }

        public event CogELSegmentReplacingTrainRegionEventHandler ReplacingTrainRegion;
        [SpecialName]
        protected void raise_ReplacingTrainRegion(Object value0, CogELSegmentReplacingTrainRegionEventArgs value1)
        {
            if (ReplacingTrainRegion != null)
                ReplacingTrainRegion(value0, value1);
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Virtual hook called by the TrainImage setter before the field changes, so handlers still
        /// see the old image in TrainImage while the event args carry both old and new; an override
        /// that skips the base call suppresses the event.
        /// </summary>
        protected virtual void OnReplacingTrainImage(ICogImage oldImage, ICogImage newImage)
        {
            #region Protected method implementation
            //--------------------------------------------------------------------------
            // just raise event
            CogELSegmentReplacingTrainImageEventArgs e = new CogELSegmentReplacingTrainImageEventArgs(oldImage, newImage);
            raise_ReplacingTrainImage(this, e);
            //--------------------------------------------------------------------------
            #endregion
        }

        /// <summary>
        /// Region counterpart of OnReplacingTrainImage, called by the TrainRegion setter after its
        /// type check passes and before the field is updated.
        /// </summary>
        protected virtual void OnReplacingTrainRegion(ICogRegion oldRegion, ICogRegion newRegion)
        {
            #region Protected method implementation
            //--------------------------------------------------------------------------
            // just raise event
            CogELSegmentReplacingTrainRegionEventArgs e = new CogELSegmentReplacingTrainRegionEventArgs(oldRegion, newRegion);
            raise_ReplacingTrainRegion(this, e);
            //--------------------------------------------------------------------------
            #endregion
        }
        #endregion

        #region Public properties

        public ICogImage TrainImage
        {
            get
            {
                return mTrainImage;
            }
            // Reassigning the same reference, null over null included, does nothing beyond
            // GC.KeepAlive: no event and no OnChanged.
            set
            {
                #region Public property set implementation
                //------------------------------------------------------------------------------
                // check if it is already the same so don't bother
                if (ReferenceEquals(mTrainImage, value))
                    GC.KeepAlive(this);
                else
                {
                    OnReplacingTrainImage(mTrainImage, value);
                    mTrainImage = value;
                    OnChanged(SfTrainImage);
                }
                //------------------------------------------------------------------------------
                #endregion
            }
        }
        public ICogRegion TrainRegion
        {
            get
            {
                return mTrainRegion;
            }
            set
            {
                #region Public property set implementation
                //------------------------------------------------------------------------------
                // check if it is already the same so don't bother
                if (ReferenceEquals(mTrainRegion, value))
                    GC.KeepAlive(this);
                else
                {
                    // The check compares exact types, so subclasses of CogRectangleAffine are
                    // rejected too, while null is allowed and clears the region; because the check
                    // comes first, a rejected value raises no event and leaves the old region in
                    // place.
                    if (value != null && value.GetType() != typeof(CogRectangleAffine))
                        throw new ArgumentException(CogELSegmentResourceManager.GetString(CogELSegmentResourceKeys.RkTrainRegionMustBeRectangleAffine));
                    OnReplacingTrainRegion(mTrainRegion, value);
                    mTrainRegion = value;
                    OnChanged(SfTrainRegion);
                }

                //------------------------------------------------------------------------------
                #endregion
                
            }
        }
        /// <summary>
        /// Get-only, but it returns the live collection, and edits made to it raise no change flag
        /// from this class.
        /// </summary>
        public CogELClassRegionsCollection ClassRegionsCollection
        {
            get
            {
                return mClassRegionsCollection;
            }
        }

        public CogELSegmentResults Results
        {
            get
            {
                return mResults;
            }
            // Results has no Replacing event; a different reference, null included, is stored as
            // given without copying and then flagged with SfResults.
            set
            {
                #region Public property set implementation
                //------------------------------------------------------------------------------
                // check if it is already the same so don't bother
                if (ReferenceEquals(mResults, value))
                    GC.KeepAlive(this);
                else
                {
                    mResults = value;
                    OnChanged(SfResults);
                }

                //------------------------------------------------------------------------------
                #endregion

            }
        }
        #endregion

        #region Private state
        private ICogImage mTrainImage;
        private ICogRegion mTrainRegion;
        private CogELClassRegionsCollection mClassRegionsCollection;
        private CogELSegmentResults mResults;
        #endregion
    }
    #endregion
}
