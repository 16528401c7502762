/*
 * Keeps one shared registry of open document editors and tool windows for a WPF docking layout,
 * and routes requests to open, close and activate them. A request to edit a component at a path
 * goes first to MEF-imported object editors. If none accepts it, it goes to registered document
 * providers, whose editors are cached by a source-and-path key, added to the visible collection
 * and made current. Changing the current document rewires the property-browser and toolbox tool
 * windows to that document's provider content. SetDockManager must run before editors are opened,
 * because it supplies the docking manager and composes the object editors from the development
 * modules.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Documents.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.UI.Utils;

using NLog;

using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;

using LogManager = Cognex.Designer.Core.SystemLog;

namespace Cognex.Designer.IDE.Documents
{
    /// <summary>
    /// The static methods all act on Instance, so another instance made with the public constructor
    /// would hold its own state that they never touch.
    /// </summary>
    public sealed class DocumentManager : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the same text that GetContentId places between a source's handle name and its
        /// path.
        /// </summary>
        public const String Separator = "__*#sep#*__";

        #region Data members
        /// <summary>
        /// Maps each source-and-path key to its editor. An entry survives CloseDocument taking the
        /// editor out of CurrentDocuments and goes only through RemoveEditor, so GetEditor can hand
        /// back the same editor again.
        /// </summary>
        private readonly Dictionary<Subject, DocumentEditor> documents;
        private readonly ObservableCollection<ToolViewModelBase> toolWindows;
        private readonly DocumentLayoutSerializer serializer;
        private readonly List<IDocumentProvider> documentProviders;
        /// <summary>
        /// Maps names given to RegisterToolWindow to the types CreateToolWindow instantiates;
        /// lookups here are case-sensitive.
        /// </summary>
        private readonly Dictionary<String, Type> toolWindowTypes;
        /// <summary>
        /// Subjects of the editors that were cached when test mode was switched on, reopened when
        /// it is switched off.
        /// </summary>
        private readonly List<Subject> testModeDocuments;
        private static readonly DocumentManager instance = new DocumentManager();
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private ObservableCollection<DocumentEditor> documentsCollection;
        private CompositionContainer compositionContainer;
        private DocumentEditor currentDocument;
        private DockingManager dockingManager;
        /// <summary>
        /// Backing delegate for PropertyChanged, changed only through the compare-and-swap loops in
        /// the event accessors.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Filled by ComposeParts in Initialize. It stays null until SetDockManager has run, so
        /// CanEdit and OpenEditor need that call first.
        /// </summary>
        [ImportMany(typeof(IObjectEditor))]
        private List<Lazy<IObjectEditor>> objectEditors;
        #endregion

        #region Constructors
        [MethodImpl( MethodImplOptions.NoInlining )]
        public DocumentManager ()
        {
            this.documents = new Dictionary<Subject, DocumentEditor>();
            this.toolWindows = new ObservableCollection<ToolViewModelBase>();
            this.serializer = new DocumentLayoutSerializer();
            this.documentProviders = new List<IDocumentProvider>();
            this.toolWindowTypes = new Dictionary<String, Type>();
            this.testModeDocuments = new List<Subject>();

            // Going through the private setter attaches OnDocumentsChanged to the new collection.
            this.CurrentDocuments = new ObservableCollection<DocumentEditor>();

            Host.Register.ComponentRemoving += OnComponentRemoving;
        }
        #endregion

        #region Public methods
        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            add
            {
                var original = this.propertyChanged;
                var attempts = default(PropertyChangedEventHandler);
                var copy = default(PropertyChangedEventHandler);

                // Lock-free add: the handler is combined onto a snapshot, which is published only
                // if the field still holds that snapshot. If another thread changed the field
                // meanwhile, CompareExchange returns the newer delegate and the loop retries on
                // it, so no concurrent subscription is lost.
                do
                {
                    attempts = original;
                    copy = (PropertyChangedEventHandler) Delegate.Combine(attempts, value);

                    original = Interlocked.CompareExchange(ref this.propertyChanged, copy, attempts);
                }
                while(original != attempts);
            }
            [MethodImpl( MethodImplOptions.NoInlining )]
            remove
            {
                var original = this.propertyChanged;
                var attempts = default(PropertyChangedEventHandler);
                var copy = default(PropertyChangedEventHandler);

                // Same retry loop as add, using Delegate.Remove; removing a handler that is not
                // subscribed leaves the delegate unchanged.
                do
                {
                    attempts = original;
                    copy = (PropertyChangedEventHandler) Delegate.Remove(attempts, value);

                    original = Interlocked.CompareExchange(ref this.propertyChanged, copy, attempts);
                }
                while(original != attempts);
            }
        }
        #endregion

        #region Properties
        public static DocumentManager Instance
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                return DocumentManager.instance;
            }
        }

        public DocumentEditor CurrentDocument
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                return this.currentDocument;
            }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set
            {
                // When no document is current, the change is always applied and announced, even if
                // value is null again. Otherwise Equals decides whether the tool windows are
                // rewired and PropertyChanged is raised.
                if(this.currentDocument == null || !this.currentDocument.Equals(value))
                {
                    this.currentDocument = value;

                    // Tool windows are rewired before listeners hear of the change, so
                    // PropertyChanged handlers already see the new content in place.
                    this.OnCurrentDocumentChanged(this.currentDocument);

                    this.NotifyPropertyChanged("CurrentDocument");
                }

                // Activate runs on every non-null assignment, also when the document was already
                // current, so setting it again activates it again.
                if(value != null)
                    value.Activate();
            }
        }

        public ObservableCollection<DocumentEditor> CurrentDocuments
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                return this.documentsCollection;
            }
            [MethodImpl( MethodImplOptions.NoInlining )]
            private set
            {
                // Reassigning the same collection returns early so the handler is not attached
                // twice.
                if(this.documentsCollection == value)
                    return;

                if(this.documentsCollection != null)
                    this.documentsCollection.CollectionChanged -= OnDocumentsChanged;

                this.documentsCollection = value;

                if(this.documentsCollection != null)
                    this.documentsCollection.CollectionChanged += OnDocumentsChanged;
            }
        }

        public ObservableCollection<ToolViewModelBase> CurrentToolWindows
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                return this.toolWindows;
            }
        }

        public IEnumerable<LayoutFloatingWindowControl> FloatingWindows
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                // Needs SetDockManager to have run, since dockingManager is null before that.
                return this.dockingManager.FloatingWindows;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Returns true when the caller may go on (nothing unsaved, Don't Save, or every save
        /// succeeded). Returns false on Cancel, on an unknown dialog result, or when any save
        /// fails.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static bool ApplyUnsavedChanges(List<DocumentEditor> docsNotSaved = null)
        {
            // If not provided, get out all documents list
            if(docsNotSaved == null)
                docsNotSaved = Instance.CurrentDocuments.Where(a => a.ContentChanged).ToList();

            // No documents to save
            if(docsNotSaved.Count == 0)
                return true;

            // Only the titles go to the dialog, and the chosen result applies to the whole list.
            var result = UnsavedChangesDialog.ShowUnsavedChanges(docsNotSaved.Select(a => a.Title).ToArray());

            switch(result)
            {
                case SaveDialogResult.Save:
                    List<DocumentEditor> errors = new List<DocumentEditor>();
                    // Every document is tried even after one fails. A false return or any
                    // exception counts as a failure, and the exception is not rethrown.
                    foreach(var doc in docsNotSaved)
                    {
                        try
                        {
                            var ok = doc.ApplyChanges();

                            if(!ok)
                                errors.Add(doc);
                        }
                        catch(Exception)
                        {
                            errors.Add(doc);
                        }
                    }
                    if(errors.Count > 0)
                    {
                        // Braces in titles are doubled so String.Format does not read them as
                        // format items; Environment.NewLine is the only argument supplied.
                        MessageBoxHelper.ShowError(String.Format("ERR_PROBLEM_SAVING_FILE_D" + String.Join(Environment.NewLine, errors.Select(a => a.Title.Replace("{", "{{").Replace("}", "}}"))) + "ERR_PROBLEM_CONTINUE_CLOSE_FILE", Environment.NewLine), "ERR_PROBLEM_SAVING_FILE");

                        // Activate the first document that has any problem
                        var firstDoc = errors.First();
                        // BeginInvoke queues the activation on the document's dispatcher, so it
                        // runs after this method has returned instead of during it.
                        firstDoc.Dispatcher.BeginInvoke(new Action(firstDoc.Activate));

                        return false;
                    }
                    
                    return true;

                case SaveDialogResult.DontSave:
                    return true;

                case SaveDialogResult.Cancel:
                    return false;

                default:
                    return false;
            }
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public static void CloseAllDocuments()
        {
            DocumentManager.CloseAllDocumentsButThis(null);
        }

        /// <summary>
        /// CloseAllDocuments passes null here so that no document matches the one kept open.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static void CloseAllDocumentsButThis(DocumentEditor editorToKeepOpen)
        {
            // Iterates over a copy because removing a document can change CurrentDocuments while
            // the loop runs.
            var documents = Instance.CurrentDocuments.ToList();

            foreach(var document in documents)
            {
                if(!document.Equals(editorToKeepOpen))
                    document.Remove();
            }
        }

        /// <summary>
        /// Asks document providers first and object editors second, the reverse of OpenEditor.
        /// Reports true on the first yes, without saying which of them would open the subject.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static Boolean CanEdit(IApplicationComponent subject, String path = "")
        {
            // Search all registered document providers and ask if
            // one of them can open the required documents.
            foreach(var provider in DocumentManager.Instance.documentProviders)
            {
                if(!provider.CanOpen(subject, path))
                    continue;

                return true;
            }

            // If a document cannot be opened by any document provider
            // use the registered object editors.
            foreach(var editor in DocumentManager.Instance.objectEditors)
            {
                // Some object editors might depend from assemblies
                // that where created in later versions and not all
                // clients contain all object editors. In those cases
                // a FileNotFoundException will be thrown during the
                // lazy creation of the exported object.
                var canOpen = false;

                try
                {
                    // Reading Value creates the editor instance on first access, and later reads
                    // reuse that instance.
                    canOpen = editor.Value.CanOpen(subject, path);
                }
                catch(System.IO.FileNotFoundException)
                {
                    continue;
                }

                if(!canOpen)
                    continue;

                return true;
            }

            return false;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public static void CloseEditor(IApplicationComponent objectToEdit, String path = "")
        {
            // Builds the same key that GetEditor stores, so the path must match exactly, with null
            // and empty paths counting as different.
            var subject = default(Subject);

            subject.Source = objectToEdit;
            subject.Path = path;

            if(!DocumentManager.Instance.documents.ContainsKey(subject))
                return;

            var document = DocumentManager.Instance.documents[subject];

            DocumentManager.logger.Trace("Closing F:{0}, P:{1}", subject.Source.Handle.Name, subject.Path);

            // Only Remove is called on the editor here; this method leaves the dictionary entry
            // itself alone.
            document.Remove();
        }

        /// <summary>
        /// Switching on records every cached subject, closes the open editors not visible in test
        /// mode and flags the rest. Switching off reopens the recorded subjects, clears the record
        /// and unflags the open editors.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static void EnableTestMode(Boolean testModeEnabled)
        {
            if(testModeEnabled)
            {
                foreach(var key in DocumentManager.Instance.documents.Keys)
                    DocumentManager.Instance.testModeDocuments.Add(key);
            }
            else
            {
                // The recorded subjects are reopened in the reverse of the order they were read
                // from the dictionary keys.
                DocumentManager.Instance.testModeDocuments.Reverse();

                foreach(var document in DocumentManager.Instance.testModeDocuments)
                    DocumentManager.OpenEditor(document.Source, document.Path);

                DocumentManager.Instance.testModeDocuments.Clear();
            }

            // Works on a snapshot because CloseEditor may take editors out of CurrentDocuments
            // during the loop; an editor closed here still gets TestModeActive set.
            var openEditors = Instance.CurrentDocuments.ToList();

            foreach(var openEditor in openEditors)
            {
                if(testModeEnabled && !openEditor.IsVisibleInTestMode)
                    DocumentManager.CloseEditor(openEditor.Subject as IApplicationComponent, openEditor.Path);

                openEditor.TestModeActive = testModeEnabled;
            }

            // Tool windows are only flagged, never closed, in either mode.
            var toolWindows = Instance.CurrentToolWindows.ToList();
            foreach(var toolWindow in toolWindows)
                toolWindow.TestModeActive = testModeEnabled;
        }

        /// <summary>
        /// Returns the cached editor for the key, or one created by the first provider that accepts
        /// it. Either way it is added to CurrentDocuments and to the dictionary if missing, then
        /// made current. Returns null, changing nothing, when no provider accepts the request.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static DocumentEditor GetEditor(IApplicationComponent objectToEdit, String path)
        {
            var subject = default(Subject);

            subject.Source = objectToEdit;
            subject.Path = path;

            var document = default(DocumentEditor);

            if(DocumentManager.Instance.documents.ContainsKey(subject))
                document = DocumentManager.Instance.documents[subject];

            if(document == null)
            {
                // Search all registered document providers and ask if
                // one of them can open the required documents.
                var provider = default(IDocumentProvider);

                foreach(var searcher in DocumentManager.Instance.documentProviders)
                {
                    if(!searcher.CanOpen(objectToEdit, path))
                        continue;

                    provider = searcher;

                    // Jump outer loop
                    break;
                }

                // Guard
                if(provider == null)
                    return null;

                // If one of the registered document providers can open the document
                // then create the new document and add it to the loaded documents.
                document = provider.CreateDocument(objectToEdit, path);

                // ContentId joins handle name and path: for handle name Main and path Items it is
                // Main__*#sep#*__Items.
                document.ContentId = DocumentManager.GetContentId(subject);
                document.Provider = provider;
            }

            // A cached editor closed earlier through CloseDocument is added back to the visible
            // collection here.
            if(!DocumentManager.Instance.CurrentDocuments.Contains(document))
                DocumentManager.Instance.CurrentDocuments.Add(document);

            if(!DocumentManager.Instance.documents.ContainsKey(subject))
                DocumentManager.Instance.documents.Add(subject, document);

            DocumentManager.Instance.CurrentDocument = document;

            return document;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public static Window GetMainWindow()
        {
            return Window.GetWindow(DocumentManager.Instance.dockingManager);
        }

        /// <summary>
        /// Returns the named tool window, reusing an open instance that is still in the docking
        /// layout, otherwise creating a new one from the registered type. Returns null for an empty
        /// name or an unregistered one.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static ToolViewModelBase GetToolWindow(String toolWindowName)
        {
            if(String.IsNullOrEmpty(toolWindowName))
                return null;

            if(DocumentManager.logger.IsDebugEnabled)
                DocumentManager.logger.Debug("Creating TW:{0}", toolWindowName);

            // The layout search matches ContentId case-sensitively, whereas the loop below matches
            // Name ignoring case.
            var isInLayout = DocumentManager.ContainsLayoutItem(DocumentManager.Instance.DockingManager.Layout, toolWindowName);

            // Iterates a copy because a stale entry is removed from CurrentToolWindows inside the
            // loop.
            foreach(var toolWindow in Instance.CurrentToolWindows.ToList())
            {
                if(String.Compare(toolWindowName, toolWindow.Name, true) != 0)
                    continue;

                // The tool window is still part of the layout,
                // so the existing instance is activated.
                if(isInLayout)
                {
                    toolWindow.Activate();
                    return toolWindow;
                }

                // The layout already removed the tool window,
                // so the stale instance is dropped.
                Instance.CurrentToolWindows.Remove(toolWindow);
                break;
            }

            // Reached when no window of that name is open or the stale one was dropped; the fresh
            // instance is then added and activated.
            var window = DocumentManager.CreateToolWindow(toolWindowName);

            if(window == null)
                return null;

            Instance.CurrentToolWindows.Add(window);
            window.Activate();

            return window;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public static void LoadDefaultLayout()
        {
            DocumentManager.Instance.serializer.LoadLayout("DefaultLayout");
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public static void LoadLayout(String layoutName)
        {
            DocumentManager.Instance.serializer.LoadLayout(layoutName);
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public static void SaveLayout(String layoutName)
        {
            DocumentManager.Instance.serializer.SaveLayout(layoutName);
        }

        /// <summary>
        /// Unlike GetEditor, this does not add the editor to the source-and-path dictionary, so
        /// CloseEditor and OnComponentRemoving cannot find it.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static void OpenDocument(DocumentEditor documentEditor)
        {
            if(!DocumentManager.Instance.CurrentDocuments.Contains(documentEditor))
                DocumentManager.Instance.CurrentDocuments.Add(documentEditor);

            DocumentManager.Instance.CurrentDocument = documentEditor;
        }

        /// <summary>
        /// Object editors are asked before document providers. The first one that accepts opens the
        /// object and nothing else runs. A null object returns at once.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static void OpenEditor(IApplicationComponent objectToEdit, String path = "")
        {
            if(objectToEdit == null)
                return;

            // Search all registered object editors and ask if
            // one of them can open the required documents.
            foreach(var editor in DocumentManager.Instance.objectEditors)
            {
                // Reading Value creates the exported editor on first use; an editor whose
                // assembly cannot be loaded is skipped.
                var canOpen = false;

                try
                {
                    canOpen = editor.Value.CanOpen(objectToEdit, path);
                }
                catch(System.IO.FileNotFoundException)
                {
                    continue;
                }

                if(!canOpen)
                    continue;

                // Value was already created by the CanOpen call above, so Open goes to the same
                // instance.
                editor.Value.Open(objectToEdit, path);

                // Once the first registered editor
                // has handled the request, jump out
                // of the loop and end the function.
                return;
            }

            // If a object editor cannot be found that supports the
            // editing of the given object, open a document editor.
            DocumentManager.GetEditor(objectToEdit, path);
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public static void RegisterDocumentProvider(IDocumentProvider documentProvider)
        {
            // Providers are kept in registration order, and the first to accept wins in GetEditor
            // and CanEdit; adding the same provider twice is allowed.
            DocumentManager.Instance.documentProviders.Add(documentProvider);
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public static void RegisterToolWindow(String toolName, Type type)
        {
            // A duplicate name throws instead of replacing the type, while names differing only in
            // case become separate entries.
            if(Instance.toolWindowTypes.ContainsKey(toolName))
                throw new Exception("DOCK_NAME_ALREADY_REG (" + toolName + ")");

            Instance.toolWindowTypes.Add(toolName, type);
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public static void SetDockManager(DockingManager dockingManager)
        {
            // The docking manager is stored before composition, and each further call replaces
            // both the editor list and the composition container.
            Instance.dockingManager = dockingManager;
            DocumentManager.Instance.Initialize();
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public static void ShowToolWindow(String toolWindowName)
        {
            DocumentManager.GetToolWindow(toolWindowName);
        }
        #endregion

        #region Internal properties
        internal DockingManager DockingManager
        {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get
            {
                return this.dockingManager;
            }
        }
        #endregion

        #region Internal methods
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static void CloseDocument(DocumentEditor documentEditor)
        {
            // Only takes the editor out of the visible collection. Its dictionary entry stays
            // until RemoveEditor runs, which keeps the editor reusable by GetEditor.
            DocumentManager.Instance.CurrentDocuments.Remove(documentEditor);
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        internal static void RemoveEditor(IApplicationComponent objectToEdit, String path = "")
        {
            var subject = new Subject {Source = objectToEdit, Path = path};

            // An absent key is ignored, since Dictionary.Remove just returns false for it.
            DocumentManager.Instance.documents.Remove(subject);
        }
        #endregion

        #region Private methods
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void Initialize()
        {
            // A fresh list is set before composition, and ImportMany then fills it with one lazy
            // export per IObjectEditor found.
            this.objectEditors = new List<Lazy<IObjectEditor>>();

            // Compose object editors found in the development modules.
            var catalogs = new AggregateCatalog();

            // Each development module's library assembly becomes one catalog, so only editors
            // exported from those assemblies are found.
            foreach(var applicationModule in Host.Addins.DevelopmentModules)
                catalogs.Catalogs.Add(new AssemblyCatalog(applicationModule.Library));

            this.compositionContainer = new CompositionContainer(catalogs);
            this.compositionContainer.ComposeParts(this);
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        private static ToolViewModelBase CreateToolWindow(String name)
        {
            if(!DocumentManager.Instance.toolWindowTypes.ContainsKey(name))
            {
                DocumentManager.logger.Warn("DOCK_NAME_NOT_REG (" + name + ")");
                return null;
            }

            // Activator.CreateInstance needs a public parameterless constructor, and the cast
            // throws if the registered type is not a ToolViewModelBase.
            return (ToolViewModelBase) Activator.CreateInstance(DocumentManager.Instance.toolWindowTypes[name]);
        }
        #endregion

        #region Event Handlers
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void OnDocumentsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Guard: No tabs left
            if((e.Action == NotifyCollectionChangedAction.Reset || e.Action == NotifyCollectionChangedAction.Remove) && this.CurrentDocuments.Count == 0)
            {
                this.CurrentDocument = null;
                return;
            }
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        private static Boolean ContainsLayoutItem(ILayoutContainer container, String name)
        {
            foreach(var element in container.Children)
            {
                var subcontainer = element as ILayoutContainer;

                if(subcontainer != null && DocumentManager.ContainsLayoutItem(subcontainer, name))
                    return true;

                var window = element as LayoutAnchorable;

                // Guard: Not a valid element
                if(window == null)
                    continue;

                // Guard: Not a valid window
                if(window.ContentId == null)
                    continue;

                // Guard: Not our window
                if(!window.ContentId.Equals(name))
                    continue;

                // Name matches window ContentId
                return true;
            }

            return false;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        private void OnComponentRemoving(Object sender, ComponentEventArgs e)
        {
            // Calls from other threads are handed synchronously to the docking manager's
            // dispatcher, so closing runs on that thread while the raising thread waits. This
            // needs SetDockManager to have run.
            if(!Instance.dockingManager.Dispatcher.CheckAccess())
            {
                Action action = () => this.OnComponentRemoving(sender, e);
                Instance.dockingManager.Dispatcher.Invoke(action);
                return;
            }

            // Make a local copy of the documents array,
            // which is required to avoid run-time errors
            // when a document is closed within the closing
            // event of the document itself.
            var documents = this.documents.Keys.ToArray();

            for(var index = 0; index < documents.Length; index++)
            {
                var key = documents[index];

                // Matches by handle name only, so every cached editor of the removed component is
                // closed, whatever its path.
                if(key.Source.Handle.Name != e.Handle.Name)
                    continue;

                DocumentManager.CloseEditor(key.Source, key.Path);
            }
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        private void OnCurrentDocumentChanged(DocumentEditor document)
        {
            var propertyBrowserEdit = default(EditorContent);
            var toolboxEdit = default(EditorContent);

            if(document != null && document.Provider != null)
            {
                // The casts require the provider to return EditorContent or null.
                propertyBrowserEdit = (EditorContent) document.Provider.GetOrCreatePropertyEdit();
                toolboxEdit = (EditorContent) document.Provider.GetOrCreateToolboxEdit();

                if(propertyBrowserEdit != null)
                {
                    propertyBrowserEdit.ActiveEditor = document;
                    propertyBrowserEdit.ActivePath = document.Path;
                    propertyBrowserEdit.ActiveSubject = document.Subject;
                }

                if(toolboxEdit != null)
                {
                    toolboxEdit.ActiveEditor = document;
                    toolboxEdit.ActivePath = document.Path;
                    toolboxEdit.ActiveSubject = document.Subject;
                }
            }

            foreach(var window in this.toolWindows)
            {
                if(window == null)
                    continue;

                // Tool windows are picked by these two ContentId values, and any other window is
                // left alone.
                if(window.ContentId == "PropertyBrowserTool")
                {
                    // Content being replaced has its ActiveSubject cleared so it no longer points
                    // at the previous document; content that stays is not reset.
                    if(window.Content != null && !window.Content.Equals(propertyBrowserEdit))
                        ((EditorContent) window.Content).ActiveSubject = null;

                    window.Content = propertyBrowserEdit;
                }
                else if(window.ContentId == "ToolboxTool")
                {
                    if(window.Content != null && !window.Content.Equals(toolboxEdit))
                        ((EditorContent) window.Content).ActiveSubject = null;

                    window.Content = toolboxEdit;
                }
            }
        }
        #endregion

        #region Structures
        /// <summary>
        /// Key of the documents dictionary. Default struct equality compares Source with Equals and
        /// Path as strings, so both must match.
        /// </summary>
        internal struct Subject
        {
            public IApplicationComponent Source { get; set; }
            public String Path { get; set; }
        }
        #endregion

        private static String GetContentId(Subject subject)
        {
            // The leading String.Empty adds nothing, and the separator literal equals the
            // Separator constant; a null Source would throw here.
            return String.Format("{0}{1}{2}{3}", String.Empty, subject.Source.Handle.Name, "__*#sep#*__", subject.Path);
        }

        private void NotifyPropertyChanged(String info)
        {
            // Raises PropertyChanged with the given property name when any handler is attached.
            if(this.propertyChanged != null)
                this.propertyChanged(this, new PropertyChangedEventArgs(info));
        }
    }
}
