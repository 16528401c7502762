using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.VisionPro
{
    /// <summary>Lists of an enumeration's values, for the pickers that offer them.</summary>
    public static class EnumExtensions
    {
        /// <summary>Each value of T with its name, in declaration order.</summary>
        public static List<KeyValuePair<T, string>> ToList<T>() where T : struct, Enum
        {
            return Enum.GetValues(typeof(T)).Cast<T>().Select(v => new KeyValuePair<T, string>(v, v.ToString())).ToList();
        }
    }
}
