using System;

namespace Cognex.Designer.UI.Utils
{
    /// <summary>
    /// A view model that asks its window to close, with the dialog result to close with.
    /// </summary>
    public interface IRequestClose
    {
        event RequestCloseEventHandler RequestClose;
    }

    public delegate void RequestCloseEventHandler(object sender, RequestCloseEventArgs e);

    /// <summary>
    /// The dialog result a view model asks its window to close with (null: no result).
    /// </summary>
    public class RequestCloseEventArgs : EventArgs
    {
        public RequestCloseEventArgs(bool? dialogResult)
        {
            DialogResult = dialogResult;
        }

        public bool? DialogResult { get; }
    }
}
