using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions 
{
  // CogDoc - notice data here is parsed by a program, just follow the 
  // existing format...
  /// <summary>
  /// The exception that is thrown when the symbol tool cannot
  /// create the decoded string with the specified 
  /// DecodedStringCodePage.
  /// </summary>
  [System.Serializable()]
    public class Cog2DSymbolInvalidCodePageException : Cognex.VisionPro.Exceptions.CogException
  {

    /// <summary>
    /// Function for internal serialization.
    /// </summary>
    protected Cog2DSymbolInvalidCodePageException(SerializationInfo info, StreamingContext ctxt) : 
      base(info, ctxt) 
    {
    }

    /// <summary>
    /// Constructor with message and inner exception.
    /// </summary>
    public Cog2DSymbolInvalidCodePageException(string message, 
                                    System.Exception innerException) :
      base(message, innerException) 
    {
        }

        /// <summary>
        /// Constructor with message.
        /// </summary>
        public Cog2DSymbolInvalidCodePageException(string message)
      : base(message) 
    {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
      public Cog2DSymbolInvalidCodePageException()
    {
        }
    }
}
