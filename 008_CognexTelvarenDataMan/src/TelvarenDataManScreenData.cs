using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms; 

using Cognex.DataMan.SDK;
using Cognex.DataMan.SDK.Events;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.DataMan;

namespace Cognex.Telvaren.DataMan
{
    /// <summary>
    /// utilities for standalone DataManComponent App
    /// </summary>
    class TelvarenDataManScreenData
    {
      #region Events signaled by TelvarenDataManSystem

      /// <summary>
      /// delegate for connect change handler
      /// </summary>
      /// <param name="connected"></param>
      public delegate void ConnectChangedHandler(bool connected);

      /// <summary>
      /// Raised from the Connect or Disconnect methods or reception on the status of the connection.
      /// </summary>
      public event ConnectChangedHandler _connectChanged;

      /// <summary>
      /// call to signal connect changed
      /// </summary>
      /// <param name="connected"></param>
      public void ConnectChanged(bool connected)
      {
          // Replies still pending on a lost connection are no longer expected, so their tracked
          // commands are dropped.
          if (!connected)
          {
              lock (_dmccCommands)
              {
                  _dmccCommands.Clear();
              }
          }

          // The event is raised after clearing, so handlers already see an empty pending-command
          // table.
          if (_connectChanged != null)
              _connectChanged(connected);
      }


      /// <summary>
      /// delegate for init system
      /// </summary>
      public delegate void StartInitSystemHandler();

      /// <summary>
      /// init system
      /// </summary>
      public event StartInitSystemHandler _startInitSystem;

      /// <summary>
      /// call to init system
      /// </summary>
      public void StartInitSystem()
      {
          if (_startInitSystem != null)
              _startInitSystem();
      }

      #endregion

      #region Additional Information

      /// <summary>
      /// delegate for train code off handler
      /// </summary>
      public delegate void TrainCodeOffHandler();
      /// <summary>
      /// for train code off
      /// </summary>
      public TrainCodeOffHandler _trainCodeOffHandler;

      /// <summary>
      /// delegate for add handler
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="args"></param>
      public delegate void AddHandler(object sender, DmccResponseArrivedEventArgs args);

      /// <summary>
      /// for add
      /// </summary>
      public AddHandler _addHandler;

      /// <summary>
      /// Maps the id of a sent command, as a string, to its command text until the reply comes in;
      /// access is locked because replies arrive through events.
      /// </summary>
      private Hashtable _dmccCommands = new Hashtable();

      /// <summary>
      /// execute DMCC command and store its ID
      /// </summary>
      /// <param name="cmd"></param>
      /// <returns></returns>
      public string SendDmcc(string cmd)
      {
          string result = string.Empty;

          // The send and the bookkeeping happen under the system lock, so a command id is recorded
          // before another send can take place.
          lock (_theSystem)
          {
              int id = _theSystem.SendDmcc(cmd);
              result = id.ToString();
              lock (_dmccCommands)
              {
                  // Hashtable.Add throws if the id is still pending from an earlier send.
                  _dmccCommands.Add(result, cmd);
              }
          }

          return result;
      }

      /// <summary>
      /// delegate for check dmcc
      /// </summary>
      /// <param name="error_message"></param>
      public delegate void CheckDmccDelegate(string error_message);

      /// <summary>
      /// check DMCC response status
      /// </summary>
      /// <param name="args"></param>
      /// <param name="error_handler"></param>
      /// <returns>true if status is ok</returns>
      public bool CheckDmcc(DmccResponseArrivedEventArgs args, CheckDmccDelegate error_handler)
      {
          object sent_dmcc;
          lock (_dmccCommands)
          {
              // The entry is removed whether or not the command succeeded; an unknown id reads as
              // null and nothing is removed.
              sent_dmcc = _dmccCommands[args.Id];
              _dmccCommands.Remove(args.Id);
          }

          // Only the status "0" counts as success.
          if (args.Status != "0")
          {
              // A failed reply with no tracked command returns false without calling the error
              // handler.
              if (sent_dmcc != null)
              {
                  error_handler(string.Format(Strings.DMCC_NOK, sent_dmcc.ToString()));
              }

              // Failure
              return false;
          }

          // Success
          return true;
      }

      /// <summary>
      /// check DMCC response status
      /// </summary>
      /// <param name="control">parent</param>
      /// <param name="args"></param>
      /// <param name="err_msg"></param>
      /// <returns></returns>
      public bool CheckDmcc(Control control, DmccResponseArrivedEventArgs args, bool err_msg)
      {
          return CheckDmcc(args, (error_message) =>
          {
              // When err_msg is false, failures still return false but show no message.
              if (err_msg)
              {
                  TelvarenMessageBox.Show(control, error_message, "", MessageBoxButtons.OK, null);
              }
          });
      }

      /// <summary>
      /// check DMCC response status
      /// </summary>
      /// <param name="control"></param>
      /// <param name="args"></param>
      /// <returns></returns>
      public bool CheckDmcc(Control control, DmccResponseArrivedEventArgs args)
      {
          return CheckDmcc(control, args, true);
      }

      #endregion


      public TelvarenDataManSystem _mainSystem; // Our parent, not the upper level system.
      public ITelvarenScreenContainer _mainScreen;
      public DataManSystem _theSystem; // Universal SDK System
      public bool _initSystem;
      public string _address; //device name or "auto"
      public bool _trainLatched;
      public TelvarenDataManConfigurationScreen _configurationScreen;
      public bool _showImage;
      public bool _showText;
      public bool _filmstripEnabled;
      public bool _captureReadsToFilmstrip;
      public bool _captureNoReadsToFilmstrip;
      public bool _saveConfigurationToUSB;
      public int _pageSize;
      public TelvarenScrollableLabel _infoLabel;

      public bool _filmstripServiceRequested;
    }
}
