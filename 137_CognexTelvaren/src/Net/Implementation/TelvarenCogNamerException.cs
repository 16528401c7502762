using System;
using System.ComponentModel;

using Cognex.Telvaren.Common;

namespace Cognex.Telvaren.Net.Implementation
{
  /// <summary>
  /// An exception originating from the Cognex Net Command API.
  /// </summary>
  [CoverageExclude]
  [Serializable]
  public class TelvarenCogNamerException : Exceptions.TelvarenException
  {
    readonly TelvarenCogNamerErrorCode _errorCode;

    /// <summary>
    /// Initializes a new instance of the <see cref="TelvarenCogNamerException"/> class.
    /// </summary>
    public TelvarenCogNamerException()
    {
      // A parameterless exception reports Success, which is also the code left by the string-only
      // constructor.
      _errorCode = TelvarenCogNamerErrorCode.Success;
    }

    /// <summary>
    /// Creates a new TelvarenCogNamerException exception with the specified error string.
    /// </summary>
    public TelvarenCogNamerException(TelvarenCogNamerErrorCode errorCode)
      : base(GetErrorString(errorCode))
    {
      _errorCode = errorCode;
    }

    /// <summary>
    /// The traditional error number associated with the exception.
    /// </summary>
    public override int ErrorNumber
    {
      get
      {
        return (int) _errorCode;
      }
    }

    /// <summary>
    /// Returns the error string associated with the error code.
    /// </summary>
    protected static string GetErrorString(TelvarenCogNamerErrorCode errorCode)
    {
      switch (errorCode)
      {
        case TelvarenCogNamerErrorCode.Failed:
          return Strings.CogNamerErrorCode_Failed;
        case TelvarenCogNamerErrorCode.ErrorUnsupportedCommand:
          return Strings.CogNamerErrorCode_ErrorUnsupportedCommand;
        case TelvarenCogNamerErrorCode.ErrorInvalidUsername:
          return Strings.CogNamerErrorCode_ErrorInvalidUsername;
        case TelvarenCogNamerErrorCode.ErrorInvalidPassword:
          return Strings.CogNamerErrorCode_ErrorInvalidPassword;
        case TelvarenCogNamerErrorCode.ErrorInsufficientPrivilege:
          return Strings.CogNamerErrorCode_ErrorInsufficientPrivilege;
        case TelvarenCogNamerErrorCode.ErrorInvalidNetworkSettings:
          return Strings.CogNamerErrorCode_ErrorInvalidNetworkSettings;
        case TelvarenCogNamerErrorCode.ErrorMissingRequiredRecord:
          return Strings.CogNamerErrorCode_ErrorMissingRequiredRecord;
        default:
          // Codes with no localized string fall back to the enum name; undefined numeric values
          // show as the number.
          return errorCode.ToString();
      }
    }

    /// <summary>
    /// Creates a new TelvarenCogNamerException exception with the specified message. 
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public TelvarenCogNamerException(string message)
      : base(message)
    { }

    /// <summary>
    /// Creates a new Cognex Command API client exception based on another exception.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    protected TelvarenCogNamerException(string message, TelvarenCogNamerException inner)
      : base(message, inner)
    {
      // The inner exception must not be null, since its code is read here and copied into this
      // one.
      _errorCode = inner.CogNamerErrorCode;
    }

    /// <summary>
    /// Gets the CogNamer error code.
    /// </summary>
    public TelvarenCogNamerErrorCode CogNamerErrorCode
    {
      get { return _errorCode; }
    }
  }
}
