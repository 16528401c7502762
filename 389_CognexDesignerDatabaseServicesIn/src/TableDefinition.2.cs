using System.Runtime.Serialization;
using Cognex.Designer.Database;

namespace Cognex.Designer.Database.Services.Internal
{
    /// <summary>
    /// Definition of database table. Including name, columns and buffer size
    /// </summary>
    [DataContract(Name = "DatabaseTableDefinition")]
    public class TableDefinition
    {
        #region Member Variables

        /// <summary>
        /// The DataContract name below, not the class name, identifies this type in serialized
        /// data. Renaming the contract breaks reading data that was saved earlier.
        /// </summary>
        private int m_bufferSize;
        private DataColumn[] m_dataColumnList;
        private string m_name;

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="TableDefinition"/> class.
        /// </summary>
        public TableDefinition()
        {
        }

        /// <summary>
        /// Gets or sets the size of the buffer.
        /// </summary>
        /// <value>
        /// The size of the buffer.
        /// </value>
        [DataMember]
        public int BufferSize
        {
            get
            {
                return m_bufferSize;
            }

            set
            {
                m_bufferSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the data columns.
        /// </summary>
        /// <value>
        /// The data columns.
        /// </value>
        [DataMember]
        public DataColumn[] DataColumns
        {
            get
            {
                return m_dataColumnList;
            }

            set
            {
                m_dataColumnList = value;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [DataMember]
        public string Name
        {
            get
            {
                return m_name;
            }

            set
            {
                m_name = value;
            }
        }
        #endregion
    }
}
