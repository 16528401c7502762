using System;

namespace Cognex.Extensions
{
    public static class WeakReferenceExtensions
    {
        /// <summary>The target while it lives, else defaultValue.</summary>
        public static T GetValueOrDefault<T>(this WeakReference<T> reference, T defaultValue) where T : class
        {
            return reference != null && reference.TryGetTarget(out T target) ? target : defaultValue;
        }
    }
}
