#pragma warning disable 1587

using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight
{
    /// <summary>
    /// Thrown when a connect-only cell tries to set or obtain the value of a protected cell.
    /// </summary>
    [Serializable]
    [ComVisible(false)]
    public sealed class SolmetorCellProtectionException : SolmetorException, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Readonly, so the reported cell cannot change after the exception is created.
        /// </summary>
        private readonly SolmetorCellLocation mCellLocation;

        /// <summary>
        /// Construct a <see cref="SolmetorCellProtectionException"/> instance.
        /// </summary>
        /// <param name="cellLocation">Location of the protected cell.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorCellProtectionException(SolmetorCellLocation cellLocation)
            : base()
        {
            // 0x8004000C; the base message is left at its default, so the cell location is
            // available only through CellLocation, not in the text.
            HResult = unchecked((int)0x8004000C);
            mCellLocation = cellLocation;
        }

        /// <summary>
        /// Construct a <see cref="SolmetorCellProtectionException"/> instance with a specified error message.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="cellLocation">Location of the protected cell.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorCellProtectionException(string message, SolmetorCellLocation cellLocation)
            : base(message)
        {
            // The code is fixed whatever message is given.
            HResult = unchecked((int)0x8004000C);
            mCellLocation = cellLocation;
        }

        /// <summary>
        /// Construct a <see cref="SolmetorCellProtectionException"/> instance with a specified error message and inner exception.
        /// </summary>
        /// <param name="message">A message describing the exception.</param>
        /// <param name="innerException">The inner exception associated with this exception.</param>
        /// <param name="cellLocation">Location of the protected cell.</param>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorCellProtectionException(string message, System.Exception innerException, SolmetorCellLocation cellLocation)
            : base(message, innerException)
        {
            // The inner exception does not alter the code or the stored location.
            HResult = unchecked((int)0x8004000C);
            mCellLocation = cellLocation;
        }

        /// <summary>
        /// Construct a <see cref="SolmetorCellProtectionException"/> instance from serialized data.
        /// </summary>
        /// <param name="info">The serialized object data.</param>
        /// <param name="context">The source of the serialized data.</param>
        private SolmetorCellProtectionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            mCellLocation = (SolmetorCellLocation)info.GetValue("mCellLocation", typeof(SolmetorCellLocation));
        }

        /// <summary>
        /// Stores the exception data, including the cell location, for serialization.
        /// </summary>
        /// <param name="info">The serialized object data.</param>
        /// <param name="context">The destination of the serialized data.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("mCellLocation", mCellLocation, typeof(SolmetorCellLocation));
        }

        /// <summary>
        /// Gets the location of the cell that caused this exception.
        /// </summary>
        public SolmetorCellLocation CellLocation
        {
            get
            {
                // Returns the value given at construction, which may be null if the caller passed
                // null.
                return mCellLocation;
            }
        }
    }//end class SolmetorCellProtectionException
}//end namespace Cognex.InSight
