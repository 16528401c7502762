/*
 * Fills each public static field of a delegate type, given by its TypeDef row, with a delegate to
 * a method resolved from this assembly's metadata.
 */
using System;
using System.Reflection;

namespace Runtime
{   
    internal class DelegateFieldBinder
    {   
        internal static Module ManifestModule;
        static DelegateFieldBinder()
        {   
            ManifestModule = typeof(DelegateFieldBinder).Assembly.ManifestModule;
        }
        internal static void BindFields(int typemdt) {
          Type type = ManifestModule.ResolveType(0x2000000 + typemdt);
          FieldInfo[] fields = type.GetFields();
          for (int fieldindex = 0; fieldindex < fields.Length; fieldindex++) {
            FieldInfo field = fields[fieldindex];
            // Field tokens use table 0x04; adding 0x06000000 gives table 0x0A, the MemberRef with
            // the same row number.
            MethodInfo method = ManifestModule.ResolveMethod(field.MetadataToken + 0x6000000) as MethodInfo;
            field.SetValue(null, (MulticastDelegate)System.Delegate.CreateDelegate(type, method));
          }
        }

        internal delegate void ObjectCallback(object o);
    }
}
