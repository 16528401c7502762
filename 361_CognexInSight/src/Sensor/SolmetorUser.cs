/*
 * Holds one sensor user's account: a name, a password, an access level and several permission
 * flags. The Name and Password setters reject null and run a shared validator that checks the
 * length in encoded bytes and then each character, and the Access setter accepts only three enum
 * values. The public constructors go through Initialize, so name and password are validated there.
 * The parameterless and copy constructors assign fields directly. Clone uses the copy constructor,
 * and IsEqual compares all eight stored fields.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Security;
using System.Security.Cryptography.X509Certificates;

using Cognex.InSight.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Sensor
{
/**
 *
 * @brief  SolmetorUser
 *
 * Used to describe the list of sensor user names and passwords accepted by the
 * <idref name="WriteUserSettings"/> method of the InSight sensor.
 */
//@group _38_Sensor_Configuration
[Serializable]
  [Guid("11C3C515-4D12-48e5-8508-3C31CA7A9EF4")]
  public sealed class SolmetorUser : ICloneable
  {
    /// <summary>
    /// The 16 counts a terminating null, so the usable limit below is 15.
    /// </summary>
    internal const int MAX_NAME_LENGTH_W_NULL = 16;
    
    /// <summary>
    /// Only these two characters are accepted besides letters and digits.
    /// </summary>
    static readonly char[] userExtraValidChars = new char[] {'_', '-'};

 	/**
 	 *
 	 * @brief MaxUserNameLength, MaxPasswordLength
 	 *
 	 */
    public const int MaxUserNameLength = MAX_NAME_LENGTH_W_NULL - 1;
    /// <summary>
    /// The validator checks passwords against MaxUserNameLength, so keep the two limits equal.
    /// </summary>
    public const int MaxPasswordLength = MAX_NAME_LENGTH_W_NULL - 1;

    // Construction
    public SolmetorUser(string name, string password, SolmetorInSightSecurityAccess access, bool ftpReadEnabled, bool ftpWriteEnabled, bool customViewDefaultEnabled)
    {
      // This goes through the public six-flag Initialize, which sets online/offline to true and
      // online job save to false.
      Initialize(name, password, access, ftpReadEnabled, ftpWriteEnabled, customViewDefaultEnabled);
    }	

    /// <summary>
    /// Copies field by field without validation; Clone relies on this. Sharing the string
    /// references is fine because strings are immutable.
    /// </summary>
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
	
	/**
 	 *
 	 * @brief SolmetorUser
 	 *
 	 */
    public SolmetorUser()
    {
        // These defaults are assigned straight to the fields, so the Name and Password checks do
        // not run here.
        mName = "";
        mPassword = "";
        mAccess = SolmetorInSightSecurityAccess.Full;
        mFtpReadEnabled = true;
        mFtpWriteEnabled = true;
        mCustomViewDefaultEnabled = true;
        mOnlineOfflineEnabled = true;
        mOnlineJobSaveEnabled = false;
    }
	
	/**
 	 *
 	 * @brief SolmetorUser
 	 *
 	 */
    public SolmetorUser(string name, string password, SolmetorInSightSecurityAccess access, bool ftpReadEnabled, bool ftpWriteEnabled, bool customViewDefaultEnabled, bool onlineOfflineEnabled)
    {
        Initialize(name, password, access, ftpReadEnabled, ftpWriteEnabled, customViewDefaultEnabled, onlineOfflineEnabled, false);
    }

	/**
 	 *
 	 * @brief SolmetorUser
 	 *
 	 */
    public SolmetorUser(string name, string password, SolmetorInSightSecurityAccess access, bool ftpReadEnabled, bool ftpWriteEnabled, bool customViewDefaultEnabled, bool onlineOfflineEnabled, bool onlineJobSaveEnabled)
    {
        Initialize(name, password, access, ftpReadEnabled, ftpWriteEnabled, customViewDefaultEnabled, onlineOfflineEnabled, onlineJobSaveEnabled);
    }
	
    // Initialization
	/**
 	 *
 	 * @brief Initialize
 	 *
 	 */
    public void Initialize(string name, string password, SolmetorInSightSecurityAccess access, bool ftpReadEnabled, bool ftpWriteEnabled, bool customViewDefaultEnabled)
    {
        // Passes true for online/offline and false for online job save, matching the six-flag
        // constructor.
        Initialize(name, password, access, ftpReadEnabled, ftpWriteEnabled, customViewDefaultEnabled, true, false);
    }

	/**
 	 *
 	 * @brief Initialize
 	 *
 	 */
    void Initialize(string name, string password, SolmetorInSightSecurityAccess access, bool ftpReadEnabled, bool ftpWriteEnabled, bool customViewDefaultEnabled, bool onlineOfflineEnabled, bool onlineJobSaveEnabled)
    {
      // Name and Password are set through their properties so invalid input throws. If Password
      // throws, Name has already been replaced and the later fields keep their old values.
      Name = name;
      Password = password;
      mAccess = access;
      mFtpReadEnabled = ftpReadEnabled;
      mFtpWriteEnabled = ftpWriteEnabled;
      mCustomViewDefaultEnabled = customViewDefaultEnabled;
      mOnlineOfflineEnabled = onlineOfflineEnabled;
      mOnlineJobSaveEnabled = onlineJobSaveEnabled;
    }
	
    // Properties
	/**
 	 *
 	 * @brief Name
 	 *
 	 * @copydoc doc_SolmetorUser_Name
 	 */
    public string Name
    {
      get  	         {  return mName;			}
      set           {   
      		// Null gets ArgumentNullException, while a non-null invalid name gets
      		// ArgumentException with a resource message.
      		if (value == null) throw new ArgumentNullException();
      		if (IsValidUserName(value))
		    	mName = value;		
		    else
			   throw new ArgumentException(Resources.InSight.InvalidUsername);
        }
    }


	/**
 	 *
 	 * @brief Password
 	 *
 	 * @copydoc doc_SolmetorUser_Password
 	 */
    public string Password
    {
      get      	 {  return mPassword;			}
      set
      {
        if (value == null) throw new ArgumentNullException();
        if (IsValidPassword(value))
          mPassword = value;
        else
          throw new ArgumentException(Resources.InSight.InvalidPassword);
      }
    }
	
	/**
 	 *
 	 * @brief Access
 	 *
 	 * @copydoc doc_SolmetorUser_Access
 	 */
    public SolmetorInSightSecurityAccess Access
    {
      get                {  return mAccess;            }
      set		 {
		// Any value outside these three, such as an integer cast to the enum, throws and leaves
		// mAccess unchanged.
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
	
	/**
 	 *
 	 * @brief FtpReadEnabled
 	 *
 	 * @copydoc doc_SolmetorUser_FtpReadEnabled
 	 */
    public bool FtpReadEnabled
    {
      get                { return mFtpReadEnabled; }
      set                { mFtpReadEnabled = value; }
    }
	
	/**
 	 *
 	 * @brief FtpWriteEnabled
 	 *
 	 * @copydoc doc_SolmetorUser_FtpWriteEnabled
 	 */
    public bool FtpWriteEnabled
    {
      get                { return mFtpWriteEnabled; }
      set                { mFtpWriteEnabled = value; }
    }
	
	/**
 	 *
 	 * @brief CustomViewDefaultEnabled
 	 *
 	 * @copydoc doc_SolmetorUser_CustomViewDefaultEnabled
 	 */
    public bool CustomViewDefaultEnabled
    {
      get                { return mCustomViewDefaultEnabled; }
      set                { mCustomViewDefaultEnabled = value; }
    }

	/**
 	 *
 	 * @brief OnlineOfflineEnabled
 	 *
 	 * @copydoc doc_SolmetorUser_OnlineOfflineEnabled
 	 */
    public bool OnlineOfflineEnabled
    {
      // Returns the effective permission rather than the stored flag: always true for Full, the
      // stored flag for Protected, and false for Locked or any other value. The setter still
      // stores the flag whatever the access level.
      get                {   return Access == SolmetorInSightSecurityAccess.Full ||
                                    (Access == SolmetorInSightSecurityAccess.Protected &&
                                    mOnlineOfflineEnabled);
                         }
      set                { mOnlineOfflineEnabled = value; }
    }

	/**
 	 *
 	 * @brief OnlineJobSaveEnabled
 	 *
 	 * @copydoc doc_SolmetorUser_OnlineJobSaveEnabled
 	 */
    public bool OnlineJobSaveEnabled
    {
        get            {   return mOnlineJobSaveEnabled; }
        set            {   mOnlineJobSaveEnabled = value; }
    }

	/**
 	 *
 	 * @brief IsValidUserNameOrPasswordChar
 	 *
 	 * @copydoc doc_SolmetorUser_IsValidUserNameOrPasswordChar
 	 */
	public static bool IsValidUserNameOrPasswordChar(char c)
	{
		bool rc = false; // assume failure

		// Char.IsLetterOrDigit accepts Unicode letters and digits, not only ASCII; the byte-count
		// check limits how many of them fit.
		if (Char.IsLetterOrDigit(c))
		{
		    rc = true;
		}
		else
		{
 		    // The `!rc` condition ends the scan at the first match.
 		    for (int i = 0; i < SolmetorUser.userExtraValidChars.Length && !rc; i++)
		    {
			    if (SolmetorUser.userExtraValidChars[i] == c)
				    rc = true;
		    }
		}

		return rc;
	}

	/**
 	 *
 	 * @brief IsValidUserName
 	 *
 	 * @copydoc doc_SolmetorUser_IsValidUserName
 	 */
    public static bool IsValidUserName(string s)
    {
      return IsValidUserNameOrPassword(s, false);
    }

	/**
 	 *
 	 * @brief IsValidPassword
 	 *
 	 * @copydoc doc_SolmetorUser_IsValidPassword
 	 */
    public static bool IsValidPassword(string s)
    {
      return IsValidUserNameOrPassword(s, true);
    }

    static bool IsValidUserNameOrPassword(string s, bool allowZeroLength)
    {
      bool rc = true;

      // A user name needs at least one character, while a password may be empty.
      int minLength = (allowZeroLength) ? 0 : 1;

      // Null is treated as empty, so IsValidPassword(null) returns true and IsValidUserName(null)
      // returns false. The property setters reject null before this point.
      if(s == null)
        s = string.Empty;

      Encoding encoding = IspEncoding.GetEncoding();

      // Length is measured in bytes of the IspEncoding encoding, not in chars. For example, 15
      // one-byte characters pass, 16 fail, and 8 characters that each encode to two bytes (16
      // bytes) also fail.
      if ((s.Length >= minLength) && encoding.GetByteCount(s) <= SolmetorUser.MaxUserNameLength)
      {
        // Check all chars
        for (int i = 0; i < s.Length; i++)
        {
          // A single invalid character rejects the whole string; the loop stops there.
          if (!IsValidUserNameOrPasswordChar(s[i]))
          {
            rc = false;
            break;
          }
        }
      }
	    else
	    {
	        rc = false;
	    }
      
    	return rc;
    }
    
	/// <summary>
	/// Compares the raw stored fields, not the getters. A Locked user whose stored online/offline
	/// flags differ counts as unequal, even though OnlineOfflineEnabled returns false for both.
	/// </summary>
	internal bool IsEqual(SolmetorUser userSettings)
	{
        return mName == userSettings.mName &&
                mPassword == userSettings.mPassword &&
                mAccess == userSettings.mAccess &&
                mFtpReadEnabled == userSettings.mFtpReadEnabled &&
                mFtpWriteEnabled == userSettings.mFtpWriteEnabled &&
                mCustomViewDefaultEnabled == userSettings.mCustomViewDefaultEnabled &&
                mOnlineOfflineEnabled == userSettings.mOnlineOfflineEnabled && 
                mOnlineJobSaveEnabled == userSettings.mOnlineJobSaveEnabled;
	}
	
	/**
 	 *
 	 * @brief Clone
 	 *
 	 * @copydoc doc_SolmetorUser_Clone
 	 */
    public object Clone()
    {
      // Returns object as ICloneable requires, so callers must cast back to SolmetorUser.
      return new SolmetorUser(this);
    }
	
    private string mName;
    private string mPassword;
    private SolmetorInSightSecurityAccess mAccess;
    private bool mFtpReadEnabled;
    private bool mFtpWriteEnabled;
    private bool mCustomViewDefaultEnabled;
    private bool mOnlineOfflineEnabled;
    private bool mOnlineJobSaveEnabled;
  }
}
