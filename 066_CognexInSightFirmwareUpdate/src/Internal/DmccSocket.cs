namespace Cognex.InSight.FirmwareUpdate.Internal {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Text;
  using System.IO;
  using System.Net;
  using System.Net.Sockets;
  using System.Threading.Tasks;
  using System.Threading;
  using Cognex.InSight.FirmwareUpdate.Properties;

  /// <summary>
  /// Read and write to DMCC command socket
  /// </summary>
  internal class DmccSocket : IDisposable {

    /// <summary>
    /// The read/write buffer size
    /// </summary>
    private const int mBlockSize = 16 * 1024;

    /// <summary>
    /// This is for talking to the port systems (only ports, not the 8501 Ethernet module) and the In-Sight 8400
    /// Command Prefix
    /// </summary>
    private const string CmdPrefix = "||;1>";
    private const string LineEnd = "\r\n";
    private const string RspPostfix = "\r\n>";

    /// <summary>
    /// The DMAC/DMCC port on systems (not the 8501 Ethernet module)
    /// </summary>
    public const int DmccPort = 26;

    /// <summary>
    /// The placeholder takes the image length in bytes, and the raw image follows right after the
    /// prompt; a 1048576-byte file sends "||;1&gt;FIRMWARE.UPDATE\r\n1048576&gt;".
    /// </summary>
    private const string FirmwareUpdateCmd = "||;1>FIRMWARE.UPDATE\r\n{0}>";
    private const string FirmwareUpdateRsp = "\r\n[0]\r\nOK";
    private const string FirmwareUpdateFailureRsp = "\r\n[1]\r\nFailed";

    /// <summary>
    /// Private member variablele to store the socket object that we will use for communications to the server.
    /// </summary>
    private Socket mSocket;

    /// <summary>
    /// The logger to log events
    /// </summary>
    private Logger mLogger;

    /// <summary>
    /// Helper function to read the value from a dmcc response
    /// </summary>
    /// <param name="response">The lines of the response</param>
    /// <returns></returns>
    private string ReadValue(List<string> response) {
      // Lines of interest are 
      // 0 Command sent
      // 1 Status
      // 2 Response
      return response[2].TrimEnd('\0');
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="logger"></param>
    public DmccSocket(Logger logger) {
      this.mLogger = logger;
    }

    /// <summary>
    /// Finalizer
    /// </summary>
    ~DmccSocket() {
      // Finalizer calls Dispose(false)  
      Dispose(false);
    }

    /// <summary>
    /// Dispose pattern
    /// </summary>
    public void Dispose() {
      // Dispose(true) is to manage any other objects( Dispose calls Dispose(true)
      Dispose(true);
    }

    /// <summary>
    /// Dispose dmcc
    /// </summary>
    /// <param name="disposing"></param>
    private void Dispose(bool disposing) {
      // Only the explicit Dispose path closes the socket; from the finalizer the socket may
      // already have been finalized itself.
      if (disposing) {
        // Release disposable objects used by this instance here.
        Disconnect();
      }
    }

    /// <summary>
    /// Connect to the DMCC port on the sensor
    /// </summary>
    /// <param name="model">The sensor to monitor</param>
    public async Task Connect(SensorModel model) {
      // Reconnecting always closes the previous socket first, so at most one socket is held.
      if (mSocket != null) {
        GetLogger(model).Log(model, "Already connected disconnecting");
        Disconnect();
      }

      // Disconnect from another caller closes the socket during connect; that is caught here, so
      // Connect then returns without throwing and mSocket is null.
      try {
        // Initialize the socket. (Do not use Dual Mode Sockets at it has been known to freeze..WSAConnect ops take 40 seconds)
        GetLogger(model).Log(model, "Connecting Dmcc");
        mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

        // Close returns at once instead of blocking on unsent data.
        mSocket.LingerState = new LingerOption(false, 0);
        await mSocket.ConnectTaskAsync(model.IPAddress.ToString(), (model.DmccPort > 0) ? model.DmccPort : DmccPort);
        //Set the socket timeouts to be 3 seconds
        mSocket.SendTimeout = 3000;
        mSocket.ReceiveTimeout = 3000;
        //Cancellation is tricky trying to cancel now raise an exception, and turned out to not be work the additional errors and complications, will swamp the sensor..so must send the entire command
        await mSocket.SendTaskAsync(System.Text.Encoding.ASCII.GetBytes(LineEnd), -1);
        GetLogger(model).Log(model, "Connected Dmcc");

        // Read prompt, check for batching
        while (mSocket != null) {
          Byte[] bytes = new Byte[1024];
          int bytesRead = await mSocket.ReceiveTaskAsync(bytes, 0, bytes.Length);
          if (bytesRead == 0) { throw new IOException("DMCC connection closed"); }
          GetLogger(model).Log(model, "Read Banner Dmcc {0}", System.Text.Encoding.ASCII.GetString(bytes));
          //Check that we got a prompt and no open batch
          if (bytesRead != 0 && bytes.Any(b => b == '>')) { break; } // prompt don't wait for timeout
        }
        GetLogger(model).Log(model, "Connect complete");
      }
      catch (ObjectDisposedException) {
        // Assume it is on purpose because of a cancellation
        GetLogger(model).Log(model, "Connect cancelled");
      }
    }

    /// <summary>
    /// Disconnect the DMCC port
    /// </summary>
    public void Disconnect() {
      if (mSocket != null) {
        mSocket.Close();
        // Clearing the field also ends the prompt loop in Connect.
        mSocket = null;
      }
    }

    /// <summary>
    /// Sends a command to the DMCC port and gets the response string
    /// </summary>
    /// <param name="cmd">The DMCC command</param>
    /// <returns>The command response</returns>
    public async Task<List<string>> SendCommandGetResponse(string cmd) {
      // Send the command
      await Send(string.Format("{0}{1}{2}", CmdPrefix, cmd, LineEnd));

      // Receive command results. 
      Byte[] bytes = new Byte[1024];
      int numBytes = 0;
      string str;
      // A reply can arrive split over several reads, so reads accumulate into one buffer until
      // both the echoed command prefix and the trailing prompt are present.
      do {
        int read = await mSocket.ReceiveTaskAsync(bytes, numBytes, bytes.Length - numBytes);
        if (read == 0) { throw new IOException("DMCC connection closed or reply too long"); }
        numBytes += read;
        // TrimEnd drops the unused zero tail of the buffer, and TrimStart drops a leftover line
        // end or prompt so the echoed command becomes the first line.
        str = Encoding.ASCII.GetString(bytes).TrimEnd('\0').TrimStart('\n','\r','>');
      } while (!str.Contains(CmdPrefix) || !str.Contains(RspPostfix));
      // For a reply of "||;1>GET X\r\n[0]\r\nV\r\n>" this gives "||;1>GET X", "[0]", "V" and ">",
      // matching the command, status and value layout used by TestResponse and ReadValue.
      return new List<string>(str.Split(new[] { LineEnd }, StringSplitOptions.RemoveEmptyEntries));
    }

    /// <summary>
    /// Send a dmcc command to the sensor
    /// </summary>
    /// <param name="cmd">Send a dmcc command without reading the response</param>
    /// <returns></returns>
    public async Task SendCommand(string cmd) {
      // Send the command
      await Send(string.Format("{0}{1}{2}", CmdPrefix, cmd, LineEnd));
    }

    /// <summary>
    /// Send a command as an ascii string to a sensor
    /// </summary>
    /// <param name="str">The string to send to the device</param>
    public async Task Send(string str) {
      Byte[] data = Encoding.ASCII.GetBytes(str);
      await mSocket.SendTaskAsync(data, -1); //infinite timeout
    }

    /// <summary>
    /// Send a dmcc command to tell the controller to prepare to be updated
    /// </summary>
    /// <param name="model">The info about the device and the connection</param>
    /// <param name="filePath">The full filename of the file to update the device</param>
    /// <param name="progress">The progress interface to receive progress reports</param>
    /// <param name="cts">The cancellation token (stop early)</param>
    /// <param name="noWaitForResponse">If true just send the update command don't wait for the response</param>
    public async Task WriteFirmware(FirmwareUpdateModel model, string filePath, IProgress<SensorModel> progress, CancellationToken cts, bool noWaitForResponse = false) {
      // The file stays open until the device reply is read, because the length sent in the command
      // comes from this stream.
      using (FileStream fs = File.OpenRead(filePath)) {
        // Send the command
        await Send(string.Format(FirmwareUpdateCmd, fs.Length));

        // Send the firmware image
        await Send(fs, model.Sensor, progress, cts);

        // Get the reboot response (only applies to update with reboot, which we removed)
        if (!noWaitForResponse) {
          // All bytes are sent by now, so 100% is reported before the device finishes writing
          // flash.
          ReportProgress(model.Sensor, progress, Resource.Waiting_for_flash_write_to_complete__do_not_restart_the_vision_system_, 100);
          GetLogger(model.Sensor).Log(model.Sensor, "Dmcc waiting for firmware update response");
          byte[] bytes = new Byte[1024];
          int numBytes = 0;
          bool success;
          bool failure;
          string str;
          do {
            // Reads accumulate so a reply split across packets is still matched.
            int read = await mSocket.ReceiveTaskAsync(bytes, numBytes, bytes.Length - numBytes);
            if (read == 0) { throw new IOException("DMCC connection closed or reply too long"); }
            numBytes += read;
            str = Encoding.ASCII.GetString(bytes).TrimEnd('\0');
            success = str.Contains(FirmwareUpdateRsp);
            failure = str.Contains(FirmwareUpdateFailureRsp);
          } while (!success && !failure && !cts.IsCancellationRequested);

          // Failure is checked first, so it wins if both replies are in the buffer.
          if (failure) {
            GetLogger(model.Sensor).Log(model.Sensor, "Dmcc got firmware update failure response");
            throw new FirmwareUpdateException(FirmwareUpdateError.NoError, Resource.FirmwareUpdateException_CreateFromErrorCode_An_internal_error_);
          }
          else if (!success && cts.IsCancellationRequested) {
            throw new TaskCanceledException();
          }
          ReportProgress(model.Sensor, progress, Resource.Completed_flash_write__restarting_, 100);
          GetLogger(model.Sensor).Log(model.Sensor, "Dmcc got firmware update success response");
        }
      }
    }

    /// <summary>
    /// Get the Serial Number from the sensor
    /// </summary>
    /// <returns>The serial number for the device</returns>
    public async Task<string> GetSerialNumber() {
      List<string> response = await SendCommandGetResponse("GET SERIAL.NUMBER");
      // Throws unless the status line is "[0]", so ReadValue only sees successful replies.
      TestResponse(response);
      return ReadValue(response);
    }

    /// <summary>
    /// Get the MAC ID of the device, as an (as string)
    /// </summary>
    /// <returns>The MAC ID</returns>
    public async Task<string> GetMacId() {
      List<string> response = await SendCommandGetResponse("GET MAC.ADDRESS");
      TestResponse(response);
      return ReadValue(response);
    }

    /// <summary>
    /// Get the product code from the sensor
    /// </summary>
    /// <returns>The product name</returns>
    public async Task<string> GetProductName() {
      List<string> response = await SendCommandGetResponse("GET PRODUCT.NAME");
      TestResponse(response);
      return ReadValue(response);
    }

    /// <summary>
    /// Get the product code from the sensor
    /// </summary>
    /// <returns>The product id</returns>
    public async Task<string> GetProductId() {
      List<string> response = await SendCommandGetResponse("GET PRODUCT.IDENTITY");
      TestResponse(response);
      return ReadValue(response);
    }

    /// <summary>
    /// Gets the minimum version of the sensor from the connected sensor
    /// </summary>
    /// <returns>The minimum version</returns>
    public async Task<string> GetMinVersion() {
      List<string> response = await SendCommandGetResponse("GET MIN.FWVERSION");
      TestResponse(response);
      return ReadValue(response);       // String format of the response is "[0]\r\n1.3 (corresponds to the version string, ie 5.4.2.0)
    }

    /// <summary>
    /// Helper function to make sure that we go last/expected response
    /// </summary>
    /// <param name="response">The response list from the command</param>
    private void TestResponse(List<string> response) {
      // Lines of interest are 
      // 0 Command sent
      // 1 Status
      // 2 Response
      if (response[1] != "[0]") {
        throw new Exception("Error");
      }
    }

    /// <summary>
    /// Send an opened firmware image to the sensor
    /// </summary>
    /// <param name="fs">The open file stream to send</param>
    /// <param name="model">The sensor the write firmware command was sent to</param>
    /// <param name="progress">The progress helper to receive progress reports</param>
    /// <param name="cts">The cancellation token (stop early)</param>
    /// <returns></returns>
    protected async Task Send(FileStream fs, SensorModel model, IProgress<SensorModel> progress, CancellationToken cts) {
      // Send the image bytes
      int progressSent = 0;
      // The length is held as an int, so the image is expected to stay below 2 GiB.
      int fileSize = (int)fs.Length;
      byte[] data = new byte[mBlockSize];
      // Cancellation is checked only between blocks; a cancelled transfer returns normally after
      // sending part of the image.
      while (progressSent < fileSize && !cts.IsCancellationRequested) {
        var remaining = fileSize - progressSent;
        // A 40000-byte image goes out as 16384, 16384 and 7232 bytes.
        var sendSize = (remaining > mBlockSize) ? mBlockSize : remaining;
        await fs.ReadAsync(data, 0, sendSize, cts);
        
        await mSocket.SendTaskAsync(data, sendSize); //infinite timeout
        progressSent += sendSize;
        // After the first block of that image this reports 16384 / 40000 * 100 = 40.96, truncated
        // to 40.
        ReportProgress(model, progress, Resource.FirmwareUpdateService_GetProgressString_Start_primary_firmware_file_update, (int)Math.Min(100f, ((float)progressSent / (float)fileSize) * 100f));
      }
      if (cts.IsCancellationRequested) {
        GetLogger(model).Log(model, "Dmcc update cancelled");
      }
    }

    /// <summary>
    /// Helper function to report progress, else-where. Has some backwards compatibility because comm server web service uses a progress interface
    /// </summary>
    /// <param name="update">The sensor status to update</param>
    /// <param name="progress">The progress interface</param>
    /// <param name="msg">The message to be reported</param>
    /// <param name="percent">0-100 percentate</param>
    /// <param name="logThis">Log the message</param>
    protected void ReportProgress(SensorModel update, IProgress<SensorModel> progress, string msg, int percent, bool logThis = true) {
      if (logThis) {
        GetLogger(update).Log(update, "Progress Report {0}, {1}% Complete", msg, percent);
      }
      // The three fields below are set on a new instance, so the caller's model is left unchanged
      // by them.
      SensorModel copy = new SensorModel(update);
      copy.Updating = true;
      // Callers may pass more than 100; the reported value is capped.
      copy.UpdateProgress = Math.Min(percent, 100);
      copy.UpdateStatus = msg;
      progress.Report(copy);
    }

    /// <summary>
    /// Helper api to get the same logger that the service is using, but allow the logging to be sensor specific
    /// </summary>
    /// <param name="update">Information about the sensor</param>
    /// <returns>The current logger for the service</returns>
    protected Logger GetLogger(SensorModel update) {
      // Falls back to the logger given to the constructor when the sensor has no logger of its
      // own.
      if (update == null || update.Logger == null) { return mLogger; }
      return update.Logger;
    }
  }
}
