/*
 * Defines two serializable exceptions, derived from SolmetorException, that each carry one extra
 * value about a failure: whether the username was the invalid part of a logon, or which time was
 * rejected. Every constructor of a class sets the same fixed HResult, so callers can tell the two
 * types apart by that code. Each type keeps its extra value in a readonly field and exposes it
 * through a read-only property. Serialization round-trips that field: GetObjectData writes it
 * after the base data under a string key, and the private serialization constructor reads it back
 * under the same key.
 */
namespace Cognex.InSight
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using Cognex.InSight.Resources;

    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorInvalidLogonException : Cognex.InSight.SolmetorException
    {
        // The HResult property field of class Exception is initialized
        // to the value specified by the error code assigned to the HResult property
        // of this class...

        // Constructors

        readonly bool mIsInvalidUsername = true;
        /// <summary>
        /// Only this constructor takes its message from the resource string; the other public
        /// constructors pass the caller's message to the base class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorInvalidLogonException(bool isInvalidUsername)
            : base(Resources.InSight.InvalidLogonException)
        {
            HResult = unchecked((int)0x80040001);
            this.mIsInvalidUsername = isInvalidUsername;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorInvalidLogonException(string message, bool isInvalidUsername)
            : base(message)
        {
            HResult = unchecked((int)0x80040001);
            this.mIsInvalidUsername = isInvalidUsername;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorInvalidLogonException(string message, Exception innerException, bool isInvalidUsername)
            : base(message, innerException)
        {
            HResult = unchecked((int)0x80040001);
            this.mIsInvalidUsername = isInvalidUsername;
        }

        /// <summary>
        /// The formatter calls this private constructor during deserialization, and HResult is set
        /// again here. The key must match the one written in GetObjectData, or GetBoolean throws
        /// because the value is missing.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        SolmetorInvalidLogonException(SerializationInfo info, StreamingContext context)
                : base(info, context)
        {
            HResult = unchecked((int)0x80040001);
            mIsInvalidUsername = info.GetBoolean("mIsInvalidUsername");
        }


        // ISerializable
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Let the base class do the heavy lifting.
            base.GetObjectData(info, context);
            // Renaming this key stops data written under the old key from being read back.
            info.AddValue("mIsInvalidUsername", this.mIsInvalidUsername, typeof(bool));
        }


        /// <summary>
        /// True when the username was the rejected part of the logon. The field's initial true is
        /// always replaced by a constructor argument or a deserialized value.
        /// </summary>
        public bool IsInvalidUsername
        {
            get
            {
                return mIsInvalidUsername;
            }
        }
    }

    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorInvalidTimeException : Cognex.InSight.SolmetorException
    {
        // The HResult property field of class Exception is initialized
        // to the value specified by the error code assigned to the HResult property
        // of this class...

        // Constructors

        readonly DateTime mInvalidTime = DateTime.MinValue;
        /// <summary>
        /// This HResult differs from the logon exception's, so code that checks HResult can
        /// separate the two cases.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorInvalidTimeException(DateTime invalidTime)
            : base(Resources.InSight.InvalidLogonException)
        {
            HResult = unchecked((int)0x8004000E);
            this.mInvalidTime = invalidTime;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorInvalidTimeException(string message, DateTime invalidTime)
            : base(message)
        {
            HResult = unchecked((int)0x8004000E);
            this.mInvalidTime = invalidTime;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorInvalidTimeException(string message, Exception innerException, DateTime isInvalidTime)
            : base(message, innerException)
        {
            HResult = unchecked((int)0x8004000E);
            this.mInvalidTime = isInvalidTime;
        }

        /// <summary>
        /// The key is "mIsInvalidTime" rather than the field name, and it must stay identical to
        /// the one written in GetObjectData.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        SolmetorInvalidTimeException(SerializationInfo info, StreamingContext context)
                : base(info, context)
        {
            HResult = unchecked((int)0x8004000E);
            mInvalidTime = info.GetDateTime("mIsInvalidTime");
        }


        // ISerializable
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Let the base class do the heavy lifting.
            base.GetObjectData(info, context);
            info.AddValue("mIsInvalidTime", this.mInvalidTime, typeof(DateTime));
        }

        /// <summary>
        /// Returns the time given at construction or restored from serialized data. The
        /// DateTime.MinValue initializer is always overwritten.
        /// </summary>
        public DateTime InvalidTime
        {
            get
            {
                return mInvalidTime;
            }
        }
    }
}
