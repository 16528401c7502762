/*
 * Runs a device connection in background mode: command methods encode a request under the shared
 * command lock and send it, while the updater thread reads the packets the device pushes back.
 * GetAndProcessPacket hands each packet to ProcessPacket, which routes group, history and image
 * packets by the first byte's high nibble into the group tracker, the system history or the
 * results being assembled. Two manual-reset events signal that results have started arriving and
 * that they are complete; callers wait on them, then take the completed results, which swaps in a
 * fresh empty object. Connect must run before any command, since it creates the request and
 * response buffers and enters background mode.
 */
using System;
using Cognex.Telvaren.Intellect.Internal;
using Cognex.Telvaren.ComponentModel;
using System.Threading;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using System.Net;
using System.Diagnostics;

namespace Cognex.Telvaren.Intellect.Internal
{
	internal class TelvarenIntellectBackgroundChannel : TelvarenIntellectChannel
	{
		// MEMBER VARIABLES
		private TelvarenIntellectReceivedHistory _receivedHistory = new TelvarenIntellectReceivedHistory();
		/// <summary>
		/// Tracks group packets; its ReceivingInspectionResults, ImageId and ProductId decide where
		/// later history and image packets go and how they are tagged.
		/// </summary>
		private TelvarenIntellectReceivedGroup _receivedGroups = new TelvarenIntellectReceivedGroup();
		/// <summary>
		/// Results currently being assembled; replaced by a new empty instance when taken by a
		/// caller or when a packet fails to parse.
		/// </summary>
		private TelvarenIntellectReceivedResults _receivedResults = new TelvarenIntellectReceivedResults();
		/// <summary>
		/// Set when an inspection packet arrives but the reception is still incomplete; reset on
		/// completion or on an invalid packet.
		/// </summary>
		private ManualResetEvent _resultsArrivingEvent = new ManualResetEvent(false);
		/// <summary>
		/// Set when a reception completes; reset only by GetLatestInspectionResults or
		/// ResetImageWaitEvents, not by the side-channel take.
		/// </summary>
		private ManualResetEvent _resultsArrivedEvent = new ManualResetEvent(false);
		private bool _suppressResultsUpdate = false;
		/// <summary>
		/// Mirrors the arriving event so that Set and Reset are called only on a change of state.
		/// </summary>
		private bool _resultsArriving;
		/// <summary>
		/// Passed with every image packet to decode its pixels; RGB565 until the ImageFormat
		/// property changes it.
		/// </summary>
		private TelvarenIntellectImageFormat _imageFormat = TelvarenIntellectImageFormat.RGB565;
		/// <summary>
		/// Null until SetBackgroundImageTransfer stores one; passed to every image packet processed
		/// afterwards.
		/// </summary>
		private TelvarenImageConfiguration _imageConfiguration;

		public const int MaxImageDownscaleFactor = 256;   // SAPERA limitation

		// CONSTRUCTORS
		public TelvarenIntellectBackgroundChannel()
		{ }


		// PUBLIC PROPERTIES
		public TelvarenIntellectImageFormat ImageFormat
		{
			get { return _imageFormat; }
			set { _imageFormat = value; }
		}
		public TelvarenIntellectReceivedHistory SystemState
		{
			get
			{
				return _receivedHistory;
			}
		}
		public bool ResultsAvailable
		{
			get
			{
				// True only once the current results object is complete; right after a take it
				// reports the new, empty object.
				return (_receivedResults.ReceptionComplete);
			}
		}

		internal bool SuppressResults
		{
			get
			{
				return _suppressResultsUpdate;
			}
			set
			{
				_suppressResultsUpdate = value;
			}
		}

		/// <summary>
		/// The ProductId of the (possibly incomplete) data currently in _receivedResults
		/// </summary>
		public short ResultsProductId
		{
			get
			{
				return _receivedResults.ProductId;
			}
		}


		// PUBLIC METHODS
		public void LogUserIn(string userName, string password, string reason)
		{
			ThrowIfDisposed();

			if (userName == null)
			{
				throw new ArgumentNullException("userName");
			}
			// Only userName is required; a null password or reason is sent as an empty field.
			if (password == null)
			{
				password = "";
			}
			if (reason == null)
			{
				reason = "";
			}

			// Command 'A' with subcommand 'L', then three tab-terminated fields; no reply is read,
			// so only the request buffer is initialized.
			lock (SyncCommands)
			{
				InitializeRequestBuffer('A');
				Request.WriteUInt8('L');
				Request.WriteString(userName);
				Request.WriteUInt8('\t');
				// The password is the only field written through the encrypting writer.
				Request.WriteEncryptedString(password);
				Request.WriteUInt8('\t');
				Request.WriteString(reason);
				Request.WriteUInt8('\t');

				Request.Send();
			}
		}

		// SEMANTICS: Blocking; Should only be called by the updater thread.
		public bool GetAndProcessPacket()
		{
			// Returns false only when no results packet could be received; every received packet,
			// even an invalid one, yields true.
			ThrowIfDisposed();

			// If this returns false, it means that the connection is lost, which we
			// are going to ignore for now.
			if (!Response.ReceivedResultsPacket())
			{
				return false;
			}

			PacketCategory category = ProcessPacket();
			switch (category)
			{
				case PacketCategory.Invalid:
					// The previous inspection results were corrupted, so throw them away.
					// Reset ourselves to the ground state.
					_receivedResults.Dispose();
					// The new object is not complete, so ResultsAvailable turns false; the arrived
					// event is left as it was.
					_receivedResults = new TelvarenIntellectReceivedResults();
					_resultsArriving = false;
					_resultsArrivingEvent.Reset();
					break;

				case PacketCategory.Inspection:
					// We received a results packet and successfully stored it.
					// Signal any waiting threads if the reception is complete.
					if (_receivedResults.ReceptionComplete)
					{
						// Trace: a first incomplete image packet sets arriving; a later packet
						// that completes reception resets arriving and sets arrived, waking
						// WaitImageReceptionComplete.
						if (_resultsArriving)
						{
							_resultsArriving = false;
							_resultsArrivingEvent.Reset();
						}
						_resultsArrivedEvent.Set();
					}
					else if (!_resultsArriving)
					{
						_resultsArriving = true;
						_resultsArrivingEvent.Set();
					}
					break;

				case PacketCategory.NonInspection:
					// The packet is of some other type and was either
					// ignored, or was processed by some other means.
					break;

				default:
					TelvarenTrace.TraceWarning("Invalid PacketCategory switch value received.");
					// Unreachable for the three declared categories; breaks into an attached
					// debugger so an unexpected value is noticed.
					if (Debugger.IsAttached)
					{
						Debugger.Break();
					}
					break;
			}

			return true;
		}

		// WARNING: the latest packet will be considered an inspection packet if anything changed in the compare frame
		public bool DoesLatestInspectionMatch(TelvarenStatusLevel level, bool hasMarkings, int ID, TelvarenImageConfiguration configuration, TelvarenPixelFormat format)
		{
			// False when no complete results exist; otherwise every listed property must match,
			// with the bounds compared only by their X and Y origin.
			bool result = false;

			ThrowIfDisposed();

			if (_receivedResults != null && _receivedResults.ReceptionComplete)
			{
				if (_receivedResults.ImageHasMarkings == hasMarkings)
				{
					if (_receivedResults.Status == level)
					{
						if (_receivedResults.ImageId == ID)
						{
							TelvarenRectangleF tempSubwindow = _receivedResults.Bitmap.Bounds;
							if (tempSubwindow.X == configuration.ValidBounds.X)
							{
								if (_receivedResults.Bitmap.Bounds.Y == configuration.ValidBounds.Y)
								{
									if (_receivedResults.Bitmap.Buffer.PixelFormat == format)
									{
										result = true;
									}
								}
							}
						}
					}
				}
			}

			return result;
		}

		public TelvarenIntellectReceivedResults GetLatestInspectionResultsViaSideChannel()
		{
			ThrowIfDisposed();

			if (!_receivedResults.ReceptionComplete)
			{
				return null;
			}

			// Ownership passes to the caller, and the channel keeps assembling into a fresh
			// object; the arrived event stays set, so waits on it return at once.
			TelvarenIntellectReceivedResults result = _receivedResults;
			_receivedResults = new TelvarenIntellectReceivedResults();

			return result;
		}

		public TelvarenIntellectReceivedResults GetLatestInspectionResults()
		{
			ThrowIfDisposed();

			if (!_receivedResults.ReceptionComplete)
			{
				return null;
			}

			TelvarenIntellectReceivedResults result = _receivedResults;
			_receivedResults = new TelvarenIntellectReceivedResults();
			// Unlike the side-channel variant, clears the completion signal so the next wait
			// blocks until another reception completes.
			_resultsArrivedEvent.Reset();

			return result;
		}

		public void ResetImageWaitEvents()
		{
			_resultsArrivedEvent.Reset();
			_resultsArrivingEvent.Reset();
		}

		public bool WaitReceivingImage(int millisecondsTimeout)
		{
			ThrowIfDisposed();

			// Returns false on timeout; as a manual-reset event it stays signaled, so repeated
			// waits return true until it is reset.
			return _resultsArrivingEvent.WaitOne(millisecondsTimeout, false);
		}

		public bool WaitImageReceptionComplete(int millisecondsTimeout)
		{
			ThrowIfDisposed();

			return _resultsArrivedEvent.WaitOne(millisecondsTimeout, false);
		}

		public void KeepAlive()
		{
			ThrowIfDisposed();

			lock (SyncCommands)
			{
				Request.SendKeepAlive();
			}
		}

		private TelvarenIntellectBackgroundMode StartBackgroundMode(bool holdImage)
		{
			TelvarenIntellectBackgroundMode mode = new TelvarenIntellectBackgroundMode();

			lock (SyncCommands)
			{
				// Both buffers are initialized because this command reads a reply, whose expected
				// command type is set to 'B'.
				InitializeBothBuffers('B');
				Request.WriteUInt8('S');
				Request.WriteUInt8(holdImage);
				Request.Send();
				Response.ReceiveReplyLine();

				mode.ConnectionCount = Response.ReadUInt8();
				// A count of 255 is treated as failure and raised with the Comm_Memory message
				// before the terminal id is read.
				if (mode.ConnectionCount == 255)
				{
					string exceptionString = TelvarenIntellectResources.Text(TelvarenIntellectException.Comm_Memory);
					throw new TelvarenCommunicationException(exceptionString);
				}
				mode.TerminalId = Response.ReadInt32();
			}

			return mode;
		}
		
		public void EnableAutomaticBackgroundTransfers(bool enable)
		{
			ThrowIfDisposed();

			lock (SyncCommands)
			{
				InitializeRequestBuffer('B');
				// Fire-and-forget like the other 'B' setters: no reply is read.
				Request.WritePlusMinus(enable);
				Request.Send();
			}
		}

		public void SetSelectedProduct(short productId)
		{
			ThrowIfDisposed();

			lock (SyncCommands)
			{
				InitializeRequestBuffer('B');
				Request.WriteUInt8('P');
				Request.WriteInt16(productId);
				Request.Send();
			}
		}

		// Image Transfer
		public void SetBackgroundImageTransfer(short x1, short y1, short x2, short y2, byte rowSkip, byte columnSkip, bool finish, TelvarenImageConfiguration desiredConfig)
		{
			ThrowIfDisposed();

			lock (SyncCommands)
			{
				// Stored under the same lock as the send, so image packets received later are
				// decoded with this configuration.
				_imageConfiguration = desiredConfig;	// save this off for later
				InitializeRequestBuffer('B');
				Request.WriteUInt8('A');
				Request.WriteUInt8('I');	// Image
				Request.WriteInt16(x1);
				Request.WriteInt16(y1);
				Request.WriteInt16(x2);
				Request.WriteInt16(y2);
				Request.WriteUInt8(rowSkip);
				Request.WriteUInt8(columnSkip);
				// The finish flag is written as one byte.
				Request.WriteUInt8(finish);
				Request.Send();
			}
		}
		public void DisableBackgroundImageTransfer()
		{
			ThrowIfDisposed();

			lock (SyncCommands)
			{
				InitializeRequestBuffer('B');
				Request.WriteUInt8('D');
				Request.WriteUInt8('I');	// Image
				Request.Send();
			}
		}

		// History Transfer
		public void AddBackgroundHistoryTransfer(TelvarenIntellectHistoryPacketType packetType, short productID, short sensorID)
		{
			ThrowIfDisposed();

			lock (SyncCommands)
			{
				InitializeRequestBuffer('B');
				Request.WriteUInt8('A');
				Request.WriteUInt8('H');	// History
				Request.WriteInt16(productID);
				Request.WriteInt16(sensorID);
				// The packet type is narrowed to a signed byte on the wire, as in
				// DeleteBackgroundHistoryTransfer.
				Request.WriteInt8((sbyte)packetType);
				Request.Send();
			}
		}
		public void DeleteBackgroundHistoryTransfer(TelvarenIntellectHistoryPacketType packetType, short productID, short sensorID)
		{
			ThrowIfDisposed();

			lock (SyncCommands)
			{
				InitializeRequestBuffer('B');
				Request.WriteUInt8('D');
				Request.WriteUInt8('H');	// History
				Request.WriteInt16(productID);
				Request.WriteInt16(sensorID);
				Request.WriteInt8((sbyte)packetType);
				Request.Send();
			}
		}

		// Miscellaneous
		public void SetImageQuality(int updateRate, TelvarenIntellectCompressionType compression, int updateRatio)
		{
			ThrowIfDisposed();

			lock (SyncCommands)
			{
				InitializeRequestBuffer('B');
				Request.WriteUInt8('m');
				Request.WriteInt32(updateRate);
				Request.WriteInt32((int)compression);
				Request.WriteInt32(updateRatio);
				// A trailing zero int32 is always sent after the three settings.
				Request.WriteInt32(0);
				Request.Send();
			}
		}
		public void SetBackgroundTransferMode(bool autoDisable, bool mode, TelvarenIntellectImageSelect imageSelect)
		{
			ThrowIfDisposed();

			sbyte minState, maxState;

			// Picks the state range sent with the request: Passing gives -128..127, WarningFailed
			// 0..127, Failed 15..127, and any other value -127..127; the raw selection is sent
			// too.
			switch (imageSelect)
			{
				case TelvarenIntellectImageSelect.Passing:
					minState = -128;
					maxState = 127;
					break;
				case TelvarenIntellectImageSelect.WarningFailed:
					minState = 0;
					maxState = 127;
					break;
				case TelvarenIntellectImageSelect.Failed:
					minState = 15;
					maxState = 127;
					break;
				default:
					minState = -127;
					maxState = 127;
					break;
			}

			lock (SyncCommands)
			{
				InitializeRequestBuffer('B');
				Request.WriteUInt8('M');
				Request.WriteInt8(autoDisable);
				Request.WriteInt8(mode);
				Request.WriteInt8(minState);
				Request.WriteInt8(maxState);
				Request.WriteInt8((sbyte)imageSelect);
				Request.Send();
			}
		}
		public void SetSeparateMarkingBuffer(bool separate)
		{
			ThrowIfDisposed();

			lock (SyncCommands)
			{
				InitializeRequestBuffer('B');
				Request.WriteUInt8('t');	// Marking
				Request.WriteUInt8(separate);
				Request.Send();
			}
		}
		public void SetMarkingMode(TelvarenIntellectImageMarkingMode markingMode)
		{
			ThrowIfDisposed();

			lock (SyncCommands)
			{
				InitializeRequestBuffer('B');
				Request.WriteUInt8('Y');
				// The marking mode is narrowed to a 16-bit field.
				Request.WriteInt16((short)markingMode);
				Request.Send();
			}
		}

		public void RequestImage(int imageId)
		{
			ThrowIfDisposed();

			lock (SyncCommands)
			{
				InitializeRequestBuffer('B');
				Request.WriteUInt8('T');
				Request.WriteInt32(imageId);
				Request.Send();
			}
		}

		public void TriggerInspection()
		{
			ThrowIfDisposed();

			lock (SyncCommands)
			{
				// Uses command type 'Y' rather than the 'B' of the background settings.
				InitializeRequestBuffer('Y');
				Request.WriteUInt8('I');
				Request.Send();
			}
		}

		// PRIVATE METHODS
		private PacketCategory ProcessPacket()
		{
			try
			{
				// High nibble selects the packet type and low nibble its subtype; for example 0x3A
				// gives type 3 and subtype 0xA.
				byte primaryPacketType = Response.ReadUInt8();
				TelvarenIntellectPacketType type = (TelvarenIntellectPacketType)((primaryPacketType & 0xF0) >> 4);
				switch (type)
				{
					case TelvarenIntellectPacketType.Group:
						TelvarenIntellectGroupPacketType groupType = (TelvarenIntellectGroupPacketType)(primaryPacketType & 0x0F);
						// The group tracker decides whether its packet counts toward an
						// inspection, which drives the arriving and arrived signals.
						if (_receivedGroups.ProcessPacket(Response, groupType))
						{
							return PacketCategory.Inspection;
						}
						else
						{
							return PacketCategory.NonInspection;
						}
					case TelvarenIntellectPacketType.History:
						// History packets belong to the results only while a group reports
						// inspection results in progress; otherwise they update the system state
						// history.
						if (_receivedGroups.ReceivingInspectionResults)
						{
							_receivedResults.ProcessHistoryPacket(Response, _receivedGroups.ImageId, _receivedGroups.ProductId);
							return PacketCategory.Inspection;
						}
						else
						{
							_receivedHistory.ProcessPacket(Response);
							return PacketCategory.NonInspection;
						}
					case TelvarenIntellectPacketType.Image:
						TelvarenIntellectImagePacketType imageType = (TelvarenIntellectImagePacketType)(primaryPacketType & 0x0F);
						// Image packets always go to the results, tagged with the tracker's
						// current image and product ids.
						_receivedResults.ProcessImagePacket(Response, imageType, _imageFormat, _receivedGroups.ImageId, _receivedGroups.ProductId, _imageConfiguration);

						return PacketCategory.Inspection;

					default:
						return PacketCategory.NonInspection;
				}
			}
			catch (TelvarenCommunicationException e)
			{
				// Only communication errors become Invalid, which makes the caller discard partial
				// results; other exceptions propagate out of GetAndProcessPacket.
				TelvarenTrace.TraceWarning("TelvarenIntellectBackgroundChannel handled exception: " + e.Message);
				return PacketCategory.Invalid;
			}
		}

		internal enum PacketCategory
		{
			NonInspection,
			Inspection,
			Invalid,
		}
	
		// overridden psuedo-constructor
		public override void Connect(IPAddress ipAddress)
		{
			Connect(ipAddress, TelvarenIntellectChannel.IntellectDefaultPort);
		}
		public override void Connect(IPAddress ipAddress, int port)
		{
			base.Connect(ipAddress, port);
			// base.Connect has already read one connection header and, when no debugger is
			// attached, set the terminal timeout; the background-mode request is sent after that.
			StartBackgroundMode(false);

			lock (SyncCommands)
			{
				// A second header follows the background-mode reply and overwrites the name read
				// by base.Connect.
				ChannelName = Response.ReceiveConnectionHeader();  
			}
		}

		public override void Dispose()
		{
			// Recursive Dispose can happen, because this method can be called
			// through othe cleanup method like Marshal.ThrowExceptionForHR.  So,
			// simply return from the recursive call.
			if (IsDisposed)
			{
				return;
			}

			// Derived resources are released first; base.Dispose then sets the disposed flag and
			// shuts down and closes the socket.
			_receivedResults.Dispose();
			_resultsArrivingEvent.Close();
			_resultsArrivedEvent.Close();

			base.Dispose();
		}
	}
}
