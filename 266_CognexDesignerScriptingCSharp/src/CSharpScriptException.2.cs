using System;

using System.Runtime.Serialization;

using ICSharpCode.NRefactory;


namespace Cognex.Designer.Scripting.CSharp
{
	///<summary>
	/// Exception class to accommodate script errors.
	///</summary>
	[Serializable]
	public class CSharpScriptException : Exception
	{
		/// <summary>
		/// Holds the script position of the error. Constructors that take no location leave it at
		/// the default TextLocation value, so callers cannot tell "no location given" from a real
		/// position by type alone.
		/// </summary>
		private TextLocation errorLocation;
		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpScriptException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public CSharpScriptException( string message ) : base( message )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpScriptException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="innerException">The exception that is the cause of the current exception, or <see langword="null"/> if no inner exception is specified.</param>
		public CSharpScriptException( string message, Exception innerException ) : base( message, innerException )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpScriptException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="location">The location of the error in the script.</param>
		public CSharpScriptException( string message, TextLocation location ) : this( message )
		{
			// Set after the message-only constructor has run, so the base message is in place
			// before the location is attached.
			this.ErrorLocation = location;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpScriptException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="location">The location of the error in the script.</param>
		/// <param name="innerException">The exception that is the cause of the current exception, or <see langword="null"/> if no inner exception is specified.</param>
		public CSharpScriptException( string message, TextLocation location, Exception innerException ) : this( message, innerException )
		{
			// Same order as the two-argument overload: the inner exception is passed to the base
			// first, then the location is stored.
			this.ErrorLocation = location;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpScriptException"/> class with
		/// serialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
		public CSharpScriptException( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		/// <summary>
		/// Gets the location of the script error
		/// </summary>
		public TextLocation ErrorLocation
		{
			// Returns the stored value unchanged; TextLocation is a value type, so callers get
			// their own copy.
			get
			{
				return this.errorLocation;
			}
			// Private so the location can only be fixed at construction and cannot change after
			// the exception is thrown.
			private set
			{
				this.errorLocation = value;
			}
		}
	}
}
