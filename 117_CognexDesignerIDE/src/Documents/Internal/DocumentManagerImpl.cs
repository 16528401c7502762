using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Composition;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.ToolWindows.Internal;

namespace Cognex.Designer.IDE.Documents.Internal
{
    /// <summary>
    /// The IDE's one document manager: opens an editor for a component's path through the first
    /// object editor or document provider that can open it, keeps one editor per component and
    /// path, tracks the current document, and shows the tool windows by their id. An editor's
    /// ContentId is "component|path" (see <see cref="Subject.ParseContentId"/>).
    /// </summary>
    [Export(typeof(IDocumentManager))]
    [Shared]
    internal class DocumentManagerImpl : IDocumentManager
    {
        private readonly IDocumentSource documentSource;

        private readonly Dictionary<Subject, DocumentEditor> documents = new Dictionary<Subject, DocumentEditor>();

        private readonly List<Subject> storedDocuments = new List<Subject>();

        private Subject? storedCurrentDocument;

        private DocumentEditor currentDocument;

        [ImportingConstructor]
        public DocumentManagerImpl(IDocumentSource documentSource, IRegister register)
        {
            this.documentSource = documentSource;
            this.Register = register;
            this.CurrentDocuments = new ObservableCollection<DocumentEditor>();
            this.CurrentDocuments.CollectionChanged += this.OnDocumentsChanged;
            this.CurrentToolWindows = new ObservableCollection<ToolViewModelBase>();
            register.ComponentRemoving += this.OnComponentRemoving;
        }

        public event EventHandler CurrentDocumentChanged;

        private IRegister Register { get; }

        public ObservableCollection<DocumentEditor> CurrentDocuments { get; }

        /// <summary>The tool windows shown, in the order they were first shown.</summary>
        public ObservableCollection<ToolViewModelBase> CurrentToolWindows { get; }

        /// <summary>
        /// Setting a document makes it the current one and activates it (also when it already was
        /// the current one, so it comes to the front).
        /// </summary>
        public DocumentEditor CurrentDocument
        {
            get { return this.currentDocument; }
            set
            {
                if (!ReferenceEquals(this.currentDocument, value))
                {
                    if (this.currentDocument != null)
                    {
                        this.currentDocument.IsCurrentDocument = false;
                        this.currentDocument.IsActive = false;
                    }
                    this.currentDocument = value;
                    this.CurrentDocumentChanged?.Invoke(this, EventArgs.Empty);
                }
                value?.Activate();
            }
        }

        public void OpenEditor(IApplicationComponent source, string path)
        {
            if (source == null)
            {
                return;
            }
            // An object editor that can open the object handles it; otherwise a document is opened.
            IObjectEditor objectEditor = this.documentSource.ObjectEditors.FirstOrDefault(e => e.CanOpen(source, path));
            if (objectEditor != null)
            {
                objectEditor.Open(source, path);
                return;
            }
            this.GetEditor(source, path, true);
        }

        /// <summary>Shows a document that no provider builds (a test host): adds its tab and makes it current.</summary>
        public void OpenDocument(DocumentEditor document)
        {
            if (document == null)
            {
                return;
            }
            document.DocumentManager = this;
            if (!this.CurrentDocuments.Contains(document))
            {
                this.CurrentDocuments.Add(document);
            }
            this.CurrentDocument = document;
        }

        public bool CanEdit(IApplicationComponent source, string path)
        {
            return source != null
                && (this.documentSource.ObjectEditors.Any(e => e.CanOpen(source, path))
                    || this.documentSource.DocumentProviders.Any(p => p.CanOpen(source, path)));
        }

        public DocumentEditor GetEditor(IApplicationComponent source, string path, bool create)
        {
            return this.GetEditor(source, path, create, null);
        }

        public DocumentEditor GetEditor(IApplicationComponent source, string path, bool create, string password)
        {
            var subject = new Subject { Source = source, Path = path };
            DocumentEditor document;
            if (!this.documents.TryGetValue(subject, out document))
            {
                if (!create || source == null)
                {
                    return null;
                }
                // The first provider, in the order of the exports, that can open it builds the editor.
                IDocumentProvider provider = this.documentSource.DocumentProviders.FirstOrDefault(p => p.CanOpen(source, path));
                if (provider == null)
                {
                    return null;
                }
                document = password != null && provider is IProtectedDocumentProvider protectedProvider
                    ? protectedProvider.CreateDocument(source, path, password)
                    : provider.CreateDocument(source, path);
                if (document == null)
                {
                    return null;
                }
                document.ContentId = subject.ContentId;
                document.Provider = provider;
                document.DocumentManager = this;
                this.documents.Add(subject, document);
            }
            if (!this.CurrentDocuments.Contains(document))
            {
                this.CurrentDocuments.Add(document);
            }
            this.CurrentDocument = document;
            return document;
        }

        public void CloseEditor(IApplicationComponent source, string path)
        {
            DocumentEditor document;
            if (this.documents.TryGetValue(new Subject { Source = source, Path = path }, out document))
            {
                document.Remove();
            }
        }

        /// <summary>Forgets the editor (its component and path get a new editor the next time).</summary>
        public void RemoveEditor(DocumentEditor editor)
        {
            foreach (Subject key in this.documents.Where(d => ReferenceEquals(d.Value, editor)).Select(d => d.Key).ToList())
            {
                this.documents.Remove(key);
            }
        }

        /// <summary>Takes the editor's tab away; the last one opened of the others becomes current.</summary>
        public void CloseDocument(DocumentEditor editor)
        {
            this.CurrentDocuments.Remove(editor);
            if (ReferenceEquals(this.currentDocument, editor))
            {
                this.CurrentDocument = this.CurrentDocuments.LastOrDefault();
            }
        }

        public void CloseAllButThis(DocumentEditor editor)
        {
            DocumentManagerExtensions.CloseAllButThis(this, editor);
        }

        /// <summary>
        /// The shown tool window of that id, or a new one from the exported tool windows; with
        /// activate, it is made visible in the layout.
        /// </summary>
        public ToolViewModelBase GetToolWindow(string contentId, bool activate = false)
        {
            if (string.IsNullOrEmpty(contentId))
            {
                return null;
            }
            ToolViewModelBase toolWindow = this.CurrentToolWindows.FirstOrDefault(t => string.Equals(t.ContentId, contentId, StringComparison.OrdinalIgnoreCase));
            if (toolWindow == null)
            {
                toolWindow = this.documentSource.CreateToolWindow(contentId);
                if (toolWindow == null)
                {
                    return null;
                }
                if (string.IsNullOrEmpty(toolWindow.ContentId))
                {
                    toolWindow.ContentId = contentId;
                }
                this.CurrentToolWindows.Add(toolWindow);
            }
            if (activate)
            {
                toolWindow.IsLayoutVisible = true;
            }
            return toolWindow;
        }

        public void ShowToolWindow(string contentId)
        {
            this.GetToolWindow(contentId, true);
        }

        public void CloseToolWindow(ToolViewModelBase toolWindow)
        {
            this.CurrentToolWindows.Remove(toolWindow);
        }

        /// <summary>Remembers the open documents and the current one, for <see cref="RestoreDocuments"/>.</summary>
        public void StoreDocuments()
        {
            this.storedDocuments.Clear();
            this.storedDocuments.AddRange(this.CurrentDocuments.Select(d => this.documents.FirstOrDefault(p => ReferenceEquals(p.Value, d)).Key).Where(s => s.Source != null));
            this.storedCurrentDocument = this.storedDocuments.Cast<Subject?>().FirstOrDefault(s => ReferenceEquals(this.documents[s.Value], this.currentDocument));
        }

        /// <summary>Opens again the documents stored (of the components that still exist), the current one last.</summary>
        public void RestoreDocuments()
        {
            foreach (Subject subject in this.storedDocuments.Where(s => this.Register.Exists(s.Source.Handle.Name)))
            {
                this.GetEditor(subject.Source, subject.Path, true);
            }
            if (this.storedCurrentDocument.HasValue && this.Register.Exists(this.storedCurrentDocument.Value.Source.Handle.Name))
            {
                this.GetEditor(this.storedCurrentDocument.Value.Source, this.storedCurrentDocument.Value.Path, true);
            }
            this.storedDocuments.Clear();
            this.storedCurrentDocument = null;
        }

        /// <summary>
        /// Closes every document and tool window, so the layout starts again from the view's
        /// default (its panes come back through <see cref="GetToolWindow"/> as it loads).
        /// </summary>
        public void ResetLayout()
        {
            foreach (DocumentEditor document in this.CurrentDocuments.ToList())
            {
                document.Remove();
            }
            this.CurrentToolWindows.Clear();
        }

        public void SaveLayout(string layoutName)
        {
            var dockingManager = Cognex.ServiceLocator.Locator.Current.GetInstance<Cognex.Designer.IDE.Internal.IDevEnvViewManager>()?.DockingManager;
            if (dockingManager == null)
            {
                return;
            }
            var file = new System.IO.FileInfo(System.IO.Path.Combine(Cognex.ServiceLocator.Locator.Current.GetInstance<Cognex.Designer.Core.Project.IApplicationFolders>().GetPrivateUserDataFolder(true), "configuration", layoutName));
            file.Directory?.Create();
            new Xceed.Wpf.AvalonDock.Layout.Serialization.XmlLayoutSerializer(dockingManager).Serialize(file.FullName);
        }

        public void SaveLayout(Cognex.Designer.Editor.Modes.DevEnvMode mode, bool storeOpenDocuments)
        {
            (Cognex.ServiceLocator.Locator.Current.GetInstance<Cognex.Designer.IDE.Internal.IDevEnvViewManager>() as Cognex.Designer.IDE.Internal.DevEnvViewManager)?.SaveView(mode, storeOpenDocuments);
        }

        public void LoadLayout(Cognex.Designer.Editor.Modes.DevEnvMode mode, bool forceDefault, bool loadDocuments)
        {
            (Cognex.ServiceLocator.Locator.Current.GetInstance<Cognex.Designer.IDE.Internal.IDevEnvViewManager>() as Cognex.Designer.IDE.Internal.DevEnvViewManager)?.LoadView(mode, forceDefault, loadDocuments);
        }

        public void CloseAllDocuments()
        {
            foreach (DocumentEditor document in this.CurrentDocuments.ToList())
            {
                document.Remove();
            }
        }

        public void LoadDefaultLayout()
        {
            (Cognex.ServiceLocator.Locator.Current.GetInstance<Cognex.Designer.IDE.Internal.IDevEnvViewManager>() as Cognex.Designer.IDE.Internal.DevEnvViewManager)?.LoadDefaultView();
        }

        private void OnDocumentsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // No tab left: no current document.
            if ((e.Action == NotifyCollectionChangedAction.Reset || e.Action == NotifyCollectionChangedAction.Remove) && this.CurrentDocuments.Count == 0)
            {
                this.CurrentDocument = null;
            }
        }

        /// <summary>Closes every editor of a component that is being removed (on the UI thread).</summary>
        private void OnComponentRemoving(object sender, ComponentEventArgs e)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher != null && !dispatcher.CheckAccess())
            {
                dispatcher.Invoke(new Action(() => this.OnComponentRemoving(sender, e)));
                return;
            }
            foreach (Subject key in this.documents.Keys.Where(k => k.Source?.Handle?.Name == e.Handle.Name).ToArray())
            {
                this.CloseEditor(key.Source, key.Path);
            }
        }

        /// <summary>A document's component and path: the key of its editor.</summary>
        internal struct Subject : IEquatable<Subject>
        {
            public IApplicationComponent Source { get; set; }

            public string Path { get; set; }

            /// <summary>The editor's id in the layout: "component|path".</summary>
            public string ContentId => Source.Handle.Name + "|" + Path;

            /// <summary>
            /// The subject of a ContentId: "Cam1|Tools/Blob" gives the component Cam1 and the path
            /// Tools/Blob; an id whose component is not registered gives a subject without source.
            /// </summary>
            public static Subject ParseContentId(IRegister register, string contentId)
            {
                int separator = contentId?.IndexOf('|') ?? -1;
                if (separator < 0 || !register.Exists(contentId.Substring(0, separator)))
                {
                    return default(Subject);
                }
                return new Subject { Source = register.GetComponent(contentId.Substring(0, separator)), Path = contentId.Substring(separator + 1) };
            }

            public bool Equals(Subject other)
            {
                return ReferenceEquals(Source, other.Source) && string.Equals(Path, other.Path);
            }

            public override bool Equals(object obj) => obj is Subject other && Equals(other);

            public override int GetHashCode()
            {
                return (Source == null ? 0 : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(Source)) ^ (Path ?? string.Empty).GetHashCode();
            }
        }
    }
}
