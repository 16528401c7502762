/*
 * Holds a trigger on/off flag and the trigger model.
 */
namespace MivaNix.Acquisition
{
    public interface IAcqTrigger : Cognex.Rbbt.IObject
    {
        bool TriggerEnabled { get; set; }
        AcqTriggerModelConstants TriggerModel { get; set; }
    }
}
