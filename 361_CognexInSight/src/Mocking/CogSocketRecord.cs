using System;

namespace Cognex.InSight.Mocking
{
    /// <summary>
    /// One request/response exchange over the sensor's web socket: the request id, the message
    /// type and path, the JSON sent and received, and when it started and completed (times since
    /// the recording started).
    /// </summary>
    internal class CogSocketRecord : IRecord
    {
        public CogSocketRecord(int id, MessageTypes type, string path, TimeSpan startTime)
        {
            Id = id;
            Type = type;
            Path = path;
            StartTime = startTime;
            EndTime = startTime;
        }

        public int Id { get; private set; }

        public MessageTypes Type { get; private set; }

        public string Path { get; private set; }

        public TimeSpan StartTime { get; private set; }

        public TimeSpan EndTime { get; private set; }

        public Exception Exception { get; set; }

        public string JsonRequest { get; set; }

        public string JsonResponse { get; set; }

        /// <summary>Marks the exchange answered at the given time.</summary>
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
            var record = other as CogSocketRecord;
            return record != null && record.Id == Id && record.Type == Type && record.Path == Path && record.StartTime == StartTime;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IRecord);
        }

        public override int GetHashCode()
        {
            return Id ^ (int)Type ^ StartTime.GetHashCode() ^ (Path ?? string.Empty).GetHashCode();
        }
    }
}
