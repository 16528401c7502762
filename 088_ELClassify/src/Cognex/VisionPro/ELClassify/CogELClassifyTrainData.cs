/*
 * Holds one training sample, made up of an image, a region inside it, the class it belongs to and
 * optional results, and reports edits to it. Assigning TrainImage, TrainRegion or Class first
 * raises a matching Replacing event carrying the old and new values. It then stores the value and
 * calls OnChanged with that property's state flag. Results skips the Replacing step. The public Sf
 * constants are those flags, one bit each, so a listener can tell which property changed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Cognex.VisionPro.ELCore;
using Cognex.VisionPro.ELClassify.Implementation.Resources;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ELClassify
{
	[Serializable]
	public class CogELClassifyTrainData : CogSerializableChangedEventBase
	{
		protected CogELClassifyTrainData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Deep-copies each non-null member and leaves null ones null; fields are set directly, so
		/// no Replacing or Changed notifications fire, and subscribed handlers are not carried
		/// over.
		/// </summary>
		public CogELClassifyTrainData(CogELClassifyTrainData other)
		{
			this.mTrainImage = null;
			this.mTrainRegion = null;
			this.mClass = null;
			this.mResults = null;
			bool flag = other == null;
			if (flag)
			{
				throw new ArgumentNullException("other");
			}
			bool flag2 = other.mTrainImage != null;
			if (flag2)
			{
				// The image and the region must be cloneable; one that is not throws
				// CogInternalErrorException instead of being shared.
				ICloneable cloneable = other.mTrainImage as ICloneable;
				bool flag3 = cloneable == null;
				if (flag3)
				{
					throw new CogInternalErrorException();
				}
				this.mTrainImage = (cloneable.Clone() as ICogImage);
			}
			bool flag4 = other.mTrainRegion != null;
			if (flag4)
			{
				ICloneable cloneable2 = other.mTrainRegion as ICloneable;
				bool flag5 = cloneable2 == null;
				if (flag5)
				{
					throw new CogInternalErrorException();
				}
				this.mTrainRegion = (cloneable2.Clone() as ICogRegion);
			}
			bool flag6 = other.mClass != null;
			if (flag6)
			{
				this.mClass = new CogELClass(other.mClass);
			}
			bool flag7 = other.mResults != null;
			if (flag7)
			{
				this.mResults = new CogELClassifyClassResults(other.mResults);
			}
		}

		/// <summary>
		/// Goes through the property setters, so the region type check applies and a region that is
		/// not exactly CogRectangleAffine throws here.
		/// </summary>
		public CogELClassifyTrainData(ICogImage trainImage, ICogRegion trainRegion, CogELClass elClass)
		{
			this.mResults = null;
			this.TrainImage = trainImage;
			this.TrainRegion = trainRegion;
			this.Class = elClass;
		}

		public CogELClassifyTrainData()
		{
			this.mTrainImage = null;
			this.mTrainRegion = null;
			this.mClass = null;
			this.mResults = null;
		}

		public event CogELClassifyReplacingTrainImageEventHandler ReplacingTrainImage
		{
			// Synchronized locks this instance, so concurrent adds and removes on the same
			// object's event accessors run one at a time.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.mReplacingTrainImageHandler = (CogELClassifyReplacingTrainImageEventHandler)Delegate.Combine(this.mReplacingTrainImageHandler, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.mReplacingTrainImageHandler = (CogELClassifyReplacingTrainImageEventHandler)Delegate.Remove(this.mReplacingTrainImageHandler, value);
				GC.KeepAlive(this);
			}
		}

		protected void raise_ReplacingTrainImage(object sender2, CogELClassifyReplacingTrainImageEventArgs e2)
		{
			// The delegate is read into a local once, so a handler removed on another thread
			// between the null check and the call cannot cause a null invocation.
			CogELClassifyReplacingTrainImageEventHandler cogELClassifyReplacingTrainImageEventHandler = this.mReplacingTrainImageHandler;
			bool flag = cogELClassifyReplacingTrainImageEventHandler != null;
			if (flag)
			{
				cogELClassifyReplacingTrainImageEventHandler(sender2, e2);
			}
		}

		public event CogELClassifyReplacingTrainRegionEventHandler ReplacingTrainRegion
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.mReplacingTrainRegionHandler = (CogELClassifyReplacingTrainRegionEventHandler)Delegate.Combine(this.mReplacingTrainRegionHandler, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.mReplacingTrainRegionHandler = (CogELClassifyReplacingTrainRegionEventHandler)Delegate.Remove(this.mReplacingTrainRegionHandler, value);
				GC.KeepAlive(this);
			}
		}

		protected void raise_ReplacingTrainRegion(object sender2, CogELClassifyReplacingTrainRegionEventArgs e2)
		{
			CogELClassifyReplacingTrainRegionEventHandler cogELClassifyReplacingTrainRegionEventHandler = this.mReplacingTrainRegionHandler;
			bool flag = cogELClassifyReplacingTrainRegionEventHandler != null;
			if (flag)
			{
				cogELClassifyReplacingTrainRegionEventHandler(sender2, e2);
			}
		}

		public event CogELClassifyReplacingClassEventHandler ReplacingClass
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.mReplacingClassHandler = (CogELClassifyReplacingClassEventHandler)Delegate.Combine(this.mReplacingClassHandler, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.mReplacingClassHandler = (CogELClassifyReplacingClassEventHandler)Delegate.Remove(this.mReplacingClassHandler, value);
				GC.KeepAlive(this);
			}
		}

		protected void raise_ReplacingClass(object sender2, CogELClassifyReplacingClassEventArgs e2)
		{
			CogELClassifyReplacingClassEventHandler cogELClassifyReplacingClassEventHandler = this.mReplacingClassHandler;
			bool flag = cogELClassifyReplacingClassEventHandler != null;
			if (flag)
			{
				cogELClassifyReplacingClassEventHandler(sender2, e2);
			}
		}

		/// <summary>
		/// Virtual so derived types can react to the swap; an exception thrown here or by a handler
		/// leaves the old image in place, since the setter stores the value only afterwards.
		/// </summary>
		protected virtual void OnReplacingTrainImage(ICogImage oldImage, ICogImage newImage)
		{
			CogELClassifyReplacingTrainImageEventArgs cogELClassifyReplacingTrainImageEventArgs = new CogELClassifyReplacingTrainImageEventArgs(oldImage, newImage);
			this.raise_ReplacingTrainImage(this, cogELClassifyReplacingTrainImageEventArgs);
		}

		protected virtual void OnReplacingTrainRegion(ICogRegion oldRegion, ICogRegion newRegion)
		{
			CogELClassifyReplacingTrainRegionEventArgs cogELClassifyReplacingTrainRegionEventArgs = new CogELClassifyReplacingTrainRegionEventArgs(oldRegion, newRegion);
			this.raise_ReplacingTrainRegion(this, cogELClassifyReplacingTrainRegionEventArgs);
		}

		protected virtual void OnReplacingClass(CogELClass oldClass, CogELClass newClass)
		{
			CogELClassifyReplacingClassEventArgs cogELClassifyReplacingClassEventArgs = new CogELClassifyReplacingClassEventArgs(oldClass, newClass);
			this.raise_ReplacingClass(this, cogELClassifyReplacingClassEventArgs);
		}

		public ICogImage TrainImage
		{
			get
			{
				return this.mTrainImage;
			}
			set
			{
				// Reassigning the same reference, including null to null, does nothing: no event
				// and no OnChanged.
				bool flag = object.ReferenceEquals(this.mTrainImage, value);
				if (flag)
				{
					GC.KeepAlive(this);
				}
				else
				{
					this.OnReplacingTrainImage(this.mTrainImage, value);
					this.mTrainImage = value;
					base.OnChanged(1L);
				}
			}
		}

		public ICogRegion TrainRegion
		{
			get
			{
				return this.mTrainRegion;
			}
			set
			{
				bool flag = object.ReferenceEquals(this.mTrainRegion, value);
				if (flag)
				{
					GC.KeepAlive(this);
				}
				else
				{
					// Requires the exact type CogRectangleAffine, so derived types are rejected
					// too, while null is allowed. The check runs before the event, so a rejected
					// region raises nothing and leaves the field unchanged.
					bool flag2 = value != null && value.GetType() != typeof(CogRectangleAffine);
					if (flag2)
					{
						throw new ArgumentException(CogELClassifyResourceManager.GetString(CogELClassifyResourceKeys.RkTrainRegionMustBeRectangleAffine));
					}
					this.OnReplacingTrainRegion(this.mTrainRegion, value);
					this.mTrainRegion = value;
					base.OnChanged(2L);
				}
			}
		}

		public CogELClass Class
		{
			get
			{
				return this.mClass;
			}
			set
			{
				bool flag = object.ReferenceEquals(this.mClass, value);
				if (flag)
				{
					GC.KeepAlive(this);
				}
				else
				{
					this.OnReplacingClass(this.mClass, value);
					this.mClass = value;
					base.OnChanged(4L);
				}
			}
		}

		/// <summary>
		/// Unlike the other settable properties, replacing Results raises no Replacing event, only
		/// OnChanged with SfResults.
		/// </summary>
		public CogELClassifyClassResults Results
		{
			get
			{
				return this.mResults;
			}
			set
			{
				bool flag = object.ReferenceEquals(this.mResults, value);
				if (flag)
				{
					GC.KeepAlive(this);
				}
				else
				{
					this.mResults = value;
					base.OnChanged(8L);
				}
			}
		}

		private const long Sf0 = 1L;

		/// <summary>
		/// Each flag occupies its own bit: 1, 2, 4 and 8.
		/// </summary>
		public const long SfTrainImage = 1L;

		public const long SfTrainRegion = 2L;

		public const long SfClass = 4L;

		public const long SfResults = 8L;

		/// <summary>
		/// The first unused bit; derived classes can start their own flags here without clashing
		/// with the four above.
		/// </summary>
		protected const long SfNextSf = 16L;

		private CogELClassifyReplacingTrainImageEventHandler mReplacingTrainImageHandler;

		private CogELClassifyReplacingTrainRegionEventHandler mReplacingTrainRegionHandler;

		private CogELClassifyReplacingClassEventHandler mReplacingClassHandler;

		private ICogImage mTrainImage;

		private ICogRegion mTrainRegion;

		private CogELClass mClass;

		private CogELClassifyClassResults mResults;
	}
}
