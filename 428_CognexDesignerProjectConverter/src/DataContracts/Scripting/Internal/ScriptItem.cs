/*
 * Holds a script's language, name and stored definition as data-contract members and turns them
 * into a project content object for output. ToSerializableObject builds a ProjectContent named
 * after the script, with a content type id that ScriptService derives from both the name and the
 * language. It then reads the definition out of DefinitionDataState and files it under a "Move to
 * scripting project" entry.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.Core.Services;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using StringExtensions = Cognex.Designer.ProjectConverter.DataContracts.Core.StringExtensions;

namespace Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal
{
    /// <summary>
    /// Represents a script.
    /// </summary>
    [DataContract]
    public class ScriptItem : ICustomSerializable
    {
        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        private ScriptType _scriptType;
        private string _scriptName;
        private DataState _definitionDataState;

        /// <summary>
        /// Represents the script language (e.g. C#, Lua).
        /// </summary>
        [DataMember(Order = 1)]
        public ScriptType ScriptType
        {
            get => _scriptType;
            set => _scriptType = value;
        }

        /// <summary>
        /// Represents the name of the script.
        /// </summary>
        [DataMember(Order = 2)]
        public string ScriptName
        {
            get => _scriptName;
            set => _scriptName = value;
        }

        /// <summary>
        /// Represents the script source code.
        /// </summary>
        [DataMember(Order = 3)]
        public DataState DefinitionDataState
        {
            get => _definitionDataState;
            set => _definitionDataState = value;
        }

        public object ToSerializableObject()
        {
            var content = new ProjectContent(ScriptName, ScriptService.GetContentTypeId(ScriptName, ScriptType), this);

            // DefinitionDataState must hold an IScriptDefinition when this runs, because this
            // direct cast throws InvalidCastException for any other stored type.
            var definition = (IScriptDefinition) DefinitionDataState.GetValue();
            // The definition sits one level down, under a "Definition" key in its own dictionary,
            // not directly in Content.
            content.Content.Add("Move to scripting project", new Dictionary<string, object> {{"Definition", definition}});

            return content;
        }
    }
}
