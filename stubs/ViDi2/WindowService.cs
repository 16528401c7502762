// Stands in for the window service of the maker's deep-learning runtime UI (ViDi2.UI): a host sets the strategy
// that parents the runtime's windows and message boxes. Only the members the parts call; the strategy is kept, nothing else.
namespace ViDi2.UI
{
    using System.Windows;

    /// <summary>
    /// How the runtime's windows find their owner and show their message boxes; a host replaces the strategy.
    /// </summary>
    public static class WindowService
    {
        /// <summary>The host's way of parenting the runtime's windows and message boxes.</summary>
        public interface IWindowManagementStrategy
        {
            MessageBoxResult ShowMessageBox(DependencyObject originElement, string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon);

            void SetOwnerToApplication(Window window);
        }

        /// <summary>The strategy set by the host; null until one is set.</summary>
        private static IWindowManagementStrategy strategy;

        /// <summary>Replaces the strategy that the runtime's windows use.</summary>
        public static void SetStrategy(IWindowManagementStrategy strategy)
        {
            WindowService.strategy = strategy;
        }
    }
}
