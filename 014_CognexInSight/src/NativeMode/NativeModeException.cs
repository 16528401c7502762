/*
 * Defines the two sealed native-mode exceptions, one for timeouts and one for bad responses. Each
 * stamps its own fixed HResult in every constructor, so the inherited ErrorNumber tells them
 * apart. The timeout constructors are internal, so only this assembly raises that type. The
 * response exception also carries an integer status, which it writes in GetObjectData and reads
 * back in its private deserialization constructor under the same key.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.ComponentModel;

using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.NativeMode
{
	/// <exclude/>
	[Serializable]
	[ComVisible(false)]
	public sealed class SolmetorNativeModeTimeoutException : SolmetorCommunicationException, ISerializable
	{
		/// <exclude/>
		internal SolmetorNativeModeTimeoutException() : base (Strings.NativeModeTimeoutException())
		{
 			// The base constructors never set HResult, so each of the three constructors repeats
 			// this assignment; a new constructor must do the same.
 			HResult = -2147221499;
		}

		internal SolmetorNativeModeTimeoutException(string message) : base(message)
		{
 			HResult = -2147221499;
		}

		internal SolmetorNativeModeTimeoutException(string message, Exception innerException) : base(message, innerException)
		{
 			HResult = -2147221499;
		}
	}

	/// <exclude/>
	[Serializable]
	[ComVisible(false)]
	public sealed class SolmetorNativeModeResponseException : SolmetorCommunicationException, ISerializable
	{
		/// <summary>
		/// Constructors that take no status leave this at -255, the same value ReadStatusValue in
		/// the client returns when it has no response reader.
		/// </summary>
		private readonly int mStatus = -255;

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorNativeModeResponseException() : base(Strings.NativeModeResponseException())
		{
 			HResult = -2147221500;
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorNativeModeResponseException(string message) : base(message)
		{
 			HResult = -2147221500;
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorNativeModeResponseException(string message, Exception innerException) : base(message, innerException)
		{
 			HResult = -2147221500;
		}
		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorNativeModeResponseException(Exception innerException) : base(Strings.NativeModeResponseException(), innerException)
		{
 			HResult = -2147221500;
		}

        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorNativeModeResponseException(int status) : base(Strings.NativeModeResponseException())
        {
            HResult = -2147221500;
            // A readonly field may still be assigned in a constructor, so this replaces the -255
            // initializer.
            mStatus = status;
        }

 		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorNativeModeResponseException(string message, int status) : base(message)
		{
 			HResult = -2147221500;
			mStatus = status;
		}

 		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SolmetorNativeModeResponseException(string message, Exception innerException, int status) : base(message, innerException)
		{
 			HResult = -2147221500;
 			mStatus = status;
 		}

		/// <summary>
		/// The serialization runtime finds this constructor by reflection, so it can stay private;
		/// the base restores the message and HResult, and only the status is read here.
		/// </summary>
		private SolmetorNativeModeResponseException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			mStatus = info.GetInt32("mStatus");
		}

		/// <exclude/>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// This key must match the name read in the deserialization constructor, or
			// deserializing fails.
			info.AddValue("mStatus", mStatus);
		}

		/// <exclude/>
		public int Status
		{
			get
			{
				return mStatus;
			}
		}
	}
}
