/*
 * Holds a data-contract profile setting whose only member, Name, starts as the StandAlone resource
 * string and may be replaced.
 */
using Cognex.Designer.Core;
using System.Runtime.Serialization;
using Cognex.Designer.Implementation.Properties;

namespace Cognex.Designer.Remote.Project
{
    using Resources = Cognex.Designer.Implementation.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [DataContract(Name=@"ProjectProfileSettings")]
    public class ProjectProfileSettings
    {
        private string _name;

        public ProjectProfileSettings()
        {
            Name = Resources.StandAlone;
        }

        /// <summary>
        /// Only Name is marked as a data member, so it alone is serialized.
        /// </summary>
        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
