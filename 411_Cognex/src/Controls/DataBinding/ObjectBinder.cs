namespace Cognex.Controls.DataBinding
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    using Cognex.Extensions;
    using Cognex.InSight.Controls.UI;
    using Cognex.Reflection;

    using System.Annotations;

    /// <summary>
    /// A no-templated base class of ObjectBinder.
    /// </summary>
    public abstract class ObjectBinder
    {
        /// <summary>
        /// Creates a new <see cref="ObjectBinder"/> object with a non-null reference to a model.
        /// </summary>
        /// <typeparam name="TModel">Type of model to create a binding context for.</typeparam>
        /// <param name="instance">A non-null reference of model.</param>
        /// <returns>A new instance.</returns>
        public static ObjectBinder<TModel> Create<TModel>(TModel instance) where TModel : class, INotifyPropertyChanged
        {
            // Type inference lets callers write ObjectBinder.Create(model) without naming TModel.
            return new ObjectBinder<TModel>(instance);
        }
    }

    /// <summary>
    /// Binds a control and view-model via <see cref="ISealedControlContext{TModel,TControl}"/>
    /// contexts.  Internally this class uses indirect binding via the <see cref="System.Windows.Forms.Binding"/> objects
    /// supplied by the <see cref="ControlBindingsCollection"/>.
    /// </summary>
    /// <typeparam name="TModel">Model type to create a binding context for.</typeparam>
    public class ObjectBinder<TModel> : ObjectBinder where TModel : class, INotifyPropertyChanged
    {
        /// <summary>
        /// Reference to the model this instance binds to.
        /// </summary>
        protected readonly TModel mModel;

        /// <summary>
        /// List of registered conetxts.
        /// </summary>
        private readonly List<IBindingContext> mRegisteredContexts;

        /// <summary>
        /// Creates a new object binder for a given model.
        /// </summary>
        public ObjectBinder(TModel model)
        {
            // A null model is rejected here; every context created through For relies on it.
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            mModel = model;
            mRegisteredContexts = new List<IBindingContext>();
        }

        /// <summary>
        /// Gets the model this instance of the binder is bound to.
        /// </summary>
        public TModel Model
        {
            get { return mModel; }
        }

        /// <summary>
        /// Registers a context with this instance of the object binder.
        /// </summary>
        /// <param name="context">A binding context to register.</param>
        internal void Register(IBindingContext context)
        {
            // Contexts register themselves in their constructor, so every For call adds one, even
            // if the result is discarded.
            mRegisteredContexts.Add(context);
        }

        /// <summary>
        /// Creates a binding context for a given control type; there is no internal verification
        /// that a given control type can actually be bound to a given model type, thus any invalid
        /// bindings will be resolved at runtime.
        /// </summary>
        /// <typeparam name="TControl">Type of Windows.Forms control the context will be attached to.</typeparam>
        /// <param name="control">Reference to the control that will be bound to.</param>
        /// <returns>
        /// A new instance of a control context that can be used to bind properties.
        /// </returns>
        [Pure]
        public ControlContext<TModel, TControl> For<TControl>(TControl control) where TControl : Control
        {
            return new ControlContext<TModel, TControl>(this, control);
        }

        /// <summary>
        /// Creates a binding context for a control that implements <see cref="System.Windows.Forms.IButtonControl"/>.
        /// </summary>
        /// <param name="control">An implementation of IButtonControl.  Used as an overload resolution.</param>
        /// <returns>A new instance of a control context that can be used to bind properties.</returns>
        [Pure]
        public ControlContext<TModel, Control> For(IButtonControl control)
        {
            // The cast assumes the IButtonControl is a Control; a non-Control implementation
            // throws InvalidCastException.
            return new ControlContext<TModel, Control>(this, (Control)control);
        }

        /// <summary>
        /// Disables all binding and prevents any changes by the control u reflected in the associated model, and
        /// reflected from the model to the control. 
        /// </summary>
        [SuppressMessage("ReSharper", "UnusedMethodReturnValue.Global")]
        public void ClearBindings()
        {
            // Each context detaches its own bindings; the list is then cleared so a second call
            // does nothing.
            foreach (var context in mRegisteredContexts) context.Remove();
            mRegisteredContexts.Clear();
        }
    }
}
