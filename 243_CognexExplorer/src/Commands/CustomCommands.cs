namespace Cognex.Explorer.Commands
{
	using System.Diagnostics.CodeAnalysis;
	using System.Windows.Input;

	/// <summary>
	/// Provides a collection of custom commands that are used in the application.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public static class CustomCommands
	{
		/// <summary>
		/// The command causes the Properties dialog to open.
		/// </summary>
		public static readonly RoutedUICommand OpenPropertiesCommand = new RoutedUICommand(
			"Show Properties",
			"Open Properties",
			typeof(CustomCommands),
			new InputGestureCollection { new KeyGesture(Key.Return, ModifierKeys.Alt) });
	}
}
