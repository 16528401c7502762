/*
 * Supplies a combo-box editor for values of the "VProFrameGrabber" type, listing the ports exposed
 * by the injected hardware service. Attach runs the base setup and then fills the list from the
 * service, while SetControlProperties sets which port properties the combo shows and returns.
 */
using System;
using System.Collections;
using System.Windows;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.Implementation;

namespace Cognex.Designer.VisionPro.IDE.Internal.Editors
{
    [ExportTypeEditor("VProFrameGrabber", new Type[] { })]
    class FrameGrabberTypeEditor : ComboBoxEditor
    {
        private readonly IVisionProHardware _hardware;

        [System.Composition.ImportingConstructor]
        public FrameGrabberTypeEditor(IVisionProHardware hardware)
        {
            _hardware = hardware;
        }

        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);
            // The cast means a Ports object that is not enumerable throws InvalidCastException
            // here, while a null one leaves the list empty.
            Editor.ItemsSource = (IEnumerable)_hardware.Ports;
        }

        protected override void SetControlProperties()
        {
            base.SetControlProperties();

            // Each entry shows the port's Name, but the value written back is the port's Opener
            // rather than the port object.
            Editor.DisplayMemberPath = "Name";
            Editor.SelectedValuePath = "Opener";
        }

        protected override void SetValueDependencyProperty()
        {
            base.SetValueDependencyProperty();
        }
    }
}
