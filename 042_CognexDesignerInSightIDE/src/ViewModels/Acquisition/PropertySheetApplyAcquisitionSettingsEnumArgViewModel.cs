/*
 * Enum argument view model for applying acquisition settings that can be dragged as a reference
 * and embeds itself through an undoable action. GetEmbeddingInfo pairs the argument with an action
 * built from its function argument name, a fixed expression prefix and enum undo parameters, and
 * EmbedAsyncUnsafe later hands that action to the property sheet service.
 */
using System.Linq;
using System.Threading.Tasks;
using Cognex.InSight;
using Cognex.InSight.Controls.ViewModels;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
    public class PropertySheetApplyAcquisitionSettingsEnumArgViewModel : PropertySheetEnumArgViewModel
    {
        public PropertySheetApplyAcquisitionSettingsEnumArgViewModel(PropertySheetArgConfig configuration) : base(configuration)
        {
        }

        public override bool MayDragReference => true;

        public override PropertySheetEmbedArgument GetEmbeddingInfo(EmbeddingType type)
        {
            const string EmbedConstSnippet = "library.acquisition.VisionSensor.ApplyAcquisitionSettings.";

            // Undo parameters come from the argument name, the configured maximum expression
            // length, every enum entry as a code-to-name pair, and the current value.
            var undoData = EditExpressionGenerator.GetEnumUndoParameters(
                this.Name,
                Owner.PropertySheetService.Configuration.MaxExpressionLength,
                this.Enums.Select(it => new System.Collections.Generic.KeyValuePair<int, string>(it.Code, it.Name)),
                this.Value);

            return new PropertySheetEmbedArgument
            {
                Argument = this,
                EmbedAction = new UndoApplyAcquisitionSettingsEnumPropertyAction(
                    this.FunctionArg.Name,
                    EmbedConstSnippet,
                    undoData)
            };
        }

        protected override async Task EmbedAsyncUnsafe(
            SolmetorCellLocation location,
            PropertySheetEmbedArgument embedding)
        {
            // Only completion is awaited; the returned cell range is discarded.
            SolmetorCellRange _ = await Owner.PropertySheetService
                .EmbedArgumentAsync(location, embedding.EmbedAction);
        }
    }
}
