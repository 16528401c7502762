/*
 * Lets the user edit a string-to-string dictionary as an ordered list of name/value rows. The
 * caller sets Value before showing the window, and on Loaded those entries are copied into an
 * observable collection bound to the list box. The buttons add blank rows and move or delete the
 * selected row. Accept rebuilds Value from the rows in list order and sets DialogResult to true;
 * closing any other way leaves Value as it was.
 */
namespace Cognex.Designer.IDE.Internal.Windows
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition.Hosting;
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Cognex.Designer.Plugin;

    using Cognex.Designer.Utils;
    using Cognex.Designer.Serialization.Json;

    /// <summary>
    /// Provides a list editor window to edit a property of type IList.
    /// </summary>
    public partial class ListEditorWindow : Window
    {
        private static DefaultJsonSerializer serializer = new DefaultJsonSerializer();
        /// <summary>
        /// Guards AttachEventHandlers so a repeated call cannot subscribe each handler twice.
        /// </summary>
        private bool handlersAttached;

        private Dictionary<string, string> data;
        /// <summary>
        /// Rows shown by lstCurrentItems; their order is the order used to rebuild the dictionary
        /// on Accept.
        /// </summary>
        private ObservableCollection<RecipeStep> receipeSteps;

        /// <summary>
        /// Initializes a new instance of the <see cref="ListEditorWindow"/> class.
        /// </summary>
        public ListEditorWindow()
        {
            this.InitializeComponent();
            this.receipeSteps = new ObservableCollection<RecipeStep>();
            this.lstCurrentItems.ItemsSource = this.receipeSteps;
            this.AttachEventHandlers();
        }
        #region Properties

        public Dictionary<string, string> Value {
            get => data;
            set => data = value;
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Runs from Window_Loaded, so Value must be set before the window loads. A null Value
        /// leaves the list empty instead of clearing it.
        /// </summary>
        private void LoadData()
        {
            if (this.data == null)
                return;

            this.receipeSteps.Clear();

            foreach (var recipeStep in this.data)
            {
                this.receipeSteps.Add(new RecipeStep(recipeStep.Key, recipeStep.Value));
            }
        }

        /// <summary>
        /// Focuses the list and then selects the new row, so the move and delete buttons act on it
        /// at once.
        /// </summary>
        private void AddRecipe(RecipeStep selectedRecipe)
        {
            this.receipeSteps.Add(selectedRecipe);
            this.lstCurrentItems.Focus();
            this.lstCurrentItems.SelectedItem = selectedRecipe;
        }

        private void RemoveRecipe(RecipeStep selectedRecipe) => this.receipeSteps.Remove(selectedRecipe);

        private void AttachEventHandlers()
        {
            if (this.handlersAttached)
                return;

            this.handlersAttached = true;
            this.Loaded += this.Window_Loaded;
            this.btnAdd.Click += this.btnAdd_Click;
            this.btnMoveDown.Click += this.btnMoveDown_Click;
            this.btnMoveUp.Click += this.btnMoveUp_Click;
            this.btnDelete.Click += this.btnDelete_Click;
            this.btnAccept.Click += this.btnAccept_Click;
        }
        
        #endregion

        #region Event Handlers

        /// <summary>
        /// New rows start with an empty Name and Value.
        /// </summary>
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            var recipeItem = new RecipeStep();

            this.AddRecipe(recipeItem);
        }

        private void btnMoveDown_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens unless a row is selected.
            if (!(this.lstCurrentItems.SelectedItem is RecipeStep))
                return;

            this.MoveRecipeDown((RecipeStep)this.lstCurrentItems.SelectedItem);
        }

        private void btnMoveUp_Click(object sender, RoutedEventArgs e)
        {
            if (!(this.lstCurrentItems.SelectedItem is RecipeStep))
                return;

            this.MoveRecipeUp((RecipeStep)this.lstCurrentItems.SelectedItem);
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (!(this.lstCurrentItems.SelectedItem is RecipeStep))
            {
                return;
            }
            this.RemoveRecipe((RecipeStep)this.lstCurrentItems.SelectedItem);
        }

        /// <summary>
        /// Rows are written with the indexer, so duplicate names collapse. If rows "a"=1 and "a"=2
        /// exist, the later one wins and Value holds "a"=2. Blank rows become the key "".
        /// </summary>
        private void btnAccept_Click(object sender, RoutedEventArgs e)
        {
            this.data = new Dictionary<string, string>();
            foreach (var receipeStep in receipeSteps)
            {
                this.data[receipeStep.Name] = receipeStep.Value;
            }
            DialogResult = true;
        }


        private void Window_Loaded(object sender, RoutedEventArgs eventArgs)
        {
            this.LoadData();
        }

        #endregion

        /// <summary>
        /// Moving takes a remove and then an insert one slot earlier. Index 2 becomes index 1, and
        /// index 0 is left unchanged. The row is selected again afterwards because removing it from
        /// the bound collection takes it out of the list.
        /// </summary>
        private void MoveRecipeUp(RecipeStep selectedRecipe)
        {
            var recipeIndex = this.receipeSteps.IndexOf(selectedRecipe);
            
            if (recipeIndex > 0)
            {
                this.receipeSteps.RemoveAt(recipeIndex);
                this.receipeSteps.Insert(recipeIndex - 1, selectedRecipe);
                this.lstCurrentItems.Focus();
                this.lstCurrentItems.SelectedItem = selectedRecipe;
            }
        }

        private void MoveRecipeDown(RecipeStep selectedRecipe)
        {
            var recipeIndex = this.receipeSteps.IndexOf(selectedRecipe);

            // The last row cannot move down. With 3 rows, index 2 fails the test 2 > 2, while
            // index 1 moves to 2.
            if (this.receipeSteps.Count - 1 > recipeIndex)
            {
                this.receipeSteps.RemoveAt(recipeIndex);
                this.receipeSteps.Insert(recipeIndex + 1, selectedRecipe);
                this.lstCurrentItems.Focus();
                this.lstCurrentItems.SelectedItem = selectedRecipe;
            }
        }

        /// <summary>
        /// Concrete class to define a ReceipeStep
        /// </summary>
        private class RecipeStep
        {
            public RecipeStep()
            {
                this.Name = string.Empty;
                this.Value = string.Empty;
            }

            public RecipeStep(string name, string value)
            {
                this.Name = name;
                this.Value = value;
            }

            #region Properties

            public string Name { get; set; }

            public string Value { get; set; }

            #endregion

        }
    }
}
