/*
 * Publishes the managed-target behaviour as a public type in the IDE host shell namespace, adding
 * no members, so all of its state and logic come from ManagedTargets.
 */
using Cognex.Diagnostics;
using Cognex.Explorer.Common.Events;
using Cognex.Explorer.Common.Jobs;
using Cognex.Explorer.Common.Targets;
using Cognex.Explorer.Common.Types;
using Cognex.Explorer.Common.Utilities.Logging;
using Cognex.InSight.IDEHost.Shell.Common;
using Cognex.ServiceLocator;
using Cognex.Designer.Controller.Utilities;
using System.ServiceModel;
using Cognex.Utilities.Sdk;
using NLog;
using Cognex.Common;
using Cognex.Explorer.Common.Data;
using Cognex.Explorer.Common.Data.BuildingBlocks.GigEVision;
using Cognex.CogNamer.Client;
using Cognex.InSight.Runtime;
using Cognex.Explorer.Common.Utilities;

namespace Cognex.InSight.Liger.IDEHost.Shell
{
    /// <summary>
    /// The empty body gives only an implicit parameterless constructor, which compiles only while
    /// ManagedTargets offers an accessible parameterless constructor.
    /// </summary>
    public class TargetService : ManagedTargets
    {
    }
}
