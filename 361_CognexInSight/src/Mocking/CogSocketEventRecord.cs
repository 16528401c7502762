using System;

namespace Cognex.InSight.Mocking
{
    /// <summary>
    /// One event the sensor pushed over the web socket (a path it was listened on and the event's
    /// JSON). An event has no duration: it starts and ends at the time it is completed with.
    /// </summary>
    internal class CogSocketEventRecord : IRecord
    {
        public CogSocketEventRecord(string path, string json)
        {
            Path = path;
            Json = json;
        }

        public string Path { get; private set; }

        public string Json { get; private set; }

        public TimeSpan StartTime { get; private set; }

        public TimeSpan EndTime { get; private set; }

        public Exception Exception { get; set; }

        /// <summary>Stamps the event with the time it arrived.</summary>
        public void Complete(TimeSpan time)
        {
            StartTime = time;
            EndTime = time;
        }

        public int CompareTo(object obj)
        {
            return RecordOrder.Compare(this, obj as IRecord);
        }

        public bool Equals(IRecord other)
        {
            var record = other as CogSocketEventRecord;
            return record != null && record.Path == Path && record.Json == Json && record.StartTime == StartTime;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IRecord);
        }

        public override int GetHashCode()
        {
            return StartTime.GetHashCode() ^ (Path ?? string.Empty).GetHashCode();
        }
    }

    /// <summary>The order of records in a session: by start time, then by end time.</summary>
    internal static class RecordOrder
    {
        public static int Compare(IRecord a, IRecord b)
        {
            if (b == null)
                return 1;
            int result = a.StartTime.CompareTo(b.StartTime);
            return result != 0 ? result : a.EndTime.CompareTo(b.EndTime);
        }
    }
}
