using System.Collections.ObjectModel;

namespace ItemCollections
{
    /// <summary>
    /// Adds and removes raise CollectionChanged, so bound WPF views refresh themselves.
    /// </summary>
    internal class ObservableItemList : ObservableCollection<CollectionItems.CollectionItem>
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObservableItemList()
        {
            // Runs on every construction, so each new list calls the startup routine again.
            ObservableItemList.Initialize();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            Startup.Bootstrap.Initialize();
        }

        /// <summary>
        /// NoInlining keeps these constant results as real calls in callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }
    }
}
