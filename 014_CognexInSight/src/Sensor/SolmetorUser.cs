using System;
using System.Text;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Sensor
{
    /// <summary>
    /// A user's name and password, and the user's access level to protect InSight
    /// tool settings and allow or refuse access to the vision system.
    /// </summary>
    /// <remarks>
    /// <para>
    /// If the user's password is empty, only the Access property is available to
    /// the User property collections. Users are identified by their name, not by
    /// their password. Therefore there must be an instance of a user equal to the
    /// current user in the sensor's User property for the access level to apply.
    /// For example, to effectively change the access level for user "user1", you
    /// must get the SolmetorSensor's User property, get the user (name:password) "user1"
    /// or "user1:", modify its access level, and set it in the SolmetorSensor
    /// User property.
    /// If the user's password is not empty, the property collections use the user's
    /// name and password for identity.
    /// </para><para>
    /// The access property is not valid if the user is not a member of the User
    /// property collection of settings.
    /// </para>
    /// </remarks>
    /// <threadsafety static="true" instance="false"/>
    [ Serializable ]
    [ Guid("11C3C515-4D12-48e5-8508-3C31CA7A9EF4") ]
    public sealed class SolmetorUser : ICloneable
    {
        /// <summary>
        /// This is a 16-byte field on the device including the terminating null, so names and
        /// passwords can hold at most 15 encoded bytes.
        /// </summary>
        internal const int MAX_NAME_LENGTH_W_NULL = 16;
        public const int MaxUserNameLength = MAX_NAME_LENGTH_W_NULL - 1;
        public const int MaxPasswordLength = MAX_NAME_LENGTH_W_NULL - 1;

        private string mName;
        private string mPassword;
        private SolmetorInSightSecurityAccess mAccess;
        private bool mFtpReadEnabled;
        private bool mFtpWriteEnabled;
        private bool mCustomViewDefaultEnabled;
        private bool mOnlineOfflineEnabled;
        private bool mOnlineJobSaveEnabled;

        // Consider this method for internal use.
          public SolmetorUser(string name, string password, SolmetorInSightSecurityAccess access,
              bool ftpReadEnabled, bool ftpWriteEnabled, bool customViewDefaultEnabled)
        {
            Initialize(name, password, access, ftpReadEnabled, ftpWriteEnabled,
              customViewDefaultEnabled);
        }


        /// <summary>
        /// This is used internally for deep copy operations. It performs the same
        /// function as ICloneable but as a constructor.
        /// </summary>
        /// <param name="original"></param>
        internal SolmetorUser(SolmetorUser original)
        {
            // Every field, including the two online flags, is copied directly. This bypasses the
            // setters, so an unvalidated value in the original carries over unchanged.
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
        /// Creates a default SolmetorUser object.
        /// </summary>
        /// <remarks>
        /// Names are case sensitive, but limited to ASCII characters that can be
        /// stored in an unsigned byte.
        /// </remarks>
        public SolmetorUser()
        {
            // The fields are set directly, because Name's setter rejects the empty name.
            mName = "";
            mPassword = "";
            mAccess = SolmetorInSightSecurityAccess.Full;
            mFtpReadEnabled = true;
            mFtpWriteEnabled = true;
            mCustomViewDefaultEnabled = true;
            mOnlineOfflineEnabled = true;
            mOnlineJobSaveEnabled = false;
        }


        /// <summary>
        /// Creates a SolmetorUser object.
        /// </summary>
        /// <param name="name">The name of the user.</param>
        /// <param name="password">The password of the user.</param>
        /// <param name="access">The access level of the user.</param>
        /// <param name="ftpReadEnabled">True if FTP upload enabled</param>
        /// <param name="ftpWriteEnabled">True if FTP download enabled</param>
        /// <param name="customViewDefaultEnabled">True if the custom view should be disabled by default during offline editing</param>
        /// <param name="onlineOfflineEnabled">True if changing states between offline/online allowed for users with SolmetorInSightSecurityAccess.ProtectedAccess</param>
        public SolmetorUser(string name, string password, SolmetorInSightSecurityAccess access,
            bool ftpReadEnabled, bool ftpWriteEnabled, bool customViewDefaultEnabled,
            bool onlineOfflineEnabled)
        {
            Initialize(name, password, access, ftpReadEnabled, ftpWriteEnabled,
             customViewDefaultEnabled, onlineOfflineEnabled, false);
        }


        /// <summary>
        /// Creates a SolmetorUser object.
        /// </summary>
        /// <param name="name">The name of the user.</param>
        /// <param name="password">The password of the user.</param>
        /// <param name="access">The access level of the user.</param>
        /// <param name="ftpReadEnabled">True if FTP upload enabled</param>
        /// <param name="ftpWriteEnabled">True if FTP download enabled</param>
        /// <param name="customViewDefaultEnabled">True if the custom view should be disabled by default during offline editing</param>
        /// <param name="onlineOfflineEnabled">True if changing states between offline/online allowed for users with SolmetorInSightSecurityAccess.ProtectedAccess</param>
        /// <param name="onlineJobSaveEnabled">True if saving the current job on the vision system is allowed while online</param>
        public SolmetorUser(string name, string password, SolmetorInSightSecurityAccess access,
            bool ftpReadEnabled, bool ftpWriteEnabled, bool customViewDefaultEnabled,
            bool onlineOfflineEnabled, bool onlineJobSaveEnabled)
        {
            Initialize(name, password, access, ftpReadEnabled, ftpWriteEnabled,
             customViewDefaultEnabled, onlineOfflineEnabled, onlineJobSaveEnabled);
        }


        /// <summary>
        /// Initializes the class attributes.
        /// </summary>
        /// <param name="name">The user's name.</param>
        /// <param name="password">The user's password.</param>
        /// <param name="access">The user's access level.</param>
        /// <param name="ftpReadEnabled">True if FTP upload enabled.</param>
        /// <param name="ftpWriteEnabled">True if FTP download enabled.</param>
        /// <param name="customViewDefaultEnabled">True if the custom view should be disabled by
        /// default during offline editing.</param>
        /// <exception cref="System.ArgumentNullException">Name is null.</exception>
        /// <exception cref="System.ArgumentException">Name is not valid; a user's name can consist of
        /// alphanumeric ASCII characters plus the underscore (_) and dash (-) characters. An empty string is not a
        /// valid user name.</exception>
        public void Initialize(string name, string password, SolmetorInSightSecurityAccess access,
            bool ftpReadEnabled, bool ftpWriteEnabled, bool customViewDefaultEnabled)
        {
            // calling the method with updated signature
            Initialize(name, password, access, ftpReadEnabled, ftpWriteEnabled, customViewDefaultEnabled, true, false);
        }


        /// <summary>
        /// Initializes the class attributes.
        /// </summary>
        /// <param name="name">The user's name.</param>
        /// <param name="password">The user's password.</param>
        /// <param name="access">The user's access level.</param>
        /// <param name="ftpReadEnabled">True if FTP upload enabled.</param>
        /// <param name="ftpWriteEnabled">True if FTP download enabled.</param>
        /// <param name="customViewDefaultEnabled">True if the custom view should be disabled by
        /// default during offline editing.</param>
        /// <param name="onlineOfflineEnabled">True if changing states between online and offline allowed.</param>
        /// <param name="onlineJobSaveEnabled">True if online job saving allowed.</param>
        /// <exception cref="System.ArgumentNullException">Name is null.</exception>
        /// <exception cref="System.ArgumentException">Name is not valid; a user's name can consist of
        /// alphanumeric ASCII characters plus the underscore (_) and dash (-) characters. An empty string is not a
        /// valid user name.</exception>
        private void Initialize(string name, string password, SolmetorInSightSecurityAccess access,
            bool ftpReadEnabled, bool ftpWriteEnabled, bool customViewDefaultEnabled,
            bool onlineOfflineEnabled, bool onlineJobSaveEnabled)
        {
            // The name and password go through their setters and are validated. Access is stored
            // directly, so values outside the three checked members are not rejected here.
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
        /// Gets/sets the user's name. A valid user name is non-null and contains only alphanumeric, dash (-) and
        /// underscore (_) characters and is less than 16 bytes in length after being converted to the charset used in the vision system.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">Attempted to set the name to null.</exception>
        /// <exception cref="System.ArgumentException">Attempted to set the name to a string that is not
        /// valid; a user's name can be alphanumeric ASCII characters plus the dash (-) and
        /// underscore (_) characters only. It can't be an empty string.</exception>
        public string Name
        {
            get { return mName; }
            // Null is rejected with ArgumentNullException before the content check, which would
            // otherwise treat null as empty.
            set {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                if (SolmetorUser.IsValidUserName(value))
                {
                    mName = value;
                }
                else
                {
                    throw new ArgumentException(Strings.InvalidUsername());
                }
            }
        }


        /// <summary>
        /// Gets/sets the user's password. A valid password is non-null and contains only alphanumeric, dash (-) and
        /// underscore (_) characters and is less than 16 bytes in length after being converted to the charset used in the vision system.
        /// </summary>
        /// <exception cref="System.ArgumentNullException">Attempted to set the
        /// password to null.</exception>
        /// <exception cref="System.ArgumentException">Attempted to set the password to a
        /// string that is not valid; a user's password can be alphanumeric ASCII characters plus the dash (-) and
        /// underscore (_) characters.</exception>
        public string Password
        {
            get { return mPassword; }
            // The password accepts an empty string but rejects null.
            set { 
                if (value == null)
                {
                    throw new ArgumentNullException();
                } 
                if (SolmetorUser.IsValidPassword(value))
                {
                    mPassword = value;
                }
                else
                {
                    throw new ArgumentException(Strings.InvalidPassword());
                }
            }
        }


        /// <summary>
        /// Gets/sets the user's access level.
        /// </summary>
        /// <exception cref="System.ArgumentException">Attempted to set the access level to
        /// a value that is not a member of the SolmetorInSightSecurityAccess enumeration.</exception>
        public SolmetorInSightSecurityAccess Access
        {
            get {
                return mAccess;
            }
            set
            {
                // Only Full, Locked and Protected are accepted. Any other numeric value cast to
                // the enum throws.
                switch (value)
                {
                    case SolmetorInSightSecurityAccess.Full:
                    case SolmetorInSightSecurityAccess.Locked:
                    case SolmetorInSightSecurityAccess.Protected:
                        mAccess = value;
                        break;

                    default:
                        throw new ArgumentException();
                }
            }
        }

        public bool FtpReadEnabled
        {
            get { return mFtpReadEnabled; }
            set { mFtpReadEnabled = value;  }
        }

        public bool FtpWriteEnabled
        {
            get { return mFtpWriteEnabled; }
            set { mFtpWriteEnabled = value; }
        }

        public bool CustomViewDefaultEnabled
        {
            get { return mCustomViewDefaultEnabled; }
            set { mCustomViewDefaultEnabled = value; }
        }

        /// <summary>
        /// Gets or sets whether changing states between online and offline is allowed for this user.
        /// </summary>
        public bool OnlineOfflineEnabled
        {
            get
            {
                // Full access always reports true, whatever was stored. Protected users report the
                // stored flag, and Locked users always report false. The getter and the stored
                // field can therefore differ.
                return Cognex.InSight.Sensor.SolmetorInSightSecurityAccess.Full == Access    // admin
                    || (Cognex.InSight.Sensor.SolmetorInSightSecurityAccess.Protected == Access && mOnlineOfflineEnabled);
            }
            // The raw value is stored even for Full or Locked users. It takes effect only while
            // the access is Protected.
            set { mOnlineOfflineEnabled = value; }
        }

        /// <summary>
        /// Gets or sets whether saving the current job on the vision system is allowed while online.
        /// </summary>
        public bool OnlineJobSaveEnabled
        {
            get { return mOnlineJobSaveEnabled; }
            set { mOnlineJobSaveEnabled = value; }
        }

        // The characters allowed in the user name or password other than letters and digits.
        private static readonly char[] userExtraValidChars = new char[] {'_', '-'};


        /// <summary>
        /// Checks if the given character is valid in a user name or password.
        /// </summary>
        /// <param name="c">The character to check.</param>
        /// <returns>True if the character is a valid password or user name character, otherwise false.</returns>
        public static bool IsValidUserNameOrPasswordChar(char c)
        {
            bool isValid = false;
            // char.IsLetterOrDigit also accepts non-ASCII letters and digits. The byte-count check
            // in IsValidUserNameOrPassword then limits the encoded length.
            if (char.IsLetterOrDigit(c))
            {
                isValid = true;
            }
            else
            {
                for (int i = 0; (i < userExtraValidChars.Length) && !isValid; i++)
                {
                    if (userExtraValidChars[i].Equals(c))
                    {
                        isValid = true;
                    }
                }
            }
            return isValid;
        }


        /// <summary>
        /// Checks if the given string is a valid user name.
        /// </summary>
        /// <param name="s">The string to check.</param>
        /// <returns>True if the string is a valid user name, otherwise false.</returns>
        public static bool IsValidUserName(string s)
        {
            return IsValidUserNameOrPassword(s, false);
        }


        /// <summary>
        /// Checks if the given string is a valid password.
        /// </summary>
        /// <param name="s">The string to check.</param>
        /// <returns>True if the string is a valid password, otherwise false.</returns>
        public static bool IsValidPassword(string s)
        {
            return IsValidUserNameOrPassword(s, true);
        }


        // Assumes the string is a valid ASCII string at this point.
        private static bool IsValidUserNameOrPassword(string s, bool allowZeroLength)
        {
            bool valid = true;

            int minLength;

            // Passwords may be empty and user names may not. This is the only difference between
            // the two checks.
            if (allowZeroLength) {
                minLength = 0;
            } else {
                minLength = 1;
            }

            // Null is treated as empty here, so a null password passes and a null name fails.
            if( s == null ) {

              s = string.Empty;

            }

            // Make sure the number of bytes in the string stays with the isp device.
            Encoding encodingUserName = IspEncoding.GetEncoding();

            // The limit counts encoded bytes, not characters, so that the value fits the 16-byte
            // device field with its null. For example, 15 ASCII characters are accepted and 16 are
            // rejected.
            if ((s.Length >= minLength) &&
              encodingUserName.GetByteCount(s) <= MaxUserNameLength)
            {
                for (int i = 0; i < s.Length; i++)
                {
                    if (!IsValidUserNameOrPasswordChar(s[i]))
                    {
                        valid = false;
                        break;
                    }
                }
            }
            else
            {
                valid = false;
            }

            return valid;
        }


        /// <summary>
        /// Used internally to replace the == method, which is not available to users externally. Checks
        /// for equivalence of all the data members ignoring the class reference.
        /// </summary>
        /// <param name="userSettings">The instance of SolmetorUser to compare this instance to.</param>
        /// <returns>True if all data members are equal, otherwise false.</returns>
        internal bool IsEqual(SolmetorUser userSettings) {
            // The raw mOnlineOfflineEnabled is compared, not the access-dependent
            // OnlineOfflineEnabled property.
            return mName == userSettings.mName &&
              mPassword == userSettings.mPassword &&
              mAccess == userSettings.mAccess &&
              mFtpReadEnabled == userSettings.mFtpReadEnabled &&
              mFtpWriteEnabled == userSettings.mFtpWriteEnabled &&
              mCustomViewDefaultEnabled == userSettings.mCustomViewDefaultEnabled &&
              mOnlineOfflineEnabled == userSettings.mOnlineOfflineEnabled &&
              mOnlineJobSaveEnabled == userSettings.mOnlineJobSaveEnabled;
        }


        /// <summary>
        /// Creates a deep copy of this SolmetorUser object.
        /// </summary>
        public object Clone()
        {
            // Strings are immutable, so a field copy is enough to make the clone independent.
            SolmetorUser copy = new SolmetorUser(this);
            return copy;
        }
    }
}
