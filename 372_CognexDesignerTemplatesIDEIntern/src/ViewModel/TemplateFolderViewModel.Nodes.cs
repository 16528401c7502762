// The constructor and the filtered view of TemplateFolderViewModel, whose other members stand in
// TemplateFolderViewModel.cs (no copy holds these two in the form its callers use).
using System.Linq;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
    internal partial class TemplateFolderViewModel
    {
        /// <summary>A node for the folder <paramref name="model"/>: its sub-folders and templates become its children.</summary>
        public TemplateFolderViewModel(TemplateFolder model, IDevEnvModeProvider modeProvider, IRegister register, IDevEnvViewManager viewManager)
            : base(model?.Directory.Name, modeProvider, register)
        {
            _modeProvider = modeProvider;
            _viewManager = viewManager;
            PropertyChanged += OnNodePropertyChanged;
            Subject = model;
        }

        /// <summary>Passes the filter to the children and shows this folder unless it is disabled and disabled nodes
        /// are hidden, or a search text is given and nothing below matches it.</summary>
        private void RefreshView(TemplateFilter filter)
        {
            foreach (var folder in Children.OfType<TemplateFolderViewModel>())
                folder.Filter = filter;
            foreach (var template in Children.OfType<TemplateViewModel>())
                template.Filter = filter;
            IsVisible = filter == null
                        || !(filter.HideDisabled && !IsEnabled)
                           && (string.IsNullOrEmpty(filter.SearchString) || Children.Any(c => c.IsVisible));
        }
    }
}
