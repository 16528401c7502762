using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions 
{
  // CogDoc - notice data here is parsed by a program, just follow the 
  // existing format...
  /// <summary>
  /// The exception that is thrown when 
  /// <see cref="Cog2DSymbolPattern.Symbology"/> 
  /// is set to 'DataMatrix' and the 
  /// DataMatrixAIMComplianceEnabled, DataMatrixRows,
  /// DataMatrixColumns, DataMatrixECCLevel properties
  /// do not constitute a valid combination for a DataMatrix symbol. 
  /// </summary>
  [System.Serializable()]
    public class Cog2DSymbolInvalidRowColumnException : Cognex.VisionPro.Exceptions.CogException
  {

    /// <summary>
    /// Function for internal serialization.
    /// </summary>
    protected Cog2DSymbolInvalidRowColumnException(SerializationInfo info, StreamingContext ctxt) : 
      base(info, ctxt) 
    {
    }

    /// <summary>
    /// Constructor with message and inner exception.
    /// </summary>
    public Cog2DSymbolInvalidRowColumnException(string message, 
                                    System.Exception innerException) :
      base(message, innerException) 
    {
        }

        /// <summary>
        /// Constructor with message.
        /// </summary>
        public Cog2DSymbolInvalidRowColumnException(string message)
      : base(message) 
    {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
      public Cog2DSymbolInvalidRowColumnException()
    {
        }
    }
}
