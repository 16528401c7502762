/*
 * An immutable record of a new project type's name, description and location, all set once in the
 * constructor.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.ProjectSelection.ViewModel
{
    public class NewProjectType
    {
        public NewProjectType(string name, string description, string location)
        {
            Name = name;
            Description = description;
            Location = location;
        }

        public string Description { get; }
        public string Location { get; }
        public string Name { get; }
    }
}
