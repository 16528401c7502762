/*
 * Keeps a list of named script handles and, on serialization, resolves them into a name-to-script
 * dictionary. References copies the list in and out as arrays. OnDeserializing recreates the list
 * because deserialization can skip constructors and field initializers. ToSerializableObject asks
 * the project's ScriptService for each script whose handle is nonzero; a zero handle is skipped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.Core.Services;

namespace Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal
{
    [DataContract]
    public class ScriptObjectCollection : ICustomSerializable
    {
        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        private List<ScriptReference> _references = new List<ScriptReference>();

        [OnDeserializing]
        private void OnDeserializing(StreamingContext context) => _references = new List<ScriptReference>();

        [DataMember(Order = 1)]
        public ScriptReference[] References
        {
            // Returns a copy, so editing the array leaves the collection unchanged; use Add to
            // append.
            get => _references.ToArray();
            set
            {
                _references.Clear();
                // Replaces the whole contents; a null value makes AddRange throw
                // ArgumentNullException.
                _references.AddRange(value);
            }
        }

        public void Add(ScriptReference item) => _references.Add(item);

        public object ToSerializableObject()
        {
            var scriptService = Project.GetService<ScriptService>();

            var dict = new Dictionary<string, object>();

            foreach (var reference in References.NullToEmpty())
            {
                var name = reference.Name;
                var handle = reference.Handle;

                if (handle != 0)
                {
                    try
                    {
                        var script = scriptService.GetScript(handle);

                        // Two references with the same name make Dictionary.Add throw
                        // ArgumentException, which this catch does not handle.
                        dict.Add(name, script);
                    }
                    catch (KeyNotFoundException e)
                    {
                        _logger.ErrorException("The CS script could not be found in the scripting project: " + name, e);
                    }
                }
            }

            return dict;
        }
    }
}
