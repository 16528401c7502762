/*
 * The BankSelection type is edited with a LightBankEditControl, whose own ValueProperty is mapped
 * as the editor's value, and the constructor does no extra setup.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Exports.TypeEditors
{
    using Cognex.Designer.IDE.TypeEditors;

    /// <summary>
    /// This is the type editor for BankSelection.
    /// </summary>
    [ExportTypeEditor("BankSelection")]
    internal class BankSelectionEditor : TypeEditor<LightBankEditControl>
    {
        public BankSelectionEditor()
        {
        }

        protected override void SetValueDependencyProperty()
        {
            this.ValueProperty = LightBankEditControl.ValueProperty;
        }
    }
}
