using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Cognex.Designer.Alarms;

namespace AlarmComparers
{
    /// <summary>
    /// Compares alarms by name, ignoring case.
    /// </summary>
    internal class AlarmNameComparer : IEqualityComparer<Alarm>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        //  Whether two alarms are equal
        public bool AreNamesEqual(Alarm e, Alarm o)
        {
            // Case is ignored under the current culture's rules. Two null names count as equal, a
            // null name never equals a non-null one, and a null alarm equals only another null alarm.
            return ReferenceEquals(e, o) || (e != null && o != null && string.Compare(e.Name, o.Name, true) == 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetIdentityHash(Alarm e)
        {
            // The hash comes from the alarm's name, with case ignored under the current culture's rules.
            return e.Name == null ? 0 : StringComparer.CurrentCultureIgnoreCase.GetHashCode(e.Name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IEqualityComparer<Alarm>.Equals(Alarm e, Alarm o)
        {
            // The interface members only forward to the public methods.
            return AreNamesEqual(e, o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        int IEqualityComparer<Alarm>.GetHashCode(Alarm e)
        {
            return GetIdentityHash(e);
        }
    }
}
