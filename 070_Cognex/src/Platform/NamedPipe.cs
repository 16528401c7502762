/*
 * Carries newline-terminated JSON messages over local named pipes. A Server runs a background loop
 * that takes one client at a time, passes each received line to RequestReceived and writes the
 * answer back as a line; after each disconnect or error it recreates the pipe, until it is
 * stopped. A Client connects by name, writes one line and awaits one line back. The static helpers
 * wrap a Url and payload in a Message, send it through a Client and turn status replies into
 * InSightControllerState objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Linq;

namespace Cognex.Platform
{
    public class NamedPipe
    {
        /// <summary>
        /// The payload is embedded as a string, so JSON payloads are encoded twice, as in
        /// {"Url":"putControl","Data":"{\"EnableController\":true,...}"}. The client must already
        /// be connected, or Request throws.
        /// </summary>
        public static async Task<string> SendToControllerService(Client client, string url, string toSendData = null)
        {
            return await client.Request(JsonConvert.SerializeObject(new Message(url) {Data = toSendData})).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends PutControlUrl with a serialized ProcessControl. The reply is parsed like a status
        /// reply, so it must come back with GetStatusUrl as its Url to yield a state; otherwise the
        /// result is null.
        /// </summary>
        public static async Task<InSightControllerState>SetControllerState(Client client, bool state, string ipAddress = null, string apiVersion = null, int maxCameras = 0, KeyValuePair<string, string>[] capablities = default(KeyValuePair<string, string>[]), IEnumerable<CamEmulation> emuSettings = null)
        {
            string result = await SendToControllerService(client, Definitions.PutControlUrl, JsonConvert.SerializeObject(new ProcessControl()
            {
                EnableController = state,
                IpAddress = ipAddress,
                ApiVersion = apiVersion,
                MaxCameras = maxCameras,
                Capablities = capablities,
                EmulationSettings = emuSettings?.ToArray() ?? null
            }));

            return ReadStateFromResponse(result);
        }

        /// <summary>
        /// Sends GetStatusUrl with no Data and parses the reply into a state, or null.
        /// </summary>
        public static async Task<InSightControllerState> GetControllerState(Client client)
        {
            string response = await SendToControllerService(client, Definitions.GetStatusUrl);
            return ReadStateFromResponse(response);

        }

        /// <summary>
        /// Returns null for an empty or whitespace reply, such as the "" that Request returns after
        /// a failed write. It also returns null, and logs, when the reply's Url isn't GetStatusUrl,
        /// when its Data is null or when Data isn't a valid state. Only the inner Data parse is
        /// inside the try, so an outer reply that isn't valid JSON throws to the caller.
        /// </summary>
        private static InSightControllerState ReadStateFromResponse(string rcvStr)
        {
            // the response was not valid.
            if (string.IsNullOrWhiteSpace(rcvStr))
            {
                return null;
            }

            Message inMessage = JsonConvert.DeserializeObject<Message>(rcvStr);
            InSightControllerState state;
            if ((inMessage != null) && inMessage.Url == Definitions.GetStatusUrl && inMessage.Data != null)
            {
                try
                {
                    state = JsonConvert.DeserializeObject<InSightControllerState>(inMessage.Data);
                }
                catch (Exception ex)
                {
                    Logging.Log(string.Format("Unexpected error when deserializing the state {0}", ex), System.Diagnostics.EventLogEntryType.Error);
                    state = null;
                }
            }
            else
            {
                Logging.Log("Unexpected return when getting the state", System.Diagnostics.EventLogEntryType.Error);
                return null;
            }
            return state;
        }


        /// <summary>
        /// A server serves one client at a time and answers every received line with exactly one
        /// line. The constructor creates the pipe at once, and Run starts the loop that waits on
        /// it.
        /// </summary>
        public class Server : IDisposable
        {
            private readonly string _name;
            /// <summary>
            /// Starts true, so the loop runs as soon as Run is called; Stop clears it, and
            /// IsRunning reads it under _syncRoot.
            /// </summary>
            private volatile bool _isRunning = true;
            private readonly object _syncRoot = new object();
            private NamedPipeServerStream _serverStream;
            private StreamReader _reader;
            private Task _loop;

            public Server(string name)
            {
                _name = name;
                CreatePipe();
            }

            /// <summary>
            /// Stop only clears the flag, so DisposePipe also releases the pipe; the wait is capped
            /// at 5000 ms, after which Dispose returns anyway.
            /// </summary>
            public void Dispose()
            {
                Stop();
                DisposePipe();
                // Waits for the loop to end, so that no request or log of it is still running when the process ends
                // (Mono aborts the threads that still run managed code then, and may fail doing so).
                _loop?.Wait(5000);
            }

            /// <summary>
            /// Takes the received line and returns the answer line; with no handler subscribed, the
            /// client gets "{}".
            /// </summary>
            public event Func<string, string> RequestReceived;


            public void Run()
            {
                // The async lambda returns a Task, and Unwrap makes _loop represent the whole loop
                // rather than just its start, which lets Dispose wait for it to finish.
                _loop = Task.Factory.StartNew(async () =>
                    {
                        while (IsRunning())
                        {
                            try
                            {
                                if (_serverStream != null)
                                {
                                    // Blocks until a client connects; a Stop call made meanwhile
                                    // takes effect only after this returns.
                                    _serverStream?.WaitForConnection();
                                    while (IsRunning())
                                    {
                                        // Each request is one line, and a broken pipe surfaces as
                                        // an IOException that ends this inner loop and is caught
                                        // silently as an ordinary disconnect.
                                        var msg = _reader.ReadLine();
                                        var response = RequestReceived?.Invoke(msg) ?? "{}";
                                        // The client reads with ReadLineAsync, so an answer
                                        // without a terminator would leave it waiting; ReadLine
                                        // treats Environment.NewLine's \r\n as one terminator.
                                        if (!response.EndsWith(Environment.NewLine))
                                        {
                                            response += Environment.NewLine;
                                        }

                                        var buffer = Encoding.UTF8.GetBytes(response);
                                        _serverStream?.Write(buffer, 0, buffer.Length);
                                    }
                                }
                            }
                            catch (IOException)
                            {

                            }
                            catch (UnauthorizedAccessException)
                            {
                                // Logs this case and stops the server, so the outer loop ends
                                // instead of retrying.
                                Logging.LogError($"Another process is running unable to run the {_name} channel");
                                Stop();
                            }
                            catch (Exception ex)
                            {
                                Logging.LogError($"Failure in {nameof(NamedPipe)} server {_name}\n{ex}");

                            }
                            // Server is running
                            if (IsRunning())
                            {
                                // After any exit from a session, the loop pauses 100 ms and
                                // replaces the pipe with a fresh one for the next client. If
                                // CreatePipe fails, _serverStream stays null and this retry
                                // repeats every 100 ms.
                                await Task.Delay(100);

                                DisposePipe();
                                CreatePipe();
                            }
                        }
                        Logging.LogInfo($"NamedPipe {_name} has exited");

                    }, TaskCreationOptions.LongRunning).Unwrap();
            }


            /// <summary>
            /// Only clears the flag; the loop sees it at its next IsRunning check.
            /// </summary>
            public void Stop()
            {
                lock (_syncRoot)
                {
                    _isRunning = false;
                }
            }

            private bool IsRunning()
            {
                lock (_syncRoot)
                {
                    return _isRunning;
                }
            }

            private void CreatePipe()
            {
                try
                {
                    // Mono has neither Windows pipe security (WindowsIdentity.User throws) nor message mode, so elsewhere
                    // the pipe is made without them, in byte mode (the requests and answers are lines either way).
                    if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                    {
                        // One server instance per name limits the pipe to a single client, with
                        // 20000-byte in and out buffers.
                        _serverStream = new NamedPipeServerStream(_name, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 20000, 20000);
                        _reader = new StreamReader(_serverStream);
                        return;
                    }

                    // Note PipeSecurity and PipeAccess do not have ToString accessors.  Once retrieved, set GetAccessControlSddlForm() on your
                    // debug window to see the full string.

                    var pipeSecurity = new PipeSecurity();
                    // Every account (WorldSid) may read and write, so other local processes can
                    // send requests; the current user gets full control.
                    pipeSecurity.AddAccessRule(new PipeAccessRule(new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null),
                                                                    PipeAccessRights.ReadWrite | PipeAccessRights.ReadPermissions,
                                                                    System.Security.AccessControl.AccessControlType.Allow));
                    using (var currentIdentity = System.Security.Principal.WindowsIdentity.GetCurrent())
                    {
                        pipeSecurity.AddAccessRule(new PipeAccessRule(currentIdentity.User,
                                                                        PipeAccessRights.FullControl,
                                                                        System.Security.AccessControl.AccessControlType.Allow));
                    }
                    // Message mode is used here, but requests and replies are still delimited by
                    // newlines.
                    _serverStream = new NamedPipeServerStream(_name, PipeDirection.InOut,
                        1, PipeTransmissionMode.Message, PipeOptions.Asynchronous,
                        20000, 20000, pipeSecurity);
                    _reader = new StreamReader(_serverStream);
                }
                catch (Exception ex)
                {
                    Logging.LogError($"Failure to create {nameof(NamedPipe)} server {_name}\n{ex}");
                }
            }

            /// <summary>
            /// Disconnects a connected client, then disposes the reader, which also disposes the
            /// stream it wraps. The fields are set to null, so the loop skips a failed or
            /// half-released pipe, and any exception is swallowed.
            /// </summary>
            private void DisposePipe()
            {
                try
                {
                    if (_serverStream?.IsConnected ?? false)
                    {
                        _serverStream?.Disconnect();
                    }
                    _reader?.Dispose();
                    _serverStream = null;
                    _reader = null;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// A client keeps one pipe and one reader for its lifetime; Connect must finish before
        /// Request, which sends a line and awaits a single reply line.
        /// </summary>
        public class Client : IDisposable
        {
            private NamedPipeClientStream _clientStream;
            private StreamReader _reader;
            private readonly string _name;

            public Client(string name)
            {
                _name = name;
                // The "." server name means the local machine.
                _clientStream = new NamedPipeClientStream(".", name, PipeDirection.InOut);
                _reader = new StreamReader(_clientStream);
            }

            public void Dispose()
            {
                try
                {
                    _reader?.Dispose();
                    _reader = null;
                    _clientStream.Dispose();
                    _clientStream = null;
                }
                catch (Exception ex)
                {
                    Logging.LogError($"Error disposing client {nameof(NamedPipe)} {_name}\n{ex}");
                }
            }

            public bool IsConnected()
            {
                return _clientStream?.IsConnected ?? false;
            }

            /// <summary>
            /// Connects only when not already connected, so repeated calls are harmless; the token
            /// cancels a pending connection attempt.
            /// </summary>
            public async Task Connect(CancellationToken cancel)
            {
                if (!IsConnected())
                {
                    await _clientStream.ConnectAsync(cancel);
                }
            }

            /// <summary>
            /// Throws ApplicationException when not connected and appends a newline if the message
            /// lacks one, since the server reads whole lines.
            /// </summary>
            public async Task<string> Request(string msg)
            {
                if (!_clientStream.IsConnected)
                {
                    throw new ApplicationException("NamedPipe failure: client not connected.");
                }

                if (!msg.EndsWith(Environment.NewLine))
                {
                    msg += Environment.NewLine;
                }

                byte[] buffer = Encoding.UTF8.GetBytes(msg);

                try
                {
                    await _clientStream.WriteAsync(buffer, 0, buffer.Length);
                }
                catch (Exception ex)
                {
                    Logging.LogError($"Error sending message to {nameof(NamedPipe)} {_name}\n{ex}");
                    // A failed write returns "" instead of throwing, and ReadStateFromResponse
                    // turns that into null.
                    return "";
                }
                // This yields null once the server closes the pipe.
                return await _reader.ReadLineAsync();
            }
        }
    }
}
