using System;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using System.Collections.Generic;

namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// A aggregate view that implements the concept of selectable views. 
    /// </summary>
    public class TelvarenSelectionView : TelvarenAggregateView
    {
        /// <summary>
        /// Create the selection view.
        /// </summary>
        /// <param name="name">Name of the selection view.</param>
        public TelvarenSelectionView(ITelvarenNamedItem name) : base(name)
        {
        }

        /// <summary>
        /// Event which fires off when the selection changes
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Event which fires off when the selection double-clicked
        /// </summary>
        public event EventHandler DoubleMouseDown;

        /// <summary>
        /// Gets an array containing the contents of the current selection.
        /// </summary>
        /// <value>The selected contents.</value>
        public object[] SelectedContents
        {
            get
            {
                List<object> contents = new List<object>();
                foreach (ITelvarenView view in GetViews())
                {
                    if (view.Selected)
                    {
                        contents.Add(view.Content);
                    }
                }
                return contents.ToArray();
            }
        }

        /// <summary>
        /// Gets an list of ordinals indices of selected items.
        /// </summary>
        /// <value>The selected indices.</value>
        public int[] SelectedIndices
        {
            get
            {
                List<int> indices = new List<int>();
                ITelvarenView[] views = GetViews();
                for (int i = 0; i < views.Length; i++)
                {
                    ITelvarenView view = views[i];
                    if (view != null)
                    {
                        if (view.AllowSelection)
                        {
                            if (view.Selected)
                            {
                                indices.Add(i);
                            }
                        }
                    }
                }
                return indices.ToArray();
            }
        }

        /// <summary>
        /// Gets an list of selected views.
        /// </summary>
        /// <value>The selected views.</value>
        public ITelvarenView[] SelectedViews
        {
            get
            {
                List<ITelvarenView> views = new List<ITelvarenView>();
                foreach (ITelvarenView view in GetViews())
                {
                    if (view.Selected)
                    {
                        views.Add(view);
                    }
                }
                return views.ToArray();
            }
        }

        /// <summary>
        /// Called everytime a mouse button is pressed on or over this view.
        /// </summary>
        /// <param name="location">Location of the mouse in screen coordinates.</param>
        /// <param name="buttons">Button that was pressed.</param>
        /// <param name="clicks">Number of times the button was pressed in quick succession.</param>
        /// <param name="modifiers">Modifier keys.</param>
        /// <returns>Flag specifying whether the event was handled.</returns>
        public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
        {
            if (AllowSelection)
            {
                // Only the first enabled, selectable child under the location is considered; a
                // child that handles the press itself keeps the selection unchanged.
                ITelvarenView[] array = GetViews();
                foreach (ITelvarenView view in array)
                {
                    if (view.ClientBounds.Contains(location) && view.AllowSelection && view.Enabled)
                    {
                        if (view.OnMouseDown(location, buttons, clicks, modifiers))
                        {
                            return true;
                        }
                        else
                        {
                            int unselectedViewCount = 0;
                            // Without Control every other child is deselected; with Control the
                            // selection is extended.
                            if ((modifiers & TelvarenModifierKeys.Control) == 0)
                            {
                                foreach (ITelvarenView innerView in array)
                                {
                                    if (innerView != null)
                                    {
                                        if (view != innerView)
                                        {
                                            if (innerView.Selected)
                                            {
                                                innerView.Selected = false;
                                                unselectedViewCount++;
                                            }
                                        }
                                    }
                                }
                            }

                            // A double click always leaves the child selected before
                            // DoubleMouseDown fires.
                            if (clicks > 1)
                            {
                                view.Selected = true;

                                // fire DoubleMouseDown event
                                OnDoubleMouseDown();
                            }
                            else
                            {
                                // A single click selects when it cleared other items, otherwise
                                // toggles, so clicking the only selected item deselects it.
                                view.Selected = (unselectedViewCount > 0 || !view.Selected);
                            }
                            return true;
                        }
                    }
                }
            }

            // Presses outside selectable children, or when selection is off, go to the base view.
            return base.OnMouseDown(location, buttons, clicks, modifiers);
        }

        /// <summary>
        /// Handle the Selected event.
        /// </summary>
        /// <param name="sender">Source of this event.</param>
        /// <param name="e">EventArgs that contains the event data. This event argument doesn't contain data relevant to this event.</param>
        protected virtual void View_SelectedChanged(object sender, EventArgs e)
        {
            // just pass this event host
            if (SelectionChanged != null)
            {
                SelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Fires the DoubleMouseDown event
        /// </summary>
        protected virtual void OnDoubleMouseDown()
        {
            if (DoubleMouseDown != null)
            {
                DoubleMouseDown(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Called when a view is inserted into this view.
        /// </summary>
        /// <param name="index">Index at which the child is inserted.</param>
        /// <param name="view">Added subview.</param>
        protected override void OnInserted(Int32 index, ITelvarenView view)
        {
            base.OnInserted(index, view);
            // Each inserted child is subscribed so its selection changes pass on to this view.
            view.SelectedChanged += new EventHandler(View_SelectedChanged);
        }

        /// <summary>
        /// Called when a view is about to be removed from this view.
        /// </summary>
        /// <param name="index">Index at which the child is removed.</param>
        /// <param name="view">Removed subview.</param>
        protected override void OnRemoving(Int32 index, ITelvarenView view)
        {
            // Unsubscribing before removal stops a removed child from raising SelectionChanged
            // here.
            view.SelectedChanged -= new EventHandler(View_SelectedChanged);
            base.OnRemoving(index, view);
        }
    }
}
