#pragma warning disable 1587

using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight
{
	/// <summary>
	/// Thrown when an attempt to connect a <see cref="SolmetorInSight"/> to a remote sensor fails
	/// because another client is already connected to the sensor.
	/// </summary>
	[Serializable]
	[ComVisible(false)]
	public sealed class SolmetorSensorAlreadyConnectedException : SolmetorException
    {
        /// <summary>
        /// Defaults to false and is only set by the five-argument constructor; the other
        /// constructors leave it false.
        /// </summary>
        private readonly bool mIsMaxGuiConnection = false;
		/// <summary>
		/// Defaults to true, but every constructor assigns it from its argument.
		/// </summary>
		private readonly bool mIsRemoteConnection = true;
		/// <summary>
		/// Empty strings are only defaults; constructors assign the supplied values, which may
		/// themselves be null.
		/// </summary>
		private readonly string mUsername = "";
		private readonly string mMachine = "";

        /// <summary>
		/// Construct a <see cref="SolmetorSensorAlreadyConnectedException"/> instance.
		/// </summary>
		/// <param name="isRemoteConnection">Indicates whether the conflicting client is on a remote machine or on the same computer as the sensor.  Set to <c>true</c> if a remote connection conflicts.</param>
		/// <param name="username">The username associated with the conflicting client.</param>
		/// <param name="machine">The network machine name of the system on which the conflicting client is running.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public SolmetorSensorAlreadyConnectedException(bool isRemoteConnection, string username, string machine)
            : base(ConstructMessage(isRemoteConnection, username, machine))
        {
			// 0x80040002 is shared by all constructors in this class, so the conflict case is
			// identified by code whatever message is chosen.
			HResult = unchecked((int)0x80040002);
			// Stored separately from the message so callers can test the flag instead of parsing
			// the text built by ConstructMessage.
			mIsRemoteConnection = isRemoteConnection;
			mUsername = username;
			mMachine = machine;
        }//end constructor

        /// <summary>
        /// Construct the exception's base message.
        /// </summary>
        /// <param name="isRemoteConnection">Indicates whether the conflicting client is on a remote machine or on the same computer as the sensor.  Set to <c>true</c> if a remote connection conflicts.</param>
        /// <param name="username">The username associated with the conflicting client.</param>
        /// <param name="machine">The network machine name of the system on which the conflicting client is running.</param>
        /// <returns>String containing message</returns>
        private static string ConstructMessage(bool isRemoteConnection, string username, string machine)
        {
            // The remote case names both the user and the machine; the local case uses a different
            // resource string that takes only the username, so the machine argument is ignored
            // there.
            if (isRemoteConnection)
            {
                return Cognex.InSight.Internal.Resources.Strings.SensorAlreadyConnectedException(username, machine);
            }
            else
            {
                // Local conflicts omit the machine name from the message, though it is still
                // stored in mMachine.
                return Cognex.InSight.Internal.Resources.Strings.LocalConnection(username);
            }
        }//end ConstructMessage

        /// <summary>
        /// Construct a <see cref="SolmetorSensorAlreadyConnectedException"/> instance with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="isRemoteConnection">Indicates whether the conflicting client is on a remote machine or on the same computer as the sensor.  Set to <c>true</c> if a remote connection conflicts.</param>
        /// <param name="username">The username associated with the conflicting client.</param>
        /// <param name="machine">The network machine name of the system on which the conflicting client is running.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public SolmetorSensorAlreadyConnectedException(string message, bool isRemoteConnection, string username, string machine)
			: base(message)
        {
			// A caller-supplied message bypasses ConstructMessage, so the message may not reflect
			// isRemoteConnection; the flag and fields still do.
			HResult = unchecked((int)0x80040002);
			mIsRemoteConnection = isRemoteConnection;
			mUsername = username;
			mMachine = machine;
        }//end constructor

        /// <summary>
		/// Construct a <see cref="SolmetorSensorAlreadyConnectedException"/> instance with a specified error message and inner exception.
		/// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">The inner exception associated with this exception.</param>
        /// <param name="isRemoteConnection">Indicates whether the conflicting client is on a remote machine or on the same computer as the sensor.  Set to <c>true</c> if a remote connection conflicts.</param>
        /// <param name="username">The username associated with the conflicting client.</param>
        /// <param name="machine">The network machine name of the system on which the conflicting client is running.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorSensorAlreadyConnectedException(string message, System.Exception innerException, bool isRemoteConnection, string username, string machine)
            : base(message, innerException)
        {
			// Same code and fields as the other constructors; the inner exception only adds
			// context.
			HResult = unchecked((int)0x80040002);
			mIsRemoteConnection = isRemoteConnection;
			mUsername = username;
			mMachine = machine;
        }//end constructor

        /// <summary>
        /// Construct a <see cref="SolmetorSensorAlreadyConnectedException"/> instance with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="isRemoteConnection">Indicates whether the conflicting client is on a remote machine or on the same computer as the sensor.  Set to <c>true</c> if a remote connection conflicts.</param>
        /// <param name="isMaxGuiConnection">Indicates whether the conflicting client is the Max GUI.  Set to <c>true</c> if the Max GUI conflicts.</param>
        /// <param name="username">The username associated with the conflicting client.</param>
        /// <param name="machine">The network machine name of the system on which the conflicting client is running.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorSensorAlreadyConnectedException(string message, bool isRemoteConnection, bool isMaxGuiConnection, string username, string machine)
            : base(message)
        {
            // Only this overload records isMaxGuiConnection; every other constructor leaves
            // IsMaxGuiConnection false.
            HResult = unchecked((int)0x80040002);
            mIsRemoteConnection = isRemoteConnection;
            mIsMaxGuiConnection = isMaxGuiConnection;
            mUsername = username;
            mMachine = machine;
        }//end constructor

		/// <summary>
		/// Indicates whether the conflicting client is connected from a remote machine or from
		/// the same machine as the sensor.
		/// </summary>
		/// <value>Is <c>true</c> if the conflicting client is on a remote machine; otherwise, it is <c>false</c>.</value>
		public bool IsRemoteConnection
		{
			get
			{
				return mIsRemoteConnection;
			}
		}//end IsRemoteConnection


        /// <summary>
        /// Indicates whether the already connected client is the Max GUI.
        /// </summary>
        /// <value>Is <c>true</c> if the already connected client is the Max GUI; otherwise, it is <c>false</c>.</value>
        public bool IsMaxGuiConnection
        {
            get
            {
                return mIsMaxGuiConnection;
            }
        }//end IsMaxGuiConnection


		/// <summary>
		/// The username associated with the conflicting client.
		/// </summary>
		/// <value>A string containing the conflicting client's username.</value>
		public string Username
		{
			get
			{
				// May be null or empty if the constructor was given such a value; no substitution
				// is made.
				return mUsername;
			}
		}//end Username

		/// <summary>
		/// The network machine name of the system on which the conflicting client is running.
		/// </summary>
		/// <value>A string containing the conflicting client's machine name.</value>
		public string Machine
		{
			get
			{
				// Returned as stored; for a local conflict it is not part of the default message.
				return mMachine;
			}
		}//end Machine
	}//end class SolmetorSensorAlreadyConnectedException
}//end namespace Cognex.InSight
