/*
 * Registers the base experimental settings, unchanged, as one shared export.
 */
using System.Composition;

using Cognex.Designer.Core;

namespace Cognex.Designer.Deployer.Internal.Exports
{
    [Export(typeof(ExperimentalSettings))]
    [Shared]
    internal class DeployerExperimentalSettings : ExperimentalSettings
    {
    }
}
