using System.Runtime.Serialization;

using Cognex.VisionPro.ApplicationWizard.Resources;

namespace Cognex.VisionPro.Exceptions
{
	/// <summary>
	/// CogInvalidUserResultPathException
	/// </summary>
	public class CogInvalidUserResultPathException : CogException
	{
		/// <summary>
		/// The caller supplies the text, and it is passed through without localization.
		/// </summary>
		public CogInvalidUserResultPathException( string message ) : base( message ) {}

		///	<summary>
		///	Creates a CogInvalidUserResultPathException from serialization info
		///	</summary>
		///	<param name="info">Serialization info for the exception</param>
		///	<param name="context">Serialization context of the exception</param>
		protected	CogInvalidUserResultPathException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
