using System.Runtime.CompilerServices;

namespace Cognex.InSight.EasyBuilder.ViewModels.EdgeIntelligence
{
    /// <summary>
    /// Subclass of <see cref="Cognex.InSight.Runtime.ViewModels.EdgeIntelligence.EdgeIntelligenceSettingsViewModel"/>
    /// Creating this subclass ensures that one version of Edge Intelligence Settings UI
    /// can be used for Es2 / Vision Pro / TrueSense for Edg Intelligence ML model training and deployment.
    /// </summary>
    public class EasyBuilderEdgeIntelligenceSettingsViewModel: Cognex.InSight.Runtime.ViewModels.EdgeIntelligence.EdgeIntelligenceSettingsViewModel
    {
        /// <summary>
        /// Gets IsEasyBuilder
        /// </summary>
        public override bool IsEasyBuilder { [MethodImpl(MethodImplOptions.NoInlining)] get { return true; } }
    }
}
