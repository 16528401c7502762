using System;
using Cognex.Telvaren.ComponentModel;
using System.Collections.Generic;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    // Some of these extensions to the Array class conflict with extensions
    // with the same name in TelvarenUtil.Collections. This is a problem
    // if they end up together in the AppDomain.
    // I was unable to find a way to make these extensions visible in a
    // less encompassing scope that they are now.
#if _WindowsCE
    internal static class ArrayExtender
    {
        public static string[] FindAll(this string[] str, Predicate<string> pred)
        {
            List<string> names = new List<string>(str.Length);
            foreach (string name in str)
            {
                if (pred(name))
                    names.Add(name);
            }
            names.Sort();
            return names.ToArray();
        }
    }
#endif
}
