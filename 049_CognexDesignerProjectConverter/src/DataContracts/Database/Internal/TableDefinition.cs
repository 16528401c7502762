/*
 * Describes one table: its name, buffer size, columns and the queries that run against it. The
 * constructor starts both arrays empty. Queries are kept out of JSON output but stay in the data
 * contract, and DatabaseDefinition turns each one into its own sub-content.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Database.Internal
{
    [DataContract(Name = "DatabaseTableDefinition")]
    public class TableDefinition
    {
        private int _bufferSize;
        private DataColumn[] _dataColumns;
        private string _name;
        private QueryDefinition[] _queries;

        public TableDefinition()
        {
            DataColumns = new DataColumn[0];
            Queries = new QueryDefinition[0];
        }

        [DataMember(Order = 2)]
        public int BufferSize
        {
            get { return _bufferSize; }
            set { _bufferSize = value; }
        }

        [DataMember(Order = 3)]
        public DataColumn[] DataColumns
        {
            get { return _dataColumns; }
            set { _dataColumns = value; }
        }

        [DataMember(Order = 1)]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// JsonIgnore drops this only from Json.NET output; DataMember still writes it for data
        /// contract serialization.
        /// </summary>
        [DataMember(Order = 4)]
        [JsonIgnore]
        public QueryDefinition[] Queries
        {
            get { return _queries; }
            set { _queries = value; }
        }
    }
}
