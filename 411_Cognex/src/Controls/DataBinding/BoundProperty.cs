namespace Cognex.Controls.DataBinding
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Class represents a binding between a single view-model property on a single control.  The type
    /// of binding is determined by the diagnostic and converter methods at the time of initialization.
    /// This type of binding is private to the control context, thus only a descendant instance can setup
    /// instances of this class.
    /// </summary>
    /// <typeparam name="TModel">Model type to bind from.</typeparam>
    /// <typeparam name="TControl">Control type to bind to.</typeparam>
    /// <typeparam name="TDataType">Type of control property being bound.</typeparam>
    /// <typeparam name="TModelType">Type of model property being bound to.</typeparam>
    public class BoundProperty<TModel, TControl, TDataType, TModelType> : IBoundPropertySealed<TModel, TControl, TDataType, TModelType>, ISealedControlContext<TModel, TControl>, IControlContextReference<TModel, TControl>
        where TModel : class, INotifyPropertyChanged
        where TControl : Control
    {
        /// <summary>
        /// Stores the winforms binding wrapped with this class.
        /// </summary>
        private readonly Binding mBinding;

        /// <summary>
        /// Indirectly stores the parent context through reference.
        /// </summary>
        private readonly ControlContext<TModel, TControl> mContext;

        /// <summary>
        /// Internal constructor.
        /// </summary>
        /// <param name="context">Indirectly initializes mContext.</param>
        /// <param name="binding">Directly initializes mBinding.</param>
        internal BoundProperty(ControlContext<TModel, TControl> context, Binding binding)
        {
            // Both arguments are required because every fluent method forwards to them.
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            if (binding == null)
            {
                throw new ArgumentNullException("binding");
            }
            mContext = context;
            mBinding = binding;
        }

        /// <summary>
        /// Reference getter specific to the control context.
        /// </summary>
        ControlContext<TModel, TControl> IControlContextReference<TModel, TControl>.Context
        {
            get { return mContext; }
        }

        /// <summary>
        /// Setting callback to allow for an explicit converstion of type TDataType to type TModelType.
        /// For ex, this lets a label control that inherently has text only be set with int values and rather
        /// than use the default TypeConverter this callback would explicitly be implemented by the user.
        /// </summary>
        /// <param name="parser">Delegate or lambda to handle conversion.</param>
        /// <returns>
        /// Itself in order to provide a semi-fluent syntax, used to chain additional settings.,
        /// </returns>
        public IBoundPropertySealed<TModel, TControl, TDataType, TModelType> WithParser(Func<TDataType, TModelType> parser)
        {
            if (parser == null)
            {
                throw new ArgumentNullException("parser");
            }
            // The cast assumes the control delivers a TDataType; a null or differently typed value
            // throws inside the parse handler.
            mBinding.Parse += (sender, args) => args.Value = parser((TDataType)args.Value);
            return this;
        }

        /// <summary>
        /// Setting callback to allow for an explicit conversion of type TModelType
        /// to type TDataType.
        /// </summary>
        /// <param name="formatter">Delegate or lambda to handle conversion</param>
        /// <returns>
        /// Itself in order to provide a semi-fluent syntax, used to chain additional settings.,
        /// </returns>
        public IBoundPropertySealed<TModel, TControl, TDataType, TModelType> WithFormatter(Func<TModelType, TDataType> formatter)
        {
            if (formatter == null)
            {
                throw new ArgumentNullException("formatter");
            }
            // Each call adds another handler; calling twice chains formatters in subscription
            // order.
            mBinding.Format += (sender, args) => args.Value = formatter((TModelType)args.Value);
            // Re-reads the model value so the control shows the formatted value immediately
            // instead of on the next change.
            mBinding.ReadValue();
            return this;
        }

        /// <summary>
        /// Configures each state -- used for gauging how updates and syncronizations are reception time.
        /// </summary>
        /// <param name="controlMode">How to handle inward updates to the data source.</param>
        /// <returns>
        /// Itself in order to provide a semi-fluent syntax, used to chain additional settings.,
        /// </returns>
        public IBoundPropertySealed<TModel, TControl, TDataType, TModelType> Configure(ControlUpdateMode controlMode)
        {
            mBinding.ControlUpdateMode = controlMode;
            return this;
        }

        /// <summary>
        /// Configures each state -- used for gauging how updates and syncronizations are reception time.
        /// </summary>
        /// <param name="dataSourceMode">How to handle inward updates to the control.</param>
        /// <returns>
        /// Itself in order to provide a semi-fluent syntax, used to chain additional settings.,
        /// </returns>
        public IBoundPropertySealed<TModel, TControl, TDataType, TModelType> Configure(DataSourceUpdateMode dataSourceMode)
        {
            mBinding.DataSourceUpdateMode = dataSourceMode;
            return this;
        }

        /// <summary>
        /// Null sets the view-model and thus control.  Use <see cref="System.DBNull"/> for setting the null value to an actual data
        /// source reference.
        /// </summary>
        /// <param name="value">Value to represent a null value.</param>
        public IBoundPropertySealed<TModel, TControl, TDataType, TModelType> SetNullValue(TDataType value)
        {
            // The value is used for the control's null display; the model's default value is what is
            // written back to the model when the control holds that value.
            mBinding.DataSourceNullValue = default(TModelType);
            mBinding.NullValue = value;
            return this;
        }

        #region ISealedControlContext<TModel, TControl>

        /// <summary>
        /// Adds a binding to the shared context and returns the context, ending this property's
        /// fluent chain.
        /// </summary>
        public ISealedControlContext<TModel, TControl> Bind<TOtherDataType, TOtherModelType>(
            System.Linq.Expressions.Expression<Func<TControl, TOtherDataType>> controlProperty,
            System.Linq.Expressions.Expression<Func<TModel, TOtherModelType>> modelProperty)
        {
            mContext.Bind(controlProperty, modelProperty);
            return mContext;
        }

        ISealedControlContext<TModel, TControl> ISealedControlContext<TModel, TControl>.Configure(ControlUpdateMode controlMode)
        {
            // Applies to every binding of the context, not just this one.
            mContext.Configure(controlMode);
            return mContext;
        }

        ISealedControlContext<TModel, TControl> ISealedControlContext<TModel, TControl>.Configure(DataSourceUpdateMode dataSourceMode)
        {
            mContext.Configure(dataSourceMode);
            return mContext;
        }

        #endregion

    }
}
