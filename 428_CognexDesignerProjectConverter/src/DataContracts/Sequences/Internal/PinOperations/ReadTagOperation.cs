/*
 * Data contract for a pin operation that reads a tag, identified only by its serialized tag name.
 */
using System;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal.PinOperations
{
    [DataContract]
    public class ReadTagOperation
    {
        public ReadTagOperation()
        {
            
        }

        [DataMember(Order = 1)]
        public String TagName { get; set; }
    }
}
