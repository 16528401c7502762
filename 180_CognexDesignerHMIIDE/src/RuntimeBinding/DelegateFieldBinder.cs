/*
 * Binds delegates into a type's static fields by metadata token. The static constructor caches the
 * manifest module, and BindDelegateFields resolves the type and then one method per public field.
 */
using System;
using System.Windows;

namespace RuntimeBinding
{
	internal class DelegateFieldBinder
	{
		internal static void BindDelegateFields(int typeToken)
		{
			Type type = DelegateFieldBinder.manifestModule.ResolveType(33554432 + typeToken);
			foreach (System.Reflection.FieldInfo fieldInfo in type.GetFields())
			{
				// Each field's own token plus a fixed offset is taken as the token of its method.
				System.Reflection.MethodInfo method = (System.Reflection.MethodInfo)DelegateFieldBinder.manifestModule.ResolveMethod(100663296 + fieldInfo.MetadataToken);
				fieldInfo.SetValue(null, Delegate.CreateDelegate(type, method));
			}
		}

		public DelegateFieldBinder()
		{
		}

		static DelegateFieldBinder()
		{
			DelegateFieldBinder.manifestModule = typeof(DelegateFieldBinder).Assembly.ManifestModule;
		}

		internal static System.Reflection.Module manifestModule;

		internal delegate void ObjectHandler(object o);
	}
}
