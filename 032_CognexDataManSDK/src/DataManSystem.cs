/*
 * Talks to a device over either one serial port or two TCP connections, using a text protocol
 * whose frames start with "||", carry an optional command id and, on replies, a bracketed status.
 * Commands go out through TransmitDmcc under _cmdLock, while background parser threads read each
 * reply header and route it. Replies are routed first by reserved command id to a waiting caller,
 * and otherwise by status code to an event raised through the event notifier. Waiting callers and
 * parser threads meet through ManualResetEvents and shared fields such as _dmccResponse and
 * _lastImage: the caller resets the event before sending, and the parser fills the field before
 * signalling. Connect must come before any send, and Disconnect clears _isConnected, closes the
 * transports and joins the threads; a separate heartbeat thread can watch for silence.
 */
using System;
using System.Text;
using System.IO;
using System.Threading;
using System.Text.RegularExpressions;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.DataMan.SDK.Events;
using Cognex.DataMan.SDK.Imaging;

namespace Cognex.DataMan.SDK
{
	/// <summary>
	/// The three imaging interfaces are implemented explicitly, and Imaging, Live and
	/// ProcessMonitor all return this instance, so live and process-monitor settings are plain
	/// fields here.
	/// </summary>
	public class DataManSystem: IDisposable, IDataManImaging, IDataManImagingLive, IDataManImagingProcessMonitor
	{
		public DataManSystem() : this(null)	{}
		/// <summary>
		/// Every event the parser threads post goes through _eventNotifier_Notify, which turns it
		/// into the matching public event. The parameters are only stored; Connect uses its own
		/// argument instead.
		/// </summary>
		public DataManSystem(DataManConnectionParams connectionParameters) {
			_connectionParameters = connectionParameters;
			_eventNotifier = new TelvarenEventNotifier();
			_eventNotifier.Notify += new System.EventHandler(_eventNotifier_Notify);
		}
		public DataManConnectionParams ConnectionParameters {
			get { return _connectionParameters; }
			set { _connectionParameters = value; }
		}
		public void Dispose() {
			Disconnect();
		}
		public delegate void DmccResponseArrivedEventHandler(object sender, DmccResponseArrivedEventArgs e);
		/// <summary>
		/// Blocking send: the caller's command id is replaced by BlockingDmccID, and the method
		/// waits up to timeout milliseconds for the parser to fill _dmccResponse.
		/// </summary>
		public string SendDmcc(string command, int timeout) {
			// The match is a case-insensitive substring test anywhere in the command, so "GET
			// DATA.RESULT-TYPE" is rejected because it contains "DATA.RESULT-TYPE". The commands
			// in this list are issued only by this class.
			foreach (String restrictedDmccCmd in _restrictedDMCC) {
				if (command.IndexOf(restrictedDmccCmd, StringComparison.InvariantCultureIgnoreCase) >= 0) {
					throw new System.Exception(command + " is not supported in through this interface");
				}
			}

			// Will strip out the fields we need - assume header is well formed.

			int i = command.IndexOf('>');
			// i is the first '>'. The command must start with "||" and have that '>' at position 2
			// or later.
			if(!command.StartsWith("||") || i < 2) {
				throw new System.Exception("Invalid DMCC header");
			}

			// j and k are the first two ';' in the command. For "||:7;0;A>GET X", j=4, k=6 and
			// i=8, so action becomes "A". When there is no second ';' before '>', action stays
			// empty.
			int j = command.IndexOf(';');
			int k = command.IndexOf(';', j+1);
			string action = "";

			if(k != -1 && k < i) {
				action = command.Substring(k+1, i-k-1);
			}
            
			// Drops everything up to and including '>', keeping only the command body.
			command = command.Remove(0, i+1);

			// "||:7;0;A>GET X" becomes "||:2147483642;;A>GET X" plus CRLF. The fixed id makes the
			// parser store the reply in _dmccResponse and set _responseReady.
			command = "||:" + BlockingDmccID + ";;" + action + ">" + command + "\r\n";
			// The event is reset and the slot cleared before transmitting, so an earlier signal or
			// reply cannot be returned for this command.
			_responseReady.Reset();
			_dmccResponse = "";
			TransmitDmcc(command);

			// The parser stores the data on a status starting with "0" and "ERROR " plus the
			// status otherwise. A timeout, or a disconnect that wakes the wait, yields null.
			if(_responseReady.WaitOne(timeout, false) && _isConnected) {
				return _dmccResponse;
			}
			return null;
		}
        
       
		/// <summary>
		/// Non-blocking send: returns the command id that was used, and the reply arrives later
		/// through DmccResponseArrived with status 0 or 100 to 104.
		/// </summary>
		public int SendDmcc(string command) {
			foreach (String restrictedDmccCmd in _restrictedDMCC) {
				if(command.IndexOf(restrictedDmccCmd, StringComparison.InvariantCultureIgnoreCase) >= 0) {
					throw new System.Exception(command + " is not supported in through this interface");
				}
			}

			// Will strip out the fields we need - assume header is well formed.
			String checksum = null, action = null;
			// checksum not currently used
			int index = command.IndexOf('>');
			if(!command.StartsWith("||") || index < 2) {
				throw new System.Exception("Invalid DMCC header");
			}
			String strHeader = command.Substring(0, index + 1);
            
			// Regex.Replace with "$n" returns only that group's text when the header matches. For
			// "||:42>", group 2 is "42" and groups 1, 4 and 5 are empty; the same pattern is
			// applied four times to pull out four fields.
			checksum = System.Text.RegularExpressions.Regex.Replace(strHeader, @"^\|\|(\d?):?(\d{0,10}):?(\d{0,10})\;?(\d?)\;?(.*)\>", "$1");
			String strCmdId = System.Text.RegularExpressions.Regex.Replace(strHeader, @"^\|\|(\d?):?(\d{0,10}):?(\d{0,10})\;?(\d?)\;?(.*)\>", "$2");
			// skipped field not currently used
			String skipped = System.Text.RegularExpressions.Regex.Replace(strHeader, @"^\|\|(\d?):?(\d{0,10}):?(\d{0,10})\;?(\d?)\;?(.*)\>", "$4");
			action = System.Text.RegularExpressions.Regex.Replace(strHeader, @"^\|\|(\d?):?(\d{0,10}):?(\d{0,10})\;?(\d?)\;?(.*)\>", "$5");

			// if the command ID field is empty generate a command ID other than 0
			if(strCmdId == null || strCmdId == "") {
				// Ids are generated from 1 upward and wrap back to 1 on reaching 2147483000, so
				// they never enter the reserved range used by this class.
				strCmdId = _dmccIdCounter.ToString();
				_dmccIdCounter++;
				if(_dmccIdCounter >= Convert.ToInt32(minReservedCmdID))
					_dmccIdCounter = 1;
			} else {
				// a command ID was supplied - make sure it is in the proper range
				try {
					// Accepted ids are 1 through 2147482999. A non-numeric id throws inside the
					// try and lands in the catch, so both cases raise the same message.
					int val = Convert.ToInt32(strCmdId);
					if (val >= Convert.ToInt32(minReservedCmdID) || val < Convert.ToInt32(minCmdID) + 1) {
						throw new System.Exception("Invalid Command ID. Only values between " + (Convert.ToInt32(minCmdID) + 1).ToString() + " and " + minReservedCmdID + " are valid");
					}
				}
				catch {
					throw new System.Exception("Invalid Command ID. Only values between " + (Convert.ToInt32(minCmdID) + 1).ToString() + " and " + minReservedCmdID + " are valid");
				}
			}

			// The rebuilt header keeps the id and action but drops checksum and skip fields.
			// Substring(index) keeps the '>' and the body, and TransmitDmcc appends CRLF.
			command = "||:" + strCmdId + ";;" + action + command.Substring(index);

			TransmitDmcc(command);
			// The returned id lets the caller match the later DmccResponseArrived event to this
			// command.
			return Convert.ToInt32(strCmdId);
		}

		/// <summary>
		/// The getter queries the device and blocks up to 5 seconds. The parser answers by storing
		/// the numeric reply in _transmittedResults and setting _transmittedResultsReady.
		/// </summary>
		public TransmittedResultTypes TransmittedResults {
			get {
				// The event is reset before the query is written, so only a reply to this query
				// can release the wait.
				_transmittedResultsReady.Reset();
				TransmittedResultTypes results = new TransmittedResultTypes();

				// Over serial, the query goes through the single transmit stream. Over Ethernet,
				// it is written to the non-critical connection, under the same lock as other
				// writes.
				if(_serialConnection != null) {
					TransmitDmcc("||:" + TransmittedResultID + ">GET DATA.RESULT-TYPE\r\n");
				} else {
					try {
						string transCommand = "||:" + TransmittedResultID + ">GET DATA.RESULT-TYPE\r\n";
						Byte[] tx = Encoding.ASCII.GetBytes(transCommand);
						lock (_cmdLock) {
							_nonCriticalConnectionStream.Write(tx, 0, tx.Length);
						}
					} catch (Exception) {
					}
				}

				// A timeout or a disconnect leaves every flag false. A reply with a non-zero
				// status releases the wait without changing _transmittedResults, so the previous
				// value is decoded.
				if(_transmittedResultsReady.WaitOne(5000, false) && _isConnected) {
					// Each flag is one bit of the device value. AsciiBase64ResultByte (0x01) is
					// not mapped to any property, so that bit is ignored here.
					if(((byte)_transmittedResults & XmlResultByte) == XmlResultByte) {
						results.XmlResult = true;
					}
					if(((byte)_transmittedResults & XmlStatisticsByte) == XmlStatisticsByte) {
						results.XmlStatistic = true;
					}
					if(((byte)_transmittedResults & ImageDataByte) == ImageDataByte) {
						results.ImageData = true;
					}
					if(((byte)_transmittedResults & ImageGraphicByte) == ImageGraphicByte) {
						results.ImageGraphic = true;
					}
					if(((byte)_transmittedResults & TrainingResultByte) == TrainingResultByte) {
						results.TrainingResult = true;
					}
					if(((byte)_transmittedResults & CQAlignmentGraphicByte) == CQAlignmentGraphicByte) {
						results.CQAlignmentGraphic = true;
					}
				}
				return results;
			}
			set {
				// The flags are summed as bits. For example, XmlResult plus ImageData gives 0x02 +
				// 0x08 = 10, which is sent as "SET DATA.RESULT-TYPE 10".
				int bits = 0;
				if(value.XmlResult) {
					bits = bits + Convert.ToInt32(XmlResultByte);
				}
				if(value.XmlStatistic) {
					bits = bits + Convert.ToInt32(XmlStatisticsByte);
				}
				if(value.ImageData) {
					bits = bits + Convert.ToInt32(ImageDataByte);
				}
				if(value.ImageGraphic) {
					bits = bits + Convert.ToInt32(ImageGraphicByte);
				}
				if(value.TrainingResult) {
					bits = bits + Convert.ToInt32(TrainingResultByte);
				}
				if(value.CQAlignmentGraphic) {
					bits = bits + Convert.ToInt32(CQAlignmentGraphicByte);
				}

				if(_serialConnection != null) {
					// PrivateCmdID replies are discarded by the parser, so the setter neither
					// waits nor learns whether the device accepted the value.
					TransmitDmcc("||:" + PrivateCmdID + ">SET DATA.RESULT-TYPE " + bits.ToString() + "\r\n");
				} else {
					try {
						string transCommand = "||:" + PrivateCmdID + ">SET DATA.RESULT-TYPE " + bits.ToString() + "\r\n";
						Byte[] tx = Encoding.ASCII.GetBytes(transCommand);
						lock (_cmdLock) {
							_nonCriticalConnectionStream.Write(tx, 0, tx.Length);
						}
					} catch (Exception) {
					}
				}
			}
		}

		/// <summary>
		/// Asynchronous request: the image later arrives through RequestededImageArrived, because
		/// InternalRequestImage(false) sets _imageWasRequested.
		/// </summary>
		public void RequestImage() {
			InternalRequestImage(false);
		}

		/// <summary>
		/// wait=true is used by GetImage, which blocks on _imageReady. Clearing _imageWasRequested
		/// makes the parser store the image in _lastImage instead of raising an event.
		/// </summary>
		public void InternalRequestImage(bool wait) {
			lock(_liveLock) {
				// Re-arms image acceptance, so throttling cannot cause the parser to drop the
				// requested image.
				AcceptImage();
				_imageWasRequested = !wait;
				if(_isLive == true) {
					// In live mode, the request carries the live size, format and quality.
					// Int32.GetHashCode returns the value itself, so the enum numbers are sent
					// unchanged.
					TransmitDmcc("||:" + ImageSendCmdID + ">" + "LIVEIMG.SEND " + ((int)_liveImageSize).GetHashCode().ToString() + " " + ((int)_liveImageFormat).GetHashCode().ToString() + " " + ((int)_liveImageQuality).GetHashCode().ToString() + "\r\n");
				}
				else {
					TransmitDmcc("||:" + ImageSendCmdID + ">IMAGE.SEND" + "\r\n");
				}
			}
		}

		public Image GetImage() {
			return GetImage(new TimeSpan(0,0,60));
		}

		/// <summary>
		/// Holding _liveLock keeps live mode and the request flag stable while waiting. Monitor
		/// locks are re-entrant, so the nested lock in InternalRequestImage does not block.
		/// </summary>
		public Image GetImage(TimeSpan timeout) {
			lock(_liveLock) {
				// The event and _lastImage are cleared first, so a late earlier image cannot
				// satisfy this wait.
				_imageReady.Reset();
				_lastImage = null;
				InternalRequestImage(true);

				// Convert.ToInt32 throws for a TimeSpan beyond the int millisecond range.
				// ShutdownThreads sets _imageReady, and _isConnected is then false, so a
				// disconnect returns null.
				if(_imageReady.WaitOne(Convert.ToInt32(timeout.TotalMilliseconds), false) && _isConnected) {
					return _lastImage;
				} else {
					return null;
				}
			}
		}

		/// <summary>
		/// Fetches a stored buffer image with the process-monitor size, format and quality. It
		/// waits a fixed 60 seconds and, unlike the other overloads, does not take _liveLock.
		/// </summary>
		public Image GetImage(int index) {
			_imageReady.Reset();
			_lastImage = null;
			// False makes the parser put the image into _lastImage and set _imageReady.
			_imageWasRequested = false;
			TransmitDmcc("||:" + ImageSendCmdID + ">IMAGE.SEND-BUFFER " + index.ToString() + " " + ((int)_pmImageSize).GetHashCode().ToString() + " " + ((int)_pmImageFormat).GetHashCode().ToString() + " " + ((int)_pmImageQuality).GetHashCode().ToString() + "\r\n");

			if(_imageReady.WaitOne(60000, false) && _isConnected) {
				return _lastImage;
			} else {
				return null;
			}
		}

		public delegate void GetConfigCompleteDelegate(object sender, GetConfigEventArgs args);

		/// <summary>
		/// Only starts the download. The parser writes the reply payload to the file and reports
		/// through GetConfigComplete, with an error flag when the file cannot be created.
		/// </summary>
		public void GetConfig(string fileName) {
			if(fileName == null) {
				throw new System.NullReferenceException("filename is null");
			}
            
			lock(_cmdLock) {
				try {
					// The parser reads _configFileName when the reply arrives, so a second call
					// before that reply changes where the first download is written.
					_configFileName = fileName;
					TransmitDmcc("||:" + GetConfigCmdID + ">CONFIG.SEND\r\n");
				} catch (Exception) {
				}
			}
		}

		/// <summary>
		/// Sends a CONFIG.LOAD header announcing the file length in bytes, followed by the raw file
		/// bytes, on _transmitStream. Any I/O error after the existence check is swallowed.
		/// </summary>
		public void SendConfig(String file) {
			if(file == null) {
				throw new System.NullReferenceException("File name is null");
			}
            
			if (!File.Exists(file)) {
				throw new System.Exception("File does not exist");
			}
            
			FileStream fileStream;
			string transCommand;
			byte[] tx;
			byte[] by;
			lock (_cmdLock) {
				try {
					fileStream = new FileStream (file, FileMode.Open, FileAccess.Read);
					// The device is told the exact byte count, so the raw bytes that follow must
					// be exactly fileStream.Length long.
					transCommand = "||:" + PrivateCmdID + ">CONFIG.LOAD " + fileStream.Length.ToString() + Convert.ToChar(13) + Convert.ToChar(10);
					tx = System.Text.Encoding.ASCII.GetBytes(transCommand);
					_transmitStream.Write(tx, 0, tx.Length);

					by = new byte[fileStream.Length];
					fileStream.Read(by, 0, (int)fileStream.Length);
					fileStream.Close();

					_transmitStream.Write(by, 0, by.Length);
				} catch (Exception) {
				}
			}
		}

		/// <summary>
		/// Same framing as SendConfig but with DEVICE.RESTORE, and each part is flushed. Errors
		/// after the existence check are likewise swallowed.
		/// </summary>
		public void RestoreDevice(String file) {
			if(file == null) {
				throw new System.NullReferenceException("File name is null");
			}

			if (!File.Exists(file)) {
				throw new System.Exception("File does not exist");
			}
            
			FileStream fileStream;
			string transCommand;
			byte[] tx;
			byte[] by;
			lock (_cmdLock) {
				try {
					fileStream = new FileStream (file, FileMode.Open, FileAccess.Read);
					transCommand = "||:" + PrivateCmdID + ">DEVICE.RESTORE " + fileStream.Length.ToString() + Convert.ToChar(13) + Convert.ToChar(10);
					tx = System.Text.Encoding.ASCII.GetBytes(transCommand);
					_transmitStream.Write(tx, 0, tx.Length);
					_transmitStream.Flush();

					by = new byte[fileStream.Length];
					fileStream.Read(by, 0, (int)fileStream.Length);
					fileStream.Close();

					_transmitStream.Write(by, 0, by.Length);
					_transmitStream.Flush();
				} catch (Exception) {
				}
			}
		}
        
		/// <summary>
		/// Picks serial or Ethernet from the address text, opens the transport, sends the setup
		/// commands and starts the parser threads. Failures surface as IOException, except the
		/// serial "already connected" case.
		/// </summary>
		public void Connect(DataManConnectionParams connectionParams) {

			// Image acceptance is re-armed, so a throttled state from an earlier session does not
			// drop images.
			AcceptImage();

			String enableDmccResponse = "||:" + SetResponseCmdID + ">SET " + "COM.DMCC-RESPONSE 1\r\n";
			String setResultLegace= "||:" + PrivateCmdID + ">SET " + "DATA.RESULT-TYPE 0\r\n";
			// 126 is the sum of the bits 0x02 through 0x40 defined in the fields below, so every
			// result type except AsciiBase64ResultByte is enabled.
			String setResult = "||:" + PrivateCmdID + ">SET " + "DATA.RESULT-TYPE 126\r\n";
			String getDeviceType = "||:" + DeviceTypeCmdID + ">" + "GET DEVICE.TYPE\r\n";

			if(Regex.IsMatch(connectionParams.Address, "^COM.*"))
				_connectionType = SerialConnection;
			else if (Regex.IsMatch(connectionParams.Address, @"^.*\..*\..*\..*"))
				_connectionType = EthernetConnection;
			else
				_connectionType = UnknownConnection;

			switch(_connectionType) {
				case SerialConnection:
					try {

						// The SerialPort object is reused across connections. An open port throws,
						// because its parser thread still reads from it.
						if (_serialConnection == null) {
							_serialConnection = new System.IO.Ports.SerialPort();
						} else if (_serialConnection.IsOpen) {
							throw new IOException("System is already connected.  Must disconnect before attempting to connect to another port.");
						}
						_serialConnection.PortName = connectionParams.Address;
						_serialConnection.BaudRate = connectionParams.Speed;
						_serialConnection.DataBits = connectionParams.DataBits;
						_serialConnection.StopBits = connectionParams.StopBits;
						_serialConnection.Handshake = connectionParams.Handshake;
						_serialConnection.Parity = connectionParams.Parity;
						_serialConnection.DtrEnable = true;
						// Sets a 360 KB driver read buffer and 2 second read and write timeouts.
						_serialConnection.ReadBufferSize = 1024 * 360;   // 360 kytes
						_serialConnection.WriteTimeout = 2000;
						_serialConnection.ReadTimeout = 2000;
                        
						_serialConnection.Open();
						if (_serialConnection.IsOpen) {
							_transmitStream = _serialConnection.BaseStream;
							TransmitDmcc(enableDmccResponse);
							// The 50 ms pauses space out the setup commands, which are written
							// before any parser thread is reading.
							Thread.Sleep(50);
							TransmitDmcc(setResult);
							Thread.Sleep(50);
							TransmitDmcc(getDeviceType);
							Thread.Sleep(50);
							// The flag must be true before the worker starts, because
							// ResponseParser loops only while _isConnected holds.
							_isConnected = true;

							SerialResponseThread = null;
							SerialResponseThread = new Thread(new ThreadStart(SerialWorker));
							SerialResponseThread.Name = "Serial Response Thread";
							SerialResponseThread.IsBackground = true;
							SerialResponseThread.Start();
						}
					} catch (Exception e) {
						// The already-connected error is rethrown as is. Every other failure,
						// including a bad port name, becomes a generic IOException naming the
						// address.
						if (Regex.IsMatch(e.Message, "already connected")) {
							throw e;
						} else {
							throw new System.IO.IOException("Failed to connect to specified system at address: " + connectionParams.Address + ".");
						}
					}
					break;

				case EthernetConnection:
					try {
						string[] args;
						if (Regex.IsMatch(connectionParams.Address, @"^.*\..*\..*\..*:.*")) {
							args = connectionParams.Address.Split(':');
						}
						else {
							args = new string[2];
							args[0] = connectionParams.Address;
							args[1] = Convert.ToString(23);
						}
						// Both connections go to the same endpoint. The critical one carries the
						// commands written through TransmitDmcc and their replies; the
						// non-critical one is configured for result data.
						_tcpCritical = new TcpClient();
						_tcpCritical.Connect(IPAddress.Parse(args[0]), Convert.ToInt32(args[1]));

						_tcpNonCritical = new TcpClient();
						_tcpNonCritical.Connect(IPAddress.Parse(args[0]), Convert.ToInt32(args[1]));
	
						_transmitStream = _tcpCritical.GetStream();
						_criticalConnectionStream = _tcpCritical.GetStream();
						_nonCriticalConnectionStream = _tcpNonCritical.GetStream();

						// The user name and password lines are sent on each connection, because
						// each one logs in separately.
						Byte[] tx = Encoding.ASCII.GetBytes(connectionParams.UserName + "\r\n");
						_criticalConnectionStream.Write(tx, 0, tx.Length);
						_nonCriticalConnectionStream.Write(tx, 0, tx.Length);

						tx = Encoding.ASCII.GetBytes(connectionParams.PassWord + "\r\n");
						_criticalConnectionStream.Write(tx, 0, tx.Length);
						_nonCriticalConnectionStream.Write(tx, 0, tx.Length);

						//Critical
						tx = Encoding.ASCII.GetBytes(enableDmccResponse);
						// The critical connection is set to result type 0 and the non-critical one
						// to 126, so the result-type bits are enabled only on the non-critical
						// connection.
						_criticalConnectionStream.Write(tx, 0, tx.Length);
						tx = Encoding.ASCII.GetBytes(setResultLegace);
						_criticalConnectionStream.Write(tx, 0, tx.Length);
						tx = Encoding.ASCII.GetBytes(getDeviceType);
						_criticalConnectionStream.Write(tx, 0, tx.Length);
						_isConnected = true;

						EthernetCriticalThread = null;
						EthernetCriticalThread = new Thread(new ThreadStart(EthernetCriticalWorker));
						EthernetCriticalThread.Name = "Critical Response Thread";
						// The critical reader runs above normal priority, so command replies and
						// requested images are parsed promptly.
						EthernetCriticalThread.Priority = System.Threading.ThreadPriority.AboveNormal;
						EthernetCriticalThread.IsBackground = true;
						EthernetCriticalThread.Start();
						//End Critical

						//NonCritical
						tx = Encoding.ASCII.GetBytes(enableDmccResponse);
						_nonCriticalConnectionStream.Write(tx, 0, tx.Length);
						tx = Encoding.ASCII.GetBytes(setResult);
						_nonCriticalConnectionStream.Write(tx, 0, tx.Length);

						_isConnected = true;

						EthernetNonCriticalThread = null;
						EthernetNonCriticalThread = new Thread(new ThreadStart(EthernetNonCriticalWorker));
						EthernetNonCriticalThread.Name = "Non-Critical Response Thread";
						EthernetNonCriticalThread.IsBackground = true;
						EthernetNonCriticalThread.Start();
						//End NonCritical
						Thread.Sleep(250);

						// The 250 ms pause lets a parser see a "Login failed" reply and call
						// CloseConnections. A socket that is then no longer connected is reported
						// as a failed connect.
						if(!_tcpCritical.Client.Connected || !_tcpNonCritical.Client.Connected) {
							throw new Exception("Login Failed");						
						}
					} catch (Exception) {				
						// Connection Error
						throw new System.IO.IOException("Failed to connect to specified system at address: " + connectionParams.Address + ".");
					}
					break;

				default:
					throw new System.IO.IOException("Invalid connection parameters.");
			}
		}

		/// <summary>
		/// Both the flag and the live transport must agree. Socket.Connected reflects the last
		/// socket operation, so a silently dropped link may still read as connected.
		/// </summary>
		public bool IsConnected() {
			if (!_isConnected) {
				return false;
			}
			try {
				switch(_connectionType) {
					case SerialConnection:
						return _serialConnection.IsOpen;
					case EthernetConnection:
						// Ethernet counts as connected only while both sockets report connected.
						return _tcpCritical.Client.Connected && _tcpNonCritical.Client.Connected;
					default:
						return false;
				}
			} catch (Exception) {
				return false;
			}
		}

		/// <summary>
		/// When still connected, turns live mode off, DMCC responses off and the result type back
		/// to 1 (the AsciiBase64ResultByte bit) before tearing down.
		/// </summary>
		public void Disconnect() {
			if(IsConnected()) {
				TransmitDmcc("||:" + PrivateCmdID + ">SET " + "LIVEIMG.MODE 0");
				TransmitDmcc("||>SET " + "COM.DMCC-RESPONSE 0");
				TransmitDmcc("||>SET " + "DATA.RESULT-TYPE 1");
			}
			// CloseConnections clears _isConnected and closes the sockets, which unblocks the
			// Ethernet reads. Only after that can ShutdownThreads join the parser threads without
			// hanging.
			CloseConnections();
			ShutdownThreads();
		}

		/// <summary>
		/// Sends the command and disconnects straight away; a later Connect is needed once the
		/// device is back.
		/// </summary>
		public void Reboot() {
			TransmitDmcc("||>REBOOT");
			Disconnect();
		}

		public void ResetToFactoryDefaults() {
			TransmitDmcc("||>DEVICE.DEFAULT");
			Disconnect();
		}

		/// <summary>
		/// Interval in seconds, from 0 to 60. Zero stops the heartbeat thread and waits for it to
		/// finish; any other value starts the thread if none is running.
		/// </summary>
		public int HeartBeatInterval {
			get {
				return _heartBeatInterval;
			}
			set {
				if(value < 0 || value > 60) {
					throw new System.ArgumentOutOfRangeException(value.ToString() + " is out of range.  Must be between 0 and 60.");
				}
				else if(value == 0) {
					_heartBeatInterval = 0;
					// Setting the exit event wakes the worker from its WaitOne, so Join returns
					// without waiting out a full interval.
					_exitHeartBeatEvent.Set();
					if(HeartBeatThread != null) {
						HeartBeatThread.Join();
						HeartBeatThread = null;
					}
				} else {
					_heartBeatInterval = value;
					// An interval change on a running thread only updates the value, which the
					// worker rereads on each loop.
					if (HeartBeatThread == null) {
						_exitHeartBeatEvent.Reset();
						HeartBeatThread = new Thread(new ThreadStart(HeartBeatWorker));
						HeartBeatThread.Name = "Heart Beat Thread";
						HeartBeatThread.IsBackground = true;
						HeartBeatThread.Start();
					}
				}
			}
		}

		/// <summary>
		/// With throttling on, the parser decodes no further unrequested images until AcceptImage
		/// or an image request re-arms it. Turning throttling off re-arms it at once.
		/// </summary>
		public bool AcceptImageThrottlingEnabled {
			get {
				return _acceptImageThrottlingEnabled;
			}
			set {
				if (_acceptImageThrottlingEnabled != value) {
					_acceptImageThrottlingEnabled = value;
					if (!value) {
						_acceptImage = true;
					}
				}
			}
		}

		/// <summary>
		/// Allows the parser to decode and deliver the next image.
		/// </summary>
		public void AcceptImage()
		{
			_acceptImage = true;
		}

		/// <summary>
		/// Controls whether a reply to ImageSendCmdID raises RequestededImageArrived (true) or
		/// fills _lastImage for a blocking GetImage (false).
		/// </summary>
		public bool ImageWasRequested
		{
			get
			{
				return _imageWasRequested;
			}
			set
			{
				_imageWasRequested = value;
			}
		}

		public IDataManImaging Imaging { get { return this; } }
		private const string DllName = "Kernel32.dll";
		private const int UnknownConnection = 0;
		private const int SerialConnection = 1;
		private const int EthernetConnection = 2;
		private const string minCmdID = "0";	
		/// <summary>
		/// Ids from 2147483000 up are reserved for this class. SendDmcc rejects them, and the
		/// parser routes replies carrying them by exact string comparison.
		/// </summary>
		private const string minReservedCmdID = "2147483000";
		private const string maxCmdID = "2147483647";
		private const string ImageSendCmdID =   /*IMAGE.SEND CmdID*/                                "2147483647";
		private const string PrivateCmdID =     /*CmdID used for SDK internal commands*/          "2147483646";
		private const string GetConfigCmdID =   /*GET CONFIG CmdID*/                                "2147483645";
		private const string DeviceTypeCmdID =  /*GET DEVICE.TYPE CmdID*/                           "2147483644";
		private const string TransmittedResultID =  /*GET DATA.RESULT-TYPE CmdID*/                  "2147483643";
		private const string BlockingDmccID =  /*SendDmcc blocking mode*/                          "2147483642";
		private const string SetResponseCmdID = "2147483641";
		private string _dmccResponse;
		/// <summary>
		/// These commands change framing, connection or image state that this class manages itself,
		/// so both SendDmcc overloads refuse any command containing them.
		/// </summary>
		private string[] _restrictedDMCC =
			new string[] {	"IMAGE.SEND",
							 "IMAGE.SEND-BUFFER",
							 "LIVEIMG.SEND",
							 "LIVEIMG.MODE" ,
							 "CONFIG.LOAD",
							 "DEVICE.RESTORE" ,
							 "COM.DMCC-RESPONSE",
							 "DATA.RESULT-TYPE",
							 "DATA.RESULT-ENCODING",
							 "GET PROTOCOL",
							 "SET PROTOCOL",
							 "REBOOT",
							 "DEVICE.DEFAULT",
							 "CONFIG.SEND"
						 };
		// Defines for the bits in data result typeID value
		private const byte AsciiBase64ResultByte = 0x01;
		private const byte XmlResultByte = 0x02;
		private const byte XmlStatisticsByte = 0x04;
		private const byte ImageDataByte = 0x08;
		private const byte ImageGraphicByte = 0x10;
		private const byte TrainingResultByte = 0x20;
		private const byte CQAlignmentGraphicByte = 0x40;

		private DataManConnectionParams _connectionParameters;
		private bool _transferAllBurst = false;
		private DataManImageType _imageType = DataManImageType.All;
		/// <summary>
		/// Filled by the parser for a blocking GetImage and read after _imageReady is signalled.
		/// </summary>
		private Image _lastImage;
		/// <summary>
		/// Raw result-type bits last reported by the device, decoded by the TransmittedResults
		/// getter.
		/// </summary>
		private int _transmittedResults;

		private System.IO.Ports.SerialPort _serialConnection;
		private TcpClient _tcpCritical = null;
		private NetworkStream _criticalConnectionStream = null;
		private TcpClient _tcpNonCritical = null;
		private NetworkStream _nonCriticalConnectionStream = null;
		/// <summary>
		/// The serial base stream or the critical TCP stream; every TransmitDmcc write goes here.
		/// </summary>
		private Stream _transmitStream;

		private Thread SerialResponseThread;
		private Thread EthernetCriticalThread;
		private Thread EthernetNonCriticalThread;
		private Thread HeartBeatThread;
		private TelvarenEventNotifier _eventNotifier;
		private bool _isConnected = false;
		private int _heartBeatInterval = 0;
		/// <summary>
		/// Environment.TickCount of the most recently received header, compared by the heartbeat
		/// worker.
		/// </summary>
		private int _heartBeatTick = 0;
		/// <summary>
		/// Chooses between LIVEIMG.SEND and IMAGE.SEND when an image is requested.
		/// </summary>
		private bool _isLive = false;
		private DataManImageSize _liveImageSize = DataManImageSize.Quarter;
		private DataManImageQuality _liveImageQuality = DataManImageQuality.Medium;
		private DataManImageFormat _liveImageFormat = DataManImageFormat.jpeg;
		private DataManImageSize _pmImageSize = DataManImageSize.Quarter;
		private DataManImageQuality _pmImageQuality = DataManImageQuality.Medium;
		private DataManImageFormat _pmImageFormat = DataManImageFormat.jpeg;
		/// <summary>
		/// Destination path for the next configuration download, read by the parser.
		/// </summary>
		private string _configFileName = "";
		/// <summary>
		/// Reply to the GET DEVICE.TYPE sent at connect; empty until that reply arrives.
		/// </summary>
		private string _deviceType = "";
		private int _connectionType;
		private bool _acceptImageThrottlingEnabled =false;
		private bool _imageWasRequested = false;

		/// <summary>
		/// _cmdLock serialises writes to the transports, and _liveLock guards live mode together
		/// with the image-request flag.
		/// </summary>
		private object _cmdLock = new object();
		private object _liveLock = new object();
		/// <summary>
		/// Each event pairs a waiting caller with the parser branch that sets it; ShutdownThreads
		/// sets two of them, so those waiters wake on disconnect.
		/// </summary>
		private ManualResetEvent _imageReady = new ManualResetEvent(false);
		private ManualResetEvent _responseReady = new ManualResetEvent(false);
		private ManualResetEvent _transmittedResultsReady = new ManualResetEvent(false);
		private ManualResetEvent _exitHeartBeatEvent = new ManualResetEvent(false);
		/// <summary>
		/// When false, the parser reads image payloads off the stream but does not decode them.
		/// </summary>
		private bool _acceptImage = true;
		/// <summary>
		/// Plain EventArgs instance, recognised by reference in _eventNotifier_Notify because its
		/// type alone would not be distinctive.
		/// </summary>
		EventArgs _HeartBeatSkippedEventArgs = new EventArgs();
		/// <summary>
		/// Next id handed out by SendDmcc when the caller supplies none.
		/// </summary>
		int _dmccIdCounter = 1;

		[DllImport(DllName, EntryPoint = "QueryPerformanceCounter", CharSet = CharSet.Auto)]
		private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

		[DllImport(DllName, EntryPoint = "QueryPerformanceFrequency", CharSet = CharSet.Auto)]
		private static extern bool QueryPerformanceFrequency(out long lpPerformanceFrequency);

		public delegate void ResultArrivedEventHandler(object sender, ResultArrivedEventArgs e);
		public delegate void StatsArrivedEventHandler(object sender, StatsArrivedEventArgs e);
		public delegate void GraphicArrivedEventHandler(object sender, GraphicArrivedEventArgs e);
		public delegate void ImageArrivedEventHandler(object sender, ImageArrivedEventArgs e);
		public delegate void CQAlignmentArrivedEventHandler(object sender, CQAlignmentArrivedEventArgs e);
		public delegate void TrainingCompleteEventHandler(object sender, TrainingCompleteEventArgs e);

		public event ResultArrivedEventHandler ResultArrived;
		public event StatsArrivedEventHandler StatsArrived;
		public event GraphicArrivedEventHandler GraphicArrived;
		public event ImageArrivedEventHandler ImageArrived;
		public event ImageArrivedEventHandler RequestededImageArrived;
		public event CQAlignmentArrivedEventHandler CQAlignmentArrived;
		public event EventHandler HeartBeatSkipped;
		public event DmccResponseArrivedEventHandler DmccResponseArrived;
		public event TrainingCompleteEventHandler TrainingComplete;
		/// <summary>
		/// Each event is raised from _eventNotifier_Notify after the parser posts its args to the
		/// notifier.
		/// </summary>
		public event GetConfigCompleteDelegate GetConfigComplete;

		/// <summary>
		/// Appends CRLF, writes and flushes under _cmdLock. Any exception, including one from a
		/// null stream before Connect, is swallowed, so a lost link is noticed only by the readers.
		/// </summary>
		private void TransmitDmcc(string cmd) {
			lock (_cmdLock) {
				try {
					string transCommand = cmd + "\r\n";
					Byte[] tx = Encoding.ASCII.GetBytes(transCommand);

					_transmitStream.Write(tx, 0, tx.Length);
					_transmitStream.Flush();
				} catch (Exception) {
				}
			}
		}
        
		/// <summary>
		/// Only All, NoRead and Read send a command; any other value is stored but nothing is
		/// transmitted.
		/// </summary>
		DataManImageType IDataManImaging.ImageTransferType {
			get { 
				return _imageType;
			}
			set {
				_imageType = value;
				switch (value) {
						//All = 0, NoRead = 1, Read = 2

					case DataManImageType.All:
						TransmitDmcc("||:" + PrivateCmdID + ">SET DATA.IMAGE-TYPE 0");
						break;

					case DataManImageType.NoRead:
						TransmitDmcc("||:" + PrivateCmdID + ">SET DATA.IMAGE-TYPE 1");
						break;

					case DataManImageType.Read:
						TransmitDmcc("||:" + PrivateCmdID + ">SET DATA.IMAGE-TYPE 2");
						break;
				}
			}
		}

		/// <summary>
		/// Over Ethernet the setting is written straight to the non-critical connection; otherwise
		/// it goes through TransmitDmcc.
		/// </summary>
		bool IDataManImaging.TransferAllBurstImages {
			get {
				return _transferAllBurst;
			}
			set {
				_transferAllBurst = value;

				if (value) {
					if (_connectionType == EthernetConnection) {
						string transCommand = "||:" + PrivateCmdID + ">SET CAMERA.BURST-TRANSFER-ALL ON\r\n";
						Byte[] tx = Encoding.ASCII.GetBytes(transCommand);
						_nonCriticalConnectionStream.Write(tx, 0, tx.Length);
					} else {
						TransmitDmcc("||:" + PrivateCmdID + ">SET CAMERA.BURST-TRANSFER-ALL ON");
					}
				} else {
					if (_connectionType == EthernetConnection) {
						string transCommand = "||:" + PrivateCmdID + ">SET CAMERA.BURST-TRANSFER-ALL OFF\r\n";
						Byte[] tx = Encoding.ASCII.GetBytes(transCommand);
						_nonCriticalConnectionStream.Write(tx, 0, tx.Length);
					} else {
						TransmitDmcc("||:" + PrivateCmdID + ">SET CAMERA.BURST-TRANSFER-ALL OFF");
					}
				}
			}
		}

		IDataManImagingLive IDataManImaging.Live { get { return this; } }

		DataManImageSize IDataManImagingLive.Size {
			get { return _liveImageSize; }
			set { _liveImageSize = value; }
		}

		DataManImageQuality IDataManImagingLive.Quality {
			get { return _liveImageQuality; }
			set { _liveImageQuality = value; }
		}

		DataManImageFormat IDataManImagingLive.Format {
			get { return _liveImageFormat; }
			set { _liveImageFormat = value; }
		}

		/// <summary>
		/// The getter takes _liveLock, so it waits for any image request or GetImage that is in
		/// progress.
		/// </summary>
		bool IDataManImagingLive.Enabled {
			get {
				bool isLive = false;
				lock(_liveLock) {
					isLive = _isLive;
				}
				return isLive;
			}
			set {
				// Throws when the device type reported at connect contains the prefix tested here.
				// Before that reply arrives, _deviceType is empty and the check passes.
				if(_deviceType.IndexOf("DM75") >= 0) {
					throw new System.Exception("Live Display is not supported on the DM75x0 series");
				}

				lock(_liveLock) {
					_isLive = value;
					if(IsConnected()) {
						// _isLive is stored even while disconnected, but LIVEIMG.MODE is sent only
						// over a live connection.
						TransmitDmcc("||:" + PrivateCmdID + ">SET LIVEIMG.MODE " + (value ? "2" : "0"));
					}
				}
			}
		}

		IDataManImagingProcessMonitor IDataManImaging.ProcessMonitor { get { return this; } }

		DataManImageSize IDataManImagingProcessMonitor.Size {
			get { return _pmImageSize; }
			set { _pmImageSize = value; }
		}

		DataManImageQuality IDataManImagingProcessMonitor.Quality {
			get { return _pmImageQuality; }
			set { _pmImageQuality = value; }
		}

		DataManImageFormat IDataManImagingProcessMonitor.Format {
			get { return _pmImageFormat; }
			set { _pmImageFormat = value; }
		}

		/// <summary>
		/// Stopping the heartbeat and setting the two events wakes callers blocked in GetImage or
		/// TransmittedResults; they then see _isConnected false and return null or default flags.
		/// </summary>
		private void ShutdownThreads() {
			_isConnected = false;
			HeartBeatInterval = 0;
			_transmittedResultsReady.Set();
			_imageReady.Set();
			if(SerialResponseThread != null) {
				SerialResponseThread.Join();
			}
			if (EthernetCriticalThread != null) {
				EthernetCriticalThread.Join();
			}
			if (EthernetNonCriticalThread != null) {
				EthernetNonCriticalThread.Join();
			}
		}

		private void CloseConnections() {
			_isConnected = false;

			if (_serialConnection != null) {
				try {
					if (_serialConnection.IsOpen) {
						// The serial worker polls _isConnected every 50 ms while reading, so after
						// the flag is cleared this Join returns, and only then is the port closed
						// under it.
						if (SerialResponseThread != null) {
							SerialResponseThread.Join();
						}
						_serialConnection.Close();
					}
				}
				catch (System.IO.IOException) {}
			}
			if (_tcpCritical != null) {
				try {
					// Closing the stream makes a blocked Read in the Ethernet worker fail, so the
					// worker returns -1 and its loop ends.
					NetworkStream serverStream = _tcpCritical.GetStream();
					if (serverStream != null) {
						serverStream.Close();
					}
					_tcpCritical.Close();
				} catch (Exception) { }
			}
			if (_tcpNonCritical != null) {
				try {
					NetworkStream serverStream = _tcpNonCritical.GetStream();
					if (serverStream != null) {
						serverStream.Close();
					}
					_tcpNonCritical.Close();
				} catch (Exception) { }
			}
		}

		/// <summary>
		/// Each worker parses one stream on its own thread until the connection ends.
		/// </summary>
		private void EthernetCriticalWorker() {
			ResponseParser(_criticalConnectionStream);
		}

		private void EthernetNonCriticalWorker() {
			ResponseParser(_nonCriticalConnectionStream);
		}

		private void SerialWorker() {
			ResponseParser(_serialConnection.BaseStream);
		}

		/// <summary>
		/// Reads replies in a loop: one header line, then any binary or text payload whose byte
		/// count is given in the data field. The reply is dispatched by command id or status.
		/// </summary>
		private void ResponseParser(Stream responseStream) {

			string response = null;
			string checksum = null;
			string commandId = null;
			string resultId = null;
			string status = null;
			string data = null;
			// buf holds n valid bytes and index is the parse position; new bytes are read only
			// once index reaches n.
			int n = 0;
			int index = 0;
			const int bufferSize = 64 * 1024; // 64 KB
			byte[] buf = new byte[bufferSize];
			int size;
			MemoryStream messageStream;
			ASCIIEncoding asciiEncoder = new ASCIIEncoding();

			// main loop for receiving data
			while (_isConnected) {

				try {
					data = "";
					status = "";
					checksum = "";
					commandId = "";
					resultId = "";

					// A negative count means a read failure or disconnect and ends the loop.
					if (index >= n) {
						n = GetBytesFromStream(responseStream, buf, 0, buf.Length, false);
						if (n < 0) {
							// comm error
							break;
						}
						index = 0;
					}

					// Zero bytes means the serial poll found nothing; the loop retries without
					// parsing.
					if (n == 0) {
						// this is a timeout, loop unconditionally
						continue;
					}

					// read the header up to and including its terminator
					response = BufferToString(buf, n, ref index, '\n');
					// A header split across reads is completed with blocking reads until it ends
					// in '\n'. Each read restarts the buffer at 0.
					while (!response.EndsWith("\n")) {
						index = 0;
						n = GetBytesFromStream(responseStream, buf, 0, buf.Length, true); // true forces blocking
						if (n < 0) {
							// this means comm error, we should abort
							return;
						}
						response += BufferToString(buf, n, ref index, '\n');
					}
					
					if (String.IsNullOrEmpty(response)) {
						continue;
					}

					// A failed login closes both connections, which makes Connect's Connected
					// check fail.
					if (response.IndexOf("Login failed") > -1) {
						CloseConnections();
						break;
					}
				
					// Any received header counts as a sign of life for the heartbeat worker.
					_heartBeatTick = Environment.TickCount;

					// The regex fallback runs only when the header is not framed by "||" and CRLF.
					// If the pattern does not match either, the fields hold the whole response and
					// match no branch.
					if (!QuickParseHeader(response, out checksum, out commandId, out resultId, out status, out data)) {
						checksum = Regex.Replace(response, @"^\|\|(\d?):?(\d{0,10}):?(\d{0,10})\[(\d{0,3})\](.*)\r\n", "$1");
						commandId = Regex.Replace(response, @"^\|\|(\d?):?(\d{0,10}):?(\d{0,10})\[(\d{0,3})\](.*)\r\n", "$2");
						resultId = Regex.Replace(response, @"^\|\|(\d?):?(\d{0,10}):?(\d{0,10})\[(\d{0,3})\](.*)\r\n", "$3");
						status = Regex.Replace(response, @"^\|\|(\d?):?(\d{0,10}):?(\d{0,10})\[(\d{0,3})\](.*)\r\n", "$4");
						data = Regex.Replace(response, @"^\|\|(\d?):?(\d{0,10}):?(\d{0,10})\[(\d{0,3})\](.*)\r\n", "$5");
					}
					// Replies to reserved ids are consumed here; only other ids reach the status
					// switch below.
					if (commandId == BlockingDmccID) {
						// IndexOf("0") == 0 tests that the status begins with "0", so "0" counts
						// as success and so does any longer status starting with that digit.
						if (status.IndexOf("0") == 0) {
							// the command was accepted
							_dmccResponse = data;
						}
						else { // the command was not accepted
							_dmccResponse = "ERROR " + status;
						}
						_responseReady.Set();
					}
					else if (commandId == ImageSendCmdID) { // requested image
						// A successful image reply is relabelled status 5, so the image case below
						// decodes it and routes it by command id.
						if (status.IndexOf("0") == 0) {  // success
							status = "5"; // result type is a custom image
							// now it will be handled as a regular image below
						}
						else {
							// do not "convert" error respose to image
							_imageReady.Set();
							// On an error reply, _imageReady is set with _lastImage still null, so
							// a blocking GetImage returns null at once.
							continue;
						}
					}
					
					else if (commandId == GetConfigCmdID) {
						string fileName = _configFileName;
						FileStream configFile = null;
						try {
							// CreateNew fails if the file already exists; the payload is then still
							// read off the stream, so the next header is parsed where it starts.
							configFile = new FileStream(fileName, FileMode.CreateNew);
						} catch (Exception ex) {
							_eventNotifier.OnNotify(new GetConfigEventArgs(true, ex.Message), false);
							size = Convert.ToInt32(data);
							if(size > 0 && CreateMemoryStream(responseStream, size, buf, n, ref index) == null) {
								return;
							}
							continue;
						}
						// data holds the payload size in bytes, and the payload is read off the
						// stream before the file is closed.
						size = Convert.ToInt32(data);
						if(size > 0) {
							messageStream = CreateMemoryStream(responseStream, size, buf, n, ref index);
							if(messageStream == null) {
								return;
							}
							configFile.Write(messageStream.GetBuffer(), 0, size);
						}
						configFile.Close();
						_eventNotifier.OnNotify(new GetConfigEventArgs(false, ""), false);
						continue;
					}
					else if (commandId == DeviceTypeCmdID) {
						// A device type from a heartbeat query carries PrivateCmdID instead, so it
						// is dropped and does not update _deviceType.
						_deviceType = data;
						continue;
					}
					else if (commandId == TransmittedResultID) {
						// Only a status starting with "0" stores the value, but the waiter is
						// released either way.
						if (status.IndexOf("0") == 0) {
							_transmittedResults = Convert.ToInt32(data);
						}
						_transmittedResultsReady.Set();
						continue;
					}
					else if (commandId == PrivateCmdID)
						continue;

					// Handle async responses depending on status

					switch(status) {
						// Status 0 here means a reply to a user command id sent by
						// SendDmcc(string).
						case "0": // DMCC Response
							_eventNotifier.OnNotify(new DmccResponseArrivedEventArgs(commandId, status, data), false);
							break;

						case "1":  // Results
						{
							// The result text is taken as the rest of the current buffer from
							// index to n, with no size field and no further reads.
							ResultArrivedEventArgs args = new ResultArrivedEventArgs(BufferToString(buf, n, ref index), resultId, "");
							_eventNotifier.OnNotify(args, false);
							break;
						}
						case "3":  // XML result
						{
							// A size of zero or less means no payload follows, so nothing is read.
							size = Convert.ToInt32(data);
							if(size <= 0) {
								break;
							}
							messageStream = CreateMemoryStream(responseStream, size, buf, n, ref index);
							if(messageStream == null) {
								return;
							}
							string xml = asciiEncoder.GetString(messageStream.GetBuffer(), 0, (int)messageStream.Length);
							messageStream.Close();
							XmlDocument doc = new XmlDocument();
							doc.XmlResolver = null;
							doc.LoadXml(xml);
							XmlElement root = doc.DocumentElement;
							string fullString = "";
							// The result id is taken from the root element's "id" attribute, but
							// only when the root is "result" and has non-empty text.
							if(root.Name.Equals("result")) {
								foreach(XmlAttribute idAttribute in root.Attributes) {
									if(idAttribute.Name.Equals("id") && !String.IsNullOrEmpty(root.InnerText)) {
										resultId = idAttribute.InnerText;
									}
								}
							}
							foreach(XmlNode node in root.ChildNodes) {
								if(node.Name.Equals("general")) {
									foreach(XmlNode child in node.ChildNodes) {
										if(child.Name.Equals("full_string")) {
											fullString = child.InnerText;
											foreach(XmlAttribute encodingAttribute in child.Attributes) {
												// With encoding="base64", the full string is decoded
												// and converted with the system default code page;
												// otherwise the raw inner text is used.
												if(encodingAttribute.Name.Equals("encoding") && encodingAttribute.InnerText.Equals("base64") && !String.IsNullOrEmpty(child.InnerText)) {
													byte[] decoded = Convert.FromBase64String(child.InnerText);
													fullString = Encoding.Default.GetString(decoded, 0, decoded.Length);
												}
											}
										}
									}
								}
							}
							_eventNotifier.OnNotify(new ResultArrivedEventArgs(fullString, resultId, xml), false);
							break;
						}
						case "4":  // Statistics
						{
							size = Convert.ToInt32(data);
							if(size <= 0) {
								break;
							}
							messageStream = CreateMemoryStream(responseStream, size, buf, n, ref index);
							if(messageStream == null) {
								return;
							}
							StatsArrivedEventArgs args = new StatsArrivedEventArgs(asciiEncoder.GetString(messageStream.GetBuffer(), 0, (int)messageStream.Length));
							messageStream.Close();
							_eventNotifier.OnNotify(args, false);
							break;
						}
						case "5": // Fixed image
						{
							// The payload is always read, to keep the stream aligned. It is
							// decoded only while _acceptImage is true, and a decode failure leaves
							// image null, so no event is raised.
							size = Convert.ToInt32(data);
							if(size <= 0) {
								break;
							}
							Image image = null;
							messageStream = CreateMemoryStream(responseStream, size, buf, n, ref index);
							//If the image is purged, don't create or store it.
							if(_acceptImage && messageStream != null) {
								try {
									MemoryStream ms = new MemoryStream(messageStream.ToArray());
									image = Image.FromStream(ms);
								} catch (Exception) {
									image = null;
								}
							}
							if(messageStream != null) { 
								messageStream.Close();
							}
							
							if(image != null) {
								// An image whose id is not ImageSendCmdID was pushed by the device
								// and raises ImageArrived. A requested image goes to
								// RequestededImageArrived or to the blocking GetImage.
								if(commandId.IndexOf(ImageSendCmdID) < 0) {
									// With throttling on, each pushed image stops decoding of the
									// next pushed images until AcceptImage is called, unless
									// _imageWasRequested is set.
									_acceptImage = ((_acceptImageThrottlingEnabled == false) || _imageWasRequested);
									_eventNotifier.OnNotify(new ImageArrivedEventArgs(resultId, image, false), false);
								} else {
									if(_imageWasRequested == true) {
										_acceptImage = true;
										_eventNotifier.OnNotify(new ImageArrivedEventArgs(resultId, image, true), false);
									} else {
										_acceptImage = true;
										_lastImage = image;
										_imageReady.Set();
									}
								}
							}
							break;
						}
						case "6":	// Video-graphic	
							// Graphic payloads are decoded as ASCII text and raised with the
							// result id.
							size = Convert.ToInt32(data);
							if(size <= 0) {
								break;
							}
							messageStream = CreateMemoryStream(responseStream, size, buf, n, ref index);
							if(messageStream == null) {
								return;
							}
							GraphicArrivedEventArgs eva = new GraphicArrivedEventArgs(resultId, asciiEncoder.GetString(messageStream.GetBuffer(), 0, (int)messageStream.Length));
							messageStream.Close();
							_eventNotifier.OnNotify(eva, false);
							break;

						// The data field is passed directly, since no payload follows; this is the
						// only notification posted with true as the second argument.
						case "7":
							// Training success
							_eventNotifier.OnNotify(new TrainingCompleteEventArgs(data), true);
							break;
						// Status 10 carries a sized ASCII payload that is raised as
						// CQAlignmentArrived.
						case "10":
							size = Convert.ToInt32(data);
							if(size <= 0) {
								break;
							}
							messageStream = CreateMemoryStream(responseStream, size, buf, n, ref index);
							if(messageStream == null) {
								return;
							}
							CQAlignmentArrivedEventArgs alignmentArgs = new CQAlignmentArrivedEventArgs(asciiEncoder.GetString(messageStream.GetBuffer(), 0, (int)messageStream.Length));
							messageStream.Close();
							_eventNotifier.OnNotify(alignmentArgs, false);
							break;

						// These statuses are forwarded to DmccResponseArrived with their data, and
						// no payload is read.
						case "100":
						case "101":
						case "102":
						case "103":
						case "104":
							_eventNotifier.OnNotify(new DmccResponseArrivedEventArgs(commandId, status, data), false);
							break;
						// Unknown statuses are ignored, and any payload they carry is not
						// consumed.
						default:
							break;
					}
				} catch (Exception e) {
					// A parse or handler exception rechecks the link and logs the error. The 100
					// ms pause keeps a persistent fault from spinning; the loop continues while
					// still connected.
					_isConnected = IsConnected();
					TelvarenApplication.LogCriticalException("ResponseParser", e);
					System.Threading.Thread.Sleep(100);
				}
			}
		}

		/// <summary>
		/// Collects size payload bytes: first those already in buffer from index up to maxBytes,
		/// then blocking reads into buffer at 0. Returns null if a read fails.
		/// </summary>
		private MemoryStream CreateMemoryStream(Stream source, int size, byte[] buffer, int maxBytes, ref int index) {
			// Initial capacity only; the MemoryStream grows as needed.
			MemoryStream messageStream = new MemoryStream(Math.Min(size, buffer.Length));
			int availableData = maxBytes - index;
			int bytesToWrite = Math.Min(availableData, size);
			messageStream.Write(buffer, index, bytesToWrite);
			index += bytesToWrite;
			
			// Reads are capped at the bytes still missing, so bytes of the next message are never
			// consumed. Once this loop runs, index equals maxBytes and the caller refills the
			// buffer.
			while(size > bytesToWrite) {
				// For a 100000-byte payload with 20000 bytes buffered, this reads up to 65536
				// bytes and then the remaining 14464.
				int n = GetBytesFromStream(source, buffer, 0, Math.Min(size - bytesToWrite, buffer.Length), true);
				if (n < 0) {
					return null;
				}
				messageStream.Write(buffer, 0, n);
				bytesToWrite += n;
			}
			return messageStream;
		}

		/// <summary>
		/// Dispatches by exact runtime type, so a subclass of any args type matches no branch and
		/// is dropped. Image args are split by Requested.
		/// </summary>
		private void _eventNotifier_Notify(object sender, System.EventArgs e)
		{
			Type eventType = e.GetType();
			if(eventType == typeof(ResultArrivedEventArgs)) {
				if(ResultArrived != null) {
					ResultArrived(this, (ResultArrivedEventArgs)e);
				}
			} else if(eventType == typeof(GraphicArrivedEventArgs)) {
				if(GraphicArrived != null) {
					GraphicArrived(this, (GraphicArrivedEventArgs)e);
				}
			} else if(eventType == typeof(CQAlignmentArrivedEventArgs)) {
				if(CQAlignmentArrived != null) {
					CQAlignmentArrived(this, (CQAlignmentArrivedEventArgs)e);
				}
			} else if(eventType == typeof(ImageArrivedEventArgs)) {
				if(((ImageArrivedEventArgs)e).Requested == true) {
					if(RequestededImageArrived != null) {
						RequestededImageArrived(this, (ImageArrivedEventArgs)e);
					}
				} else {
					if(ImageArrived != null) {
						ImageArrived(this, (ImageArrivedEventArgs)e);
					}
				}
			} else if(eventType == typeof(DmccResponseArrivedEventArgs)) {
				if(DmccResponseArrived != null) {
					DmccResponseArrived(this, (DmccResponseArrivedEventArgs)e);
				}
			} else if(eventType == typeof(StatsArrivedEventArgs)) {
				if(StatsArrived != null) {
					StatsArrived(this, (StatsArrivedEventArgs)e);
				}
			} else if(eventType == typeof(TrainingCompleteEventArgs)) {
				if(TrainingComplete != null) {
					TrainingComplete(this, (TrainingCompleteEventArgs)e);
				}
			} else if (eventType == typeof(GetConfigEventArgs)) {
				if (GetConfigComplete != null) {
					GetConfigComplete(this, (GetConfigEventArgs)e);
				}
			} else if(e == _HeartBeatSkippedEventArgs) {
				if(HeartBeatSkipped != null) {
					HeartBeatSkipped(this, e);
				}
			}
		}
		
		/// <summary>
		/// Runs while the interval is above zero. If a header arrived within half the interval, it
		/// just waits; otherwise it sends a probe and, if no header follows within the interval,
		/// raises HeartBeatSkipped and stops.
		/// </summary>
		private void HeartBeatWorker()
		{
			while(HeartBeatInterval > 0) {
				bool timeoutOccurred = false;
				int now = Environment.TickCount;
				// When TickCount has wrapped below the stored tick, elapsed is taken as 0, which
				// counts as recent traffic.
				int elapsed = (now >= _heartBeatTick) ? now - _heartBeatTick : 0;
				int heartBeatMs = HeartBeatInterval * 1000;
				int noResponseMs = heartBeatMs / 2;
				// With a 10 second interval, a header 2 seconds ago means waiting 5 seconds, while
				// 7 seconds ago triggers a probe and a 10 second wait.
				if(elapsed < noResponseMs) {
					// Mailbox is occupied.  Don't overload.
					_exitHeartBeatEvent.WaitOne(noResponseMs, false);
					timeoutOccurred = true;
				} else {
					int tick = _heartBeatTick;
					// The probe uses PrivateCmdID, so its reply is dropped by the parser but still
					// updates _heartBeatTick.
					TransmitDmcc("||:" + PrivateCmdID + ">GET " + "DEVICE.TYPE");
					_exitHeartBeatEvent.WaitOne(heartBeatMs, false);
					// If the tick is unchanged after the wait, no header arrived, and
					// timeoutOccurred becomes false.
					timeoutOccurred = (tick == _heartBeatTick) ? false : true;
				}
				// The _heartBeatInterval check keeps a shutdown that set the interval to 0 from
				// being reported as a skipped heartbeat.
				if(!timeoutOccurred && _heartBeatInterval != 0) {
					_eventNotifier.OnNotify(_HeartBeatSkippedEventArgs, false);
					_heartBeatInterval = 0;
					HeartBeatThread = null;
				}
			}
		}

		/// <summary>
		/// Converts the contents of a MemoryStream to a string
		/// </summary>
		/// <param name="ms">MemoryStream</param>
		/// <returns>A string with the contents of the MemoryStream.</returns>
		private string StreamToString(MemoryStream ms)
		{
			// Each byte maps to the character with the same code, 0 to 255, with no decoding.
			int bufferSize = (int)ms.Length;
			byte[] buffer = ms.GetBuffer();
			char[] result = new char[bufferSize];
			for(int i = 0; i < bufferSize; i++) {
				result [i] = Convert.ToChar(buffer [i]);
			}
			return new string(result);
		}
        
		// Converts a supplied buffer to a string
		// This may or may not be done one byte at a time - this is the quickest method
		// Using encoders (ASCII, binary, etc.) on the instances where is is needed is much slower
		private string BufferToString(byte[] buf, int n, ref int index) {
			// Consumes every byte from index to n and leaves index at n; the loop body runs once
			// before index is checked.
			System.Text.StringBuilder result = new System.Text.StringBuilder(n - index);
			do {
				result.Append(Convert.ToChar(buf[index++]));
			}
			while(index < n);
			
			return result.ToString();
		}
        
		/// <summary>
		/// Stops after appending the terminator or at the end of the buffer. The caller checks the
		/// trailing '\n' to tell these cases apart.
		/// </summary>
		private string BufferToString(byte[] buf, int n, ref int index, char terminator) {
			System.Text.StringBuilder result = new System.Text.StringBuilder(n - index);
			char current;
			do {
				current = Convert.ToChar(buf[index++]);
				result.Append(current);
			}
			while(index < n && current != terminator);
			
			return result.ToString();
		}

		/// <summary>
		/// Reads available bytes from the stream
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="buffer"></param>
		/// <param name="index"></param>
		/// <param name="count"></param>
		/// <param name="forceBlocking"></param>
		/// <returns>Returns the number of bytes read, or -1 if the stream is closed,
		/// no more data is available or the system is not connected</returns>
		private int GetBytesFromStream(Stream stream, byte[] buffer, int index, int count, bool forceBlocking) {
			
			{
				// A serial read that is not forced polls an asynchronous read every 50 ms, so it
				// can stop once _isConnected is cleared. Ethernet and forced reads block.
				if(_connectionType != EthernetConnection && !forceBlocking) {
					IAsyncResult ar = stream.BeginRead(buffer, index, Math.Min(count, (buffer.Length - index)), null, this);
					while(!ar.AsyncWaitHandle.WaitOne(50, false)){
						if (!_isConnected) {
							return -1;
						}
					}
					// EndRead may return 0, which the parser treats as a timeout and retries.
					return stream.EndRead(ar);
				} else {
					int n = -2;
					try {
						// this code will either block if the connection is ethernet or a serial read is forced during a 'c' packet read
						n = stream.Read(buffer, index, Math.Min(count, buffer.Length - index));
						// close of stream (no more data)
						if (n > 0 && _isConnected) {
							// A count above zero is returned only while connected; zero bytes, an
							// exception or a disconnect all lead to -1.
							return n;
						}
					} catch (System.IO.IOException) {
						//continue to break code below

					} catch (Exception) {
						// global unidentified
						//continue to break code below
					}

					// not sure whether the connection should really be
					// disconnected here. USB disconnection causes the
					// BaseStream to throw what I think are legitimate
					// timeout exceptions, even for our permanent COM port.
					// so let the transmit code signal disconnection intentionally and we keep
					// the connection alive here.

					//close of stream (no more data)
					if(_connectionType != SerialConnection) {
						// Any failed Ethernet read marks the connection lost, which ends both
						// parser loops.
						_isConnected = false;
					}
					return -1;
				}
			}
		}

		/// <summary>
		/// Splits "||checksum:commandId:resultId[status]data\r\n" by delimiter positions. For
		/// "||1:123:45[0]678\r\n" this gives checksum "1", command id "123", result id "45", status
		/// "0" and data "678".
		/// </summary>
		private bool QuickParseHeader(string response, out string checksum, out string commandid, out string resultid, out string status, out string datasize) {
			try {
				checksum = String.Empty;
				commandid = String.Empty;
				resultid = String.Empty;
				status = String.Empty;
				datasize = String.Empty;
				if (!response.StartsWith("||") || !response.EndsWith("\r\n")) {
					return false;
				}
				// Removes the leading "||" and the trailing CRLF, leaving "1:123:45[0]678" in the
				// example.
				string trimmedResponse = response.Substring(2, response.Length - 4);

				// For ":123[0]5", i is 0, so the checksum stays empty and the command id is "123".
				int i =trimmedResponse.IndexOf(':');
				if (i > 0) {
					checksum = trimmedResponse.Substring(0, i);
				}
				// The second ':' is searched only after the first, so "45" in the example runs
				// from j+1 up to the '['.
				int j = (i < 0) ? -1 : trimmedResponse.IndexOf(':', i+1);
				int lb = trimmedResponse.IndexOf('[');
				int rb = trimmedResponse.IndexOf(']', lb+1);

				// rule out mangled messages with strange ordering of delimiters
				// note: a valid response will always have an error status with a bracketed field.
				// the commandid and resultid sections are optional
				if (i > rb) {
					// A ':' after ']' belongs to the data, so it is not treated as an id
					// delimiter.
					i = -1;
				}
				if (j > rb) {
					j = -1;
				}

				if (i >= 0) {
					// The command id ends at the second ':', else at '[', else at the end of the
					// text.
					int endOfCommandId = (j >= 0) ? j : ((lb >= 0) ? lb : trimmedResponse.Length);
					commandid = trimmedResponse.Substring(i + 1, endOfCommandId - i - 1);
				}
				if (j >= 0) {
					int lastPosOfResultId = ((lb >= 0) ? lb - 1 : trimmedResponse.Length - 1);
					resultid = trimmedResponse.Substring(j + 1, lastPosOfResultId - j);
				}

				// Without a bracket pair, status and data stay empty and the method still returns
				// true, so the parser's status switch ignores the reply.
				if (lb >= 0 && rb > lb) {
					status = trimmedResponse.Substring(lb + 1, rb - lb - 1);
					datasize = trimmedResponse.Substring(rb+1);
				}
				return true;
			}
			catch {
				checksum = String.Empty;
				commandid = String.Empty;
				resultid = String.Empty;
				status = String.Empty;
				datasize = String.Empty;
			}
			return false;
		}
	}
}
