using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.ToolWindows;

namespace Cognex.Designer.IDE.Documents
{
    /// <summary>
    /// Base of the document providers that open the documents of one component type T. The
    /// property and toolbox panels are built once per provider and then reused.
    /// </summary>
    public abstract class DocumentProvider<T> : IDocumentProvider
    {
        private readonly bool _includeDerivedTypes = true;
        private EditorContent _propertyEdit;
        private EditorContent _toolboxEdit;

        protected DocumentProvider()
        {
        }

        /// <param name="modeProvider">The IDE's mode provider, handed on to the editors.</param>
        /// <param name="includeDerivedTypes">True: components derived from T open here too; false: only components of type T itself.</param>
        protected DocumentProvider(IDevEnvModeProvider modeProvider, bool includeDerivedTypes)
        {
            ModeProvider = modeProvider;
            _includeDerivedTypes = includeDerivedTypes;
        }

        /// <summary>
        /// The IDE's mode provider; providers without a constructor taking it get it imported.
        /// </summary>
        [Import]
        public IDevEnvModeProvider ModeProvider { get; set; }

        /// <summary>
        /// True when the subject is a T (or exactly a T, see the constructor).
        /// </summary>
        public virtual bool CanOpen(IApplicationComponent subject, string path)
        {
            if (subject == null)
                return false;
            return _includeDerivedTypes ? subject is T : subject.GetType() == typeof(T);
        }

        public abstract DocumentEditor CreateDocument(IApplicationComponent subject, string path);

        public EditorContent GetOrCreatePropertyEdit()
        {
            // A null panel is not cached, so it is requested again next time.
            if (_propertyEdit == null)
                _propertyEdit = GetPropertyEdit();
            return _propertyEdit;
        }

        public EditorContent GetOrCreateToolboxEdit()
        {
            if (_toolboxEdit == null)
                _toolboxEdit = GetToolboxEdit();
            return _toolboxEdit;
        }

        protected abstract EditorContent GetPropertyEdit();

        protected abstract EditorContent GetToolboxEdit();
    }
}
