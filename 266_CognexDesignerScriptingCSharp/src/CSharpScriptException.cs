namespace Cognex.Designer.Scripting.CSharp
{
  using System;
  using System.Runtime.Serialization;
  using ICSharpCode.NRefactory;

  /// <summary>
  /// Exception thrown by the C# script compiler.
  /// </summary>
  [Serializable]
  public class CSharpScriptException : Exception
  {
    /// <summary>
    /// Stays at its default value when a constructor without a location is used, so that case
    /// cannot be told apart from a location passed in with that same value.
    /// </summary>
    private TextLocation _location;

    /// <overloads>Initializes a new instance of the
    /// <see cref="CSharpScriptException" /> class.</overloads>
    /// <summary>Initializes a new instance of the
    /// <see cref="CSharpScriptException" /> class.</summary>
    /// <param name="message">A <see cref="String" /> containing the error
    /// message.</param>
    public CSharpScriptException(string message)
      : base(message)
    {
    }

    /// <summary>Initializes a new instance of the
    /// <see cref="CSharpScriptException" /> class.</summary>
    /// <param name="message">A <see cref="String" /> containing the error
    /// message.</param>
    /// <param name="innerException">The <see cref="Exception" /> that caused
    /// this exception.</param>
    public CSharpScriptException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    /// <summary>Initializes a new instance of the
    /// <see cref="CSharpScriptException" /> class.</summary>
    /// <param name="message">A <see cref="String" /> containing the error
    /// message.</param>
    /// <param name="location">The <see cref="TextLocation" /> at which the
    /// error occurred.</param>
    public CSharpScriptException(string message, TextLocation location)
      : this(message)
    {
      // Only a constructor can supply the location, and it is stored after the message-only
      // constructor has run.
      this.ErrorLocation = location;
    }

    /// <summary>Initializes a new instance of the
    /// <see cref="CSharpScriptException" /> class.</summary>
    /// <param name="message">A <see cref="String" /> containing the error
    /// message.</param>
    /// <param name="location">The <see cref="TextLocation" /> at which the
    /// error occurred.</param>
    /// <param name="innerException">The <see cref="Exception" /> that caused
    /// this exception.</param>
    public CSharpScriptException(
      string message, TextLocation location, Exception innerException)
      : this(message, innerException)
    {
      // Same as the two-argument form, but the inner exception also reaches the base class, so the
      // underlying failure stays available through InnerException.
      this.ErrorLocation = location;
    }

    /// <summary>Initializes a new instance of the
    /// <see cref="CSharpScriptException" /> class.</summary>
    /// <param name="info">The <see cref="SerializationInfo" /> that holds the
    /// serialized object data about the exception being thrown.</param>
    /// <param name="context">The <see cref="StreamingContext" /> that
    /// contains contextual information about the source or
    /// destination.</param>
    public CSharpScriptException(
      SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    /// <summary>Gets the <see cref="TextLocation" /> at which the error
    /// occurred.</summary>
    /// <value>A <see cref="TextLocation" /> at which the error occurred.
    /// </value>
    public TextLocation ErrorLocation
    {
      get
      {
        return _location;
      }

      // Private, so code outside this class can read the location but never change it after
      // construction.
      private set
      {
        _location = value;
      }
    }
  }
}
