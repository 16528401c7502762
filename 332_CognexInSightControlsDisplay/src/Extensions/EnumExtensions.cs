using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Extensions
{
    /// <summary>
    /// Enum helpers: every value of an enum type, in the order Enum.GetValues gives them (the
    /// composite-region menus list the shape types with it).
    /// </summary>
    public static class EnumExtensions
    {
        public static IEnumerable<T> AllValues<T>() where T : struct, Enum
        {
            return Enum.GetValues(typeof(T)).Cast<T>();
        }
    }
}
