namespace Cognex.Controls.DataBinding
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Windows.Forms;

    using Cognex.Controls.Commands;
    using Cognex.Extensions;
    using Cognex.InSight.Controls.UI;
    using Cognex.Reflection;

    /// <summary>
    /// Intentionally hidden outer parent class, use as a placeholder
    /// for static functions.
    /// </summary>
    internal class ControlContext
    {
        /// <summary>
        /// Retrieves underlying context from a sealed control.
        /// </summary>
        /// <typeparam name="TModel">Type of model being bound.</typeparam>
        /// <typeparam name="TControl">Type of control being bound.</typeparam>
        /// <param name="context">Sealed context to operate on.</param>
        /// <returns>Container of importance.</returns>
        public static ControlContext<TModel, TControl> ContextFrom<TModel, TControl>(ISealedControlContext<TModel, TControl> context)
            where TModel : class, INotifyPropertyChanged
            where TControl : Control
        {
            // Both ControlContext and BoundProperty implement the reference interface; any other
            // implementation is unsupported.
            var contextReference = context as IControlContextReference<TModel, TControl>;
            if (contextReference == null)
            {
                throw new NotSupportedException();
            }
            return contextReference.Context;
        }

    }

    /// <summary>
    /// Framework class used to setup property bindings between a control and a view model.
    /// </summary>
    /// <typeparam name="TModel">Type of view model this context is associated with.</typeparam>
    /// <typeparam name="TControl">Type of view control this context is associated with.</typeparam>
    public class ControlContext<TModel, TControl> : ISealedControlContext<TModel, TControl>, IControlContextReference<TModel, TControl>, IBindingContext
        where TModel : class, INotifyPropertyChanged
        where TControl : Control
    {
        private readonly TModel mModel;
        private readonly List<Binding> mBindings;
        private readonly List<OneWayBinding<TControl>> mOneWayBindings;

        /// <summary>
        /// Constructor for <see cref="ControlContext{TModel,TControl}"/>.
        /// </summary>
        /// <param name="owner">Parent object binder.</param>
        /// <param name="control">Control context being initialized.</param>
        internal ControlContext(ObjectBinder<TModel> owner, TControl control)
            : this(owner.Model, control)
        {
            // Registered after the chained constructor so the binder's ClearBindings can reach
            // this context.
            owner.Register(this);
        }

        /// <summary>
        /// Internal constructor.
        /// </summary>
        /// <param name="model">Model this context is bound to.</param>
        /// <param name="control">Control under this context.</param>
        internal ControlContext(TModel model, TControl control)
        {
            mBindings = new List<Binding>();
            mOneWayBindings = new List<OneWayBinding<TControl>>();
            mModel = model;
            Control = control;
        }

        /// <summary>
        /// Gets the associated control.
        /// </summary>
        internal TControl Control { get; private set; }

        /// <summary>
        /// Returns itself as a "reference" of itself.
        /// </summary>
        ControlContext<TModel, TControl> IControlContextReference<TModel,TControl>.Context
        {
            get { return this; }
        }

        /// <summary>
        /// Removes property bindings that were added by this context.  
        /// There is no way to re-enable bindings once they have been removed, this context will 
        /// need to be rebuilt.  Using this method means that any further modifications to either 
        /// the control or the view-model instance will not be reflected for the respective property bindings.
        /// </summary>
        void IBindingContext.Remove()
        {
            // Bindings are removed from the control before the lists are cleared; cleared lists
            // make a repeated Remove harmless.
            foreach (var binding in mBindings)
            {
                binding.Remove();
            }
            mBindings.Clear();
            foreach (var oneWayBinding in mOneWayBindings)
            {
                oneWayBinding.Remove();
            }
            mOneWayBindings.Clear();
        }

        /// <summary>
        /// Adds a binding between a control property and a model property.
        /// </summary>
        /// <typeparam name="TDataType">Type of the control property being bound from.</typeparam>
        /// <typeparam name="TModelType">Type of the model property being bound to.</typeparam>
        /// <param name="controlProperty">Control property expression to bind from, a.ex. text box Text property.</param>
        /// <param name="modelProperty">Model property expression to bind to, a.ex. model user name.</param>
        /// <returns>
        /// Returns itself to allow for low encapsulated syntax.
        /// </returns>
        public BoundProperty<TModel, TControl, TDataType, TModelType> Bind<TDataType, TModelType>(
            Expression<Func<TControl, TDataType>> controlProperty,
            Expression<Func<TModel, TModelType>> modelProperty)
        {
            if (controlProperty == null)
            {
                throw new ArgumentNullException("controlProperty");
            }
            if (modelProperty == null)
            {
                throw new ArgumentNullException("modelProperty");
            }

            var controlPropertyInfo = PropertyHelper.GetPropertyInfo(controlProperty);
            var controlPropertyName = controlPropertyInfo.Name;
            // A nested expression m => m.A.B becomes the data member path "A.B" for the WinForms
            // Binding.
            var modelPropertyName = ControlContext<TModel, TControl>.GetPropertyChain(modelProperty)
                .Select(p => p.Name).JoinToString(".");
            Binding binding = new Binding(controlPropertyName, mModel, modelPropertyName);
            // Adding to DataBindings throws if another binding already targets the same control
            // property.
            Control.DataBindings.Add(binding);
            mBindings.Add(binding);
            return new BoundProperty<TModel, TControl, TDataType, TModelType>(this, binding);
        }

        /// <summary>
        /// This bind method will perform the binding between the control property and view-model which the last dot value.  So binding 
        /// a property called "Nested.Property" would bind to the final property "value" on "Property" rather than the entire chain.
        /// </summary>
        /// <typeparam name="TDataType">The data type of the control property.</typeparam>
        /// <typeparam name="TModelType">The data type of the view-model property.</typeparam>
        /// <param name="controlProperty">Control property expression to bind from, a.ex. text box Text property.</param>
        /// <param name="modelProperty">Model property expression to bind to, a.ex. model user name.</param>
        internal void BindOneWay<TDataType, TModelType>(
            Expression<Func<TControl, TDataType>> controlProperty,
            Expression<Func<TModel, TModelType>> modelProperty)
        {
            var controlPropertyName = PropertyHelper.GetPropertyInfo(controlProperty);
            var models = ControlContext<TModel, TControl>.GetPropertyChain(modelProperty);
            // An empty chain cannot reach here since GetPropertyChain always yields at least one
            // property.
            PropertyInfo firstProperty = models[0];
            object actualModel = mModel;

            //Typically one, so we want to skip this in that case.  Only need to do this when binding more than one deep
            for (int i = 1; i < models.Length; i++)
            {
                actualModel = firstProperty.GetValue(actualModel);
                firstProperty = models[i];
            }

            // The intermediate object is captured now, so later replacing m.A is not followed by
            // this binding.
            mOneWayBindings.Add(new OneWayBinding<TControl>(Control, controlPropertyName, actualModel, firstProperty));
        }

        /// <summary>
        /// Binds a <see cref="BaseCommand"/> to the associated control.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public ControlCommandBinding<TControl> BindCommand(BaseCommand command)
        {
            // The command binding is not tracked in this context, so ClearBindings does not remove
            // it; it is removed only when the control is disposed.
            return new ControlCommandBinding<TControl>(Control, command);
        }

        #region ISealedControlContext<TModel, TControl>

        ISealedControlContext<TModel, TControl> ISealedControlContext<TModel, TControl>.Bind<TDataType, TModelType>(
            Expression<Func<TControl, TDataType>> controlProperty,
            Expression<Func<TModel, TModelType>> modelProperty)
        {
            Bind(controlProperty, modelProperty);
            return this;
        }

        #endregion
        #region ISealedBinding<TModel,TControl>

        /// <summary>
        /// Sets the directional flow from the control or the view-model.
        /// </summary>
        /// <param name="controlMode">Determines how changes are pushed from the control.</param>
        /// <returns>
        /// Itself for low-encapsulated code.
        /// </returns>
        public ISealedControlContext<TModel, TControl> Configure(ControlUpdateMode controlMode)
        {
            // Applies only to bindings already added; bindings added later keep their defaults.
            foreach (var binding in mBindings)
            {
                binding.ControlUpdateMode = controlMode;
            }
            return this;
        }

        /// <summary>
        /// Sets the directional flow from the control or the view-model.
        /// </summary>
        /// <param name="dataSourceMode">Determines how changes are pushed from the view-model</param>
        /// <returns>
        /// Itself for low-encapsulated code.
        /// </returns>
        public ISealedControlContext<TModel, TControl> Configure(DataSourceUpdateMode dataSourceMode)
        {
            foreach (var binding in mBindings)
            {
                binding.DataSourceUpdateMode = dataSourceMode;
            }
            return this;
        }

        #endregion

        /// <summary>
        /// Converts an expression to an array of properties.
        /// </summary>
        /// <typeparam name="TSource">Source type, usually TModel.</typeparam>
        /// <typeparam name="TType">Dependent type.</typeparam>
        /// <param name="propertyLambdaChain">Expression of closures combining TSource and TType.</param>
        /// <returns>Array of properties.</returns>
        public static PropertyInfo[] GetPropertyChain<TSource, TType>(Expression<Func<TSource, TType>> propertyLambdaChain)
        {
            if (propertyLambdaChain == null)
            {
                throw new ArgumentNullException("propertyLambdaChain");
            }

            // Handles an invoked closure such as a lambda inside the expression: the argument's
            // chain comes first, then the closure body's chain.
            var invokeExpression = propertyLambdaChain.Body as InvocationExpression;
            if (invokeExpression != null)
            {
                // Single() throws unless exactly one member-expression argument is passed.
                var callData = ControlContext<TModel, TControl>.GetPropertyChain(invokeExpression.Arguments.OfType<MemberExpression>().Single());
                var closureData = (LambdaExpression)invokeExpression.Expression;
                var modelData = ControlContext<TModel, TControl>.GetPropertyChain((MemberExpression)closureData.Body);
                return callData.Concat(modelData).ToArray();
            }

            var memberExpression = propertyLambdaChain.Body as MemberExpression;
            if (memberExpression == null)
            {
                // Covers method calls and also conversions such as boxed value types, whose body
                // is a UnaryExpression.
                throw new ArgumentException(string.Format("Expression '{0}' refers to a method, not a property.", propertyLambdaChain.ToString()));
            }
            return ControlContext<TModel, TControl>.GetPropertyChain(memberExpression);
        }

        /// <summary>
        /// Converts an expression down to a list of properties.
        /// </summary>
        /// <param name="memberExpression">Expression to convert.</param>
        /// <returns>List of properties.</returns>
        public static PropertyInfo[] GetPropertyChain(MemberExpression memberExpression)
        {
            var properties = new List<PropertyInfo>();
            // Walks from the outermost member inward; a parameter or constant ends the loop.
            do
            {
                var property = memberExpression.Member as PropertyInfo;
                if (property == null)
                {
                    // Field access in the chain is rejected; only properties can be bound.
                    throw new ArgumentException(string.Format("Expression '{0}' has a non-property reference.", memberExpression));
                }
                properties.Add(property);
                memberExpression = memberExpression.Expression as MemberExpression;
            } while (memberExpression != null);

            //Need to reverse the order to form a proper property chain.
            properties.Reverse();
            // After reversing, m => m.A.B yields [A, B].
            return properties.ToArray();
        }
    }
}
