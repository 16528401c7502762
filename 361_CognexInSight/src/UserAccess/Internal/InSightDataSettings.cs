using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using CC = System.Diagnostics.CodeAnalysis.SuppressMessageAttribute;
using static System.Runtime.InteropServices.UnmanagedType;
using System.Collections.Generic;

namespace Cognex.InSight.UserAccess.Internal
{

	/// <summary> Identifies the type of privilege configured by an administrator.</summary>
	[Flags, ComVisible(false), DataContract(Name = "SolmetorPrivilegeTypes", Namespace = "Cognex.InSight.UserAccess.Internal")]
	public enum SolmetorPrivilegeTypes
	{
		/// <summary>privilege defined as part of the core products functionality </summary>
		[EnumMember] Product = 0,
		/// <summary>privilege defined by a custom program </summary>
		[EnumMember] UserDefined = 1,
		/// <summary>This element is now desprecated. Do not use. </summary>
        [EnumMember]
        Obsolete = 2,
        /// <summary> privilege belongs to a new section of privileges and has not yet been assigned a Priority. This is used for new privileges that are added after the initial release of a product. </summary>

        [EnumMember] New = 4
	};

	#region IFenvavelPermissionBased
	/// <summary> This interface is implemented by objects that have privileges, or permission requirements. 
	/// Use this interface to update the permission on each object, if the permissions have been modified.
	/// </summary>
	[ComVisible(false)]
	public interface IFenvavelPermissionBased
	{
		/// <summary> Updates the permissions of the current object, and all related objects. The current user is also updated with the new
		/// permissions (without re-logging into the sensor). </summary>
		void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser);
	}
	#endregion


	#region SolmetorFenvavelDevice
    /// <summary> This interface is implemented by all devices managed by the FENVAVEL. </summary>
    [ComVisible(false)]
    public interface ISolmetorFenvavelDevice
    {
        /// <summary> The name of the device a user would like to see. </summary>
        string Name { get; }

        /// <summary> The hardware ID of the device.  Use this ID to sync devices in an
        /// offline state to the server's list across sessions without accidentally adding a device. </summary>
        string PhysicalID { get; }

        /// <summary> The group we are assigned to. </summary>
        ISolmetorDeviceGroup ParentGroup { get; }

        /// <summary> The product type, i.e. VC, InSight, ISmart, customer product name from prodid.ini </summary>
        string ProductType { get; }
    }
    #endregion

    #region SolmetorFenvavelDeviceDirectoryController
    /// <summary>
    /// This class is very similar to <see cref="SolmetorFenvavelUserController"/>, where it is responsible
    /// for handling the server's device list.  This is an abstract class implemented by
    /// a db specific backend, and should be created through <see cref="SolmetorFenvavelDbFactory"/>.
    /// </summary>
    [ComVisible(false)]
    public interface ISolmetorFenvavelDeviceDirectoryController : IDisposable
    {
        /// <summary> \return List of <see cref="InSightProxy"/> The devices we manage.
        /// If they have an ID of -2, they are not loaded on the server yet.</summary>
        List<InSightProxy> GetInSights();

        /// <summary> Updates, and adds the given list of devices. </summary>
        void AddUpdateInSight(List<InSightProxy> devices);

        /// <summary> Deletes the given list of devices. </summary>
        void DeleteInSight(List<InSightProxy> devices);

        /// <summary> Returns a list of all the groups loaded in the backend. </summary>
        List<GroupProxy> GetGroups();
    }
    #endregion


    #region SolmetorFenvavelPrivilegeDirectoryController
	/// <summary>
	/// This class handles the database backend for the user access control system.
	/// This is an abstract factory pattern to hopefully support other databases
	/// in the future.  This creates a UserDB object and allows users to control
	/// adding, deleting, and changing users from the current database.  This is an
	/// abstract class implemented by a db specific backend, and should be created
	/// through <see cref="SolmetorFenvavelDbFactory"/>.
	/// </summary>
	[ComVisible(false)]
	public interface ISolmetorFenvavelPrivilegeDirectoryController : IDisposable
	{
        /// <summary> Tests whether the privilege list can be loaded as compared to the server. </summary>
        /// <param name="jobPrivileges"> List of user-defined privileges loaded from a job or hardware </param>
        /// <returns> true if the calling code needs another user with backup privileges to log in. </returns>
        /// <remarks> This method should be used instead of <see cref="InitializeFenvavelPrivileges"/> when the optional 
        /// ability to choose between the loaded configuration, and server config is needed. </remarks>
        bool InitializeFenvavelPrivilegesRequired(List<SolmetorPrivilege> jobPrivileges);

		/// <summary> Intializes the privilege list in the db, with the given hard coded values. </summary>
		/// <param name="jobPrivileges"> List of user-defined privileges loaded from a job or hardware </param>
        /// <remarks> If <see cref="InitializeFenvavelPrivilegesRequired"/> returned true, than the user should be allowed to
        /// choose wether or not the ovrerwriteServer should be called or not.  This is useful in multi-user environments 
        /// where blindly overwriting could drop other users off the system. </remarks>
		void InitializeFenvavelPrivileges(bool overwriteServer, List<SolmetorPrivilege> jobPrivileges);

		/// <summary> The tree of Privileges loaded.
		/// These are instatiations of the classes declared in <see cref="SolmetorPrivilege.GetPrivileges(ISensorInformation)"/>. </summary>
		ISolmetorPrivilege PrivilegeDirectory { get; }

		/// <summary> This method returns a <c>List</c> containing all 
		/// the <c>ISolmetorUserLevel</c> objects in the system. </summary>
		List<ISolmetorUserLevel> FindRelatedUserLevels(string privilegeID);

		/// <summary> Adds, or updates the given list of privileges. </summary>
		void AddUpdatePrivilege(List<SolmetorPrivilege> privileges);

		/// <summary> Deletes the given list of privileges. </summary>
		void DeletePrivilege(List<SolmetorPrivilege> privileges);

        /// <summary> This method returns all user-defined <c>ISolmetorPrivilege</c> objects in the system. </summary>
        List<ISolmetorPrivilege> GetAllUserDefinedPrivileges();
	}
    #endregion


    #region SolmetorFenvavelUserController
	/// <summary>
	/// This class handles the database backend for the user access control system.
	/// This is an abstract factory pattern to hopefully support other databases
	/// in the future.  This creates a UserDB object and allows users to control
	/// adding, deleting, and changing users from the current database.  This is an
	/// abstract class implemented by a db specific backend, and should be created
	/// through <see cref="SolmetorFenvavelDbFactory"/>.
	/// </summary>
	[ComVisible(false)]
	public interface ISolmetorFenvavelUserController : IDisposable
	{
        /// <summary> Called to load the user's from the backend. </summary>
        /// <returns> List of all user's in the database.  Don't take for granted this
        /// list does not have duplicates. </returns>
        List<UserProxy> GetUsers();

		/// <summary> Adds, and updates the given list of user's. </summary>
        /// <remarks> Added users will have their ID changed from -2 to a valid ID when finished. </remarks>
		void AddUpdateUsers(List<UserProxy> users);

		/// <summary> Deletes the given list of users from the backend. </summary>
		void DeleteUsers(List<UserProxy> users);

		/// <summary> Changes the password of the work group user by username.
		/// Use <see cref="AuthenticateUser"/> to check if the user knows
		/// the password already. </summary>
		void ChangePassword(string username, string oldPassword, string newPassword);
	}
    #endregion


    #region SolmetorDeviceGroup
	/// <summary> This interface is implemented by severals objects in the FENVAVEL, and describes an object
	/// that has a group/device structure, such as <see cref="SolmetorDeviceGroup"/>, <see cref="SolmetorDsUser"/>
	/// and <see cref="SolmetorFenvavelDbProxy"/>. </summary>
	[ComVisible(false)]
	public interface ISolmetorDeviceGroup : ICloneable
	{
		/// <summary> Name of the group. </summary>
		string Name { get; set; }

		/// <summary> True if this group does not have a parent group. </summary>
		bool IsRoot { get; }

		/// <summary> See if there is a parent group. </summary>
		ISolmetorDeviceGroup ParentGroup { get; }

		/// <summary> List of children groups. </summary>
		List<ISolmetorDeviceGroup> ChildrenGroups { get; }

		/// <summary> List of children devices. </summary>
		List<ISolmetorFenvavelDevice> ChildrenDevices { get; }

		/// <summary> REturn a list of all children devices recursively from all 
		/// descending groups and their entire decendant groups. </summary>
		List<ISolmetorFenvavelDevice> GetAllDeviceDecendants();

		/// <summary> Returns a path from all group names starting from the root,
		/// and sensor name, not including the Cognex folder. See implementation for more detalis. </summary>
        List<string> GetPath(Uri fenvavelServer, string physicalId);

		/// <summary> Recursively finds an object in the device tree given an id. </summary>
		string FindName(string id);
	}
    #endregion


    #region SolmetorPrivilege
	/// <summary> A read only version of a privilege. </summary>
	/// <remarks>
	/// Instatiations of objects in the privilege tree are declared by <see cref="SolmetorPrivilege.GetPrivileges(ISensorInformation)"/>. 
	/// </remarks>
	[ComVisible(false)]
	public interface ISolmetorPrivilege
	{
		/// <summary> Index of the privilege in a flattened tree, starting from the root. </summary>
		string UID { get; }

		/// <summary> Gets the LDAP distinct name in the directory server. Is null if in a WorkGroup. </summary>
		string DN { get; }

		/// <summary> Gets a "default" version of what the gui element string will come from. Used as an XPath. </summary>
		string Name { get; }

		/// <summary> Determines where this privilege came from. </summary>
		SolmetorPrivilegeTypes Type { get; }

		/// <summary> Gets the parent, or null if this is the root. </summary>
		ISolmetorPrivilege Parent { get; }

		/// <summary> Returns a <see cref="Dictionary"/>, with culture keys, trees grouped under a header, used for GUI names in the tabs in <see cref="PrivilegePropertiesPage"/>.
		/// Uses XML namespacing. </summary>
		Dictionary<string, string> PrivilegeNames { get; }

		/// <summary> Returns a <see cref="Dictionary"/>, with culture keys, trees grouped under a header, used for GUI descriptions in the tabs in <see cref="PrivilegePropertiesPage"/>.
		/// Uses XML namespacing.</summary>
		Dictionary<string, string> PrivilegeDescriptions { get; }

		/// <summary> Returns a version the current privilege, with a localized tree so the XPath comes out localized.
		/// Requires FENVAVEL to load the users cultures beforehand, a privilege's name can
		/// come from multiple libraries, so process them according to the cultures requested. </summary>
		string GetBestLocalizedName(System.Globalization.CultureInfo c);

		/// <summary> Returns a version the current privilege, with a localized tree so the XPath comes out localized.
		/// Requires FENVAVEL to load the users cultures beforehand, a privilege's name can
		/// come from multiple libraries, so process them according to the cultures requested. </summary>
		string GetBestLocalizedDescription(System.Globalization.CultureInfo c);


		/// <summary> Returns a <see cref="SolmetorPrivilege"/> with all this privilege's information,
		/// with the children given recursively. </summary>
		SolmetorPrivilege GetData();

        /// <summary> Privileges that are children of this onject, or an empty list. </summary>
        List<ISolmetorPrivilege> SubPrivileges { get; }

	}
    #endregion

    #region SolmetorUserAccess
	/// <summary>
	/// User access is the base class representing the central data store
	/// used to access security permissions in the InSight files.
	/// </summary>
	[ComVisible(false)]
	public interface ISolmetorUserAccess : IDisposable
	{
		/// <summary>Gets the configuration URL </summary>
		Uri Url { get; }

		/// <summary>Indicates whether the configuration server if online</summary>
		/// <remarks>Use this function only after the UserAccessConnected event has been
		/// fired.  Otherwise the result of Authentication will not be accurate, as the user
		/// will not have been routed to the primary authentication server.</remarks>
		bool Connected { get; }

		/// <summary>  Authenticates user from either the Username or Domain column of the global user configuration file </summary>
		/// <param name="username">User's account name</param>
		/// <param name="password">User's password</param>
		SolmetorAuthenticationResult AuthenticateUser(string username, string password);

		/// <summary> Gets the global user's inSightProxy by device id, from the shared user config file </summary>
		/// <param name="results">will be set to login results</param>
		/// <param name="deviceID">unique device identifier from Cognex.InSight.SolmetorInSight.SystemGuid</param>
		void GetInSightUser(string deviceID, SolmetorAuthenticationResult results);

		/// <summary> Authenticates user from the MyVision List within the global configuration file </summary>
		/// <param name="username">User's account name</param>
		/// <param name="password">User's password</param>
		SolmetorAuthenticationResult AuthenticateISEUser(string username, string password);

        /// <summary> This method returns all user-defined <c>ISolmetorPrivilege</c> objects in the system. </summary>
        List<ISolmetorPrivilege> GetAllUserDefinedPrivileges();
	}
    #endregion

    #region SolmetorUserLevel
	/// <summary>
	/// This class represents a predefined set of permissions for a MivaNix Sensor.  An
	/// administrator will create and save these to a configuration file.
	/// </summary>
	[ComVisible(false)]
	public interface ISolmetorUserLevel
	{
		/// <summary> Gets or sets the name of the security level. </summary>
		string Name { get; }

		/// <summary> Gets the permissions for this level. </summary>
		List<ISolmetorPrivilege> PrivilegesView { get; }

		/// <summary> Gets the permissions for this level. </summary>
		List<ISolmetorPrivilege> PrivilegesModify { get; }

		/// <summary> Gets the timespan used to control a users login timeout. </summary>
		TimeSpan LoginTimeout { get; }
	}
    #endregion

    #region network utility objects
    /// <summary> Simple encapsulation for policy method to respect Directorycontext constructors. </summary>
    delegate bool VerifyLdapServerCertificateCallback(ILdapConnection connection, System.Security.Cryptography.X509Certificates.X509Certificate certificate);

    /// <summary> Simple encapsulation for LdapConnection class. </summary>
    interface ILdapConnection : System.IDisposable
    {
        /// <summary>
        /// The timeouts are TimeSpan values and limit how long a receive from the directory server
        /// may block.
        /// </summary>
        TimeSpan ReceiveTimeout { get; set; }
        /// <summary>
        /// This limits how long a send to the directory server may block.
        /// </summary>
        TimeSpan SendTimeout { get; set; }
        /// <summary>
        /// Set this before Bind so the connection is made over SSL when required.
        /// </summary>
        bool SecureSocketLayer { get; set; }
        /// <summary>
        /// This property is write-only, so code holding the interface cannot read the password
        /// back.
        /// </summary>
        System.Net.NetworkCredential Credential { set; }
        /// <summary>
        /// The callback receives this wrapper rather than the library connection, so a substitute
        /// connection can be used behind the same delegate.
        /// </summary>
        VerifyLdapServerCertificateCallback VerifyServerCertificate { get; set; }

        /// <summary>
        /// Authenticates with the credential set above. An LDAP error surfaces as an exception,
        /// which ILdapException wraps.
        /// </summary>
        void Bind();
        /// <summary>
        /// Takes the wrapped request but returns the library's SearchResponse type directly.
        /// </summary>
        System.DirectoryServices.Protocols.SearchResponse SendSearch(ISearchRequest request);
    }

    /// <summary> Simple encapsulation for LdapException class.</summary>
    interface ILdapException
    {
        /// <summary>
        /// This is the numeric LDAP result code, for callers that branch on the error kind.
        /// </summary>
        int ErrorCode { get; }
        string Message { get; }
        /// <summary>
        /// This is the server's own text, separate from Message.
        /// </summary>
        string ServerErrorMessage { get; }
    }

    /// <summary> Simple encapsulation for SearchRequest object. </summary>
    interface ISearchRequest
    {
        /// <summary>
        /// Caps how many entries the server returns for one search.
        /// </summary>
        int SizeLimit { get; set; }
        /// <summary>
        /// Attaches a protocol control, such as paging, to the request before it is sent.
        /// </summary>
        int AddControl(System.DirectoryServices.Protocols.DirectoryControl control);
        /// <summary>
        /// This is untyped, so callers must cast it to the library request type to set its fields
        /// directly.
        /// </summary>
        object SearchRequest { get; } //returns real search request for search request fragment setting
    }
    #endregion
}
