using Newtonsoft.Json.Linq;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers
{
    /// <summary>
    /// A .NET type described for the completion engine: its name and the object of its members' type texts
    /// (one "!define" entry of CodeCompletionLibrary). No file of the sources holds it; written from its callers.
    /// </summary>
    public class TypeDescriptor
    {
        public TypeDescriptor(string name, JObject jObject)
        {
            Name = name;
            JObject = jObject;
        }

        public string Name { get; }

        public JObject JObject { get; }
    }
}
