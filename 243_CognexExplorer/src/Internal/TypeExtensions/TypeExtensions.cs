using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Cognex.Explorer.Internal.TypeExtensions;

/// <summary>
/// Extension methods to simplify Expression logic.
/// </summary>
public static class ExpressionExtensions
{
    /// <summary>
    /// Return the name of a property from an expression
    /// </summary>
    /// <typeparam name="T"> is the type of the property name</typeparam>
    /// <param name="propertyExpression"></param>
    /// <returns>name of a property with in the expression passed</returns>
    /// <exception cref="ArgumentException"></exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetPropertyName<T>(this Expression<Func<T>> 
        propertyExpression)
    {
        // return the name of the property identified in the lambda expression
        if (propertyExpression == null)
        {
            throw new ArgumentNullException(nameof(propertyExpression));
        }
        
        // Only a member access such as () => Foo.Bar is accepted; a method call or constant body
        // throws.
        if (propertyExpression.Body is not MemberExpression body)
        {
            throw new ArgumentException("Not a valid property expression", 
                nameof(propertyExpression));
        }

        // A field access is a MemberExpression too, so the member must also be checked to be a
        // property.
        if (body.Member is not PropertyInfo property)
        {
            throw new ArgumentException("Expression is not a property.",
                nameof(propertyExpression));
        }

        return property.Name;
    }
}

/// <summary>
/// Extension methods to simplify ObservableCollection logic.
/// </summary>
public static class ObservableCollectionExtensions
{
    /// <summary>
    /// Add a range of the delegated type to an observable collection
    /// </summary>
    /// <typeparam name="T">the type of the item to insert into the
    /// collection</typeparam>
    /// <param name="observableCollection">the collection that the
    /// range of the type T should be insert into</param>
    /// <param name="rangeToAdd">the range of items to insert into the
    /// collection</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AddRange<T>(
        this ObservableCollection<T> observableCollection, 
        IEnumerable<T>? rangeToAdd)
    {
        // A null collection or range is silently ignored rather than thrown.
        if (observableCollection == null || rangeToAdd == null) 
            return;
        
        // Each Add raises its own change notification, so adding N items raises N notifications.
        foreach (var item in rangeToAdd)
        {
            observableCollection.Add(item);
        }
    }
}

/// <summary>
/// NotificationObservableCollection that overrides OnCollectionChanged to furthur the
/// funciontlaity of OnCollectionChanged
/// </summary>
/// <typeparam name="T"></typeparam>
public class ObservableCollectionEx<T> : ObservableCollection<T>
{
    /// <summary>
    /// boolean to indicate if notifications are supressed.
    /// if supressed OnCollectionChanged notifications are queued and processed upon
    /// notifications reinstating.
    /// </summary>
    private bool mSuppressNotification = false;

    /// <summary>
    /// boolean to indicate whether the queue overflowed while notifications
    /// were suppressed. if true a single reset notification is raised when
    /// notifications are reinstated.
    /// </summary>
    private bool mReset = false;

    /// <summary>
    /// Holds notifications raised while suppressed, replayed in order when suppression ends.
    /// </summary>
    private readonly Queue<NotifyCollectionChangedEventArgs> mNotificationQueue;

    /// <summary>
    /// the maximum number of items to keep in the queue, when a
    /// new item would exceed the max a reset is flagged instead
    /// </summary>
    public int MaxNotificationQueue
    {
        // Defaults to 0, so unless raised every suppressed notification sets the reset flag
        // instead of queuing.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set;
    }

    /// <summary>
    /// Get / sets to / from the suppress notification flag, upon suppress
    /// notifications are queued, when false the queued notifications are raised.
    /// </summary>
    public bool SuppressNotification
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => mSuppressNotification;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            mSuppressNotification = value;

            // flush out the queue if the new value 
            // is false
            if (mSuppressNotification)
                return;

            // An empty queue with no reset flagged has nothing to raise.
            if (mNotificationQueue.Any() == false && mReset == false)
                return;

            // if a reset had occurred just raise
            // a reset notification
            if (mReset == true)
            {
                // The flag and the queue are cleared before the reset is raised.
                mReset = false;
                mNotificationQueue.Clear();
                OnCollectionChanged(
                    new NotifyCollectionChangedEventArgs(
                        NotifyCollectionChangedAction.Reset));
                return;
            }

            while (mNotificationQueue.Any() == true)
            {
                // While no longer suppressed, each replayed notification goes straight to the base
                // class instead of back into the queue.
                OnCollectionChanged(mNotificationQueue.Dequeue());
            }
        }
    }

    /// <summary>
    /// Overridden to support notification properties, with an IN
    /// memory queue.
    /// </summary>
    /// <param name="e">NotifyCollectionChangedEventArgs</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnCollectionChanged(
        NotifyCollectionChangedEventArgs e)
    {
        if (SuppressNotification)
        {
            // With MaxNotificationQueue 3, the fourth suppressed notification sets the reset flag
            // and is dropped; later ones are dropped too.
            if (mNotificationQueue.Count() >= MaxNotificationQueue)
            {
                mReset = true;
                return;
            }

            mNotificationQueue.Enqueue(e);
            return;
        }

        base.OnCollectionChanged(e);
    }
}
