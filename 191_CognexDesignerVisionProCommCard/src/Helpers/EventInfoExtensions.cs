using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Scripting;
using Cognex.VisionPro.Comm;

namespace Cognex.Designer.VisionPro.CommCard.Helpers
{    
    /// <summary>
    /// Provides static extensions methods for EventInfo class
    /// </summary>
    public static class EventInfoExtensions
    {
        #region Public methods

        /// <summary>
        /// Constructs a delegate to act as an event handler for the specified object.
        /// </summary>
        /// <param name="evt">
        /// The EventInfo on which this operation is called.
        /// </param>
        /// <param name="eventId">
        /// The identifier to use when raising the event.
        /// </param>
        /// <param name="target">
        /// The object with the target method.
        /// </param>
        /// <param name="triggerAction">
        /// A method which will be called to raise the event.
        /// </param>
        /// <returns>
        /// A newly constructed delegate.
        /// </returns>
        public static Delegate ConstructHandler(this EventInfo evt, String eventId, object target, Action<String, Object[]> triggerAction)
        {
            // The handler's signature is read from the delegate type's Invoke method.
            var del = evt.EventHandlerType.GetMethod(Constants.INVOKE);
            var dparams = del.GetParameters()
                             .Select(p => Expression.Parameter(p.ParameterType, p.Name))
                             .ToList();

            // The built lambda boxes every handler argument into one object array, calls
            // triggerAction with eventId and that array, and returns the default value of the
            // delegate's return type.
            var expressionTree = Expression.Lambda(evt.EventHandlerType,
                                                   Expression.Block(
                                                                    Expression.Invoke(
                                                                                      Expression.Constant(triggerAction),
                                                                                      Expression.Constant(eventId),
                                                                                      Expression.NewArrayInit(typeof(object), dparams.Select(p => Expression.Convert(p, typeof(object))))),
                                                                    Expression.Default(del.ReturnType)),
                                                   false,
                                                   dparams);
            // Each call compiles a new delegate. Callers keep the result so that the same instance
            // can be removed later.
            return expressionTree.Compile();
        }

        /// <summary>
        /// Creates a <see cref="T:Cognex.Designer.Scripting.ScriptablePoint"/> from an <see cref="T:System.Reflection.EventInfo"/>
        /// </summary>
        /// <param name="ei">The <see cref="T:System.Reflection.EventInfo"/> on which this operation is called.</param>
        /// <param name="category">Overrides the default Category returned from the EventInfo's DeclaringType.</param>
        /// <param name="description">Overrides the default description returned from the EventInfo's Name.</param>
        /// <returns>A new Designer.Scripting.ScriptablePoint.</returns>
        public static ScriptablePoint CreateScriptablePoint(this EventInfo ei, string category, string description)
        {
            // This throws unless the event has exactly one parameter.
            var target = ei.GetParameters().Single();

            // The name uses the event's declaring type, not its reflected type.
            return new ScriptablePoint(
                string.Format(Constants.DEFAULT_SCRIPT_POINT_NAME_FORMAT, ei.DeclaringType.Name, ei.Name),
                new[] { SymbolFactory.CreateSymbol(ei.DeclaringType), SymbolFactory.CreateSymbol(target.ParameterType) },
                SymbolFactory.CreateTypelessSymbol(),
                category,
                description,
                new[] { ScriptablePoint.ObjectArgument, target.Name },
                new[] { ParameterDirection.Input, ParameterDirection.Input },
                new object[] { null, null },
                false,
                true);
        }
        #endregion
    }
}
