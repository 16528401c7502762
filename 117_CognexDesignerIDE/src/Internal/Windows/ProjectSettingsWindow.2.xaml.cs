/*
 * Runs a dialog that lists the project settings available for the current view, shows one
 * setting's editor at a time, and on OK, Apply or Cancel runs each editor's apply or cancel
 * command. On load it gathers settings from registered hosts, drops those whose required feature
 * or the current view doesn't support, and selects Path. Editor views are created once per setting
 * name and cached in _viewMap, and the command of each shown editor is collected in
 * _applyCancelCommands. Commands run first in the order set by each dependent view's prerequisite
 * and postrequisite names, then any collected command not yet run in that pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using static Cognex.Designer.Core.Internal.Host;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.IDE.Views;
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Internal.Windows
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
    /// <summary>
    /// Interaction logic for ProjectSettingsWindow.xaml
    /// </summary>
    internal partial class ProjectSettingsWindow : DesignerDialogWindow
    {
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(ProjectSettingsWindow));

        /// <summary>
        /// Commands of editors shown so far, added each time a setting is selected, so one command
        /// can appear more than once; the run loops skip a command already executed in the pass.
        /// </summary>
        private readonly List<IApplyCancelCommands> _applyCancelCommands; 

        private readonly List<IProjectSetting> _projSettings;

        /// <summary>
        /// Editor views keyed by setting name, so switching back to a setting shows the same view
        /// instance.
        /// </summary>
        private readonly IDictionary<string, View> _viewMap;

        private readonly IDevEnvViewManager _viewManager;

        /// <summary>
        /// Views entered during the current dependency pass; cleared at the start of each pass in
        /// ApplyAll.
        /// </summary>
        private readonly HashSet<View> _visitedViews = new HashSet<View>();

        private bool _eventsInitialized;

        /// <summary>
        /// Name of the setting whose editor was last placed in the editor border; null until the
        /// first selection and reset on each load.
        /// </summary>
        private string _activeSetting;

        public ProjectSettingsWindow()
        {
            _viewMap = new Dictionary<string, View>();
            _applyCancelCommands = new List<IApplyCancelCommands>();
            _projSettings = new List<IProjectSetting>();

            _viewManager = Locator.Current.GetInstance<IDevEnvViewManager>();
            InitializeComponent();

            InitEvents();
        }

        /// <summary>
        /// Setting name to preselect when the window loads; if it is null or matches no listed
        /// name, no editor is shown until the user picks one.
        /// </summary>
        public string Path { get; set; }

        private void LoadProjectSettings(object sender, RoutedEventArgs e)
        {
            var hosts = Register.FindComponents(typeof(IProjectSettingHost)).Cast<IProjectSettingHost>();
            _projSettings.Clear();
            var systemInformation = Locator.Current.GetInstance<ISystemInformation>();
            // A setting is kept when it names no required feature or the system reports that
            // feature as supported.
            _projSettings.AddRange(hosts.Select(h => h.GetSetting()).Where(s => string.IsNullOrEmpty(s.RequiredFeature) || systemInformation.IsFeatureSupported(s.RequiredFeature)));
            _projSettings.RemoveAll(s => !_viewManager.CurrentView.IsSettingSupported(s.GetType()));
            categories.ItemsSource = _projSettings.Select(s => s.Name).OrderBy(n => n);
            categories.SelectedItem = Path;
            // Resetting the active name makes the explicit call below treat the selection as the
            // first one, so no validation runs before the preselected editor is shown.
            _activeSetting = null;
            SettingSelectionChanged(null, null);
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Clearing drops the collected commands while _viewMap keeps its views, so after a
            // reload only editors selected again are in the run loops' list.
            if (_applyCancelCommands == null)
            {
                return;
            }

            _applyCancelCommands.Clear();
        }

        private void SettingSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (categories.SelectedItem == null)
            {
                return;
            }

            var selectedSetting = Convert.ToString(categories.SelectedItem);

            if (!string.IsNullOrEmpty(_activeSetting))
            {
                if (_activeSetting == selectedSetting)
                {
                    return;
                }

                string errorMessage;
                // Leaving a setting is allowed only if its editor passes validation; otherwise a
                // warning is shown and the selection is put back, and the selection event that
                // follows returns early because the names then match.
                if (!ValidationHelper.IsValid(GetView(_activeSetting), out errorMessage))
                {
                    var preErrorMessage = Properties.Resources.ValidationFailed + Environment.NewLine;
                    MessageBoxHelper.ShowWarning(preErrorMessage + errorMessage, Properties.Resources.ValidationFailed);
                    categories.SelectedItem = _activeSetting;
                    return;
                }
            }

            _activeSetting = selectedSetting;
            try
            {
                // GetView throws when no loaded setting has this name, and creating the view may
                // also fail; the failure is logged and the previous editor stays shown.
                var viewToAdd = GetView(_activeSetting);
                var cancel = viewToAdd.ViewModel as IApplyCancelCommands;
                if (cancel != null)
                {
                    _applyCancelCommands.Add(cancel);
                }
                editor.Child = viewToAdd;
            }
            catch (Exception exception)
            {
                _logger.WarnException(Properties.Resources.UnableToLocateViewForType + _activeSetting, exception);
            }
        }

        private void OnOkButtonClicked(object sender, RoutedEventArgs e)
        {
            var errorMessage = string.Empty;
            var settingNames = string.Empty;
            // Validate also runs the apply commands, so on success the changes are already applied
            // when the dialog closes with a true result.
            if (Validate(ref errorMessage, ref settingNames))
            {
                DialogResult = true;
                Close();
            }
            else
            {
                HandleValidationFailure(errorMessage, settingNames);
            }
        }

        private void OnCancelButtonClicked(object sender, RoutedEventArgs e)
        {
            // Cancel commands run first, so every collected view model gets its cancel command
            // before the dialog returns false.
            CancelAll();
            DialogResult = false;
            Close();
        }

        private void OnApplyButtonClicked(object sender, RoutedEventArgs e)
        {
            var errorMessage = string.Empty;
            var settingNames = string.Empty;
            // Runs the same validation and apply steps as OK but leaves the dialog open.
            if (!Validate(ref errorMessage, ref settingNames))
            {
                HandleValidationFailure(errorMessage, settingNames);
            }
        }

        private void CancelAll()
        {
            // Records commands already cancelled in the dependency pass, so the loop below cancels
            // only the rest.
            var commands = new List<IApplyCancelCommands>();
            ApplyAll(commands, false);
            foreach (var command in _applyCancelCommands)
            {
                if (!commands.Contains(command))
                {
                    command.CancelCommand.Execute(null);
                    commands.Add(command);
                }
            }
        }

        /// <summary>
        /// Builds the error text and setting names from every cached view whose model reports an
        /// IDataErrorInfo error, then returns false only if some collected apply command cannot
        /// execute; otherwise it applies everything and returns true, and callers show the text
        /// only in the false case.
        /// </summary>
        private bool Validate(ref string message, ref string settingNames)
        {
            foreach (var pair in _viewMap)
            {
                var v = pair.Value;
                var errorInfo = v.ViewModel as IDataErrorInfo;
                if (errorInfo != null && !string.IsNullOrWhiteSpace(errorInfo.Error))
                {
                    settingNames += pair.Key + ", ";
                    message += errorInfo.Error + Environment.NewLine;
                }
            }

            // Example: names "General, Camera, " become "General, Camera" for the error caption.
            settingNames = settingNames.Trim(new[] {' ', ','});
            message = message.Trim();

            if (!_applyCancelCommands.All(v => v.ApplyCommand.CanExecute(null)))
            {
                return false;
            }

            var applyCommands = new List<IApplyCancelCommands>();
            // Dependent views are applied first in their prerequisite order; the loop then applies
            // each remaining collected command once.
            ApplyAll(applyCommands, true);
            foreach (var command in _applyCancelCommands)
            {
                if (!applyCommands.Contains(command))
                {
                    command.ApplyCommand.Execute(null);
                    applyCommands.Add(command);
                }
            }
            return true;
        }

        private void ApplyAll(IList<IApplyCancelCommands> applyCommands, bool preview)
        {
            _visitedViews.Clear();
            // ToList copies the values because CheckDependencies can call GetView, which adds to
            // _viewMap and would otherwise break the enumeration.
            foreach (var v in _viewMap.Values.ToList())
            {
                CheckDependencies(v, applyCommands, preview);
            }
        }

        /// <summary>
        /// Runs a dependent view's command after its prerequisite's and before its postrequisite's,
        /// recursively; preview true executes apply commands and false executes cancel commands.
        /// Views whose model is not an IDependentView are skipped here and handled only by the
        /// callers' loops. Example: if A names B as prerequisite and C as postrequisite, and both
        /// are dependent views, the order is B, A, C.
        /// </summary>
        private void CheckDependencies(View view, IList<IApplyCancelCommands> applyCommands, bool preview)
        {
            if (view == null)
            {
                return;
            }

            var dependentSetting = view.ViewModel as IDependentView;
            if (dependentSetting == null)
            {
                return;
            }

            // A view already entered in this pass is not entered again, which stops the recursion
            // on views that name each other.
            if (!_visitedViews.Add(view))
            {
                return;
            }

            if (!string.IsNullOrEmpty(dependentSetting.PreRequisites))
            {
                // The prerequisite name must match a loaded setting, since GetView uses First and
                // throws otherwise; the view is created here if it was never shown.
                var preReqView = GetView(dependentSetting.PreRequisites);
                var preReqCommand = preReqView.ViewModel as IApplyCancelCommands;
                // A prerequisite whose command has already run is not visited again.
                if (preReqCommand != null && !applyCommands.Contains(preReqCommand))
                {
                    CheckDependencies(preReqView, applyCommands, preview);
                }
            }

            var command = view.ViewModel as IApplyCancelCommands;
            if (command != null && !applyCommands.Contains(command))
            {
                if (preview)
                {
                    command.ApplyCommand.Execute(null);
                }
                else
                {
                    command.CancelCommand.Execute(null);
                }
                // Recording the command keeps it from running twice, whether it is reached again
                // through another view's dependencies or in the callers' loops.
                applyCommands.Add(command);
            }

            if (!string.IsNullOrEmpty(dependentSetting.PostRequisites))
            {
                var postReqView = GetView(dependentSetting.PostRequisites);
                var postReqCommand = postReqView.ViewModel as IApplyCancelCommands;
                if (postReqCommand != null && !applyCommands.Contains(postReqCommand))
                {
                    CheckDependencies(postReqView, applyCommands, preview);
                }
            }
        }

        /// <summary>
        /// Returns the cached view for a setting name, or creates one from the first loaded setting
        /// with that name and caches it.
        /// </summary>
        private View GetView(string v)
        {
            if (_viewMap.ContainsKey(v))
            {
                return _viewMap[v];
            }
            var selectedSetting = _projSettings.First(s => s.Name == v);
            var view = ViewManager.CreateView(selectedSetting);
            _viewMap.Add(v, view);
            return view;
        }

        private static void HandleValidationFailure(string errorMessage, string settingName)
        {
            // The setting names fill the caption format, and the joined error text is the body.
            MessageBoxHelper.ShowError(errorMessage, String.Format(Properties.Resources.ValidationErrorInSettingFormatString, settingName));
        }

        private void InitEvents()
        {
            // The flag keeps handlers from being attached twice, which would run each one twice
            // per event.
            if (_eventsInitialized)
            {
                return;
            }

            _eventsInitialized = true;
            Loaded += LoadProjectSettings;
            Unloaded += OnUnloaded;
            categories.SelectionChanged += SettingSelectionChanged;
            OkButtonClicked += OnOkButtonClicked;
            CancelButtonClicked += OnCancelButtonClicked;
            ThirdButtonClicked += OnApplyButtonClicked;
        }
    }
}
