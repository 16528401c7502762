using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Services;

namespace Cognex.Telvaren.Net.Implementation
{
   #region Class TelvarenCogNamerResetToDefaultsService

   /// <summary>
   /// Telvaren service to reset a camera with CogNamer back to factory defaults
   /// </summary>
   public class TelvarenCogNamerResetToDefaultService : TelvarenAsyncMethodBackgroundThread, ITelvarenSystemResetToDefaultService
   {
      string _deviceAddress;
      string _username;
      string _password;
      
      public TelvarenCogNamerResetToDefaultService(string deviceAddress, string username, string password)
         : base(null)
      {
         _deviceAddress = deviceAddress;
         _username = username;
         _password = password;
      }

      #region ITelvarenSystemResetToDefaultService Members

      ITelvarenAsyncMethod ITelvarenSystemResetToDefaultService.BeginResetToDefaults()
      {
         return this;
      }

      #endregion ITelvarenSystemResetToDefaultService Members


      /// <summary>
      /// Ask the device to reset its network settings to the defaults
      /// </summary>
      /// <param name="state"></param>
      protected override void DoTask(object state)
      {
         // Do the message update with a reset to default
         TelvarenCogNamerListener.ResetDeviceToDefaults(_deviceAddress, _username, _password, AbortEvent, StatusUpdate);
      }

      void StatusUpdate(string status)
      {
         StatusMessage = status;
      }      
   }
   #endregion Class TelvarenCogNamerResetToDefaultsService
}
