using System;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    [Serializable()]
    internal sealed class SolmetorUser : ICloneable
    {
        internal const int MAX_NAME_LENGTH_W_NULL = 16;
        /// <summary>
        /// Maximum username length supported by the current protocol.
        /// <para>This maximum does not apply to all sensor firmware.</para>
        /// </summary>
        public const int MaxUserNameLength = MAX_NAME_LENGTH_W_NULL - 1;
        /// <summary>
        /// Maximum password length supported by the current protocol.
        /// <para>This maximum does not apply to all sensor firmware.</para>
        /// <para>Usernames and passwords are available in <see cref="SolmetorInSight.Users"/>.</para>
        /// </summary>
        public const int MaxPasswordLength = MAX_NAME_LENGTH_W_NULL - 1;
        private static readonly char[] userExtraValidChars = { '_', '-' };
        private string mName;
        private string mPassword;
        private SolmetorInSightSecurityAccess mAccess;
        private bool mFtpReadEnabled;
        private bool mFtpWriteEnabled;
        private bool mCustomViewDefaultEnabled;
        private bool mOnlineOfflineEnabled;
        private bool mOnlineJobSaveEnabled;
        /// <summary>
        /// Constructor for <see cref="SolmetorUser"/> objects used to create new users.
        /// </summary>
        /// <param name="name">Name of the user.</param>
        /// <param name="password">Password for the user.</param>
        /// <param name="access">Enum value indicating the access level of the user.</param>
        /// <param name="ftpReadEnabled">True to enable ftp Read by the user.</param>
        /// <param name="ftpWriteEnabled">True to enable ftp Write by the user.</param>
        /// <param name="customViewDefaultEnabled">True to use the custom viewing settings by default for the user.</param>
        /// <seealso cref="SolmetorInSight.Users"/>
        public SolmetorUser(
            string name, 
            string password, 
            SolmetorInSightSecurityAccess access,
            bool ftpReadEnabled,
            bool ftpWriteEnabled,
            bool customViewDefaultEnabled)
        {
            Initialize(name, password, access, ftpReadEnabled, ftpWriteEnabled, customViewDefaultEnabled);
        }
        /// <summary>
        /// Constructor for <see cref="SolmetorUser"/> objects used to copy an existing user.
        /// </summary>
        /// <param name="original">Existing user to be copied.</param>
		internal SolmetorUser(SolmetorUser original)
        {
            mName = original.mName;
            mPassword = original.mPassword;
            mAccess = original.mAccess;
            mFtpReadEnabled = original.mFtpReadEnabled;
            mFtpWriteEnabled = original.mFtpWriteEnabled;
            mCustomViewDefaultEnabled = original.mCustomViewDefaultEnabled;
            mOnlineOfflineEnabled = original.mOnlineOfflineEnabled;
        mOnlineJobSaveEnabled = original.mOnlineJobSaveEnabled;
        }
        /// <summary>
        /// Default constructor for <see cref="SolmetorUser"/> objects.
        /// </summary>
        public SolmetorUser()
        {
            Initialize("", "", SolmetorInSightSecurityAccess.Full, true, true, true);
        }

        /// <summary>
        /// Constructor for <see cref="SolmetorUser"/> objects used by the IDE when communicating with a sensor..
        /// </summary>
        /// <param name="name">Name of the user.</param>
        /// <param name="password">Password for the user.</param>
        /// <param name="access">Enum value indicating the access level of the user.</param>
        /// <param name="ftpReadEnabled">True to enable ftp Read by the user.</param>
        /// <param name="ftpWriteEnabled">True to enable ftp Write by the user.</param>
        /// <param name="customViewDefaultEnabled">True to use the custom viewing settings by default for the user.</param>
        /// <param name="onlineOfflineEnabled">True to allow the user to go online and offline, where applicable.</param>
        public SolmetorUser(
			string name,
			string password,
			SolmetorInSightSecurityAccess access,
			bool ftpReadEnabled,
			bool ftpWriteEnabled,
			bool customViewDefaultEnabled,
            bool onlineOfflineEnabled)
    {
                Initialize(
                    name,
                    password,
                    access,
                    ftpReadEnabled,
                    ftpWriteEnabled,
                    customViewDefaultEnabled,
                    onlineOfflineEnabled,
                    false);
            }
        /// <summary>
        /// Constructor for <see cref="SolmetorUser"/> objects used by the IDE when communicating with a sensor.
        /// </summary>
        /// <param name="name">Name of the user.</param>
        /// <param name="password">Password for the user.</param>
        /// <param name="access">Enum value indicating the access level of the user.</param>
        /// <param name="ftpReadEnabled">True to enable ftp Read by the user.</param>
        /// <param name="ftpWriteEnabled">True to enable ftp Write by the user.</param>
        /// <param name="customViewDefaultEnabled">True to use the custom viewing settings by default for the user.</param>
        /// <param name="onlineOfflineEnabled">True to allow the user to go online and offline, where applicable.</param>
        /// <param name="onlineJobSaveEnabled">True to allow the user to save the job while online, where applicable.</param>
        public SolmetorUser(
            string name,
            string password,
            SolmetorInSightSecurityAccess access,
            bool ftpReadEnabled,
            bool ftpWriteEnabled,
            bool customViewDefaultEnabled,
            bool onlineOfflineEnabled,
            bool onlineJobSaveEnabled)
        {
            Initialize(
                name,
                password,
                access,
                ftpReadEnabled,
                ftpWriteEnabled,
                customViewDefaultEnabled,
                onlineOfflineEnabled,
                onlineJobSaveEnabled);
        }
        /// <summary>
        /// Initializes a <see cref="SolmetorUser"/> object after it is constructed.
        /// </summary>
        /// <param name="name">Name of the user.</param>
        /// <param name="password">Password for the user.</param>
        /// <param name="access">Enum value indicating the access level of the user.</param>
        /// <param name="ftpReadEnabled">True to enable ftp Read by the user.</param>
        /// <param name="ftpWriteEnabled">True to enable ftp Write by the user.</param>
        /// <param name="customViewDefaultEnabled">True to use the custom viewing settings by default for the user.</param>
        public void Initialize(
            string name,
            string password,
            SolmetorInSightSecurityAccess access,
            bool ftpReadEnabled,
            bool ftpWriteEnabled,
            bool customViewDefaultEnabled)
        {
            Initialize(name, password, access, ftpReadEnabled, ftpWriteEnabled, customViewDefaultEnabled, true, false);
        }
        private void Initialize(
            string name,
            string password,
            SolmetorInSightSecurityAccess access,
            bool ftpReadEnabled,
            bool ftpWriteEnabled,
            bool customViewDefaultEnabled,
            bool onlineOfflineEnabled,
            bool onlineJobSaveEnabled)
        {
            Name = name;
            Password = password;
            mAccess = access;
            mFtpReadEnabled = ftpReadEnabled;
            mFtpWriteEnabled = ftpWriteEnabled;
            mCustomViewDefaultEnabled = customViewDefaultEnabled;
            mOnlineOfflineEnabled = onlineOfflineEnabled;
            mOnlineJobSaveEnabled = onlineJobSaveEnabled;
        }
        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }
        /// <summary>
        /// Gets or sets the password for the user.
        /// </summary>
        public string Password
        {
            get { return mPassword; }
            set
            {
				if ( value == null )
					throw new ArgumentNullException();
                mPassword = value;
            }
        }
        /// <summary>
        /// Gets or sets the access mode of the user.
        /// </summary>
        public SolmetorInSightSecurityAccess Access
        {
            get { return mAccess; }
            set
            {
                if (value == SolmetorInSightSecurityAccess.Full ||
                    value == SolmetorInSightSecurityAccess.Locked ||
                    value == SolmetorInSightSecurityAccess.Protected)
                {
					mAccess = value;
				}
				else
				{
					throw new ArgumentException();
				}
            }
        }
        /// <summary>
        /// Determines if the user has ftp Read access.
        /// </summary>
        public bool FtpReadEnabled
        {
            get { return mFtpReadEnabled; }
            set { mFtpReadEnabled = value; }
        }
        /// <summary>
        /// Determines if the user has ftp Write access.
        /// </summary>
        public bool FtpWriteEnabled
        {
            get { return mFtpWriteEnabled; }
            set { mFtpWriteEnabled = value; }
        }
        /// <summary>
        /// Determines if the user uses the custom viewing settings in their environment.
        /// </summary>
        public bool CustomViewDefaultEnabled
        {
            get { return mCustomViewDefaultEnabled; }
            set { mCustomViewDefaultEnabled = value; }
        }
        /// <summary>
        /// Determines if the user may take their sensor online or offline, where applicable.
        /// </summary>
        public bool OnlineOfflineEnabled
        {
            get { return Access == SolmetorInSightSecurityAccess.Full || (Access == SolmetorInSightSecurityAccess.Protected && mOnlineOfflineEnabled); }
            set { mOnlineOfflineEnabled = value; }
        }
        /// <summary>
        /// Determines if the user may save the job when online, where applicable.
        /// </summary>
        public bool OnlineJobSaveEnabled
        {
            get { return mOnlineJobSaveEnabled; }
            set { mOnlineJobSaveEnabled = value; }
        }
        internal bool IsEqual(SolmetorUser userSettings)
        {
            return
                (mName == userSettings.mName) &&
                (mPassword == userSettings.mPassword) &&
                (mAccess == userSettings.mAccess) &&
                (mFtpReadEnabled == userSettings.mFtpReadEnabled) &&
                (mFtpWriteEnabled == userSettings.mFtpWriteEnabled) &&
                (mCustomViewDefaultEnabled == userSettings.mCustomViewDefaultEnabled) &&
                (mOnlineOfflineEnabled == userSettings.mOnlineOfflineEnabled) &&
                (mOnlineJobSaveEnabled == userSettings.mOnlineJobSaveEnabled);
        }

        #region ICloneable Members

        /// <summary>
        /// Creates a deep copy of the this object.
        /// </summary>
        public object Clone()
        {
            return new SolmetorUser(this);
        }

        #endregion
    }
}
