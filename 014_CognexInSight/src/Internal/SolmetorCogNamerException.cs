using System;
using System.Runtime.InteropServices;

using Cognex.InSight;
using Cognex.InSight.Internal;
using Res = Cognex.InSight.Internal.Resources.Strings.NetworkMonitor;

namespace Cognex.InSight.Internal
{
///<summary>
/// This exception is thrown when a naming service request fails.
///</summary>
[ComVisible(false)]
[global::System.Serializable]
public class SolmetorCogNamerException : SolmetorException
{
  private readonly CogNamerErrorCode mErrorCode;

  ///<summary>
  /// Initializes a new instance of the <see cref="SolmetorCogNamerException"/> class.
  ///</summary>
  [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
  public SolmetorCogNamerException ()
  {
    // The parameterless form records Success, so a caller reading CogNamerErrorCode on such an
    // instance cannot tell it apart from a request that did not fail.
    this.mErrorCode = CogNamerErrorCode.Success;
  }

  ///<summary>
  /// Initializes a new instance of the <see cref="SolmetorCogNamerException"/> class.
  ///</summary>
  public SolmetorCogNamerException (CogNamerErrorCode errorCode) : base (GetErrorString (errorCode))
  {
    // The code is kept alongside the message so callers can branch on it without parsing localized
    // text.
    this.mErrorCode = errorCode;
  }

  /// <summary>
  /// The error code associated with the failure.
  /// </summary>
  public CogNamerErrorCode CogNamerErrorCode
  {
    get
    {
      return this.mErrorCode;
    }
  }

  private static string GetErrorString (CogNamerErrorCode errorCode)
  {
    // Codes with no localized string fall back to the enum name, so new codes still produce a
    // message instead of an empty one.
    switch (errorCode)
    {
      case CogNamerErrorCode.Failed:
        return Res.CogNamerErrorCode.Failed ();
      case CogNamerErrorCode.ErrorUnsupportedCommand:
        return Res.CogNamerErrorCode.ErrorUnsupportedCommand ();
      case CogNamerErrorCode.ErrorInvalidUsername:
        return Res.CogNamerErrorCode.ErrorInvalidUsername ();
      case CogNamerErrorCode.ErrorInvalidPassword:
        return Res.CogNamerErrorCode.ErrorInvalidPassword ();
      case CogNamerErrorCode.ErrorInsufficientPrivilege:
        return Res.CogNamerErrorCode.ErrorInsufficientPrivilege ();
      case CogNamerErrorCode.ErrorInvalidNetworkSettings:
        return Res.CogNamerErrorCode.ErrorInvalidNetworkSettings ();
      case CogNamerErrorCode.ErrorMissingRequiredRecord:
        return Res.CogNamerErrorCode.ErrorMissingRequiredRecord ();
      default:
        return errorCode.ToString ();
    }
  }

  ///<summary>
  /// Initializes a new instance of the <see cref="SolmetorCogNamerException"/> class.
  ///</summary>
  [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
    public SolmetorCogNamerException (string message) : base (message)
  {
  }
}
}
