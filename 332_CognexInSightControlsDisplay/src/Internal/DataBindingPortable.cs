namespace DataBindingPortable
{
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Windows.Forms;
    using Cognex.Controls.DataBinding;
    using RadioButton = Cognex.InSight.Controls.UI.RadioButton;

    /// <summary>
    /// Binding helpers that the dialogs call in one form on every platform.
    /// </summary>
    public static class ErrorProviderExtensions
    {
        /// <summary>
        /// Binds the error provider to the whole data source (no data member), so the errors that
        /// the source reports through IDataErrorInfo show next to the controls bound to it.
        /// </summary>
        public static void BindToDataAndErrors(this ErrorProvider errorProvider, object dataSource)
        {
            errorProvider.BindToDataAndErrors(dataSource, null);
        }

        /// <summary>
        /// Binds the checked state of one of the display's radio buttons to a bool of the model,
        /// written back on every change.
        /// </summary>
        public static ISealedControlContext<TModel, RadioButton> BindChecked<TModel>(this ISealedControlContext<TModel, RadioButton> context, Expression<Func<TModel, bool>> modelProperty)
            where TModel : class, INotifyPropertyChanged
        {
            ObjectContextExtensions.BindBool(context, (RadioButton c) => c.Checked, modelProperty, BoolBindingMode.Default)
                .Configure(DataSourceUpdateMode.OnPropertyChanged);
            return context;
        }
    }
}
