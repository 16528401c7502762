/*
 * Wraps a CogNamer protocol error code in an exception whose message is chosen from that code. The
 * code is kept through serialization and can be read back through the CogNamerErrorCode property.
 */
namespace Cognex.InSight.Internal
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization;

	using Cognex.InSight.Resources;

	/// <summary>
	/// Serializable, so it pairs the protected deserialization constructor with GetObjectData to
	/// keep the error code across a round trip.
	/// </summary>
	[Serializable]
	[ComVisibleAttribute(false)]
	public class SolmetorCogNamerException : SolmetorException
	{
		private readonly CogNamerErrorCode mErrorCode;

		/// <summary>
		/// Leaves the message at the base default and reports Success as the code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorCogNamerException()
		{
			mErrorCode = CogNamerErrorCode.Success;
		}

		public SolmetorCogNamerException(CogNamerErrorCode errorCode)
			: base(GetErrorString(errorCode))
		{
			mErrorCode = errorCode;
		}

		/// <summary>
		/// Codes with a localized resource string get that text; any other code falls back to its
		/// enum member name, so the message is never empty.
		/// </summary>
		private static string GetErrorString(CogNamerErrorCode errorCode)
		{
			switch (errorCode)
			{
				case CogNamerErrorCode.Failed:
					return InSight.NetworkMonitor_CogNamerErrorCode_Failed;
				case CogNamerErrorCode.ErrorUnsupportedCommand:
					return InSight.NetworkMonitor_CogNamerErrorCode_ErrorUnsupportedCommand;
				case CogNamerErrorCode.ErrorInvalidUsername:
					return InSight.NetworkMonitor_CogNamerErrorCode_ErrorInvalidUsername;
				case CogNamerErrorCode.ErrorInvalidPassword:
					return InSight.NetworkMonitor_CogNamerErrorCode_ErrorInvalidPassword;
				case CogNamerErrorCode.ErrorInsufficientPrivilege:
					return InSight.NetworkMonitor_CogNamerErrorCode_ErrorInsufficientPrivilege;
				case CogNamerErrorCode.ErrorInvalidNetworkSettings:
					return InSight.NetworkMonitor_CogNamerErrorCode_ErrorInvalidNetworkSettings;
				case CogNamerErrorCode.ErrorMissingRequiredRecord:
					return InSight.NetworkMonitor_CogNamerErrorCode_ErrorMissingRequiredRecord;
				default:
					return errorCode.ToString();
			}
		}
		
		/// <summary>
		/// Only the message is set here, so CogNamerErrorCode returns the enum's default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorCogNamerException(string message) 
			: base(message)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected SolmetorCogNamerException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// The key must match the one written in GetObjectData, or deserialization throws.
			mErrorCode = (CogNamerErrorCode)info.GetValue("CogNamerErrorCode", typeof(CogNamerErrorCode));
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base call must come first so the inherited exception state is stored along with
			// the code.
			base.GetObjectData(info, context);
			info.AddValue("CogNamerErrorCode", mErrorCode, typeof(CogNamerErrorCode));
		}

		public CogNamerErrorCode CogNamerErrorCode
		{
			get { return mErrorCode; }
		}
	}
}
