using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Documents
{
    /// <summary>
    /// The static entry of the document manager that older callers name: it forwards to the
    /// IDocumentManager export, and keeps the document providers registered at startup, which
    /// DocumentSource offers beside the exported ones.
    /// </summary>
    public sealed class DocumentManager : INotifyPropertyChanged
    {
        private static readonly List<IDocumentProvider> registered = new List<IDocumentProvider>();
        private PropertyChangedEventHandler changed;
        private IDocumentManager hooked;

        public static DocumentManager Instance { get; } = new DocumentManager();

        /// <summary>The providers given to RegisterDocumentProvider, read as each enumeration runs.</summary>
        public static IEnumerable<IDocumentProvider> RegisteredProviders
        {
            get
            {
                IDocumentProvider[] copy;
                lock (registered) copy = registered.ToArray();
                foreach (IDocumentProvider provider in copy)
                    yield return provider;
            }
        }

        private static IDocumentManager Current => Locator.Current?.GetInstanceOrDefault<IDocumentManager>();

        /// <summary>Raised with "CurrentDocument" when the manager's current document changes.</summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { Hook(); changed += value; }
            remove { changed -= value; }
        }

        public DocumentEditor CurrentDocument => Current?.CurrentDocument;

        public static void RegisterDocumentProvider(IDocumentProvider documentProvider)
        {
            lock (registered)
                if (documentProvider != null && !registered.Contains(documentProvider))
                    registered.Add(documentProvider);
        }

        public static void OpenEditor(IApplicationComponent objectToEdit, string path = "") => Current?.OpenEditor(objectToEdit, path);

        public static void CloseDocument(DocumentEditor documentEditor) => Current?.CloseDocument(documentEditor);

        public static Window GetMainWindow() => Application.Current?.MainWindow;

        private void Hook()
        {
            IDocumentManager manager = Current;
            if (manager == null || manager == hooked)
                return;
            hooked = manager;
            manager.CurrentDocumentChanged += (s, e) => changed?.Invoke(this, new PropertyChangedEventArgs(nameof(CurrentDocument)));
        }
    }
}
