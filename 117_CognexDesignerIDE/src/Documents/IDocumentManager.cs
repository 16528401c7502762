using System;
using System.Collections.ObjectModel;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ToolWindows.Internal;

namespace Cognex.Designer.IDE.Documents
{
    /// <summary>
    /// Opens the editors of the IDE's documents and shows its tool windows.
    /// </summary>
    public interface IDocumentManager
    {
        event EventHandler CurrentDocumentChanged;

        DocumentEditor CurrentDocument { get; set; }

        ObservableCollection<DocumentEditor> CurrentDocuments { get; }

        /// <summary>The tool windows shown.</summary>
        ObservableCollection<ToolViewModelBase> CurrentToolWindows { get; }

        void RemoveEditor(DocumentEditor editor);

        void CloseDocument(DocumentEditor editor);

        void CloseAllButThis(DocumentEditor editor);

        void OpenEditor(IApplicationComponent source, string path);

        /// <summary>Shows a document that no provider builds (a test host): adds its tab and makes it current.</summary>
        void OpenDocument(DocumentEditor document);

        /// <summary>Whether an object editor or a document provider can open the source's path.</summary>
        bool CanEdit(IApplicationComponent source, string path);

        /// <summary>The open editor of the source's path; with create, one is opened where none is.</summary>
        DocumentEditor GetEditor(IApplicationComponent source, string path, bool create);

        /// <summary>As GetEditor; a protected component's editor is opened with the password its provider unlocks it with.</summary>
        DocumentEditor GetEditor(IApplicationComponent source, string path, bool create, string password);

        void CloseEditor(IApplicationComponent source, string path);

        ToolViewModelBase GetToolWindow(string contentId, bool activate = false);

        void ShowToolWindow(string contentId);

        void CloseToolWindow(ToolViewModelBase toolWindow);

        void StoreDocuments();

        void RestoreDocuments();

        void ResetLayout();

        /// <summary>Writes the docking layout to the named file of the user's configuration folder.</summary>
        void SaveLayout(string layoutName);

        /// <summary>Writes the mode's docking layout; with storeOpenDocuments also the documents open now, to be opened again with it.</summary>
        void SaveLayout(DevEnvMode mode, bool storeOpenDocuments);

        /// <summary>Loads the mode's docking layout (with forceDefault the view's default one); with loadDocuments the documents stored with it are opened again.</summary>
        void LoadLayout(DevEnvMode mode, bool forceDefault, bool loadDocuments);

        /// <summary>Closes every open document.</summary>
        void CloseAllDocuments();

        /// <summary>Loads the current view's default docking layout.</summary>
        void LoadDefaultLayout();
    }
}
