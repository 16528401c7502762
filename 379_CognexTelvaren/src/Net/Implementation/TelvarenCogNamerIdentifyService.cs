using System;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.Net.Implementation
{
   #region Class TelvarenCogNamerIdentifyService

   /// <summary>
   /// Telvaren service to identify a camera with CogNamer
   /// </summary>
   public class TelvarenCogNamerIdentifyService : TelvarenAsyncMethodBackgroundThread, ITelvarenSystemIdentifyService
   {
      string _address;
      TimeSpan _duration;
      
      public TelvarenCogNamerIdentifyService(string hostName)
         : base(null)
      {
         _address = hostName;
      }

      #region ITelvarenSystemIdentifyService Members

      public ITelvarenAsyncMethod BeginIdentify(TimeSpan duration)
      {
         _duration = duration;
         return this;
      }

      #endregion ITelvarenSystemIdentifyService Members


      /// <summary>
      /// Ask the device to identify itself for the given duration
      /// </summary>
      /// <param name="state"></param>
      protected override void DoTask(object state)
      {
         // Do the message update with an identify request
         TelvarenCogNamerListener.IdentifyDevice(_address, _duration, AbortEvent);
      }

      void StatusUpdate(string status)
      {
         StatusMessage = status;
      }      
   }
   #endregion Class TelvarenCogNamerIdentifyService
}
