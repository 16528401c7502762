/*
 * Marks the runtime edge intelligence settings view model as the EasyBuilder variant by overriding
 * IsEasyBuilder, and inherits all other behavior from the base class.
 */
namespace Cognex.InSight.EasyBuilder.ViewModels.EdgeIntelligence;

using Cognex.InSight.EasyBuilder.ResourceData;
using Cognex.InSight.EdgeIntelligence;
using Cognex.InSight.Remoting;
using Cognex.InSight.Designer.Flags;
using Cognex.InSight.Designer.Limits;
using Cognex.InSight.Designer.Resources;
using Cognex.InSight.Designer.Services;
using Cognex.InSight.EdgeIntelligence.Types;
using Cognex.InSight.Runtime.ViewModels.EdgeIntelligence;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Cognex.InSight.Designer.Security;
using Cognex.Mvvm;

public class EasyBuilderEdgeIntelligenceSettingsViewModel : Cognex.InSight.Runtime.ViewModels.EdgeIntelligence.EdgeIntelligenceSettingsViewModel
{
    /// <summary>
    /// Returns a constant true that does not depend on any instance state.
    /// </summary>
    public override bool IsEasyBuilder => true;
}
