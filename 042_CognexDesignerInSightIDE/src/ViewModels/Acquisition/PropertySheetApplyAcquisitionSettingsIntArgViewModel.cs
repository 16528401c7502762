/*
 * Int property control whose embedding carries an undoable action that applies acquisition
 * settings to capture a preview image. GetEmbeddingInfo builds the action from the argument name,
 * the bank-enables cell reference, the edited expression and the current value. EmbedAsyncUnsafe
 * then hands that action to the owner's property sheet service for the given location. Dragging a
 * reference is always allowed.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Cognex.InSight;
using Cognex.InSight.Controls.ViewModels;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
    /// <summary>The property control to apply acquisition settings to capture preview image.</summary>
    public class PropertySheetApplyAcquisitionSettingsIntArgViewModel : PropertySheetIntArgViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="PropertySheetApplyAcquisitionSettingsIntArgViewModel"/> class.</summary>
        /// <param name="configuration">The property sheet configuration.</param>
        public PropertySheetApplyAcquisitionSettingsIntArgViewModel(PropertySheetArgConfig configuration)
            : base(configuration)
        {
        }

        /// <inheritdoc />
        public override bool MayDragReference => true;

        /// <inheritdoc />
        public override PropertySheetEmbedArgument GetEmbeddingInfo(PropertySheetArgViewModel.EmbeddingType type)
        {
            // The same fixed cell reference is used whatever embedding type is passed in.
            string cellAddress = CellReferenceUtils.BankEnables;
            string newExpression = this.BuildEditInt();
            // The action pairs the new expression text with the current Value cast to int.
            var embedding = new PropertySheetEmbedArgument
            {
                Argument = this,
                EmbedAction = new UndoApplyAcquisitionSettingsPropertyAction<int>(this.FunctionArg.Name, cellAddress, newExpression, (int)this.Value)
            };

            return embedding;
        }

        /// <inheritdoc />
        protected override async Task EmbedAsyncUnsafe(SolmetorCellLocation location, PropertySheetEmbedArgument embedding)
        {
            // Only the prepared action and the location are passed on.
            await this.Owner.PropertySheetService.EmbedArgumentAsync(location, embedding.EmbedAction);
        }
    }
}
