using System;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Inspection
{
	/// <summary>
	/// Vision Verifier image annotation.
	/// </summary>
	[Serializable()]
	public class CogVerificationImageAnnotation : CogSerializableChangedEventBase
	{
		/// <summary>
		/// Plain fields; only the property setters raise Changed, so the constructor fires no
		/// events.
		/// </summary>
		private string mAnnotationName;
		private string mCategory;
		private string mDescription;
		private ICogGraphicInteractive mGraphic;

		// State flags
		const long Sf0 = 1L;
		// State flag (SfXxxxx) for AnnotationName
		public const long SfAnnotationName = Sf0 << 0;
		// State flag (SfXxxxx) for Category
		public const long SfCategory = Sf0 << 1;
		// State flag (SfXxxxx) for Description
		public const long SfDescription = Sf0 << 2;
		// State flag (SfXxxxx) for Graphic
		public const long SfGraphic = Sf0 << 3;
		// State flag that serves as the base for subclasses.
		protected const long SfNextSf = Sf0 << 4;

		/// <summary>
		/// Constructor.
		/// </summary>
		public CogVerificationImageAnnotation
            (string annotationName, 
            string category,
            string description,
            ICogGraphicInteractive graphic
            )
		{
			mAnnotationName = annotationName;
			mCategory = category;
			mDescription = description;
			mGraphic = graphic;
		}

		public string AnnotationName
		{
			get
			{
				return mAnnotationName;
			}
			set
			{
				// Reference or value inequality gate: assigning the same value raises no Changed
				// event.
				if (mAnnotationName != value)
				{
					mAnnotationName = value;
					OnChanged(SfAnnotationName);
				}
			}
		}

		public string Category
		{
			get
			{
				return mCategory;
			}
			set
			{
				if (mCategory != value)
				{
					mCategory = value;
					OnChanged(SfCategory);
				}
			}
		}

		public string Description
		{
			get
			{
				return mDescription;
			}
			set
			{
				if (mDescription != value)
				{
					mDescription = value;
					OnChanged(SfDescription);
				}
			}
		}

		public ICogGraphicInteractive Graphic
		{
			get
			{
				return mGraphic;
			}
			set
			{
				// Compared by reference, so an equal but distinct graphic object still raises
				// Changed.
				if (mGraphic != value)
				{
					mGraphic = value;
					OnChanged(SfGraphic);
				}
			}
		}
	}
}
