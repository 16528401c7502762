/*
 * Editor document for a Modbus server. After the XAML is loaded, it builds its view model from the
 * server model and the memory tag resolver through
 * ModbusServerDocumentEditorViewModel.CreateViewModel. It then binds that view model as
 * DataContext, so every binding in the markup resolves against it.
 */
namespace Cognex.Designer.Modbus.IDE.Internal.Documents
{
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.Implementation.Tags;
    using Cognex.Designer.Modbus.IDE.Internal.ViewModels;
    using Cognex.Designer.Modbus.Internal.Devices;
    using Cognex.Designer.Modbus.Internal.Helpers;

    /// <summary>
    /// Interaction logic for ModbusServerDocumentEditor.xaml
    /// </summary>
    public partial class ModbusServerDocumentEditor : DocumentEditor
    {
        #region Constructors
        public ModbusServerDocumentEditor(IDevEnvModeProvider modeProvider, ModbusServerBase model, IMemoryTagResolver resolver)
            : base(modeProvider)
        {
            this.InitializeComponent();
            this.DataContext = ModbusServerDocumentEditorViewModel.CreateViewModel(model, resolver);
        }
        #endregion
    }
}
