using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Threading;

namespace Cognex.Designer.Recipes.IDE.Internal.ViewModel
{
	/// <summary>
	/// Custom collection of recipe items.
	/// </summary>
	public class RecipeCollection : ObservableCollection<RecipeConfigurationViewModel>
	{
		#region Fields

		private readonly RecipeGroupViewModel _recipeGroupViewModel;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Creates an instance of the <see cref="RecipeCollection"/> class.
		/// </summary>
		/// <param name="recipeGroupViewModel"> The recipe group for the instance</param>
		public RecipeCollection(RecipeGroupViewModel recipeGroupViewModel)
		{
			_recipeGroupViewModel = recipeGroupViewModel ?? throw new ArgumentNullException("recipeGroupViewModel");
		}

		#endregion Constructors

		#region Events

		/// <summary>
		/// Event for notifying that the collection is changed. This event will be raised on the thread that the collection belongs to.
		/// </summary>
		/// <remarks>A CollectionChanged array event is converted into a CollectionReset event and is deposited into a
		/// queue on ui thread to be dispatched. This results in the event not being immediately raised.
		/// CollectionReset event type is used to let listeners be able to re-read collection from start</remarks>
		public override event NotifyCollectionChangedEventHandler CollectionChanged;

		#endregion Events

		#region Methods

		/// <summary>
		/// Override InsertItem method to set the parent and recipeGroupViewModel information
		/// </summary>
		/// <param name="index">item index</param>
		/// <param name="item">RecipeConfigurationViewModel item</param>
		protected override void InsertItem(int index, RecipeConfigurationViewModel item)
		{
			// Parent is set before the base insert, so listeners notified of the Add already see
			// the item's group.
			item.Parent = _recipeGroupViewModel;
			base.InsertItem(index, item);
		}

		/// <summary>
		/// Raises the CollectionChanged event.
		/// </summary>
		/// <param name="e">Arguments describing the change.</param>
		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			// Taken once into a local, so handlers added or removed during this loop do not change
			// who is notified for this change.
			NotifyCollectionChangedEventHandler notifyCollectionChangedEventHandler = CollectionChanged;

			if (notifyCollectionChangedEventHandler != null)
			{
				// Walk thru invocation list.
				Delegate[] invocationList = notifyCollectionChangedEventHandler.GetInvocationList();
				for (int i = 0; i < invocationList.Length; i++)
				{
					// Each handler is dispatched on its own, so listeners owned by different
					// threads each get called on their own dispatcher.
					NotifyCollectionChangedEventHandler handler = (NotifyCollectionChangedEventHandler)invocationList[i];

					// Get the DispatcherObject from the handler.
					DispatcherObject dispatcherObject = handler.Target as DispatcherObject;

					// If the Dispatcher is null then run the event.
					Dispatcher dispatcher = dispatcherObject != null ? dispatcherObject.Dispatcher : null;

					// Run the event handler in the UI thread, if it is running in another thread.
					if (dispatcher != null && !dispatcher.CheckAccess())
					{
						// The handler runs later, and the collection may change again before it
						// does, so a Reset is sent instead of e, whose indices could be stale by
						// then.
						dispatcher.BeginInvoke(
							(Action)(() => handler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset))),
							DispatcherPriority.DataBind);
					}
					else
					{
						// Just execute the event.
						handler(this, e);
					}
				}
			}
		}

		#endregion Methods
	}
}
