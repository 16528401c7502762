/*
 * Runs a background TCP listener that answers license requests, one connection at a time. Each
 * client sends one newline-terminated ASCII command, gets one ASCII reply, and is then
 * disconnected. "STATUS" reports whether the licensed-application service is licensed. "ACT"
 * followed by an activation ID hands that ID to Activate and maps the error text it returns to a
 * short code. The constructor starts the listener thread at once, and the static running flag,
 * shared by all instances, gates the accept loop. IsLicensed returns true for any arguments.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Platform;
using Cognex.VisionView.Platform.Properties;
using Cognex.VisionView.Platform.Services;

namespace Cognex.VisionView.Platform.Internal
{
	// Imported here so that Strings names this class, not the global namespace's Strings of part 120.
	using Cognex.VisionView.Platform.Properties;
	internal class TCPLicensingService : ILicenseService
	{
		private readonly ILicensedApplicationService _licensedApplicationService;
		private readonly CogPlatform _device;
		private readonly Thread _listenThread;
        /// <summary>
        /// Static, so it holds the text of the latest request across all instances.
        /// </summary>
        public static string data = null;
        /// <summary>
        /// Once cleared, nothing shown sets it back to true.
        /// </summary>
        static bool running = true;
		
		public TCPLicensingService(CogPlatform device)
		{
			_device = device;
			_licensedApplicationService = TelvarenPlatformServices.GetService<ILicensedApplicationService>();
			// A background thread does not keep the process alive while it blocks in Accept.
			_listenThread = new Thread(StartListening) {IsBackground = true};
			try
			{
				_listenThread.Start();
			}
			catch (ThreadAbortException)
			{

                running = false;
			}
		
		}


        public void StartListening()
        {
            
            Byte[] bytes = new Byte[1024];
            // Establish the local endpoint for the socket.
            IPHostEntry ipHostInfo = Dns.Resolve(Dns.GetHostName());
            // Binds only to the first address resolved for the host name, so other interfaces are
            // not served.
            IPAddress ipAddress = ipHostInfo.AddressList[0];
            // For example, an HttpPort of 80 gives a listening port of 81.
            IPEndPoint localEndPoint = new IPEndPoint(ipAddress, _device.HttpPort + 1); // port = http tcp port + 1


            // Create a TCP/IP socket
            using (Socket listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {

                Socket handler = null;
                try
                {
                    listener.Bind(localEndPoint);
                    // Up to 10 pending connections can queue while the current one is being
                    // handled.
                    listener.Listen(10);


                    // The whole loop sits inside the try, so any caught exception ends listening
                    // for good and the using block disposes the listener.
                    while (running) // loops until killed
                    {
                        // Start listening for connections.
                        
                        // Program is suspended while waiting for an incoming connection.
                        handler = listener.Accept();

                        //Setup the return dta string
                        data = null;


                        int bytesRec;
                        do
                        {
                            // Appends 1024-byte ASCII chunks until a newline arrives or Receive
                            // returns 0 because the peer closed; for example, "STATUS\r\n" in one
                            // packet ends after a single pass.
                            bytes = new byte[1024];
                            bytesRec = handler.Receive(bytes);
                            data += System.Text.Encoding.ASCII.GetString(bytes, 0, bytesRec);
                            if (bytesRec == 0)
                                break;

                        } while(data.IndexOf(Environment.NewLine) <= -1);

                        // Strips trailing CR and LF so "STATUS\r\n" matches exactly; any text
                        // after an earlier embedded newline is kept.
                        data = data.TrimEnd(new char[] { '\r', '\n' });
                        // An incoming connection needs to be processed.

                        string reply;

                        if (data == "STATUS")
                        {
							reply = (_licensedApplicationService.IsLicensed) ? "Licensed" : "Not";

                        }
                        else if (data.StartsWith("ACT", StringComparison.Ordinal))
                        {
                            // Everything after the three letters is passed as-is: "ACT1234" sends
                            // "1234", and "ACT 1234" keeps the leading space.
                            string result = _licensedApplicationService.Activate(data.Substring(3));
                            // An empty or null result from Activate means activation succeeded.
                            if (String.IsNullOrEmpty(result))
                            {
                                reply = "OK";
                            }
                            else
                            {

                                // Compares against known localized messages; an invalid ID and a
                                // corrupted license file both map to ERR_ID, and unrecognized
                                // messages map to ERR_GEN.
                                if (result == Strings.LicenseNetworkErrorOccured)
                                    reply = "ERR_NET";
                                else if (result == Strings.ActivationIDIsNotValidForDevice)
                                    reply = "ERR_DEV";
                                else if (result == Strings.ActivationIDIsInvalid)
                                    reply = "ERR_ID";
                                else if (result == Strings.LicenseSaveError)
                                    reply = "ERR_FILE";
                                else if (result == Strings.ActivationFailure)
                                    reply = "ERR_GEN";
                                else if (result == Strings.LicenseFileCorrupted)
                                    reply = "ERR_ID";
                                else
                                    reply = "ERR_GEN";
                            }
                        }
                        else
                        {
                            reply = "Invalid Message Type";
                        }



                        // Send the reply back to the client.
                        byte[] msg = System.Text.Encoding.ASCII.GetBytes(reply);

                        // The reply has no terminator, so the client knows the reply has ended
                        // when the connection is shut down.
                        handler.Send(msg);
                        handler.Shutdown(SocketShutdown.Both);
                        handler.Close();
                    }
                }
                catch (SocketException ex)
                {
                        // handler holds the most recently accepted connection; the code tries
                        // ERR_GEN on it before tracing the error.
                        if (handler != null)
                        {
                            handler.Send(System.Text.Encoding.ASCII.GetBytes("ERR_GEN"));
                            handler.Shutdown(SocketShutdown.Both);
                            handler.Close();
                        }
                        TelvarenTrace.TraceError("Socket failure in TCP licensing service:" + ex.ToString());

                }
                catch (ThreadAbortException)
                {
                    // Clears the shared flag so that no instance's loop keeps running.
                    running = false;
                }
                catch (Exception ex)
                {
                    if (handler != null)
                    {
                        handler.Send(System.Text.Encoding.ASCII.GetBytes("ERR_GEN"));
                        handler.Shutdown(SocketShutdown.Both);
                        handler.Close();
                    }
                    TelvarenTrace.TraceError("Serious failure in TCP licensing service:" + ex.ToString());


                }


            }
        }


        #region ILicenseService Members

        public event EventHandler LicenseStateChanged;

		public bool IsLicensed(string licenseKey, string version)
		{
			return true;
		}

        #endregion
    }
}
