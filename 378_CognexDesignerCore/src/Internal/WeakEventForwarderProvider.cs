using System;
using System.Collections.Concurrent;
using System.Linq.Expressions;
using System.Reflection;

namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// Builds, once per handler method, the compiled forwarder that calls the method on a weakly
    /// referenced target.
    /// </summary>
    public static class WeakEventForwarderProvider
    {
        /// <summary>
        /// Calls the handler on the target of <paramref name="target"/> (null for a static handler) and
        /// returns true when that target has been collected, so the handler could not be called.
        /// </summary>
        public delegate bool ForwarderDelegate(WeakReference target, object sender, EventArgs e);

        private static readonly ConcurrentDictionary<MethodInfo, ForwarderDelegate> forwarders =
            new ConcurrentDictionary<MethodInfo, ForwarderDelegate>();

        /// <summary>
        /// Gets the forwarder of a handler method taking (object sender, EventArgs or a subclass); the
        /// same method always gets the same forwarder instance.
        /// </summary>
        public static ForwarderDelegate GetForwarder(MethodInfo method)
        {
            if (method == null)
            {
                throw new ArgumentNullException(nameof(method));
            }

            return forwarders.GetOrAdd(method, CreateForwarder);
        }

        private static ForwarderDelegate CreateForwarder(MethodInfo method)
        {
            ParameterInfo[] parameters = method.GetParameters();
            if (parameters.Length != 2)
            {
                throw new ArgumentException("The handler must take a sender and event arguments.", nameof(method));
            }

            var target = Expression.Parameter(typeof(WeakReference), "target");
            var sender = Expression.Parameter(typeof(object), "sender");
            var args = Expression.Parameter(typeof(EventArgs), "e");
            var instance = Expression.Variable(typeof(object), "instance");
            var result = Expression.Label(typeof(bool));

            Expression senderArgument = Expression.Convert(sender, parameters[0].ParameterType);
            Expression eventArgument = Expression.Convert(args, parameters[1].ParameterType);

            Expression body;
            if (method.IsStatic)
            {
                body = Expression.Block(
                    Expression.Call(method, senderArgument, eventArgument),
                    Expression.Label(result, Expression.Constant(false)));
            }
            else
            {
                body = Expression.Block(
                    new[] { instance },
                    Expression.Assign(instance, Expression.Property(target, nameof(WeakReference.Target))),
                    Expression.IfThen(
                        Expression.Equal(instance, Expression.Constant(null)),
                        Expression.Return(result, Expression.Constant(true))),
                    Expression.Call(Expression.Convert(instance, method.DeclaringType), method, senderArgument, eventArgument),
                    Expression.Label(result, Expression.Constant(false)));
            }

            return Expression.Lambda<ForwarderDelegate>(body, target, sender, args).Compile();
        }
    }
}
