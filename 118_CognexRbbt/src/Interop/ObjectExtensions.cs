using System;

namespace Cognex.Rbbt.Interop
{
    /// <summary>
    /// Lets a wrapper pass itself to a native call as <c>this.ToHandle()</c>.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary> The native shared pointer of obj, as <see cref="Conversion.ToHandle"/> gives it. </summary>
        public static IntPtr ToHandle(this IObject obj)
        {
            return Conversion.ToHandle(obj);
        }
    }
}
