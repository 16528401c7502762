/*
 * Document provider for Modbus servers, exported through composition as one shared instance. The
 * IDE asks CanOpen whether the provider handles a subject and path, then calls CreateDocument to
 * build a ModbusServerDocumentEditor titled with the server's handle name. The memory tag resolver
 * imported at construction is handed to every editor it creates, and from there to the editor's
 * view model.
 */
namespace Cognex.Designer.Modbus.IDE.Internal.Documents
{
    using System.Composition;

    using Cognex.Designer.Core;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.ToolWindows;
    using Cognex.Designer.Implementation.Tags;
    using Cognex.Designer.Modbus.Internal.Devices;
    using Cognex.Designer.Modbus.Internal.Helpers;

    [Export(typeof(IDocumentProvider))]
    [Shared]
    public class ModbusServerDocumentProvider : DocumentProvider<ModbusServerBase>
    {
        #region Fields
        private readonly IMemoryTagResolver _resolver;

        #endregion

        [ImportingConstructor]
        public ModbusServerDocumentProvider(IDevEnvModeProvider modeProvider, IMemoryTagResolver resolver)
            : base(modeProvider, false)
        {
            this._resolver = resolver;
        }

        #region Public Methods and Operators

        /// <summary>
        /// Accepts only a ModbusServerBase subject with a null or empty path; any other path is
        /// refused even for a server.
        /// </summary>
        public override bool CanOpen(IApplicationComponent subject, string path)
        {
            return subject is ModbusServerBase && string.IsNullOrEmpty(path);
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            // The subject is expected to have passed CanOpen already, so it is treated as a
            // ModbusServerBase here and its handle name becomes the title.
            ModbusServerBase model = subject as ModbusServerBase;
            var result = new ModbusServerDocumentEditor(this.ModeProvider, model, this._resolver)
            {
                Subject = subject,
                Path = path,
                Title = model.Handle.Name,
            };
            return result;
        }
        #endregion

        #region Other Methods

        /// <summary>
        /// Returns null, as GetToolboxEdit below does: these documents supply no property-editing
        /// or toolbox content.
        /// </summary>
        protected override EditorContent GetPropertyEdit()
        {
            return null;
        }

        protected override EditorContent GetToolboxEdit()
        {
            return null;
        }
        #endregion

    }
}
