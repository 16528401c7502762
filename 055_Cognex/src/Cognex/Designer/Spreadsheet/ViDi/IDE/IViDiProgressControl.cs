using System.ComponentModel;
using System.Threading;
using ViDi2.UI;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE
{
    /// <summary>
    /// Progress control that also raises property change notifications and exposes a cancellation
    /// source, so a long running workspace operation can be observed and stopped from the user
    /// interface.
    /// </summary>
    public interface IViDiProgressControl : IProgressControl, INotifyPropertyChanged
    {
        /// <summary>
        ///     Token to cancel the etl operation
        /// </summary>
        CancellationTokenSource CancellationTokenSource { get; }
    }
}
