/*
 * Reads scripting settings from the "$CShScript/Settings" entry of a proto project's state
 * dictionary. Save writes the service under "Content/CShScript", with Settings as its content.
 */
namespace Cognex.Designer.ProjectConverter.Core.Services;

public class CSharpScriptService : IApplicationService, ICustomSerializable
{
    private DataContracts.Scripting.Internal.ScriptSettings mSettings;

    /// <summary>
    ///     Gets the scripting settings.
    /// </summary>
    [Content]
    public DataContracts.Scripting.Internal.ScriptSettings Settings => this.mSettings;

    /// <inheritdoc />
    public void Load(ProtoProjectFile file)
    {
        DataContracts.Core.ObjectModel.Internal.DataStateDictionary stateDictionary = file.LoadObject<DataContracts.Core.ObjectModel.Internal.DataStateDictionary>("StateDictionary");
        // The result of TryGetValue is not checked, so a missing key does not stop Load or raise
        // an error.
        stateDictionary.TryGetValue("$CShScript/Settings", out this.mSettings);
    }

    /// <inheritdoc />
    public void Save(JsonProjectFile file)
    {
        // This path matches the first path that ToSerializableObject gives to ProjectContent.
        file.SaveObject(this, "Content/CShScript");
    }

    /// <inheritdoc />
    public object ToSerializableObject()
    {
        return new DataContracts.Core.ProjectContent("Content/CShScript", "Content/CShScript", this);
    }
}
