using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Cognex.Filmstrip
{
    /// <summary>
    ///     This list view clears the selection when clicking outside its items, and supports
    ///     Escape, Ctrl+A, Home and End (optionally with Shift) for keyboard selection.
    ///     It uses a custom extended version of container item.
    /// </summary>
    internal class ListViewEx : ListView
    {
        /// <summary>
        ///     Return an instance of the extended container item
        /// </summary>
        /// <returns></returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ListViewItemEx();
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (this.GetContainerAtPoint(e.GetPosition(this)) == null)
            {
                this.UnselectAll();
            }

            base.OnMouseLeftButtonUp(e);
        }

        private object? GetContainerAtPoint(Point p)
        {
            DependencyObject? dependencyObject = VisualTreeHelper.HitTest(this, p)?.VisualHit;
            while (dependencyObject != null && !(dependencyObject is ListViewItemEx))
            {
                dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
            }

            if (dependencyObject is ListViewItemEx container)
            {
                return ItemContainerGenerator.ItemFromContainer(container);
            }

            return null;
        }

        private int GetFocusIndex()
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (ItemContainerGenerator.ContainerFromItem(Items[i]) is ListBoxItem container && container.IsFocused)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Calling ListBoxItem.Focus() will close the flyout, ListBoxItem.Focus() should only be called 
        /// as a result of user action in the target instance.
        /// </summary>
        private void SetFocusedItem(int index)
        {
            if (ItemContainerGenerator.ContainerFromItem(Items[index]) is ListBoxItem container)
            {
                container.Focus();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Escape:
                    this.UnselectAll();
                    e.Handled = true;
                    break;
                case Key.A:
                    if (Keyboard.Modifiers == ModifierKeys.Control)
                    {
                        this.SelectAll();
                        e.Handled = true;
                    }

                    break;
                case Key.Home:
                    if (Keyboard.Modifiers == ModifierKeys.Shift)
                    {
                        int focusedIdx = GetFocusIndex();
                        if (focusedIdx < 0) 
                            return;
                        
                        SelectIf(index => index <= focusedIdx);
                        FocusOn(0);
                        
                        e.Handled = true;
                    }
                    else
                    {
                        SelectedIndex = Items.Count > 0
                                        ? 0
                                        : -1;
                        FocusOn(SelectedIndex);
                        e.Handled = true;
                    }
                    
                    break;
                case Key.End:
                    if (Keyboard.Modifiers == ModifierKeys.Shift)
                    {
                        int focusedIdx = GetFocusIndex();
                        if (focusedIdx < 0) 
                            return;
                        
                        SelectIf(index => index >= focusedIdx);
                        FocusOn(Items.Count - 1);
                        e.Handled = true;
                        
                    }
                    else
                    {
                        SelectedIndex = Items.Count - 1;
                        FocusOn(SelectedIndex);
                        e.Handled = true;
                    }
                    
                    break;
            }
            
            // The list's own handling runs only for keys not handled above, since it would
            // otherwise act on Home and End a second time.
            if (!e.Handled)
                base.OnKeyDown(e);
        }

        private void FocusOn(int index)
        {
            if (index < 0) return;
            ScrollIntoView(Items[index]);
            SetFocusedItem(index);
        }

        /// <param name="selector">return true for items to be selected</param>
        private void SelectIf(System.Func<int, bool> selector)
        {
            this.UnselectAll();
            
            for (int i = 0; i < Items.Count; i++)
            {
                if (selector(i))
                {
                    SelectedItems.Add(Items[i]);
                }
            }
        }
    }

    /// <summary>
    ///     This is simply an extension of the "ListViewItem" class.
    ///     A single click on an already selected item is deferred until the mouse button is released,
    ///     so that pressing the button does not immediately change the selection.
    ///     The list view above ("ListViewEx") returns instances of this class as its item container.
    /// </summary>
    internal class ListViewItemEx : ListViewItem
    {
        private bool _deferSelection;

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (e.ClickCount == 1 && this.IsSelected)
            {
                _deferSelection = true;
                return;
            }

            base.OnMouseLeftButtonDown(e);
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (_deferSelection)
            {
                try
                {
                    base.OnMouseLeftButtonDown(e);
                }
                finally
                {
                    _deferSelection = false;
                }
            }

            base.OnMouseLeftButtonUp(e);
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            _deferSelection = false;
            base.OnMouseLeave(e);
        }
    }
}
