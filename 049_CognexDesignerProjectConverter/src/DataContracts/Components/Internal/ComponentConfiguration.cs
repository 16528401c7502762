using System;
using System.Linq;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Scripting;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using NLog;

namespace Cognex.Designer.ProjectConverter.DataContracts.Components.Internal
{
    /// <summary>
    /// Data contract for representing design-time instances of components.
    /// </summary>
    [DataContract]
    public class ComponentConfiguration : ICustomSerializable
    {
        /// <summary>
        /// Logger global variable.
        /// </summary>
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Private field that stores the component name.
        /// </summary>
        private string componentName;

        /// <summary>
        /// Gets or sets the name of this component.
        /// </summary>
        [DataMember(Order = 1)]
        public string ComponentName
        {
            get { return componentName; }
            set { componentName = value; }
        }

        /// <summary>
        /// Private field that stores the component type identifier.
        /// </summary>
        private string componentType;

        /// <summary>
        /// Gets or sets the component type for this instance.
        /// </summary>
        [DataMember(Order = 2)]
        public string ComponentType
        {
            get { return componentType; }
            set { componentType = value; }
        }

        /// <summary>
        /// Private field that stores the configuration of this component.
        /// </summary>
        private DataStateDictionary configuration;

        /// <summary>
        /// Gets or sets the component configuration data for this binding.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [Content()]
        [DataMember(Order = 3)]
        public DataStateDictionary Configuration
        {
            get { return configuration; }
            set { configuration = value; }
        }

        /// <summary>
        /// Private field that stores the collection of scripts.
        /// </summary>
        private ScriptObjectCollection scripts;

        /// <summary>
        /// Gets the collection of scripts associated with
        /// this component.
        /// </summary>
        [DataMember(Order = 4)]
        public ScriptObjectCollection Scripts
        {
            get { return scripts; }
            set { scripts = value; }
        }

        /// <summary>
        /// Private field that stores the script definition dictionary.
        /// </summary>
        private DataStateDictionary scriptDefinitionDictionary;

        /// <summary>
        /// Gets or sets the script definition dictionary.
        /// </summary>
        [DataMember(Order = 5)]
        public DataStateDictionary ScriptDefintionDictionary
        {
            get { return scriptDefinitionDictionary; }
            set { scriptDefinitionDictionary = value; }
        }

        #region Methods, Serialization

        /// <summary>
        /// Method that returns a serializable version of this object.
        /// </summary>
        /// <returns>The object that ideally can be properly serialized.</returns>
        public object ToSerializableObject()
        {
            // The content wraps this configuration together with its name and type.
            ProjectContent projectContent = new ProjectContent(ComponentName, ComponentType, this);
            string assemblyName;
            // Only a string stored under AssemblyLocation yields a Scripts entry.
            if (Configuration.TryGetValue<string>("AssemblyLocation", out assemblyName))
            {
                // The dotted segments between the first and last dots become a slash-separated
                // path; for example "a.b.c.dll" gives "b/c".
                int firstDot = assemblyName.IndexOf('.');
                int lastDot = assemblyName.LastIndexOf('.');
                // Needs a dot after the first character and a second dot later; otherwise no
                // Scripts entry is added.
                if (firstDot > 0 && lastDot > firstDot)
                {
                    assemblyName = string.Concat("", assemblyName.Substring(firstDot + 1, lastDot - firstDot - 1).Replace('.', '/'), "");
                    projectContent.Content.Add("Scripts", assemblyName);
                }
            }
            // A non-empty script definition dictionary takes precedence, and MacroDefinitions is
            // then left out.
            if (ScriptDefintionDictionary != null && ScriptDefintionDictionary.State.Count != 0)
            {
                projectContent.Content.Add("ScriptDefinitionDictionary", ScriptDefintionDictionary);
                return projectContent;
            }
            // Added even when Scripts is null.
            projectContent.Content.Add("MacroDefinitions", Scripts);
            return projectContent;
        }
        #endregion
    }
}
