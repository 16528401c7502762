/*
 * Holds one stored query: its text, typed parameters, row publishing options and how it reacts to
 * parameter changes. ToSerializableObject wraps the object in a ProjectContent with the query
 * content type and the query name as its path. DatabaseDefinition then rewrites that path and adds
 * the owning table name. Several properties are written under different Content names (Parameters
 * as QueryParameters, Text as QueryText), and serialized order follows the Order values 1 to 8,
 * not the declaration order.
 */
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core;

namespace Cognex.Designer.ProjectConverter.DataContracts.Database.Internal
{
    [DataContract]
    public class QueryDefinition : ICustomSerializable
    {
        private bool _autoPublishRows;
        private bool _isUpdateOnParameterValueChangedEnabled;
        private int _numberRowsToPublish;
        private string _name;
        private QueryParameter[] _parameters;
        private bool _reverseIndex;
        private int _waitPeriod;
        private string _text;

        public QueryDefinition()
        {
            // Empty array by default so a query without parameters still yields a collection.
            Parameters = new QueryParameter[0];
        }

        [DataMember(Order = 1)]
        public bool AutoPublishRows
        {
            get { return _autoPublishRows; }
            set { _autoPublishRows = value; }
        }
        /// <summary>
        /// Order 7: written after Text even though it is declared earlier.
        /// </summary>
        [DataMember(Order = 7)]
        [Content("IsUpdateOnParameterValueChangedEnabled")]
        
        public bool IsUpdateOnParameterValueChangedEnabled
        {
            get { return _isUpdateOnParameterValueChangedEnabled; }
            set { _isUpdateOnParameterValueChangedEnabled = value; }
        }

        [DataMember(Order = 2)]
        [Content("NumberRowsToPublish")]
        public int NumberRowsToPublish
        {
            get { return _numberRowsToPublish; }
            set { _numberRowsToPublish = value; }
        }

        [DataMember(Order = 3)]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember(Order = 4)]
        [Content("QueryParameters")]
        public QueryParameter[] Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        [DataMember(Order = 5)]
        [Content("ReverseIndex")]
        public bool ReverseIndex
        {
            get { return _reverseIndex; }
            set { _reverseIndex = value; }
        }
        /// <summary>
        /// Backed by _waitPeriod, and written last in the contract (Order 8).
        /// </summary>
        [DataMember(Order = 8)]
        [Content("ParameterValueChangedWaitPeriod")]
        
        public int ParameterValueChangedWaitPeriod
        {
            get { return _waitPeriod; }
            set { _waitPeriod = value; }
        }
        [DataMember(Order = 6)]
        [Content("QueryText")]
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }


        public object ToSerializableObject()
        {
            // The path set here is only the query name; DatabaseDefinition replaces it with a
            // table-qualified path.
            return new ProjectContent(Name, DatabaseContentTypes.QueryDefinitionContentTypeId, this);
        }
    }
}
