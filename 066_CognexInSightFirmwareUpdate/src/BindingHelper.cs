/*
 * Raises PropertyChanged for a property named by a lambda, moving the call onto a dispatcher's
 * thread when needed. Both NotifyPropertyChanged overloads read the member name and hand it to
 * InternalNotifyPropertyChanged, which does the raising.
 */
using System;
using System.Linq.Expressions;

namespace Cognex.InSight.FirmwareUpdate
{
    public static class BindingHelper
    {
        public static void NotifyPropertyChanged<TModel, TResult>(this TModel model,
            Expression<Func<TModel, TResult>> property, System.ComponentModel.PropertyChangedEventHandler propertyChanged, IDispatcher dispatcher)
        {
            // The lambda body must be a plain member access such as m => m.Name; any other shape
            // makes this cast throw InvalidCastException.
            string propertyName = ((MemberExpression)property.Body).Member.Name;
            InternalNotifyPropertyChanged(propertyName, model, propertyChanged, dispatcher);
        }


        public static void NotifyPropertyChanged<TModel, TResult>(Expression<Func<TModel, TResult>> property,
            object sender, System.ComponentModel.PropertyChangedEventHandler propertyChanged, IDispatcher dispatcher)
        {
            string propertyName = ((MemberExpression)property.Body).Member.Name;
            InternalNotifyPropertyChanged(propertyName, sender, propertyChanged, dispatcher);
        }

        public static void InternalNotifyPropertyChanged(string propertyName, object sender, System.ComponentModel.PropertyChangedEventHandler propertyChanged, IDispatcher dispatcher)
        {
            Action action = null;

            if (propertyChanged != null)
            {
                // With no dispatcher, or when already on its thread, handlers run synchronously;
                // otherwise BeginInvoke queues them and this call returns before they run.
                if (dispatcher == null || dispatcher.CheckAccess())
                {
                    propertyChanged(sender, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                }
                else
                {
                    dispatcher.BeginInvoke(action ?? (action = () => { propertyChanged(sender, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }));
                }
            }
        }
    }
}
