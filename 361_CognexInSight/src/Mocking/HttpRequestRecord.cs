using System;

namespace Cognex.InSight.Mocking
{
    /// <summary>
    /// One HTTP request to the sensor (an image or file fetched by URL): the data received, or the
    /// exception when the request failed, and when it started and ended.
    /// </summary>
    internal class HttpRequestRecord : IRecord
    {
        public HttpRequestRecord(string path, TimeSpan startTime, MessageTypes method)
        {
            Path = path;
            StartTime = startTime;
            EndTime = startTime;
            Method = method;
        }

        public string Path { get; private set; }

        public MessageTypes Method { get; private set; }

        public TimeSpan StartTime { get; private set; }

        public TimeSpan EndTime { get; private set; }

        public Exception Exception { get; set; }

        public byte[] Data { get; set; }

        /// <summary>Marks the request ended at the given time.</summary>
        public void Complete(TimeSpan endTime)
        {
            EndTime = endTime;
        }

        public int CompareTo(object obj)
        {
            return RecordOrder.Compare(this, obj as IRecord);
        }

        public bool Equals(IRecord other)
        {
            var record = other as HttpRequestRecord;
            return record != null && record.Method == Method && record.Path == Path && record.StartTime == StartTime;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IRecord);
        }

        public override int GetHashCode()
        {
            return (int)Method ^ StartTime.GetHashCode() ^ (Path ?? string.Empty).GetHashCode();
        }
    }
}
