/*
 * Names a script language and builds its script definitions, either empty, from a scriptable
 * point, or copied from a prototype.
 */
namespace Cognex.Designer.Scripting.Internal
{
    public interface IScriptLanguage
    {
        string ID { get; }
        string Language { get; }
        IScriptDefinition CreateDefinition(IScriptDefinition protoType);
        IScriptDefinition CreateDefinition(ScriptablePoint scriptPoint);
        IScriptDefinition CreateDefinition();
    }
}
