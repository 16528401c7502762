/*
 * Holds the name, description and location of a new-project choice, set once in the constructor
 * and exposed through read-only properties.
 */
using System.ComponentModel;

namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel
{
    public class NewProjectType
    {
        readonly string _description;
        readonly string _location;
        readonly string _name;

        /// <summary>
        /// No argument is checked, so null values pass straight through to the properties.
        /// </summary>
        public NewProjectType(string name, string description, string location)
        {
            _name = name;
            _description = description;
            _location = location;
        }

        public string Description => _description;

        public string Location => _location;

        public string Name => _name;
    }
}
