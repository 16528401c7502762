/*
 * Shows the environment settings, one category at a time, in a dialog and applies or rolls them
 * back together. On load it lists each setting whose model has a registered view and is supported
 * by the current dev-environment view. Selecting a category builds that setting's view on first
 * use, caches it, and puts it in the editor border. View models that offer apply/cancel commands
 * are collected along the way. OK and the third button apply them all and save every setting,
 * while Cancel runs each cancel command. Leaving a category is refused while its view fails
 * validation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

using Cognex.Designer.Core;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.IDE.Internal.Windows;
using Cognex.Designer.IDE.Views;
using Cognex.ServiceLocator;
using Cognex.Designer.Editor;

namespace Cognex.Designer.IDE.Internal.Windows
{
    /// <summary>
    /// Interaction logic for EnvironmentSettingsWindow.xaml
    /// </summary>
    public partial class EnvironmentSettingsWindow
    {
        #region Members

        readonly ILogger log = LogManager.GetLogger(typeof(EnvironmentSettingsWindow));
        /// <summary>
        /// Views cached by settings key, filled by View() and never cleared, so validation on OK
        /// covers every category opened while the window lives.
        /// </summary>
        readonly IDictionary<string, View> settingsViews = new Dictionary<string, View>();
        readonly string _initialSelection;
        /// <summary>
        /// Guard so HookEvents subscribes the handlers only once.
        /// </summary>
        bool mainWindowLoaded;
        /// <summary>
        /// Settings key of the view shown in the editor; null until the first selection, which
        /// therefore skips validation.
        /// </summary>
        string currentCategory;
        /// <summary>
        /// Created on Load; holds each distinct view model seen during selection that supports
        /// apply/cancel.
        /// </summary>
        List<IApplyCancelCommands> applyCancelCommands;
        readonly IDevEnvViewManager devEnvViewManager;

        #endregion

        #region Construction

        public EnvironmentSettingsWindow(string initialSelection = null)
        {
            InitializeComponent();
            HookEvents();

            _initialSelection = initialSelection;

            // In the XAML designer the locator is not queried and the view manager stays null.
            if (WpfApplication.IsInDesignMode() == false)
            {
                devEnvViewManager = Locator.Current.GetInstance<IDevEnvViewManager>();
            }
        }

        #endregion

        #region Event handlers

        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            applyCancelCommands = new List<IApplyCancelCommands>();

            // A setting is kept only if ViewManager maps its model type to a view type and the
            // current view supports that model type. The heading comes from the view type's
            // DisplayNameAttribute, falling back to the key, e.g. key "Editor" with no attribute
            // is listed as "Editor".
            var categories = from kvp in EnvironmentSettings.GetAllSettings()
                             let associatedModel = kvp.Value
                             let viewCategory = kvp.Key
                             let viewType = ViewManager.GetViewTypeFor(associatedModel.GetType())
                             where viewType != null && devEnvViewManager.CurrentView.IsSettingSupported(kvp.Value.GetType()) == true
                             let headingName = viewType.GetCustomAttribute<Cognex.Designer.Core.DisplayNameAttribute>()?.DisplayName
                             select new Category(headingName ?? viewCategory, viewCategory);

            LstCategories.ItemsSource = categories;

            // Preselects the category whose key equals the requested one; a null or unknown key
            // leaves nothing selected. Setting SelectedItem raises SelectionChanged, which builds
            // the view.
            var matchingCategory = LstCategories.Items.OfType<Category>().FirstOrDefault(p => p.CategoryName == _initialSelection);
            if (matchingCategory != null)
            {
                LstCategories.SelectedItem = matchingCategory;
            }
            WindowHelper.HideMinimizeMaximizeButtons(this);
        }

        void EnvironmentSettingsWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            if (applyCancelCommands != null)
            {
                applyCancelCommands.Clear();
            }
        }

        void lstCategories_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedCategory = LstCategories.SelectedItem as Category;

            if (selectedCategory == null)
            {
                return;
            }

            var newCategory = selectedCategory.CategoryName;

            // Reselecting the shown category is ignored.
            if (string.IsNullOrEmpty(currentCategory) == false)
            {
                if (currentCategory == newCategory)
                {
                    return;
                }

                var validationMessage = string.Empty;

                // Validates the view being left. On failure the old category is reselected, which
                // re-enters this handler and returns early because currentCategory already equals
                // it.
                if (ValidationHelper.IsValid(View(currentCategory), out validationMessage) == false)
                {
                    MessageBoxHelper.ShowWarning(Cognex.Designer.IDE.Properties.Resources.SomeItemsHaveErrorsPleaseCorrectThemBeforeTrying + System.Environment.NewLine + validationMessage, Cognex.Designer.IDE.Properties.Resources.ValidationFailed);

                    LstCategories.SelectedItem = LstCategories.Items.OfType<Category>().FirstOrDefault(p => p.CategoryName == currentCategory);
                    return;
                }
            }

            // Kept so the catch block can roll back if building the new view throws.
            var previousCategory = currentCategory;
            currentCategory = newCategory;

            try
            {
                var settingsView = View(currentCategory);
                var applyCancel = settingsView.ViewModel as IApplyCancelCommands;
                // Returning to a cached category yields the same view and view model, so the
                // Contains check keeps each view model in the list once.
                if (applyCancel != null && applyCancelCommands.Contains(applyCancel) == false)
                    applyCancelCommands.Add(applyCancel);
                BrdEditor.Child = settingsView;
            }
            catch (Exception ex)
            {
                log.WarnException("Cannot create settings view for category " + currentCategory + ". Restore previous category and continue.", ex);
                // Reselecting the previous category re-enters this handler and stops at the
                // equality check. If there was none, no item matches, SelectedItem becomes null
                // and the handler returns at the null check.
                currentCategory = previousCategory;
                LstCategories.SelectedItem = LstCategories.Items.OfType<Category>().FirstOrDefault(p => p.CategoryName == currentCategory);
            }
        }

        void EnvironmentSettingsControl_OkButtonClicked(object sender, RoutedEventArgs e)
        {
            // Closes with a true dialog result only when applying and saving succeed.
            if (ValidateMainWindow(out var message))
            {
                DialogResult = true;
                Close();
            }
            else
            {
                MessageBoxHelper.ShowError(message, Cognex.Designer.IDE.Properties.Resources.ValidationError);
            }
        }

        void EnvironmentSettingsControl_CancelButtonClicked(object sender, RoutedEventArgs e)
        {
            // Rolls back each collected view model whose cancel command can run, before closing
            // with a false result.
            foreach (var applyCancel in applyCancelCommands)
            {
                if (applyCancel.CancelCommand.CanExecute(null))
                    applyCancel.CancelCommand.Execute(null);
            }

            DialogResult = false;

            Close();
        }

        void EnvironmentSettingsControl_ThirdButtonClicked(object sender, RoutedEventArgs e)
        {
            // Applies and saves without closing; only a failure is reported.
            if (ValidateMainWindow(out var message))
                return;

            MessageBoxHelper.ShowError(message, Cognex.Designer.IDE.Properties.Resources.Error);
        }

        #endregion

        #region Private

        void HookEvents()
        {
            if (mainWindowLoaded)
            {
                return;
            }

            mainWindowLoaded = true;

            Loaded += Window_Loaded;
            Unloaded += EnvironmentSettingsWindow_Unloaded;
            LstCategories.SelectionChanged += lstCategories_SelectionChanged;
            OkButtonClicked += EnvironmentSettingsControl_OkButtonClicked;
            CancelButtonClicked += EnvironmentSettingsControl_CancelButtonClicked;
            ThirdButtonClicked += EnvironmentSettingsControl_ThirdButtonClicked;
        }

        /// <summary>
        /// Builds the message from each cached view model's IDataErrorInfo.Error, one per line. The
        /// result depends only on the checks below: false if any apply command cannot execute,
        /// since nothing is applied then. Otherwise every apply command runs and all settings are
        /// saved, and a save exception returns false with its text in the message.
        /// </summary>
        bool ValidateMainWindow(out string message)
        {
            message = string.Empty;
            foreach (var settingsView in settingsViews)
            {
                var dataErrorInfo = settingsView.Value.ViewModel as IDataErrorInfo;

                if (dataErrorInfo != null && string.IsNullOrWhiteSpace(dataErrorInfo.Error) == false)
                {
                    message = message + dataErrorInfo.Error + System.Environment.NewLine;
                }
            }

            if (applyCancelCommands.All(v => v.ApplyCommand.CanExecute(null)) == false)
                return false;

            foreach (var applyCancel in applyCancelCommands)
            {
                applyCancel.ApplyCommand.Execute(null);
            }

            try
            {
                EnvironmentSettings.SaveAllSettings();
            }
            catch (Exception ex)
            {
                log.WarnException(Cognex.Designer.IDE.Properties.Resources.ErrorWhileSavingEnvironmentSettings, ex);
                message = Cognex.Designer.IDE.Properties.Resources.ErrorWhileSavingEnvironmentSettings + ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the cached view for the key, or creates one from the setting stored under that
        /// key and caches it.
        /// </summary>
        View View(string category)
        {
            if (settingsViews.ContainsKey(category))
            {
                return settingsViews[category];
            }

            var settingsView = ViewManager.CreateView(EnvironmentSettings.GetSetting<object>(category));

            settingsViews.Add(category, settingsView);

            return settingsView;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// List item: ToString supplies the heading the list displays, CategoryName the settings
        /// key used for lookups and comparisons.
        /// </summary>
        class Category
        {
            readonly string display, category;

            public Category(string display, string category)
            {
                this.display = display;
                this.category = category;
            }

            internal string CategoryName
            {
                get { return category; }
            }

            public override string ToString()
            {
                return display;
            }
        }

        #endregion
    }
}
