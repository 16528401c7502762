using System;

namespace Cognex.VisionPro.Inspection
{
	/// <summary>
	/// Exception for when validating the Vision Verifier structure of a CogRecord.
	/// </summary>
	[Serializable()]
	public class CogInvalidStructureException : Exception
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public CogInvalidStructureException(string message)
			: base(message)
		{
		}
	}
}
