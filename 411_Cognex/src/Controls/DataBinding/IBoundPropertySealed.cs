/*
 * Declares a fluent contract for a bound property: every method returns this same interface type,
 * so the parser, formatter, update modes and null value can be chained in one expression.
 */
using System;
using System.Windows.Forms;

namespace Cognex.Controls.DataBinding
{
    /// <summary>
    /// A bound property whose parsing, formatting and update modes can still be configured.
    /// </summary>
    public interface IBoundPropertySealed<TModel, TControl, TDataType, TModelType>
        where TModel : class
        where TControl : Control
    {
        /// <summary>
        /// The parser converts the control's TDataType into the model's TModelType.
        /// </summary>
        IBoundPropertySealed<TModel, TControl, TDataType, TModelType> WithParser(Func<TDataType, TModelType> parser);

        /// <summary>
        /// The formatter converts back, from TModelType to TDataType.
        /// </summary>
        IBoundPropertySealed<TModel, TControl, TDataType, TModelType> WithFormatter(Func<TModelType, TDataType> formatter);

        IBoundPropertySealed<TModel, TControl, TDataType, TModelType> Configure(ControlUpdateMode controlMode);

        IBoundPropertySealed<TModel, TControl, TDataType, TModelType> Configure(DataSourceUpdateMode dataSourceMode);

        IBoundPropertySealed<TModel, TControl, TDataType, TModelType> SetNullValue(TDataType value);
    }
}
