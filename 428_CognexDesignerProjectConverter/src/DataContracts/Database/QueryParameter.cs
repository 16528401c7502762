/*
 * Data contract for one query parameter: its name, its type name as a string, and whether it
 * accepts null. Data contract order serializes Name, then TypeName, then IsNullable, which differs
 * from the declaration order. A new member would need the next free order number, four.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Cognex.Designer.ProjectConverter.DataContracts.Database
{
    [DataContract]
    public class QueryParameter
    {
        private bool isNullable;
        private string name;
        private string typeName;

        /// <summary>
        /// Order 3 makes this the last serialized member, although it is declared first.
        /// </summary>
        [DataMember(Order = 3)]
        public bool IsNullable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isNullable;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.isNullable = value;
            }
        }

        [DataMember(Order = 1)]
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// The type is kept as plain text; nothing in this class resolves it to a runtime type.
        /// </summary>
        [DataMember(Order = 2)]
        public string TypeName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.typeName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.typeName = value;
            }
        }
    }
}
