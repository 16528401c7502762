/*
 * A shared, exported document provider that opens editors for ModbusServerBase components. CanOpen
 * accepts only such a component with no path. CreateDocument then builds a
 * ModbusServerDocumentEditor, handing it the mode provider and the imported resolver and window
 * provider, and titles it with the server handle's name. Neither property nor toolbox editor
 * content is supplied.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IDE.Internal.Windows;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Modbus.Internal.Devices;
using Cognex.Designer.Implementation.Tags;

namespace Cognex.Designer.Modbus.IDE.Internal.Documents
{
    [Export(typeof(IDocumentProvider))]
    [Shared]
    public class ModbusServerDocumentProvider : DocumentProvider<ModbusServerBase>
    {
        private readonly IMemoryTagResolver resolver;
        private readonly IDeviceConfigurationWindowProvider deviceConfigurationWindowProvider;

        [ImportingConstructor]
        public ModbusServerDocumentProvider(IDevEnvModeProvider modeProvider, IMemoryTagResolver resolver, IDeviceConfigurationWindowProvider deviceConfigurationWindowProvider)
            : base(modeProvider, false)
        {
            this.resolver = resolver;
            this.deviceConfigurationWindowProvider = deviceConfigurationWindowProvider;
        }

        public override bool CanOpen(IApplicationComponent subject, string path)
        {
            // For example, a ModbusServerBase with path null or "" is accepted, but the same
            // server with a non-empty path is rejected.
            return subject is ModbusServerBase && string.IsNullOrEmpty(path);
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            // This expects a subject that CanOpen accepted. Any other subject yields null here,
            // and reading server.Handle on the next line then fails.
            var server = subject as ModbusServerBase;
            var document = new ModbusServerDocumentEditor(this.ModeProvider, server, resolver, deviceConfigurationWindowProvider) { Subject = subject, Path = path, Title = server.Handle.Name };
            return document;
        }

        protected override EditorContent GetPropertyEdit()
        {
            return null;
        }

        protected override EditorContent GetToolboxEdit()
        {
            return null;
        }
    }
}
