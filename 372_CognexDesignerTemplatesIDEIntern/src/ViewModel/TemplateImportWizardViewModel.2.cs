/*
 * Backs a wizard that imports the contents of templates into project containers. SetModel turns
 * each child of each root template into a TemplateImportItem and gives it a target container,
 * either ContainerToUse or the single import target registered for its content type. PrepareImport
 * resolves name conflicts by renaming or by asking to overwrite, then validates again and shows an
 * error or warning dialog. Import first runs Apply to copy each chosen name into its content path,
 * then adds a new component per item to its target, removing a same-named child first when
 * overwriting, and records each new component in ImportedComponents.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Templates.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.Templates.IDE.Internal.ViewModel
{
    public class TemplateImportWizardViewModel:
        NotifyObject,
        IViewModel,
        IApplyCancelCommands
    {
        /// <summary>
        /// CanApply runs ValidateAll every time the command is queried, so Apply is enabled only
        /// while no item or name group has an error.
        /// </summary>
        public ICommand ApplyCommand => _applyCommand ??= new RelayCommand(Apply, CanApply);

        public ICommand CancelCommand => _cancelCommand ??= new RelayCommand(Cancel);

        public IProjectComponentContainer ContainerToUse
        {
            get => _containerToUse;
            // Setting the container re-targets every item already loaded; setting it to null makes
            // each item fall back to the import target for its content type.
            set
            {
                _containerToUse = value;
                OnPropertyChanged(nameof(ContainerToUse));

                foreach(var item in ItemsToImport)
                {
                    SetComponentTarget(item);
                }
            }
        }

        public RelayCommand ImportCommand => _importCommand ??= new RelayCommand(Import);

        public ObservableCollection<IProjectComponent> ImportedComponents
        {
            get => _importedComponents;
            private set => _importedComponents = value;
        }

        public ObservableCollection<TemplateImportItem> ItemsToImport
        {
            get => _itemsToImport;
            private set => _itemsToImport = value;
        }

        public RelayCommand OverwriteAllCommand => _overwriteAllCommand ??= new RelayCommand(OverwriteAll);

        public RelayCommand RenameAllCommand => _renameAllCommand ??= new RelayCommand(RenameAll);

        public TemplateImportWizardViewModel()
        {
            ImportedComponents = new ObservableCollection<IProjectComponent>();
            _systemInformation = Locator.Current.GetInstance<ISystemInformation>();
            ItemsToImport = new ObservableCollection<TemplateImportItem>();
        }

        /// <summary>
        /// Each item's source template has ClearChildren called, so a root template that produced
        /// several items is cleared once per item.
        /// </summary>
        public void ClearAll()
        {
            foreach(var item in ItemsToImport)
            {
                item.SourceTemplate.ClearChildren();
            }

            ItemsToImport.Clear();
        }

        public IEnumerable<ProjectContent> GetAllProjectContents()
        {
            return ItemsToImport.Select(i => i.Content);
        }

        /// <summary>
        /// Yields at most one warning, listing one template name per flagged item; a root template
        /// with several flagged contents is listed several times.
        /// </summary>
        public List<string> GetWarnings()
        {
            var result = new List<string>();

            var newerFormatVersionHasBeenDetected = ItemsToImport
                                                      .Where(IsNewerFormatVersionThanApplication)
                                                      .Select(importItem => importItem.SourceTemplate.Name)
                                                      .ToArray();

            if(newerFormatVersionHasBeenDetected.Any())
            {
                var warning = string.Format(
                    Resources.TheFollowingTemplatesWereCreatedInANewerVersionOfTheApplication,
                    Environment.NewLine,
                    string.Join(Environment.NewLine, newerFormatVersionHasBeenDetected));
                result.Add(warning);
            }

            return result;
        }

        /// <summary>
        /// The first validation decides whether conflict resolution runs; with no items ValidateAll
        /// is empty, so CheckForConflicts, which reads the first item, is never reached. Errors
        /// take priority over warnings, and true is returned only when there are no errors and
        /// either no warnings or the user answers Yes.
        /// </summary>
        public bool PrepareImport()
        {
            // Name conflicts are resolved before validating again
            if (ValidateAll().Any() && !CheckForConflicts())
            {
                return false;
            }

            var warnings = GetWarnings();

            // Validated again because renaming or marking items for overwrite may have changed the
            // result.
            var errors = ValidateAll();

            if (errors.Any())
            {
                TemplateUtils.ShowImportErrorDialog(errors);
            }
            else if (warnings.Any())
            {
                if (TemplateUtils.ShowImportWarningDialog(warnings) == MessageBoxResult.Yes)
                {
                    return true;
                }
            }
            else
            {
                return true;
            }

            return false;
        }

        public void SetModel(object model)
        {
            ClearAll();

            // Any other model leaves the wizard empty, since ClearAll has already run.
            if(!(model is IEnumerable<Template> templates))
            {
                return;
            }

            // Go over each template and add its contents to the collection
            // of imported items.
            foreach(var rootTemplate in templates)
            {
                if (rootTemplate is null)
                {
                    continue;
                }

                // Ensure all the child templates have been loaded.
                if (rootTemplate.Children is null)
                {
                    // Children are loaded only when they are null, so children already loaded are
                    // reused as they are.
                    rootTemplate.LoadChildren();
                }

                foreach(var content in rootTemplate.Children)
                {
                    // Each item pairs a child content with its root template, which supplies the
                    // warning name and is cleared later by ClearAll.
                    var importItem = new TemplateImportItem(rootTemplate, content);

                    SetComponentTarget(importItem);

                    ItemsToImport.Add(importItem);
                }
            }
        }

        private void OverwriteAll(object obj)
        {
            foreach(var itemToImport in ItemsToImport)
            {
                itemToImport.Overwrite = true;
            }
        }

        private bool CanApply(object obj)
        {
            return !ValidateAll().Any();
        }

        /// <summary>
        /// Writes each item's chosen ImportName into its content's ContentPath, so the factory in
        /// Import sees the final names.
        /// </summary>
        private void Apply(object obj)
        {
            foreach(var item in ItemsToImport)
            {
                item.Content.ContentPath = item.ImportName;
            }
        }

        private void Cancel(object obj)
        {
            foreach(var item in ItemsToImport)
            {
                item.RefreshFromModel();
            }
        }

        /// <summary>
        /// Items are grouped by target so each container is handled with all of its items together.
        /// </summary>
        private void Import(object obj)
        {
            Apply(obj);

            // Clear imported components.
            ImportedComponents.Clear();

            // Process the import items
            // Add the project content objects from each import item to the container
            foreach(var projectGroup in ItemsToImport.GroupBy(i => i.Target))
            {
                var target = projectGroup.Key;

                foreach(var item in projectGroup)
                {
                    // An overwriting item replaces the existing child of the same name
                    if(item.Overwrite)
                    {
                        // The lookup ignores case, works on a snapshot of the children so
                        // RemoveChild does not change the sequence being searched, and removes
                        // only the first match.
                        var existingComponent = target.ChildComponents.ToArray().FirstOrDefault(c => string.Equals(c.Name, item.ImportName, StringComparison.OrdinalIgnoreCase));
                        if (existingComponent != null)
                        {
                            target.RemoveChild(existingComponent);
                        }
                    }

                    // A new component is created and added for every item, whether or not it
                    // overwrote an existing child.
                    var value = ProjectContentFactories.CreateInstance(item.Content);

                    target.AddChild(value);
                    ImportedComponents.Add(value);
                }
            }
        }

        /// <summary>
        /// Flags items whose required version is unsupported and not lower than the application's.
        /// Example with application 2.3: item 2.5 has the same major but higher minor, so it is
        /// unsupported and 2.5 &gt;= 2.3, flagged; item 1.9 is unsupported but lower, not flagged;
        /// item 2.3 is supported.
        /// </summary>
        private bool IsNewerFormatVersionThanApplication(TemplateImportItem c)
        {
            return !IsSupportedFormatVersion(c.RequiredApiVersion, _systemInformation.ApiVersion)
                && c.RequiredApiVersion >= _systemInformation.ApiVersion;
        }

        /// <summary>
        /// Supported means same major version and a minor no higher than the application's; build
        /// and revision are not compared.
        /// </summary>
        private static bool IsSupportedFormatVersion(Version version, Version supported)
        {
            if (version.Major == supported.Major)
            {
                return version.Minor <= supported.Minor;
            }
            return false;
        }

        /// <summary>
        /// The Select is rebuilt and enumerated afresh on each pass, so each GenerateUniqueName
        /// call sees names already changed by earlier items, including the current item's own name.
        /// </summary>
        private void RenameAll(object obj)
        {
            foreach(var importItem in ItemsToImport)
            {
                importItem.GenerateUniqueName(ItemsToImport.Select(item => item.ImportName));
            }
        }

        private void SetComponentTarget(TemplateImportItem t)
        {
            if(ContainerToUse != null)
            {
                t.Target = ContainerToUse;
            }
            else
            {
                // Used only when no explicit container is set; the target depends on the content
                // type id alone.
                var importTarget = Cognex.Designer.IDE.Internal.TemplateRegister.GetSingleImportTarget(t.Content.ContentTypeId);

                t.Target = importTarget;
            }
        }

        private bool CheckForConflicts()
        {
            // The default resolution is read from the first item's target only and applies to all
            // items, even those with other targets.
            var resolution = TemplateUtils.GetDefaultConflictResolution(ItemsToImport.First().Target);

            // Without a preset resolution, renaming is used
            if (resolution == ConflictResolution.None)
            {
                // With no preset resolution, renaming is used.
                resolution = ConflictResolution.BlockRenameIsDefaultOption;
            }

            // If rename is the pre-selected resolution, do it right away
            if (resolution == ConflictResolution.BlockRenameIsDefaultOption)
            {
                // Returns true without checking the new names; PrepareImport's second ValidateAll
                // does that.
                RenameAllCommand.Execute(null);
                return true;
            }

            if (resolution == ConflictResolution.BlockWithPromptUserAskWhatToDo)
            {
                return PromptUserToResolveConflicts();
            }

            // Any other resolution value stops the import with an exception.
            throw new Exception("ConflictResolution used in the import is unknown:" + resolution.ToString() + ".");
        }

        private bool PromptUserToResolveConflicts()
        {
            // An item conflicts when its ImportName fails its own property validation; the lazy
            // query is evaluated once by the ToArray below.
            var conflictingItems = ItemsToImport.Where(importItem => !importItem.ValidateProperty(nameof(TemplateImportItem.ImportName), out _));

            var sb = new StringWriter();

            sb.WriteLine(Resources.TheFollowingItemsAlreadyExist);
            sb.WriteLine();

            var itemsToOverwrite = conflictingItems.ToArray();

            // Groups by the target's Name, which assumes every target is also an
            // IProjectComponent.
            foreach(var groupItem in itemsToOverwrite.GroupBy(importItem => ((IProjectComponent)importItem.Target).Name))
            {
                var count = groupItem.Count();
                // Example: six conflicts in one target print the first four names in alphabetical
                // order through the format resource, with 6 - 4 = 2 as the count of more names;
                // four or fewer print the target name and the list.
                var namesList = string.Join(", ", groupItem.OrderBy(importItem => importItem.ImportName).Take(4).Select(importItem => importItem.ImportName));
                if(count <= 4)
                {
                    sb.WriteLine("{0} {1}", groupItem.Key, namesList);
                }
                else
                {
                    sb.WriteLine(Resources._01and2More, groupItem.Key, namesList, count - 4);
                }
            }

            sb.WriteLine();
            sb.WriteLine(Resources.DoYouWishToContinueImportAndReplaceThem);

            var caption = Resources.OverwriteExistingItems;
            var message = sb.ToString();

            var res = MessageBoxHelper.ShowQuestion(message, caption);

            if (res != MessageBoxResult.Yes)
            {
                return false;
            }

            // Only the conflicting items are marked, so Import removes existing children only for
            // them.
            foreach(var t in itemsToOverwrite)
            {
                t.Overwrite = true;
            }

            return true;
        }
        
        /// <summary>
        /// Collects each item's ImportName error from its indexer, then one error per name used
        /// more than once within the same target.
        /// </summary>
        public List<ErrorItem> ValidateAll()
        {
            var result = new List<ErrorItem>();

            // Perform validation per import item
            foreach(var importItem in ItemsToImport)
            {
                var message = importItem[nameof(TemplateImportItem.ImportName)];
                if(!string.IsNullOrEmpty(message))
                {
                    result.Add(new ErrorItem(message));
                }
            }
            // Cross validate import items as a group
            foreach(var targetGroup in ItemsToImport.GroupBy(i => i.Target))
            {
                // Grouping uses default string equality, so names that differ only in case count
                // as different here.
                foreach(var nameGroup in targetGroup.GroupBy(i => i.ImportName))
                {
                    if(nameGroup.Count() > 1)
                    {
                        var message = String.Format(Resources.The0NameHasDuplicatedInThisImportSession, nameGroup.Key);
                        result.Add(new ErrorItem(message));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// When null, each item is targeted by its content type instead.
        /// </summary>
        private IProjectComponentContainer _containerToUse;

        /// <summary>
        /// Set from the service locator in the constructor; its ApiVersion is what template
        /// versions are compared against.
        /// </summary>
        private ISystemInformation _systemInformation;

        private RelayCommand _applyCommand;

        private RelayCommand _cancelCommand;

        private RelayCommand _importCommand;

        private RelayCommand _overwriteAllCommand;

        private RelayCommand _renameAllCommand;

        private ObservableCollection<IProjectComponent> _importedComponents;

        private ObservableCollection<TemplateImportItem> _itemsToImport;
    }
}
