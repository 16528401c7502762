using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.ColorMatch
{
    /// <summary>
    /// This class encapsulates the run time parameters used in simple color match.
    /// It is also the workhorse of the <see cref="Cognex.VisionPro.ColorMatch"/> assembly;
    /// it does the actual simple color match.
    /// This class contains a CogSimpleColorItem collection.
    /// You can use this class to perform simple color match, or you can use
    /// the tool,<see cref="CogColorMatchTool"/>.
    /// </summary>
    [Serializable]
    [CogDocSummary("This class encapsulates the run time parameters used in simple color match. It is also the workhorse of the <see cref=\"N:Cognex.VisionPro.ColorMatch\"/> assembly; it does the actual simple color match. This class contains a CogSimpleColorItem collection. You can use this class to perform simple color match, or you can use the tool,<see cref=\"T:Cognex.VisionPro.ColorMatch.CogColorMatchTool\"/>.")]
    public class CogColorMatch :
        CogSerializableChangedEventBase,
        ICloneable
    {
        #region State flags

        private const long Sf0                                =    1L; // UNUSED FLAG
        /// <summary>
        /// Each state flag is a single bit so several changes can be reported in one OnChanged call
        /// and tested separately by listeners.
        /// </summary>
        public const long SfMatchScoreMetricType              =    1L;
        public const long SfWeight0                           =    2L;
        public const long SfWeight1                           =    4L;
        public const long SfWeight2                           =    8L;
        public const long SfRegionMode                        =   16L;
        public const long SfSortResultSetByScores             =   32L;
        public const long SfColorCollection                   =   64L;
        /// <summary>
        /// SfNextSf (128) is the first bit not used here, left for a derived class to extend the
        /// set without colliding with these flags.
        /// </summary>
        protected const long SfNextSf                         =  128L;
        
        #endregion

        /// <summary>
        /// Construct a default CogColorMatch object.
        /// </summary>        
        [CogDocSummary("Construct a default CogColorMatch object.")]
        public CogColorMatch()
        {
            // Defaults are the RGB weighted Euclidean metric, a pixel-aligned bounding box with
            // mask adjustment, sorted results, and equal weights on all three planes.
            this.matchScoreMetricType = CogColorMatchScoreMetricTypeConstants.WeightedEuclideanDistanceInRGBColorSpace;
            this.regionMode = CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask;
            this.sortResultSetByScores = true;
            // The weights array holds exactly three entries, one per color plane, and Weight0 to
            // Weight2 index it directly; both public constructors create it at this length.
            weights = new double[3];
            weights[0] = 1.0;
            weights[1] = 1.0;
            weights[2] = 1.0;
            // A new collection is created rather than leaving the field null, so ColorCollection
            // returns an object on a freshly constructed instance.
            pColorCollection = new CogSimpleColorCollection();
        }
        
        /// <summary>
        /// Construct a deep copy of the supplied CogColorMatch object.
        /// </summary>
        /// <param name="other">The CogColorMatch  object to be copied.  May not be NULL.</param>
        [CogDocExceptionAttribute("T:System.ArgumentNullException", "If <paramref name=\"other\"/> is NULL.")]        
        [CogDocSummaryAttribute("Construct a deep copy of the supplied CogColorMatch object.")]
        [CogDocParamAttribute("other", "The CogColorMatch object to be copied. May not be NULL.")]
        public CogColorMatch(CogColorMatch other)
        {
            // The null check comes before any field of other is read, so a null argument fails
            // with ArgumentNullException rather than a null dereference.
            if( other == null )
            {
                throw new ArgumentNullException("other");
            }
            this.sortResultSetByScores = other.sortResultSetByScores;
            this.matchScoreMetricType = other.matchScoreMetricType;
            this.regionMode = other.regionMode;
            // A fresh array is allocated so the copy and the source never share weights; sharing
            // would let a weight change on one object alter the other without raising Changed on
            // it.
            this.weights = new double[3];
            // The collection goes through its copy constructor rather than being assigned, so the
            // two objects hold different collection instances.
            this.pColorCollection = new CogSimpleColorCollection(other.pColorCollection);
            this.weights[0] = other.weights[0];
            this.weights[1] = other.weights[1];
            this.weights[2] = other.weights[2];
        }
    
        /// <summary>
        /// Called during deserialization.
        /// </summary>
        /// <param name="info">An object that holds all the data needed to deserialize an object.</param>
        /// <param name="ctxt">The destination context of the serialization.</param>        
        protected CogColorMatch(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        /// <summary>
        /// Gets or sets  the weight of the first color plane for color match  which must be greater or equal to 0 and less than or equal to 1.0.
        /// </summary>
        /// <value>The weight of the first color plane</value>
        /// <exception cref="ArgumentOutOfRangeException">If you attempt to set this to a value less than
        /// 0.0 or larger than 1.0.</exception>
        /// <Filters>Stability</Filters>
        /// <Filters>Beta</Filters>
        /// <Filters>Robustness</Filters>
        [CogDocSummary("Gets or sets  the weight of the first color plane for color match which must be greater or equal to 0 and less than or equal to 1.0.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [CogDocValue("The weight of the first color plane")]
        [CogDocException("T:System.ArgumentOutOfRangeException", "If you attempt to set this to a value less than 0.0 or larger than 1.0.")]
        [CogFilterThreshold(CogFilterThresholdConstants.Stability |
            CogFilterThresholdConstants.Beta |
            CogFilterThresholdConstants.Robustness)]
        public double Weight0
        {
            get
            {
                return weights[0];
            }
            set
            {
                // The accepted range is closed, from 0.0 to 1.0, so both ends are valid; a
                // rejected value leaves the stored weight unchanged.
                if( !(value < 0.0) && !(value > 1.0) )
                {
                    // Assigning the value already stored raises no Changed event, so listeners
                    // only hear about real changes.
                    if(weights[0] != value)
                    {
                        weights[0] = value;
                        // Only the Weight0 bit is reported, so a listener can tell which plane's
                        // weight changed.
                        OnChanged(SfWeight0);
                    } // if
                } // if
                else
                {
                    // The exception names the parameter "newValue", not "value", and the stored
                    // weight is not touched.
                    throw new ArgumentOutOfRangeException("newValue", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, "newValue", "0" , "1"));
                } // else
            } // set
        } // property
        
        /// <summary>
        /// Gets or sets  the weight of the second color plane  for color match  which must be greater or equal to 0 and less than or equal to 1.0.
        /// </summary>
        /// <value>The weight of the second color plane</value>
        /// <exception cref="ArgumentOutOfRangeException">If you attempt to set this to a value less than
        /// 0.0 or larger than 1.0.</exception>
        /// <Filters>Stability</Filters>
        /// <Filters>Beta</Filters>
        /// <Filters>Robustness</Filters>
        [CogDocSummary("Gets or sets  the weight of the second color plane for color match which must be greater or equal to 0 and less than or equal to 1.0.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [CogDocValue("The weight of the second color plane")]
        [CogDocException("T:System.ArgumentOutOfRangeException", "If you attempt to set this to a value less than 0.0 or larger than 1.0.")]
        [CogFilterThreshold(CogFilterThresholdConstants.Stability |
            CogFilterThresholdConstants.Beta |
            CogFilterThresholdConstants.Robustness)]
        public double Weight1
        {
            get
            {
                return weights[1];
            }
            set
            {
                // Same closed 0.0 to 1.0 rule and change-only notification as Weight0, reported
                // with SfWeight1.
                if( !(value < 0.0) && !(value > 1.0) )
                {
                    if(weights[1] != value)
                    {
                        weights[1] = value;
                        OnChanged(SfWeight1);
                    } // if
                }
                else 
                {
                    throw new ArgumentOutOfRangeException("newValue", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, "newValue", "0" , "1"));
                }
            } // set
        } // property
        
        /// <summary>
        /// Gets or sets  the weight of the third color plane  for color match  which must be greater or equal to 0 and less than or equal to 1.0.
        /// </summary>
        /// <value>The weight of the third color plane</value>
        /// <exception cref="ArgumentOutOfRangeException">If you attempt to set this to a value less than
        /// 0.0 or larger than 1.0.</exception>
        /// <Filters>Stability</Filters>
        /// <Filters>Beta</Filters>
        /// <Filters>Robustness</Filters>
        [CogDocSummary("Gets or sets  the weight of the third color plane for color match which must be greater or equal to 0 and less than or equal to 1.0.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [CogDocValue("The weight of the third color plane")]
        [CogDocException("T:System.ArgumentOutOfRangeException", "If you attempt to set this to a value less than 0.0 or larger than 1.0.")]
        [CogFilterThreshold(CogFilterThresholdConstants.Stability |
            CogFilterThresholdConstants.Beta |
            CogFilterThresholdConstants.Robustness)]
        public double Weight2
        {
            get
            {
                return weights[2];
            }
            set
            {
                // Same closed 0.0 to 1.0 rule and change-only notification as Weight0, reported
                // with SfWeight2.
                if( !(value < 0.0) && !(value > 1.0) )
                {
                    if(weights[2] != value)
                    {
                        weights[2] = value;
                        OnChanged(SfWeight2);
                    } // if
                }
                else 
                {
                    throw new ArgumentOutOfRangeException("newValue", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, "newValue", "0" , "1"));
                }
            } // set
        } // property

        /// <summary>
        /// Gets or sets  the color match metric type  to be used for match score calculation.
        /// </summary>
        /// <value>The color match metric type</value>
        /// <exception cref="ArgumentOutOfRangeException">If you attempt to set this to an invalid value.</exception>
        /// <Filters>Stability</Filters>
        /// <Filters>Beta</Filters>
        /// <Filters>Robustness</Filters>
        [CogDocSummary("Gets or sets  the color match metric type  to be used for match score calculation.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [CogDocValue("The color match metric type")]
        [CogDocException("T:System.ArgumentOutOfRangeException", "If you attempt to set this to an invalid value. ")]
        [CogFilterThreshold(CogFilterThresholdConstants.Stability |
            CogFilterThresholdConstants.Beta |
            CogFilterThresholdConstants.Robustness)]
        public CogColorMatchScoreMetricTypeConstants MatchScoreMetricType
        {
            get
            {
                return matchScoreMetricType;
            }
            set
            {
                // The equality test comes before validation, so assigning the current metric
                // returns without a check or an event.
                if( matchScoreMetricType != value )
                {
                    // Only the two weighted Euclidean metrics are accepted; any other value,
                    // including an integer cast to the enum, throws and leaves the metric
                    // unchanged.
                    switch(value)
                    {
                        case CogColorMatchScoreMetricTypeConstants.WeightedEuclideanDistanceInRGBColorSpace:
                        case CogColorMatchScoreMetricTypeConstants.WeightedEuclideanDistanceInHSIColorSpace:
                        {
                            matchScoreMetricType = value;
                            OnChanged(SfMatchScoreMetricType);
                        }
                        break;
                        default:
                        {
                            throw new ArgumentOutOfRangeException("newValue", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1, "newValue"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the region mode which specifies how the region is applied to the input image.
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">If you attempt to set this to a value other than
        /// PixelAlignedBounding or PixelAlignedBoundingBoxAdjustMask.</exception>
        /// <value>The region mode which may be either PixelAlignedBoundingBox or
        /// PixelAlignedBoundingBoxAdjustMask.</value>
        /// <seealso cref="CogRegionModeConstants"></seealso>
        /// <Filters>Stability</Filters>
        /// <Filters>Beta</Filters>
        /// <Filters>Robustness</Filters>
        [CogDocSummary("Gets or sets the region mode which specifies how the region is applied to the input image.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [CogDocValue("The region mode which may be either PixelAlignedBoundingBox or PixelAlignedBoundingBoxAdjustMask.")]
        [CogDocException("T:System.ArgumentOutOfRangeException", "If you attempt to set this to a value other than PixelAlignedBounding or PixelAlignedBoundingBoxAdjustMask.")]
        [CogFilterThreshold(CogFilterThresholdConstants.Stability |
            CogFilterThresholdConstants.Beta |
            CogFilterThresholdConstants.Robustness)]
        public CogRegionModeConstants RegionMode
        {
            get
            {
                return regionMode;
            }
            set
            {
                // For simple color,current result region MUST be the same with planar color,so
                // ONLY PixelAlignedBoundingBox and  CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask are supported
                if( (value == CogRegionModeConstants.PixelAlignedBoundingBox) || (value == CogRegionModeConstants.PixelAlignedBoundingBoxAdjustMask) )
                {
                    // Validation runs before the equality test here, unlike MatchScoreMetricType,
                    // so an unsupported mode always throws even if it somehow equals the stored
                    // one.
                    if( regionMode != value)
                    {
                        regionMode = value;
                        OnChanged(SfRegionMode);
                    } // if
                }
                else 
                {
					// This exception names the parameter "RegionMode", unlike the weight and
					// metric setters, which use "newValue".
					throw new ArgumentOutOfRangeException("RegionMode", CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkRegionModeInvalid));
                }
            } // set
        } // property

        /// <summary>
        /// Gets or sets  whether to sort result items by scores.
        /// </summary>
        /// <value>True if sorting result items by scores is enabled; otherwise, false.
        /// </value>
        /// <Filters>Stability</Filters>
        /// <Filters>Beta</Filters>
        /// <Filters>Robustness</Filters>
        [CogDocSummary("Gets or sets  whether to sort result items by scores.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [CogDocValue("True if sorting result items by scores is enabled; otherwise, false.")]
        [CogFilterThreshold(CogFilterThresholdConstants.Stability |
            CogFilterThresholdConstants.Beta |
            CogFilterThresholdConstants.Robustness)]
        public bool SortResultSetByScores
        {
            // The bool is marshaled as a single byte for interop callers, on both the getter and
            // the setter.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return sortResultSetByScores;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if( sortResultSetByScores != value)
                {
                    sortResultSetByScores = value;
                    OnChanged(SfSortResultSetByScores);
                }
            } // set
        } // property

        /// <summary>
        /// Gets or sets  the color collection which holds the colors for color match.
        /// </summary>
        /// <value>The color collection</value>
        /// <Filters>Stability</Filters>
        /// <Filters>Beta</Filters>
        /// <Filters>Robustness</Filters>
        [CogDocSummary("Gets or sets  the color collection which holds the colors for color match.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [CogDocValue("The color collection")]
        [CogFilterThreshold(CogFilterThresholdConstants.Stability |
            CogFilterThresholdConstants.Beta |
            CogFilterThresholdConstants.Robustness)]
        public CogSimpleColorCollection ColorCollection
        {
            get
            {
                return pColorCollection;
            }
            set
            {
                // Comparison is by reference: a different collection instance raises Changed even
                // if its contents match, and null is accepted.
                if( pColorCollection != value)
                {
                    pColorCollection = value;
                    OnChanged(SfColorCollection);
                }
            } // set
        } // property
        
        #region Explicit interface implementations for ICloneable

        /// <summary>
        /// Explicit implementation of the ICloneable.Clone method. Due to .NET limitations,
        /// Clone cannot be implemented using covariant return types.
        /// </summary>
        /// <returns>Returns a deep copy of this object.</returns>
        protected virtual object CloneForExplicitInterface()
        {
            // Virtual so a derived class can return its own type from ICloneable.Clone; the base
            // returns an instance built by the copy constructor.
            return new CogColorMatch(this);
        }
        
        /// <summary>
        /// Implemented explicitly, so Clone is reachable only through an ICloneable reference.
        /// </summary>
        object ICloneable.Clone()
        {
            return CloneForExplicitInterface();
        }

        #endregion
        
        #region State data

        /// <summary>
        /// Indexed 0 to 2 by the weight properties, so it must keep three entries.
        /// </summary>
        private double[] weights;
        private CogColorMatchScoreMetricTypeConstants matchScoreMetricType;
        private CogRegionModeConstants regionMode;
        private bool sortResultSetByScores;
        private CogSimpleColorCollection pColorCollection;
        
        #endregion
    } // class
} // namespace
