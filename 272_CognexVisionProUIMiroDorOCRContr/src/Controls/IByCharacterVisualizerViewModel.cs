/*
 * Defines a disposable view model that exposes trained character items as an observable
 * collection, raises property changes and can reorder those items.
 */
namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    public interface IByCharacterVisualizerViewModel : IDisposable, INotifyPropertyChanged
    {
        ObservableCollection<TrainingResultByCharacterItemViewModel> Characters { get; }

        void SortCharacterItems();
    }
}
