/*
 * Runs the firmware update server for a sensor upgrade and relays its status events to
 * subscribers. Construction subscribes to UpdateStatusTask, starts the plugin's server and then
 * probes it over a loopback TCP socket up to three times, disposing and throwing if every probe
 * fails. During a probe, mTesting diverts status events into mProgressArgs and wakes the waiting
 * probe through Monitor on mProgressMutex; otherwise events go to Progress handlers. Subclasses
 * supply the firmware version and the file lookup, and GetFirmwareFileVersion helps them read a
 * version from an update file.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Globalization;
using Cognex.InSight;
using Cognex.InSight.ExplorerPlugin;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.Explorer.InSight
{
	internal abstract class EmulatorFirmwareServer : IFirmwareServer
	{
		protected abstract string ReadFirmwareVersion();

		public abstract bool ContainsFirmwareFile(string filename);

		private readonly object mProgressMutex = new object();
		private bool mTesting = false;
		private FirmwareUpdateEventArgs mProgressArgs;
		/// <summary>
		/// Created on the first InitFirmwareServerTelnet call and disposed in Dispose; stays null
		/// if telnet setup was never requested.
		/// </summary>
		private SharedMemory mTelnetParams = null;
		
		protected EmulatorFirmwareServer(ISolmetorExplorer explorer)
		{
			this.Explorer = explorer;
			this.Init();
		}

		public ISolmetorExplorer Explorer { get; private set; } 

		/// <summary>
		/// Reads a version from update file bytes in one of two layouts: a text file starting with
		/// "$info", whose first line holds the version between "(v" and the last ')', or a large
		/// binary file with four version bytes at a fixed offset. Returns null when neither layout
		/// yields a version.
		/// </summary>
		protected static SolmetorHostVersion GetFirmwareFileVersion(MemoryStream file)
		{
			SolmetorHostVersion version = null;

			BinaryReader reader = new BinaryReader(file, Encoding.ASCII);

			file.Position = 0;

			if (Encoding.ASCII.GetString(reader.ReadBytes(5), 0, 5) == "$info")
			{
				// The BinaryReader has already consumed the prefix, so the stream is rewound
				// before the StreamReader reads the first line.
				file.Position = 0;

				StreamReader textReader = new StreamReader(file, Encoding.ASCII);

				string firstLine = textReader.ReadLine();

				// IndexOf returns -1 when "(v" is missing, giving a start of 1; that case or a
				// missing ')' yields no version.
				int versionStartPos = firstLine.IndexOf(Strings.NL("(v")) + 2;
				int versionEndPos = firstLine.LastIndexOf(')');

				if (versionStartPos < 2 || versionEndPos < versionStartPos)
				{
					return null;
				}

				// For a first line ending in "(v4.3.0)" this gives "4.3.0"; a string that Parse
				// rejects with FormatException leaves the result null.
				string versionString = firstLine.Substring(versionStartPos, versionEndPos - versionStartPos).
					                                ToLower(CultureInfo.InvariantCulture);
				try
				{
					version = SolmetorHostVersion.Parse(versionString);
				}
				catch (FormatException)
				{
				}
			}
			else if (file.Length >= 2031616)
			{
				// The bytes at 2031599 to 2031602 become the first four version parts, with the
				// fifth set to 0; the length check keeps them inside the stream.
				file.Position = 2031599;

				version = new SolmetorHostVersion(reader.ReadByte(), reader.ReadByte(), reader.ReadByte(),
				                             reader.ReadByte(), 0);
			}

			return version;
		}

		public void Dispose()
		{
			// Also reached from Init when every probe fails, so a half-started server is stopped
			// before the exception leaves the constructor.
			UpdateStatusTask.UpdateStatusEvent -= this.UpdateStatusTask_UpdateStatusEvent;
			SolmetorInSightPlugin.Plugin.StopFirmwareServer();

			if (this.mTelnetParams != null)
			{
				this.mTelnetParams.Dispose();
			}
		}

		private FirmwareUpdateEventHandler mProgressHandler = null;

		public event FirmwareUpdateEventHandler Progress
		{
			add
			{
				// Lock-free add: if another thread swaps mProgressHandler between the read and
				// CompareExchange, the loop retries with the new value, so no subscription is
				// lost.
				FirmwareUpdateEventHandler orig, prev;
				do
				{
					orig = this.mProgressHandler;
					FirmwareUpdateEventHandler newh = (FirmwareUpdateEventHandler)Delegate.Combine(orig, value);
					prev = System.Threading.Interlocked.
						CompareExchange(ref this.mProgressHandler, newh, orig);
				} while (prev != orig);
			}
			remove
			{
				// Same retry loop as add, using Delegate.Remove.
				FirmwareUpdateEventHandler orig, prev;
				do
				{
					orig = this.mProgressHandler;
					FirmwareUpdateEventHandler newh = (FirmwareUpdateEventHandler)Delegate.Remove(orig, value);
					prev = System.Threading.Interlocked.
						CompareExchange(ref this.mProgressHandler, newh, orig);
				} while (prev != orig);
			}
		}

		public void InitFirmwareServerTelnet(int telnetPort, string username, string password)
		{
			try
			{
				if (this.mTelnetParams == null)
				{
					this.mTelnetParams = new SharedMemory("Local\\Cognex.InSight.FirmwareUpdateTelnetParams", 1024, true);
				}

				// Layout: port in bytes 0 to 3, username from byte 4, password from byte 84,
				// leaving 80 bytes for the username. A password running past byte 163 makes the
				// fixed-size stream throw; the catch swallows it and shared memory is left
				// unchanged.
				byte[] key = new byte[164];
				MemoryStream memStream = new MemoryStream(key);
				BinaryWriter writer = new BinaryWriter(memStream);
				writer.Write(telnetPort);
				writer.Write(Encoding.ASCII.GetBytes(username));
				memStream.Position = 84;
				writer.Write(Encoding.ASCII.GetBytes(password));

				this.mTelnetParams.Write(key);
			}
			catch (Exception)
			{
			}
		}

		private string mFirmwareVersion;

		public string FirmwareVersion
		{
			get
			{
				try
				{
					// Cached after the first read. A failed read stores an empty string before
					// rethrowing, so later reads return "" without retrying.
					if (this.mFirmwareVersion == null)
					{
						this.mFirmwareVersion = this.ReadFirmwareVersion();
					}
				}
				catch (SolmetorSensorUpdateException)
				{
					this.mFirmwareVersion = string.Empty;
					throw;
				}

				return this.mFirmwareVersion;
			}
		}

		private void Init()
		{
			UpdateStatusTask.Language = IspEncoding.GetEncoding().Language;
			UpdateStatusTask.UpdateStatusEvent += this.UpdateStatusTask_UpdateStatusEvent;
			SolmetorInSightPlugin.Plugin.StartFirmwareServer();

			const int maxAttempts = 3;
			const int sleepMs = 2000;
			int attempt = 0;
			// Allows three probes with two 2 s sleeps between them before giving up.
			while (!(this.TestConnection()))
			{
				if (++attempt >= maxAttempts)
				{
					this.Dispose();
					throw new SolmetorSensorUpdateException(Strings.CouldntConnectToFirmwareServer());
				}
				System.Threading.Thread.Sleep(sleepMs);
			}
		}

		private bool TestConnection()
		{
			this.mTesting = true;
			Socket client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

			// The lock is held for the whole probe; Monitor.Wait releases it so
			// UpdateStatusTask_UpdateStatusEvent can store the reply and pulse.
			lock (this.mProgressMutex)
			{
				try
				{
					client.Connect(new IPEndPoint(IPAddress.Loopback, 1069));

					byte[] connect = new byte[512];
					BinaryWriter bwc = new BinaryWriter(new MemoryStream(connect));
					bwc.Write(0x01010101);
					client.Send(connect, 0, (int)bwc.BaseStream.Position, SocketFlags.None);

					// Any status event within 5 s counts as the reply to the first packet.
					if (!Monitor.Wait(this.mProgressMutex, 5000))
					{
						return false;
					}

					// Reuses the buffer for a second packet: 12 header bytes, then "Test" padded
					// with zeros to 256 bytes, 268 bytes in all.
					bwc.BaseStream.Position = 0;
					bwc.Write(0x10C);
					bwc.Write((short)0x90);
					bwc.Write((short)0);
					bwc.Write(0x32);
					string testMsg = Strings.NL("Test");
					bwc.Write(testMsg.ToCharArray());
					for (int i = testMsg.Length; i < 256; i++)
					{
						bwc.Write((byte)0);
					}

					client.Send(connect, 0, (int)bwc.BaseStream.Position, SocketFlags.None);

					if (!Monitor.Wait(this.mProgressMutex, 5000))
					{
						return false;
					}
					// The server must report back the same progress value and message that were
					// sent.
					if (this.mProgressArgs.Progress != 0x32 || this.mProgressArgs.Message != testMsg)
					{
						return false;
					}

					return true;
				}
				catch (SocketException)
				{
					return false;
				}
				finally
				{
					client.Close();
					// While mTesting is still true, status events arriving in the next 2 s are
					// absorbed here instead of reaching Progress subscribers.
					Monitor.Wait(this.mProgressMutex, 2000);
					this.mTesting = false;
				}
			}
		}

		private void UpdateStatusTask_UpdateStatusEvent(object sender, FirmwareUpdateEventArgs e)
		{
			if (this.mTesting)
			{
				lock (this.mProgressMutex)
				{
					this.mProgressArgs = e;
					Monitor.Pulse(this.mProgressMutex);
				}
			}
			else
			{
				// Copying to a local keeps a concurrent unsubscribe from nulling the delegate
				// between the check and the call.
				FirmwareUpdateEventHandler handler = this.mProgressHandler;
				if (handler != null)
					handler(this, e);
			}
		}
	}
}
