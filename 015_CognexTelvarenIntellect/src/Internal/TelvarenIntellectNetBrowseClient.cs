using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using System.Windows.Forms;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Intellect.Internal {

  /// <summary>This class is responsible for keeping track of all of the network accessed
  /// systems.  It listens to the broadcasted replies that the network nodes send out
  /// in response to our broadcasted discover and config packets.  Each reply is parsed
  /// and kept track of by a TelvarenIntellectNetNode instance.  Clients can then use the
  /// NetNodes property to find out what network nodes are available in the system.
  /// </summary>
  internal class TelvarenIntellectNetBrowseClient : IDisposable {

    /// <summary>Timer used to listen to the NetBrowseClient.  We need this function
    /// to return so that it can exit even when we don't get a reply.  That's why we
    /// use this timer.</summary>
    private TelvarenIntellectTimer _listenerTimer  = new TelvarenIntellectTimer();

    /// <summary>This timer is used to periodically poll the network devices.</summary>
    private TelvarenIntellectTimer _updateTimer = new TelvarenIntellectTimer();

    /// <summary>
    /// Control is used to marshal a background thread onto the Frontend thread
    /// in order to safely call our final asynchronous Dispose() method.
    /// </summary>
    private Control _asyncInvoker = new Control();

    /// <summary>The port that we can listen on.</summary>
    private const int _netBrowsePort = 5000;

    /// <summary>This Socket broadcasts and listens for Intellect consoles.</summary>
    private Socket _netBrowseSocket;
    /// <summary>The buffer that receives the net browse packets.</summary>
    private byte[] _netBrowseBuffer = new byte[2100];
    /// <summary>A list of Intellects on the network.</summary>
    private List<TelvarenIntellectNetNode> _netBrowseDevices = new List<TelvarenIntellectNetNode>();
    /// <summary>The update period between the broadcasting of discover messages to find new nodes on the network.</summary>
    private ushort _updatePeriod = 10000;
    /// <summary>Controls when we stop listening to network traffic on the group port.</summary>
    private bool _listeningForPackets = true;
    /// <summary>Automatically discover devices on the network.</summary>
    private bool _autoUpdate;
    /// <summary>A private object to ensure thread safety.</summary>
    private readonly object _syncStart = new object();
    /// <summary>Determines whether dispose has been called.</summary>
    private bool _isDisposed;

    /// <summary>
    /// The time in milliseconds between update requests.
    /// </summary>
    public int UpdatePeriod {
      get {
        return _updatePeriod;
      }
      set {
        // checked throws OverflowException for values outside 0 to 65535 instead of wrapping, so
        // the period is at most about 65 seconds.
        _updatePeriod = checked((ushort)value);
      }
    }

    /// <summary>This public list contains TelvarenIntellectNetNode's that were found via
    /// broadcast messages.</summary>
    public TelvarenIntellectNetNode[] NetNodes {
      get {
        TelvarenIntellectNetNode[] result;
        lock (_netBrowseDevices)
          result = _netBrowseDevices.ToArray();
        return result;
      }
    }

    /// <summary>Determines whether the client updates the list of network nodes automatically</summary>
    public bool AutoUpdateNetNodes {
      get { return _autoUpdate; }
      set
      {
        if (value == _autoUpdate)
          return;

        _autoUpdate = value;

        if (_autoUpdate)
        {
          // reset the update flags
          lock (_netBrowseDevices)
          {
            foreach (TelvarenIntellectNetNode netNode in _netBrowseDevices)
            {
              // All nodes start unmarked, so any node that does not answer before the next update
              // tick gets removed.
              netNode.Updated = false;
            }
          }
          BroadcastDiscoverMessage();
          // Repeats every period: each tick removes nodes that have not answered, then broadcasts
          // again.
          _updateTimer.Start(new TimerCallback(NetBrowseNodeUpdater),
            _updatePeriod, _updatePeriod);
        }
        else
        {
          _updateTimer.Stop();
        }
      }
    }

    /// <summary>Determines if Start() has been called.</summary>
    public bool IsStarted {
      // The socket is set to null on Dispose, so this also reads false after disposal.
      get { return _netBrowseSocket != null; }
    }

    /// <summary>Determines whether dispose has been called.</summary>
    public bool IsDisposed {
        get { return _isDisposed; }
    }

    /// <summary>Creates a client; listening begins when Start() is called.</summary>
    public TelvarenIntellectNetBrowseClient() { }

    /// <summary>Starts listening and pings the network to update the information
    /// on all of the TelvarenNetNodes.</summary>
    public void Start() {
      ThrowIfDisposed();
      try {
        lock (_syncStart) {
          // Only the socket creation is locked; a second Start returns here, but option setting
          // and Bind run outside the lock.
          if (_netBrowseSocket != null)
            return;
          // Create socket
          _netBrowseSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, 
                      ProtocolType.Udp);
        }
        _netBrowseSocket.SetSocketOption(SocketOptionLevel.Socket,
          SocketOptionName.Broadcast, 1);
        // ReuseAddress lets other clients in the same process or on the same host share port 5000.
        _netBrowseSocket.SetSocketOption(SocketOptionLevel.Socket,
          SocketOptionName.ReuseAddress, 1);

        EndPoint ep = new IPEndPoint(IPAddress.Any, _netBrowsePort);
        _netBrowseSocket.Bind(ep);
      } catch (SocketException e) {
        CloseUnboundSocket();
        throw new TelvarenCommunicationException(e);
      } catch (ObjectDisposedException e) {
        CloseUnboundSocket();
        throw new TelvarenCommunicationException(e);
      }

      // Start listening.
      _listenerTimer.Start(new TimerCallback(NetBrowseClientListener), 0, 10);
      // The listener polls every 10 ms, and each poll waits up to 500 ms for a packet.
      UpdateNetNodes();
    }

    /// <summary>Poll the network nodes on the netBrowse sockets to have them all send
    /// back updated data.</summary>
    public void UpdateNetNodes() {
      ThrowIfDisposed();

      if (_autoUpdate)
      {
        BroadcastDiscoverMessage();
        // In auto update mode the periodic timer already sweeps stale nodes, so only a new
        // discover request is needed.
        return;
      }

      lock (_netBrowseDevices) {
        // Start Dirty.
        foreach (TelvarenIntellectNetNode netNode in _netBrowseDevices) {
          netNode.Updated = false;
        }
      }

      BroadcastDiscoverMessage();
      // A due time with period 0 runs one sweep after _updatePeriod, which drops nodes that did
      // not reply in time.
      _updateTimer.Start(new TimerCallback(NetBrowseNodeUpdater),
        _updatePeriod, 0);
    }

    [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers")]  //public visible
    public void UpdateNetNode(string macAddress) {
      ThrowIfDisposed();

      if (!_autoUpdate)
      {
        lock (_netBrowseDevices)
        {
          // Start Dirty.
          foreach (TelvarenIntellectNetNode netNode in _netBrowseDevices)
          {
            // Only the first node with this MAC is marked. A later reply replaces it with a new
            // node whose Updated is true.
            if (netNode.MacAddress == macAddress)
            {
              netNode.Updated = false;
              break;
            }
          }
        }

      }

      BroadcastConfigMessage(macAddress);
    }

    /// <summary>Broadcasts one discover message on UDP that is being listened
    /// to by all network aware systems.</summary>
    [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers")]  //public visible
    public void BroadcastDiscoverMessage() {
      ThrowIfDisposed();
      // Discover failures are swallowed because the broadcast repeats and a missed one is not
      // fatal.
      BroadcastMessage("DVT DISCOVER\n", false);
    }

    /// <summary>Broadcasts one config message on UDP that is being listened
    /// to by all network aware systems.</summary>
    /// <param name="macAddress">The MAC address of the network node that
    /// should send its configuration.</param>
    public void BroadcastConfigMessage(string macAddress) {
      ThrowIfDisposed();
      string configMessage = string.Format("DVT CONFIG\nMAC:{0}\n", macAddress);

      // Config failures are reported because the caller is waiting on one specific node.
      BroadcastMessage(configMessage, true);
    }

    /// <summary>The method returns a network node based off of the system name
    /// that is passed in.</summary>
    /// <param name="systemName">The system name corresponding to the network node that
    /// is sought</param>
    public TelvarenIntellectNetNode GetNetNode(string systemName) {
      lock (_netBrowseDevices) {
        for (int i = 0; i < _netBrowseDevices.Count; i++) {
          TelvarenIntellectNetNode netNode = _netBrowseDevices[i];
          // Returns the first match when several nodes share a display name; returns null when
          // none match.
          if (netNode.DisplayName == systemName) {
            return netNode;
          }
        }
      }
      return null;
    }

    private void CloseUnboundSocket() {
      lock (_syncStart) {
        if (_netBrowseSocket != null) {
          _netBrowseSocket.Close();
          _netBrowseSocket = null;
        }
      }
    }

    protected void ThrowIfDisposed() {
      if (_isDisposed)
          throw new ObjectDisposedException(GetType().FullName);
    }

    /// <summary>Broadcasts one message on UDP that is being listened
    /// to by all network aware systems.</summary>
    /// <param name="message">The broadcast message to be delivered to the
    /// network.</param>
    /// <param name="isCriticalMessage">Whether a failure to send is reported.</param>
    private void BroadcastMessage(string message,
      bool isCriticalMessage) {

      try {
        byte[] buffer = Encoding.ASCII.GetBytes(message);

        IPEndPoint endpoint = new IPEndPoint(IPAddress.Broadcast, _netBrowsePort);

        // Send the discovery packet.
        _netBrowseSocket.SendTo(buffer, endpoint);

      } catch (SocketException e) {
        // A send on a closed or disposed socket is only raised as an error for critical messages.
        if (isCriticalMessage)
          throw new TelvarenCommunicationException(e);
      } catch (ObjectDisposedException e) {
        if (isCriticalMessage)
          throw new TelvarenCommunicationException(e);
      }
    }

    /// <summary>Parse the network browse message out of the passed in buffer.</summary>
    /// <param name="bytesReceived">The number of bytes that were received through the
    /// network browse subcontroller.</param>
    private void ParseNetBrowseMessage(int bytesReceived) {
      // Make sure the block has all the important elements.
      string inputBuffer = Encoding.ASCII.GetString(_netBrowseBuffer,
        0, bytesReceived);

      char[] newline = { '\n' };
      // Trailing newlines are trimmed first, so a one-line message such as "DVT REPLY\n" still
      // matches a case below.
      inputBuffer = inputBuffer.TrimEnd(newline);

      int newLineChar = inputBuffer.IndexOf('\n');
      string firstNewLine;
      if (newLineChar != -1) {
        firstNewLine = inputBuffer.Substring(0, newLineChar);
      } else {
        firstNewLine = inputBuffer;
      }

      switch (firstNewLine) {
        case "DVT ANNOUNCE":
        case "DVT REPLY":
          ParseNetBrowseAnnounceMessage(inputBuffer);
          break;
        default:
          break;
      }
    }

    /// <summary>Parse the network browse announce message out of the passed
    /// in message.  The network browse announce message gives all the information
    /// about what the Intellect is running, and what network settings it is using.</summary>
    /// <param name="message">The announce message that should be parsed.</param>
    private void ParseNetBrowseAnnounceMessage(string message) {
      char[] newlineChar = { '\n' };
      string[] keyValuePairs = message.Split(newlineChar);

      Dictionary<string, string> parsed = new Dictionary<string, string>();
      foreach (string keyValuePair in keyValuePairs) {
        int separator = keyValuePair.IndexOf(':');
        // Lines without a colon, including the header line, are skipped. The value keeps any later
        // colons, so "MAC:00:11" yields "00:11".
        if (separator >= 0) {
          string key = keyValuePair.Substring(0, separator);
          string val = keyValuePair.Substring(separator+1);
          // A repeated key keeps its last value.
          parsed[key] = val;
        }
      }

      // don't add anything to the network browse results that isn't a
      // control or emulator
      string value;

      if(parsed.TryGetValue("Type", out value))
      {
        // These link device types are skipped and never added to the node list.
        if(value == "SmartLink" || value == "VSLink")
          return;
      }

      // Each parameter is separated by a colon and can appear in any order.
      TelvarenIntellectNetNode nodeConfig = new TelvarenIntellectNetNode();
      nodeConfig.IpAddress = GetParameterValue(parsed, "IP");
      nodeConfig.IpMask = GetParameterValue(parsed, "Mask");
      nodeConfig.IpGateway = GetParameterValue(parsed, "Gateway");
      nodeConfig.MacAddress = GetParameterValue(parsed, "MAC");
      nodeConfig.SerialNumber = GetParameterValue(parsed, "Serial");
      nodeConfig.HardwareName = GetParameterValue(parsed, "Hardware");
      nodeConfig.ApplicationName = GetParameterValue(parsed, "Application");
      nodeConfig.DisplayName = GetParameterValue(parsed, "Name");
      // Missing keys become empty strings, never null, so StaticIpAddress reads false when no
      // AddressSelection is sent.
      nodeConfig.AddressSelection = GetParameterValue(parsed, "AddressSelection");

      lock (_netBrowseDevices) {
        // search for a net nodes with a matching mac
        bool foundNode = false;

        for (int i = _netBrowseDevices.Count - 1; i >= 0; --i)
        {
          TelvarenIntellectNetNode node = _netBrowseDevices[i];

          if (node.MacAddress == nodeConfig.MacAddress) {
            // The node is replaced, not edited, so the new one has Updated true. Nodes without a
            // MAC all share the empty key and replace one another.
            _netBrowseDevices[i] = nodeConfig;
            foundNode = true;
            break;
          }

        }

        if (!foundNode) {
          _netBrowseDevices.Add(nodeConfig);
        }
      }
    }

    private static string GetParameterValue(Dictionary<string, string> parameters,
      string name) {
      string result;
      if (parameters.TryGetValue(name, out result)) {
        return result;
      }
      return string.Empty;
    }

    private void AsyncDispose()
    {
      if (_isDisposed)
        return;
      // stop the timers so we don't receive any
      // further requests for new data
      TelvarenIntellectTimer updateTimer = _updateTimer;
      TelvarenIntellectTimer listenerTimer = _listenerTimer;
      Control invoker = _asyncInvoker;
      if (updateTimer != null)
        updateTimer.Stop();
      if (listenerTimer != null)
        listenerTimer.Stop();
      if (invoker == null)
        return;
      // When the Control has a handle, Dispose is posted through it to the thread that created it,
      // not run on the timer thread. It needs that thread's message loop.
      if (invoker.IsHandleCreated)
        invoker.BeginInvoke(new ThreadStart(Dispose));
      else
        Dispose();
    }

    private void NetBrowseClientListener(object sender) {
      try {
        while (_listeningForPackets) {
          // Don't block more than 500ms at a time.
          if (!_netBrowseSocket.Poll(500000, SelectMode.SelectRead))
            return;

          // Assign the EndPoint which will be assigned by ReceiveFrom.
          EndPoint senderEndPoint = new IPEndPoint(IPAddress.Any, _netBrowsePort);

          int bytesReceived;
          using (TelvarenIntellectPerformanceCounters.NetBrowsePacket.Timing()) {
            bytesReceived =
              _netBrowseSocket.ReceiveFrom(_netBrowseBuffer, ref senderEndPoint);
            // A return value of zero indicates the receipt of a zero byte data and also
            // indicates the connection has been closed. For UDP it never returns zero
            // andwe don't attempt to catch SocketException in the case that connection
            // is closed because we're not using TCP...
            if (bytesReceived == 0)
              return;
            ParseNetBrowseMessage(bytesReceived);
          }
        }
      } catch (SocketException e) {
        // 10065 is the Windows socket error for host unreachable. The listener just ends this tick
        // and keeps the client alive.
        if (e.ErrorCode == 10065) {
          // host unreachable, so no worries...
          return;
        }

        AsyncDispose();
      // we need to catch all exceptions in this method, otherwise
      // the app will crash
      } catch(Exception) {
        // Any other failure tears the client down, because an unhandled exception on a timer
        // thread ends the process.
        AsyncDispose();
      }
    }

    private void NetBrowseNodeUpdater(object sender) {
      try {
        lock (_netBrowseDevices) {
          // Remove all nodes that are not updated.
          for (int i = _netBrowseDevices.Count - 1; i >= 0; --i) {
            TelvarenIntellectNetNode node = _netBrowseDevices[i];
            // If it wasn't updated this round, it must have
            // gone offline, so remove it.
            if (!node.Updated) {
              // The loop counts backwards so RemoveAt does not shift the nodes still to be
              // checked.
              _netBrowseDevices.RemoveAt(i);
            } else {
              // A surviving node is unmarked for the next round, so it must answer again to stay
              // in the list.
              node.Updated = false;
            }
          }
        }

        if (_autoUpdate)
        {
          BroadcastDiscoverMessage();
        }
      // we need to catch all exceptions in this method, otherwise
      // the app will crash
      } catch(Exception) {
        AsyncDispose();
      }
    }

    public virtual void Dispose() {
      // This is guarded by a flag only, so a second call returns early. Calls on two threads at
      // once are not excluded.
      if (_isDisposed)
          return;

      _isDisposed = true;

      // This stops the receive loop after its current poll, even if a listener callback is still
      // running.
      _listeningForPackets = false;

      if (_updateTimer != null) {
        _updateTimer.Dispose();
        _updateTimer = null;
      }

      if (_listenerTimer != null) {
        _listenerTimer.Dispose();
        _listenerTimer = null;
      }

      if (_netBrowseSocket != null) {
        // Note: the socket is shut down and then closed.
        try {
          // Shutdown alone does not close the socket; it is closed below before the reference is
          // dropped.
          _netBrowseSocket.Shutdown(SocketShutdown.Both);
        } catch (SocketException) {
          // If the socket is already disconnected there is
          // nothing left to shut down.
        } catch (ObjectDisposedException) {
        }
        _netBrowseSocket.Close();
        _netBrowseSocket = null;
      }
      
      if (_asyncInvoker != null)
      {
        _asyncInvoker.Dispose();
        _asyncInvoker = null;
      }
    }
  }
}
