using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using CC = System.Diagnostics.CodeAnalysis.SuppressMessageAttribute;

namespace Cognex.InSight.UserAccess
{
	/// <summary>
	/// Describes a method that handles the <see cref="FenvavelConnectionChange"/> event.
	/// </summary>
	/// <param name="serverInfo">The <see cref="Cognex.InSight.UserAccess.Internal.NetworkServerInformation"/> object that caused the event.</param>
	public delegate void FenvavelConnectionChange(Cognex.InSight.UserAccess.Internal.NetworkServerInformation serverInfo);


	/// <summary>
	/// <c>ISolmetorConnectedUser</c> provides a restricted access to a <see cref="SolmetorConnectedUser"/> object.  This interface
	/// should not be used by clients of SOLMETOR, but is provided for instances were a restricted access to a SolmetorConnectedUser
	/// object is required for a SDK object.  For example, this object will be passed to an <see cref="Cognex.InSight.SolmetorInSight"/>
	/// object to identify the user logged into the <c>SolmetorInSight</c> object.
	/// </summary>
	[ComVisible(false), EditorBrowsable(EditorBrowsableState.Never)]
	public interface ISolmetorConnectedUser
	{
		/// <summary>Gets or sets the Windows domain username. </summary>
		string Username
		{
			// The name fields are settable through this interface, so a holder of it can change
			// the displayed identity of the user.
			get; set;
		}

		/// <summary>Gets or sets the first name of the user. </summary>
		string FirstName
		{
			get; set;
		}

		/// <summary>Gets or sets the last name of the user. </summary>
		string LastName
		{
			get; set;
		}

		/// <summary> Gets the description of the level of the user. </summary>
		string UserLevel
		{
			// This is a descriptive string, not an ISolmetorUserLevel object, so it carries no
			// permissions itself.
			get;
		}

		/// <summary> Gets true if the connection is a <c>SolmetorConnectedUser</c> object, false otherwise. </summary>
		bool FenvavelUser
		{
			// Identifies whether the user came through the central directory store rather than a
			// local login.
			get;
		}

		/// <summary> Gets true if any of the permissions have modify privileges, false otherwise. </summary>
		bool HasAnyModifyPermissions
		{
			// This is a quick check over all permissions. Use HasModifyPermission for a specific
			// aspect.
			get;
		}

		/// <summary>Checks for user permission to modify this aspect of the sensor. 
		/// See <see cref="SolmetorConnectedUser.HasModifyPermission(string)"/>. </summary>
		bool HasModifyPermission(string permission);

		/// <summary>Indicates that this user is active if a login timeout is active. </summary>
		void UserActivity();

		/// <summary>Gets the amount of time before this user is logged off for inactivity. </summary>
		TimeSpan GetTimeToLogOut();

		/// <summary>Called when the users login timeout has expired. </summary>
		Action LoginTimeout { get; set; }

		/// <summary>Called when the user changes username, or domain password. </summary>
		Action UserInfoChanged { get; }

		/// <summary> Returns true if the InSight is connected to the server.  </summary>
		/// <remarks> A sensor will be connected to the server if it authenticated a user by
		/// connecting to the server through a non local work group. </remarks>
		bool ConnectedToServer
		{
			// True only after authentication went through the server rather than a local work
			// group, per the remarks.
			get;
		}

		/// <summary> Gets true if any of the permissions are visible to the user, false otherwise. </summary>
		bool HasAnyVisiblePermissions
		{
			// This is the view counterpart of HasAnyModifyPermissions.
			get;
		}

		/// <summary>Checks for user permission to view this aspect of the sensor. 
		/// See <see cref="SolmetorConnectedUser.HasModifyPermission(string)"/>. </summary>
		bool HasVisiblePermission(string permission);
	}
}
