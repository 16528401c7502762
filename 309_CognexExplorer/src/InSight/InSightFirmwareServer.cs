/*
 * Wraps the local firmware update server: constructing an instance starts the server and confirms
 * it responds, and Dispose stops it. Status events from the shared UpdateStatusTask go through one
 * handler, which mTesting switches between feeding a connection test and forwarding to Progress
 * subscribers. TestConnection holds mProgressMutex and blocks in Monitor.Wait while the handler,
 * on another thread, stores each event and pulses. Firmware file queries go over FTP to the local
 * loopback host, and telnet settings reach the server through a named shared-memory block.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Globalization;
using System.Runtime.InteropServices;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.ExplorerPlugin;

namespace Cognex.Explorer.InSight
{
    internal class InSightFirmwareServer : IFirmwareServer, IDisposable
    {
        private ISolmetorExplorer mExplorer;
		/// <summary>
		/// True only while TestConnection runs; while set, status events go to the test instead of
		/// to Progress.
		/// </summary>
		private bool mTesting;
		/// <summary>
		/// Last event captured during a test; TestConnection reads it after each Wait that was
		/// pulsed.
		/// </summary>
		private FirmwareUpdateEventArgs mProgressArgs;
		private object mProgressMutex = new object();
		
        /// <summary>
        /// Cache for FirmwareVersion: null means not read yet, empty means an earlier read failed,
        /// and anything else is the cached version text.
        /// </summary>
        private string mFirmwareVersion = null;
        private SharedMemory mTelnetParams;
        internal InSightFirmwareServer(ISolmetorExplorer explorer)
        {
            mExplorer = explorer;
            Init();
        }

        /// <summary>
        /// Subscribes before starting the server so that status events produced by the connection
        /// test are caught. Makes at most three attempts: if attempts 0 and 1 fail, each is
        /// followed by a 2 s sleep, and if attempt 2 also fails, the server is stopped before the
        /// exception is thrown.
        /// </summary>
        private void Init()
        {
			UpdateStatusTask.Language = IspEncoding.GetEncoding().Language;
            UpdateStatusTask.UpdateStatusEvent += new FirmwareUpdateEventHandler(UpdateStatusTask_UpdateStatusEvent);

            SolmetorInSightPlugin.Plugin.StartFirmwareServer();
            for (int i = 0; ; ++i)
			{
				if (TestConnection())
					break;
				
				if (i >= 2)
				{
					Dispose();
					throw new SolmetorSensorUpdateException(Strings.CouldntConnectToFirmwareServer());
				}
				
				Thread.Sleep(2000);
			}
        }


        public void Dispose()
        {
            // Removal works with a fresh delegate instance because delegates compare equal by
            // target and method.
            UpdateStatusTask.UpdateStatusEvent -= new FirmwareUpdateEventHandler(UpdateStatusTask_UpdateStatusEvent);
			
            SolmetorInSightPlugin.Plugin.StopFirmwareServer();

			if (mTelnetParams != null)
			    mTelnetParams.Dispose();
        }
        
	    public bool ContainsFirmwareFile(string filename)
	    {
	        bool fileExists = false;
	        Cognex.InSight.Ftp.SolmetorFtpClient client = new Cognex.InSight.Ftp.SolmetorFtpClient();
    
	        try
	        {
	            int port = FtpPort;
	            client.Connect(Strings.NL("127.0.0.1"), mExplorer.Username, mExplorer.Password, port);
        
	            string[] filenames = client.GetFileList();
	            foreach (string name in filenames)
	            {
	                // Case-insensitive match using current-culture rules; the first match ends the
	                // scan.
	                if (string.Compare(name, filename, true, CultureInfo.CurrentCulture) == 0)
	                {
	                    fileExists = true;
	                    break;
	                }
	            }
        
	        }
	        catch (Cognex.InSight.SolmetorInvalidLogonException logonException)
	        {
	            // Logon failures get their own message, and other sensor errors are wrapped with
	            // the original message text. Either way, the finally block still disconnects.
	            throw new SolmetorSensorUpdateException(Cognex.InSight.Explorer.Resources.GlobalResources.GetString("err.7006"), logonException);
	        }
	        catch (Cognex.InSight.SolmetorException ex)
	        {
	            throw new SolmetorSensorUpdateException(string.Format(CultureInfo.CurrentCulture, Cognex.InSight.Explorer.Resources.GlobalResources.GetString("err.7008"), ex.Message), ex);
	        }
	        finally
	        {
	            client.Disconnect();
	        }
	        return fileExists;
	    }
	    
        public void InitFirmwareServerTelnet(int telnetPort, string username, string password)
        {
            try
            {
                // Created once and reused on later calls; Dispose releases it.
                if (mTelnetParams == null)
                    mTelnetParams = new SharedMemory(@"Local\Cognex.InSight.FirmwareUpdateTelnetParams", 1024, true);
                
                // Fixed 164-byte layout: the port as a 4-byte integer at offset 0, the ASCII
                // username from offset 4 and the ASCII password from offset 84. The array starts
                // zeroed, so the bytes after a shorter name stay zero.
                byte[] data = new byte[4 + 80 + 80];
                using (MemoryStream ms = new MemoryStream(data))
                using (BinaryWriter br = new BinaryWriter(ms))
                {
                    
                    br.Write((int)telnetPort);
                    
                    // Write username
                    br.Write(Encoding.ASCII.GetBytes(username));
                    
                    // Seek to correct password position
                    ms.Position = 4 + 80;
    
                    // Write password
                    br.Write(Encoding.ASCII.GetBytes(password));
                    
                    mTelnetParams.Write(data);
                }
            }
            catch (Exception) { /* Let FirmwareServer report error */ }
        }
		
		private bool TestConnection()
		{
			// Set before taking the lock, so any event arriving from here on is captured for the
			// test rather than sent to Progress.
			mTesting = true;
			
			Socket socket = new Socket(AddressFamily.InterNetwork,
				SocketType.Stream, ProtocolType.Tcp);
			
			// Held for the whole test. Monitor.Wait releases the lock while waiting, so the event
			// handler can enter, store its args and pulse.
			lock (mProgressMutex)
			{
				const int magicNumber = 0x01010101;
				try
				{
					socket.Connect(new IPEndPoint(IPAddress.Loopback, 1069));

					byte[] buffer = new byte[512];
					System.IO.BinaryWriter writer = new BinaryWriter(new MemoryStream(buffer));

					writer.Write(magicNumber);

					// Sends only the 4 bytes written so far, not the whole 512-byte buffer; any
					// status event within 5 s counts as a response.
					socket.Send(buffer, (int)writer.BaseStream.Position, SocketFlags.None);

					// Wait for response
					if (!Monitor.Wait(mProgressMutex, 5000))
						return false; // Not responsive
					
					// Send "Test", verify echo
					writer.BaseStream.Position = 0;
					// Builds a second message in the same buffer: int 268, two shorts, int 50,
					// then the request text padded with zeros to 256 bytes. That sends 4 + 2 + 2 +
					// 4 + 256 = 268 bytes, which matches the leading value.
					writer.Write((int)(268 & 0xffff));
					writer.Write((short)144);
					writer.Write((short)0);
					writer.Write((int)50);
					string request = Strings.NL("Test");
					writer.Write(request.ToCharArray());
					for (int i = request.Length; i < 256; i++)
						writer.Write((byte)0x00);

					socket.Send(buffer, (int)writer.BaseStream.Position, SocketFlags.None);
					
					if (!Monitor.Wait(mProgressMutex, 5000))
						return false; // Not responsive
					
					// The test passes only if the captured event echoes back progress 50 and the
					// same text that was sent.
					if (mProgressArgs.Progress != 50 || mProgressArgs.Message != request)
						return false; // didn't echo, something's not right

					// We made it!
					return true;
				}
				catch (SocketException)
				{
					return false;
				}
				finally
				{
					socket.Close();
					// Runs on every exit path, including success and timeouts. It waits up to 2 s
					// more with mTesting still true, so events arriving in that window are
					// absorbed here instead of being forwarded to Progress.
					Monitor.Wait(mProgressMutex, 2000);
					mTesting = false;
				}
			}
		}

        /// <summary>
        /// Uses the explorer's FTPPort option when it holds a boxed int; otherwise, including when
        /// the option is absent, falls back to 21.
        /// </summary>
        private int FtpPort
        {
            get
            {
                int ftpport = 21;
                object port = mExplorer.GetExplorerOptions()["FTPPort"];
                if (port is int)
                    ftpport = (int)port;
                return ftpport;
            }
        }
	    public string FirmwareVersion
	    {
	        get
	        {
	            // An earlier failure is remembered as empty, so later reads return null without
	            // another FTP attempt.
	            if (mFirmwareVersion == string.Empty)
	                return null;
                
	            if (mFirmwareVersion == null)
	            {
	                Cognex.InSight.Ftp.SolmetorFtpClient client = new Cognex.InSight.Ftp.SolmetorFtpClient();
	                int port = FtpPort;
	                try
	                {
	                    client.Connect("127.0.0.1", mExplorer.Username, mExplorer.Password, port);

	                    // Get list of files on-camera and parse just the filenames into an array list.
	                    ArrayList output = new ArrayList();

	                    string[] list = client.GetFileList();
	                    // Stops at the first file with a .upd extension, compared
	                    // case-insensitively, so output holds at most one name.
	                    for(int i = 0; i < list.Length; i++)
	                    {
	                        if (string.Compare(Path.GetExtension(list[i]), ".upd", true, CultureInfo.CurrentCulture) == 0)
	                        {
	                            output.Add(list[i]);
	                            break;
	                        }
	                    }

	                    Cognex.InSight.Sensor.SolmetorHostVersion version = null;

	                    foreach (string filename in output)
	                    {
	                        MemoryStream file = new MemoryStream();
	                        client.ReadFileFromInSight(file, filename);

	                        Cognex.InSight.Sensor.SolmetorHostVersion fileVersion = GetFirmwareFileVersion(file);

	                        if (version == null)
	                        {
	                            version = fileVersion;
	                        }
	                    }
	                    // If no .upd file exists or its version can't be parsed, the cache stays
	                    // null and the next read tries again.
	                    if (version != null)
	                    {
	                        mFirmwareVersion = version.ToString();
	                    }
	                }
	                catch (Cognex.InSight.SolmetorInvalidLogonException ex)
	                {
	                    // When the banner is non-empty and lacks the marker string, the warning
	                    // shows that banner and the port through FtpServerFound; otherwise the
	                    // generic logon message is shown. Both cases cache the failure and
	                    // rethrow.
	                    if (client.WelcomeBanner != null
	                        && client.WelcomeBanner.Length > 0
	                        && client.WelcomeBanner.IndexOf("In-Sight") < 0)
	                    {
	                        Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show((mExplorer as System.Windows.Forms.Form), Strings.FtpServerFound(client.WelcomeBanner, port), Strings.FtpServerWarningCaption(), Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK, Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Warning);
	                    }
	                    else
	                    {
	                        Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show((mExplorer as System.Windows.Forms.Form), Cognex.InSight.Explorer.Resources.GlobalResources.GetString("err.7006"), Strings.FtpServerWarningCaption(), Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK, Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Warning);
	                    }
	                    mFirmwareVersion = string.Empty;
	                    throw new SolmetorSensorUpdateException(Cognex.InSight.Explorer.Resources.GlobalResources.GetString("err.7006"), ex);
	                }
	                catch (Cognex.InSight.SolmetorException ex)
	                {
	                    Cognex.InSight.Controls.Internal.SolmetorMessageBox.Show((mExplorer as System.Windows.Forms.Form), Cognex.InSight.Explorer.Resources.GlobalResources.GetString("err.7006"), Strings.FtpServerWarningCaption(), Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK, Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Warning);
	                    mFirmwareVersion = string.Empty;
	                    throw new SolmetorSensorUpdateException(string.Format(CultureInfo.CurrentCulture, Cognex.InSight.Explorer.Resources.GlobalResources.GetString("err.7008"), ex.Message), ex);
	                }
	                catch (ArgumentOutOfRangeException ex)
	                {
	                    // Raised, for example, by Substring in GetFirmwareFileVersion when the
	                    // first line lacks the expected parentheses; it is wrapped like other
	                    // sensor errors.
	                    mFirmwareVersion = string.Empty;
	                    throw new SolmetorSensorUpdateException(string.Format(CultureInfo.CurrentCulture, Cognex.InSight.Explorer.Resources.GlobalResources.GetString("err.7008"), ex.Message), ex);
	                }
	                finally
	                {
	                    client.Disconnect();
	                }
	            }
	            return mFirmwareVersion;
	        }
	    }
	    /// <summary>
	    /// Returns null when neither format is recognised or the embedded text doesn't parse. A
	    /// header starting with $info is read as text: the version is taken between the first (v
	    /// and the last closing parenthesis and lowercased, so a line ending in (v5.1.0) yields
	    /// 5.1.0. Other files of at least 2031616 bytes are read as binary, with four version bytes
	    /// taken from a fixed offset and the fifth component set to 0.
	    /// </summary>
	    private Cognex.InSight.Sensor.SolmetorHostVersion GetFirmwareFileVersion(MemoryStream file)
	    {
	        Cognex.InSight.Sensor.SolmetorHostVersion version = null;
	        BinaryReader br = new BinaryReader(file, Encoding.ASCII);
	        file.Position = 0;
	        string type = Encoding.ASCII.GetString(br.ReadBytes(5), 0, 5);
	        if(type == "$info")
	        {
	            file.Position = 0;
	            StreamReader rd = new StreamReader(file, Encoding.ASCII);
	            string firstLine = rd.ReadLine();
	            int vPos = firstLine.IndexOf(Strings.NL("(v")) + 2;
	            int lPos = firstLine.LastIndexOf(')');
	            string verString = (firstLine.Substring(vPos, lPos - vPos)).ToLower(CultureInfo.InvariantCulture);
	            try
	            {
	                version = Cognex.InSight.Sensor.SolmetorHostVersion.Parse(verString);
	            }
	            catch (FormatException) { }
	        }
	        else if(file.Length >= 2031616)
	        {
	            // Old-type Firepower file.
	            file.Position = 2031599;
	            version = new Cognex.InSight.Sensor.SolmetorHostVersion((int) br.ReadByte(), (int) br.ReadByte(), (int) br.ReadByte(), (int) br.ReadByte(), 0);
	        }
	        return version;
	    }

		/// <summary>
		/// Called on whatever thread raises UpdateStatusTask events. During a test it stores the
		/// args and pulses TestConnection. Otherwise it forwards the event to Progress, copying the
		/// delegate first so that a subscriber removed between the null check and the call can't
		/// cause a null reference.
		/// </summary>
		private void UpdateStatusTask_UpdateStatusEvent(
			object sender, FirmwareUpdateEventArgs e)
		{
			if (mTesting)
			{
				lock (mProgressMutex)
				{
					mProgressArgs = e;
					Monitor.Pulse(mProgressMutex);
				}
			}
			else
			{
				FirmwareUpdateEventHandler handler = Progress;
				if (handler != null)
					handler(this, e);
			}
		}
        
        #region IFirmwareServer Members

        public event FirmwareUpdateEventHandler Progress;

        #endregion

    }
}
