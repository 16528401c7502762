namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>
    /// Interface implemented by clients wishing to observe view model operation status changes.
    /// </summary>
    public interface IViewModelOperationStatusObserver
    {
        /// <summary>
        /// Notify event callback.
        /// </summary>
        /// <param name="sender"></param>
        void NotifyChanged(ViewModelOperationStatus sender);
    }
}
