/*
 * Hands out editable values and applies them back, returning a bool and an error message.
 */
namespace Cognex.Telvaren.Data
{
  public interface ITelvarenPropertyEditService
  {
    ITelvarenDynamicValue[] GetEditableValues();
    bool ApplyValues(ITelvarenDynamicValue[] values, bool makeChanges, out string errorMessage);
  }
}
