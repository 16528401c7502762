using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Implementation.Tags;

namespace Cognex.Designer.IDE.Documents.Internal
{
    /// <summary>
    /// The tag manager's document (TagDocumentProvider opens it for the project's tag service): the tags in a grid over
    /// TagsViewModel, which stores each row the grid adds or validates in the service. SelectedItem is the selected tag
    /// itself (the IMemoryTag that the tag properties window shows and the tag navigator selects).
    /// </summary>
    public class TagEditor : DocumentEditor
    {
        private readonly DataGrid grid;

        public TagEditor(IDevEnvModeProvider modeProvider, IDevEnvViewManager viewManager, ISupportedTypes supportedTypes)
            : base(modeProvider, viewManager)
        {
            TagsViewModel = new TagsViewModel(Enumerable.Empty<MemoryTagViewModel>());
            grid = new DataGrid
            {
                AutoGenerateColumns = false,
                CanUserAddRows = true,
                SelectionMode = DataGridSelectionMode.Extended,
                ItemsSource = TagsViewModel.Tags,
            };
            grid.Columns.Add(new DataGridTextColumn { Header = "Name", Binding = new Binding(nameof(MemoryTagViewModel.Name)) });
            grid.Columns.Add(new DataGridComboBoxColumn
            {
                Header = "Type",
                ItemsSource = supportedTypes.AvailableTypes.ToList(),
                DisplayMemberPath = nameof(Type.Name),
                SelectedItemBinding = new Binding(nameof(MemoryTagViewModel.DataType)),
            });
            grid.Columns.Add(new DataGridTextColumn { Header = "Default", IsReadOnly = true, Binding = new Binding(nameof(MemoryTagViewModel.DefaultValue)) });
            grid.Columns.Add(new DataGridCheckBoxColumn { Header = "Persistent", Binding = new Binding(nameof(MemoryTagViewModel.IsPersistent)) });
            grid.Columns.Add(new DataGridCheckBoxColumn { Header = "Read only", Binding = new Binding(nameof(MemoryTagViewModel.IsReadOnly)) });
            grid.Columns.Add(new DataGridTextColumn { Header = "Comment", Binding = new Binding(nameof(MemoryTagViewModel.Comment)) });
            // The row rule checks the name and type and hands a valid row to the view model, which stores it.
            grid.RowValidationRules.Add(new TagsDataGridValidationRule(TagsViewModel) { ValidationStep = ValidationStep.UpdatedValue });
            // A row added by the grid waits as the pending tag until its edit ends.
            grid.BeginningEdit += (s, e) => TagsViewModel.IsEditing = true;
            grid.RowEditEnding += (s, e) => Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => TagsViewModel.IsEditing = false));
            grid.SelectionChanged += (s, e) =>
            {
                TagsViewModel.SelectedItem = grid.SelectedItem;
                TagsViewModel.SelectedItems = new System.Collections.ObjectModel.ObservableCollection<object>(grid.SelectedItems.Cast<object>());
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            };
            Content = grid;
        }

        public event EventHandler SelectionChanged;

        public TagsViewModel TagsViewModel { get; }

        /// <summary>
        /// The selected tag (null for none or the grid's new row); setting a tag selects its row.
        /// </summary>
        public object SelectedItem
        {
            get { return TagsViewModel.SelectedTag?.Model; }
            set
            {
                var row = TagsViewModel.Tags.FirstOrDefault(t => t.HasModel && ReferenceEquals(t.Model, value));
                grid.SelectedItem = row;
                if (row != null)
                {
                    grid.ScrollIntoView(row);
                }
            }
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            TagsViewModel.Service = Subject as MemoryTagService;
        }

        protected override void OnClosed()
        {
            // Drops the subscription to the service's changes.
            TagsViewModel.Service = null;
            base.OnClosed();
        }
    }
}
