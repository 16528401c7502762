using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.InSight.IDE.StandaloneSpreadsheet;

/// <summary>
/// Creates runners for standalone sheets.
/// </summary>
public interface IStandaloneSheetRunnerFactory : IComponentRunnerFactory
{
    /// <summary>
    /// Creates a runner for the given standalone sheet.
    /// </summary>
    /// <param name="standaloneSheet">The standalone sheet.</param>
    /// <returns>The sheet runner.</returns>
    IStandaloneSheetRunner CreateStandaloneSheetRunner(StandaloneSheet standaloneSheet);
}
