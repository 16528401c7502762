using System;
using System.Globalization;
using System.IO;
using System.Net;
using Cognex.InSight.Ftp;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.InSight
{
    /// <summary>
    /// Represents the file manager and provides file-related services to an In-Sight sensor.
    /// </summary>
    /// <remarks>
    /// Example:
    ///   An offline process that updates the location of a pattern search tool by modifying the job file
    ///   instead of updating the search region position use a File Manager instance obtained through
    ///   <see cref="SolmetorInSight.FileManager"/>, send the file to the In-Sight for loading using the
    ///   <see cref="SendFileToInSight"/> method, then load the job file with <see cref="LoadJobFile(string)"/>.
    /// </remarks>
    [Serializable]
    [System.Runtime.InteropServices.Guid("8AD87E17-ADF5-4fab-A1EB-CA8E8367B290")]
    public sealed class SolmetorFileManager : MarshalByRefObject {
        /// <summary>
        /// The CRC table is built lazily on first use and shared by all instances.
        /// </summary>
        static int[] sCRCTable = null;

        /// <summary>
        /// These references are tied to a live connection and must not be serialized, so remoting
        /// keeps working across AppDomains.
        /// </summary>
        [NonSerialized]
        private readonly SolmetorInSight mInSight;

        [NonSerialized]
        private readonly SolmetorIspClient mIsp;

        // NOTE:
        // use only local variables or mark variables with [NonSerialized]
        // to make sure this class can be marshaled across AppDomains

        internal SolmetorFileManager(SolmetorInSight insight) {
            mInSight = insight;
            mIsp = insight.GetInternalIsp();
        }

        /// <summary>
        /// Sends a file from a computer to an In-Sight.
        /// </summary>
        /// <param name="localFilename">The name, including the path, of the file on the computer.</param>
        /// <param name="remoteFilename">The name, including the path, of the file on the In-Sight.</param>
        public void SendFileToInSight(string localFilename, string remoteFilename) {
            localFilename = localFilename == null ? "" : localFilename;
            remoteFilename = remoteFilename == null ? "" : remoteFilename;
            if (mInSight.State == SolmetorInSightState.NotConnected) {
                throw new SolmetorNotConnectedException();
            }

            // Only the length of the last path component is checked, against the sensor's maximum
            // file name length.
            VerifyRemoteFilename(remoteFilename);

            // Each operation opens and disposes its own FTP session, so no FTP connection outlives
            // the call.
            using (SolmetorFtpClient ftpClient = new SolmetorFtpClient(this)) {
                this.ConnectFtpUsingInSight(ftpClient);
                ftpClient.SendFileToInSight(localFilename, remoteFilename);
            }
        }

        /// <summary>
        /// Sends an image file from a computer to the In-Sight in Spreadsheet mode.
        /// </summary>
        /// <param name="localFilename">The name, including the path, of the file on the computer.</param>
        public void SendImageToInSight(string localFilename) {
            this.SendImageToInSight(localFilename, 0);
        }

        /// <summary>
        /// Sends an image file from a computer to the In-Sight.
        /// </summary>
        /// <param name="localFilename">The name, including the path, of the file on the computer.</param>
        /// <param name="target">The sheet to load the file to. 0 for Spreadsheet mode.</param>
        public void SendImageToInSight(string localFilename, int target) {
            localFilename = localFilename == null ? "" : localFilename;
            if (mInSight.State == SolmetorInSightState.NotConnected) {
                throw new SolmetorNotConnectedException();
            }
            // Images can be pushed only while the sensor is offline.
            if (mInSight.State != SolmetorInSightState.Offline) {
                throw new SolmetorNotOfflineException();
            }
            // An emulator accepts image playback only with the matching feature license.
            if (mIsp.Settings.SystemType == SolmetorHostType.InSightEmulator && !SolmetorFeatureLicense.IsEmulatorPlaybackLicensed()) {
                throw new InvalidOperationException(Resources.InSight.ImageToEmulatorException);
            }

            mIsp.SendLoadBuf(localFilename, target);
        }

        /// <summary>
        /// Retrieves a file from an In-Sight and saves it to a local file.
        /// </summary>
        /// <param name="localFilename">The name, including the path, of the file on the computer.</param>
        /// <param name="remoteFilename">The name, including the path, of the file on the In-Sight.</param>
        public void GetFileFromInSight(string localFilename, string remoteFilename) {
            localFilename = localFilename == null ? "" : localFilename;
            remoteFilename = remoteFilename == null ? "" : remoteFilename;
            if (mInSight.State == SolmetorInSightState.NotConnected) {
                throw new SolmetorNotConnectedException();
            }

            using (SolmetorFtpClient ftpClient = new SolmetorFtpClient(this)) {
                this.ConnectFtpUsingInSight(ftpClient);
                ftpClient.GetFileFromInSight(localFilename, remoteFilename);
            }
        }

        /// <summary>
        /// Removes a file on an In-Sight.
        /// </summary>
        /// <param name="remoteFilename">The name, including the path, of the file on the In-Sight.</param>
        /// <remarks>
        ///	Example:
        ///		This example demonstrates removing all unused rename archive entries.  Normally these are removed
        ///		by In-Sight Explorer, however it can be performed manually if the PC connection is not used:
        ///		SolmetorFileCollection files = insight.GetFileList();
        ///		files = files.GetFilteredCollection(".1");
        ///		foreach (SolmetorFile file in files)
        ///		{
        ///			insight.RemoveFile(file.Name);
        ///		}
        /// </remarks>
        public void RemoveFile(string remoteFilename) {
            remoteFilename = remoteFilename == null ? "" : remoteFilename;
            if (mInSight.State == SolmetorInSightState.NotConnected) {
                throw new SolmetorNotConnectedException();
            }

            using (SolmetorFtpClient ftpClient = new SolmetorFtpClient(this)) {
                this.ConnectFtpUsingInSight(ftpClient);
                ftpClient.RemoveFile(remoteFilename);
            }
        }

        /// <summary>
        /// Gets the list of files on an In-Sight.
        /// </summary>
        /// <returns>An array of the file names on the In-Sight.</returns>
        public string[] GetFileList() {
            if (mInSight.State == SolmetorInSightState.NotConnected) {
                // Unlike the other operations, a disconnected sensor gives null here instead of an
                // exception.
                return null;
            }

            string[] fileList;
            using (SolmetorFtpClient ftpClient = new SolmetorFtpClient(this)) {
                this.ConnectFtpUsingInSight(ftpClient);
                fileList = ftpClient.GetFileList();
            }

            return fileList;
        }

        /// <summary>
        /// Loads a job file stored on an In-Sight to the In-Sight runtime memory.
        /// </summary>
        /// <param name="remoteFilename">The name, including the path, of the file on the In-Sight.</param>
        /// <remarks>
        ///  When using this method, the file must already exist on the In-Sight. You must use the
        ///  <see cref="SolmetorInSight.Password">password</see> property to set the password to the In-Sight if it is set.
        ///  Before the file is loaded, the current job file in memory will be destroyed.
        /// </remarks>
        public void LoadJobFile(string remoteFilename) {
            LoadJobFile(remoteFilename, mInSight.Username, mInSight.Password, false);
        }

        /// <summary>
        /// Loads a job file stored on an In-Sight to the In-Sight runtime memory.
        /// </summary>
        /// <param name="remoteFilename">The name, including the path, of the file on the In-Sight.</param>
        /// <param name="ftpServer">Whether the file is loaded from the FTP server (true) or from the file server port (false).</param>
        /// <remarks>
        ///  When using this method, the file must already exist on the In-Sight. You must use the
        ///  <see cref="SolmetorInSight.Password">password</see> property to set the password to the In-Sight if it is set.
        ///  Before the file is loaded, the current job file in memory will be destroyed.
        /// </remarks>
        public void LoadJobFile(string remoteFilename, bool ftpServer) {
            LoadJobFile(remoteFilename, mInSight.Username, mInSight.Password, ftpServer);
        }

        /// <summary>
        /// Loads a job file stored on an In-Sight to the In-Sight runtime memory.
        /// </summary>
        /// <param name="remoteFilename">The name, including the path, of the file on the In-Sight.</param>
        /// <param name="username">The username to use.</param>
        /// <param name="password">The password to use.</param>
        /// <remarks>
        ///  When using this method, the file must already exist on the In-Sight.
        ///  Before the file is loaded, the current job file in memory will be destroyed.
        /// </remarks>
        public void LoadJobFile(string remoteFilename, string username, string password) {
            LoadJobFile(remoteFilename, username, password, false);
        }

        /// <summary>
        /// Loads a job file stored on an In-Sight to the In-Sight runtime memory.
        /// </summary>
        /// <param name="remoteFilename">The name, including the path, of the file on the In-Sight.</param>
        /// <param name="username">The username to use.</param>
        /// <param name="password">The password to use.</param>
        /// <param name="ftpServer">Whether the file is loaded from the FTP server (true) or from the file server port (false).</param>
        /// <remarks>
        ///  When using this method, the file must already exist on the In-Sight.
        ///  Before the file is loaded, the current job file in memory will be destroyed.
        /// </remarks>
        public void LoadJobFile(string remoteFilename, string username, string password, bool ftpServer) {
            remoteFilename = remoteFilename == null ? "" : remoteFilename;
            username = username == null ? "" : username;
            password = password == null ? "" : password;

            // The extension check runs before the connection checks, so a wrong extension is
            // reported even when disconnected.
            if (!remoteFilename.ToLower(CultureInfo.InvariantCulture).EndsWith(".job")) {
                throw new ArgumentException(Resources.InSight.RequiresJobFile);
            }
            if (mInSight.State == SolmetorInSightState.NotConnected) {
                throw new SolmetorNotConnectedException();
            }
            if (mInSight.State != SolmetorInSightState.Offline) {
                throw new SolmetorNotOfflineException();
            }

            // The existence check runs only for file-server loads; FTP loads and paths starting
            // with "ftp:" go straight to the load command.
            if (!ftpServer && !remoteFilename.StartsWith("ftp:")) {
                // verify the specified file actually exists before allowing the command to be sent
                // note: this does not apply to ftp loading

                // get rootfile list
                mIsp.SendRequestFileList("job", "", username, password);
                SolmetorFileCollection fileList = mIsp.FileList;
                bool found = false;
                foreach (SolmetorFile file in fileList) {
                    // The match ignores case using the invariant culture.
                    if (file.Name.ToLower(CultureInfo.InvariantCulture) == remoteFilename.ToLower(CultureInfo.InvariantCulture)) {
                        found = true;
                        break;
                    }
                }
                if (!found) {
                    throw new SolmetorFileNotFoundException(remoteFilename);
                }
            }

            // The last argument is the inverse of ftpServer, selecting the file server port when
            // the file is not loaded over FTP.
            mIsp.SendLoadFile(remoteFilename, username, password, !ftpServer);
        }

        /// <summary>
        /// Destroys the current job file in memory and replaces it with a new job file.
        /// </summary>
        public void CreateNewJob() {
            if (mInSight.State == SolmetorInSightState.NotConnected) {
                throw new SolmetorNotConnectedException();
            }
            if (mInSight.State != SolmetorInSightState.Offline) {
                throw new SolmetorNotOfflineException();
            }

            try {
                mIsp.CreateNewJob();
            }
            catch (SolmetorException) {
                throw;
            }
            catch (Exception ex) {
                throw new SolmetorNetworkException(ex);
            }

            // A successful new job is announced through the same load-completed event as a loaded
            // file.
            mIsp.EventManager.LoadCompleted.AddEvent(new SolmetorLoadCompletedEventArgs(true, true, true, mIsp.ConnectionCookie));
        }

        /// <summary>
        /// Saves the job file in runtime memory to the In-Sight's flash memory or hard drive.
        /// </summary>
        /// <param name="remoteFilename">The name, including the path, of the file on the In-Sight.</param>
        public void SaveJobFile(string remoteFilename) {
            SaveJobFile(remoteFilename, false);
        }

        /// <summary>
        /// Saves the job file in runtime memory to the In-Sight's flash memory or hard drive.
        /// </summary>
        /// <param name="remoteFilename">The name, including the path, of the file on the In-Sight.</param>
        /// <param name="ftpServer">A value indicating whether the file is saved to the FTP server (true) or the file server port (false).</param>
        public void SaveJobFile(string remoteFilename, bool ftpServer) {
            remoteFilename = remoteFilename == null ? "" : remoteFilename;

            if (mInSight.State == SolmetorInSightState.NotConnected) {
                throw new SolmetorNotConnectedException();
            }
            // Saving while online is allowed only when the connection reports it can save jobs
            // online.
            if (mInSight.State != SolmetorInSightState.Offline && !mIsp.CanSaveJobsWhileOnline) {
                throw new SolmetorNotOfflineException();
            }

            VerifyRemoteFilename(remoteFilename);

            // This waits, polling every 50 ms and without a time limit, until no other operation
            // is holding events blocked.
            while (mIsp.EventManager.EventsBlocked) {
                System.Threading.Thread.Sleep(50);
            }

            if (!ftpServer) {
                string hostAddress = mInSight.RemoteIPAddressString;
                int i = remoteFilename.IndexOf(hostAddress);

                Uri filenameUri;
                // A name that is an absolute URI whose host equals the sensor's address is cut to
                // the path after the host and one separator character, because the file server
                // port expects a bare path.
                if (i >= 0 && Uri.TryCreate(remoteFilename, UriKind.Absolute, out filenameUri) && String.Equals(filenameUri.Host, hostAddress, StringComparison.Ordinal)) {
                    int pos = i + hostAddress.Length + 1;
                    if (pos < remoteFilename.Length) {
                        remoteFilename = remoteFilename.Substring(pos);
                    }
                }
            }

            try {
                mIsp.SendFileSave(remoteFilename, mInSight.Username, mInSight.Password, !ftpServer);
            }
            catch (SolmetorException) {
                throw;
            }
            catch (Exception ex) {
                throw new SolmetorNetworkException(ex);
            }
        }

        /// <summary>
        /// Saves the job file in the In-Sight runtime to a file on the computer.
        /// </summary>
        /// <param name="localFilename">The name, including the path, of the file on the computer.</param>
        public void SaveJobFileLocally(string localFilename) {
            localFilename = localFilename == null ? "" : localFilename;
            // The temporary name has a random serial from 0 to 9998, so two concurrent saves
            // rarely clash on the sensor.
            Random rnd = new Random(DateTime.UtcNow.Millisecond);
            int serial = (int) (rnd.NextDouble() * 9999);
            string remoteFilename = "~isetmp" + serial.ToString(CultureInfo.InvariantCulture) + ".job";

            // The waiter is created before the save command is sent so that the response cannot
            // arrive unobserved.
            MsgWaiter waiter = new MsgWaiter(mIsp, IspMsgType.Response);

            SaveJobFile(remoteFilename);

            try {
                // Events stay blocked while waiting so that other operations, including a
                // concurrent SaveJobFile, hold off until the response has been handled.
                this.mIsp.BlockEvents();
                // Models whose number starts with "56" get 5 minutes; all others get 1 minute.
                if (mInSight.Sensor != null && mInSight.Sensor.ModelNumber.StartsWith("56")) {
                    // For In-Sight 56xx, wait 5 minutes
                    waiter.WaitOne(300000);
                }
                else {
                    waiter.WaitOne(60000);
                }
            }
            finally {
                this.mIsp.UnblockEvents();
            }

            // The local copy is fetched only after a response arrives, and the temporary file is
            // removed even if the download fails.
            if (waiter.MsgReceived) {
                try {
                    GetFileFromInSight(localFilename, remoteFilename);
                }
                finally {
                    RemoveFile(remoteFilename);
                }
            }

            // The local name becomes the active job file only when a response was received.
            if (waiter.MsgReceived) {
                mIsp.JobInfo.SetActiveJobFile(localFilename);
            }

            if (!waiter.MsgReceived) {
                // A timeout is reported as failure only when the connection is not busy; a busy
                // connection returns without an error.
                if (!mIsp.Busy) {
                    throw new SolmetorFileOperationFailedException(Resources.InSight.SaveJobTimoutOccurredError);
                }
            }
        }

        /// <summary>
        /// Loads the job file located on the computer into In-Sight runtime memory.
        /// </summary>
        /// <param name="localFilename">The name, including the path, of the file on the computer.</param>
        public void LoadJobFileLocally(string localFilename) {
            localFilename = localFilename == null ? "" : localFilename;

            if (mInSight.State == SolmetorInSightState.NotConnected) {
                throw new SolmetorNotConnectedException();
            }
            if (mInSight.State != SolmetorInSightState.Offline) {
                throw new SolmetorNotOfflineException();
            }

            if (!localFilename.ToLower(CultureInfo.InvariantCulture).EndsWith(".job")) {
                throw new ArgumentException(Resources.InSight.RequiresJobFile);
            }

            mIsp.SendLoadBuf(localFilename);

            mIsp.JobInfo.SetActiveJobFile(localFilename); //for cell preview image
        }

        /// <summary>
        /// Sends the job file on the computer to the In-Sight and then loads it.
        /// </summary>
        /// <param name="localFilename">The name, including the path, of the file on the computer.</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public void LoadJobFileLocallyUsingFtp(string localFilename) {
            localFilename = localFilename == null ? "" : localFilename;
            Random rnd = new Random(DateTime.UtcNow.Millisecond);
            int serial = (int) (rnd.NextDouble() * 9999);
            string remoteFilename = "~isetmp" + serial.ToString(CultureInfo.InvariantCulture) + ".job";

            // The job is first copied under a temporary name, loaded from there, and removed in
            // every case, including a failed load.
            SendFileToInSight(localFilename, remoteFilename);
            try {
                // The waiter is set up before the load command so the response cannot be missed;
                // the wait has no timeout.
                MsgWaiter waiter = new MsgWaiter(mIsp, IspMsgType.Response);
                LoadJobFile(remoteFilename);
                try {
                    this.mIsp.BlockEvents();
                    waiter.WaitOne();
                }
                finally {
                    this.mIsp.UnblockEvents();
                }
            }
            finally {
                RemoveFile(remoteFilename);
            }

            mIsp.JobInfo.SetActiveJobFile(localFilename); //for cell preview image
        }

        /// <summary>
        /// Renames a file on an In-Sight.
        /// </summary>
        /// <param name="remoteFilename">The name, including the path, of the file on the In-Sight.</param>
        /// <param name="newRemoteFilename">The new name, including path, of the file on the In-Sight.</param>
        public void RenameFile(string remoteFilename, string newRemoteFilename) {
            remoteFilename = remoteFilename == null ? "" : remoteFilename;
            newRemoteFilename = newRemoteFilename == null ? "" : newRemoteFilename;

            if (mInSight.State == SolmetorInSightState.NotConnected) {
                throw new SolmetorNotConnectedException();
            }

            // Only the new name is length-checked; the existing name is passed through as given.
            VerifyRemoteFilename(newRemoteFilename);

            using (SolmetorFtpClient ftpClient = new SolmetorFtpClient(this)) {
                this.ConnectFtpUsingInSight(ftpClient);
                ftpClient.RenameFile(remoteFilename, newRemoteFilename);
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.InteropServices.ComVisible(false)]
        internal static int ComputeCRC(System.IO.Stream stream) {
            // This is a table-driven, reflected CRC with polynomial 0x04C11DB7 and a fixed
            // non-standard seed; the table is not built with the usual reflected polynomial, so
            // results only match values computed the same way.
            int iCRC, c;

            if (SolmetorFileManager.sCRCTable == null) {
                int[] table = new int[256];
                for (int i = 0; i < 256; i++) {
                    c = i;
                    for (int j = 8; j > 0; j--) {
                        if ((c & 1) == 1) {
                            c = (c >> 1) ^ unchecked((int) 0x04c11db7);
                        }
                        else {
                            c = c >> 1;
                        }
                    }
                    table[i] = c;
                }
                SolmetorFileManager.sCRCTable = table;
            }

            iCRC = unchecked((int) 0x01901748);
            int lengthCounter = 0;
            while (stream.Position < stream.Length) {
                byte val = (byte) stream.ReadByte();
                // The right shift is arithmetic on a signed int, so high bits fill with the sign
                // bit; changing the types changes the result.
                iCRC = (unchecked(iCRC >> 8)) ^ (SolmetorFileManager.sCRCTable[(val ^ iCRC) & 0xff]);
                lengthCounter++;
            }
            return iCRC;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.InteropServices.ComVisible(false)]
        internal static int ComputeCRC(byte[] data) {
            // The stream starts at position 0, so the whole array goes into the CRC.
            System.IO.Stream stream = new System.IO.MemoryStream(data);
            return ComputeCRC(stream);
        }

        private void WriteCellData(byte[] cellData, string fileName) {
            fileName = fileName == null ? "" : fileName;

            if (fileName.StartsWith("ftp://")) {
                VerifyRemoteFilename(fileName);
                bool operationSucceeded = false;
                int idx = fileName.IndexOf('/', "ftp://".Length);
                if (idx != -1) {
                    string ipAddress = fileName.Substring("ftp://".Length, idx - "ftp://".Length);
                    string fileNameNoServer = fileName.Substring(idx + 1);
                    using (SolmetorFtpClient ftpClient = new SolmetorFtpClient()) {
                        this.ConnectFtpUsingHostName(ftpClient, IPAddress.Parse(ipAddress));
                        ftpClient.SendFileToInSight(new MemoryStream(cellData), fileNameNoServer);
                        ftpClient.Disconnect();
                        operationSucceeded = true;
                    }
                }
                // The completion event fires with false when the name has no path after the
                // address; an exception from the upload skips the event.
                mIsp.EventManager.FireImmediateSaveCompleted(operationSucceeded);
            }
            else {
                try {
                    // FileMode.Create replaces an existing local file; any I/O failure is wrapped
                    // as a network exception.
                    using (FileStream fileStream = File.Open(fileName, FileMode.Create)) {
                        fileStream.Write(cellData, 0, cellData.Length);
                        fileStream.Close();
                    }
                }
                catch (Exception ex) {
                    throw new SolmetorNetworkException(ex);
                }
            }
        }


        /// <summary>
        /// Save the cells to a local file using the same format as the In-Sight Explorer.
        /// </summary>
        /// <param name="cellRange">A starting (top-left) cell location followed by an ending (lower-right) cell location</param>
        /// <param name="fileName">Local file: "filename.tsv"
        /// or Remote Ftp file: "ftp://ipaddress/path/filename.tsv"
        /// </param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public void SaveCells(SolmetorCellRange cellRange, string fileName) {
            if (mInSight.State == SolmetorInSightState.NotConnected) {
                throw new SolmetorNotConnectedException();
            }

            byte[] cellData = mIsp.UndoHandler.SendCopy(cellRange);
            WriteCellData(cellData, fileName);
        }

        /// <summary>
        /// Save the cells to a local file using the same format as the In-Sight Explorer.
        /// </summary>
        /// <param name="cellRange">A starting (top-left) cell location followed by an ending (lower-right) cell location</param>
        /// <param name="fileName">Local file: "filename.tsv"
        /// or Remote Ftp file: "ftp://ipaddress/path/filename.tsv"
        /// </param>
        /// <param name="encryption">Credentials to use to decrypt file using the InSight Api.</param>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public void SaveCells(SolmetorCellRange cellRange, string fileName, SolmetorInSightJobEncryption encryption) {
            if (mInSight.State == SolmetorInSightState.NotConnected) {
                throw new SolmetorNotConnectedException();
            }

            byte[] cellData = mIsp.UndoHandler.SendCopyWithEncryption(cellRange, encryption);
            WriteCellData(cellData, fileName);
        }

        /// <summary>
        /// This method overrides the base InitializeLifetimeService to ensure this object lives until it is explicitly disposed.
        /// </summary>
        /// <returns></returns>
        public override object InitializeLifetimeService() {
            // A null lease makes the remoted object live until it is disconnected, instead of
            // expiring after the default lease.
            return null;
        }

        private int GetFtpPort() {
            // Port 21 is used only when no settings exist; otherwise the configured local FTP port
            // applies.
            int port = 21; // Default FTP command port

            if (mIsp.Settings != null) {
                port = mIsp.Settings.NetworkSettings.FtpSettings.LocalPort;
            }

            return port;
        }

        private void ConnectFtpUsingInSight(SolmetorFtpClient ftpClient) {
            ftpClient.UsePasswordEncryption = mInSight.AdvancedCapabilities.ImprovedEncryptionSupported;
            ftpClient.Connect(new IPEndPoint(mInSight.RemoteIPAddress, this.GetFtpPort()), mInSight.Username, mInSight.Password);
        }

        private void ConnectFtpUsingHostName(SolmetorFtpClient ftpClient, IPAddress address) {
            ftpClient.UsePasswordEncryption = mInSight.AdvancedCapabilities.ImprovedEncryptionSupported;
            ftpClient.Connect(address, mInSight.Username, mInSight.Password);
        }

        private void VerifyRemoteFilename(string remoteFilename) {
            int lastSlash = remoteFilename.LastIndexOf('/');
            int length;
            // With no slash, or only a leading slash at position 0, the whole string counts as the
            // file name.
            if (lastSlash <= 0) {
                length = remoteFilename.Length;
            }
            else {
                length = (remoteFilename.Length - lastSlash - 1);
            }
            if (length > mInSight.Sensor.ProcessorConstants.MaxFileNameLength) {
                throw new ArgumentException(Resources.InSight.FileNameLengthError);
            }
        }
    }
}
