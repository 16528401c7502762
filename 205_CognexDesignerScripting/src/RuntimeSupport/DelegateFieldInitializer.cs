/*
 * Assigns delegates to the fields of a type from this assembly's manifest module. Each field's own
 * metadata token, plus a fixed constant, resolves to the method it is bound to.
 */
using System;
using System.Reflection;

namespace RuntimeSupport
{
    internal class DelegateFieldInitializer
    {
        internal delegate void ObjectHandler(Object o);

        internal static Module ManifestModule = typeof(DelegateFieldInitializer).Assembly.ManifestModule;

        /// <summary>
        /// The argument plus a fixed constant resolves the type. Each of its public fields is then
        /// set statically to a delegate of that type.
        /// </summary>
        internal static void InitializeDelegateFields(int typemdt)
        {
            var t = ManifestModule.ResolveType(33554432 + typemdt);            
            foreach(FieldInfo o in t.GetFields())
            {
                MethodInfo m = (MethodInfo)ManifestModule.ResolveMethod(o.MetadataToken + 100663296);
                o.SetValue(null, Delegate.CreateDelegate(t, m));
            }
            return;
        }
    }
}
