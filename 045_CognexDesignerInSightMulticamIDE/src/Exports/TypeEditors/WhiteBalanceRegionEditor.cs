/*
 * Registers the editor for white-balance region properties, binding the generic type editor's
 * value to WhiteBalanceRegionEditControl's ValueProperty through the SetValueDependencyProperty
 * override.
 */
using Cognex.Designer.IDE.TypeEditors;
using System.Composition;
using System.Windows;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports.TypeEditors
{
    [ExportTypeEditor("WhiteBalanceRegion")]
    class WhiteBalanceRegionEditor : TypeEditor<WhiteBalanceRegionEditControl>
    {
        protected override void SetValueDependencyProperty()
        {
            ValueProperty = WhiteBalanceRegionEditControl.ValueProperty;
        }

        public WhiteBalanceRegionEditor()
            : base()
        { }
    }
}
