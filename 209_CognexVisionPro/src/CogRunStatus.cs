using System;

namespace Cognex.VisionPro
{
    /// <summary>
    /// The outcome of one run of a tool: its result, message, times and the exception it threw.
    /// </summary>
    [Serializable]
    public class CogRunStatus : ICogRunStatus
    {
        private readonly CogToolResultConstants mResult;
        private readonly string mMessage;
        private readonly double mProcessingTime;
        private readonly double mTotalTime;
        private readonly Exception mException;

        /// <summary>
        /// A tool that has not run yet: Error with an empty message.
        /// </summary>
        public CogRunStatus()
            : this(CogToolResultConstants.Error, "", 0.0, 0.0, null)
        {
        }

        public CogRunStatus(CogToolResultConstants result, string message, double processingTime, double totalTime, Exception exception)
        {
            mResult = result;
            mMessage = message ?? "";
            mProcessingTime = processingTime;
            mTotalTime = totalTime;
            mException = exception;
        }

        public CogRunStatus(ICogRunStatus other)
        {
            if (other == null)
                throw new ArgumentNullException("other");
            mResult = other.Result;
            mMessage = other.Message ?? "";
            mProcessingTime = other.ProcessingTime;
            mTotalTime = other.TotalTime;
            mException = other.Exception;
        }

        public CogToolResultConstants Result
        {
            get { return mResult; }
        }

        public string Message
        {
            get { return mMessage; }
        }

        public double ProcessingTime
        {
            get { return mProcessingTime; }
        }

        public double TotalTime
        {
            get { return mTotalTime; }
        }

        public Exception Exception
        {
            get { return mException; }
        }
    }
}
