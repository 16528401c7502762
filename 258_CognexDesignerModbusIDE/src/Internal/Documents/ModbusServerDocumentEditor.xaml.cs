/*
 * Editor view for a Modbus server document. It passes the mode provider to the DocumentEditor base
 * and binds a view model that CreateViewModel builds from the server model, the tag resolver and
 * the device configuration window provider.
 */
using Cognex.Designer.Devices.IDE.Internal.Windows;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Modbus.IDE.Internal.ViewModels;
using Cognex.Designer.Modbus.Internal.Devices;
using Cognex.Designer.Implementation.Tags;

namespace Cognex.Designer.Modbus.IDE.Internal.Documents
{
    /// <summary>
    /// Interaction logic for ModbusServerDocumentEditor.xaml
    /// </summary>
    public partial class ModbusServerDocumentEditor : DocumentEditor
    {
        public ModbusServerDocumentEditor(IDevEnvModeProvider modeProvider, ModbusServerBase model, IMemoryTagResolver resolver, IDeviceConfigurationWindowProvider deviceConfigurationWindowProvider)
            : base(modeProvider)
        {
            InitializeComponent();
            // This runs after InitializeComponent, so the XAML bindings resolve against this view
            // model.
            this.DataContext = ModbusServerDocumentEditorViewModel.CreateViewModel(model, resolver, deviceConfigurationWindowProvider);
        }
    }
}
