/*
 * Gives the default, minimum and maximum value of a scalar setting as a double, keyed by a
 * ScalarPropertyConstants id, and says whether that setting is present.
 */
namespace MivaNix.Acquisition
{
    public interface IAcqSettingInfo : Cognex.Rbbt.IObject
    {
        double DefaultValue(ScalarPropertyConstants id);
        double MinValue(ScalarPropertyConstants id);
        double MaxValue(ScalarPropertyConstants id);
        bool IsPresent(ScalarPropertyConstants id);
    }
}
