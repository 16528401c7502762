/*
 * Declares one query parameter by name, type name and nullability, written in that order by data
 * contract serialization.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Database
{
    [DataContract]
    public class QueryParameter
    {
        private bool _isNullable;
        private string _name;
        private string typeName;

        [DataMember(Order = 1)]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The type is kept only as a string, with no Type property beside it.
        /// </summary>
        [DataMember(Order = 2)]
        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }

        [DataMember(Order = 3)]
        public bool IsNullable
        {
            get { return _isNullable; }
            set { _isNullable = value; }
        }
    }
}
