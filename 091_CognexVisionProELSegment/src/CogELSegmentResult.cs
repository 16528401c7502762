/*
 * Holds one segmentation class result: a class name, a class identifier and an 8-bit greyscale
 * score map, all set at construction and exposed through read-only properties. The internal
 * constructor validates and stores the inputs, the copy constructor duplicates the score map
 * image, and the serialization constructor hands off to the serializable base class.
 */
using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.ELSegment
{
    #region CogELSegmentResult

    [Serializable()]
    public class CogELSegmentResult : global::Cognex.VisionPro.Implementation.CogSerializableObjectBase
    {
        #region CogELSegmentResult constructor

        /// <summary>
        /// Rejects null, empty and whitespace-only names and IDs alike with ArgumentNullException,
        /// so a result built here always has non-blank strings and a non-null map; the map
        /// reference is stored as given, not copied, so the caller and this result share one image.
        /// </summary>
        internal CogELSegmentResult(String className, String classID, CogImage8Grey scoreMap)
        {
            #region Public method implementation
            //--------------------------------------------------------------------------
            if(String.IsNullOrWhiteSpace(className))
                throw new ArgumentNullException("className");
            if(String.IsNullOrWhiteSpace(classID))
                throw new ArgumentNullException("classID");
            if(scoreMap == null)
                throw new ArgumentNullException("scoreMap");

            mClassName = className;
            mClassID = classID;
            mScoreMap = scoreMap;
            //--------------------------------------------------------------------------
            #endregion

        }
        #endregion

        #region Protected constructor

        /// <summary>
        /// Deserialization constructor; it assigns no fields itself, so any restored state comes
        /// through the base constructor.
        /// </summary>
        protected CogELSegmentResult(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
        }

        #endregion

        #region CogELSegmentResult copy constructor

        /// <summary>
        /// "Copy constructor" for class <c>CogELSegmentResult</c>.  
        /// <para></para> 
        /// Initializes a newly created <c>CogELSegmentResult</c> to a deep copy of <paramref name="other"/>.
        /// </summary>
        /// <param name="other"> 
        /// The <c>CogELSegmentResult</c> to copy from. 
        /// </param> 
        /// <exception cref="ArgumentNullException">
        /// <paramref name="other"/> is a null reference 
        /// </exception> 
        public CogELSegmentResult(CogELSegmentResult other)
        {
            #region Public method implementation
            //------------------------------------------------------------------------------------------------
            if (other == null)
                throw new ArgumentNullException("other");

            mClassName = other.mClassName;
            mClassID = other.mClassID;
            // The strings are immutable and can be shared, but the score map gets a new
            // CogImage8Grey built from the source's, so the copy does not hold the same image
            // reference.
            mScoreMap = other.mScoreMap == null ? null : new CogImage8Grey(other.mScoreMap);

            //------------------------------------------------------------------------------------------------
            #endregion
        }

        #endregion

        #region Public properties

        /// <summary>
        /// No property has a setter, so the name, the ID and the map reference cannot be replaced
        /// after construction.
        /// </summary>
        public String ClassName
        {
            get
            {
                return mClassName;
            }
        }
        public String ClassID
        {
            get
            {
                return mClassID;
            }
        }

        public CogImage8Grey ScoreMap
        {
            get
            {
                return mScoreMap;
            }
        }
        #endregion

        #region Private state

        private String mClassName;
        private String mClassID;
        private CogImage8Grey mScoreMap;

        #endregion
    }
    #endregion
}
