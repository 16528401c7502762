using System.Collections.Generic;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers
{
    /// <summary>
    /// What the completion providers complete against: the script point being edited, the project's tags and
    /// functions, and the zone the script runs in. No file of the sources holds it; written from its callers.
    /// </summary>
    public class ScriptContext
    {
        public ScriptContext(ScriptablePoint scriptablePoint, IEnumerable<ITag> tags, IEnumerable<FunctionDescriptor> functions, string zone)
        {
            ScriptablePoint = scriptablePoint;
            Tags = tags ?? new ITag[0];
            Functions = functions ?? new FunctionDescriptor[0];
            Zone = zone;
        }

        public ScriptablePoint ScriptablePoint { get; }

        public IEnumerable<ITag> Tags { get; }

        public IEnumerable<FunctionDescriptor> Functions { get; }

        public string Zone { get; }
    }
}
