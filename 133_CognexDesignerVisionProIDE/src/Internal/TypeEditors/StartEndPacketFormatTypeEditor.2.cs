/*
 * Type editor for StartEndFramePacketSplitter values that shows them in the simple view. Attach
 * keeps the incoming splitter, or a new default one if there is none. SetControlProperties gives
 * the view a window manager from the service locator, which enables the Advanced dialog. BindTo
 * binds first and then, if the view holds a different object, assigns the kept splitter through
 * the Value setter, which also sets the view's DataContext.
 */
using System;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.VisionPro.Devices;
using Cognex.ServiceLocator;
using Cognex.Designer.UI.Utils;


namespace Cognex.Designer.VisionPro.IDE.Internal.TypeEditors
{
    [ExportTypeEditor("", typeof(StartEndFramePacketSplitter))]
    public class StartEndPacketFormatTypeEditor : TypeEditor<StartEndPacketFormatModelSimpleView>
    {
        private StartEndFramePacketSplitter _initialValue;

        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            // A null or non-splitter value is replaced by a fresh instance, so BindTo always has a
            // non-null splitter to give the view.
            _initialValue = initialValue as StartEndFramePacketSplitter ?? new StartEndFramePacketSplitter();
        }

        protected override void SetValueDependencyProperty() { ValueProperty = StartEndPacketFormatModelSimpleView.ValueProperty; }

        protected override void SetControlProperties()
        {
            base.SetControlProperties();

            Editor.WindowManager = ServiceLocator.Locator.Current.GetInstance<IWindowManager>();
        }

        public override void BindTo(object source, string path)
        {
            base.BindTo(source, path);
            if (!ReferenceEquals(Editor.Value, _initialValue))
                Editor.Value = _initialValue;
        }
    }
}
