using System;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.Drawing.Drawing2D;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Internal.Caching;
using Cognex.VisionPro.ImageFile;
namespace Cognex.VisionPro.PMAlign
{
	#region CogPMAlignCompositeDataItem
	/// <summary>The PMAlign composite data item class.</summary>
	[CogDocSummary("The PMAlign composite data item class.")]
	[CogDocRemarks("The class holds the composite data for an item.")]
	[Serializable()]
	public class CogPMAlignCompositeDataItem: CogSerializableChangedEventBase, IDisposable
	{
		#region Private Data Members
		// CogSerializationHeader state (that can be hand edited)
		// Place all the state flags that a user can hand edit into the mini header.
		// Not storing any of that data in the hand editable file for now.
		// These constants are kept here so a later version can easily add any state flag stored in such a serialized file.
		const long Sf0 = 0x0000000000000001;                                        // Allows empty Microsoft Formatters to be used when this base class is extended.

		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Image may have changed.")]
		public const long SfImage                 = 0x0000000000000001;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Pose may have changed.")]
		public const long SfPose                  = 0x0000000000000002;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
		public const long SfEnabled               = 0x0000000000000004;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by AlignmentFeatures may have changed.")]
		public const long SfAlignmentFeatures	  = 0x0000000000000008;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by PercentCoarseFeaturesUsed may have changed.")]
		public const long SfPercentCoarseFeaturesUsed = 0x0000000000000010;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by PercentFineFeaturesUsed may have changed.")]
		public const long SfPercentFineFeaturesUsed = 0x0000000000000020;
		[CogDocSummary("NextSf state flag.")]
		protected const long SfNextSf             = 0x0000000000000040;                 // Used as the base shift value for the derived class.

		/// <summary>
		/// When set, almost every accessor throws ObjectDisposedException.
		/// </summary>
		[NonSerialized] private bool mIsDisposed;
		/// <summary>
		/// A value of -1 means no training graphics have been assigned.
		/// </summary>
		[NonSerialized] private int m_TrainGraphicsIndex;
		/// <summary>
		/// A value of -1 means no training result yet. This field is not serialized and not copied.
		/// </summary>
		[NonSerialized] private double m_PercentCoarseFeaturesUsed;
		/// <summary>
		/// A value of -1 means no training result yet. This field is not serialized and not copied.
		/// </summary>
		[NonSerialized] private double m_PercentFineFeaturesUsed;
        // So far, none of those members require the use of [Child] along with manual
		// handling in ChildrenChanged. The serialization mechanism takes care of releasing
		// the serialized graph, while Dispose takes care of releasing the user graph.

		// Serializable data members.
		private ICogImage m_pImage;
		/// <summary>
		/// Pose maps pattern space into the selected space of Image. It may be null.
		/// </summary>
		private CogTransform2DLinear m_pPose;
		/// <summary>
		/// This holds the result of training. It may be null.
		/// </summary>
		private CogCompositeShape m_pAlignmentFeatures;
		/// <summary>
		/// This defaults to false, so a new item takes no part in training until it is enabled.
		/// </summary>
		private bool m_Enabled;
		#endregion
		#region Serialization
		/// <summary>Serialization constructor for CogPMAlignCompositeDataItem object. The PercentCoarseFeaturesUsed, 
        /// PercentFineFeaturesUsed and GraphicsIndex are not serialized because they are generated at train time.
        /// </summary>
		/// <param name="info">The standard SerializationInfo argument.</param>
		/// <param name="ctxt">The standard StreamingContext argument.</param>
		[CogDocSummary("Serialization constructor for CogPMAlignCompositeDataItem object. The PercentCoarseFeaturesUsed, PercentFineFeaturesUsed and GraphicsIndex are not serialized because they are generated at train time.")]
		[CogDocParam("Info", "The standard SerializationInfo argument.")]
		[CogDocParam("Ctxt", "The standard StreamingContext argument.")]
		protected CogPMAlignCompositeDataItem(
			SerializationInfo info, 
            StreamingContext ctxt
            ):
			base(info, ctxt)
		{
			mIsDisposed = false;
			// Initialize the state flags.
			// These specify what is serialized
			m_TrainGraphicsIndex = -1;
			// The train-time values are not serialized, so a deserialized item starts from the
			// same -1 "not trained" state as a new one.
			m_PercentCoarseFeaturesUsed = -1;
			m_PercentFineFeaturesUsed = -1;
		}
		#endregion
		#region Constructors
		/// <summary>Construct a deep copy of the supplied CogPMAlignCompositeDataItem object except for the PercentCoarseFeaturesUsed, 
        ///PercentFineFeaturesUsed and GraphicsIndex because these values are generated at train time.</summary>
		/// <param name="other">The CogPMAlignCompositeDataItem object to be copied. May not be null.</param>
		/// <exception cref="System.ArgumentNullException">If the supplied argument is null.</exception>
		[CogDocSummary("Construct a deep copy of the supplied CogPMAlignCompositeDataItem object except for the PercentCoarseFeaturesUsed, PercentFineFeaturesUsed and GraphicsIndex because these values are generated at train time.")]
		[CogDocParam("other", "The CogPMAlignCompositeDataItem object to be copied. May not be null.")]
		[CogDocException("T:System.ArgumentNullException", "If the supplied argument is null.")]
		public CogPMAlignCompositeDataItem(CogPMAlignCompositeDataItem other)
		{
			// Validation comes first, so no state is touched when the argument is null.
			if (other == null) throw new System.ArgumentNullException("other");

			// Initialize serialization state flags. Don't set the property, because we don't want to fire a changed event at this time
			mIsDisposed = false;
			// The field is written directly so the constructor raises no Changed event.
			m_Enabled = other.m_Enabled;

			// Do a deep copy of the Image
            ICogImage pImage = other.m_pImage;
			// The source image's pixels are copied, so later edits to either image do not affect
			// the other. A null image stays null.
			if (pImage != null)
				m_pImage = (ICogImage)pImage.CopyBase(CogImageCopyModeConstants.CopyPixels);

			// Do a deep copy of the Alignment transform.
            CogTransform2DLinear pPose = other.m_pPose;
			// The copy gets its own transform instance, so changing one item's pose does not
			// change the other.
			if (pPose != null)
				m_pPose = new CogTransform2DLinear(pPose);
            CogCompositeShape pShape = other.m_pAlignmentFeatures;
			// The feature shape is copied as well, so the two items share no mutable graph
			// objects.
			if (pShape != null)
				m_pAlignmentFeatures = new CogCompositeShape(pShape);
			// Train-time results belong to the source item's last training and are not carried
			// over. The copy starts at -1, as if never trained.
			m_TrainGraphicsIndex = -1;
			m_PercentCoarseFeaturesUsed = -1;
			m_PercentFineFeaturesUsed = -1;
		}
		/// <summary>Construct a default CogPMAlignCompositeDataItem object.</summary>
		[CogDocSummary("Construct a default CogPMAlignCompositeDataItem object.")]
		public CogPMAlignCompositeDataItem()
		{
			// Clear serialization state flags. Don't set the property, because we don't want to fire a changed event at this time
			mIsDisposed = false;

			// NOTE! WE should not be allocating any member objects because we want them to
			// be filled in by the user. If we do allocate member object, we should name
			// those in the SampleOperator Help text.
			// Initialize non-serialized data.
			m_TrainGraphicsIndex = -1;
			m_PercentCoarseFeaturesUsed = -1;
			m_PercentFineFeaturesUsed = -1;

			// Initialize serialized data.
			m_pImage = null;
			// Image, pose and features start empty, so CanEnable is false until the image and pose
			// are both supplied.
			m_pPose = null;
			m_pAlignmentFeatures = null;
			m_Enabled = false;
		}
		private void DisposeInternal()
		{
			// Running this a second time does nothing and stays harmless, because references are
			// only cleared once.
			if (!mIsDisposed)
			{
				// Release the owned graph data.
				m_pImage = null;
				m_pPose = null;
                m_pAlignmentFeatures = null;
			}
			// From here on, every guarded accessor throws ObjectDisposedException.
			// TrainGraphicsIndex and CanEnable do not check this flag.
			mIsDisposed = true;
		}
		#endregion
		#region Properties
        /// <summary>Gets or sets the training image.</summary>
        /// <value>
        /// 
        /// The default value is null.</value>
        /// <exception cref="Cognex.VisionPro.Exceptions.CogPMAlignImageTypeNotSupported">If the supplied value type is not CogImage8Grey.</exception>
        /// <exception cref="System.ArgumentNullException">If the supplied value is null.</exception>
        /// <event cref="E:Cognex.VisionPro.ICogChangedEvent.Changed">Fires when this property changes. The SfImage state flag may be affected.</event>
        [CogDocSummary("Gets or sets the training image.")]
        [CogDocValue("The default value is null.")]
        [CogDocException("T:System.ArgumentNullException", "If the supplied value is null.")]
		[CogDocException("T:CogPMAlignImageTypeNotSupported", "If the supplied value type is not CogImage8Grey.")]
		[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfImage state flag may be affected.")]
		public ICogImage Image
		{
			get
			{
				if (mIsDisposed) throw new System.ObjectDisposedException("Image");
				return m_pImage;
			}
			set
			{
				if (mIsDisposed) throw new System.ObjectDisposedException("Image");
                if (null == value) throw new System.ArgumentNullException("value");

                // The check compares the exact runtime type, so a class derived from CogImage8Grey
                // is rejected as well.
                if (value.GetType() != typeof(Cognex.VisionPro.ImageProcessing.CogImage8Grey))
                    throw new CogPMAlignImageTypeNotSupported();

				// Only a different instance counts as a change. Assigning the same object again
				// raises no event, even if its pixels were edited in place.
				if (!ReferenceEquals(value, m_pImage))
				{
					m_pImage = value;
					OnChanged(SfImage);
				}
			}
		}
        /// <summary>Gets or sets the pattern pose in the training image Pose.</summary>
        /// <value>The default value is null.</value>
        /// <remarks>Transform from pattern space to the selected space of the train image.
        /// The train image is the image held by the Image property in this data item.
        /// </remarks>
        /// <event cref="E:Cognex.VisionPro.ICogChangedEvent.Changed">Fires when this property changes. The SfPose state flag may be affected.</event>
        [CogDocSummary("Gets or sets the pattern pose in the training image Pose.")]
        [CogDocValue("The default value is null.")]
        [CogDocRemarks("Transform from pattern space to the selected space of the train image. The train image is the image held by the Image property in this data item.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfPose state flag may be affected.")]
        public CogTransform2DLinear Pose
        {
            get
            {
                if (mIsDisposed) throw new System.ObjectDisposedException("Pose");
                return m_pPose;
            }
            set
            {
                if (mIsDisposed) throw new System.ObjectDisposedException("Pose");
                // Null is accepted here and clears the pose, which makes CanEnable return false
                // until a new pose is set.
                if (!ReferenceEquals(value, m_pPose))
                {
                    m_pPose = value;
                    OnChanged(SfPose);
                }
            }
        }

		/// <summary>Gets or sets the Enabled property.
		/// This property indicates whether to use the pattern in composite training or not.
		/// </summary>
		/// <value>The default is false.</value>
		/// <event cref="E:Cognex.VisionPro.ICogChangedEvent.Changed">Fires when this property changes. The SfEnabled state flag may be affected.</event>
		[CogDocSummary("Gets or sets the Enabled property. This property indicates whether to use the pattern in composite training or not.")]
		[CogDocValue("The default is false.")]
		[CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfEnabled state flag may be affected.")]
		public bool Enabled
		{
			// The return value is marshalled as a one-byte boolean to match unmanaged callers.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed) throw new System.ObjectDisposedException("Enabled");
				return m_Enabled;
			}
			// The value is marshalled as a one-byte boolean, the same as the getter.
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mIsDisposed) throw new System.ObjectDisposedException("Enabled");
				// An event is raised only when the value actually flips.
				if (m_Enabled != value)
				{
					m_Enabled = value;
					OnChanged(SfEnabled);
				}
			}
		}

        /// <summary>
        /// Sets the training image, the pose and the enabled properties in one shot.
        /// </summary>
        /// <param name="image">The new training image.</param>
        /// <param name="pose">The new pattern pose in the training image.</param>
        /// <param name="enabled"> set to <see langword="true"/> to include this composite item in the training, <see langword="false"/> not to include it.</param>
        /// <exception cref="Cognex.VisionPro.Exceptions.CogPMAlignImageTypeNotSupported">If the supplied value type is not CogImage8Grey.</exception>
        /// <exception cref="System.ArgumentNullException">If the supplied image is null.</exception>
        /// <event cref="E:Cognex.VisionPro.ICogChangedEvent.Changed">Fires when this property changes. The SfPose state flag may be affected.</event>
        /// <event cref="E:Cognex.VisionPro.ICogChangedEvent.Changed">Fires when this property changes. The SfEnabled state flag may be affected.</event>
        /// <event cref="E:Cognex.VisionPro.ICogChangedEvent.Changed">Fires when this property changes. The SfImage state flag may be affected.</event>
        [CogDocSummary("Sets the training image, the pose and the enabled properties in one shot.")]
        [CogDocException("T:CogPMAlignImageTypeNotSupported", "If the supplied value type is not CogImage8Grey.")]
        [CogDocException("T:System.ArgumentNullException", "If the supplied image is null.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfPose state flag may be affected.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfEnabled state flag may be affected.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfImage state flag may be affected.")]
        public void SetImagePoseEnabled(ICogImage image, CogTransform2DLinear pose, [MarshalAs(UnmanagedType.U1)] bool enabled)
        {
            if (mIsDisposed) throw new System.ObjectDisposedException("SetImagePoseEnabled");
            if (image == null) throw new System.ArgumentNullException("image");

            if (image.GetType() != typeof(Cognex.VisionPro.ImageProcessing.CogImage8Grey))
                throw new CogPMAlignImageTypeNotSupported();

            // Unlike the Pose property, this method refuses a null pose. After a successful call,
            // CanEnable always returns true.
            if (pose == null) throw new System.ArgumentNullException("pose");
            
            // set the members
            long sf = 0;
            // Members are assigned only after all three arguments pass validation, so a rejected
            // call leaves the item exactly as it was.
            if (!ReferenceEquals(pose, m_pPose))
            {
                m_pPose = pose;
                sf = SfPose;
            }
            if (!ReferenceEquals(image, m_pImage))
            {
                m_pImage = image;
                sf |= SfImage;
            }
            if (m_Enabled != enabled)
            {
                m_Enabled = enabled;
                sf |= SfEnabled;
            }

            // fire the change event once
            OnChanged(sf);
        }

        /// <summary>Internal Cognex use only</summary> 
        [CogDocSummary("Internal Cognex use only")]
        public CogCompositeShape AlignmentFeatures
        {
            get
            {
                if (mIsDisposed) throw new System.ObjectDisposedException("AlignmentFeatures");
                return m_pAlignmentFeatures;
            }
            set
            {
                if (mIsDisposed) throw new System.ObjectDisposedException("AlignmentFeatures");
                // Only a different instance counts as a change. Null is accepted and clears the
                // features.
                if (!ReferenceEquals(value, m_pAlignmentFeatures))
                {
                    m_pAlignmentFeatures = value;
                    OnChanged(SfAlignmentFeatures);
                }
            }
        }

        /// <summary>Gets the percentage of the coarse features that were used in the pattern.The value is set when the user calls train and the item is enabled.
        /// </summary>
        /// <value>The default is -1.</value>
        /// <remarks>This property is not serialized nor copied.</remarks>
        /// <event cref="E:Cognex.VisionPro.ICogChangedEvent.Changed">Fires when this property changes. The SfPercentCoarseFeaturesUsed state flag may be affected.</event>
        [CogDocSummary("Gets the percentage of the coarse features that were used in the pattern.The value is set when the user calls train and the item is enabled.")]
        [CogDocValue("The default is -1.")]
        [CogDocRemarks("This property is not serialized nor copied.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfPercentCoarseFeaturesUsed state flag may be affected.")]
        public double PercentCoarseFeaturesUsed
        {
            get
            {
                if (mIsDisposed) throw new System.ObjectDisposedException("PercentCoarseFeaturesUsed");
                return m_PercentCoarseFeaturesUsed;
            }
            set
            {
                if (mIsDisposed) throw new System.ObjectDisposedException("PercentCOarseFeaturesUsed");
                // This setter raises Changed on every assignment, even when the value is
                // unchanged.
                m_PercentCoarseFeaturesUsed = value;
                OnChanged(SfPercentCoarseFeaturesUsed);
            }
        }

        /// <summary>Gets the percentage of the fine feature that were used in the pattern.The value is set when the user calls train and the item is enabled.
        /// </summary>
        /// <value>The default is -1.</value>
        /// <remarks>This property is not serialized nor copied.</remarks>
        /// <event cref="E:Cognex.VisionPro.ICogChangedEvent.Changed">Fires when this property changes. The SfPercentCoarseFeaturesUsed state flag may be affected.</event>
        [CogDocSummary("Gets the percentage of the fine feature that were used in the pattern.The value is set when the user calls train and the item is enabled.")]
        [CogDocValue("The default is -1.")]
        [CogDocRemarks("This property is not serialized nor copied.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The SfPercentCoarseFeaturesUsed state flag may be affected.")]
        public double PercentFineFeaturesUsed
        {
            get
            {
                if (mIsDisposed) throw new System.ObjectDisposedException("PercentFineFeaturesUsed");
                return m_PercentFineFeaturesUsed;
            }
            set
            {
                if (mIsDisposed) throw new System.ObjectDisposedException("PercentFineFeaturesUsed");
                // This setter raises Changed on every assignment, even when the value is
                // unchanged.
                m_PercentFineFeaturesUsed = value;
                OnChanged(SfPercentFineFeaturesUsed);
            }
        }
		#endregion
        #region methods
        /// <summary> Indicates that the image and the pose are not null and the item can be enabled. </summary>
        [CogDocSummary("Indicates that the image and the pose are not null and the item can be enabled.")]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool CanEnable()
        {
            // This only checks the image and pose. It does not look at Enabled or at the training
            // results.
            return (null != m_pImage && null != m_pPose);
        }

        /// <summary>Internal Cognex only. </summary>
        [CogDocSummary("Internal Cognex only.")]
        public int TrainGraphicsIndex
        {
            // This index is unguarded, not serialized, and reset to -1 by every constructor.
            get { return m_TrainGraphicsIndex; }
            set { m_TrainGraphicsIndex = value; }
        }
                   		
		#endregion
		#region IDisposable implementation
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Only the explicit path releases the data; a false argument does nothing here.
			if (disposing)
				DisposeInternal();
		}
		public sealed override void Dispose()
		{
			Dispose(true);
			// Disposal is done at this point, so a finalizer has nothing left to release.
			GC.SuppressFinalize(this);
		}
		#endregion
	}
	#endregion
}
