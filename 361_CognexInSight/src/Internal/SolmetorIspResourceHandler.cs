/*
 * Carries resource requests (get, put, post, delete and event subscribe or unsubscribe) over the
 * ISP link and routes the replies and event notifications back. A request is encoded into a shared
 * stream and split into frames by WriteResourceRequestHeader, then handed to a
 * ResourceRequestWaiter. Incoming frames are put back together by HandleMessageFramePG. It stores
 * a decoded response in mReceivedResponse, where the waiter matches it by request id, or it queues
 * an event notification. Queued events reach HandleEvent through the DirectCall or InvokeCall
 * overrides, and HandleEvent calls the handlers registered per full event path in mEventHandlers.
 * SolmetorIspResource builds the paths and forwards every call to this handler.
 */
namespace Cognex.InSight.Internal
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Cognex.Telvaren.ComponentModel;
	using Cognex.Telvaren.Remoting;
	using Cognex.Telvaren.Serialization;

	internal class SolmetorIspResourceHandler : EventManager.QueuedManagedEvent
	{
		/// <summary>
		/// Frame flags: the low four bits (FramePositionMask) mark a first frame (2) or a
		/// continuation (0), and bit 128 marks the frame that ends a message, so a single-frame
		/// message carries 2 | 128 = 130.
		/// </summary>
		private const short FirstFrameFlag = 2;
		private const short MiddleFrameFlag = 0;
		private const short LastFrameFlag = 128;
		private const short FramePositionMask = 15;
		/// <summary>
		/// Largest payload per outgoing frame. A 100000-byte encoded request goes out as frames of
		/// 39992, 39992 and 20016 bytes, with flags 2, 0 and 128.
		/// </summary>
		private const int MaxFrameSize = 39992;

		private readonly SolmetorIspClient mIspClient;
		private readonly ITelvarenResource mSystemResource;
		/// <summary>
		/// The sent and received streams, with their encoder and decoder, are reused for every
		/// request and every incoming message rather than created per call.
		/// </summary>
		private readonly MemoryStream mSentMessageStream;
		private readonly MemoryStream mReceivedMessageStream;
		private readonly TelvarenBinaryEncoder mEncoder;
		private readonly TelvarenBinaryDecoder mDecoder;
		private readonly Dictionary<string, List<TelvarenResourceEventHandler>> mEventHandlers = new Dictionary<string, List<TelvarenResourceEventHandler>>();
		/// <summary>
		/// Last decoded response, written by HandleMessageFramePG and read by the waiter's
		/// HandleMessageReceived. Null there means the incoming message could not be used.
		/// </summary>
		private TelvarenMessage? mReceivedResponse;

		public SolmetorIspResourceHandler(EventManager eventManager, SolmetorIspClient ispClient)
			: base(eventManager, true)
		{
			mIspClient = ispClient;
			// Root resource with an empty prefix; children made from it extend the path.
			mSystemResource = new SolmetorIspResource(this, "/");
			mSentMessageStream = new MemoryStream();
			mEncoder = new TelvarenBinaryEncoder(mSentMessageStream, 0);
			mReceivedMessageStream = new MemoryStream();
			mDecoder = new TelvarenBinaryDecoder(mReceivedMessageStream, 0);
		}

		public ITelvarenResource SystemResource => mSystemResource;

		protected override string Name => "IspResource";

		/// <summary>
		/// Blocks until the matching response arrives or MsgWaiter.MaxWaitTime passes, and turns a
		/// timeout or an error reply into SolmetorNetworkException.
		/// </summary>
		public TelvarenMessage SendResourceRequest(TelvarenMessage request)
		{
			// The using block disposes the waiter on every exit, including both throws below.
			using (var waiter = (ResourceRequestWaiter)SendResourceRequestAsync(request))
			{
				// Kick off the sending process on a background thread.
				waiter.Start();

				var timeout = !waiter.Wait(TimeSpan.FromMilliseconds(MsgWaiter.MaxWaitTime));

				if (timeout)
				{
					throw new SolmetorNetworkException("No response to " + request);
				}
				else if (waiter.CompletedArguments.Exception != null)
				{
					throw new SolmetorNetworkException("Exception response to " + request, waiter.CompletedArguments.Exception);
				}
				else
				{
					// Read the matched message that the waiter saved when it resolved.
					return waiter.ReceivedMessage;
				}
			}
		}

		/// <summary>
		/// Composes the request and returns a waiter that has not been started; SendResourceRequest
		/// starts it itself. A SolmetorException passes through unchanged, and any other failure is
		/// wrapped in SolmetorNetworkException.
		/// </summary>
		public IWaitableTelvarenAsyncMethod SendResourceRequestAsync(TelvarenMessage request)
		{
			try
			{
				// Compose and send the initial message.
				var writer = WriteResourceRequestHeader(request);
				// Clearing the stored response before the waiter exists keeps a reply to an
				// earlier request from being read by the new waiter.
				mReceivedResponse = null;
				return new ResourceRequestWaiter(this, request, mIspClient, writer);
			}
			catch (SolmetorException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new SolmetorNetworkException(ex);
			}
		}

		/// <summary>
		/// Encodes the request and writes it in frames of at most MaxFrameSize bytes. Every frame
		/// but the last is sent here. The last is only composed, and the writer holding it is
		/// returned to the caller.
		/// </summary>
		private IspWriter WriteResourceRequestHeader(TelvarenMessage request)
		{
			mIspClient.CheckConnected();
			mIspClient.CheckBusy();

			var writer = mIspClient.Writer;

			// Serialize the message.
			mSentMessageStream.SetLength(0);
			request.Encode(mEncoder);
			mEncoder.Flush();

			// GetBuffer exposes the whole backing array, which can be longer than the data, so the
			// encoded length is taken from Position after the flush.
			var bytes = mSentMessageStream.GetBuffer();
			var remainingByteCount = (int)mSentMessageStream.Position;
			var messageOffset = 0;
			var firstMessageFrame = true;

			while (true)
			{
				var flags = (short)(firstMessageFrame ? FirstFrameFlag : MiddleFrameFlag);
				int messageSize;

				// A remainder that fits, including zero for an empty encoding, closes the message:
				// it gets LastFrameFlag and ends the loop once composed.
				if (remainingByteCount <= MaxFrameSize)
				{
					messageSize = remainingByteCount;
					flags |= LastFrameFlag;
				}
				else
				{
					messageSize = MaxFrameSize;
				}

				// Compose and send one part of the message.
				writer.Compose(IspMsgType.MessageFrameGP, flags, 2 + 2 + 1 + 1 + 1 + 1 + messageSize);
				if (messageSize > 0)
				{
					writer.Write(bytes, messageOffset, messageSize);
				}

				messageOffset += messageSize;
				remainingByteCount -= messageSize;
				if (remainingByteCount <= 0)
				{
					break;
				}

				// Only frames with more data after them are sent here, because the loop breaks
				// before this line for the last one.
				mIspClient.SendBuffer(writer);
				firstMessageFrame = false;
			}

			mReceivedResponse = null;
			return writer;
		}

		/// <summary>
		/// Path-based resource view that turns each call into a request message for the owning
		/// handler. The synchronous methods block in SendResourceRequest, and the Async ones return
		/// its unstarted waiter.
		/// </summary>
		private class SolmetorIspResource : ITelvarenResource, ITelvarenAsyncResource
		{
			private const string Separator = "/";
			private const string LegacyPrefix = "/sys";
			private readonly SolmetorIspResourceHandler mIspClient;
			private readonly string mPrefix;

			public SolmetorIspResource(SolmetorIspResourceHandler parent, string path)
			{
				mIspClient = parent;
				mPrefix = CreatePrefix(path);
			}

			/// <summary>
			/// Reads the client's setting on each use, so a change to the setting affects later
			/// paths built by existing resources.
			/// </summary>
			private bool UseLegacyPrefix => mIspClient != null && mIspClient.mIspClient != null && mIspClient.mIspClient.Settings.UseLegacyResourceMessages;

			/// <summary>
			/// Normalises a path to one leading slash and no trailing slash: "cam/" gives "/cam",
			/// while null, empty and "/" give an empty prefix.
			/// </summary>
			private static string CreatePrefix(string path)
			{
				var sb = new System.Text.StringBuilder();

				if (!string.IsNullOrEmpty(path) && !path.Equals("/", StringComparison.OrdinalIgnoreCase))
				{
					var length = path.Length;
					if (!path.StartsWith("/", StringComparison.OrdinalIgnoreCase))
					{
						sb.Append("/");
					}

					if (path.EndsWith("/", StringComparison.OrdinalIgnoreCase))
					{
						length -= Separator.Length;
					}

					if (length > 0)
					{
						sb.Append(path.Substring(0, length));
					}
				}

				return sb.ToString();
			}

			/// <summary>
			/// Joins the prefix and the name with one slash. An empty prefix becomes "/sys" when
			/// the legacy setting is on, so Get("x") on the root asks for "/sys/x" instead of "/x".
			/// </summary>
			private string GetFullPath(string? name)
			{
				var sb = new System.Text.StringBuilder();
				if (string.IsNullOrEmpty(mPrefix) && UseLegacyPrefix)
				{
					sb.Append(LegacyPrefix);
				}
				else
				{
					sb.Append(mPrefix);
				}

				if (!string.IsNullOrEmpty(name))
				{
					if (!name!.StartsWith("/", StringComparison.OrdinalIgnoreCase))
					{
						sb.Append("/");
					}

					sb.Append(name);
				}

				return sb.ToString();
			}

			/// <summary>
			/// Get and Post return the response's Data. Put and Delete discard the response and
			/// only throw on failure.
			/// </summary>
			public object? Get(string? name)
			{
				var request = new TelvarenMessage(
					TelvarenCoreTypeId.ResourceGetRequest,
					GetFullPath(name));

				var response = mIspClient.SendResourceRequest(request);
				return response.Data;
			}

			public void Put(string? name, object? value)
			{
				var request = new TelvarenMessage(
					TelvarenCoreTypeId.ResourcePutRequest,
					GetFullPath(name),
					null,
					value);

				mIspClient.SendResourceRequest(request);
			}

			public object? Post(string? name, object? value)
			{
				var request = new TelvarenMessage(
					TelvarenCoreTypeId.ResourcePostRequest,
					GetFullPath(name),
					null,
					value);

				var response = mIspClient.SendResourceRequest(request);
				return response.Data;
			}

			public void Delete(string? name)
			{
				var request = new TelvarenMessage(
					TelvarenCoreTypeId.ResourceDeleteRequest,
					GetFullPath(name));

				mIspClient.SendResourceRequest(request);
			}

			public IWaitableTelvarenAsyncMethod GetAsync(string? name)
			{
				var request = new TelvarenMessage(
					TelvarenCoreTypeId.ResourceGetRequest,
					GetFullPath(name));

				return mIspClient.SendResourceRequestAsync(request);
			}

			public IWaitableTelvarenAsyncMethod PutAsync(string? name, object? value)
			{
				var request = new TelvarenMessage(
					TelvarenCoreTypeId.ResourcePutRequest,
					GetFullPath(name),
					null,
					value);

				return mIspClient.SendResourceRequestAsync(request);
			}

			public IWaitableTelvarenAsyncMethod PostAsync(string? name, object? value)
			{
				var request = new TelvarenMessage(
					TelvarenCoreTypeId.ResourcePostRequest,
					GetFullPath(name),
					null,
					value);

				return mIspClient.SendResourceRequestAsync(request);
			}

			public IWaitableTelvarenAsyncMethod DeleteAsync(string? name)
			{
				var request = new TelvarenMessage(
					TelvarenCoreTypeId.ResourceDeleteRequest,
					GetFullPath(name));

				return mIspClient.SendResourceRequestAsync(request);
			}

			public ITelvarenResource Child(string? name)
			{
				// The child keeps the full path, including any legacy prefix, as its own prefix.
				// Child("cam") on the root gives "/cam", or "/sys/cam" with the legacy setting.
				return new SolmetorIspResource(mIspClient, GetFullPath(name));
			}

			/// <summary>
			/// Splits at the last slash: on prefix "/a", "cam/status" yields path "/a/cam" and name
			/// "status". A name without a slash uses the bare prefix, without the "/sys"
			/// substitution that GetFullPath applies.
			/// </summary>
			private string GetEventPath(ref string? eventName)
			{
				// Are there "sub-paths" in the event name?
				var ix = eventName.LastIndexOf('/');

				if (ix < 0)
				{
					return mPrefix;
				}

				var eventPath = GetFullPath(eventName.Substring(0, ix));
				eventName = eventName.Substring(ix + 1);

				return eventPath;
			}

			public void AddEventHandler(string? name, TelvarenResourceEventHandler? handler)
			{
				var eventPath = GetEventPath(ref name);
				mIspClient.AddEventHandler(eventPath, name, handler);
			}

			public void RemoveEventHandler(string? name, TelvarenResourceEventHandler? handler)
			{
				var eventPath = GetEventPath(ref name);
				mIspClient.RemoveEventHandler(eventPath, name, handler);
			}

			public bool TryRemoveEventHandler(string? name, TelvarenResourceEventHandler? handler)
			{
				var eventPath = GetEventPath(ref name);
				return mIspClient.TryRemoveEventHandler(eventPath, name, handler);
			}
		}

		/**
		 * 
		 * EVENT HANDLING
		 * 
		 */

		public void AddEventHandler(string path, string eventName, TelvarenResourceEventHandler handler)
		{
			// Handlers are keyed by path + "/" + eventName, the form HandleEvent looks up. Only
			// the first handler for a key sends a subscribe message. If that send throws, the
			// handler is taken back out before the exception is rethrown.
			var fullEventPath = path + "/" + eventName;
			bool needToSendMessage;
			// The subscribe request is sent after the lock is released, so the lock is not held
			// while waiting for a response.
			lock (this)
			{
				List<TelvarenResourceEventHandler> eventHandlers;
				if (!mEventHandlers.TryGetValue(fullEventPath, out eventHandlers))
				{
					eventHandlers = new List<TelvarenResourceEventHandler>();
					mEventHandlers[fullEventPath] = eventHandlers;
				}

				eventHandlers.Add(handler);
				needToSendMessage = eventHandlers.Count == 1;
			}

			if (needToSendMessage)
			{
				// If the subscribe fails, the handler is unregistered again.
				try
				{
					SendResourceRequest(new TelvarenMessage(TelvarenCoreTypeId.ResourceEventSubscribe, fullEventPath));
				}
				catch
				{
					lock (this)
					{
						if (mEventHandlers.TryGetValue(fullEventPath, out var registered))
						{
							registered.Remove(handler);
							if (registered.Count == 0)
							{
								mEventHandlers.Remove(fullEventPath);
							}
						}
					}

					throw;
				}
			}
		}

		/// <summary>
		/// Removes one occurrence of the handler. When it was the last one for its key, the key is
		/// dropped and an unsubscribe is sent. With checkConnection set and the client
		/// NotConnected, the key is still dropped locally, but no message is sent and false is
		/// returned. An unknown key or handler returns true without a message.
		/// </summary>
		private bool InternalRemoveEventHandler(string path, string eventName, TelvarenResourceEventHandler handler, bool checkConnection)
		{
			var fullEventPath = path + "/" + eventName;
			var needToSendMessage = false;
			lock (this)
			{
				if (mEventHandlers.TryGetValue(fullEventPath, out var eventHandlers))
				{
					var handlerIx = eventHandlers.IndexOf(handler);
					if (handlerIx >= 0)
					{
						eventHandlers.RemoveAt(handlerIx);
						needToSendMessage = eventHandlers.Count == 0;
						if (needToSendMessage)
						{
							mEventHandlers.Remove(fullEventPath);
						}
					}
				}
			}

			if (needToSendMessage)
			{
				if (checkConnection)
				{
					if (mIspClient.State == SolmetorInSightState.NotConnected)
					{
						return false;
					}
				}

				SendResourceRequest(new TelvarenMessage(TelvarenCoreTypeId.ResourceEventUnSubscribe, fullEventPath));
				return true;
			}

			return true;
		}

		public void RemoveEventHandler(string path, string eventName, TelvarenResourceEventHandler handler)
		{
			InternalRemoveEventHandler(path, eventName, handler, false);
		}

		/// <summary>
		/// Never throws: any failure, including a failed unsubscribe, yields false, though by then
		/// the handler has already been removed locally.
		/// </summary>
		public bool TryRemoveEventHandler(string path, string eventName, TelvarenResourceEventHandler handler)
		{
			try
			{
				return InternalRemoveEventHandler(path, eventName, handler, true);
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// True while any event path still has at least one handler.
		/// </summary>
		protected override bool IsEventSubscribed
		{
			get
			{
				lock (this)
				{
					return mEventHandlers.Count > 0;
				}
			}
		}

		/// <summary>
		/// Runs HandleEvent on the control's thread through Control.Invoke, whereas DirectCall runs
		/// it on the calling thread.
		/// </summary>
		protected override void InvokeCall(System.Windows.Forms.Control invoker, EventArgs e)
		{
			invoker.Invoke(new TelvarenResourceEventHandler(HandleEvent), new object[] { SystemResource, (TelvarenResourceEventArgs)e });
		}

		protected override void DirectCall(EventArgs e)
		{
			HandleEvent(SystemResource, (TelvarenResourceEventArgs)e);
		}

		/// <summary>
		/// Copies the handlers under the lock and calls them outside it, so a handler may add or
		/// remove handlers without disturbing the loop. e.Identifier must match the registration
		/// key exactly, such as "/cam/status". Each handler receives the ISP client as its sender.
		/// </summary>
		private void HandleEvent(object sender, TelvarenResourceEventArgs e)
		{
			TelvarenResourceEventHandler[] eventHandlers = null;
			lock (this)
			{
				if (mEventHandlers.TryGetValue(e.Identifier, out var eventHandlersFound))
				{
					eventHandlers = eventHandlersFound.ToArray();
				}
			}

			if (eventHandlers != null)
			{
				foreach (var handler in eventHandlers)
				{
					try
					{
						handler(mIspClient, e);
					}
					catch (Exception)
					{
						// Ignore any exceptions thrown by event handlers.
					}
				}
			}
		}

		/**
		 * 
		 * MESSAGE HANDLING
		 * 
		 */

		public bool HandleMessageFramePG(IspReader reader, int msgLen)
		{
			// Returns true when the message ends a pending request, that is, a decoded response or
			// a frame that failed to read or decode. An unfinished message, an event notification
			// or any other message returns false.
			var handled = false;
			try
			{
				var flags = reader.ReadInt16();
				// The flags field is counted in msgLen, so the payload is two bytes shorter.
				msgLen -= 2;
				var priority = flags & FramePositionMask;
				var last = (flags & LastFrameFlag) != 0;

				// Any frame with nonzero position bits starts a new message and clears the buffer.
				// A frame flagged 128 alone has zero position bits, so it is appended to the
				// earlier frames.
				if (priority != MiddleFrameFlag)
				{
					mReceivedMessageStream.SetLength(0);
				}

				var buffer = reader.ReadBytes(msgLen);

				mReceivedMessageStream.Write(buffer, 0, msgLen);

				if (last)
				{
					mReceivedMessageStream.Position = 0;

					mDecoder.Reset();
					TelvarenMessage? msg = null;

					try
					{
						// A decoded object that is not a TelvarenMessage gives null and is dropped
						// without marking the frame handled.
						msg = mDecoder.ReadObject() as TelvarenMessage;
					}
					catch (Exception)
					{
						// End the pending request instead of letting it wait for its timeout.
						mReceivedResponse = null;
						handled = true;
					}

					if (msg != null)
					{
						if (msg.IsResponse)
						{
							handled = true;
							mReceivedResponse = msg;
						}
						else if (msg.MessageType == TelvarenCoreTypeId.ResourceEventNotification)
						{
							// Events
							string resourcePath = msg.Identifier!;
							// Adding a leading slash makes "cam/status" match the key
							// "/cam/status" built in AddEventHandler.
							if (!resourcePath.StartsWith("/"))
							{
								// Make sure everything has explicit root.
								resourcePath = "/" + resourcePath;
							}

							var args = new TelvarenResourceEventArgs(resourcePath, msg.Data);
							AddEvent(args);
						}
					}
				}
			}
			catch (Exception)
			{
				// We don't want to allow exceptions out of here; the pending request ends.
				mReceivedMessageStream.SetLength(0);
				mReceivedResponse = null;
				handled = true;
			}

			return handled;
		}

		/// <summary>
		/// Waits for a MessageFramePG message and checks the stored response against its request
		/// id, allowing up to eight responses to other requests before failing.
		/// </summary>
		private sealed class ResourceRequestWaiter : AsyncMsgWaiter
		{
			private const int MaximumMismatchedResourceResponses = 8;

			private readonly SolmetorIspResourceHandler mOwner;
			private readonly TelvarenMessage mRequest;
			private int mUnmatchedResourceRequestCount;

			public ResourceRequestWaiter(SolmetorIspResourceHandler owner, TelvarenMessage request, SolmetorIspClient isp, IspWriter writer)
				: base(isp, writer, IspMsgType.MessageFramePG)
			{
				mOwner = owner;
				mRequest = request;
				mUnmatchedResourceRequestCount = 0;
			}

			public TelvarenMessage? ReceivedMessage { get; private set; } = null;

			protected override void HandleMessageReceived()
			{
				var serverMessage = mOwner.mReceivedResponse;

				if (serverMessage == null)
				{
					ResolveWithException(new SolmetorNetworkException($"No response to {mRequest}"));
				}
				else if (serverMessage.RequestId != mRequest.RequestId)
				{
					++mUnmatchedResourceRequestCount;

					// The count is checked after the increment, so the ninth mismatched response
					// fails the request.
					if (mUnmatchedResourceRequestCount > MaximumMismatchedResourceResponses)
					{
						ResolveWithException(new SolmetorNetworkException($"Mismatched response ID [{serverMessage.RequestId}] to {mRequest}"));
					}
					else
					{
						// Wait for another notification to occur; keep waiting.
						ResetMessageReceived();
					}
				}
				else if (serverMessage.Data is Exception)
				{
					// A response whose Data is an Exception is an error reply. It becomes the
					// waiter's exception, which SendResourceRequest wraps again and throws.
					ResolveWithException(new SolmetorNetworkException($"Exception response to {mRequest}", (Exception)serverMessage.Data!));
				}
				else
				{
					ReceivedMessage = serverMessage;

					object? value;
					// Only Get and Post resolve with the response data. Every other request type
					// resolves with null, though ReceivedMessage is set for all of them.
					switch (mRequest.MessageType)
					{
						case TelvarenCoreTypeId.ResourceGetRequest:
						case TelvarenCoreTypeId.ResourcePostRequest:
							value = serverMessage.Data;
							break;

						default:
							value = null;
							break;
					}

					ResolveWithValue(value);
				}
			}
		}
	}
}
