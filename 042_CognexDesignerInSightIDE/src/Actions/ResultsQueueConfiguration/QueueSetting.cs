namespace Cognex.Designer.InSight.IDE.Actions.ResultsQueueConfiguration;

/// <summary>
/// Enumeration that defines the strategy for how results will be collected for the sensor.
/// </summary>
public enum QueueSetting
{
    /// <summary>
    /// Describes a strategy where no results will be collected
    /// </summary>
    Disabled,

    /// <summary>
    /// Describes a strategy where only PASS results will be collected
    /// </summary>
    PassResults,

    /// <summary>
    /// Describes a strategy where only FAIL results will be collected
    /// </summary>
    FailResults,

    /// <summary>
    /// Describes a strategy where both PASS and FAIL results will be collected
    /// </summary>
    PassAndFailResults,
}
