/*
 * Fills static delegate fields at run time from metadata tokens in this assembly's manifest
 * module, which the static constructor captures before any binding call.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace DelegateBinding
{
	internal class DelegateFieldBinder
	{
		internal delegate void ObjectAction(object o);

		internal static Module ManifestModule;

		internal static void BindDelegateFields(int typeToken)
		{
			FieldInfo fieldInfo = null;
			MethodInfo methodInfo = null;
			Type type = ManifestModule.ResolveType(33554432 + typeToken);
			FieldInfo[] fields = type.GetFields();
			FieldInfo[] array = fields;
			for (int i = 0; i < array.Length; i++)
			{
				fieldInfo = array[i];
				methodInfo = (MethodInfo)ManifestModule.ResolveMethod(fieldInfo.MetadataToken + 100663296);
				// Each public field must be static, since SetValue gets a null target, and the
				// resolved type itself is used as the delegate type.
				fieldInfo.SetValue(null, Delegate.CreateDelegate(type, methodInfo));
			}
		}

		static DelegateFieldBinder()
		{
			ManifestModule = typeof(DelegateFieldBinder).Assembly.ManifestModule;
		}
	}
}
