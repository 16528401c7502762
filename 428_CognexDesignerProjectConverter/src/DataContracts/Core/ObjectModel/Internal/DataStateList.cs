using Cognex.Designer.ProjectConverter.Core;
using System;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal
{
    /// <summary>
    /// Array counterpart of DataStateDictionary; positions are kept in the output even when a
    /// conversion fails.
    /// </summary>
    [DataContract]
    public class DataStateList : ICustomSerializable
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Holds the device data.
        /// </summary>
        [DataMember(Order = 1)]
        public DataState[] State { get; set; }

        /// <summary>
        /// Gets the object to serialize.
        /// </summary>
        /// <returns>Returns the object to serialize.</returns>
        public object ToSerializableObject()
        {
            //We need to convert the key data states: 
            var converted = new object[this.State.Length];

            // A failed element stays null at its index rather than being removed, so indexes still
            // line up with State. A null State throws before this loop.
            for (var i = 0; i < converted.Length; i++)
            {
                try
                {
                    converted[i] = this.State[i].GetValue();
                }
                catch (Exception ex)
                {
                    Logger.ErrorException($"Error converting data state index {i}", ex);
                }
            }

            return converted;
        }
    }
}
