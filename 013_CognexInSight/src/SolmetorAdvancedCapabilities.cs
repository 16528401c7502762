namespace Cognex.InSight
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;

  /// <summary>
  /// Exposes the advanced capabilities of an <see cref="SolmetorInSight"/>.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public class SolmetorAdvancedCapabilities
  {
    #region Constants

    /// <summary>
    /// Name of the FENVAVEL Mode option returned by the list option request
    /// </summary>
    public static string FENVAVEL_Mode = "FENVAVEL Mode";

    /// <summary>
    /// Name of the Secure Mode option returned by the list option request
    /// </summary>
    public static string Secure_Mode = "Secure Mode";

    /// <summary>
    /// Name of the FENVAVEL Primary Server returned by the list option request
    /// </summary>
    public static string FENVAVEL_Primary_Server = "FENVAVEL Primary Server";

    /// <summary>
    /// The string name of the Improved Password Encryption implementation capability
    /// </summary>
    public static string Improved_Password_Encryption = "Improved Password Encryption";

    #endregion Constants


    #region Fields

    private readonly bool _improvedEncryptionSupported;

    private readonly bool _fenvavelSupported;

    private readonly bool _secureModeSupported;

    private readonly bool _fenvavelMode;

    private readonly bool _secureMode;

    private readonly Uri _fenvavelServer;

    #endregion Fields

    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="SolmetorAdvancedCapabilities"/> class.
    /// </summary>
    /// <param name="fenvavelMode">True if the sensor connection is in FENVAVEL mode, otherwise false.</param>
    /// <param name="secureMode">True if the sensor connection is in secure mode, otherwise false.</param>
    /// <param name="fenvavelServer">Location of the FENVAVEL server to use for authentication.</param>
    /// <param name="fenvavelSupported">True if the sensor supports FENVAVEL mode, otherwise false.</param>
    /// <param name="secureModeSupported">True if the sensor supports secure mode, otherwise false.</param>
    /// <param name="improvedEncryptionSupported">True if the sensor supports improved encryption, otherwise false.</param>
    public SolmetorAdvancedCapabilities(bool fenvavelMode, bool secureMode, Uri fenvavelServer, bool fenvavelSupported, bool secureModeSupported, bool improvedEncryptionSupported)
    {
      // The parameterless constructor leaves every flag false and the server null.
      _fenvavelMode = fenvavelMode;
      _secureMode = secureMode;
      _fenvavelServer = fenvavelServer;
      _fenvavelSupported = fenvavelSupported;
      _secureModeSupported = secureModeSupported;
      _improvedEncryptionSupported = improvedEncryptionSupported;
    }

    /// <summary>
    /// Ctor used for testing, to keep from needing to initialize lots of arguments.
    /// </summary>
    public SolmetorAdvancedCapabilities()
    {
    }

    #endregion Construction

    #region Properties

    /// <summary>
    /// Gets a value indicating whether the sensor supports improved encryption.
    /// </summary>
    public bool ImprovedEncryptionSupported
    {
      get
      {
        return _improvedEncryptionSupported;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the sensor supports FENVAVEL authentication.
    /// </summary>
    public bool FenvavelSupported
    {
      get
      {
        return _fenvavelSupported;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the sensor supports secure mode authentication.
    /// </summary>
    public bool SecureModeSupported
    {
      get
      {
        return _secureModeSupported;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the connection to the sensor is using FENVAVEL authentication.
    /// </summary>
    public bool FenvavelMode
    {
      get
      {
        return _fenvavelMode;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the connection to the sensor is using Secure mode authentication.
    /// </summary>
    public bool SecureMode
    {
      get
      {
        return _secureMode;
      }
    }

    /// <summary>
    /// Gets the server used for FENVAVEL or Secure authentication exclusively.
    /// </summary>
    public Uri FenvavelServer
    {
      get
      {
        return _fenvavelServer;
      }
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Constructs a set of advanced capabilities from a valid set of attribute key-values pairs.
    /// </summary>
    /// <param name="attributes">Attribute key-value pairs that can be used to construct a set of advanced capabilities.</param>
    /// <returns>A constructed set of advanced capabilities.</returns>
    public static SolmetorAdvancedCapabilities Create(IDictionary attributes)
    {
      // FENVAVEL mode is checked first, so when both FENVAVEL and Secure modes are set, FENVAVEL wins. A missing
      // or non-bool value counts as false.
      if ((attributes[FENVAVEL_Mode] as bool?).GetValueOrDefault())
      {
        return Fenvavel((attributes[FENVAVEL_Mode] as bool?).GetValueOrDefault(), new Uri("ldap://" + (string)attributes[FENVAVEL_Primary_Server]));
      }

      if ((attributes[Secure_Mode] as bool?).GetValueOrDefault())
      {
        // Secure mode reuses the FENVAVEL primary server key for its server address.
        return Secure((attributes[Secure_Mode] as bool?).GetValueOrDefault(), new Uri("ldap://" + (string)attributes[FENVAVEL_Primary_Server]));
      }

      if ((attributes[Improved_Password_Encryption] as bool?).GetValueOrDefault())
      {
        return ImprovedEncryption();
      }

      // Returns null when none of the capabilities is reported, so callers must check for null.
      return null;
    }

    private static SolmetorAdvancedCapabilities ImprovedEncryption()
    {
      return new SolmetorAdvancedCapabilities(false, false, null, false, false, true);
    }

    private static SolmetorAdvancedCapabilities Fenvavel(bool inFenvavelMode, Uri server)
    {
      // FENVAVEL implies improved encryption support but not secure mode support.
      return new SolmetorAdvancedCapabilities(inFenvavelMode, false, server, true, false, true);
    }

    private static SolmetorAdvancedCapabilities Secure(bool inSecureMode, Uri server)
    {
      // Secure mode reports FENVAVEL, secure mode and improved encryption as all supported.
      return new SolmetorAdvancedCapabilities(false, inSecureMode, server, true, true, true);
    }

    #endregion Methods
  }
}
