/*
 * Holds the geometry of one character class: a cell rectangle, an expected mark rectangle, a
 * detected mark rectangle and a two-element advance array, each paired with a "specified" flag.
 * Static helpers convert native rectangles and advance buffers to and from VisionPro values,
 * turning a native rectangle with zero width or height into null. Edits to the cell and mark
 * rectangles, whether by replacing them or by changing them in place, are relayed through the
 * internal PropsChanged event. The copy constructor and OnDeserialization both attach those
 * relays, because neither path runs the property setters.
 */
using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.OCRMax
{
    /// <summary>
    /// Describes the geometric properties of one particular character class.
    /// </summary>
    [Serializable()]
    public partial class CogOCRMaxCharMetrics : CogSerializableChangedEventBase, System.Runtime.Serialization.IDeserializationCallback
    {
        /// <exclude/>
        public const long SfCellRect = 1L;
        /// <exclude/>
        public const long SfMarkRect = 2L;
        /// <exclude/>
        protected const long SfNextSf = 4L;

        /// <summary>
        /// Each IsSpecified flag tracks whether its value is present; the CellRect and MarkRect
        /// setters set it from whether the new value is non-null.
        /// </summary>
        private bool cellRectIsSpecified_;
        private CogRectangle cellRect_;
        private bool markRectIsSpecified_;
        private CogRectangle markRect_;
        private bool detectedMarkRectIsSpecified_;
        private CogRectangle detectedMarkRect_;
        private bool isAdvanceSpecified_;
        /// <summary>
        /// Set on the first OnDeserialization call so repeated callbacks do not subscribe the
        /// rectangle handlers twice.
        /// </summary>
        private bool deserialized_;
        /// <summary>
        /// Holds two values, matching what cfMapAdvancetoNORBELOR reads and cfMapAdvancetoVPRO
        /// produces.
        /// </summary>
        private double[] advance_;

        /// <summary>
        /// Raised with flag -1 when CellRect or MarkRect is replaced or when either rectangle
        /// changes in place.
        /// </summary>
        internal event CogChangedEventHandler PropsChanged;
        private protected void raise_PropsChanged(System.Object value0, CogChangedEventArgs value1)
        {
            // The handler is copied to a local first so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            CogChangedEventHandler hnd = PropsChanged;
            if (hnd != null)
            {
                hnd(value0, value1);
            }
        }

        // ================================================================
        // ccOCMChar*->CogOCRMaxCharMetrics conversions
        // ================================================================
        private unsafe static CogRectangle cfMapCellRecttoVPRO(ccRect* norbelorValue)
        {
            CogRectangle vproValue = null;
            // A rectangle with zero width or zero height maps to null rather than to an empty
            // CogRectangle; for example, a 0 by 12 cell gives a null CellRect.
            if ((Module1.SizeX((Module1.RectSize(norbelorValue))) != 0) && (Module1.SizeY((Module1.RectSize(norbelorValue))) != 0))
            {
                vproValue = Module1.ToCogRectangle(norbelorValue);
            }
            return vproValue;
        }

        private unsafe static CogRectangle cfMapMarkRecttoVPRO(ccRect* norbelorValue)
        {
            CogRectangle vproValue = null;
            if ((Module1.SizeX((Module1.RectSize(norbelorValue))) != 0) && (Module1.SizeY((Module1.RectSize(norbelorValue))) != 0))
            {
                vproValue = Module1.ToCogRectangle(norbelorValue);
                // Unlike the cell and detected-mark conversions, the mark rectangle is given a
                // fixed display colour here.
                vproValue.Color = (CogColorConstants)16711808;
            }
            return vproValue;
        }

        private unsafe static CogRectangle cfMapDetectedMarkRecttoVPRO(ccRect* norbelorValue)
        {
            CogRectangle vproValue = null;
            if ((Module1.SizeX((Module1.RectSize(norbelorValue))) != 0) && (Module1.SizeY((Module1.RectSize(norbelorValue))) != 0))
            {
                vproValue = Module1.ToCogRectangle(norbelorValue);
            }
            return vproValue;
        }

        /// <summary>
        /// vproValue must hold at least two elements; indexes 0 and 1 are read without a length
        /// check.
        /// </summary>
        private unsafe static NorbelorLeadingBuffer* cfMapAdvancetoNORBELOR(NorbelorLeadingBuffer* norbelorValue, double[] vproValue)
        {
            // The buffer is initialised before its two elements are overwritten, so the caller can
            // pass uninitialised storage.
            Module1.InitLeadingBuffer(norbelorValue);
            *(Module1.LeadingBufferElement(norbelorValue, 0 /* index */)) = vproValue[0];
            *(Module1.LeadingBufferElement(norbelorValue, 1 /* index */)) = vproValue[1];
            return norbelorValue;
        }

        private unsafe static double[] cfMapAdvancetoVPRO(NorbelorLeadingBuffer* norbelorValue)
        {
            // Always produces exactly two values, matching the two elements that cfMapAdvancetoNORBELOR
            // writes.
            double[] vproValue = new double[2];
            vproValue[0] = (double)(Module1.LeadingBufferValue((norbelorValue), (0 /* index */)));
            vproValue[1] = (double)(Module1.LeadingBufferValue((norbelorValue), (1 /* index */)));
            return vproValue;
        }

        // ================================================================
        // Properties
        // ================================================================
        void OnRectParamsChanged(object sender, CogChangedEventArgs e)
        {
            // An in-place edit of either rectangle is reported as a whole-object change (flag -1)
            // without a specific state flag.
            raise_PropsChanged(this, new CogChangedEventArgs(-1L));
        }

        /// <summary>
        /// All fields are filled from the native metrics object by SetFromccOCCharMetrics.
        /// </summary>
        internal unsafe CogOCRMaxCharMetrics(ccOCCharMetrics* norbelorObject)
        {
            SetFromccOCCharMetrics(norbelorObject);
        }

        /// <exclude/>
        public virtual void OnDeserialization(Object sender)
        {
            // Serialization can deliver this callback more than once for the same object; the
            // guard keeps handler subscriptions single.
            if (deserialized_)
                return;

            deserialized_ = true;
            if (cellRect_ != null)
                cellRect_.Changed += new CogChangedEventHandler(OnRectParamsChanged);
            if (markRect_ != null)
                markRect_.Changed += new CogChangedEventHandler(OnRectParamsChanged);
        }

        // ================================================================
        // Special serialization constructor to allow deserializing previous versions
        // ================================================================
        /// <exclude/>
        protected CogOCRMaxCharMetrics(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
        {
        }
        // ================================================================
        // Constructors
        // ================================================================

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">Instance being copied.</param>
        public CogOCRMaxCharMetrics(CogOCRMaxCharMetrics other)
        {
            if (other == null)
            {
                throw new System.ArgumentNullException("other");
            }
            cellRectIsSpecified_ = other.cellRectIsSpecified_;
            // Rectangles are duplicated and the advance array cloned, so editing the copy never
            // affects the source object.
            if (other.cellRect_ != null)
            {
                cellRect_ = new CogRectangle(other.cellRect_);
            }
            markRectIsSpecified_ = other.markRectIsSpecified_;
            if (other.markRect_ != null)
            {
                markRect_ = new CogRectangle(other.markRect_);
            }
            detectedMarkRectIsSpecified_ = other.detectedMarkRectIsSpecified_;
            if (other.detectedMarkRect_ != null)
            {
                detectedMarkRect_ = new CogRectangle(other.detectedMarkRect_);
            }
            isAdvanceSpecified_ = other.isAdvanceSpecified_;
            if (other.advance_ != null)
            {
                advance_ = (double[])other.advance_.Clone();
            }

            // Only the cell and mark rectangles are subscribed here; the detected mark rectangle
            // is copied but not watched.
            if (cellRect_ != null)
                cellRect_.Changed += new CogChangedEventHandler(OnRectParamsChanged);
            if (markRect_ != null)
                markRect_.Changed += new CogChangedEventHandler(OnRectParamsChanged);
        }

        /// <summary>
        /// The bounding box for the abstract cell or box occupied by the character within a string
        /// </summary>
        [CogFilterThreshold((CogFilterThresholdConstants)50)]
        public CogRectangle CellRect
        {
            get
            {
                return cellRect_;
            }
            set
            {
                CogRectangle oldCellRect = cellRect_;
                // The comparison is by reference, so assigning the same instance again raises no
                // events, while an equal but distinct rectangle does.
                if (value != oldCellRect)
                {
                    if (oldCellRect != null)
                    {
                        // Removal with a new delegate works because delegates compare equal when
                        // their target and method match.
                        cellRect_.Changed -= new CogChangedEventHandler(OnRectParamsChanged);
                    }
                    cellRect_ = value;
                    cellRectIsSpecified_ = (value != null);
                    if (value != null)
                    {
                        cellRect_.Changed += new CogChangedEventHandler(OnRectParamsChanged);
                    }
                    // OnChanged reports the specific state flag first; PropsChanged then signals
                    // the whole-object change with -1.
                    OnChanged(SfCellRect);
                    raise_PropsChanged(this, new CogChangedEventArgs(-1L));
                }
            }
        }

        /// <summary>
        /// The expected bounding box for the visible part of the character 
        /// </summary>
        [CogFilterThreshold((CogFilterThresholdConstants)50)]
        public CogRectangle MarkRect
        {
            get
            {
                return markRect_;
            }
            set
            {
                CogRectangle oldMarkRect = markRect_;
                if (value != oldMarkRect)
                {
                    if (oldMarkRect != null)
                    {
                        // The handler is detached from the old rectangle so later edits to it no
                        // longer raise events on this object.
                        markRect_.Changed -= new CogChangedEventHandler(OnRectParamsChanged);
                    }
                    markRect_ = value;
                    markRectIsSpecified_ = (value != null);
                    if (value != null)
                    {
                        markRect_.Changed += new CogChangedEventHandler(OnRectParamsChanged);
                    }
                    // Same notification order as CellRect, using the SfMarkRect state flag.
                    OnChanged(SfMarkRect);
                    raise_PropsChanged(this, new CogChangedEventArgs(-1L));
                }
            }
        }
    }

}
