/*
 * Turns a component's stored settings into a ProjectContent for serialization, carrying its name,
 * its type and the component itself. It then adds a slash-delimited type path derived from the
 * configured type name, plus a scripts entry. ToSerializableObject reads Configuration,
 * ScriptDefintionDictionary and Scripts, and no other state is shared.
 */
namespace Cognex.Designer.ProjectConverter.DataContracts.Components.Internal
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using NLog;
    using Cognex.Designer.ProjectConverter.Core;
    using Cognex.Designer.ProjectConverter.DataContracts.Core;
    using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel;
    using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
    using Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal;
    using ConfigurationKeys = Cognex.Designer.ProjectConverter.DataContracts.ConfigurationKeys;

    [DataContract]
    public class ComponentConfiguration : ICustomSerializable
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        [DataMember(Order = 1)]
        public string ComponentName { get; set; }

        [DataMember(Order = 2)]
        public string ComponentType { get; set; }

        [XmlIgnore]
        [Content]
        [DataMember(Order = 3)]
        public DataStateDictionary Configuration { get; set; }

        [DataMember(Order = 4)]
        public ScriptObjectCollection Scripts { get; set; }

        [DataMember(Order = 5)]
        public DataStateDictionary ScriptDefintionDictionary { get; set; }

        public object ToSerializableObject()
        {
            ProjectContent serializableObject = new ProjectContent(ComponentName, ComponentType, this);

            if (Configuration.TryGetValue<string>(ConfigurationKeys.ComponentType, out string typeName))
            {
                // Takes the text between the first and last dots of the configured type name; two
                // distinct dots must exist, and the first must not be at the start.
                int genericIndex = typeName.IndexOf('.');
                int lastIndex = typeName.LastIndexOf('.');
                if (genericIndex > 0 && lastIndex > genericIndex)
                {
                    string genericType = typeName.Substring(genericIndex + 1, lastIndex - genericIndex - 1).Replace('.', '/');
                    // For example "A.B.C.D" gives indexes 1 and 5, middle "B.C", and the stored
                    // type name "/B/C/"; a name with one dot adds nothing.
                    typeName = "/" + genericType + '/';
                    serializableObject.Content.Add(Keys.TypeName, typeName);
                }
            }

            // A non-empty script definition dictionary takes precedence; otherwise the Scripts
            // collection is stored under the same key.
            if (ScriptDefintionDictionary != null && ScriptDefintionDictionary.State.Count > 0)
            {
                serializableObject.Content.Add(ConfigurationKeys.Scripts, ScriptDefintionDictionary);
            }
            else
            {
                serializableObject.Content.Add(ConfigurationKeys.Scripts, Scripts);
            }

            return serializableObject;
        }
    }
}
