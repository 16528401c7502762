/*
 * Data contract named LargeObject whose only serialized member is DataType, a System.Type kept in
 * a private field.
 */
using System;
using System.Runtime.Serialization;

namespace Cognex.Designer.Core.Project
{
    [DataContract(Name = "LargeObject")]
    public class LargeObject
    {
        private Type _dataType;

        [DataMember]
        public Type DataType
        {
            get
            {
                return _dataType;
            }
            set
            {
                _dataType = value;
            }
        }
    }
}
