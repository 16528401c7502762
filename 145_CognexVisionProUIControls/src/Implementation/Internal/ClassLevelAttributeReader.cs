using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    /// <summary>Reads the attributes that stand on classes (such as the editor-for attributes that map a subject type to its edit control).</summary>
    internal static class ClassLevelAttributeReader
    {
        /// <summary>Every attribute of type T on a class of the given assemblies; null means every assembly loaded in the domain.</summary>
        public static IEnumerable<T> FindAllAttributes<T>(IEnumerable<Assembly> assemblies) where T : Attribute
        {
            foreach (Assembly assembly in assemblies ?? AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (Type type in types)
                {
                    foreach (T attribute in type.GetCustomAttributes(typeof(T), false))
                    {
                        yield return attribute;
                    }
                }
            }
        }
    }
}
