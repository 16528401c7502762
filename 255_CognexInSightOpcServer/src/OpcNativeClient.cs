using System;

using System.Diagnostics;

using System.Net;
using System.Net.Sockets;
using System.Globalization;

using Cognex.InSight.NativeMode;
using Cognex.InSight.Opc.Server.Resources;

namespace Cognex.InSight.Opc.Server
{
  /// <summary>
  /// Encapsulates all activity of the communication of the OPC Server with the
  /// inSight device in native mode.
  /// </summary>
  internal class OpcNativeClient : OpcBaseClient, IOpcNativeClient
  {
    #region Public types and constants

    /// <summary>
    /// Port of the native mode server on the device.
    /// </summary>
    public const int NativeModePort = 23;

    /// <summary>
    /// Write not available as return value.
    /// </summary>
    internal const int InSightWriteNotAvailable = 5;
    internal const int InSightReadNotAvailable = 6;
    #endregion

    #region Private members

    private SolmetorNativeModeClient _SolmetorNativeClient;
    private readonly string mTraceCategory;

    #endregion

    #region Constructors

    /// <summary>
    /// Create the instance of the native object given an appropriate
    /// name and inSight object.
    /// </summary>
    /// <param name="name"> name of this server</param>
    /// <param name="insight">where the data is</param>
    /// <param name="items">the tags of this server</param>
    public OpcNativeClient(string name, IInSightConnection insight, IOpcItemSet items) :
      base(name, insight, items)
    {
      _Identifier = String.Format("{0}:{1}", name, Resources.OpcServer.Write);
      mTraceCategory = String.Format("OpcNative_{0}", name);
       // Overrides the configured port, so native mode always uses 23 whatever the config says.
       Connection.Port = NativeModePort;
    }

    protected override string TraceCategory
    {
      get
      {
        return mTraceCategory;
      }
    }

    protected override void Initialize()
    {
    }

    #endregion
    
    #region OpcBaseClient members

    public override string Identifier
    {
      get
      {
        return _Identifier;
      }
    }

    /// <summary>
    /// Connect to InSight device
    /// </summary>
    protected override void Logon()
    {
      try
      {
        _Stats._NumberLogonAttempts++;

        if (_SolmetorNativeClient == null)
            _SolmetorNativeClient = new SolmetorNativeModeClient();

        if (!_SolmetorNativeClient.Connected)
        {
          TraceWithTimestampIf(_ClientSwitch.TraceInfo, "Logon - Attempting Connection");
          
          _SolmetorNativeClient.Connect(Connection.IPAddress, Connection.Username, Connection.Password );
          // The state is set only after Connect returns, so any exception below leaves the
          // previous state in place.
          ChannelState = OpcClientState.ConnectionEstablished;
          _Stats._NumberGoodLogons++;
          
          TraceWithTimestampIf(_ClientSwitch.TraceInfo, "Logon - Connected");
        }
          
      }
      catch (SolmetorInvalidLogonException ex)
      {
        TraceWithTimestampIf(_ClientSwitch.TraceError, "Logon - InvalidLogon Exception");
        _Stats._NumberInvalidLogons++;
        _Stats._NumberExceptions++;
        _Stats.LastException = ex;
        ChannelState = OpcClientState.IncorrectLogin;

        // Wrapped so that the connect loop sees one exception type for logon failures.
        throw new OpcConnectException("SolmetorNativeMode", ex);
      }
      catch (SolmetorCommunicationException ex)
      {
        TraceWithTimestampIf(_ClientSwitch.TraceError, "Logon - Communication Exception {0}", ex.Message);
        _Stats._NumberFailedConnects++;
        _Stats._NumberExceptions++;
        _Stats.LastException = ex;
        ChannelState = OpcClientState.ConnectionRejected;

        throw new OpcConnectException("SolmetorNativeModeClient.Connect", ex);
      }
      catch (Exception ex)
      { 
        TraceWithTimestampIf(_ClientSwitch.TraceError, "Logon - Exception {0}", ex);
        throw; // rethrow to allow connect loop to determine fate of reconnect
      }
    }

    /// <summary>
    /// Damn - this needs to be overridden as there is no other means to determine the
    /// native mode is connected, and this method performs some unwanted activities.
    /// </summary>
    protected override bool Process()
    {
      // We do absolutely nothing as in native mode it is the responsibility
      // of the GUI to invoke commands as well as make changes to OPC tags. 
      // We just don't do anything here.
      //
      // Tag updates in native mode via the DA interface are initiated by the WriteInsightTag method.
      return false;
    }

    protected override void Reset()
    {
      // If this channel is deliberately disconnected, drop the connection
      // and wait for a user to make a call to Connect once again. This prevents
      // the native client from attempting to connect once the server is shutdown
      if (!_ClientRunning && _SolmetorNativeClient != null)
      {
        if (_SolmetorNativeClient.Connected) _SolmetorNativeClient.Disconnect();
          // Applied only when the client is stopped, so a running client keeps its state and
          // reconnects through its loop.
          ChannelState = OpcClientState.ConnectionClosed;
      }
    }

    protected override void ShutdownClient()
    {
      _ClientRunning = false;
      Reset();
    }

    /// <summary>
    /// Get native mode response and convert its value to the
    /// value type that this client 'knows' the inSight device returns.
    /// </summary>
    /// <returns></returns>
    private int GetNativeResponse()
    {
      if (_SolmetorNativeClient.LastResponseReader == null)
      {
          TraceWithTimestampIf(InSightConnection._ConnectionIO.TraceError, "Native response contained poorly formed XML");
        // With no readable response, 0 is returned, which callers treat as not successful.
        return 0;
      }

      int responseValue = _SolmetorNativeClient.ReadStatusValue();
      Trace.WriteLineIf(InSightConnection._ConnectionIO.TraceInfo, responseValue + "\n", TraceCategory);

      return responseValue;
    }

    #endregion

    #region Native Mode Methods

    /// <summary>
    /// Write handler used by DA client to affect change to inSight device.
    /// </summary>
    /// <param name="itemHandle"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public int WriteInSightTag(int itemHandle, object value)
    {
      int responseValue = 0;

      // Writes are refused until the native logon has succeeded.
      if (_ChannelState != OpcClientState.ConnectionEstablished) return InSightWriteNotAvailable;

      IItem item = _Items[itemHandle];
      if (item == null) return InSightWriteNotAvailable;

      try
      {
        // Process the write message
        switch (item.TagType)
        {
          case OpcTag.Type.Cell:

            // Writing with non-string values has issues due to locale and because
            // Native mode does not automatically convert to the correct setting type.
            // Internally we must take scrupulous care when doing stuff.
            string valueAsString;
            // Strings are quoted and escaped in the current culture. Other types use invariant
            // culture, so for example 1.5 is always sent as "1.5".
            if (item.DataType == OpcTag.DataType.String)
              valueAsString = String.Format("\"{0}\"", EscapeStringLiteral(Convert.ToString(value, CultureInfo.CurrentCulture)));
            else
              valueAsString = Convert.ToString(value, CultureInfo.InvariantCulture);

            // Leave off use of single quotes... they are literal in this context
            string scmd = String.Format("ev SetCellValue(\"{0}\",{1})\r\n", item.Name, RemoveLineBreaks(valueAsString));
            NativeWrite(scmd);
            _Stats._NumSends++;

            // Read the inline response
            responseValue = GetNativeResponse();
            break;

          case OpcTag.Type.Trigger:
            NativeWrite("se" + Convert.ToInt32(value, CultureInfo.InvariantCulture) + "\r\n");

            responseValue = GetNativeResponse();
            break;

          case OpcTag.Type.Online:

            int onlineVal = Convert.ToInt32(value, CultureInfo.InvariantCulture);
            // Any non-zero value goes online. For example, 7 is sent as "so 1".
            if (onlineVal != 0) onlineVal = 1;

            // Leave off use of single quotes... they are literal in this context
            NativeWrite("so " + onlineVal.ToString() + "\r\n");
            _Stats._NumSends++;

            // Read the inline response
            responseValue = GetNativeResponse();

            // ResponseValue may be -5 in the case where there are no results
            // in which case we'll just treat the write as successful as subsequent 
            // activity will indicate if there is a problem.
            if (responseValue == -5) responseValue = 1;

            break;

          case OpcTag.Type.LiveMode:
            int liveMode = Convert.ToInt32(value, CultureInfo.InvariantCulture);

            // Per Best Practices Guide
            if (liveMode != 0) liveMode = 1;

            // Leave off use of single quotes... they are literal in this context
            NativeWrite("PUT LIVE " + liveMode.ToString(CultureInfo.InvariantCulture) + "\r\n");
            _Stats._NumSends++;

            // Read the inline response
            responseValue = GetNativeResponse();
            break;

          case OpcTag.Type.JobName:

            // Other JobName-typed names write nothing and return 0.
            switch (item.Name)
            {
              case "JobName":
                // Write the job name
                NativeWrite("LF" + RemoveLineBreaks(Convert.ToString(value, CultureInfo.CurrentCulture)) + "\r\n");
                _Stats._NumSends++;

                // Read the inline response
                responseValue = GetNativeResponse();
                break;

              case "SaveJobAs":
                NativeWrite("TF" + RemoveLineBreaks(Convert.ToString(value, CultureInfo.CurrentCulture)) + "\r\n");
                _Stats._NumSends++;

                // Read the inline response
                responseValue = GetNativeResponse();
                break;

            } // save jobas vs joblaod
            break;

          default:
            // Shouldn't get a write on any other tag type
            item.Update(OpcQuality.ConfigurationError);
            break;

        } // Determine Action

      }
      catch (SolmetorCommunicationException)
      {
        ChannelState = OpcClientState.ConnectionDropped;
        // Update the tag
        item.Update(OpcQuality.BadCommFailure);

        // Client is invalid
        ShutdownClient();
        // Restarting the client loop lets the connection recover, and the return value stays 0 so
        // the write reads as failed.
        Connect(); // start up client loop once again

      }
      catch (System.Net.Sockets.SocketException)
      {
        throw;
      }
      catch (Exception)
      {
        throw;
      }

      return responseValue;
    }   // WriteInSightTag
    
    /// <summary>
    /// Send a native mode command to the device.
    /// </summary>
    /// <param name="message"></param>
    private void NativeWrite(string message)
    {
      if (InSightConnection._ConnectionIO.TraceInfo) Trace.WriteLine(message, TraceCategory);

      _SolmetorNativeClient.SendCommand(message);      
    }

    /// <summary>
    /// Remove line breaks so that a value cannot end the command it is part of.
    /// </summary>
    private static string RemoveLineBreaks(string text)
    {
      if (text == null) return text;
      return text.Replace("\r", string.Empty).Replace("\n", string.Empty);
    }

    /// <summary>
    /// Escape backslashes and double quotes so that a value stays inside
    /// the quoted string literal it is placed in.
    /// </summary>
    private static string EscapeStringLiteral(string text)
    {
      if (text == null) return text;
      return text.Replace("\\", "\\\\").Replace("\"", "\\\"");
    }

    /// <summary>
    /// Update a cell name
    /// We have an internal cell (ie. Pass, Fail, etc) and items (ie. "" "OPCName1"
    /// and "OPCName2") and we want "PASS-FAIL" to respond to the 2 names
    /// independently, but report the string as well. The code for that is:
    /// _NCmd = "SetNameToCell(OPCName1,PASS-FAIL)\n" 
    /// _NCmd = "SetNameToCell(OPCName2,PASS-FAIL)\n"
    /// And then you read both tags get the result Pass or Fail matching on
    /// whether each tag has had a previous value Pass or Fail respectively.
    ///
    /// Fail Cases. Cell name wrong. Tag name missing. Wrong offset into
    /// the buffer.
    /// </summary>
    /// <param name="itemName"></param>
    /// <param name="cellName"></param>
    public bool NativeSetNameToCell(string itemName, string cellName)
    {
      // Leave off use of single quotes... they are literal in this context
      NativeWrite("ev SetNameToCell(\"" + RemoveLineBreaks(itemName) + "\",\"" + RemoveLineBreaks(cellName) + "\")\r\n");

      // Only a status of 1 counts as success.
      return GetNativeResponse() == 1;
    }

    /// <summary>
    /// Remove all names associated with cells.
    /// </summary>
    public bool NativeClearAllNames()
    {
      NativeWrite("ev ClearAllNames()\r\n");

      return GetNativeResponse() == 1;
    } 

    #endregion
  }
}
