// The view model of the template browser (no part holds it; written from its callers, NewTemplateViewModel and the
// tool window copies): a root node holding one folder node for each library of the template service, kept in step
// with the service's libraries, and the filter (folders only, hide disabled) that it passes to them.
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
    internal class TemplateBrowserViewModel : NotifyObject
    {
        private readonly TemplateService _service;
        private readonly IDevEnvModeProvider _modeProvider;
        private readonly IRegister _register;
        private readonly IDevEnvViewManager _viewManager;
        private readonly TemplateFilter _filter = new TemplateFilter();

        public TemplateBrowserViewModel(TemplateService service, IDevEnvModeProvider modeProvider, IRegister register, IDevEnvViewManager viewManager)
        {
            _service = service;
            _modeProvider = modeProvider;
            _register = register;
            _viewManager = viewManager;
            RootNode = new RootNode();
            if (_service?.Libraries == null)
                return;
            WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>.AddHandler(_service.Libraries, nameof(INotifyCollectionChanged.CollectionChanged), OnLibrariesChanged);
            AddLibraries();
        }

        /// <summary>The root of the browser's tree: one folder node for each template library.</summary>
        public RootNode RootNode { get; }

        /// <summary>Shows the folders only, without their templates.</summary>
        public bool ShowFoldersOnly
        {
            get => _filter.ShowFoldersOnly;
            set
            {
                _filter.ShowFoldersOnly = value;
                ApplyFilter();
                OnPropertyChanged(nameof(ShowFoldersOnly));
            }
        }

        /// <summary>Hides the folders and templates that are no longer on disk.</summary>
        public bool HideDisabled
        {
            get => _filter.HideDisabled;
            set
            {
                _filter.HideDisabled = value;
                ApplyFilter();
                OnPropertyChanged(nameof(HideDisabled));
            }
        }

        private void ApplyFilter()
        {
            foreach (var library in RootNode.Children.OfType<TemplateFolderViewModel>())
                library.Filter = _filter;
        }

        private void AddLibraries()
        {
            foreach (var library in _service.Libraries.ToArray())
                RootNode.AddChild(new TemplateFolderViewModel(library, _modeProvider, _register, _viewManager) { Filter = _filter });
        }

        private void OnLibrariesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var node in RootNode.Children.ToArray())
                node.Remove();
            AddLibraries();
        }
    }
}
