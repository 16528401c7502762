namespace Cognex.Remoting.Broadcasting.Messages
{
    using System;

    /// <summary>
    /// One recorded web request end: the response body and its content type, or the exception that ended the
    /// request (written from what the message broadcaster records, beside the recorded request start).
    /// </summary>
    public struct RecordedHttpRequestEnd
    {
        public RecordedHttpRequestEnd(long id, TimeSpan endTime, byte[] data, string contentTypeHint)
            : this()
        {
            this.Id = id;
            this.EndTime = endTime;
            this.Data = data;
            this.ContentTypeHint = contentTypeHint;
        }

        public RecordedHttpRequestEnd(long id, TimeSpan endTime, Exception exception)
            : this()
        {
            this.Id = id;
            this.EndTime = endTime;
            this.Error = exception?.ToString();
        }

        [SerializedName("Id")]
        public long Id { get; private set; }

        [SerializedName("Time")]
        public TimeSpan EndTime { get; private set; }

        [SerializedName("Content")]
        public byte[] Data { get; private set; }

        [SerializedName("ContentTypeHint")]
        public string ContentTypeHint { get; private set; }

        [SerializedName("Error")]
        public string Error { get; private set; }
    }

    /// <summary>The connection a broadcaster records: the address connected to and when.</summary>
    public class RecordedConnectionInfo
    {
        public RecordedConnectionInfo(string url, string extraPath, DateTime connectedAt)
        {
            this.Url = url;
            this.ExtraPath = extraPath;
            this.ConnectedAt = connectedAt;
        }

        [SerializedName("Url")]
        public string Url { get; }

        [SerializedName("ExtraPath")]
        public string ExtraPath { get; }

        [SerializedName("Time")]
        public DateTime ConnectedAt { get; }
    }

    /// <summary>The end of a recorded connection, as the messages sink receives it.</summary>
    public class RecordedDisconnectedInfo
    {
    }
}
