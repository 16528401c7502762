/*
 * Keeps a list of recipe configuration view models, sets the owning group as the Parent of each
 * item when it is inserted, and raises change notifications one subscriber at a time. A handler
 * whose target is a WPF dispatcher object owned by another thread gets a Reset queued on that
 * dispatcher. Every other handler is called at once with the original event arguments.
 */
using System;
using System.Collections.Specialized;
using System.Collections.ObjectModel;

namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel
{
    /// <summary>
    /// Used same as ObservableCollection and keeps track of the parent upon insert
    /// </summary>
    public class RecipeCollection : ObservableCollection<RecipeConfigurationViewModel>
    {
        /// <summary>
        /// The group that is assigned as Parent to every item passing through InsertItem; it never
        /// changes for the life of the collection.
        /// </summary>
        private readonly RecipeGroupViewModel m_parent;

        public RecipeCollection(RecipeGroupViewModel recipeGroupViewModel)
        {
            if (recipeGroupViewModel == null)
            {
                throw new ArgumentNullException($"{nameof(recipeGroupViewModel)}");
            }

            this.m_parent = recipeGroupViewModel;
        }

        #region event handling for reset
        //We need a custom CollectionChanged because the reset event needs to fire on the UI thread
        public override event NotifyCollectionChangedEventHandler CollectionChanged;

        #endregion event handling for reset

        protected override void InsertItem(int index, RecipeConfigurationViewModel item)
        {
            // Parent is set before the base insert so that handlers fired from base.InsertItem
            // already see the owning group.
            item.Parent = this.m_parent;
            
            base.InsertItem(index, item);
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            NotifyCollectionChangedEventHandler uiCollectionChanged = CollectionChanged;
            
            if (uiCollectionChanged != null)
            {
                // Each subscriber is handled separately because each one may belong to a
                // dispatcher on a different thread.
                Delegate[] delegates = uiCollectionChanged.GetInvocationList();

                for (int i = 0; i < delegates.Length; ++i)
                {
                    NotifyCollectionChangedEventHandler handler = (NotifyCollectionChangedEventHandler)delegates[i];

                    if ((handler.Target is System.Windows.Threading.DispatcherObject dispatcher))
                    {
                        var dispatchObject = dispatcher.Dispatcher;
                        
                        if (dispatchObject != null && dispatchObject.CheckAccess() == false)
                        {
                            // The queued call runs later, so it gets a Reset instead of the
                            // original index-based arguments, which may no longer match the
                            // collection by the time it runs.
                            dispatchObject.BeginInvoke((Action)(() => handler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset))), System.Windows.Threading.DispatcherPriority.DataBind);
                            continue;
                        }
                    }

                    handler(this, e);
                }
            }
        }
    }
}
