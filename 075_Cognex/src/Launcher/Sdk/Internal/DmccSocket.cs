using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Cognex.Launcher.Sdk.Properties;

namespace Cognex.Launcher.Sdk.Internal
{
    /// <summary>
    /// This uses the DMCC protocol to communicate with the Sensor.
    /// </summary>
    class DmccSocket : IDisposable
    {
        private Socket mSocket;

        private const int mBlockSize = 16384;
        private Logger mLogger;

        /// <summary>
        /// Every command carries this prefix; SendCommandGetResponse also uses it to recognise the
        /// start of a reply.
        /// </summary>
        private const string CmdPrefix = "||;1>";
        private const string LineEnd = "\r\n";
        private const string RspPostfix = "\r\n>";

        public const int DmccPort = 26;

        /// <summary>
        /// {0} is the file length in bytes, sent before the raw file content.
        /// </summary>
        private const string FirmwareUpdateCmd = CmdPrefix + "FIRMWARE.UPDATE" + LineEnd + "{0}>";
        private const string FirmwareUpdateRsp = "\r\n[0]\r\nOK";
        private const string FirmwareUpdateFailureRsp = "\r\n[1]\r\nFailed";



        /// <summary>
        /// The response should be formatted like a bunch of lines. The first line will start with ||,:1<
        /// And end with \r\n>
        /// 
        /// The First line of the response contains no value. The second line contains a result code. The remianing lines
        /// contain the data we want. They are truncated by \r\n>.
        /// 
        /// This extracts the data we want.
        /// </summary>
        /// <param name="response">Should be lines.</param>
        /// <returns></returns>
        private string ReadValue(List<String> response)
        {
            // Index 2 is the first data line after the header and the result-code line; a reply
            // with fewer than three lines throws.
            return response[2].TrimEnd('\0');
        }

        public DmccSocket(Logger logger)
        {
            this.mLogger = logger;
        }

        ~DmccSocket()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
        }
        private void Dispose(bool disposing)
        {
            if (disposing)
                Disconnect();
        }

        public async Task Connect(DeviceModel model)
        {
            if (mSocket != null)
            {
                GetLogger(model).Log(model, "Already connected disconnecting");
                Disconnect();
            }

            try
            {
                GetLogger(model).Log(model, "Connecting Dmcc");

                // Open a socket.
                mSocket = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // Linger off with zero timeout makes Close return at once.
                mSocket.LingerState = new LingerOption(false, 0);

                // Connect to the sensor.

                await mSocket.ConnectTaskAsync(model.IPAddress.ToString(), (model.DmccPort >= 0) ? model.DmccPort : DmccPort);

                // Send a LF to generate the login message
                mSocket.SendTimeout = 3000;
                mSocket.ReceiveTimeout = 3000;

                // A bare line end prompts the sensor to send its login banner, which must be
                // drained before commands are sent.
                await mSocket.SendTaskAsync(Encoding.ASCII.GetBytes(LineEnd), -1);
                GetLogger(model).Log(model, "Connected Dmcc");

                while (mSocket != null)
                {
                    var temp = new byte[1024];
                    int recLength = await mSocket.ReceiveTaskAsync(temp, 0, temp.Length);
                    if (recLength == 0) { throw new IOException("DMCC connection closed"); }
                    // The whole buffer is logged, including unused zero bytes after recLength.
                    GetLogger(model).Log(model, "Read Banner Dmcc {0}", Encoding.ASCII.GetString(temp));

                    // The banner is complete once a '>' prompt arrives; a zero-length receive
                    // means the connection closed and ends the connect above.
                    if (recLength != 0 && temp.Any(b => b == '>'))
                        break;
                }
                GetLogger(model).Log(model, "Connect complete");
            }
            catch (ObjectDisposedException)
            {
                // Object diposed is OK
                GetLogger(model).Log(model, "Connect cancelled");
                //finish quietly
            }
        }

        public void Disconnect()
        {
            if (mSocket != null)
            {
                mSocket.Close();
                mSocket = null;
            }
        }

        /// <summary>
        /// Send a command and wait for a response.
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public async Task<List<String>> SendCommandGetResponse(string cmd)
        {
            // Send
            await Send(CmdPrefix + cmd + LineEnd);

            // Get response
            var foundMessageEnd = false;
            string rspString;
            var response = new byte[1024];
            var offset = 0;

            do
            {
                // The buffer is fixed at 1024 bytes; a reply longer than that leaves zero room, and
                // the empty receive ends the wait as a closed connection does.
                var pendingRecieveLength = response.Length - offset;
                var read = await mSocket.ReceiveTaskAsync(response, offset, pendingRecieveLength);
                if (read == 0) { throw new IOException("DMCC connection closed or reply too long"); }
                offset += read;
                // The whole buffer is decoded each pass, so accumulated data is re-scanned;
                // leading prompt characters from earlier replies are stripped.
                rspString = Encoding.ASCII.GetString(response).TrimEnd('\0').TrimStart('\n', '\r', '>');
                foundMessageEnd = rspString.Contains(CmdPrefix) && rspString.Contains(RspPostfix);
                // continue until the socket returns something with a command and the command termination.
                // This solves the problem when there are multiple messages sent in the same packet.
            } while (!foundMessageEnd);

            // Empty lines are dropped, so the list indices used by TestResponse and ReadValue
            // count only non-empty lines.
            return new List<string>(rspString.Split(new string[] { LineEnd }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Send a commmand with no Response, or swallow the response.
        /// </summary>
        /// <param name="cmd"></param>
        public async Task SendCommand(String cmd)
        {
            // Send
            await Send(CmdPrefix + cmd + LineEnd);
        }

        public async Task Send(String str)
        {
            var bytes = Encoding.ASCII.GetBytes(str);
            await mSocket.SendTaskAsync(bytes, -1);
        }

        public async Task WriteFirmware(FirmwareUpdateModel model, string filePath, IProgress<DeviceModel> progress, CancellationToken cts, bool noWaitForResponse = false)
        {
            using (var fs = File.OpenRead(filePath))
            {
                // The command announces the exact byte count the sensor should then read from the
                // stream.
                await Send(string.Format(FirmwareUpdateCmd, fs.Length));

                await Send(fs, model.Device, progress, cts);

                // With noWaitForResponse the method returns right after the last byte is sent.
                if (!noWaitForResponse)
                {
                    ReportProgress(model.Device, progress, Resource.Waiting_for_flash_write_to_complete__do_not_restart_the_vision_system_, 100);

                    GetLogger(model.Device).Log(model.Device, "Dmcc waiting for firmware update response");

                    var response = new byte[1024];
                    int offset = 0;
                    bool foundSuccess = false;
                    bool foundFail = false;
                    do
                    {
                        var pendingRecieveLength = response.Length - offset;
                        var read = await mSocket.ReceiveTaskAsync(response, offset, pendingRecieveLength);
                        if (read == 0) { throw new IOException("DMCC connection closed or reply too long"); }
                        offset += read;
                        var responseString = Encoding.ASCII.GetString(response).TrimEnd('\0');
                        foundSuccess = responseString.Contains(FirmwareUpdateRsp);
                        foundFail = responseString.Contains(FirmwareUpdateFailureRsp);
                    } while (!(foundSuccess || foundFail) && !cts.IsCancellationRequested);

                    if (foundFail)
                    {
                        GetLogger(model.Device).Log(model.Device, "Dmcc got firmware update failure response");
                        throw new Sdk.SdkException(ErrorCode.Error,
                            Resource.FirmwareUpdateException_CreateFromErrorCode_An_internal_error_);
                    }

                    // Cancellation is reported only if success was not also seen.
                    if (!foundSuccess && cts.IsCancellationRequested)
                        throw new TaskCanceledException();

                    ReportProgress(model.Device, progress, Resource.Completed_flash_write__restarting_, 100);

                    GetLogger(model.Device).Log(model.Device, "Dmcc got firmware update success response");
                }
            }
        }


        public async Task<string> GetSerialNumber()
        {
            var response = await SendCommandGetResponse("GET SERIAL.NUMBER");
            TestResponse(response);
            return ReadValue(response);
        }

        public async Task<string> GetMacId()
        {
            var response = await SendCommandGetResponse("GET MAC.ADDRESS");
            TestResponse(response);
            return ReadValue(response);
        }

        public async Task<string> GetProductName()
        {
            var response = await SendCommandGetResponse("GET PRODUCT.NAME");
            TestResponse(response);
            return ReadValue(response);
        }


        public async Task<string> GetProductId()
        {
            var response = await SendCommandGetResponse("GET PRODUCT.IDENTITY");
            TestResponse(response);
            return ReadValue(response);
        }

        public async Task<string> GetMinVersion()
        {
            var response = await SendCommandGetResponse("GET MIN.FWVERSION");
            TestResponse(response);
            return ReadValue(response);
        }

        private void TestResponse(List<string> response)
        {
            // The second line holds the result code; anything but "[0]" is treated as an error.
            if (response[1] != "[0]")
                throw new Exception("Error");
        }

        protected async Task Send(FileStream fs, DeviceModel model, IProgress<DeviceModel> progress, CancellationToken cts)
        {
            int start = 0;
            int totalLength = (int)fs.Length;
            var block = new byte[mBlockSize];

            ReportProgress(model, progress, Resource.FirmwareUpdateService_GetProgressString_Start_primary_firmware_file_update, 0);
            // Cancellation stops sending mid-file, leaving the sensor with a partial image.
            while (start < totalLength && !cts.IsCancellationRequested)
            {
                // We don't want to excceed the Block Size.
                int remaining = totalLength - start;
                // Blocks are at most 16384 bytes, e.g. a 40000-byte file goes as 16384, 16384,
                // 7232.
                int sendLength = (remaining > mBlockSize) ? mBlockSize : remaining;

                // Read From the file
                await fs.ReadAsync(block, 0, sendLength, cts);

                // Write.
                await mSocket.SendTaskAsync(block, sendLength);

                // Add to the overall length
                start += sendLength;

                // Percentage is bytes sent over total, e.g. 16384 of 40000 gives 40.
                ReportProgress(model, progress, Resource.FirmwareUpdateService_GetProgressString_Writing_to_flash, (int)Math.Min(100, (((float)start / (float)totalLength) * 100)));
            }
            ReportProgress(model, progress, Resource.FirmwareUpdateService_GetProgressString_Completed_primary_firmware_file_update, 100);

            if (cts.IsCancellationRequested)
                GetLogger(model).Log(model, "Dmcc update cancelled");
        }




        protected void ReportProgress(DeviceModel update, IProgress<DeviceModel> progress, string msg, int percent, bool logThis = true)
        {
            if (logThis)
                GetLogger(update).Log(update, "Progress Report {0}, {1}% Complete", msg, percent);


            // A copy is reported so the receiver never sees later changes to the shared device
            // model.
            var d = new DeviceModel(update);
            d.Updating = true;
            d.OperationProgress = Math.Min(percent, 100);
            d.OperationStatus = msg;
            progress.Report(d);
        }


        protected Logger GetLogger(DeviceModel update)
        {
            // Default to basic logger. This can never be null, so we can safetly make this assumption.
            return (update == null || update.Logger == null) ? mLogger : update.Logger;
        }
    }
}
