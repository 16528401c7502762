/*
 * Reads audit trail settings from the "$HwAccess/Settings" entry of a proto project's state
 * dictionary. When the file also holds an "Audit" object, Load passes that dictionary to the
 * MemoryTagService as its "AuditTrail" extension. Save writes the service under
 * "Content/AuditTrail", with Settings as its content.
 */
namespace Cognex.Designer.ProjectConverter.Core.Services;

public class AuditTrailService : IApplicationService, ICustomSerializable
{
    private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

    private DataContracts.AuditTrail.AuditTrailSettings mSettings;

    public void Load(ProtoProjectFile file)
    {
        DataContracts.Core.ObjectModel.Internal.DataStateDictionary stateDictionary = file.LoadObject<DataContracts.Core.ObjectModel.Internal.DataStateDictionary>("StateDictionary");
        // When the settings key is absent, Load returns before reading the Audit object, so the
        // extension is registered only for projects that have settings.
        if (!stateDictionary.TryGetValue("$HwAccess/Settings", out this.mSettings))
        {
            return;
        }

        if (!file.ContainsObject("Audit"))
        {
            return;
        }

        // A failure while loading the Audit object is logged and not rethrown, and the settings
        // already read are kept.
        try
        {
            DataContracts.Core.ObjectModel.Internal.DataStateDictionary dataStateDictionary = file.LoadObject<DataContracts.Core.ObjectModel.Internal.DataStateDictionary>("Audit");

            Project.GetService<MemoryTagService>().Extensions.Add("AuditTrail", dataStateDictionary);
        }
        catch (System.Exception exception)
        {
            AuditTrailService.Logger.ErrorException("Unable to load Audit trail settings.", exception);
        }
    }

    public void Save(JsonProjectFile file)
    {
        file.SaveObject(this, "Content/AuditTrail");
    }

    /// <summary>
    ///     Gets information specify how to record the audit trail.
    /// </summary>
    [Content]
    public DataContracts.AuditTrail.AuditTrailSettings Settings => this.mSettings;

    public object ToSerializableObject()
    {
        return new DataContracts.Core.ProjectContent("Content/AuditTrail", "AuditTrail", this);
    }
}
