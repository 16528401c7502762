/*
 * Wraps one system information object for event handlers; it is set at construction and exposed
 * read-only.
 */
using System;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Services
{
   public class TelvarenSystemInformationEventArgs : EventArgs
   {
      readonly ITelvarenSystemInformation _sysInfo;
      public TelvarenSystemInformationEventArgs( ITelvarenSystemInformation systemInformation )
      {
   	     _sysInfo = systemInformation;
      }

      public ITelvarenSystemInformation SystemInformation
      {
   	     get { return _sysInfo; }
      }
   }
}
