using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.ImageProcessing
{
	/// <summary>
	/// This class holds the output of the CogMaskCreator.
	/// </summary>
	[Serializable]
	[CogDocSummary("This class holds the output of the CogMaskCreator.")]
public class CogMaskCreatorResult : Cognex.VisionPro.Implementation.CogSerializableObjectBase
	{
		/// <summary>
		/// May be null when this result was built by the private constructor or copied from a
		/// result with no mask.
		/// </summary>
		CogImage8Grey mMask;
		#region Constructors

		/// <summary>
		/// Constructs a new instance of the CogMaskCreatorResult class as a deep
		/// copy of the given instance.
		/// </summary>
		/// <param name="Other">The CogMaskCreatorResult instance
		/// to copy. May not be null.</param>
		/// <exception cref="ArgumentNullException">If the supplied argument is null.</exception>
		[CogDocSummary("Constructs a new instance of the CogMaskCreatorResult class as a deep copy of the given instance.")]
		[CogDocParam("Other", "The CogMaskCreatorResult instance to copy. May not be null.")]
		[CogDocException("T:System.ArgumentNullException", "If the supplied argument is null.")]
		public CogMaskCreatorResult(CogMaskCreatorResult Other)
		{
			mMask = null;
			if (Other == null)
				throw new ArgumentNullException("Other");
			// A source with no mask gives a copy with no mask. Otherwise a new CogImage8Grey is
			// built from it rather than sharing the reference.
			if (Other.mMask != null)
				this.mMask = new CogImage8Grey(Other.mMask);
		}

		/// <summary>
		/// Serialization constructor for the CogMaskCreatorResult class.
		/// </summary>
		/// <param name="Info">The standard SerializationInfo argument.</param>
		/// <param name="Ctxt">The standard StreamingContext argument.</param>
		[CogDocSummary("Serialization constructor for the CogMaskCreatorResult class.")]
		[CogDocParam("Ctxt", "The standard StreamingContext argument.")]
		[CogDocParam("Info", "The standard SerializationInfo argument.")]
		protected CogMaskCreatorResult(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
		{
		}

		/// <summary>
		/// Keeps the given image by reference without copying it, so later changes to that image
		/// show through Mask.
		/// </summary>
		internal CogMaskCreatorResult(CogImage8Grey aMask)
		{
			mMask = aMask;
		}

		/// <summary>
		/// Leaves the result with no mask.
		/// </summary>
		private CogMaskCreatorResult()
		{
			mMask = null;
		}

		#endregion Constructors
		
		#region Public Properties

		/// <summary>
		/// Get the generated mask image from this CogMaskCreatorResult.
		/// </summary>
		[CogDocSummary("Get the generated mask image from this CogMaskCreatorResult.")]
		public CogImage8Grey Mask
		{
			// Returns the stored reference, which can be null.
			get { return mMask; }
		}
		#endregion Public Properties
	}
}
