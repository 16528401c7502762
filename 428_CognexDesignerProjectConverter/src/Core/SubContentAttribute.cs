/*
 * Marker attribute with no data, allowed at most once per property; SequenceService places it on
 * its Sequences array.
 */
using System;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.ProjectConverter.Core
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class SubContentAttribute : Attribute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SubContentAttribute()
        {
        }
    }
}
