using System.Runtime.Serialization;

using Cognex.VisionPro.ApplicationWizard.Resources;

namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// CogUserResultDescriptorNotFoundException
	/// </summary>
	public class CogUserResultDescriptorNotFoundException : CogException
	{
		/// <summary>
		/// The key is a string literal, not the matching constant in CogResourceKeys, so both must
		/// be kept in step by hand.
		/// </summary>
		public CogUserResultDescriptorNotFoundException() : base ( CogLocalizer.GetString (typeof(CogResourceKeys), "RkNotFoundCogUserResultDescriptorCollection") )
		{
		}

		///	<summary>
		///	Creates a CogUserResultDescriptorNotFoundException from serialization info
		///	</summary>
		///	<param name="info">Serialization info for the exception</param>
		///	<param name="context">Serialization context of the exception</param>
		protected	CogUserResultDescriptorNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
