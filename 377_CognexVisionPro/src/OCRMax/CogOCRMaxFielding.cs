/*
 * Holds the settings that govern fielding of an OCR classifier line result: a field string with an
 * optional escape character, a collection of per-alias fielding definitions, and flags and limits
 * for spaces, prefix and suffix handling, the accepted metric, result length and alias index
 * ranges. Each property setter checks for disposal, validates the value, stores it and calls
 * OnChanged with a bit mask of Sf constants naming every property it changed, including dependent
 * ones such as FieldCount or the paired length limit. FieldCount is derived: UpdateFieldCount
 * recomputes it whenever the field string or the escape settings change. Execute checks state and
 * input, then forwards to an overload with a null swap character set, while CopyToNORBELOR writes
 * the settings into a native run-parameter structure. After Dispose or finalization, every public
 * property accessor and Execute throws ObjectDisposedException.
 */
using System;
using System.Globalization;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.InternalSupport;
using Cognex.VisionPro.OCRMax.Internal;
using Cognex.VisionPro.OCRMax.Exceptions;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro.OCRMax
{
    [Serializable()]
	public partial class CogOCRMaxFielding: CogSerializableChangedEventBase, System.IDisposable
	{
        /// <summary>
        /// Set by DoFinalize and checked first by every public property accessor and by Execute. It
        /// is marked NonSerialized, so it is not written out with the other settings.
        /// </summary>
        [NonSerialized()] private bool mIsDisposed = false;

        // Data members
        private string mFieldString;
        /// <summary>
        /// Defaults to a backslash in every constructor. It affects the field count only while
        /// mEscapeCharacterEnabled is true.
        /// </summary>
        private char mEscapeCharacter;
        private bool mEscapeCharacterEnabled;
        /// <summary>
        /// Derived from the field string and the escape settings by UpdateFieldCount. The copy
        /// constructor also sets it directly, and no public setter writes it.
        /// </summary>
        private int mFieldCount;

        /// <summary>
        /// Searched by alias character in LookupFieldingDefinition. The public constructors replace
        /// the initial null with a collection before returning.
        /// </summary>
        private CogOCRMaxFieldingDefinitionCollection mFieldingDefinitions;

        private bool mIgnoreUnfieldedSpaces;
        private bool mIgnoreFailingPrefixSuffix;
        private CogOCRMaxFieldingAcceptedMetricConstants mAcceptedMetric;
        private CogOCRMaxFieldingConfusionMetricConstants mConfusionMetric;
        private bool mVariableLength;
        /// <summary>
        /// The LengthMin and LengthMax setters keep mLengthMin no greater than mLengthMax. The
        /// defaults are 1 and 999.
        /// </summary>
        private int mLengthMin;
        private int mLengthMax;
        /// <summary>
        /// FirstIndexMax and LastIndexMin are only checked for being non-negative. They are not
        /// ordered against each other.
        /// </summary>
        private int mFirstIndexMax;
        private int mLastIndexMin;
        
		#region Custom serialization constants
		// Custom serialization does not use NextSerializedField as a constant, as it is in other places,
		// because it would result in the constant being changed any time a constant was added to the class.
		// Changing field z's constant requires that old data containing field z be deserialized with 
		// field z's old constant, not field z+1's new constant. The serialization constant for a field 
		// should never be changed after it has been created.
		private const long Sf0 = 1L;
		#endregion

		// Custom serialization constants
		public const long SfFieldString = Sf0 << 0;
		/// <summary>
		/// Each Sf constant is a distinct bit, so a setter can OR several of them into a single
		/// OnChanged mask. For example, SfFieldString | SfFieldCount is 1 | 8 = 9.
		/// </summary>
		public const long SfEscapeCharacter = Sf0 << 1;
		public const long SfEscapeCharacterEnabled = Sf0 << 2;
		public const long SfFieldCount = Sf0 << 3;
		public const long SfFieldingDefinitions = Sf0 << 4;
		public const long SfIgnoreUnfieldedSpaces = Sf0 << 5;
		public const long SfIgnoreFailingPrefixSuffix = Sf0 << 6;
		public const long SfAcceptedMetric = Sf0 << 7;
		public const long SfConfusionMetric = Sf0 << 8;
		public const long SfVariableLength = Sf0 << 9;
		public const long SfLengthMin = Sf0 << 10;
		public const long SfLengthMax = Sf0 << 11;
		public const long SfFirstIndexMax = Sf0 << 12;
		public const long SfLastIndexMin = Sf0 << 13;
		/// <summary>
		/// SfNextSf is the first unused bit, 14. A derived class can start its own flags there
		/// without colliding with bits 0 through 13 used here.
		/// </summary>
		protected const long SfNextSf = Sf0 << 14;

        /// <summary>
        /// Passes info and context to the base class and then assigns only the same defaults as the
        /// other constructors. Unlike the public constructors, it leaves mFieldingDefinitions null.
        /// </summary>
        protected CogOCRMaxFielding(SerializationInfo info, StreamingContext context) : base(info, context) {
            mIsDisposed = false;

            mFieldString = "";
            mEscapeCharacter = '\\';
            mEscapeCharacterEnabled = false;
            mFieldCount = 0;

            mFieldingDefinitions = null;

            mIgnoreUnfieldedSpaces = true;
            mIgnoreFailingPrefixSuffix = true;
            mAcceptedMetric = CogOCRMaxFieldingAcceptedMetricConstants.PrimaryAndSecondaryMatches;
            mConfusionMetric = CogOCRMaxFieldingConfusionMetricConstants.OnlyFieldedCharacters;
            mVariableLength = false;
            mLengthMin = 1;
            mLengthMax = 999;
            mFirstIndexMax = 999;
            mLastIndexMin = 0;
        } // End of constructor

        /// <summary>
        /// Initializes a new instance of CogOCRMaxFielding class with default properties.
        /// </summary>
		public CogOCRMaxFielding()
		{
            // The defaults below are the same in every constructor, so a change to one default
            // must be repeated in all four.
            mIsDisposed = false;

            mFieldString = "";
            mEscapeCharacter = '\\';
            mEscapeCharacterEnabled = false;
            mFieldCount = 0;

            mFieldingDefinitions = null;

            mIgnoreUnfieldedSpaces = true;
            mIgnoreFailingPrefixSuffix = true;
            mAcceptedMetric = CogOCRMaxFieldingAcceptedMetricConstants.PrimaryAndSecondaryMatches;
            mConfusionMetric = CogOCRMaxFieldingConfusionMetricConstants.OnlyFieldedCharacters;
            mVariableLength = false;
            mLengthMin = 1;
            mLengthMax = 999;
            mFirstIndexMax = 999;
            mLastIndexMin = 0;

            // Replaces the null assigned above, so a default instance starts with an empty,
            // non-null definitions collection and a field count of 0 for the empty field string.
            mFieldingDefinitions = new CogOCRMaxFieldingDefinitionCollection();
        } // End of constructor()

        /// <summary>
        /// Initializes a new instance of CogOCRMaxFielding class with specified properties.
        /// </summary>
        /// <param name="fieldString">field string</param>
        /// <exception cref="System.ArgumentNullException"><i>fieldString</i> is null</exception>
        public CogOCRMaxFielding(string fieldString)
        {
            mIsDisposed = false;

            mFieldString = "";
            mEscapeCharacter = '\\';
            mEscapeCharacterEnabled = false;
            mFieldCount = 0;

            mFieldingDefinitions = null;

            mIgnoreUnfieldedSpaces = true;
            mIgnoreFailingPrefixSuffix = true;
            mAcceptedMetric = CogOCRMaxFieldingAcceptedMetricConstants.PrimaryAndSecondaryMatches;
            mConfusionMetric = CogOCRMaxFieldingConfusionMetricConstants.OnlyFieldedCharacters;
            mVariableLength = false;
            mLengthMin = 1;
            mLengthMax = 999;
            mFirstIndexMax = 999;
            mLastIndexMin = 0;

            // Null is rejected before any use because UpdateFieldCount passes mFieldString to
            // StringInfo.GetTextElementEnumerator, which throws on null.
            if( fieldString == null )
            {
                throw new System.ArgumentNullException("fieldString");
            }
            mFieldingDefinitions = new CogOCRMaxFieldingDefinitionCollection();

            // The field count is recomputed here so FieldCount matches the given field string.
            mFieldString = fieldString;
            // For example, "AB" with escaping disabled, as the defaults here leave it, gives a
            // field count of 2.
            UpdateFieldCount();
        } // End of constructor(string fieldString)

        /// <summary>
        /// Initializes a new instance of CogOCRMaxFielding class with specified properties.
        /// </summary>
        /// <param name="Other">other CogOCRMaxFielding class</param>
        /// <exception cref="System.ArgumentNullException"><i>Other</i> is null</exception>
        public CogOCRMaxFielding(CogOCRMaxFielding Other)
        {
            mIsDisposed = false;

            mFieldString = "";
            mEscapeCharacter = '\\';
            mEscapeCharacterEnabled = false;
            mFieldCount = 0;

            mFieldingDefinitions = null;

            mIgnoreUnfieldedSpaces = true;
            mIgnoreFailingPrefixSuffix = true;
            mAcceptedMetric = CogOCRMaxFieldingAcceptedMetricConstants.PrimaryAndSecondaryMatches;
            mConfusionMetric = CogOCRMaxFieldingConfusionMetricConstants.OnlyFieldedCharacters;
            mVariableLength = false;
            mLengthMin = 1;
            mLengthMax = 999;
            mFirstIndexMax = 999;
            mLastIndexMin = 0;

            // Other is read through its fields, not its properties, so a disposed Other raises no
            // ObjectDisposedException here.
            if( Other == null )
            {
                throw new System.ArgumentNullException("Other");
            }

            // Other's field string is null only after Other has been disposed. The copy then
            // starts with an empty string instead.
            if (Other.mFieldString != null)
            {
                // String.Copy yields a distinct string instance with the same characters.
                mFieldString = System.String.Copy(Other.mFieldString);
            }
            else
            {
                mFieldString = "";
            }

            mEscapeCharacter = Other.mEscapeCharacter;
            mEscapeCharacterEnabled = Other.mEscapeCharacterEnabled;
            // The count is copied rather than recomputed. This stays consistent because the field
            // string and both escape settings are copied along with it.
            mFieldCount = Other.mFieldCount;

            // A disposed Other has a null collection. In that case the copy gets a new empty one,
            // so this instance never ends up with a null collection.
            CogOCRMaxFieldingDefinitionCollection otherCollection = Other.mFieldingDefinitions;
            if (otherCollection != null)
            {
                // Gives this instance its own collection object built from Other's, instead of
                // sharing Other's collection reference.
                mFieldingDefinitions = new CogOCRMaxFieldingDefinitionCollection(otherCollection);
            }
            else
            {
                mFieldingDefinitions = new CogOCRMaxFieldingDefinitionCollection();
            }

            mIgnoreUnfieldedSpaces = Other.mIgnoreUnfieldedSpaces;
            mIgnoreFailingPrefixSuffix = Other.mIgnoreFailingPrefixSuffix;
            mAcceptedMetric = Other.mAcceptedMetric;
            mConfusionMetric = Other.mConfusionMetric;
            mVariableLength = Other.mVariableLength;
            mLengthMin = Other.mLengthMin;
            mLengthMax = Other.mLengthMax;
            mFirstIndexMax = Other.mFirstIndexMax;
            mLastIndexMin = Other.mLastIndexMin;
        } // End of constructor(CogOCRMaxFielding Other)

        /// <summary>
        /// Finalize the CogOCRMaxFielding.
        /// </summary>
        ~CogOCRMaxFielding()
        {
            // Passes false, which sends Dispose straight to DoFinalize.
            Dispose(false);
        }

        /// <summary>
        /// Implements a way for the developer to explicitly free a Fielding Credentials
        /// object used by the caller.
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) runs DoDispose, which only calls DoFinalize, so explicit disposal and
            // finalization do the same work.
            Dispose(true);
            // Suppressing finalization keeps the finalizer from running DoFinalize a second time
            // after an explicit Dispose.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cleans up resources allocated by a CogOCRMaxFielding object instance.
        /// </summary>
        /// <param name="disposing"><b>true</b> to clean up both managed and native resources   
        /// <b>false</b> to clean only native resources</param>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches end in DoFinalize, so the disposing flag does not change what gets
            // released.
            if (disposing)
            {
                DoDispose();
            }
            else
            {
                // The U1 marshaling on the parameter makes the bool a one-byte value when the
                // method is reached through interop.
                DoFinalize();
            }
        }

        private void DoDispose()
        {
            DoFinalize();
        }

        private void DoFinalize()
        {
            // The guard makes repeated calls harmless: the references are cleared only once, and
            // the flag simply stays true.
            if (!mIsDisposed)
            {
                // After this, the private helpers that read these fields would see null. The
                // public members throw ObjectDisposedException before reaching them.
                mFieldString = null;
                mFieldingDefinitions = null;
            }

            mIsDisposed = true;
        }

        /// <summary>
        /// Field alias string
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">The FieldString has been disposed.</exception>
        public string FieldString
        {
            get
            {
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("FieldString");

                return mFieldString;
            }
            set
            { 
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("FieldString");
                // Null is refused because UpdateFieldCount, called below, enumerates the new
                // string.
                if (value == null)
                {
                    throw new System.ArgumentNullException("FieldString");
                }

                // String.Equals compares ordinally. An equal string leaves the state untouched and
                // raises no change event.
                if (!System.String.Equals(mFieldString, value))
                {
                    // The stored value is a separate string instance from the caller's.
                    mFieldString = System.String.Copy(value);

                    // UpdateFieldCount returns true only when the count actually changed, and only
                    // then is SfFieldCount added to the mask. Changing "AB" to "CD" raises only
                    // SfFieldString, while "AB" to "ABC" raises both flags.
                    if (UpdateFieldCount())
                        OnChanged(SfFieldString | SfFieldCount);
                    else
                        OnChanged(SfFieldString);
                }
            }
        }

        /// <summary>
        /// Character used as an escape character
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">The EscapeCharacter has been disposed.</exception>
        public char EscapeCharacter
        {
            // The U2 marshaling passes the char as a two-byte unsigned value through interop.
            [return : MarshalAs (UnmanagedType.U2)]
            get
            {
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("EscapeCharacter");

                return mEscapeCharacter;
            }
            [param : MarshalAs (UnmanagedType.U2)]
            set
            { 
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("EscapeCharacter");

                if (value != mEscapeCharacter)
                {
                    mEscapeCharacter = value;
                    // The count is recomputed even while escaping is disabled. In that case the
                    // new escape character cannot affect it, and UpdateFieldCount reports no
                    // change.
                    if (UpdateFieldCount())
                        OnChanged(SfEscapeCharacter | SfFieldCount);
                    else
                        OnChanged(SfEscapeCharacter);
                }
            }
        }

        /// <summary>
        /// Used to indicate if escape sequences should be acknowledged.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">The EscapeCharacterEnabled has been disposed.</exception>
        public bool EscapeCharacterEnabled
        {
            [return : MarshalAs (UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("EscapeCharacterEnabled");

                return mEscapeCharacterEnabled;
            }
            [param : MarshalAs (UnmanagedType.U1)]
            set
            { 
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("EscapeCharacterEnabled");

                if (value != mEscapeCharacterEnabled)
                {
                    mEscapeCharacterEnabled = value;
                    // Toggling escaping can change the count. With a backslash as the escape
                    // character, "A\B" counts 2 fields when escaping is enabled and 3 when it is
                    // disabled.
                    if (UpdateFieldCount())
                        OnChanged(SfEscapeCharacterEnabled | SfFieldCount);
                    else
                        OnChanged(SfEscapeCharacterEnabled);
                }
            }
        }

        /// <summary>
        /// Get number of independently picked fields
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">The FieldCount has been disposed.</exception>
        public int FieldCount
        {
            // There is no setter. The value changes only through UpdateFieldCount or the copy
            // constructor.
            get
            {
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("FieldCount");

                return mFieldCount;
            }
        }

        /// <summary>
        /// A collection of Fielding Definitions.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">The FieldingDefinitions has been disposed.</exception>
        public CogOCRMaxFieldingDefinitionCollection FieldingDefinitions
        {
            get
            {
                if(mIsDisposed)
                    throw new System.ObjectDisposedException("FieldingDefinitions");

                return mFieldingDefinitions;
            }
            set
            { 
                if(mIsDisposed)
                    throw new System.ObjectDisposedException("FieldingDefinitions");
                if( value == null )
                {
                    throw new System.ArgumentNullException("FieldingDefinitions");
                }

                // Comparison is by reference, so assigning the same collection object raises no
                // event. A different object is stored as given, so the caller's reference and this
                // instance then share one collection.
                if( !System.Object.ReferenceEquals(value, mFieldingDefinitions))
                {
                    mFieldingDefinitions = value;
                    OnChanged(SfFieldingDefinitions);
                }
            }
        }

        /// <summary>
        /// Specify whether to ignore spaces to either side of unfielded spaces.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">The IgnoreUnfieldedSpaces has been disposed.</exception>
        public bool IgnoreUnfieldedSpaces
        {
            [return : MarshalAs (UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("IgnoreUnfieldedSpaces");

                return mIgnoreUnfieldedSpaces;
            }
            [param : MarshalAs (UnmanagedType.U1)]
            set
            { 
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("IgnoreUnfieldedSpaces");

                // Like the other simple setters, this one raises OnChanged only for a real change,
                // with a mask holding just its own flag.
                if (value != mIgnoreUnfieldedSpaces)
                {
                    mIgnoreUnfieldedSpaces = value;
                    OnChanged(SfIgnoreUnfieldedSpaces);
                }
            }
        }

        /// <summary>
        /// Specify whether to ignore prefix and suffix fields that do not pass constraints.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">The IgnoreFailingPrefixSuffix has been disposed.</exception>
        public bool IgnoreFailingPrefixSuffix
        {
            [return : MarshalAs (UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("IgnoreFailingPrefixSuffix");

                return mIgnoreFailingPrefixSuffix;
            }
            [param : MarshalAs (UnmanagedType.U1)]
            set
            { 
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("IgnoreFailingPrefixSuffix");

                if (value != mIgnoreFailingPrefixSuffix)
                {
                    mIgnoreFailingPrefixSuffix = value;
                    // Stored here and passed to the run parameters by CopyToNORBELOR through
                    // Module1.boh.
                    OnChanged(SfIgnoreFailingPrefixSuffix);
                }
            }
        }

        /// <summary>
        /// Enum indicating the metric to consider when determining whether the text in a field is acceptable.
        /// PrimaryMatches        only the string returned by OCR is tested, and the
        ///                           input string cannot be substituted
        /// PrimaryAndSecondaryMatches        both the primary and secondary match
        ///                           strings will be considered acceptable.  The input
        ///                           string can be substituted.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">The AcceptedMetric has been disposed.</exception>
        public CogOCRMaxFieldingAcceptedMetricConstants AcceptedMetric
        {
            get
            {
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("AcceptedMetric");

                return mAcceptedMetric;
            }
            set
            {
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("AcceptedMetric");

                // The value is validated before it is compared with the stored one. Any value
                // outside the two listed members, such as a cast integer, throws ArgumentException
                // with the localized invalid-enum message.
                switch (value)
                {
                    case CogOCRMaxFieldingAcceptedMetricConstants.PrimaryMatches:
                    case CogOCRMaxFieldingAcceptedMetricConstants.PrimaryAndSecondaryMatches:
                        if (value != mAcceptedMetric)
                        {
                            mAcceptedMetric = value;
                            OnChanged(SfAcceptedMetric);
                        }
                        break;

                    default:
                        throw new System.ArgumentException("AcceptedMetric", String.Format(
                            CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "AcceptedMetric"));
                }
            }
        }

        /// <summary>
        /// The metric to consider when graphing confusion matrices
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">The ConfusionMetric has been disposed.</exception>
        public CogOCRMaxFieldingConfusionMetricConstants ConfusionMetric
        {
            get
            {
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("ConfusionMetric");

                return mConfusionMetric;
            }
            set
            { 
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("ConfusionMetric");

                // Here the equality test comes before validation. A value equal to the stored one
                // returns at once, and any other value must still pass the switch below.
                if (value != mConfusionMetric)
                {
                    switch (value)
                    {
                        case CogOCRMaxFieldingConfusionMetricConstants.OnlyFieldedCharacters:
                        case CogOCRMaxFieldingConfusionMetricConstants.AllCharacters:
                            mConfusionMetric = value;
                            OnChanged(SfConfusionMetric);
                            break;

                        default:
                            throw new System.ArgumentException("ConfusionMetric", String.Format(
                                CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "ConfusionMetric"));
                    }
                }
            }
        }

        /// <summary>
        /// Specify whether OCRMax should return variable length strings.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">The VariableLength has been disposed.</exception>
        public bool VariableLength
        {
            [return : MarshalAs (UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("VariableLength");

                return mVariableLength;
            }
            [param : MarshalAs (UnmanagedType.U1)]
            set
            { 
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("VariableLength");

                // CopyToNORBELOR passes the inverse of this flag as its limited-results setting.
                if (value != mVariableLength)
                {
                    mVariableLength = value;
                    OnChanged(SfVariableLength);
                }
            }
        }

        /// <summary>
        /// Number of results below which OCR will attempt upsplit processing.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">The LengthMin has been disposed.</exception>
        public int LengthMin
        { 
            get
            {
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("LengthMin");

                return mLengthMin;
            }
            set
            { 
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("LengthMin");

                // The lower limit is 1, so a minimum length of zero is rejected.
                if (value < 1)
                {
                    throw new System.ArgumentOutOfRangeException
                        ("LengthMin", String.Format(CogLocalizer.GetString
                            (typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2), "LengthMin", "1"));
                }
                if (value != mLengthMin)
                {
                    // The mask starts with this property's own flag and grows if LengthMax has to
                    // be adjusted.
                    long mask = SfLengthMin;
                    mLengthMin = value;
                    // Raising LengthMin past LengthMax pulls LengthMax up with it. With LengthMax
                    // at 5, setting LengthMin to 8 makes both 8 and raises SfLengthMin |
                    // SfLengthMax. If LengthMax already equals the new value, nothing changes in
                    // it, but SfLengthMax is still added to the mask.
                    if (mLengthMax <= value)
                    {
                        mLengthMax = value;
                        mask |= SfLengthMax;
                    }
                    OnChanged(mask);
                }
            }
        }

        /// <summary>
        /// Number of results above which OCR will attempt downsplit processing.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">The LengthMax has been disposed.</exception>
        public int LengthMax
        { 
            get
            {
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("LengthMax");

                return mLengthMax;
            }
            set
            { 
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("LengthMax");

                // Same lower bound of 1 as LengthMin.
                if (value < 1)
                {
                    throw new System.ArgumentOutOfRangeException
                        ("LengthMax", String.Format(CogLocalizer.GetString
                            (typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2), "LengthMax", "1"));
                }
                if (value != mLengthMax)
                {
                    long mask = SfLengthMax;
                    mLengthMax = value;
                    // Lowering LengthMax to or below LengthMin pulls LengthMin down. With
                    // LengthMin at 10, setting LengthMax to 4 makes both 4, so LengthMin stays no
                    // greater than LengthMax after either setter.
                    if (mLengthMin >= value)
                    {
                        mLengthMin = value;
                        mask |= SfLengthMin;
                    }
                    OnChanged(mask);
                }
            }
        }

        /// <summary>
        /// Maximum index to test for the first character of multi-character alias
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">The FirstIndexMax has been disposed.</exception>
        public int FirstIndexMax
        {
            get
            {
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("FirstIndexMax");

                return mFirstIndexMax;
            }
            set
            { 
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("FirstIndexMax");

                // Zero is allowed here, unlike the length limits, which start at 1.
                if (value < 0)
                {
                    throw new System.ArgumentOutOfRangeException
                        ("FirstIndexMax", String.Format(CogLocalizer.GetString
                            (typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2), "FirstIndexMax", "0"));
                }

                if (value != mFirstIndexMax)
                {
                    mFirstIndexMax = value;
                    OnChanged(SfFirstIndexMax);
                }
            }
        }

        /// <summary>
        /// Minimum index to test for the last character of multi-character alias
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">The LastIndexMin has been disposed.</exception>
        public int LastIndexMin
        {
            get
            {
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("LastIndexMin");

                return mLastIndexMin;
            }
            set
            { 
                if (mIsDisposed)
                    throw new System.ObjectDisposedException("LastIndexMin");

                // Zero is allowed, and there is no check against FirstIndexMax.
                if (value < 0)
                {
                    throw new System.ArgumentOutOfRangeException
                        ("LastIndexMin", String.Format(CogLocalizer.GetString
                            (typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2), "LastIndexMin", "0"));
                }

                if (value != mLastIndexMin)
                {
                    mLastIndexMin = value;
                    OnChanged(SfLastIndexMin);
                }
            }
        }

        /// <summary>
        /// Produce a fielding using this fielding credentials
        /// </summary>
        /// <param name = "inputClassifierLineResult">The input Classifier line result</param>
        /// <returns>The new fielding line result</returns>
        /// <exception cref = "System.ArgumentNullException">inputClassifierLineResult is null</exception>
        public CogOCRMaxFieldingLineResult Execute(CogOCRMaxClassifierLineResult inputClassifierLineResult)
        {
            // The disposal check comes before the argument check, so a disposed instance reports
            // ObjectDisposedException even when the argument is null.
            if (mIsDisposed)
                throw new System.ObjectDisposedException("Execute");

            if (inputClassifierLineResult == null)
            {
                throw new System.ArgumentNullException("inputClassifierLineResult");
            }

            // The cast on null selects the two-argument overload. The line result passed on has
            // already been checked for null above.
            return Execute(inputClassifierLineResult, (CogOCRMaxSwapCharSet)null);
        }

        /// <summary>
        /// Returns the definition whose alias matches the given character, or null when IndexOf
        /// gives a negative index. It reads mFieldingDefinitions without a disposal check.
        /// </summary>
        private CogOCRMaxFieldingDefinition LookupFieldingDefinition([MarshalAs (UnmanagedType.U2)] char alias)
        {
            CogOCRMaxFieldingDefinition definition = null;  // Assume no such definition

            // Lookup the fielding definition using this alias
            int index = mFieldingDefinitions.IndexOf(alias);
            // Any non-negative index is a valid position, so indexing the collection with it does
            // not go out of range.
            if (index >= 0)
            {
                definition = mFieldingDefinitions[index];
            }

            return definition;
        }

        /// <summary>
        /// Copies this object's run settings into the native structure the pointer refers to, one
        /// Module1 call per setting. The pointer must stay valid for the whole call.
        /// </summary>
        private unsafe void CopyToNORBELOR(ccOCRDictionaryFieldingRunParams* norbelorRunParams)
        {
            // set the run params for this run
            Module1.bof(norbelorRunParams, mIgnoreUnfieldedSpaces);
            Module1.boh(norbelorRunParams, mIgnoreFailingPrefixSuffix);

            // The value is the inverse of VariableLength: fixed length (false) gives 1 and so
            // passes true, while variable length gives 0 and passes false.
            byte newMaxResultsLimited = mVariableLength ? (byte)0 : (byte)1;
            Module1.bog(norbelorRunParams, newMaxResultsLimited != 0);
            // The four limits are passed exactly as the setters stored them, so LengthMin is at
            // most LengthMax, and both index limits are non-negative.
            Module1.btx(norbelorRunParams, mLengthMin);
            Module1.bty(norbelorRunParams, mLengthMax);
            Module1.btz(norbelorRunParams, mFirstIndexMax);
            Module1.bua(norbelorRunParams, mLastIndexMin);

            // PrimaryMatches maps to the Matched and Primary flags. PrimaryAndSecondaryMatches
            // adds Secondary and Substituted, matching its documented acceptance of secondary and
            // substituted strings.
            switch (mAcceptedMetric)
            {
                case CogOCRMaxFieldingAcceptedMetricConstants.PrimaryMatches:
                    Module1.bub(norbelorRunParams, (ccOCRDictionaryDefs.IsGoodMetric)(ccOCRDictionaryDefs.IsGoodMetric.Matched | ccOCRDictionaryDefs.IsGoodMetric.Primary));
                    break;
                case CogOCRMaxFieldingAcceptedMetricConstants.PrimaryAndSecondaryMatches:
                    Module1.bub(norbelorRunParams, (ccOCRDictionaryDefs.IsGoodMetric)(ccOCRDictionaryDefs.IsGoodMetric.Matched | ccOCRDictionaryDefs.IsGoodMetric.Primary
                        | ccOCRDictionaryDefs.IsGoodMetric.Secondary | ccOCRDictionaryDefs.IsGoodMetric.Substituted));
                    break;
                // The AcceptedMetric setter admits only the two members above, so this branch runs
                // only if the field holds some other value.
                default:
                    throw new ArgumentException("AcceptedMetric");
            }
        }

        /// <summary>
        /// Set the FieldCount, a private, read-only property, based on the FieldString
        /// and EscapeCharacterEnabled property settings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool UpdateFieldCount()
        {
            // This local hides the FieldCount property of the same name inside this method.
            int FieldCount;
            bool valueChanged = false;

            FieldCount = 0;
            bool isFieldingChar = false;
            // Text elements are enumerated rather than chars, so a surrogate pair or a letter with
            // combining marks counts as one field.
            TextElementEnumerator fieldEnum = StringInfo.GetTextElementEnumerator(mFieldString);
            // For an empty field string, MoveNext fails at once and the count stays 0.
            if (fieldEnum.MoveNext())
            {
                do
                {
                    String stringInfoChar = fieldEnum.GetTextElement();

                    // The element after an escape is counted as one field whatever it is. This
                    // includes a second escape character, so an escaped escape counts once.
                    if (isFieldingChar)
                    {
                        FieldCount++;
                        isFieldingChar = false;
                    }
                    else
                    {
                        // Only a one-char element equal to mEscapeCharacter starts an escape, and
                        // the escape itself adds nothing. Tracing "A\B" with a backslash enabled:
                        // A makes the count 1, the backslash sets the flag, and B makes it 2.
                        if (mEscapeCharacterEnabled
                            && (stringInfoChar.Length == 1)
                            && (stringInfoChar[0] == mEscapeCharacter))
                        {
                            // An escape at the end of the string has no following element, so it
                            // is never counted: "AB\" yields 2.
                            isFieldingChar = true;
                        }
                        else
                            FieldCount++;
                    }
                }
                while (fieldEnum.MoveNext());
            }

            // mFieldCount is updated, and true returned, only for a real difference. Callers use
            // that result to add SfFieldCount to their OnChanged mask.
            if (FieldCount != mFieldCount)
            {
                mFieldCount = FieldCount;
                valueChanged = true;
            }

            return (valueChanged);
        }
	}
}
