using System;
using System.Diagnostics.CodeAnalysis;
namespace Cognex.VisionPro.Implementation.Internal
{
	/// <summary>
	/// Retained for compatability reasons
	/// </summary>
	[Serializable]
	public class CogOldMouseCursorSubstitute : CogSerializableObjectBase, System.Runtime.Serialization.IObjectReference
	{
		/// <summary>
		/// Retained for compatability purposes.
		/// </summary>
		protected CogOldMouseCursorSubstitute(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
		{
		}

		/// <summary>
		/// constructor
		/// </summary>
		public CogOldMouseCursorSubstitute()
		{
		}

		/// <summary>
		/// GetRealObject
		/// </summary>
		/// <param name="context">context</param>
		/// <returns>result</returns>
		public virtual object GetRealObject(System.Runtime.Serialization.StreamingContext context) 
		{
			// During deserialization this object is swapped for the default standard cursor, so
			// old streams that stored a cursor load without the old cursor type.
			return CogStandardCursorConstants.Default;
		}
	}
}
