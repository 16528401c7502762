/*
 * Shows selected parts of a component taken from a dynamic value, with one child view per entry in
 * the component paths. It rebuilds its children whenever the watched value changes, when Content
 * is replaced, and when ComponentPaths is replaced. A rebuild clears all children, wraps a Bitmap
 * value as a TelvarenImage, and keeps a handle on the component. For each path it then adds a view
 * of the whole component (null path), of the first matching subcomponent, or of a dynamic value
 * found by that path. Dispose unsubscribes from the value and releases the handle.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Properties;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.View.Implementation
{
    /// ********************************************************************************************
    /// <summary>
    /// This class serves as a simple way to display a component as output. It only receives the result of the
    /// tool in question and then parses out a number of strings, which it then displays.
    /// </summary>
    /// ********************************************************************************************
    public class TelvarenComponentView : TelvarenAggregateView
    {
        /// <summary>
        /// The value being watched. Each replacement unsubscribes the old value before subscribing
        /// the new one, so the handler stays attached exactly once.
        /// </summary>
        private ITelvarenDynamicValue _resultProperty;
        /// <summary>
        /// Holds the component the current child views were built from; each rebuild sets it and
        /// dispose clears it to null.
        /// </summary>
        private TelvarenReferenceHandle<ITelvarenComponent> _topComponent;
        /// <summary>
        /// Stores the caller's array as given. If no paths are passed, the params array is empty
        /// and no child views are created even when the value is a component.
        /// </summary>
        private String[] _componentPaths;
        private const int StatusBorderWidth = 3;
        
        /// ****************************************************************************************
        /// <summary>
        /// Constructs an object for the specified name.
        /// </summary>
        /// <param name="name">Specifies the new object's name, or <c>null</c> to use a default
        /// name.</param>
        /// <param name="resultProperty">Contains the component of interest</param>
        /// ****************************************************************************************
        public TelvarenComponentView(ITelvarenNamedItem name, ITelvarenDynamicValue resultProperty, params string[] componentPaths)
            : base(name)
        {
            Background = TelvarenColors.SteelGray;

            _resultProperty = resultProperty;
            _componentPaths = componentPaths;
            // A null result property is allowed; the view then stays empty and draws steel gray.
            if (_resultProperty != null)
                _resultProperty.ValueChanged += ResultProperty_ValueChanged;

            // Builds the initial children from the value's current contents.
            UpdateDisplayedComponents();
        } // TelvarenComponentView(name)

        protected override void OnContentChanged()
        {
            // Replace result property
            if (_resultProperty != null)
            {
                _resultProperty.ValueChanged -= ResultProperty_ValueChanged;
            }
            // Content that is not a dynamic value yields null here, which leaves the view empty
            // after the rebuild below.
            _resultProperty = Content as ITelvarenDynamicValue;
            if (_resultProperty != null)
            {
                _resultProperty.ValueChanged += ResultProperty_ValueChanged;
            }

            UpdateDisplayedComponents();
        } // OnContentChanged()

        protected override bool ValidateContent(Object value)
        {
            // Restricts Content to null or an ITelvarenDynamicValue, the only kinds
            // OnContentChanged can watch.
            return value == null || value is ITelvarenDynamicValue;
        } // ValidateContent()

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_resultProperty != null)
                {
                    // Detaching the handler stops later value changes from rebuilding a disposed
                    // view.
                    _resultProperty.ValueChanged -= ResultProperty_ValueChanged;
                    _resultProperty = null;
                }
                _topComponent.Set(null);
            }
            base.Dispose(disposing);
        }

        /// ****************************************************************************************
        /// <summary>
        /// The <see cref="ITelvarenComponentList.Select(String)">ITelvarenComponentList.Select</see> patterns
        /// which resolve to the views to be selected from the result component.
        /// </summary>
        /// ****************************************************************************************
        public String[] ComponentPaths
        {
            // Returns a copy, so edits to the returned array don't affect the view. The setter
            // compares references, so assigning that copy back counts as a change and triggers a
            // rebuild.
            get { return (String[])_componentPaths.Clone(); }
            set
            {
                if (_componentPaths != value)
                {
                    _componentPaths = value;
                    UpdateDisplayedComponents();
                }
            }
        } // ComponentPaths

        protected override void InternalDraw(ITelvarenSurface surface)
        {
            // With no children there is nothing for the base to draw, so the whole client area is
            // filled with steel gray.
            if (ViewCount == 0)
            {
                surface.FillRectangle(TelvarenBrushes.SteelGray, ClientBounds);
                return;
            }
            base.InternalDraw(surface);
        }

        private void ResultProperty_ValueChanged(object sender, EventArgs e)
        {
            UpdateDisplayedComponents();
        }

        private void UpdateDisplayedComponents()
        {
            // EndUpdate runs in finally, so the early return for a null property and any exception
            // still close the update batch.
            BeginUpdate();
            try
            {
                // Old children are removed first, so a null property or a value that is not a
                // component leaves the view empty.
                ClearViews();
                if (_resultProperty == null)
                    return;

                Object value = _resultProperty.GetValue();
                if (value is Bitmap)
                {
                    // A plain Bitmap is wrapped so the component cast below can succeed.
                    value = new TelvarenImage((Bitmap)value);
                }

                ITelvarenComponent comp = value as ITelvarenComponent;
                // Set even when comp is null, which drops the handle on the previous component.
                _topComponent.Set(comp);
                if (comp != null)
                {
                    foreach (String path in _componentPaths)
                    {
                        ITelvarenView view = null;
                        if (path == null)   // List top-level component directly into list
                        {
                            view = CreateView(comp);
                        }
                        else
                        {
                            // Only the first match becomes a view; a pattern that matches three
                            // subcomponents still adds one view.
                            ITelvarenComponentList selectedComponents = comp.Components.Select(path, null);
                            if (selectedComponents.Count > 0)
                            {
                                view = CreateView(selectedComponents[0]);
                            }
                            else
                            {
                                // When no subcomponent matches, the path is tried as a dynamic
                                // value on the component. If that also fails, nothing is added for
                                // this path.
                                ITelvarenDynamicValue componentProperty =
                                    TelvarenDynamicValue.GetDynamicValue(comp, path);
                                if (componentProperty != null)
                                {
                                    view = CreateView(componentProperty);
                                }
                            }
                            selectedComponents.Clear();
                        }
                        if (view != null)
                        {
                            AddView(view);
                        }
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        private static ITelvarenView CreateView(ITelvarenNamedItem component)
        {
            if (component == null)
            {
                return null;
            }
            
            // If the component is bound, we want a view of the bound value, not the binding per se.
            object boundValue;
            // A dynamic value is unwrapped to the value it holds at rebuild time, and the view is
            // created for that value instead of for the binding.
            if (component is ITelvarenDynamicValue)
            {
                boundValue = ((ITelvarenDynamicValue)component).GetValue();
            }
            else
            {
                boundValue = component;
            }
            return TelvarenView.CreateNew(boundValue);
        } // CreateView()
        
        private static ITelvarenBrush __passBrush = TelvarenBrushes.Green;
        private static ITelvarenBrush __warnBrush = TelvarenBrushes.Yellow;
        private static ITelvarenBrush __failBrush = TelvarenBrushes.Red;
    }
}
