/*
 * Data contract with a single ordered member, a list of extra library locations that new instances
 * start as an empty array.
 */
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Templates.IDE.Internal
{
    /// <summary>
    /// Data contract for template settings.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class TemplateSettings
    {
        #region Serializable Properties

        [DataMember(Order = 1)]
        public string[] AdditionalLibraryLocations
        {
            get => _locations;
            set => _locations = value;
        }

        #endregion

        #region Constructors

        public TemplateSettings()
        {
            // DataContractSerializer does not run constructors, so a deserialized instance missing
            // this member can still hold null.
            AdditionalLibraryLocations = new string[0];
        }

        #endregion

        #region Fields

        private string[] _locations;

        #endregion
    }
}
