using System;
using System.Linq;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.Net.Implementation
{
   #region Class TelvarenCogNamerChangeSettingsService

   /// <summary>
   /// Telvaren service to change the network settings of a camera with CogNamer
   /// </summary>
   public class TelvarenCogNamerChangeSettingsService : TelvarenAsyncMethodBackgroundThread, ITelvarenSystemChangeEthernetSettingsService
   {
      string _address;
      TelvarenEthernetSettings _newSettings;
      string _username;
      string _password;
      int _percentComplete;

      public TelvarenCogNamerChangeSettingsService(string hostName, string username, string password)
         : base(null)
      {
         _address = hostName;
         _username = username;
         _password = password;
      }

      #region ITelvarenSystemChangeEthernetSettingsService Members

      public ITelvarenAsyncMethod BeginChange(TelvarenEthernetSettings settings)
      {
         _newSettings = settings;
         return this;
      }

      #endregion ITelvarenSystemChangeEthernetSettingsService Members


      /// <summary>
      /// Send the new network settings to the device
      /// </summary>
      /// <param name="state"></param>
      protected override void DoTask(object state)
      {
         // Do the message update with a change ethernet settings
         TelvarenCogNamerListener.ChangeNetworkSettings(_address, _username, _password, _newSettings, AbortEvent, StatusUpdate);
      }

      private void StatusUpdate(string status)
      {
         // increment this to show progress
         _percentComplete += 34;
         PercentComplete = Math.Min(_percentComplete, 100);
         StatusMessage = status;
      }
   }
   #endregion Class TelvarenCogNamerChangeSettingsService
}
