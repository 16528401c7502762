/*
 * A WPF document editor that lists the recipes of a RecipeService in a combo box and shows the
 * tags of the selected recipe in a data grid, writing changes back to that recipe. Setting the
 * subject loads the recipes and selects the first one. Selecting a recipe rebuilds the grid rows
 * and subscribes to their collection changes, which trigger a delayed save. While a subject is
 * set, a dispatcher timer refreshes every row every three seconds. Dropped tag paths add new rows,
 * committed row edits are saved on the dispatcher, and OpenTo shows a given recipe and tag once
 * the control has loaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Recipes.IDE.Internal;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.UI.Utils;
using System.Linq;
using System.Collections.Specialized;
using System.Reactive.Linq;

namespace Cognex.Designer.Recipes.IDE
{
    public partial class RecipeEditor : DocumentEditor
    {
        #region Members

        /// <summary>
        /// This is false only while a drop is being handled, so that row edits ending during that
        /// time are not saved.
        /// </summary>
        private bool _isValid = true;
        private DispatcherTimer _timer;
        private bool _handlersAttached;
        private Recipe _CurrentRecipe;
        private ObservableCollection<RecipeTagItem> _rows;
        private IDisposable _rowsSubscription;
        private RecipeService _recipeService;
        /// <summary>
        /// Holds the tag to select for a pending OpenTo request until the control has loaded; it is
        /// reset to empty after each attempt.
        /// </summary>
        private string _AddressFilter;
        private Recipe _OpenRecipe;
        /// <summary>
        /// This is false while ReloadRecipes refills the combo box, so that selection changes made
        /// by the code do not replace CurrentRecipe.
        /// </summary>
        private bool _RecipeChangedByUser;

        #endregion

        #region Construction

        public RecipeEditor()
        {
            // Creating an empty collection before a recipe is chosen lets UpdateAll and
            // SaveChanges run over zero rows instead of a null field.
            _rows = new ObservableCollection<RecipeTagItem>();
            this.InitializeComponent();

            this.grid.RowValidationRules.Add(new RowValidation());
            _timer = new DispatcherTimer();
            // A new DispatcherTimer starts disabled; OnSubjectChanged enables it only while a
            // subject is set.
            _timer.Tick += UpdateAll;
            _timer.Interval = TimeSpan.FromSeconds(3);
            _RecipeChangedByUser = true;
            AttachEventHandlers();
        }

        #endregion

        #region Properties

        public Recipe CurrentRecipe
        {
            get { return _CurrentRecipe; }
            set
            {
                // Assigning the recipe that is already current does nothing, so the grid and its
                // save subscription are not rebuilt.
                if (_CurrentRecipe != value)
                {
                    _CurrentRecipe = value;
                    // Setting SelectedItem raises SelectionChanged, which assigns this property
                    // again; the equality check above stops that round trip.
                    if (cboRecipes.SelectedItem != _CurrentRecipe)
                    {
                        cboRecipes.SelectedItem = _CurrentRecipe;
                    }

                    UpdateDataGrid();
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Stores the request and applies it at once if the control is loaded; otherwise OnLoaded
        /// applies it later.
        /// </summary>
        public void OpenTo(Recipe recipe, string tag)
        {
            _OpenRecipe = recipe;
            _AddressFilter = tag;
            ShowAddressInFilter();
        }
        #endregion

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // A null subject gives a null service, which makes ReloadRecipes leave the combo box
            // empty.
            _recipeService = (RecipeService)Subject;

            ReloadRecipes();

            _timer.IsEnabled = Subject != null;

            // The first child is cast to Recipe, so every child of the service is expected to be a
            // Recipe.
            if (Subject != null && _recipeService.ChildComponents.Any())
            {
                CurrentRecipe = (Recipe) _recipeService.ChildComponents.First();
                cboRecipes.SelectedItem = CurrentRecipe;
            }
        }

        /// <summary>
        /// Always false: changes are written through SaveChanges as they happen instead of being
        /// tracked as pending content.
        /// </summary>
        protected override bool GetHasContentChanged()
        {
            return false;
        }

        /// <summary>
        /// Submits the whole current row set. It returns false only when SubmitChanges throws, and
        /// it returns true without saving when no recipe is current.
        /// </summary>
        protected override bool SaveChanges()
        {
            try
            {
                if (CurrentRecipe != null)
                {
                    CurrentRecipe.SubmitChanges(_rows.ToArray());
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only InvalidOperationException from the base call is swallowed; any other exception
        /// still propagates.
        /// </summary>
        protected override void OnTestModeChanged()
        {
            try
            {
                base.OnTestModeChanged();
            }
            catch (InvalidOperationException)
            {
            }
        }

        #region Private Methods

        private void AttachEventHandlers()
        {
            // The guard makes sure each handler is attached once, however many times this is
            // called.
            if (_handlersAttached)
            {
                return;
            }
            _handlersAttached = true;

            Loaded += OnLoaded;
            btnNew.Click += AddRecipeClick;
            btnRemove.Click += DeleteRecipeClick;
            btnEdit.Click += EditRecipeClick;
            cboRecipes.SelectionChanged += RecipesSelectionChanged;
            grid.RowEditEnding += TagsDataGrid_OnRowEditEnding;
            grid.Drop += TagsDataGrid_Drop;
        }

        private void ShowAddressInFilter()
        {
            if (_OpenRecipe != null)
            {
                // Before the control has loaded, the request is kept so that OnLoaded can apply
                // it.
                if (!IsLoaded)
                {
                    return;
                }

                try
                {
                    CurrentRecipe = _OpenRecipe;

                    // Selects the first row whose Address equals the tag; if there is none,
                    // FirstOrDefault gives null and the selection is cleared.
                    grid.SelectedItem = _rows.Where(o => o.Address == _AddressFilter).FirstOrDefault();
                }
                catch (Exception)
                {
                }
                finally
                {
                    // The request is cleared even when applying it fails, so each OpenTo request
                    // is applied at most once.
                    _OpenRecipe = null;
                    _AddressFilter = "";
                }
            }
        }

        private void AddRecipeClick(object sender, RoutedEventArgs routedEventArgs)
        {
            var window = new AddEditRecipeWindow {DataContext = new RecipeViewModel(_recipeService)};
            // Only an OK result (true) reloads the list; false or null is treated as cancel.
            if (window.ShowDialog().GetValueOrDefault())
            {
                ReloadRecipes();
            }
        }

        private void DeleteRecipeClick(object sender, RoutedEventArgs routedEventArgs)
        {
            if (cboRecipes.SelectedItem == null)
            {
                return;
            }
            if (MessageBox.Show("@MsgBox_DeleteRecipeConfirmation", "@MsgBoxTitle_DeleteRecipeConfirmation", MessageBoxButton.YesNo) == MessageBoxResult.No)
            {
                return;
            }
            // Writing the field directly bypasses the property setter, so the grid is not rebuilt
            // for a recipe that is about to be removed.
            _CurrentRecipe = (Recipe)cboRecipes.SelectedItem;
            _recipeService.RemoveChild(_CurrentRecipe.Name);
            _CurrentRecipe = null;
            ReloadRecipes();

            grid.ItemsSource = null;
        }

        private void EditRecipeClick(object sender, RoutedEventArgs routedEventArgs)
        {
            if (CurrentRecipe == null)
            {
                return;
            }
           
            var window = new AddEditRecipeWindow();
            var viewModel = new RecipeViewModel(_recipeService);
            viewModel.SetModel(CurrentRecipe);
            window.DataContext = viewModel;
            if (window.ShowDialog().GetValueOrDefault())
            {
                ReloadRecipes();
            }
        }

        private void RecipesSelectionChanged(object sender, SelectionChangedEventArgs selectionChangedEventArgs)
        {
            // Ignores selection changes made during ReloadRecipes and also the null selection that
            // clearing the items produces.
            if (_RecipeChangedByUser == false)
            {
                return;
            }
            if (cboRecipes.SelectedItem == null)
            {
                return;
            }

            CurrentRecipe = (Recipe)cboRecipes.SelectedItem;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            ShowAddressInFilter();
        }

        private void ReloadRecipes()
        {
            _RecipeChangedByUser = false;

            // Clearing the items also clears the selection, and that SelectionChanged is ignored
            // because the flag is false.
            cboRecipes.Items.Clear();
            if (_recipeService == null)
            {
                return;
            }
            foreach (IProjectComponent recipe in _recipeService.ChildComponents)
            {
                cboRecipes.Items.Add(recipe);
            }
            // Selects the current recipe again after the refill, so an edit or add dialog does not
            // lose the user's choice.
            if (_CurrentRecipe != null)
            {
                cboRecipes.SelectedItem = _CurrentRecipe;
            }

            _RecipeChangedByUser = true;
        }

        private void UpdateDataGrid()
        {
            // Each call builds a new collection and a new throttled subscription. The previous
            // subscription is disposed first, which detaches its handler from the old collection.
            if (_rowsSubscription != null)
            {
                _rowsSubscription.Dispose();
            }
            _rows = new ObservableCollection<RecipeTagItem>(CurrentRecipe.TagsInRecipe.Values);
            // The local copy makes the add and remove lambdas refer to this collection, not to
            // whatever the field holds later.
            var rows = _rows;
            // Throttle emits only after changes stop for 1.5 seconds, so for example three rows
            // added within one second give one save. It emits on a background scheduler, so the
            // save is marshalled to the dispatcher.
            _rowsSubscription = Observable.FromEventPattern<NotifyCollectionChangedEventHandler, EventArgs>(
                    x => rows.CollectionChanged += x, x => rows.CollectionChanged -= x)
                      .Throttle(TimeSpan.FromSeconds(1.5))
                      .Subscribe(_ => Dispatcher.BeginInvoke(new Action(() => SaveChanges())));

            grid.ItemsSource = _rows;
        }

        /// <summary>
        /// Runs on every timer tick (every 3 seconds) and calls Update on every row currently held.
        /// </summary>
        private void UpdateAll(object sender, EventArgs eventArgs)
        {
            foreach (var row in _rows)
            {
                row.Update();
            }
        }

        private void TagsDataGrid_OnRowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            // Cancelled edits are not saved. Background priority runs the save after the grid has
            // finished committing the row.
            if (_isValid && e.EditAction == DataGridEditAction.Commit)
            {
                Dispatcher.BeginInvoke(new Action(() => SaveChanges()), DispatcherPriority.Background);
            }
        }

        private void TagsDataGrid_Drop(object sender, DragEventArgs e)
        {
            if (CurrentRecipe == null)
            {
                return;
            }

            // Only data in the "CognexTagPath" format is accepted; other drops are ignored.
            if (e.Data.GetDataPresent("CognexTagPath") == false)
            {
                return;
            }

            try
            {
                // The grid is detached while rows are added, and the finally block reattaches it.
                grid.ItemsSource = null;
                _isValid = false;

                var data = e.Data.GetData("CognexTagPath") as IEnumerable<string>;
                foreach (var newRow in data)
                {
                    // All leading '$' characters are stripped, for example "$$A.B" becomes "A.B".
                    // A row is skipped when its address is already present, and that includes
                    // repeats within the same drop.
                    var foo = new RecipeTagItem {Address = newRow.TrimStart('$')};
                    if (_rows.Any(o => o.Address == foo.Address))
                    {
                        continue;
                    }
                    _rows.Add(foo);
                }

                // Saves at once; because rows were added to _rows, the throttled subscription also
                // saves again about 1.5 seconds later.
                SaveChanges();
            }
            catch (Exception)
            {
            }
            finally
            {
                // This runs after success or after any swallowed exception, so the grid is always
                // reattached and row-edit saves are enabled again.
                grid.ItemsSource = _rows;
                _isValid = true;
            }
        }

        #endregion

        /// <summary>
        /// Checks the edited row with Recipe.Validate and reports its message on failure. If the
        /// first binding-group item is not a RecipeTagItem, the row passed in is null.
        /// </summary>
        private class RowValidation : ValidationRule
        {
            public override ValidationResult Validate(object value, CultureInfo cultureInfo)
            {
                string msg = null;
                var row = ((BindingGroup)value).Items[0] as RecipeTagItem;

                if (!Recipe.Validate(row, ref msg))
                {
                    return new ValidationResult(false, msg);
                }
                return new ValidationResult(true, "");
            }
        }
    }
}
