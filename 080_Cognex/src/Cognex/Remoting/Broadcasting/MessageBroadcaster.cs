/*
 * Records a connection's traffic into a sink, stamping each JSON message and HTTP exchange with
 * the time elapsed since this broadcaster was created. The identity is obtained from the sink
 * once, at construction, and is sent with every record. StartHttp returns a token holding a new
 * sequence number, and the token's End overloads record the response or exception under that same
 * number, pairing each start with its end. Static helpers buffer streams into rewound memory
 * streams so a body can be recorded and still be read.
 */
using Cognex.Remoting.Broadcasting.Messages;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace Cognex.Remoting.Broadcasting {
	public class MessageBroadcaster {
		private readonly ISerializedMessagesSink sink;
		/// <summary>
		/// Started at construction, so recorded timestamps are offsets from that moment, not
		/// wall-clock times.
		/// </summary>
		private readonly Stopwatch stopwatch = Stopwatch.StartNew();
		private readonly ConnectionIdentity identity;
		/// <summary>
		/// Changed only inside the lock in MakeSequenceNumber, so the first request gets 1.
		/// </summary>
		private long lastHttpSequenceNumber;

		public MessageBroadcaster(ISerializedMessagesSink sink) {
			this.sink = sink;
			identity = sink.CreateIdentity();
		}

		public ConnectionIdentity Identity => identity;

		public void SetConnectionInfo(string url, string extraPath) {
			Identity.SetRecordedConnection(new RecordedConnectionInfo(url, extraPath, DateTime.UtcNow));
		}

		/// <summary>
		/// Outgoing JSON is sent as a start record and incoming JSON as an end record.
		/// </summary>
		public void RecordJson(bool isIncoming, string json) {
			if (!isIncoming)
				sink.RecordJsonStart(Identity, new RecordedOutgoingJson(stopwatch.Elapsed, json));
			else
				sink.RecordJsonEnd(Identity, new RecordedIncomingJson(stopwatch.Elapsed, json));
		}

		/// <summary>
		/// Copies of this struct share the owner and sequence number, so End on any copy pairs with
		/// the same start.
		/// </summary>
		public struct HttpRequestToken {
			private readonly MessageBroadcaster owner;
			private readonly long sequenceNumber;

			public HttpRequestToken(MessageBroadcaster owner) {
				this.owner = owner;
				sequenceNumber = owner.MakeSequenceNumber();
			}

			internal void RecordStart(string url, string contentType, byte[] requestBody) {
				owner.sink.RecordHttpStart(
					owner.Identity,
					new RecordedHttpRequestStart(
						sequenceNumber,
						"Start",
						url,
						owner.stopwatch.Elapsed,
						requestBody,
						contentType
					)
				);
			}

			/// <summary>
			/// A null response stream records a null body.
			/// </summary>
			public void End(MemoryStream responseStream, string contentType) {
				owner.sink.RecordHttpEnd(
					owner.Identity,
					new RecordedHttpRequestEnd(
						sequenceNumber,
						owner.stopwatch.Elapsed,
						responseStream?.ToArray(),
						contentType
					)
				);
			}

			public void End(Exception exception) {
				owner.sink.RecordHttpEnd(
					owner.Identity,
					new RecordedHttpRequestEnd(
						sequenceNumber,
						owner.stopwatch.Elapsed,
						exception
					)
				);
			}
		}

		public HttpRequestToken StartHttp(string httpType, string url, string contentType = null, MemoryStream memoryStream = null) {
			var ret = new HttpRequestToken(this);
			// ToArray copies the whole buffer whatever the stream's Position is.
			ret.RecordStart(url, contentType, memoryStream == null ? null : memoryStream.ToArray());
			return ret;
		}

		public static MemoryStream CopyStream(Stream originalStream) {
			MemoryStream memoryStream = new MemoryStream();
			originalStream.CopyTo(memoryStream);
			// Rewinding lets the caller read the copy from the start; otherwise reads would return
			// nothing.
			memoryStream.Position = 0;
			return memoryStream;
		}

		public static async Task<MemoryStream> CopyStreamAsync(Stream originalStream) {
			MemoryStream memoryStream = new MemoryStream();
			await originalStream.CopyToAsync(memoryStream).ConfigureAwait(false);
			memoryStream.Position = 0;
			return memoryStream;
		}

		public static async Task<MemoryStream> CopyStreamAsync(Task<Stream> originalStreamFuture) {
			Stream originalStream = await originalStreamFuture.ConfigureAwait(false);
			MemoryStream memoryStream = new MemoryStream();
			await originalStream.CopyToAsync(memoryStream).ConfigureAwait(false);
			memoryStream.Position = 0;
			return memoryStream;
		}

		/// <summary>
		/// Pre-incrementing under the lock gives each caller a distinct, increasing number even
		/// across threads.
		/// </summary>
		private long MakeSequenceNumber() {
			lock (this)
				return ++lastHttpSequenceNumber;
		}
	}
}
