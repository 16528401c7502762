using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.Serialization;

using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.MiroDor
{
    // CogOCRCharacterClassResult is used to store OCR results that detail the match between different classes and an image region.
    ///<summary>
    /// This object stores OCR results, such as class name and class score.
    /// </summary>
    [Serializable()]
    public class CogOCRCharacterClassResult : CogSerializableObjectBase
    {
        #region Publics

        /// <summary>
        ///Gets the class name
        /// </summary>
        public String ClassName { get { return mClassName; } }

        /// <summary>
        ///Gets the class identifier
        /// </summary>
        public String ClassIdentifier{ get { return mClassIdentifier; } }

        /// <summary>
        ///Gets the class score.
        /// </summary>
        public Double Score { get { return mScore; } }

        #endregion
        #region Constructors

        internal CogOCRCharacterClassResult(MivaNix.MiroDor.OCRCharacterClassResult visionOCRCharacterClassResult)
        {
            // All four parts must be present. If any one is missing, the whole entry falls back to
            // empty strings and a score of 0.0, so a valid score is never paired with a missing
            // name.
            if (visionOCRCharacterClassResult != null && visionOCRCharacterClassResult.ClassItem != null && visionOCRCharacterClassResult.ClassItem.Class != null &&
                visionOCRCharacterClassResult.ClassItem.Identifier != null)
            {
                mClassName = visionOCRCharacterClassResult.ClassItem.Class;
                mClassIdentifier = visionOCRCharacterClassResult.ClassItem.Identifier;
                mScore = visionOCRCharacterClassResult.Score;
            }
            else
            {
                mClassName = "";
                mClassIdentifier = "";
                mScore = 0.0;
            }
        }

        // Construct an object with all of its properties filled in.
        internal CogOCRCharacterClassResult(string className, string classIdentifier, double score)
        {
            // Values are stored as given; null strings are not replaced here.
            mClassName = className;
            mClassIdentifier = classIdentifier;
            mScore = score;
        }

        //Construct an object with all of its properties to their default
        internal CogOCRCharacterClassResult()
        {
        }
        /// <summary>
        /// Constructor given a SerializationInfo & StreamingContext.
        /// </summary>
        /// <param name="info"> SerializationInfo to be passed to the base class. </param>
        /// <param name="ctxt"> StreamingContext to be passed to the base class. </param>
        protected CogOCRCharacterClassResult(
            SerializationInfo info,
            StreamingContext ctxt
            ) :
            // NOTE:  this constructor acts like the superclass's deserializing
            // constructor.
            base(info, ctxt)
        {
        }
        /// <summary>
        /// Construct a new CogOCRCharacterClassResult which is a deep copy of the other CogOCRCharacterClassResult.
        /// </summary>
        /// <param name="other">The CogOCRCharacterClassResult object to copy.</param>
        public CogOCRCharacterClassResult(CogOCRCharacterClassResult other)
        {
            // Strings are immutable, so sharing them with the source still behaves as a deep copy.
            if (other == null) throw new ArgumentNullException("other");            

            mClassName = other.mClassName;
            mClassIdentifier = other.mClassIdentifier;
            mScore = other.mScore;
        }

        #endregion

        #region Privates

        // Holds the fields that the results tool set.
        private String mClassName;
        private String mClassIdentifier;
        private Double mScore;

        #endregion
    }

    /*==============================================================;*/

    /// <summary>
    /// A read-only collection of CogOCRCharacterClassResult objects.
    /// </summary>
    [
    Serializable(),
    DefaultMember("Item"),
    ]
    public class CogOCRCharacterClassResultCollection :
        CogReadOnlyCollection<CogOCRCharacterClassResult>

    {
        #region Constructors
        /// <summary>
        /// A null source gives an empty collection.
        /// </summary>
        internal CogOCRCharacterClassResultCollection(MivaNix.MiroDor.OCRCharacterClassResultCollection vsrc) :
        // NOTE:  this module-internal constructor builds a CogOCRCharacterClassResult from 
        // a valid Vision OCRCharacterClassResult.
        base(MakeList(vsrc)) { }

        internal CogOCRCharacterClassResultCollection(List<CogOCRCharacterClassResult> src) : base(src) { }

        /// <summary>
        /// Constructor given a SerializationInfo & StreamingContext.
        /// </summary>
        /// <param name="info"> SerializationInfo to be passed to the base class. </param>
        /// <param name="ctxt"> StreamingContext to be passed to the base class. </param>
        protected CogOCRCharacterClassResultCollection(
            SerializationInfo info,
            StreamingContext ctxt
            ) :
            // NOTE:  this constructor acts like the superclass's deserializing
            // constructor.
            base(info, ctxt) { }
        /// <summary>
        /// Construct a new collection with a deep copy of the other collection.
        /// </summary>
        /// <param name="other"> The collection you are copying from.  </param>
        public CogOCRCharacterClassResultCollection(CogOCRCharacterClassResultCollection other)
        {
            // Each class result is copied, so the two collections never share items.
            if (other == null) throw new ArgumentNullException("other");
            List<CogOCRCharacterClassResult> newList = new List<CogOCRCharacterClassResult>();
            foreach (CogOCRCharacterClassResult r in other.mInnerList)
                newList.Add(new CogOCRCharacterClassResult(r));
            mInnerList = new System.Collections.ObjectModel.ReadOnlyCollection<CogOCRCharacterClassResult>(newList);
        }
        /// <summary>
        /// Makes an empty collection, used as the fallback when a character result has no class
        /// scores.
        /// </summary>
        public CogOCRCharacterClassResultCollection()
        {
        }
        #endregion

        #region Vision Interop
        private static List<CogOCRCharacterClassResult> MakeList(MivaNix.MiroDor.OCRCharacterClassResultCollection vsrc)
        {
            // A null source counts as zero items.
            int nSrc = (vsrc == null) ? 0 : vsrc.Count;

            // Go up item by item, doing the usual things.
            List<CogOCRCharacterClassResult> list = new List<CogOCRCharacterClassResult>();
            for (int i = 0; i < nSrc; ++i)
            {
                // Null items are passed on; the item constructor turns them into an empty-name,
                // zero-score entry.
                MivaNix.MiroDor.OCRCharacterClassResult r = vsrc.GetItem(i);
                
                list.Add(new CogOCRCharacterClassResult(r));
            }
            return list;
        }
        #endregion
    }

    /// <summary>
    /// This object stores the OCR result of a single character, such as its bounding box and class scores.
    /// </summary>
    [Serializable()]
    public class CogOCRCharacterResult : CogSerializableObjectBase
    {
        
        #region
        ///<summary>
        ///Gets the character bounding box data, as a CogRectangleAffine.
        /// </summary>
        public CogRectangleAffine BoundingRectangle { get { return mBoundingRectangle; } }

        ///<summary>
        ///Gets the background score.
        /// </summary>
        public double BackgroundScore { get { return mBackgroundScore; } }

        ///<summary>
        ///Gets character class list.
        /// </summary>
        public CogOCRCharacterClassResultCollection ClassScores { get { return mClassScores; } }

        #endregion

        #region Constructors

        //Construct an object with all of its fields filled in from the OCRResult
        internal CogOCRCharacterResult(MivaNix.MiroDor.OCRCharacterResult visionOCRCharacterResult)
        {
            // The bounding box, background score and class scores are taken together only when the
            // box and the class scores are both present. Otherwise all three fall back to
            // defaults, never null.
            if (visionOCRCharacterResult != null && visionOCRCharacterResult.BoundingRectangle != null && visionOCRCharacterResult.ClassScores != null)
            {
                mBoundingRectangle = CogCoreConverters.MakeCogRectangleAffine(visionOCRCharacterResult.BoundingRectangle);
                mBackgroundScore = visionOCRCharacterResult.BackgroundScore;
                mClassScores = new CogOCRCharacterClassResultCollection(visionOCRCharacterResult.ClassScores);
            }
            else
            {
                mBoundingRectangle = new CogRectangleAffine();
                mBackgroundScore = 0.0;
                mClassScores = new CogOCRCharacterClassResultCollection();
            }
        }

        // Construct an object with all of its properties filled in.
        internal CogOCRCharacterResult(CogRectangleAffine boundingRectangle, double backgroundScore, CogOCRCharacterClassResultCollection classScores)
        {
            // Null arguments become an empty rectangle and an empty collection, so the properties
            // never return null when built this way.
            mBoundingRectangle = (boundingRectangle == null) ?
                    new CogRectangleAffine() : boundingRectangle;
            mBackgroundScore = backgroundScore;
            mClassScores = (classScores == null) ?
                    new CogOCRCharacterClassResultCollection() : classScores ;
        }

        //Construct an object with all of its properties to their defaults
        internal CogOCRCharacterResult()
        {
        }
        /// <summary>
        /// Constructor given a SerializationInfo & StreamingContext.
        /// </summary>
        /// <param name="info"> SerializationInfo to be passed to the base class. </param>
        /// <param name="ctxt"> StreamingContext to be passed to the base class. </param>
        protected CogOCRCharacterResult(
            SerializationInfo info,
            StreamingContext ctxt
            ) :
            // NOTE:  this constructor acts like the superclass's deserializing
            // constructor.
            base(info, ctxt)
        {
        }
        /// <summary>
        /// Construct a new CogOCRCharacterResult which is a deep copy of the other CogOCRCharacterResult.
        /// </summary>
        /// <param name="other">The CogOCRCharacterResult object to copy.</param>
        public CogOCRCharacterResult(CogOCRCharacterResult other)
        {
            if (other == null) throw new ArgumentNullException("other");
            // Copies the rectangle and the class scores instead of sharing them with the source.
            mBoundingRectangle = new CogRectangleAffine(other.mBoundingRectangle);
            mBackgroundScore = other.mBackgroundScore;            
            mClassScores = new CogOCRCharacterClassResultCollection(other.mClassScores);
        }

        #endregion

        #region Privates
        private CogRectangleAffine mBoundingRectangle;
        private Double mBackgroundScore;
        private CogOCRCharacterClassResultCollection mClassScores; 

        #endregion
    }

    /*==============================================================;*/

    /// <summary>
    /// A read-only collection of CogOCRCharacterResult objects.
    /// </summary>
    [
    Serializable(),
    DefaultMember("Item"),
    ]
    public class CogOCRCharacterResultCollection :
        CogReadOnlyCollection<CogOCRCharacterResult>

    {
        #region Constructors
        internal CogOCRCharacterResultCollection(MivaNix.MiroDor.OCRCharacterResultCollection vsrc) :
        // NOTE:  this module-internal constructor builds a CogOCRCharacterResult from 
        // a valid Vision OCRCharacterResult.
        base(MakeList(vsrc)) { }

        internal CogOCRCharacterResultCollection(List<CogOCRCharacterResult> src) : base(src) { }

        /// <summary>
        /// Constructor given a SerializationInfo & StreamingContext.
        /// </summary>
        /// <param name="info"> SerializationInfo to be passed to the base class. </param>
        /// <param name="ctxt"> StreamingContext to be passed to the base class. </param>
        protected CogOCRCharacterResultCollection(
            SerializationInfo info,
            StreamingContext ctxt
            ) :
            // NOTE:  this constructor acts like the superclass's deserializing
            // constructor.
            base(info, ctxt) { }
        /// <summary>
        /// Construct a new collection with a deep copy of the other collection.
        /// </summary>
        /// <param name="other"> The collection you are copying from.  </param>
        public CogOCRCharacterResultCollection(CogOCRCharacterResultCollection other)
        {
            if (other == null) throw new ArgumentNullException("other");
            List<CogOCRCharacterResult> newList = new List<CogOCRCharacterResult>();
            foreach (CogOCRCharacterResult r in other.mInnerList)
                newList.Add(new CogOCRCharacterResult(r));
            mInnerList = new System.Collections.ObjectModel.ReadOnlyCollection<CogOCRCharacterResult>(newList);
        }

        public CogOCRCharacterResultCollection()
        {
        }

        #endregion

        #region Vision Interop
        private static List<CogOCRCharacterResult> MakeList(MivaNix.MiroDor.OCRCharacterResultCollection vsrc)
        {
            // A null source counts as zero items.
            int nSrc = (vsrc == null) ? 0 : vsrc.Count;

            // Go up item by item, doing the usual things.
            List<CogOCRCharacterResult> list = new List<CogOCRCharacterResult>();
            for (int i = 0; i < nSrc; ++i)
            {
                // Null items are passed on; the character constructor turns them into default
                // entries.
                MivaNix.MiroDor.OCRCharacterResult r = vsrc.GetItem(i);

                list.Add(new CogOCRCharacterResult(r));
            }
            return list;
        }
        #endregion
    }

    /// <summary>
    /// This object stores one line of OCR results - a value string, and a collection of character indexes.
    /// </summary>
    [Serializable()]
    public class CogOCRLine : CogSerializableObjectBase
    {
        #region
        ///<summary>
        ///Gets the string value
        /// </summary>
        public string Value { get { return mValue; } }

        ///<summary>
        ///Gets the character indexes.
        /// </summary>
        public CogReadOnlyIntCollection Indexes { get { return mIndexes; } }

        #endregion

        #region Constructors

        //Construct an object with all of its fields filled in from the OCRLine
        internal CogOCRLine(MivaNix.MiroDor.OCRLine visionOCRLine)
        {
            // Both Value and Indexes must be present. Otherwise the line becomes an empty string
            // with no indexes.
            if (visionOCRLine != null && visionOCRLine.Value != null && visionOCRLine.Indexes != null)
            {
                mValue = visionOCRLine.Value;
                // Run through the enumerator making managed ints from them.
                {
                    // Copies the wrapped integer collection into a managed list of the same
                    // capacity. For example, indexes 0, 1, 2 give a three-item read-only
                    // collection.
                    int n = visionOCRLine.Indexes.Count;

                    List<int> resList = new List<int>(n);

                    MivaNix.Int32Collection vicol = visionOCRLine.Indexes;
                    for (int i = 0; i < n; ++i)
                        resList.Add(vicol.GetItem(i));

                    mIndexes = new CogReadOnlyIntCollection(resList);
                }
            }
            else
            {
                mValue = "";
                mIndexes = new CogReadOnlyIntCollection();
            }
        }

        // Construct an object with all of its properties filled in.
        internal CogOCRLine(string value, CogReadOnlyIntCollection indexes)
        {
            // Null arguments become an empty string and an empty index collection.
            mValue = value ?? "";
            mIndexes = indexes ?? new CogReadOnlyIntCollection();
        }

        //Construct an object with all of its properties to their defaults
        internal CogOCRLine()
        {
        }
        /// <summary>
        /// Constructor given a SerializationInfo & StreamingContext.
        /// </summary>
        /// <param name="info"> SerializationInfo to be passed to the base class. </param>
        /// <param name="ctxt"> StreamingContext to be passed to the base class. </param>
        protected CogOCRLine(
            SerializationInfo info,
            StreamingContext ctxt
            ) :
            // NOTE:  this constructor acts like the superclass's deserializing
            // constructor.
            base(info, ctxt)
        {
        }
        /// <summary>
        /// Construct a new CogOCRLine which is a deep copy of the other CogOCRLine.
        /// </summary>
        /// <param name="other">The CogOCRLine object to copy.</param>
        public CogOCRLine(CogOCRLine other)
        {
            if (other == null) throw new ArgumentNullException("other");
            mValue = other.mValue;            
            // Copies the index collection rather than sharing it.
            mIndexes = new CogReadOnlyIntCollection(other.mIndexes);
        }

        #endregion

        #region Privates
        private string mValue;
        private CogReadOnlyIntCollection mIndexes;

        #endregion
    }

    /*==============================================================;*/

    /// <summary>
    /// A read-only collection of CogOCRLine objects.
    /// </summary>
    [
    Serializable(),
    DefaultMember("Item"),
    ]
    public class CogOCRLineCollection :
        CogReadOnlyCollection<CogOCRLine>

    {
        #region Constructors
        /// <summary>
        /// A null source gives an empty collection.
        /// </summary>
        internal CogOCRLineCollection(MivaNix.MiroDor.OCRLineCollection vsrc) :
        // NOTE:  this module-internal constructor builds a CogOCRLine from 
        // a valid Vision OCRLine.
        base(MakeList(vsrc)) { }

        internal CogOCRLineCollection(List<CogOCRLine> src) : base(src) { }

        /// <summary>
        /// Constructor given a SerializationInfo & StreamingContext.
        /// </summary>
        /// <param name="info"> SerializationInfo to be passed to the base class. </param>
        /// <param name="ctxt"> StreamingContext to be passed to the base class. </param>
        protected CogOCRLineCollection(
            SerializationInfo info,
            StreamingContext ctxt
            ) :
            // NOTE:  this constructor acts like the superclass's deserializing
            // constructor.
            base(info, ctxt) { }
        /// <summary>
        /// Construct a new collection with a deep copy of the other collection.
        /// </summary>
        /// <param name="other"> The collection you are copying from.  </param>
        public CogOCRLineCollection(CogOCRLineCollection other)
        {
            if (other == null) throw new ArgumentNullException("other");
            List<CogOCRLine> newList = new List<CogOCRLine>();
            foreach (CogOCRLine r in other.mInnerList)
                newList.Add(new CogOCRLine(r));
            mInnerList = new System.Collections.ObjectModel.ReadOnlyCollection<CogOCRLine>(newList);
        }

        public CogOCRLineCollection()
        {
        }

        #endregion

        #region Vision Interop
        private static List<CogOCRLine> MakeList(MivaNix.MiroDor.OCRLineCollection vsrc)
        {
            // A null source counts as zero items.
            int nSrc = (vsrc == null) ? 0 : vsrc.Count;

            // Go up item by item, doing the usual things.
            List<CogOCRLine> list = new List<CogOCRLine>();
            for (int i = 0; i < nSrc; ++i)
            {
                // Null items are passed on; the line constructor turns them into empty lines.
                MivaNix.MiroDor.OCRLine r = vsrc.GetItem(i);

                list.Add(new CogOCRLine(r));
            }
            return list;
        }
        #endregion
    }

    
    /// <summary>
    /// This object stores OCR results for the whole tool
    /// </summary>
    [Serializable()]
    public class CogOCRResult : CogSerializableObjectBase
    {

        #region
        ///<summary>
        ///Gets result string
        /// </summary>
        public string ResultString { get { return mResultString; } }

        ///<summary>
        ///Gets character result list.
        /// </summary>
        public CogOCRCharacterResultCollection CharacterResults { get { return mCharacterResults; } }

        ///<summary>
        ///Gets the matched lines.
        /// </summary>
        public CogOCRLineCollection Lines { get { return mLines; } }

        ///<summary>
        ///Gets matching pattern.
        /// </summary>
        public string MatchingPattern { get { return mMatchingPattern; } }


        #endregion

        #region Constructors

        //Construct an object with all of its fields filled in from the OCRResult
        internal CogOCRResult(MivaNix.MiroDor.OCRResult visionResult)
        {

            // Requires the character results and the lines. MatchingPattern and ResultString are
            // copied without a null check, so either may still be null.
            if (visionResult != null && visionResult.CharacterResults != null && visionResult.Lines != null)
            {
                mMatchingPattern = visionResult.MatchingPattern;
                mCharacterResults = new CogOCRCharacterResultCollection(visionResult.CharacterResults);
                mLines = new CogOCRLineCollection(visionResult.Lines);
                mResultString = visionResult.ResultString;
            }
            else
            {
                // When input is missing, every member gets an empty, non-null value.
                mResultString = "";
                mCharacterResults = new CogOCRCharacterResultCollection();
                mLines = new CogOCRLineCollection();
                mMatchingPattern = "";
            }
        }

        /// <summary>
        /// Stores all four values as given, with no null replacement.
        /// </summary>
        internal CogOCRResult(string resultString, CogOCRCharacterResultCollection characterResults, CogOCRLineCollection lines, string matchingPattern)
        {
            mResultString = resultString;
            mCharacterResults = characterResults;
            mLines = lines;
            mMatchingPattern = matchingPattern;
        }
        //Construct an object with all of its properties to their defaults
        internal CogOCRResult()
        {
        }
        /// <summary>
        /// Constructor given a SerializationInfo & StreamingContext.
        /// </summary>
        /// <param name="info"> SerializationInfo to be passed to the base class. </param>
        protected CogOCRResult(
            SerializationInfo info,
            StreamingContext context) : base(info, context)
        {            
        }

        /// <summary>
        /// Construct a new CogOCRResult which is a deep copy of the other CogOCRResult.
        /// </summary>
        /// <param name="other">The CogOCRResult object to copy.</param>
        public CogOCRResult(CogOCRResult other)
        {
            // Strings are shared as immutable values; the collections are copied deeply.
            if (other == null) throw new ArgumentNullException("other");
            mResultString = other.ResultString;
            mCharacterResults = new CogOCRCharacterResultCollection(other.mCharacterResults);
            mLines = new CogOCRLineCollection(other.mLines);
            mMatchingPattern = other.MatchingPattern;
        }

        #endregion

        #region Privates
        private string mResultString;
        private CogOCRCharacterResultCollection mCharacterResults;
        private CogOCRLineCollection mLines;
        private string mMatchingPattern;

        #endregion
    }
}
