/*
 * Describes one script by its type, its name and its stored definition state, and turns it into a
 * ProjectContent entry. The content type id comes from the script service, which uses the name and
 * type. The definition is read from DefinitionDataState and added under "Definition", inside a
 * nested dictionary that is also keyed "Definition".
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using NLog;

namespace Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal
{
    [DataContract]
    public class ScriptItem : ICustomSerializable
    {
        private static readonly Logger _trace = LogManager.GetCurrentClassLogger();

        [DataMember(Order = 1)]
        public ScriptType ScriptType { get; set; }

        [DataMember(Order = 2)]
        public string ScriptName { get; set; }

        [DataMember(Order = 3)]
        public DataState DefinitionDataState { get; set; }

        public object ToSerializableObject()
        {
            var result = new ProjectContent(ScriptName,
                Cognex.Designer.ProjectConverter.Core.Services.ScriptService.GetContentTypeId(ScriptName, ScriptType), this);

            // The cast throws InvalidCastException if the stored value is neither null nor an
            // IScriptDefinition.
            var definition = (IScriptDefinition) DefinitionDataState.GetValue();
            result.Content.Add("Definition", new Dictionary<string, object> {{"Definition", definition}});

            return result;
        }
    }
}
