/*
 * Chooses which project documents the IDE opens for a user view and edit mode, and adjusts a saved
 * set of open documents. Each method asks the injected component register for components.
 * GetDefaultDocumentsToOpen builds a fresh list of paths. ForceRequiredDocumentOpened adds the
 * first tool block for the spreadsheet view, and FilterOpenedDocuments drops entries that resolve
 * to a ViDi cell workspace configuration; both change the passed OpenDocuments in place.
 */
namespace Cognex.Designer.InSight.Multicam.IDE.Internal {
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.InSight;
    using Cognex.Designer.InSight.Multicam.IDE.Exports;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.Editor.Modes;
    using System.Collections.Generic;
    using System.Linq;
    using System.Composition;
    using Cognex.Designer.WebHMI.Controls;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Designer.Spreadsheet.ViDi;
    
    /// <summary>
    /// Exported through System.Composition under its interface, with the register supplied by the
    /// importing constructor.
    /// </summary>
    [Export(typeof(IDefaultOpenedDocumentsProvider))]
    public class DefaultOpenedDocumentsProvider : IDefaultOpenedDocumentsProvider {
        private readonly IRegister moduleRegister;
        
        [ImportingConstructor()]
        public DefaultOpenedDocumentsProvider(IRegister register) {
            this.moduleRegister = register;
        }
        
        public OpenDocuments GetDefaultDocumentsToOpen(IUserView view, DevEnvMode mode) {
            // Play, Help and Preview modes start with nothing open, and no components are queried.
            if ((mode == DevEnvMode.Play) 
                        || (mode == DevEnvMode.Help)
                        || (mode == DevEnvMode.Preview)) {
                return new OpenDocuments();
            }
            List<string> files = new List<string>();
            // The advanced view adds every Task first and then every tool block, so a task, when
            // one exists, lands at index 0.
            if (view is AdvancedUserView) {
                files.AddRange(this.moduleRegister.FindComponents<Task>().Select(t => t.FullPath()));
                files.AddRange(this.moduleRegister.FindComponents<InSightToolBlock>().Select(t => t.FullPath()));
            }
            if (view is SpreadsheetUserView) {
                // Spreadsheet view opens the first tool block, if at least one tool block exists.
                files.AddRange(new List<string> {
                            this.moduleRegister.FindComponents<InSightToolBlock>().FirstOrDefault()?.FullPath()}.Where(p => p != null));
            }
            // Only the first web page flagged IsDefault is added, for any view, after the
            // view-specific paths.
            string wpPath = this.moduleRegister.FindComponents<WebPage>().FirstOrDefault(wp => wp.IsDefault)?.FullPath();
            if (wpPath != null) {
                files.Add(wpPath);
            }
            OpenDocuments documents = new OpenDocuments(files);
            // Only the first path gets an activation time; with two tasks and one tool block in
            // the advanced view, only the first task returned by the register is stamped.
            if (files.Any()) {
                documents.UpdateLastActivationTime(files[0], System.DateTime.Now);
            }
            return documents;
        }
        
        public OpenDocuments ForceRequiredDocumentOpened(IUserView view, OpenDocuments documents) {
            if (view is SpreadsheetUserView) {
                // A null path means no tool block exists or its FullPath result is null.
                string path = this.moduleRegister.FindComponents<InSightToolBlock>().FirstOrDefault()?.FullPath();
                if (path == null) {
                    return documents;
                }
                // Exact, case-sensitive path match; an entry already present keeps its existing
                // timestamp.
                if (documents.Documents.Any(document => (document.Item1 == path))) {
                    return documents;
                }
                documents.Documents.Add((path, System.DateTime.Now));
                return documents;
            }
            return documents;
        }
        
        public void FilterOpenedDocuments(OpenDocuments documents) {
            documents.Documents.RemoveAll(d => {
                        IApplicationComponent component = null;
                        try {
                            // If GetComponent throws, the exception is swallowed and component
                            // stays null, so the entry is kept.
                            component = this.moduleRegister.GetComponent(d.Item1);
                        }
                        catch (System.Exception) {
                        }
                        return component is ViDiCellWorkspaceConfiguration;
                    });
        }
    }
}
