using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.IDE.Controls.Internal.TypeBrowser;
using System.ComponentModel;
using System.Windows;
using Cognex.Designer.UI.Utils;
using System.Composition;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.Scripting.JavaScript;
using Cognex.Designer.Scripting.JavaScript.IDE.TypeSelectorControl;


namespace Cognex.Designer.Scripting.JavaScript.IDE.TypeSelectorControl
{
    [Export(typeof (TypeSelectorBase))]
    public partial class JavaScriptTypeSelector : TypeSelectorBase
    {
        /// <summary>
        /// This TypeProvider contains the complete list of JavaScriptTypes, used to populate the "Types" collection.
        /// </summary>
        private ISupportedTypes _internalTypes;

        /// <summary>
        /// This member provides an opportunity to provide a user-friendly name to the
        /// complete list of supported types.  For example, its hard to tell that System.Int32
        /// is the same as an "integer" while in an editor or selector. This member resolves
        /// the types to friendly names.
        /// </summary>
        private readonly ITypeNameResolver _tyNameResolver;


        /// <summary>
        /// This collection contains the supported set of user types, wrapped as view model objects
        /// suitable for binding to the UI.
        /// </summary>
        private readonly ObservableCollection<JavaScriptTypeViewModel> _types;

        public static readonly DependencyProperty SelectedTypeProperty;

        private string _originalTypeName;

        [ImportingConstructor]
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public JavaScriptTypeSelector(ITypeNameResolver typeNameResolver)
        {
            // This is the only constructor that sets the resolver, and Load calls it for every
            // type.
            _tyNameResolver = typeNameResolver;
            _types = new ObservableCollection<JavaScriptTypeViewModel>();

            InitializeComponent();
        }

        public JavaScriptTypeSelector()
        {
            // This constructor leaves the resolver null, so Load throws here unless the provider
            // is never set.
            _types = new ObservableCollection<JavaScriptTypeViewModel>();

            InitializeComponent();
        }

        public override ISupportedTypes TypeProvider
        {
            get { return _internalTypes; }
            set
            {
                _internalTypes = value;
                // Every provider assignment rebuilds the list, so a null provider fails inside
                // Load.
                Load();
            }
        }

        /// <summary>
        /// This method takes the types provided and wraps the complete list
        /// for consumption by the UI, and populates the UI (this.Types) collection.
        /// </summary>
        private void Load()
        {
            // Clearing first keeps a reload from a new provider or filter from adding to the old
            // list.
            if (_types != null)
                _types.Clear();

            // Add all types from TypeLoader to the Types collection
            IEnumerable<JavaScriptTypeViewModel> allTypes =
                from t in _internalTypes.AvailableTypes
                select new JavaScriptTypeViewModel(t, _tyNameResolver.GetAliasFor(t));

            // Add all locally defined types to the Types collection
            IEnumerable<Type> locallyDefinedTypes = LocallyDefinedTypes;
            // A null LocallyDefinedTypes counts as empty, so only the provider's types are listed.
            IEnumerable<JavaScriptTypeViewModel> localTypes = locallyDefinedTypes == null
                ? null
                : from t in locallyDefinedTypes
                  select new JavaScriptTypeViewModel(t, _tyNameResolver.GetAliasFor(t));

            // Union drops view models only when the same instance appears twice, because the view
            // model does not override equality, so a type can be listed twice.
            foreach (JavaScriptTypeViewModel t in allTypes.Union(localTypes ?? new JavaScriptTypeViewModel[0]))
            {
                // If the filter already contains the item, don't add it to the collection
                if (Filter == null || !Filter.Contains(t.Type))
                    _types.Add(t);
            }
        }

        /// <summary>
        /// Returns the supported list of user-defined types
        /// </summary>
        public IEnumerable<JavaScriptTypeViewModel> Types
        {
            get { return _types; }
        }

        /// <summary>
        /// When set, this member displays a type as selected in the combobox.  If this type
        /// exists in the Types collection above, that item will be shown as selected.
        /// </summary>
        public JavaScriptTypeViewModel SelectedType
        {
            get { return (JavaScriptTypeViewModel) GetValue(SelectedTypeProperty); }
            set { SetValue(SelectedTypeProperty, value); }
        }

        public override void UpdateType(Type t)
        {
            // This member is public in order to support initializing the control with a known type.
            if (t != null)
            {
                // The watermark shows the short type name while nothing is selected. A null type
                // leaves the previous text in place.
                watermarkText.Text = t.Name.Split('.').LastOrDefault();
            }
            // SingleOrDefault throws when two items wrap the same type, which the union above
            // allows. A null or unlisted type clears the selection and brings the watermark back.
            SelectedType = _types.SingleOrDefault(p => p.Type == t);
        }

        #region UI

        public string OriginalTypeName
        {
            get { return _originalTypeName; }
            private set { _originalTypeName = value; }
        }

        /// <summary>
        /// A filter change rebuilds the whole list from the provider.
        /// </summary>
        protected override void UpdateFilter()
        {
            Load();
        }

        /// <summary>
        /// When the combobox selection changes, raise the appropriate events to notify clients of the change.
        /// </summary>
        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The notification fires only for a new non-null selection. Clearing the selection
            // does not report a change.
            JavaScriptTypeSelector state = d as JavaScriptTypeSelector;
            JavaScriptTypeViewModel newValue = e.NewValue as JavaScriptTypeViewModel;
            if (state != null && e.OldValue != e.NewValue && newValue != null)
                state.OnTypeUpdated(newValue.Type);
        }

        #endregion

        /// <summary>
        /// The callback is attached at registration, so every SelectedType change, from binding or
        /// code, goes through OnSelectedItemChanged.
        /// </summary>
        static JavaScriptTypeSelector()
        {
            SelectedTypeProperty =
                DependencyProperty.Register("SelectedType", typeof (JavaScriptTypeViewModel), typeof (JavaScriptTypeSelector),
                                            new PropertyMetadata(null, OnSelectedItemChanged));
        }
    }
}
