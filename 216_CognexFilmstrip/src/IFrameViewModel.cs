/*
 * Disposable, change-notifying frame view model with its frame model and burst view-model array.
 */
namespace Cognex.Filmstrip
{
    using System;
    using System.ComponentModel;

    public interface IFrameViewModel : IDisposable, INotifyPropertyChanged
    {
        Frame Model { get; }

        IBurstViewModel[] Bursts { get; }

        void CleanUp();
    }
}
