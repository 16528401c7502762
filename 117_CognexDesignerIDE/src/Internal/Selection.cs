/*
 * Tracks an ordered, duplicate-free list of selected components and raises SelectionChanged after
 * select and remove calls, passing the affected element as sender. Single returns the earliest
 * selected element still held, and Multiple returns a copy. Subclasses react through the
 * ItemSelected, ItemUnselected and SelectionCleared hooks, each of which runs before its matching
 * event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.Internal
{
	public class Selection<T> where T : class, IApplicationComponent
	{
		#region Public Events
		public event EventHandler SelectionChanged;
		#endregion

		#region Private Fields
		// Contains a list of all selected elements
		private readonly List<T> selection;
		#endregion

		#region Constructor
		public Selection()
		{
			selection = new List<T>();
		}
		#endregion

		#region Public Methods
		public void ClearSelection()
		{
			// The loop runs over a copy because RemoveSelection modifies the list, and looping
			// over the list itself would throw. Each removal raises its own SelectionChanged, and
			// a final one with a null sender follows SelectionCleared. An empty selection returns
			// without any event.
			T[] selectionArray = selection.ToArray();
			if ( selectionArray.Length == 0 )
			{
				return;
			}

		    foreach ( T element in selectionArray )
			{
				RemoveSelection( element );
			}

		    SelectionCleared();
			InvokeSelectionChanged( null );
		}

		public void SelectElement( T element )
		{
			// The event fires even when the element was already selected and AddElement skipped
			// it.
			AddElement( element );
			InvokeSelectionChanged( element );
		}

		public void SelectMultiple( T[] elements )
		{
			if ( elements == null || elements.Length == 0 )
			{
				return;
			}

			foreach ( T element in elements )
			{
				AddElement( element );
			}

			// One event covers the whole batch, with the first given element as sender even if it
			// was already selected.
			InvokeSelectionChanged( elements[0] );
		}
        
		public void RemoveSelection( T element )
		{
			if ( !selection.Contains( element ) )
			{
				return;
			}

			selection.Remove( element );

			ItemUnselected( element );
			
		    InvokeSelectionChanged( element );
		}

	    public void RemoveSelection( string name )
		{
			// SingleOrDefault throws if two selected elements share this handle name.
			var element = selection.SingleOrDefault( p => p.Handle.Name == name );
			if( element == null )
			{
				return;
			}

			RemoveSelection( element );
		}

	    public T[] Multiple
        {
			get
			{
				return selection.ToArray();
			}
		}

		public T Single
		{
			get { return selection.Count > 0 ? selection[0] : null; }
		}
		#endregion

		#region Private Methods
		private void AddElement( T element )
		{
			if ( selection.Contains( element ) )
			{
				return;
			}

			// Add the element to our selection list
			selection.Add( element );

            ItemSelected(element);
		}

		protected void InvokeSelectionChanged( object sender, EventArgs e = null )
		{
			if ( SelectionChanged != null )
			{
				SelectionChanged( sender, e ?? new EventArgs() );
			}
		}

	    protected virtual void ItemUnselected( T element )
	    {
	        
	    }

        protected virtual void ItemSelected( T element )
        {
            
        }

	    protected virtual void SelectionCleared()
	    {
	        
	    }
		#endregion
	}
}
