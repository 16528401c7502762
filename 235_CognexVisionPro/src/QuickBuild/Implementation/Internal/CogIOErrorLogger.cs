/*
 * Keeps a log of communication errors as a list of entries, each holding an owner, a message and a
 * local date-time string. AddError stamps each entry on arrival and appends it, so entries stay in
 * arrival order. The list holds at most 2000 entries. Each change raises OnChanged with one of the
 * bit flags below, so listeners can tell an addition, a removal or a full clear apart.
 */
using System;
using System.Collections;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>
    /// represtents an individual error or log entry
    /// </summary>
    public class CogIOErrorFormat
    {
        private string owner;
        private string msg;
        private string timeStamp;

        public string Owner
        {
            get { return owner; }
            set { owner = value; }
        }
        public string Description
        {
            get { return msg; }
            set { msg = value; }
        }
        public string TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }
    }

    /// <summary>
    /// A logger for the IO (Communications) tools
    /// </summary>
    public class CogIOErrorLogger : CogChangedEventBase
    {
        /// <summary>
        /// Redeclared with new so these flags count from bit 0 here; SfNextSf is the next free bit,
        /// where a derived class can start its own flags.
        /// </summary>
        new private const long Sf0 = 1L;

        #region Bit-encoded states
        public const long SfAdded = Sf0 << 0;
        public const long SfRemoved = Sf0 << 1;
        public const long SfCleared = Sf0 << 2;
        protected const long SfNextSf = Sf0 << 3;
        #endregion Bit-encoded states

        private ArrayList _errors;
        private const int _maxCount = 2000;

        /// <summary>
        /// Create the logger
        /// </summary>
        public CogIOErrorLogger()
        {
            _errors = ArrayList.Synchronized(new ArrayList());
        }

        public void AddError(string owner, string msg)
        {
            CogIOErrorFormat error = new CogIOErrorFormat();
            error.Owner = owner;
            error.Description = msg;
            error.TimeStamp = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();

            // With 2000 entries already held, the one at index 0, the oldest, is dropped first, so
            // that call raises SfRemoved and then SfAdded.
            if (_errors.Count >= _maxCount)
            {
                _errors.RemoveAt(0);
                OnChanged(CogIOErrorLogger.SfRemoved);
            }

            _errors.Add(error);
            OnChanged(CogIOErrorLogger.SfAdded);
        }

        public void RemoveError(int index)
        {
            // Valid indexes run from 0 to ErrorCount - 1, with 0 the oldest entry still kept.
            if (index < 0 || index >= _errors.Count)
                throw new ArgumentOutOfRangeException("index");

            _errors.RemoveAt(index);
            OnChanged(CogIOErrorLogger.SfRemoved);
        }

        public CogIOErrorFormat GetError(int index)
        {
            if (index < 0 || index >= _errors.Count)
                throw new ArgumentOutOfRangeException("index");

            return (CogIOErrorFormat)_errors[index];
        }

        public void Clear()
        {
            _errors.Clear();
            OnChanged(CogIOErrorLogger.SfCleared);
        }

        public int ErrorCount
        {
            get { return _errors.Count; }
        }
    }
}
