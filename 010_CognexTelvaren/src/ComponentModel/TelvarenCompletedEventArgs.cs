/*
 * Carries a finished operation's outcome to handlers: one result object and one exception, both
 * stored as passed and only read afterwards.
 */
using System;

namespace Cognex.Telvaren.ComponentModel
{
   [CoverageExcludeAttribute]
   public class TelvarenCompletedEventArgs:EventArgs 
   {
      readonly object _result;
      readonly Exception _exception;

      public TelvarenCompletedEventArgs(object result, Exception exception) 
      {
         _result = result;
         _exception = exception;
      }

      public Exception Exception { get { return _exception; } }

      public string ErrorMessage 
      { 
         get 
         { 
            // Without an exception this yields an empty string, so handlers can show it without a
            // null check.
            if (_exception != null) return _exception.Message;
            else return ""; 
         }
      }

      public object Result { get { return _result; } }
   }
}
