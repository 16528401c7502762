/*
 * Data contract for a database table, serialized under the contract name DatabaseTableDefinition.
 * It holds the table's name, a buffer size, its column definitions and its queries. Data contract
 * order puts Name first, although it is declared third. Queries take part in data contract
 * serialization as member four, but JsonIgnore drops them from Json.NET output.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Cognex.Designer.ProjectConverter.DataContracts.Database.Internal
{
    [DataContract(Name = "DatabaseTableDefinition")]
    public class TableDefinition
    {
        private int bufferSize;
        /// <summary>
        /// Neither array is initialized here, so both stay null until a setter or serializer
        /// assigns them.
        /// </summary>
        private DataColumn[] dataColumns;
        private string name;
        private QueryDefinition[] queries;

        [DataMember(Order = 2)]
        public int BufferSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.bufferSize;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.bufferSize = value;
            }
        }

        [DataMember(Order = 3)]
        public DataColumn[] DataColumns
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.dataColumns;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.dataColumns = value;
            }
        }

        /// <summary>
        /// Order 1 makes the table name the first serialized member.
        /// </summary>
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
        /// Because of JsonIgnore, a table written through Json.NET carries no queries; only the
        /// data contract path includes them.
        /// </summary>
        [DataMember(Order = 4)]
        [JsonIgnore]
        public QueryDefinition[] Queries
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.queries;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.queries = value;
            }
        }
    }
}
