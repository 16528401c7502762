/*
 * Data contract describing a function by its name, a type name and an array of argument
 * descriptors.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Core.Functions.Internal
{
    [DataContract]
    public class FunctionDescriptor
    {
        [DataMember(Order = 1)]
        public string Name { get; set; }
        [DataMember(Order = 2)]
        public ArgumentDescriptor[] Arguments { get; set; }
        [DataMember(Order = 2)]
        public string TypeName { get; set; }

        /// <summary>
        /// Starting with an empty array lets callers enumerate Arguments without a null check.
        /// </summary>
        public FunctionDescriptor() => Arguments = new ArgumentDescriptor[0];
    }
}
