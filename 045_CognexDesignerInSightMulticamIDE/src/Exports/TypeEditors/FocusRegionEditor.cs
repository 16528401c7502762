using Cognex.Designer.InSight.Multicam.Device;
using Cognex.Designer.IDE.TypeEditors;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports.TypeEditors
{
    /// <summary>
    /// Editor used to add a Roi to an InSight SmartCam
    /// </summary>
    [ExportTypeEditor("FocusRegion")]
    class FocusRegionEditor : TypeEditor<FocusRegionEditControl>
#pragma warning restore CS0618
    {
        /// <summary>
        /// Marked to override if the API defines a correct attribute to use.
        /// </summary>
        protected override void SetValueDependencyProperty()
        {
            // Binds the base editor to the control's dependency property so the edited value flows
            // back to the property grid.
            base.ValueProperty = FocusRegionEditControl.ValueProperty;
        }

        /// <summary>
        /// A public parameterless constructor is kept so the editor can be created through its
        /// export attribute.
        /// </summary>
        public FocusRegionEditor() : base()
        {
        }
    }
}
