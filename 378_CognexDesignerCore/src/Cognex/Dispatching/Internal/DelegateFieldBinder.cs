/*
 * Fills the public fields of a type from this assembly's manifest module with delegates to methods
 * of the same module. BindFields resolves the type from a token and then pairs each field with a
 * method.
 */
using System;
using System.Reflection;
namespace Cognex.Dispatching.Internal
{
	internal class DelegateFieldBinder
	{
		internal static Module ManifestModule = typeof(DelegateFieldBinder).Assembly.ManifestModule;

		internal static void BindFields(int typeToken)
		{
			Type type = ManifestModule.ResolveType(33554432 + typeToken);
			FieldInfo[] fields = type.GetFields();
			for (int i = 0; i < fields.Length; i++)
			{
				FieldInfo field = fields[i];
				// The method token is the field's metadata token plus a fixed offset. The resolved
				// type also serves as the delegate type.
				MethodInfo method = (MethodInfo)ResolveMethod(ManifestModule, field.MetadataToken + 100663296);
				field.SetValue(null, (MulticastDelegate)CreateDelegate(type, method));
			}
		}

		internal static object ResolveMethod(object module, int token)
		{
			return ((Module)module).ResolveMethod(token);
		}

		internal static object CreateDelegate(Type type, object method)
		{
			return Delegate.CreateDelegate(type, (MethodInfo)method);
		}

		internal delegate void ObjectCallback(object o);
	}
}
