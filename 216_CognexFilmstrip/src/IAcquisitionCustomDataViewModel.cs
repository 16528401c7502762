namespace Cognex.Filmstrip
{
    using System.ComponentModel;

    /// <summary>
    /// Property changes are raised so bound views refresh when the custom data changes.
    /// </summary>
    public interface IAcquisitionCustomDataViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Clean up work that is needed before removing this object
        /// </summary>
        void CleanUp();
    }
}
