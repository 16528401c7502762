/*
 * Type editor for StartEndFramePacketSplitter properties that shows the simple packet format view.
 * Attach captures the splitter, SetControlProperties gives the view a window manager, and BindTo
 * pushes the captured splitter into the view after the base binding.
 */
using Cognex.Designer.VisionPro.Devices;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.VisionPro.IDE.Internal.TypeEditors
{
    [ExportTypeEditor("", typeof(StartEndFramePacketSplitter))]
    public class StartEndPacketFormatTypeEditor : TypeEditor<StartEndPacketFormatModelSimpleView>
    {
        private StartEndFramePacketSplitter _modelValue;

        public override void Attach(object initialValue, System.Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            // A null or non-splitter initial value is replaced by a new default splitter.
            _modelValue = initialValue as StartEndFramePacketSplitter ?? new StartEndFramePacketSplitter();
        }

        protected override void SetValueDependencyProperty()
        {
            ValueProperty = StartEndPacketFormatModelSimpleView.ValueProperty;
        }

        protected override void SetControlProperties()
        {
            base.SetControlProperties();

            Editor.WindowManager = Locator.Current.GetInstance<IWindowManager>();
        }

        public override void BindTo(object source, string path)
        {
            base.BindTo(source, path);

            // Assigning through the view's property also sets its DataContext; this relies on
            // Attach having run first, otherwise _modelValue is still null.
            if (Editor.Value != _modelValue)
                Editor.Value = _modelValue;
        }
    }
}
