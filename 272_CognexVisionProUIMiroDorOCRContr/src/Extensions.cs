using System;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Extensions
{
    /// <summary>
    /// Extension methods that the part's view models call; no part held them: written from their callers.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>Calls action with value when value is not null; does nothing for null.</summary>
        public static void IfValue<T>(this T value, Action<T> action) where T : class
        {
            if (value != null)
                action(value);
        }
    }
}
