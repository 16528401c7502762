/*
 * Raises PropertyChanged for a property named by a lambda, on the dispatcher's thread when a
 * dispatcher is given. Both NotifyPropertyChanged overloads turn the lambda into a name and hand
 * it to InternalNotifyPropertyChanged, which does the raising.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel;

namespace Cognex.Launcher.Sdk
{
    public static class BindingHelper
    {
        public static void NotifyPropertyChanged<TModel, TResult>(this TModel model, Expression<Func<TModel, TResult>> property, PropertyChangedEventHandler propertyChanged, IDispatcher dispatcher)
        {
            // The lambda body must be a member access: m => m.Name gives "Name", and any other
            // body makes the cast throw InvalidCastException.
            InternalNotifyPropertyChanged(((MemberExpression)property.Body).Member.Name, model, propertyChanged, dispatcher);
        }

        public static void NotifyPropertyChanged<TModel, TResult>(Expression<Func<TModel, TResult>> property, object sender, PropertyChangedEventHandler propertyChanged, IDispatcher dispatcher)
        {
            InternalNotifyPropertyChanged(((MemberExpression)property.Body).Member.Name, sender, propertyChanged, dispatcher);
        }
        public static void InternalNotifyPropertyChanged(string propertyName, object sender, PropertyChangedEventHandler propertyChanged, IDispatcher dispatcher)
        {
            // With no subscribers nothing happens. With no dispatcher, or when already on its
            // thread, the handler runs at once; otherwise it is passed to BeginInvoke to run
            // later.
            if (propertyChanged != null)
                if (dispatcher == null || dispatcher.CheckAccess())
                    propertyChanged(sender, new PropertyChangedEventArgs(propertyName));
                else
                    dispatcher.BeginInvoke(
                        () =>
                        {
                            // The closure holds the handler delegate as it was at the call, so
                            // subscribers added before it runs are not called.
                            propertyChanged(sender, new PropertyChangedEventArgs(propertyName));
                        });
        }
    }
}
