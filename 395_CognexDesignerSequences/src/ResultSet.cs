/*
 * Implements IResultSet as a plain holder whose identity fields are fixed at construction, while
 * the payload stays null until SetData stores it.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Designer.Sequences
{
    public class ResultSet : IResultSet
    {
        private readonly System.Type dataType;
        private readonly string description;
        private readonly string name;
        /// <summary>
        /// The field is readonly, but the dictionary itself is mutable, so callers add child
        /// results directly through SubRecords.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, IResultSet> subRecords;
        private readonly System.DateTime timestamp;
        private object data;

        public ResultSet(
            System.Type dataType,
            string name,
            string description)
        {
            subRecords = new Dictionary<string, IResultSet>();
            this.dataType = dataType;
            this.name = name;
            this.description = description;
            // Records local clock time at construction, and later SetData calls do not update it.
            timestamp = DateTime.Now;
        }

        public System.Type DataType
        {
            get { return dataType; }
        }

        public string Description
        {
            get { return description; }
        }

        public string Name
        {
            get { return name; }
        }

        public System.Collections.Generic.Dictionary<string, IResultSet> SubRecords
        {
            get { return subRecords; }
        }

        public System.DateTime Timestamp
        {
            get { return timestamp; }
        }

        public virtual object GetData()
        {
            return data;
        }

        /// <summary>
        /// Overwrites any previous payload without checking it against DataType.
        /// </summary>
        public void SetData(object data)
        {
            this.data = data;
        }
    }
}
