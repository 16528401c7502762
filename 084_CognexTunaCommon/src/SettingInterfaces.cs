using System.Windows.Input;

namespace Cognex.Tuna.Common
{
    /// <summary>
    /// A numeric sensor setting holding a floating-point value (the fake settings' double kind).
    /// </summary>
    public interface IDoubleSetting : INumericSetting<double>
    {
    }

    /// <summary>
    /// A numeric sensor setting holding an integer value (the fake settings' long kind).
    /// </summary>
    public interface IIntegerSetting : INumericSetting<long>
    {
    }

    /// <summary>
    /// A command whose CanExecuteChanged the observable objects hook to re-query it when the
    /// properties it depends on change.
    /// </summary>
    public interface IRelayCommand : ICommand
    {
    }
}
