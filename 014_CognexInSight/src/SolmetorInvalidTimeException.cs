#pragma warning disable 1587

using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight
{
    /// <summary>
    /// Thrown when an attempt to connect a <see cref="SolmetorInSight"/> to a remote sensor specifies
    /// an unrecognized logon time.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorInvalidTimeException : SolmetorException
    {
        /// <summary>
        /// DateTime.MinValue is only the field default; each constructor replaces it with the
        /// supplied time.
        /// </summary>
        private readonly DateTime mInvalidTime = DateTime.MinValue;

        /// <summary>
        /// Construct a <see cref="SolmetorInvalidTimeException"/> instance.
        /// </summary>
        /// <param name="invalidTime">The unrecognized time that is being specified in the logon</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorInvalidTimeException(DateTime invalidTime)
            : base(Cognex.InSight.Internal.Resources.Strings.InvalidLogonException())
        {
            // 0x8004000E is this class's own code even though the default message is the same one
            // used for invalid logon, so HResult, not message text, separates the two cases.
            HResult = unchecked((int)0x8004000E);
            mInvalidTime = invalidTime;
        }

        /// <summary>
        /// Construct a <see cref="SolmetorInvalidTimeException"/> instance with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="invalidTime">The unrecognized time that is being specified in the logon.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorInvalidTimeException(string message, DateTime invalidTime)
            : base(message)
        {
            // The code stays fixed when a custom message is given.
            HResult = unchecked((int)0x8004000E);
            mInvalidTime = invalidTime;
        }

        /// <summary>
        /// Construct a <see cref="SolmetorInvalidTimeException"/> instance with a specified error message and inner exception.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">The inner exception associated with this exception.</param>
        /// <param name="isInvalidTime">The unrecognized time that is being specified in the logon.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorInvalidTimeException(string message, System.Exception innerException, DateTime isInvalidTime)
            : base(message, innerException)
        {
            // The parameter is named isInvalidTime but carries the rejected time itself, not a
            // flag.
            HResult = unchecked((int)0x8004000E);
            mInvalidTime = isInvalidTime;
        }

        /// <summary>
        /// The unrecognized logon time that was submitted.
        /// </summary>
        /// <value>A DateTime. If it matches the Sensor's time, then the password value may be wrong at encrypting the value</value>
        public DateTime InvalidTime
        {
            get
            {
                // Returns whatever time the caller passed in; no conversion or time-zone
                // adjustment is applied here.
                return mInvalidTime;
            }
        }
    }//end class SolmetorInvalidTimeException
}//end namespace Cognex.InSight
