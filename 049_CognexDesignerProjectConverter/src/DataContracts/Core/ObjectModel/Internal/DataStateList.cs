/*
 * Serializes an array of data states as an object array of their values, logging any value that
 * fails to read.
 */
using Cognex.Designer.ProjectConverter.Core;
using System;
using System.Runtime.Serialization;
using NLog;

namespace Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal
{
    [DataContract]
    public class DataStateList : ICustomSerializable
    {
        [DataMember(Order = 1)]
        public DataState[] State { get; set; }

        public DataStateList() => State = new DataState[0];

        public object ToSerializableObject()
        {
            var temp = new object[State.Length];
            for (int i = 0; i < temp.Length; i++)
            {
                // A failed read leaves null at index i, so positions in the result still line up
                // with State.
                try { temp[i] = State[i].GetValue(); }
                catch (Exception x) { _Logger.Error(x, $"error in getting custom value, index: {i}"); }
            }
            return temp;
        }

        private static readonly Logger _Logger = LogManager.GetCurrentClassLogger();
    }
}
