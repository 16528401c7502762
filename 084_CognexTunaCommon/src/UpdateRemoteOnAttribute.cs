using System;
using System.Runtime.CompilerServices;

namespace Cognex.Tuna.Common
{
    /// <summary>
    /// This attribute allows you to specify a set of properties that would force a value update if changed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class UpdateRemoteOnAttribute : Attribute
    {
        private string[] _srcs;

        /// <summary>
        /// This function will set the attribute.
        /// </summary>
        /// <param name="srcs"> the srcs to set the attribute</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateRemoteOnAttribute(params string[] srcs)
        {
            _srcs = srcs;
        }

        /// <summary>
        /// This function will return the strings that were set to _srcs.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string[] GetSrcs()
        {
            return _srcs;
        }
    }
}
