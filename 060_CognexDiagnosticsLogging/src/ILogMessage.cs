using System;
using System.Collections.Generic;

namespace Cognex.Diagnostics.Logging
{
   /// <summary>
   /// Interface representing a detailed logging message.
   /// </summary>
   public interface ILogMessage
   {
      #region Properties

      /// <summary>
      /// Gets the timestamp associated with the log message.
      /// </summary>
      DateTime Timestamp { get;  }

      /// <summary>
      /// Gets the descriptive message.
      /// </summary>
      string Message { get; }

      /// <summary>
      /// Gets the list of additional properties associated with the message.
      /// </summary>
      IDictionary<object, object> Properties { get; }

      /// <summary>
      /// Gets the indication of the severity level of the log message.
      /// </summary>
      LogLevel Level { get; }

      /// <summary>
      /// Gets the exception associated with the log message.
      /// </summary>
      Exception Exception { get; }

      #endregion
   }
}
