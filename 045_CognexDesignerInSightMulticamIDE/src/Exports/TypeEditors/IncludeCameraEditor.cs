/*
 * A check-box property editor registered under "IncludeCamera", whose IsChecked state carries the
 * edited value and whose label shows a device's trigger mode and delay. Attach takes an
 * InSightDevice from the first option, subscribes weakly to its property changes and fills the
 * label. Device_PropertyChanged refreshes the label only when one of two resource-named properties
 * changes.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports.TypeEditors {
    [global::Cognex.Designer.IDE.TypeEditors.ExportTypeEditor("IncludeCamera", new Type[] { })]
    internal class IncludeCameraEditor : global::Cognex.Designer.IDE.TypeEditors.TypeEditor<CheckBox> {
        // Set only in Attach; it is null when no option is given or the first option is not a
        // device.
        private Cognex.Designer.InSight.Multicam.Device.InSightDevice device;

        public IncludeCameraEditor() {
        }

        public override void Attach(object initialValue, Type expectedDataType, object[] options) {
            base.Attach(initialValue, expectedDataType, options);
            if (options != null && options.Length > 0) {
                this.device = options[0] as Cognex.Designer.InSight.Multicam.Device.InSightDevice;
                // WeakEventManager lets the device raise events to this editor without its
                // reference keeping the editor alive, so no explicit unsubscribe is needed.
                System.Windows.WeakEventManager<Cognex.Designer.InSight.Multicam.Device.InSightDevice, System.ComponentModel.PropertyChangedEventArgs>.AddHandler(this.device, Cognex.Designer.InSight.Multicam.IDE.Properties.Exports.SectionTextFormat0, this.Device_PropertyChanged);
            }
            // Runs even without a device, so the label is then cleared to empty.
            this.triggerMode();
        }

        private void Device_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            string propertyName;
            // Both branches compare against resource strings, and any other property name returns
            // without touching the label.
            if (Cognex.Designer.InSight.Multicam.IDE.Properties.Exports.SectionTextFormat1 == e.PropertyName)
                this.triggerMode();
            else {
                propertyName = e.PropertyName;
                if (Cognex.Designer.InSight.Multicam.IDE.Properties.Exports.SectionTextFormat2 != propertyName)
                    return;
                this.triggerMode();
            }
        }

        // Puts TriggerModeString in slot 0 and Delay in slot 1 of the resource format string.
        private void triggerMode() {
            if (this.device != null)
                this.Editor.Content = string.Format(Cognex.Designer.InSight.Multicam.IDE.Properties.Resources.TriggerMode0TriggerDelay1Ms, (object)this.device.TriggerModeString, (object)this.device.Delay);
            else
                this.Editor.Content = string.Empty;
        }

        // The edited value follows IsChecked rather than the label text.
        protected override void SetValueDependencyProperty() {
            base.ValueProperty = ToggleButton.IsCheckedProperty;
        }
    }
}
