namespace Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal
{
    using System.Runtime.Serialization;

    using Cognex.Designer.ProjectConverter.Core;

    using NLog;

    /// <summary>
    ///     Defines a serializable state wrapper around a single object item.
    /// </summary>
    [DataContract]
    [KnownType(typeof(KeyDataState))]
    [ProtoBuf.ProtoInclude(10, typeof(KeyDataState))]
    public class DataState : ICustomSerializable
    {
        /// <summary>
        ///     The local logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        ///     Gets or sets a value indicating whether the parent state wrapper should auto save the state
        ///     or defer persistence until told to do so specifically.
        /// </summary>
        [DataMember(Order = 4, IsRequired = true)]
        public bool AutoSave { get; set; }

        /// <summary>
        ///     Gets or sets the identifier of the serializer used to serialize and deserialize the state.
        /// </summary>
        [DataMember(Order = 1)]
        public string SerializerID { get; set; }

        /// <summary>
        ///     Gets or sets the identifier of the state type.
        /// </summary>
        [DataMember(Order = 2)]
        public string TypeID { get; set; }

        /// <summary>
        ///     Gets or sets the data.
        /// </summary>
        [DataMember(Order = 3)]
        public byte[] Data { get; set; }

        /// <summary>
        /// Tells a stored null value apart from missing data; when set, GetValue returns null even
        /// if Data holds bytes.
        /// </summary>
        [DataMember(Order = 5)]
        public bool DataIsNull { get; set; }

        /// <summary>
        ///     Gets the deserialized object, or null when no data is stored.
        /// </summary>
        /// <returns>Deserialized object</returns>
        public object GetValue()
        {
            // Either flag or absent bytes means no value, so the serializer is never called with
            // null data.
            if (this.DataIsNull || this.Data == null)
            {
                return null;
            }

            // SerializerID picks the serializer and TypeID the target type; both must match the
            // ones used when Data was written.
            return Serialization.Deserialize(this.Data, this.SerializerID, this.TypeID);
        }

        /// <summary>
        /// Virtual so subclasses such as KeyDataState can return another shape; the base returns
        /// the deserialized value itself, not the wrapper.
        /// </summary>
        public virtual object ToSerializableObject()
        {
            return this.GetValue();
        }
    }
}
