/*
 * Carries a tag's name, data type, read-only flag and current value as fields behind get/set
 * properties, each marked as a data member so a data contract serializer includes it when the
 * descriptor is sent to clients.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Tags
{
    /// <summary>
    /// Tag descriptor class used to transfer tag information to clients.
    /// </summary>
    [DataContract(Name = "TagDescriptor")]
    internal class TagDescriptor
    {
        /// <summary>
        /// Typed as object so any tag value fits, but the serializer can only handle runtime types
        /// it knows.
        /// </summary>
        private object currentValue;
        private string dataType;
        private bool isReadOnly;
        private string name;

        /// <summary>
        /// No property validates its input, and null is stored as given.
        /// </summary>
        [DataMember]
        public object CurrentValue
        {
            get
            {
                return this.currentValue;
            }
            set
            {
                this.currentValue = value;
            }
        }

        [DataMember]
        public string DataType
        {
            get
            {
                return this.dataType;
            }
            set
            {
                this.dataType = value;
            }
        }

        [DataMember]
        public bool IsReadOnly
        {
            get
            {
                return this.isReadOnly;
            }
            set
            {
                this.isReadOnly = value;
            }
        }

        [DataMember]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
    }
}
