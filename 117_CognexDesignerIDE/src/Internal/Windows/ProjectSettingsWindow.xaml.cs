/*
 * A settings dialog that lists the project settings offered by registered setting hosts, minus
 * those whose required feature the system lacks, and lets the user apply or cancel the edits made
 * in their views. Views are kept by setting name in a dictionary, and some are created on demand
 * when another view names them. OK and Apply validate, then run every apply command. Cancel runs
 * every cancel command. Both walk the views so that a view's prerequisites run before it and its
 * postrequisites run after it, and each view model runs at most once per pass.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Controls.Dialog;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.IDE.Views;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using View = Cognex.Designer.UI.Utils.View;

namespace Cognex.Designer.IDE.Internal.Windows {
	/// <summary>
	///   Interaction logic for ProjectSettingsWindow.xaml
	/// </summary>
	internal partial class ProjectSettingsWindow {
		private static readonly ILogger Logger = LogManager.GetLogger(typeof(ProjectSettingsWindow));
		private readonly List<IApplyCancelCommands> _editedViewModels;
		private readonly List<IProjectSetting> _projectSettings;
		private readonly IDictionary<string, View> _views;
		private readonly HashSet<View> _visitedViews = new HashSet<View>();
		private bool _isLoaded;
		private string _oldName;

		public ProjectSettingsWindow() {
			this._views = new Dictionary<string, View>();
			this._projectSettings = new List<IProjectSetting>();
			this._editedViewModels = new List<IApplyCancelCommands>();
			this.InitializeComponent();
			this.SubscribeToEvents();
		}

		public string Path { get; set; }

		/// <summary>
		/// The flag is set on the first call, so a second call cannot subscribe the handlers twice.
		/// </summary>
		private void SubscribeToEvents() {
			if (this._isLoaded) {
				return;
			}
			this._isLoaded = true;
			this.Loaded += this.OnLoaded;
			this.Unloaded += this.OnUnloaded;
			this.categories.SelectionChanged += this.OnCategoriesSelectionChanged;
			this.OkButtonClicked += this.OnOkClicked;
			this.CancelButtonClicked += this.OnCancelClicked;
			this.ThirdButtonClicked += this.OnApplyClicked;
		}

		private void OnLoaded(object sender, RoutedEventArgs eventArgs) {
			this._projectSettings.Clear();
			ISystemInformation systemInformation = Locator.Current.GetInstance<ISystemInformation>();
			IEnumerable<IProjectSettingHost> projectSettingHosts = Host.Register.FindComponents(typeof (IProjectSettingHost)).Cast<IProjectSettingHost>();
			// A setting is kept when its RequiredFeature is empty or the system information
			// reports that feature as supported.
			this._projectSettings.AddRange(projectSettingHosts.Select(h => h.GetSetting()).Where(p => string.IsNullOrEmpty(p.RequiredFeature) || systemInformation.IsFeatureSupported(p.RequiredFeature)));
			this.categories.ItemsSource = this._projectSettings.Select(s => s.Name).OrderBy(n => n);
			this.categories.SelectedItem = Path;
			this._oldName = null;
			// The remembered name is cleared first, and then the selection handler runs directly
			// with null arguments for the category chosen from Path.
			this.OnCategoriesSelectionChanged(null, null);
		}

		private void OnUnloaded(object sender, RoutedEventArgs eventArgs) {
			this._editedViewModels?.Clear();
		}

		private void OnOkClicked(object sender, RoutedEventArgs eventArgs) {
			string messageBoxTitle = string.Empty;
			string messageBoxText = string.Empty;
			// The window closes with a true result only when validation succeeds; otherwise the
			// collected messages are shown and the dialog stays open.
			if (this.ValidateViews(ref messageBoxTitle, ref messageBoxText)) {
				this.DialogResult = true;
				this.Close();
			} else {
				ShowMessageBox(messageBoxTitle, messageBoxText);
			}
		}

		private void OnCancelClicked(object sender, RoutedEventArgs eventArgs) {
			this.CancelViews();
			this.DialogResult = false;
			this.Close();
		}

		private void OnApplyClicked(object sender, RoutedEventArgs eventArgs) {
			string messageBoxTitle = string.Empty;
			string messageBoxText = string.Empty;
			if (!this.ValidateViews(ref messageBoxTitle, ref messageBoxText)) {
				ShowMessageBox(messageBoxTitle, messageBoxText);
			}
		}

		/// <summary>
		/// Dependent views are cancelled first, in dependency order. Then each edited view model
		/// not reached by that walk is cancelled once.
		/// </summary>
		private void CancelViews() {
			List<IApplyCancelCommands> closedViewModels = new List<IApplyCancelCommands>();
			ApplyViews(closedViewModels, false);
			foreach (IApplyCancelCommands applyCancelCommands in this._editedViewModels) {
				if (!closedViewModels.Contains(applyCancelCommands)) {
					applyCancelCommands.CancelCommand.Execute(null);
					closedViewModels.Add(applyCancelCommands);
				}
			}
		}

		/// <summary>
		/// Sections with a non-blank IDataErrorInfo.Error add that error and their name to the two
		/// messages. The return value depends only on whether every edited view model's
		/// ApplyCommand can execute, so an empty edited list applies and returns true.
		/// </summary>
		private bool ValidateViews(ref string errorMessage, ref string messageBoxText) {
			foreach (KeyValuePair<string, View> item in this._views) {
				View view = item.Value;
				if (view.ViewModel is IDataErrorInfo dataErrorInfo) {
					if (!string.IsNullOrWhiteSpace(dataErrorInfo.Error)) {
						errorMessage = string.Concat(errorMessage, dataErrorInfo.Error, Environment.NewLine);
						messageBoxText = string.Concat(messageBoxText, item.Key, Resources.ErrorsFoundInOtherSectionsMessage);
					}
				}
			}
			// Any spaces or commas at either end of the joined section names are removed.
			messageBoxText = messageBoxText.Trim(' ', ',');
			errorMessage = errorMessage.Trim();
			if (this._editedViewModels.All(v => v.ApplyCommand.CanExecute(null))) {
				List<IApplyCancelCommands> closedViewModels = new List<IApplyCancelCommands>();
				ApplyViews(closedViewModels, true);
				foreach (IApplyCancelCommands applyCancelCommands in this._editedViewModels) {
					if (!closedViewModels.Contains(applyCancelCommands)) {
						applyCancelCommands.ApplyCommand.Execute(null);
						closedViewModels.Add(applyCancelCommands);
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Runs one view's apply or cancel command, wrapped by its prerequisite and postrequisite
		/// views. For example, if A names B as prerequisite and C as postrequisite, the order is B,
		/// A, then C. Each of these is recorded in closedViewModels, so later visits skip them. A
		/// view whose view model is not IDependentView is left alone here, even when another view
		/// names it.
		/// </summary>
		private void ApplyCancelCommandsAndPrerequisites(View view, IList<IApplyCancelCommands> closedViewModels, bool doApply) {
			if (view == null) {
				return;
			}
			IDependentView idependant = view.ViewModel as IDependentView;
            if (idependant == null) {
                return;
            }
			// A view already entered in this pass is not entered again, which stops the recursion
			// on views that name each other.
			if (!this._visitedViews.Add(view)) {
				return;
			}

            if (!string.IsNullOrEmpty(idependant.PreRequisites)) {
				View prerequisitesView = GetView(idependant.PreRequisites);
				if (prerequisitesView.ViewModel is IApplyCancelCommands prerequisitesCommands && !closedViewModels.Contains(prerequisitesCommands)) {
					ApplyCancelCommandsAndPrerequisites(prerequisitesView, closedViewModels, doApply);
				}
			}
			if (view.ViewModel is IApplyCancelCommands applyCancelCommands && !closedViewModels.Contains(applyCancelCommands)) {
				if (doApply) {
					applyCancelCommands.ApplyCommand.Execute(null);
				} else {
					applyCancelCommands.CancelCommand.Execute(null);
				}
				closedViewModels.Add(applyCancelCommands);
			}
			if (!string.IsNullOrEmpty(idependant.PostRequisites)) {
				View postRequisitesView = GetView(idependant.PostRequisites);
				if (postRequisitesView.ViewModel is IApplyCancelCommands postrequisitesCommands && !closedViewModels.Contains(postrequisitesCommands)) {
					ApplyCancelCommandsAndPrerequisites(postRequisitesView, closedViewModels, doApply);
				}
			}
		}

		private void ApplyViews(IList<IApplyCancelCommands> closedViewModels, bool doApply) {
			// The visited set is per pass, so each apply or cancel pass starts fresh.
			this._visitedViews.Clear();
			// The loop iterates over a copy because GetView may add prerequisite views to the
			// dictionary during the walk, and changing a dictionary while enumerating it throws.
			foreach (var view in this._views.Values.ToList()) {
				ApplyCancelCommandsAndPrerequisites(view, closedViewModels, doApply);
			}
		}

		private View GetView(string viewName) {
			if (!this._views.ContainsKey(viewName)) {
				// A missing view is built from the setting with the same name. First throws if no
				// loaded setting has that name.
				View view = ViewManager.CreateView(this._projectSettings.First(s => s.Name == viewName));
				this._views.Add(viewName, view);
				return view;
			}
			return this._views[viewName];
		}

		private static void ShowMessageBox(string errorMessage, string settingsNames) {
			// The joined section names are formatted into the message text, and the error text is
			// passed as the first argument.
			MessageBoxHelper.ShowError(errorMessage, string.Format(Resources.ValidationErrorInSettingFormatString, settingsNames));
		}
	}
}
