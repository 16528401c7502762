/*
 * Declares a fluent binding contract: Bind and both Configure overloads return this same interface
 * type, so calls chain in one expression.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace Cognex.Controls.DataBinding
{
    /// <summary>
    /// A control context that binds control properties to model properties.
    /// </summary>
    public interface ISealedControlContext<TModel, TControl>
        where TModel : class, INotifyPropertyChanged
        where TControl : Control
    {
        /// <summary>
        /// Control and model properties come as expression trees, and their value types TDataType
        /// and TModelType may differ.
        /// </summary>
        ISealedControlContext<TModel, TControl> Bind<TDataType, TModelType>(Expression<Func<TControl, TDataType>> controlProperty, Expression<Func<TModel, TModelType>> modelProperty);

        ISealedControlContext<TModel, TControl> Configure(ControlUpdateMode controlMode);

        ISealedControlContext<TModel, TControl> Configure(DataSourceUpdateMode dataSourceMode);
    }
}
