namespace Cognex.Designer.Remote.IDE
{
    using Cognex.Designer.IDE.ToolWindows;
    using System.Composition;

    /// <summary>
    /// Check if values of variables in Watchlist is editable.
    /// </summary>
    [Shared]
    [Export(typeof(IWatchListPropertyProvider))]
    public class RemoteWatchListPropertyProvider : IWatchListPropertyProvider
    {
        #region IWatchListPropertyProvider Members

        /// <inheritdoc />
        public bool AreValuesEditable(bool isTestModeStarted)
        {
            // Editing is allowed exactly while test mode runs and refused otherwise; no other
            // state is consulted.
            return isTestModeStarted;
        }

        #endregion IWatchListPropertyProvider Members
    }
}
