using System.Linq;
using System.Runtime.Serialization;

namespace Cognex.Designer.IDE.Internal.Templating
{
    [DataContract(Name = "TemplateMetaData")]
    public class TemplateMetaData
    {
        // Important Note:
        // This object is serialized by Data Contract Serializer. Make sure
        // you are not introducing any breaking changes that serializer won't
        // be able to deal with. For example properties cannot be write-only,
        // properties can't use ignore attribute, etc.
        // And, most important of all, you can't change data contract namespace
        // without breaking the whole world.

        public TemplateMetaData()
        {
        }

        public TemplateMetaData(Template template)
        {
            ApplicationType = template.ProfileName;
            ApplicationVersion = template.ProjectVersionStr;
            Description = template.Description;
            ToolTip = template.Tooltip;

            // A template with no child type ids leaves ChildrenMetaData null rather than an empty
            // array, so the serialized data holds null and readers must handle it.
            if (template.ChildrenTypeIds == null)
                return;

            // One child entry is created per type id, in the same order; ToArray copies at once,
            // so later changes to the template's ids are not reflected.
            ChildrenMetaData = template.ChildrenTypeIds.Select(typeId => new TemplateChildMetaData() { ContentTypeId = typeId }).ToArray();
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
        public TemplateChildMetaData[] ChildrenMetaData { get; set; }
    }
}
