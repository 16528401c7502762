/*
 * Keeps a list of script references and turns it into a dictionary that maps each reference name
 * to the script definition fetched by its handle from the project's ScriptService. Serialization
 * goes through the References array property, which copies into and out of the private list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using NLog;

namespace Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal
{
    [DataContract]
    public class ScriptObjectCollection : ICustomSerializable
    {
        private static readonly Logger _trace = LogManager.GetCurrentClassLogger();
        private List<ScriptReference> _scriptReferences;

        public ScriptObjectCollection()
        {
            _scriptReferences = new List<ScriptReference>();
        }

        /// <summary>
        /// The data contract serializer skips constructors, so without this the list would be null
        /// when the References setter calls Clear.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            _scriptReferences = new List<ScriptReference>();
        }

        [DataMember(Order = 1)]
        public ScriptReference[] References
        {
            // ToArray returns a new array on each get, so edits to the returned array do not
            // change the collection.
            get { return _scriptReferences.ToArray(); }
            set
            {
                _scriptReferences.Clear();
                // AddRange throws ArgumentNullException if the value is null.
                _scriptReferences.AddRange(value);
            }
        }

        public void Add(ScriptReference item)
        {
            _scriptReferences.Add(item);
        }

        /// <summary>
        /// Converts an instance of a script reference collection into an instance of its serializable object
        /// </summary>
        /// <returns>The converted instance</returns>
        public object ToSerializableObject()
        {
            var result = new Dictionary<string, object>();

            var scriptService = Project.GetService<Cognex.Designer.ProjectConverter.Core.Services.ScriptService>();

            foreach (var reference in this.References.NullToEmpty())
            {
                string key = reference.Name;
                int handle = reference.Handle;

                // A handle the service does not know is logged and skipped, so that name is absent
                // from the result and the other references still convert.
                try
                {
                    var definition = scriptService.GetScript(handle);
                    // Dictionary.Add throws ArgumentException on a repeated name, and that
                    // exception is not caught here.
                    result.Add(key, definition);
                }
                catch (KeyNotFoundException ex)
                {
                    _trace.Error(ex, "Unable to obtain script definition for: " + key);
                }
            }
            return result;
        }
    }
}
