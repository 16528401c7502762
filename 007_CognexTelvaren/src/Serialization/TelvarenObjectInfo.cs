namespace Cognex.Telvaren.Serialization
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>Holds information about a Telvaren object.</summary>
    [ComVisible(false),
    CLSCompliant(false)]
    public class TelvarenObjectInfo
    {
        /// <summary>Gets or sets the type ID of the object.</summary>
        /// 
        /// <value>A 32-bit integer type ID for the object.</value>
        public int typeId
        {
            get;
            set;
        }

        /// <summary>Gets or sets a Boolean value indicating whether the object has
        /// sub-objects.</summary>
        /// 
        /// <value>A Boolean value that is true if the object has sub-objects, false
        /// otherwise.</value>
        public bool hasSubObjects
        {
            get;
            set;
        }

        /// <summary>Gets or sets the level of the object, to indicate whether the object is
        /// a sub-object of another object.</summary>
        /// 
        /// <value>The level of the object, as an unsigned long integer value.</value>
        public uint objectLevel
        {
            get;
            set;
        }

        /// <summary>Gets or sets the length of the data in the object, if an atomic (i.e.
        /// scalar) object, even if null. Does not include padding or end-of-object
        /// markers.</summary>
        /// 
        /// <value>The length of the data in the object, as an unsigned long integer
        /// value.</value>
        public uint dataLength
        {
            get;
            set;
        }

        /// <summary>Initializes a new instance of the <see cref="TelvarenObjectInfo"></see>
        /// class with default property values.</summary>
        public TelvarenObjectInfo()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="TelvarenObjectInfo"></see>
        /// class with the specified property values.</summary>
        /// 
        /// <param name="typeId">Type identifier (ID) for new instance.</param>
        /// <param name="dataLength">Data length, in bytes, for new instance.</param>
        /// <param name="hasSubObjects">A Boolean value that indicates whether instance has
        /// sub-objects.</param>
        public TelvarenObjectInfo(int typeId, uint dataLength, bool hasSubObjects)
        {
            this.typeId = typeId;
            this.dataLength = dataLength;
            this.hasSubObjects = hasSubObjects;
        }

        /// <summary>Assigns object information of one instance to another
        /// instance.</summary>
        /// 
        /// <param name="other">The instance to use for assignment.</param>
        public void Assign(TelvarenObjectInfo other)
        {
            // Every field is copied, objectLevel included, so the stack slot fully mirrors the
            // caller's info.
            this.typeId = other.typeId;
            this.hasSubObjects = other.hasSubObjects;
            this.objectLevel = other.objectLevel;
            this.dataLength = other.dataLength;
        }
    }
}
