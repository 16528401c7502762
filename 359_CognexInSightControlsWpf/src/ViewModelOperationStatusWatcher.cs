/*
 * Keeps the Target status registered with the attached dialog's PendingOperationStatus while the
 * behavior is attached. OnAttached registers the current Target, each later change of Target swaps
 * the old reporter for the new one, and OnDetaching removes the current one. Target changes made
 * before attachment are skipped, because HandleTargetChanged needs a dialog.
 */
using System.ComponentModel;
using System.Windows;
using Cognex.Common.Wpf.Utilities;
using Cognex.InSight.Controls.ViewModels;

namespace Cognex.InSight.Controls.Wpf
{
	public class ViewModelOperationStatusWatcher : System.Windows.Interactivity.Behavior<DialogBase>
	{
		[Description("A ViewModelStatus whose status should be observed for changes")]
		public ViewModelOperationStatus Target
		{
			get { return (ViewModelOperationStatus)GetValue(TargetProperty); }
			set { SetValue(TargetProperty, value); }
		}
		public static readonly DependencyProperty TargetProperty =
			DependencyPropertyUtils.CreateDependencyProperty<ViewModelOperationStatusWatcher, ViewModelOperationStatus>(
				"Target",
				(it, oldValue, newValue) => it.HandleTargetChanged(oldValue, newValue));

		private void HandleTargetChanged(ViewModelOperationStatus oldViewModelStatus, ViewModelOperationStatus newViewModelStatus)
		{
			if (AssociatedObject == null)
				return;

			if (oldViewModelStatus != null)
			{
				AssociatedObject.PendingOperationStatus.RemoveViewModelStatusReporter(oldViewModelStatus);
			}

			if (newViewModelStatus != null)
			{
				AssociatedObject.PendingOperationStatus.AddViewModelStatusReporter(newViewModelStatus);
			}
		}

		/// <summary>
		/// The behavior is a Freezable, and WPF creates its copies through this override.
		/// </summary>
		protected override Freezable CreateInstanceCore()
		{
			return new ViewModelOperationStatusWatcher();
		}

		protected override void OnAttached()
		{
			HandleTargetChanged(null, Target);
		}

		protected override void OnDetaching()
		{
			// Passing null as the new value only removes the reporter, leaving nothing from this
			// behavior registered.
			HandleTargetChanged(Target, null);
			base.OnDetaching();
		}
	}
}
