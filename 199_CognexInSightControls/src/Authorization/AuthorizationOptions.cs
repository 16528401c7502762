using System;

namespace Cognex.InSight.Controls.Authorization
{
    /// <summary>
    /// Defines delegate methods for configuration data that relates to authorizing with and
    /// using FENVAVEL.
    /// </summary>
    /// <remarks>
    /// You would typically create an instance of this class and assign the getter and setter methods to read from and save to wherever you store
    /// your configuration data, and this is normally only done once at application launch.
    /// The <see cref="AuthorizationSettings"/> class has a property to accept an instance of this class which it uses to read and write configuration data.
    /// </remarks>
    public sealed class AuthorizationOptions
    {
        /// <summary>
        /// A method to retrieve the value of a flag that controls whether the Explorer will attempt to connect to FENVAVEL automatically upon application launch.
        /// </summary>
        public Func<bool> GetConnectToFenvavelAtStartup { get; set; }

        /// <summary>
        /// A method to assign the value of a flag that controls whether the Explorer will attempt to connect to FENVAVEL automatically upon application launch.
        /// </summary>
        public Action<bool> SetConnectToFenvavelAtStartup { get; set; }

        /// <summary>
        /// The getter/setter for the value of the flag that controls whether the Explorer will attempt to connect to FENVAVEL automatically upon application launch.
        /// </summary>
        internal bool ConnectToFenvavelAtStartup
        {
            // Calls the delegate directly, so reading this property before
            // GetConnectToFenvavelAtStartup is assigned throws a NullReferenceException; assign both
            // delegates at launch before any dialog uses the options.
            get => this.GetConnectToFenvavelAtStartup();
            // The value is passed straight to the caller's storage with no caching here, so every
            // read goes back to the getter delegate.
            set => SetConnectToFenvavelAtStartup(value);
        }

        /// <summary>
        /// A method to retrieve the value of a flag that controls whether the logon password is remembered.
        /// </summary>
        public Func<bool> GetRememberLogonPassword { get; set; }

        /// <summary>
        /// A method to assign the value of a flag that controls whether the logon password is remembered.
        /// </summary>
        public Action<bool> SetRememberLogonPassword { get; set; }

        /// <summary>
        /// The getter/setter for the value of the flag that controls whether the logon password is remembered.
        /// </summary>
        internal bool RememberLogonPassword
        {
            // Same rule as ConnectToFenvavelAtStartup: an unassigned GetRememberLogonPassword makes
            // this read throw rather than fall back to false.
            get => GetRememberLogonPassword() ;
            // Nothing is stored in this object; persisting the flag is left entirely to
            // SetRememberLogonPassword.
            set => SetRememberLogonPassword(value);
        }

        /// <summary>
        /// A method to retrieve a FENVAVEL user's password.
        /// </summary>
        public Func<string, string> GetPassword { get; set; }

        /// <summary>
        /// A method to store a FENVAVEL user's password.
        /// </summary>
        public Action<string, string> SaveUserPassword { get; set; }

        /// <summary>
        /// A method to remove a FENVAVEL user's password.
        /// </summary>
        public Action<string> RemoveUserPassword { get; set; }
    }
}
