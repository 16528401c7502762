using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.ImageProcessing
{
	/// <summary>
	/// A collection of ICogMaskCreatorArea instances. Individual elements may be
	/// modified, moved, inserted, removed, or replaced. The order of this collection
	/// is significant. At runtime the elements of this list will be rendered into
	/// the generated mask image in the order they are listed, so the last value
	/// written to a particular output pixel "wins".
	/// </summary>
	[Serializable]
	[CogDocSummary("A collection of ICogMaskCreatorArea instances. Individual elements may be modified, moved, inserted, removed, or replaced. The order of this collection is significant. At runtime the elements of this list will be rendered into the generated mask image in the order they are listed, so the last value written to a particular output pixel \"wins\".")]
public class CogMaskCreatorAreas : Cognex.VisionPro.Implementation.CogSerializableCollectionBase<ICogMaskCreatorArea>
	{
		#region Serialization Fields
		private const long Sf0 = 4; // serialization format for this class
		protected const long SfNextSf = 4;
		#endregion Serialization Fields
		#region Constructors
		/// <summary>
		/// Serialization constructor for the CogMaskCreatorAreas class.
		/// </summary>
		/// <param name="Info">The standard SerializationInfo argument.</param>
		/// <param name="Ctxt">The standard StreamingContext argument.</param>
		[CogDocSummary("Serialization constructor for the CogMaskCreatorAreas class.")]
		[CogDocParam("Info", "The standard SerializationInfo argument.")]
		[CogDocParam("Ctxt", "The standard StreamingContext argument.")]
		protected CogMaskCreatorAreas(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
		{
		}

		/// <summary>
		/// Construct a new instance of this collection class as a deep copy
		/// of the given instance.
		/// </summary>
		/// <param name="Other">The instance to copy from.</param>
		/// <exception cref="ArgumentException">If an element within the supplied argument
		/// does not support the ICloneable interface. </exception>
		/// <exception cref="ArgumentNullException">If the supplied argument is null.</exception>
		[CogDocSummary("Construct a new instance of this collection class as a deep copy of the given instance.")]
		[CogDocParam("Other", "The instance to copy from.")]
		[CogDocException("T:System.ArgumentNullException", "If the supplied argument is null.")]
		[CogDocException("T:System.ArgumentException", "If an element within the supplied argument does not support the ICloneable interface.")]
		public CogMaskCreatorAreas(CogMaskCreatorAreas Other)
		{
			// Checked before iterating so a null argument raises ArgumentNullException rather than
			// a NullReferenceException from the foreach.
			if (Other == null)
				throw new ArgumentNullException("Other");

			// Copies in source order, because order decides which area wins at each pixel. Each
			// element is cloned so later edits to the copy do not reach the source.
			foreach ( ICogMaskCreatorArea A in Other )
			{
				// Null entries are kept as null so positions still match the source, since calling
				// Clone on them would throw. If a clone is not an ICogMaskCreatorArea, the "as"
				// cast adds null in its place.
				if (A == null)
					Add((ICogMaskCreatorArea)null);
				else
					Add(A.Clone() as ICogMaskCreatorArea);
			}
		}
		
		/// <summary>
		/// Construct an empty instance of this collection class.
		/// </summary>
		[CogDocSummary("Construct an empty instance of this collection class.")]
		public CogMaskCreatorAreas()
		{
			
		}
		#endregion Constructors
	}
}
