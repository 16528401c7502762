// The explorer node of one template file of a template library (no part holds it; written from its callers: the
// folder nodes that create and filter it, the import and show-in-explorer menu items, and NewTemplateViewModel, the
// node of a template about to be saved, which names it, places it and checks its name through these members).
using System;
using System.IO;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
    internal class TemplateViewModel : ExplorerBaseNode
    {
        private readonly IDevEnvViewManager _viewManager;
        private TemplateFilter _filter;

        public TemplateViewModel(Template model, IDevEnvModeProvider modeProvider, IRegister register, IDevEnvViewManager viewManager)
            : base(modeProvider, register)
        {
            _viewManager = viewManager;
            Subject = model;
        }

        /// <summary>The template this node shows.</summary>
        public Template Model => Subject as Template;

        public override string Text => Name;

        public override object ToolTip => Model?.Tooltip ?? FilePath;

        public override bool CanRename => Model != null;

        /// <summary>The template's name (its file name without the extension).</summary>
        public string Name
        {
            get => Model?.Name;
            set
            {
                if (Model == null || Model.Name == value)
                    return;
                Model.Name = value;
                OnPropertyChanged(nameof(Name));
                OnPropertyChanged(nameof(Text));
            }
        }

        /// <summary>Folder of the library the template is saved in; given to the template by <see cref="UpdateModel"/>.</summary>
        public string LibraryPath { get; set; }

        /// <summary>Folder below the library the template is saved in; given to the template by <see cref="UpdateModel"/>.</summary>
        public string FolderPath { get; set; }

        /// <summary>The template's file.</summary>
        public string FilePath => Model?.FullName;

        /// <summary>True when a template file of the name being entered already stands at <see cref="LibraryPath"/> and <see cref="FolderPath"/>.</summary>
        public bool IsOverwrite
        {
            get
            {
                string name = EditedName;
                if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(LibraryPath))
                    return false;
                return File.Exists(Path.Combine(LibraryPath, FolderPath ?? string.Empty, name.Trim() + Template.FileExtension));
            }
        }

        /// <summary>The filter of the browser: hides the node when it shows folders only, when it is disabled and
        /// disabled nodes are hidden, or when its name lacks the search text or its type is not the one asked for.</summary>
        public TemplateFilter Filter
        {
            get => _filter;
            set
            {
                _filter = value;
                IsVisible = value == null
                            || !value.ShowFoldersOnly
                               && !(value.HideDisabled && !IsEnabled)
                               && (string.IsNullOrEmpty(value.SearchString) || (Name ?? string.Empty).IndexOf(value.SearchString, StringComparison.OrdinalIgnoreCase) >= 0)
                               && (value.TemplateType.Equals(default(TemplateType)) || Model != null && Model.Type.Equals(value.TemplateType));
            }
        }

        private string EditedName => IsRenaming ? RenameTempText : Name;

        /// <summary>The template's file.</summary>
        public string GetFullName() => FilePath;

        /// <summary>Enables the node when its file is on disk; when that changes and <paramref name="recheck"/> is
        /// true, the folder that holds it rechecks its own state.</summary>
        internal bool RefreshIsEnabled(bool recheck = true)
        {
            bool oldValue = IsEnabled;
            IsEnabled = FilePath != null && File.Exists(FilePath);
            if (recheck && oldValue != IsEnabled)
                (Parent as TemplateFolderViewModel)?.RefreshIsEnabled(true);
            return IsEnabled;
        }

        /// <summary>Checks the value of a property: the name (the one being entered while renaming) must be a valid
        /// short name. Other properties are always valid.</summary>
        public bool ValidateProperty(string propertyName, out string error)
        {
            error = null;
            if (propertyName != nameof(Name))
                return true;
            string message = null;
            bool valid = ObjectRegister.IsShortNameValid(EditedName?.Trim(), ref message);
            error = valid ? null : message;
            return valid;
        }

        /// <summary>Gives the template the name and place chosen for it.</summary>
        public void UpdateModel()
        {
            if (Model == null)
                return;
            Model.LibraryPath = LibraryPath;
            Model.FolderPath = FolderPath;
            OnPropertyChanged(nameof(FilePath));
        }

        protected override bool GetIsRenameValid()
        {
            bool valid = ValidateProperty(nameof(Name), out string error);
            RenameErrorMessage = error;
            return valid;
        }
    }
}
