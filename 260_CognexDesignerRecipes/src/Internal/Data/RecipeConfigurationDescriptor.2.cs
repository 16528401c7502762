/*
 * Serializable shape of one group-index entry: configuration name, description and a last-loaded
 * flag, written under the data contract name "Recipe".
 */
using Cognex.Designer.Recipes;
using System.Runtime.Serialization;

namespace Cognex.Designer.Recipes.Internal.Data
{
    [DataContract(Name = "Recipe")]
    public class RecipeConfigurationDescriptor
    {
        private string name;

        private string description;

        private bool isLastLoaded;

        [DataMember]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        [DataMember]
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// EmitDefaultValue = false leaves the member out when it is false, so only entries flagged
        /// true carry it in serialized output.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        internal bool IsLastLoaded
        {
            get
            {
                return this.isLastLoaded;
            }

            set
            {
                this.isLastLoaded = value;
            }
        }
    }
}
