namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
    /// <summary>
    /// Specifies the source of data to use by the job item
    /// </summary>
    public enum CogJobPathType
    {
        /// <summary>
        /// The job item is to be populated from the run time queues.
        /// </summary>
        FromUserQueue = 0,
        /// <summary>
        /// The job item is to be populated from a tool property.
        /// </summary>
        ToolProperty = 1,
    }
}
