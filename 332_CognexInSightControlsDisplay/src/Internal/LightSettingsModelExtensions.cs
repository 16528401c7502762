using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Reads and writes of the light settings model that may fail (the sensor lacks the light
    /// resource or refuses the value): a failed read gives the caller's default, a failed write
    /// leaves the value as it was.
    /// </summary>
    internal static class LightSettingsModelExtensions
    {
        public static TResult TryGet<TResult>(this LightSettingsModel model, Func<LightSettingsModel, TResult> get, TResult fallback)
        {
            try
            {
                return get(model);
            }
            catch (Exception)
            {
                return fallback;
            }
        }

        /// <summary>
        /// Sets the property that the expression names (m => m.Property) to value.
        /// </summary>
        public static bool TrySet<TValue>(this LightSettingsModel model, Expression<Func<LightSettingsModel, TValue>> property, TValue value)
        {
            PropertyInfo info = (PropertyInfo)((MemberExpression)property.Body).Member;
            try
            {
                info.SetValue(model, value, null);
                return true;
            }
            catch (TargetInvocationException)
            {
                return false;
            }
        }
    }
}
