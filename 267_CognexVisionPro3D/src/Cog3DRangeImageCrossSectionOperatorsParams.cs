using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System.Runtime.Serialization;
using System.Reflection;
using System.Runtime.Serialization.Formatters;
using Cognex.VisionPro3D.Resources;

namespace Cognex.VisionPro3D
{
    [Serializable()]
    [DefaultMember("Item")]
    public class Cog3DRangeImageCrossSectionOperatorsParams : CogSerializableCollectionBase<Cog3DRangeImageCrossSectionOperatorBase>, IDeserializationCallback, IDisposable
    {
        #region "Private member variables"

        [System.NonSerialized()]
        private Boolean mIsDisposed;
        private Int32 mOperatorsSequenceNumber;
        private Boolean mStatus;
        private Cog3DRangeImageCrossSectionProfile mInternalProfile;
        private CogTransform2DLinear mDefautFromNewTransform;
        private Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants mProfileSpaceSelection;
        private String mProfileNewSpaceName;
        private Int32 mSelectedOperatorIndex;
        private bool mPinRegions;
        private String mProfileExistingSpaceName;
        #endregion "Private member variables"

        #region "Serialization version Flags (Original_BitFlags)"

        /// <summary>
        /// Each flag is a distinct bit passed to OnChanged to name the member that changed.
        /// SfStatus equals Sf0 shifted by zero, which is 4.
        /// </summary>
        private const Int64 Sf0 = 4L;
        /// <summary>Status of the member variable Status, on serialization</summary>
        public const Int64 SfStatus = Sf0 << 0;
        public const Int64 SfPinRegions = 8L;
        /// <summary>Status of the member variable DefautFromNewTransform, on serialization</summary>
        public const Int64 SfDefautFromNewTransform = 16L;
        /// <summary>Status of the member variable ProfileNewSpaceName, on serialization</summary>
        public const Int64 SfProfileNewSpaceName = 32L;
        /// <summary>Status of the member variable ProfileSpaceSelection, on serialization</summary>
        public const Int64 SfProfileSpaceSelection = 64L;
        /// <summary>Status of the member variable ProfileExistingSpaceName, on serialization</summary>
        public const Int64 SfProfileExistingSpaceName = 128L;
        /// <summary>Status of the member variable SelectedOperatorIndex, on serialization</summary>
        public const Int64 SfSelectedOperatorIndex = 256L;
        /// <summary>Status of the member variable InternalProfile, on serialization</summary>
        public const Int64 SfInternalProfile = 512L;
        /// <summary>
        /// First free bit for a derived class. Any new flag must start here so that it does not
        /// collide with the bits above.
        /// </summary>
        protected const Int64 SfNextSf = 1024L;
        #endregion "Serialization version Flags (Original_BitFlags)"

        #region "Constructors, deserializer and dispose method"

        /// <summary>
        ///  Protected constructor used in deserialization.
        /// </summary>
        protected Cog3DRangeImageCrossSectionOperatorsParams(SerializationInfo Info, StreamingContext Ctxt)
            : base(Info, Ctxt)
        {
            mIsDisposed = false;
        }

        /// <summary>
        /// Copy constructor. The operators are deep copied from the supplied source.
        /// </summary>
        /// <param name="other">Source to copy from.</param>
        /// <exception cref="ArgumentNullException"><paramref name="other"/> is <c>null</c>.</exception>
        public Cog3DRangeImageCrossSectionOperatorsParams(Cog3DRangeImageCrossSectionOperatorsParams other)
        {
            mIsDisposed = false;
            if (other == null)
                throw (new ArgumentNullException("other"));
            this.mSelectedOperatorIndex = other.mSelectedOperatorIndex;
            this.mStatus = other.mStatus;
            this.mPinRegions = other.mPinRegions;
            this.mProfileNewSpaceName = other.mProfileNewSpaceName;
            this.mProfileExistingSpaceName = other.mProfileExistingSpaceName;
            this.mProfileSpaceSelection = other.mProfileSpaceSelection;
            Cog3DRangeImageCrossSectionProfile tmpreference;
            tmpreference = other.mInternalProfile;
            if (tmpreference != null)
                this.mInternalProfile = new Cog3DRangeImageCrossSectionProfile(tmpreference);
            CogTransform2DLinear tmpreference2;
            tmpreference2 = other.mDefautFromNewTransform;
            if (tmpreference2 != null)
                this.mDefautFromNewTransform = new CogTransform2DLinear(tmpreference2);
            // Operators are deep copied, and each copy is parented to this collection. The
            // source's operators keep their own Parent.
            this.InnerList.Clear();
            // Items go into InnerList before the insert handlers are attached. This keeps the
            // copied InternalIDs as they are and does not advance the sequence number.
            for (Int32 i = 0; i < other.InnerList.Count; i++)
            {
                this.InnerList.Add(object.ReferenceEquals(other.InnerList[i], null) ? null :
                    (Cog3DRangeImageCrossSectionOperatorBase)CogSerializer.DeepCopyObject(other.InnerList[i]));
                if (object.ReferenceEquals(this.InnerList[i], null) == false)
                {
                    ((Cog3DRangeImageCrossSectionOperatorBase)this.InnerList[i]).InternalID = ((Cog3DRangeImageCrossSectionOperatorBase)other.InnerList[i]).InternalID;
                    ((Cog3DRangeImageCrossSectionOperatorBase)this.InnerList[i]).Parent = this;
                }
            }
            // The sequence number carries over, so operators added later get IDs that do not clash
            // with the copied ones.
            this.mOperatorsSequenceNumber = other.mOperatorsSequenceNumber;
            // The handlers are attached last, so the copy loop above raises none of them.
            this.InsertingItem += new CogCollectionInsertEventHandler(this.OnInsertingItem);
            this.InsertedItem += new CogCollectionInsertEventHandler(this.OnInsertedItem);
            this.RemovingItem += new CogCollectionRemoveEventHandler(this.OnRemovingItem);
            this.Clearing += new EventHandler(this.OnClearing);
        }

        public Cog3DRangeImageCrossSectionOperatorsParams()
        {
            mIsDisposed = false;
            this.mStatus = true;
            this.mInternalProfile = null;
            this.mProfileSpaceSelection = Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants.Default;
            this.mProfileNewSpaceName = null;
            // -1 means no operator is selected, and -1 is also the allowed lower bound of
            // SelectedOperatorIndex.
            this.mSelectedOperatorIndex = -1;
            this.mPinRegions = false;
            this.mProfileExistingSpaceName = null;
            // Starts at -1 so that the first inserted operator gets InternalID 0.
            this.mOperatorsSequenceNumber = -1;
            this.mDefautFromNewTransform = new CogTransform2DLinear();
            this.InsertingItem += new CogCollectionInsertEventHandler(this.OnInsertingItem);
            this.InsertedItem += new CogCollectionInsertEventHandler(this.OnInsertedItem);
            this.RemovingItem += new CogCollectionRemoveEventHandler(this.OnRemovingItem);
            this.Clearing += new EventHandler(this.OnClearing);
        }
        /// <summary>
        /// Deserialization Call back
        /// </summary>
        /// <param name="sender"></param>
        public virtual void OnDeserialization(Object sender)
        {
            // The event handlers are not restored by serialization, so they must be re-attached
            // here. Parent links are also restored for every non-null operator.
            for (Int32 i = 0; i < this.Count; i++)
                if (!(this[i] == null))
                    this[i].Parent = this;
            this.InsertingItem += new CogCollectionInsertEventHandler(this.OnInsertingItem);
            this.InsertedItem += new CogCollectionInsertEventHandler(this.OnInsertedItem);
            this.RemovingItem += new CogCollectionRemoveEventHandler(this.OnRemovingItem);
            this.Clearing += new EventHandler(this.OnClearing);
        }

        /// <summary>
        /// Implements the concrete dispose, releasing the resources held by this instance.
        /// </summary>
        /// <param name="A_0">true when called from Dispose().</param>
        protected virtual void Dispose(Boolean A_0)
        {
            if (A_0)
            {
                ReleaseResources();
            }
        }
        /// <summary>
        /// Implements the basic destructor pattern Dipose() used by client. This method suppresses the non default
        /// garbage collection  and subsequently calls Dispose (true) method.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Runs only once. It drops the transform and profile references and detaches the
        /// collection handlers, so inserts after Dispose no longer assign IDs or parents.
        /// </summary>
        private void ReleaseResources()
        {
            if (!(mIsDisposed))
            {
                this.mDefautFromNewTransform = null;
                this.mInternalProfile = null;
                this.InsertingItem -= new CogCollectionInsertEventHandler(this.OnInsertingItem);
                this.InsertedItem -= new CogCollectionInsertEventHandler(this.OnInsertedItem);
                this.RemovingItem -= new CogCollectionRemoveEventHandler(this.OnRemovingItem);
                this.Clearing -= new EventHandler(this.OnClearing);
                mIsDisposed = true;
            }
        }

        #endregion "Constructors, deserializer and dispose method"

        #region "Public Properties "

        /// <summary>
        /// Run status.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants._100)]
        public Boolean Status
        {
            get
            {
                if (mIsDisposed)
                    throw (new ObjectDisposedException("Status"));
                return mStatus;
            }
            internal set
            {
                if (mIsDisposed)
                    throw (new ObjectDisposedException("Status"));
                mStatus = value;
                // OnChanged is raised even when the value is unchanged, unlike the other setters.
                OnChanged(SfStatus);
            }
        }
        public bool PinRegions
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("PinRegions");
                return this.mPinRegions;
            }
            set
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("PinRegions");
                if (this.mPinRegions != value)
                {
                    this.mPinRegions = value;
                    OnChanged(SfPinRegions);
                }
            }
        }

        public Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants ProfileSpaceSelection
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("ProfileSpaceSelection");
                return this.mProfileSpaceSelection;
            }

            set
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("ProfileSpaceSelection");
                if (this.mProfileSpaceSelection != value)
                {
                    // Any value outside the three known constants throws. Setting the current
                    // value returns early, so it neither throws nor raises OnChanged.
                    switch (value)
                    {
                        case Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants.Default:
                        case Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants.New:
                        case Cog3DRangeImageCrossSectionProfileSpaceSelectionConstants.Existing:

                            this.mProfileSpaceSelection = value;
                            OnChanged(Cog3DRangeImageCrossSectionOperatorsParams.SfProfileSpaceSelection);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("ProfileSpaceSelection");
                    }
                }
            }

        }
        public Cog3DRangeImageCrossSectionProfile InternalProfile
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("InternalProfile");
                return this.mInternalProfile;
            }
            // A null profile is accepted. Only a change of reference raises OnChanged.
            set
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("InternalProfile");
                if (!(object.ReferenceEquals(value, this.mInternalProfile)))
                {
                    this.mInternalProfile = value;
                    OnChanged(Cog3DRangeImageCrossSectionOperatorsParams.SfInternalProfile);
                }
            }
        }
        /// <summary>
        /// Zero based selected operator index, or -1. Values outside -1 to Count - 1 are rejected.
        /// </summary>
        public Int32 SelectedOperatorIndex
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("SelectedOperatorIndex");
                return mSelectedOperatorIndex;
            }
            set
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("SelectedOperatorIndex");
                // The range is checked against the current count. For example, with 3 operators,
                // values from -1 to 2 are accepted. The stored index is not adjusted when
                // operators are later removed.
                Int32 operatorCount = this.Count;
                if (((value >= -1) &&
                    (value < operatorCount)))
                {
                    this.mSelectedOperatorIndex = value;
                    OnChanged(Cog3DRangeImageCrossSectionOperatorsParams.SfSelectedOperatorIndex);
                }
                else
                    throw new ArgumentOutOfRangeException("SelectedOperatorIndex");
            }
        }

        public CogTransform2DLinear DefautFromNewTransform
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("DefautFromNewTransform");
                return this.mDefautFromNewTransform;
            }
            set
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("DefautFromNewTransform");
                if (!(object.ReferenceEquals(value, this.mDefautFromNewTransform)))
                {
                    // Null is rejected only when it differs from the current reference. Assigning
                    // the same reference does nothing.
                    if (object.ReferenceEquals(value, null))
                        throw new ArgumentNullException("DefautFromNewTransform"); this.mDefautFromNewTransform = value;
                    OnChanged(Cog3DRangeImageCrossSectionOperatorsParams.SfDefautFromNewTransform);
                }
            }
        }
        /// <summary>
        /// Name of the new coordinate space for the profile.
        /// The name must not be null or white space and must be accepted
        /// as a coordinate space name.
        /// </summary>
        public String ProfileNewSpaceName
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("ProfileNewSpaceName");
                return mProfileNewSpaceName;
            }
            set
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("ProfileNewSpaceName");
                if (String.IsNullOrWhiteSpace(value))
                {
                    throw (new ArgumentException(CogLocalizer.GetString(
                        typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkNameIsNullOrWhiteSpace)));
                }
                if (!(this.mProfileNewSpaceName == value))
                {
                    // A throwaway coordinate space tree: AddSpace is called only so that a name
                    // the tree rejects throws before it is stored. The tree is then discarded.
                    CogCoordinateSpaceTree ct = new CogCoordinateSpaceTree();
                    ct.AddSpace("@", value, new CogTransform2DLinear(), false,
                       CogAddSpaceConstants.DuplicateIsError);
                    this.mProfileNewSpaceName = value;
                    OnChanged(Cog3DRangeImageCrossSectionOperatorsParams.SfProfileNewSpaceName);
                }
            }
        }
        /// <summary>
        /// Name of an existing coordinate space for the profile.
        /// The name must not be null or white space.
        /// </summary>
        public String ProfileExistingSpaceName
        {
            get
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("ProfileExistingSpaceName");
                return this.mProfileExistingSpaceName;
            }
            set
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException("ProfileExistingSpaceName");
                if (String.IsNullOrWhiteSpace(value))
                {
                    throw (new ArgumentException(CogLocalizer.GetString(typeof(Cog3DResourceKeys), Cog3DResourceKeys.RkNameIsNullOrWhiteSpace)));
                }
                if (!(this.mProfileExistingSpaceName == value))
                {
                    this.mProfileExistingSpaceName = value;
                    OnChanged(Cog3DRangeImageCrossSectionOperatorsParams.SfProfileExistingSpaceName);
                }
            }
        }

        #endregion "Public Properties "


        #region "Public Methods"

        /// <summary>
        /// Returns true if there are no other operators with the same user defined name,
        /// otherwise returns false.
        /// </summary>
        public Boolean IsNameUnique(String name)
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("IsNameUnique");
            for (Int32 i = 0; i < this.Count; i++)
            {
                // Comparison is ordinal and case sensitive, and a null name matches an operator
                // whose Name is null.
                if (this[i].Name == name)
                    return false;
            }
            return true;
        }
        #endregion "Public Methods"

        #region "Public CogSerializableCollectionBase overrides "

        /// <summary>
        /// Checks whether the operator already contains the name. the strings are
        /// case sensitive
        /// </summary>
        /// <param name="name">the operator name to search for in the collection.</param>
        /// <returns>true if the operator is present in the collection.</returns>
        private Boolean ContainsOperatorName(String name)
        {
            for (Int32 i = 0; i < this.Count; i++)
            {
                if (this[i].Name == name)
                    return true;
            }
            return false;
        }
        // Returns the name with the first numeric suffix not yet used by an operator
        private String DefaultOperatorName(String name)
        {
            Int32 suffix = 1;
            Int32 newSuffix = 1;
            if (ContainsOperatorName(name + newSuffix.ToString()))
            {
                do
                {
                    suffix = suffix + 1;
                    newSuffix = suffix;
                }
                while (ContainsOperatorName(name + newSuffix.ToString()));
            }
            Int32 sufix = suffix;
            return name + sufix.ToString();
        }

        /// <summary>
        /// Event handler: Item removed from the collection
        /// Function will set the InternalID = -1
        /// and Parent = NULL for removed 3DRangeImageCrossOperation
        /// </summary>
        /// <param name="sender">The instance that generated the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnRemovingItem(object sender, CogCollectionRemoveEventArgs e)
        {
            // The cast assumes every item is an operator; any other item would fail with a null
            // reference here.
            Cog3DRangeImageCrossSectionOperatorBase RangeImageOperator = e.Value as Cog3DRangeImageCrossSectionOperatorBase;
            // Resetting InternalID to -1 is what allows the removed operator to pass the
            // OnInsertingItem check when it is added again.
            RangeImageOperator.InternalID = -1;
            RangeImageOperator.Parent = null;
        }
        /// <summary>
        /// Event handler: Item inserted into the collection. Increments mOperatorsSequenceNumber,
        /// assigns it as the InternalID of the inserted operator and sets its Parent.
        /// </summary>
        /// <param name="sender">The instance that generated the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnInsertedItem(object sender, CogCollectionInsertEventArgs e)
        {
            // The number only increases, so IDs stay unique even after removals. For example,
            // after IDs 0 to 2, removing one and inserting another gives ID 3.
            Int32 sequenceNumber = this.mOperatorsSequenceNumber + 1;
            this.mOperatorsSequenceNumber = sequenceNumber;
            Cog3DRangeImageCrossSectionOperatorBase RangeImageOperator = e.Value as Cog3DRangeImageCrossSectionOperatorBase;
            RangeImageOperator.InternalID = sequenceNumber;
            RangeImageOperator.Parent = this;
        }
        /// <summary>
        /// Event handler: Insering an item into the collection verify the InternalID property of the
        /// Cog3DRangeImageCrossSectionOperatorBase image
        /// </summary>
        /// <param name="sender">The instance that generated the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnInsertingItem(object sender, CogCollectionInsertEventArgs e)
        {
            // An operator whose InternalID is not -1 already belongs to a collection, so it is
            // refused here. This stops one operator from sitting in two collections at once.
            if ((e.Value as Cog3DRangeImageCrossSectionOperatorBase).InternalID != -1)
            {
                throw (new ArgumentException(CogLocalizer.GetString(typeof(Cog3DResourceKeys),
                    Cog3DResourceKeys.RkOperatorMultiCollection)));
            }
        }
        /// <summary>
        /// Event handler: before the collection is cleared, sets InternalID = -1
        /// and Parent = NULL for every operator in the collection.
        /// </summary>
        /// <param name="sender">The instance that generated the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnClearing(object sender, EventArgs e)
        {
            // Every operator is detached before the clear, so that each can be inserted into a
            // collection again.
            for (Int32 i = 0; (i < Count); i++)
            {
                this[i].InternalID = -1;
                this[i].Parent = null;
            }
        }
        #endregion "Public CogSerializableCollectionBase overrides "

        #region "internal methods "

        /// <summary>
        /// Gets the internal id of the operator with the specified name.
        /// </summary>
        /// <param name="name">Operator name.</param>
        /// <returns>Internal ID, or -1 if no operator has the name.</returns>
        internal Int32 InternalID(String name)
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("InternalID");
            for (Int32 i = 0; i < this.Count; i++)
            {
                // The first name match wins. -1 is returned when no operator has the name, the
                // same value that unassigned operators carry.
                if (this[i].Name == name)
                    return this[i].InternalID;
            }
            return -1;
        }

        /// <summary>
        /// Gets the operator name for the specified ID.
        /// </summary>
        /// <param name="id">ID for which the operator name is demanded.
        /// (Use InternalID(String) to get the ID for an operator name.)</param>
        internal String Name(Int32 id)
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("Name");
            for (Int32 i = 0; i < this.Count; i++)
            {
                // Returns null when no operator has the ID.
                if (this[i].InternalID == id)
                    return this[i].Name;
            }
            return null;
        }
        /// <summary>
        /// Internal use only.
        /// Get the Cog3DRangeImageCrossSectionOperator result object based on its internal ID
        /// </summary>
        /// <param name="id">Internal ID for the crossection result object</param>
        /// <returns>Internal use only, user defined RangeArearesult object else returns NULL </returns>
        internal Object ResultObject(Int32 id)
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("ResultObject");
            for (Int32 i = 0; i < this.Count; i++)
            {
                // Returns null when no operator has the ID, which cannot be told apart from an
                // operator whose result object is null.
                if (this[i].InternalID == id)
                    return this[i].ResultObject;
            }
            return null;
        }

        /// <summary>
        /// Gets the position of an operator in the collection.
        /// </summary>
        /// <param name="id">InternalID for which index is required.</param>
        /// <returns>Zero based index of an object.</returns>
        internal Int32 OperatorIndex(Int32 id)
        {
            if (mIsDisposed)
                throw new ObjectDisposedException("OperatorIndex");
            for (Int32 i = 0; i < this.Count; i++)
            {
                if (this[i].InternalID == id)
                    return i;
            }
            return -1;
        }
        #endregion "internal methods "

    }
}
