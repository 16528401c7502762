/*
 * Keeps an observable list of content page view models in step with document collection changes,
 * and moves every change onto the dispatcher thread first. Added documents are wrapped in
 * DocumentViewModel pages and selected. Removed documents are matched to pages by title and closed
 * through Remove. A reset rebuilds the list from the action host's documents. Selecting a page
 * marks it active and every other page inactive.
 */
using System;
using System.Collections.Specialized;
using System.Linq;

using Cognex.Dependency;
using Cognex.Explorer.Internal;

namespace Cognex.Explorer.ViewModels
{
    internal class AppContentViewModel
        : ViewModelBase,
          IContentPageHost
    {
        private readonly IActionHost _actionHost;
        private readonly IDispatcher _dispatcher;

        private readonly System.Collections.ObjectModel.ObservableCollection<IContentPageViewModel> _contentPages;
        private IContentPageViewModel _selectedContent;
        private RelayCommand<IContentPageViewModel> _closeDocumentCommand;

        public System.Collections.ObjectModel.ObservableCollection<IContentPageViewModel> ContentPages
        {
            get { return _contentPages; }
        }

        public IContentPageViewModel SelectedContent
        {
            get { return _selectedContent; }
            // The IsActive loop runs even when the value is unchanged, so setting null or a page
            // that is not in ContentPages leaves every page inactive.
            set
            {
                this.RaiseAndSetIfChanged(ref _selectedContent, value, nameof(SelectedContent));

                foreach ( IContentPageViewModel contentPage in ContentPages )
                {
                    contentPage.IsActive = contentPage == _selectedContent;
                }
            }
        }

        public RelayCommand<IContentPageViewModel> CloseDocumentCommand
        {
            get { return _closeDocumentCommand; }
            private set { _closeDocumentCommand = value; }
        }

        /// <summary>
        /// Removes the page from the list before closing it. If the page was selected, the last
        /// remaining page is selected instead, or null when none is left. Off the dispatcher
        /// thread, this method re-enters itself through a synchronous Invoke.
        /// </summary>
        public void Remove(IContentPageViewModel contentPage)
        {
            if ( !_dispatcher.CheckAccess() )
            {
                _dispatcher.Invoke(() => Remove(contentPage));
                return;
            }

            // Callers must only remove pages that can close: a false CanClose throws instead of
            // cancelling, and the page stays in the list.
            if ( CanClose(contentPage) == false )
            {
                throw new InvalidOperationException("CanClose() is not allowed to return false now");
            }

            ContentPages.Remove(contentPage);

            contentPage.Close();

            if (SelectedContent == contentPage)
            {
                SelectedContent = ContentPages.LastOrDefault();
            }
        }

        private void CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Notifications from other threads are queued with BeginInvoke, so, unlike Remove,
            // this returns before the change is applied.
            if ( _dispatcher.CheckAccess() )
            {
                switch ( e.Action )
                {
                    case NotifyCollectionChangedAction.Add:
                        // Each added item is selected in turn, so when several items arrive at
                        // once the last one ends up selected.
                        foreach ( ICloseableDocument item in e.NewItems )
                        {
                            var vm = new DocumentViewModel(this, item, _dispatcher);
                            ContentPages.Add(vm);
                            SelectedContent = vm;
                        }
                        break;

                    case NotifyCollectionChangedAction.Remove:
                        foreach ( ICloseableDocument item in e.OldItems )
                        {
                            // Matching is by title, so only the first page with that title is
                            // removed, and an item with no matching page is ignored.
                            IContentPageViewModel viewModel = ContentPages.FirstOrDefault(p => p.Title == item.Title);
                            if ( viewModel != null )
                            {
                                Remove(viewModel);
                            }
                        }
                        break;

                    case NotifyCollectionChangedAction.Move:
                        // The source indices are reused directly, so this relies on ContentPages
                        // being in the same order as the source collection.
                        ContentPages.Move(e.OldStartingIndex, e.NewStartingIndex);
                        break;

                    case NotifyCollectionChangedAction.Reset:
                        // The pages are copied to an array first because Remove changes
                        // ContentPages while it is being walked, and any page whose CanClose
                        // returns false makes Remove throw.
                        IContentPageViewModel[] ar = ContentPages.ToArray();

                        for ( int i = 0; i < ar.Length; i++ )
                        {
                            IContentPageViewModel item = ar[i];
                            Remove(item);
                        }

                        // Rebuilt pages are not selected. The Remove calls above normally leave
                        // SelectedContent null, because the final removal finds no page left to
                        // select.
                        foreach ( ICloseableDocument document in _actionHost.Documents )
                        {
                            ContentPages.Add(new DocumentViewModel(this, document, _dispatcher));
                        }

                        break;
                }
            }
            else
            {
                _dispatcher.BeginInvoke(() => CollectionChanged(sender, e));
            }
        }

        private bool CanClose(IContentPageViewModel contentPage)
        {
            return contentPage.CanClose();
        }
    }
}
