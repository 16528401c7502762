using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Scripting;
using Cognex.VisionPro.Comm;

namespace Cognex.Designer.VisionPro.CommCard.Helpers
{
    /// <summary>
    /// Provides static extensions methods for Generic types
    /// </summary>
    public static class GenericExtensions
    {
        #region Public methods

        /// <summary>
        /// Maps Method call into a PublishedScriptPoint
        /// Assumes that the specific Attribute Published has been
        /// assigned to the method. (Custom Attributes are not considered)
        /// </summary>
        /// <param name="method">
        /// The method.
        /// </param>
        /// <param name="instance">
        /// The instance object that contains the method.
        /// </param>
        /// <param name="overrideCategory">
        /// The override Category that needs to be defined.
        /// </param>
        /// <param name="overrideDescription">
        /// The override Description.
        /// </param>
        /// <returns>
        /// A PublishedScriptPoint
        /// </returns>
        public static ScriptablePoint CreateScriptablePoint(this MethodInfo method, object instance, string overrideCategory, string overrideDescription)
        {
            // Types are taken from GetAllParameters. The same order is used for the names, the
            // directions and the default values below.
            var allInputTypes = method.GetAllParameters()
                                      .Select(p => p.ParameterType);

            Type returnType = method.ReturnType;

            // A void method is given a Bool return symbol instead of void.
            SymbolBase returnSymbol = returnType == typeof(void)
                                          ? SymbolFactory.CreateSymbol(SymbolTypes.Bool)
                                          : SymbolFactory.CreateSymbol(returnType);

            // The first input symbol is always the instance's type. The method's own parameters
            // follow in declaration order.
            var inputList = new List<SymbolBase> { SymbolFactory.CreateSymbol(instance.GetType()) };
            inputList.AddRange(allInputTypes.Select(SymbolFactory.CreateSymbol));

            // For example, a method Run(a,b) on an instance of type Foo gives the name
            // "Foo.Run(a,b)".
            var name = string.Format("{0}.{1}({2})", instance.GetType().Name, method.Name, string.Join(",", method.GetAllParameters().Select(p => p.Name)));
            var directions = new[] { ParameterDirection.Input }.Concat(method.GetAllParameters().Select(p => p.GetParameterDirection())).ToList();
            // Parameters without a default value get null.
            var values = new object[] { null }.Concat(method.GetAllParameters().Select(p => p.HasDefaultValue() ? p.GetDefaultValue() : null)).ToArray();

            return new ScriptablePoint(
                name,
                inputList.ToArray(),
                returnSymbol,
                overrideCategory,
                overrideDescription,
                null,
                directions.ToArray(),
                values);
        }

        /// <summary>
        /// Maps an Event to a PublishedScriptPoint
        /// Assumes that the specific Attribute Published has been
        /// assigned to the event. (Custom Attributes are not considered)
        /// </summary>
        /// <param name="ei">
        /// The event to map to a PublishedScriptPoint.
        /// </param>
        /// <param name="instance">
        /// The object this published scriptpoint is linked to.
        /// </param>
        /// <param name="overrideCategory">
        /// The override Category that needs to be defined.
        /// </param>
        /// <param name="overrideDescription">
        /// The override Description.
        /// </param>
        /// <returns>
        /// A PublishedScriptPoint
        /// </returns>
        public static ScriptablePoint CreateScriptablePoint(this EventInfo ei, string instance, string overrideCategory, string overrideDescription)
        {
            // This throws unless the event has exactly one parameter.
            var target = ei.GetParameters().Single();

            return new ScriptablePoint(
                    string.Format(Constants.DEFAULT_SCRIPT_POINT_NAME_FORMAT, instance, ei.Name),
                    new[] { SymbolFactory.CreateSymbol(ei.ReflectedType), SymbolFactory.CreateSymbol(target.ParameterType) },
                    SymbolFactory.CreateTypelessSymbol(),
                    overrideCategory,
                    overrideDescription,
                    new[] { "Object", target.Name },
                    new[] { ParameterDirection.Input, ParameterDirection.Input },
                    new object[]{null, null});
        }

        /// <summary>
        /// Returns the toString representation of any object.
        /// </summary>
        /// <param name="me">
        /// The object to get the toString representation from.
        /// </param>
        /// <returns>
        /// The toString representation.
        /// </returns>
        public static String ToStr(this object me)
        {
            // This throws a NullReferenceException when me is null.
            return me.ToString();
        }

        #endregion
    }

    /// <summary>
    /// Provides static extensions methods for ParameterInfo class
    /// </summary>
    public static class ParameterInfoExtensions
    {
        #region Public methods and operators

        /// <summary>
        /// Gets the ParameterDirection of the PArameterInfo
        /// </summary>
        /// <param name="pi">
        /// The ParameterInfo.
        /// </param>
        /// <returns>
        /// The parameter direction.
        /// </returns>
        public static ParameterDirection GetParameterDirection(this ParameterInfo pi)
        {
            // Only out parameters are mapped to Output. Ref parameters are reported as Input.
            return pi.IsOut ? ParameterDirection.Output : ParameterDirection.Input;
        }

        #endregion
    }
}
