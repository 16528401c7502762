/*
 * A combo-box type editor that lists the ports from VisionProHardware.Ports, showing each item's
 * DisplayName while the edited value is the item's PortName.
 */
using System;
using System.Windows.Controls;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.VisionPro.Internal.Devices;

namespace Cognex.Designer.VisionPro.IDE
{
    internal class FrameGrabberTypeEditor : ComboBoxEditor
    {
        public FrameGrabberTypeEditor()
            : base()
        {
        }

        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);
            // The list is assigned after base.Attach has run, so every attach refills it from the
            // current port collection.
            Editor.ItemsSource = VisionProHardware.Ports;
        }

        protected override void SetControlProperties()
        {
            base.SetControlProperties();
            Editor.DisplayMemberPath = "DisplayName";

            Editor.SelectedValuePath = "PortName";
        }

        protected override void SetValueDependencyProperty()
        {
            base.SetValueDependencyProperty();
        }
    }
}
