namespace Cognex.Designer.InSight.IDE.Exports.TypeProviders
{
    using System.Composition;

    using Cognex.Designer.Core.Internal.TypeLoader;
    using Cognex.Designer.Database;

    /// <summary>
    /// The common types supported by the IDE.
    /// </summary>
    [Shared]
    [Export("SubTask", typeof(ISupportedTypes))]
    internal class SubTaskSupportedTypes : CommonSupportedTypes
    {
    }
}
