/*
 * Declares an explorer node contract that exposes its scriptable object.
 */
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes
{
    public interface INodeWithScripts
    {
        IScriptableObject ScriptableObject { get; }
    }
}
