/*
 * Float property-sheet argument that, when embedded in the sheet, produces an undoable action that
 * applies acquisition settings rather than a plain value. GetEmbeddingInfo builds the float edit
 * expression and packages it with the function argument's name and the sheet value.
 * EmbedAsyncUnsafe passes that action to the owner's property sheet service at the target cell.
 */
using System;
using System.Threading.Tasks;
using Cognex.InSight;
using Cognex.InSight.Controls.ViewModels;

namespace Cognex.Designer.InSight.IDE.ViewModels.Acquisition
{
  public class PropertySheetApplyAcquisitionSettingsFloatArgViewModel : PropertySheetFloatArgViewModel
  {
    public PropertySheetApplyAcquisitionSettingsFloatArgViewModel(PropertySheetArgConfig configuration) : base(configuration)
    {
    }

    public override bool MayDragReference => true;

    public override PropertySheetEmbedArgument GetEmbeddingInfo(PropertySheetArgViewModel.EmbeddingType type)
    {
      var name = "";
      var valueExpr = BuildEditFloat();
      return new PropertySheetEmbedArgument
      {
        Argument = this,
        EmbedAction = new UndoApplyAcquisitionSettingsPropertyAction<double>(this.FunctionArg.Name, name, valueExpr, ValueForSheet)
      };
    }

    protected override async Task EmbedAsyncUnsafe(SolmetorCellLocation location, PropertySheetEmbedArgument embedding)
    {
      // Uses embedding.EmbedAction, so the embedding must come from GetEmbeddingInfo or carry an
      // equivalent action.
      await Owner.PropertySheetService.EmbedArgumentAsync(location, embedding.EmbedAction);
    }
  }
}
