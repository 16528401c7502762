/*
 * Holds the state shared by the DataMan configuration screens and tracks DMCC commands sent to the
 * device until their responses arrive. SendDmcc stores each command text under the id string it
 * gets back. CheckDmcc later takes that entry out and turns a non-zero response status into an
 * error message. ConnectChanged drops every pending entry on disconnect before raising its event,
 * so responses to those commands can no longer name the command that failed.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Data;

using Cognex.DataMan.SDK;
using Cognex.DataMan.SDK.Events;
using Cognex.DataMan.SDK.Utils;
using Cognex.DataMan.SDK.Discovery;

namespace Cognex.Telvaren.DataMan
{
    /// <summary>
    /// Internal data shared by DataMan configuration screens.
    /// </summary>
    internal class TelvarenDataManScreenData
    {
        public delegate void CheckDmccDelegate(string error_message);
        public delegate void ConnectChangedHandler(bool connected);
        public event ConnectChangedHandler _connectChanged;

        /// <summary>
        /// Subscribers see the pending-command table already emptied when the connection drops.
        /// </summary>
        public void ConnectChanged(bool connected)
        {
            if (!connected)
            { 
                lock(_dmccCommands)
                {
                    _dmccCommands.Clear();
                }
            }

            if (_connectChanged != null)
            {
                _connectChanged(connected);
            }
        }

        public delegate void StartInitSystemHandler();
        public event StartInitSystemHandler _startInitSystem;

        /// <summary>
        /// Nothing happens if no handler is attached.
        /// </summary>
        public void StartInitSystem()
        {
            if (_startInitSystem != null)
            {
                _startInitSystem();
            }
        }

        public TelvarenDataManScreenData()
        {
        }

        public TelvarenDataManSystem _mainSystem;
        public ITelvarenScreenContainer _mainScreen;
        public DataManSystem _theSystem;
        public bool _initSystem = false;
        public delegate void TrainCodeOffHandler();
        public TrainCodeOffHandler _trainCodeOffHandler;

        public delegate void AddHandler(Object sender, DmccResponseArrivedEventArgs args);
        public AddHandler _addHandler;
        public string _address;

        public bool _trainLatched = false;
        public TelvarenDataManConfigurationScreen _configurationScreen;

        public bool _showImage = false;
        public bool _showText = false;
        public bool _filmstripEnabled = false;
        public bool _captureReadsToFilmstrip = false;
        public bool _captureNoReadsToFilmstrip = false;
        public TelvarenScrollableLabel _infoLabel;

        /// <summary>
        /// Maps the id string returned by SendDmcc to the command text; access is guarded by
        /// locking the table itself.
        /// </summary>
        private Hashtable _dmccCommands = new Hashtable();
        /// <summary>
        /// Holds the system lock around both the send and the table insert, so the two steps happen
        /// together; Hashtable.Add throws if the same id is still pending.
        /// </summary>
        public string SendDmcc(string cmd)
        {
            string ret = String.Empty;
            lock (_theSystem)
            {
                int id = _theSystem.SendDmcc(cmd);
                ret = id.ToString();
                lock (_dmccCommands)
                {
                    _dmccCommands.Add(ret, cmd);
                }
            }
            return ret;
        }

        /// <summary>
        /// An entry matches only if args.Id equals a key SendDmcc stored; an unknown or already
        /// removed id gives a null cmd. Any status other than "0" still returns false, but the
        /// handler is only called when the command text is known.
        /// </summary>
        public bool CheckDmcc(DmccResponseArrivedEventArgs args, CheckDmccDelegate error_handler)
        {
            object cmd;
            lock (_dmccCommands)
            {
                cmd = _dmccCommands[args.Id];
                _dmccCommands.Remove(args.Id);
            }

            if (args.Status != "0")
            {
                if (cmd != null)
                {
                    error_handler(String.Format(Strings.DMCC_NOK, cmd.ToString()));
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// With err_msg false the entry is still removed and the status result returned, but no
        /// message box is shown.
        /// </summary>
        public bool CheckDmcc(Control control, DmccResponseArrivedEventArgs args, bool err_msg)
        {
            return this.CheckDmcc(args, delegate(string error_message)
            {
                if (err_msg)
                {
                    TelvarenMessageBox.Show(control, error_message, "", MessageBoxButtons.OK, null);
                }
            });
        }
            
        /// <summary>
        /// Defaults to showing the error in a message box owned by control.
        /// </summary>
        public bool CheckDmcc(Control control, DmccResponseArrivedEventArgs args)
        {
            return CheckDmcc(control, args, true);
        }

        public bool _saveConfigurationToUSB = false;

        public int _pageSize;

        public bool _filmstripServiceRequested = false;
    }
}
