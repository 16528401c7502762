namespace Cognex.Designer.InSight.IDE.Actions.ResultsQueueConfiguration;

/// <summary>
/// Enumeration that defines the results queue size options.
/// </summary>
public enum QueueSizeOption
{
    /// <summary>
    /// The size will be automatically deduced based on project and environment statistics.
    /// </summary>
    Automatic = 0,

    /// <summary>
    /// The queue will hold only the most recent result.
    /// </summary>
    One = 1,

    /// <summary>
    /// The queue will hold the three most recent results.
    /// </summary>
    Three = 3,

    /// <summary>
    /// The queue will hold the five most recent results.
    /// </summary>
    Five = 5,
}
