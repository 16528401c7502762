using System;
using System.Windows;

namespace Cognex.Designer.UI.Utils
{
    public interface IBackgroundWaiter
    {
        IDisposable Wait(string message);

        IDisposable Wait(string message, TimeSpan timeBeforeAppearing);

        IDisposable Wait<T>(Action<T> initializationAction, Action<T> closeAction) where T : Window, new();
    }
}
