/*
 * Holds the settings for composite pattern training together with a serializable collection of
 * per-item data, and keeps an owning CogPMAlignPattern in step with them. The composite subscribes
 * to the collection's insert, remove and clear events and to every item's Changed event; when an
 * edit could change a trained result it calls Untrain on the parent set through SetParent.
 * Selection changes and some item flags raise InvalidatePMAlignCurrentRecord so the displayed
 * record is rebuilt. The parent, the selection and the train-time percentages are not serialized
 * or copied; they start at null and -1 and are set later. After deserialization, OnDeserialization
 * must run to re-attach the handlers.
 */
using System.Runtime.InteropServices;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
namespace         Cognex.VisionPro.PMAlign
{
	/// <summary>
	/// Typed collection of composite data items; its copy constructor builds a new collection
	/// rather than sharing the source's item objects.
	/// </summary>
	[Serializable]
	[DefaultMember("Item")]
	[CogDocRemarksAttribute("The class is the composite data item collection.")]
	[CogDocSummaryAttribute("The PMAlign composite data item collection.")]
	public class                 CogPMAlignCompositeDataItemCollection : CogSerializableCollectionBase<CogPMAlignCompositeDataItem>
	{
		[CogDocSummaryAttribute("Serialization constructor for CogPMAlignCompositeDataItemCollection object.")]
		[CogDocParamAttribute("Ctxt", "The standard StreamingContext argument.")]
		[CogDocParamAttribute("Info", "The standard SerializationInfo argument.")]
		protected CogPMAlignCompositeDataItemCollection(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}
		/// <summary>
		/// Builds each element with the item's own copy constructor and adds the copies in source
		/// order. An empty source gives an empty collection; a null source throws before anything
		/// is added.
		/// </summary>
		public CogPMAlignCompositeDataItemCollection(CogPMAlignCompositeDataItemCollection other)
		{
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			int index = 0;
			// Guards the do-while, which runs its body once before testing, so an empty source is
			// never indexed.
			if (0 < other.Count)
			{
				do
				{
					CogPMAlignCompositeDataItem dataItem = new CogPMAlignCompositeDataItem(other[index]);
					Add(dataItem);
					index = index + 1;
				}
				while (index < other.Count);
			}
		}
		public CogPMAlignCompositeDataItemCollection()
		{
		}
	}
	[Serializable]
	[ClassInterface(ClassInterfaceType.None)]
	[CogDocRemarksAttribute("The class holds the composite training params and a collection of composite data items.")]
	[ComSourceInterfaces(typeof(ICogPMAlignCompositeEvents))]
	[Guid("FC5A0BC8-11CD-4CDA-A1D2-23AC04A9FF3F")]
	[CogDocSummaryAttribute("The PMAlign composite class.")]
	[ComVisible(true)]
	[ProgId("Cognex.VisionPro.CogPMAlignComposite")]
	public class                 CogPMAlignComposite : CogSerializableChangedEventBase, ICogPMAlignComposite, IDeserializationCallback, IDisposable
	{
		private const long Sf0 = 1L;
		/// <summary>
		/// The state flags are distinct powers of two, so several can be OR-ed into one Changed
		/// event. The setters below pass the literal values (1L for CompositeData, 2L for
		/// ImageFraction, 256L for IgnorePolarity and so on) rather than the names.
		/// </summary>
		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CompositeData may have changed.")]
		public const long SfCompositeData = 1L;
		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ImageFraction may have changed.")]
		public const long SfImageFraction = 2L;
		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TuningElasticity may have changed.")]
		public const long SfTuningElasticity = 4L;
		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by SelectedIndex may have changed.")]
		public const long SfSelectedIndex = 8L;
		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by TimeoutEnabled may have changed.")]
		public const long SfTimeoutEnabled = 16L;
		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Timeout may have changed.")]
		public const long SfTimeout = 32L;
		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PercentCoarseFeaturesUsed may have changed.")]
		public const long SfPercentCoarseFeaturesUsed = 64L;
		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by PercentFineFeaturesUsed may have changed.")]
		public const long SfPercentFineFeaturesUsed = 128L;
		[CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by IgnorePolarity may have changed.")]
		public const long SfIgnorePolarity = 256L;
		/// <summary>
		/// 512 is the first bit after those used here; being protected, derived types can number
		/// their own flags from it.
		/// </summary>
		[CogDocSummaryAttribute("NextSf state flag.")]
		protected const long SfNextSf = 512L;
		[CogDocNone()]
		public delegate void InvalidatePMAlignCurrentRecord_Delegate();
		/// <summary>
		/// Backing delegate for InvalidatePMAlignCurrentRecord; it is combined and removed only
		/// inside the synchronized accessors below.
		/// </summary>
		private InvalidatePMAlignCurrentRecord_Delegate InvalidatePMAlignCurrentRecordEvent;
		[NonSerialized]
		private bool mIsDisposed;
		[NonSerialized]
		private CogPMAlignPattern m_pParent;
		[NonSerialized]
		private int m_SelectedIndex;
		/// <summary>
		/// When false, OnClearing skips untraining the parent; ClearCollection lowers it only for
		/// the length of one Clear call.
		/// </summary>
		[NonSerialized]
		private bool m_UntrainComposite;
		[NonSerialized]
		private double m_PercentCoarseFeaturesUsed;
		[NonSerialized]
		private double m_PercentFineFeaturesUsed;
		/// <summary>
		/// Serialized together with its items; event subscriptions to it are re-made in
		/// OnDeserialization, not by the serialization constructor.
		/// </summary>
		private CogPMAlignCompositeDataItemCollection m_pCompositeData;
		private double m_ImageFraction;
		private double m_TuningElasticity;
		private double m_Timeout;
		private bool m_TimeoutEnabled;
		private bool m_IgnorePolarity;
		[CogDocSummaryAttribute("Serialization constructor for CogPMAlignComposite object. The PercentCoarseFeaturesUsed, PercentFineFeaturesUsed and SelectedIndex are not serialized because these values are generated at train time.")]
		[CogDocParamAttribute("Info", "The standard SerializationInfo argument.")]
		[CogDocParamAttribute("Ctxt", "The standard StreamingContext argument.")]
		protected CogPMAlignComposite(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
			// Only the non-serialized fields are set here; -1 marks "not trained" for the
			// percentages and "nothing selected" for the index, and the parent stays null until
			// SetParent.
			mIsDisposed = false;
			m_UntrainComposite = true;
			m_PercentCoarseFeaturesUsed = -1d;
			m_PercentFineFeaturesUsed = -1d;
			m_SelectedIndex = -1;
			m_pParent = null;
		}
		[CogDocParamAttribute("other", "The CogPMAlignComposite object to be copied. May not be null.")]
		[CogDocExceptionAttribute("T:System.ArgumentNullException", "If the supplied argument is null.")]
		[CogDocSummaryAttribute("Construct a deep copy of the supplied CogPMAlignComposite object except for PercentCoarseFeaturesUsed, PercentFineFeaturesUsed and SelectedIndex. because these values are generated at train time.")]
		public CogPMAlignComposite(CogPMAlignComposite other)
		{
			// Copies the user settings but resets the train-time values and selection to -1 and
			// leaves the parent unset, so the copy controls no pattern until it is attached.
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			mIsDisposed = false;
			m_TimeoutEnabled = other.m_TimeoutEnabled;
			m_Timeout = other.m_Timeout;
			m_UntrainComposite = true;
			m_PercentCoarseFeaturesUsed = -1d;
			m_PercentFineFeaturesUsed = -1d;
			m_SelectedIndex = -1;
			m_pParent = null;
			m_IgnorePolarity = other.m_IgnorePolarity;
			CogPMAlignCompositeDataItemCollection pCompositeDataOther = other.m_pCompositeData;
			// If the source has no collection, this one stays null too and no handlers are
			// attached.
			if (pCompositeDataOther != null)
			{
				m_pCompositeData = new CogPMAlignCompositeDataItemCollection(pCompositeDataOther);
				// Handlers go on the new collection and its new items, never on the source's, so
				// edits to the copy do not affect the source's parent.
				HookEvents();
			}
			m_ImageFraction = other.m_ImageFraction;
			m_TuningElasticity = other.m_TuningElasticity;
		}
		[CogDocSummaryAttribute("Construct a default CogPMAlignComposite object.")]
		public CogPMAlignComposite()
		{
			mIsDisposed = false;
			m_SelectedIndex = -1;
			m_UntrainComposite = true;
			m_PercentCoarseFeaturesUsed = -1d;
			m_PercentFineFeaturesUsed = -1d;
			// Defaults: ImageFraction 0.75, TuningElasticity 5, Timeout 500 ms with timeouts off,
			// and an empty, hooked collection.
			m_ImageFraction = 0.75d;
			m_TuningElasticity = 5d;
			m_Timeout = 500d;

			m_TimeoutEnabled = false;
			m_IgnorePolarity = false;
			m_pCompositeData = new CogPMAlignCompositeDataItemCollection();
			HookEvents();
			m_pParent = null;
		}
		private void ReleaseResources()
		{
			// A second call skips the unhook and release, but the disposed flag is still set.
			if (!mIsDisposed)
			{
				// Unhooks before dropping the reference so the collection and its items stop
				// calling back into this object.
				UnhookEvents();
				CogPMAlignCompositeDataItemCollection compositeData = m_pCompositeData;
				if (compositeData != null)
				{
					int index = 0;
					if (0 < compositeData.Count)
					{
						CogPMAlignCompositeDataItem dataItem;
						do
						{
							dataItem = m_pCompositeData[index];
							index = index + 1;
						}
						while (index < m_pCompositeData.Count);
					}
					m_pCompositeData = null;
				}
			}
			// Once set, most property accessors throw ObjectDisposedException.
			mIsDisposed = true;
		}
		[ComVisible(true)]
		[CogDocNone()]
		public virtual void Clone(out IntPtr ComClonedImage)
		{
			// Builds a fresh copy with the copy constructor and hands back its COM interface
			// pointer for ICogPMAlignComposite; like any copy it has no parent and untrained
			// percentages.
			IntPtr comInterface = Marshal.GetComInterfaceForObject(new CogPMAlignComposite(this), typeof(ICogPMAlignComposite));
			try
			{
				ComClonedImage = comInterface;
			}
			finally
			{
			}
		}

		[CogDocNone()]
		[ComVisible(true)]
		public virtual void ClearTrainData()
		{
			// The private setters raise Changed with flags 64 and 128 even if the values were
			// already -1.
			PercentCoarseFeaturesUsed = -1d;
			PercentFineFeaturesUsed = -1d;
			CogPMAlignCompositeDataItem dataItem;
			int index = 0;
			if (0 < m_pCompositeData.Count)
			{
				do
				{
					// Each item's percentages and train graphics index go back to -1; null entries
					// are skipped.
					dataItem = m_pCompositeData[index];
					if (dataItem != null)
					{
						dataItem.PercentCoarseFeaturesUsed = -1d;
						dataItem.PercentFineFeaturesUsed = -1d;
						dataItem.TrainGraphicsIndex = -1;
					}
					index = index + 1;
				}
				while (index < m_pCompositeData.Count);
			}
		}

		[CogDocNone()]
		[ComVisible(true)]
		public virtual void GetIgnorePolarity(out bool IgnorePolarity)
		{
			IgnorePolarity = m_IgnorePolarity;
		}

		[CogDocNone()]
		[ComVisible(true)]
		public virtual void GetEnabledCount(ref int Count)
		{
			int index;
			// Counts items whose Enabled is true; an empty collection yields 0. With items
			// enabled, disabled, enabled the result is 2.
			int enabledCount = 0;
			index = 0;
			if (0 < m_pCompositeData.Count)
			{
				do
				{
					if (m_pCompositeData[index].Enabled)
					{
						enabledCount = enabledCount + 1;
					}
					index = index + 1;
				}
				while (index < m_pCompositeData.Count);
			}
			Count = enabledCount;
		}

		[CogDocNone()]
		[ComVisible(true)]
		public virtual void GetCount(ref int Count)
		{
			// Reads Count directly, so it needs a live collection and throws after disposal or
			// when the collection is null.
			Count = m_pCompositeData.Count;
		}

		[CogDocNone()]
		[ComVisible(true)]
		public virtual void GetSelectedIndex(ref int Index)
		{
			Index = m_SelectedIndex;
		}

		[CogDocNone()]
		[ComVisible(true)]
		public virtual void GetEnabled(int Index, out bool Enabled)
		{
			// Out-of-range indices, including -1 for "none selected", yield false rather than an
			// exception.
			Enabled = false;
			if (Index > -1 && Index < m_pCompositeData.Count)
			{
				CogPMAlignCompositeDataItem dataItem = m_pCompositeData[Index];
				Enabled = dataItem.Enabled;
			}
		}

		[CogDocNone()]
		[ComVisible(true)]
		public virtual void GetTrainGraphicsIndex(int Index, ref int TrainGraphicsIndex)
		{
			// For an out-of-range index or a null item the caller's ref value is left as it was.
			if (Index > -1 && Index < m_pCompositeData.Count)
			{
				CogPMAlignCompositeDataItem dataItem = m_pCompositeData[Index];
				if (dataItem != null)
				{
					TrainGraphicsIndex = dataItem.TrainGraphicsIndex;
				}
			}
		}
		[CogDocSummaryAttribute("Internal Cognex use only.")]
		public event InvalidatePMAlignCurrentRecord_Delegate InvalidatePMAlignCurrentRecord
		{
			// Synchronized accessors lock on the instance, so concurrent subscribe and unsubscribe
			// calls do not lose each other's handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				InvalidatePMAlignCurrentRecordEvent = (InvalidatePMAlignCurrentRecord_Delegate)System.Delegate.Combine(InvalidatePMAlignCurrentRecordEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				InvalidatePMAlignCurrentRecordEvent = (InvalidatePMAlignCurrentRecord_Delegate)System.Delegate.Remove(InvalidatePMAlignCurrentRecordEvent, value);
			}
		}
		protected void raise_InvalidatePMAlignCurrentRecord()
		{
			// Reads the delegate into a local once so a handler removed by another thread between
			// the null check and the call cannot cause a null invocation.
			InvalidatePMAlignCurrentRecord_Delegate @delegate = InvalidatePMAlignCurrentRecordEvent;
			if (@delegate != null)
			{
				@delegate();
			}
		}
		[ComVisible(false)]
		[CogDocValueAttribute("A default constructed collection.")]
		[CogDocSummaryAttribute("Gets or sets the CompositeData property.")]
		[CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfCompositeData state flag may be affected.")]
		[CogDocExceptionAttribute("T:System.ArgumentNullException", "If the supplied value is null.")]
		public CogPMAlignCompositeDataItemCollection CompositeData
		{
			get	
			{
				return m_pCompositeData;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				// The old collection and its items are unhooked before the swap; otherwise they
				// would keep calling back after being replaced.
				UnhookEvents();
				m_pCompositeData = value;
				HookEvents();
				CogPMAlignPattern parent = this.m_pParent;
				if (parent != null)
				{
					// The parent is untrained whenever a collection is assigned, even if it is the
					// same object, and flag 1 is raised.
					parent.Untrain();
				}
				this.OnChanged(1L);
			}
		}
		[CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfImageFraction state flag may be affected.")]
		[CogDocValueAttribute("The default value is 0.75.")]
		[CogDocExceptionAttribute("T:System.ArgumentOutOfRangeException", "If the supplied value is out of range. Value must be between 0 and 1.")]
		[CogDocSummaryAttribute("Gets or sets the ImageFraction property. The feature must be present in at least this fraction of the images to contribute to the produced pattern.")]
		[ComVisible(false)]
		public double ImageFraction
		{
			get	
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ImageFraction");
				}
				return m_ImageFraction;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("ImageFraction");
				}
				// The range is inclusive: 0 and 1.0 are accepted, 1.01 or -0.1 throw.
				if (value < 0d || value > 1d)
				{
					throw new ArgumentOutOfRangeException("Value", "Value must be between 0 and 1.");
				}
				// Setting the current value again neither untrains the parent nor raises Changed.
				if (value != m_ImageFraction)
				{
					m_ImageFraction = value;
					CogPMAlignPattern parent = this.m_pParent;
					if (parent != null)
					{
						parent.Untrain();
					}
					this.OnChanged(2L);
				}
			}
		}
		[CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfTuningElasticity state flag may be affected.")]
		[CogDocExceptionAttribute("T:System.ArgumentOutOfRangeException", "If the supplied value is out of range. Value must be between 0.5 and Double.MaxValue.")]
		[CogDocValueAttribute("The default value is 5.")]
		[ComVisible(false)]
		[CogDocSummaryAttribute("Gets or sets the TuningElasticity property. The value indicates how far the feature location can vary. The value is specified in pixels.")]
		public double TuningElasticity
		{
			get	
			{
				return m_TuningElasticity;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("TuningElasticity");
				}
				// Values below 0.5 are rejected, as is exactly double.MaxValue; 0.5 is accepted,
				// 0.4 throws.
				if (value < 0.5d || value == double.MaxValue)
				{
					throw new ArgumentOutOfRangeException("Value", "Value must be between 0.5 and Double.MaxValue.");
				}
				if (value != m_TuningElasticity)
				{
					m_TuningElasticity = value;
					CogPMAlignPattern parent = this.m_pParent;
					if (parent != null)
					{
						parent.Untrain();
					}
					this.OnChanged(4L);
				}
			}
		}
		[CogDocSummaryAttribute("Gets or sets the SelectedIndex property. This property is used to create the record content graphics for the composite data item specified in the selected index. The SelectedIndex is used by the edit control to specify the item selected.")]
		[CogDocRemarksAttribute("This property is not serialized nor copied.")]
		[CogDocValueAttribute("The default value is -1.")]
		[ComVisible(true)]
		[CogDocExceptionAttribute("T:System.ArgumentOutOfRangeException", "If the supplied value is less than -1 (none selected) or greater than the items in the collection.")]
		[CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfSelectedIndex state flag may be affected.")]
		public int SelectedIndex
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SelectedIndex");
				}
				return m_SelectedIndex;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("SelectedIndex");
				}
				// Valid values run from -1 to Count - 1; with three items, -1 through 2 are
				// accepted and 3 throws.
				int count = m_pCompositeData.Count;
				if (value >= -1 && value < count)
				{
					// Changed with flag 8 and the record invalidation fire on every accepted set,
					// even if the value is unchanged. The parent is not untrained.
					m_SelectedIndex = value;
					OnChanged(8L);
					InvalidateCurrentRecord();
				}
				else
				{
					throw new ArgumentOutOfRangeException("SelectedIndex");
				}
			}
		}
		[CogDocValueAttribute("The default value is false.")]
		[CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfTimeoutEnabled state flag may be affected.")]
		[ComVisible(false)]
		[CogDocSummaryAttribute("Gets or sets whether composite training is allowed to time out. If true, the composite training is limited by the Timeout value.")]
		public bool TimeoutEnabled
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("TimeoutEnabled");
				}
				return m_TimeoutEnabled;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("TimeoutEnabled");
				}
				if (m_TimeoutEnabled != value)
				{
					m_TimeoutEnabled = value;
					this.OnChanged(16L);
				}
			}
		}
		[CogDocValueAttribute("The default value is 500 ms.")]
		[CogDocExceptionAttribute("T:System.ArgumentOutOfRangeException", "If you attempt to set this to a value less than or equal to zero.")]
		[CogDocSummaryAttribute("Gets or sets the maximum amount of time in milliseconds that training can take.")]
		[CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfTimeout state flag may be affected.")]
		[ComVisible(false)]
		public double Timeout
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("Timeout");
				}
				return m_Timeout;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("Timeout");
				}
				// Zero and negative values are rejected with ArgumentException; 0.001 is accepted.
				if (value <= 0.0)
				{
					throw new ArgumentException("value");
				}
				// Changing Timeout, like TimeoutEnabled above, raises Changed but never untrains
				// the parent.
				if (m_Timeout != value)
				{
					m_Timeout = value;
					this.OnChanged(32L);
				}
			}
		}
		[CogDocValueAttribute("The default value is false.")]
		[CogDocRemarksAttribute("If the composite is trained with this property set to true, at run-time the pattern ignore polarity must also be set to true otherwise a run-time error will occur.")]
		[ComVisible(false)]
		[CogDocSummaryAttribute("Gets or sets whether composite training should ignore polarity or not.")]
		[CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfIgnorePolarity state flag may be affected.")]
		public bool IgnorePolarity
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("IgnorePolarity");
				}
				return m_IgnorePolarity;
			}
			set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("IgnorePolarity");
				}
				if (m_IgnorePolarity != value)
				{
					m_IgnorePolarity = value;
					// A change of polarity untrains the parent, like ImageFraction and
					// TuningElasticity.
					CogPMAlignPattern parent = this.m_pParent;
					if (parent != null)
					{
						parent.Untrain();
					}
					this.OnChanged(256L);
				}
			}
		}
		[CogDocValueAttribute("The default is -1.")]
		[CogDocSummaryAttribute("Gets the percentage of the coarse feature that were used in the pattern from the initial train image.The value is set when the user calls train and the item is enabled.")]
		[CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfPercentCoarseFeaturesUsed state flag may be affected.")]
		[ComVisible(false)]
		public double PercentCoarseFeaturesUsed
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("PercentCoarseFeaturesUsed");
				}
				return m_PercentCoarseFeaturesUsed;
			}
			// Private, so only this class (ClearTrainData) writes it; each write raises Changed
			// with flag 64.
			private set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("PercentCOarseFeaturesUsed");
				}
				m_PercentCoarseFeaturesUsed = value;
				this.OnChanged(64L);
			}
		}
		[CogDocRemarksAttribute("This property is not serialized nor copied.")]
		[CogDocValueAttribute("The default is -1.")]
		[CogDocEventAttribute("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfPercentCoarseFeaturesUsed state flag may be affected.")]
		[CogDocSummaryAttribute("Gets the percentage of the fine feature that were used in the pattern from the initial train image.The value is set when the user calls train and at least one composite item is enabled.")]
		[ComVisible(false)]
		public double PercentFineFeaturesUsed
		{
			get
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("PercentFineFeaturesUsed");
				}
				return m_PercentFineFeaturesUsed;
			}
			// Each write raises Changed with flag 128, even when the value is unchanged.
			private set
			{
				if (mIsDisposed)
				{
					throw new ObjectDisposedException("PercentFineFeaturesUsed");
				}
				m_PercentFineFeaturesUsed = value;
				this.OnChanged(128L);
			}
		}
		[ComVisible(false)]
		[CogDocNone()]
		internal void SetParent(CogPMAlignPattern parent)
		{
			// The parent link is neither serialized nor copied; until it is set, edits raise
			// Changed events but never untrain anything.
			m_pParent = parent;
		}
		[CogDocSummaryAttribute("Internal Cognex use only.")]
		[ComVisible(false)]
		public virtual void OnDeserialization(object sender)
		{
			// The serialization constructor attaches no handlers; this call re-attaches them to
			// the restored collection and its items.
			HookEvents();
		}

		[CogDocSummaryAttribute("Clear the collection and leave the pattern trained state as is. In case the application memory is low, this can free up some memory. Remember to  save the tool before clearing the collection.")]
		public void ClearCollection()
		{
			// When the parent is trained, the flag is lowered so the Clearing handler leaves it
			// trained; the flag is restored straight after Clear returns.
			CogPMAlignPattern parent = this.m_pParent;
			if (parent != null && parent.Trained)
			{
				m_UntrainComposite = false;
			}
			m_pCompositeData.Clear();
			m_UntrainComposite = true;
		}

		[CogDocSummaryAttribute("Invalidate the current record. The content of the record is re-created.")]
		private void InvalidateCurrentRecord()
		{
			raise_InvalidatePMAlignCurrentRecord();
		}
		[ComVisible(false)]
		[CogDocSummaryAttribute("Internal Cognex use only.")]
		private void HookEvents()
		{
			// Every call subscribes again. Each call must be paired with UnhookEvents, or a
			// handler runs once per extra subscription.
			if (m_pCompositeData != null)
			{
				m_pCompositeData.InsertedItem += OnInsertedItem;
				m_pCompositeData.RemovingItem += OnRemovingItem;
				m_pCompositeData.Clearing += OnClearing;
				int index = 0;
				if (0 < m_pCompositeData.Count)
				{
					CogPMAlignCompositeDataItem dataItem;
					do
					{
						dataItem = m_pCompositeData[index];
						if (dataItem != null)
						{
							dataItem.Changed += OnChangedItem;
						}
						index = index + 1;
					}
					while (index < m_pCompositeData.Count);
				}
			}
		}
		[CogDocSummaryAttribute("Internal Cognex use only.")]
		[ComVisible(false)]
		private void UnhookEvents()
		{
			// Removes exactly the handlers HookEvents added; items that are not hooked are
			// unaffected.
			if (m_pCompositeData != null)
			{
				m_pCompositeData.InsertedItem -= OnInsertedItem;
				m_pCompositeData.RemovingItem -= OnRemovingItem;
				m_pCompositeData.Clearing -= OnClearing;
				int index = 0;
				if (0 < m_pCompositeData.Count)
				{
					CogPMAlignCompositeDataItem dataItem;
					do
					{
						dataItem = m_pCompositeData[index];
						if (dataItem != null)
						{
							dataItem.Changed -= OnChangedItem;
						}
						index = index + 1;
					}
					while (index < m_pCompositeData.Count);
				}
			}
		}
		[CogDocSummaryAttribute("Internal Cognex use only.")]
		private void OnRemovingItem(object sender, CogCollectionRemoveEventArgs e)
		{
			// The item is unhooked on removal whether or not a parent is set.
			CogPMAlignCompositeDataItem dataItem = e.Value as CogPMAlignCompositeDataItem;
			// Only removing an enabled item untrains the parent; removing a disabled item leaves
			// training intact.
			if (this.m_pParent != null)
			{
				if (dataItem.Enabled)
				{
					m_pParent.Untrain();
				}
			}
			dataItem.Changed -= OnChangedItem;
		}

		[CogDocSummaryAttribute("Internal Cognex use only.")]
		private void OnInsertedItem(object sender, CogCollectionInsertEventArgs e)
		{
			CogPMAlignCompositeDataItem dataItem = e.Value as CogPMAlignCompositeDataItem;
			// Only an enabled item invalidates training when inserted.
			if (this.m_pParent != null)
			{
				if (dataItem.Enabled)
				{
					m_pParent.Untrain();
				}
			}
			// Hooked whether or not a parent is set, so items inserted before SetParent are
			// watched.
			dataItem.Changed += OnChangedItem;
		}

		[CogDocSummaryAttribute("Internal Cognex use only.")]
		private void OnChangedItem(object sender, CogChangedEventArgs e)
		{
			// Flag 4 untrains whether or not the item is enabled; flags 1 or 2 untrain only for an
			// enabled item. With flag 2 on a disabled item, training is kept.
			long stateFlags = e.StateFlags;
			if (this.m_pParent != null)
			{
				bool isEnabled = (sender as CogPMAlignCompositeDataItem).Enabled;
				bool untrain = (stateFlags & 4L) != 0L
					|| (isEnabled && ((stateFlags & 2L) != 0L || (stateFlags & 1L) != 0L));
				if (untrain)
				{
					m_pParent.Untrain();
				}
			}
			// Mask 11 is 1, 2 and 8 combined. Flags 2 on a disabled item still rebuild the record,
			// while flag 4 alone untrains but does not.
			if ((stateFlags & 11L) != 0L)
			{
				InvalidateCurrentRecord();
			}
		}

		[CogDocSummaryAttribute("Internal Cognex use only.")]
		private void OnClearing(object sender, EventArgs e)
		{
			// Runs before the collection empties, so the items can still be counted and unhooked
			// here.
			int enabledCount = 0;
			int index = 0;
			if (0 < m_pCompositeData.Count)
			{
				CogPMAlignCompositeDataItem dataItem;
				do
				{
					dataItem = m_pCompositeData[index];
					if (dataItem != null)
					{
						if (dataItem.Enabled)
						{
							enabledCount = enabledCount + 1;
						}
						dataItem.Changed -= OnChangedItem;
					}
					index = index + 1;
				}
				while (index < m_pCompositeData.Count);
			}
			CogPMAlignPattern parent = this.m_pParent;
			// Untrains only if the parent exists and is trained, at least one item was enabled,
			// and ClearCollection has not lowered the flag. Clearing only disabled items leaves
			// training intact.
			if (parent != null && (parent.Trained && enabledCount > 0) && m_UntrainComposite)
			{
				m_pParent.Untrain();
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
		{
			// With disposing false nothing is released; handlers and the collection are dropped
			// only on an explicit dispose.
			if (disposing)
			{
				ReleaseResources();
			}
		}

		public sealed override void Dispose()
		{
			// Suppressing finalization after the release means the finalizer never runs cleanup a
			// second time.
			Dispose(true);
			System.GC.SuppressFinalize( this);
		}
	}
}
