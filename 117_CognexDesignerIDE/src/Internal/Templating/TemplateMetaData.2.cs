/*
 * Builds a serializable description of a template: the constructor copies the template's profile
 * name, project version, description, tooltip and file format into data-member properties. It also
 * turns the template's list of child type ids into an array of single-field child records. The
 * empty constructor leaves every property unset, to be filled in afterwards.
 */
using System.Linq;
using System.Runtime.Serialization;

namespace Cognex.Designer.IDE.Internal.Templating
{
    [DataContract(Name = "TemplateChildMetaData")]
    public class TemplateChildMetaData
    {
        [DataMember]
        public string ContentTypeId { get; set; }
    }

    [DataContract(Name = "TemplateMetaData")]
    public class TemplateMetaData
    {
        public TemplateMetaData()
        {
        }

        public TemplateMetaData(Template template)
        {
            ApplicationType = template.ProfileName;
            ApplicationVersion = template.ProjectVersionStr;
            Description = template.Description;
            ToolTip = template.Tooltip;
            Format = template.FileFormat;

            // With no child ids, ChildrenMetaData stays null rather than becoming an empty array.
            // Two ids give a two-element array in the same order.
            if (template.ChildrenTypeIds != null)
            {
                ChildrenMetaData = template.ChildrenTypeIds
                    .Select(typeId => new TemplateChildMetaData { ContentTypeId = typeId })
                    .ToArray();
            }
        }

        [DataMember]
        public string ApplicationType { get; set; }

        [DataMember]
        public string ApplicationVersion { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string ToolTip { get; set; }

        [DataMember]
        public TemplateFileFormat Format { get; set; }

        [DataMember]
        public TemplateChildMetaData[] ChildrenMetaData { get; set; }
    }
}
