using System;
using Newtonsoft.Json;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers
{
    /// <summary>
    /// One completion of the JavaScript completion engine's reply (see CodeCompletionResult): its name, its type
    /// text ("fn(a: number) -> string", "number", ...) and its documentation. No file of the sources holds it;
    /// written from its callers.
    /// </summary>
    public class CodeCompletionItem : IEquatable<CodeCompletionItem>
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "type")]
        public string MemberType { get; set; }

        [JsonProperty(PropertyName = "doc")]
        public string Documentation { get; set; }

        /// <summary>Whether the completion comes from the script being edited; read from the reply's field of that
        /// name (matched without case), which the completion script (a resource no file holds) sends.</summary>
        public bool IsInScript { get; set; }

        public bool Equals(CodeCompletionItem other)
        {
            return other != null && other.Name == Name && other.MemberType == MemberType && other.Documentation == Documentation;
        }

        public override bool Equals(object obj) => Equals(obj as CodeCompletionItem);

        public override int GetHashCode() => (Name ?? string.Empty).GetHashCode() ^ (MemberType ?? string.Empty).GetHashCode();
    }
}
