using System.Runtime.Serialization;

using Cognex.VisionPro.ApplicationWizard.Resources;

namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// CogJobNotManagedByJobManagerException
	/// </summary>
	public class CogJobNotManagedByJobManagerException : CogException
	{
		/// <summary>
		/// The message key is a string literal here, not CogResourceKeys.RkJobIsNotManaged, so
		/// renaming the constant will not update it.
		/// </summary>
		public CogJobNotManagedByJobManagerException() : base ( CogLocalizer.GetString (typeof(CogResourceKeys), "RkJobIsNotManaged") )
		{
		}

		///	<summary>
		///	Creates a CogJobNotManagedByJobManagerException from serialization info
		///	</summary>
		///	<param name="info">Serialization info for the exception</param>
		///	<param name="context">Serialization context of the exception</param>
		protected	CogJobNotManagedByJobManagerException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
