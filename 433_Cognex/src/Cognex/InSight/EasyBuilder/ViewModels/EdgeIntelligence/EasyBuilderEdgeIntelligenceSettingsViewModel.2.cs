/*
 * Supplies the EasyBuilder variant of the edge intelligence settings view model: it overrides
 * IsEasyBuilder to return true and keeps a reference to an EasyBuilderApplicationViewModel.
 */
using System.Runtime.CompilerServices;
using Cognex.InSight.Internal;
using Cognex.InSight.Runtime.ViewModels.EdgeIntelligence;
using Cognex.Mvvm;

namespace Cognex.InSight.EasyBuilder.ViewModels.EdgeIntelligence
{
    /// <inheritdoc />
    public class EasyBuilderEdgeIntelligenceSettingsViewModel : EdgeIntelligenceSettingsViewModel
    {
        /// <summary>
        /// Readonly, so it can only be set in a constructor or a field initializer.
        /// </summary>
        private readonly EasyBuilderApplicationViewModel _application;

        /// <inheritdoc />
        public override bool IsEasyBuilder => true;
    }
}
