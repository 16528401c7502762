/*
 * Base class for the bindable models. It stores an optional dispatcher and the PropertyChanged
 * handlers. Its NotifyPropertyChanged lets a subclass name a property by lambda and routes the
 * raise through BindingHelper, so it runs on the dispatcher's thread.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Cognex.InSight.FirmwareUpdate
{

    public abstract class ModelBaseCore<TViewModel> : INotifyPropertyChanged
    {

        protected readonly IDispatcher Dispatcher;

        protected PropertyChangedEventHandler propertyChangedField;

        protected ModelBaseCore(IDispatcher dispatcher)
        {
            Dispatcher = dispatcher;
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { propertyChangedField += value; }
            remove { propertyChangedField -= value; }
        }

        protected virtual void NotifyPropertyChanged<TResult>(Expression<Func<TViewModel, TResult>> property)
        {
            BindingHelper.NotifyPropertyChanged(property, this, propertyChangedField, Dispatcher);
        }
    }
}
