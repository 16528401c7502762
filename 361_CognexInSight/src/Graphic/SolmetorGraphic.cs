using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.InSight.Graphic.Internal;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Graphic
{
	/// <summary>
	/// Base class for all subclasses representing the graphic elements used in each InSight sensor cell.
	/// </summary>
	/// <remarks>
	/// Provides basic properties for your graphic elements, such as the colors to use. Your graphics collection might
	/// include all types of graphic elements.
	/// </remarks>
	[Serializable,
		Guid("128A02A9-8326-4E1F-9F49-18A185A344EA")
	]
    public abstract class SolmetorGraphic : ICloneable
    {
        /// <summary>
        /// Event delegates are not serialized, so a deserialized graphic starts with no
        /// subscribers.
        /// </summary>
        [NonSerialized]
        PropertyChangedEventHandler mPropertyChanged;
        int mId;
        internal SolmetorCellLocation mCellLocation;
        internal string mLabel;
        internal Color mColor = Color.Empty;
        internal Color mHighlightColor = Color.Empty;
        internal Color mTransparentColor = Color.Empty;
        bool mAlwaysShown = true;
		bool mDefaultEdit;
		int mFlags;
		bool mLocked;
		/// <summary>
		/// Ext is not serialized and is not copied by CopyFrom or Clone.
		/// </summary>
		[NonSerialized]
		object mExt;

        /// <summary>
        /// This list holds weak references to handlers, so it does not keep their targets alive.
        /// Being NonSerialized, it is recreated empty after deserialization.
        /// </summary>
        [NonSerialized]
        List<WeakReference> mPropertyChangedHandlerReferences = new List<WeakReference>();

        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            mPropertyChangedHandlerReferences = new List<WeakReference>();
        }

		internal SolmetorGraphic()
		{
			mCellLocation = SolmetorCellLocation.Invalid;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SolmetorGraphic"/> class using another <see cref="SolmetorGraphic"/> instance.
		/// </summary>
		/// <param name="graphic">The instance of <see cref="SolmetorGraphic"/> from which to copy.</param>
		internal SolmetorGraphic(SolmetorGraphic graphic)
		{
			if (graphic == null)
			{
				throw new ArgumentNullException("graphic");
			}
			// Copies the base fields through CopyFrom. CheckLock passes because a new instance is
			// unlocked, so a copy of a locked graphic starts unlocked.
			CopyFrom(graphic);
		}

		internal SolmetorGraphic(ImageConfig image, SolmetorSheetContext context)
		{
			// The value returned by SetShowLevel is not used; SetShowLevel is called here for its
			// side effects on the flags and visibility fields.
			int flags = SetShowLevel(image.flags);
			mId = image.id;
			int color = image.color;
			mColor = SolmetorColorHelper.InSightToARGB(color);
			// The highlight colour is taken from the short sensor colour code, the same value used
			// to build the ARGB colour.
			mHighlightColor = SolmetorColorHelper.GetHighlightColor((short)color);
			mCellLocation.Row = image.cellRow;
			mCellLocation.Column = image.cellCol;
			mCellLocation.Sheet = context.GetSheetFor(image.cellSheet);
			// Graphics that come from the sensor are locked, so their setters throw.
			mLocked = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SolmetorGraphic"/> class using provided spreadsheet
		/// coordinates and label.
		/// </summary>
		/// <param name="location">The spreadsheet location of the cell associated with this graphic element.</param>
		/// <param name="label">The label associated with this graphic element.</param>
		internal SolmetorGraphic(SolmetorCellLocation location, string label)
		{
			mCellLocation = location;
			mLabel = label;
		}

		internal SolmetorGraphic(SolmetorGraphicHeader header)
		{
			SetShowLevel(header.Flags);

			mId = header.Id;
			mColor = SolmetorColorHelper.InSightToARGB((int)header.Color);
			mHighlightColor = SolmetorColorHelper.GetHighlightColor(header.Color);
			mCellLocation = header.CellLocation;
			// Graphics built from a sensor header are locked, the same as those read from a
			// message.
			mLocked = true;
		}

		internal abstract object InternalClone();

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>A hash code based on the cell location.</returns>
		public override int GetHashCode()
		{
			// The hash uses only the cell location, so graphics in the same cell share a hash
			// code.
			return mCellLocation.GetHashCode();
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			return String.Format("{0}  Cell Location = {1}.  Id = {2}.  Label = {3}.",
				GetType().Name, CellLocation, Id, Label ?? String.Empty);
		}

        /// <summary>
        /// Creates a deep copy of this instance.
        /// </summary>
        /// <returns>The cloned object.</returns>
        public SolmetorGraphic Clone()
		{
			// Goes through InternalClone, so each subclass decides what its copy contains.
			return (SolmetorGraphic)((ICloneable)this).Clone();
		}

		object ICloneable.Clone()
		{
			return InternalClone();
		}

        /// <summary>
        /// Gets the spreadsheet location of the cell associated with this graphic element.
        /// </summary>
        public SolmetorCellLocation CellLocation
		{
			get { return mCellLocation; }
		}

        /// <summary>
		/// The transparent color associated with this graphic element.
		/// </summary>
		/// <value>The transparent color for this graphic element's display.</value>
        [ComVisible(false)]
        public Color TransparentColor
        {
            get { return mTransparentColor; }
            // This setter skips CheckLock, so it works even when the graphic is locked.
            set
            {
                mTransparentColor = value;
                OnPropertyChanged("TransparentColor");
            }
        }

        /// <summary>
		/// The color to use when rendering this graphic element.
		/// </summary>
		/// <value>The color used for this graphic element's display.</value>
        [ComVisible(false)]
        public Color Color
		{
			get { return mColor; }
			set
			{
				CheckLock();
				mColor = value;
                OnPropertyChanged("Color");
			}
		}

		/// <summary>
		/// Gets the color to use when rendering this graphic element in its highlighted state.
		/// </summary>
        [ComVisible(false)]
        public Color HighlightColor
		{
			// If no highlight colour is set, the normal colour is used instead.
			get { return !mHighlightColor.IsEmpty ? mHighlightColor : Color; }
		}

        /// <summary>
        /// Gets the OLE color value to use when rendering this graphic element when highlighted.
        /// </summary>
        public int HighlightColorAsRgb
        {
            // Uses HighlightColor, so an empty highlight colour falls back to the normal colour.
            get { return ColorTranslator.ToOle(HighlightColor); }
        }

        /// <summary>
        /// Gets or sets the text to display next to the graphic element on the sensor UI.
        /// </summary>
        public string Label
		{
			get { return mLabel; }
			set
			{
				CheckLock();
				mLabel = value;
                OnPropertyChanged("Label");
			}
		}

        /// <summary>
        /// Gets if the graphic is always shown (not a flyover graphic).
        /// </summary>
        public bool IsAlwaysShown
		{
			get { return mAlwaysShown; }
		}

        /// <summary>
        /// Gets if the graphic is a default edit graphic.
        /// </summary>
        public bool IsDefaultEdit
		{
			get { return mDefaultEdit; }
		}

        /// <summary>
        /// Gets graphic element flags associated with this graphic.
        /// </summary>
        protected int Flags
		{
			get { return mFlags; }
		}

        /// <summary>
        /// Gets whether the graphic element is a flyover graphic.
        /// </summary>
        [ComVisible(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
        public bool IsFlyover
		{
			// The low three bits hold the show level; bit 0x0008, the default-edit flag, is
			// outside this mask.
			get { return (mFlags & 0x0007) == (int)PatternFlags.Flyover; }
		}

        /// <summary>
        /// Gets if this graphic element's properties cannot be changed.
        /// </summary>
        public bool IsLocked
		{
			get { return mLocked; }
		}

        /// <summary>
        /// Gets the sensor-provided identifier for this graphic element.
        /// </summary>
        [ComVisible(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
        public virtual int Id
		{
			get { return mId; }
		}

        /// <summary>
        /// Gets or sets user-defined data structure to associate with this graphic.
        /// </summary>
        [ComVisible(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
        public object Ext
		{
			get { return mExt; }
			// No lock check, so Ext can be set on a locked graphic.
			set { mExt = value; }
		}

        /// <summary>
        /// Occurs when a property changes. You can subscribe to this event to know when a graphic property changes, e.g.,
        /// to redraw.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { mPropertyChanged += value; }
            remove { mPropertyChanged -= value; }
        }

        /// <summary>
        /// Invoked when a graphic property changes in order to notify any <see cref="PropertyChanged"/> event listeners.
        /// </summary>
        /// <param name="propertyName">Name of the property that changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventArgs args = new PropertyChangedEventArgs(propertyName);
            // Copies the delegate to a local first so an unsubscribe during the call cannot make
            // it null between the check and the call.
            PropertyChangedEventHandler handlers = mPropertyChanged;
            if (handlers != null)
            {
                handlers(this, args);
            }
            // Drops dead references first, so only live handlers remain in the loop below.
            mPropertyChangedHandlerReferences.RemoveAll(weakRef => !weakRef.IsAlive);
            foreach (WeakReference weakRef in mPropertyChangedHandlerReferences)
            {
                // Target can still return null if the handler was collected after the cleanup
                // above, so the result is checked again.
                handlers = weakRef.Target as PropertyChangedEventHandler;
                if (handlers != null)
                {
                    handlers(this, args);
                }
            }
        }

        /// <summary>
        /// Adds a weak reference handler for the property changed event.
        /// </summary>
        /// <param name="handler">The handler to add.</param>
        /// <remarks>
        /// The handler is held through a weak reference, so registering it does not keep
        /// its target alive. Handlers whose targets have been collected are discarded.
        /// </remarks>
        [ComVisible(false)]
        public void AddPropertyChangedHandler(PropertyChangedEventHandler handler)
        {
            // Nothing else holds the delegate, so it can be collected and stop firing unless the
            // caller keeps a reference to it.
            mPropertyChangedHandlerReferences.Add(new WeakReference(handler));
        }

        internal void CheckLock()
		{
			if (mLocked)
			{
				throw new InvalidOperationException(Resources.InSight.SolmetorGraphic_Locked);
			}
		}

		/// <summary>
		/// Checks the lock, null and the type in that order, so a locked target throws even when
		/// the source is valid.
		/// </summary>
		protected TDerived CheckCopy<TDerived>(ISolmetorEditableGraphic source) where TDerived : SolmetorGraphic
		{
			CheckLock();
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			TDerived graphic = source as TDerived;
			if (graphic == null)
			{
				throw new InvalidOperationException();
			}
			return graphic;
		}

		protected void CopyFrom(SolmetorGraphic source)
		{
			CheckLock();
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			// mFlags and mLocked are not copied, so the target keeps its own flags and lock state.
			mId = source.mId;
			mCellLocation = source.mCellLocation;
			mColor = source.mColor;
			mHighlightColor = source.mHighlightColor;
			mAlwaysShown = source.mAlwaysShown;
			mDefaultEdit = source.mDefaultEdit;
			mLabel = source.mLabel;
			mTransparentColor = source.mTransparentColor;
		}

		protected void CopyFrom(ISolmetorEditableGraphic source)
		{
			SolmetorGraphic graphic = source as SolmetorGraphic;
			if (graphic == null)
			{
				throw new InvalidOperationException();
			}
			CopyFrom(graphic);
		}

		internal virtual float[] InternalData
		{
			get { return null; }
		}

		internal virtual void ReadBinary(IspReader br)
		{
			// The field order must match the message: flags, id, colour, packed cell location.
			int flags = SetShowLevel(br.ReadInt16());

			mId = br.ReadInt16();
			short color = br.ReadInt16();
			mColor = SolmetorColorHelper.InSightToARGB((int)color);
			mHighlightColor = SolmetorColorHelper.GetHighlightColor(color);

			mCellLocation = SolmetorCellLocation.FromPackedInt32(br);
			// Locking comes last, after every base field is set. Subclass fields are assigned
			// directly afterwards, so they are not blocked.
			mLocked = true;
		}

		internal virtual void WriteBinary(IspWriter bw)
		{
		}

		int SetShowLevel(int flags)
		{
			mFlags = flags;
			// Bit 0x0008 marks the graphic as a default edit graphic.
			mDefaultEdit = (flags & 0x0008) == 0x0008;
			switch (flags & 0x0007)
			{
				case (int)PatternFlags.Flyover:
					mAlwaysShown = false;
					break;

				case (int)PatternFlags.Custom:
					mAlwaysShown = true;
					break;

				case (int)PatternFlags.ShowAllGraphics:
					mAlwaysShown = true;
					break;

				// Every level except Flyover is always shown.
				default:
					mAlwaysShown = true;
					break;
			}
			// Returns the flags without the default-edit bit, although mFlags keeps it.
			return flags & ~0x0008;
		}
	}
}
