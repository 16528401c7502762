using System;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions {
  // CogDoc - notice data here is parsed by a program, just follow the 
  // existing format...
  /// <summary>
  /// The exception that is thrown when the symbol was not trained. 
  /// (<see cref="Cog2DSymbolTrainResult.Trained"/> is False.)
  /// </summary>
  [System.Serializable()]
  public class Cog2DSymbolNotTrainedException : Cognex.VisionPro.Exceptions.CogException {

    /// <summary>
    /// Function for internal serialization.
    /// </summary>
    protected Cog2DSymbolNotTrainedException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) {
    }

    /// <summary>
    /// Constructor with message and inner exception.
    /// </summary>
    public Cog2DSymbolNotTrainedException(string message, System.Exception innerException) :
      base(message, innerException) {
    }

    /// <summary>
    /// Constructor with message.
    /// </summary>
    public Cog2DSymbolNotTrainedException(string message) : base(message) {
    }

    /// <summary>
    /// Default constructor.
    /// </summary>
    public Cog2DSymbolNotTrainedException() {
    }
  }
}
