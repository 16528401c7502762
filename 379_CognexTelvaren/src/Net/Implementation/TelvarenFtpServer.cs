/*
 * Runs a small FTP server. A main thread accepts control connections, greets each with a 220 line
 * and hands it to a per-connection handler whose thread cuts the incoming bytes into
 * newline-terminated lines. Each line is split into an upper-cased verb and an argument and
 * dispatched through a table of command objects. Those commands resolve client paths inside the
 * configured root directory and answer with numeric reply lines built by GetMessage. Data
 * transfers for RETR, STOR, APPE, LIST and NLST run on their own threads, over either an outbound
 * connection to the address given by PORT or a connection accepted by a PASV listener. Setting the
 * shared static reset event, or a disk-full IO error during an upload, calls Stop, which raises
 * the stopped flag and tears down every handler and the listener.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Net.NetworkInformation;
using System.Threading;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Platform;
using System.Windows.Forms;
using Cognex.Telvaren;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.Net.Implementation
{
    /// <summary>
    /// Holds the server settings (root, credentials, port), the control listener, the accept thread
    /// and the list of live connection handlers. Code that reads or changes that list locks on this
    /// instance, so the accept thread, handler threads and Stop can share it.
    /// </summary>
    public class TelvarenFtpServer
    {
        /// <summary>
        /// HRESULT compared with Marshal.GetHRForException in CheckDiskFullException; an
        /// IOException that matches it stops the whole server, not just the transfer that hit it.
        /// </summary>
        private const int _diskFullError = -2147024784;

        /// <summary>
        /// Control-connection listener, created and started in Start and stopped at the end of
        /// Stop.
        /// </summary>
        private TcpListener _socketListen;
        /// <summary>
        /// Server-wide PASV listener slot: each PASV command, on any connection, stops whatever
        /// listener is stored here before storing its own, so only the most recent one is kept.
        /// </summary>
        private TcpListener _pasvListener;
        /// <summary>
        /// Accept-loop thread; Start creates the listener and this thread only while it is null,
        /// and Stop sets it back to null.
        /// </summary>
        private Thread _thread;
        /// <summary>
        /// Port the control listener binds to; the constructor overwrites this default, and with
        /// zero the system picks a free port, which ListenPort then reports.
        /// </summary>
        private int _port = 21;
        private string _userName;
        private string _password;
        private string _rootDir;
        /// <summary>
        /// One handler per accepted control connection, added in InitializeSocketHandler and
        /// removed by the handler's Closed event.
        /// </summary>
        private List<FtpSocket> _handlers = new List<FtpSocket>();

        private bool _ftpServerStopped;

        /// <summary>
        /// Starts out holding an empty handler, so raising the event works with no outside
        /// subscribers.
        /// </summary>
        public event EventHandler PropertyChanged = delegate(object sender, System.EventArgs args)
{
};
        /// <summary>
        /// Raises PropertyChanged with empty EventArgs; no property name is carried, so subscribers
        /// re-read what they watch. Within this class only the FTPServerStopped setter calls it.
        /// </summary>
        public void OnPropertyChanged()
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.EventArgs());
            }
        }

        public bool FTPServerStopped
        {
            get { return _ftpServerStopped; }
            // Raises PropertyChanged on every assignment, even when the value does not change;
            // Stop is the only code here that assigns it, always to true.
            private set { _ftpServerStopped = value; OnPropertyChanged(); }
        }


        public string User
        {
            get
            {
                return _userName;
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
        }

        public string RootDirectory
        {
            get
            {
                return _rootDir;
            }
        }
        /// <summary>
        /// Chooses the PASV port: true uses the fixed FtpPASVReplySocket.PASVPort, false uses
        /// ListenPort minus one.
        /// </summary>
        public bool UseStandardPorts { get; set; }
        /// <summary>
        /// Bound port of the control listener, read from its local endpoint in Start; it differs
        /// from the constructor port when that port was zero.
        /// </summary>
        public int ListenPort { get; private set; }

        /// <summary>
        /// Owner window for error boxes; it is used only when ErrorDispatcher is also set, see
        /// ShowErrorMessage.
        /// </summary>
        public static IWin32Window ErrorOwner
        {
            get
            {
                return TelvarenFtpServer._errorOwner;
            }
            set
            {
                TelvarenFtpServer._errorOwner = value;
            }
        }
        /// <summary>
        /// Static dispatcher used to run error boxes on its own thread; when it or ErrorOwner is
        /// null, ShowErrorMessage shows an ownerless box on the calling thread instead.
        /// </summary>
        public static ISynchronizeInvoke ErrorDispatcher
        {
            get
            {
                return TelvarenFtpServer._errorDispatcher;
            }
            set
            {
                TelvarenFtpServer._errorDispatcher = value;
            }
        }

        private static ISynchronizeInvoke _errorDispatcher = null;
        private static IWin32Window _errorOwner = null;

        /// <summary>
        /// Only stores the settings; no socket is opened until Start is called.
        /// </summary>
        public TelvarenFtpServer(string root, string user, string password, int port)
        {
            _userName = user;
            _password = password;
            _port = port;
            _rootDir = root;
        }

        /// <summary>
        /// Starts without probing the PASV port first.
        /// </summary>
        public void Start()
        {
            Start(false);
        }

        /// <summary>
        /// Order under lock(this): register Stop as the callback for the shared event, create and
        /// start the listener, record the bound port, optionally probe the PASV port, then start
        /// the accept thread. If the probe throws, the exception leaves Start with the control
        /// listener already listening and no accept thread running.
        /// </summary>
        public void Start(bool testPasv)
        {
            lock (this)
            {
                // Stop runs once on a thread-pool thread when manualResetEvent_ is signalled; -1
                // means wait without a timeout and true means the wait fires only once. This runs
                // before the _thread check, so every call registers a new wait.
                registeredWaitHandle_ = ThreadPool.RegisterWaitForSingleObject(
                    manualResetEvent_,
                    new WaitOrTimerCallback(Stop),
                    null,
                    -1,
                    true);


                // Keeps a second Start on a running server from opening another listener or
                // starting another accept thread.
                if (_thread == null)
                {
                    _socketListen = CreateTcpListener(_port);
                    _socketListen.Start();
                    // With port zero this yields the port the system assigned, which pasvPort uses
                    // when UseStandardPorts is false.
                    ListenPort = ((IPEndPoint)_socketListen.LocalEndpoint).Port;

                    if (testPasv)
                    {
                        // Binds and at once releases the PASV port, so a port that cannot be bound
                        // shows up now rather than at the first PASV command.
                        PasvCommand.testPasvListener(UseStandardPorts, ListenPort);
                    }
                    // The accept loop gets its own thread so that Start returns at once.
                    _thread = new Thread(ThreadRun); _thread.Name = "MainFTPThread"; _thread.Start();
                }
            }
        }



        /// <summary>
        /// Blocks in AcceptTcpClient, greets each client and hands it to its own FtpSocket. The
        /// loop ends when accepting throws a SocketException, as it does once the listener is
        /// stopped, or when no client is returned. An abort from Stop is absorbed, and any other
        /// exception is passed to LogCriticalException.
        /// </summary>
        private void ThreadRun()
        {
            try
            {
                if (_socketListen != null)
                {
                    bool bDone = false;
                    while (!bDone)
                    {
                        TcpClient socket = null;
                        try
                        {
                            // Blocks until a client connects; it throws once Stop has stopped the
                            // listener.
                            socket = _socketListen.AcceptTcpClient();
                        }
                        catch (SocketException)
                        {
                            bDone = true;
                        }
                        finally
                        {
                            // The per-client work lives in the finally block, so it runs after a
                            // successful accept and after a failed one; after an exception socket
                            // is still null and the loop ends.
                            if (socket == null)
                            {
                                bDone = true;
                            }
                            else
                            {
                                // Leaves Nagle's algorithm on for the control connection.
                                socket.NoDelay = false;
                                // The greeting is written before the handler thread starts, so it
                                // always comes before any reply to the client's own commands.
                                SendAcceptMessage(socket);
                                InitializeSocketHandler(socket);
                            }
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // Ok - got shutdown call.
            }
            catch (Exception e)
            {
                TelvarenApplication.LogCriticalException("TelvarenFtpServer.ThreadRun", e);
            }
        }

        /// <summary>
        /// Sends the 220 greeting; a false result from Send, meaning the write failed, is ignored.
        /// </summary>
        private void SendAcceptMessage(TcpClient socket)
        {
            Send(socket, Encoding.ASCII.GetBytes("220 FTP Server Ready\r\n"));
        }

        /// <summary>
        /// The handler enters the list before its thread starts, so the Closed event, raised from
        /// that thread when it ends, finds the entry to remove.
        /// </summary>
        private void InitializeSocketHandler(TcpClient socket)
        {
            FtpSocket tmp = new FtpSocket(this);
            tmp.Closed += new FtpSocket.CloseHandler(OnCloseHandler);
            lock (this)
            {
                _handlers.Add(tmp);
            }
            tmp.Start(socket);
        }


        /// <summary>
        /// Runs on the handler's own thread when its read loop ends; it takes the same lock as the
        /// Add.
        /// </summary>
        private void OnCloseHandler(FtpSocket handler)
        {
            lock (this)
            {
                _handlers.Remove(handler);
            }
        }

        /// <summary>
        /// Matches WaitOrTimerCallback so Start can register it; CheckDiskFullException also calls
        /// it directly with (null, false). It resets the event, drops the registration and copies
        /// the handler list, then waits up to 250 ms for the accept thread before aborting it,
        /// stops each handler, clears the list and stops the listener.
        /// </summary>
        public void Stop(object state, bool timedOut)
        {
            FTPServerStopped = true;
            // Puts the static event back to non-signalled so a later Start can wait on it again.
            manualResetEvent_.Reset();
            registeredWaitHandle_.Unregister(null);

            // A copy is taken under the lock because each handler's Stop ends its thread, which
            // raises Closed and removes itself from _handlers; looping over the live list would
            // modify it mid-iteration.
            System.Collections.Generic.List<FtpSocket> threads = new System.Collections.Generic.List<FtpSocket>();
            lock (this)
            {
                threads.AddRange(_handlers);
            }

            // Handlers and listener are torn down only when an accept thread exists; otherwise
            // Stop only sets the flag and drops the registration.
            if (_thread != null)
            {
                if (_thread != null)
                {
                    // The accept thread is normally blocked in AcceptTcpClient, so after the short
                    // join the abort is what ends it.
                    _thread.Join(250);
                    _thread.Abort();
                }
                _thread = null;
                foreach (FtpSocket thread in threads)
                {
                    thread.Stop();
                }
                _handlers.Clear();
                _socketListen.Stop();
            }
        }


        /// <summary>
        /// Used for active-mode data connections to the address and port given by PORT; a
        /// connection that fails with SocketException yields null instead of an exception.
        /// </summary>
        private static TcpClient CreateTcpClient(string sAddress, int nPort)
        {
            TcpClient ret = null;
            try
            {
                ret = new TcpClient(sAddress, nPort);
            }
            catch (SocketException)
            {
                ret = null;
            }
            return ret;
        }

        /// <summary>
        /// Binds to every IPv4 interface; the listener is not started here, so callers must call
        /// Start on it.
        /// </summary>
        private static TcpListener CreateTcpListener(int nPort)
        {
            TcpListener ret = null;
            try
            {
                ret = new TcpListener(IPAddress.Any, nPort);
            }
            catch (SocketException)
            {
                ret = null;
            }
            return ret;
        }

        /// <summary>
        /// Sends the whole array.
        /// </summary>
        private static bool Send(TcpClient socket, byte[] abMessage)
        {
            return Send(socket, abMessage, 0, abMessage.Length);
        }

        /// <summary>
        /// Sends from nStart to the end of the array; for example a 10-byte array with nStart 4
        /// sends 6 bytes.
        /// </summary>
        private static bool Send(TcpClient socket, byte[] abMessage, int nStart)
        {
            return Send(socket, abMessage, nStart, abMessage.Length - nStart);
        }

        /// <summary>
        /// Writes through a BinaryWriter and flushes so the bytes leave at once. The writer is not
        /// disposed, because disposing it would close the network stream. IO, socket and
        /// disposed-object errors turn into false rather than exceptions.
        /// </summary>
        private static bool Send(TcpClient socket, byte[] abMessage, int nStart, int nLength)
        {
            bool bRet = true;
            try
            {
                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(socket.GetStream());
                writer.Write(abMessage, nStart, nLength);
                writer.Flush();
            }
            catch (System.IO.IOException)
            {
                bRet = false;
            }
            catch (System.Net.Sockets.SocketException)
            {
                bRet = false;
            }
            catch (System.ObjectDisposedException)
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// ASCII encoding turns each non-ASCII character into '?'.
        /// </summary>
        private static bool Send(TcpClient socket, string msg)
        {
            byte[] abMessage = ASCIIEncoding.ASCII.GetBytes(msg);
            return Send(socket, abMessage);
        }


        /// <summary>
        /// Flushes and closes the stream, then the client, ignoring socket errors. GetStream throws
        /// InvalidOperationException on an unconnected client; the outer catch absorbs that, and
        /// the client is still closed below. A null client is a no-op.
        /// </summary>
        private static void Close(TcpClient socket)
        {
            if (socket == null)
            {
                return;
            }

            try
            {
                if (socket.GetStream() != null)
                {

                    try
                    {
                        socket.GetStream().Flush();
                    }
                    catch (System.Net.Sockets.SocketException)
                    {
                    }

                    try
                    {
                        socket.GetStream().Close();
                    }
                    catch (System.Net.Sockets.SocketException)
                    {
                    }
                }
            }
            catch (System.Net.Sockets.SocketException)
            {
            }
            catch (System.InvalidOperationException)
            {
            }
            try
            {
                socket.Close();
            }
            catch (System.Net.Sockets.SocketException)
            {
            }
        }

        private static System.Net.IPAddress GetLocalAddress()
        {
            System.Net.IPHostEntry hostEntry = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());

            if (hostEntry == null || hostEntry.AddressList.Length == 0)
                return null;

            try
            {
                return TelvarenPlatformServices.GetService<INetworkService>().GetCurrentIP();
            }
            catch
            {
                return System.Net.IPAddress.Parse("0.0.0.0");
            }
        }

        /// <summary>
        /// Left-pads with cDelimiter up to nWidth characters; for example "873573" at width 13
        /// becomes seven spaces and then the digits. Strings already as long as nWidth or longer
        /// are returned unchanged.
        /// </summary>
        private static string RightAlignString(string s, int nWidth, char cDelimiter)
        {
            StringBuilder sBuilder = new StringBuilder();

            for (int i = 0; i < (nWidth - s.Length); i++)
            {
                sBuilder.Append(cDelimiter);
            }
            sBuilder.Append(s);

            return sBuilder.ToString();
        }

        /// <summary>
        /// Rejects names that begin with two backslashes or with three dots and accepts everything
        /// else; CwdCommand calls it after stripping leading separators, and containment in the
        /// root is enforced separately in FtpConnection.GetPath.
        /// </summary>
        private static bool IsValidPathName(string fileName)
        {
            if (fileName.StartsWith(@"\\"))
                return false;
            if (fileName.StartsWith(@"..."))
                return false;

            return true;
        }

        /// <summary>
        /// Maps 1 to 12 to the three-letter English month names used in long LIST lines; any other
        /// number gives an empty string.
        /// </summary>
        private static string Month(int nMonth)
        {
            switch (nMonth)
            {

                case 1:
                    return "Jan";

                case 2:
                    return "Feb";

                case 3:
                    return "Mar";

                case 4:
                    return "Apr";

                case 5:
                    return "May";

                case 6:
                    return "Jun";

                case 7:
                    return "Jul";

                case 8:
                    return "Aug";

                case 9:
                    return "Sep";

                case 10:
                    return "Oct";

                case 11:
                    return "Nov";

                case 12:
                    return "Dec";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Static and internal: any code in the assembly that sets this event runs Stop on every
        /// instance that currently has a wait registered from Start.
        /// </summary>
        internal static ManualResetEvent manualResetEvent_ = new ManualResetEvent(false);
        /// <summary>
        /// Registration made by the latest Start; Stop unregisters it.
        /// </summary>
        internal RegisteredWaitHandle registeredWaitHandle_;

        /// <summary>
        /// Body that a reply socket runs on its own thread to carry out one data transfer.
        /// </summary>
        private delegate void ReplyHandler();

        /// <summary>
        /// Session state for one control connection: login, current directory, transfer mode, PORT
        /// target, pending PASV socket and pending rename. It owns the verb-to-command table and
        /// maps client paths to filesystem paths that must stay inside the server root.
        /// </summary>
        private class FtpConnection
        {
            private TelvarenFtpServer.FtpSocket _parent;
            public string RootDirectory
            {
                get
                {
                    return this._parent.Server.RootDirectory;
                }
            }
            public int ListenPort
            {
                get
                {
                    return this._parent.Server.ListenPort;
                }
            }
            /// <summary>
            /// Keyed by upper-case verb and filled in the constructor; Process answers 550 Unknown
            /// command for any verb not in it.
            /// </summary>
            private Dictionary<string, FtpCommand> _commandProcessor = new Dictionary<string, FtpCommand>();
            /// <summary>
            /// Current directory relative to the root, with backslash separators; "\" stands for
            /// the root itself, and after a CWD the stored value has no leading separator.
            /// </summary>
            private string _currentDirectory = @"\";
            private string _oldName;
            /// <summary>
            /// Address set by PORT; active-mode data connections connect here.
            /// </summary>
            private string _socketCommandAddress = string.Empty;
            /// <summary>
            /// Port used for active-mode data connections until a PORT command replaces it.
            /// </summary>
            private int _socketCommandPort = 20;
            private string _loginUser = string.Empty;
            /// <summary>
            /// Set by Login and cleared whenever User is assigned; Process gates commands on it.
            /// </summary>
            private bool _loggedIn;
            private bool _binary;
            /// <summary>
            /// Data connection accepted by the PASV thread; OpenSocket takes it and resets it to
            /// null so it serves a single transfer.
            /// </summary>
            private TcpClient _pasvSocket;
            /// <summary>
            /// Set true by PASV and set false when a STOR transfer starts; OpenSocket uses it to
            /// choose between the passive and active paths.
            /// </summary>
            private bool _pasv;
            /// <summary>
            /// Auto-reset flag that asks running transfers to stop; AbortReply sets it and Process
            /// resets it before each command.
            /// </summary>
            private AutoResetEvent _abortReply = new AutoResetEvent(false);

            /// <summary>
            /// Each verb maps to one command instance bound to this connection, so commands share
            /// its state, such as the RNFR name read later by RNTO.
            /// </summary>
            public FtpConnection(FtpSocket parent)
            {
                _parent = parent;

                _commandProcessor.Add(UserCommand.Command, new UserCommand(this));
                _commandProcessor.Add(PasswordCommand.Command, new PasswordCommand(this));
                _commandProcessor.Add(QuitCommand.Command, new QuitCommand(this));
                _commandProcessor.Add(CwdCommand.Command, new CwdCommand(this));
                _commandProcessor.Add(PortCommand.Command, new PortCommand(this));
                _commandProcessor.Add(PasvCommand.Command, new PasvCommand(this));
                _commandProcessor.Add(ListCommand.Command, new ListCommand(this));
                _commandProcessor.Add(NlstCommand.Command, new NlstCommand(this));
                _commandProcessor.Add(SizeCommand.Command, new SizeCommand(this));
                _commandProcessor.Add(PwdCommand.Command, new PwdCommand(this));
                _commandProcessor.Add(XPwdCommand.Command, new XPwdCommand(this));
                _commandProcessor.Add(TypeCommand.Command, new TypeCommand(this));
                _commandProcessor.Add(NoopCommand.Command, new NoopCommand(this));
                _commandProcessor.Add(RetrCommand.Command, new RetrCommand(this));
                _commandProcessor.Add(StoreCommand.Command, new StoreCommand(this));
                _commandProcessor.Add(DeleCommand.Command, new DeleCommand(this));
                _commandProcessor.Add(RenameStartCommand.Command, new RenameStartCommand(this));
                _commandProcessor.Add(RenameCompleteCommand.Command, new RenameCompleteCommand(this));
                _commandProcessor.Add(AppendCommand.Command, new AppendCommand(this));
                _commandProcessor.Add(AlloCommand.Command, new AlloCommand(this));
            }



            /// <summary>
            /// Assigning a user name clears the login, so every USER must be followed by a
            /// successful PASS.
            /// </summary>
            public string User
            {
                get
                {
                    return _loginUser;
                }
                set
                {
                    _loginUser = value;
                    _loggedIn = false;
                }
            }

            public TcpClient Socket
            {
                get
                {
                    return _parent.Socket;
                }
            }

            public TelvarenFtpServer Server
            {
                get
                {
                    return _parent.Server;
                }
            }

            public string CurrentDirectory
            {
                get
                {
                    return _currentDirectory;
                }
                set
                {
                    _currentDirectory = value;
                }
            }

            public string CommandAddress
            {
                get
                {
                    return _socketCommandAddress;
                }
                set
                {
                    _socketCommandAddress = value;
                }
            }

            public int CommandPort
            {
                get
                {
                    return _socketCommandPort;
                }
                set
                {
                    _socketCommandPort = value;
                }
            }
            public bool UseStandardPorts
            {
                get
                {
                    return _parent.Server.UseStandardPorts;
                }
            }
            public bool BinaryMode
            {
                get
                {
                    return _binary;
                }
                set
                {
                    _binary = value;
                }
            }
            public TcpClient PasvSocket
            {
                get
                {
                    return _pasvSocket;
                }
                set
                {
                    _pasvSocket = value;
                }
            }
            public bool Pasv
            {
                get
                {
                    return _pasv;
                }
                set
                {
                    _pasv = value;
                }
            }

            public string OldName
            {
                get
                {
                    return _oldName;
                }
                set
                {
                    _oldName = value;
                }
            }
            /// <summary>
            /// True once the owning FtpSocket's Stop has set its abort event; transfer loops check
            /// it between blocks.
            /// </summary>
            public bool AbortRequested
            {
                get
                {
                    return _parent.AbortRequested;
                }
            }
            /// <summary>
            /// Makes the next AbortReplyRequested check on this connection return true.
            /// </summary>
            public void AbortReply()
            {
                _abortReply.Set();
            }
            /// <summary>
            /// Zero-timeout poll of an auto-reset event: a true result consumes the signal, so only
            /// the first check after AbortReply sees it.
            /// </summary>
            public bool AbortReplyRequested
            {
                get
                {
                    return _abortReply.WaitOne(0, false);
                }
            }

            /// <summary>
            /// Joins root, current directory and argument (leading backslashes stripped, "\"
            /// treated as empty), then GetFullPath resolves any ".." segments. The result must
            /// equal the root or lie under it, compared case-insensitively, or
            /// UnauthorizedAccessException is thrown, which Process turns into 550 Access denied.
            /// Example: root C:\ftp, current directory "a", argument "..\..\x" resolves to C:\x and
            /// is rejected.
            /// </summary>
            public string GetPath(string path)
            {
                // Trimming the trailing separator lets the prefix test below add exactly one; a
                // root given as "C:\ftp\" would otherwise be tested as "C:\ftp\\".
                string root = System.IO.Path.GetFullPath(_parent.Server.RootDirectory).TrimEnd(new char[] { System.IO.Path.DirectorySeparatorChar });
                string fullPath = System.IO.Path.GetFullPath(
                        System.IO.Path.Combine(
                            System.IO.Path.Combine(_parent.Server.RootDirectory, _currentDirectory == @"\" ? string.Empty : _currentDirectory.TrimStart(new char[] { '\\' })),
                            path.TrimStart(new char[] { '\\' })));
                // Requiring the separator after the root stops a sibling such as C:\ftp2 from
                // passing as being inside C:\ftp.
                if (!fullPath.Equals(root, StringComparison.OrdinalIgnoreCase) &&
                    !fullPath.StartsWith(root + System.IO.Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                {
                    throw new UnauthorizedAccessException("Path is outside the FTP root directory.");
                }
                return fullPath;
            }

            /// <summary>
            /// Returns null on any failure, including a path outside the root, because the
            /// catch-all also swallows the UnauthorizedAccessException from GetPath.
            /// </summary>
            public System.IO.Stream GetReadFile(string file)
            {
                System.IO.Stream fileStream = null;
                try
                {
                    fileStream = new System.IO.FileStream(GetPath(file), System.IO.FileMode.Open, System.IO.FileAccess.Read);
                }
                catch
                {
                }
                return fileStream;
            }

            /// <summary>
            /// overwrite true uses FileMode.Create, which truncates an existing file; false uses
            /// CreateNew, which fails on an existing file and then yields null.
            /// </summary>
            public System.IO.Stream GetWriteFile(string file, bool overwrite)
            {
                System.IO.Stream fileStream = null;
                try
                {
                    fileStream = new System.IO.FileStream(GetPath(file), overwrite ? System.IO.FileMode.Create : System.IO.FileMode.CreateNew, System.IO.FileAccess.Write);
                }
                catch
                {
                }
                return fileStream;
            }

            /// <summary>
            /// OpenOrCreate followed by a seek to the end positions writes after the existing
            /// content; any failure, including a rejected path, yields null.
            /// </summary>
            public System.IO.Stream GetAppendFile(string file)
            {
                System.IO.Stream fileStream = null;
                try
                {
                    fileStream = new System.IO.FileStream(GetPath(file), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
                    fileStream.Seek(0, System.IO.SeekOrigin.End);
                }
                catch
                {
                }
                return fileStream;
            }

            /// <summary>
            /// Throws UnauthorizedAccessException for paths outside the root.
            /// </summary>
            public System.IO.FileInfo GetFile(string path)
            {
                return new System.IO.FileInfo(GetPath(path));
            }

            /// <summary>
            /// Directories come first, then files, each in the order the Directory API returns
            /// them, and both kinds are wrapped as FileInfo. BuildLongReply checks the Directory
            /// attribute before reading Length, which a directory entry could not supply. A missing
            /// directory throws DirectoryNotFoundException, which ListCommand turns into 550.
            /// </summary>
            public System.Collections.Generic.List<System.IO.FileSystemInfo> GetAllInfo(string path)
            {
                System.Collections.Generic.List<System.IO.FileSystemInfo> ret = new System.Collections.Generic.List<System.IO.FileSystemInfo>();

                foreach (string dir in System.IO.Directory.GetDirectories(GetPath(path)))
                {
                    ret.Add(new System.IO.FileInfo(dir));
                }

                foreach (string file in System.IO.Directory.GetFiles(GetPath(path)))
                {
                    ret.Add(new System.IO.FileInfo(file));
                }

                return ret;
            }

            /// <summary>
            /// False for directories, so commands that check it accept only files.
            /// </summary>
            public bool FileExists(string file)
            {
                return System.IO.File.Exists(GetPath(file));

            }

            public bool DirectoryExists(string dir)
            {
                return System.IO.Directory.Exists(GetPath(dir));
            }

            /// <summary>
            /// Both paths are checked against the root first, so an outside path throws
            /// UnauthorizedAccessException before anything moves. The old path's Directory
            /// attribute picks Directory.Move or File.Move. Only IOException, which includes a
            /// missing source, becomes false; other exceptions reach the caller.
            /// </summary>
            public bool Move(string oldPath, string newPath)
            {
                string oldFile = GetPath(oldPath);
                string newFile = GetPath(newPath);

                try
                {
                    FileInfo fileInfo = new FileInfo(oldFile);
                    if (fileInfo == null)
                    {
                        return false;
                    }

                    if ((fileInfo.Attributes & System.IO.FileAttributes.Directory) != 0)
                    {
                        System.IO.Directory.Move(oldFile, newFile);
                    }
                    else
                    {
                        System.IO.File.Move(oldFile, newFile);
                    }
                }
                catch (System.IO.IOException)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Removes a file, or an empty directory, since Directory.Delete is not recursive; a
            /// non-empty directory raises IOException and returns false. A path outside the root
            /// throws UnauthorizedAccessException, which is not caught here.
            /// </summary>
            public bool Delete(string path)
            {

                try
                {
                    string file = GetPath(path);

                    FileInfo fileInfo = new FileInfo(file);
                    if (fileInfo == null)
                    {
                        return false;
                    }

                    if ((fileInfo.Attributes & System.IO.FileAttributes.Directory) != 0)
                    {
                        System.IO.Directory.Delete(file);
                    }
                    else
                    {
                        System.IO.File.Delete(file);
                    }
                }
                catch (System.IO.IOException)
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Directory.CreateDirectory also creates missing parents and succeeds when the
            /// directory already exists.
            /// </summary>
            public bool CreateDirectory(string path)
            {
                string file = GetPath(path);

                try
                {
                    System.IO.Directory.CreateDirectory(file);
                }
                catch (System.IO.IOException)
                {
                    return false;
                }

                return true;
            }


            /// <summary>
            /// Rewrites in place each entry that begins with path, compared case-insensitively, to
            /// the rest of the name with one leading backslash removed; other entries stay as they
            /// were. nCount advances for every entry, so each result stays at its own index.
            /// Example: path "C:\ftp", entry "C:\ftp\a.txt" becomes "a.txt".
            /// </summary>
            private void RemovePath(string[] files, string path)
            {
                int nCount = 0;
                string sCompare = path.ToLower();
                foreach (string name in files)
                {
                    // See if this file name begins with our Path.
                    if (name.Substring(0, path.Length).ToLower() == sCompare)
                    {
                        string fileName = name.Substring(path.Length);
                        // Strip off leading '\'.
                        if (fileName.Length > 0 && fileName[0] == '\\')
                        {
                            fileName = fileName.Substring(1);
                        }
                        files[nCount] = fileName;
                    }
                    nCount++;
                }
            }

            /// <summary>
            /// Plain string equality against the server's configured user and password; the result
            /// is stored so that Process can admit commands other than USER, PASS, QUIT and NOOP.
            /// </summary>
            public bool Login(string password)
            {
                _loggedIn = _parent.Server.User == _loginUser && _parent.Server.Password == password;
                return _loggedIn;
            }

            /// <summary>
            /// Receives one whole line from FtpSocket.ThreadRun and runs on that thread, so
            /// commands on a connection are handled one at a time, while transfer threads started
            /// by a command carry on in parallel. Example: "stor My File.txt\r\n" gives verb "STOR"
            /// and argument "My File.txt"; only the first space splits, and case is kept in the
            /// argument.
            /// </summary>
            public void Process(byte[] data)
            {
                string msg = ASCIIEncoding.ASCII.GetString(data, 0, data.Length);

                // The line is terminated with a \n, usually preceded by \r, so we end it before then.
                msg = msg.TrimEnd(new char[] { '\r', '\n' });

                string command;
                string message;

                int nSpaceIndex = msg.IndexOf(' ');
                if (nSpaceIndex < 0)
                {
                    // The command has no argument.
                    command = msg.ToUpper();
                    message = string.Empty;
                }
                else
                {
                    command = msg.Substring(0, nSpaceIndex).ToUpper();
                    // command.Length + 1 skips the single separating space; a line that ends with
                    // that space gives an empty argument.
                    message = msg.Substring(command.Length + 1);
                }

                // The command must be in our processor.
                if (!_commandProcessor.ContainsKey(command))
                {
                    // The client expects a return message.
                    TelvarenFtpServer.Send(_parent.Socket, "550 Unknown command\r\n");
                    return;
                }

                // Only login, quit and noop are accepted before a successful login.
                if (!_loggedIn &&
                    command != UserCommand.Command &&
                    command != PasswordCommand.Command &&
                    command != QuitCommand.Command &&
                    command != NoopCommand.Command)
                {
                    TelvarenFtpServer.Send(_parent.Socket, TelvarenFtpServer.GetMessage(530, "Not logged in"));
                    return;
                }

                // No outstanding return message for this connection.
                _abortReply.Reset();
                // Only UnauthorizedAccessException from the path checks is caught; any other
                // exception from a command reaches FtpSocket.ThreadRun, whose finally block then
                // closes the control connection.
                try
                {
                    _commandProcessor[command].Process(message);
                }
                catch (UnauthorizedAccessException)
                {
                    TelvarenFtpServer.Send(_parent.Socket, TelvarenFtpServer.GetMessage(550, "Access denied"));
                }
            }
        }

        /// <summary>
        /// Process sends whatever OnProcess returns, and an empty string means nothing is sent now.
        /// Commands that transfer data return empty and send their replies later from the reply
        /// thread.
        /// </summary>
        private abstract class FtpCommand
        {
            private FtpConnection _connection;
            /// <summary>
            /// Static, so a single flag covers every connection and server instance; StoreCommand
            /// sets it when a file open fails and clears it after each block it receives.
            /// </summary>
            protected static bool WarnMessageShown;

            protected FtpCommand(FtpConnection connection)
            {
                _connection = connection;
            }

            public FtpConnection Connection
            {
                get
                {
                    return _connection;
                }
            }

            protected bool UseStandardPorts
            {
                get
                {
                    return _connection.UseStandardPorts;
                }
            }

            public void Process(string msg)
            {
                SendMessage(OnProcess(msg));
            }

            /// <summary>
            /// Default: no reply.
            /// </summary>
            protected virtual string OnProcess(string msg)
            {
                return string.Empty;
            }

            /// <summary>
            /// Turns forward slashes into backslashes and joins the argument to the current
            /// directory, giving a root-relative string; an empty argument gives the current
            /// directory. It does not check containment. Example: current directory "docs" and
            /// "a/b.txt" give "docs\a\b.txt". AppendCommand uses it only to build reply text.
            /// </summary>
            protected string GetPath(string path)
            {
                if (string.IsNullOrEmpty(path))
                {
                    return Connection.CurrentDirectory;
                }

                path = path.Replace('/', '\\');
                return System.IO.Path.Combine(Connection.CurrentDirectory, path);
            }

            /// <summary>
            /// An empty or null reply is not sent, which is how commands defer their reply to a
            /// transfer thread.
            /// </summary>
            protected void SendMessage(string msg)
            {
                if (string.IsNullOrEmpty(msg))
                {
                    return;
                }

                TelvarenFtpServer.Send(Connection.Socket, msg);
            }
            /// <summary>
            /// Stop the FTP server if we've run out of disk space.  
            /// </summary>
            public void CheckDiskFullException(System.IO.IOException ex, System.IO.Stream file)
            {
                // On a matching HRESULT this stops the whole server, closes the file and shows a
                // warning on a separate thread so the transfer thread does not wait on the dialog.
                // For every IOException passed in, a 425 reply is attempted and the exception is
                // passed to LogCriticalException.
                if (System.Runtime.InteropServices.Marshal.GetHRForException(ex) == _diskFullError)
                {
                    try
                    {
                        try
                        {
                            // Stop also closes this connection's control socket, which is why the
                            // 425 sent below sits inside its own try/catch.
                            Connection.Server.Stop(null, false);
                        }
                        catch (System.Exception e)
                        {
                            TelvarenApplication.LogCriticalException("FTP server stop error", e);
                        }
                    }
                    finally
                    {
                        try
                        {
                            file.Close();
                        }
                        catch (Exception e)
                        {
                            TelvarenApplication.LogCriticalException("File close error", e);
                        }
                    }

                    if (!FtpCommand.WarnMessageShown)
                    {
                        FtpCommand.WarnMessageShown = true;

                        Thread warnT = new Thread(ThreadedErrorMessageForDiskFull);
                        warnT.Start();
                        FtpCommand.WarnMessageShown = false;
                    }
                }

                try
                {
                    SendMessage(TelvarenFtpServer.GetMessage(425, "Unknown error"));
                }
                catch (Exception e)
                {
                    TelvarenApplication.LogCriticalException("Error sending error", e);
                }
                TelvarenApplication.LogCriticalException("StoreCommand.Process", ex);
            }

            /// <summary>
            /// Catches everything, because an exception that escapes a thread started with new
            /// Thread would end the process.
            /// </summary>
            public void ThreadedErrorMessageForDiskFull()
            {
                try
                {
                    ShowErrorMessage("FTP root directory is full! Free up disk space and restart FTP Server!",
                        "FTP Server ERROR: Disk Full!");
                }
                catch (System.Exception)
                { }
            }

            /// <summary>
            /// The lambda captures the path and title, and the dialog runs on its own thread so the
            /// calling command is not held up.
            /// </summary>
            public void HandleDiskRemovedError(string fPath, string errorTitle)
            {
                Thread warnT = new Thread(() => ThreadedErrorMessageForDriveRemoved(fPath, errorTitle));
                warnT.Start();
            }

            public void ThreadedErrorMessageForDriveRemoved(string fPath, string errorTitle)
            {
                try
                {
                    ShowErrorMessage("Couldn't open file '" + fPath + "'.  Drive removed or missing?",
                           errorTitle + " (Drive Removed)");
                }
                catch (System.Exception)
                { }
            }
        }

        private class UserCommand : FtpCommand
        {
            public UserCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public string Command
            {
                get
                {
                    return "USER";
                }
            }

            /// <summary>
            /// Stores the name and clears the login; it always answers 331 whatever the name, so
            /// whether the name is right only shows after PASS.
            /// </summary>
            protected override string OnProcess(string msg)
            {
                Connection.User = msg;
                return TelvarenFtpServer.GetMessage(331, string.Format("User {0} logged in, needs password", msg));
            }
        }

        private class PasswordCommand : FtpCommand
        {
            public PasswordCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public string Command
            {
                get
                {
                    return "PASS";
                }
            }

            /// <summary>
            /// A PASS with no preceding USER compares against an empty user name; 230 on a match,
            /// 530 otherwise.
            /// </summary>
            protected override string OnProcess(string msg)
            {
                if (Connection.Login(msg))
                {
                    return TelvarenFtpServer.GetMessage(230, "Password ok, FTP server ready");
                }
                else
                {
                    return TelvarenFtpServer.GetMessage(530, "Username or password incorrect");
                }
            }
        }

        private class NoopCommand : FtpCommand
        {
            public NoopCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public string Command
            {
                get
                {
                    return "NOOP";
                }
            }

            /// <summary>
            /// GetMessage with empty text yields "200 \r\n".
            /// </summary>
            protected override string OnProcess(string msg)
            {
                return TelvarenFtpServer.GetMessage(200, string.Empty);
            }
        }

        private class CwdCommand : FtpCommand
        {
            public CwdCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public string Command
            {
                get
                {
                    return "CWD";
                }
            }

            /// <summary>
            /// The argument is always resolved from the root, not from the current directory.
            /// Example: "/images/raw" becomes "images\raw", is checked as root\images\raw, and on
            /// success becomes the new current directory, with reply text "CWD Successful
            /// (images/raw)". "..", resolved from the root, lies outside it and ends in 550 Access
            /// denied. An empty argument resolves to the root itself.
            /// </summary>
            protected override string OnProcess(string msg)
            {
                // Remove any preceeding /'s
                msg = msg.Replace('/', '\\').TrimStart(new char[] { '\\' });

                if (!IsValidPathName(msg))
                {
                    return TelvarenFtpServer.GetMessage(550, "Not a valid directory string.");
                }

                string sNewCurrentDirectory = msg;

                // Start at our root directory level and make sure we can reach the new Current directory.
                string sOldCurrentDirectory = Connection.CurrentDirectory;
                // An empty current directory makes GetPath resolve the argument straight from the
                // root.
                Connection.CurrentDirectory = string.Empty;

                bool bExists;
                try
                {
                    bExists = Connection.DirectoryExists(sNewCurrentDirectory);
                }
                catch (UnauthorizedAccessException)
                {
                    // Restores the old directory before rethrowing, so a rejected path leaves the
                    // session unchanged; Process then sends 550 Access denied.
                    Connection.CurrentDirectory = sOldCurrentDirectory;
                    throw;
                }
                if (!bExists)
                {
                    Connection.CurrentDirectory = sOldCurrentDirectory;
                    return TelvarenFtpServer.GetMessage(550, "Not a valid directory.");
                }
                Connection.CurrentDirectory = System.IO.Path.Combine(Connection.CurrentDirectory, msg);

                return TelvarenFtpServer.GetMessage(250, string.Format("CWD Successful ({0})", Connection.CurrentDirectory.Replace(System.IO.Path.DirectorySeparatorChar, '/')));
            }
        }

        private class QuitCommand : FtpCommand
        {
            public QuitCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public string Command
            {
                get
                {
                    return "QUIT";
                }
            }

            /// <summary>
            /// Only replies; the control socket stays open until the client drops it or the server
            /// stops.
            /// </summary>
            protected override string OnProcess(string msg)
            {
                return TelvarenFtpServer.GetMessage(220, "Goodbye");
            }
        }

        private class PortCommand : FtpCommand
        {
            public PortCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public string Command
            {
                get
                {
                    return "PORT";
                }
            }

            protected override string OnProcess(string msg)
            {
                // The format of the return message should be 
                // x,x,x,x,p,p
                string[] tokens = msg.Split(new char[] { ',' });
                if (tokens.Length != 6)
                {
                    return TelvarenFtpServer.GetMessage(550, "Error in setting up data connection");
                }

                int nPortHigh;
                int nPortLow;
                if (!int.TryParse(tokens[4], out nPortHigh) || !int.TryParse(tokens[5], out nPortLow))
                {
                    return TelvarenFtpServer.GetMessage(550, "Error in setting up data connection");
                }
                int port = nPortHigh * 256 + nPortLow;
                Connection.CommandPort = port;
                Connection.CommandAddress = string.Join(".", tokens, 0, 4);

                return TelvarenFtpServer.GetMessage(200, string.Format("{0} command succeeded", Command));
            }
        }

        private class TypeCommand : FtpCommand
        {
            public TypeCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public string Command
            {
                get
                {
                    return "TYPE";
                }
            }

            /// <summary>
            /// Only "A" and "I" are accepted, in either case; anything else, such as "A N", gets
            /// 550.
            /// </summary>
            protected override string OnProcess(string msg)
            {
                msg = msg.ToUpper();
                if (msg == "A")
                {
                    Connection.BinaryMode = false;
                    return TelvarenFtpServer.GetMessage(200, "ASCII transfer mode active.");
                }
                else if (msg == "I")
                {
                    Connection.BinaryMode = true;
                    return TelvarenFtpServer.GetMessage(200, "Binary transfer mode active.");
                }
                return TelvarenFtpServer.GetMessage(550, string.Format("Error - unknown binary mode \"{0}\"", msg));
            }
        }

        private class PasvCommand : FtpCommand
        {
            public PasvCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public string Command
            {
                get
                {
                    return "PASV";
                }
            }

            /// <summary>
            /// Example: with non-standard ports and a control port of 2121, PASV listens on 2120;
            /// with standard ports it uses PASVPort.
            /// </summary>
            private static int pasvPort(bool useStandardPorts, int listenPort)
            {
                return useStandardPorts ? FtpPASVReplySocket.PASVPort : (listenPort - 1);
            }

            /// <summary>
            /// Throws if the port cannot be bound, either from Start or on a null listener, so
            /// Start(true) fails early.
            /// </summary>
            public static void testPasvListener(bool useStandardPorts, int listenPort)
            {
                TcpListener testListener = CreateTcpListener(pasvPort(useStandardPorts, listenPort));
                testListener.Start();
                testListener.Stop();
            }

            /// <summary>
            /// With no pending passive socket, it replaces the server-wide listener and hands the
            /// rest to a reply thread. That thread starts the listener, sends 227 with the bound
            /// port and blocks in accept; the accepted socket is stored for the next transfer. With
            /// a socket already pending, only its local port is announced again. The reply always
            /// comes from that path, so the method returns empty.
            /// </summary>
            protected override string OnProcess(string msg)
            {
                if (Connection.PasvSocket == null)
                {
                    // Stopping a listener that another connection's PASV thread is still waiting
                    // on makes that thread's accept throw; the catch there leaves its PasvSocket
                    // null.
                    TcpListener previousListener = Connection.Server._pasvListener;
                    if (previousListener != null)
                    {
                        previousListener.Stop();
                    }
                    TcpListener _listener = CreateTcpListener(pasvPort(Connection.UseStandardPorts, Connection.ListenPort));
                    Connection.Server._pasvListener = _listener;
                    if (_listener == null)
                    {
                        return TelvarenFtpServer.GetMessage(550, string.Format("Couldn't start listener on port {0}", FtpPASVReplySocket.PASVPort));
                    }

                    // Need to send the message in a thread, since it's blocking on a PASV connection
                    // that may not come.  This protocol stinks, since there is no way to abort
                    // the sending, outside of a timeout.
                    FtpPASVReplySocket reply = new FtpPASVReplySocket(Connection);
                    // FtpPASVReplySocket.Process does not open a socket, so Loaded is false inside
                    // this delegate and the else branch, which starts the listener, is the one
                    // taken.
                    reply.Process(new ReplyHandler(delegate
                    {
                        if (reply.Loaded)
                        {
                            SendMessage(TelvarenFtpServer.GetMessage(550, string.Format("Couldn't start listener on port {0}", FtpPASVReplySocket.PASVPort)));
                        }
                        else
                        {
                            try
                            {
                                // Start fails when the port is already in use; the client then
                                // gets 550 and no 227.
                                _listener.Start();
                            }
                            catch
                            {
                                SendMessage(TelvarenFtpServer.GetMessage(550, string.Format("Couldn't start listener on port {0}", FtpPASVReplySocket.PASVPort)));
                                return;
                            }
                            // Pasv is set before the 227 goes out, so a transfer command sent
                            // right after the reply takes the passive path in OpenSocket and polls
                            // for the socket.
                            Connection.Pasv = true;
                            reply.SendPasvReply(((IPEndPoint)_listener.LocalEndpoint).Port);

                            try
                            {
                                // Blocks until the client connects to the announced port; the
                                // listener is stopped after one accept, so each PASV serves one
                                // data connection.
                                Connection.PasvSocket = _listener.AcceptTcpClient();
                                _listener.Stop();
                            }
                            catch
                            {
                                _listener.Stop();
                            }
                        }
                    }));
                }
                else
                {
                    Connection.Pasv = true;
                    FtpPASVReplySocket reply = new FtpPASVReplySocket(Connection);
                    reply.SendPasvReply(((IPEndPoint)Connection.PasvSocket.Client.LocalEndPoint).Port);
                }

                return string.Empty;
            }
        }

        // Gets the length of a file.  Passed a pathname, returns the file length in bytes as a pure number (no formatting).
        private class SizeCommand : FtpCommand
        {
            public SizeCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public string Command
            {
                get
                {
                    return "SIZE";
                }
            }

            /// <summary>
            /// FileExists resolves the name inside the root (outside paths end in 550 Access
            /// denied); the reply carries the plain byte count, for example "213 873573".
            /// </summary>
            protected override string OnProcess(string msg)
            {
                string file = msg;
                if (!Connection.FileExists(file))
                {
                    return TelvarenFtpServer.GetMessage(550, string.Format("File doesn't exist ({0})", file));
                }

                System.IO.FileInfo info = Connection.GetFile(file);
                if (info == null)
                {
                    return TelvarenFtpServer.GetMessage(550, "Error in getting file information");
                }

                return TelvarenFtpServer.GetMessage(213, info.Length.ToString());
            }
        }

        private class PwdCommand : FtpCommand
        {
            public PwdCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public string Command
            {
                get
                {
                    return "PWD";
                }
            }

            /// <summary>
            /// The initial "\" is shown as "/", while after a CWD to "images\raw" the result is
            /// "images/raw" with no leading slash.
            /// </summary>
            protected override string OnProcess(string msg)
            {
                string path = Connection.CurrentDirectory;
                path = path.Replace('\\', '/');
                return TelvarenFtpServer.GetMessage(257, string.Format("\"{0}\" PWD Successful.", path));
            }
        }

        /// <summary>
        /// Behaves like PWD; the new Command hides the base one so that each verb gets its own
        /// entry in the command table.
        /// </summary>
        private sealed class XPwdCommand : PwdCommand
        {
            public XPwdCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public new string Command
            {
                get
                {
                    return "XPWD";
                }
            }
        }

        private class RetrCommand : FtpCommand
        {
            public RetrCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public string Command
            {
                get
                {
                    return "RETR";
                }
            }

            /// <summary>
            /// The existence check runs on the control thread, so a missing file gets 550 at once
            /// without opening a data connection. The reply thread checks the data connection,
            /// sends 150, opens the file and streams it in BUFFER_SIZE blocks, then sends 226.
            /// Unlike STOR and APPE, the file is opened only after the data connection exists.
            /// </summary>
            protected override string OnProcess(string msg)
            {
                string sFilePath = msg;

                // Is the file there?
                if (!Connection.FileExists(sFilePath))
                {
                    return TelvarenFtpServer.GetMessage(550, "File doesn't exist");
                }

                FtpReplySocket socketReply = new FtpReplySocket(Connection);
                socketReply.Process(new ReplyHandler(delegate
                {
                    if (!socketReply.Loaded)
                    {
                        SendMessage(TelvarenFtpServer.GetMessage(550, "Unable to establish data connection"));
                        return;
                    }

                    TelvarenFtpServer.Send(Connection.Socket, "150 Starting data transfer, please wait...\r\n");

                    System.IO.Stream file = Connection.GetReadFile(sFilePath);
                    try
                    {
                        // By now 150 has been sent, so a file that fails to open, for example
                        // because it is locked, reaches the client as 150 followed by 550.
                        if (file == null)
                        {
                            SendMessage(TelvarenFtpServer.GetMessage(550, "Couldn't open file"));
                            return;
                        }

                        byte[] data = new byte[FtpSocket.BUFFER_SIZE];
                        int nRead = file.Read(data, 0, FtpSocket.BUFFER_SIZE);

                        // The loop ends at end of file, when Read returns 0, or when a send on the
                        // data connection reports failure.
                        while (nRead > 0 && socketReply.Send(data, nRead))
                        {
                            // Abort checks come after each block is sent; returning skips the 226
                            // reply, but the finally block still closes the file and the data
                            // socket.
                            if (Connection.AbortRequested)
                            {
                                return;
                            }
                            if (Connection.AbortReplyRequested)
                            {
                                return;
                            }
                            nRead = file.Read(data, 0, FtpSocket.BUFFER_SIZE);
                        }
                    }
                    catch (System.Exception e)
                    {
                        TelvarenApplication.LogCriticalException("AppendCommand.Process", e);
                        SendMessage(TelvarenFtpServer.GetMessage(425, "Unknown error"));
                        return;
                    }
                    finally
                    {
                        if (file != null)
                        {
                            file.Close();
                        }
                        socketReply.Close();
                    }

                    SendMessage(TelvarenFtpServer.GetMessage(226, "File download succeeded."));
                }));

                return string.Empty;
            }
        }

        private class AppendCommand : FtpCommand
        {
            public AppendCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public string Command
            {
                get
                {
                    return "APPE";
                }
            }

            /// <summary>
            /// The file is opened for appending on the control thread before any data connection,
            /// so a failed open gets 425 at once. The reply thread sends 150 and then receives
            /// until the client closes the data connection, when Receive returns 0. Each block is
            /// written at the tracked offset, and IO errors go through CheckDiskFullException.
            /// </summary>
            protected override string OnProcess(string msg)
            {
                // Root-relative path used only in reply texts; the file itself is opened from msg
                // through the connection.
                string sFile = GetPath(msg);

                // Get our return pipe.
                FtpReplySocket socketReply = new FtpReplySocket(Connection);
                System.IO.Stream file = Connection.GetAppendFile(msg);

                if (file == null)
                {
                    return TelvarenFtpServer.GetMessage(425, "Couldn't open file '" + sFile + "'");
                }

                socketReply.Process(new ReplyHandler(delegate
                {
                    try
                    {
                        if (!socketReply.Loaded)
                        {
                            SendMessage(TelvarenFtpServer.GetMessage(425, "Error in establishing data connection."));
                            return;
                        }

                        byte[] data = new byte[FtpSocket.BUFFER_SIZE];

                        TelvarenFtpServer.Send(Connection.Socket, TelvarenFtpServer.GetMessage(150, "Opening connection for data transfer."));

                        int nRead = socketReply.Receive(data);

                        // Writing starts at the current length and advances by each block; for
                        // example a 1000-byte file receiving blocks of 600 and 400 bytes is
                        // written at 1000 and 1600, ending at 2000 bytes.
                        long nPos = file.Length;
                        while (nRead > 0)
                        {
                            if (Connection.AbortRequested)
                            {
                                return;
                            }
                            if (Connection.AbortReplyRequested)
                            {
                                return;
                            }

                            file.Position = nPos;
                            file.Write(data, 0, nRead);
                            nPos += nRead;
                            nRead = socketReply.Receive(data);
                        }

                        SendMessage(TelvarenFtpServer.GetMessage(226, string.Format("Appended file successfully. ({0})", sFile)));
                    }
                    catch (System.IO.IOException ex)
                    {
                        CheckDiskFullException(ex, file);
                    }
                    catch (System.Exception e)
                    {
                        TelvarenApplication.LogCriticalException("AppendCommand.Process", e);
                        SendMessage(TelvarenFtpServer.GetMessage(425, "Unknown error"));
                    }
                    finally
                    {
                        // Closing flushes buffered bytes to disk, so a full disk can surface here
                        // as well, which is why this catch also calls CheckDiskFullException.
                        try
                        {
                            file.Close();
                            socketReply.Close();
                        }
                        catch (System.IO.IOException ex)
                        {
                            CheckDiskFullException(ex, file);
                        }
                    }
                }));

                return string.Empty;
            }
        }

        private class ListCommand : FtpCommand
        {
            public ListCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public string Command
            {
                get
                {
                    return "LIST";
                }
            }

            /// <summary>
            /// The 150 is sent before the directory is read, so a missing directory reaches the
            /// client as 150 followed by 550. The listing text is built on the control thread, and
            /// only sending it runs on the reply thread. An argument starting with '-' is treated
            /// as options, and the current directory is listed.
            /// </summary>
            protected override string OnProcess(string msg)
            {
                // Send the Opening connection message.
                SendMessage("150 Opening data connection for LIST\r\n");

                msg = msg.Trim();
                string dir = string.Empty;
                // Treat the argument as a path unless it is an option.
                // the path is always relative, as the current directory is the home (/) directory
                if (!string.IsNullOrEmpty(msg) && msg[0] != '-')
                {
                    dir = msg;
                }

                string fileNameList;
                try
                {
                    // An empty dir lists the current directory; a path outside the root throws
                    // UnauthorizedAccessException, which Process answers with 550 Access denied.
                    fileNameList = BuildReply(msg, Connection.GetAllInfo(dir));
                }
                catch (System.IO.DirectoryNotFoundException)
                {
                    return TelvarenFtpServer.GetMessage(550, "Directory not found.");
                }

                FtpReplySocket socketReply = new FtpReplySocket(Connection);
                socketReply.Process(new ReplyHandler(delegate
                {
                    try
                    {
                        if (!socketReply.Loaded)
                        {
                            SendMessage(TelvarenFtpServer.GetMessage(550, "LIST unable to establish return connection."));
                            return;
                        }

                        // Sent as ASCII, so non-ASCII characters in names arrive as '?'.
                        socketReply.Send(fileNameList);

                        SendMessage(TelvarenFtpServer.GetMessage(226, "LIST successful."));
                    }
                    catch (System.Exception e)
                    {
                        TelvarenApplication.LogCriticalException("ListCommand.Process", e);
                        SendMessage(TelvarenFtpServer.GetMessage(425, "Unknown error"));
                    }
                    finally
                    {
                        socketReply.Close();
                    }
                    return;
                }));
                return string.Empty;
            }

            /// <summary>
            /// LIST ignores its options and always uses the long format; NlstCommand overrides
            /// this.
            /// </summary>
            virtual protected string BuildReply(string msg, System.Collections.Generic.List<System.IO.FileSystemInfo> fileNames)
            {
                return BuildLongReply(fileNames);
            }

            /// <summary>
            /// One name per line, each ended with CRLF.
            /// </summary>
            protected string BuildShortReply(System.Collections.Generic.List<System.IO.FileSystemInfo> fileNames)
            {
                StringBuilder builder = new StringBuilder();

                foreach (System.IO.FileSystemInfo file in fileNames)
                {
                    builder.Append(file.Name);
                    builder.Append("\r\n");
                }

                return builder.ToString();
            }

            /// <summary>
            /// Builds one ls -l style line per entry. Example: a writable 873573-byte file ABC.bmp
            /// last written on 24 October at 11:41 gives "-rw-r--r-- 1 owner group", seven spaces,
            /// "873573 Oct 24 11:41 ABC.bmp". No year is shown, only the time of day.
            /// </summary>
            protected string BuildLongReply(System.Collections.Generic.List<System.IO.FileSystemInfo> afileNames)
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();

                foreach (System.IO.FileSystemInfo file in afileNames)
                {
                    // "rwxrwx---    1 FileSystem  owner      873573 Oct 24 11:41 ABC.bmp"
                    // "rwxrwxrwx    1 FileSystem owner           0 Oct 24 2006 ClientApps"

                    builder.Append(GetAttributeString(file));
                    builder.Append(" 1 owner group");

                    if ((file.Attributes & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory)
                    {
                        // Directories get a fixed "1" in the size column, and only files are cast
                        // to FileInfo to read Length.
                        builder.Append("            1 ");
                    }
                    else
                    {
                        builder.Append(RightAlignString(((System.IO.FileInfo)file).Length.ToString(), 13, ' '));
                        builder.Append(" ");
                    }

                    DateTime d = file.LastWriteTime;
                    string day = d.Day.ToString();

                    builder.Append(Month(d.Month));
                    builder.Append(" ");
                    // Pads single-digit days to two characters, so day 5 is written as " 5".
                    if (day.Length == 1)
                    {
                        builder.Append(" ");
                    }
                    builder.Append(day);
                    builder.Append(" ");

                    // Time is written in 24-hour form, for example 14:07.
                    builder.Append(String.Format("{0:HH}", d));
                    builder.Append(":");
                    builder.Append(String.Format("{0:mm}", d));
                    builder.Append(" ");


                    builder.Append(file.Name);

                    builder.Append("\r\n");
                }

                return builder.ToString();
            }
        }

        private class NlstCommand : ListCommand
        {
            public NlstCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public new string Command
            {
                get
                {
                    return "NLST";
                }
            }

            /// <summary>
            /// Only an argument of exactly "-L" or "-l" gets the long format; anything else,
            /// including "-l somedir" or a path, gets bare names.
            /// </summary>
            protected override string BuildReply(string msg, System.Collections.Generic.List<System.IO.FileSystemInfo> files)
            {
                if (msg == "-L" || msg == "-l")
                {
                    return BuildLongReply(files);
                }

                return BuildShortReply(files);
            }
        }

        private class StoreCommand : FtpCommand
        {
            public StoreCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public string Command
            {
                get
                {
                    return "STOR";
                }
            }

            /// <summary>
            /// Replaces '?' with '_' in the name and opens the file for overwrite on the control
            /// thread before any data connection. The first failed open, while the warning flag is
            /// clear, is diagnosed: a missing drive root gives a warning thread, and a missing
            /// server root makes it recreate the target's folder and retry. In any other case it
            /// reports a possible full disk. The dialogs shown directly here block this
            /// connection's command thread until dismissed.
            /// </summary>
            protected override string OnProcess(string msg)
            {
                string sFile = msg.Replace("?", "_");

                FtpReplySocket socketReply = new FtpReplySocket(Connection);
                System.IO.Stream file = Connection.GetWriteFile(sFile, true);
                if (file == null)
                {
                    if (!FtpCommand.WarnMessageShown)
                    {
                        string errorTitle = "ERROR: FTP Server";

                        FtpCommand.WarnMessageShown = true;
                        // GetWriteFile also returns null for paths outside the root; for such a
                        // path this call throws UnauthorizedAccessException, and Process answers
                        // 550 Access denied.
                        string fPath = Connection.GetPath(sFile);

                        if (!Directory.Exists(Path.GetPathRoot(fPath)))
                        {
                            //See if one of my parent drives doesn't exist
                            HandleDiskRemovedError(fPath, errorTitle);

                        }
                        else if (!Directory.Exists(Connection.RootDirectory))
                        {
                            //Shouldn't be here, but just in case someone went and deleted this
                            //folder, restore it
                            try
                            {
                                // Directory.CreateDirectory makes every missing parent too, so
                                // this recreates the root along with the target's folder.
                                Directory.CreateDirectory(Path.GetDirectoryName(fPath));
                            }
                            catch
                            { }
                            file = Connection.GetWriteFile(sFile, true);

                            if (file == null)
                            {
                                ShowErrorMessage("Couldn't open file '" + fPath + "'.  Folder removed?",
                                    errorTitle + " (Folder Missing)");
                            }

                        }
                        else
                        {
                            ShowErrorMessage("Couldn't open file '" + fPath + "'.  Disk Full?",
                                errorTitle);
                        }
                    }

                    // Reached after the diagnosis, or directly when the warning flag was already
                    // set; a file that still failed to open gets 425.
                    if (file == null)
                        return TelvarenFtpServer.GetMessage(425, "Couldn't open file '" + sFile + "'");

                }

                socketReply.Process(new ReplyHandler(delegate
                {
                    // The data socket was already opened in Process before this thread started, so
                    // this affects only later transfers, which go active until another PASV
                    // arrives.
                    Connection.Pasv = false;

                    try
                    {
                        if (!socketReply.Loaded)
                        {
                            SendMessage(TelvarenFtpServer.GetMessage(425, "Error in establishing data connection."));
                            return;
                        }

                        byte[] data = new byte[FtpSocket.BUFFER_SIZE];

                        // 150 is sent only once the data connection exists.
                        TelvarenFtpServer.Send(Connection.Socket, TelvarenFtpServer.GetMessage(150, "Opening connection for data transfer."));

                        int nRead = socketReply.Receive(data);
                        while (nRead > 0)
                        {
                            if (Connection.AbortRequested)
                            {
                                return;
                            }
                            if (Connection.AbortReplyRequested)
                            {
                                return;
                            }
                            // The stream was opened with FileMode.Create, so the upload replaces
                            // any earlier content and blocks are written in the order received.
                            file.Write(data, 0, nRead);
                            nRead = socketReply.Receive(data);

                            //reset the warning flag.
                            FtpCommand.WarnMessageShown = false;
                        }

                        SendMessage(TelvarenFtpServer.GetMessage(226, "Uploaded file successfully."));
                    }
                    catch (System.IO.IOException ex)
                    {
                        CheckDiskFullException(ex, file);
                    }
                    catch (System.Exception e)
                    {
                        TelvarenApplication.LogCriticalException("StoreCommand.Process", e);
                        try
                        {
                            SendMessage(TelvarenFtpServer.GetMessage(425, "Unknown error"));
                        }
                        catch (Exception exc)
                        {
                            TelvarenApplication.LogCriticalException("Error sending error", exc);
                        }
                    }
                    finally
                    {
                        // File and data socket are closed on every path, including abort, so a
                        // partial upload stays on disk with the bytes received so far.
                        file.Close();
                        socketReply.Close();
                    }
                }));

                return string.Empty;
            }
        }

        // Creates a directory in the sever's filesystem. This is done by passing a path name to create.
        // Success is indecated by returning ASCII code: 257 "<path> created".  Display of pathname is optional.
        // Error is indecated by returning ASCII code: 550 "<path> unkown error".
        private class MakeDirectoryCommand : FtpCommand
        {
            public MakeDirectoryCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public string Command
            {
                get
                {
                    return "MKD";
                }
            }

            /// <summary>
            /// Creates the directory, with any missing parents, through the connection; the 257
            /// reply echoes the argument as given.
            /// </summary>
            protected override string OnProcess(string msg)
            {
                // Check to see if we can create the new directory.
                if (!Connection.CreateDirectory(msg))
                {
                    // Cant create the new destination.  

                    return TelvarenFtpServer.GetMessage(550, String.Format("Couldn't create directory. ({0})", msg));
                }

                return TelvarenFtpServer.GetMessage(257, msg);
            }
        }

        /// <summary>
        /// XMKD alias; the new Command hides the base verb.
        /// </summary>
        private sealed class XMakeDirectoryCommand : MakeDirectoryCommand
        {
            public XMakeDirectoryCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public new string Command
            {
                get
                {
                    return "XMKD";
                }
            }
        }


        private class RemoveDirectoryCommand : FtpCommand
        {
            public RemoveDirectoryCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public string Command
            {
                get
                {
                    return "RMD";
                }
            }

            /// <summary>
            /// Delete picks directory removal from the attributes, and a non-empty directory makes
            /// it return false, giving 550.
            /// </summary>
            protected override string OnProcess(string msg)
            {
                if (!Connection.DirectoryExists(msg))
                {
                    return TelvarenFtpServer.GetMessage(550, String.Format("Directory does not exist"));
                }

                if (Connection.Delete(msg))
                {
                    return TelvarenFtpServer.GetMessage(250, "Directory removed.");
                }
                else
                {
                    return TelvarenFtpServer.GetMessage(550, string.Format("Couldn't remove directory ({0}).", msg));
                }
            }
        }

        /// <summary>
        /// XRMD alias; the new Command hides the base verb.
        /// </summary>
        private sealed class XRemoveDirectoryCommand : RemoveDirectoryCommand
        {
            public XRemoveDirectoryCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public new string Command
            {
                get
                {
                    return "XRMD";
                }
            }
        }

        private class DeleCommand : FtpCommand
        {
            public DeleCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public string Command
            {
                get
                {
                    return "DELE";
                }
            }

            /// <summary>
            /// FileExists is false for directories, so DELE removes only files.
            /// </summary>
            protected override string OnProcess(string msg)
            {
                if (!Connection.FileExists(msg))
                {
                    return TelvarenFtpServer.GetMessage(550, "File does not exist.");
                }

                if (!Connection.Delete(msg))
                {
                    return TelvarenFtpServer.GetMessage(550, "Couldn't delete file.");
                }

                // Reached only when the file existed and Delete returned true.
                return TelvarenFtpServer.GetMessage(250, "File deleted successfully");
            }
        }

        private class RenameStartCommand : FtpCommand
        {
            public RenameStartCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public string Command
            {
                get
                {
                    return "RNFR";
                }
            }

            /// <summary>
            /// Only files pass this check, because FileExists is false for directories; the name is
            /// stored with backslashes for RNTO.
            /// </summary>
            protected override string OnProcess(string msg)
            {
                if (!Connection.FileExists(msg))
                {
                    return TelvarenFtpServer.GetMessage(550, string.Format("File does not exist ({0}).", msg));
                }
                Connection.OldName = msg.Replace('/', '\\');
                return TelvarenFtpServer.GetMessage(350, string.Format("Rename file started ({0}).", msg));
            }
        }

        private class RenameCompleteCommand : FtpCommand
        {
            public RenameCompleteCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public string Command
            {
                get
                {
                    return "RNTO";
                }
            }

            /// <summary>
            /// OldName is cleared before any other check, so a failed RNTO needs a new RNFR. A
            /// target that exists as a file or directory gets 553, as does a move that fails.
            /// </summary>
            protected override string OnProcess(string msg)
            {
                if (string.IsNullOrEmpty(Connection.OldName))
                {
                    return TelvarenFtpServer.GetMessage(503, "RNTO must be preceded by a RNFR.");
                }

                string newFileName = msg.Replace('/', '\\');
                string oldFileName = Connection.OldName;
                Connection.OldName = string.Empty;

                if (Connection.FileExists(newFileName) || Connection.DirectoryExists(newFileName))
                {
                    return TelvarenFtpServer.GetMessage(553, string.Format("File already exists ({0}).", newFileName));
                }

                if (!Connection.Move(oldFileName, newFileName))
                {
                    return TelvarenFtpServer.GetMessage(553, "Move failed");
                }

                return TelvarenFtpServer.GetMessage(250, "Renamed file successfully.");
            }
        }

        private class AlloCommand : FtpCommand
        {
            public AlloCommand(FtpConnection telvaren) :
                base(telvaren)
            {
            }

            static public string Command
            {
                get
                {
                    return "ALLO";
                }
            }

            /// <summary>
            /// Acknowledges with 202 and reserves nothing.
            /// </summary>
            protected override string OnProcess(string msg)
            {
                return TelvarenFtpServer.GetMessage(202, "Allo processed successfully (depreciated).");
            }
        }

        /// <summary>
        /// Owns one control connection: its TcpClient, its reader thread and its FtpConnection.
        /// ThreadRun cuts the stream into lines for the connection, Stop sets the abort event,
        /// closes the socket and aborts the thread, and Closed is raised when the reader thread
        /// ends.
        /// </summary>
        private class FtpSocket
        {
            /// <summary>
            /// Block size used by RETR, APPE and STOR transfers.
            /// </summary>
            public const int BUFFER_SIZE = 65536;
            private TcpClient _socket;
            private Thread _thread;
            private FtpConnection _commandProcessor;
            private TelvarenFtpServer _server;
            /// <summary>
            /// Manual-reset event: once Stop sets it, every AbortRequested check on this connection
            /// returns true until it is closed.
            /// </summary>
            ManualResetEvent _abortEvent;
            public TcpClient Socket
            {
                get
                {
                    return _socket;
                }
            }

            public TelvarenFtpServer Server
            {
                get
                {
                    return _server;
                }
            }

            public delegate void CloseHandler(FtpSocket handler);
            /// <summary>
            /// Raised from the reader thread's finally block; the server uses it to drop the
            /// handler from its list.
            /// </summary>
            public event FtpSocket.CloseHandler Closed;

            public FtpSocket(TelvarenFtpServer parent)
            {
                _server = parent;
            }

            /// <summary>
            /// The abort event is created before the thread starts, so ThreadRun's first
            /// AbortRequested check finds it.
            /// </summary>
            public void Start(TcpClient socket)
            {
                _socket = socket;
                _commandProcessor = new FtpConnection(this);
                _thread = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadRun)); _thread.Name = "FtpServerSocket" + _socket.Client.RemoteEndPoint.ToString();
                _abortEvent = new ManualResetEvent(false);
                _thread.Start();
            }

            /// <summary>
            /// Sets the abort flag, closes the socket to break the blocking Read in ThreadRun,
            /// waits up to 250 ms and then aborts the thread, before releasing the event.
            /// </summary>
            public void Stop()
            {
                _abortEvent.Set();
                // Closing makes the pending Read throw; ThreadRun passes that to
                // LogCriticalException, and its finally block raises Closed.
                TelvarenFtpServer.Close(_socket);

                if (_thread != null)
                {
                    _thread.Join(250);
                    _thread.Abort();
                }
                _abortEvent.Close();
                _abortEvent = null;
                _thread = null;
            }
            public bool AbortRequested
            {
                get
                {
                    return _abortEvent.WaitOne(0, false);
                }
            }

            /// <summary>
            /// Appends bytes to a pending line and hands the line, terminator included, to the
            /// connection at each '\n'. Example: a read of "NOOP\r\nPWD" dispatches "NOOP\r\n" and
            /// keeps "PWD" until the rest arrives. A read of 0 bytes means the client closed, and
            /// any unfinished line is then dropped.
            /// </summary>
            private void ThreadRun()
            {
                try
                {
                    byte[] data = new byte[65536];
                    List<byte> line = new List<byte>();
                    int nRead = _socket.GetStream().Read(data, 0, 65536);
                    while (nRead > 0 && !AbortRequested)
                    {
                        for (int i = 0; i < nRead; i++)
                        {
                            line.Add(data[i]);
                            if (data[i] == (byte)'\n')
                            {
                                // Dispatch is synchronous, so nothing more is read from this
                                // client until the command returns.
                                _commandProcessor.Process(line.ToArray());
                                line.Clear();
                            }
                        }
                        nRead = _socket.GetStream().Read(data, 0, 65536);
                    }
                }
                catch (System.Exception e)
                {
                    TelvarenApplication.LogCriticalException("TelvarenFtpServer.FtpSocket.ThreadRun", e);
                }
                finally
                {
                    // Runs on every exit path: the control socket is closed and the server is told
                    // to forget this handler.
                    _socket.Close();
                    if (Closed != null)
                    {
                        Closed(this);
                    }
                }
            }
        }


        /// <summary>
        /// One data connection per transfer. Process opens the socket on the calling command thread
        /// and then runs the handler on a new thread, which must check Loaded before using the
        /// socket.
        /// </summary>
        private class FtpReplySocket
        {
            protected TcpClient _socket;
            protected Thread _thread;
            protected ReplyHandler _replyHander;
            protected FtpConnection _connection;

            public FtpReplySocket(FtpConnection connection)
            {
                _connection = connection;
            }

            /// <summary>
            /// OpenSocket runs before the thread starts, so the command thread can wait up to about
            /// half a second in passive mode, or for the TCP connect in active mode.
            /// </summary>
            public virtual void Process(ReplyHandler replyHandler)
            {
                _socket = OpenSocket(_connection);
                _replyHander = replyHandler;
                _thread = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadRun));
                if (_socket != null)
                {
                    _thread.Name = "FtpServerReplySocket" + _socket.Client.RemoteEndPoint.ToString();
                }
                else
                {
                    _thread.Name = "FtpServerReplySocket Passive";
                }
                _thread.Start();
            }

            /// <summary>
            /// False when OpenSocket got nothing: no PASV socket arrived in time, or the active
            /// connect failed.
            /// </summary>
            public bool Loaded
            {
                get
                {
                    return (_socket != null);
                }
            }

            /// <summary>
            /// Close returns at once for a null socket; setting the field to null also turns Loaded
            /// false.
            /// </summary>
            public void Close()
            {
                TelvarenFtpServer.Close(_socket);
                _socket = null;
            }

            public bool Send(byte[] data, int nSize)
            {
                return TelvarenFtpServer.Send(_socket, data, 0, nSize);
            }

            /// <summary>
            /// The whole array is encoded, and the first nSize bytes are sent; ASCII uses one byte
            /// per character, so nSize counts characters too.
            /// </summary>
            public bool Send(char[] abChars, int nSize)
            {
                byte[] msg = System.Text.ASCIIEncoding.ASCII.GetBytes(abChars);
                return TelvarenFtpServer.Send(_socket, msg, 0, nSize);
            }

            public bool Send(string msg)
            {
                byte[] bytes = System.Text.ASCIIEncoding.ASCII.GetBytes(msg);
                return Send(bytes, bytes.Length);
            }

            /// <summary>
            /// Blocks until data arrives and returns 0 once the client closes its side, which the
            /// upload loops treat as end of data.
            /// </summary>
            public int Receive(byte[] data)
            {
                return _socket.GetStream().Read(data, 0, data.Length);
            }

            protected void ThreadRun()
            {
                _replyHander();
            }

            /// <summary>
            /// Passive: polls PasvSocket up to 50 times, 10 ms apart (about 500 ms), for the PASV
            /// thread to store an accepted socket; for example a client that connects after 200 ms
            /// is picked up around the 20th poll. Active: connects to the PORT target and yields
            /// null on failure.
            /// </summary>
            protected static TcpClient OpenSocket(FtpConnection connection)
            {
                if (connection.Pasv)
                {
                    TcpClient pasvSocket = connection.PasvSocket;
                    for (int nCount = 0; (pasvSocket == null && nCount < 50); pasvSocket = connection.PasvSocket, nCount++)
                    {
                        Thread.Sleep(10);
                    }
                    // Clearing the slot means each passively accepted socket serves a single
                    // transfer.
                    connection.PasvSocket = null;
                    return pasvSocket;
                }
                else
                {
                    return TelvarenFtpServer.CreateTcpClient(connection.CommandAddress, connection.CommandPort);
                }
            }
        }

        /// <summary>
        /// Reuses the reply-thread machinery for PASV but never opens a data socket itself;
        /// SendPasvReply writes the 227 line on the control connection.
        /// </summary>
        private class FtpPASVReplySocket : FtpReplySocket
        {
            /// <summary>
            /// Fixed PASV port used when UseStandardPorts is true; PASV error replies name it.
            /// </summary>
            public const int PASVPort = 20;

            public FtpPASVReplySocket(FtpConnection connection) :
                base(connection)
            {
            }

            /// <summary>
            /// Unlike the base class it does not call OpenSocket, so _socket stays null, Loaded is
            /// false and the timestamped thread name is used.
            /// </summary>
            public override void Process(ReplyHandler replyHandler)
            {
                _replyHander = replyHandler;
                _thread = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadRun));
                if (_socket != null)
                {
                    _thread.Name = "FtpServerPASVReplySocket " + _socket.Client.RemoteEndPoint.ToString();
                }
                else
                {
                    _thread.Name = "FtpServerPASVReplySocket Passive " + System.DateTime.Now.ToString();
                }
                _thread.Start();
            }

            public void SendPasvReply(int port)
            {
                try
                {
                    String pasvReply = ((System.Net.IPEndPoint)_connection.Socket.Client.LocalEndPoint).Address.ToString();
                    pasvReply = pasvReply.Replace('.', ',');
                    pasvReply += ',';
                    pasvReply += (port / 256).ToString();
                    pasvReply += ',';
                    pasvReply += (port % 256).ToString();

                    string msg = string.Format("227 Entering Passive Mode ({0}).\r\n", pasvReply);
                    TelvarenFtpServer.Send(_connection.Socket, msg);
                }
                catch (System.Exception e)
                {
                    TelvarenApplication.LogCriticalException("Scoket exception!", e);
                }
            }
        }

        /// <summary>
        /// With owner and dispatcher set, Invoke runs a box owned by that window on the
        /// dispatcher's thread and waits for it to close; otherwise an ownerless modal box is shown
        /// on the calling thread. Either way the caller waits until the box is dismissed.
        /// </summary>
        static public void ShowErrorMessage(string text, string caption)
        {
            if (ErrorOwner != null && ErrorDispatcher != null)
            {
                ErrorDispatcher.Invoke(new SimpleAnonymousDelegate(() =>
                    MessageBox.Show(ErrorOwner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1)), null);
            }
            else
            {
                MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// PropertyChanged is declared with this nested delegate rather than System.EventHandler,
        /// though the signatures match.
        /// </summary>
        public delegate void EventHandler(object sender, System.EventArgs args);

        private delegate void SimpleAnonymousDelegate();

        /// <summary>
        /// Checks the prefix case-insensitively, then removes the root text with Replace; for
        /// example root "C:\ftp" and path "C:\ftp\a.txt" give "\a.txt", keeping the leading
        /// separator.
        /// </summary>
        static public string RemoveRoot(string root, string path)
        {
            if (!path.StartsWith(root,StringComparison.InvariantCultureIgnoreCase))
            {
                throw new ArgumentException("Paths do not have a common base");
            }

            return path.Replace(root, string.Empty);
        }

        /// <summary>
        /// Formats a reply line as code, space, text, CRLF; for example (550, "File does not
        /// exist.") gives "550 File does not exist.\r\n", and empty text gives "200 \r\n".
        /// </summary>
        static public string GetMessage(int nReturnCode, string msg)
        {
            return string.Format("{0} {1}\r\n", nReturnCode, msg);
        }

        /// <summary>
        /// Splits both paths on the separator, finds the longest shared run of segments
        /// (case-sensitive), then adds "..\" for each remaining non-empty segment of absolutePath
        /// followed by the rest of relativeTo. Example: "C:\ftp\a" and "C:\ftp\b\c.txt" share two
        /// segments and give "..\b\c.txt". Paths whose first segments differ throw
        /// ArgumentException.
        /// </summary>
        static public string RelativePath(string absolutePath, string relativeTo)
        {
            string[] absoluteDirectories = absolutePath.Split(new char[] { System.IO.Path.DirectorySeparatorChar });
            string[] relativeDirectories = relativeTo.Split(new char[] { System.IO.Path.DirectorySeparatorChar });


            //Get the shortest of the two paths 
            int length = absoluteDirectories.Length < relativeDirectories.Length ? absoluteDirectories.Length : relativeDirectories.Length;

            //Use to determine where in the loop we exited 
            int lastCommonRoot = -1;
            int index;

            //Find common root 
            for (index = 0; index < length; index++)
            {
                if (absoluteDirectories[index] == relativeDirectories[index])
                {
                    lastCommonRoot = index;
                }
                else
                {
                    break;
                }
            }

            //If we didn't find a common prefix then throw 
            if (lastCommonRoot == -1)
            {
                throw new ArgumentException("Paths do not have a common base");
            }

            //Build up the relative path 
            StringBuilder builder = new StringBuilder();


            //Add on the .. 
            for (index = lastCommonRoot + 1; index < absoluteDirectories.Length; index++)
            {
                if (absoluteDirectories[index].Length > 0)
                {
                    builder.Append(".." + System.IO.Path.DirectorySeparatorChar);
                }
            }

            //Add on the folders 
            for (index = lastCommonRoot + 1; index < (relativeDirectories.Length - 1); index++)
            {
                builder.Append(relativeDirectories[index] + System.IO.Path.DirectorySeparatorChar);
            }
            // The last segment of relativeTo is appended without a trailing separator.
            builder.Append(relativeDirectories[relativeDirectories.Length - 1]);

            return builder.ToString();

        }

        /// <summary>
        /// Builds a ten-character mode string: a writable directory gives "drwxr-xr-x", a read-only
        /// file "-r--r--r--" and a writable file "-rw-r--r--". Group and other bits are fixed by
        /// type, and only the owner write bit follows the ReadOnly attribute.
        /// </summary>
        private static string GetAttributeString(System.IO.FileSystemInfo fi)
        {
            //path is either folder or file
            bool fDirectory = !((fi.Attributes & System.IO.FileAttributes.Directory) == 0);
            bool fReadOnly = !((fi.Attributes & System.IO.FileAttributes.ReadOnly) == 0);

            StringBuilder attributeString = new StringBuilder();
            if (fDirectory)
                attributeString.Append("d");
            else
                attributeString.Append("-");

            // All files can be read
            attributeString.Append("r");
            if (fReadOnly)
                attributeString.Append("-");
            else
                attributeString.Append("w");

            if (fDirectory)
                attributeString.Append("x");				
            else
                attributeString.Append("-");


            if (fDirectory)
                attributeString.Append("r-xr-x");
            else
                attributeString.Append("r--r--");

            return attributeString.ToString();
        }

    }
}
