namespace Cognex.Telvaren.ComponentModel
{
    /// <summary>
    /// ITelvarenSystemManagerRefresh provides the means to rescan for system types.  This is especially useful when the
    /// manifest of installed system types changes.
    /// </summary>
    public interface ITelvarenSystemManagerWithRefresh : ITelvarenSystemManager
    {
        /// <summary>
        /// Rescans the installed system types; call GetSystemTypes again afterwards for the new
        /// list.
        /// </summary>
        void RefreshSystemTypes();
    }
}
