using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace Cognex.Extensions
{
    /// <summary>
    /// Short forms over sequences that the controls use: run an action on each element, the first
    /// element with the count, and the elements joined into one text.
    /// </summary>
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> sequence, Action<T> action)
        {
            foreach (var item in sequence)
            {
                action(item);
            }
        }

        public static void ForEach<T>(this T[] array, Action<T> action)
        {
            Array.ForEach(array, action);
        }

        /// <summary>The first element (or the default when there is none), with the number of elements.</summary>
        public static T FirstOrDefault<T>(this IEnumerable<T> sequence, out int count)
        {
            var result = default(T);
            count = 0;
            foreach (var item in sequence)
            {
                if (count++ == 0)
                {
                    result = item;
                }
            }
            return result;
        }

        /// <summary>The elements' texts, with the separator between them.</summary>
        public static string JoinToString<T>(this IEnumerable<T> sequence, string separator)
        {
            return string.Join(separator, sequence);
        }

        /// <summary>The element at the index, or the default when the index is outside the list.</summary>
        public static T GetAt<T>(this IList<T> list, int index)
        {
            return index >= 0 && index < list.Count ? list[index] : default(T);
        }
    }

    public static class BindingExtensions
    {
        /// <summary>Takes the binding off the control it binds, so neither side updates the other any more.</summary>
        public static void Remove(this System.Windows.Forms.Binding binding)
        {
            var component = binding.BindableComponent;
            if (component != null)
            {
                component.DataBindings.Remove(binding);
            }
        }
    }

    public static class DictionaryExtensions
    {
        /// <summary>The value of the key, or the default when the dictionary does not hold the key.</summary>
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : default(TValue);
        }
    }

    public static class MemberInfoExtensions
    {
        /// <summary>The member's attribute of the type (inherited ones too), or null.</summary>
        public static T GetAttribute<T>(this MemberInfo member) where T : Attribute
        {
            return member.GetCustomAttributes(typeof(T), true).OfType<T>().FirstOrDefault();
        }
    }

    public static class TaskWaitExtensions
    {
        /// <summary>
        /// Waits for the task up to the timeout; true when it finished in time. A task that failed
        /// throws its own exception (not an AggregateException), with its original stack trace.
        /// </summary>
        public static bool WaitAndPropagateExceptions(this Task task, TimeSpan timeout)
        {
            try
            {
                return task.Wait(timeout);
            }
            catch (AggregateException e)
            {
                var inner = e.Flatten().InnerExceptions;
                if (inner.Count == 1)
                {
                    ExceptionDispatchInfo.Capture(inner[0]).Throw();
                }
                throw;
            }
        }
    }
}
