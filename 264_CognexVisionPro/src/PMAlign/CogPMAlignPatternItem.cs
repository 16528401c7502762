/*
 * Tracks one PMAlign pattern for an operator, with a name, a unique ID, queue and runnable flags,
 * and a flag that marks the pattern as edited since the last multi-model training. The item
 * subscribes OnChangedItem to the Changed events of both the pattern and its Origin transform, so
 * any edit to either sets ChangedSinceMultiTrain. Replacing Pattern first raises PatternChanging
 * with the old pattern, the new pattern and the UniqueID. It then moves both subscriptions to the
 * new pattern, clears Runnable and raises Changed with SfPattern. Disposing drops the
 * subscriptions and references, after which the Pattern, Name, Runnable and InQueue accessors
 * throw ObjectDisposedException.
 */
using System;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.PMAlign
{
    [Serializable]
    [CogDocSummary("The PMAlign pattern item class.This class holds information to manage the CogPMAlignPattern object that is held by the operator such as a name, a flag to indicate if the object is in the queue and another flag to indicate that the object is runnable (multi-model trained).")]
    public class CogPMAlignPatternItem : CogSerializableChangedEventBase, IDisposable, IDeserializationCallback
    {
        private const long Sf0 = 1L;

        /// <summary>
        /// Each flag is a distinct power of two, so one Changed event can report several of them
        /// OR'ed together. For example, a pattern swap that also clears Runnable reports SfPattern
        /// and SfRunnable in separate events.
        /// </summary>
        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Pattern may have changed.")]
        public const long SfPattern = 1L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Name may have changed.")]
        public const long SfName = 2L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Runnable may have changed.")]
        public const long SfRunnable = 4L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InQueue may have changed.")]
        public const long SfInQueue = 8L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by ChangedSinceMultiTrain may have changed.")]
        public const long SfChangedSinceMultiTrain = 16L;

        /// <summary>
        /// 32 is the first bit above the five flags this class uses. It is protected, so derived
        /// classes can see it.
        /// </summary>
        [CogDocSummary("NextSf state flag.")]
        protected const long SfNextSf = 32L;

        [NonSerialized]
        private bool mIsDisposed;

        /// <summary>
        /// Not serialized, so every constructor and OnDeserialization re-read it from the pattern's
        /// Origin.
        /// </summary>
        [NonSerialized]
        private CogTransform2DLinear m_pOrigin;

        private CogPMAlignPattern m_pPattern;
        private string m_Name;
        private int m_UniqueID;
        private bool m_ChangedSinceMultiTrain;
        private bool m_Runnable;
        private bool m_InQueue;

        [CogDocSummary("Internal Cognex use only.")]
        public event CogPMAlignPatternChangingEventHandler PatternChanging;

        /// <summary>
        /// m_pPattern is not assigned in this constructor, so it holds whatever the base
        /// deserializing constructor set. When it is non-null, the origin is taken from it and both
        /// Changed events are hooked. ChangedSinceMultiTrain starts true, so a restored item counts
        /// as edited since training.
        /// </summary>
        protected CogPMAlignPatternItem(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            mIsDisposed = false;
            m_ChangedSinceMultiTrain = true;
            CogPMAlignPattern pattern = m_pPattern;
            if (pattern != null)
            {
                m_pOrigin = pattern.Origin;
                m_pOrigin.Changed += new CogChangedEventHandler(OnChangedItem);
                m_pPattern.Changed += new CogChangedEventHandler(OnChangedItem);
            }
        }

        [CogDocSummary("Construct a deep copy of the supplied CogPMAlignPatternItem object.")]
        [CogDocParam("other", "The CogPMAlignPatternItem object to be copied. May not be null.")]
        [CogDocException("T:System.ArgumentNullException", "If the supplied argument is null.")]
        public CogPMAlignPatternItem(CogPMAlignPatternItem other)
        {
            // UniqueID is reset to -1 and Runnable to false rather than copied, so the copy must
            // be added and trained before it counts as runnable. The name, InQueue and HasChanged
            // are copied from the source.
            m_ChangedSinceMultiTrain = true;
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }
            if (other.mIsDisposed)
            {
                throw new ArgumentNullException("other");
            }
            mIsDisposed = false;
            m_UniqueID = -1;
            m_Name = other.m_Name;
            m_Runnable = false;
            m_InQueue = other.m_InQueue;
            HasChanged = other.HasChanged;
            CogPMAlignPattern pattern = other.m_pPattern;
            if (pattern != null)
            {
                // The pattern is copied rather than shared, and the origin is read from that copy,
                // so edits to the source's pattern do not mark this item.
                m_pPattern = new CogPMAlignPattern(pattern);
            }
            m_pPattern.Changed += new CogChangedEventHandler(OnChangedItem);
            m_pOrigin = m_pPattern.Origin;
            m_pOrigin.Changed += new CogChangedEventHandler(OnChangedItem);
        }

        [CogDocSummary("Construct a default CogPMAlignPatternItem object.")]
        public CogPMAlignPatternItem()
        {
            mIsDisposed = false;
            m_Name = "Pattern";
            m_UniqueID = -1;
            m_ChangedSinceMultiTrain = true;
            m_Runnable = false;
            m_InQueue = false;
            CogPMAlignPattern pattern = new CogPMAlignPattern();
            m_pPattern = pattern;
            // A new default item trains with PatMax and has automatic grain-limit selection turned
            // off.
            pattern.TrainAlgorithm = CogPMAlignTrainAlgorithmConstants.PatMax;
            m_pPattern.GrainLimitAutoSelect = false;
            m_pPattern.Changed += new CogChangedEventHandler(OnChangedItem);
            m_pOrigin = m_pPattern.Origin;
            m_pOrigin.Changed += new CogChangedEventHandler(OnChangedItem);
        }

        protected void RaisePatternChanging(object sender, CogPMAlignPatternChangingEventArgs e)
        {
            // The delegate is copied to a local first, so a handler removed between the null check
            // and the call cannot turn the call into a null invocation.
            CogPMAlignPatternChangingEventHandler handler = PatternChanging;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        private void OnPatternChanging(CogPMAlignPatternChangingEventArgs e)
        {
            RaisePatternChanging(this, e);
        }

        private void ReleaseResources()
        {
            // The guard makes repeated calls harmless: only the first call unsubscribes. A newly
            // built delegate removes the earlier one because delegates compare equal by target and
            // method.
            if (!mIsDisposed)
            {
                m_pPattern.Changed -= new CogChangedEventHandler(OnChangedItem);
                m_pOrigin.Changed -= new CogChangedEventHandler(OnChangedItem);
                m_pPattern = null;
                m_Name = null;
                m_pOrigin = null;
            }
            mIsDisposed = true;
        }

        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfImage state flag may be affected.")]
        [CogDocSummary("Gets or sets the pattern.")]
        [CogDocValue("The default value is null.")]
        [CogDocException("T:System.ArgumentNullException", "If the supplied value is null.")]
        public CogPMAlignPattern Pattern
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Pattern");
                }
                return m_pPattern;
            }
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Pattern");
                }
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                // Because the test is by reference, assigning the instance already held raises no
                // event and changes no flags.
                if (!object.ReferenceEquals(value, m_pPattern))
                {
                    // PatternChanging fires before the swap, so handlers still see the old pattern
                    // in the item, and the event arguments carry both patterns.
                    OnPatternChanging(new CogPMAlignPatternChangingEventArgs(m_pPattern, value, m_UniqueID));
                    // The old pattern and origin are unhooked before the swap. Otherwise, later
                    // edits to a pattern this item no longer holds would still set
                    // ChangedSinceMultiTrain.
                    m_pPattern.Changed -= new CogChangedEventHandler(OnChangedItem);
                    m_pOrigin.Changed -= new CogChangedEventHandler(OnChangedItem);
                    m_pPattern = value;
                    m_pPattern.Changed += new CogChangedEventHandler(OnChangedItem);
                    m_pOrigin = m_pPattern.Origin;
                    m_pOrigin.Changed += new CogChangedEventHandler(OnChangedItem);
                    m_ChangedSinceMultiTrain = true;
                    // Going through the setter raises SfRunnable, but only if the item was
                    // runnable. SfPattern is raised afterwards, once the new pattern is fully
                    // wired.
                    Runnable = false;
                    base.OnChanged(SfPattern);
                }
            }
        }

        [CogDocValue("The default is NewItem.")]
        [CogDocSummary("Gets or sets the name for this item.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfName state flag may be affected.")]
        public string Name
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Name");
                }
                return m_Name;
            }
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Name");
                }
                // Strings compare by value here, so setting the same text again raises no SfName
                // event. A null name is accepted.
                if (m_Name != value)
                {
                    m_Name = value;
                    base.OnChanged(SfName);
                }
            }
        }

        [CogDocSummary("Gets the unique id of the pattern. The unique id is set when the CogPMAlignPatternItem is added to the operator.")]
        public int UniqueID
        {
            // Unlike the other accessors, this one does not check for disposal. It returns -1
            // until the id is set internally.
            get
            {
                return m_UniqueID;
            }
            internal set
            {
                m_UniqueID = value;
            }
        }

        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfRunnable state flag may be affected.")]
        [CogDocSummary("Returns the flag indicating if the pattern can be used in the queue. The runnable flag is set when the operator is trained.")]
        [CogDocValue("The default is false.")]
        public bool Runnable
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Runnable");
                }
                return m_Runnable;
            }
            internal set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Runnable");
                }
                if (m_Runnable != value)
                {
                    m_Runnable = value;
                    base.OnChanged(SfRunnable);
                }
            }
        }

        [CogDocSummary("Returns the flag indicating if the pattern is in the queue. The flag is set when this object is added to the queue. The flag is reset when the item is removed from the queue. If an item was added to the queue and it is not runnable, at train time, the item will be removed from the queue and this flag will be reset.")]
        [CogDocValue("The default is false.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfInQueue state flag may be affected.")]
        public bool InQueue
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("InQueue");
                }
                return m_InQueue;
            }
            internal set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("InQUeue");
                }
                if (m_InQueue != value)
                {
                    m_InQueue = value;
                    base.OnChanged(SfInQueue);
                }
            }
        }

        [CogDocSummary("Perform post-deserialization setup.")]
        public virtual void OnDeserialization(object sender)
        {
            // The origin is not serialized, so it has to be taken from the restored pattern before
            // its Changed event can be hooked.
            if (m_pPattern != null)
            {
                m_pPattern.Changed += new CogChangedEventHandler(OnChangedItem);
                m_pOrigin = m_pPattern.Origin;
                m_pOrigin.Changed += new CogChangedEventHandler(OnChangedItem);
            }
        }

        public bool ChangedSinceMultiTrain
        {
            // This getter does not check for disposal. The setter raises SfChangedSinceMultiTrain
            // only when the value actually flips.
            get
            {
                return m_ChangedSinceMultiTrain;
            }
            internal set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("ChangedSinceMultiTrain");
                }
                if (value != m_ChangedSinceMultiTrain)
                {
                    m_ChangedSinceMultiTrain = value;
                    base.OnChanged(SfChangedSinceMultiTrain);
                }
            }
        }

        [CogDocSummary("Internal Cognex use only.")]
        internal void Unhook()
        {
            // The origin is re-read from the pattern before its handler is removed, so the removal
            // targets the pattern's current origin. Both references are left in place.
            m_pPattern.Changed -= new CogChangedEventHandler(OnChangedItem);
            m_pOrigin = m_pPattern.Origin;
            m_pOrigin.Changed -= new CogChangedEventHandler(OnChangedItem);
        }

        [CogDocSummary("Internal Cognex use only.")]
        private void OnChangedItem(object sender, CogChangedEventArgs e)
        {
            // Any edit from either the pattern or its origin lands here. The flag event is raised
            // only on the first edit after the flag was cleared; later edits see it already true.
            ChangedSinceMultiTrain = true;
            // When the pattern reports a change carrying the 65536 bit, the subscription is moved
            // from the held origin to whatever the pattern's Origin now returns. This keeps
            // m_pOrigin in step with the pattern, so later origin edits are still seen.
            if (sender is CogPMAlignPattern && (e.StateFlags & 65536L) != 0L)
            {
                m_pOrigin.Changed -= new CogChangedEventHandler(OnChangedItem);
                m_pOrigin = m_pPattern.Origin;
                m_pOrigin.Changed += new CogChangedEventHandler(OnChangedItem);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit Dispose path releases anything; Dispose(false) does nothing.
            if (disposing)
            {
                ReleaseResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Resources are already released, so finalization is suppressed for this object.
            GC.SuppressFinalize(this);
        }
    }
}
