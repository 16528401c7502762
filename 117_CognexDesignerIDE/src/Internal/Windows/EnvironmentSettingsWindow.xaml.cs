/*
 * A settings dialog that lists the environment-setting categories the current view supports, shows
 * an editor view for the selected category, and then applies and saves the changes or cancels
 * them. OnLoaded fills the category list, and each selection change first validates the editor
 * being left, then gets a cached or new view through SetEditor and records its view model. The OK
 * and third buttons both run Validate, which applies every recorded view model and saves all
 * settings, while Cancel runs each recorded view model's cancel command. savableViewModels is
 * created in OnLoaded, so the selection and button handlers expect Loaded to have fired first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Editor;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.IDE.Views;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using DisplayNameAttribute = Cognex.Designer.Core.DisplayNameAttribute;

namespace Cognex.Designer.IDE.Internal.Windows
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
    /// <summary>
    /// Interaction logic for EnvironmentSettingsWindow.xaml
    /// </summary>
    public partial class EnvironmentSettingsWindow : DesignerDialogWindow
    {
        private readonly ILogger logger = LogManager.GetLogger(typeof(EnvironmentSettingsWindow));
        /// <summary>
        /// Editor views keyed by category; each is created once and reused, and Validate reads
        /// error text from every one of them.
        /// </summary>
        private readonly IDictionary<string, View> cachedViews = new Dictionary<string, View>();
        private readonly string initialSelection;
        private bool isInitialized;
        /// <summary>
        /// The category whose editor is shown now; it stays null until the first successful switch,
        /// so the first selection skips validation.
        /// </summary>
        private string oldSelection;
        private readonly IDevEnvViewManager viewManager;
        private List<IApplyCancelCommands> savableViewModels;

        public EnvironmentSettingsWindow(string initialSelection = null)
        {
            InitializeComponent();
            AttachEventHandlers();
            this.initialSelection = initialSelection;
            if (WpfApplication.IsInDesignMode())
            {
                return;
            }

            // This is reached only outside design mode; OnLoaded uses viewManager to filter the
            // categories.
            viewManager = Locator.Current.GetInstance<IDevEnvViewManager>(null);
        }

        private void AttachEventHandlers()
        {
            // The flag keeps the handlers from being attached twice if this runs again.
            if (isInitialized)
            {
                return;
            }

            isInitialized = true;
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
            LstCategories.SelectionChanged += LstCategories_SelectionChanged;
            OkButtonClicked += OnOkButtonClicked;
            CancelButtonClicked += OnCancelButtonClicked;
            ThirdButtonClicked += OnThirdButtonClicked;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // A category is dropped when it has no view type or the current view does not support
            // its model type; the heading is the view type's DisplayName, falling back to the
            // category key.
            LstCategories.ItemsSource = from kvp in EnvironmentSettings.GetAllSettings()
                                        let associatedModel = kvp.Value
                                        let viewCategory = kvp.Key
                                        let viewType = ViewManager.GetViewTypeFor(associatedModel.GetType())
                                        where viewType != null && viewManager.CurrentView.IsSettingSupported(kvp.Value.GetType())
                                        let headingName = viewType.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName
                                        select new SettingCategory(headingName ?? viewCategory, viewCategory);

            savableViewModels = new List<IApplyCancelCommands>();

            // A matching initialSelection is preselected, which raises SelectionChanged and loads
            // its editor; with no match nothing is selected.
            SettingCategory selectedCategory = LstCategories.Items.OfType<SettingCategory>()
                                                            .FirstOrDefault(item => item.Category == initialSelection);
            if (selectedCategory != null)
            {
                LstCategories.SelectedItem = selectedCategory;
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (savableViewModels != null)
            {
                savableViewModels.Clear();
            }
        }

        private void LstCategories_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null or foreign selected item is ignored.
            if (!(LstCategories.SelectedItem is SettingCategory localSelectionObject))
            {
                return;
            }

            string localSelection = localSelectionObject.Category;
            if (!string.IsNullOrEmpty(oldSelection))
            {
                // Restoring the old item also comes back here: leaving A for an invalid B is not
                // the case, but leaving an invalid A for B sets the selection back to A, and that
                // second event sees A == oldSelection and returns without validating again.
                if (oldSelection == localSelection)
                {
                    return;
                }

                string message;
                // SetEditor returns the cached view of the category being left.
                if (!ValidationHelper.IsValid(SetEditor(oldSelection), out message))
                {
                    message = Properties.Resources.SomeItemsHaveErrorsPleaseCorrectThemBeforeTrying + Environment.NewLine + message;
                    MessageBoxHelper.ShowWarning(message, Properties.Resources.ValidationFailed);
                    LstCategories.SelectedItem = LstCategories.Items.OfType<SettingCategory>()
                                                              .FirstOrDefault(item => item.Category == oldSelection);
                    return;
                }
            }

            // Set only after the old editor passes validation and the new view is created, so a
            // refused switch keeps pointing at the editor that still has errors.
            try
            {
                View view = SetEditor(localSelection);
                oldSelection = localSelection;
                // A view comes from the cache on every revisit, so its view model is added to
                // savableViewModels only once.
                if (view.ViewModel is IApplyCancelCommands vm && !savableViewModels.Contains(vm))
                {
                    savableViewModels.Add(vm);
                }

                BrdEditor.Child = view;
            }
            catch (Exception ex)
            {
                // On failure oldSelection and the editor area keep the previous category.
                logger.WarnException("Error while creating setting category for: " + localSelection + ". Environment settings will be unavailable for this category.", ex);
            }
        }

        private void OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            string message;
            if (!Validate(out message))
            {
                MessageBoxHelper.ShowError(message, Properties.Resources.ValidationError);
                return;
            }

            // Setting DialogResult ends a modal dialog; Close follows it.
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Applies and saves the same way as OK but leaves the window open, only reporting an
        /// error.
        /// </summary>
        private void OnThirdButtonClicked(object sender, RoutedEventArgs e)
        {
            string message;
            if (!Validate(out message))
            {
                MessageBoxHelper.ShowError(message, Properties.Resources.Error);
            }
        }

        private void OnCancelButtonClicked(object sender, RoutedEventArgs e)
        {
            // Only view models of categories that were opened are in this list, and each cancels
            // only if its command allows it.
            foreach (IApplyCancelCommands vm in savableViewModels)
            {
                if (vm.CancelCommand.CanExecute(null))
                {
                    vm.CancelCommand.Execute(null);
                }
            }

            DialogResult = false;

            Close();
        }

        private bool Validate(out string result)
        {
            // result collects the Error text of every cached view model that reports one, and is
            // the message shown when false is returned.
            result = string.Empty;
            foreach (KeyValuePair<string, View> obj in cachedViews)
            {
                if (obj.Value.ViewModel is IDataErrorInfo viewModel)
                {
                    if (string.IsNullOrWhiteSpace(viewModel.Error))
                    {
                        continue;
                    }

                    result += viewModel.Error + Environment.NewLine;
                }
            }

            // With no recorded view models All is true, so saving still runs.
            if (!savableViewModels.All(v => v.ApplyCommand.CanExecute(null)))
            {
                return false;
            }

            // Applying starts only after every command reports it can run, so none is applied
            // while another would refuse.
            foreach (IApplyCancelCommands savableViewModel in savableViewModels)
            {
                savableViewModel.ApplyCommand.Execute(null);
            }

            try
            {
                // Saving follows the applies; if it throws, the view models have already been
                // applied and result is replaced by the save error.
                EnvironmentSettings.SaveAllSettings();
            }
            catch (Exception ex)
            {
                logger.WarnException("Error while saving environment settings", ex);
                result = Properties.Resources.ErrorWhileSavingEnvironmentSettings + ex.Message;
                return false;
            }

            return true;
        }

        private View SetEditor(string viewName)
        {
            // On the first request the view is built from that category's setting object; later
            // requests return the same instance, so edits made before a switch are kept.
            if (!cachedViews.ContainsKey(viewName))
            {
                View view = (View)ViewManager.CreateView(EnvironmentSettings.GetSetting<object>(viewName));
                cachedViews.Add(viewName, view);
                return view;
            }

            return cachedViews[viewName];
        }

        /// <summary>
        /// An item of the category list: ToString gives the text the list shows, and Category gives
        /// the settings key used for lookups.
        /// </summary>
        private class SettingCategory
        {
            private readonly string displayName;
            private readonly string category;

            public SettingCategory(string displayName, string category)
            {
                this.displayName = displayName;
                this.category = category;
            }

            internal string Category
            {
                get { return category; }
            }

            public override string ToString()
            {
                return displayName;
            }
        }
    }
}
