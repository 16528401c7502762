/*
 * Adapts an action and an optional predicate to WPF's ICommand.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Cognex.Tuna.Common
{
	public class RelayCommand : IRelayCommand, ICommand
	{
		private readonly Func<RelayCommand, bool> _canExecuteAction;

		private readonly Action _executeAction;

		/// <summary>
		/// Handlers are attached to CommandManager.RequerySuggested, so WPF decides when to ask
		/// CanExecute again; nothing here raises the event directly.
		/// </summary>
		public event EventHandler CanExecuteChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				CommandManager.RequerySuggested += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				CommandManager.RequerySuggested -= value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RelayCommand(Action executeAction, Func<RelayCommand, bool> canExecuteAction = null)
		{
			_canExecuteAction = canExecuteAction;
			_executeAction = executeAction;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		bool ICommand.CanExecute(object parameter)
		{
			// A null predicate means the command can always run. The predicate receives this
			// command, not the command parameter.
			return _canExecuteAction == null || _canExecuteAction.Invoke(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Execute(object parameter)
		{
			// The parameter is ignored. A null action passed to the constructor fails only here,
			// with a NullReferenceException.
			_executeAction.Invoke();
		}
	}
}
