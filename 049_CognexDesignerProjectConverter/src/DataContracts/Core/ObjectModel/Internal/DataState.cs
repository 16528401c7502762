/*
 * Carries one value as serialized bytes, together with the serializer and type identifiers needed
 * to rebuild it, and uses DataIsNull to mark an explicit null. GetValue turns the bytes back into
 * an object through ProjectConverter.Core.Serialization. ToSerializableObject returns that result,
 * and KeyDataState overrides it to pair the value with a name.
 */
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using NLog;

namespace Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal
{
    /// <summary>
    /// Registers KeyDataState as a subtype for both the data-contract serializer and protobuf-net,
    /// so a KeyDataState stored where a DataState is expected keeps its type when read back.
    /// </summary>
    [KnownType(typeof (KeyDataState))]
    [ProtoBuf.ProtoInclude(10, typeof (KeyDataState))]
    [DataContract]
    public class DataState : ICustomSerializable
    {
        #region -- members -----------------------------------------------------------------------------------------

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private bool m_AutoSave;
        private string m_SerializerId;
        private string m_TypeId;
        private byte[] m_Data;
        private bool m_DataIsNull;

        #endregion

        #region -- properties --------------------------------------------------------------------------------------

        /// <summary>
        /// The Order values fix the member sequence in the contract, and AutoSave is the only
        /// member marked as required.
        /// </summary>
        [DataMember(Order = 4, IsRequired = true)]
        public bool AutoSave
        {
            get => m_AutoSave; 
            set => m_AutoSave = value;
        }

        [DataMember(Order = 1)]
        public string SerializerID
        {
            get => m_SerializerId; 
            set => m_SerializerId = value;
        }

        [DataMember(Order = 2)]
        public string TypeID
        {
            get => m_TypeId; 
            set => m_TypeId = value;
        }

        [DataMember(Order = 3)]
        public byte[] Data
        {
            get => m_Data; 
            set => m_Data = value;
        }

        [DataMember(Order = 5)]
        public bool DataIsNull
        {
            get => m_DataIsNull;
            set => m_DataIsNull = value;
        }

        #endregion

        #region -- methods -----------------------------------------------------------------------------------------

        public object GetValue()
        {
            // DataIsNull is checked first, so it wins even when Data holds bytes; when the flag is
            // not set and Data is absent, the result is also null.
            if (DataIsNull) return null;

            if (Data != null)
            {
                return ProjectConverter.Core.Serialization.Deserialize(Data, SerializerID, TypeID);
            }

            return null;
        }

        #endregion


        #region -- methods -----------------------------------------------------------------------------------------

        public virtual object ToSerializableObject()
        {
            return GetValue();
        }

        #endregion
    }
}
