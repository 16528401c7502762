/*
 * Three immutable value types record traffic: the start of an HTTP request (id, method, path,
 * start time and an optional body with a content-type hint), and incoming and outgoing JSON text,
 * each stamped with a time. SerializedName attributes set the serialized keys, so several
 * properties share a key: StartTime and EndTime both serialize as "Time", and Data and both Json
 * properties serialize as "Content".
 */
namespace Cognex.Remoting.Broadcasting.Messages
{
    using System;

    public struct RecordedHttpRequestStart
    {
        /// <summary>
        /// Requests recorded without a body go through this constructor, which leaves Data and
        /// ContentTypeHint null.
        /// </summary>
        public RecordedHttpRequestStart(long id, string httpMethod, string path, TimeSpan startTime)
            : this()
        {
            this.Id = id;
            this.Method = httpMethod;
            this.Path = path;
            this.StartTime = startTime;
            this.Data = null;
            this.ContentTypeHint = null;
        }

        public RecordedHttpRequestStart(long id, string httpMethod, string path, TimeSpan startTime, byte[] data, string contentTypeHint)
            : this()
        {
            this.Id = id;
            this.Method = httpMethod;
            this.Path = path;
            this.StartTime = startTime;
            // The array reference is stored as given, so later writes to the caller's array show
            // through Data.
            this.Data = data;
            this.ContentTypeHint = contentTypeHint;
        }

        [SerializedName("Id")]
        public long Id { get; private set; }

        [SerializedName("Method")]
        public string Method { get; private set; }

        [SerializedName("Time")]
        public TimeSpan StartTime { get; private set; }

        [SerializedName("Content")]
        public byte[] Data { get; private set; }

        [SerializedName("ContentTypeHint")]
        public string ContentTypeHint { get; private set; }

        [SerializedName("Path")]
        public string Path { get; private set; }
    }

    public struct RecordedIncomingJson
    {
        public RecordedIncomingJson(TimeSpan startTime, string json)
            : this()
        {
            this.StartTime = startTime;
            this.Json = json;
        }

        [SerializedName("Content")]
        public string Json { get; private set; }

        [SerializedName("Time")]
        public TimeSpan StartTime { get; private set; }
    }
    public struct RecordedOutgoingJson
    {
        /// <summary>
        /// Outgoing JSON is stamped with the time it ends, while incoming JSON is stamped with the
        /// time it starts.
        /// </summary>
        public RecordedOutgoingJson(TimeSpan endTime, string json)
            : this()
        {
            this.EndTime = endTime;
            this.Json = json;
        }

        [SerializedName("Content")]
        public string Json { get; private set; }

        [SerializedName("Time")]
        public TimeSpan EndTime { get; private set; }
    }
}
