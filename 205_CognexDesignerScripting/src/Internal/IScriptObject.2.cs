/*
 * A named script that runs through Invoke with any number of arguments and returns an object.
 */
namespace Cognex.Designer.Scripting.Internal
{
    public interface IScriptObject
    {
        string ScriptName { get; set; }

        bool RethrowException { get; set; }

        object Invoke(params object[] args);
    }
}
