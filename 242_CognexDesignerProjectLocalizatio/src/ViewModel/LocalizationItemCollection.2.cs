namespace Cognex.Designer.ProjectLocalization.IDE.ViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    /// <summary>
    /// A special collection of <see cref="LocalizationItemViewModel"/>
    /// that provides the ability to suppress change notifications.
    /// This class is not syncronised and should only be accessed
    /// from the UI thread.
    /// </summary>
    internal class LocalizationItemCollection : ObservableCollection<LocalizationItemViewModel>
    {
        /// <summary>
        /// Only PropertyChanged (Count, Item[]) is suppressed. CollectionChanged is still raised
        /// for every add or remove.
        /// </summary>
        private bool sendNotifications = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizationItemCollection"/> class.  
        /// </summary>
        public LocalizationItemCollection()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizationItemCollection"/> class.
        /// </summary>
        /// <param name="list">The enumerator being copied.</param>
        /// <exception cref="ArgumentNullException"><paramref name="list"/> is <see langword="null"/>.</exception>
        public LocalizationItemCollection(System.Collections.Generic.IEnumerable<LocalizationItemViewModel> list)
            : base(list)
        {
        }

        /// <summary>
        /// Suppresses notifications.
        /// </summary>
        internal void DisablePropertyChanged() => this.sendNotifications = false;

        /// <summary>
        /// Re-enables notifications.
        /// </summary>
        internal void EnablePropertyChanged() => this.sendNotifications = true;

        /// <inheritdoc/>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // While disabled, Count and indexer changes are dropped, not queued. Each Disable
            // needs a matching Enable, and bindings on Count will not update by themselves
            // afterwards.
            if (this.sendNotifications)
            {
                base.OnPropertyChanged(e);
            }
        }
    }
}
