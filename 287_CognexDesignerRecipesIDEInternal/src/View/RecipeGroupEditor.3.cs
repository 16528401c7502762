/*
 * Routes the editor's document lifecycle to whichever view model the navigation service currently
 * holds. Change checks, save, cancel and close act on a recipe group or recipe configuration view
 * model; any other view model counts as unchanged. Setting a RecipeGroup subject navigates to it,
 * and any other subject clears the current view model. Save and cancel share one helper that runs
 * the chosen command on a result object.
 */
using System;
using System.Windows;
using Cognex.Designer.Core.Models;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
	/// <summary>
	/// Interaction logic for RecipeGroupEditor.xaml
	/// </summary>
	public partial class RecipeGroupEditor : DocumentEditor
	{
		protected override bool GetHasContentChanged()
		{
			var rgvm = _navigationService.CurrentViewModel as RecipeGroupViewModel;
			if (rgvm != null)
				return rgvm.IsDirty || rgvm.HasErrors;

			var rcvm = _navigationService.CurrentViewModel as RecipeConfigurationViewModel;
			if (rcvm != null)
				return rcvm.IsDirty || rcvm.TableViewModel.IsDirty || rcvm.HasErrors || rcvm.IsBusy;

			return false;
		}
		
		protected override void OnDevEnvModeChanged(object sender, Cognex.Designer.Editor.Modes.DevEnvModeChangedEventArgs args)
		{
			// Pending edits are applied, never cancelled, when the development mode switches.
			if (ContentChanged)
				SaveChanges();
		}
		
		protected override bool SaveChanges()
		{
			return InvokeApplyCancelCommand(vm => vm.ApplyCommand);
		}

		protected override bool CancelChanges()
		{
			return InvokeApplyCancelCommand(vm => vm.CancelCommand);
		}
		
		/// <summary>
		/// Close the editor regardless of the state
		/// </summary>
		public override void ForceClose()
		{
			base.OnClose();
		}
		
		protected override void OnClose()
		{
			// The editor closes only if the navigation service agrees; ForceClose skips this
			// check.
			if (_navigationService.TryClose())
				base.OnClose();
		}

		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();
			
			if (Subject is RecipeGroup)
				_navigationService.NavigateTo(Subject, Path);
			else
				_navigationService.CurrentViewModel = null;
		}

		private bool InvokeApplyCancelCommand(Func<IApplyCancelCommands, System.Windows.Input.ICommand> func)
		{
			var vm = _navigationService.CurrentViewModel as RecipeGroupViewModel;
			// Success starts as true, so with no matching view model the call reports success.
			var args = new CommandResult { Success = true };
			if (vm != null)
				func(vm).Execute(args);
			else
			{
				var rcvm = _navigationService.CurrentViewModel as RecipeConfigurationViewModel;
				if (rcvm != null)
					func(rcvm).Execute(args);
			}

			// A command that leaves Success null counts as a failure.
			return args.Success != null && args.Success.Value;
		}

		private static readonly ILogger Log;

		static RecipeGroupEditor()
		{
			Log = LogManager.GetLogger(typeof(RecipeGroupEditor));
		}
	}
}
